/*
 * Calls a property-changed callback by hand with an object's current property value, so
 * change-handler logic can also run at initialisation.
 */
using System;
using System.Windows;

namespace WPFCommon.Helpers
{
    public static class DependencyPropertyHelper
    {
        /// <summary>
        /// 触发指定依赖属性的回调函数
        /// </summary>
        public static void InitializeValue(this DependencyObject sender, DependencyProperty dependencyProperty,
                                          Action<DependencyObject, DependencyPropertyChangedEventArgs> func)
        {
            // The old value is passed as UnsetValue, so the callback sees a change from no value
            // to the current one.
            func(sender, new DependencyPropertyChangedEventArgs(dependencyProperty, DependencyProperty.UnsetValue, sender.GetValue(dependencyProperty)));
        }
    }
}
