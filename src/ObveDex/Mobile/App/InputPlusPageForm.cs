/*
 * A paged form that hosts a single InputPlusForm page. The constructor stores the data center, the
 * existing point, the input mode and the shared InputPlusData, builds the layout, then calls Init.
 * Init creates the page from those values and shows it first. Any exception thrown during
 * construction is shown in a message box instead of propagating, and the cursor is reset to
 * default.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Calculation;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// VÎõoׂFChʂNX
    /// </summary>
    sealed class InputPlusPageForm : BaseFormPageManage
    {
        /// <summary>
        /// [hf[^Ǘ̃CX^X
        /// </summary>
        private DataCenter m_Instance;

        /// <summary>
        /// w]ǉՏڍׂFCu
        /// </summary>
        private InputPlusForm m_InputPlusForm = null;

        /// <summary>
        /// ǉ[h
        ///  InputPolyV[_:VÎõǉ
        ///  InputPolyS[g:VÎõǉ
        /// </summary>
        InputPlusForm.InputMode m_mode;

        /// <summary>
        ///҂VÎ
        /// </summary>
        DbIntermediatePnt m_oldPlus;

        /// <summary>
        /// VÎons
        /// </summary>
        private InputPlusData m_Data;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// VÎõoo^t[ÖŒ
        /// </summary>
        public InputPlusPageForm(DataCenter dc, DbIntermediatePnt plus, InputPlusForm.InputMode mode, InputPlusData data)
        {
            // The wait cursor is set inside the try, and the finally block restores the default
            // cursor whether construction succeeds or throws.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // All four fields must be assigned before Init runs, because Init passes them
                // straight to the InputPlusForm constructor.
                m_Instance = dc;
                m_oldPlus = plus;
                m_mode = mode;
                m_Data = data;
                InitializeComponent();
                Init();
            }
            catch (Exception exce)
            {
                // Ual҂ԂL[
                Cursor.Current = Cursors.Default;
                // _CAOɕs\Ȉʒu
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(exce);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void Init()
        {
            // VÎõǉł305
            if (m_InputPlusForm == null)
            {
                m_InputPlusForm = new InputPlusForm(m_Instance, m_oldPlus, m_mode, m_Data);
                base.Add(m_InputPlusForm);
            }

            // Index 0 is the InputPlusForm page added above, the only page this form adds.
            base.MoveToTheStartPage(0);
        }

        #region Windows t[ Ő
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// fUCiŇ݂saȂ\bhŁAe\[X̓eύX悤ƂȂł
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputPlusPageForm));
            this.SuspendLayout();
            // 
            // InputPlusPageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Name = "InputPlusPageForm";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
