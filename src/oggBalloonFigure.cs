/*
 * Draws a speech balloon with a tail that can be dragged, built on top of the simple figure. A
 * free controller marks the tip of the tail. A tail object chosen by the tail type draws the tail
 * and tests hits on it. The bounds properties join the balloon path with the tail's outline. When
 * the tip controller moves, the path is rewritten and the tip is saved as a fraction of the
 * figure's width and height. Serialization and cloning both carry the tip controller and the tail
 * type, and setting TailType swaps in the tail object for that type and rewrites the path.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace pelveRio
{
	abstract class oggBalloonFigure : oggSimpleFigure, oggIHaveTail
	{
		// しっぽの先のコントローラ
		protected oggFigureFreeControler endCtrl;
		// しっぽ
		protected oggBalloonTail tail = new oggLineBalloonTail();
		// しっぽのタイプ
		protected BalloonTailType type;
		// しっぽの先とのオフセット
		protected PointF endRp;
		// ベクトル
		protected oggVector2 leftPos = new oggVector2();
		/// <summary>
		/// leftPos and rightPos are used in ImageBounds as the two base points of the tail, with
		/// their midpoint as the tail's root.
		/// </summary>
		protected oggVector2 rightPos = new oggVector2();
		/// <summary>
		/// The tip's starting place is given as fractions of the figure size; for a 100 by 60
		/// figure it starts at (50, 90), which is below the bottom edge of the balloon.
		/// </summary>
		protected float endRatioX = 0.5f;
		protected float endRatioY = 1.5f;

		public oggBalloonFigure(Control parentCtrl, Point _pos, int _width, int _height)
			: base(parentCtrl, _pos, _width, _height)
		{
			// Adds the tail tip controller to the base figure's controllers so it is handled along
			// with them.
			controlers.Add(endCtrl);
		}

		#region シリアライズ関係

		public override void CopySerialize(oggSerializableObject obj)
		{
			base.CopySerialize(obj);

			// The tip controller and tail type are stored only when the target is the balloon
			// serializable type; any other target receives just the base data.
			if (obj is oggSerializableBalloonFigure)
			{
				oggSerializableBalloonFigure temp = (oggSerializableBalloonFigure)obj;
				temp.endCtrl = endCtrl.getSerializeObject();
				temp.tailType = type;
			}
		}

		public override void FromSerialize(oggSerializableObject obj)
		{
			base.FromSerialize(obj);

			if (obj is oggSerializableBalloonFigure)
			{
				oggSerializableBalloonFigure temp = (oggSerializableBalloonFigure)obj;

				endCtrl.setSerializeObject(temp.endCtrl);
				// This goes through the property rather than the field, so the tail object is
				// looked up again for the restored type and the path is rewritten.
				TailType = temp.tailType;
			}
		}

		#endregion

		protected override void Clone(oggObject obj)
		{
			base.Clone(obj);
			// The clone receives the tip controller state and the saved relative offset. Its tail
			// type is set through the property, so its tail object and path are rebuilt for that
			// type.
			if (obj is oggBalloonFigure)
			{
				((oggBalloonFigure)obj).endCtrl.CopyFrom(endCtrl);
				((oggBalloonFigure)obj).endRp = endRp;
				((oggBalloonFigure)obj).TailType = type;
			}
		}

		#region イベントハンドラ

		protected override void createControler()
		{
			base.createControler();

			// Because of the null check, an existing tip controller and its event subscription are
			// kept if createControler runs again.
			if (endCtrl == null)
			{
				endCtrl = new oggFigureFreeControler(new Point((int)(Width * endRatioX), (int)(Height * endRatioY)), 0, 8, Color.Yellow, 0);
				endCtrl.ValueChange += new oggFigureControler.ValueChangeEventhandler(endCtrl_ValueChange);
				// Saves the starting ratio right away, so endRp is valid before the tip is ever
				// moved.
				saveRelationPosition();
			}
		}

		protected virtual void endCtrl_ValueChange(object sender, EventArgs e)
		{
			// The path is rewritten from the new tip position before that position is saved as a
			// ratio.
			writePath();
			saveRelationPosition();
		}

		protected void saveRelationPosition()
		{
			// The tip position is divided by the figure size; a tip at (50, 90) in a 100 by 60
			// figure gives (0.5, 1.5). A width or height of zero would turn the ratio into
			// infinity or NaN.
			endRp.X = (float)endCtrl.Position.X / (float)Width;
			endRp.Y = (float)endCtrl.Position.Y / (float)Height;
		}

		#endregion
		#region オーバーライド

		/// <summary>
		/// 描く
		/// </summary>
		/// <param name="g"></param>
		internal override void DrawFigure(Graphics g)
		{
			base.DrawFigure(g);

			// The tail is drawn after the body, using the same pen and brush.
			tail.DrawExpandFigure(g, pathPen, backBrush);
		}

		/// <summary>
		/// オブジェクトを包含するか判定
		/// </summary>
		public override bool Contains(Point pos)
		{
			bool ret = base.Contains(pos);

			Point[] vTemp = new Point[] { pos };
			// Only the tail test gets the point after it passes through transform. The
			// non-short-circuit | runs both tests.
			transform.TransformPoints(vTemp);
			return ret | tail.Contains(vTemp[0]);
		}

		#endregion
		#region プロパティ

		/// <summary>
		/// しっぽのタイプ
		/// </summary>
		public BalloonTailType TailType
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
				tail = oggBalloonTail.getBalloonTailObject(type);
				writePath();
			}
		}

		/// <summary>
		/// しっぽのレベルポジション
		/// </summary>
		public Point TailPosition
		{
			get
			{
				return endCtrl.Position;
			}
		}

		/// <summary>
		/// 境界
		/// </summary>
		public override Rectangle Bounds
		{
			get
			{
				float minX, minY;

				// The tail's extended bounds are joined with the path bounds to make one box that
				// holds both.
				RectangleF rectBalloon = path.GetBounds();
				RectangleF rectTail = (RectangleF)tail.ExpandBounds;

				minX = Math.Min(rectBalloon.X, rectTail.X);
				minY = Math.Min(rectBalloon.Y, rectTail.Y);
				rectBalloon.Width = Math.Max(rectBalloon.X + rectBalloon.Width, rectTail.X + rectTail.Width) - minX;
				rectBalloon.Height = Math.Max(rectBalloon.Y + rectBalloon.Height, rectTail.Y + rectTail.Height) - minY;
				rectBalloon.X = minX;
				rectBalloon.Y = minY;

				// The box is moved by the figure position and padded by selectPathWidth + 1 on
				// each side. Width and height grow by twice selectPathWidth plus 3.
				return new Rectangle(position.X + (int)Math.Round(rectBalloon.X) - oggFigure.selectPathWidth - 1,
					position.Y + (int)Math.Round(rectBalloon.Y) - oggFigure.selectPathWidth - 1,
					(int)Math.Round(rectBalloon.Width) + oggFigure.selectPathWidth * 2 + 3,
					(int)Math.Round(rectBalloon.Height) + oggFigure.selectPathWidth * 2 + 3);
			}
		}

		// 画像サイズ
		public override Rectangle ImageBounds
		{
			get
			{
				RectangleF rectBalloon = path.GetBounds();
				RectangleF rectTail = (RectangleF)tail.ExpandBounds;
				// This is half the border width, rounded up; a BorderWidth of 3 gives 2.
				int add = (int)Math.Ceiling(BorderWidth / 2.0f);

				float minX = Math.Min(rectBalloon.X, rectTail.X);
				float minY = Math.Min(rectBalloon.Y, rectTail.Y);
				float maxX = Math.Max(rectBalloon.X + rectBalloon.Width, rectTail.X + rectTail.Width);
				float maxY = Math.Max(rectBalloon.Y + rectBalloon.Height, rectTail.Y + rectTail.Height);

				// v1 is the root of the tail and v2 is its tip. v3 starts as the unit direction
				// from the root to the tip.
				oggVector2 v1 = (leftPos + rightPos) / 2.0f;
				oggVector2 v2 = new oggVector2(endCtrl.Position);
				oggVector2 v3 = oggVector2.Normalize(v2 - v1);

				// Pushes the tip outward by add, multiplied by the ratio of the tip-to-leftPos
				// length over the leftPos-to-root length, so the stroke past a narrow tip stays
				// inside the box.
				v3 = v2 + v3 * (add * oggVector2.Length(v2 - leftPos) / oggVector2.Length(leftPos - v1));

				minX = Math.Min(minX, v3.X);
				minY = Math.Min(minY, v3.Y);
				// From here on, maxX and maxY hold the width and height, not the far edges.
				maxX = Math.Max(maxX, v3.X) - minX;
				maxY = Math.Max(maxY, v3.Y) - minY;

				// A shadow adds shadowWidth to both the width and the height.
				if (shadow)
				{
					maxX += shadowWidth;
					maxY += shadowWidth;
				}

				// The origin is truncated and the size is rounded, then padded by add on every
				// side plus 1 pixel.
				return new Rectangle(position.X + (int)Math.Truncate(minX) - add,
					position.Y + (int)Math.Truncate(minY) - add,
					(int)Math.Round(maxX) + add * 2 + 1,
					(int)Math.Round(maxY) + add * 2 + 1);
			}
		}

		#endregion
	}
}
