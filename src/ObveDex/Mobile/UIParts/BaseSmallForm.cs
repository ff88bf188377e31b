/*
 * A small form that keeps a reference to a parent BaseForm, given through SetSmallForm, and can
 * shift that parent horizontally. SetSmallForm hides the size grip and icon and sets the parent's
 * window state to Normal.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObveDex.Mobile.UIParts
{
    public class BaseSmallForm : BaseForm
    {
        private IContainer components = null;
        /// <summary>
        /// Null until SetSmallForm runs, so form_ActivatedPC checks it before moving the parent.
        /// </summary>
        private BaseForm m_Parent;

        private void form_Activated(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonSIP = false;
            this.ClientSize = new System.Drawing.Size(200, 150);
            this.Location = new System.Drawing.Point(0);
            this.Name = "BaseSmallForm";
            this.Activated += new System.EventHandler(this.form_Activated);
            this.ResumeLayout(false);
        }
        #endregion

        public BaseSmallForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 小画面化した画面を表示する
        /// </summary>
        /// <param name="input">元画面</param>
        public void SetSmallForm(BaseForm input)
        {
            // A null input is stored, and the call to SetWindowType two lines below then throws
            // NullReferenceException.
            m_Parent = input;

            this.SizeGripStyle = SizeGripStyle.Hide;
            this.ShowIcon = false;
            m_Parent.SetWindowType(FormWindowState.Normal);
        }

        #region PCUI
        /// <summary>
        /// CE用のアクティベート
        /// </summary>
        private void form_ActivatedCE()
        {
        }

        /// <summary>
        /// WM用のアクティベート
        /// </summary>
        private void form_ActivatedWM()
        {
        }

        /// <summary>
        /// PC用のアクティベート
        /// </summary>
        private void form_ActivatedPC()
        {
            // Half the gap between the scaled 320 width and this form's client width, so the form
            // is centred; integer division truncates an odd gap.
            int px = (FormLocation.ChangeWidth(320) - this.ClientSize.Width) / 2;
            if (m_Parent != null)
            {
                // Adds the parent's current X and subtracts the scaled 110, so px becomes an
                // absolute X position for the parent.
                px += +m_Parent.Location.X - FormLocation.ChangeWidth(110);
                // Location is a Point value, so the parent gets a new Point with the computed X
                // and its Y unchanged.
                m_Parent.Location = new System.Drawing.Point(px, m_Parent.Location.Y);
            }
        }
        #endregion

    }
}
