using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    partial class SynchroProgresJobReadForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private IContainer components;

        #region Windows フォーム デザイナで生成されたコード


        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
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
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( SynchroProgresJobReadForm ) );
            this.SuspendLayout();
            // 
            // SynchroProgresJobReadForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            resources.ApplyResources( this, "$this" );
            this.Name = "SynchroProgresJobReadForm";
            this.ResumeLayout( false );
        }

        #endregion
    }
}
