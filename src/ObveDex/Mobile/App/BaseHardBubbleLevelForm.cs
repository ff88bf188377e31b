/*
 * Shows a bubble level for the instrument's tilt sensor and lets the user pick the tilt-correction
 * mode (off, mode 1, mode 2) and the laser plummet switch. Each tsControl TiltChanged event, and
 * each direct call of its handler, converts the X and Y tilt to rounded arc-seconds in m_TiltX and
 * m_TiltY. It then updates the tilt labels and the arrow guides and repaints the picture box,
 * which draws a frame, a protractor and three bubbles offset by the tilt. The mode lives in m_Prm:
 * it is read in the constructor and in OnActivated, kept in memory by the radio handler, and
 * written and sent to the instrument by CheckTilt after a range check. LCDPowerSave is set to On
 * while the form is shown or active, and the previous value is restored on Close or deactivation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.Communications;
using ObveDex.Mobile.UIParts;

using Common = ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    public partial class BaseHardBubbleLevelForm : BaseFormNextPrev
    {
        /// <summary>
        /// Holds the correction mode as 0, 1 or 2, which SetTiltDataToTSControl maps to OFF,
        /// TCR_SINGLE and TCR_DUAL. Radio changes update it only in memory; ControlToData is the
        /// only place here that writes it back.
        /// </summary>
        private CorrectionPrmIO m_Prm = new CorrectionPrmIO();
        /// <summary>
        /// Starts as Dual. The constructor replaces it from the instrument outside design mode, and
        /// OnActivated refreshes it.
        /// </summary>
        private TSControl.TiltSensorType m_TiltSensorType = TSControl.TiltSensorType.Dual;
        /// <summary>
        /// Fallback text; the constructor replaces both strings with resource text.
        /// </summary>
        private string m_TiltCorrOver = "Over";
        private string m_TiltCorrOff = "OFF";

        /// <summary>
        /// Clamp, in arc-seconds, for the large two-axis bubble offset in GetBubbleOffset.
        /// </summary>
        private const int dfScaleMaxXY = 600;
        /// <summary>
        /// Clamp, in arc-seconds, for the two small one-axis bubbles in GetBubbuleOffsetSmall.
        /// </summary>
        private const int dfScaleMax = 180;
        /// <summary>
        /// Over-range limit in arc-seconds, used by CheckTiltRange and TiltString.
        /// </summary>
        private const int dfTiltMax = 210;
        /// <summary>
        /// Sentinel that AngleToSec returns when the angle has no value; IsDraw checks for it.
        /// </summary>
        private const int dfNoneData = 1000;

        private Image m_ImageBack;

        protected Image m_ImageFrame;
        protected Image m_ImageBubbleXY;
        protected Image m_ImageBubbleX;
        protected Image m_ImageBubbleY;

        /// <summary>
        /// Top-left drawing positions of the bubbles in unscaled design coordinates. The
        /// constructor sets them so that each image centre sits on its scale centre, and DrawImage
        /// scales them by m_XRate and m_YRate.
        /// </summary>
        protected Point m_BubbleXY = new Point();
        protected Point m_BubbleX = new Point();
        protected Point m_BubbleY = new Point();

        /// <summary>
        /// Tilt in whole arc-seconds, or dfNoneData when the sensor gives no value.
        /// </summary>
        private int m_TiltX;
        private int m_TiltY;

        /// <summary>
        /// Factors from design coordinates to screen pixels. The constructor sets 0.8, or 1.6 on
        /// VGA; ReconstructionDisplay sets 1.0, or 2.0 on VGA.
        /// </summary>
        protected double m_XRate;
        protected double m_YRate;

        protected int TiltX
        {
            get { return m_TiltX; }
        }

        protected int TiltY
        {
            get { return m_TiltY; }
        }

        public BaseHardBubbleLevelForm()
        {
            InitializeComponent();

            // The bubble images must be loaded before the position offsets below, which use their
            // sizes.
            m_ImageFrame = AppResources.LoadBitMap(BitMapType.TiltSurface);
            m_ImageBack = AppResources.LoadBitMap(BitMapType.TiltProtractor);
            m_ImageBubbleXY = AppResources.LoadBitMap(BitMapType.TiltBbbleXY);
            m_ImageBubbleX = AppResources.LoadBitMap(BitMapType.TiltBbbleX);
            m_ImageBubbleY = AppResources.LoadBitMap(BitMapType.TiltBbbleY);

            pictureBox_Scale.Icon = AppResources.LoadIcon(IconType.SettLevelAngle);

            // 初期色設定
            panel_Bubble.BackColor = this.BackColor;

            // 文字列設定
            this.TiltCorrOver = Properties.Resources.TiltCorrOver;
            this.TiltCorrOff = Properties.Resources.TiltCorrOff;

            // デザインモード以外
            if (!Common.DesignSupport.IsDesignMode)
            {
                // 測定器制御
                OnLaserPlummet();

                // 傾斜センサー設定
                m_TiltSensorType = tsControl.InstInformation.TiltSensor;

                // 測定器が非対応の場合
                if (m_TiltSensorType == TSControl.TiltSensorType.Axis1)
                {
                    // radioButton_2 selects mode 2. OnUp and OnDown also never move to it for an
                    // Axis1 sensor.
                    radioButton_2.Enabled = false; // 「1軸」を選択不可
                }
            }

            // DPI
            m_XRate = 0.8;
            m_YRate = 0.8;
            // VGA doubles both rates.
            if (Common.DPITool.Type == Common.DPITool.DisplayType.VGA)
            {
                m_XRate = 1.6;
                m_YRate = 1.6;
            }

            // Puts the image centre on (56,56). For example, a 21-pixel-wide image gives
            // (int)(-10.5)+1 = -9, because the cast truncates toward zero, so the left edge is at
            // 47.
            m_BubbleXY.Offset(56, 56);
            m_BubbleXY.Offset(
                     (int)(-m_ImageBubbleXY.Width / 2.0) + 1,
                     (int)(-m_ImageBubbleXY.Height / 2.0) + 1);

            // The X bubble is centred on (56,127) and the Y bubble on (127,56). In painting, the X
            // bubble moves only horizontally and the Y bubble only vertically.
            m_BubbleX.Offset(56, 127);
            m_BubbleX.Offset(
                    (int)(-m_ImageBubbleX.Width / 2.0) + 1,
                    (int)(-m_ImageBubbleX.Height / 2.0) + 1);

            m_BubbleY.Offset(127, 56);
            m_BubbleY.Offset(
                    (int)(-m_ImageBubbleY.Width / 2.0) + 1,
                    (int)(-m_ImageBubbleY.Height / 2.0) + 1);

            // Setting Checked raises radioButton_CheckedChanged when the value changes. That
            // handler sets m_Prm.CorrectionTilt from the checked button and refreshes the display,
            // so the Axis1 fallback also turns a stored 2 into 1 in memory. A stored value other
            // than 0 to 2 checks nothing here.
            m_Prm.Read();
            switch (m_Prm.CorrectionTilt)
            {
            case 0:
                radioButton_Off.Checked = true;
                break;
            case 1:
                radioButton_1.Checked = true;
                break;
            case 2:
                // Same one-axis fallback as in ShowHardStatus; both places must stay in step.
                if (m_TiltSensorType == TSControl.TiltSensorType.Axis1)
                {
                    radioButton_1.Checked = true; // 対応していない場合は強制的に１軸がチェックされるので同期をとる
                }
                else
                {
                    radioButton_2.Checked = true;
                }
                break;
            }
        }

        #region ダイアログ表示
        // この画面を表示しているか
        static private bool m_HardBubbleLevelVisible = false;
        /// <summary>
        /// Static, so it is shared by every instance. ShowDialog sets it and Close clears it.
        /// </summary>
        static public bool HardBubbleLevelVisible
        {
            get { return m_HardBubbleLevelVisible; }
            set { m_HardBubbleLevelVisible = value; }
        }
        
        /// <summary>
        /// Hides the base ShowDialog with new, so these steps run only when the call goes through
        /// this type. The caller blocks until the dialog closes.
        /// </summary>
        new public DialogResult ShowDialog()
        {
            BaseFormPageManage.BlockOnDeactivate = true;
            HardBubbleLevelVisible = true;
            ChangeLCDPowerSaveMode();
            return base.ShowDialog();
        }
        /// <summary>
        /// Hides the base Close with new. It clears the visible flag and restores the LCD mode
        /// before closing.
        /// </summary>
        new public void Close()
        {
            BaseFormPageManage.BlockOnActivated = false;
            HardBubbleLevelVisible = false;
            RestoreLCDPowerSaveMode();
            base.Close();
        }
        #endregion
        
        #region 副画面対応の測定器
        /// <summary>
        /// Virtual and called from the constructor outside design mode. Without a laser plummet,
        /// the slider and its labels are hidden and the bubble panel moves up. The arrows are
        /// brought in front of the other controls in panel_Bubble, including pictureBox.
        /// </summary>
        protected virtual void OnLaserPlummet()
        {
            if (!tsControl.InstInformation.LaserPlummet)
            {
                // レーザー求心に対応していない場合は、設定項目を隠す
                trackBar_LaserPlummet.Visible = false;
                label_Laser.Visible = false;
                label_LaserOff.Visible = false;
                // 水準器の表示位置を変更
                panel_Bubble.Location = new Point(0, 15);
            }

            pictureBoxArrowL.BringToFront();
            pictureBoxArrowR.BringToFront();
            pictureBoxArrowU.BringToFront();
        }
        #endregion

        #region 水準器画面と傾斜補正画面のチェック共通処理
        /// <summary>
        /// The order matters. The chosen mode is saved first, then the current tilt is checked
        /// against it, and only if that passes are the laser turned off and the mode sent. On
        /// false, the file is already updated but the instrument is not.
        /// </summary>
        protected bool CheckTilt()
        {
            // 設定内容 -> データ
            ControlToData();

            // ボタン名カレントの補正値が超えていないか
            if (!CheckTiltRange())
            {
                return false;
            }

            // データ -> 測定器
            tsControl.LaserPlummet = TSControl.LaserPlummetSwitch.LaserOff;
            SetTiltDataToTSControl();

            return true;
        }

        /// <summary>
        /// The first checked button wins. If none is checked, the mode is left as it was but is
        /// still written.
        /// </summary>
        private void ControlToData()
        {
            if (radioButton_1.Checked)
            {
                m_Prm.CorrectionTilt = 1;
            }
            else if (radioButton_2.Checked)
            {
                m_Prm.CorrectionTilt = 2;
            }
            else if (radioButton_Off.Checked)
            {
                m_Prm.CorrectionTilt = 0;
            }

            m_Prm.Write(); // 傾斜補正情報をファイルに更新する
        }

        /// <summary>
        /// Mode 1 checks only Y and uses &gt;=, while mode 2 checks both axes and uses &gt;. So a Y
        /// of 210 fails in mode 1 but passes in mode 2. The dfNoneData value of 1000 fails both
        /// modes.
        /// </summary>
        private bool CheckTiltRange()
        {
            switch (m_Prm.CorrectionTilt)
            {
            case 1:
                if (Math.Abs(m_TiltY) >= dfTiltMax) // 補正１軸X方向OVERチェック
                    return false;
                break;

            case 2:
                if ((Math.Abs(m_TiltY) > dfTiltMax) ||
                    (Math.Abs(m_TiltX) > dfTiltMax)) // 補正２軸X方向Y方向OVERチェック
                    return false;
                break;

            case 0:  // 補正しない
            default:
                break;
            }

            return true;
        }

        /// <summary>
        /// Any value other than 0 to 2 leaves tsControl.CorrectionTilt unchanged.
        /// </summary>
        private void SetTiltDataToTSControl()
        {
            switch (m_Prm.CorrectionTilt)
            {
            case 0:
                tsControl.CorrectionTilt = TSControl.CorrectionTiltValue.OFF;
                break;
            case 1:
                tsControl.CorrectionTilt = TSControl.CorrectionTiltValue.TCR_SINGLE;
                break;
            case 2:
                tsControl.CorrectionTilt = TSControl.CorrectionTiltValue.TCR_DUAL;
                break;
            default:
                break;
            }
        }
        #endregion

        #region X補正値1° , 視準値Y補正1° の見出し処理の共通化
        /// <summary>
        /// Lets derived forms run the full refresh (labels, arrows, repaint) that the private
        /// TiltChanged handler does.
        /// </summary>
        protected void TSControlTiltChanged()
        {
            tsControl_TiltChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// All three modes set the same texts. They differ only in style: mode 0 bolds neither axis
        /// and shows both Off labels, mode 1 bolds Y and shows only the X Off label, and mode 2
        /// bolds both and hides both Off labels. Other values change nothing.
        /// </summary>
        protected virtual void TiltXYTitle()
        {
            switch (m_Prm.CorrectionTilt)
            {
            case 0:
                label_TiltX.Text = TiltString(m_TiltX);
                label_TiltY.Text = TiltString(m_TiltY);
                SetFontBold(false, ref label_TiltX, ref label_TiltXOff);
                SetFontBold(false, ref label_TiltY, ref label_TiltYOff);
                break;

            case 1:
                label_TiltX.Text = TiltString(m_TiltX);
                label_TiltY.Text = TiltString(m_TiltY);
                SetFontBold(false, ref label_TiltX, ref label_TiltXOff);
                SetFontBold(true, ref label_TiltY, ref label_TiltYOff);
                break;

            case 2:

                label_TiltX.Text = TiltString(m_TiltX);
                label_TiltY.Text = TiltString(m_TiltY);
                SetFontBold(true, ref label_TiltX, ref label_TiltXOff);
                SetFontBold(true, ref label_TiltY, ref label_TiltYOff);
                break;

            default:
                break;
            }
        }

        /// <summary>
        /// For example, 215 or -210 gives the over text, and so does dfNoneData (1000). A value of
        /// 120 is formatted by RoundEx.ToStringMSView.
        /// </summary>
        protected string TiltString(int tilt)
        {
            if (Math.Abs(tilt) >= dfTiltMax)
            {
                return TiltCorrOver;
            }
            else
            {
                return RoundEx.ToStringMSView(tilt);
            }
        }
        #endregion

        #region 水準器/傾斜補正の電源ＯＦＦ防止制御(ＩＭ３５Ｄ特有の処理)
        private TSControl.LCDPowerSaveType m_prevLcdPowerSaveMode;
        private bool m_hasLcdPowerSaveMode;

        /// <summary>
        /// The flag ensures the saved value is taken only once. ShowDialog and then OnActivated
        /// both call this, and without the flag the second call would save On as the previous mode.
        /// </summary>
        protected void ChangeLCDPowerSaveMode()
        {
            if (!m_hasLcdPowerSaveMode)
            {
                m_hasLcdPowerSaveMode = true;
                m_prevLcdPowerSaveMode = tsControl.LCDPowerSave;
                tsControl.LCDPowerSave = TSControl.LCDPowerSaveType.On;
            }
        }

        /// <summary>
        /// Does nothing unless a mode was saved. It clears the flag so the next activation saves
        /// again.
        /// </summary>
        protected void RestoreLCDPowerSaveMode()
        {
            if (m_hasLcdPowerSaveMode)
            {
                m_hasLcdPowerSaveMode = false;
                tsControl.LCDPowerSave = m_prevLcdPowerSaveMode;
            }
        }
        #endregion

        protected int CorrectionTilt
        {
            get { return m_Prm.CorrectionTilt; }
        }

        protected string TiltCorrOver
        {
            get { return m_TiltCorrOver; }
            set { m_TiltCorrOver = value; }
        }

        protected string TiltCorrOff
        {
            get { return m_TiltCorrOff; }
            set { m_TiltCorrOff = value; }
        }

        /// <summary>
        /// Both axes need data. Otherwise the bubbles are skipped but the frame and protractor are
        /// still drawn.
        /// </summary>
        private bool IsDraw
        {
            get
            {
                if (m_TiltX != dfNoneData && m_TiltY != dfNoneData)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Uses 1.0 and 2.0 instead of the constructor's 0.8 and 1.6. The bubble positions stay in
        /// design units, so the whole drawing rescales. It does not repaint anything itself.
        /// </summary>
        protected void ReconstructionDisplay()
        {
            if (Common.DPITool.Type == Common.DPITool.DisplayType.VGA)
            {
                m_XRate = 2.0;
                m_YRate = 2.0;
            }
            else
            {
                m_XRate = 1.0;
                m_YRate = 1.0;
            }
        }

        /// <summary>
        /// For example, point (47,47) with size (5,-3) gives (52,44).
        /// </summary>
        protected Point GetOffsetPoint(Point point, Size size)
        {
            return new Point(point.X + size.Width, point.Y + size.Height);
        }

        /// <summary>
        /// Re-reads the stored mode and the sensor type on each activation, then syncs the controls
        /// and redraws. Any exception is shown to the user and not rethrown.
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                ChangeLCDPowerSaveMode();

                base.OnActivated();

                m_Prm.Read();

                // 傾斜センサー設定
                m_TiltSensorType = tsControl.InstInformation.TiltSensor;

                // 画面表示更新
                ShowHardStatus();

                tsControl_TiltChanged(this, EventArgs.Empty);
            }
            catch (Exception e)
            {
                ExceptionMessage.Show(e);
            }
        }

        /// <summary>
        /// Setting Value raises trackBar_LaserPlummet_ValueChanged when it changes, and that sends
        /// the matching switch to tsControl. A Value outside the slider's 0 to 4 range makes the
        /// TrackBar throw ArgumentOutOfRangeException, which OnActivated catches.
        /// </summary>
        private void ShowHardStatus()
        {
            if (tsControl.InstInformation.LaserPlummet)
            {
                trackBar_LaserPlummet.Value = (int)tsControl.LaserPlummet;
            }
            else
            {
                trackBar_LaserPlummet.Value = 0;
            }

            // Mirrors the constructor's switch, including the one-axis fallback.
            switch (m_Prm.CorrectionTilt)
            {
            case 0:
                radioButton_Off.Checked = true;
                break;
            case 1:
                radioButton_1.Checked = true;
                break;
            case 2:
                if (m_TiltSensorType == TSControl.TiltSensorType.Axis1)
                {
                    radioButton_1.Checked = true; // 対応していない場合は強制的に１軸がチェックされるので同期をとる
                }
                else
                {
                    radioButton_2.Checked = true;
                }
                break;
            }
        }

        /// <summary>
        /// Restores the LCD mode after base processing; the next activation saves it again.
        /// </summary>
        protected override void OnDeactivate()
        {
            try
            {
                base.OnDeactivate();
                RestoreLCDPowerSaveMode();
            }
            catch (Exception e)
            {
                ExceptionMessage.Show(e);
            }
        }

        /// <summary>
        /// Runs on the tsControl event and is also called directly by OnActivated,
        /// TSControlTiltChanged and the radio handler. The tilt fields must be set before
        /// TiltXYTitle, DrawTiltGuide and the repaint read them.
        /// </summary>
        private void tsControl_TiltChanged(object sender, EventArgs e)
        {
            try
            {
                Common.Angle xAngle = tsControl.MeasureTiltData.X;
                Common.Angle yAngle = tsControl.MeasureTiltData.Y;

                m_TiltY = AngleToSec(yAngle);
                m_TiltX = AngleToSec(xAngle);

                // X補正値1°　視準値Y補正1°
                TiltXYTitle();

                DrawTiltGuide();
                // 画面更新
                pictureBox.Invalidate();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Degrees times 3600, rounded half away from zero, because the int cast truncates toward
        /// zero. For example, -0.00375° is -13.5″, minus 0.5 gives -14.0, and the result is -14.
        /// </summary>
        private int AngleToSec(Common.Angle input)
        {
            if (!input.HasValue)
            {
                return dfNoneData;
            }
            double seValue = input.ToDegree();
            seValue *= 3600;
            if (seValue >= 0)
            {
                seValue += 0.5;
            }
            else
            {
                seValue -= 0.5;
            }

            return (int)seValue;
        }

        /// <summary>
        /// Builds a new Font each call. The Off label is visible exactly when the main label is not
        /// bold. Returns false and changes nothing if either label is null.
        /// </summary>
        private static bool SetFontBold(
                bool mode,
                ref Label control,
                ref Label controlOff
            )
        {
            if (control != null && controlOff != null)
            {
                FontStyle _FontStyle;
                _FontStyle = (mode) ? FontStyle.Bold : FontStyle.Regular;
                control.Font = new Font(
                                    control.Font.Name,
                                    control.Font.Size,
                                    _FontStyle);
                controlOff.Visible = (!mode);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Alignments reset to TopLeft on each call because the dead-band branch switches the left
        /// arrow to TopRight. The dead band is -30 ≤ tilt &lt; 30, so an X of 30 lights the right
        /// arrow and -31 lights the left. Fresh bitmaps are loaded on every call.
        /// </summary>
        private void DrawTiltGuide()
        {
            try
            {
                pictureBoxArrowL.ImageAlignment = ContentAlignment.TopLeft;
                pictureBoxArrowR.ImageAlignment = ContentAlignment.TopLeft;
                pictureBoxArrowU.ImageAlignment = ContentAlignment.TopLeft;

                int delta = 30;

                if ((-delta <= m_TiltX) && (m_TiltX < delta))
                {
                    pictureBoxArrowL.Image
                                = AppResources.LoadBitMap(BitMapType.ArrowLOnnoff);

                    pictureBoxArrowL.ImageAlignment = ContentAlignment.TopRight;

                    pictureBoxArrowR.Image
                                = AppResources.LoadBitMap(BitMapType.ArrowROnnoff);
                }
                else if (m_TiltX > 0)
                {
                    pictureBoxArrowL.Image
                                = AppResources.LoadBitMap(BitMapType.ArrowLOff);
                    pictureBoxArrowR.Image
                                = AppResources.LoadBitMap(BitMapType.ArrowROn);
                }
                else
                {
                    pictureBoxArrowL.Image
                                = AppResources.LoadBitMap(BitMapType.ArrowLOn);
                    pictureBoxArrowR.Image
                                = AppResources.LoadBitMap(BitMapType.ArrowROff);
                }

                // The single up arrow passes Rotate180FlipX for positive Y and Rotate180FlipNone
                // otherwise.
                if ((-delta <= m_TiltY) && (m_TiltY < delta))
                {
                    pictureBoxArrowU.Image
                                = ImageEx.RotateImage(
                                        RotateFlipType.Rotate180FlipNone,
                                        AppResources.LoadBitMap(BitMapType.ArrowUOnnoff));
                }
                else if (m_TiltY > 0)
                {
                    pictureBoxArrowU.Image
                                = ImageEx.RotateImage(
                                        RotateFlipType.Rotate180FlipX,
                                        AppResources.LoadBitMap(BitMapType.ArrowUOff));
                }
                else
                {
                    pictureBoxArrowU.Image
                                = ImageEx.RotateImage(
                                        RotateFlipType.Rotate180FlipNone,
                                        AppResources.LoadBitMap(BitMapType.ArrowUOff));
                }

                pictureBoxArrowL.Invalidate();
                pictureBoxArrowR.Invalidate();
                pictureBoxArrowU.Invalidate();
            }
            catch (Exception e)
            {
                ExceptionMessage.Show(e);
            }
        }

        /// <summary>
        /// Slider positions 0 to 4 map to the five switch values. The designer sets Maximum to 4
        /// and LargeChange to 1.
        /// </summary>
        private void trackBar_LaserPlummet_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                switch (trackBar_LaserPlummet.Value)
                {
                    case 0:
                        tsControl.LaserPlummet = TSControl.LaserPlummetSwitch.LaserOff;
                        break;
                    case 1:
                        tsControl.LaserPlummet = TSControl.LaserPlummetSwitch.LaserOn;
                        break;
                    case 2:
                        tsControl.LaserPlummet = TSControl.LaserPlummetSwitch.PlummetOff;
                        break;
                    case 3:
                        tsControl.LaserPlummet = TSControl.LaserPlummetSwitch.PlummetOnLaserOff;
                        break;
                    case 4:
                        tsControl.LaserPlummet = TSControl.LaserPlummetSwitch.PlummetOnLaserOn;
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// The frame is drawn first and then the protractor. The large bubble moves on both axes,
        /// the Y bubble only down or up, and the X bubble only sideways. Offsets are computed even
        /// when IsDraw is false.
        /// </summary>
        private void pictureBox_OnPaintEvent(Graphics grp, PaintEventArgs e)
        {
            try
            {
                Point pt = new Point(0, 0);

                // フレーム->背景の順で描ける
                DrawImage(grp, m_ImageFrame, pt);
                DrawImage(grp, m_ImageBack, pt);

                // 水滴描画(大)
                Size szBubbleXY = GetBubbleOffset(dfScaleMaxXY, m_ImageBubbleXY);
                Point ptBubbleXY = m_BubbleXY;
                ptBubbleXY.X += szBubbleXY.Width;
                ptBubbleXY.Y += szBubbleXY.Height;
                if (IsDraw)
                {
                    DrawImage(grp, m_ImageBubbleXY, ptBubbleXY);
                }

                // 水滴描画(小)
                Size szBubbleY = GetBubbuleOffsetSmall(dfScaleMax);
                Point ptBubbleY = m_BubbleY;
                ptBubbleY.Y += szBubbleY.Height;
                if (IsDraw)
                {
                    DrawImage(grp, m_ImageBubbleY, ptBubbleY);
                }

                // 水滴描画(小)
                Size szBubbleX = GetBubbuleOffsetSmall(dfScaleMax);
                Point ptBubbleX = m_BubbleX;
                ptBubbleX.X += szBubbleX.Width;
                if (IsDraw)
                {
                    DrawImage(grp, m_ImageBubbleX, ptBubbleX);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Scales both the position and the size. For example, with a rate of 0.8, position (47,47)
        /// becomes (37,37) and a 21-pixel width becomes 16.
        /// </summary>
        private void DrawImage(Graphics grp, Image image, Point pos)
        {
            Rectangle rect = new Rectangle((int)(pos.X * m_XRate),
                                           (int)(pos.Y * m_YRate),
                                           (int)(image.Width * m_XRate),
                                           (int)(image.Height * m_YRate));
            DrawImage(grp, image, rect);
        }

        /// <summary>
        /// The colour of the image's top-left pixel becomes transparent, so the image background
        /// does not cover what was drawn before it.
        /// </summary>
        private void DrawImage(Graphics grp, Image image, Rectangle imgRect)
        {
            #region 背景色抜き
            System.Drawing.Imaging.ImageAttributes ia = new System.Drawing.Imaging.ImageAttributes();
            ia.SetColorKey(BackgroundImageColor(image),
                                BackgroundImageColor(image));
            grp.DrawImage(image,
                           imgRect, 0, 0,
                           image.Width,
                           image.Height,
                           GraphicsUnit.Pixel,
                           ia);
            #endregion
        }

        /// <summary>
        /// Copies the image into a Bitmap to read pixel (0,0) and disposes the copy. DrawImage
        /// calls this twice per image.
        /// </summary>
        private Color BackgroundImageColor(Image image)
        {
            Bitmap bmp = new Bitmap(image);
            Color col = bmp.GetPixel(0, 0);
            bmp.Dispose();
            return col;
        }

        /// <summary>
        /// Scales the clamped tilt by (half-width + 1 - 56) over maxScale, using integer division.
        /// For a 21-pixel-wide image, offsetCenter is 11, so an X of 300 gives -45*300/600 = -22,
        /// and an X of -300 gives 22, plus 1 for positive results, which is 23.
        /// </summary>
        private Size GetBubbleOffset(int maxScale, Image image)
        {
            int offsetCenter = (int)(image.Width / 2.0) + 1;

            int x = Max(m_TiltX , maxScale, offsetCenter);
            int y = Max(m_TiltY , maxScale, offsetCenter);

            // 仕様により、Max × (オフセット-56)
            Size size = new Size();
            size.Width = (offsetCenter - 56) * (x) / (maxScale);
            size.Height = (offsetCenter - 56) * (y) / (maxScale);

            if (size.Width > 0)
            {
                size.Width += 1;
            }

            if (size.Height > 0)
            {
                size.Height += 1;
            }

            return size;
        }

        /// <summary>
        /// Clamps to ±maxScale: 700 gives 600, -700 gives -600, and 0 or any in-range value is
        /// returned unchanged. The third argument is not read.
        /// </summary>
        private int Max(int input, int maxScale , int radius)
        {
            int sign = (input > 0) ? 1 : -1;

            if (Math.Abs(input) >= maxScale)
            {
                return sign * maxScale;
            }

            return input;
        }

        /// <summary>
        /// Computes both axes; painting uses only Height for the Y bubble and only Width for the X
        /// bubble.
        /// </summary>
        private Size GetBubbuleOffsetSmall(int maxScale)
        {
            Size size = new Size();
            size.Width = GetBubbuleOffsetSmall(m_TiltX , maxScale);
            size.Height = GetBubbuleOffsetSmall(m_TiltY , maxScale);
            return size;
        }

        /// <summary>
        /// Negates and clamps at ±maxScale, then converts to dots. For example, 100 becomes -100
        /// and then -25, 250 becomes -180 and then -45, and -250 becomes 180 and then 45.
        /// </summary>
        private int GetBubbuleOffsetSmall(int tilt, int maxScale)
        {
            int retValue = 0;

            // 既定値を超えている場合は最大サイズにする
            if (Math.Abs(tilt) > maxScale)
            {
                if (tilt > 0)
                {
                    retValue = -1 * maxScale;
                }
                else
                {
                    retValue = maxScale;
                }
            }
            else
            {
                retValue = -1 * tilt;
            }

            return ConvertSecToDot(retValue);
        }

        /// <summary>
        /// Four arc-seconds per unit, truncated toward zero: -30 becomes -7.
        /// </summary>
        private int ConvertSecToDot(int tilt)
        {
            return (int)(tilt / 4.0);
        }

        /// <summary>
        /// Left or Up steps one way through the modes, and Right or Down the other.
        /// </summary>
        private void form_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {
                    case Keys.Left:
                    case Keys.Up:
                        OnUp();
                        break;
                    case Keys.Right:
                    case Keys.Down:
                        OnDown();
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Ignored while the slider has focus, so its own arrow-key handling is not doubled. For
        /// Dual the order is 1 → Off, 2 → 1, Off → 2. For Axis1 it toggles between 1 and Off, and
        /// any other state goes to 1. Any other sensor type does nothing.
        /// </summary>
        protected virtual void OnUp()
        {
            if (trackBar_LaserPlummet.Focused)
            {
                return;
            }

            // 対応していない場合は強制的に１軸がチェックされるので同期をとる必要なし
            if (m_TiltSensorType == TSControl.TiltSensorType.Dual) // 測定器が対応1軸/2軸両方対応の場合
            {
                if (radioButton_1.Checked)
                {
                    radioButton_Off.Checked = true;
                }
                else if (radioButton_2.Checked)
                {
                    radioButton_1.Checked = true;
                }
                else if (radioButton_Off.Checked)
                {
                    radioButton_2.Checked = true;
                }
            }
            else if (m_TiltSensorType == TSControl.TiltSensorType.Axis1) // 測定器が対応1軸のみの場合
            {
                if (radioButton_1.Checked)
                {
                    radioButton_Off.Checked = true;
                }
                else
                {
                    radioButton_1.Checked = true;
                }
            }
        }

        /// <summary>
        /// The reverse of OnUp for Dual: 1 → 2, 2 → Off, Off → 1. For Axis1 it toggles between 1
        /// and Off the same way as OnUp.
        /// </summary>
        protected virtual void OnDown()
        {
            if (trackBar_LaserPlummet.Focused)
            {
                return;
            }

            // 対応していない場合は強制的に１軸がチェックされるので同期をとる必要なし
            if (m_TiltSensorType == TSControl.TiltSensorType.Dual) // 測定器が対応1軸/2軸両方対応の場合
            {
                if (radioButton_1.Checked)
                {
                    radioButton_2.Checked = true;
                }
                else if (radioButton_2.Checked)
                {
                    radioButton_Off.Checked = true;
                }
                else if (radioButton_Off.Checked)
                {
                    radioButton_1.Checked = true;
                }
            }
            else if (m_TiltSensorType == TSControl.TiltSensorType.Axis1) // 測定器が対応1軸のみの場合
            {
                if (radioButton_1.Checked)
                {
                    radioButton_Off.Checked = true;
                }
                else
                {
                    radioButton_1.Checked = true;
                }
            }
        }

        /// <summary>
        /// Reads whichever button is checked at that moment, not the sender. It updates the mode
        /// only in memory, without writing it, and then refreshes the labels, arrows and bubbles
        /// for that mode.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (radioButton_1.Checked)
                {
                    m_Prm.CorrectionTilt = 1;
                }
                else if (radioButton_2.Checked)
                {
                    m_Prm.CorrectionTilt = 2;
                }
                else if (radioButton_Off.Checked)
                {
                    m_Prm.CorrectionTilt = 0;
                }

                tsControl_TiltChanged(sender, e);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
    }
}
