/*
 * Holds one horizontal angle, one vertical angle and two slope distances for
 * additional-calculation input, and moves them between memory and the registry names HA, VA, SD1
 * and SD2 under the Debug\TsuikaiMsr key. Read replaces all four fields from the registry, and
 * Write stores all four back, so values set through the properties reach the registry only when
 * Write is called.
 */
using System.Windows.Forms;
using System.Diagnostics;
using System.Resources;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>追加計算入力データの取得/保持</summary>
    /// <CreateDate>2008/07/28</CreateDate>
    /// <UpDate>2008/07/28</UpDate>
    internal class MeasureManualTsuikaiDataPrmIO
    {
        /// <summary>
        /// The constructor does no work; every value starts at zero until Read or a setter changes
        /// it.
        /// </summary>
        public MeasureManualTsuikaiDataPrmIO()
        {
        }

        // レジストリの設定キー
        private const string dfKey = @"Debug\TsuikaiMsr";

        // レジストリの水平角
        private const string dfHA = "HA";

        // レジストリの鉛直角
        private const string dfVA = "VA";

        // レジストリの斜距離1
        private const string dfSD1 = "SD1";

        // レジストリの斜距離2
        private const string dfSD2 = "SD2";

#region プロパティ-水平角
        /// <summary>
        /// 角度を取得、設定
        /// </summary>
        public Angle HA
        {
            get { return m_HA; }
            set { m_HA = value; }
        }
        /// <summary>
        /// Starts at zero, so calling Write before any Read or set stores zero.
        /// </summary>
        Angle m_HA = (Angle)0.0;
#endregion

#region プロパティ-垂直角
        /// <summary>
        /// 角度を取得、設定
        /// </summary>
        public Angle VA
        {
            get { return m_VA; }
            set { m_VA = value; }
        }
        public Angle m_VA = (Angle)0.0;
#endregion

#region プロパティ-斜距離1
        /// <summary>
        /// 距離を取得、設定
        /// </summary>
        public Distance SD1
        {
            get { return m_SD1; }
            set { m_SD1 = value; }
        }
        public Distance m_SD1 = (Distance)0.0;
#endregion

#region プロパティ-斜距離2
        /// <summary>
        /// 距離を取得、設定
        /// </summary>
        public Distance SD2
        {
            get { return m_SD2; }
            set { m_SD2 = value; }
        }
        public Distance m_SD2 = (Distance)0.0;
#endregion

        /// <summary>
        /// データをレジストリから取得
        /// </summary>
        public void Read()
        {
            // Each value is read under the same key with zero passed as the fallback argument, and
            // whatever was set earlier in memory is overwritten.
            m_HA = RegistryAngle.GetValue(dfKey, dfHA, (Angle)0.0);
            m_VA = RegistryAngle.GetValue(dfKey, dfVA, (Angle)0.0);
            m_SD1 = RegistryDistance.GetValue(dfKey, dfSD1, (Distance)0.0);
            m_SD2 = RegistryDistance.GetValue(dfKey, dfSD2, (Distance)0.0);
        }

        /// <summary>
        /// データをレジストリへ設定
        /// </summary>
        public void Write()
        {
            // Uses the same names Read uses, so a later Read returns these values.
            RegistryAngle.SetValue(dfKey, dfHA, m_HA);      // 水平角
            RegistryAngle.SetValue(dfKey, dfVA, m_VA);      // 垂直角
            RegistryDistance.SetValue(dfKey, dfSD1, m_SD1); // 斜距離1
            RegistryDistance.SetValue(dfKey, dfSD2, m_SD2); // 斜距離2
        }
    }
}
