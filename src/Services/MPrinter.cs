/*
 * Static GDI+ drawing helpers for page output. They draw straight and rounded-corner lines,
 * measure text, and draw text right-to-left by default with a chosen alignment. They also convert
 * millimetres or centimetres to hundredths of an inch. Each DrawText overload builds its own
 * StringFormat and disposes it when the method ends. Overloads that draw into a rectangle return a
 * measured text height so a caller can move down by it; those that draw at a point return 0.
 */
using System.Drawing;

namespace Services
{
    public class MPrinter
    {
        public MPrinter()
        {
        }

        public static void DrawVerticalLine(Graphics gr, Pen pen, int Left, int Top, int Bottom)
        {
            gr.DrawLine(pen, Left, Top, Left, Bottom);
        }
        public static void DrawHorizentalLine(Graphics gr, Pen pen, int Left, int Right, int Top)
        {
            gr.DrawLine(pen, Left, Top, Right, Top);
        }
        /// <summary>
        /// round is the corner radius: each straight edge is shortened by round at both ends, and
        /// each corner is a quarter arc inside a 2*round square. For a rectangle at (0,0) that is
        /// 100 wide with round 10, the top edge runs from x 10 to x 90 and the top-left arc lies in
        /// the square (0,0)-(20,20).
        /// </summary>
        public static void DrawRoundRect(Graphics gr, Pen pen, Rectangle r, int round)
        {
            gr.DrawLine(pen, r.Left + round, r.Top, r.Right - round, r.Top);
            gr.DrawLine(pen, r.Left + round, r.Bottom, r.Right - round, r.Bottom);
            gr.DrawLine(pen, r.Left, r.Top + round, r.Left, r.Bottom - round);
            gr.DrawLine(pen, r.Right, r.Top + round, r.Right, r.Bottom - round);
            // Starting at 270 degrees and sweeping back 90 to 180 gives the top-left quarter. The
            // next three arcs cover bottom-left (90 to 180), bottom-right (0 to 90) and top-right
            // (270 to 360).
            gr.DrawArc(pen, new Rectangle(r.Left, r.Top, round * 2, round * 2), 270, -90);
            gr.DrawArc(pen, new Rectangle(r.Left, r.Bottom - round * 2, round * 2, round * 2), 90, 90);
            gr.DrawArc(pen, new Rectangle(r.Right - round * 2, r.Bottom - round * 2, round * 2, round * 2), 0, 90);
            gr.DrawArc(pen, new Rectangle(r.Right - round * 2, r.Top, round * 2, round * 2), 270, 90);
        }
        public static int GetTextHeight(Graphics gr, string Text, Font font, SizeF size)
        {
            // Returns the height of Text wrapped to the width of size, truncated to whole units.
            return (int)gr.MeasureString(Text, font, size).Height;
        }
        public static SizeF GetTextSize(Graphics gr, string Text, Font font)
        {
            return gr.MeasureString(Text, font);
        }
        public static SizeF GetTextSize(Graphics gr, string Text, Font font, SizeF size)
        {
            return gr.MeasureString(Text, font, size);
        }

        public static int DrawText(Graphics gr, string Text, Font font, Brush brush, Rectangle margins)
        {
            using System.Drawing.StringFormat format = new StringFormat();
            format.FormatFlags = StringFormatFlags.DirectionRightToLeft;
            format.Alignment = StringAlignment.Near;
            gr.DrawString(Text, font, brush, margins, format);
            // The height is measured with the default format, not the right-to-left one used to
            // draw.
            return GetTextHeight(gr, Text, font, new SizeF(margins.Width, margins.Height));
        }

        public static int DrawText(Graphics gr, string Text, Font font, Brush brush, int X, int Y, System.Drawing.StringAlignment alignment)
        {
            using System.Drawing.StringFormat format = new StringFormat();
            format.FormatFlags = StringFormatFlags.DirectionRightToLeft;
            format.Alignment = alignment;
            gr.DrawString(Text, font, brush, X, Y, format);
            // Nothing is measured when drawing at a point, so 0 is returned.
            return 0;
        }
        public static int DrawText(Graphics gr, string Text, Font font, int X, int Y, System.Drawing.StringAlignment alignment)
        {
            using System.Drawing.StringFormat format = new StringFormat();
            format.FormatFlags = StringFormatFlags.DirectionRightToLeft;
            format.Alignment = alignment;
            gr.DrawString(Text, font, Brushes.Black, X, Y, format);
            return 0;
        }
        public static int DrawText(Graphics gr, string Text, Font font, int X, int Y, System.Drawing.StringAlignment alignment, bool RTL)
        {
            using System.Drawing.StringFormat format = new StringFormat();
            // When RTL is false, the format keeps its default left-to-right flags.
            if (RTL) format.FormatFlags = StringFormatFlags.DirectionRightToLeft;
            format.Alignment = alignment;
            gr.DrawString(Text, font, Brushes.Black, X, Y, format);
            return 0;
        }
        public static int DrawText(Graphics gr, string Text, Font font, Brush brush, int X, int Y, System.Drawing.StringAlignment alignment,bool RTL)
        {
            using System.Drawing.StringFormat format = new StringFormat();
            if (RTL) format.FormatFlags = StringFormatFlags.DirectionRightToLeft;
            format.Alignment = alignment;
            gr.DrawString(Text, font, brush, X, Y, format);
            return 0;
        }
        public static int DrawText(Graphics gr,string Text, Font font, Brush brush, Rectangle margins, StringAlignment alignment)
        {
            using System.Drawing.StringFormat format = new StringFormat();
            format.FormatFlags = StringFormatFlags.DirectionRightToLeft;
            format.Alignment = alignment;
            gr.DrawString(Text, font, brush, margins, format);
            return GetTextHeight(gr, Text, font, new SizeF(margins.Width, margins.Height));
        }

        public static int DrawText(Graphics gr, string Text,  Font font, Brush brush, Rectangle margins, StringAlignment alignment,bool RTL)
        {
            using System.Drawing.StringFormat format = new StringFormat();
            if (RTL) format.FormatFlags = StringFormatFlags.DirectionRightToLeft;
            format.Alignment = alignment;
            gr.DrawString(Text, font, brush, margins, format);
            return GetTextHeight(gr, Text, font, new SizeF(margins.Width, margins.Height));
        }
        public static int DrawText(Graphics gr, string Text, Font font, Brush brush, Rectangle margins, StringAlignment alignment, bool RTL,bool NoWrap)
        {
            using System.Drawing.StringFormat format = new StringFormat();
            if (RTL) format.FormatFlags = StringFormatFlags.DirectionRightToLeft;
            // NoWrap is added to the direction flag rather than replacing it.
            if(NoWrap)format.FormatFlags|=StringFormatFlags.NoWrap;
            format.Alignment = alignment;
            gr.DrawString(Text, font, brush, margins, format);
            // Unlike the other overloads, this one measures with the same format used to draw, so
            // a no-wrap line reports a single-line height.
            return (int)gr.MeasureString(Text, font, new SizeF(margins.Width, margins.Height),format).Height;
        }
        public static int DrawTextVertical(Graphics gr, string Text, Font font, Brush brush, Rectangle margins, StringAlignment alignment, bool RTL)
        {
            using System.Drawing.StringFormat format = new StringFormat();
            if (RTL) format.FormatFlags = StringFormatFlags.DirectionRightToLeft;
            format.Alignment = alignment;
            // The vertical-direction and FitBlackBox flags are added on top of any right-to-left
            // flag, and LineAlignment centres the text across the rectangle.
            format.FormatFlags |= StringFormatFlags.DirectionVertical;
            format.FormatFlags |= StringFormatFlags.FitBlackBox;
            format.LineAlignment = StringAlignment.Center;
            gr.DrawString(Text, font, brush, margins, format);
            return GetTextHeight(gr, Text, font, new SizeF(margins.Width, margins.Height));
        }
        public static int MTI(int MM)
        {
            // Converts millimetres to hundredths of an inch: mm * 100 / 25.4, written as mm * 10 /
            // 2.54. For 254 mm this gives 2540 / 2.54 = 1000, truncated toward zero.
            return (int)((MM * 10) / 2.54);
        }
        public static int CTI(double CC)
        {
            // Converts centimetres to hundredths of an inch: 2.54 cm gives 254 / 2.54 = 100.
            return (int)((CC * 100) / 2.54);
        }

        /// <summary>
        /// Draws two strings on one right-to-left line in different fonts. str2 is drawn at Left
        /// shifted left by str1's width in font1, which places it next to str1 in reading order.
        /// </summary>
        public static void DrawText( Graphics g,string str1,string str2,Font font1,Font font2 ,int Left,int Top)
        {
            // Measured without the right-to-left format and truncated to whole units.
            int width=(int) g.MeasureString(str1, font1).Width;
            using System.Drawing.StringFormat format = new StringFormat();
            format.FormatFlags = StringFormatFlags.DirectionRightToLeft;
            format.Alignment = StringAlignment.Near;
            g.DrawString(str1, font1, Brushes.Black, Left, Top,format);
            g.DrawString(str2, font2, Brushes.Black, Left-width, Top,format);
        }
    }
}
