/*
 * Searches either a list view or a tree view, depending on which constructor ran; btnSearch_Click
 * branches on FindInTree. For a list, it picks a start row from the selection and the direction
 * combo, walks the displayed items, and asks FindItem to test each row's cells against the
 * upper-cased text under the chosen match mode, selecting the first hit. For a tree, FindNode
 * walks depth-first and uses IsCurrentNodeReached to pass over matches up to the selected node.
 * Editing the text sets IsFindFirst, which lets the next tree search take the first match in the
 * walk.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RALVORIA.UI
{
    /// <summary>
    /// Creates object to find an item in a list view
    /// </summary>
    internal class frmFind : Form
    {
        private Label label1;
        private Label label2;
        private TextBox txtTitle;
        private ComboBox cmbFeilds;
        private Label label3;
        private ComboBox cmbMatch;
        private ComboBox cmbSearch;
        private Label label4;
        private Button btnSearch;
        private Button btnCancel;
        private PictureBox pictureBox1;
        /// <summary>
        /// Set only by the list constructor; the tree constructor leaves it null and sets
        /// FindInTree, so each instance searches just one of the two.
        /// </summary>
        private GListView list;
        private TreeView tree;
        /// <summary>
        /// Static, so every instance of the dialog shares it; each search loop assigns it before
        /// use.
        /// </summary>
        private static int row;
        private bool IsCurrentNodeReached;
        private Container components = null;
        private bool FindInTree = false;
        /// <summary>
        /// Set by any edit of the search text and cleared after each tree search, so only the first
        /// tree search after an edit can match before the selected node.
        /// </summary>
        private bool IsFindFirst = false;

        /// <summary>
        /// Creates object to find an item in a list view
        /// </summary>
        /// <param name="list">List view</param>
        public frmFind(GListView list)
        {
            InitializeComponent();
            // Index 0 stands for all columns: btnSearch_Click leaves feild at -1 for it, and the
            // column titles follow in column order.
            cmbFeilds.Items.Add("تمام جدول");
            this.list = list;
            foreach (GListViewColumn c in list.Columns)
                cmbFeilds.Items.Add(c.Text);
            cmbFeilds.SelectedIndex = 0;
            cmbMatch.SelectedIndex = 0;
            cmbSearch.SelectedIndex = 0;
        }

        public frmFind(TreeView tree)
        {
            InitializeComponent();
            this.tree = tree;
            FindInTree = true;
            cmbFeilds.Items.Add("تمام درخت");
            cmbFeilds.SelectedIndex = 0;
            cmbMatch.SelectedIndex = 0;
            cmbSearch.SelectedIndex = 0;

        }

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

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmFind));
            this.label1 = new Label();
            this.label2 = new Label();
            this.txtTitle = new TextBox();
            this.cmbFeilds = new ComboBox();
            this.label3 = new Label();
            this.cmbMatch = new ComboBox();
            this.cmbSearch = new ComboBox();
            this.label4 = new Label();
            this.btnSearch = new Button();
            this.btnCancel = new Button();
            this.pictureBox1 = new PictureBox();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(369, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(40, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "عنوان :";
            this.label1.TextAlign = ContentAlignment.TopRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(369, 41);
            this.label2.Name = "label2";
            this.label2.Size = new Size(61, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "جستجو در :";
            this.label2.TextAlign = ContentAlignment.TopRight;
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new Point(108, 12);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new Size(255, 20);
            this.txtTitle.TabIndex = 0;
            this.txtTitle.TextChanged += new EventHandler(this.txtTitle_TextChanged);
            // 
            // cmbFeilds
            // 
            this.cmbFeilds.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbFeilds.Location = new Point(108, 38);
            this.cmbFeilds.Name = "cmbFeilds";
            this.cmbFeilds.Size = new Size(255, 21);
            this.cmbFeilds.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(369, 68);
            this.label3.Name = "label3";
            this.label3.Size = new Size(54, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "انطباق با :";
            this.label3.TextAlign = ContentAlignment.TopRight;
            // 
            // cmbMatch
            // 
            this.cmbMatch.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbMatch.Items.AddRange(new object[] {
            "هر قسمت از فیلد",
            "تمام فیلد",
            "شروع فیلد"});
            this.cmbMatch.Location = new Point(195, 65);
            this.cmbMatch.Name = "cmbMatch";
            this.cmbMatch.Size = new Size(168, 21);
            this.cmbMatch.TabIndex = 2;
            // 
            // cmbSearch
            // 
            this.cmbSearch.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSearch.Items.AddRange(new object[] {
            "به سمت پایین",
            "به سمت بالا",
            "تمام جدول"});
            this.cmbSearch.Location = new Point(195, 92);
            this.cmbSearch.Name = "cmbSearch";
            this.cmbSearch.Size = new Size(168, 21);
            this.cmbSearch.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(369, 95);
            this.label4.Name = "label4";
            this.label4.Size = new Size(41, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "مسیر :";
            this.label4.TextAlign = ContentAlignment.TopRight;
            // 
            // btnSearch
            // 
            this.btnSearch.Image = ((Image)(resources.GetObject("btnSearch.Image")));
            this.btnSearch.ImageAlign = ContentAlignment.MiddleRight;
            this.btnSearch.Location = new Point(12, 125);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new Size(87, 28);
            this.btnSearch.TabIndex = 4;
            this.btnSearch.Text = "جستجو";
            this.btnSearch.TextAlign = ContentAlignment.MiddleLeft;
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Image = ((Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImageAlign = ContentAlignment.MiddleRight;
            this.btnCancel.Location = new Point(105, 125);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(87, 28);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "بازگشت";
            this.btnCancel.TextAlign = ContentAlignment.MiddleLeft;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(64, 64);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // frmFind
            // 
            this.AcceptButton = this.btnSearch;
            this.AutoScaleBaseSize = new Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(442, 165);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.cmbFeilds);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbMatch);
            this.Controls.Add(this.cmbSearch);
            this.Controls.Add(this.btnCancel);
            this.Font = new Font("Tahoma", 8F);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFind";
            this.RightToLeft = RightToLeft.Yes;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "جستجو";
            this.TopMost = true;
            this.Closing += new CancelEventHandler(this.frmFind_Closing);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (FindInTree)
            {
                IsCurrentNodeReached = IsFindFirst;
                // Only the first root and its descendants are walked.
                TreeNode tn = FindNode(tree.Nodes[0], txtTitle.Text.ToUpper());
                if (tn == null)
                {
                    FMessageBox.ShowInformation("عنوان جستجو پیدا نشد.");
                }
                else
                {
                    tree.SelectedNode = tn;
                    tn.EnsureVisible();
                }
                IsFindFirst = false;
            }
            else
            {
                GListViewItem curlvi = list.SelectedItem;
                // Start one row past the selection going down, one row before it going up, and at
                // 0 with nothing selected. For example, selected index 4 gives 5 going down and 3
                // going up, so repeated clicks step from match to match. The whole-list mode
                // starts at 0 regardless.
                int start = curlvi == null ? 0 : curlvi.Index + (cmbSearch.SelectedIndex == 1 ? -1 : 1);
                bool found = false;

                int feild = -1;
                // Map the chosen title back to a column index; if two columns share a title, the
                // first one wins.
                if (cmbFeilds.SelectedIndex != 0)
                {
                    feild = 0;
                    for (; feild < list.Columns.Count; feild++)
                    {
                        if (list.Columns[feild].Text == cmbFeilds.Text)
                        {
                            break;
                        }
                    }
                }

                this.Cursor = Cursors.WaitCursor;

                // Search the rows of list view

                List<GListViewItem> lvis = list.GetDisplayItems();
                if (cmbSearch.SelectedIndex == 0)
                {
                    for (row = start; row < lvis.Count; row++)
                    {
                        if (FindItem(lvis[row], feild))
                        {
                            list.SelectItem(lvis[row]);
                            found = true;
                            break;
                        }
                    }
                }
                else if (cmbSearch.SelectedIndex == 1)
                {
                    for (row = start; row > -1; row--)
                    {
                        if (FindItem(lvis[row], feild))
                        {
                            list.SelectItem(lvis[row]);
                            found = true;
                            break;
                        }
                    }
                }
                else
                {
                    for (row = 0; row < lvis.Count; row++)
                    {
                        if (FindItem(lvis[row], feild))
                        {
                            list.SelectItem(lvis[row]);
                            found = true;
                            // After a hit, switch to downward so the next click continues past the
                            // found row instead of restarting from the top.
                            cmbSearch.SelectedIndex = 0;
                            break;
                        }
                    }

                }


                this.Cursor = Cursors.Default;
                if (!found) FMessageBox.ShowInformation("عنوان جستجو پیدا نشد.");
            }
        }

        /// <summary>
        /// Returns true when a cell matches under cmbMatch, comparing upper-cased text: index 0
        /// means contains, 1 means equals, and 2 means starts with. With Col -1, every column is
        /// tried and the first matching cell wins. An empty search text matches any cell in modes 0
        /// and 2, since IndexOf and StartsWith accept the empty string, but only empty cells in
        /// mode 1.
        /// </summary>
        private bool FindItem(GListViewItem item, int Col)
        {
            string text = txtTitle.Text.ToUpper();
            string item_row;
            if (Col == -1)
            {
                for (int col = 0; col < list.Columns.Count; col++)
                {
                    item_row = item.SubItems[col].ToString().ToUpper();
                    if (cmbMatch.SelectedIndex == 0 && item_row.IndexOf(text) != -1)
                        return true;
                    else if (cmbMatch.SelectedIndex == 1 && item_row == text)
                        return true;
                    else if (cmbMatch.SelectedIndex == 2 && item_row.StartsWith(text))
                        return true;
                }
            }
            else
            {
                item_row = item.SubItems[Col].ToString().ToUpper();

                if (cmbMatch.SelectedIndex == 0 && item_row.IndexOf(text) != -1)
                    return true;
                else if (cmbMatch.SelectedIndex == 1 && item_row == text)
                    return true;
                else if (cmbMatch.SelectedIndex == 2 && item_row.StartsWith(text))
                    return true;
            }
            return false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmFind_Closing(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Depth-first, parent before children. A matching node is returned only after the selected
        /// node has been passed. The flag flips at the selected node, whether or not it matches, so
        /// the match after it is found.
        /// </summary>
        private TreeNode FindNode(TreeNode rootNode, string text)
        {
            // In every branch the flag is tested before it is flipped, so a matching selected node
            // is returned only if the flag was already true on entry.
            string item_row = rootNode.Text.ToUpper();
            if (cmbMatch.SelectedIndex == 0 && item_row.IndexOf(text) != -1)
            {
                if (IsCurrentNodeReached)
                    return rootNode;
                if (rootNode == tree.SelectedNode)
                    IsCurrentNodeReached = true;
            }
            else if (cmbMatch.SelectedIndex == 1 && item_row == text)
            {
                if (IsCurrentNodeReached)
                    return rootNode;
                if (rootNode == tree.SelectedNode)
                    IsCurrentNodeReached = true;
            }
            else if (cmbMatch.SelectedIndex == 2 && item_row.StartsWith(text))
            {
                if (IsCurrentNodeReached)
                    return rootNode;
                if (rootNode == tree.SelectedNode)
                    IsCurrentNodeReached = true;
            }
            // Flips the flag for a selected node that failed the test, a case the branches above
            // do not reach. For example, take root A with children B and C, where B is selected
            // and both B and C match: A is passed with the flag false, B flips it, and C is
            // returned.
            if (rootNode == tree.SelectedNode)
                IsCurrentNodeReached = true;

            // Children are tried in order, and the first non-null result ends the walk, so the
            // earliest match in depth-first order wins.
            foreach (TreeNode tn in rootNode.Nodes)
            {
                TreeNode res = FindNode(tn, text);
                if (res != null)
                    return res;
            }
            return null;
        }

        private void txtTitle_TextChanged(object sender, EventArgs e)
        {

            IsFindFirst = true;
        }
    }
}
