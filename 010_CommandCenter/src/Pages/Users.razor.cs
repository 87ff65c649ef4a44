/*
 * Renders the user-management page by building its render tree by hand: a table of users from the
 * user management service, plus three Bootstrap modals for changing a password, adding a user and
 * editing permissions. A row link copies the chosen user into the page's fields. The modal inputs
 * bind back into those fields on each keystroke or toggle, and a Save button turns the fields into
 * a UserEdition or User that is handed to the service. Keyup handlers run the validators, which
 * write one shared flags value, InvalidProperties; that value both styles the inputs and disables
 * Save buttons. Service and login events trigger re-renders until Dispose detaches them.
 */
using CommandCenter.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using QUALETRO.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace CommandCenter.Pages
{

    /// <summary>
    /// Requires an authenticated user and answers both at /edge/Users and under one extra leading
    /// path segment, which fills ProxyPath.
    /// </summary>
    [Authorize]
    [Route("/edge/Users")]
    [Route("/{proxyPath}/edge/Users")]
    public class User : ComponentBase, IDisposable
    {
        /// <summary>
        /// The login service supplies the signed-in name and the privilege flags that decide which
        /// buttons and row actions are rendered.
        /// </summary>
        [Inject]
        private ILoginService loginService { get; set; }
        [Inject]
        private IStringLocalizer<User> localizer { get; set; }
        [Inject]
        private IUserManagementService userManagementService { get; set; }

        /// <summary>
        /// State of the change-password modal; EditPassword fills it when a row link is clicked and
        /// SaveNewPassword reads it.
        /// </summary>
        private string NewPassword;
        private string NewPasswordConfirm;
        private QUALETRO.Types.User UserPasswordUpdate;

        /// <summary>
        /// State of the add-user modal; ResetNewUser clears it each time the Add button is clicked,
        /// and AddNewUser turns it into a new User.
        /// </summary>
        private string NewUsername;
        private string NewUserPassword;
        private bool NewAdmin;
        private bool NewCanApply;
        private bool NewManageUsers;
        private bool NewCanReboot;

        /// <summary>
        /// State of the permissions modal; EditPermissions copies a row's user into these, and
        /// SavePermissions writes them back onto that same User object.
        /// </summary>
        private QUALETRO.Types.User PermissionsUser;
        private bool PermissionsAdmin;
        private bool PermissionsCanApply;
        private bool PermissionsManageUsers;
        private bool PermissionsCanReboot;
        /// <summary>
        /// UpdateHasInvalidSettingsNewUser anchors this as ^(?:pattern)$, so the whole name must
        /// consist of ASCII letters, digits, underscore, dot or CJK unified ideographs;
        /// "operator_2" matches, while "op-2" fails on the hyphen.
        /// </summary>
        public const string UserNamePattern = "[a-zA-Z0-9_.\\p{IsCJKUnifiedIdeographs}]+";

        /// <summary>
        /// Flags checked for password inputs; list order decides which message the tooltip shows
        /// when several are set, so a too-short password containing a space reports the length
        /// error.
        /// </summary>
        private static readonly List<InvalidPropertyForUser> PasswordProperties = new List<InvalidPropertyForUser>
        {
            InvalidPropertyForUser.PasswordError_Length,
            InvalidPropertyForUser.PasswordError_Whitespace,
            InvalidPropertyForUser.PasswordError_SameAsUserName
        };

        /// <summary>
        /// Flags checked for the username input, in tooltip priority order; an existing name that
        /// is also too short shows the length message first.
        /// </summary>
        private static readonly List<InvalidPropertyForUser> UsernameProperties = new List<InvalidPropertyForUser>
        {
            InvalidPropertyForUser.UsernameError_Length,
            InvalidPropertyForUser.UsernameError_InvalidCharacter,
            InvalidPropertyForUser.UsernameError_AlreadyExists
        };

        [Parameter]
        public string ProxyPath { get; set; }

        /// <summary>
        /// Bitmask of validation failures shared by all three modals; it is reset to None when a
        /// modal's fields are loaded or cleared, and any nonzero value disables Save in the
        /// password and add-user modals.
        /// </summary>
        public CommandCenter.Services.InvalidPropertyForUser InvalidProperties { get; set; }

        /// <summary>
        /// Sequence numbers must stay fixed per call site so the diff can match frames between
        /// renders; each helper wraps its output in a region so its own numbering can restart at 0.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col-lg-8 px-6");
            builder.OpenElement(2, "h3");
            builder.AddAttribute(3, "class", "mt-3");
            builder.AddContent(4, localizer["UserManagement"].Value);
            builder.CloseElement();
            // Users is null until InitAsync has loaded it, so only a placeholder shows until then;
            // the UsersChanged handler re-renders once the list arrives.
            if (userManagementService.Users != null)
            {
                RenderUserTable(builder, 5);
                if (loginService.UserPriviledges.CanEditUsers)
                {
                    builder.OpenElement(6, "button");
                    builder.AddAttribute(7, "id", "ManageNetworkShared");
                    builder.AddAttribute(8, "class", "btn btn-primary");
                    builder.AddAttribute(9, "data-bs-toggle", "modal");
                    builder.AddAttribute(10, "data-bs-target", "#NewUser");
                    // Clearing the add-user fields on click means the modal opens empty, with no
                    // flags left over from an earlier form.
                    builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ResetNewUser));
                    builder.AddContent(12, localizer["AddUser"].Value);
                    builder.CloseElement();
                }
                // The modals are always in the tree, hidden by Bootstrap until a data-bs-target
                // link or button opens them, so their content follows whatever fields the last
                // click handler set.
                RenderPasswordModal(builder, 13);
                RenderNewUserModal(builder, 14);
                RenderPermissionsModal(builder, 15);
            }
            else
            {
                builder.AddMarkupContent(16, "<p>Loading ...</p>");
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Emits one row per user; the loop body reuses the same sequence numbers each iteration,
        /// which is how repeated content is matched in order.
        /// </summary>
        private void RenderUserTable(RenderTreeBuilder builder, int sequence)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "table");
            builder.AddAttribute(1, "class", "table table-dark table-striped");
            builder.OpenElement(2, "thead");
            builder.OpenElement(3, "tr");
            RenderHeaderCell(builder, 4, "Username", null);
            RenderHeaderCell(builder, 5, "Permissions", null);
            RenderHeaderCell(builder, 6, "Actions", "text-end");
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(7, "tbody");
            foreach (QUALETRO.Types.User user in userManagementService.Users)
            {
                builder.OpenElement(8, "tr");
                builder.OpenElement(9, "th");
                builder.AddAttribute(10, "scope", "row");
                builder.AddContent(11, user.Name);
                builder.CloseElement();
                builder.OpenElement(12, "td");
                builder.AddContent(13, localizer["IsAdmin"].Value);
                builder.AddContent(14, " : ");
                // Boxing the bool renders its ToString text, "True" or "False".
                builder.AddContent(15, (object)user.IsAdmin);
                builder.AddContent(16, ", ");
                builder.AddContent(17, FormatUserPermissions(user.Permissions));
                builder.CloseElement();
                builder.OpenElement(18, "td");
                builder.AddAttribute(19, "class", "text-end");
                // Full actions need user-edit rights, a target that is not the last admin, and a
                // target other than the signed-in user, compared case-insensitively; signed in as
                // "Admin", the row "admin" gets only the password link, so the own row never
                // offers delete or permission editing.
                if (loginService.UserPriviledges.CanEditUsers && !userManagementService.IsLastAdmin(user) && loginService.SignedInUser.ToUpper() != user.Name.ToUpper())
                {
                    builder.OpenElement(20, "div");
                    RenderModalLink(builder, 21, "#NewPassword", "ChangePassword", () => EditPassword(user));
                    builder.AddContent(22, " | ");
                    RenderModalLink(builder, 23, "#PermissionUpdate", "EditPermissions", () => EditPermissions(user));
                    builder.AddContent(24, " | ");
                    builder.OpenElement(25, "a");
                    builder.AddAttribute(26, "href", "edge/Users");
                    builder.AddAttribute(27, "class", "link-light");
                    // The lambda captures this iteration's user, so each row's Delete acts on its
                    // own entry.
                    builder.AddAttribute(28, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { userManagementService.DeleteUser(user); }));
                    builder.AddContent(29, localizer["Delete"].Value);
                    builder.CloseElement();
                    builder.CloseElement();
                }
                else if (loginService.UserPriviledges.CanEditUsers || loginService.SignedInUser.ToUpper() == user.Name.ToUpper())
                {
                    RenderModalLink(builder, 30, "#NewPassword", "ChangePassword", () => EditPassword(user));
                }
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// The class attribute is emitted only when a class is given, so the first two headers
        /// simply lack sequence 2.
        /// </summary>
        private void RenderHeaderCell(RenderTreeBuilder builder, int sequence, string textKey, string cssClass)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "th");
            builder.AddAttribute(1, "scope", "col");
            if (cssClass != null)
            {
                builder.AddAttribute(2, "class", cssClass);
            }
            builder.AddContent(3, localizer[textKey].Value);
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Builds a link that both opens the Bootstrap modal named by target and runs onClick,
        /// which loads the row's user into that modal's fields.
        /// </summary>
        private void RenderModalLink(RenderTreeBuilder builder, int sequence, string target, string textKey, Action onClick)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "a");
            builder.AddAttribute(1, "href", "Users/#");
            builder.AddAttribute(2, "class", "link-light");
            builder.AddAttribute(3, "data-bs-toggle", "modal");
            builder.AddAttribute(4, "data-bs-target", target);
            builder.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
            builder.AddContent(6, localizer[textKey].Value);
            builder.CloseElement();
            builder.CloseRegion();
        }

        private void RenderPasswordModal(RenderTreeBuilder builder, int sequence)
        {
            builder.OpenRegion(sequence);
            // OpenModal uses sequences 0 to 16 inside this region, which is why the body continues
            // at 17.
            OpenModal(builder, "NewPassword", localizer["ChangeUserPassword"].Value + " " + UserPasswordUpdate?.Name);
            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "modal-body");
            builder.OpenElement(19, "form");
            // Each field validates only its own text against the target name, and the validator
            // replaces the password flags, so the flags reflect whichever of the two fields last
            // received a keyup.
            RenderValidatedInput(builder, 20, "newPassword", "NewPassword", "password", PasswordProperties, NewPassword,
                value => NewPassword = value,
                () => UpdateHasInvalidSettingsPassword(UserPasswordUpdate?.Name, NewPassword));
            RenderValidatedInput(builder, 21, "newPasswordConfirm", "ConfirmPassword", "password", PasswordProperties, NewPasswordConfirm,
                value => NewPasswordConfirm = value,
                () => UpdateHasInvalidSettingsPassword(UserPasswordUpdate?.Name, NewPasswordConfirm));
            builder.CloseElement();
            builder.CloseElement();
            // Save stays disabled while the password is empty, the two entries differ, or any
            // validation flag is set.
            RenderModalFooter(builder, 22, "Save", SaveNewPassword,
                string.IsNullOrEmpty(NewPassword) || NewPassword != NewPasswordConfirm || InvalidProperties != 0);
            CloseModal(builder);
            builder.CloseRegion();
        }

        private void RenderNewUserModal(RenderTreeBuilder builder, int sequence)
        {
            builder.OpenRegion(sequence);
            OpenModal(builder, "NewUser", localizer["NewUser"].Value);
            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "modal-body");
            // Both inputs revalidate username and password together, since the password check uses
            // the name and the username flags are merged on top of the password result.
            RenderValidatedInput(builder, 19, "newUsername", "Username", "text", UsernameProperties, NewUsername,
                value => NewUsername = value,
                () => UpdateHasInvalidSettingsNewUser(NewUsername, NewUserPassword));
            RenderValidatedInput(builder, 20, "newUserPassword", "Password", "password", PasswordProperties, NewUserPassword,
                value => NewUserPassword = value,
                () => UpdateHasInvalidSettingsNewUser(NewUsername, NewUserPassword));
            // The admin switch itself is never disabled; the other three are disabled while admin
            // is on, because AddNewUser grants all three to an admin anyway.
            RenderSwitch(builder, 21, "newAdmin", "IsAdmin", NewAdmin, false, value => NewAdmin = value);
            RenderSwitch(builder, 22, "newCanApply", "CanApply", NewCanApply, NewAdmin, value => NewCanApply = value);
            RenderSwitch(builder, 23, "newManageUsers", "ManageUser", NewManageUsers, NewAdmin, value => NewManageUsers = value);
            RenderSwitch(builder, 24, "newCanReboot", "CanReboot", NewCanReboot, NewAdmin, value => NewCanReboot = value);
            builder.CloseElement();
            RenderModalFooter(builder, 25, "AddUser", AddNewUser,
                string.IsNullOrEmpty(NewUsername) || string.IsNullOrEmpty(NewUserPassword) || InvalidProperties != 0);
            CloseModal(builder);
            builder.CloseRegion();
        }

        private void RenderPermissionsModal(RenderTreeBuilder builder, int sequence)
        {
            builder.OpenRegion(sequence);
            OpenModal(builder, "PermissionUpdate", localizer["EditPermissionsFor"].Value + " " + PermissionsUser?.Name);
            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "modal-body");
            RenderSwitch(builder, 19, "permissionsAdmin", "IsAdmin", PermissionsAdmin, false, value => PermissionsAdmin = value);
            RenderSwitch(builder, 20, "permissionsCanApply", "CanApply", PermissionsCanApply, PermissionsAdmin, value => PermissionsCanApply = value);
            RenderSwitch(builder, 21, "permissionsManageUsers", "ManageUser", PermissionsManageUsers, PermissionsAdmin, value => PermissionsManageUsers = value);
            RenderSwitch(builder, 22, "permissionsCanReboot", "CanReboot", PermissionsCanReboot, PermissionsAdmin, value => PermissionsCanReboot = value);
            builder.CloseElement();
            // The permissions footer is never disabled; any combination of switches is accepted.
            RenderModalFooter(builder, 23, "Save", SavePermissions, false);
            CloseModal(builder);
            builder.CloseRegion();
        }

        /// <summary>
        /// Opens the outer modal, dialog and content divs and leaves them open after writing the
        /// header, so CloseModal must follow to close exactly those three; the shared label id ties
        /// aria-labelledby to the title.
        /// </summary>
        private void OpenModal(RenderTreeBuilder builder, string id, string title)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "modal fade");
            builder.AddAttribute(2, "id", id);
            builder.AddAttribute(3, "tabindex", "-1");
            builder.AddAttribute(4, "aria-labelledby", id + "Label");
            builder.AddAttribute(5, "aria-hidden", "true");
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "modal-dialog");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "modal-content");
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "modal-header");
            builder.OpenElement(12, "h5");
            builder.AddAttribute(13, "class", "modal-title");
            builder.AddAttribute(14, "id", id + "Label");
            builder.AddContent(15, title);
            builder.CloseElement();
            // Closing is left to Bootstrap through data-bs-dismiss, with no Blazor handler
            // attached.
            builder.AddMarkupContent(16, "<button type=\"button\" class=\"delete-button\" data-bs-dismiss=\"modal\" aria-label=\"Close\"></button>");
            builder.CloseElement();
        }

        /// <summary>
        /// Closes the content, dialog and outer modal divs left open by OpenModal, innermost first.
        /// </summary>
        private static void CloseModal(RenderTreeBuilder builder)
        {
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        private void RenderModalFooter(RenderTreeBuilder builder, int sequence, string saveTextKey, Action onSave, bool saveDisabled)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "modal-footer");
            builder.OpenElement(2, "button");
            builder.AddAttribute(3, "type", "button");
            builder.AddAttribute(4, "class", "btn btn-secondary");
            builder.AddAttribute(5, "data-bs-dismiss", "modal");
            builder.AddContent(6, localizer["Close"].Value);
            builder.CloseElement();
            builder.OpenElement(7, "button");
            builder.AddAttribute(8, "type", "button");
            builder.AddAttribute(9, "class", "btn btn-primary");
            // The Save button also carries data-bs-dismiss, so one click closes the modal and
            // invokes onSave.
            builder.AddAttribute(10, "data-bs-dismiss", "modal");
            builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onSave));
            // A false value for a bool attribute makes Blazor omit it, leaving the button enabled.
            builder.AddAttribute(12, "disabled", saveDisabled);
            builder.AddContent(13, localizer[saveTextKey].Value);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Renders a labelled input bound two-way to a field: oninput writes the text through
        /// setValue, and the keyup that follows runs validation. The invalid class and tooltip read
        /// InvalidProperties at render time, so they show the result of the last validation.
        /// </summary>
        private void RenderValidatedInput(RenderTreeBuilder builder, int sequence, string id, string labelKey, string type,
            List<InvalidPropertyForUser> checkedProperties, string value, Action<string> setValue, Action onKeyUp)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "mb-3");
            builder.OpenElement(2, "label");
            builder.AddAttribute(3, "for", id);
            builder.AddAttribute(4, "class", "form-label");
            builder.AddContent(5, localizer[labelKey].Value);
            builder.CloseElement();
            builder.OpenElement(6, "input");
            builder.AddAttribute(7, "title", ToolTipIfInvalid(checkedProperties));
            builder.AddAttribute(8, "type", type);
            builder.AddAttribute(9, "class", "form-control " + CheckIfInvalid(checkedProperties));
            builder.AddAttribute(10, "onkeyup", EventCallback.Factory.Create<KeyboardEventArgs>(this, onKeyUp));
            builder.AddAttribute(11, "id", id);
            builder.AddAttribute(12, "value", BindConverter.FormatValue(value));
            builder.AddAttribute(13, "oninput", EventCallback.Factory.CreateBinder(this, setValue, value));
            // Tells the renderer that this handler updates the value attribute, so the typed text
            // is treated as the current value.
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Renders a Bootstrap switch bound to a bool through onchange; disabling it greys it out
        /// while the bound value stays as it was.
        /// </summary>
        private void RenderSwitch(RenderTreeBuilder builder, int sequence, string id, string labelKey, bool value, bool disabled, Action<bool> setValue)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "form-check form-switch");
            builder.OpenElement(2, "input");
            builder.AddAttribute(3, "type", "checkbox");
            builder.AddAttribute(4, "name", id);
            builder.AddAttribute(5, "class", "clickable form-check-input");
            builder.AddAttribute(6, "id", id);
            builder.AddAttribute(7, "disabled", disabled);
            builder.AddAttribute(8, "checked", BindConverter.FormatValue(value));
            builder.AddAttribute(9, "onchange", EventCallback.Factory.CreateBinder(this, setValue, value));
            builder.SetUpdatesAttributeName("checked");
            builder.CloseElement();
            builder.OpenElement(10, "label");
            builder.AddAttribute(11, "for", id);
            builder.AddAttribute(12, "class", "form-check-label");
            builder.AddContent(13, localizer[labelKey].Value);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Handlers are attached before InitAsync so a UsersChanged raised during loading still
        /// re-renders. The form fields start as empty strings because the validators call string
        /// methods on them and would throw on null.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            userManagementService.UsersChanged += OnPropertyChangedHandler;
            // The signed-in user's privileges can arrive after the first render; the actions
            // offered follow them.
            loginService.UserPermissionsUpdated += OnPropertyChangedHandler;
            NewUsername = string.Empty;
            NewUserPassword = string.Empty;
            NewPassword = string.Empty;
            NewPasswordConfirm = string.Empty;
            await userManagementService.InitAsync();
            // Cleared after loading, so the forms start with no flags.
            InvalidProperties = InvalidPropertyForUser.None;
        }

        /// <summary>
        /// Detaching both handlers keeps the services from holding this component and calling
        /// StateHasChanged on it after disposal.
        /// </summary>
        public void Dispose()
        {
            userManagementService.UsersChanged -= OnPropertyChangedHandler;
            loginService.UserPermissionsUpdated -= OnPropertyChangedHandler;
            userManagementService = null;
            InvalidProperties = InvalidPropertyForUser.None;
        }

        /// <summary>
        /// Service events may fire outside the renderer's context, so InvokeAsync schedules
        /// StateHasChanged on it; async void fits the event's void signature.
        /// </summary>
        private async void OnPropertyChangedHandler()
        {
            await InvokeAsync(StateHasChanged);
        }

        /// <summary>
        /// Builds a fixed three-part summary regardless of list order; a list holding only
        /// CanReboot gives "CanApply : False, ManageUser : False, CanReboot : True" with localized
        /// names, and Uninitialized is not shown.
        /// </summary>
        private string FormatUserPermissions(List<UserPermissions> permissions)
        {
            string ret = "";
            if (permissions.Contains(UserPermissions.CanApply))
            {
                ret = ret + localizer["CanApply"] + " : True";
            }
            else
            {
                ret = ret + localizer["CanApply"] + " : False";
            }
            if (permissions.Contains(UserPermissions.CanEditUserTable))
            {
                ret = ret + ", " + localizer["ManageUser"] + " : True";
            }
            else
            {
                ret = ret + ", " + localizer["ManageUser"] + " : False";
            }
            if (permissions.Contains(UserPermissions.CanReboot))
            {
                ret = ret + ", " + localizer["CanReboot"] + " : True";
            }
            else
            {
                ret = ret + ", " + localizer["CanReboot"] + " : False";
            }
            return ret;
        }

        /// <summary>
        /// Clears both entries and the flags so the modal opens empty for the chosen user.
        /// </summary>
        private void EditPassword(QUALETRO.Types.User userToEdit)
        {
            NewPassword = "";
            NewPasswordConfirm = "";
            UserPasswordUpdate = userToEdit;
            InvalidProperties = InvalidPropertyForUser.None;
        }

        /// <summary>
        /// Writes only when the two entries match, with OverwritePassword set; this path passes
        /// true as EditUser's second argument, while the permissions path passes false.
        /// </summary>
        private void SaveNewPassword()
        {
            if (this.NewPassword == this.NewPasswordConfirm)
            {
                UserEdition ue = new UserEdition();
                ue.User = this.UserPasswordUpdate;
                ue.Password = this.NewPassword;
                ue.OverwritePassword = true;
                userManagementService.EditUser(ue, true);
            }
        }

        /// <summary>
        /// Copies the user's admin flag and permission membership into the switch fields, keeping
        /// the User reference itself for SavePermissions.
        /// </summary>
        private void EditPermissions(QUALETRO.Types.User userToEdit)
        {
            PermissionsUser = userToEdit;
            PermissionsAdmin = userToEdit.IsAdmin;
            PermissionsCanApply = userToEdit.Permissions.Contains(UserPermissions.CanApply);
            PermissionsManageUsers = userToEdit.Permissions.Contains(UserPermissions.CanEditUserTable);
            PermissionsCanReboot = userToEdit.Permissions.Contains(UserPermissions.CanReboot);
        }

        /// <summary>
        /// Rebuilds the permission list from scratch: admin adds all three permissions, and with
        /// every switch off the list holds only Uninitialized. The row's own User object changes in
        /// place before the edit is sent, and PermissionsUser must have been set by EditPermissions
        /// first.
        /// </summary>
        private void SavePermissions()
        {
            PermissionsUser.IsAdmin = PermissionsAdmin;
            PermissionsUser.Permissions.Clear();
            if (PermissionsCanApply || PermissionsAdmin)
            {
                PermissionsUser.Permissions.Add(UserPermissions.CanApply);
            }
            if (PermissionsManageUsers || PermissionsAdmin)
            {
                PermissionsUser.Permissions.Add(UserPermissions.CanEditUserTable);
            }
            if (PermissionsCanReboot || PermissionsAdmin)
            {
                PermissionsUser.Permissions.Add(UserPermissions.CanReboot);
            }
            if (!PermissionsAdmin && !PermissionsCanApply && !PermissionsManageUsers && !PermissionsCanReboot)
            {
                PermissionsUser.Permissions.Add(UserPermissions.Uninitialized);
            }
            UserEdition ue = new UserEdition();
            ue.User = this.PermissionsUser;
            userManagementService.EditUser(ue, false);
        }

        private void ResetNewUser()
        {
            NewUsername = "";
            NewUserPassword = "";
            NewAdmin = false;
            NewCanApply = false;
            NewManageUsers = false;
            NewCanReboot = false;
            InvalidProperties = InvalidPropertyForUser.None;
        }

        /// <summary>
        /// Uses the same mapping as SavePermissions: admin adds all three permissions, and nothing
        /// selected adds Uninitialized; only CanReboot selected gives [CanReboot]. The password
        /// travels with OverwritePassword set.
        /// </summary>
        private void AddNewUser()
        {
            QUALETRO.Types.User ue = new QUALETRO.Types.User();
            ue.Name = NewUsername;
            ue.IsAdmin = NewAdmin;
            if (NewCanApply || NewAdmin)
            {
                ue.Permissions.Add(UserPermissions.CanApply);
            }
            if (NewManageUsers || NewAdmin)
            {
                ue.Permissions.Add(UserPermissions.CanEditUserTable);
            }
            if (NewCanReboot || NewAdmin)
            {
                ue.Permissions.Add(UserPermissions.CanReboot);
            }
            if (!NewAdmin && !NewCanApply && !NewManageUsers && !NewCanReboot)
            {
                ue.Permissions.Add(UserPermissions.Uninitialized);
            }
            UserEdition uex = new UserEdition();
            uex.User = ue;
            uex.Password = NewUserPassword;
            uex.OverwritePassword = true;
            userManagementService.AddNewUser(uex);
        }

        /// <summary>
        /// Returns the Bootstrap "is-invalid" class if any listed flag is set in InvalidProperties,
        /// otherwise an empty string.
        /// </summary>
        private string CheckIfInvalid(List<InvalidPropertyForUser> propertyToCheckList)
        {
            string ret = String.Empty;
            foreach (InvalidPropertyForUser propertyToCheck in propertyToCheckList)
            {
                // Flags test: the masked value equals the flag only when all of its bits are set.
                if ((InvalidProperties & propertyToCheck) == propertyToCheck)
                {
                    ret = "is-invalid";
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the localized message keyed by the enum name of the first listed flag that is
        /// set, or an empty string when none is.
        /// </summary>
        private string ToolTipIfInvalid(List<InvalidPropertyForUser> propertyToCheckList)
        {
            string ret = String.Empty;
            foreach (InvalidPropertyForUser propertyToCheck in propertyToCheckList)
            {
                if ((InvalidProperties & propertyToCheck) == propertyToCheck)
                {
                    ret = localizer[propertyToCheck.ToString()];
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Collects username flags, then runs the password check, which replaces InvalidProperties,
        /// and only then ORs the username flags in; swapping the last two steps would lose the
        /// username errors. For user "ab" with password "ab", the result is UsernameError_Length,
        /// PasswordError_SameAsUserName and PasswordError_Length.
        /// </summary>
        public void UpdateHasInvalidSettingsNewUser(string user, string password)
        {
            InvalidPropertyForUser invalid = InvalidPropertyForUser.None;
            // The name comparison is exact and case-sensitive, so "Admin" is not flagged when
            // "admin" exists.
            if (userManagementService.Users.Any(usr => usr.Name == user))
            {
                //there is already a user named that
                invalid |= InvalidPropertyForUser.UsernameError_AlreadyExists;
            }
            // An empty name fails the regex, because the pattern needs at least one character, so
            // an empty field is flagged as an invalid character rather than a length error.
            if (user.StartsWith(".") || user.StartsWith("_") || user.Contains("..") || user.Contains("._") || user.Contains("_.") || user.Contains("__")
                || !Regex.IsMatch(user, "^(?:" + UserNamePattern + ")$"))
            {
                //those characters/terms are not allowed
                invalid |= InvalidPropertyForUser.UsernameError_InvalidCharacter;
            }
            // Length bounds are 3 to 20 characters inclusive.
            if (!string.IsNullOrEmpty(user))
            {
                if (user.Length < 3 || user.Length > 20)
                {
                    //this is not valid length 
                    invalid |= InvalidPropertyForUser.UsernameError_Length;
                }
            }
            UpdateHasInvalidSettingsPassword(user, password);
            InvalidProperties |= invalid;
        }

        /// <summary>
        /// Builds the password flags and assigns them to InvalidProperties outright, clearing any
        /// earlier flags; password must not be null.
        /// </summary>
        public void UpdateHasInvalidSettingsPassword(string user, string password)
        {
            InvalidPropertyForUser invalid = InvalidPropertyForUser.None;
            // Only space and tab are checked; other whitespace passes.
            if (password.IndexOfAny(new char[] { ' ', '\t' }) != -1)
            {
                //no tabs or spaces allowed in password 
                invalid |= InvalidPropertyForUser.PasswordError_Whitespace;
            }
            // The comparison ignores case, so user "Operator" with password "OPERATOR" is flagged;
            // with no user name the check is skipped.
            if (!string.IsNullOrEmpty(user))
            {
                if (password.ToLowerInvariant() == user?.ToLowerInvariant())
                {
                    //password should not be the same as username
                    invalid |= InvalidPropertyForUser.PasswordError_SameAsUserName;
                }
            }
            // Empty passwords skip the length check, which the Save buttons' empty-field
            // conditions cover instead; the bounds are 6 to 64 inclusive.
            if (!string.IsNullOrEmpty(password))
            {
                if (password.Length < 6 || password.Length > 64)
                {
                    //password should be between 6 and 64 characters
                    invalid |= InvalidPropertyForUser.PasswordError_Length;
                }
            }
            InvalidProperties = invalid;
        }
    }
}
