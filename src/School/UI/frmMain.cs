/*
 * Hosts the application's MDI shell and gates start-up: the constructor loads the school record,
 * asks for a new one or for the password, and shuts the process down on cancel or error. The
 * loaded school object is shared by every handler and passed to each child form, and its
 * SCurrentTerm gates most menu actions. List-style forms open as MDI children and are reused if
 * one of the same type is already open, while editing forms open as modal dialogs. The remaining
 * handlers export student data, back up or restore the database file next to the executable, and
 * change the password.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using School.DomainClasses;
using School.Services;
using System.Data.OleDb;
using School;
namespace School.UI
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// The school every handler works on; set by the constructor and by setSchool, and read as
        /// non-null by all handlers since start-up exits when none can be obtained.
        /// </summary>
        public DomainClasses.School school;
        /// <summary>
        /// Connection taken from the shared handler; the constructor assigns it to the school
        /// object so school methods use the same connection.
        /// </summary>
        OleDbConnection Connection;
        public frmMain()
        {
            InitializeComponent();
            try
            {
                // The connection is read before GetSchool so it is available to frmSchool when no
                // school record exists yet.
                Connection = MainClass.schoolHandler.Connection;
                school = MainClass.schoolHandler.GetSchool();

                // A null school means no stored record: frmSchool is shown to create one, and
                // cancelling it ends the process because the form cannot run without a school.
                if (school == null)
                {
                    frmSchool f = new frmSchool(school, Connection);
                    if (f.ShowDialog() == DialogResult.Cancel)
                    {
                        Application.Exit();
                        Environment.Exit(0);
                        return;
                    }
                    // The school created in the dialog replaces the null value; its connection is
                    // assigned further down, after both branches join.
                    school = f.Theschool;
                    f.Dispose();
                }
                else
                {
                    school.Connection = MainClass.schoolHandler.Connection;
                    Connection = MainClass.schoolHandler.Connection;
                    // An existing school requires its password; any result other than OK,
                    // including closing the dialog, terminates the process.
                    frmPassword F=new frmPassword(school.Password);
                    if (F.ShowDialog() != DialogResult.OK)
                    {
                        Application.Exit();
                        Environment.Exit(0);
                        return;
                    }
                    F.Dispose();
                }
                // Runs for both branches, so a newly created school also gets the connection
                // before setSchool stores it and updates the title.
                school.Connection = Connection;
                setSchool(school);
            }
            catch (Exception e)
            {
                // Any failure during start-up is shown and then the whole process is terminated,
                // so the form is never shown half-initialised.
                RALVORIA.UI.FMessageBox.ShowError(e.Message);
                Application.Exit();
                Environment.Exit(0);
            }
        }
        private void frmMain_Load(object sender, EventArgs e)
        {
            sslVersion.Text = "ویرایش " + Application.ProductVersion + " |";
            // Without a current term the status label asks the user to pick one instead of showing
            // a year and term name.
            if (school.SCurrentTerm != null)
                sbiCurrentTerm.Text = " سال تحصيلی " + school.SCurrentTerm.TYear + " ترم " + school.SCurrentTerm.TName;
            else
                sbiCurrentTerm.Text = "ترم تحصیلی جاری را تعیین کنید";
        }

        public void setSchool(School.DomainClasses.School schoool)
        {
            // A null argument leaves the title, status label and stored school unchanged.
            if (schoool == null)
                return;
            sslSoftwareName.Text = "نرم افزار آموزش و پرورش - نسخه هنرستان " + schoool.SName + " |";
            this.Text = "نرم افزار آموزش و پرورش - نسخه هنرستان " + schoool.SName;
            school = schoool;
        }

        private void miSchoolInfo_Click(object sender, EventArgs e)
        {
            try
            {
                // Only a child whose runtime type is exactly frmSchool matches; on a match it is
                // brought to the front and no new form is made. The same check is repeated in the
                // other open-form handlers below.
                foreach (Form c in this.MdiChildren)
                {
                    if (c.GetType() == typeof(frmSchool))
                    {
                        c.Activate();
                        return;
                    }
                }
                // No connection is passed here, unlike the start-up call, which is the case where
                // no school exists yet.
                frmSchool Cf = new frmSchool(school, null);
                Cf.ShowDialog(); 
                Cf.Dispose();
            }
            catch (Exception x) { RALVORIA.UI.FMessageBox.ShowError(x.Message); }
        }

        private void miExit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void miTerm_DropDownOpened(object sender, EventArgs e)
        {
            try
            {
                // The submenu is rebuilt on every opening; clearing first keeps terms from being
                // listed twice and keeps item index i aligned with TList[i].
                miCurrentTerm.DropDownItems.Clear();
                List<Term> TList = school.GetAllTerms();
                for (int i = 0; i < TList.Count; i++)
                {
                    miCurrentTerm.DropDownItems.Add("سال تحصيلی " + TList[i].TYear + " ترم " + TList[i].TName);
                    // The Term object rides on the item's Tag so the click handler can read it
                    // back without another lookup.
                    miCurrentTerm.DropDownItems[i].Tag = TList[i];
                    // Terms are matched by TID, not by reference, because the list comes from a
                    // fresh GetAllTerms call. For example, with three terms and a current TID
                    // equal to the second one's, only item 1 is checked.
                    if (school.SCurrentTerm!=null && TList[i].TID == school.SCurrentTerm.TID)
                        ((ToolStripMenuItem)miCurrentTerm.DropDownItems[i]).Checked = true;
                    // The items were created fresh after Clear, so each gets exactly one click
                    // handler.
                    miCurrentTerm.DropDownItems[i].Click += new System.EventHandler(miCurrentTermItem_Clik);
                }
            }
            catch (Exception d)
            {
                RALVORIA.UI.FMessageBox.ShowError(d.Message);
            }

        }
        void miCurrentTermItem_Clik(object Sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem c = (ToolStripMenuItem)Sender;
                // The term set here is the Term stored on the clicked item's Tag when the submenu
                // was built.
                school.SCurrentTerm = (Term)c.Tag;
                // SCurrentTerm is assigned before ApplyCurrentTerm runs, and the status label is
                // refreshed only after that call returns without throwing.
                school.ApplyCurrentTerm();
                sbiCurrentTerm.Text = " سال تحصيلی " + school.SCurrentTerm.TYear + " ترم " + school.SCurrentTerm.TName;
                // Every MDI child is closed after a term switch; forms such as frmCourseList
                // receive the term when they are constructed and would keep the old one. Closing
                // inside the loop works because MdiChildren returns an array.
                foreach (Form f in this.MdiChildren)
                {
                    f.Close();
                }
            }
            catch (Exception d)
            {
                RALVORIA.UI.FMessageBox.ShowError(d.Message);
            }
        }

        private void miNewTerm_Click(object sender, EventArgs e)
        {
            foreach (Form c in this.MdiChildren)
            {
                if (c.GetType() == typeof(frmTerm))
                {
                    c.Activate();
                    return;
                }
            }
            frmTerm F = new frmTerm(school);
            F.ShowDialog();
            F.Dispose();
        }

        private void miCourseinfo_Click(object sender, EventArgs e)
        {
            // Course, student, export and report actions all need a current term and stop with a
            // warning when none is selected.
            if (school.SCurrentTerm == null)
            {
                RALVORIA.UI.FMessageBox.ShowWarning("ترم تحصيلی جاری را انتخاب کنيد.");
                return;
            }
            foreach (Form c in this.MdiChildren)
            {
                if (c.GetType() == typeof(frmCourse))
                {
                    c.Activate();
                    return;
                }
            }
            frmCourse F = new frmCourse(school);
            F.ShowDialog();
            F.Dispose();
        }

        private void miCourseList_Click(object sender, EventArgs e)
        {
            if (school.SCurrentTerm == null)
            {
                RALVORIA.UI.FMessageBox.ShowWarning("ترم تحصيلی جاری را انتخاب کنيد.");
                return;
            }
            foreach (Form c in this.MdiChildren)
            {
                if (c.GetType() == typeof(frmCourseList))
                {
                    c.Activate();
                    return;
                }
            }
            // The list form gets only the current term, not the school, and is shown as a
            // non-modal MDI child.
            frmCourseList F = new frmCourseList(school.SCurrentTerm);
            F.MdiParent = this;
            F.Show();
        }

        private void ثبتنامToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (school.SCurrentTerm == null)
            {
                RALVORIA.UI.FMessageBox.ShowWarning("ترم تحصيلی جاری را انتخاب کنيد.");
                return;
            }
            foreach (Form c in this.MdiChildren)
            {
                if (c.GetType() == typeof(frmStudentInfo))
                {
                    c.Activate();
                    return;
                }
            }
            frmStudentInfo F = new frmStudentInfo(school);
            F.ShowDialog();
            F.Dispose();
        }

        private void miTermList_Click(object sender, EventArgs e)
        {
            foreach (Form c in this.MdiChildren)
            {
                if (c.GetType() == typeof(frmTermList))
                {
                    c.Activate();
                    return;
                }
            }
            frmTermList F = new frmTermList(school);
            F.MdiParent = this;
            F.Show();
        }

        private void miStudentList_Click(object sender, EventArgs e)
        {
            if (school.SCurrentTerm == null)
            {
                RALVORIA.UI.FMessageBox.ShowWarning("ترم تحصيلی جاری را انتخاب کنيد.");
                return;
            }
            foreach (Form c in this.MdiChildren)
            {
                if (c.GetType() == typeof(frmStudentList))
                {
                    c.Activate();
                    return;
                }
            }
            frmStudentList S=new frmStudentList(school);
            S.MdiParent = this;
            S.Show();
        }

        private void لیسترشتههاToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form c in this.MdiChildren)
            {
                if (c.GetType() == typeof(frmMajorList))
                {
                    c.Activate();
                    return;
                }
            }
            // The second argument is passed as false here.
            frmMajorList S = new frmMajorList(school,false);
            S.MdiParent = this;
            S.Show();
        }

        private void صدورفایلToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (school.SCurrentTerm == null)
            {
                RALVORIA.UI.FMessageBox.ShowWarning("ترم تحصيلی جاری را انتخاب کنيد.");
                return;
            }
            FolderBrowserDialog fol = new FolderBrowserDialog();
            fol.Description="                                     مسیر فولدر خروجی را مشخص کنید";
            fol.ShowNewFolderButton = true;

            if (fol.ShowDialog() == DialogResult.Cancel)
            {
                fol.Dispose();
                return;
            }
            // The output name is the folder plus the school name with the .sdat extension; for a
            // selected folder D:\Out and school name X it becomes D:\Out\X.sdat.
            string fpath = fol.SelectedPath + "\\" + school.SName + ".sdat";
            fol.Dispose();

            DomainClasses.ExportStudents Ex=null;
            try
            {
                // The wait cursor is reset in finally, so it is restored whether the export
                // succeeds or throws.
                Cursor = Cursors.WaitCursor;
                Ex = new DomainClasses.ExportStudents(school);
                Ex.ExportTo(fpath);
            }
            catch
            {
                RALVORIA.UI.FMessageBox.ShowError("نرم افزار قادر به تولید فایل دانش آموزان نمی باشد");
                return;
            }
            finally { Cursor = Cursors.Default; }
            RALVORIA.UI.FMessageBox.ShowInformation("فایل دانش آموزان شامل " + Ex.ExportedStudentCount + " نفر با موفقیت ساخته شد");
            System.Diagnostics.Process P = new System.Diagnostics.Process();
            // The /n,/select switches open a new Explorer window with the created file selected;
            // quotes are stripped from the path so they cannot close the quoted argument early.
            P.StartInfo = new System.Diagnostics.ProcessStartInfo("explorer.exe", "/n,/select,\"" + fpath.Replace("\"", "") + "\"");
            P.Start();
            P.Dispose();

        }

        private void گزارشلیستنمراتدانشآموزانToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (school.SCurrentTerm == null)
            {
                RALVORIA.UI.FMessageBox.ShowWarning("ترم تحصيلی جاری را انتخاب کنيد.");
                return;
            }
            frmStudentsScoreReport frm = new frmStudentsScoreReport(school.SCurrentTerm);
            frm.MdiParent = this;
            frm.Show();
        }

        /// <summary>
        /// The backup is a compressed copy of school.mdb taken from the application's startup
        /// folder. It is saved under a name the user picks with the .sbk extension.
        /// </summary>
        private void CreateBackup()
        {
            // Overwrite confirmation is enabled, so picking an existing backup name asks before
            // replacing it.
            SaveFileDialog sf = new SaveFileDialog();
            sf.Filter = "School Backup Files(*.sbk)|*.sbk";
            sf.OverwritePrompt=true;
            if (sf.ShowDialog()==DialogResult.Cancel)
            {
                sf.Dispose();
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // The source path is fixed to the startup folder, not to wherever the open
                // connection points.
                ZipCompress.Compress(Application.StartupPath + "\\school.mdb", sf.FileName);
            }
            catch (Exception x) { RALVORIA.UI.FMessageBox.ShowError(x.Message); sf.Dispose(); return; }
            finally { this.Cursor = Cursors.Default; }
            RALVORIA.UI.FMessageBox.ShowInformation("فايل پشتيباني با موفقيت ساخته شد."+
                "\n\n\nآدرس فايل خروجي : \n" + sf.FileName);
            sf.Dispose();
        }

        /// <summary>
        /// Restoring decompresses the chosen .sbk file over school.mdb in the startup folder. This
        /// replaces the database the application is currently working with.
        /// </summary>
        private void RestoreBackup()
        {
            OpenFileDialog of = new OpenFileDialog();
            of.Filter = "School Backup Files(*.sbk)|*.sbk";
            // CheckFileExists makes the dialog refuse names of files that are not there, so
            // Decompress always gets an existing source path.
            of.CheckFileExists = true;
            if (of.ShowDialog() == DialogResult.Cancel)
            {
                of.Dispose();
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            try
            {
                ZipCompress.Decompress(of.FileName, Application.StartupPath + "\\school.mdb");

            }
            catch (Exception x) { RALVORIA.UI.FMessageBox.ShowError(x.Message); return; }
            finally { this.Cursor = Cursors.Default; of.Dispose(); }

            RALVORIA.UI.FMessageBox.ShowInformation("فايل پشتيباني با موفقيت جايگزين شد.");
            
        }

        private void تغییررمزعبورToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The current password is handed to the dialog, which returns the new one in
            // newPassword when it is not cancelled.
            frmChangePassword F = new frmChangePassword(school.Password);
            if (F.ShowDialog() == DialogResult.Cancel)
            {
                F.Dispose();
                return;
            }
            try
            {
                // The password is persisted first and the in-memory copy is updated only if that
                // call does not throw, so the two stay in step on failure.
                school.SetPassword(F.newPassword);
                school.Password = F.newPassword;
            }
            catch (Exception x)
            {
                RALVORIA.UI.FMessageBox.ShowError(x.Message);
            }
            F.Dispose();
        }

        private void تهیهپشتیبانToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Menu handler that only delegates to CreateBackup.
            CreateBackup();
        }

        private void جایگزینیپشتیبانToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Menu handler that only delegates to RestoreBackup.
            RestoreBackup();
        }

    }
}
