using System;
using System.Linq;
using System.Text;

using System.Runtime.Serialization;

using System.Xml.Serialization;
using System.Xml.Schema;

using ServiceStack;

using QUALETRO.Types.Pipeline.Extensions;

namespace QUALETRO.Types.Decoder
{
    /// <summary>
    /// The PipelineSettings Pipeline module.
    /// This is a modude used to put global Pipeline settings.
    /// </summary>
    [Serializable]
    [DataContract]
    [Api(Description = @"A PipelineSettings Pipeline module. This is a modude used to put global Pipeline settings.")]
    public partial class PipelineSettings : ModuleBase<PipelineSettings.DecoderGlobalSettings>
    {
        #region Members

        /// <summary>
        /// This is always false for every endpoint and module type, so the global settings module
        /// never joins the chain of connected modules.
        /// </summary>
        public override bool CanConnect(ModuleEndpoint endPoint, Type moduleType)
        {
            // This module can not be moved from its origin. It can not connect to anything.
            // its hardcoded position in the Pipeline.
            return false;
        }

        #endregion // Members

        #region ICloneable

        public override object DeepClone()
        {
            // Allocates the concrete type and lets the base deep cloner fill it in.
            return DeepClone(new PipelineSettings());
        }

        #endregion // ICloneable
    }

    public partial class PipelineSettings
    {
        /// <summary>
        /// PipelineSettings settings.
        /// </summary>
        [DataContract]
        [Api(Description = @"The PipelineSettings global module settings. These settings are for all modules and will be applied globally on the device.")]
        public partial class DecoderGlobalSettings : IEquatable<DecoderGlobalSettings>, IDeepCloneable
        {
            ///////////////
            #region Propeties

            /// <summary>
            /// Gets or sets a value indicating whether or not to show
            /// the media name on the screen. Default is false (don't show the media name on screen).
            /// </summary>
            /// <value>
            /// <c>true</c> if show the media name on the screen; otherwise, <c>false</c>.
            /// </value>
            [DataMember]
            [ApiMember(Name = "DisplayMediaNamesOnScreen", Description = @"Boolean value indicating whether or not to show the media name on the screen. Default is false.")]
            public Boolean DisplayMediaNamesOnScreen { get; set; }

            /// <summary>
            /// Gets or sets a value indicating whether or not to show
            /// the audio icon state on the screen. Default is false (don't show the audio muted icon on screen).
            /// </summary>
            /// <value>
            /// <c>true</c> if we should show the audio muted state of the device; otherwise, <c>false</c>.
            /// </value>
            [DataMember]
            [ApiMember(Name = "DisplayAudioIconOnScreen", Description = @"Boolean value indicating whether or not to show the audio icon state on the screen. Default is false.")]
            public Boolean DisplayAudioIconOnScreen { get; set; }

            /// <summary>
            /// Gets or sets the failsafe stream if enabled by the user.
            /// If the Pipeline has no valid media to playback, the application will show the user this stream instead.
            /// </summary>
            /// <value>
            /// The failsafe stream.
            /// </value>
            [DataMember]
            [ApiMember(Name = "Failsafe", Description = @"The failsafe stream if enabled by the user.")]
            public IStreamContent Failsafe { get; set; } = null;

            /// <summary>
            /// Gets or sets The background color of the compositing surface. Default is black.
            /// </summary>
            /// <value>
            /// The color of the background.
            /// </value>
            [DataMember]
            [ApiMember(Name = "BackgroundColor", Description = @"The background color of the compositing surface. Default is black.")]
            public ArgbPixel BackgroundColor { get; set; } = new ArgbPixel{Red=0x00, Green=0x00, Blue=0x00, Alpha=0xFF };

            #endregion // Propeties

            #region Operators

            public static bool operator==(DecoderGlobalSettings left, DecoderGlobalSettings right)
            {
                // left?.Equals(right) is null only when left is null, and the result is then
                // whether right is also null. So null == null is true and null == x is false.
                return ((left?.Equals(right)) ?? ((object)right==null));
            }

            public static bool operator!=(DecoderGlobalSettings left, DecoderGlobalSettings right)
            {
                // Delegate to the == operator above.
                return !(left == right);
            }

            #endregion

            #region Object Override

            /// <summary>
            /// Any object that is not a DecoderGlobalSettings becomes null here and so compares
            /// unequal.
            /// </summary>
            public override bool Equals(Object obj)
            {
                // We call the self class overloaded operator.
                return Equals(obj as DecoderGlobalSettings);
            }

            public bool Equals(DecoderGlobalSettings other)
            {
                // If parameter is null return false.
                if ((object)other == null)
                {
                    return false;
                }

                if (object.ReferenceEquals(this, other))
                {
                    return true;
                }

                // Failsafe is compared by Uri only. Two different stream objects with the same Uri
                // count as equal, and two null Failsafe values match because both sides give null.
                return (this.DisplayMediaNamesOnScreen == other.DisplayMediaNamesOnScreen)
                    && (this.DisplayAudioIconOnScreen == other.DisplayAudioIconOnScreen)
                    && (this.BackgroundColor == other.BackgroundColor)
                    && (this.Failsafe?.Uri == other.Failsafe?.Uri);
            }

            /// <summary>
            /// The seed is 0 because there is no base class hash to start from.
            /// </summary>
            public override int GetHashCode()
            {
                var builder = new Types.Utilities.HashCodeBuilder(0);

                builder.Add(this.DisplayMediaNamesOnScreen);
                builder.Add(this.DisplayAudioIconOnScreen);
                builder.Add(this.BackgroundColor);
                builder.Add(this.Failsafe);

                return builder;
            }
            #endregion // Object Override

            #region IDeepCloneable

            public object DeepClone()
            {
                // Defensive check.
                if ((object)this == null)
                {
                    return null;
                }

                // The two flags are plain copies. BackgroundColor and Failsafe go through
                // DeepCloneInferred instead of being assigned, so the clone does not take the
                // original's references directly.
                var clone = new DecoderGlobalSettings
                {
                    // Copy the value objects first, then the reference objects.
                    DisplayMediaNamesOnScreen = this.DisplayMediaNamesOnScreen,
                    DisplayAudioIconOnScreen = this.DisplayAudioIconOnScreen,

                    BackgroundColor = this.BackgroundColor.DeepCloneInferred<ArgbPixel>(),
                    Failsafe = this.Failsafe.DeepCloneInferred<IStreamContent>(),
                };

                return clone;
            }

            #endregion IDeepCloneable
        }
    }
}
