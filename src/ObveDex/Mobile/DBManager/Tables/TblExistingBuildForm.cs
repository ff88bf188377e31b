/*
 * Maps rows of the ExistingBuildForm table to objects and moves them between a SQL Server Compact
 * database and memory. Each row holds a key, an XSectionID and an optional Name. Setters raise a
 * shared modified flag only on a real change. ReadFromDB loads the fields and clears the flag,
 * AddToDB inserts rows and takes the assigned key, and UpdateToDB writes back only while the flag
 * is set. Static methods build SQL from condition fragments the caller passes in, to read, list
 * keys, count and delete rows, and they join the connection's transaction when one is open.
 */
namespace ObveDex.Mobile.DBManager.Tables {
    
    
    // Creates a class that corresponds to all attributes (or columns) of
    // the ExistingBuildForm table.
    internal class TblExistingBuildForm {
        /// <summary>
        /// Dirty flag shared by the setters, ReadFromDB, AddToDB, UpdateToDB and the instance
        /// DeleteFromDB. UpdateToDB acts only while it is true.
        /// </summary>
        private bool modifiedField;
        
        private int existingBuildFormIDField;
        
        private int xSectionIDField;
        
        private string nameField;
        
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
        
        public int ExistingBuildFormID {
            get {
                return this.existingBuildFormIDField;
            }
            // The setter is internal because the key normally comes from ReadFromDB or AddToDB.
            // Changing it moves the next UPDATE and instance delete to the new key.
            internal set {
                if ((this.existingBuildFormIDField != value)) {
                    this.existingBuildFormIDField = value;
                    this.modifiedField = true;
                }
            }
        }
        
        public int XSectionID {
            get {
                return this.xSectionIDField;
            }
            set {
                if ((this.xSectionIDField != value)) {
                    this.xSectionIDField = value;
                    this.modifiedField = true;
                }
            }
        }

        public string Name {
            get {
                return this.nameField;
            }
            set {
                // C# string != compares contents, so assigning an equal string leaves the flag
                // alone. Null to "" counts as a change.
                if ((this.nameField != value)) {
                    this.nameField = value;
                    this.modifiedField = true;
                }
            }
        }
        
        // 생성자
        public TblExistingBuildForm() {
            // Key 0 marks an unsaved object: the key-based DeleteFromDB skips it, and AddToDB
            // overwrites it with the assigned identity.
            this.existingBuildFormIDField = 0;
            this.xSectionIDField = 0;
            this.nameField = null;
            // A new object counts as unsaved, so UpdateToDB would send an UPDATE for key 0 if it
            // ran before AddToDB.
            this.modifiedField = true;
        }
        
        // DataReader에서 읽어온 값을 멤버객체에 복사하는 함수
        internal void ReadFromDB(System.Data.SqlServerCe.SqlCeDataReader reader) {
            // Fields are set directly so the setters do not raise the flag, and the flag is
            // cleared at the end. Only Name is checked for DBNull; a null key or XSectionID makes
            // its cast throw.
            existingBuildFormIDField = ((int)(reader["ExistingBuildFormID"]));
            xSectionIDField = ((int)(reader["XSectionID"]));
            nameField = reader["Name"] == System.DBNull.Value ? null : ((string)(reader["Name"]));
            modifiedField = false;
        }
        
        // Retrieve a (single) row of data from the database;
        public static TblExistingBuildForm ReadFromDB(DBConnection dbConnection, int existingBuildFormID) {
            // Returns null when no row has the given key; otherwise returns one loaded object with
            // the flag cleared.
            TblExistingBuildForm resultObject = null;
            using (System.Data.SqlServerCe.SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand()) {
                // Transaction이 설정되어있는 경우 SqlCeCommand에도 전달해줌.
                if(dbConnection.Transaction != null)
                    sqlCommand.Transaction = dbConnection.Transaction;

                // The int key is concatenated as digits: 7 yields WHERE ExistingBuildFormID = 7.
                sqlCommand.CommandText = "SELECT * FROM ExistingBuildForm WHERE ExistingBuildFormID = " + existingBuildFormID;
                using (System.Data.SqlServerCe.SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(sqlCommand)) {
                    if (reader.Read()) {
                        resultObject = new TblExistingBuildForm();
                        resultObject.ReadFromDB(reader);
                    }
                }
            }
            return resultObject;
        }
        
        /// <summary>
        /// Returns every matching row as a loaded, unmodified object, or an empty list when nothing
        /// matches.
        /// </summary>
        public static System.Collections.Generic.List<TblExistingBuildForm> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition) {
            System.Collections.Generic.List<TblExistingBuildForm> resultList = new System.Collections.Generic.List<TblExistingBuildForm>();
            using (System.Data.SqlServerCe.SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand()) {
                // Transaction이 설정되어있는 경우 SqlCeCommand에도 전달해줌.
                if(dbConnection.Transaction != null)
                    sqlCommand.Transaction = dbConnection.Transaction;

                // Both conditions are raw SQL fragments, and null means no WHERE or no ORDER BY.
                // Example: "XSectionID = 2" and "Name" give SELECT * FROM ExistingBuildForm WHERE
                // XSectionID = 2 ORDER BY Name.
                if ((searchCondition == null)) {
                    sqlCommand.CommandText = "SELECT * FROM ExistingBuildForm";
                }
                else {
                    sqlCommand.CommandText = "SELECT * FROM ExistingBuildForm WHERE " + searchCondition;
                }
                if ((orderCondition != null)) {
                    sqlCommand.CommandText = (sqlCommand.CommandText + (" ORDER BY " + orderCondition));
                }
                using (System.Data.SqlServerCe.SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(sqlCommand)) {
                    while (reader.Read()) {
                        TblExistingBuildForm resultObject = new TblExistingBuildForm();
                        resultObject.ReadFromDB(reader);
                        resultList.Add(resultObject);
                    }
                }
            }
            return resultList;
        }

        // ExistingBuildFormID 컬럼의 정수값만을 List<int> 객체에 담아서 반환하는 함수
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
                    // Keys are always sorted by ExistingBuildFormID. The DESC added below depends
                    // on ORDER BY ending both texts.
                    sqlCommand.CommandText = "SELECT ExistingBuildFormID FROM ExistingBuildForm ORDER BY ExistingBuildFormID";
                }
                else {
                    sqlCommand.CommandText = "SELECT ExistingBuildFormID FROM ExistingBuildForm WHERE " + searchCondition + " ORDER BY ExistingBuildFormID";
                }

                // desc=true 면 primary key를 역순으로 저장
                if (desc) {
                    sqlCommand.CommandText = sqlCommand.CommandText + " DESC";
                }

                // 검색 수행
                using (System.Data.SqlServerCe.SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(sqlCommand)) {
                    while (reader.Read()) {
                        // Only the key column is selected, so it is read by position.
                        primaryKeyList.Add((int)reader[0]);
                    }
                }
            }
            return primaryKeyList;
        }

        /// <summary>
        /// A null condition counts the whole table.
        /// </summary>
        public static int Count(DBConnection dbConnection, string searchCondition) {
            int resultCount = 0;
            using (System.Data.SqlServerCe.SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand()) {
                // Transaction이 설정되어있는 경우 SqlCeCommand에도 전달해줌.
                if(dbConnection.Transaction != null)
                    sqlCommand.Transaction = dbConnection.Transaction;

                if ((searchCondition == null)) {
                    sqlCommand.CommandText = "SELECT COUNT(*) FROM ExistingBuildForm";
                }
                else {
                    sqlCommand.CommandText = "SELECT COUNT(*) FROM ExistingBuildForm WHERE " + searchCondition;
                }
                // The scalar is unboxed straight to int, so the COUNT(*) result must come back as
                // an Int32.
                resultCount = ((int)(sqlCommand.ExecuteScalar()));
            }
            return resultCount;
        }
        
        public void AddToDB(DBConnection dbConnection) {
            // Wraps this object in a one-item list so single and batch inserts share a path, and
            // the new key lands on this instance.
            System.Collections.Generic.List<TblExistingBuildForm> list = new System.Collections.Generic.List<TblExistingBuildForm>(new[] { this });
            AddToDB(dbConnection, list);
        }
        
        // Insert a row of data into the database.;
        public static void AddToDB(DBConnection dbConnection, System.Collections.Generic.List<TblExistingBuildForm> list) {
            // Inserts the objects in list order through one prepared command. An empty list
            // inserts nothing. If an insert throws, the earlier objects keep their new keys.
            using (System.Data.SqlServerCe.SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand()) {
                // Transaction이 설정되어있는 경우 SqlCeCommand에도 전달해줌.
                if(dbConnection.Transaction != null)
                    sqlCommand.Transaction = dbConnection.Transaction;

                // The key column is omitted because the database assigns it.
                sqlCommand.CommandText = "INSERT INTO ExistingBuildForm (XSectionID, Name) " +
                        "VALUES (@XSectionID, @Name)";
                sqlCommand.Parameters.Clear();
                sqlCommand.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@XSectionID", System.Data.SqlDbType.Int));
                // Name is bound as NVarChar with a size of 255, and only this parameter is marked
                // nullable.
                sqlCommand.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Name", System.Data.SqlDbType.NVarChar, 255));
                sqlCommand.Parameters["@Name"].IsNullable = true;

                sqlCommand.Prepare();

                foreach(TblExistingBuildForm resultObject in list) {
                    sqlCommand.Parameters["@XSectionID"].Value = resultObject.xSectionIDField;
                    // A null Name is sent as DBNull.Value, the provider's form of a database null.
                    if (resultObject.nameField == null) {
                        sqlCommand.Parameters["@Name"].Value = System.DBNull.Value;
                    }
                    else {
                        sqlCommand.Parameters["@Name"].Value = resultObject.nameField;
                    }
                    SqlCeCommandTool.ExecuteNonQuery(sqlCommand);
                    // The new key is read right after this insert and before the next one, and the
                    // flag then clears because the object matches its row.
                    resultObject.existingBuildFormIDField = DBEngine.GetLastIndentity(dbConnection);
                    resultObject.modifiedField = false;
                }
            }
        }
        
        public void UpdateToDB(DBConnection dbConnection) {
            // Sends the UPDATE only while the flag is set; an unmodified object sends no query.
            if (modifiedField) {
                using (System.Data.SqlServerCe.SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand()) {
                    // Transaction이 설정되어있는 경우 SqlCeCommand에도 전달해줌.
                    if(dbConnection.Transaction != null)
                        sqlCommand.Transaction = dbConnection.Transaction;

                    // The key appears only in the WHERE clause, so the stored key itself is never
                    // changed here.
                    sqlCommand.CommandText = "UPDATE ExistingBuildForm SET XSectionID = @XSectionID, Name = @Name" +
                            " WHERE ExistingBuildFormID = @ExistingBuildFormID";
                    sqlCommand.Parameters.Clear();
                    sqlCommand.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@ExistingBuildFormID", System.Data.SqlDbType.Int));
                    sqlCommand.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@XSectionID", System.Data.SqlDbType.Int));
                    sqlCommand.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Name", System.Data.SqlDbType.NVarChar, 255));
                    sqlCommand.Parameters["@Name"].IsNullable = true;
                    
                    sqlCommand.Prepare();
                    
                    sqlCommand.Parameters["@ExistingBuildFormID"].Value = existingBuildFormIDField;
                    sqlCommand.Parameters["@XSectionID"].Value = xSectionIDField;
                    if ((nameField == null)) {
                        sqlCommand.Parameters["@Name"].Value = System.DBNull.Value;
                    }
                    else {
                        sqlCommand.Parameters["@Name"].Value = nameField;
                    }
                    // The flag clears only if at least one row changed. A key with no matching row
                    // leaves the flag set.
                    if ((SqlCeCommandTool.ExecuteNonQuery(sqlCommand) > 0)) {
                        this.modifiedField = false;
                    }
                }
            }
        }
        
        // 멤버객체를 데이터베이스에서 삭제 (Primary Key 기준)
        public bool DeleteFromDB(DBConnection dbConnection) {
            bool result = DeleteFromDB(dbConnection, this.existingBuildFormIDField);
            // The flag is set whatever the result, so the next UpdateToDB on this object sends its
            // UPDATE instead of skipping it.
            this.modifiedField = true;
            return result;
        }

        // Primary Key 값을 가지고 데이터베이스에 해당 객체를 삭제
        public static bool DeleteFromDB(DBConnection dbConnection, int existingBuildFormID)
        {
            // Returns true only if a row was removed. Keys of 0 or below return false without a
            // query.
            int result = 0;
            // 0보다 크지 않은 primary key (-1) 는 insert되지 않은것이므로 DB에 delete 수행하지 않음.
            if (existingBuildFormID > 0) {
                using (System.Data.SqlServerCe.SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand()) {
                    // Transaction이 설정되어있는 경우 SqlCeCommand에도 전달해줌.
                    if(dbConnection.Transaction != null)
                        sqlCommand.Transaction = dbConnection.Transaction;

                    sqlCommand.CommandText = "DELETE FROM ExistingBuildForm WHERE ExistingBuildFormID = " + existingBuildFormID;
                    result = SqlCeCommandTool.ExecuteNonQuery(sqlCommand);
                }
            }
            return result > 0;
        }

        // 조건에 따라 데이터베이스에서 삭제
        public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
        {
            // Returns the number of rows removed.
            int result = 0;
            using (System.Data.SqlServerCe.SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand()) {
                // Transaction이 설정되어있는 경우 SqlCeCommand에도 전달해줌.
                if(dbConnection.Transaction != null)
                    sqlCommand.Transaction = dbConnection.Transaction;

                // A null condition deletes every row of ExistingBuildForm. Any other condition is
                // pasted in as raw SQL after WHERE.
                if ((searchCondition == null)) {
                    sqlCommand.CommandText = "DELETE FROM ExistingBuildForm";
                }
                else {
                    sqlCommand.CommandText = "DELETE FROM ExistingBuildForm WHERE " + searchCondition;
                }
                result = SqlCeCommandTool.ExecuteNonQuery(sqlCommand);
            }
            return result;
        }
    }
}
