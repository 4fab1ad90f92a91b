/*
 * Prints a table of rows grouped under group titles, page by page, with columns laid out from the
 * right margin leftwards. Callers add columns, group titles and rows, then call Print once for
 * each page with that page's Graphics and margins. currentRow and currentGroup carry the position
 * between calls, so a group cut off at the page bottom resumes on the next page, and HasMorePage
 * reports whether rows remain. For each group, Print draws the title, the column header and the
 * rows, then draws lines, merged cells, sums, borders and vertical lines over them, all measured
 * from the recorded header top.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Collections;
using School;

namespace  Services
{
	/// <summary>
	/// Stored lengths are in hundredths of an inch. The constructor and the AddColumn overloads
	/// that take a double convert centimeters with CTI. RowHeight, Margins and a TableColumn passed
	/// whole are used as given.
	/// </summary>
	public class GroupedTable{
		/// <summary>
		/// When set, the last row of a group that finishes on the page is redrawn on the header
		/// background.
		/// </summary>
		private bool mColoredLastRow;
        public bool ColoredLastRow
        {
            get { return mColoredLastRow; }
            set { mColoredLastRow = value; }
        }

		/// <summary>
		/// Controls whether the number and edition text is written into the page header bar.
		/// </summary>
		private bool mShowNumberAndEdition = true;
        public bool ShowNumberAndEdition
        {
            get { return mShowNumberAndEdition; }
            set { mShowNumberAndEdition = value; }
        }

        /// <summary>
        /// When set, a three-row header bar is drawn at the top of every page before the groups.
        /// </summary>
        private bool mShowPageHeader = false;
        public bool ShowPageHeader
        {
            get { return mShowPageHeader; }
            set { mShowPageHeader = value; }
        }

        /// <summary>
        /// When set, Print stops after one complete group, so the next group starts on a new page.
        /// </summary>
        private bool mPageBreakAfterGroup = false;
        public bool PageBreakAfterGroup
        {
            get { return mPageBreakAfterGroup; }
            set { mPageBreakAfterGroup = value; }
        }

        private ArrayList cols;
        /// <summary>
        /// Each entry is an object[] whose item 0 is the int group index and whose item i+1 is
        /// column i's value. A group's rows must be contiguous and in group order, because drawing
        /// stops at the first row of another group.
        /// </summary>
        private ArrayList rows;
        /// <summary>
        /// Group titles, looked up by the group index stored in item 0 of each row.
        /// </summary>
        private ArrayList groups;
        private HeaderStyle headerStyle;
        private TableStyle tableStyle;
        private int rowHeight;
        private int headerHeight;
        private bool printRowNumber;
        private Rectangle margins;
        private Graphics gr;
        private int pageIndex;
        /// <summary>
        /// Width of the rightmost row-number column, used only when printRowNumber is set.
        /// </summary>
        private int rowNumberWidth;
        /// <summary>
        /// Becomes true once any summing column is added and is not reset. Whenever it is true,
        /// every group reserves a sum row above and below its rows.
        /// </summary>
        private bool hasSum;

        /// <summary>
        /// Index of the next row to print, kept between Print calls. DrawRelatedRows advances it,
        /// and GetColumnAndRowsIndexes can move it forward to a group's first row.
        /// </summary>
        public int currentRow;
        /// <summary>
        /// Top of the current group's table header on this page. Lines, merged cells, sums and
        /// borders are all measured from it, so DrawGroupedRows must set it before they run.
        /// </summary>
        private int headerTop;
        /// <summary>
        /// Index of the group being printed. It is kept between calls so that a group split across
        /// pages is resumed.
        /// </summary>
        private int currentGroup;
        private string header;
        private string number;
        private string edition;

        private Font groupFont;
        private StringFormat groupStringFormat;
        private PrinterSettings printerSettings;

        public GroupedTable(double RowHeight,double HeaderHeight,bool PrintRowNumber, string header, string number, string edition)
        {			
            cols = new ArrayList();
            rows = new ArrayList();
            groups = new ArrayList();
            // Both heights are given in centimeters and converted here.
            rowHeight = CTI( RowHeight);
            headerHeight = CTI(HeaderHeight);
            printRowNumber = PrintRowNumber;
            pageIndex = 1;
            // One centimeter, which is 39 after truncation.
            rowNumberWidth = CTI(1);
            this.header = header;
            this.number = number;
            this.edition = edition;
            currentRow = currentGroup = 0;
            headerStyle = new HeaderStyle(Brushes.LightGray, HeaderStyle.HeaderStyleBorder.Rectangle, new Pen(Color.Black, 2),
                new Font("Arial", 8, FontStyle.Bold), Brushes.Black);
            tableStyle = new TableStyle(new Pen(Color.Black, 2), Pens.Black, Pens.Black, false, Brushes.White, TableStyle.LineAndBorderStyle.LastColumnLeft |
                TableStyle.LineAndBorderStyle.TableBottom | TableStyle.LineAndBorderStyle.TableLeft | TableStyle.LineAndBorderStyle.TableRight, 
                    new Font("Arial", 8), Brushes.Black);
                        

            // Group titles share the header's Font object unless GroupFont is replaced.
            groupFont = headerStyle.headerFont;

            // With right-to-left flow, Near alignment places group titles against the right edge.
            StringFormat sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Near;
            sf.FormatFlags = StringFormatFlags.DirectionRightToLeft;
            sf.Alignment = StringAlignment.Near;
            groupStringFormat = sf;		
       }
        
        public Rectangle Margins
        {
            get { return margins; }
            set { margins = value; }
        }

        /// <summary>
        /// Unlike the constructor argument, this setter takes hundredths of an inch directly.
        /// </summary>
        public int RowHeight
        {
            get { return rowHeight; }
            set { rowHeight = value; }
        }

        public Graphics Graphic
        {
            get { return gr; }
            set { gr = value; }
        }

        
        public HeaderStyle HeaderStyle
        {
            set
            {
                headerStyle = value;
            }
            get
            {
                return headerStyle;            
            }
        }
        public TableStyle TableStyle
        {
            set
            {
                tableStyle = value;
            }
            get
            {
                return tableStyle;            
            }
        }
        
        public int CurrentGroup
        {
            get { return currentGroup; }
            set { currentGroup = value; }
        }
        public Font GroupFont
        {
            get { return groupFont; }
            set { groupFont = value; }
        }

        /// <summary>
        /// Writes into the current TableStyle object. Assigning TableStyle or calling SetTableStyle
        /// replaces that object, which discards a font set here earlier.
        /// </summary>
        public Font RowFont
        {
            get { return tableStyle.textFont; }
            set { tableStyle.textFont = value; }
        }

        public StringFormat GroupStringFormat
        {
            get { return groupStringFormat; }
            set { groupStringFormat = value; }
        }

        public PrinterSettings PrinterSettings
        {
            get { return printerSettings; }
            set { printerSettings = value; }
        }

        /// <summary>
        /// Draws as much as fits on one page and returns the last top position. It returns 0 when
        /// the page is too short, and -1 when a group was cut off by the page bottom. Rows are
        /// resumed from currentRow and currentGroup, so the caller keeps calling it with increasing
        /// page indexes while HasMorePage is true.
        /// </summary>
        public int Print(Graphics gr, Rectangle margins, int PageIndex)
        {
            this.margins = margins;
            this.gr = gr;
            pageIndex = PageIndex;
            int top = this.margins.Top + rowHeight;
            int bottom1 = top + rowHeight * 3;
            // The page must hold at least one row of offset plus three rows; otherwise nothing is
            // drawn.
            if (bottom1 >= margins.Bottom) return 0;
            // The header bar is three rows high, so drawing starts right below it instead of one
            // row down.
            if (mShowPageHeader) top = this.margins.Top + DrawPageHeader();

            // Rows are left but every group index has been passed, so the last group is taken
            // again to let its remaining rows print.
            if (currentRow < rows.Count && currentGroup >= groups.Count) currentGroup--;
            for (; currentGroup < groups.Count; currentGroup++)
            {
                // Every fit check compares against margins.Bottom minus margins.Top.
                if (top + rowHeight >= margins.Bottom - margins.Top) break;
                // A gap of 25 units is left before each group title.
                top = DrawGroupedRows(currentGroup, top + 25);
                // The group did not fit. currentGroup is not advanced, so the next page continues
                // the same group from currentRow.
                if (top == -1) break;
                // The index is advanced by hand because break skips the loop increment.
                if (mPageBreakAfterGroup) { currentGroup++; break; }
            }
            return top;
        }
        /// <summary>
        /// Returns the bottom of the group's table, or -1 when the group does not fit on the page.
        /// </summary>
        private int DrawGroupedRows(int groupIndex,int startTop)
        {
            GetColumnAndRowsIndexes(groupIndex, out int startColumn, out int endColumn, out int startRow, out int endRow);
            // Room for the title, the header, two rows and a 5-unit gap is checked before anything
            // is drawn, so a title is never left alone at the page bottom.
            if (startTop + headerHeight + rowHeight * 2 + 5 >= margins.Bottom - margins.Top) return -1;
            startTop += DrawGroupString(groupIndex, startTop);
            headerTop = startTop;
            if (startTop + headerHeight >= margins.Bottom - margins.Top) return -1;
            startTop += DrawTableHeader(startColumn, endColumn, startTop);
            return DrawRelatedRows(groupIndex, startTop, startColumn, endColumn);
        }
        /// <summary>
        /// Returns the title height plus 5. With a row height of 25, the rectangle is 37.5 high, so
        /// the method returns 37 + 5 = 42.
        /// </summary>
        private int DrawGroupString(int groupIndex,int startTop)
        {
            RectangleF rf = new RectangleF(margins.Left,startTop,margins.Width,rowHeight * 1.5f);
            // Concatenating with an empty string turns a null title into empty text.
            gr.DrawString(groups[groupIndex] + "", groupFont, headerStyle.headerBrush, rf,groupStringFormat);
            return (int)(rf.Height) + 5;
        }
        /// <summary>
        /// Draws the rows from currentRow onward that belong to groupIndex until the group ends or
        /// the page fills, leaving currentRow on the first row not drawn. It returns -1 if the page
        /// filled first, otherwise the bottom of the table including any sum row.
        /// </summary>
        private int DrawRelatedRows(int groupIndex,int startTop,int startColumn,int endColumn)
        {
            int topPoint = startTop;
            int firstRow = currentRow;
            bool outOfPage = false;
            // Leaves one row for the total of all earlier rows, which DrawSum fills in.
            if (GetHasSum()) topPoint += rowHeight;
            for (; currentRow < rows.Count; currentRow++)
            {
                // Item 0 must be a boxed int; any other type makes this cast throw.
                if ((int)(rows[currentRow] as object[])[0] != groupIndex) break;
                if (topPoint + rowHeight >= margins.Bottom - margins.Top) { outOfPage = true; break; }
                DrawCurrentRow(startColumn,endColumn, topPoint, false);
                topPoint += rowHeight;
            }
            // Redraws the last row drawn on top of the header-colored fill. It runs only when the
            // group ended on this page with a row drawn, so a continued group is never colored
            // midway.
            if (!outOfPage && mColoredLastRow && currentRow > firstRow)
            {
                currentRow--;
                DrawCurrentRow(startColumn, endColumn, topPoint-rowHeight, true);
                currentRow++;
            }
            // Draws the separators for the rows from firstRow through currentRow - 1.
            DrawHorizentalLines(firstRow, currentRow - 1);
            // Merging comes after the separators so its white fills erase the separators inside a
            // merged run.
            MergeCells(startColumn, endColumn, firstRow, currentRow);
            if (GetHasSum())
            {
                DrawSum(firstRow, startColumn, endColumn, currentRow);
                topPoint += rowHeight;
            }
            // Borders and vertical lines come last so no fill drawn above covers them.
            DrawBorders(topPoint);
            DrawVerticalLines(topPoint, startColumn, endColumn);
            return outOfPage ? -1 : topPoint;
        }
        
        /// <summary>
        /// Draws rows[currentRow] at startTop. The row number goes in the rightmost cell, and then
        /// columns startColumn up to endColumn - 1 are placed leftwards from it.
        /// </summary>
        private void DrawCurrentRow(int startColumn,int endColumn,int startTop,bool paintColored)
        {
            Rectangle r = new Rectangle(margins.Left, startTop, margins.Width, rowHeight);
            if (paintColored)
                gr.FillRectangle(headerStyle.bgBrush, r);
            int startPoint = margins.Right;
            object[] row = (object[])rows[currentRow];
            if (tableStyle.colorRows && currentRow % 2 == 1)
                gr.FillRectangle(tableStyle.brush, margins.Left, startTop, margins.Width, rowHeight);
            StringFormat sf;
            if (printRowNumber)
            {
                sf = new StringFormat();
                sf.LineAlignment = StringAlignment.Center;
                sf.FormatFlags = StringFormatFlags.DirectionRightToLeft;
                sf.Alignment = StringAlignment.Center;
                r.X = startPoint - rowNumberWidth;
                r.Width = rowNumberWidth;
                // The number shown is currentRow + 1, counted over all rows rather than within the
                // group.
                gr.DrawString((currentRow + 1) + "", tableStyle.textFont, tableStyle.textBrush, r, sf);
                startPoint -= rowNumberWidth;
            }
            for (int i = startColumn; i < endColumn; i++)
            {
                TableColumn cp = cols[i] as TableColumn;
                r.X = startPoint - cp.width;
                r.Width = cp.width;
                sf = new StringFormat();
                sf.LineAlignment = StringAlignment.Center;
                if (cp.RTLrowData) sf.FormatFlags = StringFormatFlags.DirectionRightToLeft;
                sf.Alignment = cp.rowDataAlignment;
                // Numeric cells are converted to double through their text and formatted with
                // StringTools.DTS. Other cells are concatenated with an empty string, so null
                // prints as nothing.
                if (row[i + 1] is double || row[i + 1] is int)
                {
                    double d = double.Parse(row[i + 1].ToString());
                    gr.DrawString(StringTools.DTS(d), tableStyle.textFont, tableStyle.textBrush, r, sf);
                }
                else
                    gr.DrawString(row[i + 1] + "", tableStyle.textFont, tableStyle.textBrush, r, sf);
                startPoint -= cp.width;
            }
        }
        /// <summary>
        /// Draws the page header bar, three rows high across the margin width, and returns its
        /// height. From left to right it holds: a 160-wide stamp box, a 160-wide column with number
        /// and edition over the page number, a middle column with the document title over the
        /// school name, and a 128-wide logo box.
        /// </summary>
        private int DrawPageHeader()
        {
            int bigWidth = 4;
            Rectangle barRect = new Rectangle(margins.Location, new Size(margins.Width, rowHeight * 3));
            gr.DrawRectangle(headerStyle.borderPen, barRect);

            Rectangle r1 = new Rectangle(barRect.Left, barRect.Top, 40 * bigWidth, barRect.Height);
            gr.DrawRectangle(headerStyle.borderPen, r1);

            Rectangle r2 = new Rectangle(barRect.Left + 40 * bigWidth, barRect.Top, 40 * bigWidth, rowHeight * 2);
            gr.DrawRectangle(headerStyle.borderPen, r2);
            Rectangle r3 = new Rectangle(barRect.Left + 40 * bigWidth, barRect.Top + rowHeight * 2, 40 * bigWidth, rowHeight);
            gr.DrawRectangle(headerStyle.borderPen, r3);

            // The middle width is whatever the two 160-wide boxes and the 128-wide box leave. For
            // a 700-wide margin it is 700 - 320 - 128 = 252.
            Rectangle r4 = new Rectangle(barRect.Left + 40 * bigWidth * 2, barRect.Top, barRect.Width - 40 * bigWidth * 2 - 32 * bigWidth, rowHeight * 2);
            gr.DrawRectangle(headerStyle.borderPen, r4);
            Rectangle r5 = new Rectangle(barRect.Left + 40 * bigWidth * 2, barRect.Top + rowHeight * 2, barRect.Width - 40 * bigWidth * 2 - 32 * bigWidth, rowHeight);
            gr.DrawRectangle(headerStyle.borderPen, r5);

            Rectangle r6 = new Rectangle(barRect.Left + barRect.Width - 32 * bigWidth, barRect.Top , 32 * bigWidth, rowHeight * 3);
            gr.DrawRectangle(headerStyle.borderPen, r6);


            // Right-to-left flow with Near alignment puts each label against its box's right edge.
            StringFormat sf = new StringFormat();
            sf.FormatFlags = StringFormatFlags.DirectionRightToLeft;
            sf.LineAlignment = StringAlignment.Center;
            sf.Alignment = StringAlignment.Near;

            gr.DrawString(" مهر اعتبار:", tableStyle.textFont, tableStyle.textBrush, r1, sf);
            if(mShowNumberAndEdition)
            gr.DrawString("شماره : " + number + "\n" + "ويرايش: " + edition, tableStyle.textFont, tableStyle.textBrush, r2, sf);
            gr.DrawString(" صفحه " + pageIndex, tableStyle.textFont, tableStyle.textBrush, r3, sf);
            gr.DrawString("عنوان سند : " + header, tableStyle.textFont, tableStyle.textBrush, r4, sf);
            gr.DrawString(MainClass.GetSchoolName() + "", tableStyle.textFont, tableStyle.textBrush, r5, sf);

            // Declared outside the try block so the warning can show the path that failed.
            string logoPath = "";
            try
            {
                int off = 3;
                // The logo is inset 3 units from each side of its box.
                Rectangle r7 = new Rectangle(r6.Left + off, r6.Top + off, r6.Width - (off * 2), r6.Height - (off * 2));
                logoPath = System.IO.Path.Combine(Application.StartupPath, "Logo.jpg");
                // The image is disposed as soon as it has been drawn.
                using (Image logo = Bitmap.FromFile(logoPath))
                    gr.DrawImage(logo, r7);
            }
            catch
            {
                // Any failure while loading or drawing the logo only produces a warning, and only
                // on the first page, so it is not repeated on every page.
                if (pageIndex == 1)
                    RALVORIA.UI.FMessageBox.ShowWarning("فايل لوگو پيدا نشد.\n"+logoPath);
            }
            return barRect.Height;
        }

        /// <summary>
        /// Fills and borders the header band, then writes the row-number heading and each column
        /// name from right to left using each column's alignment and direction. Returns
        /// headerHeight.
        /// </summary>
        private int DrawTableHeader(int startColumn,int endColumn,int startTop)
        {
            Rectangle r = new Rectangle(margins.Left, startTop, margins.Width, headerHeight);
            gr.FillRectangle(headerStyle.bgBrush, r);
            switch (headerStyle.borderStyle)
            {
                case HeaderStyle.HeaderStyleBorder.NoLine: break;
                case HeaderStyle.HeaderStyleBorder.TwoLines:
                    gr.DrawLine(headerStyle.borderPen, r.Left, r.Top, r.Right, r.Top);
                    gr.DrawLine(headerStyle.borderPen, r.Left, r.Bottom, r.Right, r.Bottom);
                    break;
                case HeaderStyle.HeaderStyleBorder.Rectangle: gr.DrawRectangle(headerStyle.borderPen, r); break;
            }
            int startPoint = margins.Right;
            StringFormat sf;
            if (printRowNumber)
            {
                sf = new StringFormat();
                sf.LineAlignment = StringAlignment.Center;
                sf.FormatFlags = StringFormatFlags.DirectionRightToLeft;
                sf.Alignment = StringAlignment.Center;
                r.X = startPoint - rowNumberWidth;
                r.Width = rowNumberWidth;
                // The row-number heading takes the same rightmost cell that DrawCurrentRow uses
                // for row numbers.
                gr.DrawString("ردیف", headerStyle.headerFont, headerStyle.headerBrush, r, sf);
                startPoint -= rowNumberWidth; 
            }
            for (int i = startColumn; i < endColumn; i++)
            {
                TableColumn cp = cols[i] as TableColumn;
                r.X = startPoint - cp.width;
                r.Width = cp.width;
                sf = new StringFormat();
                sf.LineAlignment = StringAlignment.Center;
                if (cp.RTLcolumn) sf.FormatFlags = StringFormatFlags.DirectionRightToLeft;
                sf.Alignment = cp.colAlignment;
                gr.DrawString(cp.name, headerStyle.headerFont, headerStyle.headerBrush, r, sf);
                startPoint -= cp.width;
            }
            return headerHeight;
        }

        /// <summary>
        /// Fills the two sum rows of a group's table: the reserved top row with totals of all rows
        /// before startRow, and the row after the drawn rows with either this page's totals or the
        /// grand total.
        /// </summary>
        private void DrawSum(int startRow,int startColumn,int endColumn,int endRow)
        {
            // pageSums holds this page's totals and previousSums holds the totals of all rows
            // before startRow; both are indexed from startColumn.
            double[] pageSums = new double[endColumn - startColumn];
            double[] previousSums = new double[endColumn - startColumn];
            for (int j = startColumn; j < endColumn; j++)
            {
                pageSums[j - startColumn] = 0;
                previousSums[j - startColumn] = 0;
            }
            StringFormat sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Center;
            sf.FormatFlags = StringFormatFlags.DirectionRightToLeft;
            sf.Alignment = StringAlignment.Near;
            // Sum positions are measured from the group's table header, like the rows.
            int topPoint =headerTop+ headerHeight;
            // The bottom sum row sits below the reserved row plus the drawn rows. With the header
            // ending at 100, a row height of 40 and 3 rows drawn, it starts at 100 + 4 * 40 = 260.
            int bottomTopPoint =topPoint+ (endRow-startRow+1) * rowHeight;
            if (startColumn == 0)
            {
                gr.DrawString("جمع صفحات قبل", tableStyle.textFont, tableStyle.textBrush, new Rectangle(margins.Left, topPoint, margins.Width, rowHeight), sf);
                // When endRow reaches rows.Count, the last row has been printed, so the bottom row
                // is labelled and filled as the grand total.
                if (endRow != rows.Count)
                    gr.DrawString("جمع صفحه", tableStyle.textFont, tableStyle.textBrush, new Rectangle(margins.Left, bottomTopPoint, margins.Width, rowHeight), sf);
                else
                    gr.DrawString("جمع کل", tableStyle.textFont, tableStyle.textBrush, new Rectangle(margins.Left, bottomTopPoint, margins.Width, rowHeight), sf);
            }

            // Rules are drawn under the top sum row and above and below the bottom sum row.
            gr.DrawLine(headerStyle.borderPen, margins.Left, topPoint + rowHeight, margins.Right, topPoint + rowHeight);
            gr.DrawLine(headerStyle.borderPen, margins.Left, bottomTopPoint, margins.Right, bottomTopPoint);
            gr.DrawLine(headerStyle.borderPen, margins.Left, bottomTopPoint + rowHeight, margins.Right, bottomTopPoint + rowHeight);
            for (int i = 0; i < startRow;i++)
            {                
                object[] row=(object[])rows[i];
                for (int j = startColumn; j < endColumn; j++)
                {
                    TableColumn tc = cols[j] as TableColumn;
                    if (tc.hasSum)
                        previousSums[j - startColumn] += Convert.ToDouble(row[j + 1] + "");
                }
            }
            for (int i = startRow; i < endRow; i++)
            {
                object[] row = (object[])rows[i];
                for (int j = startColumn; j < endColumn; j++)
                {
                    TableColumn tc = cols[j] as TableColumn;
                    if (tc.hasSum)
                        pageSums[j - startColumn] += Convert.ToDouble(row[j + 1] + "");
                }
            }            
            int startPoint = margins.Right; 
            // Columns start left of the row-number cell, matching DrawCurrentRow.
            if (printRowNumber) startPoint -= rowNumberWidth;   
            Rectangle r = new Rectangle(0, 0, 0, rowHeight);
            for (int j = startColumn; j < endColumn; j++)
            {
                TableColumn tc = cols[j] as TableColumn;
                if (tc.hasSum)
                {
                    r.X = startPoint - tc.width;
                    r.Width = tc.width;
                    sf = new StringFormat();
                    sf.LineAlignment = StringAlignment.Center;
                    if (tc.RTLrowData) sf.FormatFlags = StringFormatFlags.DirectionRightToLeft;
                    // NoWrap keeps each total on one line inside its cell.
                    sf.FormatFlags |= StringFormatFlags.NoWrap;
                    sf.Alignment = tc.rowDataAlignment;
                    r.Y = topPoint;
                    gr.DrawString(StringTools.DTS(previousSums[j - startColumn]), tableStyle.textFont, tableStyle.textBrush, r, sf);
                    r.Y = bottomTopPoint;
                    // The grand total is this page's sum plus the sum of everything before it.
                    if (endRow != rows.Count)
                        gr.DrawString(StringTools.DTS(pageSums[j - startColumn]), tableStyle.textFont, tableStyle.textBrush, r, sf);
                    else
                        gr.DrawString(StringTools.DTS(pageSums[j - startColumn] + previousSums[j - startColumn]), tableStyle.textFont, tableStyle.textBrush, r, sf);
                    
                }
                startPoint -= tc.width;
            }
        }

        /// <summary>
        /// For columns marked mergeCells, runs of adjacent rows with equal text are covered by one
        /// white rectangle with the value written once. For example, values A, A, B merge the first
        /// two rows into a rectangle two rows high, and B is left as drawn.
        /// </summary>
        private void MergeCells(int startColumn, int endColumn, int startRow, int endRow)
        {
            int startPoint = margins.Right;
            if (printRowNumber) startPoint -= rowNumberWidth;
            for (int j = startColumn; j < endColumn; j++)
            {
                TableColumn tc = cols[j] as TableColumn;
                // The width is subtracted before the check, so startPoint is already column j's
                // left edge.
                startPoint -= tc.width;
                if (tc.mergeCells)
                {
                    // The last row cannot start a run, so the outer loop stops one row early.
                    for (int i = startRow; i < endRow - 1;i++)
                    {
                        int min = i;
                        int max = i;
                        string val = ((object[])rows[i])[j + 1] + "";

                        for (int k = i + 1; k < endRow; k++)
                        {
                            string val2 = ((object[])rows[k])[j + 1] + "";
                            if (val == val2) max = k; else break;
                        }
                        // Jumps to the end of the run; the loop increment then moves past it.
                        i = max;
                        if (min == max) continue;
                        // Like DrawSum, this is placed from the group's table header.
                        int topPoint = headerTop+headerHeight;
                        if (GetHasSum()) topPoint += rowHeight;
                        Rectangle r = new Rectangle(startPoint, topPoint+ ((min-startRow) *rowHeight), tc.width, rowHeight * (max - min+1));
                        // The white fill hides the repeated values and the separators between
                        // them.
                        gr.FillRectangle(Brushes.White, r);
                        StringFormat sf = new StringFormat();
                        sf.LineAlignment = StringAlignment.Center;
                        if (tc.RTLrowData) sf.FormatFlags = StringFormatFlags.DirectionRightToLeft;
                        sf.Alignment = tc.rowDataAlignment;
                        gr.DrawString(val, tableStyle.textFont, tableStyle.textBrush, r, sf);
                        // Only the outer edges of the merged block get separator lines again.
                        if (tableStyle.DrawHorizentalLines)
                        {
                            gr.DrawLine(tableStyle.horizentalLinesPen, r.Left, r.Top, r.Right, r.Top);
                            gr.DrawLine(tableStyle.horizentalLinesPen, r.Left, r.Bottom, r.Right, r.Bottom);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Draws one separator below each row from startRow through endRow. endRow is inclusive,
        /// and the offset for the reserved sum row is applied first.
        /// </summary>
        private void DrawHorizentalLines(int startRow, int endRow)
        {
            if (tableStyle.DrawHorizentalLines)
            {
                int topPoint = headerTop + headerHeight;
                if (GetHasSum()) topPoint += rowHeight;
                for (int i = startRow; i <= endRow; i++)
                {
                    topPoint += rowHeight;
                    gr.DrawLine(tableStyle.horizentalLinesPen, margins.Left, topPoint, margins.Right, topPoint);
                }
            }
        }
        /// <summary>
        /// Draws the column separators from headerTop to Bottom. When sums exist, the lines run
        /// through the header and the data rows but skip both sum rows, leaving those rows open
        /// across the columns.
        /// </summary>
        private void DrawVerticalLines(int Bottom, int startColumn, int endColumn)
        {
            if (tableStyle.DrawVerticalLines)
            {
                int startPoint = margins.Right;
                int Top = headerTop;
                if (printRowNumber)
                {
                    startPoint -= rowNumberWidth;
                    if (GetHasSum())
                    {
                        gr.DrawLine(tableStyle.verticalLinesPen, startPoint, Top, startPoint, Top + headerHeight);
                        gr.DrawLine(tableStyle.verticalLinesPen, startPoint, Top + headerHeight + rowHeight, startPoint, Bottom - rowHeight);
                    }
                    else
                        gr.DrawLine(tableStyle.verticalLinesPen, startPoint, Top, startPoint, Bottom);
                }
                // No separator is drawn on the left side of the last column.
                for (int i = startColumn; i < endColumn - 1; i++)
                {
                    TableColumn tc = cols[i] as TableColumn;
                    startPoint -= tc.width;
                    if (GetHasSum())
                    {
                        gr.DrawLine(tableStyle.verticalLinesPen, startPoint, Top, startPoint, Top + headerHeight);
                        gr.DrawLine(tableStyle.verticalLinesPen, startPoint, Top + headerHeight + rowHeight, startPoint, Bottom - rowHeight);
                    }
                    else
                        gr.DrawLine(tableStyle.verticalLinesPen, startPoint, Top, startPoint, Bottom);
                }
            }
        }
        /// <summary>
        /// Draws the outer table borders from the header top to Bottom, each one only if its
        /// TableStyle flag is set.
        /// </summary>
        private void DrawBorders(int Bottom)
        {
            int top = headerTop;
            if (tableStyle.DrawLeftBorder)
                gr.DrawLine(tableStyle.borderPen, margins.Left, top, margins.Left, Bottom);
            if (tableStyle.DrawRightBorder)
                gr.DrawLine(tableStyle.borderPen, margins.Right, top, margins.Right, Bottom);
            if (tableStyle.DrawTopBorder)
                gr.DrawLine(tableStyle.borderPen, margins.Left, top, margins.Right, top);
            if (tableStyle.DrawBottomBorder)
                gr.DrawLine(tableStyle.borderPen, margins.Left, Bottom, margins.Right, Bottom);
        }

        /// <summary>
        /// The width is in centimeters. Adding any summing column switches on the sum rows for the
        /// whole table.
        /// </summary>
        public void AddColumn(string Name, double Width, StringAlignment ColAlignment, StringAlignment RowDataAlignment,
            TableColumn.Direction Direction,bool MergeCells, bool HasSum, bool HasAverage, bool RTLColumn, bool RTLRowData)
        {
            cols.Add(new TableColumn(Name, CTI(Width), ColAlignment, RowDataAlignment, Direction, MergeCells, HasSum, HasAverage, RTLColumn, RTLRowData));
            if (HasSum) hasSum = true;
        }
        /// <summary>
        /// The column is used as given, so its width must already be in hundredths of an inch.
        /// </summary>
        public void AddColumn(TableColumn col)
        {
            cols.Add(col);
            if (col.hasSum) hasSum = true;
        }

        /// <summary>
        /// Creates a non-summing column with right-to-left header and data and the same alignment
        /// for both.
        /// </summary>
        public void AddColumn(string Name, double Width,StringAlignment ColAlignment)
        {
            cols.Add(new TableColumn(Name, CTI(Width), ColAlignment, ColAlignment, TableColumn.Direction.Horizental, false, false, false, true, true));
        }
        
        public void AddColumn(string Name, double Width, StringAlignment ColAlignment,bool HasSum)
        {
            cols.Add(new TableColumn(Name, CTI(Width), ColAlignment, ColAlignment, TableColumn.Direction.Horizental, false, HasSum, false, true, true));
            if (HasSum) hasSum = true;
        }

        public void AddColumn(string Name, double Width, StringFormat sf)
        {
            // Right-to-left data is chosen only when FormatFlags is exactly DirectionRightToLeft;
            // any other flag combined with it yields false.
            cols.Add(new TableColumn(Name, CTI(Width), sf.Alignment, sf.Alignment, TableColumn.Direction.Horizental, false, false, false, false, (sf.FormatFlags == StringFormatFlags.DirectionRightToLeft)));
        }

        /// <summary>
        /// Item 0 must be the int group index, and item i+1 holds column i's value.
        /// </summary>
        public  void AddRow(object[] data)
        {
            rows.Add(data);
        }
        public void AddGroup(string groupHeader)
        {
            groups.Add(groupHeader);
        }
        /// <summary>
        /// Also resets the print position so the next Print starts from the first group.
        /// </summary>
        public void ClearRows() 
        {
            rows.Clear();
            currentGroup = currentRow = 0;
        }
        public void ClearGroups() 
        {
            groups.Clear();
            ClearRows();        
        }
        public void SetHeaderStyle(Brush bgBrush, Pen borderPen, HeaderStyle.HeaderStyleBorder borderStyle, Font headerFont, Brush headerBrush)
        {
            headerStyle = new HeaderStyle(bgBrush, borderStyle, borderPen, headerFont, headerBrush);
        }
        public void SetTableStyle(Pen borderPen, Pen horizentalLinesPen, Pen verticalLinesPen, bool colorRows, Brush brush, TableStyle.LineAndBorderStyle lineAndBorderStyle,
            Font textFont, Brush textBrush)
        {
            tableStyle = new TableStyle(borderPen, horizentalLinesPen, verticalLinesPen, colorRows, brush, lineAndBorderStyle, textFont, textBrush);

        }

        /// <summary>
        /// An estimate that multiplies the page count across by the page count down. Margins must
        /// be set first, since both counts divide by sizes taken from them.
        /// </summary>
        public int GetTotalPageCount()
        {
            return GetHorizentalPageCount() * GetVerticalPageCount();
        }
        private bool GetHasSum()
        {           
            return hasSum;
        }
        private bool GetHasAverage()
        {
            foreach (TableColumn tc in cols)
                if (tc.hasAverage) return true;
            return false;
        }
        /// <summary>
        /// Finds the group's first row and moves currentRow forward to it when currentRow is still
        /// earlier, then returns currentRow as startRow. If the group has no rows, currentRow stays
        /// where it was.
        /// </summary>
        private void GetColumnAndRowsIndexes(int groupIndex, out int startColumn, out int endColumn, out int startRow, out int endRow)
        {
            endColumn = startColumn = 0;
            endRow = startRow = -1;
            object[] row;
            for (int y = 0; y < rows.Count; y++)
            {               
                row = rows[y] as object[];
                if ((int)row[0] == groupIndex)
                {
                    if(startRow<0)
                        startRow = y;
                }
                if ((int)row[0] != groupIndex)
                {
                    if (startRow >= 0)
                    {
                        endRow = y - 1;
                        break;
                    }
                }
            }                
            // currentRow moves forward only when startRow is positive, so a group starting at row
            // 0 leaves it unchanged.
            if (currentRow < startRow) if(startRow>0) currentRow = startRow;
            startRow = currentRow;
            int docWidth = margins.Width;
            if (printRowNumber) docWidth -= rowNumberWidth;
            startColumn = 0;
            int sum = 0;
            // Columns are packed from the first one until their summed width passes the margin
            // width less the row number column; endColumn is exclusive. With 700 wide margins,
            // no row numbers and columns of 300, 300 and 200, endColumn is 2.
            for (int j = startColumn; j < cols.Count; j++)
            {
                sum += (cols[j] as TableColumn).width;
                if (sum > docWidth) return;
                endColumn = j + 1;
            }
        }


        private int GetColumnsWidth()
        {
            int width = 0;
            foreach (TableColumn tc in cols)
                width += tc.width;
            return width;
        }
        private int GetHorizentalPageCount()
        {
            int width = margins.Width;
            if (printRowNumber) width -= rowNumberWidth;
            int total = GetColumnsWidth();
            // This is the ceiling of the total width over the usable width. For total 1000 and
            // width 700: 1000 / 700 + 1 = 2. For total 1400: 3 - 1 = 2.
            int result = total / width + 1;
            if (total % width == 0) result--;
            return result;
        }
        private int GetVerticalPageCount()
        {
            int rpp = GetRowsPerPage();
            
            // Each group counts as extra row-equivalents for its title, header and gaps. With a
            // row height of 25 and a header of 30, that is (50 + 30 + 10) / 25 = 3.6 rows.
            double groupLineCount = (rowHeight * 2 + headerHeight + 10.0) / rowHeight;
            // For 2 groups, 50 rows and 20 rows per page: (7.2 + 50) / 20 gives 2, plus 1 makes 3
            // pages. The remainder 17.2 is not zero, so 3 stands.
            int result = (int)((groups.Count * groupLineCount + rows.Count) / rpp) + 1;
            if ((groups.Count * groupLineCount + rows.Count) % rpp == 0) result--;
            return result;
        }

        private int GetRowsPerPage()
        {
            // Four rows are kept free for page furniture, two more for sum rows and one for an
            // average row. For a height of 1000 with rows of 25: 900 / 25 = 36, or 850 / 25 = 34
            // when sums exist.
            int height = margins.Height - (rowHeight * 4);
            if (GetHasSum()) height -= rowHeight * 2;
            if (GetHasAverage()) height -= rowHeight;
            return height / rowHeight;                                   
        }
        /// <summary>
        /// True while any row is still to be drawn, whatever the group position.
        /// </summary>
        public bool HasMorePage()
        {
            return currentRow < rows.Count;
        }
        /// <summary>
        /// Converts centimeters to hundredths of an inch with truncation: 2.54 gives 100, and 1
        /// gives 39.
        /// </summary>
        private int CTI(double CC)
        {
            return (int)((CC * 100.0) / 2.54);
        }
	}
}
