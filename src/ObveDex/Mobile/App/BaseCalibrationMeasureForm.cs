/*
 * Drives one calibration measurement page. Tilt and angle change events from tsControl refresh the
 * shown readings, and the page checks the telescope face and vertical angle against what the
 * current point and FaceDirection need. When they don't match, a real-time guidance text is shown
 * and the OK button is disabled until they do. Derived forms call ShowDontTuchMessage to capture
 * fresh readings into the CalibrationData arrays, indexed by face, point and set. They call
 * CheckDiffHA to test the spread of horizontal angles across sets against a 15-second limit, and
 * CheckReMeasure to offer a restart. While a modal dialog is open, Face2DrawBlockFlag is kept true
 * so angle events skip their redraw.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using System.Text;
using System.Drawing;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
  /// <summary>
  /// 標定計測フォームクラス
  /// </summary>
  internal class BaseCalibrationMeasureForm : BaseCalibrationForm
  {
    #region enum定義
    /// <summary>
    /// 画面種類
    /// </summary>
    internal enum FaceDirectionType
    {
      /// <summary>面1</summary>
      Face1,
      /// <summary>面2</summary>
      Face2,
      /// <summary>未指定</summary>
      None
    }

    /// <summary>
    /// リアルタイム計測メッセージ種別
    /// </summary>
    private enum RealTimeMessageType
    {
      /// <summary>メッセージ無し</summary>
      None = 0,
      /// <summary>面どちら向きかのメッセージ</summary>
      Face,
      /// <summary>望遠鏡を上げろなどのメッセージ</summary>
      Angle
    }
    #endregion
    #region フィールド
    /// <summary>
    /// Holds designer components; Dispose releases them only when disposing is true and the
    /// container exists.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.MenuItem menuItem_HardSetup;

    /// <summary>
    /// Starts as None, so CheckRealTimeMessage hides any guidance until a caller sets Face1 or
    /// Face2.
    /// </summary>
    private FaceDirectionType m_FaceDirection = FaceDirectionType.None;

    /// <summary>
    /// While true, tsControl_AngleChanged ignores angle events; the dialog helpers set it around
    /// each modal box.
    /// </summary>
    private bool m_Face2DrawBlockFlag = false;
    /// <summary>
    /// Records which guidance kind is on screen so a switch to another kind can clear the old text
    /// first.
    /// </summary>
    private RealTimeMessageType m_RealMesType = RealTimeMessageType.None;
    /// <summary>
    /// Backing value for RealTimeMessageVisible; RealTimeMessageEnabled and RealTimeMessageDisable
    /// only act when it changes state.
    /// </summary>
    private bool m_RealTimeMessageVisible = false;
    /// <summary>
    /// Screen positions filled by ReadPosition from XML nodes named MsrP1, MsrP2, MsrPress and
    /// EntPos.
    /// </summary>
    private Point m_PosMsrP1 = new Point();
    private Point m_PosMsrP2 = new Point();
    private Point m_PosPress = new Point();
    private Point m_PosEnt = new Point();
    #endregion
    #region コンストラクタ
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public BaseCalibrationMeasureForm()
      : base()
    {
      // Only builds the controls; no readings are taken without calibration data.
      InitializeComponent();
    }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="data">標定データ</param>
    public BaseCalibrationMeasureForm(CalibrationData data)
      : base(data)
    {
      InitializeComponent();
      // Reads tilt and angle once so TiltData, AngleRawData and AngleData hold values before the
      // first change event arrives.
      GetTiltData();
      GetAngleData();
      // Replaces the designer's fixed menu caption with the localized resource string.
      menuItem_HardSetup.Text = Resource.GetString(Resource.MessageIndex.MenuItemHardwarSettings);
    }

    #endregion

    #region デザイナ
    /// <summary>
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Restyles controls inherited from the base form, wires the tilt and angle events and adds the
    /// hardware settings menu item. ReceiveAngleRawData is turned on here, and MeasureAngleRawData
    /// feeds every HA and VA value the page stores or shows.
    /// </summary>
    private void InitializeComponent()
    {
      this.menuItem_HardSetup = new System.Windows.Forms.MenuItem();
      this.panel_Top.SuspendLayout();
      this.panel_Bottom.SuspendLayout();
      this.panel_Button.SuspendLayout();
      this.SuspendLayout();
      // 
      // label_Message
      // 
      this.label_Message.BackColor = System.Drawing.Color.White;
      this.label_Message.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
      // 
      // label_DataH
      // 
      this.label_DataH.BackColor = System.Drawing.Color.White;
      this.label_DataH.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
      this.label_DataH.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // label_DataV
      // 
      this.label_DataV.BackColor = System.Drawing.Color.White;
      this.label_DataV.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
      this.label_DataV.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // label_DataY
      // 
      this.label_DataY.BackColor = System.Drawing.Color.White;
      this.label_DataY.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
      this.label_DataY.Location = new System.Drawing.Point(195, 20);
      this.label_DataY.Size = new System.Drawing.Size(80, 30);
      this.label_DataY.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // label_DataX
      // 
      this.label_DataX.BackColor = System.Drawing.Color.White;
      this.label_DataX.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
      this.label_DataX.Location = new System.Drawing.Point(55, 20);
      this.label_DataX.Size = new System.Drawing.Size(80, 30);
      this.label_DataX.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // label_TitleY
      // 
      this.label_TitleY.BackColor = System.Drawing.Color.White;
      this.label_TitleY.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold);
      // 
      // label_TitleH
      // 
      this.label_TitleH.BackColor = System.Drawing.Color.White;
      this.label_TitleH.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold);
      // 
      // label_TitleV
      // 
      this.label_TitleV.BackColor = System.Drawing.Color.White;
      this.label_TitleV.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold);
      // 
      // label_TitleX
      // 
      this.label_TitleX.BackColor = System.Drawing.Color.White;
      this.label_TitleX.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold);
      // 
      // tsControl
      // 
      this.tsControl.ReceiveAngleRawData = true;
      this.tsControl.TiltChanged += new System.EventHandler(this.tsControl_TiltChanged);
      this.tsControl.AngleChanged += new System.EventHandler(this.tsControl_AngleChanged);
      // 
      // pictureBox_TitleH
      // 
      this.pictureBox_TitleH.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
      // 
      // pictureBox_TitleV
      // 
      this.pictureBox_TitleV.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
      // 
      // pictureBox_TitleY
      // 
      this.pictureBox_TitleY.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
      // 
      // pictureBox_TitleX
      // 
      this.pictureBox_TitleX.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
      // 
      // pictureBox_Mes
      // 
      this.pictureBox_Mes.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
      // 
      // textBox_Mes
      // 
      this.textBox_Mes.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
      // 
      // button_First
      // 
      this.button_First.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
      // 
      // button_Second
      // 
      this.button_Second.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
      // 
      // button_Third
      // 
      this.button_Third.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
      // 
      // button_Fourth
      // 
      this.button_Fourth.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
      // 
      // panel_Button
      // 
      this.panel_Button.Location = new System.Drawing.Point(320, 0);
      this.panel_Button.Size = new System.Drawing.Size(1, 1);
      // 
      // BaseFormMenu
      // 
      this.BaseFormMenu.MenuItems.Add(this.menuItem_HardSetup);
      // 
      // menuItem_HardSetup
      // 
      this.menuItem_HardSetup.Text = "ハード設定";
      this.menuItem_HardSetup.Click += new System.EventHandler(this.menuItem_HardSetup_Click);
      // 
      // BaseCalibrationMeasureForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(318, 215);
      this.Name = "BaseCalibrationMeasureForm";
      this.PanelButton = false;
      this.panel_Top.ResumeLayout(false);
      this.panel_Bottom.ResumeLayout(false);
      this.panel_Button.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion

    #region プロパティ
    /// <summary>
    /// 望遠鏡が面1か
    /// </summary>
    public bool Face1
    {
      get
      {
        // Asks the instrument for its current telescope face; any answer other than Face1 counts
        // as not Face1.
        if (TSControl.GetAngleFace() == TSControl.AngleFace.Face1)
        {
          return true;
        }
        else
        {
          return false;
        }
      }
    }

    /// <summary>
    /// 画面種類
    /// </summary>
    public FaceDirectionType FaceDirection
    {
      get
      {
        // Tells which face the page expects; it steers guidance, titles, the bitmap and which data
        // arrays GetCalibrationData writes.
        return m_FaceDirection;
      }
      set
      {
        m_FaceDirection = value;
      }
    }

    public bool Face2DrawBlockFlag
    {
      get
      {
        return m_Face2DrawBlockFlag;
      }
      set
      {
        m_Face2DrawBlockFlag = value;
      }
    }
    #endregion

    #region オーバーライド
    /// <summary>
    /// 傾斜データーが更新された時に発生する
    /// </summary>
    /// <param name="tiltData"></param>
    protected virtual void OnTiltChanged(TSControl.TMeasureTiltData tiltData)
    {

    }

    /// <summary>
    /// 生角度データーが更新された時に発生する
    /// </summary>
    /// <param name="angleRawData"></param>
    protected virtual void OnAngleRawChanged(TSControl.TMeasureAngleRawData angleRawData)
    {

    }


    #endregion
    #region メソッド
    /// <summary>
    /// 触らないでメッセージ表示後にデータ取得
    /// </summary>
    protected void ShowDontTuchMessage()
    {
      // ConstTilteRange is passed as the third argument of the timed message box.
      MesBoxTimerForm tMsBox = new MesBoxTimerForm(Resource.GetString(Resource.MessageIndex.WarMes_DontTuch),
        Resource.GetString(Resource.MessageIndex.WarMes_Title), ConstTilteRange);

      // Gives the Face2 drawing hook the same warning text before the dialog opens.
      Face2RealTimeMessage(Resource.GetString(Resource.MessageIndex.WarMes_DontTuch), true);
      tMsBox.ShowDialog();
      // Readings are refreshed only after the dialog closes, so the stored values come from after
      // the wait, not from before it.
      GetTiltData();
      GetAngleData();
      GetCalibrationData(this.Data);
    }

    /// <summary>
    /// 傾斜値取得
    /// </summary>
    private void GetTiltData()
    {
      TiltData = this.tsControl.MeasureTiltData;
    }

    /// <summary>
    /// 角度値取得
    /// </summary>
    private void GetAngleData()
    {
      AngleRawData = this.tsControl.MeasureAngleRawData;
      AngleData = this.tsControl.MeasureAngleData;
    }

    /// <summary>
    /// データ取得
    /// </summary>
    protected void GetCalibrationData(CalibrationData data)
    {
      // FaceDirection Face1 writes the r arrays; Face2 and None both fall to the l arrays. The set
      // slot is SetCount - 1 because SetCount counts from 1. For example, set 2 at Point2 writes
      // column 1 of row Point2.
      if (this.FaceDirection == FaceDirectionType.Face1)
      {
        data.HAr[(int)data.Point, data.SetCount - 1] = AngleRawData.HA;
        data.VAr[(int)data.Point, data.SetCount - 1] = AngleRawData.VA;
        // Only one tilt pair is kept per face, so each capture overwrites the previous set's tilt.
        data.Txr = TiltData.X;
        data.Tyr = TiltData.Y;
        // P1Angle is recorded once, on the first set at Point1 on face 1; P2Angle likewise on the
        // first set at Point2 on the other face.
        if (data.SetCount == 1 && data.Point == CalibrationData.PointType.Point1)
        {
          data.P1Angle = AngleData;
        }
      }
      else
      {
        data.HAl[(int)data.Point, data.SetCount - 1] = AngleRawData.HA;
        data.VAl[(int)data.Point, data.SetCount - 1] = AngleRawData.VA;
        data.Txl = TiltData.X;
        data.Tyl = TiltData.Y;
        if (data.SetCount == 1 && data.Point == CalibrationData.PointType.Point2)
        {
          data.P2Angle = AngleData;
        }
      }
    }

    /// <summary>
    /// The spread check needs at least two sets, so with SetCount 1 it always passes. On failure
    /// the arcsecond spread is shown in a warning and false is returned.
    /// </summary>
    protected bool CheckDiffHA()
    {
      if (Data.SetCount > 1)
      {
        int mDiff = 0;
        if (!CheckDiffHA(out mDiff))
        {
          ShowBothDiffHAMessage(mDiff);
          return false;
        }
      }
      return true;
    }
    /// <summary>
    /// 横角値差計算
    /// </summary>
    /// <param name="input1"></param>
    /// <param name="input2"></param>
    /// <param name="diffHA"></param>
    /// <returns></returns>
    private bool CheckDiffHA(Angle input1, Angle input2, out int diffHA)
    {
      // Both angles are normalized and made non-negative before subtracting, so the difference is
      // a plain magnitude.
      Angle Input1 = input1;
      Angle Input2 = input2;

      Input1 = Input1.Normalization();
      Input1 = new Angle(System.Math.Abs(Input1));
      Input2 = Input2.Normalization();
      Input2 = new Angle(System.Math.Abs(Input2));

      // ２面差
      Angle Diff = RoundCalc.Subtract(Input1, Input2, AngleRound);
      Diff = new Angle(System.Math.Abs(Diff));

      // The difference is compared with π, so it is in radians. A gap of at least half a turn is
      // folded back across zero. For example, 359°59'50" against 0°00'05" gives 359°59'45", and
      // minus 360° with abs gives 15".
      if (Diff >= System.Math.PI)
      {
        Diff -= new Angle(2 * System.Math.PI);
        Diff = new Angle(System.Math.Abs(Diff));

      }
      // Radians become degrees, then times 3600 become arcseconds, and the int cast truncates. A
      // spread of 14.9" becomes 14 and passes; 15.0" becomes 15 and fails.
      Diff = new Angle(Diff.ToDegree());
      Diff *= 60 * 60;
      diffHA = (int)Diff;
      if (diffHA >= 15)
      {
        // HAが15秒以上の場合
        return false;
      }

      return true;
    }

    /// <summary>
    /// 横角値差計算
    /// </summary>
    /// <param name="diffHA"></param>
    /// <returns></returns>
    private bool CheckDiffHA(out int diffHA)
    {
      // The array is chosen by the face the telescope is on now, not by FaceDirection.
      Angle[,] Hab;	// Retry時にステップの違うデータを比較しないように
      if (Face1)
      {
        Hab = Data.HAr;
      }
      else
      {
        Hab = Data.HAl;
      }

      Angle hHA;
      Angle lHA;
      // On a first pass at Point1 the scan starts from slot 1 instead of slot 0; after a retry, or
      // at Point2, it starts from slot 0.
      if (Data.Point == CalibrationData.PointType.Point1 && !Data.Retry)
      {
        hHA = lHA = Hab[(int)Data.Point, 1];
      }
      else
      {
        hHA = lHA = Hab[(int)Data.Point, 0];
      }

      // Tracks the highest and lowest HA across sets 1 to SetCount - 1 and skips empty slots. For
      // example, slots holding 10", 12" and 20" give a spread of 10", which passes.
      for (int i = 1; i < Data.SetCount; i++)
      {
        if (Hab[(int)Data.Point, i].HasValue)
        {
          hHA = new Angle(Math.Max(hHA, Hab[(int)Data.Point, i]));
          lHA = new Angle(Math.Min(lHA, Hab[(int)Data.Point, i]));
        }
      }

      return CheckDiffHA(lHA, hHA, out diffHA);
    }

    /// <summary>
    /// HAエラーのメッセージ表示
    /// </summary>
    private void ShowBothDiffHAMessage(int diffHA)
    {
      // 横角差：X秒が２面設定の制限範囲を超えています。あと２セットあります。
      string DiffHAStr = diffHA.ToString() + "\"";
      // Fills the diff text, such as 15" with a trailing double quote, into the first-face warning
      // format.
      string Message = string.Format(Resource.GetString(Resource.MessageIndex.WarMes_RangeOverF1), DiffHAStr);
      string.Format(Resource.GetString(Resource.MessageIndex.WarMes_RangeOverF2), DiffHAStr);

      // Blocks angle redraws while the modal warning is open; the flag is cleared as soon as it
      // closes.
      Face2DrawBlockFlag = true;
      MesBox.Show(Message, MessageBoxIcon.Warning);
      Face2DrawBlockFlag = false;
    }

    /// <summary>
    /// リトライのメッセージ表示
    /// </summary>
    protected void CheckReMeasure()
    {
      Face2DrawBlockFlag = true;

      // Shows one question with separate first-face and second-face texts; the block flag keeps
      // live angle updates from redrawing behind it.
      DialogResult Ret = MessageBoxBothFaceForm.ShowQuestion(
        Resource.GetString(Resource.MessageIndex.QueMes_ReMeasureF1),
        Resource.GetString(Resource.MessageIndex.QueMes_ReMeasureF2),
        Resource.GetString(Resource.MessageIndex.WarMes_Title),
        Resource.GetString(Resource.MessageIndex.MessageButtonYes),
        Resource.GetString(Resource.MessageIndex.MessageButtonNo));

      Face2DrawBlockFlag = false;

      // A No answer starts the measurement over: after a warning, the data is cleared, marked as a
      // retry, set back to Point1, and the page moves on through MoveToThe_X_RPage.
      if (Ret == System.Windows.Forms.DialogResult.No)
      {
        // リトライする
        Face2DrawBlockFlag = true;

        MessageBoxBothFaceForm.ShowWarning(
          Resource.GetString(Resource.MessageIndex.WarMes_ReStartF1),
          Resource.GetString(Resource.MessageIndex.WarMes_ReStartF2),
          Resource.GetString(Resource.MessageIndex.WarMes_Title),
          Resource.GetString(Resource.MessageIndex.MessageButtonOK));

        Face2DrawBlockFlag = false;

        Data.Clear();

        // Retry must be set after Clear, and it changes which slot the HA spread scan starts from.
        Data.Retry = true;

        Data.Point = CalibrationData.PointType.Point1;
        Data.MoveToThe_X_RPage(this);
      }
    }

    /// <summary>
    /// 傾斜センサー更新時に呼び出される
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void tsControl_TiltChanged(object sender, EventArgs e)
    {
      // Exceptions from the update are shown to the user and not passed on to tsControl.
      try
      {
        // Tilt events are processed only while the page is visible; unlike angle events, they are
        // not held back by Face2DrawBlockFlag.
        if (this.Visible)
        {
          OnTiltChangedMain();
        }
      }
      catch (Exception ex)
      {
        ExceptionMessage.Show(ex);
      }
    }

    /// <summary>
    /// 傾斜センサー更新時に呼び出される処理メイン
    /// </summary>
    private void OnTiltChangedMain()
    {
      // Guidance is checked first, so when it is hidden, RealTimeMessageDisable repaints with the
      // readings as they stood before this update; the lines after it then repaint with the fresh
      // ones.
      CheckAngleReDraw();
      GetTiltData();
      SetMeasureTiltData();

      // Lets derived forms react to the new tilt after the labels are updated.
      OnTiltChanged(TiltData);
    }

    /// <summary>
    /// 望遠鏡動作時に呼び出される
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void tsControl_AngleChanged(object sender, EventArgs e)
    {
      try
      {
        // Skips the update while hidden, or while a dialog has set the block flag.
        if (this.Visible && !Face2DrawBlockFlag)
        {
          OnAngleChangedMain();
        }
      }
      catch (Exception ex)
      {
        ExceptionMessage.Show(ex);
      }
    }


    /// <summary>
    /// 望遠鏡動作時に呼び出される処理メイン
    /// </summary>
    private void OnAngleChangedMain()
    {
      CheckAngleReDraw();
      GetAngleData();
      SetMeasureAngleData();

      // Derived forms receive the raw angle after the labels have been redrawn.
      OnAngleRawChanged(AngleRawData);
    }

    internal void CheckAngleReDraw()
    {
      // Guidance is not updated while a distance measurement is in progress.
      if(tsControl.MeasureDistStatus.Measuring != TSControl.MeasuringType.Measuring)
      {
        CheckRealTimeMessage();
      }
    }

    #region リアルタイムメッセージ
    /// <summary>
    /// リアルタイムメッセージチェック
    /// </summary>
    private void CheckRealTimeMessage()
    {
      // If the telescope is on the wrong face, face guidance is shown; if the face is right, the
      // vertical angle is checked; with no face set, the guidance is hidden.
      switch (FaceDirection)
      {
        case FaceDirectionType.Face1:
          if (!this.Face1)
          {
            RealTimeMessage_Face1();
          }
          else
          {
            RealTimeMessage_Face1Angle();
          }
          break;
        case FaceDirectionType.Face2:
          if (this.Face1)
          {
            RealTimeMessage_Face2();
          }
          else
          {
            RealTimeMessage_Face2Angle();
          }
          break;
        case FaceDirectionType.None:
        default:
          RealTimeMessageDisable();
          break;
      }
    }

    /// <summary>
    /// リアルタイムメッセージ望遠鏡面1
    /// </summary>
    private void RealTimeMessage_Face1Angle()
    {
      // Point1 on face 1 needs VA within 3° of 0°; Point2 needs VA outside the band from -30° to
      // 30°.
      if (Data.Point == CalibrationData.PointType.Point1)
      {
        if (CheckWithin(0, 3))
        {
          RealTimeMessageDisable();
          return;
        }
        else
        {
          RealTimeMessage_Angle90();
        }
      }
      else
      {
        if (CheckWithout(-30, 30))
        {
          RealTimeMessageDisable();
          return;
        }
        else
        {
          RealTimeMessage_Angle30();
        }
      }
    }

    /// <summary>
    /// リアルタイムメッセージ望遠鏡面2
    /// </summary>
    private void RealTimeMessage_Face2Angle()
    {
      // The face 2 mirror of the face 1 checks: Point1 needs VA within 3° of 180°, and Point2
      // needs VA outside 150° to 210°.
      if (Data.Point == CalibrationData.PointType.Point1)
      {
        if (CheckWithin(180, 3))
        {
          RealTimeMessageDisable();
          return;
        }
        else
        {
          RealTimeMessage_Angle90();
        }
      }
      else
      {
        if (CheckWithout(150, 210))
        {
          RealTimeMessageDisable();
          return;
        }
        else
        {
          RealTimeMessage_Angle30();
        }
      }
    }

    /// <summary>
    /// True when VA, in seconds, lies strictly between refer - min and refer + min degrees. For
    /// example, 180 and 3 give 637200 to 658800, so exactly 177° is outside. This call also
    /// refreshes the angle fields.
    /// </summary>
    private bool CheckWithin(int refer, int min)
    {
      int referStart = (refer - min) * 3600;
      int referEnd = (refer + min) * 3600;
      GetAngleData();
      int ag = AngleToSec(AngleRawData.VA);

      // When the range dips below zero, VA above 270° is shifted down by a full turn. For example,
      // 359°30' is 1294200 seconds and becomes -1800, which is inside the range from -10800 to
      // 10800.
      if (referStart < 0 || referEnd < 0)
      {
        // マイナスの絶対値を上限を見る関係で360°を足している
        if (ag > 270 * 3600 && ag <= 360 * 3600)
        {
          ag -= 360 * 3600;
        }
      }
      if (referStart < ag && ag < referEnd)
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// True when VA lies outside the inclusive band from referStart to referEnd degrees. A band
    /// that crosses zero is moved to start at referStart + 360 and tested as a wrapped pair.
    /// </summary>
    private bool CheckWithout(int referStart, int referEnd)
    {
      bool straddlesZero = false;
      if (referStart < 0 && referEnd >= 0)
      {
        referStart += 360;
        straddlesZero = true;
      }
      int rStart = referStart * 3600;
      int rEnd = referEnd * 3600;
      GetAngleData();
      int ag = AngleToSec(AngleRawData.VA);
      if (!straddlesZero)
      {
        if (rStart <= ag && ag <= rEnd)
        {
          return false;
        }
        return true;
      }
      else
      {
        // For -30 to 30, rStart is 1188000 and rEnd is 108000. A VA of 10° (36000) is inside the
        // band and returns false; 45° (162000) is outside and returns true.
        if (rStart <= ag || ag <= rEnd)
        {
          return false;
        }
        return true;
      }
    }

    /// <summary>
    /// リアルタイムメッセージ望遠鏡面1
    /// </summary>
    private void RealTimeMessage_Face1()
    {
      // RealTimeMessageEnabled only writes text when nothing is showing, so a different kind on
      // screen must be hidden first or its text would remain.
      if (m_RealMesType != RealTimeMessageType.Face)
      {
        // 直前のメッセージを消す
        RealTimeMessageDisable();
      }
      RealTimeMessageEnabled(Resource.GetString(Resource.MessageIndex.WarMes_RealTimeF1Face1),
                              Resource.GetString(Resource.MessageIndex.WarMes_RealTimeF2Face1));
      m_RealMesType = RealTimeMessageType.Face;
    }

    /// <summary>
    /// リアルタイムメッセージ望遠鏡面2
    /// </summary>
    private void RealTimeMessage_Face2()
    {
      if (m_RealMesType != RealTimeMessageType.Face)
      {
        // 直前のメッセージを消す
        RealTimeMessageDisable();
      }
      RealTimeMessageEnabled(Resource.GetString(Resource.MessageIndex.WarMes_RealTimeF1Face2),
                              Resource.GetString(Resource.MessageIndex.WarMes_RealTimeF2Face2));
      m_RealMesType = RealTimeMessageType.Face;
    }

    /// <summary>
    /// リアルタイムメッセージ90度
    /// </summary>
    private void RealTimeMessage_Angle90()
    {
      if (m_RealMesType != RealTimeMessageType.Angle)
      {
        // 直前のメッセージを消す
        RealTimeMessageDisable();
      }
      RealTimeMessageEnabled(Resource.GetString(Resource.MessageIndex.WarMes_RealTime90F1),
                              Resource.GetString(Resource.MessageIndex.WarMes_RealTime90F2));
      m_RealMesType = RealTimeMessageType.Angle;
    }

    /// <summary>
    /// リアルタイムメッセージ30度
    /// </summary>
    private void RealTimeMessage_Angle30()
    {
      if (m_RealMesType != RealTimeMessageType.Angle)
      {
        // 直前のメッセージを消す
        RealTimeMessageDisable();
      }
      RealTimeMessageEnabled(Resource.GetString(Resource.MessageIndex.WarMes_RealTime30F1),
                              Resource.GetString(Resource.MessageIndex.WarMes_RealTime30F2));
      m_RealMesType = RealTimeMessageType.Angle;
    }

    /// <summary>
    /// リアルタイムメッセージ表示状態
    /// </summary>
    private bool RealTimeMessageVisible
    {
      get
      {
        return m_RealTimeMessageVisible;
      }
      set
      {
        m_RealTimeMessageVisible = value;
      }
    }

    /// <summary>
    /// リアルタイムメッセージ表示
    /// </summary>
    /// <param name="messageF1"></param>
    private void RealTimeMessageEnabled(string messageF1, string messageF2)
    {
      // Only the first-face text reaches textBox_Mes. Repeated calls while visible change nothing,
      // and OK stays disabled while guidance is shown.
      if (!RealTimeMessageVisible)
      {
        RealTimeMessageVisible = true;
        textBox_Mes.Text = messageF1;
        ButtonEnabled(false);
      }
    }

    /// <summary>
    /// リアルタイムメッセージ非表示
    /// </summary>
    private void RealTimeMessageDisable()
    {
      // On hiding, OK is enabled again and the angle, tilt and measure message are repainted over
      // the guidance. The kind is reset even if nothing was visible.
      if (RealTimeMessageVisible)
      {
        RealTimeMessageVisible = false;
        ButtonEnabled(true);
        SetMeasureAngleData();
        SetMeasureTiltData();
        SetMeasureMessage();
      }
      m_RealMesType = RealTimeMessageType.None;
    }

    /// <summary>
    /// ＯＫボタンの表示を変える
    /// </summary>
    /// <param name="enabled"></param>
    private void ButtonEnabled(bool enabled)
    {
      // Writes Enabled only when it changes, so frequent sensor events don't keep resetting the
      // button.
      if (ButtonOK.Enabled != enabled)
      {
        ButtonOK.Enabled = enabled;
      }
    }
    #endregion

    #region Face2描画メソッド
    private void Face2RealTimeMessage(string message, bool mode)
    {
    }
    #endregion

    /// <summary>
    /// ページ読み込み
    /// </summary>
    protected override void OnPageLoad()
    {
      try
      {
        // The base load runs first; without calibration data the rest of the setup is skipped.
        base.OnPageLoad();

        if (Data == null)
        {
          return;
        }
        // 表示などの変数
        RealTimeMessageVisible = false;

        // タイトルなどの初期化
        m_MsrTitleStrs.Clear();
        // Builds two title sets, index 0 for face 1 and index 1 for the other face; any other
        // calibration type leaves the list empty.
        switch (CalibrationWay)
        {
          case CalibrationType.ACV:
            InitTitle_ACV();
            break;
          case CalibrationType.X:
            InitTitle_X();
            break;
        }

        if (CalibrationWay == CalibrationType.X)
        {
          // Must follow InitTitle_X, which adds the two entries this method indexes directly.
          ChangeTiltTitleToSetCount();
        }

        InitTitle();
        InitFace2Bitmap();
        SetTitleIcon();

        // X calibration has no tilt to draw, so its picture box is hidden.
        if (CalibrationWay == CalibrationType.X)
        {
          // Ｘ座標では描画はしない
          pictureBox_TitleX.Visible = false;
        }
        // リアルタイムメッセージ
        m_RealMesType = RealTimeMessageType.None;
        RealTimeMessageVisible = false;

      }
      catch (Exception ex)
      {
        ExceptionMessage.Show(ex);
      }
    }

    /// <summary>
    /// タイトルの文字を配置する
    /// </summary>
    private void InitTitle()
    {
      switch (CalibrationWay)
      {
        case CalibrationType.ACV:
          if (FaceDirection == FaceDirectionType.Face1)
          {
            InitTitle(0, true);
          }
          else
          {
            InitTitle(1, true);
          }
          break;
        case CalibrationType.X:
          if (FaceDirection == FaceDirectionType.Face1)
          {
            InitTitle(0, false);
          }
          else
          {
            InitTitle(1, false);
          }
          break;
      }
    }


    /// <summary>
    /// タイトルをダイレクトに配置
    /// </summary>
    /// <param name="index"></param>
    /// <param name="mode"></param>
    private void InitTitle(int index, bool mode)
    {
      // The bounds check makes an empty title list a no-op, which happens when CalibrationWay is
      // neither ACV nor X.
      if (0 <= index && index < m_MsrTitleStrs.Count)
      {
        label_TitleX.Text = m_MsrTitleStrs[index].TitleX;
        label_TitleY.Text = m_MsrTitleStrs[index].TitleY;
        label_TitleV.Text = m_MsrTitleStrs[index].TitleV;
        label_TitleH.Text = m_MsrTitleStrs[index].TitleH;
        Face2DrawTitle_Tilt(m_MsrTitleStrs[index].TitleX, m_MsrTitleStrs[index].TitleY, mode);
        Face2DrawTitle_Angle(m_MsrTitleStrs[index].TitleV, m_MsrTitleStrs[index].TitleH);
      }
    }

    /// <summary>
    /// 望遠鏡タイトルをBitmapに配置する
    /// </summary>
    private void InitFace2Bitmap()
    {
      string path = "";
      // Picks the point's bitmap and a face-specific resource string, then hands both to
      // DrawFace2; the first argument is true only for Point1.
      switch (this.Data.Point)
      {
        case CalibrationData.PointType.Point1:
          this.Bitmap = Resources.MsrP1;
          if (FaceDirection == FaceDirectionType.Face1)
          {
            path = Resource.GetString(Resource.MessageIndex.MsrP1r);
          }
          else
          {
            path = Resource.GetString(Resource.MessageIndex.MsrP1l);
          }
          DrawFace2(true, Bitmap, path);
          break;
        case CalibrationData.PointType.Point2:
          this.Bitmap = Resources.MsrP2;
          if (FaceDirection == FaceDirectionType.Face1)
          {
            path = Resource.GetString(Resource.MessageIndex.MsrP2r);
          }
          else
          {
            path = Resource.GetString(Resource.MessageIndex.MsrP2l);
          }
          DrawFace2(false, Bitmap, path);
          break;
      }
    }

    /// <summary>
    /// 顔２描画
    /// </summary>
    /// <param name="mode"></param>
    /// <param name="bitMap"></param>
    /// <param name="msrStr1"></param>
    private void DrawFace2(bool mode, Bitmap bitMap, string msrStr1)
    {
    }

    /// <summary>
    /// Unmatched node names are ignored; EntPos is read with the Ex variant of the point converter.
    /// </summary>
    private void ReadPosition(System.Xml.XmlNode reader)
    {
      if (reader.Name.Equals("MsrP1"))
      {
        m_PosMsrP1 = BaseMyXMLDocumentRead.ConvertToPoint(reader);
      }
      else if (reader.Name.Equals("MsrP2"))
      {
        m_PosMsrP2 = BaseMyXMLDocumentRead.ConvertToPoint(reader);
      }
      else if (reader.Name.Equals("MsrPress"))
      {
        m_PosPress = BaseMyXMLDocumentRead.ConvertToPoint(reader);
      }
      else if (reader.Name.Equals("EntPos"))
      {
        m_PosEnt = BaseMyXMLDocumentRead.ConvertToPointEx(reader);
      }
    }

    /// <summary>
    /// ACV形式タイトル初期化
    /// </summary>
    private void InitTitle_ACV()
    {
      // A dual-axis sensor gets separate X and Y tilt titles; otherwise a single tilt title is
      // shown and the Y title is blank.
      if (TiltType == TSControl.TiltSensorType.Dual)
      {
        MsrTitleStr titleR = new MsrTitleStr();
        titleR.TitleX = Resource.GetString(Resource.MessageIndex.Title_Tilt2XR);
        titleR.TitleY = Resource.GetString(Resource.MessageIndex.Title_Tilt2YR);
        titleR.TitleV = Resource.GetString(Resource.MessageIndex.Title_VAR);
        titleR.TitleH = Resource.GetString(Resource.MessageIndex.Title_HAR);
        m_MsrTitleStrs.Add(titleR);

        MsrTitleStr titleL = new MsrTitleStr();
        titleL.TitleX = Resource.GetString(Resource.MessageIndex.Title_Tilt2XL);
        titleL.TitleY = Resource.GetString(Resource.MessageIndex.Title_Tilt2YL);
        titleL.TitleV = Resource.GetString(Resource.MessageIndex.Title_VAL);
        titleL.TitleH = Resource.GetString(Resource.MessageIndex.Title_HAL);
        m_MsrTitleStrs.Add(titleL);

      }
      else
      {
        MsrTitleStr titleR = new MsrTitleStr();
        titleR.TitleX = Resource.GetString(Resource.MessageIndex.Title_Tilt1R);
        titleR.TitleY = string.Empty;
        titleR.TitleV = Resource.GetString(Resource.MessageIndex.Title_VAR);
        titleR.TitleH = Resource.GetString(Resource.MessageIndex.Title_HAR);
        m_MsrTitleStrs.Add(titleR);

        MsrTitleStr titleL = new MsrTitleStr();
        titleL.TitleX = Resource.GetString(Resource.MessageIndex.Title_Tilt1L);
        titleL.TitleY = string.Empty;
        m_MsrTitleStrs.Add(titleL);

        titleL.TitleV = Resource.GetString(Resource.MessageIndex.Title_VAL);
        titleL.TitleH = Resource.GetString(Resource.MessageIndex.Title_HAL);
      }


    }

    /// <summary>
    /// X形式タイトル初期化
    /// </summary>
    private void InitTitle_X()
    {
      MsrTitleStr titleR = new MsrTitleStr();
      titleR.TitleX = Resource.GetString(Resource.MessageIndex.Title_Set);
      titleR.TitleY = string.Empty;
      titleR.TitleV = Resource.GetString(Resource.MessageIndex.Title_VAR);
      titleR.TitleH = Resource.GetString(Resource.MessageIndex.Title_HAR);
      m_MsrTitleStrs.Add(titleR);

      MsrTitleStr titleL = new MsrTitleStr();
      titleL.TitleX = Resource.GetString(Resource.MessageIndex.Title_Set);
      titleL.TitleY = string.Empty;
      titleL.TitleV = Resource.GetString(Resource.MessageIndex.Title_VAL);
      titleL.TitleH = Resource.GetString(Resource.MessageIndex.Title_HAL);
      m_MsrTitleStrs.Add(titleL);
    }

    /// <summary>
    /// 傾斜タイトルをX形式の場合セットカウントに変更する
    /// </summary>
    private void ChangeTiltTitleToSetCount()
    {
      // With no data the title reads only "Set=", with no count after it.
      string strSet = "Set=";
      if (Data != null)
      {
        strSet += Data.SetCount.ToString();
      }
      this.label_TitleX.Text = strSet;
      m_MsrTitleStrs[0].TitleX = strSet;
      m_MsrTitleStrs[1].TitleX = strSet;
    }

    #region OnActivate処理
    /// <summary>
    /// 角度データ更新
    /// </summary>
    private void SetMeasureAngleData()
    {
      label_DataV.Text = ToString(AngleRawData.VA);
      label_DataH.Text = ToString(AngleRawData.HA);
      Face2DrawData_Angle(AngleRawData.VA, AngleRawData.HA);
    }

    /// <summary>
    /// 角度文字列表記
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    private string ToString(Angle input)
    {
      return RoundEx.ToString(input, AngleUnit.DMS, AngleRound, true);
    }

    /// <summary>
    /// 傾斜データ更新
    /// </summary>
    private void SetMeasureTiltData()
    {
      switch (CalibrationWay)
      {
        case CalibrationType.ACV:
          if (this.TiltType == TSControl.TiltSensorType.Dual)
          {
            // Dual-axis readings show X and Y, each formatted against ConstTilteRange.
            this.label_DataX.Text = GetTiltString(TiltData.X, ConstTilteRange);
            this.label_DataY.Text = GetTiltString(TiltData.Y, ConstTilteRange);
            Face2DrawData_Tilt(GetTiltString(TiltData.X, ConstTilteRange), GetTiltString(TiltData.Y, ConstTilteRange));
          }
          else
          {
            // A single-axis sensor shows its Y reading in the X label, moved to a DPI-scaled
            // position, with the Y label cleared.
            this.label_DataX.Text = GetTiltString(TiltData.Y, ConstTilteRange);
            this.label_DataX.Location = ObveDex.Mobile.Common.DPITool.NewLocation(75, 20);
            this.label_DataY.Text = string.Empty;
            Face2DrawData_Tilt(GetTiltString(TiltData.Y, ConstTilteRange), string.Empty);
          }
          break;
        // X calibration shows no tilt values.
        case CalibrationType.X:
          this.label_DataX.Text = string.Empty;
          this.label_DataY.Text = string.Empty;
          break;
      }
    }

    /// <summary>
    /// タブ選択
    /// </summary>
    protected override void OnActivated()
    {
      try
      {
        // Angle updates are turned on when the tab becomes active; OnDeactivate turns them off
        // again.
        this.tsControl.AngleUpdateEnabled = true;
        SetMeasureMessage();
        // Calls the update bodies directly for an immediate redraw, bypassing the visibility and
        // block-flag checks in the event handlers.
        OnAngleChangedMain();
        OnTiltChangedMain();
      }
      catch (Exception ex)
      {
        ExceptionMessage.Show(ex);
      }
    }

    /// <summary>
    /// 測定メッセージを表示
    /// </summary>
    private void SetMeasureMessage()
    {
      if (Data != null)
      {
        string text = string.Empty;
        System.Drawing.Bitmap mBitmap = null;
        // Point1 pairs a face-specific message with the SightP1 image and the 90 guidance text;
        // every other point uses the P2 set with the 30 guidance text.
        if (Data.Point == CalibrationData.PointType.Point1)
        {
          if (this.FaceDirection == FaceDirectionType.Face1)
          {
            text = Resource.GetString(Resource.MessageIndex.MessageP1R);
          }
          else
          {
            text = Resource.GetString(Resource.MessageIndex.MessageP1L);
          }
          mBitmap = Resources.SightP1;
          textBox_Mes.Text = Resource.GetString(Resource.MessageIndex.WarMes_RealTime90F1);
        }
        else
        {
          if (this.FaceDirection == FaceDirectionType.Face1)
          {
            text = Resource.GetString(Resource.MessageIndex.MessageP2R);
          }
          else
          {
            text = Resource.GetString(Resource.MessageIndex.MessageP2L);
          }
          mBitmap = Resources.SightP2;
          textBox_Mes.Text = Resource.GetString(Resource.MessageIndex.WarMes_RealTime30F1);
        }
        this.label_Message.Text = text;
        pictureBox_Mes.Image = mBitmap;
        // Forces a repaint so the new image appears without waiting for another layout pass.
        this.pictureBox_Mes.Invalidate();
      }
    }
    #endregion
    /// <summary>
    /// タブ選択解除
    /// </summary>
    protected override void OnDeactivate()
    {
      try
      {
        base.OnDeactivate();
        this.tsControl.AngleUpdateEnabled = false;
      }
      catch (Exception ex)
      {
        ExceptionMessage.Show(ex);
      }
    }
    #endregion
    #region ハードウエア設定
    /// <summary>
    /// ハード設定のイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void menuItem_HardSetup_Click(object sender, EventArgs e)
    {
      try
      {
        // Hands the request to the status bar window through Win32 SendMessage; any failure is
        // shown, not rethrown.
        Win32API.SendMessage(BaseForm.HandleStatusBar, 1280u, 2u, 0u);
      }
      catch (Exception ex)
      {
        ExceptionMessage.Show(ex);
      }
    }
    #endregion
  }
}
