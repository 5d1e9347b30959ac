/*
 * An ellipse balloon that strokes its outline a second time, slightly rotated and offset, after
 * the normal drawing. Serialization and cloning reuse the base copying but produce their own
 * types.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace pelveRio
{
	/// <summary>
	/// 手書き風の楕円吹き出し。輪郭を少しずらしてもう一度なぞる
	/// </summary>
	class oggHandWriting : oggEllipseBalloon
	{
		public oggHandWriting(Control parentCtrl, Point _pos, int _width, int _height)
			: base(parentCtrl, _pos, _width, _height)
		{
		}

		public override oggSerializableObject ToSerialize()
		{
			oggSerializableHandWriting obj = new oggSerializableHandWriting();

			this.CopySerialize(obj);

			return obj;
		}

		public override oggObject Clone()
		{
			oggHandWriting balloon = new oggHandWriting(this.Parent, this.position, this.width, this.height);
			Clone(balloon);
			return balloon;
		}

		internal override void DrawFigure(Graphics g)
		{
			base.DrawFigure(g);

			if (pathPen.Width > 0)
			{
				// Rotates 1.5 degrees about the figure's centre, then shifts about 1.5 right and 1
				// up. The saved transform is restored afterwards so that later drawing is
				// unaffected.
				Matrix back = g.Transform;
				g.TranslateTransform(width / 2f, height / 2f);
				g.RotateTransform(1.5f);
				g.TranslateTransform(-width / 2f + 1.5f, -height / 2f - 1f);
				g.DrawPath(pathPen, path.GraphicsPath);
				g.Transform = back;
				back.Dispose();
			}
		}

		public override oggFigureType FigureType
		{
			get { return oggFigureType.HandWriting; }
		}
	}
}
