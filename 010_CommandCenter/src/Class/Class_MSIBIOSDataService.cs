/*
 * Exchanges setup-item reads and writes with background services through two channels: INI
 * sections in MSIBIOSData.cfg carry the parameters and reply flags, and registry values under the
 * MSIBIOSData_CC key carry the results. GetBIOS, GetBIOSB, GetBIOSC and GetsetBIOSC poll the
 * registry Create value until it reads "OK", post a request by writing parameters and then
 * REQ="on", and poll every 100 ms until the service empties REQ before reading the answer string
 * and the item list. GetTimingValue and the Set methods write parameters, send a command to the
 * MSIDDR_CC service through ServiceClient, and read the reply at once while holding
 * LockRead.Class_BIOSData. WriteBIOS raises a flag that callers then poll through SetValue. The
 * request methods share read_INI and the key path built in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.ServiceProcess;
using System.Threading;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using CommandCenter.Common;

namespace CommandCenter.Class
{
    public class Class_MSIBIOSDataService : IDisposable
    {
        private string MSIBIOSDataGetBIOSC_key;
        /// <summary>
        /// Every command-sending method except ResetBIOSData overwrites this with a new
        /// ServiceClient just before use, so nothing is carried between calls through it.
        /// </summary>
        private ServiceClient cli;

        [DllImport("Kernel32.dll", EntryPoint = "WaitForSingleObject")]
        public static extern int WaitForSingleObject(IntPtr hHandle, int dwMilliseconds);

        private Class_INI read_INI = null;
        private String MSIBIOSData_key = "";
        private Boolean isDisposed = false;

        /// <summary>
        /// Builds the cfg-file accessor and the registry key path that every request method reads
        /// from; on a 64-bit operating system the path goes through Wow6432Node, and GetRegString
        /// and GetRegDWORD open the 32-bit registry view unless bIS64 is set.
        /// </summary>
        public Class_MSIBIOSDataService()
        {
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSIBIOSData.cfg");

            String basePath = AppDomain.CurrentDomain.BaseDirectory;

            bool is64 = Environment.Is64BitOperatingSystem;
            MSIBIOSData_key = !is64 ? @"Software\PELRAVEL\MSIBIOSData_CC" : @"Software\Wow6432Node\PELRAVEL\MSIBIOSData_CC";
            MSIBIOSDataGetBIOSC_key = !is64
                ? @"Software\PELRAVEL\MSIBIOSData_CC\GetBIOSC\"
                : @"Software\Wow6432Node\PELRAVEL\MSIBIOSData_CC\GetBIOSC\";
        }

        /// <summary>
        /// Dispose(false) only sets isDisposed.
        /// </summary>
        ~Class_MSIBIOSDataService()
        {
            Dispose(false);
        }

        /// <summary>
        /// Always opens HKEY_LOCAL_MACHINE, in the 32-bit view unless bIS64, and has three
        /// outcomes: the value's text when present; strDefault when the subkey exists but the value
        /// does not; "N/A" when the subkey is missing or the read or cast throws, for example a
        /// DWORD value, whose cast to String raises an exception that is logged here. So callers
        /// see "N/A" for a missing key even when they passed "".
        /// </summary>
        private string GetRegString(string strKeyName, string strValueName, string strDefault = "", RegistryHive hBaseKey = RegistryHive.LocalMachine, bool bIS64 = false)
        {
            object objRegData = null;
            var regBase = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, bIS64 ? RegistryView.Registry64 : RegistryView.Registry32);
            regBase = regBase.OpenSubKey(strKeyName);
            if (regBase != null)
            {
                try
                {
                    objRegData = regBase.GetValue(strValueName);
                    if (objRegData != null)
                        strDefault = (String)objRegData;

                    regBase.Close();
                }
                catch (Exception ex)
                {
                    strDefault = "N/A";
                    Class_LogMessage.WriteLog($"BIOSData Service Get Regedit String {strValueName} Fail : {ex}", true);
                }
            }
            else
            {
                strDefault = "N/A";
            }

            return strDefault;
        }

        /// <summary>
        /// Same lookup as GetRegString for a 32-bit integer, but every failure yields dwDefault: a
        /// missing subkey or value returns it silently, and a value that is not a DWORD makes the
        /// cast throw, which is logged before dwDefault is returned. With the default 0, a missing
        /// Totle count gives the Get methods an empty item list.
        /// </summary>
        private int GetRegDWORD(string strKeyName, string strValueName, int dwDefault = 0, RegistryHive hBaseKey = RegistryHive.LocalMachine, bool bIS64 = false)
        {
            object objRegData = null;
            var regBase = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, bIS64 ? RegistryView.Registry64 : RegistryView.Registry32);
            regBase = regBase.OpenSubKey(strKeyName);
            if (regBase != null)
            {
                try
                {
                    objRegData = regBase.GetValue(strValueName);
                    if (objRegData != null)
                        dwDefault = (Int32)objRegData;

                    regBase.Close();
                }
                catch (Exception ex)
                {
                    Class_LogMessage.WriteLog($"BIOSData Service Get Regedit DWORD {strValueName} Fail : {ex}", true);
                }
            }

            return dwDefault;
        }

        /// <summary>
        /// Names MSIDDRData_CC in the StopService section of MSICTL.cfg, then sends the MSICTL_CC
        /// service a stop command; the name is written first so it is already in the file when the
        /// command goes out.
        /// </summary>
        public void ResetBIOSData()
        {
            var strMSIEC = MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg";

            var read_StopService_INI = new Class_INI(strMSIEC);
            read_StopService_INI.IniWriteValue("StopService", "Name", "MSIDDRData_CC");

            var cli = new ServiceClient("MSICTL_CC");
            cli.Execute(ServiceCommand.WM_STOP_SERVICE_MSG);

            // Joining the current thread with a timeout cannot complete, so this blocks for the
            // full 500 ms before the caller continues.
            Thread.CurrentThread.Join(500);
        }

        /// <summary>
        /// Requests one setup item through the PELRAVEL_GetBIOS section. sTiming is cleared, then
        /// filled with the item's entries. HasItem is true only if the service answered HasItem=1.
        /// Returns the registry string GetBIOS, or "" on timeout.
        /// </summary>
        public string GetBIOS(ref List<String> sTiming, string ItemName, ref bool HasItem)
        {
            // Cleared first so that on any timeout the caller gets an empty list, not items from
            // an earlier call.
            sTiming.Clear();
            String ret = "";
            int iCount = 0;

            // With HasItem emptied here, a "1" read at the end can only have been written during
            // this exchange.
            read_INI.IniWriteValue("PELRAVEL_GetBIOS", "HasItem", "");

            String retCreate = "";
            // This loop exits after posting a request, which needs Create to read "OK", or after
            // seven polls without "OK".
            while (true)
            {
                // Nothing is posted until Create reads "OK"; anything else, including "N/A" when
                // the key is missing, counts toward giving up through the same iCount.
                retCreate = GetRegString(MSIBIOSData_key, "Create", "");
                if (retCreate == "OK")
                {
                    // The request slot counts as free when REQ is empty or when ItemName is empty,
                    // so a leftover REQ without an item name does not block posting.
                    if (string.IsNullOrWhiteSpace(read_INI.IniReadValue("PELRAVEL_GetBIOS", "REQ")) || string.IsNullOrWhiteSpace(read_INI.IniReadValue("PELRAVEL_GetBIOS", "ItemName")))
                    {
                        read_INI.IniWriteValue("PELRAVEL_GetBIOS", "ItemName", ItemName);
                        // REQ goes last, so once it reads "on" the item name is already in the
                        // file.
                        read_INI.IniWriteValue("PELRAVEL_GetBIOS", "REQ", "on");
                        break;
                    }
                    // A busy slot is taken over rather than waited on forever. Traced with REQ
                    // stuck at "on": polls 1 to 6 wait, poll 7 (iCount 6) clears REQ, poll 8 finds
                    // it empty and posts, about 700 ms in. So while Create reads "OK" this loop
                    // never gives up.
                    if (iCount > 5)
                    {
                        read_INI.IniWriteValue("PELRAVEL_GetBIOS", "REQ", "");
                    }

                    iCount++;
                }
                else if (iCount++ > 5)
                {
                    // Create has not read "OK" for seven polls (about 700 ms), as when the
                    // service is absent: give up with the same empty answer as a reply timeout.
                    HasItem = false;
                    return ret;
                }
                // Join on the current thread acts as a 100 ms sleep between polls.
                Thread.CurrentThread.Join(100);
            }

            // Second phase: wait for the service to empty REQ, which marks the reply as ready.
            iCount = 0;
            while (true)
            {
                // The sleep comes before the first check, so the service has at least 100 ms
                // before the reply is looked for.
                Thread.CurrentThread.Join(100);
                if (String.IsNullOrWhiteSpace(read_INI.IniReadValue("PELRAVEL_GetBIOS", "REQ")))
                {
                    // The answer is the GetBIOS string value: "" if that value is missing, "N/A"
                    // if the whole key is missing.
                    ret = GetRegString(MSIBIOSData_key, "GetBIOS");
                    // Items live under a subkey named by the trimmed ItemName, while the INI
                    // request carries ItemName as given; with ItemName " Ratio " the path ends in
                    // \GetBIOS\Ratio.
                    var keyPath = MSIBIOSData_key + "\\GetBIOS\\" + ItemName.Trim();
                    // Totle is the item count and each item is a string value named by its index:
                    // Totle 3 reads values "0", "1" and "2" in that order; a missing Totle gives 0
                    // and no items.
                    var count = GetRegDWORD(keyPath, "Totle");
                    for (int i = 0; i < count; i++)
                    {
                        try
                        {
                            // A missing index value adds "" rather than being skipped, which keeps
                            // later items at their index.
                            sTiming.Add(GetRegString(keyPath, i.ToString()));
                        }
                        catch (Exception)
                        {
                        }
                    }
                    break;
                }
                // Seven checks, about 700 ms, without REQ emptying end the wait; REQ is cleared to
                // withdraw the request so the next call can post at once, and ret and sTiming stay
                // empty.
                if (iCount > 5)
                {
                    read_INI.IniWriteValue("PELRAVEL_GetBIOS", "REQ", "");
                    break;
                }

                iCount++;
            }


            HasItem = (read_INI.IniReadValue("PELRAVEL_GetBIOS", "HasItem").Equals("1"));

            return ret;
        }

        /// <summary>
        /// Same exchange as GetBIOS, in the PELRAVEL_GetBIOSB section. It also passes strbefore, and
        /// results come from the GetBIOSB registry names.
        /// </summary>
        public string GetBIOSB(ref List<String> sTiming, string ItemName, String strbefore, ref bool HasItem)
        {
            sTiming.Clear();
            String ret = "";
            int iCount = 0;

            // As in GetBIOS, emptied so that only this exchange's reply can make HasItem true.
            read_INI.IniWriteValue("PELRAVEL_GetBIOSB", "HasItem", "");

            String retCreate = "";
            while (true)
            {
                retCreate = GetRegString(MSIBIOSData_key, "Create", "");
                if (retCreate == "OK")
                {
                    if (string.IsNullOrWhiteSpace(read_INI.IniReadValue("PELRAVEL_GetBIOSB", "REQ")) || string.IsNullOrWhiteSpace(read_INI.IniReadValue("PELRAVEL_GetBIOSB", "ItemName")))
                    {
                        read_INI.IniWriteValue("PELRAVEL_GetBIOSB", "ItemName", ItemName);
                        // strbefore is written with the other parameters, so it is in the file
                        // before REQ reads "on".
                        read_INI.IniWriteValue("PELRAVEL_GetBIOSB", "strbefore", strbefore);
                        read_INI.IniWriteValue("PELRAVEL_GetBIOSB", "REQ", "on");
                        break;
                    }
                    // Same takeover as in GetBIOS: after six busy polls REQ is cleared and the
                    // eighth poll posts.
                    if (iCount > 5)
                    {
                        read_INI.IniWriteValue("PELRAVEL_GetBIOSB", "REQ", "");
                    }

                    iCount++;
                }
                else if (iCount++ > 5)
                {
                    HasItem = false;
                    return ret;
                }
                Thread.CurrentThread.Join(100);
            }

            iCount = 0;
            while (true)
            {
                Thread.CurrentThread.Join(100);
                if (String.IsNullOrWhiteSpace(read_INI.IniReadValue("PELRAVEL_GetBIOSB", "REQ")))
                {
                    ret = GetRegString(MSIBIOSData_key, "GetBIOSB");
                    // Results come from the GetBIOSB subkey, again named by the trimmed ItemName
                    // while the request carries it untrimmed.
                    var keyPath = MSIBIOSData_key + "\\GetBIOSB\\" + ItemName.Trim();
                    var count = GetRegDWORD(keyPath, "Totle");
                    for (int i = 0; i < count; i++)
                    {
                        try
                        {
                            sTiming.Add(GetRegString(keyPath, i.ToString()));
                        }
                        catch (Exception)
                        {
                        }
                    }
                    break;
                }
                // About 700 ms without a reply: the request is withdrawn and ret and sTiming stay
                // empty.
                if (iCount > 5)
                {
                    read_INI.IniWriteValue("PELRAVEL_GetBIOSB", "REQ", "");
                    break;
                }

                iCount++;
            }


            HasItem = (read_INI.IniReadValue("PELRAVEL_GetBIOSB", "HasItem").Equals("1"));

            return ret;
        }

        /// <summary>
        /// Same exchange in PELRAVEL_GetBIOSC. It also passes Title, number, Question and Select.
        /// Unlike GetBIOS, it posts only when REQ is empty; an empty ItemName does not also allow
        /// posting.
        /// </summary>
        public string GetBIOSC(ref List<String> sTiming, string ItemName, string Title, ref bool HasItem, string number = "", string Question = "", int Select = 1)
        {
            sTiming.Clear();
            String ret = "";
            int iCount = 0;
            // Emptied first so only this exchange can set HasItem to "1".
            read_INI.IniWriteValue("PELRAVEL_GetBIOSC", "HasItem", "");

            String retCreate = "";
            while (true)
            {
                retCreate = GetRegString(MSIBIOSData_key, "Create", "");
                if (retCreate == "OK")
                {
                    if (String.IsNullOrWhiteSpace(read_INI.IniReadValue("PELRAVEL_GetBIOSC", "REQ")))
                    {
                        // Here the request carries the trimmed ItemName, the same text the reply
                        // subkey is named by.
                        read_INI.IniWriteValue("PELRAVEL_GetBIOSC", "ItemName", ItemName.Trim());
                        read_INI.IniWriteValue("PELRAVEL_GetBIOSC", "Title", Title);
                        read_INI.IniWriteValue("PELRAVEL_GetBIOSC", "number", number);
                        read_INI.IniWriteValue("PELRAVEL_GetBIOSC", "Question", Question);
                        // Select goes as decimal text: the default 1 is written as "1",
                        // READ_TYPE.ReadUnkOver as "2".
                        read_INI.IniWriteValue("PELRAVEL_GetBIOSC", "Select", Select.ToString());
                        read_INI.IniWriteValue("PELRAVEL_GetBIOSC", "REQ", "on");
                        break;
                    }

                    // A REQ still "on" after six polls is cleared so the following poll can post;
                    // the loop gives up only while Create is not "OK".
                    if (iCount > 5)
                    {
                        read_INI.IniWriteValue("PELRAVEL_GetBIOSC", "REQ", "");
                    }

                    iCount++;
                }
                else if (iCount++ > 5)
                {
                    HasItem = false;
                    return ret;
                }
                Thread.CurrentThread.Join(100);
            }

            iCount = 0;
            while (true)
            {
                Thread.CurrentThread.Join(100);
                // An empty REQ signals that the GetBIOSC value and the item subkey hold this
                // request's answer.
                if (String.IsNullOrWhiteSpace(read_INI.IniReadValue("PELRAVEL_GetBIOSC", "REQ")))
                {
                    ret = GetRegString(MSIBIOSData_key, "GetBIOSC");
                    var keyPath = MSIBIOSData_key + "\\GetBIOSC\\" + ItemName.Trim();
                    // Totle gives the item count; items are read as values "0" to Totle-1.
                    var count = GetRegDWORD(keyPath, "Totle");
                    for (int i = 0; i < count; i++)
                    {
                        try
                        {
                            sTiming.Add(GetRegString(keyPath, i.ToString()));
                        }
                        catch (Exception)
                        {
                        }
                    }
                    break;
                }
                // Timeout after seven checks: the request is withdrawn and "" returned with an
                // empty list.
                if (iCount > 5)
                {
                    read_INI.IniWriteValue("PELRAVEL_GetBIOSC", "REQ", "");
                    break;
                }

                iCount++;
            }

            HasItem = (read_INI.IniReadValue("PELRAVEL_GetBIOSC", "HasItem").Equals("1"));

            return ret;
        }

        /// <summary>
        /// Same exchange as GetBIOSC, in the PELRAVEL_GetsetBIOSC section, with its answer read
        /// from the GetsetBIOSC value and subkey; posting, takeover and timeout work the same way.
        /// </summary>
        public string GetsetBIOSC(ref List<String> sTiming, string ItemName, string Title, ref bool HasItem, string number = "", string Question = "", int Select = 1)
        {
            sTiming.Clear();
            String ret = "";
            int iCount = 0;
            read_INI.IniWriteValue("PELRAVEL_GetsetBIOSC", "HasItem", "");

            String retCreate = "";
            while (true)
            {
                retCreate = GetRegString(MSIBIOSData_key, "Create", "");
                if (retCreate == "OK")
                {
                    if (String.IsNullOrWhiteSpace(read_INI.IniReadValue("PELRAVEL_GetsetBIOSC", "REQ")))
                    {
                        read_INI.IniWriteValue("PELRAVEL_GetsetBIOSC", "ItemName", ItemName.Trim());
                        read_INI.IniWriteValue("PELRAVEL_GetsetBIOSC", "Title", Title);
                        read_INI.IniWriteValue("PELRAVEL_GetsetBIOSC", "number", number);
                        read_INI.IniWriteValue("PELRAVEL_GetsetBIOSC", "Question", Question);
                        read_INI.IniWriteValue("PELRAVEL_GetsetBIOSC", "Select", Select.ToString());
                        read_INI.IniWriteValue("PELRAVEL_GetsetBIOSC", "REQ", "on");
                        break;
                    }

                    if (iCount > 5)
                    {
                        read_INI.IniWriteValue("PELRAVEL_GetsetBIOSC", "REQ", "");
                    }

                    iCount++;
                }
                else if (iCount++ > 5)
                {
                    HasItem = false;
                    return ret;
                }
                Thread.CurrentThread.Join(100);
            }

            iCount = 0;
            while (true)
            {
                Thread.CurrentThread.Join(100);
                if (String.IsNullOrWhiteSpace(read_INI.IniReadValue("PELRAVEL_GetsetBIOSC", "REQ")))
                {
                    // The answer string comes from the GetsetBIOSC registry value, "N/A" if the
                    // whole key is missing.
                    ret = GetRegString(MSIBIOSData_key, "GetsetBIOSC");
                    var keyPath = MSIBIOSData_key + "\\GetsetBIOSC\\" + ItemName.Trim();
                    var count = GetRegDWORD(keyPath, "Totle");
                    for (int i = 0; i < count; i++)
                    {
                        try
                        {
                            sTiming.Add(GetRegString(keyPath, i.ToString()));
                        }
                        catch (Exception)
                        {
                        }
                    }
                    break;
                }
                if (iCount > 5)
                {
                    read_INI.IniWriteValue("PELRAVEL_GetsetBIOSC", "REQ", "");
                    break;
                }

                iCount++;
            }

            HasItem = (read_INI.IniReadValue("PELRAVEL_GetsetBIOSC", "HasItem").Equals("1"));

            return ret;
        }

        /// <summary>
        /// Triggers MSIDDR_CC by command rather than a polled REQ. It holds LockRead.Class_BIOSData
        /// so concurrent callers cannot overwrite each other's PELRAVEL_GetTiming parameters.
        /// Returns the GetTiming DWORD, which is 0 when missing. bOK is true only when OK reads
        /// "true".
        /// </summary>
        /// <summary>
        /// The form the DRAM page calls: the found flag is not looked at.
        /// </summary>
        public int GetTimingValue(string ItemName, string Title)
        {
            bool bOK = false;
            return GetTimingValue(ItemName, Title, ref bOK);
        }

        /// <summary>
        /// Writes ItemName, Title and Select for the service, sends WM_GET_TIMING_VALUE, and reads
        /// the GetTiming DWORD and the OK entry straight afterwards, with no REQ polling.
        /// </summary>
        public int GetTimingValue(string ItemName, string Title, ref bool bOK, int Select = 1)
        {
            int iFreq;
            lock (LockRead.Class_BIOSData)
            {
                iFreq = 0;
                int iCount = 0;
                String retCreate = "";
                // Reset first so every give-up path returns bOK false.
                bOK = false;
                while (true)
                {
                    retCreate = GetRegString(MSIBIOSData_key, "Create", "");
                    if (retCreate == "OK")
                    {
                        read_INI.IniWriteValue("PELRAVEL_GetTiming", "ItemName", ItemName);
                        read_INI.IniWriteValue("PELRAVEL_GetTiming", "Title", Title);
                        read_INI.IniWriteValue("PELRAVEL_GetTiming", "Select", Select.ToString());

                        // The command goes only to a service reported as Running; otherwise
                        // nothing is sent and the values read below are whatever the registry and
                        // the OK entry already hold.
                        cli = new ServiceClient("MSIDDR_CC");
                        if (cli.status == ServiceControllerStatus.Running)
                            cli.Execute(ServiceCommand.WM_GET_TIMING_VALUE);

                        // A missing GetTiming value reads as 0 through GetRegDWORD's default.
                        iFreq = GetRegDWORD(MSIBIOSData_key, "GetTiming");
                        bOK = read_INI.IniReadValue("PELRAVEL_GetTiming", "OK").Equals("true");
                        break;
                    }
                    // As in GetBIOS, seven polls without "OK" give up and return 0 with bOK false.
                    if (iCount++ > 5)
                        break;

                    Thread.CurrentThread.Join(100);
                }
            }

            return iFreq;
        }

        /// <summary>
        /// Writes ItemName, DataStr and Write, sends WM_SET_BIOS and returns whether HasItem reads
        /// "1" afterwards; Write defaults to "0" and is passed through as text.
        /// </summary>
        public Boolean SetBIOS(string ItemName, string DataStr, string Write = "0")
        {
            Boolean ret;
            lock (LockRead.Class_BIOSData)
            {
                ret = false;
                // HasItem is emptied before the command, so when the service is not Running no
                // command goes out and the result is false.
                read_INI.IniWriteValue("PELRAVEL_SetBIOS", "HasItem", "");

                read_INI.IniWriteValue("PELRAVEL_SetBIOS", "ItemName", ItemName);
                read_INI.IniWriteValue("PELRAVEL_SetBIOS", "DataStr", DataStr);
                read_INI.IniWriteValue("PELRAVEL_SetBIOS", "Write", Write);

                cli = new ServiceClient("MSIDDR_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_SET_BIOS);

                // HasItem is read as soon as Execute returns, with no polling.
                ret = (read_INI.IniReadValue("PELRAVEL_SetBIOS", "HasItem") == "1") ? true : false;
            }
            return ret;
        }

        /// <summary>
        /// Sends ItemName, DataStr, BeforeName and Write in the PELRAVEL_SetBIOSB section, then
        /// issues WM_SET_BIOSB.
        /// </summary>
        public Boolean SetBIOSB(string ItemName, string DataStr, string BeforeName, string Write = "0")
        {
            Boolean ret;
            lock (LockRead.Class_BIOSData)
            {
                ret = false;
                // Emptied first, as in SetBIOS, so a service that is not Running yields false
                // rather than an earlier reply.
                read_INI.IniWriteValue("PELRAVEL_SetBIOSB", "HasItem", "");

                read_INI.IniWriteValue("PELRAVEL_SetBIOSB", "ItemName", ItemName);
                read_INI.IniWriteValue("PELRAVEL_SetBIOSB", "DataStr", DataStr);
                read_INI.IniWriteValue("PELRAVEL_SetBIOSB", "BeforeName", BeforeName);
                read_INI.IniWriteValue("PELRAVEL_SetBIOSB", "Write", Write);

                cli = new ServiceClient("MSIDDR_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_SET_BIOSB);

                // True only for the exact text "1".
                ret = (read_INI.IniReadValue("PELRAVEL_SetBIOSB", "HasItem") == "1") ? true : false;
            }
            return ret;
        }

        /// <summary>
        /// bOK is true only when the PELRAVEL_SetBIOSC OK entry reads "true" after the command.
        /// </summary>
        /// <summary>
        /// Select values the boards pass by name; the value only tells it apart from the default 1.
        /// </summary>
        public static class READ_TYPE
        {
            public const int ReadUnkOver = 2;
        }

        /// <summary>
        /// Here number and Question default to "1", unlike the "" defaults of GetBIOSC, and OK is
        /// not emptied before the command, so when the service is not Running bOK reflects the OK
        /// entry already in the file.
        /// </summary>
        public void SetBIOSC(string ItemName, string DataStr, string Title, ref bool bOK, string number = "1", string Question = "1", int Select = 1)
        {
            lock (LockRead.Class_BIOSData)
            {
                // ItemName is trimmed before it is written; DataStr and Title go as given.
                read_INI.IniWriteValue("PELRAVEL_SetBIOSC", "ItemName", ItemName.Trim());
                read_INI.IniWriteValue("PELRAVEL_SetBIOSC", "DataStr", DataStr);
                read_INI.IniWriteValue("PELRAVEL_SetBIOSC", "Title", Title);
                read_INI.IniWriteValue("PELRAVEL_SetBIOSC", "number", number);
                read_INI.IniWriteValue("PELRAVEL_SetBIOSC", "Question", Question);
                read_INI.IniWriteValue("PELRAVEL_SetBIOSC", "Select", Select.ToString());

                cli = new ServiceClient("MSIDDR_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_SET_BIOSC);

                bOK = (read_INI.IniReadValue("PELRAVEL_SetBIOSC", "OK").Equals("true"));
            }
        }

        /// <summary>
        /// Fire-and-forget form of SetBIOSC the boards call: the reply is not looked at. number and
        /// Question default to "1".
        /// </summary>
        public void SetBIOSC(string ItemName, string DataStr, string Title, string number = "1", string Question = "1")
        {
            bool bOK = false;
            // Select is left at its default 1.
            SetBIOSC(ItemName, DataStr, Title, ref bOK, number, Question);
        }

        /// <summary>
        /// Sends the trimmed ItemName, DataStr and Title in PELRAVEL_SetFM2GPU, then WM_SET_BIOSG.
        /// No reply is read back.
        /// </summary>
        public void SetFM2GPU(string ItemName, string DataStr, string Title)
        {
            // Held so these three entries cannot interleave with another locked call's writes to
            // the same file.
            lock (LockRead.Class_BIOSData)
            {
                read_INI.IniWriteValue("PELRAVEL_SetFM2GPU", "ItemName", ItemName.Trim());
                read_INI.IniWriteValue("PELRAVEL_SetFM2GPU", "DataStr", DataStr);
                read_INI.IniWriteValue("PELRAVEL_SetFM2GPU", "Title", Title);

                // If MSIDDR_CC is not Running the entries are written but no command is sent.
                cli = new ServiceClient("MSIDDR_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_SET_BIOSG);
            }
        }

        /// <summary>
        /// Raises the PELRAVEL_Set REQ flag, then sends WM_WRITE_BIOS. Callers poll SetValue to see
        /// when it is done.
        /// </summary>
        public void WriteBIOS()
        {
            lock (LockRead.Class_BIOSData)
            {
                // REQ is raised before the command, so SetValue reports false from this point
                // until the service empties it.
                read_INI.IniWriteValue("PELRAVEL_Set", "REQ", "on");

                // When the service is not Running, REQ stays "on" and SetValue keeps returning
                // false.
                cli = new ServiceClient("MSIDDR_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_WRITE_BIOS);
            }
        }

        /// <summary>
        /// True only when both the PELRAVEL_Set and the PELRAVEL_WriteBIOS REQ flags are empty.
        /// </summary>
        public bool SetValue()
        {
            // Takes no lock; it only reads the two flags, so callers can poll it while another
            // thread holds LockRead.Class_BIOSData.
            return string.IsNullOrWhiteSpace(read_INI.IniReadValue("PELRAVEL_Set", "REQ"))
                   && string.IsNullOrWhiteSpace(read_INI.IniReadValue("PELRAVEL_WriteBIOS", "REQ"));
        }

        /// <summary>
        /// Only sets isDisposed; neither branch releases anything, and a second call does nothing.
        /// </summary>
        protected virtual void Dispose(bool Diposing)
        {
            if (!isDisposed)
            {
                if (Diposing)
                {

                }

                isDisposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Keeps the finalizer from running after an explicit Dispose.
            GC.SuppressFinalize(this);
        }
    }
}
