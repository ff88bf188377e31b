/*
 * Holds a 2D circle as a center coordinate and radius, checked by Setup when built from values.
 */
using System;

namespace ObveDex.Mobile.Common
{
	public class Circle2D
	{
		public enum Status
		{
			General,
			Error
		}

		private Coordinate m_cdCenter;

		private double m_dblRadius;

		public Coordinate cdCenter => m_cdCenter;

		public double radious => m_dblRadius;

		public Circle2D()
		{
			m_cdCenter.E = (m_cdCenter.N = (m_cdCenter.Z = (Distance)0.0));
			m_dblRadius = 0.0;
		}

		public Circle2D(Coordinate cdCenter, double dbRadius)
		{
			Setup(cdCenter, dbRadius);
		}

		/// <summary>
		/// Rejects a center lacking N or E, or a radius within 1e-5 of zero, leaving the fields
		/// untouched in either case.
		/// </summary>
		private Status Setup(Coordinate cdCenter, double dblRadius)
		{
			if (!cdCenter.N.HasValue || !cdCenter.E.HasValue)
			{
				return Status.Error;
			}
			if (Math.Abs(dblRadius) <= 1.0E-05)
			{
				return Status.Error;
			}
			m_cdCenter = cdCenter;
			m_dblRadius = dblRadius;
			return Status.General;
		}
	}
}
