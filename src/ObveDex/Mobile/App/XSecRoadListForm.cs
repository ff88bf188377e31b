/*
 * Lists the radial points of a road cross-section survey next to a drawing that switches between
 * plan and cross-section views. The designer setup turns OK into a Detail button and shows three
 * footer buttons for view switching, deletion and editing. Each click passes through a one-line
 * wrapper to an Event_ handler, which calls a base-class action such as Detail_Click,
 * DeleteData_Click or EditData_Click and shows any exception in a message. Cancel closes only this
 * form, while the End menu can close every dialog after asking.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 横断観測放射リスト（確認）フォーム
    /// </summary>
    internal sealed class XSecRoadListForm :
        BaseXSecRoadListForm
    {
        #region [フィールド]

        /// <summary>
        /// Null until SetButtonInstance runs, which only the data constructor calls.
        /// </summary>
        BaseButton button_View; //! 画面切り替えボタン

        private System.ComponentModel.IContainer components;

        #endregion // [フィールド]

        #region [コンストラクタ]

        /// <summary>
        /// With no data, the list view is not set up, the form is not registered on any data object
        /// and button_View stays null.
        /// </summary>
        public XSecRoadListForm(
            )
        {
            InitializeComponent();
        }

        public XSecRoadListForm( 
            XSecRoadData data )
            : base(data)
        {
            // Applies the designer layout before the registration and setup steps below, which
            // work on the controls it configures.
            InitializeComponent();

            // Registers this form on the data object so the detail form can reach it through
            // data.XSecRoadListForm for editing, deleting and redrawing.
            data.XSecRoadListForm = this;

            // ListViewの初期化
            InitListView();

            // Must run after InitializeComponent so that button_First already exists.
            SetButtonInstance();
        }

        #endregion // [コンストラクタ]

        #region [イベントロジック]

        /// <summary>
        /// The OK button is set up as the Detail button, so it opens the details of the selected
        /// row.
        /// </summary>
        private void Event_ButtonOK_Click(
            object sender,
            EventArgs e
            )
        {
            // An exception from Detail_Click is shown in a message and the list stays open.
            try
            {
                // 詳細ボタン
                Detail_Click();
            }
            catch ( Exception ex )
            {
                ExceptionMessage.Show( ex );
                return;
            }
        }

        private void Event_ButtonCancel_Click(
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
        /// Flips between plan and cross-section. The map is drawn before the selection is restored
        /// so the selection shows on the current view.
        /// </summary>
        private void Event_ViewSwitch_Click(    //! [＞平面]ボタン
            object sender,
            EventArgs e
            )
        {
            // IsMapXSec flips on each press, so two presses bring back the starting view.
            try
            {
                // 画面切り替えボタン
                IsMapXSec = !IsMapXSec;

                // MAP描画要求
                DrawMap();

                // 画面選択
                SelectData();
            }
            catch ( Exception ex )
            {
                ExceptionMessage.Show( ex );
                return;
            }
        }

        private void Event_DeleteData_Click( //! 削除ボタン押下時の処理
            object sender,
            EventArgs e
            )
        {
            // Uses the parameterless DeleteData_Click, whereas the detail form passes its own row
            // index to DeleteData_Click through data.XSecRoadListForm.
            try
            {
                // 削除
                DeleteData_Click();
            }
            catch ( Exception ex )
            {
                ExceptionMessage.Show( ex );
                return;
            }
        }

        private void Event_EditData_Click(  //! 編集ボタン押下時の処理
            object sender,
            EventArgs e
            )
        {
            // Like delete, this uses the parameterless EditData_Click, while the detail form calls
            // the overload that takes an index.
            try
            {
                // 編集
                EditData_Click();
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
            // Nothing closes unless AskEndModule returns true; the pole edit form uses the same
            // end flow.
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

        #region [プライベート関数]
        /// <summary>
        /// 配列にラベルの設定
        /// </summary>
        private void SetButtonInstance(
            )
        {
            // button_View is only another name for button_First. The designer labels it and wires
            // its Click to the view switch.
            button_View = button_First;
        }
        #endregion // [プライベート関数]

        #region [レイアウトイベントロジック]

        private void form_ButtonOK_Click(
            object sender,
            EventArgs e
            )
        {
            Event_ButtonOK_Click( sender, e );
        }

        private void form_ButtonCancel_Click(
            object sender,
            EventArgs e
            )
        {
            Event_ButtonCancel_Click( sender, e );
        }

        /// <summary>
        /// Hooked in InitializeComponent to button_First, the button labelled &gt;平面.
        /// </summary>
        private void button_ViewSwitch_Click(
            object sender,
            EventArgs e
            )
        {
            Event_ViewSwitch_Click( sender, e );
        }

        /// <summary>
        /// Hooked to button_Second, labelled 削除.
        /// </summary>
        private void button_DeleteData_Click(
            object sender,
            EventArgs e
            )
        {
            Event_DeleteData_Click( sender, e );
        }

        /// <summary>
        /// Hooked to button_Third, labelled 編集.
        /// </summary>
        private void button_EditData_Click(
            object sender,
            EventArgs e
            )
        {
            Event_EditData_Click( sender, e );
        }

        #endregion // [レイアウトイベントロジック]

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
        /// Shows the first three footer buttons with their labels and click handlers, and sets
        /// ButtonOKType to Detail, which makes OK the detail command.
        /// </summary>
        private void InitializeComponent(
            )
        {
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // virtualListView
            // 
            this.virtualListView.Size = new System.Drawing.Size( 631, 174 );
            // 
            // xSecCadControl
            // 
            this.xSecCadControl.LabelXSectionVisible = true;
            // 
            // roadCadControl
            // 
            this.roadCadControl.Font = new System.Drawing.Font( "Arial", 10F );
            // 
            // button_First
            // 
            this.button_First.Font = new System.Drawing.Font( "MS UI Gothic", 9F );
            this.button_First.Text = ">平面";
            this.button_First.Visible = true;
            this.button_First.Click += new System.EventHandler( this.button_ViewSwitch_Click );
            // 
            // button_Second
            // 
            this.button_Second.Font = new System.Drawing.Font( "MS UI Gothic", 9F );
            this.button_Second.Text = "削除";
            this.button_Second.Visible = true;
            this.button_Second.Click += new System.EventHandler( this.button_DeleteData_Click );
            // 
            // button_Third
            // 
            this.button_Third.Font = new System.Drawing.Font( "MS UI Gothic", 9F );
            this.button_Third.Text = "編集";
            this.button_Third.Visible = true;
            this.button_Third.Click += new System.EventHandler( this.button_EditData_Click );
            // 
            // panel_Top
            // 
            this.panel_Top.Size = new System.Drawing.Size( 632, 174 );
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Location = new System.Drawing.Point( 0, 175 );
            // 
            // XSecRoadListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonOKType = ButtonOKType.Detail;
            this.ClientSize = new System.Drawing.Size( 632, 453 );
            this.HelpContents = "msrdata_xsecroad_list";
            this.Name = "XSecRoadListForm";
            this.Text = "横断放射観測データ(路線)";
            this.ButtonOKClick += new System.EventHandler( this.form_ButtonOK_Click );
            this.ButtonCancelClick += new System.EventHandler( this.form_ButtonCancel_Click );
            this.panel_Top.ResumeLayout( false );
            this.panel_Button.ResumeLayout( false );
            this.ResumeLayout( false );
        }
        #endregion // [コンポーネント初期化]
    }
}
