/*
 * Compares two ListViewItems with culture-aware String.Compare on the sub-item text at the stored
 * index. Index 0 is the item's own text.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace FindExport
{
    // Orders list rows by the text of one column
    class ListViewItemComparer : IComparer
    {
        private int m_nColumn;

        public ListViewItemComparer(int nColumn)
        {
            m_nColumn = nColumn;
        }

        public int Compare(object x, object y)
        {
            return String.Compare(((ListViewItem)x).SubItems[m_nColumn].Text, ((ListViewItem)y).SubItems[m_nColumn].Text);
        }
    }
}
