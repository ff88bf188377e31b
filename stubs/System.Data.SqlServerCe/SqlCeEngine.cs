// Stand-in for SQL Server Compact (System.Data.SqlServerCe) over SQLite: the engine that
// creates, compacts and checks a database file.

using System.IO;

namespace System.Data.SqlServerCe
{
	public sealed class SqlCeEngine : IDisposable
	{
		private readonly string connectionStringField;

		public SqlCeEngine(string connectionString)
		{
			connectionStringField = connectionString;
		}

		/// <summary>An empty file is an empty SQLite database. An existing file is an error.</summary>
		public void CreateDatabase()
		{
			new FileStream(SqlCeConnection.GetDataSource(connectionStringField), FileMode.CreateNew).Dispose();
		}

		/// <summary>Compacts the file in place; a destination is not supported.</summary>
		public void Compact(string connectionString)
		{
			Run("VACUUM");
		}

		/// <summary>
		/// SQLite cannot repair a file, so this checks it and throws when the check finds damage,
		/// whatever the option.
		/// </summary>
		public void Repair(string connectionString, RepairOption options)
		{
			string result = (string)Run("PRAGMA integrity_check");
			if (result != "ok")
			{
				throw new SqlCeException(result, 0, null);
			}
		}

		public void Dispose()
		{
		}

		private object Run(string sql)
		{
			using (SqlCeConnection connection = new SqlCeConnection(connectionStringField))
			{
				connection.Open();
				using (SqlCeCommand command = connection.CreateCommand())
				{
					command.CommandText = sql;
					return command.ExecuteScalar();
				}
			}
		}
	}
}
