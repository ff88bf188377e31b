// Stand-in for SQL Server Compact (System.Data.SqlServerCe) over SQLite: the commit mode
// SqlCeTransaction.Commit takes.

namespace System.Data.SqlServerCe
{
	public enum CommitMode
	{
		Immediate
	}
}
