// Stand-in for the framework's RegistryObject: keeps an object's properties under HKEY_CURRENT_USER.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Microsoft.Win32;

namespace Telterex.Framework
{
    /// <summary>
    /// Saves and loads the public readable and writable properties of an object as registry values,
    /// written as text through each property type's TypeConverter.
    /// </summary>
    public static class RegistryObject
    {
        /// <summary>
        /// Marks a property that is not kept.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)]
        public class IgnoreAttribute : Attribute
        {
        }

        /// <summary>
        /// Writes the properties under HKEY_CURRENT_USER\path.
        /// </summary>
        public static void Save(object item, string path)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(path))
            {
                foreach (PropertyInfo property in Kept(item))
                {
                    TypeConverter converter = TypeDescriptor.GetConverter(property.PropertyType);
                    key.SetValue(property.Name, converter.ConvertToInvariantString(property.GetValue(item, null)) ?? string.Empty);
                }
            }
        }

        /// <summary>
        /// Reads back the properties stored under HKEY_CURRENT_USER\path; the others stay as they are.
        /// </summary>
        public static void Load(object item, string path)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(path))
            {
                if (key == null)
                {
                    return;
                }

                foreach (PropertyInfo property in Kept(item))
                {
                    string value = key.GetValue(property.Name) as string;
                    if (value != null)
                    {
                        TypeConverter converter = TypeDescriptor.GetConverter(property.PropertyType);
                        property.SetValue(item, converter.ConvertFromInvariantString(value), null);
                    }
                }
            }
        }

        static IEnumerable<PropertyInfo> Kept(object item)
        {
            foreach (PropertyInfo property in item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.GetGetMethod() != null && property.GetSetMethod() != null && !property.IsDefined(typeof(IgnoreAttribute), true))
                {
                    yield return property;
                }
            }
        }
    }
}
