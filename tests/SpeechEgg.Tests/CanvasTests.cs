/*
 * Drives a main window's canvas through the Canvas helper. The tests check dropping figures from
 * the list, selecting by click and by rubber band, moving, resizing, deleting, locking and
 * restacking. Each test runs inside UI.Run and disposes its form at the end.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace pelveRio.Tests
{
	public class CanvasTests
	{
		[Fact]
		public void EachFigureListItemDropsItsFigureSelectedWhereItFalls()
		{
			UI.Run(delegate
			{
				Canvas c = new Canvas();
				foreach (ListViewItem item in StartTests.Find<ListView>(c.Form, "figureListView").Items)
				{
					oggObject fig = c.Drop(item.Text, 30, 40);
					// Each list item's text names its figure class without the ogg prefix, and the
					// new figure becomes the only selected one.
					Assert.Equal("ogg" + item.Text, fig.GetType().Name);
					Assert.Equal(new List<oggObject> { fig }, c.Panel.SelectedFigures);
					Assert.Equal(new Point(30, 40), fig.Position);
				}
				c.Drop("words from another program", 30, 40);
				c.Drop("None", 30, 40);
				// After the two extra drops there are 12 figures, and the tab is marked as needing
				// a save, shown by the star in its title.
				Assert.Equal(12, c.Panel.FigureCount);
				Assert.True(c.Tab.NeedSave);
				Assert.Equal("New*", c.Tab.Button.Text);
				c.Form.Dispose();
			});
		}

		[Fact]
		public void ClickSelectsTheTopmostFigureAndAClickOnEmptyCanvasClears()
		{
			UI.Run(delegate
			{
				Canvas c = new Canvas();
				oggObject back = c.Drop("Box", 10, 10);
				oggObject front = c.Drop("Ellipse", 60, 40);
				// The point lies inside the 160 x 100 box at (10,10) as well; the ellipse, dropped
				// later, is in front and wins.
				c.Click(100, 80);
				Assert.Equal(new List<oggObject> { front }, c.Panel.SelectedFigures);
				// This point is outside the ellipse, so the box behind it is chosen.
				c.Click(20, 20);
				Assert.Equal(new List<oggObject> { back }, c.Panel.SelectedFigures);
				c.Click(400, 300);
				Assert.Empty(c.Panel.SelectedFigures);
				c.Form.Dispose();
			});
		}

		[Fact]
		public void DraggingMovesAndTheCornerHandleResizes()
		{
			UI.Run(delegate
			{
				Canvas c = new Canvas();
				oggObject box = c.Drop("Box", 50, 50);
				// A drag from inside the box moves it by the drag offset of (30,20), so (50,50)
				// becomes (80,70).
				c.Drag(100, 100, 130, 120);
				Assert.Equal(new Point(80, 70), box.Position);
				// the bottom-right handle sits just outside the corner of the 160 x 100 box
				c.Drag(80 + 164, 70 + 104, 80 + 204, 70 + 124);
				// Dragging the handle 40 right and 20 down grows the box from 160 x 100 to 200 x
				// 120 without moving its top-left.
				Assert.Equal(new Size(200, 120), box.Size);
				Assert.Equal(new Point(80, 70), box.Position);
				c.Form.Dispose();
			});
		}

		[Fact]
		public void DraggingALineEndReshapesOnlyThatEnd()
		{
			UI.Run(delegate
			{
				Canvas c = new Canvas();
				oggObject line = c.Drop("Line", 50, 50);   // from (50, 150) to (210, 50)
				c.Drag(210, 50, 260, 30);
				// The other end stays at (50,150), so the bounds run from 50 to 260 across and
				// from 30 to 150 down.
				Assert.Equal(new Rectangle(50, 30, 210, 120), line.Bounds);
				line.Position = new Point(100, 100);   // the whole line goes there, reshaped end and all
				Assert.Equal(new Rectangle(100, 100, 210, 120), line.Bounds);
				c.Form.Dispose();
			});
		}

		[Fact]
		public void DraggingOnEmptyCanvasSelectsTheFiguresTheRectangleMeets()
		{
			UI.Run(delegate
			{
				Canvas c = new Canvas();
				oggObject a = c.Drop("Box", 10, 10);
				oggObject b = c.Drop("RoundBox", 200, 10);
				c.Drop("Ellipse", 10, 200);
				c.Click(450, 350);
				// A right-to-left drag from (400,5) to (100,50) meets both top figures but not the
				// ellipse at (10,200).
				c.Drag(400, 5, 100, 50);
				Assert.Equal(new List<oggObject> { a, b }, c.Panel.SelectedFigures);
				c.Form.Dispose();
			});
		}

		[Fact]
		public void DeleteRemovesTheSelectionAndLockStopsMovesAndChanges()
		{
			UI.Run(delegate
			{
				Canvas c = new Canvas();
				oggObject a = c.Drop("Box", 10, 10);
				c.Drop("Ellipse", 200, 10);
				// Deletes the selection, which is the ellipse dropped last.
				c.Menu("deleteToolStripMenuItem");
				Assert.Equal(new List<oggObject> { a }, c.Figures);

				c.Click(50, 50);
				c.Menu("fixToolStripMenuItem");
				Assert.True(a.Fix);
				c.Tab.NeedSave = false;   // as saved: dragging a locked figure is no change
				c.Drag(50, 50, 90, 90);
				Assert.Equal(new Point(10, 10), a.Position);
				Assert.False(c.Tab.NeedSave);
				c.Menu("fixToolStripMenuItem");
				// Toggling the menu again unlocks the box, and the same 40-pixel drag moves it
				// from (10,10) to (50,50).
				c.Drag(50, 50, 90, 90);
				Assert.Equal(new Point(50, 50), a.Position);
				c.Form.Dispose();
			});
		}

		[Fact]
		public void OrderCommandsRestackTheSelection()
		{
			UI.Run(delegate
			{
				Canvas c = new Canvas();
				oggObject a = c.Drop("Box", 10, 10);
				oggObject b = c.Drop("Box", 20, 10);
				oggObject d = c.Drop("Box", 30, 10);
				c.Panel.SelectAllFigures();
				Assert.Equal(3, c.Panel.SelectedFigures.Count);

				c.Click(400, 300);
				c.Click(25, 60);   // b is in front of a there
				Assert.Equal(new List<oggObject> { b }, c.Panel.SelectedFigures);
				// To front moves b to the end of the list, which is the top of the stack, and to
				// back moves it to the start. Forward and backward each move it one place.
				c.Menu("bringUpToFrontToolStripMenuItem");
				Assert.Equal(new List<oggObject> { a, d, b }, c.Figures);
				c.Menu("bringToBackToolStripMenuItem");
				Assert.Equal(new List<oggObject> { b, a, d }, c.Figures);
				c.Menu("bringForwardToolStripMenuItem");
				Assert.Equal(new List<oggObject> { a, b, d }, c.Figures);
				c.Menu("sendBackwardToolStripMenuItem");
				Assert.Equal(new List<oggObject> { b, a, d }, c.Figures);
				c.Form.Dispose();
			});
		}
	}
}
