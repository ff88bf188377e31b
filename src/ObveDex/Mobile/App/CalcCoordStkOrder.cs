/*
 * Orders survey points into a visiting sequence by horizontal distance. The first point is the one
 * nearest to, or farthest from, the TS coordinate. After that, each step appends whichever
 * remaining point is nearest to the point just chosen. SortCommon drives the loop,
 * GetNextPointIndex does a linear scan for the chosen extreme, and UpdateSurveyCoordList moves one
 * item from the source list to the result. The caller's list is emptied as a side effect.
 */
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;


namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 座標情報の並び順を計算するクラス。
    /// </summary>
    /// <remarks>
    /// 計算は、TSからの水平距離に基づいて行われる。
    /// </remarks>
    public class CalcCoordStkOrder
    {
        enum SortWay
        {
            NearestFromTS = 0,
            FarestFromTs
        }

        enum TargetDistType
        {
            Nearest = 0,
            Farest
        }

        /// <summary>
        /// TSから最短の順でソートする
        /// </summary> 
        public static List<SurveyCoordinate> SortFromNearstTs(
            Coordinate            TsCoord,
            List<SurveyCoordinate> SrcCoordList)
        {
            return SortCommon(TsCoord, SrcCoordList, SortWay.NearestFromTS);
        }

        /// <summary>
        /// TSから最長の順でソートする
        /// </summary> 
        public static List<SurveyCoordinate> SortFromFarestTs(
            Coordinate            TsCoord,
            List<SurveyCoordinate> SrcCoordList)
        {
            return SortCommon(TsCoord, SrcCoordList, SortWay.FarestFromTs);
        }


        private static List<SurveyCoordinate> SortCommon(       
            Coordinate tsCoord, 
            List<SurveyCoordinate> CoordList,
            SortWay way)
        {
            List<SurveyCoordinate> DestCoordList = new List<SurveyCoordinate>();
            if (CoordList.Count == 0)
                return DestCoordList;

            // Only this first pick depends on the sort direction; every later pick is the nearest
            // neighbour. With the TS at the origin and points at x = 1, 5 and 6, the far sort
            // gives 6, 5, 1 and the near sort gives 1, 5, 6.
            int index = GetNextPointIndex(tsCoord, CoordList,(way==SortWay.NearestFromTS) ? TargetDistType.Nearest : TargetDistType.Farest);
            
            // The coordinate must be read before the update removes the item, because RemoveAt
            // shifts later items down.
            Coordinate coord = CoordList[index].Coordinate;            
            UpdateSurveyCoordList(CoordList, DestCoordList, index);

            // Each pass removes one item, so a list of n points runs this loop n−1 times.
            while (CoordList.Count != 0)
            {
                int next = GetNextPointIndex(coord, CoordList, TargetDistType.Nearest);
                coord = CoordList[next].Coordinate;
                UpdateSurveyCoordList(CoordList, DestCoordList, next);
            }
            return DestCoordList;
        }

        /// <summary>
        /// 基準座標から最短または最長の座標を持つインデックスを返す
        /// </summary>
        private static int GetNextPointIndex(
            Coordinate TarCoord, 
            List<SurveyCoordinate> CoordList,   
            TargetDistType type )
        {            
            int next = 0;   
            // The starting value is a sentinel: 9999999 for nearest and 0 for farthest.
            // Comparisons are strict, so a tie keeps the earlier index. If nothing beats the
            // sentinel, index 0 is returned.
            Distance bestDist = (Distance)((type == TargetDistType.Nearest) ? 9999999 : 0);
            int i = 0;
            foreach (SurveyCoordinate surveyCoord in CoordList)
            {
                Distance dist = TarCoord.CalcHorizontalDistance(surveyCoord.Coordinate);
                if (type == TargetDistType.Nearest  && (double)dist < (double)bestDist)               //最短
                {
                    bestDist = dist;
                    next = i;
                }
                if ( type == TargetDistType.Farest && (double)dist > (double)bestDist)               //最長
                {
                    bestDist = dist;
                    next = i;
                }
                i++;
            }
            return next;
        }

        /// <summary>
        /// ソート済みリストに登録し、元リストから探索中のリストを削除する。
        /// </summary>
        private static void UpdateSurveyCoordList(
            List<SurveyCoordinate> SrcCoordList, 
            List<SurveyCoordinate> DestCoordList, 
            int index)
        {
            DestCoordList.Add(SrcCoordList[index]);
            // The item is removed after it is copied, so the next scan cannot pick it again.
            SrcCoordList.RemoveAt(index);
        }
    }
}
