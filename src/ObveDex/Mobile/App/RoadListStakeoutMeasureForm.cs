/*
 * Drives the stakeout measurement screen for a road point list, and the cross-section point picker
 * used alongside it. RoadListStakeoutMeasureForm sends the OK button either through the record
 * screen, whose callback stores the recorded name and SO_ID, or straight to RecordModule.
 * RecordModule marks the point measured, writes it to the database, advances the list form and
 * closes this form. SelectModule holds one cross-section and the chosen composed point. It fills
 * the stake combo box with unique non-empty codes and moves the selection icon on a map tap or a
 * combo pick. Drawing maps height to N and centreline length to E.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.UIParts.CoordinateControlEx;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 道路リスト計測・基底クラス
    /// </summary>
    internal sealed class RoadListStakeoutMeasureForm : StakeoutMeasureForm
    {
        /// <summary>
        /// 使用データ
        /// </summary>
        private RoadListSelectForm m_Form;
        /// <summary>
        /// m_Form supplies the current stakeout info for the record screen and moves to the next
        /// point after a save; m_Data supplies the DataCenter used for the database update and the
        /// log writer.
        /// </summary>
        private RoadListData m_Data;

        /// <summary>
        /// 計測開始フラグ
        /// </summary>
        bool m_LogFlag = false;

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RoadListStakeoutMeasureForm()
        {
            // This constructor leaves m_Form and m_Data null, and RecordModule and RoadStakeoutLog
            // dereference both, so the save and log paths need the other constructor.
            InitializeComponent();
        }
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">データ</param>
        public RoadListStakeoutMeasureForm(RoadListSelectForm form, RoadListData data)
            : base(data)
        {
            // InitializeComponent can run before the fields are stored because it only applies
            // resources and subscribes form_ButtonOK_Click.
            InitializeComponent();

            m_Form = form;
            m_Data = data;
        }

        /// <summary>
        /// 道路リスト杭打ち情報
        /// </summary>
        public RoadStakeoutPointInfo StakeoutInfo { get; set; }

        /// <summary>
        /// Form Open 処理  
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                // Exceptions from the base page-load logic are shown to the user instead of
                // escaping the page event.
                base.OnPageLoad();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ボタン押下時イベントメソッド
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">押下時イベント</param>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // When IsRecord holds, the record screen opens and the save finishes later in
                // recordForm_ButtonOK_Clicked; otherwise an IsOK press saves at once without that
                // screen, and with neither flag set the press does nothing.
                if (IsRecord)
                {
                    // Passes the list form's current stakeout info, the completion callback and
                    // the list form itself; the callback expects its sender to be a
                    // RecordSuperClass.
                    Module(m_Form.GetCurrentStakeoutInfo(), CoordinateControl.StakeoutType.StakeoutRoad_List, new EventHandler(recordForm_ButtonOK_Clicked), m_Form);
                }
                else if (IsOK)
                {
                    RecordModule();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 記録モジュール
        /// </summary>
        private void RecordModule()
        {
            // StakeoutInfo must be set before OK is pressed; if it is null, the exception is
            // reported by the caller's catch block.
            StakeoutInfo.RoadSOInfo.Measured = true;
            // Builds a new TSRawData from the base form's current TSRawData and stores it on
            // StakeoutInfo; RoadStakeoutLog reads this value later, so logging has to follow this
            // step.
            StakeoutInfo.TsRawData = new TSRawData(TSRawData);

            // Record is set only on the record-screen path; an IsOK-only save marks the point
            // measured but leaves Record as it was.
            if (IsRecord)
            {
                StakeoutInfo.Record = true;
            }

            // The database write comes first, then the list form moves to its next point, then
            // this form closes with the list form passed to Close.
            StakeoutInfo.RoadSOInfo.UpdateToDB(m_Data.DataCenter);
            m_Form.RecordDB_SelectNextPoint();
            Close(m_Form);
        }

        /// <summary>
        /// 記録画面カレントポイント保存終了時のイベント
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void recordForm_ButtonOK_Clicked(object sender, EventArgs e)
        {
            try
            {
                // The sender must be the record screen; any other sender throws
                // InvalidCastException, which the catch below shows.
                CoordinateControlEx.RecordSuperClass form = (CoordinateControlEx.RecordSuperClass)sender;

                // The recorded name and chosen SO_ID are copied before RecordModule runs, so the
                // SO_ID is part of the RoadSOInfo written by UpdateToDB.
                StakeoutInfo.MeasureCoordinate.PointName = form.CoordinateControlEx.RecordedPointName;
                int selectedId = form.SO_ID;
                StakeoutInfo.RoadSOInfo.SO_ID = selectedId;

                RecordModule();

                // Logging runs after RecordModule because the log entry uses the TsRawData that
                // RecordModule has just attached.
                RoadStakeoutLog(StakeoutInfo, StakeoutInfo.MeasureCoordinate);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 道路杭打ち計測出力
        /// </summary>
        /// <param name="stakeoutInfo">Stakeout data</param>
        /// <param name="coordinate">measure coordinate</param>
        private void RoadStakeoutLog(BaseStakeoutInfo stakeoutInfo, SurveyCoordinate coordinate)
        {
            // A new LogRecord is built on each call over the shared log writer and current
            // station; only m_LogFlag carries over between calls.
            LogRecord log = new LogRecord(m_Data.DataCenter.LogWriter, m_Data.DataCenter.CurrentStation);

            // The StkRoadCalc header with target PointList is written only for the first logged
            // point of this form instance. Example: three recordings in one session give one
            // header followed by three child entries.
            if (!m_LogFlag)
            {
                log.LogStart(TagNo.StkRoadCalc);
                log.LogOutAtrb(AtrNo.Target, (int)B_ChildTarget.PointList);

                log.LogEnd();

                m_LogFlag = true;
            }

            log.LogChildStkRoad(stakeoutInfo.StakeoutCoordinate, stakeoutInfo.TsRawData, coordinate);
        }

        /// <summary>
        /// Hooked to ButtonOKClick in InitializeComponent; forwards to the handler that holds the
        /// exception handling.
        /// </summary>
        void form_ButtonOK_Click(object sender, EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components when present, then always defers to the base form's
            // disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoadListStakeoutMeasureForm));
            this.panel_Back.SuspendLayout();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox
            // 
            resources.ApplyResources(this.pictureBox, "pictureBox");
            // 
            // label_Info4
            // 
            resources.ApplyResources(this.label_Info4, "label_Info4");
            // 
            // label_Info3
            // 
            resources.ApplyResources(this.label_Info3, "label_Info3");
            // 
            // label_Info2
            // 
            resources.ApplyResources(this.label_Info2, "label_Info2");
            // 
            // label_Info1
            // 
            resources.ApplyResources(this.label_Info1, "label_Info1");
            // 
            // label_Data4
            // 
            resources.ApplyResources(this.label_Data4, "label_Data4");
            // 
            // label_Data3
            // 
            resources.ApplyResources(this.label_Data3, "label_Data3");
            // 
            // label_Data2
            // 
            resources.ApplyResources(this.label_Data2, "label_Data2");
            // 
            // label_Data1
            // 
            resources.ApplyResources(this.label_Data1, "label_Data1");
            // 
            // label_Title4
            // 
            resources.ApplyResources(this.label_Title4, "label_Title4");
            // 
            // label_Title3
            // 
            resources.ApplyResources(this.label_Title3, "label_Title3");
            // 
            // label_Title2
            // 
            resources.ApplyResources(this.label_Title2, "label_Title2");
            // 
            // label_Title1
            // 
            resources.ApplyResources(this.label_Title1, "label_Title1");
            // 
            // button_View
            // 
            resources.ApplyResources(this.button_View, "button_View");
            // 
            // pictureBox_Title4
            // 
            resources.ApplyResources(this.pictureBox_Title4, "pictureBox_Title4");
            // 
            // pictureBox_Title3
            // 
            resources.ApplyResources(this.pictureBox_Title3, "pictureBox_Title3");
            // 
            // pictureBox_Title2
            // 
            resources.ApplyResources(this.pictureBox_Title2, "pictureBox_Title2");
            // 
            // pictureBox_Title1
            // 
            resources.ApplyResources(this.pictureBox_Title1, "pictureBox_Title1");
            // 
            // label_Message
            // 
            resources.ApplyResources(this.label_Message, "label_Message");
            // 
            // pictureBox_Data1
            // 
            resources.ApplyResources(this.pictureBox_Data1, "pictureBox_Data1");
            // 
            // pictureBox_Data2
            // 
            resources.ApplyResources(this.pictureBox_Data2, "pictureBox_Data2");
            // 
            // pictureBox_Data3
            // 
            resources.ApplyResources(this.pictureBox_Data3, "pictureBox_Data3");
            // 
            // pictureBox_Data4
            // 
            resources.ApplyResources(this.pictureBox_Data4, "pictureBox_Data4");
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
            // RoadListStakeoutMeasureForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Name = "RoadListStakeoutMeasureForm";
            this.PanelButton = true;
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Back.ResumeLayout(false);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// 側線点選択用(クロスビュー計測用)
    /// </summary>
    public class SelectModule
    {
        /// <summary>
        /// 一度描画されたかどうか
        /// </summary>
        private bool m_DrawFlag;

        /// <summary>
        /// 中心線のLineEntity
        /// </summary>
        private CadLineEntity m_LineEntity_Center;

        /// <summary>
        /// 選択した点を示すアイコンのエンティティメンバ
        /// </summary>
        private CadIconEntity m_IconEntity_Select;

        /// <summary>
        /// m_ComboBoxStkで選択されたコンボボックスのインデックスを一時的に格納するメンバ
        /// </summary>
        private List<int> m_ListIndexStk = new List<int>();

        /// <summary>
        /// 横断の構成点情報
        /// </summary>
        private XSection m_XSection = new XSection();
        /// <summary>
        /// Replacing the section does not reset DrawFlag, so SetComboBoxItem will not redraw or
        /// refill until DrawFlag is set back to false.
        /// </summary>
        public XSection XSection
        {
            get { return m_XSection; }
            set { m_XSection = value; }
        }

        /// <summary>
        /// 構成点情報(まだ計測してない点の場合、値は全部初期値)
        /// </summary>
        private ComposedPointEx m_ComposedPoint = new ComposedPointEx();
        /// <summary>
        /// This is the current selection. A map tap or combo pick copies into it with
        /// SetComposedPoint, and ComboBoxStkSelectedIndexMain and SetComboBox_StkPoint replace it
        /// with an empty ComposedPointEx when they clear it.
        /// </summary>
        public ComposedPointEx ComposedPoint
        {
            get { return m_ComposedPoint; }
            set { m_ComposedPoint = value; }
        }

        /// <summary>
        /// DrawFlag gates SetComboBoxItem: once it is true, later calls skip drawing and combo
        /// filling until it is set to false again.
        /// </summary>
        public bool DrawFlag
        {
            get { return m_DrawFlag; }
            set { m_DrawFlag = value; }
        }

        /// <summary>
        /// 道路側線が選択されているかどうか
        /// (道路側線ＤＢが無くなりますと、この機能を使って計測点の有無を判断します)
        /// </summary>
        public bool IsXSectionSelected
        {
            get
            {
                // A section counts as selected only when it exists, has a point list and its
                // cumulative distance is not DataEmpty; an empty but non-null point list still
                // counts.
                if (m_XSection == null || m_XSection.ComposedPoints == null || m_XSection.CumulativDist == Distance.DataEmpty)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// 横断選択アイコン描画する
        /// </summary>
        public void DrawSelectIcon(CadDraw cadDraw, Distance height, Distance length)
        {
            // This overload deletes any previous icon and draws a new one at the given height and
            // length, while the private overload moves the existing icon in place.
            Coordinate coord = GetMapCoord(height, length);

            if (m_IconEntity_Select != null)
            {
                cadDraw.DeleteIcon(m_IconEntity_Select);
                m_IconEntity_Select = null;
            }

            m_IconEntity_Select = cadDraw.DrawIcon(IconType.SelectedPoint, coord);
        }

        /// <summary>
        /// ライン描画する
        /// </summary>
        public CadLineEntity DrawLine(CadDraw cadDraw, Coordinate coordStart, Coordinate coordEnd,  CadDraw.CadDrawColor color, CadEntity.LineStyle style)
        {
            if (cadDraw != null)
            {
                Coordinate start;
                Coordinate end;

                // Inputs are read as N = height and E = centreline length and passed through
                // GetMapCoord, so on river sections the drawn E is negated; with a null cadDraw
                // nothing is drawn and null is returned.
                start = GetMapCoord(coordStart.N, coordStart.E);
                end = GetMapCoord(coordEnd.N, coordEnd.E);

                return cadDraw.DrawLine(start, end, color, style);
            }
            return null;
        }

        /// <summary>
        /// 中心線を描画する
        /// 今は中心はIndex==0に固定する
        /// </summary>
        public void DrawCenterLine(CadDraw cadDraw)
        {
            // Viewport entries 0 and 1 give the N extent, so the line spans the visible N range at
            // the E of the centre point.
            Coordinate[] vCoord = cadDraw.CadControl.GetCurrentViewport();
            // The centre point is taken as index 0, so an empty point list draws nothing.
            int centerIndex = 0;

            if (0 <= centerIndex && centerIndex < m_XSection.ComposedPoints.Count)
            {
                Coordinate c = GetMapCoord(m_XSection.ComposedPoints[centerIndex]);
                Coordinate start = new Coordinate(vCoord[0].N, c.E);
                Coordinate end = new Coordinate(vCoord[1].N, c.E);

                // The line entity is created once and then moved with EditEntity; InitView drops
                // the reference so that a fresh entity is drawn after the layer is rebuilt.
                if (m_LineEntity_Center == null)
                {
                    m_LineEntity_Center = cadDraw.DrawLine(start, end, CadDraw.CadDrawColor.Gray);
                }
                else
                {
                    m_LineEntity_Center.LocationStart = start;
                    m_LineEntity_Center.LocationEnd = end;

                    cadDraw.EditEntity(m_LineEntity_Center);
                }
            }
        }

        /// <summary>
        /// 中心線を描画する
        /// (セットに入ってる点情報と適格にやり方が異なるので、計画配置図を行けるに対しての処置)
        /// </summary>
        public void DrawCenterLine(CadDraw cadDraw, Coordinate coordCL)
        {
            Coordinate[] vCoord = cadDraw.CadControl.GetCurrentViewport();
            // Here the supplied coordinate's Z is used as the height and its N as the centreline
            // length before mapping.
            Coordinate c = GetMapCoord(coordCL.Z, coordCL.N);
            Coordinate start = new Coordinate(vCoord[0].N, c.E);
            Coordinate end = new Coordinate(vCoord[1].N, c.E);

            if (m_LineEntity_Center == null)
            {
                m_LineEntity_Center = cadDraw.DrawLine(start, end, CadDraw.CadDrawColor.Gray);
            }
            else
            {
                m_LineEntity_Center.LocationStart = start;
                m_LineEntity_Center.LocationEnd = end;

                cadDraw.EditEntity(m_LineEntity_Center);
            }
        }

        /// <summary>
        /// 対象横断図が選択されたイベント
        /// </summary>
        public void CadControlSelectEntityMain(CadControl.SelectEntityEventArgs e, ComboBoxString comboBox_StkPoint, CadDraw cadDraw)
        {
            // Each non-point entity resets isSelectedPoint, so the fail sound plays only when the
            // last entity examined was a point and none was selected. Example: [line, unmatched
            // point] plays it, while [unmatched point, line] plays nothing.
            bool isSelected = false;
            bool isSelectedPoint = false;

            foreach (CadEntity entity in e.EntityList)
            {
                if (entity.Type == CadEntity.EntityType.Point)
                {
                    CadPointEntity cadPoint = new CadPointEntity(new Coordinate(), "");
                    cadPoint = (CadPointEntity)entity;

                    isSelectedPoint = true;
                    // The point entity's name is matched against the composed-point codes; no
                    // match gives -1, and the lowest index wins when codes repeat.
                    int index = GetComposedIndex(cadPoint.Name);

                    if (!CheckSelectablePoint(index))
                    {
                        continue;
                    }

                    // Only the first selectable point is used: the combo box selection, the stored
                    // composed point and the icon are updated, then the loop stops.
                    SetSelectedIndex_StkPoint(cadPoint.Name, comboBox_StkPoint);

                    SetSelectEntity(index, true, true, cadDraw);

                    
                    isSelected = true;

                    break;
                }
                else
                {
                    isSelectedPoint = false;
                }
            }

            if (isSelectedPoint && !isSelected)
            {
                Sound_Fail();
            }
        }

        /// <summary>
        /// 別のコントロール(コンボボックス)で指定されたコードから割り出した該当する横断地点を割り出す
        /// </summary>
        private int GetComposedIndex(string code)
        {
            for (int i = 0; i < m_XSection.ComposedPoints.Count; i++)
            {
                if (m_XSection.ComposedPoints[i].Code == code)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// 横断で選択できる点かどうかチェックする
        /// </summary>
        private bool CheckSelectablePoint(int index)
        {
            // Only the index range is checked, so any point whose code matched is selectable; a -1
            // from a failed lookup is rejected here.
            if (0 <= index && index < m_XSection.ComposedPoints.Count)
            {
                ComposedPoint target = m_XSection.ComposedPoints[index];

                return true;
            }

            return false;
        }

        /// <summary>
        /// 各マップで選択された点を描画する
        /// mode==trueの場合、個別対象設備情報画面用で選ばれたわけ(マップに触ったわけ)
        /// </summary>
        private void SetSelectEntity(int index, bool mode, bool type, CadDraw cadDraw)
        {
            // A negative index returns before any sound, copy or redraw.
            if (index < 0)
            {
                return;
            }

            if (mode)
            {
                // マップで選択した
                Sound_Pic();
            }

            // The icon position is read from m_ComposedPoint, so the copy must come before the
            // icon is moved.
            FindMeasureCoord(index);

            DrawSelectIcon(cadDraw);
        }

        /// <summary>
        /// 構成店情報から各計測点情報を取る
        /// </summary>
        private void FindMeasureCoord(int i)
        {
            // The copy happens only for a selected section and an in-range index; otherwise
            // m_ComposedPoint keeps its previous value.
            if (IsXSectionSelected)
            {
                if (0 <= i && i < m_XSection.ComposedPoints.Count)
                {
                    ComposedPoint cp = m_XSection.ComposedPoints[i];
                    
                    m_ComposedPoint.SetComposedPoint(cp);
                    
                }
            }
        }

        /// <summary>
        /// Infoラベルに文字を追加する
        /// </summary>
        private string Add(string input, string addStr1, string addStr2, bool mode)
        {
            // Builds "label:value" text and appends CRLF when mode is true. Example: Add("", "No",
            // "3") returns "No:3\r\n".
            input += addStr1;
            input += ":";
            input += addStr2;

            if (mode)
            {
                input += "\r\n";
            }
            return input;
        }

        /// <summary>
        /// Infoラベルに文字を追加する
        /// </summary>
        private string Add(string input, string addStr1, string addStr2)
        {
            return Add(input, addStr1, addStr2, true);
        }

        private void Sound_Pic()
        {
            Sound sound = new Sound(Sound.CommonSound.Pic);
            sound.Play();
        }

        // エラーした場合に発生するイベント 
        private void Sound_Fail()
        {
            Sound sound = new Sound(Sound.CommonSound.Fail);
            sound.Play();
        }

        /// <summary>
        /// 階層に対する横断点を選択したら起きることに対しての処理をかばねる
        /// </summary>
        public void ComboBoxStkSelectedIndexMain(int selectedIndex, CadDraw cadDraw, ComboBoxString comboBoxStk)
        {
            // The selection is cleared first, so an unmatched code leaves an empty
            // ComposedPointEx; a selectedIndex of -1 also removes the icon.
            m_ComposedPoint = new ComposedPointEx();
            if (selectedIndex != -1)
            {
                SetupToComposedPoint_FromStk(selectedIndex, comboBoxStk);
                DrawSelectIcon(cadDraw);
            }
            else
            {
                DeleteSelectIcon(cadDraw);
            }
        }

        /// <summary>
        /// 構成点情報にデータを設定(階層点対象設備で)
        /// </summary>
        private void SetupToComposedPoint_FromStk(int index, ComboBoxString comboBoxStk)
        {
            if (m_XSection != null && m_XSection.ComposedPoints != null)
            {
                // The lookup uses the combo box text, not the index, because SetComboBox drops
                // empty and duplicate codes, so combo positions can differ from point indices.
                // Example: codes CL, empty, L1 give items CL, L1.
                int i = GetIndexOfXSection(comboBoxStk.Text);

                if (i != -1 && 0 <= i && i < m_XSection.ComposedPoints.Count)
                {
                    ComposedPoint cp = m_XSection.ComposedPoints[i];

                    // 座標を登録
                    m_ComposedPoint.SetComposedPoint(cp);
                        
                }
            }
        }

        /// <summary>
        /// 横断・マップの描画を行い、セットするためのコンボボックス情報をセットする
        /// </summary>
        public void SetComboBoxItem(XSectionCadControl xSectionCadControl, CadDraw cadDraw, ComboBoxString comboBox_StkPoint)
        {
            // Runs once per DrawFlag cycle: draw the section view, rebuild the map layer, then
            // fill the combo box and try to restore the previous selection.
            if (!m_DrawFlag)
            {
                DrawXSection(xSectionCadControl);

                InitView(cadDraw);

                // 対象設備のコンボボックスをセットする
                SetComboBox_StkPoint(comboBox_StkPoint, m_ListIndexStk);

                // フラグ処理
                m_DrawFlag = true;
            }
        }

        /// <summary>
        /// 横断描画をする
        /// </summary>
        private void DrawXSection(XSectionCadControl xSectionCadControl)
        {
            // With no selected section, the cross-section control's data, entities and label are
            // all cleared and nothing is drawn.
            if (!IsXSectionSelected)
            {
                xSectionCadControl.DeleteSetupData();
                xSectionCadControl.DeleteEntityAll();
                xSectionCadControl.SetLabelXSectionText(string.Empty);

                return;
            }

            // The label text is the resource prefix followed by the section name.
            xSectionCadControl.SetupData(m_XSection);
           
            // ラベルに横断名を設定する
            xSectionCadControl.SetLabelXSectionText(Properties.Resources.View_XSection + this.XSection.Name);

            //マージンを30に設定
            xSectionCadControl.SetExtentMargin(30);
        }

        /// <summary>
        /// 横断図とマップをクリアして点を描画する
        /// </summary>
        private void InitView(CadDraw cadDraw)
        {
            // Deleting and recreating the named layer clears earlier icons before SetIcon draws
            // one icon for each composed point.
            cadDraw.DeleteLayer(LayerName);
            cadDraw.CreateLayer(LayerName, true);
            SetIcon(cadDraw);

            // The references are dropped so that the next selection icon and centre line are drawn
            // new instead of edited.
            m_IconEntity_Select = null;
            m_LineEntity_Center = null;
        }

        /// <summary>
        /// 新しく追加したレイヤー名の文字列を返す
        /// </summary>
        private static string LayerName
        {
            get { return "RoadpointLayer"; }
        }

        /// <summary>
        /// 構成点に応じるアイコンを描く
        /// 〇測量済み　×未測量
        /// </summary>
        private void SetIcon(CadDraw cadDraw)
        {
            FindRecordData(
        IconType.CurScVisibleSphere,
        IconType.CurScVisibleTriangle,
        cadDraw);
        }

        /// <summary>
        /// 記録してるかどうか見つける
        /// </summary>
        private void FindRecordData(IconType iconMeasure, IconType iconNotMsr, CadDraw cadDraw)
        {
            // Draws one icon for each composed point, using the measured or not-measured icon as
            // CheckMeasuredPoint decides; a null section or point list draws nothing.
            IconType iconType;
            if (m_XSection == null || m_XSection.ComposedPoints == null)
            {
                return;
            }
            foreach (ComposedPoint comP in m_XSection.ComposedPoints)
            {
                iconType = CheckMeasuredPoint(comP) ? iconMeasure : iconNotMsr;
                DrawIconOnXsection(comP, iconType, cadDraw);
            }
        }

        /// <summary>
        /// 計測済みかどうかを返す
        /// </summary>
        private bool CheckMeasuredPoint(ComposedPoint data)
        {
            return false;
        }

        /// <summary>
        /// 位置座標にアイコンを描く
        /// </summary>
        private void DrawIconOnXsection(ComposedPoint data, IconType type, CadDraw cadDraw)
        {
            Coordinate coord = GetMapCoord(data);

            //-ここで線種を見つけてアイコンを書く
            cadDraw.DrawIcon(type, coord);
        }

        /// <summary>
        /// point座標から横断図の描点用座標に変換して返す　※nullだった場合はすとんと落とす処理
        /// </summary>
        /// <returns>nullだった場合はすとんと落とす処理(成果図はこの処理、等固定値のデータ)</returns>
        private Coordinate GetMapCoord(ComposedPoint point)
        {
            Coordinate coord;
            // A null point maps to an all-DataEmpty coordinate instead of throwing.
            if (point == null)
            {
                coord = new Coordinate(Distance.DataEmpty, Distance.DataEmpty, Distance.DataEmpty);
            }
            else
            {
                coord = GetMapCoord(point.Height, point.CLLength);
            }

            return coord;
        }

        /// <summary>
        /// ＣＬ距離を渡してY値座標に変換して返す
        /// </summary>
        private Coordinate GetMapCoord(Distance height, Distance length)
        {
            // NSは逆表示なので
            Distance yValue = IsStructureTypeRiver ? -length : length;
            // Height becomes N and centreline length becomes E, negated for river types. Example:
            // height 2 and length 5 give (2, 5), or (2, -5) on a river section.
            return new Coordinate(height, yValue);
        }

        /// <summary>
        /// マップと横断図のNSの変換設定を読む
        /// </summary>
        private bool IsStructureTypeRiver
        {
            get
            {
                // River and PaviorRiver are the only types that flip E; a null section counts as
                // not a river.
                if (m_XSection != null)
                {
                    if (m_XSection.StructureType == DBManager.StructureType.River || m_XSection.StructureType == DBManager.StructureType.PaviorRiver)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// 選択中の構成点にアイコンを描画する
        /// </summary>
        private void DrawSelectIcon(CadDraw cadDraw)
        {
            // The position comes from the stored selection; the icon is created the first time and
            // then moved with EditEntity.
            Coordinate coord = GetMapCoord(m_ComposedPoint.GetComposedPoint());

            if (m_IconEntity_Select == null)
            {
                m_IconEntity_Select = cadDraw.DrawIcon(IconType.SelectedPoint, coord);
            }
            else
            {
                m_IconEntity_Select.Location = coord;

                cadDraw.EditEntity(m_IconEntity_Select);
            }
        }

        /// <summary>
        /// 選択アイコンを削除する
        /// </summary>
        private void DeleteSelectIcon(CadDraw cadDraw)
        {
            if (m_IconEntity_Select != null)
            {
                cadDraw.DeleteIcon(m_IconEntity_Select);
                m_IconEntity_Select = null;
            }
        }

        /// <summary>
        /// 構成点情報のIndexを文字列だけで獲る
        /// </summary>
        private int GetIndexOfXSection(string Code)
        {
            // Uses the same first-match code search as GetComposedIndex, but through the public
            // XSection property; it returns -1 when no code matches.
            for (int i = 0; i < this.XSection.ComposedPoints.Count; i++)
            {
                if (this.XSection.ComposedPoints[i].Code == Code)
                {
                    return i;
                }
            }

            return -1;
        }

        // ------------ 横断選択の描画 ------------

        /// <summary>
        /// 杭Noコンボボックスに、構成点リストのCodeを登録する
        /// </summary>
        private void SetComboBox_StkPoint(ComboBoxString comboBox_StkPoint, List<int> listIndexStk)
        {
            // After the refill, the previous selection's code is selected again; if that code is
            // no longer listed, the stored selection is cleared.
            SetComboBox(comboBox_StkPoint, listIndexStk);

            if (!SetSelectedIndex_StkPoint(m_ComposedPoint.Code, comboBox_StkPoint))
            {
                m_ComposedPoint = new ComposedPointEx(); //--コードがなかった場合、 中の情報をクリアする
            }
        }

        /// <summary>
        /// 引数で受け取った杭Noコンボボックスをクリアし、構成点情報から文字列コードを自動で登録する
        /// </summary>
        private void SetComboBox(ComboBoxString comboBox, List<int> listIndex)
        {
            // Items and the index list are cleared together, so combo position k pairs with
            // listIndex[k]. Example: codes CL, empty, L1 give a stored list of 0, 2.
            comboBox.Items.Clear();
            listIndex.Clear();

            if (!IsXSectionSelected)
            {
                //--データがなかったらなにもしない
                return;
            }

            // Codes are added in point order, skipping empty codes and codes already present, so
            // each item records the first point that has its code.
            for (int i = 0; i < m_XSection.ComposedPoints.Count; i++)
            {
                string code = m_XSection.ComposedPoints[i].Code;

                // 前回登録したコードかどうかチェックする
                bool exist = false;
                for (int j = 0; j < comboBox.Items.Count; j++)
                {
                    string komiCode = (string)comboBox.Items[j];
                    if (komiCode == code)
                    {
                        exist = true;
                        break;
                    }
                }

                if (!exist)
                {
                    // 新規に登録する（コードが空の場合は登録しない）
                    if (code != string.Empty)
                    {
                        comboBox.Items.Add(code);
                        listIndex.Add(i);
                    }
                }
            }
        }

        /// <summary>
        /// 杭Noコンボボックスに、渡された地番に相当する文字列があれば選択状態にする
        /// </summary>
        private bool SetSelectedIndex_StkPoint(string code, ComboBoxString comboBox_StkPoint)
        {
            // The selection is reset to -1 first, so a missing code leaves nothing selected;
            // otherwise the first equal item is chosen and true is returned.
            comboBox_StkPoint.SelectedIndex = -1;
            for (int i = 0; i < comboBox_StkPoint.Items.Count; i++)
            {
                string komiCode = (string)comboBox_StkPoint.Items[i];

                if (komiCode == code)
                {
                    comboBox_StkPoint.SelectedIndex = i;
                    return true;
                }
            }

            return false;
        }
    }
}
