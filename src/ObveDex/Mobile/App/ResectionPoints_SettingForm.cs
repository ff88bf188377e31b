/*
 * Lets the user view and change six values held by a StationSetupPrmIO object: two distance
 * tolerances, two horizontal angle limits and two yes/no choices. On page load the object reads
 * its stored values, and each one is copied into its combo box; the yes/no values become index 0
 * or 1 through BoolToInt. On OK the combo values go back into the same object, IntToBool turns the
 * indices into booleans, Write stores them and CloseOK closes the form. Cancel only closes the
 * form. Both paths share the one m_Prm instance, which lives as long as the form.
 */
using System;
using System.Text;
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;

using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.DataExchange;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;


namespace ObveDex.Mobile.App
{
    /// <summary>
    /// ãzç¿îªíËê›íË
    /// </summary>
    class ResectionPoints_SettingForm : BaseFormNextPrev
    {
        #region ÉÅÉ“ÉoÅ[ïœêî
        
        // àÍéûï€ë∂å≥ÉCÉìÉXÉgÉãÉÄÉZÉbÉgÉvÉçÉpÉeÉBÇåƒÇ—èoÇ∑
        private StationSetupPrmIO m_Prm = new StationSetupPrmIO();

        /// <summary>
        /// Container that owns the combo boxes created with it, so Dispose can release them
        /// together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private BaseGroupBox groupBox_Diff;
        private Label label_DiffXY;
        private Label label_DiffZ;
        private Label label_SaveInstCoord;
        /// <summary>
        /// Each combo's Data is the value copied to or from the m_Prm field of the same name.
        /// </summary>
        private ComboBoxDistance comboBox_DiffXY;
        private ComboBoxDistance comboBox_DiffZ;
        private ComboBoxString comboBox_SaveInstCoord;
        private BaseGroupBox groupBox_Angle;
        private Label label_HAMin;
        private Label label_HAMax;
        private ComboBoxAngle comboBox_HAMin;
        private ComboBoxAngle comboBox_HAMax;
        private ComboBoxString comboBox_BSDefaultPoint;
        private Label label_BSDefaultPoint;
        
        #endregion

        #region é©å»ã`
        //ëÃñ¥éöÇP
        public ResectionPoints_SettingForm()
        {
            // Only the controls are built here; the stored values are loaded in OnPageLoad.
            InitializeComponent();
        }
        #endregion

        #region ÉIÅ[ÉoÅ[ÉâÉCÉht
        //âÊñ çïÇ¢éûÇÃèàóù
        protected override void OnPageLoad()
        {
            // If any step fails, the error is shown and the page stays open, with the combos set
            // before the failure keeping their new values.
            try
            {
                base.OnPageLoad();                                              //ãæíÓèàóù
                // Must run before the combo boxes are filled, or they would show the values held
                // before the read.
                m_Prm.Read();                                                   //ÉtÉ@ÉCÉãÇâÒëﬁ

                #region ÉRÉìÉ{É{ÉbÉNÉXèâä˙âª
                // The unit is set before Data is assigned below.
                comboBox_DiffXY.SetTypeMilli(ConstantData.DistanceUnit);
                comboBox_DiffZ.SetTypeMilli(ConstantData.DistanceUnit);

                comboBox_DiffXY.Data = m_Prm.DiffXY;
                comboBox_DiffZ.Data = m_Prm.DiffZ;
                // Index 0 means false and 1 means true. This matches the order of the two items
                // added in InitializeComponent.
                comboBox_SaveInstCoord.SelectedIndex = BoolToInt(m_Prm.SaveInstCoord);
                comboBox_BSDefaultPoint.SelectedIndex =
                    BoolToInt(m_Prm.ResectionBSDefaultPoint);
                // The angle combos get no unit call, so their Data is assigned directly.
                comboBox_HAMin.Data = m_Prm.HAMin;
                comboBox_HAMax.Data = m_Prm.HAMax; 


                #endregion
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);                                      //ägí£
            }
        }
        #endregion

        #region ìÒílÇîªíË
        /// <summary>
        /// Turns a setting into a combo index; IntToBool is its inverse.
        /// </summary>
        private static int BoolToInt(bool input)
        {
            // Example: a stored true gives index 1, which selects the second item added in
            // InitializeComponent.
            if (input == true)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Any index other than 0 reads as true. That includes -1, the index when nothing is
        /// selected.
        /// </summary>
        private static bool IntToBool(int input)
        {
            // Example: index 1 gives true, and -1 also gives true.
            if (input == 0)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region ÉCÉxÉìÉg

        /// <summary>
        /// OKÉ{É^ÉìÉNÉäÉbÉNÉCÉxÉìÉg
        /// </summary>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Values are taken from the combos as they are. The distance combos are limited to
                // 0 through 0.05 by their Min and Max.
                m_Prm.DiffXY = comboBox_DiffXY.Data;                            //ëÂä‘à¯ÉfÅ[É^ê›íË
                m_Prm.DiffZ = comboBox_DiffZ.Data;
                // Round trip: a stored false loads as index 0 and is saved back as false, since
                // IntToBool(0) is false.
                m_Prm.SaveInstCoord = IntToBool((comboBox_SaveInstCoord.SelectedIndex));
                m_Prm.ResectionBSDefaultPoint = 
                    IntToBool((comboBox_BSDefaultPoint.SelectedIndex));
                m_Prm.HAMin = comboBox_HAMin.Data;
                m_Prm.HAMax = comboBox_HAMax.Data;
                // If Write throws, the error is shown and the form stays open. The m_Prm fields
                // above are already changed in memory.
                m_Prm.Write();                                                  //ÉtÉ@ÉCÉãÇ…èëÇ´çûÇﬁ
 
                // Reached only when Write returns without throwing.
                this.CloseOK();                                                 //âÊñ êÿÇËë÷Ç¶ 
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// CancelÉ{É^ÉìÉNÉäÉbÉNÉCÉxÉìÉg
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing is written on cancel. The next OnPageLoad reads the stored values again.
                this.Close();                                                   //âÊñ ímÅ[
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// The designer-wired handlers only forward to the Event_ methods.
        /// </summary>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            // The same sender and arguments are passed on unchanged.
            Event_ButtonOK_Click(sender, e);
        }

        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }


        #endregion

        /// <summary>
        /// Disposing the container also releases the combo boxes built with it. The base form then
        /// releases the rest.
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
        /// Each string combo gets its ".Items" entry first and its ".Items1" entry second, which
        /// fixes the 0 and 1 indices that BoolToInt and IntToBool rely on. Layout stays suspended
        /// until every control is set up. The OK and Cancel events of the base form are connected
        /// to the form_ handlers at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResectionPoints_SettingForm));
            this.groupBox_Diff = new BaseGroupBox();
            this.label_DiffXY = new Label();
            this.label_DiffZ = new Label();
            this.label_SaveInstCoord = new Label();
            this.comboBox_DiffXY = new ComboBoxDistance(this.components);
            this.comboBox_DiffZ = new ComboBoxDistance(this.components);
            this.comboBox_SaveInstCoord = new ComboBoxString(this.components);
            this.groupBox_Angle = new BaseGroupBox();
            this.label_HAMin = new Label();
            this.label_HAMax = new Label();
            this.comboBox_HAMin = new ComboBoxAngle(this.components);
            this.comboBox_HAMax = new ComboBoxAngle(this.components);
            this.label_BSDefaultPoint = new Label();
            this.comboBox_BSDefaultPoint = new ComboBoxString(this.components);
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
            this.panel_Top.Controls.Add(this.comboBox_BSDefaultPoint);
            this.panel_Top.Controls.Add(this.label_BSDefaultPoint);
            this.panel_Top.Controls.Add(this.comboBox_HAMax);
            this.panel_Top.Controls.Add(this.comboBox_HAMin);
            this.panel_Top.Controls.Add(this.label_HAMax);
            this.panel_Top.Controls.Add(this.label_HAMin);
            this.panel_Top.Controls.Add(this.groupBox_Angle);
            this.panel_Top.Controls.Add(this.comboBox_SaveInstCoord);
            this.panel_Top.Controls.Add(this.comboBox_DiffZ);
            this.panel_Top.Controls.Add(this.comboBox_DiffXY);
            this.panel_Top.Controls.Add(this.label_SaveInstCoord);
            this.panel_Top.Controls.Add(this.label_DiffZ);
            this.panel_Top.Controls.Add(this.label_DiffXY);
            this.panel_Top.Controls.Add(this.groupBox_Diff);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // groupBox_Diff
            // 
            resources.ApplyResources(this.groupBox_Diff, "groupBox_Diff");
            this.groupBox_Diff.Name = "groupBox_Diff";
            // 
            // label_DiffXY
            // 
            resources.ApplyResources(this.label_DiffXY, "label_DiffXY");
            this.label_DiffXY.Name = "label_DiffXY";
            // 
            // label_DiffZ
            // 
            resources.ApplyResources(this.label_DiffZ, "label_DiffZ");
            this.label_DiffZ.Name = "label_DiffZ";
            // 
            // label_SaveInstCoord
            // 
            resources.ApplyResources(this.label_SaveInstCoord, "label_SaveInstCoord");
            this.label_SaveInstCoord.Name = "label_SaveInstCoord";
            // 
            // comboBox_DiffXY
            // 
            this.comboBox_DiffXY.DropDownStyle = ComboBoxStyle.DropDown;
            this.comboBox_DiffXY.DropDownStyleEx = ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_DiffXY, "comboBox_DiffXY");
            this.comboBox_DiffXY.Max = 0.05;
            this.comboBox_DiffXY.Min = 0D;
            this.comboBox_DiffXY.Name = "comboBox_DiffXY";
            this.comboBox_DiffXY.Type = ComboBoxDistanceType.Default;
            // 
            // comboBox_DiffZ
            // 
            this.comboBox_DiffZ.DropDownStyle = ComboBoxStyle.DropDown;
            this.comboBox_DiffZ.DropDownStyleEx = ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_DiffZ, "comboBox_DiffZ");
            this.comboBox_DiffZ.Max = 0.05;
            this.comboBox_DiffZ.Min = 0D;
            this.comboBox_DiffZ.Name = "comboBox_DiffZ";
            this.comboBox_DiffZ.Type = ComboBoxDistanceType.Default;
            // 
            // comboBox_SaveInstCoord
            // 
            this.comboBox_SaveInstCoord.DropDownStyleEx = ComboBoxStyle.DropDownList;
            this.comboBox_SaveInstCoord.Items.Add(resources.GetString("comboBox_SaveInstCoord.Items"));
            this.comboBox_SaveInstCoord.Items.Add(resources.GetString("comboBox_SaveInstCoord.Items1"));
            resources.ApplyResources(this.comboBox_SaveInstCoord, "comboBox_SaveInstCoord");
            this.comboBox_SaveInstCoord.Name = "comboBox_SaveInstCoord";
            this.comboBox_SaveInstCoord.TwoByte = StringType.ASCII;
            this.comboBox_SaveInstCoord.Type = ComboBoxStringType.Default;
            // 
            // groupBox_Angle
            // 
            resources.ApplyResources(this.groupBox_Angle, "groupBox_Angle");
            this.groupBox_Angle.Name = "groupBox_Angle";
            // 
            // label_HAMin
            // 
            resources.ApplyResources(this.label_HAMin, "label_HAMin");
            this.label_HAMin.Name = "label_HAMin";
            // 
            // label_HAMax
            // 
            resources.ApplyResources(this.label_HAMax, "label_HAMax");
            this.label_HAMax.Name = "label_HAMax";
            // 
            // comboBox_HAMin
            // 
            this.comboBox_HAMin.DropDownStyle = ComboBoxStyle.DropDown;
            this.comboBox_HAMin.DropDownStyleEx = ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_HAMin, "comboBox_HAMin");
            this.comboBox_HAMin.Name = "comboBox_HAMin";
            // 
            // comboBox_HAMax
            // 
            this.comboBox_HAMax.DropDownStyle = ComboBoxStyle.DropDown;
            this.comboBox_HAMax.DropDownStyleEx = ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_HAMax, "comboBox_HAMax");
            this.comboBox_HAMax.Name = "comboBox_HAMax";
            // 
            // label_BSDefaultPoint
            // 
            resources.ApplyResources(this.label_BSDefaultPoint, "label_BSDefaultPoint");
            this.label_BSDefaultPoint.Name = "label_BSDefaultPoint";
            // 
            // comboBox_BSDefaultPoint
            // 
            this.comboBox_BSDefaultPoint.DropDownStyleEx = ComboBoxStyle.DropDownList;
            this.comboBox_BSDefaultPoint.Items.Add(resources.GetString("comboBox_BSDefaultPoint.Items"));
            this.comboBox_BSDefaultPoint.Items.Add(resources.GetString("comboBox_BSDefaultPoint.Items1"));
            resources.ApplyResources(this.comboBox_BSDefaultPoint, "comboBox_BSDefaultPoint");
            this.comboBox_BSDefaultPoint.Name = "comboBox_BSDefaultPoint";
            this.comboBox_BSDefaultPoint.TwoByte = StringType.ASCII;
            this.comboBox_BSDefaultPoint.Type = ComboBoxStringType.Default;
            // 
            // ResectionPoints_SettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "stn_resect_setting";
            this.MapTsIcon = MapTsType.Nothing;
            this.Name = "ResectionPoints_SettingForm";
            this.ButtonCancelClick += new EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
