/*
 * Immutable pairing of an object with the kind of lock to take on it. A default value has a null
 * Instance and is treated as empty.
 */
namespace Selrodex.Core
{
	public struct MultipleLockObjectEntry
	{
		private object m_Instance;
		private MultipleLockType m_LockType;

		public MultipleLockObjectEntry(object _instance, MultipleLockType _lockType)
		{
			m_Instance = _instance;
			m_LockType = _lockType;
		}

		public object Instance
		{
			get { return m_Instance; }
		}

		public MultipleLockType LockType
		{
			get { return m_LockType; }
		}
	}
}
