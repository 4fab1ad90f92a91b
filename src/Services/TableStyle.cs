/*
 * Holds the pens, brushes and font for drawing a table body, and turns a LineAndBorderStyle flag
 * set into six booleans that say which lines and borders to draw.
 */
using System;
using System.Drawing;

namespace Services
{
    public class TableStyle
    {
        /// <summary>
        /// HVH: horizontal and vertical lines with the top and bottom borders. LastColumnLeft: the
        /// vertical lines between columns (the last column's left edge is the left border).
        /// TableBottom, TableLeft, TableRight: that border. AllLines: every line and border.
        /// </summary>
        [Flags]
        public enum LineAndBorderStyle { HVH = 1, LastColumnLeft = 2, TableBottom = 4, TableLeft = 8, TableRight = 16, AllLines = 32 }

        public Pen borderPen;
        public Pen horizentalLinesPen;
        public Pen verticalLinesPen;
        public bool colorRows;
        public Brush brush;
        public Font textFont;
        public Brush textBrush;

        public bool DrawHorizentalLines;
        public bool DrawVerticalLines;
        public bool DrawLeftBorder;
        public bool DrawRightBorder;
        public bool DrawTopBorder;
        public bool DrawBottomBorder;

        public TableStyle(Pen borderPen, Pen horizentalLinesPen, Pen verticalLinesPen, bool colorRows, Brush brush,
            LineAndBorderStyle lineAndBorderStyle, Font textFont, Brush textBrush)
        {
            this.borderPen = borderPen;
            this.horizentalLinesPen = horizentalLinesPen;
            this.verticalLinesPen = verticalLinesPen;
            this.colorRows = colorRows;
            this.brush = brush;
            this.textFont = textFont;
            this.textBrush = textBrush;

            // AllLines turns on all six booleans. HVH turns on the horizontal and vertical lines
            // and the top and bottom borders, and each other flag adds one more. For example, HVH
            // | TableLeft sets every boolean except DrawRightBorder, LastColumnLeft alone sets
            // only DrawVerticalLines, and a value of 0 sets none.
            bool all = (lineAndBorderStyle & LineAndBorderStyle.AllLines) != 0;
            bool hvh = (lineAndBorderStyle & LineAndBorderStyle.HVH) != 0;
            DrawHorizentalLines = all || hvh;
            DrawVerticalLines = all || hvh || (lineAndBorderStyle & LineAndBorderStyle.LastColumnLeft) != 0;
            DrawTopBorder = all || hvh;
            DrawBottomBorder = all || hvh || (lineAndBorderStyle & LineAndBorderStyle.TableBottom) != 0;
            DrawLeftBorder = all || (lineAndBorderStyle & LineAndBorderStyle.TableLeft) != 0;
            DrawRightBorder = all || (lineAndBorderStyle & LineAndBorderStyle.TableRight) != 0;
        }
    }
}
