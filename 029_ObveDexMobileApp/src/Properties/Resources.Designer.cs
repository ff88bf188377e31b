namespace ObveDex.Mobile.App.Properties
{
	/// <summary>
	/// Strongly-typed resource class for looking up localized strings.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal Resources()
		{
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ObveDex.Mobile.App.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		internal static string Button_AllSelect { get { return ResourceManager.GetString("Button_AllSelect", resourceCulture); } }
		internal static string Button_SelectDelete { get { return ResourceManager.GetString("Button_SelectDelete", resourceCulture); } }
		internal static string Button_UnSelect { get { return ResourceManager.GetString("Button_UnSelect", resourceCulture); } }
		internal static string CodeListFilter { get { return ResourceManager.GetString("CodeListFilter", resourceCulture); } }
		internal static string ComboBox_ListOrder_NEZ { get { return ResourceManager.GetString("ComboBox_ListOrder_NEZ", resourceCulture); } }
		internal static string ComboBox_ListOrder_XYZ { get { return ResourceManager.GetString("ComboBox_ListOrder_XYZ", resourceCulture); } }
		internal static string ComboBox_ListOrder_ZNE { get { return ResourceManager.GetString("ComboBox_ListOrder_ZNE", resourceCulture); } }
		internal static string ComboBox_ListOrder_ZXY { get { return ResourceManager.GetString("ComboBox_ListOrder_ZXY", resourceCulture); } }
		internal static string CoordinateClass1BenchMark { get { return ResourceManager.GetString("CoordinateClass1BenchMark", resourceCulture); } }
		internal static string CoordinateClass1ControlPoint { get { return ResourceManager.GetString("CoordinateClass1ControlPoint", resourceCulture); } }
		internal static string CoordinateClass2BenchMark { get { return ResourceManager.GetString("CoordinateClass2BenchMark", resourceCulture); } }
		internal static string CoordinateClass2ControlPoint { get { return ResourceManager.GetString("CoordinateClass2ControlPoint", resourceCulture); } }
		internal static string CoordinateClass3BenchMark { get { return ResourceManager.GetString("CoordinateClass3BenchMark", resourceCulture); } }
		internal static string CoordinateClass3ControlPoint { get { return ResourceManager.GetString("CoordinateClass3ControlPoint", resourceCulture); } }
		internal static string CoordinateClass4BenchMark { get { return ResourceManager.GetString("CoordinateClass4BenchMark", resourceCulture); } }
		internal static string CoordinateClass4ControlPoint { get { return ResourceManager.GetString("CoordinateClass4ControlPoint", resourceCulture); } }
		internal static string CoordinateClassificationNone { get { return ResourceManager.GetString("CoordinateClassificationNone", resourceCulture); } }
		internal static string CoordinateClassSimplifiedBenchmark { get { return ResourceManager.GetString("CoordinateClassSimplifiedBenchmark", resourceCulture); } }
		internal static string CoordinateGpsControlPoint { get { return ResourceManager.GetString("CoordinateGpsControlPoint", resourceCulture); } }
		internal static string CoordinateGrade1BenchMark { get { return ResourceManager.GetString("CoordinateGrade1BenchMark", resourceCulture); } }
		internal static string CoordinateGrade1Trypod { get { return ResourceManager.GetString("CoordinateGrade1Trypod", resourceCulture); } }
		internal static string CoordinateGrade2BenchMark { get { return ResourceManager.GetString("CoordinateGrade2BenchMark", resourceCulture); } }
		internal static string CoordinateGrade2Trypod { get { return ResourceManager.GetString("CoordinateGrade2Trypod", resourceCulture); } }
		internal static string CoordinateGrade3BenchMark { get { return ResourceManager.GetString("CoordinateGrade3BenchMark", resourceCulture); } }
		internal static string CoordinateGrade3Trypod { get { return ResourceManager.GetString("CoordinateGrade3Trypod", resourceCulture); } }
		internal static string CoordinateGrade4Trypod { get { return ResourceManager.GetString("CoordinateGrade4Trypod", resourceCulture); } }
		internal static string ErrMes_NotStart { get { return ResourceManager.GetString("ErrMes_NotStart", resourceCulture); } }
		internal static string ErrorCodeNotInput { get { return ResourceManager.GetString("ErrorCodeNotInput", resourceCulture); } }
		internal static string ErrorCodeNotSelected { get { return ResourceManager.GetString("ErrorCodeNotSelected", resourceCulture); } }
		internal static string ErrorGroupNotInput { get { return ResourceManager.GetString("ErrorGroupNotInput", resourceCulture); } }
		internal static string ErrorNoGroupData { get { return ResourceManager.GetString("ErrorNoGroupData", resourceCulture); } }
		internal static string ErrorTooLongCode { get { return ResourceManager.GetString("ErrorTooLongCode", resourceCulture); } }
		internal static string ErrorTooLongGroup { get { return ResourceManager.GetString("ErrorTooLongGroup", resourceCulture); } }
		internal static string ErrorTooLongRemark { get { return ResourceManager.GetString("ErrorTooLongRemark", resourceCulture); } }
		internal static string Face2_BS { get { return ResourceManager.GetString("Face2_BS", resourceCulture); } }
		internal static string Face2_Code { get { return ResourceManager.GetString("Face2_Code", resourceCulture); } }
		internal static string Face2_HI { get { return ResourceManager.GetString("Face2_HI", resourceCulture); } }
		internal static string Face2_HT { get { return ResourceManager.GetString("Face2_HT", resourceCulture); } }
		internal static string Face2_PT { get { return ResourceManager.GetString("Face2_PT", resourceCulture); } }
		internal static string Face2_STN { get { return ResourceManager.GetString("Face2_STN", resourceCulture); } }

		internal static global::System.Drawing.Bitmap Face2Mes_Cancel
		{
			get
			{
				object obj = ResourceManager.GetObject("Face2Mes_Cancel", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static string ListView_Code { get { return ResourceManager.GetString("ListView_Code", resourceCulture); } }
		internal static string ListView_Cumulative { get { return ResourceManager.GetString("ListView_Cumulative", resourceCulture); } }
		internal static string ListView_Data { get { return ResourceManager.GetString("ListView_Data", resourceCulture); } }
		internal static string ListView_HA { get { return ResourceManager.GetString("ListView_HA", resourceCulture); } }
		internal static string ListView_HD { get { return ResourceManager.GetString("ListView_HD", resourceCulture); } }
		internal static string ListView_HT { get { return ResourceManager.GetString("ListView_HT", resourceCulture); } }
		internal static string ListView_Item { get { return ResourceManager.GetString("ListView_Item", resourceCulture); } }
		internal static string ListView_MeasureDate { get { return ResourceManager.GetString("ListView_MeasureDate", resourceCulture); } }
		internal static string ListView_MeasureTime { get { return ResourceManager.GetString("ListView_MeasureTime", resourceCulture); } }
		internal static string ListView_PrismConst { get { return ResourceManager.GetString("ListView_PrismConst", resourceCulture); } }
		internal static string ListView_SD { get { return ResourceManager.GetString("ListView_SD", resourceCulture); } }
		internal static string ListView_VA { get { return ResourceManager.GetString("ListView_VA", resourceCulture); } }
		internal static string ListView_XSecName { get { return ResourceManager.GetString("ListView_XSecName", resourceCulture); } }
		internal static string MenuItem_Azimuth { get { return ResourceManager.GetString("MenuItem_Azimuth", resourceCulture); } }
		internal static string menuItem_CenterLine { get { return ResourceManager.GetString("menuItem_CenterLine", resourceCulture); } }
		internal static string MenuItem_Coord { get { return ResourceManager.GetString("MenuItem_Coord", resourceCulture); } }
		internal static string MenuItem_MaxCircl { get { return ResourceManager.GetString("MenuItem_MaxCircl", resourceCulture); } }
		internal static string MenuItem_PointCode { get { return ResourceManager.GetString("MenuItem_PointCode", resourceCulture); } }
		internal static string MenuItem_PointName { get { return ResourceManager.GetString("MenuItem_PointName", resourceCulture); } }
		internal static string MenuItem_Scale { get { return ResourceManager.GetString("MenuItem_Scale", resourceCulture); } }
		internal static string MenuItem_XSection { get { return ResourceManager.GetString("MenuItem_XSection", resourceCulture); } }
		internal static string MessageCannotDraw { get { return ResourceManager.GetString("MessageCannotDraw", resourceCulture); } }
		internal static string MessageCheckInputData { get { return ResourceManager.GetString("MessageCheckInputData", resourceCulture); } }
		internal static string MessageCodeAdd { get { return ResourceManager.GetString("MessageCodeAdd", resourceCulture); } }
		internal static string MessageCodeEdit { get { return ResourceManager.GetString("MessageCodeEdit", resourceCulture); } }
		internal static string MessageConfirmOverWriteSameCoordinate { get { return ResourceManager.GetString("MessageConfirmOverWriteSameCoordinate", resourceCulture); } }
		internal static string MessageConfirmOverWriteSameCoordinate_Face2 { get { return ResourceManager.GetString("MessageConfirmOverWriteSameCoordinate_Face2", resourceCulture); } }
		internal static string MessageConfirmSameCoordinate { get { return ResourceManager.GetString("MessageConfirmSameCoordinate", resourceCulture); } }
		internal static string MessageFailCalc { get { return ResourceManager.GetString("MessageFailCalc", resourceCulture); } }
		internal static string MessageFailDrawCenterLine { get { return ResourceManager.GetString("MessageFailDrawCenterLine", resourceCulture); } }
		internal static string MessageFailRecordSameName { get { return ResourceManager.GetString("MessageFailRecordSameName", resourceCulture); } }
		internal static string MessageGroupAdd { get { return ResourceManager.GetString("MessageGroupAdd", resourceCulture); } }
		internal static string MessageGroupEdit { get { return ResourceManager.GetString("MessageGroupEdit", resourceCulture); } }
		internal static string MessageInputPointName { get { return ResourceManager.GetString("MessageInputPointName", resourceCulture); } }
		internal static string MessageNoData { get { return ResourceManager.GetString("MessageNoData", resourceCulture); } }
		internal static string MessageRecorded { get { return ResourceManager.GetString("MessageRecorded", resourceCulture); } }
		internal static string MessageWar_SelectRoad { get { return ResourceManager.GetString("MessageWar_SelectRoad", resourceCulture); } }
		internal static string PointName { get { return ResourceManager.GetString("PointName", resourceCulture); } }
		internal static string QueMes_DeleteEditData { get { return ResourceManager.GetString("QueMes_DeleteEditData", resourceCulture); } }
		internal static string QueMes_DeleteInputData { get { return ResourceManager.GetString("QueMes_DeleteInputData", resourceCulture); } }
		internal static string QuestionDelete { get { return ResourceManager.GetString("QuestionDelete", resourceCulture); } }
		internal static string QuestionDeleteGroupConfirm { get { return ResourceManager.GetString("QuestionDeleteGroupConfirm", resourceCulture); } }
		internal static string QuestionRegisterCode { get { return ResourceManager.GetString("QuestionRegisterCode", resourceCulture); } }
		internal static string QuestionRegisterGroup { get { return ResourceManager.GetString("QuestionRegisterGroup", resourceCulture); } }
		internal static string RealTimeMsgTitle { get { return ResourceManager.GetString("RealTimeMsgTitle", resourceCulture); } }
		internal static string Title_Cumulative { get { return ResourceManager.GetString("Title_Cumulative", resourceCulture); } }
		internal static string Title_Edit { get { return ResourceManager.GetString("Title_Edit", resourceCulture); } }
		internal static string View_Face2PointSelectF1Message { get { return ResourceManager.GetString("View_Face2PointSelectF1Message", resourceCulture); } }
		internal static string View_Face2PointSelectF2Title { get { return ResourceManager.GetString("View_Face2PointSelectF2Title", resourceCulture); } }
		internal static string WarMes_CoordOverRange { get { return ResourceManager.GetString("WarMes_CoordOverRange", resourceCulture); } }
		internal static string WarMes_F2NoData { get { return ResourceManager.GetString("WarMes_F2NoData", resourceCulture); } }
		internal static string WarMes_InputCoordWhenControlPt { get { return ResourceManager.GetString("WarMes_InputCoordWhenControlPt", resourceCulture); } }
		internal static string WarMes_NoChangeBM { get { return ResourceManager.GetString("WarMes_NoChangeBM", resourceCulture); } }
		internal static string WarMes_NoChangeControl { get { return ResourceManager.GetString("WarMes_NoChangeControl", resourceCulture); } }
		internal static string WarMes_NoRecordNoHeight { get { return ResourceManager.GetString("WarMes_NoRecordNoHeight", resourceCulture); } }
		internal static string WarMes_NoRecordOnleyHeight { get { return ResourceManager.GetString("WarMes_NoRecordOnleyHeight", resourceCulture); } }
		internal static string WarMes_NoSelectPoint { get { return ResourceManager.GetString("WarMes_NoSelectPoint", resourceCulture); } }
		internal static string WarMes_NotCodeListFormat { get { return ResourceManager.GetString("WarMes_NotCodeListFormat", resourceCulture); } }
		internal static string WarMes_NotCoordData { get { return ResourceManager.GetString("WarMes_NotCoordData", resourceCulture); } }
		internal static string WarMes_SelectData { get { return ResourceManager.GetString("WarMes_SelectData", resourceCulture); } }
		internal static string WarMes_SelectPoint { get { return ResourceManager.GetString("WarMes_SelectPoint", resourceCulture); } }
		internal static string WarMes_UseInOtherMeasure { get { return ResourceManager.GetString("WarMes_UseInOtherMeasure", resourceCulture); } }
		internal static string WarningNoCalc { get { return ResourceManager.GetString("WarningNoCalc", resourceCulture); } }
		internal static string XSectionLabelCLHeight { get { return ResourceManager.GetString("XSectionLabelCLHeight", resourceCulture); } }
		internal static string XSectionLabelCLLength { get { return ResourceManager.GetString("XSectionLabelCLLength", resourceCulture); } }
		internal static string XSectionLabelElevation { get { return ResourceManager.GetString("XSectionLabelElevation", resourceCulture); } }
		internal static string XSectionLabelHeight { get { return ResourceManager.GetString("XSectionLabelHeight", resourceCulture); } }
		internal static string XSectionLabelLength { get { return ResourceManager.GetString("XSectionLabelLength", resourceCulture); } }
		internal static string XSectionLabelSlope { get { return ResourceManager.GetString("XSectionLabelSlope", resourceCulture); } }
		internal static string XSectionLabelSlopeRatio { get { return ResourceManager.GetString("XSectionLabelSlopeRatio", resourceCulture); } }
		internal static string XSectionLabelWidth { get { return ResourceManager.GetString("XSectionLabelWidth", resourceCulture); } }
		internal static string XSectionTitle { get { return ResourceManager.GetString("XSectionTitle", resourceCulture); } }
	}
}
