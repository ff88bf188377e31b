using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Calculation;
using ObveDex.Mobile.UIParts;
#if UseNRS
using ObveDex.Mobile.JobManager;
#else
using ObveDex.Mobile.Cad;
#endif

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// VÎõL^Ǘ̏N饹ł
    /// </summary>
    /// <seealso cref="PlusRecordControl"/>
    /// <seealso cref="DBManager.DbIntermediatePnt"/>
    class PlusRecordControl
    {
        /// <summary>
        /// VÎõo톌f[^xɓo^
        /// </summary>
        /// <param name="dc">
        /// [hf[^Ǘ̃CX^X
        /// df[^x[XɐڑԂ
        /// </param>
        /// <returns>
        /// o^VÎ
        /// </returns>
        public static DbIntermediatePnt AddToDBIntermidiatePnt(
            DataCenter dc, RoadPositionInfo pos, string pointName,
            DataSource way, int attribute
        )
        {
            DbIntermediatePnt plus = new DbIntermediatePnt();
            try
            {
                dc.DBConnection.BeginTransaction();
                plus.PointCtrl.PointName = pointName;
                plus.CoordValue = new Coordinate(pos.CenterCoord.N, pos.CenterCoord.E, pos.CenterCoord.Z);
                plus.CumulativeDist = pos.CumulativeDist;
                plus.TangentAngle = pos.TangentLineAngle;
                plus.HorizontalID = dc.Horizontal.HorizontalID;
                plus.DataSource = way;
                plus.Attributes = attribute;
                plus.AddToDB(dc.DBConnection);
                dc.DBConnection.CommitTransaction();
            }
            catch (Exception ex)
            {
                dc.DBConnection.RollBackTransaction();
                MesBox.Show(ex.Message);
            }
            return plus;
        }
        public static DbIntermediatePnt AddToDBIntermidiatePnt(DataCenter dc, RoadPosition pos)
        {
            DbIntermediatePnt plus = AddToDBIntermidiatePnt(dc,
                pos.GetRoadPositionInfo(), pos.Name, DataSource.ManuallyInput, XSectAttributesT.PlusStake);
            dc.CoordinateControlList.ListMid.Add(plus);
            return plus;
        }

        public static bool AddToDBIntermidiatePnt_Divide(DataCenter dc, RoadPosition pos1, RoadPosition pos2, int div)
        {
            if (pos1 == null || pos2 == null) return false;
            Distance diff = pos2.CumulativeDist - pos1.CumulativeDist;
            if (diff <= 0) return false;

            diff /= div;

            for (Distance dist = pos1.CumulativeDist; RoundCalc.Subtract(pos2.CumulativeDist, dist) >= 0; dist += diff)
            {
                DbCoordBase plus = dc.CoordinateControlList.ListMid.Find(delegate(DbIntermediatePnt pnt)
                {
                    return RoundCalc.Compare(pnt.CumulativeDist, dist) == 0;
                });
                if (plus == null)
                {
                    plus = dc.CoordinateControlList.ListEM.Find(delegate(DbElementPnt pnt)
                    {
                        return RoundCalc.Compare(pnt._CumulativeDist, dist) == 0;
                    });
                }
                if (plus == null)
                {
                    RoadPosition roadPos = RoadCalc.CalcCoordinate(dc, dist, 0);
                    AddToDBIntermidiatePnt(dc, roadPos);
                    dc.CoordinateControlList.ListMid.Sort(DbIntermediatePnt.CompareByCumulativeDist);
                }
            }
            dc.CoordinateControlList.ListMid.Sort(DbIntermediatePnt.CompareByCumulativeDist);

            return true;
        }

        /// <summary>
        /// VÎõǉɍóhÒvXɂăZNVǉ
        /// </summary>
        /// <param name="dc">
        /// [hf[^Ǘ̃CX^X
        /// df[^x[XɐڑԂ
        /// </param>
        /// 
        /// <seealso cref="XSectionControlEx.GetGlobalXSectionDataList"/>
        /// <seealso cref="XSectionBuilderEx.MakeupXSection(DataCenter, Distance, int, int)"/>
        public static void AddPlusXSection(DataCenter dc)
        {
            try
            {
                dc.DBConnection.BeginTransaction();

                List<XSectionData> xSecList = XSectionControlEx.GetGlobalXSectionDataList();
                if (xSecList != null && xSecList.Count > 0)
                {
                    foreach (DbIntermediatePnt plus in dc.CoordinateControlList.ListMid)
                    {
                        if (plus.DataSource == DataSource.Upload) // flCSVfirst|CgɂXVȂ
                            continue;
                        if ((plus.Attributes & XSectAttributesT.PlusStake) == 0) // gqn
                            continue;
                        XSectionData xSecData = xSecList.Find(delegate(XSectionData xsec)
                        {
                            return RoundCalc.Compare(xsec.XSection.CumulativDist, plus.CumulativeDist) == 0;
                        });
                        if (xSecData != null) // vXcڂĂĂ
                        {
                            if (xSecData.XSection.Attributes == 0)
                            {
                                DeleteXSectionPlusStake(dc, xSecData, true);
                                xSecList.Remove(xSecData);
                                XSectionBuilderEx.MakeupXSection(dc,
                                    plus.CumulativeDist, XSectAttributesT.PlusStake, XSectAttributesT.None);
                            }
                            continue;
                        }
                        if( xSecList[0].CumulativeDist < plus.CumulativeDist
                            && xSecList[xSecList.Count - 1].CumulativeDist > plus.CumulativeDist)
                        {
                            XSectionBuilderEx.MakeupXSection(dc,
                                plus.CumulativeDist, XSectAttributesT.PlusStake, XSectAttributesT.None);
                        }                    
                    }
                }

                dc.DBConnection.CommitTransaction();
            }
            catch (Exception ex)
            {
                dc.DBConnection.RollBackTransaction();
                MesBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Q|Cgf[^̍폜
        /// </summary>
        /// <param name="dc">
        /// [hf[^Ǘ̃CX^X
        /// df[^x[XɐڑԂ
        /// </param>
        public static void Delete(DataCenter dc, int i, List<DbIntermediatePnt> plusList, List<DbIntermediatePnt> elemMidList)
        {
            try
            {
                dc.DBConnection.BeginTransaction();

                List<XSectionData> xSecList = XSectionControlEx.GetGlobalXSectionDataList();
                if (xSecList.Count > 0)
                {
                    List<XSectionData> targets = xSecList.FindAll(delegate(XSectionData xsec)
                    {
                        return RoundCalc.Compare(xsec.CumulativeDist, plusList[i].CumulativeDist) == 0
                            && (xsec.XSection.Attributes & XSectAttributesT.DesignedData) == 0
                            && (xsec.XSection.Attributes & XSectAttributesT.PlusStake) != 0;
                    });
                    foreach (XSectionData xSecData in targets)
                    {
                        DeleteXSectionPlusStake(dc, xSecData, false);
                        xSecList.Remove(xSecData);
                    }
                }

                if (i >= 0 && i < plusList.Count)
                {
                    plusList[i].DeleteFromDB(dc.DBConnection);
                    DbIntermediatePnt elemMid = elemMidList.Find(delegate(DbIntermediatePnt mid)
                    {
                        return RoundCalc.Compare(mid.CumulativeDist, plusList[i].CumulativeDist) == 0;
                    });
                    if (elemMid != null)
                    {
                        elemMidList.Remove(elemMid);
                    }
                    plusList.RemoveAt(i);

                    SelectRoad.AddIntermediatePoint(dc);
                }

                dc.DBConnection.CommitTransaction();
            }
            catch (Exception ex)
            {
                dc.DBConnection.RollBackTransaction();
                MesBox.Show(ex.Message);
            }

        }

        private static void DeleteXSectionPlusStake(DataCenter dc, XSectionData xSecData, bool mode)
        {
            DbXSection dbXSec = xSecData.XSection.DbXSection;
            List<DbBuildForm> formList = xSecData.BuildForm;
            if (formList != null && formList.Count > 0)
            {
                int xSecTypeId = 0;
                if (dc.XSectType.DbXSectTypeList.Count > 0)
                {
                    xSecTypeId = dc.XSectType.DbXSectTypeList[0].XSectTypeID;
                }
                List<DbXSectionFormData> srcFormDataList = DbXSectionFormData.GetList(dc.DBConnection,
                    XSectionControl.GetXSectionsID(dc), xSecTypeId, true);
                foreach (DbBuildForm buildForm in formList)
                {
                    if ((buildForm.Attributes & BuildFormAttributesT.EdgeTypeMask) == 0)
                    {
                        int attr = 5;
                        if ((dbXSec.Attributes & attr) != 0)
                        {
                            XSectionBuilder.MakeupXSection(dc, srcFormDataList, dbXSec.CumulativeDist
                                , XSectAttributesT.None, XSectAttributesT.PlusStake
                            );
                        }
                        else
                        {
                            DbBuildForm.DeleteRelatedDataFromDB(
                                dc.DBConnection, buildForm.BuildFormID, true //t@CtH`f[^\
                            );
                        }
                    }
                    else
                    {
                        bool deletes = false;
                        if (!mode)
                        {
                            deletes = (dbXSec.Attributes & XSectAttributesT.DesignedData) == 0
                                   && (dbXSec.Attributes & XSectAttributesT.PlusStake) != 0;
                        }
                        else
                        {
                            deletes = dbXSec.Attributes == 0;
                        }
                        if (deletes)
                        {
                            DbBuildForm.DeleteRelatedDataFromDB(
                                dc.DBConnection, buildForm.BuildFormID, true //t@CtH`f[^\
                            );
                        }
                    }
                }
            }

            formList = DbBuildForm.GetBuildFormListFromDB(dc.DBConnection, dbXSec.XSectionID);
            if (formList == null || formList.Count == 0)
            {
                dbXSec.DeleteFromDB(dc.DBConnection);
            }
            else
            {
                dbXSec.Attributes &= ~XSectAttributesT.PlusStake;
                dbXSec.UpdateToDB(dc.DBConnection);
            }
        }

    }
}
