/*
 * Holds the result of one unit contact: the unit's URN, whether it answered as present, its
 * address and the uuid it reported. Values are set once in the constructor, and MachineInfoUrl
 * returns Uri.
 */
using System;

namespace TallaBex.Internal
{
    internal class UnitPresenceEntry
    {
        public UnitPresenceEntry(string unitTypeUrn, bool presentOnNetwork, Uri uri, string uuid)
        {
            this.UnitTypeUrn = unitTypeUrn;
            this.PresentOnNetwork = presentOnNetwork;
            this.Uri = uri;
            this.Uuid = uuid;
        }

        public string UnitTypeUrn { get; private set; }
        public bool PresentOnNetwork { get; private set; }
        public Uri Uri { get; private set; }
        public string Uuid { get; private set; }

        /// <summary>
        /// The address the unit's information was read from.
        /// </summary>
        public Uri MachineInfoUrl => Uri;
    }
}
