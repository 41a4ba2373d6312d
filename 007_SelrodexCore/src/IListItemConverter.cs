namespace Selrodex.Core
{
    /// <summary>
    /// Defines a converter used to convert items between Graphical list and the Core list.
    /// </summary>
    public interface IListItemConverter
    {
        /// <summary>
        /// Converts an object (to add/remove to/from a Gui list) from core list item.
        /// </summary>
        /// <param name="_masterListItem">Value to convert.</param>
        /// <returns>Converted item.</returns>
        object Convert(object _masterListItem);
        /// <summary>
        /// Converts an object (to add/remove from a Gui list) into a core list item.
        /// </summary>
        /// <param name="_targetListItem">Value to convert.</param>
        /// <returns>Converted item.</returns>
        object ConvertBack(object _targetListItem);
    }
}
