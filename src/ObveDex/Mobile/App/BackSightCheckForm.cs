/*
 * Shows a backsight check screen: it compares the surveying instrument's live horizontal angle
 * with the stored backsight angle and displays the wrapped difference between them. Each
 * AngleChanged event from tsControl stores the angle in m_TSRawData and refreshes the three data
 * labels through CreateViewString. Complete asks for confirmation, saves the current difference,
 * writes the backsight angle to the instrument in SetStationData, logs the check, stops angle
 * updates and closes. Prev stops updates and closes the setup modules, while OnActivated restarts
 * updates and forces one refresh. The fields m_Data, m_DiffAngle and m_TSRawData carry state
 * between these handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 定向角成果確認画面クラス
	/// </summary>
	internal sealed class BackSightCheckForm : BaseFormNextPrevPicture
	{
		#region ************************** コントロール ***************************
		
		// 画面に配置しているコントロール'BackSightSetup'
		private System.Windows.Forms.Panel panel_Back;
		/// <summary>
		/// Data labels 1 to 3 show the current angle, the backsight angle and their difference, in
		/// that order, as set in CreateViewString.
		/// </summary>
		private System.Windows.Forms.Label label_Data3;
		private System.Windows.Forms.Label label_Data2;
		private System.Windows.Forms.Label label_Data1;
		private System.Windows.Forms.Label label_Title3;
		private System.Windows.Forms.Label label_Title2;
		private System.Windows.Forms.Label label_Title1;
		// 画面に配置しているコントロール'Mes'
		private System.Windows.Forms.Label label_Message;
		// 測量機
		private TSControl tsControl;
		// コンポーネントの必須のデザイナ変数です。
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(BackSightCheckForm));
			this.panel_Back = new System.Windows.Forms.Panel();
			this.label_Data3 = new System.Windows.Forms.Label();
			this.label_Data2 = new System.Windows.Forms.Label();
			this.label_Data1 = new System.Windows.Forms.Label();
			this.label_Title3 = new System.Windows.Forms.Label();
			this.label_Title2 = new System.Windows.Forms.Label();
			this.label_Title1 = new System.Windows.Forms.Label();
			this.label_Message = new System.Windows.Forms.Label();
			this.tsControl = new ObveDex.Mobile.Communications.TSControl(this.components);
			this.panel_Top.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.panel_Back.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox_Mes
			// 
			resources.ApplyResources(this.pictureBox_Mes, "pictureBox_Mes");
			// 
			// textBox_Mes
			// 
			resources.ApplyResources(this.textBox_Mes, "textBox_Mes");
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
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.label_Message);
			this.panel_Top.Controls.Add(this.panel_Back);
			resources.ApplyResources(this.panel_Top, "panel_Top");
			// 
			// panel_Back
			// 
			this.panel_Back.BackColor = Color.White;
			this.panel_Back.Controls.Add(this.label_Data3);
			this.panel_Back.Controls.Add(this.label_Data2);
			this.panel_Back.Controls.Add(this.label_Data1);
			this.panel_Back.Controls.Add(this.label_Title3);
			this.panel_Back.Controls.Add(this.label_Title2);
			this.panel_Back.Controls.Add(this.label_Title1);
			resources.ApplyResources(this.panel_Back, "panel_Back");
			this.panel_Back.Name = "panel_Back";
			// 
			// label_Data3
			// 
			resources.ApplyResources(this.label_Data3, "label_Data3");
			this.label_Data3.Name = "label_Data3";
			// 
			// label_Data2
			// 
			resources.ApplyResources(this.label_Data2, "label_Data2");
			this.label_Data2.Name = "label_Data2";
			// 
			// label_Data1
			// 
			resources.ApplyResources(this.label_Data1, "label_Data1");
			this.label_Data1.Name = "label_Data1";
			// 
			// label_Title3
			// 
			resources.ApplyResources(this.label_Title3, "label_Title3");
			this.label_Title3.Name = "label_Title3";
			// 
			// label_Title2
			// 
			resources.ApplyResources(this.label_Title2, "label_Title2");
			this.label_Title2.Name = "label_Title2";
			// 
			// label_Title1
			// 
			resources.ApplyResources(this.label_Title1, "label_Title1");
			this.label_Title1.Name = "label_Title1";
			// 
			// label_Message
			// 
			resources.ApplyResources(this.label_Message, "label_Message");
			this.label_Message.Name = "label_Message";
			// 
			// tsControl
			// 
			this.tsControl.AngleUpdateEnabled = true;
			this.tsControl.SynchronizationObject = this;
			this.tsControl.AngleChanged += new System.EventHandler(this.tsControl_AngleChanged);
			// 
			// BackSightCheckForm
			// 
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.ButtonCancelType = ButtonCancelType.Prev;
			this.ButtonOKType = ButtonOKType.OK;
			resources.ApplyResources(this, "$this");
			this.HelpContents = "stn_bschk";
			this.MapTsIcon = MapTsType.TsOnly;
			this.MenuItemEndVisible = true;
			this.Name = "BackSightCheckForm";
			this.PanelButton = false;
			this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
			this.ButtonOKClick += new System.EventHandler(this.button_Complete_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.panel_Back.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		#region ************************** イベント ****************************
		
		/// <summary>
		/// 「Prevボタン」の［Click］イベント
		/// </summary>
		private void button_Prev_Click(object sender, System.EventArgs e)
		{
			this.Event_ButtonPrev_Click(sender, e);
		}

		/// <summary>
		/// 「Completeボタン」の［Click］イベント
		/// </summary>
		private void button_Complete_Click(object sender, System.EventArgs e)
		{
			this.Event_ButtonComplete_Click(sender, e);
		}

		/// <summary>
		/// 「測量機：AngleChangedイベント」
		/// </summary>
		private void tsControl_AngleChanged(object sender, System.EventArgs e)
		{
			this.Event_TSControl_AngleChanged(sender, e);
		}
		
		#endregion

		#region ************************** クラス変数 **************************
		
		/// <summary>器械設置データ</summary>
		private StationSetupData m_Data;

		/// <summary>差角</summary>
		private Angle m_DiffAngle = Angle.DataEmpty;

		/// <summary>観測生データ</summary>
		private TSRawData m_TSRawData = new TSRawData();
		
		#endregion

		#region ************************** クラスメソッド ************************

		/// <summary>
		/// 初期化
		/// </summary>
		private BackSightCheckForm()
		{
            // The parameterless constructor builds its own StationSetupData and marks it as a
            // BSCheck setup; the public constructor instead uses the caller's data without
            // changing its setup type.
            this.InitializeComponent();
			m_Data = new StationSetupData();
			m_Data.StationSetupType = StationSetupType.BSCheck;
			// 表示する文字列を設定
            this.label_Message.Text = string.Format(Resources.View_MeasureTitle_Mes, Resources.Point_BackSight);
			this.textBox_Mes.Text = Resources.Help_BSCheck;
        }

        /// <summary>
		/// 初期化
		/// </summary>
        public BackSightCheckForm(StationSetupData data)
		{
			// If initialization throws, the error is shown and the form is still returned,
			// possibly with controls left null.
			try
			{
                m_Data = data;
			
				this.InitializeComponent();
				
                // 表示する文字列を設定
                this.label_Message.Text = string.Format(Resources.View_MeasureTitle_Mes, Resources.Point_BackSight);
				this.textBox_Mes.Text = Resources.Help_BSCheck;
			}
			catch(Exception excp)
			{
                ExceptionMessage.Show(excp);
			}
		}

		/// <summary>
		/// 「測量機：AngleChangedイベント」
		/// </summary>
		private void Event_TSControl_AngleChanged(object sender, EventArgs e)
		{
			try
			{
				// Hidden forms skip the update, so OnActivated calls the handler directly to
				// refresh the labels once the form is shown.
				if(!this.Visible) return;
				
				// 測角値を表示
				TSControl.TMeasureAngleData angle = tsControl.MeasureAngleData;
				m_TSRawData.SetAngle(angle.HA, angle.VA);
				CreateViewString(m_TSRawData);
			}
			catch(Exception excp)
			{
				ExceptionMessage.Show(excp);
			}
		}

		/// <summary>
		/// 表示する文字列を設定
		/// </summary>
		/// <param name="tsRawData"></param>
		private void CreateViewString(TSRawData tsRawData)
		{
			// The stored backsight angle is passed as the second argument both here and for
			// label_Data2.
			label_Data1.Text = AppResources.ToStringHA(tsRawData.HorizontalAngle, m_Data.Station.BackSightAngle);
			label_Data2.Text = AppResources.ToStringHA(m_Data.Station.BackSightAngle, m_Data.Station.BackSightAngle);

			// The raw difference is wrapped into the range -π to π. For example, an angle of 350°
			// and a backsight of 10° give 340°, which becomes -20°. A difference of exactly π is
			// left unchanged.
			m_DiffAngle = tsRawData.HorizontalAngle - m_Data.Station.BackSightAngle;
			if((double)m_DiffAngle > Math.PI) m_DiffAngle -= (Angle)(Math.PI * 2);
			else if((double)m_DiffAngle < -Math.PI) m_DiffAngle += (Angle)(Math.PI * 2);
			label_Data3.Text = AppResources.ToString(m_DiffAngle);
		}

		/// <summary>
		/// 「Prevボタン」の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonPrev_Click(object sender, System.EventArgs e)
		{
			// Angle updates stop before closing, so no AngleChanged event can refresh labels
			// during teardown.
			try
			{
				// 測量機の測角処理を止める
				tsControl.AngleUpdateEnabled = false;

				// 設置関係のモジュールを全部終了
				base.CloseAll(false);
			}
			catch(Exception excp)
			{
				ExceptionMessage.Show(excp);
			}
		}

		/// <summary>
		/// 「Completeボタン」処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonComplete_Click(object sender, System.EventArgs e)
		{
			try
			{
				// 確認メッセージを表示
				if(MesBox.Show(Resources.Mes_BSCheck_SetData, MessageBoxIcon.Question) != DialogResult.Yes)
					return;

				// This call blocks the UI thread for 500 ms after confirmation and before the
				// angle is read.
				System.Threading.Thread.Sleep(500);

				// ログ用に差角を待避
				Angle logAngle = m_DiffAngle;
				
				// 測角値を取得
				if (!this.SetStationData()) return;

				// ログ
				this.BScheck_Log(logAngle, m_TSRawData);

				// 測量機の測角処理を止める
				tsControl.AngleUpdateEnabled = false;

				// 終了する
				base.CloseOK();
			}
			catch(Exception excp)
			{
				ExceptionMessage.Show(excp);
			}
		}

        /// <summary>
        /// 器械点座標更新
        /// </summary>
        private bool SetStationData()
        {
            // 測角値を取得
            if (!HAControl.GetAngle(tsControl, m_TSRawData)) return false;

            // 測量機に定方向角を設定
            DebugPrmIO debug = new DebugPrmIO();
            debug.Read();
            // The backsight angle is written to the instrument only in Release communication mode;
            // in other modes the method still returns true, but setup is not marked done.
            if (debug.CommWay == DebugWay.Release)
            {
                try
                {
                    // The current station is copied before the angle is set and copied back after
                    // DoEvents, so any change made to it while messages are pumped is undone.
                    Station work = new Station();
                    work.Copy(m_Data.DataCenter.CurrentStation);
                    tsControl.SetHAngle(m_Data.Station.BackSightAngle);
                    Application.DoEvents();
                    m_Data.DataCenter.CurrentStation.Copy(work);
                    m_Data.Station.SetSetupDone(true);
                }
                catch { return false; }
            }
            return true;
        }

        /// <summary>
		/// ログ
		/// </summary>
		private void BScheck_Log(Angle diffAngle, TSRawData tsRawData)
		{
			// The log record is written in three steps: start, values and observation data, then
			// end.
			LogRecord logRecord = new LogRecord(m_Data.DataCenter.LogWriter, m_Data.DataCenter.CurrentStation);

			// ログのスタート
			logRecord.LogStart(TagNo.StnSetBS);

			// 目標方向角
			Angle targetAngle = tsRawData.HorizontalAngle + diffAngle;
			targetAngle = targetAngle.Normalization();
			logRecord.LogOutValue(AtrNo.StnBS_NewBSH, AppResources.ConvertHA(m_Data.Station.BackSightAngle, m_Data.Station.BackSightAngle));
			logRecord.LogOutValue(AtrNo.StnBS_OldBSH, AppResources.ConvertHA(targetAngle, m_Data.Station.BackSightAngle));

			// 観測値
			logRecord.OutObsData(tsRawData);

			// ログのエンド
			logRecord.LogEnd();
		}
		
		#endregion

		#region *************************** オーバーライド ************************
		
		/// <summary>
		/// 活性されるとき
		/// </summary>
		protected override void OnActivated()
		{
			try
			{
				base.OnActivated();
				
				// 測量機の測角処理を再開
				tsControl.AngleUpdateEnabled = true;
                // Calling the handler directly refreshes the labels right away instead of waiting
                // for the next instrument event.
                tsControl_AngleChanged(this, EventArgs.Empty);

                // 測量機のAFパワーセーブの設定を行う。
                if (tsControl.AFPowerSave == TSControl.AFPowerSaveMode.AFOn)
                {
                    // Auto-focus is used only when the instrument's AF power-save mode is AFOn and
                    // the backsight point has a 2D coordinate.
                    if (m_Data.CoordBS.Coordinate.IsExist2D())
                    {
                        tsControl.FocusToPosition(m_Data.Station.InstrumentCoordinate, m_Data.CoordBS.Coordinate);
                    }
                }
			}
			catch(Exception excp)
			{
                ExceptionMessage.Show(excp);
			}
		}

		/// <summary>
		/// 「End The Program」メニューの［Click］イベント
		/// </summary>
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try
			{
				// Modules close only if the user confirms; this passes true to CloseAll, whereas
				// Prev passes false.
				if(StationSetup.AskEndModule())
				{
					// 設置関係のモジュールを全部終了
					base.CloseAll(true);
				}
			}
			catch(Exception excp)
			{
                ExceptionMessage.Show(excp);
			}
		}

		/// <summary>
		/// 矢印を描画する
		/// </summary>
		protected override void OnPaintDraw(DrawDraw draw)
		{
			try
			{
				// The third argument passed to the drawing helper is always false on this screen.
				StationSetupDraw.Draw(draw, m_Data, false);
			}
			catch(Exception excp)
			{
                ExceptionMessage.Show(excp);
			}
		}
		
		#endregion
	}
}
