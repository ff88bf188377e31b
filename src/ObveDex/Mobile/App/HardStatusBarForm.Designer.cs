using System;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App {
    /// <summary>
    /// 任意で表示するハードウェアステータスバーフォーム
    /// </summary>
    public sealed partial class HardStatusBarForm {

        #region フィールド

        private System.Windows.Forms.Timer timer;

        private System.ComponentModel.IContainer components = null;

        private BasePictureBox pictureBox_Signal;

        #endregion


        #region パブリックメソッド

        /// <summary>
        /// 使用しているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region プライベートメソッド

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.timer = new System.Windows.Forms.Timer();
            this.pictureBox_Signal = new ObveDex.Mobile.UIParts.BasePictureBox();
            this.panel_Info.SuspendLayout();
            this.SuspendLayout();
            // 
            // 表示部
            // 
            this.pictureBox_LaserPointer.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.pictureBox_Lumiguide.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.pictureBox_Lumiguide.Location = new System.Drawing.Point(0, 48);
            this.pictureBox_Reticle.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.pictureBox_Reticle.Location = new System.Drawing.Point(0, 72);
            this.pictureBox_Tilt.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.pictureBox_Tilt.Location = new System.Drawing.Point(0, 96);
            this.pictureBox_BattEx.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.pictureBox_BattEx.Location = new System.Drawing.Point(0, 120);
            this.pictureBox_BattLeft.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.pictureBox_BattLeft.Location = new System.Drawing.Point(0, 120);
            this.pictureBox_BattRight.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.pictureBox_BattRight.Location = new System.Drawing.Point(12, 120);
            this.pictureBox_Map.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.pictureBox_Map.Location = new System.Drawing.Point(0, 152);
            this.pictureBox_StationSetup.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            
  

            #region [プロパティ機械定数イベント]

            this.tsControl.AngleChanged += new System.EventHandler(this.tsControl_AngleChanged);
            this.tsControl.ReticleChanged += new System.EventHandler(this.tsControl_ReticleChanged);
            this.tsControl.LumiguideChanged += new System.EventHandler(this.tsControl_LumiguideChanged);
            this.tsControl.MsrDistChanged += new ObveDex.Mobile.Communications.MsrDistEventHandler(this.tsControl_MsrDistChanged);

            #endregion

            // 
            // panel_Info
            // 
            this.panel_Info.Controls.Add(this.pictureBox_Signal);
            this.panel_Info.Controls.SetChildIndex(this.pictureBox_Signal, 0);
            this.panel_Info.Controls.SetChildIndex(this.pictureBox_LaserPointer, 0);
            this.panel_Info.Controls.SetChildIndex(this.pictureBox_Lumiguide, 0);
            this.panel_Info.Controls.SetChildIndex(this.pictureBox_Reticle, 0);
            this.panel_Info.Controls.SetChildIndex(this.pictureBox_Tilt, 0);
            this.panel_Info.Controls.SetChildIndex(this.pictureBox_BattEx, 0);
            this.panel_Info.Controls.SetChildIndex(this.pictureBox_BattLeft, 0);
            this.panel_Info.Controls.SetChildIndex(this.pictureBox_BattRight, 0);
            this.panel_Info.Controls.SetChildIndex(this.pictureBox_Map, 0);
            this.panel_Info.Controls.SetChildIndex(this.pictureBox_StationSetup, 0);
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_tick);
            // 
            // pictureBox_Signal
            // 
            this.pictureBox_Signal.Location = new System.Drawing.Point(0, 24);
            this.pictureBox_Signal.Name = "pictureBox_Signal";
            this.pictureBox_Signal.Size = new System.Drawing.Size(24, 24);
            this.pictureBox_Signal.TabIndex = 9;
            // 
            // HardStatusBarForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(24, 214);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "HardStatusBarForm";
            this.panel_Info.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #endregion

    }
}
