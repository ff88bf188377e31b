/*
 * Edits a radial pole of a road cross-section survey at the current Index. On OK it checks the
 * input, writes the edit to the database, reloads the point series, redraws and rezooms the map,
 * refreshes the display and zooms to the edited pole. It then closes with Close or CloseOK,
 * depending on ShowFlag. Page load builds the same display through InitDisp. The button, load and
 * menu handlers catch exceptions and show them in a message instead of letting them escape.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 横断（放射）放射データ（確認未）編集フォーム
    /// </summary>
    internal sealed class XSecRoadEditPoleForm : BaseXSecRoadPoleForm	
    {
        #region [フィールド]

        /// <summary>
        /// Holds the same survey data object that the constructor also passes to the base form.
        /// </summary>
        XSecRoadData m_Data;                               //! 横断放射データオブジェクト

        private System.ComponentModel.IContainer components;

        #endregion // [フィールド]

        #region [コンストラクタ]

        /// <summary>
        /// 引数なしコンストラクタ[使用禁止]
        /// </summary>
        private XSecRoadEditPoleForm()
        {
            // Private, so other code can only build this form through the constructor that takes
            // survey data.
            InitializeComponent();
        }
        /// <summary>
        /// 通常コンストラクタ
        /// </summary>
        public XSecRoadEditPoleForm(
            XSecRoadData data
            )
            : base( data )
        {
            // Runs after base(data), so the panels, buttons and CAD controls that it repositions
            // already exist.
            InitializeComponent();

            // 横断放射データ格納オブジェクト
            m_Data = data;
        }
        #endregion // [コンストラクタ]

        #region [イベントロジック]

        /// <summary>
        /// The write, the redraw and the zoom all use Index, the pole currently shown, so they all
        /// act on the same pole.
        /// </summary>
        private void Event_ButtonOK_Click(        //! 確認ボタンOKボタン押下
            object sender,
            EventArgs e
            )
        {
            try
            {
                // Nothing is written and the form stays open while the input check fails.
                if ( CheckInputData() )
                {
                    // 編集データの書き込み
                    WriteDB_EditData(Index);

                    // 一連の画面を更新
                    InitViewModule();

                    // ズームウインドゥ
                    ZoomWindowPole( Index );

                    // 確認画面から遷移してきていない場合
                    if ( !ShowFlag )
                    {
                        Close();
                    }
                    else
                    {
                        CloseOK();
                    }
                }
            }
            catch ( Exception ex )
            {
                // Any failure in the check, the write or the redraw is only shown in a message,
                // and the form stays open.
                ExceptionMessage.Show( ex );
                return;
            }
        }
        /// <summary>
        /// 一連の画面を初期化
        /// </summary>
        private void InitViewModule()
        {
            // 各点系列データ取得
            XSecRoadDrawTool.GetXSecData();

            // 図形を描画する
            XSecRoadDrawTool.DrawMap();

            // ウインドゥを作成する
            XSecRoadDrawTool.ZoomWindowByViewPort();

            // 画面表示の初期化
            InitDisp( Index );
        }

        private void Event_ButtonCancel_Click(        //! 確認キャンセルボタン押下
            object sender,
            EventArgs e
            )
        {
            try
            {
                Close();
            }
            catch ( Exception ex )
            {
                ExceptionMessage.Show( ex );
                return;
            }
        }

        /// <summary>
        /// Always false, so a touch on the CAD control never moves to a neighbouring module while
        /// editing.
        /// </summary>
        protected override bool OnXSectionCadContol_IsNexModule(        //! 直前にCadControlでタッチして隣のモジュールへ移動するか？
            int ptIndex
            )
        {
            return false;
        }
        /// <summary>
        /// Builds the display for the current Index after the base page load, using the same
        /// InitDisp that the OK path calls after saving.
        /// </summary>
        protected override void OnPageLoad(
            )
        {
            try
            {
                base.OnPageLoad();

                InitDisp( Index );
            }
            catch ( Exception ex )
            {
                ExceptionMessage.Show( ex );
                return;
            }
        }

        protected override void OnMenuItemEndClick( //! 終了メニュー押下時の処理
            object sender,
            EventArgs e
            )
        {
            // Nothing closes unless AskEndModule returns true.
            try
            {
                // 終了要求
                if ( XSecCoordTool.AskEndModule() )
                {
                    // ダイアログをすべて終了
                    CloseAll( true );
                }
            }
            catch ( Exception ex )
            {
                ExceptionMessage.Show( ex );
                return;
            }
        }

        #endregion // [イベントロジック]

        #region [フォームイベントロジック]

        /// <summary>
        /// Wrappers hooked to the base ButtonOKClick and ButtonCancelClick events in
        /// InitializeComponent; each forwards to the handler that holds the try/catch.
        /// </summary>
        private void form_buttonOK_Click(
            object sender,
            EventArgs e
            )
        {
            Event_ButtonOK_Click( sender, e );
        }

        private void form_buttonCancel_Click(
            object sender,
            EventArgs e
            )
        {
            Event_ButtonCancel_Click( sender, e );
        }

        #endregion // [フォームイベントロジック]

        #region [Dispose処理]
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
        #endregion // [Dispose処理]

        #region [コンポーネント初期化]
        /// <summary>
        /// Only resizes and moves controls that the base form declares. The list view is hidden
        /// here, which leaves the width and height boxes and the CAD views on screen.
        /// </summary>
        private void InitializeComponent(
            )
        {
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBox_Width
            // 
            this.comboBox_Width.Location = new System.Drawing.Point( 109, 9 );
            // 
            // button_LR
            // 
            this.button_LR.Font = new System.Drawing.Font( "Tahoma", 9F );
            this.button_LR.Location = new System.Drawing.Point( 75, 7 );
            // 
            // comboBox_Height
            // 
            this.comboBox_Height.Location = new System.Drawing.Point( 109, 41 );
            // 
            // button_UpDown
            // 
            this.button_UpDown.Font = new System.Drawing.Font( "Tahoma", 9F );
            this.button_UpDown.Location = new System.Drawing.Point( 75, 39 );
            // 
            // roadCadControl
            // 
            this.roadCadControl.Font = new System.Drawing.Font( "Tahoma", 9F );
            // 
            // xSecCadControl
            // 
            this.xSecCadControl.Font = new System.Drawing.Font( "Tahoma", 9F );
            this.xSecCadControl.LabelXSectionVisible = true;
            // 
            // listView
            // 
            this.listView.Font = new System.Drawing.Font( "Tahoma", 9F );
            this.listView.Location = new System.Drawing.Point( 0, 71 );
            this.listView.Size = new System.Drawing.Size( 332, 169 );
            this.listView.Visible = false;
            // 
            // panel_Top
            // 
            this.panel_Top.Size = new System.Drawing.Size( 332, 240 );
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Location = new System.Drawing.Point( 330, 0 );
            // 
            // XSecRoadEditPoleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size( 632, 453 );
            this.HelpContents = "msrdata_xsecroad_editpole";
            this.Name = "XSecRoadEditPoleForm";
            this.Text = "横断放射観測データ(路線)";
            this.ButtonOKClick += new System.EventHandler( this.form_buttonOK_Click );
            this.ButtonCancelClick += new System.EventHandler( this.form_buttonCancel_Click );
            this.panel_Top.ResumeLayout( false );
            this.panel_Button.ResumeLayout( false );
            this.ResumeLayout( false );
        }
        #endregion // [コンポーネント初期化]
    }
}
