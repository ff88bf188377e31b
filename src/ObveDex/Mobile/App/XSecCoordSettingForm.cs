/*
 * Edits the cross-section coordinate measurement settings: the registered string and the
 * measurement method. On page load the parameters are read from XSecCoordMeasurePrmIO into two
 * combo boxes. The string box's drop-down history comes from a named stack. OK copies both values
 * back, writes the parameters, saves the history and closes with CloseOK. Cancel closes without
 * writing. The End menu closes with CloseOK after a Yes confirmation, also without writing.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using System.ComponentModel;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// [設定] －［横断座標設定］；  フォーム
    /// </summary>
    public class XSecCoordSettingForm : ObveDex.Mobile.UIParts.BaseFormNextPrev
    {
        private IContainer components;
        private Label label_SvWay;
        private ComboBoxString comboBox_MsrWay;
        private Label label_AddName;
        private ComboBoxString comboBox_AddString;

        /// <summary>パラメータインスタンス</summary>
        private XSecCoordMeasurePrmIO m_Prm = new XSecCoordMeasurePrmIO();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public XSecCoordSettingForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ページ表示時
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();
                // パラメータ読込
                this.m_Prm.Read();

                // 登録文字    
                this.comboBox_AddString.ReadStack(@"SurveyXSecCoord\AddString", m_Prm.AddString);
                this.comboBox_AddString.Text = this.m_Prm.AddString;

                // The enum value is used directly as the item index, so the MeasureWay values must
                // match the order of the two items added in InitializeComponent, starting at 0.
                this.comboBox_MsrWay.SelectedIndex = (int)m_Prm.MsrWay;

            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        /// <summary>
        /// bool >> int
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private int BoolToInt(bool data)
        {
            if (data) return 1; else return 0;
        }

        /// <summary>
        /// int >> bool
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool IntToBool( int data)
        {
            // Only exactly 1 maps to true; any other value, such as 2 or -1, gives false.
            if (data == 1) return true; else return false;
        }


        /// <summary>
        /// メニュー「終了」処理
        /// </summary>
        protected override void OnMenuItemEndClick(object sender, System.EventArgs e)
        {
            try
            {
                // Only a Yes answer closes the form, and the parameters are not written on this
                // path.
                if (DialogResult.Yes == MesBox.Show(Properties.Resources.Msg_EndOfApp_XSecCoord, MessageBoxIcon.Question))
                {
                    base.CloseOK();
                }
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }


        /// <summary>
        /// 取り消しボタン押下時
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Closes without calling Write, so changes made in the combo boxes are dropped.
                this.Close();
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        /// <summary>
        /// OKボタン押下時
        /// </summary>
        private void Event_ButtonOK_Click(object sender, System.EventArgs e)
        {
            try
            {

                this.m_Prm.AddString = this.comboBox_AddString.Text;
                this.m_Prm.MsrWay = (XSecCoordMeasurePrmIO.MeasureWay)this.comboBox_MsrWay.SelectedIndex ;
                // If Write throws, the catch skips both the history update and CloseOK, so the
                // form stays open with the user's edits.
                this.m_Prm.Write();

                // スタック更新
                this.comboBox_AddString.WriteStack();
               
                // Closes only after the parameters and the history have both been saved.
                this.CloseOK();
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        /// <summary>
        /// 取り消しボタン押下時（デザイナ作成イベント）
        /// </summary>
        private void form_ButtonCancel_Click(object sender, System.EventArgs e)
        {
            // The designer wires the base ButtonCancelClick event to this handler, which just
            // forwards to the shared logic.
            this.Event_ButtonCancel_Click(sender, e);
        }

        /// <summary>
        /// OKボタン押下時（デザイナ作成イベント）
        /// </summary>
        private void form_ButtonOK_Click(object sender, System.EventArgs e)
        {
            this.Event_ButtonOK_Click(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds exactly two measurement-method items, whose order fixes the index-to-MeasureWay
        /// mapping used in OnPageLoad and on OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(XSecCoordSettingForm));
            this.comboBox_AddString = new ComboBoxString(this.components);
            this.label_AddName = new Label();
            this.comboBox_MsrWay = new ComboBoxString(this.components);
            this.label_SvWay = new Label();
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
            this.panel_Top.Controls.Add(this.comboBox_AddString);
            this.panel_Top.Controls.Add(this.label_AddName);
            this.panel_Top.Controls.Add(this.comboBox_MsrWay);
            this.panel_Top.Controls.Add(this.label_SvWay);
            // 
            // comboBox_AddString
            // 
            this.comboBox_AddString.DropDownStyle = ComboBoxStyle.DropDown;
            this.comboBox_AddString.DropDownStyleEx = ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_AddString, "comboBox_AddString");
            this.comboBox_AddString.Name = "comboBox_AddString";
            this.comboBox_AddString.TwoByte = StringType.TwoByte;
            this.comboBox_AddString.Type = ComboBoxStringType.Default;
            // 
            // label_AddName
            // 
            resources.ApplyResources(this.label_AddName, "label_AddName");
            this.label_AddName.Name = "label_AddName";
            // 
            // comboBox_MsrWay
            // 
            this.comboBox_MsrWay.DropDownStyleEx = ComboBoxStyle.DropDownList;
            this.comboBox_MsrWay.Items.Add(resources.GetString("comboBox_MsrWay.Items"));
            this.comboBox_MsrWay.Items.Add(resources.GetString("comboBox_MsrWay.Items1"));
            resources.ApplyResources(this.comboBox_MsrWay, "comboBox_MsrWay");
            this.comboBox_MsrWay.Name = "comboBox_MsrWay";
            this.comboBox_MsrWay.TwoByte = StringType.TwoByte;
            this.comboBox_MsrWay.Type = ComboBoxStringType.Default;
            // 
            // label_SvWay
            // 
            resources.ApplyResources(this.label_SvWay, "label_SvWay");
            this.label_SvWay.Name = "label_SvWay";
            // 
            // XSecCoordSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "sett_apli_xseccoord";
            this.MapTsIcon = MapTsType.Nothing;
            this.MenuItemEndVisible = true;
            this.Name = "XSecCoordSettingForm";
            this.ButtonCancelClick += new EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
