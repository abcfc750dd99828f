// Stand-in for the framework's Context: the registry of the program's shared objects, found by type.
using System.Collections.Generic;

namespace Telterex.Framework
{
    /// <summary>
    /// Holds one shared object per type; Get finds it by any type it can be used as.
    /// </summary>
    public static class Context
    {
        static List<object> s_Objects = new List<object>();

        /// <summary>
        /// Registers the object, replacing an earlier one of the same type.
        /// </summary>
        public static void Add(object item)
        {
            s_Objects.RemoveAll(o => o.GetType() == item.GetType());
            s_Objects.Add(item);
        }

        /// <summary>
        /// Returns the registered object usable as T, or null when there is none.
        /// </summary>
        public static T Get<T>() where T : class
        {
            return s_Objects.Find(o => o is T) as T;
        }
    }
}
