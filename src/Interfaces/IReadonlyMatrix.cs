/*
 * Read-only matrix indexed column first, with int and long sizes, checks for a single number, a
 * single column or an array shape, and a default test.
 */
namespace WPFCommon.Interfaces;

public interface IReadonlyMatrix
{
    object this[int column, int row] { get; }
    int ColumnLength { get; }
    int RowLength { get; }
    int Length { get; }
    long ColumnLongLength { get; }
    long RowLongLength { get; }
    long LongLength { get; }

    bool IsSingleNumber { get; }
    bool IsSingleColumn { get; }
    bool IsArray { get; }

    bool IsDefault();
}
