/*
 * Runs the angle offset measurement screen, and holds the data that survey screens pass to each
 * other. MeasureAngleForm registers one display page, then refreshes it from the instrument in
 * OnAngleChanged. Either OK event reaches CalcOffset, which combines the first stored observation
 * (Data.TSRawData1) with the live angles in TSRawData. A successful result is stored through
 * Data.SetTSRawData before RecordClick is raised. BaseData and SurveyBasicData are plain holders
 * of shared references and per-point state. SurveyBasicData.Clear also resets the offset and
 * multi-angle data when they are present.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;
using System.ComponentModel;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 角度観測
	/// </summary>
	internal sealed class MeasureAngleForm : BaseMeasureAngleForm
	{
		#region IDisposable の実装

		// BaseForm.Disposeを呼び出して明示的な Externalの解放を確実に行ってから、
		// ファイナライズされたオブジェクトを破棄します。
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on an explicit Dispose; on the finalizer path
			// only the base is called.
			if (disposing)
			{
				if (!ReferenceEquals(this.components, null))
				{
					this.components.Dispose();
				}
			}

			// BaseForm.Disposeを呼び出して明示的なExternalの解放を確実に行います。
			base.Dispose(disposing);
		}

		#endregion

		#region コンポーネント デザイナで生成されたコード
		private IContainer components;
		/// <summary>
		/// Both the face 1 and face 2 OK events are wired to the same handler, so recording behaves
		/// the same from either face.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeasureAngleForm));
			this.panel_Back.SuspendLayout();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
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
			// this
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.HelpContents = "msr_ofs_ang";
			this.Name = "MeasureAngleForm";
			base.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			base.Face2ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.panel_Back.ResumeLayout(false);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Both OK events end here, and they are ignored unless the OK control is both visible and
		/// enabled, so a hidden or disabled button can never trigger a calculation.
		/// </summary>
		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			if (base.ViewControl.ControlOK.ControlBtn.Visible == true && base.ViewControl.ControlOK.ControlBtn.Enabled == true)
			{
				this.Event_ButtonOK_Click(sender, e);
			}
		}

		#region プロパティ

		#endregion

		#region コンストラクタ

		/// <summary>
		/// Parameterless constructor used only for designer construction; it registers no display
		/// page.
		/// </summary>
		private MeasureAngleForm()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Controls are created first, then the single display page is registered with the base.
		/// </summary>
		public MeasureAngleForm(SurveyOffsetData data)
			: base(data)
		{
			this.InitializeComponent();
			this.AddUserPage();
		}


		/// <summary>
		/// ページ1枚目用の表示情報を追加
		/// </summary>
		private void AddUserPage()
		{
			// Builds four display rows: rows 0 and 1 are angles (VA, HA), row 2 is a distance (HD)
			// and row 3 is empty; row 2 is the index OnAngleChanged writes the horizontal distance
			// into.
			MeasureDataTool data = new MeasureDataTool();
			data.SetDefaultTitleString();

			data.ListTitleF1[0] = Resources.TitleF1_VA;
			data.ListTitleF1[1] = Resources.TitleF1_HA;
			data.ListTitleF1[2] = Resources.TitleF1_HD;

			data.ListTitleF1[3] = string.Empty;

			data.ListTitleF2[0] = MeasureDataTool.Title.SD;
			data.ListTitleF2[1] = MeasureDataTool.Title.TargetHeight;
			data.ListTitleF2[2] = MeasureDataTool.Title.HD;
			data.ListTitleF2[3] = MeasureDataTool.Title.None;

			data.ListViewType[0] = MeasureDataTool.MeasureViewType.Angle;
			data.ListViewType[1] = MeasureDataTool.MeasureViewType.Angle;
			data.ListViewType[2] = MeasureDataTool.MeasureViewType.Distance;
			data.ListViewType[3] = MeasureDataTool.MeasureViewType.None;

			// The same page index is set on the tool and on the form so the base selects the page
			// just added.
			data.MeasurePageIndex = MeasureDataTool.MeasurePageIndexType.PageAdd0;

			base.ListData.Add(data);
			base.MeasurePageIndex = MeasureDataTool.MeasurePageIndexType.PageAdd0;
		}

		#endregion

		#region イベントハンドラ

		/// <summary>
		/// Raised only after CalcOffset returns true; a failed calculation shows an error instead.
		/// </summary>
		public event EventHandler RecordClick;

		/// <summary>
		/// [記録]ボタンの処理
		/// </summary>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			// Exceptions from the calculation or from RecordClick subscribers are shown in a
			// message and not rethrown.
			try
			{
				if (this.CalcOffset())
				{
					if (this.RecordClick != null)
					{
						this.RecordClick(sender, e);
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// <see cref="BaseForm.OnPageLoad()"/>
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				// The base load runs first so ListDspData and MsrPage are ready before
				// SetViewItems reads them.
				base.OnPageLoad();

				this.SetViewItems();

				// 操作メッセージの表示
				this.Message = Resources.Mes_OffsetAngle;
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// Reads the saved view items for item 0 into the current page's tool in Normal mode, then
		/// resets titles, initialises display data and writes the titles out, in that order.
		/// </summary>
		private void SetViewItems()
		{
			MeasureDataTool tool = this.ListDspData[this.MsrPage];

			OnReadViewItems(0, tool, MeasureItemPrmIO.ModeType.Normal);

			tool.SetDefaultTitleString();
			this.InitDspData();
			this.SetTitleString(false);
		}

		/// <summary>
		/// 角度・距離情報が変更された時のイベント
		/// </summary>
		protected override void OnAngleChanged()
		{
			try
			{
				TSControl.TMeasureAngleData angle = this.tsControl.MeasureAngleData;

				// The live angles overwrite the working observation; note the argument order is
				// HA, then VA.
				this.TSRawData.SetAngle(angle.HA, angle.VA);

				int indexAngleV, indexAngleH, indexAngleHBorH;
				// Each index is -1 when that row is not on the current page, and only rows that
				// exist are written; the third index gets the same horizontal angle with the
				// backsight applied.
				this.GetVAHAIndex(out indexAngleV, out indexAngleH, out indexAngleHBorH);

				if (indexAngleV != -1)
				{
					this.DspData.SetMsrData(indexAngleV, this.TSRawData.VerticalAngle, this.AngleV0Direction);
				}
				if (indexAngleH != -1)
				{
					this.DspData.SetMsrData(indexAngleH, this.TSRawData.HorizontalAngle, this.AngleH0Direction, this.Station.BackSightAngle);
				}
				if (indexAngleHBorH != -1)
				{
					this.DspData.SetMsrData(indexAngleHBorH, this.TSRawData.HorizontalAngle, this.AngleH0Direction, this.Station.BackSightAngle);
				}
				// addSD is true only when the first observation has a measured slope distance,
				// that is, when it is not Distance.DataEmpty.
				bool addSD = false;
				if (Data.TSRawData1.SlopeDistance != Distance.DataEmpty)
				{
					addSD = true;
				}
				// Row 2 is fixed to match the distance row built in AddUserPage; the horizontal
				// distance comes from the station and the first observation, not from the live
				// angles.
				this.DspData.SetMsrData(2, this.Station.GetTargetHorizontalDistance(Data.TSRawData1), addSD);
				// Label text is refreshed once, after all rows are updated.
				this.SetDataString();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		#endregion

		#region メソッド
		/// <summary>
		/// CalcAngle uses the station, the first observation and the live angles; on success its
		/// result is marked as offset type 0 together with the inputs it came from.
		/// </summary>
		private bool CalcOffset()
		{
			TSRawData tsRawValue = null;

			CalcOffsetTS offsetTS = new CalcOffsetTS();

			if (offsetTS.CalcAngle(Data.Station, Data.TSRawData1, TSRawData))
			{
				tsRawValue = offsetTS.TSRawData;

			}

			// tsRawValue is still null when CalcAngle returned false; that case shows an error and
			// returns false, so no record event follows.
			if (tsRawValue != null)
			{
				//オフセットタイプ・入力情報を記録する
				tsRawValue.Offset.OffsetType = 0;
				tsRawValue.Offset.AngleSD = Data.TSRawData1.SlopeDistance;
				tsRawValue.Offset.AngleHA = Data.TSRawData1.HorizontalAngle;
				tsRawValue.Offset.AngleVA = Data.TSRawData1.VerticalAngle;
				tsRawValue.Offset.AngleTH = Data.TSRawData1.TargetHeight;

				Data.SetTSRawData(tsRawValue);

				return true;
			}
			else
			{
				MesBox.Show(Resources.ErrMes_OffsetCalc, MessageBoxIcon.Error);

				return false;
			}
		}
		#endregion
	}

	/// <summary>
	/// Shared state for survey screens; every property is an unchecked get/set except
	/// PointNameData, whose reference is fixed but whose contents can change.
	/// </summary>
	public class BaseData
	{
		#region メンバ変数

		// アプリケーション情報
		private DataCenter m_DataCenter;						// アプリケーション情報

		private StationSetup m_StationSetup;                 // 器械点データセットアップ情報

		private BasicMeasureForm m_BasicMeasureForm;			// 基本観測画面

		private BaseFormPageManage m_PageParent;				// 前に起動した画面
		private BaseFormPageManage m_PageRecNext;				// 記録後に表示する画面

		/// <summary>
		/// Starts as UniquePointName, and Clear restores it to that value.
		/// </summary>
		private BaseInputCoordinateForm.PointNameStatus m_PointNameStatus = BaseInputCoordinateForm.PointNameStatus.UniquePointName;

		/// <summary>
		/// Created up front so Clear can call Empty on it; the public setter can replace it.
		/// </summary>
		private TSRawData m_TSRawData = new TSRawData();     // 変換計算用に使用する観測値
		private string m_InstName = string.Empty;

		private Distance m_InstHeight = (Distance)0.0;

		private PTData m_PointNameData = new PTData();		// 点名画面の入力情報
		#endregion

		#region プロパティ

		/// <summary>アプリケーション情報クラスのインスタンス</summary>
		public DataCenter DataCenter
		{
			get { return m_DataCenter; }
			set { m_DataCenter = value; }
		}

		/// <summary>観測ページ情報を取得・設定します。</summary>
		public StationSetup StationSetup
		{
			get { return m_StationSetup; }
			set { m_StationSetup = value; }
		}

		/// <summary>基本観測画面情報を取得・設定します。</summary>
		public BasicMeasureForm BasicMeasureForm
		{
			get { return m_BasicMeasureForm; }
			set { m_BasicMeasureForm = value; }
		}

		/// <summary>前に起動した画面情報を取得・設定します。</summary>
		public BaseFormPageManage PageParent
		{
			get { return m_PageParent; }
			set { m_PageParent = value; }
		}

		/// <summary>記録後に表示する画面情報を取得・設定します。</summary>
		public BaseFormPageManage PageRecNext
		{
			get { return m_PageRecNext; }
			set { m_PageRecNext = value; }
		}

		// 点名画面の状態遷移
		public BaseInputCoordinateForm.PointNameStatus PointNameStatus
		{
			get { return m_PointNameStatus; }
			set { m_PointNameStatus = value; }
		}

		public TSRawData TSRawData
		{
			get { return m_TSRawData; }
			set { m_TSRawData = value; }
		}

		public string InstName
		{
			get { return m_InstName; }
			set { m_InstName = value; }
		}

		public Distance InstHeight
		{
			get { return m_InstHeight; }
			set { m_InstHeight = value; }
		}

		public PTData PointNameData
		{
			get { return m_PointNameData; }
		}
		#endregion

		#region コンストラクタ
		public BaseData()
		{ }

		public BaseMeasureForm MsrFormInstance { get; set; }		// このフォームインスタンスが参照される前にセットされる

		#endregion

		/// <summary>このクラスが持つデータをクリアします。</summary>
		public void Clear()
		{
			// 観測データ
			this.PointNameStatus = BaseInputCoordinateForm.PointNameStatus.UniquePointName;
			// Clear resets only the point-name status and the observation; the references,
			// InstName, InstHeight and PointNameData keep their values.
			this.TSRawData.Empty();
		}

		/// <summary>
		/// Input from the point-name screen. A new instance has PointType 32, but Clear sets it to
		/// 0, so a cleared instance is not the same as a fresh one.
		/// </summary>
		public class PTData
		{
			private string m_PointName = string.Empty;
			private int m_PointType = 32;
			private string m_Code = string.Empty;
			private string m_Note = string.Empty;

			public PTData()
			{ }

			public PTData(string pointName)
			{
				this.PointName = pointName;
			}

			/// <summary>
			/// Copies field by field through Copy, so a null argument throws when its members are
			/// read.
			/// </summary>
			public PTData(PTData data)
			{
				this.Copy(data);
			}

			/// <summary>
			/// このクラスが持つデータをクリアします。
			/// </summary>
			public void Clear()
			{
				this.PointName = string.Empty;
				this.PointType = 0;
				this.Note = string.Empty;
				this.Code = string.Empty;
			}

			/// <summary>
			/// データをコピーします。
			/// </summary>
			/// <param name="input">コピー元クラス</param>
			public void Copy(PTData input)
			{
				PointName = input.PointName;
				PointType = input.PointType;
				Code = input.Code;
				Note = input.Note;
			}

			/// <summary>
			/// フォームから入力コントロールの値を取得して、このクラスに設定を行います。
			/// </summary>
			/// <param name="comboBox_Name">点名入力用コンボボックス</param>
			/// <param name="comboBox_Code">既知点区分入力用コンボボックス</param>
			/// <param name="comboBox_Note">備考入力用コンボボックス</param>
			/// <param name="pointType">点種(自由点・既知点)</param>
			public void SetData(BaseComboBox comboBox_Name, BaseComboBox comboBox_Code, BaseComboBox comboBox_Note, int pointType)
			{
				// A null combo box leaves its field unchanged; pointType is always assigned.
				if (!ReferenceEquals(comboBox_Name, null))
				{
					this.PointName = comboBox_Name.Text;
				}

				if (!ReferenceEquals(comboBox_Code, null))
				{
					this.Code = comboBox_Code.Text;
				}

				if (!ReferenceEquals(comboBox_Note, null))
				{
					this.Note = comboBox_Note.Text;
				}

				this.PointType = pointType;
			}

			public string PointName
			{
				get { return m_PointName; }
				set { m_PointName = value; }
			}

			/// <summary>
			/// 点種（自由点・既知点）を取得／設定します。
			/// </summary>
			public int PointType
			{
				get { return m_PointType; }
				set { m_PointType = value; }
			}

			/// <summary>
			/// 属性を取得／設定します。
			/// </summary>
			public string Code
			{
				get { return m_Code; }
				set { m_Code = value; }
			}

			/// <summary>
			/// 備考を取得／設定します。
			/// </summary>
			public string Note
			{
				get { return m_Note; }
				set { m_Note = value; }
			}
		}
	}

	/// <summary>
	/// SurveyBaseForm 画面間でデータ受け渡しを行うためのクラス
	/// </summary>
	public class SurveyBasicData : BaseData
	{
		#region 定義
		/// <summary>
		/// 記録種類
		/// </summary>
		internal enum RecordType
		{
			/// <summary>
			/// 通常計測
			/// </summary>
			Normal,

			/// <summary>
			/// オフセット
			/// </summary>
			Offset,

			/// <summary>
			/// 多角測量
			/// </summary>
			MultiAngle,

			/// <summary>
			/// Ｆ１／Ｆ２計測
			/// </summary>
			F1F2,

			/// <summary>
			/// クイックコード入力
			/// </summary>
			QuickCode,
		}
		#endregion

		#region メンバ変数
		private SurveyOffsetData m_OffsetData;		// オフセットデータ
		private MultiangleData m_MultiData;		// 多角測量データ
		/// <summary>
		/// Defaults to Normal until a screen sets another record type.
		/// </summary>
		private RecordType m_DataType = RecordType.Normal;		// データ記録種類
		private bool m_BlockSetPointName = false;

		private string m_PointNameNextDefault = string.Empty;
		#endregion

		#region プロパティ
		internal SurveyOffsetData OffsetData
		{
			get { return m_OffsetData; }
			set { m_OffsetData = value; }
		}

		internal MultiangleData MultiAngleData
		{
			get { return m_MultiData; }
			set { m_MultiData = value; }
		}

		/// <summary>
		/// 記録種類
		/// </summary>
		internal RecordType DataType
		{
			get { return m_DataType; }
			set { m_DataType = value; }
		}

		public bool BlockSetPointName
		{
			get { return m_BlockSetPointName; }
			set { m_BlockSetPointName = value; }
		}

		/// <summary>
		/// 点名入力デフォルト
		/// </summary>
		public string PointNameNextDefault
		{
			get { return m_PointNameNextDefault; }
			set { m_PointNameNextDefault = value; }
		}
		#endregion

		#region コンストラクタ
		/// <summary>
		/// SurveyBaseForm 画面間でデータ受け渡しを行うためのクラス
		/// </summary>
		public SurveyBasicData(DataCenter instance, StationSetup stationsetup)
		{
			// The data center and station setup come from the caller; all other state starts at
			// its field defaults.
			this.DataCenter = instance;
			this.StationSetup = stationsetup;
		}

		#endregion

		#region イベントハンドラ

		public void CoordDataForm_Record_Click(object sender, EventArgs e)
		{
			// The increment call goes through MsrFormInstance while the guard tests
			// BasicMeasureForm, so MsrFormInstance must be set whenever BasicMeasureForm is
			// non-null.
			string point = this.PointNameData.PointName;
			if (this.BasicMeasureForm != null)
			{
				MsrFormInstance.SetPointNameIncrement(point, e);
			}

			this.Clear();
		}


		/// <summary>
		/// Hides BaseData.Clear with new rather than overriding it, so a call through a BaseData
		/// reference runs only the base reset.
		/// </summary>
		public new void Clear()
        {
            base.Clear();

            if (this.OffsetData != null)
            {
                this.OffsetData.Clear();
            }

            if (this.MultiAngleData != null)
            {
                this.MultiAngleData.Clear();
            }
        }

        #endregion
    }
}
