/*
 * Lets the user set up round-based angle observation: the observation type chosen with radio
 * buttons, a grade or user preset, round, set and reading counts, and tolerance limits. All of
 * these are held in one TsuikaiPrmIO instance that is read from and written back to the settings
 * file. Changing the type or the grade loads that combination's stored parameters into the
 * controls, and the count combos then decide which limits stay editable. The m_LimitCtrlBlock flag
 * is raised around these loads so that count-change handlers don't overwrite or blank the values
 * being loaded. Screen values are compared with the loaded ones and written back only after a Yes
 * confirmation, when the type is switched or OK is pressed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;


namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 対回観測の設定画面です。
	/// </summary>
	public sealed class TsuikaiSettingForm : BaseFormNextPrev
	{
		/// <summary>
		/// 測量等級による入力制限のオン/オフ切替えを制御する
		/// </summary>
		private bool m_LimitCtrlBlock;

		/// <summary>
		/// 呼出し元画面は対回観測単体か
		/// true:対回観測単体画面
		/// １対回観測設定・２対回観測設定・自動３対回観測設定画面
		/// </summary>
		private bool m_CallMode = false;

		// 追加開始 2014/03/17 ------------------------------------------------>>>
		#region プロパティ
		/// <summary>
		/// アプリ終了処理を行うかどうか
		/// </summary>
		public bool ExitMode
		{
			// The only code here that sets this to true is OnMenuItemEndClick, after the user
			// confirms ending the application.
			get { return m_ExitMode; }
			set { m_ExitMode = value; }
		}
		#endregion //プロパティ

		/// <summary>
		/// アプリ終了に入るかのフラグ
		/// </summary>
		private bool m_ExitMode = false;
		// 追加終了 2014/03/17 ------------------------------------------------<<<

		/// <summary>
		/// 対回観測設定ファイル
		/// </summary>
		TsuikaiPrmIO m_TsuikaiPrm = new TsuikaiPrmIO();

		// 2012/2/6 対回観測設定で選択するのはユーザーではないので追加
		// 対回観測設定で測量等級の項目を作る必要はないけれど；；；
		/// <summary>
		/// 測量等設による条件
		/// </summary>
		Level m_JPGrade = Level.Class2;

		/// <summary>
		/// コンストラクタです。
		/// </summary>
		/// <param name="Mode"></param>
		public TsuikaiSettingForm(bool Mode)
		{
			// A failure anywhere in setup is shown through ExceptionMessage and the form is still
			// constructed, possibly with only some controls filled.
			try
			{
				// This must come first, because InitializeComponent creates tsControl, which
				// InitParam reads for the instrument grade.
				InitializeComponent();

				// 設定情報の読込み
				m_TsuikaiPrm.ReadKubun();
				// The saved type and per-type grades must be read before InitParam and the radio
				// selection use them.
				m_TsuikaiPrm.ReadLevel();

				// 測量等級の読み込み
				InitParam();
				
				// コンボボックスの項目を追加
				SetKubunComboBoxItems();

				// 選択されている区分のラジオボタンをフォーカスする
				switch(m_TsuikaiPrm.KanKubun)
				{
					// Checking a button fires its CheckedChanged handler, which runs
					// RadioButonChangedMain. KanKubun already equals the saved type, so no save
					// prompt appears and only that type's parameters and saved grade are loaded. A
					// saved type matching none of the three cases checks no button and loads
					// nothing.
					case TkSurveyType.Traverse:
						this.radioButton_Takaku.Focus();
						this.radioButton_Takaku.Checked = true;
						break;
					case TkSurveyType.Brder:
						this.radioButton_Kyokai.Focus();
						this.radioButton_Kyokai.Checked = true;
						break;
					case TkSurveyType.Radial:
						this.radioButton_Housya.Focus();
						this.radioButton_Housya.Checked = true;
						break;
				}

				//対回観測設定単体時
				this.tabControl.TabPages.RemoveAt(this.tabControl.TabPages.Count - 1);
				// The tab removed just above is tabPage_Auto, the last page added in
				// InitializeComponent, so alignment is applied to the two pages that remain.
				SetTabAlignment(this.tabControl);

			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		#region イベント処理

		/// <summary>
		/// 多角観測を選択したときの処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_radioButton_Takaku_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// This is reached only through radioButton_Takaku_CheckedChanged, and only once
				// the button has become checked.
				RadioButonChangedMain(TkSurveyType.Traverse);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}		
		}

		/// <summary>
		/// 境界観測を選択したときの処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_radioButton_Kyokai_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				RadioButonChangedMain(TkSurveyType.Brder);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 放射観測を選択したときの処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_radioButton_Housya_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				RadioButonChangedMain(TkSurveyType.Radial);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// コンボボックスの選択項目を変更後の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_comboBox_Kubun_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// The grade is read back from the displayed text rather than the index, because
				// the mapping from index to grade depends on m_JPGrade.
				Level SvyKubun = GetKubunComboBox();
				// While the flag is set, the index-change handlers for the count combos skip
				// re-deriving limits. The file values loaded here then reach the text boxes
				// unchanged and are not blanked by the half-round rules.
				m_LimitCtrlBlock = true;
				// This replaces the values in m_TsuikaiPrm but leaves m_TsuikaiPrm.SvyKubun as it
				// was, so a later WriteSettings sees the combo's grade as differing from it and
				// asks to save.
				this.m_TsuikaiPrm.ReadParam(this.m_TsuikaiPrm.KanKubun, SvyKubun);
				// Setting the horizontal count first fires its handler, which trims or restores
				// the vertical and set lists before their indexes are assigned.
				SetParamComboBox();
				// The limit boxes are refilled from the values just loaded. SetReadOnlyCtrl below
				// may blank some of them again, depending on the counts.
				SetLimitTextData();
				// Grades 1–4 lock every control. User presets reopen them and apply the per-count
				// lockouts.
				SetReadOnlyCtrl(SvyKubun);
				// The flag is cleared only when every step above completes. An exception leaves it
				// set until the next reload clears it.
				m_LimitCtrlBlock = false;
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 水平角の対回数の選択項目を変更後の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_comboBox_HTsuikaiNum_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// This runs even while limits are blocked. The vertical and set item lists must
				// match the horizontal choice before SetParamComboBox assigns their indexes, or
				// index 1 could fall outside a one-item list.
				SetVTsuikaiSetNumComboItems();
				// Limits are reloaded from m_TsuikaiPrm before the lockouts apply. Going from 0.5
				// rounds back to 2 rounds therefore restores the stored values instead of leaving
				// the boxes blank, and any unsaved typing in the limit boxes is replaced.
				if (!m_LimitCtrlBlock)
				{
					SetLimitTextData();
					// Every limit is opened and marked "*" first, so SetLimitCtrl starts from a
					// fully editable state and locks only what the new counts rule out.
					SetLimitCtrlInit(false, "*");
					SetLimitCtrl();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}

		}

		/// <summary>
		/// 鉛直角の対回数の選択項目を変更後の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_comboBox_VTsuikaiNum_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// This is the same refresh as the horizontal handler without rebuilding the item
				// lists, because only the horizontal count changes which vertical and set entries
				// exist.
				if (!m_LimitCtrlBlock)
				{
					SetLimitTextData();
					SetLimitCtrlInit(false, "*");
					SetLimitCtrl();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// セット内の読定数の選択項目を変更後の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_comboBox_SdDokuteiNum_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// Same refresh as for the vertical count. The readings count decides whether the
				// within-set difference stays editable.
				if (!m_LimitCtrlBlock)
				{
					SetLimitTextData();
					SetLimitCtrlInit(false, "*");
					SetLimitCtrl();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// セットの選択項目を変更後の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_comboBox_SetNum_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// Same refresh again. The set count decides whether the between-set difference
				// stays editable.
				if (!m_LimitCtrlBlock)
				{
					SetLimitTextData();
					SetLimitCtrlInit(false, "*");
					SetLimitCtrl();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}

		}
		#endregion

		#region ボタン処理

		/// <summary>
		/// OKボタン押下時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// Closing proceeds whether or not the user agreed to save.
				WriteSettings();
				this.CloseOK();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 戻るボタン押下時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonPrev_Click(object sender, EventArgs e)
		{
			try
			{
				// This closes without calling WriteSettings, so edits not already saved by a type
				// switch are dropped.
				this.Close();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}	
		}

		#endregion

		/// <summary>
		/// 終了ボタン押下時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try
			{
				// 追加開始 2014/12/09 ------------------>>>
				string msg;
				// The end-of-app prompt wording depends on how the form was opened.
				if (m_CallMode)
				{
					msg = Properties.Resources.Msg_EndOfApp_TsuikaiOne;
				}
				else
				{
					msg = Properties.Resources.Msg_EndOfApp_Tsuikai;
				}
				// Only a Yes answer continues. Any other answer leaves the form open and ExitMode
				// false.
				DialogResult dlgReult = MesBox.Show(msg, MessageBoxIcon.Question);
				// 追加終了 2014/12/09 ------------------<<<
				if (DialogResult.Yes == dlgReult)
				{
					// The caller reads ExitMode after Close to decide whether to shut the
					// application down.
					m_ExitMode = true;
					// Close is reached here without WriteSettings, so pending edits are not
					// offered for saving.
					Close();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 観測種別にあわせて区分のコンボボックスの項目を変えます。
		/// </summary>
		private void SetKubunComboBoxItems()
		{
			//測量等級更新画面以降は作らない
			this.comboBox_Kubun.Items.Clear();
			// Grade1 offers Class1–4, Grade2 offers Class2–4, and any other grade offers only
			// Class4. The two user presets are always appended last, and SetKubunComboBox's index
			// math depends on this order.
			switch (m_JPGrade)
			{
				// The designer's items were discarded by the Clear above. The list is rebuilt from
				// resource strings, which GetKubunComboBox later matches by exact text.
				case Level.Class1:
					this.comboBox_Kubun.Items.Add(Properties.Resources.Class1);
					this.comboBox_Kubun.Items.Add(Properties.Resources.Class2);
					this.comboBox_Kubun.Items.Add(Properties.Resources.Class3);
					this.comboBox_Kubun.Items.Add(Properties.Resources.Class4);
					break;
				case Level.Class2:
					this.comboBox_Kubun.Items.Add(Properties.Resources.Class2);
					this.comboBox_Kubun.Items.Add(Properties.Resources.Class3);
					this.comboBox_Kubun.Items.Add(Properties.Resources.Class4);
					break;
				default:
					this.comboBox_Kubun.Items.Add(Properties.Resources.Class4);
					break;
			}
			this.comboBox_Kubun.Items.Add(Properties.Resources.User1);
			this.comboBox_Kubun.Items.Add(Properties.Resources.User2);
		}

		/// <summary>
		/// Switches the form to observation type KanKubun. It offers to save pending edits for the
		/// old type, then loads the new type's saved grade and parameters into the controls. The
		/// constructor also reaches it with the already-current type, and in that case only the
		/// loading part runs.
		/// </summary>
		private void RadioButonChangedMain(TkSurveyType KanKubun)
		{
			// If KanKubun matches none of the three cases, this stays UNKNOWN and is passed on
			// unchanged to ReadParam and to the grade combo selection.
			Level SvyKubun = Level.UNKNOWN;
			// Pending edits belong to the type being left. WriteSettings reads KanKubun, so it
			// must run before KanKubun is reassigned. It may also show a confirmation box.
			if (m_TsuikaiPrm.KanKubun != KanKubun)
			{
				this.WriteSettings();
				m_TsuikaiPrm.KanKubun = KanKubun;
			}

			// Each observation type remembers its own grade. This picks the grade last saved for
			// the newly selected type.
			switch (this.m_TsuikaiPrm.KanKubun)
			{
				case TkSurveyType.Traverse:
					SvyKubun = this.m_TsuikaiPrm.TakakuLevel;
					break;

				case TkSurveyType.Brder:
					SvyKubun = this.m_TsuikaiPrm.KyokaiLevel;
					break;

				case TkSurveyType.Radial:
					SvyKubun = this.m_TsuikaiPrm.HousyaLevel;
					break;
			}
			// Raised before loading so that index changes triggered below don't re-derive limits
			// from a partly filled screen.
			m_LimitCtrlBlock = true;
			this.m_TsuikaiPrm.ReadParam(this.m_TsuikaiPrm.KanKubun, SvyKubun);
			// SvyKubun is recorded so a later ChkSettingParam compares against the grade that was
			// actually loaded.
			this.m_TsuikaiPrm.SvyKubun = SvyKubun;
			// Changing the grade combo index fires its own handler, which reloads the same
			// parameters. The block flag keeps the count handlers from interfering meanwhile.
			SetKubunComboBox(SvyKubun);
			// If SetKubunComboBox changed the index, the grade handler has already cleared
			// m_LimitCtrlBlock at its end, so the count handlers fired from here run their full
			// limit refresh. If the index was unchanged, the flag is still set. Either way,
			// SetLimitTextData and SetReadOnlyCtrl below settle the final state.
			SetParamComboBox();
			SetLimitTextData();
			SetReadOnlyCtrl(SvyKubun);
			m_LimitCtrlBlock = false;
		}

		/// <summary>
		/// コンボボックスの表示をセットする
		/// </summary>
		private void SetKubunComboBox(Level svyKubun)
		{
			int itemNum = 0;
			switch (m_JPGrade)
			{
				case Level.Class1:
					// The grade 1 list starts at Class1, so the index math needs Grade1 to Grade4
					// numbered consecutively, with Grade1 shown at index 0.
					itemNum = (int)svyKubun - 1;
					break;
				case Level.Class2:
					// The grade 2 list starts at Class2, so Grade2 is index 0 and Grade4 is index
					// 2.
					itemNum = (int)svyKubun - 2;
					break;
				default:
					// Only Class4 and the user presets are listed here. Grades 1 and 2 have no
					// entry, so they fall back to index 0, which is Class4.
					if (svyKubun == Level.Class1 || svyKubun == Level.Class2)
					{
						// A type's saved grade can be 1 or 2 even when the instrument grade
						// doesn't list them. It then displays as Class4, so GetKubunComboBox
						// reports Class4 when settings are next gathered.
						itemNum = 0;				
					}
					else
					{
						// Grade4 gives 0 (Class4), and the user presets must follow it in
						// numbering to land on indexes 1 and 2.
						itemNum = (int)svyKubun - 4;
					}
					break;
			}
			// Assigning a different index fires comboBox_Kubun_SelectedIndexChanged, which reloads
			// parameters for the grade shown. Assigning the index already selected fires nothing.
			this.comboBox_Kubun.SelectedIndex = itemNum;
		}

		/// <summary>
		/// 対回数およびセットの項目をセットする
		/// </summary>
		private void SetParamComboBox()
		{
			// Horizontal must be set before vertical and set count. Its change handler rebuilds
			// their item lists.
			this.comboBox_HTsuikaiNum.SelectedIndex = this.m_TsuikaiPrm.HTsuikaiNum;
			// VTsuikaiNum is used directly as an index. While the horizontal count is 0.5 rounds,
			// the vertical list has only one item, so only 0 fits.
			this.comboBox_VTsuikaiNum.SelectedIndex = this.m_TsuikaiPrm.VTsuikaiNum;
			// Set count and readings are stored 1-based and the combos are 0-based, so 2 sets is
			// stored as 2 and shown at index 1. Round counts are stored as the index itself.
			this.comboBox_SdSetNum.SelectedIndex = this.m_TsuikaiPrm.SdSetNum - 1;
			this.comboBox_SdDokuteiNum.SelectedIndex = this.m_TsuikaiPrm.SdDokuteiNum - 1;
		}

		/// <summary>
		/// コンボボックスを編集不能にするためのメソッドです
		/// </summary>
		private void SetReadOnlyCtrl(Level svyKubun)
		{
			//測量等級更新画面以降は作らない
			if ((svyKubun == Level.Class1) || (svyKubun == Level.Class2) // 追加　2012/2/6　境界への等級適用無理なので
				|| (svyKubun == Level.Class3) || (svyKubun == Level.Class4))
			{
				// Locking follows SetLimitTextData, and SetLimitCtrl is not called on this branch.
				// Fixed grades therefore show their file values even where the counts would
				// otherwise blank them.
				this.comboBox_HTsuikaiNum.ReadOnly = true;
				this.comboBox_VTsuikaiNum.ReadOnly = true;
				this.comboBox_SdSetNum.ReadOnly = true;
				this.comboBox_SdDokuteiNum.ReadOnly = true;
				// Fixed grades make every limit read-only and remove the "*" editable marker.
				SetLimitCtrlInit(true, "");
			}
			else
			{
				// Both user presets, and any level other than the four grades such as UNKNOWN,
				// land here.
				this.comboBox_HTsuikaiNum.ReadOnly = false;
				this.comboBox_VTsuikaiNum.ReadOnly = false;
				this.comboBox_SdSetNum.ReadOnly = false;
				this.comboBox_SdDokuteiNum.ReadOnly = false;
				SetLimitCtrlInit(false, "*");
				// SetLimitCtrl then re-locks and blanks the limits that the chosen counts make
				// meaningless.
				SetLimitCtrl();
			}
		}

		/// <summary>
		/// 各パラメータをTextBoxにセットする
		/// </summary>
		private void SetLimitTextData()
		{
			// The boxes are cleared first, so a limit that is null in the file shows as empty
			// rather than keeping the previous preset's value.
			this.textBox_Baikakusa.Text = "";
			this.textBox_Kansokusa.Text = "";
			this.textBox_Josuusa.Text = "";
			this.textBox_HKakusa.Text = "";
			this.textBox_SetNaiKakusa.Text = "";
			this.textBox_SetKanKakusa.Text = "";

			if (this.m_TsuikaiPrm.Baikakusa != null)
			{
				this.textBox_Baikakusa.Data = this.m_TsuikaiPrm.Baikakusa.Value;
			}
			if (this.m_TsuikaiPrm.Kansokusa != null)
			{
				this.textBox_Kansokusa.Data = this.m_TsuikaiPrm.Kansokusa.Value;
			}
			if (this.m_TsuikaiPrm.Josuusa != null)
			{
				this.textBox_Josuusa.Data = this.m_TsuikaiPrm.Josuusa.Value;
			}
			if (this.m_TsuikaiPrm.HKakusa != null)
			{
				this.textBox_HKakusa.Data = this.m_TsuikaiPrm.HKakusa.Value;
			}
			if (this.m_TsuikaiPrm.SetnaiKakusa != null)
			{
				this.textBox_SetNaiKakusa.Data = this.m_TsuikaiPrm.SetnaiKakusa.Value;
			}
			if (this.m_TsuikaiPrm.SetkanKakusa != null)
			{
				this.textBox_SetKanKakusa.Data = this.m_TsuikaiPrm.SetkanKakusa.Value;
			}
			// 追加開始 2014/03/18 --------------------------------------------------->>>
			this.checkBox_JosuusaOver60.Checked = m_TsuikaiPrm.JosusaOver60;
			// 追加終了 2014/03/18 ---------------------------------------------------<<<
		}

		/// <summary>
		/// 表示パラメータ初期化
		/// </summary>
		private void SetLimitCtrlInit(bool bMode, string CanWriteItemStr)
		{
			// When bMode is true all six limit boxes are locked, and when false they are unlocked.
			// CanWriteItemStr is the marker shown beside each box. The 60" checkbox below is
			// re-enabled in both modes, and only SetLimitCtrl disables it.
			this.textBox_Baikakusa.ReadOnly = bMode;
			this.label_BaikakuCheck.Text = CanWriteItemStr;

			this.textBox_Kansokusa.ReadOnly = bMode;
			this.label_KansokusaCheck.Text = CanWriteItemStr;

			this.textBox_Josuusa.ReadOnly = bMode;
			this.label_JosuusaCheck.Text = CanWriteItemStr;

			this.textBox_HKakusa.ReadOnly = bMode;
			this.label_HKakusaCheck.Text = CanWriteItemStr;

			this.textBox_SetNaiKakusa.ReadOnly = bMode;
			this.label_SetNaiKakusaCheck.Text = CanWriteItemStr;

			this.textBox_SetKanKakusa.ReadOnly = bMode;
			this.label_SetKanKakusaCheck.Text = CanWriteItemStr;

			// 追加開始 2014/03/18 ---------------------------------->>>
			this.checkBox_JosuusaOver60.Enabled = true;
			// 追加終了 2014/03/18 ----------------------------------<<<

		}

		/// <summary>
		/// 選択状態により選択不可の項目を編集不可にする
		/// </summary>
		private void SetLimitCtrl()
		{
			// At 0.5 rounds only the within-set difference stays editable. At 1 round the
			// double-angle and observation differences are locked. At 2 or 3 rounds nothing is
			// locked by this switch.
			switch (this.comboBox_HTsuikaiNum.SelectedIndex)
			{
				//0.5対回
				case 0:
					// The boxes are blanked before locking, so GetSettingParam sees empty text and
					// leaves these limits unassigned. A preset saved at 0.5 rounds therefore
					// carries no value for them.
					this.textBox_Baikakusa.Text = "";
					this.textBox_Kansokusa.Text = "";
					this.textBox_Josuusa.Text = "";
					this.textBox_HKakusa.Text = "";
					this.textBox_SetKanKakusa.Text = "";
					// 追加開始 2014/03/18 ---------------------------------->>>
					this.checkBox_JosuusaOver60.Checked = false;
					// 追加終了 2014/03/18 ----------------------------------<<<


					this.textBox_Baikakusa.ReadOnly = true;
					this.textBox_Kansokusa.ReadOnly = true;
					this.textBox_Josuusa.ReadOnly = true;
					this.textBox_HKakusa.ReadOnly = true;
					this.textBox_SetKanKakusa.ReadOnly = true;
					// 追加開始 2014/03/18 ---------------------------------->>>
					this.checkBox_JosuusaOver60.Enabled = false;
					// 追加終了 2014/03/18 ----------------------------------<<<


					this.label_BaikakuCheck.Text = "";
					this.label_KansokusaCheck.Text = "";
					this.label_JosuusaCheck.Text = "";
					this.label_HKakusaCheck.Text = "";
					this.label_SetKanKakusaCheck.Text = "";
					break;

				//1対回
				case 1:
					// At 1 round, the constant, horizontal, within-set and between-set limits stay
					// as SetLimitCtrlInit left them unless the checks below lock them.
					this.textBox_Baikakusa.Text = "";
					this.textBox_Kansokusa.Text = "";

					this.textBox_Baikakusa.ReadOnly = true;
					this.textBox_Kansokusa.ReadOnly = true;

					this.label_BaikakuCheck.Text = "";
					this.label_KansokusaCheck.Text = "";
					break;
			}

			// A 0.5-round vertical count has no constant difference to check, so that limit and
			// its 60" warning are cleared and disabled.
			if (this.comboBox_VTsuikaiNum.SelectedIndex == 0)
			{
				// This check is independent of the horizontal switch. For example, 2 horizontal
				// rounds with 0.5 vertical rounds still locks the constant difference and its
				// checkbox.
				this.textBox_Josuusa.Text = "";
				// 追加開始 2014/03/18 ---------------------------------->>>
				this.checkBox_JosuusaOver60.Checked = false;
				// 追加終了 2014/03/18 ----------------------------------<<<



				this.textBox_Josuusa.ReadOnly = true;

				// 追加開始 2014/03/18 ---------------------------------->>>
				this.checkBox_JosuusaOver60.Enabled = false;
				// 追加終了 2014/03/18 ----------------------------------<<<



				this.label_JosuusaCheck.Text = "";
			}

			// With a single reading there is nothing to compare within a set.
			if (this.comboBox_SdDokuteiNum.SelectedIndex == 0)
			{
				// Index 0 corresponds to a stored SdDokuteiNum of 1, through the minus-one mapping
				// in SetParamComboBox.
				this.textBox_SetNaiKakusa.Text = "";
				this.textBox_SetNaiKakusa.ReadOnly = true;
				this.label_SetNaiKakusaCheck.Text = "";
			}

			// With a single set there is nothing to compare between sets.
			if (this.comboBox_SdSetNum.SelectedIndex == 0)
			{
				this.textBox_SetKanKakusa.Text = "";
				this.textBox_SetKanKakusa.ReadOnly = true;
				this.label_SetKanKakusaCheck.Text = ""; 
			}
		}

		/// <summary>
		/// 現在の選択コンボボックスの区分を取得する
		/// </summary>
		/// <returns></returns>
		private Level GetKubunComboBox()
		{
			// Matching is by exact text against the same resource strings that
			// SetKubunComboBoxItems added, so the result does not depend on the order of the list.
			if (this.comboBox_Kubun.Text == Properties.Resources.Class1)
			{
				return Level.Class1;
			}
			else if (this.comboBox_Kubun.Text == Properties.Resources.Class2)
			{
				return Level.Class2;
			}
			else if (this.comboBox_Kubun.Text == Properties.Resources.Class3)
			{
                return Level.Class3;
			}
			else if (this.comboBox_Kubun.Text == Properties.Resources.Class4)
			{
				return Level.Class4;
			}
			else if (this.comboBox_Kubun.Text == Properties.Resources.User1)
			{
				return Level.User1;
			}
			else if (this.comboBox_Kubun.Text == Properties.Resources.User2)
			{
				return Level.User2;
			}
			// Text matching none of the entries falls back to the first user preset.
			return Level.User1;	//念の為
		}

		/// <summary>
		/// セット数を0.5対回選択時は1セットのみ、1対回選択時は1,2セット
		/// 選択できるようにします
		/// </summary>
		private void SetVTsuikaiSetNumComboItems()
		{
			// Worked case: going from 2 rounds to 0.5 trims the vertical list to one entry and the
			// set list to one entry. Going back to 1 round re-adds both second entries, and the
			// selection stays at index 0 until SetParamComboBox or the user moves it.
			if (this.comboBox_HTsuikaiNum.SelectedIndex == 0)
			{
				if (this.comboBox_VTsuikaiNum.Items.Count == 2)
				{
					// The selection moves to index 0 before item 1 is removed, so the selected
					// index never points at the removed entry. This also fires the change handlers
					// for those combos.
					this.comboBox_VTsuikaiNum.SelectedIndex = 0;
                    this.comboBox_VTsuikaiNum.Items.RemoveAt(1);
				}
				if (this.comboBox_SdSetNum.Items.Count == 2)
				{
					this.comboBox_SdSetNum.SelectedIndex = 0;
                    this.comboBox_SdSetNum.Items.RemoveAt(1);
				}
			}
			else
			{
				// The second entry is re-added only when missing, so repeated calls never
				// duplicate it.
				if (this.comboBox_VTsuikaiNum.Items.Count == 1)
				{
					// The re-added text comes from resources, not the designer's literal, so the
					// two can differ in wording.
					this.comboBox_VTsuikaiNum.Items.Add(Properties.Resources.Tsuikai1);
				}
				if (this.comboBox_SdSetNum.Items.Count == 1)
				{
					this.comboBox_SdSetNum.Items.Add(Properties.Resources.Set2);
				}
			}
		}

		/// <summary>
		/// 状態に合わせて設定を更新します。
		/// </summary>
		private void WriteSettings()
		{
			// 画面入力値の格納先
			TsuikaiPrmIO WkPrm = new TsuikaiPrmIO();
			// 対回観測設定情報を取得
			this.GetSettingParam(WkPrm);

			//更新するか確認し更新する場合のみ処理する
			if (ChkSettingParam(WkPrm))
			{
				//設定更新確認メッセージの取得
				string msg = GetConfirmMsg();
				// Nothing is written unless the user answers Yes. Declining discards the edits
				// even though the caller goes on to close or switch type.
				DialogResult Ret = MesBox.Show(msg, MessageBoxIcon.Question);
				//処理確認
				if (Ret == DialogResult.Yes)
				{
					//設定情報を更新する
					this.SetSettingParam(WkPrm);
					// ファイルへ書込。
					this.m_TsuikaiPrm.WriteLevel(this.m_TsuikaiPrm.SvyKubun);
					// The grade is written before the parameters, and both are keyed by the
					// current observation type and grade.
					this.m_TsuikaiPrm.WriteParam(
							this.m_TsuikaiPrm.KanKubun, 
						this.m_TsuikaiPrm.SvyKubun);
				}
			}

		}

		/// <summary>
		/// 画面入力されている観測条件を引数のオブジェクトへセットする
		/// </summary>
		private void GetSettingParam(TsuikaiPrmIO Prm)
		{
			//区分
			Prm.SvyKubun = GetKubunComboBox();
			//水平角対回数
			Prm.HTsuikaiNum = this.comboBox_HTsuikaiNum.SelectedIndex;
			//鉛直角対回数
			Prm.VTsuikaiNum = this.comboBox_VTsuikaiNum.SelectedIndex;
			//セット数
			Prm.SdSetNum = this.comboBox_SdSetNum.SelectedIndex+1;
			//読定数
			Prm.SdDokuteiNum = this.comboBox_SdDokuteiNum.SelectedIndex+1;

			// An empty box leaves the limit unassigned, so ChkSettingParam compares it against the
			// stored null rather than against the box's Data value.
			if (this.textBox_Baikakusa.Text != "")
			{
				// Above, the round counts were stored as the raw index and the set and reading
				// counts as index + 1, mirroring SetParamComboBox, so loading and then saving
				// without edits gives the same numbers back.
				Prm.Baikakusa = this.textBox_Baikakusa.Data;
			}
			if (this.textBox_Kansokusa.Text != "")
			{
				Prm.Kansokusa = this.textBox_Kansokusa.Data;
			}
			if (this.textBox_Josuusa.Text != "")
			{
				Prm.Josuusa = this.textBox_Josuusa.Data;
			}
			if (this.textBox_HKakusa.Text != "")
			{
				Prm.HKakusa = this.textBox_HKakusa.Data;
			}
			if (this.textBox_SetNaiKakusa.Text != "")
			{
				Prm.SetnaiKakusa = this.textBox_SetNaiKakusa.Data;
			}
			if (this.textBox_SetKanKakusa.Text != "")
			{
				Prm.SetkanKakusa = this.textBox_SetKanKakusa.Data;
			}
			// 追加開始 2014/03/18 ---------------------------------->>>
			Prm.JosusaOver60 = this.checkBox_JosuusaOver60.Checked;
			// 追加終了 2014/03/18 ----------------------------------<<<
		}

		/// <summary>
		/// 画面入力されている観測条件と実ファイル上観測条件を比較する
		/// </summary>
		/// <param name="Prm"></param>
		/// <returns></returns>
		private bool ChkSettingParam(TsuikaiPrmIO Prm)
		{
			// Any single difference counts as a change. The nullable limits compare null against a
			// value as different, so clearing a limit also triggers saving.
			if (this.m_TsuikaiPrm.SvyKubun != Prm.SvyKubun)
			{
				// The observation type is not compared here. WriteSettings uses
				// m_TsuikaiPrm.KanKubun both for the message and as the file key.
				return true;
			}
			if (this.m_TsuikaiPrm.HTsuikaiNum != Prm.HTsuikaiNum)
			{
				return true;
			}
			if (this.m_TsuikaiPrm.VTsuikaiNum != Prm.VTsuikaiNum)
			{
				return true;
			}
			if (this.m_TsuikaiPrm.SdSetNum != Prm.SdSetNum)
			{
				return true;
			}
			if (this.m_TsuikaiPrm.SdDokuteiNum != Prm.SdDokuteiNum)
			{
				return true;
			}
			if (this.m_TsuikaiPrm.Baikakusa != Prm.Baikakusa)
			{
				return true;
			}
			if (this.m_TsuikaiPrm.Kansokusa != Prm.Kansokusa)
			{
				return true;
			}
			if (this.m_TsuikaiPrm.Josuusa != Prm.Josuusa)
			{
				return true;
			}
			if (this.m_TsuikaiPrm.HKakusa != Prm.HKakusa)
			{
				return true;
			}
			if (this.m_TsuikaiPrm.SetnaiKakusa != Prm.SetnaiKakusa)
			{
				return true;
			}
			if (this.m_TsuikaiPrm.SetkanKakusa != Prm.SetkanKakusa)
			{
				return true;
			}
			// 追加開始 2014/03/18 ---------------------------------->>>
			if (this.m_TsuikaiPrm.JosusaOver60 != Prm.JosusaOver60)
			{
				// The method returns at the first mismatch, so the order of the checks does not
				// change the result.
				return true;
			}
			// 追加終了 2014/03/18 ----------------------------------<<<
			return false;
		}


		/// <summary>
		/// 画面上で現在設定されている情報を更新対象オブジェクトへセットする
		/// </summary>
		/// <param name="Prm"></param>
		private void SetSettingParam(TsuikaiPrmIO Prm)
		{
			//区分
			this.m_TsuikaiPrm.SvyKubun = Prm.SvyKubun;
			//水平角対回数
			this.m_TsuikaiPrm.HTsuikaiNum = Prm.HTsuikaiNum;
			//鉛直角対回数
			this.m_TsuikaiPrm.VTsuikaiNum = Prm.VTsuikaiNum;
			//セット数
			this.m_TsuikaiPrm.SdSetNum = Prm.SdSetNum;
			//読定数
			this.m_TsuikaiPrm.SdDokuteiNum = Prm.SdDokuteiNum;
			//倍角差
			this.m_TsuikaiPrm.Baikakusa = Prm.Baikakusa;
			//観測差
			this.m_TsuikaiPrm.Kansokusa = Prm.Kansokusa;
			//高度定数差
			this.m_TsuikaiPrm.Josuusa = Prm.Josuusa;
			//水平角較差
			this.m_TsuikaiPrm.HKakusa = Prm.HKakusa;
			//セット内較差
			this.m_TsuikaiPrm.SetnaiKakusa = Prm.SetnaiKakusa;
			//セット間較差
			this.m_TsuikaiPrm.SetkanKakusa = Prm.SetkanKakusa;
			//高度定数60秒以上で警告を出す
			this.m_TsuikaiPrm.JosusaOver60 = Prm.JosusaOver60;
			// The chosen grade is also kept per observation type, so switching back to this type
			// reselects it.
			switch (this.m_TsuikaiPrm.KanKubun)
			{
				// A type outside the three cases updates no per-type grade, though the fields
				// above are still copied.
				case TkSurveyType.Traverse:
					this.m_TsuikaiPrm.TakakuLevel = this.m_TsuikaiPrm.SvyKubun;
					break;
				case TkSurveyType.Brder:
					this.m_TsuikaiPrm.KyokaiLevel = this.m_TsuikaiPrm.SvyKubun;
					break;
				case TkSurveyType.Radial:
					this.m_TsuikaiPrm.HousyaLevel = this.m_TsuikaiPrm.SvyKubun;
					break;
			}
			return;
		}

		/// <summary>
		/// 設定を更新する確認メッセージを取得する
		/// </summary>
		/// <returns>メッセージ</returns>
		private string GetConfirmMsg()
		{
			// Starts empty, so a type outside the three cases produces only the shared warning
			// text.
			string msg = "";

			switch (this.m_TsuikaiPrm.KanKubun)
			{
				case TkSurveyType.Traverse:
					msg = Properties.Resources.Takaku;
					break;
				case TkSurveyType.Brder:
					msg = Properties.Resources.Kyokai;
					break;
				case TkSurveyType.Radial:
					msg = Properties.Resources.Hosha;
					break;
			}
			// The message is the type name followed by the shared warning text, so it reads as
			// "<type>" plus the warning.
			msg += Properties.Resources.WarMes_ChangeCurrentKubun;

			return msg;
		}

		// 2012/2/6 対回観測で必要な項目かは微妙だけど、既存コントラクトにマージするため
		/// <summary>
		/// 測量等級の初期化
		/// </summary>
		private void InitParam()
		{
			// The instrument grade decides which grade entries the combo offers. It must be read
			// before SetKubunComboBoxItems builds the list.
			m_JPGrade = (Level)this.tsControl.InstInformation.JPGrade;
		}

		/// <summary>
		/// CheckedChanged also fires for the button being unchecked. Only the newly checked one may
		/// reload, or the old type would be processed twice.
		/// </summary>
		private void radioButton_Takaku_CheckedChanged(object sender, System.EventArgs e)
		{
			//チェックされていればイベントへ
			if (this.radioButton_Takaku.Checked)
			{
				Event_radioButton_Takaku_CheckedChanged(sender, e);
			}
		}

		/// <summary>
		/// Same guard as radioButton_Takaku_CheckedChanged: only the newly checked button goes on
		/// to reload.
		/// </summary>
		private void radioButton_Kyokai_CheckedChanged(object sender, System.EventArgs e)
		{
			//チェックされていればイベントへ
			if (this.radioButton_Kyokai.Checked)
			{
				Event_radioButton_Kyokai_CheckedChanged(sender, e);
			}
		}

		/// <summary>
		/// Same guard again for the radial button.
		/// </summary>
		private void radioButton_Housya_CheckedChanged(object sender, System.EventArgs e)
		{
			//チェックされていればイベントへ
			if (this.radioButton_Housya.Checked)
			{
				Event_radioButton_Housya_CheckedChanged(sender, e);
			}
		}

		/// <summary>
		/// This fires for user picks and for programmatic index changes alike, including those from
		/// SetKubunComboBox.
		/// </summary>
		private void comboBox_Kubun_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Event_comboBox_Kubun_SelectedIndexChanged(sender, e);
		}

		/// <summary>
		/// Each combo wrapper forwards to its Event_ handler, which holds the try/catch.
		/// </summary>
		private void comboBox_HTsuikaiNum_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Event_comboBox_HTsuikaiNum_SelectedIndexChanged(sender, e);
		}

		private void comboBox_VTsuikaiNum_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Event_comboBox_VTsuikaiNum_SelectedIndexChanged(sender, e);
		}

		private void comboBox_SdDokuteiNum_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Event_comboBox_SdDokuteiNum_SelectedIndexChanged(sender, e);
		}

		/// <summary>
		/// This is wired to comboBox_SdSetNum.
		/// </summary>
		private void comboBox_SetNum_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Event_comboBox_SetNum_SelectedIndexChanged(sender, e);
		}

		/// <summary>
		/// Wired to the base form's ButtonCancelClick event in InitializeComponent.
		/// </summary>
		private void button_Prev_Click(object sender, System.EventArgs e)
		{
			Event_ButtonPrev_Click(sender, e);	
		}

		/// <summary>
		/// Wired to the base form's ButtonOKClick event in InitializeComponent.
		/// </summary>
		private void button_OK_Click(object sender, System.EventArgs e)
		{
			Event_ButtonOK_Click(sender, e);
		}
		#region Nimble stuffs ---------------------------

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is the container passed to the custom combos, text boxes and tsControl in
			// InitializeComponent.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPage_Kubun = new System.Windows.Forms.TabPage();
			this.comboBox_SdSetNum = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.label_SetNum = new System.Windows.Forms.Label();
			this.comboBox_SdDokuteiNum = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.label_DokuteiNum = new System.Windows.Forms.Label();
			this.comboBox_VTsuikaiNum = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.label_VTsuikaiNum = new System.Windows.Forms.Label();
			this.comboBox_HTsuikaiNum = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.label_HTsuikaiNum = new System.Windows.Forms.Label();
			this.comboBox_Kubun = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.label_Kubun = new System.Windows.Forms.Label();
			this.radioButton_Housya = new System.Windows.Forms.RadioButton();
			this.radioButton_Kyokai = new System.Windows.Forms.RadioButton();
			this.radioButton_Takaku = new System.Windows.Forms.RadioButton();
			this.label_KanKubun = new System.Windows.Forms.Label();
			this.tabPage_Range = new System.Windows.Forms.TabPage();
			this.checkBox_JosuusaOver60 = new System.Windows.Forms.CheckBox();
			this.label_SetKanKakusaCheck = new System.Windows.Forms.Label();
			this.textBox_SetKanKakusa = new ObveDex.Mobile.UIParts.TextBoxInt(this.components);
			this.label_SetKanKakusa = new System.Windows.Forms.Label();
			this.label_SetNaiKakusaCheck = new System.Windows.Forms.Label();
			this.textBox_SetNaiKakusa = new ObveDex.Mobile.UIParts.TextBoxInt(this.components);
			this.label_SetNaiKakusa = new System.Windows.Forms.Label();
			this.label_HKakusaCheck = new System.Windows.Forms.Label();
			this.textBox_HKakusa = new ObveDex.Mobile.UIParts.TextBoxInt(this.components);
			this.label_HKakusa = new System.Windows.Forms.Label();
			this.label_JosuusaCheck = new System.Windows.Forms.Label();
			this.textBox_Josuusa = new ObveDex.Mobile.UIParts.TextBoxInt(this.components);
			this.label_Josuusa = new System.Windows.Forms.Label();
			this.label_KansokusaCheck = new System.Windows.Forms.Label();
			this.textBox_Kansokusa = new ObveDex.Mobile.UIParts.TextBoxInt(this.components);
			this.label_Kansokusa = new System.Windows.Forms.Label();
			this.label_BaikakuCheck = new System.Windows.Forms.Label();
			this.textBox_Baikakusa = new ObveDex.Mobile.UIParts.TextBoxInt(this.components);
			this.label_Baikaku = new System.Windows.Forms.Label();
			this.tabPage_Auto = new System.Windows.Forms.TabPage();
			this.comboBoxAngle_2HAfor2H = new ObveDex.Mobile.UIParts.ComboBoxAngle(this.components);
			this.comboBoxAngle_3HA = new ObveDex.Mobile.UIParts.ComboBoxAngle(this.components);
			this.comboBoxAngle_2HA = new ObveDex.Mobile.UIParts.ComboBoxAngle(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
			this.tsControl = new ObveDex.Mobile.Communications.TSControl(this.components);
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabPage_Kubun.SuspendLayout();
			this.tabPage_Range.SuspendLayout();
			this.tabPage_Auto.SuspendLayout();
			this.SuspendLayout();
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
			this.panel_Top.Size = new System.Drawing.Size(296, 214);
			// 
			// label2
			// 
			label2.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			label2.Location = new System.Drawing.Point(7, 24);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(286, 20);
			label2.Text = "を設定します。";
			// 
			// label3
			// 
			label3.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			label3.Location = new System.Drawing.Point(7, 57);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(100, 20);
			label3.Text = "２対回設定：";
			// 
			// label4
			// 
			label4.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			label4.Location = new System.Drawing.Point(22, 80);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(92, 20);
			label4.Text = "２対回反側：";
			// 
			// label6
			// 
			label6.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			label6.Location = new System.Drawing.Point(22, 136);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(92, 20);
			label6.Text = "２対回反側：";
			// 
			// label7
			// 
			label7.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			label7.Location = new System.Drawing.Point(22, 159);
			label7.Name = "label7";
			label7.Size = new System.Drawing.Size(92, 20);
			label7.Text = "３対回正側：";
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPage_Kubun);
			this.tabControl.Controls.Add(this.tabPage_Range);
			this.tabControl.Controls.Add(this.tabPage_Auto);

			this.tabControl.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(296, 214);
			this.tabControl.TabIndex = 2;
			// 
			// tabPage_Kubun
			// 
			this.tabPage_Kubun.Controls.Add(this.comboBox_SdSetNum);
			this.tabPage_Kubun.Controls.Add(this.label_SetNum);
			this.tabPage_Kubun.Controls.Add(this.comboBox_SdDokuteiNum);
			this.tabPage_Kubun.Controls.Add(this.label_DokuteiNum);
			this.tabPage_Kubun.Controls.Add(this.comboBox_VTsuikaiNum);
			this.tabPage_Kubun.Controls.Add(this.label_VTsuikaiNum);
			this.tabPage_Kubun.Controls.Add(this.comboBox_HTsuikaiNum);
			this.tabPage_Kubun.Controls.Add(this.label_HTsuikaiNum);
			this.tabPage_Kubun.Controls.Add(this.comboBox_Kubun);
			this.tabPage_Kubun.Controls.Add(this.label_Kubun);
			this.tabPage_Kubun.Controls.Add(this.radioButton_Housya);
			this.tabPage_Kubun.Controls.Add(this.radioButton_Kyokai);
			this.tabPage_Kubun.Controls.Add(this.radioButton_Takaku);
			this.tabPage_Kubun.Controls.Add(this.label_KanKubun);
			this.tabPage_Kubun.Location = new System.Drawing.Point(0, 0);
			this.tabPage_Kubun.Name = "tabPage_Kubun";
			this.tabPage_Kubun.Size = new System.Drawing.Size(296, 186);
			this.tabPage_Kubun.Text = "観測区分";
			// 
			// comboBox_SdSetNum
			// 
			this.comboBox_SdSetNum.CoordID = 0;
			this.comboBox_SdSetNum.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_SdSetNum.Items.Add("1セット");
			this.comboBox_SdSetNum.Items.Add("2セット");
			this.comboBox_SdSetNum.Location = new System.Drawing.Point(134, 146);
			this.comboBox_SdSetNum.Name = "comboBox_SdSetNum";
			this.comboBox_SdSetNum.Size = new System.Drawing.Size(100, 24);
			this.comboBox_SdSetNum.TabIndex = 14;
			this.comboBox_SdSetNum.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
			this.comboBox_SdSetNum.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
			this.comboBox_SdSetNum.SelectedIndexChanged += new System.EventHandler(this.comboBox_SetNum_SelectedIndexChanged);
			// 
			// label_SetNum
			// 
			this.label_SetNum.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.label_SetNum.Location = new System.Drawing.Point(10, 148);
			this.label_SetNum.Name = "label_SetNum";
			this.label_SetNum.Size = new System.Drawing.Size(104, 20);
			this.label_SetNum.Text = "セット数：";
			// 
			// comboBox_SdDokuteiNum
			// 
			this.comboBox_SdDokuteiNum.CoordID = 0;
			this.comboBox_SdDokuteiNum.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_SdDokuteiNum.Items.Add("1読定");
			this.comboBox_SdDokuteiNum.Items.Add("2読定");
			this.comboBox_SdDokuteiNum.Location = new System.Drawing.Point(134, 120);
			this.comboBox_SdDokuteiNum.Name = "comboBox_SdDokuteiNum";
			this.comboBox_SdDokuteiNum.Size = new System.Drawing.Size(100, 24);
			this.comboBox_SdDokuteiNum.TabIndex = 13;
			this.comboBox_SdDokuteiNum.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
			this.comboBox_SdDokuteiNum.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
			this.comboBox_SdDokuteiNum.SelectedIndexChanged += new System.EventHandler(this.comboBox_SdDokuteiNum_SelectedIndexChanged);
			// 
			// label_DokuteiNum
			// 
			this.label_DokuteiNum.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.label_DokuteiNum.Location = new System.Drawing.Point(10, 122);
			this.label_DokuteiNum.Name = "label_DokuteiNum";
			this.label_DokuteiNum.Size = new System.Drawing.Size(104, 20);
			this.label_DokuteiNum.Text = "読定数：";
			// 
			// comboBox_VTsuikaiNum
			// 
			this.comboBox_VTsuikaiNum.CoordID = 0;
			this.comboBox_VTsuikaiNum.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_VTsuikaiNum.Items.Add("0.5対回");
			this.comboBox_VTsuikaiNum.Items.Add("1対回");
			this.comboBox_VTsuikaiNum.Location = new System.Drawing.Point(134, 94);
			this.comboBox_VTsuikaiNum.Name = "comboBox_VTsuikaiNum";
			this.comboBox_VTsuikaiNum.Size = new System.Drawing.Size(100, 24);
			this.comboBox_VTsuikaiNum.TabIndex = 12;
			this.comboBox_VTsuikaiNum.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
			this.comboBox_VTsuikaiNum.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
			this.comboBox_VTsuikaiNum.SelectedIndexChanged += new System.EventHandler(this.comboBox_VTsuikaiNum_SelectedIndexChanged);
			// 
			// label_VTsuikaiNum
			// 
			this.label_VTsuikaiNum.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.label_VTsuikaiNum.Location = new System.Drawing.Point(10, 96);
			this.label_VTsuikaiNum.Name = "label_VTsuikaiNum";
			this.label_VTsuikaiNum.Size = new System.Drawing.Size(136, 20);
			this.label_VTsuikaiNum.Text = "鉛直角対回数：";
			// 
			// comboBox_HTsuikaiNum
			// 
			this.comboBox_HTsuikaiNum.CoordID = 0;
			this.comboBox_HTsuikaiNum.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_HTsuikaiNum.Items.Add("0.5対回");
			this.comboBox_HTsuikaiNum.Items.Add("1対回");
			this.comboBox_HTsuikaiNum.Items.Add("2対回");
			this.comboBox_HTsuikaiNum.Items.Add("3対回");
			this.comboBox_HTsuikaiNum.Location = new System.Drawing.Point(134, 68);
			this.comboBox_HTsuikaiNum.Name = "comboBox_HTsuikaiNum";
			this.comboBox_HTsuikaiNum.Size = new System.Drawing.Size(100, 24);
			this.comboBox_HTsuikaiNum.TabIndex = 11;
			this.comboBox_HTsuikaiNum.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
			this.comboBox_HTsuikaiNum.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
			this.comboBox_HTsuikaiNum.SelectedIndexChanged += new System.EventHandler(this.comboBox_HTsuikaiNum_SelectedIndexChanged);
			// 
			// label_HTsuikaiNum
			// 
			this.label_HTsuikaiNum.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.label_HTsuikaiNum.Location = new System.Drawing.Point(10, 70);
			this.label_HTsuikaiNum.Name = "label_HTsuikaiNum";
			this.label_HTsuikaiNum.Size = new System.Drawing.Size(138, 20);
			this.label_HTsuikaiNum.Text = "水平角対回数：";
			// 
			// comboBox_Kubun
			// 
			this.comboBox_Kubun.CoordID = 0;
			this.comboBox_Kubun.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Kubun.Items.Add("4級");
			this.comboBox_Kubun.Items.Add("ユーザ設定1");
			this.comboBox_Kubun.Items.Add("ユーザ設定2");
			this.comboBox_Kubun.Location = new System.Drawing.Point(134, 42);
			this.comboBox_Kubun.Name = "comboBox_Kubun";
			this.comboBox_Kubun.Size = new System.Drawing.Size(100, 24);
			this.comboBox_Kubun.TabIndex = 10;
			this.comboBox_Kubun.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
			this.comboBox_Kubun.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
			this.comboBox_Kubun.SelectedIndexChanged += new System.EventHandler(this.comboBox_Kubun_SelectedIndexChanged);
			// 
			// label_Kubun
			// 
			this.label_Kubun.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.label_Kubun.Location = new System.Drawing.Point(10, 44);
			this.label_Kubun.Name = "label_Kubun";
			this.label_Kubun.Size = new System.Drawing.Size(118, 20);
			this.label_Kubun.Text = "区分：";
			// 
			// radioButton_Housya
			// 
			this.radioButton_Housya.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.radioButton_Housya.Location = new System.Drawing.Point(182, 10);
			this.radioButton_Housya.Name = "radioButton_Housya";
			this.radioButton_Housya.Size = new System.Drawing.Size(58, 20);
			this.radioButton_Housya.TabIndex = 2;
			this.radioButton_Housya.TabStop = false;
			this.radioButton_Housya.Text = "放射";
			this.radioButton_Housya.CheckedChanged += new System.EventHandler(this.radioButton_Housya_CheckedChanged);
			// 
			// radioButton_Kyokai
			// 
			this.radioButton_Kyokai.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.radioButton_Kyokai.Location = new System.Drawing.Point(128, 10);
			this.radioButton_Kyokai.Name = "radioButton_Kyokai";
			this.radioButton_Kyokai.Size = new System.Drawing.Size(58, 20);
			this.radioButton_Kyokai.TabIndex = 1;
			this.radioButton_Kyokai.TabStop = false;
			this.radioButton_Kyokai.Text = "境界";
			this.radioButton_Kyokai.CheckedChanged += new System.EventHandler(this.radioButton_Kyokai_CheckedChanged);
			// 
			// radioButton_Takaku
			// 
			this.radioButton_Takaku.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.radioButton_Takaku.Location = new System.Drawing.Point(74, 10);
			this.radioButton_Takaku.Name = "radioButton_Takaku";
			this.radioButton_Takaku.Size = new System.Drawing.Size(58, 20);
			this.radioButton_Takaku.TabIndex = 0;
			this.radioButton_Takaku.TabStop = false;
			this.radioButton_Takaku.Text = "多角";
			this.radioButton_Takaku.CheckedChanged += new System.EventHandler(this.radioButton_Takaku_CheckedChanged);
			// 
			// label_KanKubun
			// 
			this.label_KanKubun.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.label_KanKubun.Location = new System.Drawing.Point(5, 10);
			this.label_KanKubun.Name = "label_KanKubun";
			this.label_KanKubun.Size = new System.Drawing.Size(81, 20);
			this.label_KanKubun.Text = "観測区分：";
			// 
			// tabPage_Range
			// 
			this.tabPage_Range.Controls.Add(this.checkBox_JosuusaOver60);
			this.tabPage_Range.Controls.Add(this.label_SetKanKakusaCheck);
			this.tabPage_Range.Controls.Add(this.textBox_SetKanKakusa);
			this.tabPage_Range.Controls.Add(this.label_SetKanKakusa);
			this.tabPage_Range.Controls.Add(this.label_SetNaiKakusaCheck);
			this.tabPage_Range.Controls.Add(this.textBox_SetNaiKakusa);
			this.tabPage_Range.Controls.Add(this.label_SetNaiKakusa);
			this.tabPage_Range.Controls.Add(this.label_HKakusaCheck);
			this.tabPage_Range.Controls.Add(this.textBox_HKakusa);
			this.tabPage_Range.Controls.Add(this.label_HKakusa);
			this.tabPage_Range.Controls.Add(this.label_JosuusaCheck);
			this.tabPage_Range.Controls.Add(this.textBox_Josuusa);
			this.tabPage_Range.Controls.Add(this.label_Josuusa);
			this.tabPage_Range.Controls.Add(this.label_KansokusaCheck);
			this.tabPage_Range.Controls.Add(this.textBox_Kansokusa);
			this.tabPage_Range.Controls.Add(this.label_Kansokusa);
			this.tabPage_Range.Controls.Add(this.label_BaikakuCheck);
			this.tabPage_Range.Controls.Add(this.textBox_Baikakusa);
			this.tabPage_Range.Controls.Add(this.label_Baikaku);
			this.tabPage_Range.Location = new System.Drawing.Point(0, 0);
			this.tabPage_Range.Name = "tabPage_Range";
			this.tabPage_Range.Size = new System.Drawing.Size(296, 186);
			this.tabPage_Range.Text = "許容範囲";
			// 
			// checkBox_JosuusaOver60
			// 
			this.checkBox_JosuusaOver60.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.checkBox_JosuusaOver60.Location = new System.Drawing.Point(13, 150);
			this.checkBox_JosuusaOver60.Name = "checkBox_JosuusaOver60";
			this.checkBox_JosuusaOver60.Size = new System.Drawing.Size(221, 20);
			this.checkBox_JosuusaOver60.TabIndex = 77;
			this.checkBox_JosuusaOver60.TabStop = false;
			this.checkBox_JosuusaOver60.Text = "高度定数が60\"で警告を出す";
			// 
			// label_SetKanKakusaCheck
			// 
			this.label_SetKanKakusaCheck.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.label_SetKanKakusaCheck.Location = new System.Drawing.Point(224, 130);
			this.label_SetKanKakusaCheck.Name = "label_SetKanKakusaCheck";
			this.label_SetKanKakusaCheck.Size = new System.Drawing.Size(20, 20);
			this.label_SetKanKakusaCheck.Text = "*";
			// 
			// textBox_SetKanKakusa
			// 
			this.textBox_SetKanKakusa.Data = 0;
			this.textBox_SetKanKakusa.Location = new System.Drawing.Point(134, 123);
			this.textBox_SetKanKakusa.Max = 999;
			this.textBox_SetKanKakusa.Min = 0;
			this.textBox_SetKanKakusa.Name = "textBox_SetKanKakusa";
			this.textBox_SetKanKakusa.Null = true;
			this.textBox_SetKanKakusa.Size = new System.Drawing.Size(90, 24);
			this.textBox_SetKanKakusa.TabIndex = 25;
			this.textBox_SetKanKakusa.Text = "";
			this.textBox_SetKanKakusa.UnitString = "mm";
			// 
			// label_SetKanKakusa
			// 
			this.label_SetKanKakusa.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.label_SetKanKakusa.Location = new System.Drawing.Point(10, 125);
			this.label_SetKanKakusa.Name = "label_SetKanKakusa";
			this.label_SetKanKakusa.Size = new System.Drawing.Size(120, 20);
			this.label_SetKanKakusa.Text = "セット間較差：";
			// 
			// label_SetNaiKakusaCheck
			// 
			this.label_SetNaiKakusaCheck.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.label_SetNaiKakusaCheck.Location = new System.Drawing.Point(224, 105);
			this.label_SetNaiKakusaCheck.Name = "label_SetNaiKakusaCheck";
			this.label_SetNaiKakusaCheck.Size = new System.Drawing.Size(20, 20);
			this.label_SetNaiKakusaCheck.Text = "*";
			// 
			// textBox_SetNaiKakusa
			// 
			this.textBox_SetNaiKakusa.Data = 0;
			this.textBox_SetNaiKakusa.Location = new System.Drawing.Point(134, 99);
			this.textBox_SetNaiKakusa.Max = 999;
			this.textBox_SetNaiKakusa.Min = 0;
			this.textBox_SetNaiKakusa.Name = "textBox_SetNaiKakusa";
			this.textBox_SetNaiKakusa.Null = true;
			this.textBox_SetNaiKakusa.Size = new System.Drawing.Size(90, 24);
			this.textBox_SetNaiKakusa.TabIndex = 24;
			this.textBox_SetNaiKakusa.Text = "";
			this.textBox_SetNaiKakusa.UnitString = "mm";
			// 
			// label_SetNaiKakusa
			// 
			this.label_SetNaiKakusa.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.label_SetNaiKakusa.Location = new System.Drawing.Point(10, 101);
			this.label_SetNaiKakusa.Name = "label_SetNaiKakusa";
			this.label_SetNaiKakusa.Size = new System.Drawing.Size(120, 20);
			this.label_SetNaiKakusa.Text = "セット内較差：";
			// 
			// label_HKakusaCheck
			// 
			this.label_HKakusaCheck.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.label_HKakusaCheck.Location = new System.Drawing.Point(224, 80);
			this.label_HKakusaCheck.Name = "label_HKakusaCheck";
			this.label_HKakusaCheck.Size = new System.Drawing.Size(20, 20);
			this.label_HKakusaCheck.Text = "*";
			// 
			// textBox_HKakusa
			// 
			this.textBox_HKakusa.Data = 0;
			this.textBox_HKakusa.Location = new System.Drawing.Point(134, 75);
			this.textBox_HKakusa.Max = 999;
			this.textBox_HKakusa.Min = 0;
			this.textBox_HKakusa.Name = "textBox_HKakusa";
			this.textBox_HKakusa.Null = true;
			this.textBox_HKakusa.Size = new System.Drawing.Size(90, 24);
			this.textBox_HKakusa.TabIndex = 23;
			this.textBox_HKakusa.Text = "";
			this.textBox_HKakusa.UnitString = "\"";
			// 
			// label_HKakusa
			// 
			this.label_HKakusa.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.label_HKakusa.Location = new System.Drawing.Point(10, 77);
			this.label_HKakusa.Name = "label_HKakusa";
			this.label_HKakusa.Size = new System.Drawing.Size(120, 20);
			this.label_HKakusa.Text = "水平角較差：";
			// 
			// label_JosuusaCheck
			// 
			this.label_JosuusaCheck.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.label_JosuusaCheck.Location = new System.Drawing.Point(224, 55);
			this.label_JosuusaCheck.Name = "label_JosuusaCheck";
			this.label_JosuusaCheck.Size = new System.Drawing.Size(20, 20);
			this.label_JosuusaCheck.Text = "*";
			// 
			// textBox_Josuusa
			// 
			this.textBox_Josuusa.Data = 0;
			this.textBox_Josuusa.Location = new System.Drawing.Point(134, 51);
			this.textBox_Josuusa.Max = 999;
			this.textBox_Josuusa.Min = 0;
			this.textBox_Josuusa.Name = "textBox_Josuusa";
			this.textBox_Josuusa.Null = true;
			this.textBox_Josuusa.Size = new System.Drawing.Size(90, 24);
			this.textBox_Josuusa.TabIndex = 22;
			this.textBox_Josuusa.Text = "";
			this.textBox_Josuusa.UnitString = "\"";
			// 
			// label_Josuusa
			// 
			this.label_Josuusa.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.label_Josuusa.Location = new System.Drawing.Point(10, 53);
			this.label_Josuusa.Name = "label_Josuusa";
			this.label_Josuusa.Size = new System.Drawing.Size(120, 20);
			this.label_Josuusa.Text = "高度定数差：";
			// 
			// label_KansokusaCheck
			// 
			this.label_KansokusaCheck.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.label_KansokusaCheck.Location = new System.Drawing.Point(224, 31);
			this.label_KansokusaCheck.Name = "label_KansokusaCheck";
			this.label_KansokusaCheck.Size = new System.Drawing.Size(20, 20);
			this.label_KansokusaCheck.Text = "*";
			// 
			// textBox_Kansokusa
			// 
			this.textBox_Kansokusa.Data = 0;
			this.textBox_Kansokusa.Location = new System.Drawing.Point(134, 27);
			this.textBox_Kansokusa.Max = 999;
			this.textBox_Kansokusa.Min = 0;
			this.textBox_Kansokusa.Name = "textBox_Kansokusa";
			this.textBox_Kansokusa.Null = true;
			this.textBox_Kansokusa.Size = new System.Drawing.Size(90, 24);
			this.textBox_Kansokusa.TabIndex = 21;
			this.textBox_Kansokusa.Text = "";
			this.textBox_Kansokusa.UnitString = "\"";
			// 
			// label_Kansokusa
			// 
			this.label_Kansokusa.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.label_Kansokusa.Location = new System.Drawing.Point(10, 29);
			this.label_Kansokusa.Name = "label_Kansokusa";
			this.label_Kansokusa.Size = new System.Drawing.Size(120, 20);
			this.label_Kansokusa.Text = "観測差：";
			// 
			// label_BaikakuCheck
			// 
			this.label_BaikakuCheck.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.label_BaikakuCheck.Location = new System.Drawing.Point(224, 5);
			this.label_BaikakuCheck.Name = "label_BaikakuCheck";
			this.label_BaikakuCheck.Size = new System.Drawing.Size(20, 20);
			this.label_BaikakuCheck.Text = "*";
			// 
			// textBox_Baikakusa
			// 
			this.textBox_Baikakusa.Data = 0;
			this.textBox_Baikakusa.Location = new System.Drawing.Point(134, 3);
			this.textBox_Baikakusa.Max = 999;
			this.textBox_Baikakusa.Min = 0;
			this.textBox_Baikakusa.Name = "textBox_Baikakusa";
			this.textBox_Baikakusa.Null = true;
			this.textBox_Baikakusa.Size = new System.Drawing.Size(90, 24);
			this.textBox_Baikakusa.TabIndex = 20;
			this.textBox_Baikakusa.Text = "";
			this.textBox_Baikakusa.UnitString = "\"";
			// 
			// label_Baikaku
			// 
			this.label_Baikaku.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.label_Baikaku.Location = new System.Drawing.Point(10, 5);
			this.label_Baikaku.Name = "label_Baikaku";
			this.label_Baikaku.Size = new System.Drawing.Size(120, 20);
			this.label_Baikaku.Text = "倍角差：";
			// 
			// tabPage_Auto
			// 
			this.tabPage_Auto.Controls.Add(label7);
			this.tabPage_Auto.Controls.Add(label6);
			this.tabPage_Auto.Controls.Add(label4);
			this.tabPage_Auto.Controls.Add(this.comboBoxAngle_2HAfor2H);
			this.tabPage_Auto.Controls.Add(this.comboBoxAngle_3HA);
			this.tabPage_Auto.Controls.Add(this.comboBoxAngle_2HA);
			this.tabPage_Auto.Controls.Add(label2);
			this.tabPage_Auto.Controls.Add(this.label1);
			this.tabPage_Auto.Controls.Add(this.label5);
			this.tabPage_Auto.Controls.Add(label3);
			this.tabPage_Auto.Location = new System.Drawing.Point(0, 0);
			this.tabPage_Auto.Name = "tabPage_Auto";
			this.tabPage_Auto.Size = new System.Drawing.Size(288, 183);
			this.tabPage_Auto.Text = "自動";
			// 
			// comboBoxAngle_2HAfor2H
			// 
			this.comboBoxAngle_2HAfor2H.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBoxAngle_2HAfor2H.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBoxAngle_2HAfor2H.Location = new System.Drawing.Point(119, 76);
			this.comboBoxAngle_2HAfor2H.Max = 359.5959;
			this.comboBoxAngle_2HAfor2H.Name = "comboBoxAngle_2HAfor2H";
			this.comboBoxAngle_2HAfor2H.Size = new System.Drawing.Size(115, 24);
			this.comboBoxAngle_2HAfor2H.TabIndex = 28;
			// 
			// comboBoxAngle_3HA
			// 
			this.comboBoxAngle_3HA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBoxAngle_3HA.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBoxAngle_3HA.JobDepend = true;
			this.comboBoxAngle_3HA.Location = new System.Drawing.Point(119, 155);
			this.comboBoxAngle_3HA.Max = 359.5959;
			this.comboBoxAngle_3HA.Name = "comboBoxAngle_3HA";
			this.comboBoxAngle_3HA.Size = new System.Drawing.Size(115, 24);
			this.comboBoxAngle_3HA.TabIndex = 23;
			// 
			// comboBoxAngle_2HA
			// 
			this.comboBoxAngle_2HA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBoxAngle_2HA.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBoxAngle_2HA.Location = new System.Drawing.Point(119, 132);
			this.comboBoxAngle_2HA.Max = 359.5959;
			this.comboBoxAngle_2HA.Name = "comboBoxAngle_2HA";
			this.comboBoxAngle_2HA.Size = new System.Drawing.Size(115, 24);
			this.comboBoxAngle_2HA.TabIndex = 22;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(7, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(286, 20);
			this.label1.Text = "全自動観測時の対回開始後視点水平角";
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.label5.Location = new System.Drawing.Point(7, 113);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(100, 20);
			this.label5.Text = "３対回設定：";
			// 
			// TsuikaiSettingForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(318, 251);
			this.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.HelpContents = "sett_apli_tsuikai";
			this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
			this.MenuItemEndString = "対回観測設定の終了";
			this.MenuItemEndVisible = true;
			this.Name = "TsuikaiSettingForm";
			this.PanelBottom = false;
			this.PanelButton = false;
			this.Text = "対回観測設定";
			this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
			this.ButtonOKClick += new System.EventHandler(this.button_OK_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.tabPage_Kubun.ResumeLayout(false);
			this.tabPage_Range.ResumeLayout(false);
			this.tabPage_Auto.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// tabPage_Auto and its angle combos are created here but taken out of the tab control by
		/// the constructor.
		/// </summary>
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPage_Kubun;
		private System.Windows.Forms.TabPage tabPage_Range;
		private System.Windows.Forms.Label label_KanKubun;
		private System.Windows.Forms.RadioButton radioButton_Takaku;
		private System.Windows.Forms.RadioButton radioButton_Kyokai;
		private System.Windows.Forms.RadioButton radioButton_Housya;
		private System.Windows.Forms.Label label_Kubun;
		/// <summary>
		/// The designer's three entries are cleared at construction by SetKubunComboBoxItems, which
		/// builds the list from the instrument grade.
		/// </summary>
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_Kubun;
		private System.Windows.Forms.Label label_HTsuikaiNum;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_HTsuikaiNum;
		private System.Windows.Forms.Label label_VTsuikaiNum;
		/// <summary>
		/// While the horizontal count is 0.5 rounds, SetVTsuikaiSetNumComboItems removes this
		/// combo's second item and restores it otherwise. comboBox_SdSetNum is handled the same
		/// way.
		/// </summary>
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_VTsuikaiNum;
		private System.Windows.Forms.Label label_DokuteiNum;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_SdDokuteiNum;
		private System.Windows.Forms.Label label_SetNum;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_SdSetNum;
		private System.Windows.Forms.Label label_Baikaku;
		/// <summary>
		/// The six TextBoxInt limits are set in the designer to 0 to 999 with Null allowed. The
		/// code checks Text for emptiness before reading Data.
		/// </summary>
		private ObveDex.Mobile.UIParts.TextBoxInt textBox_Baikakusa;
		private System.Windows.Forms.Label label_BaikakuCheck;
		private System.Windows.Forms.Label label_Kansokusa;
		private System.Windows.Forms.Label label_KansokusaCheck;
		private ObveDex.Mobile.UIParts.TextBoxInt textBox_Kansokusa;
		private System.Windows.Forms.Label label_Josuusa;
		private System.Windows.Forms.Label label_JosuusaCheck;
		private ObveDex.Mobile.UIParts.TextBoxInt textBox_Josuusa;
		private System.Windows.Forms.Label label_HKakusa;
		private System.Windows.Forms.Label label_HKakusaCheck;
		private ObveDex.Mobile.UIParts.TextBoxInt textBox_HKakusa;
		private System.Windows.Forms.Label label_SetNaiKakusa;
		private System.Windows.Forms.Label label_SetNaiKakusaCheck;
		private ObveDex.Mobile.UIParts.TextBoxInt textBox_SetNaiKakusa;
		private System.Windows.Forms.Label label_SetKanKakusa;
		private System.Windows.Forms.Label label_SetKanKakusaCheck;
		private ObveDex.Mobile.UIParts.TextBoxInt textBox_SetKanKakusa;
		/// <summary>
		/// SetLimitCtrl unchecks and disables this checkbox whenever the horizontal or vertical
		/// count is 0.5 rounds.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBox_JosuusaOver60;
		private System.Windows.Forms.TabPage tabPage_Auto;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label5;
		private ObveDex.Mobile.UIParts.ComboBoxAngle comboBoxAngle_3HA;
		private ObveDex.Mobile.UIParts.ComboBoxAngle comboBoxAngle_2HA;
		private ObveDex.Mobile.UIParts.ComboBoxAngle comboBoxAngle_2HAfor2H;
		/// <summary>
		/// InitParam reads the instrument's JPGrade through this control, so it must be created
		/// before InitParam runs.
		/// </summary>
		private ObveDex.Mobile.Communications.TSControl tsControl;

		#endregion

	}
}
