/*
 * Drives the login, password change, term, major and term-list dialogs through their private
 * button handlers. Text boxes and lists are set by reflection, and a timer answers every message
 * box a handler opens. The number of boxes a click shows tells a refused action from an accepted
 * one, and the rows read back from the school confirm what was saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using School.DomainClasses;
using School.UI;
using Xunit;

namespace School.Tests
{
    public class LoginTermMajorTests
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// The form's runtime type must declare the field itself, or GetField returns null.
        /// </summary>
        static T Field<T>(Form form, string name) => (T)form.GetType().GetField(name, Private).GetValue(form);

        /// <summary>
        /// Arguments alternate between a field name and its text, so an odd count reads past the
        /// end.
        /// </summary>
        static void Type(Form form, params string[] nameText)
        {
            for (int i = 0; i < nameText.Length; i += 2)
                Field<TextBox>(form, nameText[i]).Text = nameText[i + 1];
        }

        // Runs a handler, answering each message box it shows (Yes to a question); returns how many it showed.
        internal static int Click(Form form, string handler)
        {
            List<Form> boxes = new List<Form>();
            // A Windows Forms timer ticks through the message loop, which a modal ShowDialog keeps
            // running while the handler waits.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Each new modal form is recorded once. Setting its DialogResult closes it and
                // becomes what ShowDialog returns.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !f.InvokeRequired && !boxes.Contains(f)).ToList())
                {
                    boxes.Add(box);
                    box.DialogResult = DialogResult.Yes;
                }
            };
            timer.Start();
            form.GetType().GetMethod(handler, Private).Invoke(form, new object[] { null, EventArgs.Empty });
            // Disposing stops the timer, so it cannot answer boxes from a later call.
            timer.Dispose();
            return boxes.Count;
        }

        /// <summary>
        /// Also points the static MainClass.schoolHandler at the test school's connection, and it
        /// stays set after the test.
        /// </summary>
        static DomainClasses.School SchoolWithHandler()
        {
            DomainClasses.School school = TestDatabase.CreateSchool();
            MainClass.schoolHandler = new SchoolHandler { Connection = school.Connection };
            return school;
        }

        /// <summary>
        /// Fills every text box with valid values and the given standard number, so a test can
        /// change one field to check its rule.
        /// </summary>
        static frmMajor NewMajorForm(DomainClasses.School school, string code)
        {
            frmMajor form = new frmMajor(school);
            Type(form, "txtMName", "کامپیوتر", "txtMStandardNo", code, "txtMMinEducation", "دیپلم", "txtMTheoricalDuration", "40",
                "txtMOperableDuration", "60", "txtMObserveDuration", "10", "txtMProjectDuration", "5", "txtMStartValidationDate", "1390/01/01",
                "txtMEndValidationDate", "1395/01/01", "txtMPreCourse", "ندارد", "txtMDaraje", "2", "txtMDescription", "توضیح");
            return form;
        }

        [Fact]
        public void LoginOpensOnlyWithTheStoredPassword()
        {
            string stored = DomainClasses.School.HashPassword("رمز", new byte[16]);
            frmPassword form = new frmPassword(stored);
            Type(form, "txtPassword", "رم");
            // A wrong password shows one box and leaves DialogResult unset. The right one shows
            // none and sets OK.
            Assert.Equal(1, Click(form, "btnOK_Click"));
            Assert.NotEqual(DialogResult.OK, form.DialogResult);
            Type(form, "txtPassword", "رمز");
            Assert.Equal(0, Click(form, "btnOK_Click"));
            Assert.Equal(DialogResult.OK, form.DialogResult);
            // A database from before hashing keeps its plain password, empty by default.
            form = new frmPassword("");
            Assert.Equal(0, Click(form, "btnOK_Click"));
            Assert.Equal(DialogResult.OK, form.DialogResult);
            frmChangePassword change = new frmChangePassword(stored);
            Type(change, "txtOldPassword", "رمز", "txtNewPassword", "نو", "txtNewPasswordConfirm", "نو");
            Assert.Equal(0, Click(change, "btnOK_Click"));
            // newPassword holds the new password as it was typed.
            Assert.Equal("نو", change.newPassword);
        }

        [Fact]
        public void TermDialogSavesACorrectedNewTermAfterARefusedDuplicate()
        {
            DomainClasses.School school = TestDatabase.CreateSchool();
            // A term with the same name and year that the dialog will pick, so the first OK must
            // be refused.
            new Term(0, "ديماه", school, "1386-1385").Save();
            frmTerm form = new frmTerm(school);
            // Load fills the term combo and the year list, which selecting an item needs.
            form.GetType().GetMethod("frmTerm_Load", Private).Invoke(form, new object[] { null, EventArgs.Empty });
            Field<ComboBox>(form, "cmbTerm").SelectedItem = "ديماه";
            Field<DomainUpDown>(form, "dudYear").SelectedItem = "1386-1385";
            Assert.Equal(1, Click(form, "btnOK_Click"));
            // A refused save leaves ModifiedTerm null.
            Assert.Null(form.ModifiedTerm);
            Field<DomainUpDown>(form, "dudYear").SelectedItem = "1387-1386";
            Assert.Equal(0, Click(form, "btnOK_Click"));
            // Only the corrected term is added, after the existing one.
            Assert.Equal(new[] { "1386-1385", "1387-1386" }, school.GetAllTerms().Select(t => t.TYear));
            Assert.Equal(school.GetAllTerms()[1].TID, form.ModifiedTerm.TID);
        }

        [Fact]
        public void MajorDialogSavesAndEditsEveryField()
        {
            DomainClasses.School school = SchoolWithHandler();
            frmMajor form = NewMajorForm(school, "A-105");
            Assert.Equal(0, Click(form, "btnOK_Click"));
            // Built from the saved major, the form edits that major, and Load fills the boxes from
            // it.
            form = new frmMajor(form.ModifiedMajor);
            form.GetType().GetMethod("frmMajor_Load", Private).Invoke(form, new object[] { null, EventArgs.Empty });
            Type(form, "txtMName", "برق", "txtMProjectDuration", "7");
            Assert.Equal(0, Click(form, "btnOK_Click"));
            Major m = school.GetAllMajors().Single();
            // Only the name and project duration changed. Durations come back as doubles.
            Assert.Equal((form.ModifiedMajor.MID, "برق", "A-105", "دیپلم", 40.0, 60.0, 10.0, 7.0, "1390/01/01", "1395/01/01", "ندارد", "2", "توضیح"),
                (m.MID, m.MName, m.MStandardNo, m.MMinEducation, m.MTheoricalDuration, m.MOperableDuration, m.MObserveDuration, m.MProjectDuration,
                m.MStartValidationDate, m.MEndValidationDate, m.MPreCourse, m.MDaraje, m.MDescription));
        }

        [Fact]
        public void NewMajorWithATakenStandardNumberIsRefused()
        {
            DomainClasses.School school = SchoolWithHandler();
            Click(NewMajorForm(school, "A-105"), "btnOK_Click");
            frmMajor form = NewMajorForm(school, "A-105");
            // The second major with the same standard number gets one box and is not saved.
            Assert.Equal(1, Click(form, "btnOK_Click"));
            Assert.Null(form.ModifiedMajor);
            Assert.Single(school.GetAllMajors());
        }

        [Fact]
        public void MajorDurationsMustBeWholeNumbers()
        {
            DomainClasses.School school = SchoolWithHandler();
            frmMajor form = NewMajorForm(school, "A-105");
            // 1.5 is refused with one box, and nothing is saved.
            Type(form, "txtMObserveDuration", "1.5");
            Assert.Equal(1, Click(form, "btnOK_Click"));
            Assert.Empty(school.GetAllMajors());
        }

        [Fact]
        public void TermListKeepsTheCurrentTermAndATermWithACourse()
        {
            DomainClasses.School school = TestDatabase.CreateSchool();
            Term used = new Term(0, "ديماه", school, "1386-1385");
            used.Save();
            new Term(0, "خردادماه", school, "1386-1385").Save();
            Major major = new Major(school.Connection, 0, "کامپیوتر", "A-105", "", 1, 1, 1, 1, "", "", "", "", "");
            major.Save();
            new Course(0, major, used, "", "", "", "", 1, 1).Save();
            frmTermList form = new frmTermList(school);
            form.GetType().GetMethod("frmTermList_Load", Private).Invoke(form, new object[] { null, EventArgs.Empty });
            RALVORIA.UI.GListView list = Field<RALVORIA.UI.GListView>(form, "gListView1");
            list.SelectItem(0);
            // Row 0 is the term with a course. Deleting it shows two boxes and keeps the row.
            Assert.Equal(2, Click(form, "btnDelete_Click"));
            Assert.Equal(2, list.GetRealItems().Count);
            list.SelectItem(1);
            school.SCurrentTerm = (Term)list.SelectedItem.Tag;
            // The current term is refused with a single box.
            Assert.Equal(1, Click(form, "btnDelete_Click"));
            Assert.Equal(2, list.GetRealItems().Count);
            school.SCurrentTerm = used;
            // Once the term with a course is current, row 1 is deleted after its one question is
            // answered Yes.
            Assert.Equal(1, Click(form, "btnDelete_Click"));
            Assert.Single(list.GetRealItems());
            // Only the term with the course is left in the database.
            Assert.Equal(used.TID, school.GetAllTerms().Single().TID);
        }
    }
}
