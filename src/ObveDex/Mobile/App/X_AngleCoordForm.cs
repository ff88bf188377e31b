/*
 * Runs the first page of a known-line (X) station setup. The user picks one known point P1 through
 * the combo box or the list and map buttons, all handled by CoordSelectModule, and in 3D also
 * picks a target height. Measure validates P1, saves the combo histories and the 2D/3D choice to
 * the registry, takes one distance-mode observation and stores it in the shared StationSetupData's
 * resection data. It then moves to an X_AngleForm page, created once and reused. The 2D/3D state
 * is read from the registry on page load and kept in step across m_Data, the target-height combo
 * and the selector whenever the checkbox changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// X_AngleCoordクラスです。
    /// </summary>
    internal sealed class X_AngleCoordForm : BaseFormNextPrevPicture
    {

        /// <summary>
        /// デザイナが必要とするコンポーネント変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        private BaseGroupBox groupBox;
        private Label label_Point1;
        private ComboBoxString comboBox_Coord;
        private BaseButton button_List;
        private BaseButton button_Map;
        private Label label_HT;
        private ComboBoxDistance comboBox_HT;

        /// <summary>
        /// Created in InitializeComponent as part of components, with this form as its
        /// SynchronizationObject; it is passed to the measured-length check.
        /// </summary>
        private Communications.TSControl   tsControl;
        
        private CheckBox checkBox_3D;
        
        /// <summary>
        /// Shared with m_Tools, the StationSetupTools instances and the X_AngleForm page, so values
        /// set here are what the next page reads.
        /// </summary>
        private StationSetupData        m_Data;

        /// <summary>
        /// Drives comboBox_Coord and the list and map buttons; the point it returns is stored in
        /// m_Data.CoordP1.
        /// </summary>
        private CoordSelectModule   m_CoordSelect;
        /// <summary>
        /// Set only by the public constructor, from the same data object as m_Data.
        /// </summary>
        private StationSetupTools   m_Tools;

        /// <summary>
        /// Created on the first successful measurement and reused afterwards.
        /// </summary>
        private X_AngleForm         m_X_Angle;


        /// <summary>
        /// 使用されているすべてのリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose( bool disposing )
        {
            // tsControl and both combo boxes were created with components, so they are disposed
            // here.
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(X_AngleCoordForm));
            this.groupBox = new ObveDex.Mobile.UIParts.BaseGroupBox();
            this.comboBox_HT = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.comboBox_Coord = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_Point1 = new System.Windows.Forms.Label();
            this.button_List = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_Map = new ObveDex.Mobile.UIParts.BaseButton();
            this.label_HT = new System.Windows.Forms.Label();
            this.tsControl = new ObveDex.Mobile.Communications.TSControl(this.components);
            this.checkBox_3D = new System.Windows.Forms.CheckBox();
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
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.checkBox_3D);
            this.panel_Top.Controls.Add(this.groupBox);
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
            // groupBox
            // 
            this.groupBox.Controls.Add(this.comboBox_HT);
            this.groupBox.Controls.Add(this.comboBox_Coord);
            this.groupBox.Controls.Add(this.label_Point1);
            this.groupBox.Controls.Add(this.button_List);
            this.groupBox.Controls.Add(this.button_Map);
            this.groupBox.Controls.Add(this.label_HT);
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.Multiline = true;
            this.groupBox.Name = "groupBox";
            // 
            // comboBox_HT
            // 
            this.comboBox_HT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_HT.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox_HT, "comboBox_HT");
            this.comboBox_HT.Max = 99.99D;
            this.comboBox_HT.Min = -9.99D;
            this.comboBox_HT.Name = "comboBox_HT";
            this.comboBox_HT.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.TargetHeight;
            // 
            // comboBox_Coord
            // 
            this.comboBox_Coord.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Coord.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Coord.JobDepend = true;
            resources.ApplyResources(this.comboBox_Coord, "comboBox_Coord");
            this.comboBox_Coord.Name = "comboBox_Coord";
            this.comboBox_Coord.Null = true;
            this.comboBox_Coord.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            this.comboBox_Coord.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.PointName;
            this.comboBox_Coord.SelectedIndexChanged += new System.EventHandler(this.comboBox_Coord_SelectedIndexChanged);
            // 
            // label_Point1
            // 
            resources.ApplyResources(this.label_Point1, "label_Point1");
            this.label_Point1.Name = "label_Point1";
            // 
            // button_List
            // 
            this.button_List.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_List.Icon_Disable = null;
            this.button_List.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_List, "button_List");
            this.button_List.Name = "button_List";
            this.button_List.Click += new System.EventHandler(this.button_List_Click);
            // 
            // button_Map
            // 
            this.button_Map.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_Map.Icon_Disable = null;
            this.button_Map.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_Map, "button_Map");
            this.button_Map.Name = "button_Map";
            this.button_Map.Click += new System.EventHandler(this.button_Map_Click);
            // 
            // label_HT
            // 
            resources.ApplyResources(this.label_HT, "label_HT");
            this.label_HT.Name = "label_HT";
            // 
            // tsControl
            // 
            this.tsControl.SynchronizationObject = this;
            // 
            // checkBox_3D
            // 
            resources.ApplyResources(this.checkBox_3D, "checkBox_3D");
            this.checkBox_3D.Name = "checkBox_3D";
            this.checkBox_3D.CheckStateChanged += new System.EventHandler(this.checkBox_3D_CheckStateChanged);
            // 
            // X_AngleCoordForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Prev;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Measure;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "stn_knownline";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
            this.MenuItemEndVisible = true;
            this.Name = "X_AngleCoordForm";
            this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
            this.ButtonOKClick += new System.EventHandler(this.button_Msr_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.groupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The designer-wired handlers below only forward to the matching Event_ methods.
        /// </summary>
        private void comboBox_Coord_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Event_ComboBoxCoord_SelectedIndexChanged(sender, e);
        }

        private void button_List_Click(object sender, EventArgs e)
        {
            this.Event_ButtonList_Click(sender, e);
        }

        private void button_Map_Click(object sender, EventArgs e)
        {
            this.Event_ButtonMap_Click(sender, e);
        }

        private void button_Msr_Click(object sender, EventArgs e)
        {
            this.Event_ButtonMsr_Click(sender, e);
        }

        private void button_Prev_Click(object sender, EventArgs e)
        {
            this.Event_ButtonPrev_Click( sender, e );
        }

        private void checkBox_3D_CheckStateChanged(object sender, EventArgs e)
        {
            this.Event_CheckBox3D_CheckStateChanged(sender, e);
        }

        /// <summary>
        /// 参照点観測画面

        /// </summary>
        private X_AngleCoordForm()
        {
            // Creates its own data of setup type X and sets up neither m_Tools nor the coordinate
            // selector.
            this.InitializeComponent();

            m_Data = new StationSetupData();
            m_Data.StationSetupType = StationSetupType.X;
        }

        /// <summary>
        /// 参照点観測画面

        /// </summary>
        public X_AngleCoordForm(StationSetupData data)
        {
            // m_Data and m_Tools are set before the controls exist. InitializeSelectCoord must
            // follow InitializeComponent, because it binds comboBox_Coord and the buttons.
            // Exceptions are shown, not rethrown, so the form can be left partly set up.
            try
            {
                // データの初期化
                m_Data = data;
                m_Tools = new StationSetupTools(data);

                this.InitializeComponent();

                this.InitializeSelectCoord();
                this.SetViewData();
                this.SetIconButton();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// IconButtonの設定
        /// </summary>
        private void SetIconButton()
        {
            button_List.Icon = AppResources.LoadIcon(IconType.SelectList);
            button_Map.Icon = AppResources.LoadIcon(IconType.SelectMap);
        }

        /// <summary>
        /// 座標入力処理の初期化
        /// </summary>
        private void InitializeSelectCoord()
        {
            // The selector reads points from DataCenter and searches only on its OK button. Its OK
            // event copies the chosen point back, and its second index-change callback handles
            // road-coordinate input.
            m_CoordSelect = new CoordSelectModule(m_Data.DataCenter);
            m_CoordSelect.ButtonOKClick += new EventHandler(this.coordSelect_ButtonOKClick);
            m_CoordSelect.ComboBox = comboBox_Coord;
            m_CoordSelect.Controls.Add(this.button_List);
            m_CoordSelect.Controls.Add(this.button_Map);
            m_CoordSelect.SeachWay = CoordSelectModule.SearchWayDefine.SearchOnlyButtonOK;
            m_CoordSelect.SelectedIndexChangedSecond += new CoordSelectModule.SelectedIndexChangedSecondDelegete(this.coordSelect_RoadCoordInput_Click);
        }

        /// <summary>
        /// 画面表示データ設定
        /// </summary>
        private void SetViewData()
        {
            // A target height is used only in 3D; when enabled, the combo reloads history entry 0.
            if (m_Data.Dimention == Dimention.Dimention_3D)
            {
                comboBox_HT.Enabled = true;
                comboBox_HT.ReadStack_Height(0);
            }
            else
            {
                comboBox_HT.Enabled = false;
            }
            this.comboBox_Coord.Enabled     = true;
            this.button_List.Enabled        = true;
            this.button_Map.Enabled         = true;

            // Moves the caret to the start of the help text.
            textBox_Mes.Text                = Resources.Help_X_Angle_P1;
            textBox_Mes.SelectionStart      = 0;
        }

        /// <summary>
        /// 座標入力コンボボックスが変更されたときの処理です。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ComboBoxCoord_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selector's dimension is synced from m_Data before it reads the selection, so
            // CoordP1 matches the current 2D/3D mode.
            try
            {
                if (m_Data.Dimention == Dimention.Dimention_3D)
                {
                    m_CoordSelect.Dimention = Dimention.Dimention_3D;
                }
                else
                {
                    m_CoordSelect.Dimention = Dimention.Dimention_2D;
                }

                m_Data.CoordP1 = m_CoordSelect.SelectedIndexChanged();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
           }
        }

        /// <summary>
        /// 座標取得ボタンが押されたときの処理です。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonList_Click(object sender, EventArgs e)
        {
            try
            {
                // If the selection-count check fails, the picker is not opened.
                if (!m_Tools.CheckMaxSelect())
                {
                    return;
                }
                m_CoordSelect.SelectListCoord(this, m_Data.CoordP1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 座標マップボタンが押されたときの処理です。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonMap_Click(object sender, EventArgs e)
        {
            try
            {
                if (!m_Tools.CheckMaxSelect())
                {
                    return;
                }
                m_CoordSelect.SelectMapCoord(this, m_Data.CoordP1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Stores the picked point and refreshes the combo items so they show it.
        /// </summary>
        private void coordSelect_ButtonOKClick(object sender, EventArgs e)
        {
            try
            {
                // 座標の取得
                m_Data.CoordP1 = m_CoordSelect.SurveyCoordinate;

                m_CoordSelect.SetComboBoxItems(m_Data.CoordP1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Returns RoadOffset's result; after an exception the message is shown and false is
        /// returned, because ret is never changed.
        /// </summary>
        private bool coordSelect_RoadCoordInput_Click(ref SurveyCoordinate coord)
        {
            bool ret = false;
            try
            {
                return StationSetup.RoadOffset(ref coord);

            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            return ret;
        }


        /// <summary>
        /// 参照点観測()ボタンが押されたときの処理です。

        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// 入力データのチェックを行います。エラーがなければ、
        /// 観測を行い、標定+方位角画面に移動します。
        /// </remarks>
        private void Event_ButtonMsr_Click(object sender, EventArgs e)
        {
            // The order matters: validate, save values and histories, measure, store the
            // observation, then change page. Any early return leaves the page as it is.
            try
            {
                // 入力データのチェック
                if (!CheckInputData(m_Data.CoordP1))
                {
                    // Puts focus on the point combo so the user can pick another point.
                    comboBox_Coord.Focus();
                    return;
                }

                // データの保存
                m_Data.HeightTarget = comboBox_HT.Data;
                // The chosen known point is also stored as the resection coordinate.
                m_Data.CoordResection = m_Data.CoordP1;

                // 履歴保存
                comboBox_HT.WriteStack();
                // Records the target height as the current setting in addition to the combo's own
                // history.
                TargetSetReg.WriteCurrent(comboBox_HT.Data);
                comboBox_Coord.WriteStack( true );

                // レジストリ書き込み
                WriteReg();

                // 観測の初期化
                StationSetupMSRTools tools = new StationSetupMSRTools(m_Data);

                // Measurement runs in distance mode.
                StationSetupMeasureForm.FixedModeType  fixMode
                                = StationSetupMeasureForm.FixedModeType.Distance;
                // 観測
                DialogResult dret = tools.Msr(Resources.Point_1, Resources.TitleStationKnownLine, fixMode);

                // On OK with rejected data, the method returns so the user can measure again; any
                // other dialog result also stays on this page.
                if (dret == DialogResult.OK)
                {
                    if (!GetMSRData(tools.TSRawData))
                    {
                        // 再観測
                        return;
                    }
                }
                else
                {
                    // 終了
                    return;
                }

                // 標定方向と方位角の情報確認画面
                MoveToThe_AnglePage();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Checks for a duplicate known point, then the selection count. If ResectionArray already
        /// holds one or more entries, the same-coordinate check is skipped: with Count 0,
        /// CheckSameCoord runs; with Count 1, the method returns true before it.
        /// </summary>
        private bool CheckInputData(SurveyCoordinate coord)
        {
            // 既知点の重複チェック
            if (!m_Tools.CheckSelectCoord(coord, Resources.WarMes_SelectKnownCoord))
            {
                return false;
            }

            // 選択数チェック
            if (!m_Tools.CheckMaxSelect())
            {
                return false;
            }

            if (m_Data.ResectionArray.Count >= 1)
            {
                return true;
            }

            // 同一点チェック
            if (!m_Tools.CheckSameCoord(coord))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false when the measured length check fails, so nothing is stored. Otherwise
        /// RemoveResectionArrayAfterAt(0) is called before the new observation is stored in
        /// TSRawData and added through a fresh StationSetupTools.
        /// </summary>
        private bool GetMSRData(TSRawData tsRawData)
        {
            // 観測データチェック
            if (!m_Tools.CheckMeasureLength(tsRawData, tsControl))
            {
                return false;
            }

            m_Tools.RemoveResectionArrayAfterAt(0);

            // データの格納
            m_Data.TSRawData = tsRawData;

            // 観測データをm_Data.ResectionArrayに追加
            StationSetupTools tools = new StationSetupTools(m_Data);

            tools.Resection_AddData(tsRawData);

            // 標定モード終了時
            this.comboBox_HT.ReadStack_Height(0);
            m_Data.HeightTarget = comboBox_HT.Data;

            return true;
        }

        /// <summary>
        /// 標定+方位角画面に移動します。
        /// </summary>
        private void MoveToThe_AnglePage()
        {
            // Created once and added as a page; later measurements reuse the same page, which
            // reads the same m_Data.
            if(m_X_Angle == null)
            {
                m_X_Angle = new X_AngleForm( m_Data );
                this.Add(m_X_Angle);
            }

            // 標定+方位角画面に移動
            this.MoveToThePage( m_X_Angle );
        }

        /// <summary>
        /// 前の画面に戻るボタン(左)が押されたときの処理です。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonPrev_Click( object sender, EventArgs e )
        {
            try
            {
                // Prev passes false to CloseAll, while the confirmed End passes true.
                this.CloseAll(false);
            }
            catch(Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 3次元チェックボックスが変更されたときの処理です。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_CheckBox3D_CheckStateChanged( object sender, EventArgs e )
        {
            try
            {
                // 次元の変更に伴って、座標選択の次元を修正する

                m_Data.Dimention     = checkBox_3D.Checked ? Dimention.Dimention_3D : Dimention.Dimention_2D;
                comboBox_HT.Enabled  = (m_Data.Dimention == Dimention.Dimention_3D);
                m_CoordSelect.Dimention = m_Data.Dimention;

                // 次元の変更に伴って、既知点座標を変更する

                if(checkBox_3D.Checked)
                {
                    m_Data.CoordP1
                        = CoordSelectModule.GetCoordinateAllListFromCoordID(m_Data.DataCenter, m_Data.CoordP1);

                }

            }
            catch(Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 測量終了ボタン(右)が押されたときの処理です。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnMenuItemEndClick( object sender, EventArgs e )
        {
            // Closes all pages only if the end question is confirmed.
            try
            {
                // 測量を終了しますか?
                if(StationSetup.AskEndModule())
                {
                    this.CloseAll(true);
                }
            }
            catch(Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #region override

        /// <summary>
        /// 参照点+方位画面

        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                // Fills the combos, resets the instrument height to 0.0 and then reads the stored
                // dimension. Setting checkBox_3D there raises CheckStateChanged when the state
                // actually changes.
                base.OnPageLoad();

                // 座標入力
                this.SetComboBoxItems();

                // 機械高再初期化
                m_Data.HeightInstrument = 0.0;

                // レジストリ読み込み
                this.ReadReg();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <remarks>
        /// コンボボックスに座標情報を入力します。
        /// </remarks>
        private void SetComboBoxItems()
        {
            List<string>    addString = new List<string>();

            //①座標DB、②座標転送の双方で行うため、選択可能リストに条件を付けて表示する
            addString.Clear();
            // The extra entries appear only when adding points is allowed; the road-coordinate
            // entry also needs a nonzero HorizontalID.
            if (CoordSelectModule.IsAddData(m_Data.DataCenter))
            {
                // 5-1-1は、フル機能のときのみListに追加する
                addString.Add(AppResources.ComboBox_NewPoint);

                // 道路座標系が存在するとき、「道路座標系で追加」を選択可能とする
                if (m_Data.DataCenter.Horizontal.HorizontalID != 0)
                {
                    addString.Add(AppResources.ComboBox_RoadCoordPoint);
                }
            }

            // コンボボックスの初期化
            comboBox_Coord.SetAddString(addString);

            comboBox_HT.ReadStack_Height(0);

            // 座標履歴の読み込み
            comboBox_Coord.ReadStack(StationSetup.StackCoordRX1, String.Empty);
        }

        private void ReadReg()
        {
            // A stored 0 means 3D and any other value means 2D, with 0 passed as the fallback. For
            // example, a stored 1 gives an unchecked box and Dimention_2D.
            int dimention = (int)ObveDex.Mobile.Common.RegistryMgr.GetValue(StationSetup.RegRoot, StationSetup.RegDimention, 0);
            bool d3 = (dimention == 0);
            this.checkBox_3D.Checked = d3;
            m_Data.Dimention = (d3 ? Dimention.Dimention_3D : Dimention.Dimention_2D);
        }

        private void WriteReg()
        {
            // The mapping is the inverse of ReadReg: checked gives 0 and unchecked gives 1.
            int num = checkBox_3D.Checked ? 0 : 1;
            ObveDex.Mobile.Common.RegistryMgr.SetValue(StationSetup.RegRoot, StationSetup.RegDimention, num);
        }


        /// <summary>
        /// Each activation reruns SetViewData, which re-enables the point controls and reloads the
        /// target height in 3D.
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                base.OnActivated();

                this.SetViewData();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        protected override void OnPaintDraw(DrawDraw draw)
        {
            try
            {
                // Draws the setup sketch from m_Data, so the picture follows the current point and
                // observation data.
                StationSetupDraw.Draw(draw, m_Data, true);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion
    }
}
