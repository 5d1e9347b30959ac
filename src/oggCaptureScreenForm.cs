/*
 * Copies the whole virtual screen into a bitmap when constructed, then shows it in a borderless
 * topmost form that covers it. In Region mode, a left drag draws a red frame and the release cuts
 * that rectangle. In other modes, a left release hides the form and cuts the window under the
 * pointer. A cut sets Image and DialogResult OK; Escape sets Cancel.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace pelveRio
{
	/// <summary>
	/// 画面全体を写した上で、範囲をドラッグするかウィンドウをクリックして画像を切り取るフォーム
	/// </summary>
	internal class oggCaptureScreenForm : Form
	{
		private Bitmap screen;
		private Image image;
		private oggCaptureType captureType;
		private Point startPosition;
		private Rectangle region;
		private bool dragging;
		private Pen regionPen = new Pen(Color.Red, 2);

		public oggCaptureScreenForm()
		{
			Rectangle bounds = SystemInformation.VirtualScreen;
			screen = new Bitmap(bounds.Width, bounds.Height);
			using (Graphics g = Graphics.FromImage(screen))
			{
				// The copy is taken before the form is shown, so the form itself is not in the
				// picture.
				g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
			}

			this.Cursor = Cursors.Cross;
			this.DoubleBuffered = true;
			this.FormBorderStyle = FormBorderStyle.None;
			this.KeyPreview = true;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			// The form's origin matches the virtual screen's top-left, so client points index the
			// bitmap directly, even when that origin is negative.
			this.Bounds = bounds;
			this.TopMost = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				screen.Dispose();
				regionPen.Dispose();
			}
			base.Dispose(disposing);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.DrawImage(screen, 0, 0);
			if (dragging)
			{
				e.Graphics.DrawRectangle(regionPen, region);
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.Escape)
			{
				image = null;
				this.DialogResult = DialogResult.Cancel;
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (captureType == oggCaptureType.Region && e.Button == MouseButtons.Left)
			{
				startPosition = e.Location;
				region = Rectangle.Empty;
				dragging = true;
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (dragging)
			{
				// Normalized so that dragging up or left still gives a positive width and height.
				region = Rectangle.FromLTRB(Math.Min(startPosition.X, e.X), Math.Min(startPosition.Y, e.Y),
					Math.Max(startPosition.X, e.X), Math.Max(startPosition.Y, e.Y));
				Invalidate();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (captureType == oggCaptureType.Region)
			{
				if (dragging && region.Width > 0 && region.Height > 0)
				{
					cut(region);
				}
				// 動かさずに離したときも範囲選択を終える
				dragging = false;
			}
			else if (e.Button == MouseButtons.Left)
			{
				// 自分の下にあるウィンドウを探す
				Point pos = PointToScreen(e.Location);
				Visible = false;
				try
				{
					Rectangle window = oggCapture.getWindowRect(oggCapture.getHandleFromPoint(pos));
					// Moves the window's screen rectangle into this form's coordinates, which are
					// also the bitmap's.
					window.Offset(-Left, -Top);
					cut(window);
				}
				finally
				{
					// user32が無い（Mono）ときも、ダイアログを閉じてからメッセージを出す
					if (DialogResult != DialogResult.OK) DialogResult = DialogResult.Cancel;
				}
			}
		}

		/// <summary>
		/// 写した画面から切り取って閉じる
		/// </summary>
		private void cut(Rectangle rect)
		{
			// The rectangle is clipped to the bitmap; one wholly outside it cuts nothing and
			// leaves Image unchanged.
			rect.Intersect(new Rectangle(Point.Empty, screen.Size));
			if (rect.Width > 0 && rect.Height > 0)
			{
				image = screen.Clone(rect, PixelFormat.Format32bppArgb);
				this.DialogResult = DialogResult.OK;
			}
		}

		public oggCaptureType CaptureType
		{
			set { captureType = value; }
		}

		public Image Image
		{
			get { return image; }
		}
	}
}
