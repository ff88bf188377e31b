/*
 * Records, edits, deletes and lists form-control measure points for the current alignment of a
 * BaseDataCenter, storing them through its DBConnection. Each measure point row belongs to a group
 * row (DbFormControlMeasurePnts) chosen by alignment, classification, work name, observer and
 * note; GetFCMsrPntsID finds or creates that group and is reached from the record, update and edit
 * paths. Recording writes a coordinate, then TS raw data linked to it, then the measure point row,
 * all inside one transaction that public methods open, commit or roll back. Update, delete and
 * re-type paths reuse the same group lookup and raw-data links (TS, Imp or GPS). The read paths
 * rebuild FormControlMeasurePoint objects from rows, and the check methods report name and
 * overwrite conflicts as FormCtrlRecordStatus values before anything is written.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    public class RecordControl
    {
        /// <summary>
        /// Shared data center: supplies the DBConnection used by every database call here, plus the
        /// current alignment (Horizontal), cross-section type (XSectType), cross-sections and
        /// current station that the queries filter on.
        /// </summary>
        private BaseDataCenter m_Instance;
        /// <summary>
        /// Built from the same data center in the constructor. It answers searches by target point,
        /// holds the per-section group lists that FindFCMsrPntsID scans, and receives each group
        /// row that GetFCMsrPntsID creates.
        /// </summary>
        private FormControlRecordCtrl m_FormControlRecordCtrl;

        /// <summary>
        /// Result of a point-name conflict check. SearchDbByName returns None when no measure point
        /// has the name, Same when the group of the first match is in the caller's section-type
        /// list, and Another otherwise. Only CheckEditSameName sets Other, for a measure-type
        /// coordinate that already has the name.
        /// </summary>
        public enum SameNameType
        {
            None = 0,
            Same,
            Another,
            Other
        }

        /// <summary>
        /// The four values that, together with the current alignment, pick one measure-point group
        /// row: observer, section type, work name and note.
        /// </summary>
        public class WorkInfo
        {
            #region Field
            private string m_Worker = string.Empty;
            /// <summary>
            /// Defaults to Any, which ConvertToClassification turns into the classification string
            /// "Any".
            /// </summary>
            private FormControlMeasurePoint.MeasureSectionType m_WorkerType = FormControlMeasurePoint.MeasureSectionType.Any;
            private string m_WorkName = string.Empty;
            private string m_WorkMemo = string.Empty;
            #endregion

            public WorkInfo()
            {

            }

            /// <summary>
            /// Copies all four values, so a caller can change one of them (EditMeasurePointToAny
            /// changes WorkerType) without touching the original object.
            /// </summary>
            public WorkInfo(WorkInfo input)
            {
                this.Worker = input.Worker;
                this.WorkerType = input.WorkerType;
                this.WorkName = input.WorkName;
                this.WorkNote = input.WorkNote;
            }

            #region Property
            public string Worker
            {
                get { return m_Worker; }
                set { m_Worker = value; }
            }

            public FormControlMeasurePoint.MeasureSectionType WorkerType
            {
                get { return m_WorkerType; }
                set { m_WorkerType = value; }
            }

            public string WorkName
            {
                get { return m_WorkName; }
                set { m_WorkName = value; }
            }

            /// <summary>
            /// Backed by m_WorkMemo; GetFCMsrPntsID matches it against, and stores it as, the group
            /// row's Note.
            /// </summary>
            public string WorkNote
            {
                get { return m_WorkMemo; }
                set { m_WorkMemo = value; }
            }
            #endregion
        }

        public RecordControl(BaseDataCenter instance)
        {
            // The record controller below is created from this same data center.
            this.m_Instance = instance;
            this.m_FormControlRecordCtrl = new FormControlRecordCtrl(this.m_Instance);
        }

        /// <summary>
        /// Makes sure a group row exists for these work values, creating and registering one when
        /// none matches; the group ID that GetFCMsrPntsID returns is not passed back.
        /// </summary>
        public void SetFormControlMeasureInfomation(WorkInfo workInfo)
        {           
            GetFCMsrPntsID(workInfo);
        }

        /// <summary>
        /// Find-or-create for the group ID. Example: the first call with observer A, type
        /// Controled, work name W1 and an empty note finds no row, so it inserts one with
        /// classification "FormControl" on the current alignment and registers it; a second call
        /// with the same values finds that row and returns the same ID. Callers running inside a
        /// transaction get the insert rolled back with everything else.
        /// </summary>
        private int GetFCMsrPntsID(WorkInfo workInfo)
        {
            var dbFormCtrlMsrPnts
                = DbFormControlMeasurePnts.SearchDbByCompoundCondition(
                    this.m_Instance.DBConnection,
                    this.m_Instance.Horizontal.HorizontalID,
                    ConvertToClassification(workInfo.WorkerType),
                    workInfo.WorkName,
                    workInfo.Worker,
                    workInfo.WorkNote);

            // When several groups match all five conditions, only the first row returned by the
            // search is used.
            DbFormControlMeasurePnts dbFCMsrPnt = (dbFormCtrlMsrPnts.Count > 0) ? dbFormCtrlMsrPnts[0] : null;

            if (dbFCMsrPnt == null)
            {
                // No matching group: a new row is filled from the same five values that the search
                // used, so the next search with these values finds it.
                dbFCMsrPnt = new DbFormControlMeasurePnts();
                dbFCMsrPnt.AlignmentID = this.m_Instance.Horizontal.HorizontalID;
                dbFCMsrPnt.Classification = RecordControl.ConvertToClassification(workInfo.WorkerType);
                dbFCMsrPnt.Note = workInfo.WorkNote;
                dbFCMsrPnt.Observer = workInfo.Worker;
                dbFCMsrPnt.WorkName = workInfo.WorkName;
                
                // Inserted first, then handed to the record controller under the worker's section
                // type, so the controller's lists include the new group.
                dbFCMsrPnt.AddToDB(this.m_Instance.DBConnection);
                this.m_FormControlRecordCtrl.AddMeasurePoints(workInfo.WorkerType, dbFCMsrPnt);
            }

            // The ID is read through a FormControlMeasureInfomation built from the row, both for a
            // found row and for one just inserted.
            FormControlMeasureInfomation newInfo = new FormControlMeasureInfomation(dbFCMsrPnt);
            return newInfo.FCMsrPntsID;
        }

        /// <summary>
        /// Deletes one measure point with its raw data and coordinate. The raw source is chosen by
        /// priority: TS when TSRawID is set, else Imp, else GPS. In each branch the coordinate is
        /// removed through CoordinateControl, then the measure point row, the raw row and the
        /// coordinate row are deleted, all in one transaction. Any exception rolls everything back
        /// and the method returns without reporting it.
        /// </summary>
        public void DeleteFromDBRecordMeasurePoint(FormControlMeasurePoint recordPoint)
        {
            try
            {
                this.m_Instance.DBConnection.BeginTransaction();
                
                DbTSRawData dbTSRawData = null;
                // Only null is tested here, unlike the Imp and GPS branches, so a TSRawID of 0
                // also takes this branch and the Imp and GPS IDs are then not looked at.
                if (recordPoint.DbFormControlMeasurePnt.TSRawID != null)
                {
                    dbTSRawData = DbTSRawData.SearchDB(this.m_Instance.DBConnection, (int)recordPoint.DbFormControlMeasurePnt.TSRawID);
                    // When the TS raw row cannot be found, nothing is deleted at all, not even the
                    // measure point row.
                    if (dbTSRawData != null)
                    {
                        // CoordID is nullable; casting a null value throws
                        // InvalidOperationException, which the catch turns into a rollback.
                        CoordinateControl.DeleteCoordinate(this.m_Instance, (int)dbTSRawData.CoordID);

                        recordPoint.DbFormControlMeasurePnt.DeleteFromDB(this.m_Instance.DBConnection);

                        // The flag passed to DeleteFromDB is false when the raw data belongs to
                        // the current station and true when it belongs to another station.
                        if (dbTSRawData.StationID == this.m_Instance.CurrentStation.StationID)
                        {
                            dbTSRawData.DeleteFromDB(this.m_Instance.DBConnection, false);
                        }
                        else
                        {
                            dbTSRawData.DeleteFromDB(this.m_Instance.DBConnection, true);
                        }
                        
                        // The coordinate row is deleted last, after the measure point and raw rows
                        // that refer to its CoordID.
                        DbCoordinate.DeleteFromDB(this.m_Instance.DBConnection, (int)dbTSRawData.CoordID);
                    }
                }
                else if (recordPoint.DbFormControlMeasurePnt.ImpRawID != null && recordPoint.DbFormControlMeasurePnt.ImpRawID != 0)
                {
                    DbImpRawData dbImpRawData = DbImpRawData.SearchDB(this.m_Instance.DBConnection, (int)recordPoint.DbFormControlMeasurePnt.ImpRawID);
                    if (dbImpRawData != null)
                    {
                        // Same order as the TS branch: coordinate through CoordinateControl, then
                        // the measure point row, then the raw row, then the coordinate row.
                        CoordinateControl.DeleteCoordinate(this.m_Instance, (int)dbImpRawData.CoordID);

                        recordPoint.DbFormControlMeasurePnt.DeleteFromDB(this.m_Instance.DBConnection);
                        // The raw row is deleted by the ID held on the measure point, read after
                        // that point's own row was deleted.
                        DbImpRawData.DeleteFromDB(this.m_Instance.DBConnection, (int)recordPoint.DbFormControlMeasurePnt.ImpRawID);
                        DbCoordinate.DeleteFromDB(this.m_Instance.DBConnection, (int)dbImpRawData.CoordID);
                    }
                }
                else if (recordPoint.DbFormControlMeasurePnt.GPSRawID != null && recordPoint.DbFormControlMeasurePnt.GPSRawID != 0)
                {
                    DbGPSRawData dbGPSRawData = DbGPSRawData.SearchDB(this.m_Instance.DBConnection, (int)recordPoint.DbFormControlMeasurePnt.GPSRawID);
                    if (dbGPSRawData != null)
                    {
                        // Same deletion order as the Imp branch.
                        CoordinateControl.DeleteCoordinate(this.m_Instance, (int)dbGPSRawData.CoordID);

                        recordPoint.DbFormControlMeasurePnt.DeleteFromDB(this.m_Instance.DBConnection);
                        DbGPSRawData.DeleteFromDB(this.m_Instance.DBConnection, (int)recordPoint.DbFormControlMeasurePnt.GPSRawID);
                        DbCoordinate.SearchDB(this.m_Instance.DBConnection, (int)dbGPSRawData.CoordID);
                        DbCoordinate.DeleteFromDB(this.m_Instance.DBConnection, (int)dbGPSRawData.CoordID);
                    }
                    else
                    {
                        // The GPS branch is the only one that still deletes the measure point row
                        // when its raw row is not found.
                        recordPoint.DbFormControlMeasurePnt.DeleteFromDB(this.m_Instance.DBConnection);
                    }
                }

                // A point with no raw-data ID of any kind reaches this commit with nothing
                // deleted.
                this.m_Instance.DBConnection.CommitTransaction();
            }
            catch
            {
                this.m_Instance.DBConnection.RollBackTransaction();
                return;
            }
        }

        /// <summary>
        /// Returns false when an exception occurs. If RecordNewDataMain reports failure, the
        /// transaction is rolled back and the method also returns false.
        /// </summary>
        public bool RecordNewData(WorkInfo workInfo, ComposedPoint targetComposedPnt, FormControlMeasurePoint recordPoint, TSRawData tsRawData, bool mode)
        {
            try
            {
                // RecordNewDataMain writes the coordinate and the TS raw data before it can report
                // failure, so the rollback on false is what removes those rows when no target or
                // section can be set.
                this.m_Instance.DBConnection.BeginTransaction();
                if (this.RecordNewDataMain(workInfo, targetComposedPnt, recordPoint, tsRawData, mode))
                {
                    this.m_Instance.DBConnection.CommitTransaction();
                }
                else
                {
                    this.m_Instance.DBConnection.RollBackTransaction();
                    return false;
                }
            }
            catch
            {
                this.m_Instance.DBConnection.RollBackTransaction();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Records one new measurement in this order: flag the coordinate, insert it, insert TS raw
        /// data linked to it, link the point to its target and group, insert the measure point row.
        /// The order matters because each step reads IDs set by the one before. The caller owns the
        /// transaction.
        /// </summary>
        private bool RecordNewDataMain(WorkInfo workInfo, ComposedPoint targetComposedPnt, FormControlMeasurePoint recordPoint, TSRawData tsRawData, bool mode)
        {
            // Flags are ORed in, so any type bits the caller already set are kept.
            recordPoint.SurveyCoordinate.Type |= SurveyCoordinate.PointType.MeasurePoint;
            // mode false stores the coordinate as an invisible point as well as a measure point.
            if (!mode)
            {
                recordPoint.SurveyCoordinate.Type |= SurveyCoordinate.PointType.InvisiblePoint;
            }
            recordPoint.SurveyCoordinate.DataSource = SurveyCoordinate.DataSourceT.Measure;

            // A recorded function set by the caller is kept; only Undefined is replaced with
            // FormControl.
            if (recordPoint.SurveyCoordinate.RecordedFunction == SurveyCoordinate.RecordedFunctionT.Undefined)
            {
                recordPoint.SurveyCoordinate.RecordedFunction = SurveyCoordinate.RecordedFunctionT.FormControl;
            }
            // The returned row supplies the CoordID and the point-name record that
            // AddToDB_TSRawData copies onto the raw data.
            DbCoordinate cd = CoordinateControl.AddToDB_Coordinate(this.m_Instance, recordPoint.SurveyCoordinateEx);

            // SetRecordPoint copies tsRawData.TSRawID into the measure point, so the raw data is
            // stored first.
            AddToDB_TSRawData(tsRawData, cd);

            if (!this.SetRecordPoint(workInfo, targetComposedPnt, recordPoint, tsRawData))
            {
                return false;
            }

            // Passes the worker's section type, which decides whether a row is written against a
            // cross-section, without one, or not at all.
            if (!this.RecordMeasureData(recordPoint, tsRawData, workInfo.WorkerType))
            {
                return false;
            }           
            return true;
        }

        /// <summary>
        /// Links the raw data to the stored coordinate by copying its CoordID, point name, feature
        /// code and point ID, then writes the point name record and the TS raw record through
        /// RawDataControl, in that order.
        /// </summary>
        private void AddToDB_TSRawData(TSRawData tsRawData, DbCoordinate cd)
        {
            tsRawData.CoordID = cd.CoordID;
            tsRawData.PointName = cd.PointCtrl.PointName;
            tsRawData.PointCode = cd.PointCtrl.FCode;
            tsRawData.PointID = cd.PointCtrl.PointID;
            RawDataControl.AddToDB_PointName(this.m_Instance, tsRawData);
            RawDataControl.AddToDB_TSRawData(this.m_Instance, tsRawData);
        }

        /// <summary>
        /// Links the measure point to its target and group. There may be no target, meaning null or
        /// ComposedPntID 0. That case is allowed only for ExtraFormControl and Any (the points of an
        /// arbitrary section), which then use the first template of the current cross-section type,
        /// if one exists. Any other section type without a target returns false.
        /// </summary>
        private bool SetRecordPoint(WorkInfo workInfo, ComposedPoint targetComposedPnt, FormControlMeasurePoint recordPoint, TSRawData tsRawData)
        {
            // A ComposedPntID of 0 is treated the same as a null target.
            if (targetComposedPnt == null || targetComposedPnt.ComposedPntID == 0)
            {
                if (workInfo.WorkerType == FormControlMeasurePoint.MeasureSectionType.ExtraFormControl
                    || workInfo.WorkerType == FormControlMeasurePoint.MeasureSectionType.Any)
                {
                    // The target link is cleared, so no earlier target stays on the row.
                    recordPoint.DbFormControlMeasurePnt.TargetPointID = null;

                    // With no templates in the current cross-section type, TemplateID is left as
                    // it was on the record point.
                    if(this.m_Instance.XSectType.DbTemplateList.Count > 0)
                    {
                        recordPoint.DbFormControlMeasurePnt.TemplateID = this.m_Instance.XSectType.DbTemplateList[0].TemplateID;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // With a target, any section type is accepted, and the target's build form
                // supplies the template and build form IDs.
                recordPoint.DbFormControlMeasurePnt.TargetPointID = targetComposedPnt.ComposedPntID;

                DbBuildForm dBuildForm = DbBuildForm.SearchDB(
                        this.m_Instance.DBConnection,
                        targetComposedPnt.BuildFormID);
                // When the build form row is not found, TemplateID and BuildFormID keep their
                // previous values and the method still returns true.
                if (dBuildForm != null)
                {
                    recordPoint.DbFormControlMeasurePnt.TemplateID = dBuildForm.TemplateID;
                    recordPoint.DbFormControlMeasurePnt.BuildFormID = dBuildForm.BuildFormID;
                }
            }

            // May insert a new group row inside the caller's open transaction.
            recordPoint.DbFormControlMeasurePnt.FCMsrPntsID = GetFCMsrPntsID(workInfo);
            // Read after AddToDB_TSRawData has run, so this is the ID of the raw data just stored.
            recordPoint.DbFormControlMeasurePnt.TSRawID = tsRawData.TSRawID;
            return true;
        }

        /// <summary>
        /// If a cross-section matches ControlSectCumulative, a non-extra point is stored against
        /// it. ExtraFormControl points always fall through to the overload below, even when a
        /// section matches. A non-extra point with no matching section also falls through; that
        /// overload then stores an Any point and returns false for the others.
        /// </summary>
        private bool RecordMeasureData(FormControlMeasurePoint recordPoint, TSRawData tsRawData, FormControlMeasurePoint.MeasureSectionType sectionType)
        {
            DbXSection dbXSec = null;
            // Without a control-section distance, no section is looked up and the point goes
            // straight to the overload below.
            if (recordPoint.ControlSectCumulative != null)
            {
                // The section is searched by cumulative distance among the cross-sections whose
                // set ID XSectionControl returns for the current data center.
                dbXSec = DbXSection.SearchDbByCumulativeDist(
                    this.m_Instance.DBConnection, 
                    XSectionControl.GetXSectionsID(this.m_Instance), 
                    recordPoint.ControlSectCumulative);
                
                if (dbXSec != null && sectionType != FormControlMeasurePoint.MeasureSectionType.ExtraFormControl)
                {
                    // Example: a Controled point whose ControlSectCumulative matches a section
                    // gets that section's XSectionID and is inserted here; if no section matches,
                    // the overload returns false and RecordNewData rolls back the whole record.
                    recordPoint.DbFormControlMeasurePnt.XSectionID = dbXSec.XSectionID;
                    recordPoint.DbFormControlMeasurePnt.AddToDB(this.m_Instance.DBConnection);
                    return true;
                }
            }
            return RecordMeasureData(recordPoint, sectionType);
        }

        /// <summary>
        /// Stores an ExtraFormControl or Any point without a build form or cross-section. For every
        /// other type it returns false without writing.
        /// </summary>
        private bool RecordMeasureData(FormControlMeasurePoint recordPoint, FormControlMeasurePoint.MeasureSectionType sectionType)
        {
            if (sectionType == FormControlMeasurePoint.MeasureSectionType.ExtraFormControl
                || sectionType == FormControlMeasurePoint.MeasureSectionType.Any)
            {
                // A non-zero template ID on the current cross-section type overrides the template
                // set earlier; 0 leaves it unchanged.
                if (this.m_Instance.XSectType.TemplateID != 0)
                {
                    recordPoint.TemplateID = this.m_Instance.XSectType.TemplateID;
                }
                // Build form and cross-section links are cleared, so these rows stand only on
                // template, target and group.
                recordPoint.DbFormControlMeasurePnt.BuildFormID = null;
                recordPoint.DbFormControlMeasurePnt.XSectionID = null;
                recordPoint.DbFormControlMeasurePnt.AddToDB(this.m_Instance.DBConnection);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Re-records an existing measure point for a composed point: finds the stored point,
        /// overwrites its coordinate, updates or converts its raw data, refreshes template and
        /// build form when the target differs, and writes the measure point row. All of this runs
        /// in one transaction; every failure rolls back and returns ERROR_DATABASE_UNEXPECTED, and
        /// success returns OK.
        /// </summary>
        public FormCtrlRecordStatus RecordUpdateData(WorkInfo workInfo, ComposedPoint point, FormControlMeasurePoint recordPoint, TSRawData tsRawData)
        {
            try
            {
                this.m_Instance.DBConnection.BeginTransaction();

                // The stored point is looked up by the worker's section type. If none is found,
                // reading its coordinate on the next line throws, and the catch rolls back.
                FormControlMeasurePoint originalPoint = this.FindMeasurePointByComposedPoint(point, workInfo.WorkerType);

                // The stored point's coordinate row is updated with the new values, so its CoordID
                // stays the same.
                this.DbCoordinateUpdateToDB(originalPoint.SurveyCoordinate.CoordID, recordPoint);

                // A false result comes from DbTSRawDataUpdateToDB when neither the current station
                // nor the new raw data has a station ID.
                if (!this.UpdateTSRawData(originalPoint, recordPoint, tsRawData))
                {
                    this.m_Instance.DBConnection.RollBackTransaction();
                    return FormCtrlRecordStatus.ERROR_DATABASE_UNEXPECTED;
                }

                if (point != null)
                {
                    // Template and build form IDs are taken from the given point's build form only
                    // when its ID differs from the TargetPointID on the record point.
                    if (point.ComposedPntID != recordPoint.DbFormControlMeasurePnt.TargetPointID)
                    {
                        DbBuildForm dBuildForm = DbBuildForm.SearchDB(
                        this.m_Instance.DBConnection,
                        point.BuildFormID);

                        if (dBuildForm != null)
                        {
                            recordPoint.DbFormControlMeasurePnt.TemplateID = dBuildForm.TemplateID;
                            recordPoint.DbFormControlMeasurePnt.BuildFormID = dBuildForm.BuildFormID;
                        }
                    }
                }
             
                // Copies the edited fields onto the stored point and writes it with the group
                // chosen from workInfo.
                this.DbFormControlMeasurePntUpdateToDB(workInfo, originalPoint, recordPoint);

                this.m_Instance.DBConnection.CommitTransaction();
            }
            catch
            {
                this.m_Instance.DBConnection.RollBackTransaction();
                return FormCtrlRecordStatus.ERROR_DATABASE_UNEXPECTED;
            }
            return FormCtrlRecordStatus.OK;
        }

        /// <summary>
        /// Updates raw data for a re-recorded point. Null tsRawData leaves everything unchanged and
        /// returns true. A stored TS link updates that row in place. A stored Imp link is converted
        /// to a new TS row and the Imp row is deleted. A point with neither link also returns true
        /// without writing.
        /// </summary>
        private bool UpdateTSRawData(FormControlMeasurePoint originalPoint, FormControlMeasurePoint recordPoint, TSRawData tsRawData)
        {
            bool done = true;
            if (tsRawData != null)
            {
                // TS is checked before Imp, so a point with both links only has its TS row
                // updated.
                if (originalPoint.DbFormControlMeasurePnt.TSRawID != null)
                {
                    done = this.DbTSRawDataUpdateToDB(tsRawData, originalPoint.DbFormControlMeasurePnt.TSRawID);
                }
                else if (originalPoint.DbFormControlMeasurePnt.ImpRawID != null)
                {
                    int impRawID = (int)originalPoint.DbFormControlMeasurePnt.ImpRawID;
                    //  DbImpRawData cannot update into DbTsRawData

                    tsRawData.CoordID = 0;
                    // The point name and code come from the stored point, so the new raw record
                    // keeps the name it had under the Imp link.
                    tsRawData.PointName = originalPoint.SurveyCoordinate.PointName;
                    tsRawData.PointCode = originalPoint.SurveyCoordinate.PointCode;

                    RawDataControl.AddToDB_PointName(this.m_Instance, tsRawData);
                    // The new TS row is inserted with CoordID 0; the real coordinate link is
                    // written at the end, after the row is read back.
                    RawDataControl.AddToDB_TSRawData(this.m_Instance, tsRawData);

                    //  DbTSRawData's TSRawID updated
                    recordPoint.DbFormControlMeasurePnt.TSRawID = tsRawData.TSRawID;
                    // Both objects get the new ID: the record point for the caller, the stored
                    // point for the row written next.
                    originalPoint.DbFormControlMeasurePnt.TSRawID = tsRawData.TSRawID;

                    //  DbFormControlMeasurePnt's ImpRawID remove
                    originalPoint.DbFormControlMeasurePnt.ImpRawID = null;
                    // The stored point is saved with its TS link set and its Imp link cleared
                    // before the Imp row is deleted, so the measure point does not point at a
                    // deleted row.
                    originalPoint.DbFormControlMeasurePnt.UpdateToDB(this.m_Instance.DBConnection);
                    

                    //  DbImpRawData -> DbTSRawData
                    DbImpRawData.DeleteFromDB(this.m_Instance.DBConnection, impRawID);
                    // The freshly inserted TS row is read back so it can be linked to the stored
                    // point's existing coordinate.
                    DbTSRawData dbTsRawData = DbTSRawData.SearchDB(this.m_Instance.DBConnection, tsRawData.TSRawID);

                    dbTsRawData.CoordID = originalPoint.SurveyCoordinate.CoordID;
                    dbTsRawData.UpdateToDB(this.m_Instance.DBConnection);
                }
            }
            return done;
        }

        /// <summary>
        /// Edits a point in place without new raw data: the point itself is used as both source and
        /// target of the update, so its coordinate and measure point row are rewritten in one
        /// transaction.
        /// </summary>
        public FormCtrlRecordStatus EditUpdateData(WorkInfo workInfo, FormControlMeasurePoint recordPoint)
        {
            try
            {
                this.m_Instance.DBConnection.BeginTransaction();

                this.DbCoordinateUpdateToDB(recordPoint.SurveyCoordinate.CoordID, recordPoint);
                this.DbFormControlMeasurePntUpdateToDB(workInfo, recordPoint);

                this.m_Instance.DBConnection.CommitTransaction();
            }
            catch
            {
                this.m_Instance.DBConnection.RollBackTransaction();
                return FormCtrlRecordStatus.ERROR_DATABASE_UNEXPECTED;
            }
            return FormCtrlRecordStatus.OK;
        }

        //  DbCoordinate
        private void DbCoordinateUpdateToDB(int coordID, FormControlMeasurePoint recordPoint)
        {
            // A CoordID of 0 means the point has no coordinate row, and nothing is written.
            if (coordID != 0)
            {
                DbCoordinate dbCoord = DbCoordinate.SearchDB(this.m_Instance.DBConnection, coordID);
                // Value, name and feature code are overwritten; the other fields of the coordinate
                // row keep their stored values.
                dbCoord.CoordValue = recordPoint.SurveyCoordinateEx.Coordinate;
                dbCoord.PointCtrl.PointName = recordPoint.SurveyCoordinate.PointName;
                dbCoord.PointCtrl.FCode = recordPoint.SurveyCoordinate.PointCode;
                dbCoord.UpdateToDB(this.m_Instance.DBConnection);

                // update global list
                CoordinateControl.UpdateGlobalList(this.m_Instance, dbCoord);
            }
        }

        /// <summary>
        /// Copies note, centre-line length, measured distance, target code and template from the
        /// new point onto the stored point; every other field of the stored point, including its
        /// raw-data links, is kept.
        /// </summary>
        private void DbFormControlMeasurePntUpdateToDB(WorkInfo workInfo, FormControlMeasurePoint originalPoint, FormControlMeasurePoint recordPoint)
        {
            originalPoint.Note = recordPoint.Note;
            originalPoint.CLLength = recordPoint.CLLength;
            originalPoint.MeasureCumulative = recordPoint.MeasureCumulative;
            originalPoint.TargetPointCode = recordPoint.TargetPointCode;
            originalPoint.TemplateID = recordPoint.TemplateID;

            // This method 'DbFormControlMeasurePntUpdateToDB' store FCMsrPntsID by DbFormControlMeasurePnt UpdateToDB method.
            DbFormControlMeasurePntUpdateToDB(workInfo, originalPoint);
        }

        /// <summary>
        /// Writes the row with the group matching workInfo, then puts the object's previous group
        /// ID back. Example: a point in group 7 edited with a new work name gets group 9 (found or
        /// created), the row is stored with 9, and the object in memory holds 7 again.
        /// </summary>
        private void DbFormControlMeasurePntUpdateToDB(WorkInfo workInfo, FormControlMeasurePoint recordPoint)
        {
            int keyFCMsrPntsID = recordPoint.DbFormControlMeasurePnt.FCMsrPntsID;
            recordPoint.DbFormControlMeasurePnt.FCMsrPntsID = GetFCMsrPntsID(workInfo);
            recordPoint.DbFormControlMeasurePnt.UpdateToDB(this.m_Instance.DBConnection);

            //  FCMsrPntsID given FormControlMeasurePoint
            recordPoint.DbFormControlMeasurePnt.FCMsrPntsID = keyFCMsrPntsID;
        }

        //  DbTSRawData
        private bool DbTSRawDataUpdateToDB(TSRawData tsRawData, int? tsRawID)
        {
            // Reached only with a non-null ID; casting a null ID would throw
            // InvalidOperationException.
            DbTSRawData dbTsRawData = DbTSRawData.SearchDB(this.m_Instance.DBConnection, (int)tsRawID);
            if (tsRawData != null)
            {
                // The new measurement values are copied onto the stored row before the station is
                // decided.
                RawDataControl.ConvertDcToDb(tsRawData, dbTsRawData);
                // A current station (non-zero ID) always wins. Without one, the update is refused
                // when the new raw data has no station either, and the caller rolls back.
                if (this.m_Instance.CurrentStation.StationID != 0)
                {
                    dbTsRawData.StationID = this.m_Instance.CurrentStation.StationID;
                }
                else
                {
                    if (tsRawData.StationID == 0)
                    {
                        return false;
                    }
                }
                dbTsRawData.UpdateToDB(this.m_Instance.DBConnection);
            }
            else {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Moves a measure point into the Any classification: it finds the stored point by its old
        /// section type, re-groups it under an Any group with the same observer, work name and
        /// note, renames its point name record, and marks its coordinate invisible, all in one
        /// transaction. A null target or point returns ERROR_DATABASE_UNEXPECTED before any
        /// transaction is opened.
        /// </summary>
        public FormCtrlRecordStatus EditMeasurePointToAny(WorkInfo workInfo, ComposedPoint targetComposedPnt, FormControlMeasurePoint recordPoint, string pointName)
        {
            if (targetComposedPnt == null || recordPoint == null)
            {
                return FormCtrlRecordStatus.ERROR_DATABASE_UNEXPECTED;
            }

            try
            {
                this.m_Instance.DBConnection.BeginTransaction();

                // A copy is changed, so the caller's WorkInfo keeps its section type for the
                // lookup that follows.
                WorkInfo accessWorkInfo = new WorkInfo(workInfo); 
                accessWorkInfo.WorkerType = FormControlMeasurePoint.MeasureSectionType.Any;
          
                // The lookup uses the original section type, because the point is still stored
                // under its old group.
                FormControlMeasurePoint originalPoint = this.FindMeasurePointByComposedPoint(targetComposedPnt, workInfo.WorkerType);
                originalPoint.Type = FormControlMeasurePoint.MeasureSectionType.Any;
                // Find-or-create of the Any group for the same observer, work name and note.
                originalPoint.DbFormControlMeasurePnt.FCMsrPntsID = GetFCMsrPntsID(accessWorkInfo);
                originalPoint.DbFormControlMeasurePnt.UpdateToDB(this.m_Instance.DBConnection);

                // TS is checked before Imp; a point linked only to GPS raw data keeps its point
                // name.
                if (originalPoint.DbFormControlMeasurePnt.TSRawID != null)
                {
                    DbTSRawData dbTsRawData = DbTSRawData.SearchDB(this.m_Instance.DBConnection, (int)originalPoint.DbFormControlMeasurePnt.TSRawID);
                    DbPointNameControl pointControl = new DbPointNameControl();
                    pointControl.ReadFromDB(this.m_Instance.DBConnection, dbTsRawData.PointID);
                    pointControl.PointName = pointName;
                    pointControl.UpdateToDB(this.m_Instance.DBConnection);
                }
                else if (originalPoint.DbFormControlMeasurePnt.ImpRawID != null)
                {
                    DbImpRawData dbImpRawData = DbImpRawData.SearchDB(this.m_Instance.DBConnection, (int)originalPoint.DbFormControlMeasurePnt.ImpRawID);
                    DbPointNameControl pointControl = new DbPointNameControl();
                    pointControl.ReadFromDB(this.m_Instance.DBConnection, dbImpRawData.PointID);
                    pointControl.PointName = pointName;
                    pointControl.UpdateToDB(this.m_Instance.DBConnection);
                }
            
                // Called after the point's group has been changed and before its coordinate is
                // altered.
                this.m_FormControlRecordCtrl.InitListFormControlMeasurePnts();

                // Returns false only when the stored point or its coordinate is null, which rolls
                // the whole change back.
                if (EditPointType_ToInvisible(this.m_Instance, originalPoint))
                {
                    this.m_Instance.DBConnection.CommitTransaction();
                }
                else
                {
                    this.m_Instance.DBConnection.RollBackTransaction();
                    return FormCtrlRecordStatus.ERROR_DATABASE_UNEXPECTED;
                }
            }
            catch
            {
                this.m_Instance.DBConnection.RollBackTransaction();
                return FormCtrlRecordStatus.ERROR_DATABASE_UNEXPECTED;
            }

            return FormCtrlRecordStatus.OK;
        }

        /// <summary>
        /// Hides a point's coordinate when it is flagged as a measure point: it is removed from
        /// CoordinateControl's global list and its stored type gains the invisible flag. Returns
        /// false only for a null point or coordinate; a non-measure coordinate, or a coordinate row
        /// that cannot be found, still returns true with nothing written to the database.
        /// </summary>
        private static bool EditPointType_ToInvisible(BaseDataCenter instance, FormControlMeasurePoint pnt)
        {
            if(pnt != null && pnt.SurveyCoordinate != null)
            {
                int type = pnt.SurveyCoordinate.Type;
                int coordID = pnt.SurveyCoordinate.CoordID;

                if ((type & SurveyCoordinate.PointType.MeasurePoint) != 0)
                { 
                    CoordinateControl.RemoveFromGlobalList(instance, coordID);
                    DbCoordinate coord = DbCoordinate.SearchDB(instance.DBConnection, coordID);
                    if (coord != null)
                    {
                        // The invisible flag is ORed in, so the other type bits of the stored
                        // coordinate are kept.
                        coord.PointType = coord.PointType | SurveyCoordinate.PointType.InvisiblePoint;
                        coord.UpdateToDB(instance.DBConnection);
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gathers the measure point rows of every group with the given classification on the
        /// current alignment into one list; the first group's list becomes the result and the rest
        /// are appended to it. Returns null rather than an empty list when nothing is found.
        /// </summary>
        private List<DbFormControlMeasurePnt> GetFormControlMeasurePointListByXSectType(FormControlMeasurePoint.MeasureSectionType sectionType, XSectType xsectType)
        {
            List<DbFormControlMeasurePnt> dbPntList = null;

            List<DbFormControlMeasurePnts> dbFormCtrlMsrPnts
               = DbFormControlMeasurePnts.SearchDbByClassification(
                   this.m_Instance.DBConnection,
                   this.m_Instance.Horizontal.HorizontalID,
                   ConvertToClassification(sectionType));

            foreach (DbFormControlMeasurePnts dbFCMsrPnt in dbFormCtrlMsrPnts)
            {
                if (dbPntList == null)
                {
                    dbPntList = DbFormControlMeasurePnt.GetMeasurePntListFromDB(this.m_Instance.DBConnection, dbFCMsrPnt.FCMsrPntsID);
                }
                else
                {
                    dbPntList.AddRange(DbFormControlMeasurePnt.GetMeasurePntListFromDB(
                        this.m_Instance.DBConnection, dbFCMsrPnt.FCMsrPntsID));
                }
            }
            if (dbPntList == null || dbPntList.Count == 0)
            {
                dbPntList = null;
            }
            return dbPntList;
        }

        /// <summary>
        /// Finds an ExtraFormControl point by code within the cross-section at the given distance.
        /// Each candidate's code is its UserCode, or when that is empty the CPCode of its target
        /// composed point; the first candidate in that section whose code equals targetPointCode is
        /// returned with its coordinate. Returns null when the section or no matching point exists.
        /// </summary>
        public FormControlMeasurePoint FindMeasurePointExtraFormControl(string targetPointCode, Distance controlSectCumulative)
        {
            FormControlMeasurePoint result = null;

            DbXSection dbSection = XSectionControl.SearchDbByCumulativeDist(this.m_Instance, controlSectCumulative);
            if (dbSection != null)
            {
                List<DbFormControlMeasurePnt> dbExtraFormControlPnts = GetFormControlMeasurePointList(FormControlMeasurePoint.MeasureSectionType.ExtraFormControl);

                if (dbExtraFormControlPnts != null && dbExtraFormControlPnts.Count > 0)
                {
                    foreach (DbFormControlMeasurePnt dbFCMsrPnts in dbExtraFormControlPnts)
                    {                
                        string code = string.Empty;
                        // Example: a row with no UserCode and TargetPointID 12 is compared using
                        // the CPCode of composed point 12; a row with no UserCode and no target
                        // keeps an empty code.
                        if (string.IsNullOrEmpty(dbFCMsrPnts.UserCode))
                        {
                            if (dbFCMsrPnts.TargetPointID != null && dbFCMsrPnts.TargetPointID != 0)
                            {
                                code = DbComposedPnt.SearchDB(this.m_Instance.DBConnection, (int)dbFCMsrPnts.TargetPointID).CPCode;                            
                            }
                        }
                        else
                        {
                            code = dbFCMsrPnts.UserCode;
                        }

                        // Both the section and the code must match; a matching code in another
                        // section is skipped.
                        if (dbFCMsrPnts.XSectionID == dbSection.XSectionID && code == targetPointCode)
                        {
                            result = new FormControlMeasurePoint(
                                dbFCMsrPnts, CoordinateControl.SearchCoordinateByDbFormControlMeasurementPnt(this.m_Instance, dbFCMsrPnts), FormControlMeasurePoint.MeasureSectionType.ExtraFormControl);
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Collects every measure point row of the groups with this classification on the current
        /// alignment; returns null instead of an empty list.
        /// </summary>
        private List<DbFormControlMeasurePnt> GetFormControlMeasurePointList(FormControlMeasurePoint.MeasureSectionType sectionType)
        {
            List<DbFormControlMeasurePnt> dbPntList = null;

            List<DbFormControlMeasurePnts> dbFormCtrlMsrPnts
               = DbFormControlMeasurePnts.SearchDbByClassification(
                   this.m_Instance.DBConnection,
                   this.m_Instance.Horizontal.HorizontalID,
                   ConvertToClassification(sectionType));

            foreach (DbFormControlMeasurePnts dbFCMsrPnt in dbFormCtrlMsrPnts)
            {
                if (dbPntList == null)
                {
                    dbPntList = DbFormControlMeasurePnt.GetMeasurePntListFromDB(this.m_Instance.DBConnection, dbFCMsrPnt.FCMsrPntsID);
                }
                else
                {
                    dbPntList.AddRange(DbFormControlMeasurePnt.GetMeasurePntListFromDB(
                        this.m_Instance.DBConnection, dbFCMsrPnt.FCMsrPntsID));
                }
            }
            if (dbPntList == null || dbPntList.Count == 0)
            {
                dbPntList = null;
            }
            return dbPntList;
        }

        /// <summary>
        /// Picks the lookup by section type: ExtraFormControl points go through the extra lookup,
        /// all others through the ID lookup. composedPoint must not be null, because its ID is read
        /// in both branches.
        /// </summary>
        public FormControlMeasurePoint FindMeasurePointByComposedPoint(ComposedPoint composedPoint, FormControlMeasurePoint.MeasureSectionType sectionType)
        {
            FormControlMeasurePoint measurePoint = null;
            if (sectionType != FormControlMeasurePoint.MeasureSectionType.ExtraFormControl)
            {
                measurePoint = this.FindMeasurePointByComposedPointID(composedPoint.ComposedPntID, sectionType);
            }
            else
            {
                measurePoint = this.FindMeasurePointExtraFormControlByComposedPoint(composedPoint);
            }
            return measurePoint;
        }

        /// <summary>
        /// Returns the first stored point targeting this composed point in the given section type,
        /// with its coordinate and, when it has a cross-section, that section's cumulative
        /// distance. For ExtraFormControl it returns null;
        /// FindMeasurePointExtraFormControlByComposedPoint handles that type.
        /// </summary>
        public FormControlMeasurePoint FindMeasurePointByComposedPointID(int composedPointID, FormControlMeasurePoint.MeasureSectionType sectionType)
        {
            FormControlMeasurePoint result = null;

            List<DbFormControlMeasurePnt> dbList = null;

            //  Normal Measure Pnt
            if (sectionType != FormControlMeasurePoint.MeasureSectionType.ExtraFormControl)
            {
                dbList = this.m_FormControlRecordCtrl.SearchDbByTargetPointID(composedPointID, sectionType);

                if (dbList != null && dbList.Count > 0)
                {
                    // Only the first match is used when several rows target the same composed
                    // point.
                    result = new FormControlMeasurePoint(
                        dbList[0], CoordinateControl.SearchCoordinateByDbFormControlMeasurementPnt(this.m_Instance, dbList[0]), sectionType);
                    if (dbList[0].XSectionID != null)
                    {
                        result.ControlSectCumulative = DbXSection.SearchDB(this.m_Instance.DBConnection, (int)dbList[0].XSectionID).CumulativeDist;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Like the ID lookup but fixed to ExtraFormControl; the result's ControlSectCumulative is
        /// left unset.
        /// </summary>
        public FormControlMeasurePoint FindMeasurePointExtraFormControlByComposedPoint(ComposedPoint composedPoint)
        {
            FormControlMeasurePoint result = null;

            List<DbFormControlMeasurePnt> dbList = null;

            dbList = this.m_FormControlRecordCtrl.SearchDbByTargetPointID(composedPoint.ComposedPntID, FormControlMeasurePoint.MeasureSectionType.ExtraFormControl);

            if (dbList != null && dbList.Count > 0)
            {
                result = new FormControlMeasurePoint(
                    dbList[0], CoordinateControl.SearchCoordinateByDbFormControlMeasurementPnt(this.m_Instance, dbList[0]), FormControlMeasurePoint.MeasureSectionType.ExtraFormControl);
            }
            
            return result;
        }

        /// <summary>
        /// Returns every measure point with this point name, or null when none exists. The
        /// coordinates are empty placeholders, and each point's section type is derived from its
        /// group ID through the record controller's lists.
        /// </summary>
        public List<FormControlMeasurePoint> FindMeasurePointByName(string pointName)
        {
            List<FormControlMeasurePoint> result = null;
            List<DbFormControlMeasurePnt> dbPntList = DbFormControlMeasurePnt.SearchDbByName(this.m_Instance.DBConnection, pointName);
            if (dbPntList != null && dbPntList.Count > 0)
            {
                result = new List<FormControlMeasurePoint>();
                foreach (DbFormControlMeasurePnt dbPnt in dbPntList)
                {
                    FormControlMeasurePoint measurePnt = new FormControlMeasurePoint(dbPnt, new SurveyCoordinate(), ConvertToMeasureSectionType(dbPnt.FCMsrPntsID));
                    result.Add(measurePnt);
                }
            }
            return result;
        }

        /// <summary>
        /// Decides whether a new measurement may be stored for the target. An empty target code
        /// gives ERROR_INVALID_TEXTCODE. If the target already has a stored point with the same
        /// point name, the coordinate check below decides. If it has one with another name, or has
        /// none, the name must be free: a free name gives ERROR_CANOVERWRITE when a stored point
        /// exists and OK when none does.
        /// </summary>
        public FormCtrlRecordStatus CheckOverWrite(WorkInfo workInfo, ComposedPoint targetComposedPnt, FormControlMeasurePoint recordPoint, bool mode)
        {
            if (!RecordControl.CheckInputPointCode(recordPoint.TargetPointCode))
            {
                return FormCtrlRecordStatus.ERROR_INVALID_TEXTCODE;
            }

            FormControlMeasurePoint measurePoint = null;
            if (targetComposedPnt != null)
            {
                measurePoint = this.FindMeasurePointByComposedPoint(targetComposedPnt, workInfo.WorkerType);
            }

            if (measurePoint != null)
            {
                // Example: target already measured as P1 and the new point is also named P1 gives
                // the overwrite check; named P2 gives the name check with checkType false, so a
                // free name yields ERROR_CANOVERWRITE rather than OK.
                if (measurePoint.SurveyCoordinate.PointName == recordPoint.SurveyCoordinate.PointName)
                {
                    return this.CheckOverWrite_RecordData(measurePoint, recordPoint, mode);
                }
                else
                {
                    return this.CheckOverWrite(workInfo, recordPoint, mode, false);
                }
            }
            return this.CheckOverWrite(workInfo, recordPoint, mode, true);
        }

        /// <summary>
        /// mode false always gives ERROR_CANOVERWRITE. With mode true, a same-name coordinate
        /// blocks the write only when it is not the stored point's own coordinate, which gives
        /// ERROR_USEDIN_OTHERFUNCTION.
        /// </summary>
        private FormCtrlRecordStatus CheckOverWrite_RecordData(FormControlMeasurePoint measurePoint, FormControlMeasurePoint recordPoint, bool mode)
        {
            if (mode)
            {
                DbCoordinate dbCoord = ConvertToDbCoordinate(recordPoint.SurveyCoordinateEx);
                DbCoordinate dbCoord2 = null;
                if (CoordinateControl.CheckExistSameNameCoordinateByInput(this.m_Instance, dbCoord, out dbCoord2))
                {
                    if (measurePoint.SurveyCoordinate.CoordID == dbCoord2.CoordID)
                    {
                        return FormCtrlRecordStatus.ERROR_CANOVERWRITE;
                    }
                    return FormCtrlRecordStatus.ERROR_USEDIN_OTHERFUNCTION;
                }
                    return FormCtrlRecordStatus.ERROR_CANOVERWRITE;
            }
                return FormCtrlRecordStatus.ERROR_CANOVERWRITE;
        }

        /// <summary>
        /// A name held by any measure point, in this section type or another, gives
        /// ERROR_USEDIN_OTHERFORMCTLR. In mode true a coordinate with the same name gives
        /// ERROR_USEDIN_OTHERFUNCTION. Otherwise checkType picks OK or ERROR_CANOVERWRITE.
        /// </summary>
        private FormCtrlRecordStatus CheckOverWrite(WorkInfo workInfo, FormControlMeasurePoint recordPoint, bool mode, bool checkType)
        {
            if (this.SearchDbByName(workInfo, recordPoint) != SameNameType.None)
            {
                return FormCtrlRecordStatus.ERROR_USEDIN_OTHERFORMCTLR;
            }
            if (mode)
            {
                if (RecordControl.CheckExistSameNameCoordinateByInput(this.m_Instance, recordPoint))
                {
                    return FormCtrlRecordStatus.ERROR_USEDIN_OTHERFUNCTION;
                }
                return this.CheckOverWrite(checkType);
            }
            return this.CheckOverWrite(checkType);
        }

        /// <summary>
        /// true maps to OK (no stored point for the target), false to ERROR_CANOVERWRITE.
        /// </summary>
        private FormCtrlRecordStatus CheckOverWrite(bool checkType)
        {
            if (checkType)
            {
                return FormCtrlRecordStatus.OK;
            }
            return FormCtrlRecordStatus.ERROR_CANOVERWRITE;
        }

        /// <summary>
        /// Classifies a point name against stored measure points. The loop returns on its first
        /// row, so only the first match decides between Same and Another. A null point or
        /// coordinate, or no match, gives None.
        /// </summary>
        private SameNameType SearchDbByName(WorkInfo workInfo, FormControlMeasurePoint recordPoint)
        {
            string pointName = string.Empty;

            if (recordPoint != null && recordPoint.SurveyCoordinate != null)
            {
                pointName = recordPoint.SurveyCoordinate.PointName;

                List<DbFormControlMeasurePnt> dbPntList = null;
                dbPntList = DbFormControlMeasurePnt.SearchDbByName(this.m_Instance.DBConnection, pointName);
                if (dbPntList != null && dbPntList.Count > 0)
                {
                    foreach (DbFormControlMeasurePnt dbPnt in dbPntList)
                    {
                        // Same means the group of that first match is in the record controller's
                        // list for the caller's section type.
                        if (this.FindFCMsrPntsID(workInfo.WorkerType, dbPnt.FCMsrPntsID))
                        {
                            return SameNameType.Same;
                        }
                        return SameNameType.Another;
                    }
                }
                return SameNameType.None;
            }
            return SameNameType.None;
        }

        /// <summary>
        /// Only null and the empty string are rejected; a code made of spaces passes.
        /// </summary>
        private static bool CheckInputPointCode(string targetPointCode)
        {
            if (string.IsNullOrEmpty(targetPointCode))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// True when CoordinateControl finds a stored coordinate with the same name as the point
        /// would be stored with; the matched coordinate is not returned.
        /// </summary>
        private static bool CheckExistSameNameCoordinateByInput(BaseDataCenter instance, FormControlMeasurePoint recordPoint)
        {
            DbCoordinate dbCoord = ConvertToDbCoordinate(recordPoint.SurveyCoordinateEx);
            DbCoordinate dbCoord2 = null;
            if (CoordinateControl.CheckExistSameNameCoordinateByInput(instance, dbCoord, out dbCoord2))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Converts the survey coordinate and adds the measure-point flag and Measure data source,
        /// as RecordNewDataMain sets them before storing, so the same-name check compares the
        /// coordinate in its stored form.
        /// </summary>
        private static DbCoordinate ConvertToDbCoordinate(SurveyCoordinate coord)
        {
            DbCoordinate dbCoord = CoordinateControl.ConvertToSetDbCoordinate(coord);
            dbCoord.PointType = dbCoord.PointType | PointTypeT.MeasurePoint;
            dbCoord.DataSource = DataSource.Measure;
            return dbCoord;
        }

        /// <summary>
        /// True when at least one stored point of this section type targets the composed point.
        /// </summary>
        public bool CheckMeasuredByComposedPoint(ComposedPoint composedPoint, FormControlMeasurePoint.MeasureSectionType sectionType)
        {
            List<DbFormControlMeasurePnt> dbPointList = null;
            dbPointList = m_FormControlRecordCtrl.SearchDbByTargetPointID(composedPoint.ComposedPntID, sectionType);

            if (dbPointList != null && dbPointList.Count > 0)
            {
                return true;
            }

            return false;
        }

        public bool CheckMeasurePointControlByComposedPoint(ComposedPoint composedPoint)
        {
            return this.CheckMeasuredByComposedPoint(composedPoint, FormControlMeasurePoint.MeasureSectionType.Controled);
        }

        /// <summary>
        /// Returns true when a renamed point conflicts, with type telling how. An unchanged name
        /// gives false and None. A name held by a measure point gives true with Same or Another. A
        /// free name on a measure-type coordinate gives true with Other when a coordinate already
        /// has that name. Otherwise false and None.
        /// </summary>
        public bool CheckEditSameName(string pointName, WorkInfo workInfo, FormControlMeasurePoint newPoint, out SameNameType type)
        {
            if (pointName != newPoint.SurveyCoordinate.PointName)
            {
                type = this.SearchDbByName(workInfo, newPoint);
                if (type == SameNameType.None)
                {

                    if ((newPoint.SurveyCoordinate.Type & SurveyCoordinate.PointType.MeasurePoint) != 0)
                    {
                        if (CheckExistSameNameCoordinateByInput(this.m_Instance, newPoint))
                        {
                            type = SameNameType.Other;
                            return true;
                        }
                        return false;
                    }
                    return false;
                }
                return true;
            }
            type = SameNameType.None;
            return false;
        }

        /// <summary>
        /// True when the point's template is one of the current cross-section type's templates. A
        /// non-zero TemplateID on the row is checked directly; with TemplateID 0 the template is
        /// taken from the row's build form, and a missing build form gives false.
        /// </summary>
        public static bool CheckMeasurePntOnCurrentXSectType(BaseDataCenter instance, FormControlMeasurePoint measurePnt)
        {
            bool result = false;

            if (measurePnt.DbFormControlMeasurePnt.TemplateID != 0)
            {
                foreach (DbBuildFormTemplate template in instance.XSectType.DbTemplateList)
                {
                    if(measurePnt.DbFormControlMeasurePnt.TemplateID == template.TemplateID)
                    {
                        result = true;
                        break;
                    }
                }
            }
            else
            {
                DbBuildForm dbBuildForm = null;
                if (measurePnt.DbFormControlMeasurePnt.BuildFormID != null)
                {
                    dbBuildForm = DbBuildForm.SearchDB(instance.DBConnection, (int)measurePnt.DbFormControlMeasurePnt.BuildFormID);
                    if (dbBuildForm != null)
                    {
                        foreach (DbBuildFormTemplate template in instance.XSectType.DbTemplateList)
                        {
                            if (dbBuildForm.TemplateID == template.TemplateID)
                            {
                                result = true;
                                break;
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Builds full points with raw-data time stamps and coordinates for the given section type
        /// on the current alignment.
        /// </summary>
        public List<FormControlMeasurePoint> GetRecordMeasurePointList(FormControlMeasurePoint.MeasureSectionType sectionType)
        {
            return RecordControl.GetRecordMeasurePointList(this.m_Instance, sectionType, GetFormControlMeasurePoint);
        }

        /// <summary>
        /// Lets the full builder and the light Ex builder share one listing loop.
        /// </summary>
        private delegate FormControlMeasurePoint MeasurePointBuilder(DBConnection dbConnection, DbFormControlMeasurePnt msrPnt, FormControlMeasurePoint.MeasureSectionType type);

        /// <summary>
        /// Lists points of every group with this classification on the current alignment, building
        /// each with func. Returns null when nothing is added, not an empty list.
        /// </summary>
        private static List<FormControlMeasurePoint> GetRecordMeasurePointList(BaseDataCenter instance, FormControlMeasurePoint.MeasureSectionType sectionType, MeasurePointBuilder func)
        {
            List<FormControlMeasurePoint> resultList = null;

            List<DbFormControlMeasurePnts> dbFormCtrlMsrPnts
                = DbFormControlMeasurePnts.SearchDbByClassification(
                    instance.DBConnection,
                    instance.Horizontal.HorizontalID,
                    ConvertToClassification(sectionType));

            foreach (DbFormControlMeasurePnts dbFormCtrlPnts in dbFormCtrlMsrPnts)
            {
                foreach (DbFormControlMeasurePnt msrPnt in DbFormControlMeasurePnt.GetMeasurePntListFromDB(instance.DBConnection, dbFormCtrlPnts.FCMsrPntsID))
                {
                    // The type comes from the group's classification string, not from the
                    // sectionType argument.
                    FormControlMeasurePoint.MeasureSectionType type = ConvertToMeasureSectionType(dbFormCtrlPnts.Classification);

                    // ExtraFormControl rows are kept only when their template belongs to the
                    // current cross-section type, unless the schema version is 300 or lower.
                    // Example: a row with TemplateID 5 and current templates 3 and 4 is skipped
                    // under schema 301 and kept under schema 300.
                    if (type != FormControlMeasurePoint.MeasureSectionType.ExtraFormControl
                        || instance.DBConnection.GetSchemaVersion() <= 300
                        || instance.XSectType.DbTemplateList.Find(tmplate => tmplate.TemplateID == msrPnt.TemplateID) != null)
                    {
                        FormControlMeasurePoint pnt = func(instance.DBConnection, msrPnt, type);

                        // A null from the builder, which GetFormControlMeasurePoint returns after
                        // an exception, drops that row.
                        if (pnt != null)
                        {
                            if (resultList == null)
                            {
                                resultList = new List<FormControlMeasurePoint>();
                            }

                            resultList.Add(pnt);
                        }
                    }                    
                }
            }
            return resultList;
        }

        /// <summary>
        /// Builds one point from a measure row and its raw data. Imp, TS and GPS links are read in
        /// that order, and each found row overwrites the date, coordinate ID and point ID of the
        /// ones before, so GPS wins over TS and TS over Imp. Any exception gives null.
        /// </summary>
        private static FormControlMeasurePoint GetFormControlMeasurePoint(DBConnection dbConnection, DbFormControlMeasurePnt msrPnt, FormControlMeasurePoint.MeasureSectionType type)
        {
            try
            {
                int coordID = 0;
                DateTime timeStamp = DateTime.MinValue;
                int pointID = 0;
                
                //  Raw data discriminate
                if (msrPnt.ImpRawID != null && msrPnt.ImpRawID != 0)
                {
                    DbImpRawData dbImpRaw = DbImpRawData.SearchDB(dbConnection, (int)msrPnt.ImpRawID);
                    if (dbImpRaw != null)
                    {
                        timeStamp = dbImpRaw.MsrDate;
                        if (dbImpRaw.CoordID != null)
                        {
                            coordID = (int)dbImpRaw.CoordID;
                        }
                        pointID = dbImpRaw.PointID;

                        // While reading, an Imp-linked point with no UserCode gets the CPCode of
                        // its target composed point, and that value is written back to the
                        // database.
                        if(msrPnt.UserCode == null)
                        {
                            if(msrPnt.TargetPointID != null && msrPnt.TargetPointID != 0)
                            {
                                DbComposedPnt cp = DbComposedPnt.SearchDB(dbConnection, (int)msrPnt.TargetPointID);
                                if(cp != null)
                                {
                                    msrPnt.UserCode = cp.CPCode;
                                    msrPnt.UpdateToDB(dbConnection);
                                }
                            }
                        }
                    }
                }
                if (msrPnt.TSRawID != null && msrPnt.TSRawID != 0)
                {
                    DbTSRawData tsRawData = DbTSRawData.SearchDB(dbConnection, (int)msrPnt.TSRawID);

                    if(tsRawData != null)
                    {
                        timeStamp = tsRawData.MsrDate;
                        if (tsRawData.CoordID != null)
                        {
                            coordID = (int)tsRawData.CoordID;
                        }
                        pointID = tsRawData.PointID; 
                    }
                }
                if (msrPnt.GPSRawID != null && msrPnt.GPSRawID != 0)
                {
                    DbGPSRawData gpsRawData = DbGPSRawData.SearchDB(dbConnection, (int)msrPnt.GPSRawID);

                    if(gpsRawData != null)
                    {
                        timeStamp = gpsRawData.MsrDate;
                        if (gpsRawData.CoordID != null)
                        {
                            coordID = (int)gpsRawData.CoordID;
                        }
                        pointID = gpsRawData.PointID; 
                    }
                }

                SurveyCoordinate coord = new SurveyCoordinate();

                // A coordinate row is preferred; without one, only the point name is filled in
                // from the point ID; with neither, the coordinate stays empty.
                if (coordID != 0)
                {
                    coord = CoordinateControl.ConvertToSurveyCoordinate(
                        DbCoordinate.SearchDB(dbConnection, coordID));
                }
                else if (pointID != 0)
                {
                    coord.PointName = DbPointNameControl.SearchDB(dbConnection, pointID).PointName;
                }
                FormControlMeasurePoint formCtrlMeasurePnt = new FormControlMeasurePoint(
                    msrPnt,
                    coord,
                    type);

                DbXSection dbSection = null;
                if (msrPnt.XSectionID != null)
                {
                    dbSection = DbXSection.SearchDB(dbConnection, (int)msrPnt.XSectionID);
                }
                // The cross-section's distance is preferred; a row without a section, or whose
                // section cannot be found, uses the distance stored on the row.
                if (dbSection != null)
                {
                    formCtrlMeasurePnt.ControlSectCumulative = dbSection.CumulativeDist;
                }
                else
                {
                    formCtrlMeasurePnt.ControlSectCumulative = msrPnt.CumulativeDist;
                }

                // Stays DateTime.MinValue when no raw row was found.
                formCtrlMeasurePnt.TimeStamp = timeStamp;

                return formCtrlMeasurePnt;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Lists the points of one section type in one cross-section. Rows are taken by XSectionID,
        /// kept when their group has this classification, built with raw data and kept when the
        /// built type matches. A second pass then drops points whose distance differs from the
        /// section's, or whose build form is not among the section's composed points. Always
        /// returns a list, empty when nothing matches.
        /// </summary>
        public List<FormControlMeasurePoint> GetRecordMeasurePointList(FormControlMeasurePoint.MeasureSectionType sectionType, XSection xSec)
        {
            List<FormControlMeasurePoint> resultList = new List<FormControlMeasurePoint>();

            List<DbFormControlMeasurePnt> allDbFCMsrPnt =
                DbFormControlMeasurePnt.SearchDbByXSectionID(this.m_Instance.DBConnection, xSec.DbXSection.XSectionID);

            if (allDbFCMsrPnt == null)
            {
                return resultList;
            }

            // This overload of the classification search is called without an alignment ID.
            List<DbFormControlMeasurePnts> dbSectionFCPnts = 
                DbFormControlMeasurePnts.SearchDbByClassification(this.m_Instance.DBConnection, ConvertToClassification(sectionType));
            
            if (dbSectionFCPnts == null)
            {
                return resultList;
            }

            foreach (DbFormControlMeasurePnt dbData in allDbFCMsrPnt)
            {
                if (FindPnt(dbSectionFCPnts, dbData))
                {
                    FormControlMeasurePoint pnt = null;
                    pnt = GetFormControlMeasurePoint(
                        this.m_Instance.DBConnection,
                        dbData,
                        sectionType);
                    // pnt is null when GetFormControlMeasurePoint failed, and then the row is
                    // skipped.
                    if (pnt != null && pnt.Type == sectionType)
                    {
                        resultList.Add(pnt);
                    }
                }
            }

            // Walks backwards so RemoveAt does not shift entries still to be visited. Example:
            // with three points, removing index 2 and then index 1 leaves index 0 unaffected.
            for (int i = resultList.Count - 1; i >= 0; i--) 
            {
                if (resultList[i].ControlSectCumulative != xSec.CumulativDist)
                {
                    resultList.RemoveAt(i);
                }
                else
                {
                    // With no composed points on the section, points are filtered by distance
                    // only.
                    if (xSec.ComposedPoints != null)
                    {
                        if (xSec.ComposedPoints.Find(cp => resultList[i].DbFormControlMeasurePnt.BuildFormID == cp.BuildFormID) == null)
                        {
                            resultList.RemoveAt(i);
                        }
                    }
                }
            }
            return resultList;
        }

        /// <summary>
        /// Linear scan: true when the row's group ID belongs to one of the given groups.
        /// </summary>
        private static bool FindPnt(List<DbFormControlMeasurePnts> dbFormPnts, DbFormControlMeasurePnt dbData)
        {
            foreach (DbFormControlMeasurePnts dbFCMsrPnts in dbFormPnts)
            {
                if (dbFCMsrPnts.FCMsrPntsID == dbData.FCMsrPntsID)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Lists Controled points with the light builder: no raw data, coordinates or time stamps
        /// are read.
        /// </summary>
        public List<FormControlMeasurePoint> GetRecordMeasurePointListEx()
        {
            FormControlMeasurePoint.MeasureSectionType sectionType = FormControlMeasurePoint.MeasureSectionType.Controled;
            return RecordControl.GetRecordMeasurePointList(this.m_Instance, sectionType, GetFormControlMeasurePointEx);
        }

        /// <summary>
        /// Never returns null: the point gets an empty coordinate and only its control-section
        /// distance, from the cross-section when found, else from the row.
        /// </summary>
        private static FormControlMeasurePoint GetFormControlMeasurePointEx(DBConnection dbConnection, DbFormControlMeasurePnt msrPnt, FormControlMeasurePoint.MeasureSectionType type)
        {
            SurveyCoordinate coord = new SurveyCoordinate();

            FormControlMeasurePoint formCtrlMeasurePnt = new FormControlMeasurePoint(
                msrPnt,
                coord,
                type);

            DbXSection dbSection = null;
            if (msrPnt.XSectionID != null)
            {
                dbSection = DbXSection.SearchDB(dbConnection, (int)msrPnt.XSectionID);
            }
            if (dbSection != null)
            {
                formCtrlMeasurePnt.ControlSectCumulative = dbSection.CumulativeDist;
            }
            else
            {
                formCtrlMeasurePnt.ControlSectCumulative = msrPnt.CumulativeDist;
            }

            return formCtrlMeasurePnt;
        }

        /// <summary>
        /// Maps a stored classification string to a section type. Matching is case-sensitive
        /// ("bySupervisor" and "byInspector" start in lower case); null or any unlisted string
        /// gives Any. "FormControl" maps to Controled.
        /// </summary>
        internal static FormControlMeasurePoint.MeasureSectionType ConvertToMeasureSectionType(string classification)
        {
            FormControlMeasurePoint.MeasureSectionType result = FormControlMeasurePoint.MeasureSectionType.Any;
            switch(classification)
            {
                case "FormControl":
                    result = FormControlMeasurePoint.MeasureSectionType.Controled;
                    break;

                case "QualityInspection":
                    result = FormControlMeasurePoint.MeasureSectionType.QualityInspection;
                    break;

                case "bySupervisor":
                    result = FormControlMeasurePoint.MeasureSectionType.BySupervisor;
                    break;

                case "byInspector":
                    result = FormControlMeasurePoint.MeasureSectionType.ByInspector;
                    break;

                case "ExtraFormControl":
                    result = FormControlMeasurePoint.MeasureSectionType.ExtraFormControl;
                    break;

                case "Any":
                    result = FormControlMeasurePoint.MeasureSectionType.Any;
                    break;                        
            }
            return result;
        }

        /// <summary>
        /// Inverse of the string mapping: Controled gives "FormControl", and an enum value not
        /// listed gives an empty string, which then matches no stored classification.
        /// </summary>
        internal static string ConvertToClassification(FormControlMeasurePoint.MeasureSectionType type)
        {
            string result = string.Empty;
            switch (type)
            {
                case FormControlMeasurePoint.MeasureSectionType.Controled:
                    result = "FormControl";
                    break;

                case FormControlMeasurePoint.MeasureSectionType.Any:
                    result = "Any";
                    break;

                case FormControlMeasurePoint.MeasureSectionType.QualityInspection:
                    result = "QualityInspection";
                    break;

                case FormControlMeasurePoint.MeasureSectionType.BySupervisor:
                    result = "bySupervisor";
                    break;

                case FormControlMeasurePoint.MeasureSectionType.ByInspector:
                    result = "byInspector";
                    break;

                case FormControlMeasurePoint.MeasureSectionType.ExtraFormControl:
                    result = "ExtraFormControl";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Finds which section list of the record controller holds the group ID, checking
        /// Controled, QualityInspection, ByInspector, BySupervisor and ExtraFormControl in that
        /// order. Any is not searched: an ID found in none of the lists gives Any.
        /// </summary>
        internal FormControlMeasurePoint.MeasureSectionType ConvertToMeasureSectionType(int measurePntsID)
        {
            FormControlMeasurePoint.MeasureSectionType result = FormControlMeasurePoint.MeasureSectionType.Any;
            if (this.FindFCMsrPntsID(FormControlMeasurePoint.MeasureSectionType.Controled, measurePntsID))
            {
                result = FormControlMeasurePoint.MeasureSectionType.Controled;
            }
            else if (this.FindFCMsrPntsID(FormControlMeasurePoint.MeasureSectionType.QualityInspection, measurePntsID))
            {
                result = FormControlMeasurePoint.MeasureSectionType.QualityInspection;
            }
            else if (this.FindFCMsrPntsID(FormControlMeasurePoint.MeasureSectionType.ByInspector, measurePntsID))
            {
                result = FormControlMeasurePoint.MeasureSectionType.ByInspector;
            }
            else if (this.FindFCMsrPntsID(FormControlMeasurePoint.MeasureSectionType.BySupervisor, measurePntsID))
            {
                result = FormControlMeasurePoint.MeasureSectionType.BySupervisor;
            }
            else if (this.FindFCMsrPntsID(FormControlMeasurePoint.MeasureSectionType.ExtraFormControl, measurePntsID))
            {
                result = FormControlMeasurePoint.MeasureSectionType.ExtraFormControl;
            }
            
            return result;
        }

        /// <summary>
        /// True when the record controller's group list for this section type holds a group with
        /// this ID.
        /// </summary>
        private bool FindFCMsrPntsID(FormControlMeasurePoint.MeasureSectionType section, int pntsID)
        {
            if (this.m_FormControlRecordCtrl.GetFormControlMeasurePnts(section).Find(pnts =>
               pnts.FCMsrPntsID == pntsID
            ) == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Counts the target points of the current cross-section set; 0 when there is no database
        /// connection.
        /// </summary>
        public static int GetCountFormCtrlTargetPnt(BaseDataCenter instance)
        {
            int count = 0;
            if (instance.DBConnection != null)
            {
                count = DbFormCtrlTargetPnt.Count(
                    instance.DBConnection, instance.XSections.XSectionsID);
            }
            return count;
        }

        /// <summary>
        /// Counts stored measure points of this classification on the current alignment; 0 when
        /// there is no database connection.
        /// </summary>
        public static int GetCountMeasurePoint(BaseDataCenter instance, FormControlMeasurePoint.MeasureSectionType sectionType)
        {
            int count = 0;
            if (instance.DBConnection != null)
            {
                count = DbFormControlMeasurePnt.Count(
                    instance.DBConnection,
                    instance.Horizontal.HorizontalID,
                    ConvertToClassification(sectionType));
            }
            return count;
        }
    }
}
