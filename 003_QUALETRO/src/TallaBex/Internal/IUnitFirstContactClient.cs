using System;
using System.Threading;
using System.Threading.Tasks;

namespace TallaBex.Internal
{
    /// <summary>
    /// Finds out whether a unit of the given type answers at an address, for discovery.
    /// </summary>
    internal interface IUnitFirstContactClient
    {
        /// <summary>
        /// Returns the unit found, or null when what answers is not a unit of that type. Throws
        /// <see cref="UnitNotFoundException"/> when nothing answers.
        /// </summary>
        Task<UnitPresenceEntry> ContactUnitAsync(string unitTypeUrn, Uri uri, CancellationToken cancellationToken);
    }
}
