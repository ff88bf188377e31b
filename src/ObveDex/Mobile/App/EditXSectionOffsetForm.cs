/*
 * Dialog that offsets a cross-section's centre point sideways (CL distance) and vertically (CL
 * height). On load it restores each combo box's saved history, then shows the centre point's
 * current CL distance and its height relative to the section's centre Z. On OK it subtracts those
 * current values from the entered ones and passes the two deltas to
 * XSectionEditTool.OffsetComposedPoint. It then saves history, raises ButtonOK_Click and closes.
 * The end menu item asks for confirmation before closing all forms.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 横断面図のセンター点オフセット
    /// </summary>
    internal sealed partial class EditXSectionOffsetForm : BaseFormNextPrevPicture
    {
        /// <summary>
        /// Section being edited; set only by the public constructor and read in OnPageLoad and the
        /// OK handler.
        /// </summary>
        private XSectionEditData m_Data;

        // 不正なコンストラクタ
        private EditXSectionOffsetForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">編集対象の横断データ</param>
        public EditXSectionOffsetForm( XSectionEditData data )
        {
            InitializeComponent();

            this.m_Data = data;
        }

        #region イベント処理

        public event EventHandler ButtonOK_Click;

        /// <summary>
        /// CL離れ
        /// </summary>
        /// <remarks>ダイアログを閉じてから参照する</remarks>
        public Distance CLLength
        {
            // Returns the absolute value typed in, not the delta that was applied, so subscribers
            // see the target position.
            get { return this.comboBox_CLLength.Data; }
        }
        /// <summary>
        /// CL比高
        /// </summary>
        public Distance CLHeight
        {
            get { return this.comboBox_CLHeight.Data; }
        }
        // ＯＫボタンクリック時
        private void Event_ButtonOK_Click( object sender, EventArgs e )
        {
            try
            {
                XSection xs = m_Data.XSection;
                ComposedPoint cmpCL = XSectionEditTool.GetComposedPointCenter( xs );

                // With no centre point nothing is offset, but history is still saved, the event
                // still fires and the form still closes.
                if ( cmpCL != null )
                {
                    // The tool receives a change, not a target: entering 2.5 when the current CL
                    // distance is 1.0 gives dLength 1.5. Height is measured against the same
                    // reference as the displayed value.
                    Distance dLength = this.comboBox_CLLength.Data - cmpCL.CLLength;
                    Distance dHeight = this.comboBox_CLHeight.Data -
                        GetHeightOffset( cmpCL, xs.CenterCoordinate );

                    XSectionEditTool.OffsetComposedPoint( ref xs, dLength, dHeight );
                }

                this.WriteStack();

                if ( this.ButtonOK_Click != null )
                {
                    this.ButtonOK_Click( this, e );
                }

                // Closing after the event lets subscribers still read CLLength and CLHeight from
                // the live combo boxes.
                this.Close();
            }
            catch ( Exception ex )
            {
                // An exception before Close leaves the dialog open, and the section may already be
                // offset.
                ExceptionMessage.Show( ex );
            }
        }
        // ＯＫボタンクリック時のハンドラ
        private void form_ButtonOK_Click( object sender, EventArgs e )
        {
            // Wired to ButtonOKClick in InitializeComponent.
            Event_ButtonOK_Click( sender, e );
        }

        // キャンセルボタンクリック時
        private void Event_ButtonCancel_Click( object sender, EventArgs e )
        {
            try
            {
                this.Close();
            }
            catch ( Exception ex )
            {
                ExceptionMessage.Show( ex );
            }
        }
        // キャンセルボタンクリック時のハンドラ
        private void form_ButtonCancel_Click( object sender, EventArgs e )
        {
            Event_ButtonCancel_Click( sender, e );
        }

        /// <summary>
        /// 初期処理
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                // Runs before the initial values are set, so when a centre point exists its values
                // overwrite whatever was restored.
                this.ReadStack();

                // 初期表示値
                XSection section = m_Data.XSection;
                ComposedPoint cmpCL = XSectionEditTool.GetComposedPointCenter( section );
                if ( cmpCL != null )
                {
                    // CL離れ
                    this.comboBox_CLLength.Data = cmpCL.CLLength;
                    // CL比高
                    this.comboBox_CLHeight.Data = GetHeightOffset( cmpCL, section.CenterCoordinate );
                }

                this.pictureBox_Mes.Image =
                    AppResources.LoadBitMap(BitMapType.Road_XSectionEdit);
            }
            catch ( Exception ex )
            {
                ExceptionMessage.Show( ex );
            }
        }

        /// <summary>
        /// Height relative to the centre coordinate's Z. For example, height 12.0 with Z 10.0 gives
        /// 2.0. When Z is DataEmpty, the raw height is returned.
        /// </summary>
        private static Distance GetHeightOffset( ComposedPoint cmpCL, Coordinate centerCoordinate )
        {
            Distance dHeight = cmpCL.Height;
            if ( centerCoordinate.Z != Distance.DataEmpty )
            {
                dHeight -= centerCoordinate.Z;
            }
            return dHeight;
        }

        #endregion

        #region プロテクトメンバ

        /// <summary>
        /// Only a Yes answer closes all forms; any other answer keeps this dialog open.
        /// </summary>
        protected override void OnMenuItemEndClick( object sender, EventArgs e )
        {
            try
            {
                DialogResult r = MesBox.Show( Properties.Resources.MessageExsitXSectionData,
                    MessageBoxIcon.Question );
                if ( r.Equals( DialogResult.Yes ) )
                {
                    base.CloseAll( true );
                }
            }
            catch ( Exception ex )
            {
                ExceptionMessage.Show( ex );
            }
        }

        #endregion
        #region プライベートメンバ

        // レジストリ値を読み込む
        private void ReadStack()
        {
            // Zero is passed as the second argument for both boxes.
            this.comboBox_CLHeight.ReadStack( XSectionEditReg.StackCLHeight, (Distance)0.0d );
            this.comboBox_CLLength.ReadStack( XSectionEditReg.StackCLLength, (Distance)0.0d );
        }
        // レジストリ値を保存する
        private void WriteStack()
        {
            // Called only on the OK path, so cancelling leaves the stored history unchanged.
            this.comboBox_CLHeight.WriteStack();
            this.comboBox_CLLength.WriteStack();
        }

        #endregion
    }
}
