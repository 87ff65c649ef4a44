/*
 * Handles the unit's network discovery, its serial-port remote service and its front-panel action
 * buttons, all as part of the Device class. InitNetworkInfo reads the operating system's
 * interfaces in the order BuildOrderedNetworkInterfaces gives, treating the first as LAN1 and the
 * second as LAN2. When asked to wait, it polls until LAN1 has an address for an IP method that is
 * not switched off, animating the LCD while it waits. It then stores the interface data in the
 * shared information object under syncInformation and creates a web folder for each address it
 * saw. Hardware button events are routed either to the LCD controller or to the press and release
 * handlers. A release flips the start/stop action of every pipeline module bound to that button,
 * applies the change, saves it and refreshes the button LEDs from actionButtonConfigList, which
 * InitActionButton fills.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Nito.AsyncEx;
using QUALETRO.Types;
using Utilities.Device;
using OperationalStatus = QUALETRO.Types.OperationalStatus;

namespace QUALETRO.Device
{
    /// <summary>
    /// Class Device.
    /// </summary>
    public partial class Device : IDisposable, IUnitNetwork
    {
        #region Methods

        /// <summary>
        /// Initialization routine run as one of the first steps.
        /// </summary>
        private void InitNetworkInfo(bool waitForNetworkAddress = false)
        {
            // startPos and leftToRight are captured by MovingArrows and keep their values across
            // loop passes, so each call draws the next frame of the animation. Showing the
            // "Connected" screen sets them back to the left edge.
            int startPos = 0;
            bool leftToRight = true;
            char rightSymbol = '~';
            // leftSymbol is the character drawn while the arrows travel back to the left;
            // rightSymbol is drawn while they travel right.
            char leftSymbol = (char)0x7F;
            // Builds one 20-character LCD line: "=[" at indexes 0-1, sixteen spaces at 2-17 and
            // "]=" at 18-19. It writes the current symbol at startPos-1, startPos and startPos+1,
            // but only at indexes 2 to 17, so the brackets are never overwritten. At startPos 0
            // nothing is drawn, and at startPos 1 only index 2 is drawn.
            Action<StringBuilder> MovingArrows =
                (sb) =>
                {
                    sb.Append("=[");
                    sb.Append(' ', 16);
                    sb.Append("]=");

                    // Rightward sweep, which runs while startPos is below 19. The frames at
                    // startPos 18 and 19 draw only index 17 or nothing, so the trail runs off the
                    // right edge before it turns back.
                    if ((startPos < 19) && leftToRight)
                    {
                        if (((startPos + 1) > 1) && ((startPos + 1) < 18))
                        {
                            sb[startPos + 1] = rightSymbol;
                        }
                        if ((startPos > 1) && (startPos < 18))
                        {
                            sb[startPos] = rightSymbol;
                        }
                        if (((startPos - 1) > 1) && ((startPos - 1) < 18))
                        {
                            sb[startPos - 1] = rightSymbol;
                        }

                        // Example: when startPos goes from 18 to 19, leftToRight becomes false and
                        // the next call takes the leftward branch.
                        startPos++;
                        leftToRight = startPos < 19;
                    }
                    else
                    {
                        if (((startPos + 1) > 1) && ((startPos + 1) < 18))
                        {
                            sb[startPos + 1] = leftSymbol;
                        }
                        if ((startPos > 1) && (startPos < 18))
                        {
                            sb[startPos] = leftSymbol;
                        }
                        if (((startPos - 1) > 1) && ((startPos - 1) < 18))
                        {
                            sb[startPos - 1] = leftSymbol;
                        }

                        // Example: when startPos goes from 1 to 0, leftToRight becomes true again
                        // and the next call starts a new rightward sweep from index 0.
                        startPos--;
                        leftToRight = startPos < 1;
                    }
                };

            // Builds a 20-character line: 5 spaces, "===[", the given symbol, "]===" and 6 spaces,
            // which puts the symbol at index 9.
            Action<StringBuilder, char> NoLAN =
                (sb, centerSymbol) =>
                {
                    sb.Append(' ', 5);
                    sb.Append("===[");
                    sb.Append(centerSymbol);
                    sb.Append("]===");
                    sb.Append(' ', 6);
                };

            //// Query the network interface information once.
            Log.Debug("InitNetworkInfo begins!");

            // main loop - end if waitForNetworkAddress == false or Network Up AND IP addressese assigned
            bool ipsFound = false;
            // lanUp means LAN1 has an address for an IP version whose configured method is not
            // OFFText. Only lanUp ends the waiting loop.
            bool lanUp = false;
            // Set once the one-second "Connected" screen has been shown, so later passes show the
            // animation instead. It is cleared again whenever LAN1 is seen as down, so a reconnect
            // shows that screen again.
            bool lastLanDisplayWasNoLAN = false;
            // Index 0 holds the upper LCD line and index 1 the lower line.
            StringBuilder[] lanMessage = { new StringBuilder(), new StringBuilder() };
            // Filled on every pass and never cleared, so while waiting the same address can be
            // added several times. The folder step at the end checks for existing directories
            // before creating them.
            List<string> activeIPs = new List<string>();

            // Rebuilt on each pass with one entry per interface in sortedInterfaces order, so
            // entry 0 is LAN1 and entry 1 is LAN2.
            List<Tuple<string, string, OperationalStatus, string, List<string>>> netIfInfos =
                new List<Tuple<string, string, OperationalStatus, string, List<string>>>();
            // Holds the configured interface settings from DeviceNetworkSettings. The do-loop
            // always runs at least once, so this list is set before the storing step below reads
            // it.
            List<DeviceNetworkInterface> deviceNetIfInfos = null;
            List<NetworkInterface> sortedInterfaces;

            // Without waitForNetworkAddress this body runs exactly once. With it, the loop repeats
            // every 100 ms and has no retry limit: it ends only when lanUp becomes true.
            do
            {
                Log.Debug("Querying network interfaces...");

                // Attention! List will sorted every time in this routine !!!
                sortedInterfaces = BuildOrderedNetworkInterfaces();
                // Cleared on each pass so that only the newest snapshot stays, while activeIPs
                // keeps adding to its list.
                netIfInfos.Clear();

                // netIfInfos item 1 = Physical Address
                // netIfInfos item 2 = NetworkInterFaceType
                // netIfInfos item 3 = OperationalStatus
                // netIfInfos item 4 = IPv4 address or empty string
                // netIfInfos item 5 = IPv6 addresses or empty list if no active addresses

                foreach (var ni in sortedInterfaces)
                {
                    string ipv4Address = string.Empty;
                    List<string> ipv6Address = new List<string>();
                    // PhysicalAddress.ToString gives the MAC as hex digits without separators.
                    // This string is the key used below to find LAN1's entry.
                    string ethMac = ni.GetPhysicalAddress().ToString();
                    // Folds the system status into the two-value project enum, so any state other
                    // than Up (for example Testing, Dormant or Unknown) becomes Down.
                    OperationalStatus opStatus = ni.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up ? OperationalStatus.Up : OperationalStatus.Down;
                    if (ni.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up)
                    {
                        // Addresses are read only from interfaces that are Up. If an interface has
                        // several IPv4 addresses, only the last one stays in ipv4Address, but all
                        // of them go into activeIPs.
                        foreach (UnicastIPAddressInformation addressInformation in ni.GetIPProperties().UnicastAddresses)
                        {
                            if (addressInformation.Address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                ipv4Address = addressInformation.Address.ToString();
                                activeIPs.Add(ipv4Address);
                                Log.Info("IP Address : " + ni.Name + "  " + ipv4Address);
                            }
                            else if (addressInformation.Address.AddressFamily == AddressFamily.InterNetworkV6)
                            {
                                // Removes the "%zone" suffix that link-local IPv6 addresses carry.
                                // For example, "fe80::1%2" becomes "fe80::1".
                                string r = Regex.Replace(addressInformation.Address.ToString(), "\\%.*", string.Empty);
                                ipv6Address.Add(r);
                                activeIPs.Add(r);
                                Log.Info("IP Address : " + ni.Name + "  " + r);
                            }
                        }
                    }

                    // A down interface is still logged and added to the list, with an empty IPv4
                    // address and an empty IPv6 list.
                    Log.Info(string.Format("Info found for MAC address {0}: {1} {2} {3}", ethMac, ni.NetworkInterfaceType, opStatus, ipv4Address));

                    netIfInfos.Add(
                        Tuple.Create(
                            ethMac,
                            ni.NetworkInterfaceType.ToString(),
                            opStatus,
                            ipv4Address,
                            ipv6Address));
                }

                //// Interface no. 1 will always be LAN 1, no. 2 LAN 2
                ipsFound = sortedInterfaces.Count > 0
                            ? netIfInfos.FindIndex(
                                o => o.Item1 == sortedInterfaces[0].GetPhysicalAddress().ToString()
                                     && o.Item3 == OperationalStatus.Up) != -1
                            : false;

                // Re-read on each pass, so a configuration change made while waiting is picked up.
                deviceNetIfInfos = DeviceNetworkSettings.GetNetworkInterfaces();
                lanUp = false;

                if (sortedInterfaces.Count > 0)
                {
                    foreach (DeviceNetworkInterface dni in deviceNetIfInfos)
                    {
                        // Pairs the configured entry with LAN1 by interface name. IPv4 is checked
                        // first when its method is not OFFText. IPv6 is checked only if IPv4 did
                        // not already set lanUp. Example: with IPv4 set to OFFText and one global
                        // IPv6 address present, lanUp comes from the IPv6 list.
                        if (dni.Ethernet.Interface == sortedInterfaces[0].Name)
                        {
                            if (dni.IPV4.Method != OFFText)
                            {
                                lanUp = netIfInfos.FindIndex(o => o.Item1 == sortedInterfaces[0].GetPhysicalAddress().ToString() && !string.IsNullOrEmpty(o.Item4)) != -1; // match IPv4 Address
                            }

                            if (!lanUp &&
                                dni.IPV6.Method != OFFText)
                            {
                                lanUp = netIfInfos.FindIndex(o => o.Item1 == sortedInterfaces[0].GetPhysicalAddress().ToString() && o.Item5.Count != 0) != -1;  // match IPv6 Address
                            }
                        }
                    }
                }

                // The 100 ms pause happens only in waiting mode. Without it the loop ends after
                // this pass, whatever the LAN state.
                if (waitForNetworkAddress && !lanUp)
                {
                    Log.Info("LAN1 not resolved yet - sleeping...");
                    Thread.Sleep(100);
                }
                else if (!lanUp)
                {
                    Log.Info("LAN1 not resolved, but wait was forbidden!");
                }
                
                // Display Info on LCD Display
                if (waitForNetworkAddress)
                {
                    // Prepare LAN Info for LCD
                    lanMessage[0].Clear();
                    lanMessage[1].Clear();

                    // LAN1 is not Up. This shows a cross in the middle of the frame and arms the
                    // "Connected" screen for the next time the link comes up.
                    if ((!ipsFound) && (!lanUp))
                    {
                        // Display no LAN found and with an X in middle of wavy
                        lanMessage[0].Append(" LAN1 Disconnected! ");
                        
                        NoLAN(lanMessage[1], 'x');
                        lastLanDisplayWasNoLAN = false;
                    }
                    else if (ipsFound && (!lanUp))
                    {
                        // Display waiting for IP Address
                        if (!lastLanDisplayWasNoLAN)
                        {
                            // Display Not connected --> Connected
                            lanMessage[0].Append("   LAN1 Connected!  ");
                            // Shown once per link-up. It is pushed to the LCD at once and held for
                            // one second. The messages are not cleared before the final write
                            // below, so that write sends the same "Connected" screen again.
                            NoLAN(lanMessage[1], rightSymbol);
                            lastLanDisplayWasNoLAN = true;

                            // Resets the animation so the first "Acquiring" frame starts at the
                            // left edge.
                            startPos = 0;
                            leftToRight = true;
                            LCDDisplayer.ForceTextToLCD(lowLevelFrontEnd.SessionHandle, lanMessage[0].ToString(), lanMessage[1].ToString());
                            Thread.Sleep(1000);
                        }
                        else
                        {
                            // Display acquiring IP address with moving arrows
                            lanMessage[0].Append("Acquiring IP Address");
                            // Each pass adds one animation step, so the arrows move every 100 ms.
                            MovingArrows(lanMessage[1]);
                        }
                    }
                    else
                    {
                        // display IP Address
                        lanMessage[0].Append("LAN1 Address found!");
                        // This branch is reached only when lanUp is true. If LAN1 got only an IPv6
                        // address, Item4 is empty and the lower line stays blank.
                        lanMessage[1].Append(netIfInfos[0].Item4);
                    }
                    LCDDisplayer.ForceTextToLCD(lowLevelFrontEnd.SessionHandle, lanMessage[0].ToString(), lanMessage[1].ToString());
                }
            }
            while (waitForNetworkAddress && !lanUp);

            // Store the address information
            lock (this.syncInformation)
            {
                if (netIfInfos.Count > 0)
                {
                    // Pairs entries by position: configured entry 0 with LAN1. Example: if the
                    // detected IPv6 list is [A, B] and the configured address is B, the stored
                    // list becomes [B, A].
                    if (netIfInfos[0].Item5 != null &&
                        deviceNetIfInfos.Count > 0 &&
                        !string.IsNullOrWhiteSpace(deviceNetIfInfos[0].IPV6.Address) &&
                        netIfInfos[0].Item5.Contains(deviceNetIfInfos[0].IPV6.Address))
                    {
                        //// Put the configured IPv6 address in front
                        netIfInfos[0].Item5.Remove(deviceNetIfInfos[0].IPV6.Address);
                        netIfInfos[0].Item5.Insert(0, deviceNetIfInfos[0].IPV6.Address);
                    }

                    this.information.EthernetInterface1 = new EthernetInterfaceInformation(NetworkInterfaceId.Lan1, netIfInfos[0].Item1, netIfInfos[0].Item2, netIfInfos[0].Item3, netIfInfos[0].Item4, netIfInfos[0].Item5);
                }

                // netIfInfos holds one entry per sorted interface, so index 1 exists here.
                // Interfaces after the second are not stored.
                if (sortedInterfaces.Count > 1)
                {
                    if (netIfInfos[1].Item5 != null &&
                        deviceNetIfInfos.Count > 1 &&
                        !string.IsNullOrWhiteSpace(deviceNetIfInfos[1].IPV6.Address) &&
                        netIfInfos[1].Item5.Contains(deviceNetIfInfos[1].IPV6.Address))
                    {
                        //// Put the configured IPv6 address in front
                        netIfInfos[1].Item5.Remove(deviceNetIfInfos[1].IPV6.Address);
                        netIfInfos[1].Item5.Insert(0, deviceNetIfInfos[1].IPV6.Address);
                    }

                    this.information.EthernetInterface2 = new EthernetInterfaceInformation(NetworkInterfaceId.Lan2, netIfInfos[1].Item1, netIfInfos[1].Item2, netIfInfos[1].Item3, netIfInfos[1].Item4, netIfInfos[1].Item5);
                }
            }

            // Each address seen, IPv4 or IPv6 without its zone, gets its own folder under
            // ApacheDocumentRoot. The folder holds a small index page, rewritten on each call, and
            // an HLS subfolder.
            foreach (var ip in activeIPs)
            {
                // Create folder structure for Apache to serve media through webserver (used by preview).
                string apacheDocumentRootPerIP = System.IO.Path.Combine(Device.ApacheDocumentRoot, ip);
                if (!Directory.Exists(apacheDocumentRootPerIP))
                {
                    Directory.CreateDirectory(apacheDocumentRootPerIP);
                }

                // create simple startup page in folder
                File.WriteAllText(apacheDocumentRootPerIP + "/index.html", "<html><body><h1>" + ip + ": It works!</h1></body></html>");

                // create HLS folder for previews
                string hlsFolderPerIP = Path.Combine(apacheDocumentRootPerIP, Device.HlsDocumentFolder);
                if (!Directory.Exists(hlsFolderPerIP))
                {
                    Directory.CreateDirectory(hlsFolderPerIP);
                }
            }

            Log.Debug("InitNetworkInfo completed!");
        }

        #region setting handling

        /// <summary>
        /// Updates display information for GUIs.
        /// This method uses a lock object to update the information
        /// and dispatches notifications via the appropriate mechanisms.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Arguments for notification receivers.</param>
        private void RecorderStateChangedHandler(object sender, RecorderEventArgs e)
        {
            // Shares syncInformation with InitNetworkInfo's storing step, so recorder entries and
            // interface data change under one lock.
            lock (this.syncInformation)
            {
                RecorderInformation ri = null;
                // A null IsFileClosing in the event means it carries no file-closing information.
                // In that case the value already stored for this module is kept. Example: stored
                // true and event null gives true; event false gives false.
                bool isFileClosing = false;
                // Make sure to not loose the file info if a state change event arrives too late:
                if (e.IsFileClosing == null && this.information.RecordersInformation.TryGetValue(e.ModuleID, out ri))
                {
                    isFileClosing = ri.IsFileClosing;
                }

                // Replaces the whole entry, or adds it for a module ID not seen before. Fields
                // other than these four are not carried over.
                this.information.RecordersInformation[e.ModuleID] = new RecorderInformation()
                {
                    RecorderModuleID = e.ModuleID,
                    IsRecording = e.IsRecording,
                    IsScheduled = e.IsScheduled,
                    IsFileClosing = e.IsFileClosing.HasValue ? e.IsFileClosing.GetValueOrDefault() : isFileClosing
                };
            }

            // Called outside the lock, so notification receivers can read the information without
            // blocking on syncInformation.
            DispatchInfoChanged();
        }

        /// <summary>
        /// Writes the reset on lan file.
        /// </summary>
        /// <param name="enable">if set to <c>true</c> [enable].</param>
        private void WriteResetOnLanFile(bool enable)
        {
            // The file is overwritten with this single line each time.
            string configLine = enable ? "ResetOnLan=true" : "ResetOnLan=false";

            try
            {
                // The false argument to StreamWriter means overwrite, not append.
                using (var sw = new StreamWriter(Device.ResetOnLanFilePath, false))
                {
                    sw.WriteLine(configLine);
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
            catch (System.Security.SecurityException)
            {
            }
        }
        #endregion

        #region RS232

        /// <summary>
        /// Starts the rs232 process asynchronous.
        /// </summary>
        /// <returns>True if success</returns>
        private async Task<bool> StartRS232ProcessAsync()
        {
            // Runs the restart command synchronously, then polls the service status. Worst case:
            // 800 ms initial wait plus ten failed checks, each followed by 800 ms, which comes to
            // about 8.8 s before false is returned.
            DeviceHelper.ExecuteProcess(Device.ServiceControlCommand, "restart qualetro_remote-serial", ProcessStartType.Synchronous);
            bool waitForStatus = true;

            // wait async for at least 800 ms until the service starts
            await Task.Delay(800).ConfigureAwait(continueOnCapturedContext: false);

            bool isRS232ServiceActive = false;
            int retry = 0;
            // Leaves the loop on the first active status. ConfigureAwait(false) lets the loop
            // continue on a pool thread instead of the caller's context.
            while (waitForStatus && retry < 10)
            {
                isRS232ServiceActive = this.IsRS232ServiceActive();
                if (isRS232ServiceActive)
                {
                    waitForStatus = false;
                }
                else
                {
                    await Task.Delay(800).ConfigureAwait(continueOnCapturedContext: false);
                }

                retry++;
            }

            return isRS232ServiceActive;
        }

        /// <summary>
        /// Stops the process of the rs232 service asynchronous.
        /// </summary>
        /// <returns>True if success</returns>
        private async Task<bool> StopRS232ProcessAsync()
        {
            // When the service is already inactive, nothing is run and true is returned at once.
            // Otherwise there is a single recheck 500 ms after the stop command, with no retries.
            bool isRS232ServiceActive = this.IsRS232ServiceActive();
            if (isRS232ServiceActive)
            {
                DeviceHelper.ExecuteProcess(Device.ServiceControlCommand, "stop qualetro_remote-serial", ProcessStartType.Synchronous);
                await Task.Delay(500).ConfigureAwait(continueOnCapturedContext: false);
                isRS232ServiceActive = this.IsRS232ServiceActive();
            }

            return !isRS232ServiceActive;
        }

        /// <summary>
        /// Writes the rs232 configuration file.
        /// </summary>
        /// <param name="settings">The Rs232Settings.</param>
        /// <returns>True if success</returns>
        private bool WriteRS232ConfigFile(Rs232Settings settings)
        {
            // The old file is removed and the whole file is written again. File exceptions are not
            // caught here, so they reach the caller. The result only checks that the file exists,
            // not what it contains.
            if (File.Exists(Device.RS232ConfigFile))
            {
                File.Delete(Device.RS232ConfigFile);
            }

            StringBuilder stringBuilder = new StringBuilder();
            // Writes key=value lines. Conduit client writes mode, tcpmode and tcphost. Conduit
            // server writes mode and tcpmode only. Tcp mode writes mode, a fixed tcpmode=server
            // and tcpport. Any other mode writes none of these lines.
            if (settings.Mode == RS232Mode.Conduit)
            {
                stringBuilder.AppendLine("mode=conduit");
                if (settings.TcpMode == RS232TcpMode.Client)
                {
                    stringBuilder.AppendLine("tcpmode=client");
                    stringBuilder.AppendFormat("tcphost={0}{1}", settings.TargetUnitAddress, System.Environment.NewLine);
                }
                else if (settings.TcpMode == RS232TcpMode.Server)
                {
                    stringBuilder.AppendLine("tcpmode=server");
                }
            }
            else if (settings.Mode == RS232Mode.Tcp)
            {
                stringBuilder.AppendLine("mode=tcp");
                stringBuilder.AppendLine("tcpmode=server");
                stringBuilder.AppendFormat("tcpport={0}{1}", settings.TcpPort, System.Environment.NewLine);
            }

            // The tty device line depends on the unit's RS232 component flag, not on the chosen
            // mode.
            if (this.information.Components.HasFlag(UnitComponents.RS232))
            {
                stringBuilder.AppendLine("ttydevice=/dev/ttyS1");
            }

            // && binds tighter than ||, so serial parameters are written for (Conduit and Client)
            // or for Tcp. A conduit server gets no baud, stop, parity, data or flow lines.
            if (settings.Mode == RS232Mode.Conduit && settings.TcpMode == RS232TcpMode.Client ||
                settings.Mode == RS232Mode.Tcp)
            {
                // Baud, stop bits and data bits are written as their enum integer values, using
                // invariant culture so no culture-specific digit grouping appears.
                stringBuilder.AppendFormat("baud={0}{1}", ((int)settings.BaudRate).ToString(CultureInfo.InvariantCulture), System.Environment.NewLine);
                stringBuilder.AppendFormat("stop={0}{1}", ((int)settings.StopBits).ToString(CultureInfo.InvariantCulture), System.Environment.NewLine);

                string parity;
                switch (settings.Parity)
                {
                    case RS232ParityCheck.UseEven:
                        parity = "even";
                        break;
                    case RS232ParityCheck.UseOdd:
                        parity = "odd";
                        break;
                    // Any parity value other than even or odd is written as "none".
                    default: //// None or undefined
                        parity = "none";
                        break;
                }

                stringBuilder.AppendFormat("parity={0}{1}", parity, System.Environment.NewLine);
                stringBuilder.AppendFormat("data={0}{1}", ((int)settings.DataBits).ToString(CultureInfo.InvariantCulture), System.Environment.NewLine);
                // Only RTS/CTS maps to "hw"; every other flow-control value is written as "none".
                stringBuilder.AppendFormat("flow={0}{1}", settings.FlowControl == RS232FlowControl.UseRtsCts ? "hw" : "none", System.Environment.NewLine);
            }

            File.WriteAllText(Device.RS232ConfigFile, stringBuilder.ToString());
            return File.Exists(Device.RS232ConfigFile);
        }
        #endregion
        #endregion

        #region ActionButton

        private void ButtonStateChangedHandler(object sender, ButtonStateChangedEventArgs eventArgs)
        {
            // Events that arrive before initialization finishes are dropped, including a press. A
            // release after that is then ignored too, because no press was recorded.
            if (!this.initialized)
            {
                return;
            }

            if (eventArgs.ButtonID == this.lcdController.PageUpButtonID ||
                eventArgs.ButtonID == this.lcdController.PageDownButtonID)
            {
                // fowarding page up/down events for the LCD-GUI
                if (eventArgs.IsPressed)
                {
                    // The LCD controller's async handlers are started but not awaited here, so
                    // this handler returns before they finish.
                    this.lcdController.ButtonPressedHandlerAsync(eventArgs.ButtonID, eventArgs.PreviousStateDuration);
                }
                else
                {
                    this.lcdController.ButtonReleasedHandlerAsync(eventArgs.ButtonID, eventArgs.PreviousStateDuration);
                }
            }
            else if (eventArgs.IsPressed)
            {
                // Every other button goes to the action-button handlers, which ignore IDs not
                // registered in actionButtonConfigList.
                this.ButtonPressedHandler(eventArgs.ButtonID, eventArgs.PreviousStateDuration);
            }
            else
            {
                this.ButtonReleasedHandler(eventArgs.ButtonID, eventArgs.PreviousStateDuration);
            }
        }

        private void InitActionButton()
        {
            //// Detect 'InsertCard' button
            if (this.lowLevelFrontEnd.SessionHandle != IntPtr.Zero)
            {
                // Action buttons are registered only when a native session exists and the
                // subsystem ID is one of these two values. On other hardware the list stays empty
                // and every button event is a no-op.
                if (this.lowLevelFrontEnd.DeviceInformation.m_uiSubSystemId == 0x0200102Bu ||
                    this.lowLevelFrontEnd.DeviceInformation.m_uiSubSystemId == 0x0201102Bu)
                {
                    // Maps the four logical buttons to hardware buttons 0 to 3 and their LEDs 0 to
                    // 3.
                    this.AddActionButton(ActionButtonID.Button1, InterfaceHardwareID.Button0, InterfaceHardwareID.ButtonLED0);
                    this.AddActionButton(ActionButtonID.Button2, InterfaceHardwareID.Button1, InterfaceHardwareID.ButtonLED1);
                    this.AddActionButton(ActionButtonID.Button3, InterfaceHardwareID.Button2, InterfaceHardwareID.ButtonLED2);
                    this.AddActionButton(ActionButtonID.Button4, InterfaceHardwareID.Button3, InterfaceHardwareID.ButtonLED3);
                }
            }
        }

        private void AddActionButton(ActionButtonID actionButtonID, InterfaceHardwareID hardwareButtonID, InterfaceHardwareID hardwareButtonLEDID)
        {
            // A button whose user I/O the native layer does not report as Ok is skipped, so the
            // list can hold fewer than four entries.
            if (NativeMethods.Xmsl_IsUserIoAvailable(this.lowLevelFrontEnd.SessionHandle, hardwareButtonID.ToNative()) == LowLevelReturnCode.Ok)
            {
                this.actionButtonConfigList.Add(new ActionButtonConfig()
                {
                    ActionButtonID = actionButtonID,
                    HardwareButtonID = hardwareButtonID,
                    HardwareButtonLEDID = hardwareButtonLEDID
                });
            }
        }

        private void ButtonPressedHandler(InterfaceHardwareID buttonID, TimeSpan releaseDuration)
        {
            var buttonByID = this.actionButtonConfigList.Find(a => a.HardwareButtonID == buttonID);
            if (buttonByID != null)
            {
                // This flag gates the release handler: a release acts only after a recorded press.
                buttonByID.IsPressed = true;
            }
        }

        /// <summary>
        /// An async void event handler, so no caller awaits it. Its work runs under
        /// settingsAsyncLock, which means two quick releases are processed one after the other, not
        /// at the same time.
        /// </summary>
        private async void ButtonReleasedHandler(InterfaceHardwareID buttonID, TimeSpan pressDuration)
        {
            ActionButtonConfig buttonByID = this.actionButtonConfigList.Find(a => a.HardwareButtonID == buttonID);

            if (buttonByID != null && buttonByID.IsPressed)
            {
                // The pipeline is deep-cloned and changed in the copy. this.settings.Pipeline
                // stays as it was unless ApplyChangesAsync succeeds.
                using (await this.settingsAsyncLock.LockAsync().ConfigureAwait(continueOnCapturedContext: false))
                {
                    Pipeline pipeline = this.settings.Pipeline.DeepClone() as Pipeline;
                    List<VideoCaptureSettings> videoSettings = new List<VideoCaptureSettings>();
                    List<AudioCaptureSettings> audioSettings = new List<AudioCaptureSettings>();
                    List<RecorderSettings> recorderSettings = new List<RecorderSettings>();
                    List<StreamingProtocolSettingsBase> streamingSettings = new List<StreamingProtocolSettingsBase>();

                    // Toggle rule: the target starts as Stop and becomes Start if any linked
                    // module or the preview is stopped. Example: video linked and started,
                    // recorder linked and stopped, so both end up Start. If every linked item is
                    // already Start, all become Stop.
                    UserAction newUserAction = UserAction.Stop;

                    foreach (VideoCapture videoCapture in pipeline.Modules.Where(m => m is VideoCapture))
                    {
                        if (videoCapture.Settings.ActionButtonID == buttonByID.ActionButtonID)
                        {
                            if (videoCapture.Settings.UserAction == UserAction.Stop)
                            {
                                newUserAction = UserAction.Start;
                            }

                            videoSettings.Add(videoCapture.Settings);
                        }
                    }

                    foreach (AudioCapture audioCapture in pipeline.Modules.Where(m => m is AudioCapture))
                    {
                        if (audioCapture.Settings.ActionButtonID == buttonByID.ActionButtonID)
                        {
                            if (audioCapture.Settings.UserAction == UserAction.Stop)
                            {
                                newUserAction = UserAction.Start;
                            }

                            audioSettings.Add(audioCapture.Settings);
                        }
                    }

                    foreach (Recorder recorder in pipeline.Modules.Where(m => m is Recorder))
                    {
                        if (recorder.Settings.ActionButtonID == buttonByID.ActionButtonID)
                        {
                            if (recorder.Settings.UserAction == UserAction.Stop)
                            {
                                newUserAction = UserAction.Start;
                            }

                            recorderSettings.Add(recorder.Settings);
                        }
                    }

                    // Only these six streamer kinds take part. GetStreamBaseSettings may return
                    // null, and such modules are skipped.
                    foreach (IModule module in pipeline.Modules.Where(m => m is Streamer<MPEG2TSSettings> || m is Streamer<SRTSettings> || m is Streamer<RTPSettings> || m is Streamer<HLSSettings> || m is Streamer<RTSPSettings> || m is Streamer<RTMPSettings>))
                    {
                        StreamingProtocolSettingsBase streamSettings = StreamingProtocolSettingsBase.GetStreamBaseSettings(module);
                        if (streamSettings != null && streamSettings.ActionButtonID == buttonByID.ActionButtonID)
                        {
                            if (streamSettings.UserAction == UserAction.Stop)
                            {
                                newUserAction = UserAction.Start;
                            }

                            streamingSettings.Add(streamSettings);
                        }
                    }

                    bool modified = false;

                    // The preview setting is read through the Settings property and changed in
                    // place, not in the cloned pipeline. It is checked after the module loops, so
                    // its own Stop state can still switch the shared target to Start before the
                    // module settings are written below.
                    var previewSettings = this.Settings.LocalPreview;
                    if (previewSettings.ActionButtonID == buttonByID.ActionButtonID)
                    {
                        if (previewSettings.UserAction == UserAction.Stop)
                        {
                            newUserAction = UserAction.Start;
                        }

                        if (previewSettings.UserAction != newUserAction)
                        {
                            previewSettings.UserAction = newUserAction;
                            modified = true;
                        }
                    }

                    // The target is written only after all linked items have been seen, so every
                    // item bound to the button ends in the same state. modified stays false when
                    // the button has no linked items or nothing changes.
                    foreach (VideoCaptureSettings videoCaptureSetting in videoSettings)
                    {
                        if (videoCaptureSetting.UserAction != newUserAction)
                        {
                            videoCaptureSetting.UserAction = newUserAction;
                            modified = true;
                        }
                    }

                    foreach (AudioCaptureSettings audioCaptureSetting in audioSettings)
                    {
                        if (audioCaptureSetting.UserAction != newUserAction)
                        {
                            audioCaptureSetting.UserAction = newUserAction;
                            modified = true;
                        }
                    }

                    foreach (RecorderSettings recorderSetting in recorderSettings)
                    {
                        if (recorderSetting.UserAction != newUserAction)
                        {
                            recorderSetting.UserAction = newUserAction;
                            modified = true;
                        }
                    }

                    foreach (StreamingProtocolSettingsBase streamingSetting in streamingSettings)
                    {
                        if (streamingSetting.UserAction != newUserAction)
                        {
                            streamingSetting.UserAction = newUserAction;
                            modified = true;
                        }
                    }

                    if (modified)
                    {
                        // Passes the changed clone together with the current preview settings, the
                        // two stored LAN interfaces and the inverse of AllowRecording.
                        var ar = await this.pipelineController.ApplyChangesAsync(pipeline, this.settings.LocalPreview, null, null, this.information.IsRecordingSupported, !this.settings.AllowRecording, this.information.EthernetInterface1, this.information.EthernetInterface2, true).ConfigureAwait(continueOnCapturedContext: false);
                        if (ar.IsSuccess)
                        {
                            // Stores a fresh clone so the saved settings share no objects with the
                            // pipeline just given to the controller.
                            this.settings.Pipeline = pipeline.DeepClone() as Pipeline;
                            // LEDs are refreshed only after a successful apply, so they follow the
                            // accepted settings and not the requested ones.
                            this.UpdateActionButtonLED();
                            if (ar.Results.Count == 1 && (int)ar.Results.Peek().Value == -1)
                            {
                                // Do not save settings in this case - to not overwrite settings that may be changed since last save()
                            }
                            else
                            {
                                SaveSettings(this.settings);
                                this.DispatchSettingsChangedAutonomously();
                            }
                        }
                        else
                        {
                            // On failure the stored pipeline stays unchanged. The preview setting
                            // changed above is not rolled back here.
                            Log.Debug("[Device/ButtonAction] Pipeline ApplyChangesAsync failed: " + ar);
                        }
                    }
                }

                // Cleared after the locked section whether or not the apply succeeded, so the next
                // press can start a new toggle.
                buttonByID.IsPressed = false;
            }
        }

        private void UpdateActionButtonLED()
        {
            foreach (ActionButtonConfig buttonInfo in this.actionButtonConfigList)
            {
                // Every LED starts as Undefined. A button that no module is bound to stays
                // Undefined and is switched off below.
                buttonInfo.CurrentLEDState = ActionButtonConfig.LEDState.Undefined;
            }

            foreach (VideoCapture videoCapture in settings.Pipeline.Modules.Where(m => m is VideoCapture))
            {
                foreach (ActionButtonConfig info in this.actionButtonConfigList.Where(a => a.ActionButtonID == videoCapture.Settings.ActionButtonID))
                {
                    // GetNewLEDState folds each linked module's action into the button's state,
                    // one module at a time, in pipeline order.
                    info.CurrentLEDState = GetNewLEDState(videoCapture.Settings.UserAction, info.CurrentLEDState);
                }
            }

            foreach (AudioCapture audioCapture in settings.Pipeline.Modules.Where(m => m is AudioCapture))
            {
                foreach (ActionButtonConfig info in this.actionButtonConfigList.Where(a => a.ActionButtonID == audioCapture.Settings.ActionButtonID))
                {
                    info.CurrentLEDState = GetNewLEDState(audioCapture.Settings.UserAction, info.CurrentLEDState);
                }
            }

            foreach (Recorder recorder in settings.Pipeline.Modules.Where(m => m is Recorder))
            {
                foreach (ActionButtonConfig info in this.actionButtonConfigList.Where(a => a.ActionButtonID == recorder.Settings.ActionButtonID))
                {
                    info.CurrentLEDState = GetNewLEDState(recorder.Settings.UserAction, info.CurrentLEDState);
                }
            }

            // Same six streamer kinds as in the release handler, so the LED state follows the same
            // items that the toggle switched.
            foreach (IModule module in settings.Pipeline.Modules.Where(m => m is Streamer<MPEG2TSSettings> || m is Streamer<SRTSettings> || m is Streamer<HLSSettings> || m is Streamer<RTPSettings> || m is Streamer<RTSPSettings> || m is Streamer<RTMPSettings>))
            {
                StreamingProtocolSettingsBase streamingSettings = StreamingProtocolSettingsBase.GetStreamBaseSettings(module);
                if (streamingSettings != null)
                {
                    foreach (ActionButtonConfig info in this.actionButtonConfigList.Where(a => a.ActionButtonID == streamingSettings.ActionButtonID))
                    {
                        info.CurrentLEDState = GetNewLEDState(streamingSettings.UserAction, info.CurrentLEDState);
                    }
                }
            }

            foreach (ActionButtonConfig info in this.actionButtonConfigList)
            {
                // LED blink period: Undefined and Off give 0 ms on-time (dark), On gives 600 of
                // 600 ms (steady), and any other state gives 600 / 3 = 200 of 600 ms (short
                // blink).
                int duration = 600; //// in ms
                int onTime = info.CurrentLEDState == ActionButtonConfig.LEDState.Undefined ? 0 : info.CurrentLEDState == ActionButtonConfig.LEDState.Off ? 0 : info.CurrentLEDState == ActionButtonConfig.LEDState.On ? duration : duration / 3;
                NativeMethods.Xmsl_SetUserLedState(this.lowLevelFrontEnd.SessionHandle, info.HardwareButtonLEDID.ToNative(), (uint)duration, (uint)onTime, true);
            }
        }
        #endregion

        /// <summary>
        /// Event handler called when the storage attached to the RecorderModule requires that credentials are entered
        /// and the credentials changed (or empty).
        /// </summary>
        /// <param name="sender">the RecorderModule</param>
        /// <param name="e">Unused</param>
        private void RecorderNetworkShareCredentialsChangedHandler(object sender, EventArgs e)
        {
            // Neither argument is used; each credentials change just recomputes the storage
            // information.
            this.UpdateStorageInfo();
        }
    }
}
