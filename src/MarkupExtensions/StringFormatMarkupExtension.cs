using System;
using System.Windows.Markup;
using WPFCommon.Properties;

namespace WPFCommon.MarkupExtensions
{
    /// <summary>
    /// Markup extension to format the provided key with up to five arguments.
    /// </summary>
    public class StringFormatMarkupExtension : MarkupExtension
    {
        /// <summary>
        /// The format string.
        /// </summary>
        public string Key { get; set; }
        /// <summary>
        /// The first argument to pass to string.Format.
        /// </summary>
        public object Arg1 { get; set; }
        /// <summary>
        /// The second argument to pass to string.Format.
        /// </summary>
        public object Arg2 { get; set; }
        /// <summary>
        /// The third argument to pass to string.Format.
        /// </summary>
        public object Arg3 { get; set; }
        /// <summary>
        /// The fourth argument to pass to string.Format.
        /// </summary>
        public object Arg4 { get; set; }
        /// <summary>
        /// The fifth argument to pass to string.Format.
        /// </summary>
        public object Arg5 { get; set; }

        /// <inheritdoc/>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Key is the composite format itself, not a resource name. Placeholders above {4} make
            // string.Format throw a FormatException. Unset arguments are null and print as empty
            // text. With no Key, the resource text is returned.
            return Key is not null ? 
                string.Format(Key, Arg1, Arg2, Arg3, Arg4, Arg5):
                Resources.UndefinedString;
        }
    }
}
