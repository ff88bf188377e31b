namespace ObveDex.Mobile.App
{
    /// <summary>
    /// ºİÕ¯¯ÀÊßÑ°Í¯¯¸»²ÌŞÙ‚Æ‚W“¯Šú·‚é—v‘f‚Ì‹@”\¯‚ß©‚×Ò®½(‚±‚Ì—v‘f‚àİ¸Šˆ)
    /// ŞÙ¼®İ–¼‚©‚ç‚¾‚Æ‚ç—v‘f–¼‚ª“®“I‚É’è‚Ü‚é‚æ‚¤‚É‚·‚éæË²ÖƒNƒ‰ƒX(o—ÍŠÖ”¼Ş¯¸‚©‚çŠ„‚è“–‚Ä)
    /// </summary>
    public enum MyMenuDefine
    {
        /// <summary>
        /// À°¿¬Ê®İŒ¤¼Ş‰æ–Ê MainMenu_JobManager.cs
        /// </summary>
        Job_JobManager,

        /// <summary>
        /// ºİ¼Æİ¸À°•WÃŞ°À‰æ–Ê CoordinateDataManage.cs
        /// </summary>
        Job_CoordinateData,

        /// <summary>
        /// ÐÞÝÌßºİÌŞİ¼®İ‰æ–Ê MainMenu_RoadManager.cs(RoadManager.cs)
        /// </summary>
        Job_RoadManager,

        /// <summary>
        /// ÐÞÝ¯–Ê¯„ÃŞ°À²İÃŞÙ(©‰ğü)DesignDataManage.cs
        /// </summary>
        Job_DesignData,

        /// <summary>
        /// ÐÞÝ¯–Ê¯„ÃŞ°À²İÃŞÙ(©‰ğü)DesignCenterDataManage.cs
        /// </summary>
        Job_DesignCenterData,

        /// <summary>
        /// ÐÞÝ¯–Ê¯„ÃŞ°À²İÃŞÙ(×Ý)DesignVerticalDataManage.cs
        /// </summary>
        Job_DesignVerticalData,

        /// <summary>
        /// ÐÞÝ¯–Ê¯„ÃŞ°À²İÃŞÙ(ƒ„Œ`)DesignXSectionDataManage.cs
        /// </summary>
        Job_DesignXSectionData,

        /// <summary>
        /// ²İÃŞÙ¼®İ¥Ş²ŒvŽZ¼Ş‰æ–ÊRoadBearDistManage.cs
        /// </summary>
        Job_RoadBearDist,

        /// <summary>
        /// ²İÃŞÙ¼®İ¸¨‰æ–ÊRoadElemManage.cs
        /// </summary>
        Job_RoadElem,

        /// <summary>
        /// ²İÃŞÙ¼®İŠp“x‹——£‰æ–ÊRoadIPAngDistManage.cs
        /// </summary>
        Job_RoadIPAngDist,

        /// <summary>
        /// ²İÃŞÙ¼®İ¯×°ÀWÌŞÙ‰æ–ÊRoadIPCoordManage.cs
        /// </summary>
        Job_RoadIPCoord,

        /// <summary>
        /// ŠÏ‘ªƒtƒ@ƒCƒ‹‰æ–Ê¯½ÃŞ°À‰æ–Ê ObservationDataManage.cs
        /// </summary>
        Job_ObservationData,

        /// <summary>
        /// ŠÏ‘ªƒtƒ@ƒCƒ‹‰æ–Ê¯½ÃŞ°À‰æ–Ê_WÝ¼ZbgÃŞ°A‰æ–Ê ObservationCollectionDataManage.cs
        /// </summary>
        Job_ObservationCollectionData,

        /// <summary>
        /// ŠÏ‘ªƒtƒ@ƒCƒ‹‰æ–Ê¯½ÃŞ°À‰æ–Ê_ÙÌ§İÃŞÙ·İ
        /// </summary>
        Job_ObservationXSectionData,

        /// <summary>
        /// ŠÏ‘ªƒtƒ@ƒCƒ‹‰æ–Ê¯½ÃŞ°À‰æ–Ê_¯×°ÀÙÃŞÙ·İ
        /// </summary>
        Job_ObservationXSecCoordData,

        /// <summary>
        /// ŠÏ‘ªƒtƒ@ƒCƒ‹‰æ–Ê¯½ÃŞ°À‰æ–Ê_ÐÞÝÉ³Ò·İÃŞÙ·İ
        /// </summary>
        Job_ObservationXSecRoadData,

        /// <summary>
        /// ŠÏ‘ªƒtƒ@ƒCƒ‹‰æ–Ê¯½ÃŞ°À‰æ–Ê_µ箎ÌªÌŞÙ·İÃŞÙ·İ
        /// </summary>
        Job_ObservationXSecWLData,

        /// <summary>
        /// ŠÏ‘ªƒtƒ@ƒCƒ‹‰æ–Ê¯å·İƒRƒ“ƒgƒ[ƒ‹¯½ÃŞ°À‰æ–Ê ObservationFormControlDataManage.cs
        /// </summary>
        Job_ObservationFormControl,

        /// <summary>
        /// ŠÏ‘ªƒtƒ@ƒCƒ‹‰æ–Ê¯½ÃŞ°À‰æ–Ê_FormControl_®½À°ÙˆæF
        /// </summary>
        Job_ObservationFormCtrl_ControlData,

        /// <summary>
        /// ŠÏ‘ªƒtƒ@ƒCƒ‹‰æ–Ê¯½ÃŞ°À‰æ–Ê_FormControl_¼°İ¾¯Ä•\¼—̂̈æF
        /// </summary>
        Job_ObservationFormCtrl_UserData,

        /// <summary>
        /// ŠÏ‘ªƒtƒ@ƒCƒ‹‰æ–Ê¯½ÃŞ°À‰æ–Ê_FormControl_¾¯Ä•\¼—̂̈æF
        /// </summary>
        Job_ObservationFormCtrl_RegioData,

        /// <summary>
        /// ŠÏ‘ªƒtƒ@ƒCƒ‹‰æ–Ê¯½ÃŞ°À‰æ–Ê_‰Á‘®ÌŞÙ—
        /// </summary>
        Job_ObservationTsuikai,

        /// <summary>
        /// ŠÏ‘ªƒtƒ@ƒCƒ‹‰æ–Ê¯½ÃŞ°À‰æ–Ê_‰Á‘®ÌŞÙ—
        /// </summary>
        Job_ObservationGrid,

        /// <summary>
        /// ÃŞÙ“ü‘o—Í§‘Ò»²ÌŞÙ¯Ê×é‰æ–Ê DataIO.cs
        /// </summary>
        Job_DataIO,

        /// <summary>
        /// ÃŞÙ“ü…‰æ–ÊDataIn.cs
        /// </summary>
        Job_DataOut,

        /// <summary>
        /// ÃŞÙ“üi”wŒi‰æ‘œÃŞÙj‰æ–ÊDataIn.cs
        /// </summary>
        Job_DataIn,

        /// <summary>
        /// ÃŞÙ“üi”wŒi‰æ‘œÃŞÙj‰æ–ÊBackgroundImageIn.cs
        /// </summary>
        Job_DataBackGroundImage,

        /// <summary>
        /// “¯Šú‰æ–Ê SynchEntry.cs
        /// </summary>
        Job_Synch,

        /// <summary>
        /// “¯Šúİ’è‰æ–Ê SynchSettings.cs
        /// </summary>
        Job_SynchSettings,

        /// <summary>
        /// trace.log‰æ–Ê Log.cs
        /// </summary>
        Job_Log,

        /// <summary>
        /// ¼ÞÌßÓİÆ°¼®İ‰æ–ÊPhotoManager.cs
        /// </summary>
        Job_PhotoManager,

        /// <summary>
        /// ’ÊMİ’è‰æ–ÊCommSettings.cs
        /// </summary>
        Utility_CommSettings,

        /// <summary>
        /// ‰Šúİ’è‰æ–ÊInitialSettings.cs
        /// </summary>
        Utility_InitialSettings,

        /// <summary>
        /// …»²İİ’è‰æ–ÊAppSettings.cs
        /// </summary>
        Utility_AppSettings,

        /// <summary>
        /// ±İ®İŒöİ’è‰æ–ÊStakeoutSetting.cs
        /// </summary>
        Utility_StakeoutSetting,

        /// <summary>
        /// IŠÏ‘ªİ’è‰æ–ÊFormCtrlSettings.cs
        /// </summary>
        Utility_FormCtrlSettings,

        /// <summary>
        /// İÀ²İİ’è‰æ–ÊTsuikaiSettings.cs
        /// </summary>
        Utility_TsuikaiSettings,

        /// <summary>
        /// ¸°±ÞİŒöİ’è‰æ–ÊSlopeSettings.cs
        /// </summary>
        Utility_SlopeSettings,

        /// <summary>
        /// ÙÌ§İİ¸|-İİ’è‰æ–Ê‚¡c‚¢‚È‚¢‚Ì‚Å–¢Šm”F
        /// </summary>
        Utility_SurveyXSection_Radial,

        /// <summary>
        /// yâ»²½İ’è‰æ–ÊHardSettings.cs
        /// </summary>
        Utility_HardSettings,

        /// <summary>
        /// •¶Žš—ñİ’è‰æ–ÊRegString.cs
        /// </summary>
        Utility_RegString,

        /// <summary>
        /// Şİ·Ü°¼®İ‰æ–ÊCalibration.cs
        /// </summary>
        Utility_Calibration,

        /// <summary>
        /// Şİ·Ü°¼®İ’÷ÌÞ¤ÀˆÊ’uÌßÄ”(xÌ­½°¼®İ)^²İÃŞÍŞ°¼®İ‰æ–Ê CalibrationBubble.cs
        /// </summary>
        Utility_CalibrationBubble,

        /// <summary>
        /// Şİ·Ü°¼®İ’÷ÌÞ¤Àº¯ÄÆÌÞ×İÌÇÌßÄÞİ°¼®İ‰æ–ÊCalibrationZero.cs
        /// </summary>
        Utility_CalibrationZero,

        /// <summary>
        /// Şİ·Ü°¼®İ’¥»²«½°¼®İ‰æ–ÊCalibrationAutoFocus.cs
        /// </summary>
        Utility_CalibrationAutoFocus,

        /// <summary>
        /// §Œä“¾•Û‰æ–ÊRegCode.cs
        /// </summary>
        Utility_RegCode,

        /// <summary>
        /// DEBUG—p“Á•Êİ’è‰æ–ÊDebugPrmSettings.cs
        /// </summary>
        Utility_DebugPrmSettings,

        /// <summary>
        /// Œ…‘®¯İÊârÏ»¸Ø‰æ–Ê StationSetup.cs
        /// </summary>
        StationSetup,

        /// <summary>
        /// Œ…‘®¯İHOŠ®ˆÊ’u‹N_ŒÅ’è’lİ’è‰æ–Ê StationSetupKnown.cs
        /// </summary>
        StationSetup_Known,

        /// <summary>
        /// Œ…‘®¯İH”½ŽË‹N‰æ–Ê StationSetupResectionPoints.cs
        /// </summary>
        StationSetup_ResectionPoints,

        /// <summary>
        /// Œ…‘®¯İH‹K€“_‹N‰æ–Ê StationSetupBenchmark.cs
        /// </summary>
        StationSetup_Benchmark,

        /// <summary>
        /// Œ…‘®¯İH²İÃŞÝ¸À°•‹N‰æ–Ê StationSetupKnownLine.cs
        /// </summary>
        StationSetup_KnownLine,

        /// <summary>
        /// Œ…‘®¯İH’m‚è“_‘€‚è‰æ–Ê StationSetupBSCheck.cs
        /// </summary>
        StationSetup_BSCheck,

        /// <summary>
        /// Œ…‘®¯İH‘í‹N‰æ–Ê StationSetupQuick.cs
        /// </summary>
        StationSetup_Quick,

        /// <summary>
        /// Œ…‘®¯İH Šî€‰æ–Ê StationSetupBaseXYZ.cs
        /// </summary>
        StationSetup_BaseXYZ,

        /// <summary>
        /// ÊßÑ¯Ì‰æ–Ê Cogo_Intersection.cs
        /// </summary>
        Cogo_Intersection,

        /// <summary>
        /// ÊßÑ¯Ì”Ê†•ÊAÊßÑ¯Ì4“_‰æ–ÊCogo_Intersection4P.cs
        /// </summary>
        Cogo_Intersection4P,

        /// <summary>
        /// ÊßÑ¯Ì”Ê†•ÊA¼²^HÊßÑ¯Ì‰æ–ÊCogo_Intersection2L.cs
        /// </summary>
        Cogo_Intersection2L,

        /// <summary>
        /// ÊßÑ¯Ì”Ê†•ÊAÐÞÝÆ¼²Ì¯ÊßÑ¯Ì‰æ–ÊCogo_IntersectionCL.cs
        /// </summary>
        Cogo_IntersectionCL,

        /// <summary>
        /// ÊßÑ¯Ì”Ê†•ÊAÐÞÝÆÐÞÝ¯‰è‚İÊßÑ¯Ì‰æ–ÊCogo_WidthStake.cs
        /// </summary>
        Cogo_IntersectionCC,

        /// <summary>
        /// ÊßÑ¯Ì”Ê†•ÊA”CˆÓÐÞÝÊßÑ¯Ì‰æ–ÊCogo_IntersectionPT.cs
        /// </summary>
        Cogo_IntersectionPT,

        /// <summary>
        /// •ÐØæÊßÑ¯Ì‰æ–ÊCogo_OffsetPoint.cs
        /// </summary>
        Cogo_OffsetPoint,

        /// <summary>
        /// W¶µŒvŽZ‰æ–ÊCogo_Area.cs
        /// </summary>
        Cogo_Area,

        /// <summary>
        /// Æ²Ä„Ù¸À°¯ÊßÑ¯Ì‰æ–ÊCogo_CoordRaw.cs
        /// </summary>
        Cogo_CoordRaw,

        /// <summary>
        /// Æ²Ä„Ù¸À°ª¨¯×°ÀÄŞßÏ¯ÊßÑ¯Ì‰æ–ÊCogo_Coord2Raw.cs
        /// </summary>
        Cogo_Coord2Raw,

        /// <summary>
        /// Æ²Ä„Ù¸À°ª¨¯×°ÀÄŞßÏ¯ÊßÑ¯Ì‰æ–ÊCogo_Raw2Coord.cs
        /// </summary>
        Cogo_Raw2Coord,

        /// <summary>
        /// ÊßÑ¯Ì‰æ–ÊØÚĞØ’˜ºÊß×ÊßÑ¯Ì(true=´Ø,false=±İ®İ) Cogo_CalcAsBuild.cs
        /// </summary>
        Cogo_CalcAsBuild,

        /// <summary>
        /// ÊßÑ¯Ì‰æ–ÊŠù’è¼°½·ÄŒäŠÔ•Ÿ(SXΊ¯¼°½)ŒvŽZŒ‹‰Ê Cogo_WidthStake.cs
        /// </summary>
        Cogo_WidthStake,

        /// <summary>
        /// ŠÏ‘ªiŠî–{jŠÏ‘ª‰æ–Ê BasicMeasure.cs
        /// </summary>
        Survey_BasicMeasure,

        /// <summary>
        /// ŠÏ‘ªi‰c’§·İj‰æ–ÊFormControlŠÏ‘ª‰æ–ÊoutFormControl.cs
        /// </summary>
        Survey_FormCtrl,

        /// <summary>
        /// ŠÏ‘ªi‰c’§·İj‰æ–ÊFormControlŠÏ‘ª‰æ–Êi¼«ÞÕİÀ°¼Þ½²ÌŞÙ¯Ê×éj¯”wŒi•\¼«ÞÕİÀ°¼Þ½²ÌŞÙİ‰æ–Ê•\¼—ÌİÀ°Ì§İF¯Ê×é hFormControlMenu.cs
        /// </summary>
        Survey_FormCtrl_Menu,

        /// <summary>
        /// ŠÏ‘ªi‰×¯¶İ‰æ–Ê Grid.cs
        /// </summary>
        Survey_Grid,

        /// <summary>
        /// ŠÏ‘ªi½°¾¯×¯¶İj‰æ–Ê DeflectionCheck.cs
        /// </summary>
        Survey_InspectorCheck,

        /// <summary>
        /// •aŠÏ‘ªi—“_ÌŞÙ‰c’À²İj‰æ–Ê AddMeasure.cs
        /// </summary>
        Survey_XSection,

        /// <summary>
        /// •aŠÏ‘ªiÙÌ§İÙÌ§İİ¸j‰æ–ÊXSectionRadial.cs
        /// </summary>
        Survey_XSectionRadial,

        /// <summary>
        /// ÃŞÝÉŠÏ‘ªi”wŒi‰æ‘œjŠÏ‘ª‰æ–Ê XSectionRoad.cs
        /// </summary>
        Survey_XSectionRoad,

        /// <summary>
        /// µŠÏ‘ªiUÌ¨×Ý)^‰¡’·‚³ihj }—{ŠÏ‘ªUÌ¨‰¡hŠÏ‘ª‰æ–ÊXSectionWH.cs
        /// </summary>
        Survey_XSectionWH,

        /// <summary>
        /// ”wŠÏ‘ª‰æ–Ê AsBuilt.cs
        /// </summary>
        Survey_AsBuilt,

        /// <summary>
        /// •a”wŠÏ‘ª‰æ–ÊOffset.cs
        /// </summary>
        Survey_Offset,

        /// <summary>
        /// •a”wŠÏ‘ª(²İÃŞÝ•Êİ)OffsetLine.cs
        /// </summary>
        Survey_OffsetLine,

        /// <summary>
        /// •a”wŠÏ‘ª(—Êİ•Êİ)OffsetCurve.cs
        /// </summary>
        Survey_OffsetCurve,

        /// <summary>
        /// RDMİ’èî•ñ‰æ–ÊRemote.cs
        /// </summary>
        Survey_Remote,

        /// <summary>
        /// REMİ’èî•ñ‰æ–ÊRemoteRDM.cs
        /// </summary>
        Survey_RemoteRDM,

        /// <summary>
        /// RDMİ’èî•ñ‰æ–ÊRemoteREM.cs
        /// </summary>
        Survey_RemoteREM,

        /// <summary>
        /// î¸ÏŠÏ‘ª‰æ–ÊSlope.cs
        /// </summary>
        Survey_Slope,

        /// <summary>
        /// SbèvŒ»Ï‚İi‰Á‘®ÌŞÙ—)‰æ–Ê Tsuikai.cs
        /// </summary>
        Survey_Tsuikai,

        /// <summary>
        /// quička¶ŞØ°‰æ–Ê Tsuikai.cs
        /// </summary>
        Survey_QuickCodes,
        /// <summary>
        /// The menu ids are positional from Job_JobManager = 0. Inserting or reordering a member
        /// renumbers everything after it.
        /// </summary>
        Stakeout_AngleDist,

        /// <summary>
        /// ²İÃŞİ¸À°±İ‰æ–ÊStakeoutCoordList.cs
        /// </summary>
        Stakeout_Coord,

        /// <summary>
        /// ²İÃŞİ¸À°±İ‰æ–ÊStakeoutCoordList.cs
        /// </summary>
        Stakeout_CoordPoint,

        /// <summary>
        /// ²İÃŞİ¸À°±İ‰æ–ÊStakeoutCoordList.cs
        /// </summary>
        Stakeout_CoordList,

        /// <summary>
        /// ·Ú°´İX‰æ–ÊStakeoutDivision.cs
        /// </summary>
        Stakeout_Division,

        /// <summary>
        /// •a’¼Œğ–@‰æ–ÊStakeoutOffset.cs
        /// </summary>
        Stakeout_Offset,

        /// <summary>
        /// ÐÞÝ¯–ÊİÁ§ÄŞİ¾°İÀ°¼‰æ–Ê StakeoutRoad.cs
        /// </summary>
        Stakeout_Road,

        /// <summary>
        /// ÐÞÝ¯–ÊİÁ§ÄŞİ¾°İÀ°¼‰æ–ÊStakeoutRoadPoint.cs
        /// </summary>
        Stakeout_RoadPoint,

        /// <summary>
        /// ÐÞÝ¯–ÊİÁ§ÄŞİ¾°İÀ°¼‰æ–ÊStakeoutRoadList.cs
        /// </summary>
        Stakeout_RoadList,

        /// <summary>
        /// µå½ª‰æ–Ê StakeoutBatterRail.cs
        /// </summary>
        Stakeout_BatterRail,

        /// <summary>
        /// ‰ñ“]ÌßÌ¸Û°³İİÃÞÙ‰æ–Ê StakeoutCorner.cs
        /// </summary>
        Stakeout_Corner

    };
}
