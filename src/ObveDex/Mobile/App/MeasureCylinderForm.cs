/*
 * Runs the cylinder offset measurement, one instance per page; pageIndex 0 is the first page and
 * any other value is the second. On OK, page 0 copies the live angles into Data.TSRawData2, and
 * page 1 copies them into Data.TSRawData3. Page 0 calculates only when IsRecord is true and
 * otherwise closes; page 1 always calculates. CalcOffset calls CalcCylinder, passing null for the
 * third observation on page 0. A success stores the offset-type-4 result in Data.TSRawData, sets
 * Data.MeasureOK and raises RecordClick.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.App.Properties;
using System.ComponentModel;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 円柱芯出し観測
	/// </summary>
	internal sealed class MeasureCylinderForm : BaseMeasureAngleForm
	{
		#region 定義
		/// <summary>
		/// 1枚目の観測ページ
		/// </summary>
		private const int INDEXPAGE1 = 0;
		#endregion

		#region メンバ変数
		/// <summary>
		/// 1枚目か2枚目を示す数値
		/// </summary>
		private int m_PageIndex;

		/// <summary>
		/// Backing delegate for the explicit RecordClick accessors; Calc_Record invokes it with
		/// this form as sender.
		/// </summary>
		private System.EventHandler m_EventRecordClick;
		#endregion

		#region IDisposable の実装

		// BaseForm.Disposeを呼び出して明示的な Externalの解放を確実に行ってから、
		// ファイナライズされたオブジェクトを破棄します。
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (!ReferenceEquals(components, null))
				{
					components.Dispose();
				}
			}

			// BaseForm.Disposeを呼び出して明示的なExternalの解放を確実に行います。
			base.Dispose(disposing);
		}

		#endregion

		#region コンポーネント デザイナで生成されたコード
		private IContainer components;
		/// <summary>
		/// Face 2 drawing and the target-set record controls are turned off, and both OK events are
		/// routed to one handler.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeasureCylinderForm));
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
			// this
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.Face2Draw = false;
			this.HelpContents = "msr_ofs_column";
			this.Name = "MeasureCylinderForm";
			this.TargetSetRecordWayVisible = false;
			base.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			base.Face2ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.panel_Back.ResumeLayout(false);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Same guard as the angle form: the event is ignored unless the OK control is visible and
		/// enabled.
		/// </summary>
		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			if (base.ViewControl.ControlOK.ControlBtn.Visible == true && base.ViewControl.ControlOK.ControlBtn.Enabled == true)
			{
				this.Event_ButtonOK_Click(sender, e);
			}
		}

		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			this.Event_ButtonCancel_Click(sender, e);
		}

		#endregion

		#region プロパティ

		#endregion

		#region コンストラクタ

		private MeasureCylinderForm()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Any pageIndex other than 0 gets the second-page message; the point-name controls are
		/// hidden on both pages.
		/// </summary>
		public MeasureCylinderForm(SurveyOffsetData data, int pageIndex)
			: base(data)
		{
			this.InitializeComponent();
			m_PageIndex = pageIndex;

			if (m_PageIndex == INDEXPAGE1)
			{
				this.MessageNormal = Resources.Mes_OffsetCylinderP1;
			}
			else
			{
				this.MessageNormal = Resources.Mes_OffsetCylinderP2;
			}

			this.ViewControl.ControlPointName.Visible = false;
			this.ViewControl.ControlPointNameLabel.Visible = false;

			this.AddUserPage();
		}

		/// <summary>
		/// ページ1枚目用の表示情報を追加
		/// </summary>
		private void AddUserPage()
		{
			// Only two angle rows are built, and there is no distance row, so OnAngleChanged here
			// writes no distance.
			MeasureDataTool data = new MeasureDataTool();
			data.SetDefaultTitleString();

			data.ListTitleF1[0] = Resources.TitleF1_VA;
			data.ListTitleF1[1] = Resources.TitleF1_HA;

			data.ListTitleF1[2] = string.Empty;
			data.ListTitleF1[3] = string.Empty;

			data.ListTitleF2[0] = MeasureDataTool.Title.SD;
			data.ListTitleF2[1] = MeasureDataTool.Title.TargetHeight;
			data.ListTitleF2[2] = MeasureDataTool.Title.None;
			data.ListTitleF2[3] = MeasureDataTool.Title.None;

			data.ListViewType[0] = MeasureDataTool.MeasureViewType.Angle;
			data.ListViewType[1] = MeasureDataTool.MeasureViewType.Angle;
			data.ListViewType[2] = MeasureDataTool.MeasureViewType.None;
			data.ListViewType[3] = MeasureDataTool.MeasureViewType.None;

			data.MeasurePageIndex = MeasureDataTool.MeasurePageIndexType.PageAdd0;

			base.ListData.Add(data);
			base.MeasurePageIndex = MeasureDataTool.MeasurePageIndexType.PageAdd0;
		}

		#endregion

		#region イベントハンドラ

		public event EventHandler RecordClick
		{
			add { m_EventRecordClick += value; }
			remove { m_EventRecordClick -= value; }
		}

		/// <summary>
		/// [記録]ボタンの処理
		/// </summary>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// The live angles are copied before any calculation, because CalcCylinder reads
				// TSRawData2 or TSRawData3 from Data.
				if (m_PageIndex == INDEXPAGE1)
				{
					// 計算結果を、親フォームにあるデータにコピー
					// 表示用テンポラリをコピー
					Data.TSRawData2.Copy(this.TSRawData);

					// 観測点情報の入力
					this.CheckRecord();
				}
				else
				{
					// 計算結果を、親フォームにあるデータにコピー
					// 表示用テンポラリをコピー
					Data.TSRawData3.Copy(this.TSRawData);

					//観測データの3点目を入力し、記録する。
					Calc_Record();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		private void Calc_Record()
		{
			if (CalcOffset(m_PageIndex))
			{
				if (m_EventRecordClick != null)
				{
					m_EventRecordClick(this, EventArgs.Empty);
				}
			}
		}

		private void CheckRecord()
		{
			// IsRecord true calculates and records from this page alone; false closes with OK and
			// clears without calculating.
			DialogResult dlgRes = (IsRecord == true) ? DialogResult.Yes : DialogResult.No;
			switch (dlgRes)
			{
				case DialogResult.Yes:
					this.Calc_Record();
					break;	// phase3.0 修正

				case DialogResult.No:
					this.CloseOK();
					this.Clear();

					break;

				case DialogResult.Cancel:
					break;
			}
		}

		/// <summary>
		/// [キャンセル]ボタンの処理
		/// </summary>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 角度・距離情報が変更された時のイベント
		/// </summary>
		protected override void OnAngleChanged()
		{
			try
			{
				TSControl.TMeasureAngleData angle = this.tsControl.MeasureAngleData;

				this.TSRawData.SetAngle(angle.HA, angle.VA);

				int indexAngleV, indexAngleH, indexAngleHBorH;
				// Each index is -1 when its row is missing from the page, and missing rows are
				// skipped.
				this.GetVAHAIndex(out indexAngleV, out indexAngleH, out indexAngleHBorH);

				if (indexAngleV != -1)
				{
					this.DspData.SetMsrData(indexAngleV, this.TSRawData.VerticalAngle, this.AngleV0Direction);
				}
				if (indexAngleH != -1)
				{
					this.DspData.SetMsrData(indexAngleH, this.TSRawData.HorizontalAngle, this.AngleH0Direction, this.Station.BackSightAngle);
				}
				if (indexAngleHBorH != -1)
				{
					this.DspData.SetMsrData(indexAngleHBorH, this.TSRawData.HorizontalAngle, this.AngleH0Direction, this.Station.BackSightAngle);
				}
				this.SetDataString();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#region メソッド

		/// <summary>
		/// 円柱のオフセット計算
		/// </summary>
		/// <param name="index">ページ番号</param>
		private bool CalcOffset(int index)
		{
			// res stays false if an exception is thrown, so a caught exception means no record
			// event.
			bool res = false;
			try
			{
				TSRawData data1 = null;

				CalcOffsetTS offsetTS = new CalcOffsetTS();

				if (index == INDEXPAGE1)
				{
					#region １直線目
					// On the first page no third observation is passed; OffsetSD is supplied on
					// both pages.
					if (offsetTS.CalcCylinder(Data.Station, Data.TSRawData1, Data.TSRawData2, null, Data.OffsetSD))
					{
						data1 = offsetTS.TSRawData;
					}
					#endregion
				}
				else
				{
					#region 2円周目
					if (offsetTS.CalcCylinder(Data.Station, Data.TSRawData1, Data.TSRawData2, Data.TSRawData3, Data.OffsetSD))
					{
						data1 = offsetTS.TSRawData;
					}
					#endregion
				}

				if (data1 != null)
				{
					//オフセットタイプ・入力情報を記録する
					data1.Offset.OffsetType = 4;
					// The inputs of the calculation are stored with the result: the first
					// observation, the added slope distance, the second observation's angles and
					// the computed radius.
					data1.Offset.CircleSD = Data.TSRawData1.SlopeDistance;
					data1.Offset.CircleHA = Data.TSRawData1.HorizontalAngle;
					data1.Offset.CircleVA = Data.TSRawData1.VerticalAngle;
					data1.Offset.CircleTH = Data.TSRawData1.TargetHeight;
					data1.Offset.CircleAddSD = Data.OffsetSD;
					data1.Offset.CircleHA1 = Data.TSRawData2.HorizontalAngle;
					data1.Offset.CircleVA1 = Data.TSRawData2.VerticalAngle;
					data1.Offset.CircleRadian = offsetTS.Radian;

					if (index == INDEXPAGE1)
					{
						// On page 0 the third-point angles are marked DataEmpty because no third
						// observation was used.
						data1.Offset.CircleHA2 = Angle.DataEmpty;
						data1.Offset.CircleVA2 = Angle.DataEmpty;
					}
					else
					{
						data1.Offset.CircleHA2 = Data.TSRawData3.HorizontalAngle;
						data1.Offset.CircleVA2 = Data.TSRawData3.VerticalAngle;
					}

					// Data.TSRawData is filled by Copy, so its existing reference is kept.
					Data.TSRawData.Copy(data1);
					Data.MeasureOK = true;

					res = true;
				}
				else
				{
					// The error message depends on the page, and MeasureOK is reset to false on
					// failure.
					if (index == INDEXPAGE1)
					{
						MesBox.Show(Resources.ErrMes_OffsetCalc, MessageBoxIcon.Error);
					}
					else
					{
						MesBox.Show(Resources.ErrMes_OffsetCalcCircle, MessageBoxIcon.Error);
					}
					Data.MeasureOK = false;
					return false;
				}
			}
			catch (Exception e)
			{
				ExceptionMessage.Show(e);
			}
			return res;
		}
		#endregion

		/// <summary>
		/// Defaults to false, so page 0 closes without recording unless the caller sets it.
		/// </summary>
		public bool IsRecord { get;set; }		// phase3.0 aded
	}


}
