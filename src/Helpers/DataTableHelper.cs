/*
 * Extension methods that tear down a DataTable and its columns, clearing extended properties
 * before disposal, plus a column lookup that returns null instead of throwing.
 */
using System.Data;

namespace WPFCommon.Helpers
{
    public static class DataTableHelper
    {
        public static void DisposeTotal(this DataTable dataTable)
        {
            dataTable.ExtendedProperties.Clear();
            foreach (DataColumn column in dataTable.Columns)
            {
                DisposeColumn(column);
            }

            // Reset runs after the column loop, so the Columns collection is not changed while it
            // is being enumerated.
            dataTable.Reset();
            dataTable.Dispose();
        }

        public static void DisposeColumn(this DataColumn dataColumn)
        {
            dataColumn.ExtendedProperties.Clear();
            dataColumn.Dispose();
        }

        public static DataColumn TryGetColumn(this DataTable dataTable, string columnName)
        {
            if (columnName == null)
            {
                return null;
            }

            return dataTable.Columns.Contains(columnName)
                ? dataTable.Columns[columnName]
                : null;
        }
    }
}
