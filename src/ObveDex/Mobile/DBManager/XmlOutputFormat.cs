/*
 * Holds the number formats and precisions used when writing XML output, along with flags for
 * whether intermediate and measure points are included and which schema version is used. Each
 * constructor builds the coordinate format and precision from coordRound. It builds both the
 * Z-coordinate and the distance settings from distRound. The angle format is a
 * degree-minute-second pattern with the given separator between the parts. The three constructors
 * differ only in how they set the two export flags and the schema version.
 */
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// XML出力フォーマット構造体
	/// </summary>
	public struct XmlOutputFormat
	{
		/// <summary>
		/// In default(XmlOutputFormat) or new XmlOutputFormat() every format string is null and
		/// every precision is 0, because only the three constructors below fill these fields.
		/// </summary>
		private string coordFormat;					//座標書式
		private double coordPrecision;				//座標精度

		private string coordZFormat;				//Z座標書式
		private double coordZPrecision;				//Z座標精度

		private string distFormat;					//距離書式
		private double distPrecision;				//距離精度

		private string angleFormat;					//方向角書式

		/// <summary>
		/// 座標書式
		/// </summary>
		public string CoordFormat
		{
			get { return this.coordFormat; }
			set { this.coordFormat = value; }
		}

		/// <summary>
		/// 座標精度
		/// </summary>
		public double CoordPrecision
		{
			get { return this.coordPrecision; }
			set { this.coordPrecision = value; }
		}

		/// <summary>
		/// Z座標書式
		/// </summary>
		public string CoordZFormat
		{
			get { return this.coordZFormat; }
			set { this.coordZFormat = value; }
		}

		/// <summary>
		/// Z座標精度
		/// </summary>
		public double CoordZPrecision
		{
			get { return this.coordZPrecision; }
			set { this.coordZPrecision = value; }
		}

		/// <summary>
		/// 距離書式
		/// </summary>
		public string DistFormat
		{
			get { return this.distFormat; }
			set { this.distFormat = value; }
		}

		/// <summary>
		/// 距離精度
		/// </summary>
		public double DistPrecision
		{
			get { return this.distPrecision; }
			set { this.distPrecision = value; }
		}

		/// <summary>
		/// 方向角書式
		/// </summary>
		public string AngleFormat
		{
			get { return this.angleFormat; }
			set { this.angleFormat = value; }
		}

		private bool exportIntermediatePnt;			//中間点出力有無

		/// <summary>
		/// 中間点をエクスポート対象に含むか
		/// </summary>
		public bool ExportIntermediatePnt
		{
			get { return this.exportIntermediatePnt; }
			set { this.exportIntermediatePnt = value; }
		}

		private bool exportMeasurePnt;			//測定点出力有無

		/// <summary>
		/// 測定点をエクスポート対象に含むか
		/// </summary>
		public bool ExportMeasurePnt
		{
			get { return this.exportMeasurePnt; }
			set { this.exportMeasurePnt = value; }
		}

		private SchemaVersion exportSchemaVersion;			//スキーマバージョン

		/// <summary>
		/// スキーマのバージョン
		/// </summary>
		public SchemaVersion ExportSchemaVersion
		{
			get { return this.exportSchemaVersion; }
			set { this.exportSchemaVersion = value; }
		}

		/// <summary>
		/// XML出力フォーマットのコンストラクタ
		/// </summary>
		/// <param name="coordRound">座標精度</param>
		/// <param name="distRound">距離精度</param>
		/// <param name="angleSepalateChar">度分秒区切り文字</param>
		public XmlOutputFormat(string coordRound, string distRound, char angleSepalateChar)
		{
			// 座標書式設定
			this.coordFormat = Distance.MakeFormatString(DistanceUnit.Meter, coordRound);
			// The precision is the rounding string read as a number, e.g. "0.001" gives 0.001.
			// double.Parse uses the current culture and throws if the string is null or not
			// numeric, so coordRound must be a plain number such as "0.01".
			this.coordPrecision = double.Parse(coordRound);

			// Z座標書式設定
			this.coordZFormat = Distance.MakeFormatString(DistanceUnit.Meter, distRound);
			// Z coordinates take both format and precision from distRound, not coordRound, so
			// heights round like distances rather than like plan coordinates.
			this.coordZPrecision = double.Parse(distRound);

			// 距離書式設定
			this.distFormat = Distance.MakeFormatString(DistanceUnit.Meter, distRound);
			// Distance format and precision repeat the Z-coordinate values exactly, since both
			// come from the same distRound string.
			this.distPrecision = double.Parse(distRound);

			// 方向角書式設定
			this.angleFormat = "%d" + angleSepalateChar.ToString() + "%m" + angleSepalateChar.ToString() + "%s.%u";

			// This overload fixes the export options itself: intermediate points excluded, measure
			// points included, and the schema pinned to Version200 whatever SchemaVersion.Default
			// is.
			exportIntermediatePnt = false;
			exportMeasurePnt = true;
			exportSchemaVersion = SchemaVersion.Version200;

		}

		/// <summary>
		/// XML出力フォーマットのコンストラクタ
		/// </summary>
		/// <param name="coordRound">座標精度</param>
		/// <param name="distRound">距離精度</param>
		/// <param name="angleSepalateChar">度分秒区切り文字</param>
		/// <param name="outputIntermediatePnt">中間点出力有無</param>
		/// <param name="outputMeasurePnt">測定点出力有無</param>
		public XmlOutputFormat(string coordRound, string distRound, char angleSepalateChar, bool outputIntermediatePnt, bool outputMeasurePnt)
		{
			// 座標書式設定
			this.coordFormat = Distance.MakeFormatString(DistanceUnit.Meter, coordRound);
			// Same derivation as the first overload: a separator such as ':' yields the angle
			// pattern "%d:%m:%s.%u" below.
			this.coordPrecision = double.Parse(coordRound);

			// Z座標書式設定
			this.coordZFormat = Distance.MakeFormatString(DistanceUnit.Meter, distRound);
			this.coordZPrecision = double.Parse(distRound);

			// 距離書式設定
			this.distFormat = Distance.MakeFormatString(DistanceUnit.Meter, distRound);
			this.distPrecision = double.Parse(distRound);

			// 方向角書式設定
			this.angleFormat = "%d" + angleSepalateChar.ToString() + "%m" + angleSepalateChar.ToString() + "%s.%u";

			this.exportIntermediatePnt = outputIntermediatePnt;
			this.exportMeasurePnt = outputMeasurePnt;
			// Unlike the first overload, the schema here falls back to SchemaVersion.Default
			// instead of Version200.
			exportSchemaVersion = SchemaVersion.Default;
		}

		/// <summary>
		/// XML出力フォーマットのコンストラクタ
		/// </summary>
		/// <param name="coordRound">座標精度</param>
		/// <param name="distRound">距離精度</param>
		/// <param name="angleSepalateChar">度分秒区切り文字</param>
		/// <param name="outputIntermediatePnt">中間点出力有無</param>
		/// <param name="outputMeasurePnt">測定点出力有無</param>
		/// <param name="outputSchemaVersion">XMLのスキーマバージョン</param>
		public XmlOutputFormat(string coordRound, string distRound, char angleSepalateChar, bool outputIntermediatePnt, bool outputMeasurePnt, SchemaVersion outputSchemaVersion)
		{
			// 座標書式設定
			this.coordFormat = Distance.MakeFormatString(DistanceUnit.Meter, coordRound);
			this.coordPrecision = double.Parse(coordRound);

			// Z座標書式設定
			this.coordZFormat = Distance.MakeFormatString(DistanceUnit.Meter, distRound);
			this.coordZPrecision = double.Parse(distRound);

			// 距離書式設定
			this.distFormat = Distance.MakeFormatString(DistanceUnit.Meter, distRound);
			this.distPrecision = double.Parse(distRound);

			// 方向角書式設定
			this.angleFormat = "%d" + angleSepalateChar.ToString() + "%m" + angleSepalateChar.ToString() + "%s.%u";

			this.exportIntermediatePnt = outputIntermediatePnt;
			this.exportMeasurePnt = outputMeasurePnt;
			// Only this overload lets the caller choose the schema version; the format and
			// precision steps above are the same in all three constructors.
			this.exportSchemaVersion = outputSchemaVersion;
		}
	}
}
