/*
 * Drives an attached CadControl from a stack of buttons: zoom window, pan, zoom extent, optional
 * zoom in and out, optional view rotation, and a display-rate picker. A caller picks one of four
 * layouts by reading a Type* panel getter. That getter points the shared button_Map* fields at
 * that panel's buttons and sets their icons, and SetPanelSize then sizes and stacks whichever
 * buttons were bound. Zoom window and Pan are toggles: pressing one saves the control's current
 * OperationMode in m_OperationMode, and releasing either writes it back. One-shot commands release
 * both toggles before acting. The zoom and pan handlers do nothing while no CadControl is
 * attached, rotation still raises RotationButton_Click, and every handler reports exceptions
 * through ExceptionMessage.Show.
 */
namespace ObveDex.Mobile.App
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using ObveDex.Mobile.Cad;
    using ObveDex.Mobile.UIParts;

    internal sealed class CadButtonForm : Form
    {
        /// <summary>
        /// Positions in m_ListIcon. MapZoomRotation is the slot that SetIconArray fills with the
        /// Rotation icon, the last one it loads.
        /// </summary>
        private enum IconArrNo
        {
            MapZoomIn = 0,
            MapZoomOut,
            MapPan,
            MapZoomExt,
            MapZoomWnd,
            MapZoomRotation,
        }
        /// <summary>
        /// Indexed by IconArrNo. The form owns these icons and disposes them in Dispose.
        /// </summary>
        private List<Icon> m_ListIcon = new List<Icon>();
        /// <summary>
        /// Mode written back to the CadControl whenever Zoom window or Pan is released. A press
        /// overwrites it with the control's mode at that moment, and the OperationMode setter can
        /// overwrite it from outside.
        /// </summary>
        private CadControl.OpeMode m_OperationMode
            = CadControl.OpeMode.None;

        /// <summary>
        /// Fixed step passed to ZoomIn and ZoomOut on every click. Both directions use the same
        /// value.
        /// </summary>
        const int m_InRate = 20;
        const int m_OutRate = 20;

        /// <summary>
        /// Passed to the ComboBoxString constructor and disposed only on the disposing path of
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Four alternative layouts share this form. Tiny holds zoom window, pan and extent, TinyR
        /// adds rotation, Wide adds zoom in and out, and WideR adds both. Each command has a
        /// separate button on every panel, and all of them share one Click handler.
        /// </summary>
        private Panel panel_Tiny;
        private BaseButton button_ZoomExtTiny;
        private BaseButton button_PanTiny;
        private BaseButton button_ZoomWndTiny;
        private Panel panel_Wide;
        private BaseButton button_ZoomOutWide;
        private BaseButton button_ZoomInWide;
        private BaseButton button_ZoomExtWide;
        private BaseButton button_PanWide;
        private BaseButton button_ZoomWndWide;
        private Panel panel_TinyR;
        private BaseButton button_RotationTiny;
        private BaseButton button_ZoomExtTinyR;
        private BaseButton button_PanTinyR;
        private BaseButton button_ZoomWndTinyR;
        private Panel panel_WideR;
        private BaseButton button_RotationWide;
        private BaseButton button_ZoomOutWideR;
        private BaseButton button_ZoomInWideR;
        private BaseButton button_ZoomExtWideR;
        private BaseButton button_PanWideR;
        private BaseButton button_ZoomWndWideR;
        private ComboBoxString comboBox_DisplayRate;
        private Label label_DisplayRate;
        private Panel panel_DisplayRate;

        /// <summary>
        /// None of these are created in InitializeComponent. They alias the buttons of whichever
        /// panel a Type* getter bound last, and the icon, size and click logic reaches buttons only
        /// through them. button_MapRotation stays null until a Rotation getter is read.
        /// </summary>
        private BaseButton button_MapZoomIn;
        private BaseButton button_MapZoomOut;
        private BaseButton button_MapPan;
        private BaseButton button_MapZoomExt;
        private BaseButton button_MapZoomWnd;
        private BaseButton button_MapRotation;

        /// <summary>
        /// Null until the CadControl property is set.
        /// </summary>
        private CadControl m_CadControl;

        public CadButtonForm()
        {
            this.InitializeComponent();
            // Must run before any Type* getter is read, because those getters index into
            // m_ListIcon.
            this.SetIconArray();
            // Selecting index 2 here raises SelectedIndexChanged, but no CadControl is attached
            // yet, so it only sets the picker's initial value.
            this.comboBox_DisplayRate.SelectedIndex = 2;
        }

        /// <summary>
        /// Icons are disposed on both the disposing and finalizer paths, because they are loaded
        /// into m_ListIcon rather than registered with components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            foreach (Icon ico in m_ListIcon)
            {
                ico.Dispose();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ApplyResources looks up layout, text and images by the string key passed with each
        /// control, so renaming a control also means renaming its resource keys. The combo items
        /// are read by key in order, and that order is the index order that
        /// comboBox_DisplayRate_SelectedIndexChanged maps to rates.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CadButtonForm));
            this.panel_Tiny = new System.Windows.Forms.Panel();
            this.button_ZoomExtTiny = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_PanTiny = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_ZoomWndTiny = new ObveDex.Mobile.UIParts.BaseButton();
            this.panel_Wide = new System.Windows.Forms.Panel();
            this.button_ZoomOutWide = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_ZoomInWide = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_ZoomExtWide = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_PanWide = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_ZoomWndWide = new ObveDex.Mobile.UIParts.BaseButton();
            this.panel_TinyR = new System.Windows.Forms.Panel();
            this.button_RotationTiny = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_ZoomExtTinyR = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_PanTinyR = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_ZoomWndTinyR = new ObveDex.Mobile.UIParts.BaseButton();
            this.panel_WideR = new System.Windows.Forms.Panel();
            this.button_RotationWide = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_ZoomOutWideR = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_ZoomInWideR = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_ZoomExtWideR = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_PanWideR = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_ZoomWndWideR = new ObveDex.Mobile.UIParts.BaseButton();
            this.comboBox_DisplayRate = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_DisplayRate = new System.Windows.Forms.Label();
            this.panel_DisplayRate = new System.Windows.Forms.Panel();
            this.panel_Tiny.SuspendLayout();
            this.panel_Wide.SuspendLayout();
            this.panel_TinyR.SuspendLayout();
            this.panel_WideR.SuspendLayout();
            this.panel_DisplayRate.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Tiny
            // 
            this.panel_Tiny.Controls.Add(this.button_ZoomExtTiny);
            this.panel_Tiny.Controls.Add(this.button_PanTiny);
            this.panel_Tiny.Controls.Add(this.button_ZoomWndTiny);
            resources.ApplyResources(this.panel_Tiny, "panel_Tiny");
            this.panel_Tiny.Name = "panel_Tiny";
            // 
            // button_ZoomExtTiny
            // 
            this.button_ZoomExtTiny.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_ZoomExtTiny.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_ZoomExtTiny, "button_ZoomExtTiny");
            this.button_ZoomExtTiny.Name = "button_ZoomExtTiny";
            this.button_ZoomExtTiny.Click += new System.EventHandler(this.button_ZoomExt_Click);
            // 
            // button_PanTiny
            // 
            this.button_PanTiny.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_PanTiny.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_PanTiny, "button_PanTiny");
            this.button_PanTiny.Name = "button_PanTiny";
            this.button_PanTiny.Click += new System.EventHandler(this.button_Pan_Click);
            // 
            // button_ZoomWndTiny
            // 
            this.button_ZoomWndTiny.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_ZoomWndTiny.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_ZoomWndTiny, "button_ZoomWndTiny");
            this.button_ZoomWndTiny.Name = "button_ZoomWndTiny";
            this.button_ZoomWndTiny.Click += new System.EventHandler(this.button_ZoomWnd_Click);
            // 
            // panel_Wide
            // 
            this.panel_Wide.Controls.Add(this.button_ZoomOutWide);
            this.panel_Wide.Controls.Add(this.button_ZoomInWide);
            this.panel_Wide.Controls.Add(this.button_ZoomExtWide);
            this.panel_Wide.Controls.Add(this.button_PanWide);
            this.panel_Wide.Controls.Add(this.button_ZoomWndWide);
            resources.ApplyResources(this.panel_Wide, "panel_Wide");
            this.panel_Wide.Name = "panel_Wide";
            // 
            // button_ZoomOutWide
            // 
            this.button_ZoomOutWide.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_ZoomOutWide.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_ZoomOutWide, "button_ZoomOutWide");
            this.button_ZoomOutWide.Name = "button_ZoomOutWide";
            this.button_ZoomOutWide.Click += new System.EventHandler(this.button_ZoomOut_Click);
            // 
            // button_ZoomInWide
            // 
            this.button_ZoomInWide.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_ZoomInWide.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_ZoomInWide, "button_ZoomInWide");
            this.button_ZoomInWide.Name = "button_ZoomInWide";
            this.button_ZoomInWide.Click += new System.EventHandler(this.button_ZoomIn_Click);
            // 
            // button_ZoomExtWide
            // 
            this.button_ZoomExtWide.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_ZoomExtWide.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_ZoomExtWide, "button_ZoomExtWide");
            this.button_ZoomExtWide.Name = "button_ZoomExtWide";
            this.button_ZoomExtWide.Click += new System.EventHandler(this.button_ZoomExt_Click);
            // 
            // button_PanWide
            // 
            this.button_PanWide.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_PanWide.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_PanWide, "button_PanWide");
            this.button_PanWide.Name = "button_PanWide";
            this.button_PanWide.Click += new System.EventHandler(this.button_Pan_Click);
            // 
            // button_ZoomWndWide
            // 
            this.button_ZoomWndWide.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_ZoomWndWide.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_ZoomWndWide, "button_ZoomWndWide");
            this.button_ZoomWndWide.Name = "button_ZoomWndWide";
            this.button_ZoomWndWide.Click += new System.EventHandler(this.button_ZoomWnd_Click);
            // 
            // panel_TinyR
            // 
            this.panel_TinyR.Controls.Add(this.button_RotationTiny);
            this.panel_TinyR.Controls.Add(this.button_ZoomExtTinyR);
            this.panel_TinyR.Controls.Add(this.button_PanTinyR);
            this.panel_TinyR.Controls.Add(this.button_ZoomWndTinyR);
            resources.ApplyResources(this.panel_TinyR, "panel_TinyR");
            this.panel_TinyR.Name = "panel_TinyR";
            // 
            // button_RotationTiny
            // 
            this.button_RotationTiny.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_RotationTiny.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_RotationTiny, "button_RotationTiny");
            this.button_RotationTiny.Name = "button_RotationTiny";
            this.button_RotationTiny.Click += new System.EventHandler(this.button_Rotation_Click);
            // 
            // button_ZoomExtTinyR
            // 
            this.button_ZoomExtTinyR.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_ZoomExtTinyR.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_ZoomExtTinyR, "button_ZoomExtTinyR");
            this.button_ZoomExtTinyR.Name = "button_ZoomExtTinyR";
            this.button_ZoomExtTinyR.Click += new System.EventHandler(this.button_ZoomExt_Click);
            // 
            // button_PanTinyR
            // 
            this.button_PanTinyR.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_PanTinyR.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_PanTinyR, "button_PanTinyR");
            this.button_PanTinyR.Name = "button_PanTinyR";
            this.button_PanTinyR.Click += new System.EventHandler(this.button_Pan_Click);
            // 
            // button_ZoomWndTinyR
            // 
            this.button_ZoomWndTinyR.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_ZoomWndTinyR.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_ZoomWndTinyR, "button_ZoomWndTinyR");
            this.button_ZoomWndTinyR.Name = "button_ZoomWndTinyR";
            this.button_ZoomWndTinyR.Click += new System.EventHandler(this.button_ZoomWnd_Click);
            // 
            // panel_WideR
            // 
            this.panel_WideR.Controls.Add(this.button_RotationWide);
            this.panel_WideR.Controls.Add(this.button_ZoomOutWideR);
            this.panel_WideR.Controls.Add(this.button_ZoomInWideR);
            this.panel_WideR.Controls.Add(this.button_ZoomExtWideR);
            this.panel_WideR.Controls.Add(this.button_PanWideR);
            this.panel_WideR.Controls.Add(this.button_ZoomWndWideR);
            resources.ApplyResources(this.panel_WideR, "panel_WideR");
            this.panel_WideR.Name = "panel_WideR";
            // 
            // button_RotationWide
            // 
            this.button_RotationWide.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_RotationWide.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_RotationWide, "button_RotationWide");
            this.button_RotationWide.Name = "button_RotationWide";
            this.button_RotationWide.Click += new System.EventHandler(this.button_Rotation_Click);
            // 
            // button_ZoomOutWideR
            // 
            this.button_ZoomOutWideR.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_ZoomOutWideR.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_ZoomOutWideR, "button_ZoomOutWideR");
            this.button_ZoomOutWideR.Name = "button_ZoomOutWideR";
            this.button_ZoomOutWideR.Click += new System.EventHandler(this.button_ZoomOut_Click);
            // 
            // button_ZoomInWideR
            // 
            this.button_ZoomInWideR.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_ZoomInWideR.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_ZoomInWideR, "button_ZoomInWideR");
            this.button_ZoomInWideR.Name = "button_ZoomInWideR";
            this.button_ZoomInWideR.Click += new System.EventHandler(this.button_ZoomIn_Click);
            // 
            // button_ZoomExtWideR
            // 
            this.button_ZoomExtWideR.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_ZoomExtWideR.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_ZoomExtWideR, "button_ZoomExtWideR");
            this.button_ZoomExtWideR.Name = "button_ZoomExtWideR";
            this.button_ZoomExtWideR.Click += new System.EventHandler(this.button_ZoomExt_Click);
            // 
            // button_PanWideR
            // 
            this.button_PanWideR.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_PanWideR.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_PanWideR, "button_PanWideR");
            this.button_PanWideR.Name = "button_PanWideR";
            this.button_PanWideR.Click += new System.EventHandler(this.button_Pan_Click);
            // 
            // button_ZoomWndWideR
            // 
            this.button_ZoomWndWideR.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_ZoomWndWideR.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_ZoomWndWideR, "button_ZoomWndWideR");
            this.button_ZoomWndWideR.Name = "button_ZoomWndWideR";
            this.button_ZoomWndWideR.Click += new System.EventHandler(this.button_ZoomWnd_Click);
            // 
            // comboBox_DisplayRate
            // 
            this.comboBox_DisplayRate.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_DisplayRate.Items.Add(resources.GetString("comboBox_DisplayRate.Items"));
            this.comboBox_DisplayRate.Items.Add(resources.GetString("comboBox_DisplayRate.Items1"));
            this.comboBox_DisplayRate.Items.Add(resources.GetString("comboBox_DisplayRate.Items2"));
            this.comboBox_DisplayRate.Items.Add(resources.GetString("comboBox_DisplayRate.Items3"));
            resources.ApplyResources(this.comboBox_DisplayRate, "comboBox_DisplayRate");
            this.comboBox_DisplayRate.Name = "comboBox_DisplayRate";
            this.comboBox_DisplayRate.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            this.comboBox_DisplayRate.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            this.comboBox_DisplayRate.SelectedIndexChanged += new System.EventHandler(this.comboBox_DisplayRate_SelectedIndexChanged);
            // 
            // label_DisplayRate
            // 
            resources.ApplyResources(this.label_DisplayRate, "label_DisplayRate");
            this.label_DisplayRate.Name = "label_DisplayRate";
            // 
            // panel_DisplayRate
            // 
            this.panel_DisplayRate.Controls.Add(this.label_DisplayRate);
            this.panel_DisplayRate.Controls.Add(this.comboBox_DisplayRate);
            resources.ApplyResources(this.panel_DisplayRate, "panel_DisplayRate");
            this.panel_DisplayRate.Name = "panel_DisplayRate";
            // 
            // CadButtonForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel_DisplayRate);
            this.Controls.Add(this.panel_WideR);
            this.Controls.Add(this.panel_TinyR);
            this.Controls.Add(this.panel_Wide);
            this.Controls.Add(this.panel_Tiny);
            this.Name = "CadButtonForm";
            this.Closed += new System.EventHandler(this.form_Closed);
            this.panel_Tiny.ResumeLayout(false);
            this.panel_Wide.ResumeLayout(false);
            this.panel_TinyR.ResumeLayout(false);
            this.panel_WideR.ResumeLayout(false);
            this.panel_DisplayRate.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Icons are added in the same order as the IconArrNo members, so the enum value doubles as
        /// the list index. Keep the two in step when adding or reordering an icon.
        /// </summary>
        private void SetIconArray()
        {
            m_ListIcon.Clear();
            this.m_ListIcon.Add(AppResources.LoadIcon(IconType.MapZoomIn));
            this.m_ListIcon.Add(AppResources.LoadIcon(IconType.MapZoomOut));
            this.m_ListIcon.Add(AppResources.LoadIcon(IconType.MapPan));
            this.m_ListIcon.Add(AppResources.LoadIcon(IconType.MapZoomExt));
            this.m_ListIcon.Add(AppResources.LoadIcon(IconType.MapZoomWnd));
            this.m_ListIcon.Add(AppResources.LoadIcon(IconType.Rotation));
        }

        private void form_Closed(object sender, EventArgs e)
        {
            this.Font = null;
        }

        /// <summary>
        /// Raised on every rotation click. When a CadControl is attached, it is raised after the
        /// view has been rotated, and it is also raised when none is attached.
        /// </summary>
        internal event EventHandler RotationButton_Click;

        /// <summary>
        /// Attaching a control does not apply the picker's current rate. SetInitVerticalRate resets
        /// the picker and applies the rate once a control is present.
        /// </summary>
        public CadControl CadControl
        {
            set
            {
                m_CadControl = value;
            }
            get
            {
                return m_CadControl;
            }
        }

        /// <summary>
        /// Setting this changes only the mode that the next release of Zoom window or Pan restores.
        /// The CadControl's own mode is left as it is.
        /// </summary>
        public CadControl.OpeMode OperationMode
        {
            set
            {
                this.m_OperationMode = value;
            }
            get
            {
                return this.m_OperationMode;
            }
        }

        /// <summary>
        /// Each Type* getter points the shared button_Map* fields at its own panel's buttons. Read
        /// the getter before calling SetPanelSize or clicking a button, because those work through
        /// whichever set was bound last. Reading a getter also sets the Zoom window and Pan buttons
        /// to Lock (toggle) style.
        /// </summary>
        public Panel TypeTiny
        {
            get
            {
                this.button_MapZoomWnd = this.button_ZoomWndTiny;
                this.button_MapPan = this.button_PanTiny;
                this.button_MapZoomExt = this.button_ZoomExtTiny;
                this.SetButtonIconNormal();
                return this.panel_Tiny;
            }
        }

        /// <summary>
        /// Binds rotation but not zoom in or out. Those aliases keep whatever a Wide getter bound
        /// earlier.
        /// </summary>
        public Panel TypeTinyRotation
        {
            get
            {
                this.button_MapZoomWnd = this.button_ZoomWndTinyR;
                this.button_MapPan = this.button_PanTinyR;
                this.button_MapZoomExt = this.button_ZoomExtTinyR;
                this.button_MapRotation = this.button_RotationTiny;
                this.SetButtonIconNormal();
                this.SetButtonIconRotation();
                return this.panel_TinyR;
            }
        }

        /// <summary>
        /// Zoom in and zoom out buttons are only bound by the Wide getters. button_MapZoomIn and
        /// button_MapZoomOut stay null until one of them is read.
        /// </summary>
        public Panel TypeWide
        {
            get
            {
                this.button_MapZoomWnd = this.button_ZoomWndWide;
                this.button_MapPan = this.button_PanWide;
                this.button_MapZoomExt = this.button_ZoomExtWide;
                this.button_MapZoomIn = this.button_ZoomInWide;
                this.button_MapZoomOut = this.button_ZoomOutWide;
                this.SetButtonIconNormal();
                this.SetButtonIconInOut();
                return this.panel_Wide;
            }
        }

        /// <summary>
        /// The only getter that binds all six aliases.
        /// </summary>
        public Panel TypeWideRotation
        {
            get
            {
                this.button_MapZoomWnd = this.button_ZoomWndWideR;
                this.button_MapPan = this.button_PanWideR;
                this.button_MapZoomExt = this.button_ZoomExtWideR;
                this.button_MapZoomIn = this.button_ZoomInWideR;
                this.button_MapZoomOut = this.button_ZoomOutWideR;
                this.button_MapRotation = this.button_RotationWide;
                this.SetButtonIconNormal();
                this.SetButtonIconInOut();
                this.SetButtonIconRotation();
                return this.panel_WideR;
            }
        }

        /// <summary>
        /// Returns the picker panel without rebinding any alias, so it can be read in any order
        /// relative to the Type* getters.
        /// </summary>
        public Panel PanelDisplayRate
        {
            get
            {
                return this.panel_DisplayRate;
            }
        }

        /// <summary>
        /// Expects the zoom window, pan and extent aliases to be bound. Zoom extent keeps the
        /// Normal style from InitializeComponent because it is a one-shot command.
        /// </summary>
        private void SetButtonIconNormal()
        {
            this.button_MapZoomWnd.Icon = this.m_ListIcon[(int)IconArrNo.MapZoomWnd];
            this.button_MapZoomWnd.ButtonType = ButtonType.Toggle;
            this.button_MapPan.Icon = this.m_ListIcon[(int)IconArrNo.MapPan];
            this.button_MapPan.ButtonType = ButtonType.Toggle;
            this.button_MapZoomExt.Icon = this.m_ListIcon[(int)IconArrNo.MapZoomExt];
        }

        /// <summary>
        /// Called only from the Wide getters, right after they bind the zoom in and zoom out
        /// aliases.
        /// </summary>
        private void SetButtonIconInOut()
        {
            this.button_MapZoomIn.Icon = this.m_ListIcon[(int)IconArrNo.MapZoomIn];
            this.button_MapZoomOut.Icon = this.m_ListIcon[(int)IconArrNo.MapZoomOut];
        }

        /// <summary>
        /// Called only from the Rotation getters, after they bind button_MapRotation.
        /// </summary>
        private void SetButtonIconRotation()
        {
            this.button_MapRotation.Icon = this.m_ListIcon[(int)IconArrNo.MapZoomRotation];
        }

        /// <summary>
        /// Resets the picker to index 2 (rate 500). If a CadControl is attached and its rate
        /// differs, the change is applied through SelectedIndexChanged.
        /// </summary>
        internal void SetInitVerticalRate()
        {
            this.comboBox_DisplayRate.SelectedIndex = 2;
            this.comboBox_DisplayRate_SelectedIndexChanged(this.comboBox_DisplayRate, EventArgs.Empty);
        }

        /// <summary>
        /// Each layout stacks its buttons in one column, with heightUnit as the ceiling of Height
        /// divided by the button count. For example, a Tiny panel 100 high gives (100 + 2) / 3 =
        /// 34. An unknown type leaves every size unchanged.
        /// </summary>
        public void SetPanelSize(CadButtonControl.CadButtonType type, Size size)
        {
            // Only a default. Every named case overwrites it, and the default case never uses it.
            int heightUnit = 32;
            switch (type)
            {
                case CadButtonControl.CadButtonType.TinyCadButton:
                    // (Height + n - 1) / n rounds the division up, so n buttons at this height
                    // always cover the panel.
                    heightUnit = (size.Height + 2) / 3;
                    this.panel_Tiny.Size = size;
                    this.SetButtonSizeNormal(size.Width, heightUnit);
                    break;
                case CadButtonControl.CadButtonType.TinyCadButtonRotation:
                    heightUnit = (size.Height + 3) / 4;
                    this.panel_TinyR.Size = size;
                    this.SetButtonSizeNormal(size.Width, heightUnit);
                    // true selects slot 3, directly below the three normal buttons.
                    this.SetButtonSizeRotation(size.Width, heightUnit, true);
                    break;
                case CadButtonControl.CadButtonType.WideCadButton:
                    // For a Wide panel 100 high, (100 + 4) / 5 = 20, so the buttons sit at 0, 19,
                    // 38, 57 and 76, and the last one ends at 96.
                    heightUnit = (size.Height + 4) / 5;
                    this.panel_Wide.Size = size;
                    this.SetButtonSizeNormal(size.Width, heightUnit);
                    this.SetButtonSizeInOut(size.Width, heightUnit);
                    break;
                case CadButtonControl.CadButtonType.WideCadButtonRotation:
                    heightUnit = (size.Height + 5) / 6;
                    this.panel_WideR.Size = size;
                    this.SetButtonSizeNormal(size.Width, heightUnit);
                    this.SetButtonSizeInOut(size.Width, heightUnit);
                    // false selects slot 5, below zoom in at slot 3 and zoom out at slot 4.
                    this.SetButtonSizeRotation(size.Width, heightUnit, false);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Each button starts one pixel above the end of the previous one, so neighbouring borders
        /// overlap. Slot k sits at (height - 1) * k. With height 34, Pan is at 33 and Zoom extent
        /// at 66, which ends at 100.
        /// </summary>
        private void SetButtonSizeNormal(int width, int height)
        {
            // Zoom window's Location is not set here. It keeps the position that the resources
            // gave it, which the slot arithmetic treats as slot 0.
            this.button_MapZoomWnd.Size = new Size(width, height);
            this.button_MapPan.Size = new Size(width, height);
            this.button_MapZoomExt.Size = new Size(width, height);

            this.button_MapPan.Location = new Point(0, height - 1);
            this.button_MapZoomExt.Location = new System.Drawing.Point(0, ((height - 1) * 2));
        }

        private void SetButtonSizeInOut(int width, int height)
        {
            // Zoom in takes slot 3 and zoom out slot 4, directly after the three normal buttons.
            this.button_MapZoomIn.Size = new Size(width, height);
            this.button_MapZoomOut.Size = new Size(width, height);

            this.button_MapZoomIn.Location = new System.Drawing.Point(0, ((height - 1) * 3));
            this.button_MapZoomOut.Location = new System.Drawing.Point(0, ((height - 1) * 4));
        }

        /// <summary>
        /// The rotation button takes the slot after the last other button. That is slot 3 in the
        /// Tiny layout (after 3 buttons) and slot 5 in the Wide layout (after 5 buttons).
        /// </summary>
        private void SetButtonSizeRotation(int width, int height, bool isTiny)
        {
            int number = isTiny ? 3 : 5;

            this.button_MapRotation.Size = new Size(width, height);
            this.button_MapRotation.Location = new System.Drawing.Point(0, ((height - 1) * number));
        }

        /// <summary>
        /// Zoom window and Pan are mutually exclusive modes. The other one is released first, and
        /// that restores the saved mode. This ensures the mode captured below is the user's
        /// underlying mode and not Pan.
        /// </summary>
        private void button_ZoomWnd_Click(object sender, EventArgs e)
        {
            try
            {
                // zoomwindow
                if (this.m_CadControl != null)
                {
                    this.UnSetButtonPan();

                    if (this.button_MapZoomWnd.Pushed)
                    {
                        // The current mode is kept so that releasing the button can return to it.
                        this.m_OperationMode = m_CadControl.OperationMode;
                        this.m_CadControl.OperationMode = CadControl.OpeMode.ZoomWindow;
                    }
                    else
                    {
                        // Releasing puts back the mode saved when the button was pressed.
                        this.m_CadControl.OperationMode = this.m_OperationMode;
                        button_MapPan.Pushed = false;
                    }
                }
            }
            catch (Exception excpt)
            {
                ExceptionMessage.Show(excpt);
            }
        }

        private void button_Pan_Click(object sender, EventArgs e)
        {
            try
            {
                // pan
                if (this.m_CadControl != null)
                {
                    // Zoom window is released first, so the mode saved below is never ZoomWnd.
                    this.UnSetButtonZoomWnd();

                    if (this.button_MapPan.Pushed)
                    {
                        this.m_OperationMode = m_CadControl.OperationMode;
                        // The saved mode is the one the control had before this press. It becomes
                        // the target for the later release.
                        this.m_CadControl.OperationMode = CadControl.OpeMode.Pan;
                    }
                    else
                    {
                        // Same restore path as releasing Zoom window, so whichever toggle is
                        // released last restores the single saved mode.
                        this.m_CadControl.OperationMode = this.m_OperationMode;
                        button_MapPan.Pushed = false;
                    }
                }
            }
            catch (Exception excpt)
            {
                ExceptionMessage.Show(excpt);
            }
        }

        /// <summary>
        /// One-shot commands release any active Zoom window or Pan mode first, so the view does not
        /// stay in a drag mode after the command.
        /// </summary>
        private void button_ZoomExt_Click(object sender, EventArgs e)
        {
            try
            {
                // zoomext
                if (this.m_CadControl != null)
                {
                    this.UnSetAll();
                    // Runs after the toggles are released, so the extent is computed with the
                    // control already back in its saved mode.
                    this.m_CadControl.ZoomExtent();
                }
            }
            catch (Exception excpt)
            {
                ExceptionMessage.Show(excpt);
            }
        }

        /// <summary>
        /// The view rotation steps through 0, 90, 180, 270 and back to 0. Any other value restarts
        /// the cycle at 90.
        /// </summary>
        private void button_Rotation_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.m_CadControl != null)
                {
                    // The next step is taken from the control's current rotation, not a local
                    // counter, so rotations set elsewhere are honoured.
                    CadControl.Rotation tempRotation = this.m_CadControl.CurrentRotation;

                    switch (tempRotation)
                    {
                        case CadControl.Rotation.DEG0:
                            tempRotation = CadControl.Rotation.DEG90;
                            break;
                        case CadControl.Rotation.DEG90:
                            tempRotation = CadControl.Rotation.DEG180;
                            break;
                        case CadControl.Rotation.DEG180:
                            tempRotation = CadControl.Rotation.DEG270;
                            break;
                        case CadControl.Rotation.DEG270:
                            tempRotation = CadControl.Rotation.DEG0;
                            break;
                        default:
                            tempRotation = CadControl.Rotation.DEG90;
                            break;
                    }
                    // For example, a view at DEG270 is set to DEG0 here, which completes a full
                    // turn after four clicks.
                    this.m_CadControl.SetRotation(tempRotation);
                    // Zoom window and Pan are released after rotating, so the restored mode
                    // applies to the rotated view.
                    this.UnSetAll();
                }
                // Rotation
                if (this.RotationButton_Click != null)
                {
                    this.RotationButton_Click(sender, e);
                }
            }
            catch (Exception excpt)
            {
                ExceptionMessage.Show(excpt);
            }
        }

        private void button_ZoomIn_Click(object sender, EventArgs e)
        {
            try
            {
                // zoomin
                if (this.m_CadControl != null)
                {
                    this.UnSetAll();
                    // The same fixed step is passed on every click. Repeated clicks call ZoomIn
                    // again and do not accumulate a larger rate.
                    this.m_CadControl.ZoomIn(m_InRate);
                }
            }
            catch (Exception excpt)
            {
                ExceptionMessage.Show(excpt);
            }
        }

        private void button_ZoomOut_Click(object sender, EventArgs e)
        {
            try
            {
                // zoomout
                if (this.m_CadControl != null)
                {
                    this.UnSetAll();
                    // The step comes from m_OutRate, which is separate from m_InRate, so the two
                    // directions can be tuned independently.
                    this.m_CadControl.ZoomOut(m_OutRate);
                }
            }
            catch (Exception excpt)
            {
                ExceptionMessage.Show(excpt);
            }
        }

        /// <summary>
        /// Maps the combo index to a display rate: 0 gives 100, 1 gives 200, 2 gives 500 and 3
        /// gives 1000. A missing selection (-1) falls back to 100. The list holds four resource
        /// strings in the same order.
        /// </summary>
        private void comboBox_DisplayRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The default case and this initial value agree, so any index outside 0 to 3 gives
                // 100.
                int tempNum = 100;
                switch (this.comboBox_DisplayRate.SelectedIndex)
                {
                    case 0:
                        tempNum = 100;
                        break;
                    case 1:
                        tempNum = 200;
                        break;
                    case 2:
                        tempNum = 500;
                        break;
                    case 3:
                        tempNum = 1000;
                        break;
                    default:
                        tempNum = 100;
                        break;
                }

                // SetDisplayRate is skipped when the rate is unchanged, so re-selecting the
                // current entry does not reapply it.
                if (this.m_CadControl != null
                    && this.m_CadControl.DisplayRate != tempNum)
                {
                    // Compared against the control's current DisplayRate. After
                    // SetInitVerticalRate, a control already at 500 is not touched.
                    this.m_CadControl.SetDisplayRate(tempNum);
                }
            }
            catch (Exception excpt)
            {
                ExceptionMessage.Show(excpt);
            }
        }

        /// <summary>
        /// Both release helpers use m_CadControl without a null check, so callers must have one
        /// attached.
        /// </summary>
        private void UnSetAll()
        {
            // Zoom window is released before Pan. Through these handlers only one of them can be
            // pushed at a time, so at most one restore takes effect.
            this.UnSetButtonZoomWnd();
            this.UnSetButtonPan();
        }

        /// <summary>
        /// The saved mode is restored only if the button was actually pushed. Calling this when it
        /// is not pushed leaves the control's mode untouched.
        /// </summary>
        private void UnSetButtonZoomWnd()
        {
            if (this.button_MapZoomWnd.Pushed)
            {
                this.button_MapZoomWnd.Pushed = false;
                this.m_CadControl.OperationMode = this.m_OperationMode;
            }
        }

        /// <summary>
        /// Same rule as UnSetButtonZoomWnd, applied to Pan.
        /// </summary>
        private void UnSetButtonPan()
        {
            if (this.button_MapPan.Pushed)
            {
                // Pushed is cleared before the mode is written back, so the button shows released
                // even if setting OperationMode throws.
                this.button_MapPan.Pushed = false;
                this.m_CadControl.OperationMode = this.m_OperationMode;
            }
        }
    }
}
