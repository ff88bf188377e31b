/*
 * Collects the instrument height for the resection setup and hands it back through the
 * InstrumentHeight property. OnPageLoad fills the combo box from its stored history and sets the
 * help text. Next reads the combo box value into InstrumentHeight, saves it back to that history
 * and closes with CloseOK. Prev closes with a plain Close, so InstrumentHeight keeps its DataEmpty
 * start value. Each handler catches its exceptions and shows them instead of letting them escape.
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
	/// 後方交会法の器械点情報入力画面クラス
	/// </summary>
    internal sealed class ResectionPoints_InstrumentForm : BaseFormNextPrevPicture
	{
        #region ************************** コントロール ***************************

        // 画面に配置しているコントロール'Resection_SetupData'
        private BaseGroupBox groupBox;
        /// <summary>
        /// The designer limits this field to Min -9.99 and Max 99.99, with the InstrumentHeight
        /// distance type.
        /// </summary>
        private ComboBoxDistance comboBox_IH;
        private System.Windows.Forms.Label label_IT;
        // コンポーネントの必須のデザイナ変数です。
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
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
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ResectionPoints_InstrumentForm));
            this.groupBox = new ObveDex.Mobile.UIParts.BaseGroupBox();
            this.comboBox_IH = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.label_IT = new System.Windows.Forms.Label();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.groupBox.SuspendLayout();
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
            this.panel_Top.Controls.Add(this.groupBox);
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.comboBox_IH);
            this.groupBox.Controls.Add(this.label_IT);
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.Name = "groupBox";
            // 
            // comboBox_IH
            // 
            this.comboBox_IH.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_IH.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_IH, "comboBox_IH");
            this.comboBox_IH.Max = 99.99;
            this.comboBox_IH.Min = -9.99;
            this.comboBox_IH.Name = "comboBox_IH";
            this.comboBox_IH.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.InstrumentHeight;
            // 
            // label_IT
            // 
            resources.ApplyResources(this.label_IT, "label_IT");
            this.label_IT.Name = "label_IT";
            // 
            // ResectionPoints_InstrumentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "stn_inst";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.TsOnly;
            this.Name = "ResectionPoints_InstrumentForm";
            this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
            this.ButtonOKClick += new System.EventHandler(this.button_Next_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.groupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		#endregion

		#region ************************** クラス変数 **************************

		// 器械高
		private Distance m_InstrumentHeight = Distance.DataEmpty;
		
		#endregion

		#region ************************** クラスメソッド ************************
		
		/// <summary>
		/// 初期化
		/// </summary>
		public ResectionPoints_InstrumentForm()
		{
			// The height field starts as DataEmpty and is filled only by the Next handler.
			InitializeComponent();
		}

        /// <summary>
        /// 器械高
        /// </summary>
        public Distance InstrumentHeight
        {
            get { return m_InstrumentHeight; }
            // The height is only set when Next is pressed, so it stays DataEmpty if the form is
            // closed with Prev.
            private set { m_InstrumentHeight = value; }
        }
		
		/// <summary>
		/// 「Nextボタン」の［Click］イベント
		/// </summary>
		private void button_Next_Click(object sender, EventArgs e)
		{
			this.Event_ButtonNext_Click(sender, e);
		}

		/// <summary>
		/// 「Prevボタン」の［Click］イベント
		/// </summary>
		private void button_Prev_Click(object sender, EventArgs e)
		{
			this.Event_ButtonPrev_Click(sender, e);
		}

		/// <summary>
		/// 「Nextボタン」処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonNext_Click(object sender, System.EventArgs e)
		{
			try
			{
				// コントロールからデータを取得
				InstrumentHeight = comboBox_IH.Data;
				// WriteStack runs after Data is read, so the stored history receives the value
				// just taken; OnPageLoad reads that history back through ReadStack_Height.
				comboBox_IH.WriteStack();

				// OKボタン
				base.CloseOK();
			}
			catch(Exception excp)
			{
                ExceptionMessage.Show(excp);
			}
		}

		/// <summary>
		/// 「Prevボタン」処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonPrev_Click(object sender, System.EventArgs e)
		{
			// Close is used instead of CloseOK, so this path does not report an OK result.
			try
			{
				// 画面を閉じる
				base.Close();
			}
			catch(Exception excp)
			{
                ExceptionMessage.Show(excp);
			}
		}

		#endregion

		#region *************************** オーバーライド ************************
		
		/// <summary>
		/// ページロード
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				// The base load runs before the height and help text are filled in.
				base.OnPageLoad();
				
				// 器械高に前回の器械高を自動設定
				comboBox_IH.ReadStack_Height((Distance)0.0);
				
				// 表示する文字列を設定
				textBox_Mes.Text = Resources.Help_X_Inst;
				// The caret is moved to the start so the help text shows from its first line.
				textBox_Mes.SelectionStart = 0;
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
				// Only the instrument height arrow is drawn here, with no setup data passed.
				StationSetupDraw.DrawInstHeight(draw);
			}
			catch(Exception excp)
			{
                ExceptionMessage.Show(excp);
			}
		}

		#endregion

	}
}
