/*
 * Collects the settings for an as-built check against a road centre line: a centre point, a width,
 * a height and a slope, plus a 2D/3D choice that is kept in the registry. The constructor reads
 * the saved dimension and fills the combo boxes from their stacks. It then resolves the
 * preselected centre point into m_Data.CoordCenter, either through CoordSelectModule (list, map or
 * combo selection) or by name lookup on validation. The Next button copies the inputs into m_Data
 * and sign-flips the width for river jobs. It computes the planned offset position, and only when
 * every check passes saves the stacks and registry and moves to a single reused AsBuiltResultsForm
 * that shares the same m_Data.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Calculation;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    sealed internal partial class AsBuiltWayForm : BaseFormNextPrevPicture
    {
        /// <summary>
        /// Shared state for the whole flow; the results page, the section calculation dialog and
        /// the drawing code all read and write this same object.
        /// </summary>
        private AsBuiltData m_Data;
        /// <summary>
        /// Links comboBox_Center to list/map selection; its SelectedIndexChanged result becomes
        /// m_Data.CoordCenter.
        /// </summary>
        private CoordSelectModule m_CoordSelect;
        /// <summary>
        /// Created on the first successful Next and reused afterwards, so later presses do not add
        /// another page.
        /// </summary>
        private AsBuiltResultsForm m_Results = null;

        private TSRawData m_TSRawData = new TSRawData();

        // コンストラクタ
        public AsBuiltWayForm( AsBuiltData data )
        {
            // Any failure here is only shown, so the form can still open with the remaining steps
            // not run.
            try
            {
                m_Data = data;
                this.InitializeComponent();

                // Must come before SetComboBoxItems, because the centre-point handlers that
                // selection can trigger call m_CoordSelect.
                this.InitializeSelectCoord();
                // ReadReg sets m_Data.Dimention, which SetViewData reads next. Checking the box
                // also raises CheckStateChanged, which applies the same dimension.
                this.ReadReg();
                this.SetViewData();
                this.SetIconButton();
                this.SetComboBoxItems();
            }
            catch( Exception e )
            {
                ExceptionMessage.Show( e );
            }
        }

        // 座標選択の初期化
        private void InitializeSelectCoord()
        {
            m_CoordSelect = new CoordSelectModule( m_Data.DataCenter );
            m_CoordSelect.ButtonOKClick += new EventHandler( this.selectCoord_ButtonOK_Click );
            m_CoordSelect.ComboBox = comboBox_Center;
        }

        // 画面表示の設定
        private void SetViewData()
        {
            // In 2D only width matters, so the height and slope inputs and their labels are
            // hidden; they keep their values and are still read on Next.
            if( m_Data.Dimention == Dimention.Dimention_2D )
            {
                label_Height.Visible = false;
                comboBox_Height.Visible = false;
                label_Per.Visible = false;
                comboBox_Slant.Visible = false;
            }
            else
            {
                label_Height.Visible = true;
                comboBox_Height.Visible = true;
                label_Per.Visible = true;
                comboBox_Slant.Visible = true;
            }

            textBox_Mes.Text = Properties.Resources.Help_SelectCoord;
            textBox_Mes.SelectionStart = 0;
        }

        // ボタンにアイコンを表示する
        private void SetIconButton()
        {
            button_List1.Icon = AppResources.LoadIcon( IconType.SelectList );
            button_Map1.Icon = AppResources.LoadIcon( IconType.SelectMap );
        }

        // コンボボックスの設定
        private void SetComboBoxItems()
        {
            // The centre-point history is keyed by the job's prefix number, while the numeric
            // boxes get 0.0 as their fallback value.
            comboBox_Center.ReadStack( SurveyAsBuilt.StackCoordPlan, m_Data.DataCenter.Prefix.PrefixNO );
            comboBox_Width.ReadStack( SurveyAsBuilt.StackWidth, 0.0 );
            comboBox_Height.ReadStack( SurveyAsBuilt.StackHeight, 0.0 );
            comboBox_Slant.ReadStack( SurveyAsBuilt.StackSlant, 0.0 );
            comboBox_Center.SelectFirstStackItem();

            // Called directly so the preselected stack name is resolved into a coordinate and the
            // height box's read-only state is set before the user touches anything.
            Event_ComboBoxCenter_Validated( this, EventArgs.Empty );
        }

        // [一覧]ボタンを押したとき
        private void Event_ButtonList_Click( object sender, EventArgs e )
        {
            try
            {
                m_CoordSelect.SearchPointType = CoordSelectModule.Type.AllPoint;
                // The current centre coordinate is passed so the list can start from it; the
                // search covers all point types, not only centre-line points.
                m_CoordSelect.SelectListCoord( this, m_Data.CoordCenter );
            }
            catch( Exception exp )
            {
                ExceptionMessage.Show( exp );
            }
        }
        
        // [地図]ボタンを押したとき
        private void Event_ButtonMap_Click( object sender, EventArgs e )
        {
            try
            {
                m_CoordSelect.SearchPointType = CoordSelectModule.Type.AllPoint;
                m_CoordSelect.SelectMapCoord( this, m_Data.CoordCenter );
            }
            catch( Exception exp )
            {
                ExceptionMessage.Show( exp );
            }
        }
        
        // 座標確定後
        private void Event_SelectCoordButtonOK_Click( object sender, EventArgs e )
        {
            try
            {
                // The module's chosen coordinate replaces the centre point, and the combo is
                // refilled to show it.
                m_Data.CoordCenter = m_CoordSelect.SurveyCoordinate;
                m_CoordSelect.SetComboBoxItems( m_Data.CoordCenter );
            }
            catch( Exception exp )
            {
                ExceptionMessage.Show( exp );
            }
        }

        // 予測次元の設定
        private void Event_CheckBoxDimention_CheckStateChanged( object sender, EventArgs e )
        {
            try
            {
                // Checked means 3D. The picture is invalidated so AsBuiltDraw redraws for the new
                // dimension, and the height and slope inputs are shown or hidden to match.
                if( checkBox_Dimention.Checked )
                {
                    m_Data.Dimention = Dimention.Dimention_3D;
                }
                else
                {
                    m_Data.Dimention = Dimention.Dimention_2D;
                }

                pictureBox_Mes.Invalidate();
                this.SetViewData();
            }
            catch( Exception exp )
            {
                ExceptionMessage.Show( exp );
            }
        }
        
        // 中心線選択の設定
        private void Event_ComboBoxCenter_SelectedIndexChanged( object sender, EventArgs e )
        {
            try
            {
                // A point with a known Z fixes the centre height. The box shows that Z and is
                // locked, but stays hidden in 2D. Without a Z the user must type the height.
                m_Data.CoordCenter = m_CoordSelect.SelectedIndexChanged();

                if( m_Data.CoordCenter.Coordinate.Z != Distance.DataEmpty)
                {
                    comboBox_Height.Data = m_Data.CoordCenter.Coordinate.Z;
                    comboBox_Height.ReadOnly = true;
                    comboBox_Height.Visible = checkBox_Dimention.Checked;
                }
                else
                {
                    comboBox_Height.ReadOnly = false;
                    comboBox_Height.Enabled = true;
                }

                // A non-zero CoordID here makes the following Validated event skip the name
                // lookup.
                comboBox_Center.CoordID = m_Data.CoordCenter.CoordID;
            }
            catch( Exception exp )
            {
                ExceptionMessage.Show( exp );
            }
        }

        // 中心線選択からフォーカスが外れたとき
        private void Event_ComboBoxCenter_Validated( object sender, EventArgs e )
        {
            try
            {
                string ptName = comboBox_Center.Text;
                // An empty name leaves nothing to take a height from, so the height is made
                // editable.
                if( ptName == string.Empty )
                {
                    comboBox_Height.ReadOnly = false;
                    comboBox_Height.Enabled = true;
                    return;
                }

                // A non-zero CoordID means the point was already resolved from a stored
                // coordinate; only typed names (CoordID 0) are looked up.
                if( comboBox_Center.CoordID != 0 ) return;

                SurveyCoordinate co = this.GetCenterCoordinate( ptName );

                if( co == null )
                {
                    // An unknown name clears the centre point, so CheckInputData can reject it
                    // unless a planned distance was found later.
                    m_Data.CoordCenter.Empty();
                    comboBox_Height.ReadOnly = false;
                    comboBox_Height.Enabled = true;
                }
                else
                {
                    if( co.Coordinate.Z.HasValue )
                    {
                        comboBox_Height.Data = co.Coordinate.Z;
                        comboBox_Height.ReadOnly = true;
                    }
                    else
                    {
                        comboBox_Height.ReadOnly = false;
                        comboBox_Height.Enabled = true;
                    }

                    m_Data.CoordCenter = co;
                }


            }
            catch( Exception exp )
            {
                ExceptionMessage.Show( exp );
            }
        }

        // 中心線の座標の取得処理
        private SurveyCoordinate GetCenterCoordinate( string centerPointName )
        {
            // Returns null when neither a stored point nor a centre-line number point matches.
            SurveyCoordinate co = null;

            CoordinateControl coCont = new CoordinateControl( m_Data.DataCenter );

            // 測点杭から探す
            System.Collections.Generic.List<SurveyCoordinate> coList
                    = coCont.SearchCoordinateByNameAndType( centerPointName, 20 );

            // 見つからなかったら中心線から探す
            if( coList.Count == 0 )
            {
                // Fallback when no stored point of type 20 matches: a centre-line number point is
                // turned into its plan coordinate at offset 0 from the centre. CoordID 0 marks it
                // as computed rather than stored.
                NumberPoint np = RoadUtility.GetNumberPointOnCenterLine( m_Data.DataCenter, comboBox_Center.Text );
                if( np != null )
                {
                    RoadPosition ro = RoadCalc.CalcCoordinate( m_Data.DataCenter, np.StationNO, np.AddDist, 0 );
                    if( ro != null )
                    {
                        co = new SurveyCoordinate( ro.CenterCoord );
                        co.PointName = centerPointName;
                        co.CoordID = 0;
                    }
                }
            }
            else co = coList[0];

            return co;
        }

        // [器械設置]ボタンを押したとき
        private void Event_ButtonStationSetup_Click( object sender, EventArgs e )
        {
            try
            {
                // Runs instrument setup on the shared station data; OK later requires it through
                // CheckStationSetup.
                m_Data.StationSetup.StationSetupModule();
            }
            catch( Exception exp )
            {
                ExceptionMessage.Show( exp );
            }
        }
        
        // [断面計算]ボタンを押したとき
        private void Event_ButtonSection_Click( object sender, EventArgs e )
        {
            try
            {
                // Modal, and disposed on return; it works on the same m_Data as this form.
                using( CalcAsBuildPageManage form = new CalcAsBuildPageManage( m_Data ) )
                {
                    form.ShowDialog();
                }
            }
            catch( Exception exp )
            {
                ExceptionMessage.Show( exp );
            }
        }
        
        // 取消ボタンを押したとき
        private void Event_ButtonCancel_Click( object sender, EventArgs e )
        {
            try
            {
                this.CloseAll( false );
            }
            catch( Exception exp )
            {
                ExceptionMessage.Show( exp );
            }
        }

        // 次へボタンを押したとき
        private void Event_ButtonOK_Click( object sender, EventArgs e )
        {
            try
            {
                // Widths are stored signed by job type. For example, 3.5 entered on a River or
                // PaviorRiver job becomes -3.5, and stays 3.5 on any other job.
                Distance way = ( Distance )( this.IsStructureTypeRiver ? -1.0 : 1.0 );
                m_Data.Width    = way * comboBox_Width.Data;
                m_Data.Height   = comboBox_Height.Data;
                m_Data.Slant    = comboBox_Slant.Data;

                // The values are copied into m_Data first because CheckCoordPlan computes the
                // planned position from m_Data.Width, Slant and Height. The three checks run in
                // this order, and any failure returns before anything is saved.
                if( !this.CheckCoordPlan() ) return;
                if( !this.CheckInputData() ) return;
                if( !m_Data.StationSetup.CheckStationSetup( m_Data.Dimention ) ) return;

                // Stacks and the registry are written only after every check has passed, so
                // rejected input never enters the history.
                comboBox_Center.WriteStack();
                comboBox_Width.WriteStack();
                comboBox_Height.WriteStack();
                comboBox_Slant.WriteStack();

                this.WriteReg();

                // After the stacks are rewritten, the centre combo is reselected. A computed point
                // (ID 0) is taken as the newest stack entry, and a stored point is reselected by
                // name and ID.
                if( m_Data.CoordCenter.CoordID == 0)
                {
                    comboBox_Center.SelectFirstStackItem();
                }
                else if( m_Data.CoordCenter.CoordID > 0 )
                {
                    comboBox_Center.SetComboBoxItems( m_Data.CoordCenter.PointName, m_Data.CoordCenter.CoordID );
                }
                if( m_Data.Width != Distance.DataEmpty ) comboBox_Width.SelectFirstStackItem();
                // Only an editable height is put back, because a locked one already shows the
                // point's Z.
                if( comboBox_Height.Enabled && ( m_Data.Height != Distance.DataEmpty ) ) comboBox_Height.Data = m_Data.Height;

                this.MoveToThe_ResultsPage();

            }
            catch( Exception exp )
            {
                ExceptionMessage.Show( exp );
            }
        }

        // 河川構造物かの確認
        private bool IsStructureTypeRiver
        {
            get
            {
                // Used only to choose the width sign on Next.
                if( m_Data.DataCenter.JobInfo.StructureType == StructureType.River ||
                    m_Data.DataCenter.JobInfo.StructureType == StructureType.PaviorRiver )
                        return true;

                return false;
            }
        }

        // 入力データの計画高と距離を求める
        private bool CheckCoordPlan()
        {
            // Returning false leaves the user on this page with focus on the field that needs
            // fixing.
            if( comboBox_Center.Text == string.Empty )
            {
                MesBox.Show( Properties.Resources.WarMes_SelectPoint, MessageBoxIcon.Warning );
                comboBox_Center.Focus();
                return false;
            }

            // 中心線上点の計画位置を計算
            RoadPosition roadPos = null;
            // A false result returns without a message here. A found road position leads into
            // CalcRoadOffset, which fills m_Data.RoadPlan and the planned cumulative distance.
            if( !ListMapSelectRoadForm.CalcRoadPosition( m_Data.DataCenter, ListMapSelectRoadForm.TypeSelect.Name,
                    comboBox_Center.Text, Properties.Resources.WarMes_SelectPoint, out roadPos ) )
            {
                return false;
            }
            else if( roadPos == null ) // 見つからなかったら
            {
                // No plan position exists for the name, so the centre point is cleared as well.
                MesBox.Show( Properties.Resources.WarMes_NoDataOnDB, MessageBoxIcon.Warning );
                m_Data.CoordCenter.Empty();
                comboBox_Center.Focus();
                return false;
            }

            return this.CalcRoadOffset( roadPos.CumulativeDist );
        }
            
        // 入力データのチェック
        private bool CheckInputData()
        {
            // Runs after CheckCoordPlan, which has already recorded CumulativeDistPlan. The
            // coordinate check only decides the result when that distance is empty.
            if( ( m_Data.CumulativeDistPlan == Distance.DataEmpty ) &&
                ( !BaseCalcAsBuildModule.CheckSelectCoord( m_Data.CoordCenter ) ) )
            {
                comboBox_Center.Focus();
                return false;
            }

            // A height is required in 3D only while the box is editable; a locked height already
            // came from the point's Z.
            if( ( m_Data.Dimention == Dimention.Dimention_3D ) && comboBox_Height.Enabled
                && ( comboBox_Height.Data == Distance.DataEmpty ) )
            {
                MesBox.Show( Properties.Resources.WarMes_InputCenterHeight, MessageBoxIcon.Warning );
                comboBox_Height.Focus();
                return false;
            }
            
            return true;
        }

        // 距離標からオフセット計画を求める
        private bool CalcRoadOffset( Distance cumulativeDist )
        {
            // The planned position at the entered signed width, slope and height; a null result
            // fails the check.
            CalcAsBuildView calcAsBuildView = new CalcAsBuildView( m_Data.DataCenter );
            m_Data.RoadPlan = calcAsBuildView.CalcOffset( cumulativeDist, m_Data.Width, m_Data.Slant, m_Data.Height );

            // 作画用計画高
            CalcAsBuildView calcAsBuildView1 = new CalcAsBuildView( m_Data.DataCenter );
            // A second calculation at zero offset gives the plain centre-line point. It overwrites
            // the centre coordinate so drawing uses the plan position rather than the surveyed
            // one.
            RoadPosition drawRoadPos1 = calcAsBuildView1.CalcOffset( cumulativeDist, 0, 0, 0 );
            m_Data.CoordCenter.Coordinate = drawRoadPos1.CenterCoord;
            
            // Recorded before the null check, so it is set even when this method returns false.
            m_Data.CumulativeDistPlan = cumulativeDist;

            if( m_Data.RoadPlan == null ) // 見つからなかったら
            {
                comboBox_Center.Focus();
                return false;
            }

            // ラジオボタンのための計算
            m_Data.RoadPositionForDraw = calcAsBuildView.CalcOffset( cumulativeDist, 10, 0, 0 );

            return true;
        }

        // ページ移動
        private void MoveToThe_ResultsPage()
        {
            // The results page is added once and reuses m_Data, so it sees values changed on later
            // passes.
            if( m_Results == null )
            {
                m_Results = new AsBuiltResultsForm( m_Data );
                this.Add( m_Results );
            }

            this.MoveToThePage( m_Results );
        }

        // 終了メニューを押したとき
        protected override void OnMenuItemEndClick( object sender, EventArgs e )
        {
            try
            {
                // Closes only after the user confirms; true is passed on, unlike Cancel, which
                // passes false.
                if( SurveyAsBuilt.AskEndModule() )
                {
                    this.CloseAll( true );
                }
            }
            catch( Exception exp )
            {
                ExceptionMessage.Show( exp );
            }
        }

        // 画面描画のイベント
        protected override void OnPaintDraw( DrawDraw draw )
        {
            try
            {
                AsBuiltDraw.Draw( draw, m_Data );

                // Once setup is done, an instrument without a Z forces 2D. Setting Checked to
                // false raises CheckStateChanged, which switches m_Data to 2D and hides the height
                // inputs.
                if( m_Data.DataCenter.CurrentStation.SetupDone )
                {
                    if( m_Data.DataCenter.CurrentStation.InstrumentCoordinate.Z == Distance.DataEmpty )
                    {
                        checkBox_Dimention.Checked = false;
                        checkBox_Dimention.Enabled = false;
                    }
                    else
                    {
                        checkBox_Dimention.Enabled = true;
                    }
                }
            }
            catch( Exception exp )
            {
                ExceptionMessage.Show( exp );
            }
        }

        // レジストリの読込
        private void ReadReg()
        {
            int dim = 0;
            // Stored as an int: 0 means 2D, any other value 3D. Written back by WriteReg only on a
            // successful Next.
            dim = ( int )RegistryMgr.GetValue( SurveyAsBuilt.RegRoot, SurveyAsBuilt.RegDimention, 0 );

            if( dim == 0 )
            {
                checkBox_Dimention.Checked = false;
                m_Data.Dimention = Dimention.Dimention_2D;
            }
            else
            {
                checkBox_Dimention.Checked = true;
                m_Data.Dimention = Dimention.Dimention_3D;
            }
        }

        // レジストリの書込
        private void WriteReg()
        {
            int dim;
            // Saves the checkbox state, not m_Data.Dimention; the two agree because the checkbox
            // handler keeps them in step.
            if( checkBox_Dimention.Checked )
                dim = 1;
            else
                dim = 0;

            RegistryMgr.SetValue( SurveyAsBuilt.RegRoot, SurveyAsBuilt.RegDimention, dim );
        }

        // 画面に結果を出力するのに必要ですが削除しないで下さい。
        public void CloseAll( bool mode )
        {
            // Ends the results page's log if that page was ever created, before the base class
            // closes the pages.
            if( m_Results != null ) m_Results.LogEnd();

            base.CloseAll( mode );
        }

        // 以下イベント
        private void button_List_Click( object sender, EventArgs e )
        {
            // These handlers are the names wired in InitializeComponent; each only forwards to the
            // matching Event_ method, which holds the logic and the exception handling.
            this.Event_ButtonList_Click( sender, e );
        }

        private void button_Map_Click( object sender, EventArgs e )
        {
            this.Event_ButtonMap_Click( sender, e );
        }

        private void selectCoord_ButtonOK_Click( object sender, EventArgs e )
        {
            this.Event_SelectCoordButtonOK_Click( sender, e );
        }

        private void checkBox_Dimention_CheckStateChanged( object sender, EventArgs e )
        {
            this.Event_CheckBoxDimention_CheckStateChanged( sender, e );
        }

        private void comboBox_Center_SelectedIndexChanged( object sender, EventArgs e )
        {
            this.Event_ComboBoxCenter_SelectedIndexChanged( sender, e );
        }

        private void comboBox_Center_Validated( object sender, EventArgs e )
        {
            this.Event_ComboBoxCenter_Validated( sender, e );
        }

        private void button_StationSetup_Click( object sender, EventArgs e )
        {
            this.Event_ButtonStationSetup_Click( sender, e );
        }

        private void button_Section_Click( object sender, EventArgs e )
        {
            this.Event_ButtonSection_Click( sender, e );
        }

        private void form_ButtonCancel_Click( object sender, EventArgs e )
        {
            this.Event_ButtonCancel_Click( sender, e );
        }

        private void form_ButtonOK_Click( object sender, EventArgs e )
        {
            this.Event_ButtonOK_Click( sender, e );
        }
    }
}
