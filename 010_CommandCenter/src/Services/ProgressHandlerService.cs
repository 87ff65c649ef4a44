using QUALETRO.Types;
using TallaBex;
using System;

namespace CommandCenter.Services
{
    /// <summary>
    /// Service that implements IProgressHandler from a singleton class
    /// </summary>
    public class ProgressHandlerService : IProgressHandler
    {
        private Progress<UnitProgressSnapshot> progress;
        /// <summary>
        /// Constructor where a progress object is instantiated and setup to notify us of the progress
        /// </summary>
        public ProgressHandlerService()
        {
            // The callback runs through Progress<T>, so UnitChanged and UserTableChanged are
            // raised on the synchronization context captured here, or on the thread pool when
            // there is none.
            progress = new Progress<UnitProgressSnapshot>(progressInfo =>
            {
                // Progress types other than the four listed are dropped without raising either
                // event.
                switch (progressInfo.ProgressType)
                {
                    case UnitSnapshotProgressType.SnapshotDelivered:
                    case UnitSnapshotProgressType.RefreshComplete:
                        UnitChanged?.Invoke(progressInfo);
                        break;
                    case UnitSnapshotProgressType.UserEditionnUpdated:
                    case UnitSnapshotProgressType.UserEditionnRemoved:
                        UserTableChanged?.Invoke(progressInfo);
                        break;
                    default:
                        break;

                }
            });
            // Registration happens once per service instance; this class has no matching
            // unregister.
            UnitAccess.Instance.Monitor.RegisterProgress(progress);
        }

        public event Action<UnitProgressSnapshot> UnitChanged;
        public event Action<UnitProgressSnapshot> UserTableChanged;
    }
}
