/*
 * Holds the stakeout state of one coordinate by wrapping a DbSoCoordItemInfo record: each property
 * reads or writes a field of that record, and Recorded is derived from its SO_ID. CreateSOInfo is
 * the usual entry point. It loads the record for a coordinate ID or inserts a default one, so the
 * caller gets an object backed by a stored row. Changes made through the properties are written
 * back by UpdateToDB, either the instance form or the static form that takes the object.
 * DeleteFromDB removes the row, by object or by coordinate ID.
 */
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// CoordSOInfoクラス
    /// </summary>
    public class CoordSOInfo
    {
        #region メンバ変数
        /// <summary>
        /// The record every property forwards to. After the CoordSOInfo(CoordSOInfo) constructor,
        /// two wrappers share this same object, so a change through one is seen by the other.
        /// </summary>
        private DbSoCoordItemInfo m_soCoordItemInfo = null;
        #endregion

        #region 構築/消滅
        /// <summary>
        /// Builds a new DbSoCoordItemInfo without calling AddToDB on it.
        /// </summary>
        internal CoordSOInfo()
        {
            m_soCoordItemInfo = new DbSoCoordItemInfo();
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dbcdSoInfo"></param>
        public CoordSOInfo(DbSoCoordItemInfo dbcdSoInfo)
        {
            this.m_soCoordItemInfo = dbcdSoInfo;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cdsoInfo"></param>
        public CoordSOInfo(CoordSOInfo cdsoInfo)
        {
            this.m_soCoordItemInfo = cdsoInfo.m_soCoordItemInfo;
        }

        #endregion
        #region publicメンバ

        #region DBから検索/追加
        /// <summary>
        /// 座標杭出来形情報を取得/作成する
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="coordID"></param>
        /// <returns></returns>
        public static CoordSOInfo CreateSOInfo(BaseDataCenter instance, int coordID)
        {
            DbSoCoordItemInfo m_soCoordItemInfo =
                DbSoCoordItemInfo.SearchDB(instance.DBConnection, coordID);

            // Get-or-create: a coordinate with no stored record gets one that is checked, not
            // measured and not yet recorded (SO_ID null, so Recorded reads false). It is inserted
            // right away so later UpdateToDB calls act on an existing row.
            if (m_soCoordItemInfo == null)
            {
                m_soCoordItemInfo = new DbSoCoordItemInfo();
                m_soCoordItemInfo.Checked = true;
                m_soCoordItemInfo.CoordID = coordID;
                m_soCoordItemInfo.Measured = false;
                m_soCoordItemInfo.SO_ID = null;
                m_soCoordItemInfo.AddToDB(instance.DBConnection);
            }

            return new CoordSOInfo(m_soCoordItemInfo);
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// チェックされているかどうか
        /// </summary>
        public bool Checked
        {
            get { return this.m_soCoordItemInfo.Checked; }
            set { this.m_soCoordItemInfo.Checked = value; }
        }
        /// <summary>
        /// 出来形計測済みであるかどうか
        /// </summary>
        public bool Measured
        {
            get { return this.m_soCoordItemInfo.Measured; }
            set { this.m_soCoordItemInfo.Measured = value; }
        }
        /// <summary>
        /// 出来形払い出し済みであるかどうか
        /// </summary>
        public bool Recorded
        {
            get
            {
                // SO_ID null, zero or negative means no stakeout result is linked; for example
                // SO_ID 12 gives true, while 0 or null gives false. The HasValue test comes first,
                // so the comparison is only reached with a value.
                if (!m_soCoordItemInfo.SO_ID.HasValue ||
                    m_soCoordItemInfo.SO_ID <= 0)
                {
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// 出来形情報テーブルのID
        /// </summary>
        public int CoordID
        {
            get { return this.m_soCoordItemInfo.CoordID; }
            set
            {
                this.m_soCoordItemInfo.CoordID = value;
            }
        }
        /// <summary>
        /// 計算成果と紐付けられた出来形情報テーブルのID
        /// </summary>
        public int? SO_ID
        {
            get { return this.m_soCoordItemInfo.SO_ID; }
            set { this.m_soCoordItemInfo.SO_ID = value; }
        }
        /// <summary>
        /// 属性値
        /// </summary>
        public int Attributes
        {
            get { return this.m_soCoordItemInfo.Attributes; }
            set { this.m_soCoordItemInfo.Attributes = value; }
        }
        #endregion

        #region データ更新/削除
        /// <summary>
        /// DBを更新する
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="soInfo"></param>
        public static void UpdateToDB(BaseDataCenter instance, CoordSOInfo soInfo)
        {
            soInfo.m_soCoordItemInfo.UpdateToDB(instance.DBConnection);
        }
        /// <summary>
        /// DBから削除する
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="soInfo"></param>
        public static void DeleteFromDB(BaseDataCenter instance, CoordSOInfo soInfo)
        {
            soInfo.m_soCoordItemInfo.DeleteFromDB(instance.DBConnection);
        }
        /// <summary>
        /// DBから削除する
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="coordID"></param>
        public static void DeleteFromDB(BaseDataCenter instance, int coordID)
        {
            // Deletes by coordinate ID without loading a record first, and needs no CoordSOInfo
            // instance.
            DbSoCoordItemInfo.DeleteFromDB(instance.DBConnection, coordID);
        }

        /// <summary>
        /// 出来形情報テーブルを更新する
        /// </summary>
        public void UpdateToDB(BaseDataCenter instance)
        {
            m_soCoordItemInfo.UpdateToDB(instance.DBConnection);
        }
        /// <summary>
        /// 出来形情報テーブルを削除する
        /// </summary>
        public void DeleteFromDB(BaseDataCenter instance)
        {
            m_soCoordItemInfo.DeleteFromDB(instance.DBConnection);
        }

        #endregion

        #endregion
    }
}
