/*
 * Reads SIMA road alignment records from a stream into in-memory lists and writes them to the
 * database, and, for export, rebuilds the same lists from the database and writes them back out as
 * SIMA lines. On import, Import checks each line against the known record codes and hands it to
 * the current SIMARoadBaseState. That state returns the next state and fills this context through
 * AddToRoadData, AddToCoordinate, AddToElementSection and SetRoadAttribute. RoadDataAddToDB then
 * stores each group of road data in its own transaction: alignment, horizontal, element and
 * intermediate points, brake points, geometry elements and cross sections built from paling lines.
 * On export, RoadDataGetFormBD fills m_coordinateList and m_roadList from one horizontal
 * alignment, and a state chain turns them into text lines. An element point number is a
 * coordinate's 1-based position in m_coordinateList.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using ObveDex.Mobile.Calculation;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using DeType = ObveDex.Mobile.DataExchange.DataExchangeException.DeExceptionID;
using ObveDex.Mobile.DataExchange.Properties;

namespace ObveDex.Mobile.DataExchange
{

	//-------------------------------------------------------------------
	// メソッド宣言：SIMAファイルコンテントクラス
	//-------------------------------------------------------------------
	/// <summary>
	/// SIMAファイルコンテントクラス
	/// </summary>
	public class SIMARoadContext : Context
	{
		/// <summary>
		/// タイムアウト
		/// </summary>
		private const int TIMEOUT = 3000;

		/// <summary>
		/// 道路要素ID
		/// </summary>
		private int m_currentNo;

		/// <summary>
		/// 中心点情報
		/// </summary>
		private List<DbCoordinate> m_coordinateList;
		/// <summary>
		/// Coordinate番号
		/// </summary>
		private List<int> m_coordinateNumberList;
		/// <summary>
		/// 道路要素情報
		/// </summary>
		private List<SIMARoadData> m_roadList;

		/// <summary>
		/// 取込状態
		/// </summary>
		private SIMARoadBaseState m_state;

		/// <summary>
		/// 座標情報のプロパティ
		/// </summary>
		public List<DbCoordinate> CoordinateList
		{
			get
			{
				return m_coordinateList;
			}
			set
			{
				m_coordinateList = value;
			}
		}

		/// <summary>
		/// Coordinate番号のプロパティ
		/// </summary>
		public List<int> CoordinateNumberList
		{
			get
			{
				return m_coordinateNumberList;
			}
			set
			{
				m_coordinateNumberList = value;
			}
		}

		/// <summary>
		/// 道路要素位置のプロパティ
		/// </summary>
		public List<SIMARoadData> RoadList
		{
			get
			{
				return m_roadList;
			}
			set
			{
				m_roadList = value;
			}
		}
		/// <summary>
		/// 道路要素IDのプロパティ
		/// </summary>
		public int CurrentNo
		{
			get
			{
				return m_currentNo;
			}
			set
			{
				m_currentNo = value;
			}
		}

		/// <summary>
		/// デフォルトコンストラクタ。<br>
		/// 初期化を行います。
		/// </summary>
		public SIMARoadContext()
		{
			// 道路情報
			m_roadList = new List<SIMARoadData>();

			// 座標情報
			m_coordinateList = new List<DbCoordinate>();
			// Both coordinate lists start empty together so that their indices stay aligned from
			// the first AddToCoordinate call.
			m_coordinateNumberList = new List<int>();

			m_currentNo = 0;

			// 起点
			m_state = new SIMARoadStartState();

			// Runs after all fields are set, so the lists and the start state already exist by the
			// time Initialize runs.
			Initialize();
		}

		//-------------------------------------------------------------
		// メソッド宣言：インポート
		//-------------------------------------------------------------
		/// <summary>
		/// インポート
		/// </summary>
		public override void Import(
			DataExchangeParam param,
			DataStream stream,
			out List<Context.ErrorInfo> ErrorInfoList)
		{

			// Assigned first so the out list exists before any line is read; FormatExceptions from
			// single lines are collected here instead of stopping the import.
			ErrorInfoList = new List<ErrorInfo>();

			String before, line;
			before = string.Empty;
			line = string.Empty;

			// FileSize is used by CalcPercentReadSize and CalcNextReadSize; when it is 0, a local
			// file gets no progress reports while reading.
			FileSize = stream.GetFileSize();

			try
			{
				// The first line is read before the loop because the loop condition tests the line
				// already in hand. An empty string ends the loop.
				line = Stream_ReadLine(stream);


				if (stream.Type == StreamType.RemoteFile)
				{
					ProgressReport(0.0, 1.0);
				}
				while (line != string.Empty)
				{
					// A line is accepted when, after optional leading whitespace, it starts with
					// one of the listed record codes followed by optional whitespace and a comma.
					// For example "A00,..." and " D00 ,..." match, while "X01,..." and "A00" with
					// no comma do not.
					Regex r = new Regex(@"^\s*((A0[01])|(A99)|(B0[1-4])|(C0[0-4])|(C99)|(D00)|(D99)|(E0[1-3])|(E99)|(F0[03])|(F99)|(H0[01])|(H99)|(I0[0-2])|(I99)|(J0[0-8])|(J99)|(L0[0-9])|(L1[0-6])|(L19)|(L99)|(G00)|(G99)|(Z0[01]))\s*,");
					Match matchRtn = r.Match(line);
					if (matchRtn.Success)
					{
						try
						{
							// The state parses the record and may call back into AddToRoadData,
							// AddToCoordinate and similar methods. It returns the state that will
							// take the next line, which may be the same one or null.
							m_state = m_state.ImportExecute(this, param, line);
						}
						catch (FormatException)
						{
							// A number that is not one: the line is listed and the import goes on.
							ErrorInfoList = AddToErrorInfo(ErrorInfoList, DataExchangeException.DeExceptionID.ERR_OVERRANGE, "", ReadLine + 1);
						}
						// ReadLine counts only record lines, not skipped blank lines. Error
						// entries use ReadLine + 1 because the counter is raised after the line is
						// handled.
						ReadLine++;

						// 取込進捗状況を更新
						switch (stream.Type)
						{
							case StreamType.File:
								// A local file reports half the computed read percentages. For
								// example, a line taking the read position from 40% to 42% is
								// reported as 20 to 21.
								if (this.FileSize > 0)
								{
									double percent = CalcPercentReadSize(line);
									double next = CalcNextReadSize(line);
									ProgressReport(percent / 2, next / 2);
								}
								break;
							case StreamType.RemoteFile:
								// The size is queried again on every line. Progress runs from the
								// position before this line, held in before, to the position after
								// it.
								this.FileSize = stream.GetFileSize();
								if (this.FileSize > 0)
								{
									ProgressReport(
										CalcPercentReadSize(before),
										CalcNextReadSize(line));
								}
								break;
							case StreamType.Serial:
								ProgressReport(ReadLine % 100, (ReadLine + 1) % 100);
								break;
						}

						// before keeps the line just handled so the next remote-file report can
						// start from its position.
						before = line;
						line = string.Empty;
						// The next line is read only while a state remains. When the state
						// returned null, line stays empty and the loop ends without reading
						// further.
						if (m_state != null)
						{
							if (stream.Type == StreamType.Serial)
							{
								// シリアル通信の場合はタイムアウトさせる
								line = Stream_ReadLine(stream, TIMEOUT);
							}
							else
							{
								line = Stream_ReadLine(stream);
							}
						}
					}
					else if (line == "\r\n")
					{
						// A line that is exactly "\r\n" is skipped. It does not change the state
						// or ReadLine.
						line = (stream.Type == StreamType.Serial) ? Stream_ReadLine(stream, TIMEOUT) : Stream_ReadLine(stream);
					}
					else
					{
						// Any other line stops the whole import with ERR_FORMAT. No database work
						// has been done at this point.
						throw new DataExchangeException(DeType.ERR_FORMAT);
					}
				}
				// The exception thrown here is caught just below and swallowed. Its only effect is
				// to leave the read loop, after which processing goes on to the data check and the
				// database import.
				if (stream.EndCode)
				{
					//重複取得エラーの場合はここで中断
					throw new DataExchangeException(DeType.ERR_SERIAL_END_CODE);
				}

			}
			catch (DataExchangeException dee)
			{

				// Only the end-code exception is absorbed; every other DataExchangeException
				// leaves Import unchanged.
				if (dee.Id != DataExchangeException.DeExceptionID.ERR_SERIAL_END_CODE)
				{
					throw dee;
				}
				// 終了コードによる中断は正常終了なので、例外は投げない

			}
			catch (System.TimeoutException te)
			{
				// For file and remote streams a timeout is an error and leaves Import; for a
				// serial stream it marks the end of reading.
				if (stream.Type != StreamType.Serial)
				{
					// シリアル通信の場合はタイムアウトさせるが、正常終了なので、例外は投げない
					throw te;
				}
			}

			// 成果種別が道路の場合しかありえない
			if (m_coordinateList.Count == 0
				|| m_roadList.Count == 0)
			{
				// At least one coordinate and at least one road must have been read; otherwise
				// ERR_NODATA is raised before any database change.
				throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_NODATA);
			}

			try
			{
				// サブプログレス状態表示
				StateMessage = Resources.Msg_ImportToDB;

				// 取込進捗状況を更新
				switch (stream.Type)
				{
					case StreamType.File:
					case StreamType.RemoteFile:
						// The database phase reports progress from 0 up to 99.
						ProgressReport(0.0, 99.0);
						break;
					case StreamType.Serial:
						ProgressReport(0.0, 1.0); // 1%のプログレスバー作成。これが無いと取込進捗が0%表示のままになる
						ProgressReport(0.0, 99.0);
						break;
				}

				// DBに追加
				RoadDataAddToDB(param);

			}
			catch (DataExchangeException)
			{
				// DataExchangeExceptions from the database phase pass through unchanged. Any other
				// exception, for example an index or null error caused by inconsistent data,
				// becomes ERR_FORMAT at the next catch.
				throw;
			}
			catch (Exception)
			{
				throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
			}
		}

		/// <summary>
		/// 道路要素情報をリストに追加します。
		/// </summary>
		/// <param name="roadData">SIMA道路要素</param>
		/// <returns>現在の道路要素ID</returns>
		public int AddToRoadData(SIMARoadData roadData)
		{
			// The added road becomes the current road. Sections and attributes that follow in the
			// file go to the first road in the list with this No.
			m_roadList.Add(roadData);
			m_currentNo = roadData.No;
			return m_currentNo;
		}
		/// <summary>
		/// 道路要素リスト情報に追加します。
		/// </summary>
		/// <param name="section">SIMA要素点</param>
		public void AddToElementSection(SIMAElementSection section)
		{
			foreach (SIMARoadData roadDData in m_roadList)
			{
				// A section is kept only if it has at least two points and a road with the current
				// No exists. Otherwise it is dropped without error.
				if (roadDData.No == m_currentNo && section.ElementPntList.Count > 1)
				{
					roadDData.AddToSectionList(section);
					return;
				}
			}
		}

		/// <summary>
		/// 座標情報リストに追加します。
		/// </summary>
		/// <param name="coordinate">座標要素</param>
		/// <param name="no">Coordinate番号</param>
		public void AddToCoordinate(DbCoordinate coordinate, int no)
		{
			// Both lists are appended together, so index i in each refers to the same point.
			m_coordinateList.Add(coordinate);
			m_coordinateNumberList.Add(no);
		}

		/// <summary>
		/// 道路要素情報に道路の属性をセットします。
		/// </summary>
		/// <param name="addDist">追加始点加算距離</param>
		/// <param name="stationPicth">追加終点加算距離</param>
		/// <param name="middlePitch">－＋杭ピッチ</param>
		public void SetRoadAttribute(
			double addDist,
			double stationPicth,
			double middlePitch)
		{
			foreach (SIMARoadData roadDData in m_roadList)
			{
				// Only the first road with the current No is updated. If none matches, the values
				// are discarded.
				if (roadDData.No == m_currentNo)
				{
					roadDData.StartAddDist = addDist;
					roadDData.StationPitch = stationPicth;
					roadDData.MiddlePitch = middlePitch;
					return;
				}
			}
		}

		/// <summary>
		/// 現在の道路要素を取得します。
		/// </summary>
		/// <returns>現在の道路要素</returns>
		public SIMARoadData GetCurrentRoadData()
		{
			foreach (SIMARoadData roadDData in m_roadList)
			{
				// Returns the first road with the current No, or null if none matches, for example
				// when no road has been added yet.
				if (roadDData.No == m_currentNo)
				{
					return roadDData;
				}
			}
			return null;
		}

		/// <summary>
		/// 道路要素リストの名称を元に道路中心線の要素リストにある検索を行います。
		/// </summary>
		/// <param name="coordinateList">座標リスト</param>
		/// <param name="name">名称</param>
		/// <returns>座標の要素のインデックス番号（見つからない場合は-1）</returns>
		private int SearchElementByName(
			List<DbCoordinate> coordinateList,
			String name)
		{

			// The first exact name match wins when several coordinates share a name.
			for (int i = 0; i < coordinateList.Count; ++i)
			{
				if (coordinateList[i].PointCtrl.PointName == name)
				{
					return i;
				}
			}

			// The fallback applies only to names that IsCheckIntermediatePnt accepts as station
			// names.
			if (IsCheckIntermediatePnt(name))
			{
				// For example, with PrefixNO set to "NO.", a file name "No.5" has its first dot at
				// index 2 and is retried as "NO.5". A name whose first character is a dot is not
				// retried.
				int dotIndex = name.IndexOf(".");
				if (dotIndex > 0)
				{
					// 測点形式が当現場と合致しないとき(．区切り)は#B01（測点形式)の設定から測点記号に置き換えて検索する
					String prefixNO = (String)RegistryMgr.GetValue("Project", "PrefixNO", "NO.");
					String pntName = prefixNO + name.Substring(dotIndex + 1);
					for (int i = 0; i < coordinateList.Count; ++i)
					{
						if (coordinateList[i].PointCtrl.PointName == pntName)
						{
							return i;
						}
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// 中心点情報リストのX，Y，Z値を元に道路中心線の要素リストにある検索を行います。
		/// </summary>
		/// <param name="coordinateList">中心点情報リスト</param>
		/// <param name="coordinate">X，Y，Z値</param>
		/// <returns>メッシュの要素のインデックス番号（見つからない場合は-1）</returns>
		private int SearchElementByCoordValue(List<DbCoordinate> coordinateList, Coordinate coordinate)
		{

			// Returns the first index whose coordinate RoundCalc.Equals treats as equal to the
			// given value, or -1 if there is none.
			for (int i = 0; i < coordinateList.Count; ++i)
			{
				if (RoundCalc.Equals(coordinateList[i].CoordValue, coordinate))
				{
					return i;
				}
			}

			return -1;
		}

		/// <summary>
		/// 検索リストにない点であるか調べます。
		/// </summary>
		/// <param name="coordinateList">検索リスト</param>
		/// <param name="coordValue">検索点</param>
		/// <returns>リストにない場合trueを返す。</returns>
		private bool CheckCoordValue(List<DbCoordinate> coordinateList, Coordinate coordValue)
		{
			// Returns true when no coordinate in the list equals coordValue under
			// RoundCalc.Equals, which is the opposite of SearchElementByCoordValue finding a
			// match.
			foreach (DbCoordinate value in coordinateList)
			{
				if (RoundCalc.Equals(value.CoordValue, coordValue))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// 要素点番号を検索します。
		/// </summary>
		/// <param name="name">点名</param>
		/// <param name="coordValue">座標</param>
		/// <returns>要素点番号</returns>
		public int GetElementPntNo(String name, Coordinate coordValue)
		{
			// 座標と点名が一致したレコードを見つけ、そのレコードの位置情報をもとに要素点の番号を割り出す
			// 要素点の番号というのはm_coordinateListのレコード位置（先頭１）の事
			for (int i = 0; i < m_coordinateList.Count; ++i)
			{
				// Both the name and the plan position (Equals2D) must match, and height is not
				// compared. For example, a match at index 0 gives point number 1. If no coordinate
				// matches, the result is -1.
				if (m_coordinateList[i].PointCtrl.PointName == name &&
					RoundCalc.Equals2D(m_coordinateList[i].CoordValue, coordValue))
				{
					return i + 1;
				}
			}
			return -1;
		}

		/// <summary>
		/// 道路要素情報を取込先DBに追加
		/// </summary>
		/// <param name="param"></param>
		private void RoadDataAddToDB(DataExchangeParam param)
		{
			// 道路要素情報ソート　（親線／反対線の順になるようグループIDを基準に）		
			m_roadList.Sort(SIMARoadData.CompareByGroupNo);

			// グループIDで分けたリストを作成
			List<List<SIMARoadData>> groupList = CreateRoadGroupList();


			// The job settings are read once; only PointDspStyle is used below, to choose the main
			// station interval.
			JobInfo jobInfo = new JobInfo(param.Connection);

			// 道路データは個別にトランザクションをかけ更新する
			foreach (List<SIMARoadData> dataList in groupList)
			{
				// Each group runs in its own transaction. If a group fails, only that group is
				// rolled back and the exception is rethrown, so groups already committed stay in
				// the database and later groups are not processed.
				param.Connection.BeginTransaction();
				try
				{

					DbAlignment alignment = new DbAlignment();
					DbHorizontal horizontal = new DbHorizontal();
					List<SIMAElementSection> palingSectionList = new List<SIMAElementSection>();
					List<SIMAElementPaling> palingList = new List<SIMAElementPaling>();
					// 測点形式エラーの表示済みフラグ
					bool errContinueFlag = false;

					// Alignment名は中心or本線
					foreach (SIMARoadData roadData in dataList)
					{
						// The alignment takes the name of the first center line or main line in
						// the group. If the group has neither, Name keeps its default.
						if (roadData.Type == SIMARoadData.RoadType.CENTER_LINE ||
							roadData.Type == SIMARoadData.RoadType.MAIN_LINE)
						{
							alignment.Name = roadData.Name;
							break;
						}
					}

					try
					{
						// Any failure while adding the alignment, whatever its cause, is reported
						// as ERR_ROADDATAEXIST.
						alignment.AddToDB(param.Connection);
					}
					catch
					{
						// 同じ名称が登録されていたらエラー
						throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_ROADDATAEXIST);
					}

					int alignmentID = alignment.AlignmentID;

					// The horizontal shares its ID with the alignment; alignmentID is then used as
					// HorizontalID for every point, element and PI of this group.
					horizontal.HorizontalID = alignment.AlignmentID;
					horizontal.TangentAngle = -1;//-1は平面線形の開始角がない場合に入る値
					horizontal.Name = alignment.Name;
					// The method is Element unless the group contains an IP line, in which case it
					// is IPCoord.
					horizontal.Method = HorizontalMethod.Element;
					foreach (SIMARoadData target in dataList)
					{
						if (target.Type == SIMARoadData.RoadType.IP_LINE)
						{
							horizontal.Method = HorizontalMethod.IPCoord;
							break;
						}
					}

					// Picks the first center line. Main lines keep overwriting lineIndex, so with
					// no center line the last main line is used. If the group has neither, index 0
					// is used.
					int lineIndex = 0;
					for (int j = 0; j < dataList.Count; j++)
					{
						if (dataList[j].Type == SIMARoadData.RoadType.CENTER_LINE)
						{
							lineIndex = j;
							break;
						}
						else if (dataList[j].Type == SIMARoadData.RoadType.MAIN_LINE)
						{
							lineIndex = j; //中心線が無い場合は本線を基準に作成
						}
					}
					if (lineIndex < 0)
					{
						// 基となる道路下線形がない。
						// 変換元ファイルのデータ不正（壊れてる？）
						throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_NODATA);
					}
					SIMARoadData baseRoad = dataList[lineIndex];

					horizontal.IntervalMain = baseRoad.StationPitch;
					// The station interval is taken from the file only when the project names
					// stations NO.n plus added distance, as CreateRoad does. The distance styles use
					// a fixed interval of 1.0, while the sub interval still takes the file's pitch.
					if (jobInfo.PointDspStyle != PointDspStyle.NO_AddDist)
					{
						horizontal.IntervalMain = 1.0; //デフォルト値
					}
					horizontal.IntervalSub = baseRoad.StationPitch; //固定ピッチ
					horizontal.InputStat = InputStat.CenterDone;
					// The main interval is also written to the NamePrmIO settings, so it becomes
					// the pitch stored there.
					SetPitchToReg(horizontal.IntervalMain);

					// The base road must have at least one section with at least one point.
					// Otherwise the indexing here fails and Import reports ERR_FORMAT.
					int pointCount = baseRoad.SectionList.Count;
					pointCount = baseRoad.SectionList[pointCount - 1].ElementPntList.Count;

					double startLabel = 0.0;
					//変換元は、追加始点加算距離だが、要素点の先頭が０でない場合もあるため、その場合は要素点をとって計算する
					if (baseRoad.SectionList[0].ElementPntList[0].AddDist != Distance.DataEmpty)
						startLabel = (double)baseRoad.SectionList[0].ElementPntList[0].AddDist;

					double cumulativeDist = 0.0;
					// cumulativeDist is the base road's start added distance, or 0 when the file
					// left it empty. It becomes the horizontal's CumulativeDist.
					if (baseRoad.StartAddDist != Distance.DataEmpty)
						cumulativeDist = (double)baseRoad.StartAddDist;

					horizontal.CumulativeDist = cumulativeDist;

					// 先頭の要素点が測点名の場合は、測点名から開始測点を求める
					if (IsCheckIntermediatePnt(baseRoad.SectionList[0].ElementPntList[0].PointName))
					{
						RoadPointName startName = new RoadPointName();
						startName.CreateRoadData_FromPointName(baseRoad.SectionList[0].ElementPntList[0].PointName);
						if (startName.Success)
						{
							horizontal.StartStationNO = startName.StationNO;
							horizontal.StartAddDist = startName.AddDist;
						}
					}
					else
					{
						// A first point whose name is not a station name makes the alignment start
						// at station 0 with added distance 0.0.
						horizontal.StartStationNO = 0;
						horizontal.StartAddDist = 0.0;
					}

					// 開始測点が求まらない場合は基準追加距離から割り出す
					if (!horizontal.StartAddDist.HasValue)
					{
						// When the station could not be read from the name, the start station
						// comes from cumulativeDist, and the section distances below start from it
						// instead of from the first point's added distance.
						startLabel = cumulativeDist;
						if (startLabel > 0)
						{
							// Example: cumulativeDist 45 with IntervalMain 20 gives (int)2.25 = 2
							// here, and 45 % 20 = 5 below, so the start is station 2 plus 5.
							horizontal.StartStationNO = (int)(double)((Distance)startLabel / horizontal.IntervalMain);  // 備考）intは切り捨てをする
						}
						else
						{
							// 0mからマイナス方向の場合は測点が繰り上がるときがある
							horizontal.StartStationNO = (int)(double)((Distance)startLabel / horizontal.IntervalMain);
							if ((Distance)startLabel % horizontal.IntervalMain != (Distance)0.0)
							{
								// Example, assuming Distance % keeps the sign like double: -45 /
								// 20 truncates to -2, and the remainder -5 is not zero, so the
								// station becomes -3. The added distance below is then -5 + 20 =
								// 15, and -3 * 20 + 15 = -45.
								horizontal.StartStationNO -= 1;
							}
						}

						if (startLabel >= 0)
						{
							horizontal.StartAddDist = (Distance)startLabel % horizontal.IntervalMain;
						}
						else
						{
							// 0mからマイナス方向の場合は追加距離の計算が異なる
							horizontal.StartAddDist = (Distance)startLabel % horizontal.IntervalMain;
							horizontal.StartAddDist = horizontal.IntervalMain + horizontal.StartAddDist;//-だから＋
						}
					}
					// 平面線形の開始角は最初の要素から求める
					horizontal.TangentAngle = Angle.DataEmpty;

					// dist accumulates the lengths of the sections handled so far. angle carries
					// the tangent at the end of the previous section, for zero-length sections and
					// hairpin curves.
					Distance dist = 0.0;
					Angle angle = Angle.DataEmpty;

					// 要素ごとに線形を計算して、要素点の追加距離を求める
					for (int k = 0; k < baseRoad.SectionList.Count; k++)
					{
						// Section endpoints are looked up by point number. A number missing from
						// m_coordinateNumberList gives null, and the dereference that follows
						// fails, which Import reports as ERR_FORMAT.
						SIMAElementSection section = baseRoad.SectionList[k];
						SIMAElementPoint startPoint = section.GetTopElementPoint();
						SIMAElementPoint endPoint = section.GetTailElementPoint();
						DbCoordinate startCoord = FindCoordByPointNo(m_coordinateList, m_coordinateNumberList, startPoint.PointNo);
						DbCoordinate endCoord = FindCoordByPointNo(m_coordinateList, m_coordinateNumberList, endPoint.PointNo);

						// GetLineElement builds a straight line, arc or clothoid from the section
						// type and the sign of its radii. The section starts at startLabel plus
						// the lengths before it.
						LineElement lineInfo = GetLineElement(param, section);
						lineInfo.CumulativeDist = (Distance)startLabel + dist;

						Angle tangentAngle = horizontal.TangentAngle;
						// Only the first section reaches this branch, because it sets
						// horizontal.TangentAngle. That first tangent is the start angle of the
						// whole alignment.
						if (!tangentAngle.HasValue)
						{
							lineInfo.CalcLineParameters(startCoord.CoordValue, endCoord.CoordValue, false);
							horizontal.TangentAngle = lineInfo.CalcTangentLineAngle(startCoord.CoordValue, endCoord.CoordValue, (Distance)0.0);
							angle = horizontal.TangentAngle;
						}
						// Length is computed here; a zero-length element cannot give a direction,
						// so it takes the angle from the previous section.
						lineInfo.CalcLineParameters(startCoord.CoordValue, endCoord.CoordValue, true);
						if (lineInfo.Length != (Distance)0.0)
						{
							lineInfo.TangentLineAngle = lineInfo.CalcTangentLineAngle(startCoord.CoordValue, endCoord.CoordValue, (Distance)0.0);
						}
						else
						{
							// 長さのない要素は直前の接線角を引き継ぐ
							lineInfo.TangentLineAngle = angle;
						}
						section.TangentLineAngle = (Double)lineInfo.TangentLineAngle;
						section.Distance = lineInfo.Length;
						// A radius section whose added-distance span exceeds half a circle, π|R|,
						// goes the long way around. Example: R 10 gives π·10 ≈ 31.42; with a span
						// of 40, the length becomes 2π·10 − Length ≈ 62.83 − Length. A CurveLine
						// with the opposite radius sign then recomputes the tangent from the
						// previous angle.
						if (section.Type == SIMAElementSection.SectionType.radius &&
							section.Radius != 0.0 &&
							section.Radius != Distance.DataEmpty &&
							(double)(endPoint.AddDist - startPoint.AddDist) >
							Math.PI * Math.Abs((double)section.Radius))
						{
							//不通角
							section.Distance = (Distance)((2.0 * Math.PI) * Math.Abs((double)section.Radius)) -
								lineInfo.Length;
							CurveLine cLine = new CurveLine();
							cLine.Direction = ((double)section.Radius > 0.0) ?
								DirectionType.CW : DirectionType.CCW;
							cLine.Length = section.Distance;
							cLine.CumulativeDist = startPoint.AddDist;
							cLine.Radius = (Distance)(-1.0) * section.Radius;
							cLine.TangentLineAngle = angle;
							lineInfo.TangentLineAngle = tangentAngle =
								cLine.CalcTangentLineAngle(startCoord.CoordValue, endCoord.CoordValue, (Distance)0.0);
							section.TangentLineAngle = (Double)tangentAngle;
							lineInfo.Length = section.Distance;
						}
						// Fills the added distance of every point in the section from
						// lineInfo.CumulativeDist and section.Distance, so it must run after the
						// hairpin correction has fixed the length.
						CalcCumulativeDist(m_coordinateList, m_coordinateNumberList, lineInfo, startCoord, endCoord, ref section);

						dist += section.Distance;

						// The tangent at the section end, taken at distance Length, feeds the next
						// section.
						angle = lineInfo.CalcTangentLineAngle(startCoord.CoordValue, endCoord.CoordValue, lineInfo.Length);

						// Same half-circle test as above, without the type check. For such curves
						// the stored angle is taken from end to start instead.
						if (section.Radius != 0.0 &&
							section.Radius != Distance.DataEmpty &&
							(double)(endPoint.AddDist - startPoint.AddDist) >
							Math.PI * Math.Abs((double)section.Radius))
						{
							//不通角の場合は終点から始点方向の接線角とする
							angle = lineInfo.CalcTangentLineAngle(endCoord.CoordValue, startCoord.CoordValue, (Distance)0.0);
						}
					}

					//累計距離更新
					horizontal.Length = dist;

					// 終了測点を計算
					horizontal.EndStationNO = (int)(double)((horizontal.Length + horizontal.StartAddDist) / horizontal.IntervalMain);
					// With the line above: for start station 2, start added distance 5, length 100
					// and interval 20, (100 + 5) / 20 truncates to 5, giving end station 7, and
					// the end added distance is 105 % 20 = 5.
					horizontal.EndStationNO += horizontal.StartStationNO;
					horizontal.EndAddDist = (horizontal.Length + horizontal.StartAddDist) % horizontal.IntervalMain;

					// The horizontal is written only now, after the element loop has set its
					// length and end station.
					horizontal.InputStat = InputStat.ElementDone;
					horizontal.AddToDB(param.Connection);

					List<DbElementPnt> bList;               // 要素座標
					List<DbIntermediatePnt> iList;          // 計算座標
					SIMARoadData.RoadType type;
					foreach (SIMARoadData road in dataList)
					{
						// Element and intermediate points are collected per road and written after
						// the switch, so duplicates within one road are filtered before any
						// database check.
						bList = new List<DbElementPnt>();
						iList = new List<DbIntermediatePnt>();

						// 道路の種類
						type = road.Type;
						switch (type)
						{
							// Every IP point except the first point of the road is matched to an
							// existing PI by name. A missing PI is created only from a coordinate
							// whose PointType is 0 and whose DataSource is Upload.
							case SIMARoadData.RoadType.IP_LINE: // IP線形
								foreach (SIMAElementSection section in road.SectionList)
								{
									foreach (SIMAElementPoint point in section.ElementPntList)
									{
										// The comparison is by reference to the road's first
										// section's top point, not by name.
										if (point == road.SectionList[0].GetTopElementPoint())
										{
											// 開始点はスキップ
											continue;
										}

										// IPを取得する
										List<DbPI> pi = DbPI.SearchDbByName(param.Connection, alignmentID, point.PointName);

										if (pi == null || pi.Count == 0)
										{
											// 該当するIPがない場合は新規作成
											DbCoordinate coord = FindCoordByPointNo(m_coordinateList, m_coordinateNumberList, point.PointNo);
											if (coord != null
												&& coord.PointType == 0
												&& coord.DataSource == DataSource.Upload)
											{
												DbPI newPI = new DbPI(coord)
												{
													HorizontalID = alignmentID,
													IPType = IPType.Normal,
													A1 = 0.0,
													A2 = 0.0,
													R = 0.0
												};

												newPI.AddToDB(param.Connection);
											}
										}
									}
								}
								break;
							case SIMARoadData.RoadType.CENTER_LINE:
								//
								// 要素として未登録の要素点は中間点として登録する。
								//
								Distance centerDist = 0.0;
								// Section endpoints become element points, de-duplicated by name
								// within this road. Middle points that look like station names
								// become intermediate points, de-duplicated by name and plan
								// position. Other middle points are not stored.
								foreach (SIMAElementSection section in road.SectionList)
								{
									foreach (SIMAElementPoint point in section.ElementPntList)
									{
										DbCoordinate oCoord = FindCoordByPointNo(m_coordinateList, m_coordinateNumberList, point.PointNo);
										bool intermediatePnt = IsCheckIntermediatePnt(point.PointName);
										// The match is by name, so a middle point named like the
										// section's first or last point is treated as an endpoint.
										if (section.GetTopElementPoint().PointName == point.PointName || section.GetTailElementPoint().PointName == point.PointName)
										{
											//始点、終点
											bool sameFlag = false;
											foreach (DbElementPnt elementPnt in bList)
											{
												if (elementPnt.PointCtrl.PointName == point.PointName)
												{
													sameFlag = true;
												}
											}
											if (sameFlag == false)
											{
												DbElementPnt element = new DbElementPnt(oCoord)
												{
													HorizontalID = alignmentID
												};
												bList.Add(element);
											}
										}
										else if (intermediatePnt)
										{
											// 測点名の時は中間点とみなす
											bool sameFlag = false;
											foreach (DbIntermediatePnt intermediate in iList)
											{
												if (intermediate.PointCtrl.PointName == point.PointName &&
													RoundCalc.Equals2D(intermediate.CoordValue, oCoord.CoordValue))
												{
													sameFlag = true;
												}
											}
											if (sameFlag == false)
											{
												// The intermediate point takes the added distance
												// CalcCumulativeDist gave it and the tangent angle
												// of its section.
												DbIntermediatePnt intermediate = new DbIntermediatePnt(oCoord)
												{
													HorizontalID = alignmentID,
													CumulativeDist = point.AddDist,
													TangentAngle = section.TangentLineAngle
												};

												iList.Add(intermediate);
											}
										}
									}
									centerDist += section.Distance;
								}
								break;
							case SIMARoadData.RoadType.MAIN_LINE: //本線
								// Every point of a main line section becomes an element point,
								// de-duplicated by name within this road.
								foreach (SIMAElementSection section in road.SectionList)
								{
									foreach (SIMAElementPoint point in section.ElementPntList)
									{
										DbCoordinate oCoord = FindCoordByPointNo(m_coordinateList, m_coordinateNumberList, point.PointNo);
										bool sameFlag = false;
										foreach (DbElementPnt elementPnt in bList)
										{
											if (elementPnt.PointCtrl.PointName == point.PointName)
											{
												sameFlag = true;
												break;
											}
										}
										if (sameFlag == false)
										{
											DbElementPnt element = new DbElementPnt(oCoord)
											{
												HorizontalID = alignmentID
											};

											bList.Add(element);
										}
									}
								}
								break;
							case SIMARoadData.RoadType.WIDTH_PALING_LINE_LEFT:  //左パリング線
							case SIMARoadData.RoadType.WIDTH_PALING_LINE_RIGHT: //右パリング線
								// パリングは後で処理する。
								break;
							// Any other road type makes this group fail with ERR_FORMAT and be
							// rolled back.
							default: //その他
								throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
						}

						// 道路要素のチェック
						foreach (DbElementPnt bItem in bList)
						{
							// An element point is written only if no element point of this
							// alignment already has its name, so points shared by the center line
							// and main line are stored once.
							if (DbElementPnt.SearchDbByName(param.Connection, alignmentID, bItem.PointCtrl.PointName).Count == 0)
							{
								bItem.AddToDB(param.Connection);
							}
						}

						// 中間点のチェック
						foreach (DbIntermediatePnt iItem in iList)
						{
							// The rest of this block runs only for names not yet stored as
							// intermediate points of this alignment.
							if (DbIntermediatePnt.SearchDbByName(param.Connection, alignmentID, iItem.PointCtrl.PointName).Count == 0)
							{
								RoadPointName roadPointName = new RoadPointName();
								roadPointName.CreateRoadData_FromPointName(iItem.PointCtrl.PointName);
								string str = roadPointName.ToString(iItem.PointCtrl.PointName);
								// Names with a plus distance are checked against a station
								// computed from the cumulative distance without brakes. The point
								// is stored, with bit 0x02 set, only when the computed remainder
								// does not round to 0. Intermediate points are not written
								// anywhere else in this method.
								if (roadPointName.AddDist != 0.0)
								{
									NumberPoint sNumberPoint = new NumberPoint(horizontal, null);
									if (sNumberPoint.CalcStationNo(iItem.CumulativeDist))
									{
										if (RoundCalc.Round(sNumberPoint.AddDist) != 0.0)
										{
											// 端数がある場合は属性を更新して中間点を登録する
											iItem.Attributes |= 0x02;
											iItem.AddToDB(param.Connection);
										}
									}
								}

								// A name ToString cannot read (Success false) does not follow the
								// project's station format. Plus stakes and station breaks cannot
								// be derived then, and the message is shown at most once per
								// group.
								if (!roadPointName.Success)
								{
									// 測点形式が異なる場合は１回だけメッセージを出す
									String message = String.Format("読み込みファイルは測点形式が現場設定と異なるため、＋杭・ブレーキ点が作成されません。");
									if (errContinueFlag == false)
									{
										// 表示
										MesBox.Show(message, Resources.Caption_Confirmation, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
										errContinueFlag = true;
									}
								}
								else
								{

									// Brakes are read again for each point, so a brake added for
									// an earlier point already shifts the stations computed for
									// later ones.
									List<DbBrake> brakeList = DbBrake.GetBrakeListFromDB(param.Connection, horizontal.HorizontalID);
									NumberPoint nPoint = new NumberPoint(horizontal, brakeList);
									if (nPoint.CalcStationNo(iItem.CumulativeDist))
									{
										// 点名の測点から求めた距離
										Distance roadPointMeters = roadPointName.StationNO * horizontal.IntervalMain + roadPointName.AddDist;
										// 測点計算した値から求めた距離
										Distance cpuMeters = nPoint.StationNO * horizontal.IntervalMain + nPoint.AddDist;

										// 5mm以上ずれている場合はブレーキ点に登録する
										if (Compare5mmOK(roadPointMeters, cpuMeters) == false)
										{
											DbBrake brake = new DbBrake
											{
												HorizontalID = horizontal.HorizontalID,
												CumulativeDist = iItem.CumulativeDist,
												AfterStationNO = roadPointName.StationNO,
												AfterAddDist = roadPointName.AddDist,
												BeforStationNO = nPoint.StationNO,
												BeforAddDist = nPoint.AddDist
											};
											brake.AddToDB(param.Connection);
										}
									}
								}
							}
						}
					} // end - foreach (SIMARoadData road in dataList)


					// 線形要素の作成
					int palingCount = 1;
					// Counters for element names; for example, the third straight element is named
					// Resources.LINE followed by "3".
					int curveCount = 1;
					int straightCount = 1;

					// Geometry elements come from the same base road used for the horizontal.
					SIMARoadData lineData = dataList[lineIndex];
					List<DbGmElement> gmElementList = new List<DbGmElement>();
					// Each element's CumulativeDist is a running sum that starts at the
					// horizontal's CumulativeDist and grows by each section's Distance.
					Distance regCumulativeDist = horizontal.CumulativeDist;
					foreach (SIMAElementSection section in lineData.SectionList)
					{
						// Only sections with at least two points become geometry elements.
						if (section.ElementPntList.Count > 1)
						{
							DbGmElement element = new DbGmElement();
							element.HorizontalID = alignmentID;
							SIMAElementPoint point;
							DbPI piID = null;

							// 始点ID
							point = section.GetTopElementPoint();
							// The start and end element points are found by name. They must have
							// been stored by the center line or main line handling above,
							// otherwise [0] fails and the group is rolled back.
							List<DbElementPnt> element1 = DbElementPnt.SearchDbByName(param.Connection, alignmentID, point.PointName);
							element.StartPntID = element1[0].ElementPntID;

							// 終点ID
							point = section.GetTailElementPoint();
							List<DbElementPnt> element2 = DbElementPnt.SearchDbByName(param.Connection, alignmentID, point.PointName);
							element.EndPntID = element2[0].ElementPntID;

							// When the section refers to an IP, the PI with that name must exist
							// for this alignment; it is kept to be updated below.
							if (section.RefIP != null && section.RefIP.PointName != null)
							{
								List<DbPI> pi2 = DbPI.SearchDbByName(param.Connection, alignmentID, section.RefIP.PointName);
								element.PI_ID = pi2[0].PI_ID;
								piID = pi2[0];
							}


							switch (section.Type)
							{
								case SIMAElementSection.SectionType.Line:  // 直線
									element.ElementName = Resources.LINE + straightCount;
									straightCount++;
									element.LineType = LineElementType.StraightLine;
									element.Length = section.Distance;
									element.TangentAngle = section.TangentLineAngle;
									element.CumulativeDist = regCumulativeDist;
									regCumulativeDist += section.Distance;
									break;
								case SIMAElementSection.SectionType.radius: // 円弧
									element.ElementName = Resources.CURVE + curveCount;
									curveCount++;
									element.LineType = LineElementType.CurveLine;
									// A positive radius means clockwise; a negative one means
									// counter-clockwise, with R1 stored as a positive value. For
									// example, -150 gives CCW with R1 150.
									if (section.Radius > 0.0)
									{
										element.Direction = DirectionType.CW;
										element.R1 = section.Radius;
									}
									else
									{
										element.Direction = DirectionType.CCW;
										element.R1 = section.Radius * -1;
									}
									element.Length = section.Distance;
									element.TangentAngle = section.TangentLineAngle;
									element.CumulativeDist = regCumulativeDist;
									regCumulativeDist += section.Distance;

									if (piID != null)
									{
										piID.Direction = element.Direction;
										piID.R = element.R1;
										// The PI gets the arc's direction and radius, and is
										// marked Hairpin when the arc is longer than half its
										// circle, π|R|.
										if (section.Radius != 0.0 && section.Radius != Distance.DataEmpty)
											if ((double)section.Distance > Math.PI * Math.Abs((double)section.Radius))
											{ //不通角
												piID.IPType = IPType.Hairpin;
											}
										piID.UpdateToDB(param.Connection);
									}

									break;
								case SIMAElementSection.SectionType.clothoid:    // 緩和曲線
									element.ElementName = Resources.CLOTHOID + palingCount;
									palingCount++;
									element.LineType = LineElementType.ClothoidCurveLine;
									// The clothoid is clockwise if either radius is positive;
									// otherwise both radii are negated to make them positive.
									if (section.StartRadius > 0.0 || section.EndRadius > 0.0)
									{
										element.Direction = DirectionType.CW;
										element.R1 = section.StartRadius;
										element.R2 = section.EndRadius;
									}
									else
									{
										element.Direction = DirectionType.CCW;
										element.R1 = -section.StartRadius;
										element.R2 = -section.EndRadius;
									}
									element.A = section.ParamA;
									element.Length = section.Distance;
									element.TangentAngle = section.TangentLineAngle;
									element.CumulativeDist = regCumulativeDist;
									regCumulativeDist += section.Distance;

									if (piID != null)
									{
										// A clothoid with a nonzero end radius sets the PI's A1,
										// and one with a nonzero start radius sets its A2. A
										// clothoid with both radii nonzero sets both.
										if (section.EndRadius != 0.0)
										{
											piID.A1 = element.A;
										}
										if (section.StartRadius != 0.0)
										{
											piID.A2 = element.A;
										}
										piID.Direction = element.Direction;
										piID.UpdateToDB(param.Connection);
									}

									break;
								default:
									throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
							}
							gmElementList.Add(element);
						}
					}
					// GMを保存
					DbGmElement.AddToDB(param.Connection, gmElementList);

					// Widthを保存
					foreach (SIMARoadData data in dataList)
					{
						// Geometry elements are saved before this loop, which CheckPallingPoint
						// and RoadCalculator.SearchPoint need because they read the element lists
						// back from the database.
						type = data.Type;
						if (type == SIMARoadData.RoadType.WIDTH_PALING_LINE_LEFT ||
							type == SIMARoadData.RoadType.WIDTH_PALING_LINE_RIGHT)
						{
							foreach (SIMAElementSection section in data.SectionList)
							{
								foreach (SIMAElementPoint elementpoint in section.ElementPntList)
								{
									bool newFlag = true;

									// 同じ断面だったら同じ断面リストに追加
									SIMAElementPoint checkPaling = CheckPallingPoint(param.Connection, horizontal, m_coordinateList, elementpoint);
									foreach (SIMAElementPaling paling in palingList)
									{
										// A paling with a center point is matched by center name.
										// A point whose center has no name is matched by
										// cumulative distance instead.
										if (paling.CenterPoint != null &&
											checkPaling.CenterPoint.PointName != null)
										{
											if (paling.CenterPoint.PointName != checkPaling.CenterPoint.PointName)
											{
												continue;
											}

											newFlag = false;
											// A road already present in this paling is not added
											// twice; the point is dropped.
											if (paling.isExistRoadNo(data.No))
											{
												break;
											}
											paling.AddComposedPoint(checkPaling, data.No);
											break;
										}
										else if (RoundCalc.Compare(paling.CumulativeDist, checkPaling.CenterPoint.AddDist) == 0)
										{
											newFlag = false;
											// 同じ道路の点が既にある場合は重複になるので追加しない
											if (paling.isExistRoadNo(data.No))
											{
												break;
											}
											paling.AddComposedPoint(checkPaling, data.No);

											break;
										}
									}
									if (newFlag == true)
									{
										SIMAElementPaling paling = new SIMAElementPaling();
										// For a named center, the center's added distance is used.
										// If that is empty, the named coordinate is projected onto
										// the stored alignment to find its distance.
										if (checkPaling.CenterPoint.PointName != null)
										{
											paling.CenterPoint = checkPaling.CenterPoint;
											paling.AddComposedPoint(checkPaling, data.No);

											// 中心点座標の加算距離がない場合は線形にのる中心点を検索して加算距離を取る
											Distance clAddDist = checkPaling.CenterPoint.AddDist;
											if (clAddDist != Distance.DataEmpty)
											{
												paling.CumulativeDist = clAddDist;
											}
											else
											{
												int index = SearchElementByName(m_coordinateList, paling.CenterPoint.PointName);
												List<DbGmElement> GmList = DbGmElement.GetGmElementListFromDB(param.Connection, alignmentID);
												List<DbElementPnt> elementList = DbElementPnt.GetElementPntListFromDB(param.Connection, alignmentID);
												RoadPositionInfo _roadPositionInfo = RoadCalculator.SearchPoint(m_coordinateList[index].CoordValue, horizontal.CumulativeDist, horizontal.Length + horizontal.CumulativeDist, elementList, GmList, true);
												if (_roadPositionInfo != null)
												{
													paling.CumulativeDist = _roadPositionInfo.CumulativeDist;
												}
											}
										}
										else if (checkPaling.CenterPoint.AddDist != Distance.DataEmpty
											&&
											(horizontal.CumulativeDist <= checkPaling.CenterPoint.AddDist &&
											checkPaling.CenterPoint.AddDist <= (horizontal.CumulativeDist + horizontal.Length)))
										{
											paling.CenterPoint = null;
											paling.AddComposedPoint(checkPaling, data.No);
											paling.CumulativeDist = checkPaling.CenterPoint.AddDist;
										}

										// 中心点座標も不定でなければパリング要素にいれる
										if (paling.CumulativeDist != Distance.DataEmpty)
										{
											palingList.Add(paling);
										}
									}
								}
							}
						}
					}

					// パリング要素から断面加工データを作成
					if (palingList.Count > 0)
					{
						// ソート
						palingList.Sort(ComparsionByCumulativeDist);

						// One cross-section set and one cross-section type with an empty name are
						// created per group.
						DbXSections xsections = new DbXSections();
						xsections.AlignmentID = alignmentID;
						xsections.AddToDB(param.Connection);

						DbXSectType HtyFormInfo = new DbXSectType();
						HtyFormInfo.Name = "";
						HtyFormInfo.XSectionsID = xsections.XSectionsID;
						HtyFormInfo.AddToDB(param.Connection);


						DbBuildFormTemplate template = null;
						List<int> keepBFs = new List<int>();
						List<int> patternList = new List<int>();
						// The pattern list starts as a single -1. A new template is made whenever
						// CheckRoadNoPattern rejects the current list.
						patternList.Add(-1);
						int templateCount = 1;


						for (int i = 0; i < palingList.Count; ++i)
						{
							bool isRegist = false;

							SIMAElementPaling paling = palingList[i];

							// XSection作成
							DbXSection xsection = new DbXSection();
							xsection.XSectionsID = xsections.XSectionsID;
							xsection.XSectChg = false;
							xsection.CumulativeDist = paling.CumulativeDist;
							xsection.ControlSect = true;
							xsection.AddToDB(param.Connection);

							int attributes = 0;
							// On a pattern change the cross section is marked as changed, a
							// template named "Template1", "Template2" and so on is added, and
							// attributes becomes 1.
							if (!(paling.CheckRoadNoPattern(patternList)))
							{
								// 断面変化ありに変更
								xsection.XSectChg = true;
								xsection.UpdateToDB(param.Connection);

								// このパターンを持つ断面テンプレートを追加
								template = new DbBuildFormTemplate();
								template.XSectionsID = xsections.XSectionsID;
								template.Name = "Template" + templateCount;
								template.AddToDB(param.Connection);
								templateCount++;

								// パターンリストを更新
								patternList = paling.MaskPatternList();
								attributes = 1;

							}
							// The last paling always gets attributes 4, even if it also started a
							// new pattern. For example, three palings where only the first changes
							// pattern get 1, 0, 4.
							if (i + 1 == palingList.Count)
							{
								attributes = 4;
							}


							// 断面加工データ作成
							int resultNo = PalingAddToDB(
								param.Connection,
								alignmentID,
								xsection,
								template,
								paling,
								attributes,
								patternList,
								HtyFormInfo.XSectTypeID);


							// PalingAddToDB returns the cross-section ID, or -1 when the current
							// pattern leaves no points; such a cross section is deleted with its
							// related data.
							if (resultNo > 0)
							{
								keepBFs.Add(resultNo);
								isRegist = true;
							}

							if (isRegist == false)
							{
								// 断面が不正な場合は破棄
								DbXSection.DeleteRelatedDataFromDB(param.Connection, xsection.XSectionID, false);
							}
						}

						// 一番目の断面を、断変ありに変更しておく
						DbXSection firstXSect = DbXSection.SearchDB(param.Connection, keepBFs[0]);
						// The first kept cross section is always marked as changed. keepBFs must
						// not be empty; if every cross section was discarded, keepBFs[0] fails and
						// the group is rolled back.
						firstXSect.XSectChg = true;
						firstXSect.UpdateToDB(param.Connection);

						// 変化点属性を設定する
						DBEngine.SetChangingPointAttributes(param.Connection, xsections.XSectionsID, null);
					}
					// The commit covers every record of the group written above.
					param.Connection.CommitTransaction();
				}
				catch
				{
					// Any failure in the group undoes all of its records before the exception
					// leaves the method.
					param.Connection.RollBackTransaction();
					throw;
				}
			}


		}

		private static Boolean Compare5mmOK(Distance a, Distance b)
		{
			// Two distances pass if RoundCalc.Compare finds them equal, or if their rounded
			// difference is at most 0.005. For example, 103.000 against 102.996 passes (0.004),
			// but against 102.990 it fails (0.010).
			if (RoundCalc.Compare(a, b) == 0)
			{
				return true;
			}
			else if (Math.Abs(RoundCalc.Round(a - b)) <= 0.005)
			{
				return true;
			}
			return false;
		}

		private static void SetPitchToReg(Distance pitch)
		{
			NamePrmIO NameIO = new NamePrmIO();
			// The current values are read first, only Pitch is changed, and the values are written
			// back.
			NameIO.Read();
			NameIO.Pitch = pitch;
			NameIO.Write();
		}

		/// <summary>
		/// 測点名称であるか調べます。
		/// </summary>
		/// <param name="pointName">座標点</param>
		/// <returns>測点名称の場合trueを返す。</returns>
		public bool IsCheckIntermediatePnt(String pointName)
		{
			// The prefix is read from the project settings on every call.
			String prefixNO = (String)RegistryMgr.GetValue("Project", "PrefixNO", "NO.");
			// ※使用文字列の制限　“ Ｄ．有効値は[a|b|c|d|e|f|g|h|j|k|l|m|p|q|r|s|t|u|v|w|x|y|z|-]以外の文字
			// ==>参照 基本設計書_08設計 成果取込 　0.8.3.2.2 特殊測点
			// ただ値が帰って来るのが文字列 例）PrefixNo + "-" +[int]
			String pattern;
			// The pattern is not anchored, so it matches anywhere in the name. For example,
			// "No.12+3.5" matches with quotient 12 and overplus 3.5, and "NO12" matches too. With
			// an empty prefix, only the built-in No/NO/no forms are recognized.
			if (prefixNO != "")
			{
				//ピリオドは通常文字として使われないが正規表現上特別な意味を持つため
				//この値が"."の場合は０文字以上の任意文字として扱われてしまう。なのでバックスラッシュを入れて回避
				prefixNO = prefixNO.Replace(".", @"\.");
				pattern = @"(?:((No\.)|(NO\.)|(no\.)|(NO)|(No)|(no)|(" + prefixNO + "))(?<quotient>-?[0-9]+)\\+?(?<overplus>[.0-9]+)?)";
			}
			else
			{
				pattern = @"(?:((No\.)|(NO\.)|(no\.)|(NO)|(No)|(no))(?<quotient>-?[0-9]+)\+?(?<overplus>[.0-9]+)?)";
			}
			Regex r = new Regex(pattern);
			return r.Match(pointName).Success;
		}

		private static void CalcCumulativeDist(
			List<DbCoordinate> coordList,
			List<int> pointNoList,
			LineElement line,
			DbCoordinate startCoordinate,
			DbCoordinate endCoordinate,
			ref SIMAElementSection section)
		{
			// Points are assigned distances along this section. The first and last points are
			// matched by reference to the section's own top and tail points.
			foreach (SIMAElementPoint tItem in section.ElementPntList)
			{
				// 始端終端
				if (tItem == section.GetTopElementPoint())
				{
					tItem.AddDist = line.CumulativeDist;
				}
				else if (tItem == section.GetTailElementPoint())
				{
					tItem.AddDist = line.CumulativeDist + section.Distance;
				}
				else
				{
					// 始終端以外は座標計算して追加距離を求める
					DbCoordinate wCoord = FindCoordByPointNo(coordList, pointNoList, tItem.PointNo);

					// 始点点名との一致判定
					if (RoundCalc.Equals(startCoordinate.CoordValue, wCoord.CoordValue))
					{
						// A middle point at the same position as the start or end coordinate gets
						// that endpoint's distance without projection.
						tItem.AddDist = line.CumulativeDist;
					}
					else if (RoundCalc.Equals(endCoordinate.CoordValue, wCoord.CoordValue))
					{
						//終点点名との一致判定
						//終点に該当する追加距離は、現始点の追加距離＋該当線形の長さ
						tItem.AddDist = line.CumulativeDist + section.Distance;
					}
					else
					{
						// 座標計算して求める
						RoadPositionInfo info = line.SearchPoint(
                            startCoordinate.CoordValue,
                            endCoordinate.CoordValue,
                            wCoord.CoordValue);

						// The point is projected onto the line. Only a point whose offset rounds
						// to 0 gets a new distance; a point off the line keeps the added distance
						// it already had.
						if (info != null)
						{
							// 座標点が計算上の線形上にある場合
							if (RoundCalc.Round(info.OffsetDist) == 0)
							{
								// 測点名から求めた距離との差が2mm以内なら測点名の距離を採用する
								RoadPointName region = new RoadPointName();
								region.ToString(wCoord.PointCtrl.PointName);
								if (region.Success)
								{
									// If the station read from the point's name is within 2 mm of
									// the projected distance, the name's value is used. For
									// example, projected 103.0015 against a name value of 103.000
									// differs by 0.0015, so 103.000 is taken.
									double dDifference = Math.Abs(info.CumulativeDist - region.CumulativeDist);
									tItem.AddDist = ((dDifference <= 0.002) ? region.CumulativeDist : info.CumulativeDist);
								}
								else
								{
									tItem.AddDist = info.CumulativeDist;
								}
							}
						}
					}
				}
			}
		}

		//-----------------------------------------------------------------
		// メソッド宣言：道路要素グループリストを作成
		//-----------------------------------------------------------------
		/// <summary>
		/// 道路要素グループリストを作成します。
		/// </summary>
		/// <returns>道路要素グループリスト</returns>
		private List<List<SIMARoadData>> CreateRoadGroupList()
		{
			List<List<SIMARoadData>> retList = new List<List<SIMARoadData>>();

			List<SIMARoadData> tmpList = new List<SIMARoadData>();
			// m_roadList must not be empty; Import has already checked this.
			int groupNo = m_roadList[0].GroupNo;
			foreach (SIMARoadData data in m_roadList)
			{
				// Consecutive roads with the same GroupNo form one group. For example, group
				// numbers [1, 1, 2] give [[a, b], [c]]. The list is sorted by group number
				// beforehand so that one group never splits into two.
				if (groupNo != data.GroupNo)
				{
					if (tmpList.Count > 0)
					{
						retList.Add(tmpList);
						tmpList = new List<SIMARoadData>();
					}
					groupNo = data.GroupNo;
				}
				tmpList.Add(data);
			}
			if (tmpList.Count > 0)
			{
				retList.Add(tmpList);
			}

			return retList;
		}


		/// <summary>
		/// 線形の情報を取得する
		/// </summary>
		private static LineElement GetLineElement(
			DataExchangeParam param,
			SIMAElementSection section)
		{
			// A positive radius becomes a clockwise curve; a negative one becomes
			// counter-clockwise with positive radii. Any other section type throws a plain
			// Exception, which Import reports as ERR_FORMAT.
			switch (section.Type)
			{
				case SIMAElementSection.SectionType.Line:  // 直線
					return new StraightLine();
				case SIMAElementSection.SectionType.radius: // 円弧

					CurveLine newCurve = new CurveLine();

					if (section.Radius > 0.0)
					{
						newCurve.Direction = DirectionType.CW;
						newCurve.Radius = section.Radius;
					}
					else
					{
						newCurve.Direction = DirectionType.CCW;
						newCurve.Radius = section.Radius * -1;
					}
					return newCurve;

				case SIMAElementSection.SectionType.clothoid:    // 緩和曲線

					ClothoidCurveLine newCloth = new ClothoidCurveLine();

					if (section.StartRadius > 0.0 || section.EndRadius > 0.0)
					{
						newCloth.Direction = DirectionType.CW;
						newCloth.StartRadius = section.StartRadius;
						newCloth.EndRadius = section.EndRadius;
					}
					else
					{
						newCloth.Direction = DirectionType.CCW;
						newCloth.StartRadius = section.StartRadius * -1;
						newCloth.EndRadius = section.EndRadius * -1;
					}
					newCloth.A = section.ParamA;
					return newCloth;
				default:
					throw new Exception();
			}
		}

		/// <summary>
		/// 点名から線形に属する要素点の座標をDBから検索します。
		/// </summary>
		/// <param name="horizontalID">線形ID</param>
		/// <param name="connection">コネクション</param>
		/// <param name="pointName">点名</param>
		/// <returns>座標</returns>
		/// <exception cref="DataExchangeException">該当する座標がない場合の例外</exception>
		private DbCoordinate SearchElementPntFromDB(
			int horizontalID,
			DBConnection connection,
			string pointName)
		{
			// A single match of type 0 is returned at once. Otherwise the search is repeated with
			// pointType 28.
			List<DbCoordinate> coordList = DbCoordinate.SearchDbByNameAndType(connection, pointName, 0);
			if (coordList.Count == 1)
			{
				return coordList[0];
			}

			int pointType = 28;
			coordList = DbCoordinate.SearchDbByNameAndType(connection, pointName, pointType);
			// No match for the second type raises ERR_FORMAT, and a single match is returned.
			if (coordList.Count == 0)
			{
				throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
			}
			if (coordList.Count == 1)
			{
				return coordList[0];
			}

			// 同名の点が複数ある場合は線形に属するものを探す
			foreach (DbCoordinate coord in coordList)
			{
				DbPI pi = DbPI.SearchDB(connection, coord.CoordID);
				if (pi != null && pi.HorizontalID == horizontalID)
				{
					return coord;
				}
				DbIntermediatePnt intermediate = DbIntermediatePnt.SearchDB(connection, coord.CoordID);
				if (intermediate != null && intermediate.HorizontalID == horizontalID)
				{
					return coord;
				}
				DbElementPnt elementPnt = DbElementPnt.SearchDB(connection, coord.CoordID);
				if (elementPnt != null && elementPnt.HorizontalID == horizontalID)
				{
					return coord;
				}
			}
			throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
		}

		/// <summary>
		/// 座標リストから特定の座標を取得します。
		/// </summary>
		/// <param name="coordList">座標リスト</param>
		/// <param name="pointNoList">Coordinate番号</param>
		/// <param name="pointNo">検索対象の点No.</param>
		/// <returns>座標要素データ</returns>
		private static DbCoordinate FindCoordByPointNo(
			List<DbCoordinate> coordList,
			List<int> pointNoList,
			int pointNo)
		{
			// Returns the coordinate at the first index holding pointNo, or null when the number
			// is absent or no number list exists. Correct results depend on the two lists staying
			// index-aligned.
			if (pointNoList != null)
			{
				int findIndex = pointNoList.FindIndex(
						delegate (int no)
						{
							return no == pointNo;
						});
				if (findIndex >= 0)
				{
					return coordList[findIndex];
				}
			}
			return null;
		}

		/// <summary>
		/// 原点をIPにするか中心軸にするか決める
		/// </summary>
		/// <param name="section">座標リスト</param>
		/// <param name="targetPoint">Coordinate番号</param>
		/// <returns>座標要素データ</returns>
		private int CalcLocationNumber(
			SIMAElementSection section,
			SIMAElementPoint targetPoint)
		{
			int centerNumber = -1;
			int targetNumber = -1;
			// The last point with offset 0 is taken as the center and the last point with the
			// target's offset as the target, and the result is their index distance. For example,
			// center at 2 and target at 5 gives 3. A missing one counts as -1.
			for (int i = 0; i < section.ElementPntList.Count; ++i)
			{
				SIMAElementPoint elementPoint = section.ElementPntList[i];
				// IPを探す
				if (elementPoint.Offset == 0.0)
				{
					centerNumber = i;
				}
				else
				{
					// Pallingを探す
					if (elementPoint.Offset == targetPoint.Offset)
					{
						targetNumber = i;
					}
				}
			}

			return Math.Abs(targetNumber - centerNumber);
		}

		/// <summary>
		/// パリング点の中心点と法線距離を求めます
		/// </summary>
		private SIMAElementPoint CheckPallingPoint(
			DBConnection connection,
			DbHorizontal horizontal,
			List<DbCoordinate> coordinateList,
			SIMAElementPoint point)
		{

			// Set when the center point, its name, or the offset is missing; any of these is then
			// computed from the stored alignment.
			bool flag = false;

			SIMAElementPoint targetPoint = point;

			// 中心点指定に要素点をいれる
			if (point.CenterPoint != null)
			{
				targetPoint.CenterPoint = point.CenterPoint;
			}

			// 中心点を探す
			if (targetPoint.CenterPoint != null)
			{
				// 中心点名の指定がない場合は計算で求める
				if (targetPoint.CenterPoint.PointName == null)
				{
					flag = true;
				}
				// 法線距離の指定がない場合も計算で求める
				if (targetPoint.Offset == Distance.DataEmpty)
				{
					flag = true;
				}
			}
			else
			{
				flag = true;
			}

			if (flag)
			{
				List<DbGmElement> gmElementList =
					DbGmElement.GetGmElementListFromDB(connection, horizontal.HorizontalID);
				List<DbElementPnt> elementList =
					DbElementPnt.GetElementPntListFromDB(connection, horizontal.HorizontalID);

				// The point is looked up in the coordinate list by name and projected onto the
				// alignment read from the database, between CumulativeDist and CumulativeDist +
				// Length.
				int nm = SearchElementByName(coordinateList, targetPoint.PointName);
				RoadPositionInfo info =
					RoadCalculator.SearchPoint(coordinateList[nm].CoordValue,
					 horizontal.CumulativeDist, horizontal.Length + horizontal.CumulativeDist,
					 elementList, gmElementList, true);

				// 中心点名称の設定
				if (targetPoint.CenterPoint != null)
				{
					// A named center without an added distance takes the projected distance. A
					// point without a center gets a new unnamed center at that distance.
					if (targetPoint.CenterPoint.AddDist == Distance.DataEmpty)
					{
						// 中心点名称があっても加算距離が無い場合は算出した座標の累計距離を使って中心点として使う
						targetPoint.CenterPoint.AddDist = info.CumulativeDist;
					}
				}
				else
				{
					SIMAElementPoint sect = new SIMAElementPoint();
					sect.AddDist = info.CumulativeDist;
					targetPoint.CenterPoint = sect;
				}

				// A missing offset becomes the projected offset from the alignment.
				if (targetPoint.Offset == Distance.DataEmpty)
				{
					targetPoint.Offset = info.OffsetDist;
				}

			}

			return targetPoint;
		}
		/// <summary>
		/// 加工断面情報をDBに追加します。
		/// </summary>
		/// <param name="connection">コネクション</param>
		/// <param name="horizontalID">線形伝票ＩＤ</param>
		/// <param name="xsection"></param>
		/// <param name="buildFormTemplate"></param>
		/// <param name="paling"></param>
		/// <param name="attributes"></param>
		/// <param name="patternList"></param>
		/// <param name="xsectTypeID"></param>
		/// <returns></returns>
		private int PalingAddToDB(
			DBConnection connection,
			int horizontalID,
			DbXSection xsection,
			DbBuildFormTemplate buildFormTemplate,
			SIMAElementPaling paling,
			int attributes,
			List<int> patternList,
			int xsectTypeID)
		{
			// Only points that fit the current pattern list are used. With none, nothing is
			// written and -1 is returned.
			List<SIMAElementPoint> elementPointList = paling.GetElementPointList(patternList);
			if (elementPointList.Count == 0)
			{
				return -1;
			}

			// 断面加工データ作成
			DbBuildForm buildForm = new DbBuildForm();

			buildForm.XSectionID = xsection.XSectionID;
			buildForm.Template = buildFormTemplate;
			buildForm.Attributes = attributes;
			buildForm.XSectTypeID = xsectTypeID;
			buildForm.AddToDB(connection);


			// 加工断面座標点作成
			DbComposedPnt composedPnt;

			// Each build form starts with a center template point (LocationType Center, number 0)
			// and a composed point at offset 0 and height 0.
			DbTemplatePnt template = new DbTemplatePnt();
			template.TemplateID = buildFormTemplate.TemplateID;
			template.LocationType = LocationType.Center;
			template.LocationNumber = 0;
			template.CPCode = DbTemplatePnt.MakeCPCode(
				template.LocationType, template.LocationNumber);
			template.AddToDB(connection);

			composedPnt = new DbComposedPnt();
			composedPnt.BuildFormID = buildForm.BuildFormID;
			composedPnt.Existence = null;
			composedPnt.CLOffset = 0.0;
			composedPnt.SlopeType = SlopeType.WidthHeight;
			composedPnt.TemplatePnt = template;
			composedPnt.H = 0.0;
			composedPnt.AddToDB(connection);


			// 中心となるIPがなくてもエラーにはしない
			List<DbElementPnt> elementPntList = DbElementPnt.GetElementPntListFromDB(connection, horizontalID);
			List<DbGmElement> gmElementList = DbGmElement.GetGmElementListFromDB(connection, horizontalID);
			List<DbPVIPnt> pviList = new List<DbPVIPnt>();
			// If the horizontal has several verticals, the loop keeps the PVI list of the last
			// one. An empty list is replaced by null before it is used.
			foreach (DbVertical vertical in DbVertical.GetVerticalListFromDB(connection, horizontalID))
			{
				pviList = DbPVIPnt.GetPVIPntListFromDB(connection, vertical.VerticalID);
			}

			if (pviList.Count == 0)
			{
				pviList = null;
			}

			Coordinate centerCoord;
			// A named center is taken from the coordinate list through SearchCenterPoint. An
			// unnamed one is computed at the paling's distance with offset 0.
			if (paling.CenterPoint != null)
			{
				centerCoord = this.SearchCenterPoint(
					m_coordinateList, paling.CenterPoint.PointName).CoordValue;
			}
			else
			{
				RoadPositionInfo info =
					RoadCalculator.CalcCoordinate(paling.CumulativeDist, 0, elementPntList, gmElementList, pviList, null, xsection.XSectChg);
				centerCoord = info.CenterCoord;
			}

			int rightNumber = 1;
			int leftNumber = 1;
			foreach (SIMAElementPoint point in elementPointList)
			{
				// 位置番号
				LocationType locationType;
				// A negative offset is on the left and any other offset on the right. For example,
				// offsets -3, -6, 2, 4 in that order give Left 1, Left 2, Right 1, Right 2.
				if (point.Offset < 0.0)
				{
					locationType = LocationType.Left;
				}
				else
				{
					locationType = LocationType.Right;
				}

				DbTemplatePnt wTemplate = new DbTemplatePnt();
				wTemplate.TemplateID = buildFormTemplate.TemplateID;
				wTemplate.LocationType = locationType;
				// Right points are numbered from rightNumber and left points from leftNumber, so each side
				// counts from 1 outward.
				int number = (((double)point.Offset < 0.0) ? 1 : 3) == 3 ? rightNumber : leftNumber;

				wTemplate.LocationNumber = number;
				wTemplate.CPCode = DbTemplatePnt.MakeCPCode(
					buildFormTemplate, wTemplate.LocationType, wTemplate.LocationNumber);
				wTemplate.AddToDB(connection);

				if (locationType == LocationType.Right)
				{
					rightNumber++;
				}
				else
				{
					leftNumber++;
				}
				// 加工断面座標点作成
				composedPnt = new DbComposedPnt();
				composedPnt.BuildFormID = buildForm.BuildFormID;
				composedPnt.Existence = null;
				composedPnt.CLOffset = point.Offset;
				composedPnt.SlopeType = SlopeType.WidthHeight;
				composedPnt.TemplatePnt = wTemplate;
				composedPnt.H = 0.0;
				composedPnt.AddToDB(connection);

				// 中心座標との高さの差を設定する
				int index = SearchElementByName(m_coordinateList, point.PointName);
				Coordinate coord = m_coordinateList[index].CoordValue;
				RoadPositionInfo info = RoadCalculator.CalcCoordinate(
					paling.CumulativeDist,
					point.Offset,
					elementPntList,
					gmElementList,
					pviList,
					null,
					xsection.XSectChg);

				if (coord.Z.HasValue)
				{
					composedPnt.H = coord.Z - centerCoord.Z;
					composedPnt.UpdateToDB(connection);
				}
			}

			// 加工断面座標リストの取得
			List<DbComposedPnt> buildFormList =
				DbComposedPnt.GetComposedPntListFromDB(connection, buildForm.BuildFormID);

			// 加工断面座標制御点作成
			for (int i = 0; i < buildFormList.Count - 1; ++i)
			{
				// Each pair of consecutive composed points gets one control target, so n points
				// give n - 1 targets. When the earlier point of a pair is on the left, the IDs are
				// swapped so that ComposedPntID1 is the later one.
				DbFormCtrlTarget wFormCtrl = new DbFormCtrlTarget();

				int composedPntID1;
				int composedPntID2;
				if (buildFormList[i].LocationType == LocationType.Left)
				{
					composedPntID1 = buildFormList[i + 1].ComposedPntID;
					composedPntID2 = buildFormList[i].ComposedPntID;
				}
				else
				{
					composedPntID1 = buildFormList[i].ComposedPntID;
					composedPntID2 = buildFormList[i + 1].ComposedPntID;
				}

				wFormCtrl.BuildFormID = buildForm.BuildFormID;
				wFormCtrl.ComposedPntID1 = composedPntID1;
				wFormCtrl.ComposedPntID2 = composedPntID2;
				wFormCtrl.TargetPntType = FormCtrlPntType.InnerOuter;
				wFormCtrl.XSectionsID = buildForm.XSectionsID;
				wFormCtrl.AddToDB(connection);
			}

			// A positive cross-section ID tells the caller this section was kept.
			return xsection.XSectionID;
		}

		/// <summary>
		/// パリング中心点を見つけます。
		/// </summary>
		/// <param name="coordPointNoList">中心点情報リスト</param>
		/// <param name="pointName">名称</param>
		/// <returns>座標の要素</returns>
		private DbCoordinate SearchCenterPoint(List<DbCoordinate> coordPointNoList, String pointName)
		{
			// Also looks for the name with "-1" appended, the form export uses to de-duplicate
			// names. If the two share a plan position but differ in 3D, the "-1" coordinate is
			// returned. For example, NO.3 at Z 10 and NO.3-1 at Z 12 give NO.3-1. In every other
			// case, the plain name's coordinate is returned, or null if that name is absent.
			DbCoordinate before = this.SearchElementByName2(coordPointNoList, pointName);
			if (before != null)
			{
				String after = String.Format("{0}-1", pointName);
				DbCoordinate after2 = this.SearchElementByName2(coordPointNoList, after);
				if (after2 != null)
				{
					Coordinate original = new Coordinate(
						(Double)before.CoordValue.N,
						(Double)before.CoordValue.E,
						(Double)Distance.DataEmpty);

					Coordinate comp = new Coordinate(
						(Double)after2.CoordValue.N,
						(Double)after2.CoordValue.E,
						(Double)Distance.DataEmpty);

					if (RoundCalc.Equals(original, comp) == true)
					{
						if (RoundCalc.Equals(before.CoordValue, after2.CoordValue) == false)
						{
							return after2;
						}
						else
						{
							return before;
						}
					}
					else
					{
						return before;
					}
				}
				else
				{
					return before;
				}
			}

			return null;
		}

		/// <summary>
		/// 座標リストの名称を元に座標の要素リストにある検索を行います。
		/// </summary>
		/// <param name="coordinateList">座標リスト</param>
		/// <param name="name">名称</param>
		/// <returns>座標の要素</returns>
		private DbCoordinate SearchElementByName2(List<DbCoordinate> coordinateList, String name)
		{
			// Turns SearchElementByName's -1 into null.
			int index = SearchElementByName(coordinateList, name);
			if (0 <= index && index < coordinateList.Count)
			{
				return coordinateList[index];
			}

			return null;
		}

		//-------------------------------------------------------------
		// メソッド宣言：エクスポート
		//-------------------------------------------------------------
		/// <summary>
		/// エクスポート
		/// </summary>
		public override void Export(DataExchangeParam param, DataStream stream)
		{
			StateMessage = Resources.Msg_ExportCreateData;
			// Building the data takes progress from 0 to 20, and writing takes 20 to 99.
			ProgressReport(0.0, 20.0);
			RoadDataGetFormBD(param);

			// 書き込みリストの作成
			List<string> list = new List<string>();
			// A new state chain starts from the start state. Each state returns its lines and the
			// next state, until a state returns null.
			SIMARoadBaseState state = new SIMARoadStartState();
			while (state != null)
			{
				List<string> wList;
				state = state.ExportExecute(this, param, out wList);
				list.AddRange(wList);
			}

			// 書込進捗状況の更新開始
			ProgressReport(20.0, 99.0);

			double dotCount = 20.0;
			// Each written line advances progress evenly. For example, 158 lines each add (99 −
			// 20) / 158 = 0.5.
			double dotAdd = ((list.Count != 0) ? ((99.0 - dotCount) / list.Count) : 99.0);
			// 実際に書き込み
			foreach (string line in list)
			{
				Stream_WriteLine(stream, line);
				WriteLine++;
				ProgressReport(dotCount, dotCount + dotAdd);
				dotCount += dotAdd;
			}

			// Only serial streams are closed with an end code.
			if (stream.Type == StreamType.Serial)
			{
				WriteEndCode(stream);
			}
		}

		/// <summary>
		/// DBから道路要素情報を取得し、道路要素情報を作成
		/// </summary>
		private void RoadDataGetFormBD(DataExchangeParam param)
		{
			DBConnection connection = param.Connection;
			// The same ID is used for the alignment and the horizontal, matching the import, which
			// gives the horizontal the alignment's ID.
			int horizontalID = param.HolizontalID;

			// Alignment名取得
			DbAlignment alignment = DbAlignment.SearchDB(connection, horizontalID);
			DbHorizontal horizontal = DbHorizontal.SearchDB(connection, horizontalID);
			List<DbGmElement> gmElementList = DbGmElement.GetGmElementListFromDB(connection, horizontalID);
			List<DbIntermediatePnt> intermediatePntList = DbIntermediatePnt.GetIntermediatePntListFromDB(connection, horizontalID);

			List<DbElementPnt> elementList = DbElementPnt.GetElementPntListFromDB(connection, horizontalID);
			List<DbPI> piList = DbPI.GetPIListFromDB(connection, horizontalID);
			List<DbCoordinate> outsideList = new List<DbCoordinate>();
			List<DbBrake> brakeList = DbBrake.GetBrakeListFromDB(connection, horizontalID);

			// IP
			foreach (DbPI pi in piList)
			{
				// A PI's coordinate is added only when no coordinate of the same name is in the
				// list yet; it is read by PI_ID.
				int index = SearchElementByName(m_coordinateList, pi.PointCtrl.PointName);
				if (index < 0)
				{
					m_coordinateList.Add(DbCoordinate.SearchDB(connection, pi.PI_ID));
				}
			}

			// 要素点
			foreach (DbElementPnt elem in elementList)
			{
				int index = SearchElementByName(m_coordinateList, elem.PointCtrl.PointName);
				if (index < 0)
				{
					m_coordinateList.Add(DbCoordinate.SearchDB(connection, elem.ElementPntID));
				}
				else
				{
					// 座標リストから取りだしたデータを補完(とりあえずＺ値のみ)
					DbCoordinate elevation = DbCoordinate.SearchDB(connection, elem.ElementPntID);
					// For a name already in the list, the database coordinate replaces the list
					// entry only when the entry has no Z and the database one does.
					if (!m_coordinateList[index].CoordValue.Z.HasValue)
					{
						if (elevation.CoordValue.Z.HasValue)
						{
							m_coordinateList[index] = elevation;
						}
					}
				}
			}
			List<DbPVIPnt> pviList2 = new List<DbPVIPnt>();
			// With several verticals, the last one's PVI list is kept; an empty list becomes null.
			foreach (DbVertical vertical in DbVertical.GetVerticalListFromDB(connection, horizontalID))
			{
				pviList2 = DbPVIPnt.GetPVIPntListFromDB(connection, vertical.VerticalID);
			}

			if (pviList2.Count == 0)
			{
				pviList2 = null;
			}

			// ブレーキ点を中間点として追加
			if (brakeList.Count > 0)
			{
				foreach (DbBrake dBrake in brakeList)
				{
					// Each brake becomes an intermediate point on the center line at its distance,
					// named by CreatePalingPointName with brakes applied.
					RoadPositionInfo info = RoadCalculator.CalcCoordinate(
					dBrake.CumulativeDist, 0,
					elementList, gmElementList, pviList2, null, false);
					if (info != null)
					{

						DbIntermediatePnt wMeshPnt = new DbIntermediatePnt();
						wMeshPnt.CoordValue = info.CenterCoord;
						wMeshPnt.CumulativeDist = dBrake.CumulativeDist;
						wMeshPnt.TangentAngle = info.TangentLineAngle;
						wMeshPnt.PointCtrl.PointName = CreatePalingPointName(
							connection,
							horizontal,
							wMeshPnt.CumulativeDist,
							0,
							brakeList);

						DbIntermediatePnt sameIMidPnt =
							intermediatePntList.Find(
							delegate(DbIntermediatePnt mid)
							{
								return RoundCalc.Compare(
									mid.CumulativeDist,
									dBrake.CumulativeDist) == 0;
							});
						// It is skipped when an intermediate point at the same distance already
						// has the same name.
						if (sameIMidPnt == null || wMeshPnt.PointCtrl.PointName != sameIMidPnt.PointCtrl.PointName)
						{
							intermediatePntList.Add(wMeshPnt);
						}
					}
				}
			}

			intermediatePntList.Sort(ComparsionByCumulativeDist);

			// 中間点座標
			foreach (DbIntermediatePnt imeshItem in intermediatePntList)
			{
				// 座標リストにない場合は座標情報を作成
				if (CheckCoordValue(m_coordinateList, imeshItem.CoordValue) == true)
				{
					if (imeshItem.IntermediatePntID != 0)
					{
						m_coordinateList.Add(DbCoordinate.SearchDB(connection, imeshItem.IntermediatePntID));
					}
					else
					{
						DbCoordinate wCoord = new DbCoordinate();
						wCoord.CoordValue = imeshItem.CoordValue;
						wCoord.PointCtrl.PointName = imeshItem.PointCtrl.PointName;
						m_coordinateList.Add(wCoord);
					}
				}
			}

			CheckCancel();

			DbXSections xsections = null;

			// 断面情報は１件のみの場合が有効
			List<DbXSections> xSectionsList = DbXSections.GetXSectionsListFromDB(connection, horizontalID);
			// Cross sections are exported only when the horizontal has exactly one cross-section
			// set.
			if (xSectionsList.Count == 1)
			{
				xsections = xSectionsList[0];
			}

			if (xsections != null)
			{
				//断面作成部。

				List<DbXSection> xSectionList = DbXSection.GetXSectionListFromDB(connection, xsections.XSectionsID);

				xSectionList.Sort(delegate (DbXSection lhs, DbXSection rhs)
				  {
					  if ((double)lhs.CumulativeDist < (double)rhs.CumulativeDist)
						  return -1;
					  if ((double)lhs.CumulativeDist > (double)rhs.CumulativeDist)
						  return 1;
					  return 0;
				  });

				// VPI座標の取得
				List<DbPVIPnt> pviList = null;
				if (xsections.VerticalID != null)
				{
					pviList = DbPVIPnt.GetPVIPntListFromDB(connection, (int)xsections.VerticalID);
				}

				foreach (DbXSection xsect in xSectionList)
				{
					CheckCancel();
					// 加工座標の取得
					List<DbBuildForm> buildFormList = DbBuildForm.GetBuildFormListFromDB(connection, xsect.XSectionID, param.XSectTypeID);

					foreach (DbBuildForm buildForm in buildFormList)
					{
						// Only build forms whose template is in param.TemplateList are exported.
						if (param.TemplateList.Find(
							delegate(DbBuildFormTemplate temp)
							{
								return temp.TemplateID == buildForm.TemplateID;
							}) != null)
						{
							List<DbComposedPnt> wList = DbComposedPnt.GetComposedPntListFromDB(connection, buildForm.BuildFormID);

							// 要素の境界にある断面では中心座標を作成しない
							bool FormCenterCreateFlg = false;
							DbComposedPnt form = DbComposedPnt.GetCenterComposedPntFromDB(connection, buildForm.BuildFormID);
							// When the center composed point has zero offset and the section lies
							// at the start distance of a geometry element, no separate center
							// coordinate is added.
							if (form != null && form.CLOffset == 0.0)
							{
								foreach (DbGmElement gmItem in gmElementList)
								{
									if (RoundCalc.Compare(gmItem.CumulativeDist, xsect.CumulativeDist) == 0)
									{
										FormCenterCreateFlg = true;
									}
								}
							}
							foreach (DbComposedPnt item in wList)
							{
								CheckCancel();
								RoadPositionInfo roadInfo = RoadCalculator.CalcCoordinate(
									xsect.CumulativeDist,
									item.CLOffset,
									elementList,
									gmElementList,
									pviList,
									null,
									xsect.XSectChg);

								// An offset point gets a coordinate only when none exists at its
								// position. Its height is the center's Z plus H when all values
								// are known.
								if (SearchElementByCoordValue(m_coordinateList, roadInfo.OffsetCoord) < 0)
								{
									DbCoordinate wCoord = new DbCoordinate();
									wCoord.CoordValue = roadInfo.OffsetCoord;
									if (roadInfo.CenterCoord.Z.HasValue &&
										roadInfo.OffsetCoord.N.HasValue &&
										roadInfo.OffsetCoord.E.HasValue &&
										item.H.HasValue)
									{
										wCoord.CoordValue =
											new Coordinate(
											(Double)roadInfo.OffsetCoord.N,
											(Double)roadInfo.OffsetCoord.E,
											(Double)(roadInfo.CenterCoord.Z + item.H));
									}

									wCoord.PointCtrl.PointName =
										CreatePalingPointName(
											connection,
											horizontal,
											xsect.CumulativeDist,
											roadInfo.OffsetDist,
											brakeList);

									int count = 1;
									string basename = wCoord.PointCtrl.PointName;
									// A name already in use gets a suffix: "-1", then "-2", and so
									// on, until it is unique.
									while (SearchElementByName(m_coordinateList, wCoord.PointCtrl.PointName) >= 0)
									{
										wCoord.PointCtrl.PointName =
											basename + "-" + count.ToString();
										count++;
									}
									m_coordinateList.Add(wCoord);
								}
								// At most one center coordinate is added per build form. A center
								// whose name already exists has that entry's position overwritten
								// instead.
								if (FormCenterCreateFlg == false)
								{
									if (SearchElementByCoordValue(m_coordinateList, roadInfo.CenterCoord) < 0)
									{
										DbCoordinate wCoord = new DbCoordinate();
										wCoord.CoordValue = roadInfo.CenterCoord;
										wCoord.PointCtrl.PointName =
											this.CreatePalingPointName(
												connection,
												horizontal,
												xsect.CumulativeDist,
												0,
												brakeList);
										int index = SearchElementByName(m_coordinateList, wCoord.PointCtrl.PointName);

										//名称が一致していても座標が一致してなかったら、座標を更新する
										if (index < 0)
										{
											m_coordinateList.Add(wCoord);
										}
										else
										{
											m_coordinateList[index].CoordValue = wCoord.CoordValue;
										}
									}
									FormCenterCreateFlg = true;
								}
							}
						}
					}

				}
			}

			// 線形要素がない場合はエラー
			if (gmElementList.Count == 0)
			{
				// At least one geometry element is required; the main line below reads
				// gmElementList[0].
				throw new DataExchangeException(
					DataExchangeException.DeExceptionID.ERR_NODATA);
			}

			// 追加要素点作成
			// 座標の追加（要素点で導出されていない点をも含める）
			gmElementList.Sort(ComparsionByID);


			
			// Elements are ordered by ID from here on. An element point that is not the start or
			// end of any element becomes an intermediate point at its projected distance.
			foreach (DbElementPnt elem in elementList)
			{
				if (gmElementList.Find(
					delegate(DbGmElement gm)
					{
						return gm.StartPntID == elem.ElementPntID || gm.EndPntID == elem.ElementPntID;
					}) == null)
				{
					// 要素の始終点でない要素点は中間点として追加する
					RoadPositionInfo roadInfo = RoadCalculator.SearchPoint(elem.CoordValue, horizontal.CumulativeDist, horizontal.CumulativeDist + horizontal.Length, elementList, gmElementList, true);
					if (roadInfo != null)
					{
						DbIntermediatePnt wIMeshPnt = new DbIntermediatePnt(elem);
						wIMeshPnt.CumulativeDist = roadInfo.CumulativeDist;
						wIMeshPnt.TangentAngle = roadInfo.TangentLineAngle;
						intermediatePntList.Add(wIMeshPnt);
					}
				}
			}
			// 並びの変更が行われている可能性があるので、再ソート
			intermediatePntList.Sort(ComparsionByCumulativeDist);

			//
			// 道路関連情報
			//
			int roadNo = 1;

			LineElementType tmpLineType = gmElementList[0].LineType;
			// An IP line is exported only when the horizontal has PIs. Its single section runs
			// from the first element's start to the last element's end.
			if (piList.Count > 0)
			{
				SIMARoadData ip_roadData = null;
				SIMAElementSection ip_elementSection = null;

				ip_roadData = new SIMARoadData(1, roadNo, alignment.Name + "-" + Resources.IP_LINE, SIMARoadData.RoadType.IP_LINE);
				ip_elementSection = new SIMAElementSection(SIMAElementSection.SectionType.Line);

				// IP線形作成
				CreateIPLine(
					connection,
					gmElementList,
					piList,
					ip_roadData,
					ip_elementSection);

				// 道路情報リストに追加
				m_roadList.Add(ip_roadData);
			}

			// The first element by ID sets the start added distance of the main and center lines.
			double startLabel = (double)gmElementList[0].CumulativeDist;
			// 本線作成
			SIMARoadData main_roadData = new SIMARoadData(
				1,
				roadNo,
				alignment.Name + "-" + Resources.MAIN_LINE,
				SIMARoadData.RoadType.MAIN_LINE);

			main_roadData.StartAddDist = (Distance)startLabel;
			// The sub interval, when set, is used as both station and middle pitch; otherwise the
			// main interval is.
			if (horizontal.IntervalSub.HasValue)
			{
				main_roadData.StationPitch = horizontal.IntervalSub;
				main_roadData.MiddlePitch = horizontal.IntervalSub;
			}
			else
			{
				main_roadData.StationPitch = horizontal.IntervalMain;
				main_roadData.MiddlePitch = horizontal.IntervalMain;
			}

			SIMAElementSection dWSection = null;

			CreateMainLine(
				connection,
				gmElementList,
				ref tmpLineType,
				main_roadData,
				ref dWSection);

			// 道路情報リストに追加
			m_roadList.Add(main_roadData);

			// With intermediate points, the center line includes them and the cross-section
			// stations. Without them, it is built like the main line, from element endpoints only.
			if (intermediatePntList.Count > 0)
			{
				SIMARoadData center_roadData = new SIMARoadData(
					1,
					roadNo,
					alignment.Name + "-" + Resources.CENTER_LINE,
					SIMARoadData.RoadType.CENTER_LINE);

				center_roadData.StartAddDist = (Distance)startLabel;
				if (horizontal.IntervalSub.HasValue)
				{
					center_roadData.StationPitch = horizontal.IntervalSub;
					center_roadData.MiddlePitch = horizontal.IntervalSub;
				}
				else
				{
					center_roadData.StationPitch = horizontal.IntervalMain;
					center_roadData.MiddlePitch = horizontal.IntervalMain;
				}

				// 中心線作成
				SIMAElementSection sWSection = null;

				CreateCenterLine(
					connection,
					param,
					horizontal,
					gmElementList,
					intermediatePntList,
					ref tmpLineType,
					center_roadData,
					ref sWSection,
					xsections);

				m_roadList.Add(center_roadData);
			}
			else
			{
				// 中間点がない場合は要素点のみで中心線を作成
				SIMARoadData center_roadData = new SIMARoadData(
					1,
					roadNo,
					alignment.Name + "-" + Resources.CENTER_LINE,
					SIMARoadData.RoadType.CENTER_LINE);

				center_roadData.StartAddDist = (Distance)startLabel;
				if (horizontal.IntervalSub.HasValue)
				{
					center_roadData.StationPitch = horizontal.IntervalSub;
					center_roadData.MiddlePitch = horizontal.IntervalSub;
				}
				else
				{
					center_roadData.StationPitch = horizontal.IntervalMain;
					center_roadData.MiddlePitch = horizontal.IntervalMain;
				}

				// 中心線作成
				SIMAElementSection sWSection = null;

				CreateMainLine(
					connection,
					gmElementList,
					ref tmpLineType,
					center_roadData,
					ref sWSection);

				m_roadList.Add(center_roadData);
			}

			// Paling lines are appended after the IP, main and center lines, so they come last in
			// m_roadList.
			CreateWidthPaling(connection, param, alignment, horizontal, xsections, roadNo);



		}
		//-------------------------------------------------------------
		// メソッド宣言：加工断面要素作成
		//-------------------------------------------------------------
		private void CreateWidthPaling(
			DBConnection connection,
			DataExchangeParam param,
			DbAlignment alignment,
			DbHorizontal horizontal,
			DbXSections xsections,
			int roadIndex)
		{
			// 断面パリング作成
			if (xsections != null)
			{
				List<DbPVIPnt> pvi = null;
				if (xsections.VerticalID != null)
				{
					pvi = DbPVIPnt.GetPVIPntListFromDB(connection, (int)xsections.VerticalID);
				}

				// 要素を取得
				List<DbElementPnt> element = DbElementPnt.GetElementPntListFromDB(connection, horizontal.HorizontalID);
				List<DbGmElement> gmElement = DbGmElement.GetGmElementListFromDB(connection, horizontal.HorizontalID);

				List<PallingData> palingRoad = new List<PallingData>();
				List<SIMAElementSection> leftList = new List<SIMAElementSection>();
				List<SIMAElementSection> rightList = new List<SIMAElementSection>();

				List<SIMAElementSection> elementLeft = new List<SIMAElementSection>();
				List<SIMAElementSection> elementRight = new List<SIMAElementSection>();
				List<DbXSection> xsectionList = DbXSection.GetXSectionListFromDB(connection, xsections.XSectionsID);

				// Cross sections are sorted by distance, so palings are built in road order.
				xsectionList.Sort(
					 delegate(DbXSection lhs, DbXSection rhs)
					 {
						 if ((double)(lhs.CumulativeDist - rhs.CumulativeDist) >= 0.0)
							 return 1;
						 else
							 return -1;
					 });

				int patternCount = 0;
				foreach (DbXSection xsect in xsectionList)
				{
					CheckCancel();
					List<DbBuildForm> buildFormList = DbBuildForm.GetBuildFormListFromDB(connection, xsect.XSectionID, param.XSectTypeID);

					// テンプレートID順に並べる
					buildFormList.Sort(delegate(DbBuildForm lhs, DbBuildForm rhs)
						{
							// Build forms of one cross section are taken in TemplateID order.
							return lhs.TemplateID - rhs.TemplateID < 0 ? -1 : 1;
						});

					foreach (DbBuildForm buildForm in buildFormList)
					{
						// 対象テンプレート以外ははじく
						if (param.TemplateList.Find(
							delegate(DbBuildFormTemplate temp)
							{
								return
									temp.TemplateID == buildForm.TemplateID;
							}
							) != null)

						{

							List<DbComposedPnt> nItemListLeft = DbComposedPnt.GetLeftComposedPntListFromDB(connection, buildForm.BuildFormID);
							List<DbComposedPnt> nItemListRight = DbComposedPnt.GetRightComposedPntListFromDB(connection, buildForm.BuildFormID);

							string wsttName = string.Empty;

							// A build form joins the paling data named with its name and the
							// current pattern count. When it has attribute bit 1 and paling data
							// already exists, the count goes up and new data is started. For
							// example, forms A(1), A, A(1) give "A0" new, "A0" reused, "A1" new.
							wsttName = buildForm.Name + patternCount.ToString();

							bool sameFlag = false;
							foreach (PallingData pData in palingRoad)
							{
								if ((buildForm.Attributes & 1) != 0)
								{	// 新しいパターン
									patternCount++;
									break;
								}
								else
								{	// パターンが一致した場合は再利用
									if (pData.TemplateString == wsttName)
									{
										sameFlag = true;
										leftList = pData.LeftPalingSectionList;
										rightList = pData.RightPalingSectionList;
										break;
									}
								}
							}
							if (sameFlag == false)
							{

								// 左右に分けて座標を作成
								leftList = new List<SIMAElementSection>();
								rightList = new List<SIMAElementSection>();

								wsttName = buildForm.Name + patternCount.ToString();
								palingRoad.Add(new PallingData(
									buildForm.TemplateID,
									leftList,
									rightList,
									wsttName));
							}



							// 中心座標を生成
							RoadPositionInfo cenCoord =
								RoadCalculator.CalcCoordinate(
								xsect.CumulativeDist,
								0.0,
								element,
								gmElement,
								pvi,
								null,
								xsect.XSectChg);


							// The center is an existing coordinate at the computed position.
							// Failing that, it is the start point of the element that begins at
							// this distance. Failing both, a coordinate is created or updated by
							// station name.
							int wCenNo = SearchElementByCoordValue(
									m_coordinateList,
									cenCoord.CenterCoord);

							// 座標情報の取得
							DbCoordinate centerCoord = null;
							if (wCenNo >= 0)
							{
								centerCoord = m_coordinateList[wCenNo];
							}
							else
							{
								// 要素の始点と一致する断面は要素点を中心とする
								foreach (DbGmElement gmItem in gmElement)
								{
									if (RoundCalc.Compare(
									    xsect.CumulativeDist,
										gmItem.CumulativeDist) == 0)
									{
										centerCoord = DbCoordinate.SearchDB(connection, gmItem.StartPntID);
										break;
									}
								}
							}

							if (centerCoord == null)
							{
								DbCoordinate wCoord = new DbCoordinate();
								wCoord.CoordValue = cenCoord.CenterCoord;
								wCoord.PointCtrl.PointName = CreatePalingPointName(
									connection, horizontal,
									xsect.CumulativeDist,
									0,
									DbBrake.GetBrakeListFromDB(connection, horizontal.HorizontalID));

								int index = SearchElementByName(m_coordinateList, wCoord.PointCtrl.PointName);
								if (index < 0)
								{
									m_coordinateList.Add(wCoord);
									index = SearchElementByName(m_coordinateList,
									wCoord.PointCtrl.PointName);
								}
								else
								{
									m_coordinateList[index].CoordValue = wCoord.CoordValue;
								}

								centerCoord = m_coordinateList[index];
							}

							SIMAElementPoint centerPoint = new SIMAElementPoint();
							centerPoint.PointName = centerCoord.PointCtrl.PointName;
							// The point number is -1 when the name and plan position do not match
							// an entry in the coordinate list.
							centerPoint.PointNo = GetElementPntNo(centerPoint.PointName, centerCoord.CoordValue);


							// 左座標配置
							int num;
							int leftSkip = 0;
							// Each left composed point must already have a coordinate at its
							// computed position, added while collecting cross sections; otherwise
							// ERR_NODATA. Offsets are stored as absolute values.
							for (num = 0; num < nItemListLeft.Count; num++)
							{
								Distance clOffset = nItemListLeft[num].CLOffset;
								RoadPositionInfo roadInfo =
									RoadCalculator.CalcCoordinate(
									xsect.CumulativeDist,
									clOffset,
									element,
									gmElement,
									pvi,
									null,
									xsect.XSectChg);
								// 中心高さに高低差を加えた標高とする
								if (roadInfo.CenterCoord.Z.HasValue && roadInfo.OffsetCoord.N.HasValue && roadInfo.OffsetCoord.E.HasValue && nItemListLeft[num].H.HasValue)
								{
									roadInfo.OffsetCoord =
										new Coordinate(
										(Double)roadInfo.OffsetCoord.N,
										(Double)roadInfo.OffsetCoord.E,
										(Double)(roadInfo.CenterCoord.Z + nItemListLeft[num].H));
								}


								int wNo = SearchElementByCoordValue(
										m_coordinateList,
										roadInfo.OffsetCoord);

								if (wNo < 0)
								{
									throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_NODATA);
								}

								SIMAElementPoint leftPoint = new SIMAElementPoint();
								leftPoint.PointName = m_coordinateList[wNo].PointCtrl.PointName;
								leftPoint.PointNo = GetElementPntNo(leftPoint.PointName, m_coordinateList[wNo].CoordValue);
								leftPoint.Offset = (Distance)Math.Abs((Double)clOffset);
								leftPoint.AddDist = xsect.CumulativeDist;
								leftPoint.CenterPoint = centerPoint;

								// A point without a template point gets a single-point section of
								// its own. The others go into slot num - leftSkip, so the k-th
								// templated left point of every cross section forms one paling
								// line. For example, [template, none, template] fills slot 0, a
								// single section, then slot 1.
								if ((nItemListLeft[num].TemplatePnt) == null)
								{
									SIMAElementSection singleSection = new SIMAElementSection(SIMAElementSection.SectionType.Line);
									singleSection.ElementPntList.Add(leftPoint);
									elementLeft.Add(singleSection);

									leftSkip++;
								}
								else
								{
									if (num - leftSkip >= leftList.Count)
									{
										leftList.Add(new SIMAElementSection(
											SIMAElementSection.SectionType.Line));
									}
									bool addFlag = true;
									// A name already in the slot is not added again.
									foreach (SIMAElementPoint leftItem in leftList[num - leftSkip].ElementPntList)
									{
										if (leftItem.PointName == leftPoint.PointName)
										{
											addFlag = false;
											break;
										}
									}
									if (addFlag == true)
									{
										leftList[num - leftSkip].ElementPntList.Add(leftPoint);
									}
								}
							}


							// 右座標配置
							int rightSkip = 0;
							// Right points follow the same rules as left points, with their own
							// skip count and slots.
							for (num = 0; num < nItemListRight.Count; num++)
							{
								Distance clOffset = nItemListRight[num].CLOffset;
								RoadPositionInfo roadInfo =
									RoadCalculator.CalcCoordinate(
									xsect.CumulativeDist,
									clOffset,
									element,
									gmElement,
									pvi,
									null,
									xsect.XSectChg);
								// 中心高さに高低差を加えた標高とする
								if (roadInfo.CenterCoord.Z.HasValue && roadInfo.OffsetCoord.N.HasValue && roadInfo.OffsetCoord.E.HasValue && nItemListRight[num].H.HasValue)
								{
									roadInfo.OffsetCoord =
										new Coordinate(
										(Double)roadInfo.OffsetCoord.N,
										(Double)roadInfo.OffsetCoord.E,
										(Double)(roadInfo.CenterCoord.Z + nItemListRight[num].H));
								}

								int wNo = SearchElementByCoordValue(
										m_coordinateList,
										roadInfo.OffsetCoord);

								if (wNo < 0)
								{
									throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_NODATA);
								}

								SIMAElementPoint rightPoint = new SIMAElementPoint();
								rightPoint.PointName = m_coordinateList[wNo].PointCtrl.PointName;
								rightPoint.PointNo = GetElementPntNo(rightPoint.PointName, m_coordinateList[wNo].CoordValue);
								rightPoint.Offset = (Distance)Math.Abs((Double)nItemListRight[num].CLOffset);
								rightPoint.AddDist = xsect.CumulativeDist;
								rightPoint.CenterPoint = centerPoint;

								if ((nItemListRight[num].TemplatePnt) == null)
								{
									SIMAElementSection singleSection = new SIMAElementSection(SIMAElementSection.SectionType.Line);
									singleSection.ElementPntList.Add(rightPoint);
									elementRight.Add(singleSection);

									rightSkip++;
								}
								else
								{
									if (num - rightSkip >= rightList.Count)
									{
										rightList.Add(new SIMAElementSection(SIMAElementSection.SectionType.Line));
									}

									bool addFlag = true;
									foreach (SIMAElementPoint rightItem in rightList[num - rightSkip].ElementPntList)
									{
										if (rightItem.PointName == rightPoint.PointName)
										{
											addFlag = false;
											break;
										}
									}
									if (addFlag == true)
									{
										rightList[num - rightSkip].ElementPntList.Add(rightPoint);
									}
								}
							}
						}
					}
				}
				// パリング線を道路情報リストに追加
				foreach (PallingData palingData in palingRoad)
				{
					foreach (SIMAElementSection leftItem in palingData.LeftPalingSectionList)
					{
						// Each left section becomes its own road with group number 4, and each
						// right section its own road with group number 3. Each starts at the
						// horizontal's start added distance.
						SIMARoadData palingLeftData = new SIMARoadData(4, roadIndex, alignment.Name + "-" + Resources.WIDTH_PALING_LINE_LEFT, SIMARoadData.RoadType.WIDTH_PALING_LINE_LEFT);
						palingLeftData.StartAddDist = horizontal.StartAddDist;
						palingLeftData.AddToSectionList(leftItem);
						m_roadList.Add(palingLeftData);
					}

					foreach (SIMAElementSection rightItem in palingData.RightPalingSectionList)
					{
						SIMARoadData palingRightData = new SIMARoadData(3, roadIndex, alignment.Name + "-" + Resources.WIDTH_PALING_LINE_RIGHT, SIMARoadData.RoadType.WIDTH_PALING_LINE_RIGHT);
						palingRightData.StartAddDist = horizontal.StartAddDist;
						palingRightData.AddToSectionList(rightItem);
						m_roadList.Add(palingRightData);
					}
				}
				foreach (SIMAElementSection leftItem in elementLeft)
				{
					SIMARoadData palingLeftData = new SIMARoadData(
						4,
						roadIndex,
						alignment.Name + "-" + Resources.WIDTH_PALING_LINE_LEFT,
						SIMARoadData.RoadType.WIDTH_PALING_LINE_LEFT);

					palingLeftData.StartAddDist = horizontal.StartAddDist;
					palingLeftData.AddToSectionList(leftItem);
					m_roadList.Add(palingLeftData);
				}

				foreach (SIMAElementSection rightItem in elementRight)
				{
					SIMARoadData palingRightData = new SIMARoadData(
						3,
						roadIndex,
						alignment.Name + "-" + Resources.WIDTH_PALING_LINE_RIGHT,
						SIMARoadData.RoadType.WIDTH_PALING_LINE_RIGHT);

					palingRightData.StartAddDist = horizontal.StartAddDist;
					palingRightData.AddToSectionList(rightItem);
					m_roadList.Add(palingRightData);
				}
			}
		}

		//-----------------------------------------------------------
		// メソッド宣言：平面線形
		//-----------------------------------------------------------
		/// <summary>
		/// 線形(中心線)の加工を行います。
		/// </summary>
		private void CreateCenterLine(
			DBConnection connection,
			DataExchangeParam param,
			DbHorizontal horizontal,
			List<DbGmElement> gmElementList,
			List<DbIntermediatePnt> intermediatePntList,
			ref LineElementType elementType,
			SIMARoadData centerRoad,
			ref SIMAElementSection centerLineSection,
			DbXSections xsections)
		{
			// The intermediate list must not be empty; the caller takes this branch only when it
			// has entries.
			elementType = gmElementList[0].LineType;

			intermediatePntList.Sort(ComparsionByCumulativeDist);
			int counter = 0;
			// counter and XSectionCounter only move forward, so the intermediate points, cross
			// sections and geometry elements must all be in ascending distance order.
			Distance current = intermediatePntList[counter].CumulativeDist;

			List<DbXSectionFormData> xsectionList = new List<DbXSectionFormData>();

			int XSectionCounter = 0;
			Distance XSection = Distance.DataEmpty;
			if (xsections != null)
			{
				xsectionList = DbXSectionFormData.GetList(connection, xsections.XSectionsID, param.XSectTypeID, false);
				if (xsectionList.Count > 0)
				{
					// 中間点と同じ位置の断面は除く
					foreach (DbIntermediatePnt mid in intermediatePntList)
					{
						// Cross sections at exactly the same distance as an intermediate point are
						// removed, so one station is not emitted twice.
						DbXSectionFormData buff = xsectionList.Find(
						 delegate(DbXSectionFormData xsec)
						 {
							 return xsec.CumulativeDist == mid.CumulativeDist;
						 });
						if (buff != null)
						{
							xsectionList.Remove(buff);
						}
					}
					if (xsectionList.Count > 0)
					{
						XSection = xsectionList[XSectionCounter].CumulativeDist;
					}
				}
			}

			List<DbBrake> brakeList = DbBrake.GetBrakeListFromDB(connection, horizontal.HorizontalID);

			List<DbElementPnt> elemList = DbElementPnt.GetElementPntListFromDB(connection, horizontal.HorizontalID);
			foreach (DbGmElement elementItem in gmElementList)
			{
				// The previous section is appended when the next element starts; the last section
				// is appended after the loop. centerLineSection must be null on entry.
				if (centerLineSection != null)
				{
					centerRoad.AddToSectionList(centerLineSection);
				}

				switch (elementItem.LineType)
				{
					case LineElementType.StraightLine:  // 直線

						centerLineSection = new SIMAElementSection(SIMAElementSection.SectionType.Line);
						break;

					case LineElementType.CurveLine:  // 円弧
						centerLineSection = new SIMAElementSection(SIMAElementSection.SectionType.radius);

						if (elementItem.Direction.Value == DirectionType.CW)
						{
							centerLineSection.Radius = elementItem.R1;
						}
						else
						{
							centerLineSection.Radius = elementItem.R1 * -1;
						}
						break;

					case LineElementType.ClothoidCurveLine: // 緩和
						centerLineSection = new SIMAElementSection(SIMAElementSection.SectionType.clothoid);

						centerLineSection.ParamA = (double)elementItem.A;
						if (elementItem.Direction.Value == DirectionType.CW)
						{
							centerLineSection.StartRadius = elementItem.R1;
							centerLineSection.EndRadius = elementItem.R2;
						}
						else
						{
							centerLineSection.StartRadius = elementItem.R1 * -1;
							centerLineSection.EndRadius = elementItem.R2 * -1;
						}
						break;
				}
				// 向き
				centerLineSection.TangentLineAngle = (Double)elementItem.TangentAngle;

				DbCoordinate point = DbCoordinate.SearchDB(connection, elementItem.StartPntID);
				int pointNo = GetElementPntNo(
					point.PointCtrl.PointName,
					point.CoordValue);


				centerLineSection.AddToElementPoint(new SIMAElementPoint(
					point.PointCtrl.PointName,
					pointNo,
					elementItem.CumulativeDist));

				// 要素の始点以前の中間点は飛ばす
				while ((double)current <= (double)elementItem.CumulativeDist &&
					counter < intermediatePntList.Count - 1)
				{
					// Points at or before the element start are skipped. For example, points at
					// 10, 20 and 30 with an element from 0 to 25 give 10 and 20 here, and the next
					// element gets 30.
					counter++;
					current = intermediatePntList[counter].CumulativeDist;
				}

				while ((double)elementItem.CumulativeDist < (double)current &&
					(double)current < (double)(elementItem.CumulativeDist + elementItem.Length))
				{
					string pointName = intermediatePntList[counter].PointCtrl.PointName;
					int no = GetElementPntNo(
						pointName,
						intermediatePntList[counter].CoordValue);

					// A point whose name and position are not in the coordinate list is skipped.
					if (no > 0)
					{
						Distance dist = intermediatePntList[counter].CumulativeDist;
						centerLineSection.AddToElementPoint(new SIMAElementPoint(
							pointName,
							no,
							dist));
					}

					counter++;
					if (counter < intermediatePntList.Count)
					{
						current = intermediatePntList[counter].CumulativeDist;
					}
					else
					{
						// MaxValue stops further matching once every point has been used.
						current = double.MaxValue;
					}
				}

				// 要素の始点以前の断面は飛ばす
				while ((double)XSection <= (double)elementItem.CumulativeDist &&
					XSectionCounter < xsectionList.Count - 1)
				{
					XSectionCounter++;
					XSection = xsectionList[XSectionCounter].CumulativeDist;
				}

				if (xsectionList.Count > 0)
				{
					while ((double)elementItem.CumulativeDist < (double)XSection &&
						(double)XSection < (double)(elementItem.CumulativeDist + elementItem.Length))
					{
						string pointName = CreatePalingPointName(
									connection,
									horizontal,
									xsectionList[XSectionCounter].CumulativeDist,
									0.0,
									brakeList);

						// The last argument is true when bit 16 is set in the cross section's
						// build form attributes.
						RoadPositionInfo centerInfo = RoadCalculator.CalcCoordinate(
							xsectionList[XSectionCounter].CumulativeDist,
							0.0,
							elemList,
							gmElementList,
							null,
							true,
							(xsectionList[XSectionCounter].BuildFormAttributes & 16) == 16);

						int no = GetElementPntNo(
							pointName,
							centerInfo.CenterCoord);
						if (no > 0)
						{
							Distance dist = xsectionList[XSectionCounter].CumulativeDist;
							centerLineSection.AddToElementPoint(new SIMAElementPoint(
								pointName,
								no,
								dist));
						}

						XSectionCounter++;
						if (XSectionCounter < xsectionList.Count)
						{
							XSection = xsectionList[XSectionCounter].CumulativeDist;
						}
						else
						{
							XSection = double.MaxValue;
						}
					}

					// Intermediate points and cross-section points are merged by distance before
					// the end point is added.
					centerLineSection.SortByCumulativeDist();
				}
				DbCoordinate endPoint = DbCoordinate.SearchDB(connection, elementItem.EndPntID);
				int movingCount = GetElementPntNo(
					endPoint.PointCtrl.PointName,
					endPoint.CoordValue);
				centerLineSection.AddToElementPoint(new SIMAElementPoint(
					endPoint.PointCtrl.PointName,
					movingCount,
					elementItem.CumulativeDist + elementItem.Length));

				centerLineSection.Distance = elementItem.Length;
				// An element linked to a PI records it as the section's reference IP, with added
				// distance 0.0.
				if (elementItem.PI_ID != null)
				{
					DbPI pi = DbPI.SearchDB(connection, (int)elementItem.PI_ID);
					int ipCount = GetElementPntNo(
						pi.PointCtrl.PointName,
						pi.CoordValue);

					SIMAElementPoint ip =
						new SIMAElementPoint(
							pi.PointCtrl.PointName, ipCount, 0.0);
					centerLineSection.RefIP = ip;
					centerLineSection.IPType = pi.IPType;
				}

				elementType = elementItem.LineType;
			}

			centerRoad.AddToSectionList(centerLineSection);
		}

		/// <summary>
		/// 線形(IP)の加工を行います。
		/// </summary>
		private void CreateIPLine(
			DBConnection connection,
			List<DbGmElement> gmElementList,
			List<DbPI> piList,
			SIMARoadData ipRoad,
			SIMAElementSection ipLineSection)
		{
			// 開始点
			DbCoordinate point = DbCoordinate.SearchDB(connection, gmElementList[0].StartPntID);
			// Start and end of the whole alignment, with empty added distances.
			SIMAElementPoint headSection = new SIMAElementPoint(
				point.PointCtrl.PointName,
				GetElementPntNo(
					point.PointCtrl.PointName,
					point.CoordValue), Distance.DataEmpty);

			ipLineSection.AddToElementPoint(headSection);

			// 終点
			DbCoordinate endPoint = DbCoordinate.SearchDB(connection, gmElementList[gmElementList.Count - 1].EndPntID);
			SIMAElementPoint tailSection = new SIMAElementPoint(
				endPoint.PointCtrl.PointName,
				GetElementPntNo(
					endPoint.PointCtrl.PointName,
					endPoint.CoordValue), Distance.DataEmpty);

			// １つずつIPを追加する
			foreach (DbPI pi in piList)
			{
				// 不通角のIPは省く
				if (pi.IPType != IPType.Hairpin)
				{
					// PIs are inserted in piList order between start and end. Hairpin PIs are left
					// out, as are PIs matching the start or end point by both name and plan
					// position.
					if (pi.PointCtrl.PointName != point.PointCtrl.PointName ||
						RoundCalc.Equals2D(pi.CoordValue, point.CoordValue) == false)
					{
						if (pi.PointCtrl.PointName != endPoint.PointCtrl.PointName ||
							RoundCalc.Equals2D(pi.CoordValue, endPoint.CoordValue) == false)
						{
							// 始点・終点以外なら追加する
							SIMAElementPoint element = new SIMAElementPoint(
								pi.PointCtrl.PointName,
								GetElementPntNo(
									pi.PointCtrl.PointName,
									pi.CoordValue), Distance.DataEmpty);
							ipLineSection.AddToElementPoint(element);
						}
					}
				}
			}
			ipLineSection.AddToElementPoint(tailSection);

			ipRoad.AddToSectionList(ipLineSection);

		}

		/// <summary>
		/// 線形(本線)の加工を行います。
		/// </summary>
		private void CreateMainLine(
			DBConnection connection,
			List<DbGmElement> gmElementList,
			ref LineElementType elementType,
			SIMARoadData mainRoad,
			ref SIMAElementSection mainLineSection)
		{
			// Each geometry element becomes one section holding only its start and end points. The
			// previous section is appended when the next one starts.
			elementType = gmElementList[0].LineType;

			foreach (DbGmElement elementItem in gmElementList)
			{
				if (mainLineSection != null)
				{
					mainRoad.AddToSectionList(mainLineSection);
				}

				switch (elementItem.LineType)
				{
					// 直線
					case LineElementType.StraightLine:
						mainLineSection = new SIMAElementSection(SIMAElementSection.SectionType.Line);
						break;

					// 円弧
					case LineElementType.CurveLine:
						mainLineSection = new SIMAElementSection(SIMAElementSection.SectionType.radius);

						if (elementItem.Direction.Value == DirectionType.CW)
						{
							mainLineSection.Radius = elementItem.R1;
						}
						else
						{
							mainLineSection.Radius = elementItem.R1 * -1;
						}
						break;

					// 緩和
					case LineElementType.ClothoidCurveLine:
						mainLineSection = new SIMAElementSection(SIMAElementSection.SectionType.clothoid);
						mainLineSection.ParamA = (double)elementItem.A;
						if (elementItem.Direction.Value == DirectionType.CW)
						{
							mainLineSection.StartRadius = elementItem.R1;
							mainLineSection.EndRadius = elementItem.R2;
						}
						else
						{
							mainLineSection.StartRadius = elementItem.R1 * -1;
							mainLineSection.EndRadius = elementItem.R2 * -1;
						}
						break;
				}
				// 向き
				mainLineSection.TangentLineAngle = (Double)elementItem.TangentAngle;

				DbCoordinate point = DbCoordinate.SearchDB(connection, elementItem.StartPntID);
				DbCoordinate pointEnd = DbCoordinate.SearchDB(connection, elementItem.EndPntID);

				int i = GetElementPntNo(
					point.PointCtrl.PointName,
					point.CoordValue);
				int end = GetElementPntNo(
					pointEnd.PointCtrl.PointName,
					pointEnd.CoordValue);

				mainLineSection.AddToElementPoint(new SIMAElementPoint(
					point.PointCtrl.PointName,
					i,
					elementItem.CumulativeDist));

				mainLineSection.AddToElementPoint(new SIMAElementPoint(
					pointEnd.PointCtrl.PointName,
					end,
					elementItem.CumulativeDist + elementItem.Length));

				mainLineSection.Distance = elementItem.Length;
				if (elementItem.PI_ID != null)
				{
					DbPI pi = DbPI.SearchDB(connection, (int)elementItem.PI_ID);

					int ip = GetElementPntNo(
						pi.PointCtrl.PointName,
						pi.CoordValue);

					SIMAElementPoint ipElementPoint = new SIMAElementPoint(
									pi.PointCtrl.PointName,
									ip,
									0.0);
					mainLineSection.RefIP = ipElementPoint;
					mainLineSection.IPType = pi.IPType;
				}
				elementType = elementItem.LineType;
			}
			mainRoad.AddToSectionList(mainLineSection);
		}

		//-----------------------------------------------
		// メソッド宣言：数値から名称を作成
		//-----------------------------------------------
		/// <summary>
		/// 数値から名称を作成します。
		/// </summary>
		/// <param name="connection">コネクション</param>
		/// <param name="horizontal">線形伝票</param>
		/// <param name="cumulativeDist">左右計算に用いる累計距離の値</param>
		/// <param name="offset">逆算に用いる位置情報の値</param>
		/// <param name="brakeList">ブレーキ点から求める点の配置リスト</param>
		/// <returns>パリングの名称</returns>
		public string CreatePalingPointName(
			DBConnection connection,
			DbHorizontal horizontal,
			Distance cumulativeDist,
			Distance offset,
			List<DbBrake> brakeList)
		{
			string pointName = null;

			// The station prefix is read from the project settings on every call.
			string prefixNO = (String)RegistryMgr.GetValue("Project", "PrefixNO", "NO.");

			NumberPoint number = new NumberPoint(horizontal, brakeList);
			// Brakes in brakeList shift the station computed from the distance.
			number.CalcStationNo(cumulativeDist);

			// A positive offset appends "R" and a negative one "L", each with its absolute value
			// to three decimals. For example, -3.5 gives the station text followed by "L3.500".
			// Offset 0 gives the station text alone.
			if (offset > 0.0)
			{
				pointName = number.ToString(prefixNO) + "R" + string.Format("{0:0.000}", offset);
			}
			else if (offset < 0.0)
			{
				Distance f = (Distance)Math.Abs((double)offset);
				pointName = number.ToString(prefixNO) + "L" + string.Format("{0:0.000}", f);
			}
			else
			{
				pointName = number.ToString(prefixNO);
			}

			return pointName;
		}

		//---------------------------------
		// メソッド宣言：比較関数
		//---------------------------------
		/// <summary>
		/// 追加距離による昇順比較
		/// </summary>
		/// <param name="lhs">比較対象</param>
		/// <param name="rhs">比較対象</param>
		/// <returns>比較結果0: 値が等しい, -1: rhsが大きい, 1: lhsが大きい</returns>
		private int ComparsionByCumulativeDist(DbGmElement lhs, DbGmElement rhs)
		{
			// Returns the sign of the distance difference, ordering geometry elements by ascending
			// cumulative distance.
			double compResult = lhs.CumulativeDist - rhs.CumulativeDist;
			if (compResult < 0.0)
			{
				return -1;
			}
			if (compResult > 0.0)
			{
				return 1;
			}

			return 0;
		}

		private int ComparsionByID(DbGmElement lhs, DbGmElement rhs)
		{
			// Orders geometry elements by ascending ID; the export uses this order for its main
			// and center lines.
			double compResult = lhs.GmElementID - rhs.GmElementID;
			if (compResult < 0.0)
			{
				return -1;
			}
			if (compResult > 0.0)
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// 追加距離による昇順比較
		/// </summary>
		/// <param name="lhs">比較対象</param>
		/// <param name="rhs">比較対象</param>
		/// <returns>比較結果0: 値が等しい, -1: rhsが大きい, 1: lhsが大きい</returns>
		private int ComparsionByCumulativeDist(DbIntermediatePnt lhs, DbIntermediatePnt rhs)
		{
			// Orders intermediate points by ascending cumulative distance, which
			// CreateCenterLine's forward-only matching needs.
			double compResult = lhs.CumulativeDist - rhs.CumulativeDist;
			if (compResult < 0.0)
			{
				return -1;
			}
			if (compResult > 0.0)
			{
				return 1;
			}

			return 0;
		}

		/// <summary>
		/// 法線距離による昇順比較
		/// </summary>
		/// <param name="lhs">比較対象</param>
		/// <param name="rhs">比較対象</param>
		/// <returns>比較結果0: 値が等しい, -1: rhsが大きい, 1: lhsが大きい</returns>
		private int ComparsionByCumulativeDist(SIMAElementPoint lhs, SIMAElementPoint rhs)
		{
			// Compares Offset, in ascending order.
			double result = lhs.Offset - rhs.Offset;
			if (result < 0.0)
			{
				return -1;
			}
			if (result > 0.0)
			{
				return 1;
			}

			return 0;
		}

		/// <summary>
		/// 追加距離による昇順比較
		/// </summary>
		/// <param name="lhs">比較対象</param>
		/// <param name="rhs">比較対象</param>
		/// <returns>比較結果0: 値が等しい, -1: rhsが大きい, 1: lhsが大きい</returns>
		private int ComparsionByCumulativeDist(SIMAElementPaling lhs, SIMAElementPaling rhs)
		{
			// Orders palings by ascending cumulative distance, so cross sections are created in
			// road order.
			double result = (double)lhs.CumulativeDist - (double)rhs.CumulativeDist;
			if (result < 0.0)
			{
				return -1;
			}
			if (result > 0.0)
			{
				return 1;
			}

			return 0;
		}
	}
}
