/*
 * Exercises saving, opening, closing and undo through the main window, with UI.ClosingDialogs
 * answering the modal dialogs these actions raise. Files go to the system temp folder under a
 * "speechegg-test-" prefix, and tab names and error messages are compared against that prefix. The
 * round-trip test saves every listed figure kind plus an image, reopens the file as a command-line
 * argument, and requires a second save to produce the same text. Undo is stepped through both menu
 * items and toolbar buttons, and closing is answered with Cancel and No to see what each keeps.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace pelveRio.Tests
{
	public class FileTests
	{
		private static string temp(string name)
		{
			// Names are fixed, so reruns overwrite the same files in the temp folder.
			return Path.Combine(Path.GetTempPath(), "speechegg-test-" + name);
		}

		[Fact]
		public void SavingAndOpeningBringsBackEveryFigureKindWithItsProperties()
		{
			UI.Run(delegate
			{
				string file = temp("all.spg"), again = temp("again.spg");
				Canvas c = new Canvas();
				foreach (ListViewItem item in StartTests.Find<ListView>(c.Form, "figureListView").Items)
				{
					// Each drop lands 10 pixels further right than the last, because FigureCount
					// grows by one per drop: 20, 30, 40 and so on.
					c.Drop(item.Text, 20 + 10 * c.Panel.FigureCount, 30);
				}
				Bitmap picture = new Bitmap(4, 3);
				picture.SetPixel(1, 1, Color.Red);
				// The image is added straight to the panel because it is not in the figure list;
				// with the 12 listed kinds this gives the 13 figures counted after reopening, the
				// image at index 12.
				c.Panel.AddFigure(new oggObject[] { new oggImage(c.Panel, new Point(5, 6), 40, 30, picture) });
				// Everything is selected first, so each change command reaches every figure with
				// the matching part and the save carries non-default values.
				c.Panel.SelectAllFigures();
				c.Panel.changeBackColor(Color.Yellow);
				c.Panel.changeBorderColor(Color.Blue);
				c.Panel.changeLineWidth(3);
				c.Panel.changeLineStyle(DashStyle.Dash);
				c.Panel.changeShadow(true);
				c.Panel.changeOutline(oggOutlineType.SuperEllipse);
				c.Panel.changeBalloonTail(BalloonTailType.Curve);
				c.Panel.changeEndCapType(oggLineCapType.SolidRectangle);
				c.Panel.changeFix(true);
				c.Panel.Save(file);
				Assert.False(c.Tab.NeedSave);
				// The tab takes the file name without its .spg extension.
				Assert.Equal("speechegg-test-all", c.Tab.Name);
				c.Form.Dispose();

				Canvas opened = new Canvas(file);   // as from the command line
				Assert.Equal(13, opened.Panel.FigureCount);
				Assert.Equal("speechegg-test-all", opened.Tab.Name);
				Assert.False(opened.Tab.NeedSave);
				oggImage image = (oggImage)opened.Figures[12];
				Assert.Equal(Color.Red.ToArgb(), ((Bitmap)image.Image).GetPixel(1, 1).ToArgb());
				Assert.True(image.Fix);
				opened.Panel.Save(again);
				// Comparing the two saved texts catches any property lost or altered on load.
				Assert.Equal(File.ReadAllText(file), File.ReadAllText(again));
				opened.Form.Dispose();
			});
		}

		[Fact]
		public void SaveAsWritesIntoTheChosenFolderAndANewTabIsProposedThere()
		{
			UI.Run(delegate
			{
				string folder = temp("folder");
				Directory.CreateDirectory(folder);
				// Removing earlier results keeps the File.Exists checks meaningful on reruns;
				// File.Delete does nothing when a file is absent.
				File.Delete(Path.Combine(folder, "first.spg"));
				File.Delete(Path.Combine(folder, "New.spg"));
				Canvas c = new Canvas();
				c.Drop("Box", 10, 10);
				// FileName types the full path into the dialog's name box and presses Save.
				UI.ClosingDialogs(delegate { c.Menu("saveAsToolStripMenuItem"); }, UI.FileName(Path.Combine(folder, "first.spg")));
				Assert.True(File.Exists(Path.Combine(folder, "first.spg")));

				c.Menu("newToolStripMenuItem");
				oggChildPanel second = c.Field<oggChildPanel>("activeChild");
				second.AddFigure(new oggObject[] { oggObject.getObjectFromType(oggFigureType.Ellipse, second, new Point(), 0, 0) });
				// Pressing Save without typing a name must land New.spg in the folder used by the
				// previous Save As.
				UI.ClosingDialogs(delegate { c.Menu("saveToolStripMenuItem"); }, "Save");   // the proposed name as it is
				Assert.True(File.Exists(Path.Combine(folder, "New.spg")));
				c.Form.Dispose();
			});
		}

		[Fact]
		public void ADamagedFileShowsTheXmlErrorAndLeavesAnEmptyTab()
		{
			UI.Run(delegate
			{
				string file = temp("damaged.spg");
				// The XML stops inside an unclosed FIGURE element, so parsing fails.
				File.WriteAllText(file, "<?xml version=\"1.0\"?><SpeechEgg><FIGURES><FIGURE Name=\"Box\">");
				Canvas c = null;
				List<string> shown = UI.ClosingDialogs(delegate { c = new Canvas(); c.Form.Close(); });
				// Only the dialogs raised while opening the damaged file are kept in shown; those
				// from the first canvas are replaced.
				shown = UI.ClosingDialogs(delegate { c = new Canvas(file); });
				// The message starts with the localized XmlErrorCaption followed by the file name
				// without its folder.
				Assert.Contains(shown, s => s.StartsWith(oggResourceManager.GetString("XmlErrorCaption") + " speechegg-test-damaged.spg"));
				Assert.Equal(0, c.Panel.FigureCount);
				Assert.Equal("", c.Panel.FileName);
				File.Delete(temp("missing.spg"));
				// Load returns false for a missing file and reports it with FileErrorCaption.
				shown = UI.ClosingDialogs(delegate { Assert.False(c.Panel.Load(temp("missing.spg"))); });
				Assert.Contains(shown, s => s.StartsWith(oggResourceManager.GetString("FileErrorCaption") + " speechegg-test-missing.spg"));
				// The canvas stays usable after both failures.
				c.Drop("Box", 10, 10);
				Assert.Equal(1, c.Panel.FigureCount);
				c.Form.Dispose();
			});
		}

		[Fact]
		public void UndoAndRedoStepThroughTheChanges()
		{
			UI.Run(delegate
			{
				Canvas c = new Canvas();
				ToolStripMenuItem undo = c.Field<ToolStripMenuItem>("undoToolStripMenuItem");
				ToolStripMenuItem redo = c.Field<ToolStripMenuItem>("redoToolStripMenuItem");
				Assert.False(undo.Enabled);
				c.Drop("Box", 10, 10);
				// The pointer travels from (50,50) to (80,90), 30 right and 40 down, moving the
				// box from (10,10) to (40,50).
				c.Drag(50, 50, 80, 90);
				c.Menu("deleteToolStripMenuItem");
				Assert.Equal(0, c.Panel.FigureCount);

				// Each undo restores one change in reverse order: the delete, then the move, then
				// the drop.
				c.Menu("undoToolStripButton");
				Assert.Equal(new Point(40, 50), c.Figures[0].Position);
				c.Menu("undoToolStripMenuItem");
				Assert.Equal(new Point(10, 10), c.Figures[0].Position);
				Assert.True(redo.Enabled);
				c.Menu("undoToolStripMenuItem");
				Assert.Equal(0, c.Panel.FigureCount);
				Assert.False(undo.Enabled);

				c.Menu("redoToolStripMenuItem");
				// Two redos replay the drop and the move.
				c.Menu("redoToolStripButton");
				Assert.Equal(new Point(40, 50), c.Figures[0].Position);
				c.Drop("Ellipse", 100, 100);   // a new change ends the redo
				Assert.False(redo.Enabled);
				c.Menu("undoToolStripMenuItem");
				// The ellipse drop was undone so that a redo exists; setUndoPoint, reached through
				// the private undo field, must clear it.
				oggUndo steps = (oggUndo)typeof(oggChildPanel).GetField("undo", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(c.Panel);
				steps.setUndoPoint(c.Panel);   // so does an undo point taken from the canvas
				Assert.Equal(0, steps.RedoCount);
				c.Form.Dispose();
			});
		}

		[Fact]
		public void ClosingAChangedTabAsksWhetherToSave()
		{
			UI.Run(delegate
			{
				Canvas c = new Canvas();
				oggObject box = c.Drop("Box", 10, 10);
				c.Menu("newToolStripMenuItem");
				oggChildPanel second = c.Field<oggChildPanel>("activeChild");
				Assert.NotSame(c.Panel, second);
				second.AddFigure(new oggObject[] { oggObject.getObjectFromType(oggFigureType.Ellipse, second, new Point(), 0, 0) });

				// The confirm dialog is recorded as its title plus ": ", so its title is
				// ConfirmTitle; Cancel keeps the changed second tab open.
				List<string> asked = UI.ClosingDialogs(delegate { c.Menu("closeToolStripButton"); }, "Cancel");
				Assert.StartsWith(oggResourceManager.GetString("ConfirmTitle") + ":", asked[0]);
				Assert.False(second.IsDisposed);

				// No closes without saving, disposes the panel and makes the first tab active
				// again.
				UI.ClosingDialogs(delegate { c.Menu("closeToolStripButton"); }, "No");
				Assert.True(second.IsDisposed);
				Assert.Same(c.Panel, c.Field<oggChildPanel>("activeChild"));
				c.Panel.SelectAllFigures();
				c.Menu("deleteToolStripMenuItem");
				Assert.Equal(0, c.Panel.FigureCount);

				// Emptying the first tab is a change, so closing the form asks again and Cancel
				// leaves it open.
				UI.ClosingDialogs(c.Form.Close, "Cancel");
				Assert.False(c.Form.IsDisposed);
				c.Form.Dispose();
			});
		}
	}
}
