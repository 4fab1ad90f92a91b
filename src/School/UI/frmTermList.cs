/*
 * Shows a school's terms in a GListView with name and year columns, filled from School.GetAllTerms
 * when the form loads. Each row's Tag holds its Term object, and the update and delete handlers
 * read it back from the selected row. Insert and update open frmTerm modally, with the School for
 * a new term or the selected Term for an edit, then add or replace the row from the dialog's
 * ModifiedTerm. Delete refuses the current term, asks for confirmation, deletes the Term and then
 * drops its row. Every handler shows any exception's message in an error box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using School.DomainClasses;
using RALVORIA.UI;

namespace School.UI
{
    /// <summary>
    /// Lists the school's terms; adds and edits them through frmTerm.
    /// </summary>
    public class frmTermList : Form
    {
        private Button btnDelete;
        private Button btnInsert;
        private Button btnUpdate;
        private GListView gListView1;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Set once by the constructor. It supplies the term list and is handed to frmTerm for new
        /// terms, and its SCurrentTerm decides which row may not be deleted.
        /// </summary>
        private DomainClasses.School theschool;

        public frmTermList(DomainClasses.School school)
        {
            InitializeComponent();
            theschool = school;
        }

        private void frmTermList_Load(object sender, EventArgs e)
        {
            try
            {
                List<Term> termList = theschool.GetAllTerms();
                gListView1.SuspendListLayout();
                foreach (Term term in termList)
                    gListView1.AddItem(false, term, term.TName, term.TYear);
            }
            catch (Exception exception)
            {
                FMessageBox.ShowError(exception.Message);
            }
            // Outside the try, so the list layout is resumed whether the loading loop finishes or
            // throws.
            gListView1.ResumeListLayout();
        }

        private void btnInsert_Click(object sender, EventArgs e)
        {
            try
            {
                frmTerm frmTerm = new frmTerm(theschool);
                frmTerm.ShowDialog();
                // A row is added only when the dialog leaves a non-null ModifiedTerm.
                if (frmTerm.ModifiedTerm != null)
                    gListView1.AddItem(true, frmTerm.ModifiedTerm, frmTerm.ModifiedTerm.TName, frmTerm.ModifiedTerm.TYear);
                // ShowDialog does not dispose the form when it closes, so it is disposed here,
                // after ModifiedTerm has been read.
                frmTerm.Dispose();
            }
            catch (Exception exception)
            {
                FMessageBox.ShowError(exception.Message);
            }
        }

        /// <summary>
        /// Also runs on a double-click in the list, as wired in InitializeComponent.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                if (gListView1.SelectedItem != null)
                {
                    frmTerm frmTerm = new frmTerm(gListView1.SelectedItem.Tag as Term);
                    frmTerm.ShowDialog();
                    gListView1.UpdateSelectedItem(frmTerm.ModifiedTerm, frmTerm.ModifiedTerm.TName, frmTerm.ModifiedTerm.TYear);
                    frmTerm.Dispose();
                }
                else
                    FMessageBox.ShowWarning("ابتدا یک ردیف را انتخاب کنید.");
            }
            catch (Exception exception)
            {
                FMessageBox.ShowError(exception.Message);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (gListView1.SelectedItem != null)
                {
                    // The school keeps the current term's tID, and a start finds no term for a deleted one.
                    if (theschool.SCurrentTerm != null && (gListView1.SelectedItem.Tag as Term).TID == theschool.SCurrentTerm.TID)
                        FMessageBox.ShowWarning("ترم جاری قابل حذف نیست.");
                    else if (FMessageBox.ShowQuestion("آيا مطمئن هستيد؟") == DialogResult.Yes)
                    {
                        (gListView1.SelectedItem.Tag as Term).Delete();
                        // The row is removed only after Term.Delete returns. If the database
                        // refuses, for example for a term that still has courses, the exception
                        // skips this line and the row stays.
                        gListView1.DeleteSelectedItem();
                    }
                }
                else
                    FMessageBox.ShowWarning("ابتدا یک ردیف را انتخاب کنید.");
            }
            catch (Exception exception)
            {
                FMessageBox.ShowError(exception.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            RALVORIA.UI.GListViewButton gListViewButton1 = new RALVORIA.UI.GListViewButton();
            RALVORIA.UI.GListViewButton gListViewButton2 = new RALVORIA.UI.GListViewButton();
            RALVORIA.UI.GListViewButton gListViewButton3 = new RALVORIA.UI.GListViewButton();
            RALVORIA.UI.GListViewButton gListViewButton4 = new RALVORIA.UI.GListViewButton();
            RALVORIA.UI.GListViewButton gListViewButton5 = new RALVORIA.UI.GListViewButton();
            RALVORIA.UI.GListViewColumn gListViewColumn1 = new RALVORIA.UI.GListViewColumn();
            RALVORIA.UI.GListViewColumn gListViewColumn2 = new RALVORIA.UI.GListViewColumn();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnInsert = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.gListView1 = new RALVORIA.UI.GListView();
            this.SuspendLayout();
            this.btnDelete.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnDelete.Location = new System.Drawing.Point(174, 327);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 27);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Text = "حذف";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.btnInsert.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnInsert.Location = new System.Drawing.Point(12, 327);
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Size = new System.Drawing.Size(75, 27);
            this.btnInsert.TabIndex = 1;
            this.btnInsert.Text = "اضافه";
            this.btnInsert.UseVisualStyleBackColor = true;
            this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
            this.btnUpdate.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnUpdate.Location = new System.Drawing.Point(93, 327);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(75, 27);
            this.btnUpdate.TabIndex = 2;
            this.btnUpdate.Text = "ويرايش";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            this.gListView1.AlternateColor = System.Drawing.Color.Empty;
            this.gListView1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.gListView1.BackColorFixed = System.Drawing.SystemColors.ButtonFace;
            gListViewButton1.ButtonType = RALVORIA.UI.GListViewButton.ButtonTypeEnum.NavigationButton;
            gListViewButton2.ButtonType = RALVORIA.UI.GListViewButton.ButtonTypeEnum.FindButton;
            gListViewButton3.ButtonType = RALVORIA.UI.GListViewButton.ButtonTypeEnum.FilterButton;
            gListViewButton4.ButtonType = RALVORIA.UI.GListViewButton.ButtonTypeEnum.RemoveFilterButton;
            gListViewButton5.ButtonType = RALVORIA.UI.GListViewButton.ButtonTypeEnum.PrintButton;
            this.gListView1.Buttons.Add(gListViewButton1);
            this.gListView1.Buttons.Add(gListViewButton2);
            this.gListView1.Buttons.Add(gListViewButton3);
            this.gListView1.Buttons.Add(gListViewButton4);
            this.gListView1.Buttons.Add(gListViewButton5);
            gListViewColumn1.Index = 0;
            gListViewColumn1.State = RALVORIA.UI.GListViewColumn.ColumnState.Normal;
            gListViewColumn1.Text = "ترم";
            gListViewColumn1.Width = 120;
            gListViewColumn2.Index = 1;
            gListViewColumn2.State = RALVORIA.UI.GListViewColumn.ColumnState.Normal;
            gListViewColumn2.Text = "سال تحصيلی";
            gListViewColumn2.Width = 120;
            this.gListView1.Columns.Add(gListViewColumn1);
            this.gListView1.Columns.Add(gListViewColumn2);
            this.gListView1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.gListView1.ListBackColor = System.Drawing.Color.White;
            this.gListView1.Location = new System.Drawing.Point(12, 12);
            this.gListView1.Name = "gListView1";
            this.gListView1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.gListView1.SelectedItem = null;
            this.gListView1.SelectionColor = System.Drawing.SystemColors.Highlight;
            this.gListView1.ShowFilterRow = true;
            this.gListView1.Size = new System.Drawing.Size(416, 309);
            this.gListView1.TabIndex = 0;
            this.gListView1.ListDoubleClick += new System.EventHandler(this.btnUpdate_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 365);
            this.Controls.Add(this.gListView1);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnInsert);
            this.Controls.Add(this.btnUpdate);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.Name = "frmTermList";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ليست ترم های تحصيلی";
            this.Load += new System.EventHandler(this.frmTermList_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
