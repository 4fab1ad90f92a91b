using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RALVORIA.UI
{
    /// <summary>
    /// A column of GListView. Index is the position of the column's value in each item's SubItems.
    /// The defaults match the designer code, which writes only the values that differ from them.
    /// </summary>
    public class GListViewColumn
    {
        public enum ColumnState { Normal, Hilight, Down }

        public int Index { get; set; }

        public ColumnState State { get; set; }

        [DefaultValue("")]
        public string Text { get; set; } = "";

        public int Width { get; set; }

        /// <summary>
        /// Alignment of the caption.
        /// </summary>
        [DefaultValue(StringAlignment.Near)]
        public StringAlignment Alignment { get; set; }

        [DefaultValue(StringAlignment.Near)]
        public StringAlignment ItemsAlignment { get; set; }

        /// <summary>
        /// Direction of the caption.
        /// </summary>
        [DefaultValue(RightToLeft.Yes)]
        public RightToLeft RightToLeft { get; set; } = RightToLeft.Yes;

        [DefaultValue(RightToLeft.Yes)]
        public RightToLeft ItemsRightToLeft { get; set; } = RightToLeft.Yes;

        /// <summary>
        /// The sort direction, "A" or "D", set by GListViewSortManager; null when not sorted.
        /// </summary>
        public object Tag { get; set; }
    }
}
