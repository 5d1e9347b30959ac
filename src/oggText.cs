/*
 * A text figure drawn as a transparent, borderless box: its path is one closed rectangle over its
 * full width and height, and it saves through an oggSerializableText filled by the base class.
 */
using System.Drawing;
using System.Windows.Forms;

namespace pelveRio
{
    class oggText : oggTextFigure
    {
        public oggFigureType FigureType
        {
            get { return oggFigureType.Text; }
        }

        public oggText(Control parentCtrl, Point _pos, int _width, int _height)
            : base(parentCtrl, _pos, _width, _height)
        {
            this.BackColor = Color.Transparent;
            // Set after the base constructor, so a zero border width replaces any value it set.
            this.BorderWidth = 0;
        }

        public override oggSerializableObject ToSerialize()
        {
            oggSerializableText sobj = new oggSerializableText();

            CopySerialize(sobj);

            return sobj;
        }
        public override void CopySerialize(oggSerializableObject obj)
        {
            base.CopySerialize(obj);
        }
        public override void FromSerialize(oggSerializableObject obj)
        {
            base.FromSerialize(obj);
        }
        public override oggObject Clone()
        {
            oggText obj = new oggText(Parent, position, width, height);

            base.Clone(obj);

            return obj;
        }

        protected override void writePath()
        {
            // Reset drops the old rectangle, and StartFigure with CloseFigure keep the new one a
            // single closed figure.
            path.Reset();

            path.StartFigure();
            path.AddRectangle(new Rectangle(0, 0, width, height));
            path.CloseFigure();
        }
    }
}
