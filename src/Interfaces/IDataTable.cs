/*
 * Cell access takes the column before the row; IDataTable<T> adds a typed GetValue that hides the
 * object version.
 */
namespace WPFCommon.Interfaces
{
    public interface IDataTable
    {
        int RowCount { get; }
        int ColumnCount { get; }

        object GetValue(int column, int row);
    }

    public interface IDataTable<T> : IDataTable
    {
        new T GetValue(int column, int row);
    }
}
