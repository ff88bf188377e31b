/*
 * Maps one row of the Horizontal table of a SQL Server Compact database onto an object with one
 * field per column, and offers static helpers to read, search, count, insert, update and delete
 * those rows. Every property setter raises a shared modified flag only when the value really
 * changes. Loading from a reader or inserting clears the flag, and UpdateToDB uses it to skip
 * objects that have not changed. Each database method creates its own command and enlists it in
 * the connection's current transaction when one is set. The search, count and delete helpers
 * append caller-supplied condition text after WHERE.
 */
using System.Collections.Generic;
using System.Data.SqlServerCe;
using ObveDex.Mobile.Common;


namespace ObveDex.Mobile.DBManager.Tables
{
	internal class TblHorizontal
	{
		/// <summary>
		/// Dirty flag shared by the setters, the constructor, both readers, AddToDB, UpdateToDB and
		/// DeleteFromDB; true means the object may differ from the stored row.
		/// </summary>
		private bool modifiedField = false;
		/// <summary>
		/// Primary key. UpdateToDB and the delete methods locate the row by it, and the static
		/// delete by id ignores values of zero or below, including this default.
		/// </summary>
		private int horizontalIDField = 0;
		private string nameField = "";
		private int startStationNOField = 0;
		/// <summary>
		/// Distance and Angle fields start as their DataEmpty values; only IntervalSub checks
		/// HasValue before writing, so the others are sent as they are.
		/// </summary>
		private Distance startAddDistField = Distance.DataEmpty;
		private Distance cumulativeDistField = Distance.DataEmpty;
		private Angle tangentAngleField = Angle.DataEmpty;
		private Distance lengthToIPField = Distance.DataEmpty;
		private int endStationNOField = 0;
		private Distance endAddDistField = Distance.DataEmpty;
		private Distance lengthField = Distance.DataEmpty;
		/// <summary>
		/// Stored in an Int column and read back by casting the column value to the enum.
		/// </summary>
		private HorizontalMethod methodField = HorizontalMethod.Element;
		/// <summary>
		/// Null here is written as SQL NULL, and a NULL column is read back as null, so null
		/// survives a round trip.
		/// </summary>
		private string noteField = null;
		private Distance intervalMainField = Distance.DataEmpty;
		/// <summary>
		/// When HasValue is false this is written as NULL, and a NULL column reads back as
		/// Distance.DataEmpty.
		/// </summary>
		private Distance intervalSubField = Distance.DataEmpty;
		private InputStat inputStatField = InputStat.Undone;


		/// <summary>
		/// The public setter lets callers set or clear the flag directly, for example forcing
		/// UpdateToDB to write an unchanged object.
		/// </summary>
		public bool Modified
		{
			get
			{
				return this.modifiedField;
			}
			set
			{
				this.modifiedField = value;
			}
		}

		public int HorizontalID
		{
			get
			{
				return this.horizontalIDField;
			}
			// An equal value returns before the flag is touched, so assigning the same ID after a
			// load leaves Modified false.
			set
			{
				if (this.horizontalIDField == value)
					return;
				this.horizontalIDField = value;
				this.modifiedField = true;
			}
		}

		public string Name
		{
			get
			{
				return this.nameField;
			}
			set
			{
				// String == compares contents, so assigning an equal string from another source
				// does not mark the object modified.
				if (this.nameField == value)
					return;
				this.nameField = value;
				this.modifiedField = true;
			}
		}

		public int StartStationNO
		{
			get
			{
				return this.startStationNOField;
			}
			set
			{
				if (this.startStationNOField == value)
					return;
				this.startStationNOField = value;
				this.modifiedField = true;
			}
		}

		public Distance StartAddDist
		{
			get
			{
				return this.startAddDistField;
			}
			set
			{
				// Change detection relies on Distance's == operator; the same pattern is used by
				// every Distance and Angle property below.
				if (this.startAddDistField == value)
					return;
				this.startAddDistField = value;
				this.modifiedField = true;
			}
		}

		public Distance CumulativeDist
		{
			get
			{
				return this.cumulativeDistField;
			}
			set
			{
				if (this.cumulativeDistField == value)
					return;
				this.cumulativeDistField = value;
				this.modifiedField = true;
			}
		}

		public Angle TangentAngle
		{
			get
			{
				return this.tangentAngleField;
			}
			set
			{
				if (this.tangentAngleField == value)
					return;
				this.tangentAngleField = value;
				this.modifiedField = true;
			}
		}

		public Distance LengthToIP
		{
			get
			{
				return this.lengthToIPField;
			}
			set
			{
				if (this.lengthToIPField == value)
					return;
				this.lengthToIPField = value;
				this.modifiedField = true;
			}
		}

		public int EndStationNO
		{
			get
			{
				return this.endStationNOField;
			}
			set
			{
				if (this.endStationNOField == value)
					return;
				this.endStationNOField = value;
				this.modifiedField = true;
			}
		}

		public Distance EndAddDist
		{
			get
			{
				return this.endAddDistField;
			}
			set
			{
				if (this.endAddDistField == value)
					return;
				this.endAddDistField = value;
				this.modifiedField = true;
			}
		}

		public Distance Length
		{
			get
			{
				return this.lengthField;
			}
			set
			{
				if (this.lengthField == value)
					return;
				this.lengthField = value;
				this.modifiedField = true;
			}
		}

		public HorizontalMethod Method
		{
			get
			{
				return this.methodField;
			}
			set
			{
				if (this.methodField == value)
					return;
				this.methodField = value;
				this.modifiedField = true;
			}
		}

		public string Note
		{
			get
			{
				return this.noteField;
			}
			set
			{
				// Null and an empty string count as different, so going from null to "" marks the
				// object modified and later stores "" rather than NULL.
				if (this.noteField == value)
					return;
				this.noteField = value;
				this.modifiedField = true;
			}
		}

		public Distance IntervalMain
		{
			get
			{
				return this.intervalMainField;
			}
			set
			{
				if (this.intervalMainField == value)
					return;
				this.intervalMainField = value;
				this.modifiedField = true;
			}
		}

		public Distance IntervalSub
		{
			get
			{
				return this.intervalSubField;
			}
			set
			{
				if (this.intervalSubField == value)
					return;
				this.intervalSubField = value;
				this.modifiedField = true;
			}
		}

		public InputStat InputStat
		{
			get
			{
				return this.inputStatField;
			}
			set
			{
				if (this.inputStatField == value)
					return;
				this.inputStatField = value;
				this.modifiedField = true;
			}
		}


		/// <summary>
		/// The field defaults repeat the initializers; the flag is set true so UpdateToDB will not
		/// skip an object that has never been written.
		/// </summary>
		public TblHorizontal()
		{
			this.horizontalIDField = 0;
			this.nameField = "";
			this.startStationNOField = 0;
			this.startAddDistField = Distance.DataEmpty;
			this.cumulativeDistField = Distance.DataEmpty;
			this.tangentAngleField = Angle.DataEmpty;
			this.lengthToIPField = Distance.DataEmpty;
			this.endStationNOField = 0;
			this.endAddDistField = Distance.DataEmpty;
			this.lengthField = Distance.DataEmpty;
			this.methodField = HorizontalMethod.Element;
			this.noteField = null;
			this.intervalMainField = Distance.DataEmpty;
			this.intervalSubField = Distance.DataEmpty;
			this.inputStatField = InputStat.Undone;
			this.modifiedField = true;
		}


		/// <summary>
		/// Precondition: the reader is on a row holding every named column. Only Note and
		/// IntervalSub accept DBNull; a DBNull in any other column makes its cast throw
		/// InvalidCastException.
		/// </summary>
		internal void ReadFromDB(SqlCeDataReader reader)
		{
			this.horizontalIDField = (int)reader["HorizontalID"];
			this.nameField = (string)reader["Name"];
			this.startStationNOField = (int)reader["StartStationNO"];
			// The double read here becomes a Distance through an implicit conversion from double;
			// TangentAngle is converted to Angle the same way.
			this.startAddDistField = (double)reader["StartAddDist"];
			this.cumulativeDistField = (double)reader["CumulativeDist"];
			this.tangentAngleField = (double)reader["TangentAngle"];
			this.lengthToIPField = (double)reader["LengthToIP"];
			this.endStationNOField = (int)reader["EndStationNO"];
			this.endAddDistField = (double)reader["EndAddDist"];
			this.lengthField = (double)reader["Length"];
			// The cast unboxes the stored value, so the column's value must have the enum's
			// underlying type or the cast throws.
			this.methodField = (HorizontalMethod)reader["Method"];
			this.noteField = (reader["Note"] == System.DBNull.Value) ? null : (string)reader["Note"];
			this.intervalMainField = (double)reader["IntervalMain"];
			this.intervalSubField = (reader["IntervalSub"] == System.DBNull.Value) ? Distance.DataEmpty : (double)reader["IntervalSub"];
			this.inputStatField = (InputStat)reader["InputStat"];
			// Cleared last, because the fields now match the stored row; the setters were
			// bypassed, so nothing else set it.
			this.modifiedField = false;
		}

		/// <summary>
		/// Returns null when no row has that ID. Otherwise it builds an object from the first row
		/// only.
		/// </summary>
		public static TblHorizontal ReadFromDB(DBConnection dbConnection, int horizontalID)
		{
			TblHorizontal tbl = null;
			using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
					cmd.Transaction = dbConnection.Transaction;

				// The integer ID is formatted into the SQL text instead of being passed as a
				// parameter.
				cmd.CommandText = "SELECT * FROM Horizontal WHERE HorizontalID = " + horizontalID;
				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
				{
					if (reader.Read())
					{
						tbl = new TblHorizontal();
						tbl.ReadFromDB(reader);
					}
				}
			}
			return tbl;
		}

		/// <summary>
		/// Both conditions are SQL fragments inserted as given, and null leaves out that clause.
		/// For example, "StartStationNO &gt; 10" and "Name" give SELECT * FROM Horizontal WHERE
		/// StartStationNO &gt; 10 ORDER BY Name. An empty list means no match.
		/// </summary>
		public static List<TblHorizontal> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
		{
			List<TblHorizontal> list = new List<TblHorizontal>();
			using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
					cmd.Transaction = dbConnection.Transaction;

				if (searchCondition == null)
					cmd.CommandText = "SELECT * FROM Horizontal";
				else
					cmd.CommandText = "SELECT * FROM Horizontal WHERE " + searchCondition;
				if (orderCondition != null)
					cmd.CommandText += " ORDER BY " + orderCondition;

				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
				{
					while (reader.Read())
					{
						TblHorizontal tbl = new TblHorizontal();
						tbl.ReadFromDB(reader);
						list.Add(tbl);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Keys always come sorted by HorizontalID. Stored keys 3, 1, 2 give [1, 2, 3], or [3, 2,
		/// 1] when desc is true, because DESC is appended after the ORDER BY.
		/// </summary>
		public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
		{
			List<int> priKeyList = new List<int>();
			using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
					cmd.Transaction = dbConnection.Transaction;

				if (searchCondition == null)
					cmd.CommandText = "SELECT HorizontalID FROM Horizontal ORDER BY HorizontalID";
				else
					cmd.CommandText = "SELECT HorizontalID FROM Horizontal WHERE " + searchCondition + " ORDER BY HorizontalID";
				if (desc)
					cmd.CommandText += " DESC";
				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
				{
					while (reader.Read())
					{
						// Reads column zero, which is HorizontalID since it is the only column
						// selected.
						priKeyList.Add((int)reader[0]);
					}
				}
			}
			return priKeyList;
		}

		/// <summary>
		/// A null condition counts every row in the table; otherwise the text is used as the WHERE
		/// clause.
		/// </summary>
		public static int Count(DBConnection dbConnection, string searchCondition)
		{
			int cnt = 0;
			using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
					cmd.Transaction = dbConnection.Transaction;

				if (searchCondition == null)
					cmd.CommandText = "SELECT COUNT(*) FROM Horizontal";
				else
					cmd.CommandText = "SELECT COUNT(*) FROM Horizontal WHERE " + searchCondition;
				cnt = (int)cmd.ExecuteScalar();
			}
			return cnt;
		}

		/// <summary>
		/// Wraps this object in a one-item list so single and batch inserts share the same code
		/// path.
		/// </summary>
		public void AddToDB(DBConnection dbConnection)
		{
            List<TblHorizontal> list = new List<TblHorizontal>(1);
            list.Add(this);
			AddToDB(dbConnection, list);
		}

        /// <summary>
        /// The INSERT is built and prepared once, and then only the parameter values change for
        /// each item. Each item is a separate INSERT. If one fails, the earlier items are already
        /// inserted with their flags cleared, unless the surrounding transaction is rolled back. An
        /// empty list prepares the command but executes nothing.
        /// </summary>
        public static void AddToDB(DBConnection dbConnection, List<TblHorizontal> list)
        {
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;

                cmd.CommandText = "INSERT INTO Horizontal (HorizontalID, Name, StartStationNO, StartAddDist, CumulativeDist, TangentAngle, LengthToIP, EndStationNO, EndAddDist, Length, Method, Note, IntervalMain, IntervalSub, InputStat) VALUES (@HorizontalID, @Name, @StartStationNO, @StartAddDist, @CumulativeDist, @TangentAngle, @LengthToIP, @EndStationNO, @EndAddDist, @Length, @Method, @Note, @IntervalMain, @IntervalSub, @InputStat)";

                cmd.Parameters.Clear();
                cmd.Parameters.Add(new SqlCeParameter("@HorizontalID", System.Data.SqlDbType.Int));
                cmd.Parameters.Add(new SqlCeParameter("@Name", System.Data.SqlDbType.NVarChar, 255));
                cmd.Parameters.Add(new SqlCeParameter("@StartStationNO", System.Data.SqlDbType.Int));
                cmd.Parameters.Add(new SqlCeParameter("@StartAddDist", System.Data.SqlDbType.Float));
                cmd.Parameters.Add(new SqlCeParameter("@CumulativeDist", System.Data.SqlDbType.Float));
                cmd.Parameters.Add(new SqlCeParameter("@TangentAngle", System.Data.SqlDbType.Float));
                cmd.Parameters.Add(new SqlCeParameter("@LengthToIP", System.Data.SqlDbType.Float));
                cmd.Parameters.Add(new SqlCeParameter("@EndStationNO", System.Data.SqlDbType.Int));
                cmd.Parameters.Add(new SqlCeParameter("@EndAddDist", System.Data.SqlDbType.Float));
                cmd.Parameters.Add(new SqlCeParameter("@Length", System.Data.SqlDbType.Float));
                cmd.Parameters.Add(new SqlCeParameter("@Method", System.Data.SqlDbType.Int));
                cmd.Parameters.Add(new SqlCeParameter("@Note", System.Data.SqlDbType.NVarChar, 255));
                // Note and IntervalSub are the two parameters that can carry NULL, matching the
                // two columns ReadFromDB accepts as DBNull.
                cmd.Parameters["@Note"].IsNullable = true;
                cmd.Parameters.Add(new SqlCeParameter("@IntervalMain", System.Data.SqlDbType.Float));
                cmd.Parameters.Add(new SqlCeParameter("@IntervalSub", System.Data.SqlDbType.Float));
                cmd.Parameters["@IntervalSub"].IsNullable = true;
                cmd.Parameters.Add(new SqlCeParameter("@InputStat", System.Data.SqlDbType.Int));
                cmd.Prepare();

                foreach (TblHorizontal tbhorizontal in list)
                {
                    cmd.Parameters["@HorizontalID"].Value = tbhorizontal.horizontalIDField;
                    cmd.Parameters["@Name"].Value = tbhorizontal.nameField;
                    cmd.Parameters["@StartStationNO"].Value = tbhorizontal.startStationNOField;
                    cmd.Parameters["@StartAddDist"].Value = tbhorizontal.startAddDistField;
                    cmd.Parameters["@CumulativeDist"].Value = tbhorizontal.cumulativeDistField;
                    cmd.Parameters["@TangentAngle"].Value = tbhorizontal.tangentAngleField;
                    cmd.Parameters["@LengthToIP"].Value = tbhorizontal.lengthToIPField;
                    cmd.Parameters["@EndStationNO"].Value = tbhorizontal.endStationNOField;
                    cmd.Parameters["@EndAddDist"].Value = tbhorizontal.endAddDistField;
                    cmd.Parameters["@Length"].Value = tbhorizontal.lengthField;
                    cmd.Parameters["@Method"].Value = tbhorizontal.methodField;
                    // A null note is sent as DBNull.Value so the column stores SQL NULL.
                    if (tbhorizontal.noteField != null)
                        cmd.Parameters["@Note"].Value = tbhorizontal.noteField;
                    else
                        cmd.Parameters["@Note"].Value = System.DBNull.Value;
                    cmd.Parameters["@IntervalMain"].Value = tbhorizontal.intervalMainField;
                    // An empty IntervalSub is sent as NULL rather than as its DataEmpty value.
                    if (tbhorizontal.intervalSubField.HasValue)
                        cmd.Parameters["@IntervalSub"].Value = tbhorizontal.intervalSubField;
                    else
                        cmd.Parameters["@IntervalSub"].Value = System.DBNull.Value;
                    cmd.Parameters["@InputStat"].Value = tbhorizontal.inputStatField;
                    SqlCeCommandTool.ExecuteNonQuery(cmd);

                    // Cleared only after ExecuteNonQuery returns, so an item whose insert throws
                    // keeps its flag set.
                    tbhorizontal.modifiedField = false;
                }
            }
        }

        /// <summary>
        /// Does nothing when the flag is false. Otherwise it rewrites every non-key column of the
        /// row whose key equals the current HorizontalID; the key column itself is never changed.
        /// </summary>
        public void UpdateToDB(DBConnection dbConnection)
		{
			if (!this.modifiedField)
				return;

			using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
					cmd.Transaction = dbConnection.Transaction;

				cmd.CommandText = "UPDATE Horizontal SET Name = @Name, StartStationNO = @StartStationNO, StartAddDist = @StartAddDist, CumulativeDist = @CumulativeDist, TangentAngle = @TangentAngle, LengthToIP = @LengthToIP, EndStationNO = @EndStationNO, EndAddDist = @EndAddDist, Length = @Length, Method = @Method, Note = @Note, IntervalMain = @IntervalMain, IntervalSub = @IntervalSub, InputStat = @InputStat WHERE HorizontalID = @HorizontalID";

				cmd.Parameters.Clear();
                cmd.Parameters.Add(new SqlCeParameter("@HorizontalID", System.Data.SqlDbType.Int));
                cmd.Parameters.Add(new SqlCeParameter("@Name", System.Data.SqlDbType.NVarChar, 255));
                cmd.Parameters.Add(new SqlCeParameter("@StartStationNO", System.Data.SqlDbType.Int));
                cmd.Parameters.Add(new SqlCeParameter("@StartAddDist", System.Data.SqlDbType.Float));
                cmd.Parameters.Add(new SqlCeParameter("@CumulativeDist", System.Data.SqlDbType.Float));
                cmd.Parameters.Add(new SqlCeParameter("@TangentAngle", System.Data.SqlDbType.Float));
                cmd.Parameters.Add(new SqlCeParameter("@LengthToIP", System.Data.SqlDbType.Float));
                cmd.Parameters.Add(new SqlCeParameter("@EndStationNO", System.Data.SqlDbType.Int));
                cmd.Parameters.Add(new SqlCeParameter("@EndAddDist", System.Data.SqlDbType.Float));
                cmd.Parameters.Add(new SqlCeParameter("@Length", System.Data.SqlDbType.Float));
                cmd.Parameters.Add(new SqlCeParameter("@Method", System.Data.SqlDbType.Int));
                cmd.Parameters.Add(new SqlCeParameter("@Note", System.Data.SqlDbType.NVarChar, 255));
                cmd.Parameters["@Note"].IsNullable = true;
                cmd.Parameters.Add(new SqlCeParameter("@IntervalMain", System.Data.SqlDbType.Float));
                cmd.Parameters.Add(new SqlCeParameter("@IntervalSub", System.Data.SqlDbType.Float));
                cmd.Parameters["@IntervalSub"].IsNullable = true;
                cmd.Parameters.Add(new SqlCeParameter("@InputStat", System.Data.SqlDbType.Int));
				cmd.Prepare();

				cmd.Parameters["@HorizontalID"].Value = this.horizontalIDField;
				cmd.Parameters["@Name"].Value = this.nameField;
				cmd.Parameters["@StartStationNO"].Value = this.startStationNOField;
				cmd.Parameters["@StartAddDist"].Value = this.startAddDistField;
				cmd.Parameters["@CumulativeDist"].Value = this.cumulativeDistField;
				cmd.Parameters["@TangentAngle"].Value = this.tangentAngleField;
				cmd.Parameters["@LengthToIP"].Value = this.lengthToIPField;
				cmd.Parameters["@EndStationNO"].Value = this.endStationNOField;
				cmd.Parameters["@EndAddDist"].Value = this.endAddDistField;
				cmd.Parameters["@Length"].Value = this.lengthField;
				cmd.Parameters["@Method"].Value = this.methodField;
				if (this.noteField != null)
					cmd.Parameters["@Note"].Value = this.noteField;
				else
					cmd.Parameters["@Note"].Value = System.DBNull.Value;
				cmd.Parameters["@IntervalMain"].Value = this.intervalMainField;
				if (this.intervalSubField.HasValue)
					cmd.Parameters["@IntervalSub"].Value = this.intervalSubField;
				else
					cmd.Parameters["@IntervalSub"].Value = System.DBNull.Value;
				cmd.Parameters["@InputStat"].Value = this.inputStatField;
				// If no row matched, for example after a delete or a changed ID, ret is 0 and the
				// flag stays true.
				int ret = SqlCeCommandTool.ExecuteNonQuery(cmd);
				if (ret > 0)
				{
					this.modifiedField = false;
				}
			}
		}

		/// <summary>
		/// The flag is set true whatever the outcome, so a later UpdateToDB on this object will not
		/// return early.
		/// </summary>
		public bool DeleteFromDB(DBConnection dbConnection)
		{
			bool ret = TblHorizontal.DeleteFromDB(dbConnection, this.horizontalIDField);
			this.modifiedField = true;
			return ret;
		}

		/// <summary>
		/// An ID of zero or below returns false without querying, which covers a new object still
		/// holding the default ID 0. Otherwise it returns true only if a row was removed.
		/// </summary>
		public static bool DeleteFromDB(DBConnection dbConnection, int horizontalID)
		{
			int cnt = 0;
			if (horizontalID > 0)
			{
				using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
				{
					if (dbConnection.Transaction != null)
						cmd.Transaction = dbConnection.Transaction;


					// Deletes by the exact key, so at most the single row with this ID is
					// affected.
					cmd.CommandText = "DELETE FROM Horizontal WHERE HorizontalID = " + horizontalID.ToString();
					cnt = SqlCeCommandTool.ExecuteNonQuery(cmd);
				}
			}
			return (cnt > 0);
		}

		/// <summary>
		/// Returns the number of rows deleted. A null condition deletes every row in Horizontal,
		/// and a condition that matches nothing returns 0.
		/// </summary>
		public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
		{
			int cnt = 0;
			using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
					cmd.Transaction = dbConnection.Transaction;

				if (searchCondition == null)
					cmd.CommandText = "DELETE FROM Horizontal";
				else
					cmd.CommandText = "DELETE FROM Horizontal WHERE " + searchCondition;
				cnt = SqlCeCommandTool.ExecuteNonQuery(cmd);
			}
			return cnt;
		}
	}
}
