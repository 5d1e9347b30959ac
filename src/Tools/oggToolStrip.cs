/*
 * Provides owner-drawn Label controls used as tool buttons, each previewing a line setting such as
 * width, dash style, cap or balloon tail. The abstract base tracks hover and left-press state from
 * mouse events. In OnPaint it draws the hover background and pressed edge, then the label text,
 * then calls the subclass's Draw to overlay its preview. Each subclass rebuilds its pen or figure
 * when its property setter runs, so the next repaint shows the new setting.
 */
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace pelveRio
{
	/// <summary>
	/// ツールストリップを構成するボタンとなるコントロール
	/// </summary>
	internal abstract class oggToolButton : Label
	{
		private Color selectColor = Color.PaleGreen;
		/// <summary>
		/// Kept in step with selectColor by the SelectBackColor setter, which disposes the old
		/// brush before replacing it.
		/// </summary>
		private Brush selectBrush = new SolidBrush(Color.PaleGreen);

		public Color SelectBackColor
		{
			set
			{
				selectColor = value;
				selectBrush.Dispose();
				selectBrush = new SolidBrush(value);
			}
			get
			{
				return selectColor;
			}
		}

		private bool hovering;
		private bool downing;

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);

			hovering = true;
			Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);

			hovering = false;
			downing = false;
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// A press only counts for the left button while the pointer is over the button;
			// leaving clears both flags, so dragging out does not stay drawn as pressed.
			if (e.Button == MouseButtons.Left && hovering)
			{
				downing = true;
				Invalidate();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			downing = false;
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{

			if (hovering)
			{
				pevent.Graphics.FillRectangle(selectBrush, 0, 0, Width, Height);
				if (downing)
				{
					// A dim gray line along the top and left edges gives the pressed look on top
					// of the hover fill.
					pevent.Graphics.DrawLine(Pens.DimGray, 0, 0, Width, 0);
					pevent.Graphics.DrawLine(Pens.DimGray, 0, 0, 0, Height);
				}
			}
			base.OnPaint(pevent);

			// The preview is drawn after base.OnPaint so it lies over both the fill and the label
			// text.
			Draw(pevent.Graphics);
		}

		protected abstract void Draw(Graphics g);
	}

	/// <summary>
	/// 線の太さを設定するためのボタンに使われるコントロール
	/// </summary>
	internal class oggLineWidthButton : oggToolButton
	{
		private Pen linePen;
		private float lineWidth = 1;
		private int margin = 10;
		private int textMargin = 20;

		public oggLineWidthButton()
		{
			LineWidth = 1;
			TextAlign = ContentAlignment.MiddleLeft;
		}

		protected override void Draw(Graphics g)
		{
			if (lineWidth > 0)
			{
				// The line starts past margin plus textMargin to leave room for the label text;
				// for Width 100 and Height 20 it runs from (30, 10) to (90, 10).
				g.DrawLine(linePen, margin+textMargin, Height / 2, Width - margin, Height / 2);
			}
		}

		public float LineWidth
		{
			set
			{
				lineWidth = value;
				if (linePen != null) linePen.Dispose();
				linePen = new Pen(Color.Black, lineWidth);
				// Positive widths show a left-aligned label such as "1pt" beside the preview line;
				// zero or a negative width shows a centered resource string, and Draw then skips
				// the line.
				if (lineWidth > 0)
				{
					TextAlign = ContentAlignment.MiddleLeft;
					Text = lineWidth.ToString() + "pt";
				}
				else
				{
					TextAlign = ContentAlignment.MiddleCenter;
					Text = oggResourceManager.GetString("NoLineWidthLabel");
				}
			}
			get
			{
				return lineWidth;
			}
		}
	}

	/// <summary>
	/// 線のタイプ（実線か破線か）を設定するボタンに使われるコントロール。
	/// </summary>
	internal class oggLineStyleButton : oggToolButton
	{
		private Pen linePen;
		private float lineWidth = 3;
		private int margin = 10;
		private DashStyle dashStyle;

		public oggLineStyleButton()
		{
			// Must come before the next line, because the DashStyle setter is what creates
			// linePen.
			DashStyle = DashStyle.Solid;
			linePen.Alignment = PenAlignment.Center;
		}

		protected override void Draw(Graphics g)
		{
			g.DrawLine(linePen, margin, Height / 2, Width - margin, Height / 2);
		}

		public DashStyle DashStyle
		{
			set
			{
				if (linePen != null) linePen.Dispose();
				// Each change builds a new black pen, 3 wide, with the chosen dash pattern, and
				// Draw uses it on the next repaint.
				linePen = new Pen(Color.Black, lineWidth);
				linePen.DashStyle = value;
				dashStyle = value;
			}
			get
			{
				return dashStyle;
			}
		}
	}

	/// <summary>
	/// tailstyleを変更するボタンに使われるコントロール
	/// </summary>
	internal class oggBalloonTailButton : oggToolButton
	{
		private int margin = 5;
		private oggRoundBoxBalloon fig;
		private BalloonTailType type;
		private Pen linePen;
		private LinearGradientBrush brush;
		Matrix transform = new Matrix();

		public oggBalloonTailButton()
		{
			// 図形の塗りに使うので、しっぽを作る前に作る
			brush = new LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height), Color.White, Color.PaleTurquoise, 45);
			TailType = BalloonTailType.Line;
			linePen = new Pen(Color.Black);
		}

		protected override void Draw(Graphics g)
		{
			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.Transform = transform;
			fig.DrawFigure(g);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			// Reassigning the current tail type rebuilds the figure and its scale transform for
			// the new size.
			TailType = type;
		}

		public BalloonTailType TailType
		{
			set
			{
				type = value;
				// A new balloon figure is built at the button's current size on every set, so the
				// preview follows changes to both tail type and size.
				fig = new oggRoundBoxBalloon(this, new Point(0, 0), Width, Height);
				fig.TailType = type;
				fig.setCtrlDefaultPoint();
				fig.BackBrush = brush;
				transform.Reset();
				// Scales the figure so its width and its tail tip's Y fit the button less a
				// 5-pixel margin on each side; with Matrix's default prepend order, the
				// translation that follows is applied to figure coordinates before this scale.
				transform.Scale((float)(this.Width - margin * 2) / fig.Width, (float)(this.Height - margin * 2) / fig.TailPosition.Y);
				transform.Translate(margin, margin + 2);
			}
			get
			{
				return type;
			}
		}
	}

	/// <summary>
	/// 線端の形状を変更するボタンに使われるコントロール
	/// </summary>
	internal class oggLineCapTypeButton : oggToolButton
	{
		private Pen linePen;
		private oggLineCapType capType;
		private int margin = 10;
		private oggLineCapSide side = oggLineCapSide.End;

		public oggLineCapTypeButton()
		{
			linePen = new Pen(Color.Black, 2);
		}

		protected override void Draw(Graphics g)
		{
			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.DrawLine(linePen, margin, Height / 2, Width - margin, Height / 2);
		}

		private void setCustomCap()
		{
			// The chosen cap goes on the selected end and the other end gets the None cap; side
			// starts as End.
			switch (side)
			{
				case oggLineCapSide.Start:
					linePen.CustomStartCap = oggCap.getCustomLineCap(capType, linePen.Width);
					linePen.CustomEndCap = oggCap.getCustomLineCap(oggLineCapType.None, linePen.Width);
					break;
				case oggLineCapSide.End:
					linePen.CustomStartCap = oggCap.getCustomLineCap(oggLineCapType.None, linePen.Width);
					linePen.CustomEndCap = oggCap.getCustomLineCap(capType, linePen.Width);
					break;
			}
		}

		public oggLineCapType CapType
		{
			set
			{
				capType = value;
				setCustomCap();
			}
			get
			{
				return capType;
			}
		}

		public oggLineCapSide Side
		{
			set
			{
				side = value;
				setCustomCap();
			}
			get
			{
				return side;
			}
		}
	}
}
