using System.Collections.Generic;

namespace RALVORIA.UI
{
    /// <summary>
    /// A row of GListView. SubItems holds one value per column, in the columns' Index order, and
    /// Index is the row's position in the list's display items.
    /// </summary>
    class GListViewItem
    {
        private GListView listView;
        private int index;

        public GListViewItem(int index, GListView listView, object tag, object[] fields)
        {
            this.index = index;
            this.listView = listView;
            Tag = tag;
            SubItems = new List<object>(fields);
        }

        /// <summary>
        /// The list renumbers its rows when it sorts, filters or paints, but not the rows after a
        /// removed one, nor the rows RemoveAllFilters brings back; such a stale number is looked up
        /// again here.
        /// </summary>
        public int Index
        {
            get
            {
                List<GListViewItem> items = listView.GetDisplayItems();
                if (index < 0 || index >= items.Count || items[index] != this)
                    index = items.IndexOf(this);
                return index;
            }
            set { index = value; }
        }

        public object Tag { get; set; }

        public List<object> SubItems { get; }

        public bool Checked { get; set; }

        public bool Selected
        {
            get { return listView.SelectedItem == this; }
        }

        /// <summary>
        /// True when the row is on the page shown now.
        /// </summary>
        public bool IsVisible()
        {
            GListViewItem top = listView.GetTopItem();
            return top != null && Index >= top.Index && Index < top.Index + listView.GetItemsInPage();
        }

        public void EnsureVisible()
        {
            listView.EnsureVisible(this);
        }

        public void Remove()
        {
            listView.RemoveItem(true, this);
        }
    }
}
