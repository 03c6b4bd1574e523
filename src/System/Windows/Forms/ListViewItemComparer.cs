/*
 * Orders list view items by the text of one column. When both texts parse as numbers in the
 * current culture they are compared as numbers; otherwise they are compared as culture-aware
 * strings. The result is negated for descending order.
 */
using System.Collections;
using System.Globalization;

namespace System.Windows.Forms
{
    /// <summary>
    /// Compares two list view items by the text of one column, numbers as numbers, in the given
    /// order.
    /// </summary>
    public class ListViewItemComparer : IComparer
    {
        readonly int Column;
        readonly SortOrder Order;

        public ListViewItemComparer(int column, SortOrder order)
        {
            Column = column;
            Order = order;
        }

        public int Compare(object x, object y)
        {
            string a = ((ListViewItem)x).SubItems[Column].Text;
            string b = ((ListViewItem)y).SubItems[Column].Text;
            double numberA, numberB;
            int result;
            // Both texts must parse to be compared as numbers. For example, "10" and "9" give 10 >
            // 9, whereas string order would put "10" first. A number compared against a word falls
            // back to text comparison.
            if (double.TryParse(a, NumberStyles.Float, CultureInfo.CurrentCulture, out numberA)
                && double.TryParse(b, NumberStyles.Float, CultureInfo.CurrentCulture, out numberB))
                result = numberA.CompareTo(numberB);
            else
                result = String.Compare(a, b, StringComparison.CurrentCulture);
            // Every order other than Descending, None included, sorts ascending.
            return Order == SortOrder.Descending ? -result : result;
        }
    }
}
