/*
 * States for the SIMA road format; each one handles one input line in ImportExecute and returns
 * the state for the next line, and writes its section in ExportExecute. The coordinate states
 * collect A01 records into the SIMARoadContext with their set numbers until A99, then return to
 * SIMARoadStartState. The road states wait for a B01 road line and pass it on to
 * SIMARoadRoadElemState. SIMARoadRoadElemAttributeState commits the current element section to the
 * context before it opens a circular (C01) or clothoid (C02) section or finishes at F99.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DataExchange
{
    /// <summary>
    /// 路線属性State
    /// </summary>
    internal class SIMARoadAttributeState : SIMARoadBaseState
    {
        /// <summary>
        /// Both methods throw for any input; this state reports the same StateType as
        /// SIMARoadRoadAttributeState, so Type alone does not tell the two apart.
        /// </summary>
        public SIMARoadAttributeState()
        {
            Type = StateType.SIMA_ROAD_ROAD_ATTRIBUTE;
        }

        public override SIMARoadBaseState ImportExecute(SIMARoadContext context, DataExchangeParam param, string strLine)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override SIMARoadBaseState ExportExecute(SIMARoadContext context, DataExchangeParam param, out List<string> stringList)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }

    /// <summary>
    /// 路線基本Stateクラス
    /// </summary>
    internal class SIMARoadRoadElemAttributeState : SIMARoadBaseState
    {
        /// <summary>
        /// 路線線形基本
        /// </summary>
        SIMAElementSection m_section;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SIMARoadRoadElemAttributeState(SIMAElementSection section)
        {
            Type = StateType.SIMA_ROAD_ROAD_ELEM_ATTRIBUTE;
            // The section passed in is the one being filled; it is committed to the context only
            // when a C01, C02 or F99 line arrives.
            m_section = section;
        }

        /// <summary>
        /// 取込処理
        /// </summary>
        /// <param name="context"></param>
        /// <param name="param"></param>
        /// <param name="strLine"></param>
        /// <returns></returns>
        public override SIMARoadBaseState ImportExecute(SIMARoadContext context, DataExchangeParam param, string strLine)
        {
            // Lines matching none of B01, F99, C01 or C02 leave the state unchanged. C02 values
            // must be plain signed decimals or the line does not match, while the C01 radius
            // accepts any text and is later parsed with double.Parse, which throws on an empty or
            // non-numeric field.
            Regex reg = new Regex("^(?:\\s*(?<kind>B01)\\s*,\\s*(?<no>[0-9]{1,5})\\s*,(?<name>[^,]*))" +
                "|^(?:\\s*(?<kind>F99)\\s*,)" +
                "|^(?:\\s*(?<kind>C01)\\s*,\\s*(?<div>[01])\\s*,(?<radius>[^,]*))" +
                "|^(?:\\s*(?<kind>C02)\\s*,\\s*(?<paramA>-?[.0-9]+)\\s*,\\s*(?<start>-?[.0-9]+)\\s*,\\s*(?<end>-?[.0-9]+)\\s*)");
            Match m = reg.Match(strLine);
            if (m.Success)
            {
                String strKind = m.Groups["kind"].Value;
                // Runs only for matched lines, before any of them is handled.
                CheckCancel(context);
                if (strKind == "B01")
                {   //パターンＢ
                    // A further B01 line goes to a road element state that keeps the same section,
                    // so points continue to go into it.
                    return new SIMARoadRoadElemState(m_section).ImportExecute(context, param, strLine);
                }
                else if (strKind == "C01")
                {	//パターンＣ：円曲線
                    // The section is committed before the road data check, so it is already in the
                    // context if ERR_FORMAT is thrown next; curves are rejected when there is no
                    // current road data or when it is a left or right width paling line.
                    context.AddToElementSection(m_section);

                    SIMARoadData data = context.GetCurrentRoadData();
                    if (data == null
                        || data.Type == SIMARoadData.RoadType.WIDTH_PALING_LINE_LEFT
                        || data.Type == SIMARoadData.RoadType.WIDTH_PALING_LINE_RIGHT)
                    {
                        throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
                    }

					String strCurveDiv = m.Groups["div"].Value;
                    double dRadius = double.Parse(m.Groups["radius"].Value);

                    SIMAElementSection elemSecR = new SIMAElementSection(SIMAElementSection.SectionType.radius);
                    // The radius is converted from param.UnitDistance to meters.
                    elemSecR.Radius = DistanceToMeter(dRadius, param.UnitDistance);

                    // An empty previous section gives the new section no starting point; otherwise
                    // its last point is copied in as the new section's first point.
                    if (m_section.ElementPntList.Count > 0)
                    {
                        //点がなくなるまで取込んでいると前の線形の終点を含むので整理する
                        elemSecR.AddToElementPoint(context, m_section.GetTailElementPoint());
                    }

                    // Further point lines for this curve are collected by
                    // SIMARoadRoadSectionState.
                    return new SIMARoadRoadSectionState(elemSecR);

                }
                else if (strKind == "C02")
                {	//パターンＣ：緩和曲線
                    // Same commit, road check and tail-point handover as C01, with a clothoid
                    // section in place of the radius section.
                    context.AddToElementSection(m_section);

                    SIMARoadData data = context.GetCurrentRoadData();
                    if (data == null
                        || data.Type == SIMARoadData.RoadType.WIDTH_PALING_LINE_LEFT
                        || data.Type == SIMARoadData.RoadType.WIDTH_PALING_LINE_RIGHT)
                    {
                        throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
                    }

                    double paramA = double.Parse(m.Groups["paramA"].Value);
                    double start = double.Parse(m.Groups["start"].Value);
                    double end = double.Parse(m.Groups["end"].Value);

                    // Parameter A, like the start and end radii, is converted from the input unit
                    // to meters.
                    SIMAElementSection elemSecC = new SIMAElementSection(SIMAElementSection.SectionType.clothoid);
                    elemSecC.ParamA = DistanceToMeter(paramA, param.UnitDistance);
                    elemSecC.StartRadius = DistanceToMeter(start, param.UnitDistance);
                    elemSecC.EndRadius = DistanceToMeter(end, param.UnitDistance);

                    if (m_section.ElementPntList.Count > 0)
                    {
                        //点がなくなるまで取込んでいると前の線形の終点を含むので整理する
                        elemSecC.AddToElementPoint(context, m_section.GetTailElementPoint());
                    }

                    return new SIMARoadRoadSectionState(elemSecC);
                }
                else if (strKind == "F99")
                {	//パターンＦ 
                    // F99 commits the section and returns to the road start state.
                    context.AddToElementSection(m_section);
                    return new SIMARoadStartState();
                }
            }
            return this;
        }

        public override SIMARoadBaseState ExportExecute(SIMARoadContext context, DataExchangeParam param, out List<string> stringList)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }

    /// <summary>
    /// 路線データ Stateクラス
    /// </summary>
    internal class SIMARoadCoordEndState : SIMARoadBaseState
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SIMARoadCoordEndState()
        {
            Type = StateType.SIMA_ROAD_COORD_END;
        }

        /// <summary>
        /// 取込処理
        /// </summary>
        /// <param name="context"></param>
        /// <param name="param"></param>
        /// <param name="strLine"></param>
        /// <returns></returns>
        public override SIMARoadBaseState ImportExecute(SIMARoadContext context, DataExchangeParam param, string strLine)
        {
            // Ignores the line it receives, which is the A99 line passed from SIMARoadCoordState,
            // and returns to SIMARoadStartState.
            return new SIMARoadStartState();
        }

        public override SIMARoadBaseState ExportExecute(SIMARoadContext context, DataExchangeParam param, out List<string> stringList)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }

    /// <summary>
    /// 路線データ開始 Stateクラス
    /// </summary>
    internal class SIMARoadCoordStartState : SIMARoadBaseState
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SIMARoadCoordStartState()
        {
            Type = StateType.SIMA_ROAD_COORD_START;
        }

        public override SIMARoadBaseState ImportExecute(SIMARoadContext context, DataExchangeParam param, string strLine)
        {
            // Consumes the line it is given without looking at it and moves to the coordinate list
            // state; export likewise writes nothing before moving on.
            return new SIMARoadCoordState();
        }

        public override SIMARoadBaseState ExportExecute(SIMARoadContext context, DataExchangeParam param, out List<string> stringList)
        {
            stringList = new List<string>();
            return new SIMARoadCoordState();
        }
    }

    /// <summary>
    /// 路線データ座標リスト Stateクラス
    /// </summary>
    internal class SIMARoadCoordState : SIMARoadBaseState
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SIMARoadCoordState()
        {
            Type = StateType.SIMA_ROAD_COORD;
        }

        public override SIMARoadBaseState ImportExecute(SIMARoadContext context, DataExchangeParam param, string strLine)
        {
            // Unmatched lines are ignored.
            Regex reg = new Regex("^(?:\\s*(?<kind>A01)\\s*,(?<no>[^,]*),(?<name>[^,]*),(?<x>[^,]*),(?<y>[^,]*),(?<z>[^,]*))" +
                "|^(?:\\s*(?<kind>A99))");
            Match m = reg.Match(strLine);
            if (m.Success)
            {
                String strKind = m.Groups["kind"].Value;
                if (strKind == "A01")
                {
					// Here the name always comes from the name field. The number field must parse
					// as an int and becomes the set number passed to AddToCoordinate, e.g. "A01,
					// 12,P1,..." gives set number 12.
					String strName = m.Groups["name"].Value;
                    int intSetNo = int.Parse(m.Groups["no"].Value);
                    String strSouth = m.Groups["x"].Value;
                    String strGrand = m.Groups["y"].Value;
                    String strHeight = m.Groups["z"].Value;

                    strName = strName.Trim();
                    strSouth = strSouth.Trim();
                    strGrand = strGrand.Trim();
                    strHeight = strHeight.Trim();

                    // Values are read as meters and are kept in the context through
                    // AddToCoordinate.
                    DbCoordinate coordinate = CreateDbCoordinate(param, strName, strSouth, strGrand, strHeight, null, DistanceUnit.Meter);
                    context.AddToCoordinate(coordinate, intSetNo);
                }
                else if (strKind == "A99")
                {
                    // The A99 line goes to a SIMARoadCoordEndState, whose ImportExecute returns
                    // SIMARoadStartState.
                    return new SIMARoadCoordEndState().ImportExecute(context, param, strLine);
                }
            }
            return this;
        }

        public override SIMARoadBaseState ExportExecute(SIMARoadContext context, DataExchangeParam param, out List<string> stringList)
        {
            stringList = new List<string>();
            // With no coordinates, the whole block, including the Z00, Z01, A00 and A99 lines, is
            // left out, and the export still moves on to SIMARoadRoadStartState.
            if (context.CoordinateList.Count > 0)
            {
                stringList.Add("Z00,/ 座標 /,\r\n");
                stringList.Add("Z01,,\r\n");
                stringList.Add("A00,\r\n");

                int cnt = 1;
                foreach (DbCoordinate coord in context.CoordinateList)
                {
                    CheckCancel(context);

                    //座標フォーマット
                    string strCoordinateFormat = GetCoordinateFormat(param.CoordinateRoundMeter);
                    //外出力フォーマット
                    string outFormat = "A01,{0,5},{1:s},{2:coord},{3:coord},{4:coord},\r\n";
                    // Same A01 layout as the plain coordinate export, but names are written
                    // without CheckPacketSize shortening.
                    outFormat = outFormat.Replace("coord", strCoordinateFormat);

                    DistanceUnit unit = param.UnitDistance;
					string line = string.Format(outFormat,
                        cnt,
                        coord.PointCtrl.PointName,
                        GetDistanceByUnit(coord.CoordValue.N, unit),
                        GetDistanceByUnit(coord.CoordValue.E, unit),
                        GetDistanceByUnit(coord.CoordValue.Z, unit));
                    stringList.Add(line);
                    cnt++;
                }

                stringList.Add("A99,\r\n");
            }

            return new SIMARoadRoadStartState();
        }
    }

    internal class SIMARoadRoadAttributeState : SIMARoadBaseState
    {
        public SIMARoadRoadAttributeState()
        {
            Type = StateType.SIMA_ROAD_ROAD_ATTRIBUTE;
        }

        public override SIMARoadBaseState ImportExecute(SIMARoadContext context, DataExchangeParam param, string strLine)
        {
            // Every line before the first line matching RESTR_SIMA_B01 is skipped; the matching
            // line is passed to a new SIMARoadRoadElemState, so the road name line itself is also
            // processed.
            Regex reg = new Regex(RESTR_SIMA_B01);		//路線名パターン
            Match m = reg.Match(strLine);
            if (m.Success)
            {
                return new SIMARoadRoadElemState().ImportExecute(context, param, strLine);
            }
            else
            {
                return this;
            }
        }

        public override SIMARoadBaseState ExportExecute(SIMARoadContext context, DataExchangeParam param, out List<string> stringList)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
