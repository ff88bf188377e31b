// Stand-in for SQL Server Compact (System.Data.SqlServerCe) over SQLite: a transaction.

using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	public sealed class SqlCeTransaction
	{
		private readonly SqliteTransaction inner;

		internal SqlCeTransaction(SqliteTransaction inner)
		{
			this.inner = inner;
		}

		/// <summary>SQLite writes at every commit, so the mode makes no difference.</summary>
		public void Commit(CommitMode mode)
		{
			try
			{
				inner.Commit();
			}
			catch (SqliteException e)
			{
				throw SqlCeException.From(e);
			}
		}

		public void Rollback()
		{
			try
			{
				inner.Rollback();
			}
			catch (SqliteException e)
			{
				throw SqlCeException.From(e);
			}
		}
	}
}
