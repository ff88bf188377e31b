/*
 * Pairs each build-form row (TblBuildForm) with its template (DbBuildFormTemplate) so one object
 * exposes the form's own fields plus the template's ID, group ID, number and name. Loading by ID
 * fetches the form row and then its template by the row's TemplateID, and succeeds only if both
 * exist; list searches instead join the two tables in one SQL query and fill both objects from the
 * same reader row, choosing the column list by database version. Deletion can cascade: a template
 * delete removes its build forms and template points, and each build-form delete removes its
 * target points, control targets and composed points before its own row. New templates are
 * numbered one past the highest number in their group.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.DBManager
{
    #region 構築物情報クラス
    /// <summary>
    /// 構築物情報クラス
    /// </summary>
    public class DbBuildForm
    {
        #region フィールド定義
        /// <summary>
        /// テーブルの情報クラス
        /// </summary>
        private TblBuildForm tblBuildFormField = null;
        /// <summary>
        /// 構築物テンプレートの情報クラス
        /// </summary>
        private DbBuildFormTemplate dbTemplateField = null;
        #endregion

        #region プロパティ定義
        /// <summary>
        /// 構築物のIDを読み書きする
        /// </summary>
		public int BuildFormID
        {
            get { return this.tblBuildFormField.BuildFormID; }
            // The setter is internal, so code outside the assembly can only read the ID held by
            // the form row.
            internal set { this.tblBuildFormField.BuildFormID = value; }
        }
        /// <summary>
        /// 横断曲線のIDを読み書きする
        /// </summary>
		public int XSectionID
        {
            get { return this.tblBuildFormField.XSectionID; }
            set { this.tblBuildFormField.XSectionID = value; }
        }
        /// <summary>
        /// 構築物の状態を読み書きする
        /// </summary>
		public int Attributes
        {
            get { return this.tblBuildFormField.Attributes; }
            set { this.tblBuildFormField.Attributes = value; }
        }
        /// <summary>
        /// 構築状態を読み書きする 
        /// </summary>
        public int Status
		{
			get { return this.tblBuildFormField.Status; }
			set { this.tblBuildFormField.Status = value; }
		}

        /// <summary>
		/// 横断区分を読み書きする。
		/// </summary>
		public int XSectTypeID
		{
			get { return this.tblBuildFormField.XSectTypeID; }
			set { this.tblBuildFormField.XSectTypeID = value; }
		}

        /// <summary>
        /// 構築物テンプレートを読み書きする
        /// </summary>
		public DbBuildFormTemplate Template
        {
            get { return this.dbTemplateField; }
            set
            {
                // Stores the template and copies its TemplateID onto the form row, so a later
                // AddToDB or UpdateToDB writes the link to the chosen template.
                this.dbTemplateField = value;
				
				// テンプレートIDも設定する
                this.tblBuildFormField.TemplateID = dbTemplateField.TemplateID;
            }
        }
        /// <summary>
        /// テンプレートIDを読み込む
        /// </summary>
        public int TemplateID
        {
            // Read from the held template, not from the form row's own TemplateID; the two agree
            // after the Template setter or a load, while a form made by the default constructor
            // reports the default-constructed template's ID.
            get { return this.dbTemplateField.TemplateID; }
        }
		/// <summary>
		/// XsecionseIDを読み込む
		/// </summary>
		public int XSectionsID
		{
			// XSectionsID, Number and Name likewise come from the held template and have no
			// setters here; changing them means editing the template object itself.
			get { return this.dbTemplateField.XSectionsID; }
		}
		/// <summary>
		/// 区分を読み込む
		/// </summary>
		public int Number
		{
			get { return this.dbTemplateField.Number; }
		}
        /// <summary>
        /// 名称を読み込む
        /// </summary>
		public string Name
        {
            get { return this.dbTemplateField.Name; }
        }

        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DbBuildForm()
        {
            // Both parts are created so every property, including the template passthroughs, has
            // an object to read.
            this.dbTemplateField = new DbBuildFormTemplate();
            this.tblBuildFormField = new TblBuildForm();
        }

        /// <summary>
        /// データベースから取得したテーブル情報を指定して初期化する。
        /// </summary>
        /// <param name="dbTemplate">テンプレート情報</param>
        /// <param name="tblBuildForm">テーブル情報</param>
        internal DbBuildForm(DbBuildFormTemplate dbTemplate, TblBuildForm tblBuildForm)
        {
            // Adopts both objects as given; this constructor does not compare the row's TemplateID
            // with the template's.
            this.dbTemplateField = dbTemplate;
            this.tblBuildFormField = tblBuildForm;
        }

        /// <summary>
        /// データベースから構築物情報を取得する。
        /// </summary>
        /// <param name="dbConnection">データベース接続管理クラス</param>
        /// <param name="id">ID</param>
        /// <returns>構築物情報</returns>
		public bool ReadFromDB(DBConnection dbConnection, int id)
		{
			// Both the form row and its template must be found; if either is missing the method
			// returns false and neither field changes, so the object never holds a new row paired
			// with the old template.
			TblBuildForm tblBuildForm = TblBuildForm.ReadFromDB(dbConnection, id);
			if (tblBuildForm != null)
			{
				DbBuildFormTemplate dbTemplate = DbBuildFormTemplate.SearchDB(
					dbConnection, tblBuildForm.TemplateID);
				if (dbTemplate != null)
				{
					this.dbTemplateField = dbTemplate;
					this.tblBuildFormField = tblBuildForm;
					return true;
				}
			}
			return false;
		}

        /// <summary>
        /// データベースから構築物情報を取得する。
        /// </summary>
        /// <param name="dbConnection">データベース接続管理クラス</param>
        /// <param name="id">ID</param>
        /// <returns>構築物情報</returns>
		public static DbBuildForm SearchDB(DBConnection dbConnection, int id)
		{
			DbBuildForm result = null;
			// Same two-step lookup as ReadFromDB, returning null when either the form row or its
			// template is missing.
			TblBuildForm tblBuildForm = TblBuildForm.ReadFromDB(dbConnection, id);
			if (tblBuildForm != null)
			{
				DbBuildFormTemplate dbTemplate = DbBuildFormTemplate.SearchDB(
					dbConnection, tblBuildForm.TemplateID);
				if (dbTemplate != null)
				{
					result = new DbBuildForm(dbTemplate, tblBuildForm);
				}
			}
            
			return result;
		}
        #endregion

        #region データベースアクセス
        /// <summary>
        /// 構築物情報を追加する。
        /// </summary>
        /// <param name="dbConnection">データベース接続管理クラス</param>
		public void AddToDB(DBConnection dbConnection)
		{
			// Only the form row is inserted; the template object is not written, and the link
			// stored is whatever TemplateID the row holds.
			tblBuildFormField.AddToDB( dbConnection );
		}

        /// <summary>
        /// 構築物情報リストを追加する。
        /// </summary>
        /// <param name="dbConnection">データベース接続管理クラス</param>
        /// <param name="list">構築物情報リスト</param>
		public static void AddToDB(DBConnection dbConnection, List<DbBuildForm> list)
		{
			List<TblBuildForm> tblList = new List<TblBuildForm>(list.Count);
			foreach (DbBuildForm item in list)
			{
				// Collects the form rows into one list for a single TblBuildForm.AddToDB call; the
				// templates of the listed forms are not written.
				tblList.Add(item.tblBuildFormField);
			}

			TblBuildForm.AddToDB(dbConnection, tblList);
		}

        /// <summary>
        /// 構築物情報を更新する。
        /// </summary>
        /// <param name="dbConnection">データベース接続管理クラス</param>
		public void UpdateToDB(DBConnection dbConnection)
		{
			tblBuildFormField.UpdateToDB(dbConnection);
		}

        /// <summary>
        /// 構築物情報を削除する。
        /// </summary>
        /// <param name="dbConnection">データベース接続管理クラス</param>
		public void DeleteFromDB(DBConnection dbConnection)
		{			
			// Removes only the form row; its target points, control targets and composed points
			// are removed only through DeleteRelatedDataFromDB.
			tblBuildFormField.DeleteFromDB(dbConnection);
		}

        /// <summary>
        /// 構築物情報を削除する。
        /// </summary>
        /// <param name="dbConnection">データベース接続管理クラス</param>
        /// <param name="id">ID</param>
		public static void DeleteFromDB(DBConnection dbConnection, int id)
		{
			TblBuildForm.DeleteFromDB(dbConnection, id);
		}

        /// <summary>
        /// 構築物情報を削除する。（構築物に関連するものすべてを削除）
        /// </summary>
        /// <param name="dbConnection">データベース接続管理クラス</param>
        /// <param name="id">ID</param>
        /// <param name="deleteRaw">生データ削除</param>
        public static void DeleteRelatedDataFromDB(DBConnection dbConnection, int id
			, bool deleteRaw)
		{
		    // 構築物、投影点情報
            foreach (int formCtrlTargetPntID 
				in TblFormCtrlTargetPnt.GetPrimarykeyList(dbConnection, "BuildFormID = " 
					+ id.ToString(), true))
		    {
		        // Each dependent table is handled by listing its primary keys for this BuildFormID
		        // and deleting them one at a time: target points first, then control targets
		        // through DbFormCtrlTarget, then composed points with their own cascade.
		        TblFormCtrlTargetPnt.DeleteFromDB(dbConnection, formCtrlTargetPntID);
		    }

            // 構築物制御点情報
            foreach (int formCtrlTargetID in TblFormCtrlTarget.GetPrimarykeyList(dbConnection
				, "BuildFormID = " + id.ToString(), true))
            {
                 DbFormCtrlTarget.DeleteFromDB(dbConnection, formCtrlTargetID);
            }
			
			// 杭点情報
			foreach (int composedPntID in TblComposedPnt.GetPrimarykeyList(dbConnection
                , "BuildFormID = " + id.ToString(), true))
            {
				// deleteRaw is forwarded only here; target points and control targets are deleted
				// whatever its value.
				DbComposedPnt.DeleteRelatedDataFromDB(dbConnection, composedPntID, deleteRaw);
            }
			
			// 構築物
			DeleteFromDB(dbConnection, id);
        }

        /// <summary>
        /// 構築物適用範囲制定フラグを判定する
        /// </summary>
        /// <param name="dbConnection"></param>
        public bool CheckAttributesXSectChg(DBConnection dbConnection)
        {
            // Bit test on Attributes: true whenever the XSectChg bit is set, whatever other bits
            // are present, and false when Attributes is 0.
            if ((Attributes & BuildFormAttributesT.XSectChg) != 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 検索条件を指定して、データベースから構築物情報を取得する。
        /// </summary>
        /// <param name="dbConnection">データベース接続管理クラス</param>
        /// <param name="searchCondition">検索条件文</param>
        /// <returns>構築物情報配列</returns>
		internal static List<DbBuildForm> SearchDB(DBConnection dbConnection, string searchCondition)
		{
            // This search does its own join so each form arrives with its template in one query,
            // instead of one template lookup per row as the ID lookups do.
            List<DbBuildForm> result = new List<DbBuildForm>();

            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                // Enlisting the command in the open transaction, when there is one, makes the
                // query run inside that transaction like the other statements on the connection.
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }

                // A null condition drops the WHERE clause and returns every form; otherwise the
                // caller's text is inserted verbatim, so a column present in both tables, such as
                // TemplateID, has to be qualified with its table name.
                if (searchCondition == null)
                {
                    // Databases reporting a version below 300 get a column list without
                    // BuildForm.Status and BuildForm.XSectTypeID; from 300 up those two are
                    // selected as well. All four variants join on TemplateID and order by
                    // BuildFormTemplate.TemplateID.
                    if (dbConnection.GetDatabaseVersion() < 300) 
                    {
                        command.CommandText = "SELECT " 
                               + "BuildForm.BuildFormID, " 
                               + "BuildForm.XSectionID, " 
                               + "BuildForm.Attributes, " 
                               + "BuildFormTemplate.TemplateID, " 
                               + "BuildFormTemplate.XSectionsID, "
                               + "BuildFormTemplate.Number, " 
                               + "BuildFormTemplate.Name "
                               + "FROM BuildForm INNER JOIN BuildFormTemplate " 
                               + "ON BuildFormTemplate.TemplateID = BuildForm.TemplateID "
                               + "ORDER BY BuildFormTemplate.TemplateID";
                    }
                    else
                    {
                       command.CommandText = "SELECT " 
                               + "BuildForm.BuildFormID, " 
                               + "BuildForm.XSectionID, " 
                               + "BuildForm.Attributes, " 
                               + "BuildForm.Status, " 
                               + "BuildForm.XSectTypeID, " 
                               + "BuildFormTemplate.TemplateID, " 
                               + "BuildFormTemplate.XSectionsID, "
                               + "BuildFormTemplate.Number, " 
                               + "BuildFormTemplate.Name "
                               + "FROM BuildForm INNER JOIN BuildFormTemplate " 
                               + "ON BuildFormTemplate.TemplateID = BuildForm.TemplateID "
                               + "ORDER BY BuildFormTemplate.TemplateID";
                    }
                
                }
                else
                {
                    if (dbConnection.GetDatabaseVersion() < 300) 
                    {
                        command.CommandText = "SELECT " 
                               + "BuildForm.BuildFormID, " 
                               + "BuildForm.XSectionID, " 
                               + "BuildForm.Attributes, " 
                               + "BuildFormTemplate.TemplateID, " 
                               + "BuildFormTemplate.XSectionsID, "
                               + "BuildFormTemplate.Number, " 
                               + "BuildFormTemplate.Name "
                               + "FROM BuildForm INNER JOIN BuildFormTemplate " 
                               + "ON BuildFormTemplate.TemplateID = BuildForm.TemplateID "
                               + "WHERE " + searchCondition
                                + " ORDER BY BuildFormTemplate.TemplateID";
                    }
                    else
                    {
                       command.CommandText = "SELECT " 
                               + "BuildForm.BuildFormID, " 
                               + "BuildForm.XSectionID, " 
                               + "BuildForm.Attributes, " 
                               + "BuildForm.Status, " 
                               + "BuildForm.XSectTypeID, " 
                               + "BuildFormTemplate.TemplateID, " 
                               + "BuildFormTemplate.XSectionsID, "
                               + "BuildFormTemplate.Number, " 
                               + "BuildFormTemplate.Name "
                               + "FROM BuildForm INNER JOIN BuildFormTemplate " 
                               + "ON BuildFormTemplate.TemplateID = BuildForm.TemplateID "
                               + "WHERE " + searchCondition
                                + " ORDER BY BuildFormTemplate.TemplateID";
                    }
                }
                
                // The reader is disposed by the using block before the command is, and the list
                // stays empty when no row matches.
                using(SqlCeDataReader dataReader = SqlCeCommandTool.ExecuteReader(command))
			    {
			        while (dataReader.Read())
			        {
                        // The template and the form row are filled from the same current reader
                        // row of the joined result.
                        TblBuildFormTemplate tblBuildFormTemplate = new TblBuildFormTemplate();
                        tblBuildFormTemplate.ReadFromDB(dataReader);
                        TblBuildForm tblBuildForm = new TblBuildForm();
				        tblBuildForm.ReadFromDB(dataReader);
                        // A new template wrapper is made per row, so two forms sharing a template
                        // hold separate template objects with equal values.
                        result.Add(new DbBuildForm(new DbBuildFormTemplate(
                            tblBuildFormTemplate), tblBuildForm));
			        }
			    }
            }

            return result;
		}

        /// <summary>
        /// データベースから指定した横断曲線情報に該当する構築物情報を取得する。
        /// </summary>
        /// <param name="dbConnection">データベース接続管理クラス</param>
        /// <param name="xsectionID">横断曲線ID</param>
        /// <returns>構築物情報リスト</returns>
        public static List<DbBuildForm> GetBuildFormListFromDB(DBConnection dbConnection, 
            int xsectionID)
        {          
            // Builds the condition from the integer, so cross-section 8 gives "XSectionID = 8".
            return DbBuildForm.SearchDB(dbConnection, "XSectionID = " 
                + xsectionID.ToString());   
        }

        /// <summary>
        /// データベースから指定した横断曲線情報に該当する構築物情報を取得する。
        /// </summary>
        /// <param name="dbConnection">データベース接続管理クラス</param>
        /// <param name="xsectionID">横断曲線ID</param>
		/// <param name="xsectTypeID">横断区分ID</param>
        /// <returns>構築物情報リスト</returns>
        public static List<DbBuildForm> GetBuildFormListFromDB(DBConnection dbConnection, 
            int xsectionID, int xsectTypeID)
        {          
            // Adds the type to the filter, so cross-section 8 and type 2 give "XSectionID = 8 AND
            // XSectTypeID = 2".
            return DbBuildForm.SearchDB(dbConnection, "XSectionID = " 
                + xsectionID.ToString() + " AND XSectTypeID = " + xsectTypeID.ToString());   
        }

        /// <summary>
        /// 横断曲線IDを指定して、全構築物情報を取得する
        /// </summary>
        /// <param name="dbConnection">データベース接続管理クラス</param>
        /// <param name="xsectionsID">横断曲線グループID</param>
        /// <returns>構築物情報リスト</returns>
        public static List<DbBuildForm> GetBuildFormAllListFromDB(DBConnection dbConnection,
            int xsectionsID)
        {
            // Filters on XSectionsID, the group ID selected from the template side of the join, so
            // forms of every template in that group are returned.
            return DbBuildForm.SearchDB(dbConnection, "XSectionsID = " + xsectionsID.ToString());
        }

        /// <summary>
        /// データベースから指定した構築物テンプレートに該当する構築物情報を取得する
        /// </summary>
        /// <param name="dbConnection">データベース接続管理クラス</param>
        /// <param name="templateID">テンプレートID</param>
        /// <returns>構築物情報リスト</returns>
		public static List<DbBuildForm> SearchDbByTemplate(DBConnection dbConnection,
            int templateID)
		{
            // The table name is required because both joined tables have a TemplateID column,
            // which would make an unqualified name ambiguous.
            return DbBuildForm.SearchDB(dbConnection,
				"BuildForm.TemplateID = " + templateID.ToString());        
		}

        /// <summary>
        /// 構築物テンプレートIDを指定して、検索する
        /// </summary>
        /// <param name="dbConnection">データベース接続管理クラス</param>
        /// <param name="xsectionID">横断曲線ID</param>
        /// <param name="templateID">テンプレートID</param>
        /// <returns></returns>
        public static DbBuildForm SearchDbByTemplate(DBConnection dbConnection, int xsectionID, 
            int templateID)
        {
            List<DbBuildForm> buildFormList = SearchDB(dbConnection, "XSectionID = " 
                + xsectionID.ToString() + " AND BuildForm.TemplateID = " + templateID.ToString());

            // No match gives null; with several matches the first row in the query's TemplateID
            // order is returned.
            if (buildFormList.Count <= 0)
            {
                return null;
            }

            return buildFormList[0];
        }

        #endregion
        
        #region リスト比較
        /// <summary>
        /// 構築物IDを指定して、構築物情報を比較する
        /// </summary>
        /// <param name="lhs">比較する構築物情報１</param>
        /// <param name="rhs">比較する構築物情報２</param>
        /// <returns>比較結果を示す整数値
        ///		0以下：構築物情報１＜構築物情報２
        ///		0　　：構築物情報１＝構築物情報２
        ///		0以上：構築物情報１＞構築物情報２
        ///	</returns>
		public static int CompareBuildFormID(DbBuildForm lhs, DbBuildForm rhs)
        {
			// Difference of the IDs: BuildFormID 10 against 4 gives 6, so lhs sorts after rhs.
			return lhs.BuildFormID - rhs.BuildFormID;
        }

        /// <summary>
        /// テンプレートIDを指定して、構築物情報を比較する
        /// </summary>
        /// <param name="lhs">比較する構築物情報１</param>
        /// <param name="rhs">比較する構築物情報２</param>
        /// <returns>比較結果を示す整数値
        ///		0以下：構築物情報１＜構築物情報２
        ///		0　　：構築物情報１＝構築物情報２
        ///		0以上：構築物情報１＞構築物情報２
        ///	</returns>
		public static int CompareTemplateID(DbBuildForm lhs, DbBuildForm rhs)
        {
			// Ordered by template ID first: templates 2 and 5 give -3. Equal templates fall back
			// to BuildFormID, so templates 3 and 3 with forms 12 and 9 give 3.
			int ret = lhs.TemplateID - rhs.TemplateID;
			if(ret == 0)
			{
				ret = lhs.BuildFormID - rhs.BuildFormID;			
			}
			return ret;
        }
        #endregion
	}
    #endregion

    #region 構築物テンプレートクラス
    /// <summary>
    /// 構築物テンプレート情報クラス
    /// </summary>
    public class DbBuildFormTemplate
    {
        #region フィールド定義
        /// <summary>
        /// テーブルの情報クラス
        /// </summary>
        private TblBuildFormTemplate tblBuildFormTemplateField = null;
        #endregion

        #region プロパティ定義
        /// <summary>
        /// 構築物テンプレートのIDを読み込む
        /// </summary>
		public int TemplateID
        {
            // TemplateID and Number have no public setters here; Number is assigned only inside
            // the single-item AddToDB.
            get { return this.tblBuildFormTemplateField.TemplateID; }
        }

        /// <summary>
        /// 横断曲線グループのIDを読み書きする
        /// </summary>
		public int XSectionsID
        {
            get { return this.tblBuildFormTemplateField.XSectionsID; }
            set { this.tblBuildFormTemplateField.XSectionsID = value; }
        }

        /// <summary>
        /// 構築物テンプレートの区分を読み込む
        /// </summary>
		public int Number
        {
            get { return this.tblBuildFormTemplateField.Number; }
        }

        /// <summary>
        /// 構築物テンプレートの名前を読み書きする
        /// </summary>
		public string Name
        {
            get { return this.tblBuildFormTemplateField.Name; }
            set { this.tblBuildFormTemplateField.Name = value; }
        }

        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DbBuildFormTemplate()
        {
            // Gives every property a backing row to forward to; without it the first property
            // access would dereference a null field.
            this.tblBuildFormTemplateField = new TblBuildFormTemplate();
        }

        /// <summary>
        /// データベースから取得したテーブル情報を指定して初期化する。
        /// </summary>
        /// <param name="tblBuildFormTemplate">テーブル情報</param>
        internal DbBuildFormTemplate(TblBuildFormTemplate tblBuildFormTemplate)
        {
            this.tblBuildFormTemplateField = tblBuildFormTemplate;
        }

        /// <summary>
        /// データベースから構築物テンプレート情報を取得する。
        /// </summary>
        /// <param name="dbConnection">データベース接続管理クラス</param>
        /// <param name="id">ID</param>
        /// <returns>構築物テンプレート情報</returns>
		public bool ReadFromDB(DBConnection dbConnection, int id)
		{
			// On a miss the current row is kept and false is returned, so a failed reload leaves
			// the earlier values intact.
			TblBuildFormTemplate tblBuildFormTemplate = TblBuildFormTemplate.ReadFromDB(
				dbConnection, id);
			if (tblBuildFormTemplate != null)
			{
				this.tblBuildFormTemplateField = tblBuildFormTemplate;
				return true;
			}
			return false;
		}

        /// <summary>
        /// データベースから構築物テンプレート情報を取得する。
        /// </summary>
        /// <param name="dbConnection">データベース接続管理クラス</param>
        /// <param name="id">ID</param>
        /// <returns>構築物テンプレート情報</returns>
		public static DbBuildFormTemplate SearchDB(DBConnection dbConnection, int id)
		{
			
			DbBuildFormTemplate result = null;
			// Returns null when no template has this ID; DbBuildForm's lookups rely on that to
			// reject a form whose template is missing.
			TblBuildFormTemplate tblBuildFormTemplate = TblBuildFormTemplate.ReadFromDB(
				dbConnection, id);
			if (tblBuildFormTemplate != null)
			{
				result = new DbBuildFormTemplate(tblBuildFormTemplate);
            }
            
			return result;
		}
        #endregion

        #region データベースアクセス
        /// <summary>
        /// 構築物テンプレート情報を追加する。
        /// </summary>
        /// <param name="dbConnection">データベース接続管理クラス</param>
		public void AddToDB(DBConnection dbConnection)
		{
            // Before inserting, Number is set one past the largest Number already used in the same
            // XSectionsID group, so existing numbers 1, 2 and 5 give 6.
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                // Enlisting in the open transaction, when there is one, runs the MAX query in the
                // same transaction as the insert that follows.
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }

                command.CommandText = "SELECT MAX(Number) FROM BuildFormTemplate WHERE XSectionsID = " 
                    + XSectionsID.ToString();
                object numberMaxObj = command.ExecuteScalar();
                // MAX over an empty group yields a database null, which starts numbering at 1
                // instead of failing in Convert.ToInt32.
                int number = numberMaxObj == DBNull.Value ? 1 : 
				    Convert.ToInt32(numberMaxObj) + 1;

			    // Whatever Number the row held before is overwritten here before the row is
			    // written.
			    tblBuildFormTemplateField.Number = number;
            }
			
			tblBuildFormTemplateField.AddToDB(dbConnection);
		}

        /// <summary>
        /// 構築物テンプレート情報リストを追加する。
        /// </summary>
        /// <param name="dbConnection">データベース接続管理クラス</param>
        /// <param name="list">構築物テンプレート情報リスト</param>
		public static void AddToDB(DBConnection dbConnection, 
            List<DbBuildFormTemplate> list)
		{
			List<TblBuildFormTemplate> tblList = 
				new List<TblBuildFormTemplate>(list.Count);
			foreach (DbBuildFormTemplate item in list)
			{
				// The list overload inserts the rows as they are, without the per-group numbering
				// the single-item AddToDB performs.
				tblList.Add(item.tblBuildFormTemplateField);
			}

			TblBuildFormTemplate.AddToDB(dbConnection, tblList);
		}

        /// <summary>
        /// 構築物テンプレート情報を更新する。
        /// </summary>
        /// <param name="dbConnection">データベース接続管理クラス</param>
		public void UpdateToDB(DBConnection dbConnection)
		{
			tblBuildFormTemplateField.UpdateToDB(dbConnection);
		}

        /// <summary>
        /// 構築物テンプレート情報を削除する。
        /// </summary>
        /// <param name="dbConnection">データベース接続管理クラス</param>
		public void DeleteFromDB(DBConnection dbConnection)
		{
			tblBuildFormTemplateField.DeleteFromDB(dbConnection);
		}

		/// <summary>
		/// データベースから指定したテンプレートに該当するテンプレート情報を削除する。
		/// </summary>
		/// <param name="dbConnection">データベース接続管理クラス</param>
		public void DeleteFromDbIfNoRef(DBConnection dbConnection)
		{
			try
			{
				// A failure is swallowed only for an SqlCeException carrying exactly one error
				// with native code 25025, in which case the template row is left in place; any
				// other exception, including one with several errors, is rethrown.
				tblBuildFormTemplateField.DeleteFromDB(dbConnection);
			}
			catch (SqlCeException exception)
			{
				// 参照している情報が存在する場合、エラーが発生
				// ただし、その場合、処理しない。
				if (exception.Errors.Count != 1 
					|| exception.NativeError != 25025)
				{
					throw exception;
				}
			}
		}

        /// <summary>
        /// 構築物テンプレート情報を削除する。
        /// </summary>
        /// <param name="dbConnection">データベース接続管理クラス</param>
        /// <param name="id">ID</param>
		public static void DeleteFromDB(DBConnection dbConnection, int id)
		{
			TblBuildFormTemplate.DeleteFromDB(dbConnection, id);
		}

		/// <summary>
		/// データベースから指定したテンプレートに該当するテンプレート情報を削除する。
		/// </summary>
		/// <param name="dbConnection">データベース接続管理クラス</param>
		/// <param name="id">ID</param>
		public static void DeleteFromDbIfNoRef(DBConnection dbConnection, int id)
		{
			try
			{
				// Same filtering as the instance variant, applied to a delete by ID without
				// loading the template first.
				TblBuildFormTemplate.DeleteFromDB(dbConnection, id);
			} 
			catch (SqlCeException exception)
			{
				// 参照している情報が存在する場合、エラーが発生
				// ただし、その場合、処理しない。
				if (exception.Errors.Count != 1 
					|| exception.NativeError != 25025)
				{
					throw exception;
				}
			}
		}

        /// <summary>
        /// 構築物テンプレート情報を削除する。（関連するものすべてを削除）
        /// </summary>
        /// <param name="dbConnection">データベース接続管理クラス</param>
		/// <param name="id">ID</param>
		/// <param name="deleteRaw">生データ削除</param>
		public static void DeleteRelatedDataFromDB(DBConnection dbConnection, int id
			, bool deleteRaw)
		{
			// 構築物
			foreach(int buildFormID in TblBuildForm.GetPrimarykeyList(
				dbConnection, "TemplateID = " + id.ToString(), true))
			{
				// Build forms using this template are cascaded first, then template points, and
				// the template row is deleted last, after the rows found under its TemplateID;
				// deleteRaw is passed down to both cascades.
				DbBuildForm.DeleteRelatedDataFromDB(dbConnection, buildFormID, deleteRaw);
			}

			// テンプレート杭点情報
			foreach(int templatePntID in TblTemplatePnt.GetPrimarykeyList(
				dbConnection, "TemplateID = " + id.ToString(), true))
			{
				DbTemplatePnt.DeleteRelatedDataFromDB(dbConnection, templatePntID, deleteRaw);
			}
			
			// テンプレート
			DeleteFromDB(dbConnection, id);
		}

        /// <summary>
        /// 検索条件を指定して、データベースから構築物テンプレート情報を取得する。
        /// </summary>
        /// <param name="dbConnection">データベース接続管理クラス</param>
        /// <param name="searchCondition">検索条件文</param>
        /// <returns>構築物テンプレート情報配列</returns>
		internal static List<DbBuildFormTemplate> SearchDB(DBConnection dbConnection, 
            string searchCondition)
		{
			// Passes null as the third argument and wraps each table row in its own
			// DbBuildFormTemplate.
			List<TblBuildFormTemplate> tblList = TblBuildFormTemplate.SearchDB(
				dbConnection, searchCondition, null);
			List<DbBuildFormTemplate> result = new List<DbBuildFormTemplate>(tblList.Count);
			foreach (TblBuildFormTemplate tblBuildFormTemplate in tblList)
			{
				result.Add(new DbBuildFormTemplate(tblBuildFormTemplate));
			}

			return result;
		}

        /// <summary>
        /// データベースから指定した横断曲線情報に該当する構築物テンプレート情報を取得する
        /// </summary>
        /// <param name="dbConnection">データベース接続管理クラス</param>
        /// <param name="xSectionsID">横断曲線グループID</param>
        /// <returns>構築物テンプレート情報リスト</returns>
        public static List<DbBuildFormTemplate> GetBuildFormTemplateListFromDB(
            DBConnection dbConnection, int xSectionsID)
        {
            // Builds the condition from the integer, so group 3 gives "XSectionsID = 3".
            return DbBuildFormTemplate.SearchDB(dbConnection, "XSectionsID = "
                + xSectionsID.ToString());
        }

		/// <summary>
		/// 充填テンプレート区分を判定する（名称に「盛」を含むかどうか）
		/// </summary>
		/// <returns>true : 充填テンプレート, false : それ以外</returns>
		public bool IsFill()
		{
			// True when Name contains the character 盛 anywhere in the string, not only at its
			// start.
			if(this.tblBuildFormTemplateField.Name.Contains("盛"))
			{
				return true;
			}
			return false;
		}

        #endregion
    }
    #endregion
}
