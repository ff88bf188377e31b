using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.DataExchange
{
    using ObveDex.Mobile.BgiManager;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using ObveDex.Mobile.Common;
    using ObveDex.Mobile.Communications;
    using static ObveDex.Mobile.Communications.TSControl;

    /// <include file='XML/DataExchangeParam.xml' path='Member[@name="DataExchangeParam"]/Class/Summary[@name="DataExchangeParam"]/*'/>
    public class DataExchangeParam
    {
        #region Class Members --------------------------------------

        // I/O order setting
        private string m_ioOrder;

        // distance unit setting
        private DistanceUnit m_unitDistance;

        // coordinate order setting
        private CoordinateOrder m_coordinateOrder;

        // count of coordinate's decimal point
        private int m_coordinateDspLabel;

        /// <summary>
        /// coordinate round setting
        /// </summary>
        private string m_coordinateRoundMeter;

        /// <summary>
        /// distance round setting
        /// </summary>
        private string m_measureDistanceRoundMeter;

        /// <summary>
        /// angle round setting
        /// </summary>
        private string m_angleRoundDms;

        /// <summary>
        /// angle horizontal 0 direction setting
        /// </summary>
        private AngleH0Direction m_h0Direction;

        /// <summary>
        /// instrument setting
        /// </summary>
        private string m_instrument;

        /// <summary>
        /// serial number setting
        /// </summary>
        private string m_serialNumber;

        /// <summary>
        /// character choosen
        /// </summary>
        private CheckState m_pnToPt;

        /// <summary>
        /// preference of DSP CODE
        /// </summary>
        private int m_dspCode;

        /// <summary>
        /// preference of METE EOROLOGICAL
        /// </summary>
        private int m_meteorological;

        /// <summary>
        /// preference of PROJECTION
        /// </summary>
        private int m_projection;

        /// <summary>
        /// preference of CR
        /// </summary>
        private int m_cr;

        /// <summary>
        /// CR Const
        /// </summary>
        private double m_crConst;

        /// <summary>
        /// EDM type setting
        /// </summary>
        private EDMType m_edmType;

        // coordinate definition setting
        private CoordinateDefinition m_definition;

        /// <summary>
        /// XML Coordinate round setting
        /// </summary>
        private string m_xmlCoordinateRoundMeter;

        /// <summary>
        /// XML distance round setting
        /// </summary>
        private string m_xmlDistanceRoundMeter;

        /// <summary>
        /// XML angle DMS output separater
        /// </summary>
        private string m_xmlAngleDmsSepalateChar;

        /// <summary>
        /// soft name of your comapny
        /// </summary>
        private string m_softName;

        /// <summary>
        /// softwar version of your comapny
        /// </summary>
        private string m_softVersion;

        /// <summary>
        /// export only header
        /// </summary>
        private bool m_onlyHeader;

        /// <summary>
        /// XML Schema Version
        /// </summary>
        private SchemaVersion m_xmlSchemaVersion;

        /// <summary>
        /// import infromation - connection
        /// </summary>
        private DBConnection m_connection;

        /// <summary>
        /// import infromation - HorizontalSystemID
        /// </summary>
        private int m_holizontalID;

        /// <summary>
        /// XSectTypeID
        /// </summary>
        public int XSectTypeID { get; set; }

        /// <summary>
        /// TemplateFilelId Class 
        /// </summary>
        public List<DbBuildFormTemplate> TemplateList { get; set; }

        /// <summary>
        /// import infromation - filePath
        /// </summary>
        private string m_filePath;

        /// <summary>
        /// Import JobName
        /// </summary>
        private string m_jobName;

        /// <summary>
        /// xmesure parameter list
        /// </summary>
        private List<DeSIMACrossParam> m_xmeasureParamList;

        /// <summary>
        /// export infromation - exportFormat
        /// </summary>
        private ExportFormat m_exportFormat;

        /// <summary>
        /// export infromation - existed file over write flag
        /// </summary>
        private bool m_overWriteAll;

        /// <summary>
        /// export infromation - exported log file path
        /// </summary>
        private string m_logFilePath = string.Empty;

        /// <summary>
        /// export infromation - exported serial port
        /// </summary>
        private BaseSerialPort m_commObject;

        /// <summary>
        /// DXF import - expand blocks flag
        /// </summary>
        private bool m_DxfExpandBlocks;

        /// <summary>
        /// ZModemPortName
        /// </summary>
        public string ZModemPortName { get; set; }

        #endregion

        #region Constructor and Destructor -------------------------

        /// <summary>
        /// Initializes a new instance of the <see cref="DataExchangeParam"/> class.
        /// </summary>
        public DataExchangeParam()
        {
            // The list starts empty rather than null so callers can add cross-section parameters
            // without checking first.
            m_xmeasureParamList = new List<DeSIMACrossParam>();
            // A null port name is the default; nothing in this class assigns another value.
            ZModemPortName = null;
        }

        #endregion
        #region Method ---------------------------------------------
        /// <summary>
        /// Replaces any earlier DbGlobalList with a fresh one that holds the caller's lists
        /// themselves, not copies, so later changes to those lists show through here.
        /// </summary>
        public void SetGlobalList(
            List<DbCoordinate> listCC,
            List<DbCoordinate> listSS,
            List<DbCoordinate> listUDF,
            List<DbControlPoint> listCP,
            List<DbBenchMark> listBM,
            List<DbIntermediatePnt> listMid,
            List<DbElementPnt> listEM,
            List<DbPI> listIP)
        {
            // A new holder is built on every call, so the lists it creates for ListUVSS, ListXSec,
            // ListXSecRoad and ListGM start empty again and earlier contents of those four are
            // dropped.
            DbGlobalList = new DbGlobalList();

            // Any argument may be null, and the property then holds null in place of its default
            // empty list.
            DbGlobalList.ListCC  = listCC;
            DbGlobalList.ListSS  = listSS;
            DbGlobalList.ListUDF = listUDF;
            DbGlobalList.ListCP  = listCP;
            DbGlobalList.ListBM  = listBM;
            DbGlobalList.ListMid = listMid;
            DbGlobalList.ListEM  = listEM;
            DbGlobalList.ListIP  = listIP;
        }

        #endregion

        #region Properties -----------------------------------------

        /// <summary>
        /// Gets or sets the export input and output order setting.
        /// </summary>
        /// <value>	
        /// string setting ioOrder
        /// </value>
        /// <remarks>
        /// </remarks>
        public string IoOrder
        {
            // Plain accessor with no validation; any string, including null, is stored as given.
            get
            {
                return this.m_ioOrder;
            }
            set
            {
                this.m_ioOrder = value;
            }
        }

        /// <summary>
        /// Gets or sets the export distance unit setting.
        /// </summary>
        /// <value>	
        /// The distance unit setting.
        /// </value>
        /// <remarks>
        /// </remarks>
        public DistanceUnit UnitDistance
        {
            get
            {
                return this.m_unitDistance;
            }
            set
            {
                this.m_unitDistance = value;
            }
        }

        /// <summary>
        /// Gets or sets the export coordinate order setting.
        /// </summary>
        /// <value>	
        /// The coordinate order setting.
        /// </value>
        /// <remarks>
        /// </remarks>
        public CoordinateOrder CoordinateOrder
        {
            get
            {
                return this.m_coordinateOrder;
            }
            set
            {
                this.m_coordinateOrder = value;
            }
        }

        /// <summary>
        /// Gets or sets the export coordinate decimal setting.
        /// </summary>
        /// <value>	
        /// The count of coordinate's decimal label.
        /// </value>
        /// <remarks>
        /// </remarks>
        public int CoordinateDspLabel
        {
            // No range check is made here, so a negative or very large count is kept as is.
            get
            {
                return this.m_coordinateDspLabel;
            }
            set
            {
                this.m_coordinateDspLabel = value;
            }
        }

        /// <summary>
        /// Gets or sets the export coordinate round setting.
        /// </summary>
        /// <value>	
        /// The coordinate round setting.
        /// </value>
        /// <remarks>
        /// </remarks>
        public string CoordinateRoundMeter
        {
            // Kept as a string, so its format is checked only where it is read.
            get
            {
                return this.m_coordinateRoundMeter;
            }
            set
            {
                this.m_coordinateRoundMeter = value;
            }
        }

        /// <summary>
        /// Gets or sets the export distance round setting.
        /// </summary>
        /// <value>	
        /// The distance round setting.
        /// </value>
        /// <remarks>
        /// </remarks>
        public string MeasureDistanceRoundMeter
        {
            get
            {
                return this.m_measureDistanceRoundMeter;
            }
            set
            {
                this.m_measureDistanceRoundMeter = value;
            }
        }

        /// <summary>
        /// Gets or sets the export angle round setting.
        /// </summary>
        /// <value>	
        /// The angle round setting.
        /// </value>
        /// <remarks>
        /// </remarks>
        public string AngleRoundDms
        {
            get
            {
                return this.m_angleRoundDms;
            }
            set
            {
                this.m_angleRoundDms = value;
            }
        }

        /// <summary>
        /// Gets or sets the export angle horizontal 0 direction setting.
        /// </summary>
        /// <value>	
        /// The angle horizontal 0 direction setting.
        /// </value>
        /// <remarks>
        /// </remarks>
        public AngleH0Direction H0Direction
        {
            get
            {
                return this.m_h0Direction;
            }
            set
            {
                this.m_h0Direction = value;
            }
        }

        /// <summary>
        /// Gets or sets the export angle vertical 0 direction setting.
        /// </summary>
        /// <value>	
        /// The angle vertical 0 direction setting.
        /// </value>
        /// <remarks>
        /// </remarks>
        public AngleV0Direction V0Direction { get; set; }

        /// <summary>
        /// EDMの方向角
        /// </summary>
        public CoordinateAzimuth CoordinateAzimuth { get; set; }

        /// <summary>
        /// Gets or sets the export instrument setting.
        /// </summary>
        /// <value>	
        /// The instrument setting.
        /// </value>
        /// <remarks>
        /// </remarks>
        public string Instrument
        {
            get
            {
                return this.m_instrument;
            }
            set
            {
                this.m_instrument = value;
            }
        }

        /// <summary>
        /// Gets or sets the export serial number setting.
        /// </summary>
        /// <value>	
        /// The serialnumber setting.
        /// </value>
        /// <remarks>
        /// </remarks>
        public string SerialNumber
        {
            get
            {
                return this.m_serialNumber;
            }
            set
            {
                this.m_serialNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the export PN to PT setting.
        /// </summary>
        /// <value>	
        /// The PN to PT setting.
        /// </value>
        /// <remarks>
        /// </remarks>
        public CheckState PnToPt
        {
            get
            {
                return this.m_pnToPt;
            }
            set
            {
                this.m_pnToPt = value;
            }
        }

        /// <summary>
        /// Gets or sets the export preferences CODE setting.
        /// </summary>
        /// <value>	
        /// The preferences CODE setting.
        /// </value>
        /// <remarks>
        /// </remarks>
        public int DspCode
        {
            get
            {
                return this.m_dspCode;
            }
            set
            {
                this.m_dspCode = value;
            }
        }

        /// <summary>
        /// Gets or sets the export preferences METE setting.
        /// </summary>
        /// <value>	
        /// The preferences METE setting.
        /// </value>
        /// <remarks>
        /// </remarks>
        public int Meteorological
        {
            get
            {
                return this.m_meteorological;
            }
            set
            {
                this.m_meteorological = value;
            }
        }

        /// <summary>
        /// Gets or sets the export preferences PROJECTION setting.
        /// </summary>
        /// <value>	
        /// The preferences PROJECTION setting.
        /// </value>
        /// <remarks>
        /// </remarks>
        public int Projection
        {
            get
            {
                return this.m_projection;
            }
            set
            {
                this.m_projection = value;
            }
        }

        /// <summary>
        /// Gets or sets the export preferences CR setting.
        /// </summary>
        /// <value>	
        /// The preferences CORE setting.
        /// </value>
        /// <remarks>
        /// </remarks>
        public int CR
        {
            get
            {
                return this.m_cr;
            }
            set
            {
                this.m_cr = value;
            }
        }

        /// <summary>
        /// Gets or sets the export preferences CR setting.
        /// </summary>
        /// <value>	
        /// The preferences CORE setting.
        /// </value>
        /// <remarks>
        /// </remarks>
        public double CRConst
        {
            // A double stored without limits; zero, negative and NaN values pass through
            // unchanged.
            get
            {
                return this.m_crConst;
            }
            set
            {
                this.m_crConst = value;
            }
        }

        /// <summary>
        /// Gets or sets the export EDM type setting.
        /// </summary>
        /// <value>	
        /// The EDM Type Setting.
        /// </value>
        /// <remarks>
        /// </remarks>
        public EDMType EdmType
        {
            get
            {
                return this.m_edmType;
            }
            set
            {
                this.m_edmType = value;
            }
        }

        /// <summary>
        /// Gets or sets the export coordinate definition setting.
        /// </summary>
        /// <value>	
        /// The angle distance setting.
        /// </value>
        /// <remarks>
        /// </remarks>
        public CoordinateDefinition Definition
        {
            get
            {
                return this.m_definition;
            }
            set
            {
                this.m_definition = value;
            }
        }

        /// <summary>
        /// Gets or sets the 'Export XML Coordinae Round' setting.
        /// </summary>
        /// <value>	
        /// The export xml coordinate round setting.
        /// </value>
        /// <remarks>
        /// </remarks>
        public string XmlCoordinateRoundMeter
        {
            get
            {
                return this.m_xmlCoordinateRoundMeter;
            }
            set
            {
                this.m_xmlCoordinateRoundMeter = value;
            }
        }

        /// <summary>
        /// Gets or sets the 'Export XML Distance Round' setting.
        /// </summary>
        /// <value>	
        /// The export xml distance round setting.
        /// </value>
        /// <remarks>
        /// </remarks>
        public string XmlDistanceRoundMeter
        {
            get
            {
                return this.m_xmlDistanceRoundMeter;
            }
            set
            {
                this.m_xmlDistanceRoundMeter = value;
            }
        }

        /// <summary>
        /// Gets or sets the 'Apa XML Angle DMS Output Separator' setting.
        /// </summary>
        /// <value>	
        /// The export xml Angle Dms Output setting.
        /// </value>
        /// <remarks>
        /// </remarks>
        public string XmlAngleDmsSepalateChar
        {
            get
            {
                return this.m_xmlAngleDmsSepalateChar;
            }
            set
            {
                this.m_xmlAngleDmsSepalateChar = value;
            }
        }

        /// <summary>
        /// Gets or sets the software name of your company.
        /// </summary>
        /// <value>	
        /// The soft name setting.
        /// </value>
        /// <remarks>
        /// </remarks>
        public string SoftName
        {
            get
            {
                return this.m_softName;
            }
            set
            {
                this.m_softName = value;
            }
        }

        /// <summary>
        /// Gets or sets the software version of your comopany.
        /// </summary>
        /// <value>	
        /// The soft name setting.
        /// </value>
        /// <remarks>
        /// </remarks>
        public string SoftVersion
        {
            get
            {
                return this.m_softVersion;
            }
            set
            {
                this.m_softVersion = value;
            }
        }

        /// <summary>
        /// Gets or sets the export only header flag.
        /// </summary>
        /// <value>	
        /// The export only header flag setting.
        /// </value>
        /// <remarks>
        /// Export only header flag (true: CSVはヘッダーのみ、LandXML・SIMAは交換に必要な情報だけ)
        /// </remarks>
        public bool OnlyHeader
        {
            get
            {
                return this.m_onlyHeader;
            }
            // True narrows what is written, as the remark above describes for each format.
            set
            {
                this.m_onlyHeader = value;
            }
        }

        /// <summary>
        /// Gets or sets the export xml scheme version setting.
        /// </summary>
        /// <value>	
        /// The xml schema version setting.
        /// </value>
        /// <remarks>
        /// </remarks>
        public SchemaVersion XmlSchemaVersion
        {
            get
            {
                return this.m_xmlSchemaVersion;
            }
            set
            {
                this.m_xmlSchemaVersion = value;
            }
        }

        /// <summary>
        /// Gets or sets the database connection for import.
        /// </summary>
        /// <value>	
        /// The DbConnecton.
        /// </value>
        /// <remarks>
        /// </remarks>
        public DBConnection Connection
        {
            get
            {
                return this.m_connection;
            }
            // The import contexts shown call BeginTransaction and Import on this connection, so it
            // must be set before an import runs.
            set
            {
                this.m_connection = value;
            }
        }

        /// <summary>
        /// Gets or sets the database Holizontal ID for import.
        /// </summary>
        /// <value>	
        /// The DbHolizontalID.
        /// </value>
        /// <remarks>
        /// </remarks>
        public int HolizontalID
        {
            get
            {
                return this.m_holizontalID;
            }
            set
            {
                this.m_holizontalID = value;
            }
        }

        /// <summary>
        /// Gets or sets the import file path.
        /// </summary>
        /// <value>	
        /// The file path.
        /// </value>
        /// <remarks>
        /// </remarks>
        public string FilePath
        {
            get
            {
                return this.m_filePath;
            }
            // The remote-file import path overwrites this with its temporary file name before
            // loading.
            set
            {
                this.m_filePath = value;
            }
        }

        /// <summary>
        /// Gets or sets the Job Name for import.
        /// </summary>
        /// <value>
        /// The Job Name.
        /// </value>
        /// <remarks>
        /// </remarks>
        public string JobName
        {
            get
            {
                return this.m_jobName;
            }
            set
            {
                this.m_jobName = value;
            }
        }

        /// <summary>
        /// Set only through SetGlobalList; it stays null until that is called.
        /// </summary>
        internal DbGlobalList DbGlobalList { get; set; }

        /// <summary>
        /// Gets or sets the xmesure parameter list.
        /// </summary>
        /// <value>
        /// The xmesure parameter list.
        /// </value>
        /// <remarks>
        /// </remarks>
        public List<DeSIMACrossParam> XmeasureParamList
        {
            get
            {
                return this.m_xmeasureParamList;
            }
            set
            {
                this.m_xmeasureParamList = value;
            }
        }

        /// <summary>
        /// Gets or sets the export foramt setting.
        /// </summary>
        /// <value>	
        /// The export format.
        /// </value>
        /// <remarks>
        /// </remarks>
        public ExportFormat ExportFormat
        {
            get
            {
                return this.m_exportFormat;
            }
            set
            {
                this.m_exportFormat = value;
            }
        }

        /// <summary>
        /// Gets or sets the export existed file over write flag.
        /// </summary>
        /// <value>	
        /// The existed file over write flag setting.
        /// </value>
        /// <remarks>
        /// </remarks>
        public bool OverWriteAll
        {
            get
            {
                return this.m_overWriteAll;
            }
            set
            {
                this.m_overWriteAll = value;
            }
        }

        /// <summary>
        /// Gets or sets the exported log file path.
        /// </summary>
        /// <value>	
        /// The log file path.
        /// </value>
        /// <remarks>
        /// </remarks>
        public string LogFilePath
        {
            // Starts as an empty string, not null, because of the field initializer.
            get
            {
                return this.m_logFilePath;
            }
            set
            {
                this.m_logFilePath = value;
            }
        }

        /// <summary>
        /// Gets or sets the export serial communucation port.
        /// </summary>
        /// <value>	
        /// The export port name.
        /// </value>
        /// <remarks>
        /// </remarks>
        public BaseSerialPort CommObject
        {
            get
            {
                return this.m_commObject;
            }
            // ExportHandler casts this object to SerialPort, so anything stored here for a serial
            // export has to be one.
            set
            {
                this.m_commObject = value;
            }
        }
        /// <summary>
        /// Passed straight to the drawing import together with DxfImportText.
        /// </summary>
        public bool DxfExpandBlocks
        {
            get { return m_DxfExpandBlocks; }
            set { m_DxfExpandBlocks = value; }
        }

        /// <summary>
        /// Off unless a caller turns it on, so text entities are not requested by default.
        /// </summary>
        public bool DxfImportText { get; set; } = false;

        #endregion
    }

    /// <summary>
    /// Holds the point lists for one exchange. Every list starts empty, and a setter can replace it
    /// with null.
    /// </summary>
    internal class DbGlobalList
    {
        private List<DbCoordinate> m_listCC = new List<DbCoordinate>();

        private List<DbCoordinate> m_listSS = new List<DbCoordinate>();
        
        private List<DbCoordinate> m_listUDF = new List<DbCoordinate>();
        
        /// <summary>
        /// Never set by SetGlobalList, so it only gets data when a caller assigns the property
        /// directly.
        /// </summary>
        private List<DbCoordinate> m_listUVSS = new List<DbCoordinate>();

        private List<DbCoordinate> m_listXSec = new List<DbCoordinate>();

        private List<DbCoordinate> m_ListXSecRoad = new List<DbCoordinate>();
        
        private List<DbControlPoint> m_listCP = new List<DbControlPoint>();

        private List<DbBenchMark> m_listBM = new List<DbBenchMark>();

        private List<DbIntermediatePnt> m_listMid = new List<DbIntermediatePnt>();

        private List<DbElementPnt> m_listEM = new List<DbElementPnt>();

        private List<DbPI> m_listIP = new List<DbPI>();
        
        private List<DbGmElement> m_listGM = new List<DbGmElement>();

        public List<DbCoordinate> ListCC
        {
            get { return m_listCC; }
            set { m_listCC = value; }
        }

        public List<DbCoordinate> ListSS
        {
            get { return m_listSS; }
            set { m_listSS = value; }
        }

        public List<DbCoordinate> ListUDF
        {
            get { return m_listUDF; }
            set { m_listUDF = value; }
        }

        public List<DbCoordinate> ListUVSS
        {
            get { return m_listUVSS; }
            set { m_listUVSS = value; }
        }

        public List<DbCoordinate> ListXSec
        {
            get { return m_listXSec; }
            set { m_listXSec = value; }
        }

        public List<DbCoordinate> ListXSecRoad
        {
            get { return m_ListXSecRoad; }
            set { m_ListXSecRoad = value; }
        }

        public List<DbControlPoint> ListCP
        {
            get { return m_listCP; }
            set { m_listCP = value; }
        }

        public List<DbBenchMark> ListBM
        {
            get { return m_listBM; }
            set { m_listBM = value; }
        }

        public List<DbIntermediatePnt> ListMid
        {
            get { return m_listMid; }
            set { m_listMid = value; }
        }

        public List<DbElementPnt> ListEM
        {
            get { return m_listEM; }
            set { m_listEM = value; }
        }

        public List<DbPI> ListIP
        {
            get { return m_listIP; }
            set { m_listIP = value; }
        }

        public List<DbGmElement> ListGM
        {
            get { return m_listGM; }
            set { m_listGM = value; }
        }
    }
}
