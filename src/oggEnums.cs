/*
 * Declares the enums and one small struct that name options shared across the namespace:
 * orientations, capture modes, color sections, control shapes, figure and outline kinds,
 * alignments, languages and line caps. No enum sets explicit values, so each member's integer is
 * its declared position counting from zero.
 */
namespace pelveRio

{
    /// <summary>
    /// Same four names as endOrienation in another order, so their numbers differ: Top is 0 here
    /// but 2 there, so converting between them must go by name, not by number.
    /// </summary>
    public enum ToolStripOrientation
    {
        Top,
        Left,
        Right,
        Bottom,
    }
    public enum endOrienation
    {
        Left, 
        Right, 
        Top, 
        Bottom
    }

    public enum oggCaptureType
    {
        Window,
        Region,
    }

    enum oggColorSection
    {
        None,
        SavedColors,
        HsvColors,
        SpecialColors,
    }

    public enum oggControlShape
    {
        Circle,
        upperTriangle,
        lowerTriangle,
        Diamond,
        Rectangle,
    }

    public enum oggFigureControlerType
    {
        LineControler,
        FreeControler,
    }

    public enum oggFigureType
    {
        None,
        Text,
        Line,
        Image,
        Box,
        Ellipse,
        SuperEllipse,
        ThinkShout,
        ShoutA,
        ShoutB,
        RoundBox,
        RoundBoxBalloon,
        EllipseBalloon,
        ThinkBalloon,
        HandWriting,

    }

    public enum oggHorizontalAlignment
    {
        Left,
        Right,
        Center,
        None,
        Empty,
    }

    public enum oggLanguage
    {
        None,
        Default,
        Japanese,
    }

    public enum oggLineCapSide
    {
        Start,
        End,
    }

    public enum oggLineCapType
    {
        None,
        NormalAllow,
        TriangleAllow,
        SolidCircle,
        SolidRectangle,
    }

    public enum oggOutlineType 
    {
        Circle, 
        SuperEllipse, 
        RoundBox, 
        F001,
    };

    struct oggSelectingColor
    {
        public oggColorSection Section;
        public int Number;
    };

    enum oggSpecialColor
    {
        Transparent,
        White,
        Black,
    }
}
