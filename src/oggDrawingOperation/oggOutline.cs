/*
 * Supplies outline shapes for figures: each class returns the point on its outline at a given
 * angle inside a rectangle, and adds the matching outline segment to an oggGraphicsPath.
 * getOutlineObject turns an oggOutlineType into a new shape object. The circle computes its point
 * with an exact ellipse formula and draws with an arc. The other classes pass fixed shape values
 * to the superellipse or superformula helpers of oggGraphicsPath, using the same values for the
 * point and for the path.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace pelveRio
{
	internal abstract class oggOutline
	{
		#region 抽象メソッド定義
		public abstract Point getPoint(Rectangle rect, double radian);

		public abstract void AddGraphicPath(oggGraphicsPath path,
			System.Drawing.Rectangle rect,
			float startAngle, float sweepAngle);

		#region プロパティ
		public abstract oggOutlineType OutlineType { get;}
		#endregion

		#endregion
		#region 静的メンバ
		/// <summary>
		/// Returns a new object on each call; a type value without a case gets a circle outline.
		/// </summary>
		public static oggOutline getOutlineObject(oggOutlineType type)
		{
			switch (type)
			{
				case oggOutlineType.Circle:
					return new oggCircleOutline();
				case oggOutlineType.SuperEllipse:
					return new oggSuperEllipseOutline();
				case oggOutlineType.RoundBox:
					return new oggRoundBoxOutline();
				case oggOutlineType.F001:
					return new oggPlusOutline();
				default:
					return new oggCircleOutline();
			}
		}
		#endregion
	}

	/// <summary>
	/// 円
	/// </summary>
	internal class oggCircleOutline : oggOutline
	{
		#region 抽象メソッド実装
		/// <summary>
		/// Returns where a ray from the rectangle's center at the given angle meets the inscribed
		/// ellipse, using an ellipse angle t with tan t = Width·tan(radian)/Height. For a 100×50
		/// rectangle at (0,0) and radian 0, t = 0 and the point is (100, 25).
		/// </summary>
		public override Point getPoint(Rectangle rect, double radian)
		{
			//楕円への描画は
			//楕円の式：(x^2)/(w^2) + (y^2)/(h^2) = 1
			//形式の方程式をラジアンで回転させて
			double x, y;
			// Atan only returns angles between −π/2 and π/2, so the original cosine decides
			// whether π is added to reach the left half. Radian π gives t ≈ 0, then π, and the
			// point (0, 25).
			double sign = Math.Cos(radian);
			radian = Math.Atan((rect.Width * Math.Tan(radian)) / rect.Height);

			if (sign < 0)
			{
				radian += Math.PI;
			}

			x = Math.Cos(radian) * rect.Width / 2;
			y = Math.Sin(radian) * rect.Height / 2;
			if (double.IsNaN(y))
			{
				y = 0;
			}
			return new Point((int)Math.Round(x + rect.X + (rect.Width / 2)),
						(int)Math.Round(y + rect.Y + (rect.Height / 2)));
		}
		public override void AddGraphicPath(oggGraphicsPath path,
			System.Drawing.Rectangle rect,
			float startAngle, float sweepAngle)
		{
			path.AddArc(rect, startAngle, sweepAngle);
		}

		#region プロパティ
		public override oggOutlineType OutlineType
		{
			get { return oggOutlineType.Circle; }
		}
		#endregion
		#endregion
	}
	/// <summary>
	/// 吹き出し
	/// </summary>
	internal class oggSuperEllipseOutline : oggOutline
	{
		/// <summary>
		/// The same em goes to getSuperEllipsePoint and AddSuperEllipse so returned points follow
		/// the drawn outline; oggRoundBoxOutline differs only by passing 9.
		/// </summary>
		float em = 2.5f;
		#region 抽象メソッド実装
		public override Point getPoint(Rectangle rect, double radian)
		{
			return oggGraphicsPath.getSuperEllipsePoint(rect, radian, em);
		}
		public override void AddGraphicPath(oggGraphicsPath path,
			System.Drawing.Rectangle rect,
			float startAngle, float sweepAngle)
		{
			path.AddSuperEllipse(rect, startAngle, sweepAngle, em);
		}
		#region プロパティ
		public override oggOutlineType OutlineType
		{
			get { return oggOutlineType.SuperEllipse; }
		}
		#endregion
		#endregion
	}
	internal class oggRoundBoxOutline : oggOutline
	{
		float em = 9;
		#region 抽象メソッド実装
		public override Point getPoint(Rectangle rect, double radian)
		{
			return oggGraphicsPath.getSuperEllipsePoint(rect, radian, em);
		}
		public override void AddGraphicPath(oggGraphicsPath path,
			System.Drawing.Rectangle rect,
			float startAngle, float sweepAngle)
		{
			path.AddSuperEllipse(rect, startAngle, sweepAngle, em);
		}
		#region プロパティ
		public override oggOutlineType OutlineType
		{
			get { return oggOutlineType.RoundBox; }
		}
		#endregion
		#endregion
	}

	/// <summary>
	/// ひし形
	/// </summary>
	internal class oggDiamondOutline : oggOutline
	{
		float em = 1;
		public override Point getPoint(Rectangle rect, double radian)
		{
			return oggGraphicsPath.getSuperFormulaPoint(rect, radian,
				1, 1, 4, 4, 7, 7);
		}
		public override void AddGraphicPath(oggGraphicsPath path,
			System.Drawing.Rectangle rect,
			float startAngle, float sweepAngle)
		{
			path.AddSuperFormula(rect, startAngle, sweepAngle,
				1, 1, 4, 4, 7, 7);
		}
		#region プロパティ
		public override oggOutlineType OutlineType
		{
			get { return oggOutlineType.Circle; }
		}
		#endregion
	}

	/// <summary>
	/// プラス
	/// </summary>
	internal class oggPlusOutline : oggOutline
	{
		public override Point getPoint(Rectangle rect, double radian)
		{
			// These six values must stay identical to those in AddGraphicPath below, or returned
			// points drift from the drawn outline.
			return oggGraphicsPath.getSuperFormulaPoint(rect, radian,
				1, 1, 4, 12, 15, 15);
		}
		public override void AddGraphicPath(oggGraphicsPath path,
			System.Drawing.Rectangle rect,
			float startAngle, float sweepAngle)
		{
			path.AddSuperFormula(rect, startAngle, sweepAngle, 
				1, 1, 4, 12, 15, 15);
		}
		#region プロパティ
		public override oggOutlineType OutlineType
		{
			get { return oggOutlineType.F001; }
		}
		#endregion
	}
}
