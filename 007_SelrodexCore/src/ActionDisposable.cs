/*
 * Wraps a delegate as an IDisposable, so each Dispose call invokes that delegate.
 */
using System;

namespace Selrodex.Core
{
    public sealed class ActionDisposable : IDisposable
    {
        private readonly Action m_Dispose;
        public ActionDisposable(Action _dispose) => m_Dispose = _dispose;
        public void Dispose() => m_Dispose.Invoke();
    }
}
