/*
 * Edits one existing surveyed coordinate in place. The constructor fills the input fields from the
 * coordinate it is given. Cancel compares the name, note and code fields with that coordinate and
 * asks before throwing edits away. OK writes the fields back into the same SurveyCoordinate object
 * and makes it the only entry in CoordinateList. It then raises ButtonOK_Click, and closes the
 * form unless BlockClose is set.
 */
namespace ObveDex.Mobile.App
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using Common;
    using UIParts;

    /// <summary>
    /// 座標入力フォームクラス。
    /// </summary>
    public sealed class InputEditPTCoordinateForm : BaseInputCoordinateForm
    {
        /// <summary>
        /// Designer container; it is disposed only on the managed path of Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// リソースを解放します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 設計ツールのサポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputEditPTCoordinateForm));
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
            this.comboBox_Class.Items.Add(resources.GetString("comboBox_Class.Items"));
            this.comboBox_Class.Items.Add(resources.GetString("comboBox_Class.Items1"));
            this.comboBox_Class.Items.Add(resources.GetString("comboBox_Class.Items2"));
            this.comboBox_Class.Items.Add(resources.GetString("comboBox_Class.Items3"));
            this.comboBox_Class.Items.Add(resources.GetString("comboBox_Class.Items4"));
            this.comboBox_Class.Items.Add(resources.GetString("comboBox_Class.Items5"));
            this.comboBox_Class.Items.Add(resources.GetString("comboBox_Class.Items6"));
            this.comboBox_Class.Items.Add(resources.GetString("comboBox_Class.Items7"));
            this.comboBox_Class.Items.Add(resources.GetString("comboBox_Class.Items8"));
            this.comboBox_Class.Items.Add(resources.GetString("comboBox_Class.Items9"));
            this.comboBox_Class.Items.Add(resources.GetString("comboBox_Class.Items10"));
            this.comboBox_Class.Items.Add(resources.GetString("comboBox_Class.Items11"));
            this.comboBox_Class.Items.Add(resources.GetString("comboBox_Class.Items12"));
            this.comboBox_Class.Items.Add(resources.GetString("comboBox_Class.Items13"));
            this.comboBox_Class.Items.Add(resources.GetString("comboBox_Class.Items14"));
            this.comboBox_Class.Items.Add(resources.GetString("comboBox_Class.Items15"));
            this.comboBox_Class.Items.Add(resources.GetString("comboBox_Class.Items16"));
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
            // InputEditPTCoordinateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "coord_edit";
            this.Name = "InputEditPTCoordinateForm";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Wired to the base form's ButtonCancelClick in InitializeComponent.
        /// </summary>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }

        /// <summary>
        /// Wired to the base form's ButtonOKClick in InitializeComponent.
        /// </summary>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }

        // コンストラクタは使わないように
        private InputEditPTCoordinateForm()
        {
            // Parameterless constructor for the designer; it leaves DataCenter and CoordInput
            // unset.
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public InputEditPTCoordinateForm(DataCenter dc, SurveyCoordinate coord)
        {

            InitializeComponent();

            // DataCenter and CoordInput must be assigned before InitializeComboBoxInputData, which
            // fills the fields from them.
            this.DataCenter = dc;
            this.CoordInput = coord;

            // 編集設定を上書きしない
            int savedCoordType = coord.Type;

            // 編集で編集モード
            this.CoordInput.Type = 32;

            // Runs while Type holds the temporary edit value.
            InitializeComboBoxInputData();

            // Restores the caller's Type so that filling the fields does not change the stored
            // coordinate.
            this.CoordInput.Type = savedCoordType;

            // フォーカス設定
            this.ActiveControl = this.comboBox_Name;
		}

        /// <summary>
        /// オプション：OKボタンを実行しても自身のフォームは閉じない。
        /// </summary>
        public bool BlockClose { get; set; }

        /// <summary>
        /// OKボタンを押されたときに実行されるイベント。
        /// </summary>
        public event EventHandler ButtonOK_Click;

        /// <summary>
        /// キャンセルボタン 押下処理
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // 編集文字列が存在するかどうか
                if (CheckEditData() == true)
                {
                    // The user kept the edits, so the form stays open.
                    return;
                }

                // フォーム終了
                Close();
            }
            catch (System.Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
		
        /// <summary>
        /// 編集チェック
        /// </summary>
        private bool CheckEditData()
        {
            // 修正文字列があるなら
            if (IsEditData() == true)
            {
                // Answering Yes discards the edits and lets Cancel close the form; any other
                // answer keeps the form open.
                if (MesBox.Show(Properties.Resources.QueMes_DeleteEditData, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    return false;
                }

                return true;
            }

            // No field differs from CoordInput, so there is nothing to confirm.
            return false;
        }
		
        /// <summary>
        /// 座標文字列修正チェック
        /// </summary>
        private bool IsEditData()
        {
            // 座標名チェック
            if (comboBox_Name.Text != CoordInput.PointName)
            {
                // Focus moves to the first differing field, so the user sees which edit triggered
                // the prompt.
                comboBox_Name.Focus();
                return true;
            }

            // 備考文字列チェック
            if (comboBox_Note.Text != CoordInput.Note)
            {
                comboBox_Note.Focus();
                return true;
            }

            // コードチェック
            if (comboBox_Code.Text != CoordInput.PointCode)
            {
                comboBox_Code.Focus();
                return true;
            }

            // The coordinate values are not compared here, so a change only to N, E or Z closes
            // without a prompt.
            return false;
        }

        /// <summary>
        /// OKボタン 押下処理
        /// </summary>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // 座標データ保存処理
                SurveyCoordinate coord0 = GetCoordinateInputData();

                // Clearing first leaves the edited coordinate as the list's only entry, even after
                // repeated OKs with BlockClose set.
                CoordinateList.Clear();
                CoordinateList.Add(coord0);

                // イベント
                if (this.ButtonOK_Click != null) { ButtonOK_Click(this, EventArgs.Empty); }

                // OKボタンを押しても親フォームが閉じないようにするオプション
                if (!BlockClose)
                {
                    // フォーム終了
                    CloseOK();
                }
                else
                {
                    // フォーカスをタイトルの頭のほうにセットする
                    this.comboBox_Name.Focus();
                }
            }
            catch (System.Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 座標入力データ取得
        /// </summary>
        private SurveyCoordinate GetCoordinateInputData()
        {
            // 2次元座標
            SurveyCoordinate survey_coord0 = CoordInput;
            // Writes into the CoordInput object itself, so the caller's SurveyCoordinate changes
            // as soon as OK is pressed.
            survey_coord0.Coordinate = new Coordinate((double)comboBox_N.Data, (double)comboBox_E.Data, (double)comboBox_Z.Data);
            // 座標名
            survey_coord0.PointName = comboBox_Name.Text;
            // コード
            survey_coord0.PointCode = comboBox_Code.Text;
            // 備考
            survey_coord0.Note = comboBox_Note.Text;

            // Returns the same reference as CoordInput, not a copy.
            return survey_coord0;
        }
    }
}
