/*
 * Event signatures for double-clicks on bound data rows or cells and for scroll changes, passing
 * the row, its indexes or the value.
 */
using System.Data;

namespace Solvator.Controls
{
    public delegate void DataRowDoubleClickEventHandler(object sender, DataRow row);

    public delegate void DataRowDoubleClickEventHandlerEx(object sender, DataRow row, int col);

    public delegate void DataCellDoubleClickEventHandler(object sender, DataRow row, int rowIndex, int col);

    public delegate void ScrollValueChangedEventHandler(object sender, int value);
}
