/*
 * A video source module sitting between one upstream module (In) and one downstream module (Out).
 * CanConnect accepts an AVDecoder or a TextLine as input, and a VideoCompositor or LocalVideoOut
 * as output, which mirrors TextLine and VideoCompositor accepting VideoSource on their side.
 * Equality and hashing defer to the base class after an exact runtime type check, and ToString
 * adds both connected module IDs.
 */
using System;
using System.Runtime.Serialization;
using ServiceStack;
namespace QUALETRO.Types.Decoder
{
    [Serializable]
    [DataContract]
    public class VideoSource : ModuleBase<VideoSourceSettings>, IInModule, IOutModule
    {
        public VideoSource() : base()
        {
        }

        /// <summary>
        /// Upstream module, limited by CanConnect to AVDecoder or TextLine.
        /// </summary>
        [DataMember]
        public IModule In { get; set; }

        /// <summary>
        /// Downstream module, limited by CanConnect to VideoCompositor or LocalVideoOut.
        /// </summary>
        [DataMember]
        public IModule Out { get; set; }


        #region == operators ========================================================================= operators ==

        public static bool operator ==(VideoSource left, VideoSource right)
        {
            if (ReferenceEquals(left, right))
            {
                return true;
            }
            if (left is null || right is null)
            {
                return false;
            }
            return left.Equals(right);
        }
        public static bool operator !=(VideoSource left, VideoSource right)
        {
            return !(left == right);
        }

        #endregion == operators ==

        #region == IEquatable == IEquatable == IEquatable ==============================================
        public override bool Equals(object obj) => Equals(obj as VideoSource);

        /// <summary>
        /// Requires the exact same runtime type before comparing as VideoSource.
        /// </summary>
        public override bool Equals(IModule other)
        {
            if (other is null) { return false; }
            if (ReferenceEquals(this, other)) { return true; }
            if (GetType() != other.GetType()) { return false; }

            return Equals(other as VideoSource);
        }
        /// <summary>
        /// The result comes from base.Equals alone, and this method does not compare In and Out.
        /// </summary>
        public bool Equals(VideoSource other)
        {
            if (other is null) { return false; }
            if (ReferenceEquals(this, other)) { return true; }
            if (GetType() != other.GetType()) { return false; }

            return base.Equals(other);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion == IEquatable ==

        #region == Diagnostic ToString =============================================
        public override string ToString()
        {
            // Either side shows "None" while its link is null.
            var inID = In?.ModuleID.ToString() ?? "None";
            var outID = Out?.ModuleID.ToString() ?? "None";
            return base.ToString() + string.Format(System.Globalization.CultureInfo.InvariantCulture,
                ", Input : {0}, " +
                " Output: {1}", inID, outID);
        }

        #endregion == Diagnostic ==

        #region == IDeepCloneable ==================================================================
        /// <summary>
        /// Deep clone this object, returning a new object with all member object also have a new identity
        /// </summary>
        /// <returns>new module deeply cloned from this</returns>
        public override object DeepClone() => DeepClone(new VideoSource());
        #endregion === IDeepCloneable ==

        /// <summary>
        /// Uses exact Type equality, so subclasses of the listed types are rejected. Endpoints
        /// other than In and Out give false.
        /// </summary>
        public override bool CanConnect(ModuleEndpoint endPoint, Type moduleType)
        {
            switch (endPoint)
            {
                case ModuleEndpoint.In:
                    return moduleType == typeof(AVDecoder) || moduleType == typeof(TextLine);

                case ModuleEndpoint.Out:
                    return moduleType == typeof(VideoCompositor) || moduleType == typeof(LocalVideoOut);
            }
            return false;
        }
    }

}
