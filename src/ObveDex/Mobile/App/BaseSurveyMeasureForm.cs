/*
 * A measurement form that applies its own resource layout to the inherited BaseMeasureForm labels,
 * pictures and buttons. During InitializeComponent it sets ViewMsrType to Application, and it adds
 * nothing beyond that.
 */
using System.Windows.Forms;

using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 共通計測・測量フォームクラス
    /// </summary>
    public class BaseSurveyMeasureForm : BaseMeasureForm
    {
        #region | 定義 |
        private System.ComponentModel.IContainer components;
        #endregion

        #region | デストラクタ |
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region | コンポーネント デザイナで生成されたコード |
        /// 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// 
        /// <summary>
        /// フォームデザイナで編集した内容からフォーム更新を行います。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseSurveyMeasureForm));
            this.panel_Back.SuspendLayout();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            //
            // label_Info4
            //
            this.label_Info4.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Info4, "label_Info4");
            //
            // label_Info3
            //
            this.label_Info3.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Info3, "label_Info3");
            //
            // label_Info2
            //
            this.label_Info2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Info2, "label_Info2");
            //
            // label_Info1
            //
            this.label_Info1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Info1, "label_Info1");
            //
            // label_Data4
            //
            this.label_Data4.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Data4, "label_Data4");
            //
            // label_Data3
            //
            this.label_Data3.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Data3, "label_Data3");
            //
            // label_Data2
            //
            this.label_Data2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Data2, "label_Data2");
            //
            // label_Data1
            //
            this.label_Data1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Data1, "label_Data1");
            //
            // label_Title4
            //
            this.label_Title4.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Title4, "label_Title4");
            //
            // label_Title3
            //
            this.label_Title3.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Title3, "label_Title3");
            //
            // label_Title2
            //
            this.label_Title2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Title2, "label_Title2");
            //
            // label_Title1
            //
            this.label_Title1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Title1, "label_Title1");
            //
            // button_View
            //
            resources.ApplyResources(this.button_View, "button_View");
            //
            // pictureBox_Title4
            //
            resources.ApplyResources(this.pictureBox_Title4, "pictureBox_Title4");
            //
            // pictureBox_Title3
            //
            resources.ApplyResources(this.pictureBox_Title3, "pictureBox_Title3");
            //
            // pictureBox_Title2
            //
            resources.ApplyResources(this.pictureBox_Title2, "pictureBox_Title2");
            //
            // pictureBox_Title1
            //
            resources.ApplyResources(this.pictureBox_Title1, "pictureBox_Title1");
            //
            // label_Message
            //
            this.label_Message.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Message, "label_Message");
            //
            // pictureBox_Data1
            //
            resources.ApplyResources(this.pictureBox_Data1, "pictureBox_Data1");
            //
            // pictureBox_Data2
            //
            resources.ApplyResources(this.pictureBox_Data2, "pictureBox_Data2");
            //
            // pictureBox_Data3
            //
            resources.ApplyResources(this.pictureBox_Data3, "pictureBox_Data3");
            //
            // pictureBox_Data4
            //
            resources.ApplyResources(this.pictureBox_Data4, "pictureBox_Data4");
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
            // BaseSurveyMeasureForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Name = "BaseSurveyMeasureForm";
            this.ViewMsrType = ObveDex.Mobile.App.ViewMsrControl.ViewType.Application;
            this.panel_Back.ResumeLayout(false);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region | プロパティ |

        #endregion

        #region | コンストラクタ |

        /// <summary>
        /// クラスの新しいインスタンスを初期化します。
        /// </summary>
        public BaseSurveyMeasureForm()
        {
            // All setup, including the Application view type, happens in InitializeComponent.
            // There is no design-mode check because no ViewControl parts are touched here.
            InitializeComponent();
        }
        #endregion
    }
}
