/*
 * Draws the vertical alignment as a profile on a CAD layer named "Vertical", with cumulative
 * distance as E and PVI height PH as N. SetupData loads the PVI points, rebuilds the layer, draws
 * straight grades and vertical curves in order, and then adds a labelled point at every PVI.
 * m_CoordSt is the shared pen: DrawData seeds it from the first PVI, and each DrawLine or
 * DrawCurve call draws from it and moves it to the segment's end, so segments must be drawn in PVI
 * order.
 */
namespace ObveDex.Mobile.App
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using ObveDex.Mobile.App.Properties;
	using ObveDex.Mobile.Cad;
	using ObveDex.Mobile.Common;
	using ObveDex.Mobile.DBManager;
	using ObveDex.Mobile.UIParts;

	/// <summary>
	/// 
	/// VerticalCadControl クラス
	/// 
	/// ※ クラス概要 ※
	/// 
	/// /// </summary>
	public partial class VerticalCadControl : BaseCadControl
	{
		#region Field
		
		private CadDraw m_CadDraw;

        private Coordinate m_CoordSt;
		#endregion

		#region プロパティ
		#endregion

		#region Public Method
		#endregion

        /// <summary>
        /// Holds curve geometry from CalcCurvePrm: theta is the incoming grade angle, alpha is the
        /// arctangent of the grade change, phai is their sum and tl is the tangent length.
        /// </summary>
        private struct CurveCalcPrm
        {
            public Double theta;
            public Double alpha;
            public Double phai;
            public Double tl;
        };

		#region Constructor

		/// <summary>
		/// VerticalCadControlクラスのコンストラクタです。
		/// </summary>
		public VerticalCadControl()
		{
			this.InitializeComponent();

			// 方位表示をloadでなく、vertical表示時描かれるようにするため
			// 起動時はfalseにし、vertical表示時にtrueにする
			MenuItemAzimuth = false;

			m_CadDraw = new CadDraw(this);
		}
		
		/// <summary>
		/// VerticalCadControlクラスのコンストラクタです。
		/// <param> dc </param>
		/// </summary>
		public VerticalCadControl(DataCenter dc)
		{
			this.InitializeComponent();
			
			m_CadDraw = new CadDraw(this);

		}
		#endregion

		#region 自クラスのプライベートメソッド

		/// <summary>
		/// 
		/// データをセットアップします。
		/// 
		/// </summary>
		public void SetupData(DataCenter dc)
		{
			List<DbPVIPnt> dbList = GetPVIPntListFromDB(dc);
			if (dbList != null)
			{
				base.SetDisplayRate(100);

				// Deleting and recreating the layer discards the previous profile, so old segments
				// never pile up under new ones.
				this.m_CadDraw.DeleteLayer("Vertical");
				this.m_CadDraw.CreateLayer("Vertical", true);

				DrawData(dc, dbList);
				AddXSectionName(dbList);

				Regen();

				AdjustPointSize();

				base.SetDisplayRate(500);
			}
			else
			{
				// 縦断線形無しの場合、レイヤーを削除
				this.m_CadDraw.DeleteLayer("Vertical");
				return;
			}
		}

		/// <summary>
		/// 
		/// DB から縦断線形の変化点情報（ PVI ）のリストを取得する。
		/// 
		/// </summary>
		/// <param name="dc">DataCenterクラスオブジェクト</param>
		/// <returns>DBの縦断線形配曲線情報より生成したリスト。無ければnull</returns>
		private List<DbPVIPnt> GetPVIPntListFromDB(DataCenter dc)
		{
			if (dc == null || dc.DBConnection == null)
			{
				return null;
			}

			// dc.Vertical must be non-null here. Null and empty lists both come back as null,
			// which SetupData treats as having no vertical alignment.
			List<DbPVIPnt> dbList = DbPVIPnt.GetPVIPntListFromDB(dc.DBConnection, dc.Vertical.VerticalID);
            if (dbList == null)
			{
				return null;
			}

            if (dbList.Count == 0)
			{
				return null;
			}
            return dbList;
		}


        private void DrawData(DataCenter dc, List<DbPVIPnt> pvi)
		{
            // The first PVI only seeds the pen. The loop then starts at index 1, so each pass
            // draws the segment that ends at pvi[i].
            m_CoordSt = new Coordinate(pvi[0].PH, pvi[0].CumulativeDist);

            for (int i = 1; i < pvi.Count; i++)
            {
				// 中間点の場合はVCLを0とする
				if (pvi[i].PVItype == VerticalPviType.IntermediatePoint)
				{
					// This writes into the PVI objects of the list, so the IsIntermediatePoint
					// test just below sees a VCL of 0.
					pvi[i].VCL = 0;
				}

                if (IsIntermediatePoint(pvi[i]))
                {
                    DrawLine(pvi[i]);
                }
                else
                {
                    Distance vcr = pvi[i].VCR;
                    // A curve needs either a non-zero VCR or a VCL that is not NaN. Otherwise, for
                    // example with a NaN VCL and a missing VCR, the segment is drawn straight.
                    if ((vcr.HasValue && RoundCalc.Compare(pvi[i].VCR, 0) != 0)
                        || (pvi[i].VCL.HasValue && double.IsNaN(pvi[i].VCL) == false))
                    {
                        DbPVIPnt pvic = null;
                        var prm = CalcCurvePrm(pvi, i, out pvic);
                        DrawCurve(pvic, prm);
                    }
                    else
                    {
                        DrawLine(pvi[i]);
                    }
                }
            }
		}
        
		private static bool IsIntermediatePoint(DbPVIPnt pvic)
		{
			// Returns true when both VCL and VCR are missing or compare equal to 0 through
			// RoundCalc.Compare.
			if ((pvic.VCL.HasValue == false || RoundCalc.Compare(pvic.VCL, 0) == 0)
				&& (pvic.VCR.HasValue == false || RoundCalc.Compare(pvic.VCR, 0) == 0))
			{
                return true;
			}
			return false;
        }

		private CurveCalcPrm CalcCurvePrm(List<DbPVIPnt> pvi, int i, out DbPVIPnt pvic)
		{
            pvic = pvi[i];
            Distance a = 0;
            Distance b = 0;
            DbPVIPnt prv = pvic;
            if (i > 0)
            {
                prv = pvi[i - 1];
                // a and b are the incoming and outgoing grades as rise over run. At the first or
                // last PVI the missing side stays 0; for example, a = 0.02 and b = -0.03 give
                // alpha = atan(-0.05) ≈ -0.05 rad.
                a = (pvic.PH - prv.PH) / (pvic.CumulativeDist - prv.CumulativeDist);
            }
            DbPVIPnt nxt = pvic;
            if (i < pvi.Count - 1)
            {
                nxt = pvi[i + 1];
                b = (nxt.PH - pvic.PH) / (nxt.CumulativeDist - pvic.CumulativeDist);
            }

            var prm = new CurveCalcPrm();
            prm.theta = Math.Atan2(pvic.PH - prv.PH, pvic.CumulativeDist - prv.CumulativeDist);
            prm.alpha = Math.Atan(b - a);
            prm.phai = prm.alpha + prm.theta;
            prm.tl = 0;
            Distance vcr = pvic.VCR;
            if (vcr.HasValue)
            {
                // With VCR 2000 and alpha -0.05, the tangent length is |2000 × tan(-0.025)| ≈ 50.
                prm.tl = Math.Abs(pvic.VCR * Math.Tan(0.5 * prm.alpha));
            }
            else if (pvic.VCL.HasValue)
            {
                if (double.IsNaN(pvic.VCL))
                {
                    pvic.VCL = 0.0;
                }
                // Without a VCR, the radius comes from VCL divided by the grade change and is
                // stored back on the PVI, so VCL 100 with b - a = -0.05 gives VCR 2000. Equal
                // grades divide by zero, and the resulting infinity is raised as a DCException
                // with ErrorCalcRoad.
                pvic.VCR = Math.Abs(pvic.VCL / (b - a));
                if (double.IsInfinity(pvic.VCR))
                {
                    throw new DCException(DCException.IDType.ErrorCalcRoad);
                }
                prm.tl = Math.Abs(pvic.VCR * Math.Tan(0.5 * prm.alpha));
            }
            return prm;
        }

        private void DrawCurve(DbPVIPnt pvic, CurveCalcPrm prm)
        {
            double ca = -1.0 * prm.alpha;
            // The curve starts tl before the PVI along the incoming grade angle, so the straight
            // grade up to that point is drawn first.
            double e = pvic.CumulativeDist - prm.tl * Math.Cos(prm.theta);
            double n = pvic.PH - prm.tl * Math.Sin(prm.theta);
            Coordinate coordCurveSt = new Coordinate(n, e);
            this.m_CadDraw.DrawLine(m_CoordSt, coordCurveSt);
            m_CoordSt = coordCurveSt;

            // The curve ends tl past the PVI along phai, and the arc's included angle is -alpha.
            e = pvic.CumulativeDist + prm.tl * Math.Cos(prm.phai);
            n = pvic.PH + prm.tl * Math.Sin(prm.phai);
            DrawCurve(n, e, ca);
        }

        private void DrawCurve(double n, double e, double ca)
        {
            Coordinate coordEd = new Coordinate(n, e);

            CadLineEntity line = new CadLineEntity(m_CoordSt, coordEd);
            // Bulge is the tangent of a quarter of the included angle, and its sign sets the side
            // the arc bows to; ca 0.05 gives about 0.0125.
            line.Bulge = Math.Tan(ca * 0.25);
            this.m_CadDraw.DrawCurve(m_CoordSt, coordEd, line.Bulge);

            m_CoordSt = coordEd;
        }

        private void DrawLine(DbPVIPnt pvic)
		{
            Coordinate coordEd = new Coordinate(pvic.PH, pvic.CumulativeDist);
                
            this.m_CadDraw.DrawLine(m_CoordSt, coordEd);

            m_CoordSt = coordEd;
        }


		private void AddXSectionName(List<DbPVIPnt> pvi)
		{
            // Unlike DrawData, this loop includes the first PVI, so every PVI gets a point
            // labelled with the cross-section name for its cumulative distance.
            for (int i = 0; i < pvi.Count; i++)
		    {
                Coordinate coordEd = new Coordinate(pvi[i].PH, pvi[i].CumulativeDist);

				string strLabel = XSectionControlEx.GetXsectionName(pvi[i].CumulativeDist);
				SurveyCoordinate svCode = new SurveyCoordinate(coordEd);
				svCode.PointName = strLabel;
				this.m_CadDraw.DrawPoint(svCode);
			}

			ForceDrawPoint = true;
		}
		#endregion
	}
}
