/*
 * Holds the shared state for the current job: its database connection, an optional second
 * connection to a control job, job and station data, a coordinate list, horizontal and vertical
 * alignment data, cross-section settings, a point prefix, a logger and background image data. Most
 * members are plain get/set properties over fields, so callers read and replace these objects
 * directly; the measurement controls take an instance of this class and use its DBConnection and
 * CurrentStation. The control job is managed as a pair of connection and path by SetControlJob and
 * CancelControlJob, and IsSettedControlJob and IsControlJob answer questions about that pair.
 * AlignmentValid and IsDesignDataJob derive their answers from the cross-section data and from the
 * current connection.
 */
using System.Collections.Generic;

using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.BgiManager;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// データ管理クラス
    /// </summary>
    public class BaseDataCenter
    {
        #region 各種メンバ変数

        /// <summary>
        /// DB接続
        /// </summary>
        private DBConnection m_DBConnection;
        /// <summary>
        /// 管理ジョブのDB接続
        /// </summary>
        private DBConnection m_ControlJobDBConnection;
        /// <summary>
        /// 管理ジョブのパス
        /// </summary>
        private string m_ControlJobPath = string.Empty;
        /// <summary>
        /// ジョブ情報
        /// </summary>
        private JobInfo m_jobInfo;
        #region 座標取得測点用
        /// <summary>
        /// ステーション
        /// </summary>
        private Station m_Station = new Station();
        /// <summary>
        /// 座標リスト
        /// </summary>
        private CoordinateControlList m_List = new CoordinateControlList();
        #endregion
        #region 水平線形
        /// <summary>
        /// 線形のDB
        /// </summary>
        private DbHorizontal m_Horizontal = new DbHorizontal();
        /// <summary>
        /// 視準点情報リスト
        /// </summary>
        private List<DbBrake> m_brakeList = new List<DbBrake>();
        #endregion
        #region 鉛直線形
        /// <summary>
        /// 鉛直線形のDB
        /// </summary>
        private DbVertical m_Vertical = new DbVertical();
        /// <summary>
        /// PVI点リスト
        /// </summary>
        private List<DbPVIPnt> m_PVIPntList = new List<DbPVIPnt>();
        #endregion
        #region 縦横線形
        /// <summary>
        /// 縦横断線形情報のDB
        /// </summary>
        private DbXSections m_XSections = new DbXSections();
        #region 横断形状
        /// <summary>
        /// 横断形状の標準設定
        /// </summary>
        private XSectType m_XSectType = new XSectType();
        #endregion
        #endregion
        #region 観測

        /// <summary>
        /// 接頭辞情報
        /// </summary>
        private PointPrefixInfo m_prefix;
        #endregion


        /// <summary>
        /// ロガー
        /// </summary>
        private LogWriter m_logWriter;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BaseDataCenter()
        {
            // Both alignment records start with ID 0 on a fresh instance; assigning a new object
            // through the Vertical or Horizontal setter later drops these defaults.
            m_Vertical.VerticalID = 0;
            m_Horizontal.HorizontalID = 0;
        }

        /// <summary>
        /// DB接続  
        /// </summary>
        public DBConnection DBConnection
        {
            // No null check is made here or in the members that use it, so IsDesignDataJob and the
            // measurement controls need this set before they run.
            get { return m_DBConnection; }
            set { m_DBConnection = value; }
        }
        /// <summary>
        /// 管理ジョブのDB接続  
        /// </summary>
        public DBConnection ControlJobDBConnection
        {
            // The setter is internal, so code outside the assembly changes the control job only
            // through SetControlJob and CancelControlJob, which keep the connection and
            // ControlJobPath in step.
            get { return m_ControlJobDBConnection; }
            internal set { m_ControlJobDBConnection = value; }
        }
        /// <summary>
        /// 管理ジョブのパス  
        /// </summary>
        public string ControlJobPath
        {
            // Holds string.Empty while no control job is set; CancelControlJob puts it back to
            // empty when it closes the connection.
            get { return m_ControlJobPath; }
            internal set { m_ControlJobPath = value; }
        }
        /// <summary>
        /// ジョブ情報
        /// </summary>
        public JobInfo JobInfo
        {
            get { return m_jobInfo; }
            set { m_jobInfo = value; }
        }

        /// <summary>
        /// ステーション
        /// </summary>
        public Station CurrentStation
        {
            get { return m_Station; }
            set { m_Station = value; }
        }
        /// <summary>
        /// 座標リスト
        /// </summary>
        public CoordinateControlList CoordinateControlList
        {
            get { return m_List; }
            set { m_List = value; }
        }

        /// <summary>
        /// 線形のDB
        /// </summary>
        public DbHorizontal Horizontal
        {
            get { return m_Horizontal; }
            set { m_Horizontal = value; }
        }
        /// <summary>
        /// 線形有効無効フラグ
        /// </summary>
        public bool AlignmentValid
        {
            get
            {
                // A stored flag in XSections decides; when XSections holds no value the alignment
                // counts as valid. For example, a null flag returns true and a stored false
                // returns false.
                if (XSections.AlignmentValid.HasValue)
                {
                    return XSections.AlignmentValid.Value;
                }
                else
                {
                    return true;
                }
            }
        }
        /// <summary>
        /// 視準点情報リスト
        /// </summary>
        public List<DbBrake> BrakeList
        {
            get { return m_brakeList; }
            set { m_brakeList = value; }
        }

        /// <summary>
        /// 鉛直線形のDB
        /// </summary>
        public DbVertical Vertical
        {
            get { return m_Vertical; }
            set { m_Vertical = value; }
        }
        /// <summary>
        /// PVI点リスト
        /// </summary>
        public List<DbPVIPnt> PVIPntList
        {
            get { return m_PVIPntList; }
            set { m_PVIPntList = value; }
        }

        /// <summary>
        /// 縦横断線形情報のDB
        /// </summary>
        public DbXSections XSections
        {
            get { return m_XSections; }
            set { m_XSections = value; }
        }

        /// <summary>
        /// 横断形状の標準設定
        /// </summary>
        public XSectType XSectType
        {
            get { return m_XSectType; }
            set { m_XSectType = value; }
        }
        /// <summary>
        /// 接頭辞情報
        /// </summary>
        public PointPrefixInfo Prefix
        {
            get { return m_prefix; }
            set { m_prefix = value; }
        }
        /// <summary>
        /// ロガー
        /// </summary>
        public LogWriter LogWriter
        {
            get { return m_logWriter; }
            set { m_logWriter = value; }
        }
        /// <summary>
        /// 背景画像データ
        /// </summary>
        public BgiData BgiData
        {
            // Auto-property with no initial value, so it is null until a caller assigns it.
            get;
            set;
        }

        /// <summary>
        /// 管理ジョブが設定済みか?
        /// </summary>
        public bool IsSettedControlJob
        {
            // Both conditions are needed: SetControlJob assigns the connection only after Open
            // returns, so a failed open leaves the field null and this false, and a connection
            // object that is not open also gives false.
            get { return m_ControlJobDBConnection != null && m_ControlJobDBConnection.IsOpen; }
        }


        /// <summary>
        /// 対象ジョブが管理ジョブか?
        /// </summary>
        /// <param name="path">比較ジョブパス</param>
        public bool IsControlJob(string path)
        {
            // The path match uses ordinary string inequality, which is ordinal, so paths that
            // differ only in case or separators do not match. Unlike IsSettedControlJob, this does
            // not check whether the connection is open.
            if (m_ControlJobDBConnection == null || m_ControlJobPath != path)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 管理ジョブを設定
        /// </summary>
        /// <param name="path">ジョブパス</param>
        public bool SetControlJob(string path)
        {
            try
            {
                // 設定済みジョブをクリア
                CancelControlJob();

                DBConnection db = new DBConnection(path);
                if (db != null)
                {
                    // The field and path are assigned only after Open returns, so if the
                    // constructor or Open throws, the catch returns false and, because the earlier
                    // cancel has already run, no control job is left set.
                    db.Open(false);
                    m_ControlJobDBConnection = db;
                    m_ControlJobPath = path;
                }
                return true;
            }
            catch
            {
                // Any exception from creating or opening the connection is reported as false
                // rather than rethrown.
                return false;
            }
        }
        /// <summary>
        /// 管理ジョブの設定解除
        /// </summary>
        public bool CancelControlJob()
        {
            try
            {
                // When no control job is set, nothing is closed and the method still returns true.
                if (m_ControlJobDBConnection != null)
                {
                    // 管理ジョブDB切断
                    m_ControlJobDBConnection.Close();
                    // If Close throws, the catch returns false and the field and path keep their
                    // old values.
                    m_ControlJobDBConnection = null;
                    m_ControlJobPath = string.Empty;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// カレントジョブが線形ジョブか?
        /// </summary>
        /// <returns>true:線形ジョブ、false:線形ジョブ以外</returns>
        public bool IsDesignDataJob()
        {
            // The job counts as a design-data job when the current connection returns a non-null,
            // non-empty XML path; a null DBConnection makes this call throw.
            if (string.IsNullOrEmpty(DBConnection.GetXmlPathFromDB()))
            {
                // サーフェスDBがない
                return false;
            }

            //カレントジョブが線形ジョブ
            return true;
        }
    }
}
