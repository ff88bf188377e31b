/*
 * Wraps the database records for form-control measurement points and point groups in objects the
 * rest of the app uses. FormControlMeasurePoint passes most properties straight through to a
 * DbFormControlMeasurePnt. It keeps the section type, the survey coordinate and the
 * control-section cumulative distance in its own fields, outside that record.
 * FormControlMeasureInfomation passes its properties through to a DbFormControlMeasurePnts. It
 * turns the record's classification string into the section enum, and back, through RecordControl.
 */
using System;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
	/// <summary>形状管理測定点</summary>
	public class FormControlMeasurePoint
	{
		/// <summary>
		/// Record behind the record-backed properties; the two-argument and three-argument
		/// constructors keep the caller's instance, so writes through this wrapper reach that same
		/// object.
		/// </summary>
		private DbFormControlMeasurePnt m_MeasurePoint;
		/// <summary>
		/// Not passed to any constructor in the two-argument form, so it stays at the enum default
		/// Controled (0) there.
		/// </summary>
		private FormControlMeasurePoint.MeasureSectionType m_SectionType;
		private SurveyCoordinate m_SurveyCoordinate;
		/// <summary>
		/// Starts as Distance.DataEmpty, and only the copy constructor, Copy and the property
		/// setter change it.
		/// </summary>
		private Distance m_ControlSectCumulative = Distance.DataEmpty;

		/// <summary>コンストラクタ</summary>
		public FormControlMeasurePoint()
		{
			m_MeasurePoint = new DbFormControlMeasurePnt();
			// Creating both objects here lets the record-backed properties and TimeStamp work on a
			// point built with no arguments.
			m_SurveyCoordinate = new SurveyCoordinate();
		}

		/// <summary>コンストラクタ</summary>
		/// <param name="measurePoint">DBMgrクラスオブジェクト</param>
		/// <param name="coord">座標</param>
		public FormControlMeasurePoint(DbFormControlMeasurePnt measurePoint, SurveyCoordinate coord)
		{
			m_MeasurePoint = measurePoint;
			m_SurveyCoordinate = coord;
		}

		/// <summary>コンストラクタ</summary>
		/// <param name="measurePoint">DBMgrクラスオブジェクト</param>
		/// <param name="coord">座標</param>
		/// <param name="sectionType">測定区分</param>
		public FormControlMeasurePoint(DbFormControlMeasurePnt measurePoint, SurveyCoordinate coord, FormControlMeasurePoint.MeasureSectionType sectionType)
		{
			m_MeasurePoint = measurePoint;
			m_SurveyCoordinate = coord;
			this.Type = sectionType;
		}

		/// <summary>コンストラクタ</summary>
		/// <param name="recordPoints">データベースオブジェクト</param>
		public FormControlMeasurePoint(FormControlMeasurePoint recordPoints)
		{
			// The copy builds a new record from the source's record, and a new coordinate from the
			// source's coordinate, so the two points do not share those instances.
			m_MeasurePoint = new DbFormControlMeasurePnt(recordPoints.m_MeasurePoint);
			this.Type = recordPoints.Type;
			this.ControlSectCumulative = recordPoints.ControlSectCumulative;
			this.SurveyCoordinate = new SurveyCoordinate(recordPoints.SurveyCoordinate);
		}

		/// <summary>このクラスで使用するＤＢ－Ｍ</summary>
		public DbFormControlMeasurePnt DbFormControlMeasurePnt => m_MeasurePoint;

		/// <summary>測定区分</summary>
		public FormControlMeasurePoint.MeasureSectionType Type
		{
			get => m_SectionType;
			set => m_SectionType = value;
		}

		/// <summary>注記</summary>
		public string Note
		{
			get => m_MeasurePoint.Note;
			set => m_MeasurePoint.Note = value;
		}

		/// <summary>測定座標系における座標</summary>
		public SurveyCoordinate SurveyCoordinate
		{
			// RoundSurveyCoordinateHeight returns its argument unchanged, so the getter hands back
			// the stored coordinate instance itself, and changing it changes this point.
			get => RoundSurveyCoordinateHeight(m_SurveyCoordinate);
			set => m_SurveyCoordinate = value;
		}

		/// <summary>測定座標系における座標</summary>
		internal SurveyCoordinate SurveyCoordinateEx => m_SurveyCoordinate;

		/// <summary>ユーザーコード(ポイント名)</summary>
		public string TargetPointCode
		{
			get => m_MeasurePoint.UserCode;
			set {
				// Only the empty string is rejected with ArgumentException; null is not checked
				// and passes through to the record.
				if (value == string.Empty)
					throw new ArgumentException();
				m_MeasurePoint.UserCode = value;
			}

		}

        public int? TargetPointID {
            get => m_MeasurePoint.TargetPointID;
            internal set { m_MeasurePoint.TargetPointID = value; }
        }

        /// <summary>管理基準線からの偏距</summary>
        public Distance CLLength
		{
			get => m_MeasurePoint.CLOffset;
			set {
				// Distance.DataEmpty is refused, so an offset that has been set always holds a
				// real value.
				if (value == Distance.DataEmpty)
					throw new ArgumentException();
				m_MeasurePoint.CLOffset = value;
			}
		}

		/// <summary>測定区間の起算から管理基準線上の距離</summary>
		public Distance ControlSectCumulative
		{
			get => m_ControlSectCumulative;
			set => m_ControlSectCumulative = value;
		}

		/// <summary>管理基準線上の測定点の距離標</summary>
		public Distance MeasureCumulative
		{
			get => m_MeasurePoint.CumulativeDist;
			set => m_MeasurePoint.CumulativeDist = value;
		}
		/// <summary>観測時間</summary>
		public DateTime TimeStamp
		{
			// Goes through the SurveyCoordinate getter, which returns the stored object, so
			// setting this changes the timestamp on this point's own coordinate.
			get => this.SurveyCoordinate.TimeStamp;
			set => this.SurveyCoordinate.TimeStamp = value;
		}
		/// <summary> 出来形帳票番号 </summary>
		public int TemplateID
		{
			get => m_MeasurePoint.TemplateID;
			set => m_MeasurePoint.TemplateID = value;
		}

		/// <summary>コピー</summary>
		public void Copy(FormControlMeasurePoint pt)
		{
			// The steps run in order and stop at the first throw: CLLength throws first if pt's
			// offset is DataEmpty, and TargetPointCode throws last if pt's code is empty, after
			// every other value has already been assigned. TemplateID and TargetPointID are not
			// copied.
			CLLength = pt.CLLength;
			ControlSectCumulative = pt.ControlSectCumulative;
			MeasureCumulative = pt.MeasureCumulative;
			Type = pt.Type;
			Note = pt.Note;
			SurveyCoordinate = new SurveyCoordinate(pt.SurveyCoordinate);
			TargetPointCode = pt.TargetPointCode;
		}

		/// <summary>計測値の座標を返す</summary>
		/// <param name="input">入力座標値</param>
		/// <returns>入力座標値</returns>
		public static SurveyCoordinate RoundSurveyCoordinateHeight(SurveyCoordinate input)
		{
			// Returns the same instance it was given, with no rounding applied.
			return input;
		}

		/// <summary>測定区分</summary>
		public enum MeasureSectionType
		{
			/// <summary>出来形管理</summary>
			Controled = 0,
			/// <summary>品質管理</summary>
			QualityInspection = 1,
			/// <summary>監督状況写真</summary>
			BySupervisor = 2,
			/// <summary>出来高確認</summary>
			ByInspector = 3,
		
			ExtraFormControl = 4,

			/// <summary>
			/// The members after Any have no explicit numbers and count up from here: Progress is
			/// 6, ControlCheck 7, and so on. Inserting or moving a member shifts every value after
			/// it.
			/// </summary>
			Any	= 5,

			/// <summary>出来形計測点の再計測</summary>
			Progress,
			/// <summary>出来形管理点の確認計測</summary>
			ControlCheck,
			/// <summary>作業者設定点</summary>
			WorkerSettingPoint,
			/// <summary>主要地方道・路体</summary>
			PavementR,
			/// <summary>主要地方道・路床</summary>
			PavementC,
			/// <summary>主要地方道・裏法</summary>
			PavementAlpha,
			/// <summary>断面計算（確認計測）</summary>
			Check,
			/// <summary>測設</summary>
			Survey,
			/// <summary>出来形測設</summary>
			FormSurvey,
			/// <summary>開口測設</summary>
			OpenSurvey,
			/// <summary>標識測設</summary>
			SignSurvey,
			/// <summary>測設記録</summary>
			SurveyRecord,
			/// <summary>断面の最初の点</summary>
			FirstPoint,
		}
	}

	/// <summary>
	/// 形状管理測定情報（測定/集計データ） 
	/// </summary>
	public class FormControlMeasureInfomation
	{
		/// <summary>
		/// Group record that every property of this class reads and writes.
		/// </summary>
		private DbFormControlMeasurePnts m_formMeasurePnts;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FormControlMeasureInfomation()
		{
			m_formMeasurePnts = new DbFormControlMeasurePnts();
		}

		/// <summary>
		/// 内部コンストラクタ
		/// </summary>
		/// <param name="formControlMeasurePnts">DBMgrクラスオブジェクト</param>
		internal FormControlMeasureInfomation(DbFormControlMeasurePnts formControlMeasurePnts)
		{
			m_formMeasurePnts = formControlMeasurePnts;
		}

		/// <summary>
		/// 測定区分
		/// </summary>
		public FormControlMeasurePoint.MeasureSectionType SectionType
		{
			// The string is converted on each read, so a string written through Classification
			// shows up here as whatever RecordControl maps it to.
			get => RecordControl.ConvertToMeasureSectionType(m_formMeasurePnts.Classification);
			internal set => m_formMeasurePnts.Classification = RecordControl.ConvertToClassification(value);
		}

		/// <summary>
		/// 測定点群ID
		/// </summary>
		public int FCMsrPntsID => m_formMeasurePnts.FCMsrPntsID;

		/// <summary>
		/// 納品対象物であるか否か
		/// </summary>
		public bool Deliverable
		{
			get
			{
				string clsStr = m_formMeasurePnts.Classification;
				// The result is true only for these six exact, case-sensitive strings. For
				// example, "bySupervisor" matches but "BySupervisor" does not. A null
				// classification gives false.
				return	clsStr == "FormControl" ||
						clsStr == "QualityInspection" ||
						clsStr == "bySupervisor" ||
						clsStr == "byInspector" ||
						clsStr == "ExtraFormControl" ||
						clsStr == "Any";
			}
		}

		/// <summary>
		/// Internal only; XMeasureControl-style callers in this assembly set it from the current
		/// horizontal alignment.
		/// </summary>
		internal int AlignmentID
		{
			get => m_formMeasurePnts.AlignmentID;
			set => m_formMeasurePnts.AlignmentID = value;
		}

		/// <summary>
		/// 記録用区分
		/// </summary>
		public string Classification
		{
			get => m_formMeasurePnts.Classification;
			// Writes the raw string with no check or conversion, unlike the internal SectionType
			// setter, which always goes through RecordControl.
			set => m_formMeasurePnts.Classification = value;
		}

		/// <summary>
		/// 工事名
		/// </summary>
		public string WorkName
		{
			get => m_formMeasurePnts.WorkName;
			set => m_formMeasurePnts.WorkName = value;
		}

		/// <summary>
		/// 観測者
		/// </summary>
		public string Observer
		{
			get => m_formMeasurePnts.Observer;
			set => m_formMeasurePnts.Observer = value;
		}

		/// <summary>
		/// 注記
		/// </summary>
		public string Note
		{
			get => m_formMeasurePnts.Note;
			set => m_formMeasurePnts.Note = value;
		}

	}

}
