/*
 * Shows a page for picking the observation category in round-based observation: three radio
 * buttons choose traverse, border or radial, and four read-only boxes show the horizontal and
 * vertical round counts, set count and reading count stored for that category at its level. A
 * private TsuikaiPrmIO holds the on-screen choice. The TsuikaiData passed to the constructor
 * carries the active parameters, the saved parameter list and the recorded points. The Change flag
 * switches between two modes. As a wizard step, Next clears the recorded data and moves on to the
 * station page, and Prev closes back to the parent. In change mode, Next applies the new category
 * to existing data and closes, and categories needing more rounds than were recorded are disabled.
 */
namespace ObveDex.Mobile.App
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using ObveDex.Mobile.Common;
    using ObveDex.Mobile.DBManager;
    using ObveDex.Mobile.UIParts;
    using ObveDex.Mobile.DataExchange;

    /// <summary>
    /// 対回観測の観測区分画面
    /// </summary>
	internal sealed class TsuikaiKubunForm : BaseFormNextPrevPicture
	{
        /// <summary>
        /// Alias of the inherited third button, assigned in SetButtonInstance; its click opens the
        /// data edit dialog and OnActivated shows it only outside change mode.
        /// </summary>
        BaseButton button_Data;             //データ入力
        /// <summary>
        /// Alias of the inherited fourth button, assigned in SetButtonInstance; its click opens the
        /// settings dialog and it is hidden in change mode.
        /// </summary>
        BaseButton button_Setting;          //設定

        /// <summary>
        /// Owns the four TextBoxString controls created with it, so Dispose releases them through
        /// this container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private RadioButton radioButton_Housya;
        private RadioButton radioButton_Kyokai;
        private RadioButton radioButton_Takaku;
        private BaseGroupBox groupBox;
        private TextBoxString textBox_VTsuikai;
        private TextBoxString textBox_HTsuikai;
        private TextBoxString textBox_DokuteiNum;
        private TextBoxString textBox_SetNum;
        private BasePictureBox pictureBox_Kyokai;
        private BasePictureBox pictureBox_Takaku;
        private BasePictureBox pictureBox_Hosha;

        /// <summary>
        /// 観測共有データ
        /// </summary>
        private TsuikaiData m_Data;

        /// <summary>
        /// 観測区分パラメータ
        /// </summary>
        private TsuikaiPrmIO m_TsuikaiPrm = new TsuikaiPrmIO();

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">観測共有データ</param>
        /// <remarks>
        /// 処理概要：
        /// １．デザイナの初期化
        /// ２．ボタンインスタンスの設定
        /// ３．表示データの設定
        /// ４．メッセージとビットマップの設定
        /// </remarks>
        public TsuikaiKubunForm(TsuikaiData data)
        {
            // Any failure during setup is shown in a message box instead of being thrown, so the
            // form is still returned to the caller.
            try
            {
                //デザイナの初期化
                this.InitializeComponent();

                // Checking this button raises its CheckedChanged handler, which sets the private
                // category to traverse and fills the parameter boxes. That handler touches only
                // m_TsuikaiPrm, so it can run before m_Data is assigned.
                this.radioButton_Takaku.Checked = true;
                m_Data = data;

                // Must run before OnActivated, which reads button_Data and button_Setting to set
                // their visibility.
                this.SetButtonInstance();

                this.SetViewData();

                this.SetBitmapAndMsg();
            }
            catch ( Exception ex )
            {
                ExceptionMessage.Show( ex );
            }
        }
        #endregion

        #region ボタンインスタンスの設定
        /// <summary>
        /// ボタンインスタンスの設定
        /// </summary>
        /// <remarks>
        /// 処理概要：
        /// １．データ入力ボタン
        /// ２．設定ボタン
        /// </remarks>
        private void SetButtonInstance()
        {
            // Only the aliases are set here; the click handlers are attached to button_Third and
            // button_Fourth in InitializeComponent.
            this.button_Data = this.button_Third;           //データ入力
            this.button_Setting = this.button_Fourth;       //設定
        }
        #endregion

        #region 変更フラグ
        /// <summary>
        /// 変更フラグ
        /// </summary>
        private bool m_Change = false;
        /// <summary>
        /// 変更フラグ
        /// </summary>
        public bool Change
        {
            // Read and written from outside the class; set it before the page is activated,
            // because OnPageLoad and OnActivated choose their mode from it.
            get {return m_Change;}
            set {m_Change = value;}
        }
        #endregion

        #region イベント

        #region radioButton_Takaku_CheckedChanged(Control)
        /// <summary>
        /// CheckedChanged also fires on the button that loses its check, so each of these handlers
        /// reacts only when its own button becomes checked, and one selection causes one parameter
        /// refresh.
        /// </summary>
        private void radioButton_Takaku_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_Takaku.Checked)
            {
                Event_radioButton_Takaku_CheckedChanged(sender, e);
            }
        }
        #endregion

        #region radioButton_Kyokai_CheckedChanged(Control)
        private void radioButton_Kyokai_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_Kyokai.Checked)
            {
                Event_radioButton_Kyokai_CheckedChanged(sender, e);
            }
        }
        #endregion

        #region radioButton_Housya_CheckedChanged(Control)
        private void radioButton_Housya_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_Housya.Checked)
            {
                Event_radioButton_Housya_CheckedChanged(sender, e);
            }
        }
        #endregion

        #region button_Settings_Click(Control)
        /// <summary>
        /// The designer wires the inherited buttons to these thin handlers, which pass on to the
        /// Event_ methods further down.
        /// </summary>
        private void button_Settings_Click(object sender, EventArgs e)
        {
            this.Event_ButtonSettings_Click(sender, e);
        }
        #endregion

        #region button_Prev_Click(Control)
        /// <summary>
        /// Hooked to ButtonCancelClick, whose button reads Prev in wizard mode and Cancel in change
        /// mode (see OnActivated).
        /// </summary>
        private void button_Prev_Click(object sender, EventArgs e)
        {
            this.Event_ButtonPrev_Click(sender, e);
        }
        #endregion

        #region button_Next_Click(Control)
        /// <summary>
        /// Hooked to ButtonOKClick, whose button reads Next in wizard mode and OK in change mode.
        /// </summary>
        private void button_Next_Click(object sender, EventArgs e)
        {
            this.Event_ButtonNext_Click(sender, e);
        }
        #endregion

        #region button_Edit_Click(Control)
        /// <summary>
        /// Attached to button_Third's Click, the button aliased as button_Data.
        /// </summary>
        private void button_Edit_Click(object sender, EventArgs e)
        {
            this.Event_ButtonEdit_Click(sender, e);
        }
        #endregion
        #endregion

        #region デザイナ
        /// <summary>
        /// 使用中のリソースを解放する
        /// </summary>
        /// <param name="disposing">マネージリソースを解放する場合はtrue</param>
        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent and holds the text boxes, so a null
            // check covers disposal before the designer code has run.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナの初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox = new BaseGroupBox();
            this.radioButton_Takaku = new RadioButton();
            this.radioButton_Kyokai = new RadioButton();
            this.radioButton_Housya = new RadioButton();
            this.textBox_HTsuikai = new TextBoxString(this.components);
            this.textBox_VTsuikai = new TextBoxString(this.components);
            this.textBox_SetNum = new TextBoxString(this.components);
            this.textBox_DokuteiNum = new TextBoxString(this.components);
            this.pictureBox_Takaku = new BasePictureBox();
            this.pictureBox_Kyokai = new BasePictureBox();
            this.pictureBox_Hosha = new BasePictureBox();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox_Mes
            // 
            this.pictureBox_Mes.Font = new Font("Tahoma", 11F, FontStyle.Regular);
            // 
            // textBox_Mes
            // 
            this.textBox_Mes.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.textBox_Mes.Size = new Size(286, 26);
            // 
            // button_First
            // 
            this.button_First.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            // 
            // button_Second
            // 
            this.button_Second.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            // 
            // button_Third
            // 
            this.button_Third.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            this.button_Third.Location = new Point(2, 1);
            this.button_Third.Size = new Size(79, 30);
            this.button_Third.Text = "データ";
            this.button_Third.Visible = true;
            this.button_Third.Click += new EventHandler(this.button_Edit_Click);
            // 
            // button_Fourth
            // 
            this.button_Fourth.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            this.button_Fourth.Location = new Point(83, 1);
            this.button_Fourth.Size = new Size(79, 30);
            this.button_Fourth.Text = "設定";
            this.button_Fourth.Visible = true;
            this.button_Fourth.Click += new EventHandler(this.button_Settings_Click);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.pictureBox_Hosha);
            this.panel_Top.Controls.Add(this.pictureBox_Kyokai);
            this.panel_Top.Controls.Add(this.pictureBox_Takaku);
            this.panel_Top.Controls.Add(this.textBox_DokuteiNum);
            this.panel_Top.Controls.Add(this.textBox_SetNum);
            this.panel_Top.Controls.Add(this.textBox_VTsuikai);
            this.panel_Top.Controls.Add(this.textBox_HTsuikai);
            this.panel_Top.Controls.Add(this.radioButton_Housya);
            this.panel_Top.Controls.Add(this.radioButton_Kyokai);
            this.panel_Top.Controls.Add(this.radioButton_Takaku);
            this.panel_Top.Controls.Add(this.groupBox);
            this.panel_Top.Size = new Size(318, 149);
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Location = new Point(0, 151);
            this.panel_Bottom.Size = new Size(318, 30);
            // 
            // panel_Button
            // 
            this.panel_Button.Location = new Point(0, 183);
            this.panel_Button.Size = new Size(164, 32);
            // 
            // groupBox
            // 
            this.groupBox.Location = new Point(0, 0);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new Size(240, 90);
            this.groupBox.Title = "観測区分";
            // 
            // radioButton_Takaku
            // 
            this.radioButton_Takaku.Font = new Font("Tahoma", 11F, FontStyle.Regular);
            this.radioButton_Takaku.Location = new Point(17, 18);
            this.radioButton_Takaku.Name = "radioButton_Takaku";
            this.radioButton_Takaku.Size = new Size(168, 20);
            this.radioButton_Takaku.TabIndex = 0;
            this.radioButton_Takaku.TabStop = false;
            this.radioButton_Takaku.Text = "多角\u3000４級";
            this.radioButton_Takaku.CheckedChanged += new EventHandler(this.radioButton_Takaku_CheckedChanged);
            // 
            // radioButton_Kyokai
            // 
            this.radioButton_Kyokai.Font = new Font("Tahoma", 11F, FontStyle.Regular);
            this.radioButton_Kyokai.Location = new Point(17, 42);
            this.radioButton_Kyokai.Name = "radioButton_Kyokai";
            this.radioButton_Kyokai.Size = new Size(168, 20);
            this.radioButton_Kyokai.TabIndex = 1;
            this.radioButton_Kyokai.TabStop = false;
            this.radioButton_Kyokai.Text = "境界\u3000ユーザー設定1";
            this.radioButton_Kyokai.CheckedChanged += new EventHandler(this.radioButton_Kyokai_CheckedChanged);
            // 
            // radioButton_Housya
            // 
            this.radioButton_Housya.Font = new Font("Tahoma", 11F, FontStyle.Regular);
            this.radioButton_Housya.Location = new Point(17, 66);
            this.radioButton_Housya.Name = "radioButton_Housya";
            this.radioButton_Housya.Size = new Size(168, 20);
            this.radioButton_Housya.TabIndex = 2;
            this.radioButton_Housya.TabStop = false;
            this.radioButton_Housya.Text = "放射\u3000ユーザー設定2";
            this.radioButton_Housya.CheckedChanged += new EventHandler(this.radioButton_Housya_CheckedChanged);
            // 
            // textBox_HTsuikai
            // 
            this.textBox_HTsuikai.Location = new Point(1, 92);
            this.textBox_HTsuikai.Name = "textBox_HTsuikai";
            this.textBox_HTsuikai.Size = new Size(119, 24);
            this.textBox_HTsuikai.TabIndex = 8;
            this.textBox_HTsuikai.Text = "水平対回数：2";
            this.textBox_HTsuikai.TwoByte = StringType.TwoByte;
            // 
            // textBox_VTsuikai
            // 
            this.textBox_VTsuikai.Location = new Point(119, 92);
            this.textBox_VTsuikai.Name = "textBox_VTsuikai";
            this.textBox_VTsuikai.Size = new Size(120, 24);
            this.textBox_VTsuikai.TabIndex = 9;
            this.textBox_VTsuikai.Text = "鉛直対回数：1";
            this.textBox_VTsuikai.TwoByte = StringType.TwoByte;
            // 
            // textBox_SetNum
            // 
            this.textBox_SetNum.Location = new Point(1, 118);
            this.textBox_SetNum.Name = "textBox_SetNum";
            this.textBox_SetNum.Size = new Size(119, 24);
            this.textBox_SetNum.TabIndex = 10;
            this.textBox_SetNum.Text = "セット数：2";
            this.textBox_SetNum.TwoByte = StringType.TwoByte;
            // 
            // textBox_DokuteiNum
            // 
            this.textBox_DokuteiNum.Location = new Point(119, 118);
            this.textBox_DokuteiNum.Name = "textBox_DokuteiNum";
            this.textBox_DokuteiNum.Size = new Size(120, 24);
            this.textBox_DokuteiNum.TabIndex = 11;
            this.textBox_DokuteiNum.Text = "読定数：2";
            this.textBox_DokuteiNum.TwoByte = StringType.TwoByte;
            // 
            // pictureBox_Takaku
            // 
            this.pictureBox_Takaku.Location = new Point(189, 16);
            this.pictureBox_Takaku.Name = "pictureBox_Takaku";
            this.pictureBox_Takaku.Size = new Size(24, 24);
            this.pictureBox_Takaku.TabIndex = 3;
            // 
            // pictureBox_Kyokai
            // 
            this.pictureBox_Kyokai.Location = new Point(189, 40);
            this.pictureBox_Kyokai.Name = "pictureBox_Kyokai";
            this.pictureBox_Kyokai.Size = new Size(24, 24);
            this.pictureBox_Kyokai.TabIndex = 4;
            // 
            // pictureBox_Hosha
            // 
            this.pictureBox_Hosha.Location = new Point(189, 64);
            this.pictureBox_Hosha.Name = "pictureBox_Hosha";
            this.pictureBox_Hosha.Size = new Size(24, 24);
            this.pictureBox_Hosha.TabIndex = 5;
            // 
            // TsuikaiKubunForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ButtonCancelType = ButtonCancelType.Prev;
            this.ButtonOKType = ButtonOKType.Next;
            this.ClientSize = new Size(318, 215);
            this.Font = new Font("Tahoma", 11F, FontStyle.Regular);
            this.HelpContents = "surv_tsuikai_kubuset";
            this.MapTsIcon = MapTsType.Nothing;
            this.MenuItemEndString = "対回観測を終了";
            this.MenuItemEndVisible = true;
            this.Name = "TsuikaiKubunForm";
            this.Text = "対回観測";
            this.ButtonCancelClick += new EventHandler(this.button_Prev_Click);
            this.ButtonOKClick += new EventHandler(this.button_Next_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region イベント処理

        #region Event_radioButton_Takaku_CheckedChanged(Control)
        /// <summary>
        /// 多角ｽﾃｰｼｮﾝ ラジオボタンチェック変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// 処理概要：
        /// １．選択肢変更
        /// ２．パラメータテクストを変更する
        /// </remarks>
        private void Event_radioButton_Takaku_CheckedChanged(object sender, EventArgs e)
        {
            // Each of the three radio handlers stores its category in the private parameters and
            // then reloads the displayed counts for that category at its level.
            try
            {
                // 選択肢変更
                m_TsuikaiPrm.KanKubun = TkSurveyType.Traverse;

                // パラメータテクストを変更する
                this.SetParamText();
            }
            catch ( Exception ex )
            {
                ExceptionMessage.Show( ex );
            }
        }
        #endregion

        #region Event_radioButton_Kyokai_CheckedChanged(Control)
        /// <summary>
        /// ①境界ｽﾃｰｼｮﾝ ラジオボタンチェック変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// 処理概要：
        /// １．選択肢変更
        /// ２．パラメータテクストを変更する
        /// </remarks>
        private void Event_radioButton_Kyokai_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // 選択肢変更
                m_TsuikaiPrm.KanKubun = TkSurveyType.Brder;

                // パラメータテクストを変更する
                this.SetParamText();
            }
            catch ( Exception ex )
            {
                ExceptionMessage.Show( ex );
            }
        }
        #endregion

        #region Event_radioButton_Housya_CheckedChanged(Control)
        /// <summary>
        /// ②放射ｽﾃｰｼｮﾝ ラジオボタンチェック変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// 処理概要：
        /// １．選択肢変更
        /// ２．パラメータテクストを変更する
        /// </remarks>
        private void Event_radioButton_Housya_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // 選択肢変更
                m_TsuikaiPrm.KanKubun = TkSurveyType.Radial;

                // パラメータテクストを変更する
                this.SetParamText();
            }
            catch ( Exception ex )
            {
                ExceptionMessage.Show( ex );
            }
        }
        #endregion

        #region Event_ButtonEdit_Click(Control)
        /// <summary>
        /// データ入力ボタンを押した時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // A fresh TsuikaiDBData with CurrentTsuikaiNum 0 is handed to the edit pages,
                // together with the shared data centre.
                TsuikaiDBData dbData = new TsuikaiDBData();
                dbData.CurrentTsuikaiNum = 0;
                // The edit dialog is modal and disposed when it closes; nothing from it is read
                // back into this page.
                using ( TsuikaiEditPageManage dataPageForm = new TsuikaiEditPageManage(m_Data.DataCenter, dbData) )
                {
                    dataPageForm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region Event_ButtonSettings_Click(Control)
        /// <summary>
        /// 設定ボタンを押した時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// 処理概要：
        /// １．パラメータファイル出力
        /// ２．対回観測の設定画面の表示を行う
        ///     １）観測区分の文字列を設定する
        ///     ２）パラメータテクストを変更する
        ///     ３）異常終了の場合、親画面（複数観測の設定画面）まで終了させる
        /// </remarks>
        private void Event_ButtonSettings_Click(object sender, EventArgs e)
        {
            // The current selection is written out first, so the settings dialog opened next works
            // on the category shown here.
            try
            {
                // パラメータファイル出力
                m_TsuikaiPrm.WriteKubun();

                // 対回観測の設定画面の表示を行う
                using ( TsuikaiSettingForm frm = new TsuikaiSettingForm( true ) )
                {
                    // 対回観測の設定画面の表示
                    DialogResult ret = frm.ShowDialog();
                    // Only on OK are the radio captions and parameter boxes refreshed, because the
                    // level or the counts may have changed in the dialog.
                    if (ret == DialogResult.OK)
                    {
                        // 観測区分の文字列を設定する
                        this.SetKubunText();
                        // パラメータテクストを変更する
                        this.SetParamText();
                    }
                    else if (frm.ExitMode)
                    {
                        // 親画面（複数観測の設定画面）まで終了させる
                        this.CloseAll(false);
                    }
                }
            }
            catch ( Exception ex )
            {
                // Any failure here is shown as a message and the page stays open.
                ExceptionMessage.Show( ex );
            }
        }
        #endregion

        #region Event_ButtonNext_Click(Control)
        /// <summary>
        /// 次へボタンを押した時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// 処理概要：
        /// １．変更の場合
        /// ２．変更でない場合
		///		１）鉛直有りデータを確認する
		///	  	２）選択されている区分データファイルを作成する
        /// </remarks>
        private void Event_ButtonNext_Click(object sender, EventArgs e)
        {
            // Next button handler. In change mode it applies the new category and closes.
            // Otherwise it resets the observation and moves on to the station input page.
            try
            {
                // In change mode nothing happens if the category matches the one already active in
                // m_Data.TsuikaiPrm; only the help key is reset and the page is closed.
                if (m_Change)
                {
                    // 変更の場合

                    // 選択された観測区分が前回と異なった場合変更する
                    if (m_Data.TsuikaiPrm.KanKubun != m_TsuikaiPrm.KanKubun)
                    {
                        // 選択された観測区分を書き込む
                        m_TsuikaiPrm.WriteKubun();

                        // With no recorded points the saved parameter list is emptied, so
                        // ReadSParam adds the new category as its only entry. With points present,
                        // old entries stay and the new category is added only if absent.
                        if (m_Data.SvyData.PointData.Count == 0)
                        {
                            // 観測データが０件の場合はパラメータリストをクリアする
                            m_Data.SvyData.TsuikaiPrmList.Clear();
                        }

                        // パラメータの読込
                        ReadSParam();

                        // 目標データ数の計算
                        m_Data.SvyData.PointDataMax = m_Data.GetTsuikaiTens( m_Data.TsuikaiPrm );
                    }

                    // ﾍﾙﾌﾟコント切り替え
                    this.SetHelpContents( false );

                    // The flag is cleared before closing, so a later activation of this page
                    // instance starts in wizard mode.
                    m_Change = false;

                    this.Close();
                }
                else
                {
                    // 変更でない場合

					// 鉛直有りデータの確認を行う
					if (!m_Data.CheckVadirection())
					{
						// If the vertical-data check fails, the page stays as it is and no data
						// has been cleared.
						return;
					}
					
                    // Parameter list, results and points are all cleared before the new category
                    // is written, so the station page starts from an empty observation.
                    m_Data.SvyData.TsuikaiPrmList.Clear();
                    m_Data.SvyData.ResultData.Clear();
                    m_Data.SvyData.PointData.Clear();
                    // MsrMode is switched to MeasureMode.Preferences before leaving for the
                    // station page.
                    m_Data.MsrMode = MeasureMode.Preferences;

                    // 選択された観測区分を書き込む
                    m_TsuikaiPrm.WriteKubun();

                    // パラメータの読込
                    ReadSParam();

                    // ｽﾃｰｼｮﾝ座標入力画面に遷移
                    this.MoveToThePage(m_Data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Station));
                }
            }
            catch ( Exception ex )
            {
                ExceptionMessage.Show( ex );
            }
        }
        #endregion

        #region Event_ButtonPrev_Click(Control)
        /// <summary>
        /// 前へボタンを押した時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// 処理概要：
        /// １．変更の場合
        /// ２．変更でない場合
        /// </remarks>
        private void Event_ButtonPrev_Click(object sender, EventArgs e)
        {
            // Prev button handler. In change mode it only closes this page. In wizard mode it ends
            // the whole flow up to the parent settings screen.
            try
            {
                if (m_Change)
                {
                    // 変更の場合
                    this.SetHelpContents(false);        //ﾍﾙﾌﾟコント切り替え

                    // Clearing the flag here matches the Next path, so the next use of this
                    // instance starts in wizard mode.
                    m_Change = false;

                    // この画面を閉じる
                    this.Close();
                }
                else
                {
                    // 変更でない場合
                    // 親画面（複数観測の設定）まで終了させる
                    this.CloseAll( false );
                }

            }
            catch ( Exception ex )
            {
                ExceptionMessage.Show( ex );
            }
        }
        #endregion

        #region OnPageLoad()
        /// <summary>
        /// 画面表示の処理
        /// </summary>
        /// <remarks>
        /// 処理概要：
        /// １．ﾍﾙﾌﾟｺﾝﾄ切り替え
        /// ２．パラメータの読込
        /// ３．文字列を設定する
        /// ４．パラメータテクストを変更する
        /// </remarks>
        protected override void OnPageLoad()
        {
            // 基本クラス処理
            base.OnPageLoad();

            // The help key follows the mode: the change help key in change mode, the normal one
            // otherwise.
            this.SetHelpContents( m_Change ); //ﾍﾙﾌﾟｺﾝﾄ切り替え

            // パラメータの読込
            m_TsuikaiPrm.ReadKubun();

            // 文字列を設定する
            this.SetKubunText();

            // パラメータテクストを変更する
            this.SetParamText();
        }
        #endregion

        #region OnActivated()
        /// <summary>
        /// アクティブ化された時の処理
        /// </summary>
        /// <remarks>
        /// 処理概要：
        /// １．観測区分の設定
        /// ２．データ入力ボタンと設定ボタンの表示を設定する
        /// ３．OKボタンの種類を設定する
        /// ４．キャンセルボタンの種類を設定する
        /// ５．テキストメッセージボックスのテキストを設定する
        /// ６．測定方向に合わせて観測区分を設定する
        /// ７．OKボタンの種類を設定する
        /// ８．キャンセルボタンの種類を設定する
        /// ９．テキストメッセージボックスのテキストを設定する
        /// </remarks>
        protected override void OnActivated()
        {
            // 基本クラス処理
            base.OnActivated();

            // 観測区分の設定
            this.radioButton_Takaku.Enabled = true;
            // All three options are re-enabled on each activation, because SetKubunEnable may have
            // disabled some during an earlier change-mode activation.
            this.radioButton_Kyokai.Enabled = true;
            this.radioButton_Housya.Enabled = true;

            // In change mode the page acts as a yes/no dialog: extra buttons are hidden and
            // OK/Cancel replace Next/Prev.
            if ( m_Change )
            {
                // データ入力ボタンと設定ボタンの表示を設定する
                this.button_Data.Visible = false;
                this.button_Setting.Visible = false;

                // OK= はい
                this.ButtonOKType = ButtonOKType.OK;
                // キャンセル=いいえ
                this.ButtonCancelType = ButtonCancelType.Cancel;

                // Change mode uses a different prompt from the MsgSelectKubun text that
                // SetBitmapAndMsg sets at construction.
                this.textBox_Mes.Text = Properties.Resources.MsgChangeKubun;

                // 測定方向に合わせて観測区分を設定する
                if (m_Data.SvyData.PointData.Count > 0)
                {
                    // Options are narrowed only when points exist; with zero points every category
                    // stays enabled.
                    this.SetKubunEnable(m_Data.SvyData.PointData[0].KanKubun);
                }
            }
            else
            {
                // データ入力ボタンと設定ボタンの表示を設定する
                this.button_Data.Visible = true;
                this.button_Setting.Visible = true;

                // OK=次へ
                this.ButtonOKType = ButtonOKType.Next;
                // キャンセル=前へ
                this.ButtonCancelType = ButtonCancelType.Prev;

                // The selection prompt is put back, in case a change-mode activation replaced it.
                this.textBox_Mes.Text = Properties.Resources.MsgSelectKubun;
            }
        }
        #endregion

        #region OnMenuItemEndClick(object, EventArgs)
        /// <summary>
        /// 観測終了の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// 処理概要：
        /// １．観測終了ダイアログを表示する
        /// ２．「はい」の場合
        ///     １）変更の場合、観測区分画面に遷移する
        ///     ２）変更でない場合、親画面まで終了させる
        /// </remarks>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens unless the end dialog returns Yes.
                if (m_Data.TsuikaiPageForm.AskEndModule(false, true) == DialogResult.Yes)
                {
                    if (m_Change)
                    {
                        // 変更の場合
                        m_Change = false;
                        // In change mode, ending leads back to the category page instance held by
                        // the page manager, with the flag already cleared, instead of closing the
                        // whole flow.
                        this.MoveToThePage(m_Data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Kubun));
                    }
                    else
                    {
                        // 変更でない場合
                        this.CloseAll(false);
                    }
                }
            }
            catch ( Exception ex )
            {
                ExceptionMessage.Show( ex );
            }
        }
        #endregion

        #region SetHelpContents(bool)
        /// <summary>
        /// ﾍﾙﾌﾟコント切り替え
        /// </summary>
        /// <param name="helpMode">変更：true，通常：false</param>
        /// <remarks>
        /// 処理概要：
        /// １．変更の場合
        /// ２．変更でない場合
        /// </remarks>
        private void SetHelpContents(bool helpMode)
        {
            // Chooses between two help keys: the change key when helpMode is true, the normal key
            // otherwise; the result is written to the base HelpContents property.
            string helpContents = "";

            if (helpMode) {// 変更の場合
                helpContents = "surv_tsuikai_kubunChn";
            }
            else {// 変更でない場合
                helpContents = "surv_tsuikai_kubuset";
            }
            
            base.HelpContents = helpContents;
        }
        #endregion

        #region SetViewData()
        /// <summary>
        /// 表示データの設定
        /// </summary>
        /// <remarks>
        /// 処理概要：
        /// １．アイコンの読込
        /// ２．アイコンのイメージを設定する
        /// ３．テキストボックスの設定
        /// </remarks>
        private void SetViewData()
        {
            // アイコンの読込
            this.pictureBox_Takaku.Icon = AppResources.LoadIcon(IconType.TS_SET_TAKAKU_ON);
            // All three icons load their "ON" variant; nothing here swaps them when a radio button
            // is selected or disabled.
            this.pictureBox_Kyokai.Icon = AppResources.LoadIcon(IconType.TS_SET_KYOKAI_ON);
            this.pictureBox_Hosha.Icon = AppResources.LoadIcon(IconType.TS_SET_HOUSHA_ON);

            // テキストボックスの設定
            this.textBox_HTsuikai.ReadOnly = true;
            // The four boxes only display values built in SetParamText, so they are made
            // read-only.
            this.textBox_VTsuikai.ReadOnly = true;
            this.textBox_SetNum.ReadOnly = true;
            this.textBox_DokuteiNum.ReadOnly = true;
        }
        #endregion

        #region SetBitmapAndMsg()
        /// <summary>
        /// ビットマップとメッセージの設定
        /// </summary>
        /// <remarks>
        /// 処理概要：
        /// １．ビットマップの読込
        /// ２．ビットマップのイメージを設定する
        /// ３．テキストメッセージボックスのテキストを設定する
        /// </remarks>
        private void SetBitmapAndMsg()
        {
            // ビットマップの読込
            System.Drawing.Bitmap bitmap = AppResources.LoadBitMap( BitMapType.MANEQUIN_STATION );

            // ビットマップのイメージを設定する
            this.pictureBox_Mes.Image = bitmap;

            // テキストメッセージボックスのテキストを設定する
            this.textBox_Mes.Text = Properties.Resources.MsgSelectKubun;
        }
        #endregion

        #region SetKubunText()
        /// <summary>
        /// 観測区分の設定
        /// </summary>
        /// <remarks>
        /// 処理概要：
        /// １．レベルの読込
        /// ２．文字列を設定する
        /// ３．文字列の選択をする
        /// </remarks>
        private void SetKubunText()
        {
            // レベルの読込
            m_TsuikaiPrm.ReadLevel();

            // 文字列を設定する
            this.radioButton_Takaku.Text = this.GetRadioButtonText( TkSurveyType.Traverse, this.m_TsuikaiPrm.TakakuLevel );
            // Captions join the category name and level name (see GetRadioButtonText), using the
            // levels just loaded by ReadLevel.
            this.radioButton_Kyokai.Text = this.GetRadioButtonText( TkSurveyType.Brder, this.m_TsuikaiPrm.KyokaiLevel );
            this.radioButton_Housya.Text = this.GetRadioButtonText( TkSurveyType.Radial, this.m_TsuikaiPrm.HousyaLevel );

            // 文字列の選択をする
            switch ( m_TsuikaiPrm.KanKubun )
            {
            // Checking the matching button raises its CheckedChanged handler, which stores the
            // category and refreshes the parameter boxes. If that button is already checked no
            // event fires, so callers also run SetParamText afterwards. A category outside these
            // three cases leaves the selection as it is.
            case TkSurveyType.Traverse:
                this.radioButton_Takaku.Checked = true;
                break;
            case TkSurveyType.Brder:
                this.radioButton_Kyokai.Checked = true;
                break;
            case TkSurveyType.Radial:
                this.radioButton_Housya.Checked = true;
                break;
            }
        }
        #endregion

        #region GetRadioButtonText()
        /// <summary>
        /// 観測区分の文字列を決定する
        /// </summary>
        /// <param name="kubun">観測区分</param>
        /// <param name="level">観測レベル</param>
        /// <returns>文字列</returns>
        /// <remarks>
        /// 処理概要：
        /// １．観測区分
        /// ２．観測レベル
        /// ３．作成した文字列を返す
        /// </remarks>
        private string GetRadioButtonText( TkSurveyType kubun, Level level )
        {
            // 戻り値
            string str = "";

            // 観測区分
            switch ( kubun )
            {
            // A category outside these three leaves the name empty, so the caption starts with the
            // two-space separator.
            case TkSurveyType.Traverse:       //多角
                str = Properties.Resources.Takaku;
                break;
            case TkSurveyType.Brder:       //境界
                str = Properties.Resources.Kyokai;
                break;
            case TkSurveyType.Radial:       //放射
                str = Properties.Resources.Housya;
                break;
            }

            // 区切り
            str += "  ";

            // 観測レベル
            switch ( level )
            {
            // For example, Traverse with Level.Class4 gives Properties.Resources.Takaku + "  " +
            // Properties.Resources.Class4. A level outside these six leaves only the name and
            // separator.
            case Level.Class1:              //1級
                str += Properties.Resources.Class1;
                break;
            case Level.Class2:              //2級
                str += Properties.Resources.Class2;
                break;
            case Level.Class3:              //3級
                str += Properties.Resources.Class3;
                break;
            case Level.Class4:              //4級
                str += Properties.Resources.Class4;
                break;
            case Level.User1:               //ユーザー１
                str += Properties.Resources.User1;
                break;
            case Level.User2:               //ユーザー２
                str += Properties.Resources.User2;
                break;
            }

            return str;
        }
        #endregion

        #region SetParamText()
        /// <summary>
        /// 選択された観測区分によりパラメータの文字列を設定する
        /// </summary>
        /// <remarks>
        /// 処理概要：
        /// １．パラメータの読込
        /// ２．パラメータの文字列を設定する
        ///     １）水平対回観測数
        ///     ２）鉛直対回観測数
        ///     ３）セット数
        ///     ４）読定数
        ///     ５）文字列作成
        /// </remarks>
        private void SetParamText()
        {
            // パラメーターの読込を行う
            switch ( m_TsuikaiPrm.KanKubun )
            {
                // 多角
                case TkSurveyType.Traverse:
                    // Each category is read at its own level field, so the boxes show the values
                    // for the selected category's current level.
                    m_TsuikaiPrm.ReadParam( m_TsuikaiPrm.KanKubun, m_TsuikaiPrm.TakakuLevel );
                    break;
                // 境界
                case TkSurveyType.Brder:
                    m_TsuikaiPrm.ReadParam( m_TsuikaiPrm.KanKubun, m_TsuikaiPrm.KyokaiLevel );
                    break;
                // 放射
                case TkSurveyType.Radial:
                    m_TsuikaiPrm.ReadParam( m_TsuikaiPrm.KanKubun, m_TsuikaiPrm.HousyaLevel );
                    break;
            }

            // パラメータの表示文字列を設定する
            // 水平対回観測数
            string strHTsuikai;
            // A horizontal count of 0 is displayed as the text "0.5"; any other value is shown as
            // its integer.
            if ( m_TsuikaiPrm.HTsuikaiNum != 0 )
            {
                strHTsuikai = m_TsuikaiPrm.HTsuikaiNum.ToString();
            }
            else
            {
                strHTsuikai = "0.5";
            }
            // 鉛直対回観測数
            string strVTsuikai;
            // Same rule for the vertical count: a stored 0 is displayed as "0.5".
            if ( m_TsuikaiPrm.VTsuikaiNum != 0 )
            {
                strVTsuikai = m_TsuikaiPrm.VTsuikaiNum.ToString();
            }
            else
            {
                strVTsuikai = "0.5";
            }

            // 文字列作成
            this.textBox_HTsuikai.Text = Properties.Resources.HTsuikaiNum + strHTsuikai;
            this.textBox_VTsuikai.Text = Properties.Resources.VTsuikaiNum + strVTsuikai;
            // Set count and reading count are shown as stored, including 0.
            this.textBox_SetNum.Text = Properties.Resources.SetNum + m_TsuikaiPrm.SdSetNum.ToString();
            this.textBox_DokuteiNum.Text = Properties.Resources.DokuteiNum + m_TsuikaiPrm.SdDokuteiNum.ToString();
        }
        #endregion

        #region ReadSParam()

        /// <summary>
        /// パラメータの読込
        /// </summary>
        /// <remarks>
        /// 処理概要：
        /// １．観測区分とレベルの読込
        /// ２．パラメータの読込
        ///     １）多角
        ///     ２）境界
        ///     ３）放射
        /// ３．パラメータリストにあるか判断
        ///     １）リストないにこのパラメータを追加する
        /// </remarks>
        private void ReadSParam()
        {
            // 観測区分とレベルの読込
            m_Data.TsuikaiPrm.ReadKubun();
            // The category and level are reloaded into the shared m_Data.TsuikaiPrm, so callers
            // must write the selection with WriteKubun before calling this method.
            m_Data.TsuikaiPrm.ReadLevel();

            // パラメータの読込
            switch ( m_Data.TsuikaiPrm.KanKubun )
            {
                // Parameters are read for the reloaded category at that category's level; any
                // other category value skips the read.
                case TkSurveyType.Traverse:   // 多角
                    m_Data.TsuikaiPrm.ReadParam( m_Data.TsuikaiPrm.KanKubun, m_Data.TsuikaiPrm.TakakuLevel );
                    break;
                case TkSurveyType.Brder:   // 境界
                    m_Data.TsuikaiPrm.ReadParam( m_Data.TsuikaiPrm.KanKubun, m_Data.TsuikaiPrm.KyokaiLevel );
                    break;
                case TkSurveyType.Radial:   // 放射
                    m_Data.TsuikaiPrm.ReadParam( m_Data.TsuikaiPrm.KanKubun, m_Data.TsuikaiPrm.HousyaLevel );
                    break;
            }

            // このパラメータの複製
            TsuikaiPrmIO BsPrm = new TsuikaiPrmIO();
            // A separate instance is filled from the shared parameters and added to the list, so
            // the list entry is a different object from m_Data.TsuikaiPrm.
            BsPrm.Copy( m_Data.TsuikaiPrm );

            // パラメータリストにあるか判断
            int i = 0;
            // Linear search by category alone. i ends equal to Count when no entry matches, so
            // this method adds at most one entry per category, and an existing entry for the
            // category is left unchanged.
            for ( ; i < m_Data.SvyData.TsuikaiPrmList.Count; i++ )
            {
                if ( m_Data.SvyData.TsuikaiPrmList[i].KanKubun == BsPrm.KanKubun )
                {
                    break;
                }
            }

            // リストにないなら追加する
            if ( i == m_Data.SvyData.TsuikaiPrmList.Count )
            {
                m_Data.SvyData.TsuikaiPrmList.Add( BsPrm );
            }
        }
        #endregion

        #region SetKubunEnable()
        /// <summary>
        /// 観測区分の設定
        /// </summary>
        private void SetKubunEnable( TkSurveyType BsKankubun )
        {
            int i = 0;
            // The first saved parameter entry is taken as the reference for all three options. The
            // caller runs this method only when points exist.
            TsuikaiPrmIO BsPrm = m_Data.SvyData.TsuikaiPrmList[i];

            // Each option is checked against its stored parameters at the level held in the
            // private m_TsuikaiPrm, as loaded by ReadLevel in SetKubunText.
            this.radioButton_Takaku.Enabled = ChkKubunSetting( BsPrm,
                TkSurveyType.Traverse, m_TsuikaiPrm.TakakuLevel );
            this.radioButton_Kyokai.Enabled = ChkKubunSetting( BsPrm,
                TkSurveyType.Brder, m_TsuikaiPrm.KyokaiLevel );
            this.radioButton_Housya.Enabled = ChkKubunSetting( BsPrm,
                TkSurveyType.Radial, m_TsuikaiPrm.HousyaLevel );
        }

        /// <summary>
        /// Decides whether a category may be chosen once points are recorded, by comparing the
        /// category of the first saved parameter set (BsPrm) with the stored parameters for
        /// kanKubun at the given level. The category BsPrm already holds is always allowed. Any
        /// other category is allowed only if it asks for no more work than what was recorded:
        /// no more horizontal rounds, vertical rounds, sets or readings.
        /// </summary>
        private bool ChkKubunSetting( TsuikaiPrmIO BsPrm,
            TkSurveyType kanKubun, Level level )
        {
            if ( BsPrm.KanKubun != kanKubun )
            {
                // The candidate's parameters go into a new instance, so neither BsPrm nor
                // m_TsuikaiPrm is overwritten by this check.
                TsuikaiPrmIO BsParam = new TsuikaiPrmIO();
                BsParam.ReadParam( kanKubun, level );

                // An equal horizontal round count is accepted, so a different category is disabled
                // only if it needs more horizontal rounds than the recorded one. For example,
                // recorded 2 against candidate 3 gives false, and recorded 2 against candidate 2
                // goes on to the next checks.
                if ( BsPrm.HTsuikaiNum < BsParam.HTsuikaiNum )
                {
                    return false;
                }

                // Recorded 3 against candidate 2 would pass the check above, so
                // this pair is turned down on its own.
                if ( BsPrm.HTsuikaiNum == 3 && BsParam.HTsuikaiNum == 2 )
                {
                    return false;
                }

                // For vertical rounds, sets and readings an equal count is accepted as well and
                // only a larger requirement disables the option.
                if ( BsPrm.VTsuikaiNum < BsParam.VTsuikaiNum )
                {
                    return false;
                }

                // Example: recorded 2 sets against a candidate needing 3 returns false; 2 against
                // 2 passes on to the reading count.
                if ( BsPrm.SdSetNum < BsParam.SdSetNum )
                {
                    return false;
                }

                if ( BsPrm.SdDokuteiNum < BsParam.SdDokuteiNum )
                {
                    return false;
                }
            }
            // The option is enabled when it is the recorded category or when every count check
            // above passed.
            return true;
        }
        #endregion
        #endregion
	}
}
