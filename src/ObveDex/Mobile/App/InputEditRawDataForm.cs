/*
 * Edits one basic measure point's raw data. Assigning BasicMsrPntID loads the stored record and
 * note through BasicMeasureControl, shows the record in the list view and puts the name, target
 * height, code and note into the combo boxes. On OK the form checks the name, and if the point has
 * a coordinate it also checks that no other coordinate already uses that name. It then writes all
 * four fields back and closes. StationID is not used when the point loads; it only tells the map
 * which station to show.
 */
namespace ObveDex.Mobile.App {
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using ObveDex.Mobile.Common;
    using ObveDex.Mobile.UIParts;

    internal sealed class InputEditRawDataForm : BaseInputRawDataForm {
        /// <summary>
        /// Raw record loaded by the BasicMsrPntID setter; the list view and combo boxes are filled
        /// from it.
        /// </summary>
        private TSRawData m_TSRawData;
        /// <summary>
        /// Point being edited, kept only when the setter accepts the value; OK writes to this ID,
        /// so it stays 0 if no valid ID was ever assigned.
        /// </summary>
        private int m_BasicMsrPntID;

        private System.ComponentModel.IContainer components = null;

        public InputEditRawDataForm() {
            this.InitializeComponent();
        }
        /// <summary>
        /// StationID is set before BasicMsrPntID, but the point setter does not read it.
        /// </summary>
        public InputEditRawDataForm(DataCenter instance, int stationID, int id) : base(instance) {
            this.InitializeComponent();

            this.StationID = stationID;
            this.BasicMsrPntID = id;
        }

        public int BasicMsrPntID {
            set {
                // Zero or negative IDs are ignored, which leaves the previous record, the field
                // and the controls unchanged.
                if (value <= 0)
                    return;

                m_BasicMsrPntID = value;

                String note = String.Empty;
                // The note comes back through the out parameter alongside the raw data and goes
                // only into the note combo box.
                m_TSRawData = BasicMeasureControl.GetRawData(this.DataCenter, value, out note);

                this.SetListView_TSRawData(m_TSRawData);

                this.comboBox_Name.Text = m_TSRawData.PointName;
                this.comboBox_HT.Data = m_TSRawData.TargetHeight;
                this.comboBox_Code.Text = m_TSRawData.PointCode;
                this.comboBox_Note.Text = note;
            }
        }

        private int StationID { get; set; }

        private void Event_ButtonCancel_Click(object sender, EventArgs e) {
            try {
                this.Close();
            }
            catch (Exception exp) {
                ExceptionMessage.Show(exp);
            }
        }

        private void Event_ButtonOK_Click(object sender, EventArgs e) {
            try {
                // The name box warns of an empty name as the focus leaves it, yet under Mono the tap
                // on OK still comes here: a point keeps its name.
                if (this.comboBox_Name.Text == string.Empty) {
                    this.comboBox_Name.Focus();
                    return;
                }

                int coordID = 0;

                // Only a point linked to a coordinate gets the duplicate-name check; coordID is
                // filled by this call.
                if (BasicMeasureControl.CheckIncludeCoordinate(this.DataCenter, m_BasicMsrPntID, out coordID)) {
                    var buffCoordinate = CoordinateControl.SearchCoordinateByID(this.DataCenter, coordID);
                    // The typed name is put on the loaded coordinate so the check below compares
                    // the new name, not the stored one.
                    buffCoordinate.PointName = this.comboBox_Name.Text;

                    if (!this.CheckSameNameNotExist(buffCoordinate))
                        return;
                }

                // Name, target height, code and note are all written, even when some of them are
                // unchanged.
                BasicMeasureControl.UpdateToDB_BasicMeasurePnt(
                    this.DataCenter, 
                    m_BasicMsrPntID, 
                    this.comboBox_Name.Text, 
                    this.comboBox_HT.Data, 
                    this.comboBox_Code.Text,
                    this.comboBox_Note.Text);  
                  
                this.CloseOK();
            }
            catch (DCException dce) {
                MesBox.Show(dce.Message, MessageBoxIcon.Error);
            }
            catch (Exception exp) {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// Returns true when no coordinate has the same name, or when the match is this coordinate
        /// itself, so keeping a point's own name is allowed. Otherwise it warns the user, focuses
        /// the name box and returns false.
        /// </summary>
        private Boolean CheckSameNameNotExist(SurveyCoordinate coordinate) {
            var sameCoordinate = new SurveyCoordinate();

            if (CoordinateControl.CheckExistSameNameCoordinateByInput(this.DataCenter, coordinate, out sameCoordinate)) {
                // A match on the same CoordID is the coordinate being renamed, not a clash.
                if (sameCoordinate.CoordID == coordinate.CoordID)
                    return true;

                MesBox.Show(Properties.Resources.WarMes_SameNameExit, MessageBoxIcon.Warning);
                this.comboBox_Name.Focus();

                return false;
            }

            return true;
        }

        #region Override Methods

        protected internal override void OnButtonMapClicked() {
            try {
                // Locationマップ起動
                using (var form = new BasicMeasureMapForm(this.DataCenter, this.StationID))
                    form.ShowDialog();
            }
            catch (Exception exp) {
                ExceptionMessage.Show(exp);
            }
        }

        #endregion

        #region イベントトリガー
        //---------------------------

        /// <summary>
        /// キャンセル ボタンクリック
        /// </summary>
        private void form_ButtonCancel_Click(object sender, EventArgs e) {
            Event_ButtonCancel_Click(sender, e);
        }

        /// <summary>
        /// OK ボタンクリック
        /// </summary>
        private void form_ButtonOK_Click(object sender, EventArgs e) {
            Event_ButtonOK_Click(sender, e);
        }

        //---------------------------
        #endregion

        protected override void Dispose(bool disposing) {
            // components is never assigned in this class, so only the base class disposes anything
            // here.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputEditRawDataForm));
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.listView, "listView");
            resources.ApplyResources(this.panel_Top, "panel_Top");
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.HelpContents = "msrdata_collect";
            this.MapTsIcon = MapTsType.MapOnly;
            this.Name = "InputEditRawDataForm";
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
