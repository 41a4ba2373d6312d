/*
 * Acquires locks on several objects as one unit, with monitor, exclusive, reader or writer
 * semantics chosen per entry, and holds them until they are released. Entries are collected in a
 * MultipleLockParameters. TryLock walks them in order and records every lock it obtains in a
 * MultipleLockCookie. When more than one lock is involved, each attempt waits only a short,
 * growing slice of time. Any miss releases everything held so far and the whole set is tried
 * again, so threads taking the same objects in different orders do not block each other forever.
 * The instance keeps the resulting cookie until Unlock or Detach.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Selrodex.Core
{
	/// <summary>
	/// Owns one parameter set and at most one active cookie. Locking while already locked, or
	/// unlocking while not locked, throws InvalidOperationException.
	/// </summary>
	public sealed class MultipleLock
	{
		/// <summary>
		/// Outcome of one pass of InternalTryLock. Fail means the overall timeout is used up,
		/// WaitAndRetry means a lock was missed while time remained, and Completed means every
		/// entry is held.
		/// </summary>
		private enum TryLockResult
		{
			Fail                    = 0,
			WaitAndRetry            = 1,
			Completed               = 2,
		}

		private MultipleLockCookie m_LockCookie;
		/// <summary>
		/// Timeout keeps its default of 0 until TryLock writes the caller's value just before each
		/// attempt.
		/// </summary>
		private MultipleLockParameters m_LockParameters = new MultipleLockParameters();

		/// <summary>
		/// Every constructor only fills the parameter set. When _initialyLocked is true it then
		/// calls Lock(), which waits without any timeout. Null objects are dropped by the entry
		/// store rather than rejected.
		/// </summary>
		public MultipleLock(object _object, bool _initialyLocked)
		{
			m_LockParameters.Add(_object, MultipleLockType.MonitorLock);

			if (_initialyLocked)
				Lock();
		}

		public MultipleLock(object _object, MultipleLockType _lockType, bool _initialyLocked)
		{
			m_LockParameters.Add(_object, _lockType);

			if (_initialyLocked)
				Lock();
		}

		public MultipleLock(object _object1, object _object2, MultipleLockType _lockType, bool _initialyLocked)
		{
			m_LockParameters.Add(_object1, _lockType);
			m_LockParameters.Add(_object2, _lockType);

			if (_initialyLocked)
				Lock();
		}

		public MultipleLock(object _object1, object _object2, object _object3, MultipleLockType _lockType, bool _initialyLocked)
		{
			m_LockParameters.Add(_object1, _lockType);
			m_LockParameters.Add(_object2, _lockType);
			m_LockParameters.Add(_object3, _lockType);

			if (_initialyLocked)
				Lock();
		}

		public MultipleLock(MultipleLockObjectEntry _objectEntry, bool _initialyLocked)
		{
			m_LockParameters.Add(_objectEntry);

			if (_initialyLocked)
				Lock();
		}

		public MultipleLock(MultipleLockObjectEntry _objectEntry1, MultipleLockObjectEntry _objectEntry2, bool _initialyLocked)
		{
			m_LockParameters.Add(_objectEntry1);
			m_LockParameters.Add(_objectEntry2);

			if (_initialyLocked)
				Lock();
		}

		public MultipleLock(MultipleLockObjectEntry _objectEntry1, MultipleLockObjectEntry _objectEntry2, MultipleLockObjectEntry _objectEntry3, bool _initialyLocked)
		{
			m_LockParameters.Add(_objectEntry1);
			m_LockParameters.Add(_objectEntry2);
			m_LockParameters.Add(_objectEntry3);

			if (_initialyLocked)
				Lock();
		}

		public MultipleLock(MultipleLockObjectEntry[] _objectEntries, bool _initialyLocked)
		{
			m_LockParameters.AddRange(_objectEntries);

			if (_initialyLocked)
				Lock();
		}

		public MultipleLock(IEnumerable<MultipleLockObjectEntry> _objectEntries, bool _initialyLocked)
		{
			m_LockParameters.AddRange(_objectEntries);

			if (_initialyLocked)
				Lock();
		}

		/// <summary>
		/// The _useSafeLock overloads also decide whether a ThreadInterruptedException during
		/// acquisition is absorbed and retried or rethrown.
		/// </summary>
		public MultipleLock(object _object, bool _initialyLocked, bool _useSafeLock)
		{
			m_LockParameters.Add(_object, MultipleLockType.MonitorLock);
			m_LockParameters.UseSafeLock = _useSafeLock;

			if (_initialyLocked)
				Lock();
		}

		public MultipleLock(object _object, MultipleLockType _lockType, bool _initialyLocked, bool _useSafeLock)
		{
			m_LockParameters.Add(_object, _lockType);
			m_LockParameters.UseSafeLock = _useSafeLock;

			if (_initialyLocked)
				Lock();
		}

		public MultipleLock(object _object1, object _object2, MultipleLockType _lockType, bool _initialyLocked, bool _useSafeLock)
		{
			m_LockParameters.Add(_object1, _lockType);
			m_LockParameters.Add(_object2, _lockType);
			m_LockParameters.UseSafeLock = _useSafeLock;

			if (_initialyLocked)
				Lock();
		}

		public MultipleLock(object _object1, object _object2, object _object3, MultipleLockType _lockType, bool _initialyLocked, bool _useSafeLock)
		{
			m_LockParameters.Add(_object1, _lockType);
			m_LockParameters.Add(_object2, _lockType);
			m_LockParameters.Add(_object3, _lockType);
			m_LockParameters.UseSafeLock = _useSafeLock;

			if (_initialyLocked)
				Lock();
		}

		public MultipleLock(MultipleLockObjectEntry _objectEntry, bool _initialyLocked, bool _useSafeLock)
		{
			m_LockParameters.Add(_objectEntry);
			m_LockParameters.UseSafeLock = _useSafeLock;

			if (_initialyLocked)
				Lock();
		}

		public MultipleLock(MultipleLockObjectEntry _objectEntry1, MultipleLockObjectEntry _objectEntry2, bool _initialyLocked, bool _useSafeLock)
		{
			m_LockParameters.Add(_objectEntry1);
			m_LockParameters.Add(_objectEntry2);
			m_LockParameters.UseSafeLock = _useSafeLock;

			if (_initialyLocked)
				Lock();
		}

		public MultipleLock(MultipleLockObjectEntry _objectEntry1, MultipleLockObjectEntry _objectEntry2, MultipleLockObjectEntry _objectEntry3, bool _initialyLocked, bool _useSafeLock)
		{
			m_LockParameters.Add(_objectEntry1);
			m_LockParameters.Add(_objectEntry2);
			m_LockParameters.Add(_objectEntry3);
			m_LockParameters.UseSafeLock = _useSafeLock;

			if (_initialyLocked)
				Lock();
		}

		public MultipleLock(MultipleLockObjectEntry[] _objectEntries, bool _initialyLocked, bool _useSafeLock)
		{
			m_LockParameters.AddRange(_objectEntries);
			m_LockParameters.UseSafeLock = _useSafeLock;

			if (_initialyLocked)
				Lock();
		}

		public MultipleLock(IEnumerable<MultipleLockObjectEntry> _objectEntries, bool _initialyLocked, bool _useSafeLock)
		{
			m_LockParameters.AddRange(_objectEntries);
			m_LockParameters.UseSafeLock = _useSafeLock;

			if (_initialyLocked)
				Lock();
		}

		public MultipleLock(IEnumerable _objects, MultipleLockType _lockType, bool _initialyLocked, bool _useSafeLock)
		{
			foreach (object _item in _objects)
			{
				m_LockParameters.Add(new MultipleLockObjectEntry(_item, _lockType));
			}
			m_LockParameters.UseSafeLock = _useSafeLock;

			if (_initialyLocked)
				Lock();
		}

		public MultipleLock(IEnumerable _objects, MultipleLockType _lockType, bool _initialyLocked)
		{
			foreach (object _item in _objects)
			{
				m_LockParameters.Add(new MultipleLockObjectEntry(_item, _lockType));
			}
			m_LockParameters.UseSafeLock = false;
			if (_initialyLocked)
				Lock();
		}

		public bool IsLocked
		{
			get { return m_LockCookie.IsActive; }
		}

		public bool UseSafeLock
		{
			get { return m_LockParameters.UseSafeLock; }
			set { m_LockParameters.UseSafeLock = value; }
		}

		/// <summary>
		/// True when an interrupt hit an attempt that then continued under UseSafeLock. The flag
		/// lives on the cookie, so Unlock or Detach resets it here.
		/// </summary>
		public bool IsPreviousLockInterrupted
		{
			get { return m_LockCookie.IsPreviousLockInterrupted; }
		}

		/// <summary>
		/// Returns false when the timeout ran out, and in that case nothing is held. Because of the
		/// IsLocked check, a successful call must be matched by Unlock or Detach before the next
		/// one.
		/// </summary>
		public bool TryLock(int _millisecondsTimeout)
		{
			if (IsLocked)
				throw new InvalidOperationException("Objects are already locked.");

			m_LockParameters.Timeout = _millisecondsTimeout;

			m_LockCookie = TryLock(m_LockParameters);

			return m_LockCookie.IsActive;
		}

		public bool TryLock(TimeSpan _timeout)
		{
			// TotalMilliseconds is truncated to int, so a TimeSpan of exactly -1 ms means wait
			// without limit.
			return TryLock((int)_timeout.TotalMilliseconds);
		}

		public void Lock()
		{
			Lock(-1);
		}

		public void Lock(int _millisecondsTimeout)
		{
			if (!TryLock(_millisecondsTimeout))
				throw new TimeoutException("The timeout period for a lock operation has been reached.");
		}

		public void Lock(TimeSpan _timeout)
		{
			Lock((int)_timeout.TotalMilliseconds);
		}

		public void Unlock()
		{
			if (!IsLocked)
				throw new InvalidOperationException("Objects are not locked.");

			Unlock(ref m_LockCookie);
		}

		/// <summary>
		/// Hands the held locks to the caller and leaves this instance unlocked. The returned
		/// cookie must later go to the static Unlock(ref ...) to release them.
		/// </summary>
		public MultipleLockCookie Detach()
		{
			if (!IsLocked)
				throw new InvalidOperationException("Objects are not locked.");

			MultipleLockCookie _lockCookie = m_LockCookie;
			m_LockCookie = new MultipleLockCookie();

			return _lockCookie;
		}

		/// <summary>
		/// Each pass starts with an empty cookie and a priority of 1. The start time is captured
		/// once, so every pass and every nested call measures against the same deadline. Example:
		/// with Timeout 300 and two objects held by others, passes keep cycling until roughly 300
		/// ms have elapsed, and then an inactive cookie is returned.
		/// </summary>
		public static MultipleLockCookie TryLock(MultipleLockParameters _lockParameters)
		{
			MultipleLockCookie _lockCookie = new MultipleLockCookie();
			DateTime _begun = DateTime.UtcNow;

			do
			{
				try
				{
					Debug.Assert(!_lockCookie.IsActive);
					Debug.Assert(_lockCookie.Count == 0);

					int _initialPriority = 1;

					TryLockResult _result = InternalTryLock(_lockParameters, _begun, 1, _initialPriority, ref _lockCookie);

					switch (_result)
					{
						case TryLockResult.Completed:
						{
							Debug.Assert(_lockCookie.IsActive);

							return _lockCookie;
						};

						case TryLockResult.WaitAndRetry:
						{
							_lockCookie.Unlock();

							Debug.Assert(!_lockCookie.IsActive);

							// Sleep(0) yields the rest of the time slice so the thread holding a
							// contested lock can run before everything is retried.
							Thread.Sleep(0);

							break;
						};

						case TryLockResult.Fail:
						{
							_lockCookie.Unlock();

							Debug.Assert(!_lockCookie.IsActive);

							return _lockCookie;
						};
					}
				}
				catch (ThreadInterruptedException)
				{
					// An interrupt still releases whatever this pass took. With UseSafeLock the
					// loop continues and the flag travels with the returned cookie; otherwise the
					// exception propagates.
					_lockCookie.Unlock();

					Debug.Assert(!_lockCookie.IsActive);

					_lockCookie.IsPreviousLockInterrupted = true;

					if (!_lockParameters.UseSafeLock)
						throw;
				}
				catch
				{
					// Any other exception, including InvalidCastException for an unsupported
					// instance, releases this pass's partial set before it propagates.
					_lockCookie.Unlock();

					Debug.Assert(!_lockCookie.IsActive);

					throw;
				}
			}
			while (ComputeRemainingTimeoutMs(_begun, _lockParameters.Timeout, false, false) > 0);

			// Reached when time runs out between passes. With Timeout -1 the loop condition always
			// sees 1, so this point is never reached.
			_lockCookie.Unlock();
			Debug.Assert(!_lockCookie.IsActive);

			return _lockCookie;
		}

		public static MultipleLockCookie Lock(MultipleLockParameters _parameters)
		{
			MultipleLockCookie _lockCookie = TryLock(_parameters);

			if (!_lockCookie.IsActive)
				throw new TimeoutException();

			return _lockCookie;
		}

		/// <summary>
		/// The cookie is taken by ref so the caller's copy is replaced by an empty one. Passed by
		/// value, the caller's struct would still look active after its locks were released.
		/// </summary>
		public static void Unlock(ref MultipleLockCookie _lockCookie)
		{
			if (!_lockCookie.IsActive)
				throw new ArgumentException("The specified cookie does not contains any active lock.");

			_lockCookie.Unlock();

			Debug.Assert(!_lockCookie.IsActive);

			_lockCookie = new MultipleLockCookie();
		}

		/// <summary>
		/// Returns the milliseconds left until _begun plus _millisecondsTimeout, never a negative
		/// number. Example: a timeout of 200 with 150 ms elapsed gives 50; with 250 ms elapsed it
		/// gives 0, or throws when _throwOnError is set. For -1 it returns -1 when the caller can
		/// pass that on as an infinite wait, and 1 otherwise, so loop conditions of the form "&gt;
		/// 0" keep running.
		/// </summary>
		public static int ComputeRemainingTimeoutMs(DateTime _begun, int _millisecondsTimeout, bool _allowReturnInfinite, bool _throwOnError)
		{
			if (_millisecondsTimeout != -1) // The value -1 means "wait blocking until success" (no timeout).
			{
				TimeSpan _elapsed = DateTime.UtcNow - _begun;
				int _millisecondsRemaining = _millisecondsTimeout - (int)_elapsed.TotalMilliseconds;

				if (_millisecondsRemaining <= 0)
				{
					if (_throwOnError)
						throw new TimeoutException("Timeout expired.");
					else return 0;
				}
				else return _millisecondsRemaining;
			}
			else return _allowReturnInfinite ? -1 : 1;
		}

		/// <summary>
		/// Acquires entries in list order and adds each success to the shared cookie. The cookie is
		/// a struct passed by ref; without ref, the entries recorded by nested calls would be lost.
		/// _priority rises after each success in this call, so later entries wait longer: three
		/// objects under Timeout -1 wait up to 50, 100 and 150 ms. Because _priority is passed by
		/// value, a nested call starts from the caller's current value and its increments do not
		/// flow back.
		/// </summary>
		private static TryLockResult InternalTryLock(MultipleLockParameters _lockParameters, DateTime _begun, int _callLevel, int _priority, ref MultipleLockCookie _lockCookie)
		{
			int _count = _lockParameters.Count;

			for (int _index = 0; _index < _count; _index++)
			{
				MultipleLockObjectEntry _objectEntry = _lockParameters[_index];

				// If the instance is a MultipleLockObjectQuery, then we must consider querieds sub-objects.
				// In this case, we call the InternalTryLock() again recursively with the new objects.
				if (_objectEntry.Instance is IMultipleLockObjectQuery)
				{
					// The sub-list inherits Timeout and UseSafeLock, and each queried object takes
					// the query entry's lock type. The query object itself is never locked or
					// recorded.
					MultipleLockParameters _queriedObjects = _lockParameters.CloneEmpty();

					foreach (object _queried in (_objectEntry.Instance as IMultipleLockObjectQuery).GetObjects())
						 _queriedObjects.Add(_queried, _objectEntry.LockType);

					// A call level above 1 rules out the single-object shortcut, so even a single
					// queried object gets a slice-limited wait. Any result other than Completed
					// ends this pass with that same result.
					TryLockResult _subCallResult = InternalTryLock(_queriedObjects, _begun, _callLevel + 1, _priority, ref _lockCookie);
					if (_subCallResult != TryLockResult.Completed)
						return _subCallResult;
				}
				else
				{
					int _millisecondsTimeout = 0;

					// If we want infinite timeout (-1).
					if (_lockParameters.Timeout == -1)
					{
						// If it is the first call with an objectEntries containing a single object, then we return with Completed or Fail.
						if (_callLevel == 1 && _count == 1)
							_millisecondsTimeout = -1;
						// Else we affect a default timout since we need to verify for deadlock.
						else _millisecondsTimeout = 50 * _priority; // By incrementing by _priority, we avoid that the same thread retries all the locks with the same timeout value, thus avoiding to always falling in the case where objects are locked by others.
					}
					else
					{
						// If it is the first call with an objectEntries containing a single object, then we return with Completed or Fail.
						if (_callLevel == 1 && _count == 1)
						{
							// With allowReturnInfinite set, this is the time remaining, or 0 once
							// it has run out; 0 still makes one attempt that does not wait.
							_millisecondsTimeout = ComputeRemainingTimeoutMs(_begun, _lockParameters.Timeout, true, false);
						}
						// Else we affect a default timout since we need to verify for deadlock or we affect less timeout if the user specified a small value.
						else _millisecondsTimeout = Math.Min(50 * _priority, ComputeRemainingTimeoutMs(_begun, _lockParameters.Timeout, true, false));
					}

					// Example for the Math.Min branch: at priority 2 with 60 ms left, the wait is
					// min(100, 60) = 60 ms.
					bool _isLocked = false;
					switch (_objectEntry.LockType)
					{
						case MultipleLockType.MonitorLock:
						{
							_isLocked = System.Threading.Monitor.TryEnter(_objectEntry.Instance, _millisecondsTimeout);

							break;
						}

						case MultipleLockType.ExclusiveLock:
						{
							// Objects without IExclusiveLock fall back to their monitor, which
							// matches the release path in MultipleLockCookie.
							IExclusiveLock _iExclusiveLock = _objectEntry.Instance as IExclusiveLock;
							if (_iExclusiveLock != null)
							{
								_isLocked = _iExclusiveLock.TryAcquireLock(_millisecondsTimeout);
							}
							else _isLocked = System.Threading.Monitor.TryEnter(_objectEntry.Instance, _millisecondsTimeout);

							break;
						}

						case MultipleLockType.ReaderLock:
						{
							IReaderLock _iReaderLock = _objectEntry.Instance as IReaderLock;
							if (_iReaderLock != null)
							{

								_isLocked = _iReaderLock.TryAcquireReaderLock(_millisecondsTimeout);
							}
							else
							{
								// ReaderWriterLockSlim is the only built-in type accepted here.
								// Anything else throws, and the caller's catch releases what this
								// pass already holds.
								ReaderWriterLockSlim _readerWriterLockSlim = _objectEntry.Instance as ReaderWriterLockSlim;
								if (_readerWriterLockSlim != null)
								{
									_isLocked = _readerWriterLockSlim.TryEnterReadLock(_millisecondsTimeout);
								}
								else throw new InvalidCastException("The specified instance is not supported for the requested lock type.");
							}

							break;
						}

						case MultipleLockType.WriterLock:
						{
							IWriterLock _iWriterLock = _objectEntry.Instance as IWriterLock;
							if (_iWriterLock != null)
							{
								_isLocked = _iWriterLock.TryAcquireWriterLock(_millisecondsTimeout);
							}
							else
							{
								ReaderWriterLockSlim _readerWriterLockSlim = _objectEntry.Instance as ReaderWriterLockSlim;
								if (_readerWriterLockSlim != null)
								{
									_isLocked = _readerWriterLockSlim.TryEnterWriteLock(_millisecondsTimeout);
								}
								else throw new InvalidCastException("The specified instance is not supported for the requested lock type.");
							}

							break;
						}

						default: throw new ArgumentException(string.Format("The lock type '{0}' is not supported.", Enum.GetName(typeof(MultipleLockType), _objectEntry.LockType)));
					}

					// After each attempt the remaining time is recomputed, and only an exact 0
					// turns a miss into Fail. Under Timeout -1 the slice value stays nonzero, so a
					// miss always means WaitAndRetry.
					if (_lockParameters.Timeout != -1)
						_millisecondsTimeout = ComputeRemainingTimeoutMs(_begun, _lockParameters.Timeout, true, false);

					if (_isLocked)
					{
						_lockCookie.Add(_objectEntry);

						_priority++;

						continue;
					}
					else
					{
						if (_millisecondsTimeout == 0)
						{
							return TryLockResult.Fail;
						}
						else return TryLockResult.WaitAndRetry;
					}
				}
			}

			Debug.Assert(_lockCookie.IsActive);

			return TryLockResult.Completed;
		}
	}
}
