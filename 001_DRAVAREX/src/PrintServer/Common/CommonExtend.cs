/*
 * Small helpers: a ForEach extension over any sequence, fallbacks for blank strings and missing
 * dictionary keys, and IConvertible conversions to a target type that return a default when
 * conversion fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrintServer.Common
{
    public static class CommonExtend
    {
       
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T obj in source)
                action(obj);
        }
        public static string GetValue(string oldstring, string defaultstring)
        {
            // Example: "  x " returns "x", while null, "" or "   " return defaultstring unchanged.
            var str = (oldstring ?? string.Empty).Trim();
            if (str.Trim().Length == 0)
            {
                return defaultstring;
            }
            return str;
        }

        public static string GetDefaultValue(this Dictionary<string, string> DicInfo, string KeyName, string DefaultValue)
        {
            var classValue = string.Empty;
            // A present key returns its stored value even when that value is empty or null; the
            // default is used only when the key is absent.
            if (!DicInfo.TryGetValue(KeyName, out classValue))
            {
                return DefaultValue;
            }
            return classValue;
        }
        /// <summary>
        /// 泛型类型转换 
        /// 用StructBitConverter代替用switch判断变量type转换类型， 随便写的，有错随便改
        /// </summary>
        /// <typeparam name="T">目标类型</typeparam>
        /// <param name="convertibleValue">实现IConvertible接口类型的变量，隐式约束，判断不严谨哦，详细讨论参照</param>
        /// <param name="defaultValue">转化失败赋值</param>
        /// <returns></returns>
        public static T ConvertTo<T>(this IConvertible convertibleValue, Object defaultValue)
        {
            // A null input returns default(T), not defaultValue.
            if (null == convertibleValue)
            {
                return default(T);
            }

            try
            {
                if (!typeof(T).IsGenericType)
                {
                    return (T)Convert.ChangeType(convertibleValue, typeof(T));
                }
                else
                {
                    Type genericTypeDefinition = typeof(T).GetGenericTypeDefinition();

                    // For Nullable<U> the value is converted to U and then cast to T; any other
                    // generic type skips both branches and ends in the InvalidCastException below.
                    // Example: "12".ConvertTo<int?>(null) gives 12, and "abc".ConvertTo<int>(0)
                    // reaches the catch and returns 0.
                    if (genericTypeDefinition == typeof(Nullable<>))
                    {
                        return (T)Convert.ChangeType(convertibleValue, Nullable.GetUnderlyingType(typeof(T)));
                    }
                }
            }
            catch 
            {
                return (T)defaultValue;
            }

            throw new InvalidCastException(string.Format("Invalid cast from type \"{0}\" to type \"{1}\".", convertibleValue.GetType().FullName, typeof(T).FullName));
        }
        /// <summary>
        /// 泛型类型转换 
        /// 用StructBitConverter代替用switch判断变量type转换类型， 随便写的，有错随便改
        /// </summary>
        /// <param name="T">目标类型</param>
        /// <param name="convertibleValue">实现IConvertible接口类型的变量，隐式约束，判断不严谨哦，详细讨论参照</param>
        /// <param name="defaultValue">转化失败赋值</param>
        /// <returns></returns>
        public static Object ConvertTo(this IConvertible convertibleValue, Object defaultValue, Type T)
        {
            // Unlike the generic version, a null input and an unsupported generic type both return
            // defaultValue instead of default(T) or an exception.
            if (null == convertibleValue)
            {
                return defaultValue;
            }
            try
            {
                if (!T.IsGenericType)
                {
                    return Convert.ChangeType(convertibleValue, T);
                }
                else
                {
                    Type genericTypeDefinition = T.GetGenericTypeDefinition();

                    if (genericTypeDefinition == typeof(Nullable<>))
                    {
                        return Convert.ChangeType(convertibleValue, Nullable.GetUnderlyingType(T));
                    }
                }
            }
            catch
            {
                return defaultValue;
            }
            return defaultValue;
        }
    }

    
}
