/*
 * Holds the data shared by the road cross-section pages. XSecRoadData adds a CenterName string,
 * the road list form, a road position result and an XSection to BaseCalcAsBuiltData. It forwards
 * DataCenter, StationSetup, TSRawData and PageForm to its own XSecBaseMsrData instance, and
 * XSecBaseMsrData is a plain holder for those four values.
 */
using System.Windows.Forms;

using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App {
    /// <summary>
    /// 用地取り込みデータ用データクラス
    /// </summary>
    public class XSecRoadData : BaseCalcAsBuiltData {
        private BaseXSecRoadListForm m_XSecRoadListForm = null;
        private string m_CenterName = string.Empty;

        /// <summary>
        /// 基本データを設定する
        /// </summary>
        private XSecBaseMsrData m_XSecBaseMsrData = new XSecBaseMsrData();

        #region プロパティ

        /// <summary>
        /// DataCenter
        /// </summary>
        public new DataCenter DataCenter {
            // The new keyword hides the base property rather than overriding it. The setter below
            // therefore runs only when assigned through an XSecRoadData reference; a write through
            // a BaseCalcAsBuiltData reference updates only the base value.
            get {
                return base.DataCenter;
            }
            set {
                base.DataCenter = value;
                // This keeps the inner XSecBaseMsrData on the same DataCenter, since the forwarded
                // properties live there.
                this.XSecBaseMsrData.DataCenter = value;
            }
        }
        
        /// <summary>
        /// StationSetup
        /// </summary>
        public StationSetup StationSetup {
            // StationSetup has no field of its own here; it reads and writes the inner
            // XSecBaseMsrData.
            get {
                return XSecBaseMsrData.StationSetup;
            }
            set {
                XSecBaseMsrData.StationSetup = value;
            }
        }

        /// <summary>
        /// 測線名
        /// </summary>
        public  string CenterName {
            get {
                return m_CenterName;
            }
            set {
                m_CenterName = value;
            }
        }

        /// <summary>
        /// 河川工事であるか一般道路工事であるかの判定
        /// </summary>
        public bool IsStructureTypeRiver {
            get {
                // Only StructureType.River gives true; every other structure type falls through to
                // false. DataCenter and its JobInfo must be set before this is read.
                switch (this.DataCenter.JobInfo.StructureType) {
                    case StructureType.River:
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// XSecBaseMsrData
        /// </summary>
        public XSecBaseMsrData XSecBaseMsrData {
            // This property is read-only. The inner instance is created with the object and there
            // is no setter, so the forwarding properties have a target from construction on.
            get {
                return m_XSecBaseMsrData;
            }
        }

        /// <summary>
        /// TSRawData
        /// </summary>
        public TSRawData TSRawData {
            get {
                return XSecBaseMsrData.TSRawData;
            }
            set {
                XSecBaseMsrData.TSRawData = value;
            }
        }

        /// <summary>
        /// PageForm
        /// </summary>
        public BaseFormPageManage PageForm {
            get {
                return XSecBaseMsrData.PageForm;
            }
            set {
                XSecBaseMsrData.PageForm = value;
            }
        }        

        /// <summary>
        /// XSecRoadListForm
        /// </summary>
        public BaseXSecRoadListForm XSecRoadListForm {
            get {
                return this.m_XSecRoadListForm;
            }
            set {
                m_XSecRoadListForm = value;
            }
        }

        /// <summary>
        /// 計算結果(中舛定点情報)
        /// </summary>
        public ObveDex.Mobile.Calculation.RoadPositionInfo RoadPosition { get; set; }

        /// <summary>
        /// 横断成果
        /// </summary>
        private XSection m_XSection = new XSection();

        /// <summary>
        /// 横断成果
        /// </summary>
        public XSection XSection {
            get {
                return m_XSection;
            }
            set {
                // Setting replaces the whole XSection, and IsExsitXSection then reflects the new
                // object's ComposedPoints.
                m_XSection = value;
            }
        }

        /// <summary>
        /// XSection
        /// </summary>
        public bool IsExsitXSection {
            // Returns false when ComposedPoints is null or holds no items, and true otherwise; for
            // example, a list with one point gives true.
            get {
                //以下どちらかの条件の場合、データなしとする
                //ComposedPointsがない
                if (this.XSection.ComposedPoints == null) {
                    return false;
                }
                //ComposedPoints 0件
                if (this.XSection.ComposedPoints != null && this.XSection.ComposedPoints.Count == 0) {
                    return false;
                }
                return true;
            }
        }
        #endregion
    }

    /// <summary>
    /// 横断観測データ用のデータクラス
    /// </summary>
    public class XSecBaseMsrData {
        /// <summary>
        /// DataCenter, StationSetup and PageForm start null until assigned, while TSRawData starts
        /// as a new TSRawData instance.
        /// </summary>
        private DataCenter m_DataCenter = null;
        private StationSetup m_StationSetup = null;
        /// <summary>
        /// TSRawDta
        /// </summary>
        private TSRawData m_TSRawData = new TSRawData();
        private BaseFormPageManage m_PageForm = null;

        #region プロパティ

        /// <summary>
        /// DataCenter
        /// </summary>
        public DataCenter DataCenter {
            get {
                return m_DataCenter;
            }
            set {
                m_DataCenter = value;
            }
        }

        /// <summary>
        /// StationSetup
        /// </summary>
        public StationSetup StationSetup {
            get {
                return m_StationSetup;
            }
            set {
                m_StationSetup = value;
            }
        }

        /// <summary>
        /// 観測点
        /// </summary>
        public TSRawData TSRawData {
            get {
                return m_TSRawData;
            }
            set {
                m_TSRawData = value;
            }
        }

        /// <summary>
        /// 画面管理
        /// </summary>
        public BaseFormPageManage PageForm {
            get {
                return m_PageForm;
            }
            set {
                m_PageForm = value;
            }
        }

        #endregion
    }
}
