/*
 * Turns the observations stored under one cross-section header into a list of points, each with a
 * length and a height. The private CalcXSec walks the observation tree depth first. Each backsight
 * sets a reference position and direction, each forward point is placed from the current backsight
 * by the horizontal and vertical distance between computed coordinates, tape offsets chain off
 * forward points, and child levels restart from the latest forward point. Results collect in the
 * shared m_XCalcResult list. A fixed sequence of passes then sorts it, makes lengths and heights
 * relative to the center, flags the latest point and numbers unnamed points. CalcXSecDiff runs the
 * same walk without shifting to read a raw center height, and the static helpers combine it with
 * benchmark observations to derive center and instrument heights.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using System;
using System.Collections.Generic;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Static helpers that need a calculation create their own instance, so a nested calculation
    /// never shares m_XCalcResult or the walk flags with the instance that called it.
    /// </summary>
    public class XMeasureCalc
    {
        /// <summary>
        /// TPNumber value that FindCenter, CalcXSecDiff and CalcForwardPoint treat as the center
        /// point; GetTPName names only TPNumbers 0 to 29 and this value.
        /// </summary>
        private const int m_Center = 30;
        /// <summary>
        /// Bit flag added to the PointType of the entry from CreateCenterManualData and tested with
        /// &amp; in IsManualCenter.
        /// </summary>
        private const int m_CenterManualData = 256;
        /// <summary>
        /// HeightType values that choose how GetCenterHeight, ShiftCenter and
        /// GetHeightCenter_Normal derive the center height and the height adjustment.
        /// </summary>
        private const int m_WidthWidth = 1;
        private const int m_WidthCenter = 2;
        private const int m_BMWidth = 3;
        private DataCenter m_DataCenter;
        private XMeasureControl m_XMeasureControl;
        private XMeasurePnts m_XMeasurePnts;
        /// <summary>
        /// Results of the current calculation, in measurement order until Sort reorders them;
        /// cleared at the start of each public calculation.
        /// </summary>
        private List<XCalcResult> m_XCalcResult = new List<XCalcResult>();
        /// <summary>
        /// Set once a forward point with the center TPNumber is computed; together with
        /// m_IsFindFWDLPoint it ends the walk early.
        /// </summary>
        private bool m_FindFWCLPoint;
        /// <summary>
        /// Added to every height by ShiftCenter when a measured center is found; CalcXSecDiff sets
        /// it to 0.
        /// </summary>
        private Distance m_HeightSea = Distance.DataEmpty;
        private bool m_IsFindFWDLPoint;
        /// <summary>
        /// Set by SetDataBM; it changes how SetDataBS names the first backsight.
        /// </summary>
        private bool m_ExistBM;
        /// <summary>
        /// Direction references registered for backsights, searched by ParentID in GetCalcDirect.
        /// </summary>
        private List<CalcXSecDirect> m_ListCalcXSecDirect = new List<CalcXSecDirect>();
        /// <summary>
        /// Highest XMeasurePntID among computed forward points, used by SetPointType_PrevData.
        /// </summary>
        private int m_PrevPointID;
        /// <summary>
        /// Raw point name of the first backsight, stored for WidthCenter and BMWidth headers and
        /// given to the center forward point.
        /// </summary>
        private string m_BSName = string.Empty;
        /// <summary>
        /// Side last set by a First_Right or First_Left point; starts on the left.
        /// </summary>
        private bool m_LeftSide = true;

        public XMeasureCalc(DataCenter dc)
        {
            this.m_DataCenter = dc;
            // The field is still null here, so every instance gets its own XMeasureControl on the
            // same DataCenter.
            if (this.m_XMeasureControl == null)
            {
                this.m_XMeasureControl = new XMeasureControl(dc);
            }
        }

        /// <summary>
        /// Returns an empty list when the header has no child observations. Otherwise the walk
        /// fills m_XCalcResult and the passes run in a fixed order. The manual center is added
        /// before sorting so it is placed and shifted like a measured point. Sort must run before
        /// ShiftCenter, and SetPointName must see the final positions.
        /// </summary>
        public List<XMsrResult> CalcXSec(XMeasurePnts xMeasurePnts)
        {
            // Clears diff mode, so the walk does not stop at the center forward point.
            this.m_IsFindFWDLPoint = false;
            this.m_XCalcResult.Clear();
            this.m_ListCalcXSecDirect.Clear();

            List<XMeasurePnt> listData = new List<XMeasurePnt>();
            List<XMsrResult> listResult = new List<XMsrResult>();

            // Reloads the header by ID; later steps read HeightType, widths and heights from this
            // loaded header, not from the argument.
            this.m_XMeasurePnts = this.m_XMeasureControl.SearchDBXMeasurePnts(xMeasurePnts.XMeasurePntsID);
            listData = this.m_XMeasureControl.SearchDbByParentID(xMeasurePnts.XMeasurePntsID, null);
            if (listData.Count == 0) return listResult;

            // Read before the walk; ShiftCenter adds it to every height when a measured center is
            // found.
            this.m_HeightSea = this.GetCenterHeight();

            // A new result serves as the origin the first backsight starts from.
            XCalcResult xCalcResult = new XCalcResult();
            this.CalcXSec(listData, xCalcResult);

            this.CreateCenterManualData();
            this.Sort();
            this.ShiftCenter();
            this.SetPointType_PrevData();
            this.SetPointName();

            foreach (XMsrResult data in this.m_XCalcResult)
            {
                listResult.Add(data);
            }

            return listResult;
        }

        /// <summary>
        /// Requires both HeightBuff and WidthInput. The entry is placed at length -WidthInput
        /// because ShiftCenter later uses -WidthInput as the length origin, so it lands at 0. For
        /// example, WidthInput 5 gives -5, and -5 - (-5) = 0. The flag added to PointType lets
        /// IsManualCenter keep this entry out of the height adjustment.
        /// </summary>
        private void CreateCenterManualData()
        {
            if (this.m_XMeasurePnts.HeightBuff != Distance.DataEmpty &&
                this.m_XMeasurePnts.WidthInput != Distance.DataEmpty)
            {
                XCalcResult calcResult = new XCalcResult();

                calcResult.Height = this.m_XMeasurePnts.HeightBuff;
                calcResult.Length = -1 * this.m_XMeasurePnts.WidthInput;
                calcResult.TPNumber = XMeasureCalc.Center;
                calcResult.PointType = XMsrPointTypeT.CenterPoint;
                calcResult.PointType += CenterManualData;
                m_XCalcResult.Add(calcResult);
            }
        }

        /// <summary>
        /// Continuation entries (NoSortFlag) are taken out before sorting by length and reattached
        /// beside their parent afterwards, so a chain of tape offsets or unsorted points stays
        /// together. Directions are recorded before the sort because they depend on measurement
        /// order.
        /// </summary>
        private void Sort()
        {
            List<XCalcResult> listContinue = null;

            listContinue = this.GetListContinue();
            this.RemoveListContinue();

            this.SetVector();
            this.SortList();
            this.InsertListContinue(listContinue);
            listContinue.Clear();
        }

        /// <summary>
        /// Walks in measurement order, with id holding the XMeasurePntID of the last sortable
        /// entry. Non-pole continuation entries have ParentID overwritten with that id, which
        /// attaches them to the preceding sortable point, or to 0 if none precedes. Pole entries
        /// keep the ParentID set by CalcLHFromTape.
        /// </summary>
        private List<XCalcResult> GetListContinue()
        {
            List<XCalcResult> listContinue = new List<XCalcResult>();
            int id = 0;

            foreach (XCalcResult xCalcResult in this.m_XCalcResult)
            {
                if (xCalcResult.NoSortFlag)
                {
                    if ((xCalcResult.PointType & XMsrPointTypeT.PoleData) == XMsrPointTypeT.PoleData)
                    {
                        listContinue.Add(xCalcResult);
                    }
                    else
                    {
                        xCalcResult.ParentID = id;
                        listContinue.Add(xCalcResult);
                    }
                }
                else
                {
                    id = xCalcResult.XMeasurePntID;
                }
            }

            return listContinue;
        }

        /// <summary>
        /// Iterates from the end so RemoveAt never shifts an index still to be visited; with three
        /// entries the indexes visited are 2, 1, 0.
        /// </summary>
        private void RemoveListContinue()
        {
            for (int i = 0, iC = this.m_XCalcResult.Count; i < iC; i++)
            {
                int index = iC - 1 - i;
                if (this.m_XCalcResult[index].NoSortFlag)
                {
                    this.m_XCalcResult.RemoveAt(index);
                }
            }
        }

        /// <summary>
        /// Vector is true when an entry's length is not less than the previous sortable entry's
        /// length; the first entry is compared with 0. Lengths 0, 3, 1 give true, true, false.
        /// InsertListContinue uses it to choose the side a chain is inserted on.
        /// </summary>
        private void SetVector()
        {
            Distance before = 0;

            foreach (XCalcResult xCalcResult in this.m_XCalcResult)
            {
                // Difference to the previous length; before is then reset to this entry's length
                // for the next comparison.
                before = xCalcResult.Length - before;
                if (before >= 0)
                {
                    xCalcResult.Vector = true;
                }
                else
                {
                    xCalcResult.Vector = false;
                }
                before = xCalcResult.Length;
            }
        }

        private void SortList()
        {
            // Sorts ascending by length scaled by 1000 and truncated to int, so lengths closer
            // than 0.001 compare as equal. For example, 1.2345 and 1.2341 differ by 0.4 after
            // scaling, which truncates to 0. List.Sort does not keep the order of equal entries.
            this.m_XCalcResult.Sort((XCalcResult x, XCalcResult y) =>
            {
                return (int)(x.Length * 1000 - y.Length * 1000);
            });
        }

        /// <summary>
        /// For each continuation entry, finds the sorted entry whose XMeasurePntID equals its
        /// ParentID and inserts the whole run sharing that ParentID. The run goes after the parent
        /// when the parent's Vector is true, and reversed before it when false: run a, b, c for
        /// parent P gives c, b, a, P. An entry whose parent is not found is not put back into the
        /// results.
        /// </summary>
        private void InsertListContinue(List<XCalcResult> listContinue)
        {
            for (int i = 0; i < listContinue.Count; i++)
            {
                XCalcResult xCalcResultContinue = listContinue[i];
                for (int j = 0; j < this.m_XCalcResult.Count; j++)
                {
                    XCalcResult xCalcResult = this.m_XCalcResult[j];
                    if (xCalcResult.PointType != XMsrPointTypeT.PoleData)
                    {
                        if (xCalcResult.XMeasurePntID == xCalcResultContinue.ParentID)
                        {
                            List<XCalcResult> listXCalcResultContinue = this.GetContList(listContinue, xCalcResultContinue.ParentID);

                            if (xCalcResult.Vector)
                            {
                                this.m_XCalcResult.InsertRange(j + 1, listXCalcResultContinue);
                            }
                            else
                            {
                                listXCalcResultContinue.Reverse();
                                this.m_XCalcResult.InsertRange(j, listXCalcResultContinue);
                            }

                            // Skips the rest of the run just inserted; together with the loop's
                            // own increment, i advances by the run's length. This relies on the
                            // run starting at i, since GetContList returns the first run with that
                            // ParentID.
                            i = i + (listXCalcResultContinue.Count - 1);

                            listXCalcResultContinue.Clear();
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first contiguous block of input whose ParentID equals parentID and stops at
        /// the first mismatch after a match, so later blocks with the same ParentID are left out.
        /// Returns an empty list when nothing matches.
        /// </summary>
        private List<XCalcResult> GetContList(List<XCalcResult> input, int? parentID)
        {
            List<XCalcResult> listXCalcResult = new List<XCalcResult>();
            bool isFind = false;

            foreach (XCalcResult xCalcResult in input)
            {
                if (parentID == xCalcResult.ParentID)
                {
                    listXCalcResult.Add(xCalcResult);
                    isFind = true;
                }
                else if(isFind)
                {
                    break;
                }
            }
            return listXCalcResult;
        }

        /// <summary>
        /// Makes lengths relative to the center and heights absolute. When the measured center
        /// point is among the results, its length and height become the origin, except that a set
        /// WidthInput replaces the length origin with -WidthInput. Each height then gets
        /// m_HeightSea if set, and EccentricDist is added to each length. Example: with a center at
        /// length 4.0 and height 1.2 and m_HeightSea 10.0, a point at 6.0 and 1.5 becomes 2.0 and
        /// 10.3.
        /// </summary>
        private void ShiftCenter()
        {
            Distance center = 0;
            Distance Height = 0;
            bool isFind = false;

            XMeasurePnt xMeasurePntCenter = this.FindCenter(this.m_XMeasurePnts);
            if (xMeasurePntCenter != null)
            {
                foreach (XCalcResult xCalcResult in this.m_XCalcResult)
                {
                    if (xCalcResult.PointType != XMsrPointTypeT.PoleData)
                    {
                        if (xCalcResult.XMeasurePntID == xMeasurePntCenter.XMeasurePntID)
                        {
                            center = xCalcResult.Length;
                            Height = xCalcResult.Height;
                            isFind = true;
                            break;
                        }
                    }
                }
            }
            else if (this.m_XMeasurePnts.HeightType == WidthWidth || this.m_XMeasurePnts.HeightType == BMWidth)
            {
                if (Distance.DataEmpty != GetWidth(this.m_XMeasurePnts))
                {
                    center = -1 * GetWidth(this.m_XMeasurePnts);
                }
            }

            if (isFind)
            {
                if (this.m_XMeasurePnts.WidthInput != Distance.DataEmpty)
                {
                    center = -1 * this.m_XMeasurePnts.WidthInput;
                }

                foreach (XCalcResult xCalcResult in this.m_XCalcResult)
                {
                    xCalcResult.Height -= Height;
                    if (m_HeightSea != Distance.DataEmpty)
                    {
                        xCalcResult.Height += m_HeightSea;
                    }
                    xCalcResult.Length -= center;

                    if (this.m_XMeasurePnts.EccentricDist != Distance.DataEmpty)
                    {
                        xCalcResult.Length += this.m_XMeasurePnts.EccentricDist;
                    }
                }
            }
            else
            {
                // Without a measured center, heights are only offset by adjust. For WidthWidth it
                // is HeightInput minus the head stake length, for BMWidth the height from
                // GetHeightWidth_BM, and otherwise 0. The manual center entry keeps its HeightBuff
                // height.
                Distance adjust = 0;

                if (this.m_XMeasurePnts.HeightType == WidthWidth)
                {
                    adjust = GetHeight(this.m_DataCenter, this.m_XMeasurePnts, this.m_XMeasurePnts.HeightInput);
                }
                else if (this.m_XMeasurePnts.HeightType == BMWidth)
                {
                    List<XMeasurePnt> list = GetXMeasurePnt(this.m_DataCenter, this.m_XMeasurePnts);
                    adjust = GetHeightWidth_BM(this.m_DataCenter, this.m_XMeasurePnts, list);
                }
                else
                {
                    adjust = 0;
                }

                foreach (XCalcResult xCalcResult in this.m_XCalcResult)
                {
                    xCalcResult.Length -= center;
                    if (!IsManualCenter(xCalcResult))
                    {
                        xCalcResult.Height += adjust;
                    }
                }
            }
        }

        /// <summary>
        /// Flags only the first entry whose XMeasurePntID equals the highest forward point ID
        /// recorded by CalcLHFromBS.
        /// </summary>
        private void SetPointType_PrevData()
        {
            foreach (XCalcResult xCalcResult in m_XCalcResult)
            {
                if (xCalcResult.XMeasurePntID == this.m_PrevPointID)
                {
                    xCalcResult.PointType |= XMsrPointTypeT.PrevPoint;
                    break;
                }
            }
        }

        /// <summary>
        /// Numbers the entries whose PointNameNum is not -1 as "1", "2" and so on, in XMeasurePntID
        /// order rather than position order; CalcForwardPoint sets PointNameNum to 1 for points
        /// without a TPNumber. Temporary results carry each entry's list index in PointNameNum. For
        /// example, an entry at index 0 with ID 12 and one at index 3 with ID 7 are named "2" and
        /// "1".
        /// </summary>
        private void SetPointName()
        {
            List<XCalcResult> listSortPointName = new List<XCalcResult>();
            for (int i = 0; i < this.m_XCalcResult.Count; i++)
            {
                XCalcResult xCalcResult = this.m_XCalcResult[i];
                if (xCalcResult.PointNameNum != -1)
                {
                    XCalcResult data = new XCalcResult();
                    data.XMeasurePntID = xCalcResult.XMeasurePntID;
                    data.PointNameNum = i;
                    listSortPointName.Add(data);
                }
            }
            this.SortList(listSortPointName);
            for (int i = 0; i < listSortPointName.Count; i++)
            {
                XCalcResult data = listSortPointName[i];
                if (0 <= data.PointNameNum && data.PointNameNum < this.m_XCalcResult.Count)
                {
                    this.m_XCalcResult[data.PointNameNum].PointName = (i + 1).ToString();
                }
            }
            listSortPointName.Clear();
        }

        /// <summary>
        /// Ascending by XMeasurePntID, computed by subtracting the two IDs.
        /// </summary>
        private void SortList(List<XCalcResult> input)
        {
            input.Sort((XCalcResult x, XCalcResult y) =>
            {
                return (x.XMeasurePntID - y.XMeasurePntID);
            });
        }

        /// <summary>
        /// Runs the walk in diff mode, so it stops once a forward point with the center TPNumber is
        /// computed, and it only sorts, without shifting. Returns the first center result, whose
        /// height is measured from the first backsight origin. Returns a new empty result when
        /// there are no observations or no center. GetHeightCenter_BM and GetHeightCenter_Normal
        /// add its Height to HeightInput.
        /// </summary>
        public XMsrResult CalcXSecDiff(XMeasurePnts xMeasurePnts)
        {
            this.m_IsFindFWDLPoint = true;
            this.m_XCalcResult.Clear();

            List<XMeasurePnt> listData = new List<XMeasurePnt>();
            XMsrResult msrResult = new XMsrResult();

            this.m_XMeasurePnts = this.m_XMeasureControl.SearchDBXMeasurePnts(xMeasurePnts.XMeasurePntsID);
            listData = this.m_XMeasureControl.SearchDbByParentID(xMeasurePnts.XMeasurePntsID, null);
            if (listData.Count == 0) return msrResult;

            // Zero rather than the center height; ShiftCenter does not run here.
            this.m_HeightSea = 0;

            XCalcResult xCalcResult = new XCalcResult();
            this.CalcXSec(listData, xCalcResult);

            this.Sort();

            foreach (XCalcResult result in this.m_XCalcResult)
            {
                if (result.TPNumber == XMeasureCalc.Center)
                {
                    msrResult = result;
                    break;
                }
            }
            return msrResult;
        }

        /// <summary>
        /// First looks for a point with the center TPNumber in the query with type argument 16.
        /// Otherwise it returns the first point of the query with type argument 1, whose TPNumber
        /// is not checked, or null. GetHeightFW checks the TPNumber again for that reason.
        /// </summary>
        public XMeasurePnt FindCenter(XMeasurePnts input)
        {
            List<XMeasurePnt> list = new List<XMeasurePnt>();
            list = this.m_XMeasureControl.SearchDbByNameAndType(input.XMeasurePntsID, 16);
            foreach (XMeasurePnt measurePnt in list)
            {
                if (measurePnt.TPNumber == XMeasureCalc.Center)
                {
                    return measurePnt;
                }
            }
            list.Clear();

            list = this.m_XMeasureControl.SearchDbByNameAndType(input.XMeasurePntsID, 1);
            if (list.Count != 0) return list[0];
            return null;
        }

        /// <summary>
        /// Returns the points of the type-16 query with the first center-TPNumber entry removed.
        /// The removal inside foreach is followed at once by break, so the enumerator is not
        /// advanced after the list changes.
        /// </summary>
        public List<XMeasurePnt> FindTP(XMeasurePnts input)
        {
            List<XMeasurePnt> list = new List<XMeasurePnt>();
            list = this.m_XMeasureControl.SearchDbByNameAndType(input.XMeasurePntsID, 16);

            int i = 0;
            foreach (XMeasurePnt measurePnt in list)
            {
                if (measurePnt.TPNumber == XMeasureCalc.Center)
                {
                    list.RemoveAt(i);
                    break;
                }
                i++;
            }
            return list;
        }

        /// <summary>
        /// The first child observation of the header, or null; GetHeight subtracts its stake
        /// length.
        /// </summary>
        public XMeasurePnt FindHead(XMeasurePnts input)
        {
            List<XMeasurePnt> list = new List<XMeasurePnt>();
            list = this.m_XMeasureControl.SearchDbByParentID(input.XMeasurePntsID, null);
            if (list.Count != 0) return list[0];
            return null;
        }

        public static int Center
        {
            get
            {
                return m_Center;
            }
        }

        public static int CenterManualData
        {
            get
            {
                return m_CenterManualData;
            }
        }

        public static int WidthWidth
        {
            get
            {
                return m_WidthWidth;
            }
        }

        public static int WidthCenter
        {
            get
            {
                return m_WidthCenter;
            }
        }

        public static int BMWidth
        {
            get
            {
                return m_BMWidth;
            }
        }

        public Distance GetHeightCenter(XMeasurePnts xMeasurePnts)
        {
            return XMeasureCalc.GetHeightCenter(this.m_DataCenter, xMeasurePnts);
        }

        /// <summary>
        /// Derives the instrument elevation from a backsight. Its computed result height plus its
        /// stake height gives the backsight elevation dZBS, from which the target's vertical
        /// distance, instrument height and target height are combined. Returns DataEmpty when no
        /// backsight result, point or raw record is found.
        /// </summary>
        public static Distance GetInstrumentZ(DataCenter dc,
                                               Station station,
                                               XMeasurePnts pnts)
        {
            int id = 0;
            // Runs a full CalcXSec on a new instance, so the backsight height is already shifted
            // by ShiftCenter.
            XMsrResult backXMsrResult = XMeasureCalc.GetLastBSMsrData(dc,
                                                                      pnts,
                                                                      out id);
            if (backXMsrResult == null) return Distance.DataEmpty;

            XMeasurePnt xMeasurePnt = XMeasureControl.SearchDBXMeasurePnt(dc, id);
            if (xMeasurePnt != null)
            {
                if (xMeasurePnt.TSRawID.HasValue)
                {
                    DbTSRawData data = DbTSRawData.SearchDB(dc.DBConnection, xMeasurePnt.TSRawID.Value);
                    if (data != null)
                    {
                        TSRawData tsRawDataBS = RawDataControl.ConvertToDc(dc, data);
                        Distance dTar = station.GetTargetVerticalDistance(tsRawDataBS);
                        Distance dKai = station.InstrumentHeight;
                        Distance dZBS = backXMsrResult.Height;
                        dZBS += backXMsrResult.HeightStake == Distance.DataEmpty ? 0 : backXMsrResult.HeightStake;

                        Distance dZ = Distance.DataEmpty;
                        // When slope distance and both angles are zero, the observation geometry
                        // is ignored and the result is the backsight elevation plus the instrument
                        // height.
                        if (tsRawDataBS.SlopeDistance == 0 &&
                            tsRawDataBS.VerticalAngle == 0 &&
                            tsRawDataBS.HorizontalAngle == 0)
                        {
                            dZ = dZBS + dKai;
                        }
                        else
                        {
                            // Example: dZBS 10.0, target height 1.5, dTar 0.3 and instrument
                            // height 1.4 give 10.0 + 1.5 - (0.3 + 1.4) = 9.8.
                            dZ = dZBS + tsRawDataBS.TargetHeight - (dTar + dKai);
                        }
                        return dZ;
                    }
                }
            }
            return Distance.DataEmpty;
        }

        /// <summary>
        /// Collects every backsight reached through non-BM points and matches one against the
        /// results of a new CalcXSec; id receives the chosen backsight's XMeasurePntID.
        /// </summary>
        private static XMsrResult GetLastBSMsrData(DataCenter dc,
                                                   XMeasurePnts pnts,
                                                   out int id)
        {
            XMeasureCalc xMeasureCalc = new XMeasureCalc(dc);
            List<XMsrResult> listResults = xMeasureCalc.CalcXSec(pnts);
            XMeasureControl xMeasureControl = new XMeasureControl(dc);
            List<XMeasurePnt> list = xMeasureControl.SearchDbByParentID(pnts.XMeasurePntsID, null);
            List<XMeasurePnt> listBSMsr = new List<XMeasurePnt>();
            XMeasureCalc.GetBSMsrList(list, ref listBSMsr, xMeasureControl);
            return XMeasureCalc.FindLastBSMsrData(listResults,
                                                  listBSMsr,
                                                  out id);
        }

        /// <summary>
        /// Picks the backsight with the lowest ID and returns its result. When the backsight has no
        /// result, it returns the result of the backsight's ParentID, or null. id stays set to that
        /// lowest ID even when null is returned, and is 0 when either list is null or the backsight
        /// list is empty.
        /// </summary>
        private static XMsrResult FindLastBSMsrData(List<XMsrResult> listResults,
                                                    List<XMeasurePnt> listBSMsr,
                                                    out int id)
        {
            id = 0;
            if (listResults == null || listBSMsr == null) return null;
            if (listBSMsr.Count > 0)
            {
                listBSMsr.Sort((XMeasurePnt x, XMeasurePnt y) =>
                {
                    // Sorts by ascending ID, so the element chosen at index 0 has the lowest ID.
                    return x.XMeasurePntID.CompareTo(y.XMeasurePntID);
                });
                id = listBSMsr[0].XMeasurePntID;
                int tempID = id;
                int? pid = listBSMsr[0].ParentID;
                XMsrResult result = listResults.Find(cp => { return cp.XMeasurePntID == tempID; });
                if (result != null)
                {
                    return result;
                }

                if (pid != null)
                {
                    result = listResults.Find(cp => { return cp.XMeasurePntID == (int)pid; });
                    if (result != null)
                    {
                        return result;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Depth first: BM points and all their descendants are skipped. Other points add
        /// themselves when BackSight is set and then have their children searched, so parents come
        /// before their children in the list.
        /// </summary>
        private static void GetBSMsrList(List<XMeasurePnt> input,
                                         ref List<XMeasurePnt> listBSMsr,
                                         XMeasureControl xMeasureControl)
        {
            foreach (XMeasurePnt xMeasurePnt in input)
            {
                if (xMeasurePnt.PointType != XMsrPointTypeT.BMPoint)
                {
                    if (xMeasurePnt.BackSight)
                    {
                        if (listBSMsr == null) listBSMsr = new List<XMeasurePnt>();
                        listBSMsr.Add(xMeasurePnt);
                    }
                    XMeasureCalc.GetBSMsrListChildren(xMeasurePnt, ref listBSMsr, xMeasureControl);
                }
            }
        }

        private static void GetBSMsrListChildren(XMeasurePnt data,
                                                 ref List<XMeasurePnt> listBSMsr,
                                                 XMeasureControl xMeasureControl)
        {
            List<XMeasurePnt> list = xMeasureControl.GetChildrenFromDB(data);
            if (list.Count != 0)
            {
                GetBSMsrList(list, ref listBSMsr, xMeasureControl);
            }
        }

        /// <summary>
        /// Takes the benchmark route only when there are at least two child observations and the
        /// first is a non-backsight BM point, with the second treated as its backsight. Otherwise
        /// it goes by the header's HeightType through GetHeightCenter_Normal.
        /// </summary>
        public static Distance GetHeightCenter(DataCenter dc,
                                               XMeasurePnts xMeasurePnts)
        {
            Distance height = 0;
            List<XMeasurePnt> list = GetXMeasurePnt(dc, xMeasurePnts);

            if (list.Count >= 2)
            {
                if (!list[0].BackSight && list[0].PointType == XMsrPointTypeT.BMPoint)
                {
                    height = GetHeightCenter_BM(dc, xMeasurePnts, list);
                }
                else
                {
                    height = GetHeightCenter_Normal(dc, xMeasurePnts);
                }
            }
            else
            {
                height = GetHeightCenter_Normal(dc, xMeasurePnts);
            }
            return height;
        }

        /// <summary>
        /// list[0] must be the BM observation and list[1] the backsight, both with a TSRawID, since
        /// GetTSRawData reads Value. The height is HeightInput plus dH, plus the raw center height
        /// from CalcXSecDiff for BMWidth headers. Then the instrument height is taken off for an
        /// MsrState 0 backsight, and the backsight's stake length is taken off when set. Example:
        /// 10.000 + 1.500 - 1.400 - 0.100 = 10.000.
        /// </summary>
        private static Distance GetHeightCenter_BM(DataCenter dc,
                                                   XMeasurePnts xMeasurePnts,
                                                   List<XMeasurePnt> list)
        {
            XMeasureCalc xMeasureCalc = new XMeasureCalc(dc);

            TSRawData tsRawDataBM = XMeasureCalc.GetTSRawData(dc, list[0].TSRawID);
            TSRawData tsRawDataBS = XMeasureCalc.GetTSRawData(dc, list[1].TSRawID);

            Distance dH = XMeasureCalc.CalcBMtoBS_dH(tsRawDataBM, tsRawDataBS);

            Distance height;

            if (xMeasurePnts.HeightType == BMWidth)
            {
                XMsrResult msrResult = xMeasureCalc.CalcXSecDiff(xMeasurePnts);
                height = xMeasurePnts.HeightInput + dH + msrResult.Height;
            }
            else
            {
                height = xMeasurePnts.HeightInput + dH;
            }

            // Taken off for MsrState 0 backsights, the same state for which GetXSecMsrData adds
            // instrument height to target height.
            if (list[1].MsrState == 0)
            {
                height -= XMeasureCalc.GetHeightInstrument(dc, tsRawDataBS);
            }

            if ((Distance)list[1].StakeLen != Distance.DataEmpty)
            {
                height -= (Distance)list[1].StakeLen;
            }
            return height;
        }

        /// <summary>
        /// Same steps as GetHeightCenter_BM without the CalcXSecDiff term; ShiftCenter uses it as
        /// the height adjustment for BMWidth headers without a measured center.
        /// </summary>
        private static Distance GetHeightWidth_BM(DataCenter dc,
                                                  XMeasurePnts xMeasurePnts,
                                                  List<XMeasurePnt> list)
        {
            XMeasureCalc xMeasureCalc = new XMeasureCalc(dc);

            TSRawData tsRawDataBM = XMeasureCalc.GetTSRawData(dc, list[0].TSRawID);
            TSRawData tsRawDataBS = XMeasureCalc.GetTSRawData(dc, list[1].TSRawID);

            Distance dH = XMeasureCalc.CalcBMtoBS_dH(tsRawDataBM, tsRawDataBS);

            Distance height;
            height = xMeasurePnts.HeightInput + dH;

            if (list[1].MsrState == 0)
            {
                height -= XMeasureCalc.GetHeightInstrument(dc, tsRawDataBS);
            }

            if ((Distance)list[1].StakeLen != Distance.DataEmpty)
            {
                height -= (Distance)list[1].StakeLen;
            }
            return height;
        }

        /// <summary>
        /// For WidthWidth: HeightInput plus the raw center height from CalcXSecDiff, minus the head
        /// point's stake length. For WidthCenter: HeightInput minus the center point's stake
        /// length. For any other HeightType: HeightInput minus the head stake length.
        /// </summary>
        private static Distance GetHeightCenter_Normal(DataCenter dc,
                                                       XMeasurePnts xMeasurePnts)
        {
            Distance height = 0;
            if (xMeasurePnts.HeightType == WidthWidth)
            {
                XMeasureCalc xMeasureCalc = new XMeasureCalc(dc);
                XMsrResult msrResult = xMeasureCalc.CalcXSecDiff(xMeasurePnts);
                height = xMeasurePnts.HeightInput + msrResult.Height;

                height = GetHeight(dc, xMeasurePnts, height);
            }
            else if (xMeasurePnts.HeightType == WidthCenter)
            {
                height = xMeasurePnts.HeightInput;

                height = GetHeightFW(dc, xMeasurePnts, height);
            }
            else
            {
                height = xMeasurePnts.HeightInput;
                height = GetHeight(dc, xMeasurePnts, height);
            }
            return height;
        }

        /// <summary>
        /// DataEmpty when the observation's station is not found.
        /// </summary>
        private static Distance GetHeightInstrument(DataCenter dc, TSRawData tsRawDataBS)
        {
            Station station = StationControl.SearchDB(dc, tsRawDataBS.StationID);
            if (station != null) return station.InstrumentHeight;
            return Distance.DataEmpty;
        }

        /// <summary>
        /// tsRawID must have a value; Nullable.Value throws InvalidOperationException otherwise.
        /// </summary>
        private static TSRawData GetTSRawData(DataCenter dc, int? tsRawID)
        {
            RawDataControl rawDataControl = new RawDataControl(dc);
            int id = tsRawID.Value;
            return rawDataControl.SearchDB(id);
        }

        /// <summary>
        /// Subtracts the stake length of the header's first child, when that child exists and has
        /// one.
        /// </summary>
        private static Distance GetHeight(DataCenter dc, XMeasurePnts xMeasurePnts, Distance height)
        {
            XMeasureCalc xMeasureCalc = new XMeasureCalc(dc);
            XMeasurePnt xMeasurePnt = xMeasureCalc.FindHead(xMeasurePnts);
            if (xMeasurePnt != null && (Distance)xMeasurePnt.StakeLen != Distance.DataEmpty)
            {
                height -= (Distance)xMeasurePnt.StakeLen;
            }
            return height;
        }

        /// <summary>
        /// Subtracts the stake length only when FindCenter returns a point with the center
        /// TPNumber; the type-1 fallback point is ignored.
        /// </summary>
        private static Distance GetHeightFW(DataCenter dc, XMeasurePnts xMeasurePnts, Distance height)
        {
            XMeasureCalc xMeasureCalc = new XMeasureCalc(dc);
            XMeasurePnt xMeasurePnt = xMeasureCalc.FindCenter(xMeasurePnts);
            if (xMeasurePnt != null && xMeasurePnt.TPNumber == XMeasureCalc.Center &&
                (Distance)xMeasurePnt.StakeLen != Distance.DataEmpty)
            {
                height -= (Distance)xMeasurePnt.StakeLen;
            }
            return height;
        }

        private static List<XMeasurePnt> GetXMeasurePnt(DataCenter dc, XMeasurePnts input)
        {
            XMeasureControl xMeasureControl = new XMeasureControl(dc);
            List<XMeasurePnt> list = new List<XMeasurePnt>();
            list = xMeasureControl.SearchDbByParentID(input.XMeasurePntsID, null);
            return list;
        }

        /// <summary>
        /// Places a temporary station at the origin with zero instrument height, so both target
        /// coordinates depend only on the two observations. Returns the vertical distance from the
        /// BM coordinate to the backsight coordinate, as Coordinate.CalcVerticalDistance computes
        /// it.
        /// </summary>
        public static Distance CalcBMtoBS_dH(TSRawData bm, TSRawData bs)
        {
            Station station = new Station();
            Coordinate 器械座標 = new Coordinate(0, 0, 0);
            station.SetInstrumentCoordinate(器械座標);
            station.SetInstrumentHeight(0);
            Coordinate BM座標 = station.GetTargetCoordinate(bm);
            Coordinate 後視座標 = station.GetTargetCoordinate(bs);
            return BM座標.CalcVerticalDistance(後視座標);
        }

        /// <summary>
        /// True whenever a center point is given. Otherwise it is true only for WidthWidth or
        /// BMWidth headers that have a Width, or that have both WidthInput and HeightBuff.
        /// </summary>
        public static bool IsExistCenter(XMeasurePnts input, XMeasurePnt pnt)
        {
            if (pnt == null)
            {
                if (input.HeightType == XMeasureCalc.WidthWidth ||
                    input.HeightType == XMeasureCalc.BMWidth)
                {
                    if (input.Width != Distance.DataEmpty)
                    {
                        return true;
                    }
                    else if (input.WidthInput != Distance.DataEmpty && input.HeightBuff != Distance.DataEmpty)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Identifies the entry from CreateCenterManualData by the center TPNumber together with
        /// the flag bit.
        /// </summary>
        public static bool IsManualCenter(XMsrResult input)
        {
            if (input.TPNumber == Center &&
                (input.PointType & CenterManualData)== CenterManualData)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// TPNumbers 0 to 29 become the View_TP text followed by the number plus one; for example,
        /// 4 gives that text followed by 5. The center TPNumber gives the center name, and any
        /// other value, including -1, gives an empty string.
        /// </summary>
        public static string GetTPName(XMeasurePnt pnt)
        {
            string tpName = string.Empty;
            if (0 <= pnt.TPNumber && pnt.TPNumber <= 29)
            {
                tpName = XMeasureModule.XSectionResource.View_TP;
                tpName += (pnt.TPNumber + 1).ToString();
            }
            else if (pnt.TPNumber == XMeasureCalc.Center)
            {
                tpName = XMeasureModule.XSectionResource.SIMA_PointName_Center;
            }
            return tpName;
        }

        /// <summary>
        /// Width takes precedence over WidthInput; DataEmpty when neither is set.
        /// </summary>
        private static Distance GetWidth(XMeasurePnts input)
        {
            if (input.Width != Distance.DataEmpty)
            {
                return input.Width;
            }
            else if (input.WidthInput != Distance.DataEmpty)
            {
                return input.WidthInput;
            }
            return Distance.DataEmpty;
        }

        /// <summary>
        /// Builds a direction reference from the backsight horizontal angle and msrState, then
        /// evaluates the first point's horizontal angle with the flag true, as CalcLHFromBS does
        /// for First_Right and First_Left points. With mode true that result is returned as 1 or
        /// -1. Otherwise it is discarded and tsRawData is evaluated with the flag false, giving 1
        /// when CalcXSecDirect.CalcDirect returns true and -1 when false.
        /// </summary>
        public static int CalcDirect(TSRawData tsRawDataBS,
                                     TSRawData tsRawDataFirst,
                                     TSRawData tsRawData,
                                     int msrState,
                                     bool leftSide,
                                     bool mode)
        {
            CalcXSecDirect calcDirect = new CalcXSecDirect();
            calcDirect.AngleHA_BS = tsRawDataBS.HorizontalAngle;
            calcDirect.MsrState = msrState;
            int rt = 0;
            if (calcDirect.CalcDirect(tsRawDataFirst.HorizontalAngle, true, leftSide))
            {
                rt = 1;
            }
            else
            {
                rt = -1;
            }

            if (mode)
            {
                return rt;
            }

            rt = 0;
            if (calcDirect.CalcDirect(tsRawData.HorizontalAngle, false, leftSide))
            {
                rt = 1;
            }
            else
            {
                rt = -1;
            }
            return rt;
        }

        /// <summary>
        /// Highest forward point ID seen by CalcLHFromBS on this instance.
        /// </summary>
        public int PrevPointID
        {
            get
            {
                return this.m_PrevPointID;
            }
        }

        /// <summary>
        /// Walks one level of the observation tree with its own XSecPrm, so the BM, backsight and
        /// forward points of a level share that state. Each child level starts from a new result
        /// built from the latest forward result. Children of BM points are never visited. In diff
        /// mode, the check after each point unwinds every level once the center forward point is
        /// computed, because m_FindFWCLPoint is shared by all levels.
        /// </summary>
        private void CalcXSec(List<XMeasurePnt> input, XCalcResult xCalcResultBS)
        {
            XSecPrm xSecPrm = new XSecPrm();

            foreach (XMeasurePnt data in input)
            {
                if (data.PointType == XMsrPointTypeT.BMPoint)
                {
                    SetDataBM(xSecPrm, data);
                }
                else
                {
                    if (data.BackSight == true)
                    {
                        SetDataBS(xSecPrm, data, xCalcResultBS);
                    }
                    else
                    {
                        CalcForwardPoint(xSecPrm, data, xCalcResultBS);
                    }
                    SetChildren(xSecPrm, data);
                }

                if (this.m_IsFindFWDLPoint && this.m_FindFWCLPoint)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// With a measured center, or for HeightTypes other than WidthWidth and BMWidth, the stored
        /// HeightCenter is used. For those two types with a width, the height is recomputed through
        /// GetHeightCenter on a new instance.
        /// </summary>
        private Distance GetCenterHeight()
        {
            if (this.FindCenter(this.m_XMeasurePnts) != null)
            {
                return (Distance)this.m_XMeasurePnts.HeightCenter;
            }
            if (this.m_XMeasurePnts.HeightType == XMeasureCalc.WidthWidth ||
                this.m_XMeasurePnts.HeightType == XMeasureCalc.BMWidth)
            {
                if (Distance.DataEmpty != GetWidth(this.m_XMeasurePnts))
                {
                    return this.GetHeightCenter(this.m_XMeasurePnts);
                }
                return (Distance)this.m_XMeasurePnts.HeightCenter;
            }
            return (Distance)this.m_XMeasurePnts.HeightCenter;
        }

        /// <summary>
        /// Loads the raw observation and its station and computes the target coordinate. A station
        /// without Z gets Z 0 while keeping N and E, so a coordinate can still be computed. The
        /// point's stake length is added to the target height. With mode true, used for backsights,
        /// a direction reference keyed by ParentID is registered for GetCalcDirect, and MsrState 0
        /// also adds the instrument height to the target height.
        /// </summary>
        private XSecMsrData GetXSecMsrData(XMeasurePnt xMeasurePnt, bool mode)
        {
            RawDataControl rawDataControl = new RawDataControl(this.m_DataCenter);
            XSecMsrData msrData = new XSecMsrData();
            // The (int) cast of the nullable TSRawID throws InvalidOperationException when it has
            // no value.
            msrData.TSRawData = rawDataControl.SearchDB((int)xMeasurePnt.TSRawID);
            Station station = StationControl.SearchDB(this.m_DataCenter, msrData.TSRawData.StationID);
            if (station.InstrumentCoordinate.Z == Distance.DataEmpty)
            {
                station.SetInstrumentCoordinate(new Coordinate(station.InstrumentCoordinate.N, station.InstrumentCoordinate.E, 0));
            }

            if ((Distance)xMeasurePnt.StakeLen != Distance.DataEmpty)
            {
                msrData.TSRawData.TargetHeight += (Distance)xMeasurePnt.StakeLen;
            }

            if (mode)
            {
                CalcXSecDirect calcData = new CalcXSecDirect();
                calcData.MsrState = xMeasurePnt.MsrState;
                calcData.AngleHA_BS = msrData.TSRawData.HorizontalAngle;
                calcData.ParentID = xMeasurePnt.ParentID;
                this.m_ListCalcXSecDirect.Add(calcData);
                if (xMeasurePnt.MsrState == 0)
                {
                    msrData.TSRawData.TargetHeight += station.InstrumentHeight;
                }
            }
            msrData.Coord = station.GetTargetCoordinate(msrData.TSRawData);
            return msrData;
        }

        /// <summary>
        /// Records the BM observation without registering a direction reference; m_ExistBM stays
        /// true for the rest of the instance.
        /// </summary>
        private void SetDataBM(XSecPrm prm, XMeasurePnt data)
        {
            prm.MsrDataBM = this.GetXSecMsrData(data, false);
            prm.CalcBM_LH = new XCalcResult();
            this.m_ExistBM = true;
        }

        /// <summary>
        /// The backsight's length and height come from a new result built from the incoming origin.
        /// CalcFW_LH is set from the same origin only when no forward point exists yet at this
        /// level, so the backsight's own children still have an origin. Only the first backsight of
        /// the calculation, when the result list is still empty, is added to the results.
        /// </summary>
        private void SetDataBS(XSecPrm prm,
                               XMeasurePnt data,
                               XCalcResult xCalcResultBS)
        {
            prm.CalcBS_LH = new XCalcResult(xCalcResultBS);
            if (prm.CalcFW_LH == null)
            {
                prm.CalcFW_LH = new XCalcResult(xCalcResultBS);
            }
            prm.MsrDataBS = this.GetXSecMsrData(data, true);
            if (this.m_XCalcResult.Count == 0)
            {
                prm.CalcBS_LH.HeightStake = (Distance)data.StakeLen;
                prm.CalcBS_LH.PointType = data.PointType;
                prm.CalcBS_LH.TPNumber = data.TPNumber;
                prm.CalcBS_LH.XMeasurePntID = data.XMeasurePntID;

                // With a BM present, the first backsight is named center or width according to its
                // PointType. For WidthCenter or BMWidth headers it is named width, and its raw
                // name is kept for the center forward point. Otherwise it keeps its raw point
                // name.
                if (this.m_ExistBM)
                {
                    if (data.PointType == XMsrPointTypeT.CenterPoint)
                    {
                        prm.CalcBS_LH.PointName = XMeasureModule.XSectionResource.SIMA_PointName_Center;
                    }
                    else
                    {
                        prm.CalcBS_LH.PointName = XMeasureModule.XSectionResource.SIMA_PointName_Width;
                    }
                }
                else if (this.m_XMeasurePnts.HeightType == XMeasureCalc.WidthCenter ||
                    this.m_XMeasurePnts.HeightType == XMeasureCalc.BMWidth)
                {
                    prm.CalcBS_LH.PointName = XMeasureModule.XSectionResource.SIMA_PointName_Width;
                    this.m_BSName = prm.MsrDataBS.TSRawData.PointName;
                }
                else
                {
                    prm.CalcBS_LH.PointName = prm.MsrDataBS.TSRawData.PointName;
                }
                this.m_XCalcResult.Add(prm.CalcBS_LH);
            }
        }

        /// <summary>
        /// Computes the point from the current backsight, names it, appends it, and then appends
        /// its tape offsets. The center point takes m_BSName, which is empty unless SetDataBS
        /// stored one. Setting m_FindFWCLPoint lets diff mode stop the walk, and points with
        /// TPNumber -1 get PointNameNum 1 so SetPointName numbers them.
        /// </summary>
        private void CalcForwardPoint(XSecPrm prm,
                                      XMeasurePnt data,
                                      XMsrResult xMsrResultBS)
        {
            prm.CalcFW_LH = this.CalcLHFromBS(prm.MsrDataBS, prm.CalcBS_LH, data);

            if (data.TPNumber == XMeasureCalc.Center)
            {
                this.m_FindFWCLPoint = true;
                prm.CalcFW_LH.PointName = this.m_BSName;
            }
            else if (data.TPNumber != -1)
            {
                prm.CalcFW_LH.PointName = XMeasureCalc.GetTPName(data);
            }
            else
            {
                prm.CalcFW_LH.PointNameNum = 1;
            }

            this.m_XCalcResult.Add(prm.CalcFW_LH);
            this.CalcLHFromTape(prm, data);
        }

        /// <summary>
        /// The height is the backsight height plus the vertical distance from the backsight
        /// coordinate to this point's coordinate, except that a center point uses HeightBuff
        /// directly when it is set. The length is the backsight length plus the horizontal
        /// distance, signed by the direction reference with the same ParentID. For example,
        /// backsight length 0, distance 3.2 and a false direction give -3.2. Without a reference,
        /// dir stays 0 and the length equals the backsight length.
        /// </summary>
        private XCalcResult CalcLHFromBS(XSecMsrData inputMsr,
                                   XCalcResult inputData,
                                   XMeasurePnt xMeasurePnt)
        {
            XSecMsrData msrData = this.GetXSecMsrData(xMeasurePnt, false);
            XCalcResult tmp = new XCalcResult();
            if (xMeasurePnt.TPNumber == XMeasureCalc.Center && this.m_XMeasurePnts.HeightBuff != Distance.DataEmpty)
            {
                tmp.Height = this.m_XMeasurePnts.HeightBuff;
            }
            else
            {
                tmp.Height = inputData.Height + inputMsr.Coord.CalcVerticalDistance(msrData.Coord);
            }
            tmp.PointType = xMeasurePnt.PointType;
            tmp.TPNumber = xMeasurePnt.TPNumber;
            tmp.HeightStake = (Distance)xMeasurePnt.StakeLen;
            tmp.XMeasurePntID = xMeasurePnt.XMeasurePntID;
            tmp.ParentID = xMeasurePnt.ParentID;
            tmp.NoSortFlag = xMeasurePnt.NoSortFlag;

            // Keeps the highest forward point ID for SetPointType_PrevData.
            if (m_PrevPointID < xMeasurePnt.XMeasurePntID)
            {
                m_PrevPointID = xMeasurePnt.XMeasurePntID;
            }

            bool right = false;
            RightLeft rightLeft = RightLeft.First_Right;
            // First_Right and First_Left set the side kept in m_LeftSide and pass true as the
            // first-point flag. Normal values and any other value reuse the side set by the last
            // First point.
            rightLeft = (RightLeft)xMeasurePnt.LeftSide;
            switch (rightLeft)
            {
                case RightLeft.First_Right:
                    this.m_LeftSide = false;
                    right = true;
                    break;
                case RightLeft.First_Left:
                    this.m_LeftSide = true;
                    right = true;
                    break;
                case RightLeft.Normal_Right:
                case RightLeft.Normal_Left:
                default:
                    right = false;
                    break;
            }
            int dir = 0;

            CalcXSecDirect calcDirect = GetCalcDirect(xMeasurePnt);
            if (calcDirect != null)
            {
                if (calcDirect.CalcDirect(msrData.TSRawData.HorizontalAngle, right, m_LeftSide))
                {
                    dir = 1;
                }
                else
                {
                    dir = -1;
                }
            }
            tmp.Length = inputData.Length + (dir * inputMsr.Coord.CalcHorizontalDistance(msrData.Coord));
            return tmp;
        }

        /// <summary>
        /// Returns the first registered reference whose ParentID equals the point's ParentID, so a
        /// forward point is directed by the backsight under the same parent; null ParentIDs match
        /// each other.
        /// </summary>
        private CalcXSecDirect GetCalcDirect(XMeasurePnt xMeasurePnt)
        {
            foreach (CalcXSecDirect data in this.m_ListCalcXSecDirect)
            {
                if (data.ParentID == xMeasurePnt.ParentID)
                {
                    return data;
                }
            }

            return null;
        }

        /// <summary>
        /// Offsets chain: each is added to the previous offset's result, starting from the forward
        /// point. For example, a forward point at length 2.0 and height 1.0 with offsets (0.5,
        /// -0.2) and (0.5, 0.1) gives 2.5, 0.8 and then 3.0, 0.9. The entries are NoSortFlag pole
        /// data whose ParentID comes from the offset record, which Sort uses to keep them beside
        /// their forward point.
        /// </summary>
        private void CalcLHFromTape(XSecPrm prm, XMeasurePnt data)
        {
            List<XMeasureTapeOffset> list = this.m_XMeasureControl.GetXMeasureTapeOffsetListFromDB(data.XMeasurePntID);
            if (list.Count != 0)
            {
                Distance height = prm.CalcFW_LH.Height;
                Distance length = prm.CalcFW_LH.Length;
                foreach (XMeasureTapeOffset data1 in list)
                {
                    XCalcResult xCalcResult = new XCalcResult();
                    xCalcResult.Height = (Distance)data1.OffsetH + height;
                    xCalcResult.Length = (Distance)data1.OffsetW + length;
                    xCalcResult.NoSortFlag = true;
                    xCalcResult.PointType = XMsrPointTypeT.PoleData;
                    xCalcResult.ParentID = data1.XMeasurePntID;
                    xCalcResult.XMeasurePntID = data1.XSTapeOffsetID;
                    this.m_XCalcResult.Add(xCalcResult);
                    height = xCalcResult.Height;
                    length = xCalcResult.Length;
                }
            }
        }

        /// <summary>
        /// Children start from a new result built from the latest forward result, so their
        /// backsight origin is that point's length and height.
        /// </summary>
        private void SetChildren(XSecPrm prm, XMeasurePnt data)
        {
            List<XMeasurePnt> list = this.m_XMeasureControl.GetChildrenFromDB(data);
            if (list.Count != 0)
            {
                XCalcResult calcResult = new XCalcResult(prm.CalcFW_LH);
                this.CalcXSec(list, calcResult);
            }
        }

        /// <summary>
        /// Values read from XMeasurePnt.LeftSide in CalcLHFromBS; only the First members change
        /// m_LeftSide.
        /// </summary>
        public enum RightLeft
        {
            First_Right = 0,
            First_Left,
            Normal_Right,
            Normal_Left,
        }

        /// <summary>
        /// 横断観測点の種別（XMeasurePnt.PointType）
        /// </summary>
        public enum PointType
        {
            Normal = 0,
            Center = XMsrPointTypeT.CenterPoint,
            Width = XMsrPointTypeT.WidthPoint,
            ChangePoint = XMsrPointTypeT.ChangePoint,
            TP = XMsrPointTypeT.TPPoint,
            BM = XMsrPointTypeT.BMPoint,
        }

        /// <summary>
        /// 横断観測点の計測状態（XMeasurePnt.MsrState）
        /// </summary>
        public enum MsrState
        {
            /// <summary>計測中（後視点は器械高を目標高に含める）</summary>
            MsrInProgress = 0,
            /// <summary>計測完了</summary>
            MsrFinished = 1,
        }
    }
}
