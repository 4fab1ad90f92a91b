/*
 * Shows the students of one course, chosen from the courses of the school's current term. Picking
 * a course fills the read-only standard-number and date boxes and reloads the list, with each
 * row's Tag holding its Student. Insert and update open a modal frmStudentInfo owned by this form.
 * Delete removes the student and its row. The public Save, Delete and Update methods add, remove
 * or rewrite a single row for a given student.
 */
namespace School.UI
{
	public partial class frmStudentList
	{
		/// <summary>
		/// Set only by the course constructor; when the form is opened with a school it stays null,
		/// so loading fills the combo but selects nothing and leaves the list empty.
		/// </summary>
		private School.DomainClasses.Course Course;
		private School.DomainClasses.School School;

		public frmStudentList(School.DomainClasses.School school)
		{
			this.InitializeComponent();
			this.School = school;
		}

        /// <summary>
        /// The school is read through course.CTerm.TSchool, so the course must have a term with a
        /// school or construction throws.
        /// </summary>
        public frmStudentList(School.DomainClasses.Course course)
        {
            this.InitializeComponent();
            this.Course = course;
            this.School = course.CTerm.TSchool;
        }

        private void frmStudentList_Load(object sender, System.EventArgs e)
        {
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            try
            {
                // Courses come from the school's current term, so a passed course from another
                // term matches no item; its fields and students are still shown below, but the
                // combo stays unselected.
                System.Collections.Generic.List<School.DomainClasses.Course> l = this.School.SCurrentTerm.GetAllCourses();
                this.cmbMajor.Items.AddRange(l.ToArray());

                if (this.Course != null)
                {
                    // Matching on CID lets an equal course in the list be selected even when it is
                    // a different instance. Setting SelectedItem raises
                    // cmbMajor_SelectedIndexChanged, which already fills the boxes and list once.
                    foreach (School.DomainClasses.Course cm in this.cmbMajor.Items)
                    {
                        if (cm.CID == this.Course.CID)
                        {
                            this.cmbMajor.SelectedItem = cm;
                            break;
                        }
                    }
                    this.txtmStandardNo.Text = this.Course.CMajor.GetMajorCode();
                    this.calEndDate.Text = this.Course.CEndDate;
                    this.calStartDate.Text = this.Course.CStartDate;
                    System.Collections.Generic.List<School.DomainClasses.Student> ls = this.Course.GetAllStudents(false);

                    // Clearing first keeps the rows loaded by the selection handler from being
                    // added a second time.
                    this.gListView1.Clear();
                    this.gListView1.SuspendListLayout();
                    for (int i = 0; i < ls.Count; i++)
                    {
                        this.AddStudentToListView(ls[i]);
                    }
                    this.gListView1.ResumeListLayout();
                }
            }
            catch (System.Exception ex)
            {
                // Any failure only shows its message; whatever was filled before it stays on the
                // form.
                RALVORIA.UI.FMessageBox.ShowError(ex.Message);
            }
        }

        private void btnInsert_Click(object sender, System.EventArgs e)
        {
            try
            {
                // With no course selected the click does nothing, without the warning that update
                // and delete give.
                if (this.cmbMajor.SelectedItem != null)
                {
                    frmStudentInfo frm = new frmStudentInfo(this.cmbMajor.SelectedItem as School.DomainClasses.Course);
                    frm.Owner = this;
                    frm.ShowDialog();
                    frm.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                RALVORIA.UI.FMessageBox.ShowError(ex.Message);
            }
        }
		/// <summary>
		/// Also bound to the list's double click, so double-clicking a row edits that student.
		/// </summary>
		private void btnUpdate_Click(object sender, System.EventArgs e)
        {
            try
            {

                if (this.gListView1.SelectedItem != null)
                {
                    // The row's Tag is the Student passed to AddItem in AddStudentToListView.
                    frmStudentInfo frm = new frmStudentInfo(this.gListView1.SelectedItem.Tag as School.DomainClasses.Student);
                    frm.Owner = this;
                    frm.ShowDialog();
                    frm.Dispose();
                }
                else
                    RALVORIA.UI.FMessageBox.ShowWarning("ابتدا یک ردیف را انتخاب کنید.");
            }
            catch (System.Exception ex)
            {
                RALVORIA.UI.FMessageBox.ShowError(ex.Message);
            }
        }

        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.gListView1.SelectedItem != null)
                {
                    // The student is deleted before its row is removed, so if Delete throws the
                    // row stays and the error is shown.
                    if (RALVORIA.UI.FMessageBox.ShowQuestion("آيا از حذف دانش آموز مطمئن هستيد؟") == System.Windows.Forms.DialogResult.Yes)
                    {
                        (this.gListView1.SelectedItem.Tag as School.DomainClasses.Student).Delete();
                        this.gListView1.DeleteSelectedItem();
                    }
                }
                else
                    RALVORIA.UI.FMessageBox.ShowWarning("ابتدا یک ردیف را انتخاب کنید.");
            }
            catch (System.Exception ex)
            {
                RALVORIA.UI.FMessageBox.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// The 14 values must stay in the order of the designer's columns and of the SubItems
        /// indices in UpdateStudentInList.
        /// </summary>
        private void AddStudentToListView(School.DomainClasses.Student NewStudent)
        {
            this.gListView1.AddItem(true, NewStudent, new object[] { NewStudent.StLastName,
                                                                     NewStudent.StFirstName,
                                                                     NewStudent.StFatherName,
                                                                     NewStudent.StSertificateID,
                                                                     NewStudent.StBirthCity,
                                                                     NewStudent.StBirthYear,
                                                                     NewStudent.StNationalCode,
                                                                     NewStudent.StTheoricalResult,
                                                                     NewStudent.StOperableResult,
                                                                     NewStudent.StAverage,
                                                                     NewStudent.StuPercentAverage,
                                                                     NewStudent.StuLevel,
                                                                     NewStudent.StuResult,
                                                                     NewStudent.StuTeacher });
        }

        /// <summary>
        /// SubItems indices mirror the array order in AddStudentToListView.
        /// </summary>
        private void UpdateStudentInList(School.DomainClasses.Student s, RALVORIA.UI.GListViewItem item)
        {
            // The row is rewritten in place, so its position and selection are kept.
            item.Tag = s;
            item.SubItems[0] = s.StLastName;
            item.SubItems[1] = s.StFirstName;
            item.SubItems[2] = s.StFatherName;
            item.SubItems[3] = s.StSertificateID;
            item.SubItems[4] = s.StBirthCity;
            item.SubItems[5] = s.StBirthYear;
            item.SubItems[6] = s.StNationalCode;
            item.SubItems[7] = s.StTheoricalResult;
            item.SubItems[8] = s.StOperableResult;
            item.SubItems[9] = s.StAverage;
            item.SubItems[10] = s.StuPercentAverage;
            item.SubItems[11] = s.StuLevel;
            item.SubItems[12] = s.StuResult;
            item.SubItems[13] = s.StuTeacher;
            // Refresh is needed because SubItems are written directly, not through an add.
            this.gListView1.Refresh();
        }

        private void cmbMajor_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // A cleared selection leaves the current list and boxes as they are.
                if (cmbMajor.SelectedItem == null)
                    return;
                var vCurCourse = cmbMajor.SelectedItem as School.DomainClasses.Course;
                var vstudents = vCurCourse.GetAllStudents(false);
                this.txtmStandardNo.Text = vCurCourse.CMajor.GetMajorCode();
                this.calStartDate.Text = vCurCourse.CStartDate;
                this.calEndDate.Text = vCurCourse.CEndDate;

                gListView1.Clear();
                gListView1.SuspendListLayout();
                for (int i = 0; i < vstudents.Count; i++)
                    AddStudentToListView(vstudents[i]);

                gListView1.ResumeListLayout();
            }
            catch (System.Exception ex)
            {
                RALVORIA.UI.FMessageBox.ShowError(ex.Message);
            }
        }

		/// <summary>
		/// Appends a row without checking the selected course or whether the student is already
		/// listed.
		/// </summary>
		public void Save(School.DomainClasses.Student student)
		{
			AddStudentToListView(student);
		}
		/// <summary>
		/// Rows are matched by reference against each row's Tag; only the first match is removed,
		/// and a student not in the list leaves it unchanged.
		/// </summary>
		public void Delete(School.DomainClasses.Student student)
		{
			foreach (RALVORIA.UI.GListViewItem item in this.gListView1.GetRealItems())
				if ((School.DomainClasses.Student)item.Tag == student)
				{
					item.Remove();
					break;
				}
		}
		/// <summary>
		/// Uses the same reference match as Delete, then rewrites only the first matching row.
		/// </summary>
		public void Update(School.DomainClasses.Student student)
		{
			foreach (RALVORIA.UI.GListViewItem item in this.gListView1.GetRealItems())
				if ((School.DomainClasses.Student)item.Tag == student)
				{
					UpdateStudentInList(student, item);
					break;
				}
		}
	}
}
