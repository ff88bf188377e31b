/*
 * Creates, patches and converts password-protected SQL Server Compact job databases. A new file is
 * built by running the DDL arrays below in a fixed order and then seeding DefinitionList rows,
 * optionally followed by an XML import that reports progress as integer percentages of a
 * caller-given start..end band. Existing files are patched by the Add* methods, which inspect
 * INFORMATION_SCHEMA before creating tables or adding columns. Convert205to400 copies an older
 * file into a fresh one, carrying a ConvertData object through the Convert* helpers so later steps
 * can map old IDs to new ones. xSectTypelist and m_CountCallback are static, so every conversion
 * in the process shares them.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Data.Common;
using System.Data;
using System.IO;
using System.Threading;
using System.Xml;
using ObveDex.Mobile.DBManager.Tables;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Calculation;

namespace ObveDex.Mobile.DBManager
{
	// DBの構築、修復、圧縮、XMLインポート、コンバートなどを行うAPIを提供する static class
	public static class DBEngine
	{
		/// <summary>
		/// Goes into every connection string built in this class, including those for creating,
		/// compacting and repairing. A file created with one value has to be opened with the same
		/// value, so changing it affects every database these methods open.
		/// </summary>
		internal const string PassWord = "DB_PASSWORD";

		public const int SSCE_M_INTEGRITYVIOLATION_MSTR = 25025;

		public const string IgnoreCondition = "_ThisConditionIsIgnored";

		// 100分率で表す進捗コールバックの progressPercent_ パラメータの値
		private const int ProgressDBAlone = 88;
		/// <summary>
		/// Progress milestones are percentages of the caller's range, not absolute values. In the
		/// XML CreateJobDB, table creation ends at ProgressDB and the info rows at ProgressInfo;
		/// ReportProgress also compares its raw percentProgress against these constants to pick a
		/// sleep length.
		/// </summary>
		internal const int ProgressDB = 12;
		/// <summary>
		/// End of the DefinitionList seeding step in the XML CreateJobDB; with start 0 and end 100
		/// the callback receives (14, 20) once CreateInfo finishes.
		/// </summary>
		internal const int ProgressInfo = 14;
		/// <summary>
		/// Also passed to Thread.Sleep inside the progress overload of CreateNewDB, so each visible
		/// step there waits 20 ms; a different value here changes both the milestone and that
		/// delay.
		/// </summary>
		internal const int ProgressDOM = 20;
		/// <summary>
		/// Milestone reported after ImportXml40 converts the CRS; with offset 0 and range 100 the
		/// callback receives (24, 26).
		/// </summary>
		internal const int ProgressCRS = 24;
		/// <summary>
		/// Milestone reported after control points are converted; (26, 36) for a 0..100 range.
		/// </summary>
		internal const int ProgressCtrlPT = 26;
		/// <summary>
		/// Milestone reported after road geometry is converted. ConvertDbXSection also uses it as
		/// the first "last reported" value, so its first step is always reported unless it lands
		/// exactly on 36.
		/// </summary>
		internal const int ProgressRoadGM = 36;

		/// <summary>
		/// Cross-section conversion spreads its steps over the 38..92 band of the caller's range.
		/// </summary>
		internal const int ProgressXSectionStart = 38;
		/// <summary>
		/// Also the starting percentage of the measure-point milestone that ImportXml40 reports
		/// after ConvertMsrPnts succeeds.
		/// </summary>
		internal const int ProgressXSectionEnd = 92;
		/// <summary>
		/// Width of the cross-section band, 92 - 38 = 54 percentage points; ConvertDbXSection
		/// multiplies it by wrote/total.
		/// </summary>
		internal const int ProgressXSectionRange = ProgressXSectionEnd - ProgressXSectionStart;

		/// <summary>
		/// Upper value given as percentNext after measure points are imported, leaving the rest of
		/// the band for the final end/next report.
		/// </summary>
		internal const int ProgressMeasurePnt = 96;

		// SQL文の配列
		// 表の作成
		private static readonly string[] sqlQuerysField = new string[]
		{
			// 1..PointNameControlテーブルを作る
			@"CREATE TABLE PointNameControl (
                    PointID INTEGER IDENTITY NOT NULL
                  , PointName NVARCHAR(255)
                  , FCode NVARCHAR(255)
                  , PRIMARY KEY (PointID)
             )",
			@"CREATE INDEX IX_PointNameControl_PointName ON PointNameControl (PointName ASC)",
			@"CREATE INDEX IX_PointNameControl_FCode ON PointNameControl (FCode ASC)",
			// 2..CRSテーブルを作る
			@"CREATE TABLE CRS (
                    CrsID INTEGER IDENTITY NOT NULL
                  , CrsName NVARCHAR(255) NOT NULL
                  , GeodeticDatum NVARCHAR(255) NOT NULL
                  , HorizontalCoordSys NVARCHAR(255) NOT NULL
                  , VerticalDatumStdName NVARCHAR(255) NOT NULL
                  , VerticalDatumDiffer FLOAT NOT NULL
                  , VerticalCoordSys NVARCHAR(255) NOT NULL
                  , Remark NVARCHAR(255)
                  , PRIMARY KEY (CrsID)
             )",
			// 3..DefinitionListテーブルを作る
			@"CREATE TABLE DefinitionList (
                    Term NVARCHAR(32) NOT NULL
                  , StrData NVARCHAR(255)
                  , IntData INTEGER
                  , FloatData FLOAT
                  , PRIMARY KEY (Term)
             )",
			// 4..計画横断のテーブル作成
			@"CREATE TABLE CrossPnt (
                    CrossPntID INTEGER IDENTITY NOT NULL
                  , LocationType INTEGER NOT NULL
                  , InnerPntNumber INTEGER NOT NULL
                  , ComponentType INTEGER
                  , CPCode NVARCHAR(255)
                  , PRIMARY KEY (CrossPntID)
             )",
			@"CREATE TABLE Alignment (
                    AlignmentID INTEGER IDENTITY NOT NULL
                  , Name NVARCHAR(255) NOT NULL
                  , Note NVARCHAR(255)
                  , PRIMARY KEY (AlignmentID)
             )",
			@"CREATE TABLE Coordinate (
                    CoordID INTEGER IDENTITY NOT NULL
                  , PointID INTEGER NOT NULL
                  , N FLOAT
                  , E FLOAT
                  , Z FLOAT
                  , PointType INTEGER NOT NULL
                  , DataSource INTEGER NOT NULL
                  , RecordedFunction INTEGER NOT NULL
                  , Note NVARCHAR(255)
                  , RecDate DATETIME
                  , PRIMARY KEY (CoordID)
             )",
			@"CREATE INDEX IX_Coordinate_Type ON Coordinate (PointType ASC)",
			@"CREATE INDEX IX_Coordinate_Source ON Coordinate (DataSource ASC)",
			// 計画横断を格納するXSectionテーブルの作成
			@"CREATE TABLE XSection (
                    XSectionID INTEGER IDENTITY NOT NULL
                  , XSectionsID INTEGER NOT NULL
                  , CumulativeDist FLOAT NOT NULL
                  , XSectChg BIT DEFAULT 0 NOT NULL
                  , ControlSect BIT DEFAULT 0 NOT NULL
                  , Attributes INTEGER NOT NULL
                  , DirectionAngle FLOAT
                  , TargetPntID INTEGER
                  , XSectionName NVARCHAR(255)
                  , XSectChg2 INTEGER
                  , ControlSect2 INTEGER
                  , DirectionAngle2 FLOAT
                  , TargetPntID2 INTEGER
                  , XSectionName2 NVARCHAR(255)
                  , PRIMARY KEY (XSectionID)
             )",
			// 計画横断を決定したBuildFormテーブルの作成
			@"CREATE TABLE BuildForm (
                    BuildFormID INTEGER IDENTITY NOT NULL
                  , XSectionID INTEGER NOT NULL
                  , TemplateID INTEGER NOT NULL
                  , Attributes INTEGER NOT NULL
                  , Status INTEGER
                  , XSectTypeID INTEGER NOT NULL
                  , PRIMARY KEY (BuildFormID)
             )",
			@"CREATE INDEX IX_BuildForm ON BuildForm (XSectTypeID ASC)",
			// 計画横断を構成するComposedPntテーブルの作成
			@"CREATE TABLE ComposedPnt (
                    ComposedPntID INTEGER IDENTITY NOT NULL
                  , BuildFormID INTEGER NOT NULL
                  , TemplatePntID INTEGER
                  , CrossPntID INTEGER
                  , Existence BIT
                  , SlopeType INTEGER NOT NULL
                  , CLOffset FLOAT NOT NULL
                  , H FLOAT NOT NULL
                  , Controled BIT
                  , Reserve INTEGER
                  , PRIMARY KEY (ComposedPntID)
             )",
			// Alignment（平面・縦断統合線形）テーブルを作る
			@"CREATE TABLE Horizontal (
                    HorizontalID INTEGER NOT NULL
                  , Name NVARCHAR(255) NOT NULL
                  , StartStationNO INTEGER NOT NULL
                  , StartAddDist FLOAT NOT NULL
                  , CumulativeDist FLOAT NOT NULL
                  , TangentAngle FLOAT NOT NULL
                  , LengthToIP FLOAT NOT NULL
                  , EndStationNO INTEGER NOT NULL
                  , EndAddDist FLOAT NOT NULL
                  , Length FLOAT NOT NULL
                  , Method INTEGER NOT NULL
                  , Note NVARCHAR(255)
                  , IntervalMain FLOAT NOT NULL
                  , IntervalSub FLOAT
                  , InputStat INTEGER NOT NULL
                  , CreateMethod INTEGER
                  , PRIMARY KEY (HorizontalID)
             )",
			// Alignment（平面・縦断統合線形）のPIテーブルを作る
			@"CREATE TABLE PI (
                    PI_ID INTEGER NOT NULL
                  , HorizontalID INTEGER NOT NULL
                  , IPType INTEGER NOT NULL
                  , Direction INTEGER
                  , A1 FLOAT
                  , R FLOAT
                  , A2 FLOAT
                  , IA FLOAT
                  , Distance FLOAT
				  , Attributes INTEGER
                  , PRIMARY KEY (PI_ID)
             )",
			// Alignment（平面・縦断統合線形）のVerticalテーブルを作る
			@"CREATE TABLE Vertical (
                    VerticalID INTEGER IDENTITY NOT NULL
                  , AlignmentID INTEGER NOT NULL
                  , Name NVARCHAR(255) NOT NULL
                  , CumulativeDist FLOAT NOT NULL
                  , Length FLOAT
                  , Note NVARCHAR(255)
                  , PRIMARY KEY (VerticalID)
             )",
			// 出来形管理
			@"CREATE TABLE FormControlMeasurePnts (
                    FCMsrPntsID INTEGER IDENTITY NOT NULL
                  , AlignmentID INTEGER NOT NULL
                  , Classification NVARCHAR(32) NOT NULL
                  , WorkName NVARCHAR(255)
                  , Observer NVARCHAR(255)
                  , Note NVARCHAR(255)
                  , PRIMARY KEY (FCMsrPntsID)
             )",
			// 横断面テーブルを作る
			@"CREATE TABLE XSections (
                    XSectionsID INTEGER IDENTITY NOT NULL
                  , AlignmentID INTEGER NOT NULL
                  , VerticalID INTEGER
                  , ProjectPhase NVARCHAR(255)
                  , AlignmentValid BIT
                  , PRIMARY KEY (XSectionsID)
             )",
			// 器械の設置点座標を管理するためのテーブルを作る
			@"CREATE TABLE Station (
                    StationID INTEGER IDENTITY NOT NULL
                  , StnPointID INTEGER
                  , Ni FLOAT NOT NULL
                  , Ei FLOAT NOT NULL
                  , Zi FLOAT
                  , Hi FLOAT
                  , LocalCoordSys BIT NOT NULL
                  , Note NVARCHAR(255)
                  , BSInputAngle FLOAT
                  , DeltaF1F2 FLOAT
                  , CoordID INTEGER
                  , SetupWay INTEGER
                  , EquipmentType INTEGER
                  , SetupDate DATETIME
                  , PRIMARY KEY (StationID)
             )",
			// Alignment（平面）の構成点テーブルを作る
			@"CREATE TABLE ElementPnt (
                    ElementPntID INTEGER NOT NULL
                  , HorizontalID INTEGER NOT NULL
                  , PRIMARY KEY (ElementPntID)
             )",
			// GPS生データテーブル作成
			@"CREATE TABLE GPSRawData (
                    GPSRawID INTEGER IDENTITY NOT NULL
                  , PointID INTEGER NOT NULL
                  , Latitude FLOAT
                  , Longitude FLOAT
                  , NumSatellite INTEGER
                  , MsrDate DATETIME NOT NULL
                  , CoordID INTEGER
                  , RMS FLOAT
                  , EpocNum INTEGER
                  , StationID INTEGER
                  , PRIMARY KEY (GPSRawID)
             )",
			// 道路中心線形横断箇所の測点情報テーブルを作る
			@"CREATE TABLE XMeasurePnts (
                    XMeasurePntsID INTEGER IDENTITY NOT NULL
                  , AlignmentID INTEGER NOT NULL
                  , Name NVARCHAR(255) NOT NULL
                  , HeightCenter FLOAT NOT NULL
                  , HeightType INTEGER NOT NULL
                  , HeightInput FLOAT NOT NULL
                  , HeightRef FLOAT NOT NULL
                  , HeightBuff FLOAT NOT NULL
                  , SurveyDone BIT NOT NULL
                  , MachineName NVARCHAR(32)
                  , SerialNo NVARCHAR(32)
                  , Observer NVARCHAR(32)
                  , CumulativeDist FLOAT NOT NULL
                  , EccentricDist FLOAT NOT NULL
                  , Width FLOAT NOT NULL
                  , WidthType INTEGER NOT NULL
                  , WidthInput FLOAT NOT NULL
                  , WidthBuff FLOAT NOT NULL
                  , WeatherCode INTEGER
                  , WindScale INTEGER
                  , CreateDate DATETIME NOT NULL
                  , PRIMARY KEY (XMeasurePntsID)
             )",
			// TSの生データテーブルを作る
			@"CREATE TABLE TSRawData (
                    TSRawID INTEGER IDENTITY NOT NULL
                  , PointID INTEGER NOT NULL
                  , StationID INTEGER NOT NULL
                  , SD FLOAT
                  , HA FLOAT
                  , VA FLOAT
                  , Ht FLOAT
                  , PrismConst FLOAT
                  , Temperature FLOAT
                  , Pressure FLOAT
                  , PPM FLOAT
                  , MsrDate DATETIME NOT NULL
                  , CoordID INTEGER
                  , Accuracy INTEGER NOT NULL
                  , TargetType INTEGER NOT NULL
                  , PointType INTEGER
                  , Attributes INTEGER
                 , PRIMARY KEY (TSRawID)
             )",
			// 道路中心線形横断箇所の測定点テーブルを作る
			@"CREATE TABLE XMeasurePnt (
                    XMeasurePntID INTEGER IDENTITY NOT NULL
                  , XMeasurePntsID INTEGER NOT NULL
                  , ParentID INTEGER
                  , TSRawID INTEGER
                  , GPSRawID INTEGER
                  , StakeLen FLOAT NOT NULL
                  , MsrState INTEGER NOT NULL
                  , BackSight BIT NOT NULL
                  , PointType INTEGER NOT NULL
                  , TPNumber INTEGER NOT NULL
                  , NoSortFlag BIT NOT NULL
                  , LeftSide INTEGER NOT NULL
                  , PRIMARY KEY (XMeasurePntID)
             )",
			@"CREATE TABLE BuildFormTemplate (
                    TemplateID INTEGER IDENTITY NOT NULL
                  , XSectionsID INTEGER NOT NULL
                  , Number INTEGER NOT NULL
                  , Name NVARCHAR(255)
                  , PRIMARY KEY (TemplateID)
             )",
			// 杭打ちに使った実績点データを管理するテーブルの作成
			@"CREATE TABLE StakeOut (
                    SO_ID INTEGER IDENTITY NOT NULL
                  , TSRawID INTEGER
                  , GPSRawID INTEGER
                  , Note NVARCHAR(255)
                  , PRIMARY KEY (SO_ID)
             )",
			// ImpRawDataテーブルを作る
			@"CREATE TABLE ImpRawData (
                    ImpRawID INTEGER IDENTITY NOT NULL
                  , PointID INTEGER NOT NULL
                  , MsrDate DATETIME NOT NULL
                  , CoordID INTEGER
                  , TargetType INTEGER
                  , NumSatellite INTEGER
                  , RMS FLOAT
                  , EpocNum INTEGER
                  , StationID INTEGER
                 , PRIMARY KEY (ImpRawID)
             )",
			// 計画横断決定時に作る構成点テーブルを作る
			@"CREATE TABLE TemplatePnt (
                    TemplatePntID INTEGER IDENTITY NOT NULL
                  , TemplateID INTEGER NOT NULL
                  , LocationType INTEGER NOT NULL
                  , LocationNumber INTEGER NOT NULL
                  , ComponentType INTEGER
                  , CPCode NVARCHAR(255)
                  , PRIMARY KEY (TemplatePntID)
             )",
			// 路線情報テーブルを作る
			@"CREATE TABLE Road (
                    RoadID INTEGER IDENTITY NOT NULL
                  , RouteName NVARCHAR(255) NOT NULL
                  , Classification NVARCHAR(255)
                  , DesignSpeed INTEGER
                  , TrafficVolume INTEGER
                  , CrsID INTEGER
                  , PRIMARY KEY (RoadID)
             )",
			// Alignment（平面）のブレーキテーブルを作る
			@"CREATE TABLE Brake (
                    BrakeID INTEGER IDENTITY NOT NULL
                  , HorizontalID INTEGER NOT NULL
                  , BeforStationNO INTEGER
                  , BeforAddDist FLOAT
                  , CumulativeDist FLOAT NOT NULL
                  , AfterStationNO INTEGER NOT NULL
                  , AfterAddDist FLOAT NOT NULL
                  , PRIMARY KEY (BrakeID)
             )",
			// Alignment（平面）の要素テーブルを作る
			@"CREATE TABLE GmElement (
                    GmElementID INTEGER IDENTITY NOT NULL
                  , HorizontalID INTEGER NOT NULL
                  , ElementName NVARCHAR(255) NOT NULL
                  , StartPntID INTEGER NOT NULL
                  , EndPntID INTEGER NOT NULL
                  , CumulativeDist FLOAT NOT NULL
                  , PI_ID INTEGER
                  , LineType INTEGER NOT NULL
                  , LineName NVARCHAR(255)
                  , Direction INTEGER
                  , R1 FLOAT
                  , R2 FLOAT
                  , A FLOAT
                  , Length FLOAT NOT NULL
                  , LengthExport BIT NOT NULL
                  , TangentAngle FLOAT NOT NULL
                  , TangentAngleInputed BIT NOT NULL
                  , PRIMARY KEY (GmElementID)
             )",
			// Alignment（縦断）のVPIテーブルを作る
			@"CREATE TABLE PVIPnt (
                    PVIPntID INTEGER IDENTITY NOT NULL
                  , VerticalID INTEGER NOT NULL
                  , PVItype INTEGER NOT NULL
                  , CumulativeDist FLOAT NOT NULL
                  , PH FLOAT NOT NULL
                  , VCL FLOAT NOT NULL
                  , VCLExport BIT NOT NULL
                  , VCR FLOAT
                  , PRIMARY KEY (PVIPntID)
             )",
			@"CREATE TABLE FormControlMeasurePnt (
                    FCMsrPntID INTEGER IDENTITY NOT NULL
                  , FCMsrPntsID INTEGER NOT NULL
                  , XSectionID INTEGER
                  , TargetPointID INTEGER
                  , UserCode NVARCHAR(255)
                  , CumulativeDist FLOAT NOT NULL
                  , CLOffset FLOAT NOT NULL
                  , TSRawID INTEGER
                  , GPSRawID INTEGER
                  , ImpRawID INTEGER
                  , Note NVARCHAR(255)
                  , BuildFormID INTEGER
                  , TemplateID INTEGER NOT NULL
                  , ControlDist FLOAT NOT NULL
                  , Attributes INTEGER NOT NULL
                  , PRIMARY KEY (FCMsrPntID)
             )",
			// 勾配区分テーブルを作る
			@"CREATE TABLE SubPitch (
                    SubPitchID INTEGER IDENTITY NOT NULL
                  , HorizontalID INTEGER NOT NULL
                  , StartCumulativeDist FLOAT NOT NULL
                  , EndCumulativeDist FLOAT NOT NULL
                  , Pitch FLOAT
                  , PRIMARY KEY (SubPitchID)
             )",
			// ControlPointテーブルを作る
			@"CREATE TABLE ControlPoint (
                    ControlPointID INTEGER NOT NULL
                  , ClassName NVARCHAR(255)
                  , PRIMARY KEY (ControlPointID)
             )",
			// BenchMarkテーブルを作る
			@"CREATE TABLE BenchMark (
                    BenchMarkID INTEGER NOT NULL
                  , ClassName NVARCHAR(255)
                  , PRIMARY KEY (BenchMarkID)
             )",
			// BasicMeasurePntテーブルを作る
			@"CREATE TABLE BasicMeasurePnt (
                    BasicMsrPntID INTEGER IDENTITY NOT NULL
                  , TSRawID INTEGER
                  , GPSRawID INTEGER
                  , Note NVARCHAR(255)
                  , PRIMARY KEY (BasicMsrPntID)
             )",
			@"CREATE TABLE BSRawData (
                    BSRawID INTEGER IDENTITY NOT NULL
                  , PointID INTEGER NOT NULL
                  , SD FLOAT
                  , HA FLOAT
                  , VA FLOAT
                  , Ht FLOAT
                  , PrismConst FLOAT
                  , Temperature FLOAT
                  , Pressure FLOAT
                  , PPM FLOAT
                  , MsrDate DATETIME NOT NULL
                  , StationID INTEGER NOT NULL
                  , Accuracy INTEGER NOT NULL
                  , TargetType INTEGER NOT NULL
                  , PRIMARY KEY (BSRawID)
             )",
			// 道路中心線形横断計測の水平テープ・高さオフセットテーブルを作る
			@"CREATE TABLE XMeasureTapeOffset (
                    XSTapeOffsetID INTEGER IDENTITY NOT NULL
                  , XMeasurePntID INTEGER NOT NULL
                  , ConnectionOrder INTEGER NOT NULL
                  , OffsetW FLOAT NOT NULL
                  , OffsetH FLOAT NOT NULL
                  , PRIMARY KEY (XSTapeOffsetID)
             )",
			@"CREATE TABLE IntermediatePnt (
                    IntermediatePntID INTEGER NOT NULL
                  , HorizontalID INTEGER NOT NULL
                  , CumulativeDist FLOAT
                  , TangentAngle FLOAT
                  , Attributes INTEGER NOT NULL
                  , PRIMARY KEY (IntermediatePntID)
             )",
			// SoItemInfoテーブルの作成
			@"CREATE TABLE SoItemInfo (
                    ComposedPntID INTEGER NOT NULL
                  , Checked BIT NOT NULL
                  , Measured BIT NOT NULL
                  , SO_ID INTEGER
                  , PRIMARY KEY (ComposedPntID)
             )",
			// 杭打ちのチェック、実績の管理テーブル「SoCoordItemInfoテーブル」を作る
			@"CREATE TABLE SoCoordItemInfo (
                    CoordID INTEGER NOT NULL
                  , Checked BIT NOT NULL
                  , Measured BIT NOT NULL
                  , SO_ID INTEGER
                  , Attributes INTEGER
                  , UserDef INTEGER
                  , PRIMARY KEY (CoordID)
             )",
			// FormCtrlTargetテーブルを作る
			@"CREATE TABLE FormCtrlTarget (
                    FormCtrlTargetID INTEGER IDENTITY NOT NULL
                  , BuildFormID INTEGER NOT NULL
                  , WorkType INTEGER NOT NULL
                  , ControlItem INTEGER NOT NULL
                  , TargetPntType INTEGER NOT NULL
                  , ComposedPntID1 INTEGER NOT NULL
                  , ComposedPntID2 INTEGER NOT NULL
                  , TargetScope NVARCHAR(255) NOT NULL
                  , TargetRegio NVARCHAR(255) NOT NULL
                  , XSectionsID INTEGER NOT NULL
                  , PRIMARY KEY (FormCtrlTargetID)
             )",
			// FormCtrlTargetPntテーブルを作る
			@"CREATE TABLE FormCtrlTargetPnt (
                    FormCtrlTargetPntID INTEGER IDENTITY NOT NULL
                  , FormCtrlTargetID INTEGER NOT NULL
                  , BuildFormID INTEGER NOT NULL
                  , ComposedPntID INTEGER
                  , PRIMARY KEY (FormCtrlTargetPntID)
             )",
			@"CREATE TABLE ExistingBuildForm (
                    ExistingBuildFormID INTEGER IDENTITY NOT NULL
                  , XSectionID INTEGER NOT NULL
                  , Name NVARCHAR(255) NOT NULL
                  , PRIMARY KEY (ExistingBuildFormID)
             )",
			@"CREATE TABLE ExistingComposedPnt (
                    ExistingComposedPntID INTEGER IDENTITY NOT NULL
                  , ExistingBuildFormID INTEGER NOT NULL
                  , CLOffset FLOAT NOT NULL
                  , H FLOAT NOT NULL
                  , Name NVARCHAR(255) NOT NULL
                  , PRIMARY KEY (ExistingComposedPntID)
             )",
			@"CREATE TABLE StationRefPnt (
                    StationRefPntID INTEGER IDENTITY NOT NULL
                  , StationID INTEGER NOT NULL
                  , CoordID INTEGER
                  , BSRawID INTEGER
                  , TSRawID INTEGER
                  , GPSRawID INTEGER
                  , RefType INTEGER
                 , PRIMARY KEY (StationRefPntID)
             )",
			@"CREATE TABLE XSectionRefPnt (
                    XSectionRefPntID INTEGER NOT NULL
                  , XSectionID INTEGER NOT NULL
                  , GroupName NVARCHAR(255)
                  , MsrDate DATETIME NOT NULL
                  , PRIMARY KEY (XSectionRefPntID)
             )",
			@"CREATE TABLE StructureInfo (
                   StructureInfoID INTEGER IDENTITY NOT NULL
                  , StructureType NVARCHAR(255)
                  , StationType INTEGER
                  , WorkName NVARCHAR(255)
                  , CompanyName NVARCHAR(255)
                  , PRIMARY KEY (StructureInfoID)
             )",
			@"CREATE TABLE DesignFileInfo (
                   DesignFileInfoID INTEGER IDENTITY NOT NULL
                  , CreateDate DATETIME NOT NULL
                  , ChangeDate DATETIME
                  , Note NVARCHAR(255)
                  , PRIMARY KEY (DesignFileInfoID)
             )",
			@"CREATE TABLE ExistingMeasurePnts (
                   ExistingMeasurePntsID INTEGER IDENTITY NOT NULL
                  , Name NVARCHAR(255) NOT NULL
                  , StartMeasurePntID INTEGER NOT NULL
                  , EndMeasurePntID INTEGER NOT NULL
                  , Pitch FLOAT NOT NULL
                  , CumulativeDist FLOAT NOT NULL
                  , ReserveInt INTEGER
                  , ReserveFloat FLOAT
                 , PRIMARY KEY (ExistingMeasurePntsID)
             )",
			@"CREATE TABLE ExistingMeasurePnt (
                   ExistingMeasurePntID INTEGER IDENTITY NOT NULL
                  , ExistingMeasurePntsID INTEGER NOT NULL
                  , Type INTEGER DEFAULT 0
                  , Number INTEGER NOT NULL
                  , Length FLOAT
                  , TSRawID INTEGER
                  , GPSRawID INTEGER
                  , SightMode INTEGER DEFAULT 0
                  , ReserveInt INTEGER
                  , ReserveFloat FLOAT
                 , PRIMARY KEY (ExistingMeasurePntID)
             )",
			@"CREATE TABLE XSecCoordMeasurePnt (
                    XSecCoordMsrPntID INTEGER IDENTITY NOT NULL
                  , TSRawID INTEGER
                  , GPSRawID INTEGER
                  , Note NVARCHAR(255)
                  , PRIMARY KEY (XSecCoordMsrPntID)
             )",
			@"CREATE TABLE XSectType (
                   XSectTypeID INTEGER IDENTITY NOT NULL
                  , XSectionsID INTEGER NOT NULL
                  , Name NVARCHAR(255)
                  , Number INTEGER
                  , PRIMARY KEY (XSectTypeID)
             )",
			// 条件の設定
			@"ALTER TABLE CRS
               ADD CONSTRAINT UQ_CRS_CrsName
                   UNIQUE (CrsName)",
			@"ALTER TABLE Alignment
               ADD CONSTRAINT UQ_Alignment_Name
                   UNIQUE (Name)",
			@"ALTER TABLE ComposedPnt
               ADD CONSTRAINT UQ_ComposedPnt_BFID_TPID
                   UNIQUE (BuildFormID, TemplatePntID, CrossPntID)",
			@"ALTER TABLE Vertical
               ADD CONSTRAINT UQ_Vertical_Name
                   UNIQUE (AlignmentID, Name)",
			@"ALTER TABLE XMeasurePnts
               ADD CONSTRAINT UQ_XMeasurePnts_Name
                   UNIQUE (AlignmentID, Name)",
			@"ALTER TABLE XMeasurePnt
               ADD CONSTRAINT UQ_XMeasurePnt_Raw
                   UNIQUE (TSRawID, GPSRawID)",
			@"ALTER TABLE BuildFormTemplate
               ADD CONSTRAINT UQ_BuildFormTemplate_No
                   UNIQUE (XSectionsID, Number)",
			@"ALTER TABLE StakeOut
               ADD CONSTRAINT UQ_StakeOut_Raw
                   UNIQUE (TSRawID, GPSRawID)",
			@"ALTER TABLE FormControlMeasurePnt
               ADD CONSTRAINT UQ_FormControlMeasurePnt_Raw
                   UNIQUE (TSRawID, GPSRawID, ImpRawID)",
			@"ALTER TABLE BasicMeasurePnt
               ADD CONSTRAINT UQ_BasicMeasurePnt_Raw
                   UNIQUE (TSRawID, GPSRawID)",
			@"ALTER TABLE XSecCoordMeasurePnt
               ADD CONSTRAINT UQ_XSecCoordMeasurePnt_Raw
                   UNIQUE (TSRawID, GPSRawID)",
			// 外部キーと参照キー
			@"ALTER TABLE Coordinate
               ADD CONSTRAINT FK_Coordinate_PointID
                   FOREIGN KEY (PointID)
                   REFERENCES PointNameControl (PointID)",
			@"ALTER TABLE XSection
               ADD CONSTRAINT FK_XSection_XSectionsID
                   FOREIGN KEY (XSectionsID)
                   REFERENCES XSections (XSectionsID)",
			@"ALTER TABLE BuildForm
               ADD CONSTRAINT FK_BuildForm_XSectionID
                   FOREIGN KEY (XSectionID)
                   REFERENCES XSection (XSectionID)",
			@"ALTER TABLE BuildForm
               ADD CONSTRAINT FK_BuildForm_TemplateID
                   FOREIGN KEY (TemplateID)
                   REFERENCES BuildFormTemplate (TemplateID)",
			@"ALTER TABLE ComposedPnt
               ADD CONSTRAINT FK_ComposedPnt_BuildFormID
                   FOREIGN KEY (BuildFormID)
                   REFERENCES BuildForm (BuildFormID)",
			@"ALTER TABLE ComposedPnt
               ADD CONSTRAINT FK_ComposedPnt_TemplatePntID
                   FOREIGN KEY (TemplatePntID)
                   REFERENCES TemplatePnt (TemplatePntID)",
			@"ALTER TABLE ComposedPnt
               ADD CONSTRAINT FK_ComposedPnt_CrossPntID
                   FOREIGN KEY (CrossPntID)
                   REFERENCES CrossPnt (CrossPntID)",
			@"ALTER TABLE Horizontal
               ADD CONSTRAINT FK_Horizontal_HorizontalID
                   FOREIGN KEY (HorizontalID)
                   REFERENCES Alignment (AlignmentID)",
			@"ALTER TABLE PI
               ADD CONSTRAINT FK_PI_HorizontalID
                   FOREIGN KEY (HorizontalID)
                   REFERENCES Horizontal (HorizontalID)",
			@"ALTER TABLE PI
               ADD CONSTRAINT FK_PI_PIID
                   FOREIGN KEY (PI_ID)
                   REFERENCES Coordinate (CoordID)",
			@"ALTER TABLE Vertical
               ADD CONSTRAINT FK_Vertical_AlignmentID
                   FOREIGN KEY (AlignmentID)
                   REFERENCES Alignment (AlignmentID)",
			@"ALTER TABLE FormControlMeasurePnts
               ADD CONSTRAINT FK_FormControlMeasurePnts_AlignmentID
                   FOREIGN KEY (AlignmentID)
                   REFERENCES Alignment (AlignmentID)",
			@"ALTER TABLE XSections
               ADD CONSTRAINT FK_XSections_VerticalID
                   FOREIGN KEY (VerticalID)
                   REFERENCES Vertical (VerticalID)",
			@"ALTER TABLE XSections
               ADD CONSTRAINT FK_XSections_AlignmentID
                   FOREIGN KEY (AlignmentID)
                   REFERENCES Alignment (AlignmentID)",
			@"ALTER TABLE Station
               ADD CONSTRAINT FK_Station_PointID
                   FOREIGN KEY (StnPointID)
                   REFERENCES PointNameControl (PointID)",
			@"ALTER TABLE ElementPnt
               ADD CONSTRAINT FK_ElementPnt_HorizontalID
                   FOREIGN KEY (HorizontalID)
                   REFERENCES Horizontal (HorizontalID)",
			@"ALTER TABLE ElementPnt
               ADD CONSTRAINT FK_ElementPnt_ElementPntID
                   FOREIGN KEY (ElementPntID)
                   REFERENCES Coordinate (CoordID)",
			@"ALTER TABLE GPSRawData
               ADD CONSTRAINT FK_GPSRawData_PointID
                   FOREIGN KEY (PointID)
                   REFERENCES PointNameControl (PointID)",
			@"ALTER TABLE GPSRawData
               ADD CONSTRAINT FK_GPSRawData_CoordID
                   FOREIGN KEY (CoordID)
                   REFERENCES Coordinate (CoordID)",
			@"ALTER TABLE XMeasurePnts
               ADD CONSTRAINT FK_XMeasurePnts_AlignmentID
                   FOREIGN KEY (AlignmentID)
                   REFERENCES Alignment (AlignmentID)",
			@"ALTER TABLE TSRawData
               ADD CONSTRAINT FK_MeasuredData_PointID
                   FOREIGN KEY (PointID)
                   REFERENCES PointNameControl (PointID)",
			@"ALTER TABLE TSRawData
               ADD CONSTRAINT FK_TSRawData_CoordID
                   FOREIGN KEY (CoordID)
                   REFERENCES Coordinate (CoordID)",
			@"ALTER TABLE TSRawData
               ADD CONSTRAINT FK_MeasuredData_StationID
                   FOREIGN KEY (StationID)
                   REFERENCES Station (StationID)
                ON DELETE CASCADE",
			// XMeasurePntsがないと制約を付けられないテーブルをまとめた
			@"ALTER TABLE XMeasurePnt
               ADD CONSTRAINT FK_XMeasurePnt_Parent
                   FOREIGN KEY (ParentID)
                   REFERENCES XMeasurePnt (XMeasurePntID)",
			@"ALTER TABLE XMeasurePnt
               ADD CONSTRAINT FK_XMeasurePnt_XMeasurePntsID
                   FOREIGN KEY (XMeasurePntsID)
                   REFERENCES XMeasurePnts (XMeasurePntsID)",
			@"ALTER TABLE XMeasurePnt
               ADD CONSTRAINT FK_XMeasurePnt_TSRawID
                   FOREIGN KEY (TSRawID)
                   REFERENCES TSRawData (TSRawID)",
			@"ALTER TABLE XMeasurePnt
               ADD CONSTRAINT FK_XMeasurePnt_GPSRawID
                   FOREIGN KEY (GPSRawID)
                   REFERENCES GPSRawData (GPSRawID)",
			@"ALTER TABLE BuildFormTemplate
               ADD CONSTRAINT FK_BuildFormTemplate_XSectionsID
                   FOREIGN KEY (XSectionsID)
                   REFERENCES XSections (XSectionsID)",
			@"ALTER TABLE StakeOut
               ADD CONSTRAINT FK_StakeOut_1
                   FOREIGN KEY (GPSRawID)
                   REFERENCES GPSRawData (GPSRawID)",
			@"ALTER TABLE StakeOut
               ADD CONSTRAINT FK_StakeOut_2
                   FOREIGN KEY (TSRawID)
                   REFERENCES TSRawData (TSRawID)",
			// 外部キー制約
			@"ALTER TABLE ImpRawData
               ADD CONSTRAINT FK_ImportRawData_CoordID
                   FOREIGN KEY (CoordID)
                   REFERENCES Coordinate (CoordID)",
			@"ALTER TABLE ImpRawData
               ADD CONSTRAINT FK_ImpRawData_PointID
                   FOREIGN KEY (PointID)
                   REFERENCES PointNameControl (PointID)",
			@"ALTER TABLE TemplatePnt
               ADD CONSTRAINT FK_TemplatePnt_TemplateID
                   FOREIGN KEY (TemplateID)
                   REFERENCES BuildFormTemplate (TemplateID)",
			@"ALTER TABLE Road
               ADD CONSTRAINT FK_Road_CrsID
                   FOREIGN KEY (CrsID)
                   REFERENCES CRS (CrsID)",
			@"ALTER TABLE Brake
               ADD CONSTRAINT FK_Brake_HorizontalID
                   FOREIGN KEY (HorizontalID)
                   REFERENCES Horizontal (HorizontalID)",
			@"ALTER TABLE GmElement
               ADD CONSTRAINT FK_GmElement_HorizontalID
                   FOREIGN KEY (HorizontalID)
                   REFERENCES Horizontal (HorizontalID)",
			@"ALTER TABLE GmElement
               ADD CONSTRAINT FK_GmElement_EndPntID
                   FOREIGN KEY (EndPntID)
                   REFERENCES ElementPnt (ElementPntID)",
			@"ALTER TABLE GmElement
               ADD CONSTRAINT FK_GmElement_StartPntID
                   FOREIGN KEY (StartPntID)
                   REFERENCES ElementPnt (ElementPntID)",
			@"ALTER TABLE GmElement
               ADD CONSTRAINT FK_GmElement_PI_ID
                   FOREIGN KEY (PI_ID)
                   REFERENCES PI (PI_ID)",
			@"ALTER TABLE PVIPnt
               ADD CONSTRAINT FK_PVIPnt_VerticalID
                   FOREIGN KEY (VerticalID)
                   REFERENCES Vertical (VerticalID)",
			@"ALTER TABLE FormControlMeasurePnt
               ADD CONSTRAINT FK_MeasurePnt_XSectionID
                   FOREIGN KEY (XSectionID)
                   REFERENCES XSection (XSectionID)",
			@"ALTER TABLE FormControlMeasurePnt
               ADD CONSTRAINT FK_FormControlMeasurePnt_FCMsrPntsID
                   FOREIGN KEY (FCMsrPntsID)
                   REFERENCES FormControlMeasurePnts (FCMsrPntsID)",
			@"ALTER TABLE FormControlMeasurePnt
               ADD CONSTRAINT FK_FormControlMeasurePnt_TSRawID
                   FOREIGN KEY (TSRawID)
                   REFERENCES TSRawData (TSRawID)",
			@"ALTER TABLE FormControlMeasurePnt
               ADD CONSTRAINT FK_MeasurePnt_TargetPointID
                   FOREIGN KEY (TargetPointID)
                   REFERENCES ComposedPnt (ComposedPntID)",
			@"ALTER TABLE FormControlMeasurePnt
               ADD CONSTRAINT FK_FormControlMeasurePnt_GPSRawID
                   FOREIGN KEY (GPSRawID)
                   REFERENCES GPSRawData (GPSRawID)",
			@"ALTER TABLE FormControlMeasurePnt
               ADD CONSTRAINT FK_FormControlMeasurePnt_ImpRawID
                   FOREIGN KEY (ImpRawID)
                   REFERENCES ImpRawData (ImpRawID)",
			@"ALTER TABLE SubPitch
               ADD CONSTRAINT FK_SubPitch_HorizontalID
                   FOREIGN KEY (HorizontalID)
                   REFERENCES Horizontal (HorizontalID)",
			@"ALTER TABLE ControlPoint
               ADD CONSTRAINT FK_ControlPoint_ControlPointID
                   FOREIGN KEY (ControlPointID)
                   REFERENCES Coordinate (CoordID)",
			@"ALTER TABLE BenchMark
               ADD CONSTRAINT FK_BenchMark_BenchMarkID
                   FOREIGN KEY (BenchMarkID)
                   REFERENCES Coordinate (CoordID)",
			@"ALTER TABLE BasicMeasurePnt
               ADD CONSTRAINT FK_BasicMeasurePnt_TSRawID
                   FOREIGN KEY (TSRawID)
                   REFERENCES TSRawData (TSRawID)",
			@"ALTER TABLE BasicMeasurePnt
               ADD CONSTRAINT FK_BasicMeasurePnt_GPSRawID
                   FOREIGN KEY (GPSRawID)
                   REFERENCES GPSRawData (GPSRawID)",
			@"ALTER TABLE XSecCoordMeasurePnt
               ADD CONSTRAINT FK_XSecCoordMeasurePnt_TSRawID
                   FOREIGN KEY (TSRawID)
                   REFERENCES TSRawData (TSRawID)",
			@"ALTER TABLE XSecCoordMeasurePnt
               ADD CONSTRAINT FK_XSecCoordMeasurePnt_GPSRawID
                   FOREIGN KEY (GPSRawID)
                   REFERENCES GPSRawData (GPSRawID)",
			@"ALTER TABLE BSRawData
               ADD CONSTRAINT FK_BSRawData_StationID
                   FOREIGN KEY (StationID)
                   REFERENCES Station (StationID)
                ON DELETE CASCADE",
			@"ALTER TABLE BSRawData
               ADD CONSTRAINT FK_BSRawData_PointID
                   FOREIGN KEY (PointID)
                   REFERENCES PointNameControl (PointID)",
			@"ALTER TABLE XMeasureTapeOffset
               ADD CONSTRAINT FK_XTapeOffset_XMsrPintID
                   FOREIGN KEY (XMeasurePntID)
                   REFERENCES XMeasurePnt (XMeasurePntID)",
			@"ALTER TABLE IntermediatePnt
               ADD CONSTRAINT FK_IntermediatePnt_HorizontalID
                   FOREIGN KEY (HorizontalID)
                   REFERENCES Horizontal (HorizontalID)",
			@"ALTER TABLE IntermediatePnt
               ADD CONSTRAINT FK_IntermediatePnt_InterMediateID
                   FOREIGN KEY (IntermediatePntID)
                   REFERENCES Coordinate (CoordID)",
			@"ALTER TABLE SoItemInfo
               ADD CONSTRAINT FK_SoItemInfo_ComposedPntID
                   FOREIGN KEY (ComposedPntID)
                   REFERENCES ComposedPnt (ComposedPntID)
                ON DELETE CASCADE",
			@"ALTER TABLE SoItemInfo
               ADD CONSTRAINT FK_SoItemInfo_2
                   FOREIGN KEY (SO_ID)
                   REFERENCES StakeOut (SO_ID)",
			@"ALTER TABLE SoCoordItemInfo
               ADD CONSTRAINT FK_SoCoordItemInfo_CoordID
                   FOREIGN KEY (CoordID)
                   REFERENCES Coordinate (CoordID)
                ON DELETE CASCADE",
			@"ALTER TABLE SoCoordItemInfo
               ADD CONSTRAINT FK_SoCoordItemInfo_2
                   FOREIGN KEY (SO_ID)
                   REFERENCES StakeOut (SO_ID)",
			@"ALTER TABLE FormCtrlTarget
               ADD CONSTRAINT FK_FormCtrlTarget_XSectionsID
                   FOREIGN KEY (XSectionsID)
                   REFERENCES XSections (XSectionsID)",
			@"ALTER TABLE FormCtrlTargetPnt
               ADD CONSTRAINT FK_FormCtrlTargetPnt_FormCtrlTargetID
                   FOREIGN KEY (FormCtrlTargetID)
                   REFERENCES FormCtrlTarget (FormCtrlTargetID)",
			@"ALTER TABLE FormCtrlTargetPnt
               ADD CONSTRAINT FK_FormCtrlTargetPnt_ComposedPntID
                   FOREIGN KEY (ComposedPntID)
                   REFERENCES ComposedPnt (ComposedPntID)",
			@"ALTER TABLE ExistingBuildForm
               ADD CONSTRAINT FK_ExistingBuildForm
                   FOREIGN KEY (XSectionID)
                   REFERENCES XSection (XSectionID)",
			@"ALTER TABLE ExistingMeasurePnts
               ADD CONSTRAINT UQ_ExistingBuildForm
                   UNIQUE (Name)",
			@"ALTER TABLE ExistingMeasurePnt
               ADD CONSTRAINT FK_ExistingMeasurePnt_1
                   FOREIGN KEY (TSRawID)
                   REFERENCES TSRawData (TSRawID)",
			@"ALTER TABLE ExistingMeasurePnt
               ADD CONSTRAINT FK_ExistingMeasurePnt_2
                   FOREIGN KEY (ExistingMeasurePntsID)
                   REFERENCES ExistingMeasurePnts (ExistingMeasurePntsID)",
			@"ALTER TABLE XSectionRefPnt
               ADD CONSTRAINT FK_XSectionRefPntt_XSectionRefPntID
                   FOREIGN KEY (XSectionRefPntID)
                   REFERENCES Coordinate (CoordID)",
			@"INSERT INTO DefinitionList (Term, IntData) VALUES ('DBVersion', 410)"
		};

		// 道路中心線上横断計測用
		// SQL文の配列
		// 表の作成
		private static readonly string[] sqlQuerysXRadialMeasureRoadField = new string[]
		{
			// 道路中心線上横断の計測点テーブルを作る
			@"CREATE TABLE XRadialMeasurePnts (
                   XRadialMeasurePntsID INTEGER IDENTITY NOT NULL
                 , AlignmentID INTEGER NOT NULL
                 , CumulativeDist FLOAT NOT NULL
                 , HeightCenter FLOAT NOT NULL
                 , Attributes INTEGER NOT NULL
                 , Name NVARCHAR(255)
                 , Note NVARCHAR(255)
                 , PRIMARY KEY (XRadialMeasurePntsID)
             )",
			// 道路中心線上横断の計測点テーブルを作る
			@"CREATE TABLE XRadialMeasurePnt (
                   XRadialMeasurePntID INTEGER IDENTITY NOT NULL
                 , XRadialMeasurePntsID INTEGER NOT NULL
                 , CLOffset FLOAT NOT NULL
                 , Height FLOAT NOT NULL
                 , TSRawID INTEGER
                 , GPSRawID INTEGER
                 , NoSortFlag BIT NOT NULL
                 , PoleExist BIT NOT NULL
                 , Attributes INTEGER NOT NULL
                 , Note NVARCHAR(255)
                 , PRIMARY KEY (XRadialMeasurePntID)
             )",
			// 道路中心線上横断の計測点テーブルを作る
			@"CREATE TABLE XRadialMeasurePole (
                   XRadialMeasurePoleID INTEGER IDENTITY NOT NULL
                 , XRadialMeasurePntID INTEGER NOT NULL
                 , OffsetH FLOAT DEFAULT 0 NOT NULL
                 , OffsetW FLOAT DEFAULT 0 NOT NULL
                 , CLOffset FLOAT NOT NULL
                 , Height FLOAT NOT NULL
                 , TSRawID INTEGER
                 , GPSRawID INTEGER
                 , Attributes INTEGER NOT NULL
                 , PRIMARY KEY (XRadialMeasurePoleID)
             )",
			// 条件の設定
			@"ALTER TABLE XRadialMeasurePnts
               ADD CONSTRAINT FK_XRadialMeasurePnts_1
                   FOREIGN KEY (AlignmentID)
                   REFERENCES Alignment (AlignmentID)",
			@"ALTER TABLE XRadialMeasurePnt
               ADD CONSTRAINT UQ_XRadialMeasurePnt_Raw
                   UNIQUE (TSRawID, GPSRawID)",
			@"ALTER TABLE XRadialMeasurePnt
               ADD CONSTRAINT FK_XRadialMeasurePnt_1
                   FOREIGN KEY (TSRawID)
                   REFERENCES TSRawData (TSRawID)",
			@"ALTER TABLE XRadialMeasurePnt
               ADD CONSTRAINT FK_XRadialMeasurePnt_2
                   FOREIGN KEY (XRadialMeasurePntsID)
                   REFERENCES XRadialMeasurePnts (XRadialMeasurePntsID)",
			@"ALTER TABLE XRadialMeasurePole
               ADD CONSTRAINT UQ_XRadialMeasurePole_1
                   UNIQUE (TSRawID, GPSRawID)",
			@"ALTER TABLE XRadialMeasurePole
               ADD CONSTRAINT FK_XRadialMeasurePole_2
                   FOREIGN KEY (TSRawID)
                   REFERENCES TSRawData (TSRawID)",
			@"ALTER TABLE XRadialMeasurePole
               ADD CONSTRAINT FK_XRadialMeasurePole_3
                   FOREIGN KEY (XRadialMeasurePntID)
                   REFERENCES XRadialMeasurePnt (XRadialMeasurePntID)",
			// SoItemInfoテーブルに任意の属性付けとユーザー定義の項目を追加
			@"ALTER TABLE SoItemInfo
               ADD COLUMN Attributes INTEGER",
			@"ALTER TABLE SoItemInfo
               ADD COLUMN UserDef INTEGER"
		};

        // グリッド計測用
        // SQL文の配列
        // 表の作成
        private static readonly string[] sqlQuerysGridMeasureField = new string[]
        {
			// グリッド計測用テーブルを作る
			@"CREATE TABLE GridMeasurePnts (
				  GridMeasurePntsID INTEGER IDENTITY NOT NULL
				, GridType INTEGER NOT NULL
				, DateTimeStart DATETIME NOT NULL
				, DateTimeEnd DATETIME NOT NULL
				, IntervalVerticalAngle FLOAT
				, IntervalHorizontalAngle FLOAT
				, IntervalVerticalDistance FLOAT
				, IntervalHorizontalDistance FLOAT
				, Name NVARCHAR(255) NOT NULL
				, Note NVARCHAR(255)
				, PRIMARY KEY (GridMeasurePntsID)
			)",
			// グリッド計測用テーブルを作る
			@"CREATE TABLE GridMeasurePnt (
				  GridMeasurePntID INTEGER IDENTITY NOT NULL
				, GridMeasurePntsID INTEGER NOT NULL
				, TSRawID INTEGER
				, GPSRawID INTEGER
				, Note NVARCHAR(255)
				, PRIMARY KEY (GridMeasurePntID)
			)",
			// 条件の設定
			@"ALTER TABLE GridMeasurePnt
			  ADD CONSTRAINT UQ_GridMeasurePnt_1
				 UNIQUE (TSRawID, GPSRawID)",
			@"ALTER TABLE GridMeasurePnt
			  ADD CONSTRAINT FK_GridMeasurePnt_1
				 FOREIGN KEY (GridMeasurePntsID)
				 REFERENCES GridMeasurePnts (GridMeasurePntsID)",
		};

		// 杭打ち管理強化の座標用
		// SQL文の配列
		// 表の作成
		private static readonly string[] sqlQuerysSoCoordItemField = new string[]
        {
			// 杭打ちのチェック、実績の管理テーブル「SoCoordItemInfoテーブル」を作る
			@"CREATE TABLE SoCoordItemInfo (
                    CoordID INTEGER NOT NULL
                  , Checked BIT NOT NULL
                  , Measured BIT NOT NULL
                  , SO_ID INTEGER
                  , Attributes INTEGER
                  , UserDef INTEGER
                  , PRIMARY KEY (CoordID)
             )",
        };

        // 器械点・定点観測に関するもの
        // SQL文の配列
		// 表の作成
		private static readonly string[] sqlQuerysTkField = new string[]
		{
			@"CREATE TABLE TkStation (
                    StationID INTEGER IDENTITY NOT NULL
                  , StationName NVARCHAR(255) NOT NULL
                  , Hi FLOAT NOT NULL
                  , ModelName NVARCHAR(32)
                  , SerialNo NVARCHAR(32)
                  , Observer NVARCHAR(255)
                  , EccentricPnt BIT NOT NULL
                  , WeatherCode INTEGER NOT NULL
                  , WindScale INTEGER NOT NULL
                  , Temperature FLOAT NOT NULL
                  , Pressure FLOAT NOT NULL
                  , PPM FLOAT
                  , AtmosphericCorrection BIT NOT NULL
                  , PRIMARY KEY (StationID)
             )",
			@"CREATE TABLE TkMeasuringCondition (
                    MsrCndID INTEGER IDENTITY NOT NULL
                  , StationID INTEGER NOT NULL
                  , SurveyType INTEGER NOT NULL
                  , HTsuikai INTEGER NOT NULL
                  , VTsuikai INTEGER NOT NULL
                  , MsrSet INTEGER NOT NULL
                  , Dokutei INTEGER NOT NULL
                  , StatusFlags INTEGER NOT NULL
                  , MaxBaikakusa FLOAT
                  , MaxKansokusa FLOAT
                  , MaxJousuusa FLOAT
                  , MaxHKakusa FLOAT
                  , MaxSetnaiKakusa FLOAT
                  , MaxSetkanKakusa FLOAT
                  , ExSettingsFlags INTEGER NOT NULL
                  , PRIMARY KEY (MsrCndID)
             )",
			@"CREATE TABLE TkDirectionPoint (
                    DirPntID INTEGER IDENTITY NOT NULL
                  , StationID INTEGER NOT NULL
                  , MsrCndID INTEGER NOT NULL
                  , PointType INTEGER NOT NULL
                  , PointName NVARCHAR(255) NOT NULL
                  , FCode NVARCHAR(255)
                  , PRIMARY KEY (DirPntID)
             )",
			@"CREATE INDEX IX_TkDirectionPoint_StationID ON TkDirectionPoint (StationID ASC)",
			@"CREATE TABLE TkMeasureData (
                    MsrPntID INTEGER IDENTITY NOT NULL
                  , DirPntID INTEGER NOT NULL
                  , TsuikaiNumber INTEGER NOT NULL
                  , Face2 BIT NOT NULL
                  , ValidData BIT NOT NULL
                  , RetryData BIT NOT NULL
                  , InputCode INTEGER NOT NULL
                  , HA FLOAT
                  , VA FLOAT
                  , SD1 FLOAT
                  , SD2 FLOAT
                  , Ht FLOAT
                  , PrismConst FLOAT
                  , MsrDate DATETIME NOT NULL
                  , Accuracy INTEGER NOT NULL
                  , TargetType INTEGER NOT NULL
                  , SurveyType INTEGER NOT NULL
                  , RetryAll BIT
                  , PRIMARY KEY (MsrPntID)
             )",
			@"CREATE INDEX IX_TkMeasureData_Type ON TkMeasureData (SurveyType ASC)",
			@"CREATE INDEX IX_TkMeasureData_DirPntID ON TkMeasureData (DirPntID ASC)",
			@"ALTER TABLE TkMeasuringCondition
               ADD CONSTRAINT UQ_TkMeasuringCondition_Type
                   UNIQUE (StationID, SurveyType)",
			@"ALTER TABLE TkDirectionPoint
               ADD CONSTRAINT UQ_TkDirectionPoint_Name
                   UNIQUE (StationID, PointName)",
			@"ALTER TABLE TkMeasuringCondition
               ADD CONSTRAINT FK_TkMeasuringCondition_StationID
                   FOREIGN KEY (StationID)
                   REFERENCES TkStation (StationID)",
			@"ALTER TABLE TkDirectionPoint
               ADD CONSTRAINT FK_TkDirectionPoint_StationID
                   FOREIGN KEY (StationID)
                   REFERENCES TkStation (StationID)",
			@"ALTER TABLE TkDirectionPoint
               ADD CONSTRAINT FK_TkDirectionPoint_MsrCndID
                   FOREIGN KEY (MsrCndID)
                   REFERENCES TkMeasuringCondition (MsrCndID)",
			@"ALTER TABLE TkMeasureData
               ADD CONSTRAINT FK_TkMeasurePoint_DirPntID
                   FOREIGN KEY (DirPntID)
                   REFERENCES TkDirectionPoint (DirPntID)"
		};

		// 背景図のSQL文の配列
		// 表の作成
		private static readonly string[] sqlQuerysBgiField = new string[]
		{
            // 背景図の表の作成
			@"CREATE TABLE BgiEntityPoint (
                EntityID int NOT NULL UNIQUE,
                N float NOT NULL,
                E float NOT NULL,
                Z float,
                PRIMARY KEY (EntityID)
            )",
			@"CREATE TABLE BgiPolylineVertex (
                EntityID int NOT NULL,
                VOrder int NOT NULL,
                N float NOT NULL,
                E float NOT NULL,
                Z float,
                Bulge float NOT NULL,
                PRIMARY KEY (EntityID, VOrder)
            )",
			@"CREATE TABLE BgiEntityLine (
                EntityID int NOT NULL UNIQUE,
                N1 float NOT NULL,
                E1 float NOT NULL,
                Z1 float,
                N2 float NOT NULL,
                E2 float NOT NULL,
                Z2 float,
                Bulge float DEFAULT 0.0 NOT NULL,
                PRIMARY KEY (EntityID)
            )",
			@"CREATE TABLE BgiEntityCircle (
                EntityID int NOT NULL UNIQUE,
                CenterN float NOT NULL,
                CenterE float NOT NULL,
                CenterZ float,
                Radius float NOT NULL,
                PRIMARY KEY (EntityID)
            )",
			@"CREATE TABLE BgiManager (
                BgiID int NOT NULL UNIQUE IDENTITY ,
                Title nvarchar(255) NOT NULL,
				Visible bit NOT NULL,
                PRIMARY KEY (BgiID)
            )",
			@"CREATE TABLE BgiEntityPolyline (
                EntityID int NOT NULL UNIQUE,
                Closed bit NOT NULL,
                PRIMARY KEY (EntityID)
            )",
			@"CREATE TABLE BgiEntityText (
                EntityID int NOT NULL UNIQUE,
                N float NOT NULL,
                E float NOT NULL,
                Z float,
                Height float NOT NULL,
                Anchor int NOT NULL,
                Rotation float NOT NULL,
                Text nvarchar(255) NOT NULL,
                PRIMARY KEY (EntityID)
            )",
			@"CREATE TABLE BgiLayer (
                LayerID int NOT NULL UNIQUE IDENTITY ,
                BgiID int NOT NULL,
                LayerName nvarchar(255) NOT NULL,
                ColorCode int NOT NULL,
                LineStyle int NOT NULL,
                Visible bit NOT NULL,
                PRIMARY KEY (LayerID),
                CONSTRAINT UK_BgiLayer_BgiID_LayerName UNIQUE (BgiID, LayerName)
            )",
			@"CREATE TABLE BgiEntity (
                EntityID int NOT NULL UNIQUE IDENTITY ,
                LayerID int NOT NULL,
	            BgiID int NOT NULL,
                EOrder int NOT NULL,
                EntityType int NOT NULL,
                ColorCode int NOT NULL,
                LineStyle int NOT NULL,
                SourceType int NOT NULL,
                PRIMARY KEY (EntityID),
	            CONSTRAINT UK_BgiEntity_BgiID_EOrder UNIQUE (BgiID, EOrder)
            )",
			// 外部キー制約の追加
			@"ALTER TABLE BgiEntity
	            ADD FOREIGN KEY (BgiID)
	            REFERENCES BgiManager (BgiID)
	            ON UPDATE NO ACTION
	            ON DELETE NO ACTION",
			@"ALTER TABLE BgiLayer
                ADD FOREIGN KEY (BgiID)
                REFERENCES BgiManager (BgiID)
                ON UPDATE CASCADE
                ON DELETE CASCADE",
			@"ALTER TABLE BgiPolylineVertex
                ADD FOREIGN KEY (EntityID)
                REFERENCES BgiEntityPolyline (EntityID)
                ON UPDATE CASCADE
                ON DELETE CASCADE",
			@"ALTER TABLE BgiEntity
                ADD FOREIGN KEY (LayerID)
                REFERENCES BgiLayer (LayerID)
                ON UPDATE CASCADE
                ON DELETE CASCADE",
			@"ALTER TABLE BgiEntityLine
                ADD FOREIGN KEY (EntityID)
                REFERENCES BgiEntity (EntityID)
                ON UPDATE CASCADE
                ON DELETE CASCADE",
			@"ALTER TABLE BgiEntityText
                ADD FOREIGN KEY (EntityID)
                REFERENCES BgiEntity (EntityID)
                ON UPDATE CASCADE
                ON DELETE CASCADE",
			@"ALTER TABLE BgiEntityPolyline
                ADD FOREIGN KEY (EntityID)
                REFERENCES BgiEntity (EntityID)
                ON UPDATE CASCADE
                ON DELETE CASCADE",
			@"ALTER TABLE BgiEntityCircle
                ADD FOREIGN KEY (EntityID)
                REFERENCES BgiEntity (EntityID)
                ON UPDATE CASCADE
                ON DELETE CASCADE",
			@"ALTER TABLE BgiEntityPoint
                ADD FOREIGN KEY (EntityID)
                REFERENCES BgiEntity (EntityID)
                ON UPDATE CASCADE
                ON DELETE CASCADE"
		};

		// 削除用のSQL文の配列
		private static readonly string[] sqlQuerysDeleteBgiField = new string[]
		{
			@"DROP TABLE BgiEntityPoint",
			@"DROP TABLE BgiEntityLine",
			@"DROP TABLE BgiEntityCircle",
			@"DROP TABLE BgiEntityText",
			@"DROP TABLE BgiPolylineVertex",
			@"DROP TABLE BgiEntityPolyline",
			@"DROP TABLE BgiEntity",
			@"DROP TABLE BgiLayer",
			@"DROP TABLE BgiManager"
		};

		// 横断種別のリスト
		private static List<DbXSectType> xSectTypelist = new List<DbXSectType>();

		/// <summary>
		/// 新しいDBを作成するメソッド
		/// </summary>
		private static void CreateNewDB(string path)
		{
			// すでにDBがあったら削除してから作る
			File.Delete(path);
			// ConvertSpecialChar doubles quotes so a path containing an apostrophe cannot end the
			// quoted Data Source value early; for example A'B.sdf becomes A''B.sdf inside the
			// string.
			string connectionString = "Data Source='" + ConvertSpecialChar(path) + @"'; Password='" + PassWord + @"'";
			using (SqlCeEngine engine = new SqlCeEngine(connectionString))
			{
				// The database file has to exist before a SqlCeConnection can open it, so the
				// engine is created and disposed before the connection below.
				SqlCeCommandTool.CreateDatabase(engine);
			}

			// One connection and one command are reused for every statement. No transaction is
			// used, so a failing statement leaves the statements already run in place; the
			// CreateJobDB callers delete the file when an exception escapes.
			using (SqlCeConnection connection = new SqlCeConnection(connectionString))
			{
				SqlCeCommandTool.Open(connection);
				using (SqlCeCommand command = connection.CreateCommand())
				{

					// The base array has to run first: the later arrays add foreign keys to
					// Alignment and TSRawData and add columns to SoItemInfo, all of which are
					// created here.
					foreach (string sql in sqlQuerysField)
					{
						command.CommandText = sql;
						command.ExecuteNonQuery();
					}

					// Run after the base tables, although the Tk tables only reference each other.
					foreach (string sql in sqlQuerysTkField)
					{
						command.CommandText = sql;
						command.ExecuteNonQuery();
					}

					// This array also issues ALTER TABLE SoItemInfo ADD COLUMN for Attributes and
					// UserDef. A new file gets those columns here, not from the SoItemInfo CREATE
					// statement.
					foreach (string sql in sqlQuerysXRadialMeasureRoadField)
					{
						command.CommandText = sql;
						command.ExecuteNonQuery();
					}

					// The grid tables go last; their constraints only reference each other.
					foreach (string sql in sqlQuerysGridMeasureField)
					{
						command.CommandText = sql;
						command.ExecuteNonQuery();
					}
				}
			}
		}

		/// <summary>
		/// Same work as CreateNewDB(path), with progress reports along the way. The first 25% of
		/// start..end covers deleting and creating the file, and the other 75% is spread evenly
		/// over all DDL statements. The callback gets (current, next) pairs and finally (end,
		/// next), where next is the percentage the caller's following step will start from.
		/// </summary>
		private static void CreateNewDB(string path, ProgressReportDelegate progressCallback, int start, int end, int next)
		{
			// A null callback takes the plain path, so the callers never have to check for null
			// before calling.
			if (progressCallback == null)
			{
				CreateNewDB(path);
				return;
			}

			// Integer arithmetic throughout. With start 0 and end 88 (CreateJobDB's default band),
			// range is 88 and percentNext is 25 * 88 / 100 = 22 after the file is created.
			int range = end - start;
			int percentProgress = 25;
			int percentNext = start + percentProgress * range / 100;

			// Announces the first band before the slow file creation, so the display moves before
			// any work is done.
			progressCallback(start, percentNext);
			// wrote holds the last percentage sent to the callback; every later report is skipped
			// when the computed value has not changed, which avoids duplicate callbacks when
			// statements outnumber percentage points.
			int wrote = start;
			// すでにDBがあったら削除してから作る
			File.Delete(path);
			string connectionString = "Data Source='" + ConvertSpecialChar(path) + @"'; Password='" + PassWord + @"'";
			using (SqlCeEngine engine = new SqlCeEngine(connectionString))
			{
				SqlCeCommandTool.CreateDatabase(engine);
			}

			// When range is small, 25% of it can round down to 0, leaving percentNext equal to
			// start; the report is then skipped.
			if (percentNext != wrote)
			{
				// Brief pause so a UI progress bar has time to draw before the next report.
				Thread.Sleep(200);
				progressCallback(percentNext, percentNext + 1);
				wrote = percentNext;
			}

			using (SqlCeConnection connection = new SqlCeConnection(connectionString))
			{
				SqlCeCommandTool.Open(connection);
				using (SqlCeCommand command = connection.CreateCommand())
				{
					// The total counts every statement in the four arrays that are run. It is the
					// denominator of the 75% share, so an array added to the loops below also has
					// to be added here, or the percentage would pass 100.
					int total = sqlQuerysField.Length + sqlQuerysTkField.Length + sqlQuerysXRadialMeasureRoadField.Length + sqlQuerysGridMeasureField.Length;

					int trueCnt = 0;
					foreach (string sql in sqlQuerysField)
					{
						command.CommandText = sql;
						command.ExecuteNonQuery();
						trueCnt++;

						// Example with total 100 and trueCnt 50: 50 * 75 / 100 = 37, so
						// percentProgress is 62 and, for start 0 and end 88, percentNext is 62 *
						// 88 / 100 = 54. After the last statement percentProgress is 100 and
						// percentNext equals end.
						percentProgress = 25 + trueCnt * 75 / total;
						percentNext = start + percentProgress * range / 100;

						// Only report when the integer percentage actually moved.
						if (percentNext != wrote)
						{
							// Waits ProgressDOM milliseconds (20) before reporting.
							Thread.Sleep(ProgressDOM);

							progressCallback(percentNext, percentNext + 1);
							wrote = percentNext;
						}
					}

					// 器械点・定点観測の表の作成
					foreach (string sql in sqlQuerysTkField)
					{
						command.CommandText = sql;
						command.ExecuteNonQuery();
						trueCnt++;

						percentProgress = 25 + trueCnt * 75 / total;
						percentNext = start + percentProgress * range / 100;

						if (percentNext != wrote)
						{
							Thread.Sleep(ProgressDOM);
							// When this report reaches end, the second value is the caller's next
							// instead of end + 1. The loop over the base array above always passes
							// percentNext + 1.
							progressCallback(percentNext, percentNext == end ? next : percentNext + 1);
							wrote = percentNext;
						}
					}

					// 道路中心線上横断計測用の表の作成
					foreach (string sql in sqlQuerysXRadialMeasureRoadField)
					{
						command.CommandText = sql;
						command.ExecuteNonQuery();
						trueCnt++;

						percentProgress = 25 + trueCnt * 75 / total;
						percentNext = start + percentProgress * range / 100;

						if (percentNext != wrote)
						{
							Thread.Sleep(ProgressDOM);
							progressCallback(percentNext, percentNext == end ? next : percentNext + 1);
							wrote = percentNext;
						}
					}

					// グリッド計測用の表の作成
					foreach (string sql in sqlQuerysGridMeasureField)
					{
						command.CommandText = sql;
						command.ExecuteNonQuery();
						trueCnt++;

						percentProgress = 25 + trueCnt * 75 / total;
						percentNext = start + percentProgress * range / 100;

						if (percentNext != wrote)
						{
							Thread.Sleep(ProgressDOM);
							progressCallback(percentNext, percentNext == end ? next : percentNext + 1);
							wrote = percentNext;
						}
					}

					// Guarantees a final (end, next) report, even if no loop produced one because
					// of rounding.
					if (wrote < end)
					{
						progressCallback(end, next);
					}
				}
			}
		}

		// 既存のDBに器械点・定点観測のテーブルがなかったら、それを作る
		public static void AddTsuikaiTables(string path)
		{
			// Opens the file by path and delegates to the connection overload; the connection is
			// closed when the method returns.
			string connectionString = "Data Source='" + ConvertSpecialChar(path) + @"'; Password='" + PassWord + @"'";
			using (SqlCeConnection connection = new SqlCeConnection(connectionString))
			{
				SqlCeCommandTool.Open(connection);
				AddTsuikaiTables(connection);
			}
		}

		/// <summary>
		/// Creates the Tk tables only when TkStation is absent. If TkStation exists, nothing is
		/// checked or created, so the other Tk tables are assumed to exist with it.
		/// </summary>
		internal static void AddTsuikaiTables(SqlCeConnection connection)
		{
			// なかったら
			using (SqlCeCommand command = connection.CreateCommand())
			{
				// SELECT 1 WHERE EXISTS returns no row when the table is missing, so ExecuteScalar
				// returns null in that case and 1 otherwise.
				command.CommandText = @"SELECT 1 WHERE EXISTS(SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'TkStation' AND TABLE_TYPE = 'TABLE')";
				// Statements run without a transaction; an error part way through propagates to
				// the caller with the earlier statements already applied.
				if (command.ExecuteScalar() == null)
				{
					foreach (string sql in sqlQuerysTkField)
					{
						command.CommandText = sql;
						command.ExecuteNonQuery();
					}
				}
			}
		}

		/// <summary>
		/// Presence is tested on XRadialMeasurePnts only. The array run here also adds two columns
		/// to SoItemInfo, so it assumes SoItemInfo exists without them.
		/// </summary>
		internal static void AddXRadialMeasureRoadTables(SqlCeConnection connection)
		{
			// なかったら
			using (SqlCeCommand command = connection.CreateCommand())
			{
				command.CommandText = @"SELECT 1 WHERE EXISTS(SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'XRadialMeasurePnts' AND TABLE_TYPE = 'TABLE')";
				if (command.ExecuteScalar() == null)
				{
					foreach (string sql in sqlQuerysXRadialMeasureRoadField)
					{
						command.CommandText = sql;
						command.ExecuteNonQuery();
					}
				}
			}
		}

		/// <summary>
		/// Presence is tested on GridMeasurePnts; both grid tables and their constraints are
		/// created together when it is missing.
		/// </summary>
		internal static void AddGridMeasureRoadTables(SqlCeConnection connection)
		{
			// なかったら
			using (SqlCeCommand command = connection.CreateCommand())
			{
				command.CommandText = @"SELECT 1 WHERE EXISTS(SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'GridMeasurePnts' AND TABLE_TYPE = 'TABLE')";
				if (command.ExecuteScalar() == null)
				{
					foreach (string sql in sqlQuerysGridMeasureField)
					{
						command.CommandText = sql;
						command.ExecuteNonQuery();
					}
				}
			}
		}

		/// <summary>
		/// Two upgrade cases: the table is missing, and it is created with all six columns; or it
		/// has the older four-column layout (CoordID, Checked, Measured, SO_ID), and Attributes and
		/// UserDef are added. Any other column count is left alone.
		/// </summary>
		internal static void AddSoCoordItemInfoTables(SqlCeConnection connection)
        {
            // なかったら
            using (SqlCeCommand command = connection.CreateCommand())
            {
                command.CommandText = @"SELECT 1 WHERE EXISTS(SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'SoCoordItemInfo' AND TABLE_TYPE = 'TABLE')";
                if (command.ExecuteScalar() == null)
                {
                    foreach (string sql in sqlQuerysSoCoordItemField)
                    {
                        command.CommandText = sql;
                        command.ExecuteNonQuery();
                    }
                }
                else
                {
					// あって、簡易属性追加／ユーザー定義追加の列がなかったら追加
					command.CommandText = @"SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE  TABLE_NAME ='SoCoordItemInfo'";
                    // The count of 4 identifies the layout without the two columns. A table that
                    // already has 5 or 6 columns is not touched, so running this again does no
                    // harm.
                    if ((int)command.ExecuteScalar() == 4)
                    {
                        // Errors from either ALTER are ignored. If the first ALTER succeeds and
                        // the second fails, the table ends up with 5 columns and is no longer
                        // matched by the count check above.
                        try
                        {
							// 簡易属性
							command.CommandText = @"ALTER TABLE SoCoordItemInfo ADD COLUMN Attributes INTEGER";
							command.ExecuteNonQuery();
							// ユーザー定義
							command.CommandText = @"ALTER TABLE SoCoordItemInfo ADD COLUMN UserDef INTEGER";
							command.ExecuteNonQuery();
                        }
                        catch
                        {
                            // ここで起こるエラーはあえて無視する
                            // エラーが起こるということは追加できないということだから
                        }
                    }
                }
            }
        }


        // 属性管理追加のためPIテーブルに任意の属性付け項目を追加
        internal static void AddAttributesPITable(SqlCeConnection connection)
		{
			// A current PI table has 10 columns, Attributes being the last; a count of 9 marks a
			// file created before that column, and any other count leaves the table unchanged.
			using (SqlCeCommand command = connection.CreateCommand())
			{
				// PIの列数を数える
				command.CommandText = @"SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE  TABLE_NAME ='PI'";
				// COUNT(*) is read with a direct int cast, which expects SQL Server Compact to
				// return an Int32 for this query.
				if ((int)command.ExecuteScalar() == 9)
				{
					try
					{
						// 任意の属性付け
						command.CommandText = @"ALTER TABLE PI ADD COLUMN Attributes INTEGER";
						command.ExecuteNonQuery();
					}
					catch
					{
						// ここで起こるエラーはあえて無視する
						// エラーが起こるということは追加できないということだから
					}
				}
			}
		}

        /// <summary>
        /// 測量日の項目を増やすのに使う関数
        /// </summary>
        /// <param name="connection"></param>
        internal static void AddRecDateCoordinateTable(SqlCeConnection connection)
        {
            // A current Coordinate table has 10 columns ending with RecDate; exactly 9 means
            // RecDate is missing and it is added as a nullable DATETIME.
            using (SqlCeCommand command = connection.CreateCommand())
            {
                // Coordinateの列数を数える
                command.CommandText = @"SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE  TABLE_NAME ='Coordinate'";
                // Only the exact count 9 triggers the ALTER, so a file that already has RecDate is
                // left alone on every later call.
                if ((int)command.ExecuteScalar() == 9)
                {
                    try
                    {
                        // 測量年月日
                        command.CommandText = @"ALTER TABLE Coordinate ADD COLUMN RecDate DATETIME";
                        command.ExecuteNonQuery();
                    }
                    catch
                    {
                        // ここで起こるエラーはあえて無視する
                        // エラーが起こるということは追加できないということだから
                    }
                }
            }
        }

		// TSRawDataテーブルにポイントタイプ、属性付けを追加
		internal static void AddPointTypeToTSRawDataTable(SqlCeConnection connection)
		{
			// A current TSRawData table has 17 columns; 15 means PointType and Attributes are both
			// missing. Errors are swallowed, so a failure after the first ALTER leaves 16 columns,
			// and that count is not matched again.
			using (SqlCeCommand command = connection.CreateCommand())
			{
				// TSRawDataの列数を数える
				command.CommandText = @"SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE  TABLE_NAME ='TSRawData'";
				if ((int)command.ExecuteScalar() == 15)
				{
					try
					{
						// ポイントタイプ
						command.CommandText = @"ALTER TABLE TSRawData ADD COLUMN PointType INTEGER";
						command.ExecuteNonQuery();
						// 属性付け
						command.CommandText = @"ALTER TABLE TSRawData ADD COLUMN Attributes INTEGER";
						command.ExecuteNonQuery();
					}
					catch
					{
						// ここで起こるエラーはあえて無視する
						// エラーが起こるということは追加できないということだから
					}
				}
			}
		}

		/// <summary>
		/// Creates the Bgi tables when BgiManager is absent, inside a transaction this method
		/// begins and commits itself. When BgiManager exists nothing runs and no transaction is
		/// begun.
		/// </summary>
		internal static void AddBackGroundImageTables(DBConnection connection)
		{
			// ここでは、以下のことを行う
			// 1. Transaction開始（必要に応じて）
			// 2. テーブルチェック、なかったら作成
			// 3. commit（必要に応じて）
			bool local = false;
			// local tracks whether this method owns an open transaction, so the catch rolls back
			// only what it began and leaves the caller's transaction to the caller.
			try
			{
				using (SqlCeCommand command = connection.SqlConnection.CreateCommand())
				{
					// The command joins the caller's transaction, if any, so the existence check
					// sees that transaction's uncommitted changes.
					if (connection.Transaction != null)
					{
						command.Transaction = connection.Transaction;
					}

					// BgiManager
					command.CommandText = @"SELECT 1 WHERE EXISTS(SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'BgiManager' AND TABLE_TYPE = 'TABLE')";
					// Presence of BgiManager alone decides; the other Bgi tables are assumed to
					// exist with it.
					if (command.ExecuteScalar() == null)
					{
						// ローカルで開始
						connection.BeginTransaction();
						// Set right after BeginTransaction so that any failure in the DDL loop
						// below is rolled back.
						local = true;

						// なかったら
						foreach (string sql in sqlQuerysBgiField)
						{
							command.CommandText = sql;
							command.ExecuteNonQuery();
						}

						// ローカルでコミット
						connection.CommitTransaction();
						// Cleared after commit so an exception thrown later in this method cannot
						// trigger a rollback of a committed transaction.
						local = false;
					}
				}
			}
			catch
			{
				// 例外発生時の処理
				if (local)
				{
					// Only the locally begun transaction is rolled back; the exception is then
					// rethrown unchanged to the caller.
					connection.RollBackTransaction();
					local = false;
				}

				throw;
			}
		}

		/// <summary>
		/// Leaves the Bgi tables present and empty. Missing tables are created, tables whose
		/// BgiManager holds rows are dropped and recreated, and tables whose BgiManager is empty
		/// are left as they are. All of this runs in one transaction begun and committed here.
		/// </summary>
		internal static void TruncateBackGroundImageTables(DBConnection connection)
		{
			// このメソッドは常にローカルでトランザクションを処理する
			// ここでは、以下のことを行う
			// 1. この処理用のトランザクション開始
			// 2. テーブルチェック、
			// 2.1 なかったら作成（旧バージョンのデータ対策）
			// 2.1 あったら消去
			// 3. commit
			bool local = false;
			try
			{
				using (SqlCeCommand command = connection.SqlConnection.CreateCommand())
				{
					// The caller's transaction is attached before the local BeginTransaction; the
					// later statements use whatever transaction the command holds.
					if (connection.Transaction != null)
					{
						command.Transaction = connection.Transaction;
					}

					// ローカルで開始
					connection.BeginTransaction();
					local = true;
					bool create = false;

					// テーブルがない場合（古いDBの場合）
					command.CommandText = @"SELECT 1 WHERE EXISTS(SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'BgiManager' AND TABLE_TYPE = 'TABLE')";
					// No BgiManager means an older file without the background image tables; they
					// are created below, not dropped.
					if (command.ExecuteScalar() == null)
					{
						create = true;
					}
					else
					{
						// テーブルがある場合
						command.CommandText = @"SELECT 1 WHERE EXISTS(SELECT * FROM BgiManager)";
						// Rows in other Bgi tables cannot exist without a BgiManager row, because
						// BgiLayer and BgiEntity reference it. An empty BgiManager therefore means
						// there is nothing to clear.
						if (command.ExecuteScalar() != null)
						{
							// レコードがある場合は削除
							foreach (string sql in sqlQuerysDeleteBgiField)
							{
								// The drop array removes child tables before the tables they
								// reference, so no foreign key blocks a drop. Dropping and
								// recreating, rather than deleting rows, also starts the IDENTITY
								// columns afresh.
								command.CommandText = sql;
								command.ExecuteNonQuery();
							}

							create = true;
						}
					}

					// テーブルの再作成
					if (create)
					{
						// Runs both for the missing-table case and after the drop, so the same DDL
						// array defines the layout in both cases.
						foreach (string sql in sqlQuerysBgiField)
						{
							command.CommandText = sql;
							command.ExecuteNonQuery();
						}
					}

					// ローカルでコミット
					connection.CommitTransaction();
					local = false;
				}
			}
			catch
			{
				// 例外発生時の処理
				if (local)
				{
					connection.RollBackTransaction();
					local = false;
				}

				throw;
			}
		}

		public static void CompactDB(string path)
		{
			// DBの圧縮
			string connectionString = "Data Source='" + ConvertSpecialChar(path) + @"'; Password='" + PassWord + @"'";
			using (SqlCeEngine engine = new SqlCeEngine(connectionString))
			{
				// Compact with a null destination connection string compacts the file in place.
				// The file must not be open elsewhere while this runs.
				engine.Compact(null);
			}
		}

		/// <summary>
		/// Repairs in two stages. The first tries to keep every recoverable row; if that throws,
		/// the second discards corrupted rows and the method then always throws, so callers learn
		/// of possible data loss through an exception even when the second repair worked.
		/// </summary>
		public static void RepairDB(string path)
		{
			// 壊れたDBを修復する
			string connectionString = "Data Source='" + ConvertSpecialChar(path) + @"'; Password='" + PassWord + @"'";
			using (SqlCeEngine engine = new SqlCeEngine(connectionString))
			{
				try
				{
					// Rows are only dropped if this first repair fails.
					engine.Repair(null, RepairOption.RecoverAllPossibleRows);
				}
				catch
				{
					engine.Repair(null, RepairOption.DeleteCorruptedRows);
					// This exception is thrown after a successful DeleteCorruptedRows repair, so
					// callers must treat it as a warning that the file may have lost rows, not as
					// proof that it is unusable.
					throw new Exception("Data may have been lost although the database was repaired.");
				}
			}
		}

		// DBファイルの作成API
		public static void CreateJobDB(string dbPath)
		{
			// Defaults give the whole 0..100 band with next 100; the null callback makes
			// CreateNewDB take the path without progress reports.
			CreateJobDB(dbPath, null, 0, 100, 100);
		}

		// DBファイルの作成API（プログレスバー対応）
		public static void CreateJobDB(string dbPath, ProgressReportDelegate progressCallback,
			int start, int end, int next)
		{
			// Relative paths are made absolute against the current directory, so the stored path
			// and File.Delete in the catch refer to the same file.
			if (!Path.IsPathRooted(dbPath))
			{
				dbPath = Path.GetFullPath(dbPath);
			}
			try
			{
				int range = end - start;

				// Table creation gets the first 88% of the band and hands over to end. Example
				// with 0..100: creation reports up to 88, then CreateInfo runs and the final
				// report is (100, 100).
				CreateNewDB(dbPath, progressCallback, start, start + ProgressDBAlone * range / 100, end);

				// The job starts with the JobInfo constructor's defaults apart from a UTC creation
				// time; no XML path is written.
				JobInfo jInfo = new JobInfo();

				jInfo.JobCreationTime = DateTime.UtcNow;
				PointPrefixInfo prefixInfo = new PointPrefixInfo();
				
				// A null xmlPath makes CreateInfo store an empty XmlPath and SchemaVersion 0.
				CreateInfo(dbPath, null, jInfo, prefixInfo);

				// ReportProgress returns at once when the callback is null, so the no-progress
				// overload reaches this line safely.
				ReportProgress(progressCallback, end, next);

			}
			catch (Exception)
			{
				// Any failure, including one inside CreateNewDB after it has deleted an existing
				// file, leaves no file at dbPath. The original exception is rethrown.
				File.Delete(dbPath);
				throw;
			}
		}

		// XMLからのDBファイルの作成API
		public static bool CreateJobDB(string dbPath, string xmlPath, XmlImportParam importParam,
				MessageDelegate MessageCallBack, ProgressReportDelegate progressCallback)
		{
			// Full 0..100 band with next 100, the same defaults as the non-XML overload.
			return CreateJobDB(dbPath, xmlPath, importParam, MessageCallBack, progressCallback, 0, 100, 100);
		}

		// XMLからのDBファイルの作成API（プログレスバー対応）
		public static bool CreateJobDB(string dbPath, string xmlPath, XmlImportParam importParam,
				MessageDelegate MessageCallBack, ProgressReportDelegate progressCallback,
			int start, int end, int next)
		{
			// Both paths are made absolute; xmlPath is stored in DefinitionList and JobInfo, so a
			// relative value would depend on the current directory at the time of the later read.
			if (!Path.IsPathRooted(dbPath))
			{
				dbPath = Path.GetFullPath(dbPath);
			}
			if (!Path.IsPathRooted(xmlPath))
			{
				xmlPath = Path.GetFullPath(xmlPath);
			}
			try
			{
				int range = end - start;

				// Table creation gets 0..12% of the band and hands over at 14%. With start 0 and
				// range 100 the callback sees values from 3 (25% of 12) up to 12, then (12, 14).
				CreateNewDB(dbPath, progressCallback, start, start + ProgressDB * range / 100, start + ProgressInfo * range / 100);

				JobInfo jInfo = new JobInfo();
				// JobType is set before CreateInfo so the first JobType row already holds
				// TSForm2006.
				jInfo.JobType = JobType.TSForm2006;
				jInfo.JobCreationTime = DateTime.UtcNow;
				PointPrefixInfo prefixInfo = new PointPrefixInfo();

				// info.SchemaVersion has not been read from the XML yet, so this first row holds
				// the JobInfo default; ImportXml40 sets the real value and saves info again
				// through UpdateDB.
				CreateInfo(dbPath, xmlPath, jInfo, prefixInfo);
				// Reports (14, 20) for a 0..100 band; ReportProgress sleeps 100 ms because 14
				// equals ProgressInfo.
				ReportProgress(progressCallback, start + ProgressInfo * range / 100,
					start + ProgressDOM * range / 100);

				// 作成したDBにXMLの情報をインポート
				if (!ImportXml40(dbPath, xmlPath, jInfo, prefixInfo, importParam, 
					MessageCallBack, progressCallback, start, range))
				{
                    // A refused or invalid import is not an exception: the half-built file is
                    // deleted and false returned, and the reason has already gone to
                    // MessageCallBack.
                    File.Delete(dbPath);
                    return false;
                }

				ReportProgress(progressCallback, end, next);

			}
			catch (Exception)
			{
				File.Delete(dbPath);
				throw;
			}
			// True only after the final (end, next) report has been sent.
			return true;
		}

		/// <summary>
		/// XML4.0ファイルのインポート
		/// </summary>
		private static bool ImportXml40(string dbPath, string xmlPath, JobInfo info,
				PointPrefixInfo prefix, XmlImportParam importParam, MessageDelegate MessageCallBack,
				ProgressReportDelegate progressCallback,
			int offset, int range)
		{
			// One DBConnection serves the whole import. It is constructed before the XML is loaded
			// but opened only after the checks and user prompts below, so a rejected file never
			// opens the database.
			using (DBConnection connection = new DBConnection(dbPath))
			{
				XmlConvHelper converter = new XmlConvHelper(connection);

				// LoadXML receives the directory of the module that contains this code; the DTD
				// check relies on that directory.
				string exePath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);

				// XML読み取り時のDTD検証に失敗した場合は、読み込みを中止する
				if (converter.LoadXML(xmlPath, exePath) == null)
				{
					// XMLデータ異常メッセージ
					MessageCallBack(MessageType.Exception_DesignData, "");
					// MessageCallBack is invoked without a null check on this path and on the
					// schema check below, so callers must always pass one.
					return false;
				}

				// XMLのSchemaバージョンを取得
				uint schemaVersion = converter.GetSchemaVersion();
				// importParam is dereferenced here, so this method expects it to be non-null even
				// though later checks test it for null. A file of schema 400 or above is refused
				// unless IsVer4 is set.
				if (!importParam.IsVer4 && schemaVersion >= (uint)SchemaVersion.Version400)
				{
					MessageCallBack(MessageType.CanNOTUseSchemaVersion4, "");
					return false;
				}

				// The CRS reference check only reports through the callback; the import continues
				// whatever it finds.
				converter.CheckRefCRS(MessageCallBack);

				bool isConfirmMsrPnts = false;
				// The user is asked only when measure-point import is requested, a callback exists
				// and the XML actually contains measure points; the callback's bool answer decides
				// what ConvertMsrPnts does.
				if (importParam != null && importParam.ImportMeasurePnt
					&& MessageCallBack != null && converter.IsIncludeMeasurePnts())
				{
					isConfirmMsrPnts = MessageCallBack(MessageType.ConfirmImportMsrPnts, "");
				}

				// Opened only after the prompts, so no database work happens while the user is
				// deciding.
				connection.Open();

				// Info,FileInfo
				converter.ConvertFileInfo();

				converter.ConvertStructureType();
				if (schemaVersion >= (uint)SchemaVersion.Version400)
				{
					// For schema 400 and later, the structure info just imported decides point
					// prefixes and display style; older schemas keep the defaults set in
					// CreateJobDB.
					SetStationType(DbStructureInfo.SearchDB(connection), info, prefix);
				}

				info.SchemaVersion = (int)schemaVersion;
				info.XmlPath = xmlPath;

				// JobInfo and the prefixes are written after the structure step so the
				// station-type choices and the real schema version replace the rows CreateInfo
				// wrote.
				info.UpdateDB(connection);
				prefix.UpdateDB(connection);

				// CRS
				converter.ConvertCRS();

				// Each ReportProgress pair is computed as offset + range * milestone / 100.
				// Example with offset 0 and range 100: (24, 26) after the CRS step.
				ReportProgress(progressCallback, offset + (range * ProgressCRS / 100),
					offset + (range * ProgressCtrlPT / 100));
				// The returned control points are kept for the scale-factor calculation at the
				// end; a null list skips that step.
				List<DbControlPoint> ctrlPntList = converter.ConvertControlPoints();

				ReportProgress(progressCallback, offset + (range * ProgressCtrlPT / 100),
					offset + (range * ProgressRoadGM / 100));
				converter.ConvertRoadGm();
				ReportProgress(progressCallback, offset + (range * ProgressRoadGM / 100),
					offset + (range * ProgressXSectionStart / 100));
				// Cross-sections report the same (36, 38) pair as the road step, so the display
				// does not move between these two steps.
				converter.ConvertXSections();
				ReportProgress(progressCallback, offset + (range * ProgressRoadGM / 100),
					offset + (range * ProgressXSectionStart / 100));
				converter.ConvertSurveySets();

				// Measure points are converted only on request; a false result aborts the whole
				// import with a design-data message, and the caller then deletes the file.
				if (importParam != null && importParam.ImportMeasurePnt)
				{
					// isConfirmMsrPnts carries the user's answer from the prompt above; it stays
					// false when no prompt was shown.
					if (!converter.ConvertMsrPnts(isConfirmMsrPnts))
					{
						MessageCallBack(MessageType.Exception_DesignData, "");
						return false;
					}
					ReportProgress(progressCallback, offset + (range * ProgressXSectionEnd / 100),
						offset + (range * ProgressMeasurePnt / 100));
				}

				// 基準点成果XMLの縮尺係数算出
				if (importParam != null && importParam.IsCalcScaleFactor && ctrlPntList != null)
				{
					// 縮尺係数の計算
					Distance scaleFactorDst = (Distance)GetScaleFactor(connection, ctrlPntList);
					// The scale factor is passed through Distance formatting with six decimals and
					// parsed back, so CalcScaleFactor and CalcScaleFactorStr hold exactly the
					// rounded value shown to the user.
					string str = Distance.MakeFormatString(DistanceUnit.Meter, "0.000001");
					string scaleFactorStr = scaleFactorDst.ToString(str);
					importParam.CalcScaleFactor = double.Parse(scaleFactorStr);
					importParam.CalcScaleFactorStr = scaleFactorStr;
					// The whole importParam object is passed to the callback as the message
					// argument, so the user can see and confirm the computed factor.
					MessageCallBack(MessageType.ConfirmScaleFactor, importParam);
				}
			}
			return true;
		}

		/// <summary>
		/// 新規ファイルの情報格納用アイテムのセットを行うメソッド
		/// </summary>
		private static void CreateInfo(string dbPath, string xmlPath, JobInfo info, PointPrefixInfo prefix)
		{
			// Uses a raw SqlCeConnection rather than DBConnection, since it only inserts rows into
			// a freshly created file and needs no transaction.
			string connectionString = "Data Source='" + ConvertSpecialChar(dbPath) + @"'; Password='" + PassWord + @"'";
			using (SqlCeConnection connection = new SqlCeConnection(connectionString))
			{
				SqlCeCommandTool.Open(connection);
				using (SqlCeCommand command = connection.CreateCommand())
				{

					// One parameterised INSERT is prepared once and reused for every term; AddInfo
					// fills exactly one of the three value columns per row.
					command.CommandText = "INSERT INTO DefinitionList (Term, StrData, IntData, FloatData) VALUES (@Term, @StrData, @IntData, @FloatData)";
					command.Parameters.Clear();
					command.Parameters.Add(new SqlCeParameter("@Term", SqlDbType.NVarChar, 32));
					command.Parameters.Add(new SqlCeParameter("@StrData", SqlDbType.NVarChar, 255));
					// All three value parameters are nullable because each row uses only one of
					// them and the others receive DBNull.
					command.Parameters["@StrData"].IsNullable = true;
					command.Parameters.Add(new SqlCeParameter("@IntData", SqlDbType.Int));
					command.Parameters["@IntData"].IsNullable = true;
					command.Parameters.Add(new SqlCeParameter("@FloatData", SqlDbType.Float));
					command.Parameters["@FloatData"].IsNullable = true;
					command.Prepare();

					// Enum and bool values are turned into int first; AddInfo picks the target
					// column from the compile-time type and throws for types other than int,
					// double and string.
					AddInfo(command, "JobType", (int)info.JobType);
					// bools become 1 or 0 because Boolean is not one of the type codes AddInfo
					// handles.
					AddInfo(command, "AzimuthNorth", (info.AzimuthNorth) ? 1 : 0);
					AddInfo(command, "UseCRCorrection", (info.UseCRCorrection) ? 1 : 0);
					AddInfo(command, "CRConst", info.CRConst);
					AddInfo(command, "MapScale", info.MapScale);
					AddInfo(command, "UseProjectionCorrection", (info.UseProjectionCorrection) ? 1 : 0);
					AddInfo(command, "PointDspStyle", (int)info.PointDspStyle);
					// DateTime is stored as an OLE Automation date double in FloatData, since
					// DefinitionList has no date column.
					AddInfo(command, "JobCreationTime", info.JobCreationTime.ToOADate());
					AddInfo(command, "JobNote", info.Note);
					AddInfo(command, "PrefixNO", prefix.PrefixNO);
					AddInfo(command, "PrefixIP", prefix.PrefixIP);
					AddInfo(command, "PrefixBC", prefix.PrefixBC);
					AddInfo(command, "PrefixEC", prefix.PrefixEC);
					AddInfo(command, "PrefixKA", prefix.PrefixKA);
					AddInfo(command, "PrefixKE", prefix.PrefixKE);
					AddInfo(command, "PrefixSP", prefix.PrefixSP);

					// Without XML the row is still written, as an empty string and 0, so later
					// reads find both terms in either case. Term is the primary key, so each term
					// can be inserted only once per file.
					if (xmlPath != null)
					{
						AddInfo(command, "XmlPath", xmlPath);
						AddInfo(command, "SchemaVersion", info.SchemaVersion);
					}
					else
					{
						AddInfo(command, "XmlPath", "");
						AddInfo(command, "SchemaVersion", 0);
					}
				}
			}
		}

		/// <summary>
		/// DefinitionListに1行追加する
		/// </summary>
		private static void AddInfo<T>(SqlCeCommand command, string term, T value)
		{
			// Term is set first and all three data parameters are reset to DBNull, so nothing left
			// from the previous row leaks into this one.
			command.Parameters["@Term"].Value = term;
			command.Parameters["@IntData"].Value =
				command.Parameters["@FloatData"].Value =
				command.Parameters["@StrData"].Value = DBNull.Value;

			// The column is chosen from T, not from the runtime value; AddInfo(command, "X", 1.0f)
			// would reach the default branch and throw.
			TypeCode code = Type.GetTypeCode(typeof(T));

			switch (code)
			{
			case TypeCode.Int32:
				command.Parameters["@IntData"].Value = value;
				break;

			case TypeCode.Double:
				command.Parameters["@FloatData"].Value = value;
				break;

			case TypeCode.String:
				// A null string leaves StrData as DBNull, so the row is stored with all three
				// value columns null.
				if (value != null)
				{
					command.Parameters["@StrData"].Value = value;
				}
				break;

			default:
				// Unsupported types are rejected before the INSERT runs, so no partial row is
				// written.
				throw new ArgumentException();
			}

			command.ExecuteNonQuery();
		}

		// IDENTITY列の最後の値を取得
		internal static int GetLastIndentity(DBConnection dbConnection)
		{
			// SELECT @@IDENTITY returns the last IDENTITY value generated on this connection. It
			// must be called right after the INSERT whose key is wanted, and inside the same
			// transaction when one is open.
			int dataCount = 0;
			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					command.Transaction = dbConnection.Transaction;
				}

				command.CommandText = "SELECT @@IDENTITY";
				dataCount = Convert.ToInt32(command.ExecuteScalar());
			}

			return dataCount;
		}

		internal static string ConvertSpecialChar(string text)
		{
			// Doubles single and double quotes so the text can sit inside a quoted SQL literal or
			// connection-string value. Example: a'b"c becomes a''b""c.
			return text.Replace("'", "''").Replace("\"", "\"\"");
		}

		/// <summary>
		/// 点名のワイルドカード（* ?）を like 演算子の条件に変換する
		/// ワイルドカードが無い場合は = 演算子の条件を返す
		/// </summary>
		/// <param name="text"></param>
		/// <returns></returns>
		internal static string ConvertWildCard(string text)
		{
			// A null name becomes an IS NULL test, so the caller can append the result directly
			// after a column name.
			if (text == null)
			{
				return " IS NULL";
			}

			// Quotes are doubled first, so the wildcard scan below sees the escaped text; the
			// doubled quotes pass through the loop unchanged.
			text = ConvertSpecialChar(text);

			// Without * or ? an exact comparison is returned. Example: AB gives  = 'AB'.
			if (text.IndexOfAny(new[] { '*', '?' }) < 0)
			{
				return " = '" + text + "'";
			}

			// Each input character produces at most two output characters (a backslash and the
			// character), so twice the length always fits.
			char[] result = new char[text.Length * 2];

			int index = 0;
			bool escapeNext = false;
			for (int i = 0; i < text.Length; i++)
			{
				if (escapeNext)
				{
					result[index++] = text[i];
					escapeNext = false;
					continue;
				}

				// A backslash is dropped and makes the next character be copied unchanged, so \*
				// and \? stand for a literal asterisk or question mark.
				if (text[i] == '\\')
				{
					escapeNext = true;
				}
				else if (text[i] == '%' || text[i] == '_')
				{
					// % and _ are LIKE wildcards, so a literal one in the name is escaped with the
					// ESCAPE character declared at the end.
					result[index++] = '\\';
					result[index++] = text[i];
				}
				else if (text[i] == '*')
				{
					// Example: P*1? becomes P%1_, and A_B* becomes A\_B%.
					result[index++] = '%';
				}
				else if (text[i] == '?')
				{
					result[index++] = '_';
				}
				else
				{
					result[index++] = text[i];
				}
			}

			// Only the filled part of the buffer is used; the ESCAPE clause declares backslash as
			// the escape character for the \% and \_ pairs written above.
			return " LIKE '" + new string(result, 0, index) + "' ESCAPE '\\'";
		}

		/// <summary>
		/// 縮尺係数の計算
		/// </summary>
		/// <param name="dbConnection"></param>
		/// <param name="controlrPntList"></param>
		/// <returns></returns>
		public static double GetScaleFactor(DBConnection dbConnection, List<DbControlPoint> controlrPntList)
		{
			// CoordSys
			DbCRS crs = DbCRS.SearchDB(dbConnection, 1);
			// Reads only the CRS row with ID 1. useTokyo stays true unless GeodeticDatum is
			// exactly "WGS84".
			bool useTokyo = true;
			int useCoordSys = 0;

			if (crs.GeodeticDatum == "WGS84")
			{
				useTokyo = false;
			}

			// The zone number is the text before the first "(" in HorizontalCoordSys. Example: a
			// value beginning 9( gives zone 9. int.Parse throws if that prefix is not a number.
			int rtStart = crs.HorizontalCoordSys.IndexOf("(");
			if (rtStart > 0)
			{
				useCoordSys = int.Parse(crs.HorizontalCoordSys.Substring(0, rtStart));
			}
			else
			{
				// No "(" at all, or one at index 0, means no usable zone, so 0.0 is returned
				// instead of a factor.
				return 0.0;
			}

			// 引数不正
			if (controlrPntList.Count == 0 || useCoordSys < 1 || useCoordSys > 19)
			{
				// An empty list, or a zone outside 1..19, also yields 0.0, which callers receive
				// as a factor value.
				return 0.0;
			}

			// Only points whose CoordValue.E is non-null are summed and counted, so the average
			// ignores points without that value.
			Distance tmpTotalE = (Distance)0d;
			int tmpPointCount = 0;
			foreach (DbControlPoint tmp in controlrPntList)
			{
				if (tmp.CoordValue.E != null)
				{
					tmpTotalE += tmp.CoordValue.E;
					tmpPointCount++;
				}
			}
			// The average of the counted E values is the only position passed to
			// ScaleFactor.GetPrm, together with the datum choice and the zone.
			Distance avgE = tmpTotalE / (Distance)tmpPointCount;

			// 縮尺係数の計算
			return ScaleFactor.GetPrm(useTokyo, useCoordSys, (double)avgE, (double)avgE);
		}

		/// <summary>
		/// Marks where each build-form template begins, ends or changes along a cross-section set.
		/// For every template it walks the sections in order, comparing each section's BuildForm
		/// with the previous section's, and writes Begin, End or Change flags into
		/// BuildForm.Attributes. Sections must be ordered along the alignment, because "previous"
		/// means the previous list entry.
		/// </summary>
		public static void SetChangingPointAttributes(DBConnection dbConnection, int xSectionsID, List<DbXSection> xsectList)
		{
			// One pass is made per template of this XSections; the IDs come from BuildFormTemplate
			// rows filtered by XSectionsID.
			List<int> bfIdList = TblBuildFormTemplate.GetPrimarykeyList(dbConnection, "XSectionsID = " + xSectionsID, false);

			// Callers that already hold the section list can pass it in; a null list is loaded
			// from the database.
			if (xsectList == null)
			{
				xsectList = DbXSection.GetXSectionListFromDB(dbConnection, xSectionsID);
			}

			// 横断面データ(管理断面上のテンプレート、隣接断面、隣々接断面)
			List<PntData> pntDataList = new List<PntData>(3);

			// 標準種別の全てのテンプレートについて検定
			foreach (int bfId in bfIdList)
			{
				// buildFormKanri is the BuildForm with the same template on the previous section,
				// or null when the template was absent there.
				TblBuildForm buildFormKanri = null;

				for (int i = 0; i < xsectList.Count; i++)
				{
					// テンプレートIDが一致するものを全て抽出
					List<TblBuildForm> buildFormList = TblBuildForm.SearchDB(dbConnection,
						"XSectionID = " + xsectList[i].XSectionID + " AND TemplateID = " + bfId, null);
					// Only the first matching form is followed; extra forms for the same template
					// on a section are handled by the duplicate branch below.
					TblBuildForm buildForm = (buildFormList.Count == 0) ? null : buildFormList[0];

					// 標準種別の始点を見つける
					if (buildFormKanri == null && buildForm != null)
					{
						// Template present now but absent before: a run starts here. The
						// three-section window is emptied so interpolation never spans a gap.
						buildForm.Attributes |= BuildFormAttributesT.Begin;
						buildForm.UpdateToDB(dbConnection);
						pntDataList.Clear();
					}
					// 標準種別の終点（次の断面に無い）を見つける
					else if (buildFormKanri != null && buildForm == null)
					{
						// Template absent now but present before: the previous section's form
						// closes the run.
						buildFormKanri.Attributes |= BuildFormAttributesT.End;
						buildFormKanri.UpdateToDB(dbConnection);
					}
					// 最終断面と一致する標準種別を見つける
					else if (i == xsectList.Count - 1 && buildForm != null)
					{
						// Checked before the XSectChg branch, so on the last section a present
						// form is marked End even if it also carries XSectChg.
						buildForm.Attributes |= BuildFormAttributesT.End;
						buildForm.UpdateToDB(dbConnection);
					}
					// 途中にあった標準種別テンプレートを見つける
					else if (buildFormKanri != null && buildForm != null && (buildForm.Attributes & BuildFormAttributesT.XSectChg) > 0)
					{
						// A section flagged XSectChg splits the run: the previous form's edge bits
						// are replaced by End, and the current form starts a new run with Begin.
						buildFormKanri.Attributes = (buildFormKanri.Attributes & ~BuildFormAttributesT.EdgeTypeMask) | BuildFormAttributesT.End;
						buildFormKanri.UpdateToDB(dbConnection);
						buildForm.Attributes |= BuildFormAttributesT.Begin;
						buildForm.UpdateToDB(dbConnection);
					}

					// 重複テンプレートがあった場合の処理
					if (buildFormList.Count > 1)
					{
						// A second form with the same template on one section always starts a run
						// of its own.
						buildFormList[1].Attributes |= BuildFormAttributesT.Begin;
						buildFormList[1].UpdateToDB(dbConnection);
					}

					// 横断面の格納
					if (buildForm != null)
					{
						// PntData loads the composed points of this form, leaving out cross
						// points, for the interpolation check.
						pntDataList.Add(new PntData(dbConnection, xsectList[i], buildForm));

						// 3横断分揃ったら、3横断目 と 1横断目 から 値を予測して
						// 2横断目と比較する
						if (pntDataList.Count == 3)
						{
							// Once three consecutive sections are buffered, the middle one is
							// checked against the straight line between its neighbours; removing
							// the oldest entry slides the window by one section.
							AnalizeWidthAndHeight(dbConnection, pntDataList);
							pntDataList.RemoveAt(0);
						}
					}

					// Carries this section's form, or null, into the next iteration as the
					// previous form.
					buildFormKanri = buildForm;
				}
			} // foreach

		}

		/// <summary>
		/// 3横断の値を解析
		/// 0と2の値から1の値を類推し、差異が無いかを確認する
		/// </summary>
		/// <param name="dbConnection"></param>
		/// <param name="pntData"></param>
		private static void AnalizeWidthAndHeight(DBConnection dbConnection, List<PntData> pntData)
		{
			// pntData must hold three forms of the same template on consecutive sections; point i
			// of each is assumed to correspond, and pnt1 and pnt2 must have at least as many
			// points as pnt0.
			PntData pnt0 = pntData[0];
			PntData pnt1 = pntData[1];
			PntData pnt2 = pntData[2];

			// 追加距離の間隔比率
			double ratioDist = (double)((pnt1.xSection.CumulativeDist - pnt0.xSection.CumulativeDist) / (pnt2.xSection.CumulativeDist - pnt0.xSection.CumulativeDist));

			// 0-2の値から1の値を類推し、比較して等しくなかったら抜ける
			bool notEquivalent = false;
			// Example: cumulative distances 0, 20 and 40 give ratioDist 0.5. CLOffset values 3.0
			// and 3.5 on the outer sections give an expected 3.25 for the middle one.
			for (int i = 0; i < pnt0.composedPntList.Count; i++)
			{
				// 値の算出
				Distance w = pnt0.composedPntList[i].CLOffset + (pnt2.composedPntList[i].CLOffset - pnt0.composedPntList[i].CLOffset) * (Distance)ratioDist;
				Distance h = pnt0.composedPntList[i].H + (pnt2.composedPntList[i].H - pnt0.composedPntList[i].H) * (Distance)ratioDist;

				// Tolerance grows with the spacing: (20 - 0) * 0.001 / 20 = 0.001 in the example,
				// so a middle CLOffset of 3.26 differs by 0.01 and counts as a change.
				Distance convergence = (pnt1.xSection.CumulativeDist - pnt0.xSection.CumulativeDist) * (Distance)EquivalenceRange / (Distance)20d;

				// 近似値で無かったら
				if (Math.Abs((double)(pnt1.composedPntList[i].CLOffset - w)) > (double)convergence
					|| Math.Abs((double)(pnt1.composedPntList[i].H - h)) > (double)convergence)
				{
					notEquivalent = true;
					break;
				}
			}

			// A form that already has any EdgeTypeMask bit (such as Begin or End from the walk
			// above) keeps it. Only unmarked middle forms get Change or stay unmarked.
			if ((pnt1.buildForm.Attributes & BuildFormAttributesT.EdgeTypeMask) == 0)
			{
				pnt1.buildForm.Attributes = notEquivalent ?
					(pnt1.buildForm.Attributes & ~BuildFormAttributesT.EdgeTypeMask) | BuildFormAttributesT.Change :
					(pnt1.buildForm.Attributes & ~BuildFormAttributesT.EdgeTypeMask);
				pnt1.buildForm.UpdateToDB(dbConnection);
			}
		}

		/// <summary>
		/// Turns one XML point's two numbers into an offset and an H step and adds them to running
		/// totals. W and H are passed by ref so successive points on one side build on each other,
		/// and the new absolute values are also stored on pnt.
		/// </summary>
		public static void SetCLOffsetAndHeight(XmlNode node, DbComposedPnt pnt, ref Distance W, ref Distance H)
		{
			// Splits on single spaces only; a doubled space produces an empty entry, which
			// double.Parse rejects with a FormatException.
			string[] data = node.InnerText.Split(' ');

			// Fewer than two numbers raises an XmlException that quotes the node, shortened by
			// MakeXmlErrorString.
			if (data.Length < 2)
			{
				throw new XmlException(MakeXmlErrorString("Insufficient data.", node));
			}

			double tmpW, tmpH;

			// XMLの値を勾配の形式に応じて「距離」「高さ」に変換する
			if (pnt.SlopeType == SlopeType.PercentWidth)
			{
				// [%]
				tmpW = double.Parse(data[0]);
				// PercentWidth: the first number is the width and the second a percentage.
				// Example: 3 and -2 give W 3 and H 3 * -2 / 100 = -0.06.
				tmpH = ((Math.Abs(tmpW) * double.Parse(data[1])) / 100);
			}
			else if (pnt.SlopeType == SlopeType.RateHeight)
			{
				// [1:n]
				tmpH = double.Parse(data[0]);
				// RateHeight: the first number is the H step and the second n of a 1:n ratio.
				// Example: 0.5 and 1.5 give W 0.75; the absolute value keeps W positive for
				// falling steps.
				tmpW = (Math.Abs(tmpH)) * double.Parse(data[1]);
			}
			else
			{
				// Any other slope type takes both numbers as given.
				tmpW = double.Parse(data[0]);
				tmpH = double.Parse(data[1]);
			}

			// Left-side points subtract the step from the running W and others add it. Example: W
			// 0, step 3 on the left gives -3, and the next left step of 2 gives -5.
			pnt.CLOffset = W = (pnt.LocationType == LocationType.Left) ? (W - (Distance)tmpW) : (W + (Distance)tmpW);
			// H always accumulates by addition; negative steps come from the sign in the XML data.
			pnt.H = H = H + (Distance)tmpH;
		}

		private static int ConvertToXSectType(DBConnection dbConnection, string xSectTypeString)
		{
			DbXSectType xsect = null;
			xsect = xSectTypelist.Find(delegate (DbXSectType xsectT)
			{
				return xsectT.Name == xSectTypeString;
			});
			if (xsect != null)
			{
				return xsect.XSectTypeID;
			}
			return 0;
		}

		private static RecordedFunction ConvertToRecordedFunction(string classification)
		{
			return RecordedFunction.FormControl;
		}

		/// <summary>
		/// XMLエラーメッセージ生成
		/// </summary>
		/// <param name="summary">エラーの件名</param>
		/// <param name="node">エラーのあったノード</param>
		/// <returns>件名とXml断片</returns>
		private static string MakeXmlErrorString(string summary, XmlNode node)
		{
			string message = summary + "\n";
			// Short fragments are quoted in full. A longer one is cut to its first 124 characters
			// plus " ...", so the quoted part never exceeds 128 characters.
			if (node.OuterXml.Length <= 128)
			{
				message += node.OuterXml;
			}
			else
			{
				message += node.OuterXml.Substring(0, 124) + " ...";
			}
			return message;
		}

		// プログレスバー制御を行う。処理が速すぎて表示が追いつかないので待ちを入れておく。
		internal static void ReportProgress(ProgressReportDelegate progressCallback, int percentProgress, int percentNext)
		{
			// A null callback skips both the sleep and the report, so callers can call this
			// unconditionally.
			if (progressCallback != null)
			{
				// The switch compares the raw percentage with the milestone constants. With a band
				// other than 0..100 the values rarely match, and the 100 ms default applies.
				switch (percentProgress)
				{
				case ProgressDB:
					Thread.Sleep(100);
					break;
				case ProgressInfo:
					Thread.Sleep(100);
					break;
				case ProgressDOM:
					// The longest pause, 2.5 s, is taken when the reported value is 20, the start
					// of the XML loading band in a 0..100 run.
					Thread.Sleep(2500);
					break;
				case ProgressCRS:
					Thread.Sleep(500);
					break;
				case ProgressCtrlPT:
					Thread.Sleep(700);
					break;
				case ProgressRoadGM:
					Thread.Sleep(1500);
					break;
				default :
					Thread.Sleep(100);
					break;
				}
				// The callback always follows the sleep, so the displayed value changes after the
				// pause, not before.
				progressCallback(percentProgress, percentNext);
			}
		}

		// コンバートの進捗を1件ずつ通知するコールバック
		public static ConvertCountDelegate CountCallback
		{
			// Must be set before Convert205to400: the convert passes call m_CountCallback without
			// a null check. ConvertDataCount does not use it.
			get { return m_CountCallback; }
			set { m_CountCallback = value; }
		}

		private static ConvertCountDelegate m_CountCallback = null;

		// コンバートが必要なデータ数を数える
		public static int ConvertDataCount(DBConnection connection)
		{
			// Only oldConnection is set; with convert false none of the helpers touch
			// newConnection, so null is enough here.
			ConvertData convertData = new ConvertData();

			convertData.oldConnection = connection;
			convertData.newConnection = null;

			// 件数を数えるだけなので、テーブルの書き換えは行わない
			return 0 +
				ConvertDbCRS(false, convertData) +
				ConvertDbControlPoints(false, convertData) +
				ConvertDbStationRaw(false, convertData) +
				ConvertDbRoad(false, convertData) +
				ConvertDbStakeOut(false, convertData) +
				ConvertDbTKMeasure(false, convertData);
		}

		/// <summary>
		/// データをver205から400に変換する
		/// </summary>
		/// <param name="connection">データベース参照用コネクションオブジェクト</param>
		/// <param name="path">旧データベースファイルフルパス文字列</param>
		/// <param name="newPath">新データベースファイルフルパス文字列</param>
		/// <returns>新データベースファイルフルパス文字列</returns>
		public static string Convert205to400(DBConnection connection, string path, string newPath)
		{
			// With no target path, the new file sits next to the old one with _V4 added to the
			// name: job.sdf becomes job_V4.sdf.
			if (newPath == null)
			{
				// 新しいパスを作る
				string jName = Path.GetFileNameWithoutExtension(path);
				string jFolder = Path.GetDirectoryName(path);
				jName += "_V4";
				newPath = Path.Combine(jFolder, jName + Path.GetExtension(path));
			}

			// Any failure, including one in CreateJobDB, deletes newPath and rethrows. The catch
			// is outside the using block, so the new connection is disposed before the delete.
			try
			{
				// 新しいDBを作成
				CreateJobDB(newPath);

				// JobInfo and prefixes are read from the old file at the start and written to the
				// new file after all tables are copied.
				JobInfo oldJobInfo = new JobInfo(connection);
				PointPrefixInfo prefix = new PointPrefixInfo(connection);

				// The old connection belongs to the caller and stays open. The new one is opened
				// here and closed in the finally block below, whether the copy succeeds or not.
				using (DBConnection newConnection = new DBConnection(newPath))
				{
					try
					{
						ConvertData convertData = new ConvertData();

						convertData.oldConnection = connection;
						convertData.newConnection = newConnection;
						// Every write to the new file happens inside one transaction; an exception
						// before CommitTransaction leaves nothing committed, and the outer catch
						// then deletes the file.
						newConnection.Open();
						// ここからトランザクション開始
						newConnection.BeginTransaction();

						// ここから順番に変換開始
						// CRS
						ConvertDbCRS(true, convertData);

						// ControlPoint,BenchMark → PointNameControl,Coordinate
						ConvertDbControlPoints(true, convertData);

						// StationRaw,BSRawData,TSRawData→PointNameControl,Coordinate,Station,BSRawData,TSRawData
						ConvertDbStationRaw(true, convertData);

						// Road, Alignment以下
						ConvertDbRoad(true, convertData);

						// StakeOut
						ConvertDbStakeOut(true, convertData);

						// TK測定→DbTkStation
						ConvertDbTKMeasure(true, convertData);

						// Only files of JobType.TSForm2006 are marked with schema 200. All other
						// old files get 0.
						oldJobInfo.SchemaVersion = oldJobInfo.JobType == JobType.TSForm2006 ? (int)SchemaVersion.Version200 : (int)SchemaVersion.Default;
						// The converted file records the conversion time as its creation time, not
						// the old file's value.
						oldJobInfo.JobCreationTime = DateTime.UtcNow;

						// Save
						oldJobInfo.UpdateDB(newConnection);
						prefix.UpdateDB(newConnection);

						// Order of the steps above matters. The road needs CRS rows to look up by
						// name, stake-outs need the TSRawData and BuildForm mappings filled by the
						// station and road steps, and measure points need the coordinate lists
						// built in the station step.
						newConnection.CommitTransaction();
					}
					catch (Exception ee)
					{
						throw ee;
					}
					finally
					{
						if (newConnection.IsOpen)
						{
							newConnection.Close();
						}
					}
				}
			}
			catch (Exception)
			{
				// File.Delete does nothing for a missing file, so this also covers a failure
				// before CreateJobDB made the file.
				File.Delete(newPath);
				throw;
			}

			return newPath;
		}

		// 計画座標系
		private static int ConvertDbCRS(bool convert, ConvertData convertData)
		{
			List<DbCRS> crsList = DbCRS.GetCRSListFromDB(convertData.oldConnection);

			// In counting mode the return value is the number of CRS rows; in convert mode the
			// rows are copied and the progress callback advances by one for the whole list.
			if (convert == true)
			{
				// 計画座標系のテーブルにコピー
				DbCRS.AddToDB(convertData.newConnection, crsList);

				// 処理進捗を1進める
				m_CountCallback(1);
			}

			return crsList.Count;
		}

		// ControlPoint(基準点),BenchMark(水準点) → PointNameControl,Coordinate
		private static int ConvertDbControlPoints(bool convert, ConvertData convertData)
		{
			// Control points and bench marks are copied in two batches, each followed by one
			// progress tick. The return value is the total row count of both lists.
			List<DbControlPoint> ctrlPntList = DbControlPoint.GetControlPointListFromDB(convertData.oldConnection);

			// Coordinateの変換
			if (convert == true)
			{
				// Clearing PointID stops old-file PointNameControl IDs from being written into the
				// new file.
				foreach (DbControlPoint item in ctrlPntList)
				{
					// ポイントIDは与えない
					item.dbPointCtrlField.PointID = 0;
				}

				// 読み込みした基準点の配列をDBに書き込む
				DbControlPoint.AddToDB(convertData.newConnection, ctrlPntList);

				// 処理進捗を1進める
				m_CountCallback(1);
			}

			List<DbBenchMark> bmList = DbBenchMark.GetBenchMarkListFromDB(convertData.oldConnection);

			// Coordinateの変換
			if (convert == true)
			{
				foreach (DbBenchMark item in bmList)
				{
					// ポイントIDは与えない
					item.dbPointCtrlField.PointID = 0;
				}

				// 水準点を書き込む
				DbBenchMark.AddToDB(convertData.newConnection, bmList);

				// 処理進捗を1進める
				m_CountCallback(1);
			}

			return ctrlPntList.Count + bmList.Count;
		}

		/// <summary>
		/// Orders coordinates by ascending CoordID. Both coordinate reads in ConvertDbStationRaw
		/// are sorted with it, so the old and new lists stay index-aligned.
		/// </summary>
		private static int CompareCoordID(DbCoordinate lhs, DbCoordinate rhs)
		{
			return lhs.CoordID - rhs.CoordID;
		}

		// StakeOut : 杭打ち → StakeOut,SoItemInfo
		private static int ConvertDbStakeOut(bool convert, ConvertData convertData)
		{
			// Stake-outs are copied one by one. Each one's TSRawID and the ComposedPntID of each
			// SoItemInfo are translated through the mappings built by earlier steps, so this must
			// run after ConvertDbStationRaw and ConvertDbRoad.
			List<DbStakeOut> stList = DbStakeOut.GetStakeOutListFromDB(convertData.oldConnection);

			if (convert == true)
			{
				foreach (DbStakeOut so in stList)
				{
					// StakeOut
					if (so.TSRawID != null)
					{
						// tsRawOldList and tsRawNewList are parallel: index i in the old list
						// (original IDs) matches index i in the new list (IDs assigned in the new
						// file).
						int i = convertData.tsRawOldList.FindIndex(delegate (DbTSRawData tsRaw)
						{
							return tsRaw.TSRawID == so.TSRawID;
						});

						if (i >= 0)
						{
							// A TSRawID missing from the mapping is written unchanged, still
							// pointing at the old file's ID.
							so.TSRawID = convertData.tsRawNewList[i].TSRawID;
						}
					}

					// SoItemInfo rows are read with the old SO_ID before AddToDB, because AddToDB
					// leaves the new file's SO_ID on the object.
					List<DbSoItemInfo> soiList = DbSoItemInfo.SearchDbBySO_ID(convertData.oldConnection, so.SO_ID);

					// After this call so.SO_ID holds the new ID; the loop below copies it into
					// each child row.
					so.AddToDB(convertData.newConnection);
					foreach (DbSoItemInfo item in soiList)
					{
						// SoItemInfo
						// SO_IDを再設定
						item.SO_ID = so.SO_ID;

						// 新しいComposedPntを設定
						DbComposedPnt cp = DbComposedPnt.SearchDB(convertData.oldConnection, item.ComposedPntID);
						// SoItemInfo rows whose composed point no longer exists in the old file
						// are dropped.
						if (cp != null)
						{
							// buildFormOldList and buildFormNewList are parallel across all
							// converted sections. The matching new form is found by index, and its
							// composed point by CPCode.
							int i = convertData.buildFormOldList.FindIndex(delegate (DbBuildForm buildForm)
							{
								return buildForm.BuildFormID == cp.BuildFormID;
							});

							if (i >= 0)
							{
								DbComposedPnt cpNew = DbComposedPnt.SearchDbByCPCode(convertData.newConnection,
									convertData.buildFormNewList[i].BuildFormID, cp.CPCode);

								// cpNew is used without a null check, so a CPCode missing from the
								// new form throws and aborts the conversion.
								item.ComposedPntID = cpNew.ComposedPntID;
							}

							// A row whose build form was not among the converted forms is written
							// with its old ComposedPntID.
							item.AddToDB(convertData.newConnection);
						}
					}

					// 処理進捗を1進める
					m_CountCallback(1);
				}
			}

			return stList.Count;
		}

		// SubPitch : 勾配区分データ → SubPitch
		private static void ConvertDbSubPitch(ConvertData convertData)
		{
			// Sub pitches are read with the old alignment ID. Horizontal rows use their
			// alignment's ID as HorizontalID, so the new alignment ID becomes the new
			// HorizontalID.
			List<DbSubPitch> subPitchList = DbSubPitch.GetSubPitchListFromDB(convertData.oldConnection, convertData.alignmentOldID);

			foreach (DbSubPitch subPitch in subPitchList)
			{
				subPitch.HorizontalID = convertData.alignmentNewID;
			}

			// SubPitch
			DbSubPitch.AddToDB(convertData.newConnection, subPitchList);
		}

		// StationRaw,BSRawData,TSRawData→PointNameControl,Coordinate,Station,BSRawData,TSRawData
		private static int ConvertDbStationRaw(bool convert, ConvertData convertData)
		{
			// 器械点を読み込む
			List<DbStation> stationRawList = DbStation.GetStationListFromDB(convertData.oldConnection);
			// 中間点と構成点、種別なしの座標を読み込む
			List<DbCoordinate> coordReadList = DbCoordinate.SearchDbByType(convertData.oldConnection, PointTypeT.ElementPoint | PointTypeT.IntermediatePoint);
			// Element points, intermediate points and untyped coordinates are the ones copied
			// here. Their new IDs are later found by index through coordOldList and coordNewList.
			List<DbCoordinate> coordReadList2 = DbCoordinate.SearchDbByType(convertData.oldConnection, PointTypeT.Undefined);

			if (convert == false)
			{
				// Counting mode returns stations plus copied coordinates, matching the progress
				// ticks sent in convert mode.
				return stationRawList.Count + coordReadList.Count + coordReadList2.Count;
			}

			// Sorting the combined list by CoordID fixes an order that the re-read below
			// reproduces, which keeps the old and new lists index-aligned.
			coordReadList.AddRange(coordReadList2);

			coordReadList.Sort(CompareCoordID);

			// Coordinateの変換
			List<DbCoordinate> newCoordList = new List<DbCoordinate>();
			// Each coordinate is written with PointID 0 and ticks progress once; AddToDB leaves
			// the new CoordID and point on the same object.
			foreach (DbCoordinate coord in coordReadList)
			{
				// ポイントIDは与えない
				coord.PointCtrl.PointID = 0;
				coord.AddToDB(convertData.newConnection);

				// 処理進捗を1進める
				m_CountCallback(1);
			}

			// 書き込んだ座標（新しいID）
			newCoordList = coordReadList;

			// 旧DBの座標を読み直す（古いID）
			coordReadList = DbCoordinate.SearchDbByType(convertData.oldConnection, PointTypeT.ElementPoint | PointTypeT.IntermediatePoint);
			// The old file is read again because the first list's objects now carry new IDs.
			// Sorting the same way keeps index i pointing at the same coordinate in both lists.
			coordReadList2 = DbCoordinate.SearchDbByType(convertData.oldConnection, PointTypeT.Undefined);
			coordReadList.AddRange(coordReadList2);
			coordReadList.Sort(CompareCoordID);

			// Stored in ConvertData so ConvertDbMsrPnt can map the CoordID of ImpRawData rows
			// later.
			convertData.coordOldList = coordReadList;
			convertData.coordNewList = newCoordList;

			// PointNameControl
			List<DbPointNameControl> pntNameList = DbPointNameControl.SearchDB(convertData.oldConnection, null);

			// Each station is rewritten with its children (BSRawData, TSRawData, BasicMeasurePnt)
			// before the next, because the children need the new StationID.
			foreach (DbStation st in stationRawList)
			{
				// Kept because AddToDB replaces StationID, and the child rows are looked up in the
				// old file by this ID.
				int oldStationID = st.StationID;

				// ポイントIDからポイント名を求める
				if (st.StnPointID != null)
				{
					// Point names are copied on first use and then removed from pntNameList, so a
					// name referenced twice is copied once through the list and again through the
					// fallback lookups below.
					DbPointNameControl pntName = pntNameList.Find(delegate (DbPointNameControl name)
					{
						return name.PointID == st.StnPointID.Value;
					});

					if (pntName != null)
					{
						pntName.PointID = 0;
						pntName.AddToDB(convertData.newConnection);
						st.StnPointID = pntName.PointID;
						pntNameList.Remove(pntName);
					}
				}

				// SetupWayが無い場合は座標系から決める
				if (!st.SetupWay.HasValue)
				{
					// Stations without a SetupWay get one from LocalCoordSys: local coordinates
					// mean Local, otherwise Known.
					if (st.LocalCoordSys == true)
					{
						st.SetupWay = SetupWay.Local;
					}
					else
					{
						st.SetupWay = SetupWay.Known;
					}
				}

				// After AddToDB, st.StationID is the new ID; it is captured for the BSRawData and
				// TSRawData rows below.
				st.AddToDB(convertData.newConnection);
				int stationID = st.StationID;

				// BSRawData
				foreach (DbBSRawData bsRaw in DbBSRawData.SearchDbByStationID(convertData.oldConnection, oldStationID))
				{
					// A name already taken from the list by an earlier row is read again from the
					// old file and inserted as a separate PointNameControl row.
					DbPointNameControl pntName = pntNameList.Find(delegate (DbPointNameControl name)
					{
						return name.PointID == bsRaw.PointID;
					});

					if (pntName != null)
					{
						pntName.PointID = 0;
						pntName.AddToDB(convertData.newConnection);
						bsRaw.PointID = pntName.PointID;
						pntNameList.Remove(pntName);
					}
					else
					{
						pntName = DbPointNameControl.SearchDB(convertData.oldConnection, bsRaw.PointID);
						if (pntName == null)
						{
							// 安全のための保険処理
							pntName = new DbPointNameControl();
							// If the old PointID has no row at all, an empty-named
							// PointNameControl is created so the new BSRawData still satisfies its
							// PointID foreign key.
							pntName.PointName = string.Empty;
						}
						pntName.AddToDB(convertData.newConnection);
						bsRaw.PointID = pntName.PointID;
					}

					// BSRawData is tied to the new station; its ON DELETE CASCADE key in the new
					// schema removes it with the station.
					bsRaw.StationID = stationID;
					bsRaw.AddToDB(convertData.newConnection);
				}

				// TSRawData取出し
				List<DbTSRawData> tsRawList = DbTSRawData.SearchDbByStationID(convertData.oldConnection, oldStationID);
				// BasicMeasurePnt取出し
				List<DbBasicMeasurePnt> bmPntList = DbBasicMeasurePnt.SearchDbByStationID(convertData.oldConnection,
					oldStationID);

				// TSRawData
				foreach (DbTSRawData tsRaw in tsRawList)
				{
					{
						// Kept so the BasicMeasurePnt that referenced this measurement in the old
						// file can still be found after AddToDB replaces TSRawID.
						int oldTsRawID = tsRaw.TSRawID;

						if (tsRaw.CoordID != null)
						{
							// The coordinate is looked up by its old ID among the copied
							// coordinates; the index gives the matching new row in newCoordList.
							int i = coordReadList.FindIndex(delegate (DbCoordinate cd)
							{
								return cd.CoordID == tsRaw.CoordID;
							});

							if (i >= 0)
							{
								// 変換済みの座標であった
								tsRaw.CoordID = newCoordList[i].CoordID;
								// The PointID follows the copied coordinate, so the measurement
								// and its coordinate share one PointNameControl row in the new
								// file.
								tsRaw.PointID = newCoordList[i].PointCtrl.PointID;
							}
							else
							{
								// A coordinate of another type, not copied above, is copied here
								// on demand.
								DbCoordinate coord = DbCoordinate.SearchDB(convertData.oldConnection, tsRaw.CoordID.Value);
								if (coord != null)
								{
									coord.PointCtrl.PointID = 0;
									// Resetting PointType to 0 and the IDs to 0 makes the
									// on-demand copy an untyped coordinate with fresh IDs.
									coord.PointType = 0;
									coord.CoordID = 0;
									coord.AddToDB(convertData.newConnection);
									tsRaw.CoordID = coord.CoordID;
									tsRaw.PointID = coord.PointCtrl.PointID;
								}
								else
								{
									// The coordinate is gone from the old file, so the reference
									// is dropped and only the point name is carried over.
									tsRaw.CoordID = null;
									DbPointNameControl pntName = pntNameList.Find(delegate (DbPointNameControl name)
									{
										return name.PointID == tsRaw.PointID;
									});

									if (pntName != null)
									{
										pntName.PointID = 0;
										pntName.AddToDB(convertData.newConnection);
										tsRaw.PointID = pntName.PointID;
										pntNameList.Remove(pntName);
									}
									else
									{
										// With neither coordinate nor listed name, PointID becomes
										// 0, which does not refer to any PointNameControl row.
										tsRaw.PointID = 0;
									}
								}
							}
						}
						else
						{
							// Without a coordinate, the point name is taken from the unused-name
							// list first, then from the old file, then created empty.
							DbPointNameControl pntName = pntNameList.Find(delegate (DbPointNameControl name)
							{
								return name.PointID == tsRaw.PointID;
							});

							if (pntName != null)
							{
								pntName.PointID = 0;
								pntName.AddToDB(convertData.newConnection);
								tsRaw.PointID = pntName.PointID;
								pntNameList.Remove(pntName);
							}
							else
							{
								// A name already used by an earlier row is read again from the old
								// file, so the new file gets a duplicate PointNameControl row for
								// it.
								pntName = DbPointNameControl.SearchDB(convertData.oldConnection, tsRaw.PointID);
								if (pntName != null)
								{
									pntName.PointID = 0;
									if (pntName.PointName == null)
									{
										pntName.PointName = string.Empty;
									}
									pntName.AddToDB(convertData.newConnection);
									tsRaw.PointID = pntName.PointID;
								}
								else
								{
									pntName = new DbPointNameControl();
									pntName.PointName = string.Empty;
									pntName.AddToDB(convertData.newConnection);
									tsRaw.PointID = pntName.PointID;
								}
							}
						}

						// Tied to the new station before insertion; the cascading foreign key
						// requires the station to exist already.
						tsRaw.StationID = stationID;
						tsRaw.AddToDB(convertData.newConnection);

						// 計測点テーブル「BasicMeasurePnt」のTSRawIDを付け替える
						DbBasicMeasurePnt bmPnt = bmPntList.Find(delegate (DbBasicMeasurePnt pt)
						{
							// Only BasicMeasurePnt rows linked to a TSRawData of this station are
							// copied, and each gets the new TSRawID.
							return pt.TSRawID == oldTsRawID;
						});
						if (bmPnt != null)
						{
							bmPnt.TSRawID = tsRaw.TSRawID;
							bmPnt.AddToDB(convertData.newConnection);
						}
					}
				}

				// 後でリファレンスで使う
				convertData.tsRawNewList.AddRange(tsRawList);
				// tsRawList now holds new IDs, and the re-read gives the same rows with old IDs in
				// the same order; the two lists stay parallel for later lookups by index.
				convertData.tsRawOldList.AddRange(DbTSRawData.SearchDbByStationID(convertData.oldConnection,
					oldStationID));

				// 処理進捗を1進める
				m_CountCallback(1);

			} // foreach

			return 0;
		}

		// Road → Road, Alignment以下
		private static int ConvertDbRoad(bool convert, ConvertData convertData)
		{

			// 路線情報
			DbRoad road = DbRoad.SearchDB(convertData.oldConnection, 1);

			// Only the road with ID 1 is copied. A file without one gets a default DbRoad so the
			// new file still has a road row.
			if (road == null)
			{
				road = new DbRoad();
			}

			// 路線情報のテーブルにコピー
			// true → 変換実行 false → データ件数取得
			if (convert == true)
			{
				if (road.CrsID != null)
				{
					DbCRS crs = DbCRS.SearchDB(convertData.oldConnection, road.CrsID.Value);
					// The CRS is matched by name, which relies on ConvertDbCRS having run first
					// and on the UNIQUE constraint on CrsName; an unmatched name makes [0] throw.
					road.CrsID = DbCRS.SearchDbByName(convertData.newConnection, crs.CrsName)[0].CrsID;
				}

				road.AddToDB(convertData.newConnection);
			}

			// The alignment step's return value becomes the road step's result, which in counting
			// mode is the number of XSection rows.
			return ConvertDbAlignment(convert, convertData);
		}

		// Alignment → Alignment,Horizontal,Vertical,XSections,XMeasurePnts,SubPitch
		private static int ConvertDbAlignment(bool convert, ConvertData convertData)
		{
			// alignmentOldList keeps objects with old IDs; alignList is read again because AddToDB
			// below replaces the IDs on the objects it is given.
			List<DbAlignment> alignList = DbAlignment.GetAlignmentListFromDB(convertData.oldConnection);
			convertData.alignmentOldList.AddRange(alignList);
			alignList = DbAlignment.GetAlignmentListFromDB(convertData.oldConnection);

			// 横断面の件数
			int xSecFileCount = 0;

			if (convert == false)
			{
				// 横断面の件数を数える
				foreach (DbAlignment align in alignList)
				{
					// In counting mode every XSection under every XSections of every alignment is
					// counted, one progress tick per cross-section in convert mode.
					foreach (DbXSections xSectups in DbXSections.GetXSectionsListFromDB(convertData.oldConnection, align.AlignmentID))
					{
						DbXSections xSectUp = DbXSections.SearchDB(convertData.oldConnection, xSectups.XSectionsID);
						xSecFileCount += DbXSection.CountXSection(convertData.oldConnection, xSectUp.XSectionsID);
					}
				}

				// 登録件数
				return xSecFileCount;
			}

			foreach (DbAlignment alignItems in alignList)
			{
				int alignID = alignItems.AlignmentID;

				// After AddToDB, alignItems.AlignmentID is the new ID. Both IDs are stored in
				// convertData, and every helper below reads them from there.
				alignItems.AddToDB(convertData.newConnection);
				convertData.alignmentOldID = alignID;
				convertData.alignmentNewID = alignItems.AlignmentID;
				// Per alignment, the order is Horizontal, Vertical, XSections, then a Clear that
				// empties the composed and template point lists, then XMeasurePnts and SubPitch.
				convertData.alignmentNewList.Add(alignItems);

				// Horizontal以下
				ConvertDbHorizontal(convertData.oldConnection, convertData.newConnection, alignID, alignItems.AlignmentID);

				// Vertical以下
				ConvertDbVertical(convertData.oldConnection, convertData.newConnection, alignID, alignItems.AlignmentID);

				// XSections以下
				ConvertDbXSections(convertData, null, 0, 0);

				// 前の線形の情報をクリア
				convertData.Clear();

				// XMeasurePnts以下
				ConvertDbXMeasure(convertData);

				// 勾配区分
				ConvertDbSubPitch(convertData);
			}

			return xSecFileCount;
		}

		// Horizontal
		private static void ConvertDbHorizontal(DBConnection oldConnection, DBConnection newConnection,
			int oldID, int alignmentID)
		{
			// HorizontalIDをAlignmentIDにして登録
			int horizontalID = alignmentID;

			// Horizontal → Horizontal
			DbHorizontal item = DbHorizontal.SearchDB(oldConnection, oldID);
			// The new Horizontal row reuses the new alignment ID, matching the schema's foreign
			// key from Horizontal.HorizontalID to Alignment.
			item.HorizontalID = horizontalID;
			item.AddToDB(newConnection);

			// IntervalSub処理
			if (item.IntervalSub == null)
			{
				item.IntervalSub = item.IntervalMain;
			}

			// Brake → Brake
			ConvertDbBrake(oldConnection, newConnection, oldID, horizontalID);

			// PI → PI
			ConvertDbPI(oldConnection, newConnection, oldID, horizontalID);

			// ElementPnt → ElementPnt,Coordinate
			List<DbElementPnt> elemPntList = ConvertDbElementPnt(oldConnection, newConnection, oldID, horizontalID);

			// IntermediatePnt → IntermediatePnt
			ConvertDbIntermediatePnt(oldConnection, newConnection, oldID, horizontalID);

			// GmElement → GmElement
			ConvertDbGmElement(oldConnection, newConnection, oldID, item, elemPntList);
		}

		// Brake
		private static void ConvertDbBrake(DBConnection oldConnection, DBConnection newConnection,
			int oldID, int horizontalID)
		{
			// Brake → Brake
			List<DbBrake> brakeList = DbBrake.GetBrakeListFromDB(oldConnection, oldID);

			// BrakeのHorizontalIDを変えて登録
			foreach (DbBrake item in brakeList)
			{
				// Brakes only need the new HorizontalID; all other fields are copied as read.
				item.HorizontalID = horizontalID;
			}

			DbBrake.AddToDB(newConnection, brakeList);
		}

		// PI
		private static void ConvertDbPI(DBConnection oldConnection, DBConnection newConnection,
			int oldID, int horizontalID)
		{
			// PI → PI
			List<DbPI> piList = DbPI.GetPIListFromDB(oldConnection, oldID);
			foreach (DbPI item in piList)
			{
				item.HorizontalID = horizontalID;
				// PI, ElementPnt and IntermediatePnt IDs are also Coordinate IDs in the schema, so
				// both PointID and CoordID are cleared and the new IDs come from the new file.
				item.dbPointCtrlField.PointID = 0;
				item.CoordID = 0;
			}
			DbPI.AddToDB(newConnection, piList);
		}

		// IntermediatePnt
		private static void ConvertDbIntermediatePnt(DBConnection oldConnection, DBConnection newConnection,
			int oldID, int horizontalID)
		{
			// IntermediatePnt取り出し
			List<DbIntermediatePnt> intermediatePnt = DbIntermediatePnt.GetIntermediatePntListFromDB(oldConnection, oldID);

			// Intermediate points are rewritten the same way as PI rows: new HorizontalID, with
			// point and coordinate IDs cleared.
			foreach (DbIntermediatePnt item in intermediatePnt)
			{
				item.HorizontalID = horizontalID;
				item.dbPointCtrlField.PointID = 0;
				item.CoordID = 0;
			}

			DbIntermediatePnt.AddToDB(newConnection, intermediatePnt);
		}

		// ElementPnt
		private static List<DbElementPnt> ConvertDbElementPnt(DBConnection oldConnection, DBConnection newConnection,
			int oldID, int horizontalID)
		{
			// ElementPnt → ElementPnt,Coordinate,PointNameControl
			List<DbElementPnt> elemPntList = DbElementPnt.GetElementPntListFromDB(oldConnection, oldID);
			// Element points go in before GmElement, whose StartPntID and EndPntID are foreign
			// keys to ElementPnt.
			foreach (DbElementPnt item in elemPntList)
			{
				item.HorizontalID = horizontalID;
				item.dbPointCtrlField.PointID = 0;
				item.CoordID = 0;
			}

			// The list is returned with the new ElementPntIDs so ConvertDbGmElement can match
			// points by name.
			DbElementPnt.AddToDB(newConnection, elemPntList);

			return elemPntList;
		}

		// GmElement
		private static void ConvertDbGmElement(DBConnection oldConnection, DBConnection newConnection,
			int oldHorizontalID, DbHorizontal tblHorizontal, List<DbElementPnt> elemPntList)
		{
			// GMElement → GMElement
			List<DbGmElement> folderElemList = DbGmElement.GetGmElementListFromDB(oldConnection, oldHorizontalID);

			// 旧DBの構成点とPI
			List<DbElementPnt> pntList = DbElementPnt.GetElementPntListFromDB(oldConnection, oldHorizontalID);
			List<DbPI> oldPIList = DbPI.GetPIListFromDB(oldConnection, oldHorizontalID);

			// 新DBのPI
			List<DbPI> newPIList = DbPI.GetPIListFromDB(newConnection, tblHorizontal.HorizontalID);

			// Each element's start, end and PI references are translated by point name: old ID,
			// old point, its name, then the new point with that name. A reference that cannot be
			// matched keeps its old ID.
			foreach (DbGmElement gmElem in folderElemList)
			{
				gmElem.HorizontalID = tblHorizontal.HorizontalID;

				// 点名が同じ構成点を探して置き換え
				DbElementPnt start = pntList.Find(delegate (DbElementPnt elem)
				{
					return elem.ElementPntID == gmElem.StartPntID;
				});
				if (start != null)
				{
					DbElementPnt startElem = elemPntList.Find(delegate (DbElementPnt elem)
					{
						// Matching uses PointName only, so two element points with the same name
						// in one horizontal both map to the first one found.
						return elem.PointCtrl.PointName == start.PointCtrl.PointName;
					});
					if (startElem != null)
					{
						gmElem.StartPntID = startElem.ElementPntID;
					}
				}

				DbElementPnt end = pntList.Find(delegate (DbElementPnt elem)
				{
					return elem.ElementPntID == gmElem.EndPntID;
				});

				if (end != null)
				{
					DbElementPnt endElem = elemPntList.Find(delegate (DbElementPnt elem)
					{
						return elem.PointCtrl.PointName == end.PointCtrl.PointName;
					});
					if (endElem != null)
					{
						gmElem.EndPntID = endElem.ElementPntID;
					}
				}

				if (gmElem.PI_ID != null)
				{
					DbPI refPI = oldPIList.Find(delegate (DbPI pi)
					{
						return pi.PI_ID == gmElem.PI_ID;
					});
					if (refPI != null)
					{
						// 点名が同じPIを探して置き換え
						DbPI newPI = newPIList.Find(delegate (DbPI pi)
						{
							// New PI rows were read from the new file after ConvertDbPI, so their
							// PI_IDs are the new ones.
							return pi.PointCtrl.PointName == refPI.PointCtrl.PointName;
						});

						if (newPI != null)
						{
							gmElem.PI_ID = newPI.PI_ID;
						}
					}
				}
			}
			DbGmElement.AddToDB(newConnection, folderElemList);
		}

		// Vertical
		private static void ConvertDbVertical(DBConnection oldConnection, DBConnection newConnection,
			int oldAlignmentID, int alignmentID)
		{
			// AlignmentIDを更新して登録
			foreach (DbVertical v in DbVertical.GetVerticalListFromDB(oldConnection, oldAlignmentID))
			{
				// Each vertical is written first so its new VerticalID exists before its PVIPnt
				// rows reference it.
				int oid = v.VerticalID;
				v.AlignmentID = alignmentID;
				v.AddToDB(newConnection);
				// oid is the ID from before AddToDB and selects this vertical's PVI points in the
				// old file.
				ConvertDbPVIPnt(oldConnection, newConnection, oid, v.VerticalID);
			}
		}

		// PVIPnt
		private static void ConvertDbPVIPnt(DBConnection oldConnection, DBConnection newConnection,
			int oldID, int verticalID)
		{
			// PVI points are copied as read, apart from the new VerticalID.
			List<DbPVIPnt> pvipntList = DbPVIPnt.GetPVIPntListFromDB(oldConnection, oldID);
			foreach (DbPVIPnt item in pvipntList)
			{
				item.VerticalID = verticalID;
			}

			DbPVIPnt.AddToDB(newConnection, pvipntList);
		}

		// XSections
		private static void ConvertDbXSections(ConvertData convertData, ProgressReportDelegate progressCallback,
			int offset, int range)
		{
			// Each XSections of the old alignment is copied with its templates, sections and
			// measure points, in that order.
			List<DbXSections> xSecUpsOldList = DbXSections.GetXSectionsListFromDB(convertData.oldConnection, convertData.alignmentOldID);

			// 縦断データ取得
			List<DbVertical> vertListOld = DbVertical.GetVerticalListFromDB(convertData.oldConnection, convertData.alignmentOldID);
			// Verticals were converted before this step, so the new file already holds the rows
			// that VerticalID is mapped to.
			List<DbVertical> vertListNew = DbVertical.GetVerticalListFromDB(convertData.newConnection, convertData.alignmentNewID);

			// XSectionsからコピー
			foreach (DbXSections xsectups in xSecUpsOldList)
			{
				// xSectTypelist caches XSectType rows created for this XSections; resetting it
				// here stops a type from one set being reused by another.
				xSectTypelist = new List<DbXSectType>();

				// A separate copy read from the old file; it keeps the old XSectionsID after
				// xsectups is changed by AddToDB below.
				DbXSections xsectupsNew = DbXSections.SearchDB(convertData.oldConnection, xsectups.XSectionsID);
				xsectups.AlignmentID = convertData.alignmentNewID;

				// VerticalID is translated by vertical name within the new alignment; with no
				// match it keeps the old ID.
				if (xsectups.VerticalID != null)
				{
					// 縦断IDを新しいものに付け替える
					DbVertical verOld = vertListOld.Find(delegate (DbVertical vert)
					{
						return vert.VerticalID == xsectups.VerticalID;
					});

					if (verOld != null)
					{
						DbVertical verNew = vertListNew.Find(delegate (DbVertical vert)
						{
							return vert.AlignmentID == convertData.alignmentNewID && vert.Name == verOld.Name;
						});
						if (verNew != null)
						{
							xsectups.VerticalID = verNew.VerticalID;
						}
					}
				}

				// After this call xsectups.XSectionsID is the new ID that templates and sections
				// reference.
				xsectups.AddToDB(convertData.newConnection);

				// Sections are read by the old ID kept in xsectupsNew.
				List<DbXSection> xSecList = DbXSection.GetXSectionListFromDB(convertData.oldConnection, xsectupsNew.XSectionsID);

				int total = xSecList.Count;
				int wrote = 0;

				// Templates have to exist in the new file before BuildForms are written, since
				// BuildForm.TemplateID references BuildFormTemplate.
				ConvertDbBuildFormTempate(convertData, convertData.oldConnection, convertData.newConnection, xsectupsNew.XSectionsID,
					xsectups);

				// Both sides of the current XSections are stored for ConvertDbBuildForm and
				// ConvertDbMsrPnt, which read template lists and search sections through them.
				convertData.xSectionsOld = xsectupsNew;
				convertData.xSectionsNew = xsectups;

				// wrote counts converted sections of this XSections, for the progress arithmetic
				// in ConvertDbXSection.
				ConvertDbXSection(convertData, xSecList, progressCallback, total, ref wrote, offset, range);

			}

		}

		// BuildFormTemplate,TemplatePntのコピー
		private static void ConvertDbBuildFormTempate(ConvertData convertData,
			DBConnection oldConnection, DBConnection newConnection,
			int xsectionsOldID, DbXSections xSectionsNew)
		{
			List<DbBuildFormTemplate> buildFormTempList =
				DbBuildFormTemplate.GetBuildFormTemplateListFromDB(oldConnection, xsectionsOldID);

			foreach (DbBuildFormTemplate buildFormTemp in buildFormTempList)
			{
				buildFormTemp.XSectionsID = xSectionsNew.XSectionsID;

				int oldTemplateID = buildFormTemp.TemplateID;
				List<DbTemplatePnt> tempPntList = DbTemplatePnt.GetTemplatePntListFromDB(convertData.oldConnection,
					buildFormTemp.TemplateID);

				buildFormTemp.AddToDB(newConnection);

				// TemplateIDを付け替えて登録
				foreach (DbTemplatePnt tempPnt in tempPntList)
				{
					tempPnt.TemplateID = buildFormTemp.TemplateID;
					tempPnt.AddToDB(convertData.newConnection);
				}

				convertData.tempPntNewList.AddRange(tempPntList);

				tempPntList = DbTemplatePnt.GetTemplatePntListFromDB(convertData.oldConnection, oldTemplateID);

				convertData.tempPntOldList.AddRange(tempPntList);
			}
		}

		// XSection

		private static void ConvertDbXSection(ConvertData convertData,
			List<DbXSection> xSecOldtList, ProgressReportDelegate progressCallback,
			int total, ref int wrote, int offset, int range)
		{
			DbHorizontal.SearchDB(convertData.newConnection, convertData.alignmentNewID);
			DbBrake.GetBrakeListFromDB(convertData.newConnection, convertData.alignmentNewID);
			PointPrefixInfo.ReadFromDBPrefix(convertData.oldConnection, "PrefixNO");

			// wrotePgrsStart starts at ProgressRoadGM (36) and afterwards holds the last reported
			// value; an unchanged value is not reported again.
			int wrotePgrsStart = ProgressRoadGM;

			foreach (DbXSection xSectOld in xSecOldtList)
			{
				// The old IDs are kept because AddToDB replaces them and ConvertDbBuildForm still
				// needs the old section ID to read its forms from the old file.
				int xsectIDOld = xSectOld.XSectionID;
				int xsectupsOldID = xSectOld.XSectionsID;

				xSectOld.XSectionsID = convertData.xSectionsNew.XSectionsID;

				// Inserts the section under the new XSections ID.
				xSectOld.AddToDB(convertData.newConnection);

				// The new section ID is passed separately to ConvertDbBuildForm, which stores it
				// on each BuildForm.
				int xSectIDNew = xSectOld.XSectionID;

				// Restores the old IDs on the object so it again describes the section in the old
				// file.
				xSectOld.XSectionID = xsectIDOld;
				xSectOld.XSectionsID = xsectupsOldID;

				ConvertDbBuildForm(convertData, xSectOld, xSectIDNew, progressCallback, total, ref wrote, offset, range);

				// Example with range 100, offset 0 and total 10: after the 5th section
				// percentProgress is 38 + 54 * 5 / 10 = 65 and percentNext is 38 + 54 * 6 / 10 =
				// 70. From ConvertDbAlignment range is 0, so every value is 0 and ReportProgress
				// gets a null callback.
				wrote++;
				if (wrote < total)
				{
					int percentProgress = (ProgressXSectionStart +
						(ProgressXSectionRange * wrote / total)) * range / 100 + offset;
					// Skips the report when rounding leaves the percentage unchanged.
					if (percentProgress != wrotePgrsStart)
					{
						int percentNext = (ProgressXSectionStart +
							(ProgressXSectionRange * (wrote + 1) / total)) * range / 100 + offset;
						ReportProgress(progressCallback, percentProgress, percentNext);

						wrotePgrsStart = percentProgress;
					}
				}

				// 処理進捗を1進める
				m_CountCallback(1);
			}

			// 出来形計測点のコピー
			ConvertDbMsrPnts(convertData, null, 0, 0);
		}

		// 同名・同番号のテンプレートを新しいDBから探す
		private static DbBuildFormTemplate GetNewTemplate(List<DbBuildFormTemplate> templateOldList,
			List<DbBuildFormTemplate> templateNewList, int oldTemplateID)
		{
			// Templates are matched by Name and Number, not by ID, because IDs change in the new
			// file. Returns null when the old ID is unknown or no new template matches.
			DbBuildFormTemplate oldTemp = templateOldList.Find(delegate (DbBuildFormTemplate temp)
			{
				return temp.TemplateID == oldTemplateID;
			});

			DbBuildFormTemplate newTemp = null;

			if (oldTemp != null)
			{
				newTemp = templateNewList.Find(delegate (DbBuildFormTemplate temp)
				{
					return temp.Name == oldTemp.Name && temp.Number == oldTemp.Number;
				});
			}

			return newTemp;
		}

		// BuildForm → BuildForm,ComposedPnt,FormCtrlTarget
		private static void ConvertDbBuildForm(ConvertData convertData, DbXSection xsectionOld,
			int xsectionNewID, ProgressReportDelegate progressCallback,
			int total, ref int wrote, int offset, int range)
		{
			// Forms are read by the old section ID, which ConvertDbXSection restored on the object
			// before calling.
			List<DbBuildForm> buildFormOldList = DbBuildForm.GetBuildFormListFromDB(convertData.oldConnection, xsectionOld.XSectionID);
			List<DbBuildFormTemplate> templateOldList =
				DbBuildFormTemplate.GetBuildFormTemplateListFromDB(convertData.oldConnection, convertData.xSectionsOld.XSectionsID);
			List<DbBuildFormTemplate> templateNewList =
				DbBuildFormTemplate.GetBuildFormTemplateListFromDB(convertData.newConnection, convertData.xSectionsNew.XSectionsID);

			// 標準種別の解析
			if (xsectionOld.XSectChg && !String.IsNullOrEmpty(convertData.oldConnection.GetXmlPathFromDB()))
			{
				// Only for sections marked XSectChg in a file that came from XML; it sets XSectChg
				// on the old forms in memory before they are copied.
				SetXSectChgAttribute(buildFormOldList);
			}

			// ComposedPnt → ComposedPnt
			foreach (DbBuildForm buildForm in buildFormOldList)
			{
				// Kept so this form's composed points and control targets can still be read from
				// the old file after AddToDB replaces BuildFormID.
				int oldBuildFormID = buildForm.BuildFormID;

				// newTemplate can be null when no template matches by name and number; the
				// template-point lookup below reads newTemplate.TemplateID.
				DbBuildFormTemplate newTemplate = GetNewTemplate(templateOldList, templateNewList, buildForm.TemplateID);
				buildForm.Template = newTemplate;
				buildForm.XSectionID = xsectionNewID;

				// 横断種別が無い場合は空の種別を登録する
				if (buildForm.XSectTypeID == 0)
				{
					// Forms without a cross-section type share one empty-named XSectType per
					// XSections; it is created on first need and then found in xSectTypelist.
					DbXSectType xsect = null;
					xsect = xSectTypelist.Find(delegate (DbXSectType xsectT)
					{
						return xsectT.Name == "";
					});
					if (xsect == null)
					{
						xsect = new DbXSectType();
						xsect.Name = "";
						xsect.XSectionsID = convertData.xSectionsNew.XSectionsID;
						xsect.AddToDB(convertData.newConnection);
						xSectTypelist.Add(xsect);
					}
					buildForm.XSectTypeID = xsect.XSectTypeID;
				}

				// After this call buildForm.BuildFormID is the new ID written into the composed
				// points and control targets.
				buildForm.AddToDB(convertData.newConnection);
				int BuildFormID = buildForm.BuildFormID;

				// Control targets are read with the old form ID, both for the Controled flags
				// below and for the copy at the end.
				List<DbFormCtrlTarget> targetOldList = DbFormCtrlTarget.GetFormCtrlTargetListFromDB(convertData.oldConnection,
					oldBuildFormID);
				List<DbComposedPnt> composedPntOldList = new List<DbComposedPnt>();
				List<DbComposedPnt> composedPntNewList = new List<DbComposedPnt>();

				// Composed points are gathered as centre, then left, then right, and the same
				// order is used on the re-read below, so compOldList and compNewList stay
				// index-aligned.
				DbComposedPnt composedPnt = DbComposedPnt.GetCenterComposedPntFromDB(convertData.oldConnection, oldBuildFormID);

				composedPntOldList.Add(composedPnt);
				composedPntOldList.AddRange(DbComposedPnt.GetLeftComposedPntListFromDB(convertData.oldConnection, oldBuildFormID));
				composedPntOldList.AddRange(DbComposedPnt.GetRightComposedPntListFromDB(convertData.oldConnection, oldBuildFormID));

				foreach (DbComposedPnt composedPnt2 in composedPntOldList)
				{
					composedPnt2.BuildFormID = BuildFormID;

					// A point referenced as either end of any control target of this form is
					// marked Controled in the new file.
					if (targetOldList.Find(delegate (DbFormCtrlTarget target)
					{
						return target.ComposedPntID1 == composedPnt2.ComposedPntID || target.ComposedPntID2 == composedPnt2.ComposedPntID;
					}
					) != null)
					{
						composedPnt2.Controled = true;
					}

					if (composedPnt2.TemplatePnt != null)
					{
						// The old template point is found by ID, and the new one by CPCode,
						// LocationNumber and ComponentType under the new template.
						DbTemplatePnt TempPntOld = convertData.tempPntOldList.Find(delegate (DbTemplatePnt temp)
						{
							return temp.TemplatePntID == composedPnt2.TemplatePnt.TemplatePntID;
						});
						DbTemplatePnt TempPntNew = null;

						if (TempPntOld != null)
						{
							TempPntNew = convertData.tempPntNewList.Find(delegate (DbTemplatePnt temp)
							{
								return (temp.CPCode == TempPntOld.CPCode
								 && temp.LocationNumber == TempPntOld.LocationNumber
								 && temp.ComponentType == TempPntOld.ComponentType
								 && temp.TemplateID == newTemplate.TemplateID);
							});
						}

						// No matching template point means the composed point is written with a
						// null TemplatePnt.
						composedPnt2.TemplatePnt = TempPntNew;
						composedPnt2.AddToDB(convertData.newConnection);
					}
					else
					{
						if (composedPnt2.CrossPnt != null)
						{
							// The cross point is written first so the composed point can reference
							// its new CrossPntID.
							composedPnt2.CrossPnt.AddToDB(convertData.newConnection);
						}
						composedPnt2.AddToDB(convertData.newConnection);
					}

					composedPntNewList.Add(composedPnt2);
				}

				composedPntOldList.Clear();

				// Re-reading gives objects with old IDs in the same order as the new list, so
				// index i matches in both lists.
				composedPnt = DbComposedPnt.GetCenterComposedPntFromDB(convertData.oldConnection, oldBuildFormID);

				composedPntOldList.Add(composedPnt);
				composedPntOldList.AddRange(DbComposedPnt.GetLeftComposedPntListFromDB(convertData.oldConnection, oldBuildFormID));
				composedPntOldList.AddRange(DbComposedPnt.GetRightComposedPntListFromDB(convertData.oldConnection, oldBuildFormID));

				// These lists grow across all forms of the current alignment and are emptied by
				// ConvertData.Clear between alignments.
				convertData.compNewList.AddRange(composedPntNewList);
				convertData.compOldList.AddRange(composedPntOldList);

				// FormCtrlTarget → FormCtrlTarget,FormCtrlTargetPnt
				ConvertDbFormCtrlTarget(convertData, targetOldList, buildForm);
			}

			convertData.buildFormNewList.AddRange(buildFormOldList);

			convertData.buildFormOldList.AddRange(DbBuildForm.GetBuildFormListFromDB
												(convertData.oldConnection, xsectionOld.XSectionID));


		}

		// 標準種別の属性を演算する
		public static void SetXSectChgAttribute(List<DbBuildForm> buildFormOldList)
		{
			// The strongest flag present among the forms, in the order End, then Begin, then
			// Change, decides which forms receive XSectChg.
			int attributeType = 0;
			foreach (DbBuildForm loop in buildFormOldList)
			{
				if ((loop.Attributes & BuildFormAttributesT.End) > 0)
				{
					attributeType |= BuildFormAttributesT.End;
				}
			}

			// Begin is considered only when no form carries End.
			if (attributeType == 0)
			{
				foreach (DbBuildForm loop in buildFormOldList)
				{
					if ((loop.Attributes & BuildFormAttributesT.Begin) > 0)
					{
						attributeType |= BuildFormAttributesT.Begin;
					}
				}
			}

			if (attributeType == 0)
			{
				foreach (DbBuildForm loop in buildFormOldList)
				{
					if ((loop.Attributes & BuildFormAttributesT.Change) > 0)
					{
						attributeType |= BuildFormAttributesT.Change;
					}
				}
			}

			foreach (DbBuildForm loop in buildFormOldList)
			{
				// When any form has End, every form without End gets XSectChg.
				if ((attributeType & BuildFormAttributesT.End) > 0)
				{
					if ((loop.Attributes & BuildFormAttributesT.End) == 0)
					{
						loop.Attributes |= BuildFormAttributesT.XSectChg;
					}
				}
				else if ((attributeType & BuildFormAttributesT.Begin) > 0)
				{
					// When Begin is the strongest flag, the forms that carry Begin get XSectChg.
					if ((loop.Attributes & BuildFormAttributesT.Begin) > 0)
					{
						loop.Attributes |= BuildFormAttributesT.XSectChg;
					}
				}
				else if ((attributeType & BuildFormAttributesT.Change) > 0)
				{
					if ((loop.Attributes & BuildFormAttributesT.XSectChg) > 0)
					{
						loop.Attributes |= BuildFormAttributesT.XSectChg;
					}
				}
			}
		}

		// FormCtrlTarget → FormCtrlTarget,FormCtrlTargetPnt
		private static void ConvertDbFormCtrlTarget(ConvertData convertData,
			List<DbFormCtrlTarget> targetOldList, DbBuildForm buildFormNew)
		{
			foreach (DbFormCtrlTarget target in targetOldList)
			{
				// The new form supplies both BuildFormID and XSectionsID; the lookups below rely
				// on the BuildFormID already being the new one.
				target.BuildFormID = buildFormNew.BuildFormID;
				target.XSectionsID = buildFormNew.XSectionsID;
				// The old composed point is found by its old ID, and the new one by CPCode within
				// the new form. A CPCode shared by two points of one form maps to the first of
				// them.
				DbComposedPnt composedPnt1 = convertData.compOldList.Find(delegate (DbComposedPnt cp)
				{
					return cp.ComposedPntID == target.ComposedPntID1;
				});

				DbComposedPnt composedPnt =
				convertData.compNewList.Find(delegate (DbComposedPnt cp)
				{
					return (cp.CPCode == composedPnt1.CPCode && target.BuildFormID == cp.BuildFormID);
				});

				DbComposedPnt composedPnt2 = null;
				DbComposedPnt composedPnt3 = null;

				// A target with both ends on the same point reuses the first lookup instead of
				// searching again.
				if (target.ComposedPntID1 == target.ComposedPntID2)
				{
					composedPnt2 = composedPnt1;
					composedPnt3 = composedPnt;
				}
				else
				{
					composedPnt2 = convertData.compOldList.Find(delegate (DbComposedPnt cp)
					{
						return cp.ComposedPntID == target.ComposedPntID2;
					});
					composedPnt3 =
					convertData.compNewList.Find(delegate (DbComposedPnt cp)
					{
						return (cp.CPCode == composedPnt2.CPCode && target.BuildFormID == cp.BuildFormID);
					});
				}

				// An unmatched end is stored as 0, which does not refer to any ComposedPnt row.
				target.ComposedPntID1 = composedPnt == null ? 0 : composedPnt.ComposedPntID;
				target.ComposedPntID2 = composedPnt3 == null ? 0 : composedPnt3.ComposedPntID;

				target.AddToDB(convertData.newConnection);

				// FormCtrlTargetPnt rows are written only for ends that were matched; a second row
				// is added when the second end differs from the first.
				if (composedPnt != null)
				{
					DbFormCtrlTargetPnt ctrlTargetPnt = new DbFormCtrlTargetPnt();
					ctrlTargetPnt.ComposedPntID = composedPnt.ComposedPntID;
					ctrlTargetPnt.FormCtrlTargetID = target.FormCtrlTargetID;
					ctrlTargetPnt.BuildFormID = buildFormNew.BuildFormID;
					ctrlTargetPnt.AddToDB(convertData.newConnection);

					if (composedPnt3 != null && composedPnt.ComposedPntID != composedPnt3.ComposedPntID)
					{
						DbFormCtrlTargetPnt ctrlTargetPnt2 = new DbFormCtrlTargetPnt();
						ctrlTargetPnt2.ComposedPntID = composedPnt3.ComposedPntID;
						ctrlTargetPnt2.FormCtrlTargetID = target.FormCtrlTargetID;
						ctrlTargetPnt2.BuildFormID = buildFormNew.BuildFormID;
						ctrlTargetPnt2.AddToDB(convertData.newConnection);
					}
				}
			}
		}

		// 出来形計測点のコピー
		private static void ConvertDbMsrPnts(ConvertData convertData,
			ProgressReportDelegate progressCallback, int offset, int range)
		{
			// Measure-point sets of the old alignment are copied after all sections of the current
			// XSections, so the BuildForm and composed-point lists they are looked up in are
			// already filled.
			List<DbFormControlMeasurePnts> getMsrPnts
				= DbFormControlMeasurePnts.GetMeasurePntsListFromDB(convertData.oldConnection, convertData.alignmentOldID);

			foreach (DbFormControlMeasurePnts item in getMsrPnts)
			{
				// oldMsrPntID keeps the set's old ID so its points can be read from the old file
				// after AddToDB changes it.
				item.AlignmentID = convertData.alignmentNewID;
				int oldMsrPntID = item.FCMsrPntsID;
				item.AddToDB(convertData.newConnection);

				ConvertDbMsrPnt(convertData, oldMsrPntID, item);
			}

			// 構造物情報を登録する
			DbStructureInfo info2 = new DbStructureInfo();
			// One StructureInfo row is written per call, with StationType NO and the WorkName of
			// the last set that has one; with no such set WorkName stays unset.
			info2.StationType = StationType.NO;
			foreach (DbFormControlMeasurePnts item in getMsrPnts)
			{
				if (item.WorkName != null)
				{
					info2.WorkName = item.WorkName;
				}
			}
			info2.AddToDB(convertData.newConnection);
		}

		// 出来形計測点の各点のコピー
		private static void ConvertDbMsrPnt(ConvertData convertData, int parentMsrPntsOldID, DbFormControlMeasurePnts parentMsrPnts)
		{
			// Each measure point is copied with its references translated to the new file: target
			// composed point, build form, section, template, TSRawData and ImpRawData.
			List<DbFormControlMeasurePnt> msrPnts = DbFormControlMeasurePnt.GetMeasurePntListFromDB
				(convertData.oldConnection, parentMsrPntsOldID);

			foreach (DbFormControlMeasurePnt msrPnt in msrPnts)
			{
				// A point that throws during translation or insertion is skipped, and the rest of
				// the loop continues.
				try
				{
					if (msrPnt.TargetPointID != null)
					{
						DbComposedPnt composedPntOld =
							convertData.compOldList.Find(delegate (DbComposedPnt cp)
							{
								return cp.ComposedPntID == msrPnt.TargetPointID;
							});

						// 変換済みのComposedPntに無い場合は、同じ位置の断面から探す
						if (composedPntOld == null)
						{
							// A composed point outside the converted lists is looked up in the old
							// file and moved to the form with the same name on the section at the
							// same cumulative distance in the current XSections.
							composedPntOld = DbComposedPnt.SearchDB(convertData.oldConnection, msrPnt.TargetPointID.Value);
							if (composedPntOld != null)
							{
								DbXSection xectOld;

								DbBuildForm buildFormOld = DbBuildForm.SearchDB(convertData.oldConnection, composedPntOld.BuildFormID);
								if (buildFormOld != null)
								{
									DbXSection xsectOld2 = DbXSection.SearchDB(convertData.oldConnection, buildFormOld.XSectionID);
									if (xsectOld2 != null)
									{
										// Example: a target whose section lies at cumulative
										// distance 120 is moved to the section at 120 in the
										// XSections being converted, if one exists there.
										xectOld = DbXSection.SearchDbByCumulativeDist(convertData.oldConnection,
											convertData.xSectionsOld.XSectionsID, xsectOld2
												.CumulativeDist);

										if (xectOld != null)
										{
											DbBuildForm buildFormOld2 = convertData.buildFormOldList.Find(
												delegate (DbBuildForm bf)
												{
													return bf.XSectionID == xectOld.XSectionID && bf.Name == buildFormOld.Name;
												});
											if (buildFormOld2 != null)
											{
												composedPntOld.BuildFormID = buildFormOld2.BuildFormID;
											}
										}
									}
								}
							}
						}

						if (composedPntOld != null)
						{
							// buildFormOldList and buildFormNewList are parallel, so index i gives
							// the new form that corresponds to the old one.
							int i = convertData.buildFormOldList.FindIndex(delegate (DbBuildForm bf)
							{
								return bf.BuildFormID == composedPntOld.BuildFormID;
							});

							DbBuildForm buildFormNew = null;
							if (i >= 0)
							{
								buildFormNew = convertData.buildFormNewList[i];
							}

							// buildFormNew is read inside the lambda; if no form matched, the
							// lookup throws and the catch skips this point.
							DbComposedPnt composedPntNew = convertData.compNewList.Find(delegate (DbComposedPnt cp)
							{
								return cp.CPCode == composedPntOld.CPCode && cp.BuildFormID == buildFormNew.BuildFormID;
							});

							if (composedPntNew != null)
							{
								// TargetPointID and BuildFormID come from the new composed point;
								// XSectionID and TemplateID come from the new form.
								msrPnt.TargetPointID = composedPntNew.ComposedPntID;
								msrPnt.BuildFormID = composedPntNew.BuildFormID;

								if (buildFormNew != null)
								{
									msrPnt.XSectionID = buildFormNew.XSectionID;
									msrPnt.TemplateID = buildFormNew.TemplateID;
								}
							}
						}
					}
					else
					{
						// A point without a target has no form or section; it takes the template
						// of the first converted form when there is one.
						msrPnt.BuildFormID = null;
						msrPnt.XSectionID = null;

						if (convertData.buildFormNewList.Count > 0)
						{
							msrPnt.TemplateID = convertData.buildFormNewList[0].TemplateID;
						}
					}

					// 計測点の紐づくTSRawDataを付け替える
					if (msrPnt.TSRawID != null)
					{
						// The TSRawData reference is translated through the parallel lists built
						// by ConvertDbStationRaw.
						int i = convertData.tsRawOldList.FindIndex(delegate (DbTSRawData tsRaw)
						{
							return tsRaw.TSRawID == msrPnt.TSRawID;
						});

						if (i >= 0)
						{
							msrPnt.TSRawID = convertData.tsRawNewList[i].TSRawID;
						}
					}

					if (msrPnt.ImpRawID != null)
					{
						// ImpRawData is copied only when its CoordID is among the copied
						// coordinates; its PointID is then taken from the new coordinate's point.
						DbImpRawData impRaw = DbImpRawData.SearchDB(convertData.oldConnection, msrPnt.ImpRawID.Value);
						// CoordID Ref
						int i = convertData.coordOldList.FindIndex
							(delegate(DbCoordinate cd)
								{
									return cd.CoordID == impRaw.CoordID;
								});

						if(i >= 0)
						{
							impRaw.CoordID = convertData.coordNewList[i].CoordID;
							// PointID Ref (Overwrite)
							impRaw.PointID = convertData.coordNewList[i].PointCtrl.PointID;
							// Write ImpRawData
							impRaw.AddToDB(convertData.newConnection);
							// The measure point is linked to the ImpRawData row written just
							// above.
							msrPnt.ImpRawID = impRaw.ImpRawID;
						}
						else
						{
							impRaw.CoordID = null;
						}
					}

					// 親の計測点群IDを新しいものにする
					msrPnt.FCMsrPntsID = parentMsrPnts.FCMsrPntsID;
					// Inserted under the new set ID.
					msrPnt.AddToDB(convertData.newConnection);
				}
				catch
				{
					// 変換できない計測点は無視する
				}
			}
		}

		// XMeasurePnts
		private static void ConvertDbXMeasure(ConvertData convertData)
		{
			// XMeasurePnts of the old alignment are copied under the new alignment ID, each
			// followed by its points.
			List<DbXMeasurePnts> xMsrPntsList = DbXMeasurePnts.GetXMeasurePntsListFromDB(convertData.oldConnection,
				convertData.alignmentOldID);

			foreach (DbXMeasurePnts xMsrPnts in xMsrPntsList)
			{
				xMsrPnts.AlignmentID = convertData.alignmentNewID;
				// oldXMsrPntID keeps the set's old ID for reading its points after AddToDB.
				int oldXMsrPntID = xMsrPnts.XMeasurePntsID;
				xMsrPnts.AddToDB(convertData.newConnection);

				ConvertDbXMeasurePnt(convertData, oldXMsrPntID, xMsrPnts.XMeasurePntsID);
			}
		}

		// XMeasurePnt,XMeasureTapeOffset
		private static void ConvertDbXMeasurePnt(ConvertData convertData, int xMeasurePntsOldID, int xMeasurePntsNewID)
		{
			// The first list is changed and written; the second copy keeps old IDs and old
			// ParentIDs for finding parents by index.
			List<DbXMeasurePnt> xMsrPntList = DbXMeasurePnt.GetXMeasurePntListFromDB(convertData.oldConnection,
				xMeasurePntsOldID);

			// 親IDの検索用に、変更しない旧データを取っておく
			List<DbXMeasurePnt> orgXMsrPntList =
				DbXMeasurePnt.GetXMeasurePntListFromDB(convertData.oldConnection, xMeasurePntsOldID);
			// loopXMsrPntList holds the already written points, in the same order as
			// orgXMsrPntList, so index i gives a parent's new row.
			List<DbXMeasurePnt> loopXMsrPntList = new List<DbXMeasurePnt>();

			foreach (DbXMeasurePnt xMsrPnt in xMsrPntList)
			{
				xMsrPnt.XMeasurePntsID = xMeasurePntsNewID;

				if (xMsrPnt.TSRawID != null)
				{
					int i = convertData.tsRawOldList.FindIndex(delegate (DbTSRawData tsRaw)
					{
						return tsRaw.TSRawID == xMsrPnt.TSRawID;
					});

					if (i >= 0)
					{
						xMsrPnt.TSRawID = convertData.tsRawNewList[i].TSRawID;
					}
				}

				if (xMsrPnt.ParentID != null)
				{
					int i = orgXMsrPntList.FindIndex(delegate (DbXMeasurePnt xmsrPnt)
					{
						return xmsrPnt.XMeasurePntID == xMsrPnt.ParentID;
					});

					// A parent is translated only if it was written before the child; otherwise
					// ParentID keeps the old file's value.
					if (i >= 0 && loopXMsrPntList.Count > i)
					{
						xMsrPnt.ParentID = loopXMsrPntList[i].XMeasurePntID;
					}
				}

				// Needed to read this point's tape offsets from the old file after AddToDB changes
				// the ID.
				int oldXMsrPntID = xMsrPnt.XMeasurePntID;

				// XMeasurePntにAdd
				xMsrPnt.AddToDB(convertData.newConnection);
				loopXMsrPntList.Add(xMsrPnt);

				List<DbXMeasureTapeOffset> xMsrTapeOffsetList =
					DbXMeasureTapeOffset.GetXMeasureTapeOffsetListFromDB(convertData.oldConnection,
						oldXMsrPntID);

				// XMeasureTapeOffsetにAdd
				foreach (DbXMeasureTapeOffset xt in xMsrTapeOffsetList)
				{
					// Offsets are rewritten with the new XMeasurePntID, keeping their
					// ConnectionOrder and values.
					xt.XMeasurePntID = xMsrPnt.XMeasurePntID;
					xt.AddToDB(convertData.newConnection);
				}
			}
		}

		// TK測定 → TkStation,TkMeasuringCondition,TkDirectionPoint,TkMeasureData
		private static int ConvertDbTKMeasure(bool convert, ConvertData convertData)
		{
			// Each Tk station is copied with its conditions, direction points and measure data;
			// one progress tick per station.
			List<DbTkStation> tkStationList = DbTkStation.GetStationListFromDB(convertData.oldConnection);

			// TkStation
			if (convert == true)
			{
				foreach (DbTkStation tk in tkStationList)
				{
					int oldStationID = tk.StationID;
					tk.AddToDB(convertData.newConnection);
					// Called after AddToDB so tk.StationID is the new ID; oldStationID selects the
					// children in the old file.
					ConvertDbTKMeasureData(convertData, oldStationID, tk.StationID);

					// 処理進捗を1進める
					m_CountCallback(1);
				}
			}

			return tkStationList.Count;
		}

		// TkMeasuringCondition,TkDirectionPoint,TkMeasureData
		private static void ConvertDbTKMeasureData(ConvertData convertData, int stationOldID,
			int stationNewID)
		{
			// TkMeasuringCondition
			List<DbTkMeasuringCondition> tkMsrCndList =
				DbTkMeasuringCondition.SearchDbByStationID(convertData.oldConnection, stationOldID);
			// DbTkDirectionPoint
			List<DbTkDirectionPoint> tkDirPntList =
				DbTkDirectionPoint.SearchDbByStationID(convertData.oldConnection, stationOldID);
			// TkMeasureData
			List<DbTkMeasureData> tkMsrData =
				DbTkMeasureData.SearchDbByStationID(convertData.oldConnection, stationOldID);

			// TkMeasuringCondition
			foreach (DbTkMeasuringCondition tkMsrCnd in tkMsrCndList)
			{
				// Direction points are written under each condition, so a condition gets its new
				// MsrCndID before the points that reference it.
				int oldMsrCndID = tkMsrCnd.MsrCndID;
				tkMsrCnd.StationID = stationNewID;
				tkMsrCnd.AddToDB(convertData.newConnection);

				// TkDirectionPoint
				foreach (DbTkDirectionPoint tkDirPnt in tkDirPntList)
				{
					// Kept because AddToDB changes DirPntID, and measure data rows are matched on
					// the old value.
					int dirDPntID = tkDirPnt.DirPntID;

					// Only direction points of this condition are copied here; each is written
					// once, under the condition whose old ID it referenced.
					if (tkDirPnt.MsrCndID == oldMsrCndID)
					{
						tkDirPnt.MsrCndID = tkMsrCnd.MsrCndID;
						tkDirPnt.StationID = stationNewID;
						tkDirPnt.AddToDB(convertData.newConnection);

						// TkMeasureData
						foreach (DbTkMeasureData tkMsrPnt in tkMsrData)
						{
							// Measure data is moved to the new direction point by matching the old
							// DirPntID.
							if (tkMsrPnt.DirPntID == dirDPntID)
							{
								tkMsrPnt.DirPntID = tkDirPnt.DirPntID;
								tkMsrPnt.AddToDB(convertData.newConnection);
							}
						}
					}
				}
			}
		}

		// 構造物情報の測点の種類から、点名の接頭辞と表示形式を決める
		private static void SetStationType(DbStructureInfo si, JobInfo info, PointPrefixInfo prefix)
		{
			// Maps the imported station type to point prefixes and a display style; unknown types
			// get the same settings as NO.
			switch (si.StationType)
			{
			// NO and STA differ only in PrefixNO; both show station numbers with an added
			// distance.
			case StationType.NO:
				// No.
				prefix.PrefixNO = "NO.";
				prefix.PrefixSP = "SP.";
				info.PointDspStyle = PointDspStyle.NO_AddDist;
				break;
			case StationType.STA:
				// STA.
				prefix.PrefixNO = "STA.";
				prefix.PrefixSP = "SP.";
				info.PointDspStyle = PointDspStyle.NO_AddDist;
				break;

			case StationType.Cumulative:
				// 累積距離
				prefix.PrefixNO = "";
				prefix.PrefixSP = "SP.";
				info.PointDspStyle = PointDspStyle.CumulativeDist;
				break;

			// SP uses SP as the station prefix and MC. for the SP prefix, with the
			// SP_CumulativeDist style.
			case StationType.SP:
				// SP.
				prefix.PrefixNO = "SP";
				prefix.PrefixSP = "MC.";
				info.PointDspStyle = PointDspStyle.SP_CumulativeDist;
				break;

			default:
				// 不明な場合はデフォルトにする
				prefix.PrefixNO = "NO.";
				prefix.PrefixSP = "SP.";
				info.PointDspStyle = PointDspStyle.NO_AddDist;
				break;
			}
		}

		// 横断の解析用データ
		private class PntData
		{
			/// <summary>
			/// The section whose cumulative distance is used in the interpolation ratio.
			/// </summary>
			public DbXSection xSection;
			/// <summary>
			/// The form whose Attributes get Begin, End or Change, and whose BuildFormID selects
			/// the composed points.
			/// </summary>
			public TblBuildForm buildForm;
			public List<DbComposedPnt> composedPntList;

			public PntData(DBConnection dbConnection, DbXSection xsect, TblBuildForm form)
			{
				xSection = xsect;
				buildForm = form;
				// Cross points are left out, so the list holds template-based points that line up
				// by index across sections of the same template.
				composedPntList = DbComposedPnt.GetComposedPntListFromDbWithoutCrossPnt(dbConnection, form.BuildFormID);
			}
		}

		// コンバート処理で引き回すデータ
		private class ConvertData
		{
			/// <summary>
			/// Read-only source file owned by the caller.
			/// </summary>
			public DBConnection oldConnection;
			/// <summary>
			/// Target file with the open transaction; AddToDB on it gives each object its new ID.
			/// </summary>
			public DBConnection newConnection;
			public DbXSections xSectionsOld;
			public DbXSections xSectionsNew;
			/// <summary>
			/// buildFormOldList and buildFormNewList grow together across the whole conversion and
			/// are never cleared, so index i always refers to the same form in both.
			/// </summary>
			public List<DbBuildForm> buildFormOldList;
			public List<DbBuildForm> buildFormNewList;
			/// <summary>
			/// Template point lists for the current alignment; matched by CPCode, LocationNumber
			/// and ComponentType, not by index.
			/// </summary>
			public List<DbTemplatePnt> tempPntOldList;
			public List<DbTemplatePnt> tempPntNewList;
			/// <summary>
			/// Composed point lists for the current alignment, index-aligned (old IDs and new IDs),
			/// emptied by Clear between alignments.
			/// </summary>
			public List<DbComposedPnt> compOldList;
			public List<DbComposedPnt> compNewList;
			/// <summary>
			/// Copied coordinates sorted by CoordID; index i in the old list matches index i in the
			/// new list.
			/// </summary>
			public List<DbCoordinate> coordOldList;
			public List<DbCoordinate> coordNewList;
			/// <summary>
			/// Current alignment IDs, set before each alignment's helpers run and read by all of
			/// them.
			/// </summary>
			public int alignmentOldID;
			public int alignmentNewID;
			public List<DbAlignment> alignmentOldList;
			public List<DbAlignment> alignmentNewList;
			/// <summary>
			/// Parallel TSRawData lists filled per station and kept for the whole conversion, used
			/// for stake-out, measure point and XMeasurePnt references.
			/// </summary>
			public List<DbTSRawData> tsRawOldList;
			public List<DbTSRawData> tsRawNewList;

			public ConvertData()
			{
				alignmentOldList = new List<DbAlignment>();
				alignmentNewList = new List<DbAlignment>();
				buildFormOldList = new List<DbBuildForm>();
				buildFormNewList = new List<DbBuildForm>();

				tempPntOldList = new List<DbTemplatePnt>();
				tempPntNewList = new List<DbTemplatePnt>();
				compOldList = new List<DbComposedPnt>();
				compNewList = new List<DbComposedPnt>();
				coordOldList = new List<DbCoordinate>();
				coordNewList = new List<DbCoordinate>();
				tsRawOldList = new List<DbTSRawData>();
				tsRawNewList = new List<DbTSRawData>();
			}

			/// <summary>
			/// Empties only the composed and template point lists between alignments. The form,
			/// coordinate and TSRawData lists stay, since later steps of the conversion look IDs up
			/// in them.
			/// </summary>
			public void Clear()
			{
				compOldList.Clear();
				compNewList.Clear();
				tempPntOldList.Clear();
				tempPntNewList.Clear();
			}
		}

		/// <summary>
		/// 狙いの値に近いかどうかの判断を行うときに使われている
		/// </summary>
		private const double EquivalenceRange = 0.001;
	} // public static class DBEngine
} // namespace ObveDex.Mobile.DBManager
