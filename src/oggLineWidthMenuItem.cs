/*
 * A menu item that paints a sample black line at its LineWidth to the right of its text, which is
 * aligned to the left.
 */
using System.Drawing;
using System.Windows.Forms;

namespace pelveRio
{
	public class oggLineWidthMenuItem : ToolStripMenuItem
	{
		// 線色
		private Pen linePen;
		// 線幅
		private float lineWidth = 1;
		// マージン
		private int margin = 10;
		// テキストのマージン
		private int textMargin = 55;

		public oggLineWidthMenuItem()
		{
			// Setting LineWidth creates linePen, which OnPaint and Dispose both depend on.
			LineWidth = 1;
			TextAlign = ContentAlignment.MiddleLeft;
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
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
			// A width of zero or less skips the line, so the item shows only its text.
			if (lineWidth > 0)
			{
				// The line runs from x = 65 (margin plus textMargin) to Width - 10, along the
				// vertical middle.
				g.DrawLine(linePen, margin + textMargin, Height/2, Width - margin, Height / 2);
			}
		}

		public float LineWidth
		{
			get
			{
				return lineWidth;
			}
			set
			{
				lineWidth = value;
				// Each set disposes the old pen and makes a new one, so the width drawn always
				// matches lineWidth.
				if (linePen != null) linePen.Dispose();
				linePen = new Pen(Color.Black, lineWidth);
			}
		}
	}
}
