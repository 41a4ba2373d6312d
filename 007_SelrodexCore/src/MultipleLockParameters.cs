/*
 * Describes one lock request: the entries to lock, a timeout in milliseconds, and whether an
 * interrupt during acquisition is absorbed. MultipleLock.TryLock reads it. For query entries,
 * InternalTryLock derives empty copies through CloneEmpty and fills them with the queried objects.
 * Entries use the same inline-then-list store as cookies, so a copy of this struct shares any list
 * created for more than three entries.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Selrodex.Core
{
	public struct MultipleLockParameters
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool m_UseSafeLock;
		
		/// <summary>
		/// The default of 0 means a single attempt without waiting; -1 means no limit.
		/// </summary>
		private int m_MillisecondTimeout;

		private MultipleLockObjectEntries m_ObjectEntries;

		/// <summary>
		/// Every constructor chains to this() so all fields are zeroed before properties and
		/// methods are used, as a struct constructor requires. The timeout is validated before any
		/// entry is added. Overloads without a lock type use MonitorLock.
		/// </summary>
		public MultipleLockParameters(object _object, int _millisecondsTimeout)
			: this()
		{
			Timeout = _millisecondsTimeout;
			Add(_object, MultipleLockType.MonitorLock);
		}

		public MultipleLockParameters(object _object, MultipleLockType _lockType, int _millisecondsTimeout)
			: this()
		{
			Timeout = _millisecondsTimeout;
			Add(_object, _lockType);
		}

		public MultipleLockParameters(object _object1, object _object2, MultipleLockType _lockType, int _millisecondsTimeout)
			: this()
		{
			Timeout = _millisecondsTimeout;
			Add(_object1, _lockType);
			Add(_object2, _lockType);
		}

		public MultipleLockParameters(object _object1, object _object2, object _object3, MultipleLockType _lockType, int _millisecondsTimeout)
			: this()
		{
			Timeout = _millisecondsTimeout;
			Add(_object1, _lockType);
			Add(_object2, _lockType);
			Add(_object3, _lockType);
		}

		public MultipleLockParameters(MultipleLockObjectEntry _objectEntry, int _millisecondsTimeout)
			: this()
		{
			Timeout = _millisecondsTimeout;
			Add(_objectEntry);
		}

		public MultipleLockParameters(MultipleLockObjectEntry _objectEntry1, MultipleLockObjectEntry _objectEntry2, int _millisecondsTimeout)
			: this()
		{
			Timeout = _millisecondsTimeout;
			Add(_objectEntry1);
			Add(_objectEntry2);
		}

		public MultipleLockParameters(MultipleLockObjectEntry _objectEntry1, MultipleLockObjectEntry _objectEntry2, MultipleLockObjectEntry _objectEntry3, int _millisecondsTimeout)
			: this()
		{
			Timeout = _millisecondsTimeout;
			Add(_objectEntry1);
			Add(_objectEntry2);
			Add(_objectEntry3);
		}

		public MultipleLockParameters(MultipleLockObjectEntry[] _objectEntries, int _millisecondsTimeout)
			: this()
		{
			Timeout = _millisecondsTimeout;
			AddRange(_objectEntries);
		}

		public MultipleLockParameters(IEnumerable<MultipleLockObjectEntry> _objectEntries, int _millisecondsTimeout)
			: this()
		{
			Timeout = _millisecondsTimeout;
			AddRange(_objectEntries);
		}

		/// <summary>
		/// These overloads also set UseSafeLock, which only matters when MultipleLock.TryLock
		/// catches a ThreadInterruptedException.
		/// </summary>
		public MultipleLockParameters(object _object, int _millisecondsTimeout, bool _useSafeLock)
			: this()
		{
			Timeout = _millisecondsTimeout;
			UseSafeLock = _useSafeLock;
			Add(_object, MultipleLockType.MonitorLock);
		}

		public MultipleLockParameters(object _object, MultipleLockType _lockType, int _millisecondsTimeout, bool _useSafeLock)
			: this()
		{
			Timeout = _millisecondsTimeout;
			UseSafeLock = _useSafeLock;
			Add(_object, _lockType);
		}

		public MultipleLockParameters(object _object1, object _object2, MultipleLockType _lockType, int _millisecondsTimeout, bool _useSafeLock)
			: this()
		{
			Timeout = _millisecondsTimeout;
			UseSafeLock = _useSafeLock;
			Add(_object1, _lockType);
			Add(_object2, _lockType);
		}

		public MultipleLockParameters(object _object1, object _object2, object _object3, MultipleLockType _lockType, int _millisecondsTimeout, bool _useSafeLock)
			: this()
		{
			Timeout = _millisecondsTimeout;
			UseSafeLock = _useSafeLock;
			Add(_object1, _lockType);
			Add(_object2, _lockType);
			Add(_object3, _lockType);
		}

		public MultipleLockParameters(MultipleLockObjectEntry _objectEntry, int _millisecondsTimeout, bool _useSafeLock)
			: this()
		{
			Timeout = _millisecondsTimeout;
			UseSafeLock = _useSafeLock;
			Add(_objectEntry);
		}

		public MultipleLockParameters(MultipleLockObjectEntry _objectEntry1, MultipleLockObjectEntry _objectEntry2, int _millisecondsTimeout, bool _useSafeLock)
			: this()
		{
			Timeout = _millisecondsTimeout;
			UseSafeLock = _useSafeLock;
			Add(_objectEntry1);
			Add(_objectEntry2);
		}

		public MultipleLockParameters(MultipleLockObjectEntry _objectEntry1, MultipleLockObjectEntry _objectEntry2, MultipleLockObjectEntry _objectEntry3, int _millisecondsTimeout, bool _useSafeLock)
			: this()
		{
			Timeout = _millisecondsTimeout;
			UseSafeLock = _useSafeLock;
			Add(_objectEntry1);
			Add(_objectEntry2);
			Add(_objectEntry3);
		}

		public MultipleLockParameters(MultipleLockObjectEntry[] _objectEntries, int _millisecondsTimeout, bool _useSafeLock)
			: this()
		{
			Timeout = _millisecondsTimeout;
			UseSafeLock = _useSafeLock;
			AddRange(_objectEntries);
		}

		public MultipleLockParameters(IEnumerable<MultipleLockObjectEntry> _objectEntries, int _millisecondsTimeout, bool _useSafeLock)
			: this()
		{
			Timeout = _millisecondsTimeout;
			UseSafeLock = _useSafeLock;
			AddRange(_objectEntries);
		}

		/// <summary>
		/// When true, TryLock releases what it holds on ThreadInterruptedException and retries
		/// instead of rethrowing.
		/// </summary>
		public bool UseSafeLock
		{
			get { return m_UseSafeLock; }
			set { m_UseSafeLock = value; }
		}

		public int Timeout
		{
			get { return m_MillisecondTimeout; }
			set
			{
				// Example: -1, 0 and 500 are accepted, while -5 throws ArgumentException. Every
				// constructor assigns through this setter, so every constructor applies the check.
				if (value != -1 && value < 0)
					throw new System.ArgumentException("The timeout value is not valid.");

				m_MillisecondTimeout = value;
			}
		}

		/// <summary>
		/// An entry whose object is null is dropped without error by the underlying store.
		/// </summary>
		public void Add(object _object, MultipleLockType _lockType)
		{
			m_ObjectEntries.Add(_object, _lockType);
		}

		public void Add(MultipleLockObjectEntry _objectEntry)
		{
			m_ObjectEntries.Add(_objectEntry);
		}

		public void AddRange(IEnumerable<MultipleLockObjectEntry> _objectEntries)
		{
			m_ObjectEntries.AddRange(_objectEntries);
		}

		internal MultipleLockObjectEntry this[int _index]
		{
			get { return m_ObjectEntries[_index]; }
		}

		internal int Count
		{
			get { return m_ObjectEntries.Count; }
		}

		/// <summary>
		/// The null array reaches AddRange, which ignores null. The copy therefore has no entries
		/// but keeps Timeout and UseSafeLock for the nested pass.
		/// </summary>
		internal MultipleLockParameters CloneEmpty()
		{
			return new MultipleLockParameters((MultipleLockObjectEntry[])null, Timeout, UseSafeLock);
		}
	}
}
