/*
 * Export dialog: the user types a file name or picks one through the save dialog, and OK builds
 * the whole CSV in memory and writes it in one call. On success the form closes. Any failure,
 * including an empty name, is shown as an error box and leaves the dialog open so the user can
 * correct it. AppendLine turns each row into one quoted line.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace RALVORIA.UI
{
    /// <summary>
    /// Writes the rows the list shows, under its column captions, to a CSV file in UTF-8 with a
    /// byte order mark, so that Excel reads the Persian text.
    /// </summary>
    class frmExport : Form
    {
        private GListView listView;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.ComponentModel.IContainer components = null;

        public frmExport(GListView listView)
        {
            InitializeComponent();
            this.listView = listView;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                txtFileName.Text = saveFileDialog1.FileName;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                FormValidation();
                StringBuilder csv = new StringBuilder();
                // One buffer serves the header and every row; each is flattened into csv before it
                // is overwritten, so reusing it carries nothing over.
                string[] fields = new string[listView.Columns.Count];
                for (int i = 0; i < fields.Length; i++)
                    fields[i] = listView.Columns[i].Text;
                AppendLine(csv, fields);
                foreach (GListViewItem item in listView.GetDisplayItems())
                {
                    for (int i = 0; i < fields.Length; i++)
                        fields[i] = item.SubItems[i] + "";
                    AppendLine(csv, fields);
                }
                // UTF8Encoding(true) makes WriteAllText emit the byte order mark, and any existing
                // file at that path is replaced.
                File.WriteAllText(txtFileName.Text, csv.ToString(), new UTF8Encoding(true));
                Close();
            }
            catch (Exception ex)
            {
                FMessageBox.ShowError(ex.Message);
            }
        }

        private static void AppendLine(StringBuilder csv, string[] fields)
        {
            for (int i = 0; i < fields.Length; i++)
            {
                if (i > 0)
                    csv.Append(',');
                // Every field is quoted and inner quotes are doubled, so commas, quotes and line
                // breaks stay inside one field: a"b becomes "a""b".
                csv.Append('"').Append(fields[i].Replace("\"", "\"\"")).Append('"');
            }
            // CRLF ends every record, including the last one.
            csv.Append("\r\n");
        }

        private void FormValidation()
        {
            // Only emptiness is checked here; a bad path or a locked file fails later in
            // WriteAllText and lands in the same catch.
            if (txtFileName.Text.Trim() == "") { btnBrowse.Focus(); throw new Exception("لطفا نام فایل را مشخص نمایید"); }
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
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(339, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "فایل:";
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(45, 12);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(288, 21);
            this.txtFileName.TabIndex = 0;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(12, 11);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(27, 23);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.Location = new System.Drawing.Point(12, 44);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 24);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "تاييد";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(93, 44);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "انصراف";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "csv";
            this.saveFileDialog1.Filter = "فایل اکسل (*.csv)|*.csv";
            // 
            // frmExport
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(381, 78);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtFileName);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmExport";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ارسال به اکسل";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
