using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Markup;

namespace WPFCommon.MarkupExtensions
{
    /// <summary>
    /// Provides collection of enum values as list of <see cref="EnumBindingItem"/>. Used to fill combo
    /// box options with possible enum values.
    /// </summary>
    public class EnumBindingMarkupExtension : MarkupExtension
    {
        /// <summary>
        /// Gets or sets the converter to use to convert enum value to its name to display.
        /// </summary>
        public IValueConverter Converter { get; set; }
        /// <summary>
        /// Gets or sets the converter parameter.
        /// </summary>
        public object ConverterParameter { get; set; }
        /// <summary>
        /// Gets or sets the type of the enum.
        /// </summary>
        public Type EnumType { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to allow null allow <see cref="EnumBindingItem"/>
        /// to be added to the returned collection of enum values should or should not be included.
        /// </summary>
        public bool AllowNull { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to add the null enum value item to the end of
        /// the collection or beginning of the collection.
        /// </summary>
        public bool DisplayNullLast { get; set; }
        /// <summary>
        /// Gets or sets a value indicating what to display as the null enum item display value.
        /// </summary>
        public object NullDisplay { get; set; } = string.Empty;

        /// <summary>
        /// Creates new instance of the <see cref="EnumBindingMarkupExtension"/> class.
        /// </summary>
        public EnumBindingMarkupExtension() { }

        /// <summary>
        /// Creates new instance of the <see cref="EnumBindingMarkupExtension"/> class specifying <see cref="EnumType"/>.
        /// </summary>
        /// <param name="enumType">The enum type.</param>
        public EnumBindingMarkupExtension(Type enumType)
        {
            EnumType = enumType;
        }

        /// <inheritdoc/>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Returns null rather than throwing, so a missing or non-enum type yields an empty
            // binding instead of a markup parse error.
            if (EnumType == null || !EnumType.IsEnum)
            {
                return null;
            }

            // Items follow the order of Enum.GetValues, which is ordered by underlying value and
            // not by declaration. Aliased members that share a value each appear, and because
            // equality uses Value, those items count as equal.
            List<EnumBindingItem> result = Enum.GetValues(EnumType)
                .Cast<Enum>()
                .Select(val => new EnumBindingItem
                {
                    Value = val,
                    Display = Converter != null ?
                        Converter.Convert(val, typeof(object), ConverterParameter, CultureInfo.CurrentCulture) :
                        val.ToString()
                }).ToList();

            if (AllowNull)
            {
                object display = NullDisplay;
                // The converter is asked only when NullDisplay has been set to null explicitly,
                // because the default empty string takes priority.
                if (Converter != null && NullDisplay == null)
                {
                    display = Converter.Convert(null, typeof(object), ConverterParameter, CultureInfo.CurrentCulture);
                    // If the converter gives null too, the null NullDisplay is used, and ToString
                    // shows an empty string for it.
                    if (display == null || display.Equals(null))
                    {
                        display = NullDisplay;
                    }
                }

                EnumBindingItem nullOption = new()
                {
                    Value = null,
                    Display = display
                };

                // The null item goes at the front by default, which makes "no selection" the first
                // choice in the drop-down.
                if (DisplayNullLast)
                {
                    result.Add(nullOption);
                }
                else
                {
                    result.Insert(0, nullOption);
                }
            }

            return result;
        }
    }

    /// <summary>
    /// Represents an item in an <see cref="EnumBindingMarkupExtension"/> collection.
    /// </summary>
    public class EnumBindingItem
    {
        /// <summary>
        /// Gets or sets the display value of the enum.
        /// </summary>
        public object Display { get; set; }
        /// <summary>
        /// Gets or sets the underlying value of the enum.
        /// </summary>
        public object Value { get; set; }

        /// <inheritdoc/>
        public override string ToString()
        {
            return Display?.ToString() ?? string.Empty;
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            if (obj is EnumBindingItem otherItem)
            {
                // Items compare by Value alone, so a selected enum value, or an item holding it,
                // matches the list entry whatever its Display.
                return Equals(Value, otherItem.Value);
            }

            // Allows comparing an item directly against a raw enum value or null. This is not
            // symmetric, because the enum value does not consider itself equal to the item.
            return Equals(Value, obj);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // The null item hashes to 0, in line with Equals treating two null values as equal.
            return Value?.GetHashCode() ?? 0;
        }
    }
}
