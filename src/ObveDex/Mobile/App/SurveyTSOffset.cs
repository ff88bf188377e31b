/*
 * Offers the six offset-measurement methods as a single top menu with six child items, and builds
 * the page sequence for the method chosen. Each child handler stores its SurveyOffsetType in the
 * shared SurveyOffsetData and calls OffsetPageManageForm.InitPages. InitPages switches on that
 * type, creates the method's measure and offset forms on first use, adds them once to the parent
 * page manager and wires the record handler to the recording forms. It then moves to the method's
 * first page. Forms are kept in fields, so choosing a method again reuses its pages instead of
 * adding duplicates.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    // ------------------------------------------ class SurveyTSOffset
    /// <summary> SurveyTSOffset.</summary>
    internal class SurveyTSOffset : RootModule
    {
        /// <summary>
        /// Shared with the page manager and every page it creates; the handlers write the chosen
        /// offset type here before pages are built.
        /// </summary>
        private SurveyOffsetData m_Data;
        /// <summary>
        /// Builds and shows the pages for whichever type the handler just stored in m_Data.
        /// </summary>
        private OffsetPageManageForm m_OffsetPageManager;

        /// <summary> Initializes an instance of the
        /// <see cref="SurveyTSOffset"/> class.</summary>
        /// <param name="data">The survey offset data.</param>
        /// <param name="offsetPageManager">The offset page manager.</param>
        public SurveyTSOffset(SurveyOffsetData data, OffsetPageManageForm offsetPageManager)
        {
            // One top-level entry whose children carry the six offset methods.
            AppMenu = new AppMenuItem[1]; //  Top Menu
            m_Data = data;
            m_OffsetPageManager = offsetPageManager;

            #region "[AppMenu[0]] -> {@0,@1,@2,@3,@4,@5}"
            //******************************		
            //*					*
            //*	1.Top Menu		*
            //*					*
            //******************************		
            AppMenu[0] = new AppMenuItem();					//  Top Menu
            // Help key for the offset menu.
            AppMenu[0].HelpContents = "msr_ofs";
            AppMenu[0].LargeIcon = null;
            AppMenu[0].Title = Resources.TitleOffset;
            // Six children, each with an icon, a title and an ExecFunc handler from below.
            AppMenu[0].ChildMenu = new AppMenuItem[6];			//  Menu List
            #region "[AppMenu[0].ChildMenu[0]] -> {}"
            //******************************
            //*					*
            //*	2.Child Menu		*
            //*					*
            //******************************	
            AppMenu[0].ChildMenu[0] = new AppMenuItem();
            AppMenu[0].ChildMenu[0].LargeIcon = AppResources.LoadIcon(IconType.OfsTapeInput);
            AppMenu[0].ChildMenu[0].Title = Resources.TitleOffsetTape;
            // Each ExecFunc sets one offset type and then shows that method's pages.
            AppMenu[0].ChildMenu[0].ExecFunc = OffsetTape;
            #endregion
            #region "[AppMenu[0].ChildMenu[1]] -> {}"
            AppMenu[0].ChildMenu[1] = new AppMenuItem();
            AppMenu[0].ChildMenu[1].LargeIcon = AppResources.LoadIcon(IconType.OfsAngle);
            AppMenu[0].ChildMenu[1].Title = Resources.TitleOffsetAngle;
            AppMenu[0].ChildMenu[1].ExecFunc = OffsetAngle;
            #endregion

            #region "[AppMenu[0].ChildMenu[2]] -> {}"
            //******************************
            //*					*
            //*	2.Child Menu		*
            //*					*
            //******************************	
            AppMenu[0].ChildMenu[2] = new AppMenuItem();
            AppMenu[0].ChildMenu[2].LargeIcon = AppResources.LoadIcon(IconType.Ofs2PTarget);
            AppMenu[0].ChildMenu[2].Title = Resources.TitleOffsetTarget;
            AppMenu[0].ChildMenu[2].ExecFunc = OffsetTarget;
            #endregion


            #region "[AppMenu[0].ChildMenu[3]] -> {}"
            //******************************
            //*					*
            //*	2.Child Menu		*
            //*					*
            //******************************	
            AppMenu[0].ChildMenu[3] = new AppMenuItem();
            AppMenu[0].ChildMenu[3].LargeIcon = AppResources.LoadIcon(IconType.OfsHDInput);
            AppMenu[0].ChildMenu[3].Title = Resources.TitleOffsetHD;
            AppMenu[0].ChildMenu[3].ExecFunc = OffsetHD;
            #endregion

            #region "[AppMenu[0].ChildMenu[4]] -> {}"
            //******************************
            //*					*
            //*	2.Child Menu		*
            //*					*
            //******************************	
            AppMenu[0].ChildMenu[4] = new AppMenuItem();
            AppMenu[0].ChildMenu[4].LargeIcon = AppResources.LoadIcon(IconType.OfsSDAdd);
            AppMenu[0].ChildMenu[4].Title = Resources.TitleOffsetSD;
            AppMenu[0].ChildMenu[4].ExecFunc = OffsetSD;
            #endregion

            #region "[AppMenu[0].ChildMenu[5]] -> {}"
            //******************************
            //*					*
            //*	2.Child Menu		*
            //*					*
            //******************************	
            AppMenu[0].ChildMenu[5] = new AppMenuItem();
            AppMenu[0].ChildMenu[5].LargeIcon = AppResources.LoadIcon(IconType.OfsColumnCenter);
            AppMenu[0].ChildMenu[5].Title = Resources.TitleOffsetCylinder;
            AppMenu[0].ChildMenu[5].ExecFunc = OffsetCylinder;
            #endregion
            #endregion
        }

        private DialogResult OffsetTape(object sender)
        {
            m_Data.SurveyOffsetType = SurveyOffsetType.Tape;
            // Returns OK even when InitPages caught an error or the cylinder prompt was cancelled.
            return OffsetMeasureModule();
        }

        /// <summary>
        /// Whatever type was just stored in m_Data decides which pages InitPages builds.
        /// </summary>
        private DialogResult OffsetMeasureModule()
        {
            m_OffsetPageManager.InitPages();

            return DialogResult.OK;
        }

        private DialogResult OffsetAngle(object sender)
        {
            m_Data.SurveyOffsetType = SurveyOffsetType.Angle;
            return OffsetMeasureModule();
        }

        private DialogResult OffsetTarget(object sender)
        {
            m_Data.SurveyOffsetType = SurveyOffsetType.Target;
            return OffsetMeasureModule();
        }

        private DialogResult OffsetSD(object sender)
        {
            m_Data.SurveyOffsetType = SurveyOffsetType.SD;
            return OffsetMeasureModule();
        }

        private DialogResult OffsetHD(object sender)
        {
            m_Data.SurveyOffsetType = SurveyOffsetType.HD;
            return OffsetMeasureModule();
        }

        private DialogResult OffsetCylinder(object sender)
        {
            m_Data.SurveyOffsetType = SurveyOffsetType.Cylinder;
            return OffsetMeasureModule();
        }


    }

    /// <summary>
    /// Owns the offset pages for one parent page manager and creates each form on first use,
    /// keeping it for later selections of the same method.
    /// </summary>
    public class OffsetPageManageForm
    {
        private SurveyOffsetData m_Data;
        private BaseFormPageManage m_Parent;

        /// <summary>
        /// Holds the caller's record handler; each recording form subscribes a new delegate
        /// wrapping its value when that form is created.
        /// </summary>
        private event EventHandler m_RecordClieck;

        /// <summary>
        /// Page fields stay null until their method is first chosen and are never cleared, so each
        /// form is added to the parent once.
        /// </summary>
        private MeasureAngleRefForm m_MsrAngleRef;
        private MeasureAngleForm m_MsrAngle;

        private MeasureHDForm m_MsrHD;
        private OffsetHDForm m_OffsetHD;

        private MeasureSDForm m_MsrSD;
        private OffsetSDForm m_OffsetSD;

        private MeasureTapeForm m_MsrTape;
        private OffsetTapeForm m_OffsetTape;

        private MeasureTargetForm m_MsrTarget1;
        private MeasureTargetForm m_MsrTarget2;
        private OffsetTargetForm m_OffsetTarget;

        private MeasureCylinderRefForm m_MsrCylinderRef;
        private MeasureCylinderForm m_MsrCylinder1;
        private MeasureCylinderForm m_MsrCylinder2;

        private OffsetCylinderForm m_OffsetCylinder;


        /// <summary>
        /// The handler passed here is the one every recording form will raise to.
        /// </summary>
        public OffsetPageManageForm(SurveyOffsetData data, BaseFormPageManage parent, EventHandler recordClieck)
        {
            m_Data = data;
            m_Parent = parent;
            m_RecordClieck += recordClieck;
        }

        /// <summary>
        /// Shows a wait cursor while pages are built and restores it in finally. A type not listed
        /// in the switch builds nothing, and errors are shown rather than rethrown.
        /// </summary>
        public void InitPages()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                switch (m_Data.SurveyOffsetType)
                {
                    case SurveyOffsetType.Angle:
                        Init_Angle();
                        break;
                    case SurveyOffsetType.Cylinder:
                        Init_Cylinder();
                        break;
                    case SurveyOffsetType.HD:
                        Init_HD();
                        break;
                    case SurveyOffsetType.SD:
                        Init_SD();
                        break;
                    case SurveyOffsetType.Tape:
                        Init_Tape();
                        break;
                    case SurveyOffsetType.Target:
                        Init_Target();
                        break;
                }


            }
            catch (System.Exception e)
            {
                Cursor.Current = Cursors.Default;
                ExceptionMessage.Show(e);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }


        #region "Init_Angle"
        /// <summary>
        /// The reference page comes first and only the measure page raises the record event.
        /// </summary>
        private void Init_Angle()
        {
            m_Data.SurveyOffsetType = SurveyOffsetType.Angle;

            if (m_MsrAngleRef == null)
            {
                m_MsrAngleRef = new MeasureAngleRefForm(m_Data);
                m_Parent.Add(m_MsrAngleRef);
            }

            if (m_MsrAngle == null)
            {
                m_MsrAngle = new MeasureAngleForm(m_Data);
                m_MsrAngle.RecordClick += new EventHandler(m_RecordClieck);
                m_Parent.Add(m_MsrAngle);
            }

            m_Parent.MoveToThePage(m_MsrAngleRef);
        }
        #endregion

        #region "Init_Cylinder"
        /// <summary>
        /// Resets the cursor so the record prompt appears without the wait cursor; a cancelled
        /// prompt leaves pages and position unchanged.
        /// </summary>
        private void Init_Cylinder()
        {
            Cursor.Current = Cursors.Default;

            bool isRecord = false;
            if (!CheckRecord(ref isRecord))
            {
                return;
            }

            if (m_MsrCylinderRef == null)
            {
                m_MsrCylinderRef = new MeasureCylinderRefForm(m_Data);
                m_Parent.Add(m_MsrCylinderRef);
            }
            // IsRecord is refreshed on each selection, including on reused forms, so the latest
            // answer always applies.
            m_MsrCylinderRef.IsRecord = isRecord;

            if (m_OffsetCylinder == null)
            {
                // The offset cylinder page is added without a record handler.
                m_OffsetCylinder = new OffsetCylinderForm(m_Data);
                m_Parent.Add(m_OffsetCylinder);
            }

            if (m_MsrCylinder1 == null)
            {
                // The two cylinder measure forms differ only by the index passed, 0 or 1, and both
                // raise the record event.
                m_MsrCylinder1 = new MeasureCylinderForm(m_Data,0);
                m_MsrCylinder1.RecordClick += new EventHandler(m_RecordClieck);
                m_Parent.Add(m_MsrCylinder1);
            }
            m_MsrCylinder1.IsRecord = isRecord;

            if (m_MsrCylinder2 == null)
            {
                m_MsrCylinder2 = new MeasureCylinderForm(m_Data, 1);
                m_MsrCylinder2.RecordClick += new EventHandler(m_RecordClieck);
                m_Parent.Add(m_MsrCylinder2);
            }
            m_MsrCylinder2.IsRecord = isRecord;

            m_Parent.MoveToThePage(m_MsrCylinderRef);
        }

        /// <summary>
        /// Yes sets isRecord true; any other answer but Cancel sets it false; Cancel returns false
        /// and leaves isRecord as it was.
        /// </summary>
        private bool CheckRecord(ref bool isRecord)
        {
            using (OffsetCylinderMesBoxForm mesBox = new OffsetCylinderMesBoxForm())
            {
                DialogResult result = mesBox.Show();

                if (result == DialogResult.Cancel)
                {
                    return false;
                }

                isRecord = result == DialogResult.Yes;

                return true;
            }
        }

        #endregion

        #region "Init_HD"
        /// <summary>
        /// Does not set the offset type itself and relies on the value the caller already stored.
        /// </summary>
        private void Init_HD()
        {
            if (m_MsrHD == null)
            {
                // The measure page comes first; the offset page after it raises the record event.
                m_MsrHD = new MeasureHDForm(m_Data);
                m_Parent.Add(m_MsrHD);
            }

            if (m_OffsetHD == null)
            {
                m_OffsetHD = new OffsetHDForm(m_Data);
                m_OffsetHD.RecordClick += new EventHandler(m_RecordClieck);
                m_Parent.Add(m_OffsetHD);
            }

            m_Parent.MoveToThePage(m_MsrHD);
        }
        #endregion

        #region "Init_SD"
        private void Init_SD()
        {
            m_Data.SurveyOffsetType = SurveyOffsetType.SD;

            if (m_MsrSD == null)
            {
                // Same pattern as the HD method: the measure page is shown first and the offset
                // page records.
                m_MsrSD = new MeasureSDForm(m_Data);
                m_Parent.Add(m_MsrSD);
            }

            if (m_OffsetSD == null)
            {
                m_OffsetSD = new OffsetSDForm(m_Data);
                m_OffsetSD.RecordClick += new EventHandler(m_RecordClieck);
                m_Parent.Add(m_OffsetSD);
            }

            m_Parent.MoveToThePage(m_MsrSD);
        }
        #endregion

        #region "Init_Tape"
        private void Init_Tape()
        {
            m_Data.SurveyOffsetType = SurveyOffsetType.Tape;

            if (m_MsrTape == null)
            {
                // The tape measure page is shown first and the tape offset page records.
                m_MsrTape = new MeasureTapeForm(m_Data);
                m_Parent.Add(m_MsrTape);
            }

            if (m_OffsetTape == null)
            {
                m_OffsetTape = new OffsetTapeForm(m_Data);
                m_OffsetTape.RecordClick += new EventHandler(m_RecordClieck);
                m_Parent.Add(m_OffsetTape);
            }

            m_Parent.MoveToThePage(m_MsrTape);
        }
        #endregion

        #region "Init_Target"
        private void Init_Target()
        {
            m_Data.SurveyOffsetType = SurveyOffsetType.Target;

            // Two target measure forms, indexes 0 and 1, precede the offset page, which is the
            // only one that records; navigation starts at the first target.
            if (m_MsrTarget1 == null)
            {
                m_MsrTarget1 = new MeasureTargetForm(m_Data, 0);
                m_Parent.Add(m_MsrTarget1);
            }

            if (m_MsrTarget2 == null)
            {
                m_MsrTarget2 = new MeasureTargetForm(m_Data, 1);
                m_Parent.Add(m_MsrTarget2);
            }

            if (m_OffsetTarget == null)
            {
                m_OffsetTarget = new OffsetTargetForm(m_Data);
                m_OffsetTarget.RecordClick += new EventHandler(m_RecordClieck);
                m_Parent.Add(m_OffsetTarget);
            }

            m_Parent.MoveToThePage(m_MsrTarget1);
        }
        #endregion

    }

}
