using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Data.Common;

namespace RALVORIA.UI
{
	/// <summary>
	/// Most drawing and hit-testing needs listViewPaint, which exists only after MyListView_Load.
	/// Before that, UpdateListView returns early and GetItemsInPage returns 0.
	/// </summary>
	class GListView : UserControl
    {
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem menuSelectAll;
		private System.Windows.Forms.ToolStripMenuItem menuSelectInverse;
		private System.Windows.Forms.Panel panelNavigation;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolStripMenuItem menuSelectNone;
		private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem انتخاببازهToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem جستجوToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem فیلترToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem حذففیلترToolStripMenuItem;
        /// <summary>
        /// Created in the constructor after InitializeComponent. AddItem, DeleteSelectedItem,
        /// RemoveItem and Clear all call its ClearAllSorts.
        /// </summary>
        internal GListViewSortManager sortManager;
        /// <summary>
        /// Holds the active criteria. DoFilter returns a list that replaces the displayItems field
        /// outright, so code must not keep an old displayItems reference across a filter change.
        /// </summary>
        private GListViewFilterManager filterManager;

        private GButton btnFirst;
        private GButton btnLast;
        private GButton btnNext;
        private Label label1;
        private GButton btnPrevious;
        private VScrollBar vScrollBar1;
        private HScrollBar hScrollBar1;
        /// <summary>
        /// Gets focus on every mouse click so that arrow, Home, End, page and space keys reach
        /// textBox1_KeyDown. Its KeyUp re-arms processKeyboard.
        /// </summary>
        private TextBox textBox1;
        /// <summary>
        /// Null until MyListView_Load creates it with this control as owner.
        /// </summary>
        private GListViewPaint listViewPaint;
        private GButton btnPageUp;
        private GButton btnPageDown;

		/// <summary>
		/// Shift state from the latest key event. ColumnClicked reads it to append a sort key
		/// instead of replacing the sort.
		/// </summary>
		bool shiftStatus;
		/// <summary>
		/// textBox1_KeyDown acts only while this is true and clears it after handling a key. KeyUp
		/// and every background paint set it again, so a held key repeats no faster than the list
		/// repaints.
		/// </summary>
		bool processKeyboard = false;


		/// <summary>
		/// The resize state is set by a MouseDown on a column border, used by MouseMove and ended
		/// by MouseUp.
		/// </summary>
		private bool startColumnResize = false;
		private int beforeResizeColumnWidth;
		/// <summary>
		/// Mouse X in control coordinates when the resize began. Because the layout is
		/// right-to-left, dragging left widens the column.
		/// </summary>
		private int startX;
		private GListViewColumn columnToResize;		
		
		/// <summary>
		/// DoDoubleClick applies this choice after raising ListDoubleClick.
		/// </summary>
		public enum OnDoubleClickEnum
		{
			DoEdit,
			DoSelect,
			DoNothing
		}

		#region Events Handling
		/// <summary>
		/// Each backing delegate is null until a handler is attached. They are raised only from the
		/// private button handlers, after those handlers' own selection checks.
		/// </summary>
		private EventHandler onAdd;
		[System.ComponentModel.Category("Action")]
		public event EventHandler OnAdd
		{
			add { onAdd += value; }
			remove { onAdd -= value; }
		}

		private EventHandler onEdit;
		[System.ComponentModel.Category("Action")]
		public event EventHandler OnEdit
		{
			add { onEdit += value; }
			remove { onEdit -= value; }
		}

		private EventHandler onDelete;
		[System.ComponentModel.Category("Action")]
		public event EventHandler OnDelete
		{
			add { onDelete += value; }
			remove { onDelete -= value; }
		}

		private EventHandler onSelect;
		[System.ComponentModel.Category("Action")]
		public event EventHandler OnSelect
		{
			add { onSelect += value; }
			remove { onSelect -= value; }
		}

		private EventHandler selectedIndexChanged;
		[System.ComponentModel.Category("Action")]
		public event EventHandler SelectedIndexChanged
		{
			add { selectedIndexChanged += value; }
			remove { selectedIndexChanged -= value; }
		}

		private EventHandler listDoubleClick;
		[System.ComponentModel.Category("Action")]
		public event EventHandler ListDoubleClick
		{
			add { listDoubleClick += value; }
			remove { listDoubleClick -= value; }
		}

		/// <summary>
		/// customButton_click fills this with the generated button that was clicked. That button's
		/// Tag is copied from the GListViewButton entry, so the host can tell custom buttons apart.
		/// </summary>
		public class GListViewButtonClickArgs : EventArgs
		{
			private System.Windows.Forms.Button mbutton;
			public GListViewButtonClickArgs(System.Windows.Forms.Button button)
			{
				mbutton = button;
			}			

			public System.Windows.Forms.Button Button
			{
				get
				{
					return mbutton;
				}

				set
				{
					mbutton = value;
				}
			}
		}
		public delegate void GListViewButtonClick(object sender,GListViewButtonClickArgs e);
		/// <summary>
		/// Raised only for buttons of type CustomButton.
		/// </summary>
		private GListViewButtonClick buttonClick;
		[System.ComponentModel.Category("Action")]
		public event GListViewButtonClick ButtonClick
		{
			add { buttonClick += value; }
			remove { buttonClick -= value; }
		}
		#endregion Events Handling		
		
		/// <summary>
		/// Constructor
		/// </summary>
		public GListView()
		{
			// -1 marks no selection, so SelectedItem returns null until a row is chosen.
			mselectedItemIndex = -1;
			startColumnResize = false;
			buttons = new List<GListViewButton>();
			columns = new List<GListViewColumn>();
			realItems = new List<GListViewItem>();
			displayItems = new List<GListViewItem>();
			// Matches the DefaultValue(60) declared on FixedColumnWidth.
			mfixedColumnWidth = 60;			
			mshowFilterRow = false;
			mbackColorFixed = SystemColors.ButtonFace;
			mselectionColor = SystemColors.Highlight;
			mbackColor = Color.White;			
			filterBoxes = new List<TextBox>();            
			InitializeComponent();
			sortManager = new GListViewSortManager(this);
			filterManager = new GListViewFilterManager(this);
			suspended = false;
		}        

		/// <summary>
		/// توقف بروزرسانی لیست
		/// </summary>
		private bool suspended = false;
        /// <summary>
		/// تعداد وضعیت رفرش
		/// </summary>
		private int count = 0;

        /// <summary>
		/// Release memory
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The context menu, image list and tooltip were created with components, so they are
			// released here. base.Dispose handles the child controls.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Visual Studio Constructor
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GListView));
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSelectInverse = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSelectNone = new System.Windows.Forms.ToolStripMenuItem();
			this.انتخاببازهToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.جستجوToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.فیلترToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.حذففیلترToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.panelNavigation = new System.Windows.Forms.Panel();
			this.btnLast = new RALVORIA.UI.GButton();
			this.btnNext = new RALVORIA.UI.GButton();
			this.label1 = new System.Windows.Forms.Label();
			this.btnPrevious = new RALVORIA.UI.GButton();
			this.btnFirst = new RALVORIA.UI.GButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
			this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.btnPageUp = new RALVORIA.UI.GButton();
			this.btnPageDown = new RALVORIA.UI.GButton();
			this.contextMenuStrip1.SuspendLayout();
			this.panelNavigation.SuspendLayout();
			this.SuspendLayout();
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSelectAll,
            this.menuSelectInverse,
            this.menuSelectNone,
            this.انتخاببازهToolStripMenuItem,
            this.toolStripMenuItem1,
            this.جستجوToolStripMenuItem,
            this.فیلترToolStripMenuItem,
            this.حذففیلترToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.contextMenuStrip1.Size = new System.Drawing.Size(156, 200);
			// 
			// menuSelectAll
			// 
			this.menuSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("menuSelectAll.Image")));
			this.menuSelectAll.Name = "menuSelectAll";
			this.menuSelectAll.Size = new System.Drawing.Size(155, 24);
			this.menuSelectAll.Text = "انتخاب همه";
			this.menuSelectAll.Click += new System.EventHandler(this.menuSelectAll_Click);
			// 
			// menuSelectInverse
			// 
			this.menuSelectInverse.Image = ((System.Drawing.Image)(resources.GetObject("menuSelectInverse.Image")));
			this.menuSelectInverse.Name = "menuSelectInverse";
			this.menuSelectInverse.Size = new System.Drawing.Size(152, 22);
			this.menuSelectInverse.Text = "انتخاب معکوس";
			this.menuSelectInverse.Click += new System.EventHandler(this.menuSelectInverse_Click);
			// 
			// menuSelectNone
			// 
			this.menuSelectNone.Image = ((System.Drawing.Image)(resources.GetObject("menuSelectNone.Image")));
			this.menuSelectNone.Name = "menuSelectNone";
			this.menuSelectNone.Size = new System.Drawing.Size(152, 22);
			this.menuSelectNone.Text = "انتخاب هیچکدام";
			this.menuSelectNone.Click += new System.EventHandler(this.menuSelectNone_Click);
			// 
			// انتخاببازهToolStripMenuItem
			// 
			this.انتخاببازهToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("انتخاببازهToolStripMenuItem.Image")));
			this.انتخاببازهToolStripMenuItem.Name = "انتخاببازهToolStripMenuItem";
			this.انتخاببازهToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.انتخاببازهToolStripMenuItem.Text = "انتخاب بازه";
			this.انتخاببازهToolStripMenuItem.Click += new System.EventHandler(this.انتخاببازهToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(149, 6);
			// 
			// جستجوToolStripMenuItem
			// 
			this.جستجوToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("جستجوToolStripMenuItem.Image")));
			this.جستجوToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.جستجوToolStripMenuItem.Name = "جستجوToolStripMenuItem";
			this.جستجوToolStripMenuItem.Size = new System.Drawing.Size(155, 24);
			this.جستجوToolStripMenuItem.Text = "جستجو";
			this.جستجوToolStripMenuItem.Click += new System.EventHandler(this.جستجوToolStripMenuItem_Click);
			// 
			// فیلترToolStripMenuItem
			// 
			this.فیلترToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("فیلترToolStripMenuItem.Image")));
			this.فیلترToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.فیلترToolStripMenuItem.Name = "فیلترToolStripMenuItem";
			this.فیلترToolStripMenuItem.Size = new System.Drawing.Size(155, 24);
			this.فیلترToolStripMenuItem.Text = "فیلتر";
			this.فیلترToolStripMenuItem.Click += new System.EventHandler(this.فیلترToolStripMenuItem_Click);
			// 
			// حذففیلترToolStripMenuItem
			// 
			this.حذففیلترToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("حذففیلترToolStripMenuItem.Image")));
			this.حذففیلترToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.حذففیلترToolStripMenuItem.Name = "حذففیلترToolStripMenuItem";
			this.حذففیلترToolStripMenuItem.Size = new System.Drawing.Size(155, 24);
			this.حذففیلترToolStripMenuItem.Text = "حذف فیلتر";
			this.حذففیلترToolStripMenuItem.Click += new System.EventHandler(this.حذففیلترToolStripMenuItem_Click);
			// 
			// panelNavigation
			// 
			this.panelNavigation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.panelNavigation.Controls.Add(this.btnLast);
			this.panelNavigation.Controls.Add(this.btnNext);
			this.panelNavigation.Controls.Add(this.label1);
			this.panelNavigation.Controls.Add(this.btnPrevious);
			this.panelNavigation.Controls.Add(this.btnFirst);
			this.panelNavigation.Location = new System.Drawing.Point(0, 317);
			this.panelNavigation.Name = "panelNavigation";
			this.panelNavigation.Size = new System.Drawing.Size(180, 20);
			this.panelNavigation.TabIndex = 9;
			// 
			// btnLast
			// 
			this.btnLast.Image = ((System.Drawing.Image)(resources.GetObject("btnLast.Image")));
			this.btnLast.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnLast.Location = new System.Drawing.Point(157, 0);
			this.btnLast.Name = "btnLast";
			this.btnLast.Size = new System.Drawing.Size(23, 20);
			this.btnLast.TabIndex = 10;
			this.toolTip1.SetToolTip(this.btnLast, "آخرین سطر");
			this.btnLast.UseVisualStyleBackColor = true;
			this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
			// 
			// btnNext
			// 
			this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
			this.btnNext.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnNext.Location = new System.Drawing.Point(135, 0);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(23, 20);
			this.btnNext.TabIndex = 10;
			this.toolTip1.SetToolTip(this.btnNext, "سطر بعد");
			this.btnNext.UseVisualStyleBackColor = true;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.LemonChiffon;
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label1.Location = new System.Drawing.Point(46, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 20);
			this.label1.TabIndex = 10;
			this.label1.Text = "1 از 1";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnPrevious
			// 
			this.btnPrevious.Image = ((System.Drawing.Image)(resources.GetObject("btnPrevious.Image")));
			this.btnPrevious.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnPrevious.Location = new System.Drawing.Point(22, 0);
			this.btnPrevious.Name = "btnPrevious";
			this.btnPrevious.Size = new System.Drawing.Size(23, 20);
			this.btnPrevious.TabIndex = 10;
			this.toolTip1.SetToolTip(this.btnPrevious, "سطر قبل");
			this.btnPrevious.UseVisualStyleBackColor = true;
			this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
			// 
			// btnFirst
			// 
			this.btnFirst.Image = ((System.Drawing.Image)(resources.GetObject("btnFirst.Image")));
			this.btnFirst.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnFirst.Location = new System.Drawing.Point(0, 0);
			this.btnFirst.Name = "btnFirst";
			this.btnFirst.Size = new System.Drawing.Size(23, 20);
			this.btnFirst.TabIndex = 10;
			this.toolTip1.SetToolTip(this.btnFirst, "اولین سطر");
			this.btnFirst.UseVisualStyleBackColor = true;
			this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "viewmag+.png");
			this.imageList1.Images.SetKeyName(1, "color_line.png");
			this.imageList1.Images.SetKeyName(2, "messagebox_critical.png");
			this.imageList1.Images.SetKeyName(3, "apply.png");
			this.imageList1.Images.SetKeyName(4, "7.png");
			this.imageList1.Images.SetKeyName(5, "viewmag.png");
			this.imageList1.Images.SetKeyName(6, "10.png");
			this.imageList1.Images.SetKeyName(7, "8.png");
			this.imageList1.Images.SetKeyName(8, "9.png");
			// 
			// vScrollBar1
			// 
			this.vScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)));
			this.vScrollBar1.Location = new System.Drawing.Point(1, 22);
			this.vScrollBar1.Name = "vScrollBar1";
			this.vScrollBar1.Size = new System.Drawing.Size(20, 275);
			this.vScrollBar1.TabIndex = 10;
			this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
			// 
			// hScrollBar1
			// 
			this.hScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.hScrollBar1.Enabled = false;
			this.hScrollBar1.Location = new System.Drawing.Point(180, 317);
			this.hScrollBar1.Name = "hScrollBar1";
			this.hScrollBar1.Size = new System.Drawing.Size(345, 20);
			this.hScrollBar1.TabIndex = 11;
			this.hScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar1_Scroll);
			// 
			// textBox1
			// 
			this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.textBox1.Location = new System.Drawing.Point(531, 224);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(100, 20);
			this.textBox1.TabIndex = 12;
			this.textBox1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.GListView_KeyUp);
			this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
			// 
			// btnPageUp
			// 
			this.btnPageUp.Image = ((System.Drawing.Image)(resources.GetObject("btnPageUp.Image")));
			this.btnPageUp.Location = new System.Drawing.Point(1, 1);
			this.btnPageUp.Name = "btnPageUp";
			this.btnPageUp.Size = new System.Drawing.Size(20, 22);
			this.btnPageUp.TabIndex = 10;
			this.btnPageUp.UseVisualStyleBackColor = true;
			this.btnPageUp.Click += new System.EventHandler(this.btnPageUp_Click);
			// 
			// btnPageDown
			// 
			this.btnPageDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnPageDown.Image = ((System.Drawing.Image)(resources.GetObject("btnPageDown.Image")));
			this.btnPageDown.Location = new System.Drawing.Point(1, 296);
			this.btnPageDown.Name = "btnPageDown";
			this.btnPageDown.Size = new System.Drawing.Size(20, 22);
			this.btnPageDown.TabIndex = 10;
			this.btnPageDown.UseVisualStyleBackColor = true;
			this.btnPageDown.Click += new System.EventHandler(this.btnPageDown_Click);
			// 
			// GListView
			// 
			this.ContextMenuStrip = this.contextMenuStrip1;
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.btnPageUp);
			this.Controls.Add(this.hScrollBar1);
			this.Controls.Add(this.btnPageDown);
			this.Controls.Add(this.vScrollBar1);
			this.Controls.Add(this.panelNavigation);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Tahoma", 8F);
			this.Name = "GListView";
			this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.Size = new System.Drawing.Size(525, 338);
			this.Load += new System.EventHandler(this.MyListView_Load);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GListView_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GListView_MouseMove);
			this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.GListView_MouseClick);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.GListView_KeyUp);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GListView_MouseUp);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
			this.contextMenuStrip1.ResumeLayout(false);
			this.panelNavigation.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// رنگ پس زمینه لیست
		/// </summary>
		[System.ComponentModel.Category("Appearance")]
		public Color ListBackColor
		{
			get
			{
				return mbackColor;
			}

			// The setter only stores the color. Call Refresh to see the change.
			set
			{
				mbackColor = value;
			}
		}

		/// <summary>
		/// رنگ پس زمینه سطر اول
		/// </summary>
		[System.ComponentModel.Category("Appearance")]
		public Color BackColorFixed
		{
			get
			{
				return mbackColorFixed;
			}

			set
			{
				mbackColorFixed = value;
			}
		}

		/// <summary>
		/// رنگ انتخاب آیتم
		/// </summary>
		[System.ComponentModel.Category("Appearance")]
		public Color SelectionColor
		{
			get
			{
				return mselectionColor;
			}

			set
			{
				mselectionColor = value;
			}
		}

		/// <summary>
		/// پهنای ستون بندانگشتی
		/// </summary>
		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.DefaultValue(60)]
		public int FixedColumnWidth
		{
			get
			{
				return mfixedColumnWidth;
			}
			set
			{
				// The setter only stores the value and does not redraw.
				mfixedColumnWidth = value;
			}
		}

		/// <summary>
		/// شماره سطر انتخاب شده
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public int SelectedItemIndex
		{
			// This is a position in displayItems, not realItems, so the same row can have another
			// index after a filter change.
			get
			{
				return mselectedItemIndex;
			}
		}

		/// <summary>
		/// آیتم انتخاب شده
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public GListViewItem SelectedItem
		{
			get
			{
				// An index outside the displayed rows counts as no selection instead of throwing.
				if (mselectedItemIndex < 0 || mselectedItemIndex >= displayItems.Count)
					return null;
				else
					return displayItems[mselectedItemIndex];
			}
			set
			{
				if (value == null)
				{
					// Assigning null clears the selection and redraws.
					mselectedItemIndex = -1;
					Refresh();
				}
				else
				{
					// The item's own Index is used. Out-of-range values are ignored and the old
					// selection stays. Unlike SelectItem, this does not scroll the row into view
					// or raise SelectedIndexChanged.
					if (value.Index < 0 || value.Index >= displayItems.Count)
						return;
					mselectedItemIndex = value.Index;					
					Refresh();
				}
			}
		}

		/// <summary>
		/// کادر انتخاب
		/// </summary>
		[System.ComponentModel.Category("Appearance")]		
		[System.ComponentModel.DefaultValue(false)]
		public bool CheckBoxes
		{
			get
			{
				return mcheckBoxes;
			}
			set
			{
				// MyListView_Load reads this to disable the check-related menu items, so its value
				// at load time decides their state.
				mcheckBoxes = value;
			}
		}

		/// <summary>
		/// نوع عملکرد در هنگام دو بار کلیک
		/// </summary>
		[System.ComponentModel.DefaultValue(OnDoubleClickEnum.DoNothing)]
		[System.ComponentModel.Category("Appearance")]
		public OnDoubleClickEnum OnDoubleClickOccured
		{
			get
			{
				return onDoubleClick;
			}
			set
			{
				onDoubleClick = value;
			}
		}

		/// <summary>
		/// رنگ متناوب یکی در میان-سطرها برای ایجاد راحتی در هنگام مشاهده 
		/// </summary>
		[System.ComponentModel.Category("Appearance")]
		public Color AlternateColor
		{
			get
			{
				return malternateColor;
			}
			set
			{
				malternateColor = value;
			}
		}

		/// <summary>
		/// نمایش سطر فیلتر
		/// </summary>
		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.DefaultValue(false)]
		public bool ShowFilterRow
		{
			get
			{
				return mshowFilterRow;
			}
			set
			{
				// The filter text boxes are created once in MyListView_Load, so this must be true
				// before the control loads for them to exist.
				mshowFilterRow = value;
			}
		}

		/// <summary>
		/// دکمه های نوار لیست
		/// </summary>
		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.Localizable(true)]
		[System.ComponentModel.MergableProperty(false)]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public List<GListViewButton> Buttons
		{
			get
			{
				// UpdateButtons reads this list once, during Load. Entries added later produce no
				// buttons.
				return buttons;
			}
		}        

		/// <summary>
		/// ستون های لیست
		/// </summary>
		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.Localizable(true)]
		[System.ComponentModel.MergableProperty(false)]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public List<GListViewColumn> Columns
		{
			get
			{
				return columns;
			}
		}

		private void btnSelect_Click(object sender, EventArgs e)
		{
            // With checkboxes on, OnSelect fires even with no row selected. Otherwise a selected
            // row is required.
            if (SelectedItem == null && !mcheckBoxes)
				return;					            

			if (onSelect != null)
				onSelect(this, new EventArgs());
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			if (onAdd != null)
				onAdd(this, new EventArgs());
		}

		private void btnEdit_Click(object sender, EventArgs e)
		{
			// Edit and Delete are raised only when a row is selected, so handlers can rely on
			// SelectedItem.
			if (SelectedItem == null)
				return;

			if (onEdit != null)
				onEdit(this, new EventArgs());
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			if (SelectedItem == null)
				return;

			if (onDelete != null)
				onDelete(this, new EventArgs());
		}

		private void btnPrint_Click(object sender, EventArgs e)
		{            
            ShowPrintDialog();
		}
		
		private void btnExport_Click(object sender, EventArgs e)
		{
            ShowExportDialog();
		}

		private void btnFilter_Click(object sender, EventArgs e)
		{
			ShowFilterDialog();
		}

		private void btnRemoveFilter_Click(object sender, EventArgs e)
		{
			RemoveAllFilters();
		}

		private void btnSearch_Click(object sender, EventArgs e)
		{
			ShowSearchDialog();
		}

		private void menuSelectAll_Click(object sender, EventArgs e)
		{
			// While suspended, any UpdateListView reached during the loop returns early.
			// ResumeListLayout then redraws once. Only displayed rows are affected; rows hidden by
			// a filter keep their state.
			SuspendListLayout();
			for (int i = 0; i < displayItems.Count; i++)
				displayItems[i].Checked = true;
			ResumeListLayout();
		}

		private void menuSelectInverse_Click(object sender, EventArgs e)
		{
			SuspendListLayout();
			for (int i = 0; i < displayItems.Count; i++)
				displayItems[i].Checked = !displayItems[i].Checked;
			ResumeListLayout();
		}

		private void menuSelectNone_Click(object sender, EventArgs e)
		{
			SuspendListLayout();
			for (int i = 0; i < displayItems.Count; i++)
				displayItems[i].Checked = false;
			ResumeListLayout();
		}

        /// <summary>
		/// انجم عملکرد دو بار کلیک
		/// </summary>
		private void DoDoubleClick()
		{
			// Steps run in this order: toggle the selected row's check (only with checkboxes on),
			// raise ListDoubleClick, then run the configured action. DoEdit and DoSelect reuse the
			// button handlers, so their selection rules apply.
			InverseCheckedItem();
			if (listDoubleClick != null)
				listDoubleClick(this, new EventArgs());
			if (onDoubleClick == OnDoubleClickEnum.DoEdit)
				btnEdit_Click(null, null);
			if (onDoubleClick == OnDoubleClickEnum.DoSelect)
				btnSelect_Click(null, null);
		}

		/// <summary>
		/// اضافه کردن یک آیتم به لیست
		/// </summary>
		/// <param name="refresh">بروزرسانی لیست</param>
		/// <param name="tag">شیء همراه آیتم</param>
		/// <param name="feilds">مقادیر ستون ها</param>
		public GListViewItem AddItem(bool refresh, object tag, params object[] feilds)
		{
			// The new row is appended at the end, not at its sorted place, so any existing sort is
			// dropped first.
			sortManager.ClearAllSorts();
			// Index starts at 0 and is changed only if the row passes the current filters.
			GListViewItem item = new GListViewItem(0, this, tag, feilds);
			realItems.Add(item);
			if (filterManager.IsMatch(item))
			{
				// Index is the row's position in displayItems. For example, with 3 rows shown, the
				// new row gets 3.
				item.Index = displayItems.Count;
				displayItems.Add(item);
			}
			// Passing false lets a caller add many rows and redraw once. EnsureVisible raises the
			// scrollbar Maximum itself for this case.
			if (refresh)
				Refresh();
			return item;
		}

		/// <summary>
		/// ویرایش آیتم انتخاب شده
		/// </summary>
		public void UpdateSelectedItem(object tag, params object[] feilds)
		{
			// Every sub-item value is replaced. The row is not checked against the filters again
			// or moved to a sorted place.
			GListViewItem item = SelectedItem;
			if (item == null)
				throw new Exception("هیچ آیتمی از لیست انتخاب نشده است.");

			item.Tag = tag;
			item.SubItems.Clear();
			item.SubItems.AddRange(feilds);
			Refresh();
		}
		
		/// <summary>
		/// حذف آیتم انتخاب شده
		/// </summary>
		public void DeleteSelectedItem()
		{
			GListViewItem item = SelectedItem;
			if (item == null)
				throw new Exception("هیچ آیتمی از لیست انتخاب نشده است.");

			// The selection moves to the row that takes the deleted row's place, or to the new
			// last row. For example, deleting index 4 of 5 rows leaves 4 rows; 4 is not below 4,
			// so the selection becomes 3. Deleting the only row gives -1.
			int seleIndex = item.Index;
			
			displayItems.Remove(item);			
			realItems.Remove(item);

			if (!(seleIndex < displayItems.Count))
				seleIndex--;

			if (seleIndex < 0)
				seleIndex = 0;

			if (displayItems.Count == 0)
				seleIndex = -1;

			sortManager.ClearAllSorts();
			mselectedItemIndex = seleIndex;			
			Refresh();
		}	

		/// <summary>
		/// حذف یک آیتم از لیست
		/// </summary>
		public void RemoveItem(bool refresh, GListViewItem item)
		{
			// Works like DeleteSelectedItem for any item. The new selection comes from the removed
			// item's position, not from whatever was selected before.
			int seleIndex = item.Index;

			displayItems.Remove(item);
			realItems.Remove(item);

			if (!(seleIndex < displayItems.Count))
				seleIndex--;

			if (seleIndex < 0)
				seleIndex = 0;

			if (displayItems.Count == 0)
				seleIndex = -1;

			sortManager.ClearAllSorts();
			mselectedItemIndex = seleIndex;
			Refresh();
		}

		/// <summary>
		/// شیء همراه آیتم انتخاب شده
		/// </summary>
		public object GetSelectedItemTag()
		{
			// Throws instead of returning null when nothing is selected.
			GListViewItem item = SelectedItem;
			if (item == null)
				throw new Exception("هیچ آیتمی از لیست انتخاب نشده است.");
			return item.Tag;
		}
		
		/// <summary>
		/// حذف کردن همه آیتم ها
		/// </summary>
		public void Clear()
		{
			// Both lists are emptied and the selection reset. The columns and the filter criteria
			// stay.
			realItems.Clear();
			displayItems.Clear();			

			sortManager.ClearAllSorts();
			mselectedItemIndex = -1;			
			Refresh();
		}

		/// <summary>
		/// نمایش دیالوگ یافتن رکورد
		/// </summary>
		public void ShowSearchDialog()
		{
			// Opens a modeless window, so it is neither awaited nor disposed here, unlike the
			// modal export and print dialogs below.
			frmFind frm = new frmFind(this);
            frm.Show();			
		}

		/// <summary>
		/// نمایش دیالوگ ارسال به اکسل
		/// </summary>
		public void ShowExportDialog()
		{
			frmExport fexp = new frmExport(this);
            fexp.ShowDialog();
            fexp.Dispose();
		}

		/// <summary>
		/// نمایش دیالوگ چاپ
		/// </summary>
		public void ShowPrintDialog()
		{
			frmPrintList f = new frmPrintList(this);
			f.ShowDialog();			
			f.Dispose();
		}

		/// <summary>
		/// نمایش دیالوگ فیلتر
		/// </summary>
		public void ShowFilterDialog()
		{
			// Nothing changes unless the dialog returns OK. The view then jumps to the top, since
			// the old scroll position may lie past the end of the filtered list.
			frmFilter flt = new frmFilter(filterManager);
			if (flt.ShowDialog(this) == DialogResult.OK)
			{
				displayItems = filterManager.DoFilter();
				vScrollBar1.Value = 0;
				Refresh();
			}
			flt.Dispose();
		}

		/// <summary>
		/// حذف همه فیلتر ها
		/// </summary>
		public void RemoveAllFilters()
		{
			// Every real row comes back in insertion order, and the same displayItems instance is
			// refilled.
			filterManager.RemoveAllFilters();

			displayItems.Clear();
			displayItems.AddRange(realItems);			
			Refresh();

			// Clearing a box that holds text raises txt_TextChanged, which rebuilds the filters
			// from the now empty boxes.
			foreach (TextBox filterBox in filterBoxes)
				filterBox.Text = "";
		}

		/// <summary>
		/// غیر فعال کردن بروزرسانی لیست
		/// </summary>
		public void SuspendListLayout()
		{
			// Bulk changes should be wrapped in this and ResumeListLayout. While suspended, even
			// the position label is not updated.
			suspended = true;
		}

		/// <summary>
		/// عمال کردن بروزرسانی لیست
		/// </summary>
		public void ResumeListLayout()
		{
			suspended = false;
			Refresh();
		}

		/// <summary>
		/// بروزرسانی لیست
		/// </summary>
		public new void Refresh()
		{
			// This hides Control.Refresh with new, so a call through a Control reference runs the
			// base method. Mode 1 redraws the cells without resizing the bitmap.
			UpdateListView(1);
		}

		/// <summary>
		/// انتخاب یک آیتم بواسطه شماره سطر
		/// </summary>
		/// <param name="index">شماره سطر برای انتخاب</param>
		public void SelectItem(int index)
		{
			// Throws for positions outside the displayed rows. For example, with 10 rows, only 0
			// to 9 are valid.
			if (index < 0 || index >= displayItems.Count)
				throw new Exception("index out of range");
			SelectItem(displayItems[index]);
		}

		/// <summary>
		/// انتخاب یک آیتم
		/// </summary>
		/// <param name="item">آیتم برای انتخاب</param>
		public void SelectItem(GListViewItem item)
		{
			if (item == null)
				throw new Exception("Item is null");			                        

			// EnsureVisible may move the scroll position before the redraw. The label shows the
			// 1-based position, so index 4 of 10 rows shows 5 of 10.
			mselectedItemIndex = item.Index;
			item.EnsureVisible();
			label1.Text = (item.Index + 1) + " از " + displayItems.Count;
			UpdateListView(1);
			
			// This is raised on every call, even when the same row is selected again.
			if (selectedIndexChanged != null)
				selectedIndexChanged(this, new EventArgs());			
		}

        /// <summary>
		/// تعدادی آیتم های قابل مشاهده
		/// </summary>
		public int GetItemsInPage()
		{
			if (listViewPaint == null) return 0;			
			return listViewPaint.GetItemsInPage(); 
		}
	
		/// <summary>
		/// آیتم بالای لیست
		/// </summary>
		public GListViewItem GetTopItem()
		{			
			// The vertical scroll value is the index of the top row. Null is returned when that
			// index is past the end of the list.
			int startItem = GetStartIndex();			
			if (!(startItem < displayItems.Count))
				return null;
			return displayItems[startItem];
		}
		
		/// <summary>
		/// قابل دسترس کردن یک آیتم
		/// این عملیات به صورت خودکار شماره سطر آن را بازیابی کرده و نمایش جدول
		/// را در محل خود قرار میدهد
		/// </summary>
		/// <param name="item">سطری که باید نمایان شود</param>
		public void EnsureVisible(GListViewItem item)
		{
			// A row already on screen leaves the scroll position unchanged.
			if (item.IsVisible())
				return;
			// Making the row the top row brings it into view. Maximum is brought up to the row count
			// first, as rows added without a refresh leave it behind.
			vScrollBar1.Maximum = displayItems.Count;
			vScrollBar1.Value = item.Index;
			UpdateListView(1);
		}

		/// <summary>
		/// برسی اینکه موقعیت ماوس برروی کدام سطر آیتم لیست قرار دارد
		/// </summary>
		/// <param name="x">مختصات افقی ماوس</param>
		/// <param name="y">مختصات عمودی ماوس</param>
		/// <returns></returns>
		public GListViewItem HitTest(int x, int y)
		{
			// The painter returns a row offset within the visible page, or -1 outside the row
			// area. Adding the top index gives the position in displayItems. For example, top row
			// 20 and offset 3 give row 23, and an offset past the last row returns null. x must
			// already be converted with GetHitTestX.
			int startItem = GetStartIndex();
			int itemIndex = listViewPaint.HitTest(x, y);			
			if (itemIndex == -1) return null; //بیرون از لیست
			itemIndex += startItem;
			if (itemIndex < displayItems.Count)
				return displayItems[itemIndex];
			else
				return null;
		}
		
		/// <summary>
		/// اعمال فیلتر
		/// </summary>
		/// <param name="column">ستونی که باید بررسی شود</param>
		/// <param name="criteria">فیلتر</param>
		/// <param name="removeOldFilters">حذف فیلتر های قبل</param>
		public void AddFilter(GListViewColumn column,string criteria,bool removeOldFilters)
		{
			// Uses the same extra arguments as the filter-row text boxes in txt_TextChanged.
			if (removeOldFilters)
				filterManager.RemoveAllFilters();						
			filterManager.AddFilter(column, criteria,2,0);

			displayItems = filterManager.DoFilter();		
			// Returns to the top because the filtered list may be shorter than the old scroll
			// position.
			vScrollBar1.Value = 0;
			Refresh();
		}

		/// <summary>
		/// مرتب سازی بوسیله یک ستون
		/// </summary>
		/// <param name="column">ستونی که باید مرتب شود</param>
		/// <param name="ascending">ترتیب صعودی</param>
		/// <param name="removeOldSorts">حذف مرتب سازی های قبل</param>
		public void AddSort(GListViewColumn column, bool ascending, bool removeOldSorts)
		{
			// With removeOldSorts false, the column is added after the existing sort keys.
			if(removeOldSorts)
				sortManager.ClearAllSorts();	
			sortManager.AppendColumn(column, ascending);			
			Refresh();
		}

		private void UpdateButtons()
		{
			// Buttons are laid out from both ends: left-aligned ones push left rightwards,
			// right-aligned ones pull right leftwards, and the gap goes to the horizontal
			// scrollbar. For example, with width 525, right starts at 524; a 180-wide navigation
			// panel on the left puts left at 180; a 25-wide right button sits at 499. The
			// scrollbar then gets Left 181 and Width 499-180-1 = 318.
			int left = 1;
			int right = this.Width - 1;
			// The panel stays hidden unless the list has a NavigationButton entry.
			panelNavigation.Visible = false;

			GButton b;

			foreach (GListViewButton btn in buttons)
			{
				if (btn.ButtonType == GListViewButton.ButtonTypeEnum.NavigationButton)
				{
					panelNavigation.Left = btn.Alignment == GListViewButton.ButtonAlignmentEnum.Left ? left : right - panelNavigation.Width;						
					panelNavigation.Visible = true;

					if (btn.Alignment == GListViewButton.ButtonAlignmentEnum.Left)
					{
						left += panelNavigation.Width;
						panelNavigation.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
					}
					else
					{
						right -= panelNavigation.Width;
						panelNavigation.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
					}						
				}
				else
				{
					//محاسبه جدید برای ایجاد دکمه های جدید
					b = new GButton();
					b.Width = btn.Width;
					b.Left = btn.Alignment == GListViewButton.ButtonAlignmentEnum.Left ? left : right - b.Width;
					// Height 20 and the panel's Top put every generated button in the same bottom
					// row as the navigation panel.
					b.Height = 20;
					b.Top = panelNavigation.Top;
					b.TextAlign = ContentAlignment.MiddleLeft;
					// Without ShowText, the button shows only its image.
					if (btn.ShowText)
					{
						b.ImageAlign = ContentAlignment.MiddleRight;
						b.Text = btn.Text;
					}

					// A new control is added on every call, so UpdateButtons runs only from
					// MyListView_Load.
					this.Controls.Add(b);

					if (btn.Alignment == GListViewButton.ButtonAlignmentEnum.Left)
					{
						left += b.Width;
						b.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
					}
					else
					{
						right -= b.Width;
						b.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
					}

					// Custom buttons raise ButtonClick instead of a built-in action.
					if (btn.ButtonType == GListViewButton.ButtonTypeEnum.CustomButton)
					{
						b.Tag = btn.Tag;
						b.MyImage = btn.Image;
						b.Click += new EventHandler(this.customButton_click);
						toolTip1.SetToolTip(b, btn.ToolTip);
					}

					// Each built-in type falls back to a stock image at a fixed index in
					// imageList1, and to a default tooltip text when ToolTip is empty.
					if (btn.ButtonType == GListViewButton.ButtonTypeEnum.AddButton)
					{
						if (btn.Image == null) b.MyImage = imageList1.Images[0];
						b.Click += new EventHandler(this.btnAdd_Click);
						toolTip1.SetToolTip(b, btn.ToolTip == "" ? "اضافه" : btn.ToolTip);
					}

					if (btn.ButtonType == GListViewButton.ButtonTypeEnum.EditButton)
					{
						if (btn.Image == null) b.MyImage = imageList1.Images[1];
						b.Click += new EventHandler(this.btnEdit_Click);
						toolTip1.SetToolTip(b, btn.ToolTip == "" ? "ویرایش" : btn.ToolTip);
					}

					if (btn.ButtonType == GListViewButton.ButtonTypeEnum.DeleteButton)
					{
						if (btn.Image == null) b.MyImage = imageList1.Images[2];
						b.Click += new EventHandler(this.btnDelete_Click);
						toolTip1.SetToolTip(b, btn.ToolTip == "" ? "حذف" : btn.ToolTip);
					}

					if (btn.ButtonType == GListViewButton.ButtonTypeEnum.SelectButton)
					{
						if (btn.Image == null) b.MyImage = imageList1.Images[3];
						b.Click += new EventHandler(this.btnSelect_Click);
						toolTip1.SetToolTip(b, btn.ToolTip == "" ? "انتخاب" : btn.ToolTip);
					}

					if (btn.ButtonType == GListViewButton.ButtonTypeEnum.ExportButton)
					{
						if (btn.Image == null) b.MyImage = imageList1.Images[4];
						b.Click += new EventHandler(this.btnExport_Click);
						toolTip1.SetToolTip(b, btn.ToolTip == "" ? "ارسال به اکسل یا اکسس" : btn.ToolTip);
					}

					if (btn.ButtonType == GListViewButton.ButtonTypeEnum.FindButton)
					{
						if (btn.Image == null) b.MyImage = imageList1.Images[5];
						b.Click += new EventHandler(this.btnSearch_Click);
						toolTip1.SetToolTip(b, btn.ToolTip == "" ? "جستجو" : btn.ToolTip);
					}

					if (btn.ButtonType == GListViewButton.ButtonTypeEnum.FilterButton)
					{
						if (btn.Image == null) b.MyImage = imageList1.Images[6];
						b.Click += new EventHandler(this.btnFilter_Click);
						toolTip1.SetToolTip(b, btn.ToolTip == "" ? "اعمال فیلتر" : btn.ToolTip);
					}

					if (btn.ButtonType == GListViewButton.ButtonTypeEnum.PrintButton)
					{
						if (btn.Image == null) b.MyImage = imageList1.Images[7];
						b.Click += new EventHandler(this.btnPrint_Click);
						toolTip1.SetToolTip(b, btn.ToolTip == "" ? "چاپ" : btn.ToolTip);
					}

					if (btn.ButtonType == GListViewButton.ButtonTypeEnum.RemoveFilterButton)
					{
						if (btn.Image == null) b.MyImage = imageList1.Images[8];
						b.Click += new EventHandler(this.btnRemoveFilter_Click);
						toolTip1.SetToolTip(b, btn.ToolTip == "" ? "حذف فیلتر" : btn.ToolTip);
					}
				}
			}

			//تنظیم پهنای آخرین کنترل اسکرول بار افقی
			hScrollBar1.Left = left + 1;
			hScrollBar1.Width = right - left - 1;
		}

        /// <summary>
		/// عرض لیست
		/// </summary>
		private int GetListWidth()
		{
            // The bitmap is never narrower than the area beside the vertical scrollbar. For
            // example, with width 525 and a 20-pixel scrollbar, columns totaling 400 give 505,
            // while columns totaling 700 give 700 and make horizontal scrolling possible.
            int w = listViewPaint == null ? 0 : listViewPaint.CalculateWidth();                       
			return w > this.Width - vScrollBar1.Width ? w : this.Width - vScrollBar1.Width;
		}

		/// <summary>
		/// ارتفاع لیست
		/// </summary>
		/// <returns></returns>
		private int GetListHeight()
		{
			// The height leaves room for the bottom bar, which is as tall as the horizontal
			// scrollbar.
			return this.Height - hScrollBar1.Height;
		}

		/// <summary>
		/// mode : 0 = All
		/// mode : 1 = Cells
		/// mode : 2 = Base Bitmap
		/// </summary>
        internal void UpdateListView(int mode)
		{
			// While suspended, nothing is redrawn, not even the label. Calls before Load are
			// ignored because the painter does not exist yet.
			if (suspended) return;
			if (listViewPaint == null) return;

            //اگر اندازه لیست تغییر کرده باشد حالت زیر مقدار گذاری می شود
            if (mode == 0)
            {
                // Resizing comes before Refresh, so the cells are drawn into a bitmap of the new
                // size.
                listViewPaint.Resize(GetListWidth(), GetListHeight());
                listViewPaint.Refresh(GetStartIndex());
                UpdateScrollBars();
                this.Invalidate();
            }

			//اگر صرفا کلید ها حرکت داشته باشند حالت زیر مقدار گذاری می شود
			if (mode == 1)
			{				
				listViewPaint.Refresh(GetStartIndex());
				UpdateScrollBars();
				this.Invalidate();
			}

			//اگر صرفا اسکرول بار ها حرکت داشته باشند حالت زیر مقدار گذاری می شود
			if (mode == 2)
			{				
				// Horizontal scrolling only changes the source offset used in OnPaintBackground,
				// so the existing bitmap is reused.
				this.Invalidate();
			}

			// Shows a 1-based position and the displayed count. With no selection the first number
			// is 0.
			label1.Text = (mselectedItemIndex + 1) + " از " + displayItems.Count;

		}

		/// <summary>
		/// محاسبه شماره اولین سطر مناسب با وضعیت اسکرول بار عمودی
		/// </summary>
		private int GetStartIndex()
		{			
			// The vertical scrollbar counts rows, not pixels.
			return vScrollBar1.Value;
		}
		
		private void UpdateScrollBars()
		{
			// Maximum is the row count and LargeChange is one page, so the highest Value a user
			// can reach is Count - page + 1. For example, 100 rows at 20 per page gives 81.
			int itemsInPage = listViewPaint.GetItemsInPage();
			vScrollBar1.LargeChange = itemsInPage;			
			vScrollBar1.Maximum = displayItems.Count;
			// When every row fits on the page, the bar and both page buttons are disabled.
			vScrollBar1.Enabled = displayItems.Count > itemsInPage;
			btnPageUp.Enabled = vScrollBar1.Enabled;
            btnPageDown.Enabled = vScrollBar1.Enabled;

			// diff is the number of bitmap pixels that do not fit beside the vertical scrollbar.
			int diff = listViewPaint.GetBitmap().Width - (this.Width - vScrollBar1.Width);

			if (diff > 0)
			{				
				// Maximum becomes diff - 1 + LargeChange, so the highest reachable Value (Maximum
				// - LargeChange + 1) equals diff. For example, bitmap 705 and visible 505 give
				// diff 200, LargeChange 20, Maximum 219 and highest Value 200. A diff under 10
				// would make LargeChange 0, hence the floor of 1.
				hScrollBar1.Maximum = diff - 1;			
				hScrollBar1.LargeChange = diff / 10;
				if (hScrollBar1.LargeChange == 0)
					hScrollBar1.LargeChange = 1;
				hScrollBar1.Maximum = hScrollBar1.Maximum + hScrollBar1.LargeChange;
			}
			hScrollBar1.Enabled = diff > 0;
			// When no scrolling is needed, Value returns to 0 so the drawing offset resets.
			if (!hScrollBar1.Enabled) hScrollBar1.Value = 0;
		}

		/// <summary>
		/// این قسمت زمانی فعال میشود که اندازه یا شکل کنترل تغییر کند
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
            // Mode 0 resizes the bitmap to the new size before redrawing. The filter boxes then
            // follow the new column positions.
            base.OnResize(e);
			UpdateListView(0);
			MoveTextboxes();
		}

	    #region HScrollBar and VScrollBar
		
		private void hScrollBar1_Scroll(object sender, ScrollEventArgs e)
		{
			// Only the offset changes, so the filter boxes must be moved to stay over their
			// columns.
			UpdateListView(2);
			MoveTextboxes();
		}

		private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
		{
			UpdateListView(1);			
		}

		#endregion HScrollBar and VScrollBar

		#region Keyboard and mouse handling

		private void GListView_MouseClick(object sender, MouseEventArgs e)
		{
			//باعث میشود که تکست باکس مخفی شده به عنوان فوکوس کنترل گردد که این به دلیل گرفتن کلید های ورودی میباشد
			textBox1.Focus();			
		}

		private void textBox1_KeyDown(object sender, KeyEventArgs e)
		{
			// Shift is recorded even when the key is then ignored, so ColumnClicked sees the
			// current state.
			shiftStatus = e.Shift;
			if (!processKeyboard)
				return;
			// KeyData includes modifiers, so Shift+Down and similar combinations match none of
			// these cases. Next and Prior are the PageDown and PageUp keys.
			if (e.KeyData == Keys.Down)
			{
				processKeyboard = false;
				btnNext_Click(null, null);
			}
			if (e.KeyData == Keys.Up)
			{
				processKeyboard = false;
				btnPrevious_Click(null, null);
			}
			if (e.KeyData == Keys.Home)
			{
				processKeyboard = false;
				btnFirst_Click(null, null);
			}
			if (e.KeyData == Keys.End)
			{
				processKeyboard = false;
				btnLast_Click(null, null);
			}
			if (e.KeyData == Keys.Next)
			{
				processKeyboard = false;
				btnPageDown_Click(null, null);
			}
			if (e.KeyData == Keys.Prior)
			{
				processKeyboard = false;
				btnPageUp_Click(null, null);
			}
			if (e.KeyData == Keys.Space)
			{
				processKeyboard = false;
				InverseCheckedItem();
			}
			// Lets the pending repaint run now; OnPaintBackground then re-arms processKeyboard for
			// the next repeated key-down.
			Application.DoEvents();

		}

		private void GListView_KeyUp(object sender, KeyEventArgs e)
		{
			shiftStatus = e.Shift;
			// A released key always re-enables key handling.
			processKeyboard = true;
		}

		/// <summary>
		/// With nothing selected, this jumps to the first row. On the last row it does nothing.
		/// </summary>
		private void btnNext_Click(object sender, EventArgs e)
		{			
			if (displayItems.Count == 0)
				return;
			GListViewItem item = SelectedItem;
			if (item == null)
			{
				btnFirst_Click(null, null);
			}
			else if (item.Index < displayItems.Count - 1)
				SelectItem(item.Index + 1);
		}

		private void btnLast_Click(object sender, EventArgs e)
		{
			if(displayItems.Count>0)
				SelectItem(displayItems.Count - 1);
		}

		/// <summary>
		/// With nothing selected, this also jumps to the first row. On row 0 it does nothing.
		/// </summary>
		private void btnPrevious_Click(object sender, EventArgs e)
		{          
            if (displayItems.Count == 0)
				return;
			GListViewItem item = SelectedItem;
			if (item == null)
			{
				btnFirst_Click(null, null);
			}
            else if (item.Index > 0)
				SelectItem(item.Index - 1);
		}

		private void btnFirst_Click(object sender, EventArgs e)
		{			
			if (displayItems.Count > 0)
				SelectItem(0);			
		}

		private void btnPageDown_Click(object sender, EventArgs e)
		{
            if (displayItems.Count == 0)
				return;
			// For example, with 100 rows, a 20-row page and Value 70, 90 is below 100, so the view
			// and selection move to 90. From Value 81, 101 reaches 100, so the last row is
			// selected. Unlike SelectItem, a page move does not raise SelectedIndexChanged.
			if (!(vScrollBar1.Value + vScrollBar1.LargeChange >= vScrollBar1.Maximum))
			{
				vScrollBar1.Value += vScrollBar1.LargeChange;
				// The selection follows the new top row. When a full page jump would reach Maximum,
				// the row count, it goes to the last row instead.
				mselectedItemIndex = vScrollBar1.Value;
				UpdateListView(1);
			}
			else
				btnLast_Click(null, null);
		}

		private void btnPageUp_Click(object sender, EventArgs e)
		{
			if (displayItems.Count == 0)
				return;
			// For example, with a 20-row page, Value 30 moves to 10, while Value 15 would go below
			// zero, so the first row is selected.
			if (!(vScrollBar1.Value - vScrollBar1.LargeChange < 0))
			{
				vScrollBar1.Value -= vScrollBar1.LargeChange;
				mselectedItemIndex = vScrollBar1.Value;
				UpdateListView(1);
			}
			else
				btnFirst_Click(null, null);
		}
		
		/// <summary>
		/// Used by double-click and the space key. It does nothing without checkboxes or a
		/// selection.
		/// </summary>
		internal void InverseCheckedItem()
		{
			GListViewItem item = SelectedItem;
			if (item != null && mcheckBoxes)
			{
				item.Checked = !item.Checked;				
				UpdateListView(1);
			}
		}

		#endregion Keyboard and mouse handling

		/// <summary>
		/// Converts a control X into a bitmap X: remove the vertical scrollbar strip, then add the
		/// bitmap width hidden to the left. At Value 0 the bitmap's right end is on screen, so the
		/// offset is largest. For example, with Maximum 219 and LargeChange 20, Value 0 adds 199
		/// and Value 100 adds 99.
		/// </summary>
		internal int GetHitTestX(int ex)
		{
			if (!hScrollBar1.Enabled) return ex - vScrollBar1.Width;
			return ex - vScrollBar1.Width + (hScrollBar1.Maximum - hScrollBar1.Value - hScrollBar1.LargeChange);
		}

		#region Header Row

		private void GListView_MouseMove(object sender, MouseEventArgs e)
		{
			if (startColumnResize)
			{
				// For example, a width of 100 at startX 300 with the mouse now at 280 gives 120.
				// Widths below 5 are raised to 5.
				int newWidth = beforeResizeColumnWidth + startX - e.X;
				if (newWidth < 5)
					newWidth = 5;
				columnToResize.Width = newWidth;
				listViewPaint.UpdateColumnHeaders();
				MoveTextboxes(); // بخاطر اسکرول بارهای افقی
				this.Invalidate();
			}
			else
			{
				// Hover changes are skipped while any header is pressed. Otherwise only the header
				// under the cursor is highlighted, and an already highlighted header causes no
				// redraw.
				Cursor = Cursors.Default;
				bool invalidate = false;

				GListViewColumn column = listViewPaint.HitTestForColumnHeader(GetHitTestX(e.X), e.Y);
				if (column != null)
				{
					foreach (GListViewColumn col in columns)
					{
						if (col.State == GListViewColumn.ColumnState.Down)
							return;
						if (col.State == GListViewColumn.ColumnState.Hilight)
							if (col == column)
								return;
						col.State = GListViewColumn.ColumnState.Normal;
					}

					column.State = GListViewColumn.ColumnState.Hilight;
					listViewPaint.UpdateColumnHeaders();
					invalidate = true;
				}
				else
				{
					foreach (GListViewColumn col in columns)
					{
						if (col.State == GListViewColumn.ColumnState.Down)
							return;
						if (col.State == GListViewColumn.ColumnState.Hilight)
							invalidate = true;
						col.State = GListViewColumn.ColumnState.Normal;
					}
					if ( invalidate)
						listViewPaint.UpdateColumnHeaders();
				}
				if (invalidate)
				{					
					Invalidate();
				}

				// Near a column border the cursor shows the resize shape. MouseDown uses the same
				// border test to start a resize.
				column = listViewPaint.HitTestForColumnBorder(GetHitTestX(e.X), e.Y);
				if (column != null)
					this.Cursor = Cursors.SizeWE;
			}
		}

		private void GListView_MouseDown(object sender, MouseEventArgs e)
		{
			// Only the left button acts. Row hits are checked first, then header presses, then
			// column borders.
			if (e.Button == MouseButtons.Left)
			{
				GListViewItem item = HitTest(GetHitTestX(e.X), e.Y);
				if (item != null)
				{
					if (CheckBoxes)
					{
						// A click in the checkbox area toggles the row without selecting it.
						int index = listViewPaint.HitTestForCheckbox(GetHitTestX(e.X), e.Y);
						if (index != -1)
						{
							item.Checked = !item.Checked;							
							UpdateListView(1);
							return;
						}
					}
					// The first click of a double-click has already selected the row, so
					// DoDoubleClick acts on it.
					if (e.Clicks == 2)
					{
						DoDoubleClick();
					}
					else
					{
						SelectItem(item);
					}
				}
				else
				{
					GListViewColumn column = listViewPaint.HitTestForColumnHeader(GetHitTestX(e.X), e.Y);
					if (column != null)
					{
						foreach (GListViewColumn col in columns)
						{							
							col.State = GListViewColumn.ColumnState.Normal;
						}
						// The pressed state marks this header for sorting if the button is
						// released over it.
						column.State = GListViewColumn.ColumnState.Down;
						listViewPaint.UpdateColumnHeaders();
						Invalidate();
					}
					else
					{
						column = listViewPaint.HitTestForColumnBorder(GetHitTestX(e.X), e.Y);
						if (column != null)
						{
							columnToResize = column;
							startX = e.X;
							beforeResizeColumnWidth = column.Width;
							startColumnResize = true;
						}
					}
				}
			}
		}

		private void GListView_MouseUp(object sender, MouseEventArgs e)
		{
			// Ending a resize needs a full mode-0 update, since the bitmap width may have changed.
			if (startColumnResize)
			{
				startColumnResize = false;
				UpdateListView(0);
			}
			else
			{
				GListViewColumn column = listViewPaint.HitTestForColumnHeader(GetHitTestX(e.X), e.Y);
				// A sort happens only when the button is released over the header that is still
				// pressed. Releasing elsewhere just resets all header states.
				if (column != null)
					if (column.State == GListViewColumn.ColumnState.Down)
						ColumnClicked(column);
				bool invalidate = false;

				foreach (GListViewColumn col in columns)
				{
					if (col.State != GListViewColumn.ColumnState.Normal)
					{
						col.State = GListViewColumn.ColumnState.Normal;
						invalidate = true;
					}
				}
				if (invalidate)
				{
					listViewPaint.UpdateColumnHeaders();
					this.Invalidate();
				}
			}
		}

		private void ColumnClicked(GListViewColumn column)
		{
			// With Shift held, the column becomes an extra sort key; otherwise it becomes the
			// first key.
			if (shiftStatus)
				sortManager.AppendColumn(column);
			else
				sortManager.SetFirstColumn(column);
		}
		#endregion Header Row

		/// <summary>
		/// Returns the live list, not a copy. Rows added through it skip filtering and never reach
		/// displayItems.
		/// </summary>
		public List<GListViewItem> GetRealItems()
		{
			return realItems;
		}

		/// <summary>
		/// Filters replace this list instance, so a reference kept from here can go stale.
		/// </summary>
		public List<GListViewItem> GetDisplayItems()
		{
			return displayItems;
		}


		/// <summary>
		/// Only displayed rows are checked, so checked rows hidden by a filter are left out.
		/// </summary>
		public List<GListViewItem> GetCheckedItems()
		{
			List<GListViewItem> checkedItems = new List<GListViewItem>();

			foreach (GListViewItem item in displayItems)
			{
				if (item.Checked)
					checkedItems.Add(item);
			}

			return checkedItems;
		}

		private void انتخاببازهToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Updates are suspended while the modal range dialog is open, then the list redraws
			// once after it closes.
			SuspendListLayout();
			frmSelectRange frm = new frmSelectRange(this);
			frm.ShowDialog();
			frm.Dispose();
			ResumeListLayout();
		}

		private void جستجوToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ShowSearchDialog();
		}

		private void فیلترToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ShowFilterDialog();
		}

		private void حذففیلترToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RemoveAllFilters();
		}       

        #region Filter Handling

		private List<GListViewItem> realItems;
		private List<GListViewItem> displayItems;
		private List<TextBox> filterBoxes;

		private bool mcheckBoxes;
		private OnDoubleClickEnum onDoubleClick;
		internal int mselectedItemIndex;
		
        /// <summary>
		/// رنگ پس زمینه
		/// </summary>
		private Color mbackColor;

		/// <summary>
		/// رنگ دوم پس زمینه برای ایجاد حالت یکی در میان
		/// </summary> 
		private Color malternateColor;

		/// <summary>
		/// رنگ پس زمینه ستون های وضعیت
		/// </summary>
		private Color mbackColorFixed;

		/// <summary>
		/// رنگ انتخاب
		/// </summary>
		private Color mselectionColor;

		/// <summary>
		/// عرض ستون های وضعیت
		/// </summary>
		private int mfixedColumnWidth;

		/// <summary>
		/// لیست دکمه ها
		/// </summary>
		private List<GListViewButton> buttons;

		/// <summary>
		/// لیست ستون ها
		/// </summary>
		private List<GListViewColumn> columns;

		private bool mshowFilterRow;
		
		/// <summary>
		/// Creates one borderless box per column, 21 pixels below the top of the column's
		/// rectangle. Tag links each box to its column, and MoveTextboxes sets its Left and Width.
		/// Runs only during Load.
		/// </summary>
		private void UpdateTextboxes()
		{
			if (!mshowFilterRow)
				return;

			TextBox textbox;
			Rectangle rec;
			foreach (GListViewColumn column in columns)
			{
				textbox = new TextBox();
				rec = listViewPaint.GetColumnRectangle(column);				
				textbox.Top = rec.Top + 21;
				textbox.Tag = column;
				textbox.Height = 17;
				textbox.Multiline = true;
				textbox.BorderStyle = BorderStyle.None;
				textbox.TextChanged += new System.EventHandler(this.txt_TextChanged);
				Controls.Add(textbox);
				filterBoxes.Add(textbox);
			}
			MoveTextboxes();
		}

		private void txt_TextChanged(object sender, EventArgs e)
		{
			// Every keystroke clears all criteria and rebuilds them from every box, then filters
			// again and scrolls to the top.
			filterManager.RemoveAllFilters();
			foreach (TextBox filterBox in filterBoxes)
				filterManager.AddFilter(filterBox.Tag as GListViewColumn, filterBox.Text, 2, 0);
			displayItems = filterManager.DoFilter();
			vScrollBar1.Value = 0;
			Refresh();		
		}

		private void MoveTextboxes()
		{
			if (!mshowFilterRow)
				return;
			Rectangle rec;
			foreach (TextBox filterBox in filterBoxes)
			{
				// Column rectangles are in bitmap coordinates. The vertical scrollbar width is
				// added and the same horizontal offset as GetHitTestX is subtracted, so each box
				// stays over its column while scrolling.
				rec = listViewPaint.GetColumnRectangle(filterBox.Tag as GListViewColumn);
				filterBox.Width = rec.Width + 2;
				if (hScrollBar1.Enabled)
					filterBox.Left = rec.Left + vScrollBar1.Width - (hScrollBar1.Maximum - hScrollBar1.Value - hScrollBar1.LargeChange) - 1;
				else
					filterBox.Left = rec.Left + vScrollBar1.Width - 1;
			}
		}
        #endregion Filter Handling

        private void customButton_click(object sender, EventArgs e)
		{			
			// The sender is the generated GButton whose Tag holds the entry's Tag.
			if (buttonClick != null)
				buttonClick(this, new GListViewButtonClickArgs(sender as System.Windows.Forms.Button));
		}

		#region Load and OnPaint

		private void MyListView_Load(object sender, EventArgs e)
		{
			// Without checkboxes, the menu's check and range items are disabled. Search and filter
			// stay available.
			if (!mcheckBoxes)
			{
				menuSelectNone.Enabled = false;
				menuSelectAll.Enabled = false;
				menuSelectInverse.Enabled = false;
				انتخاببازهToolStripMenuItem.Enabled = false;
			}			
            // Order matters: the painter must exist and be sized before the scrollbars read its
            // page size and bitmap. UpdateButtons then sets the horizontal scrollbar's geometry,
            // and the first draw starts at row 0.
            listViewPaint = new GListViewPaint(this);
			listViewPaint.Resize(GetListWidth(), GetListHeight());			
			UpdateScrollBars();
			UpdateButtons();
			UpdateTextboxes();
			listViewPaint.Refresh(0);						
		}

		/// <summary>
		/// Copies the part of the bitmap that fits beside the vertical scrollbar. The source X is
		/// bitmap.Width - Width + scrollbar width - horizontal Value. For example, with bitmap 705,
		/// width 525 and a 20-pixel bar, Value 0 starts at 200, showing the right end, and Value
		/// 200 starts at 0.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
			count += 1;
			Bitmap bitmap = listViewPaint.GetBitmap();
			e.Graphics.DrawImage(
				bitmap,
				vScrollBar1.Width,
				0,
				new Rectangle(
					bitmap.Width - this.Width + vScrollBar1.Width - (hScrollBar1.Visible ? hScrollBar1.Value : 0),
					0,
					this.Width,
					bitmap.Height),
				GraphicsUnit.Pixel
				);
			// Draws a one-pixel border around the whole control.
			e.Graphics.DrawRectangle(listViewPaint.penBorder, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
			// Each repaint lets the next key-down act.
			processKeyboard = true;

		}

		#endregion
	}
}
