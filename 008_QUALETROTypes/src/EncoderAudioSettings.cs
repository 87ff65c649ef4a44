using System;
using System.Globalization;
using System.Runtime.Serialization;
using ServiceStack;

namespace QUALETRO.Types
{
	/// <summary>
	/// AAC audio encoding settings plus the PCM channel count. Every property is a value type, so
	/// the copy made by DeepClone shares nothing with the original.
	/// </summary>
	[Serializable]
	[DataContract]
	public class EncoderAudioSettings : IEquatable<EncoderAudioSettings>, IDeepCloneable
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="EncoderAudioSettings" /> class.
		/// </summary>
		public EncoderAudioSettings()
		{
			// With these constructor defaults, two freshly built instances compare equal and hash
			// alike, since Equals covers all six properties.
			Bitrate = 128;
			Profile = AACProfile.LC;
			QualityLevel = AACQualityLevel.Level2;
			StreamFormat = AACStreamFormat.ADTS;
			UseTemporalNoiseShaping = true;
			NumOfPCMAudioChannels = 2;
		}

		/// <summary>
		/// Gets or sets audio bitrate.
		/// </summary>
		[DataMember]
		public int Bitrate { get; set; }

		/// <summary>
		/// Gets or sets audio profile.
		/// </summary>
		[DataMember]
		[ApiAllowableValues("Profile", typeof(AACProfile))]
		public AACProfile Profile { get; set; }

		/// <summary>
		/// Gets or sets audio stream format.
		/// </summary>
		[DataMember]
		[ApiAllowableValues("StreamFormat", typeof(AACStreamFormat))]
		public AACStreamFormat StreamFormat { get; set; }

		/// <summary>
		/// Gets or sets audio quality leval.
		/// </summary>
		[DataMember]
		[ApiAllowableValues("QualityLevel", typeof(AACQualityLevel))]
		public AACQualityLevel QualityLevel { get; set; }

		/// <summary>
		/// Gets or sets indicating whether of not to use temporal noise shaping.
		/// </summary>
		[DataMember]
		public bool UseTemporalNoiseShaping { get; set; }

		/// <summary>
		///  Gets or sets no of PCM audio channels - number of pair of PCM channels.
		/// </summary>
		[DataMember]
		[ApiAllowableValues("NumOfPCMAudioChannels", "2", "4", "6", "8", "16")]
		public int NumOfPCMAudioChannels { get; set; }

		/// <summary>
		/// Compares two module settings for equality.
		/// </summary>
		/// <param name="left">First object to compare.</param>
		/// <param name="right">Second object to compare.</param>
		/// <returns>
		///   True - if equal, otherwise False.
		/// </returns>
		public static bool operator ==(EncoderAudioSettings left, EncoderAudioSettings right)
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
		public static bool operator !=(EncoderAudioSettings left, EncoderAudioSettings right)
		{
			return !(left == right);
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
			return Equals(obj as EncoderAudioSettings);
		}

		/// <summary>
		/// Compares this module settings with another for equality.
		/// </summary>
		/// <param name="other">Object to compare with.</param>
		/// <returns>
		///   True - if equal, otherwise False.
		/// </returns>
		public bool Equals(EncoderAudioSettings other)
		{
			// The runtime types must be identical, so a subclass never equals a base instance.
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

			return Bitrate == other.Bitrate && Profile == other.Profile && QualityLevel == other.QualityLevel && StreamFormat == other.StreamFormat && UseTemporalNoiseShaping == other.UseTemporalNoiseShaping && NumOfPCMAudioChannels == other.NumOfPCMAudioChannels;
		}

		/// <summary>
		/// Calculates the hash code for this object.
		/// </summary>
		/// <returns>
		///   Calculated hash code for this object.
		/// </returns>
		public override int GetHashCode()
		{
			// This hashes the same six properties that Equals compares, in the same order, so
			// equal objects get equal hashes. For example, the default Bitrate of 128 shifted left
			// by two is 512 (128 shifted right by thirty is 0), and then the Profile hash is
			// added.
			int hashCode = Bitrate.GetHashCode();
			hashCode = ((hashCode << 2) | (hashCode >> 30)) + Profile.GetHashCode();
			hashCode = ((hashCode << 2) | (hashCode >> 30)) + QualityLevel.GetHashCode();
			hashCode = ((hashCode << 2) | (hashCode >> 30)) + StreamFormat.GetHashCode();
			hashCode = ((hashCode << 2) | (hashCode >> 30)) + UseTemporalNoiseShaping.GetHashCode();
			hashCode = ((hashCode << 2) | (hashCode >> 30)) + NumOfPCMAudioChannels.GetHashCode();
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
			// Invariant culture keeps the text the same whatever the machine's locale.
			return string.Format(CultureInfo.InvariantCulture, "Bitrate = [{0}], Profile = {1}, Quality level = {2}, Stream format = {3}, UseTNS = {4}, NoOfPCMPairs = {5}", Bitrate, Profile, QualityLevel, StreamFormat, UseTemporalNoiseShaping, NumOfPCMAudioChannels);
		}

		/// <summary>
		/// Creates a deep copy of this object.
		/// </summary>
		/// <returns>
		///   A deep copy of this object.
		/// </returns>
		public virtual object DeepClone()
		{
			return DeepClone(new EncoderAudioSettings());
		}

		/// <summary>
		/// Creates a deep copy of given settings.
		/// </summary>
		/// <param name="obj">Settings to create a deep copy from.</param>
		/// <returns>
		/// A deep copy of given settings.
		/// </returns>
		protected EncoderAudioSettings DeepClone(EncoderAudioSettings obj)
		{
			// This protected helper fills a caller-supplied instance, so a subclass can pass its
			// own type and reuse the copying. A null target yields null.
			if (ReferenceEquals(obj, null))
			{
				return null;
			}

			// Every property must be listed here, because one left out keeps its constructor
			// default in the copy.
			obj.Bitrate = Bitrate;
			obj.Profile = Profile;
			obj.QualityLevel = QualityLevel;
			obj.StreamFormat = StreamFormat;
			obj.UseTemporalNoiseShaping = UseTemporalNoiseShaping;
			obj.NumOfPCMAudioChannels = NumOfPCMAudioChannels;
			return obj;
		}
	}
}
