using System;
using System.Collections.Generic;
using System.Text;

using System.Runtime.Serialization;

using System.Xml.Serialization;
using System.Xml.Schema;

using ServiceStack;

using QUALETRO.Types.Pipeline.Extensions;

namespace QUALETRO.Types.Decoder
{
    /// <summary>
    /// The PlayList Pipeline module.
    /// </summary>
    [Serializable]
    [DataContract]
    [Api(Description = @"The PlayList Pipeline module.")]
    public partial class PlayList : ModuleBase<PlayListSettings>, IOutModule
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PlayList"/> class.
        /// </summary>
        public PlayList()
        {
            // The list starts empty rather than null. Equals, GetHashCode, ToString and DeepClone
            // all use it without a null check, so it must stay non-null.
            this.PlaylistEntries = new List<PlayListItem>();
        }

        #endregion // Constructor

        #region Members

        /// <summary>
        /// Gets or sets the associated decoder.
        /// </summary>
        /// <value>
        /// The associated decoder.
        /// </value>
        [DataMember]
        [ApiMember(Name = "Out", Description = "The module connected at the output of this module. The PlayList.Out can only be a Decoder module, or remains unconnected if it is used in a ScheduleItem.", IsRequired = true)]
        public IModule Out { get; set; }

        #endregion // Members

        #region Module Settings

        /// <summary>
        /// Gets or sets the FriendlyName of this PlayList.
        /// </summary>
        /// <value>
        /// The name of the friendly.
        /// </value>
        [DataMember]
        [ApiMember(Name = "FriendlyName" , Description = @"The PlayList friendly name.")]
        public String FriendlyName
        {
            // This is optional. A null or whitespace name prints as None in ToString and adds
            // nothing to the hash.
            get;
            set;
        }

        #endregion

        #region StreamIdentity

        public Uri Uri
        {
            get
            {
                // Built from ModuleID alone, so two playlists with the same ModuleID get the same
                // Uri whatever their entries.
                return new Uri(String.Format("playlist://{0}", ModuleID));
            }
        }

        public Uri PrettyUri
        {
            get
            {
                // Same as Uri, since a playlist has no Any address to replace with localhost.
                return Uri;
            }
        }

        public Uri EncoderUri
        {
            // Always null. Callers reading the encoder of a stream must allow for a playlist.
            get
            {
                // A playlist has no encoder.
                return null;
            }
        }

        #endregion // StreamIdentity

        #region IStreamContent

        /// <summary>
        /// Gets or sets a list of entries to be played back by the PlayList
        /// module.
        /// </summary>
        /// <value>
        /// The playlist entries.
        /// </value>
        [DataMember]
        [ApiMember(Name = "PlaylistEntries" , Description = "A collection of PlayListItem that this playlist should play.", AllowMultiple = true, IsRequired = true)]
        public List<PlayListItem> PlaylistEntries { get; set; }

        #endregion // IStreamContent
    }
}
