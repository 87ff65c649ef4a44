using System.Threading.Tasks;
using CommandCenter.Services;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;

namespace CommandCenter.Pages
{
    /// <summary>
    /// The target of the log-out form: ends the cookie session and the device credentials.
    /// </summary>
    [IgnoreAntiforgeryToken]
    public class LogOutModel : PageModel
    {
        private readonly ILoginService loginService;
        private readonly SignInManager<IdentityUser> signInManager;

        public LogOutModel(ILoginService loginService, SignInManager<IdentityUser> signInManager)
        {
            this.loginService = loginService;
            this.signInManager = signInManager;
        }

        public async Task<IActionResult> OnPostAsync()
        {
            await signInManager.SignOutAsync();
            loginService.Logout();
            return LocalRedirect("~/edge/Login");
        }
    }
}
