// Stand-in for SQL Server Compact (System.Data.SqlServerCe) over SQLite: the options
// SqlCeEngine.Repair takes.

namespace System.Data.SqlServerCe
{
	public enum RepairOption
	{
		DeleteCorruptedRows,
		RecoverAllPossibleRows
	}
}
