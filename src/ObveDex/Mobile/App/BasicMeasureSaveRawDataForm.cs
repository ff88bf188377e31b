/*
 * Records one raw total-station observation under the point name the user types. It checks that
 * name against existing stations and recorded points, writes to the database, saves the target
 * height and logs the result. OK, and OK on the second face, go through Event_ButtonOK_Click,
 * which runs the station check, then the recorded-point prompt, then RecordModule, and on success
 * moves to PageRecNext and raises RecordClick. m_Data is set only by the constructor that takes
 * SurveyBasicData, and both the name check and LogWrite read it. Cancel, and F1 on the second
 * face, close the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// The point-name, height and note combo boxes, TSRawData, DataCenter and RecordToDB are
    /// inherited from BaseInputRawDataMeasureForm; this class adds the name checks, logging and
    /// navigation around the base recording.
    /// </summary>
    public sealed class BasicMeasureSaveRawDataForm : BaseInputRawDataMeasureForm
    {
        #region メンバ変数
        
        /// <summary>
        /// オフセットデータ
        /// </summary>
        private SurveyBasicData m_Data;
        /// <summary>
        /// 画面終了時に移動する画面
        /// </summary>
        private BaseFormPageManage m_PageRecNext;

        private System.ComponentModel.IContainer components;
        #endregion

        #region 破棄

        /// <summary>
        /// デストラクタ
        /// </summary>
        /// <param name="disposing">リソースを破棄する場合は true 、それ以外の場合は false </param>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit dispose, and base disposal runs in
            // both cases.
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        #region デザイナ サポートに必要なメソッド

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BasicMeasureSaveRawDataForm));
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
            resources.ApplyResources(this.comboBox_HT, "comboBox_HT");
            // 
            // comboBox_Name
            // 
            resources.ApplyResources(this.comboBox_Name, "comboBox_Name");
            // 
            // comboBox_Code
            // 
            resources.ApplyResources(this.comboBox_Code, "comboBox_Code");
            // 
            // comboBox_Note
            // 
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
            // BasicMeasureSaveRawDataForm
            // 
            this.ActiveControl = this.comboBox_Name;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "surv_collect_raw";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.MapTs;
            this.Name = "BasicMeasureSaveRawDataForm";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.Face2ButtonOKClick += new System.EventHandler(this.form_Face2ButtonOK_Click);
            this.Face2ButtonF1Click += new System.EventHandler(this.form_Face2ButtonF1_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

        #region イベント

        /// <summary>
        /// Focus moves to the OK button before the shared handler runs, so whichever input had
        /// focus loses it first.
        /// </summary>
        private void form_Face2ButtonOK_Click(object sender, EventArgs e)
        {
            this.ButtonOK.Control.Focus();
            this.Event_ButtonOK_Click(sender, e);
        }
        /// <summary>
        /// On the second face, F1 takes the cancel path and closes the form.
        /// </summary>
        private void form_Face2ButtonF1_Click(object sender, EventArgs e)
        {
            this.Event_ButtonCancel_Click(sender, e);
        }

        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            this.Event_ButtonOK_Click(sender, e);
        }

        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Event_ButtonCancel_Click(sender, e);
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public BasicMeasureSaveRawDataForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BasicMeasureSaveRawDataForm(SurveyBasicData instance)
            : base(instance.DataCenter)
        {
            // The base constructor has already read instance.DataCenter, so a null instance throws
            // before this body runs.
            this.InitializeComponent();

            m_Data = instance;
        }
        #endregion

        #region オフセット

        /// <summary>
        /// 次に移動する画面
        /// </summary>
        public BaseFormPageManage PageRecNext
        {
            get
            {
                return m_PageRecNext;
            }
            set
            {
                this.m_PageRecNext = value;
            }
        }
        #endregion
        /// <summary>
        /// 既存の局か
        /// </summary>
        public bool IsNotExsitStationSameName
        {
            get
            {
                // Returns false only when the checker reports an existing station with the same
                // name. Unique names and the overwrite case return true, so true means recording
                // may proceed.
                return CheckSameNameOverWriteStation(this.m_Data.DataCenter, this.comboBox_Name.Text);
            }
        }
        /// <summary>
        /// 入力点名のチェック
        /// </summary>
        private static bool CheckSameNameOverWriteStation(DataCenter instance, string pointName)
        {
            // A temporary coordinate carrying only the point name is passed to the coordinate
            // form's station check.
            SurveyCoordinate csPoint = new SurveyCoordinate();
            csPoint.PointName = pointName;
            // Only ExsitSamePointName blocks. UniquePointName, OverWrite and any other status fall
            // through to return true.
            switch (BasicMeasureSaveCoordDataForm.CheckSameNameOverWriteStation(instance, csPoint))
            {
                case BaseInputCoordinateForm.PointNameStatus.UniquePointName:
                    break;
                case BaseInputCoordinateForm.PointNameStatus.ExsitSamePointName:
                    #region 同名の局があればエラー
                    return false;
                    #endregion
                case BaseInputCoordinateForm.PointNameStatus.OverWrite:
                    break;
            }
            
            return true;
        }
        #region イベントハンドラ
        /// <summary>
        /// 記録終了イベントを取得/設定する
        /// </summary>
        public event EventHandler RecordClick;

        #endregion

        #region オーバーライド
        /// <summary>
        /// ページロード
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                // The base page load runs before the fields are filled from TSRawData.
                base.OnPageLoad();

                //残されている点名を表示。
                this.comboBox_Name.Text = this.TSRawData.PointName;

                // The height is reset to zero and then read from the page stack, passing zero, so
                // the stack read is the last one to set it.
                this.comboBox_HT.Data = new Distance(0);
                this.listView.Focus();

                //constructorの代わりにこの関数内部に記めておく。ページスタックから取得できる。
                this.comboBox_HT.ReadStack_Height(new Distance(0));
            }
            #region 例外処理
            catch (Exception ex)
            {
                // A load failure is shown to the user instead of being thrown, and the page stays
                // open.
                ExceptionMessage.Show(ex);
            }
            #endregion
        }

        /// <summary>
        /// OKボタンのイベント
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベントデータ</param>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                //既存の局の点名であるかのチェック
                if (!this.IsNotExsitStationSameName)
                {
                    this.comboBox_Name.Focus();
                    return;
                }
                //既存の記録点
                if (!this.CheckSameNameOverWriteRecordPoint())
                {
                    this.comboBox_Name.Focus();
                    return;
                }
                // The page is moved to PageRecNext before RecordClick fires, so subscribers run
                // after navigation.
                if (this.RecordModule())
                {
                    //記録として移動するページ
                    this.MoveToThePage(this.PageRecNext);

                    //RecordClick呼び出し
                    if (this.RecordClick != null)
                    {
                        this.RecordClick(this, EventArgs.Empty);
                    }
                }

            }
            #region 例外処理
            catch (DCException ex)
            {
                // DCException messages are shown as a plain error box. All other exceptions use
                // the generic display, which requires the specific catch to come first.
                MesBox.Show(ex.Message, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            #endregion
        }

        /// <summary>
        /// 同名点が既存の場合、上書きするかの確認
        /// </summary>
        private bool CheckSameNameOverWriteRecordPoint()
        {
            CoordinateControl coordCtl = new CoordinateControl(this.DataCenter);

            // Searches by the entered name with type code 32. A null or empty result returns true
            // without asking anything.
            List<SurveyCoordinate> list =
                coordCtl.SearchCoordinateByNameAndType(this.comboBox_Name.Text, 32);
            // 同じ点名があったら
            if (null != list && 0 != list.Count)
            {
                // Question message box
                DialogResult ret = MesBox.Show(Resources.QueMes_AddSameNameRecordedPoint,
                    MessageBoxIcon.Question);
                // Any answer other than Yes, such as No or closing the box, cancels the record.
                if (DialogResult.Yes != ret) // if no or cancel
                {
                    return false;   // no - end of function
                }
                return true;
            }

            return true;
        }
        /// <summary>
        /// モジュールに記録する
        /// </summary>
        /// <returns></returns>
        private bool RecordModule()
        {
            // Everything after the database write depends on its success. On failure nothing is
            // stacked, saved or logged, and the method returns false.
            if (this.RecordToDB())
            {
                // アンテナ高を記録
                this.comboBox_HT.WriteStack();

                //フォームが読込まれた時点で、点ID(点名)を入力している場合は、最後に入力されたターゲット高に修正できない。
                //(Form_DefaultBasicの読込み時にレジストリからターゲット高を取得するから)
                //なのでターゲット高を変更したとき保存しておく
                TargetSetReg.WriteCurrent(this.comboBox_HT.Data);


                #region 記録されたログを出力
                this.LogWrite();
                #endregion

                // Puts the caret at the start of the name with no selection.
                this.comboBox_Name.Select(0, 0);

                return true;
            }
            return false;
        }

        private void LogWrite()
        {
            // Nothing is logged when no log writer exists. The offset branch needs both OffsetData
            // and an Offset record type; otherwise a base-point record is logged.
            if (null != this.DataCenter.LogWriter)
            {
                LogRecord recordLog = new LogRecord(this.DataCenter.LogWriter,
                    this.DataCenter.CurrentStation); // ログ書込みオブジェクト

                // オフセット計算時
                if (null != m_Data.OffsetData && SurveyBasicData.RecordType.Offset == m_Data.DataType)
                {
                    // SurveyOffsetData.OffsetLog logs only when its MeasureOK is set, and then
                    // resets the observation's offset type to None.
                    m_Data.OffsetData.OffsetLog(this.TSRawData);
                    // 生データログはoffsetlog内部で処理
                }
                else
                {
                    //基準点記録ログを出力
                    recordLog.LogFobsBase(
                        this.TSRawData.PointName, this.TSRawData);
                }
            }

        }

        /// <summary>
        /// CancelボタンClick
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing is the whole cancel action, and nothing is recorded.
                this.Close();
            }
            #region 例外処理
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            #endregion
        }

        /// <summary>
        /// データベースに記録（非表示）
        /// </summary>
        /// <param name="note"></param>
        public new void RecordToDB_UnVisible(string note)
        {
            // Declared with new, so this runs only when called through this type. It records, logs
            // and raises RecordClick, but skips the name checks, target-height saving and
            // navigation that the OK path does.
            base.RecordToDB_UnVisible(note);

            // ログを記録
            this.LogWrite();

            // 記録終了イベントを呼び出す
            if (this.RecordClick != null)
            {
                this.RecordClick(this, EventArgs.Empty);
            }

            this.comboBox_Name.Select(0, 0);
        }
        #endregion
    }
}
