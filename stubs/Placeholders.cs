// Stand-ins for framework services that the launcher only registers in the Context; nothing here uses them.

namespace Telterex.Framework
{
    /// <summary>
    /// Creates objects from XML.
    /// </summary>
    public class XmlObjectCreator
    {
    }

    /// <summary>
    /// Source of validators.
    /// </summary>
    public class ValidatorSource
    {
    }

    /// <summary>
    /// Registry of validators.
    /// </summary>
    public class ValidatorRegistry
    {
    }
}

namespace Telterex.Framework.Layout
{
    /// <summary>
    /// Keeps window layouts.
    /// </summary>
    public class LayoutManager
    {
    }
}
