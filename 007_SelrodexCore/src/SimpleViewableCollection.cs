using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Data;


namespace Selrodex.Core
{
    /// <summary>
    /// A simple observable and viewable collection
    /// </summary>
    public class SimpleViewableCollection<T> : ObservableCollection<T>
    {
        /// <summary>
        /// Created lazily on first access to View, so collections that are never bound pay no view
        /// cost.
        /// </summary>
        private ListCollectionView m_View = null;
        public SimpleViewableCollection()
        {
            // nothing here
        }

        public SimpleViewableCollection(IEnumerable<T> _collection) : base(_collection)
        {
        }

        public SimpleViewableCollection(List<T> _list) : base(_list)
        {
        }

        /// <summary>
        /// Get the current viewable list
        /// Applies filtering, grouping and sorting
        /// </summary>
        public ListCollectionView View
        {
            get
            {
                // The same view instance is returned every time, so filter, sort and grouping set
                // on it persist for the life of the collection.
                return m_View ?? (m_View = new ListCollectionView(this));
            }
        }

        /// <summary>
        /// Remove all the current data
        /// </summary>
        public void RemoveAll()
        {
            // Removes one item at a time so each removal raises its own change notification,
            // unlike Clear which raises a single reset.
            while (Count > 0)
            {
                RemoveAt(0);
            }
        }
    }
}
