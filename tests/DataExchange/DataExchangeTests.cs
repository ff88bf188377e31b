/*
 * Runs point and road data through the program's import and export paths. Each test makes a fresh
 * job in a temporary folder of its own and feeds a CSV, SIMA or DXF text file to
 * DataExchange.Import with the parameters ImportForm reads from the registry. It then checks the
 * job's rows or the error list the finalize event handed back. Points turns every coordinate of a
 * job into one string, so a whole job can be compared in a single assert. Tests that change shared
 * registry values put them back in finally blocks, and the class is in the UI collection, so it
 * does not run in parallel with the window tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.BgiManager;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DataExchange;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Tests.UIParts;
using ObveDex.Mobile.UIParts;
using Xunit;

namespace ObveDex.Mobile.Tests.DataExchange
{
    /// <summary>
    /// Data exchange through DataExchange.Export/Import, with the parameters the screens
    /// (ExportForm, ImportForm, BackGroundImageImportForm) give it from the default settings.
    /// </summary>
    [Collection("UI")]
    public class DataExchangeTests : IDisposable
    {
        /// <summary>
        /// Unique to each test-class instance, so file names such as points.csv or Road.moj never
        /// meet another test's files.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "obvedex-csv-" + Guid.NewGuid().ToString("N"));

        public DataExchangeTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Returns the connection already open; each caller owns it and closes it with a using
        /// block.
        /// </summary>
        private DBConnection NewJob(string name)
        {
            string path = Path.Combine(folder, name + ".moj");
            DBEngine.CreateJobDB(path);
            DBConnection db = new DBConnection(path);
            db.Open();
            return db;
        }

        /// <summary>ImportForm.ImportData: the file read into the job; returns the reported errors.</summary>
        private static List<Context.ErrorInfo> Import(DBConnection db, string file, ImportFormat format = ImportFormat.CSV_Coord)
        {
            // Only the file and the connection are set here; GetRegistryInfo fills in the rest of
            // the import settings from the registry.
            DataExchangeParam param = new DataExchangeParam();
            param.FilePath = file;
            param.Connection = db;
            ImportForm.GetRegistryInfo(ref param);
            List<Context.ErrorInfo> errors = null;
            ObveDex.Mobile.DataExchange.DataExchange exchange = new ObveDex.Mobile.DataExchange.DataExchange();
            // errors stays null unless DataExchangeFinalizeEvent is raised; the tests expect it
            // raised, with an empty list when nothing was wrong.
            exchange.DataExchangeFinalizeEvent += list => errors = list;
            // The progress and enable callbacks are ignored; the import has finished by the time
            // this call returns.
            exchange.Import(param, StreamType.File, format, (done, next) => { }, enable => { });
            return errors;
        }

        private static string Points(DBConnection db)
        {
            // Every coordinate is written as name(N,E,Z,code) and the entries are joined with
            // spaces. A missing Z shows as "-": P2 with no height and no code becomes
            // "P2(-15.25,300,-,)".
            return string.Join(" ", DbCoordinate.SearchDbByType(db, PointTypeT.Undefined)
                .Select(c => c.PointCtrl.PointName + "(" + (double)c.CoordValue.N + "," + (double)c.CoordValue.E + ","
                    + (c.CoordValue.Z.HasValue ? ((double)c.CoordValue.Z).ToString() : "-") + "," + c.PointCtrl.FCode + ")"));
        }

        [Fact]
        public void CoordinatesExportedToCsv_ImportIntoANewJobAsTheSamePoints()
        {
            string file = Path.Combine(folder, "points.csv");
            string before;
            using (DBConnection db = NewJob("From"))
            {
                // The second point has an empty height and an empty code, so the round trip also
                // checks empty fields.
                foreach (string[] p in new[] { new[] { "P1", "1000.123", "2000.456", "10.5", "BM" },
                                               new[] { "P2", "-15.25", "300", "", "" } })
                {
                    DbCoordinate c = new DbCoordinate();
                    c.PointCtrl.PointName = p[0];
                    c.PointCtrl.FCode = p[4];
                    // An empty height string is stored as Distance.DataEmpty rather than zero.
                    c.CoordValue = new Coordinate((Distance)double.Parse(p[1]), (Distance)double.Parse(p[2]),
                        p[3] == "" ? Distance.DataEmpty : (Distance)double.Parse(p[3]));
                    c.DataSource = DataSource.Upload;
                    c.AddToDB(db);
                }
                before = Points(db);

                // ExportForm.ExportData with GetRegistryInfo's values for CSV.
                DataExchangeParam param = new DataExchangeParam();
                param.FilePath = file;
                param.Connection = db;
                param.ExportFormat = ExportFormat.CSV_Coord;
                // A rounding step of 0.00001 writes every coordinate with five decimals: 1000.123
                // becomes 1000.12300 and 300 becomes 300.00000.
                param.CoordinateRoundMeter = "0.00001";
                // The column order comes from the order editor's saved setting, as it does on the
                // export screen.
                param.IoOrder = EditOrderForm.GetIOOrder();
                new ObveDex.Mobile.DataExchange.DataExchange().Export(param, StreamType.File, ExportFormat.CSV_Coord, (done, next) => { }, enable => { });
            }
            // Each line ends in CRLF, and the empty height and code of P2 stay as empty fields.
            // Because the file also ends with CRLF, the split leaves a final empty string.
            Assert.Equal(new[] { "P1,1000.12300,2000.45600,10.50000,BM,", "P2,-15.25000,300.00000,,,", "" },
                File.ReadAllText(file).Split(new[] { "\r\n" }, StringSplitOptions.None));

            using (DBConnection db = NewJob("To"))
            {
                Assert.Empty(Import(db, file));
                // The new job holds exactly the points of the first one, including P2's missing
                // height and empty code.
                Assert.Equal(before, Points(db));
            }
        }

        [Fact]
        public void OrderEditor_OnAFreshRegistry_NamesTheAxesAsTheCsvIsWritten()
        {
            // EditOrderForm reads the coordinate label as ExportForm and CoordinatePrmIO do: N is X.
            RegistryMgr.SetValue(@"Settings\Coordinate", "Label", null);
            Assert.Contains(",X,Y,", EditOrderForm.GetIOOrderString());
        }

        [Fact]
        public void CsvImport_SkipsALineMissingAField_AndListsAnOverlongName()
        {
            string file = Path.Combine(folder, "bad.csv");
            // The third line's name is 33 characters long; the second line has only a name and one
            // coordinate.
            File.WriteAllText(file, "A1,10,20,30,\r\nA2,10\r\n" + new string('N', 33) + ",1,2,3,\r\nA4,40,50,60,\r\n");
            using (DBConnection db = NewJob("Bad"))
            {
                List<Context.ErrorInfo> errors = Import(db, file);
                // A2 (N without E) is a format error: skipped without a report, as the code does.
                Assert.Equal("A1(10,20,30,) A4(40,50,60,)", Points(db));
                Context.ErrorInfo error = Assert.Single(errors);
                // LineNumber counts from 1, so the long name on the file's third line is reported
                // as 3.
                Assert.Equal(3, error.LineNumber);
                Assert.Equal(DataExchangeException.DeExceptionID.ERR_PTNAMELENGTH_OVER, error.id);
            }
        }

        [Fact]
        public void CsvImport_OfAnOrderKeptWithXAndY_StoresXAsNAndYAsE()
        {
            // An order saved as X/Y (GetIOOrder hands the stored value on as is) reads as the
            // export writes it: X is N, Y is E.
            string file = Path.Combine(folder, "xy.csv");
            File.WriteAllText(file, "A1,10,20,30,\r\n");
            // The stored order is saved first and written back in the finally block, so the other
            // tests still see the registry as it was.
            object order = RegistryMgr.GetValue(@"Settings\IO", "IOOrder", null);
            RegistryMgr.SetValue(@"Settings\IO", "IOOrder", "Pt,X,Y,Z,Cd");
            try
            {
                using (DBConnection db = NewJob("XY"))
                {
                    Assert.Empty(Import(db, file));
                    // X is stored as N and Y as E: the line A1,10,20,30 gives N 10, E 20, Z 30.
                    Assert.Equal("A1(10,20,30,)", Points(db));
                }
            }
            finally
            {
                RegistryMgr.SetValue(@"Settings\IO", "IOOrder", order);
            }
        }

        [Fact]
        public void CsvAndSimaImport_ListALineWhoseCoordinateIsNotANumber_AndGoOn()
        {
            string csv = Path.Combine(folder, "word.csv"), sima = Path.Combine(folder, "word.sim");
            File.WriteAllText(csv, "A1,10,20,30,\r\nA2,ten,20,30,\r\nA3,40,50,60,\r\n");
            // The SIMA file carries the same three points between its A00 and A99 lines, with
            // "ten" where A2's first coordinate should be.
            File.WriteAllText(sima, "A00,\r\nA01,1,A1,10,20,30,\r\nA01,2,A2,ten,20,30,\r\nA01,3,A3,40,50,60,\r\nA99,\r\n");
            foreach (var file in new[] { Tuple.Create(csv, ImportFormat.CSV_Coord), Tuple.Create(sima, ImportFormat.SIMA_Coord) })
            {
                // Each format gets a job file of its own, named after its input file.
                using (DBConnection db = NewJob(Path.GetFileName(file.Item1)))
                {
                    // Both formats report the bad number as ERR_OVERRANGE, and only once each.
                    Assert.Equal(DataExchangeException.DeExceptionID.ERR_OVERRANGE, Assert.Single(Import(db, file.Item1, file.Item2)).id);
                    Assert.Equal("A1(10,20,30,) A3(40,50,60,)", Points(db));
                }
            }
        }

        [Fact]
        public void SimaRoadImport_ListsALineWhoseNumberIsNotANumber_AndGoesOn()
        {
            string file = Path.Combine(folder, "road.sim");
            File.WriteAllText(file, "A00,\r\nA01,1,BP,0,0,,\r\nA01,2,IP,100,0,,\r\nA01,3,EP,100,100,,\r\nA99,\r\n"
                + "F00,1,1,R1,3,\r\nF03,0,20,0,\r\nB01,1,BP,\r\nB03,0,\r\nB01,3,EP,\r\nB03,1x0.000,\r\nF99,\r\n");
            using (DBConnection db = NewJob("Road"))
            {
                Context.ErrorInfo error = Assert.Single(Import(db, file, ImportFormat.SIMA_Road));
                Assert.Equal(11, error.LineNumber);
                // The import goes on past the bad line, and the road is still stored as one
                // alignment.
                Assert.Single(DbAlignment.GetAlignmentListFromDB(db));
            }
        }

        [Fact]
        public void SimaRoadImport_IntoAJobOfNoPlusAddedDistance_TakesTheFilesPitch_AndNoBreaks()
        {
            // The centre line as データ出力 ▸ SIMA路線 writes it from a job of the default style (20 m stations).
            string file = Path.Combine(folder, "stations.sim");
            File.WriteAllText(file, "A00,\r\nA01,1,A,0,0,,\r\nA01,2,NO.1,20,0,,\r\nA01,3,NO.2,40,0,,\r\nA01,4,C,50,0,,\r\nA99,\r\n"
                + "F00,1,1,R1,3,\r\nF03,0.000,20.000,20.000,\r\nB01,1,A,\r\nB03,0,\r\nB01,2,NO.1,\r\nB03,20,\r\n"
                + "B01,3,NO.2,\r\nB03,40,\r\nB01,4,C,\r\nB03,50,\r\nF99,\r\n");
            using (DBConnection db = NewJob("Stations"))
            {
                // Imports with no errors; the job's horizontal alignment gets a main interval of
                // 20 m, and no break rows are stored for it.
                Assert.Empty(Import(db, file, ImportFormat.SIMA_Road));
                DbHorizontal horizontal = DbHorizontal.SearchDB(db, Assert.Single(DbAlignment.GetAlignmentListFromDB(db)).AlignmentID);
                Assert.Equal(20.0, (double)horizontal.IntervalMain);
                Assert.Empty(DbBrake.GetBrakeListFromDB(db, horizontal.HorizontalID));
            }
        }

        [Fact]
        public void SimaRoadImport_OfNoStationsIntoACumulativeDistanceJob_TellsOfTheOtherStyle_AndStoresNoBreak()
        {
            // データ出力 ▸ SIMA路線 of a default job's road A-B(R50)-C by IP (its NO.6 on the curve) into a 累加距離 job,
            // the name settings as JobManager sets them when the job opens.
            string file = Path.Combine(folder, "other.sim");
            File.WriteAllText(file, "A00,\r\nA01,1,B,100,0,,\r\nA01,2,C,100,100,,\r\nA01,3,A,0,0,,\r\nA01,4,BC.B,50,0,,\r\n"
                + "A01,5,EC.B,100,50,,\r\nA01,12,NO.6,99.27249,41.50164,,\r\nA99,\r\nF00,1,1,R1,1,\r\nB01,3,A,\r\nB01,1,B,\r\nB01,2,C,\r\nF99,\r\nF00,3,1,R1,3,\r\nF03,0.000,20.000,20.000,\r\n"
                + "B01,3,A,\r\nB03,0,\r\nB01,4,BC.B,\r\nB03,50,\r\nC01,0,50.000,\r\nC04,1,B,\r\nC00,\r\nB01,12,NO.6,\r\nB03,120,\r\nC99,\r\n"
                + "B01,5,EC.B,\r\nB03,128.53982,\r\nB01,2,C,\r\nB03,178.53982,\r\nF99,\r\n");
            NamePrmIO name = new NamePrmIO();
            // The current name settings are read first so the finally block can write them back.
            name.Read();
            NamePrmIO job = new NamePrmIO { PntDspStyle = PointDspStyle.CumulativeDist, PrefixNO = string.Empty };
            // The name settings are switched to the cumulative-distance style with an empty
            // station prefix, and the job's own PointDspStyle is set to match.
            job.Write();
            UiScript script = new UiScript();
            try
            {
                using (DBConnection db = NewJob("Other"))
                {
                    JobInfo info = new JobInfo(db);
                    info.PointDspStyle = PointDspStyle.CumulativeDist;
                    info.UpdateDB(db);
                    // The import runs as a UiScript step inside a form's message loop, so the
                    // dialog it shows can be recorded instead of waiting for a click.
                    script.Step(() => Assert.Empty(Import(db, file, ImportFormat.SIMA_Road))).Run(() => new Form(), f => Application.Run(f));
                    DbHorizontal horizontal = DbHorizontal.SearchDB(db, Assert.Single(DbAlignment.GetAlignmentListFromDB(db)).AlignmentID);
                    // Even with the style notice shown, the import adds no break rows to the road.
                    Assert.Empty(DbBrake.GetBrakeListFromDB(db, horizontal.HorizontalID));
                }
            }
            finally
            {
                // Runs even if an assert fails, so the next test starts from the saved settings.
                name.Write();
            }
            // Exactly one dialog was shown during the import: the notice that the file's station
            // style differs from the job's.
            Assert.Equal(new[] { "確認|読み込みファイルは測点形式が現場設定と異なるため、＋杭・ブレーキ点が作成されません。" }, script.Dialogs);
        }

        [Fact]
        public void SimaRoadImport_ACurvesEndWithoutItsDistance_KeepsThePointAfterIt()
        {
            // A-B(R50)-C: after C99 the curve's end EC.B comes without B03, then C with its distance.
            string file = Path.Combine(folder, "end.sim");
            File.WriteAllText(file, "A00,\r\nA01,1,B,100,0,,\r\nA01,2,C,100,100,,\r\nA01,3,A,0,0,,\r\nA01,4,BC.B,50,0,,\r\nA01,5,EC.B,100,50,,\r\nA99,\r\n"
                + "F00,1,1,R1,1,\r\nB01,3,A,\r\nB01,1,B,\r\nB01,2,C,\r\nF99,\r\nF00,3,1,R1,3,\r\nF03,0.000,20.000,20.000,\r\nB01,3,A,\r\nB03,0,\r\nB01,4,BC.B,\r\nB03,50,\r\nC01,0,50.000,\r\nC04,1,B,\r\nC00,\r\nC99,\r\n"
                + "B01,5,EC.B,\r\nB01,2,C,\r\nB03,178.53982,\r\nF99,\r\n");
            using (DBConnection db = NewJob("End"))
            {
                // The file ends the curve with EC.B followed by no B03 line, yet the import
                // reports no error.
                Assert.Empty(Import(db, file, ImportFormat.SIMA_Road));
                DbHorizontal horizontal = DbHorizontal.SearchDB(db, Assert.Single(DbAlignment.GetAlignmentListFromDB(db)).AlignmentID);
                // C is still among the alignment's element points, so the line after the curve's
                // end was not lost.
                Assert.Contains("C", DbElementPnt.GetElementPntListFromDB(db, horizontal.HorizontalID).Select(p => p.PointCtrl.PointName));
            }
        }

        [Fact]
        public void DxfImport_PointsAndLinesReadBackAsBackgroundImage()
        {
            // DXF is imported only (DXFContext.Export writes nothing): X is E, Y is N.
            string file = Path.Combine(folder, "plan.dxf");
            // The text uses standard DXF group codes: 0 starts an entity, 8 names its layer,
            // 10/20/30 are the first point's X/Y/Z and 11/21/31 a line's second point.
            File.WriteAllText(file, string.Join("\r\n", "0", "SECTION", "2", "ENTITIES",
                "0", "POINT", "8", "PTS", "10", "100.5", "20", "200.25", "30", "5",
                "0", "LINE", "8", "EDGE", "10", "1", "20", "2", "30", "0", "11", "11", "21", "22", "31", "0",
                "0", "ENDSEC", "0", "EOF", ""));
            using (DBConnection db = NewJob("Dxf"))
            {
                Assert.Empty(Import(db, file, ImportFormat.DXF));
                // The DXF entities are stored as the job's background image, not as coordinates,
                // and are read back through BgiManager.
                BgiData data = new ObveDex.Mobile.BgiManager.BgiManager(db).ReadBackGroundImage();
                // With X stored as E and Y as N, the POINT at X 100.5, Y 200.25, Z 5 reads as N
                // 200.25, E 100.5, and the LINE from (1,2,0) to (11,22,0) reads as 2,1,0 to
                // 22,11,0.
                Assert.Equal(new[] { "Point 200.25,100.5,5", "Line 2,1,0 22,11,0" }, data.Entities.Select(en => en.Type + " "
                    + string.Join(" ", en.Points.Select(c => (double)c.N + "," + (double)c.E + "," + (double)c.Z)))
                    .ToArray());
            }
        }
    }
}
