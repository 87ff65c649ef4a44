/*
 * Models one recording destination, either a removable drive or a network share, as a bindable
 * object whose setters raise PropertyChanged only when a value actually changes. A destination is
 * built either from a path the user typed or from device-reported StorageInformation. Synchronize
 * later refreshes an existing destination from newer StorageInformation that carries the same Id.
 * For network destinations the constructors keep a private snapshot of the starting path and
 * credentials. The setters for the path, credentials and deletion flag re-run
 * UpdateCredentialsEdited, which compares current values with that snapshot and stores the result
 * in the dirty flag that clients read and clear.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using QUALETRO.Types;

namespace CommandCenter.Data
{
    /// <remarks>
    /// - PropertyChanged events only happen for
    /// members of the class
    /// - Addition of the "IsDirty" property to
    /// let clients know when new information for
    /// device exists that needs to be written to
    /// backing storage when clients choose.
    /// </remarks>
    public class RecorderDestination : INotifyPropertyChanged
    {
        /// <summary>
        /// Any of the characters that are invalid for a Windows/Linux based
        /// environment
        /// </summary>
        public static readonly char[] InvalidNetPathChars = new[] {
            ':',
            '*',
            '?',
            '"',
            '<',
            '>',
            '|'
        };

        /// <summary>
        /// Characters that can be removed when checking for valid elements
        /// </summary>
        public static readonly char[] TrimmableChars = new[] {
            '/',
            '\\',
            ' ',
            '\t',
            '\n',
            '\r'
        };

        /// <summary>
        /// These are specific patterns/substring in a destination path that cannot be used
        /// </summary>
        public static readonly string[] InvalidStringInPath = new string[] {
            "//",
            "\\\\",
            "..",
            "\\/",
            "/\\",
            "./",
            ".\\"
        };

        /// <summary>
        /// Label given to user-created removable destinations and set again by MarkAsNotConnected;
        /// Synchronize replaces it with a label built by CreateLabel.
        /// </summary>
        private const string NotConnectedLabel = "NotConnected";

        /// <summary>
        /// Creates a user-defined destination from a path.  Paths starting
        /// with two slashes are treated as network destinations.
        /// </summary>
        public RecorderDestination(string destination, bool credentialsAreSet)
        {
            // Both slash styles count as network paths, so "\\srv\share" and "//srv/share" take
            // this branch. Any other string, including an empty one, becomes a removable
            // destination, and a null destination throws here.
            if (destination.StartsWith(@"\\") ||
                destination.StartsWith(@"//"))
            {
                // Converts to forward slashes and trims surrounding whitespace, so "\\srv\share "
                // becomes "//srv/share". The same string feeds both the snapshot and Id, so the
                // first dirty check finds no path difference.
                var networkPath = destination.Replace('\\', '/').Trim();
                // The snapshot must exist before Id is assigned below, because the Id setter
                // re-evaluates the dirty state against it.
                referenceNetworkCredentialsInfo = new NetworkCredentialsInfoBase
                {
                    Credentials = new Credentials(),
                    IsCredentialsEdited = false,
                    IsCredentialsNeeded = false,
                    IsMarkedForDeletion = false,
                    NetworkPath = networkPath
                };

                Id = networkPath;
                Type = StorageType.Network;
                Label = null;
            }
            else
            {
                // No snapshot is created in this branch, so every later dirty check for this
                // destination reports a change.
                Id = destination;
                Type = StorageType.Removable;
                Label = NotConnectedLabel;
            }

            // Id above has already run the dirty check; CredentialsSet runs it again only if the
            // value differs from the false default.
            UserCreated = true;
            CredentialsSet = credentialsAreSet;
        }

        public RecorderDestination(StorageInformation information)
        {
            if (information.Type == StorageType.Network)
            {
                // The snapshot path is the reported Id, so the Id assignment below matches it and
                // adds no path difference.
                referenceNetworkCredentialsInfo = new NetworkCredentialsInfoBase
                {
                    Credentials = new Credentials(),
                    IsCredentialsEdited = false,
                    IsCredentialsNeeded = this.CredentialsSet,
                    IsMarkedForDeletion = false,
                    NetworkPath = information.Id
                };
            }

            Id = information.Id;
            Label = CreateLabel(information);
            Type = information.Type;
            UserCreated = false;
            CredentialsSet = information.CredentialsSet;
            IsMounted = information.IsMounted;
        }

        /// <summary>
        /// INotifyPropertyChanged implementation
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The dirty state is re-evaluated before PropertyChanged fires, so handlers for Id already
        /// see the updated IsDirty value.
        /// </summary>
        public string Id {
            get {
                return id;
            }
            set {
                if (value != id) {
                    id = value;
                    this.UpdateCredentialsEdited ();
                    OnPropertyChanged ();
                }
            }
        }
        /// <summary>
        /// Starts empty, so assigning an empty string is not a change and skips the dirty check.
        /// </summary>
        private string id = string.Empty;

        public string Label {
            get {
                return label;
            }
            // Private: only the constructors, Synchronize and MarkAsNotConnected change the label.
            private set {
                if (value != label) {
                    label = value;
                    OnPropertyChanged ();
                }
            }
        }
        private string label = string.Empty;

        public StorageType Type {
            get {
                return type;
            }
            private set {
                if (value != type) {
                    type = value;
                    OnPropertyChanged ();
                }
            }
        }
        private StorageType type = StorageType.Removable;

        /// <summary>
        /// True only for destinations built from a typed path; Synchronize resets it to false.
        /// </summary>
        public bool UserCreated {
            get {
                return userCreated;
            }
            private set {
                if (value != userCreated) {
                    userCreated = value;
                    OnPropertyChanged ();
                }
            }
        }
        private bool userCreated = false;

        public bool IsInUse {
            get {
                return isInUse;
            }
            set {
                if (value != isInUse) {
                    isInUse = value;
                    OnPropertyChanged ();
                }
            }
        }
        private bool isInUse = false;

        /// <summary>
        /// Remarks: A change to this particular member re-evaluates the
        /// dirty state as a part of the change.
        /// </summary>
        public bool CredentialsSet {
            get {
                return credentialsSet;
            }
            set {
                if (value != credentialsSet) {
                    credentialsSet = value;
                    this.UpdateCredentialsEdited ();
                    OnPropertyChanged ();
                }
            }
        }
        private bool credentialsSet = false;

        public bool IsMounted {
            get {
                return isMounted;
            }
            set {
                if (value != isMounted) {
                    isMounted = value;
                    OnPropertyChanged ();
                }
            }
        }
        private bool isMounted = false;

        public bool IsEjectionVetoed {
            get {
                return isEjectionVetoed;
            }
            set {
                if (value != isEjectionVetoed) {
                    isEjectionVetoed = value;
                    OnPropertyChanged ();
                }
            }
        }
        private bool isEjectionVetoed = false;

        public bool WillBeDeleted
        {
            get
            {
                return this.willBeDeleted;
            }
            set
            {
                if (value != this.willBeDeleted)
                {
                    this.willBeDeleted = value;

                    // Changes to this property affect the dirty state
                    this.UpdateCredentialsEdited();

                    this.OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// Any true value makes the dirty check report a change, whatever the snapshot holds.
        /// </summary>
        private bool willBeDeleted = false;

        public bool IsConnected
        {
            get
            {
                return this.isConnected;
            }
            set
            {
                if (value != this.isConnected)
                {
                    this.isConnected = value;
                    this.OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// Starts true; MarkAsNotConnected clears it, and apart from direct client writes only
        /// Synchronize of removable storage sets it back.
        /// </summary>
        private bool isConnected = true;

        /// <remarks>
        /// This does not affect any of the other bits, including 
        /// the "IsDirty" property.
        /// </remarks>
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
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// Synchronize clears this field directly for network storage, bypassing the setter, so
        /// that reset raises no PropertyChanged.
        /// </summary>
        private bool isCredentialsEdited;
        /// <summary>
        /// Compared with the snapshot's IsCredentialsNeeded during the dirty check.
        /// </summary>
        private bool isCredentialsNeeded;

        /// <summary>
        /// Unlike the credential values, toggling this flag does not re-evaluate the dirty state.
        /// </summary>
        public bool UseCredentials
        {
            get
            {
                return this.useCredentials;
            }
            set
            {
                if (value != this.useCredentials)
                {
                    this.useCredentials = value;

                    this.OnPropertyChanged();
                }
            }
        }
        private bool useCredentials;

        /// <summary>
        /// UserName, Password and Domain read and write straight through the credentials object,
        /// and each change re-evaluates the dirty state before notifying.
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

                    this.UpdateCredentialsEdited();

                    this.OnPropertyChanged();
                }
            }

        }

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

                    this.UpdateCredentialsEdited();

                    this.OnPropertyChanged();
                }
            }
        }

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
                    this.UpdateCredentialsEdited();
                    this.OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// A separate instance from the snapshot's Credentials, which the dirty check compares it
        /// with.
        /// </summary>
        private Credentials credentials = new Credentials();


        /// <summary>
        /// The public setter lets clients clear the flag after saving and raises PropertyChanged,
        /// whereas UpdateCredentialsEdited writes the backing field silently.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return this.isDirty;
            }
            set
            {
                if (value != this.isDirty)
                {
                    this.isDirty = value;
                    this.OnPropertyChanged();
                }
            }
        }
        private bool isDirty = false;

        /// <summary>
        /// Assigned only by the constructors and only for network storage, so it is null for every
        /// other destination.
        /// </summary>
        private NetworkCredentialsInfoBase referenceNetworkCredentialsInfo;

        /// <summary>
        /// Helper class that provides a concept of a comparison structure
        /// When UI can compare against.  Backing data is updated outside of this,
        /// autonomous of what is in the UI, but is not reflected back in this
        /// </summary>
        private class NetworkCredentialsInfoBase
        {
            /// <summary>
            /// Of these members the dirty check reads NetworkPath, Credentials and
            /// IsCredentialsNeeded.
            /// </summary>
            public string NetworkPath { get; set; } = string.Empty;
            public bool IsCredentialsEdited { get; set; }
            public bool IsCredentialsNeeded { get; set; }
            public bool IsMarkedForDeletion { get; set; }
            public Credentials Credentials { get; set; } = new Credentials();
        }

        /// <summary>
        /// Refreshes a destination from newer device-reported information. A null argument is
        /// ignored, and a different Id throws ArgumentException, so Id never changes through this
        /// path.
        /// </summary>
        public void Synchronize(StorageInformation information)
        {
            if(information == null)
            {
                return;
            }

            if(information.Id != this.Id)
            {
                throw new ArgumentException("Try to update the destination with a different storage ID");
            }

            Label = CreateLabel(information);
            Type = information.Type;
            UserCreated = false;
            // Goes through the setter, so a changed value also re-evaluates the dirty state.
            CredentialsSet = information.CredentialsSet;

            // Reported removable storage counts as connected again, undoing MarkAsNotConnected,
            // and takes its mount state from the report. The early return skips the network step.
            if(Type == StorageType.Removable)
            {
                IsConnected = true;
                IsMounted = information.IsMounted;
                return;
            }

            // Network storage only has its edited flag reset, silently; IsConnected and IsMounted
            // keep their previous values.
            if(Type == StorageType.Network)
            {
                this.isCredentialsEdited = false;
            }
        }

        /// <summary>
        /// Sets the disconnected state and its label together. Synchronize later replaces the label
        /// for any type but restores IsConnected only for removable storage.
        /// </summary>
        public void MarkAsNotConnected()
        {
            this.IsConnected = false;
            this.Label = NotConnectedLabel;
        }

        /// <summary>
        /// Removable labels combine partition, model and vendor, so PartitionLabel "DATA", Model
        /// "M1" and Vendor "V" give "DATA on M1 V". Network storage uses the partition label alone,
        /// and any other type gets an empty string.
        /// </summary>
        private static string CreateLabel(StorageInformation info)
        {
            if (info.Type == StorageType.Removable)
            {
                return $"{info.PartitionLabel} on {info.Model} {info.Vendor}";
            }

            if (info.Type == StorageType.Network)
            {
                return info.PartitionLabel;
            }

            return string.Empty;
        }

        /// <summary>
        /// CallerMemberName supplies the calling property's name, so each setter raises the event
        /// for itself without naming it.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Recomputes the dirty flag from scratch on each call: any differing check sets it, and if
        /// all checks match it is cleared even when it was set before.
        /// </summary>
        private void UpdateCredentialsEdited()
        {
            bool hasBeenEdited = false;

            // Check network path
            if (this.Id != this.referenceNetworkCredentialsInfo?.NetworkPath)
            {
                hasBeenEdited = true;
            }

            // Check credentials
            if (this.credentials != this.referenceNetworkCredentialsInfo?.Credentials)
            {
                hasBeenEdited = true;
            }

            // Check credentials needed flag
            if (this.isCredentialsNeeded != this.referenceNetworkCredentialsInfo?.IsCredentialsNeeded)
            {
                hasBeenEdited = true;
            }

            // Check deletion flag
            if (this.willBeDeleted != false)
            {
                hasBeenEdited = true;
            }

            // Written to the field rather than the IsDirty property, so no IsDirty notification is
            // raised; the calling setter's own PropertyChanged follows.
            this.isDirty = hasBeenEdited;
        }
    }
}
