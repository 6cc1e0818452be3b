/*
 * Gets or sets a public instance property by name through reflection. Each call looks the property
 * up again through FindProperty, with no caching.
 */
using System;
using System.Reflection;

namespace Artech.FastInvoker
{
    /// <summary>
    /// Reads and writes a public instance property by name.
    /// </summary>
    public static class PropertyAccessor
    {
        public static object Get(object obj, string propertyName)
        {
            return FindProperty(obj, propertyName).GetValue(obj, null);
        }

        public static void Set(object obj, string propertyName, object value)
        {
            FindProperty(obj, propertyName).SetValue(obj, value, null);
        }

        private static PropertyInfo FindProperty(object obj, string propertyName)
        {
            // This searches the object's runtime type, so a property declared only on a subclass
            // is found. A null obj throws NullReferenceException here, and a missing property
            // throws ArgumentException naming the type.
            PropertyInfo property = obj.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
            if (property == null)
            {
                throw new ArgumentException(obj.GetType().FullName + " has no property " + propertyName);
            }
            return property;
        }
    }
}
