/*
 * Event data carrying the key of a single changed item, fixed at construction.
 */
using System;

namespace Selrodex.Core
{
	public class ItemChangedEventArgs<TItemKey> : EventArgs
	{
		#region Member Data
		private readonly TItemKey m_ItemKey;
		#endregion

		#region Constructors

		public ItemChangedEventArgs(TItemKey _itemKey)
		{
			m_ItemKey = _itemKey;
		}
		#endregion

		public TItemKey ItemKey => m_ItemKey;
	}
}
