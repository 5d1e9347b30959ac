/*
 * Checks the curve math behind balloon outlines: points on a superellipse and on a superformula
 * curve at a given angle, scaled into a rectangle, a quarter-turn vector helper, and path methods
 * that add these curves over a sweep of degrees. Expected values come from the 200×100 rectangle
 * at (10,20), whose centre is (110,70).
 */
using System;
using System.Drawing;
using Xunit;

namespace pelveRio.Tests
{
	public class GraphicsPathTests
	{
		private static readonly Rectangle rect = new Rectangle(10, 20, 200, 100);

		[Fact]
		public void SuperEllipsePointsLieOnTheCurveInTheirDirection()
		{
			// At angle 0 the point is the right edge's midpoint (10+200, 20+50); at π/2 it is the
			// bottom midpoint (110, 20+100).
			Assert.Equal(new Point(210, 70), oggGraphicsPath.getSuperEllipsePoint(rect, 0, 2.5f));
			Assert.Equal(new Point(110, 120), oggGraphicsPath.getSuperEllipsePoint(rect, Math.PI / 2, 2.5f));
			// em = 2 is the ellipse: the point at 45 degrees satisfies x^2/a^2 + y^2/b^2 = 1
			Point p = oggGraphicsPath.getSuperEllipsePoint(new Rectangle(0, 0, 200, 200), Math.PI / 4, 2);
			// In a 200×200 square the centre is (100,100) and the radius 100; 100 + 100·cos 45° ≈
			// 170.7, which rounds to 171.
			Assert.Equal(new Point(171, 171), p);
			// a large exponent pushes the diagonal point towards the corner
			Point q = oggGraphicsPath.getSuperEllipsePoint(new Rectangle(0, 0, 200, 200), Math.PI / 4, 9);
			Assert.True(q.X > 190 && q.Y > 190);
		}

		[Fact]
		public void SuperFormulaIsScaledIntoTheRectangle()
		{
			// m = 4, n1 = n2 = n3 = 2 is a circle
			Assert.Equal(new Point(210, 70), oggGraphicsPath.getSuperFormulaPoint(rect, 0, 1, 1, 4, 2, 2, 2));
			Assert.Equal(new Point(10, 70), oggGraphicsPath.getSuperFormulaPoint(rect, Math.PI, 1, 1, 4, 2, 2, 2));
			// the F001 outline reaches the rectangle's edge but never leaves it
			Rectangle inflated = Rectangle.Inflate(rect, 1, 1);
			int right = 0;
			for (int i = 0; i < 360; i++)
			{
				// Over whole degrees every point must stay inside the rectangle grown by one
				// pixel, and the largest X must reach rect.Right, 210.
				Point p = oggGraphicsPath.getSuperFormulaPoint(rect, i * Math.PI / 180, 1, 1, 4, 12, 15, 15);
				Assert.True(inflated.Contains(p), p.ToString());
				right = Math.Max(right, p.X);
			}
			Assert.Equal(rect.Right, right);
		}

		[Fact]
		public void SquareUpTurnsAVectorAQuarterTurn()
		{
			oggVector2 v = new oggVector2(3, 4);
			oggVector2 up = oggVector2.SquareUp(v);
			// (3,4) has length 5; a quarter turn keeps that length and gives a dot product of 0.
			Assert.Equal(0, oggVector2.Dot(v, up));
			Assert.Equal(5, up.Length());
		}

		[Fact]
		public void CurvesAreAddedAsArcsOfTheGivenSweep()
		{
			oggGraphicsPath path = new oggGraphicsPath();
			path.AddSuperEllipse(rect, 0, 360, 2.5f);
			Assert.Equal(new RectangleF(10, 20, 200, 100), path.GetBounds());

			oggGraphicsPath half = new oggGraphicsPath();
			half.AddSuperFormula(rect, 0, 180, 1, 1, 4, 2, 2, 2);
			RectangleF bounds = half.GetBounds();
			// Sweeping 0 to 180 degrees covers only the lower half, from the centre Y 70 to the
			// bottom 120.
			Assert.Equal(70, bounds.Top);
			Assert.Equal(120, bounds.Bottom);
		}
	}
}
