/*
 * Runs a tabbed settings dialog for tolerance limits and record options. OnPageLoad reads
 * FormCtrlPrmIO and CorrectionPrmIO and fills the combo boxes and the check box.
 * Event_ButtonOK_Click copies the box values back into the same m_PrmFormCtrl instance, writes
 * both parameter sets and saves the active tab to the registry. The constructor trims the tab list
 * first: the limit tab depends on the FormControl package, and the record tab is never shown.
 * Cancel and the end menu close the form without writing anything.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	public class FormCtrlSettingForm : BaseFormNextPrevPicture
	{
		/// <summary>
		/// Prefix that Combine joins to each entry name. On Windows this gives keys such as
		/// "SurveyFormControl\Difference_HeightLo", which are passed to ReadStack for that box.
		/// </summary>
		private const string RegRoot = "SurveyFormControl";
		/// <summary>
		/// These instance initializers can call Combine because it is static and only uses the
		/// const RegRoot.
		/// </summary>
		private string RegDifference_HeightLo = Combine("Difference_HeightLo");
		private string RegDifference_HeightHi = Combine("Difference_HeightHi");
		private string RegDifference_WidthLo = Combine("Difference_WidthLo");
		private string RegDifference_WidthHi = Combine("Difference_WidthHi");
		private string RegDifference_ThicknessLo = Combine("Difference_ThicknessLo");
		private string RegDifference_ThicknessHi = Combine("Difference_ThicknessHi");
		private string RegDifference_ThicknessHD = Combine("Difference_ThicknessHD");
		private string RegDifference_DepthLo = Combine("Difference_DepthLo");
		private string RegDifference_DepthHi = Combine("Difference_DepthHi");
		private string RegDifference_CLLength = Combine("Difference_CLLength");
		private string RegDifference_XSection = Combine("Difference_XSection");

		private string RegDiffLengthLessCut = Combine("DiffLengthLessCut");
		private string RegDiffLengthLessFill = Combine("DiffLengthLessFill");
		private string RegDiffLengthOverCut = Combine("DiffLengthOverCut");
		private string RegDiffLengthOverFill = Combine("DiffLengthOverFill");

		private string RegString_Controled = Combine("String_Controled");
		private string RegString_QualityInspection = Combine("String_QualityInspection");
		private string RegString_BySupervisor = Combine("String_BySupervisor");
		private string RegString_ByInspector = Combine("String_ByInspector");
		private string RegString_ExtraFormControl = Combine("String_ExtraFormControl");

		/// <summary>
		/// Shared between OnPageLoad, which calls Read and fills the boxes from it, and
		/// Event_ButtonOK_Click, which overwrites the fields from the boxes and calls Write.
		/// </summary>
		private FormCtrlPrmIO m_PrmFormCtrl = new FormCtrlPrmIO();

		/// <summary>
		/// Registry key that holds only the active tab index. It is separate from the per-box stack
		/// keys built by Combine.
		/// </summary>
		private const string keyName = "App" + "\\" + "Settings" + "\\SurveyFormControl";
		private const string RegActivePage = "ActivePage";

		/// <summary>
		/// Path.Combine inserts the directory separator between RegRoot and input.
		/// </summary>
		private static string Combine(string input)
		{
			return System.IO.Path.Combine(RegRoot, input);
		}
		#region コンストラクタ

		public FormCtrlSettingForm()
		{
			InitializeComponent();
			InitializeInstance();
			SetTabAlignment(this.tabControl);

			// InitializeComponent adds the pages as Diff, Limit, Length, Record, Job, so index 1
			// is tabPage_Limit. This runs before the record page is removed, so index 1 still
			// points to Limit here.
			if (AppPackageTool.CheckPackage(AppPackage.FormControl) == false)
			{
				this.tabControl.TabPages.RemoveAt(1);
			}

			// The record page is always taken out, yet OnPageLoad still fills its controls and the
			// OK handler still saves them.
			this.tabControl.TabPages.Remove(this.tabPage_Record);
			// The stored index counts only the pages still shown. With the package that is Diff,
			// Limit, Length and Job; without it, Diff, Length and Job. A stored 2 therefore opens
			// Length in the first case and Job in the second.
			tabControl.SelectedIndex = (int)RegistryMgr.GetValue(keyName, RegActivePage, 0);
		}
		#endregion コンストラクタ

		/// <summary>
		/// ページ出力
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();
				// Read must run before any box is filled, since every value below comes from
				// m_PrmFormCtrl.
				m_PrmFormCtrl.Read();
				#region 初期化_チェック(差)
				// Group boxes take the form's own BackColor so they blend with the page.
				this.groupBox_DiffHeight.BackColor = BackColor;
				this.groupBox_DiffWidth.BackColor = BackColor;
				//未設定1対応
				SetAddString(this.comboBox_DiffHeightLo);
				SetAddString(this.comboBox_DiffHeightHi);
				SetAddString(this.comboBox_DiffWidthLo);
				SetAddString(this.comboBox_DiffWidthHi);
				// The CL box pairs its no-limit text with Distance 0, while the other boxes pair
				// it with Distance.DataEmpty. DiffXSec and DiffThicknessHD get no no-limit entry
				// at all.
				SetAddString(this.comboBox_DiffCL, (Distance)0d);
				SetAddString(this.comboBox_DiffThicknessLo);
				SetAddString(this.comboBox_DiffThicknessHi);
				SetAddString(this.comboBox_DiffDepthLo);
				SetAddString(this.comboBox_DiffDepthHi);

				SetAddString(this.comboBox_LenLessCut);
				SetAddString(this.comboBox_LenLessFill);
				SetAddString(this.comboBox_LenOverCut);
				SetAddString(this.comboBox_LenOverFill);

				//始めにレジストリから最後に入力した値を取得する
				//その値が空白のときはレジストリのスタックを表示する
				//値が存在すればデータベースの値を優先する
				//Comboボックスのデータにデータベースから取得した値を設定する
				comboBox_DiffHeightLo.ReadStack(RegDifference_HeightLo, m_PrmFormCtrl.DiffHeightLo);
				comboBox_DiffHeightHi.ReadStack(RegDifference_HeightHi, m_PrmFormCtrl.DiffHeightHi);
				comboBox_DiffWidthLo.ReadStack(RegDifference_WidthLo, m_PrmFormCtrl.DiffWidthLo);
				comboBox_DiffWidthHi.ReadStack(RegDifference_WidthHi, m_PrmFormCtrl.DiffWidthHi);
				comboBox_DiffCL.ReadStack(RegDifference_CLLength, m_PrmFormCtrl.DiffCLLength);
				comboBox_DiffXSec.ReadStack(RegDifference_XSection, m_PrmFormCtrl.DiffXSection);
				//
				comboBox_DiffHeightLo.Data = m_PrmFormCtrl.DiffHeightLo;
				comboBox_DiffHeightHi.Data = m_PrmFormCtrl.DiffHeightHi;
				comboBox_DiffWidthLo.Data = m_PrmFormCtrl.DiffWidthLo;
				comboBox_DiffWidthHi.Data = m_PrmFormCtrl.DiffWidthHi;
				comboBox_DiffCL.Data = m_PrmFormCtrl.DiffCLLength;
				comboBox_DiffXSec.Data = m_PrmFormCtrl.DiffXSection;
				#endregion 初期化_チェック(差、縦(品質検査対応))

				#region 初期化_チェック(差、中(設計書類対応))
				this.groupBox_DiffThickness.BackColor = BackColor;
				this.groupBox_DiffTDepth.BackColor = BackColor;
				comboBox_DiffThicknessLo.ReadStack(RegDifference_ThicknessLo, m_PrmFormCtrl.DiffThicknessLo);
				comboBox_DiffThicknessHi.ReadStack(RegDifference_ThicknessHi, m_PrmFormCtrl.DiffThicknessHi);
				comboBox_DiffThicknessHD.ReadStack(RegDifference_ThicknessHD, m_PrmFormCtrl.DiffThicknessHD);
				comboBox_DiffDepthLo.ReadStack(RegDifference_DepthLo, m_PrmFormCtrl.DiffDepthLo);
				comboBox_DiffDepthHi.ReadStack(RegDifference_DepthHi, m_PrmFormCtrl.DiffDepthHi);
				//
				comboBox_DiffThicknessLo.Data = m_PrmFormCtrl.DiffThicknessLo;
				comboBox_DiffThicknessHi.Data = m_PrmFormCtrl.DiffThicknessHi;
				comboBox_DiffThicknessHD.Data = m_PrmFormCtrl.DiffThicknessHD;
				comboBox_DiffDepthLo.Data = m_PrmFormCtrl.DiffDepthLo;
				comboBox_DiffDepthHi.Data = m_PrmFormCtrl.DiffDepthHi;
				#endregion 初期化_チェック(差、中(設計書類対応))

				#region 初期化_チェック(法長)
				this.groupBox_Less.BackColor = BackColor;
				this.groupBox_Over.BackColor = BackColor;
				comboBox_LenLessCut.ReadStack(RegDiffLengthLessCut, (m_PrmFormCtrl.DiffLengthLessCut));
				comboBox_LenLessFill.ReadStack(RegDiffLengthLessFill, (m_PrmFormCtrl.DiffLengthLessFill));
				comboBox_LenOverCut.ReadStack(RegDiffLengthOverCut, (m_PrmFormCtrl.DiffLengthOverCut));
				comboBox_LenOverFill.ReadStack(RegDiffLengthOverFill, (m_PrmFormCtrl.DiffLengthOverFill));

				comboBox_LenLessCut.Data = m_PrmFormCtrl.DiffLengthLessCut;
				comboBox_LenLessFill.Data = m_PrmFormCtrl.DiffLengthLessFill;
				comboBox_LenOverCut.Data = m_PrmFormCtrl.DiffLengthOverCut;
				comboBox_LenOverFill.Data = m_PrmFormCtrl.DiffLengthOverFill;
				#endregion 初期化_チェック(法長)

				#region 初期化_記録
				// The name boxes hold plain strings, so they are set through Text instead of Data.
				comboBox_Controled.ReadStack(RegString_Controled, m_PrmFormCtrl.StringControled);
				comboBox_QualityInspection.ReadStack(RegString_QualityInspection, m_PrmFormCtrl.StringQualityInspection);
				comboBox_BySupervisor.ReadStack(RegString_BySupervisor, m_PrmFormCtrl.StringBySupervisor);
				comboBox_ByInspector.ReadStack(RegString_ByInspector, m_PrmFormCtrl.StringByInspector);
				comboBox_ExtraFormControl.ReadStack(RegString_ExtraFormControl, m_PrmFormCtrl.StringExtraFormControl);
				//
				comboBox_Controled.Text = m_PrmFormCtrl.StringControled;
				comboBox_QualityInspection.Text = m_PrmFormCtrl.StringQualityInspection;
				comboBox_BySupervisor.Text = m_PrmFormCtrl.StringBySupervisor;
				comboBox_ByInspector.Text = m_PrmFormCtrl.StringByInspector;
				comboBox_ExtraFormControl.Text = m_PrmFormCtrl.StringExtraFormControl;
				// Items are 0 接頭, 1 接尾, 2 なし, matching the enum values cast here. A change of
				// index raises SelectedIndexChanged, which enables or disables the five name boxes
				// accordingly.
				comboBox_AddPos.SelectedIndex = (int)m_PrmFormCtrl.AddPosition;
				// SaveCoordinate true selects the second item (する), false selects the first (しない).
				if (m_PrmFormCtrl.SaveCoordinate == true)
				{
					this.comboBox_Record.SelectedIndex = 1;
				}
				else
				{
					this.comboBox_Record.SelectedIndex = 0;
				}
				#endregion 初期化_記録

				// Correction parameters live in their own store. Only IsCalcCorrectionScale is
				// shown on this form.
				var corrPrm = new CorrectionPrmIO();
				corrPrm.Read();
				checkBox_CalcCorrScale.Checked = corrPrm.IsCalcCorrectionScale;
			}
			catch (Exception ex)
			{
				// An exception stops the load at that step, so the boxes after it keep the
				// contents set by InitializeComponent.
				ExceptionMessage.Show(ex);
			}
		}
		/// <summary>
		/// Adds the no-limit item from AppResources with the Distance value given by the caller.
		/// </summary>
		private void SetAddString(ComboBoxDistance comboBox, Distance limtLessData)
		{
			comboBox.SetAddString(AppResources.ComboBox_NoLimit, limtLessData);
		}
		/// <summary>
		/// Same as the overload above, with Distance.DataEmpty as the value.
		/// </summary>
		private void SetAddString(ComboBoxDistance comboBox)
		{
			comboBox.SetAddString(AppResources.ComboBox_NoLimit, Distance.DataEmpty);
		}

		#region イベント

		/// <summary>
		/// メニュー[出来形観測設定の終了]
		/// </summary>
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try
			{
				// Only a Yes answer closes the form, through CloseOK, and neither parameter set
				// nor the active tab is written.
				if (DialogResult.Yes
				 == MesBox.Show(Resources.Msg_EndOfApp_FormCtrl, MessageBoxIcon.Question))
				{
					CloseOK();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				// Closes without writing the parameters, the box stacks or the active tab index.
				Close();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// Saved as an index into the pages shown now, so its meaning depends on the
				// package check in the constructor.
				RegistryMgr.SetValue(keyName, RegActivePage, tabControl.SelectedIndex);
				// Each distance box has WriteStackUnvisible called on it before its DataEx is
				// copied into the parameters.
				this.comboBox_DiffHeightLo.WriteStackUnvisible();
				this.comboBox_DiffHeightHi.WriteStackUnvisible();
				this.comboBox_DiffWidthLo.WriteStackUnvisible();
				this.comboBox_DiffWidthHi.WriteStackUnvisible();
				this.comboBox_DiffCL.WriteStackUnvisible();
				this.comboBox_DiffXSec.WriteStackUnvisible();
				m_PrmFormCtrl.DiffHeightLo = this.comboBox_DiffHeightLo.DataEx;
				m_PrmFormCtrl.DiffHeightHi = this.comboBox_DiffHeightHi.DataEx;
				m_PrmFormCtrl.DiffWidthLo = this.comboBox_DiffWidthLo.DataEx;
				m_PrmFormCtrl.DiffWidthHi = this.comboBox_DiffWidthHi.DataEx;
				m_PrmFormCtrl.DiffCLLength = this.comboBox_DiffCL.DataEx;
				m_PrmFormCtrl.DiffXSection = this.comboBox_DiffXSec.DataEx;

				this.comboBox_DiffThicknessLo.WriteStackUnvisible();
				this.comboBox_DiffThicknessHi.WriteStackUnvisible();
				this.comboBox_DiffThicknessHD.WriteStackUnvisible();
				this.comboBox_DiffDepthLo.WriteStackUnvisible();
				this.comboBox_DiffDepthHi.WriteStackUnvisible();
				m_PrmFormCtrl.DiffThicknessLo = this.comboBox_DiffThicknessLo.DataEx;
				m_PrmFormCtrl.DiffThicknessHi = this.comboBox_DiffThicknessHi.DataEx;
				m_PrmFormCtrl.DiffThicknessHD = this.comboBox_DiffThicknessHD.DataEx;
				m_PrmFormCtrl.DiffDepthLo = this.comboBox_DiffDepthLo.DataEx;
				m_PrmFormCtrl.DiffDepthHi = this.comboBox_DiffDepthHi.DataEx;

				this.comboBox_LenLessCut.WriteStackUnvisible();
				this.comboBox_LenLessFill.WriteStackUnvisible();
				this.comboBox_LenOverCut.WriteStackUnvisible();
				this.comboBox_LenOverFill.WriteStackUnvisible();
				m_PrmFormCtrl.DiffLengthLessCut = this.comboBox_LenLessCut.DataEx;
				m_PrmFormCtrl.DiffLengthLessFill = this.comboBox_LenLessFill.DataEx;
				m_PrmFormCtrl.DiffLengthOverCut = this.comboBox_LenOverCut.DataEx;
				m_PrmFormCtrl.DiffLengthOverFill = this.comboBox_LenOverFill.DataEx;

				// For the string boxes the order is reversed: Text is copied into the parameters
				// first, then WriteStack is called.
				m_PrmFormCtrl.StringControled = comboBox_Controled.Text;
				m_PrmFormCtrl.StringQualityInspection = comboBox_QualityInspection.Text;
				m_PrmFormCtrl.StringBySupervisor = comboBox_BySupervisor.Text;
				m_PrmFormCtrl.StringByInspector = comboBox_ByInspector.Text;
				m_PrmFormCtrl.StringExtraFormControl = comboBox_ExtraFormControl.Text;
				this.comboBox_Controled.WriteStack();
				this.comboBox_QualityInspection.WriteStack();
				this.comboBox_BySupervisor.WriteStack();
				this.comboBox_ByInspector.WriteStack();
				this.comboBox_ExtraFormControl.WriteStack();

				var recordFlag = false;
				// Only index 1 (する) sets the flag; index 0 or no selection leaves it false.
				if (this.comboBox_Record.SelectedIndex == 1)
				{
					recordFlag = true;
				}
				// Indexes 0, 1 and 2 become the enum values with the same numbers, mirroring the
				// cast in OnPageLoad.
				m_PrmFormCtrl.AddPosition = (FormCtrlPrmIO.Position)this.comboBox_AddPos.SelectedIndex;
				m_PrmFormCtrl.SaveCoordinate = recordFlag;

				// The form parameters are written before the correction parameters.
				m_PrmFormCtrl.Write();
				// A fresh instance is read first, so apart from IsCalcCorrectionScale it holds the
				// loaded values when it is written.
				var prm = new CorrectionPrmIO();
				prm.Read();
				prm.IsCalcCorrectionScale = checkBox_CalcCorrScale.Checked;
				prm.Write();
				// CloseOK is reached only after both writes succeed. On an exception the form
				// stays open, and any registry and stack writes already done remain.
				CloseOK();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/*===================================
			追加位置
		 ===================================*/
		private void Event_ComboBoxAddPos_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				bool indexType = false;

				// Index 2 (なし) disables the five name boxes; any other index, including -1 for no
				// selection, enables them.
				if (this.comboBox_AddPos.SelectedIndex == 2)//なし
				{
					indexType = false;
				}
				else
				{
					indexType = true;
				}

				this.comboBox_Controled.Enabled = indexType;
				this.comboBox_QualityInspection.Enabled = indexType;
				this.comboBox_BySupervisor.Enabled = indexType;
				this.comboBox_ByInspector.Enabled = indexType;
				this.comboBox_ExtraFormControl.Enabled = indexType;
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary> インスタンス初期化 </summary>
		private void InitializeInstance()
		{
		}

		/// <summary>
		/// Designer-wired handlers forward to the Event_ methods, which hold the try/catch.
		/// </summary>
		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			Event_ButtonCancel_Click(sender, e);
		}

		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			Event_ButtonOK_Click(sender, e);
		}

		private void comboBox_AddPos_SelectedIndexChanged(object sender, EventArgs e)
		{
			Event_ComboBoxAddPos_SelectedIndexChanged(sender, e);
		}
		#endregion イベント

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Disposes the designer container only when called with disposing true, then hands off to
		/// the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the five tabs and their controls and sets Min and Max per distance box: for
		/// example HeightLo runs -0.5 to 0 and HeightHi 0 to 0.5. The LenOver boxes use NoUnit with
		/// a "%" string, running -4 to 0 for cut and -2 to 0 for fill.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPage_Diff = new System.Windows.Forms.TabPage();
			this.comboBox_DiffXSec = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.comboBox_DiffCL = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.label_DiffXSec2 = new System.Windows.Forms.Label();
			this.label_DiffXSec = new System.Windows.Forms.Label();
			this.label_DiffCL2 = new System.Windows.Forms.Label();
			this.label_DiffCL = new System.Windows.Forms.Label();
			this.comboBox_DiffWidthHi = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.comboBox_DiffWidthLo = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.label_DiffWidth = new System.Windows.Forms.Label();
			this.groupBox_DiffWidth = new ObveDex.Mobile.UIParts.BaseGroupBox();
			this.comboBox_DiffHeightHi = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.comboBox_DiffHeightLo = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.label_DiffHeight = new System.Windows.Forms.Label();
			this.groupBox_DiffHeight = new ObveDex.Mobile.UIParts.BaseGroupBox();
			this.tabPage_Limit = new System.Windows.Forms.TabPage();
			this.comboBox_DiffDepthHi = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.comboBox_DiffDepthLo = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.comboBox_DiffThicknessHD = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.comboBox_DiffThicknessHi = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.comboBox_DiffThicknessLo = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.label_DiffDepth = new System.Windows.Forms.Label();
			this.label_DiffThicknessHD = new System.Windows.Forms.Label();
			this.label_DiffThickness = new System.Windows.Forms.Label();
			this.groupBox_DiffTDepth = new ObveDex.Mobile.UIParts.BaseGroupBox();
			this.groupBox_DiffThickness = new ObveDex.Mobile.UIParts.BaseGroupBox();
			this.tabPage_Length = new System.Windows.Forms.TabPage();
			this.label_LenOverFill = new System.Windows.Forms.Label();
			this.label_LenOverCut = new System.Windows.Forms.Label();
			this.comboBox_LenOverFill = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.comboBox_LenOverCut = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.groupBox_Over = new ObveDex.Mobile.UIParts.BaseGroupBox();
			this.comboBox_LenLessFill = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.comboBox_LenLessCut = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.label_LenLessFill = new System.Windows.Forms.Label();
			this.label_LenLessCut = new System.Windows.Forms.Label();
			this.groupBox_Less = new ObveDex.Mobile.UIParts.BaseGroupBox();
			this.tabPage_Record = new System.Windows.Forms.TabPage();
			this.comboBox_Record = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_AddPos = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_ExtraFormControl = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_ByInspector = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_BySupervisor = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_QualityInspection = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_Controled = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.label_Record = new System.Windows.Forms.Label();
			this.label_AddPos = new System.Windows.Forms.Label();
			this.label_ExtraFormControl = new System.Windows.Forms.Label();
			this.label_ByInspector = new System.Windows.Forms.Label();
			this.label_BySupervisor = new System.Windows.Forms.Label();
			this.label_QualityInspection = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label_Controled = new System.Windows.Forms.Label();
			this.tabPage_Job = new System.Windows.Forms.TabPage();
			this.checkBox_CalcCorrScale = new System.Windows.Forms.CheckBox();
			this.panel_Top.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabPage_Diff.SuspendLayout();
			this.tabPage_Limit.SuspendLayout();
			this.tabPage_Length.SuspendLayout();
			this.tabPage_Record.SuspendLayout();
			this.tabPage_Job.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBox_Mes
			// 
			this.textBox_Mes.Font = new System.Drawing.Font("Tahoma", 9F);
			// 
			// button_First
			// 
			this.button_First.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			// 
			// button_Second
			// 
			this.button_Second.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			// 
			// button_Third
			// 
			this.button_Third.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			// 
			// button_Fourth
			// 
			this.button_Fourth.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.tabControl);
			this.panel_Top.Size = new System.Drawing.Size(391, 232);
			// 
			// panel_Button
			// 
			this.panel_Button.Location = new System.Drawing.Point(18, 238);
			// 
			// panel_ButtonOK
			// 
			this.panel_ButtonOK.Location = new System.Drawing.Point(382, 239);
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPage_Diff);
			this.tabControl.Controls.Add(this.tabPage_Limit);
			this.tabControl.Controls.Add(this.tabPage_Length);
			this.tabControl.Controls.Add(this.tabPage_Record);
			this.tabControl.Controls.Add(this.tabPage_Job);
			this.tabControl.Font = new System.Drawing.Font("Tahoma", 11F);
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(391, 232);
			this.tabControl.TabIndex = 20;
			// 
			// tabPage_Diff
			// 
			this.tabPage_Diff.Controls.Add(this.comboBox_DiffXSec);
			this.tabPage_Diff.Controls.Add(this.comboBox_DiffCL);
			this.tabPage_Diff.Controls.Add(this.label_DiffXSec2);
			this.tabPage_Diff.Controls.Add(this.label_DiffXSec);
			this.tabPage_Diff.Controls.Add(this.label_DiffCL2);
			this.tabPage_Diff.Controls.Add(this.label_DiffCL);
			this.tabPage_Diff.Controls.Add(this.comboBox_DiffWidthHi);
			this.tabPage_Diff.Controls.Add(this.comboBox_DiffWidthLo);
			this.tabPage_Diff.Controls.Add(this.label_DiffWidth);
			this.tabPage_Diff.Controls.Add(this.groupBox_DiffWidth);
			this.tabPage_Diff.Controls.Add(this.comboBox_DiffHeightHi);
			this.tabPage_Diff.Controls.Add(this.comboBox_DiffHeightLo);
			this.tabPage_Diff.Controls.Add(this.label_DiffHeight);
			this.tabPage_Diff.Controls.Add(this.groupBox_DiffHeight);
			this.tabPage_Diff.Location = new System.Drawing.Point(4, 27);
			this.tabPage_Diff.Name = "tabPage_Diff";
			this.tabPage_Diff.Size = new System.Drawing.Size(387, 236);
			this.tabPage_Diff.TabIndex = 0;
			this.tabPage_Diff.Text = "制限値1";
			// 
			// comboBox_DiffXSec
			// 
			this.comboBox_DiffXSec.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_DiffXSec.Location = new System.Drawing.Point(133, 173);
			this.comboBox_DiffXSec.Max = 0.1D;
			this.comboBox_DiffXSec.Min = 0D;
			this.comboBox_DiffXSec.Name = "comboBox_DiffXSec";
			this.comboBox_DiffXSec.Size = new System.Drawing.Size(100, 26);
			this.comboBox_DiffXSec.TabIndex = 5;
			this.comboBox_DiffXSec.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
			// 
			// comboBox_DiffCL
			// 
			this.comboBox_DiffCL.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_DiffCL.Location = new System.Drawing.Point(133, 141);
			this.comboBox_DiffCL.Max = 0.5D;
			this.comboBox_DiffCL.Min = 0D;
			this.comboBox_DiffCL.Name = "comboBox_DiffCL";
			this.comboBox_DiffCL.Size = new System.Drawing.Size(100, 26);
			this.comboBox_DiffCL.TabIndex = 4;
			this.comboBox_DiffCL.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
			// 
			// label_DiffXSec2
			// 
			this.label_DiffXSec2.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_DiffXSec2.Location = new System.Drawing.Point(113, 177);
			this.label_DiffXSec2.Name = "label_DiffXSec2";
			this.label_DiffXSec2.Size = new System.Drawing.Size(20, 20);
			this.label_DiffXSec2.TabIndex = 6;
			this.label_DiffXSec2.Text = "±";
			this.label_DiffXSec2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label_DiffXSec
			// 
			this.label_DiffXSec.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_DiffXSec.Location = new System.Drawing.Point(5, 175);
			this.label_DiffXSec.Name = "label_DiffXSec";
			this.label_DiffXSec.Size = new System.Drawing.Size(110, 20);
			this.label_DiffXSec.TabIndex = 7;
			this.label_DiffXSec.Text = "断面離れ:";
			// 
			// label_DiffCL2
			// 
			this.label_DiffCL2.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_DiffCL2.Location = new System.Drawing.Point(113, 146);
			this.label_DiffCL2.Name = "label_DiffCL2";
			this.label_DiffCL2.Size = new System.Drawing.Size(20, 20);
			this.label_DiffCL2.TabIndex = 8;
			this.label_DiffCL2.Text = "±";
			this.label_DiffCL2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label_DiffCL
			// 
			this.label_DiffCL.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_DiffCL.Location = new System.Drawing.Point(5, 143);
			this.label_DiffCL.Name = "label_DiffCL";
			this.label_DiffCL.Size = new System.Drawing.Size(110, 20);
			this.label_DiffCL.TabIndex = 9;
			this.label_DiffCL.Text = "CL離れ差:";
			// 
			// comboBox_DiffWidthHi
			// 
			this.comboBox_DiffWidthHi.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_DiffWidthHi.Location = new System.Drawing.Point(226, 93);
			this.comboBox_DiffWidthHi.Max = 0.1D;
			this.comboBox_DiffWidthHi.Min = 0D;
			this.comboBox_DiffWidthHi.Name = "comboBox_DiffWidthHi";
			this.comboBox_DiffWidthHi.Size = new System.Drawing.Size(126, 26);
			this.comboBox_DiffWidthHi.TabIndex = 3;
			this.comboBox_DiffWidthHi.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
			// 
			// comboBox_DiffWidthLo
			// 
			this.comboBox_DiffWidthLo.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_DiffWidthLo.Location = new System.Drawing.Point(24, 93);
			this.comboBox_DiffWidthLo.Max = 0D;
			this.comboBox_DiffWidthLo.Min = -0.1D;
			this.comboBox_DiffWidthLo.Name = "comboBox_DiffWidthLo";
			this.comboBox_DiffWidthLo.Size = new System.Drawing.Size(126, 26);
			this.comboBox_DiffWidthLo.TabIndex = 2;
			this.comboBox_DiffWidthLo.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
			// 
			// label_DiffWidth
			// 
			this.label_DiffWidth.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_DiffWidth.Location = new System.Drawing.Point(181, 93);
			this.label_DiffWidth.Name = "label_DiffWidth";
			this.label_DiffWidth.Size = new System.Drawing.Size(24, 20);
			this.label_DiffWidth.TabIndex = 10;
			this.label_DiffWidth.Text = "～";
			// 
			// groupBox_DiffWidth
			// 
			this.groupBox_DiffWidth.Font = new System.Drawing.Font("Tahoma", 11F);
			this.groupBox_DiffWidth.Location = new System.Drawing.Point(0, 71);
			this.groupBox_DiffWidth.Name = "groupBox_DiffWidth";
			this.groupBox_DiffWidth.Size = new System.Drawing.Size(379, 65);
			this.groupBox_DiffWidth.TabIndex = 11;
			this.groupBox_DiffWidth.TabStop = false;
			this.groupBox_DiffWidth.Title = "幅員差";
			// 
			// comboBox_DiffHeightHi
			// 
			this.comboBox_DiffHeightHi.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_DiffHeightHi.Location = new System.Drawing.Point(226, 24);
			this.comboBox_DiffHeightHi.Max = 0.5D;
			this.comboBox_DiffHeightHi.Min = 0D;
			this.comboBox_DiffHeightHi.Name = "comboBox_DiffHeightHi";
			this.comboBox_DiffHeightHi.Size = new System.Drawing.Size(126, 26);
			this.comboBox_DiffHeightHi.TabIndex = 1;
			this.comboBox_DiffHeightHi.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
			// 
			// comboBox_DiffHeightLo
			// 
			this.comboBox_DiffHeightLo.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_DiffHeightLo.Location = new System.Drawing.Point(24, 25);
			this.comboBox_DiffHeightLo.Max = 0D;
			this.comboBox_DiffHeightLo.Min = -0.5D;
			this.comboBox_DiffHeightLo.Name = "comboBox_DiffHeightLo";
			this.comboBox_DiffHeightLo.Size = new System.Drawing.Size(126, 26);
			this.comboBox_DiffHeightLo.TabIndex = 0;
			this.comboBox_DiffHeightLo.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
			// 
			// label_DiffHeight
			// 
			this.label_DiffHeight.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_DiffHeight.Location = new System.Drawing.Point(181, 28);
			this.label_DiffHeight.Name = "label_DiffHeight";
			this.label_DiffHeight.Size = new System.Drawing.Size(24, 20);
			this.label_DiffHeight.TabIndex = 12;
			this.label_DiffHeight.Text = "～";
			// 
			// groupBox_DiffHeight
			// 
			this.groupBox_DiffHeight.Font = new System.Drawing.Font("Tahoma", 11F);
			this.groupBox_DiffHeight.Location = new System.Drawing.Point(0, 0);
			this.groupBox_DiffHeight.Name = "groupBox_DiffHeight";
			this.groupBox_DiffHeight.Size = new System.Drawing.Size(379, 65);
			this.groupBox_DiffHeight.TabIndex = 13;
			this.groupBox_DiffHeight.TabStop = false;
			this.groupBox_DiffHeight.Title = "標高差";
			// 
			// tabPage_Limit
			// 
			this.tabPage_Limit.Controls.Add(this.comboBox_DiffDepthHi);
			this.tabPage_Limit.Controls.Add(this.comboBox_DiffDepthLo);
			this.tabPage_Limit.Controls.Add(this.comboBox_DiffThicknessHD);
			this.tabPage_Limit.Controls.Add(this.comboBox_DiffThicknessHi);
			this.tabPage_Limit.Controls.Add(this.comboBox_DiffThicknessLo);
			this.tabPage_Limit.Controls.Add(this.label_DiffDepth);
			this.tabPage_Limit.Controls.Add(this.label_DiffThicknessHD);
			this.tabPage_Limit.Controls.Add(this.label_DiffThickness);
			this.tabPage_Limit.Controls.Add(this.groupBox_DiffTDepth);
			this.tabPage_Limit.Controls.Add(this.groupBox_DiffThickness);
			this.tabPage_Limit.Location = new System.Drawing.Point(4, 27);
			this.tabPage_Limit.Name = "tabPage_Limit";
			this.tabPage_Limit.Size = new System.Drawing.Size(387, 236);
			this.tabPage_Limit.TabIndex = 1;
			this.tabPage_Limit.Text = "制限値2";
			// 
			// comboBox_DiffDepthHi
			// 
			this.comboBox_DiffDepthHi.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_DiffDepthHi.Location = new System.Drawing.Point(226, 133);
			this.comboBox_DiffDepthHi.Max = 0.1D;
			this.comboBox_DiffDepthHi.Min = 0D;
			this.comboBox_DiffDepthHi.Name = "comboBox_DiffDepthHi";
			this.comboBox_DiffDepthHi.Size = new System.Drawing.Size(126, 26);
			this.comboBox_DiffDepthHi.TabIndex = 10;
			this.comboBox_DiffDepthHi.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
			// 
			// comboBox_DiffDepthLo
			// 
			this.comboBox_DiffDepthLo.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_DiffDepthLo.Location = new System.Drawing.Point(24, 133);
			this.comboBox_DiffDepthLo.Max = 0D;
			this.comboBox_DiffDepthLo.Min = -0.1D;
			this.comboBox_DiffDepthLo.Name = "comboBox_DiffDepthLo";
			this.comboBox_DiffDepthLo.Size = new System.Drawing.Size(126, 26);
			this.comboBox_DiffDepthLo.TabIndex = 9;
			this.comboBox_DiffDepthLo.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
			// 
			// comboBox_DiffThicknessHD
			// 
			this.comboBox_DiffThicknessHD.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_DiffThicknessHD.Location = new System.Drawing.Point(133, 79);
			this.comboBox_DiffThicknessHD.Max = 0.05D;
			this.comboBox_DiffThicknessHD.Min = 0D;
			this.comboBox_DiffThicknessHD.Name = "comboBox_DiffThicknessHD";
			this.comboBox_DiffThicknessHD.Size = new System.Drawing.Size(126, 26);
			this.comboBox_DiffThicknessHD.TabIndex = 15;
			this.comboBox_DiffThicknessHD.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
			// 
			// comboBox_DiffThicknessHi
			// 
			this.comboBox_DiffThicknessHi.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_DiffThicknessHi.Location = new System.Drawing.Point(226, 32);
			this.comboBox_DiffThicknessHi.Max = 0.5D;
			this.comboBox_DiffThicknessHi.Min = 0D;
			this.comboBox_DiffThicknessHi.Name = "comboBox_DiffThicknessHi";
			this.comboBox_DiffThicknessHi.Size = new System.Drawing.Size(126, 26);
			this.comboBox_DiffThicknessHi.TabIndex = 8;
			this.comboBox_DiffThicknessHi.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
			// 
			// comboBox_DiffThicknessLo
			// 
			this.comboBox_DiffThicknessLo.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_DiffThicknessLo.Location = new System.Drawing.Point(24, 33);
			this.comboBox_DiffThicknessLo.Max = 0D;
			this.comboBox_DiffThicknessLo.Min = -0.5D;
			this.comboBox_DiffThicknessLo.Name = "comboBox_DiffThicknessLo";
			this.comboBox_DiffThicknessLo.Size = new System.Drawing.Size(126, 26);
			this.comboBox_DiffThicknessLo.TabIndex = 7;
			this.comboBox_DiffThicknessLo.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
			// 
			// label_DiffDepth
			// 
			this.label_DiffDepth.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_DiffDepth.Location = new System.Drawing.Point(181, 136);
			this.label_DiffDepth.Name = "label_DiffDepth";
			this.label_DiffDepth.Size = new System.Drawing.Size(24, 20);
			this.label_DiffDepth.TabIndex = 16;
			this.label_DiffDepth.Text = "～";
			// 
			// label_DiffThicknessHD
			// 
			this.label_DiffThicknessHD.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_DiffThicknessHD.Location = new System.Drawing.Point(5, 81);
			this.label_DiffThicknessHD.Name = "label_DiffThicknessHD";
			this.label_DiffThicknessHD.Size = new System.Drawing.Size(120, 20);
			this.label_DiffThicknessHD.TabIndex = 17;
			this.label_DiffThicknessHD.Text = "厚さ水平離れ:";
			// 
			// label_DiffThickness
			// 
			this.label_DiffThickness.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_DiffThickness.Location = new System.Drawing.Point(181, 36);
			this.label_DiffThickness.Name = "label_DiffThickness";
			this.label_DiffThickness.Size = new System.Drawing.Size(24, 20);
			this.label_DiffThickness.TabIndex = 18;
			this.label_DiffThickness.Text = "～";
			// 
			// groupBox_DiffTDepth
			// 
			this.groupBox_DiffTDepth.Font = new System.Drawing.Font("Tahoma", 11F);
			this.groupBox_DiffTDepth.Location = new System.Drawing.Point(0, 111);
			this.groupBox_DiffTDepth.Name = "groupBox_DiffTDepth";
			this.groupBox_DiffTDepth.Size = new System.Drawing.Size(379, 65);
			this.groupBox_DiffTDepth.TabIndex = 19;
			this.groupBox_DiffTDepth.TabStop = false;
			this.groupBox_DiffTDepth.Title = "深さ許容範囲";
			// 
			// groupBox_DiffThickness
			// 
			this.groupBox_DiffThickness.Font = new System.Drawing.Font("Tahoma", 11F);
			this.groupBox_DiffThickness.Location = new System.Drawing.Point(0, 7);
			this.groupBox_DiffThickness.Name = "groupBox_DiffThickness";
			this.groupBox_DiffThickness.Size = new System.Drawing.Size(379, 65);
			this.groupBox_DiffThickness.TabIndex = 20;
			this.groupBox_DiffThickness.TabStop = false;
			this.groupBox_DiffThickness.Title = "厚さ許容範囲";
			// 
			// tabPage_Length
			// 
			this.tabPage_Length.Controls.Add(this.label_LenOverFill);
			this.tabPage_Length.Controls.Add(this.label_LenOverCut);
			this.tabPage_Length.Controls.Add(this.comboBox_LenOverFill);
			this.tabPage_Length.Controls.Add(this.comboBox_LenOverCut);
			this.tabPage_Length.Controls.Add(this.groupBox_Over);
			this.tabPage_Length.Controls.Add(this.comboBox_LenLessFill);
			this.tabPage_Length.Controls.Add(this.comboBox_LenLessCut);
			this.tabPage_Length.Controls.Add(this.label_LenLessFill);
			this.tabPage_Length.Controls.Add(this.label_LenLessCut);
			this.tabPage_Length.Controls.Add(this.groupBox_Less);
			this.tabPage_Length.Location = new System.Drawing.Point(4, 27);
			this.tabPage_Length.Name = "tabPage_Length";
			this.tabPage_Length.Size = new System.Drawing.Size(387, 236);
			this.tabPage_Length.TabIndex = 2;
			this.tabPage_Length.Text = "法長";
			// 
			// label_LenOverFill
			// 
			this.label_LenOverFill.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_LenOverFill.Location = new System.Drawing.Point(17, 147);
			this.label_LenOverFill.Name = "label_LenOverFill";
			this.label_LenOverFill.Size = new System.Drawing.Size(110, 20);
			this.label_LenOverFill.TabIndex = 0;
			this.label_LenOverFill.Text = "盛土(法長の):";
			// 
			// label_LenOverCut
			// 
			this.label_LenOverCut.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_LenOverCut.Location = new System.Drawing.Point(17, 116);
			this.label_LenOverCut.Name = "label_LenOverCut";
			this.label_LenOverCut.Size = new System.Drawing.Size(110, 20);
			this.label_LenOverCut.TabIndex = 1;
			this.label_LenOverCut.Text = "切土(法長の):";
			// 
			// comboBox_LenOverFill
			// 
			this.comboBox_LenOverFill.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_LenOverFill.Location = new System.Drawing.Point(145, 145);
			this.comboBox_LenOverFill.Max = 0D;
			this.comboBox_LenOverFill.Min = -2D;
			this.comboBox_LenOverFill.Name = "comboBox_LenOverFill";
			this.comboBox_LenOverFill.Size = new System.Drawing.Size(126, 26);
			this.comboBox_LenOverFill.TabIndex = 14;
			this.comboBox_LenOverFill.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.NoUnit;
			this.comboBox_LenOverFill.Unit = false;
			this.comboBox_LenOverFill.UnitString = "%";
			// 
			// comboBox_LenOverCut
			// 
			this.comboBox_LenOverCut.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_LenOverCut.Location = new System.Drawing.Point(145, 114);
			this.comboBox_LenOverCut.Max = 0D;
			this.comboBox_LenOverCut.Min = -4D;
			this.comboBox_LenOverCut.Name = "comboBox_LenOverCut";
			this.comboBox_LenOverCut.Size = new System.Drawing.Size(126, 26);
			this.comboBox_LenOverCut.TabIndex = 13;
			this.comboBox_LenOverCut.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.NoUnit;
			this.comboBox_LenOverCut.Unit = false;
			this.comboBox_LenOverCut.UnitString = "%";
			// 
			// groupBox_Over
			// 
			this.groupBox_Over.Font = new System.Drawing.Font("Tahoma", 11F);
			this.groupBox_Over.Location = new System.Drawing.Point(0, 90);
			this.groupBox_Over.Name = "groupBox_Over";
			this.groupBox_Over.Size = new System.Drawing.Size(379, 90);
			this.groupBox_Over.TabIndex = 15;
			this.groupBox_Over.TabStop = false;
			this.groupBox_Over.Title = "法長5m以上";
			// 
			// comboBox_LenLessFill
			// 
			this.comboBox_LenLessFill.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_LenLessFill.Location = new System.Drawing.Point(145, 56);
			this.comboBox_LenLessFill.Max = 0D;
			this.comboBox_LenLessFill.Min = -0.1D;
			this.comboBox_LenLessFill.Name = "comboBox_LenLessFill";
			this.comboBox_LenLessFill.Size = new System.Drawing.Size(126, 26);
			this.comboBox_LenLessFill.TabIndex = 12;
			this.comboBox_LenLessFill.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
			// 
			// comboBox_LenLessCut
			// 
			this.comboBox_LenLessCut.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_LenLessCut.Location = new System.Drawing.Point(145, 25);
			this.comboBox_LenLessCut.Max = 0D;
			this.comboBox_LenLessCut.Min = -0.2D;
			this.comboBox_LenLessCut.Name = "comboBox_LenLessCut";
			this.comboBox_LenLessCut.Size = new System.Drawing.Size(126, 26);
			this.comboBox_LenLessCut.TabIndex = 11;
			this.comboBox_LenLessCut.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
			// 
			// label_LenLessFill
			// 
			this.label_LenLessFill.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_LenLessFill.Location = new System.Drawing.Point(23, 58);
			this.label_LenLessFill.Name = "label_LenLessFill";
			this.label_LenLessFill.Size = new System.Drawing.Size(110, 20);
			this.label_LenLessFill.TabIndex = 16;
			this.label_LenLessFill.Text = "盛土:";
			// 
			// label_LenLessCut
			// 
			this.label_LenLessCut.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_LenLessCut.Location = new System.Drawing.Point(23, 30);
			this.label_LenLessCut.Name = "label_LenLessCut";
			this.label_LenLessCut.Size = new System.Drawing.Size(110, 20);
			this.label_LenLessCut.TabIndex = 17;
			this.label_LenLessCut.Text = "切土:";
			// 
			// groupBox_Less
			// 
			this.groupBox_Less.Font = new System.Drawing.Font("Tahoma", 11F);
			this.groupBox_Less.Location = new System.Drawing.Point(0, 7);
			this.groupBox_Less.Name = "groupBox_Less";
			this.groupBox_Less.Size = new System.Drawing.Size(379, 81);
			this.groupBox_Less.TabIndex = 18;
			this.groupBox_Less.TabStop = false;
			this.groupBox_Less.Title = "法長5m未満";
			// 
			// tabPage_Record
			// 
			this.tabPage_Record.Controls.Add(this.comboBox_Record);
			this.tabPage_Record.Controls.Add(this.comboBox_AddPos);
			this.tabPage_Record.Controls.Add(this.comboBox_ExtraFormControl);
			this.tabPage_Record.Controls.Add(this.comboBox_ByInspector);
			this.tabPage_Record.Controls.Add(this.comboBox_BySupervisor);
			this.tabPage_Record.Controls.Add(this.comboBox_QualityInspection);
			this.tabPage_Record.Controls.Add(this.comboBox_Controled);
			this.tabPage_Record.Controls.Add(this.label_Record);
			this.tabPage_Record.Controls.Add(this.label_AddPos);
			this.tabPage_Record.Controls.Add(this.label_ExtraFormControl);
			this.tabPage_Record.Controls.Add(this.label_ByInspector);
			this.tabPage_Record.Controls.Add(this.label_BySupervisor);
			this.tabPage_Record.Controls.Add(this.label_QualityInspection);
			this.tabPage_Record.Controls.Add(this.label1);
			this.tabPage_Record.Controls.Add(this.label_Controled);
			this.tabPage_Record.Location = new System.Drawing.Point(4, 27);
			this.tabPage_Record.Name = "tabPage_Record";
			this.tabPage_Record.Size = new System.Drawing.Size(387, 236);
			this.tabPage_Record.TabIndex = 3;
			this.tabPage_Record.Text = "記録";
			// 
			// comboBox_Record
			// 
			this.comboBox_Record.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Record.Items.AddRange(new object[] {
			"しない",
			"する"});
			this.comboBox_Record.Location = new System.Drawing.Point(133, 159);
			this.comboBox_Record.Name = "comboBox_Record";
			this.comboBox_Record.Size = new System.Drawing.Size(126, 26);
			this.comboBox_Record.TabIndex = 26;
			// 
			// comboBox_AddPos
			// 
			this.comboBox_AddPos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_AddPos.Items.AddRange(new object[] {
			"接頭",
			"接尾",
			"なし"});
			this.comboBox_AddPos.Location = new System.Drawing.Point(133, 134);
			this.comboBox_AddPos.Name = "comboBox_AddPos";
			this.comboBox_AddPos.Size = new System.Drawing.Size(126, 26);
			this.comboBox_AddPos.TabIndex = 25;
			this.comboBox_AddPos.SelectedIndexChanged += new System.EventHandler(this.comboBox_AddPos_SelectedIndexChanged);
			// 
			// comboBox_ExtraFormControl
			// 
			this.comboBox_ExtraFormControl.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_ExtraFormControl.Location = new System.Drawing.Point(133, 100);
			this.comboBox_ExtraFormControl.Name = "comboBox_ExtraFormControl";
			this.comboBox_ExtraFormControl.Null = true;
			this.comboBox_ExtraFormControl.Size = new System.Drawing.Size(126, 26);
			this.comboBox_ExtraFormControl.TabIndex = 24;
			// 
			// comboBox_ByInspector
			// 
			this.comboBox_ByInspector.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_ByInspector.Location = new System.Drawing.Point(133, 75);
			this.comboBox_ByInspector.Name = "comboBox_ByInspector";
			this.comboBox_ByInspector.Null = true;
			this.comboBox_ByInspector.Size = new System.Drawing.Size(126, 26);
			this.comboBox_ByInspector.TabIndex = 23;
			// 
			// comboBox_BySupervisor
			// 
			this.comboBox_BySupervisor.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_BySupervisor.Location = new System.Drawing.Point(133, 50);
			this.comboBox_BySupervisor.Name = "comboBox_BySupervisor";
			this.comboBox_BySupervisor.Null = true;
			this.comboBox_BySupervisor.Size = new System.Drawing.Size(126, 26);
			this.comboBox_BySupervisor.TabIndex = 22;
			// 
			// comboBox_QualityInspection
			// 
			this.comboBox_QualityInspection.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_QualityInspection.Location = new System.Drawing.Point(133, 25);
			this.comboBox_QualityInspection.Name = "comboBox_QualityInspection";
			this.comboBox_QualityInspection.Null = true;
			this.comboBox_QualityInspection.Size = new System.Drawing.Size(126, 26);
			this.comboBox_QualityInspection.TabIndex = 21;
			// 
			// comboBox_Controled
			// 
			this.comboBox_Controled.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Controled.Location = new System.Drawing.Point(133, 0);
			this.comboBox_Controled.Name = "comboBox_Controled";
			this.comboBox_Controled.Null = true;
			this.comboBox_Controled.Size = new System.Drawing.Size(126, 26);
			this.comboBox_Controled.TabIndex = 20;
			// 
			// label_Record
			// 
			this.label_Record.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_Record.Location = new System.Drawing.Point(5, 161);
			this.label_Record.Name = "label_Record";
			this.label_Record.Size = new System.Drawing.Size(110, 20);
			this.label_Record.TabIndex = 27;
			this.label_Record.Text = "座標記録:";
			// 
			// label_AddPos
			// 
			this.label_AddPos.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_AddPos.Location = new System.Drawing.Point(5, 136);
			this.label_AddPos.Name = "label_AddPos";
			this.label_AddPos.Size = new System.Drawing.Size(110, 20);
			this.label_AddPos.TabIndex = 28;
			this.label_AddPos.Text = "追加方法:";
			// 
			// label_ExtraFormControl
			// 
			this.label_ExtraFormControl.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_ExtraFormControl.Location = new System.Drawing.Point(32, 102);
			this.label_ExtraFormControl.Name = "label_ExtraFormControl";
			this.label_ExtraFormControl.Size = new System.Drawing.Size(99, 20);
			this.label_ExtraFormControl.TabIndex = 29;
			this.label_ExtraFormControl.Text = "その他:";
			// 
			// label_ByInspector
			// 
			this.label_ByInspector.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_ByInspector.Location = new System.Drawing.Point(32, 77);
			this.label_ByInspector.Name = "label_ByInspector";
			this.label_ByInspector.Size = new System.Drawing.Size(99, 20);
			this.label_ByInspector.TabIndex = 30;
			this.label_ByInspector.Text = "点検職員:";
			// 
			// label_BySupervisor
			// 
			this.label_BySupervisor.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_BySupervisor.Location = new System.Drawing.Point(32, 52);
			this.label_BySupervisor.Name = "label_BySupervisor";
			this.label_BySupervisor.Size = new System.Drawing.Size(99, 20);
			this.label_BySupervisor.TabIndex = 31;
			this.label_BySupervisor.Text = "監督職員:";
			// 
			// label_QualityInspection
			// 
			this.label_QualityInspection.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_QualityInspection.Location = new System.Drawing.Point(32, 27);
			this.label_QualityInspection.Name = "label_QualityInspection";
			this.label_QualityInspection.Size = new System.Drawing.Size(99, 20);
			this.label_QualityInspection.TabIndex = 32;
			this.label_QualityInspection.Text = "品質証明員:";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label1.Location = new System.Drawing.Point(5, 17);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(17, 85);
			this.label1.TabIndex = 33;
			this.label1.Text = "追\r\n加\r\n点\r\n名";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label_Controled
			// 
			this.label_Controled.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_Controled.Location = new System.Drawing.Point(32, 2);
			this.label_Controled.Name = "label_Controled";
			this.label_Controled.Size = new System.Drawing.Size(99, 20);
			this.label_Controled.TabIndex = 34;
			this.label_Controled.Text = "現場代理人:";
			// 
			// tabPage_Job
			// 
			this.tabPage_Job.Controls.Add(this.checkBox_CalcCorrScale);
			this.tabPage_Job.Location = new System.Drawing.Point(4, 27);
			this.tabPage_Job.Name = "tabPage_Job";
			this.tabPage_Job.Size = new System.Drawing.Size(387, 236);
			this.tabPage_Job.TabIndex = 4;
			this.tabPage_Job.Text = "現場";
			// 
			// checkBox_CalcCorrScale
			// 
			this.checkBox_CalcCorrScale.Font = new System.Drawing.Font("Tahoma", 11F);
			this.checkBox_CalcCorrScale.Location = new System.Drawing.Point(15, 23);
			this.checkBox_CalcCorrScale.Name = "checkBox_CalcCorrScale";
			this.checkBox_CalcCorrScale.Size = new System.Drawing.Size(311, 20);
			this.checkBox_CalcCorrScale.TabIndex = 22;
			this.checkBox_CalcCorrScale.Text = "縮尺係数を設計データ自動計算";
			// 
			// FormCtrlSettingForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(544, 272);
			this.HelpContents = "sett_apli_form";
			this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
			this.MenuItemEndString = "出来形観測設定の終了";
			this.MenuItemEndVisible = true;
			this.Name = "FormCtrlSettingForm";
			this.PanelBottom = false;
			this.PanelButton = false;
			this.Text = "出来形観測設定";
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Bottom.PerformLayout();
			this.panel_Button.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.tabPage_Diff.ResumeLayout(false);
			this.tabPage_Limit.ResumeLayout(false);
			this.tabPage_Length.ResumeLayout(false);
			this.tabPage_Record.ResumeLayout(false);
			this.tabPage_Job.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Controls created by InitializeComponent. tabPage_Record and its controls are still
		/// referenced here after the constructor removes that page.
		/// </summary>
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPage_Diff;
		private ObveDex.Mobile.UIParts.BaseGroupBox groupBox_DiffHeight;
		private ObveDex.Mobile.UIParts.BaseGroupBox groupBox_DiffWidth;
		private System.Windows.Forms.Label label_DiffHeight;
		private System.Windows.Forms.Label label_DiffWidth;
		private System.Windows.Forms.Label label_DiffCL;
		private System.Windows.Forms.Label label_DiffXSec;
		private System.Windows.Forms.Label label_DiffCL2;
		private System.Windows.Forms.Label label_DiffXSec2;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_DiffHeightLo;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_DiffHeightHi;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_DiffWidthLo;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_DiffWidthHi;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_DiffCL;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_DiffXSec;
		private System.Windows.Forms.TabPage tabPage_Length;
		private ObveDex.Mobile.UIParts.BaseGroupBox groupBox_Less;
		private System.Windows.Forms.Label label_LenLessFill;
		private System.Windows.Forms.Label label_LenLessCut;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_LenLessFill;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_LenLessCut;
		private ObveDex.Mobile.UIParts.BaseGroupBox groupBox_Over;
		private System.Windows.Forms.Label label_LenOverFill;
		private System.Windows.Forms.Label label_LenOverCut;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_LenOverFill;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_LenOverCut;
		private System.Windows.Forms.TabPage tabPage_Record;
		private System.Windows.Forms.Label label_Controled;
		private System.Windows.Forms.Label label_QualityInspection;
		private System.Windows.Forms.Label label_BySupervisor;
		private System.Windows.Forms.Label label_ByInspector;
		private System.Windows.Forms.Label label_ExtraFormControl;
		private System.Windows.Forms.Label label_AddPos;
		private System.Windows.Forms.Label label_Record;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_Controled;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_QualityInspection;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_BySupervisor;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_ByInspector;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_ExtraFormControl;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_AddPos;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_Record;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TabPage tabPage_Limit;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_DiffDepthHi;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_DiffDepthLo;
		private System.Windows.Forms.Label label_DiffDepth;
		private ObveDex.Mobile.UIParts.BaseGroupBox groupBox_DiffTDepth;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_DiffThicknessHD;
		private System.Windows.Forms.Label label_DiffThicknessHD;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_DiffThicknessHi;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_DiffThicknessLo;
		private System.Windows.Forms.Label label_DiffThickness;
		private ObveDex.Mobile.UIParts.BaseGroupBox groupBox_DiffThickness;
		private System.Windows.Forms.TabPage tabPage_Job;
		private System.Windows.Forms.CheckBox checkBox_CalcCorrScale;

		#endregion
	}
}
