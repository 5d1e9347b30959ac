/*
 * Models a rectangular drawable figure on a WinForms control with a selection frame, eight resize
 * handles and optional sub-controllers, then adds a border pen and a background brush with a
 * shadow. All paths are built in figure-local coordinates, with the origin at the figure's
 * top-left. Draw translates the Graphics to the figure's position and stores the inverse matrix,
 * which Hover, MouseDown, Contains and Move use to map mouse points back into local space. A drag
 * runs MouseDown, which picks a handle index or controller, then repeated Move calls, then
 * MouseUp, which clears the pick. Width and height changes rebuild the frame and handles and,
 * through OnSizeChange, the outline.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;

namespace pelveRio {
	/// <summary>
	/// Base for the figures here; handle index 8 means "no handle" throughout, and 0 to 7 index
	/// zoomPath.
	/// </summary>
	internal abstract class oggFigure : oggObject {
		protected System.Windows.Forms.Control Parent;

		/// <summary>
		/// Outline in local coordinates, rebuilt by writePath; hit tests, fill and stroke all use
		/// it.
		/// </summary>
		protected oggGraphicsPath path;
		/// <summary>
		/// Frame drawn around the outline while selected; it is also a hit area.
		/// </summary>
		protected oggGraphicsPath selectPath;
		/// <summary>
		/// Eight resize handles: 0 top-left, 1 top-right, 2 bottom-right, 3 bottom-left, 4 top
		/// middle, 5 right middle, 6 bottom middle, 7 left middle.
		/// </summary>
		protected oggGraphicsPath[] zoomPath;
		/// <summary>
		/// Position and size captured at MouseDown on a handle; shift-resizing keeps this
		/// rectangle's aspect ratio and anchors to its opposite edges.
		/// </summary>
		protected Rectangle zrect;
		/// <summary>
		/// Side length of each handle and width of the frame pen, in pixels.
		/// </summary>
		protected static int selectPathWidth = 6;

		/// <summary>
		/// Inverse of the Graphics transform from the last Draw, mapping control coordinates to
		/// local ones; it stays identity until Draw first runs.
		/// </summary>
		protected Matrix transform = new Matrix();

		/// <summary>
		/// Handle being dragged, or 8 when none.
		/// </summary>
		protected int selectingZoomPath = 8;
		/// <summary>
		/// Controller grabbed at MouseDown, cleared by MouseUp.
		/// </summary>
		protected oggFigureControler selectingCtrl;
		protected List<oggFigureControler> controlers = new List<oggFigureControler>();

		/// <summary>
		/// Shared by every figure and created once, by the first constructor that runs.
		/// </summary>
		protected static Pen selectPathPen;
		protected static Pen selectFixedPen;
		protected static Pen zoomPathPen;

		private oggFigure() {
		}

		/// <summary>
		/// Releases the frame, handle paths and controllers; the outline is released by
		/// oggBorderFigure.
		/// </summary>
		public override void Dispose() {
			this.selectPath.Dispose();
			foreach(oggGraphicsPath p in this.zoomPath) {
				p.Dispose();
			}
			foreach(oggFigureControler c in this.controlers) {
				c.Dispose();
			}
		}

		/// <summary>
		/// Non-positive sizes fall back to 160 by 100. The frame and handles are built after the
		/// final width and height are known.
		/// </summary>
		public oggFigure(System.Windows.Forms.Control parentCtrl, Point _pos, int _width, int _height) {
			this.Parent = parentCtrl;
			this.position = _pos;
			if(_width <= 0) {
				this.width = 160;
			} else {
				this.width = _width;
			}
			if(_height <= 0) {
				this.height = 100;
			} else {
				this.height = _height;
			}

			this.path = new oggGraphicsPath();
			writePath();
			this.selectPath = new oggGraphicsPath();
			this.zoomPath = new oggGraphicsPath[8];
			for(int i = 0; i < 8; i++) {
				this.zoomPath[i] = new oggGraphicsPath();
			}

			// 図形すべてで使うので、最初の図形で作る
			if(selectPathPen == null) {
				selectPathPen = new Pen(new HatchBrush(HatchStyle.Percent30, Color.Black, Color.Transparent), selectPathWidth);
				selectFixedPen = new Pen(new HatchBrush(HatchStyle.OutlinedDiamond, Color.Black, Color.Transparent), selectPathWidth);
				zoomPathPen = new Pen(Color.Black, 1);
			}
			createSelectPath();
		}

		/// <summary>
		/// Copies graphic state into obj, giving it its own matrix and path copies but the same
		/// parent control, and resets obj's drag state so the copy starts with nothing grabbed.
		/// </summary>
		protected override void Clone(oggObject obj) {
			base.Clone(obj);
			if(obj is oggFigure) {
				((oggFigure)obj).Parent = this.Parent;
				((oggFigure)obj).transform = this.transform.Clone();
				((oggFigure)obj).path = (oggGraphicsPath)this.path.Clone();
				((oggFigure)obj).selectPath = (oggGraphicsPath)this.selectPath.Clone();
				((oggFigure)obj).zoomPath = new oggGraphicsPath[this.zoomPath.Length];
				for(int i = 0; i < this.zoomPath.Length; i++) {
					((oggFigure)obj).zoomPath[i] = (oggGraphicsPath)this.zoomPath[i].Clone();
				}
				((oggFigure)obj).selectingZoomPath = 8;
				((oggFigure)obj).selectingCtrl = null;
			}
		}

		public override void CopySerialize(oggSerializableObject obj) {
			base.CopySerialize(obj);
		}
		/// <summary>
		/// After restoring size and position, the outline, frame and handles are rebuilt to match.
		/// </summary>
		public override void FromSerialize(oggSerializableObject obj) {
			base.FromSerialize(obj);
			writePath();
			createSelectPath();
		}
		
		/// <summary>
		/// Default outline is the rectangle (0,0,width,height); subclasses override it for other
		/// shapes.
		/// </summary>
		protected virtual void writePath() {
			path.Reset();
			path.StartFigure();
			path.AddRectangle(new Rectangle(0, 0, this.width, this.height));
			path.CloseFigure();
		}

		/// <summary>
		/// Frame and handles depend only on width and height. With width 160, height 100 and
		/// selectPathWidth 6, the frame is (-4,-4,168,108). ox and oy then become -7, so handle 0
		/// is (-7,-7,6,6), handle 1 starts at x = -7+168 = 161, handle 4 at x = -7+84 = 77, and
		/// handle 5 at y = -7+54 = 47.
		/// </summary>
		protected void createSelectPath() {
			int ox = -selectPathWidth / 2 - 1;
			int oy = -selectPathWidth / 2 - 1;
			int w = this.width + selectPathWidth + 2;
			int h = this.height + selectPathWidth + 2;
			selectPath.Reset();
			selectPath.StartFigure();
			selectPath.AddRectangle(new Rectangle(ox, oy, w, h));
			selectPath.CloseFigure();

			ox = -selectPathWidth - 1;
			oy = -selectPathWidth - 1;
			zoomPath[0].Reset();
			zoomPath[0].StartFigure();
			zoomPath[0].AddRectangle(new Rectangle(ox, oy, selectPathWidth, selectPathWidth));
			zoomPath[0].CloseFigure();

			zoomPath[1].Reset();
			zoomPath[1].StartFigure();
			zoomPath[1].AddRectangle(new Rectangle(ox + w, oy, selectPathWidth, selectPathWidth));
			zoomPath[1].CloseFigure();

			zoomPath[2].Reset();
			zoomPath[2].StartFigure();
			zoomPath[2].AddRectangle(new Rectangle(ox + w, oy + h, selectPathWidth, selectPathWidth));
			zoomPath[2].CloseFigure();

			zoomPath[3].Reset();
			zoomPath[3].StartFigure();
			zoomPath[3].AddRectangle(new Rectangle(ox, oy + h, selectPathWidth, selectPathWidth));
			zoomPath[3].CloseFigure();

			zoomPath[4].Reset();
			zoomPath[4].StartFigure();
			zoomPath[4].AddRectangle(new Rectangle(ox + w / 2, oy, selectPathWidth, selectPathWidth));
			zoomPath[4].CloseFigure();

			zoomPath[5].Reset();
			zoomPath[5].StartFigure();
			zoomPath[5].AddRectangle(new Rectangle(ox + w, oy + h / 2, selectPathWidth, selectPathWidth));
			zoomPath[5].CloseFigure();

			zoomPath[6].Reset();
			zoomPath[6].StartFigure();
			zoomPath[6].AddRectangle(new Rectangle(ox + w / 2, oy + h, selectPathWidth, selectPathWidth));
			zoomPath[6].CloseFigure();

			zoomPath[7].Reset();
			zoomPath[7].StartFigure();
			zoomPath[7].AddRectangle(new Rectangle(ox, oy + h / 2, selectPathWidth, selectPathWidth));
			zoomPath[7].CloseFigure();
		}

		/// <summary>
		/// Expects a local point. Handles are tested in index order and the first hit wins; 8 means
		/// the point is on no handle.
		/// </summary>
		public int getZoomPathPos(Point pos) {
			if(this.zoomPath[0].IsVisible(pos))
				return 0;
			if(this.zoomPath[1].IsVisible(pos))
				return 1;
			if(this.zoomPath[2].IsVisible(pos))
				return 2;
			if(this.zoomPath[3].IsVisible(pos))
				return 3;
			if(this.zoomPath[4].IsVisible(pos))
				return 4;
			if(this.zoomPath[5].IsVisible(pos))
				return 5;
			if(this.zoomPath[6].IsVisible(pos))
				return 6;
			if(this.zoomPath[7].IsVisible(pos))
				return 7;
			return 8;
		}

		/// <summary>
		/// While selected and not dragging a handle, shows the resize cursor for the handle under
		/// the pointer, or the arrow.
		/// </summary>
		public override void Hover(Point pos) {
			if(this.selecting) {
				if(selectingZoomPath == 8) {
					// ZoomPath
					Point[] tmp = new Point[1];
					tmp[0] = pos;
					transform.TransformPoints(tmp);
					System.Windows.Forms.Cursor.Current = this.getCursor(this.getZoomPathPos(tmp[0]));
				}
			}
		}

		/// <summary>
		/// Records which handle or controller is under the pointer; zrect is captured only for
		/// handle grabs. If several controllers contain the point, the last one in the list is
		/// kept. Returns true when something was grabbed, which tells a resize or controller drag
		/// apart from a plain move.
		/// </summary>
		public override bool MouseDown(Point pos) {
			Point[] tmp = new Point[1];
			tmp[0] = pos;
			transform.TransformPoints(tmp);

			selectingZoomPath = getZoomPathPos(tmp[0]);
			if(selectingZoomPath != 8) {
				zrect = new Rectangle(this.position.X, this.position.Y, this.width, this.height);
			}
			foreach(oggFigureControler c in this.controlers) {
				if(c.Contains(tmp[0])) {
					selectingCtrl = c;
				}
			}

			System.Windows.Forms.Cursor.Current = this.getCursor(selectingZoomPath);
			return selectingZoomPath != 8 || selectingCtrl != null;
		}
		public override bool Click(Point pos) {
			return this.Contains(pos);
		}
		/// <summary>
		/// Ends any drag and restores the arrow cursor.
		/// </summary>
		public override void MouseUp() {
			selectingZoomPath = 8;
			selectingCtrl = null;
			System.Windows.Forms.Cursor.Current = this.getCursor(selectingZoomPath);
		}

		/// <summary>
		/// Corners 0 and 2 get the NW–SE cursor and 1 and 3 the NE–SW one; 4 and 6 get the vertical
		/// cursor and 5 and 7 the horizontal one. 8, or any other value, gives the arrow.
		/// </summary>
		protected Cursor getCursor(int nZoom) {
			switch(nZoom) {
			case 0:
				return System.Windows.Forms.Cursors.SizeNWSE;
			case 1:
				return System.Windows.Forms.Cursors.SizeNESW;
			case 2:
				return System.Windows.Forms.Cursors.SizeNWSE;
			case 3:
				return System.Windows.Forms.Cursors.SizeNESW;
			case 4:
				return System.Windows.Forms.Cursors.SizeNS;
			case 5:
				return System.Windows.Forms.Cursors.SizeWE;
			case 6:
				return System.Windows.Forms.Cursors.SizeNS;
			case 7:
				return System.Windows.Forms.Cursors.SizeWE;
			default:
				return System.Windows.Forms.Cursors.Arrow;
			}
		}

		/// <summary>
		/// When selected, the handles, controllers and frame band count as part of the figure as
		/// well as the outline, so the figure can be grabbed by its frame.
		/// </summary>
		public override bool Contains(Point pos) {
			bool result = false;
			Point[] tmp = new Point[1];
			tmp[0] = pos;
			transform.TransformPoints(tmp);
			if(this.selecting) {
				for(int i = 0; i < 8; i++) {
					result |= this.zoomPath[i].IsVisible(tmp[0]);
				}
				foreach(oggFigureControler c in this.controlers) {
					result |= c.Contains(tmp[0]);
				}
				result |= this.selectPath.IsVisible(tmp[0]);
			}

			return (result || this.path.IsVisible(tmp[0]));
		}

		/// <summary>
		/// rect is shifted into local coordinates before it is intersected with the outline. The
		/// result is false only when the intersection bounds have both zero width and zero height.
		/// </summary>
		public override bool Intersect(Rectangle rect) {
			rect.X -= this.position.X;
			rect.Y -= this.position.Y;
			Region reg = new Region(rect);
			reg.Intersect(this.path.GraphicsPath);
			RectangleF r;
			using(Graphics g = Parent.CreateGraphics()) {
				r = reg.GetBounds(g);
			}
			reg.Dispose();

			return !(r.Width == 0 && r.Height == 0);
		}

		private bool isSelect(Point pos) {
			return true;
		}
		public override void LostFocus() {
			this.selecting = false;
		}

		/// <summary>
		/// dx and dy are mouse deltas. With no handle, the drag goes to the grabbed controller in
		/// local coordinates, or else moves the whole figure. With a handle, a new position and
		/// size are computed and applied together. The guards accept a delta only if the affected
		/// dimension stays above 1.
		/// </summary>
		public override void Move(int mouseX, int mouseY, int dx, int dy) {
			if(fixMove) return;

			Point[] tmp = new Point[1];
			tmp[0] = new Point(mouseX, mouseY);
			transform.TransformPoints(tmp);

			if(selectingZoomPath == 8) {
				if(this.selectingCtrl != null) {
					this.selectingCtrl.Move(tmp[0].X, tmp[0].Y, dx, dy);
				} else {
					this.Position = new Point(this.position.X + dx, this.position.Y + dy);
				}
			} else {
				int posX = this.position.X;
				int posY = this.position.Y;
				int w = this.width;
				int h = this.height;

				switch(selectingZoomPath) {
				case 0:
					// Top-left: the left and top edges follow the mouse while the right and bottom
					// edges stay put, so position shifts by the delta and size shrinks by it.
					if(this.Width - dx > 1) {
						posX = this.position.X + dx;
						w = this.width - dx;
					}
					if(this.Height - dy > 1) {
						posY = this.position.Y + dy;
						h = this.height - dy;
					}
					// shift
					if((Control.ModifierKeys & Keys.Shift) == Keys.Shift) {
						// With Shift, the box is rebuilt from the mouse and zrect's opposite
						// corner using zrect's aspect ratio. For zrect (0,0,200,100) and mouse
						// (50,40), w is 150 and h is 60. Since 60 < 150*100/200 = 75, width
						// decides, h becomes 75 and posY becomes 25, giving (50,25,150,75). If the
						// mouse is past the anchor on both axes, the box collapses to 1 by 1 at
						// that corner.
						w = zrect.Right - mouseX;
						h = zrect.Bottom - mouseY;
						if(w < 0 && h < 0) {
							w = 1;
							h = 1;
							posX = zrect.Right - 1;
							posY = zrect.Bottom - 1;
						} else {
							if(h < (float)w * zrect.Height / zrect.Width) {
								posX = mouseX;
								w = zrect.Right - posX;
								h = (int)(w * (float)zrect.Height / zrect.Width);
								posY = zrect.Y + (zrect.Height - h);
							} else {
								w = (int)(h * (float)zrect.Width / zrect.Height);
								posX = zrect.X + (zrect.Width - w);
								posY = mouseY;
								h = zrect.Bottom - posY;
							}
						}
					}
					break;
				case 1:
					// Top-right: width follows the mouse rightwards and the top edge follows it
					// vertically; the left and bottom edges stay.
					if(this.Width + dx > 1) {
						w = this.width + dx;
					}
					if(this.Height - dy > 1) {
						posY = this.position.Y + dy;
						h = this.height - dy;
					}
					// shift
					if((Control.ModifierKeys & Keys.Shift) == Keys.Shift) {
						// Shift keeps zrect's bottom-left corner fixed.
						w = mouseX - zrect.X;
						h = zrect.Bottom - mouseY;
						if(w < 0 && h < 0) {
							w = 1;
							h = 1;
							posX = zrect.X;
							posY = zrect.Bottom - 1;
						} else {
							if(h < (float)w * zrect.Height / zrect.Width) {
								posX = zrect.X;
								w = mouseX - posX;
								h = (int)(w * (float)zrect.Height / zrect.Width);
								posY = zrect.Y + (zrect.Height - h);
							} else {
								w = (int)(h * (float)zrect.Width / zrect.Height);
								posX = zrect.X;
								posY = mouseY;
								h = zrect.Bottom - posY;
							}
						}
					}
					break;
				case 2:
					// Bottom-right: only width and height change, and position stays.
					if(this.Width + dx > 1) {
						w = this.width + dx;
					}
					if(this.Height + dy > 1) {
						h = this.height + dy;
					}
					// shift
					if((Control.ModifierKeys & Keys.Shift) == Keys.Shift) {
						// Shift keeps zrect's top-left corner fixed.
						w = mouseX - zrect.X;
						h = mouseY - zrect.Y;
						if(w < 0 && h < 0) {
							w = 1;
							h = 1;
							posX = zrect.X;
							posY = zrect.Y;
						} else {
							if(h < (float)w * zrect.Height / zrect.Width) {
								posX = zrect.X;
								w = mouseX - posX;
								h = (int)(w * (float)zrect.Height / zrect.Width);
								posY = zrect.Y;
							} else {
								w = (int)(h * (float)zrect.Width / zrect.Height);
								posX = zrect.X;
								posY = zrect.Y;
								h = mouseY - posY;
							}
						}
					}
					break;
				case 3:
					// Bottom-left: the left edge and bottom edge follow the mouse.
					if(this.Width - dx > 1) {
						posX = this.position.X + dx;
						w = this.width - dx;
					}
					if(this.Height + dy > 1) {
						h = this.height + dy;
					}
					// shift
					if((Control.ModifierKeys & Keys.Shift) == Keys.Shift) {
						// Shift keeps zrect's top-right corner fixed.
						w = zrect.Right - mouseX;
						h = mouseY - zrect.Y;
						if(w < 0 && h < 0) {
							w = 1;
							h = 1;
							posX = zrect.Right - 1;
							posY = zrect.Y;
						} else {
							if(h < (float)w * zrect.Height / zrect.Width) {
								posX = mouseX;
								w = zrect.Right - posX;
								h = (int)(w * (float)zrect.Height / zrect.Width);
								posY = zrect.Y;
							} else {
								w = (int)(h * (float)zrect.Width / zrect.Height);
								posX = zrect.X + (zrect.Width - w);
								posY = zrect.Y;
								h = mouseY - zrect.Y;
							}
						}
					}
					break;
				case 4:
					// Edge handles 4 to 7 change one dimension only and ignore Shift.
					if(this.Height - dy > 1) {
						posY = this.position.Y + dy;
						h = this.height - dy;
					}
					break;
				case 5:
					if(this.Width + dx > 1) {
						w = this.width + dx;
					}
					break;
				case 6:
					if(this.Height + dy > 1) {
						h = this.height + dy;
					}
					break;
				case 7:
					if(this.Width - dx > 1) {
						posX = this.position.X + dx;
						w = this.width - dx;
					}
					break;
				}

				// Size is set before Position; each setter rebuilds the frame and handles.
				this.Size = new Size(w, h);
				this.Position = new Point(posX, posY);
			}
			// Any move leaves the figure selected.
			selecting = true;
		}

		/// <summary>
		/// Translates to the figure's position so DrawFigure paints in local coordinates, and keeps
		/// the inverse for later hit tests; the previous matrix is disposed before it is replaced.
		/// The painting order puts the frame and handles above the figure and the controllers on
		/// top.
		/// </summary>
		public override void Draw(Graphics g) {
			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.ResetTransform();
			g.TranslateTransform(this.position.X, this.position.Y);
			transform.Dispose();
			this.transform = g.Transform;
			transform.Invert();

			this.DrawFigure(g);
			if(this.selecting) {
				this.DrawSelectFigure(g);
			}
			this.DrawControlers(g);
		}

		/// <summary>
		/// Paints only the figure, without frame, handles or controllers, and leaves the stored
		/// transform unchanged.
		/// </summary>
		public override void DrawImage(Graphics g) {
			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.ResetTransform();
			g.TranslateTransform(this.position.X, this.position.Y);

			this.DrawFigure(g);
		}

		internal virtual void DrawFigure(Graphics g) {
		}

		/// <summary>
		/// Controllers are shown only while the figure is selected and movable.
		/// </summary>
		protected void DrawControlers(Graphics g) {
			if(this.selecting == true && fixMove == false) {
				foreach(oggFigureControler c in this.controlers) {
					c.Draw(g);
				}
			}
		}
		/// <summary>
		/// A fixed figure gets the diamond-hatched frame and no handles, matching Move, which
		/// ignores drags when fixMove is set.
		/// </summary>
		protected void DrawSelectFigure(Graphics g) {
			if(fixMove) {
				g.DrawPath(selectFixedPen, this.selectPath.GraphicsPath);
			} else {
				g.DrawPath(selectPathPen, this.selectPath.GraphicsPath);
				for(int i = 0; i < 8; i++) {
					g.FillPath(Brushes.White, this.zoomPath[i].GraphicsPath);
					g.DrawPath(zoomPathPen, this.zoomPath[i].GraphicsPath);
				}
			}
		}

		/// <summary>
		/// Rebuilds the outline after a size change; overrides can read the deltas in e.
		/// </summary>
		protected virtual void OnSizeChange(SizeChangeEventArgs e) {
			this.writePath();
		}

		/// <summary>
		/// The rebuilt paths are local and do not read position, so building them before storing
		/// the value gives the same result.
		/// </summary>
		public override Point Position {
			get { return this.position; }
			set {
				createSelectPath();
				this.position = value;
			}
		}

		public override int Width {
			get { return this.width; }
			set {
				int oldw = this.width;
				this.width = value;
				createSelectPath();
				OnSizeChange(new SizeChangeEventArgs(value - oldw, 0));
			}
		}
		public override int Height {
			get { return this.height; }
			set {
				int oldh = this.height;
				this.height = value;
				createSelectPath();
				OnSizeChange(new SizeChangeEventArgs(0, value - oldh));
			}
		}
		/// <summary>
		/// Sets both dimensions in one step and reports both deltas in a single OnSizeChange call.
		/// </summary>
		public override Size Size {
			get { return new Size(this.width, this.height); }
			set {
				int oldw = this.width;
				int oldh = this.height;
				this.width += value.Width - this.width;
				this.height += value.Height - this.height;
				createSelectPath();
				OnSizeChange(new SizeChangeEventArgs(value.Width - oldw, value.Height - oldh));
			}
		}

		/// <summary>
		/// Area covered when selected: the outline grown on every side by a handle plus one pixel.
		/// For example, width 160 gives 160+12+3 = 175, starting at X-7.
		/// </summary>
		public override Rectangle Bounds {
			get { return new Rectangle(this.position.X - selectPathWidth - 1, this.position.Y - selectPathWidth - 1, this.width + selectPathWidth * 2 + 3, this.height + selectPathWidth * 2 + 3); }
		}
		public override Rectangle ImageBounds {
			get { return new Rectangle(this.position.X, this.position.Y, this.width + 1, this.height + 1); }
		}
		
		public oggGraphicsPath Path {
			get { return path; }
		}

		public delegate void SizeChangeEventhandler(Object sender, SizeChangeEventArgs e);

	}

	/// <summary>
	/// Adds a stroked outline whose pen holds the width, dash style, colour and opacity;
	/// serialization, cloning and drawing all read and write that pen.
	/// </summary>
	internal abstract class oggBorderFigure : oggFigure, oggIHaveBorder {
		/// <summary>
		/// Releases the outline here, then the frame, handles and controllers in the base.
		/// </summary>
		public override void Dispose() {
			this.path.Dispose();
			base.Dispose();
		}

		protected Pen pathPen = new Pen(Color.Black, 1);

		public oggBorderFigure(System.Windows.Forms.Control parentCtrl, Point _pos, int _width, int _height)
			: base(parentCtrl, _pos, _width, _height) {
			this.pathPen.Alignment = PenAlignment.Outset;
		}

		public override void CopySerialize(oggSerializableObject obj) {
			base.CopySerialize(obj);
			if(obj is oggSerializableBorderFigure) {
				oggSerializableBorderFigure sobj = (oggSerializableBorderFigure)obj;
				sobj.borderWidth = this.BorderWidth;
				sobj.borderColor = pathPen.Color;
				sobj.borderDashStyle = this.BorderDashStyle;
			}
		}
		/// <summary>
		/// Restores the border settings from the serialized object, then rebuilds the outline.
		/// </summary>
		public override void FromSerialize(oggSerializableObject obj) {
			base.FromSerialize(obj);
			if(obj is oggSerializableBorderFigure) {
				oggSerializableBorderFigure sobj = (oggSerializableBorderFigure)obj;
				this.BorderWidth = sobj.borderWidth;
				this.pathPen.Color = sobj.borderColor;
				this.BorderDashStyle = sobj.borderDashStyle;
				this.writePath();
			}
		}

		protected override void Clone(oggObject obj) {
			base.Clone(obj);
			if(obj is oggBorderFigure) {
				((oggBorderFigure)obj).BorderWidth = this.BorderWidth;
				((oggBorderFigure)obj).BorderDashStyle = this.BorderDashStyle;
				((oggBorderFigure)obj).BorderColor = this.BorderColor;
				((oggBorderFigure)obj).BorderOpacity = this.BorderOpacity;
			}
		}

		/// <summary>
		/// The stroke is skipped when the border width is 0 or less.
		/// </summary>
		internal override void DrawFigure(Graphics g) {
			if(pathPen.Width > 0) {
				g.DrawPath(pathPen, this.path.GraphicsPath);
			}
			base.DrawFigure(g);
		}

		public virtual float BorderWidth {
			get { return this.pathPen.Width; }
			set { this.pathPen.Width = value; }
		}
		public DashStyle BorderDashStyle {
			get { return this.pathPen.DashStyle; }
			set { this.pathPen.DashStyle = value; }
		}
		/// <summary>
		/// Colour and opacity share the pen's colour: the getter reports it fully opaque, and the
		/// setter keeps the current alpha. With opacity 128, setting red gives (128,255,0,0).
		/// </summary>
		public Color BorderColor {
			get { return Color.FromArgb(255, this.pathPen.Color); }
			set { this.pathPen.Color = Color.FromArgb(this.pathPen.Color.A, value); }
		}
		/// <summary>
		/// Changes only the alpha and leaves the RGB as it is.
		/// </summary>
		public int BorderOpacity {
			get { return this.pathPen.Color.A; }
			set { this.pathPen.Color = Color.FromArgb(value, this.pathPen.Color); }
		}

		/// <summary>
		/// Uses the outline's actual bounds, which may differ from (0,0,width,height) in overriding
		/// shapes, grown by a handle plus one pixel on each side.
		/// </summary>
		public override Rectangle Bounds {
			get {
				RectangleF bounds = this.path.GetBounds();
				return new Rectangle(
					this.position.X + (int)Math.Round(bounds.X) - selectPathWidth - 1,
					this.position.Y + (int)Math.Round(bounds.Y) - selectPathWidth - 1,
					(int)Math.Round(bounds.Width) + selectPathWidth * 2 + 3,
					(int)Math.Round(bounds.Height) + selectPathWidth * 2 + 3
				);
			}
		}
		/// <summary>
		/// Grows by half the border width, rounded down, on each side, plus one pixel. Border width
		/// 3 gives penwidth 1 and a width of 160+2+1 = 163 for a 160-wide outline; X and Y start
		/// from position rather than from bounds.X and bounds.Y.
		/// </summary>
		public override Rectangle ImageBounds {
			get {
				RectangleF bounds = this.path.GetBounds();
				int penwidth = (int)Math.Floor(this.BorderWidth / 2);
				return new Rectangle(
					this.position.X - penwidth,
					this.position.Y - penwidth,
					(int)Math.Round(bounds.Width) + penwidth * 2 + 1,
					(int)Math.Round(bounds.Height) + penwidth * 2 + 1
				);
			}
		}

	}


	/// <summary>
	/// Adds a fill brush and a drop shadow. foreColor holds the fill colour and opacity: a solid
	/// fill uses it alone, and a hatch fill draws it over backColor. transparent marks a figure
	/// with no fill.
	/// </summary>
	internal abstract class oggBackgroundFigure : oggBorderFigure, oggIHaveBackground, oggIHaveShadow {
		protected Brush backBrush;
		protected Color backColor = Color.Gray;
		protected Color foreColor = Color.White;

		protected bool transparent = false;
		protected HatchStyle backStyle;
		protected bool useBackPattern = false;

		protected bool shadow = false;
		protected int shadowWidth = 6;

		public oggBackgroundFigure(System.Windows.Forms.Control parentCtrl, Point _pos, int _width, int _height)
			: base(parentCtrl, _pos, _width, _height) {
			// The brush is built here so a fill exists before the first draw.
			this.setBackBrush();
		}

		public override void CopySerialize(oggSerializableObject obj) {
			base.CopySerialize(obj);
			if(obj is oggSerializableBackgroundFigure) {
				oggSerializableBackgroundFigure sobj = (oggSerializableBackgroundFigure)obj;
				sobj.backColor = this.backColor;
				sobj.foreColor = this.foreColor;
				sobj.backStyle = this.backStyle;
				sobj.transparent = this.transparent;
				sobj.useBackPattern = this.useBackPattern;
				sobj.shadow = this.shadow;
				sobj.shadowWidth = this.shadowWidth;
			}
		}
		public override void FromSerialize(oggSerializableObject obj) {
			base.FromSerialize(obj);
			if(obj is oggSerializableBackgroundFigure) {
				oggSerializableBackgroundFigure sobj = (oggSerializableBackgroundFigure)obj;
				this.backColor = sobj.backColor;
				this.foreColor = sobj.foreColor;
				this.backStyle = sobj.backStyle;
				this.transparent = sobj.transparent;
				this.useBackPattern = sobj.useBackPattern;
				this.shadow = sobj.shadow;
				this.shadowWidth = sobj.shadowWidth;
				setBackBrush();
			}
		}

		/// <summary>
		/// The brush is cloned so the copy does not share it.
		/// </summary>
		protected override void Clone(oggObject obj) {
			base.Clone(obj);
			if(obj is oggBackgroundFigure) {
				((oggBackgroundFigure)obj).backColor = this.backColor;
				((oggBackgroundFigure)obj).foreColor = this.foreColor;
				((oggBackgroundFigure)obj).backBrush = (Brush)this.backBrush.Clone();
				((oggBackgroundFigure)obj).transparent = this.transparent;
				((oggBackgroundFigure)obj).backStyle = this.backStyle;
				((oggBackgroundFigure)obj).useBackPattern = this.useBackPattern;
				((oggBackgroundFigure)obj).shadow = this.shadow;
				((oggBackgroundFigure)obj).shadowWidth = this.shadowWidth;
			}
		}

		/// <summary>
		/// The shadow is painted first so the fill and border cover it, and the saved matrix is
		/// restored so the figure itself is not offset. A transparent figure casts an outline
		/// shadow offset by half the border width; a filled one casts a filled copy offset by
		/// shadowWidth plus half the border width. The shadow halves each RGB channel of its source
		/// colour and the fill's alpha, so opaque white gives (127,127,127,127).
		/// </summary>
		internal override void DrawFigure(Graphics g) {
			if(shadow) {
				Matrix back = g.Transform;
				Color c;
				SolidBrush brush;
				if(transparent) {
					g.TranslateTransform(this.BorderWidth / 2, this.BorderWidth / 2);
					c = this.BorderColor;
					brush = new SolidBrush(Color.FromArgb(foreColor.A / 2, c.R / 2, c.G / 2, c.B / 2));
					using(Pen pen = new Pen(brush, this.BorderWidth)) {
						g.DrawPath(pen, this.path.GraphicsPath);
					}
				} else {
					g.TranslateTransform(this.shadowWidth + this.BorderWidth / 2, this.shadowWidth + this.BorderWidth / 2);
					c = this.BackColor;
					brush = new SolidBrush(Color.FromArgb(foreColor.A / 2, c.R / 2, c.G / 2, c.B / 2));
					g.FillPath(brush, this.path.GraphicsPath);
				}
				g.Transform = back;
				back.Dispose();
				brush.Dispose();
			}
			if(!transparent)
				g.FillPath(backBrush, this.path.GraphicsPath);
			base.DrawFigure(g);
		}

		/// <summary>
		/// Returns to a solid fill of foreColor; backStyle keeps its value.
		/// </summary>
		public void ResetBackStyle() {
			this.useBackPattern = false;
			setBackBrush();
		}

		/// <summary>
		/// Builds a new brush from the current colours and pattern flag; it is called after each
		/// change to them.
		/// </summary>
		private void setBackBrush() {
			if(this.useBackPattern) {
				this.backBrush = new HatchBrush(this.backStyle, this.foreColor, this.backColor);
			} else {
				this.backBrush = new SolidBrush(this.foreColor);
			}
		}
		/// <summary>
		/// The getter reports fully transparent white for a transparent figure, and otherwise the
		/// fill colour made opaque. In the setter, alpha 0 marks the figure transparent; the RGB
		/// goes into foreColor and its existing alpha, the opacity, is kept.
		/// </summary>
		public Color BackColor {
			get {
				if(this.transparent) {
					return Color.FromArgb(0, 255, 255, 255);
				} else {
					return Color.FromArgb(255, this.foreColor);
				}
			}
			set {
				if(value.A == 0) {
					this.transparent = true;
				} else {
					this.transparent = false;
				}
				this.foreColor = Color.FromArgb(this.foreColor.A, value);
				setBackBrush();
			}
		}
		/// <summary>
		/// Opacity is the fill colour's alpha, so it also sets the shadow's alpha.
		/// </summary>
		public int Opacity {
			get { return this.foreColor.A; }
			set {
				this.foreColor = Color.FromArgb(value, this.foreColor);
				setBackBrush();
			}
		}
		internal Brush BackBrush {
			get { return this.backBrush; }
			set { this.backBrush = value; }
		}
		/// <summary>
		/// Setting a hatch style also switches the fill to that pattern.
		/// </summary>
		public HatchStyle BackStyle {
			get { return this.backStyle; }
			set {
				this.backStyle = value;
				this.useBackPattern = true;
				setBackBrush();
			}
		}

		public bool Shadow {
			get { return this.shadow; }
			set { this.shadow = value; }
		}

		/// <summary>
		/// The shadow lies to the right and below, so only width and height grow.
		/// </summary>
		public override Rectangle ImageBounds {
			get {
				Rectangle bounds = base.ImageBounds;
				if(this.shadow) {
					bounds.Width += shadowWidth;
					bounds.Height += shadowWidth;
				}
				return bounds;
			}
		}

	}


}
