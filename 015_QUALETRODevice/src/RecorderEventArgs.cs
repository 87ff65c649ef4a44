/*
 * Event data for a module's recorder state: whether it records, whether it is scheduled, and an
 * optional file-closing flag, added to the module ID that ModuleEventArgs keeps.
 */
using QUALETRO.Types;
using System;

namespace QUALETRO.Device
{
    /// <summary>
    /// Class for update base unit recorder event
    /// </summary>
    public class RecorderEventArgs : ModuleEventArgs
    {
        #region Constructors

        public RecorderEventArgs(Guid moduleID, bool isRecording, bool isScheduled, bool? isFileClosing = null) : base(moduleID)
        {
            this.IsRecording = isRecording;
            this.IsScheduled = isScheduled;
            this.IsFileClosing = isFileClosing;
        }
        #endregion

        #region properties

        public bool IsRecording { get; set; }

        public bool IsScheduled { get; set; }

        /// <summary>
        /// Null when the caller passes no value, which keeps "not stated" apart from false.
        /// </summary>
        public bool? IsFileClosing { get; set; }
        #endregion
    }
}
