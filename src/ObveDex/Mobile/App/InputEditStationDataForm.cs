/*
 * Edits a station's instrument name and instrument height. The constructor stores the DataCenter,
 * loads the name history and sets up the list view columns. Assigning StationID then reads the
 * station, remembers its height and fills the controls, so m_Instance must be set before
 * StationID. On OK the name is always saved. The height is saved only if it differs from the
 * loaded value and the user confirms. Each change is copied to the DataCenter's current station
 * when the edited station is that one.
 */
namespace ObveDex.Mobile.App {
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using ObveDex.Mobile.Common;
    using ObveDex.Mobile.UIParts;

    internal sealed class InputEditStationDataForm : BaseFormNextPrev {
        /// <summary>
        /// Data source for every lookup and update; it stays null with the parameterless
        /// constructor.
        /// </summary>
        private DataCenter m_Instance;

        private Int32 m_StationID;
        /// <summary>
        /// Height as it was loaded, compared on OK to tell whether the user changed it; DataEmpty
        /// when no station was found.
        /// </summary>
        private Distance m_HIOld = Distance.DataEmpty;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label_HI;
        private System.Windows.Forms.Label label_Name;
        private BaseListView listView;
        private ComboBoxDistance comboBox_HI;
        private ComboBoxString comboBox_Name;

        //--------------
        // 初期化
        //--------------
        #region AppForm 作成・破棄

        public InputEditStationDataForm() {
            this.InitializeComponent();
        }

        public InputEditStationDataForm(DataCenter instance, int stationID) {
            this.InitializeComponent();

            m_Instance = instance;

            this.InitComboBoxStack();
            // The list view must be set up before StationID is assigned, because SetStationData
            // appends rows and InitListView clears them.
            this.InitListView();

            this.StationID = stationID;
        }
        #endregion

        #region フォーム初期化

        /// <summary>
        /// コンボ・ボックスStackのデータの読み込み
        /// </summary>
        private void InitComboBoxStack() {
            this.comboBox_Name.ReadStack_PointName(String.Empty);
        }

        private void InitListView() {
            this.listView.Columns.Clear();
            this.listView.AddColumns(Properties.Resources.Item, 150);
            this.listView.AddColumns(Properties.Resources.Data, 200, HorizontalAlignment.Right);
            this.listView.Items.Clear();
        }

        #endregion

        //-------------
        // 内部処理
        //-------------
        #region リスト・ビュー

        private void SetStationData(Station station) {
            // When no station is found the controls and list stay empty, while m_HIOld is still
            // set to DataEmpty by the caller.
            if (null == station)
                return;

            this.comboBox_Name.Text = station.InstrumentName;
            this.comboBox_HI.Data = station.InstrumentHeight;
           
            // The instrument coordinate goes in first as separate rows, followed by height,
            // backsight name and backsight angle.
            this.listView.AddListVertical3D(station.InstrumentCoordinate);

            this.listView.AddList(new object[] { Properties.Resources.HI,           AppResources.ToString(station.InstrumentHeight, true) });
            this.listView.AddList(new object[] { Properties.Resources.BsPointName,  station.BackSightName });
            this.listView.AddList(new object[] { Properties.Resources.BsHA,   AppResources.ToString(station.BackSightAngle, true) });
        }

        #endregion

        //-------------
        // プロパティ
        //-------------
        #region プロパティ

        public Int32 StationID {
            set {
                m_StationID = value;

                // 選択された観測点情報の取得
                var station = StationControl.SearchDB(m_Instance, m_StationID);

                // 器械高制御
                m_HIOld = (null == station) ? Distance.DataEmpty : station.InstrumentHeight;
                // This runs after m_HIOld is set, so the baseline matches the height shown in
                // comboBox_HI.
                this.SetStationData(station);
            }
        }
        #endregion

        //----------
        // イベント
        //----------
        #region イベントトリガー

        /// <summary>
        /// キャンセル ボタンクリック
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, EventArgs e) {
            try {
                this.Close();
            }
            catch (Exception exp) {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// OK ボタンクリック
        /// </summary>
        private void Event_ButtonOK_Click(object sender, EventArgs e) {
            try {
                if (!this.CheckPointName())
                    return;

                // The name is written to the database before the height question is asked, so
                // choosing No there still keeps the new name.
                StationControl.UpdateToDB_Station(m_Instance, m_StationID, this.comboBox_Name.Text);

                // The in-memory current station is updated only when it is the edited station and
                // its name actually differs.
                if ((m_StationID == m_Instance.CurrentStation.StationID) &&
                    (this.comboBox_Name.Text != m_Instance.CurrentStation.InstrumentName)) {
                    m_Instance.CurrentStation.SetInstrumentName(this.comboBox_Name.Text);
                }

                // 値の変更があり、&& 変更処理の確認で'はい(yes)'が指定された
                if ((RoundCalc.Compare(this.comboBox_HI.Data, m_HIOld) != 0) &&
                    (MesBox.Show(Properties.Resources.MessageConfirmUpdateHiCoordinateZ, MessageBoxIcon.Question) == DialogResult.Yes)) {
                    StationControl.UpdataToDB_InstrumentHeight(m_Instance, m_StationID, this.comboBox_HI.Data);

                    if (m_Instance.CurrentStation.StationID == m_StationID)
                        m_Instance.CurrentStation.SetInstrumentHeight(this.comboBox_HI.Data);
                }

                // The accepted name is added to the name history only after both updates
                // succeeded; an exception skips it.
                this.comboBox_Name.WriteStack();

                this.CloseOK();

            }
            catch (DCException dce) {
                MesBox.Show(dce.Message, MessageBoxIcon.Error);
            }
            catch (Exception exp) {
                ExceptionMessage.Show(exp);
            }
        }

        private Boolean CheckPointName() {
            // Only a completely empty name is rejected; a name made of spaces passes.
            if (this.comboBox_Name.Text == String.Empty) {
                MesBox.Show(Properties.Resources.MessageCheckInputData, MessageBoxIcon.Warning);
                this.comboBox_Name.Focus();

                return false;
            }

            return true;
        }

        #endregion

        #region Override Methods

        protected internal override void OnButtonMapClicked() {
            try {
                // Locationマップ起動
                using (var form = new BasicMeasureMapForm(m_Instance, m_StationID))
                    form.ShowDialog();
            }
            catch (Exception exp) {
                ExceptionMessage.Show(exp);
            }
        }

        #endregion

        //---------------------------
        #region フォーム イベントトリガー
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
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Limits comboBox_HI to the range -9.99 through 99.99 for instrument height entry, and
        /// comboBox_Name is marked JobDepend.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputEditStationDataForm));
            this.listView = new BaseListView(this.components);
            this.label_HI = new System.Windows.Forms.Label();
            this.comboBox_HI = new ComboBoxDistance(this.components);
            this.comboBox_Name = new ComboBoxString(this.components);
            this.label_Name = new System.Windows.Forms.Label();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.comboBox_Name);
            this.panel_Top.Controls.Add(this.label_Name);
            this.panel_Top.Controls.Add(this.label_HI);
            this.panel_Top.Controls.Add(this.comboBox_HI);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.listView);
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // panel_Button
            // 
            resources.ApplyResources(this.panel_Button, "panel_Button");
            // 
            // listView
            // 
            resources.ApplyResources(this.listView, "listView");
            this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView.Name = "listView";
            this.listView.TabStop = false;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            // 
            // label_HI
            // 
            resources.ApplyResources(this.label_HI, "label_HI");
            this.label_HI.Name = "label_HI";
            // 
            // comboBox_HI
            // 
            this.comboBox_HI.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_HI, "comboBox_HI");
            this.comboBox_HI.Max = 99.99;
            this.comboBox_HI.Min = -9.99;
            this.comboBox_HI.Name = "comboBox_HI";
            this.comboBox_HI.Type = ComboBoxDistanceType.InstrumentHeight;
            // 
            // comboBox_Name
            // 
            this.comboBox_Name.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Name.JobDepend = true;
            resources.ApplyResources(this.comboBox_Name, "comboBox_Name");
            this.comboBox_Name.Name = "comboBox_Name";
            // 
            // label_Name
            // 
            resources.ApplyResources(this.label_Name, "label_Name");
            this.label_Name.Name = "label_Name";
            // 
            // InputEditStationDataForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.HelpContents = "msrdata_collect";
            this.MapTsIcon = MapTsType.MapOnly;
            this.Name = "InputEditStationDataForm";
            this.SIPEnabled = true;
            this.SIPEntType = SIPEntType.MoveNextControl;
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
