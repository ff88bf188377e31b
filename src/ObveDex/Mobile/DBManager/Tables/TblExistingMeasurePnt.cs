/*
 * Maps rows of the ExistingMeasurePnt table in a SQL Server Compact database to objects, and
 * reads, searches, counts, inserts, updates and deletes them. Each property setter raises the
 * Modified flag only when the new value differs from the old one. Loading from a reader or a
 * successful insert clears the flag, and so does an update that changes at least one row;
 * UpdateToDB does nothing while the flag is clear. Every command runs on the connection's
 * SqlConnection and joins its Transaction when one is set. The key ExistingMeasurePntID is never
 * sent in an insert; it is read back after each insert and then selects the row for UpdateToDB and
 * the instance DeleteFromDB.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;

using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DBManager.Tables {
	internal class TblExistingMeasurePnt {

		/// <summary>
		/// True means the in-memory values may differ from the stored row. Its public setter lets a
		/// caller force an update, or suppress one, without changing any column.
		/// </summary>
		public bool Modified {
			get { return this.modifiedField; }
			set { this.modifiedField = value; }
		}
		private bool modifiedField;

		public int ExistingMeasurePntID {
			get { return this.existingMeasurePntIDField; }
			// Only code in this assembly can assign the key. AddToDB writes the backing field
			// directly, so that path never raises Modified.
			internal set {
				if(this.existingMeasurePntIDField != value) {
					this.existingMeasurePntIDField = value;
					this.modifiedField = true;
				}
			}
		}
		private int existingMeasurePntIDField;

		public int ExistingMeasurePntsID {
			get { return this.existingMeasurePntsIDField; }
			set {
				if(this.existingMeasurePntsIDField != value) {
					this.existingMeasurePntsIDField = value;
					this.modifiedField = true;
				}
			}
		}
		private int existingMeasurePntsIDField;

		public int Type {
			get { return this.typeField; }
			set {
				if(this.typeField != value) {
					this.typeField = value;
					this.modifiedField = true;
				}
			}
		}
		private int typeField;

		public int Number {
			get { return this.numberField; }
			set {
				if(this.numberField != value) {
					this.numberField = value;
					this.modifiedField = true;
				}
			}
		}
		private int numberField;

		/// <summary>
		/// The change test uses Distance's own != operator. A new object starts with
		/// Distance.DataEmpty.
		/// </summary>
		public Distance Length {
			get { return this.lengthField; }
			set {
				if(this.lengthField != value) {
					this.lengthField = value;
					this.modifiedField = true;
				}
			}
		}
		private Distance lengthField;

		/// <summary>
		/// At save time exactly one of TSRawID and GPSRawID must hold a value. AddToDB and
		/// UpdateToDB throw otherwise.
		/// </summary>
		public int? TSRawID {
			get { return this.tSRawIDField; }
			set {
				if(this.tSRawIDField != value) {
					this.tSRawIDField = value;
					this.modifiedField = true;
				}
			}
		}
		private int? tSRawIDField;

		public int? GPSRawID {
			get { return this.gPSRawIDField; }
			set {
				if(this.gPSRawIDField != value) {
					this.gPSRawIDField = value;
					this.modifiedField = true;
				}
			}
		}
		private int? gPSRawIDField;

		public String Note {
			get { return this.noteField; }
			set {
				if(this.noteField != value) {
					this.noteField = value;
					this.modifiedField = true;
				}
			}
		}
		private String noteField;

		public int? ReserveInt {
			get { return this.reserveIntField; }
			set {
				if(this.reserveIntField != value) {
					this.reserveIntField = value;
					this.modifiedField = true;
				}
			}
		}
		private int? reserveIntField;

		public double? ReserveFloat {
			get { return this.reserveFloatField; }
			set {
				if(this.reserveFloatField != value) {
					this.reserveFloatField = value;
					this.modifiedField = true;
				}
			}
		}
		private double? reserveFloatField;


		/// <summary>
		/// A new object is an unsaved record: key 0, nullable columns null and Modified true. Key 0
		/// makes the static DeleteFromDB skip its query.
		/// </summary>
		public TblExistingMeasurePnt() {
				this.existingMeasurePntIDField = 0;
				this.existingMeasurePntsIDField = 0;
				this.typeField = 0;
				this.numberField = 0;
				this.lengthField = Distance.DataEmpty;
				this.tSRawIDField = default(int?);
				this.gPSRawIDField = default(int?);
				this.noteField = null;
				this.reserveIntField = default(int?);
				this.reserveFloatField = default(double?);
			this.modifiedField = true;
		}

		/// <summary>
		/// Copies the reader's current row into the fields directly, bypassing the setters, so
		/// Modified is not raised while loading. The reader must be positioned on a row that has
		/// every column by name, as SELECT * provides. DBNull becomes null, and the object is then
		/// marked unmodified.
		/// </summary>
		internal void ReadFromDB(SqlCeDataReader reader) {
			this.existingMeasurePntIDField = (int)reader["ExistingMeasurePntID"];
			this.existingMeasurePntsIDField = (int)reader["ExistingMeasurePntsID"];
			this.typeField = (int)reader["Type"];
			this.numberField = (int)reader["Number"];
			// The column is read as a double and then converted to Distance with an explicit cast.
			this.lengthField = (Distance)(double)reader["Length"];
			this.tSRawIDField = (reader["TSRawID"] == DBNull.Value) ? default(int?) : (int)reader["TSRawID"];
			this.gPSRawIDField = (reader["GPSRawID"] == DBNull.Value) ? default(int?) : (int)reader["GPSRawID"];
			this.noteField = (reader["Note"] == DBNull.Value) ? null : (String)reader["Note"];
			this.reserveIntField = (reader["ReserveInt"] == DBNull.Value) ? default(int?) : (int)reader["ReserveInt"];
			this.reserveFloatField = (reader["ReserveFloat"] == DBNull.Value) ? default(double?) : (double)reader["ReserveFloat"];
			this.modifiedField = false;
		}

		/// <summary>
		/// Returns null when no row has the given key. The integer key is written into the SQL text
		/// as digits.
		/// </summary>
		public static TblExistingMeasurePnt ReadFromDB(DBConnection dbConnection, int ExistingMeasurePntID) {
			TblExistingMeasurePnt item = null;
			using(SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand()) {
					if(dbConnection.Transaction != null)
						cmd.Transaction = dbConnection.Transaction;
					cmd.CommandText = "SELECT * FROM ExistingMeasurePnt WHERE ExistingMeasurePntID = " + ExistingMeasurePntID.ToString();
					using(SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd)) {
						if(reader.Read()) {
							item = new TblExistingMeasurePnt();
							item.ReadFromDB(reader);
						}
					}
			}
			return item;
		}

		/// <summary>
		/// Both conditions are raw SQL fragments placed after WHERE and ORDER BY, and a null omits
		/// that clause. For example, searchCondition "Type = 2" with orderCondition "Number" gives
		/// "SELECT * FROM ExistingMeasurePnt WHERE Type = 2 ORDER BY Number". When no rows match,
		/// the result is an empty list, not null.
		/// </summary>
		public static List<TblExistingMeasurePnt> SearchDB(DBConnection dbConnection, String searchCondition, String orderCondition) {
			List<TblExistingMeasurePnt> list = new List<TblExistingMeasurePnt>();
			using(SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand()) {
					if(dbConnection.Transaction != null)
						cmd.Transaction = dbConnection.Transaction;
					if(searchCondition == null) {
						cmd.CommandText = "SELECT * FROM ExistingMeasurePnt";
					}
					else {
						cmd.CommandText = "SELECT * FROM ExistingMeasurePnt WHERE " + searchCondition;
					}
					if(orderCondition != null)
						cmd.CommandText += " ORDER BY " + orderCondition;
					using(SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd)) {
						while(reader.Read()) {
							TblExistingMeasurePnt item = new TblExistingMeasurePnt();
							item.ReadFromDB(reader);
							list.Add(item);
						}
					}
			}
			return list;
		}

		/// <summary>
		/// Returns only the keys, sorted ascending by ExistingMeasurePntID. When desc is true, "
		/// DESC" is appended after that ORDER BY, giving for example "... WHERE Number &gt; 5 ORDER
		/// BY ExistingMeasurePntID DESC".
		/// </summary>
		public static List<int> GetPrimarykeyList(DBConnection dbConnection, String searchCondition, bool desc) {
			List<int> list = new List<int>();
			using(SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand()) {
					if(dbConnection.Transaction != null)
						cmd.Transaction = dbConnection.Transaction;
					if(searchCondition == null) {
						cmd.CommandText = "SELECT ExistingMeasurePntID FROM ExistingMeasurePnt ORDER BY ExistingMeasurePntID";
					}
					else {
						cmd.CommandText = "SELECT ExistingMeasurePntID FROM ExistingMeasurePnt WHERE " + searchCondition + " ORDER BY ExistingMeasurePntID";
					}
					if(desc)
						cmd.CommandText += " DESC";
					using(SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd)) {
						while(reader.Read()) {
							list.Add((int)reader[0]);
						}
					}
			}
			return list;
		}

		/// <summary>
		/// A null condition counts every row. This method calls cmd.ExecuteScalar directly rather
		/// than going through SqlCeCommandTool, and casts the result to int.
		/// </summary>
		public static int Count(DBConnection dbConnection, String searchCondition) {
			int recordCount = 0;
			using(SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand()) {
				if(dbConnection.Transaction != null)
					cmd.Transaction = dbConnection.Transaction;
				if(searchCondition == null) {
					cmd.CommandText = "SELECT COUNT(*) FROM ExistingMeasurePnt";
				}
				else {
					cmd.CommandText = "SELECT COUNT(*) FROM ExistingMeasurePnt WHERE " + searchCondition;
				}
				recordCount = (int)cmd.ExecuteScalar();
			}
			return recordCount;
		}

		/// <summary>
		/// Wraps this object in a one-element list so that single and batch inserts share one code
		/// path.
		/// </summary>
		public void AddToDB(DBConnection dbConnection) {
			List<TblExistingMeasurePnt> list = new List<TblExistingMeasurePnt>(1);
			list.Add(this);
			AddToDB(dbConnection, list);
		}

		/// <summary>
		/// Builds and prepares one parameterized INSERT, then for each item replaces the parameter
		/// values and executes it again. The key column is left out of the INSERT and filled in
		/// afterwards.
		/// </summary>
		public static void AddToDB(DBConnection dbConnection, List<TblExistingMeasurePnt> list) {
			using(SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand()) {
				if(dbConnection.Transaction != null)
					cmd.Transaction = dbConnection.Transaction;
				cmd.CommandText = "INSERT INTO ExistingMeasurePnt (ExistingMeasurePntsID, Type, Number, Length, TSRawID, GPSRawID, Note, ReserveInt, ReserveFloat) VALUES (@ExistingMeasurePntsID, @Type, @Number, @Length, @TSRawID, @GPSRawID, @Note, @ReserveInt, @ReserveFloat)";
				cmd.Parameters.Clear();
				cmd.Parameters.Add(new SqlCeParameter("@ExistingMeasurePntsID", SqlDbType.Int));
				cmd.Parameters.Add(new SqlCeParameter("@Type", SqlDbType.Int));
				cmd.Parameters.Add(new SqlCeParameter("@Number", SqlDbType.Int));
				cmd.Parameters.Add(new SqlCeParameter("@Length", SqlDbType.Float));
				cmd.Parameters.Add(new SqlCeParameter("@TSRawID", SqlDbType.Int));
				// IsNullable is set only on the columns that may store NULL.
				cmd.Parameters["@TSRawID"].IsNullable = true;
				cmd.Parameters.Add(new SqlCeParameter("@GPSRawID", SqlDbType.Int));
				cmd.Parameters["@GPSRawID"].IsNullable = true;
				// Note is declared as NVarChar with a size of 255.
				cmd.Parameters.Add(new SqlCeParameter("@Note", SqlDbType.NVarChar, 255));
				cmd.Parameters["@Note"].IsNullable = true;
				cmd.Parameters.Add(new SqlCeParameter("@ReserveInt", SqlDbType.Int));
				cmd.Parameters["@ReserveInt"].IsNullable = true;
				cmd.Parameters.Add(new SqlCeParameter("@ReserveFloat", SqlDbType.Float));
				cmd.Parameters["@ReserveFloat"].IsNullable = true;
				// The command is prepared once, before the loop, and reused for every item.
				cmd.Prepare();
					foreach(TblExistingMeasurePnt item in list) {
						// Having both TSRawID and GPSRawID set, or neither, throws. The check runs
						// per item inside the loop, so items earlier in the list are already
						// inserted when a later one throws. Whether those rows stay depends on the
						// caller's transaction.
						if(item.tSRawIDField.HasValue == item.gPSRawIDField.HasValue)
							throw new ArgumentOutOfRangeException();
						cmd.Parameters["@ExistingMeasurePntsID"].Value = item.existingMeasurePntsIDField;
						cmd.Parameters["@Type"].Value = item.typeField;
						cmd.Parameters["@Number"].Value = item.numberField;
						cmd.Parameters["@Length"].Value = item.lengthField;
						// Each null nullable field is sent as DBNull.Value so that its column
						// stores NULL.
						if(item.tSRawIDField.HasValue) {
							cmd.Parameters["@TSRawID"].Value = item.tSRawIDField;
						}
						else {
							cmd.Parameters["@TSRawID"].Value = DBNull.Value;
						}
						if(item.gPSRawIDField.HasValue) {
							cmd.Parameters["@GPSRawID"].Value = item.gPSRawIDField;
						}
						else {
							cmd.Parameters["@GPSRawID"].Value = DBNull.Value;
						}
						if(item.noteField != null) {
							cmd.Parameters["@Note"].Value = item.noteField;
						}
						else {
							cmd.Parameters["@Note"].Value = DBNull.Value;
						}
						if(item.reserveIntField.HasValue) {
							cmd.Parameters["@ReserveInt"].Value = item.reserveIntField;
						}
						else {
							cmd.Parameters["@ReserveInt"].Value = DBNull.Value;
						}
						if(item.reserveFloatField.HasValue) {
							cmd.Parameters["@ReserveFloat"].Value = item.reserveFloatField;
						}
						else {
							cmd.Parameters["@ReserveFloat"].Value = DBNull.Value;
						}
					SqlCeCommandTool.ExecuteNonQuery(cmd);
						// The key is read from DBEngine.GetLastIndentity on the same connection
						// right after each execution, before the next item is inserted, so each
						// item receives its own value.
						item.existingMeasurePntIDField = DBEngine.GetLastIndentity(dbConnection);
					item.modifiedField = false;
				}
			}
		}

		/// <summary>
		/// Does nothing when Modified is false. Otherwise it applies the same TSRawID/GPSRawID rule
		/// before building any command.
		/// </summary>
		public void UpdateToDB(DBConnection dbConnection) {
			if(this.modifiedField) {
				if(this.tSRawIDField.HasValue == this.gPSRawIDField.HasValue)
					throw new ArgumentOutOfRangeException();
				using(SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand()) {
					if(dbConnection.Transaction != null)
						cmd.Transaction = dbConnection.Transaction;
					// Every column except the key is overwritten, and the stored key chooses the
					// row.
					cmd.CommandText = "UPDATE ExistingMeasurePnt SET ExistingMeasurePntsID = @ExistingMeasurePntsID, Type = @Type, Number = @Number, Length = @Length, TSRawID = @TSRawID, GPSRawID = @GPSRawID, Note = @Note, ReserveInt = @ReserveInt, ReserveFloat = @ReserveFloat WHERE ExistingMeasurePntID = @ExistingMeasurePntID";
					cmd.Parameters.Clear();
					cmd.Parameters.Add(new SqlCeParameter("@ExistingMeasurePntID", SqlDbType.Int));
					cmd.Parameters.Add(new SqlCeParameter("@ExistingMeasurePntsID", SqlDbType.Int));
					cmd.Parameters.Add(new SqlCeParameter("@Type", SqlDbType.Int));
					cmd.Parameters.Add(new SqlCeParameter("@Number", SqlDbType.Int));
					cmd.Parameters.Add(new SqlCeParameter("@Length", SqlDbType.Float));
					cmd.Parameters.Add(new SqlCeParameter("@TSRawID", SqlDbType.Int));
					cmd.Parameters["@TSRawID"].IsNullable = true;
					cmd.Parameters.Add(new SqlCeParameter("@GPSRawID", SqlDbType.Int));
					cmd.Parameters["@GPSRawID"].IsNullable = true;
					cmd.Parameters.Add(new SqlCeParameter("@Note", SqlDbType.NVarChar, 255));
					cmd.Parameters["@Note"].IsNullable = true;
					cmd.Parameters.Add(new SqlCeParameter("@ReserveInt", SqlDbType.Int));
					cmd.Parameters["@ReserveInt"].IsNullable = true;
					cmd.Parameters.Add(new SqlCeParameter("@ReserveFloat", SqlDbType.Float));
					cmd.Parameters["@ReserveFloat"].IsNullable = true;
					cmd.Prepare();
					cmd.Parameters["@ExistingMeasurePntID"].Value = this.existingMeasurePntIDField;
					cmd.Parameters["@ExistingMeasurePntsID"].Value = this.existingMeasurePntsIDField;
					cmd.Parameters["@Type"].Value = this.typeField;
					cmd.Parameters["@Number"].Value = this.numberField;
					cmd.Parameters["@Length"].Value = this.lengthField;
					if(this.tSRawIDField.HasValue) {
						cmd.Parameters["@TSRawID"].Value = this.tSRawIDField;
					}
					else {
						cmd.Parameters["@TSRawID"].Value = DBNull.Value;
					}
					if(this.gPSRawIDField.HasValue) {
						cmd.Parameters["@GPSRawID"].Value = this.gPSRawIDField;
					}
					else {
						cmd.Parameters["@GPSRawID"].Value = DBNull.Value;
					}
					if(this.noteField != null) {
						cmd.Parameters["@Note"].Value = this.noteField;
					}
					else {
						cmd.Parameters["@Note"].Value = DBNull.Value;
					}
					if(this.reserveIntField.HasValue) {
						cmd.Parameters["@ReserveInt"].Value = this.reserveIntField;
					}
					else {
						cmd.Parameters["@ReserveInt"].Value = DBNull.Value;
					}
					if(this.reserveFloatField.HasValue) {
						cmd.Parameters["@ReserveFloat"].Value = this.reserveFloatField;
					}
					else {
						cmd.Parameters["@ReserveFloat"].Value = DBNull.Value;
					}
					// Modified is cleared only when at least one row changed. If no row has this
					// key, the flag stays true and the next call tries again.
					if(SqlCeCommandTool.ExecuteNonQuery(cmd) > 0) {
						this.modifiedField = false;
					}
				}
			}
		}

		/// <summary>
		/// Marks the object modified after the delete, whether or not a row was removed. The key
		/// field is left unchanged.
		/// </summary>
		public bool DeleteFromDB(DBConnection dbConnection) {
			bool success = DeleteFromDB(dbConnection, this.existingMeasurePntIDField);
			this.modifiedField = true;
			return success;
		}

		public static bool DeleteFromDB(DBConnection dbConnection, int ExistingMeasurePntID) {
			int effectedRecords = 0;
			// Keys of zero or below, such as the constructor's 0, skip the query, so the method
			// returns false.
			if(ExistingMeasurePntID > 0) {
				using(SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand()) {
						if(dbConnection.Transaction != null)
							cmd.Transaction = dbConnection.Transaction;
						cmd.CommandText = "DELETE FROM ExistingMeasurePnt WHERE ExistingMeasurePntID = " + ExistingMeasurePntID.ToString();
					effectedRecords = SqlCeCommandTool.ExecuteNonQuery(cmd);
				}
			}
			return effectedRecords > 0;
		}

		/// <summary>
		/// Returns the number of rows deleted. A null condition deletes every row in the table.
		/// </summary>
		public static int DeleteFromDB(DBConnection dbConnection, String searchCondition) {
			int effectedRecords = 0;
			using(SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand()) {
				if(dbConnection.Transaction != null)
					cmd.Transaction = dbConnection.Transaction;
				if(searchCondition == null) {
					cmd.CommandText = "DELETE FROM ExistingMeasurePnt";
				}
				else {
					cmd.CommandText = "DELETE FROM ExistingMeasurePnt WHERE " + searchCondition;
				}
				effectedRecords = SqlCeCommandTool.ExecuteNonQuery(cmd);
			}
			return effectedRecords;
		}
	}
}
