/*
 * Lets the user choose a folder and type a file name for an XML output, then joins them into
 * FullPath and passes control to ButtonOK_Click subscribers. When the page loads it proposes a
 * default ".xml" name in the shown folder, built from the name of the file at MyMenuXML.FullPath.
 * The folder button opens a folder picker whose result replaces the shown folder. The folder and
 * file name live only in label_Path and textBox_File.
 */
namespace ObveDex.Mobile.App {
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using ObveDex.Mobile.UIParts;
    using System.IO;

    /// <summary>
    /// MyMenu Output Setting Form
    /// </summary>
    internal class MyMenuOutputSettingForm : BaseFormNextPrev {
        #region Private Declarations

        private IContainer components = null;
        private BaseButton button_Folder;
        private Label label_Path;
        private ObveDex.Mobile.UIParts.TextBoxString textBox_File;
        private Label label_File;

        /// <summary>
        /// Raised only after the file name passes its check and FullPath has been set.
        /// </summary>
        private EventHandler okClickEvent;

        public event EventHandler ButtonOK_Click {
            add {
                okClickEvent += value;
            }
            remove {
                okClickEvent -= value;
            }
        }

        #endregion
        //--------------------------

        #region Designer

        private void form_ButtonOK_Click(object sender, EventArgs e) {
            Event_ButtonOK_Click(sender, e);
        }

        private void form_ButtonCancel_Click(object sender, EventArgs e) {
            Event_ButtonCancel_Click(sender, e);
        }

        private void button_Folder_Click(object sender, EventArgs e) {
            Event_ButtonFolder_Click(sender, e);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyMenuOutputSettingForm));
            this.button_Folder = new ObveDex.Mobile.UIParts.BaseButton();
            this.label_Path = new System.Windows.Forms.Label();
            this.textBox_File = new ObveDex.Mobile.UIParts.TextBoxString(this.components);
            this.label_File = new System.Windows.Forms.Label();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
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
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.button_Folder);
            this.panel_Top.Controls.Add(this.label_Path);
            this.panel_Top.Controls.Add(this.textBox_File);
            this.panel_Top.Controls.Add(this.label_File);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // button_Folder
            // 
            this.button_Folder.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_Folder.Icon_Disable = null;
            this.button_Folder.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            resources.ApplyResources(this.button_Folder, "button_Folder");
            this.button_Folder.Name = "button_Folder";
            this.button_Folder.Click += new System.EventHandler(this.button_Folder_Click);
            // 
            // label_Path
            // 
            resources.ApplyResources(this.label_Path, "label_Path");
            this.label_Path.Name = "label_Path";
            // 
            // textBox_File
            // 
            resources.ApplyResources(this.textBox_File, "textBox_File");
            this.textBox_File.Name = "textBox_File";
            this.textBox_File.TwoByte = ObveDex.Mobile.UIParts.StringType.ASCII;
            // 
            // label_File
            // 
            resources.ApplyResources(this.label_File, "label_File");
            this.label_File.Name = "label_File";
            // 
            // MyMenuOutputSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "main_mymenu_out";
            this.Name = "MyMenuOutputSettingForm";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
        //--------------------------

        #region Public Interface

        public MyMenuOutputSettingForm() {
            InitializeComponent();
        }

        /// <summary>
        /// Written only by the OK handler, so it stays null until the first accepted OK.
        /// </summary>
        public string FullPath {
            get;
            set;
        }
        /// <summary>
        /// Stored as the label's text, so the folder picker's result and what the user sees are
        /// always the same value.
        /// </summary>
        public string InitialDirectory {
            get {
                return label_Path.Text;
            }
            set {
                label_Path.Text = value;
            }
        }
        public string InitialFileName {
            get {
                return textBox_File.Text;
            }
            set {
                textBox_File.Text = value;
            }
        }

        #endregion
        //--------------------------

        #region Events

        private void Event_ButtonOK_Click(object sender, EventArgs e) {
            try {
                // check user's entry
                if (!FileTools.CheckFileName(InitialFileName)) {
                    return;
                }

                // For example, folder "\Jobs" and name "menu.xml" give "\Jobs\menu.xml". A rooted
                // name would replace the folder entirely.
                FullPath = Path.Combine(InitialDirectory, InitialFileName);

                // 残りの処理は画面側で実施
                if (okClickEvent != null) {
                    // Writing the file and closing the form are left to the subscriber. This
                    // handler does neither.
                    okClickEvent(this, e);
                }

            } catch (Exception ex) {
                // Exceptions are shown to the user instead of leaving the click handler.
                ExceptionMessage.Show(ex);
            }
        }

        private void Event_ButtonCancel_Click(object sender, EventArgs e) {
            try {
                Close();
            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }

        private void Event_ButtonFolder_Click(object sender, EventArgs e) {
            try {
                // display file dialog
                FilerForm filerForm = new FilerForm();
                filerForm.FileChoice = FilerForm.ChoceType.Folder;
                filerForm.FileName = string.Empty;
                // The picker always starts at the job path rather than the folder currently shown.
                filerForm.InitialDirectory = JobInfoPrmIO.JobPath;
                if (DialogResult.OK == filerForm.ShowDialog()) {
                    InitialDirectory = filerForm.InitialDirectory;
                }

            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion

        protected override void OnPageLoad() {
            try {
                base.OnPageLoad();
                button_Folder.Icon = AppResources.LoadIcon(IconType.File);

                // ファイル名の初期値を設定
                string filename = Path.GetFileNameWithoutExtension(MyMenuXML.FullPath);
                string defaultFile = string.Empty;
                if (FileTools.GetDefaultFileName(InitialDirectory, filename, ".xml", ref defaultFile)) {
                    InitialFileName = defaultFile;
                } else {
                    InitialFileName = string.Empty;
                }

            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }
    }
}
