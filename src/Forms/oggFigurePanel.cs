/*
 * Double-buffered panel that paints a title bar with a rounded top-left corner, a gray frame below
 * it, and the localized title text. Each resize rebuilds the title-bar and open-bar paths from the
 * current Width and Height, and each paint fills the title-bar path, so the shapes follow the
 * panel's size. Nothing is painted while isOpen is false; changeCulture only reloads the title
 * string.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace pelveRio
{
	/// <summary>
	/// pelveRioで利用される子の基底クラスです。
	/// </summary>
	internal class oggFigurePanel : Panel , oggILocalization
	{
		#region タイトルバー関係
		/// <summary>
		/// フィールドのタイトルバーに表示する文字列
		/// </summary>
		protected string	title;
		/// <summary>
		/// フィールドのタイトルバー部分を書き込んでいたパス
		/// </summary>
		protected oggGraphicsPath        titleBarPath;
		/// <summary>
		/// フィールドのタイトルバーを開くボタンのパス
		/// </summary>
		protected oggGraphicsPath        openBarPath;
		/// <summary>
		/// タイトルバーの描写に使用するブラシオブジェクト
		/// </summary>
		protected Brush titleBrush;
		/// <summary>
		/// タイトルバーの開くボタンの描画に使用するブラシオブジェクト
		/// </summary>
		protected Brush openBarBrush;
		/// <summary>
		/// フィールドのタイトルバーが開かれているかどうかのフラグ
		/// </summary>
		protected bool isOpen = true;
		/// <summary>
		/// Height in pixels of the title bar, and also the size of the arc that rounds its top-left
		/// corner.
		/// </summary>
		protected int titleHeight	= 20;
		protected int openBarWidth	= 12;
		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public oggFigurePanel()
		{
			this.titleBrush		=  new SolidBrush(SystemColors.ActiveCaption);
			this.openBarBrush	=  new SolidBrush(SystemColors.Control);
			this.titleBarPath	=  new oggGraphicsPath();
			this.openBarPath	=  new oggGraphicsPath();
			this.DoubleBuffered = true;
			this.title = oggResourceManager.GetString("FigurePanelTitle");
		}

		#region 言語変更

		public void changeCulture()
		{
			this.title = oggResourceManager.GetString("FigurePanelTitle");
		}

		#endregion

		/// <summary>
		/// 描画関連
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			DrawTitleBar(e.Graphics);
		}

		protected void DrawTitleBar(Graphics g)
		{
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			if (this.isOpen)
			{
				g.FillPath(this.titleBrush, this.titleBarPath.GraphicsPath);
				// The frame starts two pixels below the title bar; with Height 100 it spans y 22
				// to 98.
				g.DrawRectangle(Pens.Gray, 0, this.titleHeight + 2, this.Width - 2, this.Height - this.titleHeight - 4);
				Size stringSize = TextRenderer.MeasureText(g, Title, Font);
				// Text starts at openBarWidth and is centered vertically in the bar: with
				// Font.Height 12 its top is (20 - 12) / 2 + 1 = 5.
				TextRenderer.DrawText(g, this.title, Font, new Rectangle(openBarWidth, (int)((titleHeight - Font.Height)/ 2) + 1, stringSize.Width, stringSize.Height), SystemColors.ActiveCaptionText);
			}
		}

		protected void writePath()
		{
			this.titleBarPath.Reset();
			this.titleBarPath.StartFigure();
			// Traces the right edge down and the bottom edge leftward, then a quarter arc from the
			// left side up to the top; CloseFigure adds the flat top back to the start.
			this.titleBarPath.AddLine(this.Width - 2, 0, this.Width - 2, titleHeight);
			this.titleBarPath.AddLine(this.Width - 2, titleHeight, 0, titleHeight);
			this.titleBarPath.AddArc(0, 0, titleHeight, titleHeight, 180, 90);
			this.titleBarPath.CloseFigure();

			this.openBarPath.Reset();
			this.openBarPath.StartFigure();
			this.openBarPath.AddRectangle(new Rectangle(0, 0, this.openBarWidth, this.Height));
			this.openBarPath.CloseFigure();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged (e);
			// Both paths are built from Width and Height, so they must be rebuilt after every size
			// change before the next paint.
			this.writePath();
			foreach(Control c in this.Controls)
			{
			}
		}

		public string Title
		{
			get
			{
				return this.title;
			}
		}
	}
}
