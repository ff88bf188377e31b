/*
 * Serves as a base input form with two point-name combo boxes and a distance combo box in the top
 * panel, and a two-column item/value list in the bottom panel that shows one observation reading.
 * Assigning TSRawData rebuilds the list through SetListView_TSRawData. The DataCenter constructor
 * builds the list columns after the designer layout and reads the angle parameters. A map button
 * press reaches the form through OnButtonMapClicked, which forwards it to ButtonMapClick
 * subscribers. Any exception that a subscriber throws is shown by ExceptionMessage and does not
 * escape.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Communications;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 機械高, 測点名入力画面 基底クラス
    /// </summary>
    /// <remarks>
    /// <para>機械高、測点名の入力画面に共通する処理を行う</para>
    /// <para>使用する画面に適したパーツを継承し、使用してください。</para>
    /// </remarks>
    public class BaseInputRawInstForm : BaseFormNextPrev
    {
        #region =====< 変数 >======================================================================
        /// <summary>
        /// データ共有クラス
        /// </summary>
        private DataCenter m_Instance;

        /// <summary>
        /// 観測データ
        /// </summary>
        private TSRawData m_TSRawData;
        #endregion =====< 変数 >===================================================================

        #region =====< コンストラクタ >============================================================
        /// <summary>
        ///  機械高、測点名の入力画面クラスを初期化します。
        /// </summary>
        /// <remarks>使用してはいけません</remarks>
        public BaseInputRawInstForm()
        {
            // Only the designer layout is built here. InitListView and m_AnglePrmIO.Read are
            // skipped, so this class adds no list columns.
            InitializeComponent();
        }

        /// <summary>
        /// 機械高、測点名の入力画面クラスを初期化します。
        /// </summary>
        /// <param name="instance">データ共有クラス</param>
        public BaseInputRawInstForm(DataCenter instance)
        {
            InitializeComponent();

            // m_Instance is assigned only after InitializeComponent, so designer code cannot read
            // DataCenter. The parameterless constructor leaves it null.
            m_Instance = instance;
            // This must follow InitializeComponent, because listView is created there.
            InitListView();
            // Angle parameters are read at construction, so a change made later in another screen
            // is not seen until a new instance is created.
            m_AnglePrmIO.Read();
        }
        #endregion =====< コンストラクタ >=========================================================


        #region --- UI初期化 ---

        /// <summary>
        /// ListViewの初期化
        /// </summary>
        private void InitListView()
        {
            // Existing columns are cleared first, so a second call still leaves exactly two
            // columns, 80 and 120 pixels wide.
            listView.Columns.Clear();

            // Column作成
            listView.AddColumns(Resources.ListView_Item, 80);
            // The data column is right-aligned so that numeric values line up.
            listView.AddColumns(Resources.ListView_Data, 120, HorizontalAlignment.Right);

            // グリッド データ削除
            listView.Items.Clear();
        }

        #endregion --- UI初期化 ---

        #region =====< イベント >==================================================================

        /// <summary>
        /// 観測画像, 地図ボタンをクリック時に発生。
        /// </summary>
        public event EventHandler ButtonMapClick;

        #endregion =====< イベント >===============================================================


        #region =====< プロパティ >================================================================

        /// <summary>
        /// The setter lets derived forms replace the shared DataCenter after construction. Nothing
        /// in this class reads it afterwards.
        /// </summary>
        protected DataCenter DataCenter
        {
            set { m_Instance = value; }
            get { return m_Instance; }
        }

        /// <summary>
        /// 観測データを取得、設定します。
        /// </summary>
        public TSRawData TSRawData
        {
            // Setting the property refreshes the list at once. Setting it to null keeps the
            // previous rows shown, because SetListView_TSRawData returns early.
            set
            {
                m_TSRawData = value;
                SetListView_TSRawData(value);
            }
            get { return m_TSRawData; }
        }

        /// <summary>
        /// 観測データをListViewに設定します
        /// </summary>
        /// <param name="tsRawData"></param>
        protected void SetListView_TSRawData(TSRawData tsRawData)
        {
            if (tsRawData == null)
            {
                return;
            }

            // Rows are cleared and rebuilt each time, so repeated sets do not add rows.
            listView.Items.Clear();
            // The slope distance row is left out when no distance was measured, for example with
            // an angle-only reading. The other rows are always added.
            if (tsRawData.SlopeDistance != Distance.DataEmpty)
            {
                // Each row is a two-element array, a label from Resources and a formatted value,
                // which fills the item and data columns in order.
                listView.AddList(new object[] {
                        Resources.ListView_SD,
                        AppResources.ToString(tsRawData.SlopeDistance) });
            }
            listView.AddList(new object[] {
                        Resources.ListView_HA,
                        AppResources.ToString(tsRawData.HorizontalAngle) });
            listView.AddList(new object[] {
                        Resources.ListView_VA,
                        AppResources.ToStringVA(tsRawData.VerticalAngle) });
            listView.AddList(new object[] {
                        Resources.ListView_PrismConst,
                        AppResources.ToString_PrismConst(tsRawData.PrismConst) });
            // Date and time are both taken from the same TimeStamp and shown as two separate rows.
            listView.AddList(new object[] {
                        Resources.ListView_MeasureDate,
                        AppResources.ToStringDate(tsRawData.TimeStamp) });
            listView.AddList(new object[] {
                        Resources.ListView_MeasureTime,
                        AppResources.ToStringTime(tsRawData.TimeStamp) });
        }
        #endregion =====< プロパティ >============================================================

        /// <summary>
        /// [ボタン]ボタンが押されたことを親画面に通知(イベント)
        /// </summary>
        protected internal override void OnButtonMapClicked()
        {
            // The try block also covers the subscribers' handlers, so an exception thrown by a
            // handler is shown here instead of propagating into the button code.
            try
            {
                // Without a subscriber, the map button click does nothing.
                if (ButtonMapClick != null)
                {
                    // The sender is this form, so handlers can read TSRawData or the combo boxes
                    // from it.
                    ButtonMapClick(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        protected void DrawFace2()
        {
        }

        #region 画面制御 Windowsフォーム デザイナで生成されたコード

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合は true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The combo boxes and the list view were constructed with this.components, so
            // disposing it disposes them as well.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager res = new System.ComponentModel.ComponentResourceManager(typeof(BaseInputRawInstForm));
            this.label_NameInst = new System.Windows.Forms.Label();
            this.label_HI = new System.Windows.Forms.Label();
            this.label_NameBS = new System.Windows.Forms.Label();
            this.comboBox_NameInst = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_HI = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.comboBox_NameBS = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.listView = new BaseListView(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            res.ApplyResources(this.button_First, "button_First");
            // 
            // button_Second
            // 
            res.ApplyResources(this.button_Second, "button_Second");
            // 
            // button_Third
            // 
            res.ApplyResources(this.button_Third, "button_Third");
            // 
            // button_Fourth
            // 
            res.ApplyResources(this.button_Fourth, "button_Fourth");
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.comboBox_NameBS);
            this.panel_Top.Controls.Add(this.comboBox_HI);
            this.panel_Top.Controls.Add(this.comboBox_NameInst);
            this.panel_Top.Controls.Add(this.label_NameBS);
            this.panel_Top.Controls.Add(this.label_HI);
            this.panel_Top.Controls.Add(this.label_NameInst);
            res.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.listView);
            res.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // label_NameInst
            // 
            res.ApplyResources(this.label_NameInst, "label_NameInst");
            this.label_NameInst.Name = "label_NameInst";
            // 
            // label_HI
            // 
            res.ApplyResources(this.label_HI, "label_HI");
            this.label_HI.Name = "label_HI";
            // 
            // label_NameBS
            // 
            res.ApplyResources(this.label_NameBS, "label_NameBS");
            this.label_NameBS.Name = "label_NameBS";
            // 
            // comboBox_NameInst
            // 
            this.comboBox_NameInst.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_NameInst.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_NameInst.JobDepend = true;
            res.ApplyResources(this.comboBox_NameInst, "comboBox_NameInst");
            this.comboBox_NameInst.Name = "comboBox_NameInst";
            this.comboBox_NameInst.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            this.comboBox_NameInst.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.PointName;
            // 
            // comboBox_HI
            // 
            this.comboBox_HI.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_HI.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            res.ApplyResources(this.comboBox_HI, "comboBox_HI");
            this.comboBox_HI.Max = 99.99;
            this.comboBox_HI.Min = -9.99;
            this.comboBox_HI.Name = "comboBox_HI";
            this.comboBox_HI.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.InstrumentHeight;
            // 
            // comboBox_NameBS
            // 
            this.comboBox_NameBS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_NameBS.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_NameBS.JobDepend = true;
            res.ApplyResources(this.comboBox_NameBS, "comboBox_NameBS");
            this.comboBox_NameBS.Name = "comboBox_NameBS";
            this.comboBox_NameBS.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            this.comboBox_NameBS.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.PointName;
            // 
            // listView
            // 
            this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            res.ApplyResources(this.listView, "listView");
            this.listView.Name = "listView";
            this.listView.TabStop = false;
            this.listView.View = System.Windows.Forms.View.Details;
            // 
            // BaseInputRawInstForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            res.ApplyResources(this, "$this");
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.MapTs;
            this.Name = "BaseInputRawInstForm";
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label_NameInst;
        private System.Windows.Forms.Label label_HI;
        private System.Windows.Forms.Label label_NameBS;
        /// <summary>
        /// The combo boxes are protected so that derived screens can fill and read the entered
        /// names and height. The labels and listView stay private to this class.
        /// </summary>
        protected ObveDex.Mobile.UIParts.ComboBoxString comboBox_NameInst;
        /// <summary>
        /// The designer limits this value to the range -9.99 to 99.99 and sets its type to
        /// InstrumentHeight.
        /// </summary>
        protected ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_HI;
        protected ObveDex.Mobile.UIParts.ComboBoxString comboBox_NameBS;
        private BaseListView listView;
        /// <summary>
        /// The field initializer runs before either constructor body, so this object exists in both
        /// cases. Only the DataCenter constructor calls Read.
        /// </summary>
        private AnglePrmIO m_AnglePrmIO = new AnglePrmIO();
        #endregion 画面制御 Windowsフォーム デザイナで生成されたコード

    }
}
