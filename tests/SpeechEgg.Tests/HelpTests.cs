/*
 * Covers the language switch, the About box, product key registration and printing on the main
 * window. The language test switches to Japanese inside try and restores English in finally, so a
 * failed assertion cannot leave the static oggResourceManager in Japanese for later tests. The
 * registration test answers a chain of dialogs with one delegate that tells them apart by type and
 * title. The print test calls the private PrintPage handler with a hand-built PrintPageEventArgs
 * and measures the drawn area with inked.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace pelveRio.Tests
{
	public class HelpTests
	{
		[Fact]
		public void TheLanguageMenuSwitchesEveryTextToJapaneseAndBack()
		{
			UI.Run(delegate
			{
				Canvas c = new Canvas();
				oggColorToolStrip colors = c.Field<oggColorToolStrip>("backColorTool");
				try
				{
					c.Menu("japaneseToolStripMenuItem");
					Assert.Equal("ファイル(&F)", c.Form.MainMenuStrip.Items[0].Text);
					Assert.Equal("切り取り", c.Field<ToolStripMenuItem>("cutFigureMenuItem").Text);
					Assert.Equal("元に戻す", c.Field<ToolStripMenuItem>("undoRTToolStripMenuItem").Text);
					Assert.Equal("図形編集", StartTests.Find<oggFigurePanel>(c.Form, "figurePanel").Title);
					Assert.Equal("その他", StartTests.Find<Button>(colors.ColorControl, "colorButton").Text);
					// The static resource manager switches along with the window's texts.
					Assert.Equal("新規", oggResourceManager.GetString("NewFileName"));
					Assert.True(c.Field<ToolStripMenuItem>("japaneseToolStripMenuItem").Checked);
				}
				finally
				{
					c.Menu("englishToolStripMenuItem");
				}
				Assert.Equal("&File", c.Form.MainMenuStrip.Items[0].Text);
				Assert.Equal("Other...", StartTests.Find<Button>(colors.ColorControl, "colorButton").Text);
				Assert.False(c.Field<ToolStripMenuItem>("japaneseToolStripMenuItem").Checked);
				c.Form.Dispose();
			});
		}

		[Fact]
		public void TheAboutBoxShowsTheProductAsTheTrialWithItsVersion()
		{
			UI.Run(delegate
			{
				Canvas c = new Canvas();
				pelveRioAboutBox about = new pelveRioAboutBox();
				Assert.Equal("SpeechEgg " + oggResourceManager.GetString("TrialText"), StartTests.Find<Label>(about, "labelProductName").Text);
				Assert.Equal("Version " + oggAssembly.AssemblyVersion, StartTests.Find<Label>(about, "labelVersion").Text);
				about.Dispose();
				c.Form.Dispose();
			});
		}

		[Fact]
		public void RegisteringAnEmptyKeyIsRefusedAndTheTrialStays()
		{
			UI.Run(delegate
			{
				Canvas c = new Canvas();
				// On first sight the key dialog's title gets a "!" and OK is pressed with the key
				// box empty; the message that follows is confirmed with OK; the key dialog shown
				// again already ends in "!" and is closed.
				List<string> shown = UI.ClosingDialogs(delegate { c.Menu("registToolStripMenuItem"); }, delegate(Form f)
				{
					Button ok = UI.findButton(f, "OK");
					if (f is oggProductKeyDialog && !f.Text.EndsWith("!")) { f.Text += "!"; ok.PerformClick(); }
					else if (ok != null && !(f is oggProductKeyDialog)) ok.PerformClick();
					else f.Close();
				});
				Assert.Equal(3, shown.Count);            // the key dialog, the wrong-key message, the key dialog again
				// The message is recorded with the title "SpeechEgg!", matching the key dialog's
				// title once the "!" was appended.
				Assert.StartsWith("SpeechEgg!:", shown[1]);
				Assert.StartsWith("SpeechEgg " + oggResourceManager.GetString("TrialCapture"), c.Form.Text);
				c.Form.Dispose();
			});
		}

		[Fact]
		public void PrintPageFitsTheCanvasImageIntoTheMarginsOfEitherOrientation()
		{
			UI.Run(delegate
			{
				Canvas c = new Canvas();
				c.Drop("Box", 10, 10);
				c.Drop("Box", 250, 10);   // a wide image: it fills the margins' width
				// The margins span x 50 to 450 and y 40 to 540 on a 500×600 page.
				Rectangle margins = new Rectangle(50, 40, 400, 500);
				using (Bitmap page = new Bitmap(500, 600))
				using (Graphics g = Graphics.FromImage(page))
				{
					g.Clear(Color.White);
					PrintPageEventArgs e = new PrintPageEventArgs(g, margins, new Rectangle(0, 0, 500, 600), new PageSettings());
					typeof(mainForm).GetMethod("PrintPage", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c.Form, new object[] { null, e });
					Assert.False(e.HasMorePages);
					Rectangle drawn = inked(page);
					Assert.True(Rectangle.Inflate(margins, 1, 1).Contains(drawn), drawn.ToString());
					// The picture fills the margin width, about 50 to 450, and keeps its drawn
					// bottom above y 300.
					Assert.InRange(drawn.Left, 49, 53);
					Assert.InRange(drawn.Right, 446, 451);
					Assert.True(drawn.Bottom < 300);
				}

				// landscape: Mono hands the margins of the portrait paper turned, the picture keeps to the landscape margins
				PageSettings landscape = new PageSettings();
				// PaperSize is in hundredths of an inch, so A4 is 827×1169; with Landscape set,
				// the page bitmap is 1169×827.
				landscape.PaperSize = new PaperSize("A4", 827, 1169);
				landscape.Margins = new Margins(50, 100, 200, 100);
				landscape.Landscape = true;
				using (Bitmap page = new Bitmap(1169, 827))
				using (Graphics g = Graphics.FromImage(page))
				{
					g.Clear(Color.White);
					// From Margins(50,100,200,100) the landscape area is x 50 to 1169-100 = 1069
					// and y 200 to 827-100 = 727, i.e. (50,200,1019,527).
					PrintPageEventArgs e = new PrintPageEventArgs(g, new Rectangle(50, 200, 869, 677), new Rectangle(0, 0, 827, 1169), landscape);
					typeof(mainForm).GetMethod("PrintPage", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c.Form, new object[] { null, e });
					Rectangle drawn = inked(page);
					Assert.True(Rectangle.Inflate(new Rectangle(50, 200, 1019, 527), 1, 1).Contains(drawn), drawn.ToString());
					// The right edge lands near 1069, the landscape right margin.
					Assert.InRange(drawn.Right, 1066, 1070);
				}
				c.Form.Dispose();
			});
		}

		/// <summary>
		/// Returns the smallest rectangle holding every non-white pixel, right and bottom
		/// exclusive; for an all-white bitmap it is inverted, from (Width,Height) to (0,0).
		/// </summary>
		private static Rectangle inked(Bitmap bmp)
		{
			int l = bmp.Width, t = bmp.Height, r = 0, b = 0;
			for (int y = 0; y < bmp.Height; y++)
				for (int x = 0; x < bmp.Width; x++)
					if (bmp.GetPixel(x, y).ToArgb() != Color.White.ToArgb())
					{
						l = System.Math.Min(l, x); t = System.Math.Min(t, y); r = System.Math.Max(r, x + 1); b = System.Math.Max(b, y + 1);
					}
			return Rectangle.FromLTRB(l, t, r, b);
		}
	}
}
