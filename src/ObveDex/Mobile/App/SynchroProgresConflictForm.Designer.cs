using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.UIParts;
namespace ObveDex.Mobile.App
{
    partial class SynchroProgresConflictForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SynchroProgresConflictForm));
            this.Label_FileName = new System.Windows.Forms.Label();
            this.SuspendLayout();
        
            // 
            // progressBar
            //            
            resources.ApplyResources(this.progressBar, "progressBar");
            
            // 
            // Label_FileName
            //            
            resources.ApplyResources(this.Label_FileName, "Label_FileName");
            this.Label_FileName.Name = "Label_FileName";
            // 
            // SynchroProgresConflictForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.Label_FileName);
            this.Name = "SynchroProgresConflictForm";
            this.Controls.SetChildIndex(this.progressBar, 0);
            this.Controls.SetChildIndex(this.Label_FileName, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label Label_FileName;
    }
}
