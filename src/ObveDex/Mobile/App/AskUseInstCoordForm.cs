/*
 * A small confirmation dialog that shows the current station's instrument coordinate, backsight
 * angle and instrument height in a two-column list and lets the user answer Yes or No. The
 * constructor stores the setup data, builds the controls and then fills the list. Yes copies the
 * checkbox state into BSCheck and closes through CloseOK. No only closes, so BSCheck stays false
 * and callers can read it after the dialog ends.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// IcÉtÉçÉCÉÄÇÇ≈Ç´ÇÈâÊñ 
    /// </summary>
    sealed class AskUseInstCoordForm : BaseSmallForm
    {
        private StationSetupData m_Data;
        /// <summary>
        /// Becomes true only when Yes is pressed with the checkbox ticked.
        /// </summary>
        private bool m_BSCheck = false;

        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private CheckBox checkBox_BSCheck;
        private BaseButton button_No;
        private BaseButton button_Yes;
        private BaseListView listView;

        #region êÑèÐÇ∑ÇÈ

        /// <summary>
        /// AskUseInstCoordForm
        /// </summary>
        /// <param name="data">ãƒì_ÉZÉbÉgÉAÉbÉvó—égópÉfÅ[É^ÉRÉìÉeÉiÉNÉâÉX</param>
        public AskUseInstCoordForm(StationSetupData data)
        {
            try
            {
                // Must be set before InitList, which reads it, and InitList in turn needs listView
                // created by InitializeComponent. Failures are shown to the user, not thrown, so
                // the form may be left partly built.
                m_Data = data;
                InitializeComponent();
                InitList();
                SetSmallForm(this);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion
        #region è¨åæêÑè© : InitList
        /// <summary>
        /// Listávèâä˙âª
        /// </summary>
        private void InitList()
        {
            // Both columns have empty headers, and the value column is right-aligned.
            listView.AddColumns(string.Empty, 80);
            listView.AddColumns(string.Empty, 100, HorizontalAlignment.Right);

            AddListCoordInst(listView, m_Data.Station.InstrumentCoordinate, 
                m_Data.Station.BackSightAngle, m_Data.Station.InstrumentHeight);
        }

        /// <summary>
        /// Chooses the layout from the data: 3D with height when Z is present, 2D without height
        /// when it is not, and empty placeholders when the station setup is not done. The backsight
        /// row is skipped in the first two cases if the angle is empty.
        /// </summary>
        private void AddListCoordInst(BaseListView listView, Coordinate coord, 
            Angle angleBS, Distance hi)
        {
            // Clearing first means that a repeat call replaces the rows instead of adding to them.
            listView.Items.Clear();

            // This checks the data center's current station, not the coordinate that was passed
            // in.
            if (m_Data.DataCenter.CurrentStation.SetupDone == true)
            {
                if (coord.Z != Distance.DataEmpty)
                {
                    listView.AddListVertical3D(coord);
                    if (angleBS != Angle.DataEmpty)
                    {
                        listView.AddList(Resources.View_BSAngle, angleBS);
                    }
                    listView.AddList(Resources.Height_HI, hi);
                }
                else
                {
                    listView.AddListVertical2D(coord);
                    if (angleBS != Angle.DataEmpty)
                    {
                        listView.AddList(Resources.View_BSAngle, angleBS);
                    }
                }
            }
            else
            {
                // A new SurveyCoordinate together with the empty angle and height gives the same
                // rows as the 3D case, but with no values.
                SurveyCoordinate coord2 = new SurveyCoordinate();
                listView.AddListVertical3D(coord2);
                listView.AddList(Resources.View_BSAngle, Angle.DataEmpty);
                listView.AddList(Resources.Height_HI, Distance.DataEmpty);
            }
        }


        #endregion

        #region ÉvÉçÉpÉeÉB

        /// <summary>ãzç¿ÉmÅ[ÉåÉxÉâëIëÉtÉâÉO []</summary>
        public bool BSCheck
        {
            get
            {
                return m_BSCheck;
            }
        }
        #endregion

        #region Event

        private void button_Yes_Click(object sender, EventArgs e)
        {
            Event_ButtonYes_Click(sender, e);
        }


        private void button_No_Click(object sender, EventArgs e)
        {
            Event_ButtonNo_Click(sender, e);
        }
        #endregion

        #region Event

        private void Event_ButtonYes_Click(object sender, EventArgs e)
        {
            try
            {
                if (checkBox_BSCheck.Checked == true)
                {
                    m_BSCheck = true;
                }
                this.CloseOK();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void Event_ButtonNo_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        /// <summary>
        /// Frees the designer container when disposing, then lets the base form clean up.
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
        /// Each SetChildIndex call moves its control to the front. After the last call the base
        /// form's panel_ButtonOK is frontmost and listView comes next.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AskUseInstCoordForm));
            this.label1 = new Label();
            this.checkBox_BSCheck = new CheckBox();
            this.button_No = new BaseButton();
            this.button_Yes = new BaseButton();
            this.listView = new BaseListView(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // checkBox_BSCheck
            // 
            resources.ApplyResources(this.checkBox_BSCheck, "checkBox_BSCheck");
            this.checkBox_BSCheck.Name = "checkBox_BSCheck";
            // 
            // button_No
            // 
            this.button_No.ButtonType = ButtonType.Normal;
            resources.ApplyResources(this.button_No, "button_No");
            this.button_No.ImagePosition = ImagePosition.Left;
            this.button_No.Name = "button_No";
            this.button_No.Click += new EventHandler(this.button_No_Click);
            // 
            // button_Yes
            // 
            this.button_Yes.ButtonType = ButtonType.Normal;
            resources.ApplyResources(this.button_Yes, "button_Yes");
            this.button_Yes.ImagePosition = ImagePosition.Left;
            this.button_Yes.Name = "button_Yes";
            this.button_Yes.Click += new EventHandler(this.button_Yes_Click);
            // 
            // listView
            // 
            resources.ApplyResources(this.listView, "listView");
            this.listView.HeaderStyle = ColumnHeaderStyle.None;
            this.listView.Name = "listView";
            // 
            // AskUseInstCoordForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ButtonCancelType = ButtonCancelType.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.listView);
            this.Controls.Add(this.button_No);
            this.Controls.Add(this.button_Yes);
            this.Controls.Add(this.checkBox_BSCheck);
            this.Controls.Add(this.label1);
            this.Name = "AskUseInstCoordForm";
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.checkBox_BSCheck, 0);
            this.Controls.SetChildIndex(this.button_Yes, 0);
            this.Controls.SetChildIndex(this.button_No, 0);
            this.Controls.SetChildIndex(this.listView, 0);
            this.Controls.SetChildIndex(this.panel_ButtonOK, 0);
            this.ResumeLayout(false);
        }

    }
}
