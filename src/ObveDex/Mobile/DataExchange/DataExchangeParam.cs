/*
 * Holds the options for one data exchange run as private fields behind get/set properties. No
 * setter checks anything, so values are stored and returned exactly as set. Export states read
 * these values; APACoordStartState, for example, uses DspCode to pick its header and SoftName and
 * SoftVersion to fill it. Fields without an initializer take the language defaults: false for
 * flags, null for strings, zero for numbers, the first member for an enum, and DateTime.MinValue
 * for times. Connection is the one member here with no setter.
 */
using ObveDex.Mobile.DBManager;
using System;

namespace ObveDex.Mobile.DataExchange
{
    /// <summary>
    /// データ交換機能実行時パラメータ クラス
    /// </summary>
    public partial class DataExchangeParam
    {
        /// <summary>
        /// SFD連絡
        /// </summary>
        public enum SfdKind
        {
            /// <summary>
            /// 無し
            /// </summary>
            NothingSFD,
            /// <summary>
            /// SFD交換方式
            /// </summary>
            ExchangeSFD,
            /// <summary>
            /// SFD転送方式
            /// </summary>
            TransferSFD,
        };

        /// <summary>
        /// The channel and modem settings are stored and handed back unchanged; no member here
        /// reads or combines them.
        /// </summary>
        private Communications.TransmitChannel _transmitChannel;
        private Communications.ChannelParam _modemParam;
        private string _jobName;
        /// <summary>
        /// FilePath gets no existence or format check and stays null until a caller sets it.
        /// </summary>
        private string _filePath;
        private TkExportFilterType _filterType;
        /// <summary>
        /// Both filter times start at DateTime.MinValue. Their order is not checked, so an end time
        /// before the start time is kept as given.
        /// </summary>
        private DateTime _filterStartTime;
        private DateTime _filterEndTime;
        private string _pointCode;
        private string _holizontalID;
        /// <summary>
        /// Each Min/Max pair for horizontal and vertical point numbers is two independent doubles,
        /// and nothing keeps Min at or below Max.
        /// </summary>
        private double _holizontalIDMax;
        private double _holizontalIDMin;
        private string _verticalID;
        private double _verticalIDMax;
        private double _verticalIDMin;
        /// <summary>
        /// Without an assignment this holds NothingSFD, the first member of SfdKind.
        /// </summary>
        private SfdKind _sfdOption;
        private bool _msrOption;
        private bool _sercOption;
        private bool _calcOption;
        private bool _mapOption;
        private bool _picOption;
        private bool _allOption;
        /// <summary>
        /// _termNo starts as an empty string rather than null, so TermNo can be read and compared
        /// before any caller sets it.
        /// </summary>
        private string _termNo = string.Empty;
        private bool _termNoSelectAll;
        private bool _removeSame;
        private bool _storeLog;
        private bool _keepAscendData;
        private bool _timeOption;
        private bool _msrSetDiv1;
        private bool _msrSetDiv2;
        /// <summary>
        /// The three MsrSetDiv flags are independent booleans, so any combination, including none,
        /// may be true at once.
        /// </summary>
        private bool _msrSetDiv3;
        /// <summary>
        /// ターゲットコード数
        /// </summary>
        private int _targetCodeCount = 1;
        /// <summary>
        /// コード計算時のデータ種
        /// </summary>
        private RawDataType _calcDataType = RawDataType.PairData;
        /// <summary>
        /// 距離単位
        /// </summary>
        private Data.UnitSystem.UnitName _unitDistance;
        /// <summary>
        /// 角度単位
        /// </summary>
        private Data.UnitSystem.UnitName _unitAngle;
        /// <summary>
        ///距離標の距離単位
        /// </summary>
        private Data.UnitSystem.UnitName _unitDistanceBMP;
        /// <summary>
        /// 温度単位
        /// </summary>
        private Data.UnitSystem.UnitName _unitTemperature;
        /// <summary>
        /// 気圧単位
        /// </summary>
        private Data.UnitSystem.UnitName _unitPressure;
        /// <summary>
        /// ソフト名称
        /// </summary>
        private string _softName;
        /// <summary>
        /// ソフトバージョン
        /// </summary>
        private string _softVersion;
        /// <summary>
        /// 測定距離丸め（ｍｍ）
        /// </summary>
        private Data.UnitSystem.UnitName _msrDistRdm;
        /// <summary>
        /// 公共座標データ転送方式
        /// </summary>
        private int _publicCoordTransDivision;
        /// <summary>
        /// 座標系情報を含む
        /// </summary>
        private bool _coordSystemInfoFlag;
        /// <summary>
        /// 座標系情報ファイルパス
        /// </summary>
        private string _coordSystemFilePath;
        /// <summary>
        /// 国土座標
        /// </summary>
        private int _japanCoordInfo = 0;
        /// <summary>
        /// 出力座標番号
        /// </summary>
        private int _intJapanCoordNo = 0;
        /// <summary>
        /// GEOID情報
        /// </summary>
        private int _intGeoidInfo = 0;
        /// <summary>
        /// DSP情報
        /// </summary>
        private int _dspCode = 0;
        /// <summary>
        /// 出力局設定
        /// </summary>
        private int _exportStationSet = 0;
        /// <summary>
        /// 出力フィルター
        /// </summary>
        private int _exportFilter = 0;
        /// <summary>
        /// ジオイド情報選択
        /// </summary>
        private int _indexGoeid = 0;


        /// <summary>
        /// 通信チャンネル
        /// モデムパラメータ
        /// </summary>
        public Communications.TransmitChannel transmitChannel
        {
            get { return _transmitChannel; }
            set { _transmitChannel = value; }
        }

        /// <summary>
        /// 通信チャンネル
        /// モデムパラメータ
        /// </summary>
        public Communications.ChannelParam modemParam
        {
            get { return _modemParam; }
            set { _modemParam = value; }
        }

        /// <summary>
        /// ジョブ名
        /// </summary>
        public string JobName
        {
            get { return _jobName; }
            set { _jobName = value; }
        }

        /// <summary>
        /// ファイルパス
        /// </summary>
        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }

        /// <summary>
        /// エクスポートフィルタ開始時刻
        /// </summary>
        public DateTime FilterStartTime
        {
            get { return _filterStartTime; }
            set { _filterStartTime = value; }
        }

        /// <summary>
        /// エクスポートフィルタ終了時刻
        /// </summary>
        public DateTime FilterEndtTime
        {
            get { return _filterEndTime; }
            set { _filterEndTime = value; }
        }

        /// <summary>
        /// ポイントコード
        /// </summary>
        public string PointCode
        {
            get { return _pointCode; }
            set { _pointCode = value; }
        }

        /// <summary>
        /// 水平コード
        /// </summary>
        public string HolizontalID
        {
            get { return _holizontalID; }
            set { _holizontalID = value; }
        }

        /// <summary>
        /// 水平座標点番号下限値
        /// </summary>
        public double HolizontalIDMin
        {
            get { return _holizontalIDMin; }
            set { _holizontalIDMin = value; }
        }

        /// <summary>
        /// 水平座標点番号上限値
        /// </summary>
        public double HolizontalIDMax
        {
            get { return _holizontalIDMax; }
            set { _holizontalIDMax = value; }
        }


        /// <summary>
        /// 垂直コード
        /// </summary>
        public string VerticalID
        {
            get { return _verticalID; }
            set { _verticalID = value; }
        }

        /// <summary>
        /// 垂直座標点番号下限値
        /// </summary>
        public double VerticalIDMin
        {
            get { return _verticalIDMin; }
            set { _verticalIDMin = value; }
        }

        /// <summary>
        /// 垂直座標点番号上限値
        /// </summary>
        public double VerticalIDMax
        {
            get { return _verticalIDMax; }
            set { _verticalIDMax = value; }
        }

        /// <summary>
        /// SFDオプション  
        /// 0 : インフォーマルコード無し
        /// 1 : インフォーマルコード交換式
        /// 2 : インフォーマルコード転送式
        /// </summary>
        public SfdKind SfdOption
        {
            // The 0/1/2 codes in the summary follow the declaration order of SfdKind. Casting
            // those integers therefore gives NothingSFD, ExchangeSFD and TransferSFD.
            get { return _sfdOption; }
            set { _sfdOption = value; }
        }

        /// <summary>
        /// 測定データオプション
        /// </summary>
        public bool MsrOption
        {
            // The data options MsrOption, SercOption, CalcOption, PicOption and MapOption are
            // separate flags, and each starts false.
            get { return _msrOption; }
            set { _msrOption = value; }
        }
        /// <summary>
        /// 測定設定1オプション
        /// </summary>
        public bool MsrSetDiv1
        {
            get { return _msrSetDiv1; }
            set { _msrSetDiv1 = value; }
        }
        /// <summary>
        /// 測定設定2オプション
        /// </summary>
        public bool MsrSetDiv2
        {
            get { return _msrSetDiv2; }
            set { _msrSetDiv2 = value; }
        }
        /// <summary>
        /// 測定設定3オプション
        /// </summary>
        public bool MsrSetDiv3
        {
            get { return _msrSetDiv3; }
            set { _msrSetDiv3 = value; }
        }
        /// <summary>
        /// 観測データオプション
        /// </summary>
        public bool SercOption
        {
            get { return _sercOption; }
            set { _sercOption = value; }
        }
        /// <summary>
        /// 計算データオプション
        /// </summary>
        public bool CalcOption
        {
            get { return _calcOption; }
            set { _calcOption = value; }

        }
        /// <summary>
        /// 写真データオプション
        /// </summary>
        public bool PicOption
        {
            get { return _picOption; }
            set { _picOption = value; }
        }
        /// <summary>
        /// 地図データオプション
        /// </summary>
        public bool MapOption
        {
            get { return _mapOption; }
            set { _mapOption = value; }
        }
        /// <summary>
        /// 全データオプション
        /// </summary>
        public bool AllOption
        {
            // Stored independently: setting AllOption does not change MsrOption, SercOption or any
            // other option flag.
            get { return _allOption; }
            set { _allOption = value; }
        }
        /// <summary>
        /// 測定時刻範囲指定オプション
        /// </summary>
        public bool TimeOption
        {
            get { return _timeOption; }
            set { _timeOption = value; }
        }
        /// <summary>
        /// 現場番号
        /// </summary>
        public string TermNo
        {
            get { return _termNo; }
            set { _termNo = value; }
        }
        /// <summary>
        /// 現場番号すべて
        /// </summary>
        public bool TermNoSelectAll
        {
            // TermNoSelectAll and TermNo are kept apart, so setting one leaves the other
            // unchanged.
            get { return _termNoSelectAll; }
            set { _termNoSelectAll = value; }
        }

        /// <summary>
        /// 同一コードの除外オプション
        /// true : 同一コードを除く残りのコード全てを作成する。
        /// false : 同一コードの先頭のみ作成する。
        /// </summary>
        public bool RemoveSame
        {
            get { return _removeSame; }
            set { _removeSame = value; }
        }

        /// <summary>
        /// ログを取るオプション
        /// true : ログを取得する
        /// false : ログを取得しない
        /// </summary>
        public bool StoreLog
        {
            get { return _storeLog; }
            set { _storeLog = value; }
        }

        /// <summary>
        /// 負高低データ記録オプション
        /// </summary>
        public bool KeepAscendData
        {
            get { return _keepAscendData; }
            set { _keepAscendData = value; }
        }

        /// <summary>
        /// コード数
        /// </summary>
        public int TargetCodeCount
        {
            // Starts at 1, not 0, and the setter accepts any int.
            get { return _targetCodeCount; }
            set { _targetCodeCount = value; }
        }

        /// <summary>
        /// コード計算のデータ種
        /// </summary>
        public RawDataType CalcDataType
        {
            // Returns RawDataType.PairData until a caller sets another value.
            get { return _calcDataType; }
            set { _calcDataType = value; }
        }

        /// <summary>
        /// 距離単位
        /// </summary>
        public Data.UnitSystem.UnitName UnitDistance
        {
            // Each unit property holds a Data.UnitSystem.UnitName and returns default(UnitName)
            // until set. The five unit properties do not depend on one another.
            get { return _unitDistance; }
            set { _unitDistance = value; }
        }
        /// <summary>
        /// 角度単位
        /// </summary>
        public Data.UnitSystem.UnitName UnitAngle
        {
            get { return _unitAngle; }
            set { _unitAngle = value; }
        }
        /// <summary>
        /// 距離標の距離単位
        /// </summary>
        public Data.UnitSystem.UnitName UnitDistanceBMP
        {
            get { return _unitDistanceBMP; }
            set { _unitDistanceBMP = value; }
        }
        /// <summary>
        /// 温度単位
        /// </summary>
        public Data.UnitSystem.UnitName UnitTemperature
        {
            get { return _unitTemperature; }
            set { _unitTemperature = value; }
        }
        /// <summary>
        /// 気圧単位
        /// </summary>
        public Data.UnitSystem.UnitName UnitPressure
        {
            get { return _unitPressure; }
            set { _unitPressure = value; }
        }
        /// <summary>
        /// ソフト名称
        /// </summary>
        public string SoftName
        {
            // Inserted unchanged into the version 02 header that APACoordStartState writes when
            // DspCode is 1, where it is covered by the checksum. A null value formats as an empty
            // field.
            get { return _softName; }
            set { _softName = value; }
        }
        /// <summary>
        /// ソフトバージョン
        /// </summary>
        public string SoftVersion
        {
            // Follows SoftName in that header, as the field just before the checksum, so it is
            // also part of the checksum sum.
            get { return _softVersion; }
            set { _softVersion = value; }
        }
        /// <summary>
        /// 測定距離丸め
        /// </summary>
        public Data.UnitSystem.UnitName MsrDistRdm
        {
            // MsrDistRdm uses the same UnitName type as the unit properties above and also
            // defaults to default(UnitName).
            get { return _msrDistRdm; }
            set { _msrDistRdm = value; }
        }

        /// <summary>
        /// データ設定バイナリファイル用-国土座標情報(入力)
        /// </summary>
        public int JapanCoordInfo
        {
            // The data-setting integers JapanCoordInfo through IndexGoeid all start at 0 and
            // accept any int, including negative values.
            get { return _japanCoordInfo; }
            set { _japanCoordInfo = value; }
        }
        /// <summary>
        /// データ設定バイナリファイル用-出力座標番号
        /// </summary>
        public int IntJapanCoordNo
        {
            get { return _intJapanCoordNo; }
            set { _intJapanCoordNo = value; }
        }
        /// <summary>
        /// データ設定バイナリファイル用-GEOID情報(入力)
        /// </summary>
        public int IntGeoidInfo
        {
            get { return _intGeoidInfo; }
            set { _intGeoidInfo = value; }
        }
        /// <summary>
        /// データ設定バイナリファイル用-DSP情報(入力)
        /// </summary>
        public int DspCode
        {
            // APACoordStartState.ExportExecute writes a header only for 0 and 1. The default 0
            // therefore gives the fixed version 01 header "A,01,Z,".
            get { return _dspCode; }
            set { _dspCode = value; }
        }
        /// <summary>
        /// データ設定バイナリファイル用-出力局設定
        /// </summary>
        public int ExportStationSet
        {
            get { return _exportStationSet; }
            set { _exportStationSet = value; }
        }
        /// <summary>
        /// データ設定バイナリファイル用-出力ﾌｨﾙﾀｰ
        /// </summary>
        public int ExportFilter
        {
            get { return _exportFilter; }
            set { _exportFilter = value; }
        }
        /// <summary>
        /// データ設定バイナリファイル用-ジオイド情報選択
        /// </summary>
        public int IndexGoeid
        {
            get { return _indexGoeid; }
            set { _indexGoeid = value; }
        }

        /// <summary>
        /// 公共座標データ転送方式
        /// </summary>
        public int PublicCoordTransDivision
        {
            // PublicCoordTransDivision has no initializer, so it starts at 0.
            get { return _publicCoordTransDivision; }
            set { _publicCoordTransDivision = value; }
        }

        /// <summary>
        /// 座標系情報を含む
        /// </summary>
        public bool CoordSystemInfoFlag
        {
            get { return _coordSystemInfoFlag; }
            set { _coordSystemInfoFlag = value; }
        }
        /// <summary>
        /// 座標系情報ファイルパス
        /// </summary>
        public string CoordSystemFilePath
        {
            // CoordSystemFilePath is independent of CoordSystemInfoFlag: setting the flag neither
            // requires nor checks a path.
            get { return _coordSystemFilePath; }
            set { _coordSystemFilePath = value; }
        }

        /// <summary>
        /// データベースファイルの接続クラス
        /// </summary>
        public DBConnection Connection
        {
            // Read-only here: the property only exposes dbConnection and offers no way to replace
            // it.
            get { return dbConnection; }
        }

        /// <summary>
        /// 走向最大値
        /// </summary>
        private int _tsuikaiMaxCount = 9;
        /// <summary>
        /// 走向最大値
        /// </summary>
        public int TsuikaiMaxCount
        {
            // Starts at 9, and the setter takes any int without bounds.
            get { return _tsuikaiMaxCount; }
            set { _tsuikaiMaxCount = value; }
        }

        /// <summary>
        /// SOL公共データ交換方式：公共座標データ
        /// </summary>
        private string _solPublicPoint = string.Empty;
        /// <summary>
        /// SOL公共データ交換方式：公共座標データ
        /// </summary>
        public string SolPublicPoint
        {
            // SolPublicPoint, SolWorkPoint and DbCmprHtmlAppendName start as empty strings, so
            // they read as non-null unless a caller assigns null.
            get { return _solPublicPoint; }
            set { _solPublicPoint = value; }
        }

        /// <summary>
        /// SOL公共データ交換方式：現場座標データ
        /// </summary>
        private string _solWorkPoint = string.Empty;
        /// <summary>
        /// SOL公共データ交換方式：現場座標データ
        /// </summary>
        public string SolWorkPoint
        {
            get { return _solWorkPoint; }
            set { _solWorkPoint = value; }
        }

        /// <summary>
        /// データベース比較後のHTMLの拡張子の前に入る文字列
        /// </summary>
        private string _dbCmprHtmlAppendName = string.Empty;
        /// <summary>
        /// データベース比較後のHTMLの拡張子の前に入る文字列
        /// </summary>
        public string DbCmprHtmlAppendName
        {
            get { return _dbCmprHtmlAppendName; }
            set { _dbCmprHtmlAppendName = value; }
        }

    }
}
