/*
 * Maps one row of the FormControlMeasurePnts table in a SQL Server Compact database to an object
 * and back, and adds static helpers that read, list, count, insert, update and delete rows. Each
 * instance keeps a modified flag: the property setters raise it only when a value changes,
 * ReadFromDB clears it after loading a row, AddToDB clears it once the row is stored, and
 * UpdateToDB writes only while it is raised. Each method that runs SQL builds its own command on
 * the connection's SqlConnection and joins the connection's Transaction when one is open, so work
 * inside a transaction reads and changes the same uncommitted rows. The search, count, key-list
 * and condition delete helpers place the caller's condition text directly after WHERE.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Data.Common;
using System.Collections.Generic;


namespace ObveDex.Mobile.DBManager.Tables
{
		/// <summary>
		/// TblFormControlMeasurePnts
		/// </summary>
		internal class TblFormControlMeasurePnts
			{
				#region Field

				// 更新フラグ
				private bool modifiedField;

                    // フィールド「FCMsrPntsID」
                    private int	fCMsrPntsIDField;

                    // フィールド「AlignmentID」
                    private int	alignmentIDField;

                    // フィールド「Classification」
                    private string	classificationField;

                    // フィールド「WorkName」
                    private string	workNameField = null;

                    // フィールド「Observer」
                    private string	observerField = null;

                    // フィールド「Note」
                    private string	noteField = null;

				#endregion

				#region Property

				/// <summary>
				/// 更新フラグ
				/// </summary>
				public bool Modified
					{
					// The flag is read by UpdateToDB to decide whether any SQL runs at all.
					get { return this.modifiedField; }
					// Unlike the column setters, this writes the flag with no comparison, so a
					// caller can force UpdateToDB to write or make it skip.
					set { this.modifiedField = value; }
					}
                    /// <summary>
                    /// フィールド「FCMsrPntsID」 値を取得します。
                    /// </summary>
                    public int FCMsrPntsID
                    {
                        get { return this.fCMsrPntsIDField; }
                        // The key setter is internal, so callers outside the assembly cannot
                        // change it. ReadFromDB and AddToDB write the backing field directly and
                        // so leave the flag alone.
                        internal set
                        {
                            // The flag is raised only on a real change, so assigning the current
                            // value again does not turn a freshly loaded object into one that
                            // needs an update.
                            if (this.fCMsrPntsIDField != value)
                            {
                                this.fCMsrPntsIDField = value;
                                this.modifiedField = true;
                            }
                        }
                    }
                    /// <summary>
                    /// フィールド「AlignmentID」 値を取得または設定します。
                    /// </summary>
                    public int AlignmentID
                    {
                        get { return this.alignmentIDField; }
                        set
                        {
                            // Same change-only rule as the key: for example, setting 5 over 5
                            // leaves Modified false, while setting 6 raises it.
                            if (this.alignmentIDField != value)
                            {
                                this.alignmentIDField = value;
                                this.modifiedField = true;
                            }
                        }
                    }
                    /// <summary>
                    /// フィールド「Classification」 値を取得または設定します。
                    /// </summary>
                    public string Classification
                    {
                        get { return this.classificationField; }
                        set
                        {
                            // String != compares contents, so assigning an equal but separate
                            // string does not raise the flag. Null and "" count as different, so
                            // switching between them does raise it.
                            if (this.classificationField != value)
                            {
                                this.classificationField = value;
                                this.modifiedField = true;
                            }
                        }
                    }
                    /// <summary>
                    /// フィールド「WorkName」 値を取得または設定します。
                    /// </summary>
                    public string WorkName
                    {
                        get { return this.workNameField; }
                        set
                        {
                            // Null is a valid value here; AddToDB and UpdateToDB turn it into SQL
                            // NULL.
                            if (this.workNameField != value)
                            {
                                this.workNameField = value;
                                this.modifiedField = true;
                            }
                        }
                    }
                    /// <summary>
                    /// フィールド「Observer」 値を取得または設定します。
                    /// </summary>
                    public string Observer
                    {
                        get { return this.observerField; }
                        set
                        {
                            // Null is allowed here and is stored as SQL NULL by AddToDB and
                            // UpdateToDB.
                            if (this.observerField != value)
                            {
                                this.observerField = value;
                                this.modifiedField = true;
                            }
                        }
                    }
                    /// <summary>
                    /// フィールド「Note」 値を取得または設定します。
                    /// </summary>
                    public string Note
                    {
                        get { return this.noteField; }
                        set
                        {
                            // Null is allowed here and is stored as SQL NULL by AddToDB and
                            // UpdateToDB.
                            if (this.noteField != value)
                            {
                                this.noteField = value;
                                this.modifiedField = true;
                            }
                        }
                    }
				#endregion

				#region Constructor

				/// <summary>
				/// A new object starts with key 0 and the flag raised, so it counts as unsaved
				/// until AddToDB gives it a key.
				/// </summary>
				public TblFormControlMeasurePnts()
					{
                    this.fCMsrPntsIDField = 0;
                    this.alignmentIDField = 0;
                    // Classification starts as an empty string, unlike the three optional text
                    // fields, because AddToDB and UpdateToDB pass it to its parameter with no
                    // DBNull substitution.
                    this.classificationField = "";
                    this.workNameField = null;
                    this.observerField = null;
                    this.noteField = null;
                    // If UpdateToDB is called on a new object instead of AddToDB, it targets key
                    // 0. It changes a row only if one has that key, and otherwise leaves the flag
                    // raised.
                    this.modifiedField = true;
					}

				#endregion

				#region Methods

				/// <summary>
				/// SqlCeDataReaderから、本クラスのPropertyにデータを読み込みます。(カレントレコードのみ)
				/// </summary>
				/// <param name="reader"></param>
				internal void ReadFromDB(SqlCeDataReader reader)
					{
                    // The reader must already be on a row. The three required columns are cast
                    // directly, so a DBNull in any of them throws InvalidCastException. The
                    // optional columns map DBNull to null.
                    this.fCMsrPntsIDField = (int)reader["FCMsrPntsID"];
                    this.alignmentIDField = (int)reader["AlignmentID"];
                    this.classificationField = (string)reader["Classification"];
                    this.workNameField = (reader["WorkName"] == DBNull.Value) ? null : (string)reader["WorkName"];
                    this.observerField = (reader["Observer"] == DBNull.Value) ? null : (string)reader["Observer"];
                    this.noteField = (reader["Note"] == DBNull.Value) ? null : (string)reader["Note"];
                    // The object now matches the stored row. Because the fields were written
                    // directly, the flag must be cleared here, or a reused or new instance would
                    // keep whatever value it had.
                    this.modifiedField = false;
					}

				/// <summary>
				/// データベースから、指定されたPKを持つFormControlMeasurePntsレコードを読み込み、
                    /// 本クラスの新しいインスタンスを返します。
				/// 該当レコードが存在しなかった場合はnullを返します。
				/// </summary>
				/// <param name="dbConnection"></param>
                    /// <param name="fCMsrPntsID"></param>
				/// <returns></returns>
                    public static TblFormControlMeasurePnts ReadFromDB(DBConnection dbConnection, int fCMsrPntsID)
					{
                    // Null is returned when no row has the key.
                    TblFormControlMeasurePnts results = null;
                    using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
						{
						if(dbConnection.Transaction != null)
							{
							command.Transaction = dbConnection.Transaction;
							}
                        // The key is an int, so only its digits and sign go into the SQL text.
                        command.CommandText = "SELECT * FROM FormControlMeasurePnts WHERE FCMsrPntsID = " + fCMsrPntsID.ToString();
						using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
							{
							// Only the first row is read. A key lookup is expected to match at
							// most one row.
							if(reader.Read())
								{
                                results = new TblFormControlMeasurePnts();
								results.ReadFromDB(reader);
								}
							}
						}
					return results;
					}

				/// <summary>
                    /// データベースから、指定された条件文に合致するFormControlMeasurePntsレコードのリストを返します。
				/// </summary>
				/// <param name="dbConnection"></param>
				/// <param name="searchCondition"></param>
				/// <returns></returns>
                    public static List<TblFormControlMeasurePnts> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
					{
                    // The list stays empty, not null, when nothing matches.
                    List<TblFormControlMeasurePnts> results = new List<TblFormControlMeasurePnts>();
                    using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
						{
						if(dbConnection.Transaction != null)
							{
							command.Transaction = dbConnection.Transaction;
							}
						// A null condition selects every row. Otherwise the text follows WHERE
						// unchanged, so it must be valid SQL for this table.
						if(searchCondition == null)
							{
                            command.CommandText = "SELECT * FROM FormControlMeasurePnts";
							}
						else
							{
                            command.CommandText = "SELECT * FROM FormControlMeasurePnts WHERE " + searchCondition;
							}
						// Ordering is added after the WHERE part. For example, "AlignmentID = 3"
						// with "WorkName" yields "SELECT * FROM FormControlMeasurePnts WHERE
						// AlignmentID = 3 ORDER BY WorkName".
						if (orderCondition != null)
						{
						   command.CommandText += " ORDER BY " + orderCondition;
						}
						using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
							{
							while(reader.Read())
								{
								// Each row gets its own object, loaded with the flag cleared.
								TblFormControlMeasurePnts tbl = new TblFormControlMeasurePnts();
								tbl.ReadFromDB(reader);
								results.Add(tbl);
								}
							}
						}
					return results;
					}

                /// <summary>
                /// Returns only the key column for matching rows, always ordered by key. For
                /// example, keys 5, 2 and 9 come back as 2, 5, 9, or as 9, 5, 2 when desc is true.
                /// </summary>
                public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
                {
                    List<int> results = new List<int>();
                    using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
                    {
                        if (dbConnection.Transaction != null)
                        {
                            command.Transaction = dbConnection.Transaction;
                        }
                        if (searchCondition == null)
                        {
                            command.CommandText = "SELECT FCMsrPntsID FROM FormControlMeasurePnts ORDER BY FCMsrPntsID";
                        }
                        else
                        {
                            command.CommandText = "SELECT FCMsrPntsID FROM FormControlMeasurePnts WHERE " + searchCondition + " ORDER BY FCMsrPntsID";
                        }
                        // " DESC" is appended after the trailing ORDER BY FCMsrPntsID, so it
                        // applies to the key order.
                        if (desc)
                        {
                            command.CommandText += " DESC";
                        }
                        using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
                        {
                            while (reader.Read())
                            {
                                // The key is read by position, since it is the only column
                                // selected.
                                results.Add((int)reader[0]);
                            }
                        }
                    }
                    return results;
                }

				/// <summary>
                    /// データベースから、指定された条件文に合致するFormControlMeasurePntsレコードの件数を返します。
				/// </summary>
				/// <param name="dbConnection"></param>
				/// <param name="searchCondition"></param>
				/// <returns></returns>
				public static int Count(DBConnection dbConnection, string searchCondition)
					{
					int results = 0;
                    using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
						{
						if(dbConnection.Transaction != null)
							{
							command.Transaction = dbConnection.Transaction;
							}
						// A null condition counts the whole table.
						if(searchCondition == null)
							{
                            command.CommandText = "SELECT COUNT(*) FROM FormControlMeasurePnts";
							}
						else
							{
                            command.CommandText = "SELECT COUNT(*) FROM FormControlMeasurePnts WHERE " + searchCondition;
							}
						// The scalar result is unboxed straight to int.
						results = (int)command.ExecuteScalar();
						}
					return results;
					}

				/// <summary>
				/// データベースに、現在の内容でレコードを作成します。
				/// </summary>
				/// <param name="dbConnection"></param>
				public void AddToDB(DBConnection dbConnection)
					{
					// The single object goes through the list overload, so single and batch
					// inserts share one code path. Afterwards this object holds its new key.
					List<TblFormControlMeasurePnts> list = new List<TblFormControlMeasurePnts>(1);
					list.Add(this);
					AddToDB(dbConnection, list);
					}

				/// <summary>
				/// データベースに、現在の内容でレコードを作成します。
				/// </summary>
				/// <param name="dbConnection"></param>
				public static void AddToDB(DBConnection dbConnection, List<TblFormControlMeasurePnts> list)
					{
					using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
						{
						if(dbConnection.Transaction != null)
							{
							command.Transaction = dbConnection.Transaction;
							}
                        // FCMsrPntsID is not supplied. After each row, DBEngine.GetLastIndentity
                        // is called and its result is stored as that object's key.
                        command.CommandText = "INSERT INTO FormControlMeasurePnts (AlignmentID, Classification, WorkName, Observer, Note) VALUES (@AlignmentID, @Classification, @WorkName, @Observer, @Note)";
						command.Parameters.Clear();
						command.Parameters.Add(new SqlCeParameter("@AlignmentID", SqlDbType.Int));
						// The declared sizes are 32 for Classification and 255 for the three
						// optional text columns. Only those three are marked nullable.
						command.Parameters.Add(new SqlCeParameter("@Classification", SqlDbType.NVarChar, 32));
						command.Parameters.Add(new SqlCeParameter("@WorkName", SqlDbType.NVarChar, 255));
						command.Parameters["@WorkName"].IsNullable = true;
						command.Parameters.Add(new SqlCeParameter("@Observer", SqlDbType.NVarChar, 255));
						command.Parameters["@Observer"].IsNullable = true;
						command.Parameters.Add(new SqlCeParameter("@Note", SqlDbType.NVarChar, 255));
						command.Parameters["@Note"].IsNullable = true;

						// The command is prepared once, and the loop then changes only the
						// parameter values for each row. An empty list runs no INSERT.
						command.Prepare();
						foreach(TblFormControlMeasurePnts tbl in list)
							{
							command.Parameters["@AlignmentID"].Value = tbl.alignmentIDField;
							command.Parameters["@Classification"].Value = tbl.classificationField;
							// In ADO.NET a null parameter value counts as no value supplied, so
							// SQL NULL must be given as DBNull.Value. The same pattern is repeated
							// for Observer and Note.
							if(tbl.workNameField != null)
								{
								command.Parameters["@WorkName"].Value = tbl.workNameField;
								}
							else
								{
								command.Parameters["@WorkName"].Value = DBNull.Value;
								}
							if(tbl.observerField != null)
								{
								command.Parameters["@Observer"].Value = tbl.observerField;
								}
							else
								{
								command.Parameters["@Observer"].Value = DBNull.Value;
								}
							if(tbl.noteField != null)
								{
								command.Parameters["@Note"].Value = tbl.noteField;
								}
							else
								{
								command.Parameters["@Note"].Value = DBNull.Value;
								}
                            SqlCeCommandTool.ExecuteNonQuery(command);
                            // The key and flag are updated row by row. If a later row throws, the
                            // earlier objects already hold their keys with the flag cleared, and
                            // the rest keep key 0.
                            tbl.fCMsrPntsIDField = DBEngine.GetLastIndentity(dbConnection);
							tbl.modifiedField = false;
							}
						}
					}

				/// <summary>
				/// データベースの、本インスタンスに該当するレコード（PKで検索）を現在の内容に更新します。
				/// </summary>
				/// <param name="dbConnection"></param>
				public void UpdateToDB(DBConnection dbConnection)
					{
					// An object whose flag is false costs no SQL. Note that values written
					// directly to fields by ReadFromDB or AddToDB never raise it.
					if( this.modifiedField == true )
						{
						using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
							{
							if(dbConnection.Transaction != null)
								{
								command.Transaction = dbConnection.Transaction;
								}
							command.CommandText = "UPDATE FormControlMeasurePnts SET AlignmentID = @AlignmentID, Classification = @Classification, WorkName = @WorkName, Observer = @Observer, Note = @Note WHERE FCMsrPntsID = @FCMsrPntsID";
							command.Parameters.Clear();
							command.Parameters.Add(new SqlCeParameter("@FCMsrPntsID", SqlDbType.Int));
							command.Parameters.Add(new SqlCeParameter("@AlignmentID", SqlDbType.Int));
							command.Parameters.Add(new SqlCeParameter("@Classification", SqlDbType.NVarChar, 32));
							command.Parameters.Add(new SqlCeParameter("@WorkName", SqlDbType.NVarChar, 255));
							command.Parameters["@WorkName"].IsNullable = true;
							command.Parameters.Add(new SqlCeParameter("@Observer", SqlDbType.NVarChar, 255));
							command.Parameters["@Observer"].IsNullable = true;
							command.Parameters.Add(new SqlCeParameter("@Note", SqlDbType.NVarChar, 255));
							command.Parameters["@Note"].IsNullable = true;

							command.Prepare();
							// The stored key picks the row. All five data columns are written,
							// whichever of them changed.
							command.Parameters["@FCMsrPntsID"].Value = fCMsrPntsIDField;
							command.Parameters["@AlignmentID"].Value = alignmentIDField;
							command.Parameters["@Classification"].Value = classificationField;
							if(workNameField != null)
								{
								command.Parameters["@WorkName"].Value = workNameField;
								}
							else
								{
								command.Parameters["@WorkName"].Value = DBNull.Value;
								}
							if(observerField != null)
								{
								command.Parameters["@Observer"].Value = observerField;
								}
							else
								{
								command.Parameters["@Observer"].Value = DBNull.Value;
								}
							if(noteField != null)
								{
								command.Parameters["@Note"].Value = noteField;
								}
							else
								{
								command.Parameters["@Note"].Value = DBNull.Value;
								}
							// The flag is cleared only when a row was actually updated. When the
							// key matches nothing, the flag stays raised so a later call tries
							// again.
							if( SqlCeCommandTool.ExecuteNonQuery(command) > 0 )
								{
								this.modifiedField = false;
								}
							}
						}
					}

				/// <summary>
                    /// データベースから、本インスタンスに該当するFormControlMeasurePntsレコード（PKで検索）を削除します。
				/// </summary>
				/// <param name="dbConnection"></param>
				/// <returns></returns>
				public bool DeleteFromDB(DBConnection dbConnection)
					{
                    // The flag is raised whatever the result, and the key is kept, so the object
                    // counts as unsaved again.
                    bool result = DeleteFromDB(dbConnection, this.fCMsrPntsIDField);
					this.modifiedField = true;
					return result;
					}

				/// <summary>
                    /// データベースから、本インスタンスに該当するFormControlMeasurePntsレコード（指定PKで検索）を削除します。
				/// </summary>
				/// <param name="dbConnection"></param>
                    /// <param name="fCMsrPntsID"></param>
				/// <returns></returns>
                    public static bool DeleteFromDB(DBConnection dbConnection, int fCMsrPntsID)
					{
					int result = 0;
					// Keys of zero or below skip the database and return false. For example, a new
					// object with key 0 is reported as not deleted.
					if( fCMsrPntsID > 0 )
						{
						using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
							{
							if(dbConnection.Transaction != null)
								{
								command.Transaction = dbConnection.Transaction;
								}
                            command.CommandText = "DELETE FROM FormControlMeasurePnts WHERE FCMsrPntsID = " + fCMsrPntsID.ToString();
							result = SqlCeCommandTool.ExecuteNonQuery(command);
							}
						}
					// Returns true when at least one row was removed.
					return (result > 0) ? true : false;
					}

				/// <summary>
                    /// データベースから、指定された条件文に合致するFormControlMeasurePntsレコードを削除し、削除件数を返します。
				/// </summary>
				/// <param name="dbConnection"></param>
				/// <param name="searchCondition"></param>
				/// <returns></returns>
				public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
					{
					int result = 0;
                    using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
						{
						if(dbConnection.Transaction != null)
							{
							command.Transaction = dbConnection.Transaction;
							}
						// A null condition deletes every row in the table. The returned count is
						// the number of rows affected.
						if(searchCondition == null)
							{
                            command.CommandText = "DELETE FROM FormControlMeasurePnts";
							}
						else
							{
                            command.CommandText = "DELETE FROM FormControlMeasurePnts WHERE " + searchCondition;
							}
						result = SqlCeCommandTool.ExecuteNonQuery(command);
						}
					return result;
					}
				#endregion

			}
}
