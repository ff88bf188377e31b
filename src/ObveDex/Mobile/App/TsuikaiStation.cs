/*
 * Holds one added instrument station for the app layer. Most properties read and write fields of
 * the held DbTkStation, covering station name, instrument height, eccentric point, model and
 * serial number, observer, weather, wind, pressure, temperature, ppm and atmospheric correction.
 * The backsight name is the one value kept outside that row. Clear swaps in a fresh row.
 */
using System;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 追加器械点クラス
    /// </summary>
    public class TsuikaiStation
    {
        #region << Field >>

        /// <summary>DBへ追加器械点情報</summary>
        private DbTkStation m_tkStation;

        /// <summary>後視点名</summary>
        private string m_bsName;

        #endregion

        #region <<Public Method >>

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TsuikaiStation()
        {
            // Every row-backed property dereferences m_tkStation, so it starts as an empty row
            // rather than null.
            m_tkStation = new DbTkStation();
        }

        #endregion

        #region << Property >>

        /// <summary>
        /// DBへ追加器械点情報
        /// </summary>
        internal DbTkStation DbTkStation
        {
            get { return m_tkStation; }
            // Lets the data layer swap in a database row; the backsight name is not part of the
            // row and is left unchanged.
            set { m_tkStation = value; }
        }

        /// <summary>器械点名</summary>
        public string InstrumentName
        {
            get { return m_tkStation.StationName; }
            set { m_tkStation.StationName = value; }
        }

        /// <summary>後視点名</summary>
        public string BackSightName
        {
            get { return m_bsName; }
            set { m_bsName = value; }
        }

        /// <summary>器械高</summary>
        public Distance InstrumentHeight
        {
            get { return m_tkStation.Hi; }
            set { m_tkStation.Hi = value; }
        }

        /// <summary>偏心点有無</summary>
        public bool EccentricPnt
        {
            get { return m_tkStation.EccentricPnt; }
            set { m_tkStation.EccentricPnt = value; }
        }

        /// <summary>器械機種名</summary>
        public string ModelName
        {
            get { return m_tkStation.ModelName; }
            set { m_tkStation.ModelName = value; }
        }

        /// <summary>製造番号</summary>
        public string SerialNO
        {
            get { return m_tkStation.SerialNo; }
            set { m_tkStation.SerialNo = value; }
        }

        /// <summary>観測者</summary>
        public string Observer
        {
            get { return m_tkStation.Observer; }
            set { m_tkStation.Observer = value; }
        }

        /// <summary>
        /// 追加器械点IDを取得する。
        /// </summary>
        public int StatonID
        {
            // No setter; the ID is the row's StationID.
            get { return m_tkStation.StationID; }
        }

        /// <summary>天気</summary>
        public WeatherCode WeatherCode
        {
            get { return m_tkStation.WeatherCode; }
            set { m_tkStation.WeatherCode = value; }
        }

        /// <summary>風scale</summary>
        public WindScale WindCode
        {
            // The row stores the wind scale as an Int32, cast to and from the WindScale enum.
            get { return (WindScale)m_tkStation.WindScale; }
            set { m_tkStation.WindScale = (Int32)value; }
        }

        /// <summary>気圧</summary>
        public Pressure Pressure
        {
            get { return m_tkStation.Pressure; }
            set { m_tkStation.Pressure = value; }
        }

        /// <summary>温度</summary>
        public Temperature Temparature
        {
            get { return m_tkStation.Temperature; }
            set { m_tkStation.Temperature = value; }
        }

        /// <summary>気象補正値(ppm)</summary>
        public double? PPM
        {
            get { return m_tkStation.PPM; }
            set { m_tkStation.PPM = value; }
        }

        /// <summary>気象補正</summary>
        public bool AtmosphericCorrection
        {
            get { return m_tkStation.AtmosphericCorrection; }
            set { m_tkStation.AtmosphericCorrection = value; }
        }

        /// <summary>
        /// 器械点クラスのデータをクリアする。
        /// </summary>
        public void Clear()
        {
            // Only the DbTkStation is replaced; m_bsName is not touched, so BackSightName keeps
            // its value across Clear.
            m_tkStation = new DbTkStation();
        }
        #endregion
    }
}
