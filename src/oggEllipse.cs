/*
 * An ellipse figure: addPath adds one ellipse inscribed in the figure's full width and height, and
 * saving goes through an oggSerializableEllipse that the base class fills.
 */
using System.Drawing;
using System.Windows.Forms;

namespace pelveRio
{
    class oggEllipse : oggSimpleFigure
    {
        public override oggFigureType FigureType
        {
            get { return oggFigureType.Ellipse; }
        }

        public oggEllipse(Control parentCtrl, Point _pos, int _width, int _height)
            : base(parentCtrl, _pos, _width, _height)
        {
            // These run after the base constructor, so these defaults replace any values it set.
            this.BackColor = Color.Transparent;
            this.Text = "";
        }

        #region oggObject Members

        public override oggSerializableObject ToSerialize()
        {
            // The ellipse-specific container marks the saved data as an ellipse, and CopySerialize
            // fills its fields.
            oggSerializableEllipse sobj = new oggSerializableEllipse();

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
            oggEllipse obj = new oggEllipse(Parent, position, width, height);
            
            base.Clone(obj);

            return obj;
        }

        #endregion

        protected override void addPath()
        {
            // The ellipse is inscribed in the local box from 0,0 to Width,Height, so a 160 by 100
            // figure gives semi-axes of 80 and 50.
            path.AddEllipse(0, 0, Width, Height);
        }
    }
}
