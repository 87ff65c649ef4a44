using System;
using System.Reflection;
using System.Threading.Tasks;
using log4net;
using Nito.AsyncEx;
using QUALETRO.Device.Menu_Pages;
using QUALETRO.Types;
using Utilities.Device;

namespace QUALETRO.Device
{
    /// <summary>
    /// Front-panel LCD menu: builds the menu tree for the board, moves through it with the panel
    /// buttons and writes the page shown on the 20x2 LCD.
    /// </summary>
    internal class LCDController : IDisposable
    {
        static readonly Log4netExt Log = new Log4netExt(LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType));
        const int LcdWidth = 20;

        readonly LowLevelFrontEnd lowLevelFrontEnd;
        readonly AsyncLock displayLock = new AsyncLock();
        readonly MenuPage rootMenuPage;
        MenuPage currentPage;
        bool enabled = true;

        public LCDController(LowLevelFrontEnd lowLevelFrontEnd, IDeviceSettings settings, Information information, IExternalStorage externalStorage,
            IDevicePersistentInfo persistentInfo, PipelineController pipelineController, IDevice device, NetInterfaceMonitor netInterfaceMonitor)
        {
            this.lowLevelFrontEnd = lowLevelFrontEnd;
            var menuFactory = new MenuFactory(settings, information, externalStorage, RefreshScreen, persistentInfo, pipelineController,
                lowLevelFrontEnd, device);
            rootMenuPage = menuFactory.GenerateMenu(netInterfaceMonitor);
            currentPage = rootMenuPage;
            if (rootMenuPage == null)
            {
                Log.Info($"No front-panel menu for subsystem {information.SubsystemID}");
                return;
            }

            // The device forwards the page buttons; the other menu buttons come straight from the panel.
            lowLevelFrontEnd.ButtonStateChanged += MenuButtonStateChangedHandler;
            rootMenuPage.Init();
            RefreshScreen();
        }

        /// <summary>The buttons the device forwards to the menu.</summary>
        public InterfaceHardwareID PageUpButtonID => InterfaceHardwareID.Button2;
        public InterfaceHardwareID PageDownButtonID => InterfaceHardwareID.Button3;

        void MenuButtonStateChangedHandler(object sender, ButtonStateChangedEventArgs e)
        {
            if (e.ButtonID != PageUpButtonID && e.ButtonID != PageDownButtonID && e.IsPressed)
            {
                ButtonPressedHandlerAsync(e.ButtonID, e.PreviousStateDuration);
            }
        }

        /// <summary>Each press hands the current page its button and shows the page it returns.</summary>
        public async void ButtonPressedHandlerAsync(InterfaceHardwareID buttonID, TimeSpan releaseDuration)
        {
            if (rootMenuPage == null)
            {
                return;
            }
            using (await displayLock.LockAsync().ConfigureAwait(false))
            {
                switch (buttonID)
                {
                    case InterfaceHardwareID.Button0: currentPage = currentPage.MenuButton(); break;
                    case InterfaceHardwareID.Button1: currentPage = currentPage.EnterButton(); break;
                    case InterfaceHardwareID.Button2: currentPage = currentPage.UpButton(); break;
                    case InterfaceHardwareID.Button3: currentPage = currentPage.DownButton(); break;
                    case InterfaceHardwareID.Button4: currentPage = currentPage.LeftButton(); break;
                    case InterfaceHardwareID.Button5: currentPage = currentPage.RightButton(); break;
                    default: return;
                }
                Log.Debug($"[LCDController] {buttonID} -> {currentPage.Name}");
            }
            RefreshScreen();
        }

        /// <summary>The menu acts on presses; a release only ends the press.</summary>
        public void ButtonReleasedHandlerAsync(InterfaceHardwareID buttonID, TimeSpan pressDuration)
        {
        }

        /// <summary>Writes the current page on the LCD.</summary>
        public void RefreshScreen()
        {
            if (!enabled || currentPage == null)
            {
                return;
            }
            string[] lines = FormatScreenLines(currentPage);
            LCDDisplayer.ForceTextToLCD(lowLevelFrontEnd.SessionHandle, lines[0], lines[1]);
        }

        static string[] FormatScreenLines(MenuPage page)
        {
            if (!page.IsInteractive)
            {
                page.RefreshInformation();
            }
            if (page.ShowOnlyChildInformation)
            {
                return page.GetActiveChildInformation();
            }
            if (!page.FormatScreenLines() || page.IsLeaf)
            {
                return page.ScreenInformation;
            }

            string title = " " + page.ScreenInformation[0] + " ";
            title = title.PadLeft((LcdWidth - title.Length) / 2 + title.Length, '=').PadRight(LcdWidth, '=');
            string detail = page.ScreenInformation[1] ?? string.Empty;
            if (page.HasSubMenu())
            {
                // The selected child between the arrows that move to its siblings.
                detail = "<" + detail.PadLeft((LcdWidth - 2 - detail.Length) / 2 + detail.Length).PadRight(LcdWidth - 2) + ">";
            }
            else if (page.ShowCheckBoxOption())
            {
                detail = "^[" + (page.IsCurrentOption() ? "x" : " ") + "] " + detail;
            }
            return new[] { title, detail };
        }

        /// <summary>The title page reads the name from the settings; the screen is written again.</summary>
        public Task SetFriendlyNameAsync(string friendlyName)
        {
            Log.Debug($"[LCDController] Friendly name: {friendlyName}");
            RefreshScreen();
            return Task.CompletedTask;
        }

        /// <summary>While disabled, the LCD keeps the text others force on it.</summary>
        public async Task EnableAsync(bool enable)
        {
            using (await displayLock.LockAsync().ConfigureAwait(false))
            {
                enabled = enable;
            }
            RefreshScreen();
        }

        public void Dispose()
        {
            lowLevelFrontEnd.ButtonStateChanged -= MenuButtonStateChangedHandler;
            enabled = false;
        }
    }
}
