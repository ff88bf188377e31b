using System.Windows.Forms;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Cad;

namespace ObveDex.Mobile.App
{
    partial class SelectRoad
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.listView = new ObveDex.Mobile.App.BaseListView(this.components);
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.label_Message = new System.Windows.Forms.Label();
			this.roadCadComponent = new RoadCadComponent(this.components);
			this.textBox_XSectTypeName = new System.Windows.Forms.TextBox();
			this.label_XSectTypeName = new System.Windows.Forms.Label();
			this.developmentCadComponent = new DevelopmentCadComponent(this.components);
			this.listView_Detail = new ObveDex.Mobile.App.BaseListView(this.components);
			this.panel_Top.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_First
			// 
			this.button_First.Text = "新規";
			this.button_First.Visible = true;
			this.button_First.Click += new System.EventHandler(this.button_New_Click);
			// 
			// button_Second
			// 
			this.button_Second.Text = "削除";
			this.button_Second.Visible = true;
			this.button_Second.Click += new System.EventHandler(this.button_Delete_Click);
			// 
			// button_Third
			// 
			this.button_Third.Text = "編集";
			this.button_Third.Visible = true;
			this.button_Third.Click += new System.EventHandler(this.button_Edit_Click);
			// 
			// button_Fourth
			// 
			this.button_Fourth.Text = "種別選択";
			this.button_Fourth.Click += new System.EventHandler(this.button_XSectType_Click);
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.label_XSectTypeName);
			this.panel_Top.Controls.Add(this.label_Message);
			this.panel_Top.Controls.Add(this.textBox_XSectTypeName);
			this.panel_Top.Controls.Add(this.listView);
			this.panel_Top.Size = new System.Drawing.Size(630, 250);
			// 
			// panel_Bottom
			// 
			this.panel_Bottom.Controls.Add(this.listView_Detail);
			this.panel_Bottom.Location = new System.Drawing.Point(0, 250);
			this.panel_Bottom.Size = new System.Drawing.Size(630, 150);
			// 
			// listView
			// 
			this.listView.Font = new System.Drawing.Font("Tahoma", 11F);
			this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listView.Location = new System.Drawing.Point(0, 16);
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size(630, 200);
			this.listView.SmallImageList = this.imageList;
			this.listView.TabIndex = 0;
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.View = System.Windows.Forms.View.Details;
			this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// label_Message
			// 
			this.label_Message.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_Message.Location = new System.Drawing.Point(4, 0);
			this.label_Message.Name = "label_Message";
			this.label_Message.Size = new System.Drawing.Size(233, 16);
			this.label_Message.TabIndex = 0;
			this.label_Message.Text = "路線を選択してください。";
			// 
			// roadCadComponent
			// 
			this.roadCadComponent.CurrentRotation = ObveDex.Mobile.Cad.CadControl.Rotation.DEG0;
			// 
			// textBox_XSectTypeName
			// 
			this.textBox_XSectTypeName.Font = new System.Drawing.Font("Tahoma", 11F);
			this.textBox_XSectTypeName.Location = new System.Drawing.Point(98, 220);
			this.textBox_XSectTypeName.MaxLength = 256;
			this.textBox_XSectTypeName.Name = "textBox_XSectTypeName";
			this.textBox_XSectTypeName.ReadOnly = true;
			this.textBox_XSectTypeName.Size = new System.Drawing.Size(533, 25);
			this.textBox_XSectTypeName.TabIndex = 53;
			// 
			// label_XSectTypeName
			// 
			this.label_XSectTypeName.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_XSectTypeName.Location = new System.Drawing.Point(1, 223);
			this.label_XSectTypeName.Name = "label_XSectTypeName";
			this.label_XSectTypeName.Size = new System.Drawing.Size(72, 20);
			this.label_XSectTypeName.TabIndex = 0;
			this.label_XSectTypeName.Text = "横断種別:";
			// 
			// listView_Detail
			// 
			this.listView_Detail.Location = new System.Drawing.Point(0, 0);
			this.listView_Detail.Name = "listView_Detail";
			this.listView_Detail.Size = new System.Drawing.Size(630, 150);
			this.listView_Detail.TabIndex = 0;
			this.listView_Detail.UseCompatibleStateImageBehavior = false;
			this.listView_Detail.View = System.Windows.Forms.View.Details;
			// 
			// SelectRoad
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(632, 453);
			this.HelpContents = "road_sel";
			this.Name = "SelectRoad";
			this.Text = "路線選択";
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Top.PerformLayout();
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}

        #endregion
		
		private ObveDex.Mobile.App.BaseListView listView;
		private Label label_Message;
		private ImageList imageList;
		private RoadCadComponent roadCadComponent;
		private TextBox textBox_XSectTypeName;
		private Label label_XSectTypeName;
		private ObveDex.Mobile.UIParts.BaseButton button_New;
		private ObveDex.Mobile.UIParts.BaseButton button_Delete;
		private ObveDex.Mobile.UIParts.BaseButton button_Edit;
		private ObveDex.Mobile.UIParts.BaseButton button_XSectType;
		private DevelopmentCadComponent developmentCadComponent;
		private ObveDex.Mobile.App.BaseListView listView_Detail;
    }
}
