using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Linq;
using ServiceStack;

namespace QUALETRO.Types
{
	/// <summary>
	/// Video encoding settings. FrameSize, ScalingType, Pivot and Flip count only when UseFrameSize
	/// is set, and PixelFormat counts only when UsePixelFormat is set. Equals, GetHashCode and
	/// ToString all follow that rule.
	/// </summary>
	[Serializable]
	[DataContract]
	public class EncoderVideoSettings : IEquatable<EncoderVideoSettings>, IDeepCloneable
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="EncoderVideoSettings" /> class.
		/// </summary>
		public EncoderVideoSettings()
		{
			// Pivot, Flip and FrameRateDivider stay at their type defaults. The default
			// PixelFormat, YUV422_10bits, is one of the formats that GetSupportedPixelFormats
			// lists for the default High422 profile.
			UseFrameSize = false;
			FrameSize = new Size { Width = 1920, Height = 1080 };
            ScalingType = ScalingType.ScaleToFitAllContent;
            UsePixelFormat = false;
            PixelFormat = PixelFormat.YUV422_10bits;
            TargetBitrate = 15000;
			Profile = VideoEncodingProfile.High422;
			GOP = new GroupOfPictures { IFrameInterval = 60, PFrameInterval = 1 };
			RateControl = new VideoRateControl();
			ForceCAVLC = false;
			UseFfmpegCBR = false;
        }

		/// <summary>
		/// Gets or sets if using frame size setting.
		/// </summary>
		[DataMember]
		public bool UseFrameSize { get; set; }

		/// <summary>
		/// Gets or sets frame size to resize output video.
		/// </summary>
		[DataMember]
		public Size FrameSize { get; set; }

		/// <summary>
		/// Gets or sets scaling mode used for video resizing (frame size output).
		/// </summary>
		[DataMember]
        [ApiAllowableValues("ScalingType", typeof(ScalingType))]
        public ScalingType ScalingType { get; set; }

		/// <summary>
		/// Gets or sets pivot setting for video scaling.
		/// </summary>
		[DataMember]
		[ApiAllowableValues("Pivot", typeof(Pivot))]
		public Pivot Pivot { get; set; }

		/// <summary>
		/// Gets or sets flip setting for video scaling.
		/// </summary>
		[DataMember]
		[ApiAllowableValues("Flip", typeof(Flip))]
		public Flip Flip { get; set; }

		/// <summary>
		/// Gets or sets if using pixel format.
		/// </summary>
		[DataMember]
		public bool UsePixelFormat { get; set; }

		/// <summary>
		/// Gets or sets pixel format used for video encoding.
		/// </summary>
		[DataMember]
		[ApiAllowableValues("PixelFormat", typeof(PixelFormat))]
		public PixelFormat PixelFormat { get; set; }

		/// <summary>
		/// Gets or sets if to encode without any video quality loss.
		/// </summary>
		[DataMember]
		[Obsolete("Lossless encoding isn't supported. Property is ignored")]
		public bool UseLosslessEncoding { get; set; }

		/// <summary>
		/// Gets or sets if to force the CAVLC encoding by level limits.
		/// </summary>
		[DataMember(IsRequired = false)]
		public bool ForceCAVLC { get; set; }

		/// <summary>
		/// Gets or sets target bitrate in kb/s.
		/// </summary>
		[DataMember]
		public int TargetBitrate { get; set; }

		/// <summary>
		/// Gets or sets target encoding profile.
		/// </summary>
		[DataMember]
		[ApiAllowableValues("Profile", typeof(VideoEncodingProfile))]
		public VideoEncodingProfile Profile { get; set; }

		/// <summary>
		/// Gets GroupOfPictures (GOP) for video encoding.
		/// </summary>
		[DataMember]
		public GroupOfPictures GOP { get; private set; }

		/// <summary>
		/// Gets video rate control settings.
		/// </summary>
		[DataMember]
		public VideoRateControl RateControl { get; private set; }

		/// <summary>
		/// Gets the useMuxRate value for ffmpeg CBR mode.
		/// </summary>
		[DataMember(IsRequired = false)]
		public bool UseFfmpegCBR { get; set; }

		/// <summary>
		/// Gets or sets the frame rate divider.
		/// </summary>
		[DataMember(IsRequired = false)]
		public int FrameRateDivider { get; set; }

		/// <summary>
		/// Compares two module settings for equality.
		/// </summary>
		/// <param name="left">First object to compare.</param>
		/// <param name="right">Second object to compare.</param>
		/// <returns>
		///   True - if equal, otherwise False.
		/// </returns>
		public static bool operator ==(EncoderVideoSettings left, EncoderVideoSettings right)
		{
			if (ReferenceEquals(left, right))
			{
				return true;
			}
			else if (left is null || right is null)
			{
				return false;
			}

			return left.Equals(right);
		}

		/// <summary>
		/// Compares two module settings for inequality.
		/// </summary>
		/// <param name="left">First object to compare.</param>
		/// <param name="right">Second object to compare.</param>
		/// <returns>
		///   True - if not equal, otherwise False.
		/// </returns>
		public static bool operator !=(EncoderVideoSettings left, EncoderVideoSettings right)
		{
			return !(left == right);
		}

		/// <summary>
		/// Gets supported pixel formats for the given profile:
		/// Baseline, Main and High accept the default pixel format only.
		/// High 10 accepts two pixel formats.
		/// High 4:2:2, High 4:4:4 and CAVLC 4:4:4 intra accept four pixel formats.
		/// </summary>
		/// <param name="profile">The profile.</param>
		/// <returns>An array with all supported pixel formats.</returns>
		public static PixelFormat[] GetSupportedPixelFormats(VideoEncodingProfile profile)
		{
			// Each listed profile gets a new array on each call, so callers may change it. Any
			// other profile gets the shared empty array. Baseline, Main and High get a one-element
			// array holding the enum's zero value.
			switch (profile)
			{
				case VideoEncodingProfile.Baseline:
				case VideoEncodingProfile.Main:
				case VideoEncodingProfile.High:
					return new PixelFormat[1];
				case VideoEncodingProfile.High10:
					return new PixelFormat[] { PixelFormat.YUV420_8bits, PixelFormat.YUV420_10bits };
				case VideoEncodingProfile.High422:
					return new PixelFormat[] { PixelFormat.YUV420_8bits, PixelFormat.YUV422_8bits, PixelFormat.YUV420_10bits, PixelFormat.YUV422_10bits };
				case VideoEncodingProfile.High444:
					return new PixelFormat[] { PixelFormat.YUV420_8bits, PixelFormat.YUV422_8bits, PixelFormat.YUV420_10bits, PixelFormat.YUV422_10bits };
				case VideoEncodingProfile.Cavlc444Intra:
					return new PixelFormat[] { PixelFormat.YUV420_8bits, PixelFormat.YUV422_8bits, PixelFormat.YUV420_10bits, PixelFormat.YUV422_10bits };
				default:
					return Array.Empty<PixelFormat>();
			}
		}

		/// <summary>
		/// Compares this module settings with an object for equality.
		/// </summary>
		/// <param name="obj">Object to compare with.</param>
		/// <returns>
		///   True - if equal, otherwise False.
		/// </returns>
		public override bool Equals(object obj)
		{
			return Equals(obj as EncoderVideoSettings);
		}

		/// <summary>
		/// Compares this module settings with another for equality.
		/// </summary>
		/// <param name="other">Object to compare with.</param>
		/// <returns>
		/// True - if equal, otherwise False.
		/// </returns>
		public bool Equals(EncoderVideoSettings other)
		{
			if (other is null)
			{
				return false;
			}
			else if (ReferenceEquals(this, other))
			{
				return true;
			}
			else if (GetType() != other.GetType())
			{
				return false;
			}

			// These fields are always compared. UseFrameSize and UsePixelFormat are known to be
			// equal on both sides before the conditional checks below, so testing only this side's
			// flag is enough. UseLosslessEncoding takes no part in equality, hashing, text or
			// copying.
			bool isEqual = UseFrameSize == other.UseFrameSize && UsePixelFormat == other.UsePixelFormat && TargetBitrate == other.TargetBitrate && ForceCAVLC == other.ForceCAVLC && Profile == other.Profile && GOP == other.GOP && RateControl == other.RateControl && UseFfmpegCBR == other.UseFfmpegCBR;

			// For example, two instances with UseFrameSize false, one at 1920x1080 and the other
			// at 1280x720, still compare equal, because size, scaling, pivot and flip are skipped.
			if (isEqual && UseFrameSize)
			{
				isEqual = FrameSize == other.FrameSize;
                isEqual = isEqual && ScalingType == other.ScalingType;
                isEqual = isEqual && Pivot == other.Pivot;
				isEqual = isEqual && Flip == other.Flip;
			}

			if (isEqual && UsePixelFormat)
			{
				isEqual = PixelFormat == other.PixelFormat;
			}

			// FrameRateDivider is compared whatever the flags are.
			isEqual = isEqual && FrameRateDivider == other.FrameRateDivider;

			return isEqual;
		}

		/// <summary>
		/// Calculates the hash code for this object.
		/// </summary>
		/// <returns>
		///   Calculated hash code for this object.
		/// </returns>
		public override int GetHashCode()
		{
			// This must skip exactly the fields that Equals skips. Hashing a FrameSize or
			// PixelFormat that Equals ignores would give equal objects different hashes.
			int hashCode = UseFrameSize.GetHashCode();
			hashCode = ((hashCode << 2) | (hashCode >> 30)) + UsePixelFormat.GetHashCode();
			hashCode = ((hashCode << 2) | (hashCode >> 30)) + TargetBitrate;
			hashCode = ((hashCode << 2) | (hashCode >> 30)) + ForceCAVLC.GetHashCode();
			hashCode = ((hashCode << 2) | (hashCode >> 30)) + Profile.GetHashCode();
			hashCode = ((hashCode << 2) | (hashCode >> 30)) + (GOP?.GetHashCode() ?? 0);
			hashCode = ((hashCode << 2) | (hashCode >> 30)) + (RateControl?.GetHashCode() ?? 0);
			hashCode = ((hashCode << 2) | (hashCode >> 30)) + UseFfmpegCBR.GetHashCode();

			if (UseFrameSize)
			{
				hashCode = ((hashCode << 2) | (hashCode >> 30)) + (FrameSize?.GetHashCode() ?? 0);
				hashCode = ((hashCode << 2) | (hashCode >> 30)) + ScalingType.GetHashCode();
				hashCode = ((hashCode << 2) | (hashCode >> 30)) + Pivot.GetHashCode();
				hashCode = ((hashCode << 2) | (hashCode >> 30)) + Flip.GetHashCode();
			}

			if (UsePixelFormat)
			{
				hashCode = ((hashCode << 2) | (hashCode >> 30)) + PixelFormat.GetHashCode();
			}

			hashCode = ((hashCode << 2) | (hashCode >> 30)) + FrameRateDivider.GetHashCode();
			return hashCode;
		}

		/// <summary>
		/// Returns a culture dependent string representation of this object.
		/// </summary>
		/// <returns>
		///   A string value representation of this object.
		/// </returns>
		public override string ToString()
		{
			// Fields that Equals ignores print as n/a or not specified, so the text matches what
			// equality sees.
			return string.Format(CultureInfo.InvariantCulture, "Frame size = [{0}], Scaling = {1}, Pivot = {2}, Flip = {3}, Pixel Format = {4}, Target bitrate = {5} kb/s, Frame rate divider = {6}, Force CAVLC = {7}, Profile = {8}, GOP = [{9}], Rate control = [{10}], UseMuxRate = {11}", UseFrameSize ? FrameSize?.ToString() ?? "missing!" : "n/a", UseFrameSize ? ScalingType.ToString() : "n/a", UseFrameSize ? Pivot.ToString() : "n/a", UseFrameSize ? Flip.ToString() : "n/a", UsePixelFormat ? PixelFormat.ToString() : "not specified", TargetBitrate, FrameRateDivider, ForceCAVLC, Profile, GOP?.ToString() ?? "Missing!", RateControl?.ToString() ?? "Missing!", UseFfmpegCBR);
		}

		/// <summary>
		/// Creates a deep copy of this object.
		/// </summary>
		/// <returns>
		///   A deep copy of this object.
		/// </returns>
		public virtual object DeepClone()
		{
			return DeepClone(new EncoderVideoSettings());
		}

		/// <summary>
		/// Creates a deep copy of given settings.
		/// </summary>
		/// <param name="obj">Settings to create a deep copy from.</param>
		/// <returns>
		///   A deep copy of given settings.
		/// </returns>
		protected EncoderVideoSettings DeepClone(EncoderVideoSettings obj)
		{
			// A null target gives null. Fields are copied even when their flag is off, so the
			// hidden values survive a clone. UseLosslessEncoding is not copied and keeps whatever
			// the target held.
			if (ReferenceEquals(obj, null))
			{
				return null;
			}

			obj.UseFrameSize = UseFrameSize;
			// FrameSize, GOP and RateControl are cloned rather than shared. A null source value
			// replaces the target's constructor-made instance with null.
			obj.FrameSize = FrameSize?.DeepClone() as Size;
			obj.ScalingType = ScalingType;
			obj.Pivot = Pivot;
			obj.Flip = Flip;
			obj.UsePixelFormat = UsePixelFormat;
			obj.ForceCAVLC = ForceCAVLC;
			obj.PixelFormat = PixelFormat;
			obj.TargetBitrate = TargetBitrate;
			obj.FrameRateDivider = FrameRateDivider;
			obj.Profile = Profile;
			// GOP and RateControl have private setters, so this helper and the constructor are the
			// only code in this class that replaces them.
			obj.GOP = GOP?.DeepClone() as GroupOfPictures;
			obj.RateControl = RateControl?.DeepClone() as VideoRateControl;
			obj.UseFfmpegCBR = UseFfmpegCBR;
			return obj;
		}
	}
}
