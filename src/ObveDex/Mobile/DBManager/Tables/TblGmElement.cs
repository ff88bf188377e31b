/*
 * Maps rows of the GmElement table in a SQL Server CE database to objects and back, one
 * TblGmElement instance per row. Static methods build SELECT, COUNT and DELETE commands from a key
 * or a caller-supplied WHERE fragment. Instance methods write a row with parameterized INSERT or
 * UPDATE statements. A per-object modified flag links the methods: setters raise it on a real
 * change, reads and inserts clear it, and UpdateToDB writes only while it is set. Every command
 * joins the connection's open transaction when there is one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DBManager.Tables
{
	/// <summary>
	/// Holds one GmElement row as private fields, with property access. Reading does not go through
	/// the setters, so loading from the database never marks an object as changed.
	/// </summary>
	internal class TblGmElement
	{
		//=========================
		// Class local variable
		//-------------------------
		// if modified, its value is true
		private bool modifiedField = false;

		//=========================
		// Attributes of fields in table (directly connected to DB).
		//-------------------------
		// GM element ID (Primary Key)
		private int gmElementIDField;
		// Horizontal ID
		private int horizontalIDField;
		// The name of element
		private string elementNameField;
		// Start point id
		private int startPntIDField;
		// End point ID
		private int endPntIDField;
		// Cumulative distance [m]
		private Distance cumulativeDistField;
		// PI line id (When not use, null)
		private int? pI_IDField;
		// Line type
		private LineElementType lineTypeField;
		// Line name (Reference:PI_LINE)
		private string lineNameField;
		// Direction type
		private DirectionType? directionField;
		// Radius 1 [m]
		private Distance r1Field;
		// Radius 2 [m]
		private Distance r2Field;
		// Clothoid parameter [m]
		private Double? aField;
		// Length [m]
		private Distance lengthField;
		// Length export
		private bool lengthExportField;
		// Tangent Angle [deg]
		private Angle tangentAngleField;
		// Tangent Angle inputed
		private bool tangentAngleInputedField;


		//=========================
		// Properties
		//-------------------------
		public bool Modified
		{
			// True when the in-memory values may differ from the stored row. UpdateToDB checks
			// this flag before it writes anything.
			get { return modifiedField; }
			// Public, so callers can clear the flag or force the next UpdateToDB to write even
			// when no property changed.
			set { modifiedField = value; }
		}

		public int GmElementID
		{
			get { return gmElementIDField; }
			// Internal, unlike the other setters, because AddToDB assigns the key from the
			// database identity. Each setter marks the object modified only when the new value
			// differs from the old one.
			internal set { if (gmElementIDField != value) { gmElementIDField = value; modifiedField = true; } }
		}

		public int HorizontalID
		{
			get { return horizontalIDField; }
			set { if (horizontalIDField != value) { horizontalIDField = value; modifiedField = true; } }
		}

		public string ElementName
		{
			get { return elementNameField; }
			// String inequality compares contents, so assigning an equal string to a property does
			// not set the modified flag.
			set { if (elementNameField != value) { elementNameField = value; modifiedField = true; } }
		}

		public int StartPntID
		{
			get { return startPntIDField; }
			set { if (startPntIDField != value) { startPntIDField = value; modifiedField = true; } }
		}

		public int EndPntID
		{
			get { return endPntIDField; }
			set { if (endPntIDField != value) { endPntIDField = value; modifiedField = true; } }
		}

		public Distance CumulativeDist
		{
			get { return cumulativeDistField; }
			set { if (cumulativeDistField != value) { cumulativeDistField = value; modifiedField = true; } }
		}

		public int? PI_ID
		{
			get { return pI_IDField; }
			// Nullable comparison treats null and null as equal. Changing from null to a value, or
			// from a value to null, counts as a change.
			set { if (pI_IDField != value) { pI_IDField = value; modifiedField = true; } }
		}

		public LineElementType LineType
		{
			get { return lineTypeField; }
			set { if (lineTypeField != value) { lineTypeField = value; modifiedField = true; } }
		}

		public string LineName
		{
			get { return lineNameField; }
			set { if (lineNameField != value) { lineNameField = value; modifiedField = true; } }
		}

		public DirectionType? Direction
		{
			get { return directionField; }
			set { if (directionField != value) { directionField = value; modifiedField = true; } }
		}

		public Distance R1
		{
			get { return r1Field; }
			set { if (r1Field != value) { r1Field = value; modifiedField = true; } }
		}

		public Distance R2
		{
			get { return r2Field; }
			set { if (r2Field != value) { r2Field = value; modifiedField = true; } }
		}

		public Double? A
		{
			get { return aField; }
			set { if (aField != value) { aField = value; modifiedField = true; } }
		}
		
		public Distance Length
		{
			get { return lengthField; }
			set { if (lengthField != value) { lengthField = value; modifiedField = true; } }
		}

		public bool LengthExport
		{
			get { return lengthExportField; }
			set { if (lengthExportField != value) { lengthExportField = value; modifiedField = true; } }
		}

		public Angle TangentAngle
		{
			get { return tangentAngleField; }
			set { if (tangentAngleField != value) { tangentAngleField = value; modifiedField = true; } }
		}

		public bool TangentAngleInputed
		{
			get { return tangentAngleInputedField; }
			set { if (tangentAngleInputedField != value) { tangentAngleInputedField = value; modifiedField = true; } }
		}


		//=========================
		// Constructor
		//-------------------------
		/// <summary>
		/// Generate new data.
		/// </summary>
		public TblGmElement()
		{
			// Key 0 means the object is not stored yet. DeleteFromDB skips ids that are not
			// positive, and AddToDB replaces this value with the generated identity.
			gmElementIDField = 0;
			horizontalIDField = 0;
			elementNameField = "";
			startPntIDField = 0;
			endPntIDField = 0;
			// Distance and Angle fields start as DataEmpty rather than null. The nullable int,
			// string, direction and double fields start as null.
			cumulativeDistField = Distance.DataEmpty;
			pI_IDField = null;
			lineTypeField = LineElementType.StraightLine;
			lineNameField = null;
			directionField = null;
			r1Field = Distance.DataEmpty;
			r2Field = Distance.DataEmpty;
			aField = null;
			lengthField = Distance.DataEmpty;
			lengthExportField = false;
			tangentAngleField = Angle.DataEmpty;
			tangentAngleInputedField = false;
			// A new object starts as modified because none of its values are stored yet. Assigning
			// the field last also overrides the false set by its initializer.
			modifiedField = true;
		}


		//=========================
		// Method
		//-------------------------
		/// <summary>
		/// Read data from DB.
		/// </summary>
		/// <param name="reader">Reader of reading DB.</param>
		internal void ReadFromDB(SqlCeDataReader reader)
		{
			// Column names must match the table. A cast fails with InvalidCastException if a
			// column holds DBNull or a different type, so only the columns tested against DBNull
			// below may be null.
			gmElementIDField = (int)reader["GmElementID"];
			horizontalIDField = (int)reader["HorizontalID"];
			elementNameField = (string)reader["ElementName"];
			startPntIDField = (int)reader["StartPntID"];
			endPntIDField = (int)reader["EndPntID"];
			cumulativeDistField = (Distance)(double)reader["CumulativeDist"];
			// The conditional expression needs int and null to share the type int?. A DBNull
			// column becomes null, otherwise the boxed int is unboxed.
			pI_IDField = reader["PI_ID"] != DBNull.Value ? (int)reader["PI_ID"] : null;
			lineTypeField = (LineElementType)reader["LineType"];
			lineNameField = reader["LineName"] != DBNull.Value ? (string)reader["LineName"] : null;
			directionField = reader["Direction"] != DBNull.Value ? (DirectionType)reader["Direction"] : null;
			// A null R1 or R2 column is read as Distance.DataEmpty rather than null. The write
			// path turns a Distance back into DBNull when its HasValue is false.
			r1Field = (Distance)(reader["R1"] != DBNull.Value ? (double)reader["R1"] : (double)Distance.DataEmpty);
			r2Field = (Distance)(reader["R2"] != DBNull.Value ? (double)reader["R2"] : (double)Distance.DataEmpty);
			aField = reader["A"] != DBNull.Value ? (double)reader["A"] : null;
			lengthField = (Distance)(double)reader["Length"];
			lengthExportField = (bool)reader["LengthExport"];
			tangentAngleField = (Angle)(double)reader["TangentAngle"];
			tangentAngleInputedField = (bool)reader["TangentAngleInputed"];

			// The flag is cleared last because the fields above were set directly. The object now
			// matches the row it was read from.
			modifiedField = false;
		}

		/// <summary>
		/// Read data from DB.
		/// </summary>
		/// <param name="dbConnection">DB connection data.</param>
		/// <param name="gmElementID">Primary key.</param>
		/// <returns>Read data.</returns>
		public static TblGmElement ReadFromDB(DBConnection dbConnection, int gmElementID)
		{
            TblGmElement result = null;

			// The command is disposed at the end of the using block. Any reader opened on it is
			// closed first, by the inner using.
			using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
			{
				// Settings of sql.
				if (dbConnection.Transaction != null)
				{
					// Attaching the connection's current transaction lets this read see rows that
					// were written earlier in the same uncommitted transaction.
					sqlCommand.Transaction = dbConnection.Transaction;
				}
				// The key is an int formatted into the text, so the WHERE clause holds only digits
				// and an optional minus sign.
				sqlCommand.CommandText = "SELECT * FROM GmElement" + " WHERE GmElementID = " + gmElementID.ToString();

				// Execute sql commnad.
				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(sqlCommand))
				{
					// Read.
					if (reader.Read())
					{
						// GmElementID is the primary key, so at most one row can match, and a
						// single Read is enough.
						result = new TblGmElement();
                        result.ReadFromDB(reader);
					}
				}
			}

            // Null means no row has that key. Callers must check for null before they use the
            // result.
            return result;
		}

		/// <summary>
		/// Read data from DB.
		/// </summary>
		/// <param name="dbConnection">DB connection data.</param>
		/// <param name="searchCondition">Search condition.</param>
		/// <param name="orderCondition">Order condition.</param>
		/// <returns>List of read data.</returns>
		public static List<TblGmElement> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
		{
            List<TblGmElement> result = new List<TblGmElement>();

			using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
			{
				// Settings of sql.
				if (dbConnection.Transaction != null)
				{
					sqlCommand.Transaction = dbConnection.Transaction;
				}
				// A null condition selects every row. Any other string is placed verbatim after
				// WHERE, so it must be valid SQL against GmElement's column names.
				if (searchCondition == null)
				{
					sqlCommand.CommandText = "SELECT * FROM GmElement";
				}
				else
				{
					sqlCommand.CommandText = "SELECT * FROM GmElement WHERE " + searchCondition;
				}
				if (orderCondition != null)
				{
					// The order text follows the WHERE part. For example, "HorizontalID = 3" with
					// "CumulativeDist" gives "SELECT * FROM GmElement WHERE HorizontalID = 3 ORDER
					// BY CumulativeDist".
					sqlCommand.CommandText = sqlCommand.CommandText + " ORDER BY " + orderCondition;
				}

				// Execute sql commnad.
				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(sqlCommand))
				{
					// Read.
					while (reader.Read())
					{
						// Each row gets a new object that ReadFromDB leaves unmodified. With no
						// matching rows the list comes back empty, not null.
						TblGmElement readData = new TblGmElement();
                        readData.ReadFromDB(reader);

                        result.Add(readData);
					}
				}
			}

            return result;
		}

		/// <summary>
		/// Get primarykey from DB.
		/// </summary>
		/// <param name="dbConnection">DB connection data.</param>
		/// <param name="searchCondition">Search condition.</param>
		/// <param name="desc">if true, in descending order.</param>
		/// <returns>List of primarykey.</returns>
		public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
		{
			List<int> result = new List<int>();

			using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
			{
				// Settings of sql.
				if (dbConnection.Transaction != null)
				{
					sqlCommand.Transaction = dbConnection.Transaction;
				}
				if (searchCondition == null)
				{
					// Keys are always sorted by GmElementID, ascending unless desc is set.
					sqlCommand.CommandText = "SELECT GmElementID FROM GmElement ORDER BY GmElementID";
				}
				else
				{
					sqlCommand.CommandText = "SELECT GmElementID FROM GmElement WHERE " + searchCondition + " ORDER BY GmElementID";
				}
				if (desc)
				{
					// The suffix is added after the ORDER BY clause. For example, a null condition
					// with desc gives "SELECT GmElementID FROM GmElement ORDER BY GmElementID
					// DESC".
					sqlCommand.CommandText += " DESC";
				}

				// Execute sql commnad.
				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(sqlCommand))
				{
					// Read.
					while (reader.Read())
					{
						// Index 0 is the single selected column, GmElementID.
						result.Add((int)reader[0]);
					}
				}
			}

            return result;
		}

		/// <summary>
		/// Number of match data.
		/// </summary>
		/// <param name="dbConnection">DB connection data.</param>
		/// <param name="searchCondition">Search condition.</param>
		/// <returns>Number of match data.</returns>
		public static int Count(DBConnection dbConnection, string searchCondition)
		{
            int result = 0;

			using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
			{
				// Settings of sql.
				if (dbConnection.Transaction != null)
				{
					sqlCommand.Transaction = dbConnection.Transaction;
				}
				// Count calls ExecuteScalar on the command directly instead of going through
				// SqlCeCommandTool. A null condition counts the whole table.
				if (searchCondition == null)
				{
					sqlCommand.CommandText = "SELECT COUNT(*) FROM GmElement";
				}
				else
				{
					sqlCommand.CommandText = "SELECT COUNT(*) FROM GmElement WHERE " + searchCondition;
				}

				// Execute sql commnad.
				result = (int)sqlCommand.ExecuteScalar();
			}

            // Zero when no rows match the condition.
            return result;
		}

		/// <summary>
		/// Add new data to DB.
		/// </summary>
		/// <param name="dbConnection">DB connection data.</param>
		public void AddToDB(DBConnection dbConnection)
		{
			// Wraps this object in a one-item list so that single and bulk inserts share one code
			// path. After the call, GmElementID holds the new identity.
			List<TblGmElement> list = new List<TblGmElement>(1);
			list.Add(this);

			AddToDB(dbConnection, list);
		}

		/// <summary>
		/// Add new data to DB.
		/// </summary>
		/// <param name="dbConnection">DB connection data.</param>
		/// <param name="list">List of add data.</param>
		public static void AddToDB(DBConnection dbConnection, List<TblGmElement> list)
		{
			using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
			{
				// Settings of sql.
				if (dbConnection.Transaction != null)
				{
					sqlCommand.Transaction = dbConnection.Transaction;
				}
				// GmElementID is left out of the column list because the database generates it. It
				// is read back after each insert.
				sqlCommand.CommandText = "INSERT INTO GmElement" + " (HorizontalID, ElementName, StartPntID, EndPntID, CumulativeDist, PI_ID, LineType, LineName, Direction, R1, R2, A, Length, LengthExport, TangentAngle, TangentAngleInputed) VALUES"
					+ " (@HorizontalID, @ElementName, @StartPntID, @EndPntID, @CumulativeDist, @PI_ID, @LineType, @LineName, @Direction, @R1, @R2, @A, @Length, @LengthExport, @TangentAngle, @TangentAngleInputed)";
				// The parameters are declared once with their types and then reused for every row.
				// Only their Value properties change inside the loop.
				sqlCommand.Parameters.Clear();
				sqlCommand.Parameters.Add(new SqlCeParameter("@HorizontalID", SqlDbType.Int));
				sqlCommand.Parameters.Add(new SqlCeParameter("@ElementName", SqlDbType.NVarChar, 255));
				sqlCommand.Parameters.Add(new SqlCeParameter("@StartPntID", SqlDbType.Int));
				sqlCommand.Parameters.Add(new SqlCeParameter("@EndPntID", SqlDbType.Int));
				sqlCommand.Parameters.Add(new SqlCeParameter("@CumulativeDist", SqlDbType.Float));
				sqlCommand.Parameters.Add(new SqlCeParameter("@PI_ID", SqlDbType.Int));
				// IsNullable is set only for PI_ID, LineName, Direction, R1, R2 and A, the same
				// columns that ReadFromDB tests for DBNull.
				sqlCommand.Parameters["@PI_ID"].IsNullable = true;
				sqlCommand.Parameters.Add(new SqlCeParameter("@LineType", SqlDbType.Int));
				sqlCommand.Parameters.Add(new SqlCeParameter("@LineName", SqlDbType.NVarChar, 255));
				sqlCommand.Parameters["@LineName"].IsNullable = true;
				sqlCommand.Parameters.Add(new SqlCeParameter("@Direction", SqlDbType.Int));
				sqlCommand.Parameters["@Direction"].IsNullable = true;
				sqlCommand.Parameters.Add(new SqlCeParameter("@R1", SqlDbType.Float));
				sqlCommand.Parameters["@R1"].IsNullable = true;
				sqlCommand.Parameters.Add(new SqlCeParameter("@R2", SqlDbType.Float));
				sqlCommand.Parameters["@R2"].IsNullable = true;
				sqlCommand.Parameters.Add(new SqlCeParameter("@A", SqlDbType.Float));
				sqlCommand.Parameters["@A"].IsNullable = true;
				sqlCommand.Parameters.Add(new SqlCeParameter("@Length", SqlDbType.Float));
				sqlCommand.Parameters.Add(new SqlCeParameter("@LengthExport", SqlDbType.Bit));
				sqlCommand.Parameters.Add(new SqlCeParameter("@TangentAngle", SqlDbType.Float));
				sqlCommand.Parameters.Add(new SqlCeParameter("@TangentAngleInputed", SqlDbType.Bit));
				// The statement is prepared once before the loop, so each row only rebinds its
				// values and executes.
				sqlCommand.Prepare();

				// Execute sql commnad.
				foreach (TblGmElement data in list)
				{
					// Values come from the private fields of each list item. The properties are
					// not used here, so writing them has no effect on the flags.
					sqlCommand.Parameters["@HorizontalID"].Value = data.horizontalIDField;
					sqlCommand.Parameters["@ElementName"].Value = data.elementNameField;
					sqlCommand.Parameters["@StartPntID"].Value = data.startPntIDField;
					sqlCommand.Parameters["@EndPntID"].Value = data.endPntIDField;
					sqlCommand.Parameters["@CumulativeDist"].Value = data.cumulativeDistField;
					// A null .NET value must become DBNull.Value for the database to store NULL.
					// The same mapping repeats for LineName, Direction and A.
					if (data.pI_IDField != null)
					{
						sqlCommand.Parameters["@PI_ID"].Value = data.pI_IDField;
					}
					else
					{
						sqlCommand.Parameters["@PI_ID"].Value = DBNull.Value;
					}
					sqlCommand.Parameters["@LineType"].Value = data.lineTypeField;
					if (data.lineNameField != null)
					{
						sqlCommand.Parameters["@LineName"].Value = data.lineNameField;
					}
					else
					{
						sqlCommand.Parameters["@LineName"].Value = DBNull.Value;
					}
					if (data.directionField != null)
					{
						sqlCommand.Parameters["@Direction"].Value = data.directionField;
					}
					else
					{
						sqlCommand.Parameters["@Direction"].Value = DBNull.Value;
					}
					// A Distance whose HasValue is false, such as the DataEmpty set by the
					// constructor, is stored as NULL.
					if (data.r1Field.HasValue)
					{
						sqlCommand.Parameters["@R1"].Value = data.r1Field;
					}
					else
					{
						sqlCommand.Parameters["@R1"].Value = DBNull.Value;
					}
					if (data.r2Field.HasValue)
					{
						sqlCommand.Parameters["@R2"].Value = data.r2Field;
					}
					else
					{
						sqlCommand.Parameters["@R2"].Value = DBNull.Value;
					}
					if (data.aField != null)
					{
						sqlCommand.Parameters["@A"].Value = data.aField;
					}
					else
					{
						sqlCommand.Parameters["@A"].Value = DBNull.Value;
					}
					// Length, LengthExport, TangentAngle and TangentAngleInputed have no null
					// mapping, so these columns always receive the field's value.
					sqlCommand.Parameters["@Length"].Value = data.lengthField;
					sqlCommand.Parameters["@LengthExport"].Value = data.lengthExportField;
					sqlCommand.Parameters["@TangentAngle"].Value = data.tangentAngleField;
					sqlCommand.Parameters["@TangentAngleInputed"].Value = data.tangentAngleInputedField;
					// Each row is inserted and its identity is read before the next insert, so the
					// identity belongs to this row. If an insert throws, the earlier items are
					// already written and keyed, and the later items keep key 0.
					SqlCeCommandTool.ExecuteNonQuery(sqlCommand);

					// Update primarykey.
					data.gmElementIDField = DBEngine.GetLastIndentity(dbConnection);
					// The object now matches its new row, so a later UpdateToDB does nothing until
					// a property changes.
					data.modifiedField = false;
				}
			}
		}

		/// <summary>
		/// Update data.
		/// </summary>
		/// <param name="dbConnection">DB connection data.</param>
		public void UpdateToDB(DBConnection dbConnection)
		{
			// When nothing changed, the method returns without touching the database.
			if (modifiedField)
			{
				using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
				{
					// Settings of sql.
					if (dbConnection.Transaction != null)
					{
						sqlCommand.Transaction = dbConnection.Transaction;
					}
					sqlCommand.CommandText = "UPDATE GmElement"
						+ " SET HorizontalID = @HorizontalID, ElementName = @ElementName, StartPntID = @StartPntID, EndPntID = @EndPntID, CumulativeDist = @CumulativeDist, PI_ID = @PI_ID, LineType = @LineType, LineName = @LineName, Direction = @Direction, R1 = @R1, R2 = @R2, A = @A, Length = @Length, LengthExport = @LengthExport, TangentAngle = @TangentAngle, TangentAngleInputed = @TangentAngleInputed"
						+ " WHERE GmElementID = @GmElementID";
					sqlCommand.Parameters.Clear();
					// GmElementID is bound only in the WHERE clause and is never changed by the
					// UPDATE.
					sqlCommand.Parameters.Add(new SqlCeParameter("@GmElementID", SqlDbType.Int));
					sqlCommand.Parameters.Add(new SqlCeParameter("@HorizontalID", SqlDbType.Int));
					sqlCommand.Parameters.Add(new SqlCeParameter("@ElementName", SqlDbType.NVarChar, 255));
					sqlCommand.Parameters.Add(new SqlCeParameter("@StartPntID", SqlDbType.Int));
					sqlCommand.Parameters.Add(new SqlCeParameter("@EndPntID", SqlDbType.Int));
					sqlCommand.Parameters.Add(new SqlCeParameter("@CumulativeDist", SqlDbType.Float));
					sqlCommand.Parameters.Add(new SqlCeParameter("@PI_ID", SqlDbType.Int));
					sqlCommand.Parameters["@PI_ID"].IsNullable = true;
					sqlCommand.Parameters.Add(new SqlCeParameter("@LineType", SqlDbType.Int));
					sqlCommand.Parameters.Add(new SqlCeParameter("@LineName", SqlDbType.NVarChar, 255));
					sqlCommand.Parameters["@LineName"].IsNullable = true;
					sqlCommand.Parameters.Add(new SqlCeParameter("@Direction", SqlDbType.Int));
					sqlCommand.Parameters["@Direction"].IsNullable = true;
					sqlCommand.Parameters.Add(new SqlCeParameter("@R1", SqlDbType.Float));
					sqlCommand.Parameters["@R1"].IsNullable = true;
					sqlCommand.Parameters.Add(new SqlCeParameter("@R2", SqlDbType.Float));
					sqlCommand.Parameters["@R2"].IsNullable = true;
					sqlCommand.Parameters.Add(new SqlCeParameter("@A", SqlDbType.Float));
					sqlCommand.Parameters["@A"].IsNullable = true;
					sqlCommand.Parameters.Add(new SqlCeParameter("@Length", SqlDbType.Float));
					sqlCommand.Parameters.Add(new SqlCeParameter("@LengthExport", SqlDbType.Bit));
					sqlCommand.Parameters.Add(new SqlCeParameter("@TangentAngle", SqlDbType.Float));
					sqlCommand.Parameters.Add(new SqlCeParameter("@TangentAngleInputed", SqlDbType.Bit));
					sqlCommand.Prepare();

					// Execute sql commnad.
					sqlCommand.Parameters["@GmElementID"].Value = gmElementIDField;
					// Every column is written, not only the changed ones, because the object keeps
					// a single flag for all its fields.
					sqlCommand.Parameters["@HorizontalID"].Value = horizontalIDField;
					sqlCommand.Parameters["@ElementName"].Value = elementNameField;
					sqlCommand.Parameters["@StartPntID"].Value = startPntIDField;
					sqlCommand.Parameters["@EndPntID"].Value = endPntIDField;
					sqlCommand.Parameters["@CumulativeDist"].Value = cumulativeDistField;
					// Null handling here matches AddToDB, so an UPDATE stores the same NULLs that
					// an INSERT would.
					if (pI_IDField != null)
					{
						sqlCommand.Parameters["@PI_ID"].Value = pI_IDField;
					}
					else
					{
						sqlCommand.Parameters["@PI_ID"].Value = DBNull.Value;
					}
					sqlCommand.Parameters["@LineType"].Value = lineTypeField;
					if (lineNameField != null)
					{
						sqlCommand.Parameters["@LineName"].Value = lineNameField;
					}
					else
					{
						sqlCommand.Parameters["@LineName"].Value = DBNull.Value;
					}
					if (directionField != null)
					{
						sqlCommand.Parameters["@Direction"].Value = directionField;
					}
					else
					{
						sqlCommand.Parameters["@Direction"].Value = DBNull.Value;
					}
					if (r1Field.HasValue)
					{
						sqlCommand.Parameters["@R1"].Value = r1Field;
					}
					else
					{
						sqlCommand.Parameters["@R1"].Value = DBNull.Value;
					}
					if (r2Field.HasValue)
					{
						sqlCommand.Parameters["@R2"].Value = r2Field;
					}
					else
					{
						sqlCommand.Parameters["@R2"].Value = DBNull.Value;
					}
					if (aField != null)
					{
						sqlCommand.Parameters["@A"].Value = aField;
					}
					else
					{
						sqlCommand.Parameters["@A"].Value = DBNull.Value;
					}
					sqlCommand.Parameters["@Length"].Value = lengthField;
					sqlCommand.Parameters["@LengthExport"].Value = lengthExportField;
					sqlCommand.Parameters["@TangentAngle"].Value = tangentAngleField;
					sqlCommand.Parameters["@TangentAngleInputed"].Value = tangentAngleInputedField;
					// The flag is cleared only when a row matched. With key 0, or a row already
					// deleted, it stays set and a later call tries again.
					if (SqlCeCommandTool.ExecuteNonQuery(sqlCommand) > 0)
					{
						modifiedField = false;
					}
				}
			}
		}

		/// <summary>
		/// Delete data.
		/// </summary>
		/// <param name="dbConnection">DB connection data.</param>
		public bool DeleteFromDB(DBConnection dbConnection)
		{
            // Uses this object's current key. If the key is 0 because the object was never
            // inserted, the result is false.
            bool result = DeleteFromDB(dbConnection, gmElementIDField);

            // The flag is set whether or not a row was deleted, because the object no longer
            // matches any stored row. The key field keeps its old value.
            modifiedField = true;
            return result;
		}

		/// <summary>
		/// Delete data.
		/// </summary>
		/// <param name="dbConnection">DB connection data.</param>
		/// <param name="gmElementID">Primary key.</param>
		/// <returns>true if successfully deleted.</returns>
		/// <exception cref="SqlCeException">DB error.</exception>
		public static bool DeleteFromDB(DBConnection dbConnection, int gmElementID)
		{
			int successCount = 0;

			// Keys of 0 or less skip the database and return false. For example, a new object's
			// key of 0 causes no command at all.
			if (gmElementID > 0)	// Valid data
			{
				using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
				{
					// Settings of sql.
					if (dbConnection.Transaction != null)
					{
						sqlCommand.Transaction = dbConnection.Transaction;
					}
					// The key is formatted from an int, so the statement holds only a numeric
					// literal.
					sqlCommand.CommandText = "DELETE FROM GmElement WHERE GmElementID = " + gmElementID.ToString();

					// Execute sql commnad.
					successCount = SqlCeCommandTool.ExecuteNonQuery(sqlCommand);
				}
			}

			// True when at least one row was removed. Since the key is unique, that is at most one
			// row.
			return successCount > 0;
		}

		/// <summary>
		/// Delete data.
		/// </summary>
		/// <param name="dbConnection">DB connection data.</param>
		/// <param name="searchCondition">Search condition.</param>
		/// <returns>Number of deleted data.</returns>
		public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
		{
			int result = 0;

			using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
			{
				// Settings of sql.
				if (dbConnection.Transaction != null)
				{
					sqlCommand.Transaction = dbConnection.Transaction;
				}
				// A null condition deletes every row in GmElement. Any other string is used
				// verbatim as the WHERE clause.
				if (searchCondition == null)
				{
					sqlCommand.CommandText = "DELETE FROM GmElement";
				}
				else
				{
					sqlCommand.CommandText = "DELETE FROM GmElement WHERE " + searchCondition;
				}

				// Execute sql commnad.
				result = SqlCeCommandTool.ExecuteNonQuery(sqlCommand);
			}

            // The number of rows deleted, 0 when nothing matched. Objects already loaded from
            // those rows keep their keys and flags unchanged.
            return result;
		}
	}
}
