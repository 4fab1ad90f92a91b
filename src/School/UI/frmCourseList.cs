/*
 * A form that lists one term's courses in an eight-column grid and lets the user add, edit or
 * delete them. Load fills the grid from the term. Insert and edit open a course dialog and, when
 * it returns a course, either add a row or rewrite the selected row. Delete removes the course and
 * then its row. Each row's Tag holds its Course, which edit and delete read back, and
 * double-clicking a row runs the edit handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using School.DomainClasses;
using RALVORIA.UI;

namespace School.UI
{
    public class frmCourseList : Form
    {
        private Button btnDelete;
        private Button btnInsert;
        private Button btnUpdate;
        private GListView gListView1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(frmCourseList));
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
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnInsert = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.gListView1 = new RALVORIA.UI.GListView();
            this.SuspendLayout();
            this.btnDelete.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnDelete.Image = (System.Drawing.Image)resources.GetObject("btnDelete.Image");
            this.btnDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDelete.Location = new System.Drawing.Point(174, 437);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 27);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Text = "حذف";
            this.btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.btnInsert.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnInsert.Image = (System.Drawing.Image)resources.GetObject("btnInsert.Image");
            this.btnInsert.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnInsert.Location = new System.Drawing.Point(12, 437);
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Size = new System.Drawing.Size(75, 27);
            this.btnInsert.TabIndex = 1;
            this.btnInsert.Text = "اضافه";
            this.btnInsert.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnInsert.UseVisualStyleBackColor = true;
            this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
            this.btnUpdate.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnUpdate.Image = (System.Drawing.Image)resources.GetObject("btnUpdate.Image");
            this.btnUpdate.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnUpdate.Location = new System.Drawing.Point(93, 437);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(75, 27);
            this.btnUpdate.TabIndex = 2;
            this.btnUpdate.Text = "ويرايش";
            this.btnUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            gListViewColumn1.Text = "نام مهارت";
            gListViewColumn1.Width = 150;
            gListViewColumn2.Index = 1;
            gListViewColumn2.ItemsAlignment = System.Drawing.StringAlignment.Far;
            gListViewColumn2.ItemsRightToLeft = System.Windows.Forms.RightToLeft.No;
            gListViewColumn2.State = RALVORIA.UI.GListViewColumn.ColumnState.Normal;
            gListViewColumn2.Text = "شماره استاندارد";
            gListViewColumn2.Width = 100;
            gListViewColumn3.Index = 2;
            gListViewColumn3.State = RALVORIA.UI.GListViewColumn.ColumnState.Normal;
            gListViewColumn3.Text = "مدت آموزش";
            gListViewColumn3.Width = 80;
            gListViewColumn4.Index = 3;
            gListViewColumn4.State = RALVORIA.UI.GListViewColumn.ColumnState.Normal;
            gListViewColumn4.Text = "مدت آموزش در هفته";
            gListViewColumn4.Width = 100;
            gListViewColumn5.Index = 4;
            gListViewColumn5.State = RALVORIA.UI.GListViewColumn.ColumnState.Normal;
            gListViewColumn5.Text = "تاریخ شروع آموزش";
            gListViewColumn5.Width = 100;
            gListViewColumn6.Index = 5;
            gListViewColumn6.State = RALVORIA.UI.GListViewColumn.ColumnState.Normal;
            gListViewColumn6.Text = "تاریخ پایان آموزش";
            gListViewColumn6.Width = 100;
            gListViewColumn7.Index = 6;
            gListViewColumn7.State = RALVORIA.UI.GListViewColumn.ColumnState.Normal;
            gListViewColumn7.Text = "تاریخ آزمون کتبی";
            gListViewColumn7.Width = 100;
            gListViewColumn8.Index = 7;
            gListViewColumn8.State = RALVORIA.UI.GListViewColumn.ColumnState.Normal;
            gListViewColumn8.Text = "تاریخ آزمون عملی";
            gListViewColumn8.Width = 100;
            this.gListView1.Columns.Add(gListViewColumn1);
            this.gListView1.Columns.Add(gListViewColumn2);
            this.gListView1.Columns.Add(gListViewColumn3);
            this.gListView1.Columns.Add(gListViewColumn4);
            this.gListView1.Columns.Add(gListViewColumn5);
            this.gListView1.Columns.Add(gListViewColumn6);
            this.gListView1.Columns.Add(gListViewColumn7);
            this.gListView1.Columns.Add(gListViewColumn8);
            this.gListView1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.gListView1.ListBackColor = System.Drawing.Color.White;
            this.gListView1.Location = new System.Drawing.Point(12, 12);
            this.gListView1.Name = "gListView1";
            this.gListView1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.gListView1.SelectedItem = null;
            this.gListView1.SelectionColor = System.Drawing.SystemColors.Highlight;
            this.gListView1.ShowFilterRow = true;
            this.gListView1.Size = new System.Drawing.Size(724, 419);
            this.gListView1.TabIndex = 36;
            this.gListView1.ListDoubleClick += new System.EventHandler(this.btnUpdate_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(748, 475);
            this.Controls.Add(this.gListView1);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnInsert);
            this.Controls.Add(this.btnUpdate);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Name = "frmCourseList";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ليست دوره های آموزشی";
            this.Load += new System.EventHandler(this.frmCourseList_Load);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The term passed to the constructor supplies the list of courses at load and is handed to
        /// the dialog when adding a course.
        /// </summary>
        private DomainClasses.Term Term;

        public frmCourseList(Term term)
        {
            InitializeComponent();
            this.Term = term;
        }

        private void frmCourseList_Load(object sender, EventArgs e)
        {

            this.WindowState = FormWindowState.Maximized;
            try
            {
                List<Course> listCourse = this.Term.GetAllCourses();
                gListView1.SuspendListLayout();
                for (int i = 0; i < listCourse.Count; i++)
                    AddCourseToListView(listCourse[i]);
            }
            catch (Exception exception)
            {
                FMessageBox.ShowError(exception.Message);
            }

            // This sits outside the try, so the grid's layout resumes whether or not loading the
            // courses threw.
            gListView1.ResumeListLayout();
        }

        private void btnInsert_Click(object sender, EventArgs e)
        {
            try
            {
                // A new course is created in this list's term; the edit dialog instead receives
                // the selected course.
                frmCourse frmCourse = new frmCourse(this.Term);
                frmCourse.ShowDialog();
                // A null ModifiedCourse leaves the grid unchanged. Otherwise exactly one row is
                // appended.
                if (frmCourse.ModifiedCourse != null)
                    AddCourseToListView(frmCourse.ModifiedCourse);
                frmCourse.Dispose();
            }
            catch (Exception exception)
            {
                FMessageBox.ShowError(exception.Message);
            }
        }

        /// <summary>
        /// Also wired to the grid's ListDoubleClick event, so double-clicking a row edits it just
        /// like this button.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                if (gListView1.SelectedItem != null)
                {
                    frmCourse frmCourse = new frmCourse(gListView1.SelectedItem.Tag as Course);
                    frmCourse.ShowDialog();
                    if (frmCourse.ModifiedCourse != null)
                        UpdateCourseInList(frmCourse.ModifiedCourse, gListView1.SelectedItem);
                    frmCourse.Dispose();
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
                    if (FMessageBox.ShowQuestion("آيا مطمئن هستيد؟") == DialogResult.Yes)
                    {
                        (gListView1.SelectedItem.Tag as Course).Delete();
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

        /// <summary>
        /// Cell values are passed in the grid's column order (index 0 to 7), and the Course itself
        /// becomes the row's Tag.
        /// </summary>
        private void AddCourseToListView(Course NewCourse)
        {
            gListView1.AddItem(true, NewCourse,
                 NewCourse.CMajor.MName,
                 NewCourse.CMajor.GetMajorCode(),
                 NewCourse.CCourseDuration,
                 NewCourse.CWeeklyDuration,
                 NewCourse.CStartDate,
                 NewCourse.CEndDate,
                 NewCourse.CSecondTheoricalDate,
                 NewCourse.CSecondOperableDate);
        }

        /// <summary>
        /// Sub-item indices 0 to 7 mirror the argument order in AddCourseToListView. Replacing Tag
        /// makes later edits and deletes use the returned course. Refresh redraws the grid with the
        /// new cell values.
        /// </summary>
        private void UpdateCourseInList(Course c, GListViewItem item)
        {
            item.Tag = c;
            item.SubItems[0] = c.CMajor.MName;
            item.SubItems[1] = c.CMajor.GetMajorCode();
            item.SubItems[2] = c.CCourseDuration;
            item.SubItems[3] = c.CWeeklyDuration;
            item.SubItems[4] = c.CStartDate;
            item.SubItems[5] = c.CEndDate;
            item.SubItems[6] = c.CSecondTheoricalDate;
            item.SubItems[7] = c.CSecondOperableDate;
            gListView1.Refresh();
        }
    }
}
