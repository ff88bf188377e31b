// Stand-in for SQL Server Compact (System.Data.SqlServerCe) over SQLite: turns the SQL Server
// Compact SQL of the job database code into SQLite SQL. Only the forms that code uses:
//   CREATE TABLE with an IDENTITY column   -> INTEGER PRIMARY KEY AUTOINCREMENT (ids are never
//                                             reused; DROP TABLE resets them)
//   NVARCHAR columns                        -> COLLATE NOCASE (string = ignores case)
//   ALTER TABLE t ADD CONSTRAINT n UNIQUE   -> CREATE UNIQUE INDEX n ON t
//   ALTER TABLE t ADD [CONSTRAINT n] FOREIGN KEY ... -> appended to t's CREATE TABLE (SqlCeCommand)
//   @@IDENTITY                              -> last_insert_rowid()
//   INFORMATION_SCHEMA.TABLES / COLUMNS     -> sqlite_master / pragma_table_info
//   x <= ANY (SELECT y ...)                 -> x <= (SELECT MAX(y) ...)
// Translations are cached per CommandText.

using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace System.Data.SqlServerCe
{
	/// <summary>
	/// A translated command: SQL to run, or (when ForeignKeyTable is set) a foreign key clause
	/// to add to that table.
	/// </summary>
	internal sealed class SqlCeStatement
	{
		internal string Sql;
		internal string ForeignKeyTable;
		internal string ForeignKeyClause;
	}

	internal static class SqlCeDialect
	{
		private const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.Singleline;

		private static readonly Regex createTable = new Regex(@"^\s*CREATE\s+TABLE\b", Options);
		private static readonly Regex addUnique = new Regex(@"^\s*ALTER\s+TABLE\s+(\w+)\s+ADD\s+CONSTRAINT\s+(\w+)\s+UNIQUE\s*(\(.*\))\s*$", Options);
		private static readonly Regex addForeignKey = new Regex(@"^\s*ALTER\s+TABLE\s+(\w+)\s+ADD\s+((?:CONSTRAINT\s+\w+\s+)?FOREIGN\s+KEY\b.*?)\s*$", Options);
		private static readonly Regex addColumn = new Regex(@"^\s*ALTER\s+TABLE\s+(\w+)\s+ADD\s+COLUMN\s+(.*?)\s*$", Options);
		private static readonly Regex identityColumn = new Regex(@"^\s*(\w+)\s.*\bIDENTITY\b", Options);
		private static readonly Regex nvarcharColumn = new Regex(@"^\s*\w+\s+NVARCHAR\b", Options);
		private static readonly Regex lastIdentity = new Regex(@"@@IDENTITY\b", Options);
		private static readonly Regex schemaTables = new Regex(@"\bINFORMATION_SCHEMA\.TABLES\b", Options);
		private static readonly Regex schemaColumns = new Regex(@"\bINFORMATION_SCHEMA\.COLUMNS\b", Options);
		private static readonly Regex lessEqualAny = new Regex(@"<=\s*ANY\s*\(\s*SELECT\s+(\w+)", Options);

		private const string TablesView =
			"(SELECT name COLLATE NOCASE AS TABLE_NAME, 'TABLE' AS TABLE_TYPE FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite!_%' ESCAPE '!')";
		private const string ColumnsView =
			"(SELECT t.name COLLATE NOCASE AS TABLE_NAME, c.name AS COLUMN_NAME FROM sqlite_master AS t, pragma_table_info(t.name) AS c WHERE t.type = 'table')";

		private static readonly Dictionary<string, SqlCeStatement> cache = new Dictionary<string, SqlCeStatement>();

		internal static SqlCeStatement Translate(string commandText)
		{
			lock (cache)
			{
				SqlCeStatement statement;
				if (!cache.TryGetValue(commandText, out statement))
				{
					// Texts with values written into them are all different, so the cache is
					// emptied now and then rather than growing without end.
					if (cache.Count >= 4096)
					{
						cache.Clear();
					}
					statement = TranslateText(commandText);
					cache.Add(commandText, statement);
				}
				return statement;
			}
		}

		private static SqlCeStatement TranslateText(string text)
		{
			if (createTable.IsMatch(text))
			{
				return new SqlCeStatement { Sql = TranslateCreateTable(text) };
			}

			Match match = addUnique.Match(text);
			if (match.Success)
			{
				return new SqlCeStatement { Sql = "CREATE UNIQUE INDEX " + match.Groups[2].Value + " ON " + match.Groups[1].Value + " " + match.Groups[3].Value };
			}

			match = addForeignKey.Match(text);
			if (match.Success)
			{
				return new SqlCeStatement { ForeignKeyTable = match.Groups[1].Value, ForeignKeyClause = match.Groups[2].Value };
			}

			match = addColumn.Match(text);
			if (match.Success)
			{
				return new SqlCeStatement { Sql = "ALTER TABLE " + match.Groups[1].Value + " ADD COLUMN " + TranslateColumn(match.Groups[2].Value) };
			}

			string sql = lastIdentity.Replace(text, "last_insert_rowid()");
			sql = schemaTables.Replace(sql, TablesView);
			sql = schemaColumns.Replace(sql, ColumnsView);
			sql = lessEqualAny.Replace(sql, "<= (SELECT MAX($1)");
			return new SqlCeStatement { Sql = sql };
		}

		/// <summary>
		/// The IDENTITY column becomes "INTEGER PRIMARY KEY AUTOINCREMENT" (SQLite's own row id)
		/// and its table-level PRIMARY KEY (column) goes; NVARCHAR columns compare ignoring case.
		/// </summary>
		private static string TranslateCreateTable(string text)
		{
			int open = text.IndexOf('(');
			int close = text.LastIndexOf(')');
			List<string> items = SplitTopLevel(text.Substring(open + 1, close - open - 1));

			string identity = null;
			for (int i = 0; i < items.Count; i++)
			{
				Match match = identityColumn.Match(items[i]);
				if (match.Success)
				{
					identity = match.Groups[1].Value;
					items[i] = " " + identity + " INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL";
				}
				else
				{
					items[i] = TranslateColumn(items[i]);
				}
			}
			if (identity != null)
			{
				Regex primaryKey = new Regex(@"^\s*PRIMARY\s+KEY\s*\(\s*" + identity + @"\s*\)\s*$", Options);
				items.RemoveAll(item => primaryKey.IsMatch(item));
			}

			return text.Substring(0, open + 1) + string.Join(",", items) + text.Substring(close);
		}

		private static string TranslateColumn(string column)
		{
			return nvarcharColumn.IsMatch(column) ? column.TrimEnd() + " COLLATE NOCASE" : column;
		}

		/// <summary>Splits at the commas that are not inside parentheses.</summary>
		private static List<string> SplitTopLevel(string body)
		{
			List<string> items = new List<string>();
			int depth = 0;
			int start = 0;
			for (int i = 0; i < body.Length; i++)
			{
				if (body[i] == '(')
				{
					depth++;
				}
				else if (body[i] == ')')
				{
					depth--;
				}
				else if ((body[i] == ',') && (depth == 0))
				{
					items.Add(body.Substring(start, i - start));
					start = i + 1;
				}
			}
			items.Add(body.Substring(start));
			return items;
		}
	}
}
