/*
 * Owns a GraphicsPath, forwards the usual add and hit-test calls to it, and adds two curve kinds
 * GraphicsPath lacks: superellipse arcs and superformula arcs. Both are sampled at about one point
 * per degree of sweep. The samples are turned into integer points around the center of a bounding
 * rectangle and appended as a polyline. Clone copies the inner path, and Dispose releases it. The
 * GraphicsPath property exposes the same instance, so it is unusable after Dispose.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace pelveRio
{
	/// <summary>
	/// GraphicsPathを包むクラス。超楕円とスーパーフォーミュラの曲線を追加できる
	/// </summary>
	internal class oggGraphicsPath : IDisposable
	{
		private GraphicsPath path;

		public oggGraphicsPath()
		{
			path = new GraphicsPath();
		}

		/// <summary>
		/// Takes ownership of the given path; Clone uses this so that each copy disposes its own
		/// path.
		/// </summary>
		private oggGraphicsPath(GraphicsPath _path)
		{
			path = _path;
		}

		public object Clone()
		{
			return new oggGraphicsPath((GraphicsPath)path.Clone());
		}

		public void Dispose()
		{
			path.Dispose();
		}

		#region GraphicsPathの操作

		public void Reset() { path.Reset(); }
		public void StartFigure() { path.StartFigure(); }
		public void CloseFigure() { path.CloseFigure(); }
		public RectangleF GetBounds() { return path.GetBounds(); }
		public bool IsVisible(Point pt) { return path.IsVisible(pt); }
		public bool IsVisible(PointF pt) { return path.IsVisible(pt); }
		public bool IsOutlineVisible(Point pt, Pen pen) { return path.IsOutlineVisible(pt, pen); }
		public void AddRectangle(Rectangle rect) { path.AddRectangle(rect); }
		public void AddLine(int x1, int y1, int x2, int y2) { path.AddLine(x1, y1, x2, y2); }
		public void AddLine(float x1, float y1, float x2, float y2) { path.AddLine(x1, y1, x2, y2); }
		public void AddLine(Point pt1, Point pt2) { path.AddLine(pt1, pt2); }
		public void AddArc(int x, int y, int width, int height, float startAngle, float sweepAngle) { path.AddArc(x, y, width, height, startAngle, sweepAngle); }
		public void AddArc(Rectangle rect, float startAngle, float sweepAngle) { path.AddArc(rect, startAngle, sweepAngle); }
		public void AddEllipse(int x, int y, int width, int height) { path.AddEllipse(x, y, width, height); }
		public void AddEllipse(float x, float y, float width, float height) { path.AddEllipse(x, y, width, height); }
		public void AddEllipse(Rectangle rect) { path.AddEllipse(rect); }
		public void AddPolygon(Point[] points) { path.AddPolygon(points); }
		public void AddPolygon(PointF[] points) { path.AddPolygon(points); }
		public void AddBeziers(Point[] points) { path.AddBeziers(points); }

		public void AddString(string s, FontFamily family, int style, float emSize, Point origin, StringFormat format)
		{
			path.AddString(s, family, style, emSize, origin, format);
		}

		public GraphicsPath GraphicsPath
		{
			// Returns the owned instance, not a copy, so changes through it change this path.
			get { return path; }
		}

		public PointF[] PathPoints
		{
			get { return path.PathPoints; }
		}

		#endregion

		#region 超楕円・スーパーフォーミュラ

		/// <summary>
		/// 超楕円 |x/a|^em + |y/b|^em = 1 の円弧を追加する。角度は度で、中心から見た方向
		/// </summary>
		public void AddSuperEllipse(Rectangle rect, float startAngle, float sweepAngle, float em)
		{
			// The delegate captures rect and em, so each sampled angle becomes a point on this one
			// curve.
			path.AddLines(getCurvePoints(startAngle, sweepAngle,
				delegate(double radian) { return getSuperEllipsePoint(rect, radian, em); }));
		}

		/// <summary>
		/// スーパーフォーミュラ曲線の円弧を追加する。角度は度で、中心から見た方向
		/// </summary>
		public void AddSuperFormula(Rectangle rect, float startAngle, float sweepAngle, float a, float b, float m, float n1, float n2, float n3)
		{
			path.AddLines(getCurvePoints(startAngle, sweepAngle,
				delegate(double radian) { return getSuperFormulaPoint(rect, radian, a, b, m, n1, n2, n3); }));
		}

		private static Point[] getCurvePoints(float startAngle, float sweepAngle, Func<double, Point> getPoint)
		{
			// One sample per started degree, plus one. A sweep of 90 gives 91 points and 0.5 gives
			// 2; 0 would give 1, but Max raises it to 2 so AddLines still receives a segment.
			int count = Math.Max(2, (int)Math.Ceiling(Math.Abs(sweepAngle)) + 1);
			Point[] points = new Point[count];
			for (int i = 0; i < count; i++)
			{
				// i running from 0 to count-1 spans exactly from start to start+sweep; with start
				// 0, sweep 90 and 91 points, i=45 gives 45 degrees.
				double degree = startAngle + sweepAngle * i / (count - 1);
				points[i] = getPoint(degree * Math.PI / 180.0);
			}
			return points;
		}

		/// <summary>
		/// 中心からradianの方向にある超楕円上の点
		/// </summary>
		public static Point getSuperEllipsePoint(Rectangle rect, double radian, float em)
		{
			double a = rect.Width / 2.0;
			double b = rect.Height / 2.0;
			double cos = Math.Cos(radian);
			double sin = Math.Sin(radian);
			// r is the distance from the center to the curve along direction (cos, sin). With em=2
			// and a=b=50 it is 50 at every angle, which is a circle.
			double r = Math.Pow(Math.Pow(Math.Abs(cos / a), em) + Math.Pow(Math.Abs(sin / b), em), -1.0 / em);
			return toPoint(rect, r * cos, r * sin);
		}

		/// <summary>
		/// 中心からradianの方向にあるスーパーフォーミュラ曲線上の点。曲線全体がrectに収まる大きさにする
		/// </summary>
		public static Point getSuperFormulaPoint(Rectangle rect, double radian, float a, float b, float m, float n1, float n2, float n3)
		{
			// Scans whole degrees 0 to 359 for the largest |x| and |y| of the unscaled curve.
			// These become the scale factors that fit the curve to rect, and they are recomputed
			// on every call.
			double maxX = 0, maxY = 0;
			for (int i = 0; i < 360; i++)
			{
				double phi = i * Math.PI / 180.0;
				double ri = superFormula(phi, a, b, m, n1, n2, n3);
				maxX = Math.Max(maxX, Math.Abs(ri * Math.Cos(phi)));
				maxY = Math.Max(maxY, Math.Abs(ri * Math.Sin(phi)));
			}
			double r = superFormula(radian, a, b, m, n1, n2, n3);
			// Dividing by maxX and multiplying by half the width maps the widest sampled x to the
			// rect edge. With maxX 2 and width 100, a point with x=2 lands 50 pixels right of
			// center.
			return toPoint(rect, r * Math.Cos(radian) / maxX * rect.Width / 2.0, r * Math.Sin(radian) / maxY * rect.Height / 2.0);
		}

		private static double superFormula(double phi, float a, float b, float m, float n1, float n2, float n3)
		{
			// Evaluates r = (|cos(m·φ/4)/a|^n2 + |sin(m·φ/4)/b|^n3)^(-1/n1); m sets how many lobes
			// repeat around the full turn.
			double t1 = Math.Pow(Math.Abs(Math.Cos(m * phi / 4.0) / a), n2);
			double t2 = Math.Pow(Math.Abs(Math.Sin(m * phi / 4.0) / b), n3);
			return Math.Pow(t1 + t2, -1.0 / n1);
		}

		private static Point toPoint(Rectangle rect, double x, double y)
		{
			// Shifts offsets from the center into rect coordinates and rounds them. For rect
			// (10,20,100,60) the center is (60,50), so offset (5.4,-3.6) becomes (65,46).
			return new Point((int)Math.Round(x + rect.X + rect.Width / 2.0), (int)Math.Round(y + rect.Y + rect.Height / 2.0));
		}

		#endregion
	}
}
