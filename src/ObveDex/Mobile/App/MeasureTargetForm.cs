/*
 * Measuring screen for one of two target shots in an offset measurement, chosen by the page index
 * given to the constructor. Page 0 loads the saved target height into the shared data and, on OK,
 * copies the measured raw data into TSRawData1 with the default point name. Page index 1 locks the
 * target height field each time it becomes active. On OK, any page other than 0 copies into
 * TSRawData2, unlocks the field, restores the height kept from page 0 and writes it back to the
 * stack. Every OK ends with CloseOK followed by Clear.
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
	/// ターゲット計測画面
	/// </summary>
	internal sealed class MeasureTargetForm : BaseMeasureOffsetForm
	{
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// 使用するリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeasureTargetForm));
			this.panel_Back.SuspendLayout();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// label_Info4
			// 
			resources.ApplyResources(this.label_Info4, "label_Info4");
			// 
			// label_Info3
			// 
			resources.ApplyResources(this.label_Info3, "label_Info3");
			// 
			// label_Info2
			// 
			resources.ApplyResources(this.label_Info2, "label_Info2");
			// 
			// label_Info1
			// 
			resources.ApplyResources(this.label_Info1, "label_Info1");
			// 
			// label_Data4
			// 
			resources.ApplyResources(this.label_Data4, "label_Data4");
			// 
			// label_Data3
			// 
			resources.ApplyResources(this.label_Data3, "label_Data3");
			// 
			// label_Data2
			// 
			resources.ApplyResources(this.label_Data2, "label_Data2");
			// 
			// label_Data1
			// 
			resources.ApplyResources(this.label_Data1, "label_Data1");
			// 
			// label_Title4
			// 
			resources.ApplyResources(this.label_Title4, "label_Title4");
			// 
			// label_Title3
			// 
			resources.ApplyResources(this.label_Title3, "label_Title3");
			// 
			// label_Title2
			// 
			resources.ApplyResources(this.label_Title2, "label_Title2");
			// 
			// label_Title1
			// 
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
			// MeasureTargetForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.HelpContents = "msr_ofs_2tgt";
			this.Name = "MeasureTargetForm";
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.ButtonMeasureClick += new System.EventHandler(this.form_ButtonMeasure_Click);
			this.panel_Back.ResumeLayout(false);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		#region メンバー変数

		//[計測]をクリックしたページ番号
		private int m_PageIndexMSRButtonClick = -1;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		private MeasureTargetForm() : base()
		{
			InitializeComponent();
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="data">オフセットデータ</param>
		/// <param name="pageIndex">ページ番号</param>
		public MeasureTargetForm(SurveyOffsetData data, int pageIndex)
			: base(data)
		{
			// This class's own InitializeComponent applies its resources on top of the layout
			// already built by the base constructor.
			InitializeComponent();

            m_PageIndex = pageIndex;
			// Index 0 selects the first-target message. Any other value, such as 1, takes the
			// second-target message.
			if (m_PageIndex == 0)
			{
				base.MessageNormal = Properties.Resources.Mes_OffsetTargetP1;
			}
			else
			{
				base.MessageNormal = Properties.Resources.Mes_OffsetTargetP2;
			}

			//点名の入力を非表示にする
			base.ViewControl.ControlPointName.Visible = false;
			base.ViewControl.ControlPointNameLabel.Visible = false;
		}

		#endregion
		
		#region メンバー変数

		//ページ番号
		private int m_PageIndex;

		#endregion

		#region メソッド
		
		//クリア
		public new void	Clear()
		{
			// Base Clear runs first. Then -1 marks that no measure click has been recorded.
			base.Clear();

			//計測を行っていない
			m_PageIndexMSRButtonClick = -1;
		}

		#endregion

		/// <summary>
		/// ページ移動完了時
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				//基本クラスの処理
				base.OnPageLoad();

				// Only page 0 reads the saved target height. The copy kept in Data.TargetHeight is
				// what the second page restores on OK.
				if (m_PageIndex == 0)
				{
					//目標高テキストボックスの初期値を[保存済みデータ]から読み込んで設定する
                    base.ViewControl.ControlTargetHeight.ReadStack();
					Data.TargetHeight = base.ViewControl.ControlTargetHeight.Data;
				}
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

				//局高を0mに設定する
				base.ComboBox_HT.Data = (Distance)0.0;

			    // The instrument height is reset to 0 on every activation, but only page index 1
			    // locks the target height.
			    if (m_PageIndex == 1)
			    {
                    //目標高の入力をロックする
                    base.ViewControl.ControlTargetHeight.ReadOnly = true;
			    }
			}
			catch (Exception ex)
			{
				//例外表示
				ExceptionMessage.Show(ex);
			}
		}
		#region イベント (View関連)

		#endregion

		#region イベント

		/// <summary>
		/// [OK]をクリック
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベント引数</param>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				if (m_PageIndex == 0)
				{
					// Page 0 fills the first raw-data slot and names it with the default point
					// name, since point name entry is hidden on this form.
					Data.TSRawData1.Copy(base.TSRawData);
				    Data.TSRawData1.PointName = base.DefaultPointName;
				}
				else
				{
                    // Any other page fills the second slot, then undoes the lock set in
                    // OnActivated and writes the page-0 target height back to the stack.
                    Data.TSRawData2.Copy(base.TSRawData);

                    //目標高の入力をロック解除する
                    base.ViewControl.ControlTargetHeight.ReadOnly =false;

                    //目標高を元の値に戻して保存する
                    base.ViewControl.ControlTargetHeight.Data = Data.TargetHeight;
                    base.ViewControl.ControlTargetHeight.WriteStack();
				}

				//画面を終了する
				CloseOK();
				// Clear runs after CloseOK and resets the measure-click page to -1.
				Clear();
			}
			catch( Exception ex )
			{
				//例外表示
				ExceptionMessage.Show( ex );
			}
		}

        /// <summary>
        /// [計測]をクリック
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void Event_ButtonMeasure_Click(object sender, EventArgs e)
        {
            // Records the index of the page whose measure button was clicked. Clear puts it back
            // to -1.
            try
            {
                //計測の有無を設定
                m_PageIndexMSRButtonClick = m_PageIndex;
            }
            catch (Exception ex)
            {
                //例外表示
                ExceptionMessage.Show(ex);
            }
        }
		#endregion

		#region その他のイベント


		#endregion


		#region 関数
		#endregion

		#region イベントハンドラ (手動接続)

		/// <summary>
		/// [OK]をクリック
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベント引数</param>
		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			Event_ButtonOK_Click(sender, e);
		}

        /// <summary>
        /// [計測]をクリック
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void form_ButtonMeasure_Click(object sender, EventArgs e)
        {
            Event_ButtonMeasure_Click(sender, e);
        }
		#endregion
    }
}
