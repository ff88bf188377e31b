/*
 * Maps one row of the Station table in a SQL Server Compact database to an object and back, and
 * runs the table's select, count, insert, update and delete commands. The static readers create
 * each object with the constructor and fill it through the instance ReadFromDB(reader), which
 * clears the modified flag. The property setters raise that flag again only when a value actually
 * changes. AddToDB inserts objects and stores the key read back for each one, UpdateToDB writes an
 * object only while it is flagged, and DeleteFromDB removes rows by key or by condition. Every
 * command joins the connection's current transaction when one is set.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Collections.Generic;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DBManager.Tables
{
	/// <summary>
	/// [Station]資料表類別
	/// </summary>
	/// <remarks>備註：此為機器自動產生之程式碼，請勿修改。</remarks>
	internal class TblStation
	{
		/// <summary>
		/// Dirty flag shared by every setter and every write method. It is true after construction,
		/// after a changed property and after a delete. It is false after a read from the database,
		/// after AddToDB and after an update that touched at least one row.
		/// </summary>
		private bool modifiedField;
		/// <summary>
		/// Primary key. It stays 0 on a new object until AddToDB stores the value read back after
		/// the insert, and outside code can only read it.
		/// </summary>
		private int stationIDField;
		private int? stnPointIDField;
		/// <summary>
		/// Ni and Ei are Not null columns, so the write methods pass them straight to their
		/// parameters, without the HasValue check used for Zi and Hi.
		/// </summary>
		private Distance niField;
		private Distance eiField;
		private Distance ziField;
		private Distance hiField;
		private bool localCoordSysField;
		private string noteField;
		private Angle bSInputAngleField;
		private Angle deltaF1F2Field;
		private int? coordIDField;
		/// <summary>
		/// SetupWay and EquipmentType are stored in int columns: ReadFromDB casts the stored int to
		/// the enum, and the write methods pass the enum through an Int parameter.
		/// </summary>
		private SetupWay? setupWayField;
		private EquipmentType? equipmentTypeField;
		private DateTime? setupDateField;

		/// <summary>
		/// 資料是否已被修改
		/// </summary>
		public bool Modified
		{
			get
			{
				return modifiedField;
			}
			set
			{
				modifiedField = value;
			}
		}

		/// <summary>
		/// [StationID]欄位(Not null) 主鍵
		/// </summary>
		public int StationID
		{
			get
			{
				return this.stationIDField;
			}
			// The setter is internal because the key normally comes from the database. Changing it
			// marks the object modified, and UpdateToDB then targets the row that has the new key.
			internal set
			{
				if (this.stationIDField != value)
				{
					this.stationIDField = value;
					this.modifiedField = true;
				}
			}
		}

		/// <summary>
		/// [StnPointID]欄位(Null allowed)
		/// </summary>
		public int? StnPointID
		{
			get
			{
				return this.stnPointIDField;
			}
			// Like every setter in this class, this one assigns and raises the modified flag only
			// when the new value differs. Assigning the current value again therefore does not by
			// itself make UpdateToDB issue a command.
			set
			{
				if (this.stnPointIDField != value)
				{
					this.stnPointIDField = value;
					this.modifiedField = true;
				}
			}
		}

		/// <summary>
		/// [Ni]欄位(Not null)
		/// </summary>
		public Distance Ni
		{
			get
			{
				return this.niField;
			}
			set
			{
				if (this.niField != value)
				{
					this.niField = value;
					this.modifiedField = true;
				}
			}
		}

		/// <summary>
		/// [Ei]欄位(Not null)
		/// </summary>
		public Distance Ei
		{
			get
			{
				return this.eiField;
			}
			set
			{
				if (this.eiField != value)
				{
					this.eiField = value;
					this.modifiedField = true;
				}
			}
		}

		/// <summary>
		/// [Zi]欄位(Null allowed)
		/// </summary>
		public Distance Zi
		{
			get
			{
				return this.ziField;
			}
			set
			{
				if (this.ziField != value)
				{
					this.ziField = value;
					this.modifiedField = true;
				}
			}
		}

		/// <summary>
		/// [Hi]欄位(Null allowed)
		/// </summary>
		public Distance Hi
		{
			get
			{
				return this.hiField;
			}
			set
			{
				if (this.hiField != value)
				{
					this.hiField = value;
					this.modifiedField = true;
				}
			}
		}

		/// <summary>
		/// [LocalCoordSys]欄位(Not null)
		/// </summary>
		public bool LocalCoordSys
		{
			get
			{
				return this.localCoordSysField;
			}
			set
			{
				if (this.localCoordSysField != value)
				{
					this.localCoordSysField = value;
					this.modifiedField = true;
				}
			}
		}

		/// <summary>
		/// [Note]欄位(Null allowed)
		/// </summary>
		public string Note
		{
			get
			{
				return this.noteField;
			}
			// String != compares contents, so an equal but separate string leaves the flag alone.
			// null and an empty string count as different values.
			set
			{
				if (this.noteField != value)
				{
					this.noteField = value;
					this.modifiedField = true;
				}
			}
		}

		/// <summary>
		/// [BSInputAngle]欄位(Null allowed)
		/// </summary>
		public Angle BSInputAngle
		{
			get
			{
				return this.bSInputAngleField;
			}
			set
			{
				if (this.bSInputAngleField != value)
				{
					this.bSInputAngleField = value;
					this.modifiedField = true;
				}
			}
		}

		/// <summary>
		/// [DeltaF1F2]欄位(Null allowed)
		/// </summary>
		public Angle DeltaF1F2
		{
			get
			{
				return this.deltaF1F2Field;
			}
			set
			{
				if (this.deltaF1F2Field != value)
				{
					this.deltaF1F2Field = value;
					this.modifiedField = true;
				}
			}
		}

		/// <summary>
		/// [CoordID]欄位(Null allowed)
		/// </summary>
		public int? CoordID
		{
			get
			{
				return this.coordIDField;
			}
			set
			{
				if (this.coordIDField != value)
				{
					this.coordIDField = value;
					this.modifiedField = true;
				}
			}
		}

		/// <summary>
		/// [SetupWay]欄位(Null allowed)
		/// </summary>
		public SetupWay? SetupWay
		{
			get
			{
				return this.setupWayField;
			}
			set
			{
				if (this.setupWayField != value)
				{
					this.setupWayField = value;
					this.modifiedField = true;
				}
			}
		}

		/// <summary>
		/// [EquipmentType]欄位(Null allowed)
		/// </summary>
		public EquipmentType? EquipmentType
		{
			get
			{
				return this.equipmentTypeField;
			}
			set
			{
				if (this.equipmentTypeField != value)
				{
					this.equipmentTypeField = value;
					this.modifiedField = true;
				}
			}
		}

		/// <summary>
		/// [SetupDate]欄位(Null allowed)
		/// </summary>
		public DateTime? SetupDate
		{
			get
			{
				return this.setupDateField;
			}
			set
			{
				if (this.setupDateField != value)
				{
					this.setupDateField = value;
					this.modifiedField = true;
				}
			}
		}

		/// <summary>
		/// 類別之建構函式
		/// </summary>
		public TblStation()
		{
			// Nullable columns start as null or DataEmpty, so a fresh object inserted without
			// changes writes NULL to each of them. Ni and Ei also start as DataEmpty but are sent
			// without any NULL check.
			this.stationIDField = 0;
			this.stnPointIDField = null;
			this.niField = Distance.DataEmpty;
			this.eiField = Distance.DataEmpty;
			this.ziField = Distance.DataEmpty;
			this.hiField = Distance.DataEmpty;
			this.localCoordSysField = false;
			this.noteField = null;
			this.bSInputAngleField = Angle.DataEmpty;
			this.deltaF1F2Field = Angle.DataEmpty;
			this.coordIDField = null;
			this.setupWayField = null;
			this.equipmentTypeField = null;
			this.setupDateField = null;
			// Set last, so that reading from the database or inserting is what clears the flag.
			// Until then UpdateToDB will not skip this object.
			this.modifiedField = true;
		}

		/// <summary>
		/// 由目前 SqlCeDataReader 之 Record 讀取資料，並寫入此類別之各欄位
		/// </summary>
		/// <param name="reader">SqlceDataReader 物件</param>
		internal void ReadFromDB(SqlCeDataReader reader)
		{
			// [StationID]欄位(Not null) 
			this.stationIDField = (int)reader["StationID"];

			// [StnPointID]欄位(Null allowed) 
			this.stnPointIDField = (reader["StnPointID"] == DBNull.Value ? null : (int?)reader["StnPointID"]);

			// [Ni]欄位(Not null) 
			this.niField = (Distance)(double)reader["Ni"];

			// [Ei]欄位(Not null) 
			this.eiField = (Distance)(double)reader["Ei"];

			// [Zi]欄位(Null allowed) 
			this.ziField = reader["Zi"] == DBNull.Value ? Distance.DataEmpty : (double)reader["Zi"];

			// [Hi]欄位(Null allowed) 
			this.hiField = reader["Hi"] == DBNull.Value ? Distance.DataEmpty : (double)reader["Hi"];

			// [LocalCoordSys]欄位(Not null) 
			this.localCoordSysField = (bool)reader["LocalCoordSys"];

			// [Note]欄位(Null allowed) 
			this.noteField = (reader["Note"] == DBNull.Value ? null : (string)reader["Note"]);

			// [BSInputAngle]欄位(Null allowed) 
			this.bSInputAngleField = reader["BSInputAngle"] == DBNull.Value ? Angle.DataEmpty : (double)reader["BSInputAngle"];

			// [DeltaF1F2]欄位(Null allowed) 
			this.deltaF1F2Field = reader["DeltaF1F2"] == DBNull.Value ? Angle.DataEmpty : (double)reader["DeltaF1F2"];

			// The last four columns are read inside one try block. If any of them throws, for
			// example because the column is missing from the reader, all four are reset to null,
			// including any already read. A valid CoordID of 5 followed by a failing SetupWay
			// still leaves coordIDField null.
			try
			{
				// [CoordID]欄位(Null allowed) 
				this.coordIDField = (reader["CoordID"] == DBNull.Value ?
				                     null : (int?)reader["CoordID"]);

				//[SetupWay] 欄位( Null allowed)
				this.setupWayField = (reader["SetupWay"] == DBNull.Value ? null : (SetupWay?)(int)reader["SetupWay"]);

				//[EquipmentType] 欄位( Null allowed)
				this.equipmentTypeField = (reader["EquipmentType"] == DBNull.Value ? null : (EquipmentType?)(int)reader["EquipmentType"]);

				//[SetupDate] 欄位( Null allowed)
				this.setupDateField = (reader["SetupDate"] == DBNull.Value ? null : (DateTime?)reader["SetupDate"]);
			}
			catch
			{
				this.coordIDField = null;
				this.setupWayField = null;
				this.equipmentTypeField = null;
				this.setupDateField = null;
			}

			// Cleared only after every backing field has been assigned directly, bypassing the
			// setters, so a freshly loaded object counts as unmodified.
			this.modifiedField = false;
		}

		/// <summary>
		/// 由 SQL Server Compact 資料庫中讀取資料，並寫入此類別物件中
		/// </summary>
		/// <param name="dbConnection">欲使用之 DBConnection 物件</param>
		/// <returns>成功則傳回此類別物件，否則傳回 null 值</returns>
		public static TblStation ReadFromDB(DBConnection dbConnection, int stationID)
		{
			// Returns null when no row has this StationID. At most one row is read into the
			// object.
			TblStation data = null;
			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				if(dbConnection.Transaction != null)
					command.Transaction = dbConnection.Transaction;
				// The key is an int, so concatenation gives, for stationID 12, the text SELECT *
				// FROM Station WHERE StationID = 12.
				command.CommandText = "SELECT * FROM Station WHERE StationID = " + stationID.ToString();
				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
				{
					if (reader.Read())
					{
						data = new TblStation();
						data.ReadFromDB(reader);
					}
				}
			}
			return data;
		}

		/// <summary>
		/// 由 SQL Server Compact 資料庫中讀取資料集，依搜尋條件 searchCondition 及排序條件 orderCondition 排序後寫入類別物件中
		/// </summary>
		/// <param name="dbConnection">欲使用之 DBConnection 物件</param>
		/// <param name="searchCondition">搜尋條件</param>
		/// <returns>傳回 TblStation 類別物件集合</returns>
		public static List<TblStation> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
		{
			// Returns an empty list, never null, when nothing matches.
			List<TblStation> data = new List<TblStation>();
			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				if(dbConnection.Transaction != null)
					command.Transaction = dbConnection.Transaction;
				// searchCondition and orderCondition are SQL fragments inserted exactly as
				// written, and a null value leaves out that clause. For example, ("Ni > 0",
				// "StationID DESC") builds SELECT * FROM Station WHERE Ni > 0 ORDER BY StationID
				// DESC.
				if (searchCondition == null)
					command.CommandText = "SELECT * FROM Station";
				else
					command.CommandText = "SELECT * FROM Station WHERE " + searchCondition;
				if (orderCondition != null)
					command.CommandText = command.CommandText + " ORDER BY " + orderCondition;
				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
				{
					while (reader.Read())
					{
						// Each row gets a new object filled by the instance ReadFromDB, so every
						// element comes back with its modified flag cleared.
						TblStation element = new TblStation();
						element.ReadFromDB(reader);
						data.Add(element);
					}
				}
			}
			return data;
		}

		/// <summary>
		/// 透過搜尋條件 searchCondition 及排序方式 desc 取得符合條件記錄之主鍵值，並放置於泛型清單中
		/// </summary>
		/// <param name="dbConnection">欲使用之 DBConnection 物件</param>
		/// <param name="searchCondition">搜尋條件</param>
		/// <param name="desc">是否依遞減方式排序</param>
		/// <returns>傳回泛型清單物件</returns>
		public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
		{
			List<int> list = new List<int>();
			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				if(dbConnection.Transaction != null)
					command.Transaction = dbConnection.Transaction;
				// Ordering by StationID is always applied, and desc only appends DESC. The
				// condition "LocalCoordSys = 1" with desc true yields SELECT StationID FROM
				// Station WHERE LocalCoordSys = 1 ORDER BY StationID DESC.
				if (searchCondition == null)
					command.CommandText = "SELECT StationID FROM Station ORDER BY StationID";
				else
					command.CommandText = "SELECT StationID FROM Station WHERE " + searchCondition + " ORDER BY StationID";
				if (desc)
					command.CommandText += " DESC";
				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
				{
					// Column 0 is the only selected column, StationID, read as an int.
					while (reader.Read())
						list.Add((int)reader[0]);
				}
			}
			return list;
		}

		/// <summary>
		/// 透過搜尋條件 searchCondition 取得符合條件記錄的列數
		/// </summary>
		/// <param name="dbConnection">欲使用之 DBConnection 物件</param>
		/// <param name="searchCondition">搜尋條件</param>
		/// <returns>記錄的列數</returns>
		public static int Count(DBConnection dbConnection, string searchCondition)
		{
			int count = 0;

			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				if(dbConnection.Transaction != null)
					command.Transaction = dbConnection.Transaction;
				if (searchCondition == null)
					command.CommandText = "SELECT COUNT(*) FROM Station";
				else
					command.CommandText = "SELECT COUNT(*) FROM Station WHERE " + searchCondition;
				// COUNT(*) returns a single scalar, which is cast to int here. With no matching
				// rows the result is 0.
				count = (int)command.ExecuteScalar();
			}
			return count;
		}

		/// <summary>
		/// 將 TblStation 物件插入 SQL Server Compact 資料庫中，如主鍵存在則會傳回錯誤
		/// </summary>
		/// <param name="dbConnection">欲使用之 DBConnection 物件</param>
		public void AddToDB(DBConnection dbConnection)
		{
			// Wraps this object in a one-item list so that single and batch inserts share the same
			// command code and flag handling.
			List<TblStation> list = new List<TblStation>(1);
			list.Add(this);
			TblStation.AddToDB(dbConnection, list);
		}

		/// <summary>
		/// 將 TblStation 物件群組插入 SQL Server Compact 資料庫中，如主鍵存在則會傳回錯誤
		/// </summary>
		/// <param name="dbConnection">欲使用之 DBConnection 物件</param>
		public static void AddToDB(DBConnection dbConnection, List<TblStation> list)
		{
			// A single command is built and prepared once, then reused for every object in the
			// list, with only its parameter values changing per row.
			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					command.Transaction = dbConnection.Transaction;
				}

				// StationID is left out of the column list because the database supplies it.
				// AddToDB reads the value back after each row.
				command.CommandText =
					"INSERT INTO Station " +
					"(StnPointID, Ni, Ei, Zi, Hi, LocalCoordSys, Note, BSInputAngle, DeltaF1F2, CoordID, SetupWay, EquipmentType, SetupDate) " +
					"VALUES " +
					"(@StnPointID, @Ni, @Ei, @Zi, @Hi, @LocalCoordSys, @Note, @BSInputAngle, @DeltaF1F2, @CoordID, @SetupWay, @EquipmentType, @SetupDate)";
				
				command.Parameters.Clear();
				

				// Parameter names and types must match both the INSERT text and the Station
				// columns. IsNullable is set only on the parameters whose columns accept NULL; Ni,
				// Ei and LocalCoordSys do not.
				command.Parameters.Add(new SqlCeParameter("@StnPointID", SqlDbType.Int));
				command.Parameters["@StnPointID"].IsNullable = true;
				command.Parameters.Add(new SqlCeParameter("@Ni", SqlDbType.Float));
				command.Parameters.Add(new SqlCeParameter("@Ei", SqlDbType.Float));
				command.Parameters.Add(new SqlCeParameter("@Zi", SqlDbType.Float));
				command.Parameters["@Zi"].IsNullable = true;

				command.Parameters.Add(new SqlCeParameter("@Hi", SqlDbType.Float));
				command.Parameters["@Hi"].IsNullable = true;
				command.Parameters.Add(new SqlCeParameter("@LocalCoordSys", SqlDbType.Bit));
				// Note is declared as NVarChar with a size of 255.
				command.Parameters.Add(new SqlCeParameter("@Note", SqlDbType.NVarChar, 255));
				command.Parameters["@Note"].IsNullable = true;
				command.Parameters.Add(new SqlCeParameter("@BSInputAngle", SqlDbType.Float));
				command.Parameters["@BSInputAngle"].IsNullable = true;
				command.Parameters.Add(new SqlCeParameter("@DeltaF1F2", SqlDbType.Float));
				command.Parameters["@DeltaF1F2"].IsNullable = true;
				command.Parameters.Add(new SqlCeParameter("@CoordID", SqlDbType.Int));
				command.Parameters["@CoordID"].IsNullable = true;
				command.Parameters.Add(new SqlCeParameter("@SetupWay", SqlDbType.Int));
				command.Parameters["@SetupWay"].IsNullable = true;
				command.Parameters.Add(new SqlCeParameter("@EquipmentType", SqlDbType.Int));
				command.Parameters["@EquipmentType"].IsNullable = true;
				command.Parameters.Add(new SqlCeParameter("@SetupDate", SqlDbType.DateTime));
				command.Parameters["@SetupDate"].IsNullable = true;

				// Prepared after all parameters are declared and before any value is set, so the
				// loop below only assigns values and executes.
				command.Prepare();

				// An empty list runs no insert. Rows are inserted one at a time. If an insert
				// throws, the objects before it already have their keys and cleared flags, while
				// the failing object and those after it keep key 0 and stay flagged.
				foreach (var i in list)
				{
					// Empty values are sent as DBNull.Value, because ADO.NET needs DBNull.Value
					// rather than a null reference to send SQL NULL.
					if (i.stnPointIDField != null)
						command.Parameters["@StnPointID"].Value = i.stnPointIDField;
					else
						command.Parameters["@StnPointID"].Value = DBNull.Value;
					command.Parameters["@Ni"].Value = i.niField;
					command.Parameters["@Ei"].Value = i.eiField;
					// Distance and Angle fields are tested with HasValue instead of a null test.
					// When it is false the column gets NULL, the reverse of ReadFromDB, which
					// turns NULL into DataEmpty.
					if (i.ziField.HasValue)
						command.Parameters["@Zi"].Value = i.ziField;
					else
						command.Parameters["@Zi"].Value = DBNull.Value;
					if (i.hiField.HasValue)
						command.Parameters["@Hi"].Value = i.hiField;
					else
						command.Parameters["@Hi"].Value = DBNull.Value;
					command.Parameters["@LocalCoordSys"].Value = i.localCoordSysField;
					if (i.noteField != null)
						command.Parameters["@Note"].Value = i.noteField;
					else
						command.Parameters["@Note"].Value = DBNull.Value;
					if (i.bSInputAngleField.HasValue)
						command.Parameters["@BSInputAngle"].Value = i.bSInputAngleField;
					else
						command.Parameters["@BSInputAngle"].Value = DBNull.Value;
					if (i.deltaF1F2Field.HasValue)
						command.Parameters["@DeltaF1F2"].Value = i.deltaF1F2Field;
					else
						command.Parameters["@DeltaF1F2"].Value = DBNull.Value;
					if (i.coordIDField != null)
						command.Parameters["@CoordID"].Value = i.coordIDField;
					else
						command.Parameters["@CoordID"].Value = DBNull.Value;
					if (i.setupWayField != null)
						command.Parameters["@SetupWay"].Value = i.setupWayField;
					else
						command.Parameters["@SetupWay"].Value = DBNull.Value;
					if (i.equipmentTypeField != null)
						command.Parameters["@EquipmentType"].Value = i.equipmentTypeField;
					else
						command.Parameters["@EquipmentType"].Value = DBNull.Value;
					if (i.setupDateField != null)
						command.Parameters["@SetupDate"].Value = i.setupDateField;
					else
						command.Parameters["@SetupDate"].Value = DBNull.Value;

					// The key is fetched right after this row's insert and before the next one, so
					// each object receives the value returned for its own insert.
					SqlCeCommandTool.ExecuteNonQuery(command);
					// get StationID
					i.stationIDField = DBEngine.GetLastIndentity(dbConnection);

					// Cleared per object, so a later UpdateToDB on an unchanged inserted object
					// sends nothing.
					i.modifiedField = false;
				}
			}
		}

		/// <summary>
		/// 修改 SQL Server Compact 資料庫中對應此 TblStation 物件的記錄
		/// </summary>
		/// <param name="dbConnection">欲使用之 DBConnection 物件</param>
		public void UpdateToDB(DBConnection dbConnection)
		{
			// An object that is not flagged sends no command at all, so calling this after a load
			// with no changes costs no database round trip.
			if (this.modifiedField)
			{
				using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
				{
					if (dbConnection.Transaction != null)
					{
						command.Transaction = dbConnection.Transaction;
					}

					// Every column is written, not only the ones that changed. StationID appears
					// only in the WHERE clause, so this statement never changes a row's key.
					command.CommandText =
						"UPDATE Station SET " +
						"StnPointID = @StnPointID, " +
						"Ni = @Ni, " +
						"Ei = @Ei, " +
						"Zi = @Zi, " +
						"Hi = @Hi, " +
						"LocalCoordSys = @LocalCoordSys, " +
						"Note = @Note, " +
						"BSInputAngle = @BSInputAngle, " +
						"DeltaF1F2 = @DeltaF1F2 " +
						", CoordID = @CoordID" +
						", SetupWay = @SetupWay" +
						", EquipmentType = @EquipmentType" +
						", SetupDate = @SetupDate" +
						" WHERE StationID = @StationID";

					command.Parameters.Clear();
					command.Parameters.Add(new SqlCeParameter("@StationID", SqlDbType.Int));

					command.Parameters.Add(new SqlCeParameter("@StnPointID", SqlDbType.Int));
					command.Parameters["@StnPointID"].IsNullable = true;
					command.Parameters.Add(new SqlCeParameter("@Ni", SqlDbType.Float));
					command.Parameters.Add(new SqlCeParameter("@Ei", SqlDbType.Float));
					command.Parameters.Add(new SqlCeParameter("@Zi", SqlDbType.Float));
					command.Parameters["@Zi"].IsNullable = true;

					command.Parameters.Add(new SqlCeParameter("@Hi", SqlDbType.Float));
					command.Parameters["@Hi"].IsNullable = true;
					command.Parameters.Add(new SqlCeParameter("@LocalCoordSys", SqlDbType.Bit));
					command.Parameters.Add(new SqlCeParameter("@Note", SqlDbType.NVarChar, 255));
					command.Parameters["@Note"].IsNullable = true;
					command.Parameters.Add(new SqlCeParameter("@BSInputAngle", SqlDbType.Float));
					command.Parameters["@BSInputAngle"].IsNullable = true;
					command.Parameters.Add(new SqlCeParameter("@DeltaF1F2", SqlDbType.Float));
					command.Parameters["@DeltaF1F2"].IsNullable = true;
					command.Parameters.Add(new SqlCeParameter("@CoordID", SqlDbType.Int));
					command.Parameters["@CoordID"].IsNullable = true;
					command.Parameters.Add(new SqlCeParameter("@SetupWay", SqlDbType.Int));
					command.Parameters["@SetupWay"].IsNullable = true;
					command.Parameters.Add(new SqlCeParameter("@EquipmentType", SqlDbType.Int));
					command.Parameters["@EquipmentType"].IsNullable = true;
					command.Parameters.Add(new SqlCeParameter("@SetupDate", SqlDbType.DateTime));
					command.Parameters["@SetupDate"].IsNullable = true;

					// Prepared once here, although each call builds a new command and uses it for
					// only one execution.
					command.Prepare();

					// The key comes from the backing field. A new object still holding 0 therefore
					// targets StationID = 0.
					command.Parameters["@StationID"].Value = this.stationIDField;

					if (this.stnPointIDField != null)
						command.Parameters["@StnPointID"].Value = this.stnPointIDField;
					else
						command.Parameters["@StnPointID"].Value = DBNull.Value;
					command.Parameters["@Ni"].Value = this.niField;
					command.Parameters["@Ei"].Value = this.eiField;
					if (this.ziField.HasValue)
						command.Parameters["@Zi"].Value = this.ziField;
					else
						command.Parameters["@Zi"].Value = DBNull.Value;
					if (this.hiField.HasValue)
						command.Parameters["@Hi"].Value = this.hiField;
					else
						command.Parameters["@Hi"].Value = DBNull.Value;
					command.Parameters["@LocalCoordSys"].Value = this.localCoordSysField;
					if (this.noteField != null)
						command.Parameters["@Note"].Value = this.noteField;
					else
						command.Parameters["@Note"].Value = DBNull.Value;
					if (this.bSInputAngleField.HasValue)
						command.Parameters["@BSInputAngle"].Value = this.bSInputAngleField;
					else
						command.Parameters["@BSInputAngle"].Value = DBNull.Value;
					if (this.deltaF1F2Field.HasValue)
						command.Parameters["@DeltaF1F2"].Value = this.deltaF1F2Field;
					else
						command.Parameters["@DeltaF1F2"].Value = DBNull.Value;
					if (this.coordIDField != null)
						command.Parameters["@CoordID"].Value = this.coordIDField;
					else
						command.Parameters["@CoordID"].Value = DBNull.Value;
					if (setupWayField != null)
						command.Parameters["@SetupWay"].Value = this.setupWayField;
					else
						command.Parameters["@SetupWay"].Value = DBNull.Value;
					if (equipmentTypeField != null)
						command.Parameters["@EquipmentType"].Value = this.equipmentTypeField;
					else
						command.Parameters["@EquipmentType"].Value = DBNull.Value;
					if (setupDateField != null)
						command.Parameters["@SetupDate"].Value = this.setupDateField;
					else
						command.Parameters["@SetupDate"].Value = DBNull.Value;

					// The flag is cleared only when a row changed. If no row has this StationID,
					// for example with an object never inserted whose key is 0, nothing is updated
					// and the object stays flagged.
					if (SqlCeCommandTool.ExecuteNonQuery(command) > 0)
					{
						this.modifiedField = false;
					}
				}
			}
		}

		/// <summary>
		/// 刪除 SQL Server Compact 資料庫中對應此 TblStation 物件的記錄
		/// </summary>
		/// <param name="dbConnection">欲使用之 DBConnection 物件</param>
		public bool DeleteFromDB(DBConnection dbConnection)
		{
			// Delegates to the key overload, then flags the object as modified whatever the
			// result. Its fields and key are left unchanged.
			bool result = TblStation.DeleteFromDB(dbConnection, this.stationIDField);
			this.modifiedField = true;
			return result;
		}

		/// <summary>
		/// 刪除 SQL Server Compact 資料庫中符合主鍵條件的記錄
		/// </summary>
		/// <param name="dbConnection">欲使用之 DBConnection 物件</param>
		/// <param name="stationID">[StationID] 索引條件</param>
		public static bool DeleteFromDB(DBConnection dbConnection, int stationID)
		{
			int result = 0;
			// new int() is 0, so a key of 0 or below skips the command and returns false. A new
			// object that was never inserted has key 0 and so deletes nothing.
			if (stationID > new int())
			{
				using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
				{
					if(dbConnection.Transaction != null)
						command.Transaction = dbConnection.Transaction;
					command.CommandText = "DELETE FROM Station WHERE StationID = " + stationID.ToString();
					result = SqlCeCommandTool.ExecuteNonQuery(command);
				}
			}
			// true when at least one row was removed; otherwise false, including when the command
			// was skipped.
			return result > 0;
		}

		/// <summary>
		/// 刪除 SQL Server Compact 資料庫中符合條件的記錄
		/// </summary>
		/// <param name="dbConnection">欲使用之 DBConnection 物件</param>
		/// <param name="searchCondition">搜尋條件</param>
		/// <remarks>備註：執行此函數前請先確認資料已備份以免造成資料無法復原</remarks>
		public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
		{
			int count = 0;

			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				if(dbConnection.Transaction != null)
					command.Transaction = dbConnection.Transaction;
				// A null searchCondition deletes every row of Station. Any other value is inserted
				// into the WHERE clause as written. The return value is the affected-row count
				// from SqlCeCommandTool.ExecuteNonQuery.
				if (searchCondition == null)
					command.CommandText = "DELETE FROM Station";
				else
					command.CommandText = "DELETE FROM Station WHERE " + searchCondition;
				count = SqlCeCommandTool.ExecuteNonQuery(command);
			}
			return count;
		}
	}
}
