/*
 * An undo and redo history of whole-panel snapshots, kept on two stacks. Recording a new point
 * clears the redo stack. Undo and Redo each push the panel's current state onto the other stack
 * before restoring the popped snapshot, so calling them in turn moves back and forth.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;

namespace pelveRio
{
	class oggUndo
	{
		private Stack<oggSerializablePanel> undo = new Stack<oggSerializablePanel>();
		private Stack<oggSerializablePanel> redo = new Stack<oggSerializablePanel>();

		public void setUndoPoint(oggChildPanel panel)
		{
			// The snapshot is taken before the change, so popping it brings back the earlier
			// state.
			oggSerializablePanel temp = panel.Serialize();

			// Any new edit drops the redo history, because those states no longer follow from the
			// current one.
			redo.Clear();
			undo.Push(temp);
		}

		public void setUndoPoint(oggSerializablePanel pobj)
		{
			redo.Clear();
			undo.Push(pobj);
		}

		public void Undo(oggChildPanel panel)
		{
			// If the undo stack is empty, nothing happens and the redo stack is left as it is.
			if (undo.Count > 0)
			{
				redo.Push(panel.Serialize());

				oggSerializablePanel obj = undo.Pop();
				panel.Deserialize(obj);
			}
		}

		public void Redo(oggChildPanel panel)
		{
			if (redo.Count > 0)
			{
				undo.Push(panel.Serialize());

				oggSerializablePanel obj = redo.Pop();
				panel.Deserialize(obj);
			}
		}
		public int UndoCount
		{
			get
			{
				return undo.Count;
			}
		}

		public int RedoCount
		{
			get
			{
				return redo.Count;
			}
		}
	}
}
