/*
 * Defines a module whose settings hold decoder-wide options, here a single flag for showing media
 * names on screen. The module accepts no connection. Its nested settings class supplies value
 * equality, hashing and cloning for that flag.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using QUALETRO.Types.Utilities;

namespace QUALETRO.Types.Decoder
{
    public class PipelineSettings : ModuleBase<PipelineSettings.DecoderGlobalSettings>
    {
        #region IModule Overrides
        /// <summary>
        /// Returns false for every endpoint and module type, so nothing can be wired to this
        /// module.
        /// </summary>
        public override bool CanConnect(ModuleEndpoint endPoint, Type moduleType) { return false; }
        /// <summary>
        /// Hands a fresh instance to the inherited DeepClone overload, which fills it.
        /// </summary>
        public override object DeepClone() { return DeepClone(new PipelineSettings()); }
        #endregion

        public PipelineSettings()
        {
        }

        #region Nested Classes

        [DataContract]
        public class DecoderGlobalSettings : IEquatable<DecoderGlobalSettings>, IDeepCloneable
        {
            [DataMember]
            public bool DisplayMediaNamesOnScreen { get; set; }

            #region IEquatble Implementation

            /// <summary>
            /// If left is null, the result is whether right is null too, so null == null is true
            /// and null == x is false.
            /// </summary>
            public static bool operator ==(DecoderGlobalSettings left, DecoderGlobalSettings right) { return left?.Equals(right) ?? (object)right == null; }
            public static bool operator !=(DecoderGlobalSettings left, DecoderGlobalSettings right) { return !(left == right); }
            public override bool Equals(Object obj) { return Equals(obj as DecoderGlobalSettings); }
            public bool Equals(DecoderGlobalSettings other)
            {
                if ((object)other == null) return false;
                if ((object)this == (object)other) return true;

                return DisplayMediaNamesOnScreen == other.DisplayMediaNamesOnScreen;
            }
            /// <summary>
            /// Feeds the one flag to HashCodeBuilder and converts the builder to int, so equal
            /// flags give equal hashes.
            /// </summary>
            public override int GetHashCode()
            {
                HashCodeBuilder builder = new HashCodeBuilder(0);

                builder.Add(DisplayMediaNamesOnScreen);

                return (int)builder;
            }
            #endregion

            #region IDeepCloneable Implementation
            public object DeepClone()
            {
                if (this == null) return null;

                return new DecoderGlobalSettings() { DisplayMediaNamesOnScreen = DisplayMediaNamesOnScreen };
            }
            #endregion
        }
        #endregion
    }
}
