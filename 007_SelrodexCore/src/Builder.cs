/*
 * One-shot builder: Build returns the subclass's GetInstance result once, and the implicit
 * conversion lets a builder be passed where a T is expected.
 */
using System;

namespace Selrodex.Core
{
    public abstract class Builder<T>
    {
        public T Build()
        {
            if (m_IsBuilt)
            {
                throw new InvalidOperationException("Instance already built.");
            }

            // Set before GetInstance runs, so a second Build throws even if the first GetInstance
            // threw.
            m_IsBuilt = true;
            return GetInstance();
        }

        public static implicit operator T(Builder<T> _builder)
        {
            return _builder.Build();
        }

        protected abstract T GetInstance();

        private bool m_IsBuilt;
    }
}
