/*
 * Records a measured point on a form-control record page, then picks the next step: return to the
 * user-input page, return to the input page, or stay open so the same coordinate can be recorded
 * on a neighbouring cross section at the same cumulative distance (a wide section line).
 * OnPageLoad fills the name, code and note boxes from stored stacks. It also collects points in
 * the current cross section that share the current coordinate under another code, and keeps copies
 * of the measure point and raw data. The OK handler validates and records, then runs either the
 * wide-section pass or a record of each duplicate under a suffixed name. The wide-section pass
 * keeps its state in m_wCheck, m_xIdx, m_xSec and the backup fields, and the saved section and
 * index are put back on the following OK or on Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    #region Program
    /// <summary>
    /// Record page built on BaseRecordForm; m_Data holds the same FormCtrlData object that the data
    /// constructor passes to the base constructor.
    /// </summary>
    public class FormCtrlRecordForm : BaseRecordForm
    {
        /// <summary>
        /// Gives button_First the configuration role, so SetEnabledSetupButton can show or hide it
        /// through button_CtrlConf.
        /// </summary>
        private void SetButtonInstance()
        {
            this.button_CtrlConf = button_First;
        }
        #region event methodの設定
        // BaseFormPageManage.ButtonCancelClick プロパティ
        // Cancelボタンがクリックされたときに発生するイベントハンドラ
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            // These three handlers only forward to the Event_ methods; InitializeComponent
            // subscribes them to ButtonCancelClick, ButtonOKClick and button_First.Click.
            this.Event_ButtonCancel_Click(sender, e);
        }
        // BaseFormPageManage.ButtonOKClick プロパティ
        // OKボタンがクリックされたときに発生するイベントハンドラ
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            this.Event_ButtonOK_Click(sender, e);
        }
        // Configurationボタンがクリックされたときに発生するイベントハンドラ
        private void form_ButtonConf_Click(object sender, EventArgs e)
        {
            this.Event_ButtonCtrlConf_Click(sender, e);
        }
        #endregion

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed on an explicit Dispose, and base.Dispose runs in both
            // cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCtrlRecordForm));
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBox_Note
            // 
            resources.ApplyResources(this.comboBox_Note, "comboBox_Note");
            // 
            // comboBox_Code
            // 
            resources.ApplyResources(this.comboBox_Code, "comboBox_Code");
            // 
            // comboBox_Name
            // 
            resources.ApplyResources(this.comboBox_Name, "comboBox_Name");
            // 
            // label_Code
            // 
            this.label_Code.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Code, "label_Code");
            // 
            // label_Note
            // 
            this.label_Note.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Note, "label_Note");
            // 
            // label_Name
            // 
            this.label_Name.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Name, "label_Name");
            // 
            // listView_Detail
            // 
            resources.ApplyResources(this.listView_Detail, "listView_Detail");
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            this.button_First.Click += new System.EventHandler(this.form_ButtonConf_Click);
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
            // FormCtrlRecordForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Name = "FormCtrlRecordForm";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion

        /// <summary>
        /// 重複コード一覧
        /// </summary>
        private List<ComposedPoint> m_SamePntList = new List<ComposedPoint>();

        // ワイドセクションラインチェック時の一時保管データ
        private TSRawData m_tsData = new TSRawData();
        /// <summary>
        /// m_ComRef and m_ComPnt hold the reference point and current composed point saved by
        /// WXecDataBackup; FindSameCoord searches the neighbouring section for m_ComPnt's
        /// coordinate.
        /// </summary>
        private ComposedPointEx m_ComRef = new ComposedPointEx();
        private ComposedPointEx m_ComPnt = new ComposedPointEx();
        /// <summary>
        /// m_xSec and m_xIdx hold the section and index in effect before the wide-section pass;
        /// WXecDataRestore writes them back.
        /// </summary>
        private XSection m_xSec = new XSection();
        private int m_xIdx;
        /// <summary>
        /// True while the page shows the wide-section point; it blocks a second backup and a second
        /// wide-section or duplicate pass.
        /// </summary>
        private bool m_wCheck;

        // モジュールデータ
        private FormCtrlData m_Data;

        // リピート測定用の保管データ
        private FormControlMeasurePoint m_MsrPntSave;
        /// <summary>
        /// Taken in OnPageLoad together with m_MsrPntSave; RecordSamePnt builds each duplicate's
        /// data from these two.
        /// </summary>
        private TSRawData m_TSRawDataSave;
        /// <summary>
        /// Name of the point last written by Record, read before any increment; RecordSamePnt uses
        /// it as the base for suffixes.
        /// </summary>
        private string m_RecordedPointName = string.Empty;

        // 設定ページ
        private FormCtrlConfForm m_FormCtrlConf;

        /// <summary>
        /// Alias of button_First set by SetButtonInstance.
        /// </summary>
        private BaseButton button_CtrlConf;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FormCtrlRecordForm()
        {
            // This constructor neither calls SetButtonInstance nor assigns m_Data, so
            // button_CtrlConf and m_Data stay null.
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">FormCtrlData</param>
        public FormCtrlRecordForm(FormCtrlData data)
            : base(data)
        {
            // InitializeComponent runs first so the designer setup of the buttons and list view is
            // done before they are referenced below.
            InitializeComponent();

            //リファレンスの初期化
            SetButtonInstance();

            m_Data = data;

            // ［測点一覧］の初期化
            base.Data.ViewData.InitListView(this.listView_Detail);
        }
        /// <summary> [OK] 押下 </summary>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            // Flow: validate, back up data for the wide-section case, write input with SetData,
            // record, then close or stay open depending on the section type and the wide-section
            // check.
            try
            {
                // データのエラーチェック
                if (!base.CheckInputData())
                {
                    return;
                }
                // 直前の確認
                if (!base.Data.CheckDiffernce())
                {
                    return;
                }
                // ワイドセクションライン追加のときは、データを保持しておく
                if (base.Data.TypeXSection != RecordModuleData.FormCtrlXSectionType.User)
                {
                    // Runs before SetData and Record so the backup holds the point and raw data of
                    // the measurement being recorded now.
                    WXecDataBackup();
                }

                // 出力データのセット
                base.SetData();
                FormCtrlRecordStatus resultID = FormCtrlRecordStatus.OK;

                // The overwrite prompt is enabled for this first record; a failed or cancelled
                // record returns here and leaves the page open.
                if (!Record(ref resultID, true))
                {
                    return;
                }
                base.Data.DrawFlag = false;// 再描画させない
                base.Data.Recorded = true;

                // 縦横断入力時
                if (base.Data.TypeXSection == RecordModuleData.FormCtrlXSectionType.User)
                {
                    // For user cross-section input the page closes to the UserInput page right
                    // after the record; no wide-section or duplicate handling is done.
                    base.Close(this.m_Data.GetPageInstance(FormCtrlPage.UserInput));
                    return;
                }

                // ワイドセクションラインチェック
                if (resultID == FormCtrlRecordStatus.OK)
                {
                    // When m_wCheck is already true, this OK is recording the wide-section point,
                    // so the wide-section search and the duplicate records are skipped.
                    if (m_wCheck == false)
                    {
                        if (IsExistWXSection)
                        {
                            // A true result means the neighbouring section is now loaded;
                            // returning keeps the page open so the user can record the same
                            // coordinate a second time.
                            if (WXsecProc())
                            {
                                return;
                            }
                        }
                        // リピート測定 
                        if (this.m_SamePntList.Count > 0)
                        {
                            // Duplicate records only run when no wide-section pass took place on
                            // this OK.
                            RecordSamePnt();
                        }
                    }
                }
                // ワイドセクションライン追加のデータ再セット
                if (m_wCheck)
                {
                    // Puts the original section and index back after the wide-section point has
                    // been recorded, before closing to the Input page.
                    WXecDataRestore();
                }
                base.Close(this.m_Data.GetPageInstance(FormCtrlPage.Input));
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }
        /// <summary>
        /// 記録処理
        /// </summary>
        /// <param name="status">記録結果</param>
        /// <param name="message">オーバーワイトメッセージの表示切替フラグ 【true：する】【false：しない】</param>
        /// <returns>true : 記録成功 / false : 記録失敗</returns>
        private bool Record(ref FormCtrlRecordStatus status, bool message)
        {
            // データ記録時のログ
            base.Data.WriteToLog();

            // Both failure and cancel return false; callers can tell them apart through status,
            // which RecordSamePnt uses to stop retrying on Cancel.
            if (!base.RecordMeasurePoint(ref status, message))
            {
                return false;
            }
            // 記録中断のとき
            if (status == FormCtrlRecordStatus.Cancel)
            {
                return false;
            }
            // スタックを記録する
            base.WriteStack();
            // Read before PointNameIncrement, so this is the name just recorded; with
            // SurveyRecord, "P10" is stored here while the coordinate moves on to the incremented
            // name.
            m_RecordedPointName = base.Data.FormControlMeasurePoint.SurveyCoordinate.PointName;
            // ボタン機能別の処理
            if (base.Data.WorkerType == FormControlMeasurePoint.MeasureSectionType.SurveyRecord)
            {
                // 測設記録のみ ポイント名をインクリメントする
                PointNameIncrement();
            }

            // リストを新規に描画するために更新
            base.Data.UpdateDataList();
            return true;
        }
        /// <summary>
        /// ポイント名をメモリインクリメントする
        /// </summary>
        private void PointNameIncrement()
        {
            // The incremented name is written back into the same SurveyCoordinate, so the next
            // record on this page starts from it.
            string pName = base.Data.FormControlMeasurePoint.SurveyCoordinate.PointName;
            pName = PointNameUtility.IncrementPointName(pName);
            base.Data.FormControlMeasurePoint.SurveyCoordinate.PointName = pName;

        }
        /// <summary>
        /// 重複コードが表示されたものを記録
        /// </summary>
        private void RecordSamePnt()
        {
            // Captured once; each successful Record in the loop overwrites m_RecordedPointName,
            // but every suffix is still built on the first recorded name.
            string pName = m_RecordedPointName;
            int j = 1;
            for (int i = 0; i < m_SamePntList.Count; i++)
            {
                // Each duplicate is built from the page-load copies of the measure point and raw
                // data with its own code set, so values left by the previous duplicate's record
                // are not used.
                base.Data.ComposedPoint.SetComposedPoint(m_SamePntList[i]);
                base.Data.FormControlMeasurePoint = new FormControlMeasurePoint(m_MsrPntSave);
                base.Data.FormControlMeasurePoint.TargetPointCode = m_SamePntList[i].Code;
                base.Data.ViewData.Code = m_SamePntList[i].Code;
                m_Data.TSRawData = new TSRawData(m_TSRawDataSave);
                FormCtrlRecordStatus state;
                // Record returns false when it fails or is cancelled. The loop then retries a
                // failed duplicate with the next suffix. With base name "P10", the first duplicate
                // tries "P10-1", and if that fails it tries "P10-2", and so on. The counter j is
                // shared across duplicates, so a suffix is never reused within one call. The loop
                // stops when Record succeeds, is cancelled, or has failed TotalCount times.
                int tries = 0;
                do
                {
                    base.Data.FormControlMeasurePoint.SurveyCoordinate.PointName = pName + "-" + j.ToString();
                    j++;
                    // status is reset to OK before each attempt so a value left from the previous
                    // attempt does not decide the loop condition.
                    state = FormCtrlRecordStatus.OK;
                } while (!Record(ref state, false) && state != FormCtrlRecordStatus.Cancel && ++tries < TotalCount);
            }
        }
        /// <summary>
        /// WXecDataのバックアップ処理
        /// </summary>
        private void WXecDataBackup()
        {
            // Skipped while m_wCheck is true, so the second OK of a wide-section pass does not
            // replace the backup of the first point.
            if (m_wCheck == false)
            {
                // With a current composed point the data is saved; without one the previous backup
                // is written back into base.Data instead.
                if (base.Data.ComposedPoint.GetComposedPoint() != null)
                {
                    m_tsData.Copy(base.Data.TSRawData);
                    // Cleared first so a point without a reference does not keep the previous
                    // point's reference in m_ComRef.
                    m_ComRef.Empty();

                    if (base.Data.ComposedPointRef.Code != string.Empty)
                    {
                        m_ComRef.SetComposedPoint(base.Data.ComposedPointRef.GetComposedPoint());
                    }
                    m_ComPnt.SetComposedPoint(base.Data.ComposedPoint.GetComposedPoint());
                }
                else
                {
                    base.Data.TSRawData.Copy(m_tsData);

                    if (m_ComRef.Code != string.Empty)
                    {
                        base.Data.ComposedPointRef.SetComposedPoint(m_ComRef.GetComposedPoint());
                    }
                    base.Data.ComposedPoint.SetComposedPoint(m_ComPnt.GetComposedPoint());
                }
            }
        }
        /// <summary>
        /// WXecDataのリストア処理
        /// </summary>
        private void WXecDataRestore()
        {
            // Undoes the section switch made by FindSameCoord and clears m_wCheck so the next OK
            // behaves normally again.
            base.Data.XsectionIndex = m_xIdx;
            base.Data.XSection = m_xSec;
            m_wCheck = false;
        }
        /// <summary>
        /// ワイドセクション処理
        /// </summary>
        private bool WXsecProc()
        {
            // Saved before FindSameCoord may replace XsectionIndex and XSection, and written back
            // by WXecDataRestore on the next OK or on Cancel.
            m_xIdx = base.Data.XsectionIndex;
            m_xSec = base.Data.XSection;

            // False here covers every case FindSameCoord rejects: no neighbouring section, no
            // matching coordinate, an unmeasured control point, or the user declining.
            if (FindSameCoord() == false)
            {
                return false;
            }
            m_wCheck = true;
            // Raw data and reference point go back to the backup so the second record of this
            // coordinate uses the same measurement as the first.
            base.Data.TSRawData.Copy(m_tsData);
            if (m_ComRef.Code != string.Empty)
            {
                base.Data.ComposedPointRef.SetComposedPoint(m_ComRef.GetComposedPoint());
            }
            // ComposedPoint is now the matching point on the neighbouring section, set in
            // FindSameCoord.
            base.Data.FormControlMeasurePoint.TargetPointCode = base.Data.ComposedPoint.Code;
            // 記録データの取得
            m_Data.SetFormControlMeasurePoint();
            // ［測点一覧］の初期化 ワイドセクションラインの計測点リストを表示
            base.Data.ViewData.AddList(base.Data, this.listView_Detail);

            // スタックデータを読込む
            ReadStack();
            // 同一推定値が見つかった時、再計測をサポートする。
            SetReMeasuredPointName();

            //設定ボタンの有効・無効切り替え
            SetEnabledSetupButton();
            // Tells the OK handler to return without closing the page.
            return true;
        }

        /// <summary>Ｗセクションラインか</summary>
        private bool IsExistWXSection
        {
            get
            {
                // With cumulative distances [0, 20, 20, 40] and index 1, the next section also has
                // 20, so this returns true; at index 3 both neighbours differ and it returns
                // false.
                Distance dist_index = GetCumulativeDist(base.Data.XsectionIndex);
                Distance dist_prev = GetCumulativeDist(base.Data.XsectionIndex - 1);
                Distance dist_next = GetCumulativeDist(base.Data.XsectionIndex + 1);

                //先行、前後の展開距離チェックにより、ワイドセクションラインの確認をする
                if (RoundCalc.Compare(dist_index, dist_prev) == 0) { return true; }
                if (RoundCalc.Compare(dist_index, dist_next) == 0) { return true; }
                return false;
            }
        }

        /// <summary>Ｗセクションラインのインデクス</summary>
        private int IndexWXSection
        {
            get
            {
                // The previous section wins when both neighbours match: with [20, 20, 20] and
                // index 1, this returns 0.
                Distance dist_index = GetCumulativeDist(base.Data.XsectionIndex);
                Distance dist_prev = GetCumulativeDist(base.Data.XsectionIndex - 1);
                Distance dist_next = GetCumulativeDist(base.Data.XsectionIndex + 1);

                // 先行のインデックス
                if (RoundCalc.Compare(dist_index, dist_prev) == 0)
                {
                    return base.Data.XsectionIndex - 1;
                }
                // 後のインデックス
                if (RoundCalc.Compare(dist_index, dist_next) == 0)
                {
                    return base.Data.XsectionIndex + 1;
                }
                // -1 makes FindSameCoord find no section and return false.
                return -1;
            }
        }

        /// <summary>
        /// 対象の横断の展開距離
        /// </summary>
        /// <param name="index">横断面リストのインデックス</param>
        /// <returns>展開距離</returns>
        private Distance GetCumulativeDist(int index)
        {
            // Indexes outside the list, such as -1 for the first section, give Distance.DataEmpty
            // instead of throwing.
            Distance dist = Distance.DataEmpty;

            if (0 <= index && index < base.Data.XSectionList.Count)
            {
                dist = base.Data.XSectionList[index].CumulativDist;
            }
            return dist;
        }
        /// <summary>
        /// 同一座標を持つ測点を持つ断面を探す
        /// </summary>
        private bool FindSameCoord()
        {
            // ワイドセクションラインのインデックスを求める。
            int idx = IndexWXSection;

            XSection section = null;
            // The bounds check also rejects the -1 returned by IndexWXSection when no neighbour
            // matches.
            if (0 <= idx && idx < base.Data.XSectionList.Count)
            {
                section = base.Data.XSectionList[idx];
            }
            if (section == null)
            {
                return false;
            }

            // Only the first non-null point with a matching coordinate decides the result; later
            // points are not examined.
            for (int i = 0; i < section.ComposedPoints.Count; i++)
            {
                ComposedPoint pnt = section.ComposedPoints[i];
                if (pnt == null)
                {
                    continue;
                }
                //同一の座標を検索
                if (RoundCalc.Equals(pnt.Coordinate, m_ComPnt.Coordinate))
                {
                    //現場計画書に存在するかのチェック
                    if (base.Data.TypeXSection == RecordModuleData.FormCtrlXSectionType.Control && pnt.MeasuredFormCtrl == false)
                    {
                        // For Control-type sections a point not flagged MeasuredFormCtrl ends the
                        // search with false and no prompt.
                        return false;
                    }

                    // 上書き同意を得る
                    if (MesBox.Show(Resources.Mes_OverWriteCoord, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // 設定のコピー
                        base.Data.XsectionIndex = idx;
                        // The section is loaded again by GetXSection, so its measured flags
                        // reflect the recorded points for the current worker type.
                        base.Data.XSection = GetXSection(idx);
                        base.Data.ComposedPoint.SetComposedPoint(pnt);

                        // 追加時、後に表示している断面中の座標点にマッチングする測点があれば、対応測点のポイント名を抽出する。
                        FormControlMeasurePoint measurePnt = base.Data.RecordControl.FindMeasurePointByComposedPoint(pnt, FormControlMeasurePoint.MeasureSectionType.Survey);
                        if (measurePnt != null)
                        {
                            // The point name comes from a Survey-type record of the matched point
                            // if one exists; otherwise it is cleared at 510.
                            base.Data.CoordRec.PointName = measurePnt.SurveyCoordinate.PointName;
                        }
                        else
                        {
                            base.Data.CoordRec.PointName = string.Empty;
                        }
                        return true;
                    }
                    else
                    {
                        // Declining the overwrite ends the search; the page then proceeds to close
                        // as if there were no wide section.
                        return false;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 横断面を取得
        /// </summary>
        /// <param name="index">横断面のインデックス</param>
        /// <returns>横断面</returns>
        private XSection GetXSection(int index)
        {
            // index must be valid for XSectionList; FindSameCoord only calls this with a checked
            // index.
            XSection section = XSectionControlEx.GetXSection(base.Data.DataCenter, base.Data.XSectionList[index].BuildFormID);
            List<FormControlMeasurePoint> pointlist = base.Data.RecordControl.GetRecordMeasurePointList(base.Data.WorkerType, section);
            XSectionControlEx.SetSelectedXSectionMeasuredEx(section, pointlist);

            return section;
        }

        /// <summary>[Cancel] 押下</summary>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // ワイドセクションライン追加時、データをリストアする。
                if (m_wCheck == true)
                {
                    // Without this restore, a cancelled wide-section pass would leave base.Data
                    // pointing at the neighbouring section.
                    WXecDataRestore();
                }
                base.Close();
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }
        /// <summary>Event methog of Configuaration Button's ClickEvent.</summary>
        private void Event_ButtonCtrlConf_Click(object sender, EventArgs e)
        {
            try
            {
                //再描画フラグOFF
                base.Data.DrawFlag = false;

                // DrawFlag is cleared first so the page switch does not trigger a redraw.
                MoveToTheCtrlConfPage();
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }
        /// <summary>Move To The Ctrl Conf Page.</summary>
        private void MoveToTheCtrlConfPage()
        {
            //Create New Page
            if (this.m_FormCtrlConf == null)
            {
                // The page is created once and reused, so the OK handler is attached only once.
                this.m_FormCtrlConf = new FormCtrlConfForm(this.m_Data);

                //Add Event
                this.m_FormCtrlConf.ButtonOK_Click += new EventHandler(formCtrlConf_ButtonOK_Click);
                base.Add(m_FormCtrlConf);
            }
            base.MoveToThePage(this.m_FormCtrlConf);
        }
        /// <summary>Event methog of Configuaration Form's ButtonOK_Click Event.</summary>
        private void formCtrlConf_ButtonOK_Click(object sender, EventArgs e)
        {
            // Calls the base class OnPageLoad, not this override, so ReadStack, the duplicate scan
            // and the repeat-measurement copies are not redone here.
            try
            {
                //Modulename didn't change. So, reset only controller
                base.OnPageLoad();
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }
        /// <summary>メインフォームの表示直前イベント</summary>
        protected override void OnPageLoad()
        {
            // Order matters: ReadStack sets the name first, SetReMeasuredPointName may then
            // replace it, and the copies are taken last from the data as it stands now.
            try
            {
                //親クラスの処理(必ず実行)
                base.OnPageLoad();

                // 前回記録されたスタックを呼び出す
                ReadStack();

                // 同一推定値が見つかったとき、再計測をサポートする。
                SetReMeasuredPointName();

                // 設定ボタンの有効・無効切り替え
                SetEnabledSetupButton();

                // 横断断面マルチで、既測定ポイント一覧を表示させるため、数量計算のみ行う
                if (this.m_Data.TypeSurvey == RecordModuleData.FormCtrlType.XSectArea)
                {
                    // For XSectArea surveys only the area calculation runs, so the list can show
                    // already measured points.
                    m_Data.CalcXSectArea();
                }
                // 重複するポイントを探す
                this.m_SamePntList = GetDuplicatePoint();

                // リピート測定用にデータを取っておく
                m_MsrPntSave = new FormControlMeasurePoint(this.m_Data.FormControlMeasurePoint);
                // These page-load copies are what RecordSamePnt starts every duplicate from.
                m_TSRawDataSave = new TSRawData(this.m_Data.TSRawData);
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }
        /// <summary>
        /// 前回記録されたスタックのポイント名、コード、ノートを反映させる。
        /// </summary>
        private void ReadStack()
        {
            // ポイント名
            this.comboBox_Name.ReadStack_PointName(string.Empty);
            // The most recent stacked name is selected, then stripped to its base by
            // GetPurePointName before incrementing.
            this.comboBox_Name.SelectFirstStackItem();
            string pntName = base.GetPurePointName(this.comboBox_Name.Text);
            // If no free name is found, the box keeps the stacked name.
            if (GetNextPointName(ref pntName))
            {
                comboBox_Name.Text = pntName;
            }

            // コード
            if (base.Data.TypeXSection == RecordModuleData.FormCtrlXSectionType.User)
            {
                // For user cross-section input with Height and no height type, the code box lists
                // survey points with nothing selected; every other case shows the current composed
                // point's code over the stored code stack.
                if ((this.m_Data.TypeSurvey == RecordModuleData.FormCtrlType.Height)
                    && (this.m_Data.TypeHeight == RecordModuleData.FormCtrlHeight.None))
                {
                    base.Data.SetComboBox_SvPoint(this.comboBox_Code, base.Data.ListIndexSvy);
                    comboBox_Code.SelectedIndex = -1;
                    comboBox_Code.Text = string.Empty;
                }
                else
                {
                    comboBox_Code.ReadStack("FormControl\\Code", string.Empty);
                    comboBox_Code.SelectedIndex = -1;
                    comboBox_Code.Text = base.Data.ComposedPoint.Code;
                }
            }
            else
            {
                comboBox_Code.ReadStack("FormControl\\Code", string.Empty);
                comboBox_Code.SelectedIndex = -1;
                comboBox_Code.Text = base.Data.ComposedPoint.Code;
            }

            // ノート
            comboBox_Note.ReadStack("FormControl\\Note", string.Empty);
            // The note box is filled from its stack but left blank.
            comboBox_Note.SelectedIndex = -1;
            comboBox_Note.Text = string.Empty;
        }
        /// <summary>
        /// 次に記録可能なポイント名を取得する
        /// </summary>
        /// <param name="pointName">次に記録可能なポイント名</param>
        /// <returns>true : ポイント名有効 / false : ポイント名無効</returns>
        private bool GetNextPointName(ref string pointName)
        {
            string workPoint = pointName;
            // Each attempt increments the previous unsuffixed name, and PointNameAddString is
            // applied to a copy; at most TotalCount names are tried.
            for (int i = 0; i < TotalCount; i++)
            {
                // インクリメントして記録可能かを調べる
                workPoint = PointNameUtility.IncrementPointName(workPoint);
                string incPointName = base.PointNameAddString(workPoint);
                if (PointNameIsRecordable(incPointName))
                {
                    // pointName is changed only on success; on false it keeps its input value.
                    pointName = incPointName;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 数えるポイント数
        /// </summary>
        private int TotalCount
        {
            get
            {
                //基準として最低でも10個のポイントがあると希望
                int total = 10;

                // With 5 entries in ListSS and 3 in ListUVSS the total is 18; a null list gives
                // 10.
                CoordinateControlList list = base.Data.DataCenter.CoordinateControlList;
                if (list == null)
                {
                    return total;
                }
                if (list.ListSS != null)
                {
                    total += list.ListSS.Count;
                }
                if (list.ListUVSS != null)
                {
                    total += list.ListUVSS.Count;
                }
                if (total == 0)
                {
                    total = 1;
                }
                return total;
            }
        }
        /// <summary>
        /// 現在の座標ファイルをすり抜けるポイントかを調べる
        /// </summary>
        /// <param name="pointName">次に記録可能なポイント名</param>
        /// <returns>true : ポイント有効 / false : ポイント無効</returns>
        private bool PointNameIsRecordable(string pointName)
        {
            // 制御点のみ調べれば良い
            if (base.Data.DataCenter.CoordinateControlList.ListSS != null && base.Data.DataCenter.CoordinateControlList.ListSS.Find(delegate(DbCoordinate cp)
            { return cp.PointCtrl.PointName == pointName; }) != null)
            {
                // A name is refused if any entry in ListSS or ListUVSS has exactly the same
                // PointCtrl.PointName (case-sensitive string compare).
                return false;
            }
            if (base.Data.DataCenter.CoordinateControlList.ListUVSS != null && base.Data.DataCenter.CoordinateControlList.ListUVSS.Find(delegate(DbCoordinate cp)
            { return cp.PointCtrl.PointName == pointName; }) != null)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 同一推定値が見つかったとき、再計測をサポートする。
        /// </summary>
        private void SetReMeasuredPointName()
        {
            string msrPointName = string.Empty;
            // 機能ボタンで再計測モードを分ける
            switch (base.Data.WorkerType)
            {
                // Survey uses the name of an existing 3D measurement of this point with the same
                // type; otherwise the box keeps the name from ReadStack.
                case FormControlMeasurePoint.MeasureSectionType.Survey:
                    if (FindMeasurePoint(ref msrPointName, base.Data.WorkerType))
                    {
                        comboBox_Name.Text = msrPointName;
                    }
                    break;
                // These types prefer their own measurement, then fall back to a Survey measurement
                // and use its base name with the suffix from GetDefaultPointName.
                case FormControlMeasurePoint.MeasureSectionType.FormSurvey:
                case FormControlMeasurePoint.MeasureSectionType.OpenSurvey:
                case FormControlMeasurePoint.MeasureSectionType.SignSurvey:
                    if (FindMeasurePoint(ref msrPointName, base.Data.WorkerType))
                    {
                        comboBox_Name.Text = msrPointName;
                    }
                    else
                    {
                        if (FindMeasurePoint(ref msrPointName, FormControlMeasurePoint.MeasureSectionType.Survey))
                        {
                            comboBox_Name.Text = GetDefaultPointName(msrPointName);
                        }
                    }
                    break;
                // SurveyRecord and any other type keep the name from ReadStack.
                case FormControlMeasurePoint.MeasureSectionType.SurveyRecord:
                default:
                    break;
            }
        }
        /// <summary>
        /// 測定座標を検索
        /// </summary>
        /// <param name="pointName">ポイント名</param>
        /// <returns>true：測定座標あり false：測定座標なし</returns>
        private bool FindMeasurePoint(ref string pointName, FormControlMeasurePoint.MeasureSectionType type)
        {
            ComposedPoint pnt = base.Data.ComposedPoint.GetComposedPoint();
            SurveyCoordinate sCoord = new SurveyCoordinate();
            sCoord = base.Data.ViewData.FindMeasurePoint(base.Data, pnt, type);
            // pointName is set even when the result is false, because the name is copied before
            // the 3D check.
            pointName = sCoord.PointName;
            // Only a coordinate with 3D data counts as found.
            if (sCoord.IsExist3D())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 測定点のポイント名の部分から、接尾辞、ポイントの段落を取って、インクリメントする際の基本となる部分を取り出す
        /// </summary>
        /// <param name="input">入力ポイント名</param>
        /// <returns>出力ポイント名</returns>
        private string GetDefaultPointName(string input)
        {
            string pName = string.Empty;
            // The name is reduced with PointNameRemove, then PointNameAddString adds the suffix
            // back.
            pName = base.PointNameRemove(input);
            pName = base.PointNameAddString(pName);

            return pName;
        }
        /// <summary>
        /// 設定ボタンの有効・無効切り替え
        /// </summary>
        private void SetEnabledSetupButton()
        {
            // 縦横断入力時は設定ボタン無効
            if (base.Data.TypeXSection == RecordModuleData.FormCtrlXSectionType.User)
            {
                // Visibility is toggled, not Enabled, so the button is hidden for user
                // cross-section input.
                this.button_CtrlConf.Visible = false;
            }
            else
            {
                this.button_CtrlConf.Visible = true;
            }
        }

        /// <summary>
        /// 重複して計測された点に関しては、リスト化して除外する
        /// </summary>
        private List<ComposedPoint> GetDuplicatePoint()
        {
            List<ComposedPoint> tList = new List<ComposedPoint>();

            for (int i = 0; i < base.Data.XSection.ComposedPoints.Count; i++)
            {
                // Points with the current code are skipped, so the current point itself is not
                // listed.
                if (base.Data.XSection.ComposedPoints[i].Code != base.Data.ComposedPoint.Code)
                {
                    // Uses Coordinate.Equals here, while FindSameCoord matches through
                    // RoundCalc.Equals.
                    if (base.Data.ComposedPoint.Coordinate.Equals(base.Data.XSection.ComposedPoints[i].Coordinate))
                    {
                        tList.Add(base.Data.XSection.ComposedPoints[i]);
                    }
                }
            }

            return tList;
        }

        /// <summary>
        /// メインフォームの表示直前イベント
        /// </summary>
        protected override void OnActivated()
        {
            // The point list is rebuilt on every activation, including on return from the
            // configuration page.
            try
            {
                //親クラスの処理(必ず実行)
                base.OnActivated();

                // ［測点一覧］の表示
                base.Data.ViewData.AddList(base.Data, this.listView_Detail);
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }
        /// <summary>
        /// [End] clickでメニューから抜ける
        /// </summary>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                if (base.Data.AskEndModule())
                {
                    // CloseAll runs only when AskEndModule returns true.
                    this.CloseAll(true);
                }
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }
    }
    #endregion
}
