/*
 * Orders ListView rows by one column. Column 0 compares addresses converted by
 * Form1.GroupAdrToInt, columns 2, 6 and 7 compare as 64-bit integers, and all others compare as
 * strings. When Form1.Listview1SortingRev is false, every result is negated.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace KOWatch
{
    class ListViewItemComparer : IComparer
    {
        /// <summary>
        /// col is the sub-item index read from both rows; the parameterless constructor uses column
        /// 0.
        /// </summary>
        private int col;
        public ListViewItemComparer()
        {
            col = 0;
        }
        public ListViewItemComparer(int column)
        {
            col = column;
        }
        public int Compare(object x, object y)
        {
            try
            {
                // When the flag is true, a smaller value sorts first; otherwise the same
                // comparisons are negated, so larger values sort first.
                if (Form1.Listview1SortingRev)
                    switch (col)
                    {
                        case 0: // Integer (Group Address comparison) 
                            return (Form1.GroupAdrToInt(((ListViewItem)x).SubItems[col].Text)).CompareTo(Form1.GroupAdrToInt(((ListViewItem)y).SubItems[col].Text));
                        case 1:
                        // Column 1 falls through to default and uses the culture-sensitive
                        // String.Compare.
                        default: return String.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);
                        case 2: // Integer (Count) 
                            // Numeric parsing gives "9" < "10", where a string comparison would
                            // put "10" first.
                            return Int64.Parse(((ListViewItem)x).SubItems[col].Text).CompareTo(Int64.Parse(((ListViewItem)y).SubItems[col].Text));
                        case 6:
                            return Int64.Parse(((ListViewItem)x).SubItems[col].Text).CompareTo(Int64.Parse(((ListViewItem)y).SubItems[col].Text));
                        case 7:
                            return Int64.Parse(((ListViewItem)x).SubItems[col].Text).CompareTo(Int64.Parse(((ListViewItem)y).SubItems[col].Text));
                    }
                else
                    switch (col)
                    {
                        case 0: // Integer 
                            // The minus sign negates the whole CompareTo result.
                            return -Form1.GroupAdrToInt(((ListViewItem)x).SubItems[col].Text).CompareTo(Form1.GroupAdrToInt(((ListViewItem)y).SubItems[col].Text));
                        case 1:
                        default: return -String.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);
                        case 2: // Integer (Count) 
                            return -Int64.Parse(((ListViewItem)x).SubItems[col].Text).CompareTo(Int64.Parse(((ListViewItem)y).SubItems[col].Text));
                        case 6:
                            return -Int64.Parse(((ListViewItem)x).SubItems[col].Text).CompareTo(Int64.Parse(((ListViewItem)y).SubItems[col].Text));
                        case 7:
                            return -Int64.Parse(((ListViewItem)x).SubItems[col].Text).CompareTo(Int64.Parse(((ListViewItem)y).SubItems[col].Text));
                    }
            }
            catch
            {
                // A failed parse, cast or sub-item lookup makes the two rows count as equal.
                return 0;
            }
        }
    }
}
