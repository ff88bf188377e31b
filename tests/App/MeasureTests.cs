using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Tests.Communications;
using ObveDex.Mobile.Tests.UIParts;
using ObveDex.Mobile.UIParts;
using Xunit;
using TS = ObveDex.Mobile.Communications.TSControl;

namespace ObveDex.Mobile.Tests.App
{
    /// <summary>
    /// Measuring jobs of the App through the classes its screens call, on a job opened as the job
    /// manager opens it and readings from the simulated instrument.
    /// </summary>
    [Collection("Instrument")]
    public class MeasureTests
    {
        private const double Deg = Math.PI / 180d;

        /// <summary>A station set up at (n, e, z) with instrument height hi, oriented so that HA is the azimuth.</summary>
        internal static Station SetStation(DataCenter dc, double n, double e, double z, double hi)
        {
            Station station = dc.CurrentStation;
            station.SetInstrumentCoordinate(new Coordinate(n, e, z));
            station.SetInstrumentHeight((Distance)hi);
            station.SetBackSightAngle((Angle)0d);
            station.SetSetupDone(true);
            StationControl.AddToDBLocalStation(dc, station);
            return station;
        }

        [Fact]
        public void BasicMeasure_RecordsTheMeasuredCoordinateInTheJob()
        {
            using (AppJob job = new AppJob())
            {
                DataCenter dc = job.DataCenter;
                Station station = SetStation(dc, 100, 200, 10, 1.5);
                // Due east, 50 m level, target height 1.6.
                TSRawData raw = AppJob.Measure(90, 90, 50, 1.6);
                raw.PointName = "P7";

                UiThread.Invoke(() =>
                {
                    // BasicMeasureRecordFlow.SaveCoordData: the coordinate page is filled and a
                    // point name not yet in the job is recorded.
                    SurveyBasicData data = new SurveyBasicData(dc, null);
                    using (BasicMeasureSaveCoordDataForm page = new BasicMeasureSaveCoordDataForm(data))
                    {
                        page.TSRawData = raw;
                        page.SetCoordinate(raw.PointName, station.GetTargetCoordinate(raw));
                        data.PointNameData.PointName = raw.PointName;
                        int id = 0;
                        Assert.Equal(BaseInputCoordinateForm.PointNameStatus.UniquePointName, page.CheckSameNameOverWrite(data.PointNameData, ref id));
                        page.RecordToDB_UnVisible(data.PointNameData, 0, false);
                    }
                });

                List<DbTSRawData> raws = DbTSRawData.SearchDbByStationID(dc.DBConnection, station.StationID);
                Assert.Single(raws);
                Assert.Equal("P7", DbPointNameControl.SearchDB(dc.DBConnection, raws[0].PointID).PointName);
                Coordinate coord = DbCoordinate.SearchDB(dc.DBConnection, raws[0].CoordID.Value).CoordValue;
                Assert.Equal(100, coord.N.Data, 6);
                Assert.Equal(250, coord.E.Data, 6);
                Assert.Equal(9.9, coord.Z.Data, 6);
            }
        }

        [Fact]
        public void KnownPointStation_BacksightOrientsTheInstrumentAndIsStored()
        {
            using (AppJob job = new AppJob())
            {
                DataCenter dc = job.DataCenter;
                SurveyCoordinate a = new SurveyCoordinate(1000, 2000, 50, "A");
                SurveyCoordinate b = new SurveyCoordinate(1000, 2100, 52, "B");
                CoordinateControl.AddToDB_ControlPoint(dc, a, string.Empty);
                CoordinateControl.AddToDB_ControlPoint(dc, b, string.Empty);

                // KnownPoint_InstrumentForm / KnownPoint_BSCoordForm fill the setup data.
                StationSetupData data = new StationSetupData();
                data.DataCenter = dc;
                data.StationSetupType = StationSetupType.KnownPoint;
                data.Dimention = Dimention.Dimention_3D;
                data.CoordInst = a;
                data.HeightInstrument = (Distance)1.5;
                data.CoordBS = b;
                data.HeightTarget = (Distance)1.6;
                data.StationSetupWay = StationSetupWay.Coordinate;
                StationSetupTools tools = new StationSetupTools(data);
                data.AngleBS = tools.KnownPoint_CalcBSAngle();
                Assert.Equal(90 * Deg, (double)data.AngleBS, 9);

                // The backsight B is 100 m away and 2.1 m above the instrument's axis.
                double va = Math.Atan2(100, 2.1) / Deg;
                TSRawData raw = AppJob.Measure(30, va, Math.Sqrt(100 * 100 + 2.1 * 2.1), 1.6);
                tools.KnownPoint_CalcBSDiff(raw);
                Assert.Equal(0, data.DiffHD.Data, 3);
                // Only the earth curvature and refraction correction (0.7 mm at 100 m) is left.
                Assert.InRange(data.DiffVD.Data, 0, 0.001);

                // KnownPoint_ResultsForm.KnownPoint_SetStation.
                System.ComponentModel.Container container = new System.ComponentModel.Container();
                double ha = double.NaN;
                UiThread.Invoke(() =>
                {
                    TS ts = new TS(container);
                    Angle before = ts.GetHAngleOffset();
                    try
                    {
                        Assert.True(tools.SetStationData(ts, raw, data.AngleBS, data.CoordInst, data.HeightInstrument, b.PointName));
                        StationControl.AddToDBKnownStation(dc, data.Station, data.CoordInst, raw, data.AngleBS, data.CoordBS);
                        ha = (double)ts.MeasureAngleData.HA;
                    }
                    finally
                    {
                        // The simulated instrument keeps its orientation for the other tests.
                        ts.SetHAngleOffset(before);
                    }
                });
                UiThread.Invoke(() => container.Dispose());
                Assert.Equal(90 * Deg, ha, 6);

                Station stored = StationControl.SearchDB(dc, dc.CurrentStation.StationID);
                Assert.True(dc.CurrentStation.SetupDone);
                Assert.Equal(SetupWay.Known, stored.SetupWay);
                Assert.Equal(2000, stored.InstrumentCoordinate.E.Data, 6);
                Assert.Equal(1.5, stored.InstrumentHeight.Data, 6);
                Assert.Equal(90 * Deg, (double)stored.BackSightAngle, 9);
                Assert.Equal("B", stored.BackSightName);
            }
        }
    
        [Fact]
        public void BenchmarkSetup_MovesMeasuredHeightsByBothTheZAndTheHeightChange()
        {
            using (AppJob job = new AppJob())
            {
                DataCenter dc = job.DataCenter;
                Station station = SetStation(dc, 100, 200, 10, 1.5);
                TSRawData raw = AppJob.Measure(90, 90, 50, 1.6);
                raw.PointName = "P7";
                UiThread.Invoke(() =>
                {
                    // BasicMeasureRecordFlow.SaveCoordData records the point at Z 9.9.
                    SurveyBasicData data = new SurveyBasicData(dc, null);
                    using (BasicMeasureSaveCoordDataForm page = new BasicMeasureSaveCoordDataForm(data))
                    {
                        page.TSRawData = raw;
                        page.SetCoordinate(raw.PointName, station.GetTargetCoordinate(raw));
                        data.PointNameData.PointName = raw.PointName;
                        page.RecordToDB_UnVisible(data.PointNameData, 0, false);
                    }
                });

                // Benchmark_ResultsForm.Benchmark_SetStation in Z mode with a new height typed:
                // Zi 10 -> 10.2 and Hi 1.5 -> 1.6 raise the point by 0.3.
                station.SetInstrumentCoordinate(new Coordinate(100, 200, 10.2));
                station.SetInstrumentHeight((Distance)1.6);
                StationControl.UpdateStation(dc, station.StationID, station, new SurveyCoordinate(100, 260, 10, "BM"), AppJob.Measure(90, 90, 60, 1.6));

                DbTSRawData stored = DbTSRawData.SearchDbByStationID(dc.DBConnection, station.StationID)[0];
                Assert.Equal(10.2, DbCoordinate.SearchDB(dc.DBConnection, stored.CoordID.Value).CoordValue.Z.Data, 6);
            }
        }

        [Fact]
        public void StationSetupMeasure_AsksForThePointItWasGiven()
        {
            using (AppJob job = new AppJob())
            {
                StationSetupData data = new StationSetupData();
                data.DataCenter = job.DataCenter;
                UiThread.Invoke(() =>
                {
                    // StationSetupMSRTools.MsrBS: the backsight's name is the message.
                    using (StationSetupMeasureForm form = new StationSetupMeasureForm(data))
                    {
                        string shown = null;
                        form.Message = "B";
                        form.Shown += (sender, e) => { shown = form.Message; form.Close(); };
                        form.ShowDialog();
                        Assert.Equal(string.Format(ObveDex.Mobile.App.Properties.Resources.View_MeasureTitle_Mes, "B"), shown);
                    }
                });
            }
        }

        [Fact]
        public void ManualAngleDialog_OpensOnASetUpStationAfterACoordinateEntry()
        {
            // BaseMeasureForm.GetAngle_Manual, after the full dialog was confirmed on its coordinate tab.
            object tab = RegistryMgr.GetValue(@"Debug\MeasureManual", "TabPage", null);
            RegistryMgr.SetValue(@"Debug\MeasureManual", "TabPage", 1);
            try
            {
                Station station = new Station();
                station.SetSetupDone(true);
                UiThread.Invoke(() =>
                {
                    // .NET throws on activating a control outside the form; Mono keeps it as the active one.
                    using (MeasureManualForm form = new MeasureManualForm(station))
                    {
                        Assert.True(form.Contains(form.ActiveControl));
                    }
                });
            }
            finally
            {
                RegistryMgr.SetValue(@"Debug\MeasureManual", "TabPage", tab);
            }
        }

        [Fact]
        public void ManualAddedObservation_WithOneDistanceRecordsNoSecondDistance()
        {
            // BaseTsuikaiMeasureForm.MeasureStartDist_Manual with count 1, after a count-2 entry saved SD2.
            MeasureManualTsuikaiDataPrmIO prm = new MeasureManualTsuikaiDataPrmIO();
            prm.Read();
            Distance sd2 = prm.SD2;
            prm.SD2 = (Distance)12.3;
            prm.Write();
            try
            {
                UiThread.Invoke(() =>
                {
                    using (MeasureManualTsuikaiForm form = new MeasureManualTsuikaiForm(1))
                    {
                        form.Shown += (sender, e) => typeof(MeasureManualTsuikaiForm).GetMethod("Event_ButtonOK_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
                        Assert.Equal(DialogResult.OK, form.ShowDialog());
                        Assert.Equal(Distance.DataEmpty, form.TsuikaiTSRawData.SlopeDistance2);
                    }
                });
            }
            finally
            {
                prm.SD2 = sd2;
                prm.Write();
            }
        }

        [Fact]
        public void BuildingAForm_LeavesTheInstrumentsVerticalZeroAsTheSettingsHoldIt()
        {
            // MainModulePageManager.InitializeTSCorrInfo gives the instrument the zero of the
            // angle settings; the communication settings' designer code writes Horizontal into
            // its own TSControl.
            System.ComponentModel.Container container = new System.ComponentModel.Container();
            UiThread.Invoke(() =>
            {
                TS ts = new TS(container);
                ts.VA0Direction = AngleV0Direction.Zenith;
                new CommPrmForm().Dispose();
                Assert.Equal(AngleV0Direction.Zenith, ts.VA0Direction);
            });
            UiThread.Invoke(() => container.Dispose());
        }

        [Fact]
        public void MeasuringScreensTargetHeight_IsTheOneSentToAnExternalDevice()
        {
            using (AppJob job = new AppJob())
            {
                UiThread.Invoke(() =>
                {
                    using (BasicMeasureForm form = new BasicMeasureForm(job.DataCenter, new ObveDex.Mobile.App.StationSetup(job.DataCenter), null))
                    {
                        form.Show();
                        // The measure button (PartsMeasureControl) keeps the screen's HT; the
                        // record export to the serial port (RemoteComm) sends ConstantData's.
                        form.ViewControl.ControlTargetHeight.Data = (Distance)1.5;
                        form.ViewControl.ControlTargetHeight.WriteStack();
                        Assert.Equal(1.5, ObveDex.Mobile.UIParts.ConstantData.TargetHeight.Data, 6);
                    }
                });
            }
        }

        [Fact]
        public void MeasuringScreen_ShowsMeasureHtAndTargetsWithinItsBottomStrip()
        {
            // PartsMeasureControl moves its TypeB panel into the screen's bottom strip.
            using (AppJob job = new AppJob())
            {
                UiThread.Invoke(() =>
                {
                    using (BasicMeasureForm form = new BasicMeasureForm(job.DataCenter, new ObveDex.Mobile.App.StationSetup(job.DataCenter), null))
                    {
                        form.Show();
                        ViewMsrControl view = form.ViewControl;
                        foreach (Control c in new Control[] { view.ControlMeasure.ControlBtn, view.ControlTargetHeight.Control, view.ControlTargetNo1.ControlBtn, view.ControlTargetNo2.ControlBtn })
                        {
                            Assert.True(c.Parent.ClientRectangle.Contains(c.Bounds), c.Name);
                            Assert.True(c.Parent.Parent.ClientRectangle.Contains(c.Parent.Bounds), c.Parent.Name);
                        }
                    }
                });
            }
        }

        [Fact]
        public void MeasureItemSettings_WrittenBeforeAnyRead_SaveAsNormal()
        {
            // Nothing read yet: the empty list is saved under the Normal keys, which leaves them as they are.
            Assert.True(new MeasureItemPrmIO().Write());
        }

        [Fact]
        public void MeasuringScreen_StoresTheCurvatureCorrectionTheInstrumentReports()
        {
            CorrectionPrmIO io = new CorrectionPrmIO();
            io.Read();
            bool stored = io.CorrectionCurvatureRefraction;
            using (AppJob job = new AppJob())
            {
                try
                {
                    UiThread.Invoke(() =>
                    {
                        using (BasicMeasureForm form = new BasicMeasureForm(job.DataCenter, new ObveDex.Mobile.App.StationSetup(job.DataCenter), null))
                        {
                            form.Show();
                            // RemoteComm sets the instrument's new setting on the station, then raises the event.
                            TS.Station.CorrectionCurvatureRefraction = !stored;
                            typeof(BaseMeasureForm).GetMethod("tsControl_CorrConditionChanged", BindingFlags.NonPublic | BindingFlags.Instance)
                                .Invoke(form, new object[] { null, new ObveDex.Mobile.Communications.CorrConditionEventArgs(ObveDex.Mobile.Communications.CorrConditionEventType.CorrectionCurveRefChanged) });
                        }
                    });
                    io.Read();
                    Assert.Equal(!stored, io.CorrectionCurvatureRefraction);
                }
                finally
                {
                    io.CorrectionCurvatureRefraction = stored;
                    io.Write();
                    TS.Station.CorrectionCurvatureRefraction = stored;
                }
            }
        }

        [Fact]
        public void LineOffset_GivesStationAndOffsetOfTheMeasuredPoint()
        {
            using (AppJob job = new AppJob())
            {
                DataCenter dc = job.DataCenter;
                SetStation(dc, 0, 0, 0, 1.5);
                // OffsetMeasureForm.CalcAll on a line from P1 (0, 10) northwards to P2 (100, 10).
                OffsetData data = new OffsetData();
                data.DataCenter = dc;
                data.OffsetType = OffsetType.Line;
                data.CoordP1 = new SurveyCoordinate(0, 10, 0);
                data.CoordP2 = new SurveyCoordinate(100, 10, 0);
                TSRawData raw = AppJob.Measure(45, 90, Math.Sqrt(2) * 20, 1.5);
                data.CoordPT.Coordinate = data.Station.GetTargetCoordinate(raw);
                data.CalcOffset();
                Assert.Equal(20, data.LineOffsetResult.Sta.Data, 6);
                Assert.Equal(10, data.LineOffsetResult.Ofs.Data, 6);
            }
        }

        [Fact]
        public void CurveOffset_ShowsTheBoxesOfTheDefinitionChosen()
        {
            using (AppJob job = new AppJob())
            {
                // The curve page hides the boxes of the other definitions while it is built; a choice
                // shows its own (radius and chord: HA1, radius, length) on the screen, inside the page.
                UiScript script = new UiScript();
                OffsetPageManage form = null;
                List<string> misplaced = new List<string>();
                script.Step(() =>
                {
                    ((ComboBox)form.Controls.Find("comboBox_Definition", true)[0]).SelectedIndex = 3;
                });
                script.Step(() =>
                {
                    foreach (string name in new[] { "comboBox_HA1", "comboBox_Radius", "comboBox_Length" })
                    {
                        Control c = form.Controls.Find(name, true)[0];
                        if (!c.Visible || !c.Parent.RectangleToScreen(c.Bounds).Contains(c.PointToScreen(new System.Drawing.Point(1, 1))))
                        {
                            misplaced.Add(name);
                        }
                    }
                    form.ListInstance.ForEach(page => page.Dispose());
                });
                script.Run(() =>
                {
                    OffsetData data = new OffsetData();
                    data.DataCenter = job.DataCenter;
                    data.OffsetType = OffsetType.Curve;
                    return form = new OffsetPageManage(data);
                }, f => f.ShowDialog());
                Assert.Empty(misplaced);
            }
        }

        /// <summary>
        /// Opens a set observation on the UI thread as a user does: the class page (with the given class radio
        /// button, or its own choice for null), then the station page with station ST and backsight STBS; runs the
        /// body on the measuring page (with a click on a button of the visible page by name), then disposes the pages
        /// and puts back the instrument's horizontal angle, which the measuring page zeroes, for the other tests.
        /// </summary>
        private static void OnSetObservation(AppJob job, string classButton, Action<TsuikaiPageManager, TsuikaiData, Action<string>> body)
        {
            System.ComponentModel.Container container = new System.ComponentModel.Container();
            UiThread.Invoke(() =>
            {
                Angle before = new TS(container).GetHAngleOffset();
                TsuikaiData data = new TsuikaiData { DataCenter = job.DataCenter };
                TsuikaiPageManager form = new TsuikaiPageManager(data);
                Action<string> click = name => ((Button)form.Controls.Find("panel_ButtonOK", false)[0].Controls.Find(name, false)[0]).PerformClick();
                form.Show();
                if (classButton != null)
                {
                    ((RadioButton)form.Controls.Find(classButton, true)[0]).Checked = true;
                }
                click("button_OK");
                form.Controls.Find("comboBox_PointName", true)[0].Text = "ST";
                form.Controls.Find("comboBox_BSName", true)[0].Text = "STBS";
                click("button_OK");
                body(form, data, click);
                form.ListInstance.ForEach(page => page.Dispose());
                form.Dispose();
                new TS(container).SetHAngleOffset(before);
            });
            UiThread.Invoke(() => container.Dispose());
        }

        [Fact]
        public void SetObservation_OffersTheBacksightFirst()
        {
            using (AppJob job = new AppJob())
            {
                // Set observation: the class page, then the station page with station and
                // backsight; its measuring page then names the backsight to measure first.
                string name = null;
                int centred = -1;
                OnSetObservation(job, null, (form, data, click) =>
                {
                    name = ((TsuikaiMeasureForm)form.ListInstance.Find(p => p is TsuikaiMeasureForm)).ViewControl.ControlPointName.Text;
                    // The measuring page grows the window: it is centred anew, not left running off the screen.
                    centred = Screen.PrimaryScreen.Bounds.Height / 2 - (form.Top + form.Height / 2);
                });
                Assert.Equal("STBS", name);
                Assert.InRange(centred, -1, 1);
            }
        }

        [Fact]
        public void SetObservation_RadialCancelShowsTheHalfRoundResultWhoseFinishEndsTheSet()
        {
            using (AppJob job = new AppJob())
            {
                // A 放射 set (half round) with a point recorded: the measuring page's キャンセル
                // opens the half-round result (its five rows, shown with their values without scrolling: its
                // columns were made for the first commit's 455 px list), and its 終了 ends the set at the class page.
                int rows = -1;
                bool classPage = false, fits = false;
                OnSetObservation(job, "radioButton_Housya", (form, data, click) =>
                {
                    data.SvyData.PointData.Add(new TsuikaiPointData { KanKubun = TkSurveyType.Radial });
                    click("button_Cancel2");
                    ListView list = (ListView)form.Controls.Find("listView_Data", true)[0];
                    rows = list.Items.Count;
                    fits = list.GetItemRect(rows - 1).Bottom <= list.ClientSize.Height && list.Columns[0].Width + list.Columns[1].Width <= list.ClientSize.Width;
                    click("button_OK");
                    classPage = form.Controls.Find("radioButton_Housya", true)[0].Parent.Visible;
                });
                Assert.Equal(5, rows);
                Assert.True(fits);
                Assert.True(classPage);
            }
        }

        [Fact]
        public void SetObservation_PointResultRemeasureAndItsCancelRestoreTheFace2Reading()
        {
            using (AppJob job = new AppJob())
            {
                // A point whose face-2 distance is 100 mm off face 1, over its limit: its result page's 再測
                // takes the face-2 reading off for the measuring page, whose キャンセル puts it back and
                // shows the result page again.
                int remeasured = -1, restored = -1;
                bool resultShown = false;
                OnSetObservation(job, null, (form, data, click) =>
                {
                    TsuikaiItemData item = new TsuikaiItemData { RawDataIdR = 1, SDistance1R = 80.0, RawDataIdL = 2, SDistance1L = 80.1 };
                    data.SvyData.PointData.Add(new TsuikaiPointData { PointName = "P1", KanKubun = data.TsuikaiPrm.KanKubun, SvyItemData = { item }, OverSetkanKakusa = true });
                    data.SvyData.PointIndex = 0;
                    TsuikaiResultForm result = (TsuikaiResultForm)data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Result);
                    result.ViewType = ResultView.SetKakusaL;
                    data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Measure).MoveToThePage(result);
                    ((Button)Array.Find(form.Controls.Find("button_First", true), c => c.Visible)).PerformClick();
                    remeasured = item.RawDataIdL;
                    click("button_Cancel2");
                    restored = item.RawDataIdL;
                    resultShown = form.Controls.Find("listView_Data", true)[0].Visible;
                });
                Assert.Equal(0, remeasured);
                Assert.Equal(2, restored);
                Assert.True(resultShown);
            }
        }

        [Fact]
        public void SetObservation_PointRemeasureInAllRemeasureModeStaysInItAfterTheResultPagesOK()
        {
            using (AppJob job = new AppJob())
            {
                // In all-remeasure mode a point's 再測 on its face-1 result page, cancelled on the measuring page, or
                // measured again and still beyond the limit (the measuring page opens the result page again, still
                // re-measuring): the result page's OK goes back to all-remeasure mode, not to normal mode.
                string modes = "";
                OnSetObservation(job, null, (form, data, click) =>
                {
                    TsuikaiItemData item = new TsuikaiItemData { RawDataIdR = 1, SDistance1R = 80.0, RawDataIdL = 2, SDistance1L = 80.1 };
                    data.SvyData.PointData.Add(new TsuikaiPointData { PointName = "P1", KanKubun = data.TsuikaiPrm.KanKubun, SvyItemData = { item }, OverSetkanKakusa = true });
                    data.MsrMode = MeasureMode.AllRemeas;
                    var measure = data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Measure);
                    TsuikaiResultForm result = (TsuikaiResultForm)data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Result);
                    result.ViewType = ResultView.SetKakusaR;
                    foreach (bool cancel in new[] { true, false })
                    {
                        data.SvyData.PointIndex = 0;
                        measure.MoveToThePage(result);
                        ((Button)Array.Find(form.Controls.Find("button_First", true), c => c.Visible)).PerformClick();
                        if (cancel) click("button_Cancel2"); else measure.MoveToThePage(result);
                        click("button_OK");
                        modes += data.MsrMode + " ";
                    }
                });
                Assert.Equal("AllRemeas AllRemeas ", modes);
            }
        }

        [Fact]
        public void SetObservation_DeletingARemeasuredFace2AndItsOriginalFromThePointListClearsThePoint()
        {
            // The point list's deletion of P1's face-2 reading (ID 2) and of the original it replaced (ID 1),
            // with the next point to measure past the last one: the original is put back into P1 and
            // then deleted too, without an index out of range.
            TsuikaiData data = new TsuikaiData { CurrentTsuikaiNum = 1 };
            TsuikaiPointData point = new TsuikaiPointData { PointName = "P1", SvyItemData = { new TsuikaiItemData { RawDataIdR = 3, RawDataIdL = 2 } } };
            point.RmrOrgData.Add(new TsuikaiOrgData { OrgDataIdL = 1 });
            data.SvyData.PointData.Add(point);
            data.SvyData.PointIndex = 1;
            data.DelMsrPntIDList.AddRange(new[] { 2, 1 });
            typeof(TsuikaiData).GetMethod("CheckDelPoint", BindingFlags.Instance | BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(data, null);
            Assert.Equal(0, point.SvyItemData[0].RawDataIdL);
            Assert.Empty(point.RmrOrgData);
        }

        [Fact]
        public void SetObservation_AFace2BeyondTheLimitOnAPointNotLastOpensItsPointPage()
        {
            using (AppJob job = new AppJob())
            {
                // 多角 round 1: the backsight and P2 on face 1, then the backsight's face 2 100 mm longer (limit
                // 20 mm) while P2's face 2 is still to come: its point page opens, and the round's
                // セット間較差 has its 100 mm.
                ResultView view = ResultView.TuiKakusa;
                int? kakusa = null;
                OnSetObservation(job, "radioButton_Takaku", (form, data, click) =>
                {
                    foreach (string name in new[] { "STBS", "P2" })
                    {
                        // Face 1 as the record page stores it.
                        data.TsuikaiTSRawData = new TsuikaiTSRawData { TsuikaiNumber = 1, Face1 = true, SurveyType = data.TsuikaiPrm.KanKubun, BackSignt = name == "STBS", PointName = name };
                        data.TsuikaiTSRawData.SetData((Angle)0d, (Angle)(90 * Deg), (Distance)40.0, (Distance)0d);
                        data.AddTsuikaiDataToDB(true);
                    }
                    // The backsight's face 2, taken by the measuring page's OK.
                    TsuikaiMeasureForm page = (TsuikaiMeasureForm)data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Measure);
                    data.FaceMode = FaceDirectionType.Face2;
                    data.SvyData.PointIndex = 0;
                    page.ViewControl.ControlPointName.Text = "STBS";
                    page.TsuikaiTSRawData.SetData((Angle)Math.PI, (Angle)(270 * Deg), (Distance)40.1, (Distance)0d);
                    page.ViewControl.ControlOK.ControlBtn.Focus();
                    page.ViewControl.ControlOK.ControlBtn.PerformClick();
                    TsuikaiResultForm result = (TsuikaiResultForm)data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Result);
                    view = form.Controls.Find("listView_Data", true)[0].Visible ? result.ViewType : view;
                    kakusa = data.SvyData.PointData[0].SetkanKakusa;
                });
                Assert.Equal(ResultView.SetKakusaL, view);
                Assert.Equal(100, kakusa);
            }
        }

        [Fact]
        public void SetObservation_ReopenedFromTheStationListChecksNoLimitTheClassHasNot()
        {
            using (AppJob job = new AppJob())
            {
                // 多角 4級 (no 較差 limit), 2 rounds to STBS and P2, P2's face 2 10″ off; reopened from the station
                // list, its 較差 row reads "--/--" as when measured, not "10″/0″" (red) over a limit of 0.
                string row = null;
                OnSetObservation(job, "radioButton_Takaku", (form, data, click) =>
                {
                    for (int round = 1; round <= 2; round++)
                    {
                        foreach (int i in new[] { 0, 1, -1, -2 })
                        {
                            bool face1 = i >= 0;
                            int index = face1 ? i : i + 2;
                            data.TsuikaiTSRawData = new TsuikaiTSRawData { TsuikaiNumber = round, Face1 = face1, SurveyType = data.TsuikaiPrm.KanKubun, BackSignt = index == 0, PointName = index == 0 ? "STBS" : "P2" };
                            double ha = (round - 1) * 90 + index * 60 + (face1 ? 0 : 180 + (index == 1 ? 10 / 3600d : 0));
                            data.TsuikaiTSRawData.SetData((Angle)(ha * Deg), (Angle)((face1 ? 90 : 270) * Deg), (Distance)40.0, (Distance)0d);
                            if (round > 1 || !face1)
                            {
                                data.SvyData.PointIndex = index;
                            }
                            data.AddTsuikaiDataToDB(true);
                        }
                    }
                });
                UiThread.Invoke(() =>
                {
                    // 対回観測データ: the station's 較差.
                    TsuikaiEditPageManage edit = new TsuikaiEditPageManage(job.DataCenter, new TsuikaiDBData());
                    edit.Show();
                    ((ListView)edit.Controls.Find("listView_Data", true)[0]).Items[0].Selected = true;
                    Array.Find(edit.Controls.Find("button_First", true), b => b.Visible).Focus();
                    ((Button)Array.Find(edit.Controls.Find("button_First", true), b => b.Visible)).PerformClick();
                    ListView list = (ListView)Array.Find(edit.Controls.Find("listView_Data", true), l => l.Visible);
                    row = list.Items[4].SubItems[1].Text;
                    edit.ListInstance.ForEach(p => p.Dispose());
                    edit.Dispose();
                });
                Assert.Equal("--/--", row);
            }
        }

        [Fact]
        public void SetObservation_RoundPageAfterRound1OffersNoBack()
        {
            using (AppJob job = new AppJob())
            {
                // 多角 round 1 observed (the backsight on both faces): the round page offers no 戻る (it went
                // back to measuring the backsight's face 2 and stored a second one).
                bool back = true, shown = false;
                OnSetObservation(job, "radioButton_Takaku", (form, data, click) =>
                {
                    foreach (bool face1 in new[] { true, false })
                    {
                        data.TsuikaiTSRawData = new TsuikaiTSRawData { TsuikaiNumber = 1, Face1 = face1, SurveyType = data.TsuikaiPrm.KanKubun, BackSignt = true, PointName = "STBS" };
                        data.TsuikaiTSRawData.SetData((Angle)(face1 ? 0d : Math.PI), (Angle)((face1 ? 90 : 270) * Deg), (Distance)40.0, (Distance)0d);
                        data.SvyData.PointIndex = 0;
                        data.AddTsuikaiDataToDB(true);
                    }
                    // The measuring page opens the round page as the round ends.
                    shown = data.DispResultForm((TsuikaiMeasureForm)data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Measure));
                    back = Array.Find(form.Controls.Find("panel_ButtonOK", false), c => c.Visible).Controls.Find("button_Cancel2", false)[0].Visible;
                });
                Assert.True(shown);
                Assert.False(back);
            }
        }

        [Fact]
        public void SetObservation_Round2sAnglePageReadsAFirstMeasurement()
        {
            using (AppJob job = new AppJob())
            {
                // Round 2's angle page, opened as round 1's 次へ opens it, reads "2水平角"; on a re-measure "2水平角(再測定)".
                string heading = null;
                OnSetObservation(job, null, (form, data, click) =>
                {
                    data.CurrentTsuikaiNum = 2;
                    data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Measure).MoveToThePage(data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.HaSetting));
                    heading = form.Controls.Find("label_First", true)[0].Text;
                    // A re-measure of round 2 (the mode TsuikaiRmSettingForm sets for 再測).
                    data.MsrMode = MeasureMode.ReMsrTsuikai;
                    data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Measure).MoveToThePage(data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.HaSetting));
                    heading += " " + form.Controls.Find("label_First", true)[0].Text;
                });
                Assert.Equal("2水平角 2水平角(再測定)", heading);
            }
        }

        [Fact]
        public void SetObservation_ARecordWrittenBackWithoutItsTypedInDistanceLosesThatMark()
        {
            using (AppJob job = new AppJob())
            {
                // The backsight recorded with a typed-in slope distance, then written back (as the point edit page
                // writes a record) with that mark off: the stored record no longer claims a typed-in distance.
                string marks = "";
                OnSetObservation(job, null, (form, data, click) =>
                {
                    data.TsuikaiTSRawData = new TsuikaiTSRawData { TsuikaiNumber = 1, Face1 = true, SurveyType = data.TsuikaiPrm.KanKubun, BackSignt = true, PointName = "STBS", InputSD = true };
                    data.TsuikaiTSRawData.SetData((Angle)0d, (Angle)(90 * Deg), (Distance)40.0, (Distance)0d);
                    data.AddTsuikaiDataToDB(true);
                    TsuikaiTSRawData stored = TsuikaiDataControl.GetTsuikaiPointList(job.DataCenter, data.TsuikaiStation)[0];
                    marks += stored.InputSD + " ";
                    stored.InputSD = false;
                    TsuikaiDataControl.EditTsuikaiPoint(job.DataCenter, stored);
                    marks += TsuikaiDataControl.GetTsuikaiPointList(job.DataCenter, data.TsuikaiStation)[0].InputSD;
                });
                Assert.Equal("True False", marks);
            }
        }

        [Fact]
        public void SetObservation_StationPagesNextDeclinedOnASetUpStationKeepsTheObservation()
        {
            using (AppJob job = new AppJob())
            {
                // Back on the station page with a point of another class observed, the job's station set up:
                // 次へ asks whether to clear the observation; いいえ leaves the station page, its points and the
                // station setup as they were.
                UiScript answers = new UiScript { Answer = "No" };
                int points = -1;
                bool setUp = false;
                OnSetObservation(job, null, (form, data, click) =>
                {
                    data.SvyData.PointData.Add(new TsuikaiPointData { PointName = "P1", KanKubun = TkSurveyType.Radial, SvyItemData = { new TsuikaiItemData { RawDataIdR = 1 } } });
                    data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Measure).MoveToThePage(data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Station));
                    form.Controls.Find("comboBox_PointName", true)[0].Text = "ST";
                    form.Controls.Find("comboBox_BSName", true)[0].Text = "STBS";
                    job.DataCenter.CurrentStation.SetSetupDone(true);
                    using (Timer boxes = new Timer { Interval = 150 })
                    {
                        boxes.Tick += (s, e) => answers.AnswerMessageBox(null);
                        boxes.Start();
                        click("button_OK");
                    }
                    points = data.SvyData.PointData.Count;
                    setUp = job.DataCenter.CurrentStation.SetupDone;
                });
                Assert.Equal(1, answers.Dialogs.Count);
                Assert.Equal(1, points);
                Assert.True(setUp);
            }
        }

        [Fact]
        public void MeasuredAngleInDegrees_FillsTheSecondScreenLikeTheFirst()
        {
            // A row that showed a DMS angle, then an angle stored with the unit set to degrees: the second
            // screen's cells hold the new angle, as the first screen's text does, and no DMS parts.
            AngleUnit unit = ConstantData.AngleUnit;
            ListMeasureData list = new ListMeasureData();
            string first, second;
            try
            {
                ConstantData.AngleUnit = AngleUnit.DMS;
                list.SetMsrData(0, (Angle)(10.5 * Deg));
                ConstantData.AngleUnit = AngleUnit.Degree;
                list.SetMsrData(0, (Angle)(45.25 * Deg));
                first = list.ListMsrF1Data[0];
                second = string.Join("|", list.ListMsrF2Data[0].ListF2Data);
            }
            finally
            {
                ConstantData.AngleUnit = unit;
            }
            Assert.Equal(first + "|||", second);
        }

        [Fact]
        public void RemoteDistance_OpensTheTSModeScreenModalOverTheMenu()
        {
            using (AppJob job = new AppJob())
            {
                // SurveyRemote's RDM item: the TS mode screen is modal (shown modeless it opened behind the modal main menu).
                bool modal = false;
                UiThread.Invoke(() =>
                {
                    Timer timer = new Timer { Interval = 500 };
                    timer.Tick += (s, e) =>
                    {
                        timer.Stop();
                        Form form = Form.ActiveForm;
                        modal = form is TSModeForm && form.Modal;
                        ((Button)form.Controls.Find("button_Cancel2", true)[0]).PerformClick();
                    };
                    timer.Start();
                    new SurveyRemote().AppMenu[0].ChildMenu[0].Do(new AppInstanceData(job.DataCenter, null));
                });
                Assert.True(modal);
            }
        }

        [Fact]
        public void SetObservation_NameWithoutDigits_HasANextName()
        {
            // TsuikaiData.IncrementPointName increments the recorded name until it is unused.
            Assert.Equal("KA1", PointNameUtility.IncrementPointName("KA"));
        }

        [Fact]
        public void SetObservation_SetDifferenceAt01mm_IsCheckedAgainstTheScaledLimit()
        {
            // TsuikaiSvyData.CalTuiKakusa at 0.1 mm: a limit of 5 is 50 tenths, so 30 is within it.
            TsuikaiSvyData svy = new TsuikaiSvyData();
            svy.PointData.Add(new TsuikaiPointData { PointType = TkPointType.CtrlType, SetkanKakusa = 30 });
            svy.TsuikaiPrmList.Add(new TsuikaiPrmIO { KanKubun = TkSurveyType.Traverse, HTsuikaiNum = 1, SetkanKakusa = 5 });
            Assert.True(svy.CalTuiKakusa(1, 0.0001));
            TsuikaiResultData result = Assert.Single(svy.ResultData);
            Assert.Equal(30, result.SetkanKakusa);
            Assert.False(result.OverSetkanKakusa);
        }

        [Fact]
        public void BasicMeasureMenu_NamesEachItem()
        {
            using (AppJob job = new AppJob())
            {
                List<string> blank = new List<string>();
                UiThread.Invoke(() =>
                {
                    using (BasicMeasureForm form = new BasicMeasureForm(job.DataCenter, null, null))
                    {
                        System.Windows.Forms.ContextMenu menu = (System.Windows.Forms.ContextMenu)typeof(BaseForm)
                            .GetField("BaseFormMenu", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
                        foreach (System.Windows.Forms.MenuItem item in menu.MenuItems)
                        {
                            if (string.IsNullOrEmpty(item.Text))
                            {
                                blank.Add(item.Index.ToString());
                            }
                        }
                    }
                });
                Assert.Empty(blank);
            }
        }

        [Fact]
        public void AngleOffset_OpensItsReferencePage()
        {
            using (AppJob job = new AppJob())
            {
                // The angle item of the basic measurement's offset menu (SurveyTSOffset.OffsetAngle):
                // its page manager adds the reference page and the angle page to the measuring form.
                UiScript script = new UiScript();
                BaseFormPageManage parent = null;
                script.Step(() =>
                {
                    parent = new BaseFormPageManage();
                    SurveyOffsetData data = new SurveyOffsetData(job.DataCenter);
                    data.Station = job.DataCenter.CurrentStation;
                    data.SurveyOffsetType = SurveyOffsetType.Angle;
                    new OffsetPageManageForm(data, parent, delegate { }).InitPages();
                });
                bool added = false;
                script.Step(() =>
                {
                    // The pages are disposed on their own thread, as the instrument's events go to it.
                    added = parent.ListInstance.Exists(page => page is MeasureAngleRefForm);
                    parent.ListInstance.ForEach(page => page.Dispose());
                    parent.Dispose();
                });
                script.Run(() => new System.Windows.Forms.Form(), form => form.ShowDialog());
                Assert.Empty(script.Dialogs);
                Assert.True(added);
            }
        }

        [Fact]
        public void TwoTargetOffset_FromAStationWithNoHeight_MeasuresThePoleAndPlacesThePoint()
        {
            using (AppJob job = new AppJob())
            {
                // A 2D station (BP, 3次元 off), then the two targets of the pole: 20 m at VA 80°, 19.9 m at VA 85°.
                SurveyOffsetData data = new SurveyOffsetData(job.DataCenter);
                data.Station = new Station();
                data.Station.SetInstrumentCoordinate(new Coordinate(0, 0, Distance.DataEmpty));
                data.TSRawData1.SetData((Angle)0d, (Angle)(80 * Deg), (Distance)20d, (Distance)0d);
                data.TSRawData2.SetData((Angle)0d, (Angle)(85 * Deg), (Distance)19.9, (Distance)0d);
                UiThread.Invoke(() =>
                {
                    using (OffsetTargetForm form = new OffsetTargetForm(data))
                    {
                        // OffsetTargetForm's P1-P2 測定値, then its OK with P1-P2 1.743 and P2 to the point 0.5.
                        const BindingFlags Own = BindingFlags.Instance | BindingFlags.NonPublic;
                        Distance measured = (Distance)typeof(OffsetTargetForm).GetMethod("CalcP1P2FromRawData", Own).Invoke(form, null);
                        Assert.Equal(1.743, Math.Round((double)measured, 3));
                        typeof(OffsetTargetForm).GetField("m_TargetP1P2", Own).SetValue(form, (Distance)1.743);
                        typeof(OffsetTargetForm).GetField("m_TargetP2Pt", Own).SetValue(form, (Distance)0.5);
                        Assert.True((bool)typeof(OffsetTargetForm).GetMethod("CalcOffset", Own).Invoke(form, null));
                    }
                });
            }
        }

        [Fact]
        public void TwoTargetOffset_WithP2ToThePointAtItsDefaultZero_PlacesThePointOnP2()
        {
            // OffsetTargetForm's OK with P2 to the point left at the page's default 0: the point is P2.
            Station station = new Station();
            station.SetInstrumentCoordinate(new Coordinate(0, 0, 0));
            TSRawData p1 = new TSRawData();
            TSRawData p2 = new TSRawData();
            p1.SetData((Angle)0d, (Angle)(80 * Deg), (Distance)20d, (Distance)0d);
            p2.SetData((Angle)0d, (Angle)(85 * Deg), (Distance)19.9, (Distance)0d);
            CalcOffsetTS calc = new CalcOffsetTS();
            Assert.True(calc.CalcTarget(station, p1, p2, (Distance)1.743, (Distance)0d));
            Assert.Equal(19.9, (double)calc.TSRawData.SlopeDistance, 6);
            Assert.Equal(85 * Deg, (double)calc.TSRawData.VerticalAngle, 9);
        }

        [Fact]
        public void CoordinateStakeout_ShowsTheDifferencesToGo()
        {
            using (AppJob job = new AppJob())
            {
                DataCenter dc = job.DataCenter;
                Station station = SetStation(dc, 0, 0, 0, 1.5);
                // BaseStakeoutMeasureForm: point (30, 40, 2) is 50 m away. Seen along the line of
                // sight to the prism, it lies 5 m further and 1 m to the side, and 2 m higher.
                CalcStakeout calc = new CalcStakeout(station, new Coordinate(30, 40, 2));
                double azimuth = Math.Atan2(40, 30) / Deg;
                double left = Math.Asin(1 / 50d) / Deg;
                TSRawData raw = AppJob.Measure(azimuth - left, 90, 50 * Math.Cos(left * Deg) - 5, 1.5);
                Assert.Equal(-left * Deg, (double)calc.CalcDiffHA(raw), 6);
                calc.CalcDiff(raw);
                Assert.Equal(5, Math.Abs(calc.Length.Data), 4);
                Assert.Equal(1, Math.Abs(calc.Width.Data), 4);
                Assert.Equal(2, calc.DiffUpDown.Data, 3);
            }
        }
        [Fact]
        public void CoordinateStakeout_CancelOnItsMeasuringPageEndsIt()
        {
            using (AppJob job = new AppJob())
            {
                // StakeoutCoord.Coord: the set-out of a point picked from the list; Cancel goes back
                // to the list (the page manager closes) instead of leaving an empty page.
                StakeoutCoordData data = new StakeoutCoordData();
                data.DataCenter = job.DataCenter;
                data.StationSetup = new ObveDex.Mobile.App.StationSetup(job.DataCenter);
                data.InitStation();
                SurveyCoordinate coord = new SurveyCoordinate(30, 40, 2);
                coord.PointName = "P1";
                data.StakeoutInfo = new BaseStakeoutInfo(coord);
                data.TargetCoordinate = coord;
                UiThread.Invoke(() =>
                {
                    using (StakeoutCoordPageForm form = new StakeoutCoordPageForm(data))
                    {
                        form.Show();
                        ((Button)form.Controls.Find("panel_ButtonOK", false)[0].Controls.Find("button_Cancel2", false)[0]).PerformClick();
                        Assert.False(form.Visible);
                    }
                });
            }
        }

        [Fact]
        public void CoordinateStakeout_WithNoStationAsksForTheSetupFirst()
        {
            using (AppJob job = new AppJob())
            {
                // StakeoutCoord.Coord in a job with no station: ZR1 picked from the list, then the
                // setup is asked for as 分割杭打ち asks; set up there, the page guides from it.
                CoordinateControl.AddToDB_ControlPoint(job.DataCenter, new SurveyCoordinate(30, 40, 2, "ZR1"), string.Empty);
                UiScript script = new UiScript();
                List<string> opened = new List<string>();
                UiThread.Invoke(() =>
                {
                    List<Form> seen = new List<Form>(Application.OpenForms.Cast<Form>());
                    Func<Form, BaseVirtualListView> list = f => (BaseVirtualListView)typeof(BaseListForm).GetField("virtualListView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
                    using (Timer boxes = new Timer { Interval = 150 })
                    using (Timer timer = new Timer { Interval = 200 })
                    {
                        boxes.Tick += (s, e) => script.AnswerMessageBox(null);
                        timer.Tick += (s, e) =>
                        {
                            Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && !seen.Contains(f) && f.GetType().Name != "MessageBoxForm");
                            if (form == null || (form is ListSelectForm && (Form.ActiveForm != form || list(form).ItemsCount == 0))) return;
                            seen.Add(form);
                            opened.Add(form.GetType().Name);
                            if (form is ListSelectForm && opened.Count == 1)
                            {
                                form.BeginInvoke((MethodInvoker)(() =>
                                {
                                    list(form).Items[0].Focused = true;
                                    list(form).Items[0].Selected = true;
                                    typeof(ListSelectForm).GetMethod("Evnet_ButtonEnt_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                                }));
                            }
                            else if (form is SubMenuForm)
                            {
                                SetStation(job.DataCenter, 0, 100, 0, 1.5);
                                form.DialogResult = DialogResult.OK;
                            }
                            else
                            {
                                if (form is StakeoutCoordPageForm) opened.Add(((BaseMeasureForm)typeof(StakeoutCoordPageForm).GetField("m_MeasureForm", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Station.InstrumentCoordinate.E.Data.ToString());
                                form.DialogResult = DialogResult.Cancel;
                            }
                        };
                        boxes.Start();
                        timer.Start();
                        new StakeoutCoord().AppMenu[0].Do(new AppInstanceData(job.DataCenter, new ObveDex.Mobile.App.StationSetup(job.DataCenter)));
                    }
                });
                Assert.Contains(script.Dialogs, d => d.EndsWith(ObveDex.Mobile.App.Properties.Resources.WarMes_StationSetup));
                Assert.Equal(new[] { "ListSelectForm", "SubMenuForm", "StakeoutCoordPageForm", "100", "ListSelectForm" }, opened);
            }
        }

        [Fact]
        public void DivisionStakeout_ListsThePointsBetweenP1AndP2()
        {
            using (AppJob job = new AppJob())
            {
                // DivisionFromDBForm.GetCoordinate / CalcStakeOutDivision: P1 to P2 in 4 parts;
                // P2 has no height, so it takes that of P1.
                DivisionData data = new DivisionData();
                data.DataCenter = job.DataCenter;
                data.CoordP1 = new SurveyCoordinate(100, 200, 10);
                data.CoordP2 = new SurveyCoordinate(new Coordinate(140, 230, Distance.DataEmpty));
                data.DivNum = 4;
                data.OutsidePoint = false;
                Assert.Equal(ObveDex.Mobile.Common.Calculation.BasicCalc2D.Status.General, data.CalcStakeOutDivision());
                Assert.Equal(5, data.StakeoutInfoList.Count);
                for (int i = 0; i <= 4; i++)
                {
                    SurveyCoordinate pt = data.StakeoutInfoList[i].StakeoutCoordinate;
                    Assert.Equal(i + "/4", pt.PointName);
                    Assert.Equal(100 + 10 * i, pt.Coordinate.N.Data, 9);
                    Assert.Equal(200 + 7.5 * i, pt.Coordinate.E.Data, 9);
                    Assert.Equal(10, pt.Coordinate.Z.Data, 9);
                }

                // Points outside the section: one more section before P1 and after P2.
                data.OutsidePoint = true;
                data.CalcStakeOutDivision();
                Assert.Equal(13, data.StakeoutInfoList.Count);
                Assert.Equal("-4/4", data.StakeoutInfoList[0].StakeoutCoordinate.PointName);
                Assert.Equal(180, data.StakeoutInfoList[12].StakeoutCoordinate.Coordinate.N.Data, 9);

                // P1 and P2 at the same place: refused, the list stays.
                data.CoordP2 = new SurveyCoordinate(100, 200, 12);
                Assert.Equal(ObveDex.Mobile.Common.Calculation.BasicCalc2D.Status.ErrorSameCoord, data.CalcStakeOutDivision());
                Assert.Equal(13, data.StakeoutInfoList.Count);
            }
        }

        [Fact]
        public void FormControl_UserSectionRecordTakesTheEnteredCode()
        {
            using (AppJob job = new AppJob())
            {
                SetStation(job.DataCenter, 0, 0, 0, 1.5);
                const BindingFlags Hidden = BindingFlags.Instance | BindingFlags.NonPublic;
                UiThread.Invoke(() =>
                {
                    // 任意の横断 ▸ 任意点の高さ: the select page's OK, then 観測点コード on the record page.
                    FormCtrlData data = new FormCtrlData(job.DataCenter) { StationSetup = new ObveDex.Mobile.App.StationSetup(job.DataCenter) };
                    using (FormCtrlPageManage manager = new FormCtrlPageManage(data))
                    {
                        object select = data.GetPageInstance(FormCtrlPage.UserSelect);
                        select.GetType().GetMethod("Event_ButtonOK_Click", Hidden).Invoke(select, new object[] { null, EventArgs.Empty });
                        BaseRecordForm record = (BaseRecordForm)data.GetPageInstance(FormCtrlPage.Record);
                        ((Control)typeof(BaseRecordForm).GetField("comboBox_Code", Hidden).GetValue(record)).Text = "A1";
                        typeof(BaseRecordForm).GetMethod("SetData", Hidden).Invoke(record, null);
                    }
                    Assert.Equal("A1", data.FormControlMeasurePoint.TargetPointCode);
                });
            }
        }

        [Fact]
        public void FormControl_UserSectionMeasurementPlacesThePointOnTheRoad()
        {
            using (AppJob job = new AppJob(ObveDex.Mobile.Tests.DBManager.JobDatabaseTests.DesignXml20))
            {
                UiThread.Invoke(() =>
                {
                    // The road BP (0,0) to EP (0,100) picked as the road-select screen does, then FormCtrlUserMeasureForm's
                    // measurement: 40 m due east, level.
                    DataCenter dc = job.DataCenter;
                    DbAlignment alignment = DbAlignment.SearchDbByName(dc.DBConnection, "Main")[0];
                    SelectRoad.SetSelectRoad(dc, alignment, DbHorizontal.SearchDB(dc.DBConnection, alignment.AlignmentID));
                    FormCtrlData data = new FormCtrlData(dc) { Station = new Station() };
                    data.Station.SetInstrumentCoordinate(new Coordinate(0, 0, 0));
                    data.TSRawData.SetData((Angle)(90 * Deg), (Angle)(90 * Deg), (Distance)40d, (Distance)0d);
                    data.GetXSection_User(false);
                    Assert.Equal(40, Math.Round((double)data.RoadPosition.CumulativeDist, 3));
                });
            }
        }

        [Fact]
        public void FormControl_UserSectionRecordAfterAControlPointTakesACodeAndAsksForOne()
        {
            using (AppJob job = new AppJob())
            {
                SetStation(job.DataCenter, 0, 0, 0, 1.5);
                const BindingFlags Hidden = BindingFlags.Instance | BindingFlags.NonPublic;
                UiThread.Invoke(() =>
                {
                    // The screen's one record page, set up last for a control point (its code box read-only),
                    // then 任意の横断 ▸ 任意点の高さ: 観測点コード takes typing, and an empty one is asked for
                    // (CheckInputData's message) instead of reaching TargetPointCode's setter.
                    FormCtrlData data = new FormCtrlData(job.DataCenter) { StationSetup = new ObveDex.Mobile.App.StationSetup(job.DataCenter) };
                    using (FormCtrlPageManage manager = new FormCtrlPageManage(data))
                    {
                        BaseRecordForm record = (BaseRecordForm)data.GetPageInstance(FormCtrlPage.Record);
                        MethodInfo setReadOnly = typeof(BaseRecordForm).GetMethod("SetCodeComboBoxReadOnly", Hidden);
                        data.WorkerType = FormControlMeasurePoint.MeasureSectionType.Controled;
                        setReadOnly.Invoke(record, null);
                        object select = data.GetPageInstance(FormCtrlPage.UserSelect);
                        select.GetType().GetMethod("Event_ButtonOK_Click", Hidden).Invoke(select, new object[] { null, EventArgs.Empty });
                        setReadOnly.Invoke(record, null);
                        ComboBoxString code = (ComboBoxString)typeof(BaseRecordForm).GetField("comboBox_Code", Hidden).GetValue(record);
                        Assert.False(code.ReadOnly);
                        code.Text = string.Empty;
                        Assert.False((bool)typeof(BaseRecordForm).GetMethod("CheckPointCode", Hidden).Invoke(record, null));
                    }
                });
            }
        }

        [Fact]
        public void FormControl_AllPointsRowListsTheControlPointsAndIsNamed()
        {
            using (AppJob job = new AppJob())
            {
                UiThread.Invoke(() =>
                {
                    // 出来形観測データ (FormCtrlForm.SetComboTarget) and its 設定 page (FormCtrlConfForm.ComboBox_AddItem): the first 管理対象 row.
                    RecordModuleData data = new RecordModuleData(job.DataCenter) { XSection = new XSection() };
                    data.XSection.ComposedPoints = new List<ComposedPoint> { new ComposedPoint { Control = true } };
                    List<FormCtrlItemType> types = new List<FormCtrlItemType>();
                    List<FormCtrlTarget> targets = new List<FormCtrlTarget>();
                    ComboBoxString combo = new ComboBoxString();
                    const BindingFlags Hidden = BindingFlags.Static | BindingFlags.NonPublic;
                    typeof(FormCtrlForm).GetMethod("SetComboTarget", Hidden).Invoke(null, new object[] { data, targets, types, combo });
                    data.SetCtrlTarget(types[0], targets);
                    Assert.Single(data.ItemsPntList);
                    typeof(FormCtrlConfForm).GetMethod("ComboBox_AddItem", Hidden).Invoke(null, new object[] { data, targets, new FormCtrlItemType[0], false, new List<FormCtrlItemType>(), combo });
                    Assert.Equal("全管理点", combo.Items[0]);
                });
            }
        }

        [Fact]
        public void FormControl_DataMadeBeforeAnotherReadsTheSectionsStillGetsItsOwnList()
        {
            using (AppJob job = new AppJob(JobTests.DesignWithSections()))
            {
                DataCenter dc = job.DataCenter;
                DbAlignment road = DbAlignment.SearchDbByName(dc.DBConnection, "Main")[0];
                UiThread.Invoke(() =>
                {
                    dc.XSectType = XSectionControl.GetXSectTypeListByRoad(dc, road.AlignmentID)[0];
                    SelectRoad.SetSelectRoad(dc, road, DbHorizontal.SearchDB(dc.DBConnection, road.AlignmentID));
                    SelectRoad.SetupCadRoadData(dc);
                    // Two module data made before either reads its sections; the second reading first sets the
                    // shared read flag, and the first must still build its own list.
                    RecordModuleData first = new RecordModuleData(dc);
                    RecordModuleData second = new RecordModuleData(dc);
                    Assert.NotEmpty(second.XSectionList);
                    Assert.Equal(second.XSectionList.Count, first.XSectionList?.Count);
                });
            }
        }

        [Fact]
        public void FormControl_InspectPointWhoseCodeIsNotOnItsSectionLoadsWithNoControlPoint()
        {
            using (AppJob job = new AppJob())
            {
                UiThread.Invoke(() =>
                {
                    // FormCtrlPointViewForm.UpdateAll: an inspection point coded R9 on a section that has only R1.
                    RecordModuleData data = new RecordModuleData(job.DataCenter) { XSection = new XSection() };
                    data.XSection.ComposedPoints = new List<ComposedPoint> { new ComposedPoint { Code = "R1" } };
                    data.MeasurePointList.Add(new FormControlMeasurePoint(new DbFormControlMeasurePnt(), new SurveyCoordinate(),
                        FormControlMeasurePoint.MeasureSectionType.ByInspector) { TargetPointCode = "R9" });
                    data.SetInstance("R9", 0);
                    Assert.Equal(RecordModuleData.FormCtrlXSectionType.Inspect, data.TypeXSection);
                    Assert.True(data.CoordRec.IsEmpty());
                });
            }
        }

        [Fact]
        public void FormControl_UserSectionRecordsCodedAlikeAreAllListedInItsData()
        {
            using (AppJob job = new AppJob(JobTests.DesignWithSections()))
            {
                DataCenter dc = job.DataCenter;
                DbAlignment road = DbAlignment.SearchDbByName(dc.DBConnection, "Main")[0];
                XSection no1 = new XSection();
                UiThread.Invoke(() =>
                {
                    dc.XSectType = XSectionControl.GetXSectTypeListByRoad(dc, road.AlignmentID)[0];
                    SelectRoad.SetSelectRoad(dc, road, DbHorizontal.SearchDB(dc.DBConnection, road.AlignmentID));
                    int id = DbXSection.GetXSectionListFromDB(dc.DBConnection, dc.XSections.XSectionsID)[0].XSectionID;
                    XSectionControlEx.SetSelectedXSectionData(dc, no1, id, XSectionControl.GetBuildFormList(dc, id, dc.XSectType));
                });
                SetStation(dc, 0, 0, 0, 1.5);
                TSRawData[] raws = { AppJob.Measure(90, 90, 30, 0), AppJob.Measure(90, 90, 35, 0) };
                const BindingFlags Hidden = BindingFlags.Instance | BindingFlags.NonPublic;
                UiThread.Invoke(() =>
                {
                    // 任意の横断: the select page's OK, then the record page records points at 30 and 35 m, both
                    // coded R1, which SetAvairableMsrPnt joins to the R1 point of the page's section, NO.1.
                    FormCtrlData data = new FormCtrlData(dc) { StationSetup = new ObveDex.Mobile.App.StationSetup(dc) };
                    using (FormCtrlPageManage manager = new FormCtrlPageManage(data))
                    {
                        object select = data.GetPageInstance(FormCtrlPage.UserSelect);
                        select.GetType().GetMethod("Event_ButtonOK_Click", Hidden).Invoke(select, new object[] { null, EventArgs.Empty });
                        for (int i = 0; i < 2; i++)
                        {
                            double y = 30 + 5 * i;
                            data.ComposedPoint.SetComposedPoint(no1.ComposedPoints.Single(p => p.Code == "R1"));
                            data.FormControlMeasurePoint.SurveyCoordinate = new SurveyCoordinate(0, y, 0, "GEN" + y);
                            data.FormControlMeasurePoint.TargetPointCode = "R1";
                            data.FormControlMeasurePoint.ControlSectCumulative = data.FormControlMeasurePoint.MeasureCumulative = (Distance)y;
                            data.TSRawData = raws[i];
                            Assert.Equal(FormCtrlRecordStatus.OK, typeof(BaseRecordForm).GetMethod("CheckOverWrite", Hidden).Invoke(data.GetPageInstance(FormCtrlPage.Record), null));
                            object[] args = { FormCtrlRecordStatus.OK, false };
                            Assert.True((bool)typeof(BaseRecordForm).GetMethod("RecordMeasurePoint", Hidden).Invoke(data.GetPageInstance(FormCtrlPage.Record), args));
                        }
                    }
                    // データ ▸ 任意観測データ (DataEdit.FormCtrl_User, FormCtrlEditPageManage) reads the records.
                    RecordModuleData view = new RecordModuleData(dc) { WorkerType = FormControlMeasurePoint.MeasureSectionType.Any, RecordControl = new RecordControl(dc) };
                    view.UpdateDataList();
                    Assert.Equal(new[] { "GEN30", "GEN35" }, view.MeasurePointList.Select(p => p.SurveyCoordinate.PointName));
                });
            }
        }

        [Fact]
        public void FormControl_MeasuringPageShowsTheSenseOfEachDifference()
        {
            using (AppJob job = new AppJob())
            {
                SetStation(job.DataCenter, 0, 0, 0, 1.5);
                const BindingFlags Hidden = BindingFlags.Instance | BindingFlags.NonPublic;
                UiThread.Invoke(() =>
                {
                    // 設計値との差: the differences are magnitudes, their 高/低, 左/右, 前/後 in the info column (SetDiffPlan).
                    FormCtrlData data = new FormCtrlData(job.DataCenter) { StationSetup = new ObveDex.Mobile.App.StationSetup(job.DataCenter) };
                    using (FormCtrlPageManage manager = new FormCtrlPageManage(data))
                    {
                        BaseMeasureForm page = (BaseMeasureForm)data.GetPageInstance(FormCtrlPage.ControlMeasure);
                        manager.Show();
                        manager.MoveToThePage(page);
                        typeof(BaseMeasureForm).GetMethod("MoveMeasurePage", Hidden).Invoke(page, new object[] { (int)MeasureDataTool.MeasurePageIndexType.PageAdd0 });
                        Assert.True(((Control)typeof(BaseMeasureForm).GetField("label_Info1", Hidden).GetValue(page)).Visible);
                    }
                });
            }
        }

        [Fact]
        public void FormControl_SettingsKeepTheStoredSlopeLengthThreshold()
        {
            // The length check (RecordModuleData) takes the threshold that the settings hold, here 8 m, not 5.
            FormCtrlPrmIO prm = new FormCtrlPrmIO();
            prm.Read();
            Distance old = prm.SlopeLengthThreshold;
            prm.SlopeLengthThreshold = (Distance)8;
            prm.Write();
            try
            {
                FormCtrlPrmIO read = new FormCtrlPrmIO();
                read.Read();
                Assert.Equal(8d, (double)read.SlopeLengthThreshold, 6);
            }
            finally
            {
                prm.SlopeLengthThreshold = old;
                prm.Write();
            }
        }

        [Fact]
        public void AsBuiltCheck_GivesStationAndOffsetAgainstTheRoad()
        {
            // The design file's road "Main" runs straight from BP (0, 0) due east to EP (0, 100).
            using (AppJob job = new AppJob(ObveDex.Mobile.Tests.DBManager.JobDatabaseTests.DesignXml20))
            {
                DataCenter dc = job.DataCenter;
                // The road select screen makes the road current.
                DbAlignment road = DbAlignment.SearchDbByName(dc.DBConnection, "Main")[0];
                UiThread.Invoke(() => SelectRoad.SetSelectRoad(dc, road, DbHorizontal.SearchDB(dc.DBConnection, road.AlignmentID)));
                SetStation(dc, 0, 0, 0, 1.5);

                // SurveyAsBuilt.SurveyAsBuildMain: the section BP-EP of the road.
                AsBuiltData data = new AsBuiltData();
                data.DataCenter = dc;
                data.Clear();
                BaseCalcAsBuildModule module = new BaseCalcAsBuildModule(dc);
                Assert.True(module.FindDefaultBPEP());
                data.CumulativeBP = module.CumulativeBP;
                data.CumulativeEP = module.CumulativeEP;
                Assert.Equal(100, data.CumulativeEP.Data, 6);

                // AsBuiltWayForm.CalcRoadOffset: the design point at station 40, 3 m from the centre line.
                data.Width = (Distance)3;
                data.RoadPlan = new CalcAsBuildView(dc).CalcOffset((Distance)40, data.Width, data.Slant, data.Height);
                data.CumulativeDistPlan = (Distance)40;

                // AsBuiltResultsForm: a point measured at station 42.5, 3.5 m right of (south of) the centre line.
                data.AsBuildView = new CalcAsBuildView(dc);
                TSRawData raw = AppJob.Measure(Math.Atan2(42.5, -3.5) / Deg, 90, Math.Sqrt(42.5 * 42.5 + 3.5 * 3.5), 1.5);
                bool duplicate = false;
                Assert.True(data.CalcAsBuilt_Sv(raw, false, false, ref duplicate));
                Assert.Equal(42.5, data.RoadMeasure.CumulativeDist.Data, 4);
                Assert.Equal(3.5, data.RoadMeasure.OffsetDist.Data, 4);
                Assert.Equal(2.5, data.AsBuildView.CumulativeDistDiff.Data, 4);
                Assert.Equal(0.5, data.AsBuildView.CLLengthDiff.Data, 4);
                Assert.Equal(-0.5, data.AsBuildView.CoordDiff.Coordinate.N.Data, 4);
                Assert.Equal(2.5, data.AsBuildView.CoordDiff.Coordinate.E.Data, 4);
            }
        }
}
}
