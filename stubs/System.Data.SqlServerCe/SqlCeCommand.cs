// Stand-in for SQL Server Compact (System.Data.SqlServerCe) over SQLite: a command. Its
// CommandText is SQL Server Compact SQL; SqlCeDialect turns it into SQLite's before it runs.

using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	public sealed class SqlCeCommand : IDisposable
	{
		private readonly SqlCeConnection connectionField;
		private readonly SqliteCommand inner;
		private readonly SqlCeParameterCollection parametersField = new SqlCeParameterCollection();

		internal SqlCeCommand(SqlCeConnection connection)
		{
			connectionField = connection;
			inner = connection.Inner.CreateCommand();
		}

		public string CommandText { get; set; }

		public SqlCeParameterCollection Parameters
		{
			get { return parametersField; }
		}

		/// <summary>
		/// Kept for the caller only: SQLite runs every statement of a connection inside its open
		/// transaction.
		/// </summary>
		public SqlCeTransaction Transaction { get; set; }

		public void Prepare()
		{
			try
			{
				if (Bind().ForeignKeyTable == null)
				{
					inner.Prepare();
				}
			}
			catch (SqliteException e)
			{
				throw SqlCeException.From(e);
			}
		}

		public int ExecuteNonQuery()
		{
			try
			{
				SqlCeStatement statement = Bind();
				if (statement.ForeignKeyTable != null)
				{
					AddForeignKey(statement);
					return -1;
				}
				return inner.ExecuteNonQuery();
			}
			catch (SqliteException e)
			{
				throw SqlCeException.From(e);
			}
		}

		public SqlCeDataReader ExecuteReader()
		{
			try
			{
				Bind();
				return new SqlCeDataReader(inner.ExecuteReader());
			}
			catch (SqliteException e)
			{
				throw SqlCeException.From(e);
			}
		}

		/// <summary>The first column of the first row, or null when there is no row.</summary>
		public object ExecuteScalar()
		{
			using (SqlCeDataReader reader = ExecuteReader())
			{
				return reader.Read() ? reader[0] : null;
			}
		}

		public void Dispose()
		{
			inner.Dispose();
		}

		private SqlCeStatement Bind()
		{
			SqlCeStatement statement = SqlCeDialect.Translate(CommandText);
			if (statement.ForeignKeyTable == null)
			{
				inner.CommandText = statement.Sql;
				inner.Parameters.Clear();
				foreach (SqlCeParameter parameter in parametersField.list)
				{
					inner.Parameters.Add(parameter.ToSqlite());
				}
			}
			return statement;
		}

		/// <summary>
		/// SQLite has no ALTER TABLE ... ADD FOREIGN KEY, so the clause is appended to the table's
		/// CREATE TABLE text in the schema, and the schema version is raised so that SQLite reads
		/// it again (the schema edit SQLite's documentation describes for ALTER TABLE).
		/// </summary>
		private void AddForeignKey(SqlCeStatement statement)
		{
			using (SqliteCommand command = connectionField.Inner.CreateCommand())
			{
				command.Parameters.Add(new SqliteParameter("@name", statement.ForeignKeyTable));
				command.CommandText = "SELECT sql FROM sqlite_master WHERE type = 'table' AND name = @name COLLATE NOCASE";
				string sql = command.ExecuteScalar() as string;
				if (sql == null)
				{
					throw new SqlCeException("no such table: " + statement.ForeignKeyTable, 0, null);
				}
				sql = sql.Substring(0, sql.LastIndexOf(')')) + ", " + statement.ForeignKeyClause + ")";

				command.CommandText = "PRAGMA schema_version";
				long version = (long)command.ExecuteScalar();
				command.CommandText = "PRAGMA writable_schema = ON";
				command.ExecuteNonQuery();
				command.Parameters.Add(new SqliteParameter("@sql", sql));
				command.CommandText = "UPDATE sqlite_master SET sql = @sql WHERE type = 'table' AND name = @name COLLATE NOCASE";
				command.ExecuteNonQuery();
				command.CommandText = "PRAGMA schema_version = " + (version + 1);
				command.ExecuteNonQuery();
				command.CommandText = "PRAGMA writable_schema = OFF";
				command.ExecuteNonQuery();
			}
		}
	}
}
