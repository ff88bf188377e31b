/*
 * Maps rows of the GPSRawData table in a SQL Server Compact database to TblGPSRawData objects and
 * writes them back. Each static reader opens a command on the given DBConnection and joins its
 * transaction if one is open. It then fills new objects through the internal ReadFromDB(reader),
 * which clears the modified flag. Property setters raise that flag only when a value really
 * changes, UpdateToDB writes only flagged objects, and AddToDB inserts rows and copies each
 * generated key back into its object. Optional columns are nullable fields or Angle.DataEmpty in
 * memory and DBNull in SQL.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Data;
using System.Data.Common;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DBManager.Tables
{
	/// <summary>
	/// GPSRawData テーブルのデータモデルを定義します。
	/// </summary>	
	internal class TblGPSRawData
	{
		#region コンストラクタ

		/// <summary>
		///  クラスの新しいインスタンスを初期化します。
		/// </summary>
		public TblGPSRawData()
		{
			// A new object has key 0 and starts flagged as modified, so it counts as unsaved; key
			// 0 also makes DeleteFromDB(dbConnection, gPSRawID) skip the query and return false.
			gPSRawIDField = 0;
			pointIDField = 0;
			latitudeField = Angle.DataEmpty;
			longitudeField = Angle.DataEmpty;
			numSatelliteField = null;
			// new DateTime() is DateTime.MinValue; MsrDate is not nullable, and AddToDB and
			// UpdateToDB write whatever it holds.
			msrDateField = new DateTime();
			coordIDField = null;
			rmsField = null;
			epocNumField = null;
			stationIDField = null;
			modifiedField = true;
		}

		#endregion

		#region プロパティ

		/// <summary>
		/// データの変更状況を取得または設定します。
		/// </summary>
		public Boolean Modified
		{
			// Modified can be set directly: false makes UpdateToDB skip this object, and true
			// forces the next UpdateToDB to write it.
			get { return this.modifiedField; }
            set { this.modifiedField = value; }
		}

		/// <summary>
		/// GPS観測データリンクID [ GPSRawData - INTEGER ]<br />
		/// </summary>
		public Int32 GPSRawID
		{
			get { return this.gPSRawIDField; }
			// The key setter is internal and, like the other setters, raises the modified flag
			// only when the value differs; AddToDB and ReadFromDB write the field directly
			// instead.
			internal set
			{
				 if (this.gPSRawIDField != value)
				 {
					  this.gPSRawIDField = value;
					  this.modifiedField = true;
				 }
			}
		}

		/// <summary>
		/// ポイントID [ GPSRawData - INTEGER ]<br />
		/// </summary>
		public Int32 PointID
		{
			get { return this.pointIDField; }
			set
			{
				 // Comparing before assigning keeps the flag clear when the same value is assigned
				 // again, e.g. setting PointID 5 on an object read with PointID 5 leaves Modified
				 // false.
				 if (this.pointIDField != value)
				 {
					  this.pointIDField = value;
					  this.modifiedField = true;
				 }
			}
		}

		/// <summary>
		/// 緯度 WGS84系 ddmmss.sss [ GPSRawData - DOUBLE ]<br />
		/// </summary>
		public Angle Latitude
		{
			get { return this.latitudeField; }
			set
			{
				 // Uses Angle's inequality operator, so assigning an equal Angle does not mark the
				 // object modified.
				 if (this.latitudeField != value)
				 {
					  this.latitudeField = value;
					  this.modifiedField = true;
				 }
			}
		}

		/// <summary>
		/// 経度 WGS84系 ddmmss.sss [ GPSRawData - DOUBLE ]<br />
		/// </summary>
		public Angle Longitude
		{
			get { return this.longitudeField; }
			set
			{
				 if (this.longitudeField != value)
				 {
					  this.longitudeField = value;
					  this.modifiedField = true;
				 }
			}
		}

		/// <summary>
		/// 機動時の衛星数 [ GPSRawData - INTEGER ]<br />
		/// </summary>
		public Int32? NumSatellite
		{
			get { return this.numSatelliteField; }
			set
			{
				// For nullable values null != null is false and null != 3 is true, so clearing or
				// filling the value counts as a change.
				if (this.numSatelliteField != value)
				{
					this.numSatelliteField = value;
					this.modifiedField = true;
				}
			}
		}

		/// <summary>
		/// 測定月日時分秒 YYYYMMDDhhmmss [ GPSRawData - DATETIME ]<br />
		/// </summary>
		public DateTime MsrDate
		{
			get { return this.msrDateField; }
			set
			{
				 if (this.msrDateField != value)
				 {
					  this.msrDateField = value;
					  this.modifiedField = true;
				 }
			}
		}

		/// <summary>
		/// 座標ID [ GPSRawData - INTEGER ]<br />
		/// </summary>
		public Int32? CoordID
		{
			get { return this.coordIDField; }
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
		/// 標準偏差 [ GPSRawData - DOUBLE ]<br />
		/// </summary>
		public Double? RMS
		{
			get { return this.rmsField; }
			set
			{
				// Lifted double comparison: NaN never equals itself, so assigning NaN marks the
				// object modified even when RMS already holds NaN.
				if (this.rmsField != value)
				{
					this.rmsField = value;
					this.modifiedField = true;
				}
			}
		}

		/// <summary>
		/// エポック数（観測データ数） [ GPSRawData - INTEGER ]<br />
		/// </summary>
		public Int32? EpocNum
		{
			get { return this.epocNumField; }
			set
			{
				if (this.epocNumField != value)
				{
					this.epocNumField = value;
					this.modifiedField = true;
				}
			}
		}

		/// <summary>
		/// 設置局ID(RMSが4ｍｍ以下の確定された座標の場合は
		///      確定された座標のID) [ GPSRawData - SMALLINT ]<br />
		/// </summary>
		public Int32? StationID
		{
			get { return this.stationIDField; }
			set
			{
				if (this.stationIDField != value)
				{
					this.stationIDField = value;
					this.modifiedField = true;
				}
			}
		}

		#endregion

        #region 隠蔽メソッド

        /// <summary>
        /// GPSRawData テーブルから情報を読み込みます。
        /// </summary>
        /// <param name="reader">SqlCeDataReader オブジェクト。</param>
        internal void ReadFromDB(SqlCeDataReader reader)
        {
            // Fills fields from the current row of a reader already advanced by Read(). GPSRawID,
            // PointID and MsrDate are cast without a DBNull check, so those columns must hold
            // values. Fields are set directly so no setter raises the flag.
            this.gPSRawIDField = (Int32)reader["GPSRawID"];
            this.pointIDField = (Int32)reader["PointID"];
            // A NULL latitude or longitude becomes Angle.DataEmpty; otherwise the stored double is
            // cast to Angle.
            this.latitudeField = reader["Latitude"] == DBNull.Value ? Angle.DataEmpty : (Angle)(Double)reader["Latitude"];
            this.longitudeField = reader["Longitude"] == DBNull.Value ? Angle.DataEmpty : (Angle)(Double)reader["Longitude"];
            // Nullable columns map DBNull to null and otherwise unbox to the field's type.
            this.numSatelliteField = reader["NumSatellite"] == DBNull.Value ? null : (Int32)reader["NumSatellite"];
            this.msrDateField = (DateTime)reader["MsrDate"];
            this.coordIDField = reader["CoordID"] == DBNull.Value ? null : (Int32)reader["CoordID"];
            #region 応急処置
            // RMS, EpocNum and StationID are each read in a separate try block. Any exception
            // while reading or casting one of these columns leaves that field null instead of
            // failing the whole read, for example a column the result set lacks or a value of
            // another type.
            try
            {
                this.rmsField = reader["RMS"] == DBNull.Value ? null : (Double)reader["RMS"];
            }
            catch { this.rmsField = null; }
            try
            {
                this.epocNumField = reader["EpocNum"] == DBNull.Value ? null : (Int32)reader["EpocNum"];
            }
            catch { this.epocNumField = null; }
            try
            {
                this.stationIDField = reader["StationID"] == DBNull.Value ? null : (Int32)reader["StationID"];
            }
            catch { this.stationIDField = null; }
            #endregion
            // Cleared last, so a freshly loaded object matches the database and UpdateToDB on it
            // does nothing until a property changes.
            this.modifiedField = false;
        }

        #endregion
		#region メソッド

		/// <summary>
		/// GPSRawData テーブルから一意キーで 1 件の情報を読み込みます。
		/// </summary>
		/// <param name="dbConnection">DBConnection オブジェクト。</param>
		/// <param name="gPSRawID">GPS観測データリンクID キー。</param>
		/// <returns>sqlCommand から情報を読み込んだ TblGPSRawData オブジェクト。</returns>
		public static TblGPSRawData ReadFromDB(DBConnection dbConnection, Int32 gPSRawID)
		{
			// Stays null, and is returned as null, when no row has the key.
			TblGPSRawData tblGPSRawData = null;

			using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
			{
				// The command joins the connection's open transaction, if any, so the read runs
				// inside that transaction.
				if (dbConnection.Transaction != null)
				{
					sqlCommand.Transaction = dbConnection.Transaction;
				}

				// The key is an Int32 turned into text, so this part of the query holds only
				// digits and an optional minus sign.
				sqlCommand.CommandText = "SELECT * FROM " +
										 "GPSRawData " +
										 "WHERE " +
										   "GPSRawID = " + gPSRawID.ToString();

				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(sqlCommand))
				{
					// Only the first returned row is read; the key is treated as unique.
					if (reader.Read())
					{
						tblGPSRawData = new TblGPSRawData();
						tblGPSRawData.ReadFromDB(reader);
					}
				}
			}

			return tblGPSRawData;
		}

		/// <summary>
		/// GPSRawData テーブルを検索して情報を読み込みます。
		/// </summary>
		/// <param name="dbConnection">DBConnection オブジェクト。</param>
		/// <param name="searchCondition">検索条件。</param>
		/// <param name="orderCondition">並び順。</param>
		/// <returns>sqlCommand から情報を読み込んだ TblGPSRawData オブジェクト。</returns>
		public static List<TblGPSRawData> SearchDB(DBConnection dbConnection, String searchCondition, String orderCondition)
		{
			// An empty list, never null, is returned when nothing matches.
			List<TblGPSRawData> tblGPSRawDataList = new List<TblGPSRawData>();

			using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					sqlCommand.Transaction = dbConnection.Transaction;
				}

				// searchCondition is raw SQL placed after WHERE, and null means no filter; for
				// example "PointID = 5" gives SELECT * FROM GPSRawData WHERE PointID = 5.
				if (searchCondition == null)
				{
					sqlCommand.CommandText = "SELECT * FROM " +
											 "GPSRawData";
				}
				else
				{
					sqlCommand.CommandText = "SELECT * FROM " +
											 "GPSRawData " +
											 "WHERE " +
											 searchCondition;
				}

				// orderCondition is raw SQL placed after ORDER BY, e.g. "MsrDate DESC"; null
				// leaves the order to the database.
				if (orderCondition != null)
				{
					sqlCommand.CommandText += " ORDER BY " + orderCondition;
				}

				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(sqlCommand))
				{
					while (reader.Read())
					{
						TblGPSRawData tblGPSRawData = new TblGPSRawData();
						tblGPSRawData.ReadFromDB(reader);

						tblGPSRawDataList.Add(tblGPSRawData);
					}
				}
			}

			return tblGPSRawDataList;
		}

		/// <summary>
		/// Returns only GPSRawID values, sorted ascending, or descending when desc is true;
		/// searchCondition follows the same WHERE rules as SearchDB.
		/// </summary>
		public static List<Int32> GetPrimarykeyList(DBConnection dbConnection, String searchCondition, Boolean desc)
		{
			List<Int32> equipmentID = new List<Int32>();

			using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					sqlCommand.Transaction = dbConnection.Transaction;
				}

				if (searchCondition == null)
				{
					sqlCommand.CommandText = "SELECT GPSRawID " +
											 "FROM GPSRawData " +
											 "ORDER BY GPSRawID";
				}
				else
				{
					sqlCommand.CommandText = "SELECT GPSRawID " +
											 "FROM GPSRawData " +
											 "WHERE " +
											 searchCondition + " " +
											 "ORDER BY GPSRawID";
				}

				// DESC can be appended because ORDER BY GPSRawID always ends the text; with desc
				// true the query ends in ORDER BY GPSRawID DESC.
				if (desc)
				{
					sqlCommand.CommandText += " DESC";
				}

				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(sqlCommand))
				{
					while (reader.Read())
					{
						// Column 0 is GPSRawID, the only selected column.
						equipmentID.Add((int)reader[0]);
					}
				}
			}

			return equipmentID;
		}

		/// <summary>
		/// GPSRawData テーブルをカウントします。
		/// </summary>
		/// <param name="dbConnection">DBConnection オブジェクト。</param>
		/// <param name="searchCondition">検索条件。</param>
		/// <returns>取得件数。</returns>
		public static Int32 Count(DBConnection dbConnection, String searchCondition)
		{
			Int32 Count = 0;

			using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					sqlCommand.Transaction = dbConnection.Transaction;
				}
				
				// A null condition counts every row in the table.
				if (searchCondition == null)
				{
					sqlCommand.CommandText = "SELECT COUNT(*) FROM " +
											 "GPSRawData";
				}
				else
				{
					sqlCommand.CommandText = "SELECT COUNT(*) FROM " +
											 "GPSRawData " +
											 "WHERE " +
											 searchCondition;
				}

				// ExecuteScalar returns the COUNT(*) result as a boxed value, which is unboxed to
				// Int32.
				Count = (Int32)sqlCommand.ExecuteScalar();
			}

			return Count;
		}

        /// <summary>
		/// GPSデータをGPSRawData テーブルに書き込みます。
		/// </summary>
		/// <param name="dbConnection">DBConnection オブジェクト。</param>
		public void AddToDB(DBConnection dbConnection)
		{
			// Wraps this object in a one-item list so single and batch inserts share one code
			// path, which also fills in this object's GPSRawID.
			List<TblGPSRawData> tblGPSRawDataList = new List<TblGPSRawData>(1);
			tblGPSRawDataList.Add(this);

			AddToDB(dbConnection, tblGPSRawDataList);
		}

		/// <summary>
		/// リストで与えた GPSデータをGPSRawData テーブルに書き込みます。
		/// </summary>
		/// <param name="dbConnection">DBConnection オブジェクト。</param>
		/// <param name="list">TblGPSRawData オブジェクトのリスト。</param>
		public static void AddToDB(DBConnection dbConnection, List<TblGPSRawData> list)
		{
			using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					sqlCommand.Transaction = dbConnection.Transaction;
				}

				// GPSRawID is left out of the column list; its value is read back after each
				// insert.
				sqlCommand.CommandText = "INSERT INTO " +
										 "GPSRawData " +
										 "(" +
										  "PointID" + ", " +
										  "Latitude" + ", " +
										  "Longitude" + ", " +
										  "NumSatellite" + ", " +
										  "MsrDate" + ", " +
										  "CoordID" + ", " +
										  "RMS" + ", " +
										  "EpocNum" + ", " +
										  "StationID" +
										 ") " +
										 "VALUES " +
										 "(" +
										  "@PointID" + ", " +
										  "@Latitude" + ", " +
										  "@Longitude" + ", " +
										  "@NumSatellite" + ", " +
										  "@MsrDate" + ", " +
										  "@CoordID" + ", " +
										  "@RMS" + ", " +
										  "@EpocNum" + ", " +
										  "@StationID" +
										 ")";

				// Parameters are declared once with their SQL types, and the optional ones are
				// marked nullable. After Prepare, the same command runs once per list item with
				// only the values changed.
				sqlCommand.Parameters.Clear();
				sqlCommand.Parameters.Add(new SqlCeParameter("@PointID", SqlDbType.Int));
				sqlCommand.Parameters.Add(new SqlCeParameter("@Latitude", SqlDbType.Float)); sqlCommand.Parameters["@Latitude"].IsNullable = true;
				sqlCommand.Parameters.Add(new SqlCeParameter("@Longitude", SqlDbType.Float)); sqlCommand.Parameters["@Longitude"].IsNullable = true;
				sqlCommand.Parameters.Add(new SqlCeParameter("@NumSatellite", SqlDbType.Int)); sqlCommand.Parameters["@NumSatellite"].IsNullable = true;
				sqlCommand.Parameters.Add(new SqlCeParameter("@MsrDate", SqlDbType.DateTime));
                sqlCommand.Parameters.Add(new SqlCeParameter("@CoordID", SqlDbType.Int)); sqlCommand.Parameters["@CoordID"].IsNullable = true;
                sqlCommand.Parameters.Add(new SqlCeParameter("@RMS", SqlDbType.Float)); sqlCommand.Parameters["@RMS"].IsNullable = true;
                sqlCommand.Parameters.Add(new SqlCeParameter("@EpocNum", SqlDbType.Int)); sqlCommand.Parameters["@EpocNum"].IsNullable = true;
                sqlCommand.Parameters.Add(new SqlCeParameter("@StationID", SqlDbType.Int)); sqlCommand.Parameters["@StationID"].IsNullable = true;
                sqlCommand.Prepare();
				// Rows are inserted one at a time in list order. If an execution throws, the loop
				// stops, and earlier rows have already been executed unless the connection's
				// transaction is rolled back.
				foreach (TblGPSRawData tblGPSRawData in list)
				{
					sqlCommand.Parameters["@PointID"].Value = tblGPSRawData.pointIDField;
					// An Angle without a value, or a nullable field holding null, is sent as
					// DBNull so the column is stored as NULL.
					if (tblGPSRawData.latitudeField.HasValue)
					{
						sqlCommand.Parameters["@Latitude"].Value = tblGPSRawData.latitudeField;
					}
					else
					{
						sqlCommand.Parameters["@Latitude"].Value = DBNull.Value;
					}
					if (tblGPSRawData.longitudeField.HasValue)
					{
						sqlCommand.Parameters["@Longitude"].Value = tblGPSRawData.longitudeField;
					}
					else
					{
						sqlCommand.Parameters["@Longitude"].Value = DBNull.Value;
					}
					if (tblGPSRawData.numSatelliteField.HasValue)
					{
						sqlCommand.Parameters["@NumSatellite"].Value = tblGPSRawData.numSatelliteField;
					}
					else
					{
						sqlCommand.Parameters["@NumSatellite"].Value = DBNull.Value;
					}
					// MsrDate is always sent, as DateTime.MinValue for a new object whose date was
					// never set.
					sqlCommand.Parameters["@MsrDate"].Value = tblGPSRawData.msrDateField;
					if (tblGPSRawData.coordIDField.HasValue)
					{
						sqlCommand.Parameters["@CoordID"].Value = tblGPSRawData.coordIDField;
					}
					else
					{
						sqlCommand.Parameters["@CoordID"].Value = DBNull.Value;
					}
					if (tblGPSRawData.rmsField.HasValue)
					{
						sqlCommand.Parameters["@RMS"].Value = tblGPSRawData.rmsField;
					}
					else
					{
						sqlCommand.Parameters["@RMS"].Value = DBNull.Value;
					}
					if (tblGPSRawData.epocNumField.HasValue)
					{
						sqlCommand.Parameters["@EpocNum"].Value = tblGPSRawData.epocNumField;
					}
					else
					{
						sqlCommand.Parameters["@EpocNum"].Value = DBNull.Value;
					}
					if (tblGPSRawData.stationIDField.HasValue)
					{
						sqlCommand.Parameters["@StationID"].Value = tblGPSRawData.stationIDField;
					}
					else
					{
						sqlCommand.Parameters["@StationID"].Value = DBNull.Value;
					}

					// The identity is fetched right after this row's insert and before the next
					// one, so each object receives its own key; the object is then marked as
					// saved.
					SqlCeCommandTool.ExecuteNonQuery(sqlCommand);
					tblGPSRawData.gPSRawIDField = DBEngine.GetLastIndentity(dbConnection);
					tblGPSRawData.modifiedField = false;
				}
			}
		}

		/// <summary>
		/// GPSRawData テーブルを更新します。
		/// </summary>
		/// <param name="dbConnection">DBConnection オブジェクト。</param>
		public void UpdateToDB(DBConnection dbConnection)
		{
			// Unmodified objects cause no database access, which includes objects just read or
			// saved.
			if (this.modifiedField == false)
			{
				return;
			}

			using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					sqlCommand.Transaction = dbConnection.Transaction;
				}

				// Every column except the key is overwritten, not only the changed ones, and the
				// row is found by GPSRawID.
				sqlCommand.CommandText = "UPDATE GPSRawData SET " +
												 "PointID = @PointID" + ", " +
												 "Latitude = @Latitude" + ", " +
												 "Longitude = @Longitude" + ", " +
												 "NumSatellite = @NumSatellite" + ", " +
												 "MsrDate = @MsrDate" + ", " +
												 "CoordID = @CoordID" + ", " +
												 "RMS = @RMS" + ", " +
												 "EpocNum = @EpocNum" + ", " +
												 "StationID = @StationID" + " " +
										 "WHERE " +
										   "GPSRawID = @GPSRawID";

				sqlCommand.Parameters.Clear();
				sqlCommand.Parameters.Add(new SqlCeParameter("@GPSRawID", SqlDbType.Int));
				sqlCommand.Parameters.Add(new SqlCeParameter("@PointID", SqlDbType.Int));
				sqlCommand.Parameters.Add(new SqlCeParameter("@Latitude", SqlDbType.Float)); sqlCommand.Parameters["@Latitude"].IsNullable = true;
				sqlCommand.Parameters.Add(new SqlCeParameter("@Longitude", SqlDbType.Float)); sqlCommand.Parameters["@Longitude"].IsNullable = true;
				sqlCommand.Parameters.Add(new SqlCeParameter("@NumSatellite", SqlDbType.Int)); sqlCommand.Parameters["@NumSatellite"].IsNullable = true;
				sqlCommand.Parameters.Add(new SqlCeParameter("@MsrDate", SqlDbType.DateTime));
                sqlCommand.Parameters.Add(new SqlCeParameter("@CoordID", SqlDbType.Int)); sqlCommand.Parameters["@CoordID"].IsNullable = true;
                sqlCommand.Parameters.Add(new SqlCeParameter("@RMS", SqlDbType.Float)); sqlCommand.Parameters["@RMS"].IsNullable = true;
                sqlCommand.Parameters.Add(new SqlCeParameter("@EpocNum", SqlDbType.Int)); sqlCommand.Parameters["@EpocNum"].IsNullable = true;
                sqlCommand.Parameters.Add(new SqlCeParameter("@StationID", SqlDbType.Int)); sqlCommand.Parameters["@StationID"].IsNullable = true;
                sqlCommand.Prepare();
				// The key is bound only in the WHERE clause, so UpdateToDB cannot change GPSRawID
				// itself.
				sqlCommand.Parameters["@GPSRawID"].Value = this.gPSRawIDField;
				sqlCommand.Parameters["@PointID"].Value = this.pointIDField;
				if (this.latitudeField.HasValue)
				{
					sqlCommand.Parameters["@Latitude"].Value = this.latitudeField;
				}
				else
				{
					sqlCommand.Parameters["@Latitude"].Value = DBNull.Value;
				}
				if (this.longitudeField.HasValue)
				{
					sqlCommand.Parameters["@Longitude"].Value = this.longitudeField;
				}
				else
				{
					sqlCommand.Parameters["@Longitude"].Value = DBNull.Value;
				}
				if (this.numSatelliteField.HasValue)
				{
					sqlCommand.Parameters["@NumSatellite"].Value = this.numSatelliteField;
				}
				else
				{
					sqlCommand.Parameters["@NumSatellite"].Value = DBNull.Value;
				}
				sqlCommand.Parameters["@MsrDate"].Value = this.msrDateField;
				if (this.coordIDField.HasValue)
				{
					sqlCommand.Parameters["@CoordID"].Value = this.coordIDField;
				}
				else
				{
					sqlCommand.Parameters["@CoordID"].Value = DBNull.Value;
				}
				if (this.rmsField.HasValue)
				{
					sqlCommand.Parameters["@RMS"].Value = this.rmsField;
				}
				else
				{
					sqlCommand.Parameters["@RMS"].Value = DBNull.Value;
				}
				if (this.epocNumField.HasValue)
				{
					sqlCommand.Parameters["@EpocNum"].Value = this.epocNumField;
				}
				else
				{
					sqlCommand.Parameters["@EpocNum"].Value = DBNull.Value;
				}
				if (this.stationIDField.HasValue)
				{
					sqlCommand.Parameters["@StationID"].Value = this.stationIDField;
				}
				else
				{
					sqlCommand.Parameters["@StationID"].Value = DBNull.Value;
				}

                // The flag is cleared only when a row was actually updated; if no row has this
                // key, the object stays modified.
                if (SqlCeCommandTool.ExecuteNonQuery(sqlCommand) > 0)
					this.modifiedField = false;
			}
		}

		/// <summary>
		/// 自分に一致するデータを GPSRawData テーブルから削除します。
		/// </summary>
		/// <param name="dbConnection">DBConnection オブジェクト。</param>
		/// <returns>実行結果。</returns>
		public Boolean DeleteFromDB(DBConnection dbConnection)
		{
			// Afterwards the object is marked modified whether or not a row was removed, so its
			// values count as unsaved again.
			Boolean result = DeleteFromDB(dbConnection, gPSRawIDField);
            modifiedField = true;

            return result;
		}

		/// <summary>
		/// 指定のデータを GPSRawData テーブルから削除します。
		/// </summary>
		/// <param name="dbConnection">DBConnection オブジェクト。</param>
		/// <param name="gPSRawID">GPS観測データリンクID キー。</param>
		/// <returns>実行結果。</returns>
		public static Boolean DeleteFromDB(DBConnection dbConnection, Int32 gPSRawID)
		{
			Int32 result = 0;
			
			// Keys of zero or less skip the query and return false, e.g. for an object that was
			// never inserted and still has key 0.
			if (gPSRawID > 0)
			{
				using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
				{
					if (dbConnection.Transaction != null)
					{
						sqlCommand.Transaction = dbConnection.Transaction;
					}
				
					sqlCommand.CommandText = "DELETE FROM " +
											 "GPSRawData " +
											 "WHERE " +
											 "GPSRawID = " + gPSRawID.ToString();

					result = SqlCeCommandTool.ExecuteNonQuery(sqlCommand);
				}
			}
			
			// True when at least one row was removed.
			return (result > 0);
		}

		/// <summary>
		/// GPSRawData テーブルを削除します。
		/// </summary>
		/// <param name="dbConnection">DBConnection オブジェクト。</param>
		/// <param name="searchCondition">検索条件。</param>
		/// <returns>実行結果。</returns>
		public static Int32 DeleteFromDB(DBConnection dbConnection, String searchCondition)
		{
			Int32 result = 0;

			using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					sqlCommand.Transaction = dbConnection.Transaction;
				}
				
				// A null condition deletes every row in the table.
				if (searchCondition == null)
				{
					sqlCommand.CommandText = "DELETE FROM " +
											 "GPSRawData";
				}
				else
				{
					sqlCommand.CommandText = "DELETE FROM " +
											 "GPSRawData " +
											 "WHERE " +
											 searchCondition;
				}

				// Returns the number of deleted rows, which may be 0.
				result = SqlCeCommandTool.ExecuteNonQuery(sqlCommand);
			}
			
			return result;
		}

		#endregion

		#region メンバ変数

		/// <summary>
		/// データの変更状況
		/// </summary>
		private Boolean modifiedField;

		/// <summary>
		/// GPS観測データリンクID[ GPSRawData - INTEGER ]
		/// </summary>
		private Int32 gPSRawIDField;

		/// <summary>
		/// ポイントID[ GPSRawData - INTEGER ]
		/// </summary>
		private Int32 pointIDField;

		/// <summary>
		/// 緯度 WGS84系 ddmmss.sss[ GPSRawData - DOUBLE ]
		/// </summary>
		private Angle latitudeField;

		/// <summary>
		/// 経度 WGS84系 ddmmss.sss[ GPSRawData - DOUBLE ]
		/// </summary>
		private Angle longitudeField;

		/// <summary>
		/// 機動時の衛星数[ GPSRawData - INTEGER ]
		/// </summary>
		private Int32? numSatelliteField;

		/// <summary>
		/// 測定月日時分秒 YYYYMMDDhhmmss[ GPSRawData - DATETIME ]
		/// </summary>
		private DateTime msrDateField;

		/// <summary>
		/// 座標ID[ GPSRawData - INTEGER ]
		/// </summary>
		private Int32? coordIDField;

		/// <summary>
		/// 標準偏差[ GPSRawData - DOUBLE ]
		/// </summary>
		private Double? rmsField;

		/// <summary>
		/// エポック数（観測データ数）[ GPSRawData - INTEGER ]
		/// </summary>
		private Int32? epocNumField;

		/// <summary>
		/// 設置局ID(RMSが4ｍｍ以下の確定された座標の場合は
		///      確定された座標のID)[ GPSRawData - SMALLINT ]
		/// </summary>
		private Int32? stationIDField;

		#endregion
	}
}
