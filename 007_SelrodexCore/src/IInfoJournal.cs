using System;
using System.Collections.Generic;

namespace Selrodex.Core
{
    /// <summary>
    /// Defines a structure to store pieces of logged informations.
    /// Used to populate the log informations section and the properties dialog box.
    /// </summary>
    public interface IInfoJournal
    {
        /// <summary>
        /// Checks whether or not there is already an item associated with the item key.
        /// </summary>
        /// <param name="_ItemKey">Item key to the journal.</param>
        /// <returns>True if there is an item, false if there is not.</returns>
        /// <remarks>String format of the item key must be "section/subsection/itemname".</remarks>
        bool ContainsNode(string _ItemKey);

        /// <summary>
        /// Clears all journal's nodes.
        /// </summary>
        void ClearAllNodes();
        /// <summary>
        /// Removes a node from the log informations section.
        /// </summary>
        /// <param name="_ItemKey">Item key to be deleted.</param>
        void RemoveNode(string _ItemKey);

        /// <summary>
        /// Adds a category that is managed by the Info journal.
        /// </summary>
        void ManageCategory(string _category, bool _allowMultipleValues);

        /// <summary>
        /// Filename that will be used to output information journal at the emergency shutdown.
        /// </summary>
        string OutputFilename { get; set; }
        /// <summary>
        /// All categories that are managed by the journal.
        /// </summary>
        Dictionary<string, bool> ManagedCategories { get; }
        /// <summary>
        /// all the nodes names
        /// </summary>
        /// <remarks>Same as calling ToArray() on a HashKeys list.</remarks>
        string[] NodeNames { get; }
        /// <summary>
        /// Gets the InfoJournalItemNode at the given key.
        /// </summary>
        InfoJournalItemNode this[string _itemKey] { get; }

        /// <summary>
        /// Occurs when a node as changed.
        /// </summary>
        event EventHandler<ItemChangedEventArgs<string>> OneNodeChanged;
        /// <summary>
        /// Occurs when all node where cleared from the journal.
        /// </summary>
        event EventHandler<EventArgs> AllNodesChanged;
    }
}
