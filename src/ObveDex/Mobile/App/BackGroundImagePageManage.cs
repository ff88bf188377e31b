/*
 * Hosts the background-image page flow. The DataCenter constructor wraps dc in a
 * BackGroundImageData, adds one BackGroundImageDataForm built from it as a page, and starts on
 * that page. When the host closes, it tells that page to close the module, with saving requested
 * only when DialogResult is OK.
 */
namespace ObveDex.Mobile.App
{
    #region Using
    using System;
    using System.ComponentModel;
    using UIParts;
    using BgiManager;
    #endregion

    internal sealed partial class BackGroundImagePageManage : BaseFormPageManage
    {
        #region Define variable
        private BackGroundImageData m_Data;
        private BackGroundImageDataForm m_BackGroundImageData;
        #endregion

        #region Constructor
        /// <summary>
        /// Leaves m_Data and the page null, so closing calls no ClosedModule.
        /// </summary>
        public BackGroundImagePageManage()
        {
            InitializeComponent();
        }

        public BackGroundImagePageManage(DataCenter dc)
        {
            InitializeComponent();
            this.m_Data = new BackGroundImageData(dc);
            this.Init();
        }
        #endregion

        #region Private method

        private void Init()
        {
            // Creates and adds the page only once; further calls just move back to it.
            if (this.m_BackGroundImageData == null)
            {
                this.m_BackGroundImageData = new BackGroundImageDataForm(this.m_Data);
                this.Add(this.m_BackGroundImageData);
            }
            this.MoveToTheStartPage(this.m_BackGroundImageData); 
        }

        #endregion

        #region Method
        private void form_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                // Any result other than OK, including Cancel, passes false.
                bool save = this.DialogResult == System.Windows.Forms.DialogResult.OK;
                if (this.m_BackGroundImageData != null)
                {
                    this.m_BackGroundImageData.ClosedModule(save);
                }
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }
        #endregion
    }
}
