namespace ObveDex.Mobile.App
{
  partial class InputCenterPageForm
  {
    #region Windows フォーム デザイナで生成されたコード

    /// <summary>
    /// デザイナ サポートに必要なメソッドです。
    /// 入力ページ(BP・入力画面)は Init で追加されるため、ここではフォーム自身のみ設定します。
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.SuspendLayout();
      // 
      // InputCenterPageForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(632, 453);
      this.Name = "InputCenterPageForm";
      this.ResumeLayout(false);
    }

    #endregion
  }
}
