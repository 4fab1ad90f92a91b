/*
 * Edits one student record in a dialog that is used three ways. Opened with a school, it offers
 * every course of the current term and creates a student. Opened with a course, it creates a
 * student fixed to that course. Opened with a student, it loads that student's fields, locks the
 * course and shows Delete. OK validates the fields, copies them onto the student, derives the
 * averages and the result through SetResult, then saves or updates the student and mirrors the
 * change into the owning frmStudentList when one is found.
 */
using System;
using System.Windows.Forms;
using School.DomainClasses;

namespace School.UI
{
	public class frmStudentInfo : Form
	{
		/// <summary>
		/// Set by whichever constructor ran. A non-null student means edit mode, a non-null course
		/// locks the combo, and a non-null theschool means no list is told of changes.
		/// </summary>
		private Student student;
		private Course course;
		private School.DomainClasses.School theschool;
		private System.Windows.Forms.ComboBox cmbCourse;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtFirstName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtLastName;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtFatherName;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtSertificateID;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtBirthCity;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtBirthYear;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtNationalCode;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtTheoricalResult;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtOperableResult;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txtLevel;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox txtTeacher;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnDelete;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The course is chosen in the dialog from the current term's courses.
		/// </summary>
		public frmStudentInfo(School.DomainClasses.School school)
		{
			InitializeComponent();
			theschool = school;
		}

		public frmStudentInfo(Course course)
		{
			InitializeComponent();
			this.course = course;
		}

		public frmStudentInfo(Student student)
		{
			InitializeComponent();
			this.student = student;
			// Editing takes the student's own course, so Load shows it locked.
			course = student.StCourse;
		}

		private void frmStudentInfo_Load(object sender, EventArgs e)
		{
			try
			{
				// A null course here means the school constructor ran, which supplies theschool
				// for the term's course list.
				if (course == null)
					cmbCourse.Items.AddRange(theschool.SCurrentTerm.GetAllCourses().ToArray());
				else
				{
					cmbCourse.Items.Add(course);
					// Preselecting the only item keeps FormValidation's null-selection check from
					// failing, because the disabled combo cannot be changed by the user.
					cmbCourse.SelectedIndex = 0;
					cmbCourse.Enabled = false;
				}
				if (student != null)
				{
					txtFirstName.Text = student.StFirstName;
					txtLastName.Text = student.StLastName;
					txtFatherName.Text = student.StFatherName;
					txtSertificateID.Text = student.StSertificateID;
					txtBirthCity.Text = student.StBirthCity;
					txtBirthYear.Text = student.StBirthYear;
					txtNationalCode.Text = student.StNationalCode;
					txtTheoricalResult.Text = student.StTheoricalResult.ToString();
					txtOperableResult.Text = student.StOperableResult.ToString();
					txtLevel.Text = student.StuLevel;
					txtTeacher.Text = student.StuTeacher;
					// The designer hides Delete, so it is offered only when an existing student is
					// being edited.
					btnDelete.Visible = true;
				}
			}
			catch (Exception ex)
			{
				RALVORIA.UI.FMessageBox.ShowError(ex.Message);
			}
		}

		/// <summary>
		/// The student list this dialog was opened from: its Owner, or, as Mono's ShowDialog makes the
		/// active window the Owner, the Owner's active MDI child. A dialog opened from the menu reports to no list.
		/// </summary>
		private frmStudentList OwnerList
		{
			// The conditional binds loosest. A set theschool or a missing Owner gives null;
			// otherwise the Owner is tried as a list, then its active MDI child, and null results
			// if neither is a frmStudentList.
			get { return theschool != null || Owner == null ? null : Owner as frmStudentList ?? Owner.ActiveMdiChild as frmStudentList; }
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			try
			{
				// Throws on the first bad field after focusing it, so nothing below runs and the
				// catch shows the message.
				FormValidation();
				// Editing changes the existing object in place; a new Student is made only when
				// adding.
				Student s = student ?? new Student();
				s.StCourse = (Course)cmbCourse.SelectedItem;
				s.StFirstName = txtFirstName.Text.Trim();
				s.StLastName = txtLastName.Text.Trim();
				s.StFatherName = txtFatherName.Text.Trim();
				s.StSertificateID = txtSertificateID.Text.Trim();
				s.StBirthCity = txtBirthCity.Text.Trim();
				s.StBirthYear = txtBirthYear.Text.Trim();
				s.StNationalCode = txtNationalCode.Text.Trim();
				// Parse cannot fail for text that TryParse accepted, because both read the same
				// trimmed string with the same default style and culture.
				s.StTheoricalResult = Double.Parse(txtTheoricalResult.Text.Trim());
				s.StOperableResult = Double.Parse(txtOperableResult.Text.Trim());
				s.StuLevel = txtLevel.Text.Trim();
				s.StuTeacher = txtTeacher.Text.Trim();
				// Derived values are set before Update or Save runs, so the object carries them
				// when it is stored.
				SetResult(s);
				frmStudentList list = OwnerList;
				if (student != null)
				{
					s.Update();
					if (list != null) list.Update(s);
				}
				else
				{
					// A new student is given the connection reached through its course's term and
					// school before Save.
					s.Connection = s.StCourse.CTerm.TSchool.Connection;
					s.Save();
					if (list != null) list.Save(s);
				}
				Close();
			}
			catch (Exception ex)
			{
				RALVORIA.UI.FMessageBox.ShowError(ex.Message);
			}
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			try
			{
				if (RALVORIA.UI.FMessageBox.ShowQuestion("آيا از حذف دانش آموز مطمئن هستيد؟") == DialogResult.Yes)
				{
					// The record is deleted first; if that throws, the list is left unchanged and
					// the dialog stays open.
					student.Delete();
					frmStudentList list = OwnerList;
					if (list != null) list.Delete(student);
					Close();
				}
			}
			catch (Exception ex)
			{
				RALVORIA.UI.FMessageBox.ShowError(ex.Message);
			}
		}

		/// <summary>
		/// The score sheet's rules: passed with a written score of at least 50, a practical score of
		/// at least 70 and a percent average of at least 70.
		/// </summary>
		private static void SetResult(Student s)
		{
			// Example: written 60 and practical 80 give 15 + 60 = 75 percent, an average of 75 / 5
			// = 15, and a pass. Written 40 and practical 90 give 77.5 percent but fail on the
			// written score.
			s.StuPercentAverage = s.StTheoricalResult * 0.25 + s.StOperableResult * 0.75;
			s.StAverage = s.StuPercentAverage / 5;
			s.StuResult = s.StTheoricalResult >= 50 && s.StOperableResult >= 70 && s.StuPercentAverage >= 70 ? "قبول" : "مردود";
		}

		private void FormValidation()
		{
			double d;
			// Checks run in tab order, so focus lands on the first failing field. Father name,
			// certificate, city, year, code, level and teacher may be left blank.
			if (cmbCourse.SelectedItem == null) { cmbCourse.Focus(); throw new Exception("لطفا دوره را انتخاب نماييد"); }
			if (txtFirstName.Text.Trim() == "")
			{
				txtFirstName.SelectAll(); txtFirstName.Focus();
				throw new Exception("نام دانش آموز را وارد کنيد");
			}
			if (txtLastName.Text.Trim() == "")
			{
				txtLastName.SelectAll(); txtLastName.Focus();
				throw new Exception("نام خانوادگی دانش آموز را وارد کنيد");
			}
			// Only whether the text parses is checked, so any number, including a negative one or
			// one above 100, passes.
			if (!Double.TryParse(txtTheoricalResult.Text.Trim(), out d))
			{
				txtTheoricalResult.SelectAll(); txtTheoricalResult.Focus();
				throw new Exception("در قسمت نمره کتبی باید عدد وارد شود");
			}
			if (!Double.TryParse(txtOperableResult.Text.Trim(), out d))
			{
				txtOperableResult.SelectAll(); txtOperableResult.Focus();
				throw new Exception("در قسمت نمره عملی باید عدد وارد شود");
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only designer components are disposed here; the student, course and school
			// references are not.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cmbCourse = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtFirstName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtLastName = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtFatherName = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtSertificateID = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtBirthCity = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtBirthYear = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtNationalCode = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.txtTheoricalResult = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtOperableResult = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txtLevel = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.txtTeacher = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// cmbCourse
			// 
			this.cmbCourse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCourse.FormattingEnabled = true;
			this.cmbCourse.Location = new System.Drawing.Point(12, 12);
			this.cmbCourse.Name = "cmbCourse";
			this.cmbCourse.Size = new System.Drawing.Size(220, 21);
			this.cmbCourse.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(238, 15);
			this.label1.Name = "label1";
			this.label1.Text = "نام مهارت:";
			// 
			// txtFirstName
			// 
			this.txtFirstName.Location = new System.Drawing.Point(12, 39);
			this.txtFirstName.MaxLength = 50;
			this.txtFirstName.Name = "txtFirstName";
			this.txtFirstName.Size = new System.Drawing.Size(220, 21);
			this.txtFirstName.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(238, 42);
			this.label2.Name = "label2";
			this.label2.Text = "نام:";
			// 
			// txtLastName
			// 
			this.txtLastName.Location = new System.Drawing.Point(12, 66);
			this.txtLastName.MaxLength = 50;
			this.txtLastName.Name = "txtLastName";
			this.txtLastName.Size = new System.Drawing.Size(220, 21);
			this.txtLastName.TabIndex = 2;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(238, 69);
			this.label3.Name = "label3";
			this.label3.Text = "نام خانوادگی:";
			// 
			// txtFatherName
			// 
			this.txtFatherName.Location = new System.Drawing.Point(12, 93);
			this.txtFatherName.MaxLength = 50;
			this.txtFatherName.Name = "txtFatherName";
			this.txtFatherName.Size = new System.Drawing.Size(220, 21);
			this.txtFatherName.TabIndex = 3;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(238, 96);
			this.label4.Name = "label4";
			this.label4.Text = "نام پدر:";
			// 
			// txtSertificateID
			// 
			this.txtSertificateID.Location = new System.Drawing.Point(12, 120);
			this.txtSertificateID.MaxLength = 50;
			this.txtSertificateID.Name = "txtSertificateID";
			this.txtSertificateID.Size = new System.Drawing.Size(220, 21);
			this.txtSertificateID.TabIndex = 4;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(238, 123);
			this.label5.Name = "label5";
			this.label5.Text = "شماره شناسنامه:";
			// 
			// txtBirthCity
			// 
			this.txtBirthCity.Location = new System.Drawing.Point(12, 147);
			this.txtBirthCity.MaxLength = 50;
			this.txtBirthCity.Name = "txtBirthCity";
			this.txtBirthCity.Size = new System.Drawing.Size(220, 21);
			this.txtBirthCity.TabIndex = 5;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(238, 150);
			this.label6.Name = "label6";
			this.label6.Text = "صادر از:";
			// 
			// txtBirthYear
			// 
			this.txtBirthYear.Location = new System.Drawing.Point(12, 174);
			this.txtBirthYear.MaxLength = 50;
			this.txtBirthYear.Name = "txtBirthYear";
			this.txtBirthYear.Size = new System.Drawing.Size(220, 21);
			this.txtBirthYear.TabIndex = 6;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(238, 177);
			this.label7.Name = "label7";
			this.label7.Text = "سال تولد:";
			// 
			// txtNationalCode
			// 
			this.txtNationalCode.Location = new System.Drawing.Point(12, 201);
			this.txtNationalCode.MaxLength = 50;
			this.txtNationalCode.Name = "txtNationalCode";
			this.txtNationalCode.Size = new System.Drawing.Size(220, 21);
			this.txtNationalCode.TabIndex = 7;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(238, 204);
			this.label8.Name = "label8";
			this.label8.Text = "شماره ملی:";
			// 
			// txtTheoricalResult
			// 
			this.txtTheoricalResult.Location = new System.Drawing.Point(12, 228);
			this.txtTheoricalResult.MaxLength = 50;
			this.txtTheoricalResult.Name = "txtTheoricalResult";
			this.txtTheoricalResult.Size = new System.Drawing.Size(220, 21);
			this.txtTheoricalResult.TabIndex = 8;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(238, 231);
			this.label9.Name = "label9";
			this.label9.Text = "نمره کتبی:";
			// 
			// txtOperableResult
			// 
			this.txtOperableResult.Location = new System.Drawing.Point(12, 255);
			this.txtOperableResult.MaxLength = 50;
			this.txtOperableResult.Name = "txtOperableResult";
			this.txtOperableResult.Size = new System.Drawing.Size(220, 21);
			this.txtOperableResult.TabIndex = 9;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(238, 258);
			this.label10.Name = "label10";
			this.label10.Text = "نمره عملی:";
			// 
			// txtLevel
			// 
			this.txtLevel.Location = new System.Drawing.Point(12, 282);
			this.txtLevel.MaxLength = 50;
			this.txtLevel.Name = "txtLevel";
			this.txtLevel.Size = new System.Drawing.Size(220, 21);
			this.txtLevel.TabIndex = 10;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(238, 285);
			this.label11.Name = "label11";
			this.label11.Text = "سطح:";
			// 
			// txtTeacher
			// 
			this.txtTeacher.Location = new System.Drawing.Point(12, 309);
			this.txtTeacher.MaxLength = 50;
			this.txtTeacher.Name = "txtTeacher";
			this.txtTeacher.Size = new System.Drawing.Size(220, 21);
			this.txtTeacher.TabIndex = 11;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(238, 312);
			this.label12.Name = "label12";
			this.label12.Text = "نام هنرآموز:";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(12, 342);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 24);
			this.btnOK.TabIndex = 12;
			this.btnOK.Text = "تاييد";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(93, 342);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.TabIndex = 13;
			this.btnCancel.Text = "انصراف";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Location = new System.Drawing.Point(174, 342);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(75, 24);
			this.btnDelete.TabIndex = 14;
			this.btnDelete.Text = "حذف";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Visible = false;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// frmStudentInfo
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(330, 375);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.cmbCourse);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtFirstName);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtLastName);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtFatherName);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtSertificateID);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.txtBirthCity);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.txtBirthYear);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.txtNationalCode);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.txtTheoricalResult);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.txtOperableResult);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.txtLevel);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.txtTeacher);
			this.Controls.Add(this.label12);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmStudentInfo";
			this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "مشخصات دانش آموز";
			this.Load += new System.EventHandler(this.frmStudentInfo_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
