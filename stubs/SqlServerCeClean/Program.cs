// Stand-in for SqlServerCeClean.exe, the tool SqlCeCommandTool starts from the program folder
// (with the database path as its argument) when opening a SQL Server Compact database fails.
// The SQLite files of the System.Data.SqlServerCe stand-in need no clean-up, so it does nothing.

namespace SqlServerCeClean
{
	internal static class Program
	{
		private static int Main(string[] args)
		{
			return 0;
		}
	}
}
