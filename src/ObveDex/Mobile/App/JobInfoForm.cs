/*
 * Shows the current job and road details in a read-only, two-column name/value list and closes
 * when OK is pressed. The public constructor stores the DataCenter and shrinks the form. The Load
 * handler then adds rows in a fixed order: job name, job type (and, for the non-normal type, its
 * version, structure type and point counts), a blank separator, a road header, road name and
 * cross-section type. Each event handler forwards to an Event_ method that catches any exception
 * and shows it instead of letting it escape.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 現場情報を表示するフォーム
    /// 
    /// Version History
    /// V3.1.0.1  2015.08.05
    /// V3.2.0.4a 2016.10.17  不問
    /// V3.2.0.7  2017.08.29
    /// </summary>
    internal sealed class JobInfoForm : BaseSmallForm
    {

        /// <summary>
        /// コンポーネント デザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Set by the public constructor; the designer constructor leaves it null.
        /// </summary>
        private DataCenter m_DataCenter;
        private BaseListView listView;
        private BaseButton button_OK;

        #region イベント イベントハンドラ
        /// <summary>
        /// The wrappers below keep designer-wired handlers apart from the working code, so the
        /// Event_ methods can be changed without touching InitializeComponent.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }
        private void button_StationSetup_Click(object sender, EventArgs e)
        {
            Event_ButtonStationSetup_Click(sender, e);
        }
        private void form_Load(object sender, EventArgs e)
        {
            Event_Load(sender, e);
        }
        #endregion

        #region メソッド
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobInfoForm));
            this.listView = new ObveDex.Mobile.App.BaseListView(this.components);
            this.button_OK = new ObveDex.Mobile.UIParts.BaseButton();
            this.SuspendLayout();
            // 
            // listView
            // 
            resources.ApplyResources(this.listView, "listView");
            this.listView.Name = "listView";
            // 
            // button_OK
            // 
            this.button_OK.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_OK.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.Name = "button_OK";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // JobInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.listView);
            this.MenuItemEndVisible = true;
            this.Name = "JobInfoForm";
            this.Load += new System.EventHandler(this.form_Load);
            this.Controls.SetChildIndex(this.listView, 0);
            this.Controls.SetChildIndex(this.button_OK, 0);
            this.Controls.SetChildIndex(this.panel_ButtonOK, 0);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// パラメータのないインスタンスを許可させないようにする為のInitialseDesign
        /// </summary>
        private JobInfoForm()
            : base()
        {
            this.InitializeComponent();
        }

        public JobInfoForm(DataCenter instance)
            : base()
        {
            // Exceptions are shown rather than rethrown, so the caller still gets a form, possibly
            // one whose data field was never set.
            try
            {
                InitializeComponent();

                // Load reads JobInfo, XSectType and the point counts through this instance when
                // the form is first shown, so it must be set before then.
                m_DataCenter = instance;

                // Runs after InitializeComponent so it works on the laid-out form.
                SetSmallForm(this);   // 画面サイズの縮小/移動
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }
        /// <summary>
        /// ロード イベント
        /// </summary>
        private void Event_Load(object sender, EventArgs e)
        {
            // An exception stops the fill partway. Rows already added stay visible and the rest
            // are simply missing.
            try
            {
                // 名称/値のカラムを定義
                listView.AddColumns(Properties.Resources.JobInfo_Item, 80);
                // The name column is fixed at 80; the value column takes the remaining width.
                listView.AddColumns(Properties.Resources.JobInfo, listView.ColumnsWidthMax);

                // 現在の現場名を取得
                listView.AddList(
                    Properties.Resources.JobInfo_JobName,
                    JobInfoPrmIO.JobName
                );

                // 現在の現場タイプを取得
                if (m_DataCenter.JobInfo != null)
                {
                    // 現在の現場タイプを取得
                    if (m_DataCenter.JobInfo.JobType == DBManager.JobType.Muramasa)
                    {
                        // A normal job shows only its type row. Structure type and point counts
                        // are listed only for the other job type.
                        listView.AddList(
                            Properties.Resources.JobInfo_JobType,
                            Properties.Resources.JobInfo_JobTypeNormal
                        );
                    }
                    else
                    {
                        // 現場データバージョンを取得
                        string strVersion = string.Format(@"{0} Ver{1}.0",
                            Properties.Resources.JobInfo_JobTypeFormCtrl, // 線形計算
                            m_DataCenter.JobInfo.SchemaVersion / 100);    // スキーマを２桁下げる

                        // The version text always ends in ".0". If SchemaVersion is an integer the
                        // division truncates, so a value of 305 would read "Ver3.0".
                        listView.AddList(
                            Properties.Resources.JobInfo_JobType,
                            strVersion
                        );

                        //  構造タイプを取得
                        listView.AddList(
                            Properties.Resources.JobInfo_StructureType,
                            m_DataCenter.JobInfo.StructureTypeString
                        );

                        //  一連の配置点データ件数を取得
                        int cntTgtOrd = RecordControl.GetCountFormCtrlTargetPnt(m_DataCenter);
                        // Shown as measured points over target points, so 3 of 10 reads "3/10".
                        int cntMsPnt = RecordControl.GetCountMeasurePoint(m_DataCenter, FormControlMeasurePoint.MeasureSectionType.Controled);

                        // 施工完了箇所測定
                        listView.AddList(
                            Properties.Resources.JobInfo_DataNum,
                            string.Format("{0}/{1}", cntMsPnt, cntTgtOrd)
                        );
                    }
                }
                else
                {
                    // Without job info the type row is added with its label only.
                    listView.AddList(
                        Properties.Resources.JobInfo_JobType
                    );
                }

                // A blank row separates the job section from the road section.
                listView.AddList(String.Empty);
                // This header row carries only a label, like the job type row when no job info
                // exists.
                listView.AddList(Properties.Resources.JobInfo_RoadInfo);

                // 路線情報
                string roadName = RoadInfoPrmIO.GetRoadName();
                // The road name comes from RoadInfoPrmIO, not from m_DataCenter, unlike the
                // cross-section row added next.
                listView.AddList(
                    Properties.Resources.JobInfo_RoadName,
                    roadName
                );

                // 横断情報
                listView.AddList(
                    Properties.Resources.JobInfo_XSectType,
                    m_DataCenter.XSectType.Name
                );

                // Set after all rows are added, so a width of -1 fits the value column to its
                // longest entry.
                listView.Columns[1].Width = -1;
                // Sent only after every row and the column width are set, so it works on the
                // filled list.
                Win32API.SendMessage(Handle, 416u, 0u, 9u);
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }


        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing on this form is editable, so OK only closes it and saves nothing.
                Close();
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        private void Event_ButtonStationSetup_Click(object sender, EventArgs e)
        {
            try
            {
                // This differs from the OK handler only in calling the base class's CloseOK
                // instead of Close.
                CloseOK();
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }
        #endregion
    }
}
