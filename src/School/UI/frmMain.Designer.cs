namespace School.UI
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.سيستمToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miSchoolInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.لیسترشتههاToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.صدورفایلToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.پشتیبانگیریToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.تهیهپشتیبانToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.جایگزینیپشتیبانToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.تغییررمزعبورToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miExit = new System.Windows.Forms.ToolStripMenuItem();
            this.miTerm = new System.Windows.Forms.ToolStripMenuItem();
            this.miCurrentTerm = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.miNewTerm = new System.Windows.Forms.ToolStripMenuItem();
            this.miTermList = new System.Windows.Forms.ToolStripMenuItem();
            this.آزمونToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miCourseinfo = new System.Windows.Forms.ToolStripMenuItem();
            this.miCourseList = new System.Windows.Forms.ToolStripMenuItem();
            this.دانشآموزانToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ثبتنامToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miStudentList = new System.Windows.Forms.ToolStripMenuItem();
            this.گزارشهاToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.گزارشلیستنمراتدانشآموزانToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.sslSoftwareName = new System.Windows.Forms.ToolStripStatusLabel();
            this.sslVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.sbiCurrentTerm = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.سيستمToolStripMenuItem,
            this.miTerm,
            this.آزمونToolStripMenuItem,
            this.دانشآموزانToolStripMenuItem,
            this.گزارشهاToolStripMenuItem});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // سيستمToolStripMenuItem
            // 
            this.سيستمToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSchoolInfo,
            this.لیسترشتههاToolStripMenuItem,
            this.صدورفایلToolStripMenuItem,
            this.toolStripSeparator1,
            this.پشتیبانگیریToolStripMenuItem,
            this.تغییررمزعبورToolStripMenuItem,
            this.miExit});
            this.سيستمToolStripMenuItem.Name = "سيستمToolStripMenuItem";
            resources.ApplyResources(this.سيستمToolStripMenuItem, "سيستمToolStripMenuItem");
            // 
            // miSchoolInfo
            // 
            this.miSchoolInfo.Name = "miSchoolInfo";
            resources.ApplyResources(this.miSchoolInfo, "miSchoolInfo");
            this.miSchoolInfo.Click += new System.EventHandler(this.miSchoolInfo_Click);
            // 
            // لیسترشتههاToolStripMenuItem
            // 
            this.لیسترشتههاToolStripMenuItem.Name = "لیسترشتههاToolStripMenuItem";
            resources.ApplyResources(this.لیسترشتههاToolStripMenuItem, "لیسترشتههاToolStripMenuItem");
            this.لیسترشتههاToolStripMenuItem.Click += new System.EventHandler(this.لیسترشتههاToolStripMenuItem_Click);
            // 
            // صدورفایلToolStripMenuItem
            // 
            this.صدورفایلToolStripMenuItem.Name = "صدورفایلToolStripMenuItem";
            resources.ApplyResources(this.صدورفایلToolStripMenuItem, "صدورفایلToolStripMenuItem");
            this.صدورفایلToolStripMenuItem.Click += new System.EventHandler(this.صدورفایلToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // پشتیبانگیریToolStripMenuItem
            // 
            this.پشتیبانگیریToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.تهیهپشتیبانToolStripMenuItem,
            this.جایگزینیپشتیبانToolStripMenuItem});
            this.پشتیبانگیریToolStripMenuItem.Name = "پشتیبانگیریToolStripMenuItem";
            resources.ApplyResources(this.پشتیبانگیریToolStripMenuItem, "پشتیبانگیریToolStripMenuItem");
            // 
            // تهیهپشتیبانToolStripMenuItem
            // 
            this.تهیهپشتیبانToolStripMenuItem.Name = "تهیهپشتیبانToolStripMenuItem";
            resources.ApplyResources(this.تهیهپشتیبانToolStripMenuItem, "تهیهپشتیبانToolStripMenuItem");
            this.تهیهپشتیبانToolStripMenuItem.Click += new System.EventHandler(this.تهیهپشتیبانToolStripMenuItem_Click);
            // 
            // جایگزینیپشتیبانToolStripMenuItem
            // 
            this.جایگزینیپشتیبانToolStripMenuItem.Name = "جایگزینیپشتیبانToolStripMenuItem";
            resources.ApplyResources(this.جایگزینیپشتیبانToolStripMenuItem, "جایگزینیپشتیبانToolStripMenuItem");
            this.جایگزینیپشتیبانToolStripMenuItem.Click += new System.EventHandler(this.جایگزینیپشتیبانToolStripMenuItem_Click);
            // 
            // تغییررمزعبورToolStripMenuItem
            // 
            this.تغییررمزعبورToolStripMenuItem.Name = "تغییررمزعبورToolStripMenuItem";
            resources.ApplyResources(this.تغییررمزعبورToolStripMenuItem, "تغییررمزعبورToolStripMenuItem");
            this.تغییررمزعبورToolStripMenuItem.Click += new System.EventHandler(this.تغییررمزعبورToolStripMenuItem_Click);
            // 
            // miExit
            // 
            this.miExit.Name = "miExit";
            resources.ApplyResources(this.miExit, "miExit");
            this.miExit.Click += new System.EventHandler(this.miExit_Click);
            // 
            // miTerm
            // 
            this.miTerm.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCurrentTerm,
            this.toolStripSeparator4,
            this.miNewTerm,
            this.miTermList});
            this.miTerm.Name = "miTerm";
            resources.ApplyResources(this.miTerm, "miTerm");
            this.miTerm.DropDownOpened += new System.EventHandler(this.miTerm_DropDownOpened);
            // 
            // miCurrentTerm
            // 
            this.miCurrentTerm.Name = "miCurrentTerm";
            resources.ApplyResources(this.miCurrentTerm, "miCurrentTerm");
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // miNewTerm
            // 
            this.miNewTerm.Name = "miNewTerm";
            resources.ApplyResources(this.miNewTerm, "miNewTerm");
            this.miNewTerm.Click += new System.EventHandler(this.miNewTerm_Click);
            // 
            // miTermList
            // 
            this.miTermList.Name = "miTermList";
            resources.ApplyResources(this.miTermList, "miTermList");
            this.miTermList.Click += new System.EventHandler(this.miTermList_Click);
            // 
            // آزمونToolStripMenuItem
            // 
            this.آزمونToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCourseinfo,
            this.miCourseList});
            this.آزمونToolStripMenuItem.Name = "آزمونToolStripMenuItem";
            resources.ApplyResources(this.آزمونToolStripMenuItem, "آزمونToolStripMenuItem");
            // 
            // miCourseinfo
            // 
            this.miCourseinfo.Name = "miCourseinfo";
            resources.ApplyResources(this.miCourseinfo, "miCourseinfo");
            this.miCourseinfo.Click += new System.EventHandler(this.miCourseinfo_Click);
            // 
            // miCourseList
            // 
            this.miCourseList.Name = "miCourseList";
            resources.ApplyResources(this.miCourseList, "miCourseList");
            this.miCourseList.Click += new System.EventHandler(this.miCourseList_Click);
            // 
            // دانشآموزانToolStripMenuItem
            // 
            this.دانشآموزانToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ثبتنامToolStripMenuItem,
            this.miStudentList});
            this.دانشآموزانToolStripMenuItem.Name = "دانشآموزانToolStripMenuItem";
            resources.ApplyResources(this.دانشآموزانToolStripMenuItem, "دانشآموزانToolStripMenuItem");
            // 
            // ثبتنامToolStripMenuItem
            // 
            this.ثبتنامToolStripMenuItem.Name = "ثبتنامToolStripMenuItem";
            resources.ApplyResources(this.ثبتنامToolStripMenuItem, "ثبتنامToolStripMenuItem");
            this.ثبتنامToolStripMenuItem.Click += new System.EventHandler(this.ثبتنامToolStripMenuItem_Click);
            // 
            // miStudentList
            // 
            this.miStudentList.Name = "miStudentList";
            resources.ApplyResources(this.miStudentList, "miStudentList");
            this.miStudentList.Click += new System.EventHandler(this.miStudentList_Click);
            // 
            // گزارشهاToolStripMenuItem
            // 
            this.گزارشهاToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.گزارشلیستنمراتدانشآموزانToolStripMenuItem});
            this.گزارشهاToolStripMenuItem.Name = "گزارشهاToolStripMenuItem";
            resources.ApplyResources(this.گزارشهاToolStripMenuItem, "گزارشهاToolStripMenuItem");
            // 
            // گزارشلیستنمراتدانشآموزانToolStripMenuItem
            // 
            this.گزارشلیستنمراتدانشآموزانToolStripMenuItem.Name = "گزارشلیستنمراتدانشآموزانToolStripMenuItem";
            resources.ApplyResources(this.گزارشلیستنمراتدانشآموزانToolStripMenuItem, "گزارشلیستنمراتدانشآموزانToolStripMenuItem");
            this.گزارشلیستنمراتدانشآموزانToolStripMenuItem.Click += new System.EventHandler(this.گزارشلیستنمراتدانشآموزانToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sslSoftwareName,
            this.sslVersion,
            this.sbiCurrentTerm});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.statusStrip1.SizingGrip = false;
            // 
            // sslSoftwareName
            // 
            this.sslSoftwareName.Name = "sslSoftwareName";
            resources.ApplyResources(this.sslSoftwareName, "sslSoftwareName");
            // 
            // sslVersion
            // 
            this.sslVersion.Name = "sslVersion";
            resources.ApplyResources(this.sslVersion, "sslVersion");
            // 
            // sbiCurrentTerm
            // 
            this.sbiCurrentTerm.Name = "sbiCurrentTerm";
            resources.ApplyResources(this.sbiCurrentTerm, "sbiCurrentTerm");
            // 
            // frmMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmMain";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem سيستمToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem miSchoolInfo;
        private System.Windows.Forms.ToolStripMenuItem miExit;
        private System.Windows.Forms.ToolStripMenuItem دانشآموزانToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ثبتنامToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem miStudentList;
        private System.Windows.Forms.ToolStripMenuItem آزمونToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem miCourseinfo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem miCourseList;
        private System.Windows.Forms.ToolStripMenuItem miTerm;
        private System.Windows.Forms.ToolStripMenuItem miCurrentTerm;
        private System.Windows.Forms.ToolStripMenuItem miNewTerm;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem miTermList;
        private System.Windows.Forms.ToolStripMenuItem لیسترشتههاToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem صدورفایلToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel sslSoftwareName;
        private System.Windows.Forms.ToolStripStatusLabel sslVersion;
        private System.Windows.Forms.ToolStripStatusLabel sbiCurrentTerm;
        private System.Windows.Forms.ToolStripMenuItem گزارشهاToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem گزارشلیستنمراتدانشآموزانToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem تغییررمزعبورToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem پشتیبانگیریToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem تهیهپشتیبانToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem جایگزینیپشتیبانToolStripMenuItem;
    }
}
