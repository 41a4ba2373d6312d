/*
 * Small list of lock entries that keeps up to three items inline in fields. It moves everything
 * into a List only when a fourth entry arrives, so locks on one to three objects allocate nothing.
 * Entries with a null Instance are never stored, which lets Count read occupancy from the highest
 * filled slot. As a struct it is copied by value, but once a list exists, all copies share it.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Selrodex.Core
{
	internal struct MultipleLockObjectEntries
	{
		private MultipleLockObjectEntry m_ObjectEntry1;
		private MultipleLockObjectEntry m_ObjectEntry2;
		private MultipleLockObjectEntry m_ObjectEntry3;

		/// <summary>
		/// Null while the inline slots are in use. Once set, all three slots are blank and every
		/// entry lives here.
		/// </summary>
		private IList<MultipleLockObjectEntry> m_ObjectEntries;

		/// <summary>
		/// In inline mode an index at or past Count throws ArgumentOutOfRangeException; in list
		/// mode the list does the range check.
		/// </summary>
		public MultipleLockObjectEntry this[int _index]
		{
			get
			{
				int _count = Count;

				if (m_ObjectEntries != null)
				{
					return m_ObjectEntries[_index];
				}
				else
				{
					if (_count > 0 && _index < _count)
					{
						switch (_index)
						{
							case 0: return m_ObjectEntry1;
							case 1: return m_ObjectEntry2;
							case 2: return m_ObjectEntry3;
						}

						Debug.Assert(_count < 3);
					}

					throw new System.ArgumentOutOfRangeException("_index");
				}
			}
		}

		public int Count
		{
			get
			{
				if (m_ObjectEntries != null)
				{
					return m_ObjectEntries.Count;
				}
				else
				{
					// Slots fill in order 1, 2, 3, so the highest filled slot gives the count.
					if (m_ObjectEntry3.Instance != null)
						return 3;
					else if (m_ObjectEntry2.Instance != null)
						return 2;
					else if (m_ObjectEntry1.Instance != null)
						return 1;
					else return 0;
				}
			}
		}

		public void Add(object _object, MultipleLockType _lockType)
		{
			InternalAdd(new MultipleLockObjectEntry(_object, _lockType));
		}

		public void Add(MultipleLockObjectEntry _objectEntry)
		{
			InternalAdd(_objectEntry);
		}

		public void AddRange(IEnumerable<MultipleLockObjectEntry> _objectEntries)
		{
			if (_objectEntries != null)
			{
				foreach (MultipleLockObjectEntry _entry in _objectEntries)
					InternalAdd(_entry);
			}
		}

		public void Clear()
		{
			// Capacity 0 blanks the slots and drops the list reference instead of emptying the
			// list, so another copy that shares the list keeps its contents.
			EnsureEnoughCapacity(0);
		}

		/// <summary>
		/// Example: with three inline entries, asking for 4 copies slots 1 to 3 in order into a new
		/// List and blanks them, and InternalAdd appends to that list from then on. A negative
		/// capacity throws.
		/// </summary>
		private void EnsureEnoughCapacity(int _capacity)
		{
			if (_capacity > 0)
			{
				if (m_ObjectEntries == null && _capacity <= 3)
					return;

				List<MultipleLockObjectEntry> _objectEntries = m_ObjectEntries as List<MultipleLockObjectEntry>;
				if (_objectEntries == null)
				{
					_objectEntries = new List<MultipleLockObjectEntry>();

					if (m_ObjectEntries != null)
					{
						_objectEntries.AddRange(m_ObjectEntries);
						m_ObjectEntries.Clear();
					}
					else
					{
						if (m_ObjectEntry1.Instance != null)
						{
							_objectEntries.Add(m_ObjectEntry1);
							m_ObjectEntry1 = new MultipleLockObjectEntry();
						}

						if (m_ObjectEntry2.Instance != null)
						{
							_objectEntries.Add(m_ObjectEntry2);
							m_ObjectEntry2 = new MultipleLockObjectEntry();
						}

						if (m_ObjectEntry3.Instance != null)
						{
							_objectEntries.Add(m_ObjectEntry3);
							m_ObjectEntry3 = new MultipleLockObjectEntry();
						}
					}

					m_ObjectEntries = _objectEntries;
				}
			}
			else if (_capacity == 0)
			{
				m_ObjectEntry1 = new MultipleLockObjectEntry();
				m_ObjectEntry2 = new MultipleLockObjectEntry();
				m_ObjectEntry3 = new MultipleLockObjectEntry();
				m_ObjectEntries = null;
			}
			else
			{
				throw new System.ArgumentOutOfRangeException("The capacity must be greater or equal 0.");
			}
		}

		private void InternalAdd(MultipleLockObjectEntry _objectEntry)
		{
			if (_objectEntry.Instance != null)
			{
				int _count = Count;

				// Capacity is ensured first because it may switch storage to the list, and the
				// branch below must see the mode after that switch.
				EnsureEnoughCapacity(_count + 1);

				if (m_ObjectEntries == null)
				{
					switch (_count)
					{
						case 0:
						{
							m_ObjectEntry1 = _objectEntry;
							
							break;
						}

						case 1:
						{
							m_ObjectEntry2 = _objectEntry;
							
							break;
						}

						case 2:
						{
							m_ObjectEntry3 = _objectEntry;
							
							break;
						}

						default: Debug.Assert(_count < 3); break;
					}
				}
				else m_ObjectEntries.Add(_objectEntry);
			}
		}
	}
}
