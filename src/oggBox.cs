/*
 * A rectangle figure: addPath adds one rectangle covering the figure's full width and height to
 * the path, and saving goes through an oggSerializableBox that the base class fills.
 */
using System.Windows.Forms;
using System.Drawing;

namespace pelveRio
{
    class oggBox : oggSimpleFigure
    {
        public override oggFigureType FigureType
        {
            get { return oggFigureType.Box; }
        }

        public oggBox(Control parentCtrl, Point _pos, int _width, int _height)
            : base(parentCtrl, _pos, _width, _height)
        {
            // These run after the base constructor, so these defaults replace any values it set.
            this.BackColor = Color.Transparent;
            this.Text = "";
        }

        #region oggObject Members

        public override oggSerializableObject ToSerialize()
        {
            oggSerializableBox sobj = new oggSerializableBox();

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
            // The new box is built from the same parent, position and size, and base.Clone then
            // copies the remaining state into it.
            oggBox obj = new oggBox(Parent, position, width, height);
            
            base.Clone(obj);

            return obj;
        }

        #endregion

        protected override void addPath()
        {
            // The rectangle starts at 0,0, so the path is in the figure's own local coordinates
            // rather than its parent's.
            path.AddRectangle(new Rectangle(0, 0, Width, Height));
        }
    }
}
