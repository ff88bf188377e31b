/*
 * Lets the user choose the begin and end coordinates of an as-built section, either from combo
 * boxes, from a list dialog run by a CoordSelectModule, or by tapping a point in the road CAD
 * view. Each choice is written straight into the shared BaseCalcAsBuiltData, and the chosen points
 * are marked with icons on a dedicated CAD layer. The constructor wires the selection modules and
 * takes a copy of the incoming coordinates; OnPageLoad then draws the road, fills the combos and
 * places the icons. OK validates the pair against the road, stores cumulative distances and
 * closes. Cancel puts the constructor's values back, and m_BlockFlag mutes the combo handlers
 * while the form is being set up or the combos are written.
 */
#region Using

using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;

#endregion

namespace ObveDex.Mobile.App
{
	internal sealed class CalcAsBuildSectionForm : BaseFormNextPrev
	{
        /// <summary>
        /// Name of the icon layer, created on each page load in InitializeCad and deleted by
        /// UnVisibleLayer whenever the form closes.
        /// </summary>
        private const string m_LayerName = "SurveyAsBuildSpanLayer";
    
		#region Class Components

		private System.ComponentModel.IContainer components;

		#endregion

        #region Control

        private BaseGroupBox groupBox;
        private ComboBoxString comboBox_EP;
        private ComboBoxString comboBox_BP;
        private Label label_EP;
        private Label label_BP;
        private BaseButton button_List2;
        private BaseButton button_List1;
        private RoadCadControl roadCadControl;

        #endregion
        private CadButtonControl cadButtonControl;
        
        #region Initialize Component

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalcAsBuildSectionForm));
            this.groupBox = new ObveDex.Mobile.UIParts.BaseGroupBox();
            this.comboBox_EP = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_BP = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_EP = new System.Windows.Forms.Label();
            this.label_BP = new System.Windows.Forms.Label();
            this.button_List2 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_List1 = new ObveDex.Mobile.UIParts.BaseButton();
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
            this.button_First.Click += new System.EventHandler(this.button_Section_Click);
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
            this.panel_Top.Controls.Add(this.button_List2);
            this.panel_Top.Controls.Add(this.button_List1);
            this.panel_Top.Controls.Add(this.comboBox_EP);
            this.panel_Top.Controls.Add(this.comboBox_BP);
            this.panel_Top.Controls.Add(this.label_EP);
            this.panel_Top.Controls.Add(this.label_BP);
            this.panel_Top.Controls.Add(this.groupBox);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.cadButtonControl);
            this.panel_Bottom.Controls.Add(this.roadCadControl);
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // groupBox
            // 
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.Name = "groupBox";
            // 
            // comboBox_EP
            // 
            this.comboBox_EP.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_EP.JobDepend = true;
            resources.ApplyResources(this.comboBox_EP, "comboBox_EP");
            this.comboBox_EP.Name = "comboBox_EP";
            this.comboBox_EP.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            this.comboBox_EP.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.PointName;
            this.comboBox_EP.SelectedIndexChanged += new System.EventHandler(this.comboBox_EP_SelectedIndexChanged);
            // 
            // comboBox_BP
            // 
            this.comboBox_BP.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_BP.JobDepend = true;
            resources.ApplyResources(this.comboBox_BP, "comboBox_BP");
            this.comboBox_BP.Name = "comboBox_BP";
            this.comboBox_BP.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            this.comboBox_BP.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.PointName;
            this.comboBox_BP.SelectedIndexChanged += new System.EventHandler(this.comboBox_BP_SelectedIndexChanged);
            // 
            // label_EP
            // 
            resources.ApplyResources(this.label_EP, "label_EP");
            this.label_EP.Name = "label_EP";
            // 
            // label_BP
            // 
            resources.ApplyResources(this.label_BP, "label_BP");
            this.label_BP.Name = "label_BP";
            // 
            // button_List2
            // 
            this.button_List2.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_List2.Icon_Disable = null;
            this.button_List2.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_List2, "button_List2");
            this.button_List2.Name = "button_List2";
            this.button_List2.Click += new System.EventHandler(this.button_ListEP_Click);
            // 
            // button_List1
            // 
            this.button_List1.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_List1.Icon_Disable = null;
            this.button_List1.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_List1, "button_List1");
            this.button_List1.Name = "button_List1";
            this.button_List1.Click += new System.EventHandler(this.button_ListBP_Click);
            // 
            // roadCadControl
            // 
            this.roadCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.roadCadControl.DataCenter = null;
            this.roadCadControl.DistanceUnit = ObveDex.Mobile.Common.DistanceUnit.Meter;
            resources.ApplyResources(this.roadCadControl, "roadCadControl");
            this.roadCadControl.Name = "roadCadControl";
            this.roadCadControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Select;
            this.roadCadControl.ShowAzimuth = true;
            this.roadCadControl.SelectEntity += new ObveDex.Mobile.Cad.CadControl.SelectEntityHandler(this.roadCadControl_SelectEntity);
            // 
            // cadButtonControl
            // 
            this.cadButtonControl.ButtonType = ObveDex.Mobile.App.CadButtonControl.CadButtonType.WideCadButton;
            this.cadButtonControl.CadControl = this.roadCadControl;
            resources.ApplyResources(this.cadButtonControl, "cadButtonControl");
            this.cadButtonControl.Name = "cadButtonControl";
            this.cadButtonControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Select;
            // 
            // CalcAsBuildSectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "surv_asbuilt_range";
            this.Name = "CalcAsBuildSectionForm";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		#endregion
        #region Private Member

        /// <summary>
        /// Shared input/output object: the handlers write CoordBP and CoordEP here, OK adds
        /// CumulativeBP/CumulativeEP and clears OpenAsFirst, and Cancel restores the coordinates.
        /// </summary>
        private BaseCalcAsBuiltData m_Data;
        
        /// <summary>
        /// One module per combo box; each is bound to its combo in InitializeSelectCoord and runs
        /// the list dialog for that end.
        /// </summary>
        private CoordSelectModule m_CoordSelectBP;
        private CoordSelectModule m_CoordSelectEP;

        private CadDraw m_CadDraw;
        /// <summary>
        /// Null until DrawIcon first creates them; InitializeCad resets them to null because it
        /// recreates the layer, so the next DrawIcon draws fresh entities instead of moving old
        /// ones.
        /// </summary>
        private CadIconEntity m_IconEntityBP;
        private CadIconEntity m_IconEntityEP;

        /// <summary>
        /// Values held for Cancel; the constructor replaces these initial objects with what m_Data
        /// carries at that moment.
        /// </summary>
        private SurveyCoordinate m_CoordBP = new SurveyCoordinate();
        private SurveyCoordinate m_CoordEP = new SurveyCoordinate();

        /// <summary>
        /// Starts true so combo SelectedIndexChanged events raised during construction are ignored;
        /// the constructor clears it once setup is done, and OK sets it again around WriteStack.
        /// </summary>
        private bool m_BlockFlag = true;
        /// <summary>
        /// Picks which end the next CAD tap fills: false means begin point, true means end point.
        /// Each tap flips it, and focus on a combo overrides it.
        /// </summary>
        private bool m_flag = false;
        #endregion
        #region Event

        private void button_ListBP_Click(object sender, System.EventArgs e)
        {
            Event_ButtonListBP_Click(sender, e);
        }

        private void button_ListEP_Click(object sender, System.EventArgs e)
        {
            Event_ButtonListEP_Click(sender, e);
        }

        private void coordSelectBP_ButtonOK_Click(object sender, System.EventArgs e)
        {
            Event_CoordSelectBP_ButtonOK_Click(sender, e);
        }

        private void coordSelectEP_ButtonOK_Click(object sender, System.EventArgs e)
        {
            Event_CoordSelectEP_ButtonOK_Click(sender, e);
        }

        private void comboBox_BP_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Event_ComboBoxBP_SelectedIndexChanged(sender, e);
        }

        private void comboBox_EP_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Event_ComboBoxEP_SelectedIndexChanged(sender, e);
        }

        private void button_Section_Click(object sender, System.EventArgs e)
        {
            Event_ButtonSection_Click(sender, e);
        }

        private void form_ButtonOK_Click(object sender, System.EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }

        private void form_ButtonCancel_Click(object sender, System.EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }

        private void roadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            Event_RoadCadControl_SelectEntity(sender, e);
        }
        #endregion
        #region Constructor

		/// <summary>
		/// m_Data must be assigned before InitializeSelectCoord, which reads m_Data.DataCenter to
		/// build the selection modules.
		/// </summary>
		public CalcAsBuildSectionForm(BaseCalcAsBuiltData data)
		{
			try
			{
                //入力値初期化
                m_Data = data;
			
				// Windows フォーム デザイナ サポートに必要です。
				InitializeComponent();

                //コンボボックス初期化
                InitializeSelectCoord();

                //一覧ボタン初期化
                SetIconButton();

                // Saved so Event_ButtonCancel_Click can restore the coordinates the form was
                // opened with.
                m_CoordBP = m_Data.CoordBP;
                m_CoordEP = m_Data.CoordEP;
                m_BlockFlag = false;
			}
			catch(Exception ex)
			{
                ExceptionMessage.Show(ex);
			}
			
		}

        /// <summary>
        /// Binding a combo to its module lets the module fill that combo and report the coordinate
        /// behind the selected item.
        /// </summary>
        private void InitializeSelectCoord()
        {
            // 始点座標選択用
            m_CoordSelectBP = new CoordSelectModule(m_Data.DataCenter);
            m_CoordSelectBP.ButtonOKClick += new EventHandler(this.coordSelectBP_ButtonOK_Click);
            m_CoordSelectBP.ComboBox = this.comboBox_BP;

            // 終点座標選択用
            m_CoordSelectEP = new CoordSelectModule(m_Data.DataCenter);
            m_CoordSelectEP.ButtonOKClick += new EventHandler(this.coordSelectEP_ButtonOK_Click);
            m_CoordSelectEP.ComboBox = this.comboBox_EP;
        }

        private void SetIconButton()
        {
            this.button_List1.Icon = AppResources.LoadIcon(IconType.SelectList);
            this.button_List2.Icon = AppResources.LoadIcon(IconType.SelectList);
        }
        #endregion
        #region Event

        /// <summary>
        /// The dialog searches centre points and is passed a new SurveyCoordinate built from the
        /// current begin point as its starting selection.
        /// </summary>
        private void Event_ButtonListBP_Click(object sender, System.EventArgs e)
        {
            try
            {
                m_CoordSelectBP.SearchPointType = CoordSelectModule.Type.CenterPoint;
                SurveyCoordinate coord = new SurveyCoordinate(m_Data.CoordBP);
                m_CoordSelectBP.SelectListCoord(this, coord );
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void Event_ButtonListEP_Click(object sender, System.EventArgs e)
        {
            try
            {
                m_CoordSelectEP.SearchPointType = CoordSelectModule.Type.CenterPoint;
                SurveyCoordinate coord = new SurveyCoordinate(m_Data.CoordEP);
                m_CoordSelectEP.SelectListCoord(this, coord);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Runs when the list dialog for the begin point is confirmed: the chosen coordinate
        /// becomes the begin point and the combo is refilled to show it.
        /// </summary>
        private void Event_CoordSelectBP_ButtonOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                SurveyCoordinate sc = m_CoordSelectBP.SurveyCoordinate;

                m_Data.CoordBP = m_CoordSelectBP.SurveyCoordinate;

                m_CoordSelectBP.SetComboBoxItems(m_Data.CoordBP);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void Event_CoordSelectEP_ButtonOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                m_Data.CoordEP = m_CoordSelectEP.SurveyCoordinate;

                m_CoordSelectEP.SetComboBoxItems(m_Data.CoordEP);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// The coordinate comes from the module, which reads the combo's new selection. DrawIcon
        /// creates the begin icon the first time and moves it after that.
        /// </summary>
        private void Event_ComboBoxBP_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (!m_BlockFlag)
                {
                    //座標を取得し変数に入れる
                    m_Data.CoordBP = m_CoordSelectBP.SelectedIndexChanged();

                    //Iconを表示する
                    m_IconEntityBP = this.DrawIcon(m_Data.CoordBP, m_IconEntityBP);
                }
            }
            catch (Exception ex )
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void Event_ComboBoxEP_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (!m_BlockFlag)
                {
                    //座標を取得し変数に入れる
                    m_Data.CoordEP = m_CoordSelectEP.SelectedIndexChanged();

                    //Iconを表示する
                    m_IconEntityEP = this.DrawIcon(m_Data.CoordEP, m_IconEntityEP);
                }
            }
            catch ( Exception ex )
            {
                ExceptionMessage.Show(ex);
            }
        }

        //「測区」ボタン
        private void Event_ButtonSection_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.SetBPEPAsAllRoad();
            }
            catch (Exception ex )
            {
                ExceptionMessage.Show(ex);
            }
        }

        //「OK」ボタン
        private void Event_ButtonOK_Click(object sender, System.EventArgs e)
        {
            // Order matters: validate first, then write both combos' stacks with m_BlockFlag set
            // so any selection events raised while writing leave m_Data and the icons alone.
            // OpenAsFirst is cleared so the next load keeps these points instead of resetting to
            // the whole road.
            try
            {
                //入力値をチェック
                if (!this.CheckInputData())
                {
                    return;
                }

                //入力値をスタックに書き込む
                m_BlockFlag = true;
                this.comboBox_BP.WriteStack();
                this.comboBox_EP.WriteStack();
                m_BlockFlag = false;

                m_Data.OpenAsFirst = false;                
                this.CloseAll( true );
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
   
        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <returns>チェック結果</returns>
        private bool CheckInputData()
        {
            if (!BaseCalcAsBuildModule.CheckSelectCoord(m_Data.CoordBP))
            {
                this.comboBox_BP.Focus();
                return false;
            }

            if (!BaseCalcAsBuildModule.CheckSelectCoord(m_Data.CoordEP))
            {
                this.comboBox_EP.Focus();
                return false;
            }

            //始点・終点が同じならダメ
            if (!this.CheckSameCoord())
            {
                return false;
            }

            //道路と正しい関連座標か
            BaseCalcAsBuildModule data = new BaseCalcAsBuildModule(m_Data.DataCenter);
            data.CoordBP = m_Data.CoordBP;
            data.CoordEP = m_Data.CoordEP;
            if (data.CheckSelectedData())
            {
                m_Data.CumulativeBP = data.CumulativeBP;
                m_Data.CumulativeEP = data.CumulativeEP;
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Uses SurveyCoordinate.Equals, so it returns false when begin and end are equal and true
        /// otherwise. It sets no focus and shows no message.
        /// </summary>
        public bool CheckSameCoord()
        {
            if (m_Data.CoordBP.Equals(m_Data.CoordEP))
            {
                return false;
            }

            return true;
        }

        //「中止」ボタン
        private void Event_ButtonCancel_Click(object sender, System.EventArgs e)
        {
            // Restores the coordinates taken in the constructor before closing, so changes made on
            // this form are dropped.
            try
            {
                m_Data.CoordBP = m_CoordBP;
                m_Data.CoordEP = m_CoordEP;
                this.CloseAll( true );
            }
            catch (Exception ex )
            {
                ExceptionMessage.Show(ex);
            }
        }
              
        /// <summary>
        /// Only the first non-null point entity in the selection is handled; lines, other entity
        /// types and any further points are skipped.
        /// </summary>
        private void Event_RoadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            try
            {

                foreach (CadEntity entity in e.EntityList)
                {
                    if ( entity != null && entity.Type == CadEntity.EntityType.Point)
                    {
                        CadPointEntity pointEntity = new CadPointEntity(default(Coordinate), "");
                        pointEntity = (CadPointEntity)entity;

                        this.SelectEntity_Point(pointEntity);

                        break;
                    }
                }                
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion
        # region Private Method

        /// <summary>
        /// Focus decides the end before the alternation does. For example, with neither combo
        /// focused and m_flag false, a tap sets the begin point and m_flag becomes true, so the
        /// next tap sets the end point and m_flag returns to false. If the begin combo keeps focus,
        /// every tap resets m_flag to false and sets the begin point again.
        /// </summary>
        private void SelectEntity_Point( CadPointEntity pt)
        {
            Coordinate coord = pt.Location;
                       
            if ( this.comboBox_BP.Focused)
            {
                m_flag = false;
            }

            if ( this.comboBox_EP.Focused)
            {
                m_flag = true;
            }

            if (!m_flag)
            {
                // コンボボックス入れ替え
                m_Data.CoordBP = this.SearchCoordinateByName(pt.Name, coord);
                this.comboBox_BP.SetComboBoxItems(m_Data.CoordBP.PointName,m_Data.CoordBP.CoordID );
                m_flag = true;
            }
            else
            {
                m_Data.CoordEP = this.SearchCoordinateByName(pt.Name, coord);
                this.comboBox_EP.SetComboBoxItems(m_Data.CoordEP.PointName, m_Data.CoordEP.CoordID);
                m_flag = false;
            }
            this.Sound_Pic();
        }
      
        /// <summary>
        /// Looks up every coordinate with the tapped point's name and returns the first whose
        /// Coordinate equals the tapped location. It returns a new empty SurveyCoordinate when the
        /// list is null or nothing matches.
        /// </summary>
        private SurveyCoordinate SearchCoordinateByName(string pointName, Coordinate coord)
        {
            CoordinateControl coordinateData = new CoordinateControl(m_Data.DataCenter);
            List<SurveyCoordinate> list = coordinateData.SearchCoordinateByName(pointName);

            if (list != null)
            {
                foreach (SurveyCoordinate sc in list)
                {
                    // 座標が含まれているか
                    if (sc.Coordinate.Equals(coord))
                    {
                        return sc;
                    }
                }
            }

            return new SurveyCoordinate();
        }

        /// <summary>
        /// Plays the common pick sound after a CAD tap has filled a combo.
        /// </summary>
        private void Sound_Pic()
        {
            Sound snd = new Sound(Sound.CommonSound.Pic);
            snd.Play();
        }

        private void Sound_Fail()
        {
            Sound snd = new Sound(Sound.CommonSound.Fail);
            snd.Play();
        }
        #endregion
        #region Event

        /// <summary>
        /// InitializeCad runs first because it creates m_CadDraw and the icon layer, nulls the icon
        /// fields, and may replace both coordinates with the whole-road defaults. The combos and
        /// icons are filled only after that, so they show the final values.
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();
                //CAD初期化
                this.InitializeCad();


                //コンボ初期化
                m_flag = false;
                this.comboBox_BP.SetComboBoxItems(m_Data.CoordBP.PointName, m_Data.CoordBP.CoordID);
                this.comboBox_EP.SetComboBoxItems(m_Data.CoordEP.PointName, m_Data.CoordEP.CoordID);

                //アイコンをCADにて表示
                m_IconEntityBP = this.DrawIcon(m_Data.CoordBP, m_IconEntityBP);
                m_IconEntityEP = this.DrawIcon(m_Data.CoordEP, m_IconEntityEP);

            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region CAD関連
        /// <summary>
        /// In the coordinate display the mid points are shown and the coordinate layer and IP
        /// points are hidden. m_CadDraw is created once per form, but the icon layer is created
        /// again on every page load.
        /// </summary>
        private void InitializeCad()
        {
            // 座標描画
            this.roadCadControl.DrawCoordinate(m_Data.DataCenter);
            this.roadCadControl.VisibleCoorinateLayer = false;
            this.roadCadControl.VisibleCoordinateMid = true;
            this.roadCadControl.VisibleCoordinateIP = false;

            // 中心線描画
            this.roadCadControl.DrawCenterLine(m_Data.DataCenter);

            // 測点描画
            this.roadCadControl.DrawStation(m_Data.DataCenter);

            // アイコン
            if (m_CadDraw == null)
            {
                m_CadDraw = new CadDraw(roadCadControl);
            }

            m_CadDraw.CreateLayer(m_LayerName, true);
            m_IconEntityBP = null;
            m_IconEntityEP = null;

            if (m_Data.OpenAsFirst)
            {
                this.SetBPEPAsAllRoad();
            }
        }

        /// <summary>
        /// 始点・終点を道路全体に設定
        /// </summary>
        private void SetBPEPAsAllRoad()
        {
            BaseCalcAsBuildModule data = new BaseCalcAsBuildModule(m_Data.DataCenter);
            if (data.FindDefaultBPEP())
            {
                m_Data.CoordBP = data.CoordBP;
                m_Data.CoordEP = data.CoordEP;

                this.comboBox_BP.SetComboBoxItems(m_Data.CoordBP.PointName, m_Data.CoordBP.CoordID);
                this.comboBox_EP.SetComboBoxItems(m_Data.CoordEP.PointName, m_Data.CoordEP.CoordID);

            }
        }

        /// <summary>
        /// With a null entity a new CoordBase icon is drawn at the coordinate; otherwise the
        /// existing icon is moved and edited in place. The caller must store the returned entity so
        /// later calls move it.
        /// </summary>
        private CadIconEntity DrawIcon(SurveyCoordinate coord, CadIconEntity entity)
        {
            if (entity == null)
            {
                entity = m_CadDraw.DrawIcon(IconType.CoordBase, coord);   
         
            }
            else
            {
                entity.Location = coord.Coordinate;
                m_CadDraw.EditEntity(entity);
            }
            return entity;
        }

        #endregion

        #region  Disposeメソッドのオーバーライド

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All three close paths (Close, CloseOK, CloseAll) hide the road and coordinate layers and
        /// delete the icon layer before the base close runs. They rely on m_CadDraw having been
        /// created by InitializeCad.
        /// </summary>
        public void Close()
        {
            UnVisibleLayer();

            base.Close();
        }


        private void UnVisibleLayer()
        {
            // レイヤ非表示
            this.roadCadControl.VisibleRoadLayer = false;
            this.roadCadControl.VisibleCoorinateLayer = false;

            // アイコン非表示
            m_CadDraw.DeleteLayer(m_LayerName);
        }

        public void CloseOK()
        {
            UnVisibleLayer();

            base.CloseOK();
        }

        /// <summary>
        /// mode is passed through unchanged to the base CloseAll.
        /// </summary>
        public void CloseAll( bool mode)
        {
            UnVisibleLayer();

            //戻るボタン実行
            base.CloseAll( mode);
        }
        #endregion
    }
}
