/*
 * Shows every major of a school in a filterable list and lets the user add, edit, delete or pick
 * one. Each row carries its Major in Tag. MajorFields turns a major into the row's column values,
 * so load, insert and edit all fill rows the same way. Adding and editing open frmMajor modally
 * and copy its ModifiedMajor back into the list. Deleting removes the record first and the row
 * after it. In select mode, double-click, OnSelect and the select button all end in
 * btnSelect_Click.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using School.DomainClasses;
using RALVORIA.UI;

namespace School.UI
{
    /// <summary>
    /// Lists the majors; adds and edits them through frmMajor. Opened with select true it is a
    /// picker: choosing a row closes it with DialogResult.OK and the row's major in SelectedMajor.
    /// </summary>
    public class frmMajorList : Form
    {
        private Button btnDelete;
        private Button btnInsert;
        private Button btnUpdate;
        private Button btnSelect;
        private GListView gListView1;
        private System.ComponentModel.IContainer components = null;
        private DomainClasses.School theschool;
        /// <summary>
        /// Set only by btnSelect_Click, so it stays null if the list closes any other way.
        /// </summary>
        private Major selectedMajor;

        public Major SelectedMajor
        {
            get { return selectedMajor; }
        }

        public frmMajorList(DomainClasses.School school, bool select)
        {
            InitializeComponent();
            theschool = school;
            // Double-click either selects (picker mode) or opens the editor, just as the edit
            // button does.
            if (select)
            {
                btnSelect.Visible = true;
                gListView1.OnDoubleClickOccured = GListView.OnDoubleClickEnum.DoSelect;
            }
            else
                gListView1.ListDoubleClick += new EventHandler(btnUpdate_Click);
        }

        private void frmMajorList_Load(object sender, EventArgs e)
        {
            try
            {
                List<Major> majorList = theschool.GetAllMajors();
                gListView1.SuspendListLayout();
                foreach (Major major in majorList)
                    gListView1.AddItem(false, major, MajorFields(major));
            }
            catch (Exception exception)
            {
                FMessageBox.ShowError(exception.Message);
            }
            // Placed outside the try so the list layout resumes even when loading the majors
            // throws.
            gListView1.ResumeListLayout();
        }

        private void btnInsert_Click(object sender, EventArgs e)
        {
            try
            {
                frmMajor frmMajor = new frmMajor(theschool);
                frmMajor.ShowDialog();
                // A cancelled add leaves ModifiedMajor null, so no row is added.
                if (frmMajor.ModifiedMajor != null)
                    gListView1.AddItem(true, frmMajor.ModifiedMajor, MajorFields(frmMajor.ModifiedMajor));
                frmMajor.Dispose();
            }
            catch (Exception exception)
            {
                FMessageBox.ShowError(exception.Message);
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                if (gListView1.SelectedItem != null)
                {
                    frmMajor frmMajor = new frmMajor(gListView1.SelectedItem.Tag as Major);
                    frmMajor.ShowDialog();
                    // In edit mode ModifiedMajor is the row's own major even after a cancel, so
                    // the row is simply rewritten with that object's current values.
                    gListView1.UpdateSelectedItem(frmMajor.ModifiedMajor, MajorFields(frmMajor.ModifiedMajor));
                    frmMajor.Dispose();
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
                    // After confirmation, the major's Delete runs before DeleteSelectedItem. If
                    // Delete throws, the catch shows the error and the row stays in the list.
                    if (FMessageBox.ShowQuestion("آيا مطمئن هستيد؟") == DialogResult.Yes)
                    {
                        (gListView1.SelectedItem.Tag as Major).Delete();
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

        private void btnSelect_Click(object sender, EventArgs e)
        {
            if (gListView1.SelectedItem != null)
            {
                selectedMajor = gListView1.SelectedItem.Tag as Major;
                // OK tells the caller that SelectedMajor now holds the picked major.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
                FMessageBox.ShowWarning("ابتدا یک ردیف را انتخاب کنید.");
        }

        private object[] MajorFields(Major major)
        {
            // The order must match the twelve column indexes 0 to 11. The second column shows
            // GetMajorCode rather than MStandardNo.
            return new object[] { major.MName, major.GetMajorCode(), major.MMinEducation,
                major.MTheoricalDuration, major.MOperableDuration, major.MObserveDuration, major.MProjectDuration,
                major.MStartValidationDate, major.MEndValidationDate, major.MPreCourse, major.MDaraje, major.MDescription };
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
            RALVORIA.UI.GListViewColumn gListViewColumn3 = new RALVORIA.UI.GListViewColumn();
            RALVORIA.UI.GListViewColumn gListViewColumn4 = new RALVORIA.UI.GListViewColumn();
            RALVORIA.UI.GListViewColumn gListViewColumn5 = new RALVORIA.UI.GListViewColumn();
            RALVORIA.UI.GListViewColumn gListViewColumn6 = new RALVORIA.UI.GListViewColumn();
            RALVORIA.UI.GListViewColumn gListViewColumn7 = new RALVORIA.UI.GListViewColumn();
            RALVORIA.UI.GListViewColumn gListViewColumn8 = new RALVORIA.UI.GListViewColumn();
            RALVORIA.UI.GListViewColumn gListViewColumn9 = new RALVORIA.UI.GListViewColumn();
            RALVORIA.UI.GListViewColumn gListViewColumn10 = new RALVORIA.UI.GListViewColumn();
            RALVORIA.UI.GListViewColumn gListViewColumn11 = new RALVORIA.UI.GListViewColumn();
            RALVORIA.UI.GListViewColumn gListViewColumn12 = new RALVORIA.UI.GListViewColumn();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnInsert = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnSelect = new System.Windows.Forms.Button();
            this.gListView1 = new RALVORIA.UI.GListView();
            this.SuspendLayout();
            this.btnDelete.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnDelete.Location = new System.Drawing.Point(174, 437);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 27);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Text = "حذف";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.btnInsert.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnInsert.Location = new System.Drawing.Point(12, 437);
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Size = new System.Drawing.Size(75, 27);
            this.btnInsert.TabIndex = 1;
            this.btnInsert.Text = "اضافه";
            this.btnInsert.UseVisualStyleBackColor = true;
            this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
            this.btnUpdate.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnUpdate.Location = new System.Drawing.Point(93, 437);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(75, 27);
            this.btnUpdate.TabIndex = 2;
            this.btnUpdate.Text = "ويرايش";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            this.btnSelect.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnSelect.Location = new System.Drawing.Point(661, 437);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(75, 27);
            this.btnSelect.TabIndex = 4;
            this.btnSelect.Text = "انتخاب";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Visible = false;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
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
            gListViewColumn1.Text = "نام رشته";
            gListViewColumn1.Width = 150;
            gListViewColumn2.Index = 1;
            gListViewColumn2.ItemsAlignment = System.Drawing.StringAlignment.Far;
            gListViewColumn2.ItemsRightToLeft = System.Windows.Forms.RightToLeft.No;
            gListViewColumn2.State = RALVORIA.UI.GListViewColumn.ColumnState.Normal;
            gListViewColumn2.Text = "شماره استاندارد";
            gListViewColumn2.Width = 100;
            gListViewColumn3.Index = 2;
            gListViewColumn3.State = RALVORIA.UI.GListViewColumn.ColumnState.Normal;
            gListViewColumn3.Text = "حداقل تحصيلات";
            gListViewColumn3.Width = 100;
            gListViewColumn4.Index = 3;
            gListViewColumn4.State = RALVORIA.UI.GListViewColumn.ColumnState.Normal;
            gListViewColumn4.Text = "ساعت آموزش نظری";
            gListViewColumn4.Width = 100;
            gListViewColumn5.Index = 4;
            gListViewColumn5.State = RALVORIA.UI.GListViewColumn.ColumnState.Normal;
            gListViewColumn5.Text = "ساعت آموزش عملی";
            gListViewColumn5.Width = 100;
            gListViewColumn6.Index = 5;
            gListViewColumn6.State = RALVORIA.UI.GListViewColumn.ColumnState.Normal;
            gListViewColumn6.Text = "ساعت کارورزی";
            gListViewColumn6.Width = 80;
            gListViewColumn7.Index = 6;
            gListViewColumn7.State = RALVORIA.UI.GListViewColumn.ColumnState.Normal;
            gListViewColumn7.Text = "ساعت پروژه";
            gListViewColumn7.Width = 80;
            gListViewColumn8.Index = 7;
            gListViewColumn8.State = RALVORIA.UI.GListViewColumn.ColumnState.Normal;
            gListViewColumn8.Text = "تاريخ شروع اعتبار";
            gListViewColumn8.Width = 100;
            gListViewColumn9.Index = 8;
            gListViewColumn9.State = RALVORIA.UI.GListViewColumn.ColumnState.Normal;
            gListViewColumn9.Text = "تاريخ پايان اعتبار";
            gListViewColumn9.Width = 100;
            gListViewColumn10.Index = 9;
            gListViewColumn10.State = RALVORIA.UI.GListViewColumn.ColumnState.Normal;
            gListViewColumn10.Text = "پيش نياز";
            gListViewColumn10.Width = 100;
            gListViewColumn11.Index = 10;
            gListViewColumn11.State = RALVORIA.UI.GListViewColumn.ColumnState.Normal;
            gListViewColumn11.Text = "درجه";
            gListViewColumn11.Width = 60;
            gListViewColumn12.Index = 11;
            gListViewColumn12.State = RALVORIA.UI.GListViewColumn.ColumnState.Normal;
            gListViewColumn12.Text = "توضيحات";
            gListViewColumn12.Width = 150;
            this.gListView1.Columns.Add(gListViewColumn1);
            this.gListView1.Columns.Add(gListViewColumn2);
            this.gListView1.Columns.Add(gListViewColumn3);
            this.gListView1.Columns.Add(gListViewColumn4);
            this.gListView1.Columns.Add(gListViewColumn5);
            this.gListView1.Columns.Add(gListViewColumn6);
            this.gListView1.Columns.Add(gListViewColumn7);
            this.gListView1.Columns.Add(gListViewColumn8);
            this.gListView1.Columns.Add(gListViewColumn9);
            this.gListView1.Columns.Add(gListViewColumn10);
            this.gListView1.Columns.Add(gListViewColumn11);
            this.gListView1.Columns.Add(gListViewColumn12);
            this.gListView1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.gListView1.ListBackColor = System.Drawing.Color.White;
            this.gListView1.Location = new System.Drawing.Point(12, 12);
            this.gListView1.Name = "gListView1";
            this.gListView1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.gListView1.SelectedItem = null;
            this.gListView1.SelectionColor = System.Drawing.SystemColors.Highlight;
            this.gListView1.ShowFilterRow = true;
            this.gListView1.Size = new System.Drawing.Size(724, 419);
            this.gListView1.TabIndex = 0;
            this.gListView1.OnSelect += new System.EventHandler(this.btnSelect_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(748, 475);
            this.Controls.Add(this.gListView1);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnInsert);
            this.Controls.Add(this.btnUpdate);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.Name = "frmMajorList";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ليست رشته ها";
            this.Load += new System.EventHandler(this.frmMajorList_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
