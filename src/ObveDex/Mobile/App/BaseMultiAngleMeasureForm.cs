/*
 * A measurement form that reuses the BaseMeasureForm layout and adds a count label to the top
 * panel. At run time it hides the angle and view controls and disables point-name and
 * target-height input. Several face-2 drawing hooks are overridden with empty bodies, so the
 * height, height-and-point, name and top-row strings are not drawn. A virtual count hook returns
 * zero unless a derived form overrides it.
 */
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 共通計測・多角測量フォームクラス
    /// </summary>
    public class BaseMultiAngleMeasureForm : BaseMeasureForm
    {
        #region | 定義 |
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Count label that InitializeComponent adds to panel_Top and brings to the front; its text
        /// and layout come from this form's resources.
        /// </summary>
        private System.Windows.Forms.Label label_Count;
        #endregion

        #region | デストラクタ |
        protected override void Dispose(bool disposing)
        {
            // Inherited controls come from the base form, so only the local components container
            // is released here; base.Dispose still runs whether or not disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region | コンポーネント デザイナで生成されたコード |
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseMultiAngleMeasureForm));
            this.label_Count = new System.Windows.Forms.Label();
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
            // panel_Top
            //
            this.panel_Top.Controls.Add(this.label_Count);
            //
            // panel_Top
            // 
            this.panel_Top.Controls.SetChildIndex(this.panel_Back, 0);
            this.panel_Top.Controls.SetChildIndex(this.label_Count, 0);
            this.panel_Top.Controls.SetChildIndex(this.button_View, 0);
            this.panel_Top.Controls.SetChildIndex(this.label_Message, 0);
            // 
            // label_Count
            // 
            resources.ApplyResources(this.label_Count, "label_Count");
            this.label_Count.Name = "label_Count";
            //
            // BaseMultiAngleMeasureForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Name = "BaseMultiAngleMeasureForm";
            this.panel_Back.ResumeLayout(false);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion

        #region | プロパティ |
        #endregion

        #region | コンストラクタ |

        /// <summary>
        /// クラスの新しいインスタンスを初期化します。
        /// </summary>
        public BaseMultiAngleMeasureForm()
        {
            // このコードはフォーム デザイナで必要とされます。
            InitializeComponent();

            // Returns early in design mode, so the designer shows the layout from
            // InitializeComponent without the run-time changes to ViewControl below.
            if (DesignSupport.IsDesignMode == true) return;

            // 角度情報コントロールを非表示にする
            ViewControl.ControlAngle.Visible = false;

            // 視準情報コントロールを非表示にする
            ViewControl.ControlView.Visible = false;

            // 点名入力コントロールをDisableにする
            ViewControl.ControlPointName.Enabled = false;

            // 高さの変更を不可
            ViewControl.ControlTargetHeight.Enabled = false;
        }

        #endregion

        #region | オーバーライドメソッド |

        /// <summary>
        /// 高さ情報の描画を行います。
        /// </summary>
        internal override void OnFace2DrawHT()
        {
            // 専用フォームの高さ欄の表示を行わないために、オーバーライドとする。
        }

        /// <summary>
        /// 高さ情報と点高さ情報の描画を行います。
        /// </summary>
        internal override void OnFace2DrawHTPT()
        {
            // 多角測量では不要なので何もしない。
        }

        /// <summary>
        /// 点名情報の描画を行います。
        /// </summary>
        protected override void OnFace2DrawName()
        {
            // 多角測量では不要なので何もしない。
        }

        /// <summary>
        /// フェース2トップ行の文字列描画を行います。
        /// </summary>
        protected override void OnFace2TopDrawString()
        {
            // 文字列描画を行わない。
        }


        /// <summary>
        /// 多角測量点数を取得します。
        /// </summary>
        /// <returns>多角測量点数</returns>
        protected virtual int OnGetMultiAngleCount()
        {
            // Default of zero points; a derived form overrides this to report its own count.
            return 0;
        }
        #endregion // オーバーライドメソッド
    }
}
