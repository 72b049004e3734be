using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;

namespace Solvator.Controls
{
    /// <summary>
    /// This class is an implementation of the 'IComparer' interface.
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        /// <summary>
        /// Specifies the column to be sorted
        /// </summary>
        private int ColumnToSort;
        /// <summary>
        /// Specifies the order in which to sort (i.e. 'Ascending').
        /// </summary>
        private SortOrder OrderOfSort;
        /// <summary>
        /// Case insensitive comparer object
        /// </summary>
        private CaseInsensitiveComparer ObjectCompare;

        /// <summary>
        /// Must be the DataTable behind the list before sorting starts. Compare reads the row whose
        /// index each item holds in its Tag, since an item's Index moves while the list sorts.
        /// </summary>
        internal DataTable Table = null;

        /// <summary>
        /// Class constructor.  Initializes various elements
        /// </summary>
        public ListViewColumnSorter()
        {
            // Initialize the column to '0'
            ColumnToSort = 0;

            // Initialize the sort order to 'none'
            OrderOfSort = SortOrder.None;

            // Initialize the CaseInsensitiveComparer object
            ObjectCompare = new CaseInsensitiveComparer();
        }

        /// <summary>
        /// This method is inherited from the IComparer interface.  It compares the two objects passed using a case insensitive comparison.
        /// </summary>
        /// <param name="x">First object to be compared</param>
        /// <param name="y">Second object to be compared</param>
        /// <returns>The result of the comparison. "0" if equal, negative if 'x' is less than 'y' and positive if 'x' is greater than 'y'</returns>
        public int Compare(object x, object y)
        {
            int compareResult;
            var listviewX = (ListViewItem)x;
            var listviewY = (ListViewItem)y;

            // Values are read from the table rather than from the displayed text, so numbers sort
            // numerically: 9 comes before 10, whereas text order would put "10" first.
            int idx_x = (int)listviewX.Tag, idx_y = (int)listviewY.Tag;

            object o_x = Table.Rows[idx_x][ColumnToSort], o_y = Table.Rows[idx_y][ColumnToSort];

            // The branch is chosen from x's value type, and y's value is cast the same way because
            // both come from the same column. A missing value (DBNull) in either is compared as
            // text, so it sorts before the numbers in ascending order.
            switch (o_x.GetType() == o_y.GetType() ? Type.GetTypeCode(o_x.GetType()) : TypeCode.String)
            {
                case TypeCode.UInt16:
                    compareResult = ((UInt16)o_x).CompareTo((UInt16)o_y);
                    break;
                case TypeCode.UInt32:
                    compareResult = ((UInt32)o_x).CompareTo((UInt32)o_y);
                    break;
                case TypeCode.UInt64:
                    compareResult = ((UInt64)o_x).CompareTo((UInt64)o_y);
                    break;
                case TypeCode.Int16:
                    compareResult = ((Int16)o_x).CompareTo((Int16)o_y);
                    break;
                case TypeCode.Int32:
                    compareResult = ((Int32)o_x).CompareTo((Int32)o_y);
                    break;
                case TypeCode.Int64:
                    compareResult = ((Int64)o_x).CompareTo((Int64)o_y);
                    break;
                case TypeCode.Decimal:
                    // Decimals are converted to double before they are compared.
                    compareResult = ((double)(decimal)o_x).CompareTo((double)(decimal)o_y);
                    break;
                case TypeCode.Double:
                    compareResult = ((double)o_x).CompareTo((double)o_y);
                    break;
                case TypeCode.Single:
                    compareResult = ((float)o_x).CompareTo((float)o_y);
                    break;
                case TypeCode.String:
                default:
                    // Strings and every other type are compared by their ToString text, ignoring
                    // case under the current culture.
                    compareResult = ObjectCompare.Compare(o_x.ToString(), o_y.ToString());
                    break;
            }

            // Return the result of the comparison
            if (OrderOfSort == SortOrder.Ascending)
            {
                return compareResult;
            }
            else if (OrderOfSort == SortOrder.Descending)
            {
                return (-compareResult);
            }
            else
            {
                // With SortOrder.None every pair compares equal, so the resulting order is not
                // defined.
                return 0;
            }
        }

        /// <summary>
        /// Gets or sets the number of the column to which to apply the sorting operation (Defaults to '0').
        /// </summary>
        public int SortColumn
        {
            set
            {
                ColumnToSort = value;
            }
            get
            {
                return ColumnToSort;
            }
        }

        /// <summary>
        /// Gets or sets the order of sorting to apply (for example, 'Ascending' or 'Descending').
        /// </summary>
        public SortOrder Order
        {
            set
            {
                OrderOfSort = value;
            }
            get
            {
                return OrderOfSort;
            }
        }
    }

}
