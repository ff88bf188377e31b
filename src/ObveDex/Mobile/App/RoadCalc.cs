/*
 * Static road-geometry helpers that convert between observed coordinates and positions along the
 * horizontal alignment held in a BaseDataCenter. The CalcAsBuilt overloads all funnel into the
 * five-argument one. It searches a station window with RoadCalculator.SearchPoint and, on failure,
 * returns null, optionally after a warning box. The CalcCoordinate overloads go the other way,
 * from a station or a No.-plus pair and an offset to a RoadPosition, and return null on any
 * failure. CalcCenterComposedPoint reads the cross-section list from a freshly built
 * RoadCadComponent and interpolates the centerline composed point between two cross sections.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Calculation;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.App;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 道路系演算用クラスです。
    /// </summary>
    public static class RoadCalc
    {
        /// <summary>
        /// 基準点からの演算
        /// 中心線位置を取得します。
        /// </summary>
        /// <param name="dc">座標データ保管クラス</param>
        /// <param name="coord">観測座標値</param>
        /// <param name="startCumulative">演算開始側追加距離</param>
        /// <param name="endCumulative">演算終了側追加距離</param>
        /// <param name="errorMessage">エラーメッセージを表示するかどうか</param>
        /// <returns></returns>
        public static RoadPosition CalcAsBuilt(BaseDataCenter dc, Coordinate coord, Distance startCumulative, Distance endCumulative, bool errorMessage)
        {
            try
            {
                // An empty start station defaults to the start of the horizontal alignment.
                if (!startCumulative.HasValue)
                {
                    startCumulative = dc.Horizontal.CumulativeDist;
                }

                // An empty end station defaults to start plus alignment length; for example, start
                // 100 and length 250 give 350.
                if (!endCumulative.HasValue)
                {
                    endCumulative = dc.Horizontal.CumulativeDist + dc.Horizontal.Length;
                }

                //探索範囲の余裕は線形長の1%（0.01～1.0）
                Distance temp = dc.Horizontal.Length * 0.01f;
                // Worked clamp: length 50 gives 0.5 (kept), length 500 gives 5 (capped at 1.0),
                // and length 0.5 gives 0.005 (raised to 0.01).
                if (temp > 1.0f)
                {
                    temp = 1.0f;
                }
                if (temp < 0.01)
                {
                    temp = 0.01f;
                }

                // The window is widened by temp on both sides so points just past either end still
                // resolve. With start 100, end 350 and temp 1.0, the search covers 99 to 351.
                var position = RoadCalculator.SearchPoint(
                    coord,                          //検索点
                    startCumulative - temp,         //演算開始側追加距離-temp
                    endCumulative + temp,           //演算終了側追加距離+temp
                    dc.CoordinateControlList.ListEM, //レベル補正後の位置
                    dc.CoordinateControlList.ListGM, //平面補正後の位置
                    dc.AlignmentValid               //高さ演算仕様が有効かどうか
                    );
                if (position == null)
                {
                    // Thrown only to reach the catch below, which turns it into a null return.
                    throw new DCException(DCException.IDType.ErrorCalcRoad);
                }

                // The center elevation is replaced only when the observed coordinate has a Z;
                // otherwise the center coordinate stays as SearchPoint returned it.
                if (coord.Z.HasValue)
                {
                    Distance z = Distance.DataEmpty;

                    // With a vertical alignment (nonzero VerticalID), the elevation is computed
                    // from the PVI points at the found station; without one, the observed Z is
                    // reused.
                    if (dc.Vertical.VerticalID != 0)
                    {
                        z = RoadCalculator.CalcElevation(position.CumulativeDist, dc.PVIPntList, false);
                    }
                    else
                    {
                        z = coord.Z;
                    }

                    // A new Coordinate is built from the found N and E with the chosen elevation
                    // and assigned back to the position.
                    Coordinate c = new Coordinate(position.CenterCoord.N, position.CenterCoord.E, z);
                    position.CenterCoord = c;
                }

                return new RoadPosition(position, dc);
            }
            catch
            {
                // Every exception in the try ends here, including the one thrown above, and the
                // message box appears only when errorMessage is true.
                if (errorMessage)
                {
                    MesBox.Show(Resources.MessageFailCalc, System.Windows.Forms.MessageBoxIcon.Warning);
                }
                return null;
            }
        }

        /// <summary>
        /// 基準点からの演算
        /// 中心線位置を取得します。
        /// </summary>
        /// <param name="dc">座標データ保管クラス</param>
        /// <param name="coord">観測座標値</param>
        /// <param name="startCumulative">演算開始側追加距離</param>
        /// <param name="endCumulative">演算終了側追加距離</param>
        /// <returns></returns>
        public static RoadPosition CalcAsBuilt(BaseDataCenter dc, Coordinate coord, Distance startCumulative, Distance endCumulative)
        {
            // Shows the warning on failure.
            return CalcAsBuilt(dc, coord, startCumulative, endCumulative, true);
        }

        /// <summary>
        /// 基準点からの演算
        /// 中心線位置を取得します。
        /// </summary>
        /// <param name="dc">座標データ保管クラス</param>
        /// <param name="coord">観測座標値</param>
        /// <returns></returns>
        public static RoadPosition CalcAsBuilt(BaseDataCenter dc, Coordinate coord, bool errorMessage)
        {
            DbHorizontal h = null;
            h = dc.Horizontal;
            // Without a horizontal alignment this returns null before the search and never shows a
            // message, even when errorMessage is true.
            if (h == null || h.HorizontalID == 0)
            {
                return null;
            }

            // The search window is the full alignment, from its start station to start plus
            // length.
            Distance startCumulative = h.CumulativeDist;
            Distance endCumulative = h.CumulativeDist + h.Length;

            return CalcAsBuilt(dc, coord, startCumulative, endCumulative, errorMessage);
        }

        /// <summary>
        /// 基準点からの演算
        /// 中心線位置を取得します。
        /// </summary>
        /// <param name="dc">座標データ保管クラス</param>
        /// <param name="coord">観測座標値</param>
        /// <returns></returns>
        public static RoadPosition CalcAsBuilt(BaseDataCenter dc, Coordinate coord)
        {
            // Uses the full alignment and shows a warning on failure.
            return CalcAsBuilt(dc, coord, true);
        }

        /// <summary>
        /// 基準点からの演算
        /// オフセットした位置を取得します
        /// </summary>
        /// <param name="dc">座標データ保管クラス</param>
        /// <param name="cumulativeDist">演算基準点距離標</param>
        /// <param name="offset">オフセット値</param>
        /// <returns></returns>
        public static RoadPosition CalcCoordinate(BaseDataCenter dc, Distance cumulativeDist, Distance offset)
        {
            try
            {
                //道路中心線がない場合
                if (dc.Horizontal.HorizontalID == 0)
                {
                    // Returned before any geometry call, so callers get null both for a missing
                    // alignment and for a failed calculation.
                    return null;
                }

                List<DbPVIPnt> pVIPntlist = null;

                // The PVI list stays null when there is no vertical alignment (VerticalID 0), and
                // that null is passed on to RoadCalculator.CalcCoordinate.
                if (dc.Vertical.VerticalID != 0)
                {
                    pVIPntlist = dc.PVIPntList;
                }

                var position = RoadCalculator.CalcCoordinate(
                    cumulativeDist,      //距離標
                    offset,              //オフセット
                    dc.CoordinateControlList.ListEM, //レベル補正後の位置
                    dc.CoordinateControlList.ListGM, //平面補正後の位置
                    pVIPntlist,          //PVI点リスト
                    dc.AlignmentValid,   //高さ演算仕様が有効かどうか
                    false               //側線の演算結果について判定する場合はtrue
                );
                if (position == null)
                {
                    return null;
                }

                return new RoadPosition(position, dc);
            }
            catch
            {
                // Any exception gives null silently; unlike CalcAsBuilt, no message is shown.
                return null;
            }
        }

        /// <summary>
        /// 基準点からの演算
        /// オフセットした位置を取得します
        /// </summary>
        /// <param name="dc">座標データ保管クラス</param>
        /// <param name="no">Ｂｒ始点からの番号(例:No.1+5 の場合1を設定)</param>
        /// <param name="addDist">道路平面線形始点から追加する距離(例:No.1+5.123 の場合 0.123を設定)</param>
        /// <param name="offset">オフセット値</param>
        /// <returns></returns>
        public static RoadPosition CalcCoordinate(BaseDataCenter dc, int no, Distance addDist, Distance offset)
        {
            try
            {
                //道路中心線がない場合
                if (dc.Horizontal.HorizontalID == 0)
                {
                    return null;
                }

                List<DbPVIPnt> pVIPntlist = null;

                if (dc.Vertical.VerticalID != 0)
                {
                    pVIPntlist = dc.PVIPntList;
                }

                // NumberPoint turns no and addDist into a cumulative station using the horizontal
                // alignment and BrakeList. If that conversion reports false, null is returned
                // before any geometry call.
                NumberPoint numberPoint = new NumberPoint(dc.Horizontal, dc.BrakeList);

                if (!numberPoint.CalcCumulativeDist(no, addDist))
                {
                    return null;
                }

                var position = RoadCalculator.CalcCoordinate(
                    numberPoint.CumulativeDist,      //距離標
                    offset,              //オフセット
                    dc.CoordinateControlList.ListEM, //レベル補正後の位置
                    dc.CoordinateControlList.ListGM, //平面補正後の位置
                    pVIPntlist,          //PVI点リスト
                    dc.AlignmentValid,    //高さ演算仕様が有効かどうか
                    false               //側線の演算結果について判定する場合はtrue
                );
                if (position == null)
                {
                    return null;
                }

                return new RoadPosition(position, dc);
            }
            catch
            {
                return null;
            }
        }

        //道路管理シートのDataGridからXSectionData取得
        //element、XS自動設置、XS選択で利用
        //ページをまたいで使うのでstatic
        public static List<XSectionData> GetXSectionDataFromRoadCadComponent()
        {
            // Each call builds a new Container and RoadCadComponent and returns the cross-section
            // list exposed by its RoadCadControl.
            System.ComponentModel.IContainer components = null;

            components = new System.ComponentModel.Container();
            RoadCadComponent roadCadComponent = new RoadCadComponent(components);

            return roadCadComponent.RoadCadControl.XSectionDataAll;
        }

        /// <summary>
        /// 位置から中心での構成点を取得する
        /// </summary>
        /// <param name="instance">座標データ保管クラス</param>
        /// <param name="roadPos">位置情報</param>
        /// <returns></returns>
        public static ComposedPoint CalcCenterComposedPoint(BaseDataCenter instance, RoadPosition roadPos)
        {
            try
            {
                //リストを取得
                System.ComponentModel.IContainer components = null;

                components = new System.ComponentModel.Container();
                RoadCadComponent roadCadComponent = new RoadCadComponent(components);

                // This is the same cross-section source as GetXSectionDataFromRoadCadComponent,
                // and the lookup below walks it by index as a list in ascending station order.
                List<XSectionData> xSectionDataAll = roadCadComponent.RoadCadControl.XSectionDataAll;

                // A null roadPos leaves dist empty; the check below catches that case, so it never
                // reaches the station comparison.
                Distance dist = roadPos != null ? roadPos.CumulativeDist : Distance.DataEmpty;

                ComposedPoint cp = null;

                //リスト内に何もない時と、中心線データがない時は初期点だけ返す。
                if (instance.Horizontal.HorizontalID == 0
                    || xSectionDataAll.Count == 0
                    || roadPos == null)
                {
                    // The fallback point sits on the centerline with CLLength 0. With a null
                    // roadPos it has neither Height nor Coordinate set.
                    cp = new ComposedPoint();
                    cp.CLLength = 0;
                    if (roadPos != null)
                    {
                        cp.Height = roadPos.CenterCoord.Z;
                        cp.Coordinate = new Coordinate(roadPos.CenterCoord.N, roadPos.CenterCoord.E, roadPos.CenterCoord.Z);
                    }
                    return cp;
                }

                //含むかどうか
                bool isInside = false;
                // i is declared outside the loop because its final value selects the pair of cross
                // sections used for interpolation.
                int i = 0;

                //一覧更新区間の抽出
                for (i = 0; i < xSectionDataAll.Count; i++)
                {
                    //距離標が一致
                    if (RoundCalc.Compare(dist, xSectionDataAll[i].XSection.CumulativDist) == 0)
                    {
                        //構成点初期化
                        cp = new ComposedPoint(DbComposedPnt.SearchDB(instance.DBConnection, xSectionDataAll[i].XSection.CenterComposedPoint.ComposedPntID));
                        // An exact station match, as RoundCalc.Compare judges it, returns the
                        // stored composed point from the database with the coordinate copied from
                        // the list's center point.
                        cp.Coordinate = new Coordinate(xSectionDataAll[i].XSection.CenterComposedPoint.Coordinate.N, xSectionDataAll[i].XSection.CenterComposedPoint.Coordinate.E, xSectionDataAll[i].XSection.CenterComposedPoint.Coordinate.Z);
                        return cp;
                    }
                    //指定距離より大きければ抜ける
                    if (dist < xSectionDataAll[i].XSection.CumulativDist)
                    {
                        //iが0であれば、始点より小さいため、一番目を適用
                        if (i == 0)
                        {
                            // dist lies before the first cross section, so i stays 0 and isInside
                            // stays false; i is moved to 1 below.
                            break;
                        }
                        //iが1以上先に進んでいれば、始点より大きい
                        //直近にマッチするiで間違いない
                        isInside = true;
                        // Here section i is the first one past dist, and section i-1 is the last
                        // one before it.
                        break;
                    }
                }

                //行が1行しかない場合(判定以前はエラーが起こるので、除外)
                if (xSectionDataAll.Count == 1)
                {
                   // With a single cross section there is no pair to interpolate, so its stored
                   // center point is returned. Its coordinate is taken at its CLLength offset from
                   // the centerline at dist, or is the centerline point itself when CLLength is 0.
                   cp = new ComposedPoint(DbComposedPnt.SearchDB(instance.DBConnection, xSectionDataAll[0].XSection.CenterComposedPoint.ComposedPntID));

                   if (xSectionDataAll[0].XSection.CenterComposedPoint.CLLength != 0)
                   {
                       //1行のときには、中心線からのオフセットが”ない”ので、行数が2以上のときには、無視する。
                       RoadPosition distRoad = RoadCalc.CalcCoordinate(instance, dist, xSectionDataAll[0].XSection.CenterComposedPoint.CLLength);
                       cp.Coordinate = new Coordinate(distRoad.OffsetCoord.N, distRoad.OffsetCoord.E, distRoad.OffsetCoord.Z);
                   }
                   else
                   {
                       cp.Coordinate = new Coordinate(roadPos.CenterCoord.N, roadPos.CenterCoord.E, roadPos.CenterCoord.Z);
                   }
                   return cp;
                }

                //間に存在しない場合
                if (!isInside)
                {
                    //一番したより下
                    if (dist > xSectionDataAll[xSectionDataAll.Count - 1].XSection.CumulativDist)
                    {
                        // When dist is past the last section, the loop ended without a break and i
                        // equals Count, so i is pulled back to the last index. Sections Count-2
                        // and Count-1 are then extrapolated beyond the last station.
                        i = xSectionDataAll.Count - 1;
                    }
                    else if (dist < xSectionDataAll[0].XSection.CumulativDist)
                    {
                        if (i == 0)
                        {
                            // For dist before the first section, the first two sections are used,
                            // and x1 below becomes negative, extrapolating backwards.
                            i = 1;
                        }
                    }
                }

				//次の点、前の点
                ComposedPoint pnt1 = xSectionDataAll[i].XSection.CenterComposedPoint;
				// pnt1 is the section at or after dist, and pnt2 is the one before it.
				ComposedPoint pnt2 = xSectionDataAll[i-1].XSection.CenterComposedPoint;

                //もし
                // ┌pnt1
                // │ posision
                // └pnt2
                //の時、直線状なので、中心でOK

                double x1 = 0;
                // These defaults leave pnt1's CLLength and Height unchanged when pnt2 is null,
                // since x1 is 0 and x1Cl equals x2Cl.
                double x2 = double.MaxValue;

                // x2Cl and y2 stay at pnt1's values, while x1Cl and y1 are replaced by pnt2's
                // below, giving a start and an end for linear interpolation.
                double x1Cl = (double)pnt1.CLLength;
                double x2Cl = (double)pnt1.CLLength;

                double y1 = (double)pnt1.Height;
                double y2 = (double)pnt1.Height;

                var code = pnt1.Code;

                if (pnt2 != null)
                {
                    //2点ともに取得できた場合
                    x1Cl = (double)pnt2.CLLength;
                    y1 = (double)pnt2.Height;
                    // x2 is the station span between the two sections, and x1 is how far dist lies
                    // past the earlier one.
                    x2 = (double)(xSectionDataAll[i].XSection.CumulativDist - xSectionDataAll[i - 1].XSection.CumulativDist);
                    x1 = (double)(dist - xSectionDataAll[i - 1].XSection.CumulativDist);
                }

                double xDiff = x2Cl - x1Cl;
                double yDiff = y2 - y1;

                cp = new ComposedPoint();
                // Worked example: sections at stations 100 and 120, pnt2 CLLength 0.5, pnt1
                // CLLength 1.5 and dist 105 give x1 5 and x2 20, so CLLength is 0.5 + 1.0 × 5 / 20
                // = 0.75. Height is interpolated the same way.
                cp.CLLength = (Distance)(x1Cl + ((xDiff * x1) / x2)); //中心線位置
                cp.Height = (Distance) (y1 + ((yDiff * x1) / x2)); //高さ取得
                cp.Code = code;
                cp.Control = false;
                cp.MeasuredFormCtrl = false;

                // The offset direction is the tangent angle plus π/2, with N taken from the cosine
                // and E from the sine. For a tangent angle of 0, N stays the same and E grows by
                // CLLength.
                double a = (double)(roadPos.TangentLineAngle + (Math.PI / 2));
                cp.Coordinate = new Coordinate((double)(roadPos.CenterCoord.N + cp.CLLength * (double)Math.Cos(a)),
                                      (double)(roadPos.CenterCoord.E + cp.CLLength * (double)Math.Sin(a)),
                                      (double)cp.Height);

                return cp;
            }
            catch
            {
                // Any exception yields the same centerline fallback as the early return above.
                ComposedPoint cp = new ComposedPoint();
                cp.CLLength = (Distance)0;
                if (roadPos != null)
                {
                    cp.Height = roadPos.CenterCoord.Z;
                    cp.Coordinate = new Coordinate(roadPos.CenterCoord.N, roadPos.CenterCoord.E, roadPos.CenterCoord.Z);
                }
                return cp;
            }
        }
    }
}
