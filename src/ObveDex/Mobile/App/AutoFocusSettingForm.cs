/*
 * Shows a settings page with two check boxes for the stored TraverseAF and StakeoutAF flags. When
 * the page is shown, OnPageLoad loads the stored values through AutoFocusPrmIO and copies them
 * into the boxes. OK copies the boxes back into a freshly read AutoFocusPrmIO, writes it and
 * closes with CloseOK. Cancel closes without writing, and the end menu item closes with CloseOK
 * only after the user confirms.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using ObveDex.Mobile.UIParts;

using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Gets its top panel, its button panel and the OK, cancel and end menu hooks from
    /// BaseFormNextPrev, and fills in only the two check boxes.
    /// </summary>
    public sealed class AutoFocusSettingForm : BaseFormNextPrev
    {
        private IContainer components;
        /// <summary>
        /// Added to panel_Top, and loaded from and saved to AutoFocusPrmIO.StakeoutAF.
        /// </summary>
        private CheckBox checkBox_StakeoutAF;
        /// <summary>
        /// Added to panel_Top, and loaded from and saved to AutoFocusPrmIO.TraverseAF.
        /// </summary>
        private CheckBox checkBox_TraverseAF;

        #region デリゲートイベント処理

        /// <summary>
        /// OKボタンをクリックしたときに生じるイベント
        /// </summary>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            // Hands the click to Event_ButtonOK_Click, which holds the save logic.
            this.Event_ButtonOK_Click(sender, e);
        }

        /// <summary>
        /// キャンセルボタンをクリックしたときに生じるイベント
        /// </summary>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Event_ButtonCancel_Click(sender, e);
        }

        #endregion

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose call, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            //-------------------------------------------------
            // コンポーネント
            //-------------------------------------------------
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AutoFocusSettingForm));
            // チェックボックス
            this.checkBox_TraverseAF = new CheckBox();
            this.checkBox_StakeoutAF = new CheckBox();

            //-------------------------------------------------
            // パネルのサスペンド
            //-------------------------------------------------
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();

            //-------------------------------------------------
            // リソースから設定を取得
            //-------------------------------------------------
            resources.ApplyResources(this.button_First, "button_First");
            resources.ApplyResources(this.button_Second, "button_Second");
            resources.ApplyResources(this.button_Third, "button_Third");
            resources.ApplyResources(this.button_Fourth, "button_Fourth");

            //-------------------------------------------------
            // メインパネル
            //-------------------------------------------------
            this.panel_Top.Controls.Add(this.checkBox_StakeoutAF);
            this.panel_Top.Controls.Add(this.checkBox_TraverseAF);
            resources.ApplyResources(this.panel_Top, "panel_Top");

            //-------------------------------------------------
            // パネルにコントローラを配置
            //-------------------------------------------------
            // ○ チェックボックス
            resources.ApplyResources(this.checkBox_TraverseAF, "checkBox_TraverseAF");
            this.checkBox_TraverseAF.Name = "checkBox_TraverseAF";

            resources.ApplyResources(this.checkBox_StakeoutAF, "checkBox_StakeoutAF");
            this.checkBox_StakeoutAF.Name = "checkBox_StakeoutAF";

            //-------------------------------------------------
            // フォームの設定
            //-------------------------------------------------
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "sett_apli_af";
            this.MapTsIcon =UIParts.MapTsType.Nothing;
            this.MenuItemEndVisible = true;
            this.Name = "AutoFocusSettingForm";
            this.PanelButton = false;
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);

            //-------------------------------------------------
            // パネルのリジューム
            //-------------------------------------------------
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);

            //-------------------------------------------------
            // フォームのリジューム
            //-------------------------------------------------
            this.ResumeLayout(false);
        }

        #endregion

        #region =========================通常処理

        /// <summary>
        /// 機能：コンストラクタ
        /// </summary>
        internal AutoFocusSettingForm()
        {
            //-----------------------------------------
            // コンポーネント
            //-----------------------------------------
            this.InitializeComponent();
        }

        /// <summary>
        /// InitializeComponent sets MenuItemEndVisible to true, so this must run after it for the
        /// mode value to take effect.
        /// </summary>
        public AutoFocusSettingForm(bool mode)
        {
            //-----------------------------------------
            // コンポーネント
            //-----------------------------------------
            this.InitializeComponent();

            //-----------------------------------------
            // モード
            //-----------------------------------------
            this.MenuItemEndVisible = mode;
        }
        #endregion

        #region =========================Overrideメソッド

        /// <summary>
        /// フォームが張り出されたときに生じるイベントハンドラです。
        /// </summary>
        protected override void OnPageLoad()
        {
            // 親クラスのイベントを呼出
            base.OnPageLoad();

            //-------------------------------------------
            // 設定値の読込
            //-------------------------------------------
            AutoFocusPrmIO io = new AutoFocusPrmIO();
            // The stored values must be loaded before they are read, or the check boxes would show
            // the object's initial values.
            io.Read();

            //-------------------------------------------
            // 値を画面に反映
            //-------------------------------------------
            this.checkBox_TraverseAF.Checked = io.TraverseAF;
            this.checkBox_StakeoutAF.Checked = io.StakeoutAF;
        }

        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {

            try
            {
                // Only a Yes answer closes the form, and any other answer leaves it open.
                if (DialogResult.Yes == MesBox.Show(Resources.Msg_EndOfApp_Stakeout,
                    MessageBoxIcon.Question))
                {

                    this.CloseOK();
                }
            }
            catch (Exception ex)
            {
                // An error is shown to the user and the form stays open.
                ExceptionMessage.Show(ex);
            }

        }
        #endregion



        #region =========================デリゲートイベント処理
        /// <summary>
        /// OKボタンをクリックしたときに生じるイベント
        /// </summary>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                //-------------------------------------------
                // 設定情報の取得
                //-------------------------------------------
                AutoFocusPrmIO io = new AutoFocusPrmIO();

                // Reading first means Write starts from the stored values with only the two flags
                // replaced.
                io.Read();
                io.TraverseAF = this.checkBox_TraverseAF.Checked;
                io.StakeoutAF = this.checkBox_StakeoutAF.Checked;
                io.Write();

                // This line is reached only if Write did not throw; on an error the message is
                // shown and the form stays open.
                this.CloseOK();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// キャンセルボタンをクリックしたときに生じるイベント
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            // Close is used here instead of CloseOK, and nothing is written, so any check box
            // changes are dropped.
            try
            {
                //-------------------------------------------
                // 画面閉じる
                //-------------------------------------------
                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion
    }
}
