/*
 * Copies values by reflection from source to target. It takes every instance property of the
 * source's runtime type, public or not, that has AssignableAttribute, a getter and a setter. The
 * target must be an instance of each such property's declaring type.
 */
using System.Reflection;
using WPFCommon.Attributes;
using WPFCommon.Helpers;
using WPFCommon.Properties;

namespace WPFCommon.Utilities
{
    public static class AssignUtility
    {
        public static void AssignTo(object source, object target)
        {
            _ = source ?? throw new ArgumentNullException(nameof(source), Resources.SourceObjectCanNotBeNull);
            _ = target ?? throw new ArgumentNullException(nameof(target), Resources.TargetObjectCanNotBeNull);
            Type type = source.GetType();
            foreach (PropertyInfo propertyInfo in type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (Attribute.IsDefined(propertyInfo, typeof(AssignableAttribute)) && propertyInfo.CanRead && propertyInfo.CanWrite)
                {
                    try
                    {
                        object? value = propertyInfo.GetValue(source);
                        propertyInfo.SetValue(target, value);
                    }
                    catch (Exception ex)
                    {
                        // A failing get or set is rewrapped with the type and property names.
                        // Copying stops there, and properties already copied stay on the target.
                        throw new Exception(StringHelper.FormatEx(Resources.ErrorAssigningProperty, type.Name, propertyInfo.Name), ex);
                    }
                }
            }
        }
    }
}
