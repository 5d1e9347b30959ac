/*
 * Checks text and style commands through the main window: in-place text editing started by a
 * double click, the font dialog's starting values, a zero-width line, and change methods applied
 * to a mixed selection of text and line figures. Private handlers such as OnDoubleClick,
 * richTextContextMenuStrip_Opened and cmb_DrawItem are invoked by reflection with arguments built
 * in the test. Results are read back from the figures, from their RichTextBox by selecting one
 * character, or from the toolbar controls after the figure is reselected.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Xunit;

namespace pelveRio.Tests
{
	public class FormatTests
	{
		[Fact]
		public void DoubleClickEditsTheTextInPlaceAndLeavingRedrawsIt()
		{
			UI.Run(delegate
			{
				Canvas c = new Canvas();
				oggObject balloon = c.Drop("RoundBoxBalloon", 20, 20);
				// No editor exists before the double click.
				Assert.Null(c.Panel.getActiveRichTextBox());
				c.Paint();
				// OnDoubleClick is protected on Control, so reflection raises it on the panel as a
				// real double click would.
				typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
					.Invoke(c.Panel, new object[] { System.EventArgs.Empty });
				RichTextBox box = c.Panel.getActiveRichTextBox();
				Assert.NotNull(box);
				Assert.True(box.Visible);

				box.Text = "Hi";
				// While the editor is open, Select All selects its 2 characters and leaves the
				// figure count at 1 instead of acting on figures.
				c.Menu("allSelectToolStripMenuItem");     // Edit menu acts on the text while editing
				Assert.Equal(2, box.SelectionLength);
				Assert.Equal(1, c.Panel.FigureCount);

				// the editor's menu offers Paste only when there is text to paste
				System.Reflection.MethodInfo opened = typeof(mainForm).GetMethod("richTextContextMenuStrip_Opened", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
				// The handler is called once with an empty clipboard and once after text was set,
				// so Paste must track the clipboard each time the menu opens.
				Clipboard.Clear();
				opened.Invoke(c.Form, new object[] { null, System.EventArgs.Empty });
				Assert.False(c.Field<ToolStripMenuItem>("pasteRTToolStripMenuItem").Enabled);
				Clipboard.SetText("pasted");
				opened.Invoke(c.Form, new object[] { null, System.EventArgs.Empty });
				Assert.True(c.Field<ToolStripMenuItem>("pasteRTToolStripMenuItem").Enabled);

				// Clicking at (400,300), away from the balloon, ends editing, hides the box and
				// writes its text back to the balloon.
				c.Click(400, 300);
				Assert.False(box.Visible);
				Assert.Equal("Hi", ((oggIHaveText)balloon).Text);
				c.Form.Dispose();
			});
		}

		[Fact]
		public void TheFontDialogStartsWithTheTextsFontAndColourAfterAnAlignment()
		{
			UI.Run(delegate
			{
				Canvas c = new Canvas();
				oggIHaveText balloon = (oggIHaveText)c.Drop("RoundBoxBalloon", 20, 20);
				c.Panel.changeTextColor(Color.Red);
				c.Menu("boldToolStripButton");
				c.Menu("italicToolStripButton");
				c.Menu("hCenterToolStripButton");
				// Clicking away and back onto the balloon reselects it, so the toolbar reloads
				// from its text: size 20 and italic checked.
				c.Click(350, 280);
				c.Click(60, 50);
				Assert.Equal("20", c.Field<ToolStripComboBox>("fontSizeToolStrip").Text);
				Assert.True(c.Field<ToolStripButton>("italicToolStripButton").Checked);

				// OK accepts the dialog as opened, so the colour and style it started with must
				// survive; a single recorded dialog means nothing else appeared.
				List<string> shown = UI.ClosingDialogs(delegate { c.Menu("fontToolStripMenuItem"); }, "OK");
				Assert.Single(shown);
				Assert.Equal(Color.Red.ToArgb(), balloon.TextColor.ToArgb());
				Assert.Equal(FontStyle.Bold | FontStyle.Italic, balloon.Font.Style);
				c.Form.Dispose();
			});
		}

		[Fact]
		public void ALineWithNoWidthDrawsNothing()
		{
			UI.Run(delegate
			{
				Canvas c = new Canvas();
				// The TriangleAllow end cap is set before No Line, so the render must hide the cap
				// as well as the body.
				c.Drop("Line", 50, 50);
				c.Panel.changeEndCapType(oggLineCapType.TriangleAllow);
				c.Menu("noLineToolStripMenuItem");
				c.Click(350, 280);
				using (Bitmap bmp = new Bitmap(c.Panel.Width, c.Panel.Height))
				{
					c.Panel.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
					// Every pixel must equal the panel's back colour.
					for (int y = 0; y < bmp.Height; y++)
						for (int x = 0; x < bmp.Width; x++)
							Assert.Equal(c.Panel.BackColor.ToArgb(), bmp.GetPixel(x, y).ToArgb());
				}
				c.Form.Dispose();
			});
		}

		[Fact]
		public void TextCommandsChangeTheSelectedFiguresThatHaveText()
		{
			UI.Run(delegate
			{
				Canvas c = new Canvas();
				// The balloon and the line are both selected; the text commands must apply to the
				// balloon and pass over the line.
				oggIHaveText box = (oggIHaveText)c.Drop("EllipseBalloon", 10, 10);
				oggObject line = c.Drop("Line", 200, 10);
				c.Panel.SelectAllFigures();

				c.Menu("boldToolStripButton");
				c.Menu("alignRightToolStripMenuItem");
				c.Panel.changeFontSize(30);
				c.Panel.changeFontFamily(FontFamily.GenericSerif);
				c.Panel.changeTextColor(Color.Red);
				RichTextBox rtb = ((oggTextFigure)box).RichTextBox;
				// Select(1,1) reads the formatting of one character inside the text, not the
				// caret's.
				rtb.Select(1, 1);
				Assert.True(rtb.SelectionFont.Bold);
				Assert.Equal(HorizontalAlignment.Right, rtb.SelectionAlignment);
				Assert.Equal(30, rtb.SelectionFont.Size);
				Assert.Equal(FontFamily.GenericSerif.Name, rtb.SelectionFont.FontFamily.Name);
				Assert.Equal(Color.Red.ToArgb(), rtb.SelectionColor.ToArgb());

				// replaceFont swaps the whole font, so the earlier bold is gone and an italic 12
				// takes its place, and the change is recorded for undo.
				rtb.Select(0, 0);
				c.Panel.replaceFont(new Font(FontFamily.GenericSansSerif, 12, FontStyle.Italic));
				rtb.Select(1, 1);
				Assert.Equal(12, rtb.SelectionFont.Size);
				Assert.True(rtb.SelectionFont.Italic);
				Assert.False(rtb.SelectionFont.Bold);
				Assert.True(c.Field<ToolStripMenuItem>("undoToolStripMenuItem").Enabled);
				c.Form.Dispose();
			});
		}

		[Fact]
		public void StyleCommandsChangeTheSelectedFiguresThatHaveTheMatchingPart()
		{
			UI.Run(delegate
			{
				Canvas c = new Canvas();
				oggEllipseBalloon balloon = (oggEllipseBalloon)c.Drop("EllipseBalloon", 10, 10);
				oggLine line = (oggLine)c.Drop("Line", 200, 10);
				c.Panel.SelectAllFigures();

				c.Panel.changeBackColor(Color.Blue);
				c.Panel.changeBorderColor(Color.Green);
				c.Panel.changeLineWidth(5);
				c.Panel.changeLineStyle(DashStyle.Dot);
				// The a40ToolStripMenuItem command sets the opacity that fill and border both read
				// back as 102.
				c.Menu("a40ToolStripMenuItem");
				c.Panel.changeShadow(true);
				c.Panel.changeOutline(oggOutlineType.RoundBox);
				c.Panel.changeBalloonTail(BalloonTailType.Cloud);
				c.Panel.changeStartCapType(oggLineCapType.SolidCircle);
				c.Panel.changeEndCapType(oggLineCapType.TriangleAllow);

				Assert.Equal(Color.Blue.ToArgb(), balloon.BackColor.ToArgb());
				Assert.Equal(102, balloon.Opacity);
				Assert.Equal(BalloonTailType.Cloud, balloon.TailType);
				Assert.Equal(oggOutlineType.RoundBox, ((oggSerializableEllipseBalloon)balloon.ToSerialize()).outline);
				// Both figures are checked through the shared border and shadow interfaces, so one
				// loop covers balloon and line.
				foreach (oggIHaveBorder fig in new oggIHaveBorder[] { balloon, line })
				{
					Assert.Equal(Color.Green.ToArgb(), fig.BorderColor.ToArgb());
					Assert.Equal(5, fig.BorderWidth);
					Assert.Equal(DashStyle.Dot, fig.BorderDashStyle);
					Assert.Equal(102, fig.BorderOpacity);
					Assert.True(((oggIHaveShadow)fig).Shadow);
				}
				Assert.Equal(oggLineCapType.SolidCircle, line.StartCustomLineCap);
				Assert.Equal(oggLineCapType.TriangleAllow, line.EndCustomLineCap);

				// On the selected line, No Line comes out as BorderWidth 0.
				c.Menu("noLineToolStripMenuItem");
				Assert.Equal(0, line.BorderWidth);
				c.Form.Dispose();
			});
		}

		[Fact]
		public void TheToolBarFollowsTheSelectedFiguresFont()
		{
			UI.Run(delegate
			{
				Canvas c = new Canvas();
				oggIHaveText text = (oggIHaveText)c.Drop("Text", 10, 10);
				// The font is replaced on the figure itself; deselecting and clicking it again
				// makes the toolbar read the new size 14 and bold.
				text.replaceFont(new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold));
				c.Click(400, 300);
				c.Click(50, 50);
				Assert.Equal("14", c.Field<ToolStripComboBox>("fontSizeToolStrip").Text);
				Assert.True(c.Field<ToolStripButton>("boldToolStripButton").Checked);
				// Clicking the figure selects it without adding another.
				Assert.Equal(1, c.Panel.FigureCount);
				Assert.Equal(14, text.FontSize);

				// the owner-drawn font list draws its edit portion in the shared default font, which stays usable
				ComboBox families = c.Field<ToolStripComboBox>("fontFamilyToolStrip").ComboBox;
				using (Bitmap bmp = new Bitmap(100, 20))
				using (Graphics g = Graphics.FromImage(bmp))
				{
					// Index -1 with the ComboBoxEdit state is the edit-portion case; measuring
					// with Control.DefaultFont afterwards shows the handler left that shared font
					// usable.
					typeof(mainForm).GetMethod("cmb_DrawItem", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(c.Form,
						new object[] { families, new DrawItemEventArgs(g, families.Font, new Rectangle(0, 0, 100, 20), -1, DrawItemState.ComboBoxEdit) });
					Assert.True(g.MeasureString("Aa", Control.DefaultFont).Width > 0);
				}
				c.Form.Dispose();
			});
		}
	}
}
