/*
 * Shows a list of survey coordinates for the user to pick one, and reports the choice through its
 * own OK and Cancel events. The designer code wires the base form's OK and Cancel and three of its
 * buttons to small forwarding handlers, which call the Event_ methods that do the work. The
 * DataCenter constructor must run InitializeComponent, then InitListView, then SetButtonInstance,
 * because OnPageLoad reads the button aliases that SetButtonInstance fills. On OK, the picked
 * point is copied into the inherited SurveyCoordinate and then the event is raised. A control-job
 * page and a manual-entry dialog can each push a coordinate back into the list.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;
using System.Diagnostics.CodeAnalysis;

namespace ObveDex.Mobile.App
{
	/// <summary>楕ｷ蠎ｧ讓咎∈謚樒判髱｢繧ｯ繝ｩ繧ｹ ・井ｽ懈･ｭ蟷ｳ髱｢驕ｸ謚槭・蜀帛ｱ募所逕ｨ・・/// </summary>
	public sealed partial class ListSelectForm : BaseListForm
	{
		/// <summary>繝懊ち繝ｳOK讀懷・繧､繝吶Φ繝・/// </summary>
		internal event EventHandler ButtonOK_Click;

		/// <summary>繝懊ち繝ｳCancel讀懷・繧､繝吶Φ繝・/// </summary>
		internal event EventHandler ButtonCancel_Click;

		/// <summary>m_ListSelectControl</summary>
		private ListSelectControlForm m_ListSelectControl = null;

		/// <summary>Components</summary>
		// Required designer variable.
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// These point at button_First and button_Third through SetButtonInstance and are not
		/// created separately, so they share those buttons' state and Click wiring.
		/// </summary>
		private BaseButton button_New;
		private BaseButton button_Control;

		/// <summary>
		/// Constructor
		/// </summary>
		public ListSelectForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// 縺ｷ閨ｲ繧・ｼ陦後・繧弱∵ｺ門相
		/// </summary>
		/// <param name="instance">DataCenter</param>
		public ListSelectForm(DataCenter instance)
			:base(instance)
		{
			InitializeComponent();
			InitListView();
			// Must follow InitializeComponent, which sets up the base buttons this aliases.
			this.SetButtonInstance();
		}

		#region 繧､繝吶Φ繝医・蜃ｦ逅・
		/// <summary>
		/// 繝ｭ繝ｼ繝画凾蜃ｦ逅・
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();

				// Picks the help topic from the search type; any type not listed keeps the
				// HelpContents the base set.
				switch (this.SearchPointType)
				{
					// 隕倶ｻ倥¢譚占｡ｨ遉ｺ
					case CoordSelectModule.Type.AllPoint:
					case CoordSelectModule.Type.AllPointControl:
					case CoordSelectModule.Type.OfficePrint:
					case CoordSelectModule.Type.StakeoutList:
						base.HelpContents = "toolcoord_list_all";
						break;

					// 荳ｭ蠢・ｷ夐∈謚樔ｸｭ
					case CoordSelectModule.Type.CenterPoint:
						base.HelpContents = "toolcoord_list_center";
						break;

					// 迚ｹ谿・ｺ碁・∈謚樔ｸｭ
					case CoordSelectModule.Type.ExceptionRoadPoint:
						base.HelpContents = "toolcoord_list_exproad";
						break;
				}


				// The control-job button works only when the DataCenter has a non-empty
				// ControlJobPath; for example null or "" disables it.
				this.button_Control.Enabled = !string.IsNullOrEmpty(this.DataCenter.ControlJobPath);
				// Hides the New button for CenterPoint and ControlAndBMPoint searches.
				this.button_New.Visible = ListSelectForm.GetButtonNewVisible(this.SearchPointType);

			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}

		/// <summary>
		/// 譁ｰ隕丈ｽ懈・繝懊ち繝ｳ陦ｨ遉ｺ蜿ｯ蜷ｦ蜿門ｾ・
		/// </summary>
		/// <param name="searchPointType">讀懃ｴ｢譚｡莉ｶ驕ｸ謚槭・縺ｺ縺・ｈ繧/// </param>
		/// <returns>true:陦ｨ遉ｺ蜿ｯ譏ｯ/false(陦ｨ遉ｺ荳榊庄)</returns>
		private static bool GetButtonNewVisible(CoordSelectModule.Type searchPointType)
		{
			// Only these two types return false; every other type, including ones added later,
			// shows the button.
			switch (searchPointType)
			{
				// 蜿りｧｦ轤ｹ縺ｯ譁ｰ隕丈ｽ懈・荳榊庄
				case CoordSelectModule.Type.CenterPoint:
				case CoordSelectModule.Type.ControlAndBMPoint:
					return false;
			}

			// 譁ｰ隕丈ｽ懈・蜿ｯ謨ｰ逡ｪ陦ｨ遉ｺ
			return true;
		}

		/// <summary>
		/// 繧｢繧ｯ繝・ぅ繝門喧譎ら捌逅・
		/// </summary>
		protected override void OnActivated()
		{
			try
			{
				// After the base activation, the list is reset to show the current
				// SurveyCoordinate.
				base.OnActivated();
				// 繝ｪ繧ｹ繝郁｡ｨ遉ｺ繧貞・譛溽憾諷九↓謌ｻ縺・
				this.ListViewSetItem(this.SurveyCoordinate);
			}
			catch(Exception exp)
			{
				ExceptionMessage.Show(exp);			
			}
		}

		#endregion

		#region 蜈ｨ騾壽証讀懷・蜃ｦ逅・
		#region 蜿門ｾ・
		/// <summary>
		/// 蠎ｧ讓呎名邏｢驕ｸ謚樒判髱｢
		/// 逎ｺ邨轤ｹ・井ｸｭ蠢・・遞ｮ・趣ｼ区､懃ｴ｢蜃ｦ逅・
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void Evnet_ButtonEnt_Click(object sender, EventArgs e)
		{
			try
			{
				// 譛ｪ驕ｸ謚樊凾縺ｯOK謚ｼ荳・ｸ榊庄
				CoordData data = GetCoordDataListSelected();
				// A null result means nothing is selected, so the form stays open and only a
				// warning is shown.
				if (data != null)
				{
					// The copy happens before ButtonOK_Click is raised, so handlers read the new
					// coordinate. The form is then closed with CloseOK when ShowFlag is set, and
					// with Close otherwise.
					this.SurveyCoordinate.Copy(data.SurveyCoordinate);

					// 蟾ｦ荳阪・OK繝懊ち繝ｳ蜃ｦ逅・
					if (ButtonOK_Click != null)
						ButtonOK_Click(sender, e);

					// 荳ｭ蠢・ｷ夐∈謚槫・蜿門ｾ嶺ｻ･螟悶・蛻晄悄蛹門山逅・ｒ陦後・縺ｪ縺・
					if (this.ShowFlag)
						this.CloseOK();
					else
						this.Close();
				}
				else
				{
					// 讀懃ｴ｢讀懈渊
					MesBox.Show(Resources.WarMes_SelectData, MessageBoxIcon.Warning);
				}
			}
			catch(Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}

		#endregion

		#region 菴懈･ｭ蜃ｦ逅・
		/// <summary>
		/// 蜿匁ｶ医・
		/// </summary>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				// Subscribers are told before the form closes.
				if (ButtonCancel_Click != null)
					ButtonCancel_Click(sender, e);

				this.Close();
			}
			catch(Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}

		/// <summary>
		/// 蛻苓｡ｨ遉ｺ霑ｽ蜉讀懃ｴ｢譚｡莉ｶ險ｭ螳夊ｿｽ蜉
		/// </summary>
		private void Event_SortSettings_Click(object sender, EventArgs e)
		{
			try
			{
				this.MoveTotheSortPrmPage(this);
			}
			catch(Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}

		/// <summary>
		/// 邱ｴ鄙偵ず繝悶・繧､繝ｪ縺九ｉ
		/// </summary>
		/// <param name="sender">繧､繝吶Φ繝磯∽ｿ｡蜈・/// </param>
		/// <param name="e">繧､繝吶Φ繝亥・/// </param>
		private void Event_ButtonControlJob_Click(object sender, EventArgs e)
		{
			try
			{
				// The control-job page is made and added only once, and later clicks reuse it, so
				// its OK handler is subscribed a single time.
				if (m_ListSelectControl == null)
				{
					m_ListSelectControl = new ListSelectControlForm(this.DataCenter);
					m_ListSelectControl.ButtonOK_Click += new EventHandler(controlForm_ButtonOK_Click);
					this.Add(m_ListSelectControl);
				}

				this.MoveToThePage(m_ListSelectControl);
			}
			catch(Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}

		/// <summary>
		/// 邱ｴ鄙偵ず繝悶・繧､繝ｪ縺九ｉ
		/// </summary>
		/// <param name="sender">繧､繝吶Φ繝磯∽ｿ｡蜈・/// </param>
		/// <param name="e">繧､繝吶Φ繝亥・/// </param>
		private void controlForm_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// Takes the point chosen on the control-job page and forces the list to show it.
				this.SurveyCoordinate.Copy(m_ListSelectControl.SurveyCoordinate);
				this.ListViewSetItemForce(this.SurveyCoordinate);
			}
			catch(Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}

		/// <summary>
		/// 譁ｰ隕丈ｽ懈・讖溯・
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonNew_Click(object sender, EventArgs e)
		{
			try
			{
				// ShowDialog blocks until the dialog closes. The using block disposes it after its
				// CoordinateList has been read.
				using (InputManualCoordinateForm dlg = new InputManualCoordinateForm(this.DataCenter, false))
				{
					dlg.ShowDialog();

					// Only the first entered coordinate is shown. An empty list, as after
					// cancelling, changes nothing.
					if (dlg.CoordinateList.Count > 0)
						ListViewSetItemForce(dlg.CoordinateList[0]);
				}
			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}



		#endregion

		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListSelectForm));
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// virtualListView
			// 
			resources.ApplyResources(this.virtualListView, "virtualListView");
			// 
			// button_First
			// 
			resources.ApplyResources(this.button_First, "button_First");
			this.button_First.Click += new System.EventHandler(this.button_New_Click);
			// 
			// button_Second
			// 
			resources.ApplyResources(this.button_Second, "button_Second");
			// 
			// button_Third
			// 
			resources.ApplyResources(this.button_Third, "button_Third");
			this.button_Third.Click += new System.EventHandler(this.button_ControlJob_Click);
			// 
			// button_Fourth
			// 
			resources.ApplyResources(this.button_Fourth, "button_Fourth");
			this.button_Fourth.Click += new System.EventHandler(this.button_SortSettings_Click);
			// 
			// ListSelectForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.Name = "ListSelectForm";
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// applied button for shortcut
		/// </summary>
		private void SetButtonInstance()
		{
			// Maps the base buttons to their roles: the third opens the control-job page and the
			// first makes a new point.
			button_Control = button_Third;
			button_New = button_First;
		}

		/// <summary>
		/// These forwarders are the designer-wired targets. Each one passes its arguments unchanged
		/// to the matching Event_ method.
		/// </summary>
		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			this.Evnet_ButtonEnt_Click(sender, e);
		}

		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			this.Event_ButtonCancel_Click(sender, e);
		}

		private void button_SortSettings_Click(object sender, EventArgs e)
		{
			this.Event_SortSettings_Click(sender, e);
		}

		private void button_ControlJob_Click(object sender, EventArgs e)
		{
			this.Event_ButtonControlJob_Click(sender, e);
		}


		private void button_New_Click(object sender, EventArgs e)
		{
			this.Event_ButtonNew_Click(sender, e);
		}


	}
}
