/*
 * Holds the values shared by the multi-angle measurement screens. These are the horizontal angles
 * for the first foresight reading and the backsight, two raw readings, the current and average
 * angles, a count and a completion flag. The screens read and write them through plain properties.
 * Clear resets everything, together with the base data, before a new measurement starts.
 */
namespace ObveDex.Mobile.App {
    using ObveDex.Mobile.Common;
    

	/// <summary>
	/// 
	/// 多角測定画面を表示するためのデータクラス
	/// 
	/// </summary>
	internal class MultiangleData:BaseData {

        #region "フィールド・定数"

        /// <summary>
        /// Angle is initialised from the integer 0, and Clear assigns the same value again when it
        /// resets.
        /// </summary>
        private Angle m_AngleFirstHA = 0;
        private Angle m_AngleBS = 0;
        private TSRawData m_TSRawData1 = new TSRawData();               //１回目の器械高測定器械高測定は含まない
        private TSRawData m_TSRawData2 = new TSRawData();               //２回目の器械高測定器械高測定は含まない
        private Angle m_AngleMulti = 0;
        private Angle m_AngleAverage = 0;

        /// <summary>
        /// Starts at zero by default. Clear sets it back to zero.
        /// </summary>
        private int m_Count;

        /// <summary>
        /// Only code in this assembly can set it, through the internal setter. Clear resets it to
        /// false.
        /// </summary>
        private bool m_MeasureOK;

        #endregion
        #region "Public メソッド"

        /// <summary>
        /// Fields keep their initial values here, because the constructor does not call Clear.
        /// </summary>
        public MultiangleData(DataCenter instance, StationSetup stationsetup) {
            this.DataCenter = instance;
            this.StationSetup = stationsetup;
        }

        #endregion

        #region "Public プロパティ"

        /// <summary>
        /// 前視点の最初に観測した時の水平角を持つプロパティ
        /// </summary>
        public Angle AngleFirlstHA {
            set {
                this.m_AngleFirstHA = value;
            }
            get {
                return this.m_AngleFirstHA;
            }
        }

        /// <summary>
        /// 後視のターゲット観測時の水平角を持つプロパティ
        /// </summary>
        public Angle AngleBS {
            set {
                this.m_AngleBS = value;
            }
            get {
                return this.m_AngleBS;
            }
        }

        /// <summary>
        /// 器械高測定結果の最初一回目測定時の座標データクラス
        /// </summary>
        public TSRawData TSRawData1 {
            set {
                this.m_TSRawData1 = value;
            }
            get {
                return this.m_TSRawData1;
            }
        }

        /// <summary>
        /// ２回目の器械高測定結果の座標データクラス
        /// </summary>
        public TSRawData TSRawData2 {
            set {
                this.m_TSRawData2 = value;
            }
            get {
                return this.m_TSRawData2;
            }
        }

        /// <summary>
        /// 水平角を持つプロパティ
        /// 前視・後視共通
        /// </summary>
        public Angle AngleMulti {
            set {
                this.m_AngleMulti = value;
            }
            get {
                return this.m_AngleMulti;
            }
        }

        /// <summary>
        /// 計算している水平角の平均を持つプロパティ
        /// </summary>
        public Angle AngleAverage {
            get {
                return this.m_AngleAverage;
            }
            set {
                this.m_AngleAverage = value;
            }
        }

        /// <summary>
        /// 多角測定の回数を持つプロパティ
        /// </summary>
        public int Count {
            get {
                return this.m_Count;
            }
            set {
                this.m_Count = value;
            }
        }

        /// <summary>
        /// 測定完了か
        /// </summary>
        public bool MeasureOK
        {
            internal set { this.m_MeasureOK = value; }
            get { return this.m_MeasureOK; }
        }
        #endregion

        #region "Public 関数"

        /// <summary>
        /// クリアメソッド
        /// 
        /// 多角測定データクラスと器械高データクラスをクリア 
        /// 
        /// </summary>
        public void Clear() {
            // Base data is reset first. Then the fields of this class are reset.
            base.Clear();
            // Empty is called on whatever instances the properties hold right now. An object
            // assigned through the TSRawData1 or TSRawData2 setter is emptied in place, not
            // replaced.
            this.TSRawData1.Empty();  //１回目の器械高測定データクラス
            this.TSRawData2.Empty();  //２回目の器械高測定データクラス
            this.m_AngleAverage = 0;  //前視後視共通
            this.m_AngleMulti = 0;
            this.m_Count = 0;
            // Resetting through the property setters has the same effect as writing the fields,
            // since the setters only assign.
            this.AngleFirlstHA = 0;
            this.AngleBS = 0;
            this.MeasureOK = false;
        }
        #endregion
    }

}
