/*
 * Edit model for one network recording path and the credentials it needs, shared by a list of
 * recorders. It keeps a snapshot of the last accepted state. Each editable setter, on a real
 * change, re-runs validation, then recomputes dirtiness against that snapshot, then raises
 * PropertyChanged. Revert copies the snapshot back into the live values, and UpdateReference
 * replaces the snapshot with them. The snapshot must exist before any setter runs, so the public
 * constructors take it immediately.
 */
using QUALETRO.Types;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace CommandCenter.Data
{
    public class NetworkCredentialsInfo : INotifyPropertyChanged
    {
        /// <summary>
        /// Powers of two, so several can be combined. Path validation yields at most one
        /// RecordingPath flag, and UpdateHasInvalidSettings can OR AlreadyExists and UserName_Empty
        /// on top of it.
        /// </summary>
        [Flags]
        public enum InvalidProperty
        {
            None = 0x0,
            RecordingPath_Empty = 0x1,
            RecordingPath_InvalidChar = 0x2,
            RecordingPath_InvalidPath = 0x4,
            UserName_Empty = 0x8,
            RecordingPath_AlreadyExists = 0x10
        }

        /// <summary>
        /// The snapshot type: UpdateAreSettingsDirty compares against it and Revert restores from
        /// it.
        /// </summary>
        private class NetworkCredentialsInfoBase
        {
            public bool IsCredentialsEdited { get; set; }

            public bool IsCredentialsNeeded { get; set; }

            public bool IsMarkedForDeletion { get; set; }

            public Credentials Credentials { get; set; } = new Credentials();

            public string NetworkPath { get; set; } = string.Empty;
        }

        /// <summary>
        /// Rejected anywhere in a path; because ':' is included, drive-letter and URL forms fail.
        /// </summary>
        public static readonly char[] InvalidNetPathChars = new char[] { ':', '*', '?', '"', '<', '>', '|' };
        /// <summary>
        /// Trailing characters removed before validation and before the dirty comparison, so
        /// "\\srv\share\" and "\\srv\share" count as the same path.
        /// </summary>
        public static readonly char[] TrimmableChars = new char[] { '/', '\\', ' ', '\t', '\n', '\r' };
        /// <summary>
        /// RecordingPathValidation splits a path on these sequences. The leading "//" or "\\"
        /// prefix already yields two pieces, so any further occurrence, for example "//srv/../x"
        /// giving three pieces, marks the path invalid.
        /// </summary>
        public static readonly string[] InvalidStringInPath = new string[] { "//", "\\\\", "..", "\\/", "/\\", "./", ".\\" };

        private bool isCredentialsEdited;
        private bool isCredentialsNeeded;

        private Credentials credentials = new Credentials();
        private string networkPath = string.Empty;

        private List<Recorder> recorderList = new List<Recorder>();

        private NetworkCredentialsInfoBase referenceNetworkCredentialsInfo;

        private bool isNetworkPathAlreadyExisting;

        private InvalidProperty invalidProperties;
        private bool hasInvalidSettings;
        private bool areSettingsDirty;

        private bool isMarkedForDeletion;

        /// <summary>
        /// Leaves the snapshot unset, so UpdateReference must run before any setter that recomputes
        /// dirtiness.
        /// </summary>
        private NetworkCredentialsInfo()
        {
        }

        /// <summary>
        /// Takes the snapshot at once, so the path given here becomes the reference state.
        /// </summary>
        private NetworkCredentialsInfo(string networkPath)
        {
            this.networkPath = networkPath;
            this.UpdateReference();
        }

        /// <summary>
        /// A null recorder is ignored and leaves the list empty.
        /// </summary>
        public NetworkCredentialsInfo(string networkPath, Recorder recorder) : this(networkPath)
        {
            if(recorder != null)
            {
                this.recorderList.Add(recorder);
            }
        }

        /// <summary>
        /// A null list is ignored. Otherwise its elements are copied into this instance's own list,
        /// and the recorders themselves are shared.
        /// </summary>
        public NetworkCredentialsInfo(string networkPath, IList<Recorder> recorderList) : this(networkPath)
        {
            if (recorderList != null)
            {
                this.RecorderList.AddRange(recorderList);
            }
        }

        /// <summary>
        /// Validation runs before the dirty check, and the notification comes last, so listeners
        /// see both flags already updated.
        /// </summary>
        public bool IsCredentialsEdited
        {
            get
            {
                return this.isCredentialsEdited;
            }
            set
            {
                if (value != this.isCredentialsEdited)
                {
                    this.isCredentialsEdited = value;
                    this.UpdateHasInvalidSettings();
                    this.UpdateAreSettingsDirty();
                    this.OnPropertyChanged(nameof(this.IsCredentialsEdited));
                }
            }
        }

        public bool IsCredentialsNeeded
        {
            get
            {
                return this.isCredentialsNeeded;
            }
            set
            {
                if (value != this.isCredentialsNeeded)
                {
                    this.isCredentialsNeeded = value;
                    this.UpdateHasInvalidSettings();
                    this.UpdateAreSettingsDirty();
                    this.OnPropertyChanged(nameof(this.IsCredentialsNeeded));
                }
            }
        }

        /// <summary>
        /// Writes into the current Credentials object. The snapshot holds its own clone, so the
        /// edit does not reach the reference copy.
        /// </summary>
        public string UserName
        {
            get
            {
                return this.credentials.UserName;
            }
            set
            {
                if (value != this.credentials.UserName)
                {
                    this.credentials.UserName = value;
                    this.UpdateHasInvalidSettings();
                    this.UpdateAreSettingsDirty();
                    this.OnPropertyChanged(nameof(this.UserName));
                }
            }
        }

        /// <summary>
        /// Password is not validated, so a change here only recomputes dirtiness.
        /// </summary>
        public string Password
        {
            get
            {
                return this.credentials.Password;
            }
            set
            {
                if (value != this.credentials.Password)
                {
                    this.credentials.Password = value;
                    this.UpdateAreSettingsDirty();
                    this.OnPropertyChanged(nameof(this.Password));
                }
            }
        }

        /// <summary>
        /// Domain is not validated either, so only dirtiness is recomputed.
        /// </summary>
        public string Domain
        {
            get
            {
                return this.credentials.Domain;
            }
            set
            {
                if (value != this.credentials.Domain)
                {
                    this.credentials.Domain = value;
                    this.UpdateAreSettingsDirty();
                    this.OnPropertyChanged(nameof(this.Domain));
                }
            }
        }

        public string NetworkPath
        {
            get
            {
                return this.networkPath;
            }
            set
            {
                if (value != this.networkPath)
                {
                    this.networkPath = value;
                    this.UpdateHasInvalidSettings();
                    this.UpdateAreSettingsDirty();
                    this.OnPropertyChanged(nameof(this.NetworkPath));
                }
            }
        }

        /// <summary>
        /// Set by callers from outside. When true, it both adds RecordingPath_AlreadyExists and
        /// forces AreSettingsDirty to true.
        /// </summary>
        public bool IsNetworkPathAlreadyExisting
        {
            get
            {
                return this.isNetworkPathAlreadyExisting;
            }
            set
            {
                if (this.isNetworkPathAlreadyExisting != value)
                {
                    this.isNetworkPathAlreadyExisting = value;
                    this.UpdateHasInvalidSettings();
                    this.UpdateAreSettingsDirty();
                    this.OnPropertyChanged(nameof(this.IsNetworkPathAlreadyExisting));
                }
            }
        }

        /// <summary>
        /// Returns the live list, so callers can add or remove recorders without triggering any
        /// recomputation.
        /// </summary>
        public List<Recorder> RecorderList
        {
            get
            {
                return this.recorderList;
            }
        }

        /// <summary>
        /// Written only by UpdateHasInvalidSettings, and notifies only when the combined flags
        /// change.
        /// </summary>
        public InvalidProperty InvalidProperties
        {
            get
            {
                return this.invalidProperties;
            }
            private set
            {
                if (this.invalidProperties != value)
                {
                    this.invalidProperties = value;
                    this.OnPropertyChanged(nameof(this.InvalidProperties));
                }
            }
        }

        public bool HasInvalidSettings
        {
            get
            {
                return this.hasInvalidSettings;
            }
            private set
            {
                if (this.hasInvalidSettings != value)
                {
                    this.hasInvalidSettings = value;
                    this.OnPropertyChanged(nameof(this.HasInvalidSettings));
                }
            }
        }

        /// <summary>
        /// Written only by UpdateAreSettingsDirty.
        /// </summary>
        public bool AreSettingsDirty
        {
            get
            {
                return this.areSettingsDirty;
            }
            private set
            {
                if (this.areSettingsDirty != value)
                {
                    this.areSettingsDirty = value;
                    this.OnPropertyChanged(nameof(this.AreSettingsDirty));
                }
            }
        }

        public bool IsMarkedForDeletion
        {
            get
            {
                return isMarkedForDeletion;
            }
            set
            {
                if(isMarkedForDeletion != value)
                {
                    isMarkedForDeletion = value;
                    this.UpdateHasInvalidSettings();
                    this.UpdateAreSettingsDirty();
                    this.OnPropertyChanged(nameof(this.IsMarkedForDeletion));
                }
            }
        }

        /// <summary>
        /// Replaces the whole Credentials object. Revert and DeepClone pass clones here, so the
        /// snapshot never shares an instance with the live state.
        /// </summary>
        internal Credentials Credentials
        {
            get
            {
                return credentials;
            }
            set
            {
                if(value != credentials)
                {
                    credentials = value;
                    this.UpdateHasInvalidSettings();
                    this.UpdateAreSettingsDirty();
                    this.OnPropertyChanged(nameof(this.Credentials));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Each assignment goes through a public setter, so each one recomputes the flags against
        /// partly restored state. The final two calls settle the flags once every value is back.
        /// IsNetworkPathAlreadyExisting and RecorderList are not restored.
        /// </summary>
        public void Revert()
        {
            this.NetworkPath = this.referenceNetworkCredentialsInfo.NetworkPath;
            this.IsCredentialsEdited = this.referenceNetworkCredentialsInfo.IsCredentialsEdited;
            this.IsCredentialsNeeded = this.referenceNetworkCredentialsInfo.IsCredentialsNeeded;
            // Cloning keeps later in-place edits to UserName or Password from altering the
            // snapshot.
            this.Credentials = this.referenceNetworkCredentialsInfo.Credentials.DeepClone() as Credentials;
            this.IsMarkedForDeletion = this.referenceNetworkCredentialsInfo.IsMarkedForDeletion;

            this.UpdateHasInvalidSettings();
            this.UpdateAreSettingsDirty();
        }

        /// <summary>
        /// Afterwards AreSettingsDirty is false unless IsNetworkPathAlreadyExisting is true,
        /// because every other compared value now equals the snapshot.
        /// </summary>
        public void UpdateReference()
        {
            // Update reference
            this.referenceNetworkCredentialsInfo = new NetworkCredentialsInfoBase()
            {
                NetworkPath = this.NetworkPath,
                IsCredentialsEdited = this.IsCredentialsEdited,
                IsCredentialsNeeded = this.IsCredentialsNeeded,
                Credentials = this.Credentials.DeepClone() as Credentials,
                IsMarkedForDeletion = this.IsMarkedForDeletion
            };

            // Update flags
            this.UpdateHasInvalidSettings();
            this.UpdateAreSettingsDirty();
        }

        /// <summary>
        /// The new instance takes its snapshot in its constructor from the path alone, before the
        /// flags and credentials are copied. Those copied values therefore count as edits against
        /// the clone's snapshot until UpdateReference is called on it. IsNetworkPathAlreadyExisting
        /// is not copied.
        /// </summary>
        public virtual object DeepClone()
        {
            return this.DeepClone(new NetworkCredentialsInfo(this.NetworkPath, this.RecorderList));
        }

        /// <summary>
        /// Returns null when given null. Otherwise it copies values through the setters, so each
        /// copy recomputes the clone's flags.
        /// </summary>
        protected NetworkCredentialsInfo DeepClone(NetworkCredentialsInfo obj)
        {
            if (obj == null)
                return null;

            obj.IsCredentialsEdited = this.IsCredentialsEdited;
            obj.IsCredentialsNeeded = this.IsCredentialsNeeded;
            obj.Credentials = this.Credentials.DeepClone() as Credentials;
            obj.IsMarkedForDeletion = this.IsMarkedForDeletion;

            return obj;
        }

        /// <summary>
        /// An entry marked for deletion skips all checks and ends with None, so it is never
        /// reported invalid. For example, with credentials edited and needed and a UserName of "
        /// ", the result includes UserName_Empty.
        /// </summary>
        protected void UpdateHasInvalidSettings()
        {
            InvalidProperty _invalidProperties = InvalidProperty.None;

            if(!this.IsMarkedForDeletion)
            {
                _invalidProperties |= this.RecordingPathValidation(this.NetworkPath);

                if (this.IsNetworkPathAlreadyExisting)
                {
                    _invalidProperties |= InvalidProperty.RecordingPath_AlreadyExists;
                }

                // Validate that the user name is set unless "Credentials are needed" is explicitly set to false
                if (this.IsCredentialsEdited && this.IsCredentialsNeeded)
                {
                    if (String.IsNullOrWhiteSpace(this.UserName))
                    {
                        _invalidProperties |= InvalidProperty.UserName_Empty;
                    }
                }
            }

            // InvalidProperties is assigned before HasInvalidSettings, so a listener on the first
            // still reads the old boolean.
            this.InvalidProperties = _invalidProperties;
            this.HasInvalidSettings = _invalidProperties != InvalidProperty.None;
        }

        /// <summary>
        /// Credentials-needed is compared only while credentials are edited, and the credentials
        /// themselves only while they are also needed. Toggling IsCredentialsNeeded with
        /// IsCredentialsEdited false therefore leaves the entry clean.
        /// </summary>
        protected void UpdateAreSettingsDirty()
        {
            bool _areSettingsDirty = false;

            // Trailing separators and whitespace are ignored, so appending "\" to the path does
            // not mark it dirty.
            _areSettingsDirty |= this.referenceNetworkCredentialsInfo.NetworkPath.TrimEnd(TrimmableChars) != this.NetworkPath.TrimEnd(TrimmableChars);
            _areSettingsDirty |= this.referenceNetworkCredentialsInfo.IsCredentialsEdited != this.IsCredentialsEdited;

            if (this.IsCredentialsEdited)
            {
                _areSettingsDirty |= this.referenceNetworkCredentialsInfo.IsCredentialsNeeded != this.IsCredentialsNeeded;

                if (this.IsCredentialsNeeded)
                {
                    _areSettingsDirty |= this.referenceNetworkCredentialsInfo.Credentials != this.Credentials;
                }
            }

            // An already-existing path counts as dirty even when nothing else changed.
            _areSettingsDirty |= this.IsNetworkPathAlreadyExisting;
            _areSettingsDirty |= this.referenceNetworkCredentialsInfo.IsMarkedForDeletion != this.IsMarkedForDeletion;

            this.AreSettingsDirty = _areSettingsDirty;
        }

        /// <summary>
        /// The checks run in order and the first failure wins, so a single path flag is returned.
        /// For example, "\\srv\share\" is trimmed to "\\srv\share", contains none of the invalid
        /// characters, starts with "\\", splits into two pieces and does not end with '.', so it is
        /// valid.
        /// </summary>
        private InvalidProperty RecordingPathValidation(string path)
        {
            InvalidProperty _invalidProperties = InvalidProperty.None;

            // Validate that path is not null or empty
            string? _path = path?.TrimEnd(NetworkCredentialsInfo.TrimmableChars);
            // A null path becomes null after the null-conditional trim and is reported as empty.
            if (String.IsNullOrWhiteSpace(_path))
            {
                _invalidProperties = InvalidProperty.RecordingPath_Empty;
            }
            // Validate that path does not contains invalid chars.
            else if (_path.IndexOfAny(NetworkCredentialsInfo.InvalidNetPathChars) != -1)
            {
                _invalidProperties = InvalidProperty.RecordingPath_InvalidChar;
            }
            // Validate that path starts with "//" or "\\"
            else if (!_path.StartsWith("//") && !_path.StartsWith("\\\\"))
            {
                _invalidProperties = InvalidProperty.RecordingPath_InvalidPath;
            }
            // Validate that path is well formed
            else
            {
                if (_path.StartsWith("//"))
                {
                    // Split alone misses "///x", because the first "//" consumes two slashes and
                    // leaves "/x" as one piece, so the triple-slash prefix is checked separately.
                    // Backslashes are rejected to keep separators uniform, and a trailing '.'
                    // survives trimming, so it is checked explicitly.
                    if (_path.Split(NetworkCredentialsInfo.InvalidStringInPath, StringSplitOptions.None).Length > 2 || _path.StartsWith("///") || _path.Contains(@"\") || _path.EndsWith("."))
                    {
                        _invalidProperties = NetworkCredentialsInfo.InvalidProperty.RecordingPath_InvalidPath;
                    }
                }
                else if (_path.StartsWith(@"\\"))
                {
                    // Mirrors the forward-slash rules for the backslash form, rejecting any '/'.
                    if (_path.Split(NetworkCredentialsInfo.InvalidStringInPath, StringSplitOptions.None).Length > 2 || _path.StartsWith(@"\\\") || _path.Contains(@"/") || _path.EndsWith("."))
                    {
                        _invalidProperties = NetworkCredentialsInfo.InvalidProperty.RecordingPath_InvalidPath;
                    }
                }
            }

            return _invalidProperties;
        }

        private void OnPropertyChanged([CallerMemberName] string? propertyName = null) => this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
