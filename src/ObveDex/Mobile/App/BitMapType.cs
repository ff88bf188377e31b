/*
 * Declares one enum that names bitmap images. No member has an explicit value, so each member's
 * number is its position counted from zero in declaration order. The range runs from
 * BatterRail_FixedXSection at 0 to WorkSpan at 113, which makes 114 members.
 */
using ObveDex.Mobile.App;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Any code that stores or compares these numbers instead of names depends on this order,
    /// because moving, inserting or removing a member renumbers every member after it.
    /// </summary>
    public enum BitMapType
    {
        /// <summary>
        /// BatterRail_FixedXSection is 0, so it is also default(BitMapType), the value an unset
        /// field of this type holds.
        /// </summary>
        BatterRail_FixedXSection,
        BatterRail_UserXSection,
        BubbleBackX,
        BubbleBackX_Small,
        BubbleBackXY,
        BubbleBackXY_Small,
        BubbleBackY,
        BubbleBackY_Small,
        BubbleScaleX,
        BubbleScaleX_Small,
        BubbleScaleXY,
        BubbleScaleXY_Small,
        BubbleScaleY,
        BubbleScaleY_Small,
        Cogo_WidthStake,
        compe00,
        compe01,
        compe10,
        compe10_Small,
        compe11,
        compe11_Small,
        compe12,
        compe12_Small,
        DataExchange_Export,
        DataExchange_Import,
        GridInterval,
        GridPrm_ThreePoint,
        GridPrm_TwoPoint,
        GridWay_ThreePoint,
        GridWay_TwoPoint,
        /// <summary>
        /// GridWay_Video is 30, counting from 0 on the first member; the two commented members
        /// after it take 31 and 32.
        /// </summary>
        GridWay_Video,

        /// <summary>
        /// ZXk-ü‚É‚æ‚é½¸½ÄÜÀÞİ[ï¹²°ÄÞ
        /// </summary>
        JoysticArrow,

        /// <summary>
        /// Stakeout‚PÏÀ‰R–Ö¼Ş
        /// </summary>
        StakeotCoordListHelp,
        /// <summary>
        /// StakeoutArrow is 33; StakeOutAngleDist and StakeOutAngleDistance further down are two
        /// separate members with their own values.
        /// </summary>
        StakeoutArrow,
        StakeoutBack,
        StakeoutFront,
        StakeOut_CornerCutCurve3pt,
        StakeOut_CornerCutCurve4pt,
        StakeOut_CornerCutCurveLength,
        StakeOut_CornerCutCurveRadius,
        StakeOut_CornerCutLine3pt,
        StakeOut_CornerCutLine4pt,
        StakeOut_CornerCutLineLength,
        StakeOut_CornerCutLinePerpendicular,
        StakeOut_CornerCutLinePointDistance,
        StakeOut_Division,
        StakeOut_RoadListElement,
        StakeOut_RoadListHelp,
        StakeOut_RoadListOrderBack,
        StakeOut_RoadListOrderFront,
        StakeOut_RoadListOrderLeft,
        StakeOut_RoadListOrderMeanderLB,
        StakeOut_RoadListOrderMeanderLF,
        StakeOut_RoadListOrderMeanderSB,
        StakeOut_RoadListOrderMeanderSF,
        StakeOut_RoadListOrderRight,
        StakeOut_RoadListSubPitch,
        Stakeout00,
        Stakeout01,
        Stakeout10,
        StakeOutAngleDist,
        StakeOutAngleDistance,
        StakeOutRoadControlXSection,
        StakeOutRoadUserXSection,
        Survey_Tsuikai,
        SurveyFormCtrlControlXSection,
        SurveyFormCtrlDepth,
        SurveyFormCtrlHeight,
        SurveyFormCtrlSlope,
        SurveyFormCtrlUserHeight,
        SurveyFormCtrlUserXSection,
        SurveyFormCtrlWidth,
        SurveyXSection_RoadHelp,
        XSectCenterOfs,
        XSectComposedPnt,
        /// <summary>
        /// XSectInput is 75, the last of this run; the commented Screw members that follow take 76
        /// to 84, and the calibration members take 85 and 86.
        /// </summary>
        XSectInput,

        /// <summary>
        /// ŸÞ°±°pÌßÀ°½½
        /// </summary>
        Screw,

        /// <summary>
        /// ŸÞ°±°pÌßÀ°½½@½Ê°¸™ » "+"Ê×½
        /// </summary>
        Screw_CW,

        /// <summary>
        /// ŸÞ°±°pÌßÀ°½½@¼®¯¸€ » "-"Ê×½
        /// </summary>
        Screw_CCW,

        /// <summary>
        /// ŸÞ°±°p¼Øİ˜±e°̄ÀÞ(¿ÄÞÜİÀ·½Ì¨Ñ²¨ÀÞ)
        /// </summary>
        ScrewLeftNone,

        /// <summary>
        /// ŸÞ°±°p¼Øİ˜±e°̄ÀÞ(¿ÄÞÜİÀ·½Ì¨Ñ²¨ÀÞ)
        /// </summary>
        ScrewLeftL,

        /// <summary>
        /// ŸÞ°±°p¼Øİ˜±e°̄ÀÞ(¿ÄÞÜİÀ·½Ì¨Ñ²¨ÀÞ)
        /// </summary>
        ScrewLeftR,

        /// <summary>
        /// ŸÞ°±°p¼Øİ˜±e°̄ÀÞ(¿ÄÞÜİÀ·½@¨Ñ²¨ÀÞ)
        /// </summary>
        ScrewRightNone,

        /// <summary>
        /// ŸÞ°±°p¼Øİ˜±e°̄ÀÞ(¿ÄÞÜİÀ·½@¨Ñ²¨ÀÞ)
        /// </summary>
        ScrewRightL,

        /// <summary>
        /// ŸÞ°±°p¼Øİ˜±e°̄ÀÞ(¿ÄÞÜİÀ·½@¨Ñ²¨ÀÞ)
        /// </summary>
        ScrewRightR,

        /// <summary>
        /// xÌ­½°¼®İ
        /// </summary>
        Calibration_tilt,

        /// <summary>
        /// xÌ­½°¼®İxÞİÌÇÌßÄÞİ°¼®İ
        /// </summary>
        Calibration_InstHeight,

        /// <summary>
        /// 呼び出し側で使われている、既存の値に当たらないビットマップ(リソース名も同じ)
        /// </summary>
        ArrowLOff,
        /// <summary>
        /// ArrowLOn is 88, one after ArrowLOff at 87.
        /// </summary>
        ArrowLOn,
        ArrowLOnnoff,
        ArrowROff,
        ArrowROn,
        ArrowROnnoff,
        ArrowUOff,
        ArrowUOnnoff,
        BasePointTemp_ImageBack,
        BasePointTemp_ImageBubbleXY,
        BasePointTemp_ImageFrame,
        CalcS,
        INFO,
        MANEQUIN_STATION,
        Mes1080108,
        Project48,
        QuestionCircle32,
        Road_XSectionEdit,
        Stakeout_RoadPointMeasure,
        Stakeout_RoadPointSelect,
        TiltBbbleX,
        TiltBbbleXY,
        TiltBbbleY,
        TiltProtractor,
        TiltSurface,
        Warning,
        /// <summary>
        /// WorkSpan is 113 and the highest value; a member appended after it takes 114 and leaves
        /// every existing number unchanged.
        /// </summary>
        WorkSpan
    };
}
