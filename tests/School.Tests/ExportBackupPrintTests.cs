/*
 * Exercises the student export, the zipped database backup and the printing code against a fresh
 * school from TestDatabase.CreateSchool. Helpers save terms, a major with one course, and
 * students, and the tests read the results back from the file, from a new connection or from
 * pixels drawn on a bitmap. Private fields and handlers of the connection and of the forms are
 * reached by reflection, so a test takes the steps a click would take without showing any window.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using RALVORIA.UI;
using School.DomainClasses;
using School.Services;
using School.UI;
using Services;
using Xunit;

namespace School.Tests
{
    public class ExportBackupPrintTests
    {
        /// <summary>
        /// Saves a major whose standard number is majorName + "-1", then one course for it in the
        /// given term. The course's last value, 120, is what the export test reads back as
        /// CourseDuration.
        /// </summary>
        static Course NewCourse(Term term, string majorName)
        {
            Major major = new Major(term.TSchool.Connection, 0, majorName, majorName + "-1", "دیپلم", 40, 60, 10, 5, "1390/01/01", "1395/01/01", "", "2", "");
            major.Save();
            Course course = new Course(0, major, term, "1390/10/01", "1390/12/01", "1391/01/10", "1391/01/20", 4, 120);
            course.Save();
            return course;
        }

        /// <summary>
        /// Saves count students in the course. They share every score and the teacher, and only the
        /// first and last names change with i, so one student can stand for the others in the
        /// checks.
        /// </summary>
        static void AddStudents(Course course, string teacher, int count)
        {
            for (int i = 0; i < count; i++)
                new Student(0, course, "نام" + i, "فامیل" + i, "پدر", "12", "تهران", "1370", "001", 15.25, 16, 15.5, 77.5, "2", "قبول", teacher).Save();
        }

        /// <summary>
        /// Every term gets the same name and year, so a school can hold several alike terms that
        /// differ only by TID.
        /// </summary>
        static Term NewTerm(DomainClasses.School school)
        {
            Term term = new Term(0, "دیماه", school, "1390");
            term.Save();
            return term;
        }

        /// <summary>
        /// GetField with NonPublic | Instance finds only fields declared on the runtime type
        /// itself, not private fields of a base class; for such a name it returns null and GetValue
        /// then throws.
        /// </summary>
        static object Private(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Three students sit in two courses of the current term and a fourth in another term, so
        /// the file is expected to hold only the three, as a List&lt;ExportingStudent&gt; written
        /// with BinaryFormatter.
        /// </summary>
        [Fact]
        public void ExportWritesTheCurrentTermsStudentsWithTheirCourseTermAndSchool()
        {
            DomainClasses.School school = TestDatabase.CreateSchool();
            school.SCurrentTerm = NewTerm(school);
            AddStudents(NewCourse(school.SCurrentTerm, "کامپیوتر"), "احمد", 2);
            AddStudents(NewCourse(school.SCurrentTerm, "برق"), "احمد", 1);
            // This term is never made current, so its student must not appear in the file.
            AddStudents(NewCourse(NewTerm(school), "جوشکاری"), "احمد", 1);
            string path = Path.GetTempFileName();

            ExportStudents export = new ExportStudents(school);
            export.ExportTo(path);

            List<ExportingStudent> read;
            using (FileStream fs = File.OpenRead(path))
                read = (List<ExportingStudent>)new BinaryFormatter().Deserialize(fs);
            Assert.Equal(3, export.ExportedStudentCount);
            // The names are sorted before comparing, so the order in which ExportTo walks the
            // courses does not matter.
            Assert.Equal(new[] { "برق", "کامپیوتر", "کامپیوتر" }, read.Select(s => s.MajorName).OrderBy(s => s));
            // read[0] can be any course's first student: both current-term courses have a student
            // with index 0 and the same dates and duration, and all students share scores and
            // teacher.
            ExportingStudent st = read[0];
            Assert.Equal(("هنرستان", "دیماه", "1390", "1390/10/01", 120, "نام0", 15.25, "احمد"),
                (st.SchoolName, st.TermName, st.TermYear, st.CourseStartDate, st.CourseDuration, st.FirstName, st.TheoricalResult, st.Teacher));
        }

        [Fact]
        public void RestoredBackupBringsBackTheOldRows()
        {
            DomainClasses.School school = TestDatabase.CreateSchool();
            Term term = NewTerm(school);
            // The connection keeps its SQLite connection in a private field, and its
            // ConnectionString begins with "Data Source=", so cutting that prefix leaves the
            // database file path.
            object sqlite = Private(school.Connection, "Sqlite");
            string db = ((string)sqlite.GetType().GetProperty("ConnectionString").GetValue(sqlite)).Substring("Data Source=".Length);
            string backup = Path.GetTempFileName();

            ZipCompress.Compress(db, backup);
            term.Delete();
            // The new term gets a fresh TID, so after the restore only term.TID may be listed.
            NewTerm(school);
            school.SName = "تغییر";
            school.Update();
            ZipCompress.Decompress(backup, db);

            // A new SchoolHandler over a new connection reads the restored file, not objects still
            // held in memory.
            DomainClasses.School restored = new SchoolHandler { Connection = new OleDbConnection("Data Source=" + db) }.GetSchool();
            Assert.Equal("هنرستان", restored.SName);
            Assert.Equal(new[] { term.TID }, restored.GetAllTerms().Select(t => t.TID));
        }

        [Fact]
        public void TableRowsPerPageFollowTheMarginHeight()
        {
            Table table = new Table(1, 1, false);
            table.AddColumn("", 5, StringAlignment.Center);
            for (int i = 0; i < 25; i++)
                table.AddRow(i);
            using (Graphics g = Graphics.FromImage(new Bitmap(10, 10)))
            {
                // Rows and header are CTI(1) = 39 high, so 442 holds the header and 10 rows.
                Rectangle margins = new Rectangle(0, 0, 500, 442);
                // Print returns the y it reached. Page 1 is the header plus 10 rows, 39 + 390 =
                // 429. Page 3 holds the remaining 25 - 2 * 10 = 5 rows.
                Assert.Equal(39 + 10 * 39, table.Print(g, margins, 1, true));
                Assert.Equal(39 + 5 * 39, table.Print(g, margins, 3, true));
                // 25 rows at 10 a page need 3 pages.
                Assert.Equal(3, table.GetTotalPageCount());
            }
        }

        [Fact]
        public void TablePagesHoldWholeColumnsAndRowDataTakesTheFormatsAlignment()
        {
            Table table = new Table(1, 1, false);
            // CTI(3) = 118 is more than half of 200, so each column takes a page of its own.
            StringFormat sf = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Near };
            for (int i = 0; i < 3; i++)
                table.AddColumn("", 3, sf);
            // The text is short, so only one half of each column can hold it and the alignment
            // decides which half gets the ink.
            table.AddRow("8888", "8888", "8888");
            using (Bitmap bmp = new Bitmap(200, 100))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                // Page 1 prints only the first column.
                table.Print(g, new Rectangle(0, 0, 200, 100), 1, false);
                Assert.Equal(3, table.GetTotalPageCount());
                // The first column spans x 82 to 200 and its row y 39 to 78; Far puts the text in its right half.
                int Ink(int from, int to) => Enumerable.Range(from, to - from).Sum(x => Enumerable.Range(42, 33).Count(y => bmp.GetPixel(x, y).R < 128));
                // The column's midpoint is 141. The range 84 to 139 is its left half, and it must
                // stay blank.
                Assert.Equal(0, Ink(84, 140));
                Assert.NotEqual(0, Ink(142, 196));
            }
        }

        [Fact]
        public void PrintHelpersFormatScoresAndMeasureText()
        {
            // DTS writes '/' as the decimal separator and puts a minus sign after the digits, so
            // -2 becomes "2-".
            Assert.Equal(new[] { "1/15", "17/15", "4/25", "2-" }, new[] { 1.15, 17.15, 4.25, -2 }.Select(d => d.DTS()));
            // CTI(1) is the 39 used as the row height in the table tests, so MTI(10) must give the
            // same value.
            Assert.Equal(MPrinter.CTI(1), MPrinter.MTI(10));
            using (Graphics g = Graphics.FromImage(new Bitmap(10, 10)))
            using (Font font = new Font("Arial", 10))
                Assert.Equal(g.MeasureString("نمره کتبی سطح دوم", font), MPrinter.GetTextSize(g, "نمره کتبی سطح دوم", font));
        }

        /// <summary>
        /// Course a has 11 students of one teacher and 2 of another, and course b has 3. With ten
        /// rows a page and a new page at each change of course or teacher, the sheet needs four
        /// pages.
        /// </summary>
        [Fact]
        public void ScoreSheetPrintsTenRowsAPageEachPageOneCourseAndTeacher()
        {
            DomainClasses.School school = TestDatabase.CreateSchool();
            Term term = NewTerm(school);
            Course a = NewCourse(term, "کامپیوتر");
            AddStudents(a, "احمد", 11);
            AddStudents(a, "بهرام", 2);
            Course b = NewCourse(term, "برق");
            AddStudents(b, "احمد", 3);

            using (frmStudentsScoreReport form = new frmStudentsScoreReport(term))
            {
                // The preview's path: the students of the ticked courses, FillTable, then the document printed to pages.
                typeof(frmStudentsScoreReport).GetField("allStudents", BindingFlags.NonPublic | BindingFlags.Instance)
                    .SetValue(form, a.GetAllStudents(true).Concat(b.GetAllStudents(true)).ToList());
                typeof(frmStudentsScoreReport).GetMethod("FillTable", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
                PrintDocument doc = (PrintDocument)Private(form, "printDocument1");
                PreviewPrintController preview = new PreviewPrintController();
                // PreviewPrintController renders the pages in memory, so Print sends nothing to a
                // printer.
                doc.PrintController = preview;
                doc.Print();

                Assert.Equal(4, preview.GetPreviewPageInfo().Length);
                // alldata is the flat row list that FillTable built. A student row holds its
                // Student in cell 0, and OfType drops the rows that hold anything else.
                List<object[]> rows = (List<object[]>)Private(form, "alldata");
                IEnumerable<string> pages = Enumerable.Range(0, 4).Select(p => string.Join(",",
                    rows.Skip(p * 10).Take(10).Select(r => r[0]).OfType<Student>().Select(s => s.StCourse.CID + s.StuTeacher).Distinct()));
                // Page two holds only the eleventh student's key. So alldata must fill out that
                // page before the other teacher's group begins at row 20.
                Assert.Equal(new[] { a.CID + "احمد", a.CID + "احمد", a.CID + "بهرام", b.CID + "احمد" }, pages);
            }
        }

        [Fact]
        public void PrintFormsDisposeTheirPreviewWithThem()
        {
            // The preview is held outside components; left to the finalizer, Mono's Form.Dispose could end the program.
            foreach (Form form in new Form[] { new frmStudentsScoreReport(NewTerm(TestDatabase.CreateSchool())), new frmPrintList(new GListView()) })
            {
                // The dialog is read before Dispose so that it can still be checked afterwards.
                Form preview = (Form)Private(form, "printPreviewDialog1");
                form.Dispose();
                Assert.True(preview.IsDisposed);
            }
        }
    }
}
