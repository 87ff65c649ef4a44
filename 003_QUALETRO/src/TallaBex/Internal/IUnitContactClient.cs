using System;
using System.Threading;
using System.Threading.Tasks;

namespace TallaBex.Internal
{
    /// <summary>
    /// Checks that a known unit is still on the network.
    /// </summary>
    internal interface IUnitContactClient
    {
        /// <summary>
        /// Returns the presence of the unit at uri, PresentOnNetwork false when it does not answer,
        /// with the uuid it reported.
        /// </summary>
        Task<UnitPresenceEntry> ContactUnitAsync(string unitTypeUrn, Uri uri, CancellationToken cancellationToken);
    }
}
