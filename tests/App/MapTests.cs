using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Tests.Communications;
using ObveDex.Mobile.Tests.UIParts;
using ObveDex.Mobile.UIParts;
using Xunit;

namespace ObveDex.Mobile.Tests.App
{
    [Collection("UI")]
    public class MapTests
    {
        /// <summary>
        /// The overall map (MapAllForm, opened by AppMainData.MapView) draws the job's points:
        /// where each point lies on the map view, the drawn view is not blank.
        /// </summary>
        [Fact]
        public void OverallMap_DrawsTheJobsPoints()
        {
            using (AppJob job = new AppJob())
            {
                SurveyCoordinate[] points = { new SurveyCoordinate(1000, 2000, 50, "A"), new SurveyCoordinate(1080, 2060, 52, "B") };
                foreach (SurveyCoordinate point in points)
                {
                    CoordinateControl.AddToDB_ControlPoint(job.DataCenter, point, string.Empty);
                }
                // As the main module page manager does when a job is set up: the shared map takes its coordinates.
                using (System.ComponentModel.Container container = new System.ComponentModel.Container())
                {
                    new RoadCadComponent(container).RoadCadControl.InitializeCoordinateLayer(job.DataCenter);
                }
                MapAllForm map = null;
                UiScript script = new UiScript();
                script.Step(() =>
                {
                    RoadCadControl view = (RoadCadControl)typeof(MapAllForm).GetField("roadCadControl_Coord", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(map);
                    using (Bitmap bitmap = new Bitmap(view.Width, view.Height))
                    {
                        view.DrawToBitmap(bitmap, new Rectangle(0, 0, view.Width, view.Height));
                        Color background = bitmap.GetPixel(1, 1);
                        foreach (SurveyCoordinate point in points)
                        {
                            Point at = view.CoordinateToDevice(point.Coordinate);
                            Assert.True(at.X >= 3 && at.X <= view.Width - 4 && at.Y >= 3 && at.Y <= view.Height - 4, point.PointName + " at " + at + " outside the view " + view.Size);
                            bool drawn = false;
                            for (int x = at.X - 3; x <= at.X + 3; x++)
                            {
                                for (int y = at.Y - 3; y <= at.Y + 3; y++)
                                {
                                    drawn |= bitmap.GetPixel(x, y).ToArgb() != background.ToArgb();
                                }
                            }
                            Assert.True(drawn, point.PointName + " is not drawn at " + at);
                        }
                    }
                }).Run(() => map = new MapAllForm(job.DataCenter), f => map.ShowDialog());
                Assert.Empty(script.Dialogs);
            }
        }

        /// <summary>
        /// The profile (VerticalCadControl, on the overall map and MapVerticalForm) of a vertical
        /// with a curve (VCR 1000) at its middle PVI: the grade from the start to the curve is drawn
        /// straight, and only the curve itself as an arc.
        /// </summary>
        [Fact]
        public void Profile_DrawsTheGradeUpToACurveStraight()
        {
            string xml = ObveDex.Mobile.Tests.DBManager.JobDatabaseTests.DesignXml20.Replace("</rgm:Horizontal>", "</rgm:Horizontal><rgm:Vertical Name=\"V1\" CumulativeDist=\"0\" Length=\"100\">" +
                "<rgm:PVI PVIType=\"始点\"><rgm:PVIPnt CumulativeDist=\"0\" E=\"10\"/></rgm:PVI><rgm:PVI PVIType=\"中間点\"><rgm:PVIPnt CumulativeDist=\"50\" E=\"11\" VCR=\"1000\"/></rgm:PVI>" +
                "<rgm:PVI PVIType=\"終点\"><rgm:PVIPnt CumulativeDist=\"100\" E=\"10\"/></rgm:PVI></rgm:Vertical>");
            using (AppJob job = new AppJob(xml))
            {
                DataCenter dc = job.DataCenter;
                UiThread.Invoke(() =>
                {
                    // The road's vertical, as SelectRoad.SetSelectRoad sets it (without storing the road as selected).
                    DbHorizontal horizontal = DbHorizontal.SearchDB(dc.DBConnection, DbAlignment.SearchDbByName(dc.DBConnection, "Main")[0].AlignmentID);
                    dc.Vertical.VerticalID = DbVertical.GetVerticalListFromDB(dc.DBConnection, horizontal.HorizontalID)[0].VerticalID;
                    using (VerticalCadControl profile = new VerticalCadControl())
                    {
                        profile.SetupData(dc);
                        CadLineEntity[] lines = profile.GetEntityList().OfType<CadLineEntity>().ToArray();
                        Assert.Equal(0, lines.Single(l => (double)l.LocationStart.E == 0).Bulge);
                        Assert.Single(lines, l => l.Bulge != 0);
                    }
                });
            }
        }

        /// <summary>
        /// The overall map with the max circle on (a coordinate job): when the form is activated again
        /// (as after a dialog over it closes), the next paint gives back the view the user had zoomed to.
        /// </summary>
        [Fact]
        public void OverallMap_MaxCircleOn_ActivationKeepsTheUsersView()
        {
            using (AppJob job = new AppJob())
            {
                foreach (SurveyCoordinate point in new[] { new SurveyCoordinate(1000, 2000, 50, "A"), new SurveyCoordinate(1200, 2300, 52, "B") })
                {
                    CoordinateControl.AddToDB_ControlPoint(job.DataCenter, point, string.Empty);
                }
                using (System.ComponentModel.Container container = new System.ComponentModel.Container())
                {
                    new RoadCadComponent(container).RoadCadControl.InitializeCoordinateLayer(job.DataCenter);
                }
                MethodInfo setRegistry = typeof(BaseCadControl).GetMethod("SetRegistry", BindingFlags.Instance | BindingFlags.NonPublic);
                object maxCircle = Enum.Parse(typeof(BaseCadControl).GetNestedType("DisplayItem", BindingFlags.NonPublic), "MaxCircle");
                MapAllForm map = null;
                RoadCadControl view = null;
                Coordinate[] users = null;
                UiScript script = new UiScript();
                script.Step(() =>
                {
                    view = (RoadCadControl)typeof(MapAllForm).GetField("roadCadControl_Coord", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(map);
                    setRegistry.Invoke(view, new[] { maxCircle, true });
                    // The user zooms in on A; then the form is activated again.
                    view.ZoomWindow(new Coordinate(990, 1990, 0), new Coordinate(1010, 2010, 0));
                    users = view.GetCurrentViewport();
                    typeof(MapAllForm).GetMethod("OnActivated", BindingFlags.Instance | BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(map, null);
                    view.Refresh();
                }).Step(() =>
                {
                    setRegistry.Invoke(view, new[] { maxCircle, false });
                    Coordinate[] now = view.GetCurrentViewport();
                    for (int i = 0; i < users.Length; i++)
                    {
                        Assert.True(Math.Abs((double)now[i].N - (double)users[i].N) < 0.01 && Math.Abs((double)now[i].E - (double)users[i].E) < 0.01,
                            "view " + (double)now[i].N + "," + (double)now[i].E + " instead of " + (double)users[i].N + "," + (double)users[i].E);
                    }
                }).Run(() => map = new MapAllForm(job.DataCenter), f => map.ShowDialog());
                // The view saved on closing is forgotten, as when another job is opened.
                MapAllForm.Clear();
                Assert.Empty(script.Dialogs);
            }
        }

        /// <summary>
        /// The as-built guide diagram (AsBuiltWayForm) in 3D is the slope diagram, not the 2D one.
        /// </summary>
        [Fact]
        public void AsBuiltDiagram_In3D_IsNotThe2DDiagram()
        {
            UiThread.Invoke(() =>
            {
                using (BasePictureBox box = new BasePictureBox())
                {
                    box.Size = new Size(160, 120);
                    Func<Dimention, string> draw = dimention =>
                    {
                        using (Bitmap bitmap = new Bitmap(box.Width, box.Height))
                        {
                            using (Graphics graphics = Graphics.FromImage(bitmap))
                            {
                                graphics.Clear(Color.White);
                                AsBuiltData data = new AsBuiltData();
                                data.Dimention = dimention;
                                AsBuiltDraw.Draw(new DrawDraw(graphics, box), data);
                            }
                            List<int> pixels = new List<int>();
                            for (int x = 0; x < bitmap.Width; x++)
                            {
                                for (int y = 0; y < bitmap.Height; y++)
                                {
                                    pixels.Add(bitmap.GetPixel(x, y).ToArgb());
                                }
                            }
                            return string.Join(",", pixels);
                        }
                    };
                    Assert.NotEqual(draw(Dimention.Dimention_2D), draw(Dimention.Dimention_3D));
                }
            });
        }

        /// <summary>
        /// The stake-out result map (BaseStakeoutResultForm.DrawNormal, on the division stake-out
        /// results) marks a finished point's staked position although no mark was drawn before.
        /// </summary>
        [Fact]
        public void StakeoutResultMap_FinishedPoint_IsMarkedAtItsStakedPosition()
        {
            using (AppJob job = new AppJob())
            {
                UiThread.Invoke(() =>
                {
                    DivisionData data = new DivisionData();
                    data.DataCenter = job.DataCenter;
                    using (BaseStakeoutResultForm form = new BaseStakeoutResultForm(data, false))
                    {
                        BaseStakeoutInfo info = new BaseStakeoutInfo(new SurveyCoordinate(1000, 2000, 0, "S1"));
                        info.MeasureCoordinate = new SurveyCoordinate(1000.02, 2000.01, 0, "S1");
                        info.TsRawData = new TSRawData();
                        typeof(BaseStakeoutResultForm).GetMethod("DrawNormal", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { info });
                        RoadCadControl view = (RoadCadControl)typeof(BaseStakeoutResultForm).GetField("roadCadControl", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                        Assert.Single(view.GetEntityList().OfType<CadIconEntity>(), icon => (double)icon.Location.N == 1000.02 && (double)icon.Location.E == 2000.01);
                    }
                });
            }
        }

        /// <summary>
        /// The road list stake-out (RoadListSelectForm) with the filter "within 10 m of the station":
        /// after the station is set up again at the other section, that section's points are listed,
        /// though the first rebuild, at NO.1, had left them out.
        /// </summary>
        [Fact]
        public void RoadListStakeout_StationSetUpAgainElsewhere_ListsThePointsNearItAgain()
        {
            using (AppJob job = new AppJob(JobTests.DesignWithSections()))
            {
                DataCenter dc = job.DataCenter;
                RoadListSortPrmIO saved = new RoadListSortPrmIO();
                saved.Read();
                object roadName = RegistryMgr.GetValue("Project", "RoadName", null);
                try
                {
                    RoadListSortPrmIO prm = new RoadListSortPrmIO();
                    prm.Read();
                    prm.FilterStation = true;
                    prm.FilterUnMeasured = false;
                    prm.DistanceFromStation = (Distance)10d;
                    prm.Write();
                    UiThread.Invoke(() =>
                    {
                        // SelectRoad OK, then RoadListChoiceForm OK with every point of the road checked.
                        DbAlignment road = DbAlignment.SearchDbByName(dc.DBConnection, "Main")[0];
                        dc.XSectType = XSectionControl.GetXSectTypeListByRoad(dc, road.AlignmentID)[0];
                        SelectRoad.SetSelectRoad(dc, road, DbHorizontal.SearchDB(dc.DBConnection, road.AlignmentID));
                        new RoadCadComponent(new System.ComponentModel.Container()).SetupRoadData(dc);
                        RoadListData data = new RoadListData();
                        data.DataCenter = dc;
                        data.XSectionList = XSectionControlEx.GetXsectionList(dc, (Distance)0d, (Distance)100d, 0, dc.XSectType);
                        data.CreateStakeoutInfoList();
                        data.ReadFromDB();
                        Coordinate at1 = data.StakeoutInfoList.First(i => i.CenterPointName == "NO.1").StakeoutCoordinate.Coordinate;
                        Coordinate at2 = data.StakeoutInfoList.First(i => i.CenterPointName == "NO.2+10").StakeoutCoordinate.Coordinate;
                        using (RoadListSelectForm form = new RoadListSelectForm(data))
                        {
                            MethodInfo rebuild = typeof(RoadListSelectForm).GetMethod("UpdateVirtualList", BindingFlags.Instance | BindingFlags.NonPublic);
                            MeasureTests.SetStation(dc, (double)at1.N, (double)at1.E, 10, 1.5);
                            rebuild.Invoke(form, null);
                            Assert.DoesNotContain(data.StakeoutInfoList, i => i.CenterPointName == "NO.2+10");
                            MeasureTests.SetStation(dc, (double)at2.N, (double)at2.E, 10, 1.5);
                            rebuild.Invoke(form, null);
                            Assert.Contains(data.StakeoutInfoList, i => i.CenterPointName == "NO.2+10");
                            Assert.DoesNotContain(data.StakeoutInfoList, i => i.CenterPointName == "NO.1");
                        }
                    });
                }
                finally
                {
                    saved.Write();
                    RegistryMgr.SetValue("Project", "RoadName", roadName);
                }
            }
        }

        /// <summary>
        /// The overall map of a coordinate job, with both the coordinate item (on) and the max-circle
        /// item (off) in its menu: the coordinate layers brought back from the menu are shown, as the
        /// coordinate item says.
        /// </summary>
        [Fact]
        public void OverallMap_CoordinateLayersFromTheMenu_FollowTheCoordinateItem()
        {
            using (AppJob job = new AppJob())
            {
                CoordinateControl.AddToDB_ControlPoint(job.DataCenter, new SurveyCoordinate(1000, 2000, 50, "A"), string.Empty);
                using (System.ComponentModel.Container container = new System.ComponentModel.Container())
                {
                    new RoadCadComponent(container).RoadCadControl.InitializeCoordinateLayer(job.DataCenter);
                }
                MapAllForm map = null;
                UiScript script = new UiScript();
                script.Step(() =>
                {
                    RoadCadControl view = (RoadCadControl)typeof(MapAllForm).GetField("roadCadControl_Coord", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(map);
                    Assert.Equal(new[] { true, false }, new[] { ObveDex.Mobile.App.Properties.Resources.MenuItem_Coord, ObveDex.Mobile.App.Properties.Resources.MenuItem_MaxCircl }
                        .Select(text => view.UserMenuItems.Single(i => i.Text == text).Checked));
                    view.EnabledCoordinateLayer_FromUserMenuItems();
                    CadLayer points = (CadLayer)typeof(BaseCadControl).GetProperty("LayerCoordinateCP", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
                    Assert.True(points.Visible);
                }).Run(() => map = new MapAllForm(job.DataCenter), f => map.ShowDialog());
                MapAllForm.Clear();
                Assert.Empty(script.Dialogs);
            }
        }

        /// <summary>
        /// The centre line drawn on a map (RoadCadControl.DrawCenterLine, as the road and result maps
        /// call it) when the job's database fails: the failure reaches the caller, which reports it,
        /// and the road keeps its length.
        /// </summary>
        [Fact]
        public void CentreLine_DatabaseFailure_ReachesTheCallerAndKeepsTheRoadsLength()
        {
            using (AppJob job = new AppJob(JobTests.DesignWithSections()))
            {
                DataCenter dc = job.DataCenter;
                UiThread.Invoke(() =>
                {
                    dc.Horizontal = DbHorizontal.SearchDB(dc.DBConnection, DbAlignment.SearchDbByName(dc.DBConnection, "Main")[0].AlignmentID);
                    using (RoadCadControl view = new RoadCadControl())
                    {
                        dc.DBConnection.Close();
                        try
                        {
                            Assert.ThrowsAny<Exception>(() => view.DrawCenterLine(dc));
                        }
                        finally
                        {
                            dc.DBConnection.Open();
                        }
                    }
                    Assert.Equal(100d, (double)dc.Horizontal.Length);
                });
            }
        }
    }
}
