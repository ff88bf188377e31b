/*
 * Holds the state of one offset measurement: its type, three extra observations, the computed
 * distance, a station, the target height and a MeasureOK flag. SetTSRawData copies an observation
 * into the inherited TSRawData and sets MeasureOK. That flag gates OffsetLog, which writes the log
 * for the current offset type. Clear and AskEndMessage reset the measurement values. The static
 * members build stack and registry key paths under the Measure\Offset root.
 */
using System.Windows.Forms;
using System.Xml.Serialization;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// オフセット計算を管理するDataクラス
    /// </summary>
    public class SurveyOffsetData : BaseData
    {
        #region メンバ変数

        /// <summary>
        /// 測定OKフラグ
        /// </summary>
        private bool m_MeasureOK;

        /// <summary>
        /// オフセットタイプ
        /// </summary>
        private SurveyOffsetType m_OffsetType = SurveyOffsetType.None;

        /// <summary>
        /// 距離１
        /// </summary>
        private TSRawData m_TSRawData1 = new TSRawData();
        /// <summary>
        /// 距離２
        /// </summary>
        private TSRawData m_TSRawData2 = new TSRawData();
        /// <summary>
        /// 距離３
        /// </summary>
        private TSRawData m_TSRawData3 = new TSRawData();

        /// <summary>
        /// 距離計算値
        /// </summary>
        private Distance m_OffsetSD = Distance.DataEmpty;

        /// <summary>
        /// 測定局
        /// </summary>
        private Station m_Station = new Station();

        /// <summary>
        /// ターゲット高
        /// </summary>
        private Distance m_TargetHeight = Distance.DataEmpty;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SurveyOffsetData(DataCenter instance)
        {
            // A new instance starts without a measurement, so OffsetLog writes nothing until
            // SetTSRawData is called.
            this.m_MeasureOK = false;
            this.DataCenter = instance;
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// オフセットタイプをセット
        /// </summary>
        public SurveyOffsetType SurveyOffsetType
        {
            get { return this.m_OffsetType; }
            set { this.m_OffsetType = value; }
        }

        /// <summary>
        /// 観測データをセット
        /// </summary>
        public Station Station
        {
            get { return this.m_Station; }
            set
            {
                // The setter copies into the held station instead of replacing it, so the getter
                // always returns the same object.
                this.m_Station.Copy(value);

                //設置していない場合は
                if (!this.m_Station.SetupDone)
                {
                    //器械座標、器械高を0にしておく
                    this.m_Station.SetInstrumentCoordinate(new Coordinate(0, 0, 0));
                    this.m_Station.SetInstrumentHeight(0);
                    this.m_Station.SetSetupDone(true);
                }
            }
        }

        /// <summary>
        /// 観測値データの取得
        /// </summary>
        public TSRawData TSRawData1
        {
            get { return this.m_TSRawData1; }
            // Unlike Station, these setters replace the stored reference.
            set { this.m_TSRawData1 = value; }
        }
        /// <summary>
        /// 観測値データの取得
        /// </summary>
        public TSRawData TSRawData2
        {
            get { return this.m_TSRawData2; }
            set { this.m_TSRawData2 = value; }
        }
        /// <summary>
        /// 観測値データの取得
        /// </summary>
        public TSRawData TSRawData3
        {
            get { return this.m_TSRawData3; }
            set { this.m_TSRawData3 = value; }
        }

        /// <summary>
        /// オフセット距離のセット／取得
        /// </summary>
        public Distance OffsetSD
        {
            get { return this.m_OffsetSD; }
            set { this.m_OffsetSD = value; }
        }

        /// <summary>
        /// 測定OK
        /// </summary>
        public bool MeasureOK
        {
            get { return this.m_MeasureOK; }
            // Only code in the same assembly can change the flag; SetTSRawData and Clear do so
            // here.
            internal set { this.m_MeasureOK = value; }
        }
        #endregion

        #region メソッド

        /// <summary>
        /// TSの観測データをセット
        /// </summary>
        /// <param name="tsRawData"></param>
        public void SetTSRawData(TSRawData tsRawData)
        {
            // Copies into the inherited TSRawData rather than keeping the argument, then marks the
            // measurement as done for OffsetLog.
            this.TSRawData.Copy(tsRawData);
            this.MeasureOK = true;
        }

        /// <summary>
        /// メッセージを表示して、オフセット計算を終了するかどうかを尋ねる
        /// </summary>
        public void AskEndMessage(BaseFormPageManage parent)
        {
            DialogResult ret;

            ret = MesBox.Show(Resources.QueMes_EndOffset, MessageBoxIcon.Question);

            // Only Yes clears the data and returns the parent to PageParent. Any other answer
            // leaves both unchanged.
            if (DialogResult.Yes == ret)
            {
                this.Clear();

                parent.MoveToThePage(this.PageParent);
            }
        }

        /// <summary>
        /// クリア
        /// </summary>
        public new void Clear()
        {
            // Declared with new, so base.Clear runs first. Offset type, station and target height
            // are kept; the observations, distance and flag are reset.
            base.Clear();

            this.TSRawData.Empty();
            this.TSRawData1.Empty();
            this.TSRawData2.Empty();
            this.TSRawData3.Empty();
            this.OffsetSD = Common.Distance.DataEmpty;

            this.MeasureOK = false;
        }

        /// <summary>
        /// オフセット計算ログを記録
        /// </summary>
        public void OffsetLog(TSRawData tsRawData)
        {
            // Nothing is logged without a log writer, and nothing is logged while MeasureOK is
            // false.
            if (null == this.DataCenter.LogWriter) return;

            if (this.MeasureOK)
            {
                LogRecord recordLog = new LogRecord(this.DataCenter.LogWriter,
                    this.DataCenter.CurrentStation);

                // Each of the six named types maps to one log method. None, or any other value,
                // logs nothing but still reaches the reset below.
                switch (this.SurveyOffsetType)
                {
                    case SurveyOffsetType.Angle:
                        #region Angle offset
                        recordLog.LogOutOfsAngle(tsRawData);
                        #endregion
                        break;
                    case SurveyOffsetType.Cylinder:
                        #region Cylinder offset
                        recordLog.LogOutOfsCylinder(tsRawData);
                        #endregion
                        break;
                    case SurveyOffsetType.HD:
                        #region HD offset
                        recordLog.LogOutOfsHD(tsRawData);
                        #endregion
                        break;
                    case SurveyOffsetType.SD:
                        #region SD offset
                        recordLog.LogOutOfsSD(tsRawData);
                        #endregion
                        break;
                    case SurveyOffsetType.Tape:
                        #region Tapeオフセット
                        recordLog.LogOutOfsTape(tsRawData);
                        #endregion
                        break;
                    case SurveyOffsetType.Target:
                        #region ターゲットオフセット
                        recordLog.LogOutOfsTarget(tsRawData);
                        #endregion
                        break;
                }
                // After logging, the passed observation's offset type is set to None, stored as an
                // int.
                tsRawData.Offset.OffsetType = (int)SurveyOffsetType.None;
            }
        }
        #endregion

        #region ターゲットのプロパティ

        /// <summary>
        /// ターゲットの高さのセット/取得
        /// </summary>
        public Distance TargetHeight
        {
            get { return this.m_TargetHeight; }
            set { this.m_TargetHeight = value; }
        }

        #endregion

        #region Key

        private static string m_Root = @"Measure\Offset";

        /// <summary>
        /// Joins the name to the relative root; for example, "HD" gives Measure\Offset\HD on
        /// Windows.
        /// </summary>
        private static string GetRegKey(string keyName)
        {
            return System.IO.Path.Combine(m_Root, keyName);
        }

        internal static string StackTapeRightLeft
        {
            get { return GetRegKey("TapeRightLeft"); }
        }
        internal static string StackTapeFowardBack
        {
            get { return GetRegKey("TapeFowardBack"); }
        }
        internal static string StackTapeUpDown
        {
            get { return GetRegKey("TapeUpDown"); }
        }
        internal static string StackHD
        {
            get { return GetRegKey("HD"); }
        }
        internal static string StackSD
        {
            get { return GetRegKey("SD"); }
        }
        internal static string StackTargetP1P2
        {
            get { return GetRegKey("TargetP1P2"); }
        }
        internal static string StackTargetP2Pt
        {
            get { return GetRegKey("TargetP2Pt"); }
        }

        internal static string RegRoot
        {
            get { return m_Root; }
        }
        internal static string RegRightLeft
        {
            // Unlike the Stack keys, this name is not combined with the root; RegRoot supplies the
            // root separately.
            get { return "RightLeft"; }
        }

        #endregion
    }
}
