using Telterex.Framework;
using System;

namespace Telterex.Nexus.Launcher
{
    /// <summary>
    /// Generates an instance of the specified module type
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class NexusModuleMaker<T> : IMaker where T : INexusModule
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="category"></param>
        public NexusModuleMaker(INexusCategory category)
        {
            Category = category;
        }

        /// <summary>
        /// Category assigned to new instances
        /// </summary>
        public INexusCategory Category { get; private set; }

        /// <summary>
        /// Makes an instance without arguements
        /// </summary>
        /// <returns></returns>
        public object Make()
        {
            // Passes null as the argument array, which Activator treats as a call to the
            // parameterless constructor.
            return Make(null);
        }

        /// <summary>
        /// Makes an instance of the set type with constructor arguements
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public object Make(params object[] args)
        {
            // T must have a public constructor matching args, otherwise Activator throws.
            INexusModule module = (INexusModule)Activator.CreateInstance(typeof(T), args);
            // Assigned after construction; for NexusModeModule this setter also hooks the
            // framework events and can throw.
            module.Category = Category;

            return module;
        }

        /// <summary>
        /// Name of the type
        /// </summary>
        public string Name
        {
            get { return typeof(T).Name; }
        }

        /// <summary>
        /// Type of the instance being maded
        /// </summary>
        public Type Type
        {
            get { return typeof(T); }
        }

        /// <summary>
        /// Returns the display name of the type being made
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Display name for lists, as opposed to Name, which is the plain type name.
            return ReflectionHelper.GetDisplayName(typeof(T));
        }
    }
}
