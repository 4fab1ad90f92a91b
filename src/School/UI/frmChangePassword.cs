/*
 * Dialog that checks the current password and takes a new one typed twice, exposing it through
 * newPassword when accepted.
 */
using System;
using System.Windows.Forms;
using RALVORIA.UI;

namespace School.UI
{
    public partial class frmChangePassword : Form
    {
        private string oldPassWord;

        public string newPassword;
        /// <summary>
        /// newPassword stays empty unless the dialog closes with DialogResult.OK. The typed current
        /// password is checked against the stored form passed in here.
        /// </summary>
        public frmChangePassword(string oldPassword)

        {
            InitializeComponent();
            newPassword = "";
            oldPassWord = oldPassword;

        }

        /// <summary>
        /// A wrong current password selects that box for retyping, and unequal new entries clear
        /// both new-password boxes; in both cases the dialog stays open. Only a match sets
        /// newPassword and closes the dialog with OK.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!School.DomainClasses.School.CheckPassword(txtOldPassword.Text, oldPassWord))
            {
                FMessageBox.ShowWarning("رمز فعلی وارد شده صحیح نیست");
                txtOldPassword.SelectAll();
                txtOldPassword.Focus();
            }
            else if (txtNewPassword.Text != txtNewPasswordConfirm.Text)
            {
                FMessageBox.ShowWarning("رمز جدید و تایید رمز جدید باید یکسان باشند");
                txtNewPassword.Text = "";
                txtNewPasswordConfirm.Text = "";
                txtNewPassword.Focus();
            }
            else
            {
                newPassword = txtNewPassword.Text;
                // The OK button has no DialogResult of its own, so this line is the only way the
                // dialog closes with OK.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
    }
}
