/*
 * A ListView that keeps its selection visible, can clear the selection, can gray out selected
 * items, and sorts by any clicked column. Gray items act as disabled: OnItemSelectionChanged
 * undoes any selection of a gray item. The ColumnSorting flag is set only for the length of
 * OnColumnClick, so selection changes raised while sorting pass through unchanged. Clicking a new
 * column sorts it ascending, and each further click on the same column reverses the order.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing;
using SMath.Controls;
using SMath.Drawing;
using SMath.Manager;

namespace System.Windows.Forms
{
    public class ListViewEx : ListView
    {
        bool ColumnSorting;
        /// <summary>
        /// -1 matches no column, so the first click on any column always starts ascending; e.g.
        /// clicking column 2, then 2 again, then 3 gives Ascending, Descending, Ascending.
        /// </summary>
        int SortColumn = -1;

        public ListViewEx ()
            : base()
        {
            // Keeps selected rows highlighted after the control loses focus.
            HideSelection = false;
        }

        public void SelectNone()
        {
            if (SelectedIndices == null || SelectedIndices.Count == 0)
                return;
            SelectedItems.Clear();
            // Both collections are cleared before repainting.
            SelectedIndices.Clear();
            Invalidate();
        }
        public void DisableSelectedItems()
        {
            if (SelectedItems == null)
                return;
            // Backwards, since each deselected item leaves SelectedItems.
            for (int i = SelectedItems.Count - 1; i >= 0; i--)
            {
                // Gray is the only marker OnItemSelectionChanged checks, so these items can no
                // longer be selected.
                SelectedItems[i].ForeColor = System.Drawing.Color.Gray;
                SelectedItems[i].Selected = false;
            }
        }
        protected override void OnItemSelectionChanged(ListViewItemSelectionChangedEventArgs e)
        {
            if (!ColumnSorting && e.Item.ForeColor == System.Drawing.Color.Gray)
            {
                e.Item.Selected = false;
                return;
            }
            base.OnItemSelectionChanged(e);
        }
        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            // Stays true until after base.OnColumnClick, so the gray-item check is skipped for
            // everything in between.
            ColumnSorting = true;
            if (e.Column != SortColumn)
            {
                SortColumn = e.Column;
                Sorting = SortOrder.Ascending;
            }
            else
            {
                Sorting = (Sorting == SortOrder.Ascending) ?
                   SortOrder.Descending : SortOrder.Ascending;
            }
            ListViewItemSorter = new ListViewItemComparer(e.Column, Sorting);
            ListViewExtensions.SetSortIcon(this, e.Column, Sorting);
            Sort();
            base.OnColumnClick(e);
            ColumnSorting = false;
        }
    }
}
