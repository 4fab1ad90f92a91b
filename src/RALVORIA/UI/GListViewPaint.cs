/*
 * Renders a custom list view into off-screen bitmaps that the owning GListView displays and uses
 * for hit testing. Resize stores the size and rebuilds a static background: the body fill, the
 * header, the row-number column with bevelled row separators, and the grid lines. Refresh copies
 * that background into the frame bitmap, then paints the header, one page of rows starting at a
 * given item, and the grid lines on top. Resize must have run with a positive size before Refresh,
 * UpdateColumnHeaders or GetBitmap, because the bitmaps are created only there. Columns are laid
 * out from right to left: the fixed row-number column sits at the right edge, each column is
 * placed left of the previous one with a 2-pixel gap, and the drawing and hit-test methods repeat
 * that walk.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using School.Properties;


namespace RALVORIA.UI
{
    /// <summary>
    /// Columns, items and FixedColumnWidth are read from listView on every call. brushSelected and
    /// brushBackColor1, however, keep the SelectionColor and ListBackColor that were set at
    /// construction.
    /// </summary>
    class GListViewPaint
    {
        /// <summary>
        /// bmpBackground holds only what changes with size. bmpListView is the frame that GetBitmap
        /// hands out, and each Refresh overwrites it.
        /// </summary>
        Bitmap bmpBackground, bmpListView;
        int width, height;
        int columnHeight, itemHeight;

        GListView listView;

        internal Pen penBorder;
        Pen penGridLines;
        /// <summary>
        /// Shades 1 to 8 draw the bevelled separators in the header and the fixed column; 9 to 11
        /// draw the orange underline of a highlighted column header.
        /// </summary>
        Pen penFixedLines1, penFixedLines2, penFixedLines3;
        Pen penFixedLines4, penFixedLines5, penFixedLines6, penFixedLines7, penFixedLines8;
        Pen penFixedLines9, penFixedLines10, penFixedLines11;

        Brush brushBackColor1, brushSelected, brushColumn, brushColumn2, brushColumn3;

        public GListViewPaint(GListView listView)
        {    
            this.listView = listView;
            
            // 39 is the 20-pixel header row plus the 19-pixel filter row. This is computed once,
            // so it keeps the ShowFilterRow value seen here, while DrawColumnHeader and
            // GetItemsInPage read the current one.
            this.columnHeight = listView.ShowFilterRow ? 39 : 20; 
            this.itemHeight = 18;

            this.penBorder = new Pen(System.Drawing.Color.FromArgb(127, 157, 185));
            this.penGridLines = new Pen(System.Drawing.Color.FromArgb(236, 233, 219));
            this.penFixedLines1 = new Pen(System.Drawing.Color.FromArgb(226, 222, 205));
            this.penFixedLines2 = new Pen(System.Drawing.Color.FromArgb( 214, 210, 204));
            this.penFixedLines3 = new Pen(System.Drawing.Color.FromArgb(203,199,184));
            this.penFixedLines4 = new Pen(System.Drawing.Color.FromArgb(255,255,255));
            this.penFixedLines5 = new Pen(System.Drawing.Color.FromArgb( 199, 197, 178));
            this.penFixedLines6 = new Pen(System.Drawing.Color.FromArgb( 165, 165, 151));
            this.penFixedLines7 = new Pen(System.Drawing.Color.FromArgb( 193, 194, 184));
            this.penFixedLines8 = new Pen(System.Drawing.Color.FromArgb(208,209,201));
            this.penFixedLines9 = new Pen(System.Drawing.Color.FromArgb( 248, 169, 0));
            this.penFixedLines10 = new Pen(System.Drawing.Color.FromArgb(252,194,71));
            this.penFixedLines11 = new Pen(System.Drawing.Color.FromArgb(249,177,25));

            // Alpha 120 makes the selection a translucent tint over the row's gradient instead of
            // covering it.
            this.brushSelected = new SolidBrush(Color.FromArgb(120, listView.SelectionColor));
            this.brushBackColor1 = new SolidBrush(listView.ListBackColor);
            this.brushColumn = new SolidBrush(Color.FromArgb(236, 233, 219));
            this.brushColumn2 = new SolidBrush(Color.FromArgb(221, 222, 214));
            this.brushColumn3 = new SolidBrush(Color.FromArgb(250, 249, 244));
        }

        public Bitmap GetBitmap()
        {
            return this.bmpListView;
        }

        /// <summary>
        /// startIndex is the index into GetDisplayItems of the item shown in the top row, so
        /// scrolling means calling this with a different start.
        /// </summary>
        public void Refresh(int startIndex)
        {
            Graphics gr = Graphics.FromImage(this.bmpListView);
            gr.DrawImage(this.bmpBackground, 0, 0);
            DrawColumnHeader(gr);

            int fixedColWidth = listView.FixedColumnWidth;
            int itemCount = GetItemsInPage();
            List<GListViewItem> displayingItems = listView.GetDisplayItems();
            // Walks one page of items. When the list ends before the page does, the remaining
            // slots keep the background's plain fill.
            for (int index = startIndex; index < (startIndex + itemCount); index++)
            {
                if (index < displayingItems.Count)
                {
                    GListViewItem item = displayingItems[index];
                    // Index is set to the absolute position in the display list, which DrawItem
                    // prints as the 1-based row number.
                    item.Index = index;   
                 
                    // The on-screen slot is relative to startIndex: with startIndex 10, item 12
                    // goes into slot 2, at top = columnHeight + 2 + 36.
                    Rectangle r = GetItemRectangle(index - startIndex);
     

                    // The fill stops short of the fixed column so the row-number strip keeps its
                    // bevelled background.
                    Rectangle brushRect = new Rectangle(r.Left, r.Top, r.Width - fixedColWidth, r.Height);
                    LinearGradientBrush brush;
                    // Parity uses the absolute index, so each item keeps its stripe color while
                    // the list scrolls.
                    if (index % 2 == 1)
                    {
                        brush = new LinearGradientBrush(brushRect, Color.White, this.listView.AlternateColor, LinearGradientMode.Vertical);
                        gr.FillRectangle(brush, brushRect);
                    }
                    else
                    {
                        brush = new LinearGradientBrush(brushRect, Color.White, this.listView.ListBackColor, LinearGradientMode.Vertical);
                        gr.FillRectangle(brush, brushRect);
                    }
                    brush.Dispose();

                    // Drawn after the gradient so the translucent brush tints it; this fill also
                    // leaves out the fixed column.
                    if (item.Selected)
                    {
                        gr.FillRectangle(this.brushSelected, r.Left, r.Top, r.Width - fixedColWidth, r.Height);
                    }

                  

                    DrawItem(gr, item, index, r);
                }
            }

            // Grid lines go last so the row fills do not paint over them.
            this.DrawGridLines(gr);

            gr.Dispose();
        }

        /// <summary>
        /// Draws horizontal row separators across the data columns only, and one vertical line
        /// between each pair of adjacent columns.
        /// </summary>
        private void DrawGridLines(Graphics gr)
        {
            int fixedColWidth = listView.FixedColumnWidth;
            Rectangle currentRect = GetBodyRectangle();
            Rectangle rFixed = GetFixedColumnRectangle();


            // Starts one row below the body top, so the first line is the bottom edge of slot 0.
            // Each line ends at the fixed column's left edge.
            for (int y = (currentRect.Top + this.itemHeight); y < currentRect.Bottom; y += this.itemHeight)
                gr.DrawLine(this.penGridLines, 2, y, rFixed.Left, y);

            int right = this.width - 2 - fixedColWidth;

            for (int i = 0; i < listView.Columns.Count; i++)
            {
                GListViewColumn column = (listView.Columns[i]);

                // Example with width 500, FixedColumnWidth 40 and widths 100 and 80: right starts
                // at 458, drops to 356 for column 0 and to 274 for column 1. Column 1's separator
                // lands at 274 + 80 + 1 = 355, between column 1 (276 to 354) and column 0 (358 to
                // 456).
                right -= column.Width + 2;

                // Column 0 borders the fixed column, which has its own edge, so it gets no
                // separator.
                if (i > 0)
                {
                    gr.DrawLine(this.penGridLines, right + column.Width + 1, currentRect.Top, right + column.Width + 1, currentRect.Bottom);
                }
            }
        }

        /// <summary>
        /// When the new size is positive, both bitmaps are replaced, so a Bitmap returned earlier
        /// by GetBitmap is disposed.
        /// </summary>
        public void Resize(int newWidth, int newHeight)
        {
            this.width = newWidth;
            this.height = newHeight;

            this.CreateBackground();
        }
 
        private void CreateBackground()
        {
            // A zero or negative size keeps the old bitmaps, even though width and height already
            // hold the new values.
            if (width <= 0 || height <= 0) return;

            if (this.bmpBackground != null) this.bmpBackground.Dispose();
            if (this.bmpListView != null) this.bmpListView.Dispose();

            this.bmpBackground = new Bitmap(this.width, this.height);
            this.bmpListView = new Bitmap(this.width, this.height);

            Rectangle r = GetBodyRectangle();
            Rectangle rFixed = GetFixedColumnRectangle();

            Graphics gr = Graphics.FromImage(this.bmpBackground);
            gr.Clear(Color.White);
            gr.FillRectangle(this.brushBackColor1, r);
            DrawColumnHeader(gr);
            gr.FillRectangle(this.brushColumn, rFixed);

            // Each row boundary in the fixed column gets a three-line bevel on y-2, y-1 and y, at
            // the same y values DrawGridLines uses for the body.
            for (int y = (r.Top + this.itemHeight); y < r.Bottom; y += this.itemHeight)
            {
                gr.DrawLine(this.penFixedLines3, rFixed.Left, y, rFixed.Right, y);
                gr.DrawLine(this.penFixedLines2, rFixed.Left, y - 1, rFixed.Right, y - 1);
                gr.DrawLine(this.penFixedLines1, rFixed.Left, y - 2, rFixed.Right, y - 2);
            }

            this.DrawGridLines(gr);

            gr.Dispose();
        }

        /// <summary>
        /// Paints the header row and the optional filter row with its funnel icon in the fixed
        /// column. For each column it draws the caption, the pressed or highlighted state, the sort
        /// image and the separators between captions.
        /// </summary>
        private void DrawColumnHeader(Graphics gr)
        {
            int fixedColWidth = listView.FixedColumnWidth;

            Rectangle r = this.GetColumnsRectangle();
            // bottom is the header row's lower edge. r.Bottom is 2 + columnHeight, so bottom is 22
            // with or without the 19-pixel filter row.
            int bottom = r.Bottom - (listView.ShowFilterRow ? 19 : 0);
            gr.FillRectangle(this.brushColumn, r);

            // draw box around the header

            gr.DrawLine(this.penFixedLines1, 2, bottom - 3, this.width - 3, bottom - 3);   // left to right top dark
            gr.DrawLine(this.penFixedLines2, 2, bottom - 2, this.width - 3, bottom - 2);   // left to right bottom light
            gr.DrawLine(this.penFixedLines3, 2, bottom - 1, this.width - 3, bottom - 1);   // left to right bottom dark



            int i;
            int right = this.width - 2 - fixedColWidth;

            // The filter row is a white strip below the 20-pixel header row, except under the
            // fixed column, which keeps the header color.
            if (listView.ShowFilterRow)
            {
                gr.FillRectangle(System.Drawing.Brushes.White, r.Left, r.Top + 20, r.Width, 19);
                gr.FillRectangle(this.brushColumn, new Rectangle(r.Right - fixedColWidth, bottom, fixedColWidth, 19));
            }

            // Separator pair at the left edge of the fixed column, running down through the filter
            // row when it is shown.
            gr.DrawLine(this.penFixedLines4, right, 5, right, this.columnHeight);
            gr.DrawLine(this.penFixedLines5, right + 1, 5, right + 1, this.columnHeight);

            if (listView.ShowFilterRow)
            {
                // draw funnel
                int x = r.Right - fixedColWidth + (fixedColWidth - 16) / 2;
                // x centers the 16-pixel icon in the fixed column: with FixedColumnWidth 40 it
                // sits 12 pixels from the column's left edge.
                Bitmap funnel = Resources.filter;
                funnel.MakeTransparent();
                gr.DrawImage(funnel, x, 24, 16, 16);
                funnel.Dispose();

                // These two lines frame the filter row at its top (22) and bottom (40).
                gr.DrawLine(this.penFixedLines1, 2, bottom, this.width - 3, bottom);   // left to right top dark
                gr.DrawLine(this.penFixedLines1, 2, bottom + 18, this.width - 3, bottom + 18);   // left to right top dark

            }

            for (i = 0; i < listView.Columns.Count; i++)
            {

                GListViewColumn column = (listView.Columns[i]);
                // Column.Index is reset to the column's current position each time the header is
                // drawn.
                column.Index = i;
                right -= column.Width + 2;

                // calc allignment
                StringFormat sf = new StringFormat();
                sf.FormatFlags = StringFormatFlags.NoWrap;
                sf.Alignment = column.Alignment;
                sf.LineAlignment = StringAlignment.Center;
                if (column.RightToLeft == RightToLeft.Yes)
                    sf.FormatFlags |= StringFormatFlags.DirectionRightToLeft;



                // r2 covers the caption text inside the 20-pixel header row. It starts 2 pixels
                // right of right, which leaves the separator gap.
                Rectangle r2 = new Rectangle(right + 2, 2, column.Width - 2, 20);
                // A pressed column gets a darker fill and a sunken border, and its caption is
                // moved 2 pixels down to look pushed in.
                if (column.State == GListViewColumn.ColumnState.Down)
                {
                    gr.FillRectangle(this.brushColumn2, r2);

                    gr.DrawLine(this.penFixedLines6, r2.Left - 2, r2.Top, r2.Left - 2, r2.Bottom - 1);
                    gr.DrawLine(this.penFixedLines6, r2.Left - 2, r2.Bottom - 1, r2.Right, r2.Bottom - 1);
                    gr.DrawLine(this.penFixedLines6, r2.Right, r2.Bottom - 1, r2.Right, r2.Top);
                    gr.DrawLine(this.penFixedLines7, r2.Left - 1, r2.Top, r2.Right - 1, r2.Top);
                    gr.DrawLine(this.penFixedLines7, r2.Left - 1, r2.Top, r2.Left - 1, r2.Bottom - 2);
                    gr.DrawLine(this.penFixedLines8, r2.Left, r2.Top + 1, r2.Right - 1, r2.Top + 1);
                    gr.DrawLine(this.penFixedLines8, r2.Left, r2.Top + 1, r2.Left, r2.Bottom - 2);

                    r2.Y += 2;
                    r2.Height -= 1;
                }

                // A hovered column gets an orange three-line underline between the ch1 and ch2 end
                // images. A light fill then covers everything above the bottom 4 pixels, which
                // leaves the underline visible.
                if (column.State == GListViewColumn.ColumnState.Hilight)
                {

                    int x1 = r2.Left - 2 + Resources.ch1.Width;
                    int x2 = r2.Right - Resources.ch2.Width;

                    gr.DrawLine(this.penFixedLines9, x1, r2.Bottom - 4, x2, r2.Bottom - 4);
                    gr.DrawLine(this.penFixedLines10, x1, r2.Bottom - 3, x2, r2.Bottom - 3);
                    gr.DrawLine(this.penFixedLines11, x1, r2.Bottom - 2, x2, r2.Bottom - 2);



                    gr.DrawImage(Resources.ch1, r2.Left - 2, r2.Bottom - 4);
                    gr.DrawImage(Resources.ch2, r2.Right - Resources.ch2.Width, r2.Bottom - 4);

                    gr.FillRectangle(this.brushColumn3, r2.Left - 2, r2.Top, r2.Width + 4, r2.Height - 4);

                }

                gr.DrawString(column.Text, listView.Font, Brushes.Black, r2, sf);

                // sortManager decides which columns show a sort image; it is drawn at the
                // caption's top-left corner, over the text.
                Image img = this.listView.sortManager.GetColumnImage(column);
                if (img != null)
                    gr.DrawImage(img, r2.Left, r2.Top);

                if (i > 0)
                {
                    // The separator between this column and the one to its right is drawn only
                    // when that neighbour is Normal, so a pressed or highlighted neighbour's own
                    // border is not overdrawn. Without a filter row it stops at 17; with one it
                    // reaches 38.
                    if (this.listView.Columns[i - 1].State == GListViewColumn.ColumnState.Normal)
                    {
                        if (!listView.ShowFilterRow)
                        {
                            gr.DrawLine(this.penFixedLines4, right + column.Width + 1, 5, right + column.Width + 1, this.columnHeight - 3);
                            gr.DrawLine(this.penFixedLines5, right + column.Width + 2, 5, right + column.Width + 2, this.columnHeight - 3);
                        }
                        else
                        {
                            gr.DrawLine(this.penFixedLines4, right + column.Width + 1, 5, right + column.Width + 1, this.columnHeight - 1);
                            gr.DrawLine(this.penFixedLines5, right + column.Width + 2, 5, right + column.Width + 2, this.columnHeight - 1);
                        }
                    }
                    else
                    {
                        // Next to a pressed or highlighted column, only the part below the header
                        // row is drawn, from 23 down through the filter row. Without a filter row
                        // nothing is drawn.
                        if (listView.ShowFilterRow)
                        {
                            gr.DrawLine(this.penFixedLines4, right + column.Width + 1, 23, right + column.Width + 1, this.columnHeight - 1);
                            gr.DrawLine(this.penFixedLines5, right + column.Width + 2, 23, right + column.Width + 2, this.columnHeight - 1);

                        }
                    }
                }
            }

        }

        /// <summary>
        /// Counts the rows in one page. GetBodyRectangle's height is this.height - 4 with no header
        /// taken off, and this subtracts one row for the header, or two with the filter row. For
        /// height 400 the body is 396 and 396 / 18 = 22, giving 21 or 20. When fewer than two whole
        /// rows fit the result is 1, and a quotient of exactly 2 with the filter row gives 0.
        /// </summary>
        public int GetItemsInPage()
        {
            Rectangle r = GetBodyRectangle();
            if (listView.ShowFilterRow)
                return r.Height / itemHeight - 1 > 0 ? r.Height / this.itemHeight - 2 : 1;
            else
                return r.Height / itemHeight - 1 > 0 ? r.Height / this.itemHeight - 1 : 1;

        }

        /// <summary>
        /// Writes the 1-based row number into the fixed column and each sub item's text into its
        /// cell. index is the absolute item index, and rectangle is the row's slot from
        /// GetItemRectangle.
        /// </summary>
        private void DrawItem(Graphics gr, GListViewItem item,int index, Rectangle rectangle)
        {
            int fixedColWidth = listView.FixedColumnWidth;
            
            // Starts at the fixed column's left edge, one pixel right of the header's start of
            // width - 2 - FixedColumnWidth. It then walks leftwards by each width plus 2, as the
            // header does.
            int right = rectangle.Right - fixedColWidth + 1;
            Rectangle fixedRect = new Rectangle(right, rectangle.Top, fixedColWidth - 1, rectangle.Height);

            // calc allignment
            StringFormat sf = new StringFormat();
            sf.FormatFlags = StringFormatFlags.NoWrap;
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            sf.FormatFlags |= StringFormatFlags.DirectionRightToLeft;


            // Row numbers are centered whatever the columns' alignment.
            gr.DrawString((item.Index + 1) + "", listView.Font, Brushes.Black, fixedRect, sf);

            item.Index = index;

            for (int i = 0; i < listView.Columns.Count; i++)
            {
                GListViewColumn column = listView.Columns[i];

                right -= column.Width + 2;
                Rectangle r = new Rectangle(right, rectangle.Top, column.Width - 1, rectangle.Height);


                if (i == 0 && listView.CheckBoxes)
                {
                    // The check box sits at the right end of the first cell, which in this
                    // right-to-left layout is the cell beside the row numbers. The text rectangle
                    // is narrowed by 14 so the text does not run under it.
                    using (Bitmap box = item.Checked ? Resources._checked : Resources._unchecked)
                        gr.DrawImage(box, r.Right - 14, r.Top + 3);
                    r.Width -= 14;
                }


                // The last column is the leftmost one, and when space remains to its left it is
                // widened to start at x = 2. Example: width 500, FixedColumnWidth 40, one column
                // of 100. The cell spans 357 to 456, and 456 - 2 > 100, so it becomes 2 to 456 and
                // its alignment applies across that width.
                if (i == listView.Columns.Count - 1)
                {
                    int cellWidth = r.Right;
                    int minimumWidth = 2;

                    if (cellWidth - minimumWidth > column.Width)
                    {
                        r.X = minimumWidth;
                        r.Width = cellWidth - minimumWidth;
                        
                    }
                }


                sf = new StringFormat();
                sf.FormatFlags = StringFormatFlags.NoWrap;
                sf.Alignment = column.ItemsAlignment;
                sf.LineAlignment = StringAlignment.Center;
                if (column.ItemsRightToLeft == RightToLeft.Yes)
                    sf.FormatFlags |= StringFormatFlags.DirectionRightToLeft;

                // SubItems needs an entry for every column. Appending an empty string turns a null
                // sub item into empty text.
                gr.DrawString(item.SubItems[i] + "", listView.Font, Brushes.Black, r, sf);
            }
        }

        /// <summary>
        /// Returns the slot on the current page (0 for the top row), not the item index, so the
        /// caller adds its start index. Bounds are inclusive, so a y on the line shared by two rows
        /// matches the upper one.
        /// </summary>
        public int HitTest(int x, int y)
        {
            int itemCount = GetItemsInPage();
            for (int index = 0; index < itemCount; index++)
            {
                Rectangle r = GetItemRectangle(index);
                if (r.Left <= x && r.Right >= x && r.Top <= y && r.Bottom >= y)
                    return index;
            }

            return -1;
        }

        /// <summary>
        /// The column rectangles leave a 3-pixel gap between captions, where this returns null. The
        /// left and right edges count as inside; the bottom edge does not.
        /// </summary>
        public GListViewColumn HitTestForColumnHeader(int x, int y)
        {
            foreach (GListViewColumn column in listView.Columns)
            {
                Rectangle r1 = GetColumnRectangle(column);

                if (x >= r1.Left && x <= r1.Right && y >= r1.Top && y < r1.Bottom)
                    return column;
            }

            return null;
        }
        /// <summary>
        /// Usefull for resizin width of column
        /// </summary>
        public GListViewColumn HitTestForColumnBorder(int x, int y)
        {
            foreach (GListViewColumn column in listView.Columns)
            {
                Rectangle r1 = GetColumnRectangle(column);

                // Matches a 5-pixel band from 3 pixels left of the column's left edge to 1 pixel
                // right of it. Because widths extend leftwards, moving that edge changes this
                // column's width. Example: a column whose rectangle starts at 276 matches x from
                // 273 to 277.
                if (x <= r1.Left + 1 && x >= r1.Left - 3 && y >= r1.Top && y <= r1.Bottom)
                    return column;
            }

            return null;
        }

 


        /// <summary>
        /// Returns the page slot whose check box contains the point, or -1, using the same box
        /// position that DrawItem draws in column 0.
        /// </summary>
        public int HitTestForCheckbox(int x, int y)
        {
            int itemCount = GetItemsInPage();
            int fixedColWidth = listView.FixedColumnWidth;
            for (int index = 0; index < itemCount; index++)
            {
                Rectangle r = GetItemRectangle(index);
                // DrawItem places the box at the first cell's right - 14, and that right is
                // r.Right - FixedColumnWidth + 1 - 3, so left is the box's x. The hit area is 13
                // wide and spans Top + 3 to Top + 16.
                int left = r.Right - fixedColWidth + 1 - 17;

                if (x >= left && x <= (left+13) && (r.Top + 3) <= y && (r.Top + 16) >= y)
                    return index;
            }

            return -1;
        }    


        #region Calculation area


        public Rectangle GetListRectangle()
        {
            // One pixel smaller than the bitmap in each direction.
            return new Rectangle(0, 0, this.width - 1, this.height - 1);
        }

        /// <summary>
        /// Starts just below the header, and below the filter row when shown, at columnHeight + 2.
        /// </summary>
        public Rectangle GetBodyRectangle()
        {
            return new Rectangle(2, this.columnHeight + 2, this.width - 4, this.height - 4);
        }


        public Rectangle GetFixedColumnRectangle()
        {
            int fixedColWidth = listView.FixedColumnWidth;
            // The row-number strip at the right edge, from below the header to one pixel above the
            // bitmap's bottom.
            return new Rectangle(this.width - 2 - fixedColWidth, this.columnHeight + 2, fixedColWidth, this.height - this.columnHeight - 3);
        }

        public Rectangle GetItemRectangle(int index)
        {
            // index is a page slot, not an item index. Rows are 18 pixels apart and span the full
            // width, fixed column included.
            return new Rectangle(2, this.columnHeight + 2 + (index * this.itemHeight), this.width - 4, this.itemHeight);
        }

        public Rectangle GetColumnsRectangle()
        {
            return new Rectangle(2, 2, this.width - 4, this.columnHeight);

        }

        /// <summary>
        /// Repeats the header walk to find the caption rectangle of column, compared by reference.
        /// Its height is columnHeight, so it also covers the filter row when that row is shown.
        /// </summary>
        public Rectangle GetColumnRectangle(GListViewColumn column)
        {
            int fixedColWidth = listView.FixedColumnWidth;
            int right = this.width - 2 - fixedColWidth;
            int i;

            for (i = 0; i < listView.Columns.Count; i++)
            {

                GListViewColumn column2 = listView.Columns[i];

                right -= column2.Width + 2;
                if (column2 == column)
                    return new Rectangle(right + 2, 2, column2.Width - 2, this.columnHeight);

            }

            // Throws rather than returning an empty rectangle when the column is not in
            // listView.Columns.
            throw (new Exception("List does not contains column"));

        }

        /// <summary>
        /// Width needed to show every column: the fixed column plus 2, then each column's width
        /// plus its 2-pixel gap. With FixedColumnWidth 40 and widths 100 and 80 it is 42 + 102 + 82
        /// = 226.
        /// </summary>
        public int CalculateWidth()
        {
            int fixedColWidth = listView.FixedColumnWidth;
            int width = fixedColWidth + 2;

            foreach (GListViewColumn column in listView.Columns)
                width += column.Width + 2;

            return width;
        }
        #endregion



        /// <summary>
        /// Repaints only the header onto the current frame; the rows keep what the last Refresh
        /// drew.
        /// </summary>
        public void UpdateColumnHeaders()
        {
            Graphics gr = Graphics.FromImage(this.bmpListView);
            DrawColumnHeader(gr);
            gr.Dispose();
        }
    }
}
