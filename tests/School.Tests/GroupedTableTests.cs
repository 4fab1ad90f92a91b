using System;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using School.UI;
using Services;
using Xunit;

namespace School.Tests
{
    public class GroupedTableTests
    {
        // The cell shows text exactly as one DrawString of it, centered in r on a white page, would.
        static void AssertShows(Bitmap page, string text, Rectangle r, StringFormatFlags flags)
        {
            using (Bitmap expected = new Bitmap(page.Width, page.Height))
            using (Graphics g = Graphics.FromImage(expected))
            {
                g.Clear(Color.White);
                g.DrawString(text, new Font("Arial", 8), Brushes.Black, r,
                    new StringFormat(flags) { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center });
                Assert.True(Enumerable.Range(r.Left + 3, r.Width - 6).All(x => Enumerable.Range(r.Top + 3, r.Height - 6)
                    .All(y => expected.GetPixel(x, y) == page.GetPixel(x, y))), text + " at " + r);
            }
        }

        [Fact]
        public void SumsAndMergedCellsShowTheirOwnColumnUnderEachGroupsHeader()
        {
            GroupedTable table = new GroupedTable(1, 1, false, "", "", "");
            table.AddColumn("", 3, StringAlignment.Center, StringAlignment.Center, TableColumn.Direction.Horizental, true, false, false, true, true);
            table.AddColumn("", 3, StringAlignment.Center, true);
            table.AddGroup("a");
            table.AddGroup("b");
            table.AddRow(new object[] { 0, "p", 1 });
            table.AddRow(new object[] { 0, "p", 2 });
            table.AddRow(new object[] { 0, "q", 0 });
            table.AddRow(new object[] { 1, "q", 4 });
            using (Bitmap page = new Bitmap(400, 700))
            using (Graphics g = Graphics.FromImage(page))
            {
                g.Clear(Color.White);
                // Rows and header are 39 high, a caption 63 with its gap, 25 between groups; columns are 118 wide.
                // Group a: header at 39 + 25 + 63, its previous-total row, rows 1, 2, 0, then its page total.
                Assert.Equal(39 + 2 * (25 + 63 + 39 + 39) + 4 * 39 + 2 * 39, table.Print(g, new Rectangle(0, 0, 400, 650), 1));
                StringFormatFlags sum = StringFormatFlags.DirectionRightToLeft | StringFormatFlags.NoWrap;
                AssertShows(page, "p", new Rectangle(282, 127 + 39 + 39, 118, 2 * 39), StringFormatFlags.DirectionRightToLeft);
                AssertShows(page, "3", new Rectangle(164, 127 + 39 + 4 * 39, 118, 39), sum);
                // Group b's total is the grand total of all four rows.
                AssertShows(page, "7", new Rectangle(164, 361 + 25 + 63 + 39 + 2 * 39, 118, 39), sum);
            }
        }

        [Fact]
        public void GroupsStartBelowThePageHeaderAndAnEmptyGroupKeepsTheColoredLastRow()
        {
            GroupedTable table = new GroupedTable(1, 1, false, "", "", "");
            table.ShowPageHeader = true;
            table.ColoredLastRow = true;
            table.AddColumn("", 3, StringAlignment.Center);
            table.AddGroup("a");
            table.AddGroup("b");
            table.AddRow(new object[] { 1, "x" });
            // The page header reads the school's name from the main window.
            MainClass.mainForm = (frmMain)FormatterServices.GetUninitializedObject(typeof(frmMain));
            GC.SuppressFinalize(MainClass.mainForm);
            MainClass.mainForm.school = new DomainClasses.School { SName = "هنرستان" };
            try
            {
                using (Bitmap page = new Bitmap(400, 1000))
                using (Graphics g = Graphics.FromImage(page))
                    // Top margin, the three-row page header, two groups with caption and column header, one row.
                    Assert.Equal(100 + 3 * 39 + 2 * (25 + 63 + 39) + 39, table.Print(g, new Rectangle(0, 100, 400, 900), 2));
            }
            finally
            {
                MainClass.mainForm = null;
            }
        }
    }
}
