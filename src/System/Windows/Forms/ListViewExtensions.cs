using System.Runtime.CompilerServices;

namespace System.Windows.Forms
{
    public static class ListViewExtensions
    {
        const string Ascending = " \u25B2";
        const string Descending = " \u25BC";

        /// <summary>
        /// Marks the sorted column's header with an arrow for the order and clears the other
        /// headers' marks. It changes only the header texts, so it needs no Win32 call.
        /// </summary>
        public static void SetSortIcon(this ListView listView, int columnIndex, SortOrder order)
        {
            for (int i = 0; i < listView.Columns.Count; i++)
            {
                ColumnHeader header = listView.Columns[i];
                string text = header.Text;
                if (text.EndsWith(Ascending) || text.EndsWith(Descending))
                    text = text.Substring(0, text.Length - Ascending.Length);
                if (i == columnIndex && order != SortOrder.None)
                    text += order == SortOrder.Ascending ? Ascending : Descending;
                header.Text = text;
            }
        }
    }
}
