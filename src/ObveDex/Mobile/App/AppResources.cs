/*
 * Static helpers that supply fixed UI label strings and coordinate labels, and that pick
 * coordinate values in the order and naming set by CoordinatePrmIO. They load icons and bitmaps
 * from the resource manager by enum name, with blank fallbacks. They format distances, angles,
 * temperatures, pressures, areas and slopes using the units and rounding held in ConstantData. The
 * angle helpers read AnglePrmIO and shift horizontal angles to the backsight, or turn zenith
 * angles into horizontal-based forms, before formatting. No state is kept between calls, and each
 * settings-dependent method reads its settings again when it is called.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// アプリケーション共通のリソース(ラベル、アイコン、ビットマップ)と数値の文字列化
	/// </summary>
	/// <remarks>
	/// 距離・角度・温度・気圧は ConstantData の単位と丸め値で RoundEx により文字列にする。
	/// アイコン・ビットマップは Properties.Resources から列挙子の名前で取り出し、
	/// リソースに無いものは空白の画像を返す。
	/// </remarks>
	public static class AppResources
	{
		#region ラベル

		/// <summary>ボタン表示 上</summary>
		public static string ButtonLabel_Up { get { return "Up"; } }
		/// <summary>ボタン表示 下</summary>
		public static string ButtonLabel_Down { get { return "Down"; } }
		/// <summary>ボタン表示 左</summary>
		public static string ButtonLabel_Left { get { return "Left"; } }
		/// <summary>ボタン表示 右</summary>
		public static string ButtonLabel_Right { get { return "Right"; } }

		/// <summary>コンボボックス追加項目 (新規入力)</summary>
		public static string ComboBox_NewPoint { get { return "(New)"; } }
		/// <summary>コンボボックス追加項目 (測定)</summary>
		public static string ComboBox_Measure { get { return "(Measure)"; } }
		/// <summary>コンボボックス追加項目 (測定済み)</summary>
		public static string ComboBox_MeasureCompleted { get { return "(Measured)"; } }
		/// <summary>コンボボックス追加項目 (未測定)</summary>
		public static string ComboBox_MSRNotFinished { get { return "(Not measured)"; } }
		/// <summary>コンボボックス追加項目 (制限なし)</summary>
		public static string ComboBox_NoLimit { get { return "(No limit)"; } }
		/// <summary>コンボボックス追加項目 (道路座標点)</summary>
		public static string ComboBox_RoadCoordPoint { get { return "(Road point)"; } }

		/// <summary>図の文字 P1</summary>
		public static string Draw_P1 { get { return "P1"; } }
		/// <summary>図の文字 P2</summary>
		public static string Draw_P2 { get { return "P2"; } }
		/// <summary>図の文字 P3</summary>
		public static string Draw_P3 { get { return "P3"; } }
		/// <summary>図の文字 長さ</summary>
		public static string Draw_Length { get { return "L"; } }
		/// <summary>図の文字 幅</summary>
		public static string Draw_Width { get { return "W"; } }
		/// <summary>図の文字 半径</summary>
		public static string Draw_Radius { get { return "R"; } }

		/// <summary>道路の左側(距離の前に付ける)</summary>
		public static string RoadPoint_Left { get { return "L"; } }
		/// <summary>道路の右側(距離の前に付ける)</summary>
		public static string RoadPoint_Right { get { return "R"; } }

		/// <summary>並べ替え順 A→Z</summary>
		public static string SortOrderTitle_FromA { get { return "A→Z"; } }
		/// <summary>並べ替え順 Z→A</summary>
		public static string SortOrderTitle_FromZ { get { return "Z→A"; } }
		/// <summary>並べ替え順 始点から</summary>
		public static string SortOrderTitle_FromStart { get { return "始点から"; } }
		/// <summary>並べ替え順 終点から</summary>
		public static string SortOrderTitle_FromEnd { get { return "終点から"; } }
		/// <summary>並べ替え順 新しい順</summary>
		public static string SortOrderTitle_New { get { return "新しい順"; } }
		/// <summary>並べ替え順 古い順</summary>
		public static string SortOrderTitle_Old { get { return "古い順"; } }

		/// <summary>座標軸の図の中に書く文字</summary>
		public static string CoordinateSystem { get { return "Coord"; } }

		/// <summary>分割杭打ちのメニューアイコン</summary>
		public static IconType MENU_DIV { get { return IconType.StakeoutDivision; } }

		/// <summary>分割杭打ちの説明図</summary>
		public static BitMapType MINUS { get { return BitMapType.StakeOut_Division; } }

		/// <summary>確認メッセージのキャプション</summary>
		public static string GetCaptionConfirm()
		{
			return "確認";
		}

		/// <summary>本体内バックアップ先の表示名</summary>
		public static string GetLabelEQUBackupName()
		{
			return "バックアップ(本体)";
		}

		/// <summary>USBメモリバックアップ先の表示名</summary>
		public static string GetLabelUSBBackupName()
		{
			// The USB part comes from PathUtility.USBMemoryName, so the label follows whatever
			// name that class reports; a name "USB" would give "バックアップ(USB)".
			return "バックアップ(" + PathUtility.USBMemoryName + ")";
		}

		/// <summary>名称の末尾に "+" を付ける(取り出す側は末尾の "+" を1つ除く)</summary>
		public static string AddPlus(string name)
		{
			return name + "+";
		}

		/// <summary>ラベルの末尾にコロンを付ける(既に付いていればそのまま)</summary>
		public static string ConvertColon(string label)
		{
			// A null label gives just ":" rather than throwing.
			if (label == null)
			{
				return ":";
			}
			// Trailing whitespace is trimmed before the check and before appending, so "N "
			// becomes "N:". When an ASCII or full-width colon is already at the end, the original
			// label is returned untrimmed, so "N: " stays "N: ".
			string trim = label.TrimEnd();
			if (trim.EndsWith(":") || trim.EndsWith("："))
			{
				return label;
			}
			return trim + ":";
		}

		/// <summary>距離単位の文字列</summary>
		public static string GetUnitDistanceStr()
		{
			// Only the two feet units have their own text; any other unit value, metres included,
			// falls through to "m".
			switch (ConstantData.DistanceUnit)
			{
				case DistanceUnit.IFeet:
					return "ft";
				case DistanceUnit.UFeet:
					return "usft";
			}
			return "m";
		}

		/// <summary>
		/// フォルダパスを表示用にする(USBメモリは表示名に置換、コントロールの幅に収まらなければ先頭を "..." で省略)
		/// </summary>
		public static string GetFolderPath(string path, Control control)
		{
			// A null path is treated as empty, and the USB part of the path is replaced by its
			// display name before measuring.
			string text = PathUtility.ChangeUSBName(path == null ? string.Empty : path);
			// Without a control, or with zero width, there is nothing to fit against, so the full
			// text is returned.
			if (control == null || control.Width <= 0)
			{
				return text;
			}
			using (Graphics g = control.CreateGraphics())
			{
				string shown = text;
				int start = 0;
				// Drops one leading character per pass, prefixes "..." and remeasures with the
				// control's font. For example, a too-wide "\Data\Job1" becomes "...Data\Job1",
				// then "...ata\Job1", and so on. The loop stops at "..." plus the final character
				// even if that is still wider than the control. An empty text skips the loop.
				while (g.MeasureString(shown, control.Font).Width > control.Width && start < text.Length - 1)
				{
					start++;
					shown = "..." + text.Substring(start);
				}
				return shown;
			}
		}

		#endregion

		#region 座標ラベル・座標値(座標の表示順とラベルの設定による)

		/// <summary>座標ラベルの種類 (CoordinatePrmIO.DspLabel 2:N,E 他:X,Y)</summary>
		private static bool IsLabelNE(CoordinatePrmIO prm)
		{
			return prm.DspLabel == 2;
		}

		/// <summary>座標の表示順 (CoordinatePrmIO.Order 1:東(Y,E)を先 他:北(X,N)を先)</summary>
		private static bool IsOrderEastFirst(CoordinatePrmIO prm)
		{
			return prm.Order == 1;
		}

		/// <summary>
		/// A new settings object is created and read on each call, so the public label and value
		/// methods follow the settings current at call time.
		/// </summary>
		private static CoordinatePrmIO ReadCoordinatePrm()
		{
			CoordinatePrmIO prm = new CoordinatePrmIO();
			prm.Read();
			return prm;
		}

		/// <summary>北方向のラベル</summary>
		private static string LabelNorth(CoordinatePrmIO prm)
		{
			return IsLabelNE(prm) ? "N" : "X";
		}

		/// <summary>東方向のラベル</summary>
		private static string LabelEast(CoordinatePrmIO prm)
		{
			return IsLabelNE(prm) ? "E" : "Y";
		}

		/// <summary>1番目に表示する座標のラベル</summary>
		public static string GetLabelFirst()
		{
			CoordinatePrmIO prm = ReadCoordinatePrm();
			// DspLabel 2 with Order 1 gives "E"; DspLabel 1 with Order 0 gives "X".
			return IsOrderEastFirst(prm) ? LabelEast(prm) : LabelNorth(prm);
		}

		/// <summary>1番目に表示する座標のラベル(true:コロン付き)</summary>
		public static string GetLabelFirst(bool colon)
		{
			// Only one branch runs, so the settings are read once per call.
			return colon ? ConvertColon(GetLabelFirst()) : GetLabelFirst();
		}

		/// <summary>1番目に表示する座標のラベルを、ラベル種類ごとの文字列から選ぶ</summary>
		public static string GetLabelFirst(string labelX, string labelY, string labelN, string labelE)
		{
			// Picks among the four caller strings. With N/E labels, labelE is returned when east
			// comes first and labelN otherwise; with X/Y labels, labelY or labelX are picked the
			// same way.
			CoordinatePrmIO prm = ReadCoordinatePrm();
			if (IsLabelNE(prm))
			{
				return IsOrderEastFirst(prm) ? labelE : labelN;
			}
			return IsOrderEastFirst(prm) ? labelY : labelX;
		}

		/// <summary>2番目に表示する座標のラベル</summary>
		public static string GetLabelSecond()
		{
			CoordinatePrmIO prm = ReadCoordinatePrm();
			// With the same settings this is the axis GetLabelFirst did not choose, so the pair is
			// (E,N)/(Y,X) or (N,E)/(X,Y).
			return IsOrderEastFirst(prm) ? LabelNorth(prm) : LabelEast(prm);
		}

		/// <summary>2番目に表示する座標のラベル(true:コロン付き)</summary>
		public static string GetLabelSecond(bool colon)
		{
			return colon ? ConvertColon(GetLabelSecond()) : GetLabelSecond();
		}

		/// <summary>2番目に表示する座標のラベルを、ラベル種類ごとの文字列から選ぶ</summary>
		public static string GetLabelSecond(string labelX, string labelY, string labelN, string labelE)
		{
			CoordinatePrmIO prm = ReadCoordinatePrm();
			if (IsLabelNE(prm))
			{
				return IsOrderEastFirst(prm) ? labelN : labelE;
			}
			return IsOrderEastFirst(prm) ? labelX : labelY;
		}

		/// <summary>3番目(高さ)のラベル</summary>
		public static string GetLabelThird()
		{
			// The height label is fixed and does not depend on the settings.
			return "Z";
		}

		/// <summary>3番目(高さ)のラベル(true:コロン付き)</summary>
		public static string GetLabelThird(bool colon)
		{
			return colon ? ConvertColon(GetLabelThird()) : GetLabelThird();
		}

		/// <summary>1番目の座標の差のラベル</summary>
		public static string GetLabelFirstDiff()
		{
			// Prefixes "d" to the current first label, giving for example "dN" or "dY".
			return "d" + GetLabelFirst();
		}

		/// <summary>2番目の座標の差のラベル</summary>
		public static string GetLabelSecondDiff()
		{
			return "d" + GetLabelSecond();
		}

		/// <summary>高さの差のラベル</summary>
		public static string GetLabelThirdDiff()
		{
			return "d" + GetLabelThird();
		}

		/// <summary>座標軸の図の1番目の軸のラベル</summary>
		public static string GetLabelFirstAxis()
		{
			// Axis labels are the same strings as the plain first and second labels.
			return GetLabelFirst();
		}

		/// <summary>座標軸の図の2番目の軸のラベル</summary>
		public static string GetLabelSecondAxis()
		{
			return GetLabelSecond();
		}

		/// <summary>1番目に表示する座標値</summary>
		public static Distance GetCoordinateFirst(Coordinate coord)
		{
			// Reads the settings on every call; to handle many points with one read, use the
			// overload that takes a CoordinatePrmIO.
			return GetCoordinateFirst(coord, ReadCoordinatePrm());
		}

		/// <summary>1番目に表示する座標値(読込み済みの設定を使う)</summary>
		public static Distance GetCoordinateFirst(Coordinate coord, CoordinatePrmIO prm)
		{
			// East-first order returns E, and any other Order returns N.
			return IsOrderEastFirst(prm) ? coord.E : coord.N;
		}

		/// <summary>2番目に表示する座標値</summary>
		public static Distance GetCoordinateSecond(Coordinate coord)
		{
			return GetCoordinateSecond(coord, ReadCoordinatePrm());
		}

		/// <summary>2番目に表示する座標値(読込み済みの設定を使う)</summary>
		public static Distance GetCoordinateSecond(Coordinate coord, CoordinatePrmIO prm)
		{
			return IsOrderEastFirst(prm) ? coord.N : coord.E;
		}

		/// <summary>3番目(高さ)の座標値</summary>
		public static Distance GetCoordinateThird(Coordinate coord)
		{
			return coord.Z;
		}

		/// <summary>1番目に表示する座標値</summary>
		public static Distance GetCoordinateFirst(SurveyCoordinate coord)
		{
			// Passes the inner Coordinate on, so the settings are read once per call.
			return GetCoordinateFirst(coord.Coordinate);
		}

		/// <summary>2番目に表示する座標値</summary>
		public static Distance GetCoordinateSecond(SurveyCoordinate coord)
		{
			return GetCoordinateSecond(coord.Coordinate);
		}

		/// <summary>3番目(高さ)の座標値</summary>
		public static Distance GetCoordinateThird(SurveyCoordinate coord)
		{
			return GetCoordinateThird(coord.Coordinate);
		}

		#endregion

		#region アイコン・ビットマップ

		/// <summary>大きいアイコンの一辺(ピクセル)</summary>
		private const int LargeIconSize = 32;
		/// <summary>小さいアイコンの一辺(ピクセル)</summary>
		private const int SmallIconSize = 16;

		/// <summary>アイコンを読み込む(大きいサイズ)</summary>
		public static Icon LoadIcon(IconType type)
		{
			return LoadIcon(type, false);
		}

		/// <summary>アイコンを読み込む(true:小さいサイズ)</summary>
		public static Icon LoadIcon(IconType type, bool small)
		{
			// Chooses 16 or 32 pixels. The resource is looked up by the enum member's name, and
			// the as-cast gives null when the entry is missing or is not an Icon.
			int size = small ? SmallIconSize : LargeIconSize;
			Icon icon = Properties.Resources.ResourceManager.GetObject(type.ToString()) as Icon;
			if (icon != null)
			{
				// The Icon(Icon, width, height) constructor builds a new icon at the requested
				// size from the resource icon.
				return new Icon(icon, size, size);
			}
			// Falls back to a transparent icon of the same size instead of returning null.
			return BlankIcon(size);
		}

		/// <summary>ビットマップを読み込む</summary>
		public static Bitmap LoadBitMap(BitMapType type)
		{
			// Uses the same name-based lookup as LoadIcon, but the bitmap is not resized.
			Bitmap bitmap = Properties.Resources.ResourceManager.GetObject(type.ToString()) as Bitmap;
			if (bitmap != null)
			{
				return bitmap;
			}
			// A missing bitmap yields a new 32×32 bitmap instead of null.
			return new Bitmap(LargeIconSize, LargeIconSize);
		}

		/// <summary>リソースに無いアイコンの代わりの空白(透明)アイコン</summary>
		private static Icon BlankIcon(int size)
		{
			// Builds a one-image 32-bit .ico file in memory. Each AND-mask row holds 1 bit per
			// pixel, padded to a multiple of 4 bytes, which is 4 bytes for both size 16 and size
			// 32. The image data is the 40-byte header, plus 4 bytes per pixel, plus the mask.
			// Size 32 gives 40 + 4096 + 128 = 4264 bytes, and size 16 gives 40 + 1024 + 64 = 1128.
			int maskRow = ((size + 31) / 32) * 4;
			int imageSize = 40 + size * size * 4 + maskRow * size;
			using (MemoryStream stream = new MemoryStream())
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				// ICONDIR
				writer.Write((short)0);
				// Type 1 marks an icon, and the next value says the file holds one image.
				writer.Write((short)1);
				writer.Write((short)1);
				// ICONDIRENTRY
				writer.Write((byte)size);
				writer.Write((byte)size);
				// Colour count 0 and a reserved 0, followed by 1 plane and 32 bits per pixel.
				writer.Write((byte)0);
				writer.Write((byte)0);
				writer.Write((short)1);
				writer.Write((short)32);
				writer.Write(imageSize);
				// The bitmap starts right after the 6-byte directory header and the 16-byte entry,
				// at offset 22.
				writer.Write(6 + 16);
				// BITMAPINFOHEADER (高さは XOR + AND の2枚分)
				writer.Write(40);
				writer.Write(size);
				writer.Write(size * 2);
				writer.Write((short)1);
				writer.Write((short)32);
				// No compression; the image size, resolution and palette fields stay 0.
				writer.Write(0);
				writer.Write(0);
				writer.Write(0);
				writer.Write(0);
				writer.Write(0);
				writer.Write(0);
				// 色(すべて透明)
				writer.Write(new byte[size * size * 4]);
				// AND マスク(すべて透過)
				byte[] mask = new byte[maskRow * size];
				for (int i = 0; i < mask.Length; i++)
				{
					mask[i] = 0xFF;
				}
				writer.Write(mask);
				writer.Flush();
				// Rewinds the stream so the Icon constructor reads it from the start.
				stream.Position = 0;
				return new Icon(stream);
			}
		}

		#endregion

		#region 距離・角度・温度・気圧の文字列化

		/// <summary>距離を表示単位・測定距離の丸め値で文字列にする</summary>
		public static string ToString(Distance input)
		{
			return ToString(input, false);
		}

		/// <summary>距離を表示単位・測定距離の丸め値で文字列にする(true:単位付き)</summary>
		public static string ToString(Distance input, bool unitString)
		{
			// Unit and rounding are read from ConstantData at call time, and the measured-distance
			// rounding is used.
			return RoundEx.ToString(input, ConstantData.DistanceUnit, ConstantData.DistanceMeasureRound, unitString);
		}

		/// <summary>距離を表示単位・指定した丸め値で文字列にする</summary>
		public static string ToString(Distance input, double round)
		{
			// The caller's rounding replaces DistanceMeasureRound, and no unit text is added.
			return RoundEx.ToString(input, ConstantData.DistanceUnit, round, false);
		}

		/// <summary>角度を表示単位・丸め値で文字列にする</summary>
		public static string ToString(Angle input)
		{
			return ToString(input, false);
		}

		/// <summary>角度を表示単位・丸め値で文字列にする(true:単位付き)</summary>
		public static string ToString(Angle input, bool unitString)
		{
			return RoundEx.ToString(input, ConstantData.AngleUnit, ConstantData.AngleRound, unitString);
		}

		/// <summary>角度を表示単位・指定した丸め値で文字列にする(DMS の丸め値は秒)</summary>
		public static string ToString(Angle input, double round)
		{
			return RoundEx.ToString(input, ConstantData.AngleUnit, round, false);
		}

		/// <summary>温度を表示単位・丸め値で文字列にする</summary>
		public static string ToString(Temperature input)
		{
			return ToString(input, false);
		}

		/// <summary>温度を表示単位・丸め値で文字列にする(true:単位付き)</summary>
		public static string ToString(Temperature input, bool unitString)
		{
			return RoundEx.ToString(input, ConstantData.TemperatureUnit, ConstantData.TemperatureRound, unitString);
		}

		/// <summary>気圧を表示単位・丸め値で文字列にする</summary>
		public static string ToString(Pressure input)
		{
			return ToString(input, false);
		}

		/// <summary>気圧を表示単位・丸め値で文字列にする(true:単位付き)</summary>
		public static string ToString(Pressure input, bool unitString)
		{
			return RoundEx.ToString(input, ConstantData.PressureUnit, ConstantData.PressureRound, unitString);
		}

		/// <summary>面積(m²)を表示単位の面積にして測定距離の丸め桁で文字列にする</summary>
		public static string ToStringArea(double area)
		{
			// The double is cast to Distance only to compare it with the DataEmpty sentinel; a
			// sentinel area gives an empty string.
			if ((Distance)area == Distance.DataEmpty)
			{
				return string.Empty;
			}
			double value = area;
			switch (ConstantData.DistanceUnit)
			{
				case DistanceUnit.IFeet:
					// Square metres are converted with the square of the one-metre length factor.
					// Metres, and any other unit, leave the value unchanged.
					value = area * Distance.MeterToIFeet(1.0) * Distance.MeterToIFeet(1.0);
					break;
				case DistanceUnit.UFeet:
					value = area * Distance.MeterToUFeet(1.0) * Distance.MeterToUFeet(1.0);
					break;
			}
			// The number of decimals comes from the measured-distance rounding; if GetRountPrmKeta
			// gives 3, then 12.5 is shown as "12.500".
			return value.ToString("f" + RoundEx.GetRountPrmKeta(ConstantData.DistanceMeasureRound));
		}

		/// <summary>プリズム定数を mm の文字列にする</summary>
		public static string ToString_PrismConst(Distance prismConst)
		{
			return ToString_PrismConst(prismConst, true);
		}

		/// <summary>プリズム定数を mm の文字列にする(true:単位付き)</summary>
		public static string ToString_PrismConst(Distance prismConst, bool unitString)
		{
			if (!prismConst.HasValue)
			{
				return string.Empty;
			}
			// Data is multiplied by 1000 and rounded to a whole number, so -0.030 gives "-30", or
			// "-30 mm" with the unit.
			string result = (prismConst.Data * 1000.0).ToString("0");
			return unitString ? result + " mm" : result;
		}

		/// <summary>
		/// 勾配(%)の文字列(±100% を超えるものは表示しない)
		/// </summary>
		public static string ToString_rVp(double percent)
		{
			// Empty values, and slopes steeper than ±100%, give an empty string. Otherwise two
			// decimals are shown, so 12.3456 becomes "12.35%".
			if ((Distance)percent == Distance.DataEmpty || Math.Abs(percent) > 100.0)
			{
				return string.Empty;
			}
			return percent.ToString("f2") + "%";
		}

		/// <summary>勾配(1:n の n)の文字列(1000 を超えるものは表示しない)</summary>
		public static string ToString_rGd(Distance ratio)
		{
			return ToString_rGd(ratio, false);
		}

		/// <summary>勾配(1:n の n)の文字列(true:"1:" を付ける、1000 を超えるものは表示しない)</summary>
		public static string ToString_rGd(Distance ratio, bool prefix)
		{
			// Only the magnitude is shown, so -20 and 20 both give "20" with the measured-distance
			// decimals. A missing value, or one beyond ±1000, gives an empty string.
			if (!ratio.HasValue || Math.Abs(ratio.Data) > 1000.0)
			{
				return string.Empty;
			}
			string result = Math.Abs(ratio.Data).ToString("f" + RoundEx.GetRountPrmKeta(ConstantData.DistanceMeasureRound));
			return prefix ? "1:" + result : result;
		}

		/// <summary>のり勾配(1:n)の文字列</summary>
		public static string ToString_rGdEx(double ratio)
		{
			if ((Distance)ratio == Distance.DataEmpty)
			{
				return string.Empty;
			}
			// Unlike ToString_rGd, there is no 1000 limit, "1:" is always added and the sign is
			// dropped.
			return "1:" + Math.Abs(ratio).ToString("f" + RoundEx.GetRountPrmKeta(ConstantData.DistanceMeasureRound));
		}

		/// <summary>角度を 度・分・秒・符号 に分けた文字列にする(単位なし)</summary>
		public static void ToStringDMSViewNoUnit(Angle input, out string degree, out string minute, out string second, out string sign)
		{
			// All four outputs start empty, so an angle without a value returns four empty
			// strings.
			degree = string.Empty;
			minute = string.Empty;
			second = string.Empty;
			sign = string.Empty;
			if (!input.HasValue)
			{
				return;
			}
			double round = ConstantData.AngleRound;
			// Rounding below one second adds a fractional part after the seconds. The '|'
			// separators let the fields be split apart below.
			string format = (round < 1) ? "%d|%m|%s.%u" : "%d|%m|%s";
			string text = Angle.Round(input, AngleUnit.DMS, round).ToString(format);
			if (text.StartsWith("-"))
			{
				// The leading minus moves into sign, so degree carries no sign.
				sign = "-";
				text = text.Substring(1);
			}
			string[] values = text.Split('|');
			degree = values[0];
			minute = values[1];
			second = values[2];
		}

		/// <summary>日付の文字列</summary>
		public static string ToStringDate(DateTime date)
		{
			// The '/' in a .NET custom format is the culture's date separator, so the output
			// follows the current culture.
			return date.ToString("yyyy/MM/dd");
		}

		/// <summary>時刻の文字列</summary>
		public static string ToStringTime(DateTime date)
		{
			// HH gives a 24-hour clock.
			return date.ToString("HH:mm:ss");
		}

		#endregion

		#region 観測値の表示変換(角度設定による)

		private static AnglePrmIO ReadAnglePrm()
		{
			// Like ReadCoordinatePrm, this reads the angle settings again on every call that uses
			// them.
			AnglePrmIO prm = new AnglePrmIO();
			prm.Read();
			return prm;
		}

		/// <summary>水平角を表示の基準(H0 方向)に変換する</summary>
		public static Angle ConvertHA(Angle input, AngleH0Direction h0Direction, Angle backSightAngle)
		{
			if (!input.HasValue)
			{
				return input;
			}
			// The backsight is subtracted and the result normalised only for the BackSight H0
			// direction with a known backsight angle; for example, input 100° with backsight 30°
			// gives 70°. Any other case returns the input unchanged.
			if (h0Direction == AngleH0Direction.BackSight && backSightAngle.HasValue)
			{
				return Angle.Normalization(input - backSightAngle);
			}
			return input;
		}

		/// <summary>水平角を設定の H0 方向で表示の基準に変換する</summary>
		public static Angle ConvertHA(Angle input, Angle backSightAngle)
		{
			return ConvertHA(input, ReadAnglePrm().H0Direction, backSightAngle);
		}

		/// <summary>水平角(左回り)を表示の基準(H0 方向)に変換する</summary>
		public static Angle ConvertHL(Angle input, AngleH0Direction h0Direction, Angle backSightAngle)
		{
			Angle ha = ConvertHA(input, h0Direction, backSightAngle);
			if (!ha.HasValue)
			{
				return ha;
			}
			// The left-handed angle is 2π minus the right-handed one, normalised, so 90° becomes
			// 270°.
			return Angle.Normalization((Angle)(Math.PI * 2.0) - ha);
		}

		/// <summary>鉛直角(天頂0)を表示の基準(V0 方向)に変換する</summary>
		public static Angle ConvertVA(Angle input, AngleV0Direction v0Direction)
		{
			if (!input.HasValue)
			{
				return input;
			}
			switch (v0Direction)
			{
				case AngleV0Direction.Horizontal:
					// 水平0、上向き正(0～360°)
					return Angle.Normalization((Angle)(Math.PI / 2.0) - input);
				case AngleV0Direction.Compass:
					{
						// 水平0、上向き正・下向き負(±180°)
						double va = Math.PI / 2.0 - input;
						if (va > Math.PI)
						{
							va -= Math.PI * 2.0;
						}
						else if (va <= -Math.PI)
						{
							va += Math.PI * 2.0;
						}
						return va;
					}
			}
			// Any other V0 direction returns the zenith angle unchanged.
			return input;
		}

		/// <summary>鉛直角を設定の V0 方向で表示の基準に変換する</summary>
		public static Angle ConvertVA(Angle input)
		{
			return ConvertVA(input, ReadAnglePrm().V0Direction);
		}

		/// <summary>観測データの水平距離(無ければ斜距離と鉛直角から求める)</summary>
		public static Distance ConvertHD(TSRawData tsRawData)
		{
			// A stored horizontal distance is used first; only when it has no value is the
			// distance derived from the slope distance and the vertical angle.
			if (tsRawData.HorizontalDistance.HasValue)
			{
				return tsRawData.HorizontalDistance;
			}
			return ConvertHD(tsRawData.SlopeDistance, tsRawData.VerticalAngle);
		}

		/// <summary>観測データ(DB)の斜距離と鉛直角から水平距離を求める</summary>
		public static Distance ConvertHD(DbTSRawData tsRawData)
		{
			// This overload always derives the value from SD and VA.
			return ConvertHD(tsRawData.SD, tsRawData.VA);
		}

		private static Distance ConvertHD(Distance sd, Angle va)
		{
			if (!sd.HasValue || !va.HasValue)
			{
				return Distance.DataEmpty;
			}
			// The vertical angle is measured from the zenith, so HD = SD × |sin VA|; SD 100 with
			// VA 60° gives about 86.60. The absolute value keeps the result positive for angles
			// over 180°.
			return sd.Data * Math.Abs(Math.Sin(va));
		}

		/// <summary>水平角を表示の基準に変換して文字列にする</summary>
		public static string ToStringHA(Angle input, Angle backSightAngle)
		{
			// Reads the angle settings, converts the angle, then formats it with the angle unit
			// and rounding from ConstantData.
			return ToString(ConvertHA(input, backSightAngle));
		}

		/// <summary>鉛直角を表示の基準に変換して文字列にする</summary>
		public static string ToStringVA(Angle input)
		{
			return ToString(ConvertVA(input));
		}

		#endregion
	}
}
