/*
 * Print dialog: the typed title becomes the page-header title of a GroupedTable holding the list's
 * rows. Print sends the document straight to the printer through a BitmapPrintController, while
 * preview shows the same PrintDocument maximized. Both paths raise BeginPrint once and then
 * PrintPage once per page. The table is built on the first page and paged until HasMorePage is
 * false.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using Services;

namespace RALVORIA.UI
{
    /// <summary>
    /// Prints the rows the list shows, in their order, under its column captions, with the title
    /// as the document title of the page header.
    /// </summary>
    class frmPrintList : Form
    {
        private GListView listView;
        /// <summary>
        /// Shared by every PrintPage call of one print run and rebuilt for the next run.
        /// </summary>
        private GroupedTable table;
        /// <summary>
        /// Page number handed to the table; it restarts at 1 in BeginPrint.
        /// </summary>
        private int pageIndex;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnPrintPreview;
        private System.Windows.Forms.Button btnCancel;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.ComponentModel.IContainer components = null;

        public frmPrintList(GListView listView)
        {
            InitializeComponent();
            this.listView = listView;
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            printDocument1.PrintController = new School.UI.BitmapPrintController();
            printDocument1.Print();
        }

        private void btnPrintPreview_Click(object sender, EventArgs e)
        {
            printPreviewDialog1.WindowState = FormWindowState.Maximized;
            printPreviewDialog1.ShowDialog();
        }

        private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
        {
            // The table is built on the first page, when the printable width is known.
            table = null;
            pageIndex = 1;
        }

        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            // A preview followed by a print is two runs, and each rebuilds the table because
            // BeginPrint cleared it, so a title edited in between is picked up.
            if (table == null)
                FillTable(e.MarginBounds.Width);
            // The post-increment passes the current page and readies the next.
            table.Print(e.Graphics, e.MarginBounds, pageIndex++);
            e.HasMorePages = table.HasMorePage();
        }

        /// <summary>
        /// The columns keep the list's proportions and share the width left of the row number
        /// column; width is in hundredths of an inch and GroupedTable takes centimetres.
        /// </summary>
        private void FillTable(int width)
        {
            table = new GroupedTable(0.6, 0.8, true, txtTitle.Text, "", "");
            table.ShowPageHeader = true;
            table.ShowNumberAndEdition = false;

            int listWidth = 0;
            foreach (GListViewColumn column in listView.Columns)
                listWidth += column.Width;
            // Example: MarginBounds.Width 650 leaves 610 hundredths of an inch, which is 15.494
            // cm; with list columns totalling 500 pixels, scale is about 0.031 cm per pixel, so a
            // 100-pixel column prints about 3.1 cm wide.
            double scale = (width - 40) * 2.54 / 100 / listWidth;
            foreach (GListViewColumn column in listView.Columns)
                table.AddColumn(column.Text, column.Width * scale, column.Alignment, column.ItemsAlignment, TableColumn.Direction.Horizental,
                    false, false, false, column.RightToLeft == RightToLeft.Yes, column.ItemsRightToLeft == RightToLeft.Yes);

            // All rows go into one group with an empty caption.
            table.AddGroup("");
            foreach (GListViewItem item in listView.GetDisplayItems())
            {
                object[] row = new object[listView.Columns.Count + 1];
                // Slot 0 lines up with the row-number column, so column i's value moves to i + 1.
                row[0] = 0;
                for (int i = 0; i < listView.Columns.Count; i++)
                    row[i + 1] = item.SubItems[i];
                table.AddRow(row);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // The preview dialog was created outside components, so it is disposed here by
                // hand.
                printPreviewDialog1.Dispose();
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
            this.label1 = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnPrintPreview = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(306, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "عنوان:";
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(12, 12);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(288, 21);
            this.txtTitle.TabIndex = 0;
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrint.Location = new System.Drawing.Point(12, 44);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 24);
            this.btnPrint.TabIndex = 1;
            this.btnPrint.Text = "چاپ";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnPrintPreview
            // 
            this.btnPrintPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrintPreview.Location = new System.Drawing.Point(93, 44);
            this.btnPrintPreview.Name = "btnPrintPreview";
            this.btnPrintPreview.Size = new System.Drawing.Size(90, 24);
            this.btnPrintPreview.TabIndex = 2;
            this.btnPrintPreview.Text = "پیش نمایش";
            this.btnPrintPreview.UseVisualStyleBackColor = true;
            this.btnPrintPreview.Click += new System.EventHandler(this.btnPrintPreview_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(189, 44);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "انصراف";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // printDocument1
            // 
            this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Document = this.printDocument1;
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // frmPrintList
            // 
            this.AcceptButton = this.btnPrintPreview;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(356, 78);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnPrintPreview);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPrintList";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "چاپ لیست";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
