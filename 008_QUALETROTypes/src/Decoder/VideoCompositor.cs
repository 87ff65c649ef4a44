/*
 * A compositor module that collects several upstream modules in Ins and feeds one downstream
 * module through Out. CanConnect allows VideoSource modules as inputs and a LocalVideoOut as
 * output, which matches VideoSource allowing a VideoCompositor on its own output. Equality and
 * hashing come only from the base class after an exact runtime type check. DeepClone builds a
 * fresh instance and hands it to an inherited overload, so the copy begins with an empty input
 * list and no output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using ServiceStack;
namespace QUALETRO.Types.Decoder
{
    [Serializable]
    [DataContract]
    public class VideoCompositor : ModuleBase<VideoCompositorSettings>, IInModules, IOutModule
    {
        /// <summary>
        /// Ins starts as an empty list, so counting and enumerating it work before any connection
        /// is made.
        /// </summary>
        public VideoCompositor() : base()
        {
            Ins = new();
        }

        /// <summary>
        /// Upstream modules. CanConnect accepts only VideoSource for the In endpoint.
        /// </summary>
        [DataMember]
        public List<IModule> Ins { get; set; }

        [DataMember]
        public IModule Out { get; set; }

        #region == operators ========================================================================= operators ==

        public static bool operator ==(VideoCompositor left, VideoCompositor right)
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
        public static bool operator !=(VideoCompositor left, VideoCompositor right)
        {
            return !(left == right);
        }

        #endregion == operators ==

        #region == IEquatable == IEquatable == IEquatable ==============================================
        public override bool Equals(object obj) => Equals(obj as VideoCompositor);

        /// <summary>
        /// Requires the exact same runtime type before comparing as VideoCompositor.
        /// </summary>
        public override bool Equals(IModule other)
        {
            if (other is null) { return false; }
            if (ReferenceEquals(this, other)) { return true; }
            if (GetType() != other.GetType()) { return false; }

            return Equals(other as VideoCompositor);
        }
        /// <summary>
        /// Delegates entirely to base.Equals and compares neither Ins nor Out here.
        /// </summary>
        public bool Equals(VideoCompositor other)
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
            // ToString prints the number of inputs (0 when Ins is null), their formatted IDs, and
            // the output's ModuleID or "None". With two inputs and no output, the text ends in ",
            // 2 Inputs: …, Output: None ".
            var inputIDs = FormatIDsFromModuleCollection(Ins);
            var outV2ID = Out?.ModuleID.ToString() ?? "None";
            return base.ToString() + string.Format(System.Globalization.CultureInfo.InvariantCulture,
                ", {0} Inputs: {1}, Output: {2} ", Ins?.Count ?? 0, inputIDs, outV2ID);
        }
        #endregion == Diagnostic ==

        #region == IDeepCloneable ==================================================================
        /// <summary>
        /// Deep clone this object, returning a new object with all member object also have a new identity
        /// </summary>
        /// <returns>new module deeply cloned from this</returns>
        public override object DeepClone() => DeepClone(new VideoCompositor());
        #endregion === IDeepCloneable ==

        /// <summary>
        /// Only ModuleEndpoint.In and ModuleEndpoint.Out can succeed, and both use exact Type
        /// equality. The default branch and any unmatched type fall through to false.
        /// </summary>
        public override bool CanConnect(ModuleEndpoint endPoint, Type moduleType)
        {
            switch (endPoint)
            {
                case ModuleEndpoint.In:
                    return moduleType == typeof(VideoSource);

                case ModuleEndpoint.Out:
                    return moduleType == typeof(LocalVideoOut);

                default:
                    break;
            }
            return false;
        }
    }

}
