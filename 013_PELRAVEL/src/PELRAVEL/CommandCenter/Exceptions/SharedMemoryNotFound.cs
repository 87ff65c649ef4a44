using System;

namespace PELRAVEL.CommandCenter.Exceptions
{
    /// <summary>
    /// Thrown when a shared memory block of Command Center cannot be opened; the cause is kept as InnerException.
    /// </summary>
    public class SharedMemoryNotFound : Exception
    {
        public SharedMemoryNotFound(Exception inner)
            : base("Shared memory not found.", inner)
        {
        }
    }
}
