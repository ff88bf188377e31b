/*
 * Turns an XML measurement log into the lines of a Bellerio RAW export file, joining each logged
 * event with rows read from the job database. ExportExecute loads the station list and gathers
 * upload points. It then walks the children of the log element and dispatches each by tag name
 * through OutputProcTable to a handler. Each handler returns the lines for that event and the
 * count of extra nodes it read. Handlers read attributes, find the matching station, raw
 * observation or coordinate row by its recorded time, and build comma-separated records (ST, SS,
 * SO, CC, MP, UP, RE, F1, F2) and CO comment lines. State is static and shared across calls: units
 * and orientation from the log header, the current station's observation list, the last written
 * temperature, pressure and prism constant, and cached offset-line text. Virtual record builders
 * are reached through m_Instance, the most recently constructed object, so a subclass can change
 * record layouts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.DBManager;
using System.Text.RegularExpressions;
using ObveDex.Mobile.App;
using System.Globalization;
using System.Windows.Forms;

namespace ObveDex.Mobile.DataExchange
{
	/// <summary>Bellerio-Raw用ステートクラス</summary>
	class BellerioRawState : State
	{
		/// <summary>距離単位：メートル</summary>
		private const string ConstDistanceUnitMeter = "Metres";
		/// <summary>距離単位：IFeet</summary>
		private const string ConstDistanceUnitIFeet = "Feet INTL";
		/// <summary>距離単位：UFeet</summary>
		private const string ConstDistanceUnitFeetUS = "Feet US";
		/// <summary>角度単位：DMS</summary>
		protected const string ConstAngleUnitDMS = "DDDMMSS";
		/// <summary>角度単位：GON</summary>
		protected const string ConstAngleUnitGon = "Gons";
		/// <summary>角度単位：Mil</summary>
		protected const string ConstAngleUnitMil = "Mils 6400";
		/// <summary>温度単位：摂氏</summary>
		private const string ConstTemperatureUnitCelsius = "C";
		/// <summary>温度単位：華氏</summary>
		private const string ConstTemperatureUnitFahrenheit = "F";
		/// <summary>気圧単位：hPa</summary>
		private const string ConstPressureUnitHechtPascal = "hPa";
		/// <summary>気圧単位：Inchメートル</summary>
		private const string ConstPressureUnitInchHg = "inHg";
		/// <summary>気圧単位：mmHg</summary>
		private const string ConstPressureUnitMillimeterHg = "mmHg";
		/// <summary>V0：天頂0</summary>
		private const string ConstV0DirectionZenith = "Zenith";
		/// <summary>V0：水平0</summary>
		private const string ConstV0DirectionHorizontal = "Horizontal";
		/// <summary>V0：コンパス</summary>
		private const string ConstV0DirectionCompass = "Compass";
		/// <summary>H0：方位0</summary>
		private const string ConstH0DirectionAzimuth = "Azimuth";
		/// <summary>H0：BS0</summary>
		private const string ConstH0DirectionHAzerotoBS = "HA zero to BS";
		/// <summary>BellerioRawStateの実態</summary>
		private static BellerioRawState m_Instance = null;
		/// <summary>EXPORTパラメータ</summary>
		protected static DataExchangeParam m_param = new DataExchangeParam();
		/// <summary>
		/// Holds the first comment line written by the last survey OfsLineCalc element. Each
		/// following OfsLineData element repeats it before its own Sta line, and OfsLineData throws
		/// ERR_NODATA while this list is empty. It is cleared at the start of every export and by
		/// each new OfsLineCalc.
		/// </summary>
		private static List<string> m_svyOfsLineCalcList = new List<string>();
		/// <summary>
		/// Holds the two Arc header lines of the last OfsCurvCalc element, which each following
		/// OfsCurvData element repeats. OfsCurvData throws ERR_NODATA while the list is empty.
		/// </summary>
		private static List<string> m_svyOfsCurvCalcList = new List<string>();
		/// <summary>Stakeout</summary>
		private static List<string> m_stkOfsLineCalcList = new List<string>();
		/// <summary>ターゲット情報出力済み</summary>
		private static bool m_TargetOut = false;
		/// <summary>出力処理</summary>
		private delegate int OutputProc(out List<string> stringList, XmlReader reader);
		/// <summary>全出力処理テーブル</summary>
		private static readonly Dictionary<string, OutputProc> OutputProcTable = new Dictionary<string, OutputProc>
		{
			{LogTools.CngTagName(TagNo.JobCreate),     new OutputProc(OutputJobCreate)},

			{LogTools.CngTagName(TagNo.CdtCreate),     new OutputProc(OutputCdtCreate)},

			{LogTools.CngTagName(TagNo.SvyRDMData),    new OutputProc(OutputSvyRDMData)},
			{LogTools.CngTagName(TagNo.SvyREMData),    new OutputProc(OutputSvyREMData)},
			{LogTools.CngTagName(TagNo.SvyOfsLineCalc),new OutputProc(OutputSvyOfsLine)},
			{LogTools.CngTagName(TagNo.SvyOfsLineData),new OutputProc(OutputSvyOfsLineData)},
			{LogTools.CngTagName(TagNo.SvyOfsCurvCalc),new OutputProc(OutputSvyOfsCurv)},
			{LogTools.CngTagName(TagNo.SvyOfsCurvData),new OutputProc(OutputSvyOfsCurvData)},

			{LogTools.CngTagName(TagNo.StkRoadData),   new OutputProc(OutputStk)},
			{LogTools.CngTagName(TagNo.StkCoord),      new OutputProc(OutputStk)},
			{LogTools.CngTagName(TagNo.StkCd2RwData),  new OutputProc(OutputStk)},
			{LogTools.CngTagName(TagNo.StkDivisionData),new OutputProc(OutputStk)},
			{LogTools.CngTagName(TagNo.StkOfsLineCalc),new OutputProc(OutputStkOfsLine)},
			{LogTools.CngTagName(TagNo.StkOfsLineData),new OutputProc(OutputStkOfsLineData)},
			{LogTools.CngTagName(TagNo.StkCnrLineData),new OutputProc(OutputStk)},
			{LogTools.CngTagName(TagNo.StkCnrCurvData),new OutputProc(OutputStk)},

			{LogTools.CngTagName(TagNo.CogoInt4P),     new OutputProc(OutputCogoInt4P)},
			{LogTools.CngTagName(TagNo.CogoInt2L),     new OutputProc(OutputCogoInt2L)},
			{LogTools.CngTagName(TagNo.CogoIntCL),     new OutputProc(OutputCogoIntCL)},
			{LogTools.CngTagName(TagNo.CogoInt2C),     new OutputProc(OutputCogoInt2C)},
			{LogTools.CngTagName(TagNo.CogoIntPT),     new OutputProc(OutputCogoIntPT)},
			{LogTools.CngTagName(TagNo.CogoOfsLen),    new OutputProc(OutputCogoOfsLen)},
			{LogTools.CngTagName(TagNo.CogoRw2Cd),     new OutputProc(OutputCogoOfsAng)},
			{LogTools.CngTagName(TagNo.CogoArea),      new OutputProc(OutputCogoArea)},

			{LogTools.CngTagName(TagNo.FobsBase),      new OutputProc(OutputFobsBase)},
			{LogTools.CngTagName(TagNo.TargetSet),     new OutputProc(OutputTargetSet)},
			{LogTools.CngTagName(TagNo.OfsTape),       new OutputProc(OutputOfsTape)},
			{LogTools.CngTagName(TagNo.OfsAngle),      new OutputProc(OutputOfsAngle)},
			{LogTools.CngTagName(TagNo.OfsTarget),     new OutputProc(OutputOfsTarget)},
			{LogTools.CngTagName(TagNo.OfsHD),         new OutputProc(OutputOfsHD)},
			{LogTools.CngTagName(TagNo.OfsSD),         new OutputProc(OutputOfsSD)},
			{LogTools.CngTagName(TagNo.OfsCylinder),   new OutputProc(OutputOfsCylinder)},

			{LogTools.CngTagName(TagNo.StnSetKpt),     new OutputProc(OutputStnSetKpt)},
			{LogTools.CngTagName(TagNo.StnSetRsct),    new OutputProc(OutputStnSetRsct)},
			{LogTools.CngTagName(TagNo.StnSetBM),      new OutputProc(OutputStnSetBM)},
			{LogTools.CngTagName(TagNo.StnSetBS),      new OutputProc(OutputStnSetBS)},
			{LogTools.CngTagName(TagNo.StnSetKln),     new OutputProc(OutputStnSetKln)},
			{LogTools.CngTagName(TagNo.StnSetQuick),   new OutputProc(OutputStnSetQuick)},
			{LogTools.CngTagName(TagNo.StnSetBase),    new OutputProc(OutputStnSetBase)},
			{LogTools.CngTagName(TagNo.StnSetAngDist), new OutputProc(OutputStnSetAngDist)},
			{LogTools.CngTagName(TagNo.StnPoint),      new OutputProc(OutputStnPoint)},

			{LogTools.CngTagName(TagNo.HASet),         new OutputProc(OutputHASet)},
			{LogTools.CngTagName(TagNo.Memo),          new OutputProc(OutputMemo)},
			{LogTools.CngTagName(TagNo.CtrPrmHead),    new OutputProc(OutputPrmHead)},
		};
		/// <summary>局における器械点：DbStation</summary>
		private static DbStation m_DbStation = null;
		/// <summary>局における器械点：リスト</summary>
		private static List<DbStation> m_ListDbStation = null;
		/// <summary>局における器械点：リスト</summary>
		private static List<DbCoordinate> m_ListCoordStation = null;
		/// <summary>角度単位</summary>
		private static AngleUnit m_AngleUnit = AngleUnit.DMS;
		/// <summary>距離単位</summary>
		private static DistanceUnit m_DistanceUnit = DistanceUnit.Meter;
		/// <summary>温度単位</summary>
		private static TemperatureUnit m_TemperatureUnit = TemperatureUnit.Celsius;
		/// <summary>気圧単位</summary>
		private static PressureUnit m_PressureUnit = PressureUnit.HechtPascal;
		/// <summary>VOの方向</summary>
		private static AngleV0Direction m_AngleV0Direction = AngleV0Direction.Zenith;
		/// <summary>HOの方向</summary>
		private static AngleH0Direction m_AngleH0Direction = AngleH0Direction.North;
		/// <summary>BSの角度</summary>
		private static Angle m_AngleBS0;
		/// <summary>温度</summary>
		private static Temperature m_Temperature;
		/// <summary>
		/// Together with m_Temperature and m_PrismConst, this holds the weather and prism values
		/// last written to the output. CreatePrisimConstString and CreateTargetRecordString compare
		/// new values against them, so a Temp/Press/Prism comment is written only when something
		/// changed. ExportExecute resets all three at the start of a run.
		/// </summary>
		private static Pressure m_Pressure = Pressure.DataEmpty;
		private static string m_PrismConst = string.Empty;
		/// <summary>アップロード用座標値リスト：取得日時</summary>
		private static List<DbCoordBase> ListCoordUpload
		{
			// These are upload plane points from all seven global coordinate lists, sorted by
			// RecDate. OutputUploadCreate slices the list into time windows between log elements,
			// so each point becomes a UP record at its place in time.
			get;
			set;
		}
		/// <summary>TSRaw用座標値リスト</summary>
		private static List<DbTSRawData> ListDbTSRawData
		{
			// Holds the raw observations of the station last matched by
			// FindDbStationFromRecordTime. Every SS and stakeout lookup searches only this list,
			// so an observation can be found only after its station setup element has been
			// handled.
			get;
			set;
		}
		/// <summary>UTCオフセット</summary>
		private static double UTCOffset
		{
			// Hours by which the log's time zone is ahead of UTC, taken from the LogTimeTUO
			// attribute of any element. ConvertToDateTimeUTC subtracts it, so with 9 a local 10:00
			// becomes 01:00.
			get;
			set;
		}

		#region メソッド
		/// <summary>コンストラクタ</summary>
		public BellerioRawState()
		{
			// Static handlers reach the virtual record builders through this field, so the most
			// recently constructed instance decides the record layout for every later export.
			m_Instance = this;
			UTCOffset = 0;
			// These flags live in static storage and otherwise persist between exports.
			// m_TargetOut and IsExsitData are reset here and not in ExportExecute.
			IsExsitData = false;
			m_TargetOut = false;
			IsLoopBreak = false;
		}

		/// <summary>インポート実行（Bellerio-Rawは出力専用）</summary>
		public override State ImportExecute(Context context, DataExchangeParam param, string strLine)
		{
			// Only export is implemented; any import attempt throws NotSupportedException.
			throw new NotSupportedException();
		}

		/// <summary>エクスポート実行</summary>
		/// <param name="context">状態遷移</param>
		/// <param name="param">調整受け渡しパラメータ</param>
		/// <param name="stringList">エクスポートファイルの内容</param>
		/// <returns>状態(nullが返ると終了する)</returns>
		/// <exception cref="Exception">エクスポートの失敗</exception>
		public override State ExportExecute(Context context, DataExchangeParam param, out List<string> stringList)
		{
			try
			{
				// The parameter object is stored statically because every handler reads units,
				// orientation, coordinate order and the database connection from it.
				m_param = param;

				// Clearing the last written weather and prism values lets this run write its own
				// prism comments. CreatePrisimConstString writes nothing while temperature or
				// pressure is empty, so nothing is written before a target set supplies them.
				XMLPressure = Pressure.DataEmpty;
				XMLTemperature = Temperature.DataEmpty;
				XMLPrismConst = string.Empty;

				// Cached offset-line text from an earlier run must not leak into this one. A data
				// element without its own calc element in this run then throws ERR_NODATA.
				m_svyOfsLineCalcList.Clear();
				m_svyOfsCurvCalcList.Clear();
				m_stkOfsLineCalcList.Clear();
				// The station list and station coordinate overrides are loaded before reading, so
				// CC and UP records of station points can take station coordinates. ListClear in
				// the finally block drops them even when an exception leaves the loop.
				ListInit();
				/*指定ﾛｸﾞﾌｧｲﾙを探す*/
				string fileName = param.LogFilePath;
				// Validation is off and comments and whitespace are ignored, so every Read lands
				// on an element or end element that the tag table and handlers can test by
				// LocalName.
				XmlReaderSettings settings = new XmlReaderSettings();
				settings.ValidationType = ValidationType.None;
				settings.IgnoreComments = true;
				settings.IgnoreWhitespace = true;
				GetFileLineCount(fileName);
				stringList = new List<string>();
				using (XmlReader reader = XmlReader.Create(fileName, settings))
				{
					// Everything outside the first log element is ignored; a file without one
					// gives ERR_NODATA.
					if(reader.ReadToFollowing("log"))
					{
						int cnt = 0;
						// Moves onto the first child of log. cnt counts every node read, and
						// handlers add the nodes they read ahead.
						reader.Read();
						cnt++;

						DateTime beforTime = DateTime.MinValue;
						DateTime nowTime = DateTime.MinValue;

						// Built once per run, before the first element, so every time window in
						// OutputUploadCreate searches the same sorted list.
						CreateUpdateList();

						/*ﾛｸﾞﾌｧｲﾙ読込み*/
						while (!reader.EOF && reader.LocalName != "log")
						{
							try
							{
								// Runs before the element's handler, so upload points recorded
								// before this element's time come out ahead of its lines. The
								// first call only sets the window start.
								OutputUploadCreate(ref stringList, reader, ref beforTime, ref nowTime);
								List<string> addList;
								// Dispatches on the element name. A name with no table entry
								// raises KeyNotFoundException, which the catch below turns into
								// skipping that element. The return value is the count of extra
								// nodes the handler read past this one.
								cnt += OutputProcTable[reader.LocalName](out addList, reader);
								stringList.AddRange(addList);
								// Cancellation is checked after each element. When IsLoopBreak is
								// then true, the loop stops and the lines gathered so far stay in
								// stringList.
								CheckCancel(context);
								if(IsLoopBreak)
								{
									break;
								}
							}
							catch (KeyNotFoundException){}
							catch (ArgumentException){}
							// There is one Read per element. Handlers that read ahead leave the
							// reader on the last node they consumed, so this Read moves past it to
							// the next element. An ArgumentException raised while handling an
							// element, including ArgumentNullException, drops that element's lines
							// and continues here.
							reader.Read();
							cnt++;
						}

						// This final call runs with the reader on the closing log node or at end
						// of file, where there is no T attribute. The window end becomes
						// DateTime.MaxValue, so every upload point not yet written is written now.
						OutputUploadCreate(ref stringList, reader, ref beforTime, ref nowTime);

						// In this class IsExsitData becomes true only when a CC, MP or UP record
						// is built or a station is matched. A log yielding none of these is
						// reported as ERR_NODATA rather than as an empty file.
						if (!IsExsitData)
						{
							throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_NODATA);
						}
					}
					else
					{
						throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_NODATA);
					}
				}
			}
			finally
			{
				ListClear();
			}

			return null;
		}

		/// <summary>ファイル行数取得</summary>
		/// <param name="fileName">ファイル名</param>
		/// <returns>ファイル行数</returns>
		private static int GetFileLineCount(string fileName)
		{
			// Counts LF bytes (value 10) and adds one, so a file of three newline-terminated lines
			// gives 4. CR bytes are not counted.
			FileInfo info = new FileInfo(fileName);
			FileStream stream = info.OpenRead();
			int b;
			//１文字ずつ取得し改行数をカウントする
			int count = 0;
			while ((b = stream.ReadByte()) != -1)
			{
				if (b == 10)
				{// 改行文字？
					count++;
				}
			}
			count++;
			stream.Close();

			return count;
		}

		/// <summary>ジョブ作成要素を記録文字列に変換</summary>
		/// <returns>内部カウンター</returns>
		private static int OutputJobCreate(out List<string> stringList, XmlReader reader)
		{
			stringList = new List<string>();
			int cnt = 0;

			// Expects the job element's first child to be the IO parameter element, and that
			// element's first child the header element. If either is missing, no header is written
			// and only the nodes read are counted.
			if (reader.Read() && reader.LocalName == LogTools.CngTagName(TagNo.CrtPrmIO))
			{
				cnt++;

				if (reader.Read() && reader.LocalName == LogTools.CngTagName(TagNo.CtrPrmHead))
				{
					cnt++;

					// Header units must be read before any value is parsed, because DistanceParse,
					// AngleParse and the other parsers use the XML units set here.
					GetUnitData(reader);

					// CreateHeaderRecordString returns 1 for the extra Read it makes.
					cnt += m_Instance.CreateHeaderRecordString(ref stringList, reader);
				}
			}

			return cnt;
		}

		/// <summary>単位文字列を取得</summary>
		private static void GetOutputUnitStr(out string dun, out string aun, out string cod, out string za0, out string ha0, out string va0)
		{
			// Header unit names describe the export settings, not the log. Distance comes from the
			// export parameters and angle from the application's ConstantData. Unknown distance
			// units fall back to metres.
			switch (m_param.UnitDistance)
			{
				case DistanceUnit.IFeet:
					dun = ConstDistanceUnitIFeet;
					break;
				case DistanceUnit.UFeet:
					dun = ConstDistanceUnitFeetUS;
					break;
				case DistanceUnit.Meter:
				default:
					dun = ConstDistanceUnitMeter;
					break;
			}

			switch (ConstantData.AngleUnit)
			{
				case AngleUnit.Gon:
					aun = ConstAngleUnitGon;
					break;
				case AngleUnit.Mil:
					aun = ConstAngleUnitMil;
					break;
				default:
					{
						// When neither Gon nor Mil is selected, the four GSI export formats
						// announce decimal degrees and every other format announces DDDMMSS.
						switch(m_param.ExportFormat)
						{
							case ExportFormat.BellerioGSIHV:
							case ExportFormat.BellerioGSIHVZ:
							case ExportFormat.BellerioGSINEZ:
							case ExportFormat.BellerioGSINEZHV:
								aun = "Dec.Degree";
								break;
							default:
								aun = ConstAngleUnitDMS;
								break;
						}
					}
					break;
			}

			switch (m_param.V0Direction)
			{
				case AngleV0Direction.Compass:
					va0 = ConstV0DirectionCompass;
					break;
				case AngleV0Direction.Horizontal:
					va0 = ConstV0DirectionHorizontal;
					break;
				case AngleV0Direction.Zenith:
				default:
					va0 = ConstV0DirectionZenith;
					break;
			}

			// Any H0 setting other than North is written as zero to backsight.
			if (m_param.H0Direction == AngleH0Direction.North)
			{
				ha0 = ConstH0DirectionAzimuth;
			}
			else
			{
				ha0 = ConstH0DirectionHAzerotoBS;
			}

			// CoordinateOrder NE gives NEZ and every other order gives ENZ. Likewise, any azimuth
			// setting other than North is written as South.
			cod = (m_param.CoordinateOrder == CoordinateOrder.NE) ? "NEZ" : "ENZ";
			za0 = (m_param.CoordinateAzimuth == CoordinateAzimuth.North) ? "North" : "South";
		}

		/// <summary>ヘッダー記録文字列の作成</summary>
		protected virtual int CreateHeaderRecordString(ref List<string> stringList, XmlReader reader)
		{
			// All attributes are read first, because the Read below moves the reader off the
			// header element.
			string soft = GetAttribute(reader, AtrNo.Job_SOFT);
			string ver = GetAttribute(reader, AtrNo.Job_VER);
			string inst = GetAttribute(reader, AtrNo.Job_INST);
			string sNo = GetAttribute(reader, AtrNo.SvXSec_Serial);
			string tlt = GetAttribute(reader, AtrNo.Job_TILT);
			string date = GetAttribute(reader, AtrNo.Job_DATE);
			string spn = GetAttribute(reader, AtrNo.Job_SPN);

			// Advances one node past the header element; the caller counts this Read through the
			// returned 1.
			reader.Read();

			// Lines are added in the header layout of the export file: format banner, job name
			// from Job_SPN, empty description, client and comment fields, download time, software
			// and version, instrument, unit lines, tilt, job creation and serial number.
			string csstu = StringFormat(AddCOHead_CRLF("Bellerio RAW data format V2.00"));
			stringList.Add(csstu);
			string sj = StringFormat(AddCOHead_CRLF("{0:s}"), spn);
			stringList.Add(sj);
			stringList.Add(CreateHeaderDescriptionRecordString());
			stringList.Add(CreateHeaderClientRecordString());
			stringList.Add(CreateHeaderCommentsRecordString());
			stringList.Add(CreateHeaderDownloadedRecordString());
			stringList.Add(CreateHeaderSoftVerRecordString(soft, ver));
			stringList.Add(CreateHeaderInstrumentRecordString(inst));
			stringList.AddRange(CreateHeaderUnitRecordStringList());
			stringList.Add(CreateHeaderTiltRecordString(tlt));
			stringList.Add(CreateHeaderJobCreatedRecordString(date, spn));
			string serialNo = StringFormat(AddCOHead_CRLF("S/N:{0:s}"), sNo);
			stringList.Add(serialNo);

			return 1;
		}

		/// <summary>プロジェクト情報</summary>
		private static int OutputPrmHead(out List<string> stringList, XmlReader reader)
		{
			stringList = new List<string>();
			int cnt = 0;

			// A parameter header later in the log updates the XML units for all following elements
			// but writes no lines.
			if (reader.LocalName == LogTools.CngTagName(TagNo.CtrPrmHead))
			{
				GetUnitData(reader);
			}

			return cnt;
		}

		/// <summary>単位情報取得</summary>
		private static void GetUnitData(XmlReader reader)
		{
			// Each attribute is optional, and an absent one leaves the previous unit in place,
			// which can carry over from an earlier export because these units are static.
			// Unrecognised distance, angle, V0 and H0 strings also leave the unit unchanged.
			// Temperature and pressure instead fall back to Celsius and hPa.
			string str;
			str = GetAttribute(reader, AtrNo.Job_DUN);
			if (str != null)
			{
				switch (str)
				{
					case ConstDistanceUnitIFeet:
						XMLDistanceUnit = DistanceUnit.IFeet;
						break;
					case ConstDistanceUnitFeetUS:
						XMLDistanceUnit = DistanceUnit.UFeet;
						break;
					case ConstDistanceUnitMeter:
						XMLDistanceUnit = DistanceUnit.Meter;
						break;
				}
			}

			str = GetAttribute(reader, AtrNo.Job_AUN);
			if (str != null)
			{
				switch (str)
				{
					case ConstAngleUnitDMS:
						XMLAngleUnit = AngleUnit.DMS;
						break;
					case ConstAngleUnitGon:
						XMLAngleUnit = AngleUnit.Gon;
						break;
					case ConstAngleUnitMil:
						XMLAngleUnit = AngleUnit.Mil;
						break;
				}
			}

			str = GetAttribute(reader, AtrNo.Job_TUN);
			if (str != null)
			{
				if (str == ConstTemperatureUnitFahrenheit)
				{
					XMLTemperatureUnit = TemperatureUnit.Fahrenheit;
				}
				else
				{
					XMLTemperatureUnit = TemperatureUnit.Celsius;
				}
			}

			str = GetAttribute(reader, AtrNo.Job_PUN);
			if (str != null)
			{
				switch (str)
				{
					case ConstPressureUnitInchHg:
						XMLPressureUnit = PressureUnit.InchHg;
						break;
					case ConstPressureUnitMillimeterHg:
						XMLPressureUnit = PressureUnit.MillimeterHg;
						break;
					case ConstPressureUnitHechtPascal:
					default:
						XMLPressureUnit = PressureUnit.HechtPascal;
						break;
				}
			}

			str = GetAttribute(reader, AtrNo.Job_VA0);
			if (str != null)
			{
				switch (str)
				{
					case ConstV0DirectionZenith:
						XMLAngleV0Direction = AngleV0Direction.Zenith;
						break;
					case ConstV0DirectionHorizontal:
						XMLAngleV0Direction = AngleV0Direction.Horizontal;
						break;
					case ConstV0DirectionCompass:
						XMLAngleV0Direction = AngleV0Direction.Compass;
						break;
				}
			}

			str = GetAttribute(reader, AtrNo.Job_HA0);
			if (str != null)
			{
				if (str == ConstH0DirectionAzimuth)
				{
					XMLAngleH0Direction = AngleH0Direction.North;
				}
				else if (str == ConstH0DirectionHAzerotoBS)
				{
					XMLAngleH0Direction = AngleH0Direction.BackSight;
				}
			}
		}

		/// <summary>アップロード用座標リスト作成</summary>
		private static void CreateUpdateList()
		{
			// The list is rebuilt from scratch on each run; only points that pass CheckUploadPoint
			// are taken from the seven global lists.
			ListCoordUpload = new List<DbCoordBase>();
			ListCoordUpload.Clear();
			AddListUP(m_param.DbGlobalList.ListCC);
			AddListUP(m_param.DbGlobalList.ListSS);
			AddListUP(m_param.DbGlobalList.ListUDF);
			AddListUP(m_param.DbGlobalList.ListCP);
			AddListUP(m_param.DbGlobalList.ListEM);
			AddListUP(m_param.DbGlobalList.ListIP);
			AddListUP(m_param.DbGlobalList.ListMid);
			// Sorted ascending by RecDate. FindUploadData scans the whole list for each window,
			// and this order becomes the order in which points of one window are written.
			ListCoordUpload.Sort(delegate(DbCoordBase aa, DbCoordBase bb)
			{
				return DateTime.Compare(aa.RecDate.Value, bb.RecDate.Value);
			});
		}

		/// <summary>アップロード用座標リスト(座標)</summary>
		private static void AddListUP(List<DbCoordinate> listInput)
		{
			// There is one overload per element type, because a List of a derived type cannot be
			// passed where List<DbCoordBase> is expected. Each overload adds qualifying points in
			// list order.
			foreach(DbCoordinate dbCoord in listInput)
			{
				if(CheckUploadPoint(dbCoord.DataSource, dbCoord.PointType))
				{
					ListCoordUpload.Add(dbCoord);
				}
			}
		}

		/// <summary>アップロード用座標リスト(制御点)</summary>
		private static void AddListUP(List<DbControlPoint> listInput)
		{
			foreach(DbControlPoint dbCoord in listInput)
			{
				if(CheckUploadPoint(dbCoord.DataSource, dbCoord.PointType))
				{
					ListCoordUpload.Add(dbCoord);
				}
			}
		}

		/// <summary>アップロード用座標リスト(要素点)</summary>
		private static void AddListUP(List<DbElementPnt> listInput)
		{
			foreach(DbElementPnt dbCoord in listInput)
			{
				if(CheckUploadPoint(dbCoord.DataSource, dbCoord.PointType))
				{
					ListCoordUpload.Add(dbCoord);
				}
			}
		}

		/// <summary>アップロード用座標リスト(交点)</summary>
		private static void AddListUP(List<DbPI> listInput)
		{
			foreach(DbPI dbCoord in listInput)
			{
				if(CheckUploadPoint(dbCoord.DataSource, dbCoord.PointType))
				{
					ListCoordUpload.Add(dbCoord);
				}
			}
		}

		/// <summary>アップロード用座標リスト(中間点)</summary>
		private static void AddListUP(List<DbIntermediatePnt> listInput)
		{
			foreach(DbIntermediatePnt dbCoord in listInput)
			{
				if(CheckUploadPoint(dbCoord.DataSource, dbCoord.PointType))
				{
					ListCoordUpload.Add(dbCoord);
				}
			}
		}
		
		/// <summary>アップロード用座標取得判定</summary>
		private static bool CheckUploadPoint(DataSource dataSource, int pointType)
		{
			// Only points with DataSource.Upload and the Plane point type become UP records.
			// Anything else returns false.
			if (dataSource != DataSource.Upload ||
			    pointType != (int)PointTypeCode.Plane)
			{
				return false;
			}
			return true;
		}
		
		private static void OutputUploadCreate(ref List<string> stringList, XmlReader reader, ref DateTime timeBefor, ref DateTime timeNow)
		{
			// T holds the element's time stamp, which is later shifted by UTCOffset. It is read
			// raw so that a missing value can be told apart below.
			string ot = reader.GetAttribute("T");

			// A time-zone attribute on any element updates UTCOffset before this element's own
			// time is converted.
			string zoneTime = GetAttribute(reader, AtrNo.LogTimeTUO);
			if(!string.IsNullOrEmpty(zoneTime))
			{
				UTCOffset = double.Parse(NumberDecimalSeparator.Replace(zoneTime));
			}

			// On the first call, the window start and end both become this element's time and
			// nothing is written. Upload points recorded before the first element's time fall
			// outside every window.
			if(timeBefor == DateTime.MinValue)
			{
				timeBefor = ConvertToDateTime(ot);
				timeNow = ConvertToDateTime(ot);
				timeBefor = ConvertToDateTimeUTC(timeBefor);
				timeNow = ConvertToDateTimeUTC(timeNow);
				return;
			}

			// The window is [previous element time, this element time). An element without T
			// closes the window at MaxValue and takes every remaining point. Example: with
			// elements at 10:00 and 10:05, the points whose RecDate runs from 10:00 up to but not
			// including 10:05 are written before the second element's lines.
			timeNow = (ot == null)? DateTime.MaxValue : ConvertToDateTime(ot);
			timeNow = ConvertToDateTimeUTC(timeNow);
			List<DbCoordBase> dbCoordList = FindUploadData(timeBefor, timeNow);
			if(dbCoordList != null)
			{
				OutputUploadCreate(dbCoordList, ref stringList);
			}

			// The end becomes the next start. While element times increase, windows do not
			// overlap. After a MaxValue end, later windows find nothing, since no RecDate is at or
			// after MaxValue.
			timeBefor = timeNow;
		}

		/// <summary>
		/// Returns null instead of an empty list when nothing falls in the window; the caller tests
		/// for null.
		/// </summary>
		private static List<DbCoordBase> FindUploadData(DateTime timeBefor, DateTime timeNow)
		{
			List<DbCoordBase> lst = null;
			foreach(DbCoordBase dbCoord in ListCoordUpload)
			{
				DateTime time = dbCoord.RecDate.Value;
				int cmp1 = DateTime.Compare(time, timeBefor);
				int cmp2 = DateTime.Compare(time, timeNow);
				if(0 <= cmp1 && cmp2 < 0)
				{
					if(lst == null)
					{
						lst = new List<DbCoordBase>();
					}
					lst.Add(dbCoord);
				}
			}

			return lst;
		}

		private static void OutputUploadCreate(List<DbCoordBase> list, ref List<string> stringList)
		{
			foreach(DbCoordBase input in list)
			{
				// A station point takes the coordinates and name loaded by ListInit when its
				// CoordID matches.
				DbCoordBase dbCoord = CompareStationCoord(input);
				string sup = m_Instance.CreateUPRecordString(dbCoord);
				stringList.Add(sup);
			}
		}

		/// <summary>CDタグ：記録文字列に変換</summary>
		private static int OutputCdtCreate(out List<string> stringList, XmlReader reader)
		{
			stringList = new List<string>();

			// The time keeps the OTMS milliseconds and only then is shifted to UTC, because
			// FindDbCoordFromRecordTime compares down to the millisecond with a 5 ms tolerance.
			DateTime recTime = ConvertToDateTimeEx(reader, AtrNo.TSRaw_OT, AtrNo.TSRaw_OTMS);
			string pType = GetAttribute(reader, AtrNo.Coord_PType);
			DbCoordBase dbCoord = FindDbCoordFromRecordTime(recTime);
			if(dbCoord != null)
			{
				// CreateCCRecordString returns an empty string for excluded point types, and that
				// empty entry is still added to the output.
				dbCoord = CompareStationCoord(dbCoord);
				string pc = m_Instance.CreateCCRecordString(dbCoord);
				stringList.Add(pc);
			}

			return 0;
		}

		/// <summary>【COD】Edittタグ：記録文字列に変換</summary>
		private static int OutputCdtEdit(out List<string> stringList, XmlReader reader)
		{
			stringList = new List<string>();

			// Writes one CO line with the old point name from the ODPN attribute and the new point
			// name.
			string odpn = reader.GetAttribute("ODPN");
			string point = GetAttribute(reader, AtrNo.Coord_Point);
			string cocupt = string.Format(AddCOHead_CRLF("PT changed Old PT={0:s} New PT={1:s}"), odpn, point);
			stringList.Add(cocupt);

			return 0;
		}

		/// <summary>【COD】Deleteタグ：記録文字列に変換</summary>
		private static int OutputCdtDelete(out List<string> stringList, XmlReader reader)
		{
			stringList = new List<string>();
			return 0;
		}

		/// <summary>RDMタグ：記録文字列に変換</summary>
		private static int OutputSvyRDMData(out List<string> stringList, XmlReader reader)
		{
			stringList = new List<string>();

			// Writes two CO lines. StringFormat formats the distances and azimuth in export units,
			// while slope and grade are text rewritten by Convert_rVp and Convert_rGd.
			string fpn = GetAttribute(reader, AtrNo.SvFrm_DPoint);
			string tpn = GetAttribute(reader, AtrNo.Coord_Point);
			Distance rSD = DistanceParse(reader, AtrNo.SvRmt_RSD);
			Distance rVD = DistanceParse(reader, AtrNo.SvRmt_RVD);
			Distance rHD = DistanceParse(reader, AtrNo.SvRmt_RHD);
			Angle rAZ = AngleParse(reader, AtrNo.SvRmt_RAZ);
			string rVp = GetAttribute(reader, AtrNo.SvAsBLT_Slope);
			rVp = Convert_rVp(rVp);
			string rGd = GetAttribute(reader, AtrNo.SvRmt_RGD);
			rGd = Convert_rGd(rGd);

			string input1 = StringFormat(AddCOHead_CRLF("RDM Fr){0:s} To){1:s} rSD:{2:s} rVD:{3:s} rHD:{4:s}"), fpn, tpn, rSD, rVD, rHD);
			stringList.Add(input1);
			string input2 = StringFormat(AddCOHead_CRLF("    rAZ:{0:s} rV%:{1:s} rGD:{2:s}"), rAZ, rVp, rGd);
			stringList.Add(input2);

			return 0;
		}

		/// <summary>
		/// Removes the space before the percent sign, so "1.058 %" becomes "1.058%". Text without "
		/// %" is returned unchanged.
		/// </summary>
		private static string Convert_rVp(string input)
		{
			//original rVp 1.058 %
			//coverted  rVp 1.058%
			string st = " %";
			int index = input.IndexOf(st);
			if(0 <= index)
			{
				return input.Substring(0, index) + "%";
			}
			return input;
		}

		/// <summary>
		/// Keeps what follows the first colon and appends ":1", so "01:12" becomes "12:1". Text
		/// with no colon, or with nothing after the colon, is returned unchanged.
		/// </summary>
		private static string Convert_rGd(string input)
		{
			//original rGd 01:12
			//coverted  rGd 1:12:1
			Regex reg = new Regex("[:]");
			Match match = reg.Match(input);
			if(match.Success)
			{
				int a0 = match.Index + 1;
				int length = input.Length - a0;
				if(0 <= a0 && a0 < input.Length && 0 < length)
				{
					return input.Substring(a0, length) + ":1";
				}
			}
			return input;
		}

		/// <summary>REMタグ：記録文字列に変換</summary>
		private static int OutputSvyREMData(out List<string> stringList, XmlReader reader)
		{
			stringList = new List<string>();

			string memo = GetAttribute(reader, AtrNo.MemoData);
			Angle rvAz = AngleParseVA(reader, AtrNo.TSRaw_VA);
			Distance rHt = DistanceParse(reader, AtrNo.SvRmt_HM);
			string note = "Note:";
			// When the memo is empty, the "Note:" label is dropped too, because StringFormat turns
			// a null argument into an empty string.
			if (memo == null || memo == string.Empty)
			{
				note = null;
			}
			string remr = StringFormat(AddCOHead_CRLF("REM Vh:{0:s} VA:{1:s} {2:s}{3:s}"), rHt, rvAz, note, memo);
			stringList.Add(remr);

			return 0;
		}

		/// <summary>OfsLineCalcタグ：記録文字列に変換</summary>
		private static int OutputSvyOfsLine(out List<string> stringList, XmlReader reader)
		{
			// Starts a new reference line. The cached header is replaced even if this element's
			// lines are later dropped.
			m_svyOfsLineCalcList.Clear();

			stringList = new List<string>();
			int cnt = 0;

			string fpn = GetAttribute(reader, AtrNo.Coord_Point1);
			string epn = GetAttribute(reader, AtrNo.Coord_Point2);
			Angle haAz = AngleParse(reader, AtrNo.TSRaw_HA);

			// The calc element must be followed at once by its first data element. Station, offset
			// and height come from that data element, not from the calc element.
			if (!(reader.Read() && reader.LocalName == LogTools.CngTagName(TagNo.SvyOfsLineData)))
			{
				throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_NODATA);
			}
			cnt++;
			Distance sta = DistanceParse(reader, AtrNo.SvOfsL_Length);
			Distance offset = DistanceParse(reader, AtrNo.SvOfsL_Width);
			Distance dZ = DistanceParse(reader, AtrNo.SvOfsL_Height);

			string input1 = StringFormat(AddCOHead_CRLF("2pt-Ref Pt:{0:s} & Pt:{1:s} Az:{2:s}"), fpn, epn, haAz);
			stringList.Add(input1);
			string input2 = StringFormat(AddCOHead_CRLF("Sta={0:s} Offset={1:s} dZ={2:s}"), sta, offset, dZ);
			stringList.Add(input2);

			// The SS record is looked up with the data element's time. When no matching raw
			// observation exists, the comment lines are cleared as well, so they appear only
			// together with an SS record.
			string perp = CreateSSRecordString(reader);
			if (string.IsNullOrEmpty(perp))
			{
				stringList.Clear();
			}
			else
			{
				stringList.Add(perp);
			}

			// Only the first line is cached; each OfsLineData element writes its own Sta/Offset
			// line after it.
			m_svyOfsLineCalcList.Add(input1);

			return cnt;
		}

		/// <summary>OfsLineDataタグ：記録文字列に変換</summary>
		private static int OutputSvyOfsLineData(out List<string> stringList, XmlReader reader)
		{
			// A data element without a preceding calc element in this run throws ERR_NODATA.
			if (m_svyOfsLineCalcList.Count == 0)
			{
				throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_NODATA);
			}

			stringList = new List<string>();
			int cnt = 0;

			Distance sta = DistanceParse(reader, AtrNo.SvOfsL_Length);
			Distance offset = DistanceParse(reader, AtrNo.SvOfsL_Width);
			Distance dZ = DistanceParse(reader, AtrNo.SvOfsL_Height);

			stringList.AddRange(m_svyOfsLineCalcList);
			string input2 = StringFormat(AddCOHead_CRLF("Sta={0:s} Offset={1:s} dZ={2:s}"), sta, offset, dZ);
			stringList.Add(input2);

			string perp = CreateSSRecordString(reader);
			if (string.IsNullOrEmpty(perp))
			{
				stringList.Clear();
			}
			else
			{
				stringList.Add(perp);
			}

			return cnt;
		}

		/// <summary>OfsCurvCalcタグ：記録文字列に変換</summary>
		private static int OutputSvyOfsCurv(out List<string> stringList, XmlReader reader)
		{
			m_svyOfsCurvCalcList.Clear();

			stringList = new List<string>();
			int cnt = 0;

			Angle az1 = AngleParse(reader, AtrNo.SvOfsC_HA1);
			Angle az2 = AngleParse(reader, AtrNo.SvOfsC_HA2);
			Distance radius = DistanceParse(reader, AtrNo.SvOfsC_Radius);
			Distance arc = DistanceParse(reader, AtrNo.SvOfsC_ArcLeng);
			string pn1 = GetAttribute(reader, AtrNo.Coord_Point1);
			string pn2 = GetAttribute(reader, AtrNo.Coord_Point2);

			// As with the straight-line variant, the first OfsCurvData element must follow
			// directly, and it supplies Sta, Offset and dZ.
			if (!(reader.Read() && reader.LocalName == LogTools.CngTagName(TagNo.SvyOfsCurvData)))
			{
				throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_NODATA);
			}
			cnt++;
			Distance sta = DistanceParse(reader, AtrNo.SvOfsL_Length);
			Distance offset = DistanceParse(reader, AtrNo.SvOfsL_Width);
			Distance dZ = DistanceParse(reader, AtrNo.SvOfsL_Height);

			string input1 = StringFormat(AddCOHead_CRLF("Arc P1:{0:s} AZ1={1:s} P2:{2:s}"), pn1, az1, pn2);
			stringList.Add(input1);
			string input2 = StringFormat(AddCOHead_CRLF("    AZ2={0:s} Radius={1:s} Length={2:s}"), az2, radius, arc);
			stringList.Add(input2);
			string input3 = StringFormat(AddCOHead_CRLF("    Sta={0:s} Offset={1:s} dZ={2:s}"), sta, offset, dZ);
			stringList.Add(input3);

			string perp = CreateSSRecordString(reader);
			if (string.IsNullOrEmpty(perp))
			{
				stringList.Clear();
			}
			else
			{
				stringList.Add(perp);
			}

			// Both Arc lines are cached; the Sta line is rebuilt for each data element.
			m_svyOfsCurvCalcList.Add(input1);
			m_svyOfsCurvCalcList.Add(input2);

			return cnt;
		}

		/// <summary>OfsCurvDataタグ：記録文字列に変換</summary>
		private static int OutputSvyOfsCurvData(out List<string> stringList, XmlReader reader)
		{
			if (m_svyOfsCurvCalcList.Count == 0)
			{
				throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_NODATA);
			}

			stringList = new List<string>();
			int cnt = 0;

			Distance sta = DistanceParse(reader, AtrNo.SvOfsL_Length);
			Distance offset = DistanceParse(reader, AtrNo.SvOfsL_Width);
			Distance dZ = DistanceParse(reader, AtrNo.SvOfsL_Height);

			stringList.AddRange(m_svyOfsCurvCalcList);
			string input3 = StringFormat(AddCOHead_CRLF("    Sta={0:s} Offset={1:s} dZ={2:s}"), sta, offset, dZ);
			stringList.Add(input3);

			string perp = CreateSSRecordString(reader);
			if (string.IsNullOrEmpty(perp))
			{
				stringList.Clear();
			}
			else
			{
				stringList.Add(perp);
			}

			return cnt;
		}

		/// <summary>Stakeoutタグ：記録文字列に変換</summary>
		private static int OutputStk(out List<string> stringList, XmlReader reader)
		{
			stringList = new List<string>();

			string coResult, ssResult;
			// Both strings are added even when empty, because CreateStakeoutString returns empty
			// strings for the parts it suppresses.
			int count = 0 + CreateStakeoutString(reader, out coResult, out ssResult);
			stringList.Add(coResult);
			stringList.Add(ssResult);

			return count;
		}

		/// <summary>CpSで利用する為，ストリング作成部分を分離：記録文字列に変換</summary>
		private static int CreateStakeoutString(XmlReader reader, out string coString, out string soString)
		{
			// The element's OT time, matched to the second, locates the raw observation in the
			// current station's list.
			DateTime time = ConvertToDateTime(reader, AtrNo.TSRaw_OT);
			Distance dN = DistanceParse(reader, AtrNo.StkData_dN);
			Distance dE = DistanceParse(reader, AtrNo.StkData_dE);
			Distance dZ = DistanceParse(reader, AtrNo.StkData_dZ);

			DbTSRawData dbTSRawData = FindDbTSRawDataFromRecordTime(time);

			bool bStore = true;
			bool bShow = true;
			if (dbTSRawData == null)
			{
				// Without a database row, one is built from the element's attributes so that an SO
				// record can still be written.
				dbTSRawData = GetDbTSRawDataFromXML(reader);
			}
			// A StoreDB value of 1 suppresses the CO deltas line and 2 suppresses the SO record.
			// An absent value (default -1) or any other value keeps both.
			int? tmp = IntParse(reader, AtrNo.StoreDB, -1);
			switch (tmp.Value)
			{
				case 1:
					bShow = false;
					break;
				case 2:
					bStore = false;
					break;
			}

			if (dbTSRawData != null)
			{
				string label1 = string.Empty;
				string label2 = string.Empty;
				// Labels and value order follow the export's coordinate settings; with EN order,
				// dN and dE are swapped along with their labels.
				GetCoordLabel(ref label1, ref label2, ref dN, ref dE);
				string cn = GetPointName(dbTSRawData.PointID);
				string correct = AddCOHead_CRLF("Pt:{0:s} SO deltas {4}:{1:s} {5}:{2:s} Z:{3:s}");
				coString = (bShow) ? StringFormat(correct, cn, dN, dE, dZ, label1, label2) : string.Empty;
				soString = (bStore) ? m_Instance.CreateSORecordString(reader, time, dbTSRawData) : string.Empty;
			}
			else
			{
				coString = string.Empty;
				soString = string.Empty;
			}

			return 0;
		}

		private static DbTSRawData GetDbTSRawDataFromXML(XmlReader reader)
		{
			// HA is brought to north zero using the log's H0 setting and backsight azimuth, and VA
			// to zenith zero. CreateSORecordString then applies the same view conversions it uses
			// for a database row.
			DbTSRawData dbTSRawData = new DbTSRawData();
			dbTSRawData.Ht = DistanceParse(reader, AtrNo.StnKpt_HT);
			dbTSRawData.SD = DistanceParse(reader, AtrNo.TSRaw_SD);
			dbTSRawData.HA = AngleParse(reader, AtrNo.TSRaw_HA, XMLAngleH0Direction, XMLAngleBS0);
			dbTSRawData.VA = AngleParse(reader, AtrNo.TSRaw_VA, XMLAngleV0Direction);
			dbTSRawData.MsrDate = ConvertToDateTime(reader, AtrNo.TSRaw_OT);
			return dbTSRawData;
		}

		/// <summary>StkOfsLineCalcタグ：記録文字列に変換</summary>
		private static int OutputStkOfsLine(out List<string> stringList, XmlReader reader)
		{
			m_stkOfsLineCalcList.Clear();

			stringList = new List<string>();
			int cnt = 0;

			string point1 = GetAttribute(reader, AtrNo.Coord_Point1);
			string point2 = GetAttribute(reader, AtrNo.Coord_Point2);
			Distance sta = DistanceParse(reader, AtrNo.SvOfsL_Length);
			Distance offset = DistanceParse(reader, AtrNo.SvOfsL_Width);
			Distance dZ = DistanceParse(reader, AtrNo.SvOfsL_Height);
			// The line azimuth comes from the Ha attribute, or from AZ when Ha is absent.
			Angle pointAz = AngleParse(reader, AtrNo.SvOfsL_Ha);
			if (pointAz == Angle.DataEmpty)
			{
				pointAz = AngleParse(reader, AtrNo.TSRaw_AZ);
			}

			// The calc element must be followed by its first data element, whose stakeout values
			// and SO record are used.
			if (!(reader.Read() && reader.LocalName == LogTools.CngTagName(TagNo.StkOfsLineData)))
			{
				throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_NODATA);
			}
			cnt++;

			string coResult, ssResult;
			cnt += CreateStakeoutString(reader, out coResult, out ssResult);//記録文字列に変換

			// Output order is: deltas comment, reference line, station/offset line, then the SO
			// record.
			stringList.Add(coResult);
			string linestr = StringFormat(AddCOHead_CRLF("2pt-Ref Pt:{0:s} & Pt:{1:s} Az:{2:s}"), point1, point2, pointAz);
			stringList.Add(linestr);
			string datastr = StringFormat(AddCOHead_CRLF("Sta={0:s} Offset={1:s} dz={2:s}"), sta, offset, dZ);
			stringList.Add(datastr);
			stringList.Add(ssResult);

			// Both lines are cached, so each following data element repeats them between its own
			// deltas line and SO record.
			m_stkOfsLineCalcList.Add(linestr);
			m_stkOfsLineCalcList.Add(datastr);

			return cnt;
		}

		/// <summary>StkOfsLineDataタグ：記録文字列に変換</summary>
		private static int OutputStkOfsLineData(out List<string> stringList, XmlReader reader)
		{
			if (m_stkOfsLineCalcList.Count == 0)
			{
				throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_NODATA);
			}

			stringList = new List<string>();

			string coResult, ssResult;
			int count = 0 + CreateStakeoutString(reader, out coResult, out ssResult);

			stringList.Add(coResult);
			stringList.AddRange(m_stkOfsLineCalcList);
			stringList.Add(ssResult);

			return count;
		}

		/// <summary>Cogo4Pタグ：記録文字列に変換</summary>
		private static int OutputCogoInt4P(out List<string> stringList, XmlReader reader)
		{
			stringList = new List<string>();

			string p1 = GetAttribute(reader, AtrNo.Coord_Point1);
			string p2 = GetAttribute(reader, AtrNo.Coord_Point2);
			string p3 = GetAttribute(reader, AtrNo.Coord_Point3);
			string p4 = GetAttribute(reader, AtrNo.Coord_Point4);
			string out1 = GetAttribute(reader, AtrNo.CogoCP_CPoint1);

			// Writes the four defining points as two CO lines.
			string dataStr1 = StringFormat(AddCOHead_CRLF("Int BB P1:{0:s} P2:{1:s}"), p1, p2);
			stringList.Add(dataStr1);
			string dataStr2 = StringFormat(AddCOHead_CRLF(" P3:{0:s} P4:{1:s}"), p3, p4);
			stringList.Add(dataStr2);

			return 0;
		}

		/// <summary>COGOInt2Lタグ：記録文字列に変換</summary>
		private static int OutputCogoInt2L(out List<string> stringList, XmlReader reader)
		{
			stringList = new List<string>();

			string mode1 = GetAttribute(reader, AtrNo.CogoCP_SLineDef1);
			string p1 = GetAttribute(reader, AtrNo.Coord_Point1);
			string p2 = GetAttribute(reader, AtrNo.Coord_Point2);
			Angle az1 = AngleParse(reader, AtrNo.CogoCP_Angle1);

			string mode2 = GetAttribute(reader, AtrNo.CogoCP_SLineDef2);
			string p3 = GetAttribute(reader, AtrNo.Coord_Point3);
			string p4 = GetAttribute(reader, AtrNo.Coord_Point4);
			Angle az2 = AngleParse(reader, AtrNo.CogoCP_Angle2);

			string cp1 = GetAttribute(reader, AtrNo.CogoCP_CPoint1);
			Angle ofa1 = AngleParse(reader, AtrNo.CogoCP_OfAngle1);
			Angle ofa2 = AngleParse(reader, AtrNo.CogoCP_OfAngle2);
			Distance ofd1 = DistanceParse(reader, AtrNo.CogoCP_OfLength1);
			Distance ofd2 = DistanceParse(reader, AtrNo.CogoCP_OfLength2);

			string str1 = string.Empty;
			string str3 = string.Empty;
			string dataStr1 = string.Empty;
			// PTPT defines the first line by two points. Any other mode uses a point and an
			// azimuth, with optional angle and distance offsets appended by GetCogoIntP1AngRecord.
			if (mode1 == "PTPT")
			{
				dataStr1 = StringFormat(AddCOHead_CRLF("Int BB P1:{0:s} P2:{1:s}"), p1, p2);
			}
			else
			{
				// AddCOHead is used without CRLF because GetCogoIntP1AngRecord may append " O/S:"
				// after formatting; the line ending is added afterwards.
				dataStr1 = GetCogoIntP1AngRecord(AddCOHead("Int BB P1:{0:s} AZ:{1:s}"), p1, az1, ofa1, ofd1);
                dataStr1 = AddCRLF(dataStr1);
			}
			stringList.Add(dataStr1);

			string dataStr2 = string.Empty;
			if (mode2 == "PTPT")
			{
				// Point labels in the second line continue the numbering of the first. After a
				// two-point line the next points are P3/P4; after a point-and-azimuth line they
				// are P2/P3.
				if (mode1 == "PTPT")
				{
					str1 = AddCOHead_CRLF(" P3:{0:s} P4:{1:s}");
				}
				else
				{
					str1 = AddCOHead_CRLF(" P2:{0:s} P3:{1:s}");
				}
				dataStr2 = StringFormat(str1, p3, p4);
			}
			else
			{
				if (mode1 == "PTPT")
				{
					str3 = AddCOHead(" P3:{0:s} AZ:{1:s}");
				}
				else
				{
					str3 = AddCOHead(" P2:{0:s} AZ:{1:s}");
				}
                dataStr2 = GetCogoIntP1AngRecord(str3, p3, az2, ofa2, ofd2);

                dataStr2 = AddCRLF(dataStr2);
			}
			stringList.Add(dataStr2);

			return 0;
		}

		#region 交点(複合)コマンド
		/// <summary>交点用文字列作成</summary>
		/// <param name="format">フォーマット文字列</param>
		/// <param name="p1">"O" or "PT1"</param>
		private static string GetCogoIntP1AngRecord(string format, string p1, Angle a1, Angle ofa, Distance ofd)
		{
			// An absent offset angle counts as 0, so the angle field always reads azimuth,
			// separator, offset. " +" is inserted for offsets of zero or more; a negative offset
			// gets only a space.
			Angle ofangle = 0.0;
			if (ofa != Angle.DataEmpty)
			{
				ofangle = ofa;
			}
			string plus = ((double)ofangle >= 0) ? " +" : " ";
			string dataStr = StringFormat(format, p1, ToStringOutput(a1).ToString() + plus + ToStringOutput(ofangle).ToString());
			// The distance offset is appended only when present.
			if (ofd != Distance.DataEmpty)
			{
				dataStr += " O/S:" + ToStringOutput(ofd);
			}
			return dataStr;
		}


		/// <summary>CogoIntCLタグ：記録文字列に変換</summary>
		private static int OutputCogoIntCL(out List<string> stringList, XmlReader reader)
		{
			stringList = new List<string>();

			string mode1 = GetAttribute(reader, AtrNo.CogoCP_SLineDef);
			string p1 = GetAttribute(reader, AtrNo.Coord_Point1);
			string p2 = GetAttribute(reader, AtrNo.Coord_Point2);
			Angle az1 = AngleParse(reader, AtrNo.CogoCP_Angle1);

			Angle ofa1 = AngleParse(reader, AtrNo.CogoCP_OfAngle1);
			Distance ofd1 = DistanceParse(reader, AtrNo.CogoCP_OfLength1);

			string p3 = GetAttribute(reader, AtrNo.CogoCP_CntPoint1);
			Distance radius = DistanceParse(reader, AtrNo.CogoCP_Radius1);

			string cp1 = GetAttribute(reader, AtrNo.CogoCP_CPoint1);
			string cp2 = GetAttribute(reader, AtrNo.CogoCP_CPoint2);

			// With PTPT the circle line is labelled P3; otherwise it is labelled P2, because the
			// first line then has one point. In both cases the circle's centre and radius come
			// from CntPoint1 and Radius1.
			if (mode1 == "PTPT")
			{
				string dataStr1 = StringFormat(AddCOHead_CRLF("Int BD P1:{0:s} P2:{1:s}"), p1, p2);
				stringList.Add(dataStr1);

				string dataStr2 = StringFormat(AddCOHead_CRLF("  P3:{0:s} HD:{1:s}"), p3, radius);
				stringList.Add(dataStr2);
			}
			else
			{
                string dataStr1 = GetCogoIntP1AngRecord(AddCOHead("Int BD P1:{0:s} AZ={1:s}"), p1, az1, ofa1, ofd1);
                dataStr1 = AddCRLF(dataStr1);
				stringList.Add(dataStr1);

				string dataStr2 = StringFormat(AddCOHead_CRLF("  P2:{0:s} HD:{1:s}"), p3, radius);
				stringList.Add(dataStr2);
			}

			return 0;
		}

		/// <summary>CogoInt2Cタグ：記録文字列に変換</summary>
		private static int OutputCogoInt2C(out List<string> stringList, XmlReader reader)
		{
			stringList = new List<string>();

			string cn1 = GetAttribute(reader, AtrNo.CogoCP_CntPoint1);
			Distance radius1 = DistanceParse(reader, AtrNo.CogoCP_Radius1);

			string cn2 = GetAttribute(reader, AtrNo.CogoCP_CntPoint2);
			Distance radius2 = DistanceParse(reader, AtrNo.CogoCP_Radius2);

			string cn3 = GetAttribute(reader, AtrNo.CogoCP_CPoint1);
			string cn4 = GetAttribute(reader, AtrNo.CogoCP_CPoint2);

			// Writes two lines, each holding a circle centre point and its radius.
			string dataStr1 = StringFormat(AddCOHead_CRLF("Int DD P1:{0:s} HD:{1:s}"),cn1, radius1);
			stringList.Add(dataStr1);

			string dataStr2 = StringFormat(AddCOHead_CRLF(" P2:{0:s} HD:{1:s}"), cn2, radius2);
			stringList.Add(dataStr2);

			return 0;
		}

		/// <summary>CogoIntPTタグ：記録文字列に変換</summary>
		private static int OutputCogoIntPT(out List<string> stringList, XmlReader reader)
		{
			stringList = new List<string>();

			string mode1 = GetAttribute(reader, AtrNo.CogoCP_SLineDef);
			string p1 = GetAttribute(reader, AtrNo.Coord_Point1);
			string p2 = GetAttribute(reader, AtrNo.Coord_Point2);
			Angle az1 = AngleParse(reader, AtrNo.CogoCP_Angle1);

			Angle ofa1 = AngleParse(reader, AtrNo.CogoCP_OfAngle1);
			Distance ofd1 = DistanceParse(reader, AtrNo.CogoCP_OfLength1);

			string p3 = GetAttribute(reader, AtrNo.Coord_Point3);
			string outName = GetAttribute(reader, AtrNo.CogoCP_CPoint1);

			
			// PTPT writes the line as two points; other modes write a point, azimuth and offsets.
			// The third point follows on its own line.
			if (mode1 == "PTPT")
			{
				string dataStr1 = StringFormat(AddCOHead_CRLF("Int PtLine P1:{0:s} P2:{1:s}"), p1, p2);
				stringList.Add(dataStr1);

				string dataStr2 = StringFormat(AddCOHead_CRLF(" P3:{0:s}"), p3);
				stringList.Add(dataStr2);
			}
			else
			{
                string dataStr1 = GetCogoIntP1AngRecord(AddCOHead("Int PtLine P1:{0:s} AZ:{1:s}"), p1, az1, ofa1, ofd1);
                dataStr1 = AddCRLF(dataStr1);
				stringList.Add(dataStr1);

				string dataStr2 = StringFormat(AddCOHead_CRLF(" P3:{0:s}"), p3);
				stringList.Add(dataStr2);
			}

			return 0;
		}
		#endregion

		/// <summary>Cogo2D-test(ofsのLength)タグ：記録文字列に変換</summary>
		private static int OutputCogoOfsLen(out List<string> stringList, XmlReader reader)
		{
			stringList = new List<string>();

			string selMethod = GetAttribute(reader, AtrNo.CogoCP_SLineDef);
			string p1 = GetAttribute(reader, AtrNo.Coord_Point1);
			string p2 = GetAttribute(reader, AtrNo.Coord_Point2);
			Angle az = AngleParse(reader, AtrNo.CogoCP_Angle1);
			Distance length = DistanceParse(reader, AtrNo.SvOfsL_Length);
			Distance offset = DistanceParse(reader, AtrNo.SvOfsL_Width);
			Distance dZ = DistanceParse(reader, AtrNo.SvOfsL_Height);
			// PTPT keeps both points and blanks the azimuth; any other mode blanks the second
			// point. Only the fields that define the line are printed, since StringFormat writes
			// empty values as nothing.
			if (selMethod == "PTPT")
			{
				az = Angle.DataEmpty;
			}
			else
			{
				p2 = null;
			}

			string dataStr1 = StringFormat(AddCOHead_CRLF("Line & O/S Pt1:{0:s} Pt2:{1:s} AZ:{2:s}"), p1, p2, az);
			stringList.Add(dataStr1);

			string dataStr2 = StringFormat(AddCOHead_CRLF("Sta={0:s}, O/S={1:s} dVD={2:s}"), length, offset, dZ);
			stringList.Add(dataStr2);

			return 0;
		}

		/// <summary>Cogo2D-test(Offsetのangle,Radius)タグ：記録文字列に変換</summary>
		private static int OutputCogoOfsAng(out List<string> stringList, XmlReader reader)
		{
			stringList = new List<string>();

			return 0;
		}

		/// <summary>Cogo2D-areaタグ：記録文字列に変換</summary>
		private static int OutputCogoArea(out List<string> stringList, XmlReader reader)
		{
			stringList = new List<string>();
			int count = 0;

			string area = GetAttribute(reader, AtrNo.CogoAra_AREA);
			Distance perim = DistanceParse(reader, AtrNo.CogoAra_PER);
			string name = GetAttribute(reader, AtrNo.MemoData);

			// Skips the Apex vertex children, counting each one. The loop ends on the first
			// non-Apex node, which is counted too and then passed over by the main loop's Read.
			while (reader.Read() && reader.LocalName == LogTools.CngTagName(TagNo.Apex))
			{
				count++;
			}
			count++;

			string format = AddCOHead_CRLF("Area Name:{0:s} Area:{1:s} Perim:{2:s}");
			// The logged area text is recomputed into the current display unit.
			area = ReCalcArea(area);
			string dataStr = StringFormat(format, name, area, perim);
			stringList.Add(dataStr);

			return count;
		}

		/// <summary>
		/// Text that is empty, or whose number is zero, is written as logged. A negative number
		/// gives NaN from Math.Sqrt, which also fails the test and falls through unchanged.
		/// </summary>
		private static string ReCalcArea(string input)
		{
			double length = GetLength(input);
			if (0 < length)
			{
				return ToStringArea(CalcArea(length));
			}
			return input;
		}

		/// <summary>
		/// Takes the number before the first whitespace and returns its square root, a side length
		/// in the log's distance unit. For example, "25.0 sqf" gives 5. Empty input gives -1.
		/// </summary>
		private static double GetLength(string input)
		{
			if (!string.IsNullOrEmpty(input))
			{
				Regex reg = new Regex("[\\s]");
				Match match = reg.Match(input);
				if (match.Success)
				{
					input = input.Substring(0, match.Index);
				}
				return Math.Sqrt(double.Parse(NumberDecimalSeparator.Replace(input)));
			}
			return -1.0;
		}

		/// <summary>
		/// Converts the side length from the log's unit to metres and squares it, giving square
		/// metres. For example, a side of 5 logged in feet is converted to metres first and then
		/// squared.
		/// </summary>
		private static Distance CalcArea(double sqrtLength)
		{
			Distance length;
			switch (XMLDistanceUnit)
			{
				case DistanceUnit.IFeet:
					length = Distance.IFeetToMeter(sqrtLength);
					break;
				case DistanceUnit.UFeet:
					length = Distance.UFeetToMeter(sqrtLength);
					break;
				case DistanceUnit.Meter:
				default:
					length = sqrtLength;
					break;
			}
			return length * length;
		}

		private static string ToStringArea(Distance input)
		{
			// Each conversion is applied twice because the value is an area, so the length factor
			// enters once for each dimension.
			switch (UIParts.ConstantData.DistanceUnit)
			{
				case DistanceUnit.IFeet:
					input = input.ToIFeet();
					input = input.ToIFeet();
					break;
				case DistanceUnit.UFeet:
					input = input.ToUFeet();
					input = input.ToUFeet();
					break;
			}

			// The value is rounded with the coordinate rounding setting, its decimal separator is
			// set to a period, and a unit suffix is added. sqF marks US feet and sqf international
			// feet.
			string temp = UIParts.RoundEx.ToString(input, DistanceUnit.Meter, UIParts.ConstantData.DistanceCoordinateRound, false);
			temp = NumberDecimalSeparator.ReplaceToPeriod(temp);

			switch (UIParts.ConstantData.DistanceUnit)
			{
				case DistanceUnit.Meter:
					temp += " sqm";
					break;
				case DistanceUnit.UFeet:
					temp += " sqF";
					break;
				case DistanceUnit.IFeet:
					temp += " sqf";
					break;
			}

			return temp;
		}

		/// <summary>FOBSBaseタグ：記録文字列に変換</summary>
		private static int OutputFobsBase(out List<string> stringList, XmlReader reader)
		{
			stringList = new List<string>();

			// Writes only the SS record, and nothing when no matching raw observation exists.
			string csss = CreateSSRecordString(reader);
			if (string.IsNullOrEmpty(csss))
			{
				stringList.Clear();
			}
			else
			{
				stringList.Add(csss);
			}

			return 0;
		}

		/// <summary>TargetSetタグ：記録文字列に変換</summary>
		private static int OutputTargetSet(out List<string> stringList, XmlReader reader)
		{
			stringList = new List<string>();

			// With mode false, the Temp/Press/Prism comment is written only when a value changed
			// since the last written one, or for the first target after construction.
			string ctar = CreateTargetRecordString(reader, false);
			stringList.Add(ctar);

			return 0;
		}

		/// <summary>OfsTapタグ：記録文字列に変換</summary>
		private static int OutputOfsTape(out List<string> stringList, XmlReader reader)
		{
			stringList = new List<string>();

			Distance lr = DistanceParse(reader, AtrNo.TSRawOfs_LftRgt);
			Distance fb = DistanceParse(reader, AtrNo.TSRawOfs_FwdBk);
			Distance ud = DistanceParse(reader, AtrNo.TSRawOfs_UpDwn);
			Distance csd = DistanceParse(reader, AtrNo.TSRawOfs_COSD);
			Angle cha = AngleParseHA(reader, AtrNo.TSRawOfs_COHA);
			Angle cva = AngleParseVA(reader, AtrNo.TSRawOfs_COVA);
			Distance cht = DistanceParse(reader, AtrNo.TSRawOfs_COHT);

			string opn = string.Empty;
			// opn receives the name of the raw observation's point, which is used in the O/S Msr
			// line.
			string crsss = CreateSSRecordString(reader, out opn);
			if (string.IsNullOrEmpty(crsss))
			{
				stringList.Clear();
				return 0;
			}
			stringList.Add(crsss);
			string tape = CreateOSMsrRecordString(opn, cht, csd, cha, cva);
			stringList.Add(tape);
			// The signs choose direction words and the magnitudes are written, so lr = -1.2 gives
			// LEFT=1.2. Zero counts as RIGHT, OUT and UP. The absolute values are doubles, which
			// StringFormat formats as distances.
			string crt1 = (0 <= (double)lr) ? "RIGHT" : "LEFT";
			string crt2 = (0 <= (double)fb) ? "OUT" : "IN";
			string crt3 = (0 <= (double)ud) ? "UP" : "DOWN";
			string csos = StringFormat(AddCOHead_CRLF("OFFSET:{0:s}={1:s} {2:s}={3:s} {4:s}={5:s}"), crt1, Math.Abs((double)lr), crt2, Math.Abs((double)fb), crt3, Math.Abs((double)ud));
			stringList.Add(csos);

			return 0;
		}

		/// <summary>OfsAngleタグ：記録文字列に変換</summary>
		private static int OutputOfsAngle(out List<string> stringList, XmlReader reader)
		{
			stringList = new List<string>();

			Distance csd = DistanceParse(reader, AtrNo.TSRawOfs_COSD);
			Angle cha = AngleParseHA(reader, AtrNo.TSRawOfs_COHA);
			Angle cva = AngleParseVA(reader, AtrNo.TSRawOfs_COVA);
			Distance cht = DistanceParse(reader, AtrNo.TSRawOfs_COHT);

			string opn = string.Empty;
			string css = CreateSSRecordString(reader, out opn);
			if (string.IsNullOrEmpty(css))
			{
				stringList.Clear();
				return 0;
			}
			stringList.Add(css);
			string osmr = CreateOSMsrRecordString(opn, cht, csd, cha, cva);
			stringList.Add(osmr);

			return 0;
		}

		/// <summary>OfsTargetタグ：記録文字列に変換</summary>
		private static int OutputOfsTarget(out List<string> stringList, XmlReader reader)
		{
			stringList = new List<string>();

			Distance p1to2 = DistanceParse(reader, AtrNo.TSRawOfs_P1P2);
			Distance p2to3 = DistanceParse(reader, AtrNo.TSRawOfs_P2Pt);
			Distance p1to2Calc = DistanceParse(reader, AtrNo.TSRawOfs_P1P2Calc);

			string css = CreateSSRecordString(reader);
			if (string.IsNullOrEmpty(css))
			{
				stringList.Clear();
				return 0;
			}
			stringList.Add(css);
			// Writes the measured P1-P2 distance with the computed one in brackets, then the
			// P2-to-target distance.
			string otgt = StringFormat(AddCOHead_CRLF("2Prism O/S: P1-P2={0:s}({1:s}) P2-Tgt={2:s}"), p1to2, p1to2Calc, p2to3);
			stringList.Add(otgt);

			return 0;
		}

		/// <summary>OfsHD タグ：記録文字列に変換</summary>
		private static int OutputOfsHD(out List<string> stringList, XmlReader reader)
		{
			stringList = new List<string>();

			Distance hd = DistanceParse(reader, AtrNo.TSRawOfs_AHD);

			string css = CreateSSRecordString(reader);
			if (string.IsNullOrEmpty(css))
			{
				stringList.Clear();
				return 0;
			}
			stringList.Add(css);
			string hdcod = StringFormat(AddCOHead_CRLF("Input HD:{0:s}"), hd);
			stringList.Add(hdcod);

			return 0;
		}

		/// <summary>OfsSDタグ：記録文字列に変換</summary>
		private static int OutputOfsSD(out List<string> stringList, XmlReader reader)
		{
			stringList = new List<string>();

			Distance sd = DistanceParse(reader, AtrNo.TSRawOfs_ASD);
			Distance csd = DistanceParse(reader, AtrNo.TSRawOfs_COSD);
			Angle cha = AngleParseHA(reader, AtrNo.TSRawOfs_COHA);
			Angle cva = AngleParseVA(reader, AtrNo.TSRawOfs_COVA);
			Distance cht = DistanceParse(reader, AtrNo.TSRawOfs_COHT);

			string opn = string.Empty;
			string css = CreateSSRecordString(reader, out opn);
			if (string.IsNullOrEmpty(css))
			{
				stringList.Clear();
				return 0;
			}
			stringList.Add(css);
			string osmr = CreateOSMsrRecordString(opn, cht, csd, cha, cva);
			stringList.Add(osmr);
			string ssd = StringFormat(AddCOHead_CRLF("Input +SD:{0:s}"), sd);
			stringList.Add(ssd);

			return 0;
		}

		/// <summary>OfsCylinderタグ：記録文字列に変換</summary>
		private static int OutputOfsCylinder(out List<string> stringList, XmlReader reader)
		{
			stringList = new List<string>();

			Distance csd = DistanceParse(reader, AtrNo.TSRawOfs_COSD);
			Angle cha = AngleParseHA(reader, AtrNo.TSRawOfs_COHA);
			Angle cva = AngleParseVA(reader, AtrNo.TSRawOfs_COVA);
			Distance cht = DistanceParse(reader, AtrNo.TSRawOfs_COHT);
			Distance sd = DistanceParse(reader, AtrNo.TSRawOfs_ASD);
			Angle ha1 = AngleParseHA(reader, AtrNo.TSRawOfs_HA1);
			Angle ha2 = AngleParseHA(reader, AtrNo.TSRawOfs_HA2);
			Angle va1 = AngleParseVA(reader, AtrNo.TSRawOfs_VA1);
			Angle va2 = AngleParseVA(reader, AtrNo.TSRawOfs_VA2);
			Distance radi = DistanceParse(reader, AtrNo.TSRawOfs_Radius);

			// The station field of both PT lines is written as zero.
			Distance sta = (Distance)0.0;

			string opn = string.Empty;
			string css = CreateSSRecordString(reader, out opn);
			if (string.IsNullOrEmpty(css))
			{
				stringList.Clear();
				return 0;
			}
			stringList.Add(css);
			string ofr1 = StringFormat(AddCOHead_CRLF("PT1,{0:s},{1:s},{2:s},{3:s}"), cht, sta, ha1, va1);
			stringList.Add(ofr1);
			string ofr2 = StringFormat(AddCOHead_CRLF("PT2,{0:s},{1:s},{2:s},{3:s}"), cht, sta, ha2, va2);
			// The PT2 line is written only when both of its angles exist. The +SD line below is
			// written only when SD is present and non-zero.
			if (ha2 != Angle.DataEmpty && va2 != Angle.DataEmpty)
			{
				stringList.Add(ofr2);
			}
			string osmr = CreateOSMsrRecordString(opn, cht, csd, cha, cva);
			stringList.Add(osmr);
			string ssd = StringFormat(AddCOHead_CRLF("Input +SD:{0:s}"), sd);
			if (sd != Distance.DataEmpty && sd != (Distance)0.0)
			{
				stringList.Add(ssd);
			}
			string ofrr = StringFormat(AddCOHead_CRLF("Radius of circle {0:s}"), radi);
			stringList.Add(ofrr);

			return 0;
		}

		/// <summary>StnSetKptsタグ：記録文字列に変換</summary>
		private static int OutputStnSetKpt(out List<string> stringList, XmlReader reader)
		{
			stringList = new List<string>();
			int cnt = 0;
			DateTime time;
			Angle bs, az;
			// GetInstBSAZ must run before the lookup, because it sets XMLAngleBS0, which every
			// later HA conversion for this station uses.
			GetInstBSAZ(reader, out time, out bs, out az);

			// A matching station also replaces the raw-observation list used for SS lookups.
			// Without one, nothing is written here, and the following TargetSet element is handled
			// by the main loop on its own.
			DbStation dbStation = FindDbStationFromRecordTime(time);
			if (dbStation != null)
			{
				List<string> records = new List<string>();

				string n, e;
				GetStationName(dbStation, out n, out e);
				//記録文字列に変換
				string st = m_Instance.CreateSTRecordString(dbStation, az, bs, e);
				records.Add(st);
				// Builds F1, plus F2 when both faces exist, for the backsight point named e.
				string f12 = m_Instance.CreateF1RecordString(reader, e, false);
				records.Add(f12);

				// The TargetSet element after the setup is read here with mode true, so its
				// comment is always written, and it is placed before the ST and F1 lines.
				string targeSet = ReadTargetSet_CreateTargetRecordString(reader, ref cnt);
				stringList.Add(targeSet);
				stringList.AddRange(records);
			}

			return cnt;
		}

		/// <summary>器械点設置方法-既知点：記録文字列に変換</summary>
		private static void GetInstBSAZ(XmlReader reader, out DateTime time, out Angle bs, out Angle az)
		{
			// The AZ attribute orients every later HA; when it is absent, BS is used as the
			// azimuth. For a backsight-zero export, the BS angle passed on to ST becomes 0.
			time = ConvertToDateTime(reader, AtrNo.StnData_OT);
			bs = AngleParse(reader, AtrNo.StnData_BS);

			az = AngleParse(reader, AtrNo.StnData_AZ);
			if (az == Angle.DataEmpty)
			{
				az = bs;
			}
			// This is set whether or not a station is found afterwards, so it affects every
			// following element.
			XMLAngleBS0 = az;
			if (m_param.H0Direction == AngleH0Direction.BackSight)
			{
				bs = 0.0;
			}
		}

		/// <summary>器械点設置方法-一方向標定法：記録文字列に変換</summary>
		private static int OutputStnSetRsct(out List<string> stringList, XmlReader reader)
		{
			stringList = new List<string>();
			int cnt = 0;
			List<string> rsct = new List<string>();
			List<string> rsctPerpl = new List<string>();

			string bp = GetAttribute(reader, AtrNo.StnData_BP);
			DateTime time;
			Angle bs, az;
			GetInstBSAZ(reader, out time, out bs, out az);
			Distance stdN = DistanceParse(reader, AtrNo.StnRsct_stdN);
			Distance stdE = DistanceParse(reader, AtrNo.StnRsct_stdE);
			Distance stdZ = DistanceParse(reader, AtrNo.StnRsct_stdZ);
			// Reads each known-point child, building its F1 record and a residual comment. The
			// loop stops on the first other node, which is counted.
			while (reader.Read() && reader.LocalName == LogTools.CngTagName(TagNo.StnKwnp))
			{
				cnt++;
				string kpn = GetAttribute(reader, AtrNo.StnRsct_KPoint);
				Angle dHA = AngleParse(reader, AtrNo.StnRsct_dHA);
				Distance dVD = DistanceParse(reader, AtrNo.StnRsct_dVD);
				Distance dHD = DistanceParse(reader, AtrNo.StnRsct_dHD);
				string fStr = m_Instance.CreateF1RecordString(reader, kpn, false);
				rsct.Add(fStr);
				string str = StringFormat(AddCOHead_CRLF("{0:s}:dHA={1:s} dVD={2:s} dHD={3:s}"), kpn, dHA, dVD, dHD);
				rsctPerpl.Add(str);
			}
			cnt++;
			// A resection without known points throws ERR_NODATA, even before the station lookup.
			if (rsct.Count == 0)
			{
				throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_NODATA);
			}

			// The standard deviations are swapped for EN coordinate order in the same way as the
			// coordinates.
			CheckCoordOrder(ref stdN, ref stdE);
			DbStation dbStation = FindDbStationFromRecordTime(time);
			if (dbStation != null)
			{
				string ip, n;
				GetStationName(dbStation, out ip, out n);

				// Output order is: start comment, known-point observations, RE with the station's
				// coordinates, residuals, standard deviations, target comment, ST. The target set
				// is read from the node after the one that ended the known-point loop.
				string fStr = StringFormat(AddCOHead_CRLF("Start of Resection"));
				stringList.Add(fStr);

				foreach (string oaa in rsct)
				{
					stringList.Add(oaa);
				}

				Distance ni = dbStation.Ni;
				Distance ei = dbStation.Ei;
				CheckCoordOrder(ref ni, ref ei);
				string re = m_Instance.CreateRERecordString(ip, ni, ei, dbStation.Zi);
				stringList.Add(re);

				foreach (string oaa in rsctPerpl)
				{
					stringList.Add(oaa);
				}
				string dd = StringFormat(AddCOHead_CRLF("Std Dev of Coords: X:{0:s} Y:{1:s} Z:{2:s}"), stdN, stdE, stdZ);
				stringList.Add(dd);

				string targeSet = ReadTargetSet_CreateTargetRecordString(reader, ref cnt);
				stringList.Add(targeSet);

				// When present, bp from the BP attribute replaces the backsight name in the ST
				// record.
				string st = m_Instance.CreateSTRecordString(dbStation, az, bs, bp);
				stringList.Add(st);
			}

			return cnt;
		}

		/// <summary>器械点設置方法-BM指定：記録文字列に変換</summary>
		private static int OutputStnSetBM(out List<string> stringList, XmlReader reader)
		{
			stringList = new List<string>();

			string merp = GetAttribute(reader, AtrNo.Coord_Point);
			Distance zi = DistanceParse(reader, AtrNo.StnData_Zi);
			string method = GetAttribute(reader, AtrNo.StnData_BenDesignMethod);
			Distance hi = DistanceParse(reader, AtrNo.StnData_HI);
			string str = string.Empty;
			// INSTHEIGHT reports the computed instrument height; any other or absent method
			// reports the computed station elevation.
			if (method != null && method == "INSTHEIGHT")
			{
				str = StringFormat(AddCOHead_CRLF("Remote BM Calc.HI={0:s} -Stn Point Updated"), hi);
			}
			else
			{
				str = StringFormat(AddCOHead_CRLF("Remote BM Calc.Z={0:s} -Stn Point Updated"), zi);
			}
			stringList.Add(str);

			return 0;
		}

		/// <summary>器械点設置方法-BS Measure or Check：記録文字列に変換</summary>
		private static int OutputStnSetBS(out List<string> stringList, XmlReader reader)
		{
			stringList = new List<string>();

			Angle hncp = AngleParseHA(reader, AtrNo.StnBS_NewBSH);
			Angle hocp = AngleParseVA(reader, AtrNo.StnBS_OldBSH);
			DateTime time = ConvertToDateTime(reader, AtrNo.TSRaw_OT);
			// The time is the logged OT as HH:mm:ss. An absent OT gives DateTime.MinValue, which
			// prints as 00:00:00.
			string nm = StringFormat(AddCOHead_CRLF("BSchk HA={0:s} Reset to HA={1:s} {2:s}"), hocp, hncp, time.ToString("HH:mm:ss"));
			stringList.Add(nm);

			return 0;
		}

		/// <summary>器械点設置方法-方法KLN[CIn Entry] COD:KLN.InArgs[1] COD:KLN.InArgs[2]</summary>
		private static int OutputStnSetKln(out List<string> stringList, XmlReader reader)
		{
			stringList = new List<string>();
			int cnt = 0;
			DateTime time;
			Angle bs, az;
			GetInstBSAZ(reader, out time, out bs, out az);

			Distance dHD = DistanceParse(reader, AtrNo.StnRsct_dHD);
			Distance dZ = DistanceParse(reader, AtrNo.StkData_dZ);
			Distance hd = DistanceParse(reader, AtrNo.StnKln_HD);
			Distance vd = DistanceParse(reader, AtrNo.StnKln_VD);
			string method = GetAttribute(reader, AtrNo.StnKln_StdAxInstMethod);

			DbStation dbStation = FindDbStationFromRecordTime(time);
			if (dbStation != null)
			{
				string bp, stn;
				GetStationName(dbStation, out bp, out stn);

				Distance ni = dbStation.Ni;
				Distance ei = dbStation.Ei;
				CheckCoordOrder(ref ni, ref ei);
				// The RE record uses the station's own point name and coordinates.
				string re = m_Instance.CreateRERecordString(bp, ni, ei, dbStation.Zi);
				stringList.Add(re);

				string statementBeg = StringFormat(AddCOHead_CRLF("Start of KnownLine"));
				stringList.Add(statementBeg);

				string kln1 = string.Empty;
				// Each known-point child is read in turn. A missing or differently named child
				// leaves an empty string, but its node is still consumed and counted.
				if (reader.Read() && reader.LocalName == LogTools.CngTagName(TagNo.StnKwnp1))
				{
					string kpn = GetAttribute(reader, AtrNo.StnKpt_KPoint);
					kln1 = CreateStnSetKlnF1RecordString(reader, kpn);//記録文字列に変換
				}
				cnt++;
				stringList.Add(kln1);

				string kln2 = string.Empty;
				if (reader.Read() && reader.LocalName == LogTools.CngTagName(TagNo.StnKwnp2))
				{
					string kpn = GetAttribute(reader, AtrNo.StnKpt_KPoint);
					kln2 = CreateStnSetKlnF1RecordString(reader, kpn);//記録文字列に変換
				}
				cnt++;
				stringList.Add(kln2);

				// One more node is consumed after the second known point.
				reader.Read();
				cnt++;

				string klncod = string.Empty;
				// COD writes the differences dHD and dZ; other methods write the measured HD and
				// VD.
				if (method == "COD")
				{
					klncod = StringFormat(AddCOHead_CRLF("P1-P2 dHD={0:s} dZ={1:s}"), dHD, dZ);
				}
				else
				{
					klncod = StringFormat(AddCOHead_CRLF("P1-P2 HD={0:s} VD={1:s}"), hd, vd);
				}
				stringList.Add(klncod);

				string targeSet = ReadTargetSet_CreateTargetRecordString(reader, ref cnt);
				stringList.Add(targeSet);

				string st = m_Instance.CreateSTRecordString(dbStation, az, bs, null);
				stringList.Add(st);
			}

			return cnt;
		}

		/// <summary>高さ標高の設定-既知点 記録文字列作成</summary>
		private static string CreateStnSetKlnF1RecordString(XmlReader reader, string pn)
		{
			// Uses the same face logic as CreateF1RecordString, but the reflector height comes
			// from StnKpt_HT and the single-face fallback reads the StnKpt_ attributes.
			Distance ht = DistanceParse(reader, AtrNo.StnKpt_HT);		//反射鏡高
			Distance sd = DistanceParse(reader, AtrNo.TSRaw_SD1);
			Angle ha = AngleParseHA(reader, AtrNo.TSRaw_HA1);
			Angle va = AngleParseVA(reader, AtrNo.TSRaw_VA1);
			string s_t = GetAttribute(reader, AtrNo.TSRaw_OT1);

			bool isF2 = true;
			if (ha == Angle.DataEmpty || va == Angle.DataEmpty || s_t == null || s_t == string.Empty)
			{
				isF2 = false;
				ha = AngleParseHA(reader, AtrNo.StnKpt_HA);
				va = AngleParseVA(reader, AtrNo.StnKpt_VA);
				sd = DistanceParse(reader, AtrNo.StnKpt_SD);
				s_t = GetAttribute(reader, AtrNo.StnKpt_OT);
			}
			DateTime time = ConvertToDateTime(s_t);

			string fwrd = ObveDex.Mobile.App.StringTools.GetAngleFaceString(va, AngleV0Direction.Zenith);
			string pris = CreatePrisimConstString(reader);
			string f1 = m_Instance.CreateF1F2RecordString(fwrd, null, pn, ht, sd, ha, va, time);
			string result = pris + f1;
			string record = result;

			if (isF2)
			{
				DateTime localTime = DateTime.Now;
				string f2 = CreateStnSetKlnF2RecordString(reader, pn, ref localTime);

				// The face observed first is written first. localTime starts at Now and changes
				// only when an F2 record exists.
				record = (DateTime.Compare(time, localTime) < 0) ? result + f2 : f2 + result;
			}

			return record;
		}

		/// <summary>高さ標高の設定-既知点 記録文字列作成</summary>
		private static string CreateStnSetKlnF2RecordString(XmlReader reader, string pn, ref DateTime time)
		{
			Distance ht = DistanceParse(reader, AtrNo.StnKpt_HT);		//反射鏡高
			Distance sd = DistanceParse(reader, AtrNo.TSRaw_SD2);
			Angle ha = AngleParseHA(reader, AtrNo.TSRaw_HA2);
			Angle va = AngleParseVA(reader, AtrNo.TSRaw_VA2);
			string s_t = GetAttribute(reader, AtrNo.TSRaw_OT2);

			if (ha == Angle.DataEmpty || va == Angle.DataEmpty || s_t == null || s_t == string.Empty)
			{
				return string.Empty;
			}

			time = ConvertToDateTime(s_t);

			string fwrd = "F2";
			string pris = CreatePrisimConstString(reader);
			string f1 = m_Instance.CreateF1F2RecordString(fwrd, null, pn, ht, sd, ha, va, time);
			return (pris + f1);
		}

		/// <summary>器械点設置方法-既知点無しBSなし：記録文字列に変換</summary>
		private static int OutputStnSetQuick(out List<string> stringList, XmlReader reader)
		{
			stringList = new List<string>();
			int cnt = 0;
			DateTime time;
			Angle bs, az;
			GetInstBSAZ(reader, out time, out bs, out az);

			DbStation dbStation = FindDbStationFromRecordTime(time);
			if (dbStation != null)
			{
				string str = ReadTargetSet_CreateTargetRecordString(reader, ref cnt);
				stringList.Add(str);

				string csast = StringFormat(AddCOHead_CRLF("HA set in Quick Station"));
				stringList.Add(csast);

				string st = m_Instance.CreateSTRecordString(dbStation, az, bs, null);
				stringList.Add(st);
			}

			return cnt;
		}

		/// <summary>器械点設置方法-既知点無しBSあり：記録文字列に変換</summary>
		private static int OutputStnSetBase(out List<string> stringList, XmlReader reader)
		{
			stringList = new List<string>();
			int cnt = 0;

			// GetInstBSAZ is not called here, so the backsight azimuth from earlier elements stays
			// in effect.
			DbStation dbStation = FindDbStationFromRecordTime(ConvertToDateTime(reader, AtrNo.StnData_OT));
			if (dbStation != null)
			{
				string str = ReadTargetSet_CreateTargetRecordString(reader, ref cnt);
				stringList.Add(str);

				Distance ni = dbStation.Ni;
				Distance ei = dbStation.Ei;
				string label1 = "N";
				string label2 = "E";
				// Labels start as N/E and follow the coordinate label setting; the values are
				// swapped for EN order.
				GetCoordLabel(ref label1, ref label2, ref ni, ref ei);

				string bse = StringFormat(AddCOHead_CRLF("Base XYZ HI={0:s} {4}={1:s} {5}={2:s} Z={3:s}"), dbStation.Hi, ni, ei, dbStation.Zi, label1, label2);
				stringList.Add(bse);
			}

			return cnt;
		}

		/// <summary>器械点設置方法-方法AngDist[I] EasyStnInArgs.Angle[I]</summary>
		private static int OutputStnSetAngDist(out List<string> stringList, XmlReader reader)
		{
			stringList = new List<string>();
			int cnt = 0;
			DateTime time;
			Angle bs, az;
			GetInstBSAZ(reader, out time, out bs, out az);

			DbStation dbStation = FindDbStationFromRecordTime(time);
			if (dbStation != null)
			{
				string str = ReadTargetSet_CreateTargetRecordString(reader, ref cnt);
				stringList.Add(str);

				string statm = StringFormat(AddCOHead_CRLF("HA set in AngleDistance Station"));
				stringList.Add(statm);

				string st = m_Instance.CreateSTRecordString(dbStation, az, bs, null);
				stringList.Add(st);
			}

			return cnt;
		}

		/// <summary>器械点設置-観測から記録した器械点(StnPoint)：記録文字列に変換</summary>
		private static int OutputStnPoint(out List<string> stringList, XmlReader reader)
		{
			stringList = new List<string>();
			// The record names its values otherwise than the StnData_ tags: the backsight HA is
			// the azimuth that orients the later readings, as GetInstBSAZ keeps it.
			Angle az = AngleParse(reader, AtrNo.BackSight);
			XMLAngleBS0 = az;

			// The station is matched by its setup date, and the ST record takes the backsight
			// angle and name directly from the element.
			DbStation dbStation = FindDbStationFromRecordTime(ConvertToDateTime(reader, AtrNo.StnSetupDate));
			if (dbStation != null)
			{
				stringList.Add(m_Instance.CreateSTRecordString(dbStation, az, AngleParse(reader, AtrNo.BackSightAngle), GetAttribute(reader, AtrNo.BackSightName)));
			}

			return 0;
		}

		/// <summary>任意の方位で測定した結果値：記録文字列に変換</summary>
		private static int OutputHASet(out List<string> stringList, XmlReader reader)
		{
			stringList = new List<string>();

			Angle ha = AngleParse(reader, AtrNo.TSRaw_HA);
			// Writes only a fixed comment; the current orientation is kept.
			string seto = AddCOHead_CRLF("Use current orientation.");
			stringList.Add(seto);

			return 0;
		}

		/// <summary>Memoとゾーン切り替え：記録文字列に変換</summary>
		private static int OutputMemo(out List<string> stringList, XmlReader reader)
		{
			stringList = new List<string>();

			string memo = GetAttribute(reader, AtrNo.MemoData);
			// Writes the memo text as a CO line. An absent memo gives a line holding only the CO
			// prefix.
			string co = StringFormat(AddCOHead_CRLF("{0:s}"), memo);
			stringList.Add(co);

			return 0;
		}

		/// <summary>ヘッダー記録文字列の作成：記録文字列に変換</summary>
		protected static string CreateHeaderDescriptionRecordString()
		{
			return StringFormat(AddCOHead_CRLF("Description:{0:s}"), string.Empty);
		}

		/// <summary>ヘッダー記録文字列の作成：記録文字列に変換</summary>
		protected static string CreateHeaderClientRecordString()
		{
			return StringFormat(AddCOHead_CRLF("Client:{0:s}"), string.Empty);
		}

		/// <summary>ヘッダー記録文字列の作成：記録文字列に変換</summary>
		private static string CreateHeaderCommentsRecordString()
		{
			return StringFormat(AddCOHead_CRLF("Comments:{0:s}"), string.Empty);
		}

		protected static string CreateHeaderDownloadedRecordString()
		{
			string input3 = AddCOHead_CRLF("Downloaded {0:s} {1:s}");
			// The download time is the moment of export. The date is written as day, three-letter
			// English month and four-digit year, using the invariant culture.
			DateTime dt = DateTime.Now;
			string input1 = ConvertToDateString(dt);
			string input2 = dt.ToString("HH:mm:ss");
			return StringFormat(input3, input1, input2);
		}

		protected static string CreateHeaderSoftVerRecordString(string soft, string ver)
		{
			return StringFormat(AddCOHead_CRLF("Software: {0:s} version: {1:s}"), soft, ver);
		}

		protected static string CreateHeaderInstrumentRecordString(string inst)
		{
			return StringFormat(AddCOHead_CRLF("Instrument: {0:s}"), inst);
		}

		protected static List<string> CreateHeaderUnitRecordStringList()
		{
			string dun, aun, cod, za0, ha0, va0;
			GetOutputUnitStr(out dun, out aun, out cod, out za0, out ha0, out va0);

			List<string> list = new List<string>();
			string input1 = StringFormat(AddCOHead_CRLF("Dist Units: {0:s}"), dun);
			list.Add(input1);
			string input2 = StringFormat(AddCOHead_CRLF("Angle Units: {0:s}"), aun);
			list.Add(input2);
			string input6 = StringFormat(AddCOHead_CRLF("Zero azimuth: {0:s}"), za0);
			list.Add(input6);
			string input7 = StringFormat(AddCOHead_CRLF("Zero VA: {0:s}"), va0);
			list.Add(input7);
			// Projection and C&R correction lines appear only for the four GSI formats; zero is
			// written as OFF and any other value as ON.
			ExportFormat format = m_param.ExportFormat;
			switch(format)
			{
				case ExportFormat.BellerioGSIHV:
				case ExportFormat.BellerioGSIHVZ:
				case ExportFormat.BellerioGSINEZ:
				case ExportFormat.BellerioGSINEZHV:
						{
							string input3 = AddCOHead_CRLF("Projection correction: {0:s}");
							string pro = (m_param.Projection == 0) ? "OFF" : "ON";
							string input3_0 = string.Format(input3, pro);
							list.Add(input3_0);
							string input4 = AddCOHead_CRLF("C&R correction: {0:s}");
							string cn = (m_param.CR == 0) ? "OFF" : "ON";
							string input4_0 = string.Format(input4, cn);
							list.Add(input4_0);
						}
						break;
			}
			string input5 = StringFormat(AddCOHead_CRLF("Coord Order: {0:s}"), cod);
			list.Add(input5);

			// The HA raw data line appears only for the three raw formats listed.
			switch(m_param.ExportFormat)
			{
				case ExportFormat.Bellerio_Raw:
				case ExportFormat.SDR2x_Raw:
				case ExportFormat.SDR33_Raw:
					string input8 = StringFormat(AddCOHead_CRLF("HA Raw data: {0:s}"), ha0);
					list.Add(input8);
					break;
			}

			return list;
		}

		protected static string CreateHeaderTiltRecordString(string tilt)
		{
			return StringFormat(AddCOHead_CRLF("Tilt Correction:  {0:s}"), tilt);
		}

		protected static string CreateHeaderJobCreatedRecordString(string date, string spn)
		{
			string input3 = AddCOHead_CRLF(" {0:s} <JOB> Created {1:s} {2:s}");
			// An absent creation date falls back to the current time.
			DateTime dateTime = (date != null) ? ConvertToDateTime(date) : DateTime.Now;
			string input1 = ConvertToDateString(dateTime);
			string input2 = dateTime.ToString("HH:mm:ss");
			return StringFormat(input3, spn, input1, input2);
		}

		protected static string CreatePrisimConstString(XmlReader reader)
		{
			string pc = GetAttribute(reader, AtrNo.TSRaw_PrismConst);
			Distance sd = DistanceParse(reader, AtrNo.TSRaw_SD);
			DateTime time = ConvertToDateTime(reader, AtrNo.TSRaw_OT);
			// A prism and weather comment precedes a measurement only when it has a slope
			// distance, its prism constant differs from the last written one, and both temperature
			// and pressure are known. The constant is stored unless it is the empty string.
			if (sd != Distance.DataEmpty && pc != XMLPrismConst && XMLTemperature != Temperature.DataEmpty && XMLPressure != Pressure.DataEmpty)
			{
				string str = CreatePrisimConstString(XMLTemperature, XMLPressure, pc, time);
				if(pc != string.Empty)
				{
					XMLPrismConst = pc;
				}
				return str;
			}
			return string.Empty;
		}

		private static string CreatePrisimConstString(Temperature tmp, Pressure prs, string pc, DateTime time)
		{
			string input1 = StringFormat(AddCOHead_CRLF("Temp:{0:s} Press:{1:s} Prism:{2:s} {3:s} {4:s}"), tmp, prs, pc, ConvertToDateString(time), time.ToString("HH:mm:ss"));
			return input1;
		}

		/// <summary>Crt：記録文字列に変換</summary>
		protected virtual string CreateCCRecordString(DbCoordBase dbCoord)
		{
			string pn = dbCoord.PointCtrl.PointName;
			int pointType = dbCoord.PointType;
			DataSource dataSource = dbCoord.DataSource;
			Distance n = dbCoord.CoordValue.N;
			Distance e = dbCoord.CoordValue.E;
			Distance z = dbCoord.CoordValue.Z;
			string cd = dbCoord.PointCtrl.FCode;
			CheckCoordOrder(ref n, ref e);

			// Station points write CC unless their data source is Base. Reference, backsight and
			// control points write nothing. Every other type writes MP unless its source is
			// Upload; those are left to the UP records built from ListCoordUpload.
			switch(pointType)
			{
				case (int)PointTypeCode.Station:			//器械点
					if(dataSource == DataSource.Base)
					{
						break;
					}
					else
					{
						return CreateCCRecordString(pn, n, e, z, cd, false);
					}
				case (int)PointTypeCode.ReferencePoint:
				case (int)PointTypeCode.BackSight:
				case (int)PointTypeCode.ControlPoint:
					break;
				default:
					if(dataSource == DataSource.Upload)
					{
						break;
					}
					else
					{
						return CreateCCRecordString(pn, n, e, z, cd, true);
					}
			}
			// Excluded points give an empty string, and callers add it as it is.
			return string.Empty;
		}

		private static string CreateCCRecordString(string pn, Distance n, Distance e, Distance z, string cd, bool mode)
		{
			IsExsitData = true;
			// Sets IsExsitData only when a record is actually built. The second field is passed as
			// null and so stays empty, and mode chooses between the CC and MP prefixes.
			return StringFormat(AddCRLF(((!mode)?"CC,":"MP,") + "{0:s},{1:s},{2:s},{3:s},{4:s},{5:s}"), pn, null, n, e, z, cd);
		}

		/// <summary>Up：記録文字列に変換</summary>
		protected virtual string CreateUPRecordString(DbCoordBase dbCoord)
		{
			IsExsitData = true;
			string pn = dbCoord.PointCtrl.PointName;
			int pointType = dbCoord.PointType;
			DataSource dataSource = dbCoord.DataSource;
			Distance n = dbCoord.CoordValue.N;
			Distance e = dbCoord.CoordValue.E;
			Distance z = dbCoord.CoordValue.Z;
			string cd = dbCoord.PointCtrl.FCode;
			CheckCoordOrder(ref n, ref e);

			// Same field layout as CC and MP: name, empty field, the coordinate pair in export
			// order, Z and feature code.
			return StringFormat(AddCRLF("UP,{0:s},{1:s},{2:s},{3:s},{4:s},{5:s}"), pn, null, n, e, z, cd);
		}

		/// <summary>Ss：記録文字列に変換</summary>
		private static string CreateSSRecordString(XmlReader reader)
		{
			string pn = string.Empty;
			return CreateSSRecordString(reader, out pn);
		}

		/// <summary>Ss：記録文字列に変換</summary>
		private static string CreateSSRecordString(XmlReader reader, out string pn)
		{
			pn = string.Empty;
			
			// Looks up the raw observation by the element's OT in the current station's list. When
			// none matches it returns an empty string, which handlers treat as writing nothing for
			// the element.
			DateTime time = ConvertToDateTime(reader, AtrNo.TSRaw_OT);
			DbTSRawData dbTSRawData = FindDbTSRawDataFromRecordTime(time);
			if (dbTSRawData != null)
			{
				return m_Instance.CreateSSRecordString(reader, ref pn, time, dbTSRawData);
			}
			else
			{
				return string.Empty;
			}
		}

		/// <summary>Ss：記録文字列に変換</summary>
		protected virtual string CreateSSRecordString(XmlReader reader, ref string pn, DateTime time, DbTSRawData dbTSRawData)
		{
			string pris = CreatePrisimConstString(reader);
			string ss = AddCRLF("SS,{0:s},{1:s},{2:s},{3:s},{4:s},{5:s},{6:s}");
			// Control points use the CP layout, whose extra empty third field shifts the remaining
			// values one place to the right.
			if (dbTSRawData.PointType == (int)PointTypeCode.ControlPoint)
			{
				ss = AddCRLF("CP,{0:s},,{1:s},{2:s},{3:s},{4:s},{5:s},{6:s}");
			}

			string cod = string.Empty;
			// pn and cod keep their incoming values when the point ID has no name row.
			GetPointNameAndFCode(dbTSRawData.PointID, ref pn, ref cod);
			// ConvertHAToView subtracts the backsight azimuth for a backsight-zero export.
			// ConvertVAToView re-expresses a zenith angle for the Horizontal or Compass setting.
			Angle ha = ConvertHAToView(dbTSRawData.HA, m_param.H0Direction, XMLAngleBS0);
			Angle va = ConvertVAToView(dbTSRawData.VA, m_param.V0Direction);
			string str = pris + StringFormat(ss, pn, dbTSRawData.Ht, dbTSRawData.SD, ha, va, time.ToString("HH:mm:ss"), cod);

			string resultStr = str;
			// When face-1 attributes exist, the F1/F2 records are placed before the SS line. The
			// ss flag makes CreateF1RecordString return empty rather than fall back to single-face
			// values.
			if (AngleParse(reader, AtrNo.TSRaw_HA1) != Angle.DataEmpty)
			{
				resultStr = CreateF1RecordString(reader, pn, true) + str;
			}

			return resultStr;
		}

		/// <summary>So：記録文字列に変換</summary>
		protected virtual string CreateSORecordString(XmlReader reader, DateTime time, DbTSRawData dbTSRawData)
		{
			// The second field is the design point from the element's Coord_Point attribute; the
			// first is the observed point's name.
			string pn = GetAttribute(reader, AtrNo.Coord_Point);
			string opn = GetPointName(dbTSRawData.PointID);
			string ss = AddCRLF("SO,{0:s},{1:s},{2:s},{3:s},{4:s},{5:s},{6:s},{7:s}");

			Angle ha = ConvertHAToView(dbTSRawData.HA, m_param.H0Direction, XMLAngleBS0);
			Angle va = ConvertVAToView(dbTSRawData.VA, m_param.V0Direction);
			return CreatePrisimConstString(reader) + StringFormat(ss, opn, pn, dbTSRawData.Ht, dbTSRawData.SD, ha, va, time.ToString("HH:mm:ss"), null);
		}

		/// <summary>F1：記録文字列に変換</summary>
		protected virtual string CreateF1RecordString(XmlReader reader, string pn, bool ss)
		{
			Distance ht = DistanceParse(reader, AtrNo.TSRaw_HT);		//反射鏡高
			Distance sd = DistanceParse(reader, AtrNo.TSRaw_SD1);
			Angle ha = AngleParseHA(reader, AtrNo.TSRaw_HA1);
			Angle va = AngleParseVA(reader, AtrNo.TSRaw_VA1);
			string s_t = GetAttribute(reader, AtrNo.TSRaw_OT1);
			
			//必須データパラメータが存在しない場合は、代替パラメータを参照
			bool isf2 = true;
			if(ha == Angle.DataEmpty || va == Angle.DataEmpty || s_t == null || s_t == string.Empty)
			{
				isf2 = false;
				// For SS records the fallback is not used, because the SS line already carries the
				// single-face values.
				if (ss)
				{
					return string.Empty;
				}
				ha = AngleParseHA(reader, AtrNo.TSRaw_HA);
				va = AngleParseVA(reader, AtrNo.TSRaw_VA);
				sd = DistanceParse(reader, AtrNo.TSRaw_SD);
				s_t = GetAttribute(reader, AtrNo.TSRaw_OT);
			}

			DateTime time = ConvertToDateTime(s_t);
			// The face label is derived from VA, taken with zenith zero.
			string fwrd = ObveDex.Mobile.App.StringTools.GetAngleFaceString(va, AngleV0Direction.Zenith);
			string pris = CreatePrisimConstString(reader);
			string f1 = CreateF1F2RecordString(fwrd, null, pn, ht, sd, ha, va, time);
			string result = pris + f1;
			string record = result;

			if (isf2)
			{
				DateTime localTime = DateTime.Now;
				string f2 = CreateF2RecordString(reader, pn, ref localTime);

				// The face observed first is written first. For example, F1 at 10:00:05 and F2 at
				// 10:00:20 write F1 then F2, while an earlier F2 goes first.
				record = (DateTime.Compare(time, localTime) < 0) ? result+f2 : f2+result;
			}

			return record;
		}

		/// <summary>F2：記録文字列に変換</summary>
		private static string CreateF2RecordString(XmlReader reader, string pn, ref DateTime time)
		{
			Distance ht = DistanceParse(reader, AtrNo.TSRaw_HT);		//反射鏡高
			Distance sd = DistanceParse(reader, AtrNo.TSRaw_SD2);
			Angle ha = AngleParseHA(reader, AtrNo.TSRaw_HA2);
			Angle va = AngleParseVA(reader, AtrNo.TSRaw_VA2);
			string s_t = GetAttribute(reader, AtrNo.TSRaw_OT2);

			// Without both angles and a time there is no second face, so nothing is written and
			// the time reference keeps its caller's value.
			if (ha == Angle.DataEmpty || va == Angle.DataEmpty || s_t == null || s_t == string.Empty)
			{
				return string.Empty;
			}

			time = ConvertToDateTime(s_t);

			string fwrd = "F2";
			string pris = CreatePrisimConstString(reader);
			string f1 = m_Instance.CreateF1F2RecordString(fwrd, null, pn, ht, sd, ha, va, time);
			return (pris + f1);
		}

		/// <summary>F1,F2：記録文字列に変換</summary>
		protected virtual string CreateF1F2RecordString(string face, string st, string pn, Distance ht, Distance sd, Angle ha, Angle va, DateTime time)
		{
			// The face label is the leading field, and the time is written as HH:mm:ss.
			return StringFormat(AddCRLF("{0},{1:s},{2:s},{3:s},{4:s},{5:s},{6:s}"), face, pn, ht, sd, ha, va, time.ToString("HH:mm:ss"));
		}

		/// <summary>St：記録文字列に変換</summary>
		protected virtual string CreateSTRecordString(DbStation dbStation, Angle az, Angle bs, string bsInput)
		{
			return CreateSTRecordString_(dbStation, az, bs, bsInput);
		}

		/// <summary>St：記録文字列に変換</summary>
		private static string CreateSTRecordString_(DbStation dbStation, Angle az, Angle bs, string bsInput)
		{
			string n, e;
			GetStationName(dbStation, out n, out e);

			// A non-empty bsInput replaces the backsight name found from the station's stored
			// backsight observations.
			if (!string.IsNullOrEmpty(bsInput))
			{
				e = bsInput;
			}

			// For a backsight-zero export the backsight angle is written as 0, as in GetInstBSAZ.
			if (m_param.H0Direction == AngleH0Direction.BackSight)
			{
				bs = 0.0;
			}

			// Fields are: station, empty, backsight name, empty, instrument height, azimuth,
			// backsight angle.
			return StringFormat(AddCRLF("ST,{0:s},{1:s},{2:s},{3:s},{4:s},{5:s},{6:s}"), n, null, e, null, dbStation.Hi, az, bs);
		}

		/// <summary>Re：記録文字列に変換</summary>
		protected virtual string CreateRERecordString(string ip, Distance ni, Distance ei, Distance zi)
		{
			// The record ends with a trailing comma, leaving an empty last field.
			return StringFormat(AddCRLF("RE,{0:s},{1:s},{2:s},{3:s},{4:s},"), ip, null, ni, ei, zi);
		}

		/// <summary>器械点設置方法-一方向標定法：読込み＆記録文字列に変換</summary>
		private static string ReadTargetSet_CreateTargetRecordString(XmlReader reader, ref int count)
		{
			// The next node must be a TargetSet element; otherwise ERR_NODATA is thrown.
			if (!(reader.Read() && reader.LocalName == LogTools.CngTagName(TagNo.TargetSet)))
			{
				throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_NODATA);
			}
			count++;

			return CreateTargetRecordString(reader, true);
		}

		private static string CreateTargetRecordString(XmlReader reader, bool mode)
		{
			string pc = GetAttribute(reader, AtrNo.TSRaw_PrismConst);
			Temperature tmp = TemperatureParse(reader, AtrNo.Job_Temp);
			Pressure ps = PressureParse(reader, AtrNo.Job_Press);

			DateTime time = ConvertToDateTime(reader, AtrNo.TSRaw_OT);
			// The first target after construction always writes its comment and records its
			// values.
			if (!m_TargetOut)
			{
				m_TargetOut = true;
				XMLPressure = ps;
				XMLTemperature = tmp;
				XMLPrismConst = pc;
				return CreatePrisimConstString(tmp, ps, pc, time);
			}

			// Later targets write when the prism constant, pressure or temperature changed, and
			// always when mode is true. The non-short-circuit | evaluates every comparison but
			// gives the same result as ||.
			if (((XMLPrismConst != pc) | (XMLPressure != ps) | (XMLTemperature != tmp) | mode))
			{
				XMLPressure = ps;
				XMLTemperature = tmp;
				XMLPrismConst = pc;
				return CreatePrisimConstString(tmp, ps, pc, time);
			}

			return string.Empty;
		}

		private static string CreateOSMsrRecordString(string pointName, Distance coht, Distance cosd, Angle coha, Angle cova)
		{
			string comment = StringFormat(AddCOHead_CRLF("O/S Msr:{0:s} {1:s} {2:s} {3:s} {4:s}"), pointName, coht, cosd, coha, cova);
			return comment;
		}

		/// <summary>XmlReaderから項目を取得</summary>
		protected static string GetAttribute(XmlReader reader, AtrNo atrNo)
		{
			// Returns null when the attribute is absent, and each parser below treats null as
			// empty data.
			return reader.GetAttribute(LogTools.CngAtrName(atrNo));
		}

		protected static Distance DistanceParse(XmlReader reader, AtrNo atrNo)
		{
			return DistanceParse(GetAttribute(reader, atrNo));
		}

		private static Distance DistanceParse(string input)
		{
			// An empty or absent value gives Distance.DataEmpty. Otherwise the decimal separator
			// is normalised and the number is read in the log's distance unit.
			if(string.IsNullOrEmpty(input))
			{
				return Distance.DataEmpty;
			}
			input = NumberDecimalSeparator.Replace(input);
			return Distance.Parse(input, XMLDistanceUnit);
		}

		protected static Angle AngleParse(XmlReader reader, AtrNo atrNo)
		{
			return AngleParse(GetAttribute(reader, atrNo));
		}

		private static Angle AngleParse(string input)
		{
			// An empty or absent value gives Angle.DataEmpty. Otherwise DMS text is repacked and
			// the number is read in the log's angle unit.
			if(string.IsNullOrEmpty(input))
			{
				return Angle.DataEmpty;
			}
			input = NumberDecimalSeparator.Replace(ConvertToAngleString(input));
			return Angle.Parse(input, XMLAngleUnit);
		}

		private static string ConvertToAngleString(string angle)
		{
			if(string.IsNullOrEmpty(angle))
			{
				return string.Empty;
			}
			if(XMLAngleUnit != AngleUnit.DMS)
			{
				return angle;
			}
			// In DMS the log writes degrees, minutes and seconds separated by hyphens, so
			// "123-45-06" becomes "123.4506". Other units pass through unchanged, and DMS text
			// that does not match the pattern gives an empty string.
			Regex reg = new Regex(@"^(?<deg>[-]{0,1}\d+)\-(?<min>\d+)\-(?<sec>\d+)$");
			Match match = reg.Match(angle);
			if(match.Success)
			{
				string dgree = match.Groups["deg"].Value;
				string min = match.Groups["min"].Value;
				string sec = match.Groups["sec"].Value;
				return string.Format("{0}.{1}{2}", dgree, min, sec);
			}
			return string.Empty;
		}

		protected static Angle AngleParseHA(XmlReader reader, AtrNo atrNo)
		{
			// Works in two steps: first to north zero with the log's H0 setting and BS, then to
			// the export's H0 setting with the same BS. Example with BS 45°: a log HA of 30° from
			// the backsight becomes 75°. A backsight-zero export then writes 30° again, and a
			// north export writes 75°.
			Angle ha = AngleParse(reader, atrNo, XMLAngleH0Direction, XMLAngleBS0);
			ha = ConvertHAToView(ha, m_param.H0Direction, XMLAngleBS0);
			return ha;
		}

		private static Angle AngleParse(XmlReader reader, AtrNo atrNo, AngleH0Direction angleH0, Angle bsAngle)
		{
			Angle ha = AngleParse(reader, atrNo);
			ha = ConvertHAToNorth0(ha, angleH0, bsAngle);
			return ha;
		}

		private static Angle ConvertHAToNorth0(Angle input, AngleH0Direction angleH0, Angle bsAngle)
		{
			// North-zero angles pass unchanged. Backsight-zero angles get the backsight azimuth
			// added, unless the azimuth is empty.
			switch (angleH0)
			{
				case AngleH0Direction.North:
					break;
				case AngleH0Direction.BackSight:
					{
						if (bsAngle != Angle.DataEmpty)
						{
							input = Angle.Normalization(input + bsAngle);
						}
					}
					break;
			}

			return input;
		}

		protected static Angle AngleParseVA(XmlReader reader, AtrNo atrNo)
		{
			// VA is first brought to zenith zero with the log's V0 setting, then re-expressed for
			// the export's V0 setting.
			return ConvertVAToView(AngleParse(reader, atrNo, XMLAngleV0Direction), m_param.V0Direction);
		}

		private static Angle AngleParse(XmlReader reader, AtrNo atrNo, AngleV0Direction angleV0)
		{
			Angle va = AngleParse(reader, atrNo);
			va = ConvertVAToZenith(va, angleV0);
			return va;
		}

		private static Angle ConvertVAToZenith(Angle input, AngleV0Direction angleV0)
		{
			// For Horizontal, an elevation of 10° gives 2π − 10° + 90° = 440°, the same direction
			// as zenith angle 80°, before Normalization. Compass values below 90° use the same
			// formula; other values become 90° − v, so −10° gives 100°.
			switch(angleV0)
			{
				case AngleV0Direction.Horizontal:
					{
						input = (Angle)(2 * Math.PI) - input + (Angle)(Math.PI / 2);
						input = input.Normalization();
					}
					break;
				case AngleV0Direction.Compass:
					{
						if(0 <= (double)input && (double)input < (Math.PI / 2))
						{
							input = (Angle)(2 * Math.PI) - input + (Angle)(Math.PI / 2);
							input = input.Normalization();
						}
						else
						{
							input = -1 * input + (Angle)(Math.PI / 2);
						}
					}
					break;
			}

			return input;
		}

		protected static Temperature TemperatureParse(XmlReader reader, AtrNo atrNo)
		{
			return TemperatureParse(GetAttribute(reader, atrNo));
		}

		private static Temperature TemperatureParse(string input)
		{
			if(!string.IsNullOrEmpty(input))
			{
				// A single trailing non-digit unit letter is dropped, so "20.5C" becomes "20.5".
				// Empty input gives DataEmpty.
				string ss = input.Substring((input.Length - 1), 1);
				Regex reg = new Regex(@"\D");
				if(reg.Match(ss).Success)
				{
					input = input.Remove(input.Length-1, 1);
				}
				input = NumberDecimalSeparator.Replace(input);
				return Temperature.Parse(input, XMLTemperatureUnit);
			}
			return Temperature.DataEmpty;
		}

		protected static Pressure PressureParse(XmlReader reader, AtrNo atrNo)
		{
			return PressureParse(GetAttribute(reader, atrNo));
		}

		private static Pressure PressureParse(string input)
		{
			if(string.IsNullOrEmpty(input))
			{
				return Pressure.DataEmpty;
			}

			// Trailing non-digits are cut by reversing the text, keeping it from its first digit
			// and reversing back, so "1013.2hPa" becomes "1013.2". Text without any digit is
			// parsed unchanged.
			string rev = PointNameUtility.StrRev(input);
			Regex reg = new Regex(@"\d");
			Match match = reg.Match(rev);
			if (match.Success)
			{
				rev = rev.Substring(match.Index, rev.Length - match.Index);
			}
			rev = PointNameUtility.StrRev(rev);
			rev = NumberDecimalSeparator.Replace(rev);
			return Pressure.Parse(rev, XMLPressureUnit);
		}

		protected static DateTime ConvertToDateTime(XmlReader reader, AtrNo atrNo)
		{
			string input = GetAttribute(reader, atrNo);
			if(!string.IsNullOrEmpty(input))
			{
				return ConvertToDateTime(input);
			}
			return DateTime.MinValue;
		}

		protected static DateTime ConvertToDateTime(string ot)
		{
			// DateTime.Parse uses the current culture and throws on null or unparsable text.
			return DateTime.Parse(ot);
		}

		protected static string ConvertToDateString(DateTime time)
		{
			return time.ToString("dd-MMM-yyyy", DateTimeFormatInfo.InvariantInfo);
		}

		protected static DateTime ConvertToDateTimeEx(XmlReader reader, AtrNo atrNo, AtrNo atrNoOTMS)
		{
			DateTime time = ConvertToDateTime(reader, atrNo);
			if(time != DateTime.MinValue)
			{
				string strOTMS = GetAttribute(reader, atrNoOTMS);
				if(!string.IsNullOrEmpty(strOTMS))
				{
					// OTMS is parsed as an integer count of milliseconds, and only times that have
					// it are shifted to UTC here. Example: OT 10:00:00, OTMS 250 and UTCOffset 9
					// give 01:00:00.250.
					double otms = int.Parse(strOTMS);
					time = time.AddMilliseconds(otms);
					time = ConvertToDateTimeUTC(time);
				}
			}
			return time;
		}

		private static DateTime ConvertToDateTimeUTC(DateTime localTime)
		{
			// MaxValue marks an open window end and is passed through, because adding hours to it
			// with a negative offset would overflow.
			if(localTime != DateTime.MaxValue)
			{
				return localTime.AddHours(-1 * UTCOffset);
			}
			return localTime;
		}

		protected static Angle ConvertHAToView(Angle input, AngleH0Direction angleH0, Angle bsAngle)
		{
			// This is the inverse of ConvertHAToNorth0 for the export side: for a backsight-zero
			// export the azimuth is subtracted again.
			switch (angleH0)
			{
				case AngleH0Direction.North:
					break;
				case AngleH0Direction.BackSight:
					{
						if (bsAngle != Angle.DataEmpty)
						{
							input = Angle.Normalization(input - bsAngle);
						}
					}
					break;
			}
			return input;
		}

		protected static Angle ConvertVAToView(Angle input, AngleV0Direction angleV0)
		{
			switch (angleV0)
			{
				case AngleV0Direction.Horizontal:
					{
						input = (Angle)(2 * Math.PI) - input + (Angle)(Math.PI / 2);
						input = input.Normalization();
					}
					break;
				case AngleV0Direction.Compass:
					{
						// Zenith angles become signed elevations. For example, 80° gives 10° and
						// 100° gives −10°, while the face-2 readings 280° and 260° give 10° and
						// −10°.
						if (0 <= (double)input && (double)input < (Math.PI / 2))
						{
							input = input - (Angle)(Math.PI / 2);
							input =(-1) *  input;
						}
						else if ((Math.PI / 2) <= (double)input && (double)input < Math.PI)
						{
							input = input - (Angle)(Math.PI / 2);
							input = (-1) * input;
						}
						else if (Math.PI <= (double)input && (double)input < (3 * Math.PI / 2))
						{
							input = input - (Angle)(3.0 * Math.PI / 2);
						}
						else if ((3 * Math.PI / 2) <= (double)input && (double)input < (2 * Math.PI))
						{
							input = input - (Angle)(3.0 * Math.PI / 2);
						}
					}
					break;
			}
			return input;
		}

		protected static int? IntParse(XmlReader reader, AtrNo atrNo, int? defaultValue)
		{
			string input = GetAttribute(reader, atrNo);
			if (!string.IsNullOrEmpty(input))
			{
				// int.Parse throws on non-numeric text; an absent value returns defaultValue.
				return int.Parse(input);
			}
			return defaultValue;
		}

		/// <summary>座標データ項目ラベル文字変換</summary>
		private static void GetCoordLabel(ref string label1, ref string label2, ref Distance n, ref Distance e)
		{
			label1 = "N";
			label2 = "E";
			// Label modes 0 and 1 give X/Y. Mode 2 keeps N/E for NE order and gives E/N for EN
			// order, and any other mode keeps N/E. The values are swapped only for EN order.
			if (m_param.CoordinateOrder == CoordinateOrder.NE)
			{
				switch (m_param.CoordinateDspLabel)
				{
					case 0:
						label1 = "X";
						label2 = "Y";
						break;
					case 1:
						label1 = "X";
						label2 = "Y";
						break;
					case 2:
						break;
				}
			}
			else
			{
				switch (m_param.CoordinateDspLabel)
				{
					case 0:
						label1 = "X";
						label2 = "Y";
						break;
					case 1:
						label1 = "X";
						label2 = "Y";
						break;
					case 2:
						label1 = "E";
						label2 = "N";
						break;
				}
				CheckCoordOrder(ref n, ref e);
			}
		}

		private static void CheckCoordOrder(ref Distance n, ref Distance e)
		{
			// NE order leaves the pair as it is; any other order swaps it, so the first written
			// field is the easting. The pair passes through a Coordinate with an empty Z.
			Coordinate coord = new Coordinate(n, e, Distance.DataEmpty);
			if (m_param.CoordinateOrder == CoordinateOrder.NE)
			{
				n = coord.N;
				e = coord.E;
			}
			else
			{
				n = coord.E;
				e = coord.N;
			}
		}

		protected static string StringFormat(string format)
		{
			return string.Format(format);
		}

		protected static string StringFormat(string format, params object[] values)
		{
			// Every argument is turned into a string first, chosen by its runtime type name.
			// Distances and doubles go through ToStringOutput as distances, angles through the
			// virtual ToStringAngle, temperature and pressure get their display unit suffix, and
			// null becomes empty. Because the final arguments are all strings, ":s" in the formats
			// has no effect. A type not listed stays null in the array and formats as empty.
			string[] strFormat = new string[values.Length];
			string type = string.Empty;
			for (int i = 0; i < values.Length; i++)
			{
				if (values[i] == null)
				{
					strFormat[i] = string.Empty;
					continue;
				}

				type = values[i].GetType().Name;
				if (type == typeof(Distance).Name)
				{
					strFormat[i] = ToStringOutput((Distance)values[i]).ToString();
				}
				else if (type == typeof(double).Name)
				{
					double value = (double)values[i];
					strFormat[i] = ToStringOutput((Distance)value).ToString();
				}
				else if (type == typeof(Angle).Name)
				{
					strFormat[i] = m_Instance.ToStringAngle((Angle)values[i]).ToString();
				}
				else if (type == typeof(Temperature).Name)
				{
					// The unit letter of the display temperature unit is appended directly after
					// the number, with no space.
					strFormat[i] = string.Format("{0}{1}", ToStringOutput((Temperature)values[i]).ToString(), GetUnitStr(ConstantData.TemperatureUnit));
				}
				else if (type == typeof(Pressure).Name)
				{
					strFormat[i] = string.Format("{0}{1}", ToStringOutput((Pressure)values[i]).ToString(), GetUnitStr(ConstantData.PressureUnit));
				}
				else if (type == typeof(int).Name)
				{
					int value = (int)values[i];
					strFormat[i] = value.ToString();
				}
				else if (type == typeof(float).Name)
				{
					float value = (float)values[i];
					strFormat[i] = value.ToString();
				}
				else if (type == typeof(string).Name)
				{
					strFormat[i] = (string)values[i];
				}
				else if (type == typeof(bool).Name)
				{
					bool value = (bool)values[i];
					strFormat[i] = value.ToString();
				}
			}
			return string.Format(format, strFormat);
		}

		private static string GetUnitStr(PressureUnit unit)
		{
			switch (unit)
			{
				case PressureUnit.MillimeterHg:
					return ConstPressureUnitMillimeterHg;
				case PressureUnit.InchHg:
					return ConstPressureUnitInchHg;
				case PressureUnit.HechtPascal:
				default:
					return ConstPressureUnitHechtPascal;
			}
		}

		private static string GetUnitStr(TemperatureUnit unit)
		{
			switch (unit)
			{
				case TemperatureUnit.Celsius:
					return ConstTemperatureUnitCelsius;
				case TemperatureUnit.Fahrenheit:
					return ConstTemperatureUnitFahrenheit;
				default:
					return ConstTemperatureUnitCelsius;
			}
		}

		protected static string AddCRLF(string input)
		{
			// CR LF is appended explicitly, so every record ends the same way whatever the
			// platform's newline.
			input = input + ((char)13) + ((char)10);
			return input;
		}

		private static string AddCOHead(string input)
		{
			return m_Instance.AddCommentHeader(input);
		}

		private static string AddCOHead_CRLF(string input)
		{
			// An empty template gives an empty string instead of a bare "CO," line.
			if (!string.IsNullOrEmpty(input))
			{
				return AddCRLF(AddCOHead(input));
			}
			return string.Empty;
		}

		protected virtual string AddCommentHeader(string input)
		{
			// Comment lines start with "CO,"; a subclass can change the prefix.
			return string.Format("CO,{0:s}", input);
		}

		protected virtual string ToStringAngle(Angle input)
		{
			return ToStringOutput(input).ToString();
		}

		/// <summary>器械点取得</summary>
		private static DbStation FindDbStationFromRecordTime(DateTime time)
		{
			// Matches each station's setup date to the second against the time after
			// ToUniversalTime, which uses the machine's time zone, not UTCOffset. The first match
			// becomes DbStation, its raw observations replace ListDbTSRawData, and IsExsitData is
			// set.
			List<DbStation> list = ListDbStation;
			if (list == null)
			{
				return null;
			}

			DateTime timeUTC = time.ToUniversalTime();
			foreach (DbStation dbStation in list)
			{
				if (DateTimeCompare(dbStation.SetupDate.Value, timeUTC))
				{
					//器械点IDからDbTSRawDataリコード読み込み
					ListDbTSRawData = DbTSRawData.SearchDbByStationID(m_param.Connection, dbStation.StationID);
					DbStation = dbStation;
					IsExsitData = true;
					return dbStation;
				}
			}

			return null;
		}

		/// <summary>TSRaw記録日時から取得</summary>
		private static DbTSRawData FindDbTSRawDataFromRecordTime(DateTime time)
		{
			if (ListDbTSRawData != null)
			{
				// Returns the first observation whose MsrDate equals the time to the second, or
				// null when no station has been matched yet.
				DateTime timeUTC = time.ToUniversalTime();
				foreach (DbTSRawData dbTSRawData in ListDbTSRawData)
				{
					if (DateTimeCompare(dbTSRawData.MsrDate, timeUTC))
					{
						return dbTSRawData;
					}
				}
			}

			return null;
		}

		/// <summary>器械点から取得</summary>
		private static DbCoordBase FindDbCoordFromRecordTime(DateTime timeUTC)
		{
			//CC
            DbCoordinate dbCoordc = m_param.DbGlobalList.ListCC.Find(delegate(DbCoordinate aa)
			{
                // Lists are searched in a fixed order (CC, SS, UDF, CP, EM, IP, Mid), and the
                // first point within 5 ms wins.
                return DateTimeCompare(aa.RecDate, timeUTC, true);
			});
			if(dbCoordc != null)
			{
				return dbCoordc;
			}

			//SS
            DbCoordinate dbCoords = m_param.DbGlobalList.ListSS.Find(delegate(DbCoordinate aa)
            {
                return DateTimeCompare(aa.RecDate, timeUTC, true);
            });
			if(dbCoords != null)
			{
				return dbCoords;
			}

			//UDF
            DbCoordinate dbCoordu = m_param.DbGlobalList.ListUDF.Find(delegate(DbCoordinate aa)
            {
                return DateTimeCompare(aa.RecDate, timeUTC, true);
            });
			if(dbCoordu != null)
			{
				return dbCoordu;
			}

			//CP
            DbControlPoint dbCoordp = m_param.DbGlobalList.ListCP.Find(delegate(DbControlPoint aa)
            {
                return DateTimeCompare(aa.RecDate, timeUTC, true);
            });
            if (dbCoordp != null)
			{
				return dbCoordp;
			}

			//EM
            DbElementPnt dbCoorde = m_param.DbGlobalList.ListEM.Find(delegate(DbElementPnt aa)
            {
                return DateTimeCompare(aa.RecDate, timeUTC, true);
            });
			if(dbCoorde != null)
			{
				return dbCoorde;
			}

			//IP
            DbPI dbCoordi = m_param.DbGlobalList.ListIP.Find(delegate(DbPI aa)
            {
                return DateTimeCompare(aa.RecDate, timeUTC, true);
            });
			if(dbCoordi != null)
			{
				return dbCoordi;
			}

			//Mid
            DbIntermediatePnt dbCoordm = m_param.DbGlobalList.ListMid.Find(delegate(DbIntermediatePnt aa)
            {
                return DateTimeCompare(aa.RecDate, timeUTC, true);
            });
			if(dbCoordm != null)
			{
				return dbCoordm;
			}

			return null;
		}

		/// <summary>局座標名取得</summary>
		protected static void GetStationName(DbStation dbStation, out string ip, out string bp)
		{
			// The backsight name is that of the first backsight observation stored for the
			// station, or empty when there is none.
			ip = bp = string.Empty;
			ip = GetPointName(dbStation.StnPointID);
			bp = string.Empty;
			List<DbBSRawData> listBs = DbBSRawData.SearchDbByStationID(m_param.Connection, dbStation.StationID);
			if (listBs != null && 1 <= listBs.Count)
			{
				bp = GetPointName(listBs[0].PointID);
			}
		}

		protected static string GetPointName(int? pointID)
		{
			// A null or zero ID, or an ID with no name row, gives an empty name.
			if (pointID.HasValue && (pointID != 0))
			{
				DbPointNameControl dbPointNameControl = DbPointNameControl.SearchDB(m_param.Connection, pointID.Value);
				if(dbPointNameControl != null)
				{
				    return dbPointNameControl.PointName;
				}
			}
			return string.Empty;
		}
		
		protected static void GetPointNameAndFCode(int? pointID, ref string pointName, ref string pointFCode)
		{
			if (pointID.HasValue && (pointID != 0))
			{
				DbPointNameControl dbPointNameControl = DbPointNameControl.SearchDB(m_param.Connection, pointID.Value);
				if(dbPointNameControl != null)
				{
				    pointName = dbPointNameControl.PointName;
				    pointFCode = dbPointNameControl.FCode;
				}
			}
		}
		
		/// <summary>時刻比較【秒まで】</summary>
		private static bool DateTimeCompare(DateTime aa, DateTime bb)
		{
			return DateTimeCompare(aa, bb, false);
		}

		/// <summary>時刻比較 mode:ms有効場合はtrue</summary>
		private static bool DateTimeCompare(DateTime? a, DateTime bb, bool mode)
		{
			// Year through second must all be equal. With mode, milliseconds must also differ by
			// less than 5. Example: 10:00:00.998 and 10:00:01.001 are 3 ms apart but do not match,
			// because their seconds differ.
			if (a == null)
			{
				return false;
			}
			DateTime aa = a.Value;
			if (aa.Year == bb.Year && aa.Month == bb.Month && aa.Day == bb.Day && aa.Hour == bb.Hour && aa.Minute == bb.Minute && aa.Second == bb.Second)
			{
				if (mode)
				{// ミリ秒有効
					if (Math.Abs(aa.Millisecond - bb.Millisecond) < 5)
					{
						return true;
					}
				}
				else
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>局における器械点を更新</summary>
		protected static DbStation DbStation
		{
			get { return m_DbStation; }
			set { m_DbStation = value; }
		}

		/// <summary>局における器械点</summary>
		private static List<DbStation> ListDbStation
		{
			get
			{
				return m_ListDbStation;
			}
			set
			{
				m_ListDbStation = value;
			}
		}

		/// <summary>局における器械点</summary>
		private static List<DbCoordinate> ListCoordStation
		{
			get
			{
				return m_ListCoordStation;
			}
			set
			{
				m_ListCoordStation = value;
			}
		}

		/// <summary>入力された項目：角度</summary>
		protected static AngleUnit XMLAngleUnit
		{
			// These properties hold the units read from the log header, which every parser of
			// logged values uses; output formatting uses the export settings instead.
			get { return m_AngleUnit; }
			set { m_AngleUnit = value; }
		}

		/// <summary>入力された項目：距離</summary>
		protected static DistanceUnit XMLDistanceUnit
		{
			get { return m_DistanceUnit; }
			set { m_DistanceUnit = value; }
		}

		/// <summary>入力された項目：温度</summary>
		protected static TemperatureUnit XMLTemperatureUnit
		{
			get { return m_TemperatureUnit; }
			set { m_TemperatureUnit = value; }
		}

		/// <summary>入力された項目：気圧</summary>
		protected static PressureUnit XMLPressureUnit
		{
			get { return m_PressureUnit; }
			set { m_PressureUnit = value; }
		}

		/// <summary>入力された項目：VA</summary>
		protected static AngleV0Direction XMLAngleV0Direction
		{
			get { return m_AngleV0Direction; }
			set { m_AngleV0Direction = value; }
		}

		/// <summary>入力された項目：HA</summary>
		protected static AngleH0Direction XMLAngleH0Direction
		{
			get { return m_AngleH0Direction; }
			set { m_AngleH0Direction = value; }
		}

		/// <summary>入力された項目：AZ0</summary>
		protected static Angle XMLAngleBS0
		{
			// Set by each station setup element and used by HA conversions in both directions, so
			// it must be set before that station's observations are formatted.
			get { return m_AngleBS0; }
			set { m_AngleBS0 = value; }
		}

		protected static Temperature XMLTemperature
		{
			get{ return m_Temperature; }
			set{ m_Temperature = value;}
		}

		protected static Pressure XMLPressure
		{
			get{ return m_Pressure; }
			set{ m_Pressure = value;}
		}

		protected static string XMLPrismConst
		{
			get{ return m_PrismConst; }
			set{ m_PrismConst = value;}
		}

		/// <summary>ループ脱出</summary>
		protected bool IsLoopBreak
		{
			// An instance property that ExportExecute reads after CheckCancel; the constructor
			// clears it.
			get;
			set;
		}

		/// <summary>エクスポート対象データのチェック</summary>
		protected static bool IsExsitData
		{
			// Static, set by record builders and by station lookup. It is reset by the
			// constructor, not by ExportExecute.
			get;
			set;
		}

		private static DbCoordBase CompareStationCoord(DbCoordBase input)
		{
			// Linear search by CoordID. The station-built copy is returned when one matches;
			// otherwise the input is returned.
			if(ListCoordStation != null)
			{
				foreach(DbCoordinate dbCoord in ListCoordStation)
				{
					if(dbCoord.CoordID == input.CoordID)
					{
						return dbCoord;
					}
				}
			}

			return input;
		}

		private static void ListInit()
		{
			// Stations without N or E are left out, as is a station whose CoordID points to a
			// missing row. Otherwise the row, or a new one, gets the station's point name and
			// coordinates, so CompareStationCoord writes station points with their setup values.
			ListDbStation = DbStation.GetStationListFromDB(m_param.Connection);
			if (ListDbStation == null)
			{
				return;
			}

			foreach (DbStation dbStation in ListDbStation)
			{
				if (dbStation.Ni != Distance.DataEmpty && dbStation.Ei != Distance.DataEmpty)
				{
					DbCoordinate dbCoord = null;
					if (dbStation.CoordID != null)
					{
						dbCoord = DbCoordinate.SearchDB(m_param.Connection, dbStation.CoordID.Value);
						if (dbCoord == null)
						{
							continue;
						}
					}
					else
					{
						dbCoord = new DbCoordinate();
					}

					if (ListCoordStation == null)
					{
						ListCoordStation = new List<DbCoordinate>();
					}
					dbCoord.PointCtrl.PointName = GetPointName(dbStation.StnPointID);
					dbCoord.CoordValue = new Coordinate(dbStation.Ni, dbStation.Ei, dbStation.Zi);
					ListCoordStation.Add(dbCoord);
				}
			}
		}

		private static void ListClear()
		{
			// Clears and drops the per-run lists, so the next run reloads them. Units, weather
			// values and m_Instance remain.
			if(ListDbStation != null)
			{
				ListDbStation.Clear();
				ListDbStation = null;
			}
			if (ListCoordStation != null)
			{
				ListCoordStation.Clear();
				ListCoordStation = null;
			}
			if(ListDbTSRawData != null)
			{
				ListDbTSRawData.Clear();
				ListDbTSRawData = null;
			}
			if(ListCoordUpload != null)
			{
				ListCoordUpload.Clear();
				ListCoordUpload = null;
			}
		}
		#endregion
	}
}
