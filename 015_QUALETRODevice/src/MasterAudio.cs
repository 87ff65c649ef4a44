/*
 * Turns the audio input on or off by editing a disable_audio_input= option in a modprobe config
 * file, and reads the setting back from that file. Reads and writes both locate their line through
 * GetEffectiveOptionsLineIndex, so they act on the same "options qualetro" line. Enabling writes 0
 * and disabling writes 1. If the file does not exist, Enable returns false without creating it,
 * and IsEnabled reports true.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace QUALETRO.Device
{
	public static class MasterAudio
	{
		const string ControlDisableAudioFilePath = "/etc/modprobe.d/qualetro.conf";
		const string DisableAudioInputAssignmentText = "disable_audio_input=";


		public static bool Enable(bool enable)
		{
			// Inverts the flag because the file stores a disable setting, not an enable setting.
			return SetDisableAudioState(!enable);
		}

		public static bool IsEnabled()
		{
			return !GetDisableAudioState();
		}


		#region Support Methods

		/// <summary>
		/// Edits the driver options file in place; if no "options qualetro" line exists, a new one is
		/// appended.
		/// </summary>
		static bool SetDisableAudioState(bool disable)
		{
			if (File.Exists(ControlDisableAudioFilePath))
			{
				var lines = File.ReadAllLines(ControlDisableAudioFilePath);
				var assignment = string.Format($"{DisableAudioInputAssignmentText}{(disable ? "1" : "0")}");
				var lineIndex = GetEffectiveOptionsLineIndex(lines);
				if (lineIndex != -1)
				{
					// Replace only swaps in the opposite value, so if the line already holds the
					// wanted value the file is rewritten unchanged. For example, disable=true
					// turns "disable_audio_input=0" into "disable_audio_input=1".
					if (lines[lineIndex].Contains(DisableAudioInputAssignmentText))
						lines[lineIndex] = lines[lineIndex].Replace(DisableAudioInputAssignmentText + (disable ? "0" : "1"),
							assignment);
					else
						lines[lineIndex] += " " + assignment;

					File.WriteAllLines(ControlDisableAudioFilePath, lines);
					return true;
				}

				// Reached only when the file has no "options qualetro" line; the leading newline
				// keeps the new line from being joined to the file's last line.
				File.AppendAllText(ControlDisableAudioFilePath,
					String.Format(Environment.NewLine + "options qualetro " + assignment));
				return true;
			}
			else
				return false;
		}

		static bool GetDisableAudioState()
		{
			if (File.Exists(ControlDisableAudioFilePath))
			{
				var lines = File.ReadAllLines(ControlDisableAudioFilePath);
				var lineIndex = GetEffectiveOptionsLineIndex(lines);
				// Only an assignment of 1 reads as disabled; no matching line, no assignment or a
				// 0 all leave audio reported as enabled.
				if (lineIndex != -1)
					return lines[lineIndex].Contains(DisableAudioInputAssignmentText + "1");
			}

			return false;
		}

		/// <summary>
		/// Returns the last "options qualetro" line holding the assignment, else the last such line,
		/// else -1.
		/// </summary>
		static int GetEffectiveOptionsLineIndex(string[] lines)
		{
			var lineIndex = -1;
			var lineWithAssignmentIndex = -1;
			for (int i = 0; i < lines.Length; i++)
			{
				string line = lines[i].Trim();
				// Split() with no arguments splits on whitespace, and empty pieces are dropped
				// next, so runs of spaces or tabs between "options" and "qualetro" still match.
				var sa = line.Split();
				var fields = new List<string>();
				foreach (var s in sa)
					if (s.Length > 0)
						fields.Add(s);
				if ((fields.Count >= 2) && (fields[0] == "options") && (fields[1] == "qualetro"))
				{
					lineIndex = i;
					// Checks the whole line, so a later line with the assignment wins over an
					// earlier or later line without it.
					if (line.Contains(DisableAudioInputAssignmentText))
						lineWithAssignmentIndex = i;
				}
			}

			if (lineWithAssignmentIndex == -1)
				return lineIndex;
			else
				return lineWithAssignmentIndex;
		}

		#endregion
	}
}
