/*
 * Holds the signed-in user name, privileges and admin flag, with an async Login that returns a
 * Result and a synchronous Logout. UserPermissionsUpdated carries no arguments, so handlers must
 * re-read UserPriviledges and IsAdmin to learn the new state.
 */
using System;
using System.ComponentModel.Design;
using System.Threading.Tasks;
using QUALETRO;
using QUALETRO.Types;
using TallaBex;
using Credentials = TallaBex.Credentials;

namespace CommandCenter.Services
{
    public interface ILoginService
    {
        public event Action UserPermissionsUpdated;

        public SV2UserPrivileges UserPriviledges { get; }

        public bool IsAdmin { get; }

        public string SignedInUser { get; }

        public Task<Result> Login(string username, string password);

        public void Logout();

        /// <summary>
        /// Sets the password for 'credentials' to 'newPassword'
        /// </summary>
        public Task ChangePassword(Credentials credentials, string newPassword);

        public Task<bool> DoesFirstAdminExist();
    }
}
