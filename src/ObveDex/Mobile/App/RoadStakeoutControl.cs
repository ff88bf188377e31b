/*
 * Manages extra cross sections placed at a pitch along the road centre line, and the stakeout
 * records of their composed points. The constructor loads a list of cross-section form data for
 * the first cross-section type, and that list is passed into every XSectionBuilder.MakeupXSection
 * call. Creation builds cross sections flagged SubPitchStake over a distance range or at one
 * distance. Deletion removes that flag from sections in a range, deleting a section only when no
 * build-form data remains on it. The stakeout part inserts default DbSoItemInfo records for
 * composed points, reads and writes them as RoadSOInfo, and follows a record's SO_ID through the
 * stakeout and observation rows to a survey coordinate.
 */
using System.Collections.Generic;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 道路中心線杭出し管理クラス
    /// </summary>
    public class RoadStakeoutControl
    {
        #region メンバ変数
        /// <summary>
        /// Source of the database connection and cross-section settings for the instance methods.
        /// </summary>
        private BaseDataCenter m_Instance = null;	// Parent datacenter class
        /// <summary>
        /// Empty when the data center has no cross-section type; otherwise the list loaded for the
        /// first type in DbXSectTypeList. The constructor fixes it once, so later type changes are
        /// not seen.
        /// </summary>
        private List<DbXSectionFormData> m_chgList = null; //横断線形切替リスト

        #endregion

        #region 構築/消滅


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="instance"></param>
        public RoadStakeoutControl(BaseDataCenter instance)
        {
            m_Instance = instance;
            // Checking XSectType for null first lets the Count test run only on a non-null object;
            // either case ends with an empty list instead of null.
            if (instance.XSectType == null || instance.XSectType.DbXSectTypeList.Count == 0)
            {
                m_chgList = new List<DbXSectionFormData>();
                return;
            }
            
            int prmID = XSectionControl.GetXSectionsID(m_Instance);
            int typeID = instance.XSectType.DbXSectTypeList[0].XSectTypeID;
            m_chgList = DbXSectionFormData.GetList(m_Instance.DBConnection, prmID, typeID, true);
            
        }


        #endregion

        #region publicメンバ

        #region 道路用情報

        #region 現場成果計算メソッド

        /// <summary>
        /// 横断面生成
        /// </summary>
        /// <param name="startCumulativeDist"></param>
        /// <param name="endCumulativeDist"></param>
        /// <param name="pitch"></param>
        public void CreateXSectionSubPitch(Distance startCumulativeDist,
                                            Distance endCumulativeDist,
                                            Distance pitch)
        {
            CreateXSectionSubPitch(m_Instance, m_chgList, startCumulativeDist, endCumulativeDist, pitch);
        }
        internal static void CreateXSectionSubPitch(BaseDataCenter dc, List<DbXSectionFormData> chgList,
                                            Distance startCumulativeDist,
                                            Distance endCumulativeDist,
                                            Distance pitch)
        {
            try
            {
                // Inclusive range stepped by pitch: start 0, end 50, pitch 20 builds sections at
                // 0, 20 and 40, since 60 is past the end. Pitch must advance bp or the loop does
                // not end.
                for (Distance bp = startCumulativeDist; bp <= endCumulativeDist; bp += pitch)
                {
                     XSectionBuilder.MakeupXSection(dc,chgList, bp, XSectAttributesT.SubPitchStake,0);
                }
            }
            catch
            {
                // Any failure stops the loop and is reported as ErrorAddToDB. This method opens no
                // transaction, so sections built before the failure are not undone here.
                throw new DCException(DCException.IDType.ErrorAddToDB, Resources.DCExceptionMes_ErrorAddToDB);
            }
        }

        /// <summary>
        /// 横断面を距離指定して生成
        /// </summary>
        /// <param name="cumulativeDist"></param>
        public void CreateXSectionSubPitch(Distance cumulativeDist)
        {
            try
            {
                // Builds one section at the given distance with the same flag and arguments as
                // each step of the range form.
                XSectionBuilder.MakeupXSection(m_Instance,m_chgList, cumulativeDist, XSectAttributesT.SubPitchStake,0);
            }
            catch
            {
                throw new DCException(DCException.IDType.ErrorAddToDB, Resources.DCExceptionMes_ErrorAddToDB);
            }
        }

        /// <summary>
        /// 横断面を削除する
        /// </summary>
        /// <param name="startCumulativeDist"></param>
        /// <param name="endCumulativeDist"></param>
        public void DeleteXSectionSubPitch(Distance startCumulativeDist, Distance endCumulativeDist)
        {
            // Filters the list from GetDbXSectionList by distance here; both ends of the range are
            // included.
            List<DbXSection> xsList = XSectionControl.GetDbXSectionList(m_Instance);

            foreach (DbXSection xs in xsList)
            {
                if (xs.CumulativeDist >= startCumulativeDist && xs.CumulativeDist <= endCumulativeDist)
                {
                    // Only sections carrying the SubPitchStake flag are touched, and each such
                    // section gets its own transaction.
                    if ((xs.Attributes & XSectAttributesT.SubPitchStake) != 0)
                    {
                        try
                        {
                            m_Instance.DBConnection.BeginTransaction();
                            //出来形(BuildForm)情報をチェック
                            List<DbBuildForm> bfList =
                                DbBuildForm.GetBuildFormListFromDB(m_Instance.DBConnection, xs.XSectionID);

                            if (bfList != null && bfList.Count > 0)
                            {
                                foreach (DbBuildForm bf in bfList)
                                {
                                    // Forms with no EdgeTypeMask bits set take this branch. If the
                                    // section is also a number or plus stake it is rebuilt
                                    // instead; otherwise the form's related data is deleted.
                                    if ((bf.Attributes & BuildFormAttributesT.EdgeTypeMask) == BuildFormAttributesT.None)
                                    {
                                        if ((xs.Attributes & (XSectAttributesT.NumberStake | XSectAttributesT.PlusStake)) != 0)
                                        {
                                            // Same builder as creation, but with SubPitchStake in
                                            // the last argument and 0 in the fourth, the reverse
                                            // of the creation calls.
                                            XSectionBuilder.MakeupXSection(m_Instance, m_chgList, xs.CumulativeDist,
                                                                            0, XSectAttributesT.SubPitchStake);
                                           
                                        }
                                        else
                                        {
                                            DbBuildForm.DeleteRelatedDataFromDB(m_Instance.DBConnection,bf.BuildFormID, true);
                                        }
                                    }
                                    else
                                    {
                                        //測定終了している場合にはデータは削除しない
                                        XSectionBuilder.MakeupXSection(m_Instance, m_chgList, xs.CumulativeDist,
                                                                        0, XSectAttributesT.SubPitchStake);
                                    }
                                }
                            }
                            
                            // The forms are read again because the loop above may have deleted
                            // some. The section row is removed only when none remain; otherwise it
                            // stays with just the SubPitchStake bit cleared.
                            bfList = DbBuildForm.GetBuildFormListFromDB(m_Instance.DBConnection,xs.XSectionID);
                            if (bfList == null || bfList.Count == 0)
                            {
                                xs.DeleteFromDB(m_Instance.DBConnection);
                            }
                            else
                            {
                                // 出来形が存在している場合には削除しないが、増設は解除する。
                                xs.Attributes &= ~XSectAttributesT.SubPitchStake;
                                xs.UpdateToDB(m_Instance.DBConnection);
                            }
                            m_Instance.DBConnection.CommitTransaction();
                        }
                        catch
                        {
                            // A failure rolls back this section's changes and is not rethrown, so
                            // the loop carries on with the next section and the caller gets no
                            // error.
                            m_Instance.DBConnection.RollBackTransaction();
                        }
                    }
                   
                }
                
            }
        }
        #endregion

        #region 出来形(道路杭)

        #region SO情報
        /// <summary>
        /// 出来形情報テーブルを作成
        /// </summary>
        /// <param name="xsecList"></param>
        public void CreateSOInfo(List<XSection> xsecList)
        {
            CreateSOInfo(m_Instance, xsecList);
        }

        /// <summary>
        /// 出来形情報テーブルを作成
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="xsecList"></param>
        public static void CreateSOInfo(BaseDataCenter instance, List<XSection> xsecList)
        {
            // Null or empty input does nothing.
            if (xsecList == null || xsecList.Count == 0)
            {
                return;
            }

            foreach (XSection xs in xsecList)
            {
                foreach (ComposedPoint composedPnt in xs.ComposedPoints)
                {
                    DbSoItemInfo m_soItemInfo =
                        DbSoItemInfo.SearchDB(instance.DBConnection, composedPnt.ComposedPntID);

                    // Existing records are left as they are, so repeated calls do not reset
                    // Checked, Measured or SO_ID. New ones start checked, unmeasured and
                    // unrecorded, matching CoordSOInfo.CreateSOInfo.
                    if (m_soItemInfo == null)
                    {
                        m_soItemInfo = new DbSoItemInfo();
                        m_soItemInfo.Checked = true;
                        m_soItemInfo.ComposedPntID = composedPnt.ComposedPntID;
                        m_soItemInfo.Measured = false;
                        m_soItemInfo.SO_ID = null;
                        m_soItemInfo.AddToDB(instance.DBConnection);
                    }
                }
            }
        }

        /// <summary>
        /// 出来形(道路杭)情報を取得する
        /// </summary>
        /// <param name="composedPnt"></param>
        /// <returns></returns>
        public RoadSOInfo GetRoadSOInfo(ComposedPoint composedPnt)
        {
            return GetRoadSOInfo(m_Instance, composedPnt);
        }

        /// <summary>
        /// 出来形(道路杭)情報を取得する
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="composedPnt"></param>
        /// <returns></returns>
        public static RoadSOInfo GetRoadSOInfo(BaseDataCenter instance, ComposedPoint composedPnt)
        {
            RoadSOInfo soInfo = null;
            DbSoItemInfo dbRSOInfo =
                DbSoItemInfo.SearchDB(instance.DBConnection, composedPnt.ComposedPntID);

            // Unlike CreateSOInfo, nothing is created here: a composed point without a record
            // gives null.
            if (dbRSOInfo != null)
            {
                soInfo = new RoadSOInfo(dbRSOInfo);
            }

            return soInfo;
        }

        /// <summary>
        /// 出来形(道路杭)情報を更新する
        /// </summary>
        /// <param name="soInfo"></param>
        public void SetRoadSOInfo(RoadSOInfo soInfo)
        {
            SetRoadSOInfo(m_Instance, soInfo);
        }

        /// <summary>
        /// 出来形(道路杭)情報を更新する
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="soInfo"></param>
        public static void SetRoadSOInfo(BaseDataCenter instance, RoadSOInfo soInfo)
        {
            soInfo.UpdateToDB(instance);
        }
        #endregion

        #region SO座標
        /// <summary>
        /// 出来形(道路杭)情報から、SO座標を得る
        /// </summary>
        /// <param name="soInfo"></param>
        /// <returns></returns>
        public SurveyCoordinate GetRoadSOCoordinate(RoadSOInfo soInfo)
        {
            return GetRoadSOCoordinate(m_Instance, soInfo);
        }

        /// <summary>
        /// 出来形(道路杭)情報から、SO座標を得る
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="soInfo"></param>
        /// <returns></returns>
        public static SurveyCoordinate GetRoadSOCoordinate(BaseDataCenter dc, RoadSOInfo soInfo)
        {
            SurveyCoordinate scd = null;
            // Follows SO_ID to the stakeout row, its TSRawID to the observation, and the
            // observation's CoordID to the stored coordinate. Null comes back if SO_ID is empty,
            // the stakeout row is missing or the observation has no CoordID.
            if (soInfo.SO_ID.HasValue)
            {
                DbStakeOut dbStkOut = DbStakeOut.SearchDB(dc.DBConnection, soInfo.SO_ID.Value);
                if (dbStkOut != null)
                {
                    DbTSRawData dbRaw = DbTSRawData.SearchDB(dc.DBConnection, dbStkOut.TSRawID.Value);
                    if (dbRaw.CoordID.HasValue)
                    {
                        scd =
                            CoordinateControl.ConvertToSurveyCoordinate(
                            DbCoordinate.SearchDB(dc.DBConnection, dbRaw.CoordID.Value)
                            );
                        // The coordinate gets the observation's measurement time as its TimeStamp.
                        scd.TimeStamp = dbRaw.MsrDate;
                    }
                }
            }
            return scd;
        }

        #endregion

        #region 作業項目（道路の起点、杭）からSO情報を作る

        public static List<RoadSOInfo> GetRoadSOInfoList(BaseDataCenter dc)
        {
            // Passes null as the key and wraps each record from the returned list in a RoadSOInfo.
            List<DbSoItemInfo> dbSOInfoList = DbSoItemInfo.SearchDB(dc.DBConnection, null);
            List<RoadSOInfo> soInfoList = new List<RoadSOInfo>();
            foreach (DbSoItemInfo soInfo in dbSOInfoList)
            {
                soInfoList.Add(new RoadSOInfo(soInfo));
            }
            return soInfoList;

        }
        #endregion
        #endregion
        #endregion

        #endregion
    }
}
