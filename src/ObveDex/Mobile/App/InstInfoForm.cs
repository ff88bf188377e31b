/*
 * Shows a small dialog listing the instrument station's coordinate, backsight angle and instrument
 * height in a two-column list, plus the instrument name once setup is done. The data-taking
 * constructor sets BlockOnDeactivate, stores the StationSetupData, builds the controls, fills the
 * list and then calls SetSmallForm. Any exception is shown through ExceptionMessage rather than
 * rethrown. Both buttons set BlockOnActivated before leaving: OK closes plainly, while the setup
 * button goes through the base CloseOK.
 */
#region using

using System;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;

#endregion

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// InstInfoForm の概要の説明です。
	/// </summary>
	internal sealed class InstInfoForm : BaseSmallForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private BaseListView listView;
		private ObveDex.Mobile.UIParts.BaseButton button_StationSetup;
		private ObveDex.Mobile.UIParts.BaseButton button_OK;
        private Label label_Station;
        private Label label_StationName;
 
		#region フィールド

		/// <summary>
		/// Assigned only by the data constructor, so the parameterless constructor leaves it null
		/// and never runs InitList, which reads it.
		/// </summary>
		StationSetupData m_Data;

		#endregion

		#region フィールドイベント

		void button_OK_Click( object sender, EventArgs e )
		{
			Event_ButtonOK_Click(sender, e);
		}

		void button_StationSetup_Click( object sender, EventArgs e )
		{
			Event_ButtonStationSetup_Click(sender, e);
		}

		#endregion		

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InstInfoForm));
            this.listView = new ObveDex.Mobile.App.BaseListView(this.components);
            this.button_StationSetup = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_OK = new ObveDex.Mobile.UIParts.BaseButton();
            this.label_Station = new System.Windows.Forms.Label();
            this.label_StationName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // listView
            // 
            resources.ApplyResources(this.listView, "listView");
            this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView.Name = "listView";
            // 
            // button_StationSetup
            // 
            this.button_StationSetup.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_StationSetup.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources(this.button_StationSetup, "button_StationSetup");
            this.button_StationSetup.Name = "button_StationSetup";
            this.button_StationSetup.Click += new System.EventHandler(this.button_StationSetup_Click);
            // 
            // button_OK
            // 
            this.button_OK.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_OK.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.Name = "button_OK";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // label_Station
            // 
            resources.ApplyResources(this.label_Station, "label_Station");
            this.label_Station.Name = "label_Station";
            // 
            // label_StationName
            // 
            resources.ApplyResources(this.label_StationName, "label_StationName");
            this.label_StationName.Name = "label_StationName";
            // 
            // InstInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label_StationName);
            this.Controls.Add(this.label_Station);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_StationSetup);
            this.Controls.Add(this.listView);
            this.MenuItemEndVisible = true;
            this.Name = "InstInfoForm";
            this.Controls.SetChildIndex(this.listView, 0);
            this.Controls.SetChildIndex(this.button_StationSetup, 0);
            this.Controls.SetChildIndex(this.button_OK, 0);
            this.Controls.SetChildIndex(this.label_Station, 0);
            this.Controls.SetChildIndex(this.panel_ButtonOK, 0);
            this.Controls.SetChildIndex(this.label_StationName, 0);
            this.ResumeLayout(false);
		}
		#endregion
		#region コンストラクタ
		
		/// <summary>
		/// InstInfoForm クラスの初期化
		/// </summary>
		public InstInfoForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// InstInfoForm クラスの初期化
		/// </summary>
		public InstInfoForm( StationSetupData data )
		{
			try
			{
				//ShowFuncPage 終了時にアクティベートを行わない
				BaseFormPageManage.BlockOnDeactivate = true;

				// Must be assigned before InitList, which reads m_Data.Station.
				m_Data = data;

				InitializeComponent();

				InitList();

				SetSmallForm(this);
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// InitList：リストボックスの初期化
		/// </summary>
		void InitList()
		{
            listView.AddColumns(string.Empty, 100);
            // The first column is fixed at 100 for labels; the second takes ColumnsWidthMax,
            // right-aligned, for the values.
            listView.AddColumns(string.Empty, listView.ColumnsWidthMax, HorizontalAlignment.Right);
            if (m_Data.Station.SetupDone)
            {
                this.label_StationName.Text = m_Data.Station.InstrumentName;
            }
            else 
            {
                this.label_StationName.Text = "";            
            }

			AddListCoordInst(listView, m_Data.Station.InstrumentCoordinate, m_Data.Station.BackSightAngle, m_Data.Station.InstrumentHeight);
		}

		/// <summary>
		/// ListView追加処理
		/// </summary>
		/// <param name="listView"></param>
		void AddListCoordInst( BaseListView listView, Coordinate coord, Angle angleBS, Distance hi )
		{
			listView.Items.Clear();
			// The branch tests DataCenter.CurrentStation.SetupDone, while the listed values come
			// from the arguments.
			if ( m_Data.DataCenter.CurrentStation.SetupDone )
			{
				// A Z equal to Distance.DataEmpty selects the 2D layout, which omits the
				// instrument height row.
				if ( coord.Z != Distance.DataEmpty )
				{
					listView.AddListVertical3D(coord);

					// The backsight row appears only when an angle is set; a 3D coordinate with an
					// empty angle lists the coordinate rows and HI only.
					if (angleBS != Angle.DataEmpty)
					{
						listView.AddList( Resources.View_BSAngle, angleBS);
					}
		
					listView.AddList( Resources.Height_HI, hi);
				}
				else
				{
					listView.AddListVertical2D(coord);

					if (angleBS != Angle.DataEmpty)
					{
						listView.AddList( Resources.View_BSAngle, angleBS);
					}					
				}
				
			}
			else
			{
				//座標が未設定の場合、デフォルト値を使用
				SurveyCoordinate coordEmpty = new SurveyCoordinate();
				// With no setup, a default SurveyCoordinate and empty angle and height rows keep
				// the same rows as the full 3D case.
				listView.AddListVertical3D(coordEmpty);

				listView.AddList( Resources.View_BSAngle, Angle.DataEmpty);
				listView.AddList( Resources.Height_HI, Distance.DataEmpty);
			}
		}
		#endregion
		#region フィールドイベント定義
		
		/// <summary>
		/// 閉じるボタンの処理
		/// </summary>
		void Event_ButtonOK_Click( object sender, System.EventArgs e )
		{
			try
			{
				//ShowFuncPage 終了後にアクティベートを行う
				BaseFormPageManage.BlockOnActivated = true;

				//子画面を閉じる
				this.Close();
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 据付設定ボタンの処理
		/// </summary>
		void Event_ButtonStationSetup_Click( object sender, System.EventArgs e )
		{
			try
			{
				//ShowFuncPage 終了後にアクティベートを行う
				BaseFormPageManage.BlockOnActivated = true;

				//OKメニューの動作
				base.CloseOK();
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show(ex);
			}
		}
		#endregion		

	}
}
