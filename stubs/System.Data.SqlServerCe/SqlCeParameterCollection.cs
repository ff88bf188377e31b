// Stand-in for SQL Server Compact (System.Data.SqlServerCe) over SQLite: the parameters of a
// command, looked up by name.

using System.Collections.Generic;

namespace System.Data.SqlServerCe
{
	public sealed class SqlCeParameterCollection
	{
		internal readonly List<SqlCeParameter> list = new List<SqlCeParameter>();

		internal SqlCeParameterCollection()
		{
		}

		public SqlCeParameter this[string parameterName]
		{
			get
			{
				foreach (SqlCeParameter parameter in list)
				{
					if (string.Equals(parameter.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase))
					{
						return parameter;
					}
				}
				throw new IndexOutOfRangeException(parameterName);
			}
		}

		public SqlCeParameter Add(SqlCeParameter value)
		{
			list.Add(value);
			return value;
		}

		public void Clear()
		{
			list.Clear();
		}
	}
}
