using System;
using System.Globalization;
using System.Runtime.Serialization;
using ServiceStack;

namespace QUALETRO.Types
{
	/// <summary>
	/// Top-level encoder settings: which of audio and video are encoded, the nested video and audio
	/// settings, and the ID of the master encoder used for source format detection.
	/// </summary>
	[Serializable]
	[DataContract]
	public class EncoderSettings : IEquatable<EncoderSettings>, IDeepCloneable
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="EncoderSettings" /> class.
		/// </summary>
		public EncoderSettings()
		{
			// Video and Audio start non-null, but their setters accept null, and Equals, ToString
			// and DeepClone all allow for that.
			ContentTypesUsed = AVCombination.AudioAndVideo;
			Video = new EncoderVideoSettings();
			Audio = new EncoderAudioSettings();
			MasterEncoderModuleID = Guid.Empty;
		}

		/// <summary>
		/// Gets or sets audio and video encoding combination.
		/// </summary>
		[DataMember]
		[ApiAllowableValues("ContentTypesUsed", typeof(AVCombination))]
		public AVCombination ContentTypesUsed { get; set; }

		/// <summary>
		/// Gets or sets video encoding settings.
		/// </summary>
		[DataMember]
		public EncoderVideoSettings Video { get; set; }

		/// <summary>
		/// Gets or sets audio encoding settings.
		/// </summary>
		[DataMember]
		public EncoderAudioSettings Audio { get; set; }

		/// <summary>
		/// Gets or sets MasterEncoderModuleID - encoder used for source format auto detection.
		/// </summary>
		[DataMember]
		public Guid MasterEncoderModuleID { get; set; }

		/// <summary>
		/// Compares two module settings for equality.
		/// </summary>
		/// <param name="left">First object to compare.</param>
		/// <param name="right">Second object to compare.</param>
		/// <returns>
		///   True - if equal, otherwise False.
		/// </returns>
		public static bool operator ==(EncoderSettings left, EncoderSettings right)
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
		public static bool operator !=(EncoderSettings left, EncoderSettings right)
		{
			return !(left == right);
		}

		/// <summary>
		/// Compares this module settings with an object for equality.
		/// </summary>
		/// <param name="obj">Object to compare with.</param>
		/// <returns>
		/// True - if equal, otherwise False.
		/// </returns>
		public override bool Equals(object obj)
		{
			return Equals(obj as EncoderSettings);
		}

		/// <summary>
		/// Compares this module settings with another for equality.
		/// </summary>
		/// <param name="other">Object to compare with.</param>
		/// <returns>
		/// True - if equal, otherwise False.
		/// </returns>
		public bool Equals(EncoderSettings other)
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

			// Video and Audio use their == operators. Two nulls compare equal, null against
			// non-null is unequal, and otherwise the nested Equals decides.
			return ContentTypesUsed == other.ContentTypesUsed && Video == other.Video && Audio == other.Audio && MasterEncoderModuleID == other.MasterEncoderModuleID;
		}

		/// <summary>
		/// Calculates the hash code for this object.
		/// </summary>
		/// <returns>
		/// Calculated hash code for this object.
		/// </returns>
		public override int GetHashCode()
		{
			// The nested settings contribute their own hashes, which cover the same fields as
			// their Equals.
			int hashCode = ContentTypesUsed.GetHashCode();
			hashCode = ((hashCode << 2) | (hashCode >> 30)) + Video?.GetHashCode() ?? 0;
			hashCode = ((hashCode << 2) | (hashCode >> 30)) + Audio?.GetHashCode() ?? 0;
			hashCode = ((hashCode << 2) | (hashCode >> 30)) + MasterEncoderModuleID.GetHashCode();
			return hashCode;
		}

		/// <summary>
		/// Returns a culture dependent string representation of this object.
		/// </summary>
		/// <returns>
		/// A string value representation of this object.
		/// </returns>
		public override string ToString()
		{
			// A null nested settings object prints as missing! instead of throwing.
			return string.Format(CultureInfo.InvariantCulture, "Encoding {0}, Video settings: [{1}] Audio settings: [{2}], MasterEncoderGUID: {3}", ContentTypesUsed, Video?.ToString() ?? "missing!", Audio?.ToString() ?? "missing!", MasterEncoderModuleID.ToString());
		}

		/// <summary>
		/// Creates a deep copy of this object.
		/// </summary>
		/// <returns>
		/// A deep copy of this object.
		/// </returns>
		public virtual object DeepClone()
		{
			return DeepClone(new EncoderSettings());
		}

		/// <summary>
		/// Creates a deep copy of given settings.
		/// </summary>
		/// <param name="obj">Settings to create a deep copy from.</param>
		/// <returns>
		///   A deep copy of given settings.
		/// </returns>
		protected EncoderSettings DeepClone(EncoderSettings obj)
		{
			// This helper fills a caller-supplied instance so that subclasses keep their own type.
			// A null target gives null.
			if (ReferenceEquals(obj, null))
			{
				return null;
			}

			obj.ContentTypesUsed = ContentTypesUsed;
			// The nested settings are cloned, not shared, so editing the copy's Video or Audio
			// leaves the original alone. A null source stays null rather than keeping the
			// constructor's fresh instance.
			obj.Video = Video?.DeepClone() as EncoderVideoSettings;
			obj.Audio = Audio?.DeepClone() as EncoderAudioSettings;
			obj.MasterEncoderModuleID = MasterEncoderModuleID;
			return obj;
		}
	}
}
