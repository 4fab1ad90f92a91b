/*
 * Dialog for adding a term to a school or editing an existing one, where the user picks an
 * academic year from a fixed range and one of three term names. The constructor sets the mode: the
 * school constructor leaves Term null so OK creates a new term, and the term constructor preloads
 * a term to edit. After a successful OK the form closes and ModifiedTerm returns the saved term.
 * Errors are shown in a message box and the form stays open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using School.DomainClasses;

namespace School.UI
{
	public class frmTerm : Form
	{
		/// <summary>
		/// Null in add mode until a new term is saved; otherwise the term being edited.
		/// </summary>
		private School.DomainClasses.Term Term;
		private School.DomainClasses.School theschool;
		private System.Windows.Forms.DomainUpDown dudYear;
		private System.Windows.Forms.ComboBox cmbTerm;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Read by the caller after the dialog closes. It stays null when a new-term dialog is
		/// cancelled.
		/// </summary>
		public Term ModifiedTerm
		{
			get
			{
				return Term;
			}
		}


		public frmTerm(School.DomainClasses.School school)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			theschool=school;
		}

		public frmTerm(School.DomainClasses.Term term)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Taking the school from the term gives edit mode the same school reference that add
			// mode receives directly.
			theschool=term.TSchool;
			Term=term;
		}
		
		private void frmTerm_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Builds 650 items from "1351-1350" to "2000-1999", with the higher year first in
				// each item.
				for (int i=1350 ; i<2000 ; i++) dudYear.Items.Add( (i+1).ToString() + "-" + i.ToString() );
				// The list is sorted, but every item has the same fixed-width shape, so sorted
				// order equals loop order. Index 35 is therefore i = 1385, the item "1386-1385".
				dudYear.SelectedIndex=35;
				if(Term!=null)
				{
					// In edit mode, the term's stored year and name replace the default selection.
					dudYear.SelectedItem=Term.TYear;
					cmbTerm.SelectedItem=Term.TName;
				}
			}
			catch(Exception ex)
			{
				RALVORIA.UI.FMessageBox.ShowError(ex.Message);
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				FormValidation();
				// Edit mode writes the chosen values into the given term and updates its row.
				if(Term!=null)
				{
					Term.TName=cmbTerm.SelectedItem.ToString();
					Term.TYear=dudYear.SelectedItem.ToString();
					Term.Update();
				}
				else
				{
					Term newTerm=new Term();
					newTerm.TName=cmbTerm.SelectedItem.ToString();
					newTerm.TYear=dudYear.SelectedItem.ToString();
					newTerm.TSchool=theschool;
					newTerm.Connection=theschool.Connection;
					// A new term is refused when the school already has one with the same name and
					// year. The exception goes to the catch below, so no row is inserted and the
					// form stays open.
					System.Collections.Generic.List<Term> termList=theschool.GetAllTerms();
					foreach(Term term in termList)
					{
						if(term.TName==newTerm.TName && term.TYear==newTerm.TYear)throw new Exception("اين ترم قبلا وارد شده است");
					}
					newTerm.Save();
					// Keeps the saved term so that ModifiedTerm returns it.
					Term=newTerm;

				}
                // Reached only when nothing above threw.
                Close();
			}
			catch(Exception ex)
			{
                RALVORIA.UI.FMessageBox.ShowError(ex.Message);
			}
		}

		private void FormValidation()
		{
			// Only the term name is checked, because Load gives the year list a selection.
			if(cmbTerm.SelectedItem==null){cmbTerm.Focus();throw new Exception("لطفا ترم موردنظر را انتخاب نماييد");}
		}

		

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTerm));
            this.dudYear = new System.Windows.Forms.DomainUpDown();
            this.cmbTerm = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // dudYear
            // 
            this.dudYear.Location = new System.Drawing.Point(12, 10);
            this.dudYear.Name = "dudYear";
            this.dudYear.Size = new System.Drawing.Size(249, 21);
            this.dudYear.Sorted = true;
            this.dudYear.TabIndex = 0;
            // 
            // cmbTerm
            // 
            this.cmbTerm.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbTerm.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbTerm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTerm.FormattingEnabled = true;
            this.cmbTerm.Items.AddRange(new object[] {
            "ديماه",
            "خردادماه",
            "شهريورماه"});
            this.cmbTerm.Location = new System.Drawing.Point(12, 37);
            this.cmbTerm.Name = "cmbTerm";
            this.cmbTerm.Size = new System.Drawing.Size(249, 21);
            this.cmbTerm.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(267, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "سال تحصيلی:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(267, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "ترم:";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancel.Location = new System.Drawing.Point(93, 66);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "انصراف";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOK.Location = new System.Drawing.Point(12, 66);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 24);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "تاييد";
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmTerm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(352, 99);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbTerm);
            this.Controls.Add(this.dudYear);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTerm";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "تعريف ترم تحصيلی";
            this.Load += new System.EventHandler(this.frmTerm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
