using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    internal sealed partial class TsuikaiStationListForm
    {
        private BaseButton button_Delete;
        private BaseButton button_Edit;
        private BaseButton button_Info;
        private BaseButton button_Result;

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        private BaseListView listView_Data;
        private System.Windows.Forms.Label labelMessage;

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
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelMessage = new System.Windows.Forms.Label();
            this.listView_Data = new BaseListView(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            this.button_First.Text = "較差";
            this.button_First.Visible = true;
            this.button_First.Click += new System.EventHandler(this.button_Result_Click);
            // 
            // button_Second
            // 
            this.button_Second.Enabled = false;
            this.button_Second.Text = "削除";
            this.button_Second.Visible = true;
            this.button_Second.Click += new System.EventHandler(this.button_Delete_Click);
            // 
            // button_Third
            // 
            this.button_Third.Enabled = false;
            this.button_Third.Text = "編集";
            this.button_Third.Visible = true;
            this.button_Third.Click += new System.EventHandler(this.button_Edit_Click);
            // 
            // button_Fourth
            // 
            this.button_Fourth.Enabled = false;
            this.button_Fourth.Text = "点情報";
            this.button_Fourth.Visible = true;
            this.button_Fourth.Click += new System.EventHandler(this.button_Info_Click);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.listView_Data);
            this.panel_Top.Controls.Add(this.labelMessage);
            this.panel_Top.Size = new System.Drawing.Size(630, 400);
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Location = new System.Drawing.Point(0, 400);
            this.panel_Bottom.Size = new System.Drawing.Size(630, 17);
            // 
            // panel_ButtonOK
            // 
            this.panel_ButtonOK.Location = new System.Drawing.Point(480, 421);
            // 
            // labelMessage
            // 
            this.labelMessage.Font = new System.Drawing.Font("Tahoma", 11F);
            this.labelMessage.Location = new System.Drawing.Point(5, 4);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(200, 20);
            this.labelMessage.TabIndex = 2;
            this.labelMessage.Text = "器械点の一覧";
            // 
            // listView_Data
            // 
            this.listView_Data.Font = new System.Drawing.Font("Tahoma", 11F);
            this.listView_Data.Location = new System.Drawing.Point(1, 25);
            this.listView_Data.Name = "listView_Data";
            this.listView_Data.Size = new System.Drawing.Size(629, 375);
            this.listView_Data.TabIndex = 1;
            this.listView_Data.UseCompatibleStateImageBehavior = false;
            this.listView_Data.View = System.Windows.Forms.View.Details;
            this.listView_Data.SelectedIndexChanged += new System.EventHandler(this.listView_Data_SelectedIndexChanged);
            // 
            // TsuikaiStationListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ButtonCancelType.Prev;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.HelpContents = "msrdata_tsuikai_stnlist";
            this.MapTsIcon = MapTsType.Nothing;
            this.MenuItemEndVisible = true;
            this.Name = "TsuikaiStationListForm";
            this.PanelBottom = false;
            this.Text = "対回観測データ";
            this.ButtonOKClick += new System.EventHandler(this.button_OK_Click);
            this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
