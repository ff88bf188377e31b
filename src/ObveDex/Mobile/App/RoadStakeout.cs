/*
 * Road stake-out operations bound to one DataCenter. They add and remove sub-pitch cross sections
 * over a station range, and create one DbSoItemInfo stake-out item per composed point. They also
 * read and save RoadSOInfo, and follow a stake-out record to its measured coordinate and
 * total-station raw data. Most public methods forward to private static counterparts that take the
 * DataCenter explicitly. Removing sub-pitch sections runs inside one database transaction that is
 * rolled back on failure and reported as a DCException.
 */
using System.Collections.Generic;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Common;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
    public class RoadStakeout
    {
        /// <summary>
        /// Set once by the constructor; every database call in the class goes through its
        /// DBConnection.
        /// </summary>
        private DataCenter m_Instance;

        public RoadStakeout(DataCenter dc)
        {
            m_Instance = dc;
        }

        /// <summary>
        /// 指定された区間に、指定ピッチ毎の横断を作成する。
        /// 既に存在する距離標の横断は作成しない。
        /// </summary>
        public void CreateXSectionSubPitch(Distance startCumulativeDist, Distance endCumulativeDist, Distance pitch, List<XSection> xSection)
        {
            try
            {
                //ピッチ地点を作る
                for (Distance x = startCumulativeDist; x <= endCumulativeDist; x += pitch)
                {
                    // Stations run from start to end inclusive in steps of pitch; for example, 100
                    // to 120 by 5 visits 100, 105, 110, 115 and 120. A station is skipped only
                    // when a listed cross section has exactly that CumulativDist.
                    bool exsist = false;
                    foreach (XSection data in xSection)
                    {
                        if (data.CumulativDist == x)
                        {
                            exsist = true;
                            break;
                        }
                    }
                    if (exsist == false)    //指定の測点がなければ
                    {
                        // Each missing station gets a new cross section built by
                        // XSectionBuilderEx.MakeupXSection with the fixed arguments 4 and 0.
                        XSectionBuilderEx.MakeupXSection(m_Instance, x, 4, 0);
                    }
                }
            }
            catch
            {
                // Any exception from the loop is replaced by a DCException with ErrorAddToDB,
                // without the inner exception.
                throw new DCException(DCException.IDType.ErrorAddToDB);
            }

        }

        /// <summary>
        /// 指定された位置の間のピッチ地点を削除する。
        /// </summary>
        /// <param name="startCumulativeDist"></param>
        /// <param name="endCumulativeDist"></param>
        public void DeleteXSectionSubPitch(Distance startCumulativeDist, Distance endCumulativeDist)
        {
            try
            {
                // The transaction opens before the reads so the whole range is deleted together
                // or, through the catch, rolled back.
                m_Instance.DBConnection.BeginTransaction();
                //横断形状定義リスト
                List<DbXSectionFormData> xSecFormDatas = null;

                //デフォルトのDbXSectTypeを取得
                int defXSectTypeID = 0;
                // The default cross-section type is the first entry of DbXSectTypeList, or 0 when
                // the list is empty.
                if (m_Instance.XSectType.DbXSectTypeList.Count > 0)
                {
                    defXSectTypeID = m_Instance.XSectType.DbXSectTypeList[0].XSectTypeID;
                }

                //XSecFormDataリストを取得する
                xSecFormDatas = DbXSectionFormData.GetList(m_Instance.DBConnection, XSectionControl.GetXSectionsID(m_Instance), defXSectTypeID, true);

                //現在の横断ﾘｽﾄ
                List<DbXSection> xSectionList = XSectionControl.GetDbXSectionList(m_Instance);

                // Only sections inside the inclusive range whose attributes carry the
                // SubPitchStake flag are passed to the private overload.
                foreach (DbXSection xSection in xSectionList)
                {
                    //横断削除
                    if (xSection.CumulativeDist >= startCumulativeDist && xSection.CumulativeDist <= endCumulativeDist
                      && (xSection.Attributes & XSectAttributesT.SubPitchStake) != 0)//ピッチ追加のもの
                    {
                        DeleteXSectionSubPitch(xSection, xSecFormDatas);
                    }
                }
                m_Instance.DBConnection.CommitTransaction();
            }
            catch
            {
                // Rollback comes before the rethrow, and the cause is replaced by ErrorDeleteToDB.
                m_Instance.DBConnection.RollBackTransaction();
                throw new DCException(DCException.IDType.ErrorDeleteToDB);
            }
        }

        /// <summary>
        /// Handles one sub-pitch section. Each build form without edge-type bits is deleted with
        /// its related data, unless the section has either attribute bit in mask 0x03; in that case
        /// the section shape is rebuilt, as it is for forms with edge-type bits. The section is
        /// then deleted only if no build forms remain.
        /// </summary>
        private void DeleteXSectionSubPitch(DbXSection xSection, List<DbXSectionFormData> xSecFormDatas)
        {
            //横断に付属する平面形状定義を得る
            List<DbBuildForm> bfList = DbBuildForm.GetBuildFormListFromDB(m_Instance.DBConnection, xSection.XSectionID);
            if (bfList != null && bfList.Count > 0)
            {
                foreach (DbBuildForm bf in bfList)
                {
                    if ((bf.Attributes & BuildFormAttributesT.EdgeTypeMask) == 0)
                    {
                        int jucode = 0x03;
                        if ((xSection.Attributes & jucode) != 0)
                        {
                            XSectionBuilder.MakeupXSection(m_Instance, xSecFormDatas, xSection.CumulativeDist, 0, 4);
                        }
                        else
                        {
                            DbBuildForm.DeleteRelatedDataFromDB(m_Instance.DBConnection, bf.BuildFormID, true);
                        }
                    }
                    else
                    {
                        XSectionBuilder.MakeupXSection(m_Instance, xSecFormDatas, xSection.CumulativeDist, 0, 4);
                    }
                    // The SubPitchStake flag is cleared and saved once per build form, so a
                    // section without build forms never has its flag cleared before the check
                    // below.
                    xSection.Attributes &= ~XSectAttributesT.SubPitchStake;
                    xSection.UpdateToDB(m_Instance.DBConnection);
                }
            }
            // Forms are read again because the deletions and rebuilds above can change them, and
            // with none left the section row itself is removed.
            bfList = DbBuildForm.GetBuildFormListFromDB(m_Instance.DBConnection, xSection.XSectionID);
            if (bfList == null || bfList.Count == 0)
            {
                xSection.DeleteFromDB(m_Instance.DBConnection);
            }
        }

        /// <summary>
        /// 構成点から道路杭打ち情報を設定
        /// </summary>
        /// <param name="cp"></param>
        public void CreateSOInfo(ComposedPoint cp)
        {
            // Creating is idempotent per composed point. An existing item is left as it is;
            // otherwise a new one is added checked, unmeasured and with no stake-out ID.
            DbSoItemInfo item = DbSoItemInfo.SearchDB(m_Instance.DBConnection, cp.ComposedPntID);
            if (item == null)
            {
                item = new DbSoItemInfo();
                item.Checked = true;
                item.ComposedPntID = cp.ComposedPntID;
                item.Measured = false;
                item.SO_ID = null;
                item.AddToDB(m_Instance.DBConnection);
            }
        }

        public void DeleteSOInfo(RoadSOInfo info)
        {
            // Deletion is done by the RoadSOInfo itself against the stored DataCenter.
            info.DeleteFromDB(m_Instance);
        }

        public void UpdataSOInfo(RoadSOInfo info)
        {
            info.UpdateToDB(m_Instance);
        }

        /// <summary>
        /// XSectionListから杭打ち情報を設定
        /// </summary>
        /// <param name="xsecList"></param>
        public void CreateSOInfo(List<XSection> xsecList)
        {
            CreateSOInfo(this.m_Instance, xsecList);
        }
        private static void CreateSOInfo(DataCenter instance, List<XSection> xSections)
        {
            // A null or empty list does nothing. Sections whose ComposedPoints is null are
            // skipped, and the rest get the same per-point treatment as
            // CreateSOInfo(ComposedPoint).
            if (xSections == null || xSections.Count == 0)
            {
                return;
            }

            foreach (XSection xSection in xSections)
            {
                if (xSection.ComposedPoints != null)
                {
                    foreach (ComposedPoint cp in xSection.ComposedPoints)
                    {
                        DbSoItemInfo item = DbSoItemInfo.SearchDB(instance.DBConnection, cp.ComposedPntID);
                        if (item == null)
                        {
                            item = new DbSoItemInfo();
                            item.Checked = true;
                            item.ComposedPntID = cp.ComposedPntID;
                            item.Measured = false;
                            item.SO_ID = null;
                            item.AddToDB(instance.DBConnection);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ComposedPntIDから道路用杭打ち情報を取得
        /// </summary>
        /// <param name="composedPnt"></param>
        /// <returns></returns>
        public RoadSOInfo GetRoadSOInfo(ComposedPoint composedPnt)
        {
            return GetRoadSOInfo(this.m_Instance, composedPnt);
        }
        private static RoadSOInfo GetRoadSOInfo(DataCenter instance, ComposedPoint composedPnt)
        {
            DbSoItemInfo info = DbSoItemInfo.SearchDB(instance.DBConnection, composedPnt.ComposedPntID);
            // Null when no stake-out item exists for the point's ComposedPntID.
            if (info != null)
            {
                return new RoadSOInfo(info);
            }
            return null;
        }

        /// <summary>
        /// 道路用杭打ち情報を設定
        /// </summary>
        /// <param name="soInfo"></param>
        public void SetRoadSOInfo(RoadSOInfo soInfo)
        {
            SetRoadSOInfo(this.m_Instance, soInfo);
        }
        private static void SetRoadSOInfo(DataCenter instance, RoadSOInfo soInfo)
        {
            // Saving goes through RoadSOInfo.UpdateToDB, the same path as UpdataSOInfo.
            soInfo.UpdateToDB(instance);
        }

        /// <summary>
        /// 道路用杭打ち情報から座標値を取得
        /// </summary>
        /// <param name="soInfo"></param>
        /// <returns></returns>
        public SurveyCoordinate GetRoadSOCoordinate(RoadSOInfo soInfo)
        {
            return GetRoadSOCoordinate(this.m_Instance, soInfo);
        }
        private static SurveyCoordinate GetRoadSOCoordinate(DataCenter instance, RoadSOInfo soInfo)
        {
            SurveyCoordinate retVal = null;
            // Follows the chain from SO_ID to DbStakeOut, then DbTSRawData, then DbCoordinate.
            // Null is returned when SO_ID is null, the stake-out record is missing or the raw data
            // has no CoordID.
            if (soInfo.SO_ID != null)
            {
                DbStakeOut dbSO = DbStakeOut.SearchDB(instance.DBConnection, (int)soInfo.SO_ID);
                if (dbSO != null)
                {
                    DbTSRawData data = DbTSRawData.SearchDB(instance.DBConnection, (int)dbSO.TSRawID);
                    if (data.CoordID != null)
                    {
                        DbCoordinate coord = DbCoordinate.SearchDB(instance.DBConnection, (int)data.CoordID);
                        retVal = CoordinateControl.ConvertToSurveyCoordinate(coord);
                        // The timestamp is the measurement date of the raw data.
                        retVal.TimeStamp = data.MsrDate;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// 道路用杭打ち情報から座標値と観測データを取得
        /// </summary>
        /// <param name="soInfo"></param>
        /// <param name="coord"></param>
        /// <param name="tsRawData"></param>
        /// <returns></returns>
        public bool GetRoadSOCoordAndTSRawData(RoadSOInfo soInfo, ref SurveyCoordinate coord, ref TSRawData tsRawData)
        {
            return GetRoadSOCoordAndTSRawData(m_Instance, soInfo, ref coord, ref tsRawData);
        }
        private static bool GetRoadSOCoordAndTSRawData(DataCenter instance, RoadSOInfo soInfo, ref SurveyCoordinate soCoord, ref TSRawData tsRawData)
        {
            // Uses the same chain as GetRoadSOCoordinate. soCoord and tsRawData are assigned only
            // on success, so on false they keep the caller's values.
            bool retVal = false;
            if (soInfo.SO_ID != null)
            {
                DbStakeOut dbSO = DbStakeOut.SearchDB(instance.DBConnection, (int)soInfo.SO_ID);
                if (dbSO != null)
                {
                    DbTSRawData data = DbTSRawData.SearchDB(instance.DBConnection, (int)dbSO.TSRawID);
                    if (data.CoordID != null)
                    {
                        DbCoordinate coord = DbCoordinate.SearchDB(instance.DBConnection, (int)data.CoordID);
                        soCoord = CoordinateControl.ConvertToSurveyCoordinate(coord);
                        soCoord.TimeStamp = data.MsrDate;
                        tsRawData = RawDataControl.ConvertToDc(instance, data);
                        retVal = true;
                    }
                }
            }
            return retVal;
        }
    }
}
