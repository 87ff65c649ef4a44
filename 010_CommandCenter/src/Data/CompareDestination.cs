/*
 * Orders recorder destinations for sorting. Nulls sort before any destination. Destinations of the
 * same storage type sort by Id, Network destinations sort after every other type, and the
 * remaining types follow their enum order.
 */
using System.Collections.Generic;
using QUALETRO.Types;

namespace CommandCenter.Data
{
    public class CompareDestination : IComparer<RecorderDestination>
    {
        public int Compare(RecorderDestination item1, RecorderDestination item2)
        {
            if (item1 != null && item2 != null)
            {
                if (item1.Type == item2.Type)
                {
                    // string.Compare is culture-sensitive here, and a null Id sorts before any
                    // non-null Id.
                    return string.Compare(item1.Id, item2.Id);
                }
                else if (item1.Type == StorageType.Network) // Networked outputs are inherently less reliable and must therefore always come after local outputs.
                {
                    return 1;
                }
                else if (item2.Type == StorageType.Network)
                {
                    return -1;
                }
                else
                {
                    // Neither side is Network, so the enum's underlying values decide, for example
                    // a lower enum value sorts first.
                    return item1.Type.CompareTo(item2.Type);
                }
            }
            else
            {
                // A non-null item1 against a null item2 returns 1, so nulls end up first, and two
                // nulls compare equal.
                if (item1 != null)
                {
                    return 1;
                }
                else if (item2 != null)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
        }
    }
}
