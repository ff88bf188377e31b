// Stand-in for SQL Server Compact (System.Data.SqlServerCe) over SQLite: the connection.
// It opens the SQLite file named by "Data Source" through Mono.Data.Sqlite; Password and the
// other keys of the SQL Server Compact connection string are accepted and ignored.

using System.Data;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	public sealed class SqlCeConnection : IDisposable
	{
		private static readonly Regex dataSourceKey = new Regex(@"Data\s+Source\s*=\s*'((?:[^']|'')*)'", RegexOptions.IgnoreCase);

		private readonly string dataSourceField;

		internal readonly SqliteConnection Inner;

		public SqlCeConnection(string connectionString)
		{
			dataSourceField = GetDataSource(connectionString);
			// FailIfMissing: like SQL Server Compact, opening a file that does not exist fails
			// instead of creating it (SqlCeEngine.CreateDatabase creates files).
			Inner = new SqliteConnection("Data Source=\"" + dataSourceField + "\"; FailIfMissing=True");
		}

		/// <summary>The path exactly as the connection string gave it.</summary>
		public string DataSource
		{
			get { return dataSourceField; }
		}

		public string Database
		{
			get { return dataSourceField; }
		}

		public ConnectionState State
		{
			get { return Inner.State; }
		}

		public void Open()
		{
			try
			{
				Inner.Open();
				using (SqliteCommand command = Inner.CreateCommand())
				{
					// Foreign keys are enforced, as in SQL Server Compact. Reading the schema makes
					// a file that is not a database fail here, at the open.
					command.CommandText = "PRAGMA foreign_keys = ON; SELECT COUNT(*) FROM sqlite_master";
					command.ExecuteScalar();
				}
			}
			catch (SqliteException e)
			{
				Inner.Close();
				throw SqlCeException.From(e);
			}
		}

		public void Close()
		{
			Inner.Close();
		}

		public void Dispose()
		{
			Inner.Dispose();
		}

		public SqlCeCommand CreateCommand()
		{
			return new SqlCeCommand(this);
		}

		public SqlCeTransaction BeginTransaction()
		{
			try
			{
				return new SqlCeTransaction(Inner.BeginTransaction());
			}
			catch (SqliteException e)
			{
				throw SqlCeException.From(e);
			}
		}

		/// <summary>
		/// The value of "Data Source", which the callers write in single quotes after doubling
		/// both ' and " in it (DBEngine.ConvertSpecialChar), so both are undoubled here.
		/// </summary>
		internal static string GetDataSource(string connectionString)
		{
			string value = dataSourceKey.Match(connectionString).Groups[1].Value;
			return value.Replace("''", "'").Replace("\"\"", "\"");
		}
	}
}
