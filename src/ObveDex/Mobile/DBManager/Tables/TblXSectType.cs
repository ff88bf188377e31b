/*
 * Loads, counts, inserts, updates and deletes rows of the XSectType table, each row held as one
 * object with its XSectionsID, Name and Number. Property setters raise a modified flag only on a
 * real change. Loading or inserting clears it, and UpdateToDB writes only while it is set. Every
 * command joins the connection's open transaction if there is one, so several calls can be
 * committed or rolled back together. Inserts read back the generated XSectTypeID, which later
 * updates and instance deletes use to find the row. Besides whole rows, callers can fetch just the
 * sorted primary keys or a row count for a condition.
 */
namespace ObveDex.Mobile.DBManager.Tables {
	using System.Collections.Generic;
	using System.Data;
	using System.Data.SqlServerCe;

	internal class TblXSectType {
		/// <summary>変更フラグ</summary>
		private bool modifiedField;
		/// <summary>種類ID</summary>
		private int xsectTypeIDField;
		/// <summary>設計資料ID</summary>
		private int xsectionsIDField;
		/// <summary>名称</summary>
		private string nameField;
		/// <summary>並び順</summary>
		private int numberField;


		/// <summary>
		/// Get or set the modified flag; true when a value has been changed.
		/// </summary>
		public bool Modified {
			get { return this.modifiedField; }
			set { this.modifiedField = value; }
		}


		/// <summary>種類ID</summary>
		/// <remarks />
		public int XSectTypeID {
			get {
				return this.xsectTypeIDField;
			}
			// The ID setters are internal, so only code in this assembly can change which row the
			// object refers to.
			internal set {
				if ((this.xsectTypeIDField != value)) {
					this.xsectTypeIDField = value;
					this.modifiedField = true;
				}
			}
		}

		/// <summary>設計資料ID</summary>
		/// <remarks />
		public int XSectionsID {
			get {
				return this.xsectionsIDField;
			}
			internal set {
				if ((this.xsectionsIDField != value)) {
					this.xsectionsIDField = value;
					this.modifiedField = true;
				}
			}
		}

		/// <summary>名称</summary>
		/// <remarks />
		public string Name {
			get {
				return this.nameField;
			}
			set {
				// String inequality compares contents, so assigning an equal string does not mark
				// the object modified.
				if ((this.nameField != value)) {
					this.nameField = value;
					this.modifiedField = true;
				}
			}
		}

		/// <summary>並び順</summary>
		/// <remarks />
		public int Number {
			get {
				return this.numberField;
			}
			set {
				// Re-setting the same Number leaves the flag as it was.
				if ((this.numberField != value)) {
					this.numberField = value;
					this.modifiedField = true;
				}
			}
		}

		/// <summary>コンストラクタ</summary>
		/// <remarks />
		public TblXSectType()
		{
			xsectTypeIDField = 0;
			xsectionsIDField = 0;
			nameField = "";
			numberField = 0;
			// A new object counts as modified with both IDs 0, since no row holds it yet.
			modifiedField = true;
		}

		/// <summary>・データベースからの読み込み</summary>
		/// <param name="reader">SqlCeDataReader</param>
		/// <remarks />
		internal void ReadFromDB(SqlCeDataReader reader)
		{
			// Each column is cast directly, so none of these four may be DBNull, or the cast
			// throws InvalidCastException.
			this.xsectTypeIDField = ((int)(reader["XSectTypeID"]));
			this.xsectionsIDField = ((int)(reader["XSectionsID"]));
			this.nameField = ((string)(reader["Name"]));
			this.numberField = ((int)(reader["Number"]));
			// Cleared after all fields are copied, when the object matches the stored row.
			this.modifiedField = false;
		}

		/// <summary>・データベースからの読み込み</summary>
		/// <param name="dbConnection">DBConnection</param>
		/// <param name="xsectTypeID">種類ID</param>
		/// <returns>TblXSectType</returns>
		/// <remarks />
		public static TblXSectType ReadFromDB(DBConnection dbConnection, int xsectTypeID)
		{
			TblXSectType tblXSectType = null;
			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand()) {
				if ((dbConnection.Transaction != null)) {
					command.Transaction = dbConnection.Transaction;
				}
				// Only the first matching row is read; null is returned when no row has this ID.
				command.CommandText = "SELECT * FROM XSectType WHERE XSectTypeID = " + xsectTypeID.ToString();
				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command)) {
					if (reader.Read()) {
						tblXSectType = new TblXSectType();
						tblXSectType.ReadFromDB(reader);
					}
				}
			}
			return tblXSectType;
		}

		/// <summary>・データベースからの検索</summary>
		/// <param name="dbConnection">DBConnection</param>
		/// <param name="searchCondition">検索する条件</param>
		/// <param name="orderCondition">検索する順番</param>
		/// <returns>List<TblXSectType></returns>
		/// <remarks />
		public static List<TblXSectType> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
		{
			List<TblXSectType> tblXSectTypeList = new List<TblXSectType>();
			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand()) {
				if ((dbConnection.Transaction != null)) {
					command.Transaction = dbConnection.Transaction;
				}
				// A null condition selects all rows; otherwise, e.g. "XSectionsID = 5" with order
				// "Number" gives SELECT * FROM XSectType WHERE XSectionsID = 5 ORDER BY Number.
				if ((searchCondition == null)) {
					command.CommandText = "SELECT * FROM XSectType";
				} else {
					command.CommandText = "SELECT * FROM XSectType WHERE " + searchCondition;
				}
				if ((orderCondition != null)) {
					command.CommandText = command.CommandText + " ORDER BY " + orderCondition;
				}
				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command)) {
					// Every row becomes a new unmodified object; no rows gives an empty list, not
					// null.
					while (reader.Read()) {
						TblXSectType tblXSectType = new TblXSectType();
						tblXSectType.ReadFromDB(reader);
						tblXSectTypeList.Add(tblXSectType);
					}
				}
			}
			return tblXSectTypeList;
		}

        /// <summary>・プライマリキーのリストをデータベースから検索</summary>
		/// <param name="dbConnection">DBConnection</param>
		/// <returns>List<int></returns>
		/// <remarks />
		public static List<int> GetPrimarykeyList( DBConnection dbConnection, string searchCondition, bool desc )
		{
			// Reads only the ID column, always ordered by XSectTypeID, e.g. stored IDs 3, 1, 2
			// give [1, 2, 3], or [3, 2, 1] when desc is true.
			List<int> primarykeyList = new List<int>();
			using( SqlCeCommand command = dbConnection.SqlConnection.CreateCommand() ) {
				if( dbConnection.Transaction != null ) {
					command.Transaction = dbConnection.Transaction;
				}
				if( searchCondition == null ) {
					command.CommandText = "SELECT XSectTypeID FROM XSectType ORDER BY XSectTypeID";
				}
				else {
					command.CommandText = "SELECT XSectTypeID FROM XSectType WHERE " + searchCondition + " ORDER BY XSectTypeID";
				}
				if( desc ) {
					// DESC is appended to the end of the text, after ORDER BY XSectTypeID, so it
					// reverses the key order and never touches the condition.
					command.CommandText += " DESC";
				}
				using( SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader( command ) ) {
					while( reader.Read() ) {
						// Column 0 is the only selected column, XSectTypeID.
						primarykeyList.Add( (int)reader[0] );
					}
				}
			}
			return primarykeyList;
		}

		/// <summary>・データベースのレコード数取得</summary>
		/// <param name="dbConnection">DBConnection</param>
		/// <param name="searchCondition">検索する条件</param>
		/// <returns>Int</returns>
		/// <remarks />
		public static int Count( DBConnection dbConnection, string searchCondition )
		{
			int count = 0;
			using                  ( SqlCeCommand command = dbConnection.SqlConnection.CreateCommand() ) {
				if              ( dbConnection.Transaction != null ) {
					command.Transaction = dbConnection.Transaction;
				}
				// A null condition counts every row in the table.
				if                  ( searchCondition == null ) {
					command.CommandText = "SELECT COUNT(*) FROM XSectType";
				}
				else {
					command.CommandText = "SELECT COUNT(*) FROM XSectType WHERE " + searchCondition;
				}
				// COUNT(*) yields one scalar, which is 0 when no row matches.
				count = (int)command.ExecuteScalar();
			}
			return count;
		}

		/// <summary>・データベースへの書き込み</summary>
		/// <param name="dbConnection">DBConnection</param>
		/// <remarks />
		public void AddToDB(DBConnection dbConnection)
		{
			// Wraps this instance in a one-element list so single and batch inserts share one code
			// path.
			List<TblXSectType> tblXSectTypeList = new List<TblXSectType>( 1 );
			tblXSectTypeList.Add( this );
			AddToDB( dbConnection, tblXSectTypeList );
		}

		/// <summary>・データベースへの書き込み</summary>
		/// <param name="dbConnection">DBConnection</param>
		/// <param name="list">TblXSectTypeクラスの配列</param>
		/// <remarks />
		public static void AddToDB( DBConnection dbConnection, List<TblXSectType> list )
		{
			using                  ( SqlCeCommand command = dbConnection.SqlConnection.CreateCommand() ) {
				if              ( dbConnection.Transaction != null ) {
					command.Transaction = dbConnection.Transaction;
				}
				// XSectTypeID is omitted because the table generates it and it is read back after
				// each insert.
				command.CommandText = "INSERT INTO XSectType (XSectionsID, Name, Number) VALUES (@XSectionsID, @Name, @Number)";
				command.Parameters.Clear();
				command.Parameters.Add( new SqlCeParameter( "@XSectionsID", SqlDbType.Int ) );
				command.Parameters.Add( new SqlCeParameter( "@Name", SqlDbType.NVarChar, 255 ) );
				command.Parameters.Add( new SqlCeParameter( "@Number", SqlDbType.Int ) );
				// Prepared once with fixed types, then reused for each item with only the values
				// changed.
				command.Prepare();
				foreach                  ( TblXSectType tblXSectType in list ) {
					command.Parameters["@XSectionsID"].Value = tblXSectType.xsectionsIDField;
					command.Parameters["@Name"].Value = tblXSectType.nameField;
					command.Parameters["@Number"].Value = tblXSectType.numberField;
					SqlCeCommandTool.ExecuteNonQuery( command );
					// Read right after each insert, so the ID belongs to this item's row rather
					// than the next one's, and later updates or deletes through this object hit
					// that row.
					tblXSectType.xsectTypeIDField = DBEngine.GetLastIndentity( dbConnection );
					// Cleared only once this item is stored; an exception ends the loop and leaves
					// later items with their previous ID and flag.
					tblXSectType.modifiedField = false;
				}
			}
		}

		/// <summary>・データベースの更新</summary>
		/// <param name="dbConnection">DBConnection</param>
		/// <remarks />
		public void UpdateToDB( DBConnection dbConnection )
		{
			// An unmodified object causes no database access.
			if          ( modifiedField ) {
				using                      ( SqlCeCommand command = dbConnection.SqlConnection.CreateCommand() ) {
					if                  ( dbConnection.Transaction != null ) {
						command.Transaction = dbConnection.Transaction;
					}
					// XSectionsID is written as well, so a change made through its internal setter
					// is stored with the rest.
					command.CommandText = "UPDATE XSectType SET XSectionsID = @XSectionsID, Name = @Name, Number = @Number WHERE XSectTypeID = @XSectTypeID";
					command.Parameters.Clear();
					command.Parameters.Add( new SqlCeParameter( "@XSectTypeID", SqlDbType.Int ) );
					command.Parameters.Add( new SqlCeParameter( "@XSectionsID", SqlDbType.Int ) );
					command.Parameters.Add( new SqlCeParameter( "@Name", SqlDbType.NVarChar, 255 ) );
					command.Parameters.Add( new SqlCeParameter( "@Number", SqlDbType.Int ) );
					command.Prepare();
					command.Parameters["@XSectTypeID"].Value = xsectTypeIDField;
					command.Parameters["@XSectionsID"].Value = xsectionsIDField;
					command.Parameters["@Name"].Value = nameField;
					command.Parameters["@Number"].Value = numberField;
					// The flag is cleared only when a row was affected; with no row for this ID,
					// e.g. 0 on an object never inserted, it stays set.
					if              ( SqlCeCommandTool.ExecuteNonQuery( command ) > 0 ) {
						modifiedField = false;
					}
				}
			}
		}

		/// <summary>・データベースからの削除</summary>
		/// <param name="dbConnection">DBConnection</param>
		/// <returns>bool</returns>
		/// <remarks />
		public bool DeleteFromDB( DBConnection dbConnection )
		{
			bool result = DeleteFromDB( dbConnection, xsectTypeIDField );
			// Set whatever the result, since the object no longer matches a stored row; the ID
			// field keeps its old value.
			modifiedField = true;
			return result;
		}

		/// <summary>・データベースからの削除   </summary>
		/// <param name="dbConnection">DBConnection</param>
		/// <param name="xsectTypeID">種類ID</param>
		/// <returns>bool</returns>
		/// <remarks />
		public static bool DeleteFromDB( DBConnection dbConnection, int xsectTypeID )
		{
			int result = 0;
			// IDs of 0 or below skip the command and return false, e.g. for an object never added.
			if             ( xsectTypeID > 0 ) {
				using                     ( SqlCeCommand command = dbConnection.SqlConnection.CreateCommand() ) {
					if                 ( dbConnection.Transaction != null ) {
						command.Transaction = dbConnection.Transaction;
					}
					command.CommandText = "DELETE FROM XSectType WHERE XSectTypeID = " + xsectTypeID.ToString();
					result = SqlCeCommandTool.ExecuteNonQuery( command );
				}
			}
			// True when at least one row was deleted.
			return ( result > 0 );
		}

		/// <summary>・データベースからの削除</summary>
		/// <param name="dbConnection">DBConnection</param>
		/// <param name="searchCondition">削除する条件</param>
		/// <returns>int</returns>
		/// <remarks />
		public static int DeleteFromDB( DBConnection dbConnection, string searchCondition )
		{
			int result = 0;
			using                  ( SqlCeCommand command = dbConnection.SqlConnection.CreateCommand() ) {
				if              ( dbConnection.Transaction != null ) {
					command.Transaction = dbConnection.Transaction;
				}
				// A null condition deletes every row of the table; the return value is the number
				// of rows removed.
				if                  ( searchCondition == null ) {
					command.CommandText = "DELETE FROM XSectType";
				}
				else {
					command.CommandText = "DELETE FROM XSectType WHERE " + searchCondition;
				}
				result = SqlCeCommandTool.ExecuteNonQuery( command );
			}
			return result;
		}
	}
}
