/*
 * Holds the background and text brushes, border pen, font and border kind for a drawn header; the
 * constructor copies each argument into the public field of the same name, without checks.
 */
using System.Drawing;

namespace Services
{
    public class HeaderStyle
    {
        public enum HeaderStyleBorder { NoLine, TwoLines, Rectangle }

        public Brush bgBrush;
        public HeaderStyleBorder borderStyle;
        public Pen borderPen;
        public Font headerFont;
        public Brush headerBrush;

        public HeaderStyle(Brush bgBrush, HeaderStyleBorder borderStyle, Pen borderPen, Font headerFont, Brush headerBrush)
        {
            this.bgBrush = bgBrush;
            this.borderStyle = borderStyle;
            this.borderPen = borderPen;
            this.headerFont = headerFont;
            this.headerBrush = headerBrush;
        }
    }
}
