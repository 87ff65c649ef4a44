/*
 * Immutable snapshot of one unit's monitoring state: UUID, network presence, address,
 * responsiveness and latest context, where the nullable flags let a value stay unknown.
 */
using System;

namespace TallaBex.Internal
{
    internal class MonitoringProgressInfo
    {
        public MonitoringProgressInfo(string uuid, bool? isPresent, Uri uri, UnitResponsiveness? responsiveness, object context)
        {
            this.Uuid = uuid;
            this.IsPresentOnNetwork = isPresent;
            this.Uri = uri;
            this.Responsiveness = responsiveness;
            this.Context = context;
        }

        public string Uuid { get; private set; }
        public bool? IsPresentOnNetwork { get; private set; }
        public Uri Uri { get; private set; }
        public UnitResponsiveness? Responsiveness { get; private set; }
        public object Context { get; private set; }
    }
}
