/*
 * Provides the batter rail variant of the stakeout measuring form, which shows only an OK button.
 * The designer hooks ButtonOKClick to form_ButtonOK_Click, which passes the event on to
 * Event_ButtonOK_Click. That handler marks the measurement accepted, copies this form's
 * total-station raw data into the shared BatterRailData and closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// BatterRailStakeoutMeasureForm の概要の説明です。
	/// </summary>
	internal sealed class BatterRailStakeoutMeasureForm : StakeoutMeasureForm
	{
		private System.ComponentModel.IContainer components;
		
		#region Private Members.

		private BatterRailMeasureForm m_Form;
		private BatterRailData m_Data;

		#endregion

		#region Protected Functions.

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion
		#region Designer generated code

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。コードの内容を・
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatterRailStakeoutMeasureForm));
			this.panel_Back.SuspendLayout();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox
			// 
			resources.ApplyResources(this.pictureBox, "pictureBox");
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
			// BatterRailStakeoutMeasureForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.Name = "BatterRailStakeoutMeasureForm";
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.panel_Back.ResumeLayout(false);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Event Handler.

		private void form_ButtonOK_Click( object sender, EventArgs e )
		{
			this.Event_ButtonOK_Click( sender, e );
		}

		#endregion

		#region Constructor.

		public BatterRailStakeoutMeasureForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			this.InitializeComponent();
		}

		/// <summary>
		/// The data is passed to the base form and also kept in m_Data, so that the OK handler can
		/// write results back into it.
		/// </summary>
		public BatterRailStakeoutMeasureForm( BatterRailMeasureForm form, BatterRailData data )
			: base( data )
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			this.InitializeComponent();

			m_Form = form;
			m_Data = data;

			this.IsButtonTypeOnlyOK = true;
		}

		#endregion

		#region Private Function.

		/// <summary>
		/// MeasureOK is set before the copy. If Copy throws, the flag stays true, the form stays
		/// open and the error is shown.
		/// </summary>
		private void Event_ButtonOK_Click( object sender, EventArgs e )
		{
			try
			{
				m_Data.MeasureOK = true;
				m_Data.TSRawData.Copy( this.TSRawData );

				base.Close();
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}

		#endregion
	}
}
