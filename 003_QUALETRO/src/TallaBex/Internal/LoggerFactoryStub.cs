/*
 * Hands out LoggerStub instances, named by the requested type's full name or by the given name
 * string.
 */
using System;

namespace TallaBex.Internal
{
    sealed class LoggerFactoryStub : ILoggerFactory
    {
        public ILogger GetLogger(Type declaringType)
        {
            return new LoggerStub(declaringType.FullName);
        }

        public ILogger GetLogger(string declaringTypeName)
        {
            return new LoggerStub(declaringTypeName);
        }
    }
}
