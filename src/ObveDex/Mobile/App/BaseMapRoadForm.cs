/*
 * Base form that shows the road alignment on a CAD control, together with the road name and the
 * name of the selected cross-section. Assigning SelectedXSection repaints the map: the old
 * cross-section goes back to its normal color and the new one is drawn red. SelectMode decides
 * whether CheckSelectedData requires a cross-section with a build form. The Close, CloseOK and
 * CloseAll variants hide the road layer before closing the form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Cad;
using Exception = System.Exception;

namespace ObveDex.Mobile.App
{
    public class BaseMapRoadForm : BaseFormNextPrev
    {
		private DataCenter m_Instance = null;

		#region << WindowsFormデザイナ >>
		private System.ComponentModel.IContainer components;
        #endregion
        private System.Windows.Forms.Label label_RoadName;
        private CadButtonControl cadButtonControl;

        protected System.Windows.Forms.Label label_RoadNameTitle;
        protected RoadCadControl roadCadControl;
        protected System.Windows.Forms.Label label_XSectionName;
        protected System.Windows.Forms.Label label_XSectionNameTitle;
        protected RoadCadComponent roadCadComponent;

		#region << パブリック変数の設定と宣言 >>

		/// <summary>
		/// Starts as an empty XSection, so the first assignment to SelectedXSection has an old
		/// object whose color it can restore.
		/// </summary>
		private XSection m_SelectedXSection = new XSection();

		#endregion
		#region << プロパティのアクセサ >>
		/// <summary>
		/// Datacenter
		/// </summary>
		internal DataCenter DataCenter
		{
			get { return m_Instance; }
		}
        /// <summary>
        /// 選択した横断図
        /// </summary>
        public XSection SelectedXSection
        {
            get { return m_SelectedXSection; }
            internal set
            {
				// The old cross-section is recolored before the field is replaced, so it keeps its
				// normal color: SkyBlue when ControlSect is true, BlackOrWhite otherwise. Only
				// then is the new one painted red and its name shown.
				CadDraw.CadDrawColor color = CadDraw.CadDrawColor.SkyBlue;
                if (m_SelectedXSection.ControlSect)
                {
                     color = CadDraw.CadDrawColor.SkyBlue;
                }
                else
                {
                     color = CadDraw.CadDrawColor.BlackOrWhite;
                }
				roadCadControl.SetSelectedXSectionColor(m_SelectedXSection, (int)color);

                m_SelectedXSection = value;
                //赤色
                roadCadControl.SetSelectedXSectionColor(m_SelectedXSection, (int)CadDraw.CadDrawColor.Red);
                label_XSectionName.Text = m_SelectedXSection.Name;
            }
        }
		/// <summary>
		/// SelectModeを取得/設定します。
		/// </summary>
		public bool SelectMode
		{
			get { return m_SelectMode; }
			set { m_SelectMode = value; }
		}
		#endregion

        #region << コンストラクタ >>
		/// <summary>
		/// デザイン時のみ使用します。
		/// </summary>
		public BaseMapRoadForm()
        {
			InitializeComponent();
        }
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="dc">DataCenter</param>
        public BaseMapRoadForm(DataCenter dc)
        {
			// The road name comes from RoadInfoPrmIO here; the other constructor uses the
			// alignment's own name instead.
			try
			{
				Cursor.Current = Cursors.WaitCursor;
                //中心線名
                String roadName = RoadInfoPrmIO.GetRoadName();
                InitInitialize(dc, roadName);
			}
			catch (Exception exp)
			{
				Cursor.Current = Cursors.Default;
				ExceptionMessage.Show(exp);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
        }

		/// <summary>
		/// 初期化処理
		/// </summary>
		/// <param name="dc">DataCenter</param>
		/// <param name="roadName">中心線名</param>
		private void InitInitialize(DataCenter dc
										, String roadName)
		{
            // Clears the section label, which the designer fills with a sample station name, until
            // a cross-section is selected.
            this.InitializeComponent();
			m_Instance = dc;

            //中心線名
            label_RoadName.Text = roadName;
			//選択断面（値はクリア）
			label_XSectionName.Text = String.Empty;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="dc">DataCenter</param>
		/// <param name="horizontal">線形データ</param>
		public BaseMapRoadForm(DataCenter dc, DbHorizontal horizontal)
		{
			try
			{
				// A null horizontal throws on .Name before InitializeComponent runs; the catch
				// only shows the message.
				this.InitInitialize(dc, horizontal.Name);
			}
			catch (Exception exp)
			{
				Cursor.Current = Cursors.Default;
				ExceptionMessage.Show(exp);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}
        #endregion

        #region << メソッド >>

		/// <summary>
		/// SelectModeに依存したチェック
		/// ＊アプリケーションのメニューからでは選択を行うのでSelectMode = false
		/// ＊WinformのcommonData Or 写真ネットの場合のみ選択のみ可とするのでtrue
		/// </summary>
        protected bool CheckSelectedData()
        {
            // With SelectMode off this always returns true. With it on, a cross-section whose
            // BuildForm list is empty or whose BuildFormID is 0 gives a warning and false.
            if (SelectMode)
            {
                if (SelectedXSection.BuildForm.Count == 0
                    || SelectedXSection.BuildFormID == 0)
                {
                    MesBox.Show(Resources.MessageNotSelectedData, MessageBoxIcon.Warning);
                    return false;
                }
                return true;
            }
            return true;
        }

		/// <summary>
		/// Defaults to false, so CheckSelectedData accepts any selection until a caller turns
		/// SelectMode on.
		/// </summary>
		private bool m_SelectMode;

        #endregion

        #region << オーバーライド  >>
        /// <summary>
        /// マップ表示をOFFにして閉じます
        /// </summary>
        public new void Close()
        {
            //マップ表示OFF
            this.roadCadControl.VisibleRoadLayer = false;
            // These methods hide the base methods with new, not override them; a call made through
            // a base-class reference skips the layer hide.
            base.Close();
        }

        /// <summary>
        /// マップ表示をOFFにして閉じます
        /// </summary>
        public new void CloseOK()
        {
            //マップ表示OFF
            this.roadCadControl.VisibleRoadLayer = false;
            base.CloseOK();
        }

        /// <summary>
        /// マップ表示をOFFにして閉じます
        /// </summary>
        public new void CloseAll(Boolean mode)
        {
            //マップ表示OFF
            this.roadCadControl.VisibleRoadLayer = false;
            base.CloseAll(mode);
        }
        #endregion

        /// <summary>
		/// 使用されているリソースに、後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The container disposes roadCadComponent, which was created with it.
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region << コード エディタで、このメソッドの内容を変更しないでください >>
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。　
		/// コード エディタで、このメソッドの内容を変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.label_RoadNameTitle = new System.Windows.Forms.Label();
			this.label_RoadName = new System.Windows.Forms.Label();
			this.roadCadControl = new ObveDex.Mobile.App.RoadCadControl();
			this.label_XSectionName = new System.Windows.Forms.Label();
			this.label_XSectionNameTitle = new System.Windows.Forms.Label();
			this.cadButtonControl = new CadButtonControl();
			// 配置図コンポーネント初期化
			this.roadCadComponent = new RoadCadComponent(this.components);
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.cadButtonControl);
			this.panel_Top.Controls.Add(this.label_XSectionNameTitle);
			this.panel_Top.Controls.Add(this.label_XSectionName);
			this.panel_Top.Controls.Add(this.roadCadControl);
			this.panel_Top.Controls.Add(this.label_RoadName);
			this.panel_Top.Controls.Add(this.label_RoadNameTitle);
			this.panel_Top.Size = new System.Drawing.Size(631, 400);
			// 
			// panel_Bottom
			// 
			this.panel_Bottom.Location = new System.Drawing.Point(0, 214);
			this.panel_Bottom.Size = new System.Drawing.Size(1, 1);
			this.panel_Bottom.Visible = false;
			// 
			// panel_Button
			// 
			this.panel_Button.Visible = false;
			// 
			// label_RoadNameTitle
			// 
			this.label_RoadNameTitle.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_RoadNameTitle.Location = new System.Drawing.Point(0, 0);
			this.label_RoadNameTitle.Name = "label_RoadNameTitle";
			this.label_RoadNameTitle.Size = new System.Drawing.Size(48, 20);
			this.label_RoadNameTitle.TabIndex = 5;
			this.label_RoadNameTitle.Text = "路線:";
			// 
			// label_RoadName
			// 
			this.label_RoadName.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_RoadName.Location = new System.Drawing.Point(48, 0);
			this.label_RoadName.Name = "label_RoadName";
			this.label_RoadName.Size = new System.Drawing.Size(552, 20);
			this.label_RoadName.TabIndex = 4;
			this.label_RoadName.Text = "-";
			// 
			// roadCadControl
			// 
			this.roadCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.roadCadControl.Location = new System.Drawing.Point(0, 38);
			this.roadCadControl.Name = "roadCadControl";
			this.roadCadControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.None;
			this.roadCadControl.ShowAzimuth = true;
			this.roadCadControl.ShowScale = true;
			this.roadCadControl.Size = new System.Drawing.Size(600, 360);
			this.roadCadControl.TabIndex = 3;
			// 
			// label_XSectionName
			// 
			this.label_XSectionName.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_XSectionName.Location = new System.Drawing.Point(48, 18);
			this.label_XSectionName.Name = "label_XSectionName";
			this.label_XSectionName.Size = new System.Drawing.Size(279, 20);
			this.label_XSectionName.TabIndex = 2;
			this.label_XSectionName.Text = "NO.01+00.000";
			// 
			// label_XSectionNameTitle
			// 
			this.label_XSectionNameTitle.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_XSectionNameTitle.Location = new System.Drawing.Point(0, 18);
			this.label_XSectionNameTitle.Name = "label_XSectionNameTitle";
			this.label_XSectionNameTitle.Size = new System.Drawing.Size(48, 20);
			this.label_XSectionNameTitle.TabIndex = 1;
			this.label_XSectionNameTitle.Text = "断面:";
			// 
			// cadButtonControl
			// 
			this.cadButtonControl.ButtonType = CadButtonControl.CadButtonType.TinyCadButton;
			this.cadButtonControl.CadControl = this.roadCadControl;
			this.cadButtonControl.DisplayRateVisible = false;
			this.cadButtonControl.Location = new System.Drawing.Point(599, 38);
			this.cadButtonControl.Name = "cadButtonControl";
			this.cadButtonControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.None;
			this.cadButtonControl.Size = new System.Drawing.Size(32, 169);
			this.cadButtonControl.TabIndex = 0;
			//
			// roadCadComponent
			//
			this.roadCadComponent.CurrentRotation = global::ObveDex.Mobile.Cad.CadControl.Rotation.DEG0;
            //
            // BaseMapRoadForm
            //
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.MapTsIcon = MapTsType.Nothing;
            this.Name = "BaseMapRoadForm";
			this.PanelBottom = false;
            this.Text = "中心線";
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
