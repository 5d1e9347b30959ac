/*
 * A figure whose outline shape comes from a swappable oggOutline object, which starts as
 * oggPlusOutline. addPath has that object trace the full sweep from 0 to 360 over the figure's
 * local rectangle. The outline is saved as its OutlineType value and rebuilt through
 * oggOutline.getOutlineObject on load.
 */
using System.Drawing;
using System.Windows.Forms;

namespace pelveRio
{
    class oggSuperEllipse : oggSimpleFigure, oggIHaveOutline
    {
        protected oggOutline outline = new oggPlusOutline();

        public override oggFigureType FigureType
        {
            get { return oggFigureType.SuperEllipse; }
        }

        public oggOutlineType OutlineType
        {
            // Write-only; swapping the outline rebuilds the path at once, so the new shape shows
            // without waiting for a resize.
            set
            {
                outline = oggOutline.getOutlineObject(value);
                writePath();
            }
        }

        public oggSuperEllipse(Control parentCtrl, Point _pos, int _width, int _height)
            : base(parentCtrl, _pos, _width, _height)
        {
            this.BackColor = Color.Transparent;
            this.Text = "";
        }

        #region oggObject Members

        public override oggSerializableObject ToSerialize()
        {
            oggSerializableSuperEllipse sobj = new oggSerializableSuperEllipse();

            CopySerialize(sobj);

            return sobj;
        }
        public override void CopySerialize(oggSerializableObject obj)
        {
            base.CopySerialize(obj);

            if (obj is oggSerializableSuperEllipse)
            {
                oggSerializableSuperEllipse sobj = (oggSerializableSuperEllipse)obj;

                sobj.outline = outline.OutlineType;
            }
        }
        public override void FromSerialize(oggSerializableObject obj)
        {
            base.FromSerialize(obj);

            if (obj is oggSerializableSuperEllipse)
            {
                oggSerializableSuperEllipse sobj = (oggSerializableSuperEllipse)obj;

                // The outline must be restored before writePath so the path is traced with the
                // loaded shape.
                outline = oggOutline.getOutlineObject(sobj.outline);

                writePath();
            }
        }

        public override oggObject Clone()
        {
            oggSuperEllipse obj = new oggSuperEllipse(Parent, position, width, height);

            base.Clone(obj);

            return obj;
        }

        #endregion

        protected override void addPath()
        {
            // The rectangle starts at 0,0, so the traced path is local to the figure.
            outline.AddGraphicPath(path, new Rectangle(0, 0, width, height), 0, 360);
        }
    }
}
