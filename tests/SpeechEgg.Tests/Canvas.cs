using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace pelveRio.Tests
{
	/// <summary>
	/// Drives the active canvas of a main window the way the mouse and the figure list do.
	/// </summary>
	internal class Canvas
	{
		public readonly mainForm Form;
		public readonly oggChildPanel Panel;

		public Canvas(params string[] args)
		{
			Form = UI.NewForm(args);
			// The canvas is the first child of the control named mainPanel.
			Panel = (oggChildPanel)StartTests.Find<Panel>(Form, "mainPanel").Controls[0];
		}

		public List<oggObject> Figures
		{
			// The private figure list runs from back to front: the last entry is drawn on top and
			// wins hit tests.
			get { return (List<oggObject>)typeof(oggChildPanel).GetField("figures", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Panel); }
		}

		/// <summary>Drops a figure-list item's text at (x, y) of the canvas.</summary>
		public oggObject Drop(string text, int x, int y)
		{
			Point screen = Panel.PointToScreen(new Point(x, y));
			// DragEventArgs carries screen coordinates, so the canvas point is converted first.
			call("OnDragDrop", new DragEventArgs(new DataObject(DataFormats.Text, text), 0, screen.X, screen.Y, DragDropEffects.Move, DragDropEffects.Move));
			// A dropped figure is appended, so it is the last entry.
			return Figures[Figures.Count - 1];
		}

		/// <summary>Paints the canvas, as the screen does before the user points at it.</summary>
		public void Paint()
		{
			using (Bitmap bmp = new Bitmap(Panel.Width, Panel.Height))
			{
				Panel.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
			}
		}

		public void Click(int x, int y, MouseButtons button = MouseButtons.Left)
		{
			// Hit tests use the paths laid down by drawing, so the canvas is painted before every
			// click and drag.
			Paint();
			call("OnMouseDown", new MouseEventArgs(button, 1, x, y, 0));
			call("OnMouseUp", new MouseEventArgs(button, 1, x, y, 0));
		}

		public void Drag(int x, int y, int toX, int toY)
		{
			Paint();
			call("OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
			// A midway move before the final one, as a real drag sends several moves.
			call("OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, (x + toX) / 2, (y + toY) / 2, 0));
			call("OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, toX, toY, 0));
			call("OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, toX, toY, 0));
		}

		public oggFileTab Tab
		{
			get { return (oggFileTab)typeof(oggChildPanel).GetField("fileTab", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Panel); }
		}

		/// <summary>Clicks a menu item or tool-bar button of the main window.</summary>
		public void Menu(string name)
		{
			((ToolStripItem)typeof(mainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form)).PerformClick();
		}

		public T Field<T>(string name)
		{
			return (T)typeof(mainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
		}

		private void call(string method, object args)
		{
			// The On* handlers are protected, so they are reached by reflection on Control.
			typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Panel, new object[] { args });
		}
	}
}
