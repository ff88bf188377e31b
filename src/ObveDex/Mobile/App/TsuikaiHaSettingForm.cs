/*
 * Drives one page of a multi-page round-measurement sequence, where the user sets the initial
 * horizontal angle before measuring. On page load, the round number and measure mode pick a label
 * message and a storage path, and the angle combo box is filled from that path with a base angle.
 * Pressing Next saves the combo value, records the initial angle and start face in the shared
 * survey data, and switches to the measure page; if the switch fails, the controls are re-enabled.
 * Pressing Prev rolls back the round number or restores IDs, then closes the page. A
 * focus-completion callback is marshalled to the UI thread, where it signals a wait event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 対回観測の水平角設定画面です。
	/// </summary>
	internal sealed class TsuikaiHaSettingForm : BaseFormNextPrevPicture
	{
        /// <summary>
        /// State shared with the other pages of the sequence: the round number, the measure mode,
        /// the survey data and the page container are all read and changed through this object.
        /// </summary>
        private TsuikaiData m_Data;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label_Third;
		private System.Windows.Forms.Label label_Second;
		private System.Windows.Forms.Label label_First;
		private System.Windows.Forms.Label label_HolizontalAngle;
		private ObveDex.Mobile.Communications.TSControl tsControl;
		private ObveDex.Mobile.UIParts.ComboBoxAngle comboBox_HolizontalAngle;
		private System.Threading.AutoResetEvent m_FocusAutoAdjustmentCompletedEvent;
        /// <summary>
        /// Its parameters are loaded once, in the constructor.
        /// </summary>
        private AnglePrmIO m_AnglePrmIO = new AnglePrmIO();

        /// <summary>
        /// Used only to marshal the focus-completion callback onto the UI thread through
        /// BeginInvoke.
        /// </summary>
        delegate void funcDelegete();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public TsuikaiHaSettingForm(
			TsuikaiData	data
			)
		{
			// Exceptions are shown rather than rethrown, so if InitializeComponent throws, m_Data
			// stays null.
			try
			{
				//
				// Windows フォーム デザイナ サポートに必要です。
				//
				InitializeComponent();
				m_Data = data;
				m_AnglePrmIO.Read();               
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 前ページへ戻る
		/// </summary>
		private void Event_ButtonPrev_Click(object sender, System.EventArgs e)
		{
			try
			{
                // In MultiPointCircum mode the round number is left as is, and the survey data
                // restores IDs for the current round instead. In other modes the number drops by
                // one only when it is above 1, so round 1 stays at 1.
                if (m_Data.MsrMode == MeasureMode.MultiPointCircum)
                {
                    m_Data.SvyData.RestoreID(m_Data.TsuikaiPrm.KanKubun,
                        m_Data.CurrentTsuikaiNum);
                }
                else if (m_Data.CurrentTsuikaiNum > 1)
                {
                    m_Data.CurrentTsuikaiNum--;
                }

                Close();
            }
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 次ページへ進む
		/// </summary>
		private void Event_ButtonNext_Click(object sender, System.EventArgs e)
		{
			try
			{
				//データ確認
				WriteStack();

				// Controls are disabled before the page switch so the angle can't be edited or
				// Next pressed again during it. They are enabled again when the switch fails or
				// when the page is activated again.
				m_Data.SetHAngle = true;

				// 水平角の初期値を設定
				m_Data.SvyData.InitHAngle = comboBox_HolizontalAngle.Data;
                comboBox_HolizontalAngle.Enabled = false;
                ButtonOK.Enabled = false;
				m_Data.SvyData.StartFace = FaceDirectionType.Face2;

				// 観測実行状態へ移行
				TsuikaiMeasureForm dispForm = 
					(TsuikaiMeasureForm)m_Data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Measure);
				// The measure page is reset before it is shown, so values from an earlier round
				// don't carry over.
				dispForm.PointFnd = false;
				dispForm.Clear();
                if (MoveToThePage(dispForm))
                {
                    // After a successful switch, only a TwoPointCircum measurement on round 2
                    // makes the add-point button visible on the result page.
                    if (m_Data.MsrMode == MeasureMode.TwoPointCircum &&
                        m_Data.CurrentTsuikaiNum == 2)
                    {
                        TsuikaiResultForm resultForm =
                            (TsuikaiResultForm)m_Data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Result);
                        resultForm.PointAddButtonVisible();
                    }
                }
                else
                {
                    comboBox_HolizontalAngle.Enabled = true;
                    ButtonOK.Enabled = true;
                }
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// [＋]ボタンが押されました
		/// </summary>
		private void Event_button_Face2Plus_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The plus button passes +AngleRound to DrawFace2, and the minus handler passes
				// the same value negated.
				int angle = (int)ConstantData.AngleRound;
				DrawFace2(angle);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// [－]ボタンが押されました
		/// </summary>
		private void Event_button_Face2Minus_Click(object sender, System.EventArgs e)
		{
			try
			{
				int angle = (int)ConstantData.AngleRound;
				DrawFace2(-1 * angle);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// ページを表示中です
		/// </summary>
		protected override void OnPageLoad()
		{
			base.OnPageLoad();
			
			// 表示中の対回数
			label_First.Text = m_Data.CurrentTsuikaiNum.ToString();
			// The label shows the round number followed by a mode-specific message. For example,
			// round 2 in a normal mode gives "2" plus MsgHolizontalAngle, while ReMsrTsuikai uses
			// the re-measure message instead.
			if (m_Data.MsrMode != MeasureMode.ReMsrTsuikai)
			{
				label_First.Text += Resources.MsgHolizontalAngle;
			}
			else
			{
				label_First.Text += Resources.ReMsgHolizontalAngle;
			}

			// 値の引き継ぎ
			ReadStack();
		}

		/// <summary>
		/// ページをアクティブ
		/// </summary>
		protected override void OnActivated()
		{
			base.OnActivated();

            // Undoes the disabling done by Next when the user comes back to this page.
            comboBox_HolizontalAngle.Enabled = true;
            ButtonOK.Enabled = true;
		}

		/// <summary>
		/// メニュー項目(この観測を終る)
		/// </summary>
		protected override void OnMenuItemEndClick(object sender, System.EventArgs e)
		{
			try
			{
				//End Module
				m_Data.TsuikaiPageForm.AskEndModule(true, false);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 設定値を取得する
		/// </summary>
		private void ReadStack()
		{
			// Angle形式で渡す
			Angle def = (Angle)Angle.DegreeToRadian(m_Data.GetBaseAngle());

            // スタック名を作る
            string stackName = GetStackpath();

			// The base angle, held in degrees, is converted to radians and passed with the path,
			// so each round reads its own stored value.
			comboBox_HolizontalAngle.ReadStack(stackName, def);
		}

		/// <summary>
		/// フルパス生成
		/// </summary>
		private string GetStackpath()
		{
            string path = "Tsuikai\\";
            string bname = string.Empty;
            // Round 1 maps to "Tsuikai\HAngle1" and round 3 to "Tsuikai\HAngle3". Round 2 maps to
            // HAngle2 when HTsuikaiNum is 2, and to HAngle32 otherwise. Any other round number
            // leaves bname empty, which gives just "Tsuikai\".
            switch (m_Data.CurrentTsuikaiNum)
            {
                case 1:
                    bname = "HAngle1";
                    break;
                case 2:
                    if (m_Data.TsuikaiPrm.HTsuikaiNum == 2)
                    {
                        // 通常対回
                        bname = "HAngle2";
                    }
                    else
                    {
                        // 32対回
                        bname = "HAngle32";
                    }
                    break;
                case 3:
                    bname = "HAngle3";
                    break;
            }

			return path + bname;
		}

		/// <summary>
		/// 値の保存
		/// </summary>
		private void WriteStack()
		{
			// Saves the combo box value, so a later ReadStack for the same path can bring it back.
			comboBox_HolizontalAngle.WriteStack();
		}

		/// <summary>
		/// 画面表示
		/// </summary>
		private void DrawFace2(int adj)
		{
		}

		/// <summary>
		/// 後始末
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container, and the components registered in it, are disposed only on an explicit
			// Dispose and never from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.label_First = new System.Windows.Forms.Label();
            this.label_Second = new System.Windows.Forms.Label();
            this.label_Third = new System.Windows.Forms.Label();
            this.label_HolizontalAngle = new System.Windows.Forms.Label();
            this.tsControl = new ObveDex.Mobile.Communications.TSControl(this.components);
            this.comboBox_HolizontalAngle = new ObveDex.Mobile.UIParts.ComboBoxAngle(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox_Mes
            // 
            this.pictureBox_Mes.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            // 
            // textBox_Mes
            // 
            this.textBox_Mes.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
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
            this.panel_Top.Controls.Add(this.comboBox_HolizontalAngle);
            this.panel_Top.Controls.Add(this.label_Third);
            this.panel_Top.Controls.Add(this.label_HolizontalAngle);
            this.panel_Top.Controls.Add(this.label_Second);
            this.panel_Top.Controls.Add(this.label_First);
            this.panel_Top.Size = new System.Drawing.Size(318, 134);
            // 
            // label_First
            // 
            this.label_First.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label_First.Location = new System.Drawing.Point(5, 5);
            this.label_First.Name = "label_First";
            this.label_First.Size = new System.Drawing.Size(220, 20);
            this.label_First.Text = "1対回目の観測を開始します。";
            // 
            // label_Second
            // 
            this.label_Second.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label_Second.Location = new System.Drawing.Point(10, 28);
            this.label_Second.Name = "label_Second";
            this.label_Second.Size = new System.Drawing.Size(220, 20);
            this.label_Second.Text = "水平角を設定してください。";
            // 
            // label_Third
            // 
            this.label_Third.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label_Third.Location = new System.Drawing.Point(10, 51);
            this.label_Third.Name = "label_Third";
            this.label_Third.Size = new System.Drawing.Size(300, 31);
            this.label_Third.Text = "後視点視準後「次へ」を押して下さい。";
            // 
            // label_HolizontalAngle
            // 
            this.label_HolizontalAngle.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label_HolizontalAngle.Location = new System.Drawing.Point(30, 87);
            this.label_HolizontalAngle.Name = "label_HolizontalAngle";
            this.label_HolizontalAngle.Size = new System.Drawing.Size(66, 20);
            this.label_HolizontalAngle.Text = "水平角：";
            // 
            // tsControl
            // 
            this.tsControl.AngleUpdateEnabled = true;
            this.tsControl.SynchronizationObject = this;
            this.tsControl.AngleChanged += new System.EventHandler(this.OnAngleChanged);
            // 
            // comboBox_HolizontalAngle
            // 
            this.comboBox_HolizontalAngle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_HolizontalAngle.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_HolizontalAngle.JobDepend = true;
            this.comboBox_HolizontalAngle.Location = new System.Drawing.Point(100, 85);
            this.comboBox_HolizontalAngle.Name = "comboBox_HolizontalAngle";
            this.comboBox_HolizontalAngle.Size = new System.Drawing.Size(120, 24);
            this.comboBox_HolizontalAngle.TabIndex = 0;
            // 
            // TsuikaiHaSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Prev;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Next;
            this.ClientSize = new System.Drawing.Size(318, 215);
            this.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.HelpContents = "surv_tsuikai_haset";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
            this.MenuItemEndString = "この観測の終了";
            this.MenuItemEndVisible = true;
            this.Name = "TsuikaiHaSettingForm";
            this.PanelBottom = false;
            this.PanelButton = false;
            this.Text = "対回観測";
            this.Face2ButtonMSRClick += new System.EventHandler(this.button_Face2Munus_Click);
            this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
            this.Face2ButtonF1Click += new System.EventHandler(this.button_Face2Plus_Click);
            this.ButtonOKClick += new System.EventHandler(this.button_Next_Click);
            this.Face2ButtonOKClick += new System.EventHandler(this.button_Next_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The designer wires the base-form button events to thin wrappers like this one, which
		/// forward to the Event_ handlers holding the logic and the exception handling.
		/// </summary>
		private void button_Prev_Click(object sender, System.EventArgs e)
		{
			Event_ButtonPrev_Click(sender, e);
		}

		private void button_Next_Click(object sender, System.EventArgs e)
		{
			Event_ButtonNext_Click(sender, e);
		}

		private void OnAngleChanged(object sender, EventArgs e)
		{
		}

		private void button_Face2Plus_Click(object sender, System.EventArgs e)
		{
			Event_button_Face2Plus_Click(sender, e);
		}

		private void button_Face2Munus_Click(object sender, System.EventArgs e)
		{
			Event_button_Face2Minus_Click(sender, e);
		}



        private void tsControl_FocusAutoAdjustmentCompleted(object sender, EventArgs e)
        {
            try
            {
                // BeginInvoke queues the signal on the UI thread and returns without waiting for
                // it to run.
                if (this.InvokeRequired)
                {
                    funcDelegete func = new funcDelegete(FocusAutoAdjustmentCompleted);
                    this.BeginInvoke(func);
                }
                else
                {
                    FocusAutoAdjustmentCompleted();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void FocusAutoAdjustmentCompleted()
        {
            // The null check means no signal is sent while no wait event exists.
            if (this.m_FocusAutoAdjustmentCompletedEvent != null)
            {
                this.m_FocusAutoAdjustmentCompletedEvent.Set();
            }
        }
        /// <summary>
        /// Passed by ref so a null field can be replaced with a new event in the unsignalled state.
        /// An existing event is reset to unsignalled instead.
        /// </summary>
        private static void ResetFocusAutoAdjustmentCompletedEvent(ref System.Threading.AutoResetEvent autResetEvent)
        {
            if (autResetEvent == null)
            {
                autResetEvent = new System.Threading.AutoResetEvent(false);
            }
            else
            {
                autResetEvent.Reset();
            }
        }
    }
}
