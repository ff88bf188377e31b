/*
 * Computes plan, as-built measurement and position-check values for a target point and a reference
 * point on one cross-section, then fills a three-column list view with those values, their
 * differences and a wording for the sign of each difference. CalcFormCtrl stores raw values in
 * fields: heights, horizontal, slope and vertical distances, offsets from the centre line,
 * cumulative distance, height against the section centre and section-line geometry. The Diff
 * properties recompute measured minus plan (or minus record) each time they are read. The AddList
 * family picks a row layout from the section type and survey type, and the CheckData helpers tint
 * the row added last light blue or pink against limits from FormCtrlPrmIO. A static data center is
 * set by most entry points that take a RecordModuleData and is read when choosing left/right
 * wording, so values must be calculated before a list is built.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.FormControl;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 規格管理 測定結果画面共通
	/// </summary>
	public class FormControlView
	{
		#region Members

		/// <summary>
		/// BaseDataCenterオブジェクト
		/// </summary>
		private static BaseDataCenter m_DataCenter = null;
		/// <summary>
		/// 規格画面Ini読み書きクラス.
		/// </summary>
		private FormCtrlPrmIO m_FormCtrlPrmIO = new FormCtrlPrmIO();

		/// <summary>
		/// 計画対象点コード
		/// </summary>
		private string m_Code = string.Empty;

		/// <summary>
		/// 計画参照点コード
		/// </summary>
		private string m_CodeRef = string.Empty;

		/// <summary>
		/// 計画対象点.
		/// </summary>
		private Distance m_HeightPlan = Distance.DataEmpty;
		/// <summary>
		/// 出来形測定.
		/// </summary>
		private Distance m_HeightMeasure = Distance.DataEmpty;
		/// <summary>
		/// 位置確認.
		/// </summary>
		private Distance m_HeightRecord = Distance.DataEmpty;

		/// <summary>
		/// 計画参照点.
		/// </summary>
		private Distance m_HeightPlanRef = Distance.DataEmpty;
		/// <summary>
		/// 出来形測定.
		/// </summary>
		private Distance m_HeightMeasureRef = Distance.DataEmpty;
		/// <summary>
		/// 位置確認.
		/// </summary>
		private Distance m_HeightRecordRef = Distance.DataEmpty;

		/// <summary>
		/// 計画.
		/// </summary>
		private Distance m_WidthPlan = Distance.DataEmpty;
		/// <summary>
		/// 出来形測定.
		/// </summary>
		private Distance m_WidthMeasure = Distance.DataEmpty;
		/// <summary>
		/// 位置確認.
		/// </summary>
		private Distance m_WidthRecord = Distance.DataEmpty;

		/// <summary>
		/// 計画.
		/// </summary>
		private Distance m_LengthPlan = Distance.DataEmpty;
		/// <summary>
		/// 出来形測定.
		/// </summary>
		private Distance m_LengthMeasure = Distance.DataEmpty;
		/// <summary>
		/// 位置確認.
		/// </summary>
		private Distance m_LengthRecord = Distance.DataEmpty;

		/// <summary>
		/// 計画.
		/// </summary>
		private Distance m_ThicknessPlan = Distance.DataEmpty;
		/// <summary>
		/// 出来形測定.
		/// </summary>
		private Distance m_ThicknessMeasure = Distance.DataEmpty;
		/// <summary>
		/// 位置確認.
		/// </summary>
		private Distance m_ThicknessRecord = Distance.DataEmpty;
		/// <summary>
		/// 厚さ方向の差.
		/// </summary>
		private Distance m_ThicknessDiffHDPlan;
		/// <summary>
		/// 厚さ方向の差.
		/// </summary>
		private Distance m_ThicknessDiffHDRecord;

		/// <summary>
		/// 計画.
		/// </summary>
		private Distance m_DepthPlan = Distance.DataEmpty;
		/// <summary>
		/// 出来形測定.
		/// </summary>
		private Distance m_DepthMeasure = Distance.DataEmpty;
		/// <summary>
		/// 位置確認.
		/// </summary>
		private Distance m_DepthRecord = Distance.DataEmpty;

		/// <summary>
		/// 計画.
		/// </summary>
		private Distance m_XSectAreaPlan = Distance.DataEmpty;
		/// <summary>
		/// 出来形測定.
		/// </summary>
		private Distance m_XSectAreaMeasure = Distance.DataEmpty;
		/// <summary>
		/// 位置確認.
		/// </summary>
		private Distance m_XSectAreaRecord = Distance.DataEmpty;

		/// <summary>
		/// 計画対象点：計画.
		/// </summary>
		private Distance m_CLLengthPlan = Distance.DataEmpty;
		/// <summary>
		/// 出来形測定.
		/// </summary>
		private Distance m_CLLengthMeasure = Distance.DataEmpty;
		/// <summary>
		/// 位置確認.
		/// </summary>
		private Distance m_CLLengthRecord = Distance.DataEmpty;
		/// <summary>
		/// 出来形検測.
		/// </summary>
		private Distance m_CLLengthInspect = Distance.DataEmpty;

		/// <summary>
		/// 計画参照点：計画.
		/// </summary>
		private Distance m_CLLengthPlanRef = Distance.DataEmpty;
		/// <summary>
		/// 出来形測定.
		/// </summary>
		private Distance m_CLLengthMeasureRef = Distance.DataEmpty;
		/// <summary>
		/// 位置確認.
		/// </summary>
		private Distance m_CLLengthRecordRef = Distance.DataEmpty;
		/// <summary>
		/// 出来形検測.
		/// </summary>
		private Distance m_CLLengthInspectRef = Distance.DataEmpty;

		/// <summary>
		/// 計画対象点：計画.
		/// </summary>
		private Distance m_CumulativeDistPlan = Distance.DataEmpty;
		/// <summary>
		/// 出来形測定.
		/// </summary>
		private Distance m_CumulativeDistMeasure = Distance.DataEmpty;
		/// <summary>
		/// 位置確認.
		/// </summary>
		private Distance m_CumulativeDistRecord = Distance.DataEmpty;
		/// <summary>
		/// 出来形検測.
		/// </summary>
		private Distance m_CumulativeDistInspect = Distance.DataEmpty;

		/// <summary>
		/// 計画参照点：計画.
		/// </summary>
		private Distance m_CumulativeDistPlanRef = Distance.DataEmpty;
		/// <summary>
		/// 出来形測定.
		/// </summary>
		private Distance m_CumulativeDistMeasureRef = Distance.DataEmpty;
		/// <summary>
		/// 位置確認.
		/// </summary>
		private Distance m_CumulativeDistRecordRef = Distance.DataEmpty;
		/// <summary>
		/// 出来形検測.
		/// </summary>
		private Distance m_CumulativeDistInspectRef = Distance.DataEmpty;

		/// <summary>
		/// 計画対象点：計画.
		/// </summary>
		private Distance m_CLDiffHeightPlan = Distance.DataEmpty;
		/// <summary>
		/// 出来形測定.
		/// </summary>
		private Distance m_CLDiffHeightMeasure = Distance.DataEmpty;
		/// <summary>
		/// 位置確認.
		/// </summary>
		private Distance m_CLDiffHeightRecord = Distance.DataEmpty;
		/// <summary>
		/// 出来形検測.
		/// </summary>
		private Distance m_CLDiffHeightInspect = Distance.DataEmpty;

		/// <summary>
		/// 計画参照点：計画.
		/// </summary>
		private Distance m_CLDiffHeightPlanRef = Distance.DataEmpty;
		/// <summary>
		/// 出来形測定.
		/// </summary>
		private Distance m_CLDiffHeightMeasureRef = Distance.DataEmpty;
		/// <summary>
		/// 位置確認.
		/// </summary>
		private Distance m_CLDiffHeightRecordRef = Distance.DataEmpty;
		/// <summary>
		/// 出来形検測.
		/// </summary>
		private Distance m_CLDiffHeightInspectRef = Distance.DataEmpty;

		/// <summary>
		/// 法線線分情報-計画対象点.
		/// </summary>
		private XSectionLineInfo m_XSectionLineInfoPlan;
		/// <summary>
		/// 法線線分情報-計画参照点.
		/// </summary>
		private XSectionLineInfo m_XSectionLineInfoMeasure;

		#endregion

		#region Build

		/// <summary>
		/// コンストラクタ.
		/// </summary>
		public FormControlView()
		{
			// Limits are loaded here, so the first list build already has the tolerance values
			// that CheckData compares against.
			Read();
		}
		/// <summary>
		/// 規格値Ini情報を再取得して、メンバにセット
		/// </summary>
		public void Read()
		{
			// Reloads the tolerance limits into the instance that most list methods read. Call
			// this again after the settings change, or the old limits stay in use. The
			// thickness-direction check reads its own fresh copy instead.
			m_FormCtrlPrmIO.Read();
		}

		#endregion

		#region Property

		/// <summary>
		/// 計画対象点コード.
		/// </summary>
		public string Code
		{
			// Write-only. CalcFormCtrl, CalcCLDiffHeightPlan and AddList_UserComposedPnt overwrite
			// this field, so a value set here lasts only until one of them runs. It is printed in
			// the header rows of the list blocks.
			set { m_Code = value; }
		}

		#region  - 高さ -

		/// <summary>
		/// 高さ.
		/// </summary>
		public Distance HeightPlan
		{
			// Plan height is the design point's Z as stored by CalcFormCtrl, SetPointHeight,
			// CalcFormUserHeight or SetViewData. It stays DataEmpty until one of them runs.
			get { return m_HeightPlan; }
		}
		/// <summary>
		/// 高さ.
		/// </summary>
		public Distance HeightMeasure
		{
			// Measured Z of the target point, already rounded by CoordRoundZ when CalcFormCtrl
			// stored it.
			get { return m_HeightMeasure; }
		}
		/// <summary>
		/// 高さ.
		/// </summary>
		public Distance HeightRecord
		{
			// Z of the position-check coordinate, used by the inspection layouts and by
			// AddList_Detail.
			get { return m_HeightRecord; }
		}

		/// <summary>
		/// 高さ.
		/// </summary>
		public Distance HeightPlanRef
		{
			// Reference-point plan height, filled only by CalcFormCtrl.
			get { return m_HeightPlanRef; }
		}
		/// <summary>
		/// 高さ.
		/// </summary>
		public Distance HeightMeasureRef
		{
			get { return m_HeightMeasureRef; }
		}
		/// <summary>
		/// 高さ.
		/// </summary>
		public Distance HeightRecordRef
		{
			get { return m_HeightRecordRef; }
		}

		/// <summary>
		/// 差：計画.
		/// </summary>
		public Distance HeightDiffPlan
		{
			// Measured minus plan, so a positive value means the measured point is higher.
			// Example: measure 10.523, plan 10.500 gives +0.023. The list shows 0.023 with the
			// high wording, and the signed value is what gets tested against the limits.
			get { return RoundCalc.Subtract(HeightMeasure, HeightPlan); }
		}
		/// <summary>
		/// 差：位置確認.
		/// </summary>
		public Distance HeightDiffRecord
		{
			// Measured minus record, compared the same way as the plan difference. Only the
			// inspection layouts show it.
			get { return RoundCalc.Subtract(HeightMeasure, HeightRecord); }
		}
		/// <summary>
		/// 差：計画.
		/// </summary>
		public string HeightDiffPlanStr
		{
			// Wording only. The magnitude goes in the value column, and this string is empty when
			// the difference is zero or empty.
			get { return GetHeightDiffStr(HeightDiffPlan); }
		}
		/// <summary>
		/// 差：位置確認.
		/// </summary>
		public string HeightDiffRecordStr
		{
			get { return GetHeightDiffStr(HeightDiffRecord); }
		}

		/// <summary>
		/// 差：計画.
		/// </summary>
		public Distance HeightDiffPlanRef
		{
			// Reference-point counterpart of HeightDiffPlan, built from the Ref fields.
			get { return RoundCalc.Subtract(HeightMeasureRef, HeightPlanRef); }
		}
		/// <summary>
		/// 差：位置確認.
		/// </summary>
		public Distance HeightDiffRecordRef
		{
			// Reference measured height minus reference record height.
			get { return RoundCalc.Subtract(HeightMeasureRef, HeightRecordRef); }
		}
		/// <summary>
		/// 差：計画.
		/// </summary>
		public string HeightDiffPlanRefStr
		{
			get { return GetHeightDiffStr(HeightDiffPlanRef); }
		}
		/// <summary>
		/// 差：位置確認.
		/// </summary>
		public string HeightDiffRecordRefStr
		{
			get { return GetHeightDiffStr(HeightDiffRecordRef); }
		}

		#endregion

		#region  - 幅員 -

		/// <summary>
		/// 幅員.
		/// </summary>
		public Distance WidthPlan
		{
			// Plan width is the horizontal distance between the planned target and reference
			// points. It is DataEmpty when either point lacks N or E.
			get { return m_WidthPlan; }
		}
		/// <summary>
		/// 幅員.
		/// </summary>
		public Distance WidthMeasure
		{
			get { return m_WidthMeasure; }
		}
		/// <summary>
		/// 幅員.
		/// </summary>
		public Distance WidthRecord
		{
			get { return m_WidthRecord; }
		}

		/// <summary>
		/// 差：計画.
		/// </summary>
		public Distance WidthDiffPlan
		{
			// Measured width minus plan width. Positive means wider, and the wording comes from
			// GetWidthDiffStr.
			get { return RoundCalc.Subtract(WidthMeasure, WidthPlan); }
		}
		/// <summary>
		/// 差：位置確認.
		/// </summary>
		public Distance WidthDiffRecord
		{
			// Measured width minus the width between the two position-check coordinates.
			get { return RoundCalc.Subtract(WidthMeasure, WidthRecord); }
		}
		/// <summary>
		/// 差：計画.
		/// </summary>
		public string WidthDiffPlanStr
		{
			get { return GetWidthDiffStr(WidthDiffPlan); }
		}
		/// <summary>
		/// 差：位置確認.
		/// </summary>
		public string WidthDiffRecordStr
		{
			get { return GetWidthDiffStr(WidthDiffRecord); }
		}

		#endregion

		#region  - 勾配長 -

		/// <summary>
		/// 勾配長.
		/// </summary>
		public Distance LengthPlan
		{
			// Slope length is the three-dimensional distance between the two points, so Z must
			// also be present or it is DataEmpty.
			get { return m_LengthPlan; }
		}
		/// <summary>
		/// 勾配長.
		/// </summary>
		public Distance LengthMeasure
		{
			get { return m_LengthMeasure; }
		}
		/// <summary>
		/// 勾配長.
		/// </summary>
		public Distance LengthRecord
		{
			get { return m_LengthRecord; }
		}

		/// <summary>
		/// 差：計画.
		/// </summary>
		public Distance LengthDiffPlan
		{
			// Measured slope length minus plan. The colour for this block comes from
			// RecordModuleData.CheckLengthDiff, not from this value directly.
			get { return RoundCalc.Subtract(LengthMeasure, LengthPlan); }
		}
		/// <summary>
		/// 差：位置確認.
		/// </summary>
		public Distance LengthDiffRecord
		{
			get { return RoundCalc.Subtract(LengthMeasure, LengthRecord); }
		}
		/// <summary>
		/// 差：計画.
		/// </summary>
		public string LengthDiffPlanStr
		{
			get { return GetLengthDiffStr(LengthDiffPlan); }
		}
		/// <summary>
		/// 差：位置確認.
		/// </summary>
		public string LengthDiffRecordStr
		{
			get { return GetLengthDiffStr(LengthDiffRecord); }
		}

		#endregion

		#region  - 厚さ -

		/// <summary>
		/// 計画.
		/// </summary>
		public Distance ThicknessPlan
		{
			// Thickness is the vertical distance taken from the reference point to the target
			// point, so it can carry a sign. Displays and differences use its magnitude.
			get { return m_ThicknessPlan; }
		}
		/// <summary>
		/// 出来形測定.
		/// </summary>
		public Distance ThicknessMeasure
		{
			// Measured thickness from the reference work coordinate to the target work coordinate.
			get { return m_ThicknessMeasure; }
		}
		/// <summary>
		/// 位置確認.
		/// </summary>
		public Distance ThicknessRecord
		{
			get { return m_ThicknessRecord; }
		}
		/// <summary>
		/// 厚さ出力フラグ.
		/// </summary>
		public bool IsIncludeThickness { get; set; }

		/// <summary>
		/// 差：計画.
		/// </summary>
		public Distance ThicknessDiffPlan
		{
			// Compares magnitudes only, so the direction of the vertical distance does not matter.
			// Example: plan -0.20 and measure -0.23 give 0.23 - 0.20 = +0.03, which reads as
			// thicker.
			get { return RoundCalc.Subtract(Abs(ThicknessMeasure), Abs(ThicknessPlan)); }
		}
		/// <summary>
		/// 差：位置確認.
		/// </summary>
		public Distance ThicknessDiffRecord
		{
			// Magnitude of the measured thickness minus magnitude of the record thickness.
			get { return RoundCalc.Subtract(Abs(ThicknessMeasure), Abs(ThicknessRecord)); }
		}
		/// <summary>
		/// 差：計画.
		/// </summary>
		public string ThicknessDiffPlanStr
		{
			get { return GetThicknessDiffStr(ThicknessDiffPlan); }
		}
		/// <summary>
		/// 差：位置確認.
		/// </summary>
		public string ThicknessDiffRecordStr
		{
			get { return GetThicknessDiffStr(ThicknessDiffRecord); }
		}

		/// <summary>
		/// 厚さ方向の差.
		/// </summary>
		public Distance ThicknessDiffHDPlan { get { return m_ThicknessDiffHDPlan; } }
		/// <summary>
		/// 厚さ方向の差.
		/// </summary>
		public Distance ThicknessDiffHDRecord { get { return m_ThicknessDiffHDRecord; } }

		#endregion

		#region  - 深さ -

		/// <summary>
		/// 深さ.
		/// </summary>
		public Distance DepthPlan
		{
			// Depth uses the opposite point order from thickness: target first, then reference.
			// Only the magnitudes are shown and compared.
			get { return m_DepthPlan; }
		}
		/// <summary>
		/// 深さ.
		/// </summary>
		public Distance DepthMeasure
		{
			get { return m_DepthMeasure; }
		}
		/// <summary>
		/// 深さ.
		/// </summary>
		public Distance DepthRecord
		{
			get { return m_DepthRecord; }
		}

		/// <summary>
		/// 差：計画.
		/// </summary>
		public Distance DepthDiffPlan
		{
			// Example: plan depth 1.50 and measured depth 1.46 give -0.04, which takes the shallow
			// wording.
			get { return RoundCalc.Subtract(Abs(DepthMeasure), Abs(DepthPlan)); }
		}
		/// <summary>
		/// 差：位置確認.
		/// </summary>
		public Distance DepthDiffRecord
		{
			// Measured depth magnitude minus record depth magnitude.
			get { return RoundCalc.Subtract(Abs(DepthMeasure), Abs(DepthRecord)); }
		}
		/// <summary>
		/// 差：計画.
		/// </summary>
		public string DepthDiffPlanStr
		{
			get { return GetDepthDiffStr(DepthDiffPlan); }
		}
		/// <summary>
		/// 差：位置確認.
		/// </summary>
		public string DepthDiffRecordStr
		{
			get { return GetDepthDiffStr(DepthDiffRecord); }
		}

		#endregion

		#region  - 横断面積 -

		/// <summary>
		/// 横断面積.
		/// </summary>
		public Distance XSectAreaPlan
		{
			// Unlike the other values, cross-section areas have setters because CalcFormCtrl never
			// assigns them. The caller must set them before an area layout is built.
			get { return m_XSectAreaPlan; }
			set { m_XSectAreaPlan = value; }
		}
		/// <summary>
		/// 横断面積.
		/// </summary>
		public Distance XSectAreaMeasure
		{
			get { return m_XSectAreaMeasure; }
			set { m_XSectAreaMeasure = value; }
		}
		/// <summary>
		/// 横断面積.
		/// </summary>
		public Distance XSectAreaRecord
		{
			get { return m_XSectAreaRecord; }
			set { m_XSectAreaRecord = value; }
		}

		/// <summary>
		/// 差：計画.
		/// </summary>
		public Distance XSectAreaDiffPlan
		{
			// Measured area minus plan area. No CheckData colouring is applied to area rows.
			get { return RoundCalc.Subtract(XSectAreaMeasure, XSectAreaPlan); }
		}
		/// <summary>
		/// 差：位置確認.
		/// </summary>
		public Distance XSectAreaDiffRecord
		{
			get { return RoundCalc.Subtract(XSectAreaMeasure, XSectAreaRecord); }
		}
		/// <summary>
		/// 差：計画.
		/// </summary>
		public string XSectAreaDiffPlanStr
		{
			// Area differences reuse the width wording (wide or narrow) for their sign.
			get { return GetWidthDiffStr(XSectAreaDiffPlan); }
		}
		/// <summary>
		/// 差：位置確認.
		/// </summary>
		public string XSectAreaDiffRecordStr
		{
			get { return GetWidthDiffStr(XSectAreaDiffRecord); }
		}

		#endregion

		#region  - 離れ -

		/// <summary>
		/// 離れ：計画.
		/// </summary>
		public Distance CLLengthPlan
		{
			// Offsets from the centre line. Plan comes from the composed point, and measured or
			// record values come from projecting coordinates onto the section.
			get { return m_CLLengthPlan; }
		}
		/// <summary>
		/// 離れ.
		/// </summary>
		public Distance CLLengthMeasure
		{
			get { return m_CLLengthMeasure; }
		}
		/// <summary>
		/// 離れ.
		/// </summary>
		public Distance CLLengthRecord
		{
			get { return m_CLLengthRecord; }
		}
		/// <summary>
		/// 離れ.
		/// </summary>
		public Distance CLLengthInspect
		{
			get { return m_CLLengthInspect; }
		}

		/// <summary>
		/// 離れ：計画.
		/// </summary>
		public Distance CLLengthPlanRef
		{
			get { return m_CLLengthPlanRef; }
		}
		/// <summary>
		/// 離れ.
		/// </summary>
		public Distance CLLengthMeasureRef
		{
			get { return m_CLLengthMeasureRef; }
		}
		/// <summary>
		/// 離れ.
		/// </summary>
		public Distance CLLengthRecordRef
		{
			get { return m_CLLengthRecordRef; }
		}
		/// <summary>
		/// 離れ.
		/// </summary>
		public Distance CLLengthInspectRef
		{
			get { return m_CLLengthInspectRef; }
		}

		/// <summary>
		/// 差：計画.
		/// </summary>
		public Distance CLLengthDiffPlan
		{
			// Measured offset minus plan offset. Its wording may be mirrored by GetCLLengthDiffStr
			// depending on the job structure type.
			get { return RoundCalc.Subtract(CLLengthMeasure, CLLengthPlan); }
		}
		/// <summary>
		/// 差：位置確認.
		/// </summary>
		public Distance CLLengthDiffRecord
		{
			// Uses the Inspect value, not Measure, against the record. After CalcFormCtrl both
			// come from the same work coordinate, so they are equal at that point.
			get { return RoundCalc.Subtract(CLLengthInspect, CLLengthRecord); }
		}
		/// <summary>
		/// 差：計画.
		/// </summary>
		public string CLLengthDiffPlanStr
		{
			// The sign of the difference picks right or left wording, reversed when
			// IsStructureTypeRiver is true.
			get { return GetCLLengthDiffStr(CLLengthDiffPlan); }
		}
		/// <summary>
		/// 差：位置確認.
		/// </summary>
		public string CLLengthDiffRecordStr
		{
			get { return GetCLLengthDiffStr(CLLengthDiffRecord); }
		}

		/// <summary>
		/// 差：計画.
		/// </summary>
		public Distance CLLengthDiffPlanRef
		{
			// Reference-point measured offset minus reference plan offset.
			get { return RoundCalc.Subtract(CLLengthMeasureRef, CLLengthPlanRef); }
		}
		/// <summary>
		/// 差：位置確認.
		/// </summary>
		public Distance CLLengthDiffRecordRef
		{
			// Reference Inspect offset minus reference record offset.
			get { return RoundCalc.Subtract(CLLengthInspectRef, CLLengthRecordRef); }
		}
		/// <summary>
		/// 差：計画.
		/// </summary>
		public string CLLengthDiffPlanRefStr
		{
			get { return GetCLLengthDiffStr(CLLengthDiffPlanRef); }
		}
		/// <summary>
		/// 差：位置確認.
		/// </summary>
		public string CLLengthDiffRecordRefStr
		{
			get { return GetCLLengthDiffStr(CLLengthDiffRecordRef); }
		}

		#endregion

		#region  - 断面距離 -

		/// <summary>
		/// 断面距離：計画.
		/// </summary>
		public Distance CumulativeDistPlan
		{
			// Plan cumulative distance is the section's own value, so target and reference share
			// it.
			get { return m_CumulativeDistPlan; }
		}
		/// <summary>
		/// 断面距離.
		/// </summary>
		public Distance CumulativeDistMeasure
		{
			get { return m_CumulativeDistMeasure; }
		}
		/// <summary>
		/// 断面距離.
		/// </summary>
		public Distance CumulativeDistRecord
		{
			get { return m_CumulativeDistRecord; }
		}
		/// <summary>
		/// 断面距離.
		/// </summary>
		public Distance CumulativeDistInspect
		{
			get { return m_CumulativeDistInspect; }
		}

		/// <summary>
		/// 断面距離：計画.
		/// </summary>
		public Distance CumulativeDistPlanRef
		{
			get { return m_CumulativeDistPlanRef; }
		}
		/// <summary>
		/// 断面距離.
		/// </summary>
		public Distance CumulativeDistMeasureRef
		{
			get { return m_CumulativeDistMeasureRef; }
		}
		/// <summary>
		/// 断面距離.
		/// </summary>
		public Distance CumulativeDistRecordRef
		{
			get { return m_CumulativeDistRecordRef; }
		}
		/// <summary>
		/// 断面距離.
		/// </summary>
		public Distance CumulativeDistInspectRef
		{
			get { return m_CumulativeDistInspectRef; }
		}

		/// <summary>
		/// 差：計画.
		/// </summary>
		public Distance CumulativeDistDiffPlan
		{
			// Measured cumulative distance minus the section's distance. Positive selects the back
			// wording and negative the front wording.
			get { return RoundCalc.Subtract(CumulativeDistMeasure, CumulativeDistPlan); }
		}
		/// <summary>
		/// 差：位置確認.
		/// </summary>
		public Distance CumulativeDistDiffRecord
		{
			// Inspect cumulative distance minus record cumulative distance.
			get { return RoundCalc.Subtract(CumulativeDistInspect, CumulativeDistRecord); }
		}
		/// <summary>
		/// 差：計画.
		/// </summary>
		public string CumulativeDistDiffPlanStr
		{
			get { return GetCumulativeDistDiffStr(CumulativeDistDiffPlan); }
		}
		/// <summary>
		/// 差：位置確認.
		/// </summary>
		public string CumulativeDistDiffRecordStr
		{
			get { return GetCumulativeDistDiffStr(CumulativeDistDiffRecord); }
		}

		/// <summary>
		/// 差：計画.
		/// </summary>
		public Distance CumulativeDistDiffPlanRef
		{
			// Reference-point counterpart; the plan side is the same section distance as the
			// target's.
			get { return RoundCalc.Subtract(CumulativeDistMeasureRef, CumulativeDistPlanRef); }
		}
		/// <summary>
		/// 差：位置確認.
		/// </summary>
		public Distance CumulativeDistDiffRecordRef
		{
			get { return RoundCalc.Subtract(CumulativeDistInspectRef, CumulativeDistRecordRef); }
		}
		/// <summary>
		/// 差：計画.
		/// </summary>
		public string CumulativeDistDiffPlanRefStr
		{
			get { return GetCumulativeDistDiffStr(CumulativeDistDiffPlanRef); }
		}
		/// <summary>
		/// 差：位置確認.
		/// </summary>
		public string CumulativeDistDiffRecordRefStr
		{
			get { return GetCumulativeDistDiffStr(CumulativeDistDiffRecordRef); }
		}

		#endregion

		#region  - CL差 -

		/// <summary>
		/// CL差：計画.
		/// </summary>
		public Distance CLDiffHeightPlan
		{
			// Height relative to the section centre: point Z minus centre Z, computed by
			// CalcCLDiffHeight.
			get { return m_CLDiffHeightPlan; }
		}
		/// <summary>
		/// CL差.
		/// </summary>
		public Distance CLDiffHeightMeasure
		{
			get { return m_CLDiffHeightMeasure; }
		}
		/// <summary>
		/// CL差.
		/// </summary>
		public Distance CLDiffHeightRecord
		{
			get { return m_CLDiffHeightRecord; }
		}
		/// <summary>
		/// CL差.
		/// </summary>
		public Distance CLDiffHeightInspect
		{
			get { return m_CLDiffHeightInspect; }
		}

		/// <summary>
		/// CL差：計画.
		/// </summary>
		public Distance CLDiffHeightPlanRef
		{
			get { return m_CLDiffHeightPlanRef; }
		}
		/// <summary>
		/// CL差.
		/// </summary>
		public Distance CLDiffHeightMeasureRef
		{
			get { return m_CLDiffHeightMeasureRef; }
		}
		/// <summary>
		/// CL差.
		/// </summary>
		public Distance CLDiffHeightRecordRef
		{
			get { return m_CLDiffHeightRecordRef; }
		}
		/// <summary>
		/// CL差.
		/// </summary>
		public Distance CLDiffHeightInspectRef
		{
			get { return m_CLDiffHeightInspectRef; }
		}

		/// <summary>
		/// CL差：差：計画.
		/// </summary>
		public Distance CLDiffHeightDiffPlan
		{
			// Measured centre-relative height minus plan. It is shown with the height wording but
			// never coloured.
			get { return RoundCalc.Subtract(CLDiffHeightMeasure, CLDiffHeightPlan); }
		}
		/// <summary>
		/// CL差：差：位置確認.
		/// </summary>
		public Distance CLDiffHeightDiffRecord
		{
			// Inspect centre-relative height minus record.
			get { return RoundCalc.Subtract(CLDiffHeightInspect, CLDiffHeightRecord); }
		}
		/// <summary>
		/// CL差：差：計画.
		/// </summary>
		public string CLDiffHeightDiffPlanStr
		{
			get { return GetHeightDiffStr(CLDiffHeightDiffPlan); }
		}
		/// <summary>
		/// CL差：差：位置確認.
		/// </summary>
		public string CLDiffHeightDiffRecordStr
		{
			get { return GetHeightDiffStr(CLDiffHeightDiffRecord); }
		}

		/// <summary>
		/// CL差：差：計画.
		/// </summary>
		public Distance CLDiffHeightDiffPlanRef
		{
			// Reference-point counterpart of the centre-relative height difference.
			get { return RoundCalc.Subtract(CLDiffHeightMeasureRef, CLDiffHeightPlanRef); }
		}
		/// <summary>
		/// CL差：差：位置確認.
		/// </summary>
		public Distance CLDiffHeightDiffRecordRef
		{
			get { return RoundCalc.Subtract(CLDiffHeightInspectRef, CLDiffHeightRecordRef); }
		}
		/// <summary>
		/// CL差：差：計画.
		/// </summary>
		public string CLDiffHeightDiffPlanRefStr
		{
			get { return GetHeightDiffStr(CLDiffHeightDiffPlanRef); }
		}
		/// <summary>
		/// CL差：差：位置確認.
		/// </summary>
		public string CLDiffHeightDiffRecordRefStr
		{
			get { return GetHeightDiffStr(CLDiffHeightDiffRecordRef); }
		}


		#endregion

		#region  - 法線線分情報 -

		/// <summary>
		/// 法線線分情報：計画対象点.
		/// </summary>
		public XSectionLineInfo XSectionLineInfoPlan
		{
			// Null until CalcXSectionLineInfo has produced a plan line. AddList_XSectionLineInfo
			// skips its block while this is null.
			get { return m_XSectionLineInfoPlan; }
		}
		/// <summary>
		/// 法線線分情報：計画参照点.
		/// </summary>
		public XSectionLineInfo XSectionLineInfoMeasure
		{
			// Line info built from the measured coordinates. It may be null or cleared even when
			// the plan line exists.
			get { return m_XSectionLineInfoMeasure; }
		}

		#endregion

		#endregion

		#region Method

		#region  - 規格管理画面更新 -

		/// <summary>
		/// 設計座標、計測座標等のデータから、計画座標、出来形座標、位置確認座標等の計算を行う
		/// </summary>
		/// <param name="data"></param>
		public void CalcFormCtrlAndRoadPos(RecordModuleData data)
		{
			// Stored statically, so every instance shares the data center last set.
			// IsStructureTypeRiver reads it when choosing offset wording.
			m_DataCenter = data.DataCenter;
			// The worker coordinate passed is the SurveyCoordinate object held by
			// data.FormControlMeasurePoint. Its Coordinate property is replaced with a Z-rounded
			// copy inside CalcFormCtrl.
			CalcFormCtrl(data.ComposedPoint, data.ComposedPointRef,
									   data.FormControlMeasurePoint.SurveyCoordinate,
									   data.CoordWorkerRef,
									   data.CoordRec, data.CoordRecRef,
									   data.XSection);
		}
		/// <summary>
		/// 設計座標、計測座標等のデータから、計画座標、出来形座標、位置確認座標等の計算を行う
		/// </summary>
		private void CalcFormCtrl(ComposedPointEx composedPoint, ComposedPointEx composedPointRef,
			SurveyCoordinate coordWorker, SurveyCoordinate coordWorkerRef,
			SurveyCoordinate coordRec, SurveyCoordinate coordRecRef,
			XSection xSection)
		{
			// 出来形測定座標のZを丸める.
			coordWorker.Coordinate = CoordRoundZ(coordWorker.Coordinate);

			// 高さ比較
			m_HeightPlan = composedPoint.Coordinate.Z;
			// Only the target's work coordinate goes through CoordRoundZ. The reference and record
			// coordinates are used as given.
			m_HeightMeasure = coordWorker.Coordinate.Z;
			m_HeightRecord = coordRec.Coordinate.Z;

			// Reference-point heights come straight from the three reference coordinates, without
			// rounding.
			m_HeightPlanRef = composedPointRef.Coordinate.Z;
			m_HeightMeasureRef = coordWorkerRef.Coordinate.Z;
			m_HeightRecordRef = coordRecRef.Coordinate.Z;

			// 幅項目 水平距離
			m_WidthPlan = CalcHD(composedPoint.Coordinate, composedPointRef.Coordinate);
			// Measured width uses the two work coordinates; the SurveyCoordinate overload unwraps
			// them to Coordinates.
			m_WidthMeasure = CalcHD(coordWorker, coordWorkerRef);
			// Record width uses the two position-check coordinates and is DataEmpty if either
			// lacks N or E.
			m_WidthRecord = CalcHD(coordRec, coordRecRef);

			// 勾配項目 3次元距離
			m_LengthPlan = CalcSD(composedPoint.Coordinate, composedPointRef.Coordinate);
			// Needs N, E and Z on both work coordinates, otherwise DataEmpty.
			m_LengthMeasure = CalcSD(coordWorker, coordWorkerRef);
			m_LengthRecord = CalcSD(coordRec, coordRecRef);

			// 厚さ項目 高さの差
			m_ThicknessPlan = CalcVD(composedPointRef.Coordinate, composedPoint.Coordinate);
			// Order is reference then target, the reverse of depth, so thickness and depth for the
			// same pair carry opposite signs.
			m_ThicknessMeasure = CalcVD(coordWorkerRef, coordWorker);
			m_ThicknessRecord = CalcVD(coordRecRef, coordRec);
			// Horizontal distance between the planned target and the measured target, i.e. how far
			// the measured point sits off the design point in plan view. It is checked by
			// CheckData_ZeroAccept against DiffThicknessHD.
			m_ThicknessDiffHDPlan = CalcHD(composedPoint.Coordinate, coordWorker.Coordinate);
			// The same horizontal miss, measured against the position-check coordinate instead.
			m_ThicknessDiffHDRecord = CalcHD(composedPoint.Coordinate, coordRec.Coordinate);

			// 深さ項目 高さの差
			m_DepthPlan = CalcVD(composedPoint.Coordinate, composedPointRef.Coordinate);
			// Target minus reference order, so for a target below its reference this is negative;
			// displays use Abs.
			m_DepthMeasure = CalcVD(coordWorker, coordWorkerRef);
			m_DepthRecord = CalcVD(coordRec, coordRecRef);

			// 離れ、断面距離.
			m_CLLengthPlan = composedPoint.CLLength;
			// Plan cumulative distance is the section's own distance, not a projection of the
			// design point.
			m_CumulativeDistPlan = xSection.CumulativDist;
			// Projects the measured target onto the section to get its offset and cumulative
			// distance. Both outputs become DataEmpty when the coordinate is missing or cannot be
			// positioned.
			CalcRoadPositionEx(xSection,
					coordWorker,
					out m_CLLengthMeasure, out m_CumulativeDistMeasure);
			// The same projection for the record coordinate fills the record offset and distance.
			CalcRoadPositionEx(xSection,
					coordRec,
					out m_CLLengthRecord, out m_CumulativeDistRecord);
			// Projects the same work coordinate again, so the Inspect outputs equal the Measure
			// outputs after this call.
			CalcRoadPositionEx(xSection,
					coordWorker,
					out m_CLLengthInspect, out m_CumulativeDistInspect);

			// The reference plan offset comes from the reference composed point; the cumulative
			// distance is shared.
			m_CLLengthPlanRef = composedPointRef.CLLength;
			m_CumulativeDistPlanRef = xSection.CumulativDist;
			// Reference measured offset and distance from the reference work coordinate.
			CalcRoadPositionEx(xSection,
					coordWorkerRef,
					out m_CLLengthMeasureRef, out m_CumulativeDistMeasureRef);
			// Reference record offset and distance.
			CalcRoadPositionEx(xSection,
					coordRecRef,
					out m_CLLengthRecordRef, out m_CumulativeDistRecordRef);
			// Reference Inspect values repeat the reference work projection.
			CalcRoadPositionEx(xSection,
					coordWorkerRef,
					out m_CLLengthInspectRef, out m_CumulativeDistInspectRef);

			// CL差.
			m_CLDiffHeightPlan = CalcCLDiffHeight(composedPoint.Coordinate, xSection);
			// Uses the rounded Z stored in coordWorker a few steps earlier.
			m_CLDiffHeightMeasure = CalcCLDiffHeight(coordWorker.Coordinate, xSection);
			m_CLDiffHeightRecord = CalcCLDiffHeight(coordRec.Coordinate, xSection);
			// Inspect is computed from the same work coordinate as Measure, matching the
			// projection above.
			m_CLDiffHeightInspect = CalcCLDiffHeight(coordWorker.Coordinate, xSection);

			// Reference plan height against the section centre; the centre Z is the same for
			// target and reference.
			m_CLDiffHeightPlanRef = CalcCLDiffHeight(composedPointRef.Coordinate, xSection);
			m_CLDiffHeightMeasureRef = CalcCLDiffHeight(coordWorkerRef.Coordinate, xSection);
			m_CLDiffHeightRecordRef = CalcCLDiffHeight(coordRecRef.Coordinate, xSection);
			m_CLDiffHeightInspectRef = CalcCLDiffHeight(coordWorkerRef.Coordinate, xSection);

			// 法線線分情報.
			CalcXSectionLineInfo(
				composedPoint.GetComposedPoint(), composedPointRef.GetComposedPoint(),
				coordWorker.Coordinate, coordWorkerRef.Coordinate,
				m_CLLengthMeasure, m_CLLengthMeasureRef,
				ref m_XSectionLineInfoPlan, ref m_XSectionLineInfoMeasure
				);

			// Codes are set last and appear in the header rows and coordinate blocks that the list
			// methods build afterwards.
			m_Code = composedPoint.Code;
			m_CodeRef = composedPointRef.Code;
		}

		/// <summary>
		/// CL差：差：計画
		/// </summary>
		/// <param name="composedPoint"></param>
		/// <param name="xSection"></param>
		public void CalcCLDiffHeightPlan(ComposedPointEx composedPoint, XSection xSection)
		{
			// Updates only the plan centre-relative height and the code. Every other field keeps
			// whatever the last full calculation stored.
			m_CLDiffHeightPlan = CalcCLDiffHeight(composedPoint.Coordinate, xSection);
			m_Code = composedPoint.Code;
		}
		
		/// <summary>
		/// CL差：差：計画
		/// </summary>
		public void ClearCLDiffHeightPlan()
		{
			// Resets only this one field; the code and the other values are left as they are.
			m_CLDiffHeightPlan = Distance.DataEmpty;
		}

		/// <summary>
		/// CL差を求める.
		/// </summary>
		/// <param name="coord"></param>
		/// <param name="xSection"></param>
		/// <returns></returns>
		private static Distance CalcCLDiffHeight(Coordinate coord, XSection xSection)
		{
			// Example: point Z 12.30 with section centre Z 12.50 gives -0.20, meaning the point
			// lies below the centre.
			return RoundCalc.Subtract(coord.Z, xSection.CenterCoordinate.Z);
		}
		/// <summary>
		/// 離れ、断面距離を求める.
		/// </summary>
		/// <param name="xSection"></param>
		/// <param name="coord"></param>
		/// <param name="clLength"></param>
		/// <param name="cumulative"></param>
		private static void CalcRoadPositionEx(XSection xSection, SurveyCoordinate coord,
			out Distance clLength, out Distance cumulative)
		{
			// A null coordinate or one without horizontal position gives empty outputs instead of
			// attempting a projection.
			if (coord != null && coord.IsExist2D())
			{
				// Calculate returns null when the coordinate cannot be placed on the section; that
				// case also yields empty outputs.
				RoadPositionEx roadPos
					= RoadPositionEx.Calculate(xSection, coord.Coordinate);
				if (roadPos != null)
				{
					clLength = roadPos.CLLength;
					cumulative = roadPos.CumulativeDist;
				}
				else
				{
					clLength = Distance.DataEmpty;
					cumulative = Distance.DataEmpty;
				}
			}
			else
			{
				clLength = Distance.DataEmpty;
				cumulative = Distance.DataEmpty;
			}
		}
		/// <summary>
		/// 法線線分情報を求める．
		/// </summary>
		/// <param name="cmpPnt">構成点：計画対象点.</param>
		/// <param name="cmpRef">構成点：計画参照点.</param>
		/// <param name="coordPnt">座標.</param>
		/// <param name="coordRef">座標.</param>
		/// <param name="clLengthPnt">離れ.</param>
		/// <param name="clLengthRef">離れ.</param>
		/// <param name="infoPlan">法線線分情報：計画.</param>
		/// <param name="infoMeasure">法線線分情報：出来形測定.</param>
		/// <returns></returns>
		private static bool CalcXSectionLineInfo(
			ComposedPoint cmpPnt, ComposedPoint cmpRef,
			Coordinate coordPnt, Coordinate coordRef,
			Distance clLengthPnt, Distance clLengthRef,
			ref XSectionLineInfo infoPlan, ref XSectionLineInfo infoMeasure
			)
		{
			// Works in two stages: the plan line from the design points, then the measured line
			// from work copies. Returning before the clear below leaves both ref objects
			// untouched.
			if (cmpPnt == null || cmpRef == null)
			{
				return false;
			}

			// Cleared in place before validation, so a later failed check leaves a cleared object
			// rather than values from an earlier point.
			if (infoPlan != null)
			{
				infoPlan.Clear();
			}
			// Design points need N and E. Z is not checked here; the Height check below covers the
			// vertical value.
			if (!IsCoordOK(cmpPnt.Coordinate))
			{
				return false;
			}
			if (!IsCoordOK(cmpRef.Coordinate))
			{
				return false;
			}
			// Both design points need an offset and a height, because the line is built from those
			// values.
			if (cmpPnt.CLLength == Distance.DataEmpty ||
				cmpPnt.Height == Distance.DataEmpty)
			{
				return false;
			}
			if (cmpRef.CLLength == Distance.DataEmpty ||
				cmpRef.Height == Distance.DataEmpty)
			{
				return false;
			}
			// Replaces the caller's reference with a new object. A null result marks the plan line
			// as unavailable and stops before the measured line.
			infoPlan = XSectionLineInfo.CalcXSectionLineInfo(cmpPnt, cmpRef);
			if (infoPlan == null)
			{
				return false;
			}
			// The measured line is cleared only after the plan line succeeds. If the plan stage
			// fails, the old measured info is left untouched.
			if (infoMeasure != null)
			{
				infoMeasure.Clear();
			}

			// The measured offsets and Z values must exist, since they replace the design offset
			// and height in the work copies.
			if (clLengthPnt == Distance.DataEmpty ||
				coordPnt.Z == Distance.DataEmpty)
			{
				return false;
			}
			if (clLengthRef == Distance.DataEmpty ||
				coordRef.Z == Distance.DataEmpty)
			{
				return false;
			}
			// Measured coordinates also need N and E before being placed into the work copies.
			if (!IsCoordOK(coordPnt))
			{
				return false;
			}
			if (!IsCoordOK(coordRef))
			{
				return false;
			}

			// Each work copy starts from its design point but takes the measured coordinate,
			// offset and Z as height. This lets the same static calculation yield measured
			// geometry comparable to the plan.
			ComposedPoint cmpWrk = new ComposedPoint(cmpPnt, coordPnt);
			cmpWrk.CLLength = clLengthPnt;
			cmpWrk.Height = coordPnt.Z;
			ComposedPoint cmpRec = new ComposedPoint(cmpRef, coordRef);
			cmpRec.CLLength = clLengthRef;
			cmpRec.Height = coordRef.Z;

			// A null result marks the measured line as unavailable; AddList_XSectionLineInfo then
			// substitutes a cleared object.
			infoMeasure = XSectionLineInfo.CalcXSectionLineInfo(cmpWrk, cmpRec);
			if (infoMeasure == null)
			{
				return false;
			}
			// CalcFormCtrl does not read this result; the outcome is seen only through the ref
			// fields.
			return true;
		}
		/// <summary>
		/// 有効かどうかのチェックを行う．
		/// </summary>
		/// <param name="coord"></param>
		/// <returns></returns>
		private static bool IsCoordOK(Coordinate coord)
		{
			// Only the horizontal components are tested; a coordinate with an empty Z passes.
			if (coord.N == Distance.DataEmpty || coord.E == Distance.DataEmpty)
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Z座標を丸める.
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		private static Coordinate CoordRoundZ(Coordinate input)
		{
			// Rounds only Z, using RoundEx with the configured distance unit and the given
			// rounding key.
			Distance rpZ = RoundEx.Round(input.Z, ConstantData.DistanceUnit, 0.0001);	// 500化対応 丸めキー追加.
			// Builds a new Coordinate, so N and E pass through unchanged. The caller assigns the
			// result back to apply the rounding.
			return new Coordinate(input.N, input.E, rpZ);
		}

		/// <summary>
		/// 規格管理画面更新
		/// </summary>
		/// <param name="data"></param>
		public void CalcFormCtrl(RecordModuleData data)
		{
			// Same work as CalcFormCtrlAndRoadPos: set the shared data center, then calculate from
			// the record data's points.
			m_DataCenter = data.DataCenter;
			CalcFormCtrl(data.ComposedPoint, data.ComposedPointRef,
									   data.FormControlMeasurePoint.SurveyCoordinate,
									   data.CoordWorkerRef,
									   data.CoordRec, data.CoordRecRef,
									   data.XSection);
		}

		#endregion

		#region  - ListView -

		/// <summary>
		/// ListView初期化.
		/// </summary>
		/// <param name="listView"></param>
		public void InitListView(BaseListView listView)
		{
			// Three columns: label, value, and an unlabelled third column that holds the high/low
			// style wording produced by CreateDiffStr.
			Int32 width_first = 168;
			Int32 width_second = 250;
			Int32 width_thrid = 155;
			listView.AddColumns(RecordResource.List_Column, width_first);
			listView.AddColumns(RecordResource.List_Data, width_second);
			listView.AddColumns(string.Empty, width_thrid);
		}

		/// <summary>
		/// ListViewに情報詳細リストを追加
		/// </summary>
		/// <param name="data">設計計算クラスのデータ</param>
		/// <param name="listView_Detail">詳細情報リストビューコントロール</param>
		public void AddList(RecordModuleData data, BaseListView listView_Detail)
		{
			m_DataCenter = data.DataCenter;
			// The list is rebuilt from scratch on each call; every layout appends rows and colours
			// the last one, so stale rows would shift the colouring.
			listView_Detail.Items.Clear();
			// Section types not named below fall through without adding rows, leaving the list
			// empty.
			switch (data.TypeXSection)
			{
				case RecordModuleData.FormCtrlXSectionType.Control:
				case RecordModuleData.FormCtrlXSectionType.Regio:
					// When the worker type is WorkerSettingPoint, the new-measurement layout is
					// shown.
					if (data.WorkerType == FormControlMeasurePoint.MeasureSectionType.WorkerSettingPoint)
					{
						AddList_Control_Detail(data, listView_Detail);
					}
					else
					{
						// A target point already measured is shown with the inspection layout in
						// target mode (false), which labels the measured row differently from a
						// true inspection.
						if (data.ComposedPoint.MeasuredFormCtrl)
						{
							// 計画対象点を短時間で2回測定可能な測定器を使用して再測定した場合は、1回目の計測の結果を表示する.
							AddList_Inspect_Detail(data, listView_Detail, false);
						}
						else
						{
							AddList_Control_Detail(data, listView_Detail);
						}
					}
					break;

				case RecordModuleData.FormCtrlXSectionType.User:

					// User sections surveyed as width, slope or depth with a survey-point record
					// are shown like a control section.
					if (
						(data.TypeSurvey == RecordModuleData.FormCtrlType.Width)
						||
						(data.TypeSurvey == RecordModuleData.FormCtrlType.Slope)
						||
						(data.TypeSurvey == RecordModuleData.FormCtrlType.Depth)
						)
					{
						if (
							(data.TypeRecord == RecordModuleData.FormCtrlRecord.SvyPoint)
							)
						{
							// Writes into the caller's data, so later reads of CoordRecRef, such
							// as AddList_CoordRef, see the reference work coordinate.
							data.CoordRecRef = data.CoordWorkerRef;
							AddList_Control_Detail(data, listView_Detail);
							// Leaves the switch so the user layout below is not added as well.
							break;
						}
					}

					// All other user cases show the user layout with its registered/unregistered
					// handling.
					AddList_User_Detail(data, listView_Detail);
					break;

				case RecordModuleData.FormCtrlXSectionType.Inspect:
					// True marks a real inspection, changing the measured-row label through
					// GetList_Measure.
					AddList_Inspect_Detail(data, listView_Detail, true);
					break;
			}
		}
		/// <summary>
		/// 新規計測用リスト追加.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="listView"></param>
		private void AddList_Control_Detail(RecordModuleData data, BaseListView listView)
		{
			// Survey types not listed add nothing.
			switch (data.TypeSurvey)
			{
				case RecordModuleData.FormCtrlType.None:
				case RecordModuleData.FormCtrlType.Height:
				case RecordModuleData.FormCtrlType.Length:
				case RecordModuleData.FormCtrlType.Area:
				case RecordModuleData.FormCtrlType.AreaAll:
				case RecordModuleData.FormCtrlType.LengthAll:
					// These height-oriented types share one layout: results, optional thickness,
					// height block, then offsets and coordinates.
					AddList_Heights(data, listView); break;

				case RecordModuleData.FormCtrlType.Width:
					// Width layout: width block, optional thickness, section-line info, then both
					// points' results and common blocks.
					AddList_Width(listView);
					AddList_Thickness(data, listView);
					AddList_XSectionLineInfo(listView);
					AddList_TwoPoints(data, listView);
					break;

				case RecordModuleData.FormCtrlType.Slope:
					// Slope layout matches width but begins with the slope-length block.
					AddList_Length(data, listView);
					AddList_Thickness(data, listView);
					AddList_XSectionLineInfo(listView);
					AddList_TwoPoints(data, listView);
					break;

				case RecordModuleData.FormCtrlType.Thickness:
					// For the thickness survey, the thickness block is added only when the
					// horizontal miss has a value. The optional thickness call used by other types
					// excludes this survey type.
					if (ThicknessDiffHDPlan.HasValue) { AddList_Thickness(listView); }	// 1つ要素がないだけでエラーが発生するため修正.
					AddList_TwoPoints(data, listView);
					break;

				case RecordModuleData.FormCtrlType.Depth:
					AddList_Depth(listView);
					AddList_Thickness(data, listView);
					AddList_XSectionLineInfo(listView);
					AddList_TwoPoints(data, listView);
					break;

				case RecordModuleData.FormCtrlType.XSectArea:
					// The area layout shows target-point results and commons but no
					// reference-point blocks.
					AddList_XSectArea(listView);
					AddList_Thickness(data, listView);
					AddList_Results(listView);
					AddList_Commons(data, listView);
					break;

				case RecordModuleData.FormCtrlType.TwoPoint:
					// The two-point layout stacks width, slope length and depth before the shared
					// blocks.
					AddList_Width(listView);
					AddList_Length(data, listView);
					AddList_Depth(listView);
					AddList_Thickness(data, listView);
					AddList_XSectionLineInfo(listView);
					AddList_TwoPoints(data, listView);
					break;
			}
		}
		/// <summary>
		/// 高さ方向リスト追加.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="listView"></param>
		private void AddList_Heights(RecordModuleData data, BaseListView listView)
		{
			// Order matters because colour is applied to the row last added inside each block, not
			// by position.
			AddList_Results(listView);
			AddList_Thickness(data, listView);
			AddList_Height(listView, true);
			AddList_Commons(data, listView);
		}
		/// <summary>
		/// 項目管理番号指定の離れ・断面距離・CL差をリストに追加.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="listView"></param>
		private void AddList_Commons(RecordModuleData data, BaseListView listView)
		{
			// Target-point offset, cumulative distance, centre-relative height and coordinates.
			AddList_CLLength(listView, true);
			AddList_CumulativeDist(listView);
			AddList_CLDiffHeight(listView);
			AddList_Coord(data, listView);
		}
		/// <summary>
		/// Reference-point counterpart of AddList_Commons; its coordinate block reads CoordRecRef
		/// for the measured side.
		/// </summary>
		private void AddList_CommonsRef(RecordModuleData data, BaseListView listView)
		{
			AddList_CLLengthRef(listView, true);
			AddList_CumulativeDistRef(listView);
			AddList_CLDiffHeightRef(listView);
			AddList_CoordRef(data, listView);
		}
		/// <summary>
		/// 結果と離れ・断面距離・CL差をリストに追加.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="listView"></param>
		private void AddList_TwoPoints(RecordModuleData data, BaseListView listView)
		{
			// Target-point results and commons first, then the same pair for the reference point.
			AddList_Results(listView);
			AddList_Commons(data, listView);
			AddList_ResultsRef(listView);
			AddList_CommonsRef(data, listView);
		}
		/// <summary>
		/// 厚さをリストに追加.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="listView"></param>
		private void AddList_Thickness(RecordModuleData data, BaseListView listView)
		{
			// Extra thickness block only when IsIncludeThickness is on and the survey is not
			// already a thickness survey, which shows its own block.
			if (IsIncludeThickness && (data.TypeSurvey != RecordModuleData.FormCtrlType.Thickness))
			{
				AddList_Thickness(listView);
			}
		}
		/// <summary>
		/// ユーザーリスト.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="listView"></param>
		private void AddList_User_Detail(RecordModuleData data, BaseListView listView)
		{
			// The user layout is only the composed-point variant.
			AddList_UserComposedPnt(data, listView);
		}
		/// <summary>
		/// ユーザーリスト高さ方向.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="listView"></param>
		private void AddList_UserHeight(RecordModuleData data, BaseListView listView)
		{
			// Delegates to data.ViewData; when its height interpolation fails, no rows are added.
			if (data.ViewData.CalcFormUserHeight(data))
			{
				// 出来形測定.
				data.ViewData.SetPointHeight(data);
				// The current list index is bounds-checked before indexing, so an index of -1 or
				// past the end adds nothing.
				Int32 index = data.CurrentListIndex;
				if (0 <= index && index < data.MeasurePointList.Count)
				{
					FormControlMeasurePoint measure = data.MeasurePointList[index];
					if (measure != null)
					{
						data.ViewData.SetViewData(measure);
						data.ViewData.AddListUserHeight(data, listView);
						// A blank row separates the height rows from the measured coordinate
						// block.
						listView.AddList(new Object[] { string.Empty }); //1行ブランク
						AddList_Coord(listView, RecordResource.List_CoordMeasure, data.FormControlMeasurePoint.SurveyCoordinate.Coordinate);
					}
				}
			}
		}
		/// <summary>
		/// ユーザーリスト構成点.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="listView"></param>
		private void AddList_UserComposedPnt(RecordModuleData data, BaseListView listView)
		{
			Boolean bShowRedOrBlue = false;
			// An empty code means the point is not registered; only measured values are shown and
			// colouring is turned off.
			if(data.ComposedPoint.Code == string.Empty)
			{	// 未登録の表示.
				AddList_ResultsUser_NoMsrPntCode(listView);
				bShowRedOrBlue = false;
			}
			else
			{	// 登録済み.
				AddList_ResultsUser_MsrPntCode(listView);
				bShowRedOrBlue = true;
				// A registered point's code is stored so the header rows below print it.
				m_Code = data.ComposedPoint.Code;
			}
			// The flag both blanks plan and difference cells and suppresses colouring in each user
			// block.
			AddList_HeightUser(listView, bShowRedOrBlue);
			AddList_CLLengthUser(listView, bShowRedOrBlue);
			AddList_CLDiffHeightUser(listView, bShowRedOrBlue);
			AddList_CoordUser(data, listView, bShowRedOrBlue);
		}
		/// <summary>
		/// 検測用リスト追加
		/// </summary>
		/// <param name="data"></param>
		/// <param name="listView"></param>
		/// <param name="mode">
		///  true  : 検測
		///  false ：検測対象（測量ボタン横にあるデータリスト部分の表示画面）
		/// </param>
		private void AddList_Inspect_Detail(RecordModuleData data, BaseListView listView, Boolean mode)
		{
			// Mirrors AddList_Control_Detail but with record rows and a mode-dependent measured
			// label.
			switch (data.TypeSurvey)
			{
				case RecordModuleData.FormCtrlType.None:
				case RecordModuleData.FormCtrlType.Height:
				case RecordModuleData.FormCtrlType.Length:
				case RecordModuleData.FormCtrlType.Area:
				case RecordModuleData.FormCtrlType.AreaAll:
				case RecordModuleData.FormCtrlType.LengthAll:
					// The height-type group puts its thickness block after the commons, unlike the
					// control layout, which places it before the height block.
					AddList_HeightsInspect(data, listView, mode); 
					AddList_ThicknessInspect(data, listView, mode);
					break;

				case RecordModuleData.FormCtrlType.Width:
					AddList_WidthInspect(listView, mode);
					AddList_ThicknessInspect(data, listView, mode);
					AddList_XSectionLineInfo(listView);
					AddList_TwoPointsInspect(data, listView, mode);
					break;

				case RecordModuleData.FormCtrlType.Slope:
					AddList_LengthInspect(data, listView, mode);
					AddList_ThicknessInspect(data, listView, mode);
					AddList_XSectionLineInfo(listView);
					AddList_TwoPointsInspect(data, listView, mode);
					break;

				case RecordModuleData.FormCtrlType.Thickness:
					// Thickness survey: the inspection thickness block is added unconditionally
					// here.
					AddList_ThicknessInspect(listView, mode);
					AddList_TwoPointsInspect(data, listView, mode);
					break;

				case RecordModuleData.FormCtrlType.Depth:
					AddList_DepthInspect(listView, mode);
					AddList_ThicknessInspect(data, listView, mode);
					AddList_XSectionLineInfo(listView);
					AddList_TwoPointsInspect(data, listView, mode);
					break;

				case RecordModuleData.FormCtrlType.XSectArea:
					// The area inspection layout has no thickness or reference-point blocks.
					AddList_XSectAreaInspect(listView, mode);
					AddList_ResultsInspect(listView);
					AddList_CommonsInspect(data, listView, mode);
					break;

				case RecordModuleData.FormCtrlType.TwoPoint:
					AddList_WidthInspect(listView, mode);
					AddList_LengthInspect(data, listView, mode);
					AddList_DepthInspect(listView, mode);
					AddList_ThicknessInspect(data, listView, mode);
					AddList_XSectionLineInfo(listView);
					AddList_TwoPointsInspect(data, listView, mode);
					break;
			}
		}
		/// <summary>
		/// 高さ方向検測リスト追加.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="listView"></param>
		/// <param name="mode"></param>
		private void AddList_HeightsInspect(RecordModuleData data, BaseListView listView, Boolean mode)
		{
			// Results, then the height block, then the commons for the target point.
			AddList_ResultsInspect(listView);
			AddList_HeightInspect(listView, mode);
			AddList_CommonsInspect(data, listView, mode);
		}
		/// <summary>
		/// 項目管理番号指定の離れ・断面距離・CL差をリストに追加.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="listView"></param>
		/// <param name="mode"></param>
		private void AddList_CommonsInspect(RecordModuleData data, BaseListView listView, Boolean mode)
		{
			// Target-point offset, distance and centre-relative height, followed by plan, record
			// and measured coordinates.
			AddList_CLLengthInspect(listView, mode);
			AddList_CumulativeDistInspect(listView, mode);
			AddList_CLDiffHeightInspect(listView, mode);
			AddList_CoordInspect(data, listView);
		}
		/// <summary>
		/// Reference counterpart; the measured coordinate is CoordWorkerRef.
		/// </summary>
		private void AddList_CommonsInspectRef(RecordModuleData data, BaseListView listView, Boolean mode)
		{
			AddList_CLLengthInspectRef(listView, mode);
			AddList_CumulativeDistInspectRef(listView, mode);
			AddList_CLDiffHeightInspectRef(listView, mode);
			AddList_CoordInspectRef(data, listView);
		}
		/// <summary>
		/// 結果と離れ・断面距離・CL差をリストに追加.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="listView"></param>
		/// <param name="mode"></param>
		private void AddList_TwoPointsInspect(RecordModuleData data, BaseListView listView, Boolean mode)
		{
			// Target-point blocks first, then reference-point blocks, in the same order as
			// AddList_TwoPoints.
			AddList_ResultsInspect(listView);
			AddList_CommonsInspect(data, listView, mode);

			AddList_ResultsInspectRef(listView);
			AddList_CommonsInspectRef(data, listView, mode);
		}
		/// <summary>
		/// 検測用厚さをリストに追加.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="listView"></param>
		/// <param name="mode"></param>
		private void AddList_ThicknessInspect(RecordModuleData data, BaseListView listView, Boolean mode)
		{
			// Same gate as AddList_Thickness: only with the flag on and outside the thickness
			// survey.
			if (IsIncludeThickness && (data.TypeSurvey != RecordModuleData.FormCtrlType.Thickness))
			{
				AddList_ThicknessInspect(listView, mode);
			}
		}
		/// <summary>
		/// 高さを追加する
		/// </summary>
		/// <param name="listView"></param>
		/// <param name="bShowRedOrBlue">バックカラー赤・青表示</param>
		private void AddList_Height(BaseListView listView, Boolean bShowRedOrBlue)
		{
			// One three-element array is refilled for each row: label, value, wording.
			Object[] objs = new Object[3];
			objs[0] = AddBrakets(RecordResource.Height_HS);
			objs[1] = m_Code;
			objs[2] = string.Empty;
			// Header row: bracketed label with the target code in the value column.
			listView.AddList(objs);

			objs[0] = RecordResource.List_Plan;
			objs[1] = HeightPlan;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Measure;
			objs[1] = HeightMeasure;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffPlan;
			// The magnitude goes in the value column, while the sign is conveyed by the wording in
			// the third column.
			objs[1] = Abs(HeightDiffPlan);
			objs[2] = HeightDiffPlanStr;
			listView.AddList(objs);
			if (bShowRedOrBlue)
			{
				// Colours the difference row just added, using the signed difference against low
				// and high limits. Example: limits -0.05 and 0.05 with a difference of -0.03 gives
				// light blue.
				CheckData(listView, HeightDiffPlan, m_FormCtrlPrmIO.DiffHeightLo, m_FormCtrlPrmIO.DiffHeightHi);
			}
			// The blank separator must come after CheckData, because SetBackColor always colours
			// the last row.
			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// 高さを追加する
		/// </summary>
		/// <param name="listView"></param>
		/// <param name="bShowRedOrBlue">バックカラー赤・青表示</param>
		private void AddList_HeightRef(BaseListView listView, Boolean bShowRedOrBlue)
		{
			// Reference-point version of AddList_Height, reading the Ref values.
			Object[] objs = new Object[3];
			objs[0] = AddBrakets(RecordResource.Height_HS);
			objs[1] = m_Code;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Plan;
			objs[1] = HeightPlanRef;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Measure;
			objs[1] = HeightMeasureRef;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffPlan;
			objs[1] = Abs(HeightDiffPlanRef);
			objs[2] = HeightDiffPlanRefStr;
			listView.AddList(objs);
			if (bShowRedOrBlue)
			{
				CheckData(listView, HeightDiffPlanRef, m_FormCtrlPrmIO.DiffHeightLo, m_FormCtrlPrmIO.DiffHeightHi);
			}
			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// ユーザーリスト高さ方向を追加する
		/// </summary>
		/// <param name="listView"></param>
		/// <param name="bShowRedOrBlue">バックカラー赤・青表示</param>
		private void AddList_HeightUser(BaseListView listView, Boolean bShowRedOrBlue)
		{
			// User variant: when the point is unregistered, the plan and difference cells are
			// blank and no colour is set.
			Object[] objs = new Object[3];
			objs[0] = AddBrakets(RecordResource.Height_HS);
			objs[1] = m_Code;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Plan;
			if (bShowRedOrBlue)
			{
				objs[1] = HeightPlan;
			}
			else
			{
				objs[1] = string.Empty;
			}
			objs[2] = string.Empty;
			listView.AddList(objs);
			// The measured height is always shown, since it does not depend on a registered point.
			objs[0] = RecordResource.List_Measure; objs[1] = HeightMeasure; objs[2] = string.Empty; listView.AddList(objs);

			objs[0] = RecordResource.View_DiffPlan;
			if (bShowRedOrBlue)
			{
				objs[1] = Abs(HeightDiffPlan);
				objs[2] = HeightDiffPlanStr;
			}
			else
			{
				objs[1] = string.Empty;
				objs[2] = string.Empty;
			}
			listView.AddList(objs);
			if (bShowRedOrBlue)
			{
				CheckData(listView, HeightDiffPlan, m_FormCtrlPrmIO.DiffHeightLo, m_FormCtrlPrmIO.DiffHeightHi);
			}
			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// 検測用高さを追加する
		/// </summary>
		/// <param name="listView"></param>
		/// <param name="mode">
		/// true : 検測
		/// false：検測対象　（測量ボタン横にあるデータリスト部分の表示画面）
		/// </param>
		private void AddList_HeightInspect(BaseListView listView, Boolean mode)
		{
			// Inspection height block: plan, record, measured, then record and plan differences.
			Object[] objs = new Object[3];
			objs[0] = AddBrakets(RecordResource.Height_HS);
			objs[1] = m_Code;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Plan;
			objs[1] = HeightPlan;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Record;
			objs[1] = HeightRecord;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = GetList_Measure(mode);
			objs[1] = HeightMeasure;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffRecord;
			objs[1] = Abs(HeightDiffRecord);
			objs[2] = HeightDiffRecordStr;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffPlan;
			objs[1] = Abs(HeightDiffPlan);
			objs[2] = HeightDiffPlanStr;
			listView.AddList(objs);

			// Only the plan difference is judged; it is the last row added, so the colour lands
			// there.
			CheckData(listView, HeightDiffPlan, m_FormCtrlPrmIO.DiffHeightLo, m_FormCtrlPrmIO.DiffHeightHi);
			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// 幅員リストに追加.
		/// </summary>
		/// <param name="listView"></param>
		private void AddList_Width(BaseListView listView)
		{
			Object[] objs = new Object[3];
			objs[0] = AddBrakets(RecordResource.List_Width);
			// Header shows "target-reference" codes, or nothing if either code is empty.
			objs[1] = AddString(m_Code, m_CodeRef);
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Plan;
			objs[1] = WidthPlan;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Measure;
			objs[1] = WidthMeasure;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffPlan;
			objs[1] = Abs(WidthDiffPlan);
			objs[2] = WidthDiffPlanStr;
			listView.AddList(objs);
			// The signed width difference is judged against the width low and high limits.
			CheckData(listView, WidthDiffPlan, m_FormCtrlPrmIO.DiffWidthLo, m_FormCtrlPrmIO.DiffWidthHi);
			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// 検測用幅員を追加する
		/// </summary>
		/// <param name="listView"></param>
		/// <param name="mode">
		/// true : 検測
		/// false：検測対象　（測量ボタン横にあるデータリスト部分の表示画面）
		/// </param>
		private void AddList_WidthInspect(BaseListView listView, Boolean mode)
		{
			Object[] objs = new Object[3];
			objs[0] = AddBrakets(RecordResource.List_Width);
			objs[1] = AddString(m_Code, m_CodeRef);
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Plan;
			objs[1] = WidthPlan;
			objs[2] = string.Empty;
			listView.AddList(objs);

			// Record rows appear only when a record width exists. The measured and plan-difference
			// rows are always added.
			if (WidthRecord != Distance.DataEmpty)
			{
				objs[0] = RecordResource.List_Record;
				objs[1] = WidthRecord;
				objs[2] = string.Empty;
				listView.AddList(objs);
			}

			// The label reads as inspection or as target depending on mode.
			objs[0] = GetList_Measure(mode);
			objs[1] = WidthMeasure;
			objs[2] = string.Empty;
			listView.AddList(objs);
			if (WidthRecord != Distance.DataEmpty)
			{
				objs[0] = RecordResource.View_DiffRecord;
				objs[1] = Abs(WidthDiffRecord);
				objs[2] = WidthDiffRecordStr;
				listView.AddList(objs);
			}

			objs[0] = RecordResource.View_DiffPlan;
			objs[1] = Abs(WidthDiffPlan);
			objs[2] = WidthDiffPlanStr;
			listView.AddList(objs);

			CheckData(listView, WidthDiffPlan, m_FormCtrlPrmIO.DiffWidthLo, m_FormCtrlPrmIO.DiffWidthHi);
			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// 法肩距を追加する
		/// </summary>
		/// <param name="data"></param>
		/// <param name="listView"></param>
		private void AddList_Length(RecordModuleData data, BaseListView listView)
		{
			Object[] objs = new Object[3];
			objs[0] = AddBrakets(RecordResource.List_Slope);
			objs[1] = AddString(m_Code, m_CodeRef);
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Plan;
			objs[1] = LengthPlan;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Measure;
			objs[1] = LengthMeasure;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffPlan;
			objs[1] = Abs(LengthDiffPlan);
			objs[2] = LengthDiffPlanStr;
			listView.AddList(objs);
			// Slope-length pass or fail comes from RecordModuleData.CheckLengthDiff with the
			// current limits, then tints the difference row.
			SetBackColor(listView, data.CheckLengthDiff(m_FormCtrlPrmIO, true));
			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// 検測用法肩距を追加する
		/// </summary>
		/// <param name="data"></param>
		/// <param name="listView"></param>
		/// <param name="mode">
		/// true : 検測
		/// false：検測対象　（測量ボタン横にあるデータリスト部分の表示画面）
		/// </param>
		private void AddList_LengthInspect(RecordModuleData data, BaseListView listView, Boolean mode)
		{
			Object[] objs = new Object[3];
			objs[0] = AddBrakets(RecordResource.List_Slope);
			objs[1] = AddString(m_Code, m_CodeRef);
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Plan;
			objs[1] = LengthPlan;
			objs[2] = string.Empty;
			listView.AddList(objs);

			// Record and record-difference rows are omitted when no record slope length exists.
			if (LengthRecord != Distance.DataEmpty)
			{
				objs[0] = RecordResource.List_Record;
				objs[1] = LengthRecord;
				objs[2] = string.Empty;
				listView.AddList(objs);
			}

			objs[0] = GetList_Measure(mode);
			objs[1] = LengthMeasure;
			objs[2] = string.Empty;
			listView.AddList(objs);
			if (LengthRecord != Distance.DataEmpty)
			{
				objs[0] = RecordResource.View_DiffRecord;
				objs[1] = Abs(LengthDiffRecord);
				objs[2] = LengthDiffRecordStr;
				listView.AddList(objs);
			}

			objs[0] = RecordResource.View_DiffPlan;
			objs[1] = Abs(LengthDiffPlan);
			objs[2] = LengthDiffPlanStr;
			listView.AddList(objs);

			SetBackColor(listView, data.CheckLengthDiff(m_FormCtrlPrmIO, true));
			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// 厚さリスト
		/// </summary>
		/// <param name="listView"></param>
		private void AddList_Thickness(BaseListView listView)
		{
			Object[] objs = new Object[3];
			// The plan/measured thickness rows need a plan value. The horizontal-miss rows below
			// are always added.
			if (ThicknessPlan.HasValue)
			{
				objs[0] = AddBrakets(RecordResource.List_Thickness);
				objs[1] = AddString(m_Code, m_CodeRef);
				objs[2] = string.Empty;
				listView.AddList(objs);

				objs[0] = RecordResource.List_Plan;
				// Plan and measured thickness are shown as magnitudes, matching how their
				// difference is computed.
				objs[1] = Abs(ThicknessPlan);
				objs[2] = string.Empty;
				listView.AddList(objs);

				objs[0] = RecordResource.List_Measure;
				objs[1] = Abs(ThicknessMeasure);
				objs[2] = string.Empty;
				listView.AddList(objs);

				objs[0] = RecordResource.View_DiffPlan;
				objs[1] = Abs(ThicknessDiffPlan);
				objs[2] = ThicknessDiffPlanStr;
				listView.AddList(objs);
				// Judges the signed thickness difference against the thickness limits.
				CheckData(listView, ThicknessDiffPlan, m_FormCtrlPrmIO.DiffThicknessLo, m_FormCtrlPrmIO.DiffThicknessHi);
			}

			// 改築Ⅰはここ
			objs[0] = AddBrakets(RecordResource.List_DiffHD); objs[1] = m_Code; objs[2] = string.Empty; listView.AddList(objs);
			// The measured row shows the horizontal miss between the planned and measured target.
			objs[0] = RecordResource.List_Measure; objs[1] = ThicknessDiffHDPlan; objs[2] = string.Empty; listView.AddList(objs);
			// A fresh settings object is read on each call, so the horizontal-miss limit reflects
			// stored settings now, not the instance loaded by Read.
			FormCtrlPrmIO io = new FormCtrlPrmIO();
			io.Read();
			// Rounds both values, then passes when the magnitude is within the limit; an empty
			// miss is shown light blue.
			CheckData_ZeroAccept(listView, ThicknessDiffHDPlan, io.DiffThicknessHD);
			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// 検測用厚さリスト
		/// </summary>
		/// <param name="listView"></param>
		/// <param name="mode">
		/// true : 検測
		/// false：検測対象　（測量ボタン横にあるデータリスト部分の表示画面）
		/// </param>
		private void AddList_ThicknessInspect(BaseListView listView, Boolean mode)
		{
			Object[] objs = new Object[3];
			// The plan rows need a plan thickness; the record-dependent rows below are independent
			// of it.
			if (ThicknessPlan != Distance.DataEmpty)
			{
				objs[0] = AddBrakets(RecordResource.List_Thickness);
				objs[1] = AddString(m_Code, m_CodeRef);
				objs[2] = string.Empty;
				listView.AddList(objs);

				objs[0] = RecordResource.List_Plan;
				objs[1] = Abs(ThicknessPlan);
				objs[2] = string.Empty;
				listView.AddList(objs);
			}
			// Without a record thickness, the measured, difference and separator rows are all
			// skipped, not just the record row.
			if (ThicknessRecord != Distance.DataEmpty)
			{
				objs[0] = RecordResource.List_Record;
				objs[1] = Abs(ThicknessRecord);
				objs[2] = string.Empty;
				listView.AddList(objs);

				objs[0] = GetList_Measure(mode);
				objs[1] = Abs(ThicknessMeasure);
				objs[2] = string.Empty;
				listView.AddList(objs);

				objs[0] = RecordResource.View_DiffRecord;
				objs[1] = Abs(ThicknessDiffRecord);
				objs[2] = ThicknessDiffRecordStr;
				listView.AddList(objs);

				objs[0] = RecordResource.View_DiffPlan;
				objs[1] = Abs(ThicknessDiffPlan);
				objs[2] = ThicknessDiffPlanStr;
				listView.AddList(objs);

				// Colours the plan-difference row, the last one added inside this branch.
				CheckData(listView, ThicknessDiffPlan, m_FormCtrlPrmIO.DiffThicknessLo, m_FormCtrlPrmIO.DiffThicknessHi);
				listView.AddList(new Object[] { string.Empty });
			}

			// 改築Ⅰはここ
			objs[0] = AddBrakets(RecordResource.List_DiffHD); objs[1] = m_Code; objs[2] = string.Empty; listView.AddList(objs);
			// Record row shows the horizontal miss against the position-check coordinate.
			objs[0] = RecordResource.List_Record; objs[1] = Abs(ThicknessDiffHDRecord); objs[2] = string.Empty; listView.AddList(objs);
			objs[0] = GetList_Measure(mode); objs[1] = ThicknessDiffHDPlan; objs[2] = string.Empty; listView.AddList(objs);
			// The difference row repeats the measured miss, since that value is itself already a
			// distance from the plan point.
			objs[0] = RecordResource.View_DiffPlan; objs[1] = ThicknessDiffHDPlan; objs[2] = string.Empty; listView.AddList(objs);
			FormCtrlPrmIO io = new FormCtrlPrmIO();
			io.Read();
			// Judged with the limit from freshly read settings, as in AddList_Thickness.
			CheckData_ZeroAccept(listView, ThicknessDiffHDPlan, io.DiffThicknessHD);

			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// 深さリストに追加.
		/// </summary>
		/// <param name="listView"></param>
		private void AddList_Depth(BaseListView listView)
		{
			Object[] objs = new Object[3];
			objs[0] = AddBrakets(RecordResource.List_Depth);
			objs[1] = AddString(m_Code, m_CodeRef);
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Plan;
			// Depths are shown as magnitudes because their sign depends on which of the two points
			// is lower.
			objs[1] = Abs(DepthPlan);
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Measure;
			objs[1] = Abs(DepthMeasure);
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffPlan;
			objs[1] = Abs(DepthDiffPlan);
			objs[2] = DepthDiffPlanStr;
			listView.AddList(objs);
			// Signed depth difference against the depth low and high limits.
			CheckData(listView, DepthDiffPlan, m_FormCtrlPrmIO.DiffDepthLo, m_FormCtrlPrmIO.DiffDepthHi);
			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// 検測用深さを追加する.
		/// </summary>
		/// <param name="listView"></param>
		/// <param name="mode">
		/// true : 検測
		/// false：検測対象　（測量ボタン横にあるデータリスト部分の表示画面）
		/// </param>
		private void AddList_DepthInspect(BaseListView listView, Boolean mode)
		{
			Object[] objs = new Object[3];
			objs[0] = AddBrakets(RecordResource.List_Depth);
			objs[1] = AddString(m_Code, m_CodeRef);
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Plan;
			objs[1] = Abs(DepthPlan);
			objs[2] = string.Empty;
			listView.AddList(objs);

			// Record rows only when a record depth exists.
			if (DepthRecord != Distance.DataEmpty)
			{
				objs[0] = RecordResource.List_Record;
				objs[1] = Abs(DepthRecord);
				objs[2] = string.Empty;
				listView.AddList(objs);
			}

			objs[0] = GetList_Measure(mode);
			objs[1] = Abs(DepthMeasure);
			objs[2] = string.Empty;
			listView.AddList(objs);

			if (DepthRecord != Distance.DataEmpty)
			{
				objs[0] = RecordResource.View_DiffRecord;
				objs[1] = Abs(DepthDiffRecord);
				objs[2] = DepthDiffRecordStr;
				listView.AddList(objs);
			}

			objs[0] = RecordResource.View_DiffPlan;
			objs[1] = Abs(DepthDiffPlan);
			objs[2] = DepthDiffPlanStr;
			listView.AddList(objs);

			// Judges the plan difference, which is the last row added.
			CheckData(listView, DepthDiffPlan, m_FormCtrlPrmIO.DiffDepthLo, m_FormCtrlPrmIO.DiffDepthHi);
			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// 横断面積リストに追加.
		/// </summary>
		/// <param name="listView"></param>
		private void AddList_XSectArea(BaseListView listView)
		{
			Object[] objs = new Object[3];
			objs[0] = AddBrakets(RecordResource.List_XSectArea);
			objs[1] = string.Empty;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Plan;
			// Area cells are strings with a unit suffix, not raw values.
			objs[1] = ToStringArea((XSectAreaPlan));
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Measure;
			objs[1] = ToStringArea((XSectAreaMeasure));
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffPlan;
			objs[1] = ToStringArea((XSectAreaDiffPlan));
			objs[2] = XSectAreaDiffPlanStr;
			listView.AddList(objs);

			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// ㎡⇒文字列化.
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		private static string ToStringArea(Distance input)
		{
			// An empty value gives a blank cell; otherwise the magnitude is formatted with the
			// square-metre suffix from resources.
			if (input == Distance.DataEmpty) { return string.Empty; }
			return AppResources.ToString(Abs(input), false) + RecordResource.View_Square;
		}
		/// <summary>
		/// 検測用横断面積リストに追加.
		/// </summary>
		/// <param name="listView"></param>
		/// <param name="mode">
		/// true : 検測
		/// false：検測対象　（測量ボタン横にあるデータリスト部分の表示画面）
		/// </param>
		private void AddList_XSectAreaInspect(BaseListView listView, Boolean mode)
		{
			Object[] objs = new Object[3];
			objs[0] = AddBrakets(RecordResource.List_XSectArea);
			objs[1] = string.Empty;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Plan;
			objs[1] = ToStringArea((XSectAreaPlan));
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Record;
			objs[1] = ToStringArea((XSectAreaRecord));
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = GetList_Measure(mode);
			objs[1] = ToStringArea(XSectAreaMeasure);
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffRecord;
			// Abs is applied here and again inside ToStringArea, so the cell shows the magnitude;
			// the sign is left to the wording column.
			objs[1] = ToStringArea(Abs(XSectAreaDiffRecord));
			objs[2] = XSectAreaDiffRecordStr;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffPlan;
			objs[1] = ToStringArea(Abs(XSectAreaDiffPlan));
			objs[2] = XSectAreaDiffPlanStr;
			listView.AddList(objs);

			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// 法線線分情報リストに追加.
		/// </summary>
		/// <param name="listView"></param>
		private void AddList_XSectionLineInfo(BaseListView listView)
		{
			// Without a plan line the whole block is skipped. A missing measured line is replaced
			// by a cleared object so the plan rows still appear.
			if (XSectionLineInfoPlan == null) { return; }
			XSectionLineInfo infoWrk = null;
			if (XSectionLineInfoMeasure != null)
			{
				infoWrk = XSectionLineInfoMeasure;
			}
			else
			{
				// The cleared placeholder supplies whatever values Clear leaves for the measured
				// rows.
				infoWrk = new XSectionLineInfo();
				infoWrk.Clear();
			}

			Object[] objs = new Object[3];
			// 法線線分情報：長さ.
			objs[0] = AddBrakets(RecordResource.Label_XSectionLength);
			objs[1] = string.Empty;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Plan;
			// Section-line length for the plan line.
			objs[1] = XSectionLineInfoPlan.Length;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Measure;
			objs[1] = infoWrk.Length;
			objs[2] = string.Empty;
			listView.AddList(objs);

			listView.AddList(new Object[] { string.Empty });

			// 法線線分情報：高さの差.
			objs[0] = AddBrakets(RecordResource.Label_XSectionLength);
			objs[1] = string.Empty;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Plan;
			// Height difference across the plan section line.
			objs[1] = XSectionLineInfoPlan.Height;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Measure;
			objs[1] = infoWrk.Height;
			objs[2] = string.Empty;
			listView.AddList(objs);

			listView.AddList(new Object[] { string.Empty });

			// 法線線分情報：法勾配.
			objs[0] = AddBrakets(RecordResource.Label_XSectionSlope);
			objs[1] = string.Empty;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Plan;
			// Slope values pass through ToString_rVp, which blanks an empty value.
			objs[1] = ToString_rVp(XSectionLineInfoPlan.Slope);
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Measure;
			objs[1] = ToString_rVp(infoWrk.Slope);
			objs[2] = string.Empty;
			listView.AddList(objs);

			listView.AddList(new Object[] { string.Empty });

			// 法線線分情報：法勾配率.
			objs[0] = AddBrakets(RecordResource.Label_XSectionSlopeRatio);
			objs[1] = string.Empty;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Plan;
			// Slope ratio uses ToString_rGd, which blanks an empty value.
			objs[1] = ToString_rGd(XSectionLineInfoPlan.SlopeRatio);
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Measure;
			objs[1] = ToString_rGd(infoWrk.SlopeRatio);
			objs[2] = string.Empty;
			listView.AddList(objs);

			listView.AddList(new Object[] { string.Empty });

			// 法線線分情報：幅員.
			objs[0] = AddBrakets(RecordResource.Label_XSectionWidth);
			objs[1] = string.Empty;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Plan;
			// Line width is shown as a magnitude for both plan and measured.
			objs[1] = Math.Abs(XSectionLineInfoPlan.LineWidth);
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Measure;
			objs[1] = Math.Abs(infoWrk.LineWidth);
			objs[2] = string.Empty;
			listView.AddList(objs);

			listView.AddList(new Object[] { string.Empty });

		}
		/// <summary>
		/// rVp⇒文字列化.
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		private static string ToString_rVp(Double input)
		{
			// The raw double is cast to Distance so it can be compared with the empty marker
			// before formatting.
			if ((Distance)input != Distance.DataEmpty)
			{
				return AppResources.ToString_rVp(input);
			}
			return string.Empty;
		}
		/// <summary>
		/// rGd⇒文字列化.
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		private static string ToString_rGd(Double input)
		{
			if ((Distance)input != Distance.DataEmpty)
			{
				// Cast to Distance because this formatter takes that type, unlike ToString_rVp.
				return AppResources.ToString_rGd((Distance)input);
			}
			return string.Empty;
		}
		/// <summary>
		/// 結果をリストに追加.
		/// </summary>
		/// <param name="listView"></param>
		private void AddList_Results(BaseListView listView)
		{
			// Summary block for the target point: height, offset and cumulative-distance
			// differences, each judged right after its row.
			Object[] objs = new Object[3];
			objs[0] = AddBrakets(RecordResource.List_Results);
			objs[1] = m_Code;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_DiffHeight;
			objs[1] = Abs(HeightDiffPlan);
			objs[2] = HeightDiffPlanStr;
			listView.AddList(objs);
			// Height uses the low/high range check on the signed difference.
			CheckData(listView, HeightDiffPlan, m_FormCtrlPrmIO.DiffHeightLo, m_FormCtrlPrmIO.DiffHeightHi);

			objs[0] = RecordResource.List_DiffCLLength;
			objs[1] = Abs(CLLengthDiffPlan);
			objs[2] = CLLengthDiffPlanStr;
			listView.AddList(objs);
			// Offset uses the single-limit check on the magnitude: with a limit of 0.10, a
			// difference of -0.08 passes and 0.12 fails. A limit of exactly zero passes everything
			// in this mode.
			CheckData(listView, CLLengthDiffPlan, m_FormCtrlPrmIO.DiffCLLength);

			objs[0] = RecordResource.List_XSection;
			objs[1] = Abs(CumulativeDistDiffPlan);
			objs[2] = CumulativeDistDiffPlanStr;
			listView.AddList(objs);
			// Cumulative distance here uses the rounded zero-accept check, while
			// AddList_CumulativeDist uses the plain single-limit check.
			CheckData_ZeroAccept(listView, CumulativeDistDiffPlan, m_FormCtrlPrmIO.DiffXSection);

			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// 結果をリストに追加.(参照点).
		/// </summary>
		/// <param name="listView"></param>
		private void AddList_ResultsRef(BaseListView listView)
		{
			// Same as AddList_Results but for the reference point and its code.
			Object[] objs = new Object[3];
			objs[0] = AddBrakets(RecordResource.List_Results);
			objs[1] = m_CodeRef;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_DiffHeight;
			objs[1] = Abs(HeightDiffPlanRef);
			objs[2] = HeightDiffPlanRefStr;
			listView.AddList(objs);
			CheckData(listView, HeightDiffPlanRef, m_FormCtrlPrmIO.DiffHeightLo, m_FormCtrlPrmIO.DiffHeightHi);

			objs[0] = RecordResource.List_DiffCLLength;
			objs[1] = Abs(CLLengthDiffPlanRef);
			objs[2] = CLLengthDiffPlanRefStr;
			listView.AddList(objs);
			CheckData(listView, CLLengthDiffPlanRef, m_FormCtrlPrmIO.DiffCLLength);

			objs[0] = RecordResource.List_XSection;
			objs[1] = Abs(CumulativeDistDiffPlanRef);
			objs[2] = CumulativeDistDiffPlanRefStr;
			listView.AddList(objs);
			CheckData_ZeroAccept(listView, CumulativeDistDiffPlanRef, m_FormCtrlPrmIO.DiffXSection);

			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// 検測用結果をリストに追加
		/// </summary>
		/// <param name="listView"></param>
		private void AddList_ResultsInspect(BaseListView listView)
		{
			// Inspection summary: each quantity has a sub-header, a record difference and a plan
			// difference; only the plan difference is judged.
			Object[] objs = new Object[3];
			objs[0] = AddBrakets(RecordResource.List_Results);
			objs[1] = m_Code;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = AddBrakets(RecordResource.List_DiffHeight);
			objs[1] = string.Empty;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffRecord;
			objs[1] = Abs(HeightDiffRecord);
			objs[2] = HeightDiffRecordStr;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffPlan;
			objs[1] = Abs(HeightDiffPlan);
			objs[2] = HeightDiffPlanStr;
			listView.AddList(objs);

			CheckData(listView, HeightDiffPlan, m_FormCtrlPrmIO.DiffHeightLo, m_FormCtrlPrmIO.DiffHeightHi);

			objs[0] = AddBrakets(RecordResource.List_DiffCLLength);
			objs[1] = string.Empty;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffRecord;
			objs[1] = Abs(CLLengthDiffRecord);
			objs[2] = CLLengthDiffRecordStr;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffPlan;
			objs[1] = Abs(CLLengthDiffPlan);
			objs[2] = CLLengthDiffPlanStr;
			listView.AddList(objs);
			CheckData(listView, CLLengthDiffPlan, m_FormCtrlPrmIO.DiffCLLength);

			objs[0] = AddBrakets(RecordResource.List_XSection);
			// The cumulative-distance sub-header also carries a descriptive resource text in the
			// value column.
			objs[1] = RecordResource.List_DiffCumulativeDist;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffRecord;
			objs[1] = Abs(CumulativeDistDiffRecord);
			objs[2] = CumulativeDistDiffRecordStr;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffPlan;
			objs[1] = Abs(CumulativeDistDiffPlan);
			objs[2] = CumulativeDistDiffPlanStr;
			listView.AddList(objs);
			// The plan difference for cumulative distance is judged with the rounded zero-accept
			// rule.
			CheckData_ZeroAccept(listView, CumulativeDistDiffPlan, m_FormCtrlPrmIO.DiffXSection);

			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// 検測用結果をリストに追加(参照点)
		/// </summary>
		/// <param name="listView"></param>
		private void AddList_ResultsInspectRef(BaseListView listView)
		{
			Object[] objs = new Object[3];
			objs[0] = AddBrakets(RecordResource.List_Results);
			objs[1] = m_CodeRef;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = AddBrakets(RecordResource.List_DiffHeight);
			objs[1] = string.Empty;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffRecord;
			objs[1] = Abs(HeightDiffRecordRef);
			objs[2] = HeightDiffRecordRefStr;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffPlan;
			objs[1] = Abs(HeightDiffPlanRef);
			objs[2] = HeightDiffPlanRefStr;
			listView.AddList(objs);

			CheckData(listView, HeightDiffPlanRef, m_FormCtrlPrmIO.DiffHeightLo, m_FormCtrlPrmIO.DiffHeightHi);

			objs[0] = AddBrakets(RecordResource.List_DiffCLLength);
			objs[1] = string.Empty;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffRecord;
			objs[1] = Abs(CLLengthDiffRecordRef);
			objs[2] = CLLengthDiffRecordRefStr;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffPlan;
			objs[1] = Abs(CLLengthDiffPlanRef);
			objs[2] = CLLengthDiffPlanRefStr;
			listView.AddList(objs);
			CheckData(listView, CLLengthDiffPlanRef, m_FormCtrlPrmIO.DiffCLLength);

			objs[0] = AddBrakets(RecordResource.List_XSection);
			objs[1] = RecordResource.List_DiffCumulativeDist;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffRecord;
			objs[1] = Abs(CumulativeDistDiffRecordRef);
			objs[2] = CumulativeDistDiffRecordRefStr;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffPlan;
			objs[1] = Abs(CumulativeDistDiffPlanRef);
			objs[2] = CumulativeDistDiffPlanRefStr;
			listView.AddList(objs);
			CheckData_ZeroAccept(listView, CumulativeDistDiffPlanRef, m_FormCtrlPrmIO.DiffXSection);

			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// CL離れをリストに追加.
		/// </summary>
		/// <param name="bShowRedOrBlue">バックカラー赤・青表示</param>
		private void AddList_CLLength(BaseListView listView, Boolean bShowRedOrBlue)
		{
			Object[] objs = new Object[3];
			objs[0] = AddBrakets(RecordResource.List_CLLength);
			// The header's value column carries a descriptive resource text instead of a code.
			objs[1] = RecordResource.DekigataValue_DiffCLLength;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Plan;
			objs[1] = CLLengthPlan;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Measure;
			objs[1] = CLLengthMeasure;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffPlan;
			objs[1] = Abs(CLLengthDiffPlan);
			objs[2] = CLLengthDiffPlanStr;
			listView.AddList(objs);
			if (bShowRedOrBlue)
			{
				// Colour only when requested; otherwise the difference row keeps its default
				// colour.
				CheckData(listView, CLLengthDiffPlan, m_FormCtrlPrmIO.DiffCLLength);
			}
			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// CL離れをリストに追加　(参照点)
		/// </summary>
		/// <param name="bShowRedOrBlue">バックカラー赤・青表示</param>
		private void AddList_CLLengthRef(BaseListView listView, Boolean bShowRedOrBlue)
		{
			Object[] objs = new Object[3];
			objs[0] = AddBrakets(RecordResource.List_CLLength);
			objs[1] = RecordResource.DekigataValue_DiffCLLength;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Plan;
			objs[1] = CLLengthPlanRef;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Measure;
			objs[1] = CLLengthMeasureRef;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffPlan;
			objs[1] = Abs(CLLengthDiffPlanRef);
			objs[2] = CLLengthDiffPlanRefStr;
			listView.AddList(objs);
			if (bShowRedOrBlue)
			{
				CheckData(listView, CLLengthDiffPlanRef, m_FormCtrlPrmIO.DiffCLLength);
			}
			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// ユーザーリスト CL離れをリストに追加.
		/// </summary>
		/// <param name="bShowRedOrBlue">バックカラー赤・青表示</param>
		private void AddList_CLLengthUser(BaseListView listView, Boolean bShowRedOrBlue)
		{
			Object[] objs = new Object[3];
			objs[0] = AddBrakets(RecordResource.List_CLLength);
			objs[1] = RecordResource.DekigataValue_DiffCLLength;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Plan;
			if (bShowRedOrBlue)
			{
				// Unregistered points have no plan offset, so the cell is blanked.
				objs[1] = CLLengthPlan;
			}
			else
			{
				objs[1] = string.Empty;
			}
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Measure;
			objs[1] = CLLengthMeasure;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffPlan;
			if (bShowRedOrBlue)
			{
				objs[1] = Abs(CLLengthDiffPlan);
				objs[2] = CLLengthDiffPlanStr;
			}
			else
			{
				objs[1] = string.Empty;
				objs[2] = string.Empty;
			}
			listView.AddList(objs);
			if (bShowRedOrBlue)
			{
				CheckData(listView, CLLengthDiffPlan, m_FormCtrlPrmIO.DiffCLLength);
			}
			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// 検測用CL離れをリストに追加.
		/// </summary>
		/// <param name="listView"></param>
		/// <param name="mode">
		/// true : 検測
		/// false：検測対象　（測量ボタン横にあるデータリスト部分の表示画面）
		/// </param>
		private void AddList_CLLengthInspect(BaseListView listView, Boolean mode)
		{
			Object[] objs = new Object[3];
			objs[0] = AddBrakets(RecordResource.List_CLLength);
			objs[1] = RecordResource.DekigataValue_DiffCLLength;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Plan;
			objs[1] = CLLengthPlan;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Record;
			objs[1] = CLLengthRecord;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = GetList_Measure(mode);
			// The measured row shows the Inspect offset, which equals the Measure offset after
			// CalcFormCtrl.
			objs[1] = CLLengthInspect;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffRecord;
			objs[1] = Abs(CLLengthDiffRecord);
			objs[2] = CLLengthDiffRecordStr;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffPlan;
			objs[1] = Abs(CLLengthDiffPlan);
			objs[2] = CLLengthDiffPlanStr;
			listView.AddList(objs);
			// Only the plan difference is judged; the record difference row stays uncoloured.
			CheckData(listView, CLLengthDiffPlan, m_FormCtrlPrmIO.DiffCLLength);
			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// 検測用CL離れをリストに追加　(参照点).
		/// </summary>
		/// <param name="listView"></param>
		/// <param name="mode">
		///  true : 検測
		///  false：検測対象　（測量ボタン横にあるデータリスト部分の表示画面）
		/// </param>
		private void AddList_CLLengthInspectRef(BaseListView listView, Boolean mode)
		{
			Object[] objs = new Object[3];
			objs[0] = AddBrakets(RecordResource.List_CLLength);
			objs[1] = RecordResource.DekigataValue_DiffCLLength;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Plan;
			objs[1] = CLLengthPlanRef;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Record;
			objs[1] = CLLengthRecordRef;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = GetList_Measure(mode);
			objs[1] = CLLengthInspectRef;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffRecord;
			objs[1] = Abs(CLLengthDiffRecordRef);
			objs[2] = CLLengthDiffRecordRefStr;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffPlan;
			objs[1] = Abs(CLLengthDiffPlanRef);
			objs[2] = CLLengthDiffPlanRefStr;
			listView.AddList(objs);
			CheckData(listView, CLLengthDiffPlanRef, m_FormCtrlPrmIO.DiffCLLength);
			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// 断面距離をリストに追加.
		/// </summary>
		/// <param name="listView"></param>
		private void AddList_CumulativeDist(BaseListView listView)
		{
			Object[] objs = new Object[3];
			objs[0] = AddBrakets(RecordResource.List_CumulativeDist);
			objs[1] = RecordResource.DekigataValue_DiffXSection;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Plan;
			objs[1] = CumulativeDistPlan;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Measure;
			objs[1] = CumulativeDistMeasure;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffPlan;
			objs[1] = Abs(CumulativeDistDiffPlan);
			objs[2] = CumulativeDistDiffPlanStr;
			listView.AddList(objs);
			// Single-limit check on the magnitude of the distance difference.
			CheckData(listView, CumulativeDistDiffPlan, m_FormCtrlPrmIO.DiffXSection);
			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// 断面距離をリストに追加.
		/// </summary>
		/// <param name="listView"></param>
		private void AddList_CumulativeDistRef(BaseListView listView)
		{
			Object[] objs = new Object[3];
			objs[0] = AddBrakets(RecordResource.List_CumulativeDist);
			objs[1] = RecordResource.DekigataValue_DiffXSection;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Plan;
			objs[1] = CumulativeDistPlanRef;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Measure;
			objs[1] = CumulativeDistMeasureRef;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffPlan;
			objs[1] = Abs(CumulativeDistDiffPlanRef);
			objs[2] = CumulativeDistDiffPlanRefStr;
			listView.AddList(objs);
			// Reference-point cumulative distance, judged the same way.
			CheckData(listView, CumulativeDistDiffPlanRef, m_FormCtrlPrmIO.DiffXSection);
			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// 検測用断面距離をリストに追加.
		/// </summary>
		/// <param name="listView"></param>
		/// <param name="mode">
		/// true : 検測
		/// false：検測対象　（測量ボタン横にあるデータリスト部分の表示画面）
		/// </param>
		private void AddList_CumulativeDistInspect(BaseListView listView, Boolean mode)
		{
			Object[] objs = new Object[3];
			objs[0] = AddBrakets(RecordResource.List_CumulativeDist);
			objs[1] = RecordResource.DekigataValue_DiffXSection;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Plan;
			objs[1] = CumulativeDistPlan;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Record;
			objs[1] = CumulativeDistRecord;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = GetList_Measure(mode);
			// The measured row shows the Inspect distance, computed from the same work coordinate
			// as Measure.
			objs[1] = CumulativeDistInspect;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffRecord;
			objs[1] = Abs(CumulativeDistDiffRecord);
			objs[2] = CumulativeDistDiffRecordStr;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffPlan;
			objs[1] = Abs(CumulativeDistDiffPlan);
			objs[2] = CumulativeDistDiffPlanStr;
			listView.AddList(objs);
			CheckData(listView, CumulativeDistDiffPlan, m_FormCtrlPrmIO.DiffXSection);
			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// 検測用断面距離をリストに追加(参照点).
		/// </summary>
		/// <param name="listView"></param>
		/// <param name="mode">
		/// true : 検測
		/// false：検測対象　（測量ボタン横にあるデータリスト部分の表示画面）
		/// </param>
		private void AddList_CumulativeDistInspectRef(BaseListView listView, Boolean mode)
		{
			Object[] objs = new Object[3];
			objs[0] = AddBrakets(RecordResource.List_CumulativeDist);
			objs[1] = RecordResource.DekigataValue_DiffXSection;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Plan;
			objs[1] = CumulativeDistPlanRef;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Record;
			objs[1] = CumulativeDistRecordRef;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = GetList_Measure(mode);
			objs[1] = CumulativeDistInspectRef;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffRecord;
			objs[1] = Abs(CumulativeDistDiffRecordRef);
			objs[2] = CumulativeDistDiffRecordRefStr;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffPlan;
			objs[1] = Abs(CumulativeDistDiffPlanRef);
			objs[2] = CumulativeDistDiffPlanRefStr;
			listView.AddList(objs);
			CheckData(listView, CumulativeDistDiffPlanRef, m_FormCtrlPrmIO.DiffXSection);
			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// CL差をリストに追加.
		/// </summary>
		/// <param name="listView"></param>
		private void AddList_CLDiffHeight(BaseListView listView)
		{
			// Centre-relative height rows are shown without any pass/fail colouring.
			Object[] objs = new Object[3];
			objs[0] = AddBrakets(RecordResource.List_CLDiffHeight);
			objs[1] = string.Empty;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Plan;
			objs[1] = CLDiffHeightPlan;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Measure;
			objs[1] = CLDiffHeightMeasure;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffPlan;
			objs[1] = Abs(CLDiffHeightDiffPlan);
			objs[2] = CLDiffHeightDiffPlanStr;
			listView.AddList(objs);
			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// CL差をリストに追加　(参照点).
		/// </summary>
		/// <param name="listView"></param>
		private void AddList_CLDiffHeightRef(BaseListView listView)
		{
			Object[] objs = new Object[3];
			objs[0] = AddBrakets(RecordResource.List_CLDiffHeight);
			objs[1] = string.Empty;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Plan;
			objs[1] = CLDiffHeightPlanRef;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Measure;
			objs[1] = CLDiffHeightMeasureRef;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffPlan;
			objs[1] = Abs(CLDiffHeightDiffPlanRef);
			objs[2] = CLDiffHeightDiffPlanRefStr;
			listView.AddList(objs);
			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// ユーザーリスト CL差をリストに追加.
		/// </summary>
		/// <param name="listView"></param>
		/// <param name="bShowRedOrBlue">バックカラー赤・青表示</param>
		private void AddList_CLDiffHeightUser(BaseListView listView, Boolean bShowRedOrBlue)
		{
			Object[] objs = new Object[3];
			objs[0] = AddBrakets(RecordResource.List_CLDiffHeight);
			objs[1] = string.Empty;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Plan;
			if (bShowRedOrBlue)
			{
				// Plan cell only for a registered point.
				objs[1] = CLDiffHeightPlan;
			}
			else
			{
				objs[1] = string.Empty;
			}
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Measure;
			objs[1] = CLDiffHeightMeasure;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffPlan;
			if (bShowRedOrBlue)
			{
				// The difference is shown only for a registered point; otherwise both cells are
				// blank.
				objs[1] = Abs(CLDiffHeightDiffPlan);
				objs[2] = CLDiffHeightDiffPlanStr;
			}
			else
			{
				objs[1] = string.Empty;
				objs[2] = string.Empty;
			}
			listView.AddList(objs);

			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// 検測用CL差をリストに追加.
		/// </summary>
		/// <param name="listView"></param>
		/// <param name="mode">
		/// true : 検測
		/// false：検測対象　（測量ボタン横にあるデータリスト部分の表示画面）
		/// </param>
		private void AddList_CLDiffHeightInspect(BaseListView listView, Boolean mode)
		{
			Object[] objs = new Object[3];
			objs[0] = AddBrakets(RecordResource.List_CLDiffHeight);
			objs[1] = string.Empty;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Plan;
			objs[1] = CLDiffHeightPlan;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Record;
			objs[1] = CLDiffHeightRecord;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = GetList_Measure(mode);
			// The inspection measured row uses the Inspect centre-relative height.
			objs[1] = CLDiffHeightInspect;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffRecord;
			objs[1] = Abs(CLDiffHeightDiffRecord);
			objs[2] = CLDiffHeightDiffRecordStr;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffPlan;
			objs[1] = Abs(CLDiffHeightDiffPlan);
			objs[2] = CLDiffHeightDiffPlanStr;
			listView.AddList(objs);

			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// 検測用CL差をリストに追加　(参照点).
		/// </summary>
		/// <param name="listView"></param>
		/// <param name="mode">
		///  true : 検測
		///  false：検測対象　（測量ボタン横にあるデータリスト部分の表示画面）
		/// </param>
		private void AddList_CLDiffHeightInspectRef(BaseListView listView, Boolean mode)
		{
			Object[] objs = new Object[3];
			objs[0] = AddBrakets(RecordResource.List_CLDiffHeight);
			objs[1] = string.Empty;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Plan;
			objs[1] = CLDiffHeightPlanRef;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Record;
			objs[1] = CLDiffHeightRecordRef;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = GetList_Measure(mode);
			objs[1] = CLDiffHeightInspectRef;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffRecord;
			objs[1] = Abs(CLDiffHeightDiffRecordRef);
			objs[2] = CLDiffHeightDiffRecordRefStr;
			listView.AddList(objs);

			objs[0] = RecordResource.View_DiffPlan;
			objs[1] = Abs(CLDiffHeightDiffPlanRef);
			objs[2] = CLDiffHeightDiffPlanRefStr;
			listView.AddList(objs);

			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// 座標をりストに追加.
		/// </summary>
		/// <param name="listView"></param>
		private void AddList_Coord(RecordModuleData data, BaseListView listView)
		{
			// Plan coordinate block headed with the composed point's code, followed by a
			// separator.
			AddList_Coord(listView, RecordResource.List_CoordPlan,
				data.ComposedPoint.Code, data.ComposedPoint.Coordinate);
			listView.AddList(new Object[] { string.Empty });
			SurveyCoordinate coord
				= data.FormControlMeasurePoint.SurveyCoordinate;
			// Measured coordinate block uses the point name from the measurement point's survey
			// coordinate.
			AddList_Coord(listView, RecordResource.List_CoordMeasure,
				coord.PointName, coord.Coordinate);
			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// 座標をりストに追加　(参照点).
		/// </summary>
		/// <param name="listView"></param>
		private void AddList_CoordRef(RecordModuleData data, BaseListView listView)
		{
			AddList_Coord(listView, RecordResource.List_CoordPlan,
				data.ComposedPointRef.Code, data.ComposedPointRef.Coordinate);
			listView.AddList(new Object[] { string.Empty });
			// The measured side shows CoordRecRef, which AddList may have just replaced with
			// CoordWorkerRef in the user survey-point case.
			AddList_Coord(listView, RecordResource.List_CoordMeasure,
				data.CoordRecRef.PointName, data.CoordRecRef.Coordinate);
			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// ユーザーリスト座標をリストに追加.
		/// </summary>
		/// <param name="listView"></param>
		/// <param name="bShowRedOrBlue">バックカラー赤・青表示</param>
		private void AddList_CoordUser(RecordModuleData data, BaseListView listView, Boolean bShowRedOrBlue)
		{
			// Placeholder with every component empty, used when the point is unregistered so no
			// plan coordinate is shown.
			Coordinate coordPlan = new Coordinate(Distance.DataEmpty, Distance.DataEmpty, Distance.DataEmpty);
			if (bShowRedOrBlue)
			{
				coordPlan = data.ComposedPoint.Coordinate;
			}
			// The three-argument overload adds its own blank row after each block.
			AddList_Coord(listView, RecordResource.List_CoordPlan, coordPlan);
			AddList_Coord(listView, RecordResource.List_CoordMeasure, data.FormControlMeasurePoint.SurveyCoordinate.Coordinate);
		}
		/// <summary>
		/// 検測用座標をリストに追加.
		/// </summary>
		/// <param name="listView"></param>
		private void AddList_CoordInspect(RecordModuleData data, BaseListView listView)
		{
			AddList_Coord(listView, RecordResource.List_CoordPlan,
				data.ComposedPoint.Code, data.ComposedPoint.Coordinate);
			listView.AddList(new Object[] { string.Empty });
			// Inspection adds a record coordinate block between the plan and measured blocks.
			AddList_Coord(listView, RecordResource.List_CoordRecord,
				data.CoordRec.PointName, data.CoordRec.Coordinate);
			listView.AddList(new Object[] { string.Empty });
			AddList_Coord(listView, RecordResource.List_CoordMeasure,
				data.FormControlMeasurePoint.SurveyCoordinate.PointName, data.FormControlMeasurePoint.SurveyCoordinate.Coordinate);
			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// 検測用座標をリストに追加　(参照点).
		/// </summary>
		/// <param name="listView"></param>
		private void AddList_CoordInspectRef(RecordModuleData data, BaseListView listView)
		{
			AddList_Coord(listView, RecordResource.List_CoordPlan,
				data.ComposedPointRef.Code, data.ComposedPointRef.Coordinate);
			listView.AddList(new Object[] { string.Empty });
			AddList_Coord(listView, RecordResource.List_CoordRecord,
				data.CoordRecRef.PointName, data.CoordRecRef.Coordinate);
			listView.AddList(new Object[] { string.Empty });
			// The reference measured coordinate comes from CoordWorkerRef here, not from
			// CoordRecRef as in AddList_CoordRef.
			AddList_Coord(listView, RecordResource.List_CoordMeasure,
				data.CoordWorkerRef.PointName, data.CoordWorkerRef.Coordinate);
			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// 先頭、末尾にスクロールする.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="listView"></param>
		private static void ListScroll(RecordModuleData data, BaseListView listView)
		{
			// Chooses scroll targets by section type. Height-type surveys are never scrolled
			// because of the IsTypeSurveyNotHeight gate.
			switch (data.TypeXSection)
			{
				case RecordModuleData.FormCtrlXSectionType.Control:
					if (data.WorkerType == FormControlMeasurePoint.MeasureSectionType.WorkerSettingPoint)
					{
						if (IsTypeSurveyNotHeight(data))
						{
							ListScroll(data.RecordWay, listView, false);
						}
					}
					else
					{
						if (IsTypeSurveyNotHeight(data))
						{
							// A complete three-dimensional record coordinate switches the scroll
							// to the longer inspection targets.
							Boolean isExist = data.CoordRec.IsExist3D();
							ListScroll(data.RecordWay, listView, isExist);
						}
					}
					break;

				case RecordModuleData.FormCtrlXSectionType.User:
					if (IsTypeSurveyNotHeight(data))
					{
						ListScroll(data.RecordWay, listView, false);
					}
					break;

				case RecordModuleData.FormCtrlXSectionType.Inspect:
					if (IsTypeSurveyNotHeight(data))
					{
						Boolean isExist = data.CoordRec.IsExist3D();
						ListScroll(data.RecordWay, listView, isExist);
					}
					break;
			}
		}
		/// <summary>
		/// 計測方法設定 移動して配置を表示する機能を追加.
		/// 表示項目によってListViewの末尾が異なるケースの対応を行う.
		/// </summary>
		/// <param name="recordWay"></param>
		/// <param name="listView"></param>
		/// <param name="mode">
		/// true : 検測
		/// false：検測対象　（測量ボタン横にあるデータリスト部分の表示画面）
		/// </param>
		private static void ListScroll(RecordModuleData.Record_Way recordWay, BaseListView listView, Boolean mode)
		{
			// Traced: Record way with mode false gives rows 10 then 5; any other way gives 15 then
			// 5; mode true always gives 15 then 10.
			int idx_head = recordWay == RecordModuleData.Record_Way.Record ? 10 : 15;
			int idx_tail = 5;
			if (mode == true)
			{
				idx_head = 15;
				idx_tail = 10;
			}
			// The head row is made visible first and the tail row second, so the tail row wins
			// where both cannot be shown.
			listView.EnsureVisible(idx_head);
			listView.EnsureVisible(idx_tail);
		}
		/// <summary>
		/// 先頭、末尾にスクロールする（高さの差はスクロールしない）
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		private static Boolean IsTypeSurveyNotHeight(RecordModuleData data)
		{
			// True only for width, slope, thickness, depth and area; height and all other types
			// return false.
			if ((data.TypeSurvey == RecordModuleData.FormCtrlType.Width) ||
				 (data.TypeSurvey == RecordModuleData.FormCtrlType.Slope) ||
				 (data.TypeSurvey == RecordModuleData.FormCtrlType.Thickness) ||
				 (data.TypeSurvey == RecordModuleData.FormCtrlType.Depth) ||
				 (data.TypeSurvey == RecordModuleData.FormCtrlType.XSectArea)
				 )
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// 検測と検測対象のラベルの文字列を返却する.
		/// </summary>
		/// <param name="mode"></param>
		/// <returns></returns>
		private static string GetList_Measure(Boolean mode)
		{
			// False gives the plain measured label, true the inspection label.
			if (mode == false)
			{
				return RecordResource.List_Measure;
			}
			return RecordResource.List_MeasureInspect;
		}

		#endregion

		#region AddList(ユーザー)

		/// <summary>
		/// サブ項目計算結果をりストに追加.
		/// </summary>
		/// <param name="listView"></param>
		private void AddList_ResultsUser_MsrPntCode(BaseListView listView)
		{
			// Registered user point: the three differences, with height and offset coloured and
			// the centre-relative height left plain.
			Object[] objs = new Object[3];
			objs[0] = AddBrakets(RecordResource.List_Results);
			objs[1] = string.Empty;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_DiffHeight;
			objs[1] = Abs(HeightDiffPlan);
			objs[2] = HeightDiffPlanStr;
			listView.AddList(objs);
			CheckData(listView, HeightDiffPlan, m_FormCtrlPrmIO.DiffHeightLo, m_FormCtrlPrmIO.DiffHeightHi);

			objs[0] = RecordResource.List_DiffCLLength;
			objs[1] = Abs(CLLengthDiffPlan);
			objs[2] = CLLengthDiffPlanStr;
			listView.AddList(objs);
			CheckData(listView, CLLengthDiffPlan, m_FormCtrlPrmIO.DiffCLLength);

			// TEL施設管理対応.
			objs[0] = RecordResource.List_CLDiffHeight;
			objs[1] = Abs(CLDiffHeightDiffPlan);
			objs[2] = CLDiffHeightDiffPlanStr;
			listView.AddList(objs);

			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// サブ項目計算結果をりストに追加.
		/// </summary>
		/// <param name="listView"></param>
		private void AddList_ResultsUser_NoMsrPntCode(BaseListView listView)
		{
			// Unregistered user point: only measured height, offset and centre-relative height,
			// with no differences or colours.
			Object[] objs = new Object[3];
			objs[0] = AddBrakets(RecordResource.List_Results);
			objs[1] = string.Empty;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.Height_HS;
			objs[1] = HeightMeasure;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_CLLengthValue;
			objs[1] = CLLengthMeasure;
			objs[2] = string.Empty;
			listView.AddList(objs);

			// TEL施設管理対応.
			objs[0] = RecordResource.List_CLDiffHeight;
			objs[1] = CLDiffHeightMeasure;
			objs[2] = string.Empty;
			listView.AddList(objs);

			listView.AddList(new Object[] { string.Empty });
		}

		/// <summary>
		/// 座標情報を追加.
		/// </summary>
		/// <param name="listView"></param>
		/// <param name="str"></param>
		/// <param name="coord"></param>
		private static void AddList_Coord(BaseListView listView,
																				string str, Coordinate coord)
		{
			// Adds a blank name and a separator row after the block.
			AddList_Coord(listView, str, string.Empty, coord);
			listView.AddList(new Object[] { string.Empty });
		}
		/// <summary>
		/// 座標情報を追加.
		/// </summary>
		/// <param name="listView"></param>
		/// <param name="label"></param>
		/// <param name="name">点名</param>
		/// <param name="coord"></param>
		private static void AddList_Coord(BaseListView listView,
			string label, string name, Coordinate coord)
		{
			// The header row has only two cells, label and name; the coordinate itself follows in
			// vertical rows.
			Object[] objs = new Object[2];
			objs[0] = AddBrakets(label);
			objs[1] = name;
			listView.AddList(objs);
			// Coordinate components are added as separate vertical rows instead of one wide row.
			listView.AddListVertical3D(coord);	//縦表示への変更に伴い、「AddListVertical3D」を使用する.
		}
		/// <summary>
		/// 文字列を括弧で括る.
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		private static string AddBrakets(String input)
		{
			// Wraps the label in the bracket characters from resources.
			return RecordResource.Braket_Left + input + RecordResource.Braket_Right;
		}
		/// <summary>
		/// 文字列を括弧で括る.
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		private static string AddBraketsAngle(String input)
		{
			return RecordResource.Braket_AngleLeft + input + RecordResource.Braket_AngleRight;
		}
		/// <summary>
		/// 文字列を括弧で括る. "【"と"】"
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		private static string AddBraketsCurve(String input)
		{
			return RecordResource.Braket_CurveLeft + input + RecordResource.Braket_CurveRight;
		}

		#endregion

		#region Common

		/// <summary>
		/// 符号を反転し返却する.
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		public static Distance Abs(Distance input)
		{
			// Returns the magnitude rather than negating: -0.03 and 0.03 both give 0.03.
			return (Distance)Math.Abs(input);
		}

		#endregion

		#region CheckData

		// 判断時（-を含む値）と表示時（-を含まない値）がそれぞれ存在している。

		/// <summary>
		/// テストデータを入力し、バックカラーの赤と青の判定を行う.
		/// </summary>
		/// <param name="listView"></param>
		/// <param name="data"></param>
		/// <param name="dataRef"></param>
		private static void CheckData(BaseListView listView, Distance data, Distance dataRef)
		{
			// Defaults to the mode where a zero limit passes everything.
			CheckData(listView, data, dataRef, false);
		}
		/// <summary>
		/// テストデータを入力し、バックカラーの赤と青の判定を行う.
		/// </summary>
		/// <param name="listView"></param>
		/// <param name="data"></param>
		/// <param name="dataRef"></param>
		/// <param name="mode">
		/// true：0(ゼロ)含む
		/// false：0(ゼロ)含まない
		/// </param>
		private static void CheckData(BaseListView listView, Distance data, Distance dataRef, Boolean mode)
		{
			// 対象データがNULL
			if (data == Distance.DataEmpty)
			{
				// An empty value counts as passing and is tinted light blue.
				SetBackColor(listView, Color.LightBlue);
				return;
			}
			// Note the argument order: the limit comes first and the value second.
			Boolean check = Compare(dataRef, data, mode);
			SetBackColor(listView, check);
		}
		/// <summary>
		/// テストデータを入力し、バックカラーの赤と青の判定を行う.
		/// </summary>
		/// <param name="listView"></param>
		/// <param name="data"></param>
		/// <param name="dataLo"></param>
		/// <param name="dataHi"></param>
		private static void CheckData(BaseListView listView, Distance data, Distance dataLo, Distance dataHi)
		{
			// 対象データがNULL
			if (data == Distance.DataEmpty)
			{
				SetBackColor(listView, Color.LightBlue);
				return;
			}
			// The low/high overload is chosen by argument count, with the value passed last.
			Boolean check = Compare(dataLo, dataHi, data);
			SetBackColor(listView, check);
		}
		/// <summary>
		/// CR項目用 バックカラーの赤と青の判定。誤差を考慮したZero判定.
		/// </summary>
		/// <param name="listView"></param>
		/// <param name="data"></param>
		/// <param name="dataRef"></param>
		private static void CheckData_ZeroAccept(BaseListView listView, Distance data, Distance dataRef)
		{
			// 対象データがNULL
			if (data == Distance.DataEmpty)
			{
				SetBackColor(listView, Color.LightBlue);
				return;
			}
			// Rounds before comparing, so tiny residues near the limit do not fail.
			Boolean check = Compare_ZeroAccept(dataRef, data);
			SetBackColor(listView, check);
		}

		/// <summary>
		/// 最終行のバックカラーの変更
		/// </summary>
		/// <param name="listView"></param>
		/// <param name="mode">
		/// true  : 青
		/// false : 赤
		/// </param>
		private static void SetBackColor(BaseListView listView, Boolean mode)
		{
			// TRUE : 青
			// FALSE: 赤
			if (mode == false)
			{
				// False means out of tolerance and is shown light pink; true is light blue.
				SetBackColor(listView, Color.LightPink);
			}
			else
			{
				SetBackColor(listView, Color.LightBlue);
			}
		}
		/// <summary>
		/// 最終行のバックカラーの変更
		/// </summary>
		/// <param name="listView"></param>
		/// <param name="input"></param>
		private static void SetBackColor(BaseListView listView, Color input)
		{
			if (listView != null)
			{
				// Always colours the last row, so callers must add the row to judge first. The
				// list must hold at least one row.
				listView.Items[listView.Items.Count - 1].BackColor = input;
			}
		}
		/// <summary>
		/// "-"を入れて結合
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		private static String AddString(String a, String b)
		{
			// Joins with a hyphen only when both codes are non-empty; otherwise returns an empty
			// string.
			if (a != string.Empty && b != string.Empty)
			{
				return a + "-" + b;
			}
			return string.Empty;
		}
		/// <summary>
		/// 規格値：下限値、上限値、差／差　(アバウトok→プリズム切り替え)
		/// </summary>
		/// <param name="inputLo"></param>
		/// <param name="inputHi"></param>
		/// <param name="input">差</param>
		/// <returns></returns>
		public static Boolean Compare(Distance inputLo, Distance inputHi, Distance input)
		{
			// Four cases. Both limits: pass when Lo <= value <= Hi, e.g. -0.05 <= 0.02 <= 0.05.
			// Only Hi: pass when value <= Hi. Only Lo: pass when Lo <= value. No limits: always
			// pass.
			if (inputLo != Distance.DataEmpty && inputHi != Distance.DataEmpty)
			{
				if (inputLo <= input && input <= inputHi) { return true; }
			}
			else if (inputLo == Distance.DataEmpty && inputHi != Distance.DataEmpty)
			{	// ＝　アバウトok
				if (input <= inputHi) { return true; }
			}
			else if (inputLo != Distance.DataEmpty && inputHi == Distance.DataEmpty)
			{	// ＝　プリズム切り替え
				if (inputLo <= input) { return true; }
			}
			else
			{	// 規格値なし
				return true;
			}
			// Reached when a limit exists and the value falls outside it.
			return false;
		}
		/// <summary>
		/// 規格値：上限値、差／差
		/// </summary>
		/// <param name="inputHi"></param>
		/// <param name="input">差</param>
		/// <returns></returns>
		public static Boolean Compare(Distance inputHi, Distance input)
		{
			// Public shortcut using the mode where a zero limit passes everything.
			return Compare(inputHi, input, false);
		}

		/// <summary>
		/// 規格値：上限値、差／差
		/// </summary>
		/// <param name="inputHi"></param>
		/// <param name="input">差</param>
		/// <param name="mode">
		/// true          : 0 (ゼロ)を含む
		/// false or 省略 : 0 (ゼロ)を含まない
		/// </param>
		/// <returns></returns>
		private static Boolean Compare(Distance inputHi, Distance input, Boolean mode)
		{
			// 上限値が規格管理画面で決められていたら
			// 　計算結果の差<=規格管理画面の上限の場合（一応符号は反転させる）
			// 上限値が規格管理画面で決められていなかったら
			// 　no判定

			if (inputHi != Distance.DataEmpty)
			{	// 1.99とあったら2.00はNG
				// A zero limit short-circuits: with mode false the result is true, with mode true
				// it is false.
				if (inputHi == 0)
				{	// mode: true  ⇒　false
					// mode: false ⇒　true
					return !mode;
				}
				// Compares the magnitude, so the sign of the difference is ignored: limit 0.05
				// passes -0.05 and fails 0.051. An empty limit falls through to false.
				if (Math.Abs(input) <= inputHi) { return true; }
			}
			return false;
		}

		/// <summary>
		/// CR項目用の判定。誤差を考慮したZero判定
		/// </summary>
		/// <param name="inputHi"></param>
		/// <param name="input">差</param>
		/// <returns></returns>
		private static Boolean Compare_ZeroAccept(Distance inputHi, Distance input)
		{
			// Both values pass through RoundCalc.Round before comparing, and a zero limit has no
			// special case here, unlike Compare.
			input = RoundCalc.Round(input);
			inputHi = RoundCalc.Round(inputHi);
			if (inputHi != Distance.DataEmpty)
			{	// 1.99とあったら2.00はNG
				if (Math.Abs(input) <= inputHi) { return true; }
			}
			return false;
		}
		/// <summary>
		/// 水平距離を求める.
		/// 計算座標の判定も行う.
		/// </summary>
		/// <param name="coordRef"></param>
		/// <param name="coordSv"></param>
		/// <returns></returns>
		internal static Distance CalcHD(Coordinate coordRef, Coordinate coordSv)
		{
			// Either side lacking N or E yields DataEmpty instead of a distance.
			if (!CheckCoordinate2D(coordRef)) { return Distance.DataEmpty; }
			if (!CheckCoordinate2D(coordSv)) { return Distance.DataEmpty; }
			return coordRef.CalcHorizontalDistance(coordSv);
		}
		/// <summary>
		/// 水平距離を求める.
		/// </summary>
		/// <param name="coordRef"></param>
		/// <param name="coordSv"></param>
		/// <returns></returns>
		private static Distance CalcHD(SurveyCoordinate coordRef, SurveyCoordinate coordSv)
		{
			// Unwraps both survey coordinates to their Coordinate values.
			return CalcHD(coordRef.Coordinate, coordSv.Coordinate);
		}

		/// <summary>
		/// 傾斜距離を求める.
		/// </summary>
		/// <param name="coordRef"></param>
		/// <param name="coordSv"></param>
		/// <returns></returns>
		private static Distance CalcSD(Coordinate coordRef, Coordinate coordSv)
		{
			// Slope distance needs Z on both points as well as N and E.
			if (!CheckCoordinate3D(coordRef)) { return Distance.DataEmpty; }
			if (!CheckCoordinate3D(coordSv)) { return Distance.DataEmpty; }
			return coordRef.CalcSlopeDistance(coordSv);
		}
		/// <summary>
		/// 傾斜距離を求める.
		/// </summary>
		/// <param name="coordRef"></param>
		/// <param name="coordSv"></param>
		/// <returns></returns>
		private static Distance CalcSD(SurveyCoordinate coordRef, SurveyCoordinate coordSv)
		{
			return CalcSD(coordRef.Coordinate, coordSv.Coordinate);
		}

		/// <summary>
		/// 鉛直距離を求める.
		/// </summary>
		/// <param name="coordRef"></param>
		/// <param name="coordSvy"></param>
		/// <returns></returns>
		private static Distance CalcVD(Coordinate coordRef, Coordinate coordSvy)
		{
			// Vertical distance is computed from the first point to the second, so swapping the
			// arguments flips its sign.
			if (!CheckCoordinate3D(coordRef)) { return Distance.DataEmpty; }
			if (!CheckCoordinate3D(coordSvy)) { return Distance.DataEmpty; }
			return coordRef.CalcVerticalDistance(coordSvy);
		}
		/// <summary>
		/// 鉛直距離を求める.
		/// </summary>
		/// <param name="coordRef"></param>
		/// <param name="coordSvy"></param>
		/// <returns></returns>
		private static Distance CalcVD(SurveyCoordinate coordRef, SurveyCoordinate coordSvy)
		{
			return CalcVD(coordRef.Coordinate, coordSvy.Coordinate);
		}
		/// <summary>
		/// 2次元座標の有効チェック
		/// </summary>
		/// <param name="coord"></param>
		/// <returns></returns>
		private static Boolean CheckCoordinate2D(Coordinate coord)
		{
			// Both conditions are evaluated (non-short-circuit &); the result is the same as with
			// &&.
			if ((coord.N != Distance.DataEmpty) & (coord.E != Distance.DataEmpty))
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// 3次元座標の有効チェック
		/// </summary>
		/// <param name="coord"></param>
		/// <returns></returns>
		private static Boolean CheckCoordinate3D(Coordinate coord)
		{
			// A three-dimensional coordinate must first pass the horizontal check.
			if (!CheckCoordinate2D(coord)) { return false; }
			if (coord.Z != Distance.DataEmpty)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// 高さ差の文字列を作る.
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		private static string GetHeightDiffStr(Distance data)
		{
			// Height wording: high for a positive difference, low for a negative one.
			return CreateDiffStr(data, RecordResource.DekigataView_Height, RecordResource.DekigataView_Low);
		}
		/// <summary>
		/// 出来形の文字列を作成する
		/// </summary>
		/// <param name="data"></param>
		/// <param name="strBig">
		/// 表示文字：プラス
		/// </param>
		/// <param name="strSmall">
		/// 表示文字：マイナス
		/// </param>
		/// <returns></returns>
		private static string CreateDiffStr(Distance data, String strBig, String strSmall)
		{
			String str = string.Empty;
			// Zero or empty gives no wording, so a perfect match shows a blank third column.
			if (data == 0 || data == Distance.DataEmpty) { return string.Empty; }
			if (0 < data)
			{	// 高さが高い
				str = strBig;
			}
			else
			{	// 高さが低い
				str = strSmall;
			}
			return str;
		}
		/// <summary>
		/// 幅員差の文字列を作る.
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		private static string GetWidthDiffStr(Distance data)
		{
			return CreateDiffStr(data, RecordResource.DekigataView_Wide, RecordResource.DekigataView_Narrow);
		}
		/// <summary>
		/// 勾配長差.の文字列を作る
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		private static string GetLengthDiffStr(Distance data)
		{
			return CreateDiffStr(data, RecordResource.DekigataView_Long, RecordResource.DekigataView_Short);
		}
		/// <summary>
		/// 厚さ差の文字列を作る
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		private static string GetThicknessDiffStr(Distance data)
		{
			return CreateDiffStr(data, RecordResource.DekigataView_Thick, RecordResource.DekigataView_Thin);
		}
		/// <summary>
		/// 深さ差の文字列を作る.
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		private static string GetDepthDiffStr(Distance data)
		{
			return CreateDiffStr(data, RecordResource.DekigataView_Deep, RecordResource.DekigataView_Shallow);
		}
		/// <summary>
		/// CL離れの文字列を作る.
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		private static string GetCLLengthDiffStr(Distance data)
		{
			// When IsStructureTypeRiver is true the value is negated before choosing, so +0.10
			// reads as left instead of right.
			return CreateDiffStr((IsStructureTypeRiver ? -1 : 1) * data, RecordResource.DekigataView_Right, RecordResource.DekigataView_Left);	//水路は逆.
		}
		/// <summary>
		/// DBから、ジョブの路線構造が水路か判定を行う.
		/// </summary>
		private static bool IsStructureTypeRiver { get {
			// With no data center set yet, the result is false and the normal right/left wording
			// is used.
			if (m_DataCenter != null) {
				// True when the job's structure type is LayingUnderground.
				if (m_DataCenter.JobInfo.StructureType == StructureType.LayingUnderground || m_DataCenter.JobInfo.StructureType == StructureType.LayingUnderground) {
					return true;
				} else {
					return false;
				}
			} else {
				return false;
			}
		} }
		/// <summary>
		/// 断面距離差の文字列を作る
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		private static string GetCumulativeDistDiffStr(Distance data)
		{
			// A positive distance difference gets the back wording, a negative one the front
			// wording.
			return CreateDiffStr(data, RecordResource.DekigataView_Back, RecordResource.DekigataView_Front);
		}

		#endregion

		#region 詳細リスト

		/// <summary>
		/// ListViewに詳細リストを追加（検測時は検測結果を優先して表示）.
		/// </summary>
		/// <param name="data">設計計算クラスのデータ</param>
		/// <param name="listView_Detail">詳細情報リストビューコントロール</param>
		public void AddListDetail(RecordModuleData data, BaseListView listView_Detail)
		{
			// Detail view: for an inspection section, existing inspection results take priority
			// over the plan/record summary.
			m_DataCenter = data.DataCenter;
			listView_Detail.Items.Clear();
			switch (data.TypeXSection)
			{
				case RecordModuleData.FormCtrlXSectionType.Inspect:
					// The measurement list is refreshed before searching so the check sees current
					// results.
					data.UpdateDataList();
					if (CheckInspectSurveyResults(data))
					{
						// Recalculates all values from the instance just selected before drawing
						// the inspection layout.
						CalcFormCtrlAndRoadPos(data);
						AddList_Inspect_Detail(data, listView_Detail, true);
						return;
					}
					// With no matching result, the inspection section falls back to the
					// plan/record detail.
					AddList_Detail(data, listView_Detail);
					break;

				default:
					AddList_Detail(data, listView_Detail);
					break;
			}
		}
		/// <summary>
		/// 検測結果が存在するか確認し、存在すれば該当データを設定する.
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		private bool CheckInspectSurveyResults(RecordModuleData data)
		{
			// Linear search for the first measurement whose target code matches the current
			// composed point.
			for (int index = 0; index < data.MeasurePointList.Count; index++)
			{
				if (data.MeasurePointList[index].TargetPointCode == data.ComposedPoint.Code)
				{
					// TypeSurvey is saved and restored around SetInstance, so the survey type
					// selected before the call is kept.
					RecordModuleData.FormCtrlType typeSurvey = data.TypeSurvey;
					data.SetInstance(data.MeasurePointList[index].TargetPointCode, index);
					data.TypeSurvey = typeSurvey;
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// 計画と位置確認の詳細リストを追加.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="listView"></param>
		private void AddList_Detail(RecordModuleData data, BaseListView listView)
		{
			// Differences here are record minus plan, computed locally; the measured values are
			// not used.
			Object[] objs = new Object[3];
			switch (data.TypeSurvey)
			{
				case RecordModuleData.FormCtrlType.Height:
					objs[0] = AddBrakets(RecordResource.Height_HS);
					objs[1] = m_Code;
					objs[2] = string.Empty;
					listView.AddList(objs);

					objs[0] = RecordResource.List_Plan;
					objs[1] = HeightPlan;
					objs[2] = string.Empty;
					listView.AddList(objs);
					if (HeightRecord != Distance.DataEmpty)
					{
						objs[0] = RecordResource.List_Record;
						objs[1] = HeightRecord;
						objs[2] = string.Empty;
						listView.AddList(objs);

						// Example: record 10.48 and plan 10.50 give -0.02, shown as 0.02 with the
						// low wording.
						Distance diffHeight = RoundCalc.Subtract(HeightRecord, HeightPlan);
						objs[0] = RecordResource.View_DiffPlan;
						objs[1] = Abs(diffHeight);
						objs[2] = GetHeightDiffStr(diffHeight);
						listView.AddList(objs);
						CheckData(listView, diffHeight, m_FormCtrlPrmIO.DiffHeightLo, m_FormCtrlPrmIO.DiffHeightHi);
					}
					break;

				case RecordModuleData.FormCtrlType.Width:
					objs[0] = AddBrakets(RecordResource.List_Width);
					objs[1] = AddString(m_Code, m_CodeRef);
					objs[2] = string.Empty;
					listView.AddList(objs);

					objs[0] = RecordResource.List_Plan;
					objs[1] = WidthPlan;
					objs[2] = string.Empty;
					listView.AddList(objs);
					if (WidthRecord != Distance.DataEmpty)
					{
						objs[0] = RecordResource.List_Record;
						objs[1] = WidthRecord;
						objs[2] = string.Empty;
						listView.AddList(objs);

						// Record width minus plan width, judged against the width range.
						Distance diffWidth = RoundCalc.Subtract(WidthRecord, WidthPlan);
						objs[0] = RecordResource.View_DiffPlan;
						objs[1] = Abs(diffWidth);
						objs[2] = GetWidthDiffStr(diffWidth);
						listView.AddList(objs);
						CheckData(listView, diffWidth, m_FormCtrlPrmIO.DiffWidthLo, m_FormCtrlPrmIO.DiffWidthHi);
					}
					break;

				case RecordModuleData.FormCtrlType.Slope:
					objs[0] = AddBrakets(RecordResource.List_Slope);
					objs[1] = AddString(m_Code, m_CodeRef);
					objs[2] = string.Empty;
					listView.AddList(objs);

					objs[0] = RecordResource.List_Plan;
					objs[1] = LengthPlan;
					objs[2] = string.Empty;
					listView.AddList(objs);
					if (LengthRecord != Distance.DataEmpty)
					{
						objs[0] = RecordResource.List_Record;
						objs[1] = LengthRecord;
						objs[2] = string.Empty;
						listView.AddList(objs);

						Distance diffLength = RoundCalc.Subtract(LengthRecord, LengthPlan);
						objs[0] = RecordResource.View_DiffPlan;
						objs[1] = Abs(diffLength);
						objs[2] = GetLengthDiffStr(diffLength);
						listView.AddList(objs);
						// Slope length is judged by CheckLengthDiff, here called with false rather
						// than true as in the other slope blocks.
						SetBackColor(listView, data.CheckLengthDiff(m_FormCtrlPrmIO, false));
					}
					break;

				case RecordModuleData.FormCtrlType.Thickness:
					objs[0] = AddBrakets(RecordResource.List_Thickness);
					objs[1] = AddString(m_Code, m_CodeRef);
					objs[2] = string.Empty;
					listView.AddList(objs);

					objs[0] = RecordResource.List_Plan;
					objs[1] = Abs(ThicknessPlan);
					objs[2] = string.Empty;
					listView.AddList(objs);
					if (ThicknessRecord != Distance.DataEmpty)
					{
						objs[0] = RecordResource.List_Record;
						objs[1] = Abs(ThicknessRecord);
						objs[2] = string.Empty;
						listView.AddList(objs);

						// Magnitudes of record and plan thickness are subtracted, matching the
						// sign-insensitive thickness comparison.
						Distance diffThickness = RoundCalc.Subtract(Abs(ThicknessRecord), Abs(ThicknessPlan));
						objs[0] = RecordResource.View_DiffPlan;
						objs[1] = Abs(diffThickness);
						objs[2] = GetThicknessDiffStr(diffThickness);
						listView.AddList(objs);
						CheckData(listView, diffThickness, m_FormCtrlPrmIO.DiffThicknessLo, m_FormCtrlPrmIO.DiffThicknessHi);
					}
					// The horizontal-miss row appears only when a record miss exists and is judged
					// with freshly read limits.
					if (ThicknessDiffHDRecord != Distance.DataEmpty)
					{
						objs[0] = RecordResource.List_DiffHD;
						objs[1] = ThicknessDiffHDRecord;
						objs[2] = string.Empty;
						listView.AddList(objs);
						FormCtrlPrmIO io = new FormCtrlPrmIO();
						io.Read();
						CheckData_ZeroAccept(listView, ThicknessDiffHDRecord, io.DiffThicknessHD);
					}
					break;

				case RecordModuleData.FormCtrlType.Depth:
					objs[0] = AddBrakets(RecordResource.List_Depth);
					objs[1] = AddString(m_Code, m_CodeRef);
					objs[2] = string.Empty;
					listView.AddList(objs);

					objs[0] = RecordResource.List_Plan;
					objs[1] = Abs(DepthPlan);
					objs[2] = string.Empty;
					listView.AddList(objs);
					if (DepthRecord != Distance.DataEmpty)
					{
						objs[0] = RecordResource.List_Record;
						objs[1] = Abs(DepthRecord);
						objs[2] = string.Empty;
						listView.AddList(objs);

						// Record depth magnitude minus plan depth magnitude.
						Distance diffDepth = RoundCalc.Subtract(Abs(DepthRecord), Abs(DepthPlan));
						objs[0] = RecordResource.View_DiffPlan;
						objs[1] = Abs(diffDepth);
						objs[2] = GetDepthDiffStr(diffDepth);
						listView.AddList(objs);
						CheckData(listView, diffDepth, m_FormCtrlPrmIO.DiffDepthLo, m_FormCtrlPrmIO.DiffDepthHi);
					}
					break;
			}

			// 離れ.
			objs[0] = AddBrakets(RecordResource.List_CLLength);
			objs[1] = string.Empty;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Plan;
			objs[1] = CLLengthPlan;
			objs[2] = string.Empty;
			listView.AddList(objs);
			// Offset record and difference rows appear only when the record offset exists.
			if (CLLengthRecord != Distance.DataEmpty)
			{
				objs[0] = RecordResource.List_Record;
				objs[1] = CLLengthRecord;
				objs[2] = string.Empty;
				listView.AddList(objs);

				Distance diffCLLength = RoundCalc.Subtract(CLLengthRecord, CLLengthPlan);
				objs[0] = RecordResource.View_DiffPlan;
				objs[1] = Abs(diffCLLength);
				objs[2] = GetCLLengthDiffStr(diffCLLength);
				listView.AddList(objs);
				// Single-limit magnitude check against the offset tolerance.
				CheckData(listView, diffCLLength, m_FormCtrlPrmIO.DiffCLLength);
			}

			// 断面距離.
			objs[0] = AddBrakets(RecordResource.List_CumulativeDist);
			objs[1] = string.Empty;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Plan;
			objs[1] = CumulativeDistPlan;
			objs[2] = string.Empty;
			listView.AddList(objs);
			if (CumulativeDistRecord != Distance.DataEmpty)
			{
				objs[0] = RecordResource.List_Record;
				objs[1] = CumulativeDistRecord;
				objs[2] = string.Empty;
				listView.AddList(objs);

				Distance diffCumulative = RoundCalc.Subtract(CumulativeDistRecord, CumulativeDistPlan);
				objs[0] = RecordResource.View_DiffPlan;
				objs[1] = Abs(diffCumulative);
				objs[2] = GetCumulativeDistDiffStr(diffCumulative);
				listView.AddList(objs);
				// Cumulative distance uses the single-limit check here, not the zero-accept check.
				CheckData(listView, diffCumulative, m_FormCtrlPrmIO.DiffXSection);
			}

			// CL差.
			objs[0] = AddBrakets(RecordResource.List_CLDiffHeight);
			objs[1] = string.Empty;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_Plan;
			objs[1] = CLDiffHeightPlan;
			objs[2] = string.Empty;
			listView.AddList(objs);
			if (CLDiffHeightRecord != Distance.DataEmpty)
			{
				objs[0] = RecordResource.List_Record;
				objs[1] = CLDiffHeightRecord;
				objs[2] = string.Empty;
				listView.AddList(objs);

				// Centre-relative height difference is shown but never coloured.
				Distance diffCLDiffHeight = RoundCalc.Subtract(CLDiffHeightRecord, CLDiffHeightPlan);
				objs[0] = RecordResource.View_DiffPlan;
				objs[1] = Abs(diffCLDiffHeight);
				objs[2] = GetHeightDiffStr(diffCLDiffHeight);
				listView.AddList(objs);
			}

			// 座標.
			AddList_Coord(listView, RecordResource.List_CoordPlan, string.Empty, data.ComposedPoint.Coordinate);
			// The record coordinate block is added only when the record coordinate is not empty.
			if (!data.CoordRec.IsEmpty())
			{
				AddList_Coord(listView, RecordResource.List_CoordRecord, string.Empty, data.CoordRec.Coordinate);
			}
		}

		#endregion

		#region ユーザー計算

		/// <summary>
		/// 構成点に対応する計測点の座標を取得する.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="point"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		public SurveyCoordinate FindMeasurePoint(RecordModuleData data, ComposedPoint point, FormControlMeasurePoint.MeasureSectionType type)
		{
			// Looks up the measurement point for the composed point and copies its coordinate into
			// a new SurveyCoordinate.
			return GetCoordiante(data.RecordControl.FindMeasurePointByComposedPoint(point, type));
		}
		/// <summary>
		/// 計測点から座標を取得する（無い場合は空）.
		/// </summary>
		/// <param name="pt"></param>
		/// <returns></returns>
		private static SurveyCoordinate GetCoordiante(FormControlMeasurePoint pt)
		{
			// Always returns a new object: a copy of the coordinate and name when present,
			// otherwise an emptied one, never null.
			SurveyCoordinate coord = new SurveyCoordinate();
			if (pt != null)
			{
				if (pt.SurveyCoordinate != null)
				{
					coord.Coordinate = pt.SurveyCoordinate.Coordinate;
					coord.PointName = pt.SurveyCoordinate.PointName;
				}
				else
				{
					coord.Empty();
				}
			}
			else
			{
				coord.Empty();
			}
			return coord;
		}
		/// <summary>
		/// 離れが含まれる構成点の区間を検索する.
		/// </summary>
		/// <param name="pntList"></param>
		/// <param name="clLength"></param>
		/// <returns>区間の開始インデックス（見つからない場合は-1）</returns>
		private int SearchCLLength(List<ComposedPoint> pntList, Distance clLength)
		{
			// Finds the first neighbouring pair with start <= value < end. For offsets -3, 0, 3, a
			// value of 1.5 gives 1, while 3 gives -1 because the last point is excluded.
			for (int index = 0; index < pntList.Count - 1; index++)
			{
				if (pntList[index].CLLength <= clLength && clLength < pntList[index + 1].CLLength)
				{
					return index;
				}
			}
			return -1;
		}
		/// <summary>
		/// ユーザー指定位置の計画高さを構成点から補間して求める.
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		public bool CalcFormUserHeight(RecordModuleData data)
		{
			m_DataCenter = data.DataCenter;
			// Without composed points the plan height is cleared and false is returned.
			if (!data.IsExsit_ComposedPoints)
			{
				m_HeightPlan = Distance.DataEmpty;
				return false;
			}
			Int32 idxFrom = SearchCLLength(data.XSection.ComposedPoints, data.FormControlMeasurePoint.CLLength);
			Int32 idxTo = idxFrom + 1;
			if (idxFrom != -1)
			{
				// For a segment that starts at a negative offset, the endpoints are swapped. The
				// linear formula below gives the same height either way; only the anchor point
				// changes.
				if (data.XSection.ComposedPoints[idxFrom].CLLength < 0)
				{
					idxTo = idxFrom;
					idxFrom = idxTo + 1;
				}
			}
			else
			{
				// An empty list clears the plan height but returns true.
				if (data.XSection.ComposedPoints.Count <= 0)
				{
					m_HeightPlan = Distance.DataEmpty;
					return true;
				}
				// Left of the first point, the first two points are extrapolated (from index 1 to
				// index 0).
				if (data.FormControlMeasurePoint.CLLength < data.XSection.ComposedPoints[0].CLLength)
				{
					idxFrom = 1;
					idxTo = 0;
				}
				else
				{
					// Right of the range, the point with the largest positive offset is found and
					// the line from its predecessor is extended. If no offset exceeds zero, idxTo
					// stays 0, idxFrom becomes -1, and the lookup fails.
					Distance maxCLLength = (Distance)0.0;
					for (int index = 0; index < data.XSection.ComposedPoints.Count; index++)
					{
						if (maxCLLength < data.XSection.ComposedPoints[index].CLLength)
						{
							maxCLLength = data.XSection.ComposedPoints[index].CLLength;
							idxTo = index;
						}
					}
					idxFrom = idxTo - 1;
				}
			}
			ComposedPoint pntFrom = GetComposedPoint(data, idxFrom);
			ComposedPoint pntTo = GetComposedPoint(data, idxTo);
			// An index out of range yields null, which ends in a cleared height and false.
			if (pntFrom != null && pntTo != null)
			{
				Distance diffHeight = pntTo.Height - pntFrom.Height;
				Distance diffCLLength = pntTo.CLLength - pntFrom.CLLength;
				Distance offset = data.FormControlMeasurePoint.CLLength - pntFrom.CLLength;
				// Two points at the same offset give no slope, so the height is cleared instead of
				// dividing by zero.
				if (diffCLLength == 0)
				{
					m_HeightPlan = Distance.DataEmpty;
					return false;
				}
				// Example: from offset 0 at height 10.00 to offset 3 at height 10.06, measured
				// offset 1.5 gives 0.06 × 1.5 / 3 + 10.00 = 10.03.
				m_HeightPlan = diffHeight * offset / diffCLLength + pntFrom.Height;
				return true;
			}
			m_HeightPlan = Distance.DataEmpty;
			return false;
		}
		/// <summary>
		/// インデックス指定で構成点を取得する.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="index"></param>
		/// <returns></returns>
		private ComposedPoint GetComposedPoint(RecordModuleData data, int index)
		{
			// A missing data object, section or list returns null instead of throwing.
			if (data == null || data.XSection == null || data.XSection.ComposedPoints == null)
			{
				return null;
			}
			if (0 <= index && index < data.XSection.ComposedPoints.Count)
			{
				return data.XSection.ComposedPoints[index];
			}
			return null;
		}
		/// <summary>
		/// 構成点を結ぶ線分への垂線の足を計測座標とし、離れ・断面距離を求める.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="pntList"></param>
		/// <returns></returns>
		public bool CalcFormUserCoord(RecordModuleData data, List<ComposedPoint> pntList)
		{
			m_DataCenter = data.DataCenter;
			// Fewer than two points cannot define a line; a warning is shown and false returned.
			if (pntList == null || pntList.Count < 2)
			{
				MesBox.Show(RecordResource.WarMes_NoCalcIntersect, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return false;
			}
			// Only the first and last points define the line; intermediate points are ignored.
			Line2D line = new Line2D(pntList[0].Coordinate, pntList[pntList.Count - 1].Coordinate);
			Coordinate intersect = default(Coordinate);
			// Computes the foot of the perpendicular from the measured point to the line. Any
			// status other than General shows the warning and stops.
			if (BasicCalc2D.GetIntersectPT(line, data.FormControlMeasurePoint.SurveyCoordinate.Coordinate, ref intersect) != BasicCalc2D.Status.General)
			{
				MesBox.Show(RecordResource.WarMes_NoCalcIntersect, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return false;
			}
			// The as-built road position of the foot supplies the offset.
			RoadPosition roadPos = RoadCalc.CalcAsBuilt(data.DataCenter, intersect);
			// The measured N and E are overwritten with the foot; the measured Z is kept.
			data.FormControlMeasurePoint.SurveyCoordinate.Coordinate = new Coordinate(intersect.N, intersect.E, data.FormControlMeasurePoint.SurveyCoordinate.Coordinate.Z);
			data.FormControlMeasurePoint.CLLength = roadPos.OffsetDist;
			// Recalculates data.XSection at the moved position, which the next line reads for the
			// cumulative distance.
			XSectionControlEx.CalcXSection(data.DataCenter, data.FormControlMeasurePoint.SurveyCoordinate.Coordinate, Distance.DataEmpty, Distance.DataEmpty, data.XSection);
			data.FormControlMeasurePoint.MeasureCumulative = data.XSection.CumulativDist;
			return true;
		}
		/// <summary>
		/// 構成点の高さ・離れを計画値に設定する.
		/// </summary>
		/// <param name="data"></param>
		public void SetPointHeight(RecordModuleData data)
		{
			m_DataCenter = data.DataCenter;
			// The height survey takes its plan values from the target point; every other survey
			// type uses the reference point.
			if (data.TypeSurvey == RecordModuleData.FormCtrlType.Height)
			{
				m_HeightPlan = data.ComposedPoint.Height;
				m_CLLengthPlan = data.ComposedPoint.CLLength;
				return;
			}
			m_HeightPlan = data.ComposedPointRef.Height;
			m_CLLengthPlan = data.ComposedPointRef.CLLength;
		}
		/// <summary>
		/// ユーザーリスト高さ方向を追加する.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="listView"></param>
		public void AddListUserHeight(RecordModuleData data, BaseListView listView)
		{
			m_DataCenter = data.DataCenter;
			Object[] objs = new Object[3];
			// The height difference row is always added and judged against the height range.
			objs[0] = RecordResource.List_DiffHeight;
			objs[1] = Abs(HeightDiffPlan);
			objs[2] = HeightDiffPlanStr;
			listView.AddList(objs);
			CheckData(listView, HeightDiffPlan, m_FormCtrlPrmIO.DiffHeightLo, m_FormCtrlPrmIO.DiffHeightHi);

			// The offset difference is added for a height survey at a confirmation point, or for
			// width and slope.
			if ((data.TypeSurvey == RecordModuleData.FormCtrlType.Height && data.TypeHeight == RecordModuleData.FormCtrlHeight.ConfPnt) ||
				(data.TypeSurvey == RecordModuleData.FormCtrlType.Width || data.TypeSurvey == RecordModuleData.FormCtrlType.Slope))
			{
				objs[0] = RecordResource.List_DiffCLLength;
				objs[1] = Abs(CLLengthDiffPlan);
				objs[2] = CLLengthDiffPlanStr;
				listView.AddList(objs);
				CheckData(listView, CLLengthDiffPlan, m_FormCtrlPrmIO.DiffCLLength);
				// Width and slope stop after the offset row, so they never show the measured
				// height and offset rows.
				if (data.TypeSurvey == RecordModuleData.FormCtrlType.Width || data.TypeSurvey == RecordModuleData.FormCtrlType.Slope)
				{
					return;
				}
			}

			// Remaining cases end with the raw measured height and offset, without colouring.
			objs[0] = RecordResource.Height_HS;
			objs[1] = HeightMeasure;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_CLLength;
			objs[1] = CLLengthMeasure;
			objs[2] = string.Empty;
			listView.AddList(objs);
		}
		/// <summary>
		/// ユーザーリスト幅員を追加する.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="listView"></param>
		public void AddListUserWidth(RecordModuleData data, BaseListView listView)
		{
			m_DataCenter = data.DataCenter;
			Object[] objs = new Object[3];
			// Plan and measured widths are recomputed first, because the difference rows read
			// these fields.
			m_WidthPlan = CalcHD(data.ComposedPoint.Coordinate, data.ComposedPointRef.Coordinate);
			m_WidthMeasure = CalcHD(data.FormControlMeasurePoint.SurveyCoordinate, data.CoordWorkerRef);

			objs[0] = RecordResource.List_MeasureWidth;
			objs[1] = WidthMeasure;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_DiffWidth;
			objs[1] = Abs(WidthDiffPlan);
			objs[2] = WidthDiffPlanStr;
			listView.AddList(objs);
			CheckData(listView, WidthDiffPlan, m_FormCtrlPrmIO.DiffWidthLo, m_FormCtrlPrmIO.DiffWidthHi);
		}
		/// <summary>
		/// ユーザーリスト法長を追加する.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="listView"></param>
		public void AddListUserSlope(RecordModuleData data, BaseListView listView)
		{
			m_DataCenter = data.DataCenter;
			Object[] objs = new Object[3];
			// Slope lengths are recomputed here before the difference is read and judged by
			// CheckLengthDiff.
			m_LengthPlan = CalcSD(data.ComposedPoint.Coordinate, data.ComposedPointRef.Coordinate);
			m_LengthMeasure = CalcSD(data.FormControlMeasurePoint.SurveyCoordinate, data.CoordWorkerRef);

			objs[0] = RecordResource.List_MeasureSlope;
			objs[1] = LengthMeasure;
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_DiffLength;
			objs[1] = Abs(LengthDiffPlan);
			objs[2] = LengthDiffPlanStr;
			listView.AddList(objs);
			SetBackColor(listView, data.CheckLengthDiff(m_FormCtrlPrmIO, true));
		}
		/// <summary>
		/// ユーザーリスト深さを追加する.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="listView"></param>
		public void AddListUserDepth(RecordModuleData data, BaseListView listView)
		{
			m_DataCenter = data.DataCenter;
			Object[] objs = new Object[3];
			// Depths are recomputed with target first and reference second, as in CalcFormCtrl.
			m_DepthPlan = CalcVD(data.ComposedPoint.Coordinate, data.ComposedPointRef.Coordinate);
			m_DepthMeasure = CalcVD(data.FormControlMeasurePoint.SurveyCoordinate, data.CoordWorkerRef);

			objs[0] = RecordResource.List_MeasureDepth;
			objs[1] = Abs(DepthMeasure);
			objs[2] = string.Empty;
			listView.AddList(objs);

			objs[0] = RecordResource.List_DiffDepth;
			objs[1] = Abs(DepthDiffPlan);
			objs[2] = DepthDiffPlanStr;
			listView.AddList(objs);
			CheckData(listView, DepthDiffPlan, m_FormCtrlPrmIO.DiffDepthLo, m_FormCtrlPrmIO.DiffDepthHi);
		}
		/// <summary>
		/// 計算データから表示データを設定する.
		/// </summary>
		/// <param name="calcData"></param>
		public void SetViewData(RefMeasureCalcData calcData)
		{
			// Copies six values from the calculation data; every other field keeps its previous
			// content.
			m_HeightPlan = calcData.HeightPlan;
			m_HeightMeasure = calcData.HeightMeasure;
			m_CLLengthPlan = calcData.CLLengthPlan;
			m_CLLengthMeasure = calcData.CLLengthMeasure;
			m_CLDiffHeightPlan = calcData.CLDiffHeightPlan;
			m_CLDiffHeightMeasure = calcData.CLDiffHeightMeasure;
		}
		/// <summary>
		/// 計測点から表示データを設定する.
		/// </summary>
		/// <param name="msrData"></param>
		public void SetViewData(FormControlMeasurePoint msrData)
		{
			// Sets only the measured height and offset from the measurement point, leaving the
			// plan values as they were.
			m_HeightMeasure = msrData.SurveyCoordinate.Coordinate.Z;
			m_CLLengthMeasure = msrData.CLLength;
		}

		#endregion

		#endregion
	}
}
