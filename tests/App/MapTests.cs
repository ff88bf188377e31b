using System.Drawing;
using System.Reflection;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Tests.UIParts;
using Xunit;

namespace ObveDex.Mobile.Tests.App
{
    [Collection("UI")]
    public class MapTests
    {
        /// <summary>
        /// The overall map (029 MapAllForm, opened by AppMainData.MapView) draws the job's points:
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
    }
}
