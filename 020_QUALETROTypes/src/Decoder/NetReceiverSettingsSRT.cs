using System;
using System.Runtime.Serialization;
using System.Text;

using ServiceStack;

using QUALETRO.Types.Utilities;
using QUALETRO.Types.Decoder.Extensions;

namespace QUALETRO.Types.Decoder
{
    /// <summary>
    /// The SRT settings.
    /// </summary>
    [Serializable]
    [DataContract]
    [Api(Description = @"The settings for the NetReceiver SRT module.")]
    public partial class NetReceiverSettingsSRT : NetReceiverSettingsBase, IEquatable<NetReceiverSettingsSRT>
    {
        ///////////////
        #region Propeties

        /// <summary>
        /// Gets or sets the SRT mode to use.
        /// </summary>
        /// <value>
        /// The <see cref="NetReceiverSettingsSRT.SrtConnectionMode"/>.
        /// </value>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        [ApiMember(Name = "Mode", Description = "The SRT mode to use.")]
        [ApiAllowableValues("Mode", typeof(SrtConnectionMode))]
        public SrtConnectionMode Mode { get; set; }

        /// <summary>
        /// Gets or sets the unicast address (IPv4, IPv6, or DNS hostname). Unicast is the only supported routing scheme.
        /// The valid range excludes the multicast address range. Depending on the mode, this can either be the remote encoder address
        /// or the address of the decoder device.
        /// If unspecified (null) or '0.0.0.0' the decoder's first IPv4 address is used.
        /// If set to '::' the decoder's first IPv6 address is used.
        /// </summary>
        /// <value>
        /// The unicast address.
        /// </value>
        [DataMember]
        [ApiMember(Name = "UnicastAddress", Description = "The Unicast address (IPv4, IPv6, or DNS hostname). Unicast is the only supported routing scheme. The valid range excludes the multicast address range. Depending on the mode, this can either be the remote encoder address or the address of the decoder device. If unspecified (null) or '0.0.0.0' the decoder's first IPv4 address is used. If set to '::' the decoder's first IPv6 address is used.")]
        public string UnicastAddress { get; set; }

        /// <summary>
        /// Gets or sets the base port. (must be between 1 and 65535)
        /// </summary>
        /// <value>
        /// The base port.
        /// </value>
        [DataMember]
        [ApiMember(Name = "BasePort", Description = "The base port value. Valid range is [1..65535].")]
        public UInt16 BasePort { get; set; }

        ///////////////

        /// <summary>
        /// Gets a value indicating whether or not this stream requires authentication.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the stream authentication is required; otherwise, <c>false</c>.
        /// </value>
        [DataMember(IsRequired = false)]
        [ApiMember(Name = "AreCredentialsRequired", IsRequired = false, Description = "Value indicating whether or not the stream requires authentication.")]
        public new Boolean AreCredentialsRequired { get; set; } = false;

        #pragma warning disable 0618
        /// <summary>
        /// Gets or sets the passphrase used to generate the encryption/decryption key.
        /// </summary>
        /// <value>
        /// The passphrase.
        /// </value>
        [Obsolete("Retrocompatibility")]
        [ApiMember(Name = "Passphrase", Description = "The passphrase used to generate the encryption/decryption key.")]
        public new String Passphrase { get;} = String.Empty;
        #pragma warning restore 0618

        /// <summary>
        /// Gets or sets the encryption key length.
        /// </summary>
        /// <value>
        /// The length of the encryption key.
        /// </value>
        [DataMember]
        [ApiMember(Name = "EncryptionKeyLength", Description = "The encryption key length to use.")]
        public UInt32 EncryptionKeyLength { get; set; }

        /// <summary>
        /// Gets or sets the receiver buffer latency in milliseconds.
        /// The latency is set to 40.
        /// Must be >= 20.
        /// </summary>
        /// <value>
        /// The receiver buffer latency in milliseconds.
        /// </value>
        [DataMember]
        [ApiMember(Name = "Latency", Description = "The latency in milliseconds. The latency is set to 40. Must be >= 20.")]
        public new Int32 Latency { get; set; } = 40;
        #endregion


        ///////////////
        #region StreamIdentity

        /// <summary>
        /// Gets an unique identifier for the current stream. For SRT streams, the Uri is the
        /// address and port of the remote source encoder.
        /// </summary>
        /// <returns>The URI for the current instance of the stream.</returns>
        public Uri Uri
        {
            // Scheme comes from Protocol, host from Host and port from BasePort, so changing any
            // of them changes the stream's identity. A null UnicastAddress never reaches
            // UriBuilder because Host substitutes IPv4Any.
            get
            {
                // BasePort widens from UInt16 to the int port argument without loss. Its
                // documented range is 1 to 65535, but nothing here checks it.
                return new UriBuilder(Protocol.ToScheme(), Host, BasePort).Uri;
            }
        }

        /// <summary>
        /// Gets a pretty URI for the current stream.
        /// In most cases the URI can be used as an identifier in the conformance monitor.
        /// For SRT streams, since the mode can also be 'Listener', we return 'localhost' for
        /// the address if it is 'Any' instead of returning the full 'Any' address (for all interfaces).
        /// </summary>
        /// <returns>The pretty URI for the current instance of the stream.</returns>
        public Uri PrettyUri
        {
            // Only the host is swapped. Scheme and port are carried over unchanged from Uri, so
            // PrettyUri differs from Uri only for an Any address.
            get
            {
                // This is an exact string match against IPv4Any and IPv6Any. A null
                // UnicastAddress, which Host turns into IPv4Any, therefore also shows as
                // localhost.
                var uriBuilder = new UriBuilder(Uri)
                {
                    Host = (Host == IPv4Any) || (Host == IPv6Any) ? "localhost" : Host
                };

                return uriBuilder.Uri;
            }
        }

        /// <summary>
        /// Gets the hostname used by this stream. In the case of an SRT stream, we return the unicast address,
        /// or IPv4Any if the address is unspecified.
        /// </summary>
        /// <returns>The hostname used by this stream.</returns>
        public string Host
        {
            // Never returns null. A missing UnicastAddress falls back to IPv4Any, and Uri and
            // PrettyUri rely on this. Any other value passes through unchanged.
            get
            {
                // Defensive check
                return UnicastAddress ?? IPv4Any;
            }
        }

        #endregion // StreamIdentity
    }
}
