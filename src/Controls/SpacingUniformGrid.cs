/*
 * Panel that lays out its children in a uniform grid of equal-sized cells, with configurable gaps
 * between rows and between columns. Measure gives every child unlimited space, takes the largest
 * desired width and height as the cell size, and adds the spacings. Arrange instead divides the
 * final size evenly after subtracting the spacings. Both passes call GetRowColumnCount, so the row
 * and column counts agree, and children fill the cells row by row from the top left. Changing any
 * of the four properties triggers a new measure pass.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using WPFCommon.Utilities;

namespace WPFCommon.Controls;
public class SpacingUniformGrid : Panel
{
    /// <summary>
    /// The default of 0 lets GetRowColumnCount derive the row count from the number of children;
    /// Columns works the same way.
    /// </summary>
    public static readonly DependencyProperty RowsProperty = DependencyProperty.Register("Rows", typeof(int), typeof(SpacingUniformGrid), new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.AffectsMeasure));

    public static readonly DependencyProperty ColumnsProperty = DependencyProperty.Register("Columns", typeof(int), typeof(SpacingUniformGrid), new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.AffectsMeasure));

    public static readonly DependencyProperty RowSpacingProperty = DependencyProperty.Register("RowSpacing", typeof(double), typeof(SpacingUniformGrid), new FrameworkPropertyMetadata(ValueBoxes.Double0Box, FrameworkPropertyMetadataOptions.AffectsMeasure));

    public static readonly DependencyProperty ColumnSpacingProperty = DependencyProperty.Register("ColumnSpacing", typeof(double), typeof(SpacingUniformGrid), new FrameworkPropertyMetadata(ValueBoxes.Double0Box, FrameworkPropertyMetadataOptions.AffectsMeasure));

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
        Size unlimitedSize = new Size(double.PositiveInfinity, double.PositiveInfinity);
        double cellWidth = 0.0;
        double cellHeight = 0.0;
        foreach (UIElement internalChild in base.InternalChildren)
        {
            if (internalChild != null)
            {
                // Measuring with infinite space asks each child for its natural size, and the
                // largest of these sizes becomes the shared cell size.
                internalChild.Measure(unlimitedSize);
                var desiredSize = internalChild.DesiredSize;
                if (desiredSize.Width > cellWidth)
                {
                    cellWidth = desiredSize.Width;
                }

                if (desiredSize.Height > cellHeight)
                {
                    cellHeight = desiredSize.Height;
                }
            }
        }

        // With Columns = 3, five children give 2 rows; cells of 40x20 with both spacings 4 yield
        // 3*40 + 2*4 = 128 wide and 2*20 + 1*4 = 44 high.
        var width = cellWidth * cols + ColumnSpacing * Math.Max(0, cols - 1);
        var height = cellHeight * rows + RowSpacing * Math.Max(0, rows - 1);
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
        double cellWidth = 0.0;
        double cellHeight = 0.0;
        if (cols > 0)
        {
            // Each cell gets an even share of the width left after the gaps: 128 wide with 3
            // columns and spacing 4 gives (128 - 8) / 3 = 40.
            cellWidth = (finalSize.Width - ColumnSpacing * Math.Max(0, cols - 1)) / cols;
        }

        if (rows > 0)
        {
            cellHeight = (finalSize.Height - RowSpacing * Math.Max(0, rows - 1)) / rows;
        }

        int childIndex = 0;
        for (int i = 0; i < rows; i++)
        {
            double y = i * (cellHeight + RowSpacing);
            for (int j = 0; j < cols; j++)
            {
                // Stops once every child is placed and leaves the rest of the last row empty;
                // children beyond rows times cols are never arranged.
                if (childIndex >= count)
                {
                    return finalSize;
                }

                double x = j * (cellWidth + ColumnSpacing);
                base.InternalChildren[childIndex]?.Arrange(new Rect(x, y, cellWidth, cellHeight));
                childIndex++;
            }
        }

        return finalSize;
    }

    /// <summary>
    /// Fills in any zero count. When both are zero it picks a near-square grid: 5 children give
    /// rows = 3 (since 2*2 &lt; 5) and cols = ceil(5/3) = 2. When one is zero it is computed from
    /// the other by ceiling division. Callers return early on zero children, so the automatic row
    /// count here is at least 1.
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
