/*
 * Dialog for entering or editing one School's details and storing them. The constructor keeps the
 * School to edit, or null for a new one, along with a connection. Load copies an existing School
 * into the text boxes and radio buttons. OK runs FormValidation, creates a School bound to the
 * connection if none was given, copies the controls back into it, and calls Save or Update. It
 * then reports the school to the main form and closes with DialogResult.OK. Any exception,
 * including a validation failure, is shown as an error and leaves the dialog open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using School.DomainClasses;

namespace School.UI
{
    public class frmSchool : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label1;
        private GroupBox groupBox2;
        private TextBox txtSName;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private RadioButton rbNoneGoverment;
        private RadioButton rbGoverment;
        private TextBox txtSRegion;
        private TextBox txtSArea;
        private TextBox txtSCity;
        private TextBox txtSProvince;
        private TextBox txtSManagerName;
        private RadioButton rbNightly;
        private RadioButton rbDayly;
        private RadioButton rbGender2;
        private RadioButton rbGender1;
        private Button btnCancel;
        private Button btnOK;
        /// <summary>
        /// The school being edited; it is null for a new entry until OK creates one, and afterwards
        /// it is the instance that Theschool returns.
        /// </summary>
        private School.DomainClasses.School theschool;
        /// <summary>
        /// Given only to a School created in btnOK_Click; an existing School keeps the Connection
        /// it already has.
        /// </summary>
        private OleDbConnection cnn;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSchool));
            this.txtSRegion = new System.Windows.Forms.TextBox();
            this.txtSArea = new System.Windows.Forms.TextBox();
            this.txtSCity = new System.Windows.Forms.TextBox();
            this.txtSProvince = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtSManagerName = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSName = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.rbNightly = new System.Windows.Forms.RadioButton();
            this.rbDayly = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rbNoneGoverment = new System.Windows.Forms.RadioButton();
            this.rbGoverment = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbGender2 = new System.Windows.Forms.RadioButton();
            this.rbGender1 = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtSRegion
            // 
            this.txtSRegion.Location = new System.Drawing.Point(11, 101);
            this.txtSRegion.MaxLength = 50;
            this.txtSRegion.Name = "txtSRegion";
            this.txtSRegion.Size = new System.Drawing.Size(121, 21);
            this.txtSRegion.TabIndex = 5;
            // 
            // txtSArea
            // 
            this.txtSArea.Location = new System.Drawing.Point(244, 101);
            this.txtSArea.MaxLength = 50;
            this.txtSArea.Name = "txtSArea";
            this.txtSArea.Size = new System.Drawing.Size(134, 21);
            this.txtSArea.TabIndex = 4;
            // 
            // txtSCity
            // 
            this.txtSCity.Location = new System.Drawing.Point(11, 72);
            this.txtSCity.MaxLength = 50;
            this.txtSCity.Name = "txtSCity";
            this.txtSCity.Size = new System.Drawing.Size(121, 21);
            this.txtSCity.TabIndex = 3;
            // 
            // txtSProvince
            // 
            this.txtSProvince.Location = new System.Drawing.Point(244, 72);
            this.txtSProvince.MaxLength = 50;
            this.txtSProvince.Name = "txtSProvince";
            this.txtSProvince.Size = new System.Drawing.Size(134, 21);
            this.txtSProvince.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(384, 75);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(39, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "استان:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(138, 75);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "شهر:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(384, 104);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(34, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "ناحيه:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(138, 104);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "منطقه:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtSManagerName
            // 
            this.txtSManagerName.Location = new System.Drawing.Point(11, 42);
            this.txtSManagerName.MaxLength = 50;
            this.txtSManagerName.Name = "txtSManagerName";
            this.txtSManagerName.Size = new System.Drawing.Size(367, 21);
            this.txtSManagerName.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(384, 45);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(47, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "نام مدير:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(384, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "نام هنرستان:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtSName
            // 
            this.txtSName.Location = new System.Drawing.Point(11, 12);
            this.txtSName.MaxLength = 50;
            this.txtSName.Name = "txtSName";
            this.txtSName.Size = new System.Drawing.Size(367, 21);
            this.txtSName.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.rbNightly);
            this.groupBox4.Controls.Add(this.rbDayly);
            this.groupBox4.Location = new System.Drawing.Point(102, 135);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(112, 93);
            this.groupBox4.TabIndex = 8;
            this.groupBox4.TabStop = false;
            // 
            // rbNightly
            // 
            this.rbNightly.AutoSize = true;
            this.rbNightly.Location = new System.Drawing.Point(42, 60);
            this.rbNightly.Name = "rbNightly";
            this.rbNightly.Size = new System.Drawing.Size(64, 17);
            this.rbNightly.TabIndex = 1;
            this.rbNightly.Text = "بزرگسال";
            this.rbNightly.UseVisualStyleBackColor = true;
            // 
            // rbDayly
            // 
            this.rbDayly.AutoSize = true;
            this.rbDayly.Checked = true;
            this.rbDayly.Location = new System.Drawing.Point(56, 20);
            this.rbDayly.Name = "rbDayly";
            this.rbDayly.Size = new System.Drawing.Size(50, 17);
            this.rbDayly.TabIndex = 0;
            this.rbDayly.TabStop = true;
            this.rbDayly.Text = "روزانه";
            this.rbDayly.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rbNoneGoverment);
            this.groupBox3.Controls.Add(this.rbGoverment);
            this.groupBox3.Location = new System.Drawing.Point(220, 135);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(112, 93);
            this.groupBox3.TabIndex = 7;
            this.groupBox3.TabStop = false;
            // 
            // rbNoneGoverment
            // 
            this.rbNoneGoverment.AutoSize = true;
            this.rbNoneGoverment.Location = new System.Drawing.Point(34, 60);
            this.rbNoneGoverment.Name = "rbNoneGoverment";
            this.rbNoneGoverment.Size = new System.Drawing.Size(72, 17);
            this.rbNoneGoverment.TabIndex = 1;
            this.rbNoneGoverment.Text = "غير دولتی";
            this.rbNoneGoverment.UseVisualStyleBackColor = true;
            // 
            // rbGoverment
            // 
            this.rbGoverment.AutoSize = true;
            this.rbGoverment.Checked = true;
            this.rbGoverment.Location = new System.Drawing.Point(53, 20);
            this.rbGoverment.Name = "rbGoverment";
            this.rbGoverment.Size = new System.Drawing.Size(53, 17);
            this.rbGoverment.TabIndex = 0;
            this.rbGoverment.TabStop = true;
            this.rbGoverment.Text = "دولتی";
            this.rbGoverment.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbGender2);
            this.groupBox2.Controls.Add(this.rbGender1);
            this.groupBox2.Location = new System.Drawing.Point(338, 135);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(112, 93);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            // 
            // rbGender2
            // 
            this.rbGender2.AutoSize = true;
            this.rbGender2.Location = new System.Drawing.Point(46, 60);
            this.rbGender2.Name = "rbGender2";
            this.rbGender2.Size = new System.Drawing.Size(57, 17);
            this.rbGender2.TabIndex = 1;
            this.rbGender2.Text = "پسرانه";
            this.rbGender2.UseVisualStyleBackColor = true;
            // 
            // rbGender1
            // 
            this.rbGender1.AutoSize = true;
            this.rbGender1.Checked = true;
            this.rbGender1.Location = new System.Drawing.Point(46, 20);
            this.rbGender1.Name = "rbGender1";
            this.rbGender1.Size = new System.Drawing.Size(58, 17);
            this.rbGender1.TabIndex = 0;
            this.rbGender1.TabStop = true;
            this.rbGender1.Text = "دخترانه";
            this.rbGender1.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancel.Location = new System.Drawing.Point(93, 247);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 24);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "انصراف";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOK.Location = new System.Drawing.Point(12, 247);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 24);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "تاييد";
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmSchool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(463, 282);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtSManagerName);
            this.Controls.Add(this.txtSRegion);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtSArea);
            this.Controls.Add(this.txtSName);
            this.Controls.Add(this.txtSCity);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.txtSProvince);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.groupBox2);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSchool";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "مشخصات هنرستان";
            this.Load += new System.EventHandler(this.frmSchool_Load);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Read after the dialog closes with OK to get the saved School, including one created
        /// here. A value set before the form is shown is what Load displays.
        /// </summary>
        public School.DomainClasses.School Theschool
        {
            get { return theschool; }
            set { theschool = value; }
        }

        /// <summary>
        /// school may be null to start a new entry. InitializeComponent runs first, so the controls
        /// and their checked defaults exist before any field is stored.
        /// </summary>
        public frmSchool(School.DomainClasses.School school,OleDbConnection connection)
        {
            InitializeComponent();
            theschool = school;
            cnn = connection;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Throws on the first empty or non-numeric field after focusing it, so nothing
                // below runs and the school object stays untouched.
                FormValidation();
                if (theschool == null)
                {
                    theschool = new School.DomainClasses.School();
                    theschool.Connection = cnn;
                }
                // These conversions cannot fail here because FormValidation already parsed the
                // same trimmed text; for example, " 12 " becomes 12.
                theschool.SArea = Convert.ToInt32(txtSArea.Text.Trim());
                theschool.SCity = txtSCity.Text.Trim();
                theschool.SManagerName = txtSManagerName.Text.Trim();
                theschool.SName = txtSName.Text.Trim();
                theschool.SProvince = txtSProvince.Text.Trim();
                theschool.SRegion = Convert.ToInt32(txtSRegion.Text.Trim());
                // Each flag is true when the first option of its pair is checked: daily,
                // government, and the first gender button.
                theschool.STiming = rbDayly.Checked;
                theschool.SGoverment = rbGoverment.Checked;
                theschool.SGender = rbGender1.Checked;
                // An SID of 0 marks a school never stored, so a new school goes through Save and a
                // loaded one through Update. The values are assigned before the call, so if it
                // throws, the object already holds the edits while the dialog stays open.
                if(theschool.SID==0) theschool.Save();
                else theschool.Update();
                this.DialogResult = DialogResult.OK;
                // The main form is told about the saved school only when it exists. The dialog
                // result is set before Close, so a caller of ShowDialog sees OK.
                if (MainClass.mainForm != null) MainClass.mainForm.setSchool(theschool);
                this.Close();
            }
            catch (Exception exception)
            {
                RALVORIA.UI.FMessageBox.ShowError(exception.Message);
            }
        }

        private void frmSchool_Load(object sender, EventArgs e)
        {
            try
            {
                // A null school means a new entry, so the designer defaults remain: empty text and
                // the first option of each pair checked.
                if (theschool != null)
                {
                    txtSArea.Text = theschool.SArea.ToString();
                    // Calling ToString on a null string member throws, which the catch reports,
                    // and the controls after the failing one stay blank.
                    txtSCity.Text = theschool.SCity.ToString();
                    txtSManagerName.Text = theschool.SManagerName.ToString();
                    txtSName.Text = theschool.SName.ToString();
                    txtSProvince.Text = theschool.SProvince.ToString();
                    txtSRegion.Text = theschool.SRegion.ToString();
                    if (theschool.STiming) rbDayly.Checked = true;
                    else rbNightly.Checked = true;
                    if (theschool.SGoverment) rbGoverment.Checked = true;
                    else rbNoneGoverment.Checked = true;
                    if (theschool.SGender) rbGender1.Checked = true;
                    else rbGender2.Checked = true;
                }

            }
            catch (Exception exception)
            {
                RALVORIA.UI.FMessageBox.ShowError(exception.Message);
            }
        }

        /// <summary>
        /// Checks run in a fixed order (name, manager, province, city, area, region) and stop at
        /// the first failure, whose message the caller shows. Int32.Parse rejects blank, non-digit
        /// or out-of-range text such as "12a" or "99999999999".
        /// </summary>
        private void FormValidation()
        {
            if (txtSName.Text.Trim() == "")
            {
                txtSName.SelectAll(); txtSName.Focus();
                throw new Exception("نام هنرستان را وارد کنيد");
            }
            if (txtSManagerName.Text.Trim() == "")
            {
                txtSManagerName.SelectAll(); txtSManagerName.Focus();
                throw new Exception("نام مدير را وارد کنيد");
            }
            if (txtSProvince.Text.Trim() == "")
            {
                txtSProvince.SelectAll(); txtSProvince.Focus();
                throw new Exception("نام استان را وارد کنيد");
            }
            if (txtSCity.Text.Trim() == "")
            {
                txtSCity.SelectAll(); txtSCity.Focus();
                throw new Exception("نام شهر را وارد کنيد");
            }
            try
            {
                Int32.Parse(txtSArea.Text.Trim());
            }
            catch
            {
                txtSArea.SelectAll(); txtSArea.Focus();
                throw new Exception("در قسمت ناحيه باید عدد وارد شود");
            }
            try
            {
                Int32.Parse(txtSRegion.Text.Trim());
            }
            catch
            {
                txtSRegion.SelectAll(); txtSRegion.Focus();
                throw new Exception("در قسمت منطقه باید عدد وارد شود");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The button already carries DialogResult.Cancel from the designer, and setting it
            // again before Close gives the same result when the handler runs.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }


    }
}
