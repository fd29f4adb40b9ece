using System;
using System.Windows.Forms;
using System.Collections;

namespace FileRenamerSpecific
{
    /// <summary>
    /// This class is an implementation of the 'IComparer' interface.
    /// </summary>
    public class ListViewItemComparerText : IComparer
    {
        private readonly int column;
        private readonly int direction;
        /// <summary>
        /// col indexes the sub-item compared; every result is multiplied by direct, so a negative
        /// value reverses the order.
        /// </summary>
        public ListViewItemComparerText(int col, int direct)
        {
            column = col;
            direction = direct;
        }

        /// <summary>
        /// Compare two Objects
        /// </summary>
        /// <param name="x">
        /// An Object to compare
        /// </param>
        /// <param name="y">
        /// An Object to compare
        /// </param>
        /// <returns>
        /// An positive number if x greater than y, 0 if x is equal to y or a 
        /// negative number if x is less than y.
        /// </returns>
        public int Compare(object x, object y)
        {
            // Both arguments must be ListViewItem with a sub-item at column, or this throws.
            return (string.Compare(((ListViewItem)x).SubItems[column].Text,
                ((ListViewItem)y).SubItems[column].Text,
                StringComparison.CurrentCultureIgnoreCase) * direction);

        }
    }
}
