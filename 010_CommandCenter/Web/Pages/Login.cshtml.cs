using System.Threading;
using System.Threading.Tasks;
using CommandCenter.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Credentials = TallaBex.Credentials;

namespace CommandCenter.Pages
{
    /// <summary>
    /// The sign-in page (the cookie's LoginPath). The device checks the user; the web UI then keeps
    /// the signed-in user in its Identity store, with the device password where LoginService reads
    /// it back. While the device still has its default administrator, the page creates the first
    /// administrator instead.
    /// </summary>
    [AllowAnonymous]
    public class LoginModel : PageModel
    {
        private readonly ILoginService loginService;
        private readonly IDeviceService deviceService;
        private readonly SignInManager<IdentityUser> signInManager;
        private readonly UserManager<IdentityUser> userManager;

        public LoginModel(ILoginService loginService, IDeviceService deviceService, SignInManager<IdentityUser> signInManager, UserManager<IdentityUser> userManager)
        {
            this.loginService = loginService;
            this.deviceService = deviceService;
            this.signInManager = signInManager;
            this.userManager = userManager;
        }

        [BindProperty] public string UserName { get; set; }
        [BindProperty] public string Password { get; set; }
        [BindProperty] public string ConfirmPassword { get; set; }
        [BindProperty(SupportsGet = true)] public string ReturnUrl { get; set; }

        public bool CreateFirstAdmin { get; private set; }
        public string ErrorMessage { get; private set; }

        public async Task OnGetAsync()
        {
            CreateFirstAdmin = await loginService.DoesFirstAdminExist();
        }

        public async Task<IActionResult> OnPostAsync()
        {
            CreateFirstAdmin = await loginService.DoesFirstAdminExist();
            if (string.IsNullOrEmpty(UserName) || string.IsNullOrEmpty(Password))
            {
                ErrorMessage = "Enter a user name and a password.";
                return Page();
            }

            if (CreateFirstAdmin)
            {
                if (Password != ConfirmPassword)
                {
                    ErrorMessage = "The passwords do not match.";
                    return Page();
                }

                QUALETRO.Types.Result created;
                try
                {
                    created = await deviceService.CreateFirstAdminAsync(new Credentials { UserName = UserName, Password = Password }, CancellationToken.None);
                }
                catch (ServiceStack.WebServiceException exception)
                {
                    // The unit refused the user (an error answer, e.g. for the name of its default administrator).
                    ErrorMessage = "The administrator could not be created: " + exception.ErrorMessage;
                    return Page();
                }
                if (created == null || !created.IsSuccess)
                {
                    ErrorMessage = "The administrator could not be created: " + created?.ToString();
                    return Page();
                }
            }

            var result = await loginService.Login(UserName, Password);
            if (!result.IsSuccess)
            {
                ErrorMessage = "Invalid user name or password.";
                return Page();
            }

            var user = await userManager.FindByNameAsync(UserName);
            if (user == null)
            {
                user = new IdentityUser { UserName = UserName, Email = Password };
                await userManager.CreateAsync(user);
            }
            else if (user.Email != Password)
            {
                user.Email = Password;
                await userManager.UpdateAsync(user);
            }

            await signInManager.SignInAsync(user, isPersistent: false);
            return LocalRedirect(string.IsNullOrEmpty(ReturnUrl) ? "~/edge" : ReturnUrl);
        }
    }
}
