/*
 * Pairs a video colour space with a transfer function. The one-argument constructor picks Bt709
 * for SDR and Bt2020 for any other transfer function. The other constructors set the pair by
 * default or directly from integers. The type offers value equality over the pair, an
 * order-sensitive hash, two text forms and a copy-based deep clone.
 */
using QUALETRO.Types.Utilities;
using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    [Serializable]
    [DataContract]
    public class VideoCharacteristics : IEquatable<VideoCharacteristics>, IDeepCloneable
    {
        /// <summary>
        /// The default pair is Bt709 with SDR.
        /// </summary>
        public VideoCharacteristics()
        {
            Colorspace = Colorspace.Bt709;
            TransferFunction = TransferFunction.SDR;
        }

        /// <summary>
        /// The int is cast without a range check. Any value other than SDR, even one with no
        /// defined member, selects Bt2020.
        /// </summary>
        public VideoCharacteristics(int eTransferFunc)
        {
            TransferFunction = (TransferFunction)eTransferFunc;
            Colorspace = TransferFunction == TransferFunction.SDR
                ? Colorspace.Bt709
                : Colorspace.Bt2020;
        }

        /// <summary>
        /// Both values are taken as given, with no check that they suit each other.
        /// </summary>
        public VideoCharacteristics(int eTransferFunction, int eColorspace)
        {
            TransferFunction = (TransferFunction)eTransferFunction;
            Colorspace = (Colorspace)eColorspace;
        }

        [DataMember]
        public Colorspace Colorspace { get; set; }

        [DataMember]
        public TransferFunction TransferFunction { get; set; }

        public static bool operator ==(VideoCharacteristics left, VideoCharacteristics right)
        {
            if (ReferenceEquals(left, right))
            {
                return true;
            }

            if (((object)left == null) || ((object)right == null))
            {
                return false;
            }

            return left.Equals(right);
        }

        public static bool operator !=(VideoCharacteristics left, VideoCharacteristics right) => !(left == right);

        public override bool Equals(object obj) => Equals(obj as VideoCharacteristics);

        public bool Equals(VideoCharacteristics other)
        {
            // The cast to object skips the overloaded == and checks for null directly.
            if ((object)other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // An instance of a subclass never equals a base VideoCharacteristics.
            if (GetType() != other.GetType())
            {
                return false;
            }

            return Colorspace == other.Colorspace
                && TransferFunction == other.TransferFunction;
        }

        public override int GetHashCode()
        {
            var hash = Colorspace.GetHashCode();
            // The colour space hash is rotated left by 2 bits before the transfer function hash is
            // added, so swapping the two would change the result.
            hash = ((hash << 2) | (hash >> (32 - 2))) + TransferFunction.GetHashCode();
            return hash;
        }

        public virtual object DeepClone()
        {
            return DeepClone(new VideoCharacteristics());
        }

        public override string ToString()
        {
            // Enums print by member name, so the defaults give "Colorspace = Bt709,
            // Transferfunction = SDR".
            return string.Format(@"Colorspace = {0}, Transferfunction = {1}", Colorspace.ToString(), TransferFunction.ToString());
        }

        public string ToDisplay()
        {
            // The short form puts the two names apart with one space, for example "Bt709 SDR".
            return string.Format(@"{0} {1}", Colorspace.ToString(), TransferFunction.ToString());
        }

        /// <summary>
        /// Copies both members onto obj and returns it. obj must not be null, because this helper
        /// has no null check.
        /// </summary>
        protected VideoCharacteristics DeepClone(VideoCharacteristics obj)
        {
            obj.Colorspace = Colorspace;
            obj.TransferFunction = TransferFunction;
            return obj;
        }
    }
}
