/*
 * Asks for the program's password. OK hands the typed text and the stored value to
 * School.CheckPassword, and only a match sets DialogResult.OK and closes the form. A mismatch
 * shows a warning and keeps the form open. Cancel, or Escape through CancelButton, sets
 * DialogResult.Cancel through the button's own DialogResult.
 */
using System;
using System.Windows.Forms;
using RALVORIA.UI;

namespace School.UI
{
    /// <summary>
    /// The login: closes with DialogResult.OK only when the typed password is the school's, given
    /// here in its stored form (see School.CheckPassword).
    /// </summary>
    public class frmPassword : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private TextBox txtPassword;
        private Button btnCancel;
        private Button btnOK;
        private string password;

        public frmPassword(string password)
        {
            InitializeComponent();
            this.password = password;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!School.DomainClasses.School.CheckPassword(txtPassword.Text, password))
            {
                FMessageBox.ShowWarning("رمز عبور وارد شده صحیح نیست");
                // Selecting the rejected text lets the next attempt replace it instead of
                // appending to it.
                txtPassword.SelectAll();
                txtPassword.Focus();
            }
            else
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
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
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(235, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "رمز عبور:";
            this.txtPassword.Location = new System.Drawing.Point(12, 12);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(217, 21);
            this.txtPassword.TabIndex = 0;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(93, 45);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "انصراف";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnOK.Location = new System.Drawing.Point(12, 45);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 24);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "تاييد";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(302, 80);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPassword";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ورود به نرم افزار";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
