/*
 * Describes one column of a drawn table: its title, width, header and cell alignment,
 * right-to-left flags, and whether cells merge or a sum or average is shown. The constructor only
 * copies its arguments into public fields, and nothing else here reads or changes them.
 */
using System.Drawing;

namespace Services
{
    public class TableColumn
    {
        public enum Direction { Horizental }

        public string name;
        public int width;
        public StringAlignment colAlignment;
        public StringAlignment rowDataAlignment;
        public bool mergeCells;
        public bool hasSum;
        public bool hasAverage;
        public bool RTLcolumn;
        public bool RTLrowData;

        public TableColumn(string name, int width, StringAlignment colAlignment, StringAlignment rowDataAlignment, Direction direction,
            bool mergeCells, bool hasSum, bool hasAverage, bool RTLcolumn, bool RTLrowData)
        {
            this.name = name;
            this.width = width;
            this.colAlignment = colAlignment;
            this.rowDataAlignment = rowDataAlignment;
            this.mergeCells = mergeCells;
            this.hasSum = hasSum;
            this.hasAverage = hasAverage;
            this.RTLcolumn = RTLcolumn;
            this.RTLrowData = RTLrowData;
        }
    }
}
