/*
 * Describes the result of a signal detection on one input port: which signal kinds were checked,
 * whether each was found, and its parameters. The two shorter constructors cover a detection of
 * one kind and mark the other kind absent with null parameters. The full constructor takes every
 * value as given. ToString reports only the kinds flagged in DetectionPerformed.
 */
using System;

using QUALETRO.Types;

namespace QUALETRO.Device {
	/// <summary>
	/// Event arguments for changes in input channel signals
	/// </summary>
	public class InputSignalChangedEventArgs : EventArgs {
		public InputSignalChangedEventArgs(int inputPortIndex,
			bool isVideoSignalPresent, VideoParameters videoParameters) {

			InputPortIndex = inputPortIndex;
			DetectionPerformed = AVCombination.Video;
			IsVideoSignalPresent = isVideoSignalPresent;
			VideoParameters = videoParameters;
			IsAudioSignalPresent = false;
			AudioParameters = null;
		}

		public InputSignalChangedEventArgs(int inputPortIndex,
			bool isAudioSignalPresent, AudioParameters audioParameters) {

			InputPortIndex = inputPortIndex;
			DetectionPerformed = AVCombination.Audio;
			IsVideoSignalPresent = false;
			VideoParameters = null;
			IsAudioSignalPresent = isAudioSignalPresent;
			AudioParameters = audioParameters;
		}

		/// <summary>
		/// Used when both kinds may be checked together; nothing here requires that a present
		/// signal comes with non-null parameters.
		/// </summary>
		public InputSignalChangedEventArgs(int inputPortIndex, 
			AVCombination detectionPerformed,
			bool isVideoSignalPresent, VideoParameters videoParameters,
			bool isAudioSignalPresent, AudioParameters audioParameters) {

			InputPortIndex = inputPortIndex;
			DetectionPerformed = detectionPerformed;
			IsVideoSignalPresent = isVideoSignalPresent;
			VideoParameters = videoParameters;
			IsAudioSignalPresent = isAudioSignalPresent;
			AudioParameters = audioParameters;
		}

		public int InputPortIndex { get; private set; }
		public AVCombination DetectionPerformed { get; private set; }
		public bool IsVideoSignalPresent { get; private set; }
		public VideoParameters VideoParameters { get; private set; }
		public bool IsAudioSignalPresent { get; private set; }
		public AudioParameters AudioParameters { get; private set; }

		public override string ToString() {
			string output = string.Format("Input {0}: detected {1} ",
				InputPortIndex, DetectionPerformed);

			// HasFlag lets a combined value print both sections. A signal flagged present but with
			// null parameters still prints "No video", and the same holds for audio below.
			if (DetectionPerformed.HasFlag(AVCombination.Video)) {
				if (IsVideoSignalPresent && VideoParameters != null) {
					output += "Video: [" + VideoParameters.ToString() + "] ";
				} else {
					output += "No video ";
				}
			}

			if (DetectionPerformed.HasFlag(AVCombination.Audio)) {
				if (IsAudioSignalPresent && AudioParameters != null) {
					output += "Audio: [" + AudioParameters.ToString() + "]";
				} else {
					output += "No audio";
				}
			}

			return output;
		}
	}
}
