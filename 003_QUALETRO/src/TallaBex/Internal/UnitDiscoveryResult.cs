using System;

namespace TallaBex.Internal
{
    /// <summary>
    /// A unit found by a first contact: present, at the address it was contacted at.
    /// </summary>
    internal class UnitDiscoveryResult : UnitPresenceEntry
    {
        public UnitDiscoveryResult(string unitTypeUrn, Uri uri, string uuid)
            : base(unitTypeUrn, true, uri, uuid)
        {
        }
    }
}
