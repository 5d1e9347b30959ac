/*
 * A straight-line figure defined only by two draggable handles, startCtrl and endCtrl. Bounds,
 * Width, Height and the Position getter are all derived from them, while the position field caches
 * their top-left corner for the Position setter and Move. writePath rebuilds the single-segment
 * path used for drawing and hit tests, and it must run after a handle moves. Pen styling lives in
 * linePen, and each pen setter calls updateShadowPen so shadowPen follows it. A drag goes
 * MouseDown to pick a handle, then Move to drag that handle or the whole line, then MouseUp to
 * release.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace pelveRio
{
    class oggLine : oggObject, oggIHaveBorder, oggIHaveShadow, oggIHaveCap
    {
        protected Control parent;        

        protected oggFigureFreeControler startCtrl;
        protected oggFigureFreeControler endCtrl;
        /// <summary>
        /// Holds both handles so hit tests, handle drawing and Dispose can loop over them.
        /// </summary>
        protected List<oggFigureControler> controlers = new List<oggFigureControler>();

        protected oggGraphicsPath path;

        protected Pen linePen;
        protected bool shadow;
        protected oggLineCapType startCapType;
        protected oggLineCapType endCapType;

        protected Pen shadowPen;

        /// <summary>
        /// The handle being dragged between MouseDown and MouseUp; while it is null, Move shifts
        /// the whole line instead.
        /// </summary>
        protected oggFigureControler selectingCtrl;

        /// <summary>
        /// The box spanned by the two handles in either order: start (10,110) and end (170,10) give
        /// (10,10,160,100).
        /// </summary>
        public override Rectangle Bounds
        {
            get
            {
                int x = Math.Min(startCtrl.Position.X, endCtrl.Position.X);
                int y = Math.Min(startCtrl.Position.Y, endCtrl.Position.Y);
                int width = Math.Max(startCtrl.Position.X, endCtrl.Position.X) - x;
                int height = Math.Max(startCtrl.Position.Y, endCtrl.Position.Y) - y;

                return new Rectangle(x, y, width, height);
            }
        }
        public override Rectangle ImageBounds
        {
            get
            {
                // Padding of the floored pen width plus 6 on every side leaves room for the
                // stroke; with width 2, the line above gives (2,2,176,116).
                int pad = ((int)Math.Floor((double)BorderWidth) + 6);
                int x = Math.Min(startCtrl.Position.X, endCtrl.Position.X) - pad;
                int y = Math.Min(startCtrl.Position.Y, endCtrl.Position.Y) - pad;
                int width = Math.Abs(startCtrl.Position.X - endCtrl.Position.X) + pad * 2;
                int height = Math.Abs(startCtrl.Position.Y - endCtrl.Position.Y) + pad * 2;

                return new Rectangle(x, y, width, height);
            }
        }
        public override int Height { get { return Math.Max(startCtrl.Position.Y, endCtrl.Position.Y) - Math.Min(startCtrl.Position.Y, endCtrl.Position.Y); } }
        public override int Width { get { return Math.Max(startCtrl.Position.X, endCtrl.Position.X) - Math.Min(startCtrl.Position.X, endCtrl.Position.X); } }
        public override Point Position
        {
            get
            {
                // Read from the handles, not from the cached position field.
                return new Point(Math.Min(startCtrl.Position.X, endCtrl.Position.X), Math.Min(startCtrl.Position.Y, endCtrl.Position.Y));
            }
            set
            {
                // The shift is measured from the cached field, so that field must match the
                // handles; moving from (10,10) to (15,12) shifts both handles by (5,2).
                int dx = value.X - position.X;
                int dy = value.Y - position.Y;
                startCtrl.Position = new Point(startCtrl.Position.X + dx, startCtrl.Position.Y + dy);
                endCtrl.Position = new Point(endCtrl.Position.X + dx, endCtrl.Position.Y + dy);

                position = new Point(Math.Min(startCtrl.Position.X, endCtrl.Position.X), Math.Min(startCtrl.Position.Y, endCtrl.Position.Y));

                writePath();
            }
        }
        public override bool Selecting
        {
            get { return selecting; }
            set
            {
                base.Selecting = value;
            }
        }
        public override Size Size { get { return new Size(Width, Height); } }

        public Color BorderColor
        {
            get
            {
                // Reported as fully opaque, because the alpha is kept separately in BorderOpacity
                // and the setter below preserves it.
                return Color.FromArgb(255, linePen.Color);
            }
            set
            {
                linePen.Color = Color.FromArgb(linePen.Color.A, value);

                updateShadowPen();
            }
        }
        public int BorderOpacity
        {
            get
            {
                return linePen.Color.A;
            }
            set
            {
                // Color.FromArgb throws ArgumentException for a value outside 0 to 255.
                linePen.Color = Color.FromArgb(value, linePen.Color);

                updateShadowPen();
            }
        }
        public float BorderWidth
        {
            get
            {
                return linePen.Width;
            }
            set
            {
                linePen.Width = value;
                // Both caps are rebuilt at the new width; an ArgumentException from building or
                // assigning them is ignored, so the width change still stands and the shadow pen
                // is still updated.
                try
                {
                    linePen.CustomStartCap = oggCap.getCustomLineCap(startCapType, value);
                    linePen.CustomEndCap = oggCap.getCustomLineCap(endCapType, value);
                }
                catch (ArgumentException) { }

                updateShadowPen();
            }
        }
        public DashStyle BorderDashStyle
        {
            get
            {
                return linePen.DashStyle;
            }
            set
            {
                linePen.DashStyle = value;

                updateShadowPen();
            }
        }

        public bool Shadow
        {
            get { return shadow; }
            // Only a flag read by Draw; no pen changes here.
            set { shadow = value; }
        }
        public oggLineCapType StartCustomLineCap
        {
            get { return startCapType; }
            set
            {
                startCapType = value;
                linePen.CustomStartCap = oggCap.getCustomLineCap(value, BorderWidth);
                updateShadowPen();
            }
        }
        public oggLineCapType EndCustomLineCap
        {
            get { return endCapType; }
            set
            {
                endCapType = value;
                linePen.CustomEndCap = oggCap.getCustomLineCap(value, BorderWidth);
                updateShadowPen();
            }
        }

        public oggLine(Control parentCtrl, Point _pos, int _width, int _height)
        {
            parent = parentCtrl;
            
            // A zero size falls back to 160 by 100.
            if (_width == 0) width = 160;
            else width = _width;
            if (_height == 0) height = 100;
            else height = _height;

            // Start sits at the bottom-left and end at the top-right, so pos (10,10) with the
            // default size gives start (10,110) and end (170,10).
            startCtrl = new oggFigureFreeControler(new Point(_pos.X, _pos.Y + height), 0, 8, Color.White, 0);
            endCtrl = new oggFigureFreeControler(new Point(_pos.X + width, _pos.Y), 0, 8, Color.White, 0);

            position = new Point(Math.Min(startCtrl.Position.X, endCtrl.Position.X), Math.Min(startCtrl.Position.Y, endCtrl.Position.Y));

            controlers.Add(startCtrl);
            controlers.Add(endCtrl);

            // Both pens must exist before the cap setters below, since those setters write linePen
            // and updateShadowPen copies from it into shadowPen.
            linePen = new Pen(Color.Black, 2);
            shadowPen = (Pen)linePen.Clone();
            path = new oggGraphicsPath();
            writePath();

            // Unlike the fields, the setters also build the pen's cap objects; the start gets None
            // and the end gets NormalAllow.
            StartCustomLineCap = oggLineCapType.None;
            EndCustomLineCap = oggLineCapType.NormalAllow;
        }

        public override oggSerializableObject ToSerialize()
        {
            oggSerializableLineFigure sobj = new oggSerializableLineFigure();

            CopySerialize(sobj);

            return sobj;
        }
        public override void CopySerialize(oggSerializableObject obj)
        {
            base.CopySerialize(obj);

            if (obj is oggSerializableLineFigure)
            {
                oggSerializableLineFigure sobj = (oggSerializableLineFigure)obj;

                sobj.borderWidth = BorderWidth;
                // The full colour including alpha is saved, unlike the BorderColor getter, which
                // drops the alpha.
                sobj.borderColor = linePen.Color;

                sobj.shadow = shadow;

                sobj.startCapType = startCapType;
                sobj.endCapType = endCapType;

                sobj.borderDashStyle = BorderDashStyle;

                sobj.startCtrl = startCtrl.getSerializeObject();
                sobj.endCtrl = endCtrl.getSerializeObject();
            }
        }
        public override void FromSerialize(oggSerializableObject obj)
        {
            base.FromSerialize(obj);

            if (obj is oggSerializableLineFigure)
            {
                oggSerializableLineFigure sobj = (oggSerializableLineFigure)obj;

                // Cap types go into the fields before BorderWidth is set, because that setter
                // builds both caps from these fields.
                startCapType = sobj.startCapType;
                endCapType = sobj.endCapType;
                BorderWidth = sobj.borderWidth;
                // The colour is assigned straight to the pen; the BorderDashStyle setter that
                // follows runs updateShadowPen, which brings the shadow colour up to date.
                linePen.Color = sobj.borderColor;
                shadow = sobj.shadow;

                BorderDashStyle = sobj.borderDashStyle;

                startCtrl.setSerializeObject(sobj.startCtrl);
                endCtrl.setSerializeObject(sobj.endCtrl);

                writePath();
            }
        }
        public override oggObject Clone()
        {
            // No parent is passed, and the handle positions made from position and size are
            // replaced by CopyFrom below.
            oggLine obj = new oggLine(null, position, width, height);

            base.Clone(obj);

            obj.startCtrl.CopyFrom(startCtrl);
            obj.endCtrl.CopyFrom(endCtrl);

            obj.shadow = shadow;
            obj.startCapType = startCapType;
            obj.endCapType = endCapType;

            // The pen copy carries width, colour, dash and caps, and updateShadowPen then matches
            // the clone's own shadow pen to it.
            obj.linePen = (Pen)linePen.Clone();
            obj.updateShadowPen();

            obj.writePath();

            return obj;
        }

        public override bool Click(Point pos)
        {
            return Contains(pos);
        }
        /// <summary>
        /// When the line is selected, a hit on either handle counts. Pens thinner than 10 are
        /// tested with a 10-wide copy, so a 2-pixel line can be hit within about 5 pixels of its
        /// centre without changing linePen.
        /// </summary>
        public override bool Contains(Point pos)
        {
            bool ret = false;

            if (selecting)
            {
                foreach (oggFigureControler ctrl in controlers) ret |= ctrl.Contains(pos);
            }

            if (linePen.Width < 10)
            {
                using (Pen p = (Pen)linePen.Clone())
                {
                    p.Width = 10;
                    return ret | path.IsOutlineVisible(pos, p);
                }
            }
            else
            {
                return ret | path.IsOutlineVisible(pos, linePen);
            }
        }
        public override void Hover(Point pos)
        {
        }
        /// <summary>
        /// True when either end lies in the rectangle or the segment crosses one of its four edges;
        /// a segment wholly inside the rectangle is caught by the end checks.
        /// </summary>
        public override bool Intersect(Rectangle rect)
        {
            if (rect.Contains(startCtrl.Position)) return true;
            if (rect.Contains(endCtrl.Position)) return true;

            if (lineIntersect(rect.X, rect.Y, rect.Right, rect.Y, startCtrl.Position.X, startCtrl.Position.Y, endCtrl.Position.X, endCtrl.Position.Y)) return true;
            if (lineIntersect(rect.X, rect.Bottom, rect.Right, rect.Bottom, startCtrl.Position.X, startCtrl.Position.Y, endCtrl.Position.X, endCtrl.Position.Y)) return true;
            if (lineIntersect(rect.X, rect.Y, rect.X, rect.Bottom, startCtrl.Position.X, startCtrl.Position.Y, endCtrl.Position.X, endCtrl.Position.Y)) return true;
            if (lineIntersect(rect.Right, rect.Y, rect.Right, rect.Bottom, startCtrl.Position.X, startCtrl.Position.Y, endCtrl.Position.X, endCtrl.Position.Y)) return true;

            return false;
        }
        /// <summary>
        /// An overlap check of the two segments' ranges on both axes, plus a straddle test: for
        /// each segment, the cross products of its direction with the other segment's two ends must
        /// differ in sign or be zero, so touching ends count as intersecting.
        /// </summary>
        private bool lineIntersect(int x1, int y1, int x2, int y2, 
            int x3, int y3, int x4, int y4)
        {
            oggVector2 p1 = new oggVector2(x1, y1);
            oggVector2 p2 = new oggVector2(x2, y2);
            oggVector2 p3 = new oggVector2(x3, y3);
            oggVector2 p4 = new oggVector2(x4, y4);

            // 同じ直線上にあると外積が0になるので、範囲が重なるかも調べる
            return Math.Max(Math.Min(x1, x2), Math.Min(x3, x4)) <= Math.Min(Math.Max(x1, x2), Math.Max(x3, x4)) &&
                Math.Max(Math.Min(y1, y2), Math.Min(y3, y4)) <= Math.Min(Math.Max(y1, y2), Math.Max(y3, y4)) &&
                oggVector2.Cross(p2 - p1, p3 - p1) * oggVector2.Cross(p2 - p1, p4 - p1) < float.Epsilon && 
                oggVector2.Cross(p4 - p3, p1 - p3) * oggVector2.Cross(p4 - p3, p2 - p3) < float.Epsilon;
        }

        public override void Draw(Graphics g)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // The shadow is drawn only for a fully opaque line, offset by half the pen width to
            // the lower right, and it is drawn before the line so the line covers it.
            if (shadow && BorderWidth > 0)
            {
                if (BorderOpacity == 255)
                {
                    g.ResetTransform();
                    g.TranslateTransform(BorderWidth / 2, BorderWidth / 2);
                    g.DrawPath(shadowPen, path.GraphicsPath);
                }
            }

            // Clears the shadow offset so the line itself is drawn in place.
            g.ResetTransform();

            if (BorderWidth > 0) g.DrawPath(linePen, path.GraphicsPath);

            if (selecting)
            {
                foreach (oggFigureControler ctrl in controlers) ctrl.Draw(g);
            }
        }
        public override void DrawImage(Graphics g)
        {
            // Draws into a space whose origin is the Bounds corner shifted by the pen width, with
            // no shadow or handles; start (10,110) and end (170,10) at width 2 land at (2,102) and
            // (162,2).
            g.SmoothingMode = SmoothingMode.AntiAlias;
            
            g.ResetTransform();
            g.TranslateTransform(BorderWidth, BorderWidth);

            Rectangle rect = Bounds;
            Point p1 = new Point(startCtrl.Position.X - rect.X, startCtrl.Position.Y - rect.Y);
            Point p2 = new Point(endCtrl.Position.X - rect.X, endCtrl.Position.Y - rect.Y);

            if (BorderWidth > 0) g.DrawLine(linePen, p1, p2);
        }
        
        private void writePath()
        {
            // Reset comes first so the path holds just the one current segment.
            path.Reset();

            path.StartFigure();
            path.AddLine(startCtrl.Position, endCtrl.Position);
        }
        
        public override bool MouseDown(Point pos)
        {
            // There is no break, so if both handles contain the point, the end handle, added last,
            // wins.
            foreach (oggFigureControler ctrl in controlers)
            {
                if (ctrl.Contains(pos)) selectingCtrl = ctrl;
            }            

            return (selectingCtrl != null);
        }
        public override void MouseUp()
        {
            selectingCtrl = null;
        }
        public override void Move(int mouseX, int mouseY, int dx, int dy)
        {
            if (selectingCtrl != null)
            {
                selectingCtrl.Move(mouseX, mouseY, dx, dy);

                // The path is rebuilt so drawing and hit tests follow the dragged handle.
                writePath();
                // 端を動かすと位置も変わる
                position = Position;
            }
            else
            {
                // With no handle picked, the Position setter shifts both handles by (dx,dy) and
                // rebuilds the path.
                Position = new Point(position.X + dx, position.Y + dy);
            }
        }
        private void updateShadowPen()
        {
            // Uses half the alpha and half of each colour channel, by integer division, so opaque
            // red (255,255,0,0) gives (127,127,0,0).
            shadowPen.Color = Color.FromArgb(linePen.Color.A / 2, BorderColor.R / 2, BorderColor.G / 2, BorderColor.B / 2);
            shadowPen.Width = BorderWidth;
            shadowPen.DashStyle = linePen.DashStyle;
            shadowPen.StartCap = linePen.StartCap;
            shadowPen.EndCap = linePen.EndCap;
            // If copying the caps throws, the colour, width and dash have already changed, and the
            // shadow keeps its earlier caps.
            try
            {
                shadowPen.CustomStartCap = linePen.CustomStartCap;
                shadowPen.CustomEndCap = linePen.CustomEndCap;
            }
            catch (ArgumentException) { } 
            catch (NullReferenceException) { } // Mono: 線端が未設定のときはnullが返る
        }
        public override void LostFocus()
        {
            // Sets the field directly, bypassing the base Selecting setter.
            selecting = false;
        }
        /// <summary>
        /// Releases both pens, the path and every handle in controlers.
        /// </summary>
        public override void Dispose()
        {
            path.Dispose();
            linePen.Dispose();
            shadowPen.Dispose();
            foreach (oggFigureControler ctrl in controlers) ctrl.Dispose();
        }
    }
}
