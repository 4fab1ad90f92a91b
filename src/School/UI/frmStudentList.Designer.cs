namespace School.UI
{
	partial class frmStudentList : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.ComboBox cmbMajor;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button btnUpdate;
		private System.Windows.Forms.Button btnInsert;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox calStartDate;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox calEndDate;
		private System.Windows.Forms.TextBox txtmStandardNo;
		private RALVORIA.UI.GListView gListView1;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStudentList));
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
			RALVORIA.UI.GListViewColumn gListViewColumn13 = new RALVORIA.UI.GListViewColumn();
			RALVORIA.UI.GListViewColumn gListViewColumn14 = new RALVORIA.UI.GListViewColumn();
			this.cmbMajor = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.btnUpdate = new System.Windows.Forms.Button();
			this.btnInsert = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.label18 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.calStartDate = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.calEndDate = new System.Windows.Forms.TextBox();
			this.txtmStandardNo = new System.Windows.Forms.TextBox();
			this.gListView1 = new RALVORIA.UI.GListView();
			this.SuspendLayout();
			// 
			// cmbMajor
			// 
			this.cmbMajor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.cmbMajor.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cmbMajor.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cmbMajor.FormattingEnabled = true;
			this.cmbMajor.Location = new System.Drawing.Point(12, 12);
			this.cmbMajor.Name = "cmbMajor";
			this.cmbMajor.Size = new System.Drawing.Size(538, 21);
			this.cmbMajor.TabIndex = 0;
			this.cmbMajor.SelectedIndexChanged += new System.EventHandler(this.cmbMajor_SelectedIndexChanged);
			// 
			// label8
			// 
			this.label8.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(556, 15);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(55, 13);
			this.label8.TabIndex = 29;
			this.label8.Text = "نام مهارت:";
			// 
			// btnUpdate
			// 
			this.btnUpdate.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.btnUpdate.Image = (System.Drawing.Image)resources.GetObject("btnUpdate.Image");
			this.btnUpdate.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnUpdate.Location = new System.Drawing.Point(93, 367);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Size = new System.Drawing.Size(75, 28);
			this.btnUpdate.TabIndex = 3;
			this.btnUpdate.Text = "ويرايش";
			this.btnUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnUpdate.UseVisualStyleBackColor = true;
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			// 
			// btnInsert
			// 
			this.btnInsert.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.btnInsert.Image = (System.Drawing.Image)resources.GetObject("btnInsert.Image");
			this.btnInsert.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnInsert.Location = new System.Drawing.Point(12, 367);
			this.btnInsert.Name = "btnInsert";
			this.btnInsert.Size = new System.Drawing.Size(75, 28);
			this.btnInsert.TabIndex = 2;
			this.btnInsert.Text = "اضافه";
			this.btnInsert.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnInsert.UseVisualStyleBackColor = true;
			this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.btnDelete.Image = (System.Drawing.Image)resources.GetObject("btnDelete.Image");
			this.btnDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnDelete.Location = new System.Drawing.Point(174, 367);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(75, 28);
			this.btnDelete.TabIndex = 4;
			this.btnDelete.Text = "حذف";
			this.btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(106, 42);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(88, 13);
			this.label18.TabIndex = 33;
			this.label18.Text = "تاريخ پايان آموزش:";
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(293, 42);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(97, 13);
			this.label17.TabIndex = 32;
			this.label17.Text = "تاريخ شروع آموزش:";
			// 
			// calStartDate
			// 
			this.calStartDate.BackColor = System.Drawing.SystemColors.Control;
			this.calStartDate.Enabled = false;
			this.calStartDate.Location = new System.Drawing.Point(200, 39);
			this.calStartDate.Name = "calStartDate";
			this.calStartDate.ReadOnly = true;
			this.calStartDate.Size = new System.Drawing.Size(87, 21);
			this.calStartDate.TabIndex = 6;
			// 
			// label3
			// 
			this.label3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(556, 42);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(86, 13);
			this.label3.TabIndex = 28;
			this.label3.Text = "شماره استاندارد:";
			// 
			// calEndDate
			// 
			this.calEndDate.BackColor = System.Drawing.SystemColors.Control;
			this.calEndDate.Enabled = false;
			this.calEndDate.Location = new System.Drawing.Point(12, 39);
			this.calEndDate.Name = "calEndDate";
			this.calEndDate.ReadOnly = true;
			this.calEndDate.Size = new System.Drawing.Size(88, 21);
			this.calEndDate.TabIndex = 7;
			// 
			// txtmStandardNo
			// 
			this.txtmStandardNo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtmStandardNo.Enabled = false;
			this.txtmStandardNo.Location = new System.Drawing.Point(396, 39);
			this.txtmStandardNo.Name = "txtmStandardNo";
			this.txtmStandardNo.ReadOnly = true;
			this.txtmStandardNo.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtmStandardNo.Size = new System.Drawing.Size(154, 21);
			this.txtmStandardNo.TabIndex = 5;
			// 
			// gListView1
			// 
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
			gListViewColumn1.Text = "نام خانوادگی";
			gListViewColumn1.Width = 120;
			gListViewColumn2.Index = 1;
			gListViewColumn2.State = RALVORIA.UI.GListViewColumn.ColumnState.Normal;
			gListViewColumn2.Text = "نام";
			gListViewColumn2.Width = 80;
			gListViewColumn3.Index = 2;
			gListViewColumn3.State = RALVORIA.UI.GListViewColumn.ColumnState.Normal;
			gListViewColumn3.Text = "نام پدر";
			gListViewColumn3.Width = 80;
			gListViewColumn4.Alignment = System.Drawing.StringAlignment.Center;
			gListViewColumn4.Index = 3;
			gListViewColumn4.ItemsAlignment = System.Drawing.StringAlignment.Center;
			gListViewColumn4.State = RALVORIA.UI.GListViewColumn.ColumnState.Normal;
			gListViewColumn4.Text = "ش. شناسنامه";
			gListViewColumn4.Width = 80;
			gListViewColumn5.Index = 4;
			gListViewColumn5.State = RALVORIA.UI.GListViewColumn.ColumnState.Normal;
			gListViewColumn5.Text = "صادر از";
			gListViewColumn5.Width = 80;
			gListViewColumn6.Alignment = System.Drawing.StringAlignment.Center;
			gListViewColumn6.Index = 5;
			gListViewColumn6.ItemsAlignment = System.Drawing.StringAlignment.Center;
			gListViewColumn6.State = RALVORIA.UI.GListViewColumn.ColumnState.Normal;
			gListViewColumn6.Text = "سال تولد";
			gListViewColumn6.Width = 80;
			gListViewColumn7.Alignment = System.Drawing.StringAlignment.Center;
			gListViewColumn7.Index = 6;
			gListViewColumn7.ItemsAlignment = System.Drawing.StringAlignment.Center;
			gListViewColumn7.State = RALVORIA.UI.GListViewColumn.ColumnState.Normal;
			gListViewColumn7.Text = "شماره ملی";
			gListViewColumn7.Width = 100;
			gListViewColumn8.Alignment = System.Drawing.StringAlignment.Center;
			gListViewColumn8.Index = 7;
			gListViewColumn8.ItemsAlignment = System.Drawing.StringAlignment.Center;
			gListViewColumn8.State = RALVORIA.UI.GListViewColumn.ColumnState.Normal;
			gListViewColumn8.Text = "نمره کتبی";
			gListViewColumn8.Width = 80;
			gListViewColumn9.Alignment = System.Drawing.StringAlignment.Center;
			gListViewColumn9.Index = 8;
			gListViewColumn9.ItemsAlignment = System.Drawing.StringAlignment.Center;
			gListViewColumn9.State = RALVORIA.UI.GListViewColumn.ColumnState.Normal;
			gListViewColumn9.Text = "نمره عملی";
			gListViewColumn9.Width = 80;
			gListViewColumn10.Alignment = System.Drawing.StringAlignment.Center;
			gListViewColumn10.Index = 9;
			gListViewColumn10.ItemsAlignment = System.Drawing.StringAlignment.Center;
			gListViewColumn10.State = RALVORIA.UI.GListViewColumn.ColumnState.Normal;
			gListViewColumn10.Text = "معدل از 20";
			gListViewColumn10.Width = 100;
			gListViewColumn11.Alignment = System.Drawing.StringAlignment.Center;
			gListViewColumn11.Index = 10;
			gListViewColumn11.ItemsAlignment = System.Drawing.StringAlignment.Center;
			gListViewColumn11.State = RALVORIA.UI.GListViewColumn.ColumnState.Normal;
			gListViewColumn11.Text = "معدل از 100";
			gListViewColumn11.Width = 100;
			gListViewColumn12.Alignment = System.Drawing.StringAlignment.Center;
			gListViewColumn12.Index = 11;
			gListViewColumn12.ItemsAlignment = System.Drawing.StringAlignment.Center;
			gListViewColumn12.State = RALVORIA.UI.GListViewColumn.ColumnState.Normal;
			gListViewColumn12.Text = "سطح";
			gListViewColumn12.Width = 100;
			gListViewColumn13.Alignment = System.Drawing.StringAlignment.Center;
			gListViewColumn13.Index = 12;
			gListViewColumn13.ItemsAlignment = System.Drawing.StringAlignment.Center;
			gListViewColumn13.State = RALVORIA.UI.GListViewColumn.ColumnState.Normal;
			gListViewColumn13.Text = "نتیجه";
			gListViewColumn13.Width = 100;
			gListViewColumn14.Index = 13;
			gListViewColumn14.State = RALVORIA.UI.GListViewColumn.ColumnState.Normal;
			gListViewColumn14.Text = "نام هنرآموز";
			gListViewColumn14.Width = 120;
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
			this.gListView1.Columns.Add(gListViewColumn13);
			this.gListView1.Columns.Add(gListViewColumn14);
			this.gListView1.Font = new System.Drawing.Font("Tahoma", 8F);
			this.gListView1.ListBackColor = System.Drawing.Color.White;
			this.gListView1.Location = new System.Drawing.Point(12, 66);
			this.gListView1.Name = "gListView1";
			this.gListView1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.gListView1.SelectedItem = null;
			this.gListView1.SelectionColor = System.Drawing.SystemColors.Highlight;
			this.gListView1.ShowFilterRow = true;
			this.gListView1.Size = new System.Drawing.Size(630, 295);
			this.gListView1.TabIndex = 34;
			this.gListView1.ListDoubleClick += new System.EventHandler(this.btnUpdate_Click);
			// 
			// frmStudentList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(654, 407);
			this.Controls.Add(this.gListView1);
			this.Controls.Add(this.calEndDate);
			this.Controls.Add(this.calStartDate);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnInsert);
			this.Controls.Add(this.btnUpdate);
			this.Controls.Add(this.label17);
			this.Controls.Add(this.label18);
			this.Controls.Add(this.cmbMajor);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.txtmStandardNo);
			this.Controls.Add(this.label3);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.MinimumSize = new System.Drawing.Size(620, 420);
			this.Name = "frmStudentList";
			this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ليست دانش آموزان شرکت کننده در دوره";
			this.Load += new System.EventHandler(this.frmStudentList_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
