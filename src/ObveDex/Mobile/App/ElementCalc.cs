/*
 * Fills in and computes the geometric elements of a road centre line, which are straight lines,
 * circular curves and clothoids. Each element runs between two consecutive points in
 * CenterLineData.ElementList. The Set* methods stamp type, name, radii and parameter onto a
 * DbGmElement. CalcCenterLine walks every element in order and passes the end tangent of one as
 * the start tangent of the next, through FixGmElement, which computes each element, saves it and
 * counts failures in CalcState. It then stores the total length and the status on the horizontal
 * record. CreateListView and UpdateListView show points and elements as list rows.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Calculation;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 要素計算クラス
    /// </summary>
    public class ElementCalc
    {
        #region 線要素情報設定

        /// <summary>
        /// 直線の情報を設定する。直線が規定された時に呼び出す。
        /// </summary>
        /// <param name="gmElem">直線情報を作成するＸＱにより定義された要素の計算用情報</param>
        /// <param name="startElem">開始点の座標情報</param>
        /// <param name="startCumulative">開始点のＣＬ左端からの累加距離</param>
        public static void SetStraightLine(DbGmElement gmElem, DbElementPnt startElem
            , Distance startCumulative, int index)
        {
            // Used when a straight is first defined. Direction is null and A, R1 and R2 are zero
            // because a straight has no curvature. Length is left for the overload that runs after
            // the calculation.
            gmElem.LineType = LineElementType.StraightLine;
            gmElem.ElementName = Resources.ElementNameLine
                + index.ToString();
            gmElem.StartPntID = startElem.ElementPntID;
            gmElem.Direction = null;
            gmElem.A = 0;
            gmElem.R1 = (Distance)0d;
            gmElem.R2 = (Distance)0d;
            gmElem.CumulativeDist = startCumulative;
        }

        /// <summary>
        /// 直線の情報を設定する。幾何要素計算後に計算される長さを設定する。
        /// </summary>
        /// <param name="gmElem">直線情報を作成するＸＱにより定義された要素の計算用情報</param>
        /// <param name="length">直線の長さ</param>
        public static void SetStraightLine(DbGmElement gmElem, Distance length, int index)
        {
            // Runs after the geometric calculation. Unlike the overload above, it does not touch
            // StartPntID or CumulativeDist.
            gmElem.LineType = LineElementType.StraightLine;
            gmElem.ElementName = Resources.ElementNameLine
                + index.ToString();
            gmElem.Length = length;
            gmElem.Direction = null;
            gmElem.A = 0;
            gmElem.R1 = (Distance)0d;
            gmElem.R2 = (Distance)0d;
        }

        /// <summary>
        /// 円曲線に情報を設定する。円曲線が規定された時に呼び出す。
        /// </summary>
        /// <param name="gmElem">円曲線情報を作成するＸＱにより定義された要素の計算用情報</param>
        /// <param name="startElem">開始点の座標情報</param>
        /// <param name="startCumulative">開始点のＣＬ左端からの累加距離</param>
        /// <param name="direction">左曲線か右曲線かの区別</param>
        /// <param name="R">曲線半径</param>
        public static void SetCurveLine(DbGmElement gmElem, DbElementPnt startElem
            , Distance startCumulative, DirectionType direction, Distance R, int index)
        {
            // A circular curve uses only R1; A and R2 are zeroed.
            gmElem.LineType = LineElementType.CurveLine;
            gmElem.ElementName = Resources.ElementNameCurve
                + index.ToString();
            gmElem.StartPntID = startElem.ElementPntID;
            gmElem.Direction = direction;
            gmElem.R1 = R;
            gmElem.A = 0;
            gmElem.R2 = (Distance)0d;
            gmElem.CumulativeDist = startCumulative;
        }

        /// <summary>
        /// 円曲線に情報を設定する。幾何要素計算後に計算される長さを設定する。
        /// </summary>
        /// <param name="gmElem">円曲線情報を作成するＸＱにより定義された要素の計算用情報</param>
        /// <param name="R">曲線半径</param>
        /// <param name="length">円曲線の長さ</param>
        public static void SetCurveLine(DbGmElement gmElem, Distance R, Distance length, int index)
        {
            // Direction, the start point and the cumulative distance are left as they were set
            // when the curve was defined.
            gmElem.LineType = LineElementType.CurveLine;
            gmElem.ElementName = Resources.ElementNameCurve
                + index.ToString();
            gmElem.Length = length;
            gmElem.R1 = R;
            gmElem.A = 0;
            gmElem.R2 = (Distance)0d;
        }

        /// <summary>
        /// クロソイドに情報を設定する。クロソイドが規定された時に呼び出す。
        /// </summary>
        /// <param name="gmElem">クロソイド情報を作成するＸＱにより定義された要素の計算用情報</param>
        /// <param name="startElem">開始点の座標情報</param>
        /// <param name="startCumulative">開始点のＣＬ左端からの累加距離</param>
        /// <param name="direction">左曲線か右曲線かの区別</param>
        /// <param name="R1">開始半径</param>
        /// <param name="A">クロソイドパラメータ値A</param>
        /// <param name="R2">終了半径</param>
        public static void SetClothoidLine(DbGmElement gmElem, DbElementPnt startElem
            , Distance startCumulative, DirectionType direction, Distance R1, double A, Distance R2
            , int index)
        {
            // A clothoid keeps both end radii and the parameter A.
            gmElem.LineType = LineElementType.ClothoidCurveLine;
            gmElem.ElementName = Resources.ElementNameClothoid
                + index.ToString();
            gmElem.StartPntID = startElem.ElementPntID;
            gmElem.Direction = direction;
            gmElem.R1 = R1;
            gmElem.A = A;
            gmElem.R2 = R2;
            gmElem.CumulativeDist = startCumulative;
        }

        /// <summary>
        /// クロソイドに情報を設定する。クロソイドパラメータＡ変更により再設定する。
        /// </summary>
        /// <param name="gmElem">クロソイド情報を作成するＸＱにより定義された要素の計算用情報</param>
        /// <param name="R1">開始半径</param>
        /// <param name="A">クロソイドパラメータ値A</param>
        /// <param name="R2">終了半径</param>
        public static void SetClothoidLine(DbGmElement gmElem, Distance R1, double A, Distance R2
            , int index)
        {
            // Used when A changes. Direction, the start point and the cumulative distance stay
            // unchanged.
            gmElem.LineType = LineElementType.ClothoidCurveLine;
            gmElem.ElementName = Resources.ElementNameClothoid
                + index.ToString();
            gmElem.R1 = R1;
            gmElem.A = A;
            gmElem.R2 = R2;
        }
        #endregion
        #region 線要素情報設定

        /// <summary>
        /// tangentAngle goes in as the tangent at the start point and comes back as the tangent at
        /// the end point, ready for the next element.
        /// </summary>
        internal static void FixGmElement(CenterLineData data, DbGmElement gmElem
            , DbElementPnt startElem, DbElementPnt endElem
            , ref Angle tangentAngle)
        {
            // Any exception, for example Direction.Value or the DirectionType cast on a null
            // Direction, is caught below. It only adds to CalcState, so one failed element does
            // not stop the rest of the loop.
            try
            {
                // 要素開始点ポインタ
                gmElem.StartPntID = startElem.ElementPntID;
                gmElem.EndPntID = endElem.ElementPntID;

                // 要素計算
                switch (gmElem.LineType)
                {
                    // A zero-length straight has no direction of its own, so it keeps the incoming
                    // tangent. Otherwise the direction from start to end becomes both this
                    // element's tangent and the outgoing one.
                    case LineElementType.StraightLine:// 直線
                        StraightLine straight = new StraightLine();
                        straight.CalcLineParameters(startElem.CoordValue, endElem.CoordValue, true);
                        gmElem.Length = straight.Length;
                        // 「長さ」が 0 ならば「主線終了点の接線方向」を使用
                        if (straight.Length == (Distance)0d && tangentAngle.HasValue)
                        {
                            gmElem.TangentAngle = tangentAngle;
                        }
                        else
                        {
                            gmElem.TangentAngle = straight.CalcTangentLineAngle(startElem.CoordValue
                                , endElem.CoordValue, (Distance)0d);
                            tangentAngle = gmElem.TangentAngle;
                        }
                        break;
                    // The curve is built from the start tangent that CalcCenterLine set on gmElem,
                    // plus the radius and direction.
                    case LineElementType.CurveLine:// 円曲線
                        CurveLine curve = new CurveLine();
                        if (gmElem.TangentAngle.HasValue)
                            curve.TangentLineAngle = gmElem.TangentAngle;
                        curve.Radius = gmElem.R1;
                        curve.Direction = gmElem.Direction.Value;
                        curve.CalcLineParameters(startElem.CoordValue, endElem.CoordValue, true);
                        // The type is read back from the calculation, so the stored LineType can
                        // differ from the one the element was defined with.
                        gmElem.LineType = curve.LineType;
                        gmElem.Length = curve.Length;
                        if (curve.TangentLineAngle.HasValue)
                        {
                            gmElem.TangentAngle = curve.TangentLineAngle;
                        }
                        else
                        {
                            gmElem.TangentAngle = curve.CalcTangentLineAngle(startElem.CoordValue
                                , endElem.CoordValue, (Distance)0d);
                        }
                        // The outgoing tangent is taken at distance Length along the curve, which
                        // is the end point.
                        tangentAngle = curve.CalcTangentLineAngle(startElem.CoordValue
                             , endElem.CoordValue, curve.Length);
                        break;
                    case LineElementType.ClothoidCurveLine:// クロソイド曲線
                        ClothoidCurveLine clothoid = new ClothoidCurveLine();
                        // Unlike the curve, no start tangent is passed in. The start tangent is
                        // computed at distance 0 and the end tangent at Length.
                        clothoid.StartRadius = gmElem.R1;
                        clothoid.Direction = (DirectionType)gmElem.Direction;
                        clothoid.EndRadius = gmElem.R2;
                        clothoid.A = (double)gmElem.A;
                        clothoid.CalcLineParameters(startElem.CoordValue
                            , endElem.CoordValue, true);
                        gmElem.LineType = clothoid.LineType;
                        gmElem.Length = clothoid.Length;
                        gmElem.TangentAngle = clothoid.CalcTangentLineAngle(startElem.CoordValue
                         , endElem.CoordValue, (Distance)0d);
                        tangentAngle = clothoid.CalcTangentLineAngle(startElem.CoordValue
                     , endElem.CoordValue, clothoid.Length);
                        break;
                }
                // 格納路線ポインタ
                gmElem.HorizontalID = data.Horizontal.HorizontalID;

                // 長さは、幾何計算が失敗した場合に 2P 直線となる
                if (gmElem.Length == (Distance)0d)
                {
                    gmElem.Length = startElem.CoordValue.CalcHorizontalDistance(endElem.CoordValue);
                    // Any non-zero CalcState keeps the horizontal record Unfixed in
                    // CalcCenterLine.
                    data.CalcState++;
                }

                #region DB 更新

                // 要素情報 D/B 更新
                if (gmElem.GmElementID == 0)
                {
                    gmElem.AddToDB(data.DataCenter.DBConnection);

                    // 自身を含んでいない場合は、追加
                    bool b_exist = false;
                    // Compares by GmElementID so the list does not get a second entry for the same
                    // element.
                    foreach (DbGmElement gm_Elem in data.GmElemList)
                    {
                        if (gm_Elem.GmElementID == gmElem.GmElementID)
                        {
                            b_exist = true;
                            break;
                        }
                    }
                    if (b_exist == false)
                        data.GmElemList.Add(gmElem);
                }
                else
                {
                    gmElem.UpdateToDB(data.DataCenter.DBConnection);
                }

                #endregion
            }
            catch
            {
                data.CalcState++;
            }
        }
        #endregion
        #region 線要素情報設定

        /// <summary>
        /// 要素名称作成
        /// </summary>
        /// <param name="startCumulative">開始累加距離</param>
        /// <param name="gmElem">幾何要素</param>
        /// <param name="index">インデックス</param>
        public static void SetGmElementName(DbGmElement gmElem, Distance startCumulative, int index)
        {
            // 線別カウンターの決定と平面線形での表記名称の作成
            switch (gmElem.LineType)
            {
                // The name suffix is the element's position in GmElemList, for example the third
                // element of any type gets index 2. An unknown LineType leaves both names
                // unchanged but still sets CumulativeDist.
                case LineElementType.StraightLine:
                    gmElem.ElementName = Resources.ElementNameLine
                        + index.ToString();
                    gmElem.LineName = Resources.RoadLine;
                    break;
                case LineElementType.CurveLine:
                    gmElem.ElementName = Resources.ElementNameCurve
                        + index.ToString();
                    gmElem.LineName = Resources.RoadCurve;
                    break;
                case LineElementType.ClothoidCurveLine:
                    gmElem.ElementName = Resources.ElementNameClothoid
                        + index.ToString();
                    gmElem.LineName = Resources.RoadClothoid;
                    break;
            }
            // 累加距離
            gmElem.CumulativeDist = startCumulative;
        }
        #endregion

        #region 計算・更新

        /// <summary>
        /// Requires ElementList to hold one more point than GmElemList, because element i runs from
        /// point i to point i+1. A shorter list makes the indexing below throw outside
        /// FixGmElement's catch.
        /// </summary>
        internal static void CalcCenterLine(CenterLineData data)
        {
            // 次要素の開始点となる座標を求める
            Distance startCumulative = data.Horizontal.CumulativeDist;  // ＣＬ左端からの累加距離

            // 幾何要素の計算がすべて成功したら、node が計算状態であることをクリアする
            data.CalcState = 0;
            // Starts the tangent chain from the road's stored start tangent. Each element then
            // starts from the previous element's end tangent.
            Angle tangentAngle = data.Horizontal.TangentAngle;
            for (int i = 0; i < data.GmElemList.Count; i++)
            {
                SetGmElementName(data.GmElemList[i], startCumulative, i);
                // Sets the incoming tangent on the element before FixGmElement, because the curve
                // branch reads it as its start tangent.
                data.GmElemList[i].TangentAngle = tangentAngle;
                FixGmElement(data, data.GmElemList[i]
                    , data.ElementList[i], data.ElementList[i + 1], ref tangentAngle);
                // Accumulates lengths. For example, with CumulativeDist 100 and lengths 50 and 30,
                // element 1 starts at 150 and the road length becomes 80.
                startCumulative += data.GmElemList[i].Length;
            }
            // 路線長
            data.Horizontal.Length = startCumulative - data.Horizontal.CumulativeDist;

            // Called after Length is set. Presumably the station numbers depend on the new length.
            CenterLineData.SetHorizontalStationNo(data.Horizontal);
            // Reset to Unfixed first, so a road that was Done drops back when this run has any
            // failure.
            data.Horizontal.InputStat = InputStat.Unfixed;
            if (data.CalcState == 0)    // エラーなしの場合は、計算状態をクリアする
                data.Horizontal.InputStat = InputStat.Done;
            data.Horizontal.UpdateToDB(data.DataCenter.DBConnection);
        }
        #endregion

        #region 画面

        /// <summary>
        /// 画面新規描画
        /// </summary>
        /// <param name="data"></param>
        internal static void CreateListView(CenterLineData data)
        {
            // 入力要素が存在する場合

            if (data.ElementList.Count > 0)
            {
                // GmElemList があるかどうかで判断
                if (data.GmElemList.Count > 0)
                {
                    // The rows are rebuilt from scratch. The first row pairs the start point with
                    // the first element.
                    data.ListView.Items.Clear();

                    // CenterLineData内のリストビューに
                    // 始点：PI点リストの[0]
                    // 終点：線要素リストの[0]
                    // に沿って追加する

                    data.AddListView(data
                        , 0, data.ElementList[0], data.GmElemList[0]);
                    // Element i ends at point i+1, so later rows pair each point from index 1 on
                    // with the element that reaches it. index advances only when a row is added,
                    // so unsaved elements (ID 0) are skipped without using up a point.
                    int index = 1;
                    foreach (DbGmElement gmElement in data.GmElemList)
                    {
                        // GmElemList の count が ElementList の count を超えている場合は
                        // 計画点を補間して追加した為、ここで過剰追加を防ぐ為の条件
                        if (index < data.ElementList.Count && gmElement.GmElementID != 0)
                        {
                            // 追加
                            data.AddListView(
                              data.ElementList[index++], gmElement);
                        }
                    }
                }
                else
                {
                    // With points but no elements yet, only the start point row is shown.
                    data.AddListView(data
                        , 0, data.ElementList[0], null);
                }
            }
        }

        /// <summary>
        /// リストビューの更新
        /// </summary>
        /// <param name="index">リストビューの先頭要素</param>
        /// <param name="data"></param>
        internal static void UpdateListView(int index, CenterLineData data)
        {
            // Rows are added from element index onward, with no clearing. Each saved element is
            // paired with its end point at row i+1, and only while that point exists.
            if (data.GmElemList.Count > index)
            {
                for (int i = index; i < data.GmElemList.Count; i++)
                {
                    if (data.GmElemList[i].GmElementID != 0)
                    {
                        if (i + 1 < data.ElementList.Count)
                            data.AddListView(data, i + 1, data.ElementList[i + 1], data.GmElemList[i]);
                    }
                }
            }
        }
        #endregion
    }
}
