/*
 * Defines an attribute whose Disabled flag defaults to true, and a factory that registers module
 * makers bound to the category given at construction.
 */
using System;
using Telterex.Framework;

namespace Telterex.Nexus.Launcher
{
	public class DisableCategoryAttribute : Attribute
	{
		public DisableCategoryAttribute() : this (true)
		{}
		public DisableCategoryAttribute(bool disable)
		{
			Disabled = disable;
		}
		public bool Disabled { get; private set; }
	}

	public class ModuleFactory : Factory<INexusModule>
	{
		public INexusCategory Category { get; private set; }
		
		public ModuleFactory(INexusCategory category)
		{
			Category = category;
		}
		public void Add<T>() where T : INexusModule
		{
			// Category is set only in the constructor, so every maker added here gets the same
			// category.
			Add(new Telterex.Nexus.Launcher.NexusModuleMaker<T>(Category));
		}
	}
}
