/*
 * Records which entries are currently held so they can be released together. Acquisition code adds
 * each entry right after its lock is obtained. Unlock walks the entries from last to first,
 * releases each one according to its lock type, and empties the record. Because a cookie is a
 * struct, changes only persist when it is passed by ref or stored back. IsActive means at least
 * one entry is recorded.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Selrodex.Core
{
	public struct MultipleLockCookie
	{
		/// <summary>
		/// Set by MultipleLock.TryLock when it absorbs an interrupt. Unlock leaves this flag as it
		/// is; only replacing the cookie resets it.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool m_IsPreviousLockInterrupted;

		private MultipleLockObjectEntries m_ObjectEntries;

		public bool IsActive
		{
			get { return m_ObjectEntries.Count > 0; }
		}

		public bool IsPreviousLockInterrupted
		{
			get { return m_IsPreviousLockInterrupted; }
			set { m_IsPreviousLockInterrupted = value; }
		}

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
		/// Releasing newest first exits the locks in the reverse of the order they were entered.
		/// Clear then empties the record, which makes IsActive false.
		/// </summary>
		internal void Unlock()
		{
			// Important: We release in reverse order.
			for (int _entryIndex = m_ObjectEntries.Count - 1; _entryIndex >= 0; _entryIndex--)
			{
				InternalUnlock(this[_entryIndex]);
			}

			m_ObjectEntries.Clear();

			Debug.Assert(m_ObjectEntries.Count == 0);
		}

		private static void InternalUnlock(MultipleLockObjectEntry _objectEntry)
		{
			switch (_objectEntry.LockType)
			{
				case MultipleLockType.MonitorLock:
				{
					System.Threading.Monitor.Exit(_objectEntry.Instance);

					break;
				}

				case MultipleLockType.ExclusiveLock:
				{
					// Mirrors acquisition: an instance without IExclusiveLock was taken through
					// its monitor, so it is exited the same way.
					IExclusiveLock _iExclusiveLock = _objectEntry.Instance as IExclusiveLock;
					if (_iExclusiveLock != null)
					{
						_iExclusiveLock.ReleaseLock();
					}
					else System.Threading.Monitor.Exit(_objectEntry.Instance);  // This code path should not happen.

					break;
				}

				case MultipleLockType.ReaderLock:
				{
					IReaderLock _iReaderLock = _objectEntry.Instance as IReaderLock;
					if (_iReaderLock != null)
					{
						_iReaderLock.ReleaseReaderLock();
					}
					else
					{
						// Acquisition throws for an instance that is neither IReaderLock nor
						// ReaderWriterLockSlim, so no such entry can be recorded.
						System.Threading.ReaderWriterLockSlim _readerWriterLockSlim = _objectEntry.Instance as System.Threading.ReaderWriterLockSlim;
						if (_readerWriterLockSlim != null)
						{
							_readerWriterLockSlim.ExitReadLock();
						}
						// This code path should not happen.
					}

					break;
				}

				case MultipleLockType.WriterLock:
				{
					IWriterLock _iWriterLock = _objectEntry.Instance as IWriterLock;
					if (_iWriterLock != null)
					{
						_iWriterLock.ReleaseWriterLock();
					}
					else
					{
						System.Threading.ReaderWriterLockSlim _readerWriterLockSlim = _objectEntry.Instance as System.Threading.ReaderWriterLockSlim;
						if (_readerWriterLockSlim != null)
						{
							_readerWriterLockSlim.ExitWriteLock();
						}
						// This code path should not happen.
					}

					break;
				}

				default: throw new ArgumentException("Invalid multiple lock state.");
			}
		}
	}
}
