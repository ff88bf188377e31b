/*
 * Shows the result of an offset observation, measured against a straight line through two points
 * or against a curve, as a list of along, across and height values, and draws the geometry on a
 * CAD control. The OffsetData passed to the constructor is shared with the measure and save pages
 * this form creates. OnPageLoad clears its point and raw data; OnActivated picks up a finished
 * measurement through MeasureOK, computes the target coordinate, fills the list, redraws and
 * updates the record button. Next stores the target height and opens the measure page. Record
 * opens a coordinate or raw-data save page, whose record event logs the observation, advances the
 * point name and closes this form.
 */
namespace ObveDex.Mobile.App
{
    using System;
    using Common;
    using Common.Calculation;
    using System.Drawing;
    using System.Windows.Forms;
    using UIParts;
    using Cad;
    using System.Collections.Generic;

    /// <summary>
    /// Child pages are created on first use, kept in fields and registered with Add, so later
    /// visits reuse the same instances and their state.
    /// </summary>
    internal sealed class OffsetResultsForm : BaseFormNextPrev
    {
        #region Win フォーム デザイナで生成されたコード
        
        //フォームがコンポーネントの一覧をクリーンアップするために dispose をオーバーライドします。
        protected override void Dispose( bool disposing )
        {
            // components is disposed only on an explicit dispose (disposing true); the base class
            // still runs in both cases.
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        
        //メモ : 以下のプロシージャは Win フォーム デザイナで必要です。
        //Win フォーム デザイナを使用して変更できます。
        //コード エディタなどの他の方法を使って編集できない。

        private System.ComponentModel.IContainer components;
        private BaseListView listView;
        private RoadCadControl roadCadControl;
        
        /// <summary>
        /// Besides layout, this wires button_First to recording, the OK (Next) button to the survey
        /// step and the Cancel (Prev) button to closing. The target height combo accepts values
        /// from -9.99 to 99.99.
        /// </summary>
        private void InitializeComponent(  )
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OffsetResultsForm));
            this.label_HT = new System.Windows.Forms.Label();
            this.comboBox_HT = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.listView = new ObveDex.Mobile.App.BaseListView(this.components);
            this.roadCadControl = new ObveDex.Mobile.App.RoadCadControl();
            this.cadButtonControl = new ObveDex.Mobile.App.CadButtonControl();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            this.button_First.Click += new System.EventHandler(this.button_Record_Click);
            // 
            // button_Second
            // 
            resources.ApplyResources(this.button_Second, "button_Second");
            // 
            // button_Third
            // 
            resources.ApplyResources(this.button_Third, "button_Third");
            // 
            // button_Fourth
            // 
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.listView);
            this.panel_Top.Controls.Add(this.comboBox_HT);
            this.panel_Top.Controls.Add(this.label_HT);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.cadButtonControl);
            this.panel_Bottom.Controls.Add(this.roadCadControl);
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // label_HT
            // 
            resources.ApplyResources(this.label_HT, "label_HT");
            this.label_HT.Name = "label_HT";
            // 
            // comboBox_HT
            // 
            this.comboBox_HT.DropDownStyle = ComboBoxStyle.DropDown;
            this.comboBox_HT.DropDownStyleEx = ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_HT, "comboBox_HT");
            this.comboBox_HT.Max = 99.99;
            this.comboBox_HT.Min = -9.99;
            this.comboBox_HT.Name = "comboBox_HT";
            this.comboBox_HT.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.TargetHeight;
            // 
            // listView
            // 
            resources.ApplyResources(this.listView, "listView");
            this.listView.Name = "listView";
            // 
            // roadCadControl
            // 
            this.roadCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.roadCadControl.DataCenter = null;
            resources.ApplyResources(this.roadCadControl, "roadCadControl");
            this.roadCadControl.Name = "roadCadControl";
            this.roadCadControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.ZoomWindow;
            this.roadCadControl.ShowAzimuth = true;
            // 
            // cadButtonControl
            // 
            this.cadButtonControl.ButtonType = ObveDex.Mobile.App.CadButtonControl.CadButtonType.TinyCadButton;
            this.cadButtonControl.CadControl = this.roadCadControl;
            resources.ApplyResources(this.cadButtonControl, "cadButtonControl");
            this.cadButtonControl.Name = "cadButtonControl";
            this.cadButtonControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.ZoomWindow;
            // 
            // OffsetResultsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Prev;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Next;
            resources.ApplyResources( this, "$this" );
            this.HelpContents = "surv_ofs_ln";
            this.MenuItemEndVisible = true;
            this.Name = "OffsetResultsForm";
            this.ButtonCancelClick += new System.EventHandler( this.button_Prev_Click );
            this.ButtonOKClick += new System.EventHandler( this.button_Survey_Click );
            this.panel_Top.ResumeLayout( false );
            this.panel_Bottom.ResumeLayout( false );
            this.panel_Button.ResumeLayout( false );
            this.ResumeLayout( false );

        }

        /// <summary>
        /// Must run after InitializeComponent. UpdateRecordButton and DrawCadData_Curve reach the
        /// buttons only through these aliases.
        /// </summary>
        private void SetButtonInstance()
        {
            button_Record = button_First;
            button_OK = ButtonOK;
        }
		
        #endregion

        /// <summary>
        /// Reads the default point name from the measure page. Before that page exists the getter
        /// returns "1" and the setter drops the value, so a name only persists once m_Msr has been
        /// created.
        /// </summary>
        private string PointName
        {
            get
            {
                if (m_Msr == null)
                    return "1";
                return m_Msr.DefaultPointName;
            }
            set
            {
                if (m_Msr != null)
                    m_Msr.DefaultPointName = value;
            }
        }

        /// <summary>
        /// Builds the layout only. m_Data, m_CadDraw and the button aliases stay unset; only the
        /// OffsetData constructor prepares the form for use.
        /// </summary>
        private OffsetResultsForm()
        {
            InitializeComponent();
        }

        private OffsetData m_Data;
        private CadDraw m_CadDraw;
        /// <summary>
        /// Stays false until the line or curve parameter block has been written to the log.
        /// Event_ButtonPrev_Click resets it so the next session writes the block again.
        /// </summary>
        private bool m_LogFlag = false;
        private SurveyBasicData m_BasicData;
        /// <summary>
        /// Created by MoveToThe_MsrPage and kept for reuse; also the source of PointName.
        /// </summary>
        private OffsetMeasureForm m_Msr;
        /// <summary>
        /// Created by SaveCoordData on the first record after station setup and reused afterwards.
        /// </summary>
        private BasicMeasureSaveCoordDataForm m_SaveCoordData;
        /// <summary>
        /// Created by SaveRawData on the first record when the station is not set up, and reused
        /// afterwards.
        /// </summary>
        private OffsetInputRawDataMeasureForm m_SaveRawData;
        private BaseButton button_Record;
        private BaseButtonLap button_OK;

        /// <summary>
        /// InitializeComponent must come first, because CadDraw wraps roadCadControl and
        /// SetButtonInstance aliases the designer buttons. Any failure is only shown in a message,
        /// so the form can be left partly initialised.
        /// </summary>
        public OffsetResultsForm(OffsetData data)
        {
            try
            {
                m_Data = data;
                this.InitializeComponent();

                m_CadDraw = new CadDraw(this.roadCadControl);
                if (m_BasicData == null)
                    m_BasicData = new SurveyBasicData(
                        m_Data.DataCenter, m_Data.StationSetup);

                SetButtonInstance();

                InitListView();

                comboBox_HT.ReadStack_Height(0);

                // Replaces the help topic set in InitializeComponent with the one chosen by the
                // offset data.
                HelpContents = m_Data.GetHelpContents();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ListView初期化
        /// </summary>
        private void InitListView()
        {
            // カラムを追加
            listView.AddColumns(Properties.Resources.ListView_Column_Column, 80);
            listView.AddColumns(Properties.Resources.ListView_Column_Results,
                120, HorizontalAlignment.Right);
        }

        /// <summary>
        /// ButtonSurvey押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonSurvey_Click(object sender, EventArgs e)
        {
            try
            {
                // 目標高をスタックへ
                comboBox_HT.WriteStack();
    			// 目標高をレジストリへ
    			TargetSetReg.WriteCurrent(comboBox_HT.Data);

                // The target height has already been pushed to the combo stack and written through
                // TargetSetReg before the page changes.
                MoveToThe_MsrPage();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// The measure page gets the same m_Data. Its result comes back through m_Data.MeasureOK,
        /// which OnActivated reads when this page is shown again.
        /// </summary>
        private void MoveToThe_MsrPage()
        {
            if (m_Msr == null)
            {
                m_Msr = new OffsetMeasureForm(m_Data);
                Add(m_Msr);
            }

            this.MoveToThePage(m_Msr);
        }

        /// <summary>
        /// ButtonRecord押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonRecord_Click(object sender, EventArgs e)
        {
            try
            {
                // ジョブが選択されているならば
                JobManagerTool jobTool = new JobManagerTool(m_Data.DataCenter);
                // With no job selected nothing happens. Otherwise the station's setup state
                // decides the route: coordinates can be saved only when SetupDone is true, and raw
                // data is saved when it is false.
                if (jobTool.CheckSelected_JobInfo())
                {
                    // 測量完了していたら
                    if (m_Data.DataCenter.CurrentStation.SetupDone)
                        // 座標値保存画面表示
                        SaveCoordData();
                    else
                        // 生データ保存画面表示
                        SaveRawData();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// The page is built once with RecordLog false, because this form writes its own log in
        /// OffsetObserveLog when the record event arrives. The raw data always receives the current
        /// PointName before the target coordinate is computed from it.
        /// </summary>
        private void SaveCoordData()
        {
            // 座標値保存画面作成
            if (m_SaveCoordData == null)
            {
                m_SaveCoordData =
                    new BasicMeasureSaveCoordDataForm(m_BasicData);
                m_SaveCoordData.RecordClicked +=
                    new EventHandler(this.CoordDataForm_Record_Click);
                // 記録時に2次元計算しないようにする
                m_SaveCoordData.RecordLog = false;
                // 座標値保存画面へ遷移できるようにする
                Add(m_SaveCoordData);
            }

            // 器械からの４項目
            m_Data.TSRawData.PointName = PointName;
            // The target coordinate comes from the data center's current station, not from
            // m_Data.Station as used in OnActivated.
            Common.Coordinate tagCoord =
                m_Data.DataCenter.CurrentStation.
                    GetTargetCoordinate(m_Data.TSRawData);
            // 座標値保存画面に４項目を渡す
            m_SaveCoordData.TSRawData = m_Data.TSRawData;
            // 座標値保存画面に３次元座標値を渡す
            m_SaveCoordData.SetCoordinate(m_Data.TSRawData.PointName,
                tagCoord);

            // 座標値が許容値を超えてたら記録しない
            if (!BaseInputCoordinateForm.CheckCoordOverRange(tagCoord))
                return;

            // 座標値保存画面へ遷移
            m_SaveCoordData.PageRecNext = null;
            // The point name and coordinate have already been handed to the save page, but
            // navigation happens only when CheckCoordOverRange accepts tagCoord; otherwise the
            // method returns and this page stays shown.
            this.MoveToThePage(m_SaveCoordData);
        }

        /// <summary>
        /// sender is the coordinate save page that raised RecordClicked; its point name may differ
        /// from the default if the user edited it there.
        /// </summary>
        private void CoordDataForm_Record_Click(object sender, EventArgs e)
        {
            try
            {
                // 座標値保存画面
                BasicMeasureSaveCoordDataForm wnd =
                    (BasicMeasureSaveCoordDataForm)sender;
                CoordAndRawClickOK(wnd.PointName);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Both save routes end here. The confirmed name is stored on the point, the observation is
        /// logged and the result is marked as recorded. The name is then incremented and written
        /// back through PointName, so the measure page offers the next name by default.
        /// </summary>
        private void CoordAndRawClickOK(string pointName)
        {
            m_Data.CoordPT.PointName = pointName;
            OffsetObserveLog();
            UpdateRecordButton();
            m_Data.Record = true;

            // 計算結果表示画面の点名を次のデフォルト点名に置き換える
            // 点名を文字列として加算する
            m_Data.CoordPT.PointName = PointNameUtility.IncrementPointName(pointName);
            PointName = m_Data.CoordPT.PointName;

            this.Close(this);
        }

        /// <summary>
        /// Unlike SaveCoordData, this route passes no computed coordinate and makes no range check.
        /// The raw-data page gets the data center, the raw data and the offset data itself.
        /// </summary>
        private void SaveRawData()
        {
            // 生データ補正計算へ遷移できるようにする
            if (m_SaveRawData == null)
            {
                m_SaveRawData = new OffsetInputRawDataMeasureForm(
                    m_Data.DataCenter, m_Data.TSRawData, m_Data);
                m_SaveRawData.RecordClick +=
                    new EventHandler(this.RawDataForm_Record_Click);
                Add(m_SaveRawData);
            }
            // 器械からの４項目
            m_Data.TSRawData.PointName = PointName;
            // 生データ補正計算画面に４項目を渡す
            m_SaveRawData.TSRawData = m_Data.TSRawData;

            // 生データ補正計算画面へ遷移
            this.MoveToThePage(m_SaveRawData);
        }

        /// <summary>
        /// sender is the raw-data page that raised RecordClick. Its PointName goes into the same
        /// finishing path as the coordinate route.
        /// </summary>
        private void RawDataForm_Record_Click(object sender, EventArgs e)
        {
            try
            {
                // 生データ補正計算
                OffsetInputRawDataMeasureForm wnd =
                    (OffsetInputRawDataMeasureForm)sender;
                CoordAndRawClickOK(wnd.PointName);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ButtonPrev押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonPrev_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }

            // Runs even if Close threw, so the parameter block is logged again in the next
            // session.
            m_LogFlag = false;
        }

        /// <summary>
        /// The offset module ends only after SurveyOffset.AskEndModule confirms. CloseAll(true)
        /// here is this class's override, which removes the offset layer first.
        /// </summary>
        protected override void OnMenuItemEndClick(System.Object sender, System.EventArgs e)
        {
            try
            {
                // 測設オフセットメニューを終了
                if (SurveyOffset.AskEndModule())
                    // すべて閉じて終了
                    this.CloseAll(true);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        
        /// <summary>
        /// Each time the page loads, the previous target point and raw data are cleared, the name
        /// is reset to the default and the recorded flag is dropped. The record button therefore
        /// starts disabled once OnActivated runs.
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                listView.Items.Clear();

                // 取得点座標の初期化
                m_Data.CoordPT.Empty();
                // 測定値の初期化
                m_Data.TSRawData.Empty();

                m_Data.CoordPT.PointName = PointName;
                m_Data.Record = false;

                // CAD表示更新
                m_CadDraw.DeleteLayer(SurveyOffset.LayerName);

                // 器械点有無判定
                if (this.m_Data.DataCenter.CurrentStation.SetupDone)
                {
                    // With a set-up station the center line is drawn and the station mark hidden;
                    // without one only the center line is removed.
                    roadCadControl.DrawCenterLine(m_Data.DataCenter);
                    roadCadControl.UnDrawStation();
                }
                else
                {
                    roadCadControl.UnDrawCenterLine();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        protected override void OnActivated()
        {
            try
            {
                base.OnActivated();

                // MeasureOK is consumed (set back to false) so that re-activating without a new
                // measurement does not recompute or re-list the result. The coordinate is computed
                // here from m_Data.Station and the raw data.
                if (m_Data.MeasureOK)
                {
                    m_Data.MeasureOK = false;
                    m_Data.Record = false;
                    m_Data.CoordPT.Coordinate =
                        m_Data.Station.GetTargetCoordinate(m_Data.TSRawData);

                    // リストへの値の表示
                    AddList();
                }
                // With no target point yet, the list shows the arc length and radius instead
                // (curve offsets only).
                if (m_Data.CoordPT.IsEmpty()) 
                {
                    AddList_CircleInfo(); 
                }
                // CAD画面への描画
                DrawCadData();
                // 記録ボタン状態を更新
                UpdateRecordButton();
            }
            catch (BasicCalc2DException ex)
            {
                // Only BasicCalc2DException is caught here. In that case drawing and the
                // record-button update are skipped; other exceptions leave this method.
                MesBox.Show(ex.Message, MessageBoxIcon.Hand);
                return;
            }
        }

        /// <summary>
        /// ListView行追加
        /// </summary>
        private void AddList()
        {
            // Shows three rows (along, across, height) from the line or curve result, chosen by
            // OffsetType; any other type leaves the list empty.
            listView.Items.Clear();
            switch (m_Data.OffsetType)
            {
                case OffsetType.Line:
                    listView.AddList(Properties.Resources.ListView_OffsetLength,
                        m_Data.LineOffsetResult.Sta);
                    listView.AddList(Properties.Resources.ListView_OffsetWidth,
                        m_Data.LineOffsetResult.Ofs);
                    listView.AddList(Properties.Resources.ListView_OffsetHeight,
                        m_Data.LineOffsetResult.Height);
                    break;
                    
                case OffsetType.Curve:
                    listView.AddList(Properties.Resources.ListView_OffsetLength,
                        m_Data.CurveOffsetResult.Sta);
                    listView.AddList(Properties.Resources.ListView_OffsetWidth,
                        m_Data.CurveOffsetResult.Ofs);
                    listView.AddList(Properties.Resources.ListView_OffsetHeight,
                        m_Data.CurveOffsetResult.Height);
                    break;
            }
        }

        /// <summary>
        /// リストへの値の表示
        /// </summary>
        private void AddList_CircleInfo()
        {
            listView.Items.Clear();

            // For a line offset the list stays empty after the clear.
            if (m_Data.OffsetType == OffsetType.Curve)
            {
                m_Data.CalcCurveOffset_ForDraw();

                listView.AddList(Properties.Resources.ListView_OffsetCircleLength,
                    m_Data.CurveOffsetResult_ForDraw.ArcLength);
                listView.AddList(Properties.Resources.ListView_OffsetCircleRadius,
                    m_Data.CurveOffsetResult_ForDraw.Radius);
            }
        }

        /// <summary>
        /// CAD画面への書き込みを行います
        /// </summary>
        private void DrawCadData()
        {
            // The layer is deleted and recreated so repeated activations do not stack old
            // drawings. The tripod icon always marks the instrument position.
            m_CadDraw.DeleteLayer(SurveyOffset.LayerName);
            m_CadDraw.CreateLayer(SurveyOffset.LayerName, true);

            m_CadDraw.DrawIcon(IconType.CoordTripod, m_Data.Station.InstrumentCoordinate);

            switch (m_Data.OffsetType)
            {
                case OffsetType.Line:
                    // 線形
                    DrawCadData_Line();
                    break;
                case OffsetType.Curve:
                    // 曲線
                    DrawCadData_Curve();
                    break;
            }
        }

        /// <summary>
        /// P1 and P2 are always marked. With no target point only the base line is drawn; otherwise
        /// the target, its foot Po and the connecting line are added.
        /// </summary>
        private void DrawCadData_Line()
        {
            m_CadDraw.DrawPoint(m_Data.CoordP1);
            m_CadDraw.DrawPoint(m_Data.CoordP2);
            m_CadDraw.DrawIcon(IconType.Ofs_KijunHaba, m_Data.CoordP1);
            m_CadDraw.DrawIcon(IconType.Ofs_KijunHaba, m_Data.CoordP2);

            SurveyCoordinate crossPoint;

            // 取得点が無ければ、直線のみ描く
            if (m_Data.CoordPT.IsEmpty())
            {
                m_CadDraw.DrawLine(m_Data.CoordP1, m_Data.CoordP2);
            }
            else
            {
                m_CadDraw.DrawPoint(Properties.Resources.Draw_CrossPoint,
                    m_Data.LineOffsetResult.Po);
                m_CadDraw.DrawPoint(Properties.Resources.Draw_SvPoint,
                    m_Data.CoordPT);

                // 交点取得用の座標値
                crossPoint = new SurveyCoordinate();
                // The perpendicular foot is computed again from P1, P2 and the target here,
                // separately from LineOffsetResult.Po, and passed to DrawIntersectLine together
                // with the two base points.
                crossPoint.Coordinate = CalcCrossPoint_Line_Perpendicurars();

                CogoDrawLine.DrawIntersectLine(m_Data.CoordP1, m_Data.CoordP2,
                    crossPoint, m_CadDraw);

                // p,Po
                m_CadDraw.DrawLine(m_Data.CoordPT, m_Data.LineOffsetResult.Po);
                m_CadDraw.DrawIcon(IconType.Ofs_LineOut, m_Data.CoordPT);
                m_CadDraw.DrawIcon(IconType.Ofs_Po, m_Data.LineOffsetResult.Po);
            }

            // 座標値の保存(メジャーの最大最小から表示画面の倍率／原点を求める為)
            List<SurveyCoordinate> coords = new List<SurveyCoordinate>();
            coords.Add(new SurveyCoordinate(m_Data.Station.InstrumentCoordinate));
            coords.Add(m_Data.CoordP1);
            coords.Add(m_Data.CoordP2);
            if (!m_Data.CoordPT.IsEmpty())
            {
                coords.Add(m_Data.CoordPT);
                coords.Add(new SurveyCoordinate(m_Data.LineOffsetResult.Po));
            }

            m_CadDraw.ZoomWindow(coords);
            coords.Clear();
        }

        /// <summary>
        /// The draw-only curve is recomputed first, because its arc end can depend on the computed
        /// result. Success enables Next; any exception shows its message and disables Next.
        /// </summary>
        private void DrawCadData_Curve()
        {
            try
            {
                SurveyCoordinate coordCirclePt2 = new SurveyCoordinate();

                m_Data.CalcCurveOffset_ForDraw();

                // 描画用BP,EP + AREによる計算では、
                // AREから終点位置を計算しなおすので、2点目の座標値は
                // 計算完了後に決まる
                switch (m_Data.CurvePrmWay)
                {
                    // With start, finish and radius given, the arc runs to the entered P2.
                    case CurvePrmWay.StartFinish_Radius:
                        // BPとEPは入力された値を使用する
                        m_CadDraw.DrawPoint(m_Data.CoordP1);
                        m_CadDraw.DrawPoint(m_Data.CoordP2);
                        coordCirclePt2.Coordinate = m_Data.CoordP2.Coordinate;
                        break;
                    // P2 is drawn as entered, but the arc ends at the computed Pt2.
                    case CurvePrmWay.Finish_HA:
                        // BPとEPは入力された値を使用する
                        m_CadDraw.DrawPoint(m_Data.CoordP1);
                        m_CadDraw.DrawPoint(m_Data.CoordP2);
                        coordCirclePt2.Coordinate = m_Data.CurveOffsetResult_ForDraw.Pt2;
                        break;
                    // P2 is not drawn for these modes; the arc end comes only from the computed
                    // Pt2. Any other CurvePrmWay leaves coordCirclePt2 as newly constructed.
                    case CurvePrmWay.Radius_HA:
                    case CurvePrmWay.Radius_Length:
                        m_CadDraw.DrawPoint(m_Data.CoordP1);
                        // BP,EPは計算結果の最後の座標値
                        coordCirclePt2.Coordinate = m_Data.CurveOffsetResult_ForDraw.Pt2;
                        break;
                }

                // 曲線描画
                m_CadDraw.DrawCurveLine(m_Data.CoordP1,
                    coordCirclePt2,
                    m_Data.CurveOffsetResult_ForDraw.Radius,
                    m_Data.CurveOffsetResult_ForDraw.ArcLength);

                // 取得点があれば描画
                if (!m_Data.CoordPT.IsEmpty())
                {
                    m_CadDraw.DrawPoint(Properties.Resources.Draw_SvPoint,
                        m_Data.CoordPT);
                    // pをPoに描画
                    m_CadDraw.DrawLine(m_Data.CoordPT, m_Data.CurveOffsetResult.PtOnCircle);
                    // 点pの描画
                    m_CadDraw.DrawIcon(IconType.Ofs_LineOut, m_Data.CoordPT);
                    // 点Poの描画
                    m_CadDraw.DrawIcon(IconType.Ofs_Po, m_Data.CurveOffsetResult.PtOnCircle);
                }
                // 座標値の保存(メジャーの最大最小から表示画面の倍率／原点を求める
                // ため)
                List<SurveyCoordinate> coords = new List<SurveyCoordinate>();
                coords.Add(new SurveyCoordinate(m_Data.Station.InstrumentCoordinate));
                coords.Add(m_Data.CoordP1);
                coords.Add(coordCirclePt2);
                if (!m_Data.CoordPT.IsEmpty())
                {
                    coords.Add(m_Data.CoordPT);
                    coords.Add(new SurveyCoordinate(m_Data.CurveOffsetResult.PtOnCircle));
                }

                m_CadDraw.ZoomWindow(coords);
                coords.Clear();

                this.button_OK.Enabled = true;
            }
            catch(BasicCalc2DException ex)
            {
                MesBox.Show(ex.Message, MessageBoxIcon.None);
                this.button_OK.Enabled = false;
                return;
            }
            catch (Exception ex)
            {
                MesBox.Show(ex.Message, MessageBoxIcon.None);
                this.button_OK.Enabled = false;
                return;
            }
        }

        /// <summary>
        /// Builds a 2D line through P1 and P2; GetIntersectPT fills crosspoint through ref from
        /// that line and the target's coordinate.
        /// </summary>
        private Common.Coordinate CalcCrossPoint_Line_Perpendicurars()
        {
            Common.Line2D tmpLine =
                new Common.Line2D(m_Data.CoordP1.Coordinate, m_Data.CoordP2.Coordinate);

            Common.Coordinate crosspoint = new Common.Coordinate();
            BasicCalc2D.GetIntersectPT(tmpLine, m_Data.CoordPT.Coordinate, ref crosspoint);
            return crosspoint;
        }

        /// <summary>
        /// 記録ボタンの状態を更新する。
        /// </summary>
        private void UpdateRecordButton()
        {
            // Enabled only while a target point exists and has not been recorded. For example,
            // right after a measurement Record is false and the point is set, so the button is
            // enabled.
            this.button_Record.Enabled = !m_Data.Record && !m_Data.CoordPT.IsEmpty();
        }

        protected override void OnDeactivate()
        {
            base.OnDeactivate();
        }

        /// <summary>
        /// The parameter block (line or curve) is written only on the first record of a session, as
        /// guarded by m_LogFlag; the observation itself is logged on every call, using the result
        /// that matches OffsetType.
        /// </summary>
        private void OffsetObserveLog()
        {
            LogRecord logwriter = new LogRecord(m_Data.DataCenter.LogWriter, m_Data.DataCenter.CurrentStation);
            // ログ出力用プロパティ
            // 観測開始時に出力する
            if (m_LogFlag == false)
            {
                switch (m_Data.OffsetType)
                {
                    case OffsetType.Line:
                        LogLinePrm(logwriter);
                        break;
                    case OffsetType.Curve:
                        LogCurvePrm(logwriter);
                        break;
                }
                m_LogFlag = true;
            }
            // ログ情報の記録
            switch (m_Data.OffsetType)
            {
                case OffsetType.Line:
                    logwriter.LogChildObsOfst(
                        m_Data.TSRawData,
                        m_Data.CoordPT,
                        m_Data.LineOffsetResult);
                    break;
                case OffsetType.Curve:
                    logwriter.LogChildObsOfst(
                        m_Data.TSRawData,
                        m_Data.CoordPT,
                        m_Data.CurveOffsetResult);
                    break;
            }
        }

        /// <summary>
        /// Everything between LogStart and LogEnd forms one tagged record: the input method, both
        /// base coordinates and the azimuth from P1 to P2.
        /// </summary>
        private void LogLinePrm(LogRecord lg)
        {
            // IDタグ
            lg.LogStart(TagNo.SvyOfsLineCalc);
            // 2点入力方法 AtrNo:155
            lg.LogOutAtrb(AtrNo.SvOfsL_CPointCoordSetting, (int)m_Data.CoordSelectWay);
            // P1N AtrNo:1
            // P1E AtrNo:2
            // P1Z AtrNo:3
            lg.LogOutCoordP1(m_Data.CoordP1, true);
            // P2N AtrNo:4
            // P2E AtrNo:5
            // P2Z AtrNo:6
            lg.LogOutCoordP2(m_Data.CoordP2, true);

            // Az1-2 AtrNo:104
            lg.LogOutAzFrom2Pt(m_Data.CoordP1, m_Data.CoordP2);

            // End
            lg.LogEnd();
        }
        /// <summary>
        /// Curve record: the parameter input method, the coordinate input method, the two
        /// horizontal angles passed through TurnHAngle, the radius, the arc length and both end
        /// points, in this order.
        /// </summary>
        private void LogCurvePrm(LogRecord lg)
        {
            // IDタグ
            lg.LogStart(TagNo.SvyOfsCurvCalc);
            // 曲線パラメータ入力方法 AtrNo:162
            lg.LogOutAtrb(AtrNo.SvOfsC_DefCurve, (int)m_Data.CurvePrmWay);
            // 座標入力方法 AtrNo:155
            lg.LogOutAtrb(AtrNo.SvOfsL_CPointCoordSetting, (int)m_Data.CoordSelectWay); // 155
            // HA1 (曲線開始点から展開点(P1)) AtrNo:163
            lg.LogOutValue(AtrNo.SvOfsC_HA1, 
                BasicCalc2D.TurnHAngle(m_Data.CurveOffsetResult.HA1));
            // HA2 (曲線開始点から終点) AtrNo:164
            lg.LogOutValue(AtrNo.SvOfsC_HA2, 
                BasicCalc2D.TurnHAngle(m_Data.CurveOffsetResult.HA2));
            // R (半径) AtrNo:166
            lg.LogOutValue(AtrNo.SvOfsC_Radius,
                m_Data.CurveOffsetResult.Radius);
            // L (曲線長) AtrNo:165
            lg.LogOutValue(AtrNo.SvOfsC_ArcLeng,
                m_Data.CurveOffsetResult.ArcLength);

            // SP
            // P1N AtrNo:1
            // P1E AtrNo:2
            // P1Z AtrNo:3
            lg.LogOutCoordP1(m_Data.CoordP1, true);

            // EP
            // P2N AtrNo:4
            // P2E AtrNo:5
            // P2Z AtrNo:6
            lg.LogOutCoordP2(m_Data.CoordP2, true);

            // End
            lg.LogEnd();
        }

        /// <summary>
        /// The offset drawing layer is removed before the base class closes the pages.
        /// </summary>
        public void CloseAll(bool mode)
        {
            m_CadDraw.DeleteLayer(SurveyOffset.LayerName);
            base.CloseAll(mode);
        }
        /// <summary>
        /// This hides the base Close. Like CloseAll, it removes the offset layer before the base
        /// close.
        /// </summary>
        public void Close()
        {
            m_CadDraw.DeleteLayer(SurveyOffset.LayerName);
            base.Close();
        }

        #region デザイナ用

        private void button_Survey_Click(object sender, System.EventArgs e)
        {
            // Designer handler; work and exception handling are in Event_ButtonSurvey_Click.
            Event_ButtonSurvey_Click(sender, e);
        }

        private void button_Record_Click(object sender, System.EventArgs e)
        {
            // Wired to button_First in InitializeComponent.
            Event_ButtonRecord_Click(sender, e);
        }

        private void button_Prev_Click(object sender, System.EventArgs e)
        {
            // Wired to the Prev (cancel) button event in InitializeComponent.
            Event_ButtonPrev_Click(sender, e);
        }

        private Label label_HT;
        private ComboBoxDistance comboBox_HT;
        private CadButtonControl cadButtonControl;

        #endregion
    }
}
