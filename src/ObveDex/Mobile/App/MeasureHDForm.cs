/*
 * A survey offset screen that applies localized layout from resources to controls inherited from
 * BaseMeasureOffsetModuleForm. When built with offset data it enables the record button and
 * disables measuring, and it attaches no handlers of its own.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;
using System.ComponentModel;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 対辺測定
	/// </summary>
	internal sealed class MeasureHDForm : BaseMeasureOffsetModuleForm
	{
		#region 定義

		#endregion

		#region メンバ変数

		private IContainer components;

		#endregion

		#region IDisposable の実装

		// BaseForm.Disposeを呼び出して明示的な Externalの解放を確実に行ってから、
		// ファイナライズされたオブジェクトを破棄します。
		protected override void Dispose(bool disposing)
		{
			// Only an explicit Dispose passes true; the finalizer path must not touch other
			// managed objects.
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
		/// <summary>
		/// Layout is suspended on the panels and the form before the resources are applied, and
		/// resumed at the end, so the layout pass runs once.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeasureHDForm));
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
			this.HelpContents = "msr_ofs_addhd";
			this.Name = "MeasureHDForm";
			this.panel_Back.ResumeLayout(false);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region プロパティ

		#endregion

		#region コンストラクタ

		/// <summary>
		/// The parameterless constructor exists only for the designer; it builds no offset data and
		/// leaves the base defaults untouched.
		/// </summary>
		private MeasureHDForm()
		{
			this.InitializeComponent();
		}

		public MeasureHDForm(SurveyOffsetData data)
			: base(data)
		{
			// Runs after base(data), so the inherited controls it configures already exist.
			this.InitializeComponent();

			// Record is available straight away and measuring is turned off, so this screen only
			// reports the offset data it was handed.
			this.ViewControl.ControlOK.Enabled = true;
			this.ViewControl.ControlMeasure.Enabled = false;
		}

		#endregion

		#region イベントハンドラ

		#endregion

		#region メソッド

		#endregion
	}
}
