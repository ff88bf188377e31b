/*
 * Several instrument setups are joined into one frame for drawing. The first setup's coordinates
 * are taken as they are. Each later setup is placed at the point where the previous setup observed
 * it, then turned so that its backsight lands on the previous instrument. GetAllCoord walks the
 * setups in order, and Offset2Coord moves and turns one setup's observed points.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ObveDex.Mobile.App
{
    public static class TsuikaiCadDrawTools
    {
        /// <summary>
        /// CAD表示のための全ての座標を指定されたリストから取得する
        /// </summary>
        /// <param name="iInstCoordList">追加観測で使用された設置の独自座標のリスト</param>
        /// <param name="iSvyLocalCoordJag">観測座標のリストのリスト</param>
        /// <param name="oInstCoordList">表示するための設置座標をセットアップされた座標に変換したリスト</param>
        /// <param name="oSvyCoordJag">表示するための視準点座標をセットアップされた座標に変換したリストのリスト</param>

        internal static void GetAllCoord(
            List<SurveyCoordinate> iInstCoordList,
            List<List<SurveyCoordinate>> iSvyLocalCoordJag,
            out List<SurveyCoordinate> oInstCoordList,
            out List<List<SurveyCoordinate>> oSvyCoordJag)
        {
            oInstCoordList = new List<SurveyCoordinate>();
            oSvyCoordJag = new List<List<SurveyCoordinate>>();

            // Both input lists must be non-empty, since First throws on an empty list, and
            // iSvyLocalCoordJag needs at least as many lists as iInstCoordList.
            oInstCoordList.Add(new SurveyCoordinate(iInstCoordList.First()));
            oSvyCoordJag.Add(new List<SurveyCoordinate>(iSvyLocalCoordJag.First()));

            for (int i = 1; i < iInstCoordList.Count; i++)
            {
                string CurrentInstName = iInstCoordList[i].PointName;
                // Setup i must appear among the previous setup's placed observations, and the
                // previous setup among setup i's local observations. If either link is missing,
                // the method returns with only the setups joined so far.
                int CurrentIdx = oSvyCoordJag[i - 1].FindIndex(SvyCoord => SvyCoord.PointName == CurrentInstName);

                string PrevInstName = iInstCoordList[i - 1].PointName;
                int PrevIdx = iSvyLocalCoordJag[i].FindIndex(SvyCoord => SvyCoord.PointName == PrevInstName);

                if (CurrentIdx == -1 || PrevIdx == -1) return;

                AngleDist CurrentAngleDist = new AngleDist();
                // The angle from the previous instrument to the current one, plus π, gives the
                // back angle used to turn setup i's local points about the current instrument's
                // new position.
                BasicCalc2D.GetAngleDistFromCoord(oInstCoordList[i - 1].Coordinate, oSvyCoordJag[i - 1][CurrentIdx].Coordinate, out CurrentAngleDist);

                oInstCoordList.Add(new SurveyCoordinate(oSvyCoordJag[i - 1][CurrentIdx]));
                List<SurveyCoordinate> templist = Offset2Coord(
                                                      iSvyLocalCoordJag[i],
                                                      oInstCoordList[i].Coordinate,
                                                      CurrentAngleDist.HaVal + (Angle)Math.PI,
                                                      PrevIdx,
                                                      oInstCoordList[i - 1].Coordinate);

                oSvyCoordJag.Add(templist);

            }

        }

        /// <summary>
        /// Each point is shifted by the instrument position and then rotated about it. The point at
        /// ForceChgIndex is instead set to ForceChgCoord, which pins the backsight exactly on the
        /// previous instrument.
        /// </summary>
        private static List<SurveyCoordinate> Offset2Coord(List<SurveyCoordinate> SvyCoordList, Coordinate offsetCood, Angle offsetAngle, int ForceChgIndex, Coordinate ForceChgCoord)
        {
            List<SurveyCoordinate> retSvyCoordList = new List<SurveyCoordinate>();

            for (int j = 0; j < SvyCoordList.Count; j++)
            {
                SurveyCoordinate newSvyCoord = new SurveyCoordinate(SvyCoordList[j]);

                if (j == ForceChgIndex)
                {
                    newSvyCoord.Coordinate = ForceChgCoord;
                }
                else
                {
                    newSvyCoord.Coordinate += offsetCood;
                    newSvyCoord.Coordinate = newSvyCoord.Coordinate.Rotate(offsetCood, offsetAngle);
                }
                retSvyCoordList.Add(newSvyCoord);
            }

            return retSvyCoordList;

        }
    }

}
