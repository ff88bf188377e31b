/*
 * Gives a base record form where a measured point gets a name, an observation code and a note
 * before it is written through the module's RecordControl. On page load the form picks the help
 * topic, sets whether the code box can be edited, and reads the affix settings. While the code box
 * changes, it looks up the matching composed point and refills the detail list. CheckInputData,
 * SetData, WriteStack, RecordMeasurePoint and OverWriteMeasurePoint are protected steps for
 * derived forms; SetData copies the boxes into Data.FormControlMeasurePoint, which the record
 * calls then pass to RecordControl. Point-name helpers add or strip the affix configured for each
 * measure section type, through static overloads that take the settings and data as arguments.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// RecordForm の概要の説明です。
	/// </summary>
	public class BaseRecordForm : BaseFormNextPrev
	{
		/// <summary>
		/// Registry-style subkeys for the note and code combo boxes; the doubled backslash makes
		/// one path separator.
		/// </summary>
		protected const string m_RegNote = "FormControl\\Note";
		protected const string m_RegCode = "FormControl\\Code";

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The code box's KeyUp and SelectedIndexChanged events are wired in InitializeComponent
		/// and both lead to SetAvairableMsrPnt.
		/// </summary>
		protected ObveDex.Mobile.UIParts.ComboBoxString comboBox_Note;
		protected ObveDex.Mobile.UIParts.ComboBoxString comboBox_Code;
		protected ObveDex.Mobile.UIParts.ComboBoxString comboBox_Name;

		protected System.Windows.Forms.Label label_Code;
		protected System.Windows.Forms.Label label_Note;
		protected System.Windows.Forms.Label label_Name;
		/// <summary>
		/// Refilled by Data.ViewData.AddList each time the code box changes.
		/// </summary>
		protected BaseListView listView_Detail;
		private RecordModuleData m_Data;
		/// <summary>
		/// Holds the affix position and strings, and the SaveCoordinate flag passed to the
		/// overwrite check and to new records.
		/// </summary>
		private FormCtrlPrmIO m_FormCtrlPrmIO = new FormCtrlPrmIO();

		/// <summary>
		/// Data stays null here, so the OnPageLoad steps that read it would throw into that
		/// method's catch.
		/// </summary>
		public BaseRecordForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}
		//--------------------------------------------------------------------------
		public BaseRecordForm(RecordModuleData data)
		{
			// The field initializer already made an instance; this replaces it with a fresh one
			// before anything reads it.
			m_FormCtrlPrmIO = new FormCtrlPrmIO();
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// Must be set before the next statement, which reads the title through Data.
			m_Data = data;

			// フォームタイトルは画面表示位置が変わるため、ここで指定する。

			this.Text = Data.GetFormTitle();
		}
		//==========================================================================
		// プロパティ
		//==========================================================================
		protected RecordModuleData Data { get { return m_Data; } }
		protected FormCtrlPrmIO FormCtrlPrmIO { get { return m_FormCtrlPrmIO; } }

		//==========================================================================
		// ページ実行時操作
		//==========================================================================
		protected override void OnPageLoad()
		{
			try
			{
				// All steps share one try, so an exception in an earlier step skips every later
				// one, including the settings read.
				base.OnPageLoad();

				SetHelpContents();

				// 「未観測」の時はリードオンリー、「入力」の時はドロップダウンスタイルにする。
				SetCodeComboBoxReadOnly ();

				// The prefix and suffix settings used by the point-name helpers come from this
				// read, so they hold defaults until the page loads.
				m_FormCtrlPrmIO.Read();
			}
			catch (Exception exp)
			{
				UIParts.ExceptionMessage.Show(exp);
			}
		}

		private void SetHelpContents()
		{
			string tpicName = "";
			// A section type not listed here, such as Regio, leaves the help topic empty.
			switch (m_Data.TypeXSection)
			{
				case RecordModuleData.FormCtrlXSectionType.Control:         // 機械器具設置管理
					tpicName = "surv_formctrl_rec";
					break;
				case RecordModuleData.FormCtrlXSectionType.Inspect:         // 出来形調査
					tpicName = "surv_formctrl_rec_chk";
					break;
				case RecordModuleData.FormCtrlXSectionType.User:            // ユーザ点観測
					tpicName = "surv_formctrl_rec";
					break;
			}
			// This overwrites the designer default topic, so an unlisted section type ends with an
			// empty topic rather than the default.
			this.HelpContents = tpicName;
		}

		// 測点入力コンボボックス「入力」「未観測」に関わらず、リードオンリーの設定にしてた。
		// フォームコントロールリーダ―等の外注さんの評判が悪かったため、
		// 「未観測」の時はリードオンリー、「入力」の時はドロップダウンスタイルにする。
		private void SetCodeComboBoxReadOnly()
		{
			// The code box is editable for an arbitrary section's point (Any) and for ExtraFormControl
			// with hand input and VIH height; other listed types are read-only, and unlisted types
			// keep the current setting.
			switch (Data.WorkerType)
			{
				case FormControlMeasurePoint.MeasureSectionType.Controled:
				case FormControlMeasurePoint.MeasureSectionType.QualityInspection:
					comboBox_Code.ReadOnly = true;
					break;
				case FormControlMeasurePoint.MeasureSectionType.ExtraFormControl:				// SrMtd-1793
					// 機械設置点だけは入力可にする
					if (Data.TypeSurvey == RecordModuleData.FormCtrlType.InputHand &&
						Data.TypeHeight == RecordModuleData.FormCtrlHeight.VIH)
					{
						comboBox_Code.ReadOnly = false;
					}
					else
					{
						comboBox_Code.ReadOnly = true;
					}
					break;
				case FormControlMeasurePoint.MeasureSectionType.BySupervisor:
				case FormControlMeasurePoint.MeasureSectionType.ByInspector:
					comboBox_Code.ReadOnly = true;
					break;
				case FormControlMeasurePoint.MeasureSectionType.Any:
					comboBox_Code.ReadOnly = false;
					break;
				default:
					break;
			}
		}
		//==========================================================================
		// 操作
		//==========================================================================
		private void Event_ComboBoxCode_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyUp fires after each key, so the composed point and detail list are recomputed on
			// every keystroke.
			try
			{
				SetAvairableMsrPnt();
			}
			catch (Exception exp)
			{
				UIParts.ExceptionMessage.Show(exp);
			}
		}
		//----------------------------------------------------------------------------
		private bool SetAvairableMsrPnt()
		{
			// The match uses C# string equality, which is exact and case-sensitive.
			string code = comboBox_Code.Text;
			// The first point whose code matches wins; later duplicates are ignored.
			for (int i = 0; i < Data.XSection.ComposedPoints.Count; i++)
			{
				if (Data.XSection.ComposedPoints[i].Code == code)
				{
					Data.ComposedPoint.SetComposedPoint(Data.XSection.ComposedPoints[i]);
					Data.ViewData.CalcFormCtrlAndRoadPos(m_Data);
					Data.ViewData.AddList(m_Data, listView_Detail);
					return true;
				}
			}
			// No match, for example while a code is only partly typed, replaces the composed point
			// with a new empty ComposedPointEx, so the list is recomputed from an empty point. The
			// method returns true on both paths, and its callers ignore the result.
			Data.ComposedPoint = new ComposedPointEx();
			Data.ViewData.CalcFormCtrlAndRoadPos(m_Data);
			Data.ViewData.AddList(m_Data, listView_Detail);
			return true;
		}
		//----------------------------------------------------------------------------
		private void Event_ComboBoxCode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				SetAvairableMsrPnt();
			}
			catch (Exception exp)
			{
				UIParts.ExceptionMessage.Show(exp);
			}
		}
		//==========================================================================
	/// 記録操作
	//==========================================================================
		protected bool CheckInputData()
		{
			// The name is checked before the code, so only one warning shows, and focus moves to
			// the first box that fails.
			if (comboBox_Name.Text == string.Empty)
			{
				UIParts.MesBox.Show(FormControl.RecordResource.WarMes_InputName, MessageBoxIcon.Exclamation);
				comboBox_Name.Focus();
				return false;
			}

			if (!CheckPointCode())
			{
				UIParts.MesBox.Show(FormControl.RecordResource.WarMes_InputCode, MessageBoxIcon.Exclamation);
				comboBox_Code.Focus();
				return false;
			}

			return true;
		}

		private bool CheckPointCode()
		{
			// A point code is required for the types with no design target, ExtraFormControl and Any
			// (the points of an arbitrary section); every other type passes with an empty code.
			if (Data.WorkerType == FormControlMeasurePoint.MeasureSectionType.ExtraFormControl
				|| Data.WorkerType == FormControlMeasurePoint.MeasureSectionType.Any)
			{
				if (!PointNameUtility.IsExistString(comboBox_Code.Text)) return false;
				return true;
			}

			return true;
		}
		//==========================================================================
		protected void SetData()
		{
			// 各コンボボックスからデータを取得する
			string pointName = comboBox_Name.Text;
			string note = comboBox_Note.Text;
			string targetCode = comboBox_Code.Text;

			// Only the User type stores the target code; the other listed types keep whatever code
			// was already there.
			switch (Data.TypeXSection)
			{
				case RecordModuleData.FormCtrlXSectionType.Control:     // 機械・材料設置点
				case RecordModuleData.FormCtrlXSectionType.Inspect:     // 単品設置出来形調査
				case RecordModuleData.FormCtrlXSectionType.Regio:       // 区分点観測
					Data.FormControlMeasurePoint.SurveyCoordinate.PointName = pointName;
					Data.FormControlMeasurePoint.Note = note;
					break;
				case RecordModuleData.FormCtrlXSectionType.User:        // 出来形観測・出来形調査
					Data.FormControlMeasurePoint.SurveyCoordinate.PointName = pointName;
					Data.FormControlMeasurePoint.Note = note;
					Data.FormControlMeasurePoint.TargetPointCode = targetCode;
					break;
				// For an unlisted section type nothing is copied, so the point keeps its earlier
				// name, note and code.
				default:
					break;
			}
		}
		/// <summary>
		/// 記録開始時にStackの内容を書き込む
		/// </summary>
		protected void WriteStack()
		{
			comboBox_Name.WriteStack();
			comboBox_Note.WriteStack();
			comboBox_Code.WriteStack();
		}
		/// 頭についている文字をはずして純粋な点名にする
		protected string GetPurePointName(string pointName)
		{
			// Instance wrapper that hands the form's settings and data to the static overload.
			return GetPurePointName(pointName, FormCtrlPrmIO, Data);
		}
		/// スタティック保管
		private static string GetPurePointName(string pointName, FormCtrlPrmIO prm, RecordModuleData data)
		{
			// 点名に最初からついている場合は前に走査する
			// ついていない場合はひととおり走査

			// 予め指定している方を検索
			string targetString = GetAddPointName(prm, data.FormControlMeasurePoint.Type);
			// Three tries in order: the current point type's affix at the configured position,
			// then every listed type's affix at the head, then at the tail; the name comes back
			// unchanged if none match. For example, with a tail position, a current affix "C" and
			// a ByInspector affix "K", "K12" fails the first try and gives "12" in the head loop.
			// When AddPosition is None, the first try always succeeds and returns the name as it
			// is.
			string strNumber = string.Empty;
			//----------------------------------
			if (GetPurePointName(pointName, targetString, prm.AddPosition, ref strNumber))
			{
				return strNumber;
			}

			// 無理だったらループ
			if (GetPurePointNameLoop(pointName, prm, FormCtrlPrmIO.Position.Head, ref strNumber))
			{
				return strNumber;
			}

			// 無理だったらループで後ろ走査
			if (GetPurePointNameLoop(pointName, prm, FormCtrlPrmIO.Position.Tail, ref strNumber))
			{
				return strNumber;
			}

			return pointName;
		}

		/// <summary>
		/// An empty affix matches at once, since every string starts and ends with the empty
		/// string, and the whole name is returned; the Any type gets this empty affix.
		/// </summary>
		private static bool GetPurePointName(string pointName, string addString, FormCtrlPrmIO.Position addPosition, ref string strNumber)
		{
			switch (addPosition)
			{
				case FormCtrlPrmIO.Position.Head:
					// 頭に文字がついているはずなのでチェック
					if (pointName.StartsWith(addString))
					{
						// For example, a head affix "C" turns "C105" into "105".
						strNumber = pointName.Substring(addString.Length);
						return true;
					}
                    return false;
				// Position.None means no affix, so the name counts as already pure.
				case FormCtrlPrmIO.Position.None:
					strNumber = pointName;
					return true;
				//-----------------------------
				case FormCtrlPrmIO.Position.Tail:             // SrNtk-0004/SrNtk-0005
					// 後ろに文字がついているはずなのでチェック
					if (pointName.EndsWith(addString))
					{
						// For example, a tail affix "C" turns "105C" into "105".
						strNumber = pointName.Substring(0, pointName.Length - addString.Length);
						return true;
					}
                    return false;
			}
			// Any other Position value matches nothing.
			return false;
		}

		/// <summary>
		/// The order of this list sets which affix wins when one name starts or ends with several
		/// of them.
		/// </summary>
		private static bool GetPurePointNameLoop(string pointName, FormCtrlPrmIO prm, FormCtrlPrmIO.Position addPosition, ref string strNumber)
		{
			// Any is not listed, so the loop never tries the empty affix that GetAddPointName
			// gives that type.
			List<FormControlMeasurePoint.MeasureSectionType> wokerList = new List<FormControlMeasurePoint.MeasureSectionType>();
			wokerList.Add(FormControlMeasurePoint.MeasureSectionType.ByInspector);
			wokerList.Add(FormControlMeasurePoint.MeasureSectionType.BySupervisor);
			wokerList.Add(FormControlMeasurePoint.MeasureSectionType.Controled);
			wokerList.Add(FormControlMeasurePoint.MeasureSectionType.ExtraFormControl);
			wokerList.Add(FormControlMeasurePoint.MeasureSectionType.QualityInspection);

			foreach (FormControlMeasurePoint.MeasureSectionType worker in wokerList)
			{
				string targetString = GetAddPointName(prm, worker);
				strNumber = string.Empty;
				if (GetPurePointName(pointName, targetString, addPosition, ref strNumber))
					return true;
			}
			return false;
		}
		//-------------------------------------------------------------
		// 記録を行う型の名前を取得する
		protected string GetAddPointName()
		{
			// Uses the point's own Type, not Data.WorkerType, which the code box and code checks
			// use.
			return GetAddPointName(FormCtrlPrmIO, Data.FormControlMeasurePoint.Type);
		}

		private static string GetAddPointName(FormCtrlPrmIO prm, FormControlMeasurePoint.MeasureSectionType type)
		{
			switch (type)
			{
				case FormControlMeasurePoint.MeasureSectionType.ByInspector:
					return prm.StringByInspector;
				case FormControlMeasurePoint.MeasureSectionType.BySupervisor:
					return prm.StringBySupervisor;
				case FormControlMeasurePoint.MeasureSectionType.Controled:
					return prm.StringControled;
				case FormControlMeasurePoint.MeasureSectionType.ExtraFormControl:
					return prm.StringExtraFormControl;
				case FormControlMeasurePoint.MeasureSectionType.QualityInspection:
					return prm.StringQualityInspection;
				case FormControlMeasurePoint.MeasureSectionType.Any:
					return string.Empty;
			}
			// Unlisted types fall back to the Controled affix.
			return prm.StringControled;
		}
		//--------------------------------------------------------------
		// 文字の追加を行う
		protected string PointNameAddString(string pointName)
		{
			return PointNameAddString(pointName, FormCtrlPrmIO, Data);
		}
		// スタティック保管
		private static string PointNameAddString(string pointName, FormCtrlPrmIO prm, RecordModuleData data)
		{
			// For example, with affix "C": a Head position turns "105" into "C105" and leaves
			// "C105" as it is; None turns "C105" into "105" but strips only at the head; Tail
			// turns "105" into "105C". An empty affix leaves the name unchanged in every branch.
			string addString = GetAddPointName(prm, data.FormControlMeasurePoint.Type);
			switch (prm.AddPosition)
			{
				case FormCtrlPrmIO.Position.Head:
					// 頭にない場合はつける
					if (!pointName.StartsWith(addString))
						pointName = addString + pointName;
					break;
				case FormCtrlPrmIO.Position.None:
					// 強制的に削除する
					if (pointName.StartsWith(addString))
						pointName = pointName.Substring(addString.Length);
					break;
			//--------------------------------------------
				case FormCtrlPrmIO.Position.Tail:             // SrNtk-0004/SrNtk-0005
					// 後ろにない場合はつける
					if (!pointName.EndsWith(addString))
						pointName += addString;
					break;
			}
			return pointName;
		}
		//----------------------------------------------------------------------------
		// 文字の削除を行う
		protected string PointNameRemove(string pointName)
		{
			return PointNameRemove(pointName, FormCtrlPrmIO);
		}

		/// <summary>
		/// Only the Controled affix is removed, at the head and then at the tail; affixes of other
		/// types are kept.
		/// </summary>
		private static string PointNameRemove(string pointName, FormCtrlPrmIO prm)
		{
			// For example, with Controled affix "C", "C105C" becomes "105", while "CC105" loses
			// only one "C" and becomes "C105".
			string targetString = prm.StringControled;
			// 頭は必ず削除
			if (pointName.StartsWith(targetString))
				pointName = pointName.Substring(targetString.Length);
			// 後も削除                     SrNtk-0004/SrNtk-0005
			if (pointName.EndsWith(targetString))
				pointName = pointName.Substring(0, pointName.Length - targetString.Length);
			return pointName;
		}
		//==========================================================================
		// 記録!!　Data
		protected bool RecordMeasurePoint(ref FormCtrlRecordStatus status, bool message)
		{
			// The overwrite check comes first. OK records a new point. For a point that can be
			// overwritten, a Controled worker renames the old point and records the new one
			// without asking, while other workers are asked and then update; a No answer returns
			// false with that status and shows no message.
			FormCtrlRecordStatus ret = CheckOverWrite();
			switch (ret)
			{
				case FormCtrlRecordStatus.ERROR_CANOVERWRITE:
					if (Data.WorkerType == FormControlMeasurePoint.MeasureSectionType.Controled)
					{
						ret = EditMeasurePointToAny();
					}
					else if (DialogResult.Yes == UIParts.MesBox.Show(Properties.Resources.Mes_OverWrite, MessageBoxIcon.Question))// '警告更新・追加
					{
						ret = RecordUpdateData();
					}
					else
					{
						status = ret;
						return false;
					}
					break;
				case FormCtrlRecordStatus.OK:
					ret = RecordNewData();
					break;
				// Any other status from the check is carried down unchanged and reported by the
				// error branch below.
				default:
					break;
			}

			bool retMessage = false;
			switch (ret)
			{
				case FormCtrlRecordStatus.OK:
					if (message)
					{
						ShowRecordedMessage();
					}
					// Clears the raw total-station data and both composed points after a
					// successful record.
					SetDataEmpty();	//なくても良いがやっておく
					retMessage = true;
					break;
				// PointNameSame can still be the status here when the overwrite check reports it
				// and no branch above replaced it; it is treated as recorded.
				case FormCtrlRecordStatus.ERROR_CANOVERWRITE:
					SetDataEmpty();	//なくても良いがやっておく
					retMessage = true;
					break;
				default:
					// With message false neither the recorded nor the error box is shown, but the
					// status is still handed back through the ref argument.
					if (message)
					{
						ShowErrorMessage(ret);
					}
					retMessage = false;
					break;
			}
			//
			status = ret;
			return retMessage;
		}
		private void ShowRecordedMessage()
		{
			MesBoxTimerFormEx.ShowRecordedMessage();
		}
		/// <summary>
		/// Returns true only for OK, and shows no box then; OverWriteMeasurePoint uses this to turn
		/// an edit status into its result. Both used-elsewhere statuses share one message, and an
		/// unlisted status shows the invalid-parameter warning.
		/// </summary>
		private bool ShowErrorMessage(FormCtrlRecordStatus ret)
		{
			string mes = string.Empty;
			switch (ret)
			{
				case FormCtrlRecordStatus.ERROR_INVALID_TEXTCODE:	mes = Properties.Resources.WarMes_InvalidTextCode; break;
				case FormCtrlRecordStatus.ERROR_DATABASE_UNEXPECTED:		mes = Properties.Resources.WarMes_Error_DBUnexpected; break;
				case FormCtrlRecordStatus.ERROR_USEDIN_OTHERFORMCTLR:
				case FormCtrlRecordStatus.ERROR_USEDIN_OTHERFUNCTION:
					mes = Properties.Resources.WarMes_UseInOtherFunc;
					break;
				case FormCtrlRecordStatus.OK:         return true;
				default:
					mes = Properties.Resources.WarMes_InvalidParam;
					break;
			}
			UIParts.MesBox.Show(mes, MessageBoxIcon.Exclamation);
			return false;
		}

		private void SetDataEmpty()
		{
			// Only the raw data and composed points are cleared; the measured point and the combo
			// boxes keep their values.
			Data.TSRawData.Empty();
			Data.ComposedPoint.Empty();
			Data.ComposedPointRef.Empty();
		}
		//-------------------------------------------------------------
		// Record操作
		//-------------------------------------------------------------
		private FormCtrlRecordStatus CheckOverWrite()
		{
			FormCtrlRecordStatus ret;
			// For ExtraFormControl and Any (the types with no design target of their own) the overwrite
			// check gets no composed point, so only the measured point is compared.
			if (Data.WorkInfo.WorkerType == FormControlMeasurePoint.MeasureSectionType.ExtraFormControl
				|| Data.WorkInfo.WorkerType == FormControlMeasurePoint.MeasureSectionType.Any)
			{
				ret = Data.RecordControl.CheckOverWrite(Data.WorkInfo, null, Data.FormControlMeasurePoint, FormCtrlPrmIO.SaveCoordinate);
			}
			else
			{
				// GetComposedPoint gives the composed point chosen through the code box, or the
				// empty one set when no code matched.
				ret = Data.RecordControl.CheckOverWrite(Data.WorkInfo, Data.ComposedPoint.GetComposedPoint(), Data.FormControlMeasurePoint, FormCtrlPrmIO.SaveCoordinate);
			}
			return ret;
		}
		private FormCtrlRecordStatus RecordNewData()
		{
			// Unlike the overwrite check, the composed point is passed for every worker type. A
			// false result from the control becomes ERROR_DATABASE_UNEXPECTED.
			if (Data.RecordControl.RecordNewData(Data.WorkInfo, Data.ComposedPoint.GetComposedPoint(), Data.FormControlMeasurePoint, Data.TSRawData, FormCtrlPrmIO.SaveCoordinate))
			{
				return FormCtrlRecordStatus.OK;
			}
			return FormCtrlRecordStatus.ERROR_DATABASE_UNEXPECTED;
		}
		private FormCtrlRecordStatus RecordUpdateData()
		{
			// The control's status is returned as it is, and SaveCoordinate is not passed on an
			// update.
			FormCtrlRecordStatus ret =
				Data.RecordControl.RecordUpdateData(Data.WorkInfo, Data.ComposedPoint.GetComposedPoint(), Data.FormControlMeasurePoint, Data.TSRawData);
			//
			return ret;
		}
		private FormCtrlRecordStatus EditMeasurePointToAny()
		{
			// The old point is renamed first, and the new point is recorded only if the rename
			// succeeded.
			string anyName = PointName_Any();

			FormCtrlRecordStatus ret = FormCtrlRecordStatus.OK;
			// Renames the stored point to anyName before the new point is written under the name
			// from the box.
			ret = Data.RecordControl.EditMeasurePointToAny(Data.WorkInfo, Data.ComposedPoint.GetComposedPoint(), Data.FormControlMeasurePoint, anyName);
			if (ret == FormCtrlRecordStatus.OK)
			{
				ret = RecordNewData();
			}
			return ret;
		}

		/// <summary>
		/// Returns the first free name of the form "*" + name + "-n" with n from 1. For example,
		/// "P1" gives "*P1-1", then "*P1-2" if that is taken. After 10000 tries it returns an empty
		/// string.
		/// </summary>
		private string PointName_Any()
		{
			// The base is the new name typed in the name box.
			string pointName = comboBox_Name.Text;

			// Each try asks RecordControl for points with that name. If all 10000 are taken, the
			// empty string is what EditMeasurePointToAny receives as the new name.
			for (int i = 0; i < 10000; i++)//宣言で永久ループを脱けないようにしておく
			{
				string tmpName = "*" + pointName + "-" + (i + 1).ToString();
				List<FormControlMeasurePoint> fps = Data.RecordControl.FindMeasurePointByName(tmpName);//さがす
				if ((fps == null) || (fps.Count == 0))//見つかってない場合
				{
					return tmpName;//抜ける
				}
			}
			return string.Empty;//ありえない
		}

		//----------------------------------------------------
		// 上書き設定
		protected bool OverWriteMeasurePoint(string pointNameOld)
		{
			// True only when EditUpdateData reports OK. None saves the edit at once; Another warns
			// and stops; Same asks in Edit mode and warns otherwise.
			RecordControl.SameNameType retType = CheckEditSameName(pointNameOld);

			switch (retType)
			{
				case RecordControl.SameNameType.None:
					return ShowErrorMessage(EditOverWrite());

				case RecordControl.SameNameType.Another:
					UIParts.MesBox.Show(Properties.Resources.WarMes_UseInOtherMeasure, MessageBoxIcon.Exclamation);
					return false;

				case RecordControl.SameNameType.Same:
					if (Data.RecordWay == RecordModuleData.Record_Way.Edit)
					{
						DialogResult dr = UIParts.MesBox.Show(Properties.Resources.Mes_OverWriteEdit, MessageBoxIcon.Question);
						if (System.Windows.Forms.DialogResult.Yes == dr)
						{
							return ShowErrorMessage(EditOverWrite());
						}
						else
						{
							return false;
						}
					}
					else
					{
						// 新規観測のとき、他の観測点と重なったら警告を出す。
						UIParts.MesBox.Show(Properties.Resources.WarMes_UseInOtherFunc, MessageBoxIcon.Exclamation);
						return false;
					}
			}
			// Reached only for a SameNameType value not handled above.
			UIParts.MesBox.Show(Properties.Resources.WarMes_UseInOtherFunc, MessageBoxIcon.Exclamation);
			return false;
		}
		//---------------------------------------
		private RecordControl.SameNameType CheckEditSameName(string pointNameOld)
		{
			RecordControl.SameNameType retType = RecordControl.SameNameType.None;
			// If the control does not set retType, it stays None and the edit is saved directly.
			Data.RecordControl.CheckEditSameName(pointNameOld, Data.WorkInfo, Data.FormControlMeasurePoint, out retType);
			return retType;
		}
		//----------------------------------------------------
		private FormCtrlRecordStatus EditOverWrite()
		{
			// Saves the edited point and gives back the control's status.
			FormCtrlRecordStatus result =
				Data.RecordControl.EditUpdateData(Data.WorkInfo, Data.FormControlMeasurePoint);
			return result;
		}
		//----------------------------------------------------
		private void comboBox_Code_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// The designer-wired handlers forward to the Event_ methods, which wrap the lookup in
			// exception handling.
			Event_ComboBoxCode_KeyUp(sender, e);
		}
		private void comboBox_Code_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Event_ComboBoxCode_SelectedIndexChanged(sender, e);
		}
		//==========================================================================
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Components are released only on an explicit Dispose, and the base form is disposed
			// in both cases.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.comboBox_Note = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_Code = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_Name = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.label_Code = new System.Windows.Forms.Label();
			this.label_Note = new System.Windows.Forms.Label();
			this.label_Name = new System.Windows.Forms.Label();
			this.listView_Detail = new BaseListView(this.components);
			this.panel_Top.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.comboBox_Note);
			this.panel_Top.Controls.Add(this.comboBox_Code);
			this.panel_Top.Controls.Add(this.comboBox_Name);
			this.panel_Top.Controls.Add(this.label_Code);
			this.panel_Top.Controls.Add(this.label_Note);
			this.panel_Top.Controls.Add(this.label_Name);
			this.panel_Top.Size = new System.Drawing.Size(631, 150);
			// 
			// panel_Bottom
			// 
			this.panel_Bottom.Controls.Add(this.listView_Detail);
			this.panel_Bottom.Location = new System.Drawing.Point(0, 150);
			this.panel_Bottom.Size = new System.Drawing.Size(631, 260);
			// 
			// comboBox_Note
			// 
			this.comboBox_Note.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Note.JobDepend = true;
			this.comboBox_Note.Location = new System.Drawing.Point(130, 68);
			this.comboBox_Note.Name = "comboBox_Note";
			this.comboBox_Note.Null = true;
			this.comboBox_Note.Size = new System.Drawing.Size(160, 26);
			this.comboBox_Note.TabIndex = 22;
			// 
			// comboBox_Code
			// 
			this.comboBox_Code.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Code.JobDepend = true;
			this.comboBox_Code.Location = new System.Drawing.Point(130, 40);
			this.comboBox_Code.Name = "comboBox_Code";
			this.comboBox_Code.Null = true;
			this.comboBox_Code.Size = new System.Drawing.Size(160, 26);
			this.comboBox_Code.TabIndex = 23;
			this.comboBox_Code.SelectedIndexChanged += new System.EventHandler(this.comboBox_Code_SelectedIndexChanged);
			this.comboBox_Code.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboBox_Code_KeyUp);
			// 
			// comboBox_Name
			// 
			this.comboBox_Name.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Name.JobDepend = true;
			this.comboBox_Name.Location = new System.Drawing.Point(130, 12);
			this.comboBox_Name.Name = "comboBox_Name";
			this.comboBox_Name.Size = new System.Drawing.Size(160, 26);
			this.comboBox_Name.TabIndex = 21;
			this.comboBox_Name.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.PointName;
			// 
			// label_Code
			// 
			this.label_Code.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_Code.Location = new System.Drawing.Point(15, 43);
			this.label_Code.Name = "label_Code";
			this.label_Code.Size = new System.Drawing.Size(100, 20);
			this.label_Code.TabIndex = 24;
			this.label_Code.Text = "観測点コード:";
			// 
			// label_Note
			// 
			this.label_Note.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_Note.Location = new System.Drawing.Point(15, 71);
			this.label_Note.Name = "label_Note";
			this.label_Note.Size = new System.Drawing.Size(72, 20);
			this.label_Note.TabIndex = 25;
			this.label_Note.Text = "注記:";
			// 
			// label_Name
			// 
			this.label_Name.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_Name.Location = new System.Drawing.Point(15, 15);
			this.label_Name.Name = "label_Name";
			this.label_Name.Size = new System.Drawing.Size(60, 20);
			this.label_Name.TabIndex = 26;
			this.label_Name.Text = "点名:";
			// 
			// listView_Detail
			// 
			this.listView_Detail.Font = new System.Drawing.Font("Tahoma", 11F);
			this.listView_Detail.Location = new System.Drawing.Point(0, 0);
			this.listView_Detail.Name = "listView_Detail";
			this.listView_Detail.SelectMode = false;
			this.listView_Detail.Size = new System.Drawing.Size(631, 260);
			this.listView_Detail.TabIndex = 4;
			this.listView_Detail.UseCompatibleStateImageBehavior = false;
			this.listView_Detail.View = System.Windows.Forms.View.Details;
			// 
			// BaseRecordForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Record;
			this.ClientSize = new System.Drawing.Size(632, 453);
			this.HelpContents = "surv_formctrl_rec";
			this.MenuItemEndVisible = true;
			this.Name = "BaseRecordForm";
			this.panel_Top.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}// class
}
