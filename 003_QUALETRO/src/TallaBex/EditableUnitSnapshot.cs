/*
 * Keeps an editable record of one unit's identity, presence, address, privileges, capabilities,
 * context and settings, and copies it into a UnitSnapshot on request. Urn and Uuid are fixed at
 * construction, and every other property can be reassigned. AsUnitSnapshot reads the properties
 * while holding SyncLock, so edits made under the same lock cannot interleave with the copy.
 */
using System;
using QUALETRO.Types;
using TallaBex.Internal;

namespace TallaBex
{
    internal class EditableUnitSnapshot
    {
        public EditableUnitSnapshot(string urn, string uuid, bool isPresent, Uri uri, int subsystemID, UnitResponsiveness responsiveness, UserPrivileges privileges, UnitCapabilities capabilities, object context, object defaultSettings, string physicalAddress, string lastKnownFriendlyName)
        {
            // Each instance gets its own lock object, so snapshots of different units never block
            // each other.
            SyncLock = new object();
            Urn = urn;
            Uuid = uuid;
            IsPresent = isPresent;
            Uri = uri;
            SubSystemID = subsystemID;
            Responsiveness = responsiveness;
            UserPrivileges = privileges;
            Capabilities = capabilities;
            Context = context;
            DefaultSettings = defaultSettings;
            PhysicalAddress = physicalAddress;
            LastKnownFriendlyName = lastKnownFriendlyName;
        }

        public object SyncLock { get; private set; }
        public string Urn { get; private set; }
        public string Uuid { get; private set; }
        public bool IsPresent { get; set; }
        public Uri Uri { get; set; }
        public int SubSystemID { get; set; }
        public UnitResponsiveness Responsiveness { get; set; }
        public UserPrivileges UserPrivileges { get; set; }
        public UnitCapabilities Capabilities { get; set; }
        public object Context { get; set; }
        public object DefaultSettings { get; set; }
        public string PhysicalAddress { get; set; }
        public string LastKnownFriendlyName { get; set; }

        public UnitSnapshot AsUnitSnapshot()
        {
            lock (SyncLock)
            {
                object contextClone = null;
                // Context is held as object, and only these two types are deep-cloned; any other
                // value, null included, leaves the snapshot's context null.
                ContextData maevexContext = Context as ContextData;
                Context sv2Context = Context as Context;
                int subSystemID = 0;

                if (maevexContext != null)
                {
                    contextClone = maevexContext.DeepClone();
                }
                else if (sv2Context != null)
                {
                    contextClone = sv2Context.DeepClone();
                    subSystemID = sv2Context.Info.SubsystemID;
                }

                // Every other value goes into the snapshot as it stands; only the context is
                // replaced by its DeepClone result.
                return new UnitSnapshot(Urn, Uuid, IsPresent, Uri, SubSystemID, Responsiveness, UserPrivileges, Capabilities, contextClone, DefaultSettings, PhysicalAddress, LastKnownFriendlyName);
            }
        }
    }
}
