/*
 * Runs SqlCe operations (non-query execution, reader execution, opening a connection, creating a
 * database) with one retry pattern. Two attempts swallow their exceptions and pause 500 ms after
 * each failure, then a final unguarded call lets its exception reach the caller. A failed
 * connection open also runs an external cleanup program from the assembly's folder before the next
 * attempt.
 */
using System;
using System.Data.SqlServerCe;
using System.Threading;
using System.IO;
using System.Diagnostics;
using System.Reflection;

namespace ObveDex.Mobile.DBManager
{
    internal class SqlCeCommandTool
    {
        #region Internal FUNCTION
        internal static int ExecuteNonQuery(SqlCeCommand sqlcommand)
        {
            int value = -1;

            // Two failed attempts mean two 500 ms pauses and then a third, unguarded call, so at
            // most three executions and about one second of waiting.
            for (int index = 0; index < 2; ++index)//リトライ
            {
                if (true == ExecuteNonQueryMain(sqlcommand, ref value))//成功したら
                {
                    return value;
                }
                Thread.Sleep(500);//一定時間待つ
            }
            // The last attempt is outside any try, so its exception goes to the caller.
            value = sqlcommand.ExecuteNonQuery();//一応エラー時処理
            return value;
        }
        private static bool ExecuteNonQueryMain(SqlCeCommand sqlcommand, ref int data)
        {
            bool successFlag = false;
            // Every exception is swallowed here, and data is left unchanged when the call fails.
            try
            {
                data = sqlcommand.ExecuteNonQuery();
                successFlag = true;
            }
            catch
            {

            }
            return successFlag;
        }
        internal static SqlCeDataReader ExecuteReader(SqlCeCommand sqlcommand)
        {
            SqlCeDataReader sqlceReader = null;
            // Same retry sequence as ExecuteNonQuery; the caller owns and must dispose the
            // returned reader.
            for (int index = 0; index < 2; ++index)//リトライ
            {
                if (true == ExecuteReaderMain(sqlcommand, ref sqlceReader))//成功したら
                {
                    return sqlceReader;
                }
                Thread.Sleep(500);//一定時間待つ
            }
            sqlceReader = sqlcommand.ExecuteReader();
            return sqlceReader;
        }
        private static bool ExecuteReaderMain(SqlCeCommand sqlcommand, ref SqlCeDataReader data)
        {
            bool successFlag = false;
            try
            {
                data = sqlcommand.ExecuteReader();
                successFlag = true;
            }
            catch
            {

            }
            return successFlag;
        }
        internal static void Open(SqlCeConnection sqlconnection)
        {
            for (int index = 0; index < 2; ++index)//リトライ
            {
                if (true == OpenMain(sqlconnection))//成功したら
                {
                    return;
                }
                Thread.Sleep(500);//一定時間待つ
            }
            sqlconnection.Open();
        }
        private static bool OpenMain(SqlCeConnection sqlconnection)
        {
            bool successFlag = false;
            try
            {
                sqlconnection.Open();
                successFlag = true;
            }
            catch
            {
                // On each failed open, SqlServerCeClean.exe is launched with the quoted Database
                // value, and the thread blocks until it exits before the retry pause.
                string commandStr = CreateCommand(sqlconnection.Database);
                Process.Start(SqlServerCeCleanPath, commandStr).WaitForExit();
            }
            return successFlag;
        }
        private static string SqlServerCeCleanPath
        {
            get
            {
                // Adds the unescaped URI fragment back onto LocalPath, because a '#' in the folder
                // path would otherwise be cut off as a fragment before the directory is taken.
                Uri uriCodeBase = new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase);
                return Path.Combine(Path.GetDirectoryName(uriCodeBase.LocalPath + Uri.UnescapeDataString(uriCodeBase.Fragment)), "SqlServerCeClean.exe");
            }
        }

        private static string CreateCommand(string path)
        {
            // The quotes keep a path containing spaces as one command-line argument.
            return string.Format("\"{0}\"", path);
        }

        internal static void CreateDatabase(SqlCeEngine engine)
        {
            for (int index = 0; index < 2; ++index)//リトライ
            {
                if (true == CreateDatabaseMain(engine))//成功したら
                {
                    return;
                }
                Thread.Sleep(500);//一定時間待つ
            }
            engine.CreateDatabase();
        }

        private static bool CreateDatabaseMain(SqlCeEngine engine)
        {
            bool successFlag = false;
            try
            {
                engine.CreateDatabase();
                successFlag = true;
            }
            catch
            {

            }
            return successFlag;
        }
        #endregion
    }
}
