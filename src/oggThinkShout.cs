/*
 * A figure whose edge is a ring of jagged spikes around an outline shape, which is a circle by
 * default. addPath steps around the outline about once per unit of perimeter and adds a line from
 * each step to the next step's point on a randomly enlarged copy of the outline. The Value of the
 * yellow widthCtrl handle scales how far the spikes reach, and its ValueChange event rebuilds the
 * path. Because the spikes pass outside the figure's rectangle, Bounds is taken from the path
 * itself.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace pelveRio
{
    class oggThinkShout : oggSimpleFigure, oggIHaveOutline
    {
        protected oggFigureLineControler widthCtrl;

        protected oggOutline outline = new oggCircleOutline();

        protected const int maxWidth = 50;
        
        public override oggFigureType FigureType
        {
            get { return oggFigureType.ThinkShout; }
        }
        public override Rectangle Bounds
        {
            get
            {
                // The path is local, so its bounds are offset by position and padded by
                // selectPathWidth plus one on each side.
                RectangleF rect = path.GetBounds();
                return new Rectangle(position.X + (int)(Math.Round(rect.X)) - oggFigure.selectPathWidth - 1,
                    position.Y + (int)(Math.Round(rect.Y)) - oggFigure.selectPathWidth - 1,
                    (int)(Math.Round(rect.Width)) + oggFigure.selectPathWidth * 2 + 3,
                    (int)(Math.Round(rect.Height)) + oggFigure.selectPathWidth * 2 + 3);
            }
        }
        public override Rectangle ImageBounds
        {
            get { return Bounds; }
        }

        public oggOutlineType OutlineType
        {
            set
            {
                outline = oggOutline.getOutlineObject(value);
                writePath();
            }
        }

        public oggThinkShout(Control parentCtrl, Point _pos, int _width, int _height)
            : base(parentCtrl, _pos, _width, _height)
        {
            // widthCtrl is created in createControler, whose null check stops a second handle and
            // a second event subscription from being made.
            controlers.Add(widthCtrl);
        }

        #region oggObject Members

        public override oggSerializableObject ToSerialize()
        {
            oggSerializableThinkShout sobj = new oggSerializableThinkShout();

            CopySerialize(sobj);

            return sobj;
        }
        public override void CopySerialize(oggSerializableObject obj)
        {
            base.CopySerialize(obj);

            if (obj is oggSerializableThinkShout)
            {
                oggSerializableThinkShout sobj = (oggSerializableThinkShout)obj;

                sobj.outline = outline.OutlineType;
                sobj.widthCtrl = widthCtrl.getSerializeObject();
            }
        }
        public override void FromSerialize(oggSerializableObject obj)
        {
            base.FromSerialize(obj);

            if (obj is oggSerializableThinkShout)
            {
                oggSerializableThinkShout sobj = (oggSerializableThinkShout)obj;

                outline = oggOutline.getOutlineObject(sobj.outline);

                widthCtrl.setSerializeObject(sobj.widthCtrl);

                writePath();
            }
        }

        public override oggObject Clone()
        {
            oggThinkShout obj = new oggThinkShout(Parent, position, width, height);

            base.Clone(obj);

            return obj;
        }

        #endregion

        protected override void createControler()
        {
            base.createControler();

            if (widthCtrl == null)
            {
                // Placed at the right edge, half way down, and updateControlersPosition keeps it
                // there after a resize.
                widthCtrl = new oggFigureLineControler(new Point(this.Width, this.Height / 2), maxWidth, 8, Color.Yellow, 0.3f);
                widthCtrl.Min = 10;
                widthCtrl.ShowLine = false;
                widthCtrl.ValueChange += new oggFigureControler.ValueChangeEventhandler(widthCtrl_ValueChange);
            }
        }
        protected override void updateControlersPosition(SizeChangeEventArgs e)
        {
            base.updateControlersPosition(e);

            widthCtrl.Position = new Point(width, height / 2);
        }

        void widthCtrl_ValueChange(object sender, EventArgs e)
        {
            writePath();
        }

        protected override void addPath()
        {
            double l, perimeters, rad;
            int n;
            // Seeded with 1 on every call, so the same size and width value always give the same
            // spikes.
            Random rand = new Random(1);
            float cRand = 1.5f;

            l = (double)width / 2;
            double ry = (double)height / 2;

            // Ramanujan's approximation of an ellipse perimeter with semi-axes l and ry: a 100 by
            // 100 figure gives π(300 − 200) ≈ 314.16, so n = 314 steps.
            perimeters = Math.PI * ( 3 * (l + ry) - Math.Pow((l + 3 * ry) * (3 * l + ry), 0.5));

            // A zero-size figure gives n = 0, so no lines are added.
            n = (int)(perimeters / 1);
            
            rad = 2 * Math.PI / n;

            for (int i = 0; i < n; i++)
            {
                // The scale of the outer copy, from 1 up to Value + 1: NextDouble 0.5 with Value
                // 0.4 gives 1.2.
                cRand = (float)rand.NextDouble() * widthCtrl.Value + 1f;

                // The outer rectangle keeps the same centre, so width 100 with cRand 1.2 gives x
                // −10 and width 120. Each line runs from step i on the base outline to step i + 1
                // on the outer one, so the spikes lean forward.
                path.AddLine(outline.getPoint(new Rectangle(0, 0, width, height), rad * i),
                    outline.getPoint(new Rectangle((int)(-width * (cRand - 1d) / 2d),
                        (int)(-height * (cRand - 1d) / 2d),
                        (int)(width * cRand),
                        (int)(height * cRand)), 
                        (rad * (i + 1))));
            }
        }
    }
}
