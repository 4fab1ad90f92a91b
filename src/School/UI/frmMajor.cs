/*
 * Edits one major in a fixed dialog, either creating a new one for a school or changing an
 * existing one that is passed in. The constructor used decides the mode: the school constructor
 * leaves Major null, and the major constructor sets it and leaves the school null. On load, an
 * existing major fills the text boxes. On OK, the boxes are validated, copied into a Major, and
 * that object is saved or updated through its own methods. Callers learn the outcome from
 * ModifiedMajor after the dialog closes, not from DialogResult.
 */
using System;
using System.Windows.Forms;
using School.DomainClasses;
using RALVORIA.UI;

namespace School.UI
{
    public class frmMajor : Form
    {
        /// <summary>
        /// Null means add mode. After a successful save it holds the new major, which is the only
        /// point at which ModifiedMajor becomes non-null when adding.
        /// </summary>
        private Major Major;
        /// <summary>
        /// Set only by the add-mode constructor. Its Connection is handed to the newly created
        /// major.
        /// </summary>
        private DomainClasses.School theschool;
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;
        private Label label12;
        private TextBox txtMName;
        private TextBox txtMStandardNo;
        private TextBox txtMMinEducation;
        private TextBox txtMTheoricalDuration;
        private TextBox txtMOperableDuration;
        private TextBox txtMObserveDuration;
        private TextBox txtMProjectDuration;
        private TextBox txtMStartValidationDate;
        private TextBox txtMEndValidationDate;
        private TextBox txtMPreCourse;
        private TextBox txtMDaraje;
        private TextBox txtMDescription;
        private Button btnCancel;
        private Button btnOK;

        /// <summary>
        /// The saved major; null while a new major has not been saved.
        /// </summary>
        public Major ModifiedMajor
        {
            get { return Major; }
        }

        public frmMajor(DomainClasses.School school)
        {
            InitializeComponent();
            theschool = school;
        }

        public frmMajor(Major major)
        {
            InitializeComponent();
            Major = major;
        }

        private void frmMajor_Load(object sender, EventArgs e)
        {
            // In add mode the boxes stay empty.
            if (Major == null)
                return;
            txtMName.Text = Major.MName;
            txtMStandardNo.Text = Major.MStandardNo;
            txtMMinEducation.Text = Major.MMinEducation;
            // Durations are integers shown as decimal text, and FormValidation requires them to
            // parse back as integers.
            txtMTheoricalDuration.Text = Major.MTheoricalDuration.ToString();
            txtMOperableDuration.Text = Major.MOperableDuration.ToString();
            txtMObserveDuration.Text = Major.MObserveDuration.ToString();
            txtMProjectDuration.Text = Major.MProjectDuration.ToString();
            txtMStartValidationDate.Text = Major.MStartValidationDate;
            txtMEndValidationDate.Text = Major.MEndValidationDate;
            txtMPreCourse.Text = Major.MPreCourse;
            txtMDaraje.Text = Major.MDaraje;
            txtMDescription.Text = Major.MDescription;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Each check focuses the first bad box and then throws a message. The catch below
                // shows it and leaves the dialog open so the user can correct the value.
                FormValidation();
                Major major = Major;
                if (major == null)
                {
                    // The duplicate check on the trimmed standard number runs only when adding. An
                    // edited major can change its number without this check.
                    if (MainClass.schoolHandler.IsMajorCodeDuplicated(txtMStandardNo.Text.Trim()))
                    {
                        txtMStandardNo.SelectAll(); txtMStandardNo.Focus();
                        throw new Exception("رشته ای با این شماره استاندارد قبلا وارد شده است");
                    }
                    major = new Major();
                    // Only this path reads theschool, which is null in edit mode.
                    major.Connection = theschool.Connection;
                }
                major.MName = txtMName.Text.Trim();
                major.MStandardNo = txtMStandardNo.Text.Trim();
                major.MMinEducation = txtMMinEducation.Text.Trim();
                // These parses cannot fail here because FormValidation has already parsed the same
                // trimmed text; for example, " 12 " becomes 12.
                major.MTheoricalDuration = Int32.Parse(txtMTheoricalDuration.Text.Trim());
                major.MOperableDuration = Int32.Parse(txtMOperableDuration.Text.Trim());
                major.MObserveDuration = Int32.Parse(txtMObserveDuration.Text.Trim());
                major.MProjectDuration = Int32.Parse(txtMProjectDuration.Text.Trim());
                major.MStartValidationDate = txtMStartValidationDate.Text.Trim();
                major.MEndValidationDate = txtMEndValidationDate.Text.Trim();
                major.MPreCourse = txtMPreCourse.Text.Trim();
                major.MDaraje = txtMDaraje.Text.Trim();
                major.MDescription = txtMDescription.Text.Trim();
                // The field, not the local, chooses the call. It stays null for a new major until
                // the next line assigns it.
                if (Major == null) major.Save();
                else major.Update();
                Major = major;
                // Closes without setting DialogResult, so the caller checks ModifiedMajor to tell
                // whether anything was saved.
                this.Close();
            }
            catch (Exception exception)
            {
                FMessageBox.ShowError(exception.Message);
            }
        }

        /// <summary>
        /// The durations must be whole numbers: School.GetAllMajors reads them with Convert.ToInt32.
        /// </summary>
        private void FormValidation()
        {
            if (txtMName.Text.Trim() == "")
            {
                txtMName.SelectAll(); txtMName.Focus();
                throw new Exception("نام رشته را وارد کنيد");
            }
            CheckNumber(txtMTheoricalDuration, "در قسمت ساعت آموزش نظری باید عدد وارد شود");
            CheckNumber(txtMOperableDuration, "در قسمت ساعت آموزش عملی باید عدد وارد شود");
            CheckNumber(txtMObserveDuration, "در قسمت ساعت کارورزی باید عدد وارد شود");
            CheckNumber(txtMProjectDuration, "در قسمت ساعت پروژه باید عدد وارد شود");
        }

        /// <summary>
        /// Int32.Parse serves only as a test here. Empty text, "12.5" or a value beyond the Int32
        /// range throws, and the box is selected and focused before the given message is raised. A
        /// leading sign is accepted, so "-3" passes.
        /// </summary>
        private void CheckNumber(TextBox textBox, string message)
        {
            try
            {
                Int32.Parse(textBox.Text.Trim());
            }
            catch
            {
                textBox.SelectAll(); textBox.Focus();
                throw new Exception(message);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtMName = new System.Windows.Forms.TextBox();
            this.txtMStandardNo = new System.Windows.Forms.TextBox();
            this.txtMMinEducation = new System.Windows.Forms.TextBox();
            this.txtMTheoricalDuration = new System.Windows.Forms.TextBox();
            this.txtMOperableDuration = new System.Windows.Forms.TextBox();
            this.txtMObserveDuration = new System.Windows.Forms.TextBox();
            this.txtMProjectDuration = new System.Windows.Forms.TextBox();
            this.txtMStartValidationDate = new System.Windows.Forms.TextBox();
            this.txtMEndValidationDate = new System.Windows.Forms.TextBox();
            this.txtMPreCourse = new System.Windows.Forms.TextBox();
            this.txtMDaraje = new System.Windows.Forms.TextBox();
            this.txtMDescription = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(384, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "نام رشته:";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(384, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(86, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "شماره استاندارد:";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(384, 69);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "حداقل تحصيلات:";
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(384, 96);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(95, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "ساعت آموزش نظری:";
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(138, 96);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(93, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "ساعت آموزش عملی:";
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(384, 123);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(72, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "ساعت کارورزی:";
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(138, 123);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(63, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "ساعت پروژه:";
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(384, 150);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(95, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "تاريخ شروع اعتبار:";
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(138, 150);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(92, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "تاريخ پايان اعتبار:";
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(384, 177);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(49, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "پيش نياز:";
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(138, 177);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(34, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "درجه:";
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(384, 204);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(52, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "توضيحات:";
            this.txtMName.Location = new System.Drawing.Point(11, 12);
            this.txtMName.MaxLength = 50;
            this.txtMName.Name = "txtMName";
            this.txtMName.Size = new System.Drawing.Size(367, 21);
            this.txtMName.TabIndex = 0;
            this.txtMStandardNo.Location = new System.Drawing.Point(11, 39);
            this.txtMStandardNo.MaxLength = 50;
            this.txtMStandardNo.Name = "txtMStandardNo";
            this.txtMStandardNo.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtMStandardNo.Size = new System.Drawing.Size(367, 21);
            this.txtMStandardNo.TabIndex = 1;
            this.txtMMinEducation.Location = new System.Drawing.Point(11, 66);
            this.txtMMinEducation.MaxLength = 50;
            this.txtMMinEducation.Name = "txtMMinEducation";
            this.txtMMinEducation.Size = new System.Drawing.Size(367, 21);
            this.txtMMinEducation.TabIndex = 2;
            this.txtMTheoricalDuration.Location = new System.Drawing.Point(244, 93);
            this.txtMTheoricalDuration.Name = "txtMTheoricalDuration";
            this.txtMTheoricalDuration.Size = new System.Drawing.Size(134, 21);
            this.txtMTheoricalDuration.TabIndex = 3;
            this.txtMOperableDuration.Location = new System.Drawing.Point(11, 93);
            this.txtMOperableDuration.Name = "txtMOperableDuration";
            this.txtMOperableDuration.Size = new System.Drawing.Size(121, 21);
            this.txtMOperableDuration.TabIndex = 4;
            this.txtMObserveDuration.Location = new System.Drawing.Point(244, 120);
            this.txtMObserveDuration.Name = "txtMObserveDuration";
            this.txtMObserveDuration.Size = new System.Drawing.Size(134, 21);
            this.txtMObserveDuration.TabIndex = 5;
            this.txtMProjectDuration.Location = new System.Drawing.Point(11, 120);
            this.txtMProjectDuration.Name = "txtMProjectDuration";
            this.txtMProjectDuration.Size = new System.Drawing.Size(121, 21);
            this.txtMProjectDuration.TabIndex = 6;
            this.txtMStartValidationDate.Location = new System.Drawing.Point(244, 147);
            this.txtMStartValidationDate.MaxLength = 50;
            this.txtMStartValidationDate.Name = "txtMStartValidationDate";
            this.txtMStartValidationDate.Size = new System.Drawing.Size(134, 21);
            this.txtMStartValidationDate.TabIndex = 7;
            this.txtMEndValidationDate.Location = new System.Drawing.Point(11, 147);
            this.txtMEndValidationDate.MaxLength = 50;
            this.txtMEndValidationDate.Name = "txtMEndValidationDate";
            this.txtMEndValidationDate.Size = new System.Drawing.Size(121, 21);
            this.txtMEndValidationDate.TabIndex = 8;
            this.txtMPreCourse.Location = new System.Drawing.Point(244, 174);
            this.txtMPreCourse.MaxLength = 50;
            this.txtMPreCourse.Name = "txtMPreCourse";
            this.txtMPreCourse.Size = new System.Drawing.Size(134, 21);
            this.txtMPreCourse.TabIndex = 9;
            this.txtMDaraje.Location = new System.Drawing.Point(11, 174);
            this.txtMDaraje.MaxLength = 50;
            this.txtMDaraje.Name = "txtMDaraje";
            this.txtMDaraje.Size = new System.Drawing.Size(121, 21);
            this.txtMDaraje.TabIndex = 10;
            this.txtMDescription.Location = new System.Drawing.Point(11, 201);
            this.txtMDescription.Multiline = true;
            this.txtMDescription.Name = "txtMDescription";
            this.txtMDescription.Size = new System.Drawing.Size(367, 60);
            this.txtMDescription.TabIndex = 11;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(93, 275);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 24);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "انصراف";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnOK.Location = new System.Drawing.Point(12, 275);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 24);
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "تاييد";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(484, 310);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtMDescription);
            this.Controls.Add(this.txtMDaraje);
            this.Controls.Add(this.txtMPreCourse);
            this.Controls.Add(this.txtMEndValidationDate);
            this.Controls.Add(this.txtMStartValidationDate);
            this.Controls.Add(this.txtMProjectDuration);
            this.Controls.Add(this.txtMObserveDuration);
            this.Controls.Add(this.txtMOperableDuration);
            this.Controls.Add(this.txtMTheoricalDuration);
            this.Controls.Add(this.txtMMinEducation);
            this.Controls.Add(this.txtMStandardNo);
            this.Controls.Add(this.txtMName);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMajor";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "مشخصات رشته";
            this.Load += new System.EventHandler(this.frmMajor_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
