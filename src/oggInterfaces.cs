/*
 * Declares separate contracts for background, border, line caps, outline, shadow, tail and text,
 * so a type can implement only those that apply. Colors, hatches and dashes come from
 * System.Drawing, and the text contract also exposes a WinForms RichTextBox.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace pelveRio
{
    public interface oggIHaveBackground
    {
        Color BackColor { get; set; }
        int Opacity { get; set; }
        HatchStyle BackStyle { get; set; }
    }

    public interface oggIHaveBorder
    {
        float BorderWidth { get; set; }
        DashStyle BorderDashStyle { get; set; }
        Color BorderColor { get; set; }
        int BorderOpacity { get; set; }
    }

    public interface oggIHaveCap
    {
        oggLineCapType StartCustomLineCap { get; set; }
        oggLineCapType EndCustomLineCap { get; set; }
    }

    public interface oggIHaveOutline
    {
        /// <summary>
        /// Set-only, so an outline type can be assigned through this interface but never read back
        /// through it.
        /// </summary>
        oggOutlineType OutlineType { set; }
    }

    public interface oggIHaveShadow
    {
        bool Shadow { get; set; }
    }

    public interface oggIHaveTail
    {
        BalloonTailType TailType { get; set; }
        Point TailPosition { get; }
    }

    public interface oggIHaveText
    {
        void replaceFont(Font font);
        void editText();

        FontFamily FontFamily { get; set; }
        float FontSize { get; set; }
        Font Font { get; }
        FontStyle FontStyle { get; set; }
        Color TextColor { get; set; }

        bool DrawTextBorder { get; set; }
        Color TextBorderColor { get; set; }

        HorizontalAlignment HorizontalAlignment { get; set; }
        /// <summary>
        /// Sits beside the WinForms alignment; this enum adds None and Empty, which the WinForms
        /// type lacks.
        /// </summary>
        oggHorizontalAlignment oggHorizontalAlignment { get; set; }

        string Text { get; set; }
        string RTF { get; set; }

        RichTextBox RichTextBoxControl { get; }
    }
}
