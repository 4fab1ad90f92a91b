/*
 * Drives the course and student forms through reflection. Private fields and handlers are reached
 * by name, text boxes are filled, and handlers are called directly, so no form appears unless a
 * handler opens one itself. Each test gets a fresh database through TestDatabase, and most start
 * from SchoolWithTerm. The tests cover saving, cancelling and editing in frmCourse, inserting from
 * frmCourseList into the list's own term, the score rules and validation messages of
 * frmStudentInfo, and how student dialogs keep an open student list in step.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using School.DomainClasses;
using School.UI;
using Xunit;

namespace School.Tests
{
    public class CourseStudentTests
    {
        /// <summary>
        /// Reaches private and static members as well as public ones.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Tries a field first, then a property. If neither exists, GetProperty returns null and
        /// the call throws NullReferenceException.
        /// </summary>
        static object Get(object o, string name)
        {
            FieldInfo f = o.GetType().GetField(name, Any);
            return f != null ? f.GetValue(o) : o.GetType().GetProperty(name, Any).GetValue(o);
        }

        /// <summary>
        /// Passes a null sender and EventArgs.Empty, as an EventHandler would get them. An
        /// exception thrown inside comes back wrapped in TargetInvocationException.
        /// </summary>
        static void Call(object o, string handler)
        {
            o.GetType().GetMethod(handler, Any).Invoke(o, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Takes control names and texts in pairs. An odd count runs past the array on the last
        /// name and throws IndexOutOfRangeException.
        /// </summary>
        static void Fill(Form form, params string[] nameValues)
        {
            for (int i = 0; i < nameValues.Length; i += 2)
                ((TextBox)Get(form, nameValues[i])).Text = nameValues[i + 1];
        }

        /// <summary>
        /// GetRealItems is looked up without Any, so only a public method of that name is found.
        /// </summary>
        static IList Rows(frmStudentList list)
        {
            object lv = Get(list, "gListView1");
            return (IList)lv.GetType().GetMethod("GetRealItems").Invoke(lv, null);
        }

        /// <summary>
        /// The saved term becomes the school's SCurrentTerm, and the major's standard number A-105
        /// is what the student list shows at 659.
        /// </summary>
        static DomainClasses.School SchoolWithTerm(out Major major)
        {
            DomainClasses.School school = TestDatabase.CreateSchool();
            school.SCurrentTerm = new Term(0, "دیماه", school, "1390");
            school.SCurrentTerm.Save();
            major = new Major(school.Connection, 0, "کامپیوتر", "A-105", "دیپلم", 40, 60, 10, 5, "", "", "", "", "");
            major.Save();
            return school;
        }

        [Fact]
        public void CourseDialogSavesANewCourseOfTheCurrentTermAndEditsIt()
        {
            DomainClasses.School school = SchoolWithTerm(out Major major);
            frmCourse dlg = new frmCourse(school);
            // The major goes straight into the private field instead of being picked through the
            // form's controls.
            dlg.GetType().GetField("major", Any).SetValue(dlg, major);
            Fill(dlg, "txtStartDate", "1390/10/01", "txtCourseDuration", "120", "txtWeeklyDuration", "4");
            Call(dlg, "btnOK_Click");
            Course saved = Assert.Single(school.SCurrentTerm.GetAllCourses());
            Assert.Equal((dlg.ModifiedCourse.CID, major.MID, "1390/10/01", 120, 4),
                (saved.CID, saved.CMajor.MID, saved.CStartDate, saved.CCourseDuration, saved.CWeeklyDuration));

            frmCourse cancelled = new frmCourse(saved);
            Call(cancelled, "btnCancel_Click");
            Assert.Null(cancelled.ModifiedCourse);

            frmCourse edit = new frmCourse(saved);
            // Load runs before the fill, so only the weekly duration changes; 595 shows the start
            // date and course duration are kept, and 593 that the edited object is the one passed
            // in.
            Call(edit, "frmCourse_Load");
            Fill(edit, "txtWeeklyDuration", "6");
            Call(edit, "btnOK_Click");
            Assert.Same(saved, edit.ModifiedCourse);
            Course read = Assert.Single(school.SCurrentTerm.GetAllCourses());
            Assert.Equal(("1390/10/01", 120, 6), (read.CStartDate, read.CCourseDuration, read.CWeeklyDuration));
        }

        [Fact]
        public void CourseListInsertsTheNewCourseInItsOwnTerm()
        {
            DomainClasses.School school = SchoolWithTerm(out Major major);
            Term other = new Term(0, "خردادماه", school, "1391");
            other.Save();
            // ShowDialog inside btnInsert_Click blocks this thread in a modal loop. This Windows
            // Forms timer ticks inside that loop, finds the modal frmCourse, stops itself so it
            // acts only once, then fills the dialog and runs its OK handler.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (frmCourse dlg in Application.OpenForms.OfType<frmCourse>().Where(f => f.Modal).ToList())
                {
                    timer.Stop();
                    dlg.GetType().GetField("major", Any).SetValue(dlg, major);
                    Fill(dlg, "txtCourseDuration", "120", "txtWeeklyDuration", "4");
                    Call(dlg, "btnOK_Click");
                }
            };
            timer.Start();
            Call(new frmCourseList(other), "btnInsert_Click");
            timer.Dispose();
            // The new course belongs to the list's term, not to the school's current term.
            Assert.Empty(school.SCurrentTerm.GetAllCourses());
            Assert.Equal(major.MID, Assert.Single(other.GetAllCourses()).CMajor.MID);
        }

        /// <summary>
        /// The rows fit percent = 0.25 × written + 0.75 × practical and average = percent / 5. For
        /// example, 49 and 100 give 12.25 + 75 = 87.25, and 87.25 / 5 = 17.45. A high percent still
        /// fails with a written score of 49 or a practical score of 69, and 70 and 70 pass.
        /// </summary>
        [Theory]
        [InlineData(70, 70, 70, 14, "قبول")]
        [InlineData(49, 100, 87.25, 17.45, "مردود")]
        [InlineData(100, 69, 76.75, 15.35, "مردود")]
        [InlineData(50, 72, 66.5, 13.3, "مردود")]
        public void ResultFollowsTheScoreSheetRules(double written, double practical, double percent, double average, string result)
        {
            Student s = new Student { StTheoricalResult = written, StOperableResult = practical };
            // Invoked with a null target, so SetResult is static. It writes the results into the
            // student it is given.
            typeof(frmStudentInfo).GetMethod("SetResult", Any).Invoke(null, new object[] { s });
            Assert.Equal((percent, average, result), (s.StuPercentAverage, s.StAverage, s.StuResult));
        }

        /// <summary>
        /// The single space in the second row shows that a blank last name counts as empty. The
        /// fourth row shows that an empty practical score is rejected as not a number.
        /// </summary>
        [Theory]
        [InlineData("", "ب", "1", "1", "نام دانش آموز را وارد کنيد")]
        [InlineData("الف", " ", "1", "1", "نام خانوادگی دانش آموز را وارد کنيد")]
        [InlineData("الف", "ب", "x", "1", "در قسمت نمره کتبی باید عدد وارد شود")]
        [InlineData("الف", "ب", "1", "", "در قسمت نمره عملی باید عدد وارد شود")]
        public void StudentDialogRefusesEmptyNamesAndNonNumericScores(string first, string last, string written, string practical, string message)
        {
            frmStudentInfo dlg = new frmStudentInfo(new Course());
            Call(dlg, "frmStudentInfo_Load");
            Fill(dlg, "txtFirstName", first, "txtLastName", last, "txtTheoricalResult", written, "txtOperableResult", practical);
            // FormValidation reports a problem by throwing, with the shown text as the message;
            // reflection wraps that exception, so the test reads InnerException.
            TargetInvocationException ex = Assert.Throws<TargetInvocationException>(() => typeof(frmStudentInfo).GetMethod("FormValidation", Any).Invoke(dlg, null));
            Assert.Equal(message, ex.InnerException.Message);
        }

        [Fact]
        public void StudentDialogUnderTheMainWindowReportsToTheStudentListItWasOpenedFrom()
        {
            DomainClasses.School school = SchoolWithTerm(out Major major);
            Course course = new Course(0, major, school.SCurrentTerm, "", "", "", "", 4, 120);
            course.Save();
            // As on a desktop under Mono: during ShowDialog the Owner is the main window, the list its active MDI child.
            Form main = new Form { IsMdiContainer = true };
            frmStudentList list = new frmStudentList(course) { MdiParent = main };
            main.Show();
            list.Show();
            // The list shows the major's standard number with its digits in Persian form.
            Assert.Equal("A-۱۰۵", ((TextBox)Get(list, "txtmStandardNo")).Text);

            frmStudentInfo dlg = new frmStudentInfo(course) { Owner = main };
            Call(dlg, "frmStudentInfo_Load");
            Fill(dlg, "txtFirstName", "علی", "txtLastName", "رضایی", "txtTheoricalResult", "60", "txtOperableResult", "80");
            Call(dlg, "btnOK_Click");
            Student stored = Assert.Single(course.GetAllStudents(false));
            // 60 written and 80 practical give 15 + 60 = 75 percent and an average of 75 / 5 = 15,
            // which passes.
            Assert.Equal(("علی", "رضایی", 75.0, 15.0, "قبول"), (stored.StFirstName, stored.StLastName, stored.StuPercentAverage, stored.StAverage, stored.StuResult));
            object row = Assert.Single(Rows(list));
            IList cells = (IList)Get(row, "SubItems");
            // Cells 0 and 1 hold the last and first names, and cells 7 and 8 hold the written and
            // practical scores as doubles.
            Assert.Equal(new object[] { "رضایی", "علی", 60.0, 80.0 }, new[] { cells[0], cells[1], cells[7], cells[8] });

            Student student = (Student)Get(row, "Tag");
            frmStudentInfo edit = new frmStudentInfo(student) { Owner = main };
            Call(edit, "frmStudentInfo_Load");
            Fill(edit, "txtOperableResult", "60");
            Call(edit, "btnOK_Click");
            Assert.Equal("مردود", Assert.Single(course.GetAllStudents(false)).StuResult);
            cells = (IList)Get(Assert.Single(Rows(list)), "SubItems");
            // 60 and 60 give 15 + 45 = 60 percent and an average of 12, which fails, and the list
            // row shows the new values.
            Assert.Equal(new object[] { "رضایی", "علی", 60.0, 60.0, 12.0, 60.0, "مردود" }, new[] { cells[0], cells[1], cells[7], cells[8], cells[9], cells[10], cells[12] });

            // A dialog opened with the School instead of a course takes its course from the combo
            // box. The student is stored, but the open list still has only its one row.
            frmStudentInfo menu = new frmStudentInfo(school) { Owner = main };
            Call(menu, "frmStudentInfo_Load");
            ((ComboBox)Get(menu, "cmbCourse")).SelectedIndex = 0;
            Fill(menu, "txtFirstName", "رضا", "txtLastName", "کریمی", "txtTheoricalResult", "60", "txtOperableResult", "80");
            Call(menu, "btnOK_Click");
            Assert.Equal(2, course.GetAllStudents(false).Count);
            Assert.Single(Rows(list));

            frmStudentInfo delete = new frmStudentInfo(student) { Owner = main };
            Call(delete, "frmStudentInfo_Load");
            Assert.Equal(1, LoginTermMajorTests.Click(delete, "btnDelete_Click"));
            Assert.Single(course.GetAllStudents(false));
            // The deleted student was the list's only row, so the list ends empty while the other
            // student stays in the database.
            Assert.Empty(Rows(list));
            main.Close();
        }
    }
}
