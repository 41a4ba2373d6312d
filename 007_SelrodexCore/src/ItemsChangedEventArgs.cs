/*
 * Event data carrying the keys of several changed items, copied into a new list so later edits to
 * the caller's list do not show.
 */
using System;
using System.Collections.Generic;

namespace Selrodex.Core
{
	public class ItemsChangedEventArgs<TItemKey> : EventArgs
	{
		#region Member Datda
		private readonly List<TItemKey> m_ItemsKeys;

		#endregion

		#region Constructors.

		public ItemsChangedEventArgs(List<TItemKey> _itemsKeys)
		{
			m_ItemsKeys = new List<TItemKey>(_itemsKeys);
		}

		#endregion
		public List<TItemKey> ItemsKeys => m_ItemsKeys;
	}
}
