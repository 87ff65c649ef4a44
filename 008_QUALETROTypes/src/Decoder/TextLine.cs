/*
 * A text-line module for the decoder's module graph. It keeps its settings through
 * ModuleBase<TextLineSettings> and has a single downstream link, Out, which CanConnect lets point
 * only at a VideoSource. Equality and hashing come entirely from the base class once the runtime
 * types match exactly. DeepClone produces a new instance carrying the base state but no Out link,
 * so connections must be wired again among the cloned set of modules.
 */
using ServiceStack;
using System;
using System.Linq;
using System.Runtime.Serialization;
namespace QUALETRO.Types.Decoder
{
    [Serializable]
    [DataContract]
    public class TextLine : ModuleBase<TextLineSettings>, IOutModule
    {
        public TextLine() : base()
        {
        }

        /// <summary>
        /// Downstream module. CanConnect accepts only a VideoSource here, and DeepClone leaves this
        /// unset on the copy.
        /// </summary>
        [DataMember]
        public IModule Out { get; set; }

        #region == operators ========================================================================= operators ==

        /// <summary>
        /// The reference check comes first, so two nulls compare equal. A single null then gives
        /// false before Equals is called on left.
        /// </summary>
        public static bool operator ==(TextLine left, TextLine right)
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
        public static bool operator !=(TextLine left, TextLine right)
        {
            return !(left == right);
        }
        #endregion == operators ==

        #region == IEquatable == IEquatable == IEquatable ==============================================
        /// <summary>
        /// Anything that is not a TextLine becomes null through "as" and so compares false.
        /// </summary>
        public override bool Equals(object obj) => Equals(obj as TextLine);

        /// <summary>
        /// Requires the exact same runtime type, so an instance of a class derived from TextLine
        /// never equals a plain TextLine.
        /// </summary>
        public override bool Equals(IModule other)
        {
            if (other is null) { return false; }
            if (ReferenceEquals(this, other)) { return true; }
            if (GetType() != other.GetType()) { return false; }

            return Equals(other as TextLine);
        }
        /// <summary>
        /// Compares no fields of its own, so the result is whatever base.Equals decides.
        /// </summary>
        public bool Equals(TextLine other)
        {
            if (other is null) { return false; }
            if (ReferenceEquals(this, other)) { return true; }
            if (GetType() != other.GetType()) { return false; }

            return base.Equals(other);
        }
        /// <summary>
        /// Uses only the base hash, which matches Equals relying only on base.Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion == IEquatable ==

        #region == Diagnostic ToString =============================================
        public override string ToString()
        {
            // Shows the ModuleID of the connected module, or "None" while Out is null.
            var V2ID = Out?.ModuleID.ToString() ?? "None";
            return base.ToString() + string.Format(System.Globalization.CultureInfo.InvariantCulture,
                ", Output : {0}", V2ID);
        }

        #endregion == Diagnostic ==

        #region == IDeepCloneable ==================================================================
        /// <summary>
        /// Deep clone this object, returning a new object with all member object also have a new identity
        /// </summary>
        /// <returns>new module deeply cloned from this</returns>
        public override object DeepClone() => DeepClone(new TextLine());

        /// <summary>
        /// Returns null for a null target. Otherwise the base class copies its state into obj, and
        /// Out is deliberately not assigned.
        /// </summary>
        protected TextLine DeepClone(TextLine obj)
        {
            if (obj is null) { return null; }

            base.DeepClone(obj);

            //NOTE: connections with other instances will be initialized from the new set of modules

            return obj;
        }
        #endregion === IDeepCloneable ==

        /// <summary>
        /// Example: CanConnect(ModuleEndpoint.Out, typeof(VideoSource)) is true. The In endpoint
        /// and any other endpoint give false, and exact Type equality rejects subclasses of
        /// VideoSource.
        /// </summary>
        public override bool CanConnect(ModuleEndpoint endPoint, Type moduleType)
        {
            switch (endPoint)
            {
                case ModuleEndpoint.Out:
                    return moduleType == typeof(VideoSource);
                case ModuleEndpoint.In:
                    break;
            }
            return false;
        }
    }
}
