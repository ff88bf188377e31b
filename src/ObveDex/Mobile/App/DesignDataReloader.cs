/*
 * Replaces a road job's database with one rebuilt from a design-data XML file, keeping the field
 * data already recorded in the old job. UpdateJob opens the existing database and builds a
 * temporary one from the XML. It then runs CheckCompatibility, which checks job type, road name,
 * alignments and the horizontal and vertical data of each alignment. Only if every check passes
 * does CopyData carry job settings, points, stations, raw observations and measurement sets
 * across, translating old IDs into new ones through static dictionaries. Finally the files are
 * swapped: the old database becomes a .bak file and the new one takes its name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Stateless apart from the three ID maps below, which each UpdateJob run rebuilds and which
    /// the private helpers read and write in a fixed order.
    /// </summary>
    internal static class DesignDataReloader
    {
        /// <summary>
        /// Outcome of UpdateJob. The check methods stop at the first mismatch and return its value;
        /// each mismatch case also shows an error message before returning.
        /// </summary>
        public enum JobUpdateResult
        {
            Success,
            IllegalJobType,
            VersionMismatch,
            DifferentRoad,
            AlignmentMismatch,
            HorizontalMismatch,
            HorizontalTooSHort,
            VerticalMismatch,
            Failure,
        }

        /// <summary>
        /// Original-to-new ID maps shared by the copy helpers. The alignment map is filled by
        /// CheckAlignment. The point-name map is seeded by CopyData and extended by
        /// GetNewPointCtrl. The TS raw map is filled by CopyStationAndRaw, so it must run before
        /// any helper that remaps a TSRawID.
        /// </summary>
        private static Dictionary<int, int> orgAlgnID2newAlgnID;
        private static Dictionary<int, int> orgPntNameID2newPntNameID;
        private static Dictionary<int, int> orgTsRawID2newTsRawID;

        #region [定数: ]

        /// <summary>XMLファイルチェック 進捗率</summary>
        private const int ProgressCheck1 = 1;
        /// <summary>XMLファイルからのDB生成 進捗率</summary>
        private const int ProgressCreate = 51;
        /// <summary>新規DBチェック 進捗率</summary>
        private const int ProgressCheck2 = 52;
        /// <summary>データの引き継ぎを開始する 進捗率</summary>
        private const int ProgressCopy = 95;
        /// <summary>処理終了の 進捗率</summary>
        private const int ProgressFinish = 100;

        #endregion

        /// <summary>
        /// Returns Success only after the files have been swapped, leaving the old database as the
        /// .bak backup. For any other returned result it deletes the temporary database. An
        /// exception thrown while the new database is checked or filled also deletes the temporary
        /// file before the exception is rethrown. For dbPath "jobs\road.db" the work file is
        /// "jobs\road.tmp" and the backup is "jobs\road.bak".
        /// </summary>
        public static JobUpdateResult UpdateJob(string dbPath, string xmlPath, ProgressReportDelegate progressCallback)
        {
            Stopwatch st = new Stopwatch();
            st.Start();

            // The first report passes 0, which matches no stage constant, so ReportProgress only
            // waits its common one second before calling back.
            ReportProgress(progressCallback, 0, ProgressCheck1);

            //既存のDBファイルの拡張子チェック
            string ext = Path.GetExtension(dbPath).ToLower();
            // The .tmp and .bak names are the ones this method uses for its own work file and
            // backup, so a database with either extension cannot be updated in place.
            if (ext == ".bak" || ext == ".tmp")
            {
                return JobUpdateResult.Failure;
            }

            //新規DBファイルのパス
            string newDBPath = Path.Combine(Path.GetDirectoryName(dbPath), (Path.GetFileNameWithoutExtension(dbPath) + ".tmp"));
            JobUpdateResult result = JobUpdateResult.Failure;

            // The original connection stays open through checking and copying, because the copy
            // helpers read from it while they write to the new database.
            using (DBConnection dbcOrg = new DBConnection(dbPath))
            {
                dbcOrg.Open();
                JobInfo orgJobInfo = new JobInfo(dbcOrg);

                //CCMJOBの場合
                if (orgJobInfo.JobType != JobType.TSForm2006)
                {
                    MesBox.Show(Properties.Resources.MessageNotTsFormControlJOB, MessageBoxIcon.Error);
                    // Returns before any temporary file is created, so nothing needs deleting on
                    // this path.
                    return JobUpdateResult.IllegalJobType;
                }

                ReportProgress(progressCallback, ProgressCheck1, ProgressCreate);

				//Xmlファイルから新規DBを作成
				DBEngine.CreateJobDB(newDBPath, xmlPath, null, null, progressCallback, ProgressCheck1, ProgressCreate, ProgressCheck2);

                try
                {

                    using (DBConnection dbcNew = new DBConnection(newDBPath))
                    {
                        dbcNew.Open();
                        JobInfo newJobInfo = new JobInfo(dbcNew);


                        // Also fills orgAlgnID2newAlgnID as a side effect. CopyData depends on
                        // that map, so it must only run after this call returns Success.
                        result = CheckCompatibility(dbcOrg, orgJobInfo, dbcNew, newJobInfo);

                        ReportProgress(progressCallback, ProgressCheck2, ProgressCopy);
                                          
                        if (result == JobUpdateResult.Success)
                        {
                            result = CopyData(dbcOrg, orgJobInfo, dbcNew, newJobInfo);

                            ReportProgress(progressCallback, ProgressCopy, ProgressFinish);
                        }
                    }
                }
                catch
                {
                    File.Delete(newDBPath);
                    throw;
                }
            }

            // Runs after both connections are disposed by the using blocks, so the files are no
            // longer in use by this method when they are deleted or moved.
            if (result != JobUpdateResult.Success)
            {
                File.Delete(newDBPath);
            }
            else
            {
                string oldBackPath = Path.Combine(Path.GetDirectoryName(dbPath), (Path.GetFileNameWithoutExtension(dbPath) + ".bak"));
                // Removes any backup left by an earlier update so that the move below can create
                // the .bak file.
                File.Delete(oldBackPath);

                // The original is moved aside before the new database takes its path, so a backup
                // of the previous job always exists once the swap completes.
                File.Move(dbPath, oldBackPath);
                File.Move(newDBPath, dbPath);

                ReportProgress(progressCallback, ProgressFinish, ProgressFinish);
            }
            return result;
        }

        /// <summary>
        /// Compares the job type and the route name of road record 1 in both databases, then hands
        /// over to the alignment checks.
        /// </summary>
        private static JobUpdateResult CheckCompatibility(DBConnection dbcOrg, JobInfo infoOrg, DBConnection dbcNew, JobInfo infoNew)
        {
            // Job type check
            if (infoNew.JobType != infoOrg.JobType)
            {
                MesBox.Show(Properties.Resources.MessageDesignDataTypeMissmatch, MessageBoxIcon.Error);
                return JobUpdateResult.VersionMismatch;
            }

            // Road name check
            DbRoad roadOrg = DbRoad.SearchDB(dbcOrg, 1);
            DbRoad roadNew = DbRoad.SearchDB(dbcNew, 1);
            if (roadOrg.RouteName != roadNew.RouteName)
            {
                MesBox.Show(Properties.Resources.MessageDesignDataDifferentRoad, MessageBoxIcon.Error);
                return JobUpdateResult.DifferentRoad;
            }
            return CheckAlignment(dbcOrg, dbcNew);
        }

        /// <summary>
        /// Matches each original alignment to a new alignment by name and records the ID pair.
        /// Every matched pair is then checked with CheckHorizontal and CheckVertical. Because the
        /// method returns as soon as any original alignment has no match, a Success result means
        /// every original alignment ID has an entry in the map. The copy helpers rely on this when
        /// they index the map directly.
        /// </summary>
        private static JobUpdateResult CheckAlignment(DBConnection dbcOrg, DBConnection dbcNew)
        {

            // Recreated on every run, so IDs from a previous job are never reused.
            orgAlgnID2newAlgnID = new Dictionary<int,int>();
            List<DbAlignment> orgAlgnList = DbAlignment.GetAlignmentListFromDB(dbcOrg);
            List<DbAlignment> newAlgnList = DbAlignment.GetAlignmentListFromDB(dbcNew);
            foreach (DbAlignment orgAlgn in orgAlgnList)
            {
                bool found = false;
                for (int i = 0; i < newAlgnList.Count; i++)
                {
                    DbAlignment newAlgn = newAlgnList[i];
                    if (orgAlgn.Name == newAlgn.Name)
                    {
                        orgAlgnID2newAlgnID.Add(orgAlgn.AlignmentID, newAlgn.AlignmentID);
                        found = true;

                        // Horizontal check
                        JobUpdateResult ret = CheckHorizontal(dbcOrg, orgAlgn, dbcNew, newAlgn);
                        if (ret != JobUpdateResult.Success)
                        {
                            return ret;
                        }

                        // Vertical check
                        ret = CheckVertical(dbcOrg, orgAlgn, dbcNew, newAlgn);
                        if (ret != JobUpdateResult.Success)
                        {
                            return ret;
                        }
                    }
                }
                if (!found)
                {
                    MesBox.Show(string.Format(Properties.Resources.MessageDesignDataAlignmentMismatch, GetShortString(orgAlgn.Name)), MessageBoxIcon.Error);
                    return JobUpdateResult.HorizontalMismatch;
                }
            }
            return JobUpdateResult.Success;
        }

        /// <summary>
        /// Requires the new horizontal data to have the same name and to cover the whole original
        /// range. It must start no later and end no earlier than the original, taking a negative
        /// RoundCalc.Compare result as "first is less". For example, take an original that starts
        /// at 100 with length 500, so it ends at 600. A new start of 120 fails the start test,
        /// since Compare(100, 120) &lt; 0. A new start of 80 with length 500 ends at 580 and fails
        /// the end test.
        /// </summary>
        private static JobUpdateResult CheckHorizontal(DBConnection dbcOrg, DbAlignment alignOrg, DBConnection dbcNew, DbAlignment alignNew)
        {
            DbHorizontal horiOrg = DbHorizontal.SearchDB(dbcOrg, alignOrg.AlignmentID);
            DbHorizontal horiNew = DbHorizontal.SearchDB(dbcNew, alignNew.AlignmentID);
            if (horiOrg.Name != horiNew.Name)
            {
                MesBox.Show(string.Format(Properties.Resources.MessageDesignDataHorizontalMismatch, GetShortString(horiOrg.Name)), MessageBoxIcon.Error);
                return JobUpdateResult.HorizontalMismatch;
            }
            if (RoundCalc.Compare(horiOrg.CumulativeDist, horiNew.CumulativeDist) < 0)
            {
                string shortName = GetShortString(horiOrg.Name);
                MesBox.Show(string.Format(Properties.Resources.MessageDesignDataHorizontalStartTooShort, shortName, AppResources.ToString(horiOrg.CumulativeDist)), MessageBoxIcon.Error);
                return JobUpdateResult.HorizontalTooSHort;
            }
            if (RoundCalc.Compare(horiNew.CumulativeDist + horiNew.Length, horiOrg.CumulativeDist + horiOrg.Length) < 0)
            {
                string shortName = GetShortString(horiOrg.Name);
                MesBox.Show(string.Format(Properties.Resources.MessageDesignDataHorizontalEndTooShort, shortName, AppResources.ToString(horiNew.CumulativeDist + horiNew.Length)), MessageBoxIcon.Error);
                return JobUpdateResult.HorizontalTooSHort;
            }
            return JobUpdateResult.Success;
        }

        /// <summary>
        /// Each original vertical name must appear in the new list. A matched entry is removed from
        /// the new list, so duplicate names need as many duplicates in the new data. Original names
        /// A, A against new A fail on the second A. Extra new verticals are allowed.
        /// </summary>
        private static JobUpdateResult CheckVertical(DBConnection dbcOrg, DbAlignment alignOrg, DBConnection dbcNew, DbAlignment alignNew)
        {
            List<DbVertical> vertListOrg = DbVertical.GetVerticalListFromDB(dbcOrg, alignOrg.AlignmentID);
            List<DbVertical> vertListNew = DbVertical.GetVerticalListFromDB(dbcNew, alignNew.AlignmentID);
            foreach (DbVertical vertOrg in vertListOrg)
            {
                bool found = false;
                for (int i = 0; i < vertListNew.Count; i++)
                {
                    DbVertical vertNew = vertListNew[i];
                    if (vertOrg.Name == vertNew.Name)
                    {
                        found = true;
                        vertListNew.RemoveAt(i);
                        break;
                    }
                }
                if (!found)
                {
                    MesBox.Show(string.Format(Properties.Resources.MessageDesignDataVerticalMismatch, GetShortString(vertOrg.Name)), MessageBoxIcon.Error);
                    return JobUpdateResult.HorizontalMismatch;
                }
            }

            return JobUpdateResult.Success;
        }

        /// <summary>
        /// Copies settings and data into the new database. The point-name map is seeded first so
        /// that points already defined by the design data are reused rather than duplicated.
        /// </summary>
        private static JobUpdateResult CopyData(DBConnection dbcOrg, JobInfo infoOrg, DBConnection dbcNew, JobInfo infoNew)
        {
            orgPntNameID2newPntNameID = new Dictionary<int,int>();
            orgTsRawID2newTsRawID = new Dictionary<int,int>();

            // Create NameControl ID Table
            foreach (DbCoordinate orgCoord in DbCoordinate.SearchDbByDataSourceAndType(dbcOrg, DataSource.ManuallyInput, 15))
            {
                int id = orgCoord.PointCtrl.PointID;
                int newID;
                // Several coordinates can share one point, so the lookup keeps the first mapping
                // and avoids adding the same key twice.
                if (!orgPntNameID2newPntNameID.TryGetValue(id, out newID))
                {
                    List<DbCoordinate> newCoords = DbCoordinate.SearchDbByNameAndType(dbcNew, orgCoord.PointCtrl.PointName, orgCoord.PointType);
                    if (newCoords.Count > 0)
                    {
                        orgPntNameID2newPntNameID.Add(id, newCoords[0].PointCtrl.PointID);
                    }
                }
            }

            // JobInfo copy
            CopyJobInfo(dbcOrg, infoOrg, dbcNew, infoNew);

            // Coordinate copy
            CopyCoodinates(dbcOrg, dbcNew);

            // MeasurePnt copy
            CopyMeasurePnts(dbcOrg, dbcNew);

            return JobUpdateResult.Success;
        }

        /// <summary>
        /// Copies the user-chosen job settings and point-name prefixes onto the new job and saves
        /// both to the new database. Everything else in the new job info stays as built from the
        /// XML.
        /// </summary>
        private static void CopyJobInfo(DBConnection dbcOrg, JobInfo infoOrg, DBConnection dbcNew, JobInfo infoNew)
        {
            infoNew.AzimuthNorth = infoOrg.AzimuthNorth;
            infoNew.UseCRCorrection = infoOrg.UseCRCorrection;
            infoNew.CRConst = infoOrg.CRConst;
            infoNew.MapScale = infoOrg.MapScale;
            infoNew.UseProjectionCorrection = infoOrg.UseProjectionCorrection;
            infoNew.PointDspStyle = infoOrg.PointDspStyle;
            infoNew.Note = infoOrg.Note;
            infoNew.UpdateDB(dbcNew);

            PointPrefixInfo prefInfoOrg = new PointPrefixInfo(dbcOrg);
            PointPrefixInfo prefInfoNew = new PointPrefixInfo(dbcNew);
            prefInfoNew.PrefixNO = prefInfoOrg.PrefixNO;
            prefInfoNew.PrefixIP = prefInfoOrg.PrefixIP;
            prefInfoNew.PrefixBC = prefInfoOrg.PrefixBC;
            prefInfoNew.PrefixEC = prefInfoOrg.PrefixEC;
            prefInfoNew.PrefixKA = prefInfoOrg.PrefixKA;
            prefInfoNew.PrefixKE = prefInfoOrg.PrefixKE;
            prefInfoNew.PrefixSP = prefInfoOrg.PrefixSP;
            prefInfoNew.UpdateDB(dbcNew);
        }

        /// <summary>
        /// Looks up the original point record by ID in the original database, then resolves it with
        /// the overload below.
        /// </summary>
        private static DbPointNameControl GetNewPointCtrl(DBConnection dbcOrg, int orgPointCtrlID, DBConnection dbcNew)
        {
            return GetNewPointCtrl(DbPointNameControl.SearchDB(dbcOrg, orgPointCtrlID), dbcNew);
        }
        /// <summary>
        /// Returns the new-database point for an original point. It reuses the mapped point if one
        /// exists. Otherwise it adds a copy with the same name and FCode and records the new ID, so
        /// later references to the same original point share that copy.
        /// </summary>
        private static DbPointNameControl GetNewPointCtrl(DbPointNameControl orgPointCtrl, DBConnection dbcNew)
        {
            DbPointNameControl newPointCtrl;
            int newPointCtrlID;
            if (orgPntNameID2newPntNameID.TryGetValue(orgPointCtrl.PointID, out newPointCtrlID))
            {
                newPointCtrl = DbPointNameControl.SearchDB(dbcNew, newPointCtrlID);
            }
            else
            {
                newPointCtrl = new DbPointNameControl();
                newPointCtrl.PointName = orgPointCtrl.PointName;
                newPointCtrl.FCode = orgPointCtrl.FCode;
                newPointCtrl.AddToDB(dbcNew);
                orgPntNameID2newPntNameID.Add(orgPointCtrl.PointID, newPointCtrl.PointID);
            }
            return newPointCtrl;
        }

        /// <summary>
        /// Copies input-point coordinates whose PointType has bit 16 clear. Type 15 (15 &amp; 16 =
        /// 0) is copied and type 17 is skipped. Each copy is attached to the point resolved through
        /// GetNewPointCtrl.
        /// </summary>
        private static void CopyCoodinates(DBConnection dbcOrg, DBConnection dbcNew)
        {
            foreach (DbCoordinate orgCoord in DbCoordinate.SearchDbInputPoint(dbcOrg))
            {
                if ((orgCoord.PointType & 16) == 0)
                {
                    DbCoordinate newCoord = new DbCoordinate(GetNewPointCtrl(orgCoord.PointCtrl, dbcNew));
                    newCoord.PointType = orgCoord.PointType;
                    newCoord.CoordValue = orgCoord.CoordValue;
                    newCoord.DataSource = orgCoord.DataSource;
                    newCoord.Note = orgCoord.Note;
                    newCoord.AddToDB(dbcNew);
                }
            }
        }

        /// <summary>
        /// Stations and raw data go first because every later helper translates TSRawID through
        /// orgTsRawID2newTsRawID, which CopyStationAndRaw fills. A missing key would throw
        /// KeyNotFoundException.
        /// </summary>
        private static void CopyMeasurePnts(DBConnection dbcOrg, DBConnection dbcNew)
        {
            CopyStationAndRaw(dbcOrg, dbcNew);

            // Form-control points that cannot be matched to the new cross sections are still
            // copied, into an extra set. The count only drives a warning and does not change the
            // result.
            int errorCount = CopyFormCtrlMeasurePnts(dbcOrg, dbcNew);
            if (errorCount > 0)
            {
                MesBox.Show(string.Format(Properties.Resources.MessageDesignDataXSectionMisMatch, errorCount),
                    MessageBoxIcon.Warning);
            }
            CopyBasicMeasurePnts(dbcOrg, dbcNew);

            CopyXMeasurePnts(dbcOrg, dbcNew);

            CopyStakeOutPnts(dbcOrg, dbcNew);
        }

        /// <summary>
        /// Copies each form-control measurement set and its points. Each set's alignment ID is
        /// remapped before the set is added to the new database. Each point then keeps or loses its
        /// cross-section and target links depending on whether those can be found in the new design
        /// data. The return value counts the points that lost a link they had before.
        /// </summary>
        private static int CopyFormCtrlMeasurePnts(DBConnection dbcOrg, DBConnection dbcNew)
        {
            int errorCount = 0;
            DbFormControlMeasurePnts newFCMsrPnts = null;
            List<DbFormControlMeasurePnts> newFCMsrPntsList = null;
            Dictionary<int, int> algnID2FirstXSectionID = new Dictionary<int, int>();
            Dictionary<int, int> xSectionID2newXSectionID = new Dictionary<int, int>();
            foreach (DbFormControlMeasurePnts orgFCMsrPnts in DbFormControlMeasurePnts.GetMeasurePntsListFromDB(dbcOrg))
            {
                // Saved before AddToDB because the set's points are read from the original
                // database by this ID. After AddToDB the object's own ID is used as the set ID in
                // the new database.
                int orgFCMsrPntsID = orgFCMsrPnts.FCMsrPntsID;
                int orgAlgnID = orgFCMsrPnts.AlignmentID;
                int newAlgnID = orgAlgnID2newAlgnID[orgAlgnID];
                orgFCMsrPnts.AlignmentID = newAlgnID;
                orgFCMsrPnts.AddToDB(dbcNew);

                int firstXSectionID;
                // The first cross-section group of each new alignment is looked up once and
                // cached. A value of 0 means the alignment has no cross sections, and every point
                // under it is then treated as coordinate-only.
                if (!algnID2FirstXSectionID.TryGetValue(newAlgnID, out firstXSectionID))
                {
                    List<DbXSections> newXSections = DbXSections.GetXSectionsListFromDB(dbcNew, newAlgnID);
                    firstXSectionID = newXSections.Count == 0 ? 0 : newXSections[0].XSectionsID;
                    algnID2FirstXSectionID.Add(newAlgnID, firstXSectionID);
                }

                foreach (DbFormControlMeasurePnt orgFCMsrPnt in DbFormControlMeasurePnt.GetMeasurePntListFromDB(dbcOrg, orgFCMsrPntsID))
                {
                    bool success = false;

                    int? orgXSectionID = orgFCMsrPnt.XSectionID;
                    int? orgTgtPntID = orgFCMsrPnt.TargetPointID;
                    int? orgTSRawID = orgFCMsrPnt.TSRawID;
                    // Points with no cross-section link, or under an alignment without cross
                    // sections, have nothing to match. They keep null links and count as success,
                    // not as errors.
                    if ((firstXSectionID <= 0) || (orgXSectionID == null) || (orgTgtPntID == null))
                    {
                        // 座標値のみと断面なしの場合
                        orgFCMsrPnt.XSectionID = orgFCMsrPnt.TargetPointID = null;
                        success = true;
                    }
                    else
                    {
                        int newXSectionID;
                        // Original cross sections are matched to the new one at the same
                        // cumulative distance within the first group. Results, including 0 for
                        // "none found", are cached per original section ID so each section is
                        // searched once.
                        if (!xSectionID2newXSectionID.TryGetValue((int)orgXSectionID, out newXSectionID))
                        {
                            DbXSection orgXSection = DbXSection.SearchDB(dbcOrg, (int)orgXSectionID);
                            DbXSection newXSection = DbXSection.SearchDbByCumulativeDist(dbcNew, firstXSectionID, orgXSection.CumulativeDist);
                            newXSectionID = (newXSection == null) ? 0 : newXSection.XSectionID;
                            xSectionID2newXSectionID.Add((int)orgXSectionID, newXSectionID);
                        }

                        if (newXSectionID == 0)
                        {
                            orgFCMsrPnt.XSectionID = orgFCMsrPnt.TargetPointID = null;
                        }
                        else
                        {
                            //目標点
                            DbComposedPnt orgTgtPnt = DbComposedPnt.SearchDB(dbcOrg, (int)orgTgtPntID);
                            // The target is matched by CPCode across the build forms of the new
                            // section, and the first build form containing that code wins. For
                            // example, a target with code X on the section at distance 250 fails
                            // if no build form at 250 in the new data has code X.
                            List<DbBuildForm> newBldFormList = DbBuildForm.GetBuildFormListFromDB(dbcNew, newXSectionID);
                            DbComposedPnt newTgtPnt = null;
                            foreach (DbBuildForm newBldForm in newBldFormList)
                            {
                                newTgtPnt = DbComposedPnt.SearchDbByCPCode(dbcNew, newBldForm.BuildFormID, orgTgtPnt.CPCode);
                                if (newTgtPnt != null)
                                {
                                    break;
                                }
                            }
                            if (newTgtPnt == null)
                            {
                                orgFCMsrPnt.XSectionID = orgFCMsrPnt.TargetPointID = null;
                            }
                            else
                            {
                                orgFCMsrPnt.XSectionID = newXSectionID;
                                orgFCMsrPnt.TargetPointID = newTgtPnt.ComposedPntID;
                                success = true;
                            }
                        }
                    }
                    if (success)
                    {
                        orgFCMsrPnt.FCMsrPntsID = orgFCMsrPnts.FCMsrPntsID;
                    }
                    else
                    {
                        // Failed points lose both links before they reach this branch, so they are
                        // saved as coordinate-only points in the extra set.
                        errorCount++;
                        // Unmatched points are moved to a set with the "ExtraFormControl"
                        // classification. The set is looked up or created again whenever the
                        // alignment changes, so unmatched points go into a set of their own
                        // alignment.
                        if (newFCMsrPnts == null || newFCMsrPnts.AlignmentID != newAlgnID)
                        {
                            newFCMsrPntsList = DbFormControlMeasurePnts.SearchDbByCompoundCondition(
                                dbcNew, newAlgnID, "ExtraFormControl", orgFCMsrPnts.WorkName, orgFCMsrPnts.Observer, orgFCMsrPnts.Note);
                            // The search result is treated as possibly null, so an empty list
                            // stands in and leads to creating the set.
                            if (newFCMsrPntsList == null)
                            {
                                newFCMsrPntsList = new List<DbFormControlMeasurePnts>();   //リストをnullジゃないように
                            }
                            if (newFCMsrPntsList.Count == 0)
                            {
                                newFCMsrPnts = new DbFormControlMeasurePnts();
                                newFCMsrPnts.AlignmentID = newAlgnID;
                                newFCMsrPnts.Classification = "ExtraFormControl";
                                newFCMsrPnts.Observer = orgFCMsrPnts.Observer;
                                newFCMsrPnts.WorkName = orgFCMsrPnts.WorkName;
                                newFCMsrPnts.AddToDB(dbcNew);
                            }
                            else
                            {
                                newFCMsrPnts = newFCMsrPntsList[0];
                            }
                        }
                        orgFCMsrPnt.FCMsrPntsID = newFCMsrPnts.FCMsrPntsID;
                    }
                    if (orgTSRawID != null)
                    {
                        orgFCMsrPnt.TSRawID = orgTsRawID2newTsRawID[(int)orgTSRawID];
                    }


                    orgFCMsrPnt.AddToDB(dbcNew);
                }
            }
            return errorCount;
        }

        /// <summary>
        /// Copies basic measurement points unchanged except for their raw-data link, which is
        /// translated to the new TS raw ID.
        /// </summary>
        private static void CopyBasicMeasurePnts(DBConnection dbcOrg, DBConnection dbcNew)
        {
            foreach (DbBasicMeasurePnt orgBasicMsrPnt in DbBasicMeasurePnt.GetMeasurePntListFromDB(dbcOrg))
            {
                if (orgBasicMsrPnt.TSRawID != null)
                {
                    orgBasicMsrPnt.TSRawID = orgTsRawID2newTsRawID[(int)orgBasicMsrPnt.TSRawID];
                }
                orgBasicMsrPnt.AddToDB(dbcNew);
            }
        }

        /// <summary>
        /// Copies cross-section measurement sets, their points and each point's tape offsets.
        /// Parent links are translated through orgID2newID, which is cleared for each set. A parent
        /// must therefore belong to the same set and appear earlier in its point list than its
        /// children, or the lookup throws.
        /// </summary>
        private static void CopyXMeasurePnts(DBConnection dbcOrg, DBConnection dbcNew)
        {
            Dictionary<int, int> orgID2newID = new Dictionary<int, int>();
            foreach (DbXMeasurePnts orgXMsrPnts in DbXMeasurePnts.GetXMeasurePntsListFromDB(dbcOrg))
            {
                int orgXMPsId = orgXMsrPnts.XMeasurePntsID;
                int orgAlgnID = orgXMsrPnts.AlignmentID;
                orgXMsrPnts.AlignmentID = orgAlgnID2newAlgnID[orgAlgnID];
                orgXMsrPnts.AddToDB(dbcNew);

                orgID2newID.Clear();
                foreach (DbXMeasurePnt orgXMsrPnt in DbXMeasurePnt.GetXMeasurePntListFromDB(dbcOrg, orgXMPsId))
                {
                    // The original ID is captured before AddToDB, because it keys both the parent
                    // map and the tape-offset query on the original database.
                    int orgParentId = orgXMsrPnt.XMeasurePntID;
                    int? orgGrandParentId = orgXMsrPnt.ParentID;
                    int? orgTSRawID = orgXMsrPnt.TSRawID;
                    orgXMsrPnt.XMeasurePntsID = orgXMsrPnts.XMeasurePntsID;
                    if (orgGrandParentId != null)
                    {
                        orgXMsrPnt.ParentID = orgID2newID[(int)orgGrandParentId];
                    }
                    if (orgXMsrPnt.TSRawID != null)
                    {
                        orgXMsrPnt.TSRawID = orgTsRawID2newTsRawID[(int)orgTSRawID];
                    }
                    orgXMsrPnt.AddToDB(dbcNew);
                    // Records original-to-new ID once the point is in the new database, so
                    // children later in the list can resolve their ParentID.
                    orgID2newID.Add(orgParentId, orgXMsrPnt.XMeasurePntID);

                    //DbXMeasurePntが属するDbXMeasureTapeOffsetをコピー
                    foreach (DbXMeasureTapeOffset orgXMsrTapeOff in DbXMeasureTapeOffset.GetXMeasureTapeOffsetListFromDB(dbcOrg, orgParentId))
                    {
                        orgXMsrTapeOff.XMeasurePntID = orgXMsrPnt.XMeasurePntID;
                        orgXMsrTapeOff.AddToDB(dbcNew);
                    }
                }
            }
        }

        /// <summary>
        /// Copies stake-out records, translating only their raw-data link.
        /// </summary>
        private static void CopyStakeOutPnts(DBConnection dbcOrg, DBConnection dbcNew)
        {
            foreach (DbStakeOut orgStkOut in DbStakeOut.GetStakeOutListFromDB(dbcOrg))
            {
                if (orgStkOut.TSRawID != null)
                {
                    orgStkOut.TSRawID = orgTsRawID2newTsRawID[(int)orgStkOut.TSRawID];
                }
                orgStkOut.AddToDB(dbcNew);
            }
        }

        /// <summary>
        /// Copies each station and then its backsight and total-station raw data. Every point
        /// reference is resolved through GetNewPointCtrl. Each TS raw ID pair is recorded for the
        /// helpers that run afterwards. Children are read from the original database by the station
        /// ID saved before the station is added, and are written with the station's ID as it stands
        /// after AddToDB.
        /// </summary>
        private static void CopyStationAndRaw(DBConnection dbcOrg, DBConnection dbcNew)
        {
            foreach (DbStation orgStation in DbStation.GetStationListFromDB(dbcOrg))
            {
                int orgStationId = orgStation.StationID;
                int? orgStnPointid = orgStation.StnPointID;
                // A null StnPointID compares false here, so stations without a point, or with a
                // non-positive ID, are copied with the value unchanged.
                if (orgStnPointid > 0)
                {
                    orgStation.StnPointID = GetNewPointCtrl(dbcOrg, (int)orgStnPointid, dbcNew).PointID;
                }
                orgStation.AddToDB(dbcNew);
                foreach (DbBSRawData orgBSRaw in DbBSRawData.SearchDbByStationID(dbcOrg, orgStationId))
                {
                    orgBSRaw.StationID = orgStation.StationID;
                    orgBSRaw.PointID = GetNewPointCtrl(dbcOrg, orgBSRaw.PointID, dbcNew).PointID;
                    orgBSRaw.AddToDB(dbcNew);
                }
                foreach (DbTSRawData orgTSRaw in DbTSRawData.SearchDbByStationID(dbcOrg, orgStationId))
                {
                    int orgTSRawId = orgTSRaw.TSRawID;
                    int? orgCoordId = orgTSRaw.CoordID;
                    if (orgCoordId != null)
                    {
                        // The coordinate attached to a raw observation is copied with its point
                        // remapped, and the observation is pointed at the copied coordinate.
                        DbCoordinate orgCoord = DbCoordinate.SearchDB(dbcOrg, (int)orgCoordId);
                        orgCoord.PointCtrl = GetNewPointCtrl(orgCoord.PointCtrl, dbcNew);
                        orgCoord.AddToDB(dbcNew);
                        orgTSRaw.CoordID = orgCoord.CoordID;
                    }

                    orgTSRaw.StationID = orgStation.StationID;
                    orgTSRaw.PointID = GetNewPointCtrl(dbcOrg, orgTSRaw.PointID, dbcNew).PointID;
                    orgTSRaw.AddToDB(dbcNew);
                    orgTsRawID2newTsRawID.Add(orgTSRawId, orgTSRaw.TSRawID);
                }
            }
        }

        /// <summary>
        /// Shortens names for messages. Anything over 32 characters becomes its first 30 plus
        /// "...", so a 40-character name becomes 33 characters, while a 32-character name is kept
        /// whole.
        /// </summary>
        private static string GetShortString(string longString)
        {
            if (longString.Length > 32)
            {
                return (longString.Substring(0, 30) + "...");
            }
            return longString;
        }

        /// <summary>
        /// Does nothing when no callback is given. Otherwise it blocks the calling thread for a
        /// stage-dependent time, plus one second for every stage, then reports the stage reached
        /// and the next one. At ProgressCopy it waits 12 seconds before the extra second.
        /// </summary>
        private static void ReportProgress(ProgressReportDelegate progressCallback, int percentProgress, int percentNext)
        {
            if (progressCallback != null)
            {
                switch (percentProgress)
                {
                    case ProgressCheck1:
                        System.Threading.Thread.Sleep(400);
                        break;
                    case ProgressCheck2:
                        System.Threading.Thread.Sleep(400);
                        break;
                    case ProgressCopy:
                        System.Threading.Thread.Sleep(12000);
                        break;
                    case ProgressFinish:
                        System.Threading.Thread.Sleep(1000);
                        break;
                }
				System.Threading.Thread.Sleep(1000);

                progressCallback.Invoke(percentProgress, percentNext);
            }
        }

    }
}
