/*
 * Lets the user pick a free-input measurement target and start a cross-section measurement,
 * working on a FormCtrlData shared with other pages. On page load it clears the measured flags,
 * fills the target combo box with five entries and selects the first. Each selection clears the
 * composed point, stores a survey type and height derived from the index, and swaps the guide
 * picture and message. On activation the stored type and height are mapped back to an index. OK
 * prepares a user cross-section and moves to the measure page if the station check passes; the
 * other buttons open the span manager, data submenu and station setup.
 */
namespace ObveDex.Mobile.App
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using ObveDex.Mobile.App.Properties;
    using ObveDex.Mobile.UIParts;
    using System.Drawing;

    /// <summary>自由入力</summary>
    internal sealed class FormCtrlUserSurveySelectForm : BaseFormNextPrevPicture
    {
        /// <summary>フォーム管理データ</summary>
        private FormCtrlData m_Data;

        /// <summary>[標定]ボタン</summary>
        private BaseButton button_Station;

        /// <summary>[データ]ボタン</summary>
        private BaseButton button_Data;

        /// <summary>[径間]ボタン</summary>
        private BaseButton button_Interval;

        /// <summary>コンポーネント</summary>
        private IContainer components;

        /// <summary>計測対象コンボボックス</summary>
        private ComboBoxString comboBox_MsrTarget;

        /// <summary>計測対象ラベル</summary>
        private Label label_MsrTarget;

        /// <summary>メッセージラベル</summary>
        private Label label_Message;

        #region メソッド

        /// <summary>
        /// 後始末する
        /// </summary>
        /// <param name="disposing">マネージリソース</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose; the base class is
            // called in both cases.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// 設計デザイナ サポートに必要なメソッドです。 
        /// このメソッドの内容をコード エディタで変更してはならない
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FormCtrlUserSurveySelectForm));
            this.comboBox_MsrTarget = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_MsrTarget = new global::System.Windows.Forms.Label();
            this.label_Message = new System.Windows.Forms.Label();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox_Mes
            // 
            resources.ApplyResources(this.pictureBox_Mes, "pictureBox_Mes");
            // 
            // textBox_Mes
            // 
            resources.ApplyResources(this.textBox_Mes, "textBox_Mes");
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            resources.ApplyResources(this.button_Second, "button_Second");
            this.button_Second.Click += new System.EventHandler(this.button_Span_Click);
            resources.ApplyResources(this.button_Third, "button_Third");
            this.button_Third.Click += new System.EventHandler(this.button_Data_Click);
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            this.button_Fourth.Click += new System.EventHandler(this.button_StationSetup_Click);
            this.panel_Top.Controls.Add(this.comboBox_MsrTarget);
            this.panel_Top.Controls.Add(this.label_MsrTarget);
            this.panel_Top.Controls.Add(this.label_Message);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            //
            // panel_Bottom
            //
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");

            // 
            // comboBox_MsrTarget
            // 
            this.comboBox_MsrTarget.DropDownStyleEx = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox_MsrTarget, "comboBox_MsrTarget");
            this.comboBox_MsrTarget.Name = "comboBox_MsrTarget";
            this.comboBox_MsrTarget.TwoByte = ObveDex.Mobile.UIParts.StringType.ASCII;
            this.comboBox_MsrTarget.SelectedIndexChanged += new System.EventHandler(this.comboBox_MsrTarget_SelectedIndexChanged);
            this.comboBox_MsrTarget.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            // 
            // label_MsrTarget
            // 
            resources.ApplyResources(this.label_MsrTarget, "label_MsrTarget");
            this.label_MsrTarget.Name = "label_MsrTarget";
            //
            // label_Message
            //
            resources.ApplyResources(this.label_Message, "label_Message");
            this.label_Message.Name = "label_Message";
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ButtonCancelType = ButtonCancelType.Cancel;
            this.ButtonOKType = ButtonOKType.OK;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "surv_formctrl_mng";
            this.MenuItemEndVisible = true;
            this.Name = "FormCtrlUserSurveySelectForm";
            this.ButtonCancelClick += new EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FormCtrlUserSurveySelectForm()
        {
            // Only builds the controls; m_Data and the button aliases stay null, so any handler
            // that uses m_Data would end in the error message.
            this.InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">ファームコントロールデータ</param>
        public FormCtrlUserSurveySelectForm(FormCtrlData data)
        {
            // SetButtonInstance must follow InitializeComponent because it aliases base-class
            // buttons set up there; the click handlers are wired to those base buttons directly,
            // not through the alias fields.
            this.InitializeComponent();
            this.SetButtonInstance();
            this.m_Data = data;
        }
        #region イベント

        /// <summary>
        /// [合成]ボタン押下時
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">System.EventArgs</param>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            // The section type, worker type and phase are written before the station check, so
            // they stay in the shared data even when the check fails and no page change happens.
            try
            {
                // 断面計算をする
                this.m_Data.TypeXSection = RecordModuleData.FormCtrlXSectionType.User;
                this.m_Data.WorkerType = FormControlMeasurePoint.MeasureSectionType.Any;

                this.m_Data.FormCtrlUserPhase = FormCtrlUserPhase.XSection_Measure;

                // 標定点計算関数
                if (this.CheckStationSetup())
                {
                    // The page instance comes from the shared data; a null result skips the move
                    // without any message, and the two flags below are set only when a page was
                    // found.
                    FormCtrlUserMeasureForm page = (FormCtrlUserMeasureForm)this.m_Data.GetPageInstance(FormCtrlPage.UserMeasure);
                    if (page != null)
                    {
                        page.XSectionCalc = true;
                        this.m_Data.ViewData.IsIncludeThickness = false;
                        this.MoveToThePage(page);
                    }
                }
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }

        /// <summary>
        /// 標定状態チェック
        /// </summary>
        /// <returns>True:標定済み/False:標定無し</returns>
        private bool CheckStationSetup()
        {
            // Returns true only when the 2D station setup check passes, the station is within
            // range, the debug setting does not block a station without control or BM points, and
            // the instrument Z is known; only then is the current station copied into
            // m_Data.Station.
            if (this.m_Data.StationSetup.CheckStationSetup(Dimention.Dimention_2D, true))
            {
                // 標定が有った場合は、計算済みの標定値を流用する
                if (!this.m_Data.CheckStationOverRange()) { return false; }

                // チェック（座標有無・局止設定）
                if (this.m_Data.DataCenter.CurrentStation.IsUseControlAndBMPoint == false)
                {
                    // The debug parameter file is read each time this branch runs; with
                    // StationCoordType Debug a warning is shown and the check fails.
                    DebugPrmIO info = new DebugPrmIO();
                    info.Read();
                    if (info.StationCoordType == DebugWay.Debug)
                    {
                        MesBox.Show(Resources.WarMes_IsUseExceptCPorBMPoint, MessageBoxIcon.Hand);
                        return false;
                    }
                }

                // A station with no Z value fails here without a message, unlike the debug case
                // above.
                if (this.m_Data.DataCenter.CurrentStation.InstrumentCoordinate.Z.HasValue)
                {
                    this.m_Data.Station.Copy(this.m_Data.DataCenter.CurrentStation);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// [キャンセル]ボタン押下時
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">System.EventArgs</param>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }

        /// <summary>
        /// [標定２]ボタン押下時
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">System.EventArgs</param>
        private void Event_ButtonStationSetup_Click(object sender, EventArgs e)
        {
            try
            {
                bool isCallingForm = true;
                this.m_Data.StationSetup.StationSetupModule(isCallingForm);
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }

        /// <summary>
        /// [データ]ボタン押下時
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">System.EventArgs</param>
        private void Event_ButtonData_Click(object sender, EventArgs e)
        {
            try
            {
                // データ呼び出し
                AppInstanceData args = new AppInstanceData(
                    this.m_Data.DataCenter,
                    this.m_Data.StationSetup);
                // The submenu gets the shared data center and station setup; once it returns, a
                // nonzero BuildFormID leads to SetSelectedXSectionMeasured, while zero leaves the
                // selection untouched.
                SurveyFormCtrl.DoShowSubMenu(args);

                // データ呼び出しが終わったら表示する
                if (this.m_Data.XSection.BuildFormID != 0)
                {
                    this.m_Data.SetSelectedXSectionMeasured();
                }
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }

        /// <summary>
        /// [径間]ボタン押下時
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">System.EventArgs</param>
        private void Event_ButtonSpan_Click(object sender, EventArgs e)
        {
            try
            {
                // The span manager gets the whole shared FormCtrlData and runs modally; using
                // disposes it when the dialog closes, even if ShowDialog throws.
                using (CalcAsBuildPageManage frm = new CalcAsBuildPageManage(this.m_Data))
                {
                    frm.ShowDialog();
                }
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }

        /// <summary>
        /// 計測対象コンボボックス変更時処理
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">イベント情報</param>
        private void Event_ComboBoxMsrTarget_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The composed point is cleared first, so switching the target drops any point
            // composed for the previous one.
            try
            {
                // 変更後処理
                this.m_Data.ComposedPoint.Empty();

                // ComboBoxの選択インデックスから、計測対象・高さを求める
                RecordModuleData.FormCtrlType type = RecordModuleData.FormCtrlType.Height;
                // These defaults are what gets stored when the index has no match: for -1 (nothing
                // selected) SetTypeSurveyAndHeight returns false and Height with ConfPnt is
                // written anyway; for indexes 2 to 4 the height stays ConfPnt, e.g. index 3 stores
                // Slope with ConfPnt.
                RecordModuleData.FormCtrlHeight height = RecordModuleData.FormCtrlHeight.ConfPnt;
                SetTypeSurveyAndHeight(this.comboBox_MsrTarget.SelectedIndex, ref type, ref height);
                this.m_Data.TypeSurvey = type;
                this.m_Data.TypeHeight = height;

                // Bitmapを設定
                SetBitmapAndMsg(this.comboBox_MsrTarget.SelectedIndex, ref this.pictureBox_Mes, ref textBox_Mes);
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }

        /// <summary>
        /// ＩＤコンボボックスの選択インデックスから、計測対象・高さを求める
        /// </summary>
        /// <param name="index">計測対象コンボボックスの選択インデックス</param>
        /// <param name="typeSurvey">計測対象</param>
        /// <param name="typeHeight">高さ</param>
        /// <returns>true:正常終了, false:異常終了</returns>
        private static bool SetTypeSurveyAndHeight(
            int index,
            ref RecordModuleData.FormCtrlType typeSurvey,
            ref RecordModuleData.FormCtrlHeight typeHeight)
        {
            // Indexes follow the order in which SetControl adds items: 0 user-point height, 1
            // confirm-point height, 2 width, 3 slope, 4 depth. Only 0 and 1 set typeHeight; 2 to 4
            // leave the caller's value unchanged.
            switch (index)
            {
                case 0:
                    typeSurvey = RecordModuleData.FormCtrlType.Height;
                    typeHeight = RecordModuleData.FormCtrlHeight.UserPnt;
                    break;

                case 1:
                    typeSurvey = RecordModuleData.FormCtrlType.Height;
                    typeHeight = RecordModuleData.FormCtrlHeight.ConfPnt;
                    break;

                case 2:
                    typeSurvey = RecordModuleData.FormCtrlType.Width;
                    break;

                case 3:
                    typeSurvey = RecordModuleData.FormCtrlType.Slope;
                    break;

                case 4:
                    typeSurvey = RecordModuleData.FormCtrlType.Depth;
                    break;

                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Bitmapを設定する
        /// </summary>
        /// <param name="index">計測対象コンボボックスの選択インデックス</param>
        /// <param name="pictureBox">PictureBox</param>
        /// <param name="textBox">TextBox</param>
        /// <returns>True：成功　／　False：失敗</returns>
        private static bool SetBitmapAndMsg(
            int index,
            ref BasePictureBox pictureBox,
            ref TextBox textBox)
        {
            // With a null reference or an index outside 0 to 4, nothing is changed and false is
            // returned; each valid case loads a new bitmap through AppResources and sets the
            // matching message text.
            if ((pictureBox != null) && (textBox != null))
            {
                switch (index)
                {
                    case 0:
                        pictureBox.Image = AppResources.LoadBitMap(BitMapType.SurveyFormCtrlUserHeight);
                        textBox.Text = Resources.MsgUserHeight;
                        break;

                    case 1:
                        pictureBox.Image = AppResources.LoadBitMap(BitMapType.SurveyFormCtrlHeight);
                        textBox.Text = Resources.MsgHeight;
                        break;

                    case 2:
                        pictureBox.Image = AppResources.LoadBitMap(BitMapType.SurveyFormCtrlWidth);
                        textBox.Text = Resources.MsgWidth;
                        break;

                    case 3:
                        pictureBox.Image = AppResources.LoadBitMap(BitMapType.SurveyFormCtrlSlope);
                        textBox.Text = Resources.MsgSlope;
                        break;

                    case 4:
                        pictureBox.Image = AppResources.LoadBitMap(BitMapType.SurveyFormCtrlDepth);
                        textBox.Text = Resources.MsgDepth;
                        break;

                    default:
                        return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>フォーム画面遷移時処理</summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                // 測量計測済みフラグ（手動で入力したデータは現場で計ったものか見分けがつかなくなる。断面図で使用する）
                this.m_Data.UserXsectionMeasured = false;
                this.m_Data.UserSvyPointMeasured = false;

                // The structure type is copied from the job info again on every page load, so a
                // change there is picked up here.
                this.m_Data.strType = this.m_Data.DataCenter.JobInfo.StructureType;

                // 計測対象
                SetControl(ref this.comboBox_MsrTarget);

                // Setting index 0 may already raise SelectedIndexChanged; the explicit call makes
                // sure type, height, picture and message are set even when the index was already 0
                // and no event fires.
                this.comboBox_MsrTarget.SelectedIndex = 0;
                this.Event_ComboBoxMsrTarget_SelectedIndexChanged(this, EventArgs.Empty);
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }

        /// <summary>
        /// 画面初期処理
        /// </summary>
        /// <param name="comboBox">ComboBoxString</param>
        /// <returns>True：成功　／　False：失敗</returns>
        private static bool SetControl(ref ComboBoxString comboBox)
        {
            // Items are cleared first so repeated page loads do not add duplicates; the add order
            // fixes the index mapping used by SetTypeSurveyAndHeight, GetComboBoxSelectedIndex and
            // SetBitmapAndMsg, so all three must change with it.
            if (comboBox != null)
            {
                // アイテムに文字列登録
                comboBox.Items.Clear();
                //　計測対象 ////////////////////////////////////////////////////////////////////////////
                comboBox.Items.Add(Resources.List_UserpntHeight);     // 自由入力高さ
                comboBox.Items.Add(Resources.List_ConfpntHeight);     // 確認標定点高さ
                comboBox.Items.Add(Resources.List_Width);             // 幅
                comboBox.Items.Add(Resources.List_Slope);             // 勾配
                comboBox.Items.Add(Resources.List_Depth);             // 深さ
                /////////////////////////////////////////////////////////////////////////////////////////

                return true;
            }

            return false;
        }

        /// <summary>From画面遷移時処理</summary>
        protected override void OnActivated()
        {
            try
            {
                // 計測対象
                int indexTypeSurvey = GetComboBoxSelectedIndex(this.m_Data.TypeSurvey, this.m_Data.TypeHeight);
                // Restores the selection from the stored type, e.g. Width gives index 2; the
                // explicit handler call that follows refreshes picture and message and also clears
                // the composed point on every activation.
                this.comboBox_MsrTarget.SelectedIndex = indexTypeSurvey;

                this.Event_ComboBoxMsrTarget_SelectedIndexChanged(this, EventArgs.Empty);
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }

        /// <summary>
        /// 計測対象・高さからComboBoxの選択インデックスを求める
        /// </summary>
        /// <param name="typeSurvey">計測対象</param>
        /// <param name="typeHeight">高さ</param>
        /// <returns>ComboBoxの選択インデックス</returns>
        private static int GetComboBoxSelectedIndex(
            RecordModuleData.FormCtrlType typeSurvey,
            RecordModuleData.FormCtrlHeight typeHeight)
        {
            // Inverse of SetTypeSurveyAndHeight: Height with UserPnt gives 0, Height with any
            // other height gives 1, Width 2, Slope 3, Depth 4, and any other type falls back to 1.
            // Depth gives 4 whatever the height.
            int index = 0;
            switch (typeSurvey)
            {
                case RecordModuleData.FormCtrlType.Height:
                    index = typeHeight == RecordModuleData.FormCtrlHeight.UserPnt ? 0 : 1;
                    break;

                case RecordModuleData.FormCtrlType.Width:
                    index = 2;
                    break;

                case RecordModuleData.FormCtrlType.Slope:
                    index = 3;
                    break;

                case RecordModuleData.FormCtrlType.Depth:
                    index = 4;
                    break;

                default:
                    index = 1;
                    break;
            }

            return index;
        }

        /// <summary>[終了]メニュー選択時処理</summary>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // 終了時確認処理
                if (this.m_Data.AskEndModule())
                {
                    // All pages close only when AskEndModule returns true; otherwise the form
                    // stays open.
                    this.CloseAll(true);
                }
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }

        /// <summary>   
        /// ボタンのインスタンスを取得する
        /// </summary>
        private void SetButtonInstance()
        {
            // 計測点再取得
            this.button_Interval = this.button_Second;
            // データ呼び出し
            this.button_Data = this.button_Third;
            // 標定
            this.button_Station = this.button_Fourth;
        }
        #region Eventハンドラ

        /// <summary>
        /// [OK]ボタン押下イベントハンドラ
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">System.EventArgs</param>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            // Designer-wired wrappers like this one only forward to the matching Event_ handler.
            this.Event_ButtonOK_Click(sender, e);
        }

        /// <summary>
        /// [キャンセル]ボタン押下イベントハンドラ
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">System.EventArgs</param>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Event_ButtonCancel_Click(sender, e);
        }

        /// <summary>
        /// [標定２]ボタンイベントハンドラ
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">System.EventArgs</param>
        private void button_StationSetup_Click(object sender, EventArgs e)
        {
            this.Event_ButtonStationSetup_Click(sender, e);
        }

        /// <summary>
        /// [データ]ボタンイベントハンドラ
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">System.EventArgs</param>
        private void button_Data_Click(object sender, EventArgs e)
        {
            this.Event_ButtonData_Click(sender, e);
        }

        /// <summary>
        /// [径間処理]ボタンイベントハンドラ
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void button_Span_Click(object sender, EventArgs e)
        {
            this.Event_ButtonSpan_Click(sender, e);
        }

        /// <summary>
        /// 計測対象コンボボックス変更時イベントハンドラ
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">イベント情報</param>
        private void comboBox_MsrTarget_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also called directly from OnPageLoad and OnActivated with this form as sender.
            this.Event_ComboBoxMsrTarget_SelectedIndexChanged(sender, e);
        }
        #endregion
        #endregion
        #endregion
    }
}
