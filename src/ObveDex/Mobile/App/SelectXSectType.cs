/*
 * Shows a list of cross-section types for one road and records the one the user picks. The data
 * constructor stores the shared DbHorizontalEx and the type list. It then builds the columns and
 * icon, fills one row per type, and marks the row whose name matches the current type. OK copies
 * the chosen entry into the DbHorizontalEx, saves its index through JobReturnPrmIO and closes with
 * CloseOK. The caller reads the choice from the object it passed in. Cancel closes and changes
 * nothing.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.UIParts;
namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 横断種別選択フォームクラス
    /// </summary>
    public sealed class SelectXSectType : BaseFormNextPrev
    {
        private DataCenter m_Instance;
        /// <summary>
        /// This object is shared with the caller, and OK overwrites its XSectType.
        /// </summary>
        private DbHorizontalEx m_HorizontalEx;
        /// <summary>
        /// List positions match ListView item indexes, and OK relies on that when it maps the
        /// selected row back to an entry.
        /// </summary>
        private List<XSectType> m_XSectTypeList;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Label label_RoadNameTitle;
        private System.Windows.Forms.Label label_RoadName;
        private BaseListView listView;
        
        /// <summary>
        /// 横断種別選択フォーム
        /// </summary>
        public SelectXSectType()
        {
            // This constructor only builds the controls, and every data field stays null.
            InitializeComponent();
        }

        /// <summary>
        /// 横断種別選択フォーム
        /// </summary>
        /// <param name="dc">DataCenterインスタンス</param>
        /// <param name="hl">横断測量情報</param>
        public SelectXSectType(DataCenter dc, DbHorizontalEx hl, List<XSectType> xSectTypeList)
        {
            // This must run first, because InitListView and AddListView use the listView and
            // imageList it creates.
            InitializeComponent();

            m_Instance = dc;
            m_HorizontalEx = hl;
            m_XSectTypeList = xSectTypeList;

            // InitListView must run before AddListView, because rows refer to image index 0, which
            // InitListView adds.
            InitListView();
            AddListView();

            //ラベル設定
            label_RoadName.Text = m_HorizontalEx.Horizontal.Name;
        }

        #region ListView
        /// <summary>
        /// ListView初期化設定
        /// </summary>
        private void InitListView()
        {
            //選択アイコン
            System.Drawing.Icon icon = AppResources.LoadIcon(IconType.Mark);

            //カラム作成
            listView.AddColumns(Properties.Resources.XSectTypeName,
                                listView.ColumnsWidthMax - 10);
            // The narrow second column takes the 10 pixels held back from the first, so together
            // they span ColumnsWidthMax.
            listView.AddColumns(string.Empty, 10);

            //ImageList
            imageList.ImageSize = new System.Drawing.Size(icon.Width, icon.Height);
            // The mark icon becomes image index 0, which AddListView assigns to the current type's
            // row.
            imageList.Images.Add(icon);
        }

        /// <summary>
        /// ListViewデータ追加
        /// </summary>
        private void AddListView()
        {
            //リスト一度全削除
            listView.Items.Clear();

            //横断種別リストを追加
            int selectedIndex = -1;
            // Rows are added in list order, so item i corresponds to m_XSectTypeList[i].
            for (int i = 0; i < m_XSectTypeList.Count; i++)
            {
                System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem();
                item.Text = m_XSectTypeList[i].Name;

                // Rows are matched by Name, not by reference. If several entries share the current
                // name, each is marked, and selectedIndex keeps the last one.
                if (m_XSectTypeList[i].Name == m_HorizontalEx.XSectType.Name)
                {
                    item.ImageIndex = 0;
                    item.Selected = true;
                    selectedIndex = i;
                }
                listView.Items.Add(item);
            }

            // The list scrolls only when a match was found; otherwise no row is preselected.
            if (selectedIndex >= 0)
            {
                listView.ScrollToSelectedItems(selectedIndex);
            }

        }
        #endregion

        /// <summary>
        /// フォームロード
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();
                
                //選択列幅広げ
                if(listView.Items.Count > 0 )
                {
                    // The first column is widened by the mark icon's width only when rows exist.
                    // Image 0 is always present, because InitListView added it.
                    listView.Columns[0].Width += imageList.Images[0].Width;                     
                }
            }
            catch (Exception e)
            {
                // Load errors are shown to the user and not rethrown.
                ExceptionMessage.Show(e);
            }
        }

        /// <summary>
        /// メニュー・OK(F3)ボタンのクリックイベント。
        /// 存在チェック後、選択したデータをセット
        /// </summary>
        /// <param name="sender">このイベントを発生させたオブジェクト</param>
        /// <param name="e">イベントに関連付けられたデータ</param>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                //ListView取得
                int selectedIndex = listView.GetSelectedIndex();
                // An index outside the list shows a warning, and the form stays open with the
                // current type unchanged.
                if (0 <= selectedIndex && selectedIndex < m_XSectTypeList.Count)
                {
                    //PK用情報取得
                    m_HorizontalEx.XSectType = m_XSectTypeList[selectedIndex];

                    //復帰パラメータにIndex保存
                    JobReturnPrmIO.WriteXSectTypeSelectedIndex(selectedIndex);

                    //OKで閉じる
                    CloseOK();
                }
                else
                {
                    //該当データなしメッセージ表示
                    MesBox.Show(Properties.Resources.MessageNoSelectXSectType,
                            System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// メニュー・キャンセル(F4)ボタンのクリックイベント
        /// </summary>
        /// <param name="sender">このイベントを発生させたオブジェクト</param>
        /// <param name="e">イベントに関連付けられたデータ</param>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Plain Close, unlike CloseOK, leaves m_HorizontalEx as it was.
                Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        ///  メニュー・OK(F3)ボタンのクリックイベント
        /// </summary>
        /// <param name="sender">このイベントを発生させたオブジェクト</param>
        /// <param name="e">イベントに関連付けられたデータ</param>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            // The form-level OK event forwards here, so both paths run the same checks.
            Event_ButtonOK_Click(sender, e);
        }
        
        /// <summary>
        /// メニュー・キャンセル(F4)ボタンのクリックイベント
        /// </summary>
        /// <param name="sender">このイベントを発生させたオブジェクト</param>
        /// <param name="e">イベントに関連付けられたデータ</param>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            // Disposing components also disposes the imageList and listView, since both were
            // created with it as their container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// コントロール初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.label_RoadNameTitle = new System.Windows.Forms.Label();
            this.label_RoadName = new System.Windows.Forms.Label();
            this.listView = new BaseListView(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.listView);
            this.panel_Top.Controls.Add(this.label_RoadName);
            this.panel_Top.Controls.Add(this.label_RoadNameTitle);
            this.panel_Top.Size = new System.Drawing.Size(630, 415);
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // label_RoadNameTitle
            // 
            this.label_RoadNameTitle.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_RoadNameTitle.Location = new System.Drawing.Point(0, 1);
            this.label_RoadNameTitle.Name = "label_RoadNameTitle";
            this.label_RoadNameTitle.Size = new System.Drawing.Size(48, 20);
            this.label_RoadNameTitle.TabIndex = 24;
            this.label_RoadNameTitle.Text = "路線:";
            // 
            // label_RoadName
            // 
            this.label_RoadName.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_RoadName.Location = new System.Drawing.Point(48, 1);
            this.label_RoadName.Name = "label_RoadName";
            this.label_RoadName.Size = new System.Drawing.Size(190, 20);
            this.label_RoadName.TabIndex = 23;
            this.label_RoadName.Text = "-";
            // 
            // listView
            // 
            this.listView.Font = new System.Drawing.Font("Tahoma", 11F);
            this.listView.Location = new System.Drawing.Point(0, 20);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(630, 391);
            this.listView.SmallImageList = this.imageList;
            this.listView.TabIndex = 22;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            // 
            // SelectXSectType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.HelpContents = "road_xsect_type";
            this.Name = "SelectXSectType";
            this.PanelBottom = false;
            this.Text = "横断種別選択";
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
