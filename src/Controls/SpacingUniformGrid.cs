using System;
using System.Windows;
using System.Windows.Controls;
using WPFCommon.Utilities;

namespace WPFCommon.Controls;
/// <summary>
/// Panel that lays children out in equal-sized cells, like a uniform grid, with fixed gaps between
/// rows and between columns and no gap at the outer edges.
/// </summary>
public class SpacingUniformGrid : Panel
{
    /// <summary>
    /// Zero means the row count is derived from the child count, see GetRowColumnCount.
    /// </summary>
    public static readonly DependencyProperty RowsProperty = DependencyProperty.Register("Rows", typeof(int), typeof(SpacingUniformGrid), new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.AffectsMeasure));

    public static readonly DependencyProperty ColumnsProperty = DependencyProperty.Register("Columns", typeof(int), typeof(SpacingUniformGrid), new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.AffectsMeasure));

    public static readonly DependencyProperty RowSpacingProperty = DependencyProperty.Register("RowSpacing", typeof(double), typeof(SpacingUniformGrid), new FrameworkPropertyMetadata(WPFCommon.Utilities.ValueBoxes.Double0Box, FrameworkPropertyMetadataOptions.AffectsMeasure));

    public static readonly DependencyProperty ColumnSpacingProperty = DependencyProperty.Register("ColumnSpacing", typeof(double), typeof(SpacingUniformGrid), new FrameworkPropertyMetadata(WPFCommon.Utilities.ValueBoxes.Double0Box, FrameworkPropertyMetadataOptions.AffectsMeasure));

    public int Rows
    {
        get
        {
            return (int)GetValue(RowsProperty);
        }
        set
        {
            SetValue(RowsProperty, value);
        }
    }

    public int Columns
    {
        get
        {
            return (int)GetValue(ColumnsProperty);
        }
        set
        {
            SetValue(ColumnsProperty, value);
        }
    }

    public double RowSpacing
    {
        get
        {
            return (double)GetValue(RowSpacingProperty);
        }
        set
        {
            SetValue(RowSpacingProperty, value);
        }
    }

    public double ColumnSpacing
    {
        get
        {
            return (double)GetValue(ColumnSpacingProperty);
        }
        set
        {
            SetValue(ColumnSpacingProperty, value);
        }
    }

    protected override Size MeasureOverride(Size availableSize)
    {
        int count = base.InternalChildren.Count;
        if (count == 0)
        {
            return new Size(0.0, 0.0);
        }

        GetRowColumnCount(count, out int rows, out int cols);
        // Children are measured with unlimited space so each reports its natural size, and the
        // largest width and height become the cell size.
        Size availableSize2 = new Size(double.PositiveInfinity, double.PositiveInfinity);
        double num = 0.0;
        double num2 = 0.0;
        foreach (UIElement internalChild in base.InternalChildren)
        {
            if (internalChild != null)
            {
                internalChild.Measure(availableSize2);
                var desiredSize = internalChild.DesiredSize;
                if (desiredSize.Width > num)
                {
                    num = desiredSize.Width;
                }

                if (desiredSize.Height > num2)
                {
                    num2 = desiredSize.Height;
                }
            }
        }

        // Gaps only fall between cells, so three columns of 50 with spacing 10 give 50*3 + 10*2 =
        // 170.
        var width = num * cols + ColumnSpacing * Math.Max(0, cols - 1);
        var height = num2 * rows + RowSpacing * Math.Max(0, rows - 1);
        return new Size(width, height);
    }

    protected override Size ArrangeOverride(Size finalSize)
    {
        int count = base.InternalChildren.Count;
        if (count == 0)
        {
            return finalSize;
        }

        GetRowColumnCount(count, out int rows, out int cols);
        double num = 0.0;
        double num2 = 0.0;
        if (cols > 0)
        {
            // Spacing is taken out first and the rest is split evenly, so a width of 170 with
            // three columns and spacing 10 gives cells of 50.
            num = (finalSize.Width - ColumnSpacing * Math.Max(0, cols - 1)) / cols;
        }

        if (rows > 0)
        {
            num2 = (finalSize.Height - RowSpacing * Math.Max(0, rows - 1)) / rows;
        }

        int num3 = 0;
        for (int i = 0; i < rows; i++)
        {
            double y = i * (num2 + RowSpacing);
            for (int j = 0; j < cols; j++)
            {
                // Stops once every child is placed, since the last row may be only partly filled.
                if (num3 >= count)
                {
                    return finalSize;
                }

                double x = j * (num + ColumnSpacing);
                base.InternalChildren[num3]?.Arrange(new Rect(x, y, num, num2));
                num3++;
            }
        }

        return finalSize;
    }

    /// <summary>
    /// Fills in any count left at zero. With both zero it makes a near-square grid: 5 children give
    /// rows 3 and cols 2. With one fixed, the other is the ceiling of children divided by it.
    /// </summary>
    private void GetRowColumnCount(int childrenCount, out int rows, out int cols)
    {
        rows = Rows;
        cols = Columns;
        if (rows == 0 && cols == 0)
        {
            rows = (int)Math.Sqrt(childrenCount);
            if (rows * rows < childrenCount)
            {
                rows++;
            }

            cols = (int)Math.Ceiling(childrenCount / (double)rows);
        }
        else if (rows == 0)
        {
            rows = (int)Math.Ceiling(childrenCount / (double)cols);
        }
        else if (cols == 0)
        {
            cols = (int)Math.Ceiling(childrenCount / (double)rows);
        }
    }
}
