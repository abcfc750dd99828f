// Stand-in for the framework's IPropertyGridDescriptor: an object that fills a property grid itself.
using System.Windows.Forms;

namespace Telterex.Framework
{
    /// <summary>
    /// Fills a property grid and hears its edits.
    /// </summary>
    public interface IPropertyGridDescriptor
    {
        /// <summary>
        /// Called when the grid is to show this object.
        /// </summary>
        void OnEnterDescriptor(PropertyGrid propertyGrid);

        /// <summary>
        /// Called after each edit in the grid.
        /// </summary>
        void OnPropertyChanged(PropertyGrid propertyGrid, PropertyValueChangedEventArgs e);
    }
}
