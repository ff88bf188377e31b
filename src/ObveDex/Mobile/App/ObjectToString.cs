/*
 * Builds the string cells for one list row from an object array. The constructor uses Check to
 * count extra cells, two per Coordinate and three per SurveyCoordinate, and allocates
 * values.Length plus that count. The caller then writes cells in order through the write-only Set
 * property or the two coordinate setters, and reads the result from Items. Example: [string,
 * Coordinate] gives 2 + 2 = 4 cells: the string, first component, second component and Z. Writing
 * more cells than were allocated throws IndexOutOfRangeException.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	/// <summary>オブジェクトから文字列への変換格納クラス</summary>
	internal class ObjectToString
	{
		/// <summary>
		/// Only ever increases, so one instance fills exactly one row.
		/// </summary>
		private int m_Index;				//文字列格納用インデックス
		private int m_Offset;				//変換時の行オフセット数
		private String[] m_Items;			//文字列配列格納変数

		/// <summary>初期化</summary>
		/// <param name="values">値配列</param>
		public ObjectToString(object[] values)
		{
			int offset = 0;	//オフセット値

			m_Index = 0;

			//配列に格納できるサイズへ変更
			offset = Check(values);	//配列の行オフセット数
			m_Offset = offset;
			// One cell per value, plus the extra cells that Check counted.
			m_Items = new String[values.Length + offset];	//文字列配列の設定
		}

		/// <summary>文字列をセットする</summary>
		public String Set
		{
			set
			{
				// Each assignment writes the next cell and moves the index on by one.
				m_Items[m_Index] = value;
				m_Index++;
			}
		}

		/// <summary>行を追加した数を返す</summary>
		public int Offset
		{
			get
			{
				return m_Offset;
			}
		}

		/// <summary>Collectionクラスにセットされた文字列</summary>
		public String[] Items
		{
			get
			{
				return m_Items;
			}
		}

		/// <summary>オブジェクトから座標に変換してフィールドに格納</summary>
		/// <param name="coord">座標クラス</param>
		/// <param name="prm">座標是正値</param>
		public void SetCoordinate(Coordinate coord, CoordinatePrmIO prm)
		{
			//座標系に合わせた是正

			//1点目
			Set = AppResources.ToString(AppResources.GetCoordinateFirst(coord, prm), false);
		
			//2点目
			Set = AppResources.ToString(AppResources.GetCoordinateSecond(coord, prm), false);

			// Three cells in total, matching the 1 + 2 counted for a Coordinate.
			Set = AppResources.ToString(coord.Z, false);
		}

		/// <summary>オブジェクトから座標に変換してフィールドに格納</summary>
		/// <param name="coord">座標クラス</param>
		/// <param name="prm">座標是正値</param>
		[SuppressMessage("Microsoft.Design", "CA1062:ConsiderCheckingMethodArgumentsForNull")]
		public void SetSurveyCoordinate(SurveyCoordinate coord, CoordinatePrmIO prm)
		{
			// Four cells in total (name, first, second and Z), matching the 1 + 3 counted for a
			// SurveyCoordinate.
			Set = coord.PointName;							//増設用名前
			Set = AppResources.ToString(AppResources.GetCoordinateFirst(coord.Coordinate, prm), false);
															//1点目
			Set = AppResources.ToString(AppResources.GetCoordinateSecond(coord.Coordinate, prm), false);
															//2点目
			Set = AppResources.ToString(coord.Coordinate.Z, false);
		}

		/// <summary>配列に格納できるサイズへ変更</summary>
		/// <param name="values">値配列</param>
		/// <returns>オフセット値</returns>
		private int Check(object[] values)
		{
			String name = String.Empty;
			int offset = 0;

			for (int i = 0; i < values.Length; i++)
			{
				if (values[i] == null)
				{
					continue;
				}

				name = values[i].GetType().Name;

				// Only Coordinate and SurveyCoordinate need extra cells. Nulls and all other types
				// count as one cell each.
				if (name == typeof(Coordinate).Name)
				{
					offset += 2;	//2行オフセットする
				}
				else if (name == typeof(SurveyCoordinate).Name)
				{
					offset += 3;	//3行オフセットする
				}
			}

			return offset;

		}
	}
}
