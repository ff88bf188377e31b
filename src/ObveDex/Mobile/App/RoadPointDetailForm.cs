/*
 * Displays a read-only detail list for the SelectModule passed to the constructor, as item/value
 * rows in a two-column list. The constructor stores the data, builds the controls and adds the
 * columns, and OnPageLoad then fills the rows from ComposedPoint and XSection. OK and Cancel both
 * only close the form. Exceptions in the constructor, the load step and the buttons are shown
 * through ExceptionMessage and are not rethrown.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 加減交点詳細画面クラス
    /// </summary>
    internal sealed class RoadPointDetailForm : BaseFormNextPrev
    {
        /// <summary>
        /// listView_Detail is created with this container, so disposing the container in Dispose
        /// also disposes the list.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private BaseListView listView_Detail;
        /// <summary>
        /// AddListDetail reads ComposedPoint and XSection from this, so it must be set before the
        /// page loads; a null value makes AddListDetail throw, and OnPageLoad catches and shows
        /// that exception.
        /// </summary>
        private SelectModule m_Data = null;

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
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(RoadPointDetailForm));

            this.listView_Detail = new BaseListView(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();

            // button_First
            resources.ApplyResources(this.button_First, "button_First");

            // button_Second
            resources.ApplyResources(this.button_Second, "button_Second");

            // button_Third
            resources.ApplyResources(this.button_Third, "button_Third");

            // button_Fourth
            resources.ApplyResources(this.button_Fourth, "button_Fourth");

            // panel_Top
            this.panel_Top.Controls.Add(this.listView_Detail);
            resources.ApplyResources(this.panel_Top, "panel_Top");

            // listView_Detail
            resources.ApplyResources(this.listView_Detail, "listView_Detail");
            this.listView_Detail.Name = "listView_Detail";

            // RoadPointDetailForm
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "so_road_point_detail";
            this.Name = "RoadPointDetailForm";
            this.PanelBottom = false;
            this.ButtonCancelClick += new System.EventHandler(this.button_Cancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.button_OK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The designer-wired handlers only forward to the Event_ methods, so the behaviour stays
        /// outside the designer region.
        /// </summary>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.Event_ButtonCancel_Click(sender, e);
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            this.Event_ButtonOK_Click(sender, e);
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">加算変化点</param>
        public RoadPointDetailForm(SelectModule data)
        {
            try
            {
                this.m_Data = data;
                this.InitializeComponent();
                // This must follow InitializeComponent, because listView_Detail does not exist
                // until that call creates it.
                this.InitListView();
            }
            catch (Exception e)
            {
                // The error is shown and construction continues, so the caller still receives a
                // form that may be only partly initialized.
                ExceptionMessage.Show(e);
            }
        }

        /// <summary>
        /// ページロード時処理
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                // AddListDetail clears the list first, so loading the page again rebuilds the rows
                // instead of adding duplicates.
                this.AddListDetail();
            }
            catch (Exception e)
            {
                ExceptionMessage.Show(e);
            }
        }

        #region Event

        /// <summary>
        /// キャンセルボタンクリックイベント
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントで渡された引数</param>
        private void Event_ButtonCancel_Click(Object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// OKボタンクリックイベント
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントで渡された引数</param>
        private void Event_ButtonOK_Click(Object sender, EventArgs e)
        {
            try
            {
                // OK writes nothing back to m_Data and behaves exactly like Cancel.
                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        /// <summary>
        /// 一覧を初期化します。
        /// </summary>
        public void InitListView()
        {
            // 一覧のを幅を決定
            int intItemColumnWidth = 86;

            // 一覧を初期化
            this.listView_Detail.AddColumns(Resources.List_Item, intItemColumnWidth, HorizontalAlignment.Left, true);
            // The data column takes ColumnsWidthMax, while the item column is fixed at 86.
            this.listView_Detail.AddColumns(Resources.List_Data, listView_Detail.ColumnsWidthMax, HorizontalAlignment.Left, true);
        }

        /// <summary>
        /// 一覧に詳細設計座標を追加します。
        /// </summary>
        private void AddListDetail()
        {
            // One array is reused for every row, and both slots are set before each AddList call.
            object[] obj = new object[2];

            // 一覧を削除
            this.listView_Detail.Items.Clear();

            // コード取得
            obj[0] = AddBrakets(Resources.Height_HS);
            obj[1] = this.m_Data.ComposedPoint.Code;
            this.listView_Detail.AddList(obj);

            // 設計座標TH
            obj[0] = Resources.List_Plan;
            obj[1] = this.m_Data.ComposedPoint.Coordinate.Z;
            this.listView_Detail.AddList(obj);

            // 追加変化点間距離
            obj[0] = AddBrakets(Resources.List_CLLength);
            // Section header rows leave the value empty; the value follows on the next Plan row.
            obj[1] = string.Empty;
            this.listView_Detail.AddList(obj);
            obj[0] = Resources.List_Plan;
            obj[1] = this.m_Data.ComposedPoint.CLLength;
            this.listView_Detail.AddList(obj);

            // 累加距離
            obj[0] = AddBrakets(Resources.List_CumulativeDist);
            obj[1] = string.Empty;
            this.listView_Detail.AddList(obj);
            obj[0] = Resources.List_Plan;
            obj[1] = this.m_Data.XSection.CumulativDist;
            this.listView_Detail.AddList(obj);

            // 追加変化点の設計Z値と中心線設計Z値の差
            obj[0] = AddBrakets(Resources.List_CLDiffHeight);
            obj[1] = string.Empty;
            this.listView_Detail.AddList(obj);
            obj[0] = Resources.List_Plan;
            // The value is the point's design Z minus the cross-section centre Z; for example,
            // 12.350 and 12.000 give 0.350.
            obj[1] = RoundCalc.Subtract(
                this.m_Data.ComposedPoint.Coordinate.Z,
                this.m_Data.XSection.CenterCoordinate.Z);
            this.listView_Detail.AddList(obj);

            // 座標TH
            obj[0] = AddBrakets(Resources.List_CoordPlan);
            obj[1] = string.Empty;
            this.listView_Detail.AddList(obj);
            // The coordinate is added through AddListVertical3D rather than AddList, so it is not
            // a single item/value row.
            this.listView_Detail.AddListVertical3D(this.m_Data.ComposedPoint.Coordinate, 0);
        }

        private string AddBrakets(string input)
        {
            string strRetTemp;

            // The input is wrapped between the Braket_Left and Braket_Right resource strings; for
            // example, with "[" and "]", "X" becomes "[X]".
            strRetTemp = Resources.Braket_Left;
            strRetTemp += input;
            strRetTemp += Resources.Braket_Right;
            return strRetTemp;
        }
    }
}
