/*
 * Shows one cross-section in the CAD view and pops up details for a tapped point or segment.
 * SetupData rebuilds a dedicated "section" layer from the section's composed points: it copies
 * them into m_cpList, draws the profile segments, the points and optional icons, then vertical
 * reference lines sized from the height and offset extents that DrawXSection records. Selecting an
 * entity fills the two-column popup panel, with titles on the left and values on the right. Point
 * details appear at once and segment details after a timer tick, while mouse-up, focus events and
 * later ticks hide the panel again. A separate label shows the section name, and a tap that both
 * starts and ends on it opens a timed message box with the full name.
 */
#define DEBUG

using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 横断図表示用
    /// SXF用を拡張したものです
    /// </summary>
    public partial class XSectionCadControl : BaseCadControl
    {
        #region 定数
        /// <summary>
        /// Name of the one layer that holds everything this control draws; LayerName_XSection
        /// exposes it read-only.
        /// </summary>
        private const string Const_SectionLayerName = "section";
        #endregion
        #region -- Member definitions --

        /// <summary>
        /// Records which popup is pending or showing; unknown means none, and SetInfoVisible(false)
        /// always resets to it.
        /// </summary>
        private enum InfoType
        {
            unknown,
            PointType,
            LineType
        }

        private XSection m_XSection;
        private CadLayer m_LayerSection;

        /// <summary>
        /// Extents of the profile, filled by DrawXSection and then widened in place by
        /// DrawCenterLine; the infinities make any first Math.Max/Math.Min comparison replace them.
        /// </summary>
        private double m_MaxHeight = double.NegativeInfinity;
        private double m_MinHeight = double.PositiveInfinity;
        private double m_MaxWidth = double.NegativeInfinity;
        private double m_MinWidth = double.PositiveInfinity;

        /// <summary>
        /// Copy of the current section's composed points; a selected line's DataHandle is used as
        /// an index into this list.
        /// </summary>
        private List<ComposedPoint> m_cpList = new List<ComposedPoint>();
        /// <summary>
        /// When false, OnSelectEntity only hides the panel and shows nothing new.
        /// </summary>
        private bool m_infoVisible;
        /// <summary>
        /// Delay, in timer milliseconds, that mouse-up waits before the popup is hidden; it is not
        /// used for the segment popup, which uses 500.
        /// </summary>
        private int m_InfoInterval = 1000;
        public int InfoInterval { get { return m_InfoInterval; } set { m_InfoInterval = value; } }
        public bool InfoVisible { get { return m_infoVisible; } set { m_infoVisible = value; } }

        /// <summary>
        /// Unscaled panel position and size for segment details; SetLabelTextXSection passes them
        /// through ChangeSizeX/ChangeSizeY before applying them.
        /// </summary>
        private Point m_InfoLineLocation = new Point(60, 0);
        private Size m_InfoLintSize = new Size(118, 78);
        public Point InfoLineLocation { get { return m_InfoLineLocation; } set { m_InfoLineLocation = value; } }
        public Size InfoLineSize { get { return m_InfoLintSize; } set { m_InfoLintSize = value; } }

        /// <summary>
        /// Unscaled panel position and size for point details, scaled the same way in
        /// SetLabelTextPoint.
        /// </summary>
        private Point m_InfoPointLoacion = new Point(50, 0);
        private Size m_InfoPointSize = new Size(160, 85);
        public Point InfoPointLocation { get { return m_InfoPointLoacion; } set { m_InfoPointLoacion = value; } }
        public Size InfoPointSize { get { return m_InfoPointSize; } set { m_InfoPointSize = value; } }

        private bool m_changeColor = true;
        //背景色を変えるかどうか        
        public bool ChangeControlSectColor { get { return m_changeColor; } set { m_changeColor = value; } }

        #endregion

        #region -- Constructor and Destructor --
        /// <summary>
        /// Constructor
        /// </summary>
        public XSectionCadControl()
            : base()
        {
            InitializeComponent();

            // The designer does not set the timer's Enabled flag or the panel's visibility, so
            // both are fixed here to start with no popup and no pending tick.
            this.timer.Enabled = false;
            this.panel_Info.Visible = false;
            m_changeColor = true;

            MenuItemAzimuth = false;
            MenuItemNameType = false;
            // Places the name label at (62, 82) in control coordinates; IsInside(e) tests taps
            // against this same rectangle.
            LabelXSectionLocation = new Point(62, 82);
        }

        /// <summary>
        /// Dispose resource
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region XSectionラベル
        /// <summary>
        /// XSectionラベルを描画するか
        /// ラベル創横制御に使用する
        /// </summary>
        private bool m_LabelXSectionVisible = true;
        /// <summary>
        /// Returns the constant layer name, so callers can address the section layer without
        /// knowing the string.
        /// </summary>
        public string LayerName_XSection
        { get { return Const_SectionLayerName; } }
        private string m_XSectionName = string.Empty;
        /// <summary>
        /// XSectionラベル
        /// </summary>
        public Label Label_XSection
        {
            get { return this.label_XSection; }
        }

        /// <summary>
        /// XsectionLabelのポイント
        /// 編集用
        /// </summary>
        public Point LabelXSectionLocation
        {
            get { return this.label_XSection.Location; }
            set { this.label_XSection.Location = value; }
        }
        /// <summary>
        /// XSectionラベルを表示するかどうか
        /// ラベル創横制御に使用する
        /// </summary>
        public bool LabelXSectionVisible
        {
            get { return m_LabelXSectionVisible; }
            set
            {
                m_LabelXSectionVisible = value;
                // IsInside(e) returns false while the label is hidden, so hiding it also turns off
                // the tap-to-show-name message.
                this.label_XSection.Visible = value;
            }
        }
        /// <summary>
        /// 表題を設定する
        /// </summary>
        /// <param name="input"></param>
        public void SetLabelXSectionText(string input)
        {
            // The full text is kept for the tap message box, while the label itself shows
            // LabelTool.ConvertTextEnd's version of it.
            m_XSectionName = input;
            Form parentForm = Win32API.FindForm(this.label_XSection);
            LabelTool tool = new LabelTool(parentForm, this.label_XSection);

            this.label_XSection.Text = tool.ConvertTextEnd(input);
        }
        #endregion

        #region タイマー関係

        /// <summary>
        /// ポップアップ表示領域
        /// </summary>
        /// <param name="textTitle"></param>
        /// <param name="textInfo"></param>
        /// <param name="sizeTitle"></param>
        /// <param name="sizeInfo"></param>
        /// <param name="location"></param>
        public void SetPopupInfo(string textTitle, string textInfo, Size sizeTitle, Size sizeInfo, Point location)
        {
            this.label_Title.Text = textTitle;
            this.label_Info.Text = textInfo;

            //サイズの調整
            this.label_Title.Size = sizeTitle;
            this.label_Info.Size = sizeInfo;
            // The panel gets the combined width of both labels and the title's height; if this
            // changes its size, panel_Info_Resize then re-lays out both labels.
            this.panel_Info.Size = new Size(
                sizeTitle.Width + sizeInfo.Width, sizeTitle.Height);

            this.panel_Info.Location = location;
        }

        /// <summary>
        /// 線分情報のポップアップ表示タイマーを開始する
        /// </summary>
        public void StartPopupTimer()
        {
            // Marking the type as LineType makes the next timer_Tick show the panel, using
            // whatever interval the timer last had.
            m_InfoType = InfoType.LineType;
            this.timer.Enabled = true;
        }

        /// <summary>
        /// FormがClosedなったらDisableする
        /// </summary>
        /// <param name="e"></param>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            try
            {
                base.OnHandleDestroyed(e);
                // Stops pending ticks once the window handle is gone, so timer_Tick no longer runs
                // against a control that is being torn down.
                if (this.timer != null)
                {
                    timer.Enabled = false;
                }
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        private InfoType m_InfoType;

        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // A tick shows the panel only for a pending segment popup that is still hidden;
                // every other tick hides it. SetInfoVisible also disables the timer, so each
                // arming gives one tick.
                if (m_InfoType == InfoType.LineType && this.panel_Info.Visible == false)
                {
                    //線分間の情報を表示する
                    SetInfoVisible(true);
                    return;
                }
                SetInfoVisible(false);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void panel_Info_Resize(object sender, EventArgs e)
        {
            try
            {
                // Title label is pinned at the top-left at full panel height, keeping its own
                // width; the info label starts right after it and is given the full panel width
                // and height.
                this.label_Title.Location = new Point(0, 0);
                this.label_Title.Size = new Size(
                    this.label_Title.Width, this.panel_Info.Height);

                this.label_Info.Location = new Point(this.label_Title.Width, 0);
                this.label_Info.Size = new Size(
                    this.panel_Info.Width, this.panel_Info.Height);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion



        /// <summary>
        /// 情報を描画するかを設定する
        /// </summary>
        /// <param name="enable"></param>
        public void SetInfoVisible(bool enable)
        {
            // Disabling the timer first cancels any pending show or hide, so a call here always
            // wins over an earlier StartPopupTimer or mouse-up.
            this.timer.Enabled = false;
            this.panel_Info.Visible = enable;
            // Brought to the front each time so the panel stays above the name label, which is
            // also a child of this control.
            this.panel_Info.BringToFront();
            if (!enable)
            {
                // Clearing the type only when hiding means a later mouse-up or tick no longer
                // treats the panel as a pending segment popup.
                m_InfoType = InfoType.unknown;
            }
        }

        /// <summary>
        /// XSectionの線分情報を取得する。
        /// </summary>
        /// <param name="composedPointBase"></param>
        /// <param name="composedPoint"></param>
        /// <returns></returns>
        public static XSectionLineInfo CalcXSectionLineInfo(
            ComposedPoint composedPointBase, ComposedPoint composedPoint)
        {
            // Thin static pass-through, so callers of this control can get segment data without a
            // drawn section.
            return XSectionLineInfo.CalcXSectionLineInfo(composedPointBase, composedPoint);
        }

        /// <summary>
        /// 化粧点を描画用の座標に変換する
        /// </summary>
        /// <returns></returns>
        public Coordinate ConvertCoordinate(ComposedPoint pnt)
        {
            // A null point yields a default Coordinate instead of an exception.
            if (pnt == null) return new Coordinate();

            // Same mapping as drawing: height first, then CLLength times CLLengthDirection.
            // CLLengthDirection reads m_XSection, so SetupData must have stored a section before
            // this is called.
            return new Coordinate((double)pnt.Height, (double)(CLLengthDirection * (pnt.CLLength)));
        }

        private void xSectionCadControl_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Mouse-down only records whether the press started on the name label; the message
                // box can open only on the matching mouse-up.
                ShowXSectionMessage(e, true);
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        private void xSectionCadControl_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // If a segment popup is armed but not yet visible, releasing cancels it; otherwise
                // the timer is re-armed with InfoInterval and its tick hides whatever popup is
                // showing. With the default 1000, a point popup stays for one interval after
                // release.
                if (m_InfoType == InfoType.LineType && !this.panel_Info.Visible) SetInfoVisible(false);
                else
                {
                    timer.Interval = InfoInterval;
                    this.timer.Enabled = true;
                }
                ShowXSectionMessage(e, false);
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }
        #region メッセージ表示

        /// <summary>
        /// Set by a press on the name label and cleared by a press or release elsewhere, so only a
        /// press and release both inside the label count as a tap.
        /// </summary>
        private bool m_TapedFlag = false;
        private void ShowXSectionMessage(MouseEventArgs e, bool mode)
        {
            if (IsInside(e, mode))
            {
                // The message box is shown modally, passing the full stored name, the
                // XSectionTitle resource and 1500 to MesBoxTimerForm.
                var frm = new MesBoxTimerForm(m_XSectionName, Resources.XSectionTitle,
                    1500, MessageBoxIcon.None);
                frm.ShowDialog();
            }
        }

        private bool IsInside(MouseEventArgs e, bool mode)
        {
            // Press inside sets the flag. Release inside with the flag set reports a tap unless
            // OperationMode is SetPoint or EndOrConv; in those two modes, or without the flag, the
            // flag is cleared and no tap is reported.
            if (IsInside(e))
            {
                if (mode)
                {
                    m_TapedFlag = mode;
                }
                else
                {
                    if (m_TapedFlag)
                    {
                        switch (OperationMode)
                        {
                            case OpeMode.OpeMode_SetPoint:
                            case OpeMode.OpeMode_EndOrConv:
                                break;
                            default:
                                return true;
                        }
                    }

                    m_TapedFlag = false;
                }
            }
            else
            {
                m_TapedFlag = false;
            }
            return false;
        }

        private bool IsInside(MouseEventArgs e)
        {
            // Hit test on the label's rectangle in this control's coordinates with inclusive
            // edges: a label at (62, 82) that is 100 wide and 20 high accepts X from 62 to 162 and
            // Y from 82 to 102.
            if (this.label_XSection.Visible == false) return false;

            int X = e.X;
            int Y = e.Y;
            int left = this.label_XSection.Location.X;
            int top = this.label_XSection.Location.Y;
            int width = this.label_XSection.Size.Width;
            int height = this.label_XSection.Size.Height;
            if ((left <= X) && (X <= left + width) && (top <= Y) && (Y <= top + height)) return true;
            return false;
        }
        #endregion

        /// <summary>
        /// ForcusLostしたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xSectionCadControl_LostFocus(object sender, EventArgs e)
        {
            // Wired to Validated, GotFocus and LostFocus, so any of these hides the panel, stops
            // the timer and clears the popup type.
            try
            {
                SetInfoVisible(false);
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        #region セットアップ関係

        /// <summary>
        /// Xセクションのセットアップ処理
        /// </summary>
        /// <param name="xSec"></param>
        public void SetupData(XSection xSec)
        {
            // Draws without icons and with color index 1 for control sections, per the
            // three-argument overload.
            SetupData(xSec, false, false);
        }

        /// <summary>
        /// Xセクションのセットアップ処理
        /// </summary>
        /// <param name="xSec"></param>
        /// <param name="iconDisp"></param>
        /// <param name="black"></param>
        public void SetupData(XSection xSec, bool iconDisp, bool black)
        {
            // The layer is removed and recreated before the input checks, so a null or empty
            // section still clears the old drawing; m_XSection and m_cpList then keep the previous
            // section's data.
            DeleteLayer_Section();
            CreateLayer_Section();
            if (xSec == null) return;
            if (xSec.ComposedPoints == null) return;
            if (xSec.ComposedPoints.Count == 0) return;
            m_XSection = xSec;

            m_cpList.Clear();
            for (int i = 0; i < m_XSection.ComposedPoints.Count; i++) m_cpList.Add(m_XSection.ComposedPoints[i]);

            // Order matters: DrawXSection computes the extents that DrawCenterLine reads, and
            // AdjustPointSize and ZoomExtent run only after every entity is on the layer.
            DrawXSection(black);
            DrawComposedPoint(iconDisp);
            DrawCenterLine();
            AdjustPointSize();
            ZoomExtent();
        }

        /// <summary>
        /// レイヤーを作成する
        /// </summary>
        private void CreateLayer_Section()
        {
            // Only creates a layer when none is held; since DeleteLayer_Section sets the field to
            // null first, SetupData always gets a fresh one.
            if (m_LayerSection == null)
            {
                m_LayerSection = CreateCadLayer(Const_SectionLayerName, true);
                AddLayer(m_LayerSection);
            }
        }
        /// <summary>
        /// レイヤーを削除する
        /// </summary>
        private void DeleteLayer_Section()
        {
            if (m_LayerSection != null)
            {
                // Deletes by name and drops the reference, so CreateLayer_Section knows to build a
                // new layer.
                DeleteLayer(m_LayerSection.Name);
                m_LayerSection = null;
            }
        }

        /// <summary>
        /// XSectionの描画
        /// </summary>
        /// <param name="black">黒で描画するか</param>
        private void DrawXSection(bool black)
        {
            // Extents are reset and then seeded from the first point, so a section with a single
            // point keeps just that point's height and offset, as the pair loop below does not
            // run.
            m_MaxHeight = double.NegativeInfinity;
            m_MinHeight = double.PositiveInfinity;
            m_MaxWidth = double.NegativeInfinity;
            m_MinWidth = double.PositiveInfinity;

            if (m_cpList.Count > 0)
            {
                m_MinHeight = m_MaxHeight = m_cpList[0].Height;
                m_MaxWidth = m_MinWidth = m_cpList[0].CLLength;
            }

            int i;
            for (i = 0; i < m_cpList.Count - 1; i++)
            {
                ComposedPoint comPntBase = m_cpList[i];
                Distance baseHeight = comPntBase.Height;
                // An empty height is drawn at zero so a missing value does not break the segment;
                // the same substitution is used for points and icons.
                if (baseHeight == Distance.DataEmpty) baseHeight = (Distance)0;
                Coordinate pntBase = new Coordinate(baseHeight, CLLengthDirection * comPntBase.CLLength);

                ComposedPoint comPntNext = m_cpList[i + 1];
                Distance nextHeight = comPntNext.Height;
                if (nextHeight == Distance.DataEmpty) nextHeight = (Distance)0d;
                Coordinate pntNext = new Coordinate(nextHeight, CLLengthDirection * comPntNext.CLLength);

                int color;
                // Segments of a control section use color index 1 unless black is requested; all
                // other sections use index 0.
                if (m_XSection.ControlSect)
                {
                    color = black ? 0 : 1;
                }
                else
                {
                    color = 0;
                }

                // The segment index i is passed with the line; SetLabelTextXSection later treats a
                // line's DataHandle as the index of its first point in m_cpList.
                if (IsDrawXSection(i))
                {
                    DrawStraightLine(pntBase, pntNext, i, color, m_LayerSection);
                }

                m_MaxHeight = Math.Max(m_MaxHeight, comPntBase.Height);
                m_MinHeight = Math.Min(m_MinHeight, comPntBase.Height);
                m_MaxWidth = Math.Max(m_MaxWidth, comPntBase.CLLength);
                m_MinWidth = Math.Min(m_MinWidth, comPntBase.CLLength);
                // Each pass adds only the base point to the extents, so the last pair also adds
                // its next point; with points 0..n-1, point n-1 is covered only here.
                if (i == m_cpList.Count - 2)
                {
                    m_MaxHeight = Math.Max(m_MaxHeight, comPntNext.Height);
                    m_MinHeight = Math.Min(m_MinHeight, comPntNext.Height);
                    m_MaxWidth = Math.Max(m_MaxWidth, comPntNext.CLLength);
                    m_MinWidth = Math.Min(m_MinWidth, comPntNext.CLLength);
                }
            }
        }

        private bool IsDrawXSection(int i)
        {
            // A segment is skipped only when the offset decreases across two different build
            // forms, e.g. CLLength 5 then 3 with different BuildFormID; the same pair within one
            // build form, or any increasing pair, is drawn.
            if (m_cpList[i].CLLength > m_cpList[i + 1].CLLength)
            {
                if (m_cpList[i].ComposedPnt.BuildFormID != m_cpList[i + 1].ComposedPnt.BuildFormID)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 化粧点の描画 
        /// </summary>
        /// <param name="iconDisp">アイコン表示</param>
        private void DrawComposedPoint(bool iconDisp)
        {
            // 化粧点Point取得
            for (int i = 0; i < m_XSection.ComposedPoints.Count; i++)  // 化粧点数ループ
            {
                // Iterates the section's own list, which holds the same points in the same order
                // as m_cpList, so index i matches in both. SetLabelTextPoint later matches a
                // selected point's Name against Code.
                ComposedPoint pt = m_XSection.ComposedPoints[i];
                Distance ptHeight = pt.Height;
                if (ptHeight == Distance.DataEmpty) ptHeight = (Distance)0d;

                Coordinate coord = new Coordinate(ptHeight, CLLengthDirection * pt.CLLength);
                DrawPoint(coord, pt.Code, i, m_LayerSection);

                if (iconDisp)
                {
                    DrawIcon(pt);
                }
            }
        }

        /// <summary>
        /// - : 右岸 + : 左岸 を (0,0)とした時,CLLengthの幅の係数を算出する
        /// </summary>
        public Distance CLLengthDirection
        {
            get
            {
                // River and PaviorRiver sections use -1, every other structure type +1; the factor
                // multiplies each CLLength before drawing, mirroring river sections horizontally.
                if (IsStructureTypeRiver) return (Distance)(-1.0);
                else return (Distance)(1.0);
            }
        }

        /// <summary>
        /// StructureTypeが河川かどうか
        /// </summary>
        private bool IsStructureTypeRiver
        {
            get
            {
                if (m_XSection.StructureType == StructureType.River ||
                m_XSection.StructureType == StructureType.PaviorRiver)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        private void DrawIcon(ComposedPoint pt)
        {
            Icon icon = null;
            // MeasuredFormCtrl is checked first, so a point with both flags gets the design-height
            // icon; a point with neither gets no icon.
            if (pt.MeasuredFormCtrl)
            {
                icon = AppResources.LoadIcon(IconType.HEIGHT_DESIGN);  // 高さ(設計点)アイコン取得
            }
            else if (pt.Control)
            {
                icon = AppResources.LoadIcon(IconType.HEIGHT_SURVEY);  // 高さ(測量点)アイコン取得
            }

            if (icon != null)
            {
                // This icon position applies CLLengthDirection and replaces an empty height, so it
                // matches the point drawn in DrawComposedPoint.
                Distance ptHeight = pt.Height;
                if (ptHeight == Distance.DataEmpty) ptHeight = (Distance)0d;
                Coordinate coord = new Coordinate(ptHeight, CLLengthDirection * pt.CLLength);
                DrawIcon(coord, icon, m_LayerSection);
            }
        }

        private void DrawCenterLine()
        {
            List<ComposedPoint> xSectionList = m_XSection.ComposedPoints;
            if (xSectionList == null || xSectionList.Count == 0) return;

            // Infinite or NaN extents fall back to zero so the arithmetic below stays finite.
            if (double.IsInfinity(m_MaxHeight) || double.IsNaN(m_MaxHeight))
            {
                m_MaxHeight = 0;
            }

            if (double.IsInfinity(m_MinHeight) || double.IsNaN(m_MinHeight))
            {
                m_MinHeight = 0;
            }

            // ratioY is the client's height-to-width ratio and ranHeight the data's
            // height-per-offset ratio; when the data is flatter than the client, the height range
            // is widened around its center to ranWidth times ratioY.
            double ratioY = ClientSize.Height / (double)ClientSize.Width;
            double ranWidth = m_MaxWidth - m_MinWidth;
            double ranHeight = 0;
            if (ranWidth != 0)
                ranHeight = (m_MaxHeight - m_MinHeight) / ranWidth;

            // Example: client 240 by 320 gives ratioY 1.333; offsets -10..10 give ranWidth 20;
            // heights 0..4 give ranHeight 0.2, so the range becomes 2 ± 13.33, i.e. -11.33 to
            // 15.33.
            if (!(ratioY <= ranHeight))
            {
                double centerHeight = (m_MaxHeight + m_MinHeight) / 2.0;
                m_MaxHeight = centerHeight + ranWidth * ratioY / 2.0;
                m_MinHeight = centerHeight - ranWidth * ratioY / 2.0;
            }

            // A zero range remains when the offset range is zero, such as a single point; it is
            // padded by a quarter of the client height each way, e.g. ±80 for height 320.
            if (m_MaxHeight - m_MinHeight == 0)
            {
                m_MaxHeight = m_MaxHeight + ClientSize.Height / 4.0;
                m_MinHeight = m_MinHeight - ClientSize.Height / 4.0;
            }
            // Vertical reference line at offset 0, spanning the final height range.
            DrawStraightLine(new Coordinate(m_MaxHeight, 0), new Coordinate(m_MinHeight, 0), m_LayerSection);

            // A second, CENTER-styled line is drawn at the first center-type point whose CLLength
            // is not zero; a center point at zero would only repeat the line above.
            ComposedPoint cp = xSectionList.Find(delegate(ComposedPoint cp_) { return cp_.LocationType == LocationType.Center && cp_.CLLength != (Distance)0d; });
            if (cp != null)
            {
                CadLineEntity clLine = DrawStraightLine(new Coordinate(m_MaxHeight, CLLengthDirection * cp.CLLength),
                    new Coordinate(m_MinHeight, CLLengthDirection * cp.CLLength), m_LayerSection);
                clLine.LineStyle = CadEntity.LineStyle.CENTER;
            }
        }
        #endregion
        #region ラベル更新処理

        /// <summary>
        /// CadControlのTouchStartのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            try
            {
                // Any selection first hides the old popup and cancels its timer, even when
                // InfoVisible is off.
                SetInfoVisible(false);
                if (!InfoVisible) return;

                bool isPoint = false;
                if (SetLavelText(e, ref isPoint))
                {
                    // Point details show immediately; segment details are shown by timer_Tick
                    // after 500, because SetLabelTextXSection has set the type to LineType.
                    if (isPoint)
                    {
                        this.panel_Info.Visible = true;
                    }
                    else
                    {
                        timer.Interval = 500;
                        this.timer.Enabled = true;
                    }
                }
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        /// <summary>
        /// TouchStatにより、ラベルに設定を行う。
        /// </summary>
        /// <param name="e"></param>
        /// <returns>Boolに対する処理を行ったか</returns>
        public bool SetLavelText(CadControl.SelectEntityEventArgs e, ref bool isPoint)
        {
            if (e != null)
            {
                // Placeholder with an empty name stands for no point; only the first point entity
                // in the list is used.
                CadPointEntity pt = new CadPointEntity(default(Coordinate), string.Empty);
                foreach (CadEntity entity in e.EntityList)
                {
                    if (entity.Type == CadEntity.EntityType.Point)
                    {
                        pt = (CadPointEntity)entity;
                        break;
                    }
                }
                //ポイントをクリック
                if (pt.Name != string.Empty)
                {
                    isPoint = true;
                    return SetLabelTextPoint(pt);
                }

                //ラベル名取得
                isPoint = false;
                return SetLabelTextXSection(e);
            }
            return false;
        }
        #endregion

        /// <summary>
        /// 開放すると描画されなくなる
        /// </summary>
        /// <returns></returns>
        public void DeleteSetupData()
        {
            // Removes the drawn layer and clears the name label; m_XSection and m_cpList stay, so
            // point and segment lookups still use the old data.
            DeleteLayer_Section();

            this.label_XSection.Text = "";
        }

        #region ラベル処理
        /// <summary>
        /// 点のラベルを作成
        /// </summary>
        /// <param name="pt"></param>
        private bool SetLabelTextPoint(CadPointEntity pt)
        {
            ComposedPoint composedPoint = null;
            if (m_XSection == null || pt == null) return false;
            // The first composed point whose Code equals the entity's Name is used; later
            // duplicates are ignored.
            for (int i = 0; i < m_XSection.ComposedPoints.Count; i++)
            {
                if (m_XSection.ComposedPoints[i].Code == pt.Name)
                {
                    composedPoint = m_XSection.ComposedPoints[i];
                    break;
                }
            }

            if (composedPoint != null)
            {
                // AddToTitle and AddToInfo append one line each, so both labels are cleared first
                // and rows pair up by order: name with code, CLLength with CLLength, height with
                // height above center, elevation with the third coordinate, then the two plane
                // coordinate labels with the first and second coordinates.
                this.label_Title.Text = string.Empty;
                AddToTitle = Resources.PointName;
                AddToTitle = Resources.XSectionLabelCLLength;
                AddToTitle = Resources.XSectionLabelCLHeight;
                AddToTitle = Resources.XSectionLabelElevation;
                AddToTitle = AppResources.GetLabelFirst();
                AddToTitle = AppResources.GetLabelSecond();

                this.label_Info.Text = string.Empty;
                AddToInfo = composedPoint.Code;
                AddToInfo = AppResources.ToString(composedPoint.CLLength);

                // Height is shown relative to the section center's Z, with an empty Z taken as
                // zero; for example, height 12.5 with center Z 10 shows 2.5.
                Distance baseHeight = m_XSection.CenterCoordinate.Z;
                if (baseHeight == Distance.DataEmpty) baseHeight = (Distance)0d;

                AddToInfo = AppResources.ToString(composedPoint.Height - baseHeight);
                AddToInfo = AppResources.ToString(AppResources.GetCoordinateThird(composedPoint.Coordinate));
                AddToInfo = AppResources.ToString(AppResources.GetCoordinateFirst(composedPoint.Coordinate));
                AddToInfo = AppResources.ToString(AppResources.GetCoordinateSecond(composedPoint.Coordinate));

                this.panel_Info.Location = new Point(ChangeSizeX(InfoPointLocation.X), ChangeSizeY(InfoPointLocation.Y));
                this.panel_Info.Size = new Size(ChangeSizeX(InfoPointSize.Width), ChangeSizeY(InfoPointSize.Height));
                m_InfoType = InfoType.PointType;
                return true;
            }
            return false;
        }
        /// <summary>
        /// xsection間の線のラベルを作成
        /// </summary>
        /// <param name="e"></param>
        private bool SetLabelTextXSection(CadControl.SelectEntityEventArgs e)
        {
            //スロープ以外なら処理を飛ばす
            CadLineEntity pl = new CadLineEntity(default(Coordinate), default(Coordinate));
            // Only the first line entity is used; with none, the default-constructed placeholder's
            // DataHandle decides the outcome.
            foreach (CadEntity entity in e.EntityList)
            {
                if (entity.Type == CadEntity.EntityType.Line)
                {
                    pl = (CadLineEntity)entity;
                    break;
                }
            }

            // The loop stops at the first point whose code starts with "F"; its CLLength and the
            // offset of the segment's first point pick the pair's order. Without an F point, or
            // with a DataHandle below zero or past the list, nothing is shown.
            for (int i = 0; i < m_cpList.Count; i++)
            {
                if (m_cpList[i].Code.StartsWith("F") )
                {
                    if ((0 <= pl.DataHandle) && (pl.DataHandle < m_cpList.Count))
                    {
                        SetLabelTextXSection(pl, m_cpList[i].CLLength, m_cpList[pl.DataHandle].CLLength);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// XSectionの線分のラベルを作成する
        /// </summary>
        /// <param name="pl"></param>
        /// <param name="clOffset0"></param>
        /// <param name="clOffset1"></param>
        /// <returns></returns>
        private void SetLabelTextXSection(
            CadLineEntity pl, double clOffset0, double clOffset1)
        {
            XSectionLineInfo xsecInfo;
            // Example: an F point at CLLength 5 and a segment starting at -2 pass the pair
            // reversed, next point first; an F point at 0 with a segment starting at 3 passes the
            // pair in list order.
            if (clOffset0 > clOffset1)
            {
                xsecInfo = CalcXSectionLineInfo(m_cpList[pl.DataHandle+1], m_cpList[pl.DataHandle]);
            }
            else
            {
                xsecInfo = CalcXSectionLineInfo(m_cpList[pl.DataHandle], m_cpList[pl.DataHandle + 1]);
            }
            
            // A null result leaves the labels, panel geometry and popup type as they were.
            if (xsecInfo == null) return;

            // Rows pair by order: length, height, slope, slope ratio and width titles with the
            // matching formatted strings from XSectionLineInfoEx.
            XSectionLineInfoEx xsection = new XSectionLineInfoEx(xsecInfo);
            this.label_Title.Text = string.Empty;
            AddToTitle = Resources.XSectionLabelLength;
            AddToTitle = Resources.XSectionLabelHeight;
            AddToTitle = Resources.XSectionLabelSlope;
            AddToTitle = Resources.XSectionLabelSlopeRatio;
            AddToTitle = Resources.XSectionLabelWidth;

            this.label_Info.Text = string.Empty;
            AddToInfo = xsection.LengthStr;
            AddToInfo = xsection.HeightStr;
            AddToInfo = xsection.SlopeStr;
            AddToInfo = xsection.SlopeRatioStr;
            AddToInfo = xsection.LineWidthStr;

            this.panel_Info.Location = new Point(ChangeSizeX(InfoLineLocation.X), ChangeSizeY(InfoLineLocation.Y));
            this.panel_Info.Size = new Size(ChangeSizeX(InfoLineSize.Width), ChangeSizeY(InfoLineSize.Height));
            // LineType lets OnSelectEntity's timer tick, or a StartPopupTimer call, reveal this
            // panel.
            m_InfoType = InfoType.LineType;
        }

        /// <summary>
        /// ラベルのテキストにセットする
        /// </summary>
        private string AddToTitle { set { this.label_Title.Text += value; this.label_Title.Text += "\r\n"; } }
        /// <summary>
        /// ラベルのテキストにセットする
        /// </summary>
        private string AddToInfo { set { this.label_Info.Text += value; this.label_Info.Text += "\r\n"; } }
        #endregion
    }
}
