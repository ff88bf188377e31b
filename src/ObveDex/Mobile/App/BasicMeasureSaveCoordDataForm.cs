/*
 * Lets the user attach a name, code and note to a coordinate computed elsewhere, then stores it as
 * a basic-measure point in the database and, optionally, in the log. Callers fill the form through
 * SetCoordinate and TSRawData before recording. Pressing OK on either face runs RecordToDB, which
 * builds a SurveyCoordinate from the base form's Coordinate and the entered attributes, validates
 * it and resolves name clashes. It then adds or overwrites the point, raises RecordClicked and
 * moves to PageRecNext when that is set. A second path, CheckSameNameOverWrite followed by
 * RecordToDB_UnVisible, checks and records without the user pressing OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;
namespace ObveDex.Mobile.App
{
    public sealed class BasicMeasureSaveCoordDataForm : BaseInputCoordinateForm
    {
        /// <summary>保存ボタンが押されたことを通知します</summary>
        public event EventHandler RecordClicked;

        /// <summary>
        /// Source of DataCenter, PointNameData, OffsetData, DataType and BasicMeasureForm; only the
        /// public constructor sets it, so the parameterless constructor leaves it null.
        /// </summary>
        private SurveyBasicData m_Data;
        /// <summary>
        /// Page shown after a successful OK record; null keeps the user on this form.
        /// </summary>
        private BaseFormPageManage m_PageRecNext = null;
        /// <summary>
        /// Raw observation for the point; it must be set before any record, because both record
        /// paths read it and overwrite its PointName and PointCode.
        /// </summary>
        private TSRawData m_TSRawData;
        /// <summary>
        /// Starts true, so logging happens unless a caller turns it off.
        /// </summary>
        private bool m_RecordLog = true;

        #region フォーム コードリストに追加されたコントロールは Dispose します。

        private System.ComponentModel.IContainer components;
        private BaseButtonLap button_Record;

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private BasicMeasureSaveCoordDataForm()
        {
            // この呼び出しはデザイナで必要です。
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BasicMeasureSaveCoordDataForm(SurveyBasicData instance)
        {
            // この呼び出しはデザイナで必要です。
            InitializeComponent();
            // Makes button_Record refer to the base form's ButtonOK.
            SetButtonInstance();

            // インスタンスを設定
            this.DataCenter = instance.DataCenter;

            // 器差等クラスのインスタンス
            m_Data = instance;

            // このフォームの表示モードを決める
            base.ButtonOKType = ButtonOKType.Record;
        }

        #region パブリックメソッド

        /// <summary>
        /// 次ページ遷移引継ぎデータの設定(リングフォームに渡す)
        /// </summary>
        public BaseFormPageManage PageRecNext
        {
            get
            {
                return m_PageRecNext;
            }
            set
            {
                m_PageRecNext = value;
            }
        }

        /// <summary>
        /// 座標名取得
        /// </summary>
        public string PointName
        {
            get
            {
                // Reads the name combo's current text, so it shows what is typed now, not
                // necessarily what was recorded.
                return this.comboBox_Name.Text;
            }
        }

        /// <summary>
        /// TS生データ
        /// </summary>
        public TSRawData TSRawData
        {
            get
            {
                return m_TSRawData;
            }
            set
            {
                m_TSRawData = value;
            }
        }

        /// <summary>
        /// ログファイル記録するか？ ログ編集で使う
        /// </summary>
        public bool RecordLog
        {
            get
            {
                return m_RecordLog;
            }
            set
            {
                m_RecordLog = value;
            }
        }
        #endregion

        #region イベント処理 overrides

        /// <summary>
        /// キャンセルボタンクリック(×ボタンでフォームを閉じた時も呼び出されます)
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }

        /// <summary>
        /// OKボタンクリック
        /// </summary>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // A false result means validation failed or a name clash was refused; then no
                // event is raised and the page does not change.
                if (RecordToDB())
                {
                    // フォーカスイベントを発生させない
                    this.comboBox_Name.Select(0, 0);

                    // 登録完了を通知
                    if (RecordClicked != null)
                    {
                        // Raised before the page move, so handlers run while this form is still
                        // the current page.
                        RecordClicked(this, EventArgs.Empty);
                    }

                    //次ページ(リングフォーム)に遷移
                    if (m_PageRecNext != null)
                    {
                        this.MoveToThePage(m_PageRecNext);
                    }

                }
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }
        #endregion

        /// <summary>
        /// 座標登録処理(DB登録,テキストログ登録)
        /// </summary>
        private bool RecordToDB()
        {
            // Copies the name, code and note combos plus TSRawData.PointType into PointNameData; a
            // null TSRawData fails here, before anything is written.
            m_Data.PointNameData.SetData(comboBox_Name, comboBox_Code, comboBox_Note, this.TSRawData.PointType);
            SurveyCoordinate coordinate = GetCoordinate(m_Data.PointNameData);

            // An invalid coordinate stops the record before any name check, so no name warning is
            // shown in that case.
            if (!CheckInputCoordData(coordinate.Coordinate))
            {
                return false;
            }

            //座標存在チェック
            PointNameStatus status = CheckSameNameOverWriteEx(ref coordinate);
            // ExsitSamePointName returns without writing, OverWrite replaces the stored point and
            // UniquePointName adds a new one.
            switch (status)
            {
                case PointNameStatus.ExsitSamePointName:
                    return false;
                case PointNameStatus.OverWrite:
                    // 上書き
                    AddToDB(coordinate, m_Data.PointNameData, true);
                    break;
                case PointNameStatus.UniquePointName:
                    // 新規
                    AddToDB(coordinate, m_Data.PointNameData, false);
                    break;
            }

            // Name and note history is saved only after the write, so a refused or invalid entry
            // is not added; the code combo's history is not written here.
            comboBox_Name.WriteStack();
            comboBox_Note.WriteStack();
            return true;
        }

        private PointNameStatus CheckSameNameOverWriteEx(ref SurveyCoordinate coordinate)
        {
            // The stored-point check runs first; the station comparison runs only when that check
            // reports a unique name, so an overwrite decision is never replaced by it.
            PointNameStatus status = CheckSameNameOverWrite(ref coordinate);
            if (status == PointNameStatus.UniquePointName)
            {
                // 現Stationとのチェック
                status = CheckSameNameOverWriteStation(m_Data.DataCenter, coordinate);
            }
            return status;
        }

        /// <summary>
        /// 座標保存処理(データベース、ログファイル)
        /// </summary>
        /// <param name="coordinate">座標データ</param>
        /// <param name="data">入力された属性情報</param>
        /// <param name="mode">上書きソフトキー押し後か？</param>
        private void AddToDB(SurveyCoordinate coordinate, BaseData.PTData data, bool mode)
        {
            //TSRawDataに点名、点コードの代入
            this.TSRawData.PointName = data.PointName;
            // Copying the entered name and code into the raw data keeps the raw record and the
            // coordinate under the same name.
            this.TSRawData.PointCode = data.Code;

            // mode false adds a new coordinate, passing false as the last argument; mode true
            // overwrites the stored basic-measure point.
            if (!mode)
            {
                BasicMeasureControl.AddToDB_NewCoordData(
                    this.DataCenter,
                    coordinate,
                    this.TSRawData,
                    data.Note,
                    false);

            }
            else
            {
                BasicMeasureControl.OverwriteToDB_BasicMeasurePnt(
                    this.DataCenter,
                    coordinate,
                    this.TSRawData,
                    data.Note);
            }

            // Logging needs both a log writer and RecordLog. The database write above happens
            // either way.
            if (this.DataCenter.LogWriter != null && RecordLog == true)
            {
                //　座標表示ログ
                LogRecord log = new LogRecord(this.DataCenter.LogWriter, this.DataCenter.CurrentStation);
                // For offset records the offset data writes its own log from the raw data; every
                // other record logs the raw observation and then the coordinate.
                if (m_Data.OffsetData != null && m_Data.DataType == SurveyBasicData.RecordType.Offset)
                {
                    m_Data.OffsetData.OffsetLog(this.TSRawData);
                }
                else
                {
                    log.LogFobsBase(this.TSRawData.PointName, this.TSRawData);
                    CoordinateLog(this.DataCenter, coordinate);
                }
            }
            // Shown after every save, whether or not a log entry was written.
            MesBoxTimerFormEx.ShowRecordedMessage();
        }

        /// <summary>
        /// Writes one coordinate log block between LogStart with tag L85 and LogEnd, with an empty
        /// mark; a null DataCenter skips it entirely.
        /// </summary>
        private static void CoordinateLog(DataCenter instance, SurveyCoordinate coord)
        {
            if (instance == null)
                return;

            LogRecord log = new LogRecord(instance.LogWriter, instance.CurrentStation);
            string mark = string.Empty;
            log.LogStart(TagNo.L85);
            log.LogOutDbCoord(coord, mark);
            log.LogEnd();
        }

        /// <summary>
        /// 座標データを取得
        /// </summary>
        /// <param name="data">入力データクラス</param>
        private SurveyCoordinate GetCoordinate(BaseData.PTData data)
        {
            // Takes X, Y and Z from the base form's Coordinate, so callers must have set that
            // before recording.
            return GetCoordinate(base.Coordinate, data);
        }

        /// <summary>
        /// 座標データを取得
        /// </summary>
        /// <param name="coord">座標</param>
        /// <param name="data">入力データクラス</param>
        private static SurveyCoordinate GetCoordinate(Coordinate coord,
            BaseData.PTData data)
        {
            SurveyCoordinate coordinate = new SurveyCoordinate();

            //座標種類の設定
            coordinate.DataSource = SurveyCoordinate.DataSourceT.Measure;
            // Example: a PointType equal to ControlPoint stays ControlPoint; any other value,
            // known or not, is stored as MeasurePoint.
            int PointType = data.PointType;
            switch (PointType)
            {
                case SurveyCoordinate.PointType.ControlPoint:
                    coordinate.Type = SurveyCoordinate.PointType.ControlPoint;
                    break;
                default:
                    coordinate.Type = SurveyCoordinate.PointType.MeasurePoint;
                    break;
            }
            // Every coordinate built here is marked as measured data recorded by the basic-measure
            // function.
            coordinate.RecordedFunction = SurveyCoordinate.RecordedFunctionT.BasicMeasure;

            //X,Y,Zのセット
            coordinate.Coordinate = coord;

            //点名、コード、注記の設定
            coordinate.PointName = data.PointName;
            coordinate.PointCode = data.Code;
            coordinate.Note = data.Note;

            return coordinate;
        }

        /// <summary>
        /// Load時の処理
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                // The base load runs first; N, E and Z are then made read-only, so the user can
                // edit attributes but not the computed values.
                base.OnPageLoad();

                this.comboBox_N.ReadOnly = true;
                this.comboBox_E.ReadOnly = true;
                this.comboBox_Z.ReadOnly = true;
            }
            catch (Exception e)
            {
                ExceptionMessage.Show(e);
            }
        }

        /// <summary>
        /// 英字点名オンまたは不可視で記録があるため、坐標値を設定する
        /// </summary>
        /// <param name="pointName">記録される点名</param>
        /// <param name="coord">算出結果</param>
        public void SetCoordinate(string pointName, Coordinate coord)
        {
            //スタックよみとる
            this.comboBox_Name.ReadStack("InputPointName", "1");

            // An empty pointName keeps the name just restored from the stack under the fixed key
            // InputPointName; any other value replaces it.
            if (pointName != string.Empty)
            {
                comboBox_Name.Text = pointName;
            }

            // The coordinate is written after the name, so these fields show the passed result
            // whatever name was chosen.
            this.comboBox_N.Data = coord.N;
            this.comboBox_E.Data = coord.E;
            this.comboBox_Z.Data = coord.Z;

            // Focus goes to the name, the only field the user is meant to fill next.
            this.comboBox_Name.Focus();
        }

        /// <summary>
        /// 英字点名オンまたは不可視で記録があるため、坐標値を設定する
        /// </summary>
        /// <param name="pointName">記録される点名</param>
        /// <param name="coord">算出結果</param>
        /// <param name="stackPath">スタックファイルのパス</param>
        public void SetCoordinate(string pointName, Coordinate coord, string stackPath)
        {
            //スタックよみとる
            this.comboBox_Name.ReadStack(stackPath, "1");

            // Same flow as the other overload, except that the name history is read from stackPath
            // instead of the fixed key.
            if (pointName != string.Empty)
            {
                comboBox_Name.Text = pointName;
            }

            this.comboBox_N.Data = coord.N;
            this.comboBox_E.Data = coord.E;
            this.comboBox_Z.Data = coord.Z;

            this.comboBox_Name.Focus();
        }

        /// <summary>
        /// 英字点名オンまたは不可視で記録があるため、既存点チェック
        /// </summary>
        /// <param name="data"></param>
        /// <param name="cdID"></param>
        /// <returns></returns>
        public PointNameStatus CheckSameNameOverWrite(BaseData.PTData data, ref int cdID)
        {
            PointNameStatus status;
            // Runs the same two-stage name check as the OK path, using the base form's coordinate
            // and the given attributes, so warnings can appear here.
            SurveyCoordinate coordinate = GetCoordinate(data);
            status = CheckSameNameOverWriteEx(ref coordinate);
            // The coordinate goes to the check by ref, and its CoordID is copied out only on
            // OverWrite; any other status leaves cdID as passed in.
            if (status == PointNameStatus.OverWrite)
            {
                cdID = coordinate.CoordID;
            }
            return status;
        }

        /// <summary>
        /// 英字点名オンまたは不可視で記録があるため、記録を行う
        /// </summary>
        /// <param name="data">属性情報</param>
        /// <param name="cdID">坐標ID</param>
        /// <param name="mode">上書きか</param>
        public void RecordToDB_UnVisible(BaseData.PTData data, int cdID, bool mode)
        {
            // This path skips coordinate validation and the name check, so mode and cdID must come
            // from the caller, as returned by CheckSameNameOverWrite.
            SurveyCoordinate coordinate = GetCoordinate(data);
            if (mode)
            {
                // For an overwrite the earlier ID selects the stored point to replace; for a new
                // point the ID is ignored.
                coordinate.CoordID = cdID;
            }

            AddToDB(coordinate, data, mode);

            if (RecordClicked != null)
            {
                RecordClicked(this, EventArgs.Empty);
            }
            // Name history is written only while the basic measure form exists and is visible;
            // this path never writes the note history.
            if (m_Data.BasicMeasureForm != null && m_Data.BasicMeasureForm.Visible)
            {
                this.comboBox_Name.WriteStack();
            }

            // Clears the name selection, as the OK path does after a record.
            this.comboBox_Name.Select(0, 0);
        }

        /// <summary>
        /// 現測器局と一致するか確認する
        /// </summary>
        public static PointNameStatus CheckSameNameOverWriteStation(DataCenter instance,
            SurveyCoordinate coordinate)
        {
            //現Stationとのチェック
            if (instance.CurrentStation.InstrumentName == coordinate.PointName)
            {
                // Uses exact string equality with the current station's instrument name; a match
                // shows a warning and refuses the name.
                MesBox.Show(Resources.WarMes_RecordSameName, MessageBoxIcon.Warning);
                return PointNameStatus.ExsitSamePointName;
            }
            return PointNameStatus.UniquePointName;
        }

        /// <summary>
        /// 後始末を実行
        /// </summary>
        /// <param name="disposing">マネージリソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on explicit disposal, then lets the base class
            // release its own resources.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BasicMeasureSaveCoordDataForm));
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Name
            // 
            resources.ApplyResources(this.label_Name, "label_Name");
            this.label_Name.BackColor = System.Drawing.Color.White;
            // 
            // label_CoordN
            // 
            resources.ApplyResources(this.label_CoordN, "label_CoordN");
            this.label_CoordN.BackColor = System.Drawing.Color.White;
            // 
            // label_CoordE
            // 
            resources.ApplyResources(this.label_CoordE, "label_CoordE");
            this.label_CoordE.BackColor = System.Drawing.Color.White;
            // 
            // label_CoordZ
            // 
            resources.ApplyResources(this.label_CoordZ, "label_CoordZ");
            this.label_CoordZ.BackColor = System.Drawing.Color.White;
            // 
            // comboBox_Name
            // 
            resources.ApplyResources(this.comboBox_Name, "comboBox_Name");
            // 
            // comboBox_N
            // 
            resources.ApplyResources(this.comboBox_N, "comboBox_N");
            // 
            // comboBox_E
            // 
            resources.ApplyResources(this.comboBox_E, "comboBox_E");
            // 
            // comboBox_Z
            // 
            resources.ApplyResources(this.comboBox_Z, "comboBox_Z");
            // 
            // label_Code
            // 
            resources.ApplyResources(this.label_Code, "label_Code");
            this.label_Code.BackColor = System.Drawing.Color.White;
            // 
            // label_Note
            // 
            resources.ApplyResources(this.label_Note, "label_Note");
            this.label_Note.BackColor = System.Drawing.Color.White;
            // 
            // label_Class
            // 
            resources.ApplyResources(this.label_Class, "label_Class");
            this.label_Class.BackColor = System.Drawing.Color.White;
            // 
            // comboBox_Note
            // 
            resources.ApplyResources(this.comboBox_Note, "comboBox_Note");
            // 
            // comboBox_Code
            // 
            resources.ApplyResources(this.comboBox_Code, "comboBox_Code");
            // 
            // button_CodeList
            // 
            resources.ApplyResources(this.button_CodeList, "button_CodeList");
            // 
            // comboBox_Class
            // 
            resources.ApplyResources(this.comboBox_Class, "comboBox_Class");
            // 
            // pictureBox_Mes
            // 
            resources.ApplyResources(this.pictureBox_Mes, "pictureBox_Mes");
            // 
            // textBox_Mes
            // 
            resources.ApplyResources(this.textBox_Mes, "textBox_Mes");
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            this.button_First.Click += new System.EventHandler(this.form_ButtonOK_Click);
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
            // BasicMeasureSaveCoordDataForm
            // 
            this.ActiveControl = this.comboBox_Name;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "surv_collect_msr";
            this.Name = "BasicMeasureSaveCoordDataForm";
            this.SIPEntType = ObveDex.Mobile.UIParts.SIPEntType.MoveNextControl;
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.Face2ButtonOKClick += new System.EventHandler(this.form_Face2ButtonOK_Click);
            this.Face2ButtonF1Click += new System.EventHandler(this.form_Face2ButtonF1_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void SetButtonInstance()
        {
            this.button_Record = this.ButtonOK;
        }

        /// <summary>
        /// The face-2 OK button records exactly as the face-1 OK button does.
        /// </summary>
        private void form_Face2ButtonOK_Click(object sender, EventArgs e)
        {
            this.Event_ButtonOK_Click(sender, e);
        }

        /// <summary>
        /// Face-2 F1 acts as cancel and closes the form.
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

        /// <summary>
        /// フォーカス設定
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                base.OnActivated();
                // Redraws the face-2 display from the current raw data each time the form is
                // activated; any exception is shown to the user, not thrown.
                base.DrawFace2(this.TSRawData);
            }
            catch (Exception e)
            {
                ExceptionMessage.Show(e);
            }
        }
    }
}
