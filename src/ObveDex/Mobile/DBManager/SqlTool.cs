/*
 * Holds the shared helpers for building SQL text and for moving values between commands or readers
 * and application types. On writes, null or empty values become DBNull. On reads, DBNull becomes
 * null or the type's DataEmpty value.
 */
using System.Data.SqlServerCe;
using ObveDex.Mobile.Common;
using System;

namespace ObveDex.Mobile.DBManager
{
#pragma warning disable 660,661
    internal class SqlTool
    {
        /// <summary>
        /// Example: "SELECT * FROM T", "A = 1" and "N" give "SELECT * FROM T WHERE A = 1 ORDER BY
        /// N". A null or empty commandText is returned unchanged, and a null condition or order
        /// adds nothing.
        /// </summary>
        internal static string AddSearchCondition(string commandText, string searchCondition, string orderCondition)
        {
            if (string.IsNullOrEmpty(commandText))
            {
                return commandText;
            }
            else
            {
                commandText += (searchCondition == null) ? string.Empty : " WHERE " + searchCondition;
                if (orderCondition != null)
                {
                    commandText += " ORDER BY " + orderCondition;
                }
                return commandText;
            }
        }

        /// <summary>
        /// Returns false only when either argument is null. It returns true even when no
        /// transaction is open and nothing is assigned.
        /// </summary>
        internal static bool SetTransaction(DBConnection dbConnection, SqlCeCommand sqlCommand)
        {
            if (dbConnection != null && sqlCommand != null)
            {
                if (dbConnection.Transaction != null)
                    sqlCommand.Transaction = dbConnection.Transaction;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The name is looked up in the command's existing Parameters, so the parameter must
        /// already be defined. A null value is written as DBNull.
        /// </summary>
        public static bool SetIntNull(SqlCeCommand sqlCommand, string name, int? data)
        {
            if (sqlCommand != null && !string.IsNullOrEmpty(name))
            {
                if (data != null)
                {
                    sqlCommand.Parameters[name].Value = data;
                }
                else
                {
                    sqlCommand.Parameters[name].Value = DBNull.Value;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Unlike SetIntNull, the name is not checked for emptiness. An Angle without a value is
        /// written as DBNull, and any other Angle is stored as the parameter value itself.
        /// </summary>
        public static bool SetAngle(SqlCeCommand sqlCommand, string name, Angle data)
        {
            if (sqlCommand != null)
            {
                if (data.HasValue)
                {
                    sqlCommand.Parameters[name].Value = data;
                }
                else
                {
                    sqlCommand.Parameters[name].Value = DBNull.Value;
                }
                return true;
            }
            return false;
        }

        public static bool SetDistance(SqlCeCommand  sqlCommand, string name, Distance  data)
        {
            if (sqlCommand != null)
            {
                if (data.HasValue)
                {
                    sqlCommand.Parameters[name].Value = data;
                }
                else
                {
                    sqlCommand.Parameters[name].Value = DBNull.Value;
                }
                return true;
            }
            return false;
        }

        public static bool SetObject(SqlCeCommand sqlCommand, string name, object data)
        {
            if (sqlCommand != null && !string.IsNullOrEmpty(name))
            {
                sqlCommand.Parameters[name].Value = data;
                return true;
            }
            return false;
        }

        /// <summary>
        /// A NULL column returns null. A null reader or empty name also returns null, which a
        /// caller cannot tell apart from a NULL column.
        /// </summary>
        public static int? GetIntNull(SqlCeDataReader reader, string name)
        {
            if (reader != null && !string.IsNullOrEmpty(name))
            {
                if (reader[name] != DBNull.Value)
                {
                    return (int)reader[name];
                }
                return null;
            }
            return null;
        }
        public static Angle GetAngle(SqlCeDataReader reader, string name)
        {
            if (reader != null && !string.IsNullOrEmpty(name))
            {
                // A NULL column comes back as Angle.DataEmpty; any other value is read as double
                // and converted to Angle.
                return (Angle)((reader[name] == DBNull.Value) ? (double)Angle.DataEmpty : (double)reader[name]);
            }
            return Angle.DataEmpty;
        }

        public static Distance GetDistance(SqlCeDataReader reader, string name)
        {
            if (reader != null && !string.IsNullOrEmpty(name))
            {
                // Same mapping as GetAngle: a NULL column, a null reader or an empty name all
                // yield Distance.DataEmpty.
                return (Distance)((reader[name] == DBNull.Value) ? (double)Distance.DataEmpty : (double)reader[name]);
            }
            return Distance.DataEmpty;
        }

        public static int GetInt(SqlCeDataReader reader, string name)
        {
            if (reader != null && !string.IsNullOrEmpty(name))
            {
                return (int)reader[name];
            }
            // int.MinValue marks a null reader or empty name. The column itself must not be NULL,
            // because the value is cast straight to int.
            return int.MinValue;
        }
        public static string GetString(SqlCeDataReader reader, string name)
        {
            return GetString(reader, name, string.Empty);
        }

        public static string GetString(SqlCeDataReader reader, string name, string defalutValue)
        {
            if (reader != null && !string.IsNullOrEmpty(name))
            {
                // The default is returned only for a null reader or empty name. A NULL column is
                // cast directly to string.
                return (string)reader[name];
            }
            return defalutValue;
        }
    }
}
