using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    /// <summary>
    /// Represents the the video audio connector identifiers on hw monitors and kvm
    /// </summary>
    [DataContract]
	[Serializable]
	public class ConnectorIdentifiers
		: IEquatable<ConnectorIdentifiers>, IDeepCloneable
	{
		/// <summary>
		/// These backing fields serve the audio identifiers. Their setters turn null into an empty
		/// string, so they are never null. The video identifiers have no such guard.
		/// </summary>
		private string analogAudioInput1 = string.Empty;
		private string analogAudioInput2 = string.Empty;
		private string analogAudioInput3 = string.Empty;
		private string analogAudioInput4 = string.Empty;
		private string analogAudioOutput1 = string.Empty;

		/// <summary>
		/// Initializes a new instance of the <see cref="ConnectorIdentifiers" /> class.
		/// </summary>
		public ConnectorIdentifiers()
		{
			// The chained assignment starts every identifier empty. Apart from the first audio
			// output, the audio members go through their null-guarded setters.
			analogAudioOutput1 =
			VideoOutput4 = VideoOutput3 = VideoOutput2 = VideoOutput1 =
			AnalogAudioInput4 = AnalogAudioInput3 = AnalogAudioInput2 =
			AnalogAudioInput1 = VideoInput4 = VideoInput3 = VideoInput2 =
			VideoInput1 = string.Empty;
            // By default the video input counts as HDMI and not SDI. Nothing here keeps the two
            // flags exclusive.
            VideoInputIsHDMI = true;
            VideoInputIsSDI = false;
        }

		/// <summary>
		/// Gets or sets a value indicating whether the video input at index 0 is HDMI.
		/// </summary>
		/// <value>
		///   <c>true</c> if [video input at index 0 is HDMI]; otherwise, <c>false</c>.
		/// </value>
		[DataMember]
		public bool VideoInputIsHDMI { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the video input at index 0 is SDI.
		/// </summary>
		/// <value>
		///   <c>true</c> if [video input at index 0 is SDI]; otherwise, <c>false</c>.
		/// </value>
		[DataMember]
		public bool VideoInputIsSDI { get; set; }

		/// <summary>
		/// Gets or sets the 1st video input connector identifier.
		/// </summary>
		[DataMember]
		public string VideoInput1 { get; set; }

		/// <summary>
		/// The 2nd video input connector identifier.
		/// </summary>
		[DataMember]
		public string VideoInput2 { get; set; }

		/// <summary>
		/// Gets or sets the 3rd video input connector identifier.
		/// </summary>
		[DataMember]
		public string VideoInput3 { get; set; }

		/// <summary>
		/// Gets or sets the 4th input connector identifier.
		/// </summary>
		[DataMember]
		public string VideoInput4 { get; set; }

		/// <summary>
		/// Gets or sets the video output connector identifier 1.
		/// </summary>
		[DataMember]
		public string VideoOutput1 { get; set; }

		/// <summary>
		/// Gets or sets the video output connector identifier 2.
		/// </summary>
		[DataMember]
		public string VideoOutput2 { get; set; }

		/// <summary>
		/// Gets or sets the VideoOutput3 connector identifier.
		/// </summary>
		[DataMember]
		public string VideoOutput3 { get; set; }

		/// <summary>
		/// Gets or sets the video output connector identifier 4.
		/// </summary>
		[DataMember]
		public string VideoOutput4 { get; set; }

		/// <summary>
		/// Gets or sets the analog audio input connector identifier 1.
		/// </summary>
		[DataMember(IsRequired = false)]
		public string AnalogAudioInput1
		{
			get => analogAudioInput1;
			set => analogAudioInput1 = value ?? string.Empty;
		}

		/// <summary>
		/// Gets or sets the analog audio input connector identifier 2.
		/// </summary>
		[DataMember(IsRequired = false)]
		public string AnalogAudioInput2
		{
			get => analogAudioInput2;
			set => analogAudioInput2 = value ?? string.Empty;
		}

		/// <summary>
		/// Gets or sets the 3rd analog audio input connector identifier.
		/// </summary>
		[DataMember(IsRequired = false)]
		public string AnalogAudioInput3
		{
			get => analogAudioInput3;
			set => analogAudioInput3 = value ?? string.Empty;
		}

		/// <summary>
		/// Gets or sets the 4th analog audio input connector identifier.
		/// </summary>
		[DataMember(IsRequired = false)]
		public string AnalogAudioInput4
		{
			get => analogAudioInput4;
			set => analogAudioInput4 = value ?? string.Empty;
		}

		/// <summary>
		/// Gets or sets the analog audio output connector identifier1.
		/// </summary>
		[DataMember(IsRequired = false)]
		public string AnalogAudioOutput1
		{
			get => analogAudioOutput1;
			set => analogAudioOutput1 = value ?? string.Empty;
		}

		#region overrides

		/// <summary>
		/// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
		/// </summary>
		/// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
		/// <returns>
		///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals(object obj)
		{
			return Equals(obj as ConnectorIdentifiers);
		}
		#endregion overrides

		#region IEquatable<ConnectorIdentifiers>
		/// <summary>
		/// Implements the operator ==.
		/// </summary>
		/// <param name="left">a.</param>
		/// <param name="right">b.</param>
		/// <returns>true/false.</returns>
		public static bool operator ==(ConnectorIdentifiers left, ConnectorIdentifiers right)
		{
			if (ReferenceEquals(left, right))
				return true;

			if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
				return false;

			return left.Equals(right);
		}

		/// <summary>
		/// Implements the operator !=.
		/// </summary>
		/// <param name="left">a.</param>
		/// <param name="right">b.</param>
		/// <returns>true/false.</returns>
		public static bool operator !=(ConnectorIdentifiers left, ConnectorIdentifiers right)
		{
			return !(left == right);
		}

		/// <summary>
		/// gets the connector identifier for the port on the connection box
		/// </summary>
		public string GetIdentifierForPort(int portIndex, bool isInput)
		{
			// Port layout: indices 0 to 3 are the video connectors, 4 is the first analog audio
			// pair, and 5 has fixed labels. Any other index returns an empty string. isInput picks
			// the input member, otherwise the output member.
			switch (portIndex)
			{
				case 0:
					return isInput ? VideoInput1 : VideoOutput1;
				case 1:
					return isInput ? VideoInput2 : VideoOutput2;
				case 2:
					return isInput ? VideoInput3 : VideoOutput3;
				case 3:
					return isInput ? VideoInput4 : VideoOutput4;
				case 4:
					// This reads the backing field directly, which holds the same value the
					// AnalogAudioOutput1 property returns.
					return isInput ? AnalogAudioInput1 : analogAudioOutput1;
				case 5:
					// Port 5 has fixed names and no stored identifier, so it cannot be changed.
					return isInput ? "Microphone" : "Headphone";
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// sets the identifier for the port on the connection box
		/// </summary>
		public void SetIdentifierForPort(int portIndex, string identifier, bool isInput)
		{
			// Uses the same index layout as GetIdentifierForPort, but index 5 and any other index
			// are ignored without error. AnalogAudioInput2 to 4 cannot be reached by port index.
			switch (portIndex)
			{
				case 0:
					if (isInput)
					{
						// A null identifier stays null on the video ports, while the audio setters
						// store an empty string instead.
						VideoInput1 = identifier;
					}
					else
					{
						VideoOutput1 = identifier;
					}
					break;
				case 1:
					if (isInput)
					{
						VideoInput2 = identifier;
					}
					else
					{
						VideoOutput2 = identifier;
					}
					break;
				case 2:
					if (isInput)
					{
						VideoInput3 = identifier;
					}
					else
					{
						VideoOutput3 = identifier;
					}
					break;
				case 3:
					if (isInput)
					{
						VideoInput4 = identifier;
					}
					else
					{
						VideoOutput4 = identifier;
					}
					break;
				case 4:
					if (isInput)
					{
						AnalogAudioInput1 = identifier;
					}
					else
					{
						AnalogAudioOutput1 = identifier;
					}
					break;
			}
		}

		/// <summary>
		/// Indicates whether the current object is equal to another object of the same type.
		/// </summary>
		/// <param name="other">An object to compare with this object.</param>
		/// <returns>
		/// true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.
		/// </returns>
		public bool Equals(ConnectorIdentifiers other)
		{
			if (other == null)
				return false;

			if (ReferenceEquals(this, other))
				return true;

			// A derived type never equals a base instance.
			if (this.GetType() != other.GetType())
				return false;

			// String comparison is ordinal and case-sensitive. Both port-type flags also count
			// toward equality.
			return VideoInput1 == other.VideoInput1 && VideoInput2 == other.VideoInput2 &&
					VideoInput3 == other.VideoInput3 && VideoInput4 == other.VideoInput4 &&
					VideoOutput1 == other.VideoOutput1 && VideoOutput2 == other.VideoOutput2 &&
					VideoOutput3 == other.VideoOutput3 && VideoOutput4 == other.VideoOutput4 &&
					VideoInputIsHDMI == other.VideoInputIsHDMI && VideoInputIsSDI == other.VideoInputIsSDI &&
					AnalogAudioInput1 == other.AnalogAudioInput1 && AnalogAudioInput2 == other.AnalogAudioInput2 &&
					AnalogAudioInput3 == other.AnalogAudioInput3 && AnalogAudioInput4 == other.AnalogAudioInput4 &&
					AnalogAudioOutput1 == other.AnalogAudioOutput1;
		}
		#endregion
		#region methods
		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="object" />.
		/// </returns>
		public override int GetHashCode()
		{
			// unchecked lets the shifts and additions wrap on overflow instead of throwing in a
			// checked build.
			unchecked
			{
				// Members are folded in the same order that Equals compares them.
				var result = VideoInput1?.GetHashCode() ?? 0;
				result = ((result << 2) | (result >> 30)) + VideoInput2?.GetHashCode() ?? 0;
				result = ((result << 2) | (result >> 30)) + VideoInput3?.GetHashCode() ?? 0;
				result = ((result << 2) | (result >> 30)) + VideoInput4?.GetHashCode() ?? 0;
				result = ((result << 2) | (result >> 30)) + VideoOutput1?.GetHashCode() ?? 0;
				result = ((result << 2) | (result >> 30)) + VideoOutput2?.GetHashCode() ?? 0;
				result = ((result << 2) | (result >> 30)) + VideoOutput3?.GetHashCode() ?? 0;
				result = ((result << 2) | (result >> 30)) + VideoOutput4?.GetHashCode() ?? 0;
				result = ((result << 2) | (result >> 30)) + VideoInputIsHDMI.GetHashCode();
				result = ((result << 2) | (result >> 30)) + VideoInputIsSDI.GetHashCode();
				result = ((result << 2) | (result >> 30)) + AnalogAudioInput1?.GetHashCode() ?? 0;
				result = ((result << 2) | (result >> 30)) + AnalogAudioInput2?.GetHashCode() ?? 0;
				result = ((result << 2) | (result >> 30)) + AnalogAudioInput3?.GetHashCode() ?? 0;
				result = ((result << 2) | (result >> 30)) + AnalogAudioInput4?.GetHashCode() ?? 0;
				result = ((result << 2) | (result >> 30)) + AnalogAudioOutput1?.GetHashCode() ?? 0;
				return result;
			}
		}

		///<summary>
		/// Returns a <see cref="string" /> that represents this instance.
		///</summary>
		///
		///<returns>
		/// A <see cref="string" /> that represents this instance.
		/// </returns>
		public override string ToString()
		{
			// Invariant culture gives the same text on every machine. The two flags print as True
			// or False.
			return string.Format(CultureInfo.InvariantCulture, "VideoInput1 = '{0}', VideoInput2 = '{1}', VideoInput3 = '{2}', VideoInput4 = '{3}', VideoOutput1 = '{4}', VideoOutput2 = '{5}', VideoOutput3 = '{6}', VideoOutput4 = '{7}', VideoInputIsHDMI = '{8}', VideoInputIsSDI = '{9}', AnalogAudioInput1 = '{10}', AnalogAudioInput2 = '{11}', AnalogAudioInput3 = '{12}', AnalogAudioInput4 = '{13}', AnalogAudioOutput1 = '{14}'",
								 VideoInput1, VideoInput2, VideoInput3, VideoInput4,
								 VideoOutput1, VideoOutput2, VideoOutput3, VideoOutput4,
								 VideoInputIsHDMI, VideoInputIsSDI,
								 AnalogAudioInput1, AnalogAudioInput2, AnalogAudioInput3, AnalogAudioInput4,
								 AnalogAudioOutput1);
		}

		/// <summary>
		/// Returns a new instance of this object containing a deep copy of all values
		/// in each field of this instance, including instances referenced by fields of this class.
		/// </summary>
		/// <returns>A cloned instance of the <see cref="ConnectorIdentifiers" />.</returns>
		public virtual object DeepClone()
		{
			// The clone fills a fresh instance, so every constructor default is overwritten by
			// this instance's values.
			return this.DeepClone(new ConnectorIdentifiers());
		}

		/// <summary>
		/// Does a deep copy of this instance and all instances it references.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <returns>The populated <paramref name="obj" />, or <c>null</c> if it is <c>null</c>.</returns>
		protected ConnectorIdentifiers DeepClone(ConnectorIdentifiers obj)
		{
			// Unlike the Context overload, this one returns null for a null target instead of
			// throwing.
			if (obj == null)
				return null;

			// Strings are immutable, so copying the references gives an independent copy.
			obj.VideoInput1 = VideoInput1;
			obj.VideoInput2 = VideoInput2;
			obj.VideoInput3 = VideoInput3;
			obj.VideoInput4 = VideoInput4;
			obj.VideoOutput1 = VideoOutput1;
			obj.VideoOutput2 = VideoOutput2;
			obj.VideoOutput3 = VideoOutput3;
			obj.VideoOutput4 = VideoOutput4;
			obj.VideoInputIsHDMI = VideoInputIsHDMI;
			obj.VideoInputIsSDI = VideoInputIsSDI;
			obj.AnalogAudioInput1 = AnalogAudioInput1;
			obj.AnalogAudioInput2 = AnalogAudioInput2;
			obj.AnalogAudioInput3 = AnalogAudioInput3;
			obj.AnalogAudioInput4 = AnalogAudioInput4;
			obj.AnalogAudioOutput1 = AnalogAudioOutput1;
			return obj;
		}
		#endregion
	}
}
