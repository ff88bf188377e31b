/*
 * Sets up a station by measuring to a known benchmark point. The user picks the benchmark, chooses
 * between Z mode and Hi mode and, in Z mode, types the instrument height; a total-station
 * measurement is then taken. One StationSetupData object, m_Data, carries the state: the combo
 * box, list and map handlers store the chosen benchmark in it, and Benchmark_Calc stores the
 * computed instrument coordinate and height. The constructor first builds the controls, then the
 * point selector, then reads the saved mode and aligns the radio buttons and view with it. After a
 * measurement passes its checks, a single result page is created on first use and shown with the
 * same data.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    // 後視点測量：座標入力
    internal sealed class Benchmark_CoordForm : BaseFormNextPrevPicture
    {
        #region コンポーネントデザイナで生成されたコード / InitializeComponent
        /// <summary>
        /// Disposes the designer container, which the two combo boxes and tsControl were created
        /// with, then lets the base form release its own parts.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Applies the localized layout from the form's resources and wires the events; the base OK
        /// button starts measuring and Cancel goes back. The height box accepts -9.99 to 99.99, and
        /// Z is checked by default until the constructor applies the saved mode.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Benchmark_CoordForm));
            this.button_Map = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_List = new ObveDex.Mobile.UIParts.BaseButton();
            this.comboBox_IH = new ComboBoxDistance(this.components);
            this.comboBox_Coord = new ComboBoxString(this.components);
            this.label_HI = new System.Windows.Forms.Label();
            this.label_Coord = new System.Windows.Forms.Label();
            this.groupBox = new BaseGroupBox();
            this.radioButton_HI = new System.Windows.Forms.RadioButton();
            this.radioButton_Z = new System.Windows.Forms.RadioButton();
            this.tsControl = new ObveDex.Mobile.Communications.TSControl(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox_Mes
            // 
            resources.ApplyResources(this.pictureBox_Mes, "pictureBox_Mes");
            // 
            // textBox_Mes
            // 
            resources.ApplyResources(this.textBox_Mes, "textBox_Mes");
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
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
            this.panel_Top.Controls.Add(this.comboBox_IH);
            this.panel_Top.Controls.Add(this.comboBox_Coord);
            this.panel_Top.Controls.Add(this.label_HI);
            this.panel_Top.Controls.Add(this.button_Map);
            this.panel_Top.Controls.Add(this.groupBox);
            this.panel_Top.Controls.Add(this.button_List);
            this.panel_Top.Controls.Add(this.label_Coord);
            // 
            // button_Map
            // 
            this.button_Map.ButtonType = ButtonType.Normal;
            this.button_Map.ImagePosition = ImagePosition.Center;
            resources.ApplyResources(this.button_Map, "button_Map");
            this.button_Map.Name = "button_Map";
            this.button_Map.Click += new System.EventHandler(this.button_Map_Click);
            // 
            // button_List
            // 
            this.button_List.ButtonType = ButtonType.Normal;
            this.button_List.ImagePosition = ImagePosition.Center;
            resources.ApplyResources(this.button_List, "button_List");
            this.button_List.Name = "button_List";
            this.button_List.Click += new System.EventHandler(this.button_List_Click);
            // 
            // comboBox_IH
            // 
            this.comboBox_IH.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_IH.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_IH, "comboBox_IH");
            this.comboBox_IH.Max = 99.99;
            this.comboBox_IH.Min = -9.99;
            this.comboBox_IH.Name = "comboBox_IH";
            this.comboBox_IH.Type = ComboBoxDistanceType.InstrumentHeight;
            // 
            // comboBox_Coord
            // 
            this.comboBox_Coord.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Coord.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Coord.JobDepend = true;
            resources.ApplyResources(this.comboBox_Coord, "comboBox_Coord");
            this.comboBox_Coord.Name = "comboBox_Coord";
            this.comboBox_Coord.Null = true;
            this.comboBox_Coord.TwoByte = StringType.TwoByte;
            this.comboBox_Coord.Type = ComboBoxStringType.Default;
            this.comboBox_Coord.SelectedIndexChanged += new System.EventHandler(this.comboBox_Coord_SelectedIndexChanged);
            // 
            // label_HI
            // 
            resources.ApplyResources(this.label_HI, "label_HI");
            this.label_HI.Name = "label_HI";
            // 
            // label_Coord
            // 
            resources.ApplyResources(this.label_Coord, "label_Coord");
            this.label_Coord.Name = "label_Coord";
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.radioButton_HI);
            this.groupBox.Controls.Add(this.radioButton_Z);
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.Name = "groupBox";
            // 
            // radioButton_HI
            // 
            resources.ApplyResources(this.radioButton_HI, "radioButton_HI");
            this.radioButton_HI.Name = "radioButton_HI";
            this.radioButton_HI.CheckedChanged += new System.EventHandler(this.radioButton_HI_CheckedChanged);
            // 
            // radioButton_Z
            // 
            this.radioButton_Z.Checked = true;
            resources.ApplyResources(this.radioButton_Z, "radioButton_Z");
            this.radioButton_Z.Name = "radioButton_Z";
            this.radioButton_Z.CheckedChanged += new System.EventHandler(this.radioButton_Z_CheckedChanged);
            // 
            // tsControl
            // 
            this.tsControl.SynchronizationObject = this;
            // 
            // Benchmark_CoordForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ButtonCancelType.Prev;
            this.ButtonOKType = ButtonOKType.Measure;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "stn_bm";
            this.MapTsIcon = MapTsType.TsOnly;
            this.MenuItemEndVisible = true;
            this.Name = "Benchmark_CoordForm";
            this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
            this.ButtonOKClick += new System.EventHandler(this.button_Msr_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.groupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private System.ComponentModel.IContainer components;

        // site/器械高/補助入力
        private BaseButton button_Map;

        // site/器械高/リスト
        private BaseButton button_List;

        // site/器械高/入力(器械高)
        private ComboBoxDistance comboBox_IH;

        // site/器械高/入力(座標)
        private ComboBoxString comboBox_Coord;

        // 器械高/IH
        private Label label_HI;

        // 位置指定/タイトル
        private Label label_Coord;

        // グループボックス
        private BaseGroupBox groupBox;

        // ラジオ器械高
        private RadioButton radioButton_HI;

        // ラジオ高さ
        private RadioButton radioButton_Z;

        // TS
        private ObveDex.Mobile.Communications.TSControl tsControl;

        // インスタンス
        private StationSetupData m_Data;			// データ
        /// <summary>
        /// Handles benchmark selection for comboBox_Coord and the list and map buttons; it is set
        /// up in InitializeSelectCoord.
        /// </summary>
        private CoordSelectModule m_CoordSelect;	// 既知点選択
        /// <summary>
        /// Created only by the public constructor and used only for the measuring-length check
        /// after a measurement.
        /// </summary>
        private StationSetupTools m_Tools;
        /// <summary>
        /// Null until the first measurement that passes all checks, then kept and reused for later
        /// ones.
        /// </summary>
        private Benchmark_ResultsForm m_Results;	// 結果表示

        // デフォルトを隠す
        private Benchmark_CoordForm()
            : base()
        {
            // Unlike the public constructor, this one creates its own data with type BSCheck and
            // leaves m_Tools and m_CoordSelect unset.
            this.InitializeComponent();
            this.m_Data = new StationSetupData();
            this.m_Data.StationSetupType = StationSetupType.BSCheck;
        }

        // コンストラクタ
        public Benchmark_CoordForm(StationSetupData data) : base()
        {
            // A failure while building the page is shown to the user rather than thrown, so the
            // form can still be created with only part of its setup done.
            try
            {
                this.m_Data = data;
                this.m_Tools = new StationSetupTools(data);

                // InitializeComponent runs before the next calls because InitializeSelectCoord and
                // the view setup work on the controls it creates.
                this.InitializeComponent();
                this.InitializeSelectCoord();

                // ReadReg has to come before CheckRadioButton and SetViewData, which both read the
                // BenchmarkWay it sets.
                this.ReadReg();                      // 前回の測量方法
                // If this changes radioButton_Z.Checked, its CheckedChanged handler also runs and
                // rewrites BenchmarkWay from the button, so the mode and the buttons stay in step.
                this.CheckRadioButton();
                // Called directly because CheckedChanged does not fire when the checked state is
                // unchanged, for example when Z stays checked from the designer default.
                this.SetViewData();
                this.SetIconButton();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // レジストリ読込
        private void ReadReg()
        {
            // The stored way defaults to 0 when nothing has been saved yet; 0 means Z and any
            // other value means Hi, matching WriteReg.
            object objRegValue = RegistryMgr.GetValue(StationSetup.RegRoot, StationSetup.RegBenchMarkWay, 0);
            // The (int) unboxing throws if the stored value is not a boxed int, and the
            // constructor's catch then shows the error.
            int iWay = (int)objRegValue;
            // With no known instrument elevation, Hi mode cannot be computed, so Z is forced
            // whatever was saved last time.
            if (this.m_Data.DataCenter.CurrentStation.InstrumentCoordinate.Z == Distance.DataEmpty)
            {
                // Zを表示
                this.m_Data.BenchmarkWay = BenchMarkWay.Z;
            }
            else
            {
                // 前回と同じ
                this.m_Data.BenchmarkWay = (iWay == 0) ? BenchMarkWay.Z : BenchMarkWay.Hi;
            }
        }

        /// <summary>
        /// Keeps the radio buttons matching BenchmarkWay; Hi is disabled while the station has no
        /// Z, so the user cannot switch to it.
        /// </summary>
        private void CheckRadioButton()
        {
            // 器械点がEmptyはHIを設定できなくする
            if (this.m_Data.DataCenter.CurrentStation.InstrumentCoordinate.Z == Distance.DataEmpty)
            {
                // Both buttons are set explicitly rather than left to the group, so the result
                // does not depend on which one was checked before.
                this.radioButton_HI.Enabled = false;
                this.radioButton_Z.Checked = true;
                this.radioButton_HI.Checked = false;
            }
            else
            {
                this.radioButton_HI.Enabled = true;
                if (this.m_Data.BenchmarkWay == BenchMarkWay.Z)
                {
                    this.radioButton_Z.Checked = true;
                    this.radioButton_HI.Checked = false;
                }
                else
                {
                    this.radioButton_Z.Checked = false;
                    this.radioButton_HI.Checked = true;
                }
            }
        }

        /// <summary>
        /// In Z mode the user types the instrument height, so the height box is shown; in Hi mode
        /// the height is the result, so it is hidden.
        /// </summary>
        private void SetViewData()
        {
            // 器械高
            if( this.m_Data.BenchmarkWay == BenchMarkWay.Z ){
                this.label_HI.Visible = true;
                this.comboBox_IH.Visible = true;
                // ガイド
                this.textBox_Mes.Text = Properties.Resources.Help_KnownPoint_BM_Z;
            }else{
                this.label_HI.Visible = false;
                this.comboBox_IH.Visible = false;
                // ガイド
                this.textBox_Mes.Text = Properties.Resources.Help_KnownPoint_BM_HI;
            }
            // Puts the caret at the start so the replaced guide text is shown from its beginning.
            this.textBox_Mes.SelectionStart = 0;
        }

        /// <summary>
        /// Both selection buttons get their icons from the shared resource loader after the
        /// designer has created them.
        /// </summary>
        private void SetIconButton()
        {
            this.button_List.Icon = AppResources.LoadIcon(IconType.SelectList);
            this.button_Map.Icon = AppResources.LoadIcon(IconType.SelectMap);
        }

        // 既知点
        private void InitializeSelectCoord()
        {
            // The selector reads its candidate points from the job's data center.
            this.m_CoordSelect = new CoordSelectModule(this.m_Data.DataCenter);
            // A point confirmed in the selector arrives in coordSelect_ButtonOKClick, which stores
            // it as the benchmark.
            this.m_CoordSelect.ButtonOKClick += new EventHandler(coordSelect_ButtonOKClick);
            // The selector is given the combo box and both selection buttons.
            this.m_CoordSelect.ComboBox = this.comboBox_Coord;
            this.m_CoordSelect.Controls.Add(this.button_List);
            this.m_CoordSelect.Controls.Add(this.button_Map);
            this.m_CoordSelect.SeachWay = CoordSelectModule.SearchWayDefine.SearchOnlyButtonOK;

            // 道路座標入力
            this.m_CoordSelect.SelectedIndexChangedSecond += new CoordSelectModule.SelectedIndexChangedSecondDelegete(this.coordSelect_RoadCoordInput_Click);

            // 座標新規登録はしない
            if (!CoordSelectModule.IsAddData(this.m_Data.DataCenter))
            {
                // When new points cannot be added, the search type is set to ControlAndBMPoint;
                // otherwise the selector keeps its default type.
                this.m_CoordSelect.SearchPointType = CoordSelectModule.Type.ControlAndBMPoint;
            }
            
        }

        // 測定開始
        private void Event_ButtonMsr_Click(object sender, EventArgs e)
        {
            // Any failure in the measuring flow is shown in a message box, and the page stays
            // open.
            try
            {
                // 入力チェック
                if( !this.CheckInputData( this.m_Data.CoordBenchmark ) ) {
                    // Focus returns to the point box after any failed check, because every check
                    // concerns the chosen point.
                    this.comboBox_Coord.Focus();
                    return;
                }

                // 器械高を確定
                this.m_Data.HeightInstrument = this.comboBox_IH.Data;

                // The stacks and the saved mode are written after the input check passes but
                // before measuring, so they are kept even if the measurement is cancelled.
                this.comboBox_IH.WriteStack();           // 器械高をスタック
                this.comboBox_Coord.WriteStack(true);				// 座標名をスタック
                this.WriteReg();					// 測量方法を保存

                // AFPモードがPLSSの場合はフォーカスを合わせておく
                if (this.tsControl.AFPowerSave == Communications.TSControl.AFPowerSaveMode.AFOn)
                {
                    // フォーカスを合わせる
                    this.tsControl.FocusToPosition(this.m_Data.Station.InstrumentCoordinate, this.m_Data.CoordBenchmark.Coordinate);
                }

                // The measuring helper works on m_Data and exposes the raw observation as
                // TSRawData once Msr returns.
                StationSetupMSRTools msrTool = new StationSetupMSRTools(this.m_Data);
                StationSetupMeasureForm.FixedModeType fixedMode = StationSetupMeasureForm.FixedModeType.Distance;
                // Benchmark setup needs a 3D measurement, because the vertical distance is what
                // sets the height.
                this.m_Data.Dimention = Dimention.Dimention_3D;

                // Only an OK result continues; any other dialog result returns to this page with
                // nothing computed.
                if (DialogResult.OK == msrTool.Msr(Properties.Resources.Point_Benchmark, Properties.Resources.TitleStationBenchmark, fixedMode))
                {
                    // 整準チェック
                    if (!this.m_Tools.CheckMeasureLength(msrTool.TSRawData, this.tsControl))
                    {
                        // A failed length check returns before Benchmark_Calc, so no new
                        // instrument coordinate is computed for this measurement.
                        return;
                    }

                    // Benchmark_Calc overwrites CoordInst, and in Hi mode HeightInstrument as
                    // well, so the range check below sees the computed height.
                    this.Benchmark_Calc(msrTool.TSRawData);		// 後視点測量設置計算

                    // 器械点がない時は高さから器械高を取るので、値の範囲外エラー時があります
                    if (m_Data.BenchmarkWay == BenchMarkWay.Hi)
                    {
                        // The computed height is checked against the same limits as the input box,
                        // with one extra decimal of tolerance, before the result page is shown.
                        // Example: elevation 12.000, target height 1.500, vertical distance 2.000,
                        // station Z 15.000 gives a height of -3.500, which is accepted.
                        if (m_Data.HeightInstrument < -9.999 || m_Data.HeightInstrument > 99.999)
                        {
                            UIParts.MesBox.Show(Properties.Resources.WarMes_OverRangeHi, MessageBoxIcon.Warning);
                            // After this warning, CoordInst and HeightInstrument still hold the
                            // computed values until the next measurement replaces them.
                            return;
                        }
                    }

                    // 結果
                    this.MoveToThe_ResultPage();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // 入力チェック
        private bool CheckInputData(SurveyCoordinate coord)
        {
            // 選択
            if (coord == null || coord.IsEmpty())
            {
                // The checks run in a fixed order: a point is selected, it differs from the
                // station, it has a Z, and it may be used. The first one that fails shows its
                // warning and returns false.
                UIParts.MesBox.Show(Properties.Resources.WarMes_SelectBMCoord, MessageBoxIcon.Warning);
                return false;
            }
            // 器械点と同じ
            if (RoundCalc.Equals2D(coord.Coordinate, this.m_Data.DataCenter.CurrentStation.InstrumentCoordinate))
            {
                // The comparison is by plan position only, so a point with the station's N and E
                // is rejected even if its height differs.
                UIParts.MesBox.Show(Properties.Resources.WarMes_CorrectBMCoord, MessageBoxIcon.Warning);
                return false;
            }
            // Zチェック
            if (coord.Coordinate.Z == Distance.DataEmpty)
            {
                // A Z is required because Benchmark_Calc adds the benchmark's Z in both modes.
                UIParts.MesBox.Show( Properties.Resources.WarMes_NotHgtData_NotGo, MessageBoxIcon.Warning );
                return false;
            }

            // 使用可否チェック
            if (!StationControl.CanUseTheCoordinateForBenchMark(this.m_Data.DataCenter, this.m_Data.DataCenter.CurrentStation.StationID, coord))
            {
                UIParts.MesBox.Show(Properties.Resources.WarMes_NotUseBMSurveyCoord, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        // 測量方法をレジストリに書込
        private void WriteReg()
        {
            // Z is stored as 0 and Hi as 1.
            int iWay = (this.m_Data.BenchmarkWay == BenchMarkWay.Z ) ? 0 : 1;
            RegistryMgr.SetValue(StationSetup.RegRoot, StationSetup.RegBenchMarkWay, iWay);
        }

        // 器械高、器械位置
        private void Benchmark_Calc(TSRawData tsRawData)
        {
            // Zで計算
            if ( this.m_Data.BenchmarkWay == BenchMarkWay.Z ){
                // Z mode: the instrument elevation is the benchmark Z plus the target height,
                // minus the vertical distance and the typed instrument height; N and E are taken
                // from the station. Example: benchmark Z 12.000, target height 1.500, vertical
                // distance 2.000 and instrument height 1.450 give 10.050.
                Coordinate coord = this.m_Data.CoordBenchmark.Coordinate;
                Distance dZ		// 器械高(Z)
                     = coord.Z
                     + tsRawData.TargetHeight
                     - this.m_Data.Station.GetTargetVerticalDistance( tsRawData )
                     - this.m_Data.HeightInstrument;
                this.m_Data.CoordInst
                     = new SurveyCoordinate((double)this.m_Data.Station.InstrumentCoordinate.N,
                                            (double)this.m_Data.Station.InstrumentCoordinate.E,
                                            (double)dZ );
            }

            // 算出 IH
            else{
                // Hi mode keeps the station's N, E and Z and solves the same equation for the
                // instrument height instead.
                Coordinate coord = this.m_Data.CoordBenchmark.Coordinate;
                Distance dZ		// 器械高(Z)
                     = coord.Z
                     + tsRawData.TargetHeight
                     - this.m_Data.Station.GetTargetVerticalDistance( tsRawData )
                     - this.m_Data.Station.InstrumentCoordinate.Z;
                this.m_Data.CoordInst
                     = new SurveyCoordinate((double)this.m_Data.Station.InstrumentCoordinate.N,
                                            (double)this.m_Data.Station.InstrumentCoordinate.E,
                                            (double)this.m_Data.Station.InstrumentCoordinate.Z);
                // This replaces the height that Event_ButtonMsr_Click copied from comboBox_IH.
                this.m_Data.HeightInstrument = dZ;
            }
            // 補助
            this.m_Data.AngleBS = this.m_Data.Station.BackSightAngle;
        }

        // 結果ページへ
        private void MoveToThe_ResultPage()
        {
            // The result page is created once and reused, so measuring again shows the same page
            // with the updated shared data.
            if (this.m_Results == null)
            {
                // The result form is built over m_Data and registered with the base page set only
                // once.
                this.m_Results = new Benchmark_ResultsForm(this.m_Data);
                base.Add(this.m_Results);
            }
            base.MoveToThePage(this.m_Results);
        }

        // [キャンセル]ボタン
        private void Event_ButtonPrev_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Cancel closes with false, while the end menu closes with true after
                // confirmation.
                base.CloseAll( false );
            }
            catch( Exception ex ){
                ExceptionMessage.Show(ex);
            }
        }

        // Ｚ座標の高を測定する
        private void Event_RadioButtonZ_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Only the Z button's handler sets the mode; the two buttons are grouped, so Z's
                // CheckedChanged also fires when Hi is picked.
                this.m_Data.BenchmarkWay = this.radioButton_Z.Checked ? BenchMarkWay.Z : BenchMarkWay.Hi;
                // Shows or hides the height box and swaps the guide text for the new mode.
                this.SetViewData();
                // Asks pictureBox_Mes to repaint after the mode change.
                this.pictureBox_Mes.Invalidate();
            }
            catch( Exception ex ){
                ExceptionMessage.Show(ex);
            }
        }

        // 器械高から器械点の高を求める
        private void Event_RadioButtonHI_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        // 座標選択
        private void Event_ComboBoxCoord_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Whatever the selector returns replaces the benchmark; a null or empty point is
                // caught by CheckInputData when measuring.
                this.m_Data.CoordBenchmark = this.m_CoordSelect.SelectedIndexChanged();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // ボタン/リスト
        private void Event_ButtonList_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The list picker is given the current benchmark as its starting point.
                this.m_CoordSelect.SelectListCoord(this, this.m_Data.CoordBenchmark);
            }
            catch( Exception ex ){
                ExceptionMessage.Show(ex);
            }
        }

        // ボタン/地図
        private void Event_ButtonMap_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The map picker is given CoordInst, the instrument position, rather than the
                // benchmark.
                this.m_CoordSelect.SelectMapCoord(this, this.m_Data.CoordInst);
            }
            catch( Exception ex ){
                ExceptionMessage.Show(ex);
            }
        }

        // 座標選択確定
        private void coordSelect_ButtonOKClick(object sender, EventArgs e)
        {
            try
            {
                this.m_Data.CoordBenchmark = this.m_CoordSelect.SurveyCoordinate;
                // The stored point is written back into the combo box so its text matches the
                // selection.
                this.m_CoordSelect.SetComboBoxItems(this.m_Data.CoordBenchmark);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // 道路座標から座標を読込する
        private bool coordSelect_RoadCoordInput_Click(ref SurveyCoordinate coord)
        {
            // If RoadOffset throws, the error is shown and false is returned, so the combo box
            // treats the road input as not done.
            bool result = false;
            try
            {
                // coord is passed by ref so RoadOffset can replace the caller's point.
                return StationSetup.RoadOffset(ref coord);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            // Reached only after an exception, and result is still false at that point.
            return result;
        }

        // [測量終了]が押された
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // The module is closed only when AskEndModule returns true.
                if( StationSetup.AskEndModule() )
                {
                    base.CloseAll( true );
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // 作図
        protected override void OnPaintDraw(DrawDraw draw)
        {
            try
            {
                // Each repaint reads m_Data, so the drawing follows the current benchmark and
                // results.
                StationSetupDraw.Draw(draw, this.m_Data, false);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // 初期化
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();
                // The items are refilled on each page load, so the add-new and road entries follow
                // the job's current rules.
                this.SetComboBoxItems();
            }
            catch( Exception ex ){
                ExceptionMessage.Show(ex);
            }
        }

        // コンボボックス
        private void SetComboBoxItems()
        {
            // The add-new and road-coordinate entries are offered only when the job allows adding
            // data; the road entry also needs a nonzero HorizontalID.
            System.Collections.Generic.List<string> items = new System.Collections.Generic.List<string>();
            items.Clear();
            if (CoordSelectModule.IsAddData(this.m_Data.DataCenter))
            {
                items.Add(AppResources.ComboBox_NewPoint);
                if (this.m_Data.DataCenter.Horizontal.HorizontalID != 0)
                {
                    items.Add(AppResources.ComboBox_RoadCoordPoint);
                }
            }
            this.comboBox_Coord.SetAddString( items );
            this.comboBox_Coord.ReadStack(StationSetup.StackCoordBenchimark, string.Empty);	// 点名をクリア
            // The stacked height is loaded, with 0 used when the stack is empty.
            this.comboBox_IH.ReadStack_Height((Distance)0);
        }

        // 測定開始
        private void button_Msr_Click(object sender, System.EventArgs e)
        {
            // These designer-wired handlers forward to the Event_ methods, which hold the logic
            // and the error handling.
            this.Event_ButtonMsr_Click(sender, e);
        }

        // [戻る]ボタン
        private void button_Prev_Click(object sender, System.EventArgs e)
        {
            this.Event_ButtonPrev_Click(sender, e);
        }

        // Ｚ
        private void radioButton_Z_CheckedChanged(object sender, System.EventArgs e)
        {
            this.Event_RadioButtonZ_CheckedChanged(sender, e);
        }

        // HI
        private void radioButton_HI_CheckedChanged(object sender, System.EventArgs e)
        {
            // Forwards to an empty handler, so a change of radioButton_HI has no effect of its
            // own.
            this.Event_RadioButtonHI_CheckedChanged(sender, e);
        }

        // 座標選択
        private void comboBox_Coord_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.Event_ComboBoxCoord_SelectedIndexChanged(sender, e);
        }

        // ボタン/リスト
        private void button_List_Click(object sender, System.EventArgs e)
        {
            this.Event_ButtonList_Click(sender, e);
        }

        // ボタン/地図
        private void button_Map_Click(object sender, System.EventArgs e)
        {
            this.Event_ButtonMap_Click(sender, e);
        }
    }
}
