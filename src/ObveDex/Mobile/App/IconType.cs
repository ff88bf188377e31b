/*
 * Names the application's icons in one enum with no explicit values, so each member's number is
 * its position counted from zero in declaration order. The range runs from Anchor at 0 to
 * CenterPegNumber at 348. Any code that stores or compares these numbers instead of names depends
 * on that order staying fixed.
 */
using System;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// ƒAƒCƒRƒ“ƒ^ƒCƒv
    /// </summary>
    public enum IconType
    {
        /// <summary>
        /// Anchor is 0 and therefore also default(IconType): an unset IconType field or array
        /// element reads as Anchor, not as the member named none further down.
        /// </summary>
        Anchor,
        AR,
        AR_off,
        ArrowDown,
        ArrowLeft,
        ArrowRight,
        ArrowUp,
        Attribute,
        AutoFocus,
        Back,
        BackgroundImage,
        /// <summary>
        /// Batt0 to Batt5 are the consecutive values 11 to 16, the next value 17 is BattAC, and
        /// Batt00 to Batt05 follow at 18 to 23. Adding an offset to Batt0 therefore stays within
        /// the first set only for offsets 0 to 5.
        /// </summary>
        Batt0,
        Batt1,
        Batt2,
        Batt3,
        Batt4,
        Batt5,
        BattAC,
        Batt00,
        Batt01,
        Batt02,
        Batt03,
        Batt04,
        Batt05,
        Bluetooth,
        Cable,
        Camera,
        ChangedPoint,
        CheckOff,
        CheckOn,
        Clothoid,
        Close,
        ContextMenu,
        ContextMenu3,
        CoordBase,
        CoordBM,
        CoordCalc,
        CoordInput,
        CoordObserve,
        CoordPrime,
        CoordSO,
        CoordTripod,
        CoordUndefined,
        Current,
        ControlJob,
        Curve,
        Delete,
        Down,
        Edit,
        Enter,
        /// <summary>
        /// Exposure_Plus (50) comes before Exposure_Minus (51), and Focus_Plus (54) comes before
        /// Focus_Minus (55), so in both pairs the plus member has the lower value.
        /// </summary>
        Exposure_Plus,
        Exposure_Minus,
        File,
        FileOpen,
        Focus_Plus,
        Focus_Minus,
        Folder,
        GoBack_Disable,
        GoBack_Enable,
        HeadBlue,
        HeadGold,
        HeadGreen,
        HeadRed,
        LaserPointer,
        LaserPointer1,
        Layer,
        Line,
        /// <summary>
        /// Lumiguide0 to Lumiguide2 are 67 to 69, so Lumiguide0 + n reaches the member with suffix
        /// n for n from 0 to 2.
        /// </summary>
        Lumiguide0,
        Lumiguide1,
        Lumiguide2,
        /// <summary>
        /// MainMenu_AppSettings is 70, and the MainMenu_ members run without a gap up to
        /// MainMenu_Survey at 120. A member inserted inside this run renumbers every later icon.
        /// </summary>
        MainMenu_AppSettings,
        MainMenu_BatterRail,
        MainMenu_Calibration,
        MainMenu_Cogo,
        MainMenu_CogoArea,
        MainMenu_CogoCoord2Raw,
        MainMenu_CogoIntersection,
        MainMenu_CogoIntersection2L,
        MainMenu_CogoIntersection4P,
        MainMenu_CogoIntersectionCC,
        MainMenu_CogoIntersectionCL,
        MainMenu_CogoIntersectionPT,
        MainMenu_CogoOffsetPoint,
        MainMenu_CogoRaw2Coord,
        MainMenu_CogoRawCoordExchange,
        MainMenu_CogoRoadRefPoint,
        MainMenu_CogoWidthStake,
        MainMenu_CommSettings,
        MainMenu_CoordinateData,
        MainMenu_DataIn,
        MainMenu_DataIO,
        MainMenu_DataOut,

        /// <summary>
        /// ÐÞÝ¯–Ê¯„ÃŞ°À²İÃŞÙ(©‰ğü)hAc_CL_cnt.xmlyŠÖ˜A
        /// </summary>
        MainMenu_DesignCenterData,

        /// <summary>
        /// ÐÞÝ¯–Ê¯„ÃŞ°À²İÃŞÙ(©‰ğü)hAc_AL_h.xmlyAhAc_AL_v.xmlyAhAc_AL_fup.xmlyAhAc_AL_fdn.xmlyŠÖ˜A
        /// </summary>
        MainMenu_DesignData,

        /// <summary>
        /// ÐÞÝ¯–Ê¯„ÃŞ°À²İÃŞÙ(×Ý)hAc_AL_v.xmlyŠÖ˜A
        /// </summary>
        MainMenu_DesignVerticalData,

        /// <summary>
        /// ÐÞÝ¯–Ê¯„ÃŞ°À²İÃŞÙ(ƒ„Œ`)hAc_AL_fup.xmlAhAc_AL_fdn.xmlyŠÖ˜A
        /// </summary>
        MainMenu_DesignXSectionData,

        /// <summary>
        /// MainMenu_FormCtrlSettings is 96 because the four commented design-data members above
        /// take 92 to 95.
        /// </summary>
        MainMenu_FormCtrlSettings,
        MainMenu_Grid,
        MainMenu_HardSettings,
        MainMenu_InitialSettings,
        MainMenu_InstHeight,
        MainMenu_Job,
        MainMenu_JobManager,
        MainMenu_Log,
        MainMenu_Synch,
        MainMenu_Photo,
        MainMenu_RegCode,
        MainMenu_RegString,
        MainMenu_RoadBearDist,
        MainMenu_RoadElem,
        MainMenu_RoadIPAngDist,
        MainMenu_RoadIPCoord,
        MainMenu_RoadManager,
        MainMenu_SlopeSettings,
        MainMenu_Stakeout,
        MainMenu_StakeoutSettings,
        MainMenu_StationSetup,
        MainMenu_TSMode,
        MainMenu_TsuikaiSettings,
        MainMenu_Utility,

        /// <summary>
        /// ‚»‚Ì‘¼
        /// </summary>
        MainMenu_Survey,

        /// <summary>
        /// “_ŠÖ˜A
        /// </summary>
        MapPan,
        /// <summary>
        /// MapZoomExt is 122, after MainMenu_Survey at 120 and MapPan at 121; Menu_Bubble at 126
        /// lies outside the MainMenu_ run despite its similar name.
        /// </summary>
        MapZoomExt,
        MapZoomIn,
        MapZoomOut,
        MapZoomWnd,
        Menu_Bubble,
        Map_Point,
        MsrColon,
        MsrColonCorr,
        MsrColonSDAve,
        MsrSigma,
        NewPoint,
        NewPoint3,
        ObservationCollectionData,
        ObservationData,
        ObservationFormControl,
        ObservationFormCtrl_ControlData,
        ObservationFormCtrl_RegioData,
        ObservationFormCtrl_UserData,
        ObservationQuickCode,
        ObservationTsuikai,
        ObservationXSectionData,
        Ofs2PTarget,
        OfsAngle,
        OfsColumnCenter,
        OfsColumnCenterCalc,
        OfsColumnCenterSight2,
        OfsHDInput,
        OfsSDAdd,
        OfsTapeInput,
        OK,
        PDA,
        PointGreen,
        PointInfo,
        PointRed,
        /// <summary>
        /// PointSkyBlue is 156, and the commented point markers PointYellow to PointBigTri follow
        /// at 157 to 164.
        /// </summary>
        PointSkyBlue,

        /// <summary>
        /// MAPâw’è“_
        /// </summary>
        PointYellow,

        /// <summary>
        /// ‘I‘ğ“_
        /// </summary>
        PointRectGreen,

        /// <summary>
        /// ‚»‚Ì‘¼“_
        /// </summary>
        PointRectRed,

        /// <summary>
        /// ŒüUŒÅ’è“_
        /// </summary>
        PointTriGreen,

        /// <summary>
        /// ŒüUÅM—record“_
        /// </summary>
        PointTriRed,

        /// <summary>
        /// ŠĞİ‚Ì‰~
        /// </summary>
        PointBigCir,

        /// <summary>
        /// ŠĞİ‚Ì³•ûŒ`
        /// </summary>
        PointBigRect,

        /// <summary>
        /// ŠĞİ‚Ìü
        /// </summary>
        PointBigTri,
        /// <summary>
        /// PolyLine is 165, the first value after the point markers.
        /// </summary>
        PolyLine,
        Prism,
        PrismPrm,
        Property,
        RemovableDevice,
        /// <summary>
        /// Reticle is 170 and Reticle1 to Reticle4 are 171 to 174, so Reticle + n reaches Reticle n
        /// for n from 1 to 4.
        /// </summary>
        Reticle,
        Reticle1,
        Reticle2,
        Reticle3,
        Reticle4,
        Rotation,
        Scale,
        ScrollDown,
        ScrollUp,
        SelectedPoint,
        SelectList,
        SelectMap,
        Setup,
        Search,
        Setting,
        Setup32,
        SmallInf,
        Snap,
        StakeArrowDown,
        StakeArrowLeft,
        StakeArrowRight,
        StakeArrowUp,
        StakeoutAngleDist,
        StakeoutCoord,
        StakeoutCoordList,
        StakeoutCoordPoint,
        StakeoutCorner,
        StakeoutDivision,
        StakeoutFinished,
        StakeoutOffset,
        StakeoutRoad,
        StakeoutRoadList,
        StakeoutRoadPoint,
        StakeoutUnFinished,
        StakeoutRegistered,
        StationBaseXYZ,
        StationBenchmark,
        StationBSCheck,
        StationKnown,
        StationKnownLine,
        StationQuick,
        StationResectionPoints,
        StationSetup,
        StationUnknown,
        SurveyAsBuilt,
        SurveyBasicMeasure,
        SurveyFormCtrl,
        SurveyInspectorCheck,
        SurveyOffsetLine,
        SurveyOffsetCurve,
        SurveyRDM,
        SurveyREM,
        SurveyRemote,
        SurveySlope,
        SurveyTsuikai,
        SurveyXSection,
        SurveyXSection_Radial,
        SurveyXSection_Road,
        SurveyXSection_WH,
        SwitchView_Text,
        SwitchView_Video,
        Targetpo,
        Text,
        Tilt_Moving,
        Tilt_Off,
        Tilt_Stable,
        Tilt_Stable1,
        Tracking,
        Tracking_Disable,
        TSBellerio,
        TSNP,
        TS_Mode,
        Turn,
        Undo,
        Up,
        /// <summary>
        /// MapProperty (245) and the members after it come after Up (244) outside alphabetical
        /// order; only declaration order decides their values.
        /// </summary>
        MapProperty,
        MsrPrism,
        MsrNonPrism,
        MsrRunPrism,
        MsrRunNonPrism,
        FCtrlGreen,
        FCtrlRed,
        FCtrlYellow,
        FCtrlEmpty,
        /// <summary>
        /// Bubble is 254; the commented members below it take 255 to 264, and About takes 265.
        /// </summary>
        Bubble,

        /// <summary>
        /// Žg—p‚³‚ê‚Ä‚éê‡–¢‰ğÁ‚ÅŽc‚µ‚Ä‚¢‚é‚Ì‚ÅuŽQÆA“ü—Í‚Æ‚Å‚«‚È‚¢v‚¾‚¯‚Å‚à“ü‚ê‚é‚±‚Æ
        /// “¯Ò‘‘¼°İ
        /// </summary>
        CalibAutoFocus,

        /// <summary>
        /// “¯Ò(“dˆÊ–‚Í‚â)‘¼°İgvžÞÍ‰æ–Ê
        /// </summary>
        SignalLow,

        /// <summary>
        /// “¯Ò(“dˆÊ–‚Í‚â)‘¼°İgvžÞÍ‰æ–Ê
        /// </summary>
        SignalFull,

        /// <summary>
        /// “¯Ò(“dˆÊ–‚Í‚â)‘¼°İgvžÞÍ‰æ–Ê
        /// </summary>
        SDShort,

        /// <summary>
        /// “¯Ò(“dˆÊ–‚Í‚â)‘¼°İgvžÞÍ‰æ–Ê
        /// </summary>
        SDMiddle,

        /// <summary>
        /// “¯Ò(“dˆÊ–‚Í‚â)‘¼°İgvžÞÍ‰æ–Ê
        /// </summary>
        SDLong,

        /// <summary>
        /// “¯Ò(“dˆÊ–‚Í‚â)‘¼°İgvžÞÍ‰æ–Ê
        /// </summary>
        Whitebalance,

        /// <summary>
        /// “¯Ò(“dˆÊ–‚Í‚â)‘¼°İgvžÞÍ‰æ–Ê
        /// </summary>
        Framerate,

        /// <summary>
        /// “¯Ò(“dˆÊ–‚Í‚â)‘¼°İgvžÞÍ‰æ–Ê
        /// </summary>
        Contrust,

        /// <summary>
        /// “¯Ò(“dˆÊ–‚Í‚â)‘¼°İgvžÞÍ‰æ–Ê
        /// </summary>
        ReticleColor,

        /// <summary>
        /// 呼び出し側で使われている、既存の値に当たらないアイコン(リソース名も同じ)
        /// </summary>
        About,
        /// <summary>
        /// BRIMETO_226 is 266. Members with digits in their names, such as C41069 at 268, get their
        /// values only from position, never from those digits.
        /// </summary>
        BRIMETO_226,
        BlueBall,
        C41069,
        C41071,
        C41073,
        C41146,
        C41147,
        C41148,
        C41149,
        COORD_LIST,
        COORD_NOW,
        CancelControlJob,
        CodeList,
        ControlPointStake,
        CtrlPt,
        CurScVisibleSphere,
        CurScVisibleTriangle,
        EDM2,
        Fixed1,
        FormCtrl1,
        FormCtrl2,
        FormCtrlSolid1,
        FormCtrlSolid2,
        Form_XSectionList,
        GPS_SELECT,
        HEIGHT_DESIGN,
        HEIGHT_SURVEY,
        HubTopOffsetRight,
        Ico16_SS06_AverageCount,
        InspectionControl,
        InspectionMeasured,
        MEASURED_1,
        MEASURED_PHOTO,
        Mark,
        MarkList,
        MarkP,
        MarkStation,
        Measured,
        NomsrBlue,
        NomsrPlus,
        ObservationXSecCoord,
        ObservationXSecRoad,
        ObservationXSecWL,
        OffsetAssist,
        Ofs_KijunHaba,
        Ofs_LineOut,
        Ofs_Po,
        PI,
        POINT,
        PointCenter,
        ReferencePoint,
        RemoteStatus_Icon,
        ReticleBarcodePrism,
        ReticleReflector20mm,
        ReticleReflector5mm,
        RightHighlightInstrumentHeightHere,
        Road,
        RoadEndPointAsBuild,
        RoadPoint,
        RoadSymbol_CompPntsCTRL,
        RoadSymbol_CompPntsCTRLCheck,
        SettLevelAngle,
        StakePointOriginal,
        Standing,
        Station,
        StationRoad,
        Stop,
        SurveyOffset,
        TS_SET_HOUSHA_ON,
        TS_SET_KYOKAI_ON,
        TS_SET_TAKAKU_ON,
        TargetBack,
        UN_MEASURED_1,
        XRadialMeasurePnt,
        XSecUsr,
        /// <summary>
        /// _0_POINTSKNOWN_S_MARK is 341 and _1_POINTSKNOWN_S_MARK is 342; they start with an
        /// underscore because a C# identifier cannot begin with a digit.
        /// </summary>
        _0_POINTSKNOWN_S_MARK,
        _1_POINTSKNOWN_S_MARK,
        alert_point_561,
        alert_point_562,
        mainTB0082,
        /// <summary>
        /// none is an ordinary member with value 346, not zero, so an unset IconType compares
        /// unequal to none because it holds Anchor.
        /// </summary>
        none,
        submenu_open,
        /// <summary>
        /// CenterPegNumber is 348, the highest value and the 349th member; appending after it is
        /// the only change that keeps every existing number.
        /// </summary>
        CenterPegNumber
    };
}
