/*
 * Maps rows of the ComposedPnt table to objects and moves them between a SQL Server Compact
 * database and memory. Each instance holds one row in private fields. The column setters raise a
 * shared modified flag only when a value really changes. The reader-based ReadFromDB fills the
 * fields directly and clears the flag, AddToDB inserts rows and takes the key the database
 * assigns, and UpdateToDB writes back only while the flag is set. Static methods build SQL text
 * from condition fragments the caller passes in, to read, list keys, count and delete rows, and
 * each command joins the connection's open transaction when there is one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace ObveDex.Mobile.DBManager.Tables {
    using ObveDex.Mobile.Common;

    // Creates a class that corresponds to all attributes (or columns) of
    // the ComposedPnt table.
    internal class TblComposedPnt {
        
        /// <summary>
        /// Dirty flag shared by the column setters, both ReadFromDB paths, AddToDB, UpdateToDB and
        /// the instance DeleteFromDB. UpdateToDB sends its UPDATE only while this is true.
        /// </summary>
        private bool modifiedField;
        
        private int composedPntIDField;

        private int buildFormIDField;

        private System.Nullable<int> templatePntIDField;
        
        private System.Nullable<int> crossPntIDField;

        private System.Nullable<bool> existenceField;

        private SlopeType slopeTypeField;
        
        private Distance cLOffsetField;

        private Distance hField;

        private System.Nullable<bool> controledField;
        
        /// <summary>
        /// The flag is exposed with no guard, so a caller can force a write on the next UpdateToDB
        /// or suppress one.
        /// </summary>
        public bool Modified {
            get {
                return this.modifiedField;
            }
            set {
                this.modifiedField = value;
            }
        }
        
        /// <summary>
        /// The setter is internal, and the key is normally filled by ReadFromDB or AddToDB.
        /// Changing it marks the object modified and points the next UPDATE and instance delete at
        /// the new key.
        /// </summary>
        public int ComposedPntID {
            get {
                return this.composedPntIDField;
            }
            internal set {
                if ((this.composedPntIDField != value)) {
                    this.composedPntIDField = value;
                    this.modifiedField = true;
                }
            }
        }

        public int BuildFormID {
            get {
                return this.buildFormIDField;
            }
            set {
                if ((this.buildFormIDField != value)) {
                    this.buildFormIDField = value;
                    this.modifiedField = true;
                }
            }
        }
        
        /// <summary>
        /// A nullable value counts as changed in two cases: presence differs (null to 5, or 5 to
        /// null), or both sides hold values that differ (5 to 7). Null to null and 5 to 5 leave the
        /// flag alone. CrossPntID, Existence and Controled use the same test.
        /// </summary>
        public System.Nullable<int> TemplatePntID {
            get {
                return this.templatePntIDField;
            }
            set {
                if ((this.templatePntIDField.HasValue != value.HasValue || 
                    (this.templatePntIDField.HasValue && this.templatePntIDField.Value != value.Value))) {
                    this.templatePntIDField = value;
                    this.modifiedField = true;
                }
            }
        }
        
        public System.Nullable<int> CrossPntID {
            get {
                return this.crossPntIDField;
            }
            set {
                if ((this.crossPntIDField.HasValue != value.HasValue || 
                    (this.crossPntIDField.HasValue && this.crossPntIDField.Value != value.Value))) {
                    this.crossPntIDField = value;
                    this.modifiedField = true;
                }
            }
        }

        public System.Nullable<bool> Existence {
            get {
                return this.existenceField;
            }
            set {
                if ((this.existenceField.HasValue != value.HasValue ||
                    (this.existenceField.HasValue && this.existenceField.Value != value.Value)))
                {
                    this.existenceField = value;
                    this.modifiedField = true;
                }
            }
        }
        
        /// <summary>
        /// Enum values compare by their underlying number, so re-assigning the current slope type
        /// does not mark the object modified.
        /// </summary>
        public SlopeType SlopeType {
            get {
                return this.slopeTypeField;
            }
            set {
                if ((this.slopeTypeField !=  value)) {
                    this.slopeTypeField = value;
                    this.modifiedField = true;
                }
            }
        }

        /// <summary>
        /// Uses the != operator of Distance, so assigning a value that this operator treats as
        /// equal does not raise the flag. H below works the same way.
        /// </summary>
        public Distance CLOffset {
            get {
                return this.cLOffsetField;
            }
            set {
                if ((this.cLOffsetField != value)) {
                    this.cLOffsetField = value;
                    this.modifiedField = true;
                }
            }
        }

        public Distance H {
            get {
                return this.hField;
            }
            set {
                if ((this.hField != value)) {
                    this.hField = value;
                    this.modifiedField = true;
                }
            }
        }

		public System.Nullable<bool> Controled {
            get {
                return this.controledField;
            }
            set {
                if (((this.controledField.HasValue != value.HasValue) 
                            || ((this.controledField.HasValue 
                            && (this.controledField.Value != value.Value))))) {
                    this.controledField = value;
                    this.modifiedField = true;
                }
            }
        }
        
        // 생성자
        public TblComposedPnt() {
            // Key 0 is not a stored row: the key-based DeleteFromDB skips keys that are not above
            // 0, and AddToDB overwrites the key with the assigned identity.
            this.composedPntIDField = 0;
            this.buildFormIDField = 0;
            this.templatePntIDField = null;
            this.crossPntIDField = null;
            this.existenceField = null;
            this.slopeTypeField = SlopeType.PercentWidth;
            this.cLOffsetField = Distance.DataEmpty;
            this.hField = Distance.DataEmpty;
            this.controledField = null;

            // A new object counts as unsaved, so calling UpdateToDB before AddToDB would still
            // send an UPDATE, for key 0.
            this.modifiedField = true;
        }
        
        /// <summary>
        /// Copies the reader's current row straight into the fields, bypassing the setters, then
        /// clears the flag so a freshly loaded object is not written back. ComposedPntID,
        /// BuildFormID, SlopeType, CLOffset and H are cast with no DBNull check, so a null in any
        /// of them makes its cast throw.
        /// </summary>
        internal void ReadFromDB(System.Data.SqlServerCe.SqlCeDataReader reader) {
            composedPntIDField = ((int)(reader["ComposedPntID"]));
            buildFormIDField = ((int)(reader["BuildFormID"]));
            templatePntIDField = reader["TemplatePntID"] == System.DBNull.Value ? null : ((System.Nullable<int>)(reader["TemplatePntID"]));
            crossPntIDField = reader["CrossPntID"] == System.DBNull.Value ? null : ((System.Nullable<int>)(reader["CrossPntID"]));
            existenceField = reader["Existence"] == System.DBNull.Value ? null : ((System.Nullable<bool>)(reader["Existence"]));
            // The stored integer is unboxed into the enum with no range check, so a number that
            // has no named SlopeType member is kept as it is.
            slopeTypeField = ((DBManager.SlopeType)(reader["SlopeType"]));
            // CLOffset and H arrive as double and go through Distance's explicit conversion from
            // double.
            cLOffsetField = (Distance)((double)(reader["CLOffset"]));
            hField = (Distance)((double)(reader["H"]));
            // Any exception while reading Controled, for example a result set that lacks the
            // column, leaves the field null instead of failing the whole row.
            try
            {
                controledField = reader["Controled"] == System.DBNull.Value ? null : ((System.Nullable<bool>)(reader["Controled"]));
            }
            catch
            {
                controledField = null;
            }
            modifiedField = false;
        }
        
        // Retrieve a (single) row of data from the database;
        public static TblComposedPnt ReadFromDB(DBConnection dbConnection, int composedPntID) {
            // Returns null when no row has the given key; otherwise returns one loaded object with
            // the flag cleared.
            TblComposedPnt resultObject = null;
            using (System.Data.SqlServerCe.SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand()) {
                // Transaction이 설정되어있는 경우 SqlCeCommand에도 전달해줌.
                if(dbConnection.Transaction != null)
                    sqlCommand.Transaction = dbConnection.Transaction;

                // The key is an int, so concatenating it gives plain digits: 42 yields WHERE
                // ComposedPntID = 42.
                sqlCommand.CommandText = "SELECT * FROM ComposedPnt WHERE ComposedPntID = " + composedPntID;
                using (System.Data.SqlServerCe.SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(sqlCommand)) {
                    // Only the first returned row is read; the key column is expected to match at
                    // most one.
                    if (reader.Read()) {
                        resultObject = new TblComposedPnt();
                        resultObject.ReadFromDB(reader);
                    }
                }
            }
            return resultObject;
        }
        
        /// <summary>
        /// Returns every matching row as a loaded, unmodified object, in the order the query yields
        /// them. The list is empty when nothing matches.
        /// </summary>
        public static System.Collections.Generic.List<TblComposedPnt> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition) {
            System.Collections.Generic.List<TblComposedPnt> resultList = new System.Collections.Generic.List<TblComposedPnt>();
            using (System.Data.SqlServerCe.SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand()) {
                // Transaction이 설정되어있는 경우 SqlCeCommand에도 전달해줌.
                if(dbConnection.Transaction != null)
                    sqlCommand.Transaction = dbConnection.Transaction;

                // Both conditions are raw SQL fragments pasted into the text, and null means no
                // WHERE or no ORDER BY. Example: "BuildFormID = 3" and "ComposedPntID" give SELECT
                // * FROM ComposedPnt WHERE BuildFormID = 3 ORDER BY ComposedPntID.
                if ((searchCondition == null)) {
                    sqlCommand.CommandText = "SELECT * FROM ComposedPnt";
                }
                else {
                    sqlCommand.CommandText = "SELECT * FROM ComposedPnt WHERE " + searchCondition;
                }
                if ((orderCondition != null)) {
                    sqlCommand.CommandText = (sqlCommand.CommandText + (" ORDER BY " + orderCondition));
                }
                using (System.Data.SqlServerCe.SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(sqlCommand)) {
                    while (reader.Read()) {
                        TblComposedPnt resultObject = new TblComposedPnt();
                        resultObject.ReadFromDB(reader);
                        resultList.Add(resultObject);
                    }
                }
            }
            return resultList;
        }

        // ComposedPntID 컬럼의 정수값만을 List<int> 객체에 담아서 반환하는 함수
        // 검색조건만 가지고도 돌려쓸 수 있도록 하기위해 해당 파라미터는 반드시 Static으로 만들어줌
        public static System.Collections.Generic.List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
        {
            System.Collections.Generic.List<int> primaryKeyList = new System.Collections.Generic.List<int>();
            using (System.Data.SqlServerCe.SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand()) {
                // Transaction이 설정되어있는 경우 SqlCeCommand에도 전달해줌.
                if(dbConnection.Transaction != null)
                    sqlCommand.Transaction = dbConnection.Transaction;

                // 검색 조건이 없으면 전체를 검색
                if ((searchCondition == null)) {
                    // Keys are always sorted by ComposedPntID so the list order is defined. The
                    // DESC suffix added below depends on ORDER BY being the last clause of both
                    // texts.
                    sqlCommand.CommandText = "SELECT ComposedPntID FROM ComposedPnt ORDER BY ComposedPntID";
                }
                else {
                    sqlCommand.CommandText = "SELECT ComposedPntID FROM ComposedPnt WHERE " + searchCondition + " ORDER BY ComposedPntID";
                }

                // desc=true 면 primary key를 역순으로 저장
                if (desc) {
                    // Example: desc with condition "BuildFormID = 3" gives ... WHERE BuildFormID =
                    // 3 ORDER BY ComposedPntID DESC, so the largest key comes first.
                    sqlCommand.CommandText = sqlCommand.CommandText + " DESC";
                }

                // 검색 수행
                using (System.Data.SqlServerCe.SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(sqlCommand)) {
                    while (reader.Read()) {
                        // Only one column is selected, so it is read by position.
                        primaryKeyList.Add((int)reader[0]);
                    }
                }
            }
            return primaryKeyList;
        }

        /// <summary>
        /// Counts the matching rows with the same rule as SearchDB: a null condition counts the
        /// whole table.
        /// </summary>
        public static int Count(DBConnection dbConnection, string searchCondition) {
            int resultCount = 0;
            using (System.Data.SqlServerCe.SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand()) {
                // Transaction이 설정되어있는 경우 SqlCeCommand에도 전달해줌.
                if(dbConnection.Transaction != null)
                    sqlCommand.Transaction = dbConnection.Transaction;

                if ((searchCondition == null)) {
                    sqlCommand.CommandText = "SELECT COUNT(*) FROM ComposedPnt";
                }
                else {
                    sqlCommand.CommandText = "SELECT COUNT(*) FROM ComposedPnt WHERE " + searchCondition;
                }
                // The scalar is unboxed straight to int, so the provider's COUNT(*) result must
                // come back as an Int32.
                resultCount = ((int)(sqlCommand.ExecuteScalar()));
            }
            return resultCount;
        }
        
        public void AddToDB(DBConnection dbConnection) {
             // Wraps this object in a one-item list so single and batch inserts share one path,
             // and the new identity is written back to this instance.
             System.Collections.Generic.List<TblComposedPnt> list = new System.Collections.Generic.List<TblComposedPnt>(new[] { this });
             AddToDB(dbConnection, list);
        }
        
		// Insert a row of data into the database.;
        public static void AddToDB(DBConnection dbConnection, System.Collections.Generic.List<TblComposedPnt> list) {
            // Inserts the listed objects in list order through one prepared command. An empty list
            // prepares the command and inserts nothing. If one insert throws, the earlier objects
            // already hold their keys and the later ones are untouched.
            using (System.Data.SqlServerCe.SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand()) {
                // Transaction이 설정되어있는 경우 SqlCeCommand에도 전달해줌.
                if(dbConnection.Transaction != null)
                    sqlCommand.Transaction = dbConnection.Transaction;

                // ComposedPntID is left out of the column list because the database assigns it.
                sqlCommand.CommandText = "INSERT INTO ComposedPnt (BuildFormID, TemplatePntID, CrossPntID, Existence, SlopeType, CLOffset, H, Controled) " +
                        "VALUES (@BuildFormID, @TemplatePntID, @CrossPntID, @Existence, @SlopeType, @CLOffset, @H, @Controled)";
                sqlCommand.Parameters.Clear();
                sqlCommand.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@BuildFormID", System.Data.SqlDbType.Int));
                sqlCommand.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@TemplatePntID", System.Data.SqlDbType.Int));
                // Only the optional columns are marked IsNullable; these are the ones that may
                // receive DBNull.Value below.
                sqlCommand.Parameters["@TemplatePntID"].IsNullable = true;
                sqlCommand.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@CrossPntID", System.Data.SqlDbType.Int));
                sqlCommand.Parameters["@CrossPntID"].IsNullable = true;
                sqlCommand.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Existence", System.Data.SqlDbType.Bit));
                sqlCommand.Parameters["@Existence"].IsNullable = true;
                sqlCommand.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@SlopeType", System.Data.SqlDbType.Int));
                sqlCommand.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@CLOffset", System.Data.SqlDbType.Float));
                sqlCommand.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@H", System.Data.SqlDbType.Float));
                sqlCommand.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Controled", System.Data.SqlDbType.Bit));
                sqlCommand.Parameters["@Controled"].IsNullable = true;

                // The command is prepared once, and the loop then rebinds values and executes the
                // same statement for each object.
                sqlCommand.Prepare();
                
                foreach (TblComposedPnt resultObject in list)
                {
                    sqlCommand.Parameters["@BuildFormID"].Value = resultObject.buildFormIDField;
                    // An empty Nullable is sent as DBNull.Value, because the provider takes a
                    // database null only in that form.
                    if (resultObject.templatePntIDField.HasValue) {
                        sqlCommand.Parameters["@TemplatePntID"].Value = resultObject.templatePntIDField.Value;
                    }
                    else {
                        sqlCommand.Parameters["@TemplatePntID"].Value = System.DBNull.Value;
                    }
                    if (resultObject.crossPntIDField.HasValue) {
                        sqlCommand.Parameters["@CrossPntID"].Value = resultObject.crossPntIDField.Value;
                    }
                    else {
                        sqlCommand.Parameters["@CrossPntID"].Value = System.DBNull.Value;
                    }
                    if (resultObject.existenceField.HasValue) {
                        sqlCommand.Parameters["@Existence"].Value = resultObject.existenceField.Value;
                    }
                    else {
                        sqlCommand.Parameters["@Existence"].Value = System.DBNull.Value;
                    }
                    // The enum, CLOffset and H are bound without null handling; their parameters
                    // are not marked nullable.
                    sqlCommand.Parameters["@SlopeType"].Value = resultObject.slopeTypeField;
                    sqlCommand.Parameters["@CLOffset"].Value = resultObject.cLOffsetField;
                    sqlCommand.Parameters["@H"].Value = resultObject.hField;
                    if (resultObject.controledField.HasValue) {
                        sqlCommand.Parameters["@Controled"].Value = resultObject.controledField.Value;
                    }
                    else {
                        sqlCommand.Parameters["@Controled"].Value = System.DBNull.Value;
                    }

                    // The new key is fetched from DBEngine.GetLastIndentity right after this
                    // insert and before the next one runs. The flag is then cleared, since the
                    // object now matches its stored row.
                    SqlCeCommandTool.ExecuteNonQuery(sqlCommand);
                    resultObject.composedPntIDField = DBEngine.GetLastIndentity(dbConnection);
                    resultObject.modifiedField = false;
                }
            }
        }
        
        /// <summary>
        /// Writes all columns back by key, but only while the flag is set; an unmodified object
        /// sends no query.
        /// </summary>
        public void UpdateToDB(DBConnection dbConnection) {
            if (modifiedField) {
                using (System.Data.SqlServerCe.SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand()) {
                    // Transaction이 설정되어있는 경우 SqlCeCommand에도 전달해줌.
                    if(dbConnection.Transaction != null)
                        sqlCommand.Transaction = dbConnection.Transaction;

                    // ComposedPntID appears only in the WHERE clause, so this method can never
                    // change a row's key.
                    sqlCommand.CommandText = "UPDATE ComposedPnt SET BuildFormID = @BuildFormID, " +
                            "TemplatePntID = @TemplatePntID, CrossPntID = @CrossPntID, " +
                            "Existence = @Existence, SlopeType = @SlopeType, CLOffset = @CLOffset, " +
                            "H = @H, Controled = @Controled" +
                            " WHERE ComposedPntID = @ComposedPntID";
                    sqlCommand.Parameters.Clear();
                    sqlCommand.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@ComposedPntID", System.Data.SqlDbType.Int));
                    sqlCommand.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@BuildFormID", System.Data.SqlDbType.Int));
                    sqlCommand.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@TemplatePntID", System.Data.SqlDbType.Int));
                    sqlCommand.Parameters["@TemplatePntID"].IsNullable = true;
                    sqlCommand.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@CrossPntID", System.Data.SqlDbType.Int));
                    sqlCommand.Parameters["@CrossPntID"].IsNullable = true;
                    sqlCommand.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Existence", System.Data.SqlDbType.Bit));
                    sqlCommand.Parameters["@Existence"].IsNullable = true;
                    sqlCommand.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@SlopeType", System.Data.SqlDbType.Int));
                    sqlCommand.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@CLOffset", System.Data.SqlDbType.Float));
                    sqlCommand.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@H", System.Data.SqlDbType.Float));
                    sqlCommand.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Controled", System.Data.SqlDbType.Bit));
                    sqlCommand.Parameters["@Controled"].IsNullable = true;

                    sqlCommand.Prepare();
                    
                    // Values are bound after Prepare, in the same way as AddToDB, with
                    // DBNull.Value standing for each empty Nullable.
                    sqlCommand.Parameters["@ComposedPntID"].Value = composedPntIDField;
                    sqlCommand.Parameters["@BuildFormID"].Value = buildFormIDField;
                    if (templatePntIDField.HasValue) {
                        sqlCommand.Parameters["@TemplatePntID"].Value = templatePntIDField.Value;
                    }
                    else {
                        sqlCommand.Parameters["@TemplatePntID"].Value = System.DBNull.Value;
                    }
                    if (crossPntIDField.HasValue) {
                        sqlCommand.Parameters["@CrossPntID"].Value = crossPntIDField.Value;
                    }
                    else {
                        sqlCommand.Parameters["@CrossPntID"].Value = System.DBNull.Value;
                    }
                    if (existenceField.HasValue) {
                        sqlCommand.Parameters["@Existence"].Value = existenceField.Value;
                    }
                    else {
                        sqlCommand.Parameters["@Existence"].Value = System.DBNull.Value;
                    }
                    sqlCommand.Parameters["@SlopeType"].Value = slopeTypeField;
                    sqlCommand.Parameters["@CLOffset"].Value = cLOffsetField;
                    sqlCommand.Parameters["@H"].Value = hField;
                    if (controledField.HasValue) {
                        sqlCommand.Parameters["@Controled"].Value = controledField.Value;
                    }
                    else {
                        sqlCommand.Parameters["@Controled"].Value = System.DBNull.Value;
                    }
                    // The flag clears only when the UPDATE changes at least one row. If no row has
                    // this key, the flag stays set and the next call tries again.
                    if ((SqlCeCommandTool.ExecuteNonQuery(sqlCommand) > 0)) {
                        this.modifiedField = false;
                    }
                }
            }
        }
        
        // 멤버객체를 데이터베이스에서 삭제 (Primary Key 기준)
        public bool DeleteFromDB(DBConnection dbConnection) {
            // Deletes by this object's current key.
            bool result = DeleteFromDB(dbConnection, this.composedPntIDField);
            // The flag is set whatever the result, so a later UpdateToDB on this object will send
            // its UPDATE instead of skipping it.
            this.modifiedField = true;
            return result;
        }

        // Primary Key 값을 가지고 데이터베이스에 해당 객체를 삭제
        public static bool DeleteFromDB(DBConnection dbConnection, int composedPntID) {
            // Returns true only if at least one row was removed. Keys of 0 or below return false
            // without running a query.
            int result = 0;
            // 0보다 크지 않은 primary key (-1) 는 insert되지 않은것이므로 DB에 delete 수행하지 않음.
            if (composedPntID > 0) {
                using (System.Data.SqlServerCe.SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand()) {
                    // Transaction이 설정되어있는 경우 SqlCeCommand에도 전달해줌.
                    if(dbConnection.Transaction != null)
                        sqlCommand.Transaction = dbConnection.Transaction;

                    sqlCommand.CommandText = "DELETE FROM ComposedPnt WHERE ComposedPntID = " + composedPntID;
                    result = SqlCeCommandTool.ExecuteNonQuery(sqlCommand);
                }
            }
            return result > 0;
        }

        // 조건에 따라 데이터베이스에서 삭제
        public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
        {
            // Returns the number of rows removed. A null condition deletes every row in
            // ComposedPnt.
            int result = 0;
            using (System.Data.SqlServerCe.SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand()) {
                // Transaction이 설정되어있는 경우 SqlCeCommand에도 전달해줌.
                if(dbConnection.Transaction != null)
                    sqlCommand.Transaction = dbConnection.Transaction;

                // The condition is pasted in as raw SQL, as in SearchDB; for example "BuildFormID
                // = 3" removes every row of that build form.
                if ((searchCondition == null)) {
                    sqlCommand.CommandText = "DELETE FROM ComposedPnt";
                }
                else {
                    sqlCommand.CommandText = "DELETE FROM ComposedPnt WHERE " + searchCondition;
                }
                result = SqlCeCommandTool.ExecuteNonQuery(sqlCommand);
            }
            return result;
        }


    }
}
