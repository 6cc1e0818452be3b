/*
 * Compares and copies the public properties of two objects of one class by reflection, and
 * converts arbitrary values to a primitive type with a fallback. IsSame and SetData both walk
 * typeof(T).GetProperties(), skip names found in the optional exclusion list, and read values
 * through PropertyAccessor.Get; SetData also writes them with PropertyAccessor.Set. ConvertType
 * casts what ConvertToT returns, and ConvertToT parses the value's string form according to T's
 * TypeCode. DefaultValue maps a TypeCode to a boxed zero-like value. The class has no fields, so
 * calls share no state.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using Artech.FastInvoker;

namespace DRAVAREX.Common
{
    public class CommDataHelper
    {
        public static bool IsSame<T>(T OldData, T NewData)
            where T : class, new()
        {
            // Passing null as the exclusion list makes every public property of T take part in the
            // comparison.
            return IsSame(OldData, NewData, null);
        }
        public static bool IsSame<T>(T OldData, T NewData, List<string> NotCompare)
            where T : class, new()
        {
            // A null on either side, even both null, counts as different.
            if (OldData == null || NewData == null)
            {
                return false;
            }
            // Properties come from the static type T, so members that exist only on a derived
            // runtime type are ignored.
            PropertyInfo[] Props = typeof(T).GetProperties();
            foreach (var item in Props)
            {
                // Names match by exact, case-sensitive equality, so "name" does not exclude a
                // property called "Name".
                if (NotCompare != null && NotCompare.IndexOf(item.Name) >= 0)
                {
                    continue;
                }
                object val1, val2;
                val1 = PropertyAccessor.Get(OldData, item.Name);
                val2 = PropertyAccessor.Get(NewData, item.Name);
                // Values are compared as trimmed text, not by type or reference: null and "  "
                // both become "" and are equal, and " 5" equals "5". The comparison is ordinal and
                // case-sensitive, so "A" differs from "a". The loop returns at the first mismatch.
                if (!(val1 ?? "").ToString().Trim().Equals((val2 ?? "").ToString().Trim()))
                {
                    return false;
                }
            }
            return true;
        }

        public static void SetData<T>(T OldData, T NewData)
            where T : class, new()
        {
            SetData(OldData, NewData, null);
        }
        /// <summary>
        /// NewData is the source and OldData is overwritten. Excluded names, and properties lacking
        /// a getter or setter, keep OldData's current values. Nothing happens if either object is
        /// null.
        /// </summary>
        public static void SetData<T>(T OldData, T NewData, List<string> NotCompare)
            where T : class, new()
        {
            if (OldData == null || NewData == null)
            {
                return;
            }
            PropertyInfo[] Props = typeof(T).GetProperties();
            foreach (var item in Props)
            {
                if (!item.CanWrite || !item.CanRead)
                {
                    continue;
                }
                if (NotCompare != null && NotCompare.IndexOf(item.Name) >= 0)
                {
                    continue;
                }
                object newValue = PropertyAccessor.Get(NewData, item.Name);
                PropertyAccessor.Set(OldData, item.Name, newValue);
            }
        }

        /// <summary>
        /// 转换类型 
        /// </summary>
        /// <param name="value">值</param>
        /// <param name="defaultValue">缺省值</param>
        /// <returns></returns>
        public static T ConvertType<T>(object value, T defaultValue)
        {
            // The unboxing cast works because every path in ConvertToT returns either a parsed
            // value of T's own type or defaultValue. When T is unsupported and the value is not
            // null, ConvertToT throws before the cast runs.
            return (T)ConvertToT<T>(value, defaultValue);
        }

        public static object ConvertToT<T>(object myvalue, T defaultValue)
        {
            TypeCode tc = Type.GetTypeCode(typeof(T));
            // The null check comes before the TypeCode switch, so a null value returns
            // defaultValue even for a T that would otherwise throw.
            if (myvalue == null)
            {
                return defaultValue;
            }
            // Each branch below parses this text with TryParse and falls back to defaultValue on
            // failure. For example, ConvertToT<int>("12", -1) gives 12, while "12.5" or "abc"
            // gives -1 because Int32.TryParse only accepts integer text. Numeric and DateTime
            // parsing use the current culture.
            string svalue = myvalue.ToString();
            switch (tc)
            {
                case TypeCode.Boolean:
                    bool vb = false;
                    // bool.TryParse ignores case and surrounding whitespace but accepts only
                    // "true" or "false", so "1" falls back to the default.
                    if (bool.TryParse(svalue, out vb))
                    {
                        return vb;
                    }
                    return defaultValue;
                case TypeCode.Char:
                    char vc;
                    // This succeeds only when the string is exactly one character, so "ab" returns
                    // the default.
                    if (char.TryParse(svalue, out vc))
                    {
                        return vc;
                    }
                    return defaultValue;
                case TypeCode.SByte:
                    sbyte vsb = 0;
                    if (sbyte.TryParse(svalue, out vsb))
                    {
                        return vsb;
                    }
                    return defaultValue;
                case TypeCode.Byte:
                    byte vbt = 0;
                    if (byte.TryParse(svalue, out vbt))
                    {
                        return vbt;
                    }
                    return defaultValue;
                case TypeCode.Int16:
                    Int16 vs = 0;
                    if (Int16.TryParse(svalue, out vs))
                    {
                        return vs;
                    }
                    return defaultValue;
                case TypeCode.UInt16:
                    UInt16 vus = 0;
                    if (UInt16.TryParse(svalue, out vus))
                    {
                        return vus;
                    }
                    return defaultValue;
                case TypeCode.Int32:
                    Int32 vi = 0;
                    if (Int32.TryParse(svalue, out vi))
                    {
                        return vi;
                    }
                    return defaultValue;
                case TypeCode.UInt32:
                    UInt32 vui = 0;
                    if (UInt32.TryParse(svalue, out vui))
                    {
                        return vui;
                    }
                    return defaultValue;
                case TypeCode.Int64:
                    Int64 vl = 0;
                    if (Int64.TryParse(svalue, out vl))
                    {
                        return vl;
                    }
                    return defaultValue;
                case TypeCode.UInt64:
                    UInt64 vul = 0;
                    if (UInt64.TryParse(svalue, out vul))
                    {
                        return vul;
                    }
                    return defaultValue;
                case TypeCode.Single:
                    Single vss = 0;
                    if (Single.TryParse(svalue, out vss))
                    {
                        return vss;
                    }
                    return defaultValue;
                case TypeCode.Double:
                    Double vd = 0;
                    if (Double.TryParse(svalue, out vd))
                    {
                        return vd;
                    }
                    return defaultValue;
                case TypeCode.Decimal:
                    Decimal vde = 0;
                    if (Decimal.TryParse(svalue, out vde))
                    {
                        return vde;
                    }
                    return defaultValue;
                case TypeCode.DateTime:
                    DateTime vdt;
                    if (DateTime.TryParse(svalue, out vdt))
                    {
                        return vdt;
                    }
                    return defaultValue;
                case TypeCode.String:
                    // Both returns give the input text unchanged. For strings, defaultValue is
                    // used only when the input is null.
                    if (svalue.Length == 0)
                    {
                        return "";
                    }
                    return svalue.ToString();
                default:
                    // Any TypeCode not listed above throws here whatever the input is. That
                    // includes Object, so every class other than string is covered, and so is
                    // Nullable<T>, because GetTypeCode reports Object for it.
                    throw new ArgumentNullException("defaultValue", "不能为Empty,Object,DBNull");
            }
        }

        /// <summary>
        /// Gives zero for the numeric codes, false for Boolean and '\0' for Char. DateTime gets a
        /// fixed constructed date rather than DateTime.MinValue. Every other code gives null.
        /// </summary>
        public static object DefaultValue<T>()
        {
            TypeCode tc = Type.GetTypeCode(typeof(T));
            switch (tc)
            {
                case TypeCode.Boolean:
                    return false;
                case TypeCode.Char: 
                    return '\0';
                case TypeCode.SByte: 
                    return SByte.Parse("0");
                case TypeCode.Byte:
                    return Byte.Parse("0");
                case TypeCode.Int16:
                    return Int16.Parse("0");
                case TypeCode.UInt16:
                    return UInt16.Parse("0");
                case TypeCode.Int32:
                    return Int32.Parse("0");
                case TypeCode.UInt32:
                    return UInt32.Parse("0");
                case TypeCode.Int64:
                    return Int64.Parse("0");
                case TypeCode.UInt64:
                    return UInt64.Parse("0");
                case TypeCode.Single:
                    return 0f;
                case TypeCode.Double:
                    return 0d;
                case TypeCode.Decimal:
                    return 0m;
                case TypeCode.DateTime:
                    return new DateTime(2000,1,1);
                default:
                    return null;
            }

        }
    }
}
