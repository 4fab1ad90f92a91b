/*
 * Lays out and prints a table of rows across pages with System.Drawing, filling columns from the
 * right edge leftward. Callers add columns and rows, optionally replace the styles, then call
 * Print once per page with a 1-based page index. Print stores the Graphics, margins and page index
 * in fields that every drawing and page-count helper then reads. Each page shows one band of rows
 * and one slice of columns that fits the width, and pages run across all column slices of a row
 * band before the next band. Columns marked for sums get total rows above and below the page's
 * data, and columns marked for merging draw runs of equal values as one cell.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;


namespace Services
{
	public class Table
	{
		/// <summary>
		/// TableColumn entries in display order; position j here matches index j in every row
		/// array.
		/// </summary>
		ArrayList cols;
		/// <summary>
		/// Each entry is the object[] given to AddRow, read by column position.
		/// </summary>
		ArrayList rows;
		HeaderStyle headerStyle;
		TableStyle tableStyle;

		int rowHeight;
		int headerHeight;
		bool printRowNumber;
		/// <summary>
		/// Margins, Graphics and page index are stored by Print and read by every drawing helper
		/// and by the page counts, so those results hold only for the latest Print call.
		/// </summary>
		Rectangle margins;
		Graphics gr;
		int pageIndex;
		int rowNumberWidth;
		/// <summary>
		/// Set once any added column has a sum; it reserves two extra rows per page and turns on
		/// the sum rows.
		/// </summary>
		bool hasSum;


		#region //Initialization

		/// <summary>
		/// Heights pass through CTI, as column widths do later; the row-number column gets CTI(1),
		/// which is 39.
		/// </summary>
		public Table(double RowHeight,double HeaderHeight,bool PrintRowNumber)
		{
			cols=new ArrayList();
			rows=new ArrayList();
			
			rowHeight=CTI(RowHeight);
			headerHeight=CTI(HeaderHeight);
			printRowNumber=PrintRowNumber;
			rowNumberWidth=CTI(1);
			headerStyle=new HeaderStyle(
				new SolidBrush(Color.LightGray),
				HeaderStyle.HeaderStyleBorder.Rectangle,
				new Pen(Color.Black,2),
				new Font("Arial",8,FontStyle.Bold),
				new SolidBrush(Color.Black)
				);
			tableStyle=new TableStyle(
				new Pen(Color.Black,2),
				new Pen(Color.Black,1),
				new Pen(Color.Black,1),
				false,
				new SolidBrush(Color.White),
				TableStyle.LineAndBorderStyle.HVH,
				new Font("Arial",8),
				new SolidBrush(Color.Black)
				);


		}
		#endregion

		#region //Properties

		/// <summary>
		/// Writes into the current table style, so a later SetTableStyle call replaces this font.
		/// </summary>
		public Font RowFont
		{
			set{tableStyle.textFont=value;}
			get{return tableStyle.textFont;}
		}

		#endregion

		/// <summary>
		/// PageIndex is 1-based and counts across column slices first: with 2 horizontal pages,
		/// page 3 is the second row band's first column slice. Returns the y of the table's bottom
		/// edge, below the page sum row when sums exist.
		/// </summary>
		public int Print(Graphics gr,Rectangle margins,int PageIndex,bool drawHeader)
		{
			this.margins=margins;
			this.gr=gr;
			pageIndex=PageIndex;

			int startColumn,endColumn,startRow,endRow;

			//Find Column and Row Indexes
			GetColumnAndRowsIndexes(out startColumn,out endColumn,out startRow,out endRow);

			if(drawHeader)DrawHeader(startColumn,endColumn);
			return DrawRows(startColumn,endColumn,startRow,endRow);
			
		}
		/// <summary>
		/// Draws the page's cells top-down and right-to-left, then horizontal lines, merged cells,
		/// sums, borders and vertical lines in that order. Merged cells paint white over the lines
		/// inside a run, and vertical lines come last so they stay visible over those fills.
		/// </summary>
		public int DrawRows(int startColumn,int endColumn,int startRow,int endRow)
		{
			int top=margins.Top+headerHeight;

			// Leaves the first body row free for the earlier-pages total drawn by DrawSum.
			if(GetHasSum())top+=rowHeight;
			//Drow Rows
			for(int i=startRow;i<endRow;i++)
			{
				Rectangle r=new Rectangle(margins.Left,top,margins.Width,rowHeight);
				// Cells run leftward from the right margin; left is the right edge of the next
				// cell.
				int left=margins.Right;
				
				object[] row=(object[]) rows[i];
				
				// The odd test uses the index over the whole table, so shading continues across
				// pages.
				if(tableStyle.colorRows && i%2==1)
					gr.FillRectangle(tableStyle.brush,margins.Left,top,margins.Width,rowHeight);

				//Print Row Number
				if(printRowNumber)
				{
					using StringFormat sf=new StringFormat();
					sf.LineAlignment=StringAlignment.Center;
					sf.FormatFlags=StringFormatFlags.DirectionRightToLeft;
					sf.Alignment=StringAlignment.Center;

					r.X=left-rowNumberWidth;
					r.Width=rowNumberWidth;
					// Numbered from 1 over the whole table, so page two continues after page one's
					// last number.
					gr.DrawString((i+1)+"",tableStyle.textFont,tableStyle.textBrush,r,sf);
					left-=rowNumberWidth;
				}
					
				
				//***************//Print Columns//*****************//
				for(int k=startColumn;k<endColumn;k++)
				{
					TableColumn tc=cols[k] as TableColumn;
					r.X=left-tc.width;
					r.Width=tc.width;

					using StringFormat sf=new StringFormat();
					sf.LineAlignment=StringAlignment.Center;

					if(tc.RTLrowData)
						sf.FormatFlags =StringFormatFlags.DirectionRightToLeft ;

					sf.Alignment=tc.rowDataAlignment;

					// Boxed int and double are reformatted through StringTools.DTS; any other
					// value is drawn by its string form, null giving an empty string.
					if(row[k] is double || row[k] is int)
					{
						double val=double.Parse(row[k]+"");
						gr.DrawString(StringTools.DTS(val),tableStyle.textFont,tableStyle.textBrush,r,sf);
					}
					else
						gr.DrawString(row[k]+"",tableStyle.textFont,tableStyle.textBrush,r,sf);

					

					left-=tc.width;
						
				}

				top+=rowHeight;
			}

			//Draw Horizental Lines
			DrawHorizentalLines(startRow,endRow);

			//Merge Cells
			MergeCells(startColumn,endColumn,startRow,endRow);

			//Print sum
			if(GetHasSum())
			{
				DrawSum(startRow,startColumn,endColumn,endRow);
				// Moves past the page sum row so the borders and vertical lines enclose it.
				top+=rowHeight;
			}

			//Print right,top,left and bottom border

			DrawBorders(top);

			//***** Vertical Lines******
			DrawVerticalLines(top,startColumn,endColumn);

			//Return BottomMargin
			return top;
		}

		
		#region //Print Row n Data

		private void DrawSum(int startRow,int startColumn,int endColumn,int endRow)
		{
			double[] colSums=new double[endColumn-startColumn];
			double[] srcSum=new double[endColumn-startColumn];

			for(int j=startColumn;j<endColumn;j++)
			{
				colSums[j-startColumn]=0;
				srcSum[j-startColumn]=0;
			}

			StringFormat sf;

			sf=new StringFormat();
			sf.LineAlignment=StringAlignment.Center;
			sf.FormatFlags =StringFormatFlags.DirectionRightToLeft ;
			sf.Alignment=StringAlignment.Near;

			int firstLine=margins.Top+headerHeight;
			// firstLine is the top of the earlier-pages row; secondLine skips that row and the
			// page's data rows. Example: rows 20 to 40 with rowHeight 15 put secondLine 21 rows,
			// 315 units, below firstLine.
			int secondLine=firstLine+(endRow-startRow+1)*rowHeight;

			// Labels go only on the first column slice, across the full width; right-to-left flags
			// with Near alignment place them at the right edge. The bottom label differs on the
			// last row band, where endRow equals the row count.
			if(startColumn==0)
			{
				gr.DrawString("جمع صفحات قبل",tableStyle.textFont,tableStyle.textBrush,new Rectangle(margins.Left,firstLine,margins.Width,rowHeight),sf);
				if(endRow!=rows.Count)gr.DrawString("جمع صفحه",tableStyle.textFont,tableStyle.textBrush,new Rectangle(margins.Left,secondLine,margins.Width,rowHeight),sf);
				else gr.DrawString("جمع کل",tableStyle.textFont,tableStyle.textBrush,new Rectangle(margins.Left,secondLine,margins.Width,rowHeight),sf);
			}
			// Lines under the earlier-pages row and above and below the bottom sum row, in the
			// header border pen.
			gr.DrawLine(headerStyle.borderPen,margins.Left,firstLine+rowHeight,margins.Right,firstLine+rowHeight);
			gr.DrawLine(headerStyle.borderPen,margins.Left,secondLine,margins.Right,secondLine);
			gr.DrawLine(headerStyle.borderPen,margins.Left,secondLine+rowHeight,margins.Right,secondLine+rowHeight);

			for(int i=0;i<startRow;i++)
			{
				object[] row=(object[]) rows[i];
				for(int j=startColumn;j<endColumn;j++)
				{
					TableColumn tc=cols[j] as TableColumn;
					if(tc.hasSum)
						srcSum[j-startColumn]+=System.Convert.ToDouble(""+row[j]);
				}
			}
			for(int i=startRow;i<endRow;i++)
			{
				object[] row=(object[]) rows[i];
				for(int j=startColumn;j<endColumn;j++)
				{
					TableColumn tc=cols[j] as TableColumn;
					if(tc.hasSum)
						colSums[j-startColumn]+=System.Convert.ToDouble(""+row[j]);
				}
			}

			// Skips the row-number cell so sums line up with the columns drawn by DrawRows.
			int left=margins.Right;
			if(printRowNumber)left-=rowNumberWidth;
				
			Rectangle r=new Rectangle(0,0,0,rowHeight);

			for(int j=startColumn;j<endColumn;j++)
			{
				TableColumn tc=cols[j] as TableColumn;
				if(tc.hasSum)
				{
					r.X=left-tc.width;
					r.Width=tc.width;

					sf=new StringFormat();
					sf.LineAlignment=StringAlignment.Center;

					if(tc.RTLrowData)
						sf.FormatFlags =StringFormatFlags.DirectionRightToLeft ;

					sf.FormatFlags |=StringFormatFlags.NoWrap ;
					sf.Alignment=tc.rowDataAlignment;
					r.Y=firstLine;
					gr.DrawString(StringTools.DTS(srcSum[j-startColumn]),tableStyle.textFont,tableStyle.textBrush,r,sf);
					r.Y=secondLine;
					// On the last row band the bottom row shows the grand total, earlier totals
					// plus this page; on other bands it shows only this page's total.
					if(endRow!=rows.Count)gr.DrawString(StringTools.DTS(colSums[j-startColumn]),tableStyle.textFont,tableStyle.textBrush,r,sf);
					else gr.DrawString(StringTools.DTS(colSums[j-startColumn]+srcSum[j-startColumn]),tableStyle.textFont,tableStyle.textBrush,r,sf);
				}
				left-=tc.width;
						
			}
		}

		/// <summary>
		/// Merged runs never cross a page, since the scan stops at endRow.
		/// </summary>
		private void MergeCells(int startColumn,int endColumn,int startRow,int endRow)
		{
			int left=margins.Right;
			if(printRowNumber)left-=rowNumberWidth;
			
			for(int j=startColumn;j<endColumn;j++)
			{
				TableColumn tc=cols[j] as TableColumn;
				// left is decremented first, so it is this column's left edge when a run is drawn.
				left-=tc.width;
				if(tc.mergeCells)
				{
					
					// Finds each run of equal text in this column; setting i to the run's last
					// row, then the loop's increment, resumes after the run. Example: A, A, B
					// gives one two-row cell for the A's, and B stays as DrawRows drew it.
					for(int i=startRow;i<endRow-1;i++)
					{
						int startIdx=i;
						int endIdx=i;
						string val=((object[]) rows[i])[j]+"";
						for(int k=i+1;k<endRow;k++)
						{
							string val2=((object[]) rows[k])[j]+"";
							if(val==val2)
								endIdx=k;
							else
								break;
						}
						i=endIdx;
						if(startIdx!=endIdx)
						{
							int top=margins.Top+headerHeight;
							if(GetHasSum())top+=rowHeight;
							Rectangle r=new Rectangle(left,top+(startIdx-startRow)*rowHeight,tc.width,rowHeight*(endIdx-startIdx+1));
							// The white fill erases the per-row text and the lines inside the run
							// before the value is drawn once, centred vertically.
							gr.FillRectangle(System.Drawing.Brushes.White,r);
							using StringFormat sf=new StringFormat();
							sf.LineAlignment=StringAlignment.Center;

							if(tc.RTLrowData)
								sf.FormatFlags =StringFormatFlags.DirectionRightToLeft ;

							sf.Alignment=tc.rowDataAlignment;
							gr.DrawString(val,tableStyle.textFont,tableStyle.textBrush,r,sf);
							if(tableStyle.DrawHorizentalLines)
							{
								gr.DrawLine(tableStyle.horizentalLinesPen,r.Left,r.Top,r.Right,r.Top);
								gr.DrawLine(tableStyle.horizentalLinesPen,r.Left,r.Bottom,r.Right,r.Bottom);
							}
						}
					}
				}
			}
		}
		
		private void DrawHorizentalLines(int startRow,int endRow)
		{
			if(tableStyle.DrawHorizentalLines)
			{
				int top=margins.Top+headerHeight;
				if(GetHasSum())top+=rowHeight;
				// One line under each row but the last; the last row's bottom is met by the sum
				// lines or the bottom border.
				for(int i=startRow;i<endRow-1;i++)
				{
					top+=rowHeight;
					gr.DrawLine(tableStyle.horizentalLinesPen,margins.Left,top,margins.Right,top);
				}
			}
		}

		/// <summary>
		/// Bottom is the table's bottom from DrawRows. Separators go left of the row-number cell
		/// and between columns, none left of the last column. With sums they skip the earlier-pages
		/// row and the bottom sum row, so each of those reads as one band.
		/// </summary>
		private void DrawVerticalLines(int Bottom,int startColumn,int endColumn)
		{
			if(tableStyle.DrawVerticalLines)
			{
				int left=margins.Right;
				if(printRowNumber)
				{
					left-=rowNumberWidth;
					if(GetHasSum())
					{
						gr.DrawLine(tableStyle.verticalLinesPen,left,margins.Top,left,margins.Top+headerHeight);
						gr.DrawLine(tableStyle.verticalLinesPen,left,margins.Top+headerHeight+rowHeight,left,Bottom-rowHeight);
					}
					else
						gr.DrawLine(tableStyle.verticalLinesPen,left,margins.Top,left,Bottom);

				}

				for(int i=startColumn;i<endColumn-1;i++)
				{
					TableColumn tc=cols[i] as TableColumn;
					left-=tc.width;
					if(GetHasSum())
					{
						gr.DrawLine(tableStyle.verticalLinesPen,left,margins.Top,left,margins.Top+headerHeight);
						gr.DrawLine(tableStyle.verticalLinesPen,left,margins.Top+headerHeight+rowHeight,left,Bottom-rowHeight);
					}
					else
						gr.DrawLine(tableStyle.verticalLinesPen,left,margins.Top,left,Bottom);
				}
			}
		}

		/// <summary>
		/// Bottom comes from DrawRows, so the side borders include the sum rows.
		/// </summary>
		private void DrawBorders(int Bottom)
		{
			if(tableStyle.DrawLeftBorder)gr.DrawLine(tableStyle.borderPen,margins.Left,margins.Top,margins.Left,Bottom);
			if(tableStyle.DrawRightBorder)gr.DrawLine(tableStyle.borderPen,margins.Right,margins.Top,margins.Right,Bottom);
			if(tableStyle.DrawTopBorder)gr.DrawLine(tableStyle.borderPen,margins.Left,margins.Top,margins.Right,margins.Top);
			if(tableStyle.DrawBottomBorder)gr.DrawLine(tableStyle.borderPen,margins.Left,Bottom,margins.Right,Bottom);
		}

		#endregion
		
		#region //Add Col n Rows

		/// <summary>
		/// Any overload given a sum column sets hasSum, and it stays set.
		/// </summary>
		public void AddColumn(string Name,double Width,StringAlignment ColAlignment,StringAlignment RowDataAlignment,TableColumn.Direction Direction,bool MergeCells,bool HasSum,bool HasAverage,bool RTLColumn,bool RTLRowData)
		{
			cols.Add(new TableColumn(Name,CTI(Width),ColAlignment,RowDataAlignment,Direction,MergeCells,HasSum,HasAverage,RTLColumn,RTLRowData));
			if(HasSum)hasSum=true;
		}

		/// <summary>
		/// The column is stored as given, so its width is taken as already converted and does not
		/// pass through CTI.
		/// </summary>
		public void AddColumn(TableColumn col)
		{
			cols.Add(col);
			if(col.hasSum)hasSum=true;
		}
		/// <summary>
		/// The short overloads use one alignment for header and data, horizontal direction, no
		/// merge or sum, and right-to-left text.
		/// </summary>
		public void AddColumn(string Name,double Width,StringAlignment ColAlignment)
		{
			cols.Add(new TableColumn(Name,CTI(Width),ColAlignment,ColAlignment,TableColumn.Direction.Horizental,false,false,false,true,true));
			
		}
		public void AddColumn(string Name,double Width,StringFormat sf)
		{
			// Row data is right-to-left only when FormatFlags is exactly DirectionRightToLeft;
			// that flag combined with any other gives false.
			cols.Add(new TableColumn(Name,CTI(Width),sf.Alignment,sf.Alignment,TableColumn.Direction.Horizental,false,false,false,true,(sf.FormatFlags==StringFormatFlags.DirectionRightToLeft)));

		}
		public void AddColumn(string Name,double Width,StringAlignment ColAlignment,bool HasSum)
		{
			cols.Add(new TableColumn(Name,CTI(Width),ColAlignment,ColAlignment,TableColumn.Direction.Horizental,false,HasSum,false,true,true));
			if(HasSum)hasSum=true;
		}

		/// <summary>
		/// Values are read by column position. Passing a single object[] makes that array itself
		/// the row, since C# uses it as the params array.
		/// </summary>
		public void AddRow(params object[] data)
		{
			rows.Add(data);

		}

		/// <summary>
		/// Columns and the sum flag are kept.
		/// </summary>
		public void ClearRows()
		{
			rows.Clear();
		}
		#endregion

		#region // New Style

		public void SetHeaderStyle(Brush bgBrush,Pen borderPen,HeaderStyle.HeaderStyleBorder borderStyle,Font headerFont,Brush headerBrush)
		{
			headerStyle=new HeaderStyle(bgBrush,borderStyle,borderPen,headerFont,headerBrush);

		}
		/// <summary>
		/// Replaces the whole style, including a font set earlier through RowFont.
		/// </summary>
		public void SetTableStyle(Pen borderPen,Pen horizentalLinesPen,Pen verticalLinesPen,bool colorRows,Brush brush,TableStyle.LineAndBorderStyle lineAndBorderStyle,Font textFont,Brush textBrush)
		{
			tableStyle=new TableStyle(borderPen,horizentalLinesPen,verticalLinesPen,colorRows,brush,lineAndBorderStyle,textFont,textBrush);
		}

		#endregion

		#region //Page Count
		/// <summary>
		/// Row bands times column slices, using the margins from the latest Print. With no rows the
		/// vertical count, and so the total, is 0.
		/// </summary>
		public int GetTotalPageCount()
		{
			return GetHorizentalPageCount()*GetVerticalPageCount();
		}

		/// <summary>
		/// Draws on the Graphics and margins stored by Print, with the same right-to-left cell walk
		/// as DrawRows so headings sit above their columns.
		/// </summary>
		public void DrawHeader(int startColumn,int endColumn)
		{
			Rectangle r=new Rectangle(margins.Left,margins.Top,margins.Width ,headerHeight);
			gr.FillRectangle(headerStyle.bgBrush,r);
			switch(headerStyle.borderStyle)
			{
				case HeaderStyle.HeaderStyleBorder.NoLine:
					break;
				case HeaderStyle.HeaderStyleBorder.TwoLines:
					gr.DrawLine(headerStyle.borderPen,r.Left,r.Top,r.Right,r.Top);
					gr.DrawLine(headerStyle.borderPen,r.Left,r.Bottom,r.Right,r.Bottom);
					break;
				case HeaderStyle.HeaderStyleBorder.Rectangle:
					gr.DrawRectangle(headerStyle.borderPen,r);
					break;
			}

			int left=margins.Right;
			
			if(printRowNumber)
			{
				using StringFormat sf=new StringFormat();
				sf.LineAlignment=StringAlignment.Center;
				sf.FormatFlags=StringFormatFlags.DirectionRightToLeft;

				sf.Alignment=StringAlignment.Center;

				r.X=left-rowNumberWidth;
				r.Width=rowNumberWidth;
				gr.DrawString("ردیف",headerStyle.headerFont,headerStyle.headerBrush,r,sf);
				left-=rowNumberWidth;
			}

			for(int i=startColumn;i<endColumn;i++)
			{
				TableColumn tc=cols[i] as TableColumn;
				r.X=left-tc.width;
				r.Width=tc.width;

				using StringFormat sf=new StringFormat();
				sf.LineAlignment=StringAlignment.Center;

				if(tc.RTLcolumn)
					sf.FormatFlags =StringFormatFlags.DirectionRightToLeft ;

				sf.Alignment=tc.colAlignment;
				gr.DrawString(tc.name,headerStyle.headerFont,headerStyle.headerBrush,r,sf);

				left-=tc.width;
				
			}
		}

		bool GetHasSum()
		{
			return hasSum;
		}
		bool GetHasAverage()
		{
			foreach(TableColumn tc in cols)
				if(tc.hasAverage)return true;
			return false;
		}
		/// <summary>
		/// Rows: band vpIndex covers rows vpIndex*rpp up to the row count. Columns: for each
		/// earlier slice, widths are added from startColumn until they pass the width, and the
		/// overflowing column starts the next slice; endColumn then ends after the last column that
		/// fits. Example: widths 60, 60, 60 in width 100 give slice 1 as column 1 alone, endColumn
		/// 2.
		/// </summary>
		void GetColumnAndRowsIndexes(out int startColumn,out int endColumn,out int startRow,out int endRow)
		{
			endRow=startRow=endColumn=startColumn=0;

			int rpp=GetRowsPerPage();
			int hpp=GetHorizentalPageCount();

			int vpIndex=0;
			int hpIndex=0;

			vpIndex=(pageIndex-1)/hpp;
			hpIndex=(pageIndex-1)%hpp;

			startRow=vpIndex*rpp;
			endRow=startRow+rpp;

			if(endRow>rows.Count)endRow=rows.Count;
			//Page Width
			int pw=margins.Width;
			if(printRowNumber)pw-=rowNumberWidth;
			startColumn=0;

			int sum=0;
			for(int i=0;i<hpIndex;i++)
			{
				sum=0;
				for(int j=startColumn;j<cols.Count;j++)
				{
					sum+=(cols[j] as TableColumn).width;
					if(sum>pw)
					{
						startColumn=j;
						break;
					}
				}
				
			}
			sum=0;
			for(int i=startColumn;i<cols.Count;i++)
			{
				sum+=(cols[i] as TableColumn ).width;
				if(sum>pw)return;
				endColumn=i+1;
			}
		}

		int GetColumnsWidth()
		{
			int sum=0;
			foreach(TableColumn tc in cols)
				sum+=tc.width;
			return sum;
		}

		/// <summary>
		/// Counts whole columns per page, as GetColumnAndRowsIndexes places them: the column that
		/// overflows the width starts the next page. For example, three columns of 60 on a width
		/// of 100 give 3 pages, and columns of 50 give 2 pages for four columns.
		/// </summary>
		int GetHorizentalPageCount()
		{
			int pageWidth=margins.Width;
			if(printRowNumber)pageWidth-=rowNumberWidth;

			int res=0;
			int sum=0;
			foreach(TableColumn tc in cols)
			{
				sum+=tc.width;
				if(res==0||sum>pageWidth){res++;sum=tc.width;}
			}

			return res;

		}

		/// <summary>
		/// Rounds up. For example, 45 rows at 20 per page give 3 pages.
		/// </summary>
		int GetVerticalPageCount()
		{
			int rpp=GetRowsPerPage();
			int res=rows.Count/rpp+1;
			if(rows.Count%rpp==0)res--;
			return res;
		}

		/// <summary>
		/// Subtracts two rows for the two sum rows and one when any column has an average, then
		/// rounds down. Example: height 1000, header 50, rows 20, with sums: 910/20 gives 45. If no
		/// row fits, this returns 0 and the page counts divide by zero.
		/// </summary>
		int GetRowsPerPage()
		{
			int blen=margins.Height-headerHeight;
			if(GetHasSum())blen-=rowHeight*2;
			if(GetHasAverage())blen-=rowHeight;

			return blen/rowHeight;
		}
		#endregion

		#region //Width Manipulation
		/// <summary>
		/// Treats CC as centimetres and returns hundredths of an inch, truncated: 2.54 gives 100
		/// and 1 gives 39.
		/// </summary>
		public int CTI(double CC)
		{
			return (int)((CC*100)/(2.54));
		}


		#endregion
	}

}
