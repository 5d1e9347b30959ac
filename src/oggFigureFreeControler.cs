/*
 * Draws a filled, outlined control figure of one of several shapes centred on its position, and
 * tests whether a point falls inside it. The outline path is built in local coordinates from 0 to
 * size, and is rebuilt when Shape, Size or Position is set or a serialized object is loaded. Draw
 * offsets the graphics onto the figure and stores the reverse offset in transform. Contains uses
 * that stored offset, so hit tests follow the most recent Draw.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace pelveRio {
	class oggFigureFreeControler : oggFigureControler {
		protected int			size;		// 大きさ
		protected oggGraphicsPath	path;		// 描画パス
		protected SolidBrush		backBrush;	// 塗りつぶし
		protected Pen			pathPen;	// ペン
		protected oggControlShape	shape;		// 形

		/// <summary>
		/// Maps screen points into the path's local space. Only Draw sets it, so it stays the
		/// identity matrix until the first Draw.
		/// </summary>
		protected Matrix	transform	= new Matrix();

		public oggFigureFreeControler (Point pos, int _length, int _size, Color _color, float val) : base () {
			position	= pos;
			size		= _size;
			backBrush	= new SolidBrush (_color);
			pathPen		= new Pen (Color.DimGray, 1);
			path		= new oggGraphicsPath ();
			// The path is built with the shape field's default value, since no shape is passed in.
			// Setting Shape afterwards rebuilds it.
			writePath ();
		}

		public override void Dispose () {
			path.Dispose ();
			backBrush.Dispose ();
			pathPen.Dispose ();
			transform.Dispose ();
		}

		// シリアライズ用のオブジェクトを返す
		public oggSerializableFigureFreeControl getSerializeObject () {
			oggSerializableFigureFreeControl newObj = new oggSerializableFigureFreeControl ();
			newObj.position		= position;
			newObj.size		= size;
			newObj.backColor	= backBrush.Color;
			newObj.shape		= shape;
			return newObj;
		}

		public void setSerializeObject (oggSerializableFigureFreeControl obj) {
			position		= obj.position;
			size			= obj.size;
			backBrush.Color		= obj.backColor;
			shape			= obj.shape;
			writePath ();
		}

		// フィールドのコピー
		public override void CopyFrom (oggFigureControler obj) {
			base.CopyFrom (obj);
			if (obj is oggFigureFreeControler) {
				size		= ((oggFigureFreeControler)obj).size;
				// 今持っているものは置き換える前に捨てる
				path.Dispose ();
				backBrush.Dispose ();
				pathPen.Dispose ();
				transform.Dispose ();
				// Each resource is cloned so the two figures never share disposable objects. Shape
				// is copied as a value, and the cloned path already matches it, so no rebuild is
				// needed.
				path		= (oggGraphicsPath)((oggFigureFreeControler)obj).path.Clone ();
				backBrush	= (SolidBrush)((oggFigureFreeControler)obj).backBrush.Clone ();
				pathPen		= (Pen)((oggFigureFreeControler)obj).pathPen.Clone ();
				shape		= ((oggFigureFreeControler)obj).shape;
				transform	= ((oggFigureFreeControler)obj).transform.Clone ();
			}
		}

		// 複製
		public override oggFigureControler Clone () {
			// These constructor arguments only fill a placeholder. CopyFrom then replaces its
			// path, brush, pen, shape and transform with clones of this figure's.
			oggFigureFreeControler newObj = new oggFigureFreeControler (position, 0, size, backBrush.Color, 0);
			newObj.CopyFrom (this);
			return newObj;
		}

		// 座標指定移動
		public override void Move (int px, int py, int dx, int dy) {
			// Only the absolute coordinates are used. The path is in local space, so moving needs
			// no rebuild, and listeners learn of the change through OnValueChange.
			position.X = px;
			position.Y = py;
			OnValueChange (new EventArgs ());
		}

		// 座標が入ってるかを判定
		public override bool Contains	(Point pos) {
			if (!enabled) {
				return false;				
			}
			Point[]	p = new Point[1];
			p[0] = pos;
			// Example: position (100,50) and size 20 give a transform of (-90,-40), so a click at
			// (95,45) is tested as (5,5), which lies inside the rectangle.
			transform.TransformPoints	(p);
			return path.IsVisible		(p[0]);
		}

		// 描画
		public override void Draw	(Graphics g) {
			if (!enabled) {
				return;
			}
			g.SmoothingMode = SmoothingMode.AntiAlias;

			Matrix	prevMat		= g.Transform;
			// Halving uses integer division. For size 9 the offset is 4, so the figure spans
			// position-4 to position+5.
			g.TranslateTransform (position.X - size / 2, position.Y - size / 2);

			transform.Reset ();
			transform.Translate (-position.X + size / 2, -position.Y + size / 2);

			g.FillPath (backBrush, path.GraphicsPath);
			g.DrawPath (pathPen,   path.GraphicsPath);

			// Restoring the saved matrix keeps this offset from affecting later drawing on the
			// same Graphics.
			g.Transform = prevMat;
		}

		public void writePath () {
			selectPath ();
		}

		private void selectPath () {
			path.Reset ();
			path.StartFigure ();
			// A value matching no case leaves the path empty, so nothing is drawn and Contains
			// returns false.
			switch (shape) {
			case oggControlShape.Rectangle:
				path.AddRectangle (new Rectangle (0, 0, size, size));
				break;
			case oggControlShape.Diamond:
				Point [] Diamond	= new Point [4];
				Diamond	[0] = new Point (size / 2, 0);
				Diamond	[1] = new Point (size, size / 2);
				Diamond	[2] = new Point (size / 2, size);
				Diamond	[3] = new Point (0, size / 2);
				path.AddPolygon (Diamond);
				break;
			case oggControlShape.Circle:
				path.AddEllipse (new Rectangle (0, 0, size, size));
				break;
			case oggControlShape.upperTriangle:
				Point [] UpperTri	= new Point [3];
				UpperTri	[0] = new Point (size / 2, 0);
				UpperTri	[1] = new Point (size, size);
				UpperTri	[2] = new Point (0, size);
				path.AddPolygon (UpperTri);
				break;
			case oggControlShape.lowerTriangle:
				Point [] LowerTri	= new Point [3];
				LowerTri[0] = new Point (0, 0);
				LowerTri[1] = new Point (size, 0);
				LowerTri[2] = new Point (size / 2, size);
				path.AddPolygon (LowerTri);
				break;
			}
			path.CloseFigure ();
		}

		public override Point Position { 
			get { return base.Position; }
			set { base.Position = value; writePath (); }
		}

		public oggControlShape Shape {
			get { return shape; }
			set { shape = value; writePath (); }
		}

		public int Size {
			get { return size; }
			set { size = value; writePath (); }
		}
	}
}
