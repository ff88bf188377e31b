/*
 * Records and checks repeated surveying observations of horizontal angle, vertical angle and slope
 * distance, taken on two faces over several rounds from one instrument station. The input pages
 * fill the Temp* fields; RecTsuikaiData copies them into m_TsuikaiTSRawData, and
 * AddTsuikaiDataToDB writes the station and point through TsuikaiDataControl, updates SvyData,
 * logs the record and prepares the next point name. State is shared through members inherited from
 * TsuikaiDBData, chiefly SvyData, TsuikaiPrm, CurrentTsuikaiNum and MsrMode. PointList runs the
 * edit dialog, then the CheckDel* chain brings SvyData back in line with the deleted or renamed
 * records. EndTsuikaiMeasure closes a station by setting success flags and then moving the station
 * names forward.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    ///　追開観測計算用パラメータ
    /// </summary>
    class TsuikaiData : TsuikaiDBData
    {
        #region フィールド定義

        // 追加観測器械点名カウンター
        private int m_InstCunt = 0;

        /// <summary> 追開編集画面 </summary>
        private TsuikaiPageManager m_TsuikaiPageForm;

        /// <summary> 追開登録用 選択局情報 </summary>
        private TsuikaiStation m_TsuikaiStation = new TsuikaiStation();

        /// <summary> 追開登録用 選択観測生データ </summary>
        private TsuikaiTSRawData m_TsuikaiTSRawData = new TsuikaiTSRawData();

        /// <summary> TargetSetDataのReadCurrent値保存用 </summary>
        private TargetSetData m_TargetSetDataInit;

        /// <summary> 観測時における倍角差の表示判断用フラグ </summary>
        private FaceDirectionType m_FaceMode = FaceDirectionType.Face1;

        /// <summary> 手簿 新規点名設定 </summary>
        private string m_NextPointName = "";

        /// <summary> 自動読取モード </summary>
        private AutoMode m_AutoMode;

        /// <summary> 自動遷移自動ロックモード </summary>
        private bool m_AutoLock = false;

        /// <summary> HAngleの設定が済んだフラグ　Result Formでしか操作不可 </summary>
        private bool m_SetHAngle = false;


        /// <summary> デバッグ設定情報 </summary>
        DebugPrmIO m_DebugPrm = new DebugPrmIO();

        /// <summary> 追開プレフォーム生観測データ用点名 </summary>
        private string m_TempPointName = "";

        /// <summary> 追開プレフォーム生観測データ用ターゲット高 </summary>
        private Distance m_TempTargetHeight = Distance.DataEmpty;

        /// <summary> 追開プレフォーム生観測データ用点種 </summary>
        private TkPointType m_TempPointType = TkPointType.Normal;

        /// <summary> 追開プレフォーム生観測データ用属性コード </summary>
        private string m_TempAtrbCode = String.Empty;

        /// <summary> 追開プレフォーム生観測データ用記録種別 </summary>
        private RecordKind m_TempRecordKind = RecordKind.HaVaSd;

        /// <summary> 局情報リスト </summary>
        private List<DbTkStation> m_ListStation = null;

        #endregion

        #region プロパティ

        // プレフォームページ取得用
        public TsuikaiPageManager TsuikaiPageForm
        {
            get { return m_TsuikaiPageForm; } set { m_TsuikaiPageForm = value; }
        }
        /// <summary> 追開登録用 選択局情報 </summary>
        public TsuikaiStation TsuikaiStation
        {
            get { return m_TsuikaiStation; } set { m_TsuikaiStation = value; }
        }
        /// <summary> 追開登録用 選択観測生データ </summary>
        public TsuikaiTSRawData TsuikaiTSRawData
        {
            get { return m_TsuikaiTSRawData; } set { m_TsuikaiTSRawData = value; }
        }
        /// <summary> 観測時における倍角差の表示判断用フラグ </summary>
        public FaceDirectionType FaceMode
        {
            get { return m_FaceMode; } set { m_FaceMode = value; }
        }
        /// <summary> 手簿 新規点名設定 </summary>
        public string NextPointName
        {
            get { return m_NextPointName; } set { m_NextPointName = value; }
        }
        /// <summary> 自動読取モード </summary>
        public AutoMode AutoMode
        {
            get { return m_AutoMode; } set { m_AutoMode = value; }
        }
        /// <summary> 自動遷移自動ロックモード </summary>
        public bool AutoLock
        {
            get { return m_AutoLock; } set { m_AutoLock = value; }
        }
        /// <summary> HAngleの設定が済んだフラグ</summary>
        public bool SetHAngle
        {
            get { return m_SetHAngle; } set { m_SetHAngle = value; }
        }
        /// <summary> デバッグ設定情報 </summary>
        public DebugPrmIO DebugPrm { get { return m_DebugPrm; } set { m_DebugPrm = value; } }
        /// <summary> 追開プレフォーム生観測データ用点名 </summary>
        public string TempPointName { get { return m_TempPointName; } set { m_TempPointName = value; } }
        /// <summary> 追開プレフォーム生観測データ用ターゲット高 </summary>
        public Distance TempTargetHeight { get { return m_TempTargetHeight; } set { m_TempTargetHeight = value; } }
        /// <summary> 追開プレフォーム生観測データ用点種 </summary>
        public TkPointType TempPointType { get { return m_TempPointType; } set { m_TempPointType = value; } }
        /// <summary> 追開プレフォーム生観測データ用属性コード </summary>
        public string TempAtrbCode { get { return m_TempAtrbCode; } set { m_TempAtrbCode = value; } }
        /// <summary> 追開プレフォーム生観測データ用記録種別 </summary>
        public RecordKind TempRecordKind { get { return m_TempRecordKind; } set { m_TempRecordKind = value; } }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// Sets the inherited MeterUnit, which DispResultForm later passes to CalTuiKakusa, and
        /// loads the debug parameters into m_DebugPrm once, before any caller can read DebugPrm.
        /// </summary>
        public TsuikaiData()
        {
            this.MeterUnit = ConstantData.DistanceMeasureRound;
            m_DebugPrm.Read();
        }
        #endregion

        /// <summary>
        ///  鉛直角の仰角の表示チェック(Method 10)
        /// </summary>
        /// <returns></returns>
        public bool CheckVadirection()
        {
            // The angle parameters are read fresh on every call, so a change saved elsewhere since
            // the last check is picked up.
            AnglePrmIO aPrm = new AnglePrmIO();
            aPrm.Read();

            // A Compass zero direction is not accepted: a warning is shown and the
            // initial-parameter dialog opens directly on its V0Direction page for the current
            // station, so the user can change the setting.
            if (aPrm.V0Direction == AngleV0Direction.Compass)
            {
                MesBox.Show(Properties.Resources.MsgWarning_IrregalVADir, MessageBoxIcon.Warning);
                using (InitialPrmForm form = new InitialPrmForm(DataCenter.CurrentStation))
                {
                    form.ActivePages = InitialPrmForm.Pages.V0Direction;
                    form.ShowDialog();
                }
                // Reads again because the dialog may have saved a new setting; without this, the
                // test below would still see the value read before the dialog.
                aPrm.Read();
            }
            // Returns false only when the setting is still Compass after the dialog, which lets
            // the caller stop before any measuring starts.
            if (aPrm.V0Direction == AngleV0Direction.Compass) return false;
            return true;
        }

        /// <summary>
        /// 入力されたパラメーターから１観測における観測数を取得する。
        /// </summary>
        /// <param name="tPrm"></param>
        /// <returns></returns>
        public int GetTsuikaiTens(TsuikaiPrmIO tPrm)
        {
            // 999 is returned for any HTsuikaiNum outside 1 to 3, because no case replaces it.
            int count = 999;
            switch (tPrm.HTsuikaiNum)
            {
                case 1:
                    // 0x10 * 3 gives 48.
                    count = (0x10) * 3;
                    break;
                case 2:
                    // 0x04 * 4 gives 16.
                    count = (0x04) * 4;
                    break;
                case 3:
                    // 0x01 * 5 gives 5.
                    count = (0x01) * 5;
                    break;
            }
            return count;
        }

        /// <summary>
        /// 追開観測での総観測回数取得
        /// </summary>
        /// <returns></returns>
        public int GetMsrCount()
        {
            // Only the first round counts; for round 2 or later the total is 0, whatever
            // SdDokuteiNum holds.
            int count = 0;
            if (CurrentTsuikaiNum == 1)
            {
                count = TsuikaiPrm.SdDokuteiNum;
            }

            return count;
        }

        /// <summary>
        /// 追開観測のAuto読取専用時の総観測回数取得
        /// </summary>
        /// <returns></returns>
        public int GetAutoMsrCount()
        {
            int count = 0;
            // Both conditions are needed: for example, round 1 with SdSetNum 1 returns 0, and only
            // round 1 with SdSetNum 2 returns SdDokuteiNum.
            if ((CurrentTsuikaiNum == 1) && (TsuikaiPrm.SdSetNum == 2))
            {
                count = TsuikaiPrm.SdDokuteiNum;
            }

            return count;
        }

        /// <summary>結果画面を表示させる</summary>
        /// <remarks>表示フラグがtrue：結果表示へ遷移する / false：データ取得から再測定を行う</remarks>
        /// <param name="form"></param>
        /// <returns></returns> 
        public bool DispResultForm(TsuikaiMeasureForm form)
        {
            // The && short-circuits, so the differences are computed by CalTuiKakusa only after
            // ChkTmsrFinish confirms the round is complete for the current category and mode; if
            // either step fails the caller gets false and stays on measurement.
            if (SvyData.ChkTmsrFinish(CurrentTsuikaiNum, MsrMode, TsuikaiPrm.KanKubun) &&
                SvyData.CalTuiKakusa(CurrentTsuikaiNum, MeterUnit))
            {
                TsuikaiResultForm resultForm = (TsuikaiResultForm)m_TsuikaiPageForm.GetPageInstance(TsuikaiPage.Result);
                // The round's differences (CalTuiKakusa): the view the result page shows them in and
                // whose OK goes on to the next round (All is one it has no case for).
                resultForm.ViewType = ResultView.TuiKakusa;
                // The measure form performs the page change, so the result page must come from
                // m_TsuikaiPageForm, which has to be set before this call.
                form.MoveToThePage(resultForm);
                return true;
            }
            return false;
        }

        /// <summary>全ての計算が正常に終了しているか調べて正常終了フラグをつける。</summary>
        /// <remarks>
        /// 局データごとに観測データ数をチェック
        /// 入力された観測回数が完了しているかチェック
        /// </remarks>
        public void PutSuccesFlag()
        {
            // Loops over each parameter set in TsuikaiPrmList; each set carries its own KanKubun
            // and HTsuikaiNum, and the success flag is set per KanKubun.
            for (int i = 0; i < this.SvyData.TsuikaiPrmList.Count; i++)
            {
                // When there are no result entries at all, every category in the list is marked
                // successful without its points being checked.
                if (SvyData.ResultData.Count == 0)
                {
                    TsuikaiDataControl.SetSuccesStatus(
                                        this.DataCenter,
                                        m_TsuikaiStation,
                                        this.SvyData.TsuikaiPrmList[i].KanKubun);
                }
                else
                {
                    // Otherwise a category is marked once for each result entry with the same
                    // KanKubun, and only if EndOfTsuikai finds every point of that category
                    // complete for its HTsuikaiNum.
                    foreach (TsuikaiResultData reslutData in SvyData.ResultData)
                    {
                        if (reslutData.KanKubun == SvyData.TsuikaiPrmList[i].KanKubun
                            && EndOfTsuikai(this.SvyData.TsuikaiPrmList[i].KanKubun,
                                            this.SvyData.TsuikaiPrmList[i].HTsuikaiNum))
                        {
                            TsuikaiDataControl.SetSuccesStatus(
                                                this.DataCenter,
                                                m_TsuikaiStation,
                                                this.SvyData.TsuikaiPrmList[i].KanKubun);
                        }
                    }
                }
            }

        }

        /// <summary> 全ての測定が終了しているか調べる。</summary>
        private bool EndOfTsuikai(TkSurveyType kanKubun, int HNum)
        {
            // An HNum of 0 in round 1 counts as finished at once, before any point is looked at.
            if (HNum == 0 && CurrentTsuikaiNum == 1)
            {
                return true;
            }
            // Goes through all points, looks only at those of the given category, and returns
            // false at the first missing right or left horizontal angle; for example, with HNum 3
            // a normal point needs both angles in items 0, 1 and 2.
            for (int i = 0; i < SvyData.PointData.Count; i++)
            {
                if (SvyData.PointData[i].KanKubun == kanKubun)
                {
                    for (int j = 0; j < HNum; j++)
                    {
                        // 後視読取りで、1点目以外のデータの場合は無視。
                        if ((SvyData.PointData[i].PointType == TkPointType.Backsight) && (j > 0)) break;

                        // Indexes SvyItemData[j] directly, so each matching point is expected to
                        // hold at least HNum item entries, or one entry if it is a backsight.
                        if (!SvyData.PointData[i].SvyItemData[j].HAngleR.HasValue
                            || !SvyData.PointData[i].SvyItemData[j].HAngleL.HasValue)
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 点単位で計算済みフラグを立てる。
        /// </summary>
        internal void PutValidFlag()
        {
            // 測定データを取得する
            TsuikaiRawDataList = TsuikaiDataControl.GetTsuikaiPointList(DataCenter, this.TsuikaiStation);

            // 計算済みのデータ番号が記録された配列
            List<int> validList = new List<int>();

            // 各点の最後の正・反観測データを対象とする
            for (int i = 0; i < SvyData.PointData.Count; i++)
            {
                // The name is copied into a local so that both anonymous delegates below compare
                // against the point of this iteration.
                string PointName = SvyData.PointData[i].PointName;

                // FindLastIndex picks the latest Face1 record of the current round for this point,
                // so older retried records of the same point and face stay unmarked.
                int indexF1 = TsuikaiRawDataList.FindLastIndex(
                                delegate(TsuikaiTSRawData data)
                                {
                                    return 
                                        (data.TsuikaiNumber == CurrentTsuikaiNum)
                                        && (data.Face1 == true) && (data.PointName == PointName);
                                }
                            );
                // The same search for the Face2 record; each point adds at most two indices, one
                // per face.
                int indexF2 = TsuikaiRawDataList.FindLastIndex(
                                delegate(TsuikaiTSRawData data)
                                {
                                    return
                                    (data.TsuikaiNumber == CurrentTsuikaiNum)
                                    && (data.Face1 == false) && (data.PointName == PointName);
                                }
                            );
                // -1 means the point has no record on that face in this round, so nothing is added
                // for it.
                if (indexF1 != (-1))
                {
                    validList.Add(indexF1);
                }
                if (indexF2 != (-1))
                {
                    validList.Add(indexF2);
                }
            }
            // Each chosen record is loaded into a new TsuikaiTSRawData, flagged ValidData and
            // written back through EditTsuikaiPoint; the entries of TsuikaiRawDataList are not set
            // here.
            foreach (int id in validList)
            {
                TsuikaiTSRawData tuikaiData = new TsuikaiTSRawData();
                tuikaiData.Copy(TsuikaiRawDataList[id]);
                tuikaiData.ValidData = true;
                TsuikaiDataControl.EditTsuikaiPoint(DataCenter, tuikaiData);
            }
            return;
        }

        /// <summary>Face2サイドメニューの表示を判断して設定を行うメソッド。</summary>
        /// <param name="face2Title">サイドメニューの表示情報</param>
        /// <param name="face">面</param>
        /// <param name="bForce">表示情報を強制的に再描画する場合は true</param>
        public void SetTitileMessage(Face2Title face2Title, FaceDirectionType face, bool bForce)
        {
            // change records whether any displayed value differs, so the side menu is redrawn at
            // most once and only when needed, unless bForce is set.
            bool change = false;

            // サイドメニューへの表示
            if (bForce)
            {
                change = true;
            }
            // The backsight marker is shown only for the first point of round 1 on Face1; any
            // other point, round or face clears it.
            if ((SvyData.PointIndex == 0) && (this.CurrentTsuikaiNum == 1) && (face == FaceDirectionType.Face1))
            {
                if (!face2Title.BackSight)
                {
                    change = true;
                    face2Title.BackSight = true;
                }
            }
            else
            {
                if (face2Title.BackSight)
                {
                    change = true;
                    face2Title.BackSight = false;
                }
            }

            // The round number, face and survey category are each copied only when they differ,
            // and each difference sets change.
            if (face2Title.Count != this.CurrentTsuikaiNum)
            {
                change = true;
                face2Title.Count = this.CurrentTsuikaiNum;
            }
            if (face2Title.FaceDirection != face)
            {
                change = true;
                face2Title.FaceDirection = face;
            }
            if (face2Title.SurveyType != TsuikaiPrm.KanKubun)
            {
                change = true;
                face2Title.SurveyType = TsuikaiPrm.KanKubun;
            }
            // A mode other than Normal shows the ReMeasure way; the next block switches it back
            // once MsrMode returns to Normal, for example after a remeasure ends with the title
            // still showing ReMeasure.
            if ((this.MsrMode != MeasureMode.Normal) 
                && (face2Title.MeasureWay == Face2Title.Way.Normal))
            {
                change = true;
                face2Title.MeasureWay = Face2Title.Way.ReMeasure;
            }
            if ((this.MsrMode == MeasureMode.Normal) 
                && (face2Title.MeasureWay == Face2Title.Way.ReMeasure))
            {
                change = true;
                face2Title.MeasureWay = Face2Title.Way.Normal;
            }

            // A single Refresh covers every field updated above.
            if (change)
            {
                face2Title.Refresh();
            }
        }

        /// <summary>
        /// 測定完了を判定する。
        /// </summary>
        /// <param name="InputSD">手入力SDの有無</param>
        /// <returns>残りを自動計測する場合は読取回数, 測定完了の場合は0</returns>
        public int SetMeasureOK(ViewMsrControl viewControl, Distance sDistance1R, bool InputSD, bool isFace1, int SdSetNum)
        {
            // OK stays enabled unless a measured distance still needs further readings, in which
            // case the Measure button is shown instead.
            bool OKflag = true;
            bool meashrVisible = false;

            // Only a measured slope distance that was not typed in by hand can call for more
            // readings.
            if (sDistance1R.HasValue && !InputSD)
            {
                // With one distance set only Face1 needs the extra readings; with any other
                // SdSetNum both faces do, so for example SdSetNum 2 on Face2 disables OK and
                // returns SdDokuteiNum.
                if (SdSetNum == 1)
                {
                    if (isFace1)
                    {
                        OKflag = false;
                        meashrVisible = true;
                    }
                }
                else
                {
                    OKflag = false;
                    meashrVisible = true;
                }
            }

            // OKボタンの表示/非表示
            viewControl.ControlOK.Enabled = OKflag;


            // Measure ボタンの表示
            viewControl.ControlMeasure.Visible = meashrVisible;

            // ターゲットNo.の表示
            viewControl.ControlTargetNo1.Visible = isFace1? meashrVisible: false;
            // The two target-number labels appear only on Face1 and only while Measure is shown;
            // on Face2 they are always hidden.
            viewControl.ControlTargetNo2.Visible = isFace1? meashrVisible: false;

            // 読取回数取得
            if (meashrVisible)
            {
                // The return value tells the caller how many readings to take automatically; 0
                // means the measurement is complete.
                return TsuikaiPrm.SdDokuteiNum;
            }
            return 0;
        }

        /// <summary>
        /// 測定終了時に局名を次局名に切り替え、追加局の数＋１する。
        /// </summary>
        public void EndTsuikaiMeasure()
        {
            // The success flags are set while m_TsuikaiStation still holds the finished station's
            // names; SetNextStationName must come after, because it changes those names.
            PutSuccesFlag();
            SetNextStationName();
            // m_InstCunt counts closed stations; AddTsuikaiDataToDB reads it to skip next-name
            // handling for the second point of a later station.
            m_InstCunt++;
        }
        /// <summary>
        /// 追加観測データ保存時の次局名をセットする。
        /// </summary>
        public void SetNextStationName()
        {
            // The old instrument point becomes the backsight, and the new instrument name is made
            // by PointNameUtility.IncrementPointName from the old one; this order matters, because
            // swapping the lines would lose the old instrument name.
            m_TsuikaiStation.BackSightName =  m_TsuikaiStation.InstrumentName;
            m_TsuikaiStation.InstrumentName = PointNameUtility.IncrementPointName(m_TsuikaiStation.InstrumentName);
        }

        /// <summary>ターゲットの位置に応じた基準のHzを求める。</summary>
        public Angle GetBaseAngle()
        {
            // Rounds outside 1 to 3 keep the 0.0 start value.
            Angle Ha = (Angle)0.0;

            switch (this.CurrentTsuikaiNum)
            {
                case 1:
                    Ha = (Angle)0.0;
                    break;
                case 2:
                    // Round 2 uses 270.0 when HTsuikaiNum is 2 and 240.0 for any other count;
                    // round 3 always uses 120.0.
                    if (this.TsuikaiPrm.HTsuikaiNum == 2)
                    {
                        Ha = (Angle)270.0;
                    }
                    else
                    {
                        Ha = (Angle)240.0;
                    }
                    break;
                case 3:
                    Ha = (Angle)120.0;
                    break;
            }
            return Ha;
        }

        /// <summary>
        /// 水平角較差の最大値を見つける。
        /// </summary>
        public int CalcMaxHkakusa(int MsrEndNum)
        {
            // MaxFullSet starts at 1, so 1 is returned when no difference exists; MaxHa starts at
            // -1, so the first non-null difference wins even when it is 0.
            int MaxFullSet = 1;
            int MaxHa = -1;
            // 何回目の測定が最大較差なのかを見つける。
            for (int i = 0; i < MsrEndNum; i++)
            {
                for (int j = 0; j < SvyData.PointData.Count; j++)
                {
                    // Points with fewer items than the set being checked are skipped, so points
                    // with differing item counts can be mixed.
                    if (SvyData.PointData[j].SvyItemData.Count > i)
                    {
                        int CurrntHa;
                        if (SvyData.PointData[j].SvyItemData[i].HaKakusa != null)
                        {
                            // The difference is cast to int before its absolute value is taken,
                            // and the strict < keeps the earliest set on ties; for example, |−5|
                            // in set 1 and |5| in set 2 returns 1.
                            CurrntHa = Math.Abs((int)SvyData.PointData[j].SvyItemData[i].HaKakusa);
                            if (MaxHa < CurrntHa)
                            {
                                MaxHa = CurrntHa;
                                MaxFullSet = i + 1;
                            }
                        }
                    }
                }
            }

            return MaxFullSet;
        }

        /// <summary>
        /// F1/F2の観測が終了しているかをチェック
        /// </summary>
        /// <returns></returns>
        public bool ChkF1F2Finish()
        {
            return (SvyData.ChkF1F2Finish(CurrentTsuikaiNum));
        }

        /// <summary>
        /// 対回数分の観測が終了しているかをチェックする。
        /// </summary>
        /// <returns></returns>
        public bool ChkTmsrFinish()
        {
            // Passes the current round, mode and category to SvyData, the same check
            // DispResultForm makes before it computes differences.
            return (SvyData.ChkTmsrFinish(CurrentTsuikaiNum, MsrMode, TsuikaiPrm.KanKubun));
        }

        /// <summary>
        /// 指定された面の測定が終了しているかをチェック。
        /// </summary>
        /// <param name="Face"></param>
        /// <returns></returns>
        public bool ChkFaceFinish(FaceDirectionType Face)
        {
            // ChkFaceFinish and ChkFaceNoFinish both pass the face with the current round, mode
            // and category, so a result reflects the TsuikaiPrm that is active at the time of the
            // call.
            return (SvyData.ChkFaceFinish(CurrentTsuikaiNum, MsrMode, TsuikaiPrm.KanKubun, Face));
        }
        
        /// <summary>
        /// 指定された面の測定が終了していないかチェック。
        /// </summary>
        /// <param name="Face"></param>
        /// <returns></returns>
        public bool ChkFaceNoFinish(FaceDirectionType Face)
        {
            return (SvyData.ChkFaceNoFinish(CurrentTsuikaiNum, MsrMode, TsuikaiPrm.KanKubun, Face));
        }

        /// <summary>
        /// 編集データの不正が発生していないかインプットデバイスからチェックする。
        /// </summary>
        /// <param name="pointName"></param>
        /// <returns></returns>
        public bool ChkEditData(string pointName)
        {
            // An error is turned into its resource message and shown as a warning before false is
            // returned, so the caller only has to act on the bool.
            TsuikaiRecordError err = ChkUsedPointName(pointName);
            if (err != TsuikaiRecordError.OK)
            {
                string msg = String.Empty;
                switch (err)
                {
                    case TsuikaiRecordError.Error_InvalidInputData:
                        msg = Properties.Resources.MsgWarning_InvalidInputData;
                        break;
                    case TsuikaiRecordError.Error_SameWithOtherPointName:
                        msg = Properties.Resources.MsgWarning_SamePointName;
                        break;
                    case TsuikaiRecordError.Error_SameWithStationName:
                        msg = Properties.Resources.MsgWarning_SameWithStationName;
                        break;
                }
                MesBox.Show(msg, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 編集データの不正が発生していないかインプットデバイスからチェックする。
        /// </summary>
        /// <param name="pointName"></param>
        /// <param name="showFace2Msg"></param>
        /// <returns></returns>
        public bool ChkEditData(string pointName, bool showFace2Msg)
        {
            // 重複点名・局名がないチェック
            TsuikaiRecordError err = ChkUsedPointName(pointName);
            // Runs the same empty, station-name and duplicate checks and shows the same warnings
            // as the single-argument overload.
            if (err != TsuikaiRecordError.OK)
            {
                string msg = String.Empty;
                switch (err)
                {
                    case TsuikaiRecordError.Error_InvalidInputData:
                        msg = Properties.Resources.MsgWarning_InvalidInputData;
                        break;
                    case TsuikaiRecordError.Error_SameWithOtherPointName:
                        msg = Properties.Resources.MsgWarning_SamePointName;
                        break;
                    case TsuikaiRecordError.Error_SameWithStationName:
                        msg = Properties.Resources.MsgWarning_SameWithStationName;
                        break;
                }
                MesBox.Show(msg, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary> 最終データチェックOK後の登録</summary>
        /// <param name="RType">観測タイプ AutoMode=true </param>
        /// <param name="Va"> 観測高度 </param>
        /// <param name="Sd1"> 距離1 </param>
        /// <param name="Sd2"> 距離2 </param>
        public bool RecTsuikaiData(bool RType, Angle Va, Distance Sd1, Distance Sd2)
        {
            //  生観測データに測定データを設定する
            m_TsuikaiTSRawData.PointName = m_TempPointName;
            // The point name, target height, point type and code saved from the preform go into
            // the raw record before either recording path runs, so both paths see them.
            m_TsuikaiTSRawData.SetTargetHeight(m_TempTargetHeight);
            m_TsuikaiTSRawData.PointType = m_TempPointType;
            m_TsuikaiTSRawData.PointCode = m_TempAtrbCode;

            // When RType is true, the measured record is trimmed to the saved record kind; when it
            // is false, the values typed on screen are compared with the measured ones.
            if (RType)
            {   //観測タイプがAutoModeのみ
                SetRawDataNormalRecord(m_TempRecordKind);
            }
            else
            {   //観測タイプがAutoMode以外
                SetRawDataManualRecord(Va, Sd1, Sd2);
            }

            // 生観測データの登録
            if (!AddTsuikaiDataToDB(true))
            {
                return false;
            }


            // After a successful write only the type, code and kind go back to their defaults; the
            // point name and target height carry over to the next record.
            m_TempPointType = TkPointType.Normal;
            m_TempAtrbCode = String.Empty;
            m_TempRecordKind = RecordKind.HaVaSd;
            return true;
        }
        #region 対回リスト

        /// <summary>
        /// 追開観測点リストを表示する。
        /// </summary>
        /// <returns></returns>
        public PntListStatus PointList()
        {
            // With no points there is nothing to edit: a warning is shown and Normal is returned
            // without the dialog being opened.
            if (SvyData.PointData.Count == 0)
            {
                MesBox.Show(Properties.Resources.MsgWarning_NoObservationData, MessageBoxIcon.Warning);
                return PntListStatus.Normal;
            }

            // The edit dialog gets a one-item station list holding only the current station,
            // selected at index 0.
            TsuikaiStationList = new List<TsuikaiStation>();
            TsuikaiStationList.Add(m_TsuikaiStation);
            CurrentStatonNo = 0;
            using (TsuikaiEditPageManage form = new TsuikaiEditPageManage(this.DataCenter, this))
            {
                form.ShowDialog();
            }

            // A null TsuikaiRawDataList after the dialog counts as everything deleted: the station
            // is removed from the database and the points in memory are cleared, with PointIndex
            // reset to 0.
            if (this.TsuikaiRawDataList == null)
            {
                TsuikaiDataControl.DeleteTsuikaiStaion(this.DataCenter, m_TsuikaiStation);
                SvyData.PointData.Clear();
                SvyData.PointIndex = 0;
                return PntListStatus.AllDelete;
            }

            // Otherwise the in-memory points are brought in line with the deletions and renames
            // made in the dialog.
            return CheckDelPoint();
        }

        /// <summary>
        /// 削除された測定点を確認。
        /// </summary>
        private PntListStatus CheckDelPoint()
        {
            // Steps run in this order: deleted directional points are removed first, then cleared
            // measurement IDs, then renamed points, and last PointIndex is clamped.
            PntListStatus status = PntListStatus.Normal;
            if (SvyData.PointData == null) return status;
            CheckDelDirPoint(ref status);
            CheckDelPoint(ref status);
            CheckChangeName();
            // PointIndex may equal Count, which points to the next new point, but may not go
            // beyond it; for example, 3 points left with index 5 gives 3.
            if (SvyData.PointIndex > SvyData.PointData.Count)
            {
                SvyData.PointIndex = SvyData.PointData.Count;
            }

            return status;
        }

        /// <summary>
        /// 削除された方向点情報を削除。
        /// </summary>
        /// <param name="status"></param>
        private void CheckDelDirPoint(ref PntListStatus status)
        {
            // Nothing happens when either list is missing.
            if (SvyData.PointData == null || DelDirPntIDList == null) return;

            // For each deleted directional ID, the first point holding it is dropped; the break
            // leaves the inner loop at once, because RemoveAt shifts the later indices.
            for (int i = 0; i < DelDirPntIDList.Count; i++)
            {
                for (int j = 0; j < SvyData.PointData.Count; j++)
                {
                    if (ChkMsrPntID(SvyData.PointData[j], DelDirPntIDList[i]))
                    {
                        SvyData.PointData[j].RmrOrgData = null;
                        SvyData.PointData.RemoveAt(j);

                        // This assigns DirDelete instead of ORing it, so any earlier flags in
                        // status are replaced.
                        status = PntListStatus.DirDelete;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 削除されたポイントを観測リストから削除
        /// </summary>
        /// <param name="status"></param>
        private void CheckDelPoint(ref PntListStatus status)
        {
            if (DelMsrPntIDList != null)
            {
                // tIndex is the zero-based item index of the current round; round 2 gives 1.
                int tIndex = CurrentTsuikaiNum - 1;
                for (int i = 0; i < DelMsrPntIDList.Count; i++)
                {
                    // Each deleted ID is checked against the measured points first and then
                    // against the backsight points.
                    CheckDelMsrPointMain(i, tIndex, ref status);
                    CheckDelBSPointMain(i, tIndex, ref status);
                }
            }
        }

        /// <summary>
        /// 削除対象点か調べる。
        /// </summary>
        /// <param name="i"></param>
        /// <param name="tIndex"></param>
        /// <param name="status"></param>
        private void CheckDelMsrPointMain(int i, int tIndex, ref PntListStatus status)
        {
            if (SvyData.PointData == null) return;

            // Only the first point whose item holds the ID is handled; the right-side ID is tested
            // before the left, and either match ends the scan.
            for (int j = 0; j < SvyData.PointData.Count; j++)
            {
                TsuikaiItemData iData = GetSvyItemData(j, tIndex);
                if (iData == null) continue;

                if (CompareDelMsrPntID(i, iData.RawDataIdR))
                {
                    CheckDelMsrPointR(i, j, tIndex, ref status);
                    break;
                }
                if (CompareDelMsrPntID(i, iData.RawDataIdL))
                {
                    CheckDelMsrPointL(i, j, tIndex, ref status);
                    break;
                }
            }
        }

        /// <summary>
        /// 削除対象の点を判定（右）
        /// </summary>
        /// <param name="i"></param>
        /// <param name="index"></param>
        /// <param name="tIndex"></param>
        /// <param name="status"></param>
        private void CheckDelMsrPointR(int i, int index, int tIndex, ref PntListStatus status)
        {
            if (SvyData.PointData == null) return;

            TsuikaiItemData iData = GetSvyItemData(index, tIndex);
            TsuikaiPointData pData = GetPointData(index);
            if (iData != null && pData != null)
            {
                bool removed = false;

                // 生観測データがIDを持っていない場合
                int tNum = Get_tNum(index);
                // Get_tNum counts a point's leading items that hold a raw ID; a point with only
                // one such item in round 1 and no left vertical angle is removed completely
                // instead of being cleared.
                if (tNum == 1 && CurrentTsuikaiNum == 1)
                {
                    // 再計算用観測データの場合は点情報自体を削除
                    if (!iData.VAngleL.HasValue)
                    {
                        pData.RmrOrgData = null;
                        SvyData.PointData.RemoveAt(index);
                        removed = true;
                    }
                }

                // Otherwise only the Face1 data of item tIndex is cleared, and the point stays in
                // the list.
                if (!removed)
                {
                    // 正側の観測データをクリア
                    pData.ClrObservesF1(tIndex, true, MsrMode);

                    // 再計算用データが残っている場合は復元する
                    if (pData.RmrOrgData != null)
                    {
                        // Later entries of the deletion list are searched for an ID that SrcRmrIDR
                        // finds in the point's saved data; on a hit, PointIndex is pointed at this
                        // point for RestoreData and then set back.
                        for (int ii = i + 1; ii < DelMsrPntIDList.Count; ii++)
                        {
                            if ((0 <= ii) && (ii < DelMsrPntIDList.Count) && pData.SrcRmrIDR(DelMsrPntIDList[ii]))
                            {
                                int curIndex = SvyData.PointIndex;
                                SvyData.PointIndex = index;
                                RestoreData(ResultView.TuiKakusa);
                                SvyData.PointIndex = curIndex;
                                // This early return also skips setting PntDelete in status for
                                // this deletion.
                                return;
                            }
                        }
                    }
                }
                status |= PntListStatus.PntDelete;
            }
        }

        /// <summary>
        /// 最大観測回数取得
        /// </summary>
        private int Get_tNum(int index)
        {

            // -1 tells the caller that the point or its item list is missing.
            int tNum = -1;
            if ((SvyData.PointData[index] == null) || (SvyData.PointData[index].SvyItemData == null)) return tNum;
            tNum = 0;
            // Counts items from the start until one is null or has both IDs at 0; for example, IDs
            // (5,6), (7,0), (0,0) give 2.
            for (; tNum < SvyData.PointData[index].SvyItemData.Count; tNum++)
            {
                TsuikaiItemData iData = GetSvyItemData(index, tNum);
                if ((iData == null) || ((iData.RawDataIdL == 0) && (iData.RawDataIdR == 0))) { break; }
            }

            return tNum;
        }
        /// <summary>
        /// 削除対象の点を判定（左）
        /// </summary>
        /// <param name="i"></param>
        /// <param name="index"></param>
        /// <param name="tIndex"></param>
        /// <param name="status"></param>
        private void CheckDelMsrPointL(int i, int index, int tIndex, ref PntListStatus status)
        {
            if (SvyData.PointData == null) return;

            TsuikaiPointData pData = GetPointData(index);
            if (pData != null)
            {
                // Clears the Face2 data of item tIndex; unlike the right side, a point is never
                // removed here.
                pData.ClrObservesF2(tIndex, true, MsrMode);

                // 再計算用データが残っている場合は復元する
                if (pData.RmrOrgData != null)
                {
                    // Works like the right side but restores the left-side fields through
                    // HaKakusa, and uses break instead of return, so PntDelete is still set after
                    // a restore.
                    for (int jj = i + 1; jj < DelMsrPntIDList.Count; jj++)
                    {
                        if ((0 <= jj) && (jj < DelMsrPntIDList.Count) && (pData.SrcRmrIDL(DelMsrPntIDList[jj])))
                        {
                            int curIndex = SvyData.PointIndex;
                            SvyData.PointIndex = index;
                            RestoreData(ResultView.HaKakusa);
                            SvyData.PointIndex = curIndex;
                            break;
                        }
                    }
                }
                status |= PntListStatus.PntDelete;
            }
        }

        /// <summary>
        /// 削除対象の点か調べる。
        /// </summary>
        /// <param name="i"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool CompareDelMsrPntID(int i, int data)
        {
            // Returns false, with no exception, when the list is missing or i is out of range.
            if (DelMsrPntIDList == null) return false;
            if ((0 <= i) && (i < DelMsrPntIDList.Count) && (data == DelMsrPntIDList[i])) return true;

            return false;
        }

        /// <summary>
        /// 指定された点情報を返す。
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private TsuikaiPointData GetPointData(int index)
        {
            // Returns null for a missing list or an index out of range, so callers need only a
            // null check.
            if (SvyData.PointData == null) return null;

            TsuikaiPointData pData = null;
            if ((0 <= index) && (index < SvyData.PointData.Count))
            {
                pData = SvyData.PointData[index];
            }
            return pData;
        }

        /// <summary>
        /// 指定された観測情報を返す。
        /// </summary>
        /// <param name="index"></param>
        /// <param name="tIndex"></param>
        /// <returns></returns>
        private TsuikaiItemData GetSvyItemData(int index, int tIndex)
        {
            // Checks both indices, and returns null when the stored item itself is null.
            if (SvyData.PointData == null) return null;

            if ((0 <= index) && (index < SvyData.PointData.Count) && (0 <= tIndex) && (tIndex < SvyData.PointData[index].SvyItemData.Count))
            {
                TsuikaiItemData iData = SvyData.PointData[index].SvyItemData[tIndex];
                if (iData != null) return iData;
            }
            return null;
        }

        /// <summary>
        /// Clears cleared IDs from the backsight points: every backsight point is scanned, with no
        /// break, and both faces are tested, so one ID can clear entries on several points.
        /// </summary>
        private void CheckDelBSPointMain(int i, int tIndex, ref PntListStatus status)
        {
            if (SvyData.PointBack == null) return;

            for (int j = 0; j < SvyData.PointBack.Count; j++)
            {
                TsuikaiItemData iData = GetSvyItemDataBS(j, tIndex);
                if (iData == null) continue;

                if (CompareDelMsrPntID(i, iData.RawDataIdR))
                {
                    this.SvyData.PointBack[j].ClrObservesF1(tIndex, true, this.MsrMode);
                    status |= PntListStatus.PntDelete;
                }
                if (CompareDelMsrPntID(i, iData.RawDataIdL))
                {
                    this.SvyData.PointBack[j].ClrObservesF2(tIndex, true, this.MsrMode);
                    status |= PntListStatus.PntDelete;
                }
            }
        }

        /// <summary>
        /// Same bounds handling as GetSvyItemData, applied to the backsight points.
        /// </summary>
        private TsuikaiItemData GetSvyItemDataBS(int index, int tIndex)
        {
            if (SvyData.PointBack == null) return null;


            if ((0 <= index) && (index < SvyData.PointBack.Count) && (0 <= tIndex) && (tIndex < SvyData.PointBack[index].SvyItemData.Count))
            {
                TsuikaiItemData iData = SvyData.PointBack[index].SvyItemData[tIndex];
                if (iData != null) return iData;
            }
            return null;
        }

        /// <summary>
        /// 点名変更がないか確認。
        /// </summary>
        private void CheckChangeName()
        {
            // The name of each point comes from the first raw record whose MsrPntID belongs to
            // that point, whether it sits in the point's items or in its saved data.
            if (SvyData.PointData == null || TsuikaiRawDataList == null || TsuikaiRawDataList == null) return;

            for (int j = 0; j < SvyData.PointData.Count; j++)
            {
                for (int i = 0; i < TsuikaiRawDataList.Count; i++)
                {
                    if (ChkMsrPntID(SvyData.PointData[j], TsuikaiRawDataList[i].MsrPntID))
                    {
                        if (SvyData.PointData[j].PointName != TsuikaiRawDataList[i].PointName)
                        {
                            // 変更された点名に置き換える。
                            SvyData.PointData[j].PointName = TsuikaiRawDataList[i].PointName;
                            // Point 0 is the backsight point, which AddTsuikaiDataToDB names after
                            // the first record, so renaming it also updates the station's
                            // BackSightName.
                            if (j == 0)
                            {
                                m_TsuikaiStation.BackSightName = TsuikaiRawDataList[i].PointName;
                            }
                        }
                        // Stops at the first matching record whether or not the name changed.
                        break;
                    }
                }
            }
            return;
        }

        /// <summary>
        /// 指定された観測ポイント番号が点情報に含まれるかをチェック。
        /// </summary>
        /// <param name="pointData"></param>
        /// <param name="msrPntID"></param>
        /// <returns></returns>
        private bool ChkMsrPntID(TsuikaiPointData pointData, int msrPntID)
        {
            // Both the current items and the saved data in RmrOrgData are searched, so an ID
            // counts as belonging to the point if it appears in either.
            if (pointData == null) return false;

            if (pointData.SvyItemData != null)
            {
                for (int j = 0; j < pointData.SvyItemData.Count; j++)
                {
                    TsuikaiItemData iData = pointData.SvyItemData[j];
                    if (iData != null)
                    {
                        if (iData.RawDataIdR == msrPntID || iData.RawDataIdL == msrPntID)
                        {
                            return true;
                        }
                    }
                }
            }

            if (pointData.RmrOrgData != null)
            {
                for (int i = 0; i < pointData.RmrOrgData.Count; i++)
                {
                    TsuikaiOrgData dirData = pointData.RmrOrgData[i];
                    if ((dirData.OrgDataIdR == msrPntID) || (dirData.OrgDataIdL == msrPntID))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Refills item 0 of the point at SvyData.PointIndex from the last saved entry in
        /// RmrOrgData, but only on a side whose raw ID has been cleared to 0: SetKakusaR and
        /// TuiKakusa restore the right side, SetKakusaL and HaKakusa the left side, and any other
        /// view changes nothing. PointIndex has to address a valid point before the call, which is
        /// why the CheckDelMsrPoint methods set and then restore it around each call.
        /// </summary>
        public void RestoreData(ResultView viewType)
        {
            switch (viewType)
            {
                case ResultView.SetKakusaR:
                case ResultView.TuiKakusa:
                    if (SvyData.PointData[SvyData.PointIndex].SvyItemData[0].RawDataIdR == 0)
                    {
                        // The last entry is used first; an empty list gives -1 and nothing is
                        // restored.
                        int count = SvyData.PointData[SvyData.PointIndex].RmrOrgData.Count - 1;
                        if (count >= 0)
                        {
                            SvyData.PointData[SvyData.PointIndex].SvyItemData[0].RawDataIdR
                                = SvyData.PointData[SvyData.PointIndex].RmrOrgData[count].OrgDataIdR;

                            SvyData.PointData[SvyData.PointIndex].SvyItemData[0].HAngleR
                                = SvyData.PointData[SvyData.PointIndex].RmrOrgData[count].HAngle;
                            SvyData.PointData[SvyData.PointIndex].SvyItemData[0].VAngleR
                                = SvyData.PointData[SvyData.PointIndex].RmrOrgData[count].VAngle;
                            SvyData.PointData[SvyData.PointIndex].SvyItemData[0].SDistance1R
                                = SvyData.PointData[SvyData.PointIndex].RmrOrgData[count].SDistance1;
                            SvyData.PointData[SvyData.PointIndex].SvyItemData[0].SDistance2R
                                = SvyData.PointData[SvyData.PointIndex].RmrOrgData[count].SDistance2;

                            // The used entry is removed, so the next restore takes the entry saved
                            // before it.
                            SvyData.PointData[SvyData.PointIndex].RmrOrgData.RemoveAt(count);
                        }
                    }
                    break;
                case ResultView.SetKakusaL:
                case ResultView.HaKakusa:
                    if (SvyData.PointData[SvyData.PointIndex].SvyItemData[0].RawDataIdL == 0)
                    {
                        int count = SvyData.PointData[SvyData.PointIndex].RmrOrgData.Count - 1;

                        if (count >= 0)
                        {
                            SvyData.PointData[SvyData.PointIndex].SvyItemData[0].RawDataIdL
                                = SvyData.PointData[SvyData.PointIndex].RmrOrgData[count].OrgDataIdL;

                            SvyData.PointData[SvyData.PointIndex].SvyItemData[0].HAngleL
                                = SvyData.PointData[SvyData.PointIndex].RmrOrgData[count].HAngle;
                            SvyData.PointData[SvyData.PointIndex].SvyItemData[0].VAngleL
                                = SvyData.PointData[SvyData.PointIndex].RmrOrgData[count].VAngle;
                            SvyData.PointData[SvyData.PointIndex].SvyItemData[0].SDistance1L
                                = SvyData.PointData[SvyData.PointIndex].RmrOrgData[count].SDistance1;
                            SvyData.PointData[SvyData.PointIndex].SvyItemData[0].SDistance2L
                                = SvyData.PointData[SvyData.PointIndex].RmrOrgData[count].SDistance2;

                            SvyData.PointData[SvyData.PointIndex].RmrOrgData.RemoveAt(count);
                        }
                    }
                    break;
                default:
                    return;
            }
        }

        #region 対回観測データ表示前処理

        /// <summary>
        /// 測定画面初期化
        /// </summary>
        internal void Init1TsikaiMsrForm()
        {
            // 測定状態を初期化する
            SetHAngle = true;
            // Resets the horizontal-angle state to a start of 0.0 on Face1, with no start face
            // chosen yet, and then clears the measure page, which has to exist in TsuikaiPageForm.
            SvyData.InitHAngle = (Angle)0.0;
            FaceMode = FaceDirectionType.Face1;
            SvyData.StartFace = FaceDirectionType.None;


            TsuikaiMeasureForm form = (TsuikaiMeasureForm)this.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Measure);

            form.PointFnd = false;
            form.Clear();
        }

        #endregion

        /// <summary>
        ///　追開観測用のFace2メッセージウィンドウに表示する文章を生成する
        /// </summary>
        /// <param name="MessageIndex"> MessageIndex :メッセージ番号 </param>
        /// <param name="Parameter">引数</param>
        /// <returns>Face2メッセージウィンドウに表示する文章</returns>
        internal string GetFace2Message(TsuikaiPage MessageIndex, Object Parameter)
        {
            // The cast of Parameter must match the page: string for HaSetting, Record, Manual and
            // SelectFace2Point, bool for Result, int for RmSetting and MeasureFormError for
            // Measure; a mismatch throws at the cast, and any other page returns an empty string.
            string message = "";
            switch (MessageIndex)
            {
                case TsuikaiPage.Kubun:
                case TsuikaiPage.Station:
                    message += Properties.Resources.Face2MsgOperating;
                    break;
                case TsuikaiPage.HaSetting:
                    string Settin = (string)Parameter;
                    message += Properties.Resources.Face2MsgHaSetting2;
                    message += Settin;
                    break;
                case TsuikaiPage.Result:
                    if ((bool)Parameter)
                    {
                        message += Properties.Resources.Face2MsgOverRange;
                    }
                    else
                    {
                        message += Properties.Resources.Face2MsgInRange;
                    }
                    // Lines of the message are joined with CR LF.
                    message += "\r\n";
                    message += Properties.Resources.Face2MsgCheckF1;
                    break;
                case TsuikaiPage.Record:
                case TsuikaiPage.Manual:
                    string Ha = (string)Parameter;
                    message += Properties.Resources.Face2MsgRecording1;
                    message += "\r\n";
                    message += Properties.Resources.Face2MsgRecording2;
                    message += Ha;
                    break;
                case TsuikaiPage.RmSetting:
                    message += Properties.Resources.Face2MsgHaSetting1;
                    message += "\r\n";
                    message += Properties.Resources.TsuikaiNum;
                    message += ":";
                    // Round numbers other than 1 to 3 leave the line ending after the colon.
                    switch ((int)Parameter)
                    {
                        case 1:
                            message += Properties.Resources.TsuikaiNum1;
                            break;
                        case 2:
                            message += Properties.Resources.TsuikaiNum2;
                            break;
                        case 3:
                            message += Properties.Resources.TsuikaiNum3;
                            break;
                    }
                    break;
                case TsuikaiPage.SelectFace2Point:
                    string PointName = (string)Parameter;

                    message += Properties.Resources.Face2MsgF2SelectPoint2;
                    message += "\r\n";
                    message += Properties.Resources.Face2MsgF2SelectPoint3;
                    message += PointName;
                    break;
                case TsuikaiPage.Measure:
                    MeasureFormError paramError = (MeasureFormError)Parameter;

                    // Measure error values other than the two listed add nothing, so an empty
                    // message can come back.
                    switch (paramError)
                    {
                        case MeasureFormError.OverMaxMsrPnt:
                            message += Properties.Resources.Face2MsgF2MsrFormMaxPnt1;
                            message += "\r\n";
                            message += Properties.Resources.Face2MsgF2MsrFormMaxPnt2;
                            break;
                        case MeasureFormError.MeasureIsNotCompleted:
                            message += Properties.Resources.MessageNotMsrCompleted1;
                            message += "\r\n";
                            message += Properties.Resources.MessageNotMsrCompleted2;
                            break;

                    }
                    break;



            }


            return message;
        }

        #region 追開登録
        /// <summary>
        /// 入力データチェック
        /// </summary>
        private TsuikaiRecordError ChkUsedPointName(string pointName)
        {
            // 点名が未入力
            if (pointName == "")
            {
                // Checks run in order: empty name, then the current instrument name, then names
                // already used by other points; the first failure is the one reported.
                return TsuikaiRecordError.Error_InvalidInputData;
            }
            if (pointName == m_TsuikaiStation.InstrumentName)
            {
                return TsuikaiRecordError.Error_SameWithStationName;
            }
            if (SvyData.SrcUsedPointName(pointName))
            {
                return TsuikaiRecordError.Error_SameWithOtherPointName;
            }
            return TsuikaiRecordError.OK;
        }

        /// <summary>
        /// AutoLock時の通常読取時の記録モードをセットする
        /// </summary>
        /// <param name="recKind"></param>
        private void SetRawDataNormalRecord(RecordKind recKind)
        {
            // For a backsight record both distances are always removed, whatever the record kind,
            // and the angles are kept.
            if (m_TsuikaiTSRawData.PointType == TkPointType.Backsight)
            {   //後視の場合
                m_TsuikaiTSRawData.SetSlopeDistance(Distance.DataEmpty);
                m_TsuikaiTSRawData.SetSlopeDistance2(Distance.DataEmpty);
                return;
            }
            switch (recKind)
            {
                // HaVa drops both distances; Ha also drops the vertical angle and keeps only the
                // horizontal one; HaVaSd keeps the record as measured.
                case RecordKind.HaVa://高低角記録
                    m_TsuikaiTSRawData.SetSlopeDistance(Distance.DataEmpty);
                    m_TsuikaiTSRawData.SetSlopeDistance2(Distance.DataEmpty);
                    break;
                case RecordKind.Ha://距離記録
                    m_TsuikaiTSRawData.SetAngle(
                            m_TsuikaiTSRawData.HorizontalAngle,
                            Angle.DataEmpty
                        );
                    m_TsuikaiTSRawData.SetSlopeDistance(Distance.DataEmpty);
                    m_TsuikaiTSRawData.SetSlopeDistance2(Distance.DataEmpty);
                    break;
                case RecordKind.HaVaSd://通常記録
                    break;
            }
        }
        /// <summary> 手動観測時のデータセット</summary>
        /// <remarks>入力値が観測値と異なる場合は入力値を設定し、
        ///             手入力を表すフラグをONにする。
        ///         </remarks>
        /// <param name="Va"></param>
        /// <param name="Sd1"></param>
        /// <param name="Sd2"></param>
        private void SetRawDataManualRecord(Angle Va, Distance Sd1, Distance Sd2)
        {
            // 鉛直角は秒単位で比較する
            int CurrVA = TsuikaiPointData.CnvRadToSec(m_TsuikaiTSRawData.VerticalAngle);
            // Comparing whole seconds after CnvRadToSec means a difference that gives the same
            // seconds value does not count as manual input.
            int CrctVA = TsuikaiPointData.CnvRadToSec(Va);

            if (CurrVA != CrctVA)
            {
                m_TsuikaiTSRawData.InputVA = true;
                m_TsuikaiTSRawData.SetAngle(
                    m_TsuikaiTSRawData.HorizontalAngle,
                    Va
                );
            }

            // 距離は表示文字列で比較する
            string CurrSD1 = AppResources.ToString(m_TsuikaiTSRawData.SlopeDistance, false);
            string CurrSD2 = AppResources.ToString(m_TsuikaiTSRawData.SlopeDistance2, false);
            string CrctSD1 = AppResources.ToString(Sd1, false);
            string CrctSD2 = AppResources.ToString(Sd2, false);

            // Distances are compared as display strings, so differences below the display
            // precision are ignored; if either distance differs, both are replaced and InputSD is
            // set.
            if (!CurrSD1.Equals(CrctSD1) || !CurrSD2.Equals(CrctSD2))
            {
                m_TsuikaiTSRawData.InputSD = true;
                m_TsuikaiTSRawData.SetSlopeDistance(Sd1);
                m_TsuikaiTSRawData.SetSlopeDistance2(Sd2);
            }
        }

        /// <summary>
        /// 追開観測を登録する
        /// </summary>
        /// <returns></returns>
        public bool AddTsuikaiDataToDB(bool ShowMsgDlg)
        {
            // firstFlg marks the first record of this station, so the condition settings are
            // logged only after that record is stored.
            bool firstFlg = false;
            // 観測条件にパラメータをセット
            TsuikaiMeasuringCondition submsrcondition = CreateTsuikaiMeasuringCondition();

            // An empty point list means this is the station's first record: the station is
            // inserted, its backsight name is set to this point's name, and the current target
            // settings are saved.
            if (SvyData.PointData.Count == 0)
            {
                // 局データがない場合のみ。
                if (TsuikaiDataControl.AddTsuikaiStation(DataCenter, m_TsuikaiStation) == false)
                {
                    ShowMessageError(ShowMsgDlg);
                    return false;
                }
                // 最初の点を後視点名とする
                if (m_TsuikaiStation.BackSightName != m_TsuikaiTSRawData.PointName)
                {
                    m_TsuikaiStation.BackSightName = m_TsuikaiTSRawData.PointName;
                }
                firstFlg = true;
                // 現在のターゲット設定を保存
                m_TargetSetDataInit = TargetSetReg.ReadCurrent();
            }

            // Every record except a Face1 record in round 1 belongs to an existing point, so
            // PointIndex must address that point; the point supplies control data and its record
            // kind trims the raw data.
            if (m_TsuikaiTSRawData.TsuikaiNumber != 1 || !m_TsuikaiTSRawData.Face1)
            {
                SvyData.PointData[SvyData.PointIndex].GetCtrlData(m_TsuikaiTSRawData);

                // 生観測データの正対記録ビットをセット
                SetRawDataNormalRecord(SvyData.PointData[SvyData.PointIndex].RecordKind);
            }

            // 観測点データが追加されているので、計算用のDBへもデータを追加する。
            if (TsuikaiDataControl.AddTsuikaiPoint(DataCenter, m_TsuikaiStation, m_TsuikaiTSRawData, submsrcondition) == false)
            {
                ShowMessageError(ShowMsgDlg);
                return false;
            }

            // The first point in SingleMeasure mode is stored without the Temp record kind; every
            // other record passes it.
            if ((this.MsrMode == MeasureMode.SingleMeasure) && (SvyData.PointIndex == 0))
            {
                // 観測セット数
                SvyData.SetRawData(m_TsuikaiTSRawData, TsuikaiPrm.HTsuikaiNum);
            }
            else
            {
                SvyData.SetRawData(m_TsuikaiTSRawData, TsuikaiPrm.HTsuikaiNum, m_TempRecordKind);
            }

            // 1対回目の正観測で新規の点の場合は次の点へ進める
            if ((m_TsuikaiTSRawData.TsuikaiNumber == 1) && (m_TsuikaiTSRawData.Face1) && (!m_TsuikaiTSRawData.RetryData))
            {
                SvyData.PointIndex = SvyData.PointData.Count;
            }

            if (ShowMsgDlg)
            {
                MesBoxTimerFormEx.ShowRecordedMessage();
            }

            if (firstFlg)
            {
                // 観測条件をログに記録
                WriteToLog_TsuikaiSetting();
            }
            //logrecord
            LogRecord logrecord = new LogRecord(this.DataCenter.LogWriter, this.DataCenter.CurrentStation);
            // Every stored record is logged, the first one included.
            logrecord.LogChildObsTsuiData(this.m_TsuikaiTSRawData);

            // 1対回目の正観測の場合は次の点名を設定する
            if (CurrentTsuikaiNum == 1 && m_TsuikaiTSRawData.Face1 == true)
            {
                // For a station after the first one, the second point returns here; NextPointName
                // stays as it is and the measure page is not cleared.
                if (m_InstCunt > 0 && SvyData.PointIndex == 1)
                {
                    return true;
                }
                // IncrementPointNameEx handles the first point of a station from the station list;
                // when it returns false, the recorded name is pushed to the measure page and the
                // next unused name is derived from it.
                if (!IncrementPointNameEx(m_TsuikaiTSRawData.PointName))
                {
                    // 記録した点名から次の点名を決定
                    TsuikaiMeasureForm mesureForm = (TsuikaiMeasureForm)this.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Measure);
                    if ((mesureForm != null) && (m_TsuikaiTSRawData != null))
                    {
                        mesureForm.PointNameWriteStack(m_TsuikaiTSRawData.PointName);
                    }

                    IncrementPointName(m_TsuikaiTSRawData.PointName);
                }
            }
            // Clearing the measure page at the end requires that page instance to exist.
            TsuikaiMeasureForm mForm = (TsuikaiMeasureForm)this.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Measure);
            mForm.Clear();
            return true;
        }

        /// <summary>
        /// 生データと管理パラメータから、追開測定条件を生成する
        /// </summary>
        /// <returns>追開観測パラメータ設定値</returns>
        private TsuikaiMeasuringCondition CreateTsuikaiMeasuringCondition()
        {
            // Counts are copied straight from TsuikaiPrm; each tolerance stays empty unless the
            // matching parameter has a value.
            TsuikaiMeasuringCondition MsrCondition = new TsuikaiMeasuringCondition();
            MsrCondition.SurveyType = m_TsuikaiTSRawData.SurveyType;
            MsrCondition.HTsuikai = this.TsuikaiPrm.HTsuikaiNum;
            MsrCondition.VTsuikai = this.TsuikaiPrm.VTsuikaiNum;
            MsrCondition.MsrSet = this.TsuikaiPrm.SdSetNum;
            MsrCondition.Dokutei = this.TsuikaiPrm.SdDokuteiNum;
            MsrCondition.MaxBaikakusa = Angle.DataEmpty;
            MsrCondition.MaxKansokusa = Angle.DataEmpty;
            MsrCondition.MaxJousuusa = Angle.DataEmpty;
            MsrCondition.MaxHKakusa = Angle.DataEmpty;
            MsrCondition.MaxSetnaiKakusa = Distance.DataEmpty;
            MsrCondition.MaxSetkanKakusa = Distance.DataEmpty;
            if (TsuikaiPrm.Baikakusa != null)
            {
                MsrCondition.MaxBaikakusa = (Angle)this.TsuikaiPrm.Baikakusa.Value;
            }
            if (TsuikaiPrm.Kansokusa != null)
            {
                MsrCondition.MaxKansokusa = (Angle)this.TsuikaiPrm.Kansokusa.Value;
            }
            if (TsuikaiPrm.Josuusa != null)
            {
                MsrCondition.MaxJousuusa = (Angle)this.TsuikaiPrm.Josuusa.Value;
            }
            if (TsuikaiPrm.HKakusa != null)
            {
                MsrCondition.MaxHKakusa = (Angle)this.TsuikaiPrm.HKakusa.Value;
            }

            if (TsuikaiPrm.SetnaiKakusa != null)
            {
                MsrCondition.MaxSetnaiKakusa = (Distance)this.TsuikaiPrm.SetnaiKakusa.Value;
            }

            if (TsuikaiPrm.SetkanKakusa != null)
            {
                MsrCondition.MaxSetkanKakusa = (Distance)this.TsuikaiPrm.SetkanKakusa.Value;
            }
            // The flag is copied without any check.
            MsrCondition.CheckVaDifferanceFlag = this.TsuikaiPrm.JosusaOver60;
            return MsrCondition;
        }

        /// <summary>
        /// エラーメッセージ表示
        /// </summary>
        /// <param name="ShowMsgDlg"></param>
        public void ShowMessageError(bool ShowMsgDlg)
        {
            // Auto のみの場合出ないように。
            if (ShowMsgDlg)
            {
                // The timed warning appears only when ShowMsgDlg is true, so an automatic
                // recording that fails returns false with no message.
                MesBoxTimerForm form = new MesBoxTimerForm(Properties.Resources.MessageNotRecorded, AppResources.GetCaptionConfirm(), 1000, MessageBoxIcon.Warning);
                form.ShowDialog();
                return;
            }
        }

        internal void WriteToLog_TsuikaiSetting()
        {
            // Writes a log block of settings: one outer block and three inner blocks, each reading
            // the parameters of its category at the level stored for it; every LogStart must be
            // matched by a LogEnd.
            TsuikaiPrmIO ptkPrmIO = new TsuikaiPrmIO();
            ptkPrmIO.ReadLevel();
            LogRecord logRecord = new LogRecord(this.DataCenter.LogWriter, this.DataCenter.CurrentStation);
            TagNo tagNo = TagNo.SvyTsuikaiSetting;
            logRecord.LogStart(tagNo);
            // The index i (0, 1, 2) is logged with the settings and matches the order Traverse,
            // Border, Radial used in the switch.
            for (int i = 0; i < 3; i++)
            {
                switch (i)
                {
                    case 0:
                        ptkPrmIO.ReadParam(TkSurveyType.Traverse, ptkPrmIO.TakakuLevel);
                        logRecord.LogStart(TagNo.Traverse);
                        break;
                    case 1:
                        ptkPrmIO.ReadParam(TkSurveyType.Brder, ptkPrmIO.KyokaiLevel);
                        logRecord.LogStart(TagNo.Border);
                        break;
                    case 2:
                        ptkPrmIO.ReadParam(TkSurveyType.Radial, ptkPrmIO.HousyaLevel);
                        logRecord.LogStart(TagNo.Radial);
                        break;
                }
                // 条件値
                logRecord.LogChildObsTsuiSetting(
                    true,
                    i,
                    ptkPrmIO.HTsuikaiNum,
                    ptkPrmIO.VTsuikaiNum,
                    ptkPrmIO.SdSetNum,
                    ptkPrmIO.SdDokuteiNum,
                    ptkPrmIO.Baikakusa,
                    ptkPrmIO.Kansokusa,
                    ptkPrmIO.Josuusa,
                    ptkPrmIO.HKakusa,
                    ptkPrmIO.SetnaiKakusa,
                    ptkPrmIO.SetkanKakusa,
                    ptkPrmIO.JosusaOver60);
                logRecord.LogEnd();//1局分
            }
            logRecord.LogEnd();
        }

        internal void WriteToLog_TsuikaiResult()
        {
            // Writes one inner log block for each result entry, with -1 in place of the counts and
            // set-internal difference that results do not carry, and the category's enum value as
            // the index.
            LogRecord logRecord = new LogRecord(this.DataCenter.LogWriter, this.DataCenter.CurrentStation);
            TagNo tagNo = TagNo.SvyTsuikaiResult;
            logRecord.LogStart(tagNo);
            for (int i = 0; i < SvyData.ResultData.Count; i++)
            {
                TsuikaiResultData itrRsltData = SvyData.ResultData[i];
                TkSurveyType tkSV = itrRsltData.KanKubun;
                if (tkSV == TkSurveyType.Traverse)
                {
                    logRecord.LogStart(TagNo.TraverseRes);
                }
                if (tkSV == TkSurveyType.Brder)
                {
                    logRecord.LogStart(TagNo.BorderRes);
                }
                if (tkSV == TkSurveyType.Radial)
                {
                    logRecord.LogStart(TagNo.RadialRes);
                }
                // 条件値
                logRecord.LogChildObsTsuiSetting(
                    false,
                    (int)tkSV,
                    -1,
                    -1,
                    -1,
                    -1,
                    itrRsltData.Baikakusa,
                    itrRsltData.Kansokusa,
                    itrRsltData.KoudoJosusa,
                    itrRsltData.Hkakusa,
                    -1,
                    itrRsltData.SetkanKakusa,
                    true);
                logRecord.LogEnd();//1局分
            }
            logRecord.LogEnd();
        }

        #region ◆追加step改内容◆

        /// <summary>
        /// 点名記録画面で点名を記録終了後に呼ばれる点名インクリメント処理
        /// </summary>
        private void IncrementPointName(string pointName)
        {
            // Keeps incrementing until ChkUsedPointName accepts the name, so the stored name is
            // always at least one step past the input and never the input itself.
            string name = pointName;
            TsuikaiRecordError err;
            do
            {
                name = PointNameUtility.IncrementPointName(name);
                err = ChkUsedPointName(name);
            } while (err != TsuikaiRecordError.OK);

            m_NextPointName = name;
            return;
        }

        /// <summary>
        /// 手簿に表示する次のポイント名称を返す
        /// </summary>
        /// <returns></returns>
        public string SrcNextPointname()
        {
            // At PointIndex 0 the backsight name is shown; at any later index the name prepared by
            // the increment methods is shown.
            string name = "";

            if (SvyData.PointIndex == 0)
            {
                name = m_TsuikaiStation.BackSightName;
            }
            else
            {
                name = m_NextPointName;
            }
            return name;
        }

        /// <summary>
        /// 角度から指定された次の点名を検索して、測定データがあったらその測定データを返し
        /// 状態を復元する
        /// </summary>
        /// <param name="Ha"></param>
        /// <returns></returns>
        public string SrcNextPointname(Angle Ha)
        {
            // Looks up the point whose horizontal angle fits Ha for the current round, face, mode
            // and category; an index out of range returns null and leaves PointIndex unchanged.
            int AngleInd = SvyData.SrcAnglePointName(
                                                    CurrentTsuikaiNum,
                                                    Ha,
                                                    m_FaceMode,
                                                    MsrMode,
                                                    TsuikaiPrm.KanKubun);
            if (0 > AngleInd || AngleInd >= SvyData.PointData.Count)
            {
                return null;
            }

            // 方向観測以外のときに今の測定条件以外の測定データを後から見ることになるので

            if ((MsrMode != MeasureMode.SingleMeasure)
                && (SvyData.PointData[AngleInd].KanKubun != TsuikaiPrm.KanKubun))
            {
                // 点の観測区分のパラメータに切り替える
                for (int i = 0; i < SvyData.TsuikaiPrmList.Count; i++)
                {
                    if (SvyData.TsuikaiPrmList[i].KanKubun == SvyData.PointData[AngleInd].KanKubun)
                    {
                        TsuikaiPrm.Copy(SvyData.TsuikaiPrmList[i]);
                        break;
                    }
                }
            }
            // Moves PointIndex to the found point as a side effect, so the following record goes
            // to that point.
            SvyData.PointIndex = AngleInd;
            return SvyData.PointData[AngleInd].PointName;
        }

        /// <summary>
        /// 最初の1点目の記録時に、局リストから次の点名を決定する
        /// </summary>
        /// <param name="pointName"></param>
        /// <returns></returns>
        private bool IncrementPointNameEx(string pointName)
        {
            // Works only when exactly one point is recorded; the station list is loaded on first
            // use and kept in m_ListStation until a false return clears it.
            if (SvyData.PointData != null &&
                SvyData.PointData.Count == 1)
            {
                if (m_ListStation == null)
                {
                    // 局リスト
                    m_ListStation = new List<DbTkStation>();
                    m_ListStation = TsuikaiStationForm.GetListStation(this.DataCenter);
                }

                if (m_ListStation != null && m_ListStation.Count > 0)
                {
                    // 選択局の登録データ数を取得
                    int numStation = TsuikaiStationForm.GetPointNum(this.DataCenter, m_ListStation[0]);
                    // The first entry of the list is used; only when it holds exactly one point is
                    // the next name generated here.
                    if (numStation == 1)
                    {
                        // 最初の1点目である場合は、自動生成
                        string nameBS = pointName;
                        string nameInst = m_ListStation[0].StationName;
                        // When no listed station is named like the backsight, the default "0" is
                        // incremented; a result equal to the backsight name is incremented once
                        // more.
                        string name = this.GetNextPointDefaultName(nameBS, nameInst, "0");
                        name = PointNameUtility.IncrementPointName(name);
                        if (name == nameBS)
                        {
                            name = PointNameUtility.IncrementPointName(name);
                        }
                        this.NextPointName = name;
                        return true;
                    }
                }
            }
            // Every false return drops the cached list, so the next call loads it again.
            if (m_ListStation != null)
            {
                m_ListStation.Clear();
            }
            m_ListStation = null;
            return false;
        }

        /// <summary> 局・点最終ポイント名から、次の点名を得る</summary>
        /// <param name="nameBS"> 後視点名 </param>
        /// <param name="nameInst"> 器械点名 </param>
        /// <param name="nameDefault"> デフォルトの器械点名 </param>
        /// <returns> 後視点名と同名の局がない場合は nameDefault、
        ///           ある場合はその局の最終点名から決めた点名</returns>
        private string GetNextPointDefaultName(string nameBS, string nameInst, string nameDefault)
        {
            // Only the first station whose name equals the backsight name decides the result.
            foreach (DbTkStation st in m_ListStation)
            {
                if (nameBS == st.StationName)
                {
                    // 局の最終点名を取得する。
                    string nameLastBS = String.Empty;
                    string nameLastInst = String.Empty;
                    TsuikaiStationForm.GetLastPointName(this.DataCenter, st, ref nameLastBS, ref nameLastInst);
                    // When that station's last backsight equals the instrument name, its last
                    // backsight is returned if the instrument name is the increment of its last
                    // instrument name, and its last instrument name otherwise; in all other cases
                    // its last backsight is returned.
                    if (nameLastBS == nameInst)
                    {
                        if (nameInst == PointNameUtility.IncrementPointName(nameLastInst))
                        {
                            return nameLastBS; //最終点
                        }
                        else
                        {
                            return nameLastInst;  //最終点
                        }
                    }
                    else
                    {
                        return nameLastBS;  //最終点
                    }
                }
            }
            return nameDefault;//no record
        }

        #endregion

        /// <summary>
        /// 最終データから器械番号を設定する。
        /// </summary>
        internal void SetCurrentStationNo()
        {
            // The station number becomes -1 when no point is recorded; otherwise it is the index
            // of the last station returned from the database.
            TsuikaiStationList = TsuikaiDataControl.GetTsuikaiStationList(DataCenter);
            CurrentStatonNo = (SvyData.PointData.Count == 0) ? (-1) : (TsuikaiStationList.Count - 1);
        }
        #endregion
    }
}
