/*
 * Tail shapes for speech balloons. A factory picks one by type, and addPath appends the tail from
 * the balloon's left edge point through the tip to the right edge point. addExpandPath rebuilds
 * expandPath for parts drawn outside the outline, and DrawExpandFigure, Contains and ExpandBounds
 * read only that path.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace pelveRio
{
	/// <summary>
	/// 吹き出しの尾。吹き出しの縁の左右の点から先端までを描く
	/// </summary>
	abstract class oggBalloonTail
	{
		// 吹き出しの外に描く部分（雲の尾の泡）
		protected oggGraphicsPath expandPath = new oggGraphicsPath();

		public static oggBalloonTail getBalloonTailObject(BalloonTailType type)
		{
			switch (type)
			{
				case BalloonTailType.Curve:
					return new oggCurveBalloonTail();
				case BalloonTailType.InCurve:
					return new oggInCurveBalloonTail();
				case BalloonTailType.Cloud:
					return new oggCloudBalloonTail();
				default:
					// Types not listed above get straight edges.
					return new oggLineBalloonTail();
			}
		}

		/// <summary>
		/// 吹き出しの輪郭に、左の点から先端を通って右の点までの尾を足す
		/// </summary>
		public abstract void addPath(oggGraphicsPath path, int leftX, int leftY, int rightX, int rightY, int endX, int endY);

		/// <summary>
		/// 輪郭とは別に描く部分を作り直す
		/// </summary>
		public virtual void addExpandPath(oggGraphicsPath path, int leftX, int leftY, int rightX, int rightY, int endX, int endY)
		{
			// Subclasses without extra parts leave the path empty.
			expandPath.Reset();
		}

		public void DrawExpandFigure(Graphics g, Pen pen, Brush brush)
		{
			g.FillPath(brush, expandPath.GraphicsPath);
			if (pen.Width > 0)
			{
				g.DrawPath(pen, expandPath.GraphicsPath);
			}
		}

		public bool Contains(Point pos)
		{
			return expandPath.IsVisible(pos);
		}

		public Rectangle ExpandBounds
		{
			get { return Rectangle.Round(expandPath.GetBounds()); }
		}

		public oggBalloonTail Clone()
		{
			oggBalloonTail tail = (oggBalloonTail)MemberwiseClone();
			// MemberwiseClone shares the reference; without this line the copy and the original
			// would reset and fill the same path.
			tail.expandPath = (oggGraphicsPath)expandPath.Clone();
			return tail;
		}

		/// <summary>
		/// 2次のベジェ曲線を3次にして足す
		/// </summary>
		protected static void addCurve(oggGraphicsPath path, PointF from, PointF control, PointF to)
		{
			// Each cubic control point lies two thirds of the way from an end point toward the
			// quadratic control point. From (0,0), control (30,0) and to (30,30), the cubic
			// control points are (20,0) and (30,10).
			path.GraphicsPath.AddBezier(from,
				new PointF(from.X + (control.X - from.X) * 2 / 3, from.Y + (control.Y - from.Y) * 2 / 3),
				new PointF(to.X + (control.X - to.X) * 2 / 3, to.Y + (control.Y - to.Y) * 2 / 3),
				to);
		}
	}

	/// <summary>
	/// 直線の尾
	/// </summary>
	class oggLineBalloonTail : oggBalloonTail
	{
		public override void addPath(oggGraphicsPath path, int leftX, int leftY, int rightX, int rightY, int endX, int endY)
		{
			path.AddLine(leftX, leftY, endX, endY);
			path.AddLine(endX, endY, rightX, rightY);
		}
	}

	/// <summary>
	/// 同じ側に曲がった尾
	/// </summary>
	class oggCurveBalloonTail : oggBalloonTail
	{
		public override void addPath(oggGraphicsPath path, int leftX, int leftY, int rightX, int rightY, int endX, int endY)
		{
			float mx = (leftX + rightX) / 2f, my = (leftY + rightY) / 2f;
			// 尾の中心線の中点を、中心線に垂直な方向へずらした点に向けて曲げる
			PointF bend = new PointF((mx + endX) / 2f - (endY - my) * 0.3f, (my + endY) / 2f + (endX - mx) * 0.3f);
			PointF end = new PointF(endX, endY);
			// Both edges use one bend point, so they bow to the same side. An edge midpoint of
			// (0,0) and a tip of (0,100) give a bend of (-30,50).
			addCurve(path, new PointF(leftX, leftY), bend, end);
			addCurve(path, end, bend, new PointF(rightX, rightY));
		}
	}

	/// <summary>
	/// 内側にへこんだ細い尾
	/// </summary>
	class oggInCurveBalloonTail : oggBalloonTail
	{
		public override void addPath(oggGraphicsPath path, int leftX, int leftY, int rightX, int rightY, int endX, int endY)
		{
			// The control point sits on the centre line halfway to the tip, which pulls both edges
			// inward. A midpoint of (0,0) and a tip of (0,100) give (0,50).
			PointF axis = new PointF(((leftX + rightX) / 2f + endX) / 2f, ((leftY + rightY) / 2f + endY) / 2f);
			PointF end = new PointF(endX, endY);
			addCurve(path, new PointF(leftX, leftY), axis, end);
			addCurve(path, end, axis, new PointF(rightX, rightY));
		}
	}

	/// <summary>
	/// 先端に向かって小さくなる泡の尾（考え中の吹き出し）
	/// </summary>
	class oggCloudBalloonTail : oggBalloonTail
	{
		public override void addPath(oggGraphicsPath path, int leftX, int leftY, int rightX, int rightY, int endX, int endY)
		{
			// 輪郭はそのまま閉じる
		}

		public override void addExpandPath(oggGraphicsPath path, int leftX, int leftY, int rightX, int rightY, int endX, int endY)
		{
			base.addExpandPath(path, leftX, leftY, rightX, rightY, endX, endY);
			float mx = (leftX + rightX) / 2f, my = (leftY + rightY) / 2f;
			// The radii are 0.5, 0.35 and 0.2 of half the edge gap, with a minimum of 2. A gap of
			// 40 gives 10, 7 and 4.
			float size = (float)Math.Sqrt((rightX - leftX) * (rightX - leftX) + (rightY - leftY) * (rightY - leftY)) / 2f;
			float[] at = { 0.45f, 0.75f, 1f };
			for (int i = 0; i < at.Length; i++)
			{
				float r = Math.Max(2f, size * (0.5f - i * 0.15f));
				// The bubbles sit 45%, 75% and 100% of the way from the edge midpoint to the tip.
				float x = mx + (endX - mx) * at[i], y = my + (endY - my) * at[i];
				expandPath.StartFigure();
				expandPath.AddEllipse(x - r, y - r, r * 2, r * 2);
				expandPath.CloseFigure();
			}
		}
	}
}
