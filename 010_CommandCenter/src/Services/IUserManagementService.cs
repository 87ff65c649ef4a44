/*
 * Holds Users, pending edits keyed by string, a list of users to delete and a settable IsDirty
 * flag, with changes announced through UsersChanged; InitAsync is the only asynchronous member.
 */
using QUALETRO.Types;
using TallaBex;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CommandCenter.Services
{
	/// <summary>
	/// Values are distinct powers of two, so they combine bitwise: PasswordError_Length |
	/// PasswordError_SameAsUserName = 8 | 32 = 40. Without [Flags], ToString on such a combination
	/// prints the number.
	/// </summary>
	public enum InvalidPropertyForUser
	{
		None = 0,
		UsernameError_Length = 1 << 0,
		UsernameError_InvalidCharacter = 1 << 1,
		UsernameError_AlreadyExists = 1 << 2,
		PasswordError_Length = 1 << 3,
		PasswordError_Whitespace = 1 << 4,
		PasswordError_SameAsUserName = 1 << 5,
	}

	public interface IUserManagementService
	{
		public event Action UsersChanged;
		public List<User> Users { get; }
		public Dictionary<string, UserEdition> UserModifications { get; }
		public List<User> UserToDelete { get; }
		public bool IsDirty { get; set; }
		public Task InitAsync();

		public void AddNewUser(UserEdition userToAdd);
		public void EditUser(UserEdition userToEdit, bool passwordUpdate);
		public void DeleteUser(User userToDelete);
		public bool IsLastAdmin(User user);
	}
}
