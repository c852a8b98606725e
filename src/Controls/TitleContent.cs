/*
 * Content control that also carries a title, with dependency properties for the title's width, its
 * alignment, its placement and a padding for each placement. The static constructor points the
 * default style key at this type, so its look comes from a theme style keyed on TitleContent. The
 * class itself only stores these values; any layout effect comes through that style's template.
 */
using System.Windows;
using System.Windows.Controls;
using WPFCommon.Utilities;
using WPFCommon.Enums;

namespace WPFCommon.Controls;

public class TitleContent : ContentControl
{
    public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(object), typeof(TitleContent));

    /// <summary>
    /// Defaults to NaN, the value WPF layout uses for an unset, automatic width.
    /// </summary>
    public static readonly DependencyProperty TitleWidthProperty = DependencyProperty.Register("TitleWidth", typeof(double), typeof(TitleContent), new PropertyMetadata(ValueBoxes.DoubleNaNBox));

    public static readonly DependencyProperty TitleHorizontalAlignmentProperty = DependencyProperty.Register("TitleHorizontalAlignment", typeof(HorizontalAlignment), typeof(TitleContent), new PropertyMetadata(ValueBoxes.HorizontalAlignmentLeftBox));

    public static readonly DependencyProperty TitleVerticalAlignmentProperty = DependencyProperty.Register("TitleVerticalAlignment", typeof(VerticalAlignment), typeof(TitleContent), new PropertyMetadata(ValueBoxes.VerticalAlignmentTopBox));

    /// <summary>
    /// Defaults to Top; TopTitlePadding and LeftTitlePadding hold separate paddings for the two
    /// TitlePlacementType values.
    /// </summary>
    public static readonly DependencyProperty PlacementProperty = DependencyProperty.Register("Placement", typeof(TitlePlacementType), typeof(TitleContent), new PropertyMetadata(TitlePlacementType.Top));

    /// <summary>
    /// The default is 7 left, 2 top, 0 right and 1 bottom, following the Thickness order of left,
    /// top, right, bottom.
    /// </summary>
    public static readonly DependencyProperty TopTitlePaddingProperty = DependencyProperty.Register("TopTitlePadding", typeof(Thickness), typeof(TitleContent), new PropertyMetadata(new Thickness(7.0, 2.0, 0.0, 1.0)));

    /// <summary>
    /// The default is 6 on the right side only and 0 on the other three sides.
    /// </summary>
    public static readonly DependencyProperty LeftTitlePaddingProperty = DependencyProperty.Register("LeftTitlePadding", typeof(Thickness), typeof(TitleContent), new PropertyMetadata(new Thickness(0.0, 0.0, 6.0, 0.0)));

    static TitleContent()
    {
        // Without this override the control would use the ContentControl style and never pick up
        // its own template.
        FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TitleContent), new FrameworkPropertyMetadata(typeof(TitleContent)));
    }

    /// <summary>
    /// Typed as object so the title can be a string or any other content.
    /// </summary>
    public object Title
    {
        get
        {
            return GetValue(TitleProperty);
        }
        set
        {
            SetValue(TitleProperty, value);
        }
    }

    public double TitleWidth
    {
        get
        {
            return (double)GetValue(TitleWidthProperty);
        }
        set
        {
            SetValue(TitleWidthProperty, value);
        }
    }

    public HorizontalAlignment TitleHorizontalAlignment
    {
        get
        {
            return (HorizontalAlignment)GetValue(TitleHorizontalAlignmentProperty);
        }
        set
        {
            SetValue(TitleHorizontalAlignmentProperty, value);
        }
    }

    public VerticalAlignment TitleVerticalAlignment
    {
        get
        {
            return (VerticalAlignment)GetValue(TitleVerticalAlignmentProperty);
        }
        set
        {
            SetValue(TitleVerticalAlignmentProperty, value);
        }
    }

    public TitlePlacementType Placement
    {
        get
        {
            return (TitlePlacementType)GetValue(PlacementProperty);
        }
        set
        {
            SetValue(PlacementProperty, value);
        }
    }

    public Thickness TopTitlePadding
    {
        get
        {
            return (Thickness)GetValue(TopTitlePaddingProperty);
        }
        set
        {
            SetValue(TopTitlePaddingProperty, value);
        }
    }

    public Thickness LeftTitlePadding
    {
        get
        {
            return (Thickness)GetValue(LeftTitlePaddingProperty);
        }
        set
        {
            SetValue(LeftTitlePaddingProperty, value);
        }
    }
}
