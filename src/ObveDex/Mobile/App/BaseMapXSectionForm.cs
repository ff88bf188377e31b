/*
 * Shows one cross-section in a form laid out by InitializeComponent, with the name label, CAD view
 * and its button strip. On page load it writes the selected cross-section's name into the label
 * and passes that cross-section to the CAD control to draw. On deactivation it hides the CAD
 * control's coordinate info. Errors in either step are shown to the user and not rethrown.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    partial class BaseMapXSectionForm : ObveDex.Mobile.App.BaseXSectionNextPrev
    {
        public BaseMapXSectionForm()
            : base()
        {
            InitializeComponent();
        }

        public BaseMapXSectionForm(DataCenter dc)
            : base(dc)
        {
            // InitializeComponent also links the button strip to the CAD control through its
            // CadControl property.
            InitializeComponent();
        }

        /// <summary>
        /// ページ情報セットアップイベントハンドラ
        /// OnPageLoadメソッドから呼出される
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();
                label_XSectionName.Text = this.SelectedXSection.Name;

                //CadControlにデータを設定
                xSectionCadControl.SetupData( this.SelectedXSection );
            }
            catch (Exception ex)
            {
                // If a step fails, the label may already hold the new name while the drawing is
                // not set up.
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// 画面を閉じる前に呼ばれる
        /// </summary>
        protected override void OnDeactivate()
        {
            try
            {
                // 座標情報を非表示
                base.OnDeactivate();
                // The designer turns this info on with InfoVisible = true, so it is switched off
                // here.
                xSectionCadControl.SetInfoVisible(false);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
    }
}
