/*
 * Drives one measurement page of a survey taken in rounds and on two instrument faces. It reacts
 * to angle updates and finished readings raised by the base form, stores each reading through the
 * shared TsuikaiData object, and decides which point, face and page come next. Most state lives in
 * m_Data (round CurrentTsuikaiNum, FaceMode, MsrMode, point list and PointIndex) and in the
 * m_Measure, m_PointEdt, m_PointFnd and m_AutoFind flags. A reading passes from MeasureCompleted
 * or the OK button through GetSvyData into m_Data.TsuikaiTSRawData, then through PutSyvData, which
 * stores it and changes face, refills the point list or moves to another page. OnActivated reads
 * m_NextFormType, which is set before each move, to resume the right step when a page returns.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace ObveDex.Mobile.App {
    /// <summary>
    /// Page form built on BaseTsuikaiMeasureForm, which supplies ViewControl, tsControl,
    /// FaceDirection, Face1, Dokuteisuu, CanShowResult and MoveToThePage. The case "round 1, Face1,
    /// Normal mode" (see CheckTsuikaiFace) is handled apart: there the point name is typed freely,
    /// while every other case picks from a list of points still unmeasured.
    /// </summary>
    internal sealed class TsuikaiMeasureForm : BaseTsuikaiMeasureForm {
        /// <summary>
        /// Shared session data from the constructor that takes TsuikaiData; every handler reads and
        /// writes it, so changes here are visible to the other survey pages.
        /// </summary>
        private TsuikaiData m_Data;
        private WndProc m_WndProc = new WndProc();
        /// <summary>
        /// True while a reading sits in m_Data.TsuikaiTSRawData without being stored; then OK
        /// refreshes only the angles, and a new list selection clears the form first.
        /// </summary>
        private bool m_Measure;
        /// <summary>
        /// Set when the point name is typed in DropDown style; while set, SetPointName keeps the
        /// typed text instead of proposing a name, until FirstTsuikaiEnd or a remeasure reset
        /// clears it.
        /// </summary>
        private bool m_PointEdt;
        /// <summary>
        /// Set by CheckResultForm once the single first point has both face angles on round 1;
        /// afterwards CheckResultForm returns false on round 1 and FirstTsuikaiEnd no longer resets
        /// CanShowResult.
        /// </summary>
        private bool m_PointAdd;
        /// <summary>
        /// Marks a SelectedIndex change made by code, so the selection handler consumes it and
        /// keeps m_PointFnd; a change made by the user clears m_PointFnd instead.
        /// </summary>
        private bool m_AutoFind;
        /// <summary>
        /// While true, angle changes may move the list selection to the point matching the
        /// horizontal angle (see CheckFindOK); it starts true and is set again after each stored
        /// reading.
        /// </summary>
        private bool m_PointFnd = true;
        /// <summary>
        /// True only between OnActivated and OnDeactivate, so angle events that arrive while the
        /// page is not the active one are ignored.
        /// </summary>
        private bool m_Activated;
        /// <summary>カーソル位置にフォーカス位置を自動補正するパラメータ</summary>
        private AutoFocusPrmIO _AutoFocusPrm = new AutoFocusPrmIO();
        /// <summary>区分変更前入力値</summary>
        private TkSurveyType m_beforekbn;

        /// <summary>
        /// Page this form moved to last; OnActivated switches on it when control comes back.
        /// OnActivated resets it to None afterwards, except after RecordForm, where
        /// FirstTsuikaiRecordNext may set a new value.
        /// </summary>
        public enum NextFormType {
            None,
            KubunForm,
            RecordForm,
            PointResultFormR,
            PointResultFormL,
            TsuikaiRsultForm
        }

        private NextFormType m_NextFormType;
        /// <summary>次のフォーム</summary>
        public NextFormType NFormType {
            get { return m_NextFormType; }
            set { m_NextFormType = value; }
        }

        /// <summary> Required designer variable. </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>点名未検索状態取得（自動補正用）</summary>
        public bool PointFnd {
            get { return m_PointFnd; }
            set { m_PointFnd = value; }
        }
        public TsuikaiMeasureForm() {
            InitializeComponent();
        }
        /// <summary>
        /// The autofocus menu item is taken out of the menu right after InitializeComponent adds
        /// it, and the autofocus settings are read once here. Any exception is shown as a message,
        /// not thrown, so the form can still be created with only part of this setup done.
        /// </summary>
        public TsuikaiMeasureForm(TsuikaiData data) {
            try {
                InitializeComponent();

                //カーソル位置にフォーカス位置を自動補正するパラメータ
                this.BaseFormMenu.MenuItems.Remove(this.menuItem_Auto);
                _AutoFocusPrm.Read();
                // 単点観測データ表示コントロールを非表示
                ViewControl.ControlView.Visible = false;
                m_Data = data;

                // The point-name handlers are attached here and not in InitializeComponent, so
                // only a form built with data reacts to name typing and list selection.
                ViewControl.ControlPointName.Control.TextChanged += Event_pointName_TextChanged;
                ViewControl.ControlPointName.Control.SelectedIndexChanged += Event_pointName_SelectedIndexChanged;
            } catch (Exception e) {
                ExceptionMessage.Show(e);
            }
        }
        /// <summary>
        /// Handles each angle update. A vertical angle above π is taken as Face2, one at or below π
        /// as Face1; a face change rebuilds the buttons and the point list. Example: VA = 4.0 rad
        /// on Face1 with one stored point switches to Face2; with no stored point the handler
        /// returns and stays on Face1. In real-time message mode only FaceMode follows the angle
        /// and nothing is redrawn.
        /// </summary>
        private void Event_form_AngleChanged(TSControl.TMeasureAngleData angleData) {
            try {
                if (!m_Activated) return;

                if (RealTimeMessage == true) {
                    m_Data.FaceMode = CheckFaceMode(angleData.VA);
                    return;
                }

                if ((double)angleData.VA > Math.PI) {
                    if (m_Data.FaceMode == FaceDirectionType.Face1) {
                        if (m_Data.SvyData.PointData.Count == 0) {
                            return;
                        }
                        m_Data.FaceMode = FaceDirectionType.Face2;
                        SetCtrlView();
                        SetPointName();
                    }
                } else if (m_Data.FaceMode == FaceDirectionType.Face2) {
                    m_Data.FaceMode = FaceDirectionType.Face1;
                    SetCtrlView();
                    SetPointName();
                }

                // 自動補正対象なら，該当点名に自動切り替え
                if (CheckFindOK() == true) {
                    SetPointName(angleData.HA);
                }


            } catch (Exception e) {
                ExceptionMessage.Show(e);
            }
        }
        /// <summary>
        /// Auto-find is refused in the free-text case, after the user picked a point (m_PointFnd
        /// false), while a reading waits to be stored, and in remeasure mode.
        /// </summary>
        private bool CheckFindOK() {
            if (m_Data.CurrentTsuikaiNum == 1 && m_Data.FaceMode == FaceDirectionType.Face1 && m_Data.MsrMode == MeasureMode.Normal)
                return false;

            if (m_PointFnd == false || m_Measure == true || m_Data.MsrMode == MeasureMode.ReMsrPoint)
                return false;

            return true;
        }
        /// <summary>
        /// With Dokuteisuu 2, a reading without its second slope distance is ignored until the
        /// second one arrives. An XYZ record is stored at once. An XYZTSD record is stored only
        /// when ChkEditData accepts the point name; if it refuses, m_Measure stays true and the
        /// reading waits for OK. Other record types are only kept pending for the OK button.
        /// </summary>
        private void Event_form_MeasureCompleted(TsuikaiTSRawData tsuikaiTSRawData) {
            try {
                //距離測定対辺のみ，測定ボタンで測定し，アンテナボタンで2回目の測定値がない場合
                if (Dokuteisuu == 2 && tsuikaiTSRawData.SlopeDistance2 == Distance.DataEmpty) 
                    return;

                GetSvyData(tsuikaiTSRawData);
                m_Measure = true;
                if (TargetSetData.RecordType == TargetSetData.TargetRecordType.XYZ) {
                    PutSyvData(TargetSetData.TargetRecordType.XYZ);
                    m_Measure = false;
                } else if (TargetSetData.RecordType == TargetSetData.TargetRecordType.XYZTSD) {
                    if (!m_Data.ChkEditData(m_Data.TsuikaiTSRawData.PointName)) {
                        return;
                    }
                    PutSyvData(TargetSetData.TargetRecordType.XYZTSD);
                    m_Measure = false;
                }
            } catch (Exception e) {
                ExceptionMessage.Show(e);
            }
        }
        /// <summary>
        /// Only DropDown style counts as editing; SetPointName switches to DropDownList for picked
        /// names, where the text changes only through selection.
        /// </summary>
        private void Event_pointName_TextChanged(object sender, EventArgs e) {
            if (ViewControl.ControlPointName.Control.DropDownStyle == ComboBoxStyle.DropDown)
                m_PointEdt = true;
        }
        /// <summary>
        /// Runs on user and code selections alike. A pending reading is dropped first: Clear runs
        /// with ActivatedFlag off, and the flag is turned back on afterwards.
        /// </summary>
        private void Event_pointName_SelectedIndexChanged(object sender, EventArgs e) {

            if (m_Measure == true) {
                ActivatedFlag = false;
                Clear();
                ActivatedFlag = true;
                m_Measure = false;
            }

            // idx keeps the old index so the round-1 Face1 branch below can put it back. The loop
            // moves PointIndex to the first point with the chosen name and leaves it unchanged
            // when no name matches.
            int idx = m_Data.SvyData.PointIndex;
            for (int i = 0; i < m_Data.SvyData.PointData.Count; i++) {
                if (m_Data.SvyData.PointData[i].PointName == ComboBox_Name.Text) {
                    m_Data.SvyData.PointIndex = i;
                    break;
                }
            }

            TsuikaiPointData currentData = m_Data.SvyData.GetCurrentData();
            // No point at the current index: nothing below is updated.
            if (currentData == null) return;

            // 区分違いの機械高取得時は０セット時計測で固定
            if (m_Data.MsrMode != MeasureMode.Exchange)
                if (currentData.KanKubun != m_Data.TsuikaiPrm.KanKubun) {
                    // Outside Exchange mode, choosing a point of another kubun copies the first
                    // matching parameter set from TsuikaiPrmList into TsuikaiPrm and refreshes the
                    // title.
                    for (int i = 0; i < m_Data.SvyData.TsuikaiPrmList.Count; i++) {
                        if (m_Data.SvyData.TsuikaiPrmList[i].KanKubun == currentData.KanKubun) {
                            m_Data.TsuikaiPrm.Copy(m_Data.SvyData.TsuikaiPrmList[i]);
                            break;
                        }
                    }
                    m_Data.SetTitileMessage(Face2Title, m_Data.FaceMode, false);
                }

            // The target height follows the stored height of the chosen point, both in the combo
            // box and in TargetSetData.
            ComboBox_HT.Data = currentData.TargetHeight;
            TargetSetData.HeightTarget = ComboBox_HT.Data;

            // On round 1 Face2, SetMeasureOK sets Dokuteisuu from the point's first stored
            // distance and input flag; on Face1 the selection does not move PointIndex, which goes
            // back to idx.
            if (m_Data.CurrentTsuikaiNum == 1) {
                //内部点名データでFace1データ観測済み取り出し
                bool face1 = false;
                face1 = Face1;
                if (!face1) {
                    Dokuteisuu = m_Data.SetMeasureOK(
                        this.ViewControl, currentData.SvyItemData[0].SDistance1R, currentData.SvyItemData[0].InputSD,
                        face1,
                        m_Data.TsuikaiPrm.SdSetNum);
                } else {
                    m_Data.SvyData.PointIndex = idx;
                }

                // Only when the Measure button is shown are the point's target settings restored;
                // CurrentSelected 0 maps to Target1 and any other value to Target2.
                if (ControlMeasureStatus) {
                    TargetSetData.Accuracy = currentData.Accuracy;
                    TargetSetData.TargetKind = currentData.TargetType;
                    TargetSetData.PrismConst = currentData.PrismConst;
                    TargetSetData.RecordType = currentData.RecordType;
                    TargetSetData.TargetSelectedType = (currentData.CurrentSelected == 0) ? TargetSetData.TargetType.Target1 : TargetSetData.TargetType.Target2;
                    ShowTargetInfo();
                }
            }

            //カーソル位置にフォーカス位置を自動補正
            if (IsAbleAutoFocus)
            {
                FocusToPosition(currentData, tsControl);
            }

            // A selection made by code consumes m_AutoFind and keeps auto-find on; only a user
            // selection reaches the line that turns it off.
            if (m_AutoFind == true) {
                m_AutoFind = false;
                return;
            }

            m_PointFnd = false;
        }

        /// <summary>
        /// Autofocus is skipped only in round 1 on Face1; every other round and face allows it.
        /// </summary>
        private bool IsAbleAutoFocus {
            get {
                //基準点では補正しない
                return !(m_Data.CurrentTsuikaiNum == 1 && Face1);
            }
        }
        /// <summary>
        /// Focuses the instrument at the point's first stored slope distance. Nothing happens
        /// without data, without a first item, without tsControl, when that distance is empty, or
        /// when TraverseAF is off.
        /// </summary>
        private void FocusToPosition(TsuikaiPointData currentData, TSControl tsControl)
        {
            if (currentData != null && (0 < currentData.SvyItemData.Count) && (tsControl != null)) {
                Distance sd = currentData.SvyItemData[0].SDistance1R;
                if (sd.HasValue) {
                    if (!_AutoFocusPrm.TraverseAF) return;
                    tsControl.FocusToPosition(sd);
                }
            }
        }
        /// <summary>
        /// OK stores the current reading as SOKUSHI. CheckClickTime(2000) can reject the click, and
        /// an empty point name moves focus to the name box and back to OK without storing anything.
        /// </summary>
        private void Event_ButtonOK_Click(object sender, EventArgs e) {

            try {
                if (CheckClickTime(2000) == false) return;

                if (ViewControl.ControlPointName.Text == string.Empty) {
                    ViewControl.ControlPointName.Control.Focus();
                    ViewControl.ControlOK.ControlBtn.Focus();
                    return;
                }

                // A fresh reading, or a pending one while the prism constant is being edited, is
                // rebuilt in full; otherwise only the angles of the pending reading are replaced,
                // its distance is kept, and a changed point name is carried over.
                if (m_Measure == false || (m_Measure == true && EditPrismConst)) {
                    GetSvyData(TsuikaiTSRawData);
                    m_Measure = true;
                } else {
                    GetSvyDataHaVaOnly(TsuikaiTSRawData);
                    //点名だけ変更したデータを反映
                    if (m_Measure == true && m_Data.TsuikaiTSRawData.PointName != ViewControl.ControlPointName.Text) {
                        m_Data.TsuikaiTSRawData.PointName = ViewControl.ControlPointName.Text;
                    }
                }
                PutSyvData(TargetSetData.TargetRecordType.SOKUSHI);

                m_Measure = false;

            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// Cancel is ignored while measuring. When a result is ready it leaves that state and goes
        /// to HaSetting (nothing measured in this round), to the result page in HanTuikai view
        /// (every point needs no second face) or to the result chosen by DspResultForm. Otherwise,
        /// unless in real-time mode, remeasure returns to its result page, and other cases close,
        /// show the result or ask to end.
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, EventArgs e) {
            try {

                if (IsMeasuring() == true) return;

                if (CanShowResult) {
                    FaceDirection = FaceDirectionType.None;
                    CanShowResult = false;
                    if (IsPrevHangle()) {
                        Close(m_Data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.HaSetting));
                    } else
                        if (IsAllHanTsuikai()) {
                            TsuikaiResultForm tsuikairesultform = (TsuikaiResultForm)m_Data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Result);
                            tsuikairesultform.ViewType = ResultView.HanTuikai;
                            m_NextFormType = NextFormType.TsuikaiRsultForm;
                            MoveToThePage(tsuikairesultform);
                        } else {
                            DspResultForm();
                        }
                    return;
                }

                if (RealTimeMessage == false) {
                    bool returnFlag = true;
                    // Remeasure: data are restored for the result view that started it and
                    // CalSetKakusa is run again; a SetKakusaR view returns as PointResultFormR,
                    // any other view as PointResultFormL.
                    if (m_Data.MsrMode == MeasureMode.ReMsrPoint) {
                        TsuikaiResultForm form = (TsuikaiResultForm)m_Data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Result);
                        form.RmsrType = true;
                        m_Data.RestoreData(form.ViewType);
                        m_Data.SvyData.CalSetKakusa(m_Data.TsuikaiPrm, m_Data.MsrMode, m_Data.MeterUnit);
                        m_NextFormType = (form.ViewType == ResultView.SetKakusaR) ? NextFormType.PointResultFormR : NextFormType.PointResultFormL;
                        MoveToThePage(form);
                    } else if (IsAllHanTsuikai()) {
                        TsuikaiResultForm tsuikairesultform = (TsuikaiResultForm)m_Data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Result);
                        tsuikairesultform.ViewType = ResultView.HanTuikai;
                        m_NextFormType = NextFormType.TsuikaiRsultForm;
                        MoveToThePage(tsuikairesultform);
                    } else if (IsPrevHangle()) {
                        returnFlag = false;
                        // Nothing measured in this round: round 1 closes back to the Station page,
                        // later rounds back to HaSetting.
                        if (m_Data.CurrentTsuikaiNum == 1) {
                            Close(m_Data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Station));
                        } else {
                            Close(m_Data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.HaSetting));
                        }
                    } else {
                        if (m_Data.TsuikaiPageForm.AskEndModule(true, false) != DialogResult.Yes) {
                            returnFlag = false;
                        }
                    }

                    // Remeasure mode is cleared except when the form closed back a page or the
                    // user did not answer Yes to ending.
                    if (returnFlag) ClearReMsrMode();
                }

            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// base.OnButtonAngleClick runs the base implementation directly, so the pre-measure button
        /// skips this class's OnButtonAngleClick override.
        /// </summary>
        protected override void OnButtonPreMeasureClick(object sender, EventArgs e) {
            base.OnButtonAngleClick(sender, e);
        }
        /// <summary>
        /// The kubun menu item is enabled only in the free-text case and when no measurement is
        /// running.
        /// </summary>
        private void Event_BaseFormMenu_Popup(object sender, EventArgs e) {

            try {
                if (m_Data.CurrentTsuikaiNum == 1 && m_Data.FaceMode == FaceDirectionType.Face1 && m_Data.MsrMode == MeasureMode.Normal && !IsMeasuring()) {
                    menuItem_Kubun.Enabled = true;
                } else {
                    menuItem_Kubun.Enabled = false;
                }
            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// The current kubun is saved so that OnActivated can tell whether the Kubun page changed
        /// it.
        /// </summary>
        private void Event_menuItenKubun_Click(object sender, EventArgs e) {

            try {
                m_beforekbn = m_Data.TsuikaiPrm.KanKubun;
                m_NextFormType = NextFormType.KubunForm;
                TsuikaiKubunForm frm = (TsuikaiKubunForm)m_Data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Kubun);
                frm.Change = true;
                MoveToThePage(frm);
            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// The name box is hidden while controls and list are rebuilt. SetHAngle is cleared at once
        /// so the first-entry steps run only once: the instrument horizontal angle is set to
        /// InitHAngle only with Release communication, round 1 starts on Face1, and StartFace
        /// records the face in use. Timeout, null reference and invalid operation exceptions close
        /// the form; others propagate.
        /// </summary>
        protected override void OnPageLoad() {
            base.OnPageLoad();

            try {
                ViewControl.ControlPointName.Control.Visible = false;
                SetCtrlView();
                SetPointName();
                //観測ページ遷移時に始めて観測する場合のみ
                if (m_Data.SetHAngle == true) {
                    m_Data.SetHAngle = false;
                    if (m_Data.DebugPrm.CommWay == DebugWay.Release) {
                        this.tsControl.SetHAngle(m_Data.SvyData.InitHAngle);
                    }
                    if (m_Data.CurrentTsuikaiNum == 1) {
                        FaceDirection = FaceDirectionType.Face1;
                    }

                    SetCancelText();
                    m_NextFormType = NextFormType.None;
                    m_PointAdd = false;

                    m_Data.SvyData.StartFace = Face1 ? FaceDirectionType.Face1 : FaceDirectionType.Face2;
                }
	            ViewControl.ControlPointName.Control.Visible = true;
            } catch (TimeoutException) {
                ReturnHaSetting();
            } catch (NullReferenceException) {
                ReturnHaSetting();
            } catch (InvalidOperationException) {
                ReturnHaSetting();
            }
        }

        /// <summary>
        /// Closes this form with no page argument, unlike the Close(page) calls in the Cancel
        /// handler.
        /// </summary>
        private void ReturnHaSetting() {
            Close();
        }
        /// <summary>
        /// Registers this handle as the map station handle. On round 1 it resumes according to the
        /// page it returns from; on later rounds it recomputes Dokuteisuu and picks the face: both
        /// faces done gives None, Face1 done gives Face2, Face2 done gives Face1.
        /// </summary>
        protected override void OnActivated() {
            base.OnActivated();
            m_Activated = true;

            BaseForm.HandleMapStation = Handle;
            if (m_Data.CurrentTsuikaiNum == 1) {
                bool returnFlag = true;
                switch (m_NextFormType) {
                    case NextFormType.KubunForm:
                        // A changed kubun takes its Dokuteisuu from the new parameters and refills
                        // the point list.
                        if (m_beforekbn != m_Data.TsuikaiPrm.KanKubun) {
                            if (Dokuteisuu != m_Data.TsuikaiPrm.SdDokuteiNum) {
                                Dokuteisuu = m_Data.TsuikaiPrm.SdDokuteiNum;
                            }
                            SetPointName();
                        }
                        break;
                    // m_NextFormType is not reset here because FirstTsuikaiRecordNext may already
                    // have set it to PointResultFormR.
                    case NextFormType.RecordForm:
                        FirstTsuikaiRecordNext();
                        returnFlag = false;
                        break;
                    // Back from the right-face result: remeasure restarts on Face1 with a fresh
                    // list; otherwise FirstTsuikaiEnd picks the next step.
                    case NextFormType.PointResultFormR:
                        if (m_Data.MsrMode == MeasureMode.ReMsrPoint) {
                            FaceDirection = FaceDirectionType.Face1;
                            InitMsrForm(true);
                        } else {
                            FirstTsuikaiEnd();
                        }
                        break;
                    // Back from the left-face result: remeasure restarts on Face2. Otherwise the
                    // form is cleared without refilling the list, then a result is shown when
                    // CheckResultForm and DspResultForm allow it; if not, the list is refilled, or
                    // the result is marked ready when both faces are done. The early return skips
                    // the reset, because DspResultForm has already set TsuikaiRsultForm.
                    case NextFormType.PointResultFormL:
                        if (m_Data.MsrMode == MeasureMode.ReMsrPoint) {
                            FaceDirection = FaceDirectionType.Face2;
                            InitMsrForm(true);
                        } else {
                            InitMsrForm(false);
                            if (CheckResultForm()) {
                                if (DspResultForm()) {
                                    return;
                                }
                                SetPointName();
                            } else if (m_Data.ChkFaceFinish(FaceDirectionType.Face1) && m_Data.ChkFaceFinish(FaceDirectionType.Face2)) {
                                CanShowResult = true;
                                FaceDirection = FaceDirectionType.Face1;
                            }
                        }
                        break;
                    // Back from the overall result: the form is cleared, and when a result is
                    // ready the face returns to Face1 after a 300 ms pause.
                    case NextFormType.TsuikaiRsultForm:
                        InitMsrForm(false);
                        if (CanShowResult) {
                            Thread.Sleep(300);
                            FaceDirection = FaceDirectionType.Face1;
                        }
                        break;
                }

                if (returnFlag)
                    m_NextFormType = NextFormType.None;

                m_Data.SetTitileMessage(Face2Title, m_Data.FaceMode, true);
            } else {

                //動作状態を変更
                FaceDirection = FaceDirectionType.None;
                // Later rounds: FaceDirection is first set to None, then the branches below choose
                // the face still missing.
                Dokuteisuu = m_Data.GetMsrCount();
                if (m_Data.ChkF1F2Finish()) {
                    FaceDirection = FaceDirectionType.None;
                } else if (m_Data.ChkFaceFinish(FaceDirectionType.Face1)) {
                    m_Data.FaceMode = FaceDirection = FaceDirectionType.Face2;
                } else if (m_Data.ChkFaceFinish(FaceDirectionType.Face2)) {
                    m_Data.FaceMode = FaceDirection = FaceDirectionType.Face1;
                }
                m_Data.SetTitileMessage(Face2Title, m_Data.FaceMode, true);
            }
        }
        /// <summary>
        /// Stops Event_form_AngleChanged from acting while another page is in front.
        /// </summary>
        protected override void OnDeactivate() {
            base.OnDeactivate();
            m_Activated = false;
        }
        /// <summary>
        /// After an angle reading, the valid flag is written and the OK button state saved. When
        /// the PointList result has any bit of mask 3 set, CanShowResult follows whether both faces
        /// are done, and a finished face tries the result page unless every point needs no second
        /// face. A pending reading enables OK; otherwise the form is reset and OK gets back its
        /// saved state.
        /// </summary>
        protected override void OnButtonAngleClick(object sender, EventArgs e) {

            try {
                m_Data.PutValidFlag();
                bool btn = ViewControl.ControlOK.Enabled;
                if (((int)m_Data.PointList() & 3) != 0) {
                    if (m_Data.ChkF1F2Finish()) {
                        CanShowResult = true;
                    } else {
                        CanShowResult = false;
                    }
                    if (m_Data.ChkFaceFinish(m_Data.FaceMode)) {
                        if (IsAllHanTsuikai() == false) {
                            if (CheckResultForm() == true && DspResultForm() == true)
                                return;

                            FaceDirection = FaceDirectionType.None;
                        }
                    } else {
                        FaceDirection = FaceDirectionType.None;
                    }
                }
                if (m_Measure) {
                    ViewControl.ControlOK.Enabled = true;
                } else {
                    InitMsrForm(true);
                    ViewControl.ControlOK.Enabled = btn;
                }
            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// The answer to the end question is not used here.
        /// </summary>
        protected override void OnMenuItemEndClick(object sender, EventArgs e) {
            try {               
                m_Data.TsuikaiPageForm.AskEndModule(true, false);
            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// The station number and valid flag are updated before the map dialog opens; an Abort
        /// result moves to the Kubun page.
        /// </summary>
        protected internal override void OnButtonMapClicked() {
            try {
                m_Data.SetCurrentStationNo();
                m_Data.PutValidFlag();
                using (TsuikaiMapForm frm = new TsuikaiMapForm(m_Data)) {
                    if (frm.ShowDialog() == DialogResult.Abort) {
                        MoveToThePage(m_Data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Kubun));
                    }
                }
            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// With PointSetting the list is refilled and may follow the horizontal angle; without it
        /// the list is left as is. In both cases the form is cleared with ActivatedFlag off, and
        /// the Cancel text is refreshed.
        /// </summary>
        private void InitMsrForm(bool PointSetting) {
            if (PointSetting) {
                SetPointName();
                if (CheckFindOK() == true) {
                    SetPointName(tsControl.MeasureAngleData.HA);
                }
            }

            ActivatedFlag = false;
            Clear();
            ActivatedFlag = true;
            SetCancelText();
        }
        /// <summary>
        /// Builds the point-name box. In the free-text case it proposes a new name unless one was
        /// typed; in other cases it either changes face when the current face is done or lists
        /// unmeasured points. Then focus, title and the pre-measure button are updated.
        /// </summary>
        private void SetPointName() {
            if (CheckTsuikaiFace() == true) {
                if (m_PointEdt == true)
                    return;
                // An index equal to Count points past the last stored point, where a new point
                // goes; FirstTsuikaiRecordNext steps it back by one when it is still there.
                if (m_Data.SvyData.PointIndex != m_Data.SvyData.PointData.Count)
                    m_Data.SvyData.PointIndex = m_Data.SvyData.PointData.Count;

                string nextPointName = m_Data.SrcNextPointname();
                ViewControl.ControlPointName.Control.Items.Clear();
                ViewControl.ControlPointName.Control.DropDownStyle = ComboBoxStyle.DropDown;
                ViewControl.ControlPointName.Control.Text = nextPointName;

                // PointIndex was just set to Count, so 0 here means no points yet: the name comes
                // from SrcNextPointname and the height from the station of that name.
                if (m_Data.SvyData.PointIndex == 0) {
                    // 最初の点のみ機械高のコンボボックスの値を設定
                    ViewControl.ControlTargetHeight.Data = GetInstrumentHeight(nextPointName);
                    TargetSetData.HeightTarget = ViewControl.ControlTargetHeight.Data;
                } else {
                    // Later points start from the name kept in the shared stack file; a non-empty
                    // one goes through IncrementPointName, and an empty one is used as is.
                    ComboBox_Name.StackPath = GetStackPath();
                    ComboBox_Name.ReadStack(string.Empty);
                    nextPointName = ComboBox_Name.Text;
                    if (ComboBox_Name.Text != string.Empty)
                        nextPointName = PointNameUtility.IncrementPointName(ComboBox_Name.Text);
                    ViewControl.ControlPointName.Control.Text = nextPointName;
                }
                m_PointEdt = false;
                m_PointFnd = true;
            } else {
                // Current face already done: on both faces, round 1 goes back to Face1 and later
                // rounds to None; if only this face is done and HTsuikaiNum is not 0, the other
                // face is chosen. The return skips focus, title and the pre-measure button.
                if (m_Data.ChkFaceFinish(m_Data.FaceMode)) {
                    if (m_Data.ChkF1F2Finish()) {
                        if (m_Data.CurrentTsuikaiNum == 1)
                            FaceDirection = FaceDirectionType.Face1;
                        else
                            FaceDirection = FaceDirectionType.None;
                    } else if (m_Data.TsuikaiPrm.HTsuikaiNum != 0) {
                        FaceDirection = m_Data.FaceMode == FaceDirectionType.Face1 ? FaceDirectionType.Face2 : FaceDirectionType.Face1;
                    }
                    return;
                }
                // The box is disabled while refilled. Remeasure lists only the point at
                // PointIndex; other modes list points without a reading for round index tIndex
                // (round 1 gives 0).
                ViewControl.ControlPointName.Control.Enabled = false;
                ViewControl.ControlPointName.Control.Items.Clear();

                int tIndex = m_Data.CurrentTsuikaiNum - 1;
                if (m_Data.MsrMode == MeasureMode.ReMsrPoint) {
                    ViewControl.ControlPointName.Control.Items.Add(m_Data.SvyData.PointData[m_Data.SvyData.PointIndex].PointName);
                } else {
                    SetNoMesurePoint(tIndex);
                }

                ViewControl.ControlPointName.Control.Enabled = true;
                ViewControl.ControlPointName.Control.DropDownStyle = ComboBoxStyle.DropDownList;

                // With items listed, auto-find selects by angle; otherwise, with nothing selected,
                // item 0 is chosen with m_AutoFind set, so the selection handler keeps auto-find
                // on.
                if (ViewControl.ControlPointName.Control.Items.Count > 0) {
                    if (CheckFindOK() == true) {
                        SetPointName(tsControl.MeasureAngleData.HA);
                    } else {
                        if (ViewControl.ControlPointName.Control.SelectedIndex == -1) {
                            m_AutoFind = true;
                            ViewControl.ControlPointName.Control.SelectedIndex = 0;
                        }
                    }
                }
            }

            // カーソルセット位置
            ControlOKBtnFocus();

            m_Data.SetTitileMessage(Face2Title, m_Data.FaceMode, false);

            //機械高ボタンの表示设定
            bool falg = m_Data.MsrMode == MeasureMode.Normal && IsPrevHangle();
            // The pre-measure button is shown only when nothing is measured in this round and the
            // mode is Normal, or the mode is Exchange on Face1.
            bool flag2 = m_Data.FaceMode == FaceDirectionType.Face1 && m_Data.MsrMode == MeasureMode.Exchange && IsPrevHangle();
            bool btnflag = (falg || flag2) ? true : false;
            ViewControl.ControlPreMeasure.Visible = btnflag;
        }
        /// <summary>
        /// Focus goes to Measure when that button is visible, otherwise to OK.
        /// </summary>
        private void ControlOKBtnFocus() {
            if (ControlMeasureStatus) {
                ViewControl.ControlMeasure.ControlBtn.Focus();
            } else {
                ViewControl.ControlOK.ControlBtn.Focus();
            }
        }
        private bool ControlMeasureStatus {
            get { return ViewControl.ControlMeasure.Visible; }
        }
        /// <summary>
        /// Looks at the backsight entry of the current kubun for round tIndex: Face1 checks
        /// RawDataIdR, Face2 checks RawDataIdL, None checks both. An index outside PointBack gives
        /// false.
        /// </summary>
        private bool CheckBackMeasure(int tIndex, FaceDirectionType Face) {

            int bkIndex = m_Data.SvyData.GetBkKubunIndex(m_Data.TsuikaiPrm.KanKubun);
            if (bkIndex < m_Data.SvyData.PointBack.Count) {
                if (Face == FaceDirectionType.Face1 || Face == FaceDirectionType.None) {
                    if (m_Data.SvyData.PointBack[bkIndex].SvyItemData[tIndex].RawDataIdR > 0) return true;
                }

                if (Face == FaceDirectionType.Face2 || Face == FaceDirectionType.None) {
                    if (m_Data.SvyData.PointBack[bkIndex].SvyItemData[tIndex].RawDataIdL > 0) return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True only for point 0 in Exchange mode on round 1 Face1, where SetNoMesurePoint stops
        /// after that point.
        /// </summary>
        private bool CheckMsrMode(int index) {
            if (m_Data.MsrMode == MeasureMode.Exchange && m_Data.CurrentTsuikaiNum == 1 && m_Data.FaceMode == FaceDirectionType.Face1 && index == 0) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True when a parameter set of this kubun has HTsuikaiNum 0; with no set for the kubun the
        /// result is false.
        /// </summary>
        private bool CheckHTsuikaiNum(TkSurveyType kanKubun) {
            for (int count = 0; count < m_Data.SvyData.TsuikaiPrmList.Count; count++) {
                if (m_Data.SvyData.TsuikaiPrmList[count].KanKubun == kanKubun) {
                    if (m_Data.SvyData.TsuikaiPrmList[count].HTsuikaiNum == 0) return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Selects the listed point that SrcNextPointname matches to horizontal angle Ha; it does
        /// nothing in the free-text case. A null name on Face2 switches to Face1 when every point's
        /// kubun has HTsuikaiNum 0. Example: 3 such points of 3 gives count 3 and Face1; with no
        /// points, 0 equals 0 and also gives Face1.
        /// </summary>
        private void SetPointName(Angle Ha) {
            if (CheckTsuikaiFace() == true) {
                return;
            }
            string pointName = m_Data.SrcNextPointname(Ha);
            if (pointName == null) {
                if (m_Data.FaceMode == FaceDirectionType.Face2) {
                    int count = 0;
                    for (int i = 0; i < m_Data.SvyData.PointData.Count; i++) {
                        for (int j = 0; j < m_Data.SvyData.TsuikaiPrmList.Count; j++) {
                            if ((m_Data.SvyData.TsuikaiPrmList[j].KanKubun == m_Data.SvyData.PointData[i].KanKubun) && (m_Data.SvyData.TsuikaiPrmList[j].HTsuikaiNum == 0)) {
                                count++; break;
                            }
                        }
                    }
                    if (count == m_Data.SvyData.PointData.Count) {
                        FaceDirection = FaceDirectionType.Face1;
                    }

                }
                return;
            }

            // Same name already shown on the same face: round 1 fixes an out-of-range PointIndex
            // by name and recomputes Dokuteisuu, then returns without touching focus or title.
            if (ViewControl.ControlPointName.Control.Text == pointName && Face2Title.FaceDirection == m_Data.FaceMode) {
                // 始めて観測する場合
                if (m_Data.CurrentTsuikaiNum == 1) {
                    if (m_Data.SvyData.PointIndex < 0 || m_Data.SvyData.PointIndex >= m_Data.SvyData.PointData.Count) {
                        for (int i = 0; i < m_Data.SvyData.PointData.Count; i++) {
                            if (m_Data.SvyData.PointData[i].PointName == pointName) {
                                m_Data.SvyData.PointIndex = i;
                                break;
                            }
                        }
                    }
                    TsuikaiPointData currentData = m_Data.SvyData.GetCurrentData();
                    bool face1 = false;
                    face1 = Face1;

                    Dokuteisuu = m_Data.SetMeasureOK(
                        this.ViewControl, currentData.SvyItemData[0].SDistance1R, currentData.SvyItemData[0].InputSD,
                        face1,
                        m_Data.TsuikaiPrm.SdSetNum);
                }
                return;
            } else {
                // Otherwise the matching item is selected with m_AutoFind set, so the selection
                // handler updates PointIndex but keeps auto-find on.
                for (int i = 0; i < ViewControl.ControlPointName.Control.Items.Count; i++) {
                    if (ViewControl.ControlPointName.Control.Items[i].ToString() == pointName) {
                        m_AutoFind = true;
                        ViewControl.ControlPointName.Control.SelectedIndex = i;
                        break;
                    }
                }
            }

            // カーソルセット位置
            ControlOKBtnFocus();

            m_Data.SetTitileMessage(Face2Title, m_Data.FaceMode, false);
        }

        /// <summary>
        /// Lists points that have an item for round tIndex. It skips, on Face2, points whose kubun
        /// has HTsuikaiNum 0; control points from round 2 on; in Exchange mode point 0 once its
        /// backsight has this face; and other points that already have this face's horizontal
        /// angle.
        /// </summary>
        private void SetNoMesurePoint(int tIndex) {
            for (int i = 0; i < m_Data.SvyData.PointData.Count; i++) {
                if (m_Data.SvyData.PointData[i].SvyItemData.Count > tIndex) {
                    // ０セット点のみの点名なら除外する
                    if (m_Data.FaceMode == FaceDirectionType.Face2 && CheckHTsuikaiNum(m_Data.SvyData.PointData[i].KanKubun)) continue;

                    // 基準点を対回観測（所定観測）するとき
                    if (m_Data.SvyData.PointData[i].PointType == TkPointType.CtrlType && m_Data.CurrentTsuikaiNum >= 2) continue;

                    if (i == 0 && m_Data.MsrMode == MeasureMode.Exchange) {
                        if (CheckBackMeasure(tIndex, m_Data.FaceMode))
                            continue;
                    } else if (m_Data.SvyData.PointData[i].ChkItemHangle(tIndex, m_Data.FaceMode)) {
                        continue;
                    }

                    ViewControl.ControlPointName.Control.Items.Add(m_Data.SvyData.PointData[i].PointName);
                    if (CheckMsrMode(i)) return; // 入替観測時、最初の点名で終了
                }
            }
        }
        /// <summary>
        /// Shows Prev when nothing is measured in this round, otherwise Cancel.
        /// </summary>
        private void SetCancelText() {
            ButtonCancelType = IsPrevHangle() ? ButtonCancelType.Prev : ButtonCancelType.Cancel;
        }
        /// <summary>
        /// True when no raw reading exists for this round. In Exchange mode point 0 is judged by
        /// its backsight on either face, and other points count only when they have the current
        /// kubun; in other modes points without an item for the round are skipped. With no points
        /// the result is true.
        /// </summary>
        private bool IsPrevHangle() {
            int tIndex = m_Data.CurrentTsuikaiNum - 1;

            for (int i = 0; i < m_Data.SvyData.PointData.Count; i++) {
                if (m_Data.MsrMode == MeasureMode.Exchange) {
                    if (i == 0) {
                        if (CheckBackMeasure(tIndex, FaceDirectionType.None) == false) {
                            continue;
                        }
                        return false; // F2後の後視測定
                    } else if (m_Data.SvyData.PointData[i].KanKubun != m_Data.TsuikaiPrm.KanKubun) {
                        continue;
                    }
                } else if (m_Data.SvyData.PointData[i].SvyItemData.Count > tIndex) {
                } else {
                    continue;
                }

                // A nonzero raw id on either face means the point was measured in this round.
                if (m_Data.SvyData.PointData[i].SvyItemData[tIndex].RawDataIdR != 0) {
                    return false;
                }
                if (m_Data.SvyData.PointData[i].SvyItemData[tIndex].RawDataIdL != 0) {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// True when every point's kubun has a parameter set with HTsuikaiNum 0. Example: 2 of 2
        /// points gives true; 1 of 2 gives false; no points gives false because hanCnt must be
        /// above 0.
        /// </summary>
        private bool IsAllHanTsuikai() {
            int hanCnt = 0;
            for (int i = 0; i < m_Data.SvyData.PointData.Count; i++) {
                for (int j = 0; j < m_Data.SvyData.TsuikaiPrmList.Count; j++) {
                    if ((m_Data.SvyData.PointData[i].KanKubun == m_Data.SvyData.TsuikaiPrmList[j].KanKubun) && (m_Data.SvyData.TsuikaiPrmList[j].HTsuikaiNum == 0)) {
                        hanCnt++; break;
                    }
                }
            }
            if (hanCnt > 0 && hanCnt == m_Data.SvyData.PointData.Count) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Round 1 Face1 shows OK and Measure, with Setup and an editable height only in Normal
        /// mode. Round 1 Face2 shows Measure only with a read-only height. Rounds 2 and 3 show OK
        /// only and hide the height. Any other round leaves every flag false. Target buttons follow
        /// Measure, and only on Face1.
        /// </summary>
        private void SetCtrlView() {

            bool btnSetup = false;
            bool btnOK = false;
            bool btnMeasure = false;
            bool ltVisible = false;
            bool htVisible = false;
            bool htReadOnly = false;
            switch (m_Data.CurrentTsuikaiNum) {
                case 1:
                    if (m_Data.FaceMode == FaceDirectionType.Face1) {
                        btnSetup = m_Data.MsrMode == MeasureMode.Normal;
                        btnOK = true;
                        btnMeasure = true;
                        ltVisible = true;
                        htVisible = true;
                        htReadOnly = m_Data.MsrMode != MeasureMode.Normal;
                    } else {
                        btnSetup = false;
                        btnOK = false;
                        btnMeasure = true;
                        ltVisible = true;
                        htVisible = true;
                        htReadOnly = true;
                    }
                    break;
                case 2:
                case 3:
                    btnSetup = false;
                    btnOK = true;
                    btnMeasure = false;
                    ltVisible = false;
                    htVisible = false;
                    htReadOnly = true;
                    break;
            }

            ViewControl.ControlOK.Enabled = btnOK;
            ViewControl.ControlSetup.Enabled = btnSetup;
            ViewControl.ControlMeasure.Visible = btnMeasure;
            ViewControl.ControlTargetNo1.Visible = Face1 ? btnMeasure : false;
            ViewControl.ControlTargetNo2.Visible = Face1 ? btnMeasure : false;
            ViewControl.ControlTargetHeightLabel.Visible = ltVisible;
            ViewControl.ControlTargetHeight.Visible = htVisible;
            ViewControl.ControlTargetHeight.ReadOnly = htReadOnly;

            Dokuteisuu = m_Data.GetMsrCount();
        }

        // 基準点の現在選択中の機械高取得
        private Distance GetInstrumentHeight(string instrumentName) {
            // Gives 0 when no station has this name.
            Distance instrumentHeight = (Distance)0.0;
            TsuikaiStation stonItem = TsuikaiDataControl.GetTsuikaiStation(m_Data.DataCenter, instrumentName);
            if (stonItem != null) {
                instrumentHeight = stonItem.InstrumentHeight;
            }
            return instrumentHeight;
        }
        /// <summary>
        /// Fills the reading with round, kubun, point name, target height, backsight flag
        /// (PointIndex 0) and retry flag (any mode but Normal), then copies it into
        /// m_Data.TsuikaiTSRawData. Face1 clears the input flags. When the base form's reading has
        /// no slope distance, target kind, accuracy and a prism constant of 0 are set.
        /// </summary>
        private void GetSvyData(TsuikaiTSRawData tsuikaiTSRawData) {

            if (m_Data.FaceMode == FaceDirectionType.Face1) {
                tsuikaiTSRawData.Face1 = true;
                tsuikaiTSRawData.InputSD = false;
                tsuikaiTSRawData.InputVA = false;
            } else {
                tsuikaiTSRawData.Face1 = false;
            }

            if (!TsuikaiTSRawData.SlopeDistance.HasValue) {
                tsuikaiTSRawData.SetTargetType(TargetSetData.TargetKind);
                tsuikaiTSRawData.SetAccuracy(TargetSetData.Accuracy);
                tsuikaiTSRawData.SetPrismConst((Distance)0.0);
            }
            tsuikaiTSRawData.TsuikaiNumber = m_Data.CurrentTsuikaiNum;
            tsuikaiTSRawData.SurveyType = m_Data.TsuikaiPrm.KanKubun;
            tsuikaiTSRawData.BackSignt = m_Data.SvyData.PointIndex == 0 ? true : false;
            tsuikaiTSRawData.PointName = ViewControl.ControlPointName.Text;
            tsuikaiTSRawData.RetryData = m_Data.MsrMode != MeasureMode.Normal;
            tsuikaiTSRawData.TargetHeight = ComboBox_HT.Data;
            m_Data.TsuikaiTSRawData.Copy(tsuikaiTSRawData);
        }

        /// <summary>
        /// Only angles change; distances, name and the other fields of the stored reading stay.
        /// </summary>
        private void GetSvyDataHaVaOnly(TsuikaiTSRawData tsuikaiTSRawData) {
            m_Data.TsuikaiTSRawData.SetAngle(tsuikaiTSRawData.HorizontalAngle, tsuikaiTSRawData.VerticalAngle);
        }

        /// <summary>
        /// Face1: a result marked ready is dropped when the second face is needed. In the recording
        /// case (see CheckFace1RecordFrom) the point count is checked and the height saved, then
        /// XYZTSD stores directly while other record types go to the Record page, resumed later by
        /// OnActivated. Otherwise the reading is stored and the next step chosen.
        /// </summary>
        private void PutSyvData(TargetSetData.TargetRecordType RecType) {

            if (m_Data.FaceMode == FaceDirectionType.Face1) {
                if (m_Data.TsuikaiPrm.HTsuikaiNum > 0) {
                    CanShowResult = false;
                }
                if (CheckFace1RecordFrom()) {
                    if (!ChkMsrTens())
                        return;

                    ComboBox_HT.WriteStack();
                    if (RecType == TargetSetData.TargetRecordType.XYZTSD) {
                        if (m_Data.AddTsuikaiDataToDB(true))
                            FirstTsuikaiRecordNext();
                    } else {
                        m_NextFormType = NextFormType.RecordForm;
                        MoveToThePage(m_Data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Record));
                    }
                } else {
                    if (!PutTsuikaiData())
                        return;

                    m_PointFnd = true;
                    // Both faces done and some point needs the second face: a shown result takes
                    // priority; if none, a true CalSetKakusa on round 1 opens the right-face
                    // result.
                    if (m_Data.ChkF1F2Finish() && !IsAllHanTsuikai()) {
                        bool brm = m_Data.SvyData.CalSetKakusa(m_Data.TsuikaiPrm, m_Data.MsrMode, m_Data.MeterUnit);
                        if (DspResultForm() == true)
                            return;

                        //距離のみ観測時は，標高較差から算出
                        if (brm && (m_Data.CurrentTsuikaiNum == 1)) {
                            GotoResultPage(NextFormType.PointResultFormR);
                            return;
                        }
                    }

                    // Round 1 remeasure: a true CalSetKakusa opens the right-face result;
                    // otherwise the mode goes back to Normal and the list is rebuilt with OK
                    // enabled.
                    if ((m_Data.CurrentTsuikaiNum == 1) && (m_Data.MsrMode == MeasureMode.ReMsrPoint)) {
                        if (m_Data.SvyData.CalSetKakusa(m_Data.TsuikaiPrm, m_Data.MsrMode, m_Data.MeterUnit)) {
                            GotoResultPage(NextFormType.PointResultFormR);
                            return;
                        } else {
                            m_Data.MsrMode = MeasureMode.Normal;
                            m_PointEdt = false;
                            InitMsrForm(true);
                            ViewControl.ControlOK.Enabled = true;
                            m_Data.SetTitileMessage(Face2Title, m_Data.FaceMode, false);
                            return; // 点名決定
                        }
                    }

                    // Face1 finished for all listed points moves to Face2; otherwise the list is
                    // refilled for the next Face1 point.
                    if (m_Data.ChkFaceFinish(FaceDirectionType.Face1)) {
                        FaceDirection = FaceDirectionType.Face2;
                    } else {
                        InitMsrForm(true);
                    }
                }
            } else {
                // Face2: round 1 first restores values entered on the first face. When a result is
                // ready, only the result page is tried and nothing is stored; CanShowResult is
                // cleared once it shows.
                if (m_Data.CurrentTsuikaiNum == 1) {
                    CheckMeasureData();
                }

                if (CanShowResult == true) {
                    if (DspResultForm() == true)
                        CanShowResult = false;
                    return;
                }

                if (!PutTsuikaiData())
                    return;

                m_PointFnd = true;
                // Round 1 after storing: remeasure is cleared, then a true CalSetKakusa opens the
                // left-face result, else CheckResultForm may show the overall result, else both
                // faces done marks the result ready. Later rounds just try the result page.
                if (m_Data.CurrentTsuikaiNum == 1) {
                    if (m_Data.MsrMode == MeasureMode.ReMsrPoint) ClearReMsrMode();
                    if (m_Data.SvyData.CalSetKakusa(m_Data.TsuikaiPrm, m_Data.MsrMode, m_Data.MeterUnit)) {
                        GotoResultPage(NextFormType.PointResultFormL);
                        return;
                    } else if (CheckResultForm() == true) {
                        if (DspResultForm() == true)
                            return;
                    } else if (m_Data.ChkFaceFinish(FaceDirectionType.Face1) && m_Data.ChkFaceFinish(FaceDirectionType.Face2)) {
                        CanShowResult = true;
                    }
                } else {
                    if (DspResultForm() == true)
                        return;
                }
                // Face2 done returns to Face1; otherwise the list is refilled for the next Face2
                // point.
                if (m_Data.ChkFaceFinish(FaceDirectionType.Face2)) {
                    FaceDirection = FaceDirectionType.Face1;
                } else {
                    InitMsrForm(true);
                }
            }
        }

        /// <summary>
        /// Face-right results use SetKakusaR and face-left results use SetKakusaL. The remeasure flag
        /// follows the current mode.
        /// </summary>
        private void GotoResultPage(NextFormType pointType) {
            // m_NextFormType is set before moving so OnActivated runs the matching branch on
            // return.
            m_NextFormType = pointType;
            TsuikaiResultForm form = (TsuikaiResultForm)m_Data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Result);
            form.ViewType = pointType == NextFormType.PointResultFormR ? ResultView.SetKakusaR : ResultView.SetKakusaL;
            form.RmsrType = m_Data.MsrMode == MeasureMode.ReMsrPoint;
            MoveToThePage(form);
        }

        /// <summary>
        /// True on round 1 in Normal mode, or in Exchange mode when the current point's first item
        /// holds entered VA or SD values. Remeasure and later rounds give false.
        /// </summary>
        private bool CheckFace1RecordFrom() {
            if (m_Data.CurrentTsuikaiNum == 1) {
                if (m_Data.MsrMode == MeasureMode.Normal)
                    return true;
                //入れ替え観測のとき，最初に入力した点のみ有効
                else if (m_Data.MsrMode == MeasureMode.Exchange) {
                    TsuikaiItemData tTsuikaiItemData = GetTsuikaiItemData0(m_Data.SvyData, m_Data.SvyData.PointIndex);
                    if (tTsuikaiItemData != null) {
                        if (tTsuikaiItemData.InputVA || tTsuikaiItemData.InputSD)
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>現在測定点目のデータから観測値をセット</summary>
        private void CheckMeasureData() {
            // Brings values entered on the first face into the Face2 reading. Entered VA with
            // VTsuikaiNum 1 is mirrored; entered VA otherwise leaves the VA empty. Entered SD with
            // SdSetNum 2 is copied (the second distance too when SdDokuteiNum is 2); no entered SD
            // with SdSetNum 1 empties both distances.
            TsuikaiItemData tTsuikaiItemData = GetTsuikaiItemData0(m_Data.SvyData, m_Data.SvyData.PointIndex);
            if (tTsuikaiItemData == null) return;

            Angle va = Angle.DataEmpty;
            if (tTsuikaiItemData.InputVA) {
                if (m_Data.TsuikaiPrm.VTsuikaiNum == 1) {
                    // Mirror by a full turn (2π): a Face1 value of 1.5 rad gives 4.7832 rad, above
                    // π, as Event_form_AngleChanged expects for Face2.
                    va = (Angle)6.283185307179586 - tTsuikaiItemData.VAngleR;
                    m_Data.TsuikaiTSRawData.InputVA = true;
                }
                m_Data.TsuikaiTSRawData.SetAngle(m_Data.TsuikaiTSRawData.HorizontalAngle, va);
            } else {
                if (m_Data.TsuikaiPrm.VTsuikaiNum == 0) {
                    m_Data.TsuikaiTSRawData.SetAngle(m_Data.TsuikaiTSRawData.HorizontalAngle, m_Data.TsuikaiTSRawData.VerticalAngle);
                }
            }

            if (tTsuikaiItemData.InputSD) {
                if (m_Data.TsuikaiPrm.SdSetNum == 2) {
                    m_Data.TsuikaiTSRawData.SetSlopeDistance(tTsuikaiItemData.SDistance1R);
                    if (m_Data.TsuikaiPrm.SdDokuteiNum == 2) {
                        m_Data.TsuikaiTSRawData.SetSlopeDistance2(tTsuikaiItemData.SDistance2R);
                    }
                    m_Data.TsuikaiTSRawData.InputSD = true;
                }
            } else {
                if (m_Data.TsuikaiPrm.SdSetNum == 1) {
                    m_Data.TsuikaiTSRawData.SetSlopeDistance(Distance.DataEmpty);
                    m_Data.TsuikaiTSRawData.SetSlopeDistance2(Distance.DataEmpty);
                }
            }
        }

        /// <summary>指定インデックスの観測データを返す</summary>
        /// <param name="svyData">観測データ</param>
        /// <param name="index">インデックス</param>
        /// <returns></returns>
        static TsuikaiItemData GetTsuikaiItemData0(TsuikaiSvyData svyData, int index) {
            // Null data, an index out of range or a point with no items give null; callers then do
            // nothing.
            if (svyData == null || svyData.PointData == null)
                return null;
            if (0 <= index && index < svyData.PointData.Count) {
                TsuikaiPointData tTsuikaiPointData = svyData.PointData[index];
                if (tTsuikaiPointData.SvyItemData != null && 0 < tTsuikaiPointData.SvyItemData.Count)
                    return tTsuikaiPointData.SvyItemData[0];
            }
            return null;
        }

        /// <summary>
        /// False when the database add fails, and callers stop there. On round 1 a success sets
        /// FaceDirection to None before callers choose the next face.
        /// </summary>
        private bool PutTsuikaiData() {
            if (!m_Data.AddTsuikaiDataToDB(true))
                return false;

            if (m_Data.CurrentTsuikaiNum == 1)
                FaceDirection = FaceDirectionType.None;

            return true;
        }
        // 区分ごとの観測点数ﾁｪｯｸ
        private bool ChkMsrTens() {
            // Counts points of the current kubun; at PointDataMax or more a warning is shown on
            // both faces and the point is refused. Example: a maximum of 10 with 10 points already
            // stored returns false.
            int valNum = 0;
            for (int i = 0; i < m_Data.SvyData.PointData.Count; i++) {
                if (m_Data.SvyData.PointData[i].KanKubun == m_Data.TsuikaiPrm.KanKubun) {
                    valNum++;
                }
            }
            if (valNum >= m_Data.SvyData.PointDataMax) {
                string message = m_Data.GetFace2Message(TsuikaiPage.Measure, MeasureFormError.OverMaxMsrPnt);
                BothFaceFormShowWarinig(message, message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Remeasure is cleared first, and brm remembers it for the result page. A true
        /// CalSetKakusa opens the right-face result, stepping PointIndex back from Count onto the
        /// last point; otherwise FirstTsuikaiEnd picks the next step.
        /// </summary>
        private void FirstTsuikaiRecordNext() {

            bool brm = false;
            if (m_Data.MsrMode == MeasureMode.ReMsrPoint) {
                brm = true;
                ClearReMsrMode();
            }

            if (m_Data.SvyData.CalSetKakusa(m_Data.TsuikaiPrm, m_Data.MsrMode, m_Data.MeterUnit)) {
                if (m_Data.SvyData.PointIndex == m_Data.SvyData.PointData.Count) {
                    m_Data.SvyData.PointIndex -= 1;
                }

                m_NextFormType = NextFormType.PointResultFormR;
                TsuikaiResultForm tsuikairesultform = (TsuikaiResultForm)m_Data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Result);
                tsuikairesultform.ViewType = ResultView.SetKakusaR;
                tsuikairesultform.RmsrType = brm;
                MoveToThePage(tsuikairesultform);
            } else {
                FirstTsuikaiEnd();
            }
        }

        /// <summary>
        /// The typed-name flag is cleared. A ready result without m_PointAdd is reset to match
        /// whether both faces are done. In Exchange mode both faces done shows the result, and
        /// Face1 done moves to Face2 without refilling the list. Otherwise the list is refilled,
        /// and with HTsuikaiNum above 0 and at least one point the face becomes None.
        /// </summary>
        private void FirstTsuikaiEnd() {
            m_PointEdt = false;
            if (CanShowResult == true && m_PointAdd == false) {
                FaceDirection = FaceDirectionType.None;
                if (m_Data.ChkF1F2Finish()) {
                    CanShowResult = true;
                } else {
                    CanShowResult = false;
                }
            }
            if (m_Data.MsrMode == MeasureMode.Exchange) {
                if (m_Data.ChkF1F2Finish() && DspResultForm())
                    return;

                if (m_Data.ChkFaceFinish(FaceDirectionType.Face1)) {
                    FaceDirection = FaceDirectionType.Face2;
                    InitMsrForm(false);
                    return;
                }
            }

            InitMsrForm(true);

            if (m_Data.TsuikaiPrm.HTsuikaiNum > 0 && m_Data.SvyData.PointData.Count >= 1) {
                FaceDirection = FaceDirectionType.None;
            }
        }

        /// <summary>
        /// Later rounds always give true. On round 1, once m_PointAdd is set, it is false; the
        /// first time the single point at index 0 has both face angles, m_PointAdd is set and false
        /// returned; an empty list gives false.
        /// </summary>
        private bool CheckResultForm() {
            if (m_Data.CurrentTsuikaiNum == 1) {
                if (m_PointAdd == false) {
                    if (m_Data.SvyData.PointIndex == 0 && m_Data.SvyData.PointData.Count == 1) {
                        TsuikaiPointData tTsuikaiPointData = m_Data.SvyData.GetCurrentData();
                        if (tTsuikaiPointData.SvyItemData[0].HAngleR.HasValue && tTsuikaiPointData.SvyItemData[0].HAngleL.HasValue) {
                            m_PointAdd = true;
                            return false;
                        }
                    }

                    if (m_Data.SvyData.PointData.Count == 0)
                        return false;
                } else {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// m_Data.DispResultForm decides whether a result page is shown; when it is, the next type
        /// and FaceDirection None are set so OnActivated resumes correctly.
        /// </summary>
        private bool DspResultForm() {
            // 残りのｺﾝﾛｰﾙ点が他区分のみのとき
            bool returnflag = m_Data.DispResultForm(this);
            if (returnflag) {
                m_NextFormType = NextFormType.TsuikaiRsultForm;
                FaceDirection = FaceDirectionType.None;
            }
            return returnflag;
        }
        /// <summary>
        /// Leaves remeasure mode: original point id 0, Normal mode, FaceDirection None.
        /// </summary>
        private void ClearReMsrMode() {
            m_Data.OrgPntID = 0;
            m_Data.MsrMode = MeasureMode.Normal;
            FaceDirection = FaceDirectionType.None;
        }
        /// <summary>
        /// Example: exactly π gives Face1, 3.2 rad gives Face2.
        /// </summary>
        private FaceDirectionType CheckFaceMode(Angle Va) {
            return (double)Va > Math.PI ? FaceDirectionType.Face2 : FaceDirectionType.Face1;
        }
        /// <summary>
        /// The free-text case: round 1, Face1, Normal mode.
        /// </summary>
        private bool CheckTsuikaiFace() {
            if (m_Data.CurrentTsuikaiNum == 1 && m_Data.FaceMode == FaceDirectionType.Face1 && m_Data.MsrMode == MeasureMode.Normal)
                return true;
            return false;
        }
        /// <summary>
        /// Chooses the face to measure and rebuilds the list. With no points, it resets to round 1,
        /// Face1, Normal. Otherwise, if the current face has no unmeasured point, the other face is
        /// tried; if neither has one, the backsight of the current kubun decides.
        /// </summary>
        public void SettingMeasure() {
            if (m_Data.SvyData.PointData.Count == 0) {
                m_Data.CurrentTsuikaiNum = 1;
                m_Data.FaceMode = FaceDirectionType.Face1;
                m_Data.MsrMode = MeasureMode.Normal;
                if (m_Data.FaceMode != FaceDirectionType.Face1) {
                    m_Data.FaceMode = FaceDirectionType.Face1;
                    FaceDirection = m_Data.FaceMode;
                }
            } else {
                int tIndex = m_Data.CurrentTsuikaiNum - 1;
                if (FindNomsrPoint(tIndex) == false) {
                    FaceDirectionType tFaceMode = m_Data.FaceMode;
                    m_Data.FaceMode = m_Data.FaceMode == FaceDirectionType.Face1 ? FaceDirectionType.Face2 : FaceDirectionType.Face1;
                    if (FindNomsrPoint(tIndex) == false) {
                        int bkIndex = m_Data.SvyData.GetBkKubunIndex(m_Data.TsuikaiPrm.KanKubun);
                        // No backsight reading on either face: the face from before the toggle is
                        // restored.
                        if (m_Data.SvyData.PointBack[bkIndex].SvyItemData[tIndex].RawDataIdR == 0 && m_Data.SvyData.PointBack[bkIndex].SvyItemData[tIndex].RawDataIdL == 0) {
                            m_Data.FaceMode = tFaceMode;
                        } else {
                            // A missing right reading gives Face1 and a missing left reading gives
                            // Face2; with both present the toggled face stays.
                            if (m_Data.SvyData.PointBack[bkIndex].SvyItemData[tIndex].RawDataIdR == 0) m_Data.FaceMode = FaceDirectionType.Face1;
                            if (m_Data.SvyData.PointBack[bkIndex].SvyItemData[tIndex].RawDataIdL == 0) m_Data.FaceMode = FaceDirectionType.Face2;
                        }
                    }
                    FaceDirection = m_Data.FaceMode;
                }
            }
            SetPointName();
        }
        /// <summary>未観測の点があるか調べる</summary>
        /// <param name="tIndex">対回インデックス</param>
        /// <returns></returns>
        private bool FindNomsrPoint(int tIndex) {
            // True at the first point without this face's horizontal angle for round tIndex.
            for (int p = 0; p < m_Data.SvyData.PointData.Count; p++) {
                if (m_Data.SvyData.PointData[p].ChkItemHangle(tIndex, m_Data.FaceMode) == false) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>点名共通スタックに点名を保存する</summary>
        /// <param name="pointName"></param>
        internal void PointNameWriteStack(string pointName) {
            // Writes the name to the same stack file that SetPointName reads, so the next proposed
            // name starts from it.
            ComboBox_Name.StackPath = GetStackPath();
            ComboBox_Name.ReadStack("1"); // 1 文字以上を設定
            ComboBox_Name.Text = pointName;
            ComboBox_Name.WriteStack();
        }
        /// <summary>点名共通スタック格納ファイルのパスを取得する</summary>
        /// <returns></returns>
        private static string GetStackPath() {
        	// A fixed name shared by SetPointName and PointNameWriteStack so both use one stack.
        	return "InputPointName_Tsuikai";
        }

        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing) {
            // Disposes designer components before the base form releases its own resources.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuItem_Kubun = new System.Windows.Forms.MenuItem();
            this.menuItem_Auto = new System.Windows.Forms.MenuItem();
            this.panel_Back.SuspendLayout();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Info4
            // 
            this.label_Info4.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
            // 
            // label_Info3
            // 
            this.label_Info3.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
            // 
            // label_Info2
            // 
            this.label_Info2.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
            // 
            // label_Info1
            // 
            this.label_Info1.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
            // 
            // label_Data4
            // 
            this.label_Data4.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
            // 
            // label_Data3
            // 
            this.label_Data3.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
            // 
            // label_Data2
            // 
            this.label_Data2.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
            // 
            // label_Data1
            // 
            this.label_Data1.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold);
            // 
            // label_Title4
            // 
            this.label_Title4.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold);
            // 
            // label_Title3
            // 
            this.label_Title3.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold);
            // 
            // label_Title2
            // 
            this.label_Title2.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold);
            // 
            // label_Title1
            // 
            this.label_Title1.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold);
            // 
            // button_View
            // 
            this.button_View.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            // 
            // pictureBox_Title4
            // 
            this.pictureBox_Title4.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            // 
            // pictureBox_Title3
            // 
            this.pictureBox_Title3.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            // 
            // pictureBox_Title2
            // 
            this.pictureBox_Title2.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            // 
            // pictureBox_Title1
            // 
            this.pictureBox_Title1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            // 
            // label_Message
            // 
            this.label_Message.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            // 
            // pictureBox_Data1
            // 
            this.pictureBox_Data1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            // 
            // pictureBox_Data2
            // 
            this.pictureBox_Data2.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            // 
            // pictureBox_Data3
            // 
            this.pictureBox_Data3.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            // 
            // pictureBox_Data4
            // 
            this.pictureBox_Data4.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            // 
            // button_First
            // 
            this.button_First.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // button_Second
            // 
            this.button_Second.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // button_Third
            // 
            this.button_Third.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // button_Fourth
            // 
            this.button_Fourth.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // BaseFormMenu
            // 
            this.BaseFormMenu.MenuItems.Add(this.menuItem_Kubun);
            this.BaseFormMenu.MenuItems.Add(this.menuItem_Auto);
            this.BaseFormMenu.Popup += new System.EventHandler(this.BaseFormMenu_Popup);
            // 
            // menuItem_Kubun
            // 
            this.menuItem_Kubun.Text = "区分変更";
            this.menuItem_Kubun.Click += new System.EventHandler(this.menuItenKubun_Click);
            // 
            // menuItem_Auto
            // 
            this.menuItem_Auto.Text = "自動観測";
            this.menuItem_Auto.Click += new System.EventHandler(this.menuItem_Auto_Click);
            // 
            // TsuikaiMeasureForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Cancel;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.HelpContents = "surv_tsuikai_msr";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.MapTs;
            this.MenuItemEndVisible = true;
            this.Name = "TsuikaiMeasureForm";
            this.TargetSetCorrectionReadOnly = true;
            this.Text = "対回観測";
            this.MenuItemEndString = "この観測の終了";
            this.ButtonCancelClick += new System.EventHandler(this.button_Cancel_Click);
            this.Face2ButtonF1Click += new System.EventHandler(this.form_Face2F1_Click);
            this.MeasureAngleChanged += new BaseTsuikaiMeasureForm.MeasureAngleChangedHandler(this.form_AngleChanged);
            this.Face2ButtonOKClick += new System.EventHandler(this.button_Face2Ent_Click);
            this.ButtonOKClick += new System.EventHandler(this.button_OK_Click);
            this.MeasureCompleted += new BaseTsuikaiMeasureForm.MeasureCompletedHandler(this.form_MeasureCompleted);
            this.panel_Back.ResumeLayout(false);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private MenuItem menuItem_Kubun;

        #region イベント
        /// <summary>
        /// Designer-wired handlers forward to the Event_ methods holding the logic.
        /// </summary>
        private void form_AngleChanged(TSControl.TMeasureAngleData angleData) {
            Event_form_AngleChanged(angleData);
        }

        private void form_MeasureCompleted(TsuikaiTSRawData tsuikaiTSRawData) {
            Event_form_MeasureCompleted(tsuikaiTSRawData);
        }

        private void button_OK_Click(object sender, EventArgs e) {
            Event_ButtonOK_Click(sender, e);
        }

        private void button_Cancel_Click(object sender, EventArgs e) {
            Event_ButtonCancel_Click(sender, e);
        }
        /// <summary>
        /// When a result is ready, this button acts as Cancel and moves to the result. Otherwise,
        /// with Face2Draw on, it acts as OK only when the OK button is both enabled and visible.
        /// </summary>
        private void button_Face2Ent_Click(object sender, EventArgs e) {
            //【ユニット毎の要件】
            //基準方向標定中に中-仮の2面標定完了後、区分変更ボタンを押すと、結果画面に移る
            //（これまでは点名登録画面が表示されており、完了状態を押すと、「この画面の終了」以外では
            //区分変更ボタンを点滅・強調表示すら出来ない。）
            //その2面標定の結果表示で、区分変更ボタンを押すと、区分変更し、点名も新しくなるよう改変

            //以下追記　20150123　必要事項を追記
            //現行仕様確認
            //　点名登録画面が表示されている状態で、2面標定で同じ点を測定し、1面目完了した後の状態。(1)対測2点になっただけ。
            //　点名登録画面が表示されていない状態で、2面標定で同じ点を測定し、1面目完了した後の状態。(2)対測2点になっただけ。
            //必要事項
            //　(2)について、[2点]ラベルが出ており、区分変更押下時に違和感がある
            //　結果画面だと、対測2点表示でなく、「横」と表示され、[2点]ラベルがなくなり、区分変更押下時に違和感がない
            //　(2)に適用する。
            //　(1)への影響が出ないこと。

            if (CanShowResult == true) {
                Event_ButtonCancel_Click(sender, e);
                return;
            }

            if (Face2Draw == true)
                if (ButtonOK.Control.Enabled && ButtonOK.Control.Visible)
                    Event_ButtonOK_Click(sender, e);

        }
        private void BaseFormMenu_Popup(object sender, EventArgs e) {
            Event_BaseFormMenu_Popup(sender, e);
        }
        private void menuItenKubun_Click(object sender, EventArgs e) {
            Event_menuItenKubun_Click(sender, e);
        }
        private MenuItem menuItem_Auto;
        private void menuItem_Auto_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Opens the point picker with the listed names, the selected index (-1 becomes 0) and the
        /// current text. Nothing happens in real-time message mode.
        /// </summary>
        private void form_Face2F1_Click(object sender, EventArgs e) {

            try {
                if (RealTimeMessage == true)
                    return;

                bool tFace1 = Face1;

                int selectedIndex = ViewControl.ControlPointName.Control.SelectedIndex >= 0 ? ViewControl.ControlPointName.Control.SelectedIndex : 0;

                List<string> pointList = new List<string>(ViewControl.ControlPointName.Control.Items.Count);

                string currentPointName = ViewControl.ControlPointName.Control.Text;

                foreach (string pointName in ViewControl.ControlPointName.Control.Items) {
                    pointList.Add(pointName);
                }

                DialogResult tResult = DialogResult.OK;
                using (TsuikaiSelectFace2MsrPoint frm = new TsuikaiSelectFace2MsrPoint(m_Data, pointList, selectedIndex, currentPointName)) {
                    // m_NextFormType is None while the dialog is open, so an OnActivated call
                    // during it skips the page-return steps; the old value is put back afterwards.
                    NextFormType tNextFormType = m_NextFormType;
                    m_NextFormType = NextFormType.None;
                    tResult = frm.ShowDialog();
                    m_NextFormType = tNextFormType;
                    switch (tResult) {
                        case DialogResult.OK:
                            // A pick is applied only if the face did not change during the dialog:
                            // typed as text in the free-text case, or selected by index otherwise.
                            if (tFace1 == Face1) {
                                if (m_Data.CurrentTsuikaiNum == 1 && m_Data.FaceMode == FaceDirectionType.Face1 && m_Data.MsrMode == MeasureMode.Normal) {
                                    ViewControl.ControlPointName.Control.Text = frm.SelectedText;
                                } else {
                                    ViewControl.ControlPointName.Control.SelectedIndex = frm.SelectedIndex;
                                }
                            }
                            break;
                        // Abort leaves remeasure or exchange mode and moves to the Kubun page.
                        case DialogResult.Abort:
                            m_Data.MsrMode = MeasureMode.Normal;
                            MoveToThePage(m_Data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Kubun));
                            break;
                        default:
                            break;
                    }
                }

            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion
    }
}
