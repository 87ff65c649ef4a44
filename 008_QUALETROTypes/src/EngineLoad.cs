/*
 * Holds five integer load readings, one per engine kind, and gives them value semantics. Equality,
 * hashing, display text and deep cloning all work over the same five fields. Two instances are
 * equal only when they have the same runtime type and all five readings match, and the hash mixes
 * those same values so equal objects hash alike.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using ServiceStack.Text;

namespace QUALETRO.Types
{
    [Serializable]
	[DataContract]
	public class EngineLoad: IDeepCloneable, IEquatable<EngineLoad>
	{
		[DataMember]
		public int VideoProcessingEngine { get; set; }

		[DataMember]
		public int VideoProcessingCompositor { get; set; }

		[DataMember]
		public int CopyEngine { get; set; }

		[DataMember]
		public int VideoCodec { get; set; }

		[DataMember] 
		public int GraphicsEngine { get; set; }

        /// <summary>
        /// Reference identity is checked first, so two nulls compare equal; the object casts keep
        /// the null test from calling this operator again.
        /// </summary>
        public static bool operator ==(EngineLoad left, EngineLoad right)
        {
            if (ReferenceEquals(left, right))
            {
                return true;
            }

            if ((object) left == null || (object) right == null)
            {
                return false;
            }

            return left.Equals(right);
        }

        public static bool operator !=(EngineLoad left, EngineLoad right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as EngineLoad);
        }

        public bool Equals(EngineLoad other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // An instance of a derived type never equals a plain EngineLoad, even when every
            // reading matches.
            if (GetType() != other.GetType())
            {
                return false;
            }

            return VideoProcessingEngine == other.VideoProcessingEngine &&
                VideoProcessingCompositor == other.VideoProcessingCompositor &&
                CopyEngine == other.CopyEngine &&
                VideoCodec == other.VideoCodec &&
                GraphicsEngine == other.GraphicsEngine;
        }

        public override int GetHashCode()
        {
            // Each step shifts the running value left by two, ORs in its top bits shifted down by
            // 30, then adds the next field; with all five fields at 1 the value goes 1, 5, 21, 85,
            // 341.
            int hashcode = VideoProcessingEngine.GetHashCode();
            hashcode = ((hashcode << 2) | (hashcode >> (30))) + VideoProcessingCompositor.GetHashCode();
            hashcode = ((hashcode << 2) | (hashcode >> (30))) + CopyEngine.GetHashCode();
            hashcode = ((hashcode << 2) | (hashcode >> (30))) + VideoCodec.GetHashCode();
            hashcode = ((hashcode << 2) | (hashcode >> (30))) + GraphicsEngine.GetHashCode();

            return hashcode;
        }

        public override string ToString()
        {
            // The text puts VideoCodec before CopyEngine, which is not the order the properties
            // are declared in.
            return string.Format(CultureInfo.InvariantCulture, "VPE = {0}, VPC = {1}, VC = {2}, CE = {3}, GPU = {4}", VideoProcessingEngine, VideoProcessingCompositor, VideoCodec, CopyEngine, GraphicsEngine);
        }

        public object DeepClone()
        {
            return new EngineLoad
            {
                VideoProcessingEngine = VideoProcessingEngine,
                VideoProcessingCompositor = VideoProcessingCompositor,
                VideoCodec = VideoCodec,
                CopyEngine = CopyEngine,
                GraphicsEngine = GraphicsEngine
            };
        }
    }
}
