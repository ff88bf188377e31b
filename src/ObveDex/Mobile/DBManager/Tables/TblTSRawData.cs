/*
 * Maps rows of the TSRawData table in a SQL Server Compact database to objects and back. Each
 * instance keeps one row's columns in private fields. Every property setter raises a modified flag
 * only when the new value differs, so UpdateToDB can skip rows that have not changed. The static
 * lookup and search methods open a reader and pass each fetched row to the instance
 * ReadFromDB(reader), while AddToDB, UpdateToDB and the DeleteFromDB overloads write back. Every
 * command joins the connection's current transaction when one is set.
 */
namespace ObveDex.Mobile.DBManager.Tables
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlServerCe;
    
    using ObveDex.Mobile.Common;
    
    //!　TSRawDataテーブル
    internal class TblTSRawData
    {
        //! 変更フラグ
        private bool modifiedField;
        //! 測定生データID
        private int tSRawIDField;
        //! 点ID
        private int pointIDField;
        //! 局点ID
        private int stationIDField;
        //! 距離観測値
        private Distance sDField;
        //! 水平角観測値
        private Angle hAField;
        //! 天頂角（鉛直角）観測値
        private Angle vAField;
        //! 視準点高（反射鏡高）
        private Distance htField;
        //! プリズム定数（視準点オフセット量）
        private Distance prismConstField;
        //! 気温
        private Temperature temperatureField;
        //! 気圧
        private Pressure pressureField;
        //! 補正PPM
        private double? ppmField;
        //! 更新日時
        private DateTime msrDateField;
        //! 座標計算後の値ID（補助項目）
        private int? coordIDField;
        //! 観測精度（補助項目）
        private int accuracyField;
        //! 測定点種（補助項目）
        private int targetTypeField;
        //! 点種（補助項目）
        private int pointTypeField;
        //! 測定点属性（補助項目）
        private int attributeField;

        //! 変更フラグ
        public bool Modified
        {
            get { return this.modifiedField; }
            // The setter is public so callers can raise or clear the flag by hand. While it is
            // false, UpdateToDB sends nothing to the database.
            set { this.modifiedField = value; }
        }
        
        //! 測定生データID
        public int TSRawID 
        {
            get
            {
                return this.tSRawIDField;
            }
            // Only code in this assembly can change the key through this setter. ReadFromDB and
            // AddToDB write the backing field directly, so they decide the flag themselves.
            internal set
            {
                // Every setter in this class follows the same pattern: compare, then assign and
                // raise the flag. Assigning a value equal to the current one leaves Modified
                // exactly as it was, so a round trip of unchanged values does not force an UPDATE.
                if( this.tSRawIDField != value )
                {
                    this.tSRawIDField = value;
                    this.modifiedField = true;
                }
            }
        }
        
        //! 点ID
        public int PointID 
        {
            get
            {
                return this.pointIDField;
            }
            set
            {
                if( this.pointIDField != value )
                {
                    this.pointIDField = value;
                    this.modifiedField = true;
                }
            }
        }
        
        //! 局点ID
        public int StationID 
        {
            get
            {
                return this.stationIDField;
            }
            set
            {
                if( this.stationIDField != value )
                {
                    this.stationIDField = value;
                    this.modifiedField = true;
                }
            }
        }
        
        //! 距離観測値
        public Distance SD 
        {
            get
            {
                return this.sDField;
            }
            set
            {
                // The comparison uses the Distance type's own inequality, so what counts as a
                // change is decided by that type.
                if( this.sDField != value )
                {
                    this.sDField = value;
                    this.modifiedField = true;
                }
            }
        }
        
        //! 水平角観測値
        public Angle HA 
        {
            get
            {
                return this.hAField;
            }
            set
            {
                if( this.hAField != value )
                {
                    this.hAField = value;
                    this.modifiedField = true;
                }
            }
        }
        
        //! 天頂角（鉛直角）観測値
        public Angle VA 
        {
            get
            {
                return this.vAField;
            }
            set
            {
                if( this.vAField != value )
                {
                    this.vAField = value;
                    this.modifiedField = true;
                }
            }
        }
        
        //! 視準点高（反射鏡高）
        public Distance Ht 
        {
            get
            {
                return this.htField;
            }
            set
            {
                if( this.htField != value )
                {
                    this.htField = value;
                    this.modifiedField = true;
                }
            }
        }
        
        //! プリズム定数（視準点オフセット量）
        public Distance PrismConst 
        {
            get
            {
                return this.prismConstField;
            }
            set
            {
                if( this.prismConstField != value )
                {
                    this.prismConstField = value;
                    this.modifiedField = true;
                }
            }
        }
        
        //! 気温
        public Temperature Temperature 
        {
            get
            {
                return this.temperatureField;
            }
            set
            {
                if( this.temperatureField != value )
                {
                    this.temperatureField = value;
                    this.modifiedField = true;
                }
            }
        }
        
        //! 気圧
        public Pressure Pressure 
        {
            get
            {
                return this.pressureField;
            }
            set
            {
                if( this.pressureField != value )
                {
                    this.pressureField = value;
                    this.modifiedField = true;
                }
            }
        }
        
        //! 補正PPM
        public double? PPM 
        {
            get
            {
                return this.ppmField;
            }
            set
            {
                // This is a lifted comparison of nullable doubles. Null compared with null counts
                // as equal, but null compared with 5.0 counts as different, so clearing PPM to
                // null marks the row modified.
                if( this.ppmField != value )
                {
                    this.ppmField = value;
                    this.modifiedField = true;
                }
            }
        }

        //! 更新日時
        public DateTime MsrDate 
        {
            get
            {
                return this.msrDateField;
            }
            set
            {
                if( this.msrDateField != value )
                {
                    this.msrDateField = value;
                    this.modifiedField = true;
                }
            }
        }

        //! 座標計算後の値ID（補助項目）
        public int? CoordID 
        {
            get
            {
                return this.coordIDField;
            }
            set
            {
                // As with PPM, null to null is no change, while going from 12 to null or from null
                // to 12 raises the flag.
                if( this.coordIDField != value )
                {
                    this.coordIDField = value;
                    this.modifiedField = true;
                }
            }
        }

        //! 観測精度（補助項目）
        public int Accuracy 
        {
            get
            {
                return this.accuracyField;
            }
            set
            {
                if( this.accuracyField != value )
                {
                    this.accuracyField = value;
                    this.modifiedField = true;
                }
            }
        }
        
        //! 測定点種（補助項目）
        public int TargetType 
        {
            get
            {
                return this.targetTypeField;
            }
            set
            {
                if( this.targetTypeField != value )
                {
                    this.targetTypeField = value;
                    this.modifiedField = true;
                }
            }
        }
        
        //! 点種（補助項目）
        public int PointType 
        {
            get
            {
                return this.pointTypeField;
            }
            set
            {
                if( this.pointTypeField != value )
                {
                    this.pointTypeField = value;
                    this.modifiedField = true;
                }
            }
        }

        //! 測定点属性（補助項目）
        public int Attributes 
        {
            get
            {
                return this.attributeField;
            }
            set
            {
                if( this.attributeField != value )
                {
                    this.attributeField = value;
                    this.modifiedField = true;
                }
            }
        }
        
        
        //! コンストラクタ
        public TblTSRawData()
        {
            // A key of 0 means the object has not been inserted yet. AddToDB replaces it with the
            // identity value of the new row, and the static DeleteFromDB(int) does nothing for
            // keys of 0 or less.
            this.tSRawIDField = 0;
            this.pointIDField = 0;
            this.stationIDField = 0;
            // The measurement fields start at their types' DataEmpty value. ReadFromDB also uses
            // DataEmpty for a column that holds DBNull, so a fresh object and a row with empty
            // columns look the same in memory.
            this.sDField = Distance.DataEmpty;
            this.hAField = Angle.DataEmpty;
            this.vAField = Angle.DataEmpty;
            this.htField = Distance.DataEmpty;
            this.prismConstField = Distance.DataEmpty;
            this.temperatureField = Temperature.DataEmpty;
            this.pressureField = Pressure.DataEmpty;
            this.ppmField = null;
            // new DateTime() is the default DateTime value. AddToDB and UpdateToDB send MsrDate
            // without a null check, so this default is written if the caller never sets it.
            this.msrDateField = new DateTime();
            this.coordIDField = null;
            this.accuracyField = 0;
            this.targetTypeField = 0;
            this.attributeField = 0;
            this.pointTypeField = 0;
        
            // The flag is true from construction so that a new, unsaved object counts as changed.
            // The backing fields are assigned directly above, so none of the setters have touched
            // it.
            this.modifiedField = true;
        }
        
        //! DBからのデータ読込み
        internal void ReadFromDB(SqlCeDataReader reader)
        {
            // Columns are read by name. These casts unbox directly, so a DBNull or a non-int value
            // in TSRawID, PointID or StationID throws InvalidCastException and stops the read part
            // way through.
            this.tSRawIDField = (int)reader["TSRawID"];
            this.pointIDField = (int)reader["PointID"];
            this.stationIDField = (int)reader["StationID"];
            // A DBNull column becomes DataEmpty by converting DataEmpty to double and back; any
            // other value is unboxed as double and converted. The same pattern repeats for HA, VA,
            // Ht, PrismConst, Temperature and Pressure.
            this.sDField = (Distance)(reader["SD"] == System.DBNull.Value ? (double)Distance.DataEmpty  : (double)reader["SD"]);
            this.hAField = (Angle)(reader["HA"] == System.DBNull.Value ? (double)Angle.DataEmpty : (double)reader["HA"]);
            this.vAField = (Angle)(reader["VA"] == System.DBNull.Value ? (double)Angle.DataEmpty : (double)reader["VA"]);
            this.htField = (Distance)(reader["Ht"] == System.DBNull.Value ? (double)Distance.DataEmpty : (double)reader["Ht"]);
            this.prismConstField = (Distance)(reader["PrismConst"] == System.DBNull.Value ? (double)Distance.DataEmpty : (double)reader["PrismConst"]);
            this.temperatureField = (Temperature)(reader["Temperature"] == System.DBNull.Value ? (double)Temperature.DataEmpty : (double)reader["Temperature"]);
            this.pressureField = (Pressure)(reader["Pressure"] == System.DBNull.Value ? (double)Pressure.DataEmpty : (double)reader["Pressure"]);
            // PPM is read inside try because any exception here, such as a missing column or a
            // value that will not unbox to double, must leave the field null rather than abort the
            // whole row.
            try
            {
                this.ppmField = (reader["PPM"] != System.DBNull.Value) ? (double?)reader["PPM"] : null;
            }
            catch
            {
                this.ppmField = null;
            }
            // MsrDate, Accuracy and TargetType have no DBNull check, so a null in any of them
            // throws. CoordID is the only integer column here that maps DBNull to null.
            this.msrDateField = (DateTime)reader["MsrDate"];
            this.coordIDField = (reader["CoordID"] != System.DBNull.Value) ? (int?)reader["CoordID"] : null;
            this.accuracyField = (int)reader["Accuracy"];
            this.targetTypeField = (int)reader["TargetType"];
            // PointType and Attributes are read together and reset together. If PointType reads as
            // 3 but reading Attributes throws, the catch sets both back to 0, so the object never
            // holds one value from the row beside a default for the other.
            try
            {
                this.pointTypeField = (int)reader["PointType"];
                this.attributeField = (int)reader["Attributes"];
            }
            catch
            {
                this.pointTypeField = 0;
                this.attributeField = 0;
            }

            // The flag is cleared last, after all fields match the row. An exception thrown
            // earlier leaves it at whatever it was before the call.
            this.modifiedField = false;
        }

        //! DBからのデータ読込み
        public static TblTSRawData ReadFromDB( DBConnection dbConnection, int tSRawID )
        {
            // The result stays null when no row has the given key, so callers must check for null.
            TblTSRawData result = null;
            
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }
                // The key is an int, so ToString yields only digits and an optional minus sign.
                // Only the first row returned is read.
                command.CommandText = "SELECT * FROM TSRawData WHERE TSRawID = " + tSRawID.ToString();
                
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
                {
                    if( reader.Read() )
                    {
                        result = new TblTSRawData();
                        result.ReadFromDB( reader );
                    }
                }
            }
            
            return result;
        }

        //! テーブル検索
        public static List<TblTSRawData> SearchDB( DBConnection dbConnection, string searchCondition, string orderCondition )
        {
            // The list starts empty, and an empty list, never null, comes back when nothing
            // matches.
            List<TblTSRawData> result = new List<TblTSRawData>();
            
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }
                // Only null omits the WHERE clause. Any other string, including an empty one, is
                // inserted after WHERE exactly as given.
                if( searchCondition == null )
                {
                    command.CommandText = "SELECT * FROM TSRawData";
                }
                else
                {
                    command.CommandText = "SELECT * FROM TSRawData WHERE " + searchCondition;
                }
                // With searchCondition "PointID = 5" and orderCondition "MsrDate DESC", the text
                // becomes SELECT * FROM TSRawData WHERE PointID = 5 ORDER BY MsrDate DESC.
                if( orderCondition != null )
                {
                    command.CommandText += " ORDER BY " + orderCondition;
                }
                
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
                {
                    // A new object is created for each row, so the items in the list share no
                    // state. Each one comes out of ReadFromDB with Modified false.
                    while( reader.Read() )
                    {
                        TblTSRawData tblTSRawData = new TblTSRawData();
                        tblTSRawData.ReadFromDB( reader );
                        result.Add( tblTSRawData );
                    }
                }
            }
            
            return result;
        }

        //! 測定生データIDリスト取得
        public static List<int> GetPrimarykeyList( DBConnection dbConnection, string searchCondition, bool desc)
        {
            List<int> result = new List<int>();
            
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }
                // Keys always come back sorted by TSRawID, ascending unless desc is true. For
                // example, searchCondition "StationID = 2" with desc true gives SELECT TSRawID
                // FROM TSRawData WHERE StationID = 2 ORDER BY TSRawID DESC.
                if( searchCondition == null )
                {
                    command.CommandText = "SELECT TSRawID FROM TSRawData ORDER BY TSRawID" ;
                }
                else
                {
                    command.CommandText = "SELECT TSRawID FROM TSRawData WHERE " + searchCondition + " ORDER BY TSRawID";
                }
                if( desc )
                {
                    command.CommandText += " DESC";
                }
                
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
                {
                    while( reader.Read() )
                    {
                        // The query selects only TSRawID, so column 0 is that key. It is unboxed
                        // straight to int.
                        result.Add((int)(reader[0]));
                    }
                }
            }
                
            return result;
        }

        //! テーブルレコード数取得
        public static int Count( DBConnection dbConnection, string searchCondition )
        {
            // A null searchCondition counts every row. Otherwise the condition text is appended
            // after WHERE unchanged, as in SearchDB.
            int result = 0;

            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }
                if( searchCondition == null )
                {
                    command.CommandText = "SELECT COUNT(*) FROM TSRawData";
                }
                else
                {
                    command.CommandText = "SELECT COUNT(*) FROM TSRawData WHERE " + searchCondition;
                }

                // Unlike the other methods, this one calls ExecuteScalar on the command directly
                // rather than going through SqlCeCommandTool. The scalar is unboxed straight to
                // int.
                result = (int) command.ExecuteScalar();
            }

            return result;
        }

        //! DBへの追加
        public void AddToDB( DBConnection dbConnection )
        {
            // The single-object insert wraps this instance in a one-element list and reuses the
            // batch path. This gives it the same key assignment and flag clearing.
            List<TblTSRawData> list = new List<TblTSRawData>( 1 );
            list.Add( this );
            AddToDB( dbConnection, list );
        }
 
        //! DBへの追加
        public static void AddToDB( DBConnection dbConnection, List<TblTSRawData> list )
        {
            // One command and one prepared statement serve every item in the list. Only the
            // parameter values change between rows.
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }

                // When GetDatabaseVersion reports a value above 401, the statement also lists
                // PointType and Attributes. Otherwise those two columns are left out and the
                // object's values for them are not stored.
                if (dbConnection.GetDatabaseVersion() > 401)
                {
                    command.CommandText = "INSERT INTO TSRawData (PointID, StationID, SD, HA, VA, Ht, PrismConst, Temperature, Pressure, PPM, MsrDate, CoordID, Accuracy, TargetType, PointType, Attributes) "
                                        + "VALUES (@PointID, @StationID, @SD, @HA, @VA, @Ht, @PrismConst, @Temperature, @Pressure, @PPM, @MsrDate, @CoordID, @Accuracy, @TargetType, @PointType, @Attributes)";
                }
                else
                {
                    command.CommandText = "INSERT INTO TSRawData (PointID, StationID, SD, HA, VA, Ht, PrismConst, Temperature, Pressure, PPM, MsrDate, CoordID, Accuracy, TargetType) "
                                        + "VALUES (@PointID, @StationID, @SD, @HA, @VA, @Ht, @PrismConst, @Temperature, @Pressure, @PPM, @MsrDate, @CoordID, @Accuracy, @TargetType)";
                }

                // The parameter set must match the column list chosen above. That is why
                // @PointType and @Attributes are added under the same version test. Changing one
                // test without the other would leave the statement and its parameters out of step.
                command.Parameters.Clear();
                command.Parameters.Add(new SqlCeParameter("@PointID", SqlDbType.Int));
                command.Parameters.Add(new SqlCeParameter("@StationID", SqlDbType.Int));
                command.Parameters.Add(new SqlCeParameter("@SD", SqlDbType.Float));
                command.Parameters["@SD"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@HA", SqlDbType.Float));
                command.Parameters["@HA"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@VA", SqlDbType.Float));
                command.Parameters["@VA"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@Ht", SqlDbType.Float));
                command.Parameters["@Ht"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@PrismConst", SqlDbType.Float));
                command.Parameters["@PrismConst"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@Temperature", SqlDbType.Float));
                command.Parameters["@Temperature"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@Pressure", SqlDbType.Float));
                command.Parameters["@Pressure"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@PPM", SqlDbType.Float));
                command.Parameters["@PPM"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@MsrDate", SqlDbType.DateTime));
                command.Parameters.Add(new SqlCeParameter("@CoordID", SqlDbType.Int));
                command.Parameters["@CoordID"].IsNullable = true;
                command.Parameters.Add(new SqlCeParameter("@Accuracy", SqlDbType.Int));
                command.Parameters.Add(new SqlCeParameter("@TargetType", SqlDbType.Int));
                // The version is checked again here, and once more for each row inside the loop.
                // All three checks must agree for every insert.
                if (dbConnection.GetDatabaseVersion() > 401)
                {
                    command.Parameters.Add(new SqlCeParameter("@PointType", SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@Attributes", SqlDbType.Int));
                }

                // The statement is prepared once, before the loop, after all parameters and their
                // types are declared.
                command.Prepare();
                
                // An empty list prepares the command but runs no insert.
                foreach( TblTSRawData tSRawData in list )
                {
                    command.Parameters["@PointID"].Value = tSRawData.pointIDField;
                    command.Parameters["@StationID"].Value = tSRawData.stationIDField;
                    // For each nullable column, a value whose HasValue is false is sent as DBNull.
                    // The same test repeats for every measurement field and for PPM and CoordID.
                    if( tSRawData.sDField.HasValue )
                    {
                        command.Parameters["@SD"].Value = tSRawData.sDField;
                    }
                    else
                    {
                        command.Parameters["@SD"].Value = System.DBNull.Value;
                    }
                    if( tSRawData.hAField.HasValue )
                    {
                        command.Parameters["@HA"].Value = tSRawData.hAField;
                    }
                    else
                    {
                        command.Parameters["@HA"].Value = System.DBNull.Value;
                    }
                    if( tSRawData.vAField.HasValue )
                    {
                        command.Parameters["@VA"].Value = tSRawData.vAField;
                    }
                    else
                    {
                        command.Parameters["@VA"].Value = System.DBNull.Value;
                    }
                    if( tSRawData.htField.HasValue )
                    {
                        command.Parameters["@Ht"].Value = tSRawData.htField;
                    }
                    else
                    {
                        command.Parameters["@Ht"].Value = System.DBNull.Value;
                    }
                    if( tSRawData.prismConstField.HasValue )
                    {
                        command.Parameters["@PrismConst"].Value = tSRawData.prismConstField;
                    }
                    else
                    {
                        command.Parameters["@PrismConst"].Value = System.DBNull.Value;
                    }
                    if( tSRawData.temperatureField.HasValue )
                    {
                        command.Parameters["@Temperature"].Value = tSRawData.temperatureField;
                    }
                    else
                    {
                        command.Parameters["@Temperature"].Value = System.DBNull.Value;
                    }
                    if( tSRawData.pressureField.HasValue )
                    {
                        command.Parameters["@Pressure"].Value = tSRawData.pressureField;
                    }
                    else
                    {
                        command.Parameters["@Pressure"].Value = System.DBNull.Value;
                    }
                    if( tSRawData.ppmField.HasValue )
                    {
                        command.Parameters["@PPM"].Value = tSRawData.ppmField;
                    }
                    else
                    {
                        command.Parameters["@PPM"].Value = System.DBNull.Value;
                    }

                    // MsrDate, Accuracy and TargetType are always sent as they are, with no DBNull
                    // path.
                    command.Parameters["@MsrDate"].Value = tSRawData.msrDateField;

                    if( tSRawData.coordIDField.HasValue )
                    {
                        command.Parameters["@CoordID"].Value = tSRawData.coordIDField;
                    }
                    else
                    {
                        command.Parameters["@CoordID"].Value = System.DBNull.Value;
                    }

                    command.Parameters["@Accuracy"].Value = tSRawData.accuracyField;
                    command.Parameters["@TargetType"].Value = tSRawData.targetTypeField;

                    if (dbConnection.GetDatabaseVersion() > 401)
                    {
                        command.Parameters["@PointType"].Value = tSRawData.pointTypeField;
                        command.Parameters["@Attributes"].Value = tSRawData.attributeField;
                    }

                    // Each row is inserted on its own before the identity is read back. If an
                    // insert throws, earlier rows in the list keep their new keys and cleared
                    // flags, while this row and the later ones keep their old state.
                    SqlCeCommandTool.ExecuteNonQuery(command);
                    
                    // The new key is fetched right after this row's insert on the same connection,
                    // so it belongs to the row just written. It is stored in the backing field,
                    // which bypasses the internal setter and its flag.
                    tSRawData.tSRawIDField = DBEngine.GetLastIndentity(dbConnection);
                    tSRawData.modifiedField = false;
                }
            }
        }

        //! DBの更新
        public void UpdateToDB( DBConnection dbConnection )
        {
            // Nothing happens when the flag is false. Objects just read from the database, or just
            // inserted, are skipped until a setter changes a value or Modified is set by hand.
            if( this.modifiedField )
            {
                using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                    {
                        command.Transaction = dbConnection.Transaction;
                    }
                    
                    // The same version test as in AddToDB chooses whether PointType and Attributes
                    // are updated. The parameters added below must follow the same choice.
                    if (dbConnection.GetDatabaseVersion() > 401)
                    {
                        command.CommandText = "UPDATE TSRawData SET PointID = @PointID, StationID = @StationID, SD = @SD, HA = @HA, VA = @VA, Ht = @Ht, PrismConst = @PrismConst, Temperature = @Temperature, Pressure = @Pressure, PPM = @PPM, MsrDate = @MsrDate, CoordID = @CoordID, Accuracy = @Accuracy, TargetType = @TargetType, PointType = @PointType, Attributes = @Attributes WHERE TSRawID = @TSRawID";
                    }
                    else
                    {
                        command.CommandText = "UPDATE TSRawData SET PointID = @PointID, StationID = @StationID, SD = @SD, HA = @HA, VA = @VA, Ht = @Ht, PrismConst = @PrismConst, Temperature = @Temperature, Pressure = @Pressure, PPM = @PPM, MsrDate = @MsrDate, CoordID = @CoordID, Accuracy = @Accuracy, TargetType = @TargetType WHERE TSRawID = @TSRawID";
                    }

                    command.Parameters.Clear();
                    // @TSRawID feeds only the WHERE clause. The key column itself is never changed
                    // by this statement.
                    command.Parameters.Add(new SqlCeParameter("@TSRawID", SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@PointID", SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@StationID", SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@SD", SqlDbType.Float));
                    command.Parameters["@SD"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@HA", SqlDbType.Float));
                    command.Parameters["@HA"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@VA", SqlDbType.Float));
                    command.Parameters["@VA"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@Ht", SqlDbType.Float));
                    command.Parameters["@Ht"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@PrismConst", SqlDbType.Float));
                    command.Parameters["@PrismConst"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@Temperature", SqlDbType.Float));
                    command.Parameters["@Temperature"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@Pressure", SqlDbType.Float));
                    command.Parameters["@Pressure"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@PPM", SqlDbType.Float));
                    command.Parameters["@PPM"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@MsrDate", SqlDbType.DateTime));
                    command.Parameters.Add(new SqlCeParameter("@CoordID", SqlDbType.Int));
                    command.Parameters["@CoordID"].IsNullable = true;
                    command.Parameters.Add(new SqlCeParameter("@Accuracy", SqlDbType.Int));
                    command.Parameters.Add(new SqlCeParameter("@TargetType", SqlDbType.Int));
                    if (dbConnection.GetDatabaseVersion() > 401)
                    {
                        command.Parameters.Add(new SqlCeParameter("@PointType", SqlDbType.Int));
                        command.Parameters.Add(new SqlCeParameter("@Attributes", SqlDbType.Int));
                    }

                    command.Prepare();
                    
                    // The command is prepared and run once, for this object only. Empty
                    // measurements are mapped to DBNull exactly as in AddToDB.
                    command.Parameters["@TSRawID"].Value = this.tSRawIDField;
                    command.Parameters["@PointID"].Value = this.pointIDField;
                    command.Parameters["@StationID"].Value = this.stationIDField;
                    if( this.sDField.HasValue )
                    {
                        command.Parameters["@SD"].Value = this.sDField;
                    }
                    else
                    {
                        command.Parameters["@SD"].Value = System.DBNull.Value;
                    }
                    if( this.hAField.HasValue )
                    {
                        command.Parameters["@HA"].Value = this.hAField;
                    }
                    else
                    {
                        command.Parameters["@HA"].Value = System.DBNull.Value;
                    }
                    if( this.vAField.HasValue )
                    {
                        command.Parameters["@VA"].Value = this.vAField;
                    }
                    else
                    {
                        command.Parameters["@VA"].Value = System.DBNull.Value;
                    }
                    if( this.htField.HasValue )
                    {
                        command.Parameters["@Ht"].Value = this.htField;
                    }
                    else
                    {
                        command.Parameters["@Ht"].Value = System.DBNull.Value;
                    }
                    if( this.prismConstField.HasValue )
                    {
                        command.Parameters["@PrismConst"].Value = this.prismConstField;
                    }
                    else
                    {
                        command.Parameters["@PrismConst"].Value = System.DBNull.Value;
                    }
                    if( this.temperatureField.HasValue )
                    {
                        command.Parameters["@Temperature"].Value = this.temperatureField;
                    }
                    else
                    {
                        command.Parameters["@Temperature"].Value = System.DBNull.Value;
                    }
                    if( this.pressureField.HasValue )
                    {
                        command.Parameters["@Pressure"].Value = this.pressureField;
                    }
                    else
                    {
                        command.Parameters["@Pressure"].Value = System.DBNull.Value;
                    }
                    if( this.ppmField.HasValue )
                    {
                        command.Parameters["@PPM"].Value = this.ppmField;
                    }
                    else
                    {
                        command.Parameters["@PPM"].Value = System.DBNull.Value;
                    }

                    command.Parameters["@MsrDate"].Value = this.msrDateField;

                    if( this.coordIDField.HasValue )
                    {
                        command.Parameters["@CoordID"].Value = this.coordIDField;
                    }
                    else
                    {
                        command.Parameters["@CoordID"].Value = System.DBNull.Value;
                    }
                    command.Parameters["@Accuracy"].Value = this.accuracyField;
                    command.Parameters["@TargetType"].Value = this.targetTypeField;
                    if (dbConnection.GetDatabaseVersion() > 401)
                    {
                        command.Parameters["@PointType"].Value = this.pointTypeField;
                        command.Parameters["@Attributes"].Value = this.attributeField;
                    }

                    // The flag is cleared only when at least one row was affected. If no row has
                    // this TSRawID, for example after a delete or while the key is still 0, the
                    // object stays modified.
                    if( SqlCeCommandTool.ExecuteNonQuery(command) > 0 )
                    {
                        this.modifiedField = false;
                    }
                }
            }
        }
        
        //! DBからデータ削除実施
        public bool DeleteFromDB( DBConnection dbConnection )
        {
            // The key is passed to the static overload, which does nothing for 0 or a negative key
            // and returns false.
            bool result = TblTSRawData.DeleteFromDB( dbConnection, this.tSRawIDField );
            // The flag is set whether or not a row was removed, so the object counts as unsaved
            // again. A later UpdateToDB would run an UPDATE, which finds no row if the delete
            // succeeded.
            this.modifiedField = true;
            return result;
        }

        //! DBからデータ削除実施
        public static bool DeleteFromDB( DBConnection dbConnection, int tSRawID )
        {
            int count = 0;
            
            // Keys of 0 or less skip the database entirely. With tSRawID 0, count stays 0 and the
            // method returns false.
            if( tSRawID > 0 )
            {
                using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
                {
                    if (dbConnection.Transaction != null)
                    {
                        command.Transaction = dbConnection.Transaction;
                    }
                    command.CommandText = "DELETE FROM TSRawData WHERE TSRawID = " + tSRawID.ToString();
                    
                    count = SqlCeCommandTool.ExecuteNonQuery(command);
                }
            }

            // True means at least one row was removed. It is false both when no row matched and
            // when the key was rejected.
            return (count > 0);
        }
                
        //! DBからデータ削除実施
        public static int DeleteFromDB( DBConnection dbConnection, string searchCondition )
        {
            int result = 0;
            
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }
                // A null searchCondition builds DELETE FROM TSRawData with no WHERE, which removes
                // every row in the table.
                if( searchCondition == null )
                {
                    command.CommandText = "DELETE FROM TSRawData";
                }
                else
                {
                    command.CommandText = "DELETE FROM TSRawData WHERE " + searchCondition;
                }

                // The number of rows removed is returned as reported by
                // SqlCeCommandTool.ExecuteNonQuery. When nothing matches, it is 0.
                result = SqlCeCommandTool.ExecuteNonQuery(command);
            }

            return result;
        }
    }
}
