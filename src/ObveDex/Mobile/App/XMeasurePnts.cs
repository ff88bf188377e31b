/*
 * Wraps one width-measurement record (DbXMeasurePnts) for the app layer. Every public property
 * reads or writes the same-named member of the wrapped record, and the class keeps no other state.
 * Replacing the record through the internal DbXMeasurePnts property makes every property act on
 * the new record at once. Values are not checked or converted on the way through.
 */
using System;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 横断幅員はかり用計測データレコードクラスです。
    /// </summary>
    public class XMeasurePnts
    {
        #region フィールド属性
        /// <summary>
        /// 横断幅員はかり用計測データデータベースレコードオブジェクトです。
        /// </summary>
        private DBManager.DbXMeasurePnts m_xmeasurePnts;
        /// <summary>
        /// 横断幅員はかり用計測データデータベースレコードオブジェクトです。
        /// </summary>
        internal DbXMeasurePnts DbXMeasurePnts
        {
            // Internal access to the record itself; whatever is assigned here is what all the
            // public properties read and write from then on.
            get { return m_xmeasurePnts; }
            set { m_xmeasurePnts = value; }
        }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタです。
        /// 初期化は、DbXMeasurePntsのコンストラクタに任せます。
        /// </summary>
        public XMeasurePnts()
        {
            // All default values come from the DbXMeasurePnts constructor and nothing is set here,
            // so a new object always starts with its own record.
            m_xmeasurePnts = new DbXMeasurePnts();

        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 横断幅員はかり用計測データID
        /// </summary>
        public int XMeasurePntsID
        {
            // Read-only: the ID can only be set on the record itself.
            get { return m_xmeasurePnts.XMeasurePntsID; }
        }

        /// <summary>
        /// 諸属性名
        /// </summary>
        public string Name
        {
            get { return m_xmeasurePnts.Name; }
            set { m_xmeasurePnts.Name = value; }
        }
        /// <summary>
        /// 中心測点高さ
        /// </summary>
        public double HeightCenter
        {
            get { return m_xmeasurePnts.HeightCenter; }
            set { m_xmeasurePnts.HeightCenter = value; }
        }
        /// <summary>
        /// 高さ入力種別
        /// </summary>
        public int HeightType
        {
            // Stored as a plain int code; this class does not define or check which values are
            // allowed.
            get { return m_xmeasurePnts.HeightType; }
            set { m_xmeasurePnts.HeightType = value; }
        }
        /// <summary>
        /// 高さ入力値
        /// </summary>
        public Distance HeightInput
        {
            // HeightInput, HeightRef and HeightBuff are Distance values, while HeightCenter is a
            // plain double.
            get { return m_xmeasurePnts.HeightInput; }
            set { m_xmeasurePnts.HeightInput = value; }
        }
        /// <summary>
        /// 基準測点高さ
        /// </summary>
        public Distance HeightRef
        {
            get { return m_xmeasurePnts.HeightRef; }
            set { m_xmeasurePnts.HeightRef = value; }
        }
        /// <summary>
        /// 幅員高低実装値
        /// </summary>
        public Distance HeightBuff
        {
            get { return m_xmeasurePnts.HeightBuff; }
            set { m_xmeasurePnts.HeightBuff = value; }
        }
        /// <summary>
        /// 路線計測データ計測完了フラグ
        /// </summary>
        public bool SurveyDone
        {
            // Passed straight through; this class does not change it when other properties are
            // set.
            get { return m_xmeasurePnts.SurveyDone; }
            set { m_xmeasurePnts.SurveyDone = value; }
        }
        /// <summary>
        /// 計測機種名
        /// </summary>
        public string MachineName
        {
            get { return m_xmeasurePnts.MachineName; }
            set { m_xmeasurePnts.MachineName = value; }
        }
        /// <summary>
        /// 計測機製造番号
        /// </summary>
        public string SerialNO
        {
            get { return m_xmeasurePnts.SerialNO; }
            set { m_xmeasurePnts.SerialNO = value; }
        }
        /// <summary>
        /// 計測機オペレータ
        /// </summary>
        public string Observer
        {
            get { return m_xmeasurePnts.Observer; }
            set { m_xmeasurePnts.Observer = value; }
        }

        /// <summary>
        /// 中心位置測点距離
        /// </summary>
        public Distance CumulativeDist
        {
            // CumulativeDist, EccentricDist and Width are independent values here; this class
            // derives none of them from the others.
            get { return m_xmeasurePnts.CumulativeDist; }
            set { m_xmeasurePnts.CumulativeDist = value; }
        }
        /// <summary>
        /// 偏心距離
        /// </summary>
        public Distance EccentricDist
        {
            get { return m_xmeasurePnts.EccentricDist; }
            set { m_xmeasurePnts.EccentricDist = value; }
        }
        /// <summary>
        /// 幅員
        /// </summary>
        public Distance Width
        {
            get { return m_xmeasurePnts.Width; }
            set { m_xmeasurePnts.Width = value; }
        }
        /// <summary>
        /// 幅員の計算方法
        /// </summary>
        public int WidthType
        {
            // Like HeightType, a plain int code with no range check in this class.
            get { return m_xmeasurePnts.WidthType; }
            set { m_xmeasurePnts.WidthType = value; }
        }
        /// <summary>
        /// 単項目測定値
        /// </summary>
        public Distance WidthInput
        {
            get { return m_xmeasurePnts.WidthInput; }
            set { m_xmeasurePnts.WidthInput = value; }
        }
        /// <summary>
        /// 幅員実装値
        /// </summary>
        public Distance WidthBuff
        {
            get { return m_xmeasurePnts.WidthBuff; }
            set { m_xmeasurePnts.WidthBuff = value; }
        }
        /// <summary>
        /// 天気状態
        /// </summary>
        public WeatherCode? WeatherCode
        {
            // Nullable, so the record can hold no weather value at all; code reading it has to
            // handle null.
            get { return m_xmeasurePnts.WeatherCode; }
            set { m_xmeasurePnts.WeatherCode = value; }
        }
        /// <summary>
        /// 風力スケール
        /// </summary>
        public int? WindScale
        {
            // Also nullable; null is passed through unchanged in both directions.
            get { return m_xmeasurePnts.WindScale; }
            set { m_xmeasurePnts.WindScale = value; }
        }
        /// <summary>
        /// 作成日付
        /// </summary>
        public DateTime CreateDate
        {
            // Set by the caller; nothing in this class fills it in automatically.
            get { return m_xmeasurePnts.CreateDate; }
            set { m_xmeasurePnts.CreateDate = value; }
        }

        #endregion
    }
}
