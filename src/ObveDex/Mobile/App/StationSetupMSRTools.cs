/*
 * Supports station setup with three small helpers. StationSetupMSRTools opens the measurement form
 * over the shared setup data and, on OK, copies the form's measurement into the TSRawData it took
 * from that data at construction. CogoCoord turns two north/east coordinates into an azimuth from
 * the first point to the second. ResectionArray bundles one resection point: its coordinate, a
 * selection flag, its raw measurement and its residual.
 */
using System;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;

namespace ObveDex.Mobile.App
{
    /// <summary>
    ///  測定Formを呼び出すクラス
    /// </summary>	  
	/// <created>
	/// </created>
	/// <history>
	/// </history> 
    internal class StationSetupMSRTools
    {
        private StationSetupData m_Data;
        /// <summary>
        /// Captured from the shared data once, in the constructor. Later measurements are copied
        /// into this object rather than assigned over it.
        /// </summary>
        private TSRawData m_TSRawData;

        public StationSetupMSRTools(StationSetupData data)
        {
            m_Data = data;
            m_TSRawData = m_Data.TSRawData;
        }

        ///<summary>
        /// 測定データ
        ///</summary>
        /// <created>
        /// </created>
        /// <history>
        /// </history> 
        public TSRawData TSRawData
        {
            get { return m_TSRawData; }
        }

        /// <summary>
        ///  測定統合計算
        /// </summary>	        
        /// <param name="message">"GetHeightMeasureのメッセージ"</param>
        /// <param name="text">"GetHeightMeasureのタイトル名"</param>
        /// <param name="fixedMode">"固定モード"</param>
        /// <retruns>"true:測定統合計算OK"</retruns>
        /// <created>
        /// </created>
        /// <history>
        /// </history>
        public DialogResult Msr(string message, string text,
            StationSetupMeasureForm.FixedModeType fixedMode)
        {
            // The form receives the shared setup data. Message, FixedMode and Text are set before
            // ShowDialog so the form is configured when it opens.
            using (StationSetupMeasureForm form = new StationSetupMeasureForm(m_Data))
            {
                form.Message = message;
                form.FixedMode = fixedMode;
                form.Text = text;
                if (DialogResult.OK == form.ShowDialog())
                {
                    //測定値を取得
                    m_TSRawData.Copy(form.TSRawData);
                    // The measurement is copied only on OK.
                    return DialogResult.OK;
                }
            }
            // Every non-OK result, and not only Cancel, is reported as Cancel, and the stored
            // measurement is left as it was.
            return DialogResult.Cancel;
        }

        public DialogResult MsrBS(string message, string text,
            StationSetupMeasureForm.FixedModeType fixedMode, Angle angleBS)
        {
            using (StationSetupMeasureForm form = new StationSetupMeasureForm(m_Data))
            {
                form.Message = message;
                // MsrBS differs from Msr only in passing the backsight angle to the form.
                form.AngleBS = angleBS;

                form.FixedMode = fixedMode;
                form.Text = text;
                if (DialogResult.OK == form.ShowDialog())
                {
                    //測定値を取得
                    m_TSRawData.Copy(form.TSRawData);
                    return DialogResult.OK;
                }
            }
            return DialogResult.Cancel;
        }
    }

    /// <summary>
    /// COGO計算コマンドをまとめたクラス
    /// </summary>	  
	/// <created>
	/// </created>
	/// <history>
    /// 2008/08/03 IsNEExistメソッドをAppCommonToolクラスから移動
	/// </history> 
    internal class CogoCoord
    {
        /// <summary>
        /// COGO計算(Cal Azimuth)
        /// </summary>	        
        /// <param name="coordPt1">"座標1"</param>
        /// <param name="coordPt2">"座標2"</param>
        /// <retruns>"Angle 方位角"</retruns>
        ///  <created>
        ///  </created>
        ///  <history>
        /// 2008/08/03 null参照時の修正
        ///  </history>
        public Angle ToAngleDistance(Coordinate coordPt1, Coordinate coordPt2)
        {
            //方位角1の計算
            if (IsNEExist(coordPt1) == false)
                return Angle.DataEmpty;
            // Both points need N and E. Z plays no part, and a missing value gives an empty angle
            // rather than an exception.
            if (IsNEExist(coordPt2) == false)
                return Angle.DataEmpty;
            // Example: from (N 0, E 0) to (N 0, E -1) gives dN 0 and dE -1.
            Distance distN = coordPt2.N - coordPt1.N;
            Distance distE = coordPt2.E - coordPt1.E;

            //0除去
            if (distN == (Distance)0.0 && distE == (Distance)0.0)
                return Angle.DataEmpty;

            // The arguments are east first, then north, so 0 points north and the angle grows
            // toward east. For the example, Atan2(-1, 0) is -π/2.
            Angle aPt1 = Math.Atan2(distE, distN);
            //方向の変換：(-180 ~ 180) → (0 ~ 360)
            if (aPt1 < 0)
                aPt1 += (Angle)(Math.PI * 2);

            // The result lies in [0, 2π). The example's -π/2 becomes 3π/2, which is west.
            return aPt1;
        }

        /// <summary>
        /// 座標チェック(NとEの両方のみ)
        /// </summary>	        
        /// <param name="coord">"判定する座標"</param>
        /// <retruns>"true:NとEが存在する為計算可"</retruns>
        ///  <created>
        ///  </created>
        ///  <history>
        /// 2008/08/03 計算を行うにはN,Eの両方が必要と思われる為修正
        ///  </history>
        public bool IsNEExist(Coordinate coord)
        {
            // True only when both N and E are set. The Z value is not checked.
            if (coord.N != Distance.DataEmpty && coord.E != Distance.DataEmpty)
                return true;
            return false;
        }
    }

    /// <summary>
    /// 後方交会法点の結果を格納するクラス
    /// </summary>
    /// <created>
    /// </created>
    /// <history>
    /// </history>
    internal class ResectionArray
    {
        private SurveyCoordinate m_Coord = new SurveyCoordinate();
        /// <summary>
        /// A new point starts as checked, that is, included.
        /// </summary>
        private bool m_Checked = true;
        private TSRawData m_TSRawData = new TSRawData();
        private Common.Calculation.ResectionResidual m_ResectionResidual = new Common.Calculation.ResectionResidual();

        public SurveyCoordinate Coord
        {
            get { return m_Coord; }
            set { m_Coord = value; }
        }
        public bool Checked
        {
            get { return m_Checked; }
            set { m_Checked = value; }
        }
        public TSRawData TSRawData
        {
            get { return m_TSRawData; }
            // The setter copies the incoming values into the existing object instead of replacing
            // the reference. The other setters here replace their fields outright.
            set { m_TSRawData.Copy(value); }
        }
        public Common.Calculation.ResectionResidual ResectionResidual
        {
            get { return m_ResectionResidual; }
            set { m_ResectionResidual = value; }
        }
    }
}
