/*
 * Shows the details of one road cross-section radial observation point and passes edit and delete
 * requests to the list form held by the shared data object. OnSetupData takes the record at the
 * current Index from the display list given at construction. It runs XSecRoadCalc.Calc against the
 * road's center coordinate and tangent-line angle, then fills the list view with the point name,
 * the two calculated offsets and the height difference, followed by the measured-point details.
 * The record count given to the base comes from the list form's ListData, while the shown record
 * comes from m_ListData. OnSetupData therefore checks Index against m_ListData again before it
 * reads anything.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 横断観測放射データ詳細フォーム
    /// </summary>
    internal sealed class XSecRoadDetailForm : BaseXSecDetailForm
    {
        #region [フィールド]

        /// <summary>
        /// Shared data object. It gives the road position for the calculation and the list form
        /// that carries out edits and deletions.
        /// </summary>
        XSecRoadData m_Data;                        //!< 横断放射データ
        /// <summary>
        /// Display records indexed by the base class's Index. OnSetupData reads only from this
        /// list.
        /// </summary>
        List<XSecRoadDispData> m_ListData;

        private System.ComponentModel.IContainer components;

        #endregion // [フィールド]
        #region [コンストラクタ]

        /// <summary>
        /// 引数なしコンストラクタ
        /// </summary>
        public XSecRoadDetailForm(
            )
        {
            InitializeComponent();
        }

        /// <summary>
        /// The base constructor dereferences data.DataCenter, so data must be non-null. The list
        /// view is set up before the fields are stored.
        /// </summary>
        public XSecRoadDetailForm(
            XSecRoadData data,
            List<XSecRoadDispData> listData
            )
            : base( data.DataCenter )
        {
            InitializeComponent();
            InitializeListView();

            m_Data = data;
            m_ListData = listData;
        }
        #endregion // [コンストラクタ]

        #region [パブリックプロパティ]
        /// <summary>
        /// The count comes from the list form's ListData, not from m_ListData, so the two lists may
        /// differ in length.
        /// </summary>
        protected override int OnListDataCount
        {
            get { return m_Data.XSecRoadListForm.ListData.Count; }
        }
        #endregion // [パブリックプロパティ]

        #region [イベントロジック]
        protected override void OnEditData(        //! 編集の時の処理
            int index
            )
        {
            m_Data.XSecRoadListForm.EditData_Click( index );
        }
        /// <summary>
        /// Forwards the delete request to the list form and returns its result unchanged to the
        /// base.
        /// </summary>
        protected override bool OnDeleteData(       //! 削除の時の処理
            int index
            )
        {
            bool retResult = m_Data.XSecRoadListForm.DeleteData_Click( index );

            // 削除の場合は系列データの再取得が必要
            if ( retResult )
            {
                // Series data is reloaded only after a successful deletion. On failure the drawing
                // tool keeps its current data.
                m_Data.XSecRoadListForm.XSecRoadDrawTool.GetXSecData();
            }

            return retResult;
        }

        protected override void OnSetupData(
            )
        {
            // If Index is out of range (for example -1, or equal to Count) nothing happens: the
            // list view keeps its old rows and the button states are not refreshed.
            if ( 0 <= Index && Index < m_ListData.Count )
            {
                SurveyCoordinate surveyCoordinate = m_ListData[ Index ].SurveyCoordinate;

                listView.Items.Clear();

                FromXSectionResult result=new FromXSectionResult();
                // Fills result from the point's coordinate, measured against the road center
                // coordinate and the tangent-line angle. The new instance above is replaced
                // through the out parameter.
                XSecRoadCalc.Calc(
                    surveyCoordinate.Coordinate,
                    m_Data.RoadPosition.CenterCoord,
                    m_Data.RoadPosition.TangentLineAngle,
                    out result );

                listView.AddList( new Object[] { Resources.PointName, surveyCoordinate.PointName } );
                listView.AddList( Resources.ListView_XSecRoadCLWidth, result.FromCenterLine );
                listView.AddList( Resources.ListView_XSecRoadDiffXSec, result.FromXSection );
                // Vertical difference is the reflected point's Z minus the center Z. For example,
                // 12.40 − 12.10 = 0.30, positive when the point lies above the center.
                listView.AddList( Resources.ListView_XSectRoadCLVerDiff, result.ReflectPoint.Z-m_Data.RoadPosition.CenterCoord.Z);

                // Adds the measured-point rows for this coordinate ID and type below the
                // calculated values.
                SetListView_MeasurePoint( surveyCoordinate.CoordID, surveyCoordinate.Type );

                // Button states are refreshed only after a valid record has been shown.
                ButtonEnabled();
            }

        }

        #endregion // [イベントロジック]

        #region [Dispose処理]

        /// <summary>
        /// リソースをクリーンアップ
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false</param>
        protected override void Dispose(
            bool disposing
            )
        {
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion // Dispose処理

        #region [コンポーネント初期化]
        private void InitializeComponent(
            )
        {
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Top
            // 
            this.panel_Top.Size = new System.Drawing.Size( 630, 400 );
            // 
            // XSecRoadDetailForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size( 632, 453 );
            this.HelpContents = "msrdata_xsecroad_detail";
            this.Name = "XSecRoadDetailForm";
            this.Text = "横断放射観測データ(路線)";
            this.panel_Top.ResumeLayout( false );
            this.panel_Button.ResumeLayout( false );
            this.ResumeLayout( false );
        }
        #endregion // [コンポーネント初期化]
    }
}
