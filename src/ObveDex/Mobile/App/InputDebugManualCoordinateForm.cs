/*
 * A debug form for entering a point name, N/E/Z coordinates and, in station-setup mode, an
 * instrument height and B.S. angle. The constructor runs a fixed sequence. It builds the controls,
 * then reads the coordinate registry and swaps the N and E boxes when Order is 1. Next it fills
 * each combo box from its history stack and gives focus to whichever coordinate box is placed
 * first. The caller sets InputManualCoordWay before the page loads, which picks the help topic. On
 * OK the entered values are copied into the result properties and written back to the stacks.
 * Cancel closes without touching either.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 手入力画面
    /// </summary>
    public sealed class InputDebugManualCoordinateForm : BaseFormNextPrev
    {
        #region Field

        /// <summary>
        /// These are the stack keys passed to ReadStack for the N, E and Z boxes.
        /// </summary>
        const string m_RegInputCoordN = "InputCoordN";
        const string m_RegInputCoordE = "InputCoordE";
        const string m_RegInputCoordZ = "InputCoordZ";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label_Name;
        private System.Windows.Forms.Label label_CoordN;
        private System.Windows.Forms.Label label_CoordE;
        private System.Windows.Forms.Label label_CoordZ;
        private System.Windows.Forms.Label label_HI;
        private System.Windows.Forms.Label label_BSAngle;
        /// <summary>
        /// The N, E and Z boxes keep their roles when the N/E swap moves them: comboBox_N always
        /// supplies coord.N, wherever it sits.
        /// </summary>
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_Name;
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_N;
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_E;
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_Z;
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_HI;
        private ObveDex.Mobile.UIParts.ComboBoxAngle comboBox_BSAngle;

        /// <summary>
        /// 座標登録値属性
        /// </summary>
        private CoordinatePrmIO m_CoordRegistry = new CoordinatePrmIO();

        /// <summary>
        /// 座標
        /// </summary>
        private SurveyCoordinate m_SvCoordinate = new SurveyCoordinate();

        /// <summary>
        /// B.S.角
        /// </summary>
        private Angle m_BSAngle = Angle.DataEmpty;

        /// <summary>
        /// 機械高
        /// </summary>
        private Distance m_InstrumentHeight = Distance.DataEmpty;

        /// <summary>
        /// 点名・座標を入力するモード
        /// </summary>
        public enum CoordWay
        {
            /// <summary>
            /// 座標を入れる
            /// </summary>
            Coordinate,
            /// <summary>
            /// 機械点として入れる
            /// </summary>
            StationSetup
        }

        /// <summary>
        /// 機械点か否か
        /// </summary>
        private CoordWay m_InputManualCoordWay;

        /// <summary>
        /// N座標とE座標が入れ替えわっているかどうか
        /// </summary>
        private bool m_ReLocation = false;

        #endregion

        #region Constractors

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public InputDebugManualCoordinateForm()
        {
            InitializeComponent();
            // This must run before ActiveControlComboBoxCoord, because that method relies on
            // m_CoordRegistry having been read here.
            InitialComboBoxLocation();
            InitComboBoxStack();
            ActiveControlComboBoxCoord();
        }
        
        /// <summary>
        /// N座標とE座標が入れ替わっている時にComboBoxも入れ替える
        /// </summary>
        private void InitialComboBoxLocation()
        {
            label_CoordN.Text = AppResources.GetLabelFirst(true);
            label_CoordE.Text = AppResources.GetLabelSecond(true);
            label_CoordZ.Text = AppResources.GetLabelThird(true);

            // Order is only meaningful after Read. With Order 1, for example, N and E trade places
            // and the E box comes first.
            m_CoordRegistry.Read();
            if (m_CoordRegistry.Order == 1)
            {
                // Only position and tab index are swapped, so the visual layout and tab order both
                // put E first while the data binding stays unchanged.
                Point pointN = comboBox_N.Location;
                Point pointE = comboBox_E.Location;
                comboBox_E.Location = pointN;
                comboBox_N.Location = pointE;

                int tabIndex = comboBox_E.TabIndex;
                comboBox_E.TabIndex = comboBox_N.TabIndex;
                comboBox_N.TabIndex = tabIndex;

                // Records the swap so later focus logic can tell which box is on top.
                m_ReLocation = true;
            }
        }

        /// <summary>
        /// コンボボックスの表示を初期化
        /// </summary>
        private void InitComboBoxStack()
        {
            comboBox_Name.ReadStack_PointName("1");
            // Every stack gets a default of 0.0, used by ReadStack when nothing is stored for that
            // key.
            comboBox_N.ReadStack( m_RegInputCoordN, (Distance)0.0 );
            comboBox_E.ReadStack( m_RegInputCoordE, (Distance)0.0 );
            // Null is set on the Z box before its stack is read, and Z alone then selects its
            // first stack item.
            comboBox_Z.Null = true;
            comboBox_Z.ReadStack( m_RegInputCoordZ, (Distance)0.0 );
            comboBox_Z.SelectFirstStackItem();
            // Height and B.S. angle are always loaded, even in Coordinate mode, where they are
            // neither shown as results nor saved.
            comboBox_HI.ReadStack_Height((Distance)0.0);
            comboBox_BSAngle.ReadStack("Debug\\ManualCoord\\BSAngle", (Angle)0.0);
        }

        /// <summary>
        /// コンボボックスにフォーカスを設定
        /// </summary>
        private void ComboBoxCoordFirstFocus()
        {
            if (!m_ReLocation)
            {
                comboBox_N.Focus();
            }
            else
            {
                comboBox_E.Focus();
            }
        }

        /// <summary>
        /// コンボボックスにフォーカスを設定
        /// </summary>
        private void ActiveControlComboBoxCoord()
        {
            // This overrides the designer's ActiveControl of comboBox_N. It checks Order directly,
            // which matches m_ReLocation because both come from the same Read.
            if (m_CoordRegistry.Order == 1)
            {
                ActiveControl = comboBox_E;
            }
            else
            {
                ActiveControl = comboBox_N;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// 入力された座標
        /// </summary>
        public SurveyCoordinate SurveyCoordinate
        {
            // This holds the empty coordinate created with the field until OK is pressed, and
            // after a cancel it is still empty.
            get
            {
                return m_SvCoordinate;
            }
        }

        /// <summary>
        /// 手入力の種類を設定
        /// </summary>
        public CoordWay InputManualCoordWay
        {
            get
            {
                return m_InputManualCoordWay;
            }
            // Set this before the page loads, because OnPageLoad and GetCurrentData both branch on
            // it. If it is never set, it stays at Coordinate, the enum's first value.
            set
            {
                m_InputManualCoordWay = value;
            }
        }

        /// <summary>
        /// 入力されたB.S.角
        /// </summary>
        public Angle BSAngle
        {
            // This stays Angle.DataEmpty unless OK was pressed in StationSetup mode.
            get
            {
                return m_BSAngle;
            }
        }

        /// <summary>
        /// 入力された機械高
        /// </summary>
        public Distance InstrumentHeight
        {
            // This stays Distance.DataEmpty unless OK was pressed in StationSetup mode.
            get
            {
                return m_InstrumentHeight;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// OK ボタンクリック
        /// </summary>
        public event System.EventHandler ClickOK;

        #endregion

        #region Override Method

        /// <summary>
        /// 画面読み込み時の処理
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                // Only the help topic depends on the mode; the same controls are created and
                // loaded either way.
                switch (this.InputManualCoordWay)
                {
                    case CoordWay.Coordinate:
                        HelpContents = "sett_debug";
                        break;
                    case CoordWay.StationSetup:
                        HelpContents = "sett_debug_stn";
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion

        /// <summary>
        /// OKボタンのイベント
        /// </summary>
        private void Event_ButtonOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                //==========================
                // OKボタンクリックイベント
                //==========================
                if (this.ClickOK != null)
                {
                    this.ClickOK(sender, e);
                }

                //==========================
                // 一時保存
                //==========================
                GetCurrentData();

                // CloseOK comes only after the results are stored, which lets the caller read the
                // properties once the dialog reports OK.
                this.CloseOK();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 入力された座標・B.S.角・機械高をフィールドに保存
        /// </summary>
        private void GetCurrentData()
        {
            // The values pass through a Coordinate and are then cast to double for
            // SurveyCoordinate. The point name is taken as raw combo text, untrimmed.
            Coordinate coord = new Coordinate();
            coord.N = comboBox_N.Data;
            coord.E = comboBox_E.Data;
            coord.Z = comboBox_Z.Data;

            // Stacks are written only on OK, so a cancelled entry leaves the history as it was
            // read.
            comboBox_N.WriteStack();
            comboBox_E.WriteStack();
            comboBox_Z.WriteStack();

            m_SvCoordinate = new SurveyCoordinate(
                                                    (double)coord.N
                                                    , (double)coord.E
                                                    , (double)coord.Z
                                                    , this.comboBox_Name.Text
                                                 );

            // In Coordinate mode the height and angle fields and their stacks are left untouched,
            // even if the user typed into those boxes.
            if (InputManualCoordWay == CoordWay.StationSetup)
            {
                m_InstrumentHeight = comboBox_HI.Data;
                m_BSAngle = comboBox_BSAngle.Data;

                comboBox_HI.WriteStack();
                comboBox_BSAngle.WriteStack();
            }
        }

        /// <summary>
        /// キャンセルボタンのイベント
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Close is used instead of CloseOK, so the caller can tell cancel from OK, and no
                // stack is written.
                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 後始末を行います
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent creates components, and the combo boxes are built with it, so
            // disposing it here disposes them too.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputDebugManualCoordinateForm));
            this.label_Name = new System.Windows.Forms.Label();
            this.label_CoordN = new System.Windows.Forms.Label();
            this.label_CoordE = new System.Windows.Forms.Label();
            this.label_CoordZ = new System.Windows.Forms.Label();
            this.label_HI = new System.Windows.Forms.Label();
            this.label_BSAngle = new System.Windows.Forms.Label();
            this.comboBox_Name = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_N = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.comboBox_E = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.comboBox_Z = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.comboBox_HI = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.comboBox_BSAngle = new ObveDex.Mobile.UIParts.ComboBoxAngle(this.components);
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
            this.panel_Top.Controls.Add(this.comboBox_BSAngle);
            this.panel_Top.Controls.Add(this.comboBox_HI);
            this.panel_Top.Controls.Add(this.comboBox_Z);
            this.panel_Top.Controls.Add(this.comboBox_E);
            this.panel_Top.Controls.Add(this.comboBox_N);
            this.panel_Top.Controls.Add(this.comboBox_Name);
            this.panel_Top.Controls.Add(this.label_BSAngle);
            this.panel_Top.Controls.Add(this.label_HI);
            this.panel_Top.Controls.Add(this.label_CoordZ);
            this.panel_Top.Controls.Add(this.label_CoordE);
            this.panel_Top.Controls.Add(this.label_CoordN);
            this.panel_Top.Controls.Add(this.label_Name);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // label_Name
            // 
            resources.ApplyResources(this.label_Name, "label_Name");
            this.label_Name.Name = "label_Name";
            // 
            // label_CoordN
            // 
            resources.ApplyResources(this.label_CoordN, "label_CoordN");
            this.label_CoordN.Name = "label_CoordN";
            // 
            // label_CoordE
            // 
            resources.ApplyResources(this.label_CoordE, "label_CoordE");
            this.label_CoordE.Name = "label_CoordE";
            // 
            // label_CoordZ
            // 
            resources.ApplyResources(this.label_CoordZ, "label_CoordZ");
            this.label_CoordZ.Name = "label_CoordZ";
            // 
            // label_HI
            // 
            resources.ApplyResources(this.label_HI, "label_HI");
            this.label_HI.Name = "label_HI";
            // 
            // label_BSAngle
            // 
            resources.ApplyResources(this.label_BSAngle, "label_BSAngle");
            this.label_BSAngle.Name = "label_BSAngle";
            // 
            // comboBox_Name
            // 
            this.comboBox_Name.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Name.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_Name, "comboBox_Name");
            this.comboBox_Name.Name = "comboBox_Name";
            this.comboBox_Name.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            this.comboBox_Name.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.PointName;
            // 
            // comboBox_N
            // 
            this.comboBox_N.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_N.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_N, "comboBox_N");
            this.comboBox_N.Max = 9999999.99D;
            this.comboBox_N.Min = -9999999.99D;
            this.comboBox_N.Name = "comboBox_N";
            this.comboBox_N.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
            // 
            // comboBox_E
            // 
            this.comboBox_E.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_E.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_E, "comboBox_E");
            this.comboBox_E.Max = 9999999.99D;
            this.comboBox_E.Min = -9999999.99D;
            this.comboBox_E.Name = "comboBox_E";
            this.comboBox_E.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
            // 
            // comboBox_Z
            // 
            this.comboBox_Z.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Z.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_Z, "comboBox_Z");
            this.comboBox_Z.Name = "comboBox_Z";
            this.comboBox_Z.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
            // 
            // comboBox_HI
            // 
            this.comboBox_HI.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_HI.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_HI, "comboBox_HI");
            this.comboBox_HI.Max = 99.99D;
            this.comboBox_HI.Min = -9.99D;
            this.comboBox_HI.Name = "comboBox_HI";
            this.comboBox_HI.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.InstrumentHeight;
            // 
            // comboBox_BSAngle
            // 
            this.comboBox_BSAngle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_BSAngle.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_BSAngle, "comboBox_BSAngle");
            this.comboBox_BSAngle.Name = "comboBox_BSAngle";
            // 
            // InputDebugManualCoordinateForm
            // 
            this.ActiveControl = this.comboBox_N;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Name = "InputDebugManualCoordinateForm";
            this.PanelBottom = false;
            this.SIPEntType = ObveDex.Mobile.UIParts.SIPEntType.MoveNextControl;
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// OKボタン押下時の処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント情報</param>
        private void form_ButtonOK_Click(object sender, System.EventArgs e)
        {
            // ButtonOKClick is wired to this in InitializeComponent.
            this.Event_ButtonOK_Click(sender, e);
        }

        /// <summary>
        /// 戻るボタン押下時の処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント情報</param>
        private void form_ButtonCancel_Click(object sender, System.EventArgs e)
        {
            // ButtonCancelClick is wired to this in InitializeComponent.
            this.Event_ButtonCancel_Click(sender, e);
        }
    }
}
