using System;
using System.Diagnostics;

namespace Torrimex.Toolkit.ExceptionManagement
{
    /// <summary>
    /// Publishes exceptions that must not be thrown to the application's trace listeners.
    /// </summary>
    public static class ExceptionManager
    {
        /// <summary>
        /// Writes the exception to the trace as an error.
        /// </summary>
        /// <param name="exception">The exception to publish</param>
        public static void Publish(Exception exception)
        {
            Trace.TraceError(exception.ToString());
        }
    }
}
