/*
 * Collects coordinates and works out a rectangle that encloses their north and east values,
 * widened by a margin. AddList appends points. FindDrawArea then runs FindMin and FindMax, which
 * set m_Start and m_End to the smallest and largest N and E, and then SetSpace, which pushes those
 * two corners apart. CoordStart and CoordEnd return the corners from the last FindDrawArea call.
 */
using System.Collections.Generic;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App {
	public class CadDrawFindArea {
		/// <summary>
		/// Null until the first AddList; both overloads append in call order.
		/// </summary>
		private List<ObveDex.Mobile.Common.Coordinate> m_List;

		private ObveDex.Mobile.Common.Coordinate m_Start;
		private ObveDex.Mobile.Common.Coordinate m_End;

		public CadDrawFindArea() {

		}
		public Coordinate CoordStart {
			get { return m_Start; }
		}
		public Coordinate CoordEnd {
			get { return m_End; }
		}
		public void AddList(Coordinate coord) {
			if (m_List == null) { m_List = new List<Coordinate>(); }
			m_List.Add(coord);
		}
		public void AddList(SurveyCoordinate coord) {
			if (m_List == null) { m_List = new List<Coordinate>(); }
			m_List.Add(coord.Coordinate);
		}
		public void Clear() {
			if (m_List != null) { m_List.Clear(); }
		}

		public void FindDrawArea() {
			FindMin();
			FindMax();
			// The default margin of 100 percent doubles the width and height of the box.
			SetSpace(100);
		}
		public void FindDrawArea(int per) {
			FindMin();
			FindMax();
			SetSpace(per);
		}

		private void FindMin() {
			Distance N;
			Distance E;
			// With no points added, or with a list that was cleared to empty, the previous bounds
			// are kept.
			if (m_List == null || m_List.Count == 0) { return; }
			Coordinate tmpCoord = m_List[0];
			N = tmpCoord.N;
			E = m_List[0].E;
			for (int i = 1; i < m_List.Count; i ++) {
				Min(m_List[i], ref N, ref E);
			}
			// N and E may come from different points, so this corner need not be one of the
			// inputs; its height is left DataEmpty.
			m_Start = new Coordinate(N, E, Distance.DataEmpty);
		}
		private void FindMax() {
			Distance N;
			Distance E;
			if (m_List == null || m_List.Count == 0) { return; }
			Coordinate tmpCoord = m_List[0];
			N = tmpCoord.N;
			E = m_List[0].E;
			for (int i = 1; i < m_List.Count; i ++) {
				Max(m_List[i], ref N, ref E);
			}
			m_End = new Coordinate(N, E, Distance.DataEmpty);
		}

		private void Min(Coordinate input, ref Distance N, ref Distance E) {
			if (N > input.N) {
				N = input.N;
			}
			if (E > input.E) {
				E = input.E;
			}
		}
		private void Max(Coordinate input, ref Distance N, ref Distance E) {
			if (N < input.N) {
				N = input.N;
			}
			if (E < input.E) {
				E = input.E;
			}
		}
				
		/// <summary>
		/// Must run after FindMin and FindMax because it reads their corners. Each side grows by
		/// half of per percent of the extent. Example with per 100 and N from 10 to 30: deltaN is
		/// 20 and per2 is 2, so 20*2-20 = 20, halved to 10, giving N from 0 to 40. A per of 0
		/// leaves the box unchanged.
		/// </summary>
		private void SetSpace(int per) {
			Coordinate s = m_Start;
			Coordinate e = m_End;

			Distance deltaE = e.E - s.E;
			Distance deltaN = e.N - s.N;

			Distance deltaLengthE;
			Distance deltaLengthN;
			
			// The cast to double comes before the division, so per 50 gives 1.5 and not an integer
			// result.
			double per2 = (double)per/100 + 1;
			
			deltaLengthN = deltaN * (Distance)per2 - deltaN;
			deltaLengthN /= 2;
			
			deltaLengthE = deltaE * (Distance)per2 - deltaE;
			deltaLengthE /= 2;
			
			m_Start = new Coordinate(s.N - deltaLengthN, s.E - deltaLengthE, Distance.DataEmpty);
			m_End = new Coordinate(e.N + deltaLengthN, e.E + deltaLengthE, Distance.DataEmpty);
		}
	}
}
