/*
 * Exception type for a C++ module that fails to load, with message, message-plus-inner and
 * protected serialization constructors.
 */
using System;
using System.Runtime.Serialization;

namespace CrtImplementationDetails
{
    [Serializable]
    class ModuleLoadException : Exception
    {
        /// <summary>
        /// Fixed text for a failure raised after the first failure.
        /// </summary>
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";
        protected ModuleLoadException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
        public ModuleLoadException(string message, Exception innerException)
            : base(message, innerException) { }
        public ModuleLoadException(string message)
            : base(message) { }
    }
}
