using System;
using System.Collections.Generic;

namespace RALVORIA.UI
{
    /// <summary>
    /// The filters of a GListView. They are applied left to right, each joined to the result of
    /// the ones before it by its logicalOperator, so "a and b or c" means "(a and b) or c".
    /// </summary>
    class GListViewFilterManager
    {
        private GListView listView;

        public List<Filter> Filters = new List<Filter>();

        public GListViewFilterManager(GListView listView)
        {
            this.listView = listView;
        }

        public GListView GetListView()
        {
            return listView;
        }

        public void AddFilter(GListViewColumn column, string criteria, int flag, int logicalOperator)
        {
            Filters.Add(new Filter(column, criteria, false, flag, logicalOperator));
        }

        public void RemoveAllFilters()
        {
            Filters.Clear();
        }

        /// <summary>
        /// The first filter's operator is not used. With no filters every item matches.
        /// </summary>
        public bool IsMatch(GListViewItem item)
        {
            bool result = true;
            for (int i = 0; i < Filters.Count; i++)
            {
                bool match = Filters[i].IsMatch(item);
                if (i == 0)
                    result = match;
                else if (Filters[i].logicalOperator == 1)
                    result = result || match;
                else
                    result = result && match;
            }
            return result;
        }

        /// <summary>
        /// The matching items of the list's real items, in their order, numbered from 0.
        /// </summary>
        public List<GListViewItem> DoFilter()
        {
            List<GListViewItem> items = new List<GListViewItem>();
            foreach (GListViewItem item in listView.GetRealItems())
            {
                if (IsMatch(item))
                {
                    item.Index = items.Count;
                    items.Add(item);
                }
            }
            return items;
        }

        public class Filter
        {
            private static readonly string[] flagNames = { "برابر", "مخالف", "شامل", "شامل نباشد", "شروع با", "پایان با",
                "بزرگتر از", "بزرگتر یا مساوی", "کوچکتر از", "کوچکتر یا مساوی", "خالی", "خالی نباشد" };

            private GListViewColumn column;
            private string criteria;
            private bool caseSensitive;
            private int flag;
            /// <summary>
            /// -1 for the first filter, 0 for "و" (and), 1 for "یا" (or).
            /// </summary>
            public int logicalOperator;

            public Filter(GListViewColumn column, string criteria, bool caseSensitive, int flag, int logicalOperator)
            {
                this.column = column;
                this.criteria = criteria;
                this.caseSensitive = caseSensitive;
                this.flag = flag;
                this.logicalOperator = logicalOperator;
            }

            public string GetFlagName()
            {
                return flagNames[flag];
            }

            public bool IsMatch(GListViewItem item)
            {
                string value = item.SubItems[column.Index] + "";
                string text = criteria;
                if (!caseSensitive)
                {
                    value = value.ToUpper();
                    text = text.ToUpper();
                }
                switch (flag)
                {
                    case 0: return value == text;
                    case 1: return value != text;
                    case 2: return value.Contains(text);
                    case 3: return !value.Contains(text);
                    case 4: return value.StartsWith(text, StringComparison.Ordinal);
                    case 5: return value.EndsWith(text, StringComparison.Ordinal);
                    case 6: return Compare(value, text) > 0;
                    case 7: return Compare(value, text) >= 0;
                    case 8: return Compare(value, text) < 0;
                    case 9: return Compare(value, text) <= 0;
                    case 10: return value == "";
                    default: return value != "";
                }
            }

            /// <summary>
            /// As numbers when both are numbers, else as y/m/d dates when both are dates, else as
            /// text.
            /// </summary>
            private static int Compare(string s1, string s2)
            {
                double v1, v2;
                if (GListViewSortManager.IsNumeric(s1, out v1) && GListViewSortManager.IsNumeric(s2, out v2))
                    return v1.CompareTo(v2);
                if (GListViewSortManager.IsDate(s1, out v1) && GListViewSortManager.IsDate(s2, out v2))
                    return v1.CompareTo(v2);
                return String.Compare(s1, s2);
            }

            public override string ToString()
            {
                string join = logicalOperator == 0 ? "و " : logicalOperator == 1 ? "یا " : "";
                return join + column.Text + " " + GetFlagName() + " " + criteria;
            }
        }
    }
}
