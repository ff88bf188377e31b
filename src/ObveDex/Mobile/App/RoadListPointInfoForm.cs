
/*
 * Dialog that lists the checked road stakeout points of a RoadListData, showing each point's
 * center name, offset, element code and a status icon. The first base button serves as the clear
 * button. When any checked point is finished but not recorded, it asks for confirmation, resets
 * those points, redraws the list and raises ButtonClearClick. Exceptions during construction, page
 * load and button handling are shown through ExceptionMessage and not passed on.
 */
using System;
using System.Windows.Forms;

using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
	internal sealed class RoadListPointInfoForm : BaseFormNextPrev
	{
		#region C[ÉÎRXgN^KF^ât@CìÉ£³êÜ½CR[hð·Á½èµÈ¢Å¾³¢B
		/// <summary> K{ÌfU C i[ Ïª ¾designernâ </summary>
		private System.ComponentModel.IContainer components;
		private BaseListView listView;
		private RoadListData m_Data;
		private BaseButton button_Clear;

		/// <summary>
		///  J[me[^ÉgpµÄ¢éðãèúµA\[XíÁÄö³¢B
		///  
		/// Òß¦FëÉw®ö³êÄðwðÌíÁè½èµÄ¾³¢B±êàFoss·ê«·B
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows tHì¬[AÅ¶³ê½R[h
		/// <summary>
		/// foUC[TOOðîÉKvÈ\bhÅ·BÝèàe\bhð
		///  Òß¦FR[h G fBbNÅÏX·é"ÉÍvÅ·B
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoadListPointInfoForm));
			this.listView = new BaseListView(this.components);
			base.panel_Top.SuspendLayout();
			base.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_First
			// 
			resources.ApplyResources(this.button_First, "button_First");
			this.button_First.Click += new System.EventHandler(this.button_Clear_Click);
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
			this.panel_Top.Controls.Add(this.listView);
			resources.ApplyResources(this.panel_Top, "panel_Top");
			// 
			// listView
			// 
			resources.ApplyResources(this.listView, "listView");
			this.listView.Name = "listView";
			// 
			// RoadListPointInfoForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonCancelType = ButtonCancelType.Close;
			this.ButtonOKType = ButtonOKType.OK;
			resources.ApplyResources(this, "$this");
			this.HelpContents = "so_road_list_info";
			this.Name = "RoadListPointInfoForm";
			this.PanelBottom = false;
			this.ButtonOKClick += new System.EventHandler(this.button_Close_Click);
			base.panel_Top.ResumeLayout(false);
			base.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion

		public RoadListPointInfoForm(RoadListData data)
		{
			try
			{
				m_Data = data;
				InitializeComponent();
				// SetButtonInstance has to run before OnPageLoad, which enables button_Clear.
				SetButtonInstance();
				InitListView();
			}
			catch (System.Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// ListViewú»
		/// </summary>
		private void InitListView()
		{
			listView.AddColumns(Properties.Resources.ListCenter, 95, HorizontalAlignment.Left);
			listView.AddColumns(Properties.Resources.ListOffset, 60, HorizontalAlignment.Center);
			listView.AddColumns(Properties.Resources.ListElement, 60, HorizontalAlignment.Center);
			listView.SmallImageList = StakeoutTools.GetImageList();
		}

		#region Events
		public event EventHandler ButtonClearClick;

		private void Event_ButtonClose_Click(object sender, EventArgs e)
		{
			try
			{
				Close();
			}
			catch (System.Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		private void Event_ButtonClear_Click(object sender, EventArgs e)
		{
			try
			{
				// Nothing happens, not even the prompt, unless at least one checked point is
				// finished and unrecorded.
				if (IsExsitClearData())
				{
					if (DialogResult.Yes == MesBox.Show(Properties.Resources.QueMes_ClearListData, MessageBoxIcon.Question))
					{
						ClearStakeoutData();
						DrawListView();

						// Raised only after a confirmed clear, so subscribers see the data already
						// reset.
						if (ButtonClearClick != null)
							ButtonClearClick(this, e);
					}
				}
			}
			catch (System.Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		private bool IsExsitClearData()
		{
			foreach (RoadStakeoutPointInfo StakeoutInfo in m_Data.StakeoutInfoList)
			{
				if (IsExsitClearData(StakeoutInfo))
					return true;
			}

			return false;
		}

		private bool IsExsitClearData(RoadStakeoutPointInfo stakeoutInfo)
		{
			// A point can be cleared only when it is checked, finished and not yet recorded.
			if (stakeoutInfo.Checked && stakeoutInfo.IsStakeoutFinished() && (!stakeoutInfo.Record))
				return true;
			return false;
		}

		private void ClearStakeoutData()
		{
			foreach (RoadStakeoutPointInfo stakeoutInfo in m_Data.StakeoutInfoList)
			{
				if (IsExsitClearData(stakeoutInfo))
				{
					// Points whose record is marked Recorded are restored: empty raw data, the
					// coordinate from RoadStakeout, and Record set to true, which also sets
					// Measured.
					if (stakeoutInfo.RoadSOInfo.Recorded)
					{
						stakeoutInfo.TsRawData = new TSRawData();
						SurveyCoordinate coordinate = m_Data.RoadStakeout.GetRoadSOCoordinate(stakeoutInfo.RoadSOInfo);
						stakeoutInfo.MeasureCoordinate.Coordinate = coordinate.Coordinate;
						stakeoutInfo.Record = true;
					}
					else
					{
						if (stakeoutInfo.IsStakeoutFinished())
						{
							// Otherwise the raw data is dropped, which sets Measured to false, and
							// the record is written back to the database.
							stakeoutInfo.TsRawData = null;
							stakeoutInfo.RoadSOInfo.UpdateToDB(m_Data.DataCenter);
						}
					}
				}
			}
		}
		#endregion

		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();

				// Button state is computed once per page load; the clear handler does not
				// recompute it.
				button_Clear.Enabled = IsExsitClearData();
				DrawListView();
			}
			catch (System.Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		private void DrawListView()
		{
			listView.Items.Clear();

			//üÇÉXg`û®DrawÌÝè
			SetSTakeoutInfo();
			//üÉXg`û®Të
		}

		private void SetSTakeoutInfo()
		{
			// i counts only checked points, which keeps it in step with the rows AddList appended.
			int i = 0;
			foreach (RoadStakeoutPointInfo StakeoutInfo in m_Data.StakeoutInfoList)
			{
				if (StakeoutInfo.Checked)
				{
					string[] aryItem = new string[3];
					aryItem[0] = StakeoutInfo.CenterPointName;
					aryItem[1] = AppResources.ToString(StakeoutInfo.ComposedPoint.CLLength, false);
					aryItem[2] = GetElementCode(StakeoutInfo.ComposedPoint);
					listView.AddList(aryItem);

					// Icon index 2 means finished and recorded, 0 means finished but unrecorded,
					// and 1 means not finished.
					if (StakeoutInfo.IsStakeoutFinished())
					{
						if (StakeoutInfo.Record)
							listView.Items[i].ImageIndex = 2;
						else
							listView.Items[i].ImageIndex = 0;
					}
					else
						listView.Items[i].ImageIndex = 1;
					i++;
				}
			}
		}

		private string GetElementCode(ComposedPoint ComposedPoint)
		{
			return GetElementCode(ComposedPoint.LocationType, ComposedPoint.LocationNumber);
		}

		private string GetElementCode(LocationType Type, int Number)
		{
			string ElmCode = "";
			// Left maps to L, Right to R and Center to F; any other type gets no prefix, so Left
			// with number 3 shows as L3.
			switch (Type)
			{
				case LocationType.Left:
					ElmCode = "L";
					break;
				case LocationType.Right:
					ElmCode = "R";
					break;
				case LocationType.Center:
					ElmCode = "F";
					break;
			}
			return ElmCode + Number.ToString();
		}

		private void SetButtonInstance()
		{
			this.button_Clear = this.button_First;
		}

		#region ButtonEvent
		private void button_Close_Click(object sender, EventArgs e)
		{
			Event_ButtonClose_Click(sender, e);
		}

		private void button_Clear_Click(object sender, System.EventArgs e)
		{
			Event_ButtonClear_Click(sender, e);
		}
		#endregion
	}
}
