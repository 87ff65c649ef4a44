/*
 * Carries HLS streaming settings on top of the shared streaming protocol base: master playlist
 * name, master streamer module ID, ladder mode and ladder level lists. Equality combines the base
 * comparison with these fields. It compares the single LadderLevelSettings only in manual ladder
 * mode, and it compares both level lists element by element in order. The hash uses list counts
 * rather than contents, which stays consistent with Equals because equal lists have equal counts.
 * The public DeepClone hands a fresh instance to a protected overload, which fills the base fields
 * first and then this class's own.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using ServiceStack.Text;

namespace QUALETRO.Types
{
    [Serializable]
    [DataContract]
    public class HLSSettings : StreamingProtocolSettingsBase, IEquatable<HLSSettings>
    {
        public HLSSettings()
        {
            // Set after the base constructor runs, so every new instance identifies itself as HLS.
            Protocol = StreamingProtocol.HLS;
        }

        [DataMember]
        public string HlsMaster { get; set; } = "myPlaylist";

        [DataMember]
        public Guid MasterStreamerModuleID
        {
            get;
            set;
        } = new Guid();

        [DataMember]
        public bool UseAutoLadderConfiguration { get; set; } = true;

        /// <summary>
        /// The internal setter lets code outside the assembly edit this list in place but not
        /// replace it.
        /// </summary>
        [DataMember]
        public List<HLSLadderLevelSettings> AutoLadderLevelsSettings { get; internal set; } = new List<HLSLadderLevelSettings>();

        [DataMember]
        public int MaxLadderLevel { get; set; } = 0;

        /// <summary>
        /// Starts disabled; Equals and GetHashCode look at it only when UseAutoLadderConfiguration
        /// is false.
        /// </summary>
        [DataMember]
        public HLSLadderLevelSettings LadderLevelSettings { get; set; } = new HLSLadderLevelSettings()
        {
            IsEnabled = false
        };

        [DataMember]
        public List<HLSLadderLevelSettings> ManualLadderLevelsSettings { get; internal set; } = new List<HLSLadderLevelSettings>();

        public static bool operator ==(HLSSettings left, HLSSettings right)
        {
            if (ReferenceEquals(left, right))
            {
                return true;
            }

            if ((object)left == null || (object)right == null)
            {
                return false;
            }

            return left.Equals(right);
        }

        public static bool operator !=(HLSSettings left, HLSSettings right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as HLSSettings);
        }

        public bool Equals(HLSSettings other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (GetType() != other.GetType())
            {
                return false;
            }

            bool equal = base.Equals(other) && 
                HlsMaster == other.HlsMaster &&
                MasterStreamerModuleID == other.MasterStreamerModuleID &&
                UseAutoLadderConfiguration == other.UseAutoLadderConfiguration &&
                MaxLadderLevel == other.MaxLadderLevel;

            // In auto mode the single level is left out, so two auto-mode objects that differ only
            // there are equal.
            if (equal && !UseAutoLadderConfiguration)
            {
                equal &= LadderLevelSettings == other.LadderLevelSettings;
            }

            // A count mismatch settles inequality before any indexing. The loop stops at the first
            // differing pair and compares pairs in list order with the level type's ==, so the
            // same levels in another order are not equal.
            if (equal && AutoLadderLevelsSettings.Count != other.AutoLadderLevelsSettings.Count)
            {
                equal = false;
            }
            else
            {
                for (int i = 0; i < AutoLadderLevelsSettings.Count && equal; i++)
                {
                    equal &= AutoLadderLevelsSettings[i] == other.AutoLadderLevelsSettings[i];
                }
            }

            if (equal && ManualLadderLevelsSettings.Count != other.ManualLadderLevelsSettings.Count)
            {
                equal = false;
            }
            else
            {
                for (int i = 0; i < ManualLadderLevelsSettings.Count && equal; i++)
                {
                    equal &= ManualLadderLevelsSettings[i] == other.ManualLadderLevelsSettings[i];
                }
            }

            return equal;
        }
               
        public override int GetHashCode()
        {
            // The same shift, OR and add step as the other types is used here, with the base hash
            // as the seed and only the counts of the two lists mixed in.
            int hashcode = base.GetHashCode();
            hashcode = ((hashcode << 2) | (hashcode >> (30))) + UseAutoLadderConfiguration.GetHashCode();
            hashcode = (((hashcode << 2) | (hashcode >> (30))) + HlsMaster?.GetHashCode()) ?? 0;
            hashcode = ((hashcode << 2) | (hashcode >> (30))) + MasterStreamerModuleID.GetHashCode();
            hashcode = ((hashcode << 2) | (hashcode >> (30))) + MaxLadderLevel.GetHashCode();
            hashcode = ((hashcode << 2) | (hashcode >> (30))) + AutoLadderLevelsSettings.Count.GetHashCode();
            hashcode = ((hashcode << 2) | (hashcode >> (30))) + ManualLadderLevelsSettings.Count.GetHashCode();

            // The single level is hashed only in manual mode, matching what Equals compares.
            if (!UseAutoLadderConfiguration)
            {
                hashcode = (((hashcode << 2) | (hashcode >> (30))) + LadderLevelSettings?.GetHashCode()) ?? 0;
            }

            return hashcode;
        }

        public override string ToString()
        {
            string baseOutput = base.ToString();

            baseOutput += string.Format(CultureInfo.InvariantCulture, " HLS Master Name {0} {1} Ladders mode, nb ladders {2}", HlsMaster, UseAutoLadderConfiguration ? "Auto" : "Manual", MaxLadderLevel);
            return baseOutput;
        }

        public override Object DeepClone()
        {
            return DeepClone(new HLSSettings());
        }

        /// <summary>
        /// Builds an http address from the unit address, the live path and the master playlist name
        /// with an .html suffix, then stores it in StreamSourceAddress before returning it. With
        /// the default name the last path segment is myPlaylist.html.
        /// </summary>
        public override string GetStreamURL(string unitAddress)
        {
            StreamSourceAddress = "http://" + unitAddress + "/live/" + HlsMaster + ".html";
            return StreamSourceAddress;
        }

        /// <summary>
        /// Returns null for a null target; otherwise the base fields are filled first, then this
        /// class's fields, and the same instance is returned.
        /// </summary>
        protected HLSSettings DeepClone(HLSSettings obj)
        {
            if (obj is null) return null;
            base.DeepClone(obj);
            obj.HlsMaster = HlsMaster;
            obj.MasterStreamerModuleID = MasterStreamerModuleID;
            obj.MaxLadderLevel = MaxLadderLevel;
            obj.UseAutoLadderConfiguration = UseAutoLadderConfiguration;
            obj.AutoLadderLevelsSettings = AutoLadderLevelsSettings;

            // Each manual level is cloned on its own, so later edits to the copy's levels do not
            // reach the source.
            List<HLSLadderLevelSettings> manualLadderLevelsSettings = new List<HLSLadderLevelSettings>();
            foreach (var levelSetting in ManualLadderLevelsSettings)
            {
                manualLadderLevelsSettings.Add(levelSetting.DeepClone() as HLSLadderLevelSettings);
            }
            obj.ManualLadderLevelsSettings = manualLadderLevelsSettings;

            // A null single level stays null in the copy.
            obj.LadderLevelSettings = LadderLevelSettings?.DeepClone() as HLSLadderLevelSettings;

            return obj;
        }
    }
}
