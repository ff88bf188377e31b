/*
 * Lets a screen obtain one survey coordinate through a combo box, a list or map page, a hand-input
 * dialog, an instrument measurement or a search by typed point name. SelectedIndexChanged branches
 * on how many extra strings the combo box holds (0, 1 or 2) and reaches handlers that either
 * return a coordinate or move the selection back through SetSelectedIndexOld. Results picked on
 * the list, map or search paths are copied into m_SurveyCoordinate and announced through
 * ButtonOKClick. When SeachWay is not None, typing marks a pending search that comboBox_Validating
 * resolves by name before focus moves on. Static helpers at the end resolve a coordinate ID
 * against the DataCenter's in-memory point lists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using CPoint = ObveDex.Mobile.Common.Coordinate; // Commonに有るCoordinateの別名
using CDistance = ObveDex.Mobile.Common.Distance; // Commonに有るDistanceの別名

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// Each instance is tied to the DataCenter given to its constructor. The combo box, the list
	/// page and the map page are created on first use and then reused by later calls.
	/// </summary>
	public class CoordSelectModule
	{
		/// <summary>
		/// Selects which kind of point the list and map pages offer. ExceptionRoadPoint also
		/// changes behaviour here: a zero ID keeps CoordID instead of emptying, the road input
		/// dialog is used, and a cancelled input does not roll the selection back.
		/// </summary>
		public enum Type
		{
			CenterPoint,	// 中心点
			AllPoint,		// 全コントロール点
			AllPointControl,// 基準点・ＢＭ点
			ExceptionRoadPoint,		// 道路例外座標入力
			ControlAndBMPoint,
			DeleatablePoint,// 削除可能な座標
            OfficePrint,    // オフィスパッド開閉
            StakeoutList,    // 放樣
		}
        /// <summary>
        /// The bool a handler returns becomes the result of SearchMain; false makes Search set
        /// e.Cancel, so the Validating event is cancelled and focus stays in the combo box.
        /// </summary>
        public delegate bool SearchCompletedHandler(object sender, EventArgs e);
        /// <summary>
        /// None turns name search off: TextChanged no longer marks a search and Validating does
        /// nothing. SearchOnlyButtonOK searches only when focus goes to the OK button. SearchALL
        /// also searches when focus goes to any other BaseButton or to a non-button control.
        /// </summary>
        public enum SearchWayDefine
        {
            None,
            SearchALL,
            SearchOnlyButtonOK,
           
        }

        //----
		public event EventHandler ButtonOKClick;
		/// <summary>
		/// Raised when the list or map page is cancelled. ButtonOKClick is raised for every
		/// accepted result, including a cleared one from ClearCoord.
		/// </summary>
		public event EventHandler ButtonCancelClick;
		/// <summary>
		/// The coordinate is passed by ref so a subscriber can replace it; returning false makes
		/// the module move the combo box back to its previous selection.
		/// </summary>
		public delegate bool SelectedIndexChangedFirstDelegete(ref SurveyCoordinate coord);
        public delegate bool SelectedIndexChangedSecondDelegete(ref SurveyCoordinate coord);
        public delegate void SelectedIndexChangedThridDelegete();
		/// <summary>
		/// Returns the station to measure from, or null to cancel the measurement before its dialog
		/// opens.
		/// </summary>
		public delegate Station StationSetupDelegete();

		// SelectedIndexChanged
		public event SelectedIndexChangedFirstDelegete SelectedIndexChangedFirst;
		/// <summary>
		/// When subscribed, replaces the built-in measurement dialog for the measure item of the
		/// combo box.
		/// </summary>
		public event SelectedIndexChangedSecondDelegete SelectedIndexChangedSecond;
        public event SelectedIndexChangedThridDelegete SelectedItemThird;
		/// <summary>
		/// Raised after the built-in manual input returned OK; returning false rolls the selection
		/// back.
		/// </summary>
		public event SelectedIndexChangedFirstDelegete SelectedIndexChangedFirstCompleted;
		/// <summary>
		/// Raised after a built-in measurement; its return value is ignored.
		/// </summary>
		public event SelectedIndexChangedSecondDelegete SelectedIndexChangedSecondCompleted;
        public event SelectedIndexChangedThridDelegete SelectedItemThirdCompleted;
		/// <summary>
		/// Consulted by MsrForm only when the DataCenter's current station is not yet set up.
		/// </summary>
		public event StationSetupDelegete StationSetup;
        //MapSelectForm Activated
        public event MapSelectForm.OnFormActivatedEventHandler MapSelectForm_Activated;
        /// <summary>
        /// Both map events are relayed from whichever MapSelectForm is current, the page or the
        /// modal one.
        /// </summary>
        public event MapSelectForm.OnCadControlSelectEntityEventHandler MapSelectForm_CadDraw_SelectEntity;

        // 検索結果
        public SearchCompletedHandler SearchCompleted_NotFound = null;
        /// <summary>
        /// These are plain delegate fields, not events. When set, each replaces the built-in result
        /// for its case (zero, one, or several name matches), and its return value decides whether
        /// validation passes.
        /// </summary>
        public SearchCompletedHandler SearchCompleted_SingleFound = null;
        public SearchCompletedHandler SearchCompleted_MultiFound = null;

		//基準点管理
		private DataCenter m_DataCenter = null;
		//測定
		private Station m_Station = new Station();
		//部分的に測定生データを保持
		private TSRawData m_TSRawDataBuff = new TSRawData();
		//基準点New
		private CoordinateControlEx m_CoordContrl = null;
		//座標入力一覧
		private ListSelectForm m_List = null;
		//地図
		private MapSelectForm m_Map = null;

		//３Ｄ/２Ｄの指定
		private Dimention m_Dimention = Dimention.Dimention_3D;

        //SelectedIndexChanged時にSelectedIndexの変更を不可とする場合にtrue
        private static bool m_SelectedIndexChangeBlock = false;
        //測定の場合にtrue
        private static bool m_MeasureBlock = false;
        //入力器具にする場合にtrue
        private bool m_IsInputInstrument = false;
        //座標入力後callするデリケード
		public InputRoadCoordinateForm.IsExistSameNameDelegate IsExistSameName = null;
        //入力・計算された点
        private SurveyCoordinate m_SurveyCoordinate = new SurveyCoordinate();
        //TextChanged Validating
        private bool m_IsSearch = false;
        /// <summary>
        /// Read and written through the SeachWay property; it gates both comboBox_TextChanged and
        /// comboBox_Validating.
        /// </summary>
        private SearchWayDefine m_SeachWay = SearchWayDefine.None;
        //Search後の点名をそのままにするためのTextバッファ
        private string m_PointNameText = string.Empty;
        //ステーション設定で座標系算出
        private Type m_SearchPointType = Type.AllPoint;
        /// <summary>
        /// Filled by the measurement form; after an OK it is copied into m_TSRawDataBuff, which
        /// CalcMeasureCoord reads.
        /// </summary>
        private TSRawData m_TSRawData = new TSRawData();

        //parentにて所属する下記属性が設定対象となる
        private List<Control> m_Controls = new List<Control>();
        //ComboBox
        private ComboBoxString m_ComboBox = null;


        /// <summary>
        /// The DataCenter is not checked here; ChecInstance guards the list and map paths, and
        /// SelectedIndexChanged checks the connection.
        /// </summary>
        public CoordSelectModule( DataCenter dc )
		{
            m_DataCenter = dc;

            // This control serves ID lookups and the manual input dialogs; name search uses a
            // separate CoordinateControl.
            m_CoordContrl = new CoordinateControlEx( dc );
        }

        // オブジェクトの破棄
        ~CoordSelectModule()
        {
            // 8.06.27 メモリリークが発生していたため追加
            m_CoordContrl = null;

            m_TSRawDataBuff = null;

            // Each page form is disposed only when it exists and has not been disposed already.
            if( m_List != null )
            {
                if( m_List.IsDisposed == false )
                {
                    m_List.Dispose();
                    m_List = null;
                }
            }

            if( m_Map != null )
            {
                if( m_Map.IsDisposed == false )
                {
                    m_Map.Dispose();
                    m_Map = null;
                }
            }
        }


        /// <summary>
        /// The value is copied into m_List or m_Map only when that page is first created, and into
        /// each modal form; changing it later does not reach a page already created.
        /// </summary>
        public Type SearchPointType
        {
            get { return m_SearchPointType; }
            set { m_SearchPointType = value; }
        }
        /// <summary>
        /// The getter creates a default ComboBoxString when none is set. The setter attaches the
        /// Validating and TextChanged handlers only when the field was null before and the new box
        /// uses DropDown style. The box must therefore be assigned before anything reads this
        /// property for name search to be wired.
        /// </summary>
        public ComboBoxString ComboBox
        {
            get
            {
                if (m_ComboBox == null)
                {
                    m_ComboBox = new ComboBoxString();
                }
                return m_ComboBox;
            }
            set
            {
                bool changed = (m_ComboBox == null);
                m_ComboBox = value;
                if (changed)
                {
                    // ComboBox here already returns the box just assigned, so the style tested is
                    // the new box's style.
                    if (ComboBox.DropDownStyleEx == ComboBoxStyle.DropDown)
                    {
                        this.ComboBox.Validating +=
                            new System.ComponentModel.CancelEventHandler(this.comboBox_Validating);
                        this.ComboBox.TextChanged +=
                            new System.EventHandler(this.comboBox_TextChanged);
                    }
                }
            }
        }
        /// <summary>
		/// 3D/２Ｄを指定する
		/// </summary>
		public Dimention Dimention
		{
			get
			{
				return m_Dimention;
			}
			set
			{
				m_Dimention = value;
			}
		}
		/// <summary>
		/// 器具になる入力する場合にtrue
		/// </summary>
		public bool IsInputInstrument
		{
			get
			{
				return m_IsInputInstrument;
			}
			set
			{
				m_IsInputInstrument = value;
			}
		}
		/// <summary>
		/// 座標選択の変更後ブロックする場合にtrue
		/// </summary>
		public static bool SelectedIndexChangeBlock
		{
			// Static, so it is shared by all instances. It is true only while SetComboBoxItems or
			// SetSelectedIndexOld assign SelectedIndex, which lets a combo box listener tell those
			// changes from user changes.
			get
			{
				return m_SelectedIndexChangeBlock;
			}
		}
        /// <summary>
        /// 取得データ//２Ｄの場合にZがDataEmptyとなる
        /// </summary>
        public SurveyCoordinate SurveyCoordinate
        {
            // In 2D the stored field itself is replaced by the Z-cleared copy, so later reads also
            // see Z as DataEmpty.
            get
            {
                if( Dimention == Dimention.Dimention_2D )
                {
                    m_SurveyCoordinate = ToTwoDimention(m_SurveyCoordinate);
                }
                return m_SurveyCoordinate;
            }
        }

        #region COOL

        // ----------------------------------------------------------------
        // 
        //	リスト選択
        // 
        // ----------------------------------------------------------------

		/// <summary>
		/// リスト選択
		/// </summary>
		public void SelectListCoord( BaseFormPageManage parent, SurveyCoordinate coord )
		{
            // Returns silently when there is no DataCenter, no parent or no database connection.
            if (ChecInstance(parent) == false)
            {
                return;
            }
			//リスト選択
			if( m_List == null )
			{
				// Created once; the handlers and the parent registration below happen only on this
				// first call.
				m_List = new ListSelectForm( m_DataCenter );

				m_List.ButtonOK_Click += new System.EventHandler( list_ButtonOK_Click );
				m_List.ButtonCancel_Click += new System.EventHandler( list_ButtonCancel_Click );
                // The parent's icon is passed only at creation.
                m_List.MapTsIcon = parent.MapTsIcon;

				// The page must be added to the parent before MoveToThePage can show it.
				parent.Add( m_List );
                m_List.SearchPointType = this.SearchPointType;
			}

			// Set on every call, so reopening the page shows the coordinate passed this time.
			m_List.SurveyCoordinate = coord;
			parent.MoveToThePage( m_List );
		}

        /// <summary>
        /// Shared guard for the list and map pages: a DataCenter, a parent and an open DBConnection
        /// are all required.
        /// </summary>
        private bool ChecInstance(BaseFormPageManage parent)
        {
            if (m_DataCenter == null || parent == null)
            {
                return false;
            }
            if (m_DataCenter.DBConnection == null)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// The list's selection is copied into m_SurveyCoordinate only when someone listens, so
        /// subscribers read the new value through SurveyCoordinate. Exceptions are shown in a
        /// message box and not rethrown.
        /// </summary>
        private void list_ButtonOK_Click( object sender, System.EventArgs e )
		{
			try
			{
				if( this.ButtonOKClick != null )
				{
					m_SurveyCoordinate.Copy( m_List.SurveyCoordinate );
					this.ButtonOKClick( sender, e );
				}
			}
			catch( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}

        /// <summary>
        /// Forwards the cancel, then returns keyboard focus to the combo box.
        /// </summary>
        private void list_ButtonCancel_Click( object sender, System.EventArgs e )
		{
			try
			{
				if( this.ButtonCancelClick != null )
				{
					this.ButtonCancelClick( sender, e );
				}

                // Runs even when nobody subscribed to ButtonCancelClick.
                SetFocus_ComboBox();
			}
			catch( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}

        /// <summary>
        /// Goes through the ComboBox getter, so a default box is created if none was assigned.
        /// </summary>
        private void SetFocus_ComboBox()
        {
            Win32API.SetFocus(ComboBox.Handle);
        }

        /// <summary>
		/// リスト選択//ShowDialog
		/// </summary>
        public DialogResult SelectListCoord_ShowDialog(SurveyCoordinate coord)
        {
            // m_List is swapped to the modal form for the dialog's lifetime because
            // list_ButtonOK_Click reads m_List; the page instance is restored after the form is
            // disposed.
            DialogResult result;
            ListSelectForm previous = m_List;
            using (ListSelectForm form = new ListSelectForm(m_DataCenter))
            {
                form.SearchPointType = this.SearchPointType;
                form.ButtonOK_Click += new System.EventHandler(list_ButtonOK_Click);
                form.ButtonCancel_Click += new System.EventHandler(list_ButtonCancel_Click);
                form.SurveyCoordinate = coord;
                // Must be set before ShowDialog, since the OK handler runs while the dialog is
                // still open.
                m_List = form;
                result = form.ShowDialog();
            }
            m_List = previous;
            return result;
        }

        // ----------------------------------------------------------------
        // 
        //	図形選択
        // 
        // ----------------------------------------------------------------

		/// <summary>
		/// 図形選択
		/// </summary>
		public void SelectMapCoord( BaseFormPageManage parent, SurveyCoordinate coord, SurveyCoordinate coordCenterPoint, CDistance radius )
        {
            // Same structure as SelectListCoord, with extra handlers for activation and CAD entity
            // selection.
            if (ChecInstance(parent) == false)
            {
                return;
            }
			//図形選択
			if( m_Map == null )
			{
				m_Map = new MapSelectForm( m_DataCenter );

				m_Map.ButtonOK_Click += new System.EventHandler( map_ButtonOK_Click );
				m_Map.ButtonCancel_Click += new System.EventHandler( map_ButtonCancel_Click );
                m_Map.form_OnActivated += new MapSelectForm.OnFormActivatedEventHandler(Map_OnActivated);
                m_Map.CadControl_SelectEntity += new MapSelectForm.OnCadControlSelectEntityEventHandler(Map_CadControl_SelectEntity);

				parent.Add( m_Map );
                m_Map.SearchPointType = this.SearchPointType;
			}

			m_Map.SurveyCoordinate = coord;
			// A null centre and an empty radius are what the two-argument overload passes.
			m_Map.CoordCenterPoint = coordCenterPoint;
			m_Map.Radius = radius;
			parent.MoveToThePage( m_Map );
		}

        /// <summary>
        /// Reads m_Map, which points at the modal form while SelectMapCoord_ShowDialog runs.
        /// </summary>
        private void map_ButtonOK_Click( object sender, System.EventArgs e )
        {
			try
			{
				if( this.ButtonOKClick != null )
				{
					m_SurveyCoordinate.Copy( m_Map.SurveyCoordinate );
					this.ButtonOKClick( sender, e );
				}
			}
			catch( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}

        /// <summary>
        /// Mirrors list_ButtonCancel_Click, including the focus return to the combo box.
        /// </summary>
        private void map_ButtonCancel_Click( object sender, System.EventArgs e )
		{
			try
			{
				if( this.ButtonCancelClick != null )
				{
					this.ButtonCancelClick( sender, e );
				}

                SetFocus_ComboBox();
			}
			catch( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
        }

        /// <summary>
        /// Relays the page's activation only when someone subscribed.
        /// </summary>
        private void Map_OnActivated(MapSelectFormEventArgs e)
        {
            if (this.MapSelectForm_Activated != null)
            {
                this.MapSelectForm_Activated(e);
            }
        }

        /// <summary>
        /// Relays the CAD entity selection only when someone subscribed.
        /// </summary>
        private void Map_CadControl_SelectEntity(MapSelectFormEventArgs e)
        {
            if (this.MapSelectForm_CadDraw_SelectEntity != null)
            {
                this.MapSelectForm_CadDraw_SelectEntity(e);
            }
        }

		/// <summary>
		/// Opens the map page without a centre point or radius.
		/// </summary>
		public void SelectMapCoord( BaseFormPageManage parent, SurveyCoordinate coord )
		{
			SelectMapCoord( parent, coord, null, CDistance.DataEmpty );
		}

        /// <summary>
        /// 地図選択//ShowDialog
        /// </summary>
        public DialogResult SelectMapCoord_ShowDialog(SurveyCoordinate coord)
        {
            // Same swap and restore of m_Map as the list dialog. The centre point and radius are
            // not set on the modal form.
            DialogResult result;
            MapSelectForm previous = m_Map;
            using (MapSelectForm form = new MapSelectForm(m_DataCenter))
            {
                form.SearchPointType = this.SearchPointType;
                form.ButtonOK_Click += new System.EventHandler(map_ButtonOK_Click);
                form.ButtonCancel_Click += new System.EventHandler(map_ButtonCancel_Click);
                form.form_OnActivated += new MapSelectForm.OnFormActivatedEventHandler(Map_OnActivated);
                form.CadControl_SelectEntity += new MapSelectForm.OnCadControlSelectEntityEventHandler(Map_CadControl_SelectEntity);
                form.SurveyCoordinate = coord;
                m_Map = form;
                result = form.ShowDialog();
            }
            m_Map = previous;
            return result;
        }

        #endregion 

        // ----------------------------------------------------------------
        // 
        //	コンボボックス
        // 
        // ----------------------------------------------------------------

		/// <summary>
		/// コンボボックスの選択が変更された場合、呼出し
        /// リストチェックの場合にこの関数はコールしない
		/// </summary>
		public SurveyCoordinate SelectedIndexChanged()
		{
			// Returns a fresh empty coordinate when there is no combo box or no database
			// connection. Otherwise AddString.Count tells which fixed items precede the stored
			// points: 0 means none, 1 means index 0 is manual input, 2 means index 0 is input and
			// index 1 is measurement. Any other count leaves the result empty. For example, count
			// 2 with SelectedIndex 1 leads to MeasureCoordinate.
			SurveyCoordinate coordResult = new SurveyCoordinate();

			if( m_ComboBox == null )
			{
				return coordResult;
			}
			if( m_DataCenter.DBConnection == null )
			{
				return coordResult;
			}

            int coordStackNum = ComboBox.AddString.Count;
			switch (coordStackNum)
            {
                case 0:
                    coordResult = SelectedIndexChanged_Coord();
                    break;
                case 1:
                    coordResult = SelectedIndexChanged_Coord_Manual();
                    break;
                case 2:
                    coordResult = SelectedIndexChanged_Coord_Manual_Msr();
                    break;
            }
			// Returns a Z-cleared copy but leaves m_SurveyCoordinate untouched, unlike the
			// SurveyCoordinate getter.
			if( Dimention == Dimention.Dimention_2D )
			{
				return ToTwoDimention( coordResult );
			}
			return coordResult;
		}

        //--

        #region SelectedIndexChanged-1

		private SurveyCoordinate ToTwoDimention(SurveyCoordinate input)
		{
			// An input without 2D data is returned as it is. Otherwise a new coordinate copies the
			// input, keeps N and E, and sets Z to DataEmpty, so the caller's object is not
			// changed.
			if( input.IsExist2D() == false )
			{
				return input;
			}
			return new SurveyCoordinate(input)
			{
				Coordinate = new CPoint(
					(double)input.Coordinate.N,
					(double)input.Coordinate.E,
					(double)CDistance.DataEmpty )
			};
		}

        /// <summary>
        /// コンボボックスのインデックスが変更された場合、呼出
        /// </summary>
        /// <returns></returns>
        private SurveyCoordinate SelectedIndexChanged_Coord()
        {
            // 座標ＩＤの検索
            return SearchSelectedID();
        }

        /// <summary>
        /// Resolves the combo box's current CoordID rather than its text. m_IsSearch is raised
        /// first and cleared only when a stored point is found, so a zero, negative or missing ID
        /// leaves a name search pending for Validating.
        /// </summary>
        private SurveyCoordinate SearchSelectedID()
        {
            //コンボボックスからのコール
            m_IsSearch = true;
            // Stays empty for ID 0 unless the type is ExceptionRoadPoint.
            SurveyCoordinate result = new SurveyCoordinate();
            // 点名が変更された
            //CoordIDの検索
            int coordID = m_ComboBox.CoordID;
            // ID 0 means no stored point is selected. Road exception input keeps the zero ID on an
            // otherwise default coordinate; other types get an explicitly emptied one.
            if (coordID == 0)
            {
                if (SearchPointType == Type.ExceptionRoadPoint)
                {
                    result.CoordID = coordID;
                }
                else
                {
                    result.Empty();
                }
            }
            else if (coordID < 0)
            {
                // Negative IDs mark unstored entries, such as -1 for a measured or unnamed typed
                // point; only the ID is carried.
                result.CoordID = coordID;
            }
            else
            {
                // A null result means the ID is no longer stored.
                result = SearchCoordinateByID(coordID);
                if (result == null)
                {
                    result = new SurveyCoordinate();
                    // The stale ID is dropped from the combo box's stack and an empty coordinate
                    // is returned.
                    m_ComboBox.RemoveStack_CoordID(coordID);
                }
                else
                {
                    // @@@.0の移動を可能とするため
                    m_IsSearch = false;

                    // 保持されている名称と同じでない場合は名称を変更する
                    if (m_ComboBox.Text != result.PointName)
                    {
                        // Keeps the shown text in step with the stored name when the two differ.
                        m_ComboBox.ChangeStackString(result.PointName);
                    }
                }
            }
            return result;
        }
        private SurveyCoordinate SearchCoordinateByID(int id)
        {
            return m_CoordContrl.SearchCoordinateByID(id);
        }
        #endregion

        #region SelectedIndexChanged-2
        
        /// <summary>
        /// コンボボックスのインデックスが変更された場合、呼出
        /// </summary>
        /// <returns></returns>
        private SurveyCoordinate SelectedIndexChanged_Coord_Manual()
        {
            // Index 0 is the manual input item; every other index goes through the CoordID lookup.
            SurveyCoordinate result = new SurveyCoordinate();

            int selectedIndex = this.ComboBox.SelectedIndex;
            if (selectedIndex == 0)
            {
                //座標入力
                InputCoordinate(ref result);
            }
            else
            {
                result = SearchSelectedID();
            }
            return result;
        }

        #endregion

        #region SelectedIndexChanged-3

        /// <summary>
        /// コンボボックスのインデックスが変更された場合、呼出
        /// </summary>
        /// <returns></returns>
        private SurveyCoordinate SelectedIndexChanged_Coord_Manual_Msr()
        {
            // Starts empty, so a blocked measurement returns an empty coordinate.
            SurveyCoordinate result = new SurveyCoordinate();

            switch (ComboBox.SelectedIndex)
            {
                case 0:
                    //座標入力
                    InputCoordinate(ref result);
                    break;
                // m_MeasureBlock is raised by SetSelectedIndexOld while it moves the selection
                // back onto this item, so that move does not reopen the measurement dialog.
                case 1:
                    // 測定内にて座標入力にて測定へ移動し、取り消した場合、フラグにて移動しない様とする
                    if( m_MeasureBlock == false )
                    {
                        //測定
                        MeasureCoordinate(ref result);
                    }
                    break;
                default:
                    result = SearchSelectedID();
                    break;
            }
            return result;
        }

        #endregion

        // ----------------------------------------------------------------
        // 
        //	座標入力
        // 
        // ----------------------------------------------------------------

        private void InputCoordinate( ref SurveyCoordinate coord )
        {
			//AppCallbackの対応可能とするために でオーバライド
			if( this.SelectedIndexChangedFirst != null )
			{
				// A subscriber replaces the built-in dialog entirely; false means error or cancel.
				if( this.SelectedIndexChangedFirst( ref coord ) == false )
				{
					// エラーまたは取消の場合、もとのインデックスへ
					coord = SetSelectedIndexOld();
					return;
				}
			}
			else
			{
                //座標入力
                if ((DialogResult.OK == ManualInputCoord(ref coord)))
                {
                    // 器座標が全てゼロの場合(点名さえもない場合)行わない
                    if (coord.PointName != string.Empty)
                    {
                        // A named result is added to and selected in the combo box with the change
                        // block raised.
                        SetComboBoxItems(coord, true);
                    }
                    else
                    {
                        // An unnamed result gets -1, the same marker used for measured points, so
                        // no stored lookup is attempted for it.
                        coord.CoordID = -1;
                    }
                    // 20060811 道路で「0.0」でも「入力した座標」と入るように修正
                    if (this.SelectedIndexChangedFirstCompleted != null)
                    {
                        // エラーまたは取消の場合、もとのインデックスへ
                        if (this.SelectedIndexChangedFirstCompleted(ref coord) == false)
                        {
                            // The completed handler can still reject an input that the dialog
                            // accepted.
                            coord = SetSelectedIndexOld();
                        }
                    }
                }
                else
                {
                    //キャンセルされた場合ほかのモジュールで下見ているので許す
                    if (SearchPointType != Type.ExceptionRoadPoint)
                    {
                        // キャンセル場合、もとのインデックスへ
                        coord = SetSelectedIndexOld();
                    }
                }
			}
		}
        
        /// <summary>
        /// Fills a fresh list through CoordinateControlEx. Road exception points use the road
        /// dialog with the IsExistSameName callback; other types pass IsInputInstrument. On any
        /// result other than OK, non-road types empty the caller's coordinate while road types keep
        /// it. If an exception occurs, it is shown and the last assigned result, Cancel by default,
        /// is returned.
        /// </summary>
        private DialogResult ManualInputCoord(ref SurveyCoordinate coord)
        {
            DialogResult result = DialogResult.Cancel;
            try
            {
                // 器座標を入力するために調整
                List<SurveyCoordinate> listCoord = new List<SurveyCoordinate>();
                if (SearchPointType == Type.ExceptionRoadPoint)
                {
                    result = m_CoordContrl.InputManualRoadCoordinate(listCoord, IsExistSameName);
                }
                else
                {
                    result = m_CoordContrl.InputManualCoordinate(listCoord, IsInputInstrument);
                }
                // 結果取得
                if (result == DialogResult.OK)
                {
                    // After OK the first list element is taken, so the dialog must have added at
                    // least one.
                    coord = listCoord[0];
                }
                else
                {
                    if (SearchPointType != Type.ExceptionRoadPoint)
                    {
                        coord.Empty();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            return result;
        }

        // ----------------------------------------------------------------
        // 
        //	コンボボックスの項目を挿入
        // 
        // ----------------------------------------------------------------

		/// <summary>
		/// コンボボックスの項目を自動で挿入
		/// </summary>
        private void SetComboBoxItems(SurveyCoordinate coord, bool mode)
        {
            // Does nothing without a combo box, a coordinate or a database connection. ID 0 clears
            // the selection to -1, and a positive ID adds or selects the name with that ID.
            // Negative IDs leave the box unchanged. mode true raises the change block around the
            // update.
            if (m_ComboBox == null || coord == null)
            {
                return;
            }
            if (m_DataCenter.DBConnection == null)
            {
                return;
            }
            if (coord.CoordID == 0)
            {
                if (mode == true)
                {
                    m_SelectedIndexChangeBlock = true;

                    m_ComboBox.SelectedIndex = -1;

                    m_SelectedIndexChangeBlock = false;
                }
                else
                {
                    // コンボボックスの座標を０にする(点名をクリアーするだけ)
                    m_ComboBox.SelectedIndex = -1;
                    // Reset here even though this branch never raises the flag.
                    m_SelectedIndexChangeBlock = false;
                }
            }
            else if (coord.CoordID > 0)
            {
                if (mode == true)
                {
                    // InputTextBox.SelectedIndexChangeBlockにて処理される
                    m_SelectedIndexChangeBlock = true;
                }
                // Called in both modes; only mode true blocks the selection change this triggers.
                m_ComboBox.SetComboBoxItems(coord.PointName, coord.CoordID);
                m_SelectedIndexChangeBlock = false;
            }
        }


        // ----------------------------------------------------------------
        // 
        //	コンボボックスの測定
        // 
        // ----------------------------------------------------------------
        //Buttonで測定
        private void MeasureCoordinate(ref SurveyCoordinate coord)
        {
            //AppCallbackの対応可能とするために でオーバライド
            if (this.SelectedIndexChangedSecond != null)
            {
                // On success the subscriber's coordinate is put into the combo box with the change
                // block raised.
                if (this.SelectedIndexChangedSecond(ref coord) == false)
                {
                    coord = SetSelectedIndexOld();
                    return;
                }
                SetComboBoxItems(coord, true);
            }
            else
            {
                //測定画面へ
                if (DialogResult.OK == MsrForm())
                {
                    // 測定生データ保持
                    m_TSRawDataBuff.Copy(m_TSRawData);

                    coord = CalcMeasureCoord();
                    if (this.SelectedIndexChangedSecondCompleted != null)
                    {
                        // The return value is ignored here, unlike
                        // SelectedIndexChangedFirstCompleted.
                        this.SelectedIndexChangedSecondCompleted(ref coord);
                    }
                }
                else
                {
                    // キャンセルの場合、もとのインデックスへ
                    coord = SetSelectedIndexOld();
                }
            }
        }
        /// <summary>
        /// The station is chosen in order: the current station when it is set up; otherwise one
        /// from StationSetup, where null cancels before any dialog; otherwise a default one. The
        /// measurement form then fills m_TSRawData. The point name typed on the form is kept even
        /// when the dialog is cancelled.
        /// </summary>
        private DialogResult MsrForm()
        {
            if (m_DataCenter.CurrentStation.SetupDone)
            {
                m_Station = m_DataCenter.CurrentStation;
            }
            else if (StationSetup != null)
            {
                Station station = this.StationSetup();
                if (station == null)
                {
                    return DialogResult.Cancel;
                }
                m_Station.Copy(station);
            }
            else
            {
                // Without a set-up station or a callback, the station is placed at (0, 0, 0) with
                // zero instrument height and marked as set up.
                CPoint instrumentCoord = new CPoint(0, 0, 0);
                m_Station.SetInstrumentCoordinate(instrumentCoord);
                m_Station.SetInstrumentHeight((CDistance)0.0);
                m_Station.SetSetupDone(true);
            }
            using (CoordSelectMeasureForm coordSelectMeasureForm = new CoordSelectMeasureForm(m_Station, m_TSRawData))
            {
                coordSelectMeasureForm.Clear();
                DialogResult result = coordSelectMeasureForm.ShowDialog();
                m_PointNameText = coordSelectMeasureForm.ViewControl.ControlPointName.Text;
                return result;
            }
        }
        /// <summary>
        /// Computes the target from m_Station and the buffered raw data, so callers must fill
        /// m_TSRawDataBuff first. SetSelectedIndexOld calls it again to rebuild the last
        /// measurement from that buffer. It also puts an unnamed entry with ID -1 into the combo
        /// box.
        /// </summary>
        private SurveyCoordinate CalcMeasureCoord() //LocateCoordinate
        {
            SurveyCoordinate coord = new SurveyCoordinate();
            coord.Coordinate = m_Station.GetTargetCoordinate( m_TSRawDataBuff );
            // 座標ＩＤで-1を代入する
            coord.CoordID = -1;
            m_ComboBox.SetComboBoxItems( string.Empty, coord.CoordID );

            return coord;
        }

        // ----------------------------------------------------------------
        // 
        //	コンボボックスをひとつ前に戻す OK
        // 
        // ----------------------------------------------------------------
        private SurveyCoordinate SetSelectedIndexOld()
        {
            // Stack items fill the first AddString.Count indexes, so subtracting the count gives
            // the position among stored points. Example: with count 2 and SelectedIndexOld 4,
            // index is 2, that point's ID is read, the selection goes back to 4 and the point is
            // looked up. With SelectedIndexOld 1, index is -1, the measure item, so the last
            // measurement is rebuilt.
            int coordStackNum = ComboBox.AddString.Count;

            int index = ComboBox.SelectedIndexOld - coordStackNum;

            if ( index < 0 )
            {
                // Only the measure item maps to -1 with two stack items; the input item, index 0,
                // gives -2 and is cleared below.
                if( coordStackNum == 2 &&
                    index == -1 )
                {
                    // (1)測定 (2)座標入力
                    if( ComboBox.SelectedIndex != 1 )
                    {
                        m_MeasureBlock = true;
                        ComboBox.SelectedIndex = 1;
                        m_MeasureBlock = false;
                    }
                    // 旧インデックス-1の場合(1)の場合
                    return CalcMeasureCoord();
                }
                else
                {
                    // The previous selection cannot be restored to a point, so the selection is
                    // cleared to -1 and an empty coordinate is returned.
                    SurveyCoordinate result = new SurveyCoordinate();

                    // 過去に遡れない場合でselectedindexValue=-1にて移動する
                    m_SelectedIndexChangeBlock = true;
                    ComboBox.SelectedIndex = -1;
                    m_SelectedIndexChangeBlock = false;
                    return result;
                }
            }

            int coordID = 0;
            //コード取得
            coordID = m_ComboBox.GetCoordID(index);

            m_SelectedIndexChangeBlock = true;
            ComboBox.SelectedIndex = ComboBox.SelectedIndexOld;
            m_SelectedIndexChangeBlock = false;

            SurveyCoordinate found = SearchCoordinateByID(coordID);
            // An ID no longer stored yields an empty coordinate rather than null.
            return (found != null) ? found : new SurveyCoordinate();
        }

        // ----------------------------------------------------------------
        // 
        //	公開メソッド
        // 
        // ----------------------------------------------------------------

		/// <summary>
		/// 座標をコンボボックスに表示する
		/// </summary>
		public void SetComboBoxItems( SurveyCoordinate coord )
		{
            // Public callers always use mode false, so their change is not blocked unless the ID
            // is positive.
            SetComboBoxItems( coord, false );
		}

		/// <summary>
		/// 仕様書でのデバッグ条件を参照し、座標を登録するかどうかを判定する
		/// </summary>
		public static bool IsAddData( DataCenter instance )
		{
            // アプリ-->>SysCfgのDebug条件：判定条件変更！！
			if( instance.JobInfo.JobType == JobType.Static )	//スタティックの場合に器械点登録条件の判定
			{
                // Debug parameters are read again on every call.
                DebugPrmIO debugPrmIO = new DebugPrmIO(); //器械点の詳細設定非表示
                debugPrmIO.Read();

                // Only a Static job whose setting equals Release returns false.
                if (debugPrmIO.StationCoordManualInput != DebugWay.Release)  //手入力が設定・選択されている場合、
                {
                    return true;            //自動登録行わない
                }
                else
                {
                    return false;           //自動登録行う（器械x,y,hのみ）
                }
			}
            // Every job type other than Static returns true.
            return true;
		}
        /// <summary>
        /// Builds two parallel comma-separated strings in the same order: name, code and three
        /// coordinate components. For example, titles A and B give "A:,B:," and values x and y give
        /// "x,y,". The strings are shown in a modal timed message box. The method always returns
        /// true.
        /// </summary>
        public static bool RealTimeMessage(SurveyCoordinate coord, Control parent)
        {
            string coordErr = string.Empty;
            coordErr = AddStrTitle(coordErr, Properties.Resources.PointName);
            coordErr = AddStrTitle(coordErr, Properties.Resources.ListView_Code);
            coordErr = AddStrTitle(coordErr, AppResources.GetLabelFirst());
            coordErr = AddStrTitle(coordErr, AppResources.GetLabelSecond());
            coordErr = AddStrTitle(coordErr, AppResources.GetLabelThird());
            string coordText = string.Empty;
            // Long point names are shortened to fit the message width.
            coordText = AddStrMessage(coordText, GetPointName(coord, parent));
            coordText = AddStrMessage(coordText, coord.PointCode);
            coordText = AddStrMessage(coordText, AppResources.ToString(AppResources.GetCoordinateFirst(coord), false));
            coordText = AddStrMessage(coordText, AppResources.ToString(AppResources.GetCoordinateSecond(coord), false));
            coordText = AddStrMessage(coordText, AppResources.ToString(AppResources.GetCoordinateThird(coord), false));
            MesBoxTimerForm mesBox = new MesBoxTimerForm(coordErr, coordText, Properties.Resources.RealTimeMsgTitle, 1500);
            mesBox.ShowDialog();
            return true;
        }

        #region SearchCoord

        /// <summary>
        /// Measures from the given station without any setup step. On OK the current combo item is
        /// relabelled as completed, the raw data is buffered and the coordinate is computed, which
        /// also adds a -1 entry to the combo box. On cancel it returns false and coord is left
        /// unchanged.
        /// </summary>
        public bool MsrForm( Station station, ref SurveyCoordinate coord )
		{
			m_Station = station;
            using (CoordSelectMeasureForm coordSelectMeasureForm = new CoordSelectMeasureForm(m_Station, m_TSRawData))
            {
                coordSelectMeasureForm.Clear();

                if (DialogResult.OK == coordSelectMeasureForm.ShowDialog())
                {
                    ComboBox.SetItemsString(AppResources.ComboBox_MeasureCompleted, ComboBox.SelectedIndex);
                    m_PointNameText = coordSelectMeasureForm.ViewControl.ControlPointName.Text;

                    // 測定生データ保持
                    m_TSRawDataBuff.Copy(m_TSRawData);

                    coord = CalcMeasureCoord();

                    return true;
                }
            }
            return false;
		}
        /// <summary>
        /// The given delegate becomes StationSetup only if none is set yet, and it then stays for
        /// later calls. On OK the coordinate is computed directly from m_TSRawData and named with
        /// the text typed on the measurement form; the combo box is not touched. The out value is
        /// always assigned.
        /// </summary>
        public bool MsrForm( StationSetupDelegete station, out SurveyCoordinate coordinate )
        {
            if( station != null && 
                StationSetup == null )
            {
                StationSetup = station;
            }
            if( DialogResult.OK == MsrForm() )
            {
                coordinate = new SurveyCoordinate();
                coordinate.Coordinate = m_Station.GetTargetCoordinate( m_TSRawData );
                coordinate.PointName = m_PointNameText;
                return true;
            }
            coordinate = new SurveyCoordinate();
            return false;
        }

        /// <summary>
        /// Skips validation already cancelled by another handler, and does nothing when name search
        /// is off.
        /// </summary>
        private void comboBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (e.Cancel)
                {
                    return;
                }
                if (SeachWay != SearchWayDefine.None)
                {
                    Validating(ComboBox.Parent, e);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// The focused control is where focus is heading. Nothing happens when it or the combo
        /// box's parent is hidden, or when CheckExpControl excludes it. For the OK button, a
        /// successful search is followed by the form's SIPEntType action. Under SearchALL, another
        /// BaseButton is clicked after a successful search, and any other control triggers a search
        /// that moves focus on only when focus is the combo box itself.
        /// </summary>
        private void Validating(Control parent, System.ComponentModel.CancelEventArgs e)
        {
            Form form = Win32API.FindForm(parent);
            Control focus = Win32API.GetFocusedControl(form);
            if (focus != null)
            {
                if (focus.Visible == false)
                {
                    return;
                }

                if (parent.Visible)
                {
                    if (CheckExpControl(focus) == false)
                    {
                        return;
                    }
                    if (IsBaseButton(focus))
                    {
                        BaseButton button = (BaseButton)focus;
                        if (IsButtonOK(button))
                        {
                            if (Search(e) == false)
                            {
                                return;
                            }
                            // The form found here must be a BaseForm for this cast to succeed.
                            BaseForm baseForm = (BaseForm)form;
                            switch (baseForm.SIPEntType)
                            {
                                case SIPEntType.ClickButton:
                                    // Waits half a second before clicking OK on the user's behalf.
                                    System.Threading.Thread.Sleep(500);
                                    button.DoClick();
                                    break;
                                case SIPEntType.MoveNextControl:
                                case SIPEntType.MoveNextControlOnly:
                                    this.SelectNextControl();
                                    break;
                            }
                        }
                        else if (SeachWay == SearchWayDefine.SearchALL)
                        {
                            if (Search(e))
                            {
                                button.DoClick();
                            }
                        }
                    }
                    else if (
                        (SeachWay == SearchWayDefine.SearchALL) &&
                        (Search(e)) &&
                        (focus == ComboBox))
                    {
                        // Search(e) is evaluated before the focus test, so the search runs for any
                        // non-button focus under SearchALL.
                        this.SelectNextControl();
                    }
                }
            }
        }
        /// <summary>
        /// このクラスが所有するコントロールかどうかをチェック
        /// </summary>
        /// <param name="control"></param>
        private bool CheckExpControl(Control control)
        {
            // Tag is read as a string. The cancel button and every control the caller registered
            // in Controls return false, so moving focus to them skips the search.
            string tag = (string)control.Tag;
            if (tag == "BaseForm.ButtonCancel")
            {
                return false;
            }
            foreach (Control ctrl in this.Controls)
            {
                if (ctrl == control)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// BaseButton以外
        /// </summary>
        private bool IsBaseButton(Control control)
        {
            // Compares exact types, so a subclass of BaseButton is not treated as a button.
            System.Type type = control.GetType();
            if (type != typeof(BaseButton))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// OKボタン以外のボタンが選択されている
        /// </summary>
        private bool IsButtonOK(BaseButton button)
        {
            // The OK button is recognised only by its Tag string.
            string tag = (string)button.Tag;
            if (tag != "BaseForm.ButtonOK")
            {
                return false;
            }
            return true;
        }
        private void SelectNextControl()
        {
            // A synthesised Enter with no modifiers, so the move below is forward.
            KeyEventArgs newEvent = new KeyEventArgs(Keys.Enter);
            SelectNextControl(ComboBox.Parent, ComboBox, newEvent);
        }
        /// <summary>
        /// Moves forward unless Shift is held, with tabStopOnly, nested and wrap all true, and
        /// marks the key handled when focus moved.
        /// </summary>
        private bool SelectNextControl(Control parent, Control activeControl, KeyEventArgs e)
        {
            if (activeControl != null)
            {
                bool forward = (e.Modifiers != Keys.Shift);
                if (parent.SelectNextControl(activeControl, forward, true, true, true))
                {
                    e.Handled = true;
                    return true;
                }
                return false;
            }
            return false;
        }

        // -------------------------------------------------------
        // comboBox_TextChanged
        // -------------------------------------------------------
        private bool Search(System.ComponentModel.CancelEventArgs e)
        {
            // Searches only when m_IsSearch marks changed text. Empty text clears the coordinate
            // and passes. A failed search cancels validation and returns false. With nothing
            // pending it also returns false, so Validating neither clicks nor moves focus.
            if (m_IsSearch == true)
            {
                if (ComboBox.Text != string.Empty)
                {
                    bool result = SearchMain();
                    if (result)
                    {
                        return true;
                    }
                    e.Cancel = true;
                    return false;
                }
                ClearCoord();
                return true;
            }
            return false;
        }
        private bool SearchMain()
        {
            // Searches by name through a plain CoordinateControl; a null list counts as zero
            // matches. Each match count runs its delegate when one is set and returns that
            // delegate's value. Otherwise, zero clears, one shows the point and accepts it, and
            // several open a chooser.
            CoordinateControl searchCoord = new CoordinateControl(m_DataCenter);
            //キーワードから検索取得
            List<SurveyCoordinate> searchCoordList = searchCoord.SearchCoordinateByName(ComboBox.Text);

            int count = (searchCoordList != null) ? searchCoordList.Count : 0;
            if (count == 0)
            {
                if (SearchCompleted_NotFound != null)
                {
                    return SearchCompleted_NotFound(this, EventArgs.Empty);
                }

                // コンボボックスクリアー
                ComboBox.Text = string.Empty;
                ClearCoord();
                return true;
            }
            else if (count == 1)
            {
                if (SearchCompleted_SingleFound != null)
                {
                    return SearchCompleted_SingleFound(this, EventArgs.Empty);
                }
                return RealTimeMessage(searchCoordList[0]);
            }
            else
            {
                if (SearchCompleted_MultiFound != null)
                {
                    return SearchCompleted_MultiFound(this, EventArgs.Empty);
                }
                return SelectCoordinate(searchCoordList);
            }
        }
        /// <summary>
        /// Announces an empty coordinate, but only when someone listens to ButtonOKClick; otherwise
        /// m_SurveyCoordinate keeps its old value.
        /// </summary>
        private void ClearCoord()
        {
            if (ButtonOKClick != null)
            {
                SurveyCoordinate coord = new SurveyCoordinate();
                m_SurveyCoordinate.Copy(coord);
                ButtonOKClick(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Returns true on OK even when nobody listens; the coordinate is stored and announced only
        /// for a subscriber.
        /// </summary>
        private bool InputNewCoordinate()
        {
            SurveyCoordinate coord = new SurveyCoordinate();
            DialogResult result = ManualInputCoord(ref coord);
            if (result == DialogResult.OK)
            {
                if (ButtonOKClick != null)
                {
                    m_SurveyCoordinate.Copy(coord);
                    ButtonOKClick(this, EventArgs.Empty);
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Shows the match, announces it, clears the pending-search flag and pauses half a second.
        /// It always returns true, so validation passes.
        /// </summary>
        private bool RealTimeMessage(SurveyCoordinate coord)
        {
            RealTimeMessage(coord, ComboBox.Parent);

            if (ButtonOKClick != null)
            {
                m_SurveyCoordinate.Copy(coord);
                ButtonOKClick(this, EventArgs.Empty);
            }
            m_IsSearch = false;
            System.Threading.Thread.Sleep(500);
            return true;
        }

        /// <summary>
        /// Names of ten or more characters are passed through LabelTool.ConvertText against a
        /// temporary sized label, which is disposed afterwards; shorter names are returned
        /// unchanged.
        /// </summary>
        private static string GetPointName(SurveyCoordinate coord, Control parent)
        {
            if (coord.PointName.Length >= 10)
            {
                Label label = new Label();
                label.Size = DPITool.NewSize(new Size(194, 8));
                label.Font = new Font(label.Font.Name, 12f, FontStyle.Regular);
                LabelTool tool = new LabelTool(parent, label);
                string result = tool.ConvertText(coord.PointName);
                label.Dispose();
                label = null;
                return result;
            }
            return coord.PointName;
        }
        /// <summary>
        /// Appends the title and ":,"; for example "" and "Code" give "Code:,".
        /// </summary>
        private static string AddStrTitle(string input, string addStr)
        {
            input += addStr;
            input += ":,";
            return input;
        }
        /// <summary>
        /// Appends the value and ",", matching the title list one item at a time.
        /// </summary>
        private static string AddStrMessage(string input, string addStr)
        {
            input += addStr;
            input += ",";
            return input;
        }
        /// <summary>
        /// On OK the chosen coordinate is stored, announced and the pending flag is cleared. On
        /// cancel it returns false and m_IsSearch stays true, so the next validation searches
        /// again.
        /// </summary>
        private bool SelectCoordinate(List<SurveyCoordinate> listCoord)
        {
            using (ListMapSelectForm listMapSelectForm = new ListMapSelectForm(m_DataCenter))
            {
                listMapSelectForm.ListCoord = listCoord;
                if (DialogResult.OK == listMapSelectForm.ShowDialog())
                {
                    SurveyCoordinate coord = listMapSelectForm.SurveyCoordinate;
                    m_SurveyCoordinate.Copy(coord);
                    if (ButtonOKClick != null)
                    {
                        ButtonOKClick(this, EventArgs.Empty);
                    }
                    m_IsSearch = false;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Any text change raised by the box marks a name search pending unless SeachWay is None.
        /// </summary>
        private void comboBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (SeachWay != SearchWayDefine.None)
                {
                    m_IsSearch = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// Callers fill this list with controls that must not trigger a search when they receive
        /// focus.
        /// </summary>
        public List<Control> Controls
        {
            get
            {
                return m_Controls;
            }
        }
        /// <summary>
        /// Set before the user types; None disables both handlers wired in the ComboBox setter.
        /// </summary>
        public SearchWayDefine SeachWay
        {
            get
            {
                return m_SeachWay;
            }
            set
            {
                m_SeachWay = value;
            }
        }
        /// <summary>
        /// Works only for a non-null DataCenter and a positive ID. coord is replaced only on
        /// success; otherwise it is left unchanged and false is returned.
        /// </summary>
        public static bool GetCoordinateAllListFromCoordID(DataCenter dc, int coordID, ref SurveyCoordinate coord)
        {
            if (dc != null &&
                coordID > 0)
            {
                BaseListForm.CoordinateAllList coordAll = GetCoordinateAllListFromCoordID(dc, coordID);
                if (coordAll != null)
                {
                    // A failed conversion also returns false.
                    SurveyCoordinate coordTemp = CoordinateControl.ConvertToSurveyCoordinate(coordAll.CoordBase);
                    if (coordTemp != null)
                    {
                        coord = coordTemp;
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Searches the in-memory lists in a fixed order and returns the first match, so an ID
        /// present in two lists resolves to the earlier one. Each list is tagged with its own
        /// PointTypeT constant. It returns null when no list holds the ID.
        /// </summary>
        private static BaseListForm.CoordinateAllList GetCoordinateAllListFromCoordID(DataCenter dc, int coordID)
        {
            #region CoordinateControlList
            // List.Find returns the first record whose CoordID matches, or null.
            DbCoordinate coordCC = dc.CoordinateControlList.ListCC.Find(delegate(DbCoordinate coord)
            {
                return (coord.CoordID == coordID);
            }
            );
            if (coordCC != null)
            {
                return ConvertDbCoordBase(coordCC, 256);
            }
            #endregion

            #region StakeOutList
            DbCoordinate coordSS = dc.CoordinateControlList.ListSS.Find(delegate(DbCoordinate coord)
            {
                return (coord.CoordID == coordID);
            }
            );
            if (coordSS != null)
            {
                return ConvertDbCoordBase(coordSS, 32);
            }
            #endregion

            #region UDFPointList
            DbCoordinate coordUDF = dc.CoordinateControlList.ListUDF.Find(delegate(DbCoordinate coord)
            {
                return (coord.CoordID == coordID);
            }
            );
            if (coordUDF != null)
            {
                return ConvertDbCoordBase(coordUDF, 0);
            }
            #endregion

            #region DbBenchMark
            DbBenchMark coordBM = dc.CoordinateControlList.ListBM.Find(delegate(DbBenchMark coord)
            {
                return (coord.CoordID == coordID);
            }
            );
            if (coordBM != null)
            {
                return ConvertDbCoordBase(coordBM, 2);
            }
            #endregion

            #region DbControlPoint
            DbControlPoint coordCP = dc.CoordinateControlList.ListCP.Find(delegate(DbControlPoint coord)
            {
                return (coord.CoordID == coordID);
            }
            );
            if (coordCP != null)
            {
                return ConvertDbCoordBase(coordCP, 1);
            }
            #endregion

            #region DbElementPnt
            DbElementPnt coordElement = dc.CoordinateControlList.ListEM.Find(delegate(DbElementPnt coord)
            {
                return (coord.CoordID == coordID);
            }
            );
            if (coordElement != null)
            {
                return ConvertDbCoordBase(coordElement, 4);
            }
            #endregion

            #region DbIntermediatePnt
            DbIntermediatePnt coordMid = dc.CoordinateControlList.ListMid.Find(delegate(DbIntermediatePnt coord)
            {
                return (coord.CoordID == coordID);
            }
            );
            if (coordMid != null)
            {
                return ConvertDbCoordBase(coordMid, 16);
            }
            #endregion

            #region DbPI
            DbPI coordIP = dc.CoordinateControlList.ListIP.Find(delegate(DbPI coord)
            {
                return (coord.CoordID == coordID);
            }
            );
            if (coordIP != null)
            {
                return ConvertDbCoordBase(coordIP, 8);
            }
            #endregion

            return null;
        }

        /// <summary>
        /// Wraps a record as a checked list entry that carries the record's own PointType and the
        /// caller's list constant.
        /// </summary>
        private static BaseListForm.CoordinateAllList ConvertDbCoordBase(DbCoordBase dbCoord, int pointTypeT)
        {
            return new BaseListForm.CoordinateAllList()
            {
                Checked = true,
                CoordBase = dbCoord,
                PointType = dbCoord.PointType,
                PointTypeT = pointTypeT,
            };
        }
        /// <summary>
        /// Returns the stored coordinate for the input's CoordID, or the input object itself when
        /// the DataCenter or input is null or the lookup fails. For example, an input with CoordID
        /// 0 comes back unchanged, since only positive IDs are looked up.
        /// </summary>
        public static SurveyCoordinate GetCoordinateAllListFromCoordID(
            DataCenter dc,
            SurveyCoordinate coordInput)
        {
            if (dc != null &&
                coordInput != null)
            {
                SurveyCoordinate coord = coordInput;
                if (GetCoordinateAllListFromCoordID(dc, coordInput.CoordID, ref coord))
                {
                    return coord;
                }
            }
            return coordInput;
        }

        #endregion
    }
}
