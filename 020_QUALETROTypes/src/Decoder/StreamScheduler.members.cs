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
    /// Individual StreamScheduler members
    /// </summary>
    public partial class StreamScheduler : ModuleBase<StreamSchedulerSettings>
    {
        public static bool operator ==(StreamScheduler left, StreamScheduler right)
        {
            // Check for ReferenceEquals(left, right)
            // then check for null, then defer to the left.Equals(right).
            return ReferenceEquals(left, right)
                || ((object)left != null && left.Equals(right));
        }

        public static bool operator !=(StreamScheduler left, StreamScheduler right)
        {
            // Delegate to the == operator above.
            return !(left == right);
        }

        #region Object Override

        public override bool Equals(Object obj) => Equals(obj as StreamScheduler);

         /// <summary>
         /// Routes comparisons made through IModule to the typed check below, so they give the same
         /// answer as a direct StreamScheduler comparison.
         /// </summary>
         public override bool Equals(IModule other) => Equals(other as StreamScheduler);

        public bool Equals(StreamScheduler other)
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

            // Items are compared in order using ScheduleItem equality, so a reordered schedule is
            // unequal. SequenceEqual throws if either list is null.
            bool areEqual = base.Equals(other)
                && this.ScheduleList.SequenceEqual(other.ScheduleList);

            return areEqual;
        }

        public override Int32 GetHashCode()
        {
            var builder = new HashCodeBuilder(base.GetHashCode());

            builder.Add(ScheduleList);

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
            // Out is printed by ModuleID only, or None when unconnected, so the connected module's
            // own text is not included.
            return base.ToString()
                + String.Format(CultureInfo.InvariantCulture,", Output = {0}, ScheduleList = {1}", this.Out?.ModuleID.ToString() ?? "None", this.ScheduleList.ToString());
        }
        #endregion

        #pragma warning disable 809
        public override object DeepClone()
        {
            return DeepClone(new StreamScheduler());
        }
        #pragma warning restore 809

        public override Boolean CanConnect(ModuleEndpoint endPoint, Type moduleType)
        {
            switch (endPoint)
            {
                // In/Out endpoints are the original endpoints with traditional behavior.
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
        /// <param name="obj">The obj.</param>
        /// <returns>StreamScheduler.</returns>
        protected StreamScheduler DeepClone(StreamScheduler obj)
        {
            // Defensive check
            if (obj == null)
            {
                Debug.WriteLine("passed-in object to clone is null!");
                return null;
            }

            // Base members are copied onto the same object first, then the schedule list is
            // rebuilt below.
            base.DeepClone(obj);                          // Call the abstract base class deep cloner

            // Reallocate the new list at the destination.
            obj.ScheduleList = new List<ScheduleItem>();

            // Clone the schedule items list.
            foreach (var item in this.ScheduleList)
            {
                // Each item is cloned rather than shared, so the copy's schedule can change
                // independently. A null item would throw here, so items must be non-null.
                obj.ScheduleList.Add(item.DeepClone() as ScheduleItem);
            }

            return obj;
        }
    }
}
