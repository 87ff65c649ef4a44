using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
	/// <summary>
	/// Holds eleven transport-stream PID values. Setters raise PropertyChanged only when the value
	/// actually changes, while ResetCustomPids writes the fields directly and raises the events
	/// itself.
	/// </summary>
	[Serializable]
	[DataContract]
	public class CustomPids : IEquatable<CustomPids>, IDeepCloneable, INotifyPropertyChanged
	{
		private uint firstAudioTrackPid;

		private uint secondAudioTrackPid;

		private uint thirdAudioTrackPid;

		private uint fourthAudioTrackPid;

		private uint fifthAudioTrackPid;

		private uint sixthAudioTrackPid;

		private uint seventhAudioTrackPid;

		private uint eighthAudioTrackPid;

		private uint videoAndPcrPid;

		private uint ancPid;

		private uint scte35Pid;

		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Gets or sets first audio track PID.
		/// </summary>
		[DataMember]
		public uint FirstAudioTrackPid
		{
			get
			{
				return firstAudioTrackPid;
			}
			set
			{
				// Equal writes are skipped, so bound listeners see no change event for an
				// assignment that changes nothing.
				if (firstAudioTrackPid != value)
				{
					firstAudioTrackPid = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets second audio track PID.
		/// </summary>
		[DataMember]
		public uint SecondAudioTrackPid
		{
			get
			{
				return secondAudioTrackPid;
			}
			set
			{
				if (secondAudioTrackPid != value)
				{
					secondAudioTrackPid = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets third audio track PID.
		/// </summary>
		[DataMember]
		public uint ThirdAudioTrackPid
		{
			get
			{
				return thirdAudioTrackPid;
			}
			set
			{
				if (thirdAudioTrackPid != value)
				{
					thirdAudioTrackPid = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets fourth audio track PID.
		/// </summary>
		[DataMember]
		public uint FourthAudioTrackPid
		{
			get
			{
				return fourthAudioTrackPid;
			}
			set
			{
				if (fourthAudioTrackPid != value)
				{
					fourthAudioTrackPid = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets fifth audio track PID.
		/// </summary>
		[DataMember]
		public uint FifthAudioTrackPid
		{
			get
			{
				return fifthAudioTrackPid;
			}
			set
			{
				if (fifthAudioTrackPid != value)
				{
					fifthAudioTrackPid = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets sixth audio track PID.
		/// </summary>
		[DataMember]
		public uint SixthAudioTrackPid
		{
			get
			{
				return sixthAudioTrackPid;
			}
			set
			{
				if (sixthAudioTrackPid != value)
				{
					sixthAudioTrackPid = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets seventh audio track PID.
		/// </summary>
		[DataMember]
		public uint SeventhAudioTrackPid
		{
			get
			{
				return seventhAudioTrackPid;
			}
			set
			{
				if (seventhAudioTrackPid != value)
				{
					seventhAudioTrackPid = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets eighth audio track PID.
		/// </summary>
		[DataMember]
		public uint EighthAudioTrackPid
		{
			get
			{
				return eighthAudioTrackPid;
			}
			set
			{
				if (eighthAudioTrackPid != value)
				{
					eighthAudioTrackPid = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets video and PCR PID.
		/// </summary>
		[DataMember]
		public uint VideoAndPcrPid
		{
			get
			{
				return videoAndPcrPid;
			}
			set
			{
				if (videoAndPcrPid != value)
				{
					videoAndPcrPid = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets ancilliary data PID.
		/// </summary>
		[DataMember]
		public uint AncPid
		{
			get
			{
				return ancPid;
			}
			set
			{
				if (ancPid != value)
				{
					ancPid = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets Scte35 PID.
		/// </summary>
		[DataMember]
		public uint Scte35Pid
		{
			get
			{
				return scte35Pid;
			}
			set
			{
				if (scte35Pid != value)
				{
					scte35Pid = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Compares two custom PIDs for equality.
		/// </summary>
		/// <param name="left">First object to compare.</param>
		/// <param name="right">Second object to compare.</param>
		/// <returns>
		/// True - if equal, otherwise False.
		/// </returns>
		public static bool operator ==(CustomPids left, CustomPids right)
		{
			// This is checked first so that two null operands compare equal without calling Equals
			// on null.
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
		/// Compares two custom PIDs for instquality.
		/// </summary>
		/// <param name="left">First object to compare.</param>
		/// <param name="right">Second object to compare.</param>
		/// <returns>
		/// True - if not equal, otherwise False.
		/// </returns>
		public static bool operator !=(CustomPids left, CustomPids right)
		{
			return !(left == right);
		}

		/// <summary>
		/// Compares this custom PIDs with an object for equality.
		/// </summary>
		/// <param name="obj">Object to compare with.</param>
		/// <returns>
		/// True - if equal, otherwise False.
		/// </returns>
		public override bool Equals(object obj)
		{
			// A non-CustomPids argument becomes null through the as cast and so compares unequal.
			return Equals(obj as CustomPids);
		}

		/// <summary>
		/// Compares this custom PIDs with another for equality.
		/// </summary>
		/// <param name="other">Object to compare with.</param>
		/// <returns>
		/// True - if equal, otherwise False.
		/// </returns>
		public bool Equals(CustomPids other)
		{
			// The exact runtime types must match, so a subclass instance never equals a plain
			// CustomPids, even with identical PIDs. This keeps Equals symmetric.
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

			return FirstAudioTrackPid == other.FirstAudioTrackPid && SecondAudioTrackPid == other.SecondAudioTrackPid && ThirdAudioTrackPid == other.ThirdAudioTrackPid && FourthAudioTrackPid == other.FourthAudioTrackPid && FifthAudioTrackPid == other.FifthAudioTrackPid && SixthAudioTrackPid == other.SixthAudioTrackPid && SeventhAudioTrackPid == other.SeventhAudioTrackPid && EighthAudioTrackPid == other.EighthAudioTrackPid && VideoAndPcrPid == other.VideoAndPcrPid && AncPid == other.AncPid && Scte35Pid == other.Scte35Pid;
		}

		/// <summary>
		/// Calculates the hash code for this object.
		/// </summary>
		/// <returns>
		/// Calculated hash code for this object.
		/// </returns>
		public override int GetHashCode()
		{
			// Each step shifts the running value left by two, ORs in the value shifted right by
			// thirty, and then adds the next field, so field order changes the result. A uint hash
			// is its bits read as an int. Additions wrap rather than throw in unchecked
			// arithmetic.
			int hashCode = FirstAudioTrackPid.GetHashCode();
			hashCode = ((hashCode << 2) | (hashCode >> 30)) + SecondAudioTrackPid.GetHashCode();
			hashCode = ((hashCode << 2) | (hashCode >> 30)) + ThirdAudioTrackPid.GetHashCode();
			hashCode = ((hashCode << 2) | (hashCode >> 30)) + FourthAudioTrackPid.GetHashCode();
			hashCode = ((hashCode << 2) | (hashCode >> 30)) + FifthAudioTrackPid.GetHashCode();
			hashCode = ((hashCode << 2) | (hashCode >> 30)) + SixthAudioTrackPid.GetHashCode();
			hashCode = ((hashCode << 2) | (hashCode >> 30)) + SecondAudioTrackPid.GetHashCode();
			hashCode = ((hashCode << 2) | (hashCode >> 30)) + EighthAudioTrackPid.GetHashCode();
			hashCode = ((hashCode << 2) | (hashCode >> 30)) + VideoAndPcrPid.GetHashCode();
			hashCode = ((hashCode << 2) | (hashCode >> 30)) + AncPid.GetHashCode();
			hashCode = ((hashCode << 2) | (hashCode >> 30)) + Scte35Pid.GetHashCode();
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
			return string.Format(CultureInfo.InvariantCulture, "FirstAudioTrackPid = {0}, SecondAudioTrackPid = {1}, ThirdAudioTrackPid = {2}, FourthAudioTrackPid = {3}, FifthAudioTrackPid = {4}, SixthAudioTrackPid = {5}, SeventhAudioTrackPid = {6}, EighthAudioTrackPid = {7}, Video and PCR PID = {8}, Anc PID = {9}, Scte35 PID = {10}", FirstAudioTrackPid, SecondAudioTrackPid, ThirdAudioTrackPid, FourthAudioTrackPid, FifthAudioTrackPid, SixthAudioTrackPid, SeventhAudioTrackPid, EighthAudioTrackPid, VideoAndPcrPid, AncPid, Scte35Pid);
		}

		/// <summary>
		/// Creates a deep copy of this object.
		/// </summary>
		/// <returns>
		/// A deep copy of this object.
		/// </returns>
		public virtual object DeepClone()
		{
			// The values go through the setters on a new object that has no subscribers yet, so
			// the events reach no one. The copy is always a plain CustomPids, so a subclass that
			// does not override this gets a copy that its own Equals rejects.
			return new CustomPids
			{
				FirstAudioTrackPid = FirstAudioTrackPid,
				SecondAudioTrackPid = SecondAudioTrackPid,
				ThirdAudioTrackPid = ThirdAudioTrackPid,
				FourthAudioTrackPid = FourthAudioTrackPid,
				FifthAudioTrackPid = FifthAudioTrackPid,
				SixthAudioTrackPid = SixthAudioTrackPid,
				SeventhAudioTrackPid = SeventhAudioTrackPid,
				EighthAudioTrackPid = EighthAudioTrackPid,
				VideoAndPcrPid = VideoAndPcrPid,
				AncPid = AncPid,
				Scte35Pid = Scte35Pid
			};
		}

		/// <summary>
		/// Reset video,audio, vanc, and scte35 pid setting for analog audio and for PCM audio (except for Audio-PCM-16).
		/// PID for various track below is set to zero and not used.
		/// </summary>
		/// <param name="isAnalogAudio"> set preset value if the input record is analog or not</param>
		/// <param name="isAudioPCM"> set preset value if the input record is PCM or not</param>
		/// <param name="isAudioPCM16"> set preset value if the input record is PCM-16 or not</param>
		public void ResetCustomPids(bool isAnalogAudio = false, bool isAudioPCM = false, bool isAudioPCM16 = false)
		{
			// There are three outcomes. For analog, or for PCM other than PCM-16, the fifth PID is
			// cleared, and the first, video/PCR, ANC and SCTE-35 PIDs are kept. For neither analog
			// nor PCM, all eleven PIDs become zero, so ResetCustomPids() with no arguments zeroes
			// everything. For PCM-16 that is not analog, the first and fifth PIDs are kept as
			// well.
			if (isAnalogAudio || (isAudioPCM && !isAudioPCM16))
			{
				fifthAudioTrackPid = 0;
				OnPropertyChanged(nameof(FifthAudioTrackPid));
			}
			else if (!isAnalogAudio && !isAudioPCM)
			{
				// The fields are written directly, bypassing the setters' change check, so the
				// events below fire even for PIDs that were already zero.
				this.firstAudioTrackPid = 0;
				this.fifthAudioTrackPid = 0;
				this.videoAndPcrPid = 0;
				this.ancPid = 0;
				this.scte35Pid = 0;
				OnPropertyChanged(nameof(FirstAudioTrackPid));
				OnPropertyChanged(nameof(FifthAudioTrackPid));
				OnPropertyChanged(nameof(VideoAndPcrPid));
				OnPropertyChanged(nameof(AncPid));
				OnPropertyChanged(nameof(Scte35Pid));
			}

			// This runs after either branch and also when neither matched, so tracks two, three,
			// four, six, seven and eight are always cleared.
			secondAudioTrackPid = 0;
			thirdAudioTrackPid = 0;
			fourthAudioTrackPid = 0;
			sixthAudioTrackPid = 0;
			seventhAudioTrackPid = 0;
			eighthAudioTrackPid = 0;
			OnPropertyChanged(nameof(SecondAudioTrackPid));
			OnPropertyChanged(nameof(ThirdAudioTrackPid));
			OnPropertyChanged(nameof(FourthAudioTrackPid));
			OnPropertyChanged(nameof(SixthAudioTrackPid));
			OnPropertyChanged(nameof(SeventhAudioTrackPid));
			OnPropertyChanged(nameof(EighthAudioTrackPid));
		}

		/// <summary>
		/// Invokes the PropertyChanged event with handlers.
		/// </summary>
		/// <param name="propertyName">Name of a property.</param>
		protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			// The delegate is read once through ?., which avoids a null call if the last handler
			// unsubscribes between the test and the invoke. CallerMemberName supplies the name
			// when this is called from a setter, and ResetCustomPids passes the names explicitly.
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
