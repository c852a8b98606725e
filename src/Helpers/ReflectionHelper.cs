using System;
using System.Collections.Generic;
using System.Linq;

namespace WPFCommon.Helpers;

/// <summary>
/// Helper methods for finding types by reflection.
/// </summary>
public static class ReflectionHelper
{
    /// <summary>
    /// Returns the concrete classes in <paramref name="allTypes"/> that derive from or implement
    /// <paramref name="targetType"/>, which may also be an open generic definition.
    /// </summary>
    public static Type[] FindAllDerivedTypes(IEnumerable<Type> allTypes, Type targetType)
    {
        // A null allTypes also throws ArgumentNullException, from Where.
        if (targetType == null)
            throw new ArgumentNullException(nameof(targetType));

        // 使用基础方法过滤类型
        return allTypes.Where(t =>
        {
            // Reflection on a type can throw, for example when a dependency fails to load. Such a
            // type counts as no match instead of aborting the whole search.
            try
            {
                // 忽略非类或抽象类型
                if (!t.IsClass || t.IsAbstract)
                    return false;

                // 如果目标类型是一个接口
                if (targetType.IsInterface)
                {
                    // 只处理泛型接口定义（如 IEntryProcessor<> 带泛型定义）
                    if (targetType.IsGenericTypeDefinition)
                    {
                        // 正确处理开放泛型接口
                        return t.GetInterfaces().Any(i =>
                            i.IsGenericType &&
                            i.GetGenericTypeDefinition() == targetType);
                    }
                    else
                    {
                        // 处理普通接口（非开放泛型）
                        return targetType.IsAssignableFrom(t);
                    }
                }
                else
                {
                    // 如果目标类型是一个类
                    if (targetType.IsGenericTypeDefinition)
                    {
                        // 如果是开放泛型定义（例如 List<>），需要特殊处理
                        return IsSubclassOfRawGeneric(t, targetType);
                    }
                    else
                    {
                        // 一般类或闭合泛型类
                        return targetType.IsAssignableFrom(t) && t != targetType;
                    }
                }
            }
            catch
            {
                // 忽略无法处理的类型
                return false;
            }
        }).ToArray();
    }

    /// <summary>
    /// 检查类型是否为开放泛型类型的子类
    /// </summary>
    public static bool IsSubclassOfRawGeneric(Type type, Type generic)
    {
        // 遍历类型的继承链
        while (type != null && type != typeof(object))
        {
            // Closed generics such as List<int> are reduced to their definition before comparing.
            // Only the BaseType chain is walked, so an interface definition never matches here.
            // When type is the definition itself, the result is true.
            var cur = type.IsGenericType ? type.GetGenericTypeDefinition() : type;
            if (generic == cur)
                return true;
            type = type.BaseType;
        }
        return false;
    }

    /// <summary>
    /// Syntax sugar of <see cref="FindAllDerivedTypes"/>.
    /// </summary>
    public static Type[] FindAllDerivedTypes<T>(IEnumerable<Type> allTypes)
        => FindAllDerivedTypes(allTypes, typeof(T));
}
