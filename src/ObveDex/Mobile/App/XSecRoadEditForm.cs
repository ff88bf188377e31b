/*
 * Edits the name, target height, code and note of one cross-section radial observation point.
 * OnPageLoad reads the TS raw record linked to XSecRoadDispData.XRadialMeasurePnt and copies its
 * values into the combo boxes. OK first checks that the new name does not clash with another
 * coordinate. It then writes the point row, re-edits all pole data when poles exist, raises the
 * optional callback and closes. XSecRoadDispData has to be assigned before the form loads or OK is
 * pressed, because both paths dereference it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 横断観測放射データ編集フォーム
    /// </summary>
    internal sealed class XSecRoadEditForm : BaseInputRawDataForm
    {
        #region [フィールド]

        /// <summary>
        /// Shared data object. It is passed on to BaseXSecRoadPoleForm when pole data is re-edited.
        /// </summary>
        XSecRoadData m_Data;                           //!< 横断放射データオブジェクト

        /// <summary>
        /// Record being edited. The caller sets it through the XSecRoadDispData property.
        /// </summary>
        XSecRoadDispData m_XSecRoadDispData;

        private System.ComponentModel.IContainer components;

        #endregion // [フィールド]

        #region [コンストラクタ]

        public XSecRoadEditForm(
            )
        {
            InitializeComponent();
        }
        /// <summary>
        /// Hides the instrument-height input, because only target-related values are edited here.
        /// </summary>
        public XSecRoadEditForm(
            XSecRoadData data )
            : base(data.DataCenter )
        {
            InitializeComponent();

            // 編集インスタンスを設定
            m_Data = data;

            // 器高入力は表示しない
            VisibleCode = false;
        }
        public XSecRoadEditForm(
            XSecRoadData data,
            EventHandler buttonOKClick_CallBack)
            : base(data.DataCenter)
        {
            InitializeComponent();

            // 編集インスタンスを設定
            m_Data = data;

            // 器高入力は表示しない
            VisibleCode = false;

            // Only this constructor subscribes a callback. With the other constructors, OK raises
            // nothing.
            OnButtonOKClick = buttonOKClick_CallBack;
        }

        #endregion // [コンストラクタ]

        #region [イベント]
        /// <summary>
        /// A private event, so the callback can only be supplied through the constructor.
        /// </summary>
        event EventHandler OnButtonOKClick;
        #endregion

        #region [パブリックプロパティ]
        internal XSecRoadDispData XSecRoadDispData
        {
            get { return m_XSecRoadDispData; }
            set { m_XSecRoadDispData = value; }
        }
        #endregion // [パブリックプロパティ]

        #region [イベントロジック]
        private void Event_ButtonCancel_Click(        //! キャンセルボタンが押された時の処理です
            object sender,
            EventArgs e
            )
        {
            // Any exception during Close is shown to the user instead of propagating.
            try
            {
                Close();
            }
            catch ( Exception ex )
            {
                ExceptionMessage.Show( ex );
            }
        }

        private void Event_ButtonOK_Click(		        //! 観測点入力データ（追加・書き込み）
            object sender,
            EventArgs e
            )
        {
            try
            {
                // 既知点情報
                int coordID = 0;
                // TSRawID.Value throws InvalidOperationException when the ID is empty. The general
                // catch below reports that.
                DbTSRawData tsRawData =
                    DbTSRawData.SearchDB( DataCenter.DBConnection, m_XSecRoadDispData.XRadialMeasurePnt.TSRawID.Value );
                if ( null != tsRawData )
                {
                    // The name check runs only when the raw record's coordinate resolves to an
                    // existing coordinate ID. Otherwise the update continues without a check.
                    if ( BasicMeasureControl.CheckIncludeCoordinate( DataCenter, tsRawData.CoordID.Value, out coordID ) )
                    {
                        SurveyCoordinate sc = CoordinateControl.SearchCoordinateByID( DataCenter, coordID );
                        // The typed name is placed on the found coordinate so the duplicate check
                        // compares the new name against that coordinate's ID.
                        sc.PointName = comboBox_Name.Text;
                        if ( !CheckSameNameNotExist( sc ) )
                        {
                            // Stops before any database write. CheckSameNameNotExist has already
                            // warned the user and focused the name box.
                            return;
                        }
                    }
                }
                // Writes the typed name, target height, code and note to the point row identified
                // by XRadialMeasurePntID.
                XRadialMeasureControl.UpdateToDB_XRadialMeasurePnt(
                            DataCenter,
                            m_XSecRoadDispData.XRadialMeasurePnt.XRadialMeasurePntID,
                            comboBox_Name.Text,
                            comboBox_HT.Data,
                            comboBox_Code.Text,
                            comboBox_Note.Text );

                // 放射データポインタを取得する
                List<XRadialMeasurePole> xRadialMeasurePoles =
                      XRadialMeasureControl.GetXRadialMeasurePoleListFromDB(
                          DataCenter, m_XSecRoadDispData.XRadialMeasurePnt.XRadialMeasurePntID);

                // 放射データポインタがある場合
                if ( null != xRadialMeasurePoles && 0 < xRadialMeasurePoles.Count )
                {
                    // 横断放射観測基本形
                    BaseXSecRoadPoleForm baseXSecRoadPoleForm = new BaseXSecRoadPoleForm( m_Data );

                    // 放射データポインタを編集
                    baseXSecRoadPoleForm.EditPoleDataAll( m_XSecRoadDispData.XRadialMeasurePnt );
                }

                // コールバック
                if ( null != OnButtonOKClick )
                {
                    // Raised after the database writes, so a listener that reloads data sees the
                    // updated values.
                    OnButtonOKClick( this, new EventArgs() );
                }

                // 確認画面から遷移してきていない場合
                if ( !ShowFlag )
                {
                    // ShowFlag selects between a plain Close and CloseOK, which is used when the
                    // form was opened from the confirmation screen.
                    Close();
                }
                else
                {
                    CloseOK();
                }
            }
            catch ( DCException de )
            {
                // Database-layer errors appear as a plain message box with their own text. Other
                // exceptions go to the general handler.
                MesBox.Show(de.Message, MessageBoxIcon.Hand);
            }
            catch ( Exception ex )
            {
                ExceptionMessage.Show( ex );
                return;
            }
        }

        /// <summary>
        /// Returns true when no other coordinate uses the name, or when the match is the same
        /// coordinate. For example, renaming point ID 5 to a name held by ID 5 passes, but a name
        /// held by ID 8 warns and returns false.
        /// </summary>
        private bool CheckSameNameNotExist(SurveyCoordinate coordinate) //! 同じ点名が無いかチェック
        {
            SurveyCoordinate sameGeo = new SurveyCoordinate();

            // IDが違うが同じ名前が登録されている場合は警告
            if (CoordinateControl.CheckExistSameNameCoordinateByInput(DataCenter, coordinate, out sameGeo))
            {
                if (sameGeo.CoordID == coordinate.CoordID)
                {
                    return true;
                }
                else
                {
                    MesBox.Show(Resources.WarMes_SameNameExit,
                        MessageBoxIcon.Exclamation);
                    comboBox_Name.Focus();
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// フォームの初期化処理です
        /// </summary>
        protected override void OnPageLoad(
            )
        {
            try
            {
                // The base page load runs first. The raw-data list view and the combo boxes are
                // filled after it.
                base.OnPageLoad();

                // The raw record is looked up with the nullable TSRawID directly, unlike the OK
                // path, which uses .Value.
                TSRawData tsRawData = XRadialTool.GetTSRawData( DataCenter, m_XSecRoadDispData.XRadialMeasurePnt.TSRawID );
                base.SetListView_TSRawData( tsRawData );

                // 座標がある場合
                SurveyCoordinate surveyCoordinate =

                    XRadialTool.SearchSurveyCoordinate( DataCenter, tsRawData.CoordID );

                // The combo boxes are filled only when a coordinate is found. Otherwise they keep
                // their current contents.
                if ( null != surveyCoordinate )
                {

                    comboBox_Name.Text = surveyCoordinate.PointName;
                    comboBox_HT.Data = tsRawData.TargetHeight;
                    comboBox_Code.Text = tsRawData.PointCode;
                    comboBox_Note.Text = surveyCoordinate.Note;
                }
            }
            catch ( Exception ex )
            {
                // Load errors are shown to the user, and the form stays open with whatever was
                // filled so far.
                ExceptionMessage.Show(ex);
                return;
            }
        }

        #endregion // [イベントロジック]


        #region [フォームイベント]

        private void form_ButtonCancel_Click(
            object sender,
            EventArgs e
            )
        {
            // Designer-wired handler. It only forwards to the cancel logic.
            Event_ButtonCancel_Click( sender, e );
        }

        private void form_ButtonOK_Click(
            object sender,
            EventArgs e
            )
        {
            // Designer-wired handler. It only forwards to the OK logic.
            Event_ButtonOK_Click( sender, e );
        }

        #endregion // [フォームイベント]

        #region [Dispose]
        /// <summary>
        /// リソースをクリーンアップ
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion // [Dispose]

        #region [コンポーネント初期化]
        /// <summary>
        /// Besides the layout, this wires the base's ButtonOKClick and ButtonCancelClick events to
        /// the form handlers above.
        /// </summary>
        private void InitializeComponent(
            )
        {
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView
            // 
            this.listView.Font = new System.Drawing.Font( "Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.listView.Size = new System.Drawing.Size( 630, 182 );
            // 
            // label_HT
            // 
            this.label_HT.BackColor = System.Drawing.SystemColors.Control;
            // 
            // button_First
            // 
            this.button_First.Font = new System.Drawing.Font( "Tahoma", 11F );
            // 
            // button_Second
            // 
            this.button_Second.Font = new System.Drawing.Font( "Tahoma", 11F );
            // 
            // button_Third
            // 
            this.button_Third.Font = new System.Drawing.Font( "Tahoma", 11F );
            // 
            // button_Fourth
            // 
            this.button_Fourth.Font = new System.Drawing.Font( "Tahoma", 11F );
            // 
            // panel_Top
            // 
            this.panel_Top.Size = new System.Drawing.Size( 630, 236 );
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Location = new System.Drawing.Point( 0, 235 );
            this.panel_Bottom.Size = new System.Drawing.Size( 630, 185 );
            // 
            // XSecRoadEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size( 632, 453 );
            this.HelpContents = "msrdata_xsecroad_edit";
            this.MapTsIcon = MapTsType.Nothing;
            this.Name = "XSecRoadEditForm";
            this.Text = "横断放射観測データ(路線)";
            this.ButtonOKClick += new System.EventHandler( this.form_ButtonOK_Click );
            this.ButtonCancelClick += new System.EventHandler( this.form_ButtonCancel_Click );
            this.panel_Top.ResumeLayout( false );
            this.panel_Bottom.ResumeLayout( false );
            this.panel_Button.ResumeLayout( false );
            this.ResumeLayout( false );
        }
        #endregion // [コンポーネント初期化]
    }

}
