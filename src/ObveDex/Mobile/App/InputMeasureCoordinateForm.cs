/*
 * A coordinate-entry form built on BaseInputCoordinateForm. Every public constructor goes through
 * Initialize, which builds the controls, stores the DataCenter and the incoming SurveyCoordinate,
 * fills the input combo boxes and picks the control that gets focus. On OK, GetCoordinateInputData
 * turns the box values into a new SurveyCoordinate. When SaveFlag is set, a same-name check can
 * stop the flow, or, with RecordBasicMsrData, the point is written to the database and logged. The
 * result is then appended to CoordinateList and WriteStack is called. After that, the form either
 * closes through CloseOK or raises Recorded and closes unless BlockClose_AfterRecorded is set.
 */
using System;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 座標入力画面（トランシットで座標記録を行った時に使用する）
    /// </summary>
    public sealed partial class InputMeasureCoordinateForm : BaseInputCoordinateForm
    {
        #region Behavior
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        /// <remarks>使用不許可</remarks>
        private InputMeasureCoordinateForm()
        {
            // Only the designer controls are built here; DataCenter, CoordInput and SaveFlag stay
            // unset.
            this.InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dc">DataCenterクラスのインスタンス</param>
        /// <param name="coord">出力用座標クラス</param>
        public InputMeasureCoordinateForm(DataCenter dc, SurveyCoordinate coord)
        {
            // The two-argument form always saves, because SaveFlag is passed as true.
            this.Initialize(dc, coord, true);
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="coord"></param>
        private void Initialize(DataCenter dc, SurveyCoordinate coord, bool saveFlag)
        {
            // Controls are created before DataCenter and CoordInput are stored and before the
            // combo boxes are initialised, since the steps below read the controls.
            this.InitializeComponent();
            this.DataCenter = dc;
            this.CoordInput = coord;
            this.InitializeComboBoxInputData();
            // SaveFlag is set after the combo boxes are initialised, so that step runs before
            // SaveFlag is assigned.
            this.SaveFlag = saveFlag;

            // Focus goes to the height box when it can be edited, otherwise to the point name box.
            if (this.comboBox_Z.ReadOnly)
            {
                this.ActiveControl = this.comboBox_Name;
            }
            else
            {
                this.ActiveControl = this.comboBox_Z;
            }
        }
        public InputMeasureCoordinateForm(DataCenter dc, SurveyCoordinate coord, bool saveFlag)
        {
            this.Initialize(dc, coord, saveFlag);
        }
       
        public InputMeasureCoordinateForm(DataCenter dc, SurveyCoordinate coord, bool saveFlag, bool readOnly)
        {
            this.Initialize(dc, coord, saveFlag);
            // ReadOnly is applied after Initialize has already picked the focus, so that choice
            // reflects the height box's state from before this line.
            this.comboBox_Z.ReadOnly = readOnly;
        }

        /// <summary>
        /// タスク実行画面から遷移したか
        /// </summary>
        public bool RecordBasicMsrData
        {
            set
            {
                this.m_RecordBasicMsrData = value;
            }
            get
            {
                return this.m_RecordBasicMsrData;
            }
        }

        #endregion

        #region メンバ変数

        /// <summary>表示中のフォームから呼び出された真偽値</summary>
        private bool m_RecordBasicMsrData = false;

        #endregion

        #region イベントHandler
        /// <summary>
        /// [Cancelボタン]クリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // 呼び出し元Formに結果を渡す。
                if (this.Canceled != null)
                {
                    // With a handler attached, closing is left to the subscriber and the form does
                    // not close itself.
                    this.Canceled(this, EventArgs.Empty);
                }
                else
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// [OKボタン]クリック処理ハンドラです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                SurveyCoordinate saveCoordInput = this.GetCoordinateInputData();

                if (this.SaveFlag)
                {
                    // The check receives saveCoordInput by ref and may replace it, so the list
                    // below gets the value as it stands after the check.
                    PointNameStatus dckind = this.CheckSameNameOverWrite(ref saveCoordInput);
                    switch (dckind)
                    {
                        // Returning here skips adding to CoordinateList and leaves the form open.
                        case PointNameStatus.ExsitSamePointName:
                            // 呼び出し元に処理を戻し外部ファイル選択画面を継続させる
                            return;

                        case PointNameStatus.UniquePointName:
                        case PointNameStatus.OverWrite:
                            // Database record, log and timed message happen only for forms opened
                            // with RecordBasicMsrData true; otherwise a unique or overwrite result
                            // just falls through to the list add.
                            if (this.RecordBasicMsrData)
                            {
                                // 座標記録
                                CoordinateControl.RecordToDB_Coordinate(this.DataCenter, saveCoordInput);
                                this.CoordinateLog(saveCoordInput);
                                MesBoxTimerFormEx.ShowRecordedMessage();
                            }
                            break;

                        default:
                            break;
                    }
                }

                // Reached for every status except ExsitSamePointName, and also when SaveFlag is
                // false, in which case nothing is written to the database here.
                this.CoordinateList.Add(saveCoordInput);
                this.WriteStack();

                if (this.ShowFlag)
                {
                    this.CloseOK();
                }
                else
                {
                    // Recorded subscribers run before the close decision, so they can set
                    // BlockClose_AfterRecorded in time to keep the form open.
                    if (this.Recorded != null)
                    {
                        this.Recorded(this, EventArgs.Empty);
                    }
                    if (!this.BlockClose_AfterRecorded)
                    {
                        this.Close();
                    }
                }
            }
            catch (DCException ex)
            {
                // DCException messages are shown directly as errors; any other exception goes
                // through ExceptionMessage.
                MesBox.Show(ex.Message, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 画面の入力値から座標データを作成する。
        /// </summary>
        /// <returns>入力された座標データ</returns>
        private SurveyCoordinate GetCoordinateInputData()
        {
            SurveyCoordinate inputData = new SurveyCoordinate();
            inputData.Type = this.CoordInput.Type;
            inputData.RecordedFunction = this.CoordInput.RecordedFunction;
            // A source Type of 32 forces DataSource to Measure; every other type copies DataSource
            // from CoordInput.
            if (this.CoordInput.Type == 32)
            {
                inputData.DataSource = SurveyCoordinate.DataSourceT.Measure;
            }
            else
            {
                inputData.DataSource = this.CoordInput.DataSource;
            }
            // The coordinate is built in N, E, Z order from the three combo boxes, each value cast
            // to double.
            inputData.Coordinate = new Coordinate((double)this.comboBox_N.Data, (double)this.comboBox_E.Data, (double)this.comboBox_Z.Data);
            inputData.PointName = this.comboBox_Name.Text;
            inputData.PointCode = this.comboBox_Code.Text;
            inputData.Note = this.comboBox_Note.Text;
            return inputData;
        }

        #region イベント

        /// <summary>
        /// [Cancelボタン]クリック処理ハンドラ登録用プロパティです。
        /// </summary>
        /// <value></value>
        public event EventHandler Canceled;

        /// <summary>
        /// [Recordボタン]クリック処理ハンドラ登録用プロパティです。
        /// </summary>
        /// <value></value>
        public event EventHandler Recorded;

        #endregion
        #endregion

        /// <summary>
        /// SurveyCoordinateの入力値セットを行う。
        /// </summary>
        /// <param name="input"></param>
        public void SetCoordInput(SurveyCoordinate input)
        {
            // Replaces the template that GetCoordinateInputData copies Type, RecordedFunction and
            // DataSource from on the next OK.
            this.CoordInput = input;
        }
        /// <summary>
        /// 登録後に画面を閉じるかどうかを設定。
        /// </summary>
        public bool BlockClose_AfterRecorded { get; set; }

        #region ListViewで必要なOnイベント

        #region onPage/Activated
        /// <summary>
        /// [OnPageLoad]イベント 
        /// </summary>
        protected sealed override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                // 起動時初期化したものについては再生成しない
                if (!this.ShowFlag)
                {
                    // With ShowFlag set, the combo boxes filled in the constructor are kept;
                    // otherwise they are filled again on every page load.
                    this.InitializeComboBoxInputData();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion
        #endregion


        /// <summary>
        /// Designer-wired handler that forwards to the shared Cancel logic.
        /// </summary>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Event_ButtonCancel_Click(sender, e);
        }

        /// <summary>
        /// Designer-wired handler that forwards to the shared OK logic.
        /// </summary>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            this.Event_ButtonOK_Click(sender, e);
        }
    }
}
