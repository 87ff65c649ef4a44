/*
 * Observable model for one logo file, used by bound views. It holds the file and display names,
 * the size, optional Base64 content, and three state flags: in use, pending deletion and dirty.
 * Every setter except the Base64 one raises PropertyChanged, and only when the new value differs
 * from the stored one, so repeated assignments of the same value stay silent. Nothing in the class
 * sets the flags on its own. They change only when callers assign them.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace CommandCenter.Data
{
    public class LogoFile : INotifyPropertyChanged
    {
        string fileName = string.Empty;
        string logoName = string.Empty;
        long fileSize;
        /// <summary>
        /// Null until a caller assigns it, because the constructor does not take content.
        /// </summary>
        string? fileBase64String;

        bool isInUse;                        // Indicates if this logo file is used by any channel
        bool willBeDeleted;                  // Indicates if this logo file will be deleted in Apply changes
        /// <summary>
        /// Set only through IsDirty by callers. No other setter in this class marks the object
        /// dirty.
        /// </summary>
        bool isDirty;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Assigns fields directly, so no PropertyChanged fires, and all three flags start false.
        /// </summary>
        public LogoFile(string fileName, string logoName, long fileSize)
        {
            this.fileName = fileName;
            this.logoName = logoName;
            this.fileSize = fileSize;
        }

        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                // The equality guard keeps bindings from receiving notifications for unchanged
                // values.
                if (value != fileName)
                {
                    fileName = value;
                    OnPropertyChanged(nameof(FileName));
                }
            }
        }

        public string LogoName
        {
            get
            {
                return logoName;
            }
            set
            {
                if (value != logoName)
                {
                    logoName = value;
                    OnPropertyChanged(nameof(LogoName));
                }
            }
        }

        public long FileSize
        {
            get
            {
                return fileSize;
            }
            set
            {
                if (value != fileSize)
                {
                    fileSize = value;
                    OnPropertyChanged(nameof(FileSize));
                }
            }
        }

        public string? FileBase64String
        {
            get
            {
                return fileBase64String;
            }
            // Unlike the other setters, this one raises no PropertyChanged, so bindings to
            // FileBase64String will not refresh.
            set
            {
                fileBase64String = value;
            }
        }
        public bool IsInUse
        {
            get
            {
                return isInUse;
            }
            set
            {
                if (value != isInUse)
                {
                    isInUse = value;
                    OnPropertyChanged(nameof(IsInUse));
                }
            }
        }

        public bool WillBeDeleted
        {
            get
            {
                return willBeDeleted;
            }
            set
            {
                if (value != willBeDeleted)
                {
                    willBeDeleted = value;
                    OnPropertyChanged(nameof(WillBeDeleted));
                }
            }
        }

        public bool IsDirty
        {
            get
            {
                return isDirty;
            }
            set
            {
                if (value != isDirty)
                {
                    isDirty = value;
                    OnPropertyChanged(nameof(IsDirty));
                }
            }
        }

        /// <summary>
        /// Every caller passes nameof explicitly, so CallerMemberName only matters for a call
        /// without an argument. With no subscribers the event is null and nothing happens.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string? propertyName = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
