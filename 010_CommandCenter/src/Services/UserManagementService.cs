using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using QUALETRO.Types;

namespace CommandCenter.Services
{
    /// <summary>
    /// The user table of the unit as the Users page edits it: added, edited and deleted users are
    /// kept as user editions that the Apply of the layout sends with the settings; the table is
    /// read again once they are applied.
    /// </summary>
    public class UserManagementService : IUserManagementService, IDisposable
    {
        private readonly IDeviceService deviceService;
        private readonly ISettingsObserver settingsObserver;

        public UserManagementService(IDeviceService deviceService, ISettingsObserver settingsObserver)
        {
            this.deviceService = deviceService;
            this.settingsObserver = settingsObserver;
            this.settingsObserver.CleanupUserModificationsAfterApply += ModificationsApplied;
        }

        public event Action UsersChanged;

        public List<User> Users { get; private set; } = new();

        public Dictionary<string, UserEdition> UserModifications { get; } = new();

        public List<User> UserToDelete { get; } = new();

        public bool IsDirty { get; set; }

        public async Task InitAsync()
        {
            Users = await deviceService.GetUsersAsync(CancellationToken.None) ?? new List<User>();
            UsersChanged?.Invoke();
        }

        public void AddNewUser(UserEdition userToAdd)
        {
            Users.Add(userToAdd.User);
            Modified(userToAdd);
        }

        /// <summary>
        /// A password edit keeps the permissions of an earlier edit of the same user, and the
        /// reverse.
        /// </summary>
        public void EditUser(UserEdition userToEdit, bool passwordUpdate)
        {
            if (UserModifications.TryGetValue(userToEdit.User.Name, out var earlier))
            {
                if (passwordUpdate)
                {
                    earlier.Password = userToEdit.Password;
                    earlier.OverwritePassword = true;
                }
                else
                {
                    earlier.User = userToEdit.User;
                }
                userToEdit = earlier;
            }
            Modified(userToEdit);
        }

        public void DeleteUser(User userToDelete)
        {
            Users.Remove(userToDelete);
            UserToDelete.Add(userToDelete);
            // An edition that overwrites the password with none deletes the user on the unit.
            Modified(new UserEdition { User = userToDelete, OverwritePassword = true });
        }

        public bool IsLastAdmin(User user)
        {
            return user.IsAdmin && Users.Count(u => u.IsAdmin) == 1;
        }

        public void Dispose()
        {
            settingsObserver.CleanupUserModificationsAfterApply -= ModificationsApplied;
        }

        private void Modified(UserEdition userEdition)
        {
            UserModifications[userEdition.User.Name] = userEdition;
            IsDirty = true;
            settingsObserver.UserModificationsToApply = UserModifications.Values.ToList();
            settingsObserver.CredentialsChanged();
            UsersChanged?.Invoke();
        }

        private async void ModificationsApplied()
        {
            UserModifications.Clear();
            UserToDelete.Clear();
            IsDirty = false;
            settingsObserver.UserModificationsToApply = null;
            await InitAsync();
        }
    }
}
