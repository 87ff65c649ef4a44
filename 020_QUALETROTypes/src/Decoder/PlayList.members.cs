using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Diagnostics;

using ServiceStack;

using QUALETRO.Types.Utilities;
using QUALETRO.Types.Pipeline.Extensions;

namespace QUALETRO.Types.Decoder
{
    /// <summary>
    /// Individual PlayList members
    /// </summary>
    public partial class PlayList : ModuleBase<PlayListSettings>
    {
        public static bool operator ==(PlayList left, PlayList right)
        {
            // Check for ReferenceEquals(left, right)
            // then check for null, then defer to the left.Equals(right).
            return ReferenceEquals(left, right)
                || ((object)left != null && left.Equals(right));
        }

        public static bool operator !=(PlayList left, PlayList right)
        {
            // Delegate to the == operator above.
            return !(left == right);
        }

        #region Object Override

        public override bool Equals(Object obj) => Equals(obj as PlayList);

         /// <summary>
         /// Routes comparisons made through IModule to the typed check below, so they give the same
         /// answer as a direct PlayList comparison.
         /// </summary>
         public override bool Equals(IModule other) => Equals(other as PlayList);

        public bool Equals(PlayList other)
        {
            // Check for ReferenceEquals(this, other)
            // then check for null, then defer checks to the base classes.
            if ((object)other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // If the types differ, return false.
            if (this.GetType() != other.GetType())
            {
                return false;
            }

            // SequenceEqual compares entries in order using PlayListItem equality, so the same
            // items in another order are unequal. It throws if either list is null.
            return base.Equals(other)
                && (this.FriendlyName == other.FriendlyName)
                && (this.PlaylistEntries.SequenceEqual(other.PlaylistEntries));
        }

        public override Int32 GetHashCode()
        {
            var builder = new HashCodeBuilder(base.GetHashCode());

            // Null and whitespace names add nothing, so they hash alike. Equals still tells them
            // apart, which is allowed for unequal objects.
            if (!String.IsNullOrWhiteSpace(this.FriendlyName))
            {
                builder.Add(this.FriendlyName);
            }

            builder.Add(PlaylistEntries);

            return builder;
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override String ToString()
        {
            // Out is printed by ModuleID only, so the connected module's own text is not included.
            return base.ToString()
                + String.Format(CultureInfo.InvariantCulture,", PlayList Name : {0}, Output : {1}, PlayList Items = {2}", String.IsNullOrWhiteSpace(FriendlyName) ? "None" : FriendlyName, this.Out?.ModuleID.ToString() ?? "None", this.PlaylistEntries.ToString());
        }
        #endregion

        #pragma warning disable 809
        public override object DeepClone()
        {
            return DeepClone(new PlayList());
        }
        #pragma warning restore 809

        public override Boolean CanConnect(ModuleEndpoint endPoint, Type moduleType)
        {
            switch (endPoint)
            {
                // In/Out endpoints are the original endpoints with tradional behavior.
                case ModuleEndpoint.Out:
                    // This is an exact type match. Only Decoder itself, not a subclass, is
                    // accepted at the output.
                    return moduleType == typeof(Decoder);

                case ModuleEndpoint.In:
                    // An input connection is never accepted; this case falls through to the false
                    // below.
                    break;
            }

            // Return false for any other cases
            return false;
        }

        /// <summary>
        /// Deeps the clone.
        /// </summary>
        /// <param name="obj">The object to clone.</param>
        /// <returns>PlayList.</returns>
        protected PlayList DeepClone(PlayList obj)
        {
            // Defensive check
            if (obj == null)
            {
                Debug.WriteLine("passed-in object to clone is null!");
                return null;
            }

            base.DeepClone(obj);   // Call the abstract base class deep cloner

            // Copy the basic value types.
            obj.FriendlyName = this.FriendlyName;

            // Reallocate a new list.
            obj.PlaylistEntries = new List<PlayListItem>();

            // Clone the playlist items list.
            foreach (var item in this.PlaylistEntries)
            {
                // Each item is cloned rather than shared, so editing the clone's entries leaves
                // the original's alone. A null entry would throw here, so entries must be
                // non-null.
                obj.PlaylistEntries.Add(item.DeepClone() as PlayListItem);
            }

            return obj;
        }
    }
}
