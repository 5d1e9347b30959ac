/*
 * A menu item that paints a sample black line in its dash style to the right of its text. It fills
 * its background pale green while hovering and adds a dim gray top and left edge while pressed.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace pelveRio
{
	public class oggLineStyleMenuItem : ToolStripMenuItem
	{
		// 線の形
		private DashStyle dashStyle;
		// 線色
		private Pen linePen;
		// 線幅
		private float lineWidth	= 3;
		// マージン
		private int margin = 10;
		// テキストのマージン
		private int textMargin = 70;
		// 選択されているとき
		private bool hovering;
		// クリックしているとき
		private bool downing;
		// 選択マウスカラー
		private Color selectColor = Color.PaleGreen;
		// 選択マウスブラシ
		Brush selectBrush = Brushes.PaleGreen;

		public oggLineStyleMenuItem()
		{
			// Setting the property creates linePen, so this line must run before the pen's
			// Alignment is set.
			DashStyle = DashStyle.Solid;
			linePen.Alignment = PenAlignment.Center;
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			if (hovering)
			{
				pevent.Graphics.FillRectangle(selectBrush, 0, 0, Width, Height);

				if (downing)
				{
					pevent.Graphics.DrawLine(Pens.DimGray, 0, 0, Width, 0);
					pevent.Graphics.DrawLine(Pens.DimGray, 0, 0, 0, Height);
				}
			}

			// The highlight is painted first, then the base text, then the sample line, so the
			// line lies on top.
			base.OnPaint(pevent);
			Draw(pevent.Graphics);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) linePen.Dispose();
			base.Dispose(disposing);
		}

		private void Draw(Graphics g)
		{
			// The line runs from x = 80 (margin plus textMargin) to Width - 10, along the vertical
			// middle.
			g.DrawLine(linePen, margin + textMargin, Height / 2, Width - margin, Height / 2);
		}

		public DashStyle DashStyle
		{
			get
			{
				return dashStyle;
			}
			set
			{
				// Each set disposes the old pen and makes a new black pen with the fixed width of
				// 3.
				if (linePen != null) linePen.Dispose();
				linePen = new Pen(Color.Black, lineWidth);
				linePen.DashStyle = value;
				dashStyle = value;
			}
		}
	}
}
