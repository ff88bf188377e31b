namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// XMLインポートパラメータ
	/// </summary>
	public class XmlImportParam
	{
		private bool importMeasurePnt;//測定点インポート有無
		private uint packageInfo;//座標パッケージ情報

		/// <summary>
		/// Tells which coordinate file layout to expect: true for the Ver4.0 directory structure or
		/// later.
		/// </summary>
		private bool isVer4;//Ver4.0以降のディレクトリ構成か
		private bool isCalcScaleFactor;//スケールファクタ算出有無
		private double scaleFactor;//スケールファクタ
		/// <summary>
		/// Holds the scale factor worked out during import, kept apart from ScaleFactor so the
		/// entered value and the computed one can be told apart.
		/// </summary>
		private double calcScaleFactor;//スケールファクタ算出値
		/// <summary>
		/// Keeps the computed scale factor as text before conversion, so it can be shown or written
		/// back without a round trip through double.
		/// </summary>
		private string calcScaleFactorStr;//スケールファクタ算出値(変換前の文字列)

		/// <summary>
		/// 測定点をインポート対象に含むか
		/// </summary>
		public bool ImportMeasurePnt
		{
			get { return importMeasurePnt; }
			set { importMeasurePnt = value; }
		}

		/// <summary>
		/// インポートした座標のパッケージ情報
		/// </summary>
		public uint PackageInfo
		{
			get { return packageInfo; }
			set { packageInfo = value; }
		}

		/// <summary>
		/// Ver4.0以降の座標ファイル構成に則っているか
		/// </summary>
		public bool IsVer4
		{
			get { return isVer4; }
			set { isVer4 = value; }
		}

		/// <summary>
		/// スケールファクタを算出するか
		/// </summary>
		public bool IsCalcScaleFactor
		{
			get { return isCalcScaleFactor; }
			set { isCalcScaleFactor = value; }
		}

		/// <summary>
		/// スケールファクタ
		/// </summary>
		public double ScaleFactor
		{
			get { return scaleFactor; }
			set { scaleFactor = value; }
		}

		/// <summary>
		/// スケールファクタ算出値(double型)
		/// </summary>
		public double CalcScaleFactor
		{
			get { return calcScaleFactor; }
			set { calcScaleFactor = value; }
		}

		/// <summary>
		/// スケールファクタ算出値(string型)
		/// </summary>
		public string CalcScaleFactorStr
		{
			get { return calcScaleFactorStr; }
			set { calcScaleFactorStr = value; }
		}

	}
}
