using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;

namespace Selrodex.Core
{


    /// <summary>
    /// This is an ObservableCollection based on Collection which also directly exposes a ListCollectionView through the View property so that you don't need to use CollectionViewSource in XAML.
    /// </summary>
    /// <typeparam name="T">Item type to create the collection from</typeparam>
    public class ViewableCollection<T> : Collection<T>, INotifyCollectionChanged, INotifyPropertyChanged
    {
        #region Private Fields

        /// <summary>
        /// Created lazily on first read of View, so collections that are never bound do not pay for
        /// a view.
        /// </summary>
        private ListCollectionView m_View = null;
        /// <summary>
        /// Counts nested event dispatches; while above zero, modifications are checked by
        /// CheckReentrancy.
        /// </summary>
        private SimpleMonitor m_Monitor = new SimpleMonitor();

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of ObservableCollection class.
        /// </summary>
        public ViewableCollection()
        {
        }

        /// <summary>
        /// Creates a new instance of ObservableCollection class that contains elements copied from the specified collection.
        /// </summary>
        /// <param name="_collection">collection: The collection from which the elements are copied.</param>
        /// <exception cref="System.ArgumentNullException">The collection parameter cannot be null.</exception>
        public ViewableCollection(IEnumerable<T> _collection)
        {
            if (_collection == null)
            {
                // The wrapped constructor is empty by default, so the items are copied in
                // afterwards.
                throw new ArgumentNullException("_collection");
            }

            CopyFrom(_collection);
        }

        /// <summary>
        /// Creates a new instance of ObservableCollection class
        /// that contains elements copied from the specified list
        /// </summary>
        /// <param name="_list">list: The list from which the elements are copied.</param>
        /// <exception cref="System.ArgumentNullException">The collection parameter cannot be null.</exception>
        public ViewableCollection(List<T> _list)
            : base(_list != null ? new List<T>(_list.Count) : _list)
        {
            // A null list reaches the base constructor, which throws, so CopyFrom never sees null
            // here.
            CopyFrom(_list);
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Returns a ListCollectionView ready to use in the View (ex. ListView)
        /// </summary>
        public ListCollectionView View
        {
            get
            {
                if (m_View == null)
                {
                    // The view registers as a CollectionChanged listener, so after creation it
                    // counts as a handler during reentrancy checks and range events.
                    m_View = new ListCollectionView(this);
                }

                return m_View;
            }
        }

        /// <summary>
        /// Move the item at the old index to the new index
        /// </summary>
        /// <param name="_oldIndex">The old position index of the item</param>
        /// <param name="_newIndex">The new position index of the item</param>
        public void Move(int _oldIndex, int _newIndex)
        {
            // Goes through the virtual MoveItem, so subclasses overriding it also change Move.
            MoveItem(_oldIndex, _newIndex);
        }

        /// <summary>
        /// Removes all the items from the collection.
        /// </summary>
        public void RemoveAll()
        {
            // Removing one at a time raises a separate Remove event per item, unlike Clear, which
            // raises one Reset.
            while (Count > 0)
            {
                RemoveAt(0);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Adds the elements of the specified collection to the end of the ObservableCollection(Of T).
        /// </summary>
        /// <param name="_collection">collection: The collection whose elements should be added to the end of the ObservableCollection(Of T). The collection itself cannot be null, but it can contain elements that are null, if type T is a reference type.</param>
        /// <exception cref="System.ArgumentNullException">_collection is null.</exception>
        public void AddRange(IEnumerable<T> _collection)
        {
            if (_collection == null)
            {
                throw new ArgumentNullException("_collection");
            }

            // Checked before any item is added, so a rejected reentrant call leaves the collection
            // unchanged.
            CheckReentrancy();

            // Captured before adding; it is the starting index reported in the Add event.
            int index = Items.Count;

            // Materialized once so a lazy or single-use sequence is enumerated only once and the
            // event lists exactly the items added.
            var itemsAdded = _collection.ToArray();
            foreach (var item in itemsAdded)
            {
                // Writes to the inner list directly so InsertItem does not raise one event per
                // item.
                Items.Add(item);
            }

            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));

            // Raised even when the input is empty, giving an Add event with no items.
            OnCollectionRangeChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, itemsAdded, index));
        }

        /// <summary>
        /// Remove the elements of a specified collection from the ObservableCollection(Of T).
        /// </summary>
        /// <param name="_collection">collection: The collection whose elements should be removed from the ObservableCollection(Of T). The collection itself cannot be null, but it can contain elements that are null, if type T is a reference type.</param>
        /// <returns>Number of items removed.</returns>
        /// <exception cref="System.ArgumentNullException">_collection is null.</exception>
        public int RemoveItems(IEnumerable<T> _collection)
        {
            if (_collection == null)
            {
                throw new ArgumentNullException("_collection");
            }

            CheckReentrancy();

            // Copied first, so the argument may be this collection itself without being changed
            // during the loop.
            List<T> itemsRemoved = new List<T>(_collection);
            int count = itemsRemoved.Count;

            int i = 0;
            while (i < count)
            {
                // Removes only the first equal item per entry; a duplicate in the input removes
                // one more occurrence.
                if (Items.Remove(itemsRemoved[i]))
                {
                    ++i;
                    continue;
                }

                // Entries not found are dropped so that the event lists only items that were
                // really removed and count matches it.
                itemsRemoved.RemoveAt(i);
                --count;
            }

            if (count > 0)
            {
                OnPropertyChanged(new PropertyChangedEventArgs("Count"));
                OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));

                // The Remove event carries no index because removed items may be scattered across
                // the list.
                OnCollectionRangeChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, itemsRemoved.ToArray()));
            }

            return count;
        }

        /// <summary>
        /// Remove a range of elements starting at specified position from the ObservableCollection(Of T).
        /// </summary>
        /// <param name="_startIndex">Index of first element to remove.</param>
        /// <param name="_length">Number of items to remove.</param>
        /// <returns>Number of items removed.</returns>
        public int RemoveRange(int _startIndex, int _length)
        {
            int count = Items.Count;

            // Checked even when the length is zero or negative, so an empty collection always
            // throws here.
            if (_startIndex < 0 || _startIndex >= count)
            {
                throw new ArgumentOutOfRangeException("_startIndex");
            }

            int removeCount = 0;
            if (_length > 0)
            {
                CheckReentrancy();

                // Clamps to the end of the list; for example 10 items, start 7, length 5 removes
                // 3.
                removeCount = Math.Min(count - _startIndex, _length);

                T[] itemsRemoved = new T[removeCount];
                for (int i = 0; i < removeCount; ++i)
                {
                    // Get item to be removed
                    itemsRemoved[i] = Items[_startIndex];

                    // Remove it from the collection
                    Items.RemoveAt(_startIndex);
                }

                OnPropertyChanged(new PropertyChangedEventArgs("Count"));
                OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));

                // No index is passed, so listeners that need the removed items' position do not
                // get it from this event.
                OnCollectionRangeChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, itemsRemoved));
            }

            return removeCount;
        }
        #endregion

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region INotifyCollectionChanged Members
        public event NotifyCollectionChangedEventHandler CollectionChanged;
        #endregion

        #region Overrided Methods
        /// <summary>
        /// Called by base class Collection(Of T) when the list is being cleared;
        /// raises a CollectionChanged event to any listeners.
        /// </summary>
        protected override void ClearItems()
        {
            // Reentrancy is checked before clearing so a rejected call leaves the items in place.
            CheckReentrancy();
            base.ClearItems();

            OnPropertyChanged("Count");
            OnPropertyChanged("Item[]");

            // One Reset event is raised instead of a Remove per item.
            OnCollectionReset();
        }

        /// <summary>
        /// Called by base class Collection(Of T) when an item is removed from list;
        /// raises a CollectionChanged event to any listeners.
        /// </summary>
        protected override void RemoveItem(int _index)
        {
            CheckReentrancy();

            // Read before removal because the event must report the removed item.
            T item = base[_index];
            base.RemoveItem(_index);

            OnPropertyChanged("Count");
            OnPropertyChanged("Item[]");

            OnCollectionChanged(NotifyCollectionChangedAction.Remove, item, _index);
        }
        /// <summary>
        /// Called by base class Collection(Of T) when an item is added to list;
        /// raises a CollectionChanged event to any listeners.
        /// </summary>
        protected override void InsertItem(int _index, T _item)
        {
            CheckReentrancy();
            base.InsertItem(_index, _item);

            OnPropertyChanged("Count");
            OnPropertyChanged("Item[]");

            OnCollectionChanged(NotifyCollectionChangedAction.Add, _item, _index);
        }
        /// <summary>
        /// Called by base class Collection(Of T) when an item is set in list;
        /// raises a CollectionChanged event to any listeners.
        /// </summary>
        protected override void SetItem(int _index, T _item)
        {
            CheckReentrancy();


            // The replaced item is kept to report as the old item in the Replace event.
            T item = base[_index];
            base.SetItem(_index, _item);

            // Count does not change on replace, so only the indexer change is raised.
            OnPropertyChanged("Item[]");

            OnCollectionChanged(NotifyCollectionChangedAction.Replace, item, _item, _index);
        }

        /// <summary>
        /// Called by base class Collection(Of T) when an item is to be moved within the list;
        /// raises a CollectionChanged event to any listeners.
        /// </summary>
        protected virtual void MoveItem(int _oldIndex, int _newIndex)
        {
            CheckReentrancy();

            T item = base[_oldIndex];
            // Uses the base operations directly so no separate Remove and Add events are raised,
            // only the Move.
            base.RemoveItem(_oldIndex);
            base.InsertItem(_newIndex, item);

            OnPropertyChanged("Item[]");

            // The new index comes before the old one, matching the event args constructor for a
            // move.
            OnCollectionChanged(NotifyCollectionChangedAction.Move, item, _newIndex, _oldIndex);
        }

        /// <summary>
        /// Raises the PropertyChanged event with the provided arguments.
        /// </summary>
        /// <param name="_eventArgs">event args</param>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs _eventArgs)
        {
            PropertyChanged?.Invoke(this, _eventArgs);
        }

        /// <summary>
        /// Raise CollectionChanged event to any listeners.
        /// Properties/methods modifying this ObservableCollection will raise
        /// a collection changed event through this virtual method.
        /// </summary>
        protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs _eventArgs)
        {
            var collectionChangedHandler = CollectionChanged;
            if (collectionChangedHandler != null)
            {
                // Handlers that modify the collection during this call are rejected when there is
                // more than one listener.
                using (BlockReentrancy())
                {
                    collectionChangedHandler(this, _eventArgs);
                }
            }
        }
        /// <summary>
        /// Raise CollectionChanged event to any listeners.
        /// Properties/methods modifying this ObservableCollection will raise
        /// a collection changed event through this virtual method.
        /// </summary>
        protected virtual void OnCollectionRangeChanged(NotifyCollectionChangedEventArgs _eventArgs)
        {
            var collectionChangedHandler = CollectionChanged;
            if (collectionChangedHandler != null)
            {
                using (BlockReentrancy())
                {
                    // Handlers are called one by one because a CollectionView cannot accept
                    // multi-item change events and must refresh instead.
                    Delegate[] delegates = collectionChangedHandler.GetInvocationList();
                    foreach (NotifyCollectionChangedEventHandler eventHandler in delegates)
                    {
                        CollectionView collectionView = eventHandler.Target as CollectionView;
                        if (collectionView != null)
                        {
                            // A refresh rebuilds the view from the whole list, so the range event
                            // args are not given to it.
                            collectionView.Refresh();
                        }
                        else
                        {
                            eventHandler(this, _eventArgs);
                        }
                    }
                }
            }
        }


        #endregion

        #region Protected members

        /// <summary>
        /// Disallow reetrant attempts to change this collection.
        /// </summary>
        /// <returns>IDisposable object that can be used to dispose of the object.</returns>
        protected IDisposable BlockReentrancy()
        {
            m_Monitor.Enter();
            // Returned so callers write using(...), making Dispose undo this Enter even when a
            // handler throws.
            return m_Monitor;
        }

        /// <summary>
        /// Check and assert for reentrant attempts to change this collection.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">If there is a reentrancy situation.</exception>
        protected void CheckReentrancy()
        {
            if (m_Monitor.Busy)
            {
                // we can allow changes if there's only one listener - the problem
                // only arises if reentrant changes make the original event args
                // invalid for later listeners.  This keeps existing code working
                // (e.g. Selector.SelectedItems).
                if ((CollectionChanged != null) && (CollectionChanged.GetInvocationList().Length > 1))
                {
                    throw new InvalidOperationException("ObservableCollectionReentrancyNotAllowed");
                }
            }
        }

        /// <summary>
        /// Helper to raise a PropertyChanged event.
        /// </summary>
        protected void OnPropertyChanged(string _propertyName)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(_propertyName));
        }
        /// <summary>
        /// Helper to raise CollectionChanged event to any listeners
        /// </summary>
        protected void OnCollectionChanged(NotifyCollectionChangedAction _action, object _item, int _index)
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(_action, _item, _index));
        }

        /// <summary>
        /// Helper to raise CollectionChanged event to any listeners
        /// </summary>
        protected void OnCollectionChanged(NotifyCollectionChangedAction _action, object _item, int _index, int _oldIndex)
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(_action, _item, _index, _oldIndex));
        }

        /// <summary>
        /// Helper to raise CollectionChanged event to any listeners
        /// </summary>
        protected void OnCollectionChanged(NotifyCollectionChangedAction _action, object _oldItem, object _newItem, int _index)
        {
            // The event args constructor takes the new item before the old one, so the order is
            // swapped from this method's parameters.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(_action, _newItem, _oldItem, _index));
        }

        /// <summary>
        /// Helper to raise CollectionChanged event to any listeners
        /// </summary>
        protected void OnCollectionReset()
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
        #endregion

        #region Private Methods
        private void CopyFrom(IEnumerable<T> _collection)
        {
            IList<T> items = Items;
            // Items is never null in the base class and both constructors reject a null source, so
            // this check does not fire in practice.
            if (_collection != null && items != null)
            {
                using (IEnumerator<T> enumerator = _collection.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        // Adds to the inner list directly, so no events are raised while the
                        // constructor fills the collection.
                        items.Add(enumerator.Current);
                    }
                }
            }
        }
        #endregion

        #region SimpleMonitor Class
        /// <summary>
        /// Simple block class that guards against reentrant calls, which is often an error when a collection is changed.
        /// </summary>
        private class SimpleMonitor : IDisposable
        {
            /// <summary>
            /// A counter rather than a flag, so nested dispatches keep the collection busy until
            /// the outermost one ends.
            /// </summary>
            private int m_BusyCount;

            public bool Busy
            {
                get
                {
                    return m_BusyCount > 0;
                }
            }

            public void Enter()
            {
                m_BusyCount++;
            }

            public void Dispose()
            {
                // Each Dispose must pair with one Enter; an extra call would make the count
                // negative and never busy again.
                m_BusyCount--;
            }
        }
        #endregion 
    }
}
