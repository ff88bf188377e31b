/*
 * Base form for measuring offset points. It takes the job's SurveyOffsetData, copies its station
 * into the base measuring form, shows the map and listens for window messages sent to this form's
 * handle. A matching message opens the full map dialog when a job is selected. Cancel closes the
 * form only while no measurement is running, and Close marks the data as not measured before
 * closing. The offset button and the end menu item both pass control to the data object's
 * AskEndMessage.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// オフセット計測BaseForm
	/// </summary>
	internal class BaseMeasureOffsetForm : BaseMeasureForm
	{
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Offset data shared with subclasses through Data. It is null with the parameterless
        /// constructor.
        /// </summary>
        private SurveyOffsetData m_Data;

        #region Dispose

		/// <summary> 
		/// 使用するリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region コンポーネント デザイナで生成されたコード

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseMeasureOffsetForm));
			this.panel_Back.SuspendLayout();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// label_Info4
			// 
			this.label_Info4.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.label_Info4, "label_Info4");
			// 
			// label_Info3
			// 
			this.label_Info3.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.label_Info3, "label_Info3");
			// 
			// label_Info2
			// 
			this.label_Info2.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.label_Info2, "label_Info2");
			// 
			// label_Info1
			// 
			this.label_Info1.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.label_Info1, "label_Info1");
			// 
			// label_Data4
			// 
			this.label_Data4.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.label_Data4, "label_Data4");
			// 
			// label_Data3
			// 
			this.label_Data3.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.label_Data3, "label_Data3");
			// 
			// label_Data2
			// 
			this.label_Data2.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.label_Data2, "label_Data2");
			// 
			// label_Data1
			// 
			this.label_Data1.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.label_Data1, "label_Data1");
			// 
			// label_Title4
			// 
			this.label_Title4.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.label_Title4, "label_Title4");
			// 
			// label_Title3
			// 
			this.label_Title3.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.label_Title3, "label_Title3");
			// 
			// label_Title2
			// 
			this.label_Title2.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.label_Title2, "label_Title2");
			// 
			// label_Title1
			// 
			this.label_Title1.BackColor = System.Drawing.Color.White;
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
			this.label_Message.BackColor = System.Drawing.Color.White;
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
			// BaseMeasureOffsetForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.TsOnly;
			this.MenuItemEndVisible = true;
			this.Name = "BaseMeasureOffsetForm";
			this.TargetSetRecordWayVisible = false;
			this.ViewMsrType = ViewMsrControl.ViewType.Application;
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.panel_Back.ResumeLayout(false);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}

        #endregion

        #region イベントハンドラ (手動接続)

        /// <summary>
        /// [キャンセル]をクリック
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }

        /// <summary>
        /// [オフセット]をクリック
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void form_ButtonOffset_Click(object sender, EventArgs e)
        {
            Event_ButtonOffset_Click(sender, e);
        }	
		#endregion

		#region メンバー変数
		//WndProcを取得
		private WndProc m_WndProc = new WndProc();

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
		public BaseMeasureOffsetForm() : base()
		{
			InitializeComponent();
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="data">オフセットデータ</param>
		public BaseMeasureOffsetForm(SurveyOffsetData data) : base()
		{
			InitializeComponent();

			m_Data = data;

			//局設置情報
			base.Station = m_Data.Station;

			//地図を表示する
			base.ViewControl.ControlMap.Visible = true;

            //WndProcメッセージ受信
            m_WndProc.SetOnWndProc(Handle, 1280u);
            // Reading Handle on the line above creates the window handle if it does not exist yet.
            // The message registration and the static BaseForm.HandleMapStation set below
            // therefore refer to the same window. Each form built with data overwrites
            // HandleMapStation.
            m_WndProc.WndProcDataReceived += new WndProc.WndProcEventHandler(OnAppEventNotify);

			//基本地図画面のハンドルを保存
			ObveDex.Mobile.UIParts.BaseForm.HandleMapStation = this.Handle;
		}

		#endregion

        #region プロパティ

        /// <summary>
        /// オフセットデータ
        /// </summary>
		public SurveyOffsetData Data
		{
			get{ return m_Data; }
        }
        #endregion

        #region イベント (View関連)

        #endregion

        #region イベント

        /// <summary>
		/// [オフセット計算]をクリック
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベント引数</param>
		private void Event_ButtonOffset_Click(object sender, EventArgs e)
		{
			// Same action as the end menu item. This method is reached through
			// form_ButtonOffset_Click.
			try
			{
				//オフセット計算
				Data.AskEndMessage(this);
			}
			catch( Exception ex )
			{
				//例外表示
				ExceptionMessage.Show( ex );
			}
		}

		/// <summary>
		/// [キャンセル]をクリック
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベント引数</param>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
			    // While a measurement is running the cancel click does nothing and the form stays
			    // open. Otherwise the new Close below also clears Data.MeasureOK.
			    if (IsMeasuring() == false)
                {
                    Close();
                }
			}
			catch( Exception ex )
			{
				//例外表示
				ExceptionMessage.Show( ex );
			}
		}

        /// <summary>
        /// メニュー完了をクリック
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                //オフセット計算切替えを確認
                Data.AskEndMessage(this);
            }
            catch (Exception ex)
            {
                //例外表示
                ExceptionMessage.Show(ex);
            }
        }
		#endregion

        #region イベント (Activate/Inactivate/Load/FormClosed)

        /// <summary>
        /// ページ移動完了時
        /// </summary>
		protected override void OnPageLoad()
		{
			// The point-name flag and the disabled pre-measure button are set before
			// base.OnPageLoad runs, so the base page-load handling already sees them.
			try
			{
				//基本観測点名番号フラグを設定
				SetDefaultPointNameFlag();

				//先ダンスボタンを非表示
				base.PreMeasureEnabled = false;

				//基本クラスの処理
				base.OnPageLoad();

			}
			catch( Exception ex )
			{
				//例外表示
				ExceptionMessage.Show( ex );
			}
		}

		/// <summary>
		/// アクティブになった時の処理
		/// </summary>
		protected override void OnActivated()
		{
			try
			{
				//基本クラスの処理
				base.OnActivated();

			}
			catch( Exception ex )
			{
				//例外表示
				ExceptionMessage.Show( ex );
			}
		}
		#endregion

		#region メソッド
		//閉じる処理
		public new void	Close()
		{
			//計算対象外にする
			Data.MeasureOK = false;

			//画面を終了する
			base.Close();
		}

        #endregion

        #region その他のイベント

        /// <summary>
        /// 地図画面イベント受信処理
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">引数</param>
        private void OnAppEventNotify(object sender, WndProcEventArgs e)
        {
            // Only messages whose wParam has the 32 bit set and whose lParam equals 1 are handled.
            // For example, wParam 33 with lParam 1 passes (33 & 32 = 32), while wParam 16 or
            // lParam 0 is ignored.
            try
            {
                //有効なメッセージか判定
                if ((e.wParam & 32u) != 0 && e.lParam == 1)
                {
                    JobManagerTool jobTool = new JobManagerTool(m_Data.DataCenter);
                    // The map opens only when the job manager reports a selected job; otherwise
                    // the message is dropped silently.
                    if (jobTool.CheckSelected_JobInfo() == true)
                    {
                        // The dialog is modal, and the using block disposes it as soon as
                        // ShowDialog returns.
                        using (MapAllForm mapAllForm = new MapAllForm(m_Data.DataCenter))
                        {
                            mapAllForm.ShowDialog();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                //例外表示
                ExceptionMessage.Show(ex);
            }
        }

        #endregion
    }
}
