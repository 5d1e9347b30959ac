using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace pelveRio
{
	/// <summary>
	/// 図形を置いて編集するキャンバス。ファイルタブごとにひとつある
	/// </summary>
	internal class oggChildPanel : Panel
	{
		protected oggFileTab fileTab;
		protected string fileName = string.Empty;
		protected bool license;

		/// <summary>
		/// 図形（後ろにあるものほど前面）
		/// </summary>
		protected List<oggObject> figures = new List<oggObject>();
		protected List<oggObject> selectedFigures = new List<oggObject>();
		protected oggUndo undo = new oggUndo();

		/// <summary>
		/// ドラッグで動かす図形、範囲選択中の矩形
		/// </summary>
		protected List<oggObject> movingFigures = new List<oggObject>();
		protected bool moved;
		protected bool rangeSelecting;
		protected Point downPosition;
		protected Point lastPosition;
		protected Pen rangePen = new Pen(Color.Gray, 1);

		public oggChildPanel()
		{
			BackColor = Color.White;
			DoubleBuffered = true;
			AllowDrop = true;
			rangePen.DashStyle = DashStyle.Dot;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (oggObject fig in figures)
				{
					fig.Dispose();
				}
				figures.Clear();
				rangePen.Dispose();
			}
			base.Dispose(disposing);
		}

		#region 描画

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			foreach (oggObject fig in figures)
			{
				fig.Draw(e.Graphics);
			}
			// The range rectangle is drawn in client coordinates, so it must not use any transform
			// a figure left on the Graphics.
			e.Graphics.ResetTransform();
			if (rangeSelecting)
			{
				e.Graphics.DrawRectangle(rangePen, getRange());
			}
		}

		/// <summary>
		/// キャンバスの大きさを表示領域に合わせる
		/// </summary>
		public void computePanelSize()
		{
			if (Parent != null)
			{
				Size = new Size(Parent.Width - 1, Parent.Height - 2);
			}
		}

		#endregion

		#region マウス操作

		protected override void OnDragEnter(DragEventArgs drgevent)
		{
			base.OnDragEnter(drgevent);
			// Only text data is accepted, because a drop carries a figure type name.
			if (drgevent.Data.GetDataPresent(DataFormats.Text))
			{
				drgevent.Effect = DragDropEffects.Move;
			}
		}

		/// <summary>
		/// 図形リストから落とされた名前の図形を作る
		/// </summary>
		protected override void OnDragDrop(DragEventArgs drgevent)
		{
			base.OnDragDrop(drgevent);
			// ほかのアプリから落とされた文章など、図形の名前でないものは図形にしない
			string name = (string)drgevent.Data.GetData(DataFormats.Text);
			if (!Enum.IsDefined(typeof(oggFigureType), name))
			{
				return;
			}
			oggFigureType type = (oggFigureType)Enum.Parse(typeof(oggFigureType), name);
			oggObject fig = oggObject.getObjectFromType(type, this, PointToClient(new Point(drgevent.X, drgevent.Y)), 0, 0);
			if (fig != null)
			{
				AddFigure(new oggObject[] { fig });
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			oggObject fig = getFigureAt(e.Location);
			// Holding Shift or Control adds to the selection instead of replacing it.
			bool add = (ModifierKeys & (Keys.Shift | Keys.Control)) != Keys.None;

			if (e.Button == MouseButtons.Right)
			{
				if (fig == null)
				{
					ClearSelectedFigure();
					oggBroker.mainForm.ShowPanelContextMenu();
				}
				else
				{
					// Right-clicking a selected figure keeps the multi-selection, so the context
					// menu acts on all of them.
					if (!selectedFigures.Contains(fig))
					{
						selectFigure(fig, false);
					}
					oggBroker.mainForm.ShowFigureContextMenu();
				}
				return;
			}
			if (e.Button != MouseButtons.Left)
			{
				return;
			}

			// Both points start equal, so the range begins with zero size.
			downPosition = lastPosition = e.Location;
			moved = false;
			movingFigures.Clear();
			if (fig == null)
			{
				if (!add)
				{
					ClearSelectedFigure();
				}
				rangeSelecting = true;
				return;
			}

			// Clicking a figure that is already selected keeps the whole selection, so all
			// selected figures can be dragged together.
			if (!selectedFigures.Contains(fig))
			{
				selectFigure(fig, add);
			}
			// 選択中の図形のハンドル・コントローラをつかんだらその図形だけを変形する
			if (fig.MouseDown(e.Location))
			{
				movingFigures.Add(fig);
			}
			else
			{
				movingFigures.AddRange(selectedFigures);
			}
			Invalidate();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (rangeSelecting)
			{
				Invalidate();
			}
			else if (movingFigures.Count > 0)
			{
				// 固定した図形だけなら動かないので、変更にしない
				if (!moved && movingFigures.Exists(delegate(oggObject f) { return !f.Fix; }))
				{
					setUndoPoint();
					moved = true;
				}
				foreach (oggObject fig in movingFigures)
				{
					if (!fig.Fix)
					{
						// Both the pointer position and the step since the last event are passed.
						// lastPosition is updated after every move event so the steps add up to
						// the whole drag.
						fig.Move(e.X, e.Y, e.X - lastPosition.X, e.Y - lastPosition.Y);
					}
				}
				Invalidate();
			}
			else
			{
				// Reset to the default first, then each hovered figure may set its own cursor. The
				// last selected figure's choice wins and is kept on the panel.
				Cursor.Current = Cursors.Default;
				foreach (oggObject fig in selectedFigures)
				{
					fig.Hover(e.Location);
				}
				Cursor = Cursor.Current;
			}
			lastPosition = e.Location;
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (rangeSelecting)
			{
				rangeSelecting = false;
				Rectangle range = getRange();
				foreach (oggObject fig in figures)
				{
					// Range selection adds to the existing selection. Already selected figures are
					// skipped so that none is listed twice.
					if (!selectedFigures.Contains(fig) && fig.Intersect(range))
					{
						fig.Selecting = true;
						selectedFigures.Add(fig);
					}
				}
				reportSelection();
			}
			foreach (oggObject fig in movingFigures)
			{
				fig.MouseUp();
			}
			movingFigures.Clear();
			// The file is marked changed only when the drag actually moved a figure that is not
			// fixed.
			if (moved)
			{
				changed();
			}
			Invalidate();
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			editText();
		}

		/// <summary>
		/// 指定位置にある一番前の図形
		/// </summary>
		private oggObject getFigureAt(Point pos)
		{
			// Later figures are drawn on top, so searching from the end finds the front-most
			// figure.
			for (int i = figures.Count - 1; i >= 0; i--)
			{
				if (figures[i].Contains(pos))
				{
					return figures[i];
				}
			}
			return null;
		}

		private Rectangle getRange()
		{
			// Normalized so width and height are never negative, whatever the drag direction. For
			// example, down (50,40) and last (10,60) give (10,40,40,20).
			return new Rectangle(Math.Min(downPosition.X, lastPosition.X), Math.Min(downPosition.Y, lastPosition.Y),
				Math.Abs(downPosition.X - lastPosition.X), Math.Abs(downPosition.Y - lastPosition.Y));
		}

		#endregion

		#region 選択

		private void selectFigure(oggObject fig, bool add)
		{
			if (!add)
			{
				ClearSelectedFigure();
			}
			fig.Selecting = true;
			selectedFigures.Add(fig);
			reportSelection();
		}

		public void ClearSelectedFigure()
		{
			foreach (oggObject fig in selectedFigures)
			{
				fig.LostFocus();
			}
			selectedFigures.Clear();
			reportSelection();
		}

		public void SelectAllFigures()
		{
			foreach (oggObject fig in figures)
			{
				fig.Selecting = true;
			}
			// The selection is a copy, so later changes to figures do not change it.
			selectedFigures = new List<oggObject>(figures);
			reportSelection();
			Invalidate();
		}

		private void reportSelection()
		{
			oggBroker.mainForm.changeActiveObject(selectedFigures);
		}

		#endregion

		#region 編集

		public void AddFigure(oggObject[] figs)
		{
			setUndoPoint();
			ClearSelectedFigure();
			foreach (oggObject fig in figs)
			{
				figures.Add(fig);
				fig.Selecting = true;
				selectedFigures.Add(fig);
			}
			reportSelection();
			changed();
		}

		public void RemoveSelectedFigure()
		{
			if (selectedFigures.Count == 0)
			{
				// With an empty selection, no undo point is saved and the file is not marked
				// changed.
				return;
			}
			setUndoPoint();
			foreach (oggObject fig in selectedFigures)
			{
				figures.Remove(fig);
				fig.Dispose();
			}
			selectedFigures.Clear();
			reportSelection();
			changed();
		}

		public RichTextBox getActiveRichTextBox()
		{
			foreach (oggObject fig in selectedFigures)
			{
				if (fig is oggIHaveText && ((oggIHaveText)fig).RichTextBoxControl != null)
				{
					return ((oggIHaveText)fig).RichTextBoxControl;
				}
			}
			return null;
		}

		public void editText()
		{
			foreach (oggObject fig in selectedFigures)
			{
				if (fig is oggIHaveText)
				{
					// Only the first selected text figure is edited. The undo point is saved
					// before editing starts.
					setUndoPoint();
					changed();
					((oggIHaveText)fig).editText();
					return;
				}
			}
		}

		/// <summary>
		/// 選択中の図形のうち、Tを持つものに変更を加える
		/// </summary>
		private void changeSelected<T>(Action<T> change) where T : class
		{
			if (selectedFigures.Count == 0)
			{
				return;
			}
			// The undo point is saved and the file marked changed even when no selected figure
			// implements T.
			setUndoPoint();
			foreach (oggObject fig in selectedFigures)
			{
				if (fig is T)
				{
					change(fig as T);
				}
			}
			changed();
		}

		public void replaceFont(Font font) { changeSelected<oggIHaveText>(delegate(oggIHaveText f) { f.replaceFont(font); }); }
		public void changeTextColor(Color color) { changeSelected<oggIHaveText>(delegate(oggIHaveText f) { f.TextColor = color; }); }
		public void changeFontStyle(FontStyle style) { changeSelected<oggIHaveText>(delegate(oggIHaveText f) { f.FontStyle = style; }); }
		public void changeFontSize(float size) { changeSelected<oggIHaveText>(delegate(oggIHaveText f) { f.FontSize = size; }); }
		public void changeFontFamily(FontFamily family) { changeSelected<oggIHaveText>(delegate(oggIHaveText f) { f.FontFamily = family; }); }
		public void changeHorizontalAlignment(HorizontalAlignment align) { changeSelected<oggIHaveText>(delegate(oggIHaveText f) { f.HorizontalAlignment = align; }); }
		public void changeBackColor(Color color) { changeSelected<oggIHaveBackground>(delegate(oggIHaveBackground f) { f.BackColor = color; }); }
		public void changeBorderColor(Color color) { changeSelected<oggIHaveBorder>(delegate(oggIHaveBorder f) { f.BorderColor = color; }); }
		public void changeLineWidth(float width) { changeSelected<oggIHaveBorder>(delegate(oggIHaveBorder f) { f.BorderWidth = width; }); }
		public void changeLineStyle(DashStyle style) { changeSelected<oggIHaveBorder>(delegate(oggIHaveBorder f) { f.BorderDashStyle = style; }); }
		public void changeStartCapType(oggLineCapType type) { changeSelected<oggIHaveCap>(delegate(oggIHaveCap f) { f.StartCustomLineCap = type; }); }
		public void changeEndCapType(oggLineCapType type) { changeSelected<oggIHaveCap>(delegate(oggIHaveCap f) { f.EndCustomLineCap = type; }); }
		public void changeOutline(oggOutlineType type) { changeSelected<oggIHaveOutline>(delegate(oggIHaveOutline f) { f.OutlineType = type; }); }
		public void changeBalloonTail(BalloonTailType type) { changeSelected<oggIHaveTail>(delegate(oggIHaveTail f) { f.TailType = type; }); }
		public void changeShadow(bool shadow) { changeSelected<oggIHaveShadow>(delegate(oggIHaveShadow f) { f.Shadow = shadow; }); }
		public void changeFix(bool fix) { changeSelected<oggObject>(delegate(oggObject f) { f.Fix = fix; }); }

		/// <summary>
		/// 背景は塗りの、線は線の不透明度を変える
		/// </summary>
		public void changeOpacity(int opacity)
		{
			changeSelected<oggObject>(delegate(oggObject f)
			{
				// A figure with both a background and a border gets the same opacity on both.
				if (f is oggIHaveBackground) ((oggIHaveBackground)f).Opacity = opacity;
				if (f is oggIHaveBorder) ((oggIHaveBorder)f).BorderOpacity = opacity;
			});
		}

		#endregion

		#region 順序

		public void FigureBringToFront()
		{
			reorder(delegate(List<oggObject> rest, List<oggObject> moving) { rest.AddRange(moving); return rest; });
		}

		public void FigureSendToBack()
		{
			reorder(delegate(List<oggObject> rest, List<oggObject> moving) { moving.AddRange(rest); return moving; });
		}

		public void FigureBringForward()
		{
			setUndoPoint();
			// Loop from the top down so that a run of selected figures rises together. With [A,
			// B*, C*, D], C swaps with D first, then B swaps into the freed place, giving [A, D,
			// B*, C*]. Looping upward would leave B stuck behind C.
			for (int i = figures.Count - 2; i >= 0; i--)
			{
				swapIfSelected(i, i + 1);
			}
			changed();
		}

		public void FigureSendBackward()
		{
			setUndoPoint();
			// Loop from the bottom up for the same reason as in FigureBringForward, so that a run
			// of selected figures sinks one step together.
			for (int i = 1; i < figures.Count; i++)
			{
				swapIfSelected(i, i - 1);
			}
			changed();
		}

		/// <summary>
		/// iの図形が選択されていて隣が選択されていなければ入れ替える
		/// </summary>
		private void swapIfSelected(int i, int next)
		{
			// No swap happens when the neighbour is also selected. Selected figures therefore
			// never pass each other, and their relative order stays the same.
			if (selectedFigures.Contains(figures[i]) && !selectedFigures.Contains(figures[next]))
			{
				oggObject fig = figures[i];
				figures[i] = figures[next];
				figures[next] = fig;
			}
		}

		private void reorder(Func<List<oggObject>, List<oggObject>, List<oggObject>> join)
		{
			setUndoPoint();
			// FindAll keeps list order, so both groups keep their stacking order. Only the list
			// reference is replaced, and selectedFigures still holds the same objects.
			figures = join(figures.FindAll(delegate(oggObject f) { return !selectedFigures.Contains(f); }),
				figures.FindAll(delegate(oggObject f) { return selectedFigures.Contains(f); }));
			changed();
		}

		#endregion

		#region 元に戻す・ファイル

		private void setUndoPoint()
		{
			// This must be called before the change, because it stores the current state as the
			// point to return to.
			undo.setUndoPoint(Serialize());
			updateUndoRedoTool();
		}

		/// <summary>
		/// 変更を描画し、保存が必要な印をつける
		/// </summary>
		private void changed()
		{
			fileTab.NeedSave = true;
			oggBroker.mainForm.updateSaveMenu();
			Invalidate();
		}

		public void Undo()
		{
			undo.Undo(this);
			updateUndoRedoTool();
			changed();
		}

		public void Redo()
		{
			undo.Redo(this);
			updateUndoRedoTool();
			changed();
		}

		public void updateUndoRedoTool()
		{
			mainForm form = oggBroker.mainForm;
			form.undoToolStripMenuItem.Enabled = form.undoToolStripButton.Enabled = (undo.UndoCount > 0);
			form.redoToolStripMenuItem.Enabled = form.redoToolStripButton.Enabled = (undo.RedoCount > 0);
		}

		public oggSerializablePanel Serialize()
		{
			oggSerializablePanel sPanel = new oggSerializablePanel();
			sPanel.BackColor = BackColor;
			foreach (oggObject fig in figures)
			{
				sPanel.figures.Add(fig.ToSerialize());
			}
			return sPanel;
		}

		/// <summary>
		/// キャンバスの図形をシリアライズされた図形と置き換える
		/// </summary>
		public void Deserialize(oggSerializablePanel sPanel)
		{
			// The selection is cleared first so that no disposed figure stays selected. The empty
			// selection is reported at the end.
			selectedFigures.Clear();
			foreach (oggObject fig in figures)
			{
				fig.Dispose();
			}
			figures.Clear();
			foreach (oggSerializableObject sObj in sPanel.figures)
			{
				oggObject fig = oggObject.getObjectFromType(sObj.FigureType, this, sObj.position, sObj.width, sObj.height);
				// Position and size are given at creation, and the remaining properties are
				// restored afterwards.
				fig.FromSerialize(sObj);
				figures.Add(fig);
			}
			reportSelection();
			Invalidate();
		}

		public void Save()
		{
			Save(fileName);
		}

		public void Save(string name)
		{
			new oggXmlWriter().Save(name, this);
			// If the writer throws, the file name and the save flag stay unchanged.
			FileName = name;
			fileTab.Name = Path.GetFileNameWithoutExtension(name);
			fileTab.NeedSave = false;
			oggBroker.mainForm.updateSaveMenu();
		}

		public bool Load(string name)
		{
			if (!new oggXmlReader().Load(name, this))
			{
				// When loading fails, FileName keeps its old value.
				return false;
			}
			FileName = name;
			return true;
		}

		#endregion

		#region プロパティ

		public oggFileTab FileTab
		{
			set { fileTab = value; }
		}

		public bool License
		{
			set { license = value; }
		}

		public string FileName
		{
			get { return fileName; }
			set { fileName = value; }
		}

		public int FigureCount
		{
			get { return figures.Count; }
		}

		public List<oggObject> SelectedFigures
		{
			get { return selectedFigures; }
		}

		/// <summary>
		/// 全図形の画像範囲を合わせた範囲
		/// </summary>
		public Rectangle ImageBound
		{
			get { return new oggAggregation(figures).ImageBounds; }
		}

		#endregion
	}
}
