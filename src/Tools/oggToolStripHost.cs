/*
 * Wraps each picker control in a ToolStripControlHost so it can sit in a tool-strip drop-down, and
 * exposes the picker's current choice through a typed property. Each host creates its own control
 * in the constructor and casts Control back to that type. Only the color host can set its value;
 * the others are read-only. A split button draws the current color as a bar under its image and
 * repaints whenever Color changes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace pelveRio
{
	/// <summary>
	/// 色を選ぶコントロールをドロップダウンに載せる
	/// </summary>
	internal class oggColorToolStrip : ToolStripControlHost
	{
		/// <summary>
		/// The control passed to base is what Control returns, which is why the cast in
		/// ColorControl succeeds.
		/// </summary>
		public oggColorToolStrip() : base(new oggColorControl()) { }

		public oggColorControl ColorControl
		{
			get { return (oggColorControl)Control; }
		}

		public Color Color
		{
			get { return ColorControl.SelectedColor; }
			// Writes straight into the hosted control, so the picker shows the new color as its
			// selection.
			set { ColorControl.SelectedColor = value; }
		}
	}

	/// <summary>
	/// 線の太さを選ぶコントロールをドロップダウンに載せる
	/// </summary>
	internal class oggLineWidthToolStrip : ToolStripControlHost
	{
		public oggLineWidthToolStrip() : base(new oggLineWidthControl()) { }

		public oggLineWidthControl LineWidthControl
		{
			get { return (oggLineWidthControl)Control; }
		}

		public float LineWidth
		{
			// Returns 0 until a button in the hosted control has been clicked.
			get { return LineWidthControl.LineWidth; }
		}
	}

	/// <summary>
	/// 線の種類を選ぶコントロールをドロップダウンに載せる
	/// </summary>
	internal class oggLineStyleToolStrip : ToolStripControlHost
	{
		public oggLineStyleToolStrip() : base(new oggLineStyleControl()) { }

		public oggLineStyleControl LineStyleControl
		{
			get { return (oggLineStyleControl)Control; }
		}

		public DashStyle DashStyle
		{
			get { return LineStyleControl.DashStyle; }
		}
	}

	/// <summary>
	/// 吹き出しの尾を選ぶコントロールをドロップダウンに載せる
	/// </summary>
	internal class oggBalloonTailToolStrip : ToolStripControlHost
	{
		public oggBalloonTailToolStrip() : base(new oggBalloonTailControl()) { }

		public oggBalloonTailControl BalloonTailControl
		{
			get { return (oggBalloonTailControl)Control; }
		}

		public BalloonTailType TailType
		{
			get { return BalloonTailControl.TailType; }
		}
	}

	/// <summary>
	/// 線端の形を選ぶコントロールをドロップダウンに載せる
	/// </summary>
	internal class oggLineCapTypeToolStrip : ToolStripControlHost
	{
		public oggLineCapTypeToolStrip() : base(new oggLineCapControl()) { }

		public oggLineCapControl LineCapControl
		{
			get { return (oggLineCapControl)Control; }
		}

		public oggLineCapType CapType
		{
			get { return LineCapControl.CapType; }
		}
	}

	/// <summary>
	/// 不透明度を選ぶコントロールをドロップダウンに載せる
	/// </summary>
	internal class oggOpacityToolStrip : ToolStripControlHost
	{
		public oggOpacityToolStrip() : base(new oggOpacityControl()) { }

		public oggOpacityControl OpacityControl
		{
			get { return (oggOpacityControl)Control; }
		}

		public int Opacity
		{
			get { return OpacityControl.Opacity; }
		}
	}

	/// <summary>
	/// 輪郭の形を選ぶコントロールをドロップダウンに載せる
	/// </summary>
	internal class oggOutlineToolStrip : ToolStripControlHost
	{
		public oggOutlineToolStrip() : base(new oggOutlineControl()) { }

		public oggOutlineControl OutlineControl
		{
			get { return (oggOutlineControl)Control; }
		}

		public oggOutlineType OutlineType
		{
			get { return OutlineControl.OutlineType; }
		}
	}

	/// <summary>
	/// 今の色を画像の下に示す色ボタン。ボタンで今の色を、矢印で色の一覧を出す
	/// </summary>
	internal class oggColorToolStripDropDownButton : ToolStripSplitButton
	{
		private Color color;

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// ButtonBounds is the main button area without the drop-down arrow, so the bar sits
			// under the image only.
			Rectangle r = ButtonBounds;
			// MonoのButtonBoundsはツールバーの座標なので、ボタンの座標に直す
			if (Type.GetType("Mono.Runtime") != null) r.Offset(-Bounds.X, -Bounds.Y);
			using (SolidBrush brush = new SolidBrush(color))
			{
				// The bar is 4 pixels tall, 2 above the bottom, and inset 3 on each side. For
				// ButtonBounds at (0,0) sized 23x22 it fills a 17x4 rectangle at (3,16).
				e.Graphics.FillRectangle(brush, r.X + 3, r.Bottom - 6, r.Width - 6, 4);
			}
		}

		public Color Color
		{
			get { return color; }
			set
			{
				color = value;
				// Invalidate queues a repaint, so the bar shows the new color without waiting for
				// another paint cause.
				Invalidate();
			}
		}
	}
}
