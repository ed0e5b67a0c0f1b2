using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace FENVAVEL.Desktop.Services {
    /// <summary>
    /// An Exception that is thrown when a message or query is made and there is no message client
    /// </summary>
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class NullMessageClientException : Exception, ISerializable {
        /// <summary>
        /// Creates a new instance
        /// </summary>
        public NullMessageClientException() : base ( "IMessageClient reference is null" ) { }
        /// <summary>
        /// Creates a new instance
        /// </summary>
        public NullMessageClientException(String message ) : base ( message ) { }
        /// <summary>
        /// Creates a new instance
        /// </summary>
        public NullMessageClientException ( String message, Exception inner ) : base ( message, inner ) { }
        /// <summary>
        /// Creates a new instance
        /// </summary>
        protected NullMessageClientException( SerializationInfo info, StreamingContext context ) : base ( info, context ) { }
    }
}
