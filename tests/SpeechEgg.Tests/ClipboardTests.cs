/*
 * Checks copying, cutting and pasting figures through the main window's menus, and pasting
 * clipboard text and snapshots. It also checks importing and exporting images through the file
 * dialogs, and the capture form's region, Escape and window paths. Private fields and protected
 * handlers are reached by reflection, and each test runs inside UI.Run.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace pelveRio.Tests
{
	public class ClipboardTests
	{
		[Fact]
		public void AnAggregationSerializesItsFiguresFromTheirCommonBounds()
		{
			UI.Run(delegate
			{
				Canvas c = new Canvas();
				oggObject box = c.Drop("Box", 40, 30);
				oggObject line = c.Drop("Line", 100, 80);
				oggAggregation ag = new oggAggregation(new List<oggObject> { box, line });
				Assert.Equal(Rectangle.Union(box.ImageBounds, line.ImageBounds), ag.ImageBounds);

				oggSerializableAggregation sAg = ag.ToSerialize();
				// The serialized group keeps the top-left of that union, while each figure keeps
				// its own position and list order.
				Assert.Equal(ag.ImageBounds.Location, sAg.position);
				Assert.Equal(oggFigureType.Box, sAg.figures[0].FigureType);
				Assert.Equal(new Point(40, 30), sAg.figures[0].position);
				Assert.Equal(oggFigureType.Line, sAg.figures[1].FigureType);
				c.Form.Dispose();
			});
		}

		[Fact]
		public void CopiedFiguresArePastedAtThePointerAndCutOnesComeBackInAnotherTab()
		{
			UI.Run(delegate
			{
				Canvas c = new Canvas();
				oggObject box = c.Drop("RoundBoxBalloon", 40, 30);
				((oggIHaveText)box).Text = "copied";
				oggObject line = c.Drop("Line", 100, 80);
				Point group = Rectangle.Union(box.ImageBounds, line.ImageBounds).Location;
				c.Panel.SelectAllFigures();
				c.Menu("copyToolStripMenuItem");

				// contextPosition is set in screen coordinates, as the panel's menu records it, so
				// the paste lands at canvas point (200,150).
				typeof(mainForm).GetField("contextPosition", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
					.SetValue(c.Form, c.Panel.PointToScreen(new Point(200, 150)));
				c.Menu("pastePanelMenuItem");
				Assert.Equal(4, c.Panel.FigureCount);
				oggObject pasted = c.Figures[2];
				Assert.IsType<oggRoundBoxBalloon>(pasted);
				Assert.Equal("copied", ((oggIHaveText)pasted).Text);
				// Each pasted figure keeps its offset from the group's corner: pointer plus
				// original position minus group corner.
				Assert.Equal(new Point(200 + 40 - group.X, 150 + 30 - group.Y), pasted.Position);
				Assert.IsType<oggLine>(c.Figures[3]);
				// The pasted copies are appended after the originals and become the selection.
				Assert.Equal(new List<oggObject> { pasted, c.Figures[3] }, c.Panel.SelectedFigures);

				// Cutting removes the selected pasted copies and leaves the originals. Pasting in
				// a new tab brings both copies back there, selected.
				c.Menu("cutToolStripMenuItem");
				Assert.Equal(new List<oggObject> { box, line }, c.Figures);
				c.Menu("newToolStripMenuItem");
				c.Menu("PasteToolStripButton");
				oggChildPanel other = c.Field<oggChildPanel>("activeChild");
				Assert.Equal(2, other.FigureCount);
				Assert.Equal("copied", ((oggIHaveText)other.SelectedFigures[0]).Text);
				c.Form.Dispose();
			});
		}

		[Fact]
		public void PastedTextAndSnapshotsBecomeTextAndImageFigures()
		{
			UI.Run(delegate
			{
				Canvas c = new Canvas();
				Clipboard.SetText("pasted words");
				c.Menu("pasteToolStripMenuItem");
				oggText text = Assert.IsType<oggText>(c.Figures[0]);
				Assert.Equal("pasted words", text.Text);
				// Pasted text becomes a text figure, and for this short string it is narrower than
				// 200.
				Assert.True(text.Width < 200);

				c.Menu("snapShotToolStripMenuItem");
				c.Menu("PasteToolStripButton");
				oggImage image = Assert.IsType<oggImage>(c.Figures[1]);
				// The snapshot pastes as an image figure with the same size as the text figure's
				// image bounds.
				Assert.Equal(text.ImageBounds.Size, image.Size);
				c.Form.Dispose();
			});
		}

		[Fact]
		public void ImportedPicturesAndExportedCanvasesGoThroughTheFileDialogs()
		{
			UI.Run(delegate
			{
				string picture = Path.Combine(Path.GetTempPath(), "speechegg-import.png");
				Bitmap bmp = new Bitmap(24, 16);
				bmp.SetPixel(3, 3, Color.Blue);
				bmp.Save(picture, ImageFormat.Png);
				Canvas c = new Canvas();
				c.Drop("Box", 10, 10);
				c.Drag(50, 50, -300, 50);   // off the canvas: there is no image to export
				string none = Path.Combine(Path.GetTempPath(), "speechegg-export-none.png");
				File.Delete(none);
				// With the box dragged off the canvas, ClosingDialogs returns nothing and no file
				// is written.
				Assert.Empty(UI.ClosingDialogs(delegate { c.Menu("exportImageToolStripMenuItem"); }, UI.FileName(none)));
				Assert.False(File.Exists(none));
				c.Panel.SelectAllFigures();
				c.Menu("deleteToolStripMenuItem");

				UI.ClosingDialogs(delegate { c.Menu("importImageToolStripMenuItem"); }, UI.FileName(picture));
				oggImage image = Assert.IsType<oggImage>(c.Figures[0]);
				// An imported picture becomes an image figure with the picture's own pixel size.
				Assert.Equal(new Size(24, 16), image.Size);
				c.Drop("Box", 10, 10);

				Dictionary<string, ImageFormat> formats = new Dictionary<string, ImageFormat> {
					{ ".png", ImageFormat.Png }, { ".jpg", ImageFormat.Jpeg }, { ".gif", ImageFormat.Gif }, { ".tif", ImageFormat.Tiff }, { ".bmp", ImageFormat.Bmp } };
				// Each extension chooses the saved format, checked by the file's raw format GUID.
				// The exported size equals the panel's ImageBound size.
				foreach (KeyValuePair<string, ImageFormat> format in formats)
				{
					string file = Path.Combine(Path.GetTempPath(), "speechegg-export" + format.Key);
					File.Delete(file);
					UI.ClosingDialogs(delegate { c.Menu("exportImageToolStripMenuItem"); }, UI.FileName(file));
					using (Image exported = Image.FromFile(file))
					{
						Assert.Equal(format.Value.Guid, exported.RawFormat.Guid);
						Assert.Equal(c.Panel.ImageBound.Size, exported.Size);
					}
				}
				c.Form.Dispose();
			});
		}

		[Fact]
		public void TheCaptureFormCutsTheDraggedRegionAndEscapeOrAMissingWindowCutsNothing()
		{
			UI.Run(delegate
			{
				oggCaptureScreenForm form = new oggCaptureScreenForm();
				form.CaptureType = oggCaptureType.Region;
				form.Show();
				mouse(form, "OnMouseDown", 50, 40);
				mouse(form, "OnMouseMove", 80, 60);
				mouse(form, "OnMouseMove", 120, 90);
				// Releasing after a drag from (50,40) to (120,90) cuts a 70 x 50 region.
				mouse(form, "OnMouseUp", 120, 90);
				Assert.Equal(DialogResult.OK, form.DialogResult);
				Assert.Equal(new Size(70, 50), form.Image.Size);
				form.Dispose();

				oggCaptureScreenForm cancelled = new oggCaptureScreenForm();
				cancelled.Show();
				// Escape cancels even though no capture type was set, and Image stays null.
				typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
					.Invoke(cancelled, new object[] { new KeyEventArgs(Keys.Escape) });
				Assert.Equal(DialogResult.Cancel, cancelled.DialogResult);
				Assert.Null(cancelled.Image);
				cancelled.Dispose();

				// a window is found with user32, which Mono lacks: the form closes all the same
				oggCaptureScreenForm window = new oggCaptureScreenForm();
				window.CaptureType = oggCaptureType.Window;
				window.Show();
				// The exception from the lookup still reaches the caller, but the form's finally
				// block has already set Cancel.
				Assert.ThrowsAny<System.Exception>(delegate { mouse(window, "OnMouseUp", 50, 40); });
				Assert.Equal(DialogResult.Cancel, window.DialogResult);
				Assert.Null(window.Image);
				window.Dispose();
			});
		}

		/// <summary>
		/// Invokes a protected Control mouse handler with a single left-button event at (x, y).
		/// </summary>
		private static void mouse(Form form, string method, int x, int y)
		{
			typeof(Control).GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
				.Invoke(form, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
		}
	}
}
