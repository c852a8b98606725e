/*
 * Extension helpers that read dictionaries with a fallback value and merge dictionaries. Generic
 * lookups go through TryGetValue, and non-generic IDictionary lookups check Contains before
 * indexing. Both merge methods follow the same rule for a repeated key: it either throws or is
 * overwritten by the later value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace WPFCommon.Helpers
{
    public static class DictionaryHelper
    {
        /// <summary>
        /// 获取指定Key的值，如果没有返回默认值
        /// </summary>
        public static W GetOrDefault<T, W>(this IReadOnlyDictionary<T, W> dic, T key, W defaultValue = default(W))
        {
            if (!dic.TryGetValue(key, out W result))
            {
                return defaultValue;
            }
            return result;
        }

        public static Dictionary<TKey, TValue> MergeNew<TKey, TValue>(
            bool throwOnDuplicate,
            params IDictionary<TKey, TValue>[] dictionaries)
        {
            var result = new Dictionary<TKey, TValue>();

            // Null entries in the params array are skipped, but a null array itself makes Where
            // throw.
            foreach (var dict in dictionaries.Where(d => d != null))
            {
                foreach (var pair in dict)
                {
                    if (result.ContainsKey(pair.Key))
                    {
                        if (throwOnDuplicate)
                        {
                            throw new ArgumentException($"Duplicate key found: {pair.Key}");
                        }
                        // Later dictionaries win: merging {a:1} and then {a:2} without throwing
                        // yields {a:2}.
                        result[pair.Key] = pair.Value;
                    }
                    else
                    {
                        result.Add(pair.Key, pair.Value);
                    }
                }
            }

            return result;
        }

        public static void MergeInto<TKey, TValue>(
            this IDictionary<TKey, TValue> target,
            IDictionary<TKey, TValue> source,
            bool throwOnDuplicate)
        {
            // A null target throws, but a null source is treated as nothing to merge.
            if (target == null) { throw new ArgumentNullException(nameof(target)); }
            if (source == null) { return; }

            foreach (var pair in source)
            {
                if (target.ContainsKey(pair.Key))
                {
                    if (throwOnDuplicate)
                    {
                        // A throw partway through leaves the pairs already added in target.
                        throw new ArgumentException($"Duplicate key found: {pair.Key}");
                    }
                    target[pair.Key] = pair.Value;
                }
                else
                {
                    target.Add(pair.Key, pair.Value);
                }
            }
        }

        public static bool TryGetValue(this IDictionary dictionary, object key, out object result)
        {
            if (dictionary.Contains(key))
            {
                // Contains is checked first, so a key stored with a null value still reports true.
                result = dictionary[key];
                return true;
            }
            result = null;
            return false;
        }

        // 重载版本，支持默认值
        public static object GetOrDefault(this IDictionary dictionary, object key, object defaultValue = null)
        {
            if (dictionary.Contains(key))
            {
                return dictionary[key];
            }
            return defaultValue;
        }

        // 泛型支持
        public static T GetOrDefault<T>(this IDictionary dictionary, object key, T defaultValue = default)
        {
            if (dictionary.Contains(key))
            {
                // The cast throws if the stored value is not a T, and a stored null fails for a
                // non-nullable value type T.
                return (T)dictionary[key];
            }
            return defaultValue;
        }
    }
}
