// Stand-in for the framework's small helpers: reflection, strings, command lines and the application's version.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace Telterex.Framework
{
    /// <summary>
    /// Reads the attributes of types.
    /// </summary>
    public static class ReflectionHelper
    {
        /// <summary>
        /// Returns the type's attribute of type T, or null.
        /// </summary>
        public static T GetAttribute<T>(Type type) where T : Attribute
        {
            return (T)Attribute.GetCustomAttribute(type, typeof(T));
        }

        /// <summary>
        /// The [DisplayName] of a type, or of an object's type; else the type's name.
        /// </summary>
        public static string GetDisplayName(object item)
        {
            Type type = item as Type ?? item.GetType();
            DisplayNameAttribute attribute = GetAttribute<DisplayNameAttribute>(type);
            return attribute != null ? attribute.DisplayName : type.Name;
        }

        /// <summary>
        /// The [Description] of a type, or of an object's type; else the type's name.
        /// </summary>
        public static string GetDescription(object item)
        {
            Type type = item as Type ?? item.GetType();
            DescriptionAttribute attribute = GetAttribute<DescriptionAttribute>(type);
            return attribute != null ? attribute.Description : type.Name;
        }

        /// <summary>
        /// True when the type can be used as a T.
        /// </summary>
        public static bool IsType<T>(Type type)
        {
            return type != null && typeof(T).IsAssignableFrom(type);
        }
    }

    /// <summary>
    /// String tests.
    /// </summary>
    public static class StringHelper
    {
        /// <summary>
        /// True for null, empty, or white space only.
        /// </summary>
        public static bool IsNullEmptyOrWhiteSpace(string text)
        {
            return text == null || text.Trim().Length == 0;
        }
    }

    /// <summary>
    /// Splits command lines.
    /// </summary>
    public static class Tokenizer
    {
        /// <summary>
        /// Splits a command line at white space; double quotes group. Token 0 is the program.
        /// </summary>
        public static IList<string> Tokenize(string commandLine)
        {
            List<string> tokens = new List<string>();
            StringBuilder token = null;
            bool quoted = false;

            foreach (char c in commandLine)
            {
                if (c == '"')
                {
                    quoted = !quoted;
                    token = token ?? new StringBuilder();
                }
                else if (char.IsWhiteSpace(c) && !quoted)
                {
                    if (token != null)
                    {
                        tokens.Add(token.ToString());
                        token = null;
                    }
                }
                else
                {
                    token = (token ?? new StringBuilder()).Append(c);
                }
            }

            if (token != null)
            {
                tokens.Add(token.ToString());
            }

            return tokens;
        }
    }

    /// <summary>
    /// Facts of the running application.
    /// </summary>
    public static class ApplicationHelper
    {
        /// <summary>
        /// The product version of the program that runs.
        /// </summary>
        public static string ProductVersion
        {
            get { return Application.ProductVersion; }
        }
    }
}
