/*
 * Dialog for adding or editing a course. When built from a Course, Load fills the fields from it
 * and OK updates that object. When built from a school or a term, it starts empty and OK saves a
 * new course in that term, or in the school's current term when none was given. The major can be
 * set only through the major list dialog. After a successful OK, ModifiedCourse holds the course
 * and the form closes; on any failure the message is shown and the form stays open.
 */
using System;
using System.Windows.Forms;
using School.DomainClasses;

namespace School.UI
{
	public class frmCourse : Form
	{
		/// <summary>
		/// Set only by the Course constructor; null means OK creates a new course.
		/// </summary>
		private Course Course;
		private Course modifiedCourse;
		private Major major;
		/// <summary>
		/// Supplies the connection for a new course and its term when no term was passed.
		/// </summary>
		private School.DomainClasses.School theschool;
		/// <summary>
		/// Null unless the Term constructor was used.
		/// </summary>
		private Term term;
		private System.Windows.Forms.TextBox txtMajor;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtStartDate;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtEndDate;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtSecondTheoricalDate;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtSecondOperableDate;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtCourseDuration;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtWeeklyDuration;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button btnMajor;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The saved course, or null when the dialog is closed without saving.
		/// </summary>
		public Course ModifiedCourse
		{
			get
			{
				return modifiedCourse;
			}
		}

		public frmCourse(School.DomainClasses.School school)
		{
			InitializeComponent();
			theschool = school;
		}

		/// <summary>
		/// A new course of the given term; the school's constructor ties it to the current term.
		/// </summary>
		public frmCourse(Term term) : this(term.TSchool)
		{
			this.term = term;
		}

		public frmCourse(Course course)
		{
			InitializeComponent();
			theschool = course.CTerm.TSchool;
			Course = course;
		}

		private void frmCourse_Load(object sender, EventArgs e)
		{
			if (Course != null)
			{
				// Copying the major into the field lets OK pass validation without a new pick.
				major = Course.CMajor;
				txtMajor.Text = major.ToString();
				txtStartDate.Text = Course.CStartDate;
				txtEndDate.Text = Course.CEndDate;
				txtSecondTheoricalDate.Text = Course.CSecondTheoricalDate;
				txtSecondOperableDate.Text = Course.CSecondOperableDate;
				txtCourseDuration.Text = Course.CCourseDuration.ToString();
				txtWeeklyDuration.Text = Course.CWeeklyDuration.ToString();
			}
		}

		private void btnMajor_Click(object sender, EventArgs e)
		{
			try
			{
				frmMajorList frm = new frmMajorList(theschool, true);
				if (frm.ShowDialog() == DialogResult.OK)
				{
					// Cancelling the picker keeps the previous major.
					major = frm.SelectedMajor;
					txtMajor.Text = major.ToString();
				}
				// A form shown with ShowDialog is not disposed when it closes, so it is disposed
				// here.
				frm.Dispose();
			}
			catch (Exception ex)
			{
				RALVORIA.UI.FMessageBox.ShowError(ex.Message);
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// modifiedCourse stays null, which marks the dialog as closed without saving.
			this.Close();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			try
			{
				FormValidation();
				// An edit writes into the caller's own Course object, then Update stores it.
				Course course = Course ?? new Course();
				course.CMajor = major;
				course.CStartDate = txtStartDate.Text.Trim();
				course.CEndDate = txtEndDate.Text.Trim();
				course.CSecondTheoricalDate = txtSecondTheoricalDate.Text.Trim();
				course.CSecondOperableDate = txtSecondOperableDate.Text.Trim();
				// Parse cannot fail on format, because FormValidation already checked the same
				// trimmed text with TryParse; zero and negative values pass.
				course.CCourseDuration = Int32.Parse(txtCourseDuration.Text.Trim());
				course.CWeeklyDuration = Int32.Parse(txtWeeklyDuration.Text.Trim());
				if (Course != null) course.Update();
				else
				{
					// Term and connection are set only for a new course; an existing course keeps
					// its own.
					course.CTerm = term ?? theschool.SCurrentTerm;
					course.Connection = theschool.Connection;
					course.Save();
				}
				modifiedCourse = course;
				// btnOK sets no DialogResult, so ShowDialog returns Cancel here too; a save shows
				// only through a non-null ModifiedCourse.
				Close();
			}
			catch (Exception ex)
			{
				RALVORIA.UI.FMessageBox.ShowError(ex.Message);
			}
		}

		private void FormValidation()
		{
			int n;
			// Checks run in the form's order and stop at the first failure, which takes the focus.
			// The dates are not checked and are stored trimmed, as typed.
			if (major == null) { btnMajor.Focus(); throw new Exception("لطفا مهارت را انتخاب نماييد"); }
			if (!Int32.TryParse(txtCourseDuration.Text.Trim(), out n))
			{
				txtCourseDuration.SelectAll(); txtCourseDuration.Focus();
				throw new Exception("در قسمت مدت آموزش باید عدد وارد شود");
			}
			if (!Int32.TryParse(txtWeeklyDuration.Text.Trim(), out n))
			{
				txtWeeklyDuration.SelectAll(); txtWeeklyDuration.Focus();
				throw new Exception("در قسمت مدت آموزش در هفته باید عدد وارد شود");
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// InitializeComponent never assigns components, so this branch is skipped.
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
			this.txtMajor = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtStartDate = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtEndDate = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtSecondTheoricalDate = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtSecondOperableDate = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtCourseDuration = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtWeeklyDuration = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.btnMajor = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtMajor
			// 
			this.txtMajor.Location = new System.Drawing.Point(48, 12);
			this.txtMajor.Name = "txtMajor";
			this.txtMajor.ReadOnly = true;
			this.txtMajor.Size = new System.Drawing.Size(184, 21);
			this.txtMajor.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(238, 15);
			this.label1.Name = "label1";
			this.label1.Text = "نام مهارت:";
			// 
			// txtStartDate
			// 
			this.txtStartDate.Location = new System.Drawing.Point(12, 39);
			this.txtStartDate.MaxLength = 50;
			this.txtStartDate.Name = "txtStartDate";
			this.txtStartDate.Size = new System.Drawing.Size(220, 21);
			this.txtStartDate.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(238, 42);
			this.label2.Name = "label2";
			this.label2.Text = "تاريخ شروع آموزش:";
			// 
			// txtEndDate
			// 
			this.txtEndDate.Location = new System.Drawing.Point(12, 66);
			this.txtEndDate.MaxLength = 50;
			this.txtEndDate.Name = "txtEndDate";
			this.txtEndDate.Size = new System.Drawing.Size(220, 21);
			this.txtEndDate.TabIndex = 2;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(238, 69);
			this.label3.Name = "label3";
			this.label3.Text = "تاريخ پايان آموزش:";
			// 
			// txtSecondTheoricalDate
			// 
			this.txtSecondTheoricalDate.Location = new System.Drawing.Point(12, 93);
			this.txtSecondTheoricalDate.MaxLength = 50;
			this.txtSecondTheoricalDate.Name = "txtSecondTheoricalDate";
			this.txtSecondTheoricalDate.Size = new System.Drawing.Size(220, 21);
			this.txtSecondTheoricalDate.TabIndex = 3;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(238, 96);
			this.label4.Name = "label4";
			this.label4.Text = "تاريخ آزمون کتبی سطح دوم:";
			// 
			// txtSecondOperableDate
			// 
			this.txtSecondOperableDate.Location = new System.Drawing.Point(12, 120);
			this.txtSecondOperableDate.MaxLength = 50;
			this.txtSecondOperableDate.Name = "txtSecondOperableDate";
			this.txtSecondOperableDate.Size = new System.Drawing.Size(220, 21);
			this.txtSecondOperableDate.TabIndex = 4;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(238, 123);
			this.label5.Name = "label5";
			this.label5.Text = "تاريخ آزمون عملی سطح دوم:";
			// 
			// txtCourseDuration
			// 
			this.txtCourseDuration.Location = new System.Drawing.Point(12, 147);
			this.txtCourseDuration.MaxLength = 50;
			this.txtCourseDuration.Name = "txtCourseDuration";
			this.txtCourseDuration.Size = new System.Drawing.Size(220, 21);
			this.txtCourseDuration.TabIndex = 5;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(238, 150);
			this.label6.Name = "label6";
			this.label6.Text = "مدت آموزش:";
			// 
			// txtWeeklyDuration
			// 
			this.txtWeeklyDuration.Location = new System.Drawing.Point(12, 174);
			this.txtWeeklyDuration.MaxLength = 50;
			this.txtWeeklyDuration.Name = "txtWeeklyDuration";
			this.txtWeeklyDuration.Size = new System.Drawing.Size(220, 21);
			this.txtWeeklyDuration.TabIndex = 6;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(238, 177);
			this.label7.Name = "label7";
			this.label7.Text = "مدت آموزش در هفته:";
			// 
			// btnMajor
			// 
			this.btnMajor.Location = new System.Drawing.Point(12, 12);
			this.btnMajor.Name = "btnMajor";
			this.btnMajor.Size = new System.Drawing.Size(30, 24);
			this.btnMajor.TabIndex = 7;
			this.btnMajor.Text = "...";
			this.btnMajor.UseVisualStyleBackColor = true;
			this.btnMajor.Click += new System.EventHandler(this.btnMajor_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(12, 207);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 24);
			this.btnOK.TabIndex = 8;
			this.btnOK.Text = "تاييد";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(93, 207);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "انصراف";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmCourse
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(390, 240);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnMajor);
			this.Controls.Add(this.txtMajor);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtStartDate);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtEndDate);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtSecondTheoricalDate);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtSecondOperableDate);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.txtCourseDuration);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.txtWeeklyDuration);
			this.Controls.Add(this.label7);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCourse";
			this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "مشخصات دوره آموزشی";
			this.Load += new System.EventHandler(this.frmCourse_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
