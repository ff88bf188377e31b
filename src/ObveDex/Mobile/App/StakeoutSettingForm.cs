/*
 * Edits the stakeout settings: the XY, Z and guide tolerances, the near range with its sound
 * switch, and whether result coordinates are saved. OnPageLoad reads StakeoutPrmIO and seeds each
 * distance combo from its own registry list through ReadStack, after the combo types and no-limit
 * entries are set up. The OK button does the reverse: WriteStack on each combo, then the values go
 * back into m_Prm, then m_Prm.Write persists them and the form closes. Cancel and the end menu
 * close the form without writing anything.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;


namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 多設定(Stakeoutアプリ用) 画面
    /// </summary>
    public sealed class StakeoutSettingForm : BaseFormNextPrev
    {
        #region レジストリ登録

        /// <summary>XY限界値のレジストリ</summary>
        private const String m_RegStakeoutXY = @"Stakeout\XY";
        /// <summary>Z限界値のレジストリ</summary>
        private const String m_RegStakeoutZ = @"Stakeout\Z";
        /// <summary>リミットガイドのレジストリ</summary>
        private const String m_RegStakeoutGuide = @"Stakeout\Guide";
        /// <summary>近接判定のレジストリ</summary>
        private const String m_RegStakeoutNearRange = @"Stakeout\NearRange";

        #endregion


        #region Constructor

        /// <summary>
        /// クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <remarks>
        /// 外部から呼び出すことはできません。
        /// </remarks>
        internal StakeoutSettingForm()
            : base()
        {
            // Both public and internal construction go through here, so the designer layout is
            // always built before MenuItemEndVisible is applied.
            InitializeComponent();
        }

        /// <summary>
        /// クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="mode">メニューボタン表示の有無フラグ</param>
        public StakeoutSettingForm(Boolean mode)
            : this()
        {
            // This overrides the MenuItemEndVisible = true that the designer sets in
            // InitializeComponent.
            this.MenuItemEndVisible = mode;
        }

        #endregion


        #region Formイベント

        /// <summary>
        /// Formがロードし終えた時の動作
        /// </summary>
        protected override void OnPageLoad()
        {
            // The base load runs first. The combo Type changes and no-limit entries follow, so
            // ReadStack fills combos that already have their final type and list.
            base.OnPageLoad();

            // 表示単位のチェックはここでもしておかないと噛み合わない
            if (ConstantData.DistanceUnit != DistanceUnit.Meter)
            {
                // When the display unit is not metres, all four combos are forced to the plain
                // Meter type, in place of the designer's MeterMillimeter, so the list entries
                // match the current unit setting.
                this.comboBox_DiffXY.Type = ComboBoxDistanceType.Default;
                this.comboBox_DiffH.Type = ComboBoxDistanceType.Default;
                // comboBox_Sound is already Default from the designer, so for this combo the line
                // leaves the type as it was.
                this.comboBox_Sound.Type = ComboBoxDistanceType.Default;
                this.comboBox_Guide.Type = ComboBoxDistanceType.Default;
            }

            // 制限なしの追加（0≒無制限扱い）
            this.comboBox_DiffXY.SetAddString(AppResources.ComboBox_NoLimit, (Distance)0.0);
            // An entry of distance 0 is added under the no-limit label, so a stored tolerance of 0
            // means no limit. This must come before ReadStack so that 0 can be selected.
            this.comboBox_DiffH.SetAddString(AppResources.ComboBox_NoLimit, (Distance)0.0);

            // 設定値に合わせてコンボボックスの初期値を代入する。
            m_Prm.Read();

//XY限界値のレジストリ
            this.comboBox_DiffXY.ReadStack(m_RegStakeoutXY, m_Prm.ToleranceXY);
//Z限界値のレジストリ
            this.comboBox_DiffH.ReadStack(m_RegStakeoutZ, m_Prm.ToleranceZ);
//近接距離のレジストリ
            this.comboBox_Sound.ReadStack(m_RegStakeoutNearRange, m_Prm.NearRange);
// 近接距離サウンドのオン｜オフ
            this.checkBox_Sound.Checked = m_Prm.UseNearSound;
            // Data is set again after ReadStack so that the combo shows exactly the stored
            // NearRange.
            this.comboBox_Sound.Data = m_Prm.NearRange;
//リミットガイドのレジストリ
            this.comboBox_Guide.ReadStack(m_RegStakeoutGuide, m_Prm.ToleranceGuide);
// 結果地の登録設定
            this.comboBox_SaveCoordinate.SelectedIndex = (m_Prm.SaveCoordinate == false) ? 0 : 1;
        }

        #endregion


        #region コントロールイベント

        #region Formコントロールイベント

        /// <summary>
        /// Form：終了確認メニューItemClickイベント
        /// </summary>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            // Any exception from the dialog or from closing is shown to the operator, and the form
            // stays open.
            try
            {
                // 終了確認メッセージ
                DialogResult result = MesBox.Show(Resources.Msg_EndOfApp_Stakeout, MessageBoxIcon.Question);
                // Any answer other than Yes leaves the form open with nothing changed.
                if (result == DialogResult.Yes)
                {
                    // The form closes with OK only on Yes. The settings are not written on this
                    // path, and only the OK button writes them.
                    this.CloseOK();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Form：OKボタンClickイベント
        /// </summary>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            // All saving and its error handling live in Event_ButtonOK_Click.
            this.Event_ButtonOK_Click(sender, e);
        }

        /// <summary>
        /// Form：キャンセルボタンClickイベント
        /// </summary>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            // Event_ButtonCancel_Click only closes the form, so neither m_Prm nor the combo stacks
            // are written and any edits are dropped.
            this.Event_ButtonCancel_Click(sender, e);
        }

        #endregion

        #endregion


        #region インターナルフィールド

        /// <summary>多設定ファイル管理クラス(Stakeout対応)</summary>
        private StakeoutPrmIO m_Prm = new StakeoutPrmIO();

        #endregion


        #region イベント

        #region Formコントロールイベント

        /// <summary>
        /// Formイベント：OKボタンClickイベント
        /// </summary>
        private void Event_ButtonOK_Click(Object sender, EventArgs e)
        {
            // Each combo's WriteStack runs before its value is copied into m_Prm, and m_Prm.Write
            // runs last, just before CloseOK. SaveCoordinate maps index 0 to false and any other
            // index to true, the reverse of the load mapping. If a step throws, Write and CloseOK
            // are skipped and the form stays open. Any WriteStack calls that already ran are not
            // undone here.
            try
            {
                // XY・Zはコンボリストから項目を追加します。
//@@@XY限界値のレジストリ
                this.comboBox_DiffXY.WriteStack();
//@@@Z限界値のレジストリ
                this.comboBox_DiffH.WriteStack();
//@@@近接距離のレジストリ
                this.comboBox_Sound.WriteStack();

// @@@XY限界値のレジストリ
                m_Prm.ToleranceXY = this.comboBox_DiffXY.DataEx;
// @@@Z限界値のレジストリ
                m_Prm.ToleranceZ = comboBox_DiffH.DataEx;
// @@@近接距離サウンドのオン｜オフ
                m_Prm.UseNearSound = this.checkBox_Sound.Checked;
// @@@近接距離のレジストリ
                m_Prm.NearRange = this.comboBox_Sound.Data;

//@@@リミットガイドのレジストリ
                this.comboBox_Guide.WriteStack();
                // The guide uses Data while XY and Z use DataEx. Keep each pairing as it is when
                // editing, because the shown code does not say how the two differ.
                m_Prm.ToleranceGuide = this.comboBox_Guide.Data;

                // 結果位を登録するのか？
                m_Prm.SaveCoordinate = (this.comboBox_SaveCoordinate.SelectedIndex == 0) ? false : true;

                // ファイルへ書き込みを行う
                m_Prm.Write();

                // 画面を閉じる
                this.CloseOK();
            }
            catch (Exception ex)
            {
                // The error is shown and the form stays open, so the operator can correct a value
                // and press OK again.
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Formイベント：キャンセルボタンClickイベント
        /// </summary>
        private void Event_ButtonCancel_Click(Object sender, EventArgs e)
        {
            try
            {
                // Close is used here, not CloseOK, so this path never reports the OK result that
                // the OK button and the end menu give.
                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion

        #endregion


        /// <summary>アンマネージド リソースを解放し、オプションでマネージド リソースを解放します。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true。Falseの場合は、メソッドは呼び出されません。</param>
        protected override void Dispose(bool disposing)
        {
            // The four distance combos and the string combo were built with this.components, so
            // disposing the container releases them before the base form disposes.
            if (disposing && (this.components != null))
                this.components.Dispose();

            base.Dispose(disposing);
        }

        #region [Designer generated code]

        /// <summary>
        /// Sets the value ranges: the XY, Z and guide combos accept 0 to 0.5, and the near-range
        /// combo accepts 0 to 9.999. The save-coordinate list gets two resource items, and the load
        /// and OK code read them as index 0 for false and index 1 for true. The OK and Cancel
        /// handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                    new System.ComponentModel.ComponentResourceManager(typeof(StakeoutSettingForm));
            this.groupBox = new ObveDex.Mobile.UIParts.BaseGroupBox();
            this.label_DiffXY = new System.Windows.Forms.Label();
            this.label_DiffH = new System.Windows.Forms.Label();
            this.label_SaveCoordinate = new System.Windows.Forms.Label();
            this.label_Guide = new System.Windows.Forms.Label();
            this.comboBox_DiffXY = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.comboBox_DiffH = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.comboBox_SaveCoordinate = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_Guide = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.checkBox_Sound = new System.Windows.Forms.CheckBox();
            this.label_Sound = new System.Windows.Forms.Label();
            this.comboBox_Sound = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            // 
            // button_Second
            // 
            resources.ApplyResources(this.button_Second, "button_Second");
            // 
            // button_Third
            // 
            resources.ApplyResources(this.button_Third, "button_Third");
            // 
            // button_Fourth
            // 
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.comboBox_Sound);
            this.panel_Top.Controls.Add(this.label_Sound);
            this.panel_Top.Controls.Add(this.checkBox_Sound);
            this.panel_Top.Controls.Add(this.comboBox_Guide);
            this.panel_Top.Controls.Add(this.label_Guide);
            this.panel_Top.Controls.Add(this.comboBox_SaveCoordinate);
            this.panel_Top.Controls.Add(this.label_SaveCoordinate);
            this.panel_Top.Controls.Add(this.comboBox_DiffH);
            this.panel_Top.Controls.Add(this.label_DiffH);
            this.panel_Top.Controls.Add(this.comboBox_DiffXY);
            this.panel_Top.Controls.Add(this.label_DiffXY);
            this.panel_Top.Controls.Add(this.groupBox);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // groupBox
            // 
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.Name = "groupBox";
            // 
            // label_DiffXY
            // 
            resources.ApplyResources(this.label_DiffXY, "label_DiffXY");
            this.label_DiffXY.Name = "label_DiffXY";
            // 
            // label_DiffH
            // 
            resources.ApplyResources(this.label_DiffH, "label_DiffH");
            this.label_DiffH.Name = "label_DiffH";
            // 
            // label_SaveCoordinate
            // 
            resources.ApplyResources(this.label_SaveCoordinate, "label_SaveCoordinate");
            this.label_SaveCoordinate.Name = "label_SaveCoordinate";
            // 
            // label_Guide
            // 
            resources.ApplyResources(this.label_Guide, "label_Guide");
            this.label_Guide.Name = "label_Guide";
            // 
            // comboBox_DiffXY
            // 
            this.comboBox_DiffXY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_DiffXY.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_DiffXY, "comboBox_DiffXY");
            this.comboBox_DiffXY.Max = 0.5D;
            this.comboBox_DiffXY.Min = 0D;
            this.comboBox_DiffXY.Name = "comboBox_DiffXY";
            this.comboBox_DiffXY.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Milli;
            // 
            // comboBox_DiffH
            // 
            this.comboBox_DiffH.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_DiffH.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_DiffH, "comboBox_DiffH");
            this.comboBox_DiffH.Max = 0.5D;
            this.comboBox_DiffH.Min = 0D;
            this.comboBox_DiffH.Name = "comboBox_DiffH";
            this.comboBox_DiffH.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Milli;
            // 
            // comboBox_SaveCoordinate
            // 
            this.comboBox_SaveCoordinate.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_SaveCoordinate.Items.AddRange(new object[] {
            resources.GetString("comboBox_SaveCoordinate.Items"),
            resources.GetString("comboBox_SaveCoordinate.Items1")});
            resources.ApplyResources(this.comboBox_SaveCoordinate, "comboBox_SaveCoordinate");
            this.comboBox_SaveCoordinate.Name = "comboBox_SaveCoordinate";
            this.comboBox_SaveCoordinate.TwoByte = ObveDex.Mobile.UIParts.StringType.ASCII;
            this.comboBox_SaveCoordinate.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            // 
            // comboBox_Guide
            // 
            this.comboBox_Guide.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Guide.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_Guide, "comboBox_Guide");
            this.comboBox_Guide.Max = 0.5D;
            this.comboBox_Guide.Min = 0D;
            this.comboBox_Guide.Name = "comboBox_Guide";
            this.comboBox_Guide.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Milli;
            // 
            // checkBox_Sound
            // 
            resources.ApplyResources(this.checkBox_Sound, "checkBox_Sound");
            this.checkBox_Sound.Name = "checkBox_Sound";
            // 
            // label_Sound
            // 
            resources.ApplyResources(this.label_Sound, "label_Sound");
            this.label_Sound.Name = "label_Sound";
            // 
            // comboBox_Sound
            // 
            this.comboBox_Sound.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Sound.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_Sound, "comboBox_Sound");
            this.comboBox_Sound.Max = 9.999D;
            this.comboBox_Sound.Min = 0D;
            this.comboBox_Sound.Name = "comboBox_Sound";
            this.comboBox_Sound.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
            // 
            // StakeoutSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "sett_apli_so";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
            this.MenuItemEndVisible = true;
            this.Name = "StakeoutSettingForm";
            this.PanelButton = false;
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region Windows フォーム デザイナで使用される宣言

        /// <summary>
        /// 必要なデザイナ変数
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private BaseGroupBox groupBox;
        private Label label_Guide;
        private Label label_SaveCoordinate;
        private Label label_DiffH;
        private Label label_DiffXY;
        /// <summary>
        /// Holds the Z tolerance, read from and written to ToleranceZ under m_RegStakeoutZ.
        /// </summary>
        private ComboBoxDistance comboBox_DiffH;
        private ComboBoxDistance comboBox_DiffXY;
        /// <summary>
        /// Has two items: index 0 is off and index 1 is on for SaveCoordinate.
        /// </summary>
        private ComboBoxString comboBox_SaveCoordinate;
        private ComboBoxDistance comboBox_Guide;
        /// <summary>
        /// Stores UseNearSound on its own. The near range in comboBox_Sound is saved whether this
        /// box is checked or not.
        /// </summary>
        private CheckBox checkBox_Sound;
        /// <summary>
        /// Edits NearRange. Unlike the tolerance combos it gets no no-limit entry, and its value is
        /// taken from Data on both load and save.
        /// </summary>
        private ComboBoxDistance comboBox_Sound;
        private Label label_Sound;
        #endregion


        #endregion
    }
}
