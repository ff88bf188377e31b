namespace ObveDex.Mobile.App
{
    sealed partial class ViewDetailVertical
    {
        #region ビジュアル デザイナで生成されたコード

        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定or
        ///  false</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private System.Windows.Forms.Label label_RoadName;
        private System.Windows.Forms.Label label_RoadNameTitle;
        private UIParts.BaseButton button_Edit;
        private UIParts.BaseButton button_New;
        private UIParts.BaseButton button_Delete;
        private UIParts.BaseButton button_Next;
        private UIParts.BaseButton button_Prev;
        private BaseListView listView;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label_RoadName = new System.Windows.Forms.Label();
            this.label_RoadNameTitle = new System.Windows.Forms.Label();
            this.button_Next = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_Prev = new ObveDex.Mobile.UIParts.BaseButton();
            this.listView = new BaseListView(this.components);

            #region 上部パネル
            this.panel_Top.SuspendLayout();
            #endregion 上部パネル

            #region 下部パネル
            this.panel_Button.SuspendLayout();
            #endregion 下部パネル

            this.SuspendLayout();

            #region ボタン（新規）
            // 
            // button_First
            //
            this.button_First.TabIndex = 1;
            this.button_First.Text = "新規";
            this.button_First.Visible = true;
            this.button_First.Click += new System.EventHandler(this.button_New_Click);
            #endregion ボタン（新規）

            #region ボタン（削除）
            // 
            // button_Second
            // 
            this.button_Second.TabIndex = 2;
            this.button_Second.Text = "削除";
            this.button_Second.Visible = true;
            this.button_Second.Click += new System.EventHandler(this.button_Delete_Click);
            #endregion ボタン（削除）

            #region ボタン（編集）
            //
            // button_Third 
            // 
            this.button_Third.TabIndex = 3;
            this.button_Third.Text = "編集";
            this.button_Third.Visible = true;
            this.button_Third.Click += new System.EventHandler(this.button_Edit_Click);
            #endregion ボタン（編集）

            #region ボタン（全体図）
            // 
            // button_Fourth 
            //
            this.button_Fourth.TabIndex = 4;
            this.button_Fourth.Text = "全体図";
            this.button_Fourth.Visible = true;
            this.button_Fourth.Click += new System.EventHandler(this.button_AllMap_Click);
            #endregion ボタン（全体図）

            #region 上部パネル
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.listView);
            this.panel_Top.Controls.Add(this.button_Next);
            this.panel_Top.Controls.Add(this.button_Prev);
            this.panel_Top.Controls.Add(this.label_RoadName);
            this.panel_Top.Controls.Add(this.label_RoadNameTitle);
            this.panel_Top.Size = new System.Drawing.Size(630, 415);
            #endregion 上部パネル

            #region ラベル(路線名)
            // 
            // label_RoadName
            // 
            this.label_RoadName.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_RoadName.Location = new System.Drawing.Point(48, 5);
            this.label_RoadName.Name = "label_RoadName";
            this.label_RoadName.Size = new System.Drawing.Size(555, 20);
            this.label_RoadName.TabIndex = 7;
            this.label_RoadName.Text = "路線名";
            #endregion ラベル(路線名)

            #region ラベル(路線名)
            // 
            // label_RoadNameTitle 
            // 
            this.label_RoadNameTitle.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_RoadNameTitle.Location = new System.Drawing.Point(0, 5);
            this.label_RoadNameTitle.Name = "label_RoadNameTitle";
            this.label_RoadNameTitle.Size = new System.Drawing.Size(48, 20);
            this.label_RoadNameTitle.TabIndex = 8;
            this.label_RoadNameTitle.Text = "路線:";
            #endregion ラベル(路線名)

            #region ボタン（次へ）
            //
            // button_Next 
            // 
            this.button_Next.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.button_Next.ImagePosition = UIParts.ImagePosition.Left;
            this.button_Next.Location = new System.Drawing.Point(546, 385);
            this.button_Next.Name = "button_Next";
            this.button_Next.Size = new System.Drawing.Size(72, 26);
            this.button_Next.TabIndex = 5;
            this.button_Next.Text = "次 >>";
            this.button_Next.Click += new System.EventHandler(this.button_Next_Click);
            #endregion ボタン（次へ）

            #region ボタン（前へ）
            //
            // button_Prev 
            // 
            this.button_Prev.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.button_Prev.ImagePosition = UIParts.ImagePosition.Left;
            this.button_Prev.Location = new System.Drawing.Point(471, 385);
            this.button_Prev.Name = "button_Prev";
            this.button_Prev.Size = new System.Drawing.Size(72, 26);
            this.button_Prev.TabIndex = 4;
            this.button_Prev.Text = "<< 前";
            this.button_Prev.Click += new System.EventHandler(this.button_Prev_Click);
            #endregion ボタン（前へ）

            #region リスト
            //
            // listView 
            // 
            this.listView.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView.Location = new System.Drawing.Point(0, 28);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(630, 348);
            this.listView.TabIndex = 6;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            #endregion リスト

            #region BaseForm
            // 
            // ViewDetailVertical 
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Close;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.OK;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.HelpContents = "design_vertical";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
            this.MenuItemEndString = "縦断データを終了";
            this.MenuItemEndVisible = true;
            this.Name = "ViewDetailVertical";
            this.PanelBottom = false;
            this.Text = "縦断データ";
            this.ButtonOKClick += new System.EventHandler(this.button_ListView_Click);
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);

            #region 上部パネル
            this.panel_Top.ResumeLayout(false);
            #endregion 上部パネル

            #region 下部パネル
            this.panel_Button.ResumeLayout(false);
            #endregion 下部パネル

            this.ResumeLayout(false);
            #endregion BaseForm

        }

        #endregion Windows フォーム デザイナで生成されたコード

        #endregion ビジュアル デザイナで生成されたコード
    }
}
