/*
 * Splits a polygon, given as points in boundary order, into triangles and reports the diagonals
 * used. Callers clear it with AutoSansyaInit, add points in order with HenkaTenSet, run AutoSansy,
 * then read the diagonal count and each diagonal's point IDs. AutoSansy rejects fewer than three
 * points, NaN or duplicate coordinates, crossing edges and zero area. It then orients the polygon
 * counterclockwise, clips ears to get n - 3 diagonals, and flips diagonals toward the Delaunay
 * condition. Diagonals are stored as indices into the point lists and mapped to IDs only when
 * read.
 */
using System;
using System.Collections.Generic;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 施工面自動三斜計算。
	/// 変化点（境界の点を順に並べた多角形）を三角形に分割し、その対角線を返す。
	/// 耳切りで分割した後、対角線をドロネー条件で入れ替える。
	/// </summary>
	public class CalcAutoSansya
	{
		#region 列挙型
		/// <summary>
		/// 計算結果
		/// </summary>
		public enum ASErroCode
		{
			/// <summary>正常終了</summary>
			NON_ERROR = 0,
			/// <summary>変化点に不正なもの（点数不足・重複・交差）がある</summary>
			NODE_ERROR = 1,
		}
		#endregion

		#region フィールド
		/// <summary>変化点のID</summary>
		private List<long> m_TenID = new List<long>();
		/// <summary>変化点の座標(N)</summary>
		private List<double> m_TenN = new List<double>();
		/// <summary>変化点の座標(E)</summary>
		private List<double> m_TenE = new List<double>();
		/// <summary>対角線（変化点の添え字の組）</summary>
		private List<int[]> m_Taikaku = new List<int[]>();
		#endregion

		#region メソッド
		/// <summary>
		/// 初期化
		/// </summary>
		public void AutoSansyaInit()
		{
			m_TenID.Clear();
			m_TenN.Clear();
			m_TenE.Clear();
			m_Taikaku.Clear();
		}

		/// <summary>
		/// 変化点の登録（境界に沿った順に登録する）
		/// </summary>
		/// <param name="id">点ID</param>
		/// <param name="n">座標N</param>
		/// <param name="e">座標E</param>
		/// <param name="z">座標Z（平面の分割には使わない）</param>
		public void HenkaTenSet(long id, double n, double e, double z)
		{
			// Z is accepted but not stored. The three lists stay the same length, so one index
			// refers to the same point in each of them.
			m_TenID.Add(id);
			m_TenN.Add(n);
			m_TenE.Add(e);
		}

		/// <summary>
		/// 自動三斜計算
		/// </summary>
		/// <returns>計算結果</returns>
		public ASErroCode AutoSansy()
		{
			// Earlier diagonals are cleared first, and every error return leaves the list empty.
			m_Taikaku.Clear();
			int count = m_TenID.Count;
			if (count < 3)
			{
				return ASErroCode.NODE_ERROR;
			}
			for (int i = 0; i < count; i++)
			{
				if (double.IsNaN(m_TenN[i]) || double.IsNaN(m_TenE[i]))
				{
					return ASErroCode.NODE_ERROR;
				}
				for (int j = i + 1; j < count; j++)
				{
					// Duplicates are found by exact equality of both coordinates.
					if (m_TenN[i] == m_TenN[j] && m_TenE[i] == m_TenE[j])
					{
						return ASErroCode.NODE_ERROR;
					}
				}
			}
			// 境界が交差していないこと
			for (int i = 0; i < count; i++)
			{
				for (int j = i + 1; j < count; j++)
				{
					// Adjacent edges share a vertex, as do the last edge and the first, so those
					// pairs are skipped. IsCross counts only proper crossings, so touching or
					// collinear edges pass this check.
					if (j == i + 1 || (i == 0 && j == count - 1))
					{
						continue;
					}
					if (IsCross(i, (i + 1) % count, j, (j + 1) % count))
					{
						return ASErroCode.NODE_ERROR;
					}
				}
			}

			// 反時計回りの並びにする（N を縦軸、E を横軸とした平面で計算する）
			List<int> poly = new List<int>();
			for (int i = 0; i < count; i++)
			{
				poly.Add(i);
			}
			// The shoelace sum, with E as x and N as y, gives twice the signed area. For points
			// (N,E) (0,0),(0,1),(1,1),(1,0) the sum is 2, which is positive, so the order is kept.
			double area = 0;
			for (int i = 0; i < count; i++)
			{
				int j = (i + 1) % count;
				area += m_TenE[i] * m_TenN[j] - m_TenE[j] * m_TenN[i];
			}
			if (area == 0)
			{
				return ASErroCode.NODE_ERROR;
			}
			if (area < 0)
			{
				poly.Reverse();
			}

			// 耳切り
			List<int[]> triangles = new List<int[]>();
			// Each pass removes one ear vertex and records its diagonal, so n points give n - 3
			// diagonals and n - 2 triangles; a pentagon gives two diagonals.
			while (poly.Count > 3)
			{
				bool found = false;
				for (int i = 0; i < poly.Count; i++)
				{
					int a = poly[(i + poly.Count - 1) % poly.Count];
					int b = poly[i];
					int c = poly[(i + 1) % poly.Count];
					if (IsEar(poly, a, b, c))
					{
						triangles.Add(new int[] { a, b, c });
						m_Taikaku.Add(new int[] { a, c });
						poly.RemoveAt(i);
						found = true;
						break;
					}
				}
				if (!found)
				{
					// When no vertex is an ear, the diagonals found so far are discarded.
					m_Taikaku.Clear();
					return ASErroCode.NODE_ERROR;
				}
			}
			// The last three vertices form the final triangle, and no diagonal is added for it.
			triangles.Add(new int[] { poly[0], poly[1], poly[2] });

			FlipDelaunay(triangles);
			return ASErroCode.NON_ERROR;
		}

		/// <summary>
		/// 対角線の数
		/// </summary>
		/// <returns>対角線の数</returns>
		public int GetAutoTaikakuCnt()
		{
			return m_Taikaku.Count;
		}

		/// <summary>
		/// 対角線の両端の点IDを得る
		/// </summary>
		/// <param name="index">対角線の番号</param>
		/// <param name="ten1">始点の点ID</param>
		/// <param name="ten2">終点の点ID</param>
		public void GetAutoTaikakuCnt(int index, ref long ten1, ref long ten2)
		{
			// The indices map back to the IDs passed to HenkaTenSet; an out-of-range index throws
			// from the list.
			ten1 = m_TenID[m_Taikaku[index][0]];
			ten2 = m_TenID[m_Taikaku[index][1]];
		}

		/// <summary>
		/// 外積 (b - a) x (c - a)（反時計回りで正）
		/// </summary>
		private double Cross(int a, int b, int c)
		{
			return (m_TenE[b] - m_TenE[a]) * (m_TenN[c] - m_TenN[a])
				- (m_TenN[b] - m_TenN[a]) * (m_TenE[c] - m_TenE[a]);
		}

		/// <summary>
		/// 線分 a-b と c-d が交わるか
		/// </summary>
		private bool IsCross(int a, int b, int c, int d)
		{
			double d1 = Cross(a, b, c);
			double d2 = Cross(a, b, d);
			double d3 = Cross(c, d, a);
			double d4 = Cross(c, d, b);
			// Strict signs on both sides mean that a shared endpoint or a collinear overlap is not
			// counted as a crossing.
			return ((d1 > 0 && d2 < 0) || (d1 < 0 && d2 > 0))
				&& ((d3 > 0 && d4 < 0) || (d3 < 0 && d4 > 0));
		}

		/// <summary>
		/// a-b-c が耳か（凸で、他の点を含まない）
		/// </summary>
		private bool IsEar(List<int> poly, int a, int b, int c)
		{
			// A cross product of zero or less means a reflex or straight corner on the
			// counterclockwise polygon, which cannot be an ear.
			if (Cross(a, b, c) <= 0)
			{
				return false;
			}
			foreach (int p in poly)
			{
				if (p == a || p == b || p == c)
				{
					continue;
				}
				// A point lying on an edge of the triangle also counts as inside, so that corner
				// is not clipped.
				if (Cross(a, b, p) >= 0 && Cross(b, c, p) >= 0 && Cross(c, a, p) >= 0)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// 対角線をドロネー条件（向かい合う角の和が180度以下）を満たすまで入れ替える
		/// </summary>
		private void FlipDelaunay(List<int[]> triangles)
		{
			// 入れ替えのたびに対角線の数だけ調べ直す。回数は対角線の数の二乗で打ち切る
			int limit = m_Taikaku.Count * m_Taikaku.Count + 1;
			bool flipped = true;
			while (flipped && limit-- > 0)
			{
				flipped = false;
				for (int k = 0; k < m_Taikaku.Count; k++)
				{
					int a = m_Taikaku[k][0];
					int c = m_Taikaku[k][1];
					int t1 = -1;
					int t2 = -1;
					// Boundary edges are not in m_Taikaku, so only interior diagonals are looked
					// up and flipped; a diagonal without two bordering triangles is skipped.
					for (int t = 0; t < triangles.Count; t++)
					{
						if (Array.IndexOf(triangles[t], a) >= 0 && Array.IndexOf(triangles[t], c) >= 0)
						{
							if (t1 < 0) t1 = t; else t2 = t;
						}
					}
					if (t1 < 0 || t2 < 0)
					{
						continue;
					}
					int b = OtherTen(triangles[t1], a, c);
					int d = OtherTen(triangles[t2], a, c);
					// 四角形 a-b-c-d が凸でなければ入れ替えられない
					if (!IsCross(a, c, b, d))
					{
						continue;
					}
					// An angle sum facing the diagonal above π means the other diagonal b-d fits
					// better. The 1e-12 margin keeps a sum of exactly π from flipping. Both
					// triangles and the stored diagonal are replaced, so later lookups find the
					// new edge.
					if (Angle(b, a, c) + Angle(d, a, c) > Math.PI + 1e-12)
					{
						triangles[t1] = new int[] { a, b, d };
						triangles[t2] = new int[] { c, d, b };
						m_Taikaku[k] = new int[] { b, d };
						flipped = true;
					}
				}
			}
		}

		/// <summary>
		/// 三角形の a, c 以外の頂点
		/// </summary>
		private static int OtherTen(int[] triangle, int a, int c)
		{
			foreach (int p in triangle)
			{
				if (p != a && p != c)
				{
					return p;
				}
			}
			// -1 is returned only when the triangle has no third distinct vertex.
			return -1;
		}

		/// <summary>
		/// 頂点 p から見た a-c の角度
		/// </summary>
		private double Angle(int p, int a, int c)
		{
			double n1 = m_TenN[a] - m_TenN[p];
			double e1 = m_TenE[a] - m_TenE[p];
			double n2 = m_TenN[c] - m_TenN[p];
			double e2 = m_TenE[c] - m_TenE[p];
			// Atan2 of the cross and dot products gives the signed angle between the two vectors;
			// its absolute value lies in 0..π.
			return Math.Abs(Math.Atan2(e1 * n2 - n1 * e2, e1 * e2 + n1 * n2));
		}
		#endregion
	}
}
