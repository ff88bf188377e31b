/*
 * Holds the working state of one as-built measurement screen for a cross-section, and turns that
 * state into combo box contents, CAD drawings, tolerance checks and log entries. Nearly every
 * method shares the same state: the chosen XSection and its ComposedPoints, the item list
 * ItemsPntList with ItemsPntIndex, the recorded MeasurePointList with CurrentListIndex, and the
 * mode values TypeXSection, TypeSurvey and WorkerType. RecordControl supplies the recorded points
 * and the measured-state checks. Points are drawn on a layer of a CadDraw, in a plane of height
 * against CL length, and are mirrored when the static structure type is a river; the XSection
 * setter sets that type. Call order matters in two places: SetCtrlTarget or GetCtrlItems must fill
 * ItemsPntList before the item drawing and selection code runs, and SetComboBoxItem must build the
 * combo index lists before SetComponentPoint or DrawComboBoxSelected read them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.App.FormControl;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	#region Class : RecordModuleData -------------------------------------------
	/// <summary>
	/// Xブロック計測データクラス。
	/// </summary>
	public class RecordModuleData : BaseCalcAsBuiltData
	{
		#region 公開定数

		#region 計測区分
		/// <summary>
		/// 計測区分（高さ）
		/// </summary>
		public enum FormCtrlHeight
		{
			/// <summary>1：ユーザ点からの距離で計測</summary>
			UserPnt = 0,
			/// <summary>2：確認断面から計測</summary>
			ConfPnt,
			/// <summary>器械高から計測（機械設置点）</summary>
			VIH,
			/// <summary>高さを計測しない</summary>
			None
		}
		#endregion

		#region 記録区分
		/// <summary>
		/// 記録区分
		/// </summary>
		public enum FormCtrlRecord
		{
			/// <summary>1：基準点記載</summary>
			RefPoint = 0,
			/// <summary>2：計測点記載</summary>
			SvyPoint,
		}
		#endregion

		#region 記録方法
		/// <summary>
		/// 記録方法
		/// </summary>
		public enum Record_Way
		{
			/// <summary>記録</summary>
			Record = 0,
			/// <summary>編集</summary>
			Edit = 1,
		}
		#endregion

		#region 計測データ状態
		/// <summary>
		/// 計測データ状態
		/// </summary>
		public enum msrState
		{
			NoMsrObs = 0,				// 未計測
			NoMsrChk,					// 未チェック
			MsrEnd,						// 計測完了
			DataEmpty,					// データ無し
		}
		#endregion

		#region 計測箇所区分
		/// <summary>
		/// 計測箇所区分
		/// </summary>
		public enum FormCtrlType
		{
			/// <summary>
			/// 高さ
			/// </summary>
			Height = 0,
			/// <summary>
			/// 幅
			/// </summary>
			Width = 1,
			/// <summary>
			/// 勾配
			/// </summary>
			Slope = 2,
			/// <summary>
			/// 延長(高さ)
			/// </summary>
			Length = 3,
			/// <summary>
			/// 厚さ
			/// </summary>
			Thickness = 4,
			/// <summary>
			/// 深さ
			/// </summary>
			Depth = 5,
			/// <summary>
			/// 横断面積
			/// </summary>
			XSectArea = 6,
			/// <summary>
			/// 面積
			/// </summary>
			Area = 7,
			/// <summary>
			/// 2点間距離
			/// </summary>
			TwoPoint = 8,
			/// <summary>
			/// 面積 個人帳用
			/// </summary>
			AreaAll = 9,
			/// <summary>
			/// 延長 個人帳用
			/// </summary>
			LengthAll = 10,
			/// <summary>
			/// 段差
			/// </summary>
			StepHight = 11,
			/// <summary>
			/// 手入力
			/// </summary>
			InputHand = 12,
			/// <summary>
			/// 未設定（FormCtrlItemType.InvalidItem と同じ値）
			/// </summary>
			None = -1,
		}
		#endregion

		#region 横断区分
		/// <summary>
		/// 横断区分
		/// </summary>
		public enum FormCtrlXSectionType
		{
			/// <summary>
			/// 出来形
			/// </summary>
			Control = 0,
			/// <summary>
			/// 計測
			/// </summary>
			User,
			/// <summary>
			/// 確認
			/// </summary>
			Inspect,
			/// <summary>
			/// 面積
			/// </summary>
			Regio,
		}
		#endregion

		#endregion などの定数

		#region 非公開定数

		/// <summary>
		/// コントロールとアイコンの差分
		/// </summary>
		private const int CtlItemOffset = 100;
		#endregion などの定数

		#region 非公開フィールド

		/// <summary>
		/// 出来形管理のページフォーム管理クラス。
		/// </summary>
		private FormCtrlEditPageManage m_FormCtrlPageForm;
		/// <summary>
		/// 出来形管理データコントロールのインスタンス。
		/// </summary>
		private RecordControl m_RecordControl;
		/// <summary>
		/// 出来形廻り（横断区分）
		/// </summary>
		private FormCtrlXSectionType m_TypeXSection;
		/// <summary>
		/// 出来形廻り（計測箇所区分）
		/// </summary>
		private FormCtrlType m_TypeSurvey;
		/// <summary>
		/// 出来形廻り（計測区分）
		/// </summary>
		private FormCtrlHeight m_TypeHeight;
		/// <summary>
		/// 出来形廻り（記録区分）
		/// </summary>
		private FormCtrlRecord m_TypeRecord;
		/// <summary>
		/// Webトレース判定
		/// </summary>
		private Record_Way m_RecordWay;

		/// <summary>
		/// 出来形管理横断リストクラスのリスト。
		/// </summary>
		private List<XSection> m_XSectionList = null;
		/// <summary>
		/// 読込み済み表示フラグ
		/// </summary>
		private static bool m_ReadFlag = false;
		/// <summary>
		/// 路線形状タイプ
		/// </summary>
		private static StructureType m_strType = StructureType.Road;

		/// <summary>
		/// 測点情報。
		/// </summary>
		private RoadPositionEx m_RoadPosition = null;
		/// <summary>
		/// データ削除フラグ
		/// </summary>
		private bool m_Deleted = false;
		/// <summary>
		/// データ記録フラグ
		/// </summary>
		private bool m_Recorded = false;

		/// <summary>
		/// 図面表示フラグ
		/// </summary>
		private bool m_DrawFlag;
		/// <summary>
		/// 観測点アイコン
		/// </summary>
		private CadIconEntity m_IconEntity_Prism;
		/// <summary>
		/// 選択済み観測点アイコン
		/// </summary>
		private CadIconEntity m_IconEntity_Select;
		/// <summary>
		/// 選択済み観測点ライン
		/// </summary>
		private CadLineEntity m_LineEntity_Select;
		/// <summary>
		/// 計測箇所アイコンリスト
		/// </summary>
		private List<CadLineEntity> m_LinesEntity_Select;

		/// <summary>
		/// 図面表示(実寸/全体)を固定
		/// </summary>
		private bool m_ActualSize = false;

		/// <summary>
		/// 出来形品目の一覧
		/// </summary>
		private List<FormCtrlTarget> m_TargetListAll = null;

		/// <summary>
		/// 合成座標点ID対象リスト
		/// </summary>
		private List<int> m_ListComposedPntID = null;
		/// <summary>
		/// 領域名称対象リスト
		/// </summary>
		private List<string> m_ListRegioName = null;

		/// <summary>
		/// 局データ
		/// </summary>
		private Station m_Station = new Station();
		/// <summary>
		/// 出来形管理画面の表示データ
		/// </summary>
		private FormControlView m_ViewData = new FormControlView();
		/// <summary>
		/// 作業名称
		/// </summary>
		private string m_WorkName = string.Empty;
		/// <summary>
		/// 作業者
		/// </summary>
		private string m_Worker = string.Empty;
		/// <summary>
		/// 摘要
		/// </summary>
		private string m_WorkMemo = string.Empty;
		/// <summary>
		/// 作業区分
		/// </summary>
		private FormControlMeasurePoint.MeasureSectionType m_WorkerType = FormControlMeasurePoint.MeasureSectionType.Progress;
		/// <summary>
		/// 計測した生観測値。
		/// </summary>
		private TSRawData m_TSRawData = new TSRawData();
		/// <summary>
		/// 出来形管理計測点のクラス
		/// </summary>
		private FormControlMeasurePoint m_FormControlMeasurePoint = new FormControlMeasurePoint();
		/// <summary>
		/// 調整された計測座標。
		/// </summary>
		private SurveyCoordinate m_CoordRec = new SurveyCoordinate();
		/// <summary>
		/// 基準点での[REF]として記録される座標
		/// </summary>
		private SurveyCoordinate m_CoordRecRef = new SurveyCoordinate();
		/// <summary>
		/// 基準座標。
		/// </summary>
		private SurveyCoordinate m_CoordWorkerRef = new SurveyCoordinate();
		/// <summary>
		/// 入力または選択された杭名に相当する座標。
		/// </summary>
		private SurveyCoordinate m_CoordStakeout = new SurveyCoordinate();
		/// <summary>
		/// 出来形計測箇所
		/// </summary>
		private ComposedPointEx m_ComposedPoint = new ComposedPointEx();
		/// <summary>
		/// 基準出来形計測箇所
		/// </summary>
		private ComposedPointEx m_ComposedPointRef = new ComposedPointEx();
		/// <summary>
		/// 計測点用リストのインデックスリスト
		/// </summary>
		private List<int> m_ListIndexSv = new List<int>();
		/// <summary>
		/// 基準点用リストのインデックスリスト
		/// </summary>
		private List<int> m_ListIndexRef = new List<int>();
		/// <summary>
		/// 面積計算の場合のリスト対応インデックスリスト
		/// </summary>
		private List<int> m_ListIndexReg = new List<int>();
		/// <summary>
		/// 品目一覧（計測点）
		/// </summary>
		private List<TargetData> m_ItemsPntList = new List<TargetData>();
		/// <summary>
		/// 現在表示している品目（計測点）
		/// </summary>
		private int m_ItemsPntIndex = -1;
		/// <summary>
		/// 領域点のリスト
		/// </summary>
		private List<ComposedPointRegio> m_RegioPointList = new List<ComposedPointRegio>();
		/// <summary>
		/// 対象出来形計測点（リスト）
		/// </summary>
		private List<FormControlMeasurePoint> m_MeasurePointList = new List<FormControlMeasurePoint>();
		/// <summary>
		/// 現在の表示している出来形計測点の位置
		/// </summary>
		private int m_CurrentListIndex = -1;
		/// <summary>
		/// 厚さ距離
		/// </summary>
		private Distance m_ThicknessLength = Distance.DataEmpty;
		/// <summary>
		/// 図面で選択された計測点の順序
		/// </summary>
		private int m_CadSelectIndex = -1;
		/// <summary>
		/// 領域ラインの線色
		/// </summary>
		private int m_DrawRegioLineColor = -1;
		/// <summary>
		/// コンボボックスのイメージリスト選択完了イメージ
		/// </summary>
		private List<int> m_ItemsImageListIndex = new List<int>();
		/// <summary>
		/// 基準計測点イメージリスト選択イメージ
		/// </summary>
		private List<int> m_RefImageListIndex = new List<int>();
		/// <summary>
		/// 計測点イメージリスト選択イメージ
		/// </summary>
		private List<int> m_SvyImageListIndex = new List<int>();
		#endregion などのフィールド

		/// <summary>
		/// 選択アイコンの描画種別
		/// true: 出来形計測点を描画
		/// false: 合成座標点を描画
		/// </summary>
		private bool m_DrawIconType;
		/// <summary>
		/// 地図から取得したデータ
		/// </summary>
		private FormCtrlMapSelectData m_FormCtrlMapSelectData;
		/// <summary>
		/// 深さ計測の補助ライン(直線)
		/// </summary>
		private CadLineEntity m_DepthAssistanceLine_A;
		/// <summary>
		/// 深さ計測の補助ライン(折線)
		/// </summary>
		private CadLineEntity m_DepthAssistanceLine_B;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="dc">データセンター</param>
		public RecordModuleData(DataCenter dc)
		{
			// DataCenter is kept on the base class. UpdateDataList, GetItemsPnt,
			// GetComposedPointWithCoordinate, SearchThicknessComposedPnt and WriteToLog all read
			// its horizontal alignment, DB connection or log writer through it. So it must be set
			// to a live instance before any of those run.
			this.DataCenter = dc;
			m_Deleted = false;
			m_ReadFlag = false;
		}

		#region 公開プロパティ
		/// <summary>
		/// 局データ
		/// </summary>
		public Station Station
		{
			get { return m_Station; }
			set { m_Station = value; }
		}
		/// <summary>
		/// 出来形管理の各ページのフォーム管理クラス
		/// </summary>
		public FormCtrlEditPageManage FormCtrlPageForm
		{
			get { return m_FormCtrlPageForm; }
			set { m_FormCtrlPageForm = value; }
		}

		/// <summary>
		/// 出来形管理データコントロールのインスタンス。
		/// </summary>
		public RecordControl RecordControl
		{
			get { return m_RecordControl; }
			set { m_RecordControl = value; }
		}
		/// <summary>
		/// 出来形管理画面の表示データ
		/// </summary>
		public FormControlView ViewData
		{
			get { return m_ViewData; }
			set { m_ViewData = value; }
		}
		/// <summary>
		/// 出来形廻り（横断区分）
		/// </summary>
		public FormCtrlXSectionType TypeXSection
		{
			get { return m_TypeXSection; }
			set { m_TypeXSection = value; }
		}
		/// <summary>
		/// 出来形廻り（計測箇所区分）
		/// </summary>
		public FormCtrlType TypeSurvey
		{
			get { return m_TypeSurvey; }
			set { m_TypeSurvey = value; }
		}
		/// <summary>
		/// 出来形廻り（計測区分）
		/// </summary>
		public FormCtrlHeight TypeHeight
		{
			get { return m_TypeHeight; }
			set { m_TypeHeight = value; }
		}
		/// <summary>
		/// 出来形廻り（記録区分）
		/// </summary>
		public FormCtrlRecord TypeRecord
		{
			get { return m_TypeRecord; }
			set { m_TypeRecord = value; }
		}
		/// <summary>
		/// Webトレース判定
		/// </summary>
		public Record_Way RecordWay
		{
			get { return m_RecordWay; }
			set { m_RecordWay = value; }
		}

		/// <summary>
		/// ReadFlag
		/// </summary>
		public static bool ReadFlag
		{
			get { return m_ReadFlag; }
			set { m_ReadFlag = value; }
		}

		/// <summary>
		/// XSectionListのアクセサ。
		/// </summary>
		public List<XSection> XSectionList
		{
			// Reading this property can rebuild the list through GetXSectionListControlSect. Once
			// the list exists, the same List object is cleared and refilled, never replaced, so a
			// reference a caller holds can change contents under it after ReadFlag is reset.
			get
			{
				GetXSectionListControlSect();
				return m_XSectionList;
			}
		}
		#region メソッド

		/// <summary>
		/// 出来形管理横断リストクラスのリストを取得する。
		/// </summary>
		private void GetXSectionListControlSect()
		{
			// The flag is static but the list is per instance: the list is rebuilt when ReadFlag is
			// set back to false, and an instance whose list was never built builds it even when
			// another instance has set the flag. The constructor clears it, so a new instance
			// always rebuilds the list on first access.
			if (m_ReadFlag == false || m_XSectionList == null)
			{
				// A temporary Container owns the RoadCadComponent only while its XSectionDataCtrl
				// entries are copied. Both are disposed after the loop, so the list keeps only the
				// XSection references read before disposal.
				IContainer components = null;
				components = new Container();
				RoadCadComponent roadCadComponent = new RoadCadComponent(components);
				if (m_XSectionList == null)
				{
					m_XSectionList = new List<XSection>();
				}
				// Clearing before refilling keeps a rebuild from appending a second copy of every
				// section onto a list built earlier.
				m_XSectionList.Clear();
				foreach (XSectionData xsectionData in roadCadComponent.XSectionDataCtrl)
				{
					m_XSectionList.Add(xsectionData.XSection);
				}
				components.Dispose();
				roadCadComponent.Dispose();
				// The flag is set only after the loop has finished. If creating the component or
				// enumerating it throws, the flag stays false and the next read of XSectionList
				// tries again.
				m_ReadFlag = true;
			}
		}
		#endregion などのメソッド

		/// <summary>
		/// ローカル座標選択位置を示す。Viewは目次リストのインデックスを示す
		/// </summary>
		private int m_XsectionIndex = -1;

		/// <summary>
		/// 選択された断面データ
		/// </summary>
		private XSection m_XSection = new XSection();
		/// <summary>
		/// 選択された断面データ
		/// </summary>
		public XSection XSection
		{
			get { return m_XSection; }
			set
			{
				// Assigning a section also copies its StructureType into the static m_strType.
				// IsStructureTypeRiver and both GetMapCoord overloads read that value, so the CL
				// mirroring used for drawing follows the most recently assigned section in every
				// instance. Assigning null throws here, when the StructureType is read.
				m_XSection = value;
				m_strType = m_XSection.StructureType;
			}
		}

		///<summary>
		///構造物タイプ
		/// </summary>
		public StructureType strType
		{
			// The backing field is static, so setting this on any instance changes how every
			// instance mirrors CL lengths until a section is assigned again.
			get { return m_strType; }
			set { m_strType = value; }
		}

		/// <summary>
		/// ローカル座標選択位置を示す。
		/// Viewは目次リストのインデックスを示す
		/// </summary>
		public int XsectionIndex
		{
			get { return m_XsectionIndex; }
			set { m_XsectionIndex = value; }
		}

		/// <summary>
		/// 作業者情報
		/// </summary>
		public RecordControl.WorkInfo WorkInfo
		{
			get
			{
				// Builds a new WorkInfo object on each read from the four work fields. Changing
				// the returned object does not write back into this module.
				return new RecordControl.WorkInfo()
				{
					Worker = this.Worker,
					WorkerType = this.WorkerType,
					WorkName = this.WorkName,
					WorkNote = this.WorkNote
				};
			}
		}

		/// <summary>
		/// 作業名称
		/// </summary>
		public string WorkName
		{
			get { return m_WorkName; }
			set { m_WorkName = value; }
		}
		/// <summary>
		/// 作業者
		/// </summary>
		public string Worker
		{
			get { return m_Worker; }
			set { m_Worker = value; }
		}
		/// <summary>
		/// 摘要
		/// </summary>
		public string WorkNote
		{
			get { return m_WorkMemo; }
			set { m_WorkMemo = value; }
		}
		/// <summary>
		/// 作業区分
		/// </summary>
		public FormControlMeasurePoint.MeasureSectionType WorkerType
		{
			get { return m_WorkerType; }
			set { m_WorkerType = value; }
		}
		/// <summary>
		/// 計測した生観測値。
		/// </summary>
		public TSRawData TSRawData
		{
			get { return m_TSRawData; }
			set { m_TSRawData = value; }
		}
		/// <summary>
		/// 測点情報。
		/// </summary>
		public RoadPositionEx RoadPosition
		{
			get { return m_RoadPosition; }
			set { m_RoadPosition = value; }
		}
		/// <summary>
		/// 出来形管理計測点のクラス
		/// </summary>
		public FormControlMeasurePoint FormControlMeasurePoint
		{
			get { return m_FormControlMeasurePoint; }
			set { m_FormControlMeasurePoint = value; }
		}
		/// <summary>
		/// 調整された計測座標。
		/// </summary>
		public SurveyCoordinate CoordRec
		{
			get { return m_CoordRec; }
			set { m_CoordRec = value; }
		}
		/// <summary>
		/// 基準点での[REF]として記録される座標
		/// </summary>
		public SurveyCoordinate CoordRecRef
		{
			get { return m_CoordRecRef; }
			set { m_CoordRecRef = value; }
		}
		/// <summary>
		/// 基準座標。
		/// </summary>
		public SurveyCoordinate CoordWorkerRef
		{
			get { return m_CoordWorkerRef; }
			set { m_CoordWorkerRef = value; }
		}
		/// <summary>
		/// 入力または選択された杭名に相当する座標。
		/// </summary>
		public SurveyCoordinate CoordStakeout
		{
			get { return m_CoordStakeout; }
			set { m_CoordStakeout = value; }
		}
		/// <summary>
		/// 出来形計測箇所
		/// </summary>
		public ComposedPointEx ComposedPoint
		{
			get { return m_ComposedPoint; }
			set { m_ComposedPoint = value; }
		}
		/// <summary>
		/// 基準出来形計測箇所
		/// </summary>
		public ComposedPointEx ComposedPointRef
		{
			get { return m_ComposedPointRef; }
			set { m_ComposedPointRef = value; }
		}
		/// <summary>
		/// 計測点用リストのインデックスリスト
		/// </summary>
		public List<int> ListIndexSvy
		{
			// Maps a position in the survey-point combo box to an index in
			// XSection.ComposedPoints. Example: if only composed points 0 and 2 are offered, the
			// list is [0, 2], and combo position 1 means ComposedPoints[2].
			get { return m_ListIndexSv; }
			set { m_ListIndexSv = value; }
		}
		/// <summary>
		/// 基準点用リストのインデックスリスト
		/// </summary>
		public List<int> ListIndexRef
		{
			// Same mapping as ListIndexSvy for the reference-point combo. Both lists are rebuilt
			// together by SetComboBoxItem(ComboBoxString, ComboBoxString), and both must match the
			// current section when SetComponentPoint or DrawComboBoxSelected indexes through them.
			get { return m_ListIndexRef; }
			set { m_ListIndexRef = value; }
		}
		/// <summary>
		/// 面積計算の場合のリスト対応インデックスリスト
		/// </summary>
		public List<int> ListIndexReg
		{
			// After GetMsrPntData, entry k holds the RegioPointList position of
			// MeasurePointList[k], so the two lists stay parallel.
			get { return m_ListIndexReg; }
			set { m_ListIndexReg = value; }
		}
		/// <summary>
		/// 品目一覧（計測点）
		/// </summary>
		public List<TargetData> ItemsPntList
		{
			get { return m_ItemsPntList; }
			set { m_ItemsPntList = value; }
		}
		/// <summary>
		/// 現在表示している品目（計測点）
		/// </summary>
		public int ItemsPntIndex
		{
			get { return m_ItemsPntIndex; }
			// -1 means that no item is chosen. CadControlSelectEntityMain takes a different path
			// for that case, and several methods index ItemsPntList with this value without
			// checking it.
			set { m_ItemsPntIndex = value; }
		}

		/// <summary>
		/// Key Valueは、Key:横断点種別名Value:合成座標点の順で格納される。
		/// </summary>
		public List<ComposedPointRegio> RegioPointList
		{
			// GetMsrPntData fills this in ListComposedPntID order. DrawMapMain and CalcLength then
			// split it into groups by RegioName.
			get { return m_RegioPointList; }
			set { m_RegioPointList = value; }
		}

		/// <summary>
		/// 対象出来形計測点（リスト）
		/// </summary>
		public List<FormControlMeasurePoint> MeasurePointList
		{
			get { return m_MeasurePointList; }
			set { m_MeasurePointList = value; }
		}
		/// <summary>
		/// 現在の表示している出来形計測点(対象出来形計測点（リスト）)の位置
		/// </summary>
		public int CurrentListIndex
		{
			// Index into MeasurePointList. SetInstance(), ShowDeleteConfirmMessage and
			// FindMsrPntsByType read it without a guard, so it must point at an existing entry
			// when they run.
			get { return m_CurrentListIndex; }
			set { m_CurrentListIndex = value; }
		}
		/// <summary>
		/// データ削除フラグ
		/// </summary>
		public bool Deleted
		{
			get { return m_Deleted; }
			set { m_Deleted = value; }
		}
		/// <summary>
		/// データ記録フラグ
		/// </summary>
		public bool Recorded
		{
			get { return m_Recorded; }
			set { m_Recorded = value; }
		}
		#endregion

		/// <summary>
		/// 厚さリスト上で、厚さ距離に相当する距離を持つ方、方向、の出来形計測点に対して、
		/// 計測点を求める。
		/// pntListは、厚さPairで選定された2点。
		/// index[0,1]はpntListの要素に対する添字。
		/// pptRefは、厚さの基準点とした物が返る。
		/// </summary>
		/// <param name="pntList">pntListは、厚さPairで選定された2点。</param>
		/// <param name="index">index[0,1]はpntListの要素に対する添字。</param>
		/// <param name="pntRef">厚さの基準点とした物が返</param>
		/// <returns>false ：厚さの基準点が無い</returns>
		public static bool GetThicknessRefComposedPoint(List<ComposedPoint> pntList, int index, ref ComposedPoint pntRef)
		{
			// Only index 0 or 1 works, because 1 - index picks the other point of the pair and any
			// other value goes out of range. pntRef is written whenever the list has two points,
			// even when the result is false. Example: pntList[index].Z = 10.5 and the other Z =
			// 10.2 give zs = 0.3, so the result is true; equal heights give false.
			if ((pntList == null) || (pntList.Count < 2))
			{
				return false;
			}
			Distance zs = pntList[index].Coordinate.Z - pntList[1 - index].Coordinate.Z;
			pntRef = pntList[1 - index];
			return zs > 0;
		}
		/// <summary>
		/// 基準出来形計測点インデックス
		/// </summary>
		public int ItemsPntIndex_ThicknessRef { get; set; }

		/// <summary>
		/// 図面表示フラグ
		/// </summary>
		public bool DrawFlag
		{
			get { return m_DrawFlag; }
			set { m_DrawFlag = value; }
		}
		/// <summary>
		/// 観測点アイコン
		/// </summary>
		public CadIconEntity IconEntity_Prism
		{
			get { return m_IconEntity_Prism; }
			set { m_IconEntity_Prism = value; }
		}
		/// <summary>
		/// 選択済み観測点アイコン
		/// </summary>
		public CadIconEntity IconEntity_Select
		{
			get { return m_IconEntity_Select; }
			set { m_IconEntity_Select = value; }
		}
		/// <summary>
		/// 選択済み観測点ライン
		/// </summary>
		public CadLineEntity LineEntity_Select
		{
			get { return m_LineEntity_Select; }
			set { m_LineEntity_Select = value; }
		}
		/// <summary>
		/// 計測箇所アイコンリスト
		/// </summary>
		public List<CadLineEntity> LinesEntity_Select
		{
			get { return m_LinesEntity_Select; }
			set { m_LinesEntity_Select = value; }
		}

		/// <summary>
		/// 厚さ距離
		/// </summary>
		public Distance ThicknessLength
		{
			get { return m_ThicknessLength; }
			set { m_ThicknessLength = value; }
		}

		/// <summary>
		/// 図面表示(実寸/全体)を固定
		/// </summary>
		public bool ActualSize
		{
			get { return m_ActualSize; }
			set { m_ActualSize = value; }
		}

		/// <summary>
		/// 出来形品目の一覧
		/// </summary>
		public List<FormCtrlTarget> TargetListAll
		{
			get { return m_TargetListAll; }
			set { m_TargetListAll = value; }
		}
		/// <summary>
		/// 合成座標点ID対象リスト
		/// </summary>
		public List<int> ListComposedPntID
		{
			get { return m_ListComposedPntID; }
			set { m_ListComposedPntID = value; }
		}
		/// <summary>
		/// 領域名称対象リスト
		/// </summary>
		public List<string> ListRegioName
		{
			get { return m_ListRegioName; }
			set { m_ListRegioName = value; }
		}
		#endregion などのプロパティ

		///<summary>
		/// 各ぺージのフォームで管理クラスのインスタンス取得。
		/// </summary>
		internal BaseFormPageManage GetPageInstance(FormCtrlEditPage pageNo)
		{
			return this.FormCtrlPageForm.GetPageInstance(pageNo);
		}

		/// <summary>
		/// CadControl.SelectEntityMainの共通処理
		/// </summary>
		/// <param name="e"></param>
		/// <param name="cadDraw"></param>
		/// <param name="comboBox_CtlItems"></param>
		/// <param name="comboBox_SvyPoint"></param>
		/// <param name="comboBox_RefPoint"></param>
		/// <param name="funcPopup"></param>
		public void CadControlSelectEntityMain(
			CadControl.SelectEntityEventArgs e, CadDraw cadDraw,
			ComboBoxString comboBox_CtlItems,
			ComboBoxString comboBox_SvyPoint,
			ComboBoxString comboBox_RefPoint,
			EventHandler funcPopup)
		{
			bool anyPnt = false;
			foreach (CadEntity ent in e.EntityList)
			{
				if (ent.Type == CadEntity.EntityType.Point)
				{
					CadPointEntity point = (CadPointEntity)ent;
					anyPnt = true;
					// With no item chosen, the tapped point is matched by its code against the
					// whole cross-section. If the current mode allows that point, it is selected
					// in the survey-point combo, the popup opens and the handler ends.
					if (this.ItemsPntIndex == -1)
					{
						int index = GetComposedIndex(point.Name);
						if (CheckSelectablePoint(index))
						{
							SetSelectedIndex_SvyPoint(point.Name, comboBox_SvyPoint);
							if (funcPopup != null)
							{
								funcPopup(this, e);
							}
							Sound_Pic();
							return;
						}
					}
					else
					{
						int item = 0;
						// With an item chosen, the code is searched in every item's point list.
						// index is the item's position in ItemsPntList, and item is the point's
						// position within that item.
						int index = CheckSelectablePoint(point.Name, ref item);
						if (index != -1)
						{
							if (ItemsPntList != null)
							{
								if (0 <= index && index < ItemsPntList.Count)
								{
									TargetData tgt = ItemsPntList[index];
									// Remembered so that the next GetNoMeasuredPnt call returns
									// this point instead of the first unmeasured one.
									// GetNoMeasuredPnt clears it after use.
									m_CadSelectIndex = item;

									//---格納方法の確認
									if (TypeSurvey == (FormCtrlType)FormCtrlItemType.InvalidItem ||
										TypeSurvey == FormCtrlType.Height ||
										TypeSurvey == FormCtrlType.Thickness ||
										TypeSurvey == FormCtrlType.Length ||
										TypeSurvey == FormCtrlType.Area ||
										TypeSurvey == FormCtrlType.XSectArea ||
										TypeSurvey == FormCtrlType.AreaAll ||
										TypeSurvey == FormCtrlType.LengthAll)
									{
										// Single-point and area-style item types, and InvalidItem
										// (-1, the same value as FormCtrlType.None), select the
										// whole tapped item through SelectedIndex. This happens
										// only when the item combo is visible and editable.
										if (comboBox_CtlItems.Visible == true &&
											comboBox_CtlItems.ReadOnly == false)
										{
											comboBox_CtlItems.SelectedIndex = index;
											if (funcPopup != null)
											{
												funcPopup(this, e);
											}
											Sound_Pic();
											return;
										}
									}
									else if (TypeSurvey == FormCtrlType.Slope ||
											 TypeSurvey == FormCtrlType.Width ||
											 TypeSurvey == FormCtrlType.Depth)
									{
										if (comboBox_SvyPoint.Visible == true &&
											comboBox_SvyPoint.ReadOnly == false)
										{
											// For slope, width and depth, both the item and the
											// point's position within it are marked through
											// IconSelectIndex instead of SelectedIndex. Both are
											// gated on the survey-point combo being usable.
											comboBox_CtlItems.IconSelectIndex = index;
											comboBox_SvyPoint.IconSelectIndex = item;
											if (funcPopup != null)
											{
												funcPopup(this, e);
											}
											Sound_Pic();
											return;
										}
									}
									else
									{
										if (comboBox_SvyPoint.Visible == true &&
											comboBox_SvyPoint.ReadOnly == false)
										{
											comboBox_SvyPoint.IconSelectIndex = item;
											if (funcPopup != null)
											{
												funcPopup(this, e);
											}
											Sound_Pic();
											return;
										}
									}
								}
							}
							// A point found in an item ends the handler here even if the target
							// combo was hidden or read-only. In that case nothing is selected and
							// no sound plays.
							return;
						}
					}
				}
				else if (ent.Type == CadEntity.EntityType.Line)
				{
					// In two-point distance mode, a tapped line whose DataHandle is -1 opens the
					// popup and plays the pick sound. The loop then goes on to the next entity
					// instead of returning.
					if (TypeSurvey == FormCtrlType.TwoPoint)
					{
						CadLineEntity line = (CadLineEntity)ent;
						if (line.DataHandle == -1)
						{
							if (funcPopup != null)
							{
								funcPopup(this, e);
							}
							Sound_Pic();
						}
					}
				}
			}

			bool anyLine = false;
			// Second pass for the multi-point item types other than cross-section area. A tapped
			// line is mapped back to its item index through the CtlItemOffset tag that
			// CtlItemsLine gave it.
			if ((ChkFormCtrlItemType(TypeSurvey) == true) && (TypeSurvey != FormCtrlType.XSectArea))
			{
				foreach (CadEntity ent in e.EntityList)
				{
					if (ent.Type == CadEntity.EntityType.Line)
					{
						CadLineEntity line = (CadLineEntity)ent;
						anyLine = true;
						int index = CheckSelectableLine(line.DataHandle);
						if (index != -1)
						{
							comboBox_CtlItems.IconSelectIndex = index;
							if (funcPopup != null)
							{
								funcPopup(this, e);
							}
							Sound_Pic();
							return;
						}
					}
				}
			}

			// The failure sound plays only when a point, or a line in the second pass, was tapped
			// without a match. A tap on empty space stays silent.
			if (anyPnt || anyLine)
			{
				Sound_Fail();
			}
		}

		/// <summary>
		/// 該当計測点のインデックス取得
		/// </summary>
		/// <param name="code">地図から取得した合成座標</param>
		/// <returns>合成座標の数。見つからない場合は-1</returns>
		private int GetComposedIndex(string code)
		{
			// Linear search by code, where the first match wins. If a section has duplicate codes,
			// a code always resolves to the earliest point.
			XSection xSect = this.XSection;
			for (int i = 0; i < xSect.ComposedPoints.Count; i++)
			{
				if (xSect.ComposedPoints[i].Code == code)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// 計測点の選択可能チェック
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		private bool CheckSelectablePoint(int index)
		{
			// Out-of-range indices are not selectable, including the -1 returned by a failed
			// GetComposedIndex.
			if (0 <= index && index < this.XSection.ComposedPoints.Count)
			{
				ComposedPoint data = this.XSection.ComposedPoints[index];
				return CheckSelectablePoint(data);
			}
			return false;
		}

		/// <summary>
		/// データの存在チェック
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		private static bool IsExist(Coordinate input)
		{
			// A coordinate counts as present only when N, E and Z all differ from
			// Distance.DataEmpty. A single empty axis makes the whole point count as missing.
			if ((input.N != Distance.DataEmpty) && (input.E != Distance.DataEmpty) &&
			   (input.Z != Distance.DataEmpty))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// 要素を１つ作る
		/// </summary>
		/// <param name="input"></param>
		/// <param name="addStr1"></param>
		/// <param name="addStr2"></param>
		/// <param name="mode"></param>
		/// <returns></returns>
		private static string Add(string input, string addStr1, string addStr2, bool mode)
		{
			// Appends "addStr1:addStr2" to input, and a CRLF when mode is true. Example: Add("",
			// "H", "1.0", true) gives "H:1.0\r\n".
			input += addStr1;
			input += ":" + addStr2;
			if (mode)
			{
				input += "\r\n";
			}
			return input;
		}

		/// <summary>
		/// 要素を１つ作る
		/// </summary>
		/// <param name="input"></param>
		/// <param name="addStr1"></param>
		/// <param name="addStr2"></param>
		/// <returns></returns>
		private static string Add(string input, string addStr1, string addStr2)
		{
			// This overload always ends the entry with a CRLF.
			return RecordModuleData.Add(input, addStr1, addStr2, true);
		}

		/// <summary>
		/// 音を鳴らす(描画完了)
		/// </summary>
		private static void Sound_Pic()
		{
			Sound sound = new Sound(Sound.CommonSound.Pic);
			sound.Play();
		}

		/// <summary>
		/// 音を鳴らす(エラー)
		/// </summary>
		private static void Sound_Fail()
		{
			Sound sound = new Sound(Sound.CommonSound.Fail);
			sound.Play();
		}

		/// <summary>
		/// 計測点を設定
		/// </summary>
		/// <param name="code"></param>
		/// <param name="comboBox_SvyPoint"></param>
		private void SetSelectedIndex_SvyPoint(string code, ComboBoxString comboBox_SvyPoint)
		{
			// The selection is cleared first, so a code not found leaves the combo with no
			// selection instead of a stale one. Matching compares the code with each entry's
			// displayed text.
			comboBox_SvyPoint.SelectedIndex = -1;
			//---選択した計測対象リストに対応する番号を探す。
			int count = comboBox_SvyPoint.Items_Count();
			for (int i = 0; i < count; i++)
			{
				if (code == comboBox_SvyPoint.Items_ToString(i))
				{
					comboBox_SvyPoint.SelectedIndex = i;
					break;
				}
			}
		}


		/// <summary>
		/// 基準点を設定
		/// </summary>
		/// <param name="code"></param>
		/// <param name="comboBox_RefPoint"></param>
		private void SetSelectedIndex_RefPoint(string code, ComboBoxString comboBox_RefPoint)
		{
			// A null combo is ignored. Otherwise this works like SetSelectedIndex_SvyPoint on the
			// reference-point combo.
			if (comboBox_RefPoint == null)
			{
				return;
			}
			comboBox_RefPoint.SelectedIndex = -1;
			//---選択した計測対象リストに対応する番号を探す。
			int count = comboBox_RefPoint.Items_Count();
			for (int i = 0; i < count; i++)
			{
				if (code == comboBox_RefPoint.Items_ToString(i))
				{
					comboBox_RefPoint.SelectedIndex = i;
					break;
				}
			}
		}

		/// <summary>
		/// 選択した計測点が使用可能か判断する。
		/// </summary>
		/// <param name="code">計測点コード</param>
		/// <param name="item">ヒットした計測点リストの順序</param>
		/// <returns>indexはListViewを再表示した順序</returns>
		private int CheckSelectablePoint(string code, ref int item)
		{
			// Returns the first item whose point list contains the code, so a point shared by
			// several items always maps to the earliest one. item is left unchanged when nothing
			// matches.
			int index = 0;
			foreach (TargetData tgt in ItemsPntList)
			{
				for (int j = 0; j < tgt.pntList.Count; j++)
				{
					if (tgt.pntList[j].Code == code)
					{
						item = j;
						return index;
					}
				}
				index++;
			}
			return -1;
		}

		/// <summary>
		/// 選択した計測点が使用可能か判断する。
		/// </summary>
		/// <param name="dataIndex">ヒットしたDataIndexを取得</param>
		/// <returns>indexはListViewを再表示した順序</returns>
		private int CheckSelectableLine(int dataIndex)
		{
			// Item lines carry DataHandle = CtlItemOffset + item index, set in CtlItemsLine, so
			// subtracting the offset gives the index back. Example: a handle of 103 gives item 3,
			// and a handle below 100 gives -1.
			if (dataIndex >= CtlItemOffset)
			{
				int index = dataIndex - CtlItemOffset;
				return index;
			}
			return -1;
		}

		/// <summary>
		/// 出来形管理のコントロール点をインスタンスに登録する
		/// </summary>
		/// <param name="indexComboRef">基準出来形計測点インデックス</param>
		/// <param name="indexComboSv">出来形計測点インデックス</param>
		public void SetComponentPoint(int indexComboRef, int indexComboSv)
		{
			// Both points are first replaced with new empty instances, so a -1 index leaves that
			// side empty instead of keeping the previous selection. Combo positions go through
			// ListIndexRef and ListIndexSvy to reach XSection.ComposedPoints.
			this.ComposedPointRef = new ComposedPointEx();
			this.ComposedPoint = new ComposedPointEx();
			//---基準座標
			if (indexComboRef != -1)
			{
				int composedIndexRef = this.ListIndexRef[indexComboRef];
				ComposedPoint composedPointRef = this.XSection.ComposedPoints[composedIndexRef];
				this.ComposedPointRef.SetComposedPoint(composedPointRef);
			}
			//---計測箇所
			if (indexComboSv != -1)
			{
				int composedIndexSv = this.ListIndexSvy[indexComboSv];
				ComposedPoint composedPointSv = this.XSection.ComposedPoints[composedIndexSv];
				this.ComposedPoint.SetComposedPoint(composedPointSv);
			}
		}


		/// <summary>
		/// 出来形管理の各項目の表示
		/// </summary>
		/// <param name="code"></param>
		/// <param name="currentIndex"></param>
		internal void SetInstance(string code, int currentIndex)
		{
			// Looks up the code on the current section and then delegates. A code that is not on
			// the section passes -1, and the shared overload then resets ComposedPoint to an empty
			// instance.
			XSection xSection = this.XSection;
			int composedIndex = -1;
			for (int i = 0; i < xSection.ComposedPoints.Count; i++)
			{
				if (xSection.ComposedPoints[i].Code == code)
				{
					ComposedPoint composedPoint = xSection.ComposedPoints[i];
					this.ComposedPoint.SetComposedPoint(composedPoint);
					composedIndex = i;
					break;
				}
			}
			SetInstance(this.MeasurePointList[currentIndex], this.XSection, composedIndex);
		}

		/// <summary>
		/// 出来形計測点に応じたデータをインスタンスに登録
		/// </summary>
		internal void SetInstance()
		{
			// The section is found by the name derived from the current measure point's cumulative
			// control distance, which needs MeasurePointList[CurrentListIndex] to exist. If no
			// section in XSectionList has that name, nothing changes.
			string xSectionName =
				XSectionControlEx.GetXsectionName(MeasurePointList[m_CurrentListIndex].ControlSectCumulative);
			foreach (XSection xSection in XSectionList)
			{
				if (xSection.Name == xSectionName)
				{
					int composedIndex = -1;
					for (int j = 0; j < xSection.ComposedPoints.Count; j++)
					{
						if (xSection.ComposedPoints[j].Code == MeasurePointList[m_CurrentListIndex].TargetPointCode)
						{
							ComposedPoint composedPoint = xSection.ComposedPoints[j];
							this.ComposedPoint.SetComposedPoint(composedPoint);
							composedIndex = j;
							break;
						}
					}
					SetInstance(this.MeasurePointList[m_CurrentListIndex], xSection, composedIndex);
					break;
				}
			}
		}

		/// <summary>
		/// 出来形計測クラスを各計測点を取得する。
		/// </summary>
		/// <param name="input"></param>
		/// <param name="xSection"></param>
		/// <param name="index"></param>
		private void SetInstance(FormControlMeasurePoint input, XSection xSection, int index)
		{
			// Setting XSection here also updates the static structure type that the drawing code
			// uses to mirror CL.
			this.FormControlMeasurePoint = input;
			this.XSection = xSection;
			this.WorkerType = input.Type;
			if (0 <= index && index < this.XSection.ComposedPoints.Count)
			{
				this.ComposedPoint.SetComposedPoint(this.XSection.ComposedPoints[index]);
			}
			else
			{
				this.ComposedPoint = new ComposedPointEx();
			}

			// The record type decides the cross-section mode and where CoordRec comes from. The
			// inspection types and ControlCheck look up the controlled record of the composed
			// point through ViewData.FindMeasurePoint. Controled and Progress leave CoordRec as it
			// was. Any takes the coordinate stored on the current list entry. A point not on the
			// section (index < 0) gives an empty coordinate.
			switch (this.FormControlMeasurePoint.Type)
			{
				case FormControlMeasurePoint.MeasureSectionType.ByInspector:
				case FormControlMeasurePoint.MeasureSectionType.QualityInspection:
					this.TypeXSection = FormCtrlXSectionType.Inspect;
					this.CoordRec = (index < 0) ? new SurveyCoordinate() :
						ViewData.FindMeasurePoint(this, this.XSection.ComposedPoints[index],
							FormControlMeasurePoint.MeasureSectionType.Controled);
					break;
				case FormControlMeasurePoint.MeasureSectionType.Controled:
				case FormControlMeasurePoint.MeasureSectionType.Progress:
					this.TypeXSection = FormCtrlXSectionType.Control;
					break;
				case FormControlMeasurePoint.MeasureSectionType.ControlCheck:
					this.TypeXSection = FormCtrlXSectionType.Control;
					this.CoordRec = (index < 0) ? new SurveyCoordinate() :
						ViewData.FindMeasurePoint(this, this.XSection.ComposedPoints[index],
							FormControlMeasurePoint.MeasureSectionType.Controled);
					break;
				case FormControlMeasurePoint.MeasureSectionType.Any:
					this.TypeXSection = FormCtrlXSectionType.User;
					this.CoordRec = this.MeasurePointList[this.CurrentListIndex].SurveyCoordinate;
					break;
			}
			// Each call ends with the height item type, whatever TypeSurvey held before.
			TypeSurvey = FormCtrlType.Height;
		}

		/// <summary>
		/// コンボボックスアイテムの設定
		/// </summary>
		/// <param name="xSectionCadControl"></param>
		/// <param name="cadDraw"></param>
		public void SetComboBoxItem(XSectionCadControl xSectionCadControl, CadDraw cadDraw)
		{
			// DrawFlag makes this run once. It must be cleared before the section and layer can be
			// drawn again.
			if (!DrawFlag)
			{
				DrawXSectionMain(xSectionCadControl);
				InitView(cadDraw);
				this.DrawFlag = true;
			}
		}

		/// <summary>
		/// 図面表示
		/// </summary>
		/// <param name="xSectionCadControl"></param>
		private void DrawXSectionMain(XSectionCadControl xSectionCadControl)
		{
			// With no usable section, the control's data and entities are removed and its label is
			// cleared. Otherwise the section is loaded, labelled with the resource prefix plus its
			// name, and given a margin of 30 around its extent.
			if (!this.IsXSectionSelected)
			{
				xSectionCadControl.DeleteSetupData();
				xSectionCadControl.DeleteEntityAll();
				xSectionCadControl.SetLabelXSectionText("");
			}
			else
			{
				xSectionCadControl.SetupData(this.XSection);
				xSectionCadControl.SetLabelXSectionText(
					ObveDex.Mobile.App.Properties.Resources.View_XSection + this.XSection.Name);
				xSectionCadControl.SetExtentMargin(30);
			}
		}

		/// <summary>
		/// 表示初期化
		/// </summary>
		/// <param name="cadDraw"></param>
		private void InitView(CadDraw cadDraw)
		{
			// The layer is dropped and recreated so that icons from an earlier section do not
			// remain. The icon handles are set to null before drawing because the old entities
			// went away with the layer.
			cadDraw.DeleteLayer(LayerName);
			cadDraw.CreateLayer(LayerName, true);
			SetIcon(cadDraw);

			this.IconEntity_Select = null;
			DrawSelectIcon(cadDraw);

			//	計測点に計測データを表記
			this.IconEntity_Prism = null;
			// The prism icon is drawn only after a measurement exists, which is judged by a
			// non-empty slope distance in the raw data.
			if (TSRawData.SlopeDistance != Distance.DataEmpty)
			{
				Coordinate m = GetMapCoord(FormControlMeasurePoint);
				DrawPrismIcon(m, cadDraw);
			}
		}

		/// <summary>
		/// アイコン表示
		/// </summary>
		/// <returns></returns>
		private void SetIcon(CadDraw cadDraw)
		{
			if (!this.IsXSectionSelected)
			{
				return;
			}

			// User mode draws no section icons. Control mode uses the controlled-survey icon
			// scheme only for Controled work and the quality-inspection scheme for every other
			// worker type.
			switch (this.TypeXSection)
			{
				case FormCtrlXSectionType.Control:
					if (this.WorkerType == FormControlMeasurePoint.MeasureSectionType.Controled)
					{
						SetIcon_Control(cadDraw);
					}
					else
					{
						SetIcon_QualityInspection(cadDraw);
					}
					break;

				case FormCtrlXSectionType.User:
					break;

				case FormCtrlXSectionType.Inspect:
					SetIcon_Inspect(cadDraw);
					break;

				default:
					break;
			}
		}

		/// <summary>
		/// 出来形別のアイコン表示
		/// </summary>
		/// <param name="cadDraw"></param>
		private void SetIcon_Control(CadDraw cadDraw)
		{
			//記録されていない
			if (this.WorkerType == FormControlMeasurePoint.MeasureSectionType.Controled)
			{
				FindRecordData(IconType.C41069, IconType.C41071, cadDraw);
			}
			else
			{
				FindRecordData(IconType.C41069, IconType.C41071, cadDraw);
			}
		}

		private void SetIcon_Inspect(CadDraw cadDraw)
		{
			FindRecordData(IconType.C41069, IconType.C41073, cadDraw);
		}

		private void SetIcon_QualityInspection(CadDraw cadDraw)
		{
			FindRecordQualityInspection(IconType.C41069, IconType.C41071, IconType.C41073, cadDraw);
		}

		/// <summary>
		/// Each composed point gets iconMeasure when measured, or iconNotMsr when unmeasured but
		/// selectable. Points that are unmeasured and not selectable get no icon.
		/// </summary>
		private void FindRecordData(IconType iconMeasure, IconType iconNotMsr, CadDraw cadDraw)
		{
			foreach (ComposedPoint point in this.XSection.ComposedPoints)
			{
				DrawIconRecordData(point, iconMeasure, iconNotMsr, cadDraw);
			}
		}
		/// <summary>
		/// Unmeasured points already measured in the controlled survey (MeasuredFormCtrl) use
		/// iconMeasureCtrl, and other unmeasured points use iconNotMsr. Both still pass through the
		/// selectable-point rule in DrawIconRecordData.
		/// </summary>
		private void FindRecordQualityInspection(IconType iconMeasure, IconType iconNotMsr, IconType iconMeasureCtrl, CadDraw cadDraw)
		{
			foreach (ComposedPoint point in this.XSection.ComposedPoints)
			{
				if (point.MeasuredFormCtrl == true)
				{
					DrawIconRecordData(point, iconMeasure, iconMeasureCtrl, cadDraw);
				}
				else
				{
					DrawIconRecordData(point, iconMeasure, iconNotMsr, cadDraw);
				}
			}
		}

		/// <summary>
		/// Measured points are always drawn. An unmeasured point is drawn only if the current mode
		/// lets it be chosen.
		/// </summary>
		private void DrawIconRecordData(ComposedPoint data, IconType iconA, IconType iconB, CadDraw cadDraw)
		{
			if (CheckMeasuredByComposedPoint(data))
			{
				DrawIconOnXsection(data, iconA, cadDraw);
			}
			else
			{
				if (CheckSelectablePoint(data))
				{
					DrawIconOnXsection(data, iconB, cadDraw);
				}
			}
		}

		private bool CheckMeasuredByComposedPoint(ComposedPoint data)
		{
			// For the controlled survey, the flag stored on the point is used;
			// SetSelectedXSectionMeasured and GetComposedPointWithCoordinate set it. Every other
			// worker type asks RecordControl whether a record of that type exists.
			if (WorkerType == FormControlMeasurePoint.MeasureSectionType.Controled)
			{
				return data.MeasuredFormCtrl;
			}
			else
			{
				return m_RecordControl.CheckMeasuredByComposedPoint(data, WorkerType);
			}
		}
		
		private void DrawIconOnXsection(ComposedPoint data, IconType type, CadDraw cadDraw)
		{
			Coordinate coord = GetMapCoord(data);
			cadDraw.DrawIcon(type, coord);
		}

		/// <summary>
		/// 選択アイコンの描画種別
		/// </summary>
		public bool DrawIconType
		{
			get { return this.m_DrawIconType; }
			set { this.m_DrawIconType = value; }
		}

		/// <summary>
		/// 選択済み観測点アイコン
		/// </summary>
		/// <param name="cadDraw"></param>
		private void DrawSelectIcon(CadDraw cadDraw)
		{
			// In User mode a prism icon is first placed at the stored measure point, built as a
			// ComposedPoint from its CL length and Z so that it goes through the same mapping as
			// section points.
			if (this.TypeXSection == FormCtrlXSectionType.User)
			{
				Coordinate m = GetMapCoord(new ComposedPoint()
				{
					CLLength = FormControlMeasurePoint.CLLength,
					Height = FormControlMeasurePoint.SurveyCoordinate.Coordinate.Z,
					Coordinate = FormControlMeasurePoint.SurveyCoordinate.Coordinate
				});
				DrawPrismIcon(m, cadDraw);
			}

			// DrawIconType chooses between the selected-point marker at the chosen composed point
			// and a prism at the measure point. In the prism case, the User-mode prism above is
			// replaced, because DrawPrismIcon deletes the earlier icon before drawing.
			if (m_DrawIconType == false)
			{
				Coordinate m = GetMapCoord(this.ComposedPoint.GetComposedPoint());
				DrawSelectIcon(m, cadDraw);
			}
			else
			{
				Coordinate m = GetMapCoord(FormControlMeasurePoint);
				DrawPrismIcon(m, cadDraw);
			}
		}

		/// <summary>
		/// 観測点アイコンの描画
		/// </summary>
		/// <param name="cadDraw"></param>
		private void DrawPrismIcon(Coordinate coord, CadDraw cadDraw)
		{
			// At most one prism icon is tracked: any earlier entity is deleted before the new one
			// is drawn. Methods that drop the layer set IconEntity_Prism to null first.
			if (IconEntity_Prism == null)
			{
				IconEntity_Prism = cadDraw.DrawIcon(IconType.Prism, coord);
			}
			else
			{
				cadDraw.DeleteIcon(IconEntity_Prism);
				IconEntity_Prism = cadDraw.DrawIcon(IconType.Prism, coord);
			}
		}

		/// <summary>
		/// 選択済み観測点アイコンの描画
		/// </summary>
		/// <param name="cadDraw"></param>
		private void DrawSelectIcon(Coordinate coord, CadDraw cadDraw)
		{
			if (IconEntity_Select == null)
			{
				IconEntity_Select = cadDraw.DrawIcon(IconType.SelectedPoint, coord);
			}
			else
			{
				cadDraw.DeleteIcon(IconEntity_Select);
				IconEntity_Select = cadDraw.DrawIcon(IconType.SelectedPoint, coord);
			}
		}

		/// <summary>
		/// 選択済み観測点アイコンの削除
		/// </summary>
		/// <param name="cadDraw"></param>
		public void DeleteSelectIcon(CadDraw cadDraw)
		{
			// The handle is not cleared here, unlike EraseSelectIcon, so IconEntity_Select still
			// refers to the deleted entity afterwards.
			if (IconEntity_Select != null)
			{
				cadDraw.DeleteIcon(IconEntity_Select);
			}
		}

		/// <summary>
		/// レイヤーの取得
		/// </summary>
		private static string LayerName
		{
			get { return "FormControlLayer"; }
		}

		/// <summary>
		/// 座標の取得
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		private static Coordinate GetMapCoord(FormControlMeasurePoint input)
		{
			Coordinate m;
			// Drawing space takes height as the first component and CL length as the second, the
			// same N = height, E = CL layout SetCoord uses. River structures negate CL so the
			// section is mirrored. Example: Z 12.3 and CL 4.0 on a river give (12.3, -4.0). A
			// missing coordinate or an empty CL gives an all-empty coordinate.
			if (input.SurveyCoordinate != null && input.CLLength != Distance.DataEmpty)
			{
				Distance cllen = IsStructureTypeRiver ? -input.CLLength : input.CLLength;
				m = new Coordinate(input.SurveyCoordinate.Coordinate.Z, cllen);

			}
			else
			{
				m = new Coordinate(Distance.DataEmpty, Distance.DataEmpty, Distance.DataEmpty);
			}
			return m;
		}

		/// <summary>
		/// 河川か通常の道路かの判断
		/// </summary>
		public static bool IsStructureTypeRiver
		{
			get
			{
				// Reads the static type last set through the XSection setter or strType, so the
				// answer is shared by every instance.
				if (m_strType == StructureType.River || m_strType == StructureType.River)
				{
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// 座標の取得
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		private static Coordinate GetMapCoord(ComposedPoint point)
		{
			Coordinate m;
			// Uses the point's design Height rather than its coordinate Z, and applies the same
			// river mirroring as the measure-point overload.
			if ((point != null) && (point.CLLength != Distance.DataEmpty))
			{
				Distance cllen = IsStructureTypeRiver ? -point.CLLength : point.CLLength;
				m = new Coordinate(point.Height, cllen);
			}
			else
			{
				m = new Coordinate(Distance.DataEmpty, Distance.DataEmpty, Distance.DataEmpty);
			}
			return m;
		}
		/// <summary>
		/// 選択されている出来形計測点の現新等の座標
		/// </summary>
		public void UpdateDataList()
		{
			// CurrentListIndex is reset to 0 only when the list already existed. In every branch
			// below, the list is then refilled or replaced according to WorkerType.
			if (MeasurePointList != null)
			{
				this.MeasurePointList.Clear();
				this.CurrentListIndex = 0;
			}
			else
			{
				this.MeasurePointList = new List<FormControlMeasurePoint>();
			}
			// Any-type records are not tied to a section, so all of them are fetched. For other
			// types, when the alignment has more than one cross-section type entry, only the
			// records that RecordControl accepts for the current section type are kept.
			if (WorkerType == FormControlMeasurePoint.MeasureSectionType.Any)
			{
				MeasurePointList = m_RecordControl.GetRecordMeasurePointList(WorkerType);
			}
			else
			{
				var lst = XSectionControl.GetXSectTypeListByRoad(DataCenter, DataCenter.Horizontal.HorizontalID);
				if (lst.Count > 1)
				{
					foreach (FormControlMeasurePoint item in m_RecordControl.GetRecordMeasurePointList(WorkerType, this.XSection))
					{
						if (RecordControl.CheckMeasurePntOnCurrentXSectType(DataCenter, item))
						{
							MeasurePointList.Add(item);
						}
					}
				}
				else
				{
					this.MeasurePointList = m_RecordControl.GetRecordMeasurePointList(WorkerType, this.XSection);
				}
			}
		}

		/// <summary>
		/// 選択横断の累加距離に一致する計測点リストを作成する。
		/// </summary>
		public void SetXSection_User()
		{
			// A record matches the section when its cumulative distance, rounded in metres to the
			// cumulative-distance precision, equals the section's distance. Example: with a
			// precision of three decimals, 120.0004 rounds to 120.000 and matches a section at
			// 120.000. A null result from RecordControl leaves the list empty.
			MeasurePointList.Clear();
			List<FormControlMeasurePoint> retList = this.RecordControl.GetRecordMeasurePointList(WorkerType);
			if (retList != null)
			{
				foreach (FormControlMeasurePoint item in retList)
				{
					if (Distance.Round(item.MeasureCumulative, DistanceUnit.Meter, RoadTools.GetCumulativeDistPrecision()) == this.XSection.CumulativDist)
					{
						MeasurePointList.Add(item);
					}
				}
			}
		}

		/// <summary>
		/// 横断の選択状態を示す。
		/// </summary>
		public bool IsXSectionSelected
		{
			get
			{
				// A section counts as selected only when it exists, has a point list and has a
				// non-empty cumulative distance. The default XSection created by the field
				// initializer is judged by these same rules.
				if ((this.XSection == null) ||
					(this.XSection.ComposedPoints == null) ||
					(this.XSection.CumulativDist == Distance.DataEmpty))
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// 計測点の出来形計測点を調べる。
		/// </summary>
		/// <param name="point">合成座標点</param>
		/// <returns>出来形座標</returns>
		private SurveyCoordinate FindMeasurePointControl(ComposedPoint point)
		{
			FormControlMeasurePoint measurePoint = null;
			SurveyCoordinate coord = new SurveyCoordinate();

			// Only Control and Inspect modes look up the controlled record. In other modes, or
			// when no record exists, the coordinate is emptied. When a record is found, its
			// coordinate and name are copied and the height is rounded by
			// RoundSurveyCoordinateHeight.
			switch (this.TypeXSection)
			{
				case FormCtrlXSectionType.Control:
				case FormCtrlXSectionType.Inspect:
					measurePoint = m_RecordControl.FindMeasurePointByComposedPoint(
						point, FormControlMeasurePoint.MeasureSectionType.Controled);
					break;
			}
			if (measurePoint != null)
			{
				if (measurePoint.SurveyCoordinate != null)
				{
					coord.Coordinate = measurePoint.SurveyCoordinate.Coordinate;
					coord.PointName = measurePoint.SurveyCoordinate.PointName;
					coord = FormControlMeasurePoint.RoundSurveyCoordinateHeight(coord);
				}
			}
			else
			{
				coord.Empty();
			}
			return coord;
		}
		/// <summary>
		/// 計測点の出来形記録点を調べる。
		/// </summary>
		/// <param name="point"></param>
		/// <param name="workerType"></param>
		/// <returns></returns>
		private SurveyCoordinate FindMeasurePointInspect(ComposedPoint point, FormControlMeasurePoint.MeasureSectionType workerType)
		{
			FormControlMeasurePoint measurePoint = null;
			SurveyCoordinate coord = new SurveyCoordinate();

			// Same as FindMeasurePointControl, except that the record of the given worker type is
			// looked up instead of the controlled one.
			switch (this.TypeXSection)
			{
				case FormCtrlXSectionType.Control:
				case FormCtrlXSectionType.Inspect:
					measurePoint = m_RecordControl.FindMeasurePointByComposedPoint(
						point, workerType);
					break;
			}
			if (measurePoint != null)
			{
				if (measurePoint.SurveyCoordinate != null)
				{
					coord.Coordinate = measurePoint.SurveyCoordinate.Coordinate;
					coord.PointName = measurePoint.SurveyCoordinate.PointName;
					coord = FormControlMeasurePoint.RoundSurveyCoordinateHeight(coord);
				}
			}
			else
			{
				coord.Empty();
			}
			return coord;
		}

		/// <summary>
		/// 出来形管理用計測点のコンボボックス用セットアップ。
		/// </summary>
		/// <param name="comboBox_SvPoint"></param>
		/// <param name="listIndexSv"></param>
		public void SetComboBox_SvPoint(ComboBoxString comboBox_SvPoint, List<int> listIndexSv)
		{
			// After loading, the entry whose text equals the current ComposedPoint code is
			// selected, or none if no entry matches.
			SetComboBox(comboBox_SvPoint, listIndexSv, false);
			//---計測点の設定
			comboBox_SvPoint.SelectedIndex = -1;

			for (int i = 0; i < comboBox_SvPoint.Items.Count; i++)
			{
				if ((string)comboBox_SvPoint.Items[i] == this.ComposedPoint.Code)
				{
					comboBox_SvPoint.SelectedIndex = i;
					break;
				}
			}
		}

		/// <summary>
		/// コンボボックスの設定
		/// </summary>
		/// <param name="comboBox"></param>
		/// <param name="listIndex"></param>
		/// <param name="mode">TRUE:基準点コンボ</param>
		private void SetComboBox(ComboBoxString comboBox, List<int> listIndex, bool mode)
		{
			string item_new;//FormCtrlItemType.のString
			bool overlap_flag = false;
			int cnt = 0;
			// If no section is selected, the combo and listIndex keep their previous contents.
			if (this.IsXSectionSelected == false)
			{
				return;
			}

			//---コンボボックスのロード
			comboBox.Items.Clear();
			listIndex.Clear();
			//---横断データに対する計測点コード
			foreach (ComposedPoint data in this.XSection.ComposedPoints)
			{
				if (CheckSelectablePoint(data, mode))
				{
					item_new = data.Code;
					overlap_flag = false;
					for (int i = 0; i < comboBox.Items.Count; i++)
					{
						if ((string)comboBox.Items[i] == item_new)
						{
							overlap_flag = true;
							break;
						}
					}

					if ((overlap_flag == false) && (item_new != String.Empty))
					{
						comboBox.Items.Add(item_new);
						listIndex.Add(cnt);
					}
				}
				cnt++;
			}
		}

		/// <summary>
		/// 出来形管理において、合成座標コンボボックスの状態と、基準点コンボボックスの状態の
		/// 双方を判定する。
		/// </summary>
		/// <param name="data"></param>
		/// <param name="mode"></param>
		/// <returns></returns>
		private bool CheckSelectablePoint(ComposedPoint data, bool mode)
		{
			// Reference candidates must pass both the survey-point rule and the reference rule.
			// Survey candidates need only the first.
			if (mode == true)
			{
				return CheckSelectablePoint(data) && CheckSelectableRefPoint(data);
			}
			else
			{
				return CheckSelectablePoint(data);
			}
		}

		/// <summary>
		/// 基準点が選択できるかどうか
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		private bool CheckSelectableRefPoint(ComposedPoint data)
		{
			// A point can be a reference only after it has been measured for the current mode.
			// User mode, Regio and any other value never offer references.
			switch (this.TypeXSection)
			{
				case FormCtrlXSectionType.Control:
					{
						if (WorkerType == FormControlMeasurePoint.MeasureSectionType.Controled)
						{
							return data.MeasuredFormCtrl;
						}
						else
						{
							return m_RecordControl.CheckMeasuredByComposedPoint(data, WorkerType);
						}
					}

				case FormCtrlXSectionType.User:
					{
						return false;
					}

				case FormCtrlXSectionType.Inspect:
					return m_RecordControl.CheckMeasuredByComposedPoint(data, WorkerType);
			}
			return false;
		}

		/// <summary>
		/// 出来形管理において、合成座標コンボボックスに格納できるかどうか判定する。
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		private bool CheckSelectablePoint(ComposedPoint point)
		{
			// Control mode offers control points, User mode offers every point, and Inspect mode
			// offers only points already measured in the controlled survey. Regio and any other
			// value offer none.
			switch (this.TypeXSection)
			{
				case FormCtrlXSectionType.Control:
					{
						if (point.Control)
						{
							return true;
						}
					}
					break;
				case FormCtrlXSectionType.User:
					{
						return true;
					}
				case FormCtrlXSectionType.Inspect:
					{
						if (point.MeasuredFormCtrl)
						{
							return true;
						}
					}
					break;
			}
			return false;
		}

		#region チェック
		/// <summary>
		/// データの入力ミスをチェックする。
		/// </summary>
		/// <returns></returns>
		public bool CheckInputData()
		{
			// Items other than height need a reference point with all three coordinates and a code
			// different from the measured point's. Every item needs the measured point's
			// coordinate. The first failure shows its warning and returns false.
			if (TypeSurvey != FormCtrlType.Height)
			{
				//---基準座標が未入力
				if (!IsExist(this.ComposedPointRef.Coordinate))
				{
					MesBox.Show(Resources.WarMes_SelectReferencePoint, MessageBoxIcon.Warning);
					return false;
				}
				//---計測箇所と基準座標が同じでエラー
				if (this.ComposedPoint.Code.Equals(this.ComposedPointRef.Code))
				{
					MesBox.Show(Resources.WarMes_SameMsrPntAndRePnt, MessageBoxIcon.Warning);
					return false;
				}
			}
			//---合成座標が未入力
			if (!IsExist(this.ComposedPoint.Coordinate))
			{
				MesBox.Show(Resources.WarMes_SelectMeasurePoint, MessageBoxIcon.Warning);
				return false;
			}

			return true;
		}
		#endregion などのチェック

		#region 誤差チェック
		/// <summary>
		/// 誤差判定
		/// </summary>
		public bool CheckDiffernce()
		{
			// Tolerances are read again from FormCtrlPrmIO on every call. The cross-section check
			// and the thickness horizontal-distance check can stop the method at once. The other
			// checks collect labelled entries into one question, which the user may accept or
			// decline.
			FormCtrlPrmIO prm = new FormCtrlPrmIO();
			prm.Read();
			string str = string.Empty;

			if (!CheckXSectionDiff(prm))
			{
				return false;
			}

			// Points shared with a thickness item get the thickness horizontal-distance check even
			// when the current item is not thickness. SearchIncludeThickness sets
			// IsIncludeThickness.
			if (this.ViewData.IsIncludeThickness)
			{
				if (ViewData.ThicknessDiffHDPlan.HasValue)
				{// null以外
					if (CheckThicknessDiffHD(prm) == false)
					{
						return false;
					}
				}

			}

			switch (TypeSurvey)
			{
				case FormCtrlType.Width:
					{
						if (ViewData.WidthDiffPlan.HasValue)
						{ // not null
							if (CheckWidthDiff(prm) == false)
							{
								str = str + AddString(RecordResource.List_DiffWidth);
							}
						}
					}
					break;
				case FormCtrlType.Slope:
					{
						// Slope length is checked only when both a planned length and a plan
						// difference exist. Passing true makes CheckLengthDiff use LengthDiffPlan
						// directly.
						if (ViewData.LengthPlan.HasValue)
						{ // not null
							if (ViewData.LengthDiffPlan.HasValue)
							{
								if (CheckLengthDiff(prm, true) == false)
								{
									str = str + AddString(RecordResource.List_DiffLength);
								}
							}
						}
					}
					break;
				case FormCtrlType.Thickness:
					{
						if (ViewData.ThicknessDiffHDPlan.HasValue)
						{// null以外
							if (CheckThicknessDiffHD(prm) == false)
							{
								return false;
							}
						}

						if (ViewData.ThicknessDiffPlan.HasValue)
						{// not null
							if (CheckThicknessDiff(prm) == false)
							{
								str = str + AddString(RecordResource.List_DiffThickness);
							}
						}
					}
					break;
				case FormCtrlType.Depth:
					{
						if (ViewData.DepthPlan.HasValue)
						{ // not null
							if (ViewData.DepthDiffPlan.HasValue)
							{
								if (CheckDepthDiff(prm) == false)
								{
									str = str + AddString(RecordResource.List_DiffDepth);
								}
							}
						}
					}
					break;
				default:
					break;
			}
			// The height and CL-distance checks run for every item type, after the item-specific
			// check.
			if (CheckHeightDiff(prm) == false)
			{
				str = str + AddString(RecordResource.List_DiffHeight);
			}
			if (CheckCLLengthDiff(prm) == false)
			{
				str = str + AddString(RecordResource.List_DiffCLLength);
			}

			return ShowMessage(str);
		}
		/// <summary>
		/// 高さ誤差判定
		/// </summary>
		/// <param name="prm"></param>
		/// <returns></returns>
		private bool CheckHeightDiff(FormCtrlPrmIO prm)
		{
			switch (TypeXSection)
			{
				case FormCtrlXSectionType.Control:
				case FormCtrlXSectionType.User:
				case FormCtrlXSectionType.Inspect:
					// Passes when FormControlView.Compare accepts the planned height difference
					// against the lower and upper limits. Regio and any other mode fail.
					if (FormControlView.Compare(prm.DiffHeightLo, prm.DiffHeightHi, ViewData.HeightDiffPlan))
					{
						return true;
					}
					else
					{
						return false;
					}
			}
			return false;
		}

		/// <summary>
		/// 横断誤差判定
		/// </summary>
		/// <param name="prm"></param>
		/// <returns></returns>
		private bool CheckXSectionDiff(FormCtrlPrmIO prm)
		{
			switch (TypeXSection)
			{
				case FormCtrlXSectionType.Control:
				case FormCtrlXSectionType.User:
				case FormCtrlXSectionType.Inspect:
					// The absolute cumulative-distance difference is compared with the allowed
					// value, and equality passes. Example: an allowed 0.05 and a difference of
					// -0.04 pass. When the value is exceeded, the debug setting decides: Debug
					// shows an error and blocks, and any other setting shows a warning and lets
					// the check pass.
					if (FormControlView.Abs(ViewData.CumulativeDistDiffPlan) <= prm.DiffXSection)
					{
						return true;
					}
					else
					{
						DebugPrmIO dprm = new DebugPrmIO();
						dprm.Read();
						if (dprm.OverRangeXSection == DebugWay.Debug)
						{
							MesBox.Show(Resources.ErrMes_DiffXSection, MessageBoxIcon.Error);
							return false;
						}
						else
						{
							MesBox.Show(Resources.ErrMes_DiffXSection, MessageBoxIcon.Warning);
							return true;
						}
					}
			}
			return false;
		}

		/// <summary>
		/// CL進行定判定
		/// </summary>
		/// <param name="prm"></param>
		/// <returns></returns>
		private bool CheckCLLengthDiff(FormCtrlPrmIO prm)
		{
			switch (TypeXSection)
			{
				case FormCtrlXSectionType.Control:
				case FormCtrlXSectionType.User:
				case FormCtrlXSectionType.Inspect:
					// The absolute CL difference and a single limit go to the two-argument
					// FormControlView.Compare, so the sign of the difference does not affect the
					// result.
					if (FormControlView.Compare(prm.DiffCLLength, FormControlView.Abs(ViewData.CLLengthDiffPlan)))
					{
						return true;
					}
					else
					{
						return false;
					}
			}
			return false;
		}

		/// <summary>
		/// 幅誤差判定
		/// </summary>
		/// <param name="prm"></param>
		/// <returns></returns>
		private bool CheckWidthDiff(FormCtrlPrmIO prm)
		{
			switch (TypeXSection)
			{
				case FormCtrlXSectionType.Control:
				case FormCtrlXSectionType.User:
				case FormCtrlXSectionType.Inspect:
					// Same pattern as the height check, using the width limits.
					if (FormControlView.Compare(prm.DiffWidthLo, prm.DiffWidthHi, ViewData.WidthDiffPlan))
					{
						return true;
					}
					else
					{
						return false;
					}
			}
			return false;
		}

		/// <summary>
		/// 延長誤差判定
		/// </summary>
		/// <param name="prm"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		internal bool CheckLengthDiff(FormCtrlPrmIO prm, bool type)
		{
			// Fill-type components (roadbed fill, slope fill and berm fill) use the fill limits.
			// All other component types, and points with no component type, use the cut limits. A
			// missing composed point fails the check.
			bool isEmbankmentStrType = false;
			var pnt = ComposedPoint.GetComposedPoint();
			if (pnt == null)
			{
				return false;
			}
			if (pnt.ComponentType != null)
			{
				switch (pnt.ComponentType.Value)
				{
					case ComponentType.RoadbedFill:// 盛土
					case ComponentType.SlopeFill:// 盛土側
					case ComponentType.BermFill:// 縁き取り
						isEmbankmentStrType = true;
						break;
					case ComponentType.SlopeCut:// 切土側
					case ComponentType.Other:// その他
					case ComponentType.RoadbedCut:// 切土
					case ComponentType.BermCut:// 小段切土
					case ComponentType.Roadbed:// 路体
					case ComponentType.Slope:// 法面
					case ComponentType.Berm:// 小段
					case ComponentType.Invalid:// 未設定
						isEmbankmentStrType = false;
						break;
					default:
						break;
				}
			}
			Distance diffL;
			Distance diffH;
			if (isEmbankmentStrType == true)
			{
				diffL = prm.DiffLengthLessFill;
				diffH = prm.DiffLengthOverFill;
			}
			else
			{
				diffL = prm.DiffLengthLessCut;
				diffH = prm.DiffLengthOverCut;
			}
			// With type true, the stored plan difference is used. With false, the difference is
			// computed as record minus plan by RoundCalc.Subtract.
			var lengthDef = (type == true) ? ViewData.LengthDiffPlan : RoundCalc.Subtract(ViewData.LengthRecord, ViewData.LengthPlan);
			Distance threshold = prm.SlopeLengthThreshold;
			return CheckLengthDiff(ViewData.LengthPlan, lengthDef, diffL, diffH, threshold);
		}

		/// <summary>
		/// 延長誤差判定
		/// </summary>
		/// <param name="lengthPlan">高さ</param>
		/// <param name="lengthDiff">差</param>
		/// <param name="limitLess">値を超えて値未満</param>
		/// <param name="limitOver">比率超</param>
		/// <param name="slopeThreshold">境界(L≦境界)</param>
		/// <returns></returns>
		private static bool CheckLengthDiff(Distance lengthPlan, Distance lengthDiff, Distance limitLess,
			Distance limitOver, Distance slopeThreshold)
		{
			// A length at or above plan always passes. For a shorter length, the limit is a
			// percentage of plan when |plan| reaches the threshold, and a fixed value otherwise;
			// an empty limit means no limit. Example: plan 10, limitOver -2 and threshold 5 give a
			// lower bound of 10 × -2 / 100 = -0.2, so -0.15 passes and -0.25 fails.
			if (lengthDiff >= 0)
			{
				return true;
			}
			if (CheckLength(lengthPlan, slopeThreshold) == true)//緩やか
			{
				if (limitOver == Distance.DataEmpty)
				{// 制限無し
					return true;
				}
				if ((lengthPlan * limitOver / 100 <= lengthDiff) && (lengthDiff <= 0))
				{
					return true;
				}
			}
			else
			{
				if (limitLess == Distance.DataEmpty)
				{// 制限無し
					return true;
				}
				if ((limitLess <= lengthDiff) && (lengthDiff <= 0))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// L≦パラメータ
		/// </summary>
		/// <param name="length"></param>
		/// <param name="slopeThreshold"></param>
		/// <returns></returns>
		private static bool CheckLength(Distance length, Distance slopeThreshold)
		{
			// True when the absolute plan length is at least the threshold, so a length equal to
			// the threshold counts as long.
			if (slopeThreshold <= FormControlView.Abs(length))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// 厚さHD差判定（厚さHD上限値）
		/// 現在の品目と、同じ点を共有する他の厚さ品目も含めて判定する。
		/// </summary>
		/// <param name="prm"></param>
		/// <returns></returns>
		private bool CheckThicknessDiffHD(FormCtrlPrmIO prm)
		{
			switch (TypeXSection)
			{
				case FormCtrlXSectionType.Control:
				case FormCtrlXSectionType.User:
				case FormCtrlXSectionType.Inspect:
					// The rounded horizontal-distance difference of the current item must not
					// exceed the limit, and neither may that of another thickness item sharing the
					// measured point. Either failure goes to MessageThicknessDiffHDOver, which may
					// still let the caller continue.
					if (RoundCalc.Round(ViewData.ThicknessDiffHDPlan) <= prm.DiffThicknessHD)
					{
						if (CheckThicknessDiffHDOther(prm) == true)
						{
							return true;
						}
						else
						{
							return MessageThicknessDiffHDOver();
						}
					}
					else
					{
						return MessageThicknessDiffHDOver();
					}
			}
			return false;
		}
		/// <summary>
		/// 誤差超過メッセージ表示
		/// </summary>
		private bool MessageThicknessDiffHDOver()
		{
			// メッセージでの処理方法取得
			DebugPrmIO dprm = new DebugPrmIO();
			// The debug setting makes the overrun blocking (an error dialog and false). Any other
			// setting shows a warning and returns true, so the caller continues.
			dprm.Read();
			if (dprm.OverRangeThickness == DebugWay.Debug)
			{
				MesBox.Show(Resources.ErrMes_DiffThicknessHD, MessageBoxIcon.Error);
				return false;
			}
			else
			{
				MesBox.Show(Resources.ErrMes_DiffThicknessHD, MessageBoxIcon.Warning);
				return true;
			}
		}

		/// <summary>
		/// 厚さ計測1点目、2点目の含めた判定
		/// </summary>
		/// <param name="prm"></param>
		/// <returns></returns>
		private bool CheckThicknessDiffHDOther(FormCtrlPrmIO prm)
		{
			// For each other item, the current point's position within the current item is used as
			// the position to test in that item. If that item's point there has the same rounded
			// coordinate, the check finds the controlled record of its partner point and tests the
			// horizontal distance from the current measurement to it against the limit.
			for (int i = 0; i < this.ItemsPntList.Count; i++)
			{
				if (i == this.ItemsPntIndex)
				{
					continue;
				}
				int index = GetPntListCmpIndex();
				if (index < 0)
				{
					continue;
				}
				if (index >= this.ItemsPntList[i].pntList.Count)
				{
					continue;
				}
				ComposedPoint cpt = this.ItemsPntList[i].pntList[index];

				Coordinate c = this.ComposedPoint.GetComposedPoint().Coordinate;
				if (RoundCalc.Equals(cpt.Coordinate, c))
				{
					// Thickness pairs hold two points, so the partner of position 0 is 1, and the
					// partner of any other position is 0.
					int index2 = (index == 0) ? 1 : 0;
					ComposedPoint cpt2 = this.ItemsPntList[i].pntList[index2];
					SurveyCoordinate svyCoord = FindMeasurePointControl(cpt2);
					if (RoundCalc.Round(FormControlView.CalcHD(
						this.FormControlMeasurePoint.SurveyCoordinate.Coordinate,
						svyCoord.Coordinate)) > prm.DiffThicknessHD)
					{
						return false;
					}
				}
			}
			return true;
		}
		/// <summary>
		/// 製作データ測定点に映った座標 
		/// </summary>
		/// <returns></returns>
		private int GetPntListCmpIndex()
		{
			// Returns the position of the current composed point, matched by ComposedPntID, within
			// the current item. Returns -1 when no valid item is current or the point is not in
			// it.
			int count = this.ItemsPntList.Count;
			int returnIndex = -1;//null
			if (0 <= this.ItemsPntIndex && this.ItemsPntIndex < this.ItemsPntList.Count)
			{
				TargetData td = this.ItemsPntList[this.ItemsPntIndex];
				for (int index = 0; index < td.pntList.Count; index++)
				{
					ComposedPoint pnt = td.pntList[index];
					int compID = this.ComposedPoint.GetComposedPoint().ComposedPntID;
					if (pnt.ComposedPntID == compID)
					{
						return index;
					}
				}
			}
			return returnIndex;
		}

		/// <summary>
		/// 厚さ差判定
		/// </summary>
		/// <param name="prm"></param>
		/// <returns></returns>
		private bool CheckThicknessDiff(FormCtrlPrmIO prm)
		{
			switch (TypeXSection)
			{
				case FormCtrlXSectionType.Control:
				case FormCtrlXSectionType.User:
				case FormCtrlXSectionType.Inspect:
					// Same pattern as the height check, using the thickness limits against the
					// planned thickness difference.
					if (FormControlView.Compare(prm.DiffThicknessLo, prm.DiffThicknessHi, ViewData.ThicknessDiffPlan))
					{
						return true;
					}
					else
					{
						return false;
					}
			}
			return false;
		}

		/// <summary>
		/// 深さ比較
		/// </summary>
		/// <param name="prm"></param>
		/// <returns></returns>
		private bool CheckDepthDiff(FormCtrlPrmIO prm)
		{
			switch (TypeXSection)
			{
				case FormCtrlXSectionType.Control:
				case FormCtrlXSectionType.User:
				case FormCtrlXSectionType.Inspect:
					// Same pattern as the height check, using the depth limits against the planned
					// depth difference.
					if (FormControlView.Compare(prm.DiffDepthLo, prm.DiffDepthHi, ViewData.DepthDiffPlan))
					{
						return true;
					}
					else
					{
						return false;
					}
			}
			return false;
		}

		/// <summary>
		/// 誤差足す関数
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		private static string AddString(string input)
		{
			// Each failed check is prefixed with a bullet mark before it is appended to the
			// collected message text.
			return "・" + input;
		}

		/// <summary>
		/// 誤差のメッセージ表示
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		private static bool ShowMessage(string input)
		{
			// An empty string means that every collected check passed, and true is returned
			// without a dialog. Otherwise only an explicit No answer returns false.
			if (input != string.Empty)
			{
				if (MesBox.Show(Resources.WarMes_OverRange1 + "\r\n" + input + "\r\n"
					+ "\r\n" + Resources.WarMes_OverRange2, MessageBoxIcon.Question) == DialogResult.No)
				{
					return false;
				}
			}
			return true;
		}
		#endregion など

		/// <summary>
		/// 計測終了メニューの文字取得
		/// </summary>
		public string GetMenuItemEndString()
		{
			string str = "";
			// Edit mode takes precedence over the section type. Outside edit mode, Regio gives an
			// empty string.
			if (RecordWay == Record_Way.Edit)
			{
				str = Resources.Menu_EndFormCtrlEdit;
			}
			else
			{
				switch (this.TypeXSection)
				{
					case FormCtrlXSectionType.Control:
					case FormCtrlXSectionType.User:
						str = Resources.Menu_EndFormCtrlMeasure;
						break;
					case FormCtrlXSectionType.Inspect:
						str = Resources.Menu_EndFormCtrlCheck;
						break;
				}
			}
			return str;
		}

		/// <summary>
		/// フォームのタイトル取得
		/// </summary>
		public string GetFormTitle()
		{
			string str = string.Empty;
			// Uses the same choice as GetMenuItemEndString: the edit title first, then one title
			// for Control and User and another for Inspect. Regio gives an empty title.
			if (RecordWay == Record_Way.Edit)
			{
				str = Resources.TitleSurveyFormCtrlEdit;
			}
			else
			{
				switch (this.TypeXSection)
				{
					case FormCtrlXSectionType.Control:
					case FormCtrlXSectionType.User:
						str = Resources.TitleSurveyFormCtrl;
						break;
					case FormCtrlXSectionType.Inspect:
						str = Resources.TitleSurveyInspectorCheck;
						break;
				}
			}
			return str;
		}
		/// <summary>
		/// 計測した生観測値をリセットする。
		/// </summary>
		public void Empty()
		{
			// Resets the raw data, the recorded coordinate and both composed points in place. The
			// other coordinate fields, the lists and the mode values are kept.
			this.m_TSRawData.Empty();
			this.m_CoordRec.Empty();
			this.m_ComposedPoint.Empty();
			this.m_ComposedPointRef.Empty();
		}
		/// <summary>
		/// モジュール終了。
		/// </summary>
		public bool AskEndModule()
		{
			string msg = string.Empty;

			// Same choice of message as the menu text. Regio outside edit mode asks with an empty
			// message. Only a Yes answer returns true.
			if (RecordWay == Record_Way.Edit)
			{
				msg = Resources.QueMes_EndFormCtrlEdit;
			}
			else
			{
				switch (TypeXSection)
				{
					case FormCtrlXSectionType.Control:
					case FormCtrlXSectionType.User:
						msg = Resources.QueMes_EndSurvey;
						break;
					case FormCtrlXSectionType.Inspect:
						msg = Resources.QueMes_EndSurveyCheck;
						break;
				}
			}
			return DialogResult.Yes == MesBox.Show(msg, MessageBoxIcon.Question);
		}

		/// <summary>
		/// 削除確認メッセージ表示
		/// </summary>
		/// <param name="index"></param>
		/// <param name="points"></param>
		/// <returns></returns>
		internal DialogResult ShowDeleteConfirmMessage(int index,
					out List<FormControlMeasurePoint> points)
		{
			// Sets CurrentListIndex to index as a side effect, and FindMsrPntsByType then reads
			// it. An out-of-range index returns Cancel without a dialog. points is a new list on
			// every call.
			points = new List<FormControlMeasurePoint>();
			this.CurrentListIndex = index;
			string msgStr = string.Empty;
			msgStr += Resources.MessageQue_DeleteFormCtrl;
			msgStr += "\r\n・";
			switch (WorkerType)
			{
				case FormControlMeasurePoint.MeasureSectionType.Controled:
				case FormControlMeasurePoint.MeasureSectionType.ControlCheck:
				case FormControlMeasurePoint.MeasureSectionType.Any:
					msgStr += Resources.PointTypeFormMeasurePoint_Control;
					break;
				case FormControlMeasurePoint.MeasureSectionType.ByInspector:
				case FormControlMeasurePoint.MeasureSectionType.QualityInspection:
					msgStr += Resources.PointTypeFormMeasurePoint_Check;
					break;
			}
			if (0 <= this.CurrentListIndex
				&& this.CurrentListIndex < this.m_MeasurePointList.Count)
			{
				msgStr += this.m_MeasurePointList[this.CurrentListIndex].SurveyCoordinate.PointName;
				// Deleting a controlled record also gathers the inspection records with the same
				// target code, and these are listed in the message. After that it gathers progress
				// records, which join points for deletion without being listed.
				if (WorkerType == FormControlMeasurePoint.MeasureSectionType.Controled)
				{
					//	確認計測関連計測点のリストを得る。
					FindMsrPntsByType(FormControlMeasurePoint.MeasureSectionType.QualityInspection, points);
					FindMsrPntsByType(FormControlMeasurePoint.MeasureSectionType.ByInspector, points);
					if (points.Count != 0)
					{
						foreach (FormControlMeasurePoint pnt in points)
						{
							if (pnt == null)
							{
								break;
							}
							msgStr += "\r\n・";
							msgStr += Resources.PointTypeFormMeasurePoint_Check;
							msgStr += pnt.SurveyCoordinate.PointName;
						}
					}

					//	出来形計測点再計測に戻った計測点のリストを得る。
					FindMsrPntsByType(FormControlMeasurePoint.MeasureSectionType.Progress, points);
				}
				return MesBox.Show(msgStr, MessageBoxIcon.Question);
			}
			return DialogResult.Cancel;
		}

		/// <summary>
		/// 出来形管理計測点リストから、指定処理区分の計測データを検索する。
		/// 横断を指定して
		/// </summary>
		/// <param name="type"></param>
		/// <param name="points">見つかった計測点の追加先</param>
		private void FindMsrPntsByType(FormControlMeasurePoint.MeasureSectionType type,
											List<FormControlMeasurePoint> points)
		{
			// Matches records of the given type in the current section by TargetPointCode and
			// appends them. Nothing is removed from points, so repeated calls can add the same
			// record again.
			List<FormControlMeasurePoint> msrPnts = m_RecordControl.GetRecordMeasurePointList(type, this.XSection);
			if (msrPnts != null)
			{
				string compCode = this.m_MeasurePointList[CurrentListIndex].TargetPointCode;
				foreach (FormControlMeasurePoint pnt in msrPnts)
				{
					if (pnt.TargetPointCode == compCode)
					{
						points.Add(pnt);
					}
				}
			}
		}

		/// <summary>
		/// 出来高管理のログファイル記載
		/// </summary>
		public void WriteToLog()
		{
			//---LogRecordクラスの生成。
			LogRecord log = new LogRecord(this.DataCenter.LogWriter, this.DataCenter.CurrentStation);
			//---計測水準データ記載。
			log.LogSvyFormCalc(this.FormControlMeasurePoint, this.XSection, this.WorkName, this.Worker, this.WorkNote);
			// The Control/User branch logs the plan height difference, and the Inspect branch logs
			// the record height difference. Regio and any other mode log only the basic data, with
			// no height difference.
			switch (TypeXSection)
			{
				case FormCtrlXSectionType.Control:
				case FormCtrlXSectionType.User:
					{
						Distance dHeight = ViewData.HeightDiffPlan;
						Distance lengthMeasure = Distance.DataEmpty;
						Distance lengthDiff = Distance.DataEmpty;
						Distance widthMeasure = Distance.DataEmpty;
						Distance widthDiff = Distance.DataEmpty;
						Distance thicknessMeasure = Distance.DataEmpty;
						Distance thicknessDiff = Distance.DataEmpty;
						Distance depthMeasure = Distance.DataEmpty;
						Distance depthDiff = Distance.DataEmpty;
						List<string> layerList = null;
						bool IsLayer = false;
						bool? bMes = null;


						// The three checks are independent, so TwoPoint fills length, width and
						// depth together. IsLayer keeps the last value assigned, so for TwoPoint
						// it follows the depth measurement.
						if (TypeSurvey == FormCtrlType.Slope
							|| TypeSurvey == FormCtrlType.TwoPoint)
						{
							lengthMeasure = ViewData.LengthMeasure;
							lengthDiff = ViewData.LengthDiffPlan;
							IsLayer = lengthMeasure.HasValue;
						}
						if (TypeSurvey == FormCtrlType.Width
							|| TypeSurvey == FormCtrlType.TwoPoint)
						{
							widthMeasure = ViewData.WidthMeasure;
							widthDiff = ViewData.WidthDiffPlan;
							IsLayer = widthMeasure.HasValue;
						}
						if (TypeSurvey == FormCtrlType.Depth
							|| TypeSurvey == FormCtrlType.TwoPoint)
						{
							depthMeasure = ViewData.DepthMeasure;
							depthDiff = ViewData.DepthDiffPlan;
							IsLayer = depthMeasure.HasValue;
						}

						if (TypeSurvey == FormCtrlType.Thickness)
						{
							thicknessMeasure = ViewData.ThicknessMeasure;
							thicknessDiff = ViewData.ThicknessDiffPlan;

							layerList = GetLayerNameList(DataCenter.DBConnection, this.ItemsPntList, this.ItemsPntIndex);

							IsLayer = thicknessMeasure.HasValue;
						}

						// Pair data is logged only when the measured value chosen above is
						// present. The reference code comes from ComposedPointRef.
						log.LogSvyFormData(this.FormControlMeasurePoint, this.TSRawData, dHeight,
							ViewData.CLLengthDiffPlan, ViewData.CumulativeDistDiffPlan);
						if (IsLayer)
						{
							log.LogSvyFormPairData(this.FormControlMeasurePoint, this.ComposedPointRef.Code,
								(int)TypeSurvey, lengthMeasure, lengthDiff, widthMeasure, widthDiff,
								thicknessMeasure, thicknessDiff,
								depthMeasure, depthDiff,
								layerList, bMes);
						}
					}
					break;
				case FormCtrlXSectionType.Inspect:
					{
						Distance dHeight = ViewData.HeightDiffRecord;
						Distance lengthMeasure = Distance.DataEmpty;
						Distance lengthDiff = Distance.DataEmpty;
						Distance widthMeasure = Distance.DataEmpty;
						Distance widthDiff = Distance.DataEmpty;
						Distance thicknessMeasure = Distance.DataEmpty;
						Distance thicknessDiff = Distance.DataEmpty;
						Distance depthMeasure = Distance.DataEmpty;
						Distance depthDiff = Distance.DataEmpty;
						List<string> layerList = null;
						bool IsLayer = false;
						bool? bMes = null;

						if (TypeSurvey == FormCtrlType.Slope
							|| TypeSurvey == FormCtrlType.TwoPoint)
						{
							lengthMeasure = ViewData.LengthMeasure;
							lengthDiff = ViewData.LengthDiffPlan;
							IsLayer = lengthMeasure.HasValue;
						}
						if (TypeSurvey == FormCtrlType.Width
							|| TypeSurvey == FormCtrlType.TwoPoint)
						{
							widthMeasure = ViewData.WidthMeasure;
							widthDiff = ViewData.WidthDiffPlan;
							IsLayer = widthMeasure.HasValue;
						}
						if (TypeSurvey == FormCtrlType.Depth
							|| TypeSurvey == FormCtrlType.TwoPoint)
						{
							depthMeasure = ViewData.DepthMeasure;
							depthDiff = ViewData.DepthDiffPlan;
							IsLayer = depthMeasure.HasValue;
						}

						if (TypeSurvey == FormCtrlType.Thickness)
						{
							thicknessMeasure = ViewData.ThicknessMeasure;
							thicknessDiff = ViewData.ThicknessDiffPlan;
							layerList = GetLayerNameList(DataCenter.DBConnection, this.ItemsPntList, this.ItemsPntIndex);

							IsLayer = thicknessMeasure.HasValue;

							// For inspection records of a thickness item, bMes reports whether the
							// supervisor's record for the second point has a non-empty coordinate.
							// bMes stays null for other record types.
							switch (this.FormControlMeasurePoint.Type)
							{
								case FormControlMeasurePoint.MeasureSectionType.ByInspector:
								case FormControlMeasurePoint.MeasureSectionType.QualityInspection:
									IsMeasuredCoordWorkerRefBySupervisor(this.ItemsPntList, this.ItemsPntIndex,
										m_RecordControl, out bMes);
									break;
							}
						}
						log.LogSvyFormData(this.FormControlMeasurePoint, this.TSRawData, dHeight,
							this.ViewData.CLLengthDiffPlan, this.ViewData.CumulativeDistDiffPlan);
						if (IsLayer)
						{
							log.LogSvyFormPairData(this.FormControlMeasurePoint, this.ComposedPointRef.Code,
								(int)TypeSurvey, lengthMeasure, lengthDiff, widthMeasure, widthDiff,
								thicknessMeasure, thicknessDiff,
								depthMeasure, depthDiff,
								layerList, bMes);

						}
					}
					break;
				default:
					log.LogSvyFormData(this.FormControlMeasurePoint, this.TSRawData, Distance.DataEmpty,
						this.ViewData.CLLengthDiffPlan, this.ViewData.CumulativeDistDiffPlan);
					break;
			}
		}
		/// <summary>
		/// 書き込み内容の操作下層を記載
		/// </summary>
		/// <param name="dbConnection"></param>
		/// <param name="itemsPntList"></param>
		/// <param name="itemsIndex"></param>
		/// <returns></returns>
		private static List<string> GetLayerNameList(
			DBConnection dbConnection,
			List<TargetData> itemsPntList, int itemsIndex)
		{
			// Returns null, not an empty list, when nothing is found. Each point with a nonzero
			// BuildFormID whose DB row exists adds that row's name, so a two-point item can give
			// up to two names.
			List<string> layerList = null;
			if (itemsPntList != null)
			{
				if (0 <= itemsIndex && itemsIndex < itemsPntList.Count)
				{
					foreach (ComposedPoint compPnt in itemsPntList[itemsIndex].pntList)
					{
						if (compPnt != null)
						{
							if (dbConnection != null)
							{
								if (compPnt.BuildFormID != 0)
								{// 外部テーブルに層名登録有り
									DbBuildForm dbBuild = DbBuildForm.SearchDB(
										dbConnection, compPnt.BuildFormID);
									if (dbBuild != null)
									{
										if (layerList == null)
										{
											layerList = new List<string>();
										}

										layerList.Add(dbBuild.Name);
									}
								}
							}
						}
					}
				}
			}
			return layerList;
		}
		/// <summary>
		/// 厚さの2点目に確認の計測点がある場合、その基準座標の計測状態をretに設定してTRUEを返す。
		/// </summary>
		private static bool IsMeasuredCoordWorkerRefBySupervisor(
			List<TargetData> itemsPntList, int itemsIndex, RecordControl recordControl,
			out bool? ret)
		{
			// Looks only at the second point of the current item and fetches its ByInspector
			// record. ret reports the result of the public overload for that record's coordinate,
			// and the return value tells whether a record was found. ret starts as false.
			ret = false;
			if (itemsPntList != null)
			{
				if (0 <= itemsIndex && itemsIndex < itemsPntList.Count)
				{
					TargetData tgtD = itemsPntList[itemsIndex];
					int index = 1;
					if (0 <= index && index < tgtD.pntList.Count)
					{
						ComposedPoint pnt = tgtD.pntList[index];
						FormControlMeasurePoint msrPnt =
							recordControl.FindMeasurePointByComposedPoint(pnt,
								FormControlMeasurePoint.MeasureSectionType.ByInspector);
						if (msrPnt != null)
						{
							ret = IsMeasuredCoordWorkerRefBySupervisor(
								FormCtrlXSectionType.Inspect, FormCtrlType.Thickness,
								msrPnt.SurveyCoordinate);
							return true;
						}
					}
				}
			}
			return false;
		}
		/// <summary>
		/// コンボボックスにアイコンを設定
		/// </summary>
		/// <param name="comboBox"></param>
		public void SetComboIcon(ComboBoxString comboBox)
		{
			//---アイコンのロード
			Icon icon_can = AppResources.LoadIcon(IconType.C41147);
			// The load order sets the icon positions 0 to 3 in IconDataList. SetCtlItems and
			// SetComboBoxItem choose ImageIndex values 0, 1 and 2 from this order.
			Icon icon_msr = AppResources.LoadIcon(IconType.C41148);
			Icon icon_del = AppResources.LoadIcon(IconType.C41146);
			Icon icon_blank = AppResources.LoadIcon(IconType.C41149);
			//---アイコンのセット
			comboBox.IconDataList = new List<Icon>();
			comboBox.IconDataList.Add(icon_can);
			comboBox.IconDataList.Add(icon_msr);
			comboBox.IconDataList.Add(icon_del);
			comboBox.IconDataList.Add(icon_blank);
		}
		/// <summary>
		/// リストビューにアイコンを設定
		/// </summary>
		/// <param name="listview"></param>
		/// <param name="imagelist"></param>
		public void SetListview(BaseListView listview, ImageList imagelist)
		{
			//---アイコンのロード
			Icon icon_can = AppResources.LoadIcon(IconType.C41147);
			Icon icon_msr = AppResources.LoadIcon(IconType.C41148);
			Icon icon_del = AppResources.LoadIcon(IconType.C41146);

			//---アイコンのセット
			imagelist.ImageSize = new Size(icon_can.Width, icon_can.Height);
			// The image size follows the first icon, and the three icons are added in the same
			// order as the first three in SetComboIcon.
			imagelist.Images.Add(icon_can);
			imagelist.Images.Add(icon_msr);
			imagelist.Images.Add(icon_del);
		}

		/// <summary>
		/// ページの遷移ボタンの表示/非表示切替
		/// </summary>
		/// <param name="button_Stakeout"></param>
		/// <param name="button_NextXSection"></param>
		/// <param name="button_PrevXSection"></param>
		/// <param name="button_Detail"></param>
		public void SetViewButton(BaseButton button_Stakeout, BaseButton button_NextXSection,
			BaseButton button_PrevXSection, BaseButton button_Detail)
		{
			// User mode hides all four buttons, and every other mode shows them.
			if (this.TypeXSection == FormCtrlXSectionType.User)
			{
				button_Stakeout.Visible = false;
				button_NextXSection.Visible = false;
				button_PrevXSection.Visible = false;
				button_Detail.Visible = false;
			}
			else
			{
				button_Stakeout.Visible = true;
				button_NextXSection.Visible = true;
				button_PrevXSection.Visible = true;
				button_Detail.Visible = true;
			}
		}

		/// <summary>
		/// 現在の計測区分に対して、合成座標点の計測状態を判定する。
		/// </summary>
		/// <param name="point"></param>
		public bool ChkPntMeasured(ComposedPoint point)
		{
			return CheckMeasuredByComposedPoint(point);
		}

		/// <summary>
		/// 未計測画像のインデックスを取得する。
		/// </summary>
		/// <returns></returns>
		public int GetNomsrIconIndex()
		{
			// Inspectの時だけ
			if (TypeXSection == FormCtrlXSectionType.Inspect)
			{
				// Inspect mode uses image 1 for unmeasured entries and every other mode uses 0,
				// which matches the Inspect rule in SetCtlItems.
				return 1;
			}
			return 0;
		}


		public int GetNomsrIconIndex(ComposedPoint pnt)
		{
			// Gives 1 for points already measured in the controlled survey when the current work
			// is not the controlled survey itself. User, Regio and any other mode give 1.
			switch (TypeXSection)
			{
				case FormCtrlXSectionType.Control:
					if (WorkerType == FormControlMeasurePoint.MeasureSectionType.Controled)
					{
						return 0;
					}
					else
					{
						if (pnt.MeasuredFormCtrl == true)
						{
							return 1;
						}
						else
						{
							return 0;
						}

					}
				case FormCtrlXSectionType.Inspect:
					if (pnt.MeasuredFormCtrl == true)
					{
						return 1;
					}
					else
					{
						return 0;
					}
			}
			return 1;
		}

		public IconType GetNomsrIconType(ComposedPoint pnt)
		{
			// Maps index 0 to C41071 and index 1 to C41073, the same pairing that the
			// quality-inspection icon scheme uses.
			if (GetNomsrIconIndex(pnt) == 0)
			{
				return IconType.C41071;
			}
			else
			{
				return IconType.C41073;
			}
		}

		/// <summary>
		/// 厚さの距離を計算
		/// </summary>
		public void CalcThicknessLength()
		{
			XSection xSect = this.XSection;
			// ThicknessLength is one tenth of the section's CL span. Example: CL lengths from -6.0
			// to 8.0 give 14.0 × 0.1 = 1.4. A meaningful span needs at least one point.
			Distance minX = (Distance)double.MaxValue;
			Distance maxX = (Distance)double.MinValue;
			for (int i = 0; i < xSect.ComposedPoints.Count; i++)
			{
				if (minX > xSect.ComposedPoints[i].CLLength)
				{
					minX = xSect.ComposedPoints[i].CLLength;
				}
				if (maxX < xSect.ComposedPoints[i].CLLength)
				{
					maxX = xSect.ComposedPoints[i].CLLength;
				}
			}
			Distance diff = maxX - minX;
			m_ThicknessLength = diff * (Distance)0.1;
		}

		/// <summary>
		/// 横断面積を計算
		/// </summary>
		public void CalcXSectArea()
		{
			//---面積の初期化
			{
				// All three areas start empty, so a step that cannot be computed leaves its value
				// empty instead of stale.
				this.ViewData.XSectAreaMeasure = Distance.DataEmpty;
				this.ViewData.XSectAreaRecord = Distance.DataEmpty;
				this.ViewData.XSectAreaPlan = Distance.DataEmpty;
			}

			//---計測面積
			{
				// Uses ItemsPntList[ItemsPntIndex], which must be valid. The current measurement
				// supplies its own point, and the others come from MeasurePointList by target
				// code. A point with no record clears calcf and stops the loop, which leaves the
				// measured area empty.
				List<ComposedPoint> msrPntList = this.ItemsPntList[this.ItemsPntIndex].pntList;

				Coordinate[] areaArrayMeasure = new Coordinate[msrPntList.Count];
				bool calcf = false;
				//---リストの値に計測されていない出来形計測点があった場合はNGでFalseにする。
				for (int j = 0; j < msrPntList.Count; j++)
				{
					bool flag = false;
					//---今回の計測点の場合
					if (msrPntList[j].Code == this.FormControlMeasurePoint.TargetPointCode)
					{
						SetCoord(this.FormControlMeasurePoint, ref areaArrayMeasure[j]);
						flag = true;
						calcf = true;
					}
					else
					{
						for (int k = 0; k < this.MeasurePointList.Count; k++)
						{
							if (this.MeasurePointList[k].TargetPointCode == msrPntList[j].Code)
							{
								SetCoord(this.MeasurePointList[k], ref areaArrayMeasure[j]);
								flag = true;
								calcf = true;
								break;
							}
						}
					}
					if (flag == false)
					{
						calcf = false;
						break;
					}
				}

				if (calcf)
				{//---計算を突破
					this.ViewData.XSectAreaMeasure =
						(Distance)BasicCalc2D.GetPolygonArea(areaArrayMeasure);
				}
			}


			{
				List<ComposedPoint> recPntList = this.ItemsPntList[this.ItemsPntIndex].pntList;

				Coordinate[] areaArrayRecord = new Coordinate[recPntList.Count];
				// The recorded area uses the controlled records found through RecordControl. If
				// any point lacks a record, the area stays empty.
				if (CalcXSectArea(m_RecordControl, recPntList, ref areaArrayRecord))
				{
					this.ViewData.XSectAreaRecord = (Distance)BasicCalc2D.GetPolygonArea(areaArrayRecord);
				}
			}

			//---設計面積

			{
				List<ComposedPoint> plnPntList = this.ItemsPntList[this.ItemsPntIndex].pntList;

				Coordinate[] areaArrayPlan = new Coordinate[plnPntList.Count];
				// The plan area uses design heights from ComposedPnt.H with CL lengths. Polygon
				// vertices follow the item's point order, so that order must trace the outline.
				for (int j = 0; j < plnPntList.Count; j++)
				{
					SetCoord(plnPntList[j], ref areaArrayPlan[j]);
				}
				this.ViewData.XSectAreaPlan = (Distance)BasicCalc2D.GetPolygonArea(areaArrayPlan);
			}


		}
		/// <summary>
		/// 座標をセットする。
		/// </summary>
		/// <param name="msrPnt"></param>
		/// <param name="coord"></param>
		private static void SetCoord(FormControlMeasurePoint msrPnt, ref Coordinate coord)
		{
			// Area polygons use N = measured height and E = CL length, the same plane GetMapCoord
			// draws in. Only N and E are written.
			coord.N = msrPnt.SurveyCoordinate.Coordinate.Z;
			coord.E = msrPnt.CLLength;
		}
		/// <summary>
		/// 座標をセットする。
		/// </summary>
		/// <param name="pt"></param>
		/// <param name="coord"></param>
		private static void SetCoord(ComposedPoint pt, ref Coordinate coord)
		{
			coord.N = pt.ComposedPnt.H;
			coord.E = pt.CLLength;
		}

		/// <summary>
		/// 横断面積を計算する。
		/// </summary>
		/// <param name="recordControl"></param>
		/// <param name="pntList"></param>
		/// <param name="areaArrayRecord"></param>
		/// <returns>true:計算OK false:計算NG</returns>
		private static bool CalcXSectArea(RecordControl recordControl,
											List<ComposedPoint> pntList,
											ref Coordinate[] areaArrayRecord)
		{
			// Fills one vertex per point from its controlled record and returns false at the first
			// point without one. A null list or RecordControl also returns false.
			if (pntList != null && recordControl != null)
			{
				//---出来形記録点分、計測点の座標を格納する。
				for (int j = 0; j < pntList.Count; j++)
				{
					ComposedPoint pnt = pntList[j];
					FormControlMeasurePoint recPnt =
							recordControl.FindMeasurePointByComposedPoint(
							pnt, FormControlMeasurePoint.MeasureSectionType.Controled);
					if (recPnt != null)
					{
						SetCoord(recPnt, ref areaArrayRecord[j]);
					}
					else
					{
						return false;//---途中に見つからない出来形計測点が出たら、やめる。
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// 品目コードを品目種類に変換する。
		/// </summary>
		public static FormCtrlType ItemTypeToTypeSurvey(FormCtrlItemType itemType)
		{
			// Item types not listed fall back to Height. InvalidItem maps to -1, the same value as
			// FormCtrlType.None.
			FormCtrlType typeSurvey = FormCtrlType.Height;
			switch (itemType)
			{
				case FormCtrlItemType.InvalidItem:
					typeSurvey = (FormCtrlType)FormCtrlItemType.InvalidItem;
					break;
				case FormCtrlItemType.Height:
					typeSurvey = FormCtrlType.Height;
					break;
				case FormCtrlItemType.Width:
					typeSurvey = FormCtrlType.Width;
					break;
				case FormCtrlItemType.SlopeLength:
					typeSurvey = FormCtrlType.Slope;
					break;
				case FormCtrlItemType.Length:
					typeSurvey = FormCtrlType.Length;
					break;
				case FormCtrlItemType.Thickness:
					typeSurvey = FormCtrlType.Thickness;
					break;
				case FormCtrlItemType.Depth:
					typeSurvey = FormCtrlType.Depth;
					break;
				case FormCtrlItemType.XSectArea:
					typeSurvey = FormCtrlType.XSectArea;
					break;
				case FormCtrlItemType.Area:
					typeSurvey = FormCtrlType.Area;
					break;
				case FormCtrlItemType.TwoPoint:
					typeSurvey = FormCtrlType.TwoPoint;
					break;
			}
			return typeSurvey;
		}
		/// <summary>
		/// 選択された横断の計測された合成座標を各ComposedPoint.MeasuredFormCtrlにセットする。
		/// </summary>
		public void SetSelectedXSectionMeasured()
		{
			// The Ex helper runs first. The loop then overwrites each point's MeasuredFormCtrl
			// from RecordControl's controlled-record check, so the loop decides the final flag.
			List<FormControlMeasurePoint> msrPntByConn = this.RecordControl.GetRecordMeasurePointListEx();
			XSectionControlEx.SetSelectedXSectionMeasuredEx(this.XSection, msrPntByConn);

			for (int i = 0; i < this.XSection.ComposedPoints.Count; i++)
			{
				ComposedPoint pnt = this.XSection.ComposedPoints[i];
				if (this.RecordControl.CheckMeasurePointControlByComposedPoint(pnt))
				{
					pnt.MeasuredFormCtrl = true;
				}
				else
				{
					pnt.MeasuredFormCtrl = false;
				}
			}

		}
		/// <summary>
		/// 出来形計測品目のページ
		/// </summary>
		/// <param name="typeSurve"></param>
		/// <returns></returns>
		public static bool ChkFormCtrlItemType(FormCtrlType typeSurve)
		{
			// True for the item types that CtlItemsLine draws as lines between points.
			if (typeSurve == FormCtrlType.Width ||
				typeSurve == FormCtrlType.Slope ||
				typeSurve == FormCtrlType.Thickness ||
				typeSurve == FormCtrlType.Depth ||
				typeSurve == FormCtrlType.XSectArea)
			{
				return true;
			}
			return false;
		}

		#region 計測地図版設定
		/// <summary>
		/// 品目設定を計算して返す。
		/// </summary>
		/// <param name="itemType">品目データの格納先</param>
		/// <param name="targetList">出来形目次データの一覧</param>
		/// <param name="comboBox_CtlItems">コンボボックスの格納先</param>
		/// <param name="comboBox_SvyPoint"></param>
		/// <param name="comboBox_RefPoint"></param>
		/// <param name="cadDraw">CADビュー</param>
		public void GetCtrlItems(
			FormCtrlItemType itemType,
			List<FormCtrlTarget> targetList,
			ref ComboBoxString comboBox_CtlItems,
			ref ComboBoxString comboBox_SvyPoint,
			ref ComboBoxString comboBox_RefPoint,
			CadDraw cadDraw)
		{
			//初期化
			Cursor.Current = Cursors.WaitCursor;

			//品目一覧作成
			SetCtrlTarget(itemType, targetList);

			//設定
			SetOtherCtrl(false, ref comboBox_CtlItems, ref comboBox_SvyPoint,
				ref comboBox_RefPoint);
			// Order matters here: SetCtrlTarget fills ItemsPntList, DrawCtlItems draws from it,
			// and SetCtlItems then builds the combo and sets the default selection. Passing false
			// shows icons on the item combo and hides them on the point combos.
			DrawCtlItems(cadDraw, true);
			SetCtlItems(comboBox_CtlItems, cadDraw);

			//終了処理
			Cursor.Current = Cursors.Default;
		}
		/// <summary>
		/// 品目設定一覧に対する計測点を得る。
		/// </summary>
		/// <param name="target"></param>
		/// <returns></returns>
		public List<ComposedPoint> GetItemsPnt(FormCtrlTarget target)
		{
			// Points missing from the section are dropped. Thickness and depth are the exception:
			// those points are loaded with coordinates from elsewhere, and if that also fails the
			// whole list is emptied so that SetCtrlTarget skips the item.
			List<ComposedPoint> tmpList = new List<ComposedPoint>();

			//角点取得
			foreach (FormCtrlTargetPnt pnt in FormCtrlTargetPnt.GetFormCtrlTargetPntListFromDB(
				DataCenter.DBConnection, target.FormCtrlTargetID))
			{
				ComposedPoint cPnt = ChkXSectionComposedPnt(pnt.ComposedPntID);

				if (cPnt != null)
				{
					tmpList.Add(cPnt);
				}
				else if (target.ControlItem == FormCtrlItemType.Thickness ||
					target.ControlItem == FormCtrlItemType.Depth)
				{
					cPnt = GetComposedPointWithCoordinate(pnt);
					if (cPnt != null)
					{
						tmpList.Add(cPnt);
					}
					else
					{
						tmpList.Clear();
						break;
					}
				}
			}

			// In Inspect mode, an item whose points fail IsUseInspect is emptied as well.
			if (this.TypeXSection == FormCtrlXSectionType.Inspect)
			{
				//確認の場合、品目の点が選択できない場合は対象外とする。
				bool ist = IsUseInspect(target, tmpList);
				if (ist == false)
				{
					tmpList.Clear();
				}
			}
			return tmpList;
		}
		/// <summary>
		/// 位置情報を持った合成座標点を取得し、計測状態をセットする。
		/// </summary>
		/// <param name="targetPnt"></param>
		/// <returns>取得できない場合はnull</returns>
		private ComposedPoint GetComposedPointWithCoordinate(FormCtrlTargetPnt targetPnt)
		{
			// The point comes from outside the current section, so its MeasuredFormCtrl flag is
			// set here from RecordControl's controlled-record check. Returns null when the ID
			// cannot be resolved.
			ComposedPoint cPnt = XSectionControl.GetComposedPointWithCoordinate(
							DataCenter, this.XSection, targetPnt.ComposedPntID);
			if (cPnt == null)
			{
				return null;
			}
			if (this.RecordControl.CheckMeasurePointControlByComposedPoint(cPnt))
			{
				cPnt.MeasuredFormCtrl = true;
			}
			else
			{
				cPnt.MeasuredFormCtrl = false;
			}
			return cPnt;
		}
		/// <summary>
		/// 対象の合成座標が選択できる判定を取得
		/// </summary>
		/// <param name="target"></param>
		/// <param name="pntList"></param>
		/// <returns></returns>
		private bool IsUseInspect(FormCtrlTarget target, List<ComposedPoint> pntList)
		{
			// Thickness and depth need at least one selectable point, so an empty list fails.
			// Other items need every point selectable, and an empty list passes.
			if (target.ControlItem == FormCtrlItemType.Thickness ||
				target.ControlItem == FormCtrlItemType.Depth)
			{
				bool ret = false;
				foreach (ComposedPoint pnt in pntList)
				{
					if (ChkXSectionComposedSelectPnt(pnt) == true)
					{
						ret = true;
						break;
					}
				}
				return ret;
			}

			foreach (ComposedPoint pnt in pntList)
			{
				if (ChkXSectionComposedSelectPnt(pnt) == false)
				{
					return false;
				}
			}

			return true;

		}
		/// <summary>
		/// 品目一覧を設定
		/// </summary>
		private void SetCtlItems(ComboBoxString combobox, CadDraw cadDraw)
		{
			//コンボボックスを空にする
			combobox.Items_Clear();

			//対象点を集計
			foreach (TargetData td in ItemsPntList)
			{
				//記録されているかチェック
				int count1 = 0;
				// count1 counts measured points. count2 counts unmeasured points whose no-measure
				// icon index is 1.
				int count2 = 0;

				foreach (ComposedPoint pnt in td.pntList)
				{
					if (ChkPntMeasured(pnt))
					{
						count1++;
					}
					else if (GetNomsrIconIndex(pnt) == 1)
					{
						count2++;
					}
				}
				//コントロールデータ作成
				string str = string.Empty;
				// Area and length items show the target's scope text. Other items show their point
				// codes joined by "～", for example "P1～P2".
				if (td.target.ControlItem == FormCtrlItemType.XSectArea ||
					td.target.ControlItem == FormCtrlItemType.Area ||
					td.target.ControlItem == FormCtrlItemType.Length)
				{
					str = td.target.TargetScope;
				}
				else
				{
					foreach (ComposedPoint pnt in td.pntList)
					{
						if (str != string.Empty)
						{
							str += "～";
						}
						str += pnt.Code;
					}
				}
				ListViewItem item = new ListViewItem();
				item.Text = str;
				// Image 2 when every point is measured. Otherwise Inspect gives 1, and other modes
				// give 1 only when every point counts in count2, else 0. Example: three points,
				// one measured and two in count2, give count1 1 and count2 2, so Inspect shows 1
				// and Control shows 0.
				if (TypeXSection == FormCtrlXSectionType.Inspect)
				{
					item.ImageIndex = (count1 == td.pntList.Count) ? 2 : 1;
				}
				else
				{
					item.ImageIndex = (count1 == td.pntList.Count) ? 2 :
									 (count2 == td.pntList.Count) ? 1 : 0;
				}
				combobox.Items_Add(item);
			}

			//選択初期化
			if (combobox.Items_Count() > 0)
			{
				//厚さの場合は下を選ぶ
				if (TypeSurvey == FormCtrlType.Thickness)
				{
					// Thickness selects the first item whose on-section point is not lower than
					// its partner. Other types start at the centre-line control point.
					combobox.SelectedIndex = FindThicknessData();
				}
				else
				{
					combobox.SelectedIndex = FindHeightCenterIndex();
				}
			}
			else
			{
				// With no items, nothing is selected and the selection marker is erased from the
				// drawing.
				combobox.SelectedIndex = -1;
				combobox.DispSelectItem(true);
				EraseSelectIcon(cadDraw);
			}
		}
		/// <summary>
		/// 出来形計測点管理－厚さの場合、検索すべきTargetData.pntList[イ]のイを見付けて返す。
		/// </summary>
		/// <returns></returns>
		private int FindThicknessData()
		{
			// For each item, the point found on the section (index 0, unless pntList[0] is off the
			// section) is compared with its partner, which assumes two points per item. The first
			// item whose on-section point is not lower is chosen, and item 0 when none qualifies.
			for (int i = 0; i < ItemsPntList.Count; i++)
			{
				TargetData tgtPnt = ItemsPntList[i];
				int index = (ChkXSectionComposedPnt(
					tgtPnt.pntList[0].ComposedPntID) == null) ? 1 : 0;
				int index_ = 1 - index;
				if (tgtPnt.pntList[index].Height - tgtPnt.pntList[index_].Height >= 0)
				{
					return i;
				}
			}
			return 0;
		}
		/// <summary>
		/// 中心線上の管理点、なければCLに近い管理点のインデックスを返す。
		/// </summary>
		/// <returns></returns>
		private int FindHeightCenterIndex()
		{
			// Only the height and unset item types search; all other types return 0. The first
			// choice is a control point on the centre line.
			int retIndex = 0;
			//厚さ以外の場合
			if (TypeSurvey == FormCtrlType.Height ||
				TypeSurvey == (FormCtrlType)FormCtrlItemType.InvalidItem)
			{
				//管理点
				for (int i = 0; i < ItemsPntList.Count; i++)
				{
					ComposedPoint pnt = ItemsPntList[i].pntList[0];
					if (pnt.Control == true && pnt.LocationType == LocationType.Center)
					{//管理点かつ中心線
						return i;
					}
				}

				// Fallback: retIndex moves whenever |CL| beats def, but def is lowered only when
				// IsUseRL_CLLength accepts the point. Example (road): CL 2.0 then -1.0; the first
				// sets retIndex 0 but def stays at MaxValue, and the second sets retIndex 1 and
				// def 1.0.
				Distance def = (Distance)double.MaxValue;
				for (int i = 0; i < ItemsPntList.Count; i++)
				{
					ComposedPoint pnt = ItemsPntList[i].pntList[0];
					if (pnt.Control == true)
					{//管理点
						Distance bas = (Distance)Math.Abs(pnt.CLLength);
						if (def > bas)
						{
							if (IsUseRL_CLLength(pnt) == true)
							{
								def = bas;
							}
							retIndex = i;
						}
					}
				}
			}//	それ以外の場合

			return retIndex;
		}
		
		/// <summary>
		/// 選択対象とした局座標が、現CL局座標であるか判定。
		/// </summary>
		/// <param name="pt"></param>
		/// <returns></returns>
		private bool IsUseRL_CLLength(ComposedPoint pt)
		{
			// River sections accept CL ≥ 0 and other sections accept CL < 0, so the fallback
			// prefers one side of the centre line.
			if (IsStructureTypeRiver)
			{
				return pt.CLLength >= 0;
			}
			else
			{
				return pt.CLLength < 0;
			}
		}

		public void SetCtrlTarget(
			FormCtrlItemType itemType, List<FormCtrlTarget> targetList)
		{
			// InvalidItem and TwoPoint both build one single-point Height item for each section
			// point that passes ChkAllPointsState.
			this.ItemsPntList.Clear();

			if (itemType == FormCtrlItemType.InvalidItem)
			{	//　未設定時、点を作成
				foreach (ComposedPoint pnt in this.XSection.ComposedPoints)
				{
					if (ChkAllPointsState(pnt))
					{
						TargetData td = new TargetData();
						td.target = new FormCtrlTarget();
						td.target.ControlItem = FormCtrlItemType.Height;
						td.pntList = new List<ComposedPoint>();
						td.pntList.Add(pnt);
						ItemsPntList.Add(td);
					}
				}
			}
			else if (itemType == FormCtrlItemType.TwoPoint)
			{	//　2点間距離時、点を作成
				foreach (ComposedPoint pnt in this.XSection.ComposedPoints)
				{
					if (ChkAllPointsState(pnt))
					{
						TargetData td = new TargetData();
						td.target = new FormCtrlTarget();
						td.target.ControlItem = FormCtrlItemType.Height;
						td.pntList = new List<ComposedPoint>();
						td.pntList.Add(pnt);
						ItemsPntList.Add(td);
					}
				}
			}
			else
			{
				// Other item types use the targets whose ControlItem matches. An item is kept only
				// if GetItemsPnt returns at least one point.
				foreach (FormCtrlTarget target in targetList)
				{
					if (target.ControlItem == itemType)
					{
						//　横断図より指定の点がとれるか
						TargetData td = new TargetData();
						td.target = target;
						td.pntList = GetItemsPnt(target);
						if (td.pntList.Count > 0)
						{
							ItemsPntList.Add(td);
						}
					}
				}
			}
		}

		/// <summary>
		/// コントロールの活性・非活性が問題になるコントロールを設定
		/// </summary>
		/// <param name="mode"></param>
		/// <param name="comboBox_SvyPoint"></param>
		/// <param name="comboBox_RefPoint"></param>
		public void SetOtherCtrl(bool mode, ComboBoxString comboBox_SvyPoint,
			ComboBoxString comboBox_RefPoint)
		{
			//コントロールがTrueならアイコンNo
			if (mode)
			{
				// Both point combos get the same icon visibility as mode.
				comboBox_SvyPoint.SetIconVisible(true);
				comboBox_RefPoint.SetIconVisible(true);
			}
			else
			{
				comboBox_SvyPoint.SetIconVisible(false);
				comboBox_RefPoint.SetIconVisible(false);
			}
		}
		/// <summary>
		/// コントロールの活性・非活性が問題になるコントロールを設定
		/// </summary>
		/// <param name="mode"></param>
		/// <param name="comboBox_CtlItems"></param>
		/// <param name="comboBox_SvyPoint"></param>
		/// <param name="comboBox_RefPoint"></param>
		public static void SetOtherCtrl(bool mode,
										ref ComboBoxString comboBox_CtlItems,
										ref ComboBoxString comboBox_SvyPoint,
										ref ComboBoxString comboBox_RefPoint)
		{
			//コントロールがTrueならアイコンNo
			if (comboBox_CtlItems != null)
			{
				// The item combo's icons are shown opposite to the point combos'. A null combo is
				// skipped.
				comboBox_CtlItems.SetIconVisible(!mode);
			}
			if (comboBox_SvyPoint != null)
			{
				comboBox_SvyPoint.SetIconVisible(mode);
			}
			if (comboBox_RefPoint != null)
			{
				comboBox_RefPoint.SetIconVisible(mode);
			}
		}
		/// <summary>
		/// 全座標の状態を取得
		/// </summary>
		/// <param name="pnt"></param>
		/// <returns></returns>
		public bool ChkAllPointsState(ComposedPoint pnt)
		{
			// Inspect mode admits measured points and selectable ones. Other modes admit only
			// control points.
			if (this.TypeXSection == FormCtrlXSectionType.Inspect)
			{
				if (!ChkXSectionComposedSelectPnt(pnt))
				{
					return false;
				}
			}
			else
			{
				if (!pnt.Control) { return false; }
			}
			return true;
		}
		/// <summary>
		/// 未計測の出来形計測点のインデックスを得る
		/// </summary>
		/// <param name="pntList"></param>
		/// <returns>なければ-1</returns>
		public int GetNoMeasuredPnt(List<ComposedPoint> pntList)
		{
			// For thickness, the first point on the section is returned at once, so a remembered
			// map selection is neither used nor cleared.
			int index = -1;
			// 厚さは横断上に存在する点を返す。
			if (TypeSurvey == FormCtrlType.Thickness)
			{
				for (int i = 0; i < pntList.Count; i++)
				{
					if (ChkXSectionComposedPnt(pntList[i].ComposedPntID) != null)
					{
						return i;
					}
				}
			}

			for (int i = 0; i < pntList.Count; i++)
			{
				if (!ChkPntMeasured(pntList[i]))
				{
					index = i;
					break;
				}
			}

			//-----図面で計測点が選択されていた場合は、その計測点とする
			if (m_CadSelectIndex != -1)
			{
				// A remembered map selection within range overrides the first unmeasured point. If
				// there is none and every point is measured, the search returns to 0. The memory
				// is cleared in every case that reaches the end.
				if ((0 <= m_CadSelectIndex) && (m_CadSelectIndex < pntList.Count))
				{
					index = m_CadSelectIndex;
				}
			}
			else if (index == -1)
			{
				//全部計測し終わっていたら最初の計測点に戻す
				index = 0;
			}
			m_CadSelectIndex = -1;
			return index;
		}

		public bool DeleteMsrPoint(int index, bool update)
		{
			// With update set and a mode other than User, MeasurePointList is refreshed before the
			// deletion, and the record deleted is the one at index in the refreshed list. Deleted
			// is set once the user confirms.
			List<FormControlMeasurePoint> points = new List<FormControlMeasurePoint>();
			if (ShowDeleteConfirmMessage(index, out points) == DialogResult.Yes)
			{
				//---計測地図からの更新処理を実施
				if (update)
				{
					if (TypeXSection != FormCtrlXSectionType.User)
					{
						UpdateDataList();
					}
				}

				Deleted = true;
				// The related inspection and progress records collected by the confirmation are
				// deleted after the main record.
				this.RecordControl.DeleteFromDBRecordMeasurePoint(this.MeasurePointList[index]);
				if (points != null)
				{
					foreach (FormControlMeasurePoint pnt in points)
					{
						if (pnt != null)
						{
							this.RecordControl.DeleteFromDBRecordMeasurePoint(pnt);
						}
					}
				}
				return true;
			}
			return false;
		}


		/// <summary>
		/// 計測点のインスタンスにセットアップ。
		/// </summary>
		/// <param name="point"></param>
		public void SetupToComposedPoint_FromSvy(ComposedPoint point)
		{
			// CoordRec becomes the controlled record of the chosen point, or an empty coordinate
			// if none is found.
			this.ComposedPoint = new ComposedPointEx();
			this.ComposedPoint.SetComposedPoint(point);
			this.CoordRec = FindMeasurePointControl(point);
		}
		/// <summary>
		/// 基準点のインスタンスにセットアップ。
		/// </summary>
		/// <param name="pointRef"></param>
		public void SetupToComposedPoint_FromRef(ComposedPoint pointRef)
		{
			SetupToComposedPoint_FromRef(pointRef, this.WorkerType);
		}
		/// <summary>
		/// 基準点のインスタンスにセットアップ。
		/// </summary>
		/// <param name="pointRef"></param>
		/// <param name="workerType"></param>
		public void SetupToComposedPoint_FromRef(ComposedPoint pointRef,
			FormControlMeasurePoint.MeasureSectionType workerType)
		{
			// CoordRecRef holds the controlled record of the reference point. CoordWorkerRef holds
			// its record of the given worker type.
			this.ComposedPointRef = new ComposedPointEx();
			this.ComposedPointRef.SetComposedPoint(pointRef);
			this.CoordRecRef = FindMeasurePointControl(pointRef);
			// 出来形管理計測点は、基準点→基準座標までたどる。
			this.CoordWorkerRef = FindMeasurePointInspect(pointRef, workerType);
		}
		/// <summary>
		/// 厚さの基準座標が計測済みかどうかを判定する。
		/// </summary>
		/// <returns>true : 計測済みまたは厚さ以外</returns>
		public static bool IsMeasuredCoordWorkerRefBySupervisor(
			FormCtrlXSectionType typeXSection, FormCtrlType typeSurvey,
			SurveyCoordinate coordWorkerRef)
		{
			//---確認の厚さにおいて、基準座標が計測されていない場合を除く。
			if (typeXSection == FormCtrlXSectionType.Inspect)
			{
				// Only inspection thickness with a non-null empty coordinate returns false. A null
				// coordinate counts as measured.
				if (typeSurvey == FormCtrlType.Thickness)
				{
					if (coordWorkerRef != null)
					{
						if (coordWorkerRef.IsEmpty())
						{
							return false;
						}
					}
				}
			}
			return true;
		}
		/// <summary>
		/// 杭打ち座標を算出する。
		/// </summary>
		/// <param name="point"></param>
		public void FindStakeoutCoord(ComposedPoint point)
		{
			SurveyCoordinate coord = new SurveyCoordinate();

			// Control and User target the design coordinate. Inspect targets the controlled
			// record's coordinate. Regio leaves CoordStakeout unchanged.
			switch (this.TypeXSection)
			{
				case FormCtrlXSectionType.Control:
				case FormCtrlXSectionType.User:
				{
					coord.PointName = point.Code;
					coord.Coordinate = point.Coordinate;
					this.CoordStakeout = coord;
					break;
				}
				case FormCtrlXSectionType.Inspect:
				{
					coord = FindMeasurePointControl(point);
					this.CoordStakeout = coord;
				}
				break;
			}
		}
		#endregion などの表の設定

		#region コンボボックス設定

		/// <summary>
		/// コンボボックスの設定
		/// </summary>
		public void SetComboBoxItem(ComboBoxString comboBox_SvyPoint, ComboBoxString comboBox_RefPoint)
		{
			//---コンボボックスの初期化
			InitRefSvyComboBox(comboBox_RefPoint, comboBox_SvyPoint);

			//---アイコンの非表示
			comboBox_SvyPoint.DispSelectItem(false);
			comboBox_RefPoint.DispSelectItem(false);

			//---コンボボックスのロード
			ListIndexSvy.Clear();
			ListIndexRef.Clear();

			// Points with empty codes are skipped, and only the first point with a given code
			// enters each combo. Survey entries show image 2 when measured and 0 otherwise.
			for (int i = 0; i < this.XSection.ComposedPoints.Count; i++)
			{
				ComposedPoint data = this.XSection.ComposedPoints[i];
				if (false == (data.Code == string.Empty))
				{
					//---出来形計測計測点コンボにデータセット
					if ((CheckSelectablePoint(data, false)) &&
						(ChkPntOverlap(comboBox_SvyPoint, data.Code)))
					{
						ListViewItem item = new ListViewItem();
						item.Text = data.Code;
						// Reference entries use image 2 without a check, because
						// CheckSelectableRefPoint admits only points measured for the current
						// mode.
						item.ImageIndex = CheckMeasuredByComposedPoint(data) ? 2 : 0;
						comboBox_SvyPoint.Items_Add(item);
						ListIndexSvy.Add(i);
					}
					//---基準計測点コンボにデータセット
					if ((CheckSelectablePoint(data, true)) &&
						(ChkPntOverlap(comboBox_RefPoint, data.Code)))
					{
						ListViewItem item = new ListViewItem();
						item.Text = data.Code;
						item.ImageIndex = 2;
						comboBox_RefPoint.Items_Add(item);
						ListIndexRef.Add(i);
					}
				}
			}

		}
		/// <summary>
		/// コンボボックスに同じコードが登録されていないか判定する。
		/// </summary>
		/// <param name="comboBox"></param>
		/// <param name="code"></param>
		/// <returns>true:未登録</returns>
		private bool ChkPntOverlap(ComboBoxString comboBox, string code)
		{
			// Compares with each entry's displayed text and returns true when the code is not yet
			// listed.
			int count = comboBox.Items_Count();
			for (int i = 0; i < count; i++)
			{
				if (comboBox.Items_ToString(i) == code)
				{
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// 該当する合成座標ＩＤ検索
		/// </summary>
		/// <param name="composedPntID">合成座標ＩＤ</param>
		/// <returns></returns>
		public ComposedPoint ChkXSectionComposedPnt(int composedPntID)
		{
			// Null means that the ID is not on the current section. The thickness code uses this
			// to tell the on-section point of a pair from one loaded from elsewhere.
			foreach (ComposedPoint cpt in this.XSection.ComposedPoints)
			{
				if (cpt.ComposedPntID == composedPntID)
				{
					return cpt;
				}
			}
			return null;
		}
		/// <summary>
		/// 合成座標点が選択できるか判定
		/// </summary>
		/// <param name="pnt">合成座標点</param>
		/// <returns></returns>
		public bool ChkXSectionComposedSelectPnt(ComposedPoint pnt)
		{
			//計測済みか
			if (!CheckMeasuredByComposedPoint(pnt))
			{
				//許可点
				if (!CheckSelectablePoint(pnt))
				{
					return false;
				}
			}
			// Reached for measured points, and for unmeasured points that are selectable in the
			// current mode.
			return true;
		}
		/// <summary>
		/// ２点目の計測データ算出
		/// </summary>
		/// <param name="sp">１点目</param>
		/// <param name="ep">２点目</param>
		/// <returns></returns>
		public ComposedPoint CalcThicknessPnt(ComposedPoint sp, ComposedPoint ep)
		{
			// The second point keeps the end point's CL. In actual-size view it keeps the end
			// point's real height. Otherwise it is placed ThicknessLength above or below the
			// start, toward the end point, so every thickness line spans the same height. Example:
			// start 10.0, end 10.3 and ThicknessLength 1.4 give 11.4.
			ComposedPoint thicknessPnt = new ComposedPoint();
			Distance len = ep.CLLength;
			thicknessPnt.CLLength = len;

			//---実寸表示の場合は２点目の高さをそのまま使う
			if (this.m_ActualSize == true)
			{
				thicknessPnt.Height = ep.Height;
				return thicknessPnt;
			}
			if (sp.Height - ep.Height < 0)
			{
				thicknessPnt.Height = sp.Height + this.ThicknessLength;
			}
			else
			{
				thicknessPnt.Height = sp.Height - this.ThicknessLength;
			}
			return thicknessPnt;
		}
		/// <summary>
		/// データの入力ミスをチェックする。
		/// </summary>
		/// <returns></returns>
		public bool ChkInputData(bool refCheck)
		{
			// Differs from CheckInputData in two ways: the reference-existence check is optional,
			// and a same-code pair is rejected only when the heights also match.
			if (TypeSurvey != FormCtrlType.Height)
			{
				//---基準座標が未入力
				if (refCheck)
				{
					if (!IsExist(this.ComposedPointRef.Coordinate))
					{
						MesBox.Show(Resources.WarMes_SelectReferencePoint, MessageBoxIcon.Warning);
						return false;
					}
				}
				//---計測箇所と基準座標(CL局と高さ2つで一意に決まる)が
				//   同じでエラー
				if (this.ComposedPoint.Code.Equals(this.ComposedPointRef.Code))
				{
					if (this.ComposedPoint.Height.Equals(this.ComposedPointRef.Height))
					{
						MesBox.Show(Resources.WarMes_SameMsrPntAndRePnt, MessageBoxIcon.Warning);
						return false;
					}
				}
			}
			//---合成座標が未入力
			if (!IsExist(this.ComposedPoint.Coordinate))
			{
				MesBox.Show(Resources.WarMes_SelectMeasurePoint, MessageBoxIcon.Warning);
				return false;
			}

			return true;
		}

		#endregion などのコンボボックス設定

		#region コンボボックス変更後動作


		/// <summary>
		/// コンボボックス選択時に図面表示
		/// </summary>
		/// <param name="cadDraw"></param>
		public void DrawComboBoxSelected
			(CadDraw cadDraw, int svySelectedIndex, int refSelectedIndex)
		{
			//初期化
			if ((svySelectedIndex == -1) ||
				(refSelectedIndex == -1))
			{
				// Nothing is drawn until both combos have a selection. Both positions are mapped
				// through the index lists to section points.
				return;
			}

			//交点算出
			int index_sv = ListIndexSvy[svySelectedIndex];
			int index_ref = ListIndexRef[refSelectedIndex];

			//地図描画
			DrawSelectLine(cadDraw,
				this.XSection.ComposedPoints[index_sv],
				this.XSection.ComposedPoints[index_ref]);
		}

		/// <summary>
		/// 選択済みアイコンの描画
		/// </summary>
		/// <param name="cadDraw"></param>
		/// <param name="point"></param>
		public void DrawSelectIcon(CadDraw cadDraw, ComposedPoint point)
		{
			Coordinate m = GetMapCoord(point);
			DrawSelectIcon(m, cadDraw);
		}

		/// <summary>
		/// 観測点アイコンの描画
		/// </summary>
		/// <param name="cadDraw"></param>
		/// <param name="point"></param>
		public void DrawPrismIcon(CadDraw cadDraw, ComposedPoint point)
		{
			Coordinate m = GetMapCoord(point);
			DrawPrismIcon(m, cadDraw);
		}

		/// <summary>
		/// 観測点アイコンの描画
		/// </summary>
		/// <param name="cadDraw"></param>
		public void DrawMeasurePoint(CadDraw cadDraw)
		{
			Coordinate m = GetMapCoord(this.FormControlMeasurePoint);
			DrawPrismIcon(m, cadDraw);
		}

		public void EraseSelectIcon(CadDraw cadDraw)
		{
			if (this.IconEntity_Select != null)
			{
				cadDraw.DeleteIcon(this.IconEntity_Select);
				this.IconEntity_Select = null;
			}
		}

		/// <summary>
		/// 選択済みラインの描画
		/// </summary>
		/// <param name="cadDraw"></param>
		public void DrawSelectLine(CadDraw cadDraw, ComposedPoint start, ComposedPoint end)
		{
			Coordinate m = GetMapCoord(start);
			Coordinate n = GetMapCoord(end);
			// A single selection line is reused. It is created once with width 3 and colour 1, and
			// later moved through EditEntity. If DrawLine returns null, the field stays null and
			// the next call tries again.
			if (m_LineEntity_Select == null)
			{
				m_LineEntity_Select = cadDraw.DrawLine(m, n);
				if (m_LineEntity_Select != null)
				{
					m_LineEntity_Select.LineWidth = 3;
					m_LineEntity_Select.ColorNumber = 1;
				}
			}
			else
			{
				m_LineEntity_Select.LocationStart = m;
				m_LineEntity_Select.LocationEnd = n;
				cadDraw.EditEntity(m_LineEntity_Select);
			}
		}
		/// <summary>
		/// Earlier lines are deleted first. The list field is then replaced, so the old handles are
		/// dropped.
		/// </summary>
		public void DrawSelectLines(CadDraw cadDraw, List<ComposedPoint> pntList)
		{
			if (m_LinesEntity_Select != null)
			{
				for(int i=0;i<m_LinesEntity_Select.Count;i++)
				{
					cadDraw.DeleteLine(m_LinesEntity_Select[i]);
				}

			}

			//-----地図上にコンポーズポイントの座標を格納しておく
			Coordinate[] mapCoordList = new Coordinate[pntList.Count];
			for (int i = 0; i < pntList.Count; i++)
			{
				mapCoordList[i] = GetMapCoord(pntList[i]);
			}

			//---格納された座標を線でつなげて、表示を作成する。
			m_LinesEntity_Select = new List<CadLineEntity>();
			// Closed outline: the last point joins the first. Example: four points give the edges
			// 0-1, 1-2, 2-3 and 3-0.
			for (int i = 0; i < pntList.Count; i++)
			{
				int index = (i + 1 == pntList.Count) ? 0 : i + 1;
				CadLineEntity line = cadDraw.DrawLine(mapCoordList[i], mapCoordList[index]);
				line.LineWidth = 3;
				m_LinesEntity_Select.Add(line);
			}
		}

		/// <summary>
		/// 選択済みラインの削除
		/// </summary>
		/// <param name="cadDraw"></param>
		public void EraseSelectLine(CadDraw cadDraw)
		{
			// The handle is cleared so the next DrawSelectLine creates a new line instead of
			// editing a deleted one.
			if (m_LineEntity_Select != null)
			{
				cadDraw.DeleteLine(m_LineEntity_Select);
				m_LineEntity_Select = null;
			}
		}

		/// <summary>
		/// 選択済みラインの削除
		/// </summary>
		/// <param name="cadDraw"></param>
		public void EraseSelectLines(CadDraw cadDraw)
		{
			if (m_LinesEntity_Select != null)
			{
				for (int i = 0; i < m_LinesEntity_Select.Count; i++)
				{
					cadDraw.DeleteLine(m_LinesEntity_Select[i]);
				}
				m_LinesEntity_Select = null;
			}
		}
		/// <summary>
		/// 図面表示
		/// </summary>
		/// <param name="xSectionCadControl"></param>
		public void DrawXSection(XSectionCadControl xSectionCadControl)
		{
			// Same once-only guard as SetComboBoxItem(XSectionCadControl, CadDraw), but it draws
			// only the section, without the icon layer.
			if (!this.DrawFlag)
			{
				DrawXSectionMain(xSectionCadControl);
				this.DrawFlag = true;
			}
		}

		/// <summary>
		/// 図面に品目表示を設定
		/// </summary>
		/// <param name="cadDraw"></param>
		/// <param name="itemDraw">ライン表示OR非表示</param>
		public void DrawCtlItems(CadDraw cadDraw, bool itemDraw)
		{
			//初期化
			cadDraw.DeleteLayer(LayerName);
			// Dropping the layer removes every icon and line, so all three handles are reset
			// before anything is redrawn. Item lines are drawn first, then point icons, then the
			// selection marker.
			cadDraw.CreateLayer(LayerName, true);

			//---描画に関わる情報を初期化。
			this.IconEntity_Prism = null;
			this.IconEntity_Select = null;
			this.LineEntity_Select = null;

			//ライン描画
			if (itemDraw == true)
			{
				CtlItemsLine(cadDraw);
			}
			CtlItemsPoint(cadDraw);
			DrawSelectIcon(cadDraw);
		}
		/// <summary>
		/// 出来形管理トップページのコントロールアイテム設定をラインで表す。
		/// </summary>
		/// <param name="cadDraw"></param>
		private void CtlItemsLine(CadDraw cadDraw)
		{
			int index = 0;
			// index goes up by one for each item drawn and is stored as DataHandle = CtlItemOffset
			// + index, which CheckSelectableLine reverses.
			switch (TypeSurvey)
			{
				case FormCtrlType.Width:
				case FormCtrlType.Slope:
				case FormCtrlType.Depth:
					foreach (TargetData td in ItemsPntList)
					{
						//---ラインは２点以上でしかないからチェックをしている。
						if (td.pntList.Count >= 2)
						{
							Coordinate C_cpt1 = GetMapCoord(td.pntList[0]);
							Coordinate C_cpt2 = GetMapCoord(td.pntList[1]);

							// An item line is blue unless both end points are measured, in which
							// case it is green.
							CadDraw.CadDrawColor color = CadDraw.CadDrawColor.Blue;
							if (CheckMeasuredByComposedPoint(td.pntList[0]) &&
								CheckMeasuredByComposedPoint(td.pntList[1]))
							{
								color = CadDraw.CadDrawColor.Green;
							}

							CadLineEntity line = cadDraw.DrawLine(C_cpt1, C_cpt2, color);
							line.DataHandle = RecordModuleData.CtlItemOffset + index++;
							line.LineWidth = 3;
						}
					}
					break;
				case FormCtrlType.Thickness:
					foreach (TargetData td in ItemsPntList)
					{
						// The start is the on-section point of the pair, and the end is the point
						// built by CalcThicknessPnt, so the line shows direction and a fixed span
						// rather than the true depth.
						int index1 = (ChkXSectionComposedPnt(
							td.pntList[0].ComposedPntID) == null) ? 1 : 0;
						int index2 = 1 - index1;

						Coordinate C_cpt1 = GetMapCoord(td.pntList[index1]);
						Coordinate C_cpt2 = GetMapCoord(CalcThicknessPnt(td.pntList[index1], td.pntList[index2]));

						CadDraw.CadDrawColor color = CadDraw.CadDrawColor.Blue;
						if (CheckMeasuredByComposedPoint(td.pntList[index1]) &&
							CheckMeasuredByComposedPoint(td.pntList[index2]))
						{
							color = CadDraw.CadDrawColor.Green;
						}

						CadLineEntity line = cadDraw.DrawLine(C_cpt1, C_cpt2, color);
						line.DataHandle = RecordModuleData.CtlItemOffset + index++;
						line.LineWidth = 3;
					}
					break;
				case FormCtrlType.XSectArea:
					foreach (TargetData td in ItemsPntList)
					{
						// Every edge of one polygon shares one handle and one colour. The colour
						// is applied after all edges are drawn, because it is known only once
						// every point has been checked.
						CadLineEntity[] line = new CadLineEntity[td.pntList.Count];
						//---何かが、計測されていない場合は、青にする。全計測していたら緑で表示する。
						CadDraw.CadDrawColor color = CadDraw.CadDrawColor.Green;
						
						for (int i = 0; i < td.pntList.Count; i++)
						{
							int index1 = (i + 1 == td.pntList.Count) ? 0 : i + 1;
							Coordinate C_cpt1 = GetMapCoord(td.pntList[i]);
							Coordinate C_cpt2 = GetMapCoord(td.pntList[index1]);
							//---１つでも記録されていなかったら、青にする。
							if (CheckMeasuredByComposedPoint(td.pntList[i]) == false)
							{
								color = CadDraw.CadDrawColor.Blue;
							}
							line[i] = cadDraw.DrawLine(C_cpt1, C_cpt2);
						}
						//---１つでも記録されていなかったら、青にする。全計測していたら緑で表示する。
						for (int i = 0; i < td.pntList.Count; i++)
						{
							line[i].DataHandle = RecordModuleData.CtlItemOffset + index;
							line[i].LineWidth = 3;
							line[i].ColorNumber = (int)color;
						}
						index++;
					}
					break;
				// Length items draw no lines.
				case FormCtrlType.Length:
					break;
			}
		}
		/// <summary>
		/// 出来形管理トップページのコントロールアイテム設定を
		/// 点と座標で表現する。
		/// </summary>
		/// <param name="cadDraw"></param>
		private void CtlItemsPoint(CadDraw cadDraw)
		{
			//---各横断上の出来形計測点に対して、品目で使用するかとどのアイコンで表現するかを判定する。
			foreach (ComposedPoint pnt in this.XSection.ComposedPoints)
			{
				// Only points used by at least one item get an icon.
				if (ChkCtlPnt(pnt))
				{
					DrawPntIcon(cadDraw, pnt);
				}
			}
		}
		/// <summary>
		/// 出来形管理トップページのコントロールアイテム設定対象点
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		public bool ChkCtlPnt(ComposedPoint point)
		{
			// Matches by ComposedPntID, so a point is recognised even when the item holds a
			// different ComposedPoint instance.
			foreach (TargetData td in ItemsPntList)
			{
				foreach (ComposedPoint pnt in td.pntList)
				{
					if (pnt.ComposedPntID == point.ComposedPntID)
					{
						return true;
					}
				}
			}
			return false;
		}
		private void DrawPntIcon(CadDraw cadDraw, ComposedPoint pnt)
		{
			// Starts from C41069. Control with Controled work turns unmeasured points into C41071.
			// Other Control work draws nothing for unmeasured non-control points and otherwise
			// picks C41073 or C41071 by MeasuredFormCtrl. Inspect draws nothing for unmeasured
			// points lacking a controlled measurement and uses C41073 for the rest. User and Regio
			// keep C41069.
			IconType type = IconType.C41069;
			switch (TypeXSection)
			{
				case FormCtrlXSectionType.Control:
					if (this.WorkerType == FormControlMeasurePoint.MeasureSectionType.Controled)
					{
						if (!pnt.MeasuredFormCtrl)
						{
							type = IconType.C41071;
						}
					}
					else
					{
						if (!m_RecordControl.CheckMeasuredByComposedPoint(pnt, WorkerType))
						{
							if (!pnt.Control) return;
							type = pnt.MeasuredFormCtrl ? IconType.C41073 : IconType.C41071;
						}
					}
					break;
				case FormCtrlXSectionType.Inspect:
					if (!m_RecordControl.CheckMeasuredByComposedPoint(pnt, WorkerType))
					{
						if (!pnt.MeasuredFormCtrl) return;
						type = IconType.C41073;
					}
					break;
			}
			Coordinate m = GetMapCoord(pnt);
			cadDraw.DrawIcon(type, m);
		}

		#region とろ用仮

		#region temp用
		/// <summary>
		/// 図面に品目表示を設定
		/// </summary>
		/// <param name="cadDraw"></param>
		public void DrawCtlItems(CadDraw cadDraw)
		{
			//初期化
			cadDraw.DeleteLayer(LayerName);
			// Draws one icon for each survey-combo entry from ListIndexSvy, so the result reflects
			// the last SetComboBoxItem load.
			cadDraw.CreateLayer(LayerName, true);

			//---描画に関わる情報を初期化。
			this.IconEntity_Select = null;
			this.LineEntity_Select = null;

			//---コンポーズポイントの描画
			for (int i = 0; i < ListIndexSvy.Count; i++)
			{
				int index = ListIndexSvy[i];
				ComposedPoint data = this.XSection.ComposedPoints[index];

				IconType type = CheckMeasuredByComposedPoint(data) ? IconType.C41069 : IconType.C41071;

				Coordinate coord = GetMapCoord(data);
				cadDraw.DrawIcon(type, coord);
			}
		}
		#endregion

		#region Area用
		/// <summary>
		/// 選択済みラインの描画
		/// </summary>
		/// <param name="cadDraw"></param>
		public void DrawRegioData(CadDraw cadDraw, string layerName, bool mode)
		{
			// A colour of -1 makes callBack pick green or colour 1 from the measured state.
			DrawRegioData(cadDraw, layerName, mode, -1);
		}

		/// <summary>
		/// 図面に横断点または計測点を表示
		/// </summary>
		/// <param name="cadDraw"></param>
		/// <param name="layerName"></param>
		/// <param name="mode"></param>
		/// <param name="color"></param>
		public void DrawRegioData(CadDraw cadDraw, string layerName, bool mode, int color)
		{
			// Lines are drawn first, then a labelled point and an icon for each region point,
			// chosen by MeasuredFormCtrl.
			DrawRegioLine(cadDraw, layerName, mode, color);

			//---すべてアイコン表示する
			for (int i = 0; i < RegioPointList.Count; i++)
			{
				ComposedPoint data = RegioPointList[i];
				cadDraw.DrawPoint(data.Code, data.Coordinate);
				IconType type = data.MeasuredFormCtrl ? IconType.C41069 : IconType.C41071;
				cadDraw.DrawIcon(type, data.Coordinate);
			}
		}
		/// <summary>
		/// 選択済みラインの描画
		/// </summary>
		/// <param name="cadDraw"></param>
		public void DrawRegioLine(CadDraw cadDraw, string layerName, bool mode, int color)
		{
			//図面表示において音は鳴らしていない
			cadDraw.DeleteLayer(layerName);
			// The values callBack reads are set before DrawMapMain, because callBack runs once for
			// every line drawn.
			cadDraw.CreateLayer(layerName, true);

			CadLine_Measured = IsMeasured(RegioPointList);
			CadLine_Width = mode;
			m_DrawRegioLineColor = color;
			DrawMapMain(RegioPointList, cadDraw, IsSurround, callBack);
		}
		/// <summary>
		/// 選択済みラインの描画
		/// </summary>
		/// <param name="cadDraw"></param>
		public void DrawRegioLine(CadDraw cadDraw, string layerName, bool mode)
		{
			DrawRegioLine(cadDraw, layerName, mode, -1);
		}
		/// <summary>
		/// 始点と終点をつなぐ表示判定フラグを返す。
		/// </summary>
		private bool IsSurround
		{
			get
			{
				// Area item types close each region's outline. All other types draw open
				// polylines.
				switch (this.TypeSurvey)
				{
					case FormCtrlType.Area:
					case FormCtrlType.AreaAll:
						return true;
				}
				return false;
			}
		}
		/// <summary>
		/// 計測済みを判定する自動プロパティ。
		/// </summary>
		private bool CadLine_Measured { get; set; }
		/// <summary>
		/// ラインの幅のTrue：太２D/False：普通の線
		/// </summary>
		private bool CadLine_Width { get; set; }
		/// <summary>
		/// 図面にライン表示した場合のCALLBACKメソッド
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void callBack(object sender, EventArgs e)
		{
			// An explicit colour of 0 or more wins. Otherwise lines are green when every region
			// point is measured, and colour number 1 otherwise.
			CadLineEntity line = (CadLineEntity)sender;
			//---ラインの線色を表示状態に応じて色分け指定
			if (CadLine_Width)
			{
				line.LineWidth = 3;
			}
			if (m_DrawRegioLineColor >= 0)
			{
				line.ColorNumber = m_DrawRegioLineColor;
			}
			else
			{
				line.ColorNumber = CadLine_Measured ? (int)CadDraw.CadDrawColor.Green : 1;
			}
		}

		/// <summary>
		/// 計測点のCL距離に最も近い合成座標点のインデックスを返す。
		/// </summary>
		public int FindCLLengthPoint()
		{
			// Finds the nearest CL length; ties keep the earlier point, and an empty point list
			// gives 0. Returns -1 only when there is no section or no point list.
			if (IsExsit_ComposedPoints == false)
			{
				return -1;
			}

			int composedIndex = 0;
			Distance min_diff = (Distance)double.MaxValue;
			for (int j = 0; j < this.XSection.ComposedPoints.Count; j++)
			{
				Distance abs = (Distance)Math.Abs(this.XSection.ComposedPoints[j].CLLength - this.FormControlMeasurePoint.CLLength);
				if (min_diff > abs)
				{
					min_diff = abs;
					composedIndex = j;
				}
			}

			return composedIndex;
		}
		/// <summary>
		/// XSectionのComposedPointsが実存するかどうか
		/// </summary>
		public bool IsExsit_ComposedPoints
		{
			get
			{
				if (this.XSection == null || this.XSection.ComposedPoints == null)
				{
					return false;
				}
				return true;
			}
		}
		/// <summary>
		/// 地図画面の初期化
		/// </summary>
		/// <param name="xSectionCadControl"></param>
		public void InitMap(XSectionCadControl xSectionCadControl)
		{
			this.m_IconEntity_Prism = null;
			this.m_IconEntity_Select = null;
			xSectionCadControl.DeleteEntityAll();
		}

		/// <summary>
		/// 出来形計測点管理固有。
		/// 合成座標点番号リスト、領域名称リストから、対象となる横断を指定し、その出来形計測点のリストを求めて
		/// FormControlMeasurePointListにデータを取得登録する。
		/// </summary>
		public void GetMsrPntData()
		{
			// ListRegioName is indexed in parallel with ListComposedPntID, so it must be at least
			// as long.
			if ((this.RegioPointList == null) ||
				(this.m_ListComposedPntID == null) || this.ListComposedPntID == null)
			{
				return;
			}
			//---計測された計測点をリストビューにＩＤと名前分登録する。
			Cursor.Current = Cursors.WaitCursor;
			this.ListIndexReg.Clear();
			this.RegioPointList.Clear();
			this.MeasurePointList.Clear();

			for (int i = 0; i < m_ListComposedPntID.Count; i++)
			{
				int tgtPntID = ListComposedPntID[i];
				string regioName = ListRegioName[i];
				ComposedPoint tgtPnt = null;
				// Searches all sections through XSectionList, which may rebuild that list.
				XSection tgtSect = SearchComposedPoint(tgtPntID, ref tgtPnt);
				if (tgtPnt != null)
				{
					ComposedPointRegio tgt =
						new ComposedPointRegio(tgtPnt);
					tgt.RegioName = regioName;
					this.RegioPointList.Add(tgt);
					//---領域点に対して計測されていて、出来形管理測点と同じものがあったら追加する。
					List<FormControlMeasurePoint> pntList =
						this.RecordControl.GetRecordMeasurePointList(this.WorkerType, tgtSect);
					// Only the first matching record for each region point is added. ListIndexReg
					// then records which region point it came from. Example: region points 0 and
					// 1, with a record only for 1, give MeasurePointList [r1] and ListIndexReg
					// [1].
					foreach (FormControlMeasurePoint pnt in pntList)
					{
						if (pnt.TargetPointCode == tgtPnt.Code)
						{
							this.MeasurePointList.Add(pnt);
							ListIndexReg.Add(this.RegioPointList.Count - 1);
							break;
						}
					}
				}
			}
			Cursor.Current = Cursors.Default;
		}
		/// <summary>
		/// 合成座標ＩＤから横断を見付ける。
		/// </summary>
		/// <param name="composedPntID"></param>
		/// <param name="composedPnt"></param>
		/// <returns></returns>
		public XSection SearchComposedPoint(int composedPntID, ref ComposedPoint composedPnt)
		{
			// First match by ComposedPntID across all sections. composedPnt is left unchanged when
			// nothing is found.
			foreach (XSection xSect in XSectionList)
			{
				foreach (ComposedPoint pnt in xSect.ComposedPoints)
				{
					if (pnt.ComposedPntID == composedPntID)
					{
						composedPnt = pnt;
						return xSect;
					}
				}
			}
			return null;
		}
		/// <summary>
		/// 厚さ含むならTrue返す
		/// </summary>
		/// <param name="targetList"></param>
		public void SearchIncludeThickness(List<FormCtrlTarget> targetList)
		{
			// Reset on every call. For a thickness item it stays false, because that item runs its
			// own thickness checks.
			ViewData.IsIncludeThickness = false;
			if (this.TypeSurvey != FormCtrlType.Thickness)
			{
				List<ComposedPoint> thicknessCompList = this.SearchThicknessComposedPnt(targetList);
				ViewData.IsIncludeThickness = CheckIncludeThickness(thicknessCompList);
			}
		}
		/// <summary>
		/// 横断図から厚さの合成座標クラスのリストを返す。
		/// </summary>
		/// <returns></returns>
		private List<ComposedPoint> SearchThicknessComposedPnt(List<FormCtrlTarget> targetList)
		{
			// Collects the on-section points of every thickness target. Points off the section are
			// skipped.
			List<ComposedPoint> pntList = new List<ComposedPoint>();
			foreach (FormCtrlTarget target in targetList)
			{
				if (target.ControlItem == FormCtrlItemType.Thickness)
				{
					TargetData td = new TargetData();
					td.target = target;
					//角点取得
					foreach (FormCtrlTargetPnt pnt in FormCtrlTargetPnt.GetFormCtrlTargetPntListFromDB(
						DataCenter.DBConnection, target.FormCtrlTargetID))
					{
						ComposedPoint cPnt = ChkXSectionComposedPnt(pnt.ComposedPntID);
						if (cPnt != null)
						{
							pntList.Add(cPnt);
						}
					}
				}
			}
			return pntList;
		}
		/// <summary>
		/// 現在計測中の座標クラスが厚さ計測リストに含まれていたらTRUEを返す。
		/// </summary>
		/// <param name="list"></param>
		/// <returns></returns>
		private bool CheckIncludeThickness(List<ComposedPoint> list)
		{
			// Both the code and the rounded coordinate must match before the current point counts
			// as part of a thickness item.
			if (list.Count > 0)
			{
				//---合成座標点記号と、出来形計測点の座標が合っていたら、
				//   その合成座標点は、厚さの対象とする。
				foreach (ComposedPoint cPnt in list)
				{
					if (this.ComposedPoint.Code == cPnt.Code &&
						RoundCalc.Equals(this.ComposedPoint.Coordinate,
						cPnt.Coordinate))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// 地図上の領域を描く
		/// </summary>
		/// <param name="pntList"></param>
		/// <param name="cadDraw"></param>
		/// <param name="mode"></param>
		/// <param name="callBack"></param>
		public static void DrawMapMain(List<ComposedPointRegio> pntList,
										CadDraw cadDraw,
										bool mode,
										EventHandler callBack)
		{
			// Points are grouped by region name, and each group is joined in list order. Example:
			// a group of three points gives two lines open, or three lines closed when mode is
			// true.
			int count1 = GetRagioGroupCount(pntList);

			for (int i = 0; i < count1; i++)
			{
				List<ComposedPointRegio> list = GetRegioGroupList(pntList, i);
				int count2 = mode ? list.Count : list.Count - 1;
				for (int j = 0; j < count2; j++)
				{
					int index = 0;
					if (mode)
					{
						index = (j + 1 == list.Count) ? 0 : j + 1;
					}
					else
					{
						index = j + 1;
					}

					CadLineEntity line = cadDraw.DrawLine(list[j].Coordinate, list[index].Coordinate);
					if (callBack != null)
					{
						callBack(line, EventArgs.Empty);
					}
				}
			}
		}

		/// <summary>
		/// 領域名の種類の数を計算する。
		/// </summary>
		/// <param name="pntList"></param>
		/// <returns></returns>
		private static int GetRagioGroupCount(List<ComposedPointRegio> pntList)
		{
			return GetRegioGroupList(pntList).Count;
		}

		/// <summary>
		/// 領域名称を種別ごとに数量化した
		/// 名称リストを作成して返す。
		/// </summary>
		/// <param name="pntList"></param>
		/// <returns></returns>
		private static List<string> GetRegioGroupList(List<ComposedPointRegio> pntList)
		{
			// Returns the distinct names in sorted order. Example: B, A, B gives A, B.
			List<string> workList = new List<string>();
			foreach (ComposedPointRegio pnt in pntList)
			{
				workList.Add(pnt.RegioName);
			}
			workList.Sort();
			List<string> retList = new List<string>();

			string wkPreString = string.Empty;
			for (int i = 0; i < workList.Count; i++)
			{
				string wkS = workList[i];
				if (i == 0)
				{
					wkPreString = wkS;
					retList.Add(wkS);
				}
				else
				{
					if (wkS != wkPreString)
					{
						retList.Add(wkS);
						wkPreString = wkS;
					}
				}
			}
			workList.Clear();
			return retList;
		}
		/// <summary>
		/// 該当する領域名のリストを返す。
		/// </summary>
		/// <param name="pntList"></param>
		/// <param name="index"></param>
		/// <returns></returns>
		private static List<ComposedPointRegio> GetRegioGroupList(List<ComposedPointRegio> pntList,
																int index)
		{
			// Recomputes the distinct names on every call. Points within a group keep their
			// pntList order.
			List<ComposedPointRegio> outPointList = new List<ComposedPointRegio>();

			//---領域名称が取得できなかったら空のリストを返す。
			List< string> regioGroupList = GetRegioGroupList(pntList);
			if (regioGroupList == null)
			{
				return outPointList;
			}
			if (0 <= index && index < regioGroupList.Count)
			{
				string regioName = regioGroupList[index];
				foreach (ComposedPointRegio pnt in pntList)
				{
					if (pnt.RegioName == regioName)
					{
						outPointList.Add(pnt);
					}
				}
				regioGroupList.Clear();
				return outPointList;
			}
			else
			{
				return outPointList;
			}
		}

		/// <summary>
		/// 領域点リストで、全てが計測されていたらTRUEを返し、
		/// それ以外はFALSEを返す。
		/// </summary>
		/// <param name="pntList"></param>
		public static  bool IsMeasured(List<ComposedPointRegio> pntList)
		{
			// An empty list counts as fully measured.
			bool msrOk = true;
			for (int i = 0; i < pntList.Count; i++)
			{
				if (!pntList[i].MeasuredFormCtrl)
				{
					msrOk = false;
				}
			}
			return msrOk;
		}

		/// <summary>
		/// 面積構成線
		/// </summary>
		/// <param name="planLength"></param>
		/// <param name="measureLength"></param>
		public void CalcLength(out Distance planLength, out Distance measureLength)
		{
			//---外周長を地図表示分から算出
			planLength = (Distance)0;
			// Always uses open polylines with no closing edge, whatever IsSurround is. The plan
			// length adds every edge between region point coordinates. The measured length adds
			// only edges whose two end points both have records. Example: edges 3.0 and 4.0 with a
			// record missing on the last point give plan 7.0 and measured length from the first
			// edge alone.
			measureLength = (Distance)0;

			int count1 = GetRagioGroupCount(this.RegioPointList);
			for (int i = 0; i < count1; i++)
			{
				List<ComposedPointRegio> list = GetRegioGroupList(this.RegioPointList, i);
				int count2 = list.Count - 1;
				for (int k = 0; k < count2; k++)
				{
					int index = k + 1;
					Coordinate plnCoord1 = list[k].Coordinate;
					Coordinate plnCoord2 = list[index].Coordinate;
					planLength = planLength + plnCoord1.CalcSlopeDistance(plnCoord2);

					// Records are found through MeasurePointList by target point ID, so
					// GetMsrPntData must have filled it for this region.
					FormControlMeasurePoint measurePoint1=FindSurveyData(list[k].ComposedPntID);
					FormControlMeasurePoint measurePoint2=FindSurveyData(list[index].ComposedPntID);
					if (measurePoint1 != null && measurePoint2 != null)
					{
						plnCoord1 = measurePoint1.SurveyCoordinate.Coordinate;
						plnCoord2 = measurePoint2.SurveyCoordinate.Coordinate;
						measureLength = measureLength + plnCoord1.CalcSlopeDistance(plnCoord2);
					}
				}
			}
		}

		/// <summary>
		/// 対象出来形計測品目のリストの中に、合成座標ＩＤ点で指定されたものがあれば、
		/// 出来形計測点を返す。  
		/// </summary>
		/// <param name="composedPntID"></param>
		/// <returns></returns>
		private FormControlMeasurePoint FindSurveyData(int? composedPntID)
		{
			// Returns the first record whose TargetPointID equals the given ID, or null.
			foreach (FormControlMeasurePoint link in this.MeasurePointList)
			{
				if (link.TargetPointID == composedPntID)
				{
					return link;
				}
			}
			return null;
		}

		#endregion
		#endregion コンボボックス操作

		#region 計測地図方法

		/// <summary>
		/// 地図より得られた信号。
		/// </summary>
		public FormCtrlMapSelectData FormCtrlMapSelectData
		{
			get { return m_FormCtrlMapSelectData; }
			set{m_FormCtrlMapSelectData = value;}
		}


		/// <summary>
		/// 地図で選択されたデータに応じて、選択ラインを描画する。
		/// </summary>
		/// <param name="cadDraw"></param>
		/// <param name="input"></param>
		public void DrawSelectLine(CadDraw cadDraw,FormCtrlMapSelectData input)
		{
			// Width, slope and depth need exactly two points. Cross-section area outlines the
			// current item, so ItemsPntIndex must be valid. The other item types draw nothing
			// here.
			switch (TypeSurvey)
			{
				case FormCtrlType.Width:
				case FormCtrlType.Slope:
					if(input.PntList.Count==2)
					{
						DrawSelectLine(cadDraw, input.PntList[0], input.PntList[1]);
					}
					break;
				case FormCtrlType.Depth:	
					if(input.PntList.Count==2)
					{
						DrawSelectLine(cadDraw, input.PntList[0], input.PntList[1]);
						DrawAssistanceLine_Depth(cadDraw,input.PntList[0], input.PntList[1]);
					}
					break;
				case FormCtrlType.Thickness:	
					DrawThicknessLine(cadDraw, input);
					break;

				case FormCtrlType.XSectArea:
					{
						TargetData td = this.ItemsPntList[this.ItemsPntIndex];
						DrawSelectLines(cadDraw, td.pntList);
					}
					break;

				case FormCtrlType.Height:
				case FormCtrlType.Area:
				case FormCtrlType.TwoPoint:
				case FormCtrlType.AreaAll:
				case FormCtrlType.LengthAll:
				case FormCtrlType.Length:
					break;
			}
		}

		/// <summary>
		/// 深さ計測の補助ラインを表示
		/// </summary>
		/// <param name="cadDraw"></param>
		public void DrawAssistanceLine_Depth(CadDraw cadDraw,ComposedPoint start, ComposedPoint end)
		{
			//---前回の補助ラインの削除

			if (m_DepthAssistanceLine_A != null)
			{
				// The previous helper lines are deleted first.
				cadDraw.DeleteLine(m_DepthAssistanceLine_A);
			}
			if (m_DepthAssistanceLine_B != null)
			{
				cadDraw.DeleteLine(m_DepthAssistanceLine_B);
			}

			Coordinate C_Start = GetMapCoord(start);
			Coordinate C_End = GetMapCoord(end);
			// The corner takes the start's height and the end's CL. This gives a dash-dot line
			// from the start and a thick solid line from the corner to the end.
			Coordinate C_Depth = new Coordinate(start.Height, end.CLLength);

			m_DepthAssistanceLine_A = cadDraw.DrawLine(C_Start, C_Depth, CadDraw.CadDrawColor.Blue, CadEntity.LineStyle.DASHDOT);
			m_DepthAssistanceLine_B = cadDraw.DrawLine(C_End, C_Depth, CadDraw.CadDrawColor.Blue);
			m_DepthAssistanceLine_B.LineWidth = 3;
		}

		public void DrawThicknessLine(CadDraw cadDraw, FormCtrlMapSelectData input)
		{
			DrawThicknessLine(cadDraw, input, false);
		}
		/// <summary>
		/// 厚さラインを表示
		/// </summary>
		/// <param name="cadDraw"></param>
		public void DrawThicknessLine(CadDraw cadDraw, 
			FormCtrlMapSelectData input, bool draw)
		{
			// index1 is the on-section point of the pair. The computed second point is stored in
			// input.ThicknessPnt and given the start's MeasuredFormCtrl. If either point is
			// missing, nothing is drawn or stored.
			int index1 = (ChkXSectionComposedPnt(
				input.PntList[0].ComposedPntID) == null) ? 1 : 0;
			int index2 = 1 - index1;
			ComposedPoint startPnt = GetComposedPoint(input.PntList, index1);
			ComposedPoint endPnt = GetComposedPoint(input.PntList, index2);
			if ((startPnt == null) ||
				(endPnt == null))
			{
				return;
			}
			//---厚さの２点目を算出する。
			input.ThicknessPnt =CalcThicknessPnt(startPnt, endPnt);
			input.ThicknessPnt.MeasuredFormCtrl = startPnt.MeasuredFormCtrl;
			DrawSelectLine(cadDraw, startPnt, input.ThicknessPnt);

		}
		/// <summary>
		/// 出来形管理データ分析。PntListの指定位置の点を返す。
		/// 存在しない時はnullが返る。
		/// </summary>
		/// <param name="pntList"></param>
		/// <param name="index"></param>
		/// <returns></returns>
		private ComposedPoint GetComposedPoint(List<ComposedPoint> pntList, int index)
		{
			// Returns null for a null list or an out-of-range index, instead of throwing.
			if (pntList == null)
			{
				return null;
			}
			ComposedPoint rPnt = null;

			if ((0 <= index) && (index < pntList.Count))
			{
				rPnt = pntList[index];
			}
			return rPnt;
		}
		/// <summary>
		/// アイコンを表示
		/// </summary>
		/// <param name="cadDraw"></param>
		/// <param name="input"></param>
		/// <param name="iconType"></param>
		private void DrawSelectPoint(CadDraw cadDraw, FormCtrlMapSelectData input, IconType iconType)
		{
			// Any earlier thickness icon is deleted first. The icon is placed at the computed
			// point's height and CL, with no river mirroring.
			if (input.ThicknessPntIcon != null)
			{
				cadDraw.DeleteIcon(input.ThicknessPntIcon);
				input.ThicknessPntIcon = null;
			}
			Coordinate coords = new Coordinate(input.ThicknessPnt.Height,
				input.ThicknessPnt.CLLength);
			input.ThicknessPntIcon =
				cadDraw.DrawIcon(iconType, coords);
		}
		/// <summary>
		/// 図面上に地図ログから入る値、又は計測した値を表示
		/// </summary>
		/// <param name="cadDraw"></param>
		/// <param name="input"></param>
		public void DrawSelectIcon(CadDraw cadDraw, FormCtrlMapSelectData input, int index)
		{
			// An off-section thickness point is replaced by input.ThicknessPnt, which
			// DrawThicknessLine must have set first.
			if (0 <= index && index < input.PntList.Count)
			{
				ComposedPoint pnt = input.PntList[index];
				if (pnt != null)
				{
					if (this.TypeSurvey == FormCtrlType.Thickness &&
						ChkXSectionComposedPnt(pnt.ComposedPntID) == null)
					{
						DrawSelectIcon(cadDraw, input.ThicknessPnt);
					}
					else
					{
						DrawSelectIcon(cadDraw, pnt);
					}
				}
			}
		}

		
		#endregion などのリスト選択操作

		#region リスト操作

		/// <summary>
		/// コンボボックスのイメージリスト選択完了イメージ
		/// </summary>
		public List<int> ItemsImageListIndex
		{
			get { return this.m_ItemsImageListIndex; }
			set { this.m_ItemsImageListIndex = value; }
		}

		/// <summary>
		/// 基準計測点イメージリスト選択イメージ
		/// </summary>
		public List<int> RefImageListIndex
		{
			get { return this.m_RefImageListIndex; }
			set { this.m_RefImageListIndex = value; }
		}

		/// <summary>
		/// 計測点イメージリスト選択イメージ
		/// </summary>
		public List<int> SvyImageListIndex
		{
			get { return this.m_SvyImageListIndex; }
			set { this.m_SvyImageListIndex = value; }
		}

		/// <summary>
		/// コンボボックスを有効/無効切替
		/// </summary>
		/// <param name="comboBox"></param>
		/// <param name="ReadOnlyFlag"></param>
		public void SetReadOnly(ComboBoxString comboBox, bool ReadOnlyFlag)
		{
			// The combo becomes disabled when ReadOnlyFlag is true.
			comboBox.Enabled = !ReadOnlyFlag;
		}

		#endregion などの表操作

		#region ハンドルコントロール

		#region コンボボックス・テキストボックスの各設定

		/// <summary>
		/// 計測品目リストを中身が空の状態まで初期化
		/// </summary>
		/// <param name="comboBox_CtlTarget">品目一覧コンボボックス</param>
		/// <param name="comboBox_CtlItems">品目コンボボックス</param>
		public static void InitTarItemComboBox(ComboBoxString comboBox_CtlTarget, ComboBoxString comboBox_CtlItems)
		{
			// Clears both lists, but resets the selection only on the target combo.
			comboBox_CtlTarget.Items.Clear();
			comboBox_CtlTarget.SelectedIndex = -1;
			comboBox_CtlItems.Items.Clear();
		}

		/// <summary>
		/// 基準点リストと計測点リストを中身が空の状態まで初期化
		/// </summary>
		/// <param name="comboBox_RefPoint">基準点コンボボックス</param>
		/// <param name="comboBox_SvyPoint">計測点コンボボックス</param>
		public void InitRefSvyComboBox(ComboBoxString comboBox_RefPoint, ComboBoxString comboBox_SvyPoint)
		{
			// Clears both combos and their selections, which leaves ListIndexSvy and ListIndexRef
			// for the caller to rebuild.
			comboBox_SvyPoint.Items_Clear();
			comboBox_RefPoint.Items_Clear();
			comboBox_SvyPoint.SelectedIndex = -1;
			comboBox_RefPoint.SelectedIndex = -1;
		}

		#endregion などの各設定

		#region ポップアップ表示
		/// <summary>
		/// ポップアップに表示する文字列と表示位置を作成する。
		/// </summary>
		/// <param name="viewData"></param>
		/// <param name="itemType"></param>
		/// <param name="cadControl"></param>
		/// <param name="textTitle"></param>
		/// <param name="textInfo"></param>
		/// <param name="sizeTitle"></param>
		/// <param name="sizeInfo"></param>
		/// <param name="pos"></param>
		/// <returns></returns>
		public static bool CreatePopupStr(FormControlView viewData,
			FormCtrlItemType itemType, CadControl cadControl,
			out string textTitle, out string textInfo, out Size sizeTitle, out Size sizeInfo,
			out Point pos)
		{
			// The default popup is one line: title 65×16 and info 100×16, reusing CtlItemOffset as
			// the width. The multi-line cases use a height of 48.
			textTitle = "";
			textInfo = "";
			sizeTitle = DPITool.NewSize(65, 16);
			sizeInfo = DPITool.NewSize(CtlItemOffset, 16);
			switch (itemType)
			{
				case FormCtrlItemType.Depth:
					//---表示文を作成
					textTitle = RecordResource.List_DiffDepth;
					//---格差
					textInfo = CreateInfoStr(viewData.DepthDiffPlan, viewData.DepthDiffPlanStr);
					break;
				case FormCtrlItemType.XSectArea:
				case FormCtrlItemType.Area:
				case FormCtrlItemType.InvalidItem:
				case FormCtrlItemType.Height:
				case FormCtrlItemType.Length:
					//---表示文を作成
					// 高さ格差、天端格差
					textTitle = RecordResource.List_DiffHeight;
					//---格差
					textInfo = CreateInfoStr(viewData.HeightDiffPlan, viewData.HeightDiffPlanStr);
					// CL距離格差
					textTitle = CreateAddStr(textTitle, RecordResource.List_DiffCLLength);
					//---格差
					textInfo = CreateAddStr(textInfo, 
							CreateInfoStr(viewData.CLLengthDiffPlan, viewData.CLLengthDiffPlanStr));
					//	累加距離格差
					textTitle = CreateAddStr(textTitle, RecordResource.List_XSection);
					//---格差
					textInfo = CreateAddStr(textInfo, 
							CreateInfoStr(viewData.CumulativeDistDiffPlan, viewData.CumulativeDistDiffPlanStr));
					sizeTitle = DPITool.NewSize(65, 48);
					sizeInfo = DPITool.NewSize(CtlItemOffset, 48);
					break;
				case FormCtrlItemType.SlopeLength:
					textTitle = RecordResource.List_DiffLength;
					//---格差
					textInfo = CreateInfoStr(viewData.LengthDiffPlan, viewData.LengthDiffPlanStr);
					break;
				case FormCtrlItemType.Thickness:
					//---表示文を作成
					textTitle = RecordResource.List_DiffThickness;
					//---格差
					textInfo = CreateInfoStr(viewData.ThicknessDiffPlan, viewData.ThicknessDiffPlanStr);
					break;
				case FormCtrlItemType.TwoPoint:
					//---表示文を作成
					textTitle = RecordResource.List_DiffWidth;
					textInfo =
						CreateInfoStr(viewData.WidthDiffPlan, viewData.WidthDiffPlanStr);
					//---表示文作成
					textTitle = CreateAddStr(textTitle, RecordResource.List_DiffLength);
					//---格差
					textInfo = CreateAddStr(textInfo,
						CreateInfoStr(viewData.LengthDiffPlan, viewData.LengthDiffPlanStr));
					//---表示文作成
					textTitle = CreateAddStr(textTitle, RecordResource.List_DiffDepth);
					//---格差
					textInfo = CreateAddStr(textInfo,
						CreateInfoStr(viewData.DepthDiffPlan, viewData.DepthDiffPlanStr));
					sizeTitle = DPITool.NewSize(65, 48);
					sizeInfo = DPITool.NewSize(CtlItemOffset, 48);
					pos = DPITool.NewLocation(20, 70);
					break;
				case FormCtrlItemType.Width:
					//---表示文を作成
					textTitle = RecordResource.List_DiffWidth;
					//---格差
					textInfo = CreateInfoStr(viewData.WidthDiffPlan, viewData.WidthDiffPlanStr);
					break;
			}
			// Position: 20 from the left, with the top 20 above the control's bottom less the
			// title height. Example: a control height of 300 and a title height of 48 give 300 -
			// 20 - 48 = 232 before GetHeight. Always returns true.
			pos = DPITool.NewLocation(20,
					DPITool.GetHeight(cadControl.Size.Height - 20 - sizeTitle.Height));
			return true;
		}
		/// <summary>
		/// 表示文を作成
		/// </summary>
		/// <param name="inputData"></param>
		/// <param name="inputStr"></param>
		/// <returns></returns>
		private static string CreateInfoStr(Distance inputData, string inputStr)
		{
			// Shows the magnitude without its sign. An empty value shows placeholder dashes,
			// followed by the given text.
			inputData = (Distance)Math.Abs((double)inputData);
			string str = (inputData == Distance.DataEmpty) ? "----.---" :
				AppResources.ToString(inputData);
			return string.Format("{0} {1}", str, inputStr);
		}
		private static string CreateAddStr(string input, string inputData)
		{
			// Adds a line feed between entries, so title and info lines stay aligned in the popup.
			return input + "\n" + inputData;
		}
		#endregion などのポップアップ表示
		#endregion などのハンドルコントロール
		#region Enumerate

		#region 計測箇所区分
		/// <summary>
		/// 品目と、その品目を構成する合成座標点
		/// </summary>
		public struct TargetData
		{
			/// <summary>
			/// target
			/// </summary>
			public FormCtrlTarget target;
			/// <summary>
			/// pntList
			/// </summary>
			public List<ComposedPoint> pntList;
		}
		#endregion などの構造体
		#endregion などのEnumerate
	}
	#endregion など
}
