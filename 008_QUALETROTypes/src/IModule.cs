using System;

namespace QUALETRO.Types
{
    /// <summary>
    /// Generic interface shared by all modules.
    /// </summary>
    public interface IModule : IDeepCloneable, IEquatable<IModule>
    {
        /// <summary>
        /// Unique module identifier.
        /// </summary>
        Guid ModuleID { get; set; }

        /// <summary>
        /// Used to check if module type supports connection on a specific side (input or output) of another module.
        /// </summary>
        /// <param name="endPoint">Module endpoint type to check connection with. Expected values are "In" or "Out").</param>
        /// <param name="moduleType">Module type to check connection with.</param>
        /// <returns>True if the type can be connected on input of the module, otherwise false.</returns>
        bool CanConnect(ModuleEndpoint endPoint, Type moduleType);
    }
}
