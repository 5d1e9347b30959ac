/*
 * Represents a mutable 2D float vector used for drawing geometry. The operators, the static
 * Normalize, Project and SquareUp return new instances and leave their operands unchanged. The
 * setters and the instance Normalize change the vector in place, and because this is a class,
 * every holder of the same reference sees such changes. Conversions to and from Point and PointF
 * and the degree/radian helpers link it to System.Drawing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace pelveRio
{
	/// <summary>
	/// 描写に使用する2次元ベクトルを表すクラス
	/// </summary>
	class oggVector2
	{
		#region メンバ変数、プロパティ宣言
		protected float x;
		protected float y;

		public float X
		{
			get
			{
				return this.x;
			}
			set
			{
				this.x = value;
			}
		}

		public float Y
		{
			get
			{
				return this.y;
			}
			set
			{
				this.y = value;
			}
		}

		/// <summary>
		/// The getter truncates toward zero, so (2.7, -2.7) becomes (2, -2).
		/// </summary>
		public Point Point
		{
			get
			{
				return new Point((int)this.x, (int)this.y);	
			}
			set
			{
				this.x = value.X;
				this.y = value.Y;
			}
		}

		public PointF PointF
		{
			get
			{
				return new PointF(this.x, this.y);	
			}
			set
			{
				this.x = value.X;
				this.y = value.Y;
			}
		}

		/// <summary>
		/// An instance property that returns a new zero vector on each call and reads nothing from
		/// this instance.
		/// </summary>
		public oggVector2 Empty
		{
			get
			{
				return new oggVector2(0, 0);	
			}
		}
		#endregion

		public oggVector2()
		{
			x = 0;
			y = 0;
		}

		public oggVector2(float _x, float _y)
		{
			x = _x;
			y = _y;
		}

		public oggVector2(Point p)
		{
			x = p.X;
			y = p.Y;
		}

		public oggVector2(PointF p)
		{
			x = p.X;
			y = p.Y;
		}

		/// <summary>
		/// Ｃ＝Ａ＋Ｂ
		/// </summary>
		/// <param name="v1">v1 + v2</param>
		/// <param name="v2">v1 + v2</param>
		/// <returns>v1 + v2</returns>
		public static oggVector2 operator +(oggVector2 v1, oggVector2 v2)
		{
			return new oggVector2(v1.X + v2.X, v1.Y + v2.Y);
		}

		/// <summary>
		/// Ｃ＝Ａ－Ｂ
		/// </summary>
		/// <param name="v1">v1 - v2</param>
		/// <param name="v2">v1 - v2</param>
		/// <returns>v1 - v2</returns>
		public static oggVector2 operator -(oggVector2 v1, oggVector2 v2)
		{
			return new oggVector2(v1.X - v2.X, v1.Y - v2.Y);
		}

		/// <summary>
		/// Ｂ＝－Ａ
		/// </summary>
		/// <param name="v">-v</param>
		/// <returns>-v</returns>
		public static oggVector2 operator -(oggVector2 v)
		{
			return new oggVector2(-v.X, -v.Y);
		}

		/// <summary>
		/// Ｂ＝ｋＡ
		/// </summary>
		/// <param name="v">k * v</param>
		/// <param name="k">k *v</param>
		/// <returns>k * v</returns>
		/// <remarks>左側に定数をおく場合に使用する</remarks>
		public static oggVector2 operator *(float k, oggVector2 v)
		{
			return new oggVector2(k * v.X, k * v.Y);
		}

		/// <summary>
		/// Ｂ＝Ａｋ
		/// </summary>
		/// <param name="v">v * k</param>
		/// <param name="k">v * k</param>
		/// <returns>v * k</returns>
		/// <remarks>右側に定数をおく場合に使用する</remarks>
		public static oggVector2 operator *(oggVector2 v, float k)
		{
			return new oggVector2(k * v.X, k * v.Y);
		}

		/// <summary>
		/// Applies the matrix to the vector as a point, so any translation in the matrix is added
		/// as well as rotation and scale.
		/// </summary>
		public static oggVector2 operator *(oggVector2 v, Matrix m)
		{
			PointF[] ps = new PointF[1];
			ps[0] = new PointF(v.X, v.Y);
			m.TransformPoints(ps);
			return new oggVector2(ps[0].X, ps[0].Y);
		}

		/// <summary>
		/// Ｂ＝Ａ／ｋ
		/// </summary>
		/// <param name="v">v / k</param>
		/// <param name="k">v / k</param>
		/// <returns>v / k</returns>
		public static oggVector2 operator /(oggVector2 v, float k)
		{
			return new oggVector2(v.X / k, v.Y / k);
		}

		/// <summary>
		/// Divides by Length, so a zero vector gives NaN components, since float 0 / 0 is NaN.
		/// </summary>
		public static oggVector2 Normalize(oggVector2 v)
		{
			return v / v.Length();
		}

		/// <summary>
		/// Changes this instance in place, with the same NaN result for a zero vector.
		/// </summary>
		public void Normalize()
		{
			float l = this.Length();
			this.x = this.x / l;
			this.y = this.y / l;
		}

		/// <summary>
		/// 内積
		/// </summary>
		/// <param name="left">内積をとるベクトル</param>
		/// <param name="right">内積をとるパラメータベクトル</param>
		/// <returns></returns>
		public static float Dot(oggVector2 left, oggVector2 right)
		{
			return left.X * right.X + left.Y * right.Y;
		}

		/// <summary>
		/// 外積
		/// </summary>
		/// <param name="left">外積をとるベクトル</param>
		/// <param name="right">外積をとるパラメータベクトル</param>
		/// <returns></returns>
		public static float Cross(oggVector2 left, oggVector2 right)
		{
			// Positive when right lies counterclockwise from left in y-up axes; (1, 0) crossed
			// with (0, 1) gives 1.
			return left.X * right.Y - left.Y * right.X;
		}

		/// <summary>
		/// Turns the vector a quarter turn: (1, 0) becomes (0, 1), and Cross(v, SquareUp(v)) equals
		/// v.LengthPow().
		/// </summary>
		public static oggVector2 SquareUp(oggVector2 v)
		{
			return new oggVector2(-v.Y, v.X);
		}

		/// <summary>
		/// leftから見たrightへの角度
		/// </summary>
		/// <param name="left">leftから見たrightへの角度</param>
		/// <param name="right">leftから見たrightへの角度</param>
		/// <returns></returns>
		public static float Radian(oggVector2 left, oggVector2 right)
		{
			// Forms the dot and cross products in decimal and passes them to Atan2, which returns
			// a signed angle from -π to π. For left (1, 0) and right (0, 1), dot is 0 and cross is
			// 1, giving π / 2. Convert.ToDecimal throws OverflowException for NaN or infinite
			// components.
			decimal dot = Convert.ToDecimal(left.X) * Convert.ToDecimal(right.X) + Convert.ToDecimal(left.Y) * Convert.ToDecimal(right.Y);
			decimal cross = Convert.ToDecimal(left.X) * Convert.ToDecimal(right.Y) - Convert.ToDecimal(left.Y) * Convert.ToDecimal(right.X);
			return (float)Math.Atan2((double)cross, (double)dot);
		}

		public static oggVector2 Project(oggVector2 source, oggVector2 target)
		{
			// Scales target by the dot product over its squared length. Projecting source (3, 4)
			// onto target (2, 0) gives 6 / 4 = 1.5, so the result is (3, 0).
			return Dot(target, source) / target.LengthPow() * target;
		}

		/// <summary>
		/// 長さ
		/// </summary>
		public static float Length(oggVector2 v)
		{
			return (float)Math.Sqrt((double)(v.X * v.X + v.Y * v.Y));
		}

		/// <summary>
		/// 長さ
		/// </summary>
		public float Length()
		{
			return (float)Math.Sqrt((double)(x * x + y * y));
		}

		/// <summary>
		/// 長さの２乗
		/// </summary>
		public float LengthPow()
		{
			// Skips the square root, which lets Project divide by it directly.
			return x*x + y*y;
		}

		public override string ToString()
		{
			// The numbers are formatted using the current culture.
			return "( " + this.x.ToString() + ", " + this.y.ToString() + " )";
		}

		#region 単位系変換

		public static float RadianToDegree(float radian)
		{
			// Widens to double and uses the overload below; π gives 180.
			return RadianToDegree((double)radian);
		}

		public static float RadianToDegree(double radian)
		{
			return (float)(180.0 * radian / System.Math.PI);
		}

		public static float DegreeToRadian(float degree)
		{
			return (float)(degree * System.Math.PI / 180.0);
		}

		#endregion

		#region 型変換

		public static Point getPoint(oggVector2 v)
		{
			return v.Point;
		}

		public static PointF getPointF(oggVector2 v)
		{
			return v.PointF;
		}
		#endregion
	}
}
