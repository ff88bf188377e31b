/*
 * Keeps the editing state for one station's raw measurement points and provides the list, delete
 * and setup logic that works on it. Station and point lists come from TsuikaiDataControl, and
 * CurrentStatonNo and the index arguments are positions in those lists. The delete paths first
 * rule out the point with OrgPntID. They then use CheckSinglePointDelete to choose between
 * deleting one point and deleting a whole group of points with the same name, reload the point
 * list, and record the deleted IDs. SetupPrmListFromDB must run before SetupSvyDatafromDB, because
 * the latter looks up the tolerance entry for each point's survey type in SvyData.TsuikaiPrmList.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using System.Collections.Generic;
using ObveDex.Mobile.DBManager;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
    public class TsuikaiDBData
    {
        /// <summary>
        /// Registry key paths and value names used by both ReadReg and WriteReg overloads, so each
        /// enum case reads and writes the same location.
        /// </summary>
        private const string m_CorrectionKey = "Settings\\Correction";
        private const string m_strWeather = "Weather2";
        private const string m_strWind = "Wind2";
        private const string m_TargetKey = "Settings\\Target";
        private const string m_strObserver = "Observer";
        private const string m_TsuikaiKey = "App\\Tsuikai";
        private const string m_strEccentricPnt = "EccentricPnt2";
        private const string m_IOKey = "Settings\\IO";
        private const string m_strDspCode = "DspCode";

        private DataCenter m_DataCenter = null;
        private TsuikaiEditPageManage m_TsuikaiEditPageForm = null;
        private List<TsuikaiStation> m_TsuikaiStationList = null;  // 全ての追加点観測状況リスト
        private List<TsuikaiTSRawData> m_TsuikaiRawDataList = null;  // 全ての追加計測点リスト
        /// <summary>
        /// -1 means no station is open. DelSelectPointData, DelCurrentStationData and
        /// SetupPrmListFromDB index TsuikaiStationList with it, so it must be a valid index before
        /// they are called.
        /// </summary>
        private int m_CurrentStatonNo = -1;                 // 現在開いている視準点No.
        private int m_CurrentPointNo = -1;                  // 現在開いている計測点No.
        /// <summary>
        /// Compared with each point's TsuikaiNumber to decide whether a point belongs to the round
        /// being edited.
        /// </summary>
        private int m_CurrentTsuikaiNum = 0;                  // 現在開いている追加回数（新規データは0）
        private AnglePrmIO m_AnglePrmIO = new AnglePrmIO();
        private bool m_CanShowProperty = true;
        private double m_MeterUnit = 0.001;                      // 距離単位

        public DataCenter DataCenter { get => this.m_DataCenter; set => this.m_DataCenter = value; }
        public TsuikaiEditPageManage TsuikaiEditPageForm { get => this.m_TsuikaiEditPageForm; set => this.m_TsuikaiEditPageForm = value; }
        public List<TsuikaiStation> TsuikaiStationList { get => this.m_TsuikaiStationList; set => this.m_TsuikaiStationList = value; }
        public List<TsuikaiTSRawData> TsuikaiRawDataList { get => this.m_TsuikaiRawDataList; set => this.m_TsuikaiRawDataList = value; }
        public int CurrentStatonNo { get => this.m_CurrentStatonNo; set => this.m_CurrentStatonNo = value; }
        public int CurrentPointNo { get => this.m_CurrentPointNo; set => this.m_CurrentPointNo = value; }
        public int CurrentTsuikaiNum { get => this.m_CurrentTsuikaiNum; set => this.m_CurrentTsuikaiNum = value; }
        public AnglePrmIO AnglePrmIO { get => this.m_AnglePrmIO; set => this.m_AnglePrmIO = value; }
        public bool CanShowProperty { get => this.m_CanShowProperty; set => this.m_CanShowProperty = value; }
        public double MeterUnit { get => this.m_MeterUnit; set => this.m_MeterUnit = value; }

        // 測量モード
        private MeasureMode m_MsrMode;
        public MeasureMode MsrMode { get => m_MsrMode; set => m_MsrMode = value; }

        // ﾏｽﾀ局計測PoinntID
        private int m_OrgPntID = 0;
        /// <summary>
        /// IsOrgPoint refuses deletion of the point with this ID and of any point sharing its round
        /// and name.
        /// </summary>
        public int OrgPntID { get => m_OrgPntID; set => m_OrgPntID = value; }

        // 方向観測法の削除対象計測点IDリスト
        private List<int> m_DelDirPntIDList = new List<int>();
        /// <summary>
        /// Appended by DelSelectPointData after a successful group delete, and never cleared in
        /// this class, so IDs accumulate across deletions.
        /// </summary>
        public List<int> DelDirPntIDList { get => m_DelDirPntIDList; set => m_DelDirPntIDList = value; }

        // HV,Sd,Vd,sd,hの削除対象計測点IDリスト
        private List<int> m_DelMsrPntIDList = new List<int>();
        /// <summary>
        /// Appended by DelSelectPointData after a successful single-point delete, and likewise
        /// never cleared here.
        /// </summary>
        public List<int> DelMsrPntIDList { get => m_DelMsrPntIDList; set => m_DelMsrPntIDList = value; }

        #region 観測編集データ

        // 観測編集データ
        private TsuikaiSvyData m_SvyData = new TsuikaiSvyData();
        public TsuikaiSvyData SvyData { get => m_SvyData; set => m_SvyData = value; }

        #endregion

        /// <summary>
        /// 前回保存の観測値を取得する
        /// </summary>
        public TsuikaiPrmIO TsuikaiPrm { get => m_TsuikaiPrm; set => m_TsuikaiPrm = value; }

        /// <summary>
        /// HTsuikaiNum of this object is the upper bound for the round scan in GetEndTsuikai.
        /// </summary>
        private TsuikaiPrmIO m_TsuikaiPrm = new TsuikaiPrmIO();

        /* レジストリ */
        /// <summary>
        /// レジストリから値を取り出します
        /// </summary>
        /// <param name="RegEntry">レジストリの種類</param>
        /// <returns> 保存してある値
        /// </returns>
        ///
        public int ReadReg(TsuikaiIntReg RegEntry)
        {
            // -1 is returned only for enum values the switch does not handle, which keeps it apart
            // from the stored defaults of 0 and 1.
            int RegValue = -1;

            switch (RegEntry)
            {
                case TsuikaiIntReg.WeatherCode:
                    RegValue = (int)RegistryMgr.GetValue(m_CorrectionKey, m_strWeather, 0);
                    break;

                case TsuikaiIntReg.WindCode:
                    RegValue = (int)RegistryMgr.GetValue(m_CorrectionKey, m_strWind, 0);
                    break;

                case TsuikaiIntReg.EccentricPnt:
                    RegValue = (int)RegistryMgr.GetValue(m_TsuikaiKey, m_strEccentricPnt, 0);
                    break;
                case TsuikaiIntReg.DspCode:
                    // Unlike the other entries, DspCode falls back to 1 when no value is stored.
                    RegValue = (int)RegistryMgr.GetValue(m_IOKey, m_strDspCode, 1);
                    break;

                default:
                    break;
            }
            return RegValue;
        }

        /// <summary>
        /// 　レジストリに値を保存します。
        /// </summary>
        /// <param name="RegEntry">レジストリの種類</param>
        /// <param name="RegValue">保存する値</param>
        ///
        public void WriteReg(TsuikaiIntReg RegEntry, int RegValue)
        {
            // Enum values not listed in the switch write nothing.
            switch (RegEntry)
            {
                case TsuikaiIntReg.WeatherCode:
                    RegistryMgr.SetValue(m_CorrectionKey, m_strWeather, RegValue);
                    break;

                case TsuikaiIntReg.WindCode:
                    RegistryMgr.SetValue(m_CorrectionKey, m_strWind, RegValue);
                    break;

                case TsuikaiIntReg.EccentricPnt:
                    RegistryMgr.SetValue(m_TsuikaiKey, m_strEccentricPnt, RegValue);
                    break;
                case TsuikaiIntReg.DspCode:
                    RegistryMgr.SetValue(m_IOKey, m_strDspCode, RegValue);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// 　指定の文字列レジストリから値を取り出します
        /// </summary>
        /// <param name="RegEntry">レジストリの種類</param>
        /// <returns> 保存してある値
        /// </returns>
        ///
        public string ReadReg(TsuikaiStrReg RegEntry)
        {
            // Any entry other than Observer returns an empty string without touching the registry.
            string RegValue = "";

            if (RegEntry == TsuikaiStrReg.Observer)
            {
                RegValue = (string)RegistryMgr.GetValue(m_TargetKey, m_strObserver, "");
            }
            return RegValue;
        }

        /// <summary>
        /// 　指定の文字列レジストリに値を保存します
        /// </summary>
        /// <param name="RegEntry">レジストリの種類</param>
        /// <param name="RegValue">保存する値</param>
        ///
        public void WriteReg(TsuikaiStrReg RegEntry, string RegValue)
        {
            if (RegEntry == TsuikaiStrReg.Observer)
            {
                RegistryMgr.SetValue(m_TargetKey, m_strObserver, RegValue);
            }
        }

        /// <summary>
        /// 観測区分情報を作成する
        /// </summary>
        public string MakeKansokuKubunString(TsuikaiTSRawData TsuikaiTSRawData)
        {
            TkSurveyType SurveyType = TsuikaiTSRawData.SurveyType;
            string KansokuKubunListStr = "";

            // A survey type not listed in the switch gives an empty label.
            switch (SurveyType)
            {
                case TkSurveyType.Traverse:
                    KansokuKubunListStr = ObveDex.Mobile.App.Properties.Resources.Takaku;
                    break;
                case TkSurveyType.Brder:
                    KansokuKubunListStr = ObveDex.Mobile.App.Properties.Resources.Kyokai;
                    break;
                case TkSurveyType.Radial:
                    KansokuKubunListStr = ObveDex.Mobile.App.Properties.Resources.Hosha;
                    break;
            }
            return KansokuKubunListStr;
        }

        /// <summary>
        /// 追加回数情報を作成する
        /// </summary>
        public string MakeTsuikaiString(TsuikaiTSRawData tsuikaiTSRawData)
        {
            string TsuikaiListStr = "";

            // Builds the round number, then the face label, then optionally a space and the
            // re-measure label. For example, round 2 with Face1 true and RetryData true gives "2"
            // followed by the Face1 text, a space and the ReMeasure text. Face2 text is used
            // whenever Face1 is false.
            TsuikaiListStr = tsuikaiTSRawData.TsuikaiNumber.ToString();
            if (tsuikaiTSRawData.Face1)
            {
                TsuikaiListStr += ObveDex.Mobile.App.Properties.Resources.Face1;
            }
            else
            {
                TsuikaiListStr += ObveDex.Mobile.App.Properties.Resources.Face2;
            }

            if (tsuikaiTSRawData.RetryData)
            {
                TsuikaiListStr += " ";
                TsuikaiListStr += ObveDex.Mobile.App.Properties.Resources.ReMeasure;
            }
            return TsuikaiListStr;
        }

        /// <summary>
        /// 点種別情報を作成する
        /// </summary>
        public string MakeSyubetsuString(TsuikaiTSRawData TsuikaiTSRawData)
        {
            string SyubetsuListStr = "";
            TkPointType PointType = TsuikaiTSRawData.PointType;

            // A point type not listed in the switch gives an empty label.
            switch (PointType)
            {
                case TkPointType.Normal:
                    SyubetsuListStr = ObveDex.Mobile.App.Properties.Resources.General;
                    break;
                case TkPointType.Offset:
                    SyubetsuListStr = ObveDex.Mobile.App.Properties.Resources.EccentricPoint;
                    break;
                case TkPointType.Check:
                    SyubetsuListStr = ObveDex.Mobile.App.Properties.Resources.InspectPoint;
                    break;
            }
            return SyubetsuListStr;
        }

        /// <summary>
        /// 選択されたポイントの観測を削除する
        /// </summary>
        /// <param name="index">観測計測点リストのインデックス</param>
        /// <returns>true:削除成功</returns>
        public bool DelSelectPointData(int index)
        {
            bool successFlg = false;
            bool singlePointDel = false;

            // The master-point check runs before the confirmation dialog and shows its own error,
            // so the user is never asked to confirm a delete that would be refused.
            if (IsOrgPoint(index, true))
            {
                return false;
            }

            // The same single-or-group decision chooses both the confirmation text and which
            // delete call runs below, so the user confirms exactly what gets deleted.
            singlePointDel = CheckSinglePointDelete(index); // 現在の測回の一点のみ削除できるか確認
            string msg = singlePointDel ? Properties.Resources.MessageConfirmDeletePointOne : Properties.Resources.MessageConfirmDeletePointDir;

            // 削除OK
            if (MesBox.Show(msg, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (singlePointDel)
                {
                    // 削除の実行
                    successFlg = TsuikaiDataControl.DeleteTsuikaiPoint(m_DataCenter, m_TsuikaiRawDataList[index]);
                }
                else
                {
                    // The group delete passes the current station and the point name rather than a
                    // single record.
                    successFlg = TsuikaiDataControl.DeleteTsuikaiDirectionPoints(m_DataCenter, m_TsuikaiStationList[m_CurrentStatonNo], m_TsuikaiRawDataList[index].PointName); // 方向観測法まとめて削除
                }

                // 削除の成功
                if (successFlg)
                {
                    // 削除対象計測点IDをリストに保持
                    if (singlePointDel)
                    {
                        // The ID is read before the point list is reloaded. After the reload,
                        // index may name a different entry or lie past the end.
                        m_DelMsrPntIDList.Add(m_TsuikaiRawDataList[index].MsrPntID);
                    }
                    else
                    {
                        m_DelDirPntIDList.Add(m_TsuikaiRawDataList[index].MsrPntID);
                    }

                    // 対象リストを再度取得する
                    m_TsuikaiRawDataList = TsuikaiDataControl.GetTsuikaiPointList(m_DataCenter, m_TsuikaiStationList[m_CurrentStatonNo]);
                }
            }

            // False when the point is the master point, when the user does not answer Yes, or when
            // the delete call reports failure.
            return successFlg;
        }

        /// <summary>
        /// 選択されている観測局を削除する
        /// </summary>
        public void DelCurrentStationData()
        {
            // Only a successful delete reloads the station list. CurrentStatonNo is left
            // unchanged, so callers must reselect a station before the next indexed use.
            if (TsuikaiDataControl.DeleteTsuikaiStaion(m_DataCenter, m_TsuikaiStationList[m_CurrentStatonNo])) // 削除の実行
            {
                m_TsuikaiStationList = TsuikaiDataControl.GetTsuikaiStationList(m_DataCenter);    // 対象リストを再度取得する
            }
        }

        /// <summary>
        /// 現在の測回の一点のみ削除できるか確認する
        /// </summary>
        public bool CheckSinglePointDelete(int index)
        {
            // 現在選択されている測回が削除対象
            if (m_TsuikaiRawDataList[index].TsuikaiNumber == m_CurrentTsuikaiNum)
            {
                // In ReMsrTsuikai mode the decision rests entirely on CheckCurRmsrData, and the
                // later-point scan is skipped.
                if (m_MsrMode == MeasureMode.ReMsrTsuikai)
                {
                    return this.CheckCurRmsrData(index);
                }

                // 削除対象点より後に同じ測回・同じ点名の計測点が無い場合
                // もしくは、対回観測ではあるが、その後に再観測の同点が登録されていない場合
                int nextPointCounts = 0;
                // Counts later entries with the same round and name, and how many of those are
                // retries.
                int nextRetryPointCounts = 0;
                // 次に同じ計測点が存在するかを確認
                for (int i = index + 1; i < m_TsuikaiRawDataList.Count; i++)
                {
                    // 削除対象より後に同点が存在する
                    if (m_TsuikaiRawDataList[i].TsuikaiNumber == m_TsuikaiRawDataList[index].TsuikaiNumber
                        && m_TsuikaiRawDataList[i].PointName == m_TsuikaiRawDataList[index].PointName)
                    {
                        nextPointCounts++;
                        if (m_TsuikaiRawDataList[i].RetryData)
                        {
                            nextRetryPointCounts++;
                        }
                    }
                }

                // 同じ点が一点も存在しない
                if (nextPointCounts == 0)
                {
                    // No later entry of this round has the same name, so the point stands alone
                    // and can be deleted by itself.
                    return true;
                }

                // 対回観測（つまり再回の最初の測回以外）、同点再観測点が一点も存在しない場合
                if (m_CurrentTsuikaiNum >= 2 && nextRetryPointCounts == 0)
                {
                    // From round 2 on, later same-name entries that are not retries still allow a
                    // single delete. Example: in round 2, one later same-name entry with RetryData
                    // false gives nextPointCounts 1 and nextRetryPointCounts 0, which returns
                    // true. In round 1 the same situation falls through to false.
                    return true;
                }
            }
            // Points from any round other than the current one are never single-deletable.
            return false;
        }

        /// <summary>
        /// True only for a retry entry of the current round whose DirPntID or face differs from the
        /// entry just before it. Index 0 always yields false because it has no predecessor. For
        /// example, a retry entry whose DirPntID equals its predecessor's and which shows the same
        /// face returns false.
        /// </summary>
        private bool CheckCurRmsrData(int index)
        {
            // 測回
            if (index > 0 && m_TsuikaiRawDataList[index].TsuikaiNumber == m_CurrentTsuikaiNum && m_TsuikaiRawDataList[index].RetryData)
            {
                if (m_TsuikaiRawDataList[index].DirPntID != m_TsuikaiRawDataList[index - 1].DirPntID || m_TsuikaiRawDataList[index].Face1 != m_TsuikaiRawDataList[index - 1].Face1)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 見返し点削除可能/削除不可
        /// </summary>
        public bool CheckBackSigntDelete(int index)
        {
            // A point that is single-deletable and in round 1 is refused if it is a back sight or
            // if any later round-1 entry has a different name. Single-deletable points of other
            // rounds go straight to the master-point check.
            if (CheckSinglePointDelete(index)) // 単点削除可能な点
            {
                // マスタ局（分離できる場合はマスタ局以外も含む）
                if (m_TsuikaiRawDataList[index].TsuikaiNumber == 1)
                {
                    // 見返し点はTrue
                    if (m_TsuikaiRawDataList[index].BackSignt)
                    {
                        return false;
                    }

                    // マスタ局以外のポイントが存在
                    for (int i = index + 1; i < m_TsuikaiRawDataList.Count; i++)
                    {
                        if (m_TsuikaiRawDataList[i].TsuikaiNumber == m_TsuikaiRawDataList[index].TsuikaiNumber
                            && m_TsuikaiRawDataList[i].PointName != m_TsuikaiRawDataList[index].PointName)
                        {
                            return false;
                        }
                    }
                }
            }
            else　 // 削除のときに「測回１、２、３の計測点」と表示している場合
            {
                // 見返し点
                if (m_TsuikaiRawDataList[index].BackSignt)
                {
                    // The group-delete case refuses back sights, and below it refuses any list
                    // that contains another name in any round. It therefore passes only when every
                    // entry shares this point's name.
                    return false;
                }

                // 別名の計測点が存在
                for (int i = 0; i < m_TsuikaiRawDataList.Count; i++)
                {
                    // 別名の計測点
                    if (m_TsuikaiRawDataList[i].PointName != m_TsuikaiRawDataList[index].PointName)
                    {
                        return false;
                    }
                }
            }
            // The master-point check runs last with its dialog suppressed, since this method only
            // reports whether deletion is possible.
            if (IsOrgPoint(index, false))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// マスタ局計測点の削除不可
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private bool IsOrgPoint(int index, bool ShowMsgDlg)
        {
            // 一点削除
            if (m_TsuikaiRawDataList[index].MsrPntID == m_OrgPntID)
            {
                // The first check matches the point's own ID. A separate message distinguishes it
                // from the group case below.
                if (ShowMsgDlg)
                {
                    MesBox.Show(Properties.Resources.ErrMes_DelOne, MessageBoxIcon.Error);
                }

                // The loop below also protects every point that shares a round and name with the
                // master point, so a group containing it cannot be deleted as a whole.
                return true;
            }

            // 方向観測法
            for (int i = 0; i < m_TsuikaiRawDataList.Count; i++)
            {
                // マスタ局（分離できる場合はマスタ局以外も含む）
                if (m_TsuikaiRawDataList[i].TsuikaiNumber == m_TsuikaiRawDataList[index].TsuikaiNumber
                     && m_TsuikaiRawDataList[i].PointName == m_TsuikaiRawDataList[index].PointName
                     && m_TsuikaiRawDataList[i].MsrPntID == m_OrgPntID)
                {
                    if (ShowMsgDlg)
                    {
                        MesBox.Show(Properties.Resources.ErrMes_DelDir, MessageBoxIcon.Error);
                    }

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 終了対回数を取得する
        /// </summary>
        public int GetEndTsuikai()
        {
            // Counts rounds from index 0 in the first point's SvyItemData until HAngleR has no
            // value. For example, with HTsuikaiNum 3 and values at indexes 0 and 1 but not 2, the
            // result is 2. PointData must be non-empty and SvyItemData must have at least
            // HTsuikaiNum items.
            int result = 0;
            for (; result < m_TsuikaiPrm.HTsuikaiNum; result++)
            {
                if (!SvyData.PointData[0].SvyItemData[result].HAngleR.HasValue)
                {
                    break;
                }
            }
            return result;
        }

        internal void SetupPrmListFromDB()
        {
            // Walks every enum value numerically from Traverse to Radial inclusive and adds at
            // most one parameter entry per survey type. Calling it again appends duplicates, and
            // List.Find in SetupSvyDatafromDB returns the first match.
            for (int kk = (int)TkSurveyType.Traverse; kk <= (int)TkSurveyType.Radial; kk++)
            {
                TsuikaiMeasuringCondition Condition = TsuikaiDataControl.GetMeasuringCondition(this.DataCenter, this.TsuikaiStationList[this.CurrentStatonNo], (TkSurveyType)kk);
                if (Condition == null)
                {
                    // A survey type with no stored condition gets no entry, so SetupSvyDatafromDB
                    // cannot find parameters for points of that type.
                    continue;
                }
                TsuikaiPrmIO TsuiPrm = new TsuikaiPrmIO();
                TsuiPrm.KanKubun = (TkSurveyType)kk;
                TsuiPrm.HTsuikaiNum = Condition.HTsuikai;
                if (Condition.MaxBaikakusa != Angle.DataEmpty)
                {
                    // Tolerances are cut to int by the cast, so 4.9 becomes 4; an empty limit leaves
                    // the TsuikaiPrmIO default.
                    TsuiPrm.Baikakusa = (int)(double)Condition.MaxBaikakusa;
                }
                if (Condition.MaxKansokusa != Angle.DataEmpty)
                {
                    TsuiPrm.Kansokusa = (int)(double)Condition.MaxKansokusa;
                }
                if (Condition.MaxJousuusa != Angle.DataEmpty)
                {
                    TsuiPrm.Josuusa = (int)(double)Condition.MaxJousuusa;
                }
                if (Condition.MaxHKakusa != Angle.DataEmpty)
                {
                    TsuiPrm.HKakusa = (int)(double)Condition.MaxHKakusa;
                }
                // This limit is tested against Distance.DataEmpty, while the four limits above use
                // Angle.DataEmpty.
                if (Condition.MaxSetkanKakusa != Distance.DataEmpty)
                {
                    TsuiPrm.SetkanKakusa = (int)(double)Condition.MaxSetkanKakusa;
                }
                SvyData.TsuikaiPrmList.Add(TsuiPrm);
            }
        }

        internal void SetupSvyDatafromDB()
        {
            foreach (TsuikaiTSRawData raw in this.TsuikaiRawDataList)
            {
                // PointIndex tells SetRawData which point slot receives the raw record.
                if (this.SvyData.PointData.Count == 0)
                {
                    this.SvyData.PointIndex = 0;
                }
                else
                {
                    int idx = this.SvyData.PointData.FindIndex(PointData => PointData.PointName == raw.PointName);
                    // A name already in PointData reuses its slot, and a new name gets the index
                    // one past the end. Example: with names A and B present, raw point B gives 1
                    // and raw point C gives 2.
                    this.SvyData.PointIndex = idx == -1 ? this.SvyData.PointData.Count : idx;
                }
                // List.Find returns null when no entry matches the raw survey type.
                // SetupPrmListFromDB must therefore have produced an entry for every survey type
                // present in TsuikaiRawDataList.
                TsuikaiPrmIO prm = SvyData.TsuikaiPrmList.Find(io => io.KanKubun == raw.SurveyType);
                this.SvyData.SetRawData(raw, prm.HTsuikaiNum, RecordKind.HaVaSd);
            }
        }
    }
}
