/*
 * Checks, toggles or unchecks a range of the list's displayed rows, given as 1-based inclusive
 * numbers. The constructor prefills the range from the selected row to the last row. button1_Click
 * validates the range, then applies the checked radio button's action to each row and refreshes
 * the list once at the end.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RALVORIA.UI;

namespace RALVORIA.UI
{
    /// <summary>
    /// Creates object to select a range of list view
    /// </summary>
    internal class frmSelectRange : Form
    {
        private GListView listView;
        private Label label1;
        private TextBox txtFrom;
        private Label label2;
        private TextBox txtTo;
        private Button button1;
        private Button button2;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private RadioButton radioButton3;
        private IContainer components = null;

        /// <summary>
        /// Creates object to select a range of list view
        /// </summary>
        /// <param name="listView">List view</param>
        public frmSelectRange(GListView listView)
        {
            InitializeComponent();
            this.listView = listView;
            // SelectedItemIndex is 0-based and -1 when nothing is selected, so the box shows the
            // 1-based row number, or 1 when there is no selection.
            if (listView.SelectedItemIndex != -1)
                txtFrom.Text = listView.SelectedItemIndex + 1 + "";

            else
                txtFrom.Text = "1";
            txtTo.Text = listView.GetDisplayItems().Count + "";
        }

        private void button1_Click(object sender, EventArgs e)
        {
            int To, From;

            #region ErrorChecking
            // A non-numeric entry and a value below 1 land in the same catch, so both give the
            // same error and leave the dialog open.
            try
            {
                From = int.Parse(txtFrom.Text);
                if (From < 1)
                    throw new Exception();
            }
            catch
            {
                FMessageBox.ShowError("مقدار فیلد 'از' غیرمجاز است.");
                return;
            }
            try
            {
                To = int.Parse(txtTo.Text);
                if (To < 1)
                    throw new Exception();
            }
            catch
            {
                FMessageBox.ShowError("مقدار فیلد 'تا' غیرمجاز است.");
                return;
            }

            // Together these checks hold 1 ≤ From ≤ To ≤ row count before any row changes; an
            // empty list always fails at the From check.
            if (From > To)
            {
                FMessageBox.ShowError("عدد شروع بازه باید کوچکتر از عدد پایان بازه باشد.");
                return;
            }
            if (From > listView.GetDisplayItems().Count)
            {
                FMessageBox.ShowError("عدد شروع بازه باید کوچکتر از تعداد ردیفهای لیست باشد.");
                return;
            }
            if (To > listView.GetDisplayItems().Count)
            {
                FMessageBox.ShowError("عدد پایان بازه باید کوچکتر از تعداد ردیفهای لیست باشد.");
                return;
            }

            #endregion

            // Check or uncheck list rows
            List<GListViewItem> lvis = listView.GetDisplayItems();
            // Shift to 0-based indices with To inclusive, so From 3 and To 5 visit indices 2, 3
            // and 4. The radio buttons share one container, so only one action applies to each
            // row.
            for (int i = From - 1; i < To; i++)
            {
                if (radioButton1.Checked)
                    lvis[i].Checked = true;
                if (radioButton2.Checked)
                    lvis[i].Checked = !lvis[i].Checked;
                if (radioButton3.Checked)
                    lvis[i].Checked = false;
            }

            listView.Refresh();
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

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSelectRange));
            this.label1 = new Label();
            this.txtFrom = new TextBox();
            this.label2 = new Label();
            this.txtTo = new TextBox();
            this.button2 = new Button();
            this.button1 = new Button();
            this.radioButton1 = new RadioButton();
            this.radioButton2 = new RadioButton();
            this.radioButton3 = new RadioButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(247, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(18, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "از:";
            // 
            // txtFrom
            // 
            this.txtFrom.Location = new Point(141, 12);
            this.txtFrom.Name = "txtFrom";
            this.txtFrom.Size = new Size(100, 21);
            this.txtFrom.TabIndex = 0;
            this.txtFrom.Text = "1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(118, 15);
            this.label2.Name = "label2";
            this.label2.Size = new Size(17, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "تا:";
            // 
            // txtTo
            // 
            this.txtTo.Location = new Point(12, 12);
            this.txtTo.Name = "txtTo";
            this.txtTo.Size = new Size(100, 21);
            this.txtTo.TabIndex = 1;
            // 
            // button2
            // 
            this.button2.DialogResult = DialogResult.Cancel;
            this.button2.Image = ((Image)(resources.GetObject("button2.Image")));
            this.button2.ImageAlign = ContentAlignment.MiddleRight;
            this.button2.Location = new Point(93, 119);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 23);
            this.button2.TabIndex = 6;
            this.button2.Text = "انصراف";
            this.button2.TextAlign = ContentAlignment.MiddleLeft;
            this.button2.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Image = ((Image)(resources.GetObject("button1.Image")));
            this.button1.ImageAlign = ContentAlignment.MiddleRight;
            this.button1.Location = new Point(12, 119);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 5;
            this.button1.Text = "انتخاب";
            this.button1.TextAlign = ContentAlignment.MiddleLeft;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new Point(163, 44);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new Size(78, 17);
            this.radioButton1.TabIndex = 2;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "انتخاب همه";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new Point(148, 67);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new Size(93, 17);
            this.radioButton2.TabIndex = 3;
            this.radioButton2.Text = "انتخاب معکوس";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new Point(143, 90);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new Size(98, 17);
            this.radioButton3.TabIndex = 4;
            this.radioButton3.Text = "انتخاب هیچکدام";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // frmSelectRange
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.button2;
            this.ClientSize = new Size(271, 154);
            this.Controls.Add(this.radioButton3);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.txtTo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtFrom);
            this.Controls.Add(this.label1);
            this.Font = new Font("Tahoma", 8.25F);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "frmSelectRange";
            this.RightToLeft = RightToLeft.Yes;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "انتخاب بازه";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
