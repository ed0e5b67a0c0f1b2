/*
 * Declares a serializable exception type with the usual constructors: no arguments, a message, a
 * message with an inner cause, and a protected one that rebuilds it from serialized data.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace FENVAVEL.Desktop.Services
{
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class ServiceNotStartedException : Exception
    {
        public ServiceNotStartedException()
        {
        }

        public ServiceNotStartedException(string message) : base(message)
        {
        }

        public ServiceNotStartedException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Formatter-based deserialization calls this to restore the message and inner exception;
        /// being protected, subclasses can chain to it.
        /// </summary>
        protected ServiceNotStartedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
