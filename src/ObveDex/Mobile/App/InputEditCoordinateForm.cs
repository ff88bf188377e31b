/*
 * Edits one existing survey coordinate. The constructor loads the record into the inherited input
 * boxes, chooses the starting focus and fills the class box from the stored control point or bench
 * mark. OK builds an updated coordinate from a fresh database copy plus the entered values,
 * validates it, and picks a database update from the original point type and the chosen class. It
 * then adds the coordinate to CoordinateList, writes the stack and closes. Cancel compares every
 * field with the original and asks before dropping changes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 座標編集画面
    /// </summary>
    public sealed class InputEditCoordinateForm : BaseInputCoordinateForm
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Class name read from the database at load; it stays empty when the point is neither a
        /// control point nor a bench mark, and IsEditData compares the class box against it.
        /// </summary>
        private string m_ClassNameOld = String.Empty;
        //==========================================================================
        // デフォルトコンストラクタ
        //==========================================================================
        private InputEditCoordinateForm()
        {
            InitializeComponent();
        }

        public InputEditCoordinateForm(DataCenter dc, SurveyCoordinate coord)
        {
            InitializeComponent();

            this.DataCenter = dc;

            // Must be set before InitializeComboBox, which reads CoordInput.Type and
            // CoordInput.CoordID.
            CoordInput = coord;

            InitializeComboBox();

            // If N, E and Z are all read-only, focus goes to the name; if only Z is editable,
            // focus goes to Z; in every other case the base class picks the coordinate box.
            if (comboBox_N.ReadOnly && comboBox_E.ReadOnly && comboBox_Z.ReadOnly)
            {
                this.ActiveControl = comboBox_Name;
            }
            else if(comboBox_N.ReadOnly && comboBox_E.ReadOnly && !comboBox_Z.ReadOnly)
            {
                this.ActiveControl = comboBox_Z;
            }
            else 
            {
                this.ActiveControlComboBoxCoord();
            }
        }

        /// <summary>
        /// コンボボックスの初期化を行う
        /// </summary>
        private void InitializeComboBox()
        {
            InitializeComboBoxInputData();

            bool isAddData = CoordSelectModule.IsAddData(this.DataCenter);

            // The class box is hidden unless IsAddData is true, but Edit still reads its text
            // either way.
            this.label_Class.Visible = isAddData;
            this.comboBox_Class.Visible = isAddData;

            // Index 0 stays selected for a plain coordinate; the two blocks below replace the text
            // for the other types.
            this.comboBox_Class.SelectedIndex = 0;//Default

            if (CoordinateControl.CheckPointTypeT(CoordInput.Type, PointTypeT.ControlPoint))
            {
                DbControlPoint ctrlPt = DbControlPoint.SearchDB(DataCenter.DBConnection, CoordInput.CoordID);
                comboBox_Class.Text = ctrlPt.ClassName;
                m_ClassNameOld = ctrlPt.ClassName;
            }

            // Both type checks run on their own, so if both matched, the bench mark's class name
            // would be the one kept.
            if (CoordinateControl.CheckPointTypeT(CoordInput.Type, PointTypeT.BenchMarkPoint))
            {
                DbBenchMark ctrlPt = DbBenchMark.SearchDB(DataCenter.DBConnection, CoordInput.CoordID);
                comboBox_Class.Text = ctrlPt.ClassName;
                m_ClassNameOld = ctrlPt.ClassName;
            }
        }

        /// <summary>
        /// キャンセルボタンを押したときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // True means the user chose to keep editing, so the close is skipped.
                if (CheckEditData())
                {
                    return;
                }

                this.Close();

            }//try
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 編集チェック
        /// </summary>
        /// <returns></returns>
        private bool CheckEditData()
        {
            // Returns true only when something changed and the user answers anything other than
            // Yes to discarding it.
            if (IsEditData())
            {
                if (DialogResult.Yes == MesBox.Show(Properties.Resources.QueMes_DeleteEditData, MessageBoxIcon.Question))
                {
                    return false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// 編集した座標があるかどうか
        /// </summary>
        /// <returns></returns>
        private bool IsEditData()
        {

            // Fields are checked in a fixed order and the first difference ends the check, with
            // focus moved to that control. False means every field matches.
            if (this.comboBox_Name.Text != CoordInput.PointName)
            {
                this.comboBox_Name.Focus();     //フォーカス移動
                return true;
            }
            // Coordinates are compared with RoundCalc.Equals instead of exact equality, so
            // differences it rounds away count as unchanged.
            Coordinate coord = new Coordinate((double)comboBox_N.Data, (double)comboBox_E.Data, (double)comboBox_Z.Data);
            if (!RoundCalc.Equals(coord, CoordInput.Coordinate))
            {
                ComboBoxCoordFirstFocus();
                return true;
            }
            if (this.comboBox_Note.Text != CoordInput.Note)
            {
                this.comboBox_Note.Focus();     //フォーカス移動
                return true;
            }
            if (this.comboBox_Code.Text != CoordInput.PointCode)
            {
                this.comboBox_Code.Focus();     //フォーカス移動
                return true;
            }

            // With no stored class, the box counts as unchanged only while it shows the
            // CoordinateClassificationNone text.
            if (m_ClassNameOld == String.Empty)
            {
                if (this.comboBox_Class.Text != Properties.Resources.CoordinateClassificationNone)
                {
                    this.comboBox_Class.Focus();     //フォーカス移動
                    return true;
                }
            }
            else
            {
                if (m_ClassNameOld != this.comboBox_Class.Text)
                {
                    this.comboBox_Class.Focus();     //フォーカス移動
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// OKボタンを押したときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Fields the form does not edit keep the values from the database record.
                SurveyCoordinate coordinates = GetCoordinateInputData();

                // When validation or the update is refused, nothing is recorded and the form stays
                // open.
                if (!Edit(coordinates))
                {
                    return;
                }

                // These steps run only after the database update succeeded. The list add and stack
                // write come before CloseOK, so the record is saved before the form closes.
                MesBoxTimerForm.ShowRecordedMessage();

                // 観測座標一覧に格納
                CoordinateList.Add(coordinates);

                //スタックファイルに記録
                WriteStack();

                CloseOK();

            }//try
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private SurveyCoordinate GetCoordinateInputData()
        {
            SurveyCoordinate coordinates = CoordinateControl.SearchCoordinateByID(this.DataCenter, CoordInput.CoordID);
            coordinates.Coordinate = new Coordinate((double)comboBox_N.Data, (double)comboBox_E.Data, (double)comboBox_Z.Data);
            coordinates.PointName = comboBox_Name.Text;
            coordinates.PointCode = comboBox_Code.Text;
            coordinates.Note = comboBox_Note.Text;
            return coordinates;
        }

        private bool Edit(SurveyCoordinate coord)
        {
            // Each check shows its own result and returns false to stop the edit.
            if (!CheckInputCoordData(coord.Coordinate))
            {
                return false;
            }

            // The duplicate-name check runs only for a changed name, so an unchanged name is not
            // treated as a clash with its own record.
            if (coord.PointName != CoordInput.PointName)
            {
                if (!CheckSameNameNotExist(coord))
                {
                    return false;
                }
            }

            if (!CheckSameNameNotExistBM_CP(coord))
            {
                return false;
            }

            if (!CheckInputCoordDataWithPointType(coord.Coordinate))
            {
                return false;
            }

            // The update path depends on the point's type when it was loaded; any type that is
            // neither control nor bench mark goes to EditFromNone.
            if (CoordinateControl.CheckPointTypeT(CoordInput.Type, PointTypeT.ControlPoint))
            {
                return EditFromControl(coord);
            }
            else if (CoordinateControl.CheckPointTypeT(CoordInput.Type, PointTypeT.BenchMarkPoint))
            {
                return EditFromBenchMark(coord);
            }

            return EditFromNone(coord);
        }

        private bool EditFromControl(SurveyCoordinate coord)
        {
            // From a control point, None turns it into a plain coordinate, Control keeps it and
            // saves the chosen class, and BenchMark is refused with a warning.
            PointType type = GetPointType(comboBox_Class.Text);

            switch (type)
            {
                case PointType.None:
                    CoordinateControl.UpdateToDB_ControlPointToCoordinate(DataCenter, coord);
                    break;

                case PointType.BenchMark:
                    MesBox.Show(Properties.Resources.WarMes_NoChangeBM, MessageBoxIcon.Warning);
                    return false;

                case PointType.Control:
                    CoordinateControl.UpdateToDB_ControlPoint(DataCenter, coord, comboBox_Class.Text);
                    break;
            }

            return true;
        }

        private bool EditFromBenchMark(SurveyCoordinate coord)
        {
            // Mirrors EditFromControl: None turns it into a plain coordinate, BenchMark saves the
            // class, and Control is refused.
            PointType type = GetPointType(comboBox_Class.Text);

            switch (type)
            {
                case PointType.None:
                    CoordinateControl.UpdateToDB_BenchMarkToCoordinate(DataCenter, coord);
                    break;

                case PointType.BenchMark:
                    CoordinateControl.UpdateToDB_BenchMark(DataCenter, coord, comboBox_Class.Text);
                    break;

                case PointType.Control:
                    MesBox.Show(Properties.Resources.WarMes_NoChangeControl, MessageBoxIcon.Warning);
                    return false;
            }

            return true;
        }

        private bool EditFromNone(SurveyCoordinate coord)
        {
            // A plain coordinate may stay plain or become either class, so this path never
            // refuses.
            PointType type = GetPointType(comboBox_Class.Text);

            switch (type)
            {
                case PointType.None:
                    CoordinateControl.UpdateToDB_Coordinate(DataCenter, coord);
                    break;

                case PointType.BenchMark:
                    CoordinateControl.UpdateToDB_CoordinateToBenchMark(DataCenter, coord, comboBox_Class.Text);
                    break;

                case PointType.Control:
                    CoordinateControl.UpdateToDB_CoordinateToControlPoint(DataCenter, coord, comboBox_Class.Text);
                    break;
            }
            return true;
        }

        #region イベント

        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            // The designer wires the base events here, and the Event_ methods hold the try/catch
            // that reports exceptions.
            Event_ButtonCancel_Click(sender, e);
        }

        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }
        
        #endregion

        #region Windows フォーム デザイナで生成されたコード

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Applies resource layouts, sets the help key and connects the base ButtonOKClick and
        /// ButtonCancelClick events to this form's handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputEditCoordinateForm));
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Name
            // 
            this.label_Name.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Name, "label_Name");
            // 
            // label_CoordN
            // 
            this.label_CoordN.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_CoordN, "label_CoordN");
            // 
            // label_CoordE
            // 
            this.label_CoordE.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_CoordE, "label_CoordE");
            // 
            // label_CoordZ
            // 
            this.label_CoordZ.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_CoordZ, "label_CoordZ");
            // 
            // comboBox_Name
            // 
            resources.ApplyResources(this.comboBox_Name, "comboBox_Name");
            // 
            // comboBox_N
            // 
            resources.ApplyResources(this.comboBox_N, "comboBox_N");
            // 
            // comboBox_E
            // 
            resources.ApplyResources(this.comboBox_E, "comboBox_E");
            // 
            // comboBox_Z
            // 
            resources.ApplyResources(this.comboBox_Z, "comboBox_Z");
            // 
            // label_Code
            // 
            this.label_Code.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Code, "label_Code");
            // 
            // label_Note
            // 
            this.label_Note.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Note, "label_Note");
            // 
            // label_Class
            // 
            this.label_Class.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Class, "label_Class");
            // 
            // comboBox_Note
            // 
            resources.ApplyResources(this.comboBox_Note, "comboBox_Note");
            // 
            // comboBox_Code
            // 
            resources.ApplyResources(this.comboBox_Code, "comboBox_Code");
            // 
            // button_CodeList
            // 
            resources.ApplyResources(this.button_CodeList, "button_CodeList");
            // 
            // comboBox_Class
            // 
            resources.ApplyResources(this.comboBox_Class, "comboBox_Class");
            // 
            // pictureBox_Mes
            // 
            resources.ApplyResources(this.pictureBox_Mes, "pictureBox_Mes");
            // 
            // textBox_Mes
            // 
            resources.ApplyResources(this.textBox_Mes, "textBox_Mes");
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
            // InputEditCoordinateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "coord_edit";
            this.Name = "InputEditCoordinateForm";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
