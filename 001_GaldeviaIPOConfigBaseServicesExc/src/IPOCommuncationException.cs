/*
 * Declares an exception type with no members of its own; each of its four constructors passes its
 * arguments straight to System.Exception.
 */
using System;
using System.Runtime.Serialization;

namespace Galdevia.IPO.ConfigBaseServices.Exceptions
{
    public class IPOCommuncationException : Exception, ISerializable
    {

        public IPOCommuncationException() { }

        public IPOCommuncationException(string message)
            : base(message) { }

        public IPOCommuncationException(string message, Exception inner)
            : base(message, inner) { }

        /// <summary>
        /// Runtime serialization calls this constructor to rebuild the exception from stored data.
        /// </summary>
        protected IPOCommuncationException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
