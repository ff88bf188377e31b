/*
 * Exercises the job database end to end. Each test builds a fresh .moj job in a temporary folder
 * of its own, opens it through DBConnection, writes rows with the Db* classes' AddToDB and reads
 * them back with their search methods. Several tests close and reopen the connection, or read by
 * path, so the values come from the file and not from objects still in memory. The helpers add
 * rows in the order their links need: a station takes the point ID, coordinate ID and N/E/Z of a
 * control point already added, and an observation takes that station's ID and a target point ID.
 * Other tests cover deletion rules, nested transactions, job settings and design XML import and
 * export.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using Xunit;

namespace ObveDex.Mobile.Tests.DBManager
{
    /// <summary>
    /// The job database as the job manager and the measuring screens use it: a job is
    /// made with DBEngine.CreateJobDB and opened with DBConnection.Open, and rows go in and out
    /// through the Db* classes.
    /// </summary>
    public class JobDatabaseTests : IDisposable
    {
        /// <summary>
        /// A folder unique to each test-class instance (xUnit makes one per test), so fixed names
        /// such as Job1.moj or design.xml never meet another test's files; the "N" format gives 32
        /// hex digits with no hyphens.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "obvedex-db-" + Guid.NewGuid().ToString("N"));

        public JobDatabaseTests()
        {
            // Made before any test runs, since every helper writes its job or XML file straight
            // into it.
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // The recursive delete removes every job and XML file a test left in the folder.
            Directory.Delete(folder, true);
        }

        private string NewJob(string name)
        {
            // The .moj name is built from the test's own label; CreateJobDB only makes the file,
            // and the test opens it with its own DBConnection.
            string path = Path.Combine(folder, name + ".moj");
            DBEngine.CreateJobDB(path);
            return path;
        }

        /// <summary>
        /// The callers then read PointCtrl.PointID, CoordID and ControlPointID from the returned
        /// object, so they rely on AddToDB leaving the new row IDs on it.
        /// </summary>
        private static DbControlPoint AddControlPoint(DBConnection db, string name, double n, double e, double z)
        {
            DbControlPoint point = new DbControlPoint();
            point.PointCtrl.PointName = name;
            point.CoordValue = new Coordinate(n, e, z);
            point.DataSource = DataSource.Design;
            point.AddToDB(db);
            return point;
        }

        /// <summary>
        /// Angles go in as plain doubles in radians, as the Math.PI / 2 from one caller shows. The
        /// measurement time is fixed, so each observation row is the same on every run.
        /// </summary>
        private static DbTSRawData AddObservation(DBConnection db, int stationID, int pointID, double sd, double ha, double va, double ht)
        {
            DbTSRawData raw = new DbTSRawData();
            raw.StationID = stationID;
            raw.PointID = pointID;
            raw.SD = sd;
            raw.HA = ha;
            raw.VA = va;
            raw.Ht = ht;
            raw.MsrDate = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc);
            raw.AddToDB(db);
            return raw;
        }

        /// <summary>
        /// The station copies the point's name ID, coordinate ID and N/E/Z values rather than
        /// looking them up, so the control point must be added first; Hi is stored as given.
        /// </summary>
        private static DbStation AddStation(DBConnection db, DbControlPoint at, double hi)
        {
            DbStation station = new DbStation();
            station.StnPointID = at.PointCtrl.PointID;
            station.CoordID = at.CoordID;
            station.Ni = at.CoordValue.N;
            station.Ei = at.CoordValue.E;
            station.Zi = at.CoordValue.Z;
            station.Hi = hi;
            station.AddToDB(db);
            return station;
        }

        [Fact]
        public void NewJob_CoordinatesAndRawDataReadBackAfterReopen()
        {
            string path = NewJob("Job1");
            int stationID;
            // This first connection only writes; the using block closes it before the second one
            // reads, so the asserts below see what was saved in the file.
            using (DBConnection db = new DBConnection(path))
            {
                db.Open();
                JobInfo info = new JobInfo(db);
                // A job made by CreateJobDB(path) alone reports JobType.Muramasa and DBVersion
                // 410, and the connection's DataSource is the path it was given.
                Assert.Equal(JobType.Muramasa, info.JobType);
                Assert.Equal(410, info.DBVersion);
                Assert.Equal(path, db.DataSource);

                DbControlPoint a = AddControlPoint(db, "A1", -1234.567, 8901.234, 12.345);
                DbControlPoint b = AddControlPoint(db, "B2", -1200.0, 8950.0, 13.0);
                DbStation station = AddStation(db, a, 1.55);
                // Kept outside the block because the observation is found again by station ID
                // after the reopen.
                stationID = station.StationID;
                AddObservation(db, stationID, b.PointCtrl.PointID, 61.3, 0.9, 1.55, 1.6);
            }

            using (DBConnection db = new DBConnection(path))
            {
                db.Open();
                // Searching with "a1" finds the point saved as "A1", so the name search ignores
                // case.
                List<DbControlPoint> found = DbControlPoint.SearchDbByName(db, "a1");
                Assert.Single(found);
                // Distances are compared through .Data to 9 decimals; the angles below are cast to
                // double and compared to 12.
                Assert.Equal(-1234.567, found[0].CoordValue.N.Data, 9);
                Assert.Equal(8901.234, found[0].CoordValue.E.Data, 9);
                Assert.Equal(12.345, found[0].CoordValue.Z.Data, 9);

                List<DbTSRawData> raws = DbTSRawData.SearchDbByStationID(db, stationID);
                Assert.Single(raws);
                Assert.Equal(61.3, raws[0].SD.Data, 9);
                Assert.Equal(0.9, (double)raws[0].HA, 12);
                Assert.Equal(1.55, (double)raws[0].VA, 12);
                Assert.Equal(1.6, raws[0].Ht.Data, 9);
                // The observation stores only the target's point ID; the name B2 comes back
                // through the point-name table.
                Assert.Equal("B2", DbPointNameControl.SearchDB(db, raws[0].PointID).PointName);
                Assert.Equal(1.55, DbStation.SearchDB(db, stationID).Hi.Data, 9);
            }
        }

        [Fact]
        public void DeletingMeasuredControlPoint_KeepsItsNameForTheRawData()
        {
            string path = NewJob("Job2");
            using (DBConnection db = new DBConnection(path))
            {
                db.Open();
                DbControlPoint a = AddControlPoint(db, "A1", 0, 0, 0);
                DbControlPoint b = AddControlPoint(db, "B2", 10, 0, 0);
                DbStation station = AddStation(db, a, 1.5);
                DbTSRawData raw = AddObservation(db, station.StationID, b.PointCtrl.PointID, 10.0, 0.0, Math.PI / 2, 1.5);

                // The point name is still used by the observation: the database refuses to delete
                // it (25025), the code lets that pass, and the name stays with the observation.
                DbControlPoint.DeleteFromDB(db, b.ControlPointID);
                // The control point and its coordinate row are gone, while the name row and the
                // observation's link to it remain.
                Assert.Empty(DbControlPoint.SearchDbByName(db, "B2"));
                Assert.Null(DbCoordinate.SearchDB(db, b.CoordID));
                Assert.Equal("B2", DbPointNameControl.SearchDB(db, b.PointCtrl.PointID).PointName);
                Assert.Equal(b.PointCtrl.PointID, DbTSRawData.SearchDB(db, raw.TSRawID).PointID);

                // With the observation gone nothing holds the name, so deleting the observation
                // takes the name with it.
                DbTSRawData.DeleteFromDB(db, raw.TSRawID);
                // SearchDB returns null for a point ID with no name row.
                Assert.Null(DbPointNameControl.SearchDB(db, b.PointCtrl.PointID));
            }
        }

        [Fact]
        public void DeletingByPointIDOrCodeOfAType_KeepsThatPointOfAnotherType()
        {
            string path = NewJob("Job6");
            using (DBConnection db = new DBConnection(path))
            {
                db.Open();
                // A plain coordinate typed as a measured point; its code is left unset, so the
                // code "C9" below matches nothing and only the point ID could select it.
                DbCoordinate measured = new DbCoordinate();
                measured.PointCtrl.PointName = "M1";
                measured.CoordValue = new Coordinate(1, 2, 3);
                measured.PointType = PointTypeT.MeasurePoint;
                measured.DataSource = DataSource.Design;
                measured.AddToDB(db);

                // The type applies to both the point ID and the code: a measured point is no stake-out point.
                DbCoordinate.DeleteFromDbByPointIDOrCodeAndType(db, measured.PointCtrl.PointID, "C9", PointTypeT.StakeoutPoint);
                // The point ID matches, but the row is a MeasurePoint and the delete asks for
                // StakeoutPoint, so the row is still found.
                Assert.NotNull(DbCoordinate.SearchDB(db, measured.CoordID));
            }
        }

        [Fact]
        public void CrossSectionReferencePoint_DeletedByNameOnItsSection()
        {
            string path = NewJob("Job7");
            using (DBConnection db = new DBConnection(path))
            {
                db.Open();
                DbXSectionRefPnt refPnt = new DbXSectionRefPnt();
                refPnt.PointCtrl.PointName = "R1";
                refPnt.CoordValue = new Coordinate(1, 2, 3);
                refPnt.DataSource = DataSource.Design;
                // The reference point belongs to cross-section 1; both the delete and the search
                // below name that section ID together with the point name.
                refPnt.XSectionID = 1;
                refPnt.MsrDate = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc);
                refPnt.AddToDB(db);

                DbXSectionRefPnt.DeleteFromDbByName(db, 1, "R1");
                Assert.Empty(DbXSectionRefPnt.SearchDbByName(db, 1, "R1"));
            }
        }

        [Fact]
        public void OpeningADamagedJob_ReportsTheDatabaseError()
        {
            // A failed open runs the clean-up tool beside the program and tries again; what
            // reaches the job manager in the end is the database's own error.
            string path = Path.Combine(folder, "Broken.moj");
            // Plain text with the .moj extension, so the database engine cannot open it as a job.
            File.WriteAllText(path, "This file is not a job database; it only carries the job's file name.");
            using (DBConnection db = new DBConnection(path))
            {
                // The exception that comes out of Open is the SQL Server Compact engine's
                // SqlCeException, not one of the program's own types.
                Assert.Throws<System.Data.SqlServerCe.SqlCeException>(() => db.Open());
            }
        }

        [Fact]
        public void RolledBackTransaction_LeavesNothing()
        {
            string path = NewJob("Job3");
            using (DBConnection db = new DBConnection(path))
            {
                db.Open();
                // AddToDB runs inside this outer transaction, so the rollback has to undo the
                // control point, its coordinate and its name row together.
                db.BeginTransaction();
                AddControlPoint(db, "X1", 1, 2, 3);
                db.RollBackTransaction();
                Assert.Empty(DbControlPoint.SearchDbByName(db, "X1"));
                // The null search is expected to find no name row at all, so the rollback also
                // took the point name with it.
                Assert.Empty(DbPointNameControl.SearchDB(db, null));
            }
        }

        [Fact]
        public void NestedTransactions_OnlyTheOutermostDecides()
        {
            string path = NewJob("Job4");
            using (DBConnection db = new DBConnection(path))
            {
                db.Open();
                // AddToDB commits its own (inner) transaction; the outer rollback still undoes it.
                db.BeginTransaction();
                AddControlPoint(db, "X1", 1, 2, 3);
                db.RollBackTransaction();

                // An inner rollback does not end the outer transaction: its row goes at the outer
                // commit too, as the code leaves the decision to the outermost level.
                db.BeginTransaction();
                AddControlPoint(db, "Y1", 1, 2, 3);
                db.BeginTransaction();
                AddControlPoint(db, "Y2", 4, 5, 6);
                db.RollBackTransaction();
                db.CommitTransaction();
                Assert.Empty(DbControlPoint.SearchDbByName(db, "X1"));
                Assert.Single(DbControlPoint.SearchDbByName(db, "Y1"));
                Assert.Single(DbControlPoint.SearchDbByName(db, "Y2"));

                // Closing with a transaction open rolls it back.
                db.BeginTransaction();
                AddControlPoint(db, "Z1", 1, 2, 3);
            }
            using (DBConnection db = new DBConnection(path))
            {
                db.Open();
                Assert.Empty(DbControlPoint.SearchDbByName(db, "Z1"));
                // Only Y1 and Y2 are left: X1 went with the first rollback and Z1 with the close.
                Assert.Equal(2, DbControlPoint.GetControlPointListFromDB(db).Count);
            }
        }

        [Fact]
        public void JobSettingsAndPrefixes_WrittenThroughOneConnection_ReadFromTheFile()
        {
            string path = NewJob("Job5");
            using (DBConnection db = new DBConnection(path))
            {
                db.Open();
                // A new job has no prefixes yet: the job manager fills them from its settings.
                PointPrefixInfo prefix = new PointPrefixInfo(db);
                Assert.Null(prefix.PrefixNO);
                Assert.Null(prefix.PrefixSP);
                prefix.PrefixNO = "No.";
                prefix.PrefixSP = "SP.";
                prefix.UpdateDB(db);

                JobInfo info = new JobInfo(db);
                // Every value here differs from what a new job holds, or the read-back below could
                // pass without the update having been written.
                info.AzimuthNorth = false;
                info.UseCRCorrection = false;
                info.CRConst = 0.14;
                info.MapScale = 0.99995;
                info.UseProjectionCorrection = true;
                info.PointDspStyle = PointDspStyle.CumulativeDist;
                // An apostrophe and double quotes in the note test that the text is stored and
                // read back unchanged.
                info.Note = "it's \"quoted\"";
                info.UpdateDB(db);
            }

            // The job list reads a closed job by its path.
            JobInfo read = new JobInfo(path);
            Assert.False(read.AzimuthNorth);
            Assert.False(read.UseCRCorrection);
            Assert.Equal(0.14, read.CRConst);
            Assert.Equal(0.99995, read.MapScale);
            Assert.True(read.UseProjectionCorrection);
            Assert.Equal(PointDspStyle.CumulativeDist, read.PointDspStyle);
            Assert.Equal("it's \"quoted\"", read.Note);
            Assert.Equal(JobType.Muramasa, read.JobType);
            // Never set above, so Road is what a new job made by CreateJobDB(path) carries.
            Assert.Equal(StructureType.Road, read.StructureType);
            // The creation time is in UTC, so it is checked against UtcNow, with five minutes of
            // slack before and one after.
            Assert.InRange(read.JobCreationTime, DateTime.UtcNow.AddMinutes(-5), DateTime.UtcNow.AddMinutes(1));

            PointPrefixInfo readPrefix = new PointPrefixInfo(path);
            Assert.Equal("No.", readPrefix.PrefixNO);
            Assert.Equal("SP.", readPrefix.PrefixSP);
            // PrefixIP was never set, so it is still null once the job is read by its path.
            Assert.Null(readPrefix.PrefixIP);
        }

        /// <summary>A version 2.0 design file: one coordinate system, a control point and a bench
        /// mark, and a road with one straight 100 m alignment element.</summary>
        internal const string DesignXml20 =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" +
            "<tsf:TSFormControlData xmlns:tsf=\"http://www.gis.nilim.go.jp/jouho/TSFormControl\" xmlns:rgm=\"http://www.gis.nilim.go.jp/RoadGM\">\n" +
            " <rgm:CRSs><rgm:CRS CRSName=\"JGD2000-9\">" +
            "<rgm:GeodeticDatum>JGD2000</rgm:GeodeticDatum><rgm:VerticalDatum StdName=\"TP\" DifferToTP=\"0\"/>" +
            "<rgm:HorizontalCoordinateSystem>9(X,Y)</rgm:HorizontalCoordinateSystem><rgm:VerticalCoordinateSystem>H</rgm:VerticalCoordinateSystem>" +
            "</rgm:CRS></rgm:CRSs>\n" +
            " <tsf:ControlPoints refCRS=\"JGD2000-9\">" +
            "<tsf:ControlPoint name=\"T1\" x=\"-1000.125\" y=\"2000.5\" E=\"10.25\" class=\"3\"/>" +
            "<tsf:BenchMark name=\"BM1\" x=\"-1010\" y=\"2010\" E=\"11.75\"/>" +
            "</tsf:ControlPoints>\n" +
            " <rgm:RoadGm RouteName=\"R1\" Classification=\"3-2\" DesignSpeed=\"40\" TrafficVolume=\"0\"><rgm:Alignments>" +
            "<rgm:Alignment Name=\"Main\" RefCRS=\"JGD2000-9\">" +
            "<rgm:Horizontal Name=\"H1\" StartStationNO=\"0\" StartAddDist=\"0\" CumulativeDist=\"0\" EndStationNO=\"5\" EndAddDist=\"0\" Length=\"100\" Method=\"要素法\">" +
            "<rgm:StationEquation><rgm:Interval Main=\"20\"/></rgm:StationEquation>" +
            "<rgm:ElementPnts><rgm:ElementPnt Name=\"BP\" x=\"0\" y=\"0\"/><rgm:ElementPnt Name=\"EP\" x=\"0\" y=\"100\"/></rgm:ElementPnts>" +
            "<rgm:GmElement Name=\"E1\" StartElementPnt=\"BP\" EndElementPnt=\"EP\"><rgm:Line/></rgm:GmElement>" +
            "</rgm:Horizontal></rgm:Alignment></rgm:Alignments></rgm:RoadGm>\n" +
            "</tsf:TSFormControlData>\n";

        private bool ImportXml(string jobPath, string xml, List<MessageType> messages)
        {
            // The design file is written beside the job as design.xml; the import test later
            // expects that exact path in the job's XmlPath.
            string xmlPath = Path.Combine(folder, "design.xml");
            File.WriteAllText(xmlPath, xml);
            XmlImportParam param = new XmlImportParam();
            param.ImportMeasurePnt = true;
            param.IsVer4 = true;
            // Here CreateJobDB builds the job from the XML. Each message the import raises is only
            // recorded by type, and the delegate answers false to all of them. The method's bool
            // result is passed straight back.
            return DBEngine.CreateJobDB(jobPath, xmlPath, param,
                delegate(MessageType type, object value) { messages.Add(type); return false; }, null);
        }

        [Fact]
        public void DesignXml20_ImportedIntoNewJob()
        {
            string path = Path.Combine(folder, "Design.moj");
            List<MessageType> messages = new List<MessageType>();
            // A clean import returns true and raises no message at all.
            Assert.True(ImportXml(path, DesignXml20, messages));
            Assert.Empty(messages);

            using (DBConnection db = new DBConnection(path))
            {
                db.Open();
                JobInfo info = new JobInfo(db);
                // A job made from a version 2.0 design file reports JobType.TSForm2006 and
                // SchemaVersion 200 instead of the plain job's type.
                Assert.Equal(JobType.TSForm2006, info.JobType);
                Assert.Equal(200, info.SchemaVersion);
                Assert.Equal(Path.Combine(folder, "design.xml"), info.XmlPath);

                DbControlPoint t1 = DbControlPoint.SearchDbByName(db, "T1")[0];
                // The XML's x is stored as N, y as E and the E attribute as Z: T1's x="-1000.125",
                // y="2000.5", E="10.25" come back as N, E and Z.
                Assert.Equal(-1000.125, t1.CoordValue.N.Data, 9);
                Assert.Equal(2000.5, t1.CoordValue.E.Data, 9);
                Assert.Equal(10.25, t1.CoordValue.Z.Data, 9);
                Assert.Equal(11.75, DbBenchMark.SearchDbByName(db, "BM1")[0].CoordValue.Z.Data, 9);

                DbAlignment main = DbAlignment.SearchDbByName(db, "Main")[0];
                DbHorizontal horizontal = DbHorizontal.SearchDB(db, main.AlignmentID);
                // The Horizontal element's Method attribute is read as HorizontalMethod.Element,
                // and its Interval Main="20" becomes IntervalMain.
                Assert.Equal(HorizontalMethod.Element, horizontal.Method);
                Assert.Equal(20.0, horizontal.IntervalMain.Data, 9);
                // The element's length and direction come from its two element points: due east.
                Assert.Equal(Math.PI / 2, (double)horizontal.TangentAngle, 9);
            }
        }

        [Fact]
        public void DesignXml20_CrossSectionsWithoutAVertical_AreImportedAndExported()
        {
            // A cross-section set on the road with no refVertical (the road has no vertical design), read in and written out.
            string path = Path.Combine(folder, "NoVertical.moj");
            List<MessageType> messages = new List<MessageType>();
            // The class attribute is dropped from T1 and the road's Classification value is
            // replaced before the XSections block is put in front of the closing root tag; the
            // block has one section at cumulative distance 20 with a centre point and one point to
            // the right.
            string xml = DesignXml20.Replace(" class=\"3\"", string.Empty).Replace("\"3-2\"", "\"第3種第2級\"").Replace("</tsf:TSFormControlData>", "<tsf:XSections refAlign=\"Main\">" +
                "<tsf:XSection name=\"NO.1\" cumulativeDist=\"20\" controlSect=\"true\"><tsf:BuildForm name=\"Fill\">" +
                "<tsf:ComposedPnt code=\"CL\" location=\"Center\" existence=\"true\">0 0</tsf:ComposedPnt>" +
                "<tsf:ComposedPnt code=\"R1\" location=\"Right\" dataType=\"WidthHeight\" existence=\"true\">3 -0.06</tsf:ComposedPnt>" +
                "</tsf:BuildForm></tsf:XSection></tsf:XSections></tsf:TSFormControlData>");
            Assert.True(ImportXml(path, xml, messages));
            Assert.Empty(messages);
            using (DBConnection db = new DBConnection(path))
            {
                db.Open();
                // The only cross-section set has no vertical ID, because the file gave it no
                // refVertical.
                DbXSections set = Assert.Single(DbXSections.GetXSectionsListFromDB(db));
                Assert.Null(set.VerticalID);
                Assert.Single(DbXSection.GetXSectionListFromDB(db, set.XSectionsID));
                string exported = Path.Combine(folder, "NoVertical.xml");
                // Exports the whole job back to XML; the progress callback is ignored.
                db.ExportXml(exported, new XmlOutputFormat("3", "3", '-'), (done, next) => { });
                // The exported file carries the set again, still referring to the alignment by its
                // name Main.
                Assert.Contains("<tsf:XSections refAlign=\"Main\">", File.ReadAllText(exported));
            }
        }

        [Fact]
        public void DesignFileOfAnotherKind_IsRefusedAndNoJobStays()
        {
            string path = Path.Combine(folder, "Other.moj");
            List<MessageType> messages = new List<MessageType>();
            // The root's name decides the kind of file; the version 2.0 schema then fixes the
            // root, so a root that only contains the name is refused at the load.
            string xml = DesignXml20.Replace("tsf:TSFormControlData ", "tsf:TSFormControlDataSet ")
                .Replace("</tsf:TSFormControlData>", "</tsf:TSFormControlDataSet>");
            // The schema error is not turned into a false result; it leaves ImportXml as an
            // exception, and no job file is left behind.
            Assert.Throws<System.Xml.Schema.XmlSchemaValidationException>(() => ImportXml(path, xml, messages));
            Assert.False(File.Exists(path));

            // An XML file with a different root name comes back as false with exactly one
            // Exception_DesignData message, and again leaves no job file.
            Assert.False(ImportXml(path, "<?xml version=\"1.0\"?><LandXML/>", messages));
            Assert.Equal(MessageType.Exception_DesignData, Assert.Single(messages));
            Assert.False(File.Exists(path));
        }
    }
}
