/*
 * Two dialogs for picking a cross section from the list that BaseListRoadXSectionForm supplies.
 * ListRoadComposedPntForm adds a second list showing the composed points of the section
 * highlighted in the upper list, and refills it whenever that selection changes. On OK it writes
 * the chosen section and point index back into the RoadComposedPntData it was given.
 * ListRoadXSectionForm only confirms a selected section. In both forms, designer-wired wrappers
 * forward events to handlers that catch any exception and show it through ExceptionMessage.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
	#region ListRoadComposedPntForm
	/// <summary>
	/// 構成点選択画面
	/// </summary>
	public sealed class ListRoadComposedPntForm : BaseListRoadXSectionForm 
	{
		/// <summary>
		/// This is the caller's object, changed in place: SelectedIndex is read to restore the
		/// point selection, and on OK both XSection and SelectedIndex are overwritten.
		/// </summary>
		private RoadComposedPntData m_RoadComposedPntData;
		private System.ComponentModel.IContainer components;
		private BaseListView listView_ComposedPoints;

		/// <summary>
		/// Builds the controls only, with no data attached.
		/// </summary>
		private ListRoadComposedPntForm(){ InitializeComponent(); }

		public ListRoadComposedPntForm( DataCenter instance, RoadComposedPntData data) : base( instance, data.XSection ) 
		{
			InitializeComponent();

			InitializeListView();
			
			// Must be assigned before SetComporedPointsToListView below, which reads and may reset
			// SelectedIndex.
			m_RoadComposedPntData = data;

			//構成点の列追加
			listView_ComposedPoints.AddColumns( Properties.Resources.ListViewTitle_Element, 100 );
			listView_ComposedPoints.AddColumns( Properties.Resources.ListViewTitle_Code, 100 );
			// Fills the points from whichever section row is selected now; OnInitialized repeats
			// this after the base form finishes its own setup.
			SetComporedPointsToListView();
		}

		/// <summary>
		/// フォームの初期化が終了
		/// </summary>
		internal override void OnInitialized() 
		{
			try 
			{
				base.OnInitialized();
				SetComporedPointsToListView();
			}
			catch( Exception ex ) 
			{
				ExceptionMessage.Show( ex ); 
			}
		}


		/// <summary>
		/// 構成点リストビューに構成点を設定
		/// </summary>
		private void SetComporedPointsToListView() 
		{
			#region temporary
            // The section comes from the highlighted row of the upper list, not from
            // m_RoadComposedPntData.XSection; with no valid row (for example index -1) it stays
            // null.
            XSection xSection = null;
            int index = listView.GetSelectedIndex();

            if (0 <= index && index < listView.Items.Count)
            {
                xSection = ListViewXSection.XSectionData[index].XSection;
            }
			#endregion

			// Cleared before the null check, so having no section or no points leaves an empty
			// list instead of the previous section's rows.
			listView_ComposedPoints.Items.Clear();

            if (xSection == null || xSection.ComposedPoints == null)
			{
				return;
			}

            // Each row holds the element label and then Code, matching the column order added in
            // the constructor. After the loop, a stored index at or past the row count becomes 0;
            // for example 5 with 3 rows gives 0.
            for (int i = 0; i < xSection.ComposedPoints.Count; ++i)
			{
                ComposedPoint composedpoint = xSection.ComposedPoints[i];

                listView_ComposedPoints.AddList(
					new object[]{ GetElementCode(composedpoint), composedpoint.Code } );
			}

			//もし選択番号がリストの個数を超えていたら０に設定
			if ( m_RoadComposedPntData.SelectedIndex >= listView_ComposedPoints.Items.Count )
				m_RoadComposedPntData.SelectedIndex = 0;

			//選択ポイントで選択状態にする
			listView_ComposedPoints.ScrollToSelectedItems( m_RoadComposedPntData.SelectedIndex );
		}
        /// <summary>
        /// リストビュー上の要素を示す文字列を戻す。
        /// </summary>
        private string GetElementCode(ComposedPoint input)
        {
            // Builds the label as prefix plus LocationNumber: Left and Right take their prefixes
            // from AppResources, Center gives "F", and any other type gives only the number. For
            // example, Center with number 2 yields "F2".
            string retVal = string.Empty;
            switch (input.LocationType)
            {
                case LocationType.Left:
                    retVal = AppResources.RoadPoint_Left;
                    break;
                case LocationType.Right:
                    retVal = AppResources.RoadPoint_Right;
                    break;
                case LocationType.Center:
                    retVal = "F";
                    break;
            }
            return retVal + input.LocationNumber.ToString();

        }   

		#region ListRoadComposedPntForm_Prop
		/// <summary>
		/// 構成点選択データ
		/// </summary>
		public RoadComposedPntData RoadComposedPntData
		{
			get{ return m_RoadComposedPntData; }
		}
		#endregion

		#region Event

		/// <summary>
		/// 断面リストビュー選択変更イベント
		/// </summary>
		private void Event_ListView_SelectedIndexChanged( object sender, EventArgs e ) 
		{
			try 
			{
				//構成点のデータを構成点リストビューに入れる
				SetComporedPointsToListView();
			}
			catch( Exception ex ) 
			{
				ExceptionMessage.Show( ex ); 
			}
		}

		/// <summary>
		/// 構成点リストビュー選択変更イベント
		/// </summary>
		private void Event_ListViewComposedPoints_SelectedIndexChanged( object sender, EventArgs e ) 
		{
			// Stores GetSelectedIndex as is; the OK handler treats a negative value as nothing
			// selected.
			try 
			{
				//リストビューの選択を取得して
				m_RoadComposedPntData.SelectedIndex = listView_ComposedPoints.GetSelectedIndex();
			}
			catch( Exception ex ) 
			{
				ExceptionMessage.Show( ex ); 
			}
		}

		/// <summary>
		/// フォームキャンセルイベント
		/// </summary>
		private void Event_ButtonCancel_Click( object sender, EventArgs e ) 
		{
			try 
			{
				this.Close();
			}
			catch( Exception ex ) 
			{
				ExceptionMessage.Show( ex ); 
			}
		}

		/// <summary>
		/// OKボタン押下イベント
		/// </summary>
		private void Event_ButtonOK_Click( object sender, EventArgs e ) 
		{
			// After the base check passes, a composed point must also be selected; otherwise a
			// warning is shown and the form stays open.
			try 
			{
				//管理断面で初期化されているか
				if( this.CheckSelectedListData() )
				{
					//構成点が選択されているか
					if( listView_ComposedPoints.GetSelectedIndex() < 0 )
					{
						//データがありません
						MesBox.Show(Properties.Resources.MessageNotSelectedData, System.Windows.Forms.MessageBoxIcon.Warning);
						
						// Returning here writes nothing back.
						return;
					}
					//選択された断面の取得
					SetSelectedXSection();

					//選択した断面と構成点番号を保存
					m_RoadComposedPntData.XSection = SelectedXSection;
					// The index is read again from the list rather than taken from the value
					// stored by the selection handler.
					m_RoadComposedPntData.SelectedIndex = listView_ComposedPoints.GetSelectedIndex();

					//閉じる
					this.CloseOK();
				}
			}
			catch( Exception ex )
			{
				ExceptionMessage.Show( ex ); 
			}
		}

		private void listView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Event_ListView_SelectedIndexChanged(sender, e);
		}

		private void listView_ComposedPoints_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Event_ListViewComposedPoints_SelectedIndexChanged(sender, e);
		}

		private void form_ButtonCancel_Click(object sender, System.EventArgs e)
		{
			Event_ButtonCancel_Click(sender, e);
		}

		private void form_ButtonOK_Click(object sender, System.EventArgs e)
		{
			Event_ButtonOK_Click(sender, e);
		}
		#endregion

		/// <summary>
		/// listView_ComposedPoints was created inside components, so disposing the container also
		/// disposes that list.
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
		/// Makes panel_Bottom visible to hold the point list, and hooks the upper list's
		/// SelectedIndexChanged so the points refill.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.listView_ComposedPoints = new BaseListView(this.components);
			this.panel_Top.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// label_LoadName
			// 
			this.label_LoadName.Size = new System.Drawing.Size(552, 20);
			// 
			// listView
			// 
			this.listView.Size = new System.Drawing.Size(617, 188);
			this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
			// 
			// panel_Top
			// 
			this.panel_Top.Size = new System.Drawing.Size(617, 208);
			// 
			// panel_Bottom
			// 
			this.panel_Bottom.Controls.Add(this.listView_ComposedPoints);
			this.panel_Bottom.Size = new System.Drawing.Size(620, 200);
			this.panel_Bottom.Visible = true;
			// 
			// listView_ComposedPoints
			// 
			this.listView_ComposedPoints.Location = new System.Drawing.Point(0, 0);
			this.listView_ComposedPoints.Name = "listView_ComposedPoints";
			this.listView_ComposedPoints.Size = new System.Drawing.Size(617, 197);
			this.listView_ComposedPoints.TabIndex = 0;
			this.listView_ComposedPoints.UseCompatibleStateImageBehavior = false;
			this.listView_ComposedPoints.View = System.Windows.Forms.View.Details;
			this.listView_ComposedPoints.SelectedIndexChanged += new System.EventHandler(this.listView_ComposedPoints_SelectedIndexChanged);
			// 
			// ListRoadComposedPntForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(632, 453);
			this.HelpContents = "toolxsec_list_compose";
			this.Name = "ListRoadComposedPntForm";
			this.PanelBottom = true;
			this.Text = "構成点選択";
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
	#endregion

	#region ListRoadXSectionForm
	/// <summary>
	/// 断面選択画面
	/// </summary>
	public sealed class ListRoadXSectionForm : BaseListRoadXSectionForm 
	{
		private System.ComponentModel.IContainer components;

		private ListRoadXSectionForm(){ InitializeComponent(); }

	      /// <summary>
	      /// The base receives the initial section; this form adds no state of its own.
	      /// </summary>
	      public ListRoadXSectionForm( DataCenter dc, XSection xSection) : base( dc, xSection ) 
	      {
			InitializeComponent();

			InitializeListView();
	      }

		#region ListRoadXSectionForm_Event

		#region Event_Button
		/// <summary>
		/// OKボタン押下イベント
		/// </summary>
		private void Event_ButtonOK_Click( object sender, EventArgs e ) 
		{
			// Closes with OK only when the base check passes; otherwise it does nothing here.
			try 
			{
				if( this.CheckSelectedListData() )
				{
					//選択された断面の取得
					this.SetSelectedXSection();

					//閉じる
					this.CloseOK();
				}
			}
			catch( Exception ex )
			{
				ExceptionMessage.Show( ex ); 
			}
		}

		/// <summary>
		/// キャンセルボタン押下イベント
		/// </summary>
		private void Event_ButtonCancel_Click( object sender, EventArgs e ) 
		{
			try 
			{
				//閉じる
				this.Close();
			}
			catch( Exception ex ) 
			{
				ExceptionMessage.Show( ex ); 
			}
		}
		#endregion

		/// <summary>
		/// Attached to ButtonOKClick in InitializeComponent, so the OK button goes through this
		/// method.
		/// </summary>
		private void button_Detail_Click(object sender, System.EventArgs e)
		{
			Event_ButtonOK_Click(sender, e);
		}

		private void form_ButtonCancel_Click(object sender, System.EventArgs e)
		{
			Event_ButtonCancel_Click(sender, e);
		}

		#endregion

		/// <summary>
		/// InitializeComponent never creates components, so only base.Dispose has an effect.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// label_LoadName
			// 
			this.label_LoadName.Size = new System.Drawing.Size(552, 20);
			// 
			// ListRoadXSectionForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(632, 453);
			this.HelpContents = "toolxsec_list_all";
			this.Name = "ListRoadXSectionForm";
			this.Text = "断面選択";
			this.ButtonOKClick += new System.EventHandler(this.button_Detail_Click);
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
	#endregion
}
