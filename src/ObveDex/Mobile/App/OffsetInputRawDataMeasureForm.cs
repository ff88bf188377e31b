/*
 * Entry form that records one total-station raw-data measurement for a point line offset into the
 * database, with the point name prefilled and advanced after each record. On OK, when the current
 * station has ID 0, it first adds a local station whose name is built to avoid clashing with
 * station point names already in the database. It then records through the base class, increments
 * the point name, raises RecordClick and closes when ShowFlag is set. Station names come from
 * DbStation rows resolved through DbPointNameControl; rows without a usable name are skipped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// ポイント ポイントラインオフセット計測用生データ入力画面です。
    /// </summary>
    public class OffsetInputRawDataMeasureForm : BaseInputRawDataMeasureForm
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// ポイントラインオフセットのデータです。
        /// </summary>
        private OffsetData m_Data;


        /// <summary>
        /// OKボタンクリック時に呼ばれます。
        /// </summary>
        /// <param name="sender">sender enentオブジェクト。</param>
        /// <param name="e">e enentオブジェクト。</param>
        private void button_OK_Click(object sender, EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }

        /// <summary>
        /// Cancelボタンクリック時に呼ばれます。
        /// </summary>
        /// <param name="sender">sender enentオブジェクト。</param>
        /// <param name="e">e enentオブジェクト。</param>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }


        /// <summary>
        /// 使用されているすべてのリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">
        /// マネージ リソースを破棄する場合は true、破棄しない場合は false を指定します。
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OffsetInputRawDataMeasureForm));
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView
            // 
            resources.ApplyResources(this.listView, "listView");
            // 
            // label_HT
            // 
            resources.ApplyResources(this.label_HT, "label_HT");
            // 
            // comboBox_HT
            // 
            this.comboBox_HT.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_HT, "comboBox_HT");
            // 
            // comboBox_Name
            // 
            this.comboBox_Name.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_Name, "comboBox_Name");
            // 
            // comboBox_Code
            // 
            this.comboBox_Code.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_Code, "comboBox_Code");
            // 
            // comboBox_Note
            // 
            this.comboBox_Note.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_Note, "comboBox_Note");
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
            // OffsetInputRawDataMeasureForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Name = "OffsetInputRawDataMeasureForm";
            this.ButtonCancelClick += new System.EventHandler(this.button_Cancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.button_OK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 初期化処理。
        /// </summary>
        private OffsetInputRawDataMeasureForm()
        {
            // Used only by the designer path; DataCenter, TSRawData and m_Data stay unset.
            InitializeComponent();
        }


        /// <summary>
        /// OffsetInputRawDataMeasureFormクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="instance">DataCenterクラスのインスタンス。</param>
        /// <param name="tsRawData">出力する生データ。</param>
        internal OffsetInputRawDataMeasureForm(
                    DataCenter  instance,
                    TSRawData   tsRawData,
                    OffsetData  data)
                    : base(instance)
        {
            InitializeComponent();

            // TSRawData is a base-class member, so the base recording code works on the raw data
            // passed in here.
            TSRawData = tsRawData;
            m_Data = data;
        }

        /// <summary>
        /// 記録ボタンクリックイベントを表します。
        /// </summary>
        public event EventHandler RecordClick;

        /// <summary>
        /// ページロード時のイベントです。
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                // With an empty name list, a blank name or "0" becomes "1"; with at least one
                // item, the first item is selected instead, replacing any typed text.
                if (comboBox_Name.Items.Count == 0)
                {
                    if (comboBox_Name.Text == String.Empty || comboBox_Name.Text == "0")
                    {
                        this.comboBox_Name.Text = "1";
                    }

                }
                else if (comboBox_Name.Items.Count >= 1)
                {
                    this.comboBox_Name.SelectedIndex = 0;
                }
            }
            catch (System.Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// ボタンOKのイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト。</param>
        /// <param name="e">イベントデータを格納しているオブジェクト。</param>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                //局点の記録
                if (DataCenter.CurrentStation.StationID == 0)
                {
                    // A station with ID 0 has not been stored yet, so one is created before the
                    // measurement is recorded.
                    string stnName = this.GetUniqueStationName();
                    // The new local station is stored with a distance of 0.0.
                    BasicMeasureControl.AddToDB_LocalStation(this.DataCenter, stnName, (Distance)0.0);
                }

                // On a false result the name is not advanced, RecordClick is not raised and the
                // form stays open.
                if (base.RecordToDB() == true)
                {
                    // Advancing the name after a successful record prepares the field for the next
                    // point; WriteStack is called with the new name.
                    this.comboBox_Name.Text = PointNameUtility.IncrementPointName(
                                                    this.comboBox_Name.Text);
                    this.comboBox_Name.WriteStack();

                    // recordClickの処理
                    if (this.RecordClick != null)
                        this.RecordClick(this, EventArgs.Empty);

                    //ShowがTrueならOKで閉じる
                    if (base.ShowFlag)
                        CloseOK();
                }
            }
            catch (System.Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// 入力されていない局点名を取得します。
        /// </summary>
        /// <returns></returns>
        private string GetUniqueStationName()
        {
            // Starts from "TS1" and moves to the next name from IncrementPointName each time the
            // candidate is already in the list.
            string outPut = "TS1";
            List<string> stNames = this.GetStationNames();

            // GetStationNames returns null, not an empty list, when there are no stations, so
            // "TS1" is returned directly.
            if (stNames == null)
            {
                return outPut;
            }

            // The loop runs at most once per listed name. For example, with the list {"TS1"}, the
            // one pass finds "TS1", moves to the next name and leaves the loop, and then the name
            // is incremented once more below.
            foreach (string st in stNames)
            {
                if (!FindSameName(outPut, stNames))
                {
                    return outPut;

                }
                else
                {
                    outPut = PointNameUtility.IncrementPointName(outPut);
                }
            }

            //最後の名前を返す
            outPut = PointNameUtility.IncrementPointName(outPut);
            return outPut;
        }

        /// <summary>
        /// 局点名を取得する。
        /// </summary>
        /// <returns></returns>
        private List<string> GetStationNames()
        {
            List<string> output = null;

            // Every station row is read, then reduced to the names that GetStationName can
            // resolve.
            List<DbStation> station = DbStation.GetStationListFromDB(this.DataCenter.DBConnection);
            if (station != null && station.Count > 0)
            {
                output = new List<string>();

                foreach (DbStation sta in station)
                {
                    string stName = this.GetStationName( sta);
                    if (stName != null)
                    {
                        output.Add(stName);
                    }
                }
            }

            return output;
        }

        /// <summary>
        /// 局点名を取得する。
        /// </summary>
        /// <param name="station"></param>
        /// <returns></returns>
        private string GetStationName(DbStation station)
        {
            DbPointNameControl stPoint;

            // Returns null when StnPointID is null or 0, when no point row is found, or when the
            // point name is null or empty, so such stations add no name.
            if (station.StnPointID != null)
            {
                if (station.StnPointID != 0)
                {
                    stPoint = DbPointNameControl.SearchDB(DataCenter.DBConnection,
                                                         (int)station.StnPointID);
                    if (stPoint != null)
                    {
                        if (!String.IsNullOrEmpty(stPoint.PointName))
                        {
                            return stPoint.PointName;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 名前に既に局点名と同じ名前が使われているか。
        /// </summary>
        /// <param name="input"></param>
        /// <param name="stNames"></param>
        /// <returns></returns>
        private static bool FindSameName(string input, List<string> stNames)
        {
            foreach (string name in stNames)
            {
                // String == is an ordinal, case-sensitive comparison, so names that differ only in
                // case do not count as the same.
                if (name == input)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// ボタンCancelのイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト。</param>
        /// <param name="e">イベントデータを格納しているオブジェクト。</param>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes without recording, so the name field and station state are left as they
                // were.
                Close();
            }
            catch (System.Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }
    }
}
