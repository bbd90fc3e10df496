using System;

namespace Torrimex.Toolkit.DisposableBase
{
    /// <summary>
    /// Base class for disposable objects, following the plain dispose pattern.
    /// </summary>
    public abstract class DisposableBase : IDisposable
    {
        /// <summary>
        /// Releases the resources held by this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Overridden by a class that holds resources to release them.
        /// </summary>
        /// <param name="disposing">True when called from Dispose</param>
        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
