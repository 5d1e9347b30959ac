/*
 * Base for every canvas figure. It stores the position, size, selection state and lock flag, and
 * declares the drawing, hit-testing, mouse and serialization members that each figure implements.
 * CopySerialize and FromSerialize move the shared fields to and from a serializable object. The
 * factory maps a figure type to a new instance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace pelveRio {
	/// <summary>
	/// キャンバスに置かれるすべての図形の基底クラス
	/// </summary>
	internal abstract class oggObject {
		protected Point position;
		protected int width;
		protected int height;
		protected bool selecting;
		/// <summary>
		/// Backs Fix; the flag is carried through Clone and both serialization methods.
		/// </summary>
		protected bool fixMove;

		public abstract void Dispose();
		public abstract oggObject Clone();
		public abstract oggSerializableObject ToSerialize();

		public abstract void Hover(Point pos);
		public abstract bool MouseDown(Point pos);
		public abstract bool Click(Point pos);
		public abstract void MouseUp();
		public abstract bool Contains(Point pos);
		public abstract bool Intersect(Rectangle rect);
		public abstract void LostFocus();
		public abstract void Move(int mouseX, int mouseY, int dx, int dy);
		public abstract void Draw(Graphics g);
		public abstract void DrawImage(Graphics g);

		/// <summary>
		/// Subclasses construct the copy themselves and then call this to carry over state the
		/// constructor does not set. Overrides should call base so that fixMove is kept.
		/// </summary>
		protected virtual void Clone(oggObject obj) {
			obj.fixMove = this.fixMove;
		}

		/// <summary>
		/// Serializeオブジェクトに共通の値を書き込む
		/// </summary>
		public virtual void CopySerialize(oggSerializableObject obj) {
			// Reads through the properties, so subclass overrides of Position, Width and Height
			// decide what is saved.
			obj.position = this.Position;
			obj.width = this.Width;
			obj.height = this.Height;
			obj.fix = this.fixMove;
		}

		/// <summary>
		/// Serializeオブジェクトから共通の値を読み込む
		/// </summary>
		public virtual void FromSerialize(oggSerializableObject obj) {
			// Writes the fields directly, bypassing the property setters, so any work a subclass
			// does in those setters is not run here.
			this.position = obj.position;
			this.width = obj.width;
			this.height = obj.height;
			this.fixMove = obj.fix;
		}

		public abstract Point Position { get; set; }
		public abstract Rectangle Bounds { get; }
		public abstract Rectangle ImageBounds { get; }

		public virtual int Width {
			get { return this.width; }
			set { this.width = value; }
		}
		public virtual int Height {
			get { return this.height; }
			set { this.height = value; }
		}
		public virtual Size Size {
			get { return new Size(this.width, this.height); }
			set {
				this.width = value.Width;
				this.height = value.Height;
			}
		}
		public virtual bool Selecting {
			get { return this.selecting; }
			set { this.selecting = value; }
		}

		/// <summary>
		/// 固定（移動・変形の禁止）
		/// </summary>
		public bool Fix {
			get { return this.fixMove; }
			set { this.fixMove = value; }
		}

		/// <summary>
		/// 図形の種類から図形を作る
		/// </summary>
		public static oggObject getObjectFromType(oggFigureType type, Control parent, Point pos, int width, int height) {
			// Every case passes the same position and size to the constructor. A type not listed
			// returns null, which callers have to handle.
			switch(type) {
			case oggFigureType.Text:
				return new oggText(parent, pos, width, height);
			case oggFigureType.Line:
				return new oggLine(parent, pos, width, height);
			case oggFigureType.Image:
				return new oggImage(parent, pos, width, height);
			case oggFigureType.Box:
				return new oggBox(parent, pos, width, height);
			case oggFigureType.Ellipse:
				return new oggEllipse(parent, pos, width, height);
			case oggFigureType.SuperEllipse:
				return new oggSuperEllipse(parent, pos, width, height);
			case oggFigureType.ThinkShout:
				return new oggThinkShout(parent, pos, width, height);
			case oggFigureType.ShoutA:
				return new oggShoutA(parent, pos, width, height);
			case oggFigureType.ShoutB:
				return new oggShoutB(parent, pos, width, height);
			case oggFigureType.RoundBox:
				return new oggRoundBox(parent, pos, width, height);
			case oggFigureType.RoundBoxBalloon:
				return new oggRoundBoxBalloon(parent, pos, width, height);
			case oggFigureType.EllipseBalloon:
				return new oggEllipseBalloon(parent, pos, width, height);
			case oggFigureType.ThinkBalloon:
				return new oggThinkBalloon(parent, pos, width, height);
			case oggFigureType.HandWriting:
				return new oggHandWriting(parent, pos, width, height);
			default:
				return null;
			}
		}
	}
}
