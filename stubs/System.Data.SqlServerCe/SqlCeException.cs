// Stand-in for SQL Server Compact (System.Data.SqlServerCe) over SQLite: the error thrown for
// a failed database operation. A foreign key failure (a row that is still referenced) carries
// NativeError 25025 and a unique key failure 25016, the numbers the job database code knows.

using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	public sealed class SqlCeException : DbException
	{
		private readonly int nativeErrorField;

		private readonly SqlCeErrorCollection errorsField = new SqlCeErrorCollection();

		internal SqlCeException(string message, int nativeError, Exception innerException)
			: base(message, innerException)
		{
			nativeErrorField = nativeError;
		}

		public int NativeError
		{
			get { return nativeErrorField; }
		}

		/// <summary>Every failure here is a single error.</summary>
		public SqlCeErrorCollection Errors
		{
			get { return errorsField; }
		}

		/// <summary>
		/// Mono.Data.Sqlite tells constraint failures apart only by SQLite's message. Other errors
		/// carry SQLite's result code.
		/// </summary>
		internal static SqlCeException From(SqliteException e)
		{
			int nativeError = (int)e.ErrorCode;
			if (e.Message.Contains("FOREIGN KEY constraint failed"))
			{
				nativeError = 25025;
			}
			else if (e.Message.Contains("UNIQUE constraint failed"))
			{
				nativeError = 25016;
			}
			return new SqlCeException(e.Message, nativeError, e);
		}
	}

	public sealed class SqlCeErrorCollection
	{
		internal SqlCeErrorCollection()
		{
		}

		public int Count
		{
			get { return 1; }
		}
	}
}
