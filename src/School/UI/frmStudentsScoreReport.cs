/*
 * Builds a printable score sheet for the courses of one term. The constructor lists the term's
 * courses, and clicking a course shows its students on screen. Pressing print or preview gathers
 * the students of every checked course into allStudents. FillTable turns them into Table rows
 * padded into 10-row pages, so that each page holds a single course and teacher, and records the
 * object behind each row in alldata. During printing, BeginPrint resets PageIndex, and each
 * PrintPage call prints that page's table rows and draws the header and footer from the student on
 * the page's first row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Services;
using School.DomainClasses;
using System.Collections.Generic;
using System.Drawing.Printing;
using School.Properties;

namespace School.UI
{
    public partial class frmStudentsScoreReport : Form
    {
        #region Fields

        /// <summary>
        /// Term whose courses fill the course list; set once in the constructor and read only by
        /// FillCourseList.
        /// </summary>
        Term term;

        /// <summary>
        /// Rebuilt by FillTable on every print or preview click; PrintPage prints from it and
        /// DrawHeader reads its total page count, so FillTable must run before a print job starts.
        /// </summary>
        Table table;
        /// <summary>
        /// One-based number of the page being drawn, shared by PrintPage and DrawHeader; BeginPrint
        /// sets it to 1 and PrintPage advances it after each page.
        /// </summary>
        int PageIndex = 0;

        /// <summary>
        /// Students of all checked courses, in the order the courses are checked in the list;
        /// replaced on each print or preview click and consumed by FillTable.
        /// </summary>
        List<Student> allStudents;
        /// <summary>
        /// One entry per table row, real student or blank filler, in the same order as the table's
        /// rows, so entry (PageIndex - 1) * 10 is the first row of a page.
        /// </summary>
        List<object[]> alldata;

        #endregion

        /// <summary>
        /// Receives the term whose courses are offered for the report.
        /// </summary>
        public frmStudentsScoreReport(Term term)
        {
            // Must run before FillCourseList, because that method adds items to lvCourseList,
            // which InitializeComponent creates.
            InitializeComponent();

            this.term = term;
            FillCourseList();
        }

        /// <summary>
        /// Loads the term's courses into lvCourseList, numbering them from 1 and keeping each
        /// Course in the item's Tag for the click and print handlers.
        /// </summary>
        private void FillCourseList()
        {
            List<Course> courses;
            try
            {
                // If the term cannot return its courses, an error box is shown and the list stays
                // empty, so the print buttons will only warn that no course is checked.
                courses = term.GetAllCourses();
            }
            catch
            {
                RALVORIA.UI.FMessageBox.ShowError("خطا در هنگام دریافت اطلاعات دوره ها از پایگاه داده");
                return;
            }

            ListViewItem lvi;
            foreach (Course course in courses)
            {
                lvi = new ListViewItem();
                // The row number is the item count before adding plus one; the list starts empty
                // here, so the first course is numbered 1.
                lvi.Text = (lvCourseList.Items.Count + 1) + "";
                lvi.SubItems.Add(course.CMajor.MName);
                // Tag is the only link from a list row back to its Course; lvCourseList_Click and
                // both print buttons cast it back.
                lvi.Tag = course;
                lvCourseList.Items.Add(lvi);
            }
        }

        /// <summary>
        /// Shows the students of the clicked course; a click that selects nothing (MultiSelect is
        /// off, so at most one item) is ignored.
        /// </summary>
        private void lvCourseList_Click(object sender, EventArgs e)
        {
            if (lvCourseList.SelectedItems.Count == 0)
                return;

            // Cleared before loading, so if fetching students fails the grid is left empty rather
            // than showing the previous course.
            lvStudentScoreList.Items.Clear();
            Course course = lvCourseList.SelectedItems[0].Tag as Course;


            List<Student> students;
            try
            {
                // The same call with the same argument is used when printing, so the screen shows
                // the rows that will be printed for this course.
                students = course.GetAllStudents(true);
            }
            catch
            {
                RALVORIA.UI.FMessageBox.ShowError("خطا در هنگام دریافت دانش آموزان دوره " + course.CMajor.MName);
                return;
            }

            ListViewItem lvi;
            foreach (Student student in students)
            {
                lvi = new ListViewItem();
                // Numbering follows the grid's own count, restarting at 1 for each course because
                // the grid was just cleared.
                lvi.Text = (lvStudentScoreList.Items.Count + 1) + "";
                lvi.SubItems.Add(student.StFirstName + " " + student.StLastName);
                lvi.SubItems.Add(student.StFatherName);
                lvi.SubItems.Add(student.StTheoricalResult + "");
                lvi.SubItems.Add(student.StOperableResult + "");
                lvi.SubItems.Add(student.StuLevel);
                lvi.SubItems.Add(student.StuResult);
                lvi.Tag = student;

                lvStudentScoreList.Items.Add(lvi);
            }
        }

        /// <summary>
        /// Maximizes the form when it is first shown.
        /// </summary>
        private void frmStudentsScoreReport_Load(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// Runs at the start of every print job, including each preview render, so every job starts
        /// drawing from page 1 instead of where a previous job stopped.
        /// </summary>
        private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
        {
            PageIndex = 1;
        }
        
        /// <summary>
        /// Draws one page: the table rows for PageIndex, then the header and footer. The header and
        /// footer take their course, school and teacher details from the page's first row, which
        /// FillTable guarantees is a real student of the same course and teacher as every other row
        /// on that page.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            // The table area starts 5.8 below the top margin, leaving room for the header drawn by
            // DrawHeader, and is 7.8 shorter than the margin box, which also clears the footer
            // drawn near the bottom.
            Rectangle r1 = new Rectangle(e.MarginBounds.Left, e.MarginBounds.Top + MPrinter.CTI(5.8), e.MarginBounds.Width, e.MarginBounds.Height - MPrinter.CTI(7.8));
            // Pages are 10 rows each, the block size FillTable pads to; for example page 3 starts
            // at row (3 - 1) * 10 = 20.
            int firstRow = (PageIndex - 1) * 10;
            // When the page would start past the last row, nothing is drawn and HasMorePages keeps
            // its default, which ends the job.
            if (firstRow < alldata.Count)
            {
                table.Print(e.Graphics, r1, PageIndex, false);
                // Drawn before PageIndex is advanced, so the header's page number shows the
                // current page.
                DrawHeader(e.Graphics, (Student)alldata[firstRow][0], e.MarginBounds);

                // The footer band starts 2.2 above the bottom margin and is 2.3 tall, so it
                // reaches slightly below the margin.
                Rectangle r2 = new Rectangle(e.MarginBounds.Left, e.MarginBounds.Bottom - MPrinter.CTI(2.2), e.MarginBounds.Width, MPrinter.CTI(2.3));
                DrawFooter(e.Graphics, r2, (Student)alldata[firstRow][0]);

                PageIndex++;
                // Continues while the advanced index is within the table's page count; for a table
                // of 4 pages, drawing page 4 makes PageIndex 5 and ends the job.
                e.HasMorePages = (PageIndex <= table.GetTotalPageCount());
            }
        }

        /// <summary>
        /// Runs before each page and swaps the paper's width and height, turning the page sideways
        /// so all the columns fit, then sets margins that are wider on the bottom and right than on
        /// the top and left.
        /// </summary>
        private void printDocument1_QueryPageSettings(object sender, QueryPageSettingsEventArgs e)
        {
            e.PageSettings.PaperSize = new PaperSize(e.PageSettings.PaperSize.PaperName, e.PageSettings.PaperSize.Height, e.PageSettings.PaperSize.Width);
            e.PageSettings.Margins.Top = MPrinter.CTI(0.5);
            e.PageSettings.Margins.Bottom = MPrinter.CTI(1.5);
            e.PageSettings.Margins.Left = MPrinter.CTI(0.5);
            e.PageSettings.Margins.Right = MPrinter.CTI(1.5);
        }
        
        /// <summary>
        /// Prints the sheet for every checked course. Students are collected from all checked
        /// courses first, and if any course fails to load, an error box shows its message and
        /// nothing is printed.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // With nothing checked there would be no rows at all, so the user is warned instead.
            if (lvCourseList.CheckedItems.Count == 0)
            {
                RALVORIA.UI.FMessageBox.ShowWarning("حداقل یک دوره آموزشی را انتخاب کنید");
                return;
            }
            allStudents = new List<Student>();
            try
            {
                foreach (ListViewItem item in lvCourseList.CheckedItems)
                {
                    Course course = item.Tag as Course;

                    List<Student> students = course.GetAllStudents(true);
                    allStudents.AddRange(students);
                }
            }
            catch (Exception exp)
            {
                RALVORIA.UI.FMessageBox.ShowError(exp.Message);
                return;
            }

            // FillTable reads allStudents[0], so an empty collection must stop here; nothing is
            // shown to the user in this case.
            if (allStudents.Count == 0)
                return;

            FillTable();

            // The print controller is replaced before the job starts; BeginPrint,
            // QueryPageSettings and PrintPage still drive the content.
            printDocument1.PrintController = new BitmapPrintController();
            printDocument1.Print();
        }

        /// <summary>
        /// Same collection and checks as btnPrint_Click, then shows the preview dialog instead of
        /// printing; the two handlers must be changed together to keep the preview matching the
        /// printed output.
        /// </summary>
        private void btnPrintPreview_Click(object sender, EventArgs e)
        {
            if (lvCourseList.CheckedItems.Count == 0)
            {
                RALVORIA.UI.FMessageBox.ShowWarning("حداقل یک دوره آموزشی را انتخاب کنید");
                return;
            }
            allStudents = new List<Student>();
            try
            {
                foreach (ListViewItem item in lvCourseList.CheckedItems)
                {
                    Course course = item.Tag as Course;

                    List<Student> students = course.GetAllStudents(true);
                    allStudents.AddRange(students);
                }
            }
            catch (Exception exp)
            {
                RALVORIA.UI.FMessageBox.ShowError(exp.Message);
                return;
            }

            if (allStudents.Count == 0)
                return;

            FillTable();

            // The preview dialog renders printDocument1, so the same BeginPrint, QueryPageSettings
            // and PrintPage handlers produce its pages.
            printPreviewDialog1.WindowState = FormWindowState.Maximized;
            printPreviewDialog1.ShowDialog();
        }

        /// <summary>
        /// Builds the table and alldata from allStudents, grouping rows into 10-row pages. A page
        /// is closed early with blank rows whenever the course or the teacher changes, so no page
        /// mixes two courses or two teachers, and row numbers restart at 1 for each new course but
        /// continue across teacher changes. Requires allStudents to be non-empty.
        /// </summary>
        private void FillTable()
        {
            double headerHeight = 1;
            double rowHeight = 1;
            table = new Table(rowHeight, headerHeight, false);
            // The table's own header is drawn in white, with no lines and a size-1 font, so it
            // does not show; the visible column headings come from DrawHeader.
            table.SetHeaderStyle(Brushes.White, Pens.White, HeaderStyle.HeaderStyleBorder.NoLine, new Font("Arial", 1.0f), Brushes.White);
            table.SetTableStyle(new Pen(Color.Black, 2), Pens.Black, Pens.Black, false, Brushes.White, TableStyle.LineAndBorderStyle.AllLines, new Font("Arial", 10.0f), Brushes.Black);

            // Column headings are empty for the same reason; the trailing comments name each
            // column. Widths roughly mirror the heading cells drawn in DrawHeader, in reverse
            // order, so a width change here needs the matching cell changed there.
            table.AddColumn("", 0.93, StringAlignment.Center);              // ردیف
            table.AddColumn("", 3.52, StringAlignment.Near);                // نام و نام خانوادگی
            table.AddColumn("", 1.69, StringAlignment.Near);                // نام پدر
            table.AddColumn("", 1.99, StringAlignment.Center);              // شماره گواهینامه
            table.AddColumn("", 1.80, StringAlignment.Near);                // شهر محل صدور
            table.AddColumn("", 1.60, StringAlignment.Center);              // سال تولد
            table.AddColumn("", 2.39, StringAlignment.Center);              // شماره ملی

            table.AddColumn("", 1.11, StringAlignment.Center);              // نمره کتبی
            table.AddColumn("", 1.11, StringAlignment.Center);              // نمره عملی
            table.AddColumn("", 1.11, StringAlignment.Center);              // درصد معدل
            table.AddColumn("", 1.11, StringAlignment.Center);              // معدل
            table.AddColumn("", 1.21, StringAlignment.Center);              // سطح
            table.AddColumn("", 1.30, StringAlignment.Center);              // نتیجه

            // This column and the three after it are always left blank on real rows, for filling
            // in by hand.
            table.AddColumn("", 2.20, StringAlignment.Center);              // نواحی برای کارشناسان هنرستان

            table.AddColumn("", 1.66, StringAlignment.Center);              // مشخصات فیش بانکی
            table.AddColumn("", 1.65, StringAlignment.Center);              // شماره مسلسل
            table.AddColumn("", 1.20, StringAlignment.Center);              // شماره ثبت در دفتر

            // Teacher names are compared after removing spaces and replacing the Arabic yeh with
            // the Persian yeh, so the same name typed with different spacing or keyboard does not
            // start a new page.
            string lastTeacher = allStudents[0].StuTeacher.Replace(" ", "").Replace("ي", "ی");
            // Both trackers start from the first student, so the first student never triggers
            // padding.
            long lastCID = allStudents[0].StCourse.CID;
            
            // partCounter counts rows already on the current page (0 to 10); rowCounter is the row
            // number shown for the current course.
            int partCounter = 0;
            int rowCounter = 0;

            alldata = new List<object[]>();
            foreach (Student student in allStudents)
            {
                // A full page is reset before the group checks, so when a group ends exactly on a
                // page boundary the checks below see 0, compute 10 blank rows, and add none.
                if (partCounter == 10)
                {
                    partCounter = 0;
                }
                // A course change closes the page and restarts numbering. Example: 13 students of
                // course A fill rows 0 to 12 with partCounter ending at 3; the first student of
                // course B adds 10 - 3 = 7 blanks, so B starts at row 20, the first row of page 3.
                if (student.StCourse.CID != lastCID)
                {
                    rowCounter = 0;
                    // blankRows is the number of blank rows needed to finish the current page. A
                    // value of 10 means the page is still empty, so nothing is added.
                    int blankRows = 10 - partCounter;
                    if (blankRows != 10)
                    {
                        for (int i = 0; i < blankRows; i++)
                        {
                            // Blank rows are stored in alldata too, so indexes in alldata and
                            // table rows stay aligned for PrintPage.
                            alldata.Add(new object[] { new ExportingStudent(), 0 });
                            table.AddRow("", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "");
                        }
                    }

                    partCounter = 0;
                }
                else if (student.StuTeacher.Replace(" ", "").Replace("ي", "ی") != lastTeacher)
                {
                    int blankRows = 10 - partCounter;
                    if (blankRows != 10)
                    {
                        for (int i = 0; i < blankRows; i++)
                        {
                            alldata.Add(new object[] { new ExportingStudent(), 0 });
                            table.AddRow("", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "");
                        }
                    }
                    partCounter = 0;
                }
                // Updated for every student, after the checks, so each check compares against the
                // previous student only; a teacher that reappears later still starts a new page.
                lastCID = student.StCourse.CID;
                lastTeacher = student.StuTeacher.Replace(" ", "").Replace("ي", "ی");

                #region Fill Table
                // Both counters grow before the row is added, so the first row of each course is
                // numbered 1 and partCounter reaches 10 on the tenth row of a page.
                rowCounter++;
                partCounter++;
                // Each real row records its student so PrintPage can draw the page header and
                // footer for it when it is the page's first row.
                alldata.Add(new object[] { student, 0 });
                table.AddRow(
                    rowCounter,
                    student.StFirstName + " " + student.StLastName,
                    student.StFatherName,
                    student.StSertificateID,
                    student.StBirthCity,
                    student.StBirthYear,
                    student.StNationalCode,
                    student.StTheoricalResult.DTS(),
                    student.StOperableResult.DTS(),
                    student.StuPercentAverage.DTS(),
                    student.StAverage.DTS(),
                    student.StuLevel,
                    student.StuResult,
                    "",
                    "",
                    "",
                    "",
                    "",
                    ""
                );
                #endregion
            }

            // Pads the last page to a full 10 rows, so every page, including the last, has exactly
            // 10 rows; for example 23 rows in total gets 7 blanks, making 30.
            int lastBlankRows = 10 - partCounter;
            if (lastBlankRows != 10)
            {
                for (int i = 0; i < lastBlankRows; i++)
                {
                    alldata.Add(new object[] { new ExportingStudent(), 0 });
                    table.AddRow("", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "");
                }
            }
        }

        /// <summary>
        /// draws headers at top of paper
        /// </summary>
        private int DrawHeader(Graphics gr, Student student, Rectangle marginBounds)
        {
            // Fonts, pens and string formats are created per call and disposed at the end, since
            // this runs once for every printed page.
            Font fn1 = new Font("Arial", 10.0f);
            Font fn2 = new Font("Arial", 10.0f, FontStyle.Bold);
            Pen darkPen = new Pen(Color.Black, 3);

            Rectangle area = marginBounds;
            string text;


            SizeF size, size2;

            StringFormat farFormat = new StringFormat();
            StringFormat nearFormat = new StringFormat();
            StringFormat centerFormat = new StringFormat();
            // All three formats lay text out right to left, so with the near format a string drawn
            // at an x position extends leftward from that point.
            farFormat.FormatFlags = nearFormat.FormatFlags = centerFormat.FormatFlags = StringFormatFlags.DirectionRightToLeft;
            centerFormat.Alignment = StringAlignment.Center;
            farFormat.Alignment = StringAlignment.Far;
            nearFormat.Alignment = StringAlignment.Near;

            // درج تصاویر فنی و حرفه ای و آموزش فنی و حرفه ای
            Rectangle vezaratPic = new Rectangle(area.Left, area.Top, MPrinter.CTI(3), MPrinter.CTI(2));
            // The two logos sit in the top corners, each 3 wide and 2 tall, and the title band
            // fills the space between them.
            gr.DrawImage(Resources.vezarat, vezaratPic);
            Rectangle fanniPic = new Rectangle(area.Right - MPrinter.CTI(3), area.Top, MPrinter.CTI(3), MPrinter.CTI(2));
            gr.DrawImage(Resources.fanni, fanniPic);

            // درج متن لیست نمرات دانش آموزان
            Rectangle rectangleForTitle = new Rectangle(vezaratPic.Right, vezaratPic.Top + MPrinter.CTI(0.3), fanniPic.Left - vezaratPic.Right, MPrinter.CTI(1));
            // The gaps after the girls and boys words leave room for the two check boxes drawn
            // next.
            text = "لیست نمرات دانش آموزان هنرستان کاردانش دخترانه       پسرانه       " + student.StCourse.CTerm.TSchool.SName + " منطقه " + student.StCourse.CTerm.TSchool.SRegion + " ناحیه " + student.StCourse.CTerm.TSchool.SArea;
            int centerPoint = (rectangleForTitle.Left + rectangleForTitle.Right) / 2;
            size = gr.MeasureString(text, fn2);
            // titleRight is the right end of the centered title, which is the center plus half
            // its measured width. The girls and boys boxes are placed at fixed offsets back from
            // that point, so they land next to their words in the title. If you edit the title
            // text, these offsets must be adjusted.
            int titleRight = centerPoint + (int)(size.Width / 2);
            // Drawn centered on centerPoint, so the text runs from centerPoint minus half its
            // width to titleRight.
            gr.DrawString(text, fn2, Brushes.Black, centerPoint, rectangleForTitle.Top, centerFormat);

            // ساخت مربع دخترانه
            Rectangle girlsSquare = new Rectangle(titleRight - MPrinter.CTI(6.9), rectangleForTitle.Top - MPrinter.CTI(0.1), 20, 20);
            // Both boxes are always outlined; the one matching the school's gender setting also
            // gets a cross (true marks the girls box, false the boys box).
            if (student.StCourse.CTerm.TSchool.SGender == true)
            {
                gr.DrawRectangle(Pens.Black, girlsSquare);
                gr.DrawLine(darkPen, girlsSquare.Left, girlsSquare.Top, girlsSquare.Right, girlsSquare.Bottom);
                gr.DrawLine(darkPen, girlsSquare.Right, girlsSquare.Top, girlsSquare.Left, girlsSquare.Bottom);
            }
            else
                gr.DrawRectangle(Pens.Black, girlsSquare);

            // ساخت مربع پسرانه
            Rectangle boysSquare = new Rectangle(titleRight - MPrinter.CTI(8.5), rectangleForTitle.Top - MPrinter.CTI(0.1), 20, 20);
            if (student.StCourse.CTerm.TSchool.SGender == false)
            {
                gr.DrawRectangle(Pens.Black, boysSquare);
                gr.DrawLine(darkPen, boysSquare.Left, boysSquare.Top, boysSquare.Right, boysSquare.Bottom);
                gr.DrawLine(darkPen, boysSquare.Right, boysSquare.Top, boysSquare.Left, boysSquare.Bottom);
            }
            else
                gr.DrawRectangle(Pens.Black, boysSquare);

            // درج متن شهر استان سال تحصیلی و ترم
            text = "شهر  " + student.StCourse.CTerm.TSchool.SCity + "  استان  " + student.StCourse.CTerm.TSchool.SProvince;
            // The month words are spaced apart to leave room for the three term boxes, and the
            // school year follows them.
            string text2 = text + "  دیماه        خردادماه        شهریورماه        سال تحصیلی  " + student.StCourse.CTerm.TYear;
            rectangleForTitle = new Rectangle(vezaratPic.Right, vezaratPic.Top + MPrinter.CTI(1.1), fanniPic.Left - vezaratPic.Right, MPrinter.CTI(1));
            gr.DrawString(text2, fn1, Brushes.Black, rectangleForTitle, centerFormat);

            centerPoint = (rectangleForTitle.Left + rectangleForTitle.Right) / 2;
            size = gr.MeasureString(text2, fn1);

            size2 = gr.MeasureString(text, fn1);

            // tlocation is the right end of the centered line minus the width of the city and
            // province part; because the text runs right to left, that is where the month words
            // begin, and the term boxes sit at fixed offsets to its left. Editing either string
            // shifts these positions.
            int tlocation = centerPoint + (int)(size.Width / 2);
            tlocation -= (int)size2.Width;

            // مربع دی ماه
            Rectangle deySquare = new Rectangle(tlocation - MPrinter.CTI(1.35), rectangleForTitle.Top - MPrinter.CTI(0.1), 20, 20);
            Rectangle khordadSquare = new Rectangle(tlocation - MPrinter.CTI(3.2), rectangleForTitle.Top - MPrinter.CTI(0.1), 20, 20);
            Rectangle shahrivarSquare = new Rectangle(tlocation - MPrinter.CTI(5.3), rectangleForTitle.Top - MPrinter.CTI(0.1), 20, 20);

            // All three term boxes are outlined; at most one is crossed, and if the term name
            // matches none of the three months, all stay empty.
            gr.DrawRectangle(Pens.Black, deySquare);
            gr.DrawRectangle(Pens.Black, khordadSquare);
            gr.DrawRectangle(Pens.Black, shahrivarSquare);
            // Both sides have the Arabic yeh replaced with the Persian yeh, so a term name stored
            // with either form still matches.
            if (student.StCourse.CTerm.TName.Replace('ي', 'ی') == "ديماه".Replace('ي', 'ی'))
            {
                gr.DrawLine(darkPen, deySquare.Left, deySquare.Top, deySquare.Right, deySquare.Bottom);
                gr.DrawLine(darkPen, deySquare.Right, deySquare.Top, deySquare.Left, deySquare.Bottom);
            }
            if (student.StCourse.CTerm.TName.Replace('ي', 'ی') == "خردادماه")
            {
                gr.DrawLine(darkPen, khordadSquare.Left, khordadSquare.Top, khordadSquare.Right, khordadSquare.Bottom);
                gr.DrawLine(darkPen, khordadSquare.Right, khordadSquare.Top, khordadSquare.Left, khordadSquare.Bottom);
            }
            if (student.StCourse.CTerm.TName.Replace('ي', 'ی') == "شهريورماه".Replace('ي', 'ی'))
            {
                gr.DrawLine(darkPen, shahrivarSquare.Left, shahrivarSquare.Top, shahrivarSquare.Right, shahrivarSquare.Bottom);
                gr.DrawLine(darkPen, shahrivarSquare.Right, shahrivarSquare.Top, shahrivarSquare.Left, shahrivarSquare.Bottom);
            }

            // Shows the current page and the table's total, for example "page 2 of 5"; it sits
            // below the term line in the same centered band.
            gr.DrawString("صفحه  " + PageIndex + "  از  " + table.GetTotalPageCount(), fn1, Brushes.Black, (rectangleForTitle.Left + rectangleForTitle.Right) / 2, rectangleForTitle.Top + MPrinter.CTI(0.7), centerFormat);
            
            Rectangle rect1, rect2, rect3;
            // Information box under the logos, 2.5 tall, split into a signature panel, a course
            // date panel, a skill panel and a unit type panel from left to right.
            Rectangle bigRectangle = new Rectangle(vezaratPic.Left, vezaratPic.Bottom + MPrinter.CTI(0.4), area.Width, MPrinter.CTI(2.5));
            gr.DrawRectangle(new Pen(Color.Black, 2), bigRectangle);

            text = "مسئول تنظیم و کنترل لیست:";
            // The leftmost panel is 4 wide; its text is drawn at the panel's right edge with the
            // near format, so it runs leftward inside the panel.
            rect1 = new Rectangle(bigRectangle.Left, bigRectangle.Top, MPrinter.CTI(4), bigRectangle.Height);
            gr.DrawString(text, fn1, Brushes.Black, rect1.Right, rect1.Top + MPrinter.CTI(0.1), nearFormat);
            gr.DrawString("نام و نام خانوادگی : ...............", fn1, Brushes.Black, rect1.Right, rect1.Top + MPrinter.CTI(0.7), nearFormat);
            gr.DrawString("امضا و تاریخ : ....................", fn1, Brushes.Black, rect1.Right, rect1.Top + MPrinter.CTI(1.6), nearFormat);
            gr.DrawLine(Pens.Black, rect1.Right, bigRectangle.Top, rect1.Right, bigRectangle.Bottom);

            // The date panel covers the top three quarters of the box, and the formula line is
            // drawn in the bottom quarter below it.
            rect2 = new Rectangle(rect1.Right, rect1.Top, MPrinter.CTI(11.3), 3 * (bigRectangle.Height / 4));

            MPrinter.DrawText(gr, "تاریخ شروع آموزش : ", student.StCourse.CStartDate, fn1, fn2, rect2.Right, rect2.Top + MPrinter.CTI(0.3));
            MPrinter.DrawText(gr, "تاریخ پایان آموزش : ", student.StCourse.CEndDate, fn1, fn2, rect2.Right - MPrinter.CTI(5.5), rect2.Top + MPrinter.CTI(0.3));

            MPrinter.DrawText(gr, "تاریخ آزمون کتبی سطح دوم : ", student.StCourse.CSecondTheoricalDate, fn1, fn2, rect2.Right, rect2.Top + MPrinter.CTI(1.1));
            MPrinter.DrawText(gr, "تاریخ آزمون عملی سطح دوم : ", student.StCourse.CSecondOperableDate, fn1, fn2, rect2.Right - MPrinter.CTI(5.5), rect2.Top + MPrinter.CTI(1.1));

            gr.DrawLine(Pens.Black, rect2.Left, rect2.Bottom, rect2.Right, rect2.Bottom);

            rect3 = new Rectangle(rect2.Left, rect2.Bottom, MPrinter.CTI(11.3), bigRectangle.Height / 4);
            text = "نمره کتبی * 0/25 + نمره عملی * 0/75 = معدل";
            gr.DrawString("\n" + text, fn1, Brushes.Black, (rect3.Right + rect3.Left) / 2, rect3.Top - MPrinter.CTI(0.3), centerFormat);

            // Separates the date panel from the skill panel.
            gr.DrawLine(Pens.Black, rect2.Right, bigRectangle.Top, rect3.Right, bigRectangle.Bottom);

            // The skill panel likewise uses the top three quarters for course details and the
            // bottom quarter for the evaluation weights.
            rect1 = new Rectangle(rect2.Right, rect2.Top, MPrinter.CTI(8.3), 3 * (bigRectangle.Height / 4));

            MPrinter.DrawText(gr, "نام مهارت : ", student.StCourse.CMajor.MName, fn1, fn2, rect1.Right, rect1.Top + MPrinter.CTI(0.1));
            MPrinter.DrawText(gr, "شماره استاندارد : ", fn1, rect1.Right, rect1.Top + MPrinter.CTI(0.7), StringAlignment.Near);
            MPrinter.DrawText(gr, student.StCourse.CMajor.GetMajorCode(), fn2, rect1.Right - MPrinter.CTI(2.2), rect1.Top + MPrinter.CTI(0.7), StringAlignment.Far, false);

            MPrinter.DrawText(gr, "مدت آموزش : ", student.StCourse.CCourseDuration + " ساعت", fn1, fn2, rect1.Right, rect1.Top + MPrinter.CTI(1.3));
            MPrinter.DrawText(gr, "مدت آموزش در هفته : ", student.StCourse.CWeeklyDuration + " ساعت", fn1, fn2, rect1.Right - MPrinter.CTI(3.6), rect1.Top + MPrinter.CTI(1.3));

            gr.DrawLine(Pens.Black, rect1.Left, rect1.Bottom, rect1.Right, rect1.Bottom);

            text = "سهم امتیاز عناصر ارزشیابی  :  کتبی   0/25   عملی  0/75";
            gr.DrawString("\n" + text, fn1, Brushes.Black, (rect1.Right + rect1.Left) / 2, rect1.Bottom - MPrinter.CTI(0.3), centerFormat);

            // The unit type panel takes whatever width is left between the skill panel and the
            // box's right edge.
            int width = bigRectangle.Right - rect1.Right;
            rect3 = new Rectangle(rect1.Right, rect1.Top, MPrinter.CTI(3.7), bigRectangle.Height);
            gr.DrawLine(Pens.Black, rect1.Right, bigRectangle.Top, rect1.Right, bigRectangle.Bottom);
            text = "نوع واحد آموزشی:";
            gr.DrawString(text, fn1, Brushes.Black, rect3.Right - MPrinter.CTI(0.1), rect3.Top + MPrinter.CTI(0.2), nearFormat);

            // The remaining width is split into right and left halves; sq1 and sq3 sit in the
            // right half and sq2 and sq4 in the left half, one pair per line.
            rect2 = new Rectangle((rect3.Left + bigRectangle.Right) / 2, rect3.Top, width / 2, bigRectangle.Height);
            Rectangle rect4 = new Rectangle(rect3.Left, rect3.Top, width / 2, bigRectangle.Height);


            gr.DrawString("دولتی", fn1, Brushes.Black, (rect3.Left + MPrinter.CTI(4)), rect3.Top + MPrinter.CTI(0.9), nearFormat);
            gr.DrawString("غیردولتی", fn1, Brushes.Black, (rect3.Left + MPrinter.CTI(1.2)), rect3.Top + MPrinter.CTI(0.9), farFormat);
            gr.DrawString("روزانه", fn1, Brushes.Black, (rect3.Left + MPrinter.CTI(4)), rect3.Top + MPrinter.CTI(1.6), nearFormat);
            gr.DrawString("بزرگسال", fn1, Brushes.Black, (rect3.Left + MPrinter.CTI(1.2)), rect3.Top + MPrinter.CTI(1.6), farFormat);

            Rectangle sq1 = new Rectangle(rect2.Right - MPrinter.CTI(1.6), rect2.Top + MPrinter.CTI(0.9), 15, 15);
            Rectangle sq2 = new Rectangle(rect4.Right - MPrinter.CTI(1.6), rect4.Top + MPrinter.CTI(0.9), 15, 15);
            Rectangle sq3 = new Rectangle(rect2.Right - MPrinter.CTI(1.6), rect2.Top + MPrinter.CTI(1.6), 15, 15);
            Rectangle sq4 = new Rectangle(rect4.Right - MPrinter.CTI(1.6), rect4.Top + MPrinter.CTI(1.6), 15, 15);

            gr.DrawRectangle(Pens.Black, sq1);
            gr.DrawRectangle(Pens.Black, sq2);
            gr.DrawRectangle(Pens.Black, sq3);
            gr.DrawRectangle(Pens.Black, sq4);

            // Each line gets exactly one cross: sq1 or sq2 from the government flag on the first
            // line, and sq3 or sq4 from the timing flag on the second.
            if (student.StCourse.CTerm.TSchool.SGoverment == true)
            {
                gr.DrawLine(darkPen, sq1.Left, sq1.Top, sq1.Right, sq1.Bottom);
                gr.DrawLine(darkPen, sq1.Left, sq1.Bottom, sq1.Right, sq1.Top);
            }
            else
            {
                gr.DrawLine(darkPen, sq2.Left, sq2.Top, sq2.Right, sq2.Bottom);
                gr.DrawLine(darkPen, sq2.Left, sq2.Bottom, sq2.Right, sq2.Top);
            }

            if (student.StCourse.CTerm.TSchool.STiming == true)
            {
                gr.DrawLine(darkPen, sq3.Left, sq3.Top, sq3.Right, sq3.Bottom);
                gr.DrawLine(darkPen, sq3.Left, sq3.Bottom, sq3.Right, sq3.Top);
            }
            else
            {
                gr.DrawLine(darkPen, sq4.Left, sq4.Top, sq4.Right, sq4.Bottom);
                gr.DrawLine(darkPen, sq4.Left, sq4.Bottom, sq4.Right, sq4.Top);
            }

            // Grey heading row for the table, 1.8 tall, just under the information box; the
            // printed table area in PrintPage starts below this row.
            Rectangle row = new Rectangle(bigRectangle.Left, bigRectangle.Bottom + MPrinter.CTI(0.2), area.Width, MPrinter.CTI(1.8));
            gr.FillRectangle(Brushes.LightGray, row);
            gr.DrawRectangle(new Pen(Color.Black, 2), row);

            //سطر اصلی که در آن تمام اعداد و ارقام و مشخصات دانشجو می آید

            #region سطر اصلی لیست مشخصات و نمرات دانشجویان

            Rectangle cell1 = new Rectangle(row.Left, row.Top, MPrinter.CTI(1.6), row.Height);
            // Heading cells are placed left to right, each starting at the previous cell's right
            // edge, so changing one width shifts every cell after it.
            gr.DrawString("شماره ثبت", fn1, Brushes.Black, (cell1.Right + cell1.Left) / 2, cell1.Top + MPrinter.CTI(0.4), centerFormat);
            gr.DrawString("در دفتر", fn1, Brushes.Black, (cell1.Right + cell1.Left) / 2, cell1.Top + MPrinter.CTI(0.9), centerFormat);
            gr.DrawLine(Pens.Black, cell1.Right, cell1.Top, cell1.Right, cell1.Bottom);

            // The certificate cell is split: its label fills the top half, and the bottom half
            // holds two sub-columns of half its width each.
            Rectangle cell2 = new Rectangle(cell1.Right, row.Top, MPrinter.CTI(3.3), row.Height / 2);
            gr.DrawString("گواهینامه", fn1, Brushes.Black, (cell2.Left + cell2.Right) / 2, cell2.Top + MPrinter.CTI(0.3), centerFormat);

            Rectangle cell3 = new Rectangle(cell2.Left, cell2.Bottom, cell2.Width / 2, row.Height / 2);
            gr.DrawString("تاریخ", fn1, Brushes.Black, (cell3.Left + cell3.Right) / 2, cell3.Top + MPrinter.CTI(0.1), centerFormat);
            gr.DrawString("صدور", fn1, Brushes.Black, (cell3.Left + cell3.Right) / 2, cell3.Top + MPrinter.CTI(0.4), centerFormat);

            Rectangle cell4 = new Rectangle((cell2.Left + cell2.Right) / 2, cell2.Bottom, cell2.Width / 2, row.Height / 2);
            gr.DrawString("شماره\nمسلسل", fn1, Brushes.Black, (cell4.Left + cell4.Right) / 2, cell4.Top + MPrinter.CTI(0.1), centerFormat);

            gr.DrawLine(Pens.Black, cell2.Left, cell2.Bottom, cell2.Right, cell2.Bottom);
            gr.DrawLine(Pens.Black, cell3.Right, cell3.Top, cell3.Right, cell3.Bottom);
            gr.DrawLine(Pens.Black, cell2.Right, cell2.Top, cell2.Right, cell4.Bottom);

            Rectangle cell5 = new Rectangle(cell2.Right, row.Top, MPrinter.CTI(2.2), row.Height);
            gr.DrawString("شماره فیش بانکی", fn1, Brushes.Black, (cell5.Left + cell5.Right) / 2, cell5.Top + cell5.Height / 3, centerFormat);
            gr.DrawLine(Pens.Black, cell5.Right, cell5.Top, cell5.Right, cell5.Bottom);

            Rectangle cell6 = new Rectangle(cell5.Right, row.Top, MPrinter.CTI(1.3), row.Height);
            gr.DrawString("نتیجه", fn1, Brushes.Black, (cell6.Left + cell6.Right) / 2, cell6.Top + cell6.Height / 3, centerFormat);
            gr.DrawLine(Pens.Black, cell6.Right, cell6.Top, cell6.Right, cell6.Bottom);


            Rectangle cell7 = new Rectangle(cell6.Right, row.Top, MPrinter.CTI(1.2), row.Height);
            gr.DrawString("سطح", fn1, Brushes.Black, (cell7.Left + cell7.Right) / 2, cell7.Top + cell7.Height / 3, centerFormat);
            gr.DrawLine(Pens.Black, cell7.Right, cell7.Top, cell7.Right, cell7.Bottom);

            Rectangle cell8 = new Rectangle(cell7.Right, row.Top, MPrinter.CTI(2.2), row.Height / 2);
            gr.DrawString("معدل", fn1, Brushes.Black, (cell8.Left + cell8.Right) / 2, cell8.Top + cell8.Height / 3, centerFormat);
            gr.DrawLine(Pens.Black, cell8.Left, cell8.Bottom, cell8.Right, cell8.Bottom);

            // The average cell has two half-width sub-cells under its label, one for the score out
            // of 20 and one for the percentage.
            Rectangle cell81 = new Rectangle(cell8.Left, cell8.Bottom, cell8.Width / 2, row.Height / 2);
            gr.DrawString("20", fn1, Brushes.Black, (cell81.Left + cell81.Right) / 2, cell81.Top + cell81.Height / 3, centerFormat);
            gr.DrawLine(Pens.Black, cell81.Right, cell81.Top, cell81.Right, cell81.Bottom);

            Rectangle cell82 = new Rectangle(cell81.Right, cell81.Top, cell8.Width / 2, row.Height / 2);
            gr.DrawString("100", fn1, Brushes.Black, (cell82.Left + cell82.Right) / 2, cell82.Top + cell82.Height / 3, centerFormat);
            gr.DrawLine(Pens.Black, cell8.Right, cell8.Top, cell82.Right, cell82.Bottom);


            Rectangle cell9 = new Rectangle(cell8.Right, row.Top, MPrinter.CTI(2.2), row.Height / 2);
            gr.DrawString("نمره ارزشیابی", fn1, Brushes.Black, (cell9.Right + cell9.Left) / 2, cell9.Top + cell9.Height / 6, centerFormat);
            gr.DrawString("سطح دوم", fn1, Brushes.Black, (cell9.Right + cell9.Left) / 2, cell9.Top + cell9.Height / 6 + MPrinter.CTI(0.3), centerFormat);
            gr.DrawLine(Pens.Black, cell9.Left, cell9.Bottom, cell9.Right, cell9.Bottom);

            // The sub-cells under the evaluation score cell start at cell82.Right, which equals
            // cell9.Left, so they line up under it.
            Rectangle cell91 = new Rectangle(cell82.Right, cell9.Bottom, MPrinter.CTI(1.1), row.Height / 2);
            gr.DrawString("عملی", fn1, Brushes.Black, (cell91.Left + cell91.Right) / 2, cell91.Top + MPrinter.CTI(0.2), centerFormat);
            gr.DrawLine(Pens.Black, cell91.Right, cell91.Top, cell91.Right, cell91.Bottom);

            Rectangle cell92 = new Rectangle(cell91.Right, cell9.Bottom, MPrinter.CTI(1.1), row.Height / 2);
            gr.DrawString("کتبی", fn1, Brushes.Black, (cell92.Left + cell92.Right) / 2, cell92.Top + MPrinter.CTI(0.2), centerFormat);
            gr.DrawLine(Pens.Black, cell9.Right, cell9.Top, cell9.Right, cell92.Bottom);

            Rectangle cell10 = new Rectangle(cell9.Right, row.Top, MPrinter.CTI(2.4), row.Height);
            gr.DrawString("شماره ملی", fn1, Brushes.Black, (cell10.Left + cell10.Right) / 2, cell10.Top + cell10.Height / 3, centerFormat);
            gr.DrawLine(Pens.Black, cell10.Right, cell10.Top, cell10.Right, cell10.Bottom);

            Rectangle cell11 = new Rectangle(cell10.Right, row.Top, MPrinter.CTI(1.6), row.Height);
            gr.DrawString("سال تولد", fn1, Brushes.Black, (cell11.Left + cell11.Right) / 2, cell11.Top + cell11.Height / 3, centerFormat);
            gr.DrawLine(Pens.Black, cell11.Right, cell11.Top, cell11.Right, cell11.Bottom);

            Rectangle cell115 = new Rectangle(cell11.Right, row.Top, MPrinter.CTI(1.8), row.Height);
            gr.DrawString("صادره", fn1, Brushes.Black, (cell115.Left + cell115.Right) / 2, cell115.Top + cell115.Height / 3, centerFormat);
            gr.DrawLine(Pens.Black, cell115.Right, cell115.Top, cell115.Right, cell115.Bottom);

            Rectangle cell12 = new Rectangle(cell115.Right, row.Top, MPrinter.CTI(2), row.Height);
            gr.DrawString("شماره شناسنامه", fn1, Brushes.Black, (cell12.Left + cell12.Right) / 2, cell12.Top + cell12.Height / 3, centerFormat);
            gr.DrawLine(Pens.Black, cell12.Right, cell12.Top, cell12.Right, cell12.Bottom);

            Rectangle cell13 = new Rectangle(cell12.Right, row.Top, MPrinter.CTI(1.7), row.Height);
            gr.DrawString("نام پدر", fn1, Brushes.Black, (cell13.Left + cell13.Right) / 2, cell13.Top + cell13.Height / 3, centerFormat);
            gr.DrawLine(Pens.Black, cell13.Right, cell13.Top, cell13.Right, cell13.Bottom);

            Rectangle cell14 = new Rectangle(cell13.Right, row.Top, MPrinter.CTI(3.52), row.Height);
            gr.DrawString("نام و نام خانوادگی", fn1, Brushes.Black, (cell14.Left + cell14.Right) / 2, cell14.Top + cell14.Height / 3, centerFormat);
            gr.DrawLine(Pens.Black, cell14.Right, cell14.Top, cell14.Right, cell14.Bottom);

            // The row-number cell takes whatever width remains, so the heading row always closes
            // exactly at the row's right edge, whatever the other widths add up to.
            Rectangle cell15 = new Rectangle(cell14.Right, row.Top, row.Right - cell14.Right, row.Height);
            gr.DrawString("ردیف", fn1, Brushes.Black, (cell15.Left + cell15.Right) / 2, cell15.Top + cell15.Height / 3, centerFormat);

            #endregion

            fn1.Dispose(); fn2.Dispose(); darkPen.Dispose(); farFormat.Dispose(); nearFormat.Dispose(); centerFormat.Dispose();
            // Returns the bottom of the heading row.
            return row.Bottom;
        }

        /// <summary>
        /// Draws the signature footer in rect: four equal signature cells across the top half and
        /// the rules note across the bottom half. The school manager and teacher come from the
        /// given student, which PrintPage takes from the page's first row; since FillTable never
        /// lets one page hold two teachers, the named teacher matches every row on the page.
        /// </summary>
        private void DrawFooter(Graphics gr, Rectangle rect, Student student)
        {
            Rectangle cell1, cell2, cell3, cell4, cell5;
            Font fn1 = new Font("Arial", 10.0f);
            Font fn2 = new Font("Arial", 10.0f, FontStyle.Bold);
            StringFormat farFormat = new StringFormat();
            StringFormat nearFormat = new StringFormat();
            StringFormat centerFormat = new StringFormat();
            farFormat.FormatFlags = nearFormat.FormatFlags = centerFormat.FormatFlags = StringFormatFlags.DirectionRightToLeft;
            centerFormat.Alignment = StringAlignment.Center;
            farFormat.Alignment = StringAlignment.Far;
            nearFormat.Alignment = StringAlignment.Near;

            // A quarter of the width per signature cell; for a 1000-wide band that gives cells at
            // 0, 250, 500 and 750.
            int width = rect.Width / 4;

            cell1 = new Rectangle(rect.Left, rect.Top, width, rect.Height / 2);
            cell2 = new Rectangle(cell1.Right, cell1.Top, width, rect.Height / 2);
            cell3 = new Rectangle(cell2.Right, cell2.Top, width, rect.Height / 2);
            // Copies the third cell's width and height instead of recomputing them, which gives
            // the same size as the other cells.
            cell4 = new Rectangle(cell3.Right, cell3.Top, cell3.Width, cell3.Height);
            cell5 = new Rectangle(rect.Left, cell1.Bottom, rect.Width, rect.Height / 2);

            gr.DrawString("مدیر کل .........................", fn1, Brushes.Black, cell1.Right, cell1.Top + MPrinter.CTI(0.1), nearFormat);
            gr.DrawString("مهر و امضا ......................", fn1, Brushes.Black, cell1.Right, cell1.Top + MPrinter.CTI(0.8), nearFormat);


            gr.DrawString("مسئول ارزشیابی .........................", fn1, Brushes.Black, cell2.Right, cell2.Top + MPrinter.CTI(0.1), nearFormat);
            gr.DrawString("مهر و امضا و تاریخ .....................", fn1, Brushes.Black, cell2.Right, cell2.Top + MPrinter.CTI(0.8), nearFormat);


            MPrinter.DrawText(gr, "مدیر هنرستان کاردانش:  ", student.StCourse.CTerm.TSchool.SManagerName, fn1, fn2, cell3.Right, cell3.Top + MPrinter.CTI(0.1));

            gr.DrawString("مهر و امضا و تاریخ ........................", fn1, Brushes.Black, cell3.Right, cell3.Top + MPrinter.CTI(0.8), nearFormat);

            MPrinter.DrawText(gr, "هنرآموز مربوطه: ", student.StuTeacher, fn1, fn2, cell4.Right, cell4.Top + MPrinter.CTI(0.1));
            gr.DrawString("امضا و تاریخ .........................", fn1, Brushes.Black, cell4.Right, cell4.Top + MPrinter.CTI(0.8), nearFormat);

            string text = "تذکر: 1- شرایط قبولی: کسب نمره 50 و بیشتر در آزمون کتبی و کسب نمره 70 و بیشتر در " +
                            "آزمون عملی و کسب معدل 70 و بیشتر می باشد. بدیهی است افرادی که نمره آزمون کتبی آنها کمتر از 50 است مردود پایه علمی می باشند. ";
            // The first note line is drawn from the note area's right edge with the near format,
            // so it runs leftward; the second line is indented 0.8 from that edge.
            gr.DrawString(text, fn1, Brushes.Black, cell5.Right, cell5.Top + MPrinter.CTI(0.4), nearFormat);
            string text2 = "2- هرگونه قلم خوردگی و لاک گرفتگی می بایست به تایید مدیر هنرستان کاردانش مهارت برسد.";
            gr.DrawString(text2, fn1, Brushes.Black, cell5.Right - MPrinter.CTI(0.8), cell5.Top + MPrinter.CTI(1.0), nearFormat);
            fn1.Dispose(); fn2.Dispose(); farFormat.Dispose(); nearFormat.Dispose(); centerFormat.Dispose();
        }

        /// <summary>
        /// Checks every course in the list, so a print includes all of them.
        /// </summary>
        private void انتخابهمهToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in lvCourseList.Items)
                lvi.Checked = true;
        }

        /// <summary>
        /// Unchecks every course; printing then only warns that none is checked.
        /// </summary>
        private void انتخابهیچکدانToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in lvCourseList.Items)
                lvi.Checked = false;
        }

        /// <summary>
        /// Flips each course's check state independently.
        /// </summary>
        private void انتخابمعکوسToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in lvCourseList.Items)
                lvi.Checked = !lvi.Checked;
        }
    }
}
