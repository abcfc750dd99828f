// Stand-in for the framework's factories: a list of makers, one per type that can be made.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Telterex.Framework
{
    /// <summary>
    /// Makes an instance of one type.
    /// </summary>
    public interface IMaker
    {
        /// <summary>
        /// Makes an instance with the parameterless constructor.
        /// </summary>
        object Make();

        /// <summary>
        /// Makes an instance with the constructor that takes these arguments.
        /// </summary>
        object Make(params object[] args);

        /// <summary>
        /// Name of the type made.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Type made.
        /// </summary>
        Type Type { get; }
    }

    /// <summary>
    /// The makers of the types, each a T, in the order they were added.
    /// </summary>
    public class Factory<T> : IEnumerable<IMaker>
    {
        List<IMaker> m_Makers = new List<IMaker>();

        /// <summary>
        /// Adds a maker.
        /// </summary>
        public void Add(IMaker maker)
        {
            m_Makers.Add(maker);
        }

        /// <summary>
        /// Enumerates the makers.
        /// </summary>
        public IEnumerator<IMaker> GetEnumerator()
        {
            return m_Makers.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Finds the concrete classes in assemblies that derive from, or implement, a plug-in type.
    /// </summary>
    public class PluginFactory
    {
        Type m_PluginType;

        /// <summary>
        /// Constructor
        /// </summary>
        public PluginFactory(Type pluginType)
        {
            m_PluginType = pluginType;
            Plugins = new List<Type>();
        }

        /// <summary>
        /// The classes found so far.
        /// </summary>
        public List<Type> Plugins { get; private set; }

        /// <summary>
        /// Adds each concrete class of the assembly that is a plug-in type.
        /// </summary>
        public void ScanAssembly(System.Reflection.Assembly assembly)
        {
            foreach (Type type in assembly.GetTypes())
            {
                if (type.IsClass && !type.IsAbstract && m_PluginType.IsAssignableFrom(type))
                {
                    Plugins.Add(type);
                }
            }
        }
    }

    /// <summary>
    /// A list of items.
    /// </summary>
    public class ListEvent<T> : List<T>
    {
    }
}
