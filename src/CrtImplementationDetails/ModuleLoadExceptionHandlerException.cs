using System;

namespace CrtImplementationDetails
{
    /// <summary>
    /// Raised when cleaning up after a failed module load fails too: the first cause stays the
    /// inner exception, the later one is kept as NestedException.
    /// </summary>
    class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        public Exception NestedException;

        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
            : base(message, innerException)
        {
            NestedException = nestedException;
        }
    }
}
