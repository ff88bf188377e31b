/*
 * A dialog for editing one recorded as-built measurement point. It works through the shared
 * RecordModuleData. On load it fills the detail list from Data, remembers the point's current
 * name, and pre-fills the name, code and note combo boxes from their stacks. OK runs the input
 * check, calls SetData, and overwrites the point under the remembered name. When that succeeds it
 * refreshes the data list, saves the stacks, raises ButtonRecordClick and closes.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>出来形観測データ編集フォーム（ダイアログ）</summary>
    /// '11.09.20 クラス名変更 
    public sealed class FormCtrlEditForm : BaseRecordForm
    {
        #region メンバ変数
        /// <summary>コンテナ</summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Name of the point as it was when the page loaded, handed to OverWriteMeasurePoint after
        /// SetData has applied the edited values.
        /// </summary>
        private string m_PointNameOld = string.Empty;
        #endregion

        #region コンストラクタ
        /// <summary>初期化（デザイナ用）。</summary>
        public FormCtrlEditForm()
        {
            // Designer-only constructor: no data is bound and listView_Detail is not prepared
            // through ViewData.
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">記録管理データクラス</param>
        public FormCtrlEditForm(RecordModuleData data)
            :base(data)
        {
            InitializeComponent();
            // Prepares listView_Detail through Data.ViewData so that OnPageLoad can later fill it
            // with AddList.
            Data.ViewData.InitListView(listView_Detail);
        }
        #endregion

        #region イベント
        /// <summary>確定クリックイベント</summary>
        public event EventHandler ButtonRecordClick;
        #endregion

        #region 基本イベント処理メソッド

        /// <summary>「OK」ボタンクリック</summary>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            // All steps share one try, so an exception from any step shows a message, skips the
            // remaining steps and leaves the dialog open.
            try
            {
                //入力チェック
                if (!CheckInputData()) return;

                //出来形データ設定
                SetData();

                //観測点情報更新
                if (OverWriteMeasurePoint(m_PointNameOld)) //'13.03.04
                {
                    // Runs only when OverWriteMeasurePoint returns true; on false the dialog stays
                    // open and nothing below runs.
                    MesBoxTimerFormEx.ShowRecordedMessage();

                    //データリスト更新
                    Data.UpdateDataList();

                    //任意断面時用
                    if (Data.TypeXSection == RecordModuleData.FormCtrlXSectionType.User)
                    {
                        // For user-defined sections, the point list is narrowed to the points at
                        // the current section's cumulative distance.
                        SetMeasurePointList_User();
                    }

                    Data.DrawFlag = false;

                    // Runs only after a successful overwrite, so combo box entries from a rejected
                    // save are not stored for the next ReadStack.
                    WriteStack(); //'13.03.01

                    //イベント発生
                    if (ButtonRecordClick != null)
                    {
                        // Raised before Close, so subscribers such as the page manager can react
                        // while this form still exists.
                        ButtonRecordClick(this, EventArgs.Empty);
                    }


                    //自動終了
                    Close();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        //任意断面時用'12.09.06
        private void SetMeasurePointList_User()
        {
            // The filtered points are collected in a new list and then copied back with Clear and
            // AddRange, so Data keeps the same list object.
            List<FormControlMeasurePoint> list = new List<FormControlMeasurePoint>();

            if (Data.MeasurePointList != null)
            {
                foreach (FormControlMeasurePoint point in Data.MeasurePointList)
                {
                    // Each point's distance is rounded in metres to the configured
                    // cumulative-distance precision before the exact comparison with the section's
                    // distance.
                    if (Distance.Round(point.MeasureCumulative, DistanceUnit.Meter, RoadTools.GetCumulativeDistPrecision())
                        == Data.XSection.CumulativDist)
                    {
                        list.Add(point);
                    }
                }
                // Not reached when MeasurePointList is null; if no point matches, the list ends up
                // empty.
                Data.MeasurePointList.Clear();
                Data.MeasurePointList.AddRange(list);
            }
        }

        /// <summary>「Cancel」ボタンクリック</summary>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes without calling SetData or writing anything.
                Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>ページ開始前イベント</summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                Data.ViewData.AddList(Data, listView_Detail);

                // Captured before ReadStack and before any user edit, so it holds the stored name.
                m_PointNameOld = Data.FormControlMeasurePoint.SurveyCoordinate.PointName;

                //スタックから取得'12.07.18
                ReadStack();

                // オーバーライドのヘルプファイル名設定
                HelpContents = "msrdata_formctrl_dataedit";
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        //'12.07.18
        private void ReadStack()
        {
            //点名
            comboBox_Name.ReadStack_PointName(string.Empty);
            // Clearing the selection before setting Text makes the box show the point's stored
            // value instead of a stack entry.
            comboBox_Name.SelectedIndex = -1;
            comboBox_Name.Text = Data.FormControlMeasurePoint.SurveyCoordinate.PointName;

            //コード
            comboBox_Code.ReadStack(m_RegCode, string.Empty); 
            comboBox_Code.SelectedIndex = -1;
            comboBox_Code.Text = Data.FormControlMeasurePoint.TargetPointCode;

            //備考
            comboBox_Note.ReadStack(m_RegNote, string.Empty); 
            comboBox_Note.SelectedIndex = -1;
            comboBox_Note.Text = Data.FormControlMeasurePoint.Note;

        }

        /// <summary>「観測終了」メニュークリック</summary>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // Every page is closed only when AskEndModule returns true.
                if (Data.AskEndModule())
                {
                    CloseAll(true);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>「Cancel」ボタンクリック</summary>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            // Designer-wired handler that forwards to Event_ButtonCancel_Click.
            Event_ButtonCancel_Click(sender, e);
        }

        /// <summary>「OK」ボタンクリック</summary>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            // Designer-wired handler that forwards to Event_ButtonOK_Click.
            Event_ButtonOK_Click(sender, e);
        }
        #endregion

        #region protectedメソッド

        /// <summary>リソースのクリーンアップ処理を実行</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region 自動生成コード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView_Detail
            // 
            this.listView_Detail.Location = new System.Drawing.Point(1, 3);
            this.listView_Detail.Size = new System.Drawing.Size(628, 287);
            // 
            // panel_Top
            // 
            this.panel_Top.Size = new System.Drawing.Size(320, 116);
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Location = new System.Drawing.Point(0, 122);
            this.panel_Bottom.Size = new System.Drawing.Size(632, 293);
            // 
            // FormCtrlEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.Name = "FormCtrlEditForm";
            this.Text = "出来形観測データ";
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
