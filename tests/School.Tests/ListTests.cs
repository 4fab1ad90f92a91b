/*
 * Tests GListView and its helpers: filtering through GListViewFilterManager and AddFilter,
 * sorting, selection and deletion, paging in a shown form, tree search in frmFind, CSV export in
 * frmExport, and the GroupedTable that frmPrintList fills. Rows come from NewList and are tagged
 * by index, so most checks compare the comma-joined tags of the rows in the order shown. Private
 * handlers and fields are reached by reflection to follow the path of a click.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RALVORIA.Services;
using RALVORIA.UI;
using Services;
using Xunit;

namespace School.Tests
{
    public class ListTests
    {
        // Rows are tagged "r0", "r1", ... in the order given; each row fills columns 0 to 2.
        static GListView NewList(params object[][] rows)
        {
            GListView list = new GListView();
            for (int i = 0; i < 3; i++)
                list.Columns.Add(new GListViewColumn { Index = i, Text = "c" + i, Width = 80 });
            for (int i = 0; i < rows.Length; i++)
                list.AddItem(false, "r" + i, rows[i]);
            return list;
        }

        /// <summary>
        /// GetDisplayItems gives the rows left after filters, in sort order, while GetRealItems
        /// gives every row. Shown joins the tags of the first.
        /// </summary>
        static string Shown(GListView list)
        {
            return string.Join(",", list.GetDisplayItems().Select(item => item.Tag));
        }

        /// <summary>
        /// args binds as an array, so Call(x, "h", null, EventArgs.Empty) passes the two handler
        /// arguments. GetMethod throws AmbiguousMatchException if several methods share the name.
        /// </summary>
        static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        /// <summary>
        /// Column 0 holds numbers as text, column 1 dates with four- and two-digit years, and
        /// column 2 mixed-case text plus one empty cell.
        /// </summary>
        static GListView FilterSample()
        {
            return NewList(new object[] { "9", "1399/12/1", "Abc" },
                           new object[] { "12", "99/2/15", "b" },
                           new object[] { "100", "1400/1/1", "" });
        }

        /// <summary>
        /// Each case is a worked example of one flag. 0 matches "Abc" to "abc" ignoring case, and 1
        /// takes the others. 2 finds "B" in "Abc" and "b", and 3 keeps only the empty cell. 4 and 5
        /// match the start and end of "12" and "100". 6 keeps 12 and 100 above 10, and 9 keeps 9
        /// and 12 up to 12. 8 reads "99/2/15" as 1399, before 1399/3/1. 7 keeps dates and text from
        /// the criterion up. 10 and 11 take empty and non-empty cells.
        /// </summary>
        [Theory]
        [InlineData(2, 0, "abc", "r0")]
        [InlineData(2, 1, "abc", "r1,r2")]
        [InlineData(2, 2, "", "r0,r1,r2")]
        [InlineData(2, 2, "B", "r0,r1")]
        [InlineData(2, 3, "B", "r2")]
        [InlineData(0, 4, "1", "r1,r2")]
        [InlineData(0, 5, "2", "r1")]
        [InlineData(0, 6, "10", "r1,r2")]
        [InlineData(0, 9, "12", "r0,r1")]
        [InlineData(1, 8, "1399/3/1", "r1")]
        [InlineData(1, 7, "1399/12/01", "r0,r2")]
        [InlineData(2, 7, "b", "r1")]
        [InlineData(2, 10, "", "r2")]
        [InlineData(2, 11, "", "r0,r1")]
        public void FilterFlagsMatchTheirRows(int column, int flag, string criteria, string expected)
        {
            GListView list = FilterSample();
            GListViewFilterManager manager = new GListViewFilterManager(list);
            // The last argument joins a filter to those before it. -1 is what the tests pass for a
            // first filter.
            manager.AddFilter(list.Columns[column], criteria, flag, -1);
            Assert.Equal(expected, string.Join(",", manager.DoFilter().Select(item => item.Tag)));
        }

        [Fact]
        public void CaseSensitiveFilterComparesTextAsItIs()
        {
            GListView list = FilterSample();
            // The true argument makes the comparison case sensitive, so flag 0 no longer equals
            // "abc" to r0's "Abc".
            Assert.False(new GListViewFilterManager.Filter(list.Columns[2], "abc", true, 0, -1).IsMatch(list.GetRealItems()[0]));
        }

        [Fact]
        public void FiltersJoinLeftToRight()
        {
            GListView list = FilterSample();
            GListViewFilterManager manager = new GListViewFilterManager(list);
            manager.AddFilter(list.Columns[2], "b", 2, -1);
            // 1 joins by or: contains "b" gives r0,r1, and above 10 gives r1,r2, so together they
            // cover all three rows. The next filter uses 0, which joins by and.
            manager.AddFilter(list.Columns[0], "10", 6, 1);
            manager.AddFilter(list.Columns[2], "", 10, 0);
            // (r0,r1 or r1,r2) and r2, not r0,r1 or (r1,r2 and r2).
            Assert.Equal("r2", string.Join(",", manager.DoFilter().Select(item => item.Tag)));
        }

        [Fact]
        public void FilterRowNarrowsAndRemovingFiltersBringsRowsBack()
        {
            GListView list = FilterSample();
            // r2 is selected, and the filter then hides it, so the selection must clear.
            list.SelectItem(2);
            list.AddFilter(list.Columns[2], "b", true);
            Assert.Equal("r0,r1", Shown(list));
            Assert.Null(list.SelectedItem);
            // Rows added later are checked against the live filter: "x" stays hidden and "bb"
            // shows.
            list.AddItem(false, "r3", "1", "2", "x");
            list.AddItem(false, "r4", "1", "2", "bb");
            Assert.Equal("r0,r1,r4", Shown(list));
            list.RemoveAllFilters();
            Assert.Equal("r0,r1,r2,r3,r4", Shown(list));
        }

        [Fact]
        public void SortOrdersNumbersDatesAndText()
        {
            GListView list = NewList(new object[] { 12, new GDate(1399, 12, 1), "a" },
                                     new object[] { 9, new GDate(1400, 1, 1), "c" },
                                     new object[] { 100, new GDate(1399, 2, 15), "b" });
            // Numbers sort by value as 9, 12, 100. As text, "100" would sort before "12".
            list.AddSort(list.Columns[0], true, true);
            Assert.Equal("r1,r0,r2", Shown(list));
            // GDate values sort as dates, so 1399/2/15 comes before 1399/12/1 and 1400/1/1 comes
            // last. With true as the last argument, only this column decides the order.
            list.AddSort(list.Columns[1], true, true);
            Assert.Equal("r2,r0,r1", Shown(list));
            // false as the second argument sorts descending: c, b, a.
            list.AddSort(list.Columns[2], false, true);
            Assert.Equal("r1,r2,r0", Shown(list));
        }

        [Fact]
        public void SecondSortColumnBreaksTiesAndFullTiesKeepTheirOrder()
        {
            GListView list = NewList(new object[] { 1, "x", "" }, new object[] { 2, "y", "" },
                                     new object[] { 1, "y", "" }, new object[] { 1, "x", "" },
                                     new object[] { null, "x", "" }, new object[] { null, "y", "" });
            list.AddSort(list.Columns[0], true, true);
            // false as the last argument keeps column 0 as the first key and adds column 1 as a
            // descending tie-break.
            list.AddSort(list.Columns[1], false, false);
            // Nulls come first, r5 (y) before r4 (x). The 1s follow: r2 (y), then r0 and r3, both
            // (1, x), in insert order. r1 (2) is last.
            Assert.Equal("r5,r4,r2,r0,r3,r1", Shown(list));
        }

        [Fact]
        public void DeletingTheSelectedRowSelectsTheNextOrTheLastRow()
        {
            GListView list = NewList(new object[] { "a", "", "" }, new object[] { "b", "", "" }, new object[] { "c", "", "" });
            list.SelectItem(1);
            Assert.True(list.GetRealItems()[1].Selected);
            // Deleting the middle row selects the row that followed it, r2.
            list.DeleteSelectedItem();
            Assert.Equal("r2", list.SelectedItem.Tag);
            // r2 is now the last row, so deleting it selects the new last row, r0.
            list.DeleteSelectedItem();
            Assert.Equal("r0", list.SelectedItem.Tag);
            list.GetRealItems()[0].Remove();
            Assert.Null(list.SelectedItem);
            Assert.Empty(list.GetRealItems());
            // With no row selected, deleting throws. Assert.Throws demands the exact Exception
            // type, not a subclass.
            Assert.Throws<Exception>(() => list.DeleteSelectedItem());
        }

        [Fact]
        public void SelectingARowBelowThePageScrollsItIntoView()
        {
            // Tags are the int indexes, so SelectedItem.Tag compares to numbers.
            GListView list = NewList();
            for (int i = 0; i < 40; i++)
                list.AddItem(false, i, i, "", "");
            list.Buttons.Add(new GListViewButton { ButtonType = GListViewButton.ButtonTypeEnum.AddButton });
            list.Buttons.Add(new GListViewButton { ButtonType = GListViewButton.ButtonTypeEnum.EditButton });
            Form form = new Form { ClientSize = new System.Drawing.Size(600, 300) };
            form.Controls.Add(list);
            form.Show();
            // DoEvents lets the shown form lay out before visibility is checked.
            Application.DoEvents();
            Assert.False(list.GetRealItems()[30].IsVisible());
            list.SelectItem(30);
            Assert.True(list.GetRealItems()[30].IsVisible());
            Assert.False(list.GetRealItems()[0].IsVisible());
            // Page Up and Page Down, and one button for each of the two added.
            Assert.Equal(4, list.Controls.OfType<GButton>().Count());
            // Page Down from the last full page goes to the last row, not past it.
            list.SelectItem(0);
            // This selects the top row of the last full page. With 8 rows a page that is row 32,
            // and Page Down must then stop on row 39.
            list.SelectItem(40 - list.GetItemsInPage());
            Call(list, "btnPageDown_Click", null, EventArgs.Empty);
            Assert.Equal(39, list.SelectedItem.Tag);
            Assert.True(list.SelectedItem.IsVisible());
            form.Close();
        }

        [Fact]
        public void TreeSearchGoesOnFromASelectedNodeThatDoesNotMatch()
        {
            TreeView tree = new TreeView();
            TreeNode root = tree.Nodes.Add("root");
            root.Nodes.Add("ab");
            tree.SelectedNode = root.Nodes.Add("x");
            TreeNode next = root.Nodes.Add("abc");
            // The search starts after the selected "x", so "ab" before it is passed over. "AB"
            // matches "abc" despite the case.
            Assert.Same(next, Call(new frmFind(tree), "FindNode", root, "AB"));
        }

        [Fact]
        public void ExportWritesShownRowsAsCsvWithByteOrderMark()
        {
            // The filter keeps only rows whose column 2 is "x", so only the header and the first
            // row are written.
            GListView list = NewList(new object[] { "نام \"الف\"", 12, "x" }, new object[] { "ب", 3, "y" });
            list.AddFilter(list.Columns[2], "x", true);
            string file = Path.GetTempFileName();
            frmExport form = new frmExport(list);
            ((TextBox)typeof(frmExport).GetField("txtFileName", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Text = file;
            Call(form, "btnOK_Click", null, EventArgs.Empty);
            byte[] bytes = File.ReadAllBytes(file);
            // The file starts with the UTF-8 byte order mark. ReadAllText detects it and drops it,
            // so the text comparison begins at the header.
            Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF }, bytes.Take(3));
            // Every field is quoted, an inner quote is doubled, numbers are written as text, and
            // each line ends with CRLF.
            Assert.Equal("\"c0\",\"c1\",\"c2\"\r\n\"نام \"\"الف\"\"\",\"12\",\"x\"\r\n", File.ReadAllText(file));
        }

        [Fact]
        public void PrintTableHoldsShownRowsInOneGroupWithinThePageWidth()
        {
            GListView list = NewList(new object[] { "a", 1, "x" }, new object[] { "b", 2, "y" });
            list.Columns[0].Width = 300;
            // Descending on column 1, so row "b" (2) comes first.
            list.AddSort(list.Columns[1], false, true);
            frmPrintList form = new frmPrintList(list);
            // The argument is the page width. The column widths, 300, 80 and 80 in the list, must
            // total between 900 and 961 once in the table.
            Call(form, "FillTable", 1000);
            GroupedTable table = (GroupedTable)typeof(frmPrintList).GetField("table", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            Func<string, ArrayList> field = name => (ArrayList)typeof(GroupedTable).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(table);
            // A table row starts with its group index, 0 here, and then the cells in column order.
            Assert.Equal(new object[] { 0, "b", 2, "y" }, (object[])field("rows")[0]);
            Assert.Equal(2, field("rows").Count);
            Assert.Single(field("groups"));
            Assert.InRange(field("cols").Cast<TableColumn>().Sum(column => column.width), 900, 1000 - 39);
        }
    }
}
