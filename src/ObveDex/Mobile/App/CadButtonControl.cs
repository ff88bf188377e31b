/*
 * Places a button panel taken from a CadButtonForm beside a CadControl, sizes itself to that panel
 * and keeps both in step as the CAD moves or resizes. Assigning CadControl picks the panel that
 * matches ButtonType, adds it as a child and subscribes once to the CAD's Resize and ParentChanged
 * events. ParentChanged also moves the form's display-rate panel into the CAD's parent, below the
 * CAD's right end. m_SizeEnableFlag marks the sizes this control sets itself, so the Resize
 * handler can snap any other size back to the panel's. Rotation clicks from the form are re-raised
 * as RotateButton_Click, and OperationMode is pushed to both the CAD and the form.
 */
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.UIParts;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// Cadボタンの自動表示機能を有するユーザコントロールです。
	/// </summary>
	public class CadButtonControl : UserControl
	{
		/// <summary>
		/// Created once per instance in the constructor. It supplies the button panels and the
		/// display-rate panel; this control only places them.
		/// </summary>
		CadButtonForm m_CadButtonForm = null;	//Cadボタンフォーム
		Panel m_PanelCadButton = null;	//Cadボタンのパネル
		Panel m_PanelDisplayRate = null;	//表示比率ボタンのパネル
		/// <summary>Cadボタンの種類</summary>
		public enum CadButtonType
		{
			TinyCadButton,		//小型Cadボタン
			TinyCadButtonRotation,	//小型Cadボタン/回転ボタン付き
			WideCadButton,		//大型Cadボタン
			WideCadButtonRotation	//大型Cadボタン/回転ボタン付き
		}
		CadControl m_CadControl = null;
		CadButtonType m_ButtonType;		//表示するボタンタイプを代入します。
		/// <summary>
		/// 表示比率ボタンの表示/非表示、表示比率ボタンがなければ無視されます。
		/// 非表示にした場合、CadControlの横位置に合わすようにします。
		/// </summary>
		bool m_DisplayRateVisible;
		/// <summary>Cadボタンのサイズ初期化中フラグ</summary>
		bool m_SizeInitFlag;

		#region Designer generated code

		/// <summary> 
        /// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion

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
		
		#region Component Designer generated code
		/// <summary>
		/// Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CadButtonControl));
			this.SuspendLayout();
			// 
			// CadButtonControl
			// 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Name = "CadButtonControl";
			resources.ApplyResources(this, "$this");
			this.Resize += new System.EventHandler(this.cadButtonControl_Resize);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>ボタンClickイベントを定義</summary>
		public event EventHandler RotateButton_Click;

		/// <summary>操作モードを代入します。</summary>
		private CadControl.OpeMode m_OperationMode = CadControl.OpeMode.ZoomWindow;

		/// <summary>自動表示機能を有するCadボタンのコンストラクタです。</summary>
		public CadButtonControl()
		{
			if(m_CadButtonForm == null)
			{
				m_CadButtonForm = new CadButtonForm();
				m_CadButtonForm.RotationButton_Click += new EventHandler(RotationButton_Click);
			}
			// The flag is false while InitializeComponent runs, so designer sizes pass through the
			// Size setter. It is true afterwards, so later Size assignments from outside are
			// dropped.
			m_SizeInitFlag = false;
			InitializeComponent();
			m_SizeInitFlag = true;
		}

		/// <summary>
		/// 使用するCadを取得、設定します。
		/// </summary>
		public CadControl CadControl
		{
			get
			{
				return m_CadControl;
			}
			set
			{
				if(value != null)
				{
					// Null assignments are ignored. flag is true when a CadControl was already
					// set, so Resize and ParentChanged are subscribed only on the first non-null
					// assignment and never twice.
					bool flag = false;
					if (m_CadControl != null)
					{
						flag = true;
					}
					m_CadControl = value;
					m_CadButtonForm.CadControl = value;
					AddToParentCadButton();
					if(!flag)
					{
						m_CadControl.Resize += new EventHandler(cadControl_Resize);
						m_CadControl.ParentChanged += new EventHandler(cadControl_ParentChanged);
					}
				}
			}
		}

		/// <summary>表示するボタンのパネルを追加</summary>
		void AddToParentCadButton()
		{
			if(m_PanelCadButton != null)
			{
				// Removing the old panel first keeps a single button panel as a child when
				// ButtonType changes.
				Controls.Remove(m_PanelCadButton);
			}
			switch(ButtonType)
			{
				case CadButtonType.TinyCadButton:
					m_PanelCadButton = m_CadButtonForm.TypeTiny;
					break;
				case CadButtonType.TinyCadButtonRotation:
					m_PanelCadButton = m_CadButtonForm.TypeTinyRotation;
					break;
				case CadButtonType.WideCadButton:
					m_PanelCadButton = m_CadButtonForm.TypeWide;
					break;
				case CadButtonType.WideCadButtonRotation:
					m_PanelCadButton = m_CadButtonForm.TypeWideRotation;
					break;
			}
			if(m_PanelCadButton != null)
			{
				m_PanelCadButton.Location = new Point(0,0);
				Controls.Add(m_PanelCadButton);
			}
			// The position is refreshed after the swap because this control's size follows the
			// chosen panel's size.
			SetNewLocation();
		}

		/// <summary>Cadの場所にボタンの位置を合わせる</summary>
		void SetNewLocation()
		{
			if(m_CadControl == null)
			{
				return;
			}
			Rectangle rtCad = new Rectangle(m_CadControl.Location.X, m_CadControl.Location.Y, m_CadControl.Width, m_CadControl.Height);
			if(m_PanelCadButton != null)
			{
                // The control sits at the CAD's top edge, one pixel left of its right edge. For a
                // CAD at (10, 20) with width 200, Right is 210, so the control goes to (209, 20).
                base.Location = new Point(rtCad.Right - 1, rtCad.Top);

                // m_SizeEnableFlag stops cadButtonControl_Resize from undoing this size change.
                m_SizeEnableFlag = true;
                base.Size = m_PanelCadButton.Size;
                m_SizeEnableFlag = false;
            }
			if(m_PanelDisplayRate != null)
			{
				// Right-aligned with the CAD and placed just below it. A panel 50 wide, with a CAD
				// whose right edge is 210 and bottom is 320, goes to (160, 320).
				m_PanelDisplayRate.Location = new Point(rtCad.Right - m_PanelDisplayRate.Width, rtCad.Bottom - 0);	// 表示比率ボタンの位置はCAD下辺右下にある
				m_PanelDisplayRate.Visible = DisplayRateVisible;
			}
		}

		/// <summary>このインスタンスに表示するCadボタンを指定する</summary>
		public CadButtonType ButtonType
		{
			set
			{
				m_ButtonType = value;
				// Before any panel is shown, the value is only stored, and the CadControl setter
				// applies it later.
				if(m_PanelCadButton != null)
				{
					AddToParentCadButton();
				}
			}
			get
			{
				return m_ButtonType;
			}
		}

		/// <summary>
		/// 表示比率ボタンの表示/非表示、表示比率ボタンがなければ無視されます。
		/// 非表示にした場合、CadControlの横位置に合わすようにします。
		/// </summary>
		public bool DisplayRateVisible
		{
			set
			{
				m_DisplayRateVisible = value;
				SetNewLocation();
			}
			get
			{
				return m_DisplayRateVisible;
			}
		}

		/// <summary>UIのCadの操作モードをした時の動作に変更する</summary>
		public CadControl.OpeMode OperationMode
		{
			set
			{
				m_OperationMode = value;
				// The mode is pushed to the CAD and to the button form so both match the stored
				// value.
				if(m_CadControl != null)
				{
					m_CadControl.OperationMode = value;
				}
				if(m_CadButtonForm != null)
				{
					m_CadButtonForm.OperationMode = value;
				}
			}
			get
			{
				return m_OperationMode;
			}
		}

		/// <summary>
		/// Cadボタンのサイズ設定中フラグ（設定中はサイズ変更イベントでの再設定を行わない）
		/// </summary>
        bool m_SizeEnableFlag;
		
		/// <summary>自分のサイズを取得/設定</summary>
		public new Size Size 
		{
			get
			{
				return base.Size;
			}
			set
			{
				//Frameworkには親、自分にSizeを入れた後に、スケール10%で作られたものを×1.1する不具合を回避する方法
				if(m_SizeInitFlag)
				{
					return;
				}
				base.Size = value;
			}
		}
		
		/// <summary>自分の位置を取得/設定(Frameworkの不具合対策)</summary>
		public new Point Location 
		{
			get
			{
				return base.Location;
			}
			set
			{
				//Frameworkには親、自分に座標を入れた後に、スケール10%で作られたものを×1.1する不具合を回避する方法
			}
		}

		/// <summary>
		/// デザイナ上とWindows OSの解像度の違いで子コントロールのサイズが変わってしまうので初期化する
		/// </summary>
		public void SetInitVerticalRate()
		{
			m_CadButtonForm.SetInitVerticalRate();
		}

		/// <summary>CadControlのサイズ変更イベント</summary>
		void cadControl_Resize(object sender, EventArgs e)
		{
			try
			{
				SetNewLocation();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>CadControlの位置が変わったときのイベント</summary>
		void cadControl_ParentChanged(object sender, EventArgs e)
		{
			try
			{
				if(m_CadControl == null)
				{
					return;
				}
				// Nothing can be attached until the CAD has a parent.
				if(m_CadControl.Parent == null)
				{
					return;
				}
				Control parentControl = m_CadControl.Parent;
				if(m_PanelDisplayRate != null)
				{
					// Removed before being added again so the panel is not in the parent's
					// collection twice.
					parentControl.Controls.Remove(m_PanelDisplayRate);
				}
				//表示比率ボタン
				if(m_CadButtonForm.PanelDisplayRate != null)
				{
					m_PanelDisplayRate = m_CadButtonForm.PanelDisplayRate;
					parentControl.Controls.Add(m_PanelDisplayRate);
					// Takes the parent's background colour so the panel blends into it.
					m_PanelDisplayRate.BackColor = parentControl.BackColor;
				}
				SetNewLocation();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>Cadボタンのサイズ変更時の処理</summary>
		void cadButtonControl_Resize(object sender, EventArgs e)
		{
			try
			{
                // Any resize not started by SetNewLocation is undone by snapping back to the panel
                // size.
                if (!m_SizeEnableFlag)
                {
                    if (m_PanelCadButton != null)
                    {
                        base.Size = m_PanelCadButton.Size;
                    }
                }
            }
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>画面回転ボタンが押されたらForm上の回転ボタンを叩く</summary>
		void RotationButton_Click(object sender, EventArgs e)
		{
			try
			{
				// Re-raises the form's rotation click to this control's subscribers, passing on
				// the original sender.
				if(RotateButton_Click != null)
				{
					RotateButton_Click(sender, e);
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>親コントロールとの間の処理を実行する</summary>
		public void DoParentChanged()
		{
			// ParentChanged fires only on a change, so callers use this when the CAD already had a
			// parent before it was assigned here.
			cadControl_ParentChanged(this, EventArgs.Empty);
		}

		/// <summary>ボタンの最小化をする</summary>
		/// <param name="size">ボタンのサイズ</param>
		public void ChangeSize(Size size)
		{
			// A CadControl must have been set first, because m_PanelCadButton is used directly
			// here. Both the form's panel and the shown panel are resized, then
			// AddToParentCadButton re-adds the panel and moves this control.
			m_CadButtonForm.SetPanelSize(ButtonType,size);
			m_PanelCadButton.Size = size;
			AddToParentCadButton();
		}
	}
}
