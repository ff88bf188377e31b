/*
 * Drives entry and re-entry of a road's horizontal centre line. A CenterLine holds one
 * CenterLineData carrying the horizontal, its element points, geometric elements and IP list.
 * InitialListViewData fills the editing list view from that data, choosing IP rows or element rows
 * by the horizontal method. The four CenterLine* methods set the method and open the entry form
 * through InputCenterLine. CenterLineEditConfirm wraps that in a confirmation, then deletes brake
 * points and refits cross sections lying outside the edited centre-line range.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Calculation;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    public class CenterLine
    {
        private CenterLineData m_data;
        public CenterLineData CenterLineData
        {
            get
            {
                return m_data;
            }
            set
            {
                m_data = value;
            }
        }
        /// <summary>
        /// Builds the data without a list view; CenterLineEditConfirm creates its instance this
        /// way.
        /// </summary>
        internal CenterLine(DataCenter dc, DbHorizontal horizontal)
        {
            this.m_data = new CenterLineData(dc, horizontal, null);
        }

        /// <summary>
        /// </summary>
        /// <param name="dc">DataCenter</param>
        /// <param name="listView">平曲線設定　入力／修正用ＬｉｓｔＶｉｅｗ</param>
        public CenterLine(
            DataCenter dc,
            DbHorizontal horizontal,
            BaseListView listView)
        {
            this.m_data = new CenterLineData(dc, horizontal, listView);
        }

        /// <summary>
        /// For the IP methods, row 0 is a start row built from the starting element point, followed
        /// by one row per stored IP; for other methods ElementCalc builds the rows from the first
        /// geometric element. Errors are shown to the user rather than thrown.
        /// </summary>
        public void InitialListViewData()
        {
            try
            {
                if (m_data.Method == HorizontalMethod.IPAngDist || m_data.Method == HorizontalMethod.IPCoord)
                {
                    if (m_data.IPList == null)
                    {
                        m_data.IPList = new List<DbPI>();
                    }

                    if (m_data.ElementList.Count > 0)
                    {
                        DbPI start = new DbPI();
                        DbElementPnt startElem = null;
                        if (m_data.GmElemList.Count == 0)
                        {
                            // Element records are loaded from the database only when none are held
                            // yet.
                            m_data.GmElemList = DbGmElement.GetGmElementListFromDB(m_data.DataCenter.DBConnection, m_data.Horizontal.HorizontalID);
                        }
                        if (m_data.GmElemList.Count > 0)
                        {
                            DbGmElement startGmElem = m_data.GmElemList[0];
                            // The start point is the one the first geometric element references;
                            // if ElementList does not begin with it, the list is rebuilt in
                            // element order so row 0 matches that start.
                            startElem = RoadCalculator.FindElementPnt(m_data.ElementList, startGmElem.StartPntID);
                            if (startElem.ElementPntID != m_data.ElementList[0].ElementPntID)
                            {
                                m_data.ElementList.Clear();
                                CenterLineData.AddSortElementList(m_data.GmElemList, m_data.ElementList);
                            }
                        }
                        else
                        {
                            startElem = m_data.ElementList[0];
                        }
                        start.CoordValue = startElem.CoordValue;
                        start.PointCtrl = startElem.PointCtrl;
                        // The start row carries the horizontal's distance to the first IP and its
                        // start tangent angle in place of IP values.
                        start.Distance = m_data.Horizontal.LengthToIP;
                        start.IA = m_data.Horizontal.TangentAngle;

                        m_data.AddListView(0, start);
                        if (m_data.IPList.Count > 0)
                        {
                            int intIdx = 1;
                            foreach (DbPI ip in m_data.IPList)
                            {
                                m_data.AddListView(intIdx++, ip);
                            }
                        }
                    }
                }
                else
                {
                    DbGmElement brakeIP = null;
                    if(m_data.GmElemList.Count > 0)
                    {
                        brakeIP = m_data.GmElemList[0];
                    }
                    // Null when the horizontal has no geometric elements yet.
                    m_data.TempGmElem = brakeIP;

                    ElementCalc.CreateListView(m_data);
                }
                m_data.TempCoord = null;
            }
            catch (DCException dcEx)
            {
                MesBox.Show(dcEx.Message, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        internal DialogResult CenterLineIPCD(object sender)
        {
            return InputCenterLine(sender, HorizontalMethod.IPCoord);
        }

        internal DialogResult CenterLineIPAD(object sender)
        {
            return InputCenterLine(sender, HorizontalMethod.IPAngDist);
        }

        internal DialogResult CenterLineBearingDistance(object sender)
        {
            return InputCenterLine(sender, HorizontalMethod.BearingDist);
        }

        internal DialogResult CenterLineElement(object sender)
        {
            return InputCenterLine(sender, HorizontalMethod.Element);
        }

        /// <summary>
        /// sender must be a boxed ListViewRoadForm.InputMode; any other type throws inside the try
        /// and is shown as an error. The form opens only in NewInput mode, and OK is returned in
        /// every case.
        /// </summary>
        internal DialogResult InputCenterLine(object sender, HorizontalMethod method)
        {
            DialogResult dlgRes = DialogResult.OK;

            try
            {
                // The method is stored on both the working data and the horizontal record.
                m_data.Method = method;
                m_data.Horizontal.Method = method;

                DbAlignment alignment = DbAlignment.SearchDB(m_data.DataCenter.DBConnection, m_data.Horizontal.HorizontalID);
                if (alignment != null)
                {
                    // The road is re-selected only when an alignment record exists for this
                    // horizontal.
                    SelectRoad.SetSelectRoad(m_data.DataCenter, alignment, m_data.Horizontal);
                }

                if (((ListViewRoadForm.InputMode)sender) == ListViewRoadForm.InputMode.NewInput)
                {
                    using (ListViewRoadForm listViewRoadForm = new ListViewRoadForm(
                        m_data.DataCenter,
                        ListViewRoadForm.InputMode.NewInput))
                    {
                        listViewRoadForm.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }

            return dlgRes;
        }

        /// <summary>
        /// Asks before editing, prefixing a road-name-changed note when edit is true. When the
        /// tangent angle is empty, the new-input menu opens instead and nothing else is adjusted;
        /// otherwise the entry form opens and brake points and cross sections are checked against
        /// the range afterwards.
        /// </summary>
        public static void CenterLineEditConfirm(DataCenter dc, DbHorizontal horizontal, bool edit)
        {
            List<DbXSectionFormData> xsList = null;
            List<DbBrake> gmBrake = null;


            int xsID = XSectionControl.GetXSectionsID(dc);
            string st = "";
            if (edit)
            {
                st = Properties.Resources.MessageChangedRoadName + "\n";
            }
            if (horizontal.TangentAngle == Angle.DataEmpty)
            {
                if (MesBox.Show(st + Properties.Resources.MessageConfirmEditCenterLine, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    SelectRoad.InputCenterMenu(dc, horizontal, ListViewRoadForm.InputMode.NewInput);
                    return;
                }
            }
            else
            {
                // Brake points are read before the form opens.
                gmBrake = DbBrake.GetBrakeListFromDB(dc.DBConnection, horizontal.HorizontalID);
                if (MesBox.Show(st + Properties.Resources.MessageConfirmEditCenterLine, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    CenterLine centerLine = new CenterLine(dc, horizontal);
                    centerLine.InputCenterLine(ListViewRoadForm.InputMode.NewInput, horizontal.Method);
                    // Drops the working data once the form has closed.
                    centerLine.m_data = null;

                    if(gmBrake != null && gmBrake.Count > 0)
                    {
                        bool state = false;
                        foreach(var brake in gmBrake)
                        {
                            // Keeps brakes within CumulativeDist to CumulativeDist + Length
                            // inclusive, read after editing; with 100 and 80 a brake at 180 stays
                            // and one at 190 is deleted. One warning covers all deletions.
                            if (brake.CumulativeDist < horizontal.CumulativeDist || brake.CumulativeDist > horizontal.CumulativeDist + horizontal.Length)
                            {
                                brake.DeleteFromDB(dc.DBConnection);
                                state = true;
                            }
                        }
                        if(state)
                        {
                            MesBox.Show(Properties.Resources.MessageDeleteBrakePoint, MessageBoxIcon.Warning);
                        }
                    }

                    List<DbXSections> dbXS = DbXSections.GetXSectionsListFromDB(dc.DBConnection, horizontal.HorizontalID);
                    // Cross-section form data is read only when sections exist and at least one
                    // section type is defined, and the first type is used.
                    if (dbXS != null && dbXS.Count > 0 && dc.XSectType.DbXSectTypeList.Count > 0)
                    {
                        xsList = DbXSectionFormData.GetList(dc.DBConnection, xsID, dc.XSectType.DbXSectTypeList[0].XSectTypeID, false);
                    }
                    if (xsList != null && xsList.Count > 0)
                    {
                        bool isChange = false;
                        // Only the first and last entries are checked; if either lies outside the
                        // range, all sections are refitted to the centre line.
                        if (xsList[0].CumulativeDist < horizontal.CumulativeDist || xsList[0].CumulativeDist > horizontal.CumulativeDist + horizontal.Length)
                        {
                            isChange = true;
                        }
                        if (xsList[xsList.Count - 1].CumulativeDist < horizontal.CumulativeDist || xsList[xsList.Count - 1].CumulativeDist > horizontal.CumulativeDist + horizontal.Length)
                        {
                            isChange = true;
                        }
                        if (isChange)
                        {
                            XSectionBuilder.FitToCenterLine(dc, xsID);
                            MesBox.Show(Properties.Resources.MessageEditXSectionFitToCenterLine, MessageBoxIcon.Warning);
                        }
                    }

                    // Looks up the alignment by dc.Horizontal's ID, then re-selects the road using
                    // the horizontal parameter.
                    DbAlignment alignment = DbAlignment.SearchDB(dc.DBConnection, dc.Horizontal.HorizontalID);
                    if (alignment != null)
                    {
                        SelectRoad.SetSelectRoad(dc, alignment, horizontal);
                    }
                }
            }
        }
    }
}
