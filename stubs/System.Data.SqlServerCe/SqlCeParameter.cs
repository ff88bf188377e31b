// Stand-in for SQL Server Compact (System.Data.SqlServerCe) over SQLite: a command parameter.
// The value is bound as the SqlDbType given; enums and IConvertible structs are converted.

using System.Data;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	public sealed class SqlCeParameter
	{
		private readonly string parameterNameField;
		private readonly SqlDbType sqlDbTypeField;

		public SqlCeParameter(string name, SqlDbType dataType)
		{
			parameterNameField = name;
			sqlDbTypeField = dataType;
		}

		/// <summary>SQLite does not limit the length of a text, so the size is not kept.</summary>
		public SqlCeParameter(string name, SqlDbType dataType, int size)
			: this(name, dataType)
		{
		}

		internal string ParameterName
		{
			get { return parameterNameField; }
		}

		public bool IsNullable { get; set; }

		public object Value { get; set; }

		internal SqliteParameter ToSqlite()
		{
			object value = Value;
			if ((value == null) || (value is DBNull))
			{
				return new SqliteParameter(parameterNameField, DBNull.Value);
			}

			switch (sqlDbTypeField)
			{
			case SqlDbType.Int:
				value = Convert.ToInt32(value);
				break;
			case SqlDbType.Float:
				value = Convert.ToDouble(value);
				break;
			case SqlDbType.Bit:
				value = Convert.ToBoolean(value);
				break;
			case SqlDbType.DateTime:
				value = Convert.ToDateTime(value);
				break;
			case SqlDbType.NVarChar:
				value = Convert.ToString(value);
				break;
			}
			return new SqliteParameter(parameterNameField, value);
		}
	}
}
