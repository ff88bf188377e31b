/*
 * Maps rows of the DesignFileInfo table to in-memory objects and writes them back through SQL
 * Server Compact commands. Each object keeps a modified flag. The property setters raise it only
 * when a value actually changes, reads and inserts clear it, and UpdateToDB skips the database
 * while it is false. Every command joins the connection's open transaction when there is one, so a
 * caller can group reads, inserts, updates and deletes and commit or roll them back together. New
 * rows get their ID from the database during AddToDB, and that ID is what the instance update and
 * delete later target.
 */
namespace ObveDex.Mobile.DBManager.Tables {
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.SqlServerCe;

	/// <summary>
	/// One instance mirrors one DesignFileInfo row; DesignFileInfoID stays 0 until the object is
	/// loaded or inserted.
	/// </summary>
	internal class TblDesignFileInfo {
		/// <summary>変更フラグ</summary>
		private bool modifiedField;
		/// <summary>設計ファイル情報ID</summary>
		private int designFileInfoIDField;
		/// <summary>作成日</summary>
		private DateTime createDateField;
		/// <summary>変更日</summary>
		private DateTime? changeDateField;
		/// <summary>備考</summary>
		private string noteField;


		/// <summary>
		/// Get or set the modified flag; true when a value has been changed.
		/// </summary>
		public bool Modified {
			get { return this.modifiedField; }
			set { this.modifiedField = value; }
		}


		/// <summary>設計ファイル情報ID</summary>
		/// <remarks />
		public int DesignFileInfoID {
			get {
				return this.designFileInfoIDField;
			}
			set {
				// Assigning the value already held leaves Modified untouched, so re-setting
				// unchanged data does not cause an UPDATE.
				if ((this.designFileInfoIDField != value)) {
					this.designFileInfoIDField = value;
					this.modifiedField = true;
				}
			}
		}

		/// <summary>作成日</summary>
		/// <remarks />
		public DateTime CreateDate {
			get {
				return this.createDateField;
			}
			set {
				if ((this.createDateField != value)) {
					this.createDateField = value;
					this.modifiedField = true;
				}
			}
		}

		/// <summary>変更日</summary>
		/// <remarks />
		public DateTime? ChangeDate {
			get {
				return this.changeDateField;
			}
			set {
				// Nullable comparison counts null against null as equal and null against a date as
				// different, so clearing a date marks the object modified.
				if ((this.changeDateField != value)) {
					this.changeDateField = value;
					this.modifiedField = true;
				}
			}
		}

		/// <summary>備考</summary>
		/// <remarks />
		public string Note {
			get {
				return this.noteField;
			}
			set {
				// String inequality compares contents, so assigning an equal but separate string
				// does not raise the flag.
				if ((this.noteField != value)) {
					this.noteField = value;
					this.modifiedField = true;
				}
			}
		}

		/// <summary>コンストラクタ</summary>
		/// <remarks />
		public TblDesignFileInfo()
		{
			designFileInfoIDField = 0;
			createDateField = DateTime.MinValue;
			changeDateField = null;
			noteField = string.Empty;
			// A fresh object starts as modified because nothing of it is stored yet; ID 0 means it
			// has no row.
			modifiedField = true;
		}

		/// <summary>・データベースからの読み込み</summary>
		/// <param name="reader">SqlCeDataReader</param>
		/// <remarks />
		internal void ReadFromDB(SqlCeDataReader reader)
		{
			// Values are cast directly, so the reader must hold these columns, and every one
			// except ChangeDate must be non-null or the cast throws InvalidCastException.
			this.designFileInfoIDField = ((int)(reader["DesignFileInfoID"]));
			this.createDateField = ((DateTime)(reader["CreateDate"]));
			if ((reader["ChangeDate"] != DBNull.Value)) {
				this.changeDateField = ((DateTime)(reader["ChangeDate"]));
			} else {
				this.changeDateField = null;
			}
			this.noteField = ((string)(reader["Note"]));
			// Cleared only after all fields are copied, when the object matches the stored row.
			this.modifiedField = false;
		}

		/// <summary>・データベースからの読み込み</summary>
		/// <param name="dbConnection">DBConnection</param>
		/// <param name="DesignFileInfotID">設計ファイル情報ID</param>
		/// <returns>TblDesignFileInfo</returns>
		/// <remarks />
		public static TblDesignFileInfo ReadFromDB(DBConnection dbConnection, int DesignFileInfotID)
		{
			TblDesignFileInfo tblDesignFileInfo = null;
			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand()) {
				// Joins the connection's open transaction, if any, so this read belongs to the
				// same unit of work as the caller's other commands.
				if ((dbConnection.Transaction != null)) {
					command.Transaction = dbConnection.Transaction;
				}
				// Only the first matching row is read, and null is returned when no row has this
				// ID.
				command.CommandText = "SELECT * FROM DesignFileInfo WHERE DesignFileInfoID = " + DesignFileInfotID.ToString();
				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command)) {
					if (reader.Read()) {
						tblDesignFileInfo = new TblDesignFileInfo();
						tblDesignFileInfo.ReadFromDB(reader);
					}
				}
			}
			return tblDesignFileInfo;
		}

		/// <summary>・データベースからの検索</summary>
		/// <param name="dbConnection">DBConnection</param>
		/// <param name="searchCondition">検索する条件</param>
		/// <param name="orderCondition">検索する順番</param>
		/// <returns>List<TblDesignFileInfo></returns>
		/// <remarks />
		public static List<TblDesignFileInfo> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
		{
			List<TblDesignFileInfo> tblDesignFileInfoList = new List<TblDesignFileInfo>();
			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand()) {
				if ((dbConnection.Transaction != null)) {
					command.Transaction = dbConnection.Transaction;
				}
				// A null condition selects every row; otherwise the text follows WHERE as given,
				// e.g. "Note = 'a'" with order "CreateDate DESC" gives SELECT * FROM
				// DesignFileInfo WHERE Note = 'a' ORDER BY CreateDate DESC.
				if ((searchCondition == null)) {
					command.CommandText = "SELECT * FROM DesignFileInfo";
				} else {
					command.CommandText = "SELECT * FROM DesignFileInfo WHERE " + searchCondition;
				}
				if ((orderCondition != null)) {
					command.CommandText = command.CommandText + " ORDER BY " + orderCondition;
				}
				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command)) {
					// Each row becomes a new unmodified object; with no rows the result is an
					// empty list, never null.
					while (reader.Read()) {
						TblDesignFileInfo tblDesignFileInfo = new TblDesignFileInfo();
						tblDesignFileInfo.ReadFromDB(reader);
						tblDesignFileInfoList.Add(tblDesignFileInfo);
					}
				}
			}
			return tblDesignFileInfoList;
		}

		/// <summary>・データベースへの書き込み</summary>
		/// <param name="dbConnection">DBConnection</param>
		/// <remarks />
		public void AddToDB(DBConnection dbConnection)
		{
			// Wraps this instance in a one-element list so single and batch inserts share one code
			// path.
			List<TblDesignFileInfo> tblDesignFileInfoList = new List<TblDesignFileInfo>( 1 );
			tblDesignFileInfoList.Add( this );
			AddToDB( dbConnection, tblDesignFileInfoList );
		}

		/// <summary>・データベースへの書き込み</summary>
		/// <param name="dbConnection">DBConnection</param>
		/// <param name="list">TblDesignFileInfoクラスの配列</param>
		/// <remarks />
		public static void AddToDB( DBConnection dbConnection, List<TblDesignFileInfo> list )
		{
			using ( SqlCeCommand command = dbConnection.SqlConnection.CreateCommand() ) {
				if ( dbConnection.Transaction != null ) {
					command.Transaction = dbConnection.Transaction;
				}
				// DesignFileInfoID is left out because the table generates it and it is read back
				// after each insert.
				command.CommandText = "INSERT INTO DesignFileInfo (CreateDate, ChangeDate, Note) VALUES (@CreateDate, @ChangeDate, @Note)";
				command.Parameters.Clear();
				command.Parameters.Add( new SqlCeParameter( "@CreateDate", SqlDbType.DateTime ) );
				command.Parameters.Add( new SqlCeParameter( "@ChangeDate", SqlDbType.DateTime ) );
				command.Parameters["@ChangeDate"].IsNullable = true;
				command.Parameters.Add( new SqlCeParameter( "@Note", SqlDbType.NVarChar, 255 ) );
				// Prepared once with fixed parameter types, then reused for every list item with
				// only the values changed.
				command.Prepare();
				foreach ( TblDesignFileInfo tblDesignFileInfo in list ) {
					command.Parameters["@CreateDate"].Value = tblDesignFileInfo.createDateField;
					// A null ChangeDate is sent as DBNull.Value so that SQL NULL is stored.
					if ( tblDesignFileInfo.changeDateField.HasValue ) {
						command.Parameters["@ChangeDate"].Value = tblDesignFileInfo.changeDateField;
					}
					else {
						command.Parameters["@ChangeDate"].Value = DBNull.Value;
					}
					command.Parameters["@Note"].Value = tblDesignFileInfo.noteField;
					SqlCeCommandTool.ExecuteNonQuery( command );
					// The generated ID is read back, so that deleting or updating through this
					// object affects the inserted row.
					tblDesignFileInfo.designFileInfoIDField = DBEngine.GetLastIndentity( dbConnection );
					// The flag is cleared only after this item's insert succeeded; an exception
					// ends the loop, and later items keep their previous ID and flag.
					tblDesignFileInfo.modifiedField = false;
				}
			}
		}

		/// <summary>・データベースの更新</summary>
		/// <param name="dbConnection">DBConnection</param>
		/// <remarks />
		public void UpdateToDB( DBConnection dbConnection )
		{
			// An unmodified object causes no database access at all.
			if ( modifiedField ) {
				using ( SqlCeCommand command = dbConnection.SqlConnection.CreateCommand() ) {
					if ( dbConnection.Transaction != null ) {
						command.Transaction = dbConnection.Transaction;
					}
					command.CommandText = "UPDATE DesignFileInfo SET CreateDate = @CreateDate, ChangeDate = @ChangeDate, Note = @Note WHERE DesignFileInfoID = @DesignFileInfoID";
					command.Parameters.Clear();
					command.Parameters.Add( new SqlCeParameter( "@DesignFileInfoID", SqlDbType.Int ) );
					command.Parameters.Add( new SqlCeParameter( "@CreateDate", SqlDbType.DateTime ) );
					command.Parameters.Add( new SqlCeParameter( "@ChangeDate", SqlDbType.DateTime ) );
					command.Parameters["@ChangeDate"].IsNullable = true;
					command.Parameters.Add( new SqlCeParameter( "@Note", SqlDbType.NVarChar, 255 ) );
					command.Prepare();
					command.Parameters["@DesignFileInfoID"].Value = designFileInfoIDField;
					command.Parameters["@CreateDate"].Value = createDateField;
					if ( changeDateField.HasValue ) {
						command.Parameters["@ChangeDate"].Value = changeDateField;
					}
					else {
						command.Parameters["@ChangeDate"].Value = DBNull.Value;
					}
					command.Parameters["@Note"].Value = noteField;
					// The flag is cleared only when a row was affected; if no row has this ID,
					// e.g. 0 on an object never inserted, it stays set.
					if ( SqlCeCommandTool.ExecuteNonQuery( command ) > 0 ) {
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
			bool result = DeleteFromDB( dbConnection, designFileInfoIDField );
			// Set whatever the delete's outcome, since the object no longer matches a stored row;
			// the ID field keeps its old value.
			modifiedField = true;
			return result;
		}

		/// <summary>・データベースからの削除</summary>
		/// <param name="dbConnection">DBConnection</param>
		/// <param name="DesignFileInfoID">設計ファイル情報ID</param>
		/// <returns>bool</returns>
		/// <remarks />
		public static bool DeleteFromDB( DBConnection dbConnection, int DesignFileInfoID )
		{
			int result = 0;
			// IDs of 0 or below skip the command and give false, e.g. for a new object not yet
			// added.
			if ( DesignFileInfoID > 0 ) {
				using ( SqlCeCommand command = dbConnection.SqlConnection.CreateCommand() ) {
					if ( dbConnection.Transaction != null ) {
						command.Transaction = dbConnection.Transaction;
					}
					command.CommandText = "DELETE FROM DesignFileInfo WHERE DesignFileInfoID = " + DesignFileInfoID.ToString();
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
			using ( SqlCeCommand command = dbConnection.SqlConnection.CreateCommand() ) {
				if ( dbConnection.Transaction != null ) {
					command.Transaction = dbConnection.Transaction;
				}
				// A null condition deletes every row of the table; the return value is the number
				// of rows removed.
				if ( searchCondition == null ) {
					command.CommandText = "DELETE FROM DesignFileInfo";
				}
				else {
					command.CommandText = "DELETE FROM DesignFileInfo WHERE " + searchCondition;
				}
				result = SqlCeCommandTool.ExecuteNonQuery( command );
			}
			return result;
		}
	}
}
