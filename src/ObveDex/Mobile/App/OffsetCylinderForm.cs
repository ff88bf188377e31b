/*
 * Data-entry screen for a slope-distance offset. The user enters a distance between -99.99 and
 * 99.99 in a combo box filled from the StackSD stack on page load. OK stores the value in the
 * shared data's OffsetSD, saves the entry back to the stack and closes with CloseOK; cancel only
 * closes. The diagram comes from OffsetTSDraw.Draw_SD.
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
	/// 斜距離によるオフセット入力
	/// </summary>
	internal sealed class OffsetCylinderForm : BaseDataInputForm
	{
		private System.ComponentModel.IContainer components = null;
		private ObveDex.Mobile.UIParts.BaseGroupBox groupBox;
		private System.Windows.Forms.Label label1;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_SD;
		private System.Windows.Forms.Label label2;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OffsetCylinderForm));
			this.groupBox = new ObveDex.Mobile.UIParts.BaseGroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBox_SD = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.label2 = new System.Windows.Forms.Label();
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
			this.panel_Top.Controls.Add(this.label2);
			this.panel_Top.Controls.Add(this.comboBox_SD);
			this.panel_Top.Controls.Add(this.label1);
			this.panel_Top.Controls.Add(this.groupBox);
			// 
			// groupBox
			// 
			resources.ApplyResources(this.groupBox, "groupBox");
			this.groupBox.Name = "groupBox";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// comboBox_SD
			// 
			this.comboBox_SD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_SD.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			resources.ApplyResources(this.comboBox_SD, "comboBox_SD");
			this.comboBox_SD.Max = 99.99;
			this.comboBox_SD.Min = -99.99;
			this.comboBox_SD.Name = "comboBox_SD";
			this.comboBox_SD.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// OffsetCylinderForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.HelpContents = "msr_ofs_column";
			this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.TsOnly;
			this.Name = "OffsetCylinderForm";
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		private OffsetCylinderForm() : base()
		{
			InitializeComponent();
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="data">オフセットデータ</param>
		public OffsetCylinderForm(SurveyOffsetData data) : base(data)
		{
			// Exceptions here are shown rather than thrown, so the form is still created even if
			// setup fails.
			try
			{
				InitializeComponent();
				// The group box takes the form's background colour after the designer code has
				// applied its resources.
				this.groupBox.BackColor = this.BackColor;
				SetViewData();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#region イベント・関数 (View関連)

		/// <summary>
		/// 表示データを設定
		/// </summary>
		private void SetViewData()
		{
			// The same help text is used by OffsetHDForm. Setting SelectionStart to 0 puts the
			// caret at the start of the text.
			textBox_Mes.Text = Properties.Resources.Help_OffsetTape;
			textBox_Mes.SelectionStart = 0;
		}

		#endregion

		#region イベント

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
				//オフセット距離
				Data.OffsetSD = comboBox_SD.Data;

				//コンボボックスを保存
				comboBox_SD.WriteStack();

				//画面を閉じる
				CloseOK();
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
				// The base drawing is not called, so only the slope-distance diagram from
				// OffsetTSDraw is drawn.
				OffsetTSDraw.Draw_SD(draw);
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
			// The base page load runs first. Then the combo box is filled from StackSD, with
			// Distance.DataEmpty passed as the default.
			try
			{
				//基本クラスの処理
				base.OnPageLoad();

				//コンボボックスの設定
				comboBox_SD.ReadStack(SurveyOffsetData.StackSD, Distance.DataEmpty);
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
