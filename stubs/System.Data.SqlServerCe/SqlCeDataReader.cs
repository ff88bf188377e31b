// Stand-in for SQL Server Compact (System.Data.SqlServerCe) over SQLite: a forward-only reader.
// SQLite gives INTEGER columns and counts as Int64; they are handed out as Int32, the type
// SQL Server Compact gives for the job database's int columns.

using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	public sealed class SqlCeDataReader : IDisposable
	{
		private readonly SqliteDataReader inner;

		internal SqlCeDataReader(SqliteDataReader inner)
		{
			this.inner = inner;
		}

		public object this[int index]
		{
			get { return Narrow(inner.GetValue(index)); }
		}

		public object this[string name]
		{
			get { return Narrow(inner[name]); }
		}

		public bool Read()
		{
			try
			{
				return inner.Read();
			}
			catch (SqliteException e)
			{
				throw SqlCeException.From(e);
			}
		}

		public int GetInt32(int ordinal)
		{
			return (int)this[ordinal];
		}

		public string GetString(int ordinal)
		{
			return (string)this[ordinal];
		}

		public void Dispose()
		{
			inner.Dispose();
		}

		private static object Narrow(object value)
		{
			if (value is long)
			{
				return (int)(long)value;
			}
			return value;
		}
	}
}
