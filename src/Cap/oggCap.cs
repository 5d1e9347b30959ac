/*
 * Builds GDI+ line-end caps from an oggLineCapType. getCustomLineCap picks a shape for each type.
 * Most types go through createLineCap, which has a subclass draw an outline path and a fill path
 * into new GraphicsPath objects and wraps them in a CustomLineCap. TriangleAllow instead returns a
 * ready AdjustableArrowCap. Each shape picks a size s from scale and draws at s / scale. A
 * subclass that wants no outline or fill assigns null to its parameter, which only changes the
 * local copy, so that path stays empty with PointCount 0.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace pelveRio
{
	/// <summary>
	/// 線の端点の形状を作成する基底クラスです。
	/// </summary>
	public abstract class oggCap
	{
		#region メンバ
		
		protected abstract void writePath(GraphicsPath path, float scale);
		protected abstract void writeFillPath(GraphicsPath path, float scale);

		#endregion

		#region メソッド

		/// <summary>
		/// 引数で指定したEndCapTypeからcapを取得する静的ファクトリメソッド
		/// </summary>
		/// <param name="type">作成するCustomLineCapを指定する列挙定数</param>
		/// <returns>作成したCustomLineCap</returns>
		public static CustomLineCap getCustomLineCap(oggLineCapType type, float scale)
		{
			switch(type)
			{
				case oggLineCapType.None:
					return new oggNone().createLineCap(scale);
				case oggLineCapType.NormalAllow:
					return new oggNormalAllow().createLineCap(scale);
				case oggLineCapType.TriangleAllow:
				{
					// The cap is s / scale wide and half that high. Scale 2 keeps s at 20, giving
					// 10 by 5; scale 1 sets s to 10, also 10 by 5; scale 10 gives s 40, so 4 by 2.
					float s = 20;
					if(scale > 5)
						s = scale * 4;
					if(scale ==1)
						s = 10;
					return new AdjustableArrowCap(s / scale, s /scale / 2);
				}
				case oggLineCapType.SolidCircle:
					return new oggSolidCircle().createLineCap(scale);
				case oggLineCapType.SolidRectangle:
					return new oggSolidRectangle().createLineCap(scale);
			}
			// Reached for any type not listed above, in which case callers get null.
			return null;
		}

		public virtual CustomLineCap createLineCap(float scale)
		{
			CustomLineCap cap;
			GraphicsPath basePath = new GraphicsPath();
			GraphicsPath fillPath = new GraphicsPath();
			// Keeps the original references so that both paths are disposed below, even after one
			// local has been set to null.
			GraphicsPath[] made = { basePath, fillPath };

			basePath.Reset();
			basePath.StartFigure();
			this.writePath(basePath, scale);
			basePath.CloseFigure();

			fillPath.Reset();
			fillPath.StartFigure();
			this.writeFillPath(fillPath, scale);
			fillPath.CloseFigure();

			// A path left empty is passed as null. When both are empty, as with oggNone, both
			// empty paths are passed unchanged.
			if(basePath.PointCount == 0 && fillPath.PointCount > 0)
				basePath = null;
			else if(basePath.PointCount > 0 && fillPath.PointCount == 0)
				fillPath = null;
			cap = new CustomLineCap(fillPath, basePath, LineCap.Flat, 0.0f);
			// CustomLineCapはパスを写して持つので、作ったパスは捨てる
			foreach(GraphicsPath p in made)
				p.Dispose();
			return cap;
		}

		#endregion
	}

	public class oggNone : oggCap
	{
		protected override void writeFillPath(GraphicsPath path, float scale)
		{
			path = null;
		}

		protected override void writePath(GraphicsPath path, float scale)
		{
			path = null;
		}
	}

	public class oggNormalAllow : oggCap
	{
		protected override void writeFillPath(GraphicsPath path, float scale)
		{
			path = null;
		}

		protected override void writePath(GraphicsPath path, float scale)
		{
			// Two open strokes meet at the origin in a V. Scale 2 keeps s at 10, so they reach (5,
			// -5) and (-5, -5); scale 10 gives s 20, so they reach (2, -2) and (-2, -2).
			float s = 10;
			if(scale > 5)
				s = scale * 2;
			path.AddLine(0, 0, s / scale, -s / scale);
			path.AddLine(0, 0, -s / scale, -s / scale);
		}
	}

	public class oggTriangleAllow : oggCap
	{
		protected override void writeFillPath(GraphicsPath path, float scale)
		{
			float s = 10;
			if(scale > 5)
				s = scale * 2;
			if(scale == 1)
				s = 5;
			// A triangle with its tip at the origin, followed by a strip one unit wide reaching
			// the same depth. With scale 2, s is 10 and the depth is 5.
			PointF[] points = {
								new PointF(0, 0),
								new PointF(s / scale, - s / scale),
								new PointF(-s / scale, - s / scale),
								new PointF(0, 0),
								new PointF(0.5f, 0),
								new PointF(0.5f, - s / scale),
								new PointF(-0.5f, - s / scale),
								new PointF(-0.5f, 0)};
			path.AddLines(points);
		}

		protected override void writePath(GraphicsPath path, float scale)
		{
			path = null;
		}
	}

	public class oggSolidCircle : oggCap
	{
		protected override void writeFillPath(GraphicsPath path, float scale)
		{
			float s = 10;
			if(scale > 5)
				s = scale * 2;
			if(scale == 1)
				s = 5;
			// Centred on the origin with diameter s / scale: scale 1 gives 5 / 1 = 5, scale 2
			// gives 10 / 2 = 5, and scale 10 gives 20 / 10 = 2.
			path.AddEllipse(-s / scale/2, -s / scale/2, s / scale, s / scale);
		}

		protected override void writePath(GraphicsPath path, float scale)
		{
			path = null;
		}
	}

	public class oggSolidRectangle : oggCap
	{
		protected override void writeFillPath(GraphicsPath path, float scale)
		{
			float s = 10;
			if(scale > 5)
				s = scale * 2;
			if(scale == 1)
				s = 5;
			// Same sizing as the circle, but a square centred on the origin, so scale 2 gives a
			// side of 5.
			path.AddRectangle(new RectangleF(-s / scale/2, -s / scale/2, s / scale, s / scale));
		}

		protected override void writePath(GraphicsPath path, float scale)
		{
			path = null;
		}
	}
}
