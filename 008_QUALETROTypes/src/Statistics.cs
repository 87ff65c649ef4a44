/*
 * Snapshot of device load, temperature sensors, per-module counters and storage usage, with value
 * equality, hashing, a one-line text dump and deep cloning. Equals and GetHashCode walk the same
 * scalar fields and then the three arrays in the same order, element by element. DeepClone
 * allocates new arrays of the same length and clones each element, keeping null arrays and null
 * slots as null.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using ServiceStack;
using ServiceStack.DataAnnotations;

namespace QUALETRO.Types
{
    /// <summary>
    /// The device statistics
    /// </summary>
    [Serializable]
    [DataContract]
    public class Statistics : IEquatable<Statistics>, IDeepCloneable
    {
        /// <summary>
        /// Mark of the statistics snapshot. Larger numbers are newer than smaller numbers.
        /// </summary>
        [DataMember]
        [ApiMember(Description = "Mark of the statistics snapshot. Larger numbers are newer than smaller numbers.")]
        public long Mark { get; set; }

        /// <summary>
        /// Device CPU usage
        /// </summary>
        [DataMember]
        [ApiMember(Description = "Device CPU usage")]
        public float CpuUsage { get; set; }

        /// <summary>
        /// Process Cpu usage
        /// </summary>
        [DataMember]
        [ApiMember(Description = "Process CPU usage")]
        public float ProcessUsage { get; set; }

        /// <summary>
        /// Thermometer information
        /// </summary>
        [DataMember]
        [ApiMember(Description = "Temperature sensors information")]
        public Thermometer[] Thermometers { get; set; }

        /// <summary>
        /// Module Statistics
        /// </summary>
        [DataMember(IsRequired = false)]
        [IgnoreDataMember]
        public ModuleStatistics[] ModuleStatistics { get; set; }

        /// <summary>
        /// Storage Usage Statistics
        /// </summary>
        [DataMember(IsRequired = false)]
        [ApiMember(Description = "Storage media usage information")]
        public StorageUsage[] StorageUsages { get; set; }

        /// <summary>
        /// Two nulls or the same reference count as equal, and one null counts as unequal;
        /// otherwise Equals decides.
        /// </summary>
        public static bool operator ==(Statistics left, Statistics right)
        {
            if (ReferenceEquals(left, right))
                return true;
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
                return false;
            return left.Equals(right);
        }

        public static bool operator !=(Statistics left, Statistics right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Statistics);
        }

        /// <summary>
        /// Compares the scalars first, then each array in turn, and skips the later stages once one
        /// fails. The float usages are compared with exact ==, so values that differ only in their
        /// last bit are unequal.
        /// </summary>
        public bool Equals(Statistics other)
        {
            if (other is null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            if (GetType() != other.GetType())
                return false;

            bool sameContent = Mark == other.Mark && CpuUsage == other.CpuUsage && ProcessUsage == other.ProcessUsage;

            if (sameContent)
            {
                // Exactly one side null means unequal, and both null leaves sameContent true. When
                // both are present, SequenceEqual needs equal lengths and element-wise Equals in
                // order.
                if ((Thermometers == null) != (other.Thermometers == null))
                {
                    sameContent = false;
                }
                else if (Thermometers != null)
                {
                    sameContent = Thermometers.SequenceEqual(other.Thermometers);
                }
            }

            if (sameContent)
            {
                if ((ModuleStatistics == null) != (other.ModuleStatistics == null))
                {
                    sameContent = false;
                }
                else if (ModuleStatistics != null)
                {
                    sameContent = ModuleStatistics.SequenceEqual(other.ModuleStatistics);
                }
            }

            if (sameContent)
            {
                if ((StorageUsages == null) != (other.StorageUsages == null))
                {
                    sameContent = false;
                }
                else if (StorageUsages != null)
                {
                    sameContent = StorageUsages.SequenceEqual(other.StorageUsages);
                }
            }

            return sameContent;
        }

        public override int GetHashCode()
        {
            // Seeds with the hash of the long Mark, then folds in the usages and each array
            // element by shift-left-2, OR shift-right-30, add. A null array adds nothing and a
            // null element adds 0, so a null array and an empty one hash the same.
            int hash = Mark.GetHashCode();

            hash = unchecked(((hash << 2) | (hash >> 30)) + CpuUsage.GetHashCode());
            hash = unchecked(((hash << 2) | (hash >> 30)) + ProcessUsage.GetHashCode());

            if (Thermometers != null)
            {
                foreach (Thermometer th in Thermometers)
                {
                    hash = unchecked(((hash << 2) | (hash >> 30)) + (th?.GetHashCode() ?? 0));
                }
            }

            if (ModuleStatistics != null)
            {
                foreach (var ms in ModuleStatistics)
                {
                    hash = unchecked(((hash << 2) | (hash >> 30)) + (ms?.GetHashCode() ?? 0));
                }
            }

            if (StorageUsages != null)
            {
                foreach (var ms in StorageUsages)
                {
                    hash = unchecked(((hash << 2) | (hash >> 30)) + (ms?.GetHashCode() ?? 0));
                }
            }

            return hash;
        }

        /// <summary>
        /// Builds a single line with three bracketed sections, with each entry ending in " || "; a
        /// null array yields an empty section. The usages use the N2 format, two decimals with the
        /// current culture's separators, so 12.5 becomes 12.50.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(" MARK = {0}, CPU USAGE = {1}, PROCESS USAGE = {2}, THERMOMETERS[", 
                Mark, 
                CpuUsage.ToString("N2"), 
                ProcessUsage.ToString("N2"));

            // Thermometers?.Length ?? 0 turns a null array into zero iterations; the later loops
            // do the same for their arrays.
            for (int i = 0; i < (Thermometers?.Length ?? 0); i++)
            {
                sb.AppendFormat("Id = {0}, Name = {1}, Type = {2}, Temperature = {3} || ",
                    Thermometers[i].Id,
                    Thermometers[i].Name,
                    Thermometers[i].Type,
                    Thermometers[i].Temperature);
            }

            sb.Append("] MODULE STATISTICS [ ");

            for (int i = 0; i < (ModuleStatistics?.Length ?? 0); i++)
            {
                sb.AppendFormat("Module Type = {0}, Time Since Module Start = {1}, Buffers Processed Count = {2}, Bytes Processed Count = {3} || ",
                    ModuleStatistics[i].ModuleType,
                    ModuleStatistics[i].TimeSinceModuleStart,
                    ModuleStatistics[i].BuffersProcessedCount,
                    ModuleStatistics[i].BytesProcessedCount);
            }

            sb.Append("] STORAGE USAGES [ ");

            for (int i = 0; i < (StorageUsages?.Length ?? 0); i++)
            {
                sb.AppendFormat("Label = {0}, Total Size = {1}, Total Free Space = {2}, Available Free Space = {3} || ",
                    StorageUsages[i].Label,
                    StorageUsages[i].TotalSize,
                    StorageUsages[i].TotalFreeSpace,
                    StorageUsages[i].AvailableFreeSpace);
            }

            sb.Append("]");

            return sb.ToString();
        }

        /// <summary>
        /// Fills the given target and returns it; the target must be non-null. Scalars are copied
        /// directly. Each array becomes a new array of the same length whose elements are cloned,
        /// so the clone shares no array or element with the source.
        /// </summary>
        public Statistics DeepClone(Statistics obj)
        {
            obj.Mark = Mark;
            obj.CpuUsage = CpuUsage;
            obj.ProcessUsage = ProcessUsage;
            if (Thermometers != null)
            {
                obj.Thermometers = new Thermometer[Thermometers.Length];
                for (int i = 0; i < Thermometers.Length; i++)
                {
                    obj.Thermometers[i] = Thermometers[i]?.DeepClone() as Thermometer;
                }
            }
            else
            {
                // Assigning null explicitly clears any array the target already held, so a reused
                // target keeps no stale data.
                obj.Thermometers = null;
            }
            if (ModuleStatistics != null)
            {
                obj.ModuleStatistics = new ModuleStatistics[ModuleStatistics.Length];
                for (int i = 0; i < ModuleStatistics.Length; i++)
                {
                    obj.ModuleStatistics[i] = ModuleStatistics[i]?.DeepClone() as ModuleStatistics;
                }
            }
            else
            {
                obj.ModuleStatistics = null;
            }
            if (StorageUsages != null)
            {
                obj.StorageUsages = new StorageUsage[StorageUsages.Length];
                for (int i = 0; i < StorageUsages.Length; i++)
                {
                    obj.StorageUsages[i] = StorageUsages[i]?.DeepClone() as StorageUsage;
                }
            }
            else
            {
                obj.StorageUsages = null;
            }
            return obj;
        }

        /// <summary>
        /// Virtual entry point that starts from a fresh Statistics.
        /// </summary>
        public virtual object DeepClone()
        {
            return DeepClone(new Statistics());
        }
    }
}
