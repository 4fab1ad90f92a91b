/*
 * Edits the filter list of a GListViewFilterManager in a dialog. The constructor fills the column
 * and comparison lists and copies the manager's current filters into the list box. Add and Delete
 * change only the list box; nothing reaches the manager until the apply button replaces its
 * Filters with the list box contents and sets the result to OK. A new first filter is given -1 as
 * its logical operator, while later ones carry the index chosen in the And/Or box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;

namespace RALVORIA.UI
{
    class frmFilter : System.Windows.Forms.Form
    {
        #region Objects

        private GListViewFilterManager filterManager;
        #endregion
        #region Forms object
        private System.Windows.Forms.ComboBox cmbColumn;
        private System.Windows.Forms.TextBox txtCriteria;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ComboBox cmbFlag;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Label label1;
        private ComboBox cmbAndOr;
        private Button btnDelete;
        private Button button1;
        private Button button3;
        private System.ComponentModel.IContainer components = null;
        
        #endregion
        #region Constructors

        public frmFilter(GListViewFilterManager filterManager)
		{
			InitializeComponent();
            cmbAndOr.SelectedIndex = 0;
            cmbAndOr.Enabled = false;

			this.filterManager=filterManager;
			foreach(GListViewColumn c in filterManager.GetListView().Columns)
			{
				cmbColumn.Items.Add(c.Text);
			}

			if(cmbColumn.Items.Count>0)
				cmbColumn.SelectedIndex=0;

			// The twelve comparison names come from throwaway Filter objects built with flags 0 to
			// 11. A combo index is therefore the flag number passed to each new Filter, and index
			// 4 is selected at start.
			for(int i=0;i<12;i++)
			{
                GListViewFilterManager.Filter f = new GListViewFilterManager.Filter(null, "", true, i,0);
				cmbFlag.Items.Add(f.GetFlagName());
			}
			cmbFlag.SelectedIndex=4;

            foreach (GListViewFilterManager.Filter f in filterManager.Filters)
            {
                listBox1.Items.Add(f);
            }

            cmbAndOr.Enabled = listBox1.Items.Count > 0;
        }


        #endregion

        #region Events

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (cmbColumn.SelectedIndex == -1)
            {
                UI.FMessageBox.ShowInformation("ستون را انتخاب کنید.");
                cmbColumn.Focus();
                return;
            }
            // The column is taken by position, which works because cmbColumn was filled in the
            // same order as Columns.
            GListViewColumn col = filterManager.GetListView().Columns[cmbColumn.SelectedIndex];

            GListViewFilterManager.Filter filter;

            if (listBox1.Items.Count == 0)
                filter = new GListViewFilterManager.Filter(col,txtCriteria.Text,false,cmbFlag.SelectedIndex,-1);
            else
                filter = new GListViewFilterManager.Filter(col, txtCriteria.Text, false, cmbFlag.SelectedIndex, cmbAndOr.SelectedIndex);

            cmbAndOr.Enabled = true;
            listBox1.Items.Add(filter);
        }

        #endregion

        private void button1_Click(object sender, EventArgs e)
        {
            filterManager.Filters.Clear();
            foreach (GListViewFilterManager.Filter item in listBox1.Items)
                filterManager.Filters.Add(item);

            this.DialogResult = DialogResult.OK;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (listBox1.SelectedIndex == -1)
            {
                UI.FMessageBox.ShowInformation("یک ردیف را انتخاب کنید.");
                listBox1.Focus();
                return;
            }

            int si = listBox1.SelectedIndex;
            
            listBox1.Items.RemoveAt(si);
            
            if (si == 0 && listBox1.Items.Count > 0)
            {
                GListViewFilterManager.Filter f = listBox1.Items[0] as GListViewFilterManager.Filter;
                // Removing the first row makes the next one first, so its operator is reset to -1
                // and the item is stored back into Items[0].
                f.logicalOperator = -1;
                listBox1.Items[0] = f;
            }
            cmbAndOr.Enabled = listBox1.Items.Count > 0;
        }

        private void button3_Click(object sender, EventArgs e)
        {
            listBox1.Items.Clear();
            // Emptying the list and then applying leaves the manager with no filters and sets the
            // result to OK.
            button1_Click(null,null);
        }

        private void frmFilter_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so the form sees Escape even when a
            // control has focus.
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        #region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFilter));
            this.cmbColumn = new System.Windows.Forms.ComboBox();
            this.txtCriteria = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.cmbFlag = new System.Windows.Forms.ComboBox();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbAndOr = new System.Windows.Forms.ComboBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cmbColumn
            // 
            this.cmbColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbColumn.FormattingEnabled = true;
            this.cmbColumn.Location = new System.Drawing.Point(319, 12);
            this.cmbColumn.Name = "cmbColumn";
            this.cmbColumn.Size = new System.Drawing.Size(149, 21);
            this.cmbColumn.TabIndex = 1;
            // 
            // txtCriteria
            // 
            this.txtCriteria.Location = new System.Drawing.Point(12, 12);
            this.txtCriteria.Name = "txtCriteria";
            this.txtCriteria.Size = new System.Drawing.Size(210, 21);
            this.txtCriteria.TabIndex = 3;
            // 
            // btnAdd
            // 
            this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
            this.btnAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAdd.Location = new System.Drawing.Point(12, 39);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 26);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "اضافه";
            this.btnAdd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // cmbFlag
            // 
            this.cmbFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFlag.FormattingEnabled = true;
            this.cmbFlag.Location = new System.Drawing.Point(228, 12);
            this.cmbFlag.Name = "cmbFlag";
            this.cmbFlag.Size = new System.Drawing.Size(85, 21);
            this.cmbFlag.TabIndex = 2;
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.IntegralHeight = false;
            this.listBox1.Location = new System.Drawing.Point(12, 71);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(529, 122);
            this.listBox1.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(460, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "فیلترهای موجود";
            // 
            // cmbAndOr
            // 
            this.cmbAndOr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAndOr.FormattingEnabled = true;
            this.cmbAndOr.Items.AddRange(new object[] {
            "و",
            "یا"});
            this.cmbAndOr.Location = new System.Drawing.Point(474, 12);
            this.cmbAndOr.Name = "cmbAndOr";
            this.cmbAndOr.Size = new System.Drawing.Size(67, 21);
            this.cmbAndOr.TabIndex = 0;
            // 
            // btnDelete
            // 
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDelete.Location = new System.Drawing.Point(93, 39);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 26);
            this.btnDelete.TabIndex = 6;
            this.btnDelete.Text = "حذف";
            this.btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // button1
            // 
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button1.Location = new System.Drawing.Point(12, 199);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(91, 26);
            this.button1.TabIndex = 7;
            this.button1.Text = "اعمال فیلتر";
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button3
            // 
            this.button3.Image = ((System.Drawing.Image)(resources.GetObject("button3.Image")));
            this.button3.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button3.Location = new System.Drawing.Point(109, 199);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(91, 26);
            this.button3.TabIndex = 8;
            this.button3.Text = "حذف فیلتر";
            this.button3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // frmFilter
            // 
            this.AcceptButton = this.btnAdd;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(553, 237);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.txtCriteria);
            this.Controls.Add(this.cmbAndOr);
            this.Controls.Add(this.cmbFlag);
            this.Controls.Add(this.cmbColumn);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFilter";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "فیلتر";
            this.TopMost = true;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmFilter_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
