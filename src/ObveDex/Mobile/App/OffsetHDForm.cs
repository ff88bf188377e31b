/*
 * Data-entry screen for a horizontal-distance offset. The user enters a distance from 0.001 to
 * 99.99, and OK runs the offset calculation against the station and first target raw data held in
 * the shared SurveyOffsetData. A successful result is tagged as an HD offset and stored through
 * SetTSRawData; the entry is then saved to the StackHD stack and RecordClick is raised. This
 * handler does not close the form. Empty input or a failed calculation shows a message and leaves
 * the form open.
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
	/// 水平距離入力
	/// </summary>
	internal sealed class OffsetHDForm : BaseDataInputForm
	{
		private System.ComponentModel.IContainer components = null;
		private ObveDex.Mobile.UIParts.BaseGroupBox groupBox;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_HD;
		private System.Windows.Forms.Label label_HD;

		#region プロパティ

		/// <summary>
		/// Holds the distance read on the last OK click. CalcOffset passes it to the calculation
		/// and copies it into the result's offset record.
		/// </summary>
		private Distance m_OffsetHD = Distance.DataEmpty;
		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public OffsetHDForm() : base()
		{
			InitializeComponent();
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="data">オフセットデータ</param>
		public OffsetHDForm(SurveyOffsetData data) : base(data)
		{
			try
			{
				InitializeComponent();
				this.groupBox.BackColor = this.BackColor;
				SetViewData();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		#endregion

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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OffsetHDForm));
			this.groupBox = new ObveDex.Mobile.UIParts.BaseGroupBox();
			this.label_HD = new System.Windows.Forms.Label();
			this.comboBox_HD = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.panel_Top.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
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
			this.panel_Top.Controls.Add(this.comboBox_HD);
			this.panel_Top.Controls.Add(this.label_HD);
			this.panel_Top.Controls.Add(this.groupBox);
			// 
			// groupBox
			// 
			resources.ApplyResources(this.groupBox, "groupBox");
			this.groupBox.Name = "groupBox";
			// 
			// label_HD
			// 
			resources.ApplyResources(this.label_HD, "label_HD");
			this.label_HD.Name = "label_HD";
			// 
			// comboBox_HD
			// 
			this.comboBox_HD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_HD.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			resources.ApplyResources(this.comboBox_HD, "comboBox_HD");
			this.comboBox_HD.Max = 99.99;
			this.comboBox_HD.Min = 0.001;
			this.comboBox_HD.Name = "comboBox_HD";
			this.comboBox_HD.Null = true;
			this.comboBox_HD.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
			// 
			// OffsetHDForm
			// 
			this.ActiveControl = this.comboBox_HD;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.HelpContents = "msr_ofs_addhd";
			this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.TsOnly;
			this.Name = "OffsetHDForm";
			this.SIPEnabled = true;
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		#region イベント・関数 (View関連)

		/// <summary>
		/// 表示データを設定
		/// </summary>
		private void SetViewData()
		{
			textBox_Mes.Text = Properties.Resources.Help_OffsetTape;
			textBox_Mes.SelectionStart = 0;
		}

		#endregion

		#region イベント

		/// <summary>
		/// [OK]をクリック
		/// </summary>
		public event EventHandler RecordClick;


		/// <summary>
		/// [キャンセル]をクリック
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベント引数</param>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				//画面を閉じる
				Close();
			}
			catch( Exception ex )
			{
				//例外表示
				ExceptionMessage.Show( ex );
			}
		}


		/// <summary>
		/// [OK]をクリック
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベント引数</param>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				//オフセット水平距離を取得
				m_OffsetHD = comboBox_HD.Data;
				// An empty entry shows a warning, puts the cursor back in the box and returns
				// before any calculation or stack write.
				if(m_OffsetHD == Distance.DataEmpty)
				{
					MesBox.Show( Properties.Resources.WarMes_InputData, MessageBoxIcon.Warning);

					//距離入力にカーソルを移動
					comboBox_HD.Focus();

					return;
				}

				//オフセット計算
				if(CalcOffset())
				{
					//コンボボックスを保存
					comboBox_HD.WriteStack();

					//[OK]クリックを送る
					if(RecordClick != null)
					{
						// Listeners receive this form's own sender and event args. With no
						// listener, the result is stored in Data but nothing more happens here.
						RecordClick(sender, e);
					}
				}
			}
			catch( Exception ex )
			{
				//例外表示
				ExceptionMessage.Show( ex );
			}
		}

		/// <summary>
		/// 描画処理
		/// </summary>
		/// <param name="draw">描画オブジェクト</param>
		protected override void OnPaintDraw(DrawDraw draw)
		{
			try
			{
				OffsetTSDraw.Draw_HD(draw);
			}
			catch( Exception ex )
			{
				//例外表示
				ExceptionMessage.Show( ex );
			}
		}

		#endregion


		#region イベント (Activate/Inactivate/Load/FormClosed)

		/// <summary>
		/// ページ移動完了時
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				//基本クラスの処理
				base.OnPageLoad();

				//コンボボックスの設定
				comboBox_HD.ReadStack(SurveyOffsetData.StackHD, Distance.DataEmpty);
				// After the list is filled from StackHD, the first stored item is selected so the
				// box starts on that entry.
				comboBox_HD.SelectFirstStackItem();
			}
			catch( Exception ex )
			{
				//例外表示
				ExceptionMessage.Show( ex );
			}
		}

		#endregion


		#region その他のイベント


		#endregion


		#region 関数
		private bool CalcOffset()
		{
			bool calc = false;

			try
			{
			    TSRawData tsRawData = null;
			    CalcOffsetTS calcOffset = new CalcOffsetTS();
                // CalcHD works from the station and TSRawData1 with the entered distance. On
                // success its TSRawData holds the computed observation; otherwise tsRawData stays
                // null and the error branch runs.
                if (calcOffset.CalcHD(Data.Station, Data.TSRawData1, m_OffsetHD) == true)
			    {
			        tsRawData = calcOffset.TSRawData;
			    }

				if(tsRawData != null)
				{
					//オフセット情報保存
                    tsRawData.Offset.OffsetType = (int)SurveyOffsetType.HD;
                    // The result records the offset kind and the entered distance alongside the
                    // computed observation before it is passed to Data.SetTSRawData.
                    tsRawData.Offset.HorizontalDstn = m_OffsetHD;

					//オフセット計算された観測データを設定
					Data.SetTSRawData(tsRawData);

					calc = true;
				}
				else
				{
					// Returns false at once, so the caller skips WriteStack and RecordClick.
					MesBox.Show( Properties.Resources.ErrMes_OffsetCalc, MessageBoxIcon.Error);
					return false;
				}
			}
			catch( Exception ex )
			{
				//例外表示
				ExceptionMessage.Show( ex );
			}

			// calc is still false if an exception was caught, so the caller treats that the same
			// as a failed calculation.
			return calc;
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
		/// [OK]をクリック
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベント引数</param>
		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			Event_ButtonOK_Click(sender, e);
		}
		#endregion
	}
}
