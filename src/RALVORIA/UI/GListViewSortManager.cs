/*
 * Orders the rows of a GListView by a list of columns, keeping each column's direction in its Tag
 * as "A" for ascending or "D" for descending. SetFirstColumn and both AppendColumn overloads
 * change that list and then call Sort. Sort gets the view's display items, merge-sorts them with
 * Compare(object, object), renumbers each item's Index, clears the selected index and refreshes
 * the view. Compare walks the columns in list order and hands each pair of cells to Compare2,
 * which compares by value type. GListViewButton separately holds button settings, with defaults
 * set in its constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;
using RALVORIA.Services;
using School.Properties;

namespace RALVORIA.UI
{
    /// <summary>
    /// Implements the non-generic IComparer. Compare(object, object) treats both arguments as
    /// GListViewItem, and the three sort routines below call it for each pair.
    /// </summary>
    class GListViewSortManager : IComparer
    {
        /// <summary>
        /// The view whose display items Sort reorders and refreshes.
        /// </summary>
        private GListView listView;
        /// <summary>
        /// Holds the sort columns in priority order: index 0 is the primary key, and later entries
        /// only break ties. It stores GListViewColumn objects, while each direction lives on the
        /// column's own Tag.
        /// </summary>
        private System.Collections.ArrayList columns;

        #region public methods

        /// <summary>
        /// Create a GListViewSortManager.
        /// </summary>
        /// <param name="listView">the listView under control of this object.</param>
        public GListViewSortManager(GListView listView)
        {
            columns = new System.Collections.ArrayList();
            this.listView = listView;
        }

        /// <summary>
        /// Sort first by this column.
        /// </summary>
        /// <param name="col"></param>
        public void SetFirstColumn(GListViewColumn col)
        {
            // Dropping every earlier column makes this one the only sort key. Their Tags are left
            // as they were, but GetColumnImage ignores columns that are not in the list.
            columns.Clear();

            columns.Add(col);

            // Toggles from the previous Tag: null or any text other than "A" becomes "A", and "A"
            // becomes "D". Calling this again for the same column therefore flips its direction.
            if (col.Tag != null)
                col.Tag = col.Tag + "" == "A" ? "D" : "A";
            else
                col.Tag = "A";
            Sort();
        }

        /// <summary>
        /// Add a column to the sort order, or toggle its direction if already present.
        /// </summary>
        /// <param name="col"></param>
        public void AppendColumn(GListViewColumn col)
        {
            // Columns are matched by reference. An existing entry keeps its place in the priority
            // order, and only its direction flips.
            foreach (GListViewColumn c in columns)
            {
                if (c == col)
                {
                    c.Tag = c.Tag + "" == "A" ? "D" : "A";
                    Sort();
                    return;
                }
            }
            
            // A newly added column always starts ascending, whatever its Tag held before, and
            // becomes the lowest-priority key.
            col.Tag = "A";
            columns.Add(col);
            Sort();
        }

        /// <summary>
        /// Works like AppendColumn(col) but sets the direction outright instead of toggling it, for
        /// both existing and new columns.
        /// </summary>
        public void AppendColumn(GListViewColumn col, bool ascending)
        {
            foreach (GListViewColumn c in columns)
            {
                if (c == col)
                {
                    c.Tag = ascending ? "A" : "D";
                    Sort();
                    return;
                }
            }

            col.Tag = ascending ? "A" : "D";
            columns.Add(col);
            Sort();
        }

        /// <summary>
        /// Returns Resources.down for an ascending sort column and Resources.up for a descending
        /// one. Returns null when the column is not in the sort list or its Tag is neither "A" nor
        /// "D".
        /// </summary>
        public Image GetColumnImage(GListViewColumn col)
        {
            foreach (GListViewColumn c in columns)
            {
                if (c == col)
                {
                    if (col.Tag + "" == "A")
                        return Resources.down;
                    else if (col.Tag + "" == "D")
                        return Resources.up;
                }
            }
            return null;
        }

        /// <summary>
        /// Sort listview data.
        /// </summary>
        public void Sort()
        {
            // The list returned by GetDisplayItems is reordered in place by MergeSort.
            List<GListViewItem> items = listView.GetDisplayItems();
            MergeSort(items);
            // The selected index is reset because row positions change. Index is then rewritten so
            // that the k-th item in sorted order gets Index k; for example, items sorted to [c, a,
            // b] get 0, 1 and 2 in that order.
            listView.mselectedItemIndex = -1;
            int index = 0;
            foreach (GListViewItem item in items)
                item.Index = index++;
            listView.Refresh();
        }

     

        /// <summary>
        /// Forgets every sort key and clears the Tag of every column in the view, including columns
        /// never sorted. It neither re-sorts nor refreshes. A later Sort with no columns keeps the
        /// current order, because Compare then returns 0 for every pair and the merge keeps ties in
        /// place.
        /// </summary>
        public void ClearAllSorts()
        {
            columns.Clear();
            foreach (GListViewColumn col in listView.Columns)
                col.Tag = null;
        }

        #endregion

        #region private helper methods
        /// <summary>
        /// Parses with NumberStyles.Any under the invariant culture, so "." is the decimal point
        /// and "," a group separator: "1,234.5" gives 1234.5. Signs, parentheses, the currency
        /// symbol and exponents are also accepted.
        /// </summary>
        public static bool IsEngNumeric(string s, out double val)
        {
            return Double.TryParse(s, System.Globalization.NumberStyles.Any,
                System.Globalization.NumberFormatInfo.InvariantInfo, out val);
        }

        public static bool IsFarsiNumeric(string s, out double val)
        {
            // A slash is read as the decimal point, so "12/5" parses as 12.5. Text with two
            // slashes, such as a date, becomes "a.b.c" and fails.
            s = s.Replace("/", ".");
            return Double.TryParse(s, System.Globalization.NumberStyles.Any,
                System.Globalization.NumberFormatInfo.InvariantInfo, out val);
        }

        public static bool IsNumeric(string s, out double val)
        {
            // The invariant parse is tried first, and the slash form only when it fails; val comes
            // from whichever attempt ran last.
            return IsEngNumeric(s,out val) || IsFarsiNumeric(s,out val);
        }

        public static bool IsDate(string s, out double val)
        {
            // val stays 0 whenever the text does not split into exactly three parts.
            val = 0;
            string[] st = s.Split('/');

            if (st.Length != 3)
                return false;

            // A two-digit year gets "13" in front, and a one-digit month or day gets a leading
            // zero, so the parts join into one growing number. For example, "99/5/3" becomes
            // "1399"+"05"+"03" = 13990503, which orders after "99/4/30" = 13990430.
            if (st[0].Length == 2)
                st[0] = "13" + st[0];
            if (st[1].Length == 1)
                st[1] = "0" + st[1];
            if (st[2].Length == 1)
                st[2] = "0" + st[2];

            return Double.TryParse(st[0] + st[1] + st[2], System.Globalization.NumberStyles.Any,
                System.Globalization.NumberFormatInfo.InvariantInfo, out val);
        }

        /// <summary>
        /// Order by direction: empty strings first when ascending and last when descending, and two
        /// empty strings are equal. Then
        /// both numeric, then both dates, otherwise culture-sensitive String.Compare, negated for
        /// descending.
        /// </summary>
        public int Compare(string s1, string s2, bool Ascending)
        {
            // retval1 means "s1 sorts after s2" and retval2 means "s1 sorts before s2" in the
            // chosen direction. Descending swaps their signs, and equal values return 0 either
            // way.
            int retval1 = Ascending ? 1 : -1;
            int retval2 = Ascending ? -1 : 1;

            if (s1 == "" && s2 == "")
                return 0;
            else if (s1 == "")
                return retval2;
            else if (s2 == "")
                return retval1;

            double v1, v2;
            // If only one side is numeric, the pair goes on to the date test and then to text. For
            // example, "2.5" against "abc" ends in String.Compare.
            if (IsNumeric(s1, out v1) && IsNumeric(s2, out v2))
            {
                if (v1 < v2)
                    return retval2;
                else if (v1 > v2)
                    return retval1;
                else
                    return 0;
            }
            else if (IsDate(s1, out v1) && IsDate(s2, out v2))
            {
                if (v1 < v2)
                    return retval2;
                else if (v1 > v2)
                    return retval1;
                else
                    return 0;
            }
            else
            {
                int result = String.Compare(s1, s2);
                return Ascending ? result : -result;
            }

        }

        #endregion

        #region IComparer Members

        public int Compare(object x, object y)
        {
            GListViewItem item1 = x as GListViewItem;
            GListViewItem item2 = y as GListViewItem;

            // The same reference, including two nulls, counts as equal without looking at any
            // column.
            if (item1 == item2)
                return 0;
            
            foreach (GListViewColumn col in columns)
            {
                // Only the exact text "A" means ascending; a null or any other Tag sorts that
                // column descending.
                bool Ascending = col.Tag +"" == "A";
                // Each column reads the cell at col.Index from SubItems, so that index must be
                // valid in every item. The first column that tells the items apart decides; when
                // first-column cells are equal, the second column is used.
                int res = Compare2(item1.SubItems[col.Index], item2.SubItems[col.Index], Ascending);
                if (res != 0)
                    return res;
            }
            // Items that are equal on every sort column, or compared with no columns, return 0,
            // and the merge keeps them in their current order.
            return 0;
        }

        /// <summary>
        /// null sorts first when ascending and last when descending, and two nulls are equal.
        /// Numbers and GDate compare by value only when both sides have the same type. An int
        /// against a long, or any other mix, falls back to comparing their text.
        /// </summary>
        public int Compare2(object o1, object o2, bool Ascending)
        {
            // Uses the same sign convention as Compare(string, string, bool): retval1 puts o1
            // after o2 in the chosen direction, and retval2 puts it before.
            int retval1 = Ascending ? 1 : -1;
            int retval2 = Ascending ? -1 : 1;

            if (o1 == null && o2 == null)
                return 0;
            else if (o1 == null)
                return retval2;
            else if (o2 == null)
                return retval1;
            else if (o1 is int && o2 is int)
            {
                int i1 = (int)o1;
                int i2 = (int)o2;
                if (i1 < i2)
                    return retval2;
                else if (i1 > i2)
                    return retval1;
                else
                    return 0;
            }
            else if (o1 is double && o2 is double)
            {
                double i1 = (double)o1;
                double i2 = (double)o2;
                if (i1 < i2)
                    return retval2;
                else if (i1 > i2)
                    return retval1;
                else
                    return 0;
            }
            else if (o1 is long && o2 is long)
            {
                long i1 = (long)o1;
                long i2 = (long)o2;
                if (i1 < i2)
                    return retval2;
                else if (i1 > i2)
                    return retval1;
                else
                    return 0;
            }
            else if (o1 is decimal && o2 is decimal)
            {
                decimal i1 = (decimal)o1;
                decimal i2 = (decimal)o2;
                if (i1 < i2)
                    return retval2;
                else if (i1 > i2)
                    return retval1;
                else
                    return 0;
            }
            else if (o1 is GDate && o2 is GDate)
            {
                GDate i1 = (GDate)o1;
                GDate i2 = (GDate)o2;
                // GDate values are ordered by GDate's own < and > operators.
                if (i1 < i2)
                    return retval2;
                else if (i1 > i2)
                    return retval1;
                else
                    return 0;
            }
            else
            {
                // Any pair not matched above, including two strings, is compared as text. For
                // example, strings "10" and "9" order with "10" first when ascending, because the
                // text comparison meets "1" before "9".
                int result = String.Compare(o1 + "", o2 + "");
                return Ascending ? result : -result;
            }
        }


        #endregion

        #region
        public void MergeSort(List<GListViewItem> objects)
        {
            // temp is filled with nulls to the same length so that merge can write into it by
            // position. It is allocated once and shared by every recursive call. An empty list
            // gives right = -1, and nothing is sorted.
            List<GListViewItem> temp = new List<GListViewItem>();
            for (int i = 0; i < objects.Count; i++)
                temp.Add(null);
            m_sort(objects, temp, 0, objects.Count - 1);
        }

        // don't call this directly, call MergeSort
        private void m_sort(List<GListViewItem> objects, List<GListViewItem> temp, int left, int right)
        {

            // Ranges are inclusive, and a one-item range is already sorted. Splitting at
            // (left+right)/2 puts the extra item in the left half, so 0..4 splits into 0..2 and
            // 3..4.
            if (right > left)
            {
                int mid = (right + left) / 2;
                m_sort(objects, temp, left, mid);
                m_sort(objects, temp, (mid + 1), right);
                merge(objects, temp, left, (mid + 1), right);
            }
        }

        private void merge(List<GListViewItem> objects, List<GListViewItem> temp, int left, int mid, int right)
        {
            int i;
            // Here mid is the first index of the right run, so the left run is left..mid-1 and the
            // right run is mid..right.
            int left_end = (mid - 1);
            int tmp_pos = left;
            int num_elements;

            num_elements = (right - left + 1);

            while ((left <= left_end) && (mid <= right))
            {
                // Compare < 1 means the left item is less than or equal to the right one. On ties
                // the left run's item goes first, so equal rows keep their order and the merge
                // sort is stable.
                if (Compare(objects[left], objects[mid]) < 1)
                {

                    temp[tmp_pos] = objects[left];
                    tmp_pos = tmp_pos + 1;
                    left = left + 1;

                }
                else
                {

                    temp[tmp_pos] = objects[mid];
                    tmp_pos = tmp_pos + 1;
                    mid = mid + 1;

                }
            }

            // Whichever run remains is copied as it is; only one of these two loops copies
            // anything.
            while (left <= left_end)
            {
                temp[tmp_pos] = objects[left];
                left = left + 1;
                tmp_pos = tmp_pos + 1;
            }

            while (mid <= right)
            {
                temp[tmp_pos] = objects[mid];
                mid = mid + 1;
                tmp_pos = tmp_pos + 1;
            }

            // left and mid have moved, so the copy back walks down from right, which is unchanged,
            // for num_elements slots. With left 0 and right 3 it copies positions 3, 2, 1 and 0
            // from temp.
            for (i = 0; i < num_elements; i++)
            {
                objects[right] = temp[right];
                right = right - 1;
            }
        }
        // End merge

        // quicksort is a wrapper function for q_sort.
        public void QuickSort(List<GListViewItem> objects)
        {
            // Expects at least one item, since q_sort reads objects[left] as its pivot before
            // checking the range.
            q_sort(objects, 0, objects.Count - 1);
        }
        // Quicksort recursive algorithm

        private void q_sort(List<GListViewItem> objects, int left, int right)
        {
            GListViewItem pivot;
            int leftHold, rightHold;
            leftHold = left;
            rightHold = right;
            // The first item is the pivot, and its slot becomes a hole. The right scan skips items
            // not less than the pivot (Compare > -1) and moves the first smaller one into the
            // hole. The left scan skips items not greater (Compare < 1) and moves the first larger
            // one back. The pivot lands where the scans meet, and each side is then sorted
            // recursively.
            pivot = objects[left];
            while (left < right)
            {
                while (Compare(objects[right], pivot) > -1 && left < right)
                    right--;
                if (left != right)
                {
                    objects[left] = objects[right];
                    left++;
                }
                while (Compare(objects[left], pivot) < 1 && left < right)
                    left++;
                if (left != right)
                {
                    objects[right] = objects[left];
                    right--;
                }
            }
            objects[left] = pivot;
            int pivotIdx = left;
            left = leftHold;
            right = rightHold;
            if (left < pivotIdx)
                q_sort(objects, left, pivotIdx - 1);
            if (right > pivotIdx)
                q_sort(objects, pivotIdx + 1, right);
        }
        // End Quicksort

        public void ShellSort(List<GListViewItem> objects)
        {

            // Runs a gapped insertion pass with gap 3, then a pass with gap 1. The gap-1 pass is a
            // plain insertion sort, which leaves the list fully ordered.
            int i, j, increment = 3;
            while (increment > 0)
            {
                for (i = 0; i < objects.Count; i++)
                {
                    j = i;
                    GListViewItem temp = objects[i];
                    // An item moves back only while the item one gap before it compares as exactly
                    // 1, so it stops in front of an item that compares equal to it.
                    while ((j >= increment) && Compare(objects[j - increment], temp) == 1)
                    {
                        objects[j] = objects[j - increment];
                        j = j - increment;
                    }
                    objects[j] = temp;
                }
                if (increment / 2 != 0)
                    increment = increment / 2;
                else if (increment == 1)
                    increment = 0;
                else
                    increment = 1;
            }
        }
        // End ShellSort

        #endregion
    }

    #region GListViewButton Class

    /// <summary>
    /// ButtonTypeEnum دارای خاصیت عادی یک دکمه است که به دلخواه با مقدار 
    /// </summary>
    public class GListViewButton
    {
        #region enums (ButtonAlignmentEnum,ButtonTypeEnum)

        /// <summary>
        /// Button alignment
        /// </summary>
        public enum ButtonAlignmentEnum { Left, Right }

        /// <summary>
        /// Type of button
        /// </summary>
        public enum ButtonTypeEnum { AddButton, EditButton, DeleteButton, SelectButton, FilterButton, RemoveFilterButton, PrintButton, ExportButton, FindButton, NavigationButton, CustomButton };

        #endregion

        private ButtonTypeEnum mbuttonType;
        /// <summary>
        /// .نوع دکمه
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        public ButtonTypeEnum ButtonType
        {
            get { return mbuttonType; }
            set { mbuttonType = value; }
        }

        private ButtonAlignmentEnum mAlignment;
        /// <summary>
        /// .راستای دکمه
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.DefaultValue(ButtonAlignmentEnum.Left)]
        public ButtonAlignmentEnum Alignment
        {
            get { return mAlignment; }
            set { mAlignment = value; }
        }

        private string mtoolTip;

        /// <summary>
        /// .متن تول تیپ دکمه
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.DefaultValue("")]
        public string ToolTip
        {
            get { return mtoolTip; }
            set { mtoolTip = value; }
        }

        private string mtext;
        /// <summary>
        /// .متن دکمه
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.DefaultValue("")]
        public string Text
        {
            get { return mtext; }
            set { mtext = value; }
        }

        private Image mimage;
        /// <summary>
        /// تصویر دکمه
        /// اگر مقدار نداشته باشد همان تصویری که برای نوع دکمه الحاق شده است نمایش داده می شود
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.DefaultValue(null)]
        public Image Image
        {
            get { return mimage; }
            set { mimage = value; }
        }

        private bool mshowText;
        /// <summary>
        /// پرچم نمایش متن در کنار دکمه
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.DefaultValue(false)]
        public bool ShowText
        {
            get { return mshowText; }
            set { mshowText = value; }
        }
        

        private int mwidth;
        /// <summary>
        /// .پهنای دکمه
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.DefaultValue(22)]
        public int Width
        {
            get { return mwidth; }
            set { mwidth = value; }
        }

        private string mtag;
        /// <summary>
        /// خاصیت متغیر خاصی استفاده کنید tag به عنوان
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.DefaultValue("")]
        public string Tag
        {
            get { return mtag; }
            set { mtag = value; }
        }
        /// <summary>
        /// سازنده کلاس گرید ویو دکمه
        /// </summary>
        public GListViewButton()
        {
            // Each default set here matches the DefaultValue attribute on its property: width 22,
            // Left alignment, empty strings, no image and text hidden. ButtonType has no such
            // attribute and starts as AddButton.
            mbuttonType = ButtonTypeEnum.AddButton;
            mAlignment = GListViewButton.ButtonAlignmentEnum.Left;
            mtoolTip = "";
            mtext = "";
            mimage = null;
            mshowText = false;
            mwidth = 22;
            mtag = "";
        }
    }
    #endregion
}
