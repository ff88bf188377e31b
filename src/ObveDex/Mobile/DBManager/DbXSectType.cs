/*
 * Wraps one cross-section type record, held in a TblXSectType, and exposes its fields, its create,
 * read, update and delete calls, and lookups by parent section, by name and by template.
 * Properties and instance methods forward to the wrapped table object. Static lookups either ask
 * the table class for records and wrap each one, or run a join against BuildForm directly.
 * SearchDB here passes no ordering, so list order is whatever the table query returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlServerCe;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.DBManager
{
    public class DbXSectType
    {
        /// <summary>
        /// The wrapped record that every property goes through; it must not be null, and the public
        /// constructor creates one.
        /// </summary>
        private TblXSectType tblXSectTypeField;

        /// <summary>
        /// 断面类型主键
        /// </summary>
        public int XSectTypeID
        {
            get { return tblXSectTypeField.XSectTypeID; }
            // Internal setter: outside this assembly the key is read-only.
            internal set { tblXSectTypeField.XSectTypeID = value; }
        }

        /// <summary>
        /// 断面类型测定类型（外键）
        /// </summary>
        public int XSectionsID
        {
            get { return tblXSectTypeField.XSectionsID; }
            set { tblXSectTypeField.XSectionsID = value; }
        }

        /// <summary>
        /// 断面名称
        /// </summary>
        public string Name
        {
            get { return tblXSectTypeField.Name; }
            set { tblXSectTypeField.Name = value; }
        }

        /// <summary>
        /// 断面序号
        /// </summary>
        public int Number
        {
            get { return tblXSectTypeField.Number; }
            set { tblXSectTypeField.Number = value; }
        }

        public DbXSectType()
        {
            tblXSectTypeField = new TblXSectType();
        }

        /// <summary>
        /// Shares the given record instead of copying it, so edits made through this wrapper reach
        /// that same object.
        /// </summary>
        internal DbXSectType(TblXSectType tblXSectType)
        {
            this.tblXSectTypeField = tblXSectType;
        }

        /// <summary>
        /// 读取数据库信息
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        /// <param name="id">主键值</param>
        /// <returns>读取成功返回true，失败返回false</returns>
        public bool ReadFromDB(DBConnection dbConnection, int id)
        {
            // When no row has this key, the current record is left untouched and false is
            // returned.
            TblXSectType tblXSectType = TblXSectType.ReadFromDB(dbConnection, id);
            if (tblXSectType != null)
            {
                tblXSectTypeField = tblXSectType;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 从数据库中查询对应的断面类型信息
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        /// <param name="id">断面类型主键</param>
        /// <returns>如果存在，返回DbXSectType对象，否则返回null</returns>
        public static DbXSectType SearchDB(
            DBConnection dbConnection,
            int id
            )
        {
            DbXSectType dbXSectType = null;

            // Returns null, not an empty wrapper, when the key has no row.
            TblXSectType tblXSectType = TblXSectType.ReadFromDB(dbConnection, id);
            if (tblXSectType != null)
            {
                dbXSectType = new DbXSectType(tblXSectType);
            }

            return dbXSectType;
        }

        /// <summary>
        /// 新增记录到数据库中
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        public void AddToDB(DBConnection dbConnection)
        {
            tblXSectTypeField.AddToDB(dbConnection);
        }

        /// <summary>
        /// 批量新增记录到数据库中
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        /// <param name="list">断面类型列表</param>
        public static void AddToDB(DBConnection dbConnection, List<DbXSectType> list)
        {
            List<TblXSectType> tblList = new List<TblXSectType>(list.Count);

            foreach (DbXSectType dbXSectType in list)
            {
                // Adds the wrapped objects themselves, so values the batch insert writes back onto
                // them are visible through the wrappers.
                tblList.Add(dbXSectType.tblXSectTypeField);
            }

            TblXSectType.AddToDB(dbConnection, tblList);
        }

        /// <summary>
        /// 更新数据库对应记录
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        public void UpdateToDB(DBConnection dbConnection)
        {
            tblXSectTypeField.UpdateToDB(dbConnection);
        }

        /// <summary>
        /// 从数据库中删除对应记录
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        public void DeleteFromDB(DBConnection dbConnection)
        {
            tblXSectTypeField.DeleteFromDB(dbConnection);
        }

        /// <summary>
        /// 从数据库中删除断面类型
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        /// <param name="id">主键值</param>
        public static void DeleteFromDB(
            DBConnection dbConnection,
            int id
            )
        {
            // Deletes by key only; wrappers that still hold that record are not changed.
            TblXSectType.DeleteFromDB(dbConnection, id);
        }

        /// <summary>
        /// 根据查询条件查询断面类型
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        /// <param name="searchCondition">查询条件（不含'WHERE'）</param>
        /// <returns>返回断面类型列表</returns>
        internal static List<DbXSectType> SearchDB(
            DBConnection dbConnection,
            string searchCondition
            )
        {
            // No order is requested, so results come back in whatever order the table query
            // produces. The condition is raw SQL placed after WHERE.
            List<TblXSectType> tblList = TblXSectType.SearchDB(dbConnection, searchCondition, null);

            List<DbXSectType> dbList = new List<DbXSectType>(tblList.Count);

            foreach (TblXSectType tblXSectType in tblList)
            {
                dbList.Add(new DbXSectType(tblXSectType));
            }

            return dbList;
        }

        /// <summary>
        /// 获取断面类型列表
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        /// <param name="xsectionsID">断面测定主键（外键）</param>
        /// <returns>断面类型列表</returns>
        public static List<DbXSectType> GetXSectTypeListFromDB(
            DBConnection dbConnection,
            int xsectionsID
            )
        {
            // For xsectionsID 3 the condition is "XSectionsID = 3".
            return SearchDB(dbConnection, "XSectionsID = " + xsectionsID.ToString());
        }

        /// <summary>
        /// 获取断面类型信息
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        /// <param name="xsectionsID">断面测定主键（外键）</param>
        /// <param name="name">断面名称</param>
        /// <returns>断面类型信息</returns>
        public static DbXSectType SearchDbByName(
            DBConnection dbConnection,
            int xsectionsID,
            string name
            )
        {
            // Loads every cross-section type with no condition, then filters in memory. The name
            // test uses string ==, so it is exact and case-sensitive, and the first match in load
            // order is returned; null is returned if nothing matches.
            List<DbXSectType> tblList = SearchDB(dbConnection, null);

            foreach (DbXSectType db in tblList)
            {
                if (db.XSectionsID == xsectionsID && db.Name == name)
                {
                    return db;
                }
            }

            return null;
        }

        /// <summary>
        /// 获取所有的断面类型记录
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        /// <param name="xsectionsID">断面测定主键（外键）</param>
        /// <returns>断面类型列表</returns>
        public static List<DbXSectType> GetAllXSectTypeFromDB(DBConnection dbConnection, int xsectionsID)
        {
            // Returns exactly what GetXSectTypeListFromDB returns for the same ID.
            return GetXSectTypeListFromDB(dbConnection, xsectionsID);
        }

        /// <summary>
        /// 根据采集点主键查询对象
        /// </summary>
        /// <param name="dbConnection">数据库连接</param>
        /// <param name="templateID">采集点主键</param>
        /// <returns>断面类型信息</returns>
        public static DbXSectType SearchDbByTemplateID(
            DBConnection dbConnection,
            int templateID
        )
        {
            DbXSectType db = null;
            List<TblXSectType> tblList = new List<TblXSectType>();

            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    cmd.Transaction = dbConnection.Transaction;

                // Joins each type to its BuildForm rows and keeps those with this TemplateID.
                // SELECT * puts the columns of both tables into each row.
                cmd.CommandText = "SELECT * FROM XSectType INNER JOIN BuildForm ON XSectType.XSectTypeID = BuildForm.XSectTypeID WHERE TemplateID = " + templateID.ToString();

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        TblXSectType tblXSectType = new TblXSectType();
                        tblXSectType.ReadFromDB(reader);

                        tblList.Add(tblXSectType);
                        // Stops after the first row, so at most one record reaches tblList; when a
                        // template matches several rows, the rest are ignored.
                        break;
                    }
                }
            }

            List<DbXSectType> dbList = new List<DbXSectType>();

            foreach (TblXSectType tblXSectType in tblList)
            {
                dbList.Add(new DbXSectType(tblXSectType));
            }

            // The list holds zero or one item here, so the method returns that item or null.
            if (dbList.Count > 0)
                db = dbList[0];

            return db;
        }
    }
}
