/*
 * Wraps one DbSoItemInfo record that holds the stakeout state of a cross-section composed point.
 * Each property reads or writes a field of that record, and Recorded is derived from SO_ID.
 * RoadStakeoutControl builds these from loaded records; UpdateToDB writes property changes back
 * and DeleteFromDB removes the row.
 */
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 出来形(道路杭)情報クラス
    /// </summary>
    public class RoadSOInfo
    {
        #region メンバ変数
        private DbSoItemInfo m_soItemInfo = null;
        #endregion

        #region 構築/消滅
        /// <summary>
        /// Wraps a new DbSoItemInfo on which AddToDB is not called.
        /// </summary>
        internal RoadSOInfo()
        {
            m_soItemInfo = new DbSoItemInfo();
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="soInfo"></param>
        public RoadSOInfo(DbSoItemInfo soInfo)
        {
            // Keeps the given record itself, so changes through properties are visible to any
            // other holder of that record.
            m_soItemInfo = soInfo;
        }

        #endregion
        #region publicメンバ

        #region プロパティ
        /// <summary>
        /// チェックされているかどうか
        /// </summary>
        public bool Checked
        {
            get
            {
                return m_soItemInfo.Checked;
            }
            set
            {
                this.m_soItemInfo.Checked = value;
            }
        }
        /// <summary>
        /// 出来形計測済みであるかどうか
        /// </summary>
        public bool Measured
        {
            get
            {
                return m_soItemInfo.Measured;
            }
            set
            {
                this.m_soItemInfo.Measured = value;
            }
        }
        /// <summary>
        /// 出来形払い出し済みであるかどうか
        /// </summary>
        public bool Recorded
        {
            get
            {
                // Recorded is true only for an SO_ID with a positive value: SO_ID 7 gives true,
                // while null, 0 or -1 give false.
                if (!this.m_soItemInfo.SO_ID.HasValue ||
                    this.m_soItemInfo.SO_ID <= 0)
                {
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// 横断複合点ID
        /// </summary>
        public int ComposedPntID
        {
            // ID of the composed point the record belongs to; RoadStakeoutControl's CreateSOInfo
            // and GetRoadSOInfo look records up by it.
            get { return m_soItemInfo.ComposedPntID; }
            set { m_soItemInfo.ComposedPntID = value; }
        }
        /// <summary>
        /// 計算成果と紐付けられた出来形情報テーブルのID
        /// </summary>
        public int? SO_ID
        {
            get { return m_soItemInfo.SO_ID; }
            set { m_soItemInfo.SO_ID = value; }
        }

        /// <summary>
        /// 属性値
        /// </summary>
        public int Attributes
        {
            get { return m_soItemInfo.Attributes; }
            set { this.m_soItemInfo.Attributes = value; }
        }

        #endregion

        #region DB更新
        /// <summary>
        /// 出来形情報テーブルを更新する
        /// </summary>
        /// <param name="instance"></param>
        public void UpdateToDB(BaseDataCenter instance)
        {
            // Writes the wrapped record with the current property values;
            // RoadStakeoutControl.SetRoadSOInfo goes through here.
            m_soItemInfo.UpdateToDB(instance.DBConnection);
        }

        /// <summary>
        /// 出来形情報テーブルを削除する
        /// </summary>
        /// <param name="instance"></param>
        public void DeleteFromDB(BaseDataCenter instance)
        {
            m_soItemInfo.DeleteFromDB(instance.DBConnection);
        }

        #endregion

        #endregion
    }
}
