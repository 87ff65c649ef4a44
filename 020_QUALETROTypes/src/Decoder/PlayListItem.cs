using System;
using System.Text;

using System.Runtime.Serialization;

using System.Xml.Serialization;
using System.Xml.Schema;
using System.Diagnostics;
using System.Globalization;

using ServiceStack;
using QUALETRO.Types.Pipeline.Extensions;

namespace QUALETRO.Types.Decoder
{
    /// <summary>
    /// A PlayList single item.
    /// </summary>
    [Serializable]
    [DataContract]
    [Api(Description = @"A PlayList single item.")]
    public partial class PlayListItem : IEquatable<PlayListItem>, IDeepCloneable
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PlayListItem" /> class.
        /// </summary>
        public PlayListItem()
        {
            // An item starts with a zero duration until one is set.
            Duration = TimeSpan.FromSeconds(0);
        }

        #endregion // Constructors

        #region Object Override

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override String ToString()
        {
            // format: "StreamContent = {streamContent}, Duration = {duration}"
            return String.Format(CultureInfo.InvariantCulture, " StreamContent = {0}, Duration = {1}", this.StreamContent?.ToString() ?? "None", this.Duration.ToString());
        }
        #endregion

        #region IStreamContent

        ///////////
        #region Propeties

        /// <summary>
        /// Gets or sets the stream content used.
        /// </summary>
        /// <value>
        /// The stream content.
        /// </value>
        [DataMember]
        [ApiMember(Name = "StreamContent" , Description = @"The Stream content in this PlayList item. The PlayListItem.StreamContent can either be a FileReader or a NetReceiver module.")]
        public IStreamContent StreamContent
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the duration of the playback of the stream content.
        /// </summary>
        /// <value>
        /// The duration.
        /// </value>
        [DataMember]
        [ApiMember(Name = "Duration", Description = @"The PlayList item playback timespan duration.")]
        public TimeSpan Duration
        {
            get;
            set;
        }
        #endregion // Propeties
        #endregion

        #region Implementation of IEquatable<PlayListItem>

        public static bool operator ==(PlayListItem left, PlayListItem right)
        {
            // Check for ReferenceEquals(left, right)
            // then check for null, then defer to the left.Equals(right).
            return ReferenceEquals(left, right)
                || ((object)left != null && left.Equals(right));
        }

        public static bool operator !=(PlayListItem left, PlayListItem right)
        {
            // Delegate to the == operator above.
            return !(left == right);
        }

#pragma warning disable 0659

        public override bool Equals(Object obj)
        {
            // We call the self class overloaded operator.
            return Equals(obj as PlayListItem);
        }

        /// <summary>
        /// StreamContent matches when both sides are null or the stream contents compare equal. Two
        /// items holding separate but equal stream objects are equal.
        /// </summary>
        public bool Equals(PlayListItem other)
        {

            // Check for ReferenceEquals(this, other)
            // then check for null, then check for type, then check individual values.
            // If parameter is null return false.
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

            // Return true if the fields match:
            return (object.Equals(this.StreamContent, other.StreamContent))
                && (this.Duration == other.Duration);
        }

#pragma warning restore 0659

        public override int GetHashCode()
        {
            // We base the Pipeline hash on the HashCodes of its individual content.
            var result = StreamContent?.GetHashCode() ?? 0;
            // Shifts the content hash left by 2 and ORs in its top 2 bits before adding the
            // duration hash. For example, content hash 5 with a zero Duration gives (20 | 0) + 0 =
            // 20.
            result = ((result << 2) | (result >> 30)) + Duration.GetHashCode();

            return result;
        }
        #endregion // IEquatable<PlayListItem>

        #region IDeepCloneable

        /// <summary>
        /// Virtual so a subclass can supply its own instance to the protected overload.
        /// </summary>
        public virtual object DeepClone()
        {
            return DeepClone(new PlayListItem());
        }

        /// <summary>
        /// Deeps the clone.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>PlayListItem.</returns>
        protected PlayListItem DeepClone(PlayListItem obj)
        {
            // Defensive check
            if (obj == null)
            {
                Debug.WriteLine("passed-in object to clone is null!");
                // Returns null rather than throwing; only the Debug output records it.
                return null;
            }

            // We have to clone the stream content
            obj.StreamContent = StreamContent?.DeepCloneInferred<IStreamContent>();

            // Duration is a value type, so a straight copy is OK.
            obj.Duration = Duration;


            // A null StreamContent stays null in the copy. Duration is a value type and is copied
            // directly.
            return obj;
        }
        #endregion IDeepCloneable
    }
}
