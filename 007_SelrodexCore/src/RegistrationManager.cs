using System;
using System.Collections.Generic;
using System.Linq;

namespace Selrodex.Core
{
    /// <summary>
    /// Collection of items with a registration token.
    /// 
    /// To use the register needs the following:
    /// - holding a reference to the this container via some property or other means 
    /// - IsInitializing that instructs the register that it needs to delay item registration and unregistration.
    ///i.e. setting IsInitializing property to true before the start of initialization of a set of items
    /// - setting IsInitializing if false after the initialization of set of items is completed.
    /// - setting IsInitializing to true and back to false again after initialization of a set of items is completed if new items need to be added or removed.
    /// </summary>
    public class RegistrationManager<T> where T : class
    {
        private bool m_IsInitializing = false;
        private readonly List<RegisteredItem<T>> m_InitializingRegisteredItems = new List<RegisteredItem<T>>();
        /// <summary>
        /// Never modified in place; each change builds a new array and dictionary. A reference read
        /// from RegisteredItems or RegisteredItemFinder therefore stays a stable snapshot without
        /// locking.
        /// </summary>
        private RegisteredItem<T>[] m_RegisteredItems = new RegisteredItem<T>[0];
        private Dictionary<Token, RegisteredItem<T>> m_RegisteredItemFinder = new Dictionary<Token, RegisteredItem<T>>();
        private readonly object m_RegisteredItemsLock = new object();

        public RegisteredItem<T>[] RegisteredItems => m_RegisteredItems;

        public Dictionary<Token, RegisteredItem<T>> RegisteredItemFinder => m_RegisteredItemFinder;

        /// <summary>
        /// Records initializing registered elements.
        ///
        /// This property should be used when a bulk of items need to be added or removed in a single pass.
        /// e.g.
        /// registrationManager.IsInitializing = true;
        /// Add item A;
        /// Remove item B;
        /// registrationManager.IsInitializing = false;
        /// </summary>
        public bool IsInitializing
        {
            get => m_IsInitializing;
            set
            {
                // Only the true-to-false change does work. Pending items are appended after
                // existing ones in registration order, with one array and dictionary rebuild for
                // the whole batch.
                if ( value != m_IsInitializing )
                {
                    if ( !value )
                    {
                        lock ( m_RegisteredItemsLock )
                        {
                            if ( m_InitializingRegisteredItems.Any() )
                            {
                                int count = m_RegisteredItems.Length;
                                RegisteredItem<T>[] registeredItems = new RegisteredItem<T>[count + m_InitializingRegisteredItems.Count];

                                if ( m_RegisteredItems.Length > 0 )
                                {
                                    Array.Copy( m_RegisteredItems, registeredItems, count );
                                }

                                m_InitializingRegisteredItems.CopyTo( registeredItems, count );

                                m_InitializingRegisteredItems.Clear();

                                m_RegisteredItems = registeredItems;
                                m_RegisteredItemFinder = m_RegisteredItems.ToDictionary( x => x.Token );
                            }

                            m_IsInitializing = false;
                        }
                    }

                    // The flag is cleared only after the flush, inside the same setter call.
                    m_IsInitializing = value;
                }
            }
        }

        /// <summary>
        /// Registers a item to this RegistrationManager and returns the ItemRegisteredToken.
        /// </summary>
        public Token Register( T _item )
        {
            if ( _item == null )
                throw new ArgumentNullException( nameof(_item) );

            lock ( m_RegisteredItemsLock )
            {
                // The token is created under the lock and returned even when the item is still
                // pending.
                Token token = Token.Create();
                RegisteredItem<T> item = new RegisteredItem<T>( token, _item );

                // Pending items are absent from RegisteredItems and RegisteredItemFinder until
                // IsInitializing returns to false.
                if ( m_IsInitializing )
                {
                    m_InitializingRegisteredItems.Add( item );
                }
                else
                {
                    int count = m_RegisteredItems.Length;
                    RegisteredItem<T>[] registeredItems = new RegisteredItem<T>[count + 1];

                    Array.Copy( m_RegisteredItems, registeredItems, count );
                    registeredItems[ count ] = item;

                    m_RegisteredItems = registeredItems;
                    m_RegisteredItemFinder = m_RegisteredItems.ToDictionary( x => x.Token );
                }

                return token;
            }
        }

        /// <summary>
        /// Unregisters a item from this registrationManager using its registrationToken.
        /// </summary>
        /// <param name="_token">ItemRegisteredToken initially obtain at the item registration.</param>
        public void Unregister( Token _token )
        {
            // An invalid token throws. A valid but unknown token does nothing.
            if ( !_token.IsValid() )
            {
                throw new ArgumentException( "The token must be valid to unregister an item.", nameof(_token ));
            }

            lock ( m_RegisteredItemsLock )
            {
                // Live items are searched first. The pending batch is searched only when the token
                // is not live.
                int index = Array.FindIndex( m_RegisteredItems, x => x.Token == _token );
                if ( index >= 0 )
                {
                    int count = m_RegisteredItems.Length;
                    // Example: removing index 1 of 4 copies element 0, then elements 2..3 into
                    // slots 1..2.
                    RegisteredItem<T>[] registeredItems = new RegisteredItem<T>[ count - 1 ];

                    if ( index > 0 )
                    {
                        Array.Copy( m_RegisteredItems, 0, registeredItems, 0, index );
                    }

                    if ( index < count - 1 )
                    {
                        Array.Copy( m_RegisteredItems, index + 1, registeredItems, index, count - index - 1 );
                    }

                    m_RegisteredItems = registeredItems;
                    m_RegisteredItemFinder = m_RegisteredItems.ToDictionary( x => x.Token );
                }
                else
                {
                    m_InitializingRegisteredItems.RemoveAll( x => x.Token == _token );
                }
            }
        }
    }
}
