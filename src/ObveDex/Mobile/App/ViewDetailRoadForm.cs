/*
 * Shows the selected row of a road centre-line list on a detail screen with five tabs, each
 * holding a read-only two-column grid of label and value. The page number is kept in m_page.
 * SetDetailData fills that page's table from the selected row of the matching list view in m_lvs
 * and then sets Prev/Next and the four shared action buttons. The input page is built from
 * CenterLineData and the DataCenter horizontal settings; the other pages copy list view cells.
 * Prev, Next and the link handlers move the list view selection and refill, so every page reads
 * the selection through GetSelectIndex. Add, edit, delete and insert go to the owning
 * ListViewRoadForm, and the page is refilled afterwards.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    ///  概要データ（詳細画面）
    /// </summary>
    public sealed class ViewDetailRoadForm : BaseFormNextPrev
    {
        #region フィールド

        /// <summary>
        /// These back the five grids. SetDataTableStyle gives each one two columns, Item and Data.
        /// Each table is cleared and refilled row by row whenever its page is shown.
        /// </summary>
        private System.Data.DataTable dataTableInput;
        private System.Data.DataTable dataTableElement;
        private System.Data.DataTable dataTablePrime;
        private System.Data.DataTable dataTableBrake;
        //2011.02.23 追加
        private System.Data.DataTable dataTablePlus;

        /// <summary>ListView群</summary>
        private BaseListView[] m_lvs;

        /// <summary>データCenter</summary>
        private DataCenter m_dc;

        const int m_gridLineHeight = 24;
        const int m_gridColumnWidth = 240;
        const int m_gridColumnBrakeWidth = 240;
        /// <summary>
        /// Centre-line data taken from the list form. The input page reads its ElementList, IPList
        /// and GmElemList by list row index, and the end-menu handler checks and clears its
        /// EditFlag.
        /// </summary>
        CenterLineData m_data = null;
        /// <summary>
        /// Owning list form. Every new, edit, delete, insert and overall-map action is forwarded to
        /// it, and the current page is refilled afterwards so the grid shows the changed list.
        /// </summary>
        ListViewRoadForm ListViewForm;
        /// <summary>
        /// These are the base form's four buttons, bound in SetButtonInstance. The tab handler sets
        /// their visibility and caption from the selected tab, and ButtonEnableSetting sets their
        /// enabled state from the selection.
        /// </summary>
        BaseButton button_Insert;
        BaseButton button_Edit;
        BaseButton button_Delete;
        BaseButton button_New;

        /// <summary>表示ページ(0START)</summary>
        private int m_page;

        private System.ComponentModel.IContainer components;


        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dc">データCenter</param>
        /// <param name="lvs">ListView群</param>
        /// <param name="page">選択ページ(0START)</param>
        internal ViewDetailRoadForm(DataCenter dc, ListViewRoadForm listForm, BaseListView[] lvs, int page)
        {
            // InitializeComponent must run first, because every later step uses the tabs, grids,
            // labels and base buttons it sets up.
            InitializeComponent();
            //2011.02.24 tabPlusを追加
            this.tabInput.BackColor = this.BackColor;
            // Tab pages take the form's background colour. The two link labels are hidden, but the
            // element page still writes their Text and the link handlers read it to look up
            // points.
            this.tabElem.BackColor = this.BackColor;
            this.tabPrime.BackColor = this.BackColor;
            this.tabBrake.BackColor = this.BackColor;
            this.tabPlus.BackColor = this.BackColor;
            this.linkLabel1.BackColor = System.Drawing.SystemColors.Window;
            this.linkLabel2.BackColor = System.Drawing.SystemColors.Window;
            this.linkLabel1.Visible = false;
            this.linkLabel2.Visible = false;

            // The list views, data center and page number are stored before any fill, because
            // SetDetailData and GetSelectIndex read m_lvs, m_dc and m_page.
            m_lvs = lvs;
            m_dc = dc;
            m_page = page;

            m_data = listForm.CLData;
            ListViewForm = listForm;

            this.labelRoadName1.Text = RoadInfoPrmIO.GetRoadName();
            // Buttons must be bound before SetDetailData, which ends in ButtonEnableSetting and
            // writes to these four fields.
            SetButtonInstance();

            // Each style call creates its table and adds the Item and Data columns. They must come
            // before SetDetailData, which adds two-value rows to these tables.
            SetDataTableStyleInput();
            SetDataTableStyleElement();
            //2011.02.24 tabPlusを追加
            SetDataTableStylePrime();
            SetDataTableStyleBrake();
            SetDataTableStylePlus();
            // Only the requested page is filled here. The other tables stay empty until their tab
            // is shown and the tab handler refills the page.
            SetDetailData(page);

            // A non-empty XML path from the database removes the first tab, which shifts every
            // later tab one position down. The tab handler and the button handlers compare tab
            // names, which stay the same after removal.
            if (!String.IsNullOrEmpty(dc.DBConnection.GetXmlPathFromDB()))
            {
                tabControl1.TabPages.RemoveAt(0);
            }

            // In view mode the tab for the requested page is selected, one position lower when
            // IsDesignDataJob is true. For example, page 2 in a design-data job selects tab 1.
            // Whichever branch runs, the tab handler is then called directly, so m_page, the
            // button set and the page contents follow the tab actually selected.
            if (listForm.inputMode == ListViewRoadForm.InputMode.ViewInput)
            {
                tabControl1.SelectedIndex = m_dc.IsDesignDataJob() ? page - 1 : page;
            }
            else
            {
                //2011.02.24 座標計算のみの場合
                //不要なタグをクリア
                //横断図設計
                this.tabControl1.TabPages.RemoveAt(1);
                // Each RemoveAt(1) shifts the later pages down by one, so the repeated calls strip
                // successive pages after the first. With all five tabs present, the four calls
                // leave only the first tab, which is then selected.
                this.tabControl1.TabPages.RemoveAt(1);
                this.tabControl1.TabPages.RemoveAt(1);
                this.tabControl1.TabPages.RemoveAt(1);
                tabControl1.SelectedIndex = 0;
            }

            //2011.02.24 追加
            this.tabControl_SelectedIndexChanged(null, null);

            //2011.04.22 追加
            this.dataGridInput.DataSource = dataTableInput;
            // The grids are bound to their tables again here, after the tab handler has run. The
            // rows added by the fills are therefore what each grid shows.
            this.dataGridElem.DataSource = dataTableElement;
            this.dataGridPrime.DataSource = dataTablePrime;
            this.dataGridBrake.DataSource = dataTableBrake;
            this.dataGridPlus.DataSource = dataTablePlus;

            SetTabAlignment(this.tabControl1);
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// 表示範囲(0START)
        /// </summary>
        public int CurrentPage
        {
            // Returns m_page. This is the page number that GetSelectIndex, ButtonEnableSetting and
            // the Prev, Next and insert handlers read.
            get
            {
                return m_page;
            }
            // Setting the page only stores the number. It neither selects a tab nor refills a
            // table, so a caller must do that to keep the screen in step.
            set
            {
                m_page = value;
            }
        }
        #endregion
        #region プライベートメソッド

        /// <summary>
        /// ページデータを設定する
        /// </summary>
        private void SetDetailData(int page)
        {
            // Each SetDetailItem method returns the selected row index, or a negative value when
            // no row is selected. The value -1 also remains when page matches none of the
            // RoadPageID cases.
            int ret = -1;

            switch (page)
            {
                case (int)RoadPageID.Input:
                    ret = SetDetailItemInput(page);
                    break;
                case (int)RoadPageID.Element:
                    ret = SetDetailItemElement(page);
                    break;
                case (int)RoadPageID.Prime:
                    ret = SetDetailItemPrimeIntermediate(page);
                    break;
                //2011.02.24 補助点一覧を追加
                case (int)RoadPageID.Brake:
                    ret = SetDetailItemBrake(page);
                    break;
                //2011.02.24 補助点一覧を追加
                case (int)RoadPageID.Plus:
                    ret = SetDetailItemPlus(page);
                    break;
                default:
                    break;
            }

            // Prev and Next follow the returned row position. With 5 rows, 0 disables Prev and
            // enables Next, 4 enables Prev and disables Next, and 2 enables both. A result of -1
            // (no selection) disables Prev and, when the list has rows, enables Next. m_lvs[page]
            // must exist, even for an unknown page.
            if (ret > 0)
            {
                this.baseButtonPrev.Enabled = true;
            }
            if (ret >= m_lvs[page].Items.Count - 1)
            {
                this.baseButtonNext.Enabled = false;
            }
            if (ret <= 0)
            {
                this.baseButtonPrev.Enabled = false;
            }
            if (ret < m_lvs[page].Items.Count - 1)
            {
                this.baseButtonNext.Enabled = true;
            }
            // Action buttons are refreshed last, from the same selection on m_page.
            ButtonEnableSetting();
        }
        /// <summary>
        /// Adds read-only Item and Data columns to the table, and a table style without headers to
        /// the grid. Both width arguments are DPI-scaled first, and the Data column takes the rest
        /// of the grid width. For example, a 480-wide grid with scaled values 240 and 20 gives Data
        /// 220. It must run once per table, because adding the same column names twice to a
        /// DataTable throws.
        /// </summary>
        private void SetDataTableStyle(DataGrid dataGrid, System.Data.DataTable dataTable, int column1Width, int column2Offset)
        {
            column1Width = DPITool.ChangeSizeX(column1Width);
            column2Offset = DPITool.ChangeSizeX(column2Offset);

            DataColumn DataColumn1;
            DataColumn DataColumn2;
            DataGridTextBoxColumn DataColumnStyle1;
            DataGridTextBoxColumn DataColumnStyle2;
            DataGridTableStyle DataGridStyle;


            DataColumn1 = dataTable.Columns.Add("Item");
            DataColumn2 = dataTable.Columns.Add("Data");
            DataColumn1.ReadOnly = true;
            DataColumn2.ReadOnly = true;

            DataColumnStyle1 = new DataGridTextBoxColumn();
            DataColumnStyle2 = new DataGridTextBoxColumn();
            DataColumnStyle1.MappingName = DataColumn1.ColumnName;
            DataColumnStyle1.Width = column1Width;
            DataColumnStyle2.MappingName = DataColumn2.ColumnName;
            DataColumnStyle2.Width = dataGrid.Width - DataColumnStyle1.Width - column2Offset;
            DataColumnStyle2.NullText = "";

            DataGridStyle = new DataGridTableStyle();
            // The style's MappingName equals the table name, which is how the DataGrid matches
            // this style to the bound table.
            DataGridStyle.MappingName = dataTable.TableName;
            DataGridStyle.ColumnHeadersVisible = false;
            DataGridStyle.RowHeadersVisible = false;
            DataGridStyle.ReadOnly = true;
            dataGrid.CaptionVisible = false;
            dataGrid.ReadOnly = true;
            DataGridStyle.GridColumnStyles.Add(DataColumnStyle1);
            DataGridStyle.GridColumnStyles.Add(DataColumnStyle2);
            if (DataGridStyle != null)
            {
                dataGrid.TableStyles.Add(DataGridStyle);
            }
            dataGrid.DataSource = dataTable;
        }
        /// <summary>
        /// 入力項目表示設定
        /// </summary>
        private void SetDataTableStyleInput()
        {
            // The name TableInput given here is the name the grid style maps to in
            // SetDataTableStyle.
            dataTableInput = new System.Data.DataTable("TableInput");

            SetDataTableStyle(dataGridInput, dataTableInput, 240, 20);
        }

        /// <summary>
        /// Viewより詳細画面表示
        /// </summary>
        /// <param name="page">ページ</param>
        /// <returns></returns>
        private int SetDetailItemInput(int page)
        {
            // A negative index returns before Clear, so with no selection the grid keeps the rows
            // it showed last.
            int index = GetSelectIndex(page);
            if (index < 0) return index;

            dataTableInput.Clear();
            // Rows depend on how the horizontal alignment was entered. In every method, list row 0
            // is the start point. For the IP-based methods, a later row i reads IPList[i - 1],
            // because the start occupies row 0: for example, row 3 shows IPList[2].
            switch (m_dc.Horizontal.Method)
            {
                case HorizontalMethod.IPCoord:
                    // The start point shows the name cell from the list view, coordinates from
                    // ElementList[0] and the cumulative distance from the DataCenter horizontal
                    // settings.
                    if (index == 0)
                    {
                        // BPの座標計算
                        dataTableInput.Rows.Add(new object[]{
                                Properties.Resources.RoadStartPointName,
                                m_lvs[page].Items[index].SubItems[0].Text});
                        dataTableInput.Rows.Add(new object[]{AppResources.GetLabelFirst(),
                                        AppResources.ToString(AppResources.GetCoordinateFirst(m_data.ElementList[index].CoordValue), false)});
                        dataTableInput.Rows.Add(new object[]{AppResources.GetLabelSecond(),
                                        AppResources.ToString(AppResources.GetCoordinateSecond(m_data.ElementList[index].CoordValue), false)});

                        dataTableInput.Rows.Add(new object[]{ Properties.Resources.Cumulative,
                                        AppResources.ToString(m_dc.Horizontal.CumulativeDist)});
                    }
                    else if (index == m_lvs[page].Items.Count - 1)
                    {
                        // EPの座標計算
                        dataTableInput.Rows.Add(new object[]{
                                Properties.Resources.RoadEndPointName,
                                m_lvs[page].Items[index].SubItems[0].Text});
                        // The last list row is shown as the end point. Its coordinates are read
                        // from IPList[index - 1], the same offset that the intermediate IPs use.
                        dataTableInput.Rows.Add(new object[]{AppResources.GetLabelFirst(),
                                        AppResources.ToString(AppResources.GetCoordinateFirst(m_data.IPList[index - 1].CoordValue), false)});
                        dataTableInput.Rows.Add(new object[]{AppResources.GetLabelSecond(),
                                        AppResources.ToString(AppResources.GetCoordinateSecond(m_data.IPList[index - 1].CoordValue), false)});
                    }
                    else
                    {
                        dataTableInput.Rows.Add(new object[]{
                                Properties.Resources.RoadIPName,
                                m_lvs[page].Items[index].SubItems[0].Text});
                        dataTableInput.Rows.Add(new object[]{AppResources.GetLabelFirst(),
                                        AppResources.ToString(AppResources.GetCoordinateFirst(m_data.IPList[index - 1].CoordValue), false)});
                        dataTableInput.Rows.Add(new object[]{AppResources.GetLabelSecond(),
                                        AppResources.ToString(AppResources.GetCoordinateSecond(m_data.IPList[index - 1].CoordValue), false)});
                        // Clothoid parameters A1 and A2 are read through Value, while the radius R
                        // is used directly. All three are formatted with RoadTools.DistToString.
                        dataTableInput.Rows.Add(new object[]{Properties.Resources.RoadA1,
                                        RoadTools.DistToString(m_data.IPList[index - 1].A1.Value)});
                        dataTableInput.Rows.Add(new object[]{Properties.Resources.RoadRadius,
                                        RoadTools.DistToString(m_data.IPList[index - 1].R)});
                        dataTableInput.Rows.Add(new object[]{Properties.Resources.RoadA2,
                                        RoadTools.DistToString(m_data.IPList[index - 1].A2.Value)});
                        // Hairpin IPs get one extra row that joins the hairpin caption and the
                        // turning direction with a space. Any direction other than CW is shown as
                        // counterclockwise.
                        if (m_data.IPList[index - 1].IPType == DBManager.IPType.Hairpin)
                        {
                            string direct;
                            if (m_data.IPList[index - 1].Direction == DirectionType.CW)
                                direct = Properties.Resources.RoadClockwise;
                            else
                                direct = Properties.Resources.RoadCounterclockwise;

                            dataTableInput.Rows.Add(new object[]{Properties.Resources.RoadCurveType,
                                    Properties.Resources.RoadHairpin + " " + direct});
                        }
                    }
                    break;
                // Angle-distance input shows the start coordinates, the initial tangent angle
                // (passed through TurnHAngle and formatted with 1.0) and the length to the first
                // IP. The end row shows only its name.
                case HorizontalMethod.IPAngDist:
                    if (index == 0)
                    {
                        dataTableInput.Rows.Add(new object[]{
                                Properties.Resources.RoadStartPointName,
                                m_lvs[page].Items[index].SubItems[0].Text});
                        dataTableInput.Rows.Add(new object[]{AppResources.GetLabelFirst(),
                                        AppResources.ToString(AppResources.GetCoordinateFirst(m_data.ElementList[index].CoordValue), false)});
                        dataTableInput.Rows.Add(new object[]{AppResources.GetLabelSecond(),
                                        AppResources.ToString(AppResources.GetCoordinateSecond(m_data.ElementList[index].CoordValue), false)});

                        dataTableInput.Rows.Add(new object[]{ Properties.Resources.Cumulative,
                                        AppResources.ToString(m_dc.Horizontal.CumulativeDist)});
                        // ( + 具体的なデータ上の項目名)
                        dataTableInput.Rows.Add(new object[]{ Properties.Resources.RoadBPtoIPAngle,
                                        AppResources.ToString(BasicCalc2D.TurnHAngle(m_dc.Horizontal.TangentAngle),1.0)});
                        // BP⇒IP（切回し点を除く）走行長
                        dataTableInput.Rows.Add(new object[]{ Properties.Resources.RoadBPtoIPLength,
                                        AppResources.ToString(m_dc.Horizontal.LengthToIP)});
                    }
                    else if (index == m_lvs[page].Items.Count - 1)
                    {
                        dataTableInput.Rows.Add(new object[]{
                                Properties.Resources.RoadEndPointName,
                                m_lvs[page].Items[index].SubItems[0].Text});
                    }
                    else
                    {
                        // Intermediate rows show the intersection angle and travel distance in
                        // place of coordinates. They then show the same A1, R, A2 and hairpin rows
                        // as the coordinate method.
                        dataTableInput.Rows.Add(new object[]{
                                Properties.Resources.RoadIPName,
                                m_lvs[page].Items[index].SubItems[0].Text});
                        // IA
                        dataTableInput.Rows.Add(new object[]{Properties.Resources.RoadIA,
                                        AppResources.ToString(m_data.IPList[index - 1].IA, 1.0)});
                        // IP走行長
                        dataTableInput.Rows.Add(new object[]{Properties.Resources.RoadIPLength,
                                        AppResources.ToString(m_data.IPList[index - 1].Distance)});
                        dataTableInput.Rows.Add(new object[]{Properties.Resources.RoadA1,
                                        RoadTools.DistToString(m_data.IPList[index - 1].A1.Value)});
                        dataTableInput.Rows.Add(new object[]{Properties.Resources.RoadRadius,
                                        RoadTools.DistToString(m_data.IPList[index - 1].R)});
                        dataTableInput.Rows.Add(new object[]{Properties.Resources.RoadA2,
                                        RoadTools.DistToString(m_data.IPList[index - 1].A2.Value)});
                        if (m_data.IPList[index - 1].IPType == DBManager.IPType.Hairpin)
                        {
                            string direct;
                            if (m_data.IPList[index - 1].Direction == DirectionType.CW)
                                direct = Properties.Resources.RoadClockwise;
                            else
                                direct = Properties.Resources.RoadCounterclockwise;

                            dataTableInput.Rows.Add(new object[]{Properties.Resources.RoadCurveType,
                                    Properties.Resources.RoadHairpin + " " + direct});
                        }
                    }
                    break;
                // For bearing-distance input, the start coordinates are added as
                // GetCoordinateFirst and GetCoordinateSecond return them, without the
                // AppResources.ToString formatting used by the other methods.
                case HorizontalMethod.BearingDist:
                    if (index == 0)
                    {
                        dataTableInput.Rows.Add(new object[]{
                                Properties.Resources.RoadStartPointName,
                                m_lvs[page].Items[index].SubItems[0].Text});
                        dataTableInput.Rows.Add(new object[]{AppResources.GetLabelFirst(),
                                        AppResources.GetCoordinateFirst(m_data.ElementList[index].CoordValue)});
                        dataTableInput.Rows.Add(new object[]{AppResources.GetLabelSecond(),
                                        AppResources.GetCoordinateSecond(m_data.ElementList[index].CoordValue)});
                        dataTableInput.Rows.Add(new object[]{ Properties.Resources.Cumulative,
                                        AppResources.ToString(m_dc.Horizontal.CumulativeDist)});
                    }
                    else
                    {
                        // Rows after the start are labelled with the end-point caption and
                        // describe element GmElemList[index - 1], again offset by one for the
                        // start row.
                        DbGmElement gm = m_data.GmElemList[index - 1];
                        dataTableInput.Rows.Add(new object[]{
                                Properties.Resources.RoadEndPrimePoint,
                                m_lvs[page].Items[index].SubItems[0].Text});

                        dataTableInput.Rows.Add(new object[]{ Properties.Resources.RoadTangentAngle,
                                        AppResources.ToString(BasicCalc2D.TurnHAngle(gm.TangentAngle), 1.0)});
                        // The line type picks the rows. A straight line shows its length. A
                        // circular curve shows direction, radius and length. A clothoid shows
                        // direction, start and end radius and parameter A. Any other type adds
                        // nothing after the tangent angle.
                        switch (gm.LineType)
                        {
                            case LineElementType.StraightLine:
                                dataTableInput.Rows.Add(new object[]{ Properties.Resources.RoadType, Properties.Resources.RoadLine});
                                dataTableInput.Rows.Add(new object[]{ Properties.Resources.RoadSegmentLength,
									RoadTools.DistToString(gm.Length)});
                                break;
                            case LineElementType.CurveLine:
                                dataTableInput.Rows.Add(new object[]{ Properties.Resources.RoadType, Properties.Resources.RoadCurve});
                                string direct;
                                if (gm.Direction == DirectionType.CW)
                                    direct = Properties.Resources.RoadClockwise;
                                else
                                    direct = Properties.Resources.RoadCounterclockwise;

                                dataTableInput.Rows.Add(new object[]{Properties.Resources.RoadDirect,direct});
                                dataTableInput.Rows.Add(new object[]{Properties.Resources.RoadRadius,
                                        RoadTools.DistToString(gm.R1)});
                                dataTableInput.Rows.Add(new object[]{Properties.Resources.RoadCurveLength,
                                        RoadTools.DistToString(gm.Length)});
                                break;
                            case LineElementType.ClothoidCurveLine:
                                dataTableInput.Rows.Add(new object[]{ Properties.Resources.RoadType, Properties.Resources.RoadClothoid});
                                string direct2;
                                if (gm.Direction == DirectionType.CW)
                                    direct2 = Properties.Resources.RoadClockwise;
                                else
                                    direct2 = Properties.Resources.RoadCounterclockwise;

                                dataTableInput.Rows.Add(new object[]{Properties.Resources.RoadDirect,direct2});

                                dataTableInput.Rows.Add(new object[]{Properties.Resources.RoadStartRadius,
                                        RoadTools.DistToString(gm.R1)});
                                dataTableInput.Rows.Add(new object[]{Properties.Resources.RoadEndRadius,
                                        RoadTools.DistToString(gm.R2)});
                                dataTableInput.Rows.Add(new object[]{Properties.Resources.RoadClothoidParameter,
                                        RoadTools.DistToString(gm.A.Value)});
                                break;
                        }
                    }
                    break;
                // Element input shows coordinates from ElementList[index], not index - 1, together
                // with element GmElemList[index - 1]. Unlike the bearing-distance case, it shows
                // no lengths or tangent angle.
                case HorizontalMethod.Element:
                    if (index == 0)
                    {
                        dataTableInput.Rows.Add(new object[]{
                                Properties.Resources.RoadStartPointName,
                                m_lvs[page].Items[index].SubItems[0].Text});
                        dataTableInput.Rows.Add(new object[]{AppResources.GetLabelFirst(),
                                        AppResources.ToString(AppResources.GetCoordinateFirst(m_data.ElementList[index].CoordValue), false)});
                        dataTableInput.Rows.Add(new object[]{AppResources.GetLabelSecond(),
                                        AppResources.ToString(AppResources.GetCoordinateSecond(m_data.ElementList[index].CoordValue), false)});
                        dataTableInput.Rows.Add(new object[]{ Properties.Resources.Cumulative,
                                        AppResources.ToString(m_dc.Horizontal.CumulativeDist)});
                    }
                    else
                    {
                        DbGmElement gm = m_data.GmElemList[index - 1];
                        dataTableInput.Rows.Add(new object[]{
                                Properties.Resources.RoadEndPrimePoint,
                                m_lvs[page].Items[index].SubItems[0].Text});

                        dataTableInput.Rows.Add(new object[]{AppResources.GetLabelFirst(),
                                        AppResources.ToString(AppResources.GetCoordinateFirst(m_data.ElementList[index].CoordValue), false)});
                        dataTableInput.Rows.Add(new object[]{AppResources.GetLabelSecond(),
                                        AppResources.ToString(AppResources.GetCoordinateSecond(m_data.ElementList[index].CoordValue), false)});

                        switch (gm.LineType)
                        {
                            case LineElementType.StraightLine:
                                dataTableInput.Rows.Add(new object[]{ Properties.Resources.RoadType, Properties.Resources.RoadLine});
                                break;
                            case LineElementType.CurveLine:
                                dataTableInput.Rows.Add(new object[]{ Properties.Resources.RoadType, Properties.Resources.RoadCurve});
                                string direct;
                                if (gm.Direction == DirectionType.CW)
                                    direct = Properties.Resources.RoadClockwise;
                                else
                                    direct = Properties.Resources.RoadCounterclockwise;

                                dataTableInput.Rows.Add(new object[]{ Properties.Resources.RoadDirect,direct});

                                dataTableInput.Rows.Add(new object[]{Properties.Resources.RoadRadius,
                                        RoadTools.DistToString(gm.R1)});
                                break;
                            case LineElementType.ClothoidCurveLine:
                                dataTableInput.Rows.Add(new object[]{ Properties.Resources.RoadType, Properties.Resources.RoadClothoid});
                                string direct2;
                                if (gm.Direction == DirectionType.CW)
                                    direct2 = Properties.Resources.RoadClockwise;
                                else
                                    direct2 = Properties.Resources.RoadCounterclockwise;

                                dataTableInput.Rows.Add(new object[]{Properties.Resources.RoadDirect,direct2});

                                dataTableInput.Rows.Add(new object[]{Properties.Resources.RoadStartRadius,
                                        RoadTools.DistToString(gm.R1)});
                                dataTableInput.Rows.Add(new object[]{Properties.Resources.RoadEndRadius,
                                        RoadTools.DistToString(gm.R2)});
                                dataTableInput.Rows.Add(new object[]{Properties.Resources.RoadClothoidParameter,
                                        RoadTools.DistToString(gm.A.Value)});
                                break;
                        }
                    }
                    break;
                default:
                    break;
            }
            // The returned index drives Prev/Next enabling in SetDetailData.
            return index;
        }

        /// <summary>
        /// 要素被り表示設定
        /// </summary>
        private void SetDataTableStyleElement()
        {
            dataTableElement = new System.Data.DataTable("TableElem");

            SetDataTableStyle(dataGridElem, dataTableElement, 240, 20);
        }

        /// <summary>
        /// 単位被り表示
        /// </summary>
        /// <param name="page">ページ</param>
        /// <returns></returns>
        private int SetDetailItemElement(int page)
        {
            // As on the input page, no selection returns before Clear, so the previous rows stay
            // visible.
            int index = GetSelectIndex(page);
            if (index < 0) return index;

            dataTableElement.Clear();
            // Rows copy the list view's text cells by fixed position: 0 type, 1 name, 2 start
            // point, 3 end point and 4 referenced IP. Grid rows 2 to 4 are the ones
            // Event_dataGrid_CurrentCellChanged treats as links, so this row order must stay as it
            // is.
            dataTableElement.Rows.Add(new object[]{Properties.Resources.RoadType,
                            m_lvs[page].Items[index].SubItems[0].Text});
            dataTableElement.Rows.Add(new object[]{Properties.Resources.RoadName,
                            m_lvs[page].Items[index].SubItems[1].Text});
            dataTableElement.Rows.Add(new object[]{Properties.Resources.RoadStartPrimePoint,
                            m_lvs[page].Items[index].SubItems[2].Text});
            dataTableElement.Rows.Add(new object[]{Properties.Resources.RoadEndPrimePoint,
                            m_lvs[page].Items[index].SubItems[3].Text});
            dataTableElement.Rows.Add(new object[]{Properties.Resources.RoadRefIP,
                            m_lvs[page].Items[index].SubItems[4].Text});
            // The Data column width is recomputed from the current grid width, with a fixed offset
            // of 20 that is not DPI-scaled.
            dataGridElem.TableStyles[0].GridColumnStyles[1].Width = dataGridElem.Width -
                dataGridElem.TableStyles[0].GridColumnStyles[0].Width - 20;

            // The type is decided by comparing the displayed text with the resource captions. A
            // type that is neither the line caption nor the curve caption is read as a clothoid
            // from SubItems 5 to 9, so such a row needs at least ten cells.
            if (m_lvs[page].Items[index].SubItems[0].Text == Properties.Resources.RoadLine)
            {
                dataTableElement.Rows.Add(new object[]{Properties.Resources.RoadLineLength,
                                        m_lvs[page].Items[index].SubItems[5].Text});
            }
            else if (m_lvs[page].Items[index].SubItems[0].Text == Properties.Resources.RoadCurve)
            {
                dataTableElement.Rows.Add(new object[]{Properties.Resources.RoadDirect,
                                        m_lvs[page].Items[index].SubItems[5].Text});
                dataTableElement.Rows.Add(new object[]{Properties.Resources.RoadRadius,
                                        m_lvs[page].Items[index].SubItems[6].Text});
                dataTableElement.Rows.Add(new object[]{Properties.Resources.RoadCurveLength,
                                        m_lvs[page].Items[index].SubItems[7].Text});
            }
            else
            {
                dataTableElement.Rows.Add(new object[]{Properties.Resources.RoadDirect,
                                        m_lvs[page].Items[index].SubItems[5].Text});
                dataTableElement.Rows.Add(new object[]{Properties.Resources.RoadStartRadius,
                                        m_lvs[page].Items[index].SubItems[6].Text});
                dataTableElement.Rows.Add(new object[]{Properties.Resources.RoadEndRadius,
                                        m_lvs[page].Items[index].SubItems[7].Text});
                dataTableElement.Rows.Add(new object[]{Properties.Resources.RoadClothoidParameter,
                                        m_lvs[page].Items[index].SubItems[8].Text});
                dataTableElement.Rows.Add(new object[]{Properties.Resources.RoadClothoidLength,
                                        m_lvs[page].Items[index].SubItems[9].Text});
            }

            // The hidden link labels keep the start and end point names, which the link click
            // handlers search for in the prime list.
            this.linkLabel1.Text = m_lvs[page].Items[index].SubItems[2].Text;
            this.linkLabel2.Text = m_lvs[page].Items[index].SubItems[3].Text;

            return index;
        }

        /// <summary>
        /// 主線被り測点/中間被り表示
        /// </summary>
        private void SetDataTableStylePrime()
        {
            dataTablePrime = new System.Data.DataTable("TablePrime");

            SetDataTableStyle(dataGridPrime, dataTablePrime, 240, 20);
        }

        /// <summary>
        /// Shows seven rows copied from SubItems 0 to 6 of the selected row: point name, three
        /// coordinate values, tangent angle, cumulative distance and note. With no selection it
        /// returns before Clear.
        /// </summary>
        private int SetDetailItemPrimeIntermediate(int page)
        {
            int index = GetSelectIndex(page);
            if (index < 0) return index;

            System.Data.DataTable dt = dataTablePrime;
            dt.Clear();
            dt.Rows.Add(new object[]{Properties.Resources.PointName,
                            m_lvs[page].Items[index].SubItems[0].Text});
            dt.Rows.Add(new object[]{AppResources.GetLabelFirst(),
                            m_lvs[page].Items[index].SubItems[1].Text});
            dt.Rows.Add(new object[]{AppResources.GetLabelSecond(),
                            m_lvs[page].Items[index].SubItems[2].Text});
            dt.Rows.Add(new object[]{AppResources.GetLabelThird(),
                            m_lvs[page].Items[index].SubItems[3].Text});
            dt.Rows.Add(new object[]{Properties.Resources.RoadTangentAngle,
                            m_lvs[page].Items[index].SubItems[4].Text});
            dt.Rows.Add(new object[]{Properties.Resources.Cumulative,
                            m_lvs[page].Items[index].SubItems[5].Text});
            dt.Rows.Add(new object[]{Properties.Resources.Note,
                            m_lvs[page].Items[index].SubItems[6].Text});
            return index;
        }
        /// <summary>
        /// 主線被り測点/補助点一覧
        /// </summary>
        private void SetDataTableStyleBrake()
        {
            // スペースの狭さが嫌かも・・・
            dataTableBrake = new System.Data.DataTable("TableBrake");

            // The Data offset here is 10 instead of 20, so this grid's Data column is 10 scaled
            // units wider than the others.
            SetDataTableStyle(dataGridBrake, dataTableBrake, 240, 10);
        }

        private int SetDetailItemBrake(int page)
        {
            int index = GetSelectIndex(page);
            // Unlike the input, element and prime pages, this table is cleared before the index
            // check. With no selection the grid is shown empty.
            dataTableBrake.Clear();
            if (index < 0) return index;

            dataTableBrake.Rows.Add(new object[]{Properties.Resources.Cumulative,
                            m_lvs[page].Items[index].SubItems[0].Text});
            dataTableBrake.Rows.Add(new object[]{Properties.Resources.BrakeBefore,
                            m_lvs[page].Items[index].SubItems[1].Text});
            dataTableBrake.Rows.Add(new object[]{Properties.Resources.BrakeAfter,
                            m_lvs[page].Items[index].SubItems[2].Text});
            dataTableBrake.Rows.Add(new object[]{Properties.Resources.BrakeOffset,
                            m_lvs[page].Items[index].SubItems[3].Text});
            return index;
        }
        /// <summary>
        /// 接頭点一覧
        /// </summary>
        private void SetDataTableStylePlus()
        {
            // スペースの狭さが嫌かも・・・
            dataTablePlus = new System.Data.DataTable("TablePlus");

            SetDataTableStyle(dataGridPlus, dataTablePlus, 240, 20);
        }

        /// <summary>
        /// Cells are read in a different order from the prime page. Coordinates come from SubItems
        /// 2 to 4 and the tangent angle from 5, while the cumulative distance in SubItems 1 is
        /// placed after the tangent angle. Clearing before the index check leaves the grid empty
        /// when nothing is selected.
        /// </summary>
        private int SetDetailItemPlus(int page)
        {
            int index = GetSelectIndex(page);
            dataTablePlus.Clear();
            if (index < 0) return index;

            System.Data.DataTable dt = dataTablePlus;
            dt.Clear();

            dt.Rows.Add(new object[]{Properties.Resources.PointName,
                            m_lvs[page].Items[index].SubItems[0].Text});
            dt.Rows.Add(new object[]{AppResources.GetLabelFirst(),
                            m_lvs[page].Items[index].SubItems[2].Text});
            dt.Rows.Add(new object[]{AppResources.GetLabelSecond(),
                            m_lvs[page].Items[index].SubItems[3].Text});
            dt.Rows.Add(new object[]{AppResources.GetLabelThird(),
                            m_lvs[page].Items[index].SubItems[4].Text});
            dt.Rows.Add(new object[]{Properties.Resources.RoadTangentAngle,
                            m_lvs[page].Items[index].SubItems[5].Text});
            dt.Rows.Add(new object[]{Properties.Resources.Cumulative,
                            m_lvs[page].Items[index].SubItems[1].Text});
            dt.Rows.Add(new object[]{Properties.Resources.Note,
                            m_lvs[page].Items[index].SubItems[6].Text});
            return index;
        }

        /// <summary>
        /// ページ選択位置を取得
        /// </summary>
        private int GetSelectIndex(int page)
        {
            // The list view is m_lvs[m_page], and the page argument is not read. Every caller
            // shown passes m_page, or in the constructor the value just stored in it.
            // GetSelectedIndex is tried first. When it is negative, the first entry of
            // SelectedIndices is used, and with no selection at all a negative value is returned.
            int index = m_lvs[m_page].GetSelectedIndex();
            if (index < 0 && m_lvs[m_page].SelectedIndices.Count > 0)
            {
                index = m_lvs[m_page].SelectedIndices[0];
            }
            return index;
        }
        #region イベント処理

        /// <summary>
        /// ページ変更イベント
        /// </summary>
        private void Event_tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            int oldIndex;
            // oldIndex is read after the change, so it holds the newly selected tab position. The
            // constructor also calls this with null arguments.
            oldIndex = this.tabControl1.SelectedIndex;

            // Maps the tab position to a page number by adding one when IsDesignDataJob is true,
            // the reverse of the page - 1 used when the constructor selects a tab. For example,
            // tab 1 in a design-data job becomes page 2.
            m_page = m_dc.IsDesignDataJob() ? this.tabControl1.SelectedIndex + 1 : this.tabControl1.SelectedIndex;

            // タブ現在地によるボタンタグ決定			
            if (this.tabControl1.TabPages[oldIndex].Name == tabInput.Name)
            {
                //PCの設計でも座標計算のみでもボタンを表示
                this.button_New.Visible = true;
                // On the input tab all four buttons are shown, in both view mode and
                // coordinate-only mode, and the first one carries the add caption.
                this.button_Delete.Visible = true;
                this.button_Edit.Visible = true;
                this.button_Insert.Visible = true;

                this.button_New.Text = Properties.Resources.RoadInputAdd;
            }
            if (this.tabControl1.TabPages[oldIndex].Name == tabBrake.Name)
            {
                // On the brake tab, new, delete and edit are shown only when no XML path is
                // stored, and all four buttons are hidden otherwise. Insert stays hidden in both
                // cases.
                if (String.IsNullOrEmpty(this.m_dc.DBConnection.GetXmlPathFromDB()))
                {
                    this.button_New.Visible = true;
                    this.button_Delete.Visible = true;
                    this.button_Edit.Visible = true;
                    this.button_Insert.Visible = false;

                    this.button_New.Text = Properties.Resources.RoadInputAdd;
                }
                //設計でないとき(取込データの確認)はボタンを非表示
                else
                {
                    this.button_New.Visible = false;
                    this.button_Delete.Visible = false;
                    this.button_Edit.Visible = false;
                    this.button_Insert.Visible = false;
                }
            }
            if (this.tabControl1.TabPages[oldIndex].Name == tabPlus.Name)
            {
                // The plus tab shows new, delete and edit with the add caption. Insert is hidden
                // because Evnet_button_Insert_Click acts only on the input page.
                this.button_New.Visible = true;
                this.button_Delete.Visible = true;
                this.button_Edit.Visible = true;
                this.button_Insert.Visible = false;

                this.button_New.Text = Properties.Resources.RoadInputAdd;
            }
            if (this.tabControl1.TabPages[oldIndex].Name == tabElem.Name)
            {
                //2011.06.03 追加    ボタン反転
                this.button_New.Visible = true;
                // On the element tab, the first button is recaptioned as the element map and the
                // other three are hidden. Event_button_New_Click routes it to
                // Event_baseButtonElemMap_Click.
                this.button_Delete.Visible = false;
                this.button_Edit.Visible = false;
                this.button_Insert.Visible = false;

                this.button_New.Text = Properties.Resources.RoadElemMap;
            }
            if (this.tabControl1.TabPages[oldIndex].Name == tabPrime.Name)
            {
                // The prime tab is view-only, so all four action buttons are hidden.
                this.button_New.Visible = false;
                this.button_Delete.Visible = false;
                this.button_Edit.Visible = false;
                this.button_Insert.Visible = false;

            }

            // The page is refilled after the button set is chosen, so ButtonEnableSetting adjusts
            // the buttons just made visible.
            SetDetailData(m_page);
        }

        private void Event_linkLabelStartPt_Click(object sender, System.EventArgs e)
        {
            // Switches to tab position 1 in a design-data job, or 2 otherwise. When the position
            // changes, TabControl raises SelectedIndexChanged and the tab handler refills that
            // page first. m_page is then forced to 2 before the search.
            tabControl1.SelectedIndex = m_dc.IsDesignDataJob() ? 1 : 2;
            m_page = 2;

            int i;
            // A linear search finds the first row whose first cell equals the start point name.
            // When none matches, i ends at Items.Count, and that value is what
            // ScrollToSelectedItems receives.
            for (i = 0; i < m_lvs[m_page].Items.Count; i++)
            {
                if (m_lvs[m_page].Items[i].SubItems[0].Text == this.linkLabel1.Text)
                {
                    break;
                }
            }
            m_lvs[m_page].ScrollToSelectedItems(i);
            SetDetailData(m_page);
        }

        private void Evnet_linkLabelEndPt_Click(object sender, System.EventArgs e)
        {
            // Works the same way as the start-point link, but searches for the end point name held
            // in linkLabel2.
            tabControl1.SelectedIndex = m_dc.IsDesignDataJob() ? 1 : 2;
            m_page = 2;

            int i;
            for (i = 0; i < m_lvs[m_page].Items.Count; i++)
            {
                if (m_lvs[m_page].Items[i].SubItems[0].Text == this.linkLabel2.Text)
                {
                    break;
                }
            }
            m_lvs[m_page].ScrollToSelectedItems(i);
            SetDetailData(m_page);
        }

        private void Event_dataGrid_CurrentCellChanged(object sender, System.EventArgs e)
        {
            string titleName;

            // Only the Data column (1) of rows 2, 3 and 4 acts as a link. Row 2 goes to the start
            // point and row 3 to the end point, both through the link-label click handlers.
            if (this.dataGridElem.CurrentRowIndex == 2)
            {
                if (this.dataGridElem.CurrentCell.ColumnNumber == 1)
                {
                    linkLabelStartPt_Click(sender, e);

                }
            }
            if (this.dataGridElem.CurrentRowIndex == 3)
            {
                if (this.dataGridElem.CurrentCell.ColumnNumber == 1)
                {
                    linkLabelEndPt_Click(sender, e);
                }
            }
            if (this.dataGridElem.CurrentRowIndex == 4)
            {
                if (this.dataGridElem.CurrentCell.ColumnNumber == 1)
                {
                    // Row 4 holds the referenced IP name, and the prime list is searched for it.
                    // On a match, the prime tab is selected, the row is scrolled into view and the
                    // prime page is refilled directly, and the loop stops. With no match, the tab
                    // and selection stay unchanged.
                    for (int i = 0; i < m_lvs[(int)RoadPageID.Prime].Items.Count; i++)
                    {
                        titleName = this.dataTableElement.Rows[this.dataGridElem.CurrentRowIndex].ItemArray[1].ToString();
                        if (m_lvs[(int)RoadPageID.Prime].Items[i].SubItems[0].Text == titleName)
                        {
                            tabControl1.SelectedIndex = m_dc.IsDesignDataJob() ? 1 : 2;
                            m_page = 2;
                            m_lvs[m_page].ScrollToSelectedItems(i);
                            SetDetailItemPrimeIntermediate(m_page);

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 終了メニューイベント
        /// </summary>
        protected override void OnMenuItemEndClick(object sender, System.EventArgs e)
        {
            DialogResult resultFinishForm;

            resultFinishForm = UIParts.MesBox.Show(Properties.Resources.QueMes_EndViewRoad,
                     MessageBoxIcon.Question);

            // Any answer but Yes to the end question keeps the form open.
            if (resultFinishForm != DialogResult.Yes)
            {
                return;
            }
            // Without an XML path, edited centre-line data must be recalculated before closing.
            // Yes runs CalcCenterLine and clears EditFlag. No returns and leaves the form open.
            // With an XML path, the form closes without this check.
            if (String.IsNullOrEmpty(this.m_dc.DBConnection.GetXmlPathFromDB()))
            {
                if (this.m_data != null && this.m_data.EditFlag == true)
                {
                    DialogResult result = UIParts.MesBox.Show(Properties.Resources.MessageConfirmCenterLineCalc
                                                              , MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        CenterLineData.CalcCenterLine(this.m_data
                                                               , true);
                        this.m_data.EditFlag = false;
                    }
                    else
                    {
                        return;
                    }
                }
                CloseOK();
            }
            else
            {
                CloseOK();
            }
        }

        #region 表内ボタンイベント

        /// <summary>
        /// 「全体図」ボタンクリックイベント
        /// </summary>
        private void Event_baseButtonAllMap_Click(object sender, EventArgs e)
        {
            // The overall map is shown by the list form's own handler, so both screens share one
            // implementation.
            ListViewForm.Event_baseButtonAllMap_Click(sender,e);
        }

        /// <summary>
        /// 「単位図」ボタンクリックイベント
        /// </summary>
        private void Event_baseButtonElemMap_Click(object sender, EventArgs e)
        {
            // Acts only on the element page and only when a row is selected. The row index is
            // passed to the modal map form, and the using block disposes that form when the dialog
            // closes.
            if (m_page != (int)RoadPageID.Element) return;

            int index = GetSelectIndex(m_page);
            if (index < 0) return;

            using (MapRoadElementForm Form = new MapRoadElementForm(m_dc, index))
            {
                Form.ShowDialog();
            }
        }

        /// <summary>
        /// 「前へ」ボタンクリックイベント
        /// </summary>
        private void Event_baseButtonPrev_Click(object sender, EventArgs e)
        {
            // Moves the list view selection one row up through ScrollToSelectedItems and refills,
            // which also recomputes Prev/Next. At row 0, or with no selection, nothing happens.
            int index = GetSelectIndex(m_page);
            if (index > 0)
            {
                index--;
                m_lvs[m_page].ScrollToSelectedItems(index);
                SetDetailData(m_page);
            }
        }

        /// <summary>
        /// 次へ
        /// </summary>
        private void Event_baseButtonNext_Click(object sender, EventArgs e)
        {
            // Moves the selection one row down unless it is already on the last row. When
            // GetSelectIndex returned -1, the increment selects row 0.
            int index = GetSelectIndex(m_page);
            if (index < m_lvs[m_page].Items.Count - 1)
            {
                index++;
                m_lvs[m_page].ScrollToSelectedItems(index);
                SetDetailData(m_page);
            }
        }

        /// <summary>
        /// 新規　
        /// </summary>
        private void Event_button_New_Click(object sender, EventArgs e)
        {
            // The action is chosen by the selected tab's name. Every branch except the element
            // branch refreshes the current page afterwards, and the prime tab has no branch, so
            // New does nothing there.
            if (this.tabControl1.TabPages[this.tabControl1.SelectedIndex].Name == tabInput.Name)
            {
                ListViewForm.NewInput();
                SetDetailData(m_page);
                return;
            }

            if (this.tabControl1.TabPages[this.tabControl1.SelectedIndex].Name == tabElem.Name)
            {
                Event_baseButtonElemMap_Click(sender, e);
                return;
            }

            if (this.tabControl1.TabPages[this.tabControl1.SelectedIndex].Name == tabBrake.Name)
            {
                ListViewForm.NewBrake();
                SetDetailData(m_page);
                return;
            }
            //2013.02.24 接頭点計算設定
            if (this.tabControl1.TabPages[this.tabControl1.SelectedIndex].Name == tabPlus.Name)
            {
                ListViewForm.NewPlus();
                SetDetailData(m_page);
                return;
            }
        }
        /// <summary>
        /// 削除
        /// </summary>
        private void Event_button_Delete_Click(object sender, System.EventArgs e)
        {
            // Delete is forwarded only for the input, brake and plus tabs. After the list form
            // deletes, the page is refilled so the grid and buttons match the new selection.
            if (this.tabControl1.TabPages[this.tabControl1.SelectedIndex].Name == tabInput.Name)
            {
                ListViewForm.DeleteInputData();
                SetDetailData(m_page);
                return;
            }

            if (this.tabControl1.TabPages[this.tabControl1.SelectedIndex].Name == tabBrake.Name)
            {
                ListViewForm.DeleteBrakePoint();
                SetDetailData(m_page);
                return;
            }

            //2011.02.26 接頭点の設定
            if (this.tabControl1.TabPages[this.tabControl1.SelectedIndex].Name == tabPlus.Name)
            {
                ListViewForm.DeletePlusPoint(true);
                SetDetailData(m_page);
                return;
            }
        }

        /// <summary>
        /// 変更
        /// </summary>
        private void Event_button_Edit_Click(object sender, System.EventArgs e)
        {
            // Edit is forwarded only for the input, brake and plus tabs, matching the tabs where
            // the edit button is shown.
            if (this.tabControl1.TabPages[this.tabControl1.SelectedIndex].Name == tabInput.Name)
            {
                ListViewForm.InputEdit();
                SetDetailData(m_page);
                return;
            }

            if (this.tabControl1.TabPages[this.tabControl1.SelectedIndex].Name == tabBrake.Name)
            {
                ListViewForm.EditBrake();
                SetDetailData(m_page);
                return;
            }
            //2011.02.27　接頭点の追加
            if (this.tabControl1.TabPages[this.tabControl1.SelectedIndex].Name == tabPlus.Name)
            {
                ListViewForm.EditPlus();
                SetDetailData(m_page);
                return;
            }

        }

        /// <summary>
        /// 挿入
        /// </summary>
        private void Evnet_button_Insert_Click(object sender, System.EventArgs e)
        {
            // Insert is chosen by m_page rather than by tab name, and only the input page forwards
            // it to the list form's insert handler.
            if (m_page == (int)RoadPageID.Input)
            {
                ListViewForm.Event_buttonInsert_Click(sender, e);
                SetDetailData(m_page);
            }
        }

        #endregion
        #endregion

        /// <summary>
        /// Sets the action buttons' enabled state from the selection on m_page, and always enables
        /// OK. On the input page, no selection disables insert, edit and delete, row 0 (the start
        /// point) allows edit only, and any later row enables all three. Brake and plus enable
        /// delete and edit exactly when a row is selected. On other pages the action buttons keep
        /// their state.
        /// </summary>
        void ButtonEnableSetting()
        {
            int index = GetSelectIndex(m_page);
            ButtonOK.Enabled = true;
            // 入力項目一覧
            if (m_page == (int)RoadPageID.Input)
            {
                if (index < 0)
                {
                    button_Insert.Enabled = false;
                    button_Edit.Enabled = false;
                    button_Delete.Enabled = false;
                }
                else if (index == 0)
                {
                    // BP
                    button_Insert.Enabled = false;
                    button_Edit.Enabled = true;
                    button_Delete.Enabled = false;
                }
                else
                {
                    button_Insert.Enabled = true;
                    button_Edit.Enabled = true;
                    button_Delete.Enabled = true;
                }
            }

            // 補助点一覧
            if (m_page == (int)RoadPageID.Brake)
            {
                switch (index < 0)
                {
                    case true:
                        button_Delete.Enabled = false;
                        button_Edit.Enabled = false;
                        break;
                    default:
                        button_Delete.Enabled = true;
                        button_Edit.Enabled = true;
                        break;
                }
            }

            // 接頭点一覧
            if (m_page == (int)RoadPageID.Plus)
            {
                switch (index < 0)
                {
                    case true:
                        button_Delete.Enabled = false;
                        button_Edit.Enabled = false;
                        break;
                    default:
                        button_Delete.Enabled = true;
                        button_Edit.Enabled = true;
                        break;
                }
            }
        }
        #endregion

        #region デザイナーで生成されたイベントハンドラ

        /// <summary>
        /// These designer handlers only forward to the Event_ methods, so behaviour changes belong
        /// in those methods.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Event_tabControl_SelectedIndexChanged(sender, e);
        }

        private void dataGrid1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }

        private void linkLabelStartPt_Click(object sender, System.EventArgs e)
        {
            Event_linkLabelStartPt_Click(sender, e);
        }

        private void linkLabelEndPt_Click(object sender, System.EventArgs e)
        {
            Evnet_linkLabelEndPt_Click(sender, e);
        }

        private void dataGrid1_CurrentCellChanged(object sender, System.EventArgs e)
        {
            Event_dataGrid_CurrentCellChanged(sender, e);
        }
        //2011.02.26 追加

        private void baseButtonAllMap_Click(object sender, System.EventArgs e)
        {
            Event_baseButtonAllMap_Click(sender, e);
        }

        //2011.02.27 追加
        private void baseButtonList_Click(object sender, System.EventArgs e)
        {
            // The OK button, typed as List, closes this form to return to the list screen.
            this.Close();
        }

        private void ViewDetailRoadForm_ButtonCancelClick(object sender, System.EventArgs e)
        {
            // The cancel button, typed as Prev, also just closes this form.
            this.Close();
        }

        private void baseButtonNext_Click(object sender, System.EventArgs e)
        {
            Event_baseButtonNext_Click(sender, e);
        }

        private void baseButtonPrev_Click(object sender, System.EventArgs e)
        {
            Event_baseButtonPrev_Click(sender, e);
        }

        private void button_New_Click(object sender, System.EventArgs e)
        {
            Event_button_New_Click(sender, e);
        }

        private void button_Delete_Click(object sender, System.EventArgs e)
        {
            Event_button_Delete_Click(sender, e);
        }

        private void button_Edit_Click(object sender, System.EventArgs e)
        {
            Event_button_Edit_Click(sender, e);
        }

        private void button_Insert_Click(object sender, System.EventArgs e)
        {
            Evnet_button_Insert_Click(sender, e);
        }

        /// <summary>
        /// ボタンのインスタンスを設定する
        /// </summary>
        private void SetButtonInstance()
        {
            // Maps the base form's numbered buttons to actions: first is new, second delete, third
            // edit and fourth insert. This matches the Click handlers wired in
            // InitializeComponent.
            this.button_Insert = base.button_Fourth;
            this.button_Edit = base.button_Third;
            this.button_Delete = base.button_Second;
            this.button_New = base.button_First;
        }

        /// <summary>
        /// リソースを解放します。
        /// </summary> 
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose. The base form then
            // releases its own resources.
            if (disposing)
            {
                // マネージリソースを適正な状態で解放します。
                if (components != null)
                    components.Dispose();
            }
            // アンマネージリソースの処理を行う場合は、
            // base.Dispose(disposing) の前に処理を記述します。
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナサポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更するべきではありません。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(ViewDetailRoadForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabInput = new System.Windows.Forms.TabPage();
            this.dataGridInput = new System.Windows.Forms.DataGrid();
            this.tabElem = new System.Windows.Forms.TabPage();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.dataGridElem = new System.Windows.Forms.DataGrid();
            this.tabPrime = new System.Windows.Forms.TabPage();
            this.dataGridPrime = new System.Windows.Forms.DataGrid();
            this.tabBrake = new System.Windows.Forms.TabPage();
            this.dataGridBrake = new System.Windows.Forms.DataGrid();
            this.tabPlus = new System.Windows.Forms.TabPage();
            this.dataGridPlus = new System.Windows.Forms.DataGrid();
            this.labelRoadName1 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.baseButtonAllMap1 = new ObveDex.Mobile.UIParts.BaseButton();
            this.baseButtonNext = new ObveDex.Mobile.UIParts.BaseButton();
            this.baseButtonPrev = new ObveDex.Mobile.UIParts.BaseButton();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridInput)).BeginInit();
            this.tabElem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridElem)).BeginInit();
            this.tabPrime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridPrime)).BeginInit();
            this.tabBrake.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridBrake)).BeginInit();
            this.tabPlus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridPlus)).BeginInit();
            this.SuspendLayout();
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            this.button_First.Click += new System.EventHandler(this.button_New_Click);
            // 
            // button_Second
            // 
            resources.ApplyResources(this.button_Second, "button_Second");
            this.button_Second.Click += new System.EventHandler(this.button_Delete_Click);
            // 
            // button_Third
            // 
            resources.ApplyResources(this.button_Third, "button_Third");
            this.button_Third.Click += new System.EventHandler(this.button_Edit_Click);
            // 
            // button_Fourth
            // 
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            this.button_Fourth.Click += new System.EventHandler(this.button_Insert_Click);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.baseButtonAllMap1);
            this.panel_Top.Controls.Add(this.tabControl1);
            this.panel_Top.Controls.Add(this.baseButtonNext);
            this.panel_Top.Controls.Add(this.baseButtonPrev);
            this.panel_Top.Controls.Add(this.labelRoadName1);
            this.panel_Top.Controls.Add(this.label1);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabInput);
            this.tabControl1.Controls.Add(this.tabElem);
            this.tabControl1.Controls.Add(this.tabPrime);
            this.tabControl1.Controls.Add(this.tabBrake);
            this.tabControl1.Controls.Add(this.tabPlus);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabInput
            // 
            this.tabInput.Controls.Add(this.dataGridInput);
            resources.ApplyResources(this.tabInput, "tabInput");
            this.tabInput.Name = "tabInput";
            // 
            // dataGridInput
            // 
            this.dataGridInput.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridInput.ColumnHeadersVisible = false;
            this.dataGridInput.DataMember = "";
            resources.ApplyResources(this.dataGridInput, "dataGridInput");
            this.dataGridInput.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridInput.Name = "dataGridInput";
            this.dataGridInput.RowHeadersVisible = false;
            this.dataGridInput.SelectionBackColor = System.Drawing.SystemColors.Window;
            this.dataGridInput.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // tabElem
            // 
            this.tabElem.Controls.Add(this.linkLabel2);
            this.tabElem.Controls.Add(this.linkLabel1);
            this.tabElem.Controls.Add(this.dataGridElem);
            resources.ApplyResources(this.tabElem, "tabElem");
            this.tabElem.Name = "tabElem";
            // 
            // linkLabel2
            // 
            resources.ApplyResources(this.linkLabel2, "linkLabel2");
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Click += new System.EventHandler(this.linkLabelEndPt_Click);
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Click += new System.EventHandler(this.linkLabelStartPt_Click);
            // 
            // dataGridElem
            // 
            this.dataGridElem.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridElem.ColumnHeadersVisible = false;
            this.dataGridElem.DataMember = "";
            resources.ApplyResources(this.dataGridElem, "dataGridElem");
            this.dataGridElem.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridElem.Name = "dataGridElem";
            this.dataGridElem.RowHeadersVisible = false;
            this.dataGridElem.SelectionBackColor = System.Drawing.SystemColors.Window;
            this.dataGridElem.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dataGridElem.CurrentCellChanged += new System.EventHandler(this.dataGrid1_CurrentCellChanged);
            this.dataGridElem.Paint += new System.Windows.Forms.PaintEventHandler(this.dataGrid1_Paint);
            // 
            // tabPrime
            // 
            this.tabPrime.Controls.Add(this.dataGridPrime);
            resources.ApplyResources(this.tabPrime, "tabPrime");
            this.tabPrime.Name = "tabPrime";
            // 
            // dataGridPrime
            // 
            this.dataGridPrime.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridPrime.ColumnHeadersVisible = false;
            this.dataGridPrime.DataMember = "";
            resources.ApplyResources(this.dataGridPrime, "dataGridPrime");
            this.dataGridPrime.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridPrime.Name = "dataGridPrime";
            this.dataGridPrime.RowHeadersVisible = false;
            this.dataGridPrime.SelectionBackColor = System.Drawing.SystemColors.Window;
            this.dataGridPrime.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // tabBrake
            // 
            this.tabBrake.Controls.Add(this.dataGridBrake);
            resources.ApplyResources(this.tabBrake, "tabBrake");
            this.tabBrake.Name = "tabBrake";
            // 
            // dataGridBrake
            // 
            this.dataGridBrake.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridBrake.ColumnHeadersVisible = false;
            this.dataGridBrake.DataMember = "";
            resources.ApplyResources(this.dataGridBrake, "dataGridBrake");
            this.dataGridBrake.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridBrake.Name = "dataGridBrake";
            this.dataGridBrake.RowHeadersVisible = false;
            this.dataGridBrake.SelectionBackColor = System.Drawing.SystemColors.Window;
            this.dataGridBrake.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // tabPlus
            // 
            this.tabPlus.Controls.Add(this.dataGridPlus);
            resources.ApplyResources(this.tabPlus, "tabPlus");
            this.tabPlus.Name = "tabPlus";
            // 
            // dataGridPlus
            // 
            this.dataGridPlus.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridPlus.ColumnHeadersVisible = false;
            this.dataGridPlus.DataMember = "";
            this.dataGridPlus.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.dataGridPlus, "dataGridPlus");
            this.dataGridPlus.Name = "dataGridPlus";
            this.dataGridPlus.RowHeadersVisible = false;
            this.dataGridPlus.SelectionBackColor = System.Drawing.SystemColors.Window;
            this.dataGridPlus.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // labelRoadName1
            // 
            resources.ApplyResources(this.labelRoadName1, "labelRoadName1");
            this.labelRoadName1.Name = "labelRoadName1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // baseButtonAllMap1
            // 
            resources.ApplyResources(this.baseButtonAllMap1, "baseButtonAllMap1");
            this.baseButtonAllMap1.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            this.baseButtonAllMap1.Name = "baseButtonAllMap1";
            this.baseButtonAllMap1.Click += new System.EventHandler(this.baseButtonAllMap_Click);
            // 
            // baseButtonNext
            // 
            resources.ApplyResources(this.baseButtonNext, "baseButtonNext");
            this.baseButtonNext.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            this.baseButtonNext.Name = "baseButtonNext";
            this.baseButtonNext.Click += new System.EventHandler(this.baseButtonNext_Click);
            // 
            // baseButtonPrev
            // 
            resources.ApplyResources(this.baseButtonPrev, "baseButtonPrev");
            this.baseButtonPrev.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            this.baseButtonPrev.Name = "baseButtonPrev";
            this.baseButtonPrev.Click += new System.EventHandler(this.baseButtonPrev_Click);
            // 
            // ViewDetailRoadForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Prev;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.List;
            this.HelpContents = "design_center";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
            this.MenuItemEndString = "中心線データを終了";
            this.MenuItemEndVisible = true;
            this.Name = "ViewDetailRoadForm";
            this.ButtonOKClick += new System.EventHandler(this.baseButtonList_Click);
            this.ButtonCancelClick += new System.EventHandler(this.ViewDetailRoadForm_ButtonCancelClick);
            this.ButtonUpClick += new System.EventHandler(this.baseButtonPrev_Click);
            this.ButtonDownClick += new System.EventHandler(this.baseButtonNext_Click);
            this.ButtonLeftClick += new System.EventHandler(this.baseButtonPrev_Click);
            this.ButtonRightClick += new System.EventHandler(this.baseButtonNext_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabInput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridInput)).EndInit();
            this.tabElem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridElem)).EndInit();
            this.tabPrime.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridPrime)).EndInit();
            this.tabBrake.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridBrake)).EndInit();
            this.tabPlus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridPlus)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// These are the designer-created controls. Before the constructor removes any pages,
        /// tabControl1 holds the Input, Element, Prime, Brake and Plus pages in that order.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabElem;
        private System.Windows.Forms.TabPage tabPrime;
        private System.Windows.Forms.Label label1;
        private BaseButton baseButtonAllMap1;
        private System.Windows.Forms.DataGrid dataGridElem;
        private System.Windows.Forms.Label labelRoadName1;
        private System.Windows.Forms.DataGrid dataGridPrime;
        private System.Windows.Forms.TabPage tabBrake;
        private System.Windows.Forms.DataGrid dataGridBrake;
        private System.Windows.Forms.TabPage tabInput;
        private System.Windows.Forms.DataGrid dataGridInput;
        private BaseButton baseButtonPrev;
        private BaseButton baseButtonNext;
        private System.Windows.Forms.LinkLabel linkLabel2;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.TabPage tabPlus;
        private System.Windows.Forms.DataGrid dataGridPlus;

    }
}
