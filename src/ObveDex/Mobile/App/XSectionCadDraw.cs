/*
 * Draws a measured cross section on a CadControl inside a layer owned by this class. DrawXSection
 * clears and recreates that layer, then runs XMeasureCalc.CalcXSec on the stored points. For each
 * result it draws a point and joins consecutive points with lines, then adds icons for the center
 * and previous-point entries. It also records the previous point's ID and coordinate, which
 * PrevPointID and CoordPrevPoint return only after DrawXSection has run. Clear removes the layer
 * on its own.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
 /// <summary>
 /// 横断面CAD展開クラス
 /// </summary>
 public class XSectionCadDraw
 {
  #region フィールド

  /// <summary>データセンタ</summary>
  private DataCenter m_DataCenter;

  /// <summary>計測点情報</summary>
  private XMeasurePnts m_XMeasurePnts;

  /// <summary>レイヤ名</summary>
  private const string LayerName = "XSecCadDrawLayerName";

  /// <summary>TPポイントID(前点のID)</summary>
  private int m_PrevPointID;

  /// <summary>TPポイント座標(前点の座標)</summary>
  private SurveyCoordinate m_CoordPrevPoint = new SurveyCoordinate();

  #endregion

  #region 生成・消滅

  /// <summary>
  /// コンストラクタです。
  /// </summary>
  /// <param name="dc">データセンタ</param>
  /// <param name="pnts">計測点</param>
  public XSectionCadDraw(DataCenter dc, XMeasurePnts pnts)
  {
   this.m_DataCenter = dc;
   this.m_XMeasurePnts = pnts;
  }
  #endregion

  #region プロパティ

  /// <summary>
  /// TPポイントID(前点のID)
  /// </summary>
  public int PrevPointID
  {
   get { return m_PrevPointID; }
  }

  /// <summary>
  /// TPポイント座標(前点の座標)
  /// </summary>
  public SurveyCoordinate CoordPrevPoint
  {
   get { return m_CoordPrevPoint; }
  }
  #endregion

  #region メソッド

  /// <summary>
  /// 横断面Cadに展開し
  /// </summary>
  /// <returns>CADマップデータ</returns>
  public List<XSecMapData> DrawXSection(CadControl cad)
  {
   // The list is created before the try block, so a failure returns the entries collected so far,
   // possibly none, instead of null.
   List<XSecMapData> mapList = new List<XSecMapData>();
   try
   {
    Cursor.Current = Cursors.WaitCursor;

    // CAD展開
    CadDraw draw = new CadDraw(cad);
    // Deleting and then recreating the layer discards anything drawn by an earlier call, so
    // repeated calls do not stack points and lines.
    draw.DeleteLayer(LayerName);
    draw.CreateLayer(LayerName);
    cad.SetExtentMargin(30);

    // 横断面計算
    XMeasureCalc calc = new XMeasureCalc(this.m_DataCenter);
    var lhList = calc.CalcXSec(this.m_XMeasurePnts);
    // The previous-point ID is read from the calculator only after CalcXSec has run on these
    // points.
    this.m_PrevPointID = calc.PrevPointID;

    foreach (var data in lhList)
    {
     // LH->座標
     SurveyCoordinate coord = LHToCoord(data);
     XSecMapData mapData = new XSecMapData();
     mapData.CadPointEntity = draw.DrawPoint(coord);
     mapData.Coord = coord;
     mapData.PointType = data.PointType;
     mapData.TPNumber = data.TPNumber;
     mapData.XMeasurePntID = data.XMeasurePntID;
     mapList.Add(mapData);
    }
    // Lines join results in the order CalcXSec returns them: 4 points give 3 segments, and 0 or 1
    // point draws no line.
    for (int i = 0; i < mapList.Count - 1; i++)
    {
     draw.DrawLine(mapList[i].Coord, mapList[i + 1].Coord);
    }
    foreach (var mapData in mapList)
    {
     // センター・TPポイントのアイコン描画
     DrawIcon_CL_Prev(mapData, draw);
    }
    // Only the first entry with the PrevPoint bit is used, and its tpNumber is not checked. If no
    // entry has the bit, CoordPrevPoint keeps its earlier value, which starts as a new
    // SurveyCoordinate.
    foreach (var mapData in mapList)
    {
     // 前点のIDを取得する
     if ((mapData.PointType & XMsrPointTypeT.PrevPoint) == XMsrPointTypeT.PrevPoint)
     {
      this.m_CoordPrevPoint = mapData.Coord;
      break;
     }
    }
   }
   catch (System.Exception ex)
   {
    // The cursor is reset before the message box so the error is not shown under the wait cursor;
    // finally resets it again for the success path.
    Cursor.Current = Cursors.Default;
    ExceptionMessage.Show(ex);
   }
   finally
   {
    Cursor.Current = Cursors.Default;
   }
   return mapList;
  }

  /// <summary>
  /// クリア
  /// </summary>
  public static void Clear(CadControl cad)
  {
   // 描画レイヤを削除
   CadDraw draw = new CadDraw(cad);
   draw.DeleteLayer(LayerName);
  }

  /// <summary>
  /// LH->SurveyCoordinate変換
  /// </summary>
  private SurveyCoordinate LHToCoord(XMsrResult data)
  {
   string pointName = data.PointName;

   // センター・TPポイントタイプ判別
   int type = Check_CL_Prev(data.PointType, data.TPNumber);
   switch (type)
   {
    case 1:     /*センター*/
     // Center points take the resource label in place of their own name. Previous points and all
     // other points keep data.PointName.
     pointName = ObveDex.Mobile.App.XMeasureModule.XSectionResource.View_StartPos_Center;
     break;
    case 2:     /*前点*/
     break;
   }
   // Height is passed as the first argument, Length as the second, and Distance.DataEmpty as the
   // third.
   return new SurveyCoordinate((double)(data.Height), (double)(data.Length), (double)(Distance.DataEmpty), pointName);
  }

  /// <summary>
  /// アイコン描画
  /// </summary>
  private void DrawIcon_CL_Prev(XSecMapData data, CadDraw cadDraw)
  {
   // センター・TPポイントタイプ判別
   int type = Check_CL_Prev(data.PointType, data.TPNumber);
   switch (type)
   {
    case 1:     /*センター*/
     cadDraw.DrawIcon(IconType.Standing, data.Coord);
     break;
    case 2:     /*前点*/
     cadDraw.DrawIcon(IconType.Standing, data.Coord);
     break;
   }
  }

  /// <summary>
  /// センター・TPポイントタイプ判別
  /// </summary>
  /// <returns>
  /// -1:対象外
  /// 1:センター
  /// 2:前点
  /// </returns>
  private int Check_CL_Prev(int pointType, int tpNumber)
  {
   // PrevPoint is tested first, so a point carrying both PrevPoint and CenterPoint follows the
   // PrevPoint rule. For example, that point with tpNumber 3 returns -1 and gets no center label
   // or icon.
   if ((pointType & XMsrPointTypeT.PrevPoint) == XMsrPointTypeT.PrevPoint)
   {
    if (tpNumber == -1)
    {
     return 2;
    }
    return -1;
   }
   else if ((pointType & XMsrPointTypeT.CenterPoint) == XMsrPointTypeT.CenterPoint)
   {
    return 1;
   }
   else if ((pointType & XMsrPointTypeT.TPPoint) == XMsrPointTypeT.TPPoint)
   {
    // A TP point counts as the center only when its TP number equals XMeasureCalc.Center; other TP
    // points return -1.
    if (tpNumber == XMeasureCalc.Center)
    {
     return 1;
    }
    return -1;
   }
   return -1;
  }
  #endregion
 }
}
