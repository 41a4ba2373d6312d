/*
 * Reports the world as changing whenever any wrapped provider does, and raises its own event only
 * when that combined value flips. It subscribes to each provider's event on construction and
 * unsubscribes in Dispose.
 */
using System;
using System.Linq;

namespace Selrodex.Core
{
	public sealed class CombinedIsWorldChangingProvider : IIsWorldChangingProvider, IDisposable
	{
		public bool IsWorldChanging { get; private set; }

		public CombinedIsWorldChangingProvider( params IIsWorldChangingProvider[] _providers )
		{
			if( _providers == null )
				_providers = Array.Empty<IIsWorldChangingProvider>();

			m_Providers = _providers;
			foreach( var provider in m_Providers )
				provider.IsWorldChangingChanged += Provider_IsWorldChangingChanged;

			// Seeds the combined value from the providers' current state; with no providers it
			// stays false. An event raised here reaches no handler, because nothing can have
			// subscribed yet.
			UpdateIsWorldChanging();
		}

		public void Dispose()
		{
			foreach( var provider in m_Providers )
				provider.IsWorldChangingChanged -= Provider_IsWorldChangingChanged;
		}

		public event EventHandler<NewValueEventArgs<bool>> IsWorldChangingChanged;
		private void OnIsWorldChangingChanged( NewValueEventArgs<bool> _eventArgs ) =>
			IsWorldChangingChanged?.Invoke( this, _eventArgs );

		private void Provider_IsWorldChangingChanged( object _sender, NewValueEventArgs<bool> _eventArgs ) =>
			UpdateIsWorldChanging(); // No need to cross check _eventArgs.NewValue and IsWorldChanging, it will be false due to order change.

		private void UpdateIsWorldChanging()
		{
			bool changed = false;
			bool newValue;
			// The value is computed and stored under the lock, but the event is raised after the
			// lock is released, so handlers run without holding it.
			lock( m_Lock )
			{
				newValue = m_Providers.Any( x => x.IsWorldChanging );
				if( newValue != IsWorldChanging )
				{
					IsWorldChanging = newValue;
					changed = true;
				}
			}

			if( changed )
				OnIsWorldChangingChanged( new NewValueEventArgs<bool>( newValue ) );
		}

		private readonly IIsWorldChangingProvider[] m_Providers;
		private readonly object m_Lock = new object();
	}
}
