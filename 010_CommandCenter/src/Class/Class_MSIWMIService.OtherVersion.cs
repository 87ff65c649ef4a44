/*
 * Collects hardware and driver details for display and logging from three native libraries, WMI
 * queries and the registry. Most getters wrap GetWMIRequest, which walks the instances of a WMI
 * class and returns one property as text. It stops early only for memory-tag, network-adapter or
 * sound-device filters. The chip-name and driver-version getters first ask the device-info library
 * by setup class GUID. If that throws, they fall back to WMI and then to a scan of driver class
 * keys through GetRegString. Audio and Ethernet names are cached in fields that the matching
 * driver-version getters read, so call the name getter first.
 */
using Microsoft.Win32;
using System;
using System.Security.AccessControl;
using System.Security.Permissions;
using System.Management;
using System.Data;
using System.Runtime.InteropServices;

namespace CommandCenter.Class
{
    /// <summary>
    /// The constructor initializes both native libraries before any query runs. The Smbios and
    /// WMIDLL wrappers below depend on that order.
    /// </summary>
    public class Class_MSIWMIService
    {

        /// <summary>
        /// Waits on a native handle for at most dwMilliseconds and returns the raw wait result. It
        /// is public static, so it can be called without an instance.
        /// </summary>
        [DllImport("Kernel32.dll")]
        public static extern Int32 WaitForSingleObject(IntPtr hHandle, Int32 dwMilliseconds);
        private Class_INI read_INI = null;


        // -------------- DLL Import --------------
        [DllImport("WMIDLL.dll")]
        public static extern void Initialize();

        /// <summary>
        /// The BStr return marshalling lets the runtime turn the string the library allocates into
        /// a managed string and free the native copy.
        /// </summary>
        [DllImport("WMIDLL.dll", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public static extern string getCPUMarketName();

        [DllImport("WMIDLL.dll", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public static extern string getCPUID();

        /// <summary>
        /// Each Smbios export writes its text into a BSTR out parameter. The public no-argument
        /// overloads with the same names near the end of the class wrap these.
        /// </summary>
        [DllImport("Smbios", CallingConvention = CallingConvention.Cdecl)]
        private static extern void Type0_BIOSVersion(
        [MarshalAs(UnmanagedType.BStr)] out string str);

        [DllImport("Smbios", CallingConvention = CallingConvention.Cdecl)]
        private static extern void Type0_Vendor(
        [MarshalAs(UnmanagedType.BStr)] out string str);

        [DllImport("Smbios", CallingConvention = CallingConvention.Cdecl)]
        private static extern void Type0_BIOSReleaseDate(
        [MarshalAs(UnmanagedType.BStr)] out string str);

        [DllImport("Smbios", CallingConvention = CallingConvention.Cdecl)]
        private static extern void Type2_ProductName(
        [MarshalAs(UnmanagedType.BStr)] out string str);

        [DllImport("Smbios", CallingConvention = CallingConvention.Cdecl)]
        private static extern void Type1_ProductName(
        [MarshalAs(UnmanagedType.BStr)] out string str);

        [DllImport("Smbios", CallingConvention = CallingConvention.Cdecl)]
        private static extern void Type2_Version(
        [MarshalAs(UnmanagedType.BStr)] out string str);

        [DllImport("Smbios", CallingConvention = CallingConvention.Cdecl)]
        private static extern void Type2_Manufacturer(
        [MarshalAs(UnmanagedType.BStr)] out string str);

        [DllImport("Smbios", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool SMBios_Init();

        /// <summary>
        /// Callers pass a setup class GUID, a display name (empty in the name getters), a property
        /// key such as NAME or Driver_Version, and the bAudio or bLAN flag; the text comes back in
        /// str. Any exception here, including a missing DLL, sends each caller to its WMI or
        /// registry fallback.
        /// </summary>
        [DllImport("DeviceManagerDLL.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void GetDeviceInfo(Guid Class_GUID, [MarshalAs(UnmanagedType.BStr)] String DisplayName, [MarshalAs(UnmanagedType.BStr)] String DEVPKEY, [MarshalAs(UnmanagedType.BStr)] out string str, bool bAudio = false, bool bLAN = false, [MarshalAs(UnmanagedType.BStr)] String CheckID = "");
        // -------------- DLL Import --------------

        private Microsoft.Win32.RegistryKey pRegKey = null;
        /// <summary>
        /// Set in the constructor: on a 64-bit OS it points under Wow6432Node, otherwise at the
        /// plain Software path.
        /// </summary>
        private string sServiceKeyName = "";
        private bool bServiceStatus = false;

        /// <summary>
        /// Filled by get_AudioChipName and read by get_AudioDriverDate. It stays empty until the
        /// name getter has run.
        /// </summary>
        private string sAudioName = "";
        /// <summary>
        /// Filled by get_EntherNetChipName and read by get_EntherNetDriverDate. A checkID call
        /// overwrites it.
        /// </summary>
        private string sEtherNetName = "";
        
        //Constructor:
        public Class_MSIWMIService()
        {
            // -------------- DLL Init --------------
            SMBios_Init();
            // The SMBios_Init result is ignored. Both libraries must be initialized before the
            // logging below calls into WMIDLL through get_CPUMarketName.
            Initialize();

            read_INI = new Class_INI(@"C:\PELRAVEL\Command Center\MSIWMI.cfg");
            string sLocalPath = System.AppDomain.CurrentDomain.BaseDirectory;

            bool bArchitecture = Environment.Is64BitOperatingSystem;
            // The choice follows the OS bitness, not the bitness of this process.
            sServiceKeyName =
                bArchitecture ? @"Software\Wow6432Node\PELRAVEL\MSIWMI_CC" : @"Software\PELRAVEL\MSIWMI_CC";

            // Creating an instance therefore runs one native CPU query and two WMI queries (BIOS
            // version and baseboard product), writing each to the log.
            Class_LogMessage.WriteLog(get_CPUMarketName(), false);

            string sOutputTemp = get_BIOSVersion();
            Class_LogMessage.WriteLog("BIOS Version : " + sOutputTemp, false);
            Class_LogMessage.WriteLog(get_MotherBoardProduct(), false);
        }

        //解構函式
        ~Class_MSIWMIService()
        {
            
        }

        //===========================================
        //以下為Register相關
        //===========================================
        private string GetRegString(
            string strKeyName,
            string strValueName,
            string strDefault = "",
            RegistryHive hBaseKey = RegistryHive.LocalMachine,
            bool bIS64 = false)
        {
            object temp = null;

            // Always opens HKEY_LOCAL_MACHINE, in the 64-bit view when bIS64 is set and in the
            // 32-bit view otherwise, which is the default used by every caller here.
            RegistryKey rBaseKey =
            RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, bIS64 ? RegistryView.Registry64 : RegistryView.Registry32);
            RegistryKey rKey = rBaseKey.OpenSubKey(strKeyName);

            // A missing key yields "N/A" rather than strDefault. Callers that test DriverDesc with
            // IndexOf therefore see "N/A" for subkeys that do not exist.
            if (rKey != null)
            {
                try
                {
                    temp = rKey.GetValue(strValueName);
                    // The cast throws for non-string data such as a DWORD, and the catch turns
                    // that into "N/A". An absent value leaves strDefault unchanged.
                    if (temp != null) strDefault = (string)temp;
                    rKey.Close();
                }
                catch (Exception ex)
                {
                    strDefault = "N/A";
                    Class_LogMessage.WriteLog(String.Format("Class_WMI GetRegString {0} Fail : {1}", strValueName, ex.ToString()), true);
                }
            }
            else
                strDefault = "N/A";

            return strDefault;
        }

        /// <summary>
        /// Performs the same lookup as GetRegString but for integer values. Unlike GetRegString, a
        /// missing key or a failed read or cast returns dwDefault, and only the failure is logged.
        /// </summary>
        private int GetRegDWORD(
            string strKeyName,
            string strValueName,
            int dwDefault = 0,
            RegistryHive hBaseKey = RegistryHive.LocalMachine,
            bool bIS64 = false)
        {
            object temp = null;

            RegistryKey rBaseKey =
            RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, bIS64 ? RegistryView.Registry64 : RegistryView.Registry32);
            RegistryKey rKey = rBaseKey.OpenSubKey(strKeyName);

            if (rKey != null)
            {
                try
                {
                    temp = rKey.GetValue(strValueName);
                    if (temp != null) dwDefault = (int)temp;
                    rKey.Close();
                }
                catch (Exception ex)
                {
                    Class_LogMessage.WriteLog(String.Format("Class_WMI GetRegDWORD {0} Fail : {1}", strValueName, ex.ToString()), true);
                }
            }
            return dwDefault;
        }

        /// <summary>
        /// Returns one property of an instance of WMI class strClass as text. With no filter
        /// nothing ends the loop, so the value from the last enumerated instance is returned, and a
        /// class with no instances gives an empty string. strTag with strTagforMemory selects a
        /// memory module; EtherNetID and checkID filter network adapters.
        /// </summary>
        private string GetWMIRequest(string strClass, string strProperty, string strTag = "", string strTagforMemory = "", string EtherNetID = "", string checkID = "")
        {
            string strTemp = string.Empty;
            string strReviseTemp = string.Empty;

            ManagementClass managementClass = new ManagementClass(strClass);
            ManagementObjectCollection managementObjectCollection = managementClass.GetInstances();
            foreach (ManagementObject m in managementObjectCollection)
            {
                strTemp = string.Empty;
                // Memory mode: the first instance whose strTag text contains strTagforMemory
                // returns strProperty through ToString and ends the loop. A non-matching instance
                // leaves "0", so with no match the result is "0", or "Unknown!" if the last read
                // threw. Either way strTemp is non-empty, so the general read below is skipped.
                if (strTagforMemory != "")
                {
                    try
                    {
                        if (strTemp == string.Empty)
                        {
                            if (m.Properties[strTag].Type == CimType.String)
                                strTemp = m.Properties[strTag].Value.ToString();
                            else
                                strTemp = "Unknown!";
                        }
                        if (strTemp.IndexOf(strTagforMemory) != -1)
                        {
                            strTemp = m.Properties[strProperty].Value.ToString();
                            break;
                        }
                        else//unknow
                            strTemp = "0";
                    }
                    catch (Exception ex)
                    {
                        strTemp = "Unknown!";
                    }
                }
                if (strTemp == string.Empty)
                {
                    try
                    {
                        // Only String and UInt32 properties are converted. Any other CIM type
                        // gives "Unknown!", and so does a null value, because its ToString throws.
                        if (m.Properties[strProperty].Type == CimType.String)
                        {
                            strTemp = m.Properties[strProperty].Value.ToString();
                        }
                        else
                            if (m.Properties[strProperty].Type == CimType.UInt32)
                            {
                                // Speed and MaxCacheSize stay plain numbers. Other UInt32 values
                                // are treated as bytes and cut to whole MBytes, e.g. 2147483648 /
                                // 1024 / 1024 = 2048 gives "2048 MBytes".
                                if (strProperty == "Speed" || strProperty == "MaxCacheSize")
                                    strTemp = string.Format("{0}", (UInt32)m.Properties[strProperty].Value);
                                else
                                    strTemp = string.Format("{0} MBytes", Math.Abs((Int64)((UInt32)m.Properties[strProperty].Value / 1024 / 1024)));
                            }
                            else
                                strTemp = "Unknown!";
                    }
                    catch (Exception ex)
                    {
                        strTemp = "Unknown!";
                    }
                }
                if (EtherNetID != "")
                {
                    strReviseTemp = strTemp;
                    string strSourceTemp = EtherNetID;

                    // Intel IDs stop at the first value that contains EtherNetID, ignoring case,
                    // or at any "Intel(R) … Ethernet Connection". In both cases the value must
                    // mention neither WiFi nor wireless.
                    if (EtherNetID.IndexOf("Intel") != -1 || EtherNetID.IndexOf("INT2") != -1)
                    {
                        if (strReviseTemp.ToUpper().IndexOf(strSourceTemp.ToUpper()) != -1 && strReviseTemp.ToUpper().IndexOf("WIFI") == -1 && strReviseTemp.ToUpper().IndexOf("WIRELESS") == -1)
                        {
                            break;
                        }
                        else if (strReviseTemp.IndexOf("Intel(R)") != -1 && strReviseTemp.IndexOf("Ethernet Connection") != -1 && strReviseTemp.ToUpper().IndexOf("WIFI") == -1 && strReviseTemp.ToUpper().IndexOf("WIRELESS") == -1)
                        {
                            break;
                        }
                    }
                    else if (EtherNetID.IndexOf("Realtek") != -1)
                    {
                        // For a Realtek ID, only the PCIe GbE family controller text is matched;
                        // the rest of EtherNetID is not compared.
                        if (strReviseTemp.ToUpper().IndexOf("REALTEK PCIE GBE FAMILY CONTROLLER") != -1)
                        {
                            break;
                        }
                    }
                    else
                        if (!strReviseTemp.Equals(checkID) && strReviseTemp.ToUpper().IndexOf(strSourceTemp.ToUpper()) != -1)
                        {
                            // Any other ID stops at the first value that contains EtherNetID and
                            // is not exactly checkID, so passing an already-known name as checkID
                            // selects a different adapter.
                            break;
                        }
                }
                else
                    if (strClass.IndexOf("SoundDevice") != -1 && strTemp.IndexOf("Realtek") != -1)
                    {
                        // Without an adapter filter, Win32_SoundDevice stops at the first Realtek
                        // entry; every other class runs on to its last instance.
                        break;
                    }
            }
            return strTemp;
        }
        //===========================================

        //===========================================
        //以下為WMI相關
        //===========================================
        public string get_GPUDriverVersion()
        {
            string GetWMItemp = "";
            string GPUChipName = "";

            // The chip name comes from the last video controller that WMI enumerates. It serves
            // both as the device-info display name and as the text matched in registry
            // descriptions.
            GPUChipName = get_GPUChipName();
            try
            {
                // The display adapter setup class GUID is the same class that appears in braces in
                // the registry path below.
                Guid Class_GUID = new Guid("4d36e968-e325-11ce-bfc1-08002be10318");

                GetDeviceInfo(Class_GUID, GPUChipName, "Driver_Version", out GetWMItemp);
                if (String.IsNullOrWhiteSpace(GetWMItemp))
                    GetWMItemp = "N/A";
            }
            catch (Exception ex)
            {
                // This fallback scans subkeys 0000 to 0064 under ControlSet001; "00{0:00}" turns 7
                // into "0007" and 64 into "0064". Each subkey whose DriverDesc contains the chip
                // name overwrites the result, so the last match wins.
                for (int i = 0; i <= 64; i++)
                {
                    string nvKeyName =
                    String.Format(@"SYSTEM\ControlSet001\Control\Class\{{4D36E968-E325-11CE-BFC1-08002BE10318}}\00{0:00}", i);

                    string DeviceDescription = GetRegString(nvKeyName, "DriverDesc");

                    if (DeviceDescription.IndexOf(GPUChipName) != -1)
                    {
                        string DeviceDriverVersion = GetRegString(nvKeyName, "DriverVersion");
                        GetWMItemp = DeviceDriverVersion;
                    }
                }
            }

            // A successful device-info call leaves at least "N/A". WMI is asked only when the
            // registry scan found no match or an empty version.
            if (String.IsNullOrEmpty(GetWMItemp))
            {
                GetWMItemp = GetWMIRequest("Win32_VideoController", "DriverVersion", "", "", "", "");
            }
            return GetWMItemp;
        }

        public string get_GPUChipName()
        {
            string strTemp = "";
            strTemp = GetWMIRequest("Win32_VideoController", "Name", "", "", "", "");
            return strTemp;
        }

        public string get_GPUMemorySize()
        {
            string strTemp = "";
            strTemp = GetWMIRequest("Win32_VideoController", "AdapterRAM", "", "", "", "");
            return strTemp;
        }

        public string get_ComputerSystemModel()
        {
            string strTemp = "";
            strTemp = GetWMIRequest("Win32_ComputerSystem", "Model", "", "", "", "");
            return strTemp;
        }

        public string get_MotherBoardManufacturer()
        {
            string strTemp = "";
            strTemp = GetWMIRequest("Win32_Baseboard", "Manufacturer", "", "", "", "");
            return strTemp;
        }

        public string get_MotherBoardProduct()
        {
            string strTemp = "";
            strTemp = GetWMIRequest("Win32_Baseboard", "Product", "", "", "", "");
            return strTemp;
        }

        public string get_BIOSManufacturer()
        {
            string strTemp = "";
            strTemp = GetWMIRequest("Win32_BIOS", "Manufacturer", "", "", "", "");
            return strTemp;
        }

        public string get_BIOSVersion()
        {
            string strTemp = "";
            strTemp = GetWMIRequest("Win32_BIOS", "SMBIOSBIOSVersion", "", "", "", "");//Win32_Bios
            return strTemp;
        }

        public string get_BIOSBuildDate()
        {
            string strTemp = "";
            strTemp = GetWMIRequest("Win32_BIOS", "ReleaseDate", "", "", "", "");//Win32_Bios
            return strTemp;
        }

        public string get_AudioChipName()
        {
            string strTemp = "";
            // The name is cached in sAudioName after the first call, and later calls return the
            // cached name.
            if (String.IsNullOrWhiteSpace(sAudioName))
            {
                try
                {
                    // Media setup class. The lookup is tried first with an empty display name and
                    // then with "Audio Device" before falling back to WMI.
                    Guid Class_GUID = new Guid("4d36e96c-e325-11ce-bfc1-08002be10318");
                    GetDeviceInfo(Class_GUID, String.Empty, "NAME", out strTemp, true);
                    if (String.IsNullOrWhiteSpace(strTemp))
                    {
                        GetDeviceInfo(Class_GUID, "Audio Device", "NAME", out strTemp, true);
                        if (String.IsNullOrWhiteSpace(strTemp))
                        {
                            strTemp = GetWMIRequest("Win32_SoundDevice", "Name", "", "", "", "");
                            if (String.IsNullOrWhiteSpace(strTemp))
                                strTemp = "N/A";
                        }
                    }
                }
                catch
                {
                    // The catch path skips the "N/A" default. An empty WMI result is stored as
                    // empty, so the next call tries the lookups again.
                    strTemp = GetWMIRequest("Win32_SoundDevice", "Name", "", "", "", "");
                }

                sAudioName = strTemp;
            }

            return sAudioName;
        }

        public string get_AudioDriverDate()
        {
            string strTemp = "";
            string strFind_IniAudio = "";
            string GetWMItemp = "";
            try
            {
                Guid Class_GUID = new Guid("4d36e96c-e325-11ce-bfc1-08002be10318");
                // Uses the cached sAudioName, so get_AudioChipName should run first; before that,
                // the lookup receives an empty display name.
                GetDeviceInfo(Class_GUID, sAudioName, "Driver_Version", out GetWMItemp, true);
                if (String.IsNullOrWhiteSpace(GetWMItemp))
                {
                    GetDeviceInfo(Class_GUID, "Audio Device", "Driver_Version", out GetWMItemp, true);
                    if (String.IsNullOrWhiteSpace(GetWMItemp))
                        GetWMItemp = "N/A";
                }
            }
            catch
            {
                strTemp = GetWMIRequest("Win32_SoundDevice", "DriverVersion", "", "", "", "");
                strFind_IniAudio = strTemp.ToUpper();
                // The WMI value is uppercased only for this test, so its "Unknown!" placeholder
                // matches. A usable WMI value is returned as read, in its original case.
                if (strFind_IniAudio.IndexOf("UNKNOWN") != -1)
                {
                    // Scans ControlSet001 media subkeys 0000 to 0064. strFind_IniAudio does not
                    // change inside the loop, so each subkey whose description contains the
                    // Realtek HD Audio name or sAudioName overwrites the result. The last match
                    // wins, and with no match the result stays empty.
                    for (int i = 0; i <= 64; i++)
                    {
                        string nvKeyName =
                        String.Format(@"SYSTEM\ControlSet001\Control\Class\{{4D36E96C-E325-11CE-BFC1-08002BE10318}}\00{0:00}", i);

                        string DeviceDescription = GetRegString(nvKeyName, "DriverDesc");

                        if (DeviceDescription.IndexOf("Realtek High Definition Audio") != -1)
                        {
                            string DeviceDriverVersion = GetRegString(nvKeyName, "DriverVersion");
                            if (strFind_IniAudio.IndexOf("UNKNOWN") != -1)
                                GetWMItemp = DeviceDriverVersion;
                            else
                                if (DeviceDriverVersion.CompareTo(GetWMItemp) > 0)
                                    GetWMItemp = DeviceDriverVersion;
                        }
                        else
                            if (DeviceDescription.IndexOf(sAudioName) != -1)
                            {
                                string DeviceDriverVersion = GetRegString(nvKeyName, "DriverVersion");
                                if (strFind_IniAudio.IndexOf("UNKNOWN") != -1)
                                    GetWMItemp = DeviceDriverVersion;
                                else
                                    if (DeviceDriverVersion.CompareTo(GetWMItemp) > 0)
                                        GetWMItemp = DeviceDriverVersion;
                            }
                            else
                                if (DeviceDescription.IndexOf(sAudioName) != -1)
                                {
                                    GetWMItemp = GetRegString(nvKeyName, "DriverVersion");
                                }
                    }
                }
                else
                    GetWMItemp = strTemp;
            }

            strTemp = GetWMItemp;
            return strTemp;
        }

        /// <summary>
        /// Asks the device-info library for the driver version of the cached adapter name. On an
        /// exception it falls back to a WMI read filtered by EtherNetID, then to registry scans
        /// chosen by the vendor token in EtherNetID.
        /// </summary>
        public string get_EntherNetDriverDate(string EtherNetID)
        {
            string strTemp = "";
            string strFind_IniInter = "";
            string strEtherNetChipName = "";
            string strKillerEtherNetChipName = "";
            string GetWMItemp = "";

            try
            {
                Guid Class_GUID = new Guid("4d36e972-e325-11ce-bfc1-08002be10318");
                // Passes bLAN as true. sEtherNetName is empty unless get_EntherNetChipName has
                // already run.
                GetDeviceInfo(Class_GUID, sEtherNetName, "Driver_Version", out GetWMItemp, false, true);
                if (String.IsNullOrWhiteSpace(GetWMItemp))
                    GetWMItemp = "N/A";
            }
            catch
            {
                strTemp = GetWMIRequest("Win32_NetWorkAdapter", "DriverVersion", "", "", EtherNetID, "");
                strEtherNetChipName = get_EntherNetChipName(EtherNetID, "");

                strFind_IniInter = EtherNetID.ToUpper();
                // On this path the WMI version is uppercased and returned that way unless a scan
                // replaces it. "Unknown!" becomes "UNKNOWN!", which is what triggers the vendor
                // blocks below.
                GetWMItemp = strTemp.ToUpper();

                //ini Chip資訊與Register不符合,則針對Referance Drivers查詢Register是否存在
                //Atheros
                if (GetWMItemp.IndexOf("UNKNOWN") != -1 && strFind_IniInter.IndexOf("ATHEROS") != -1)
                {
                    // The vendor blocks run in the order Atheros, Realtek, Intel, INT2, Killer.
                    // Each runs only while the result still contains UNKNOWN and EtherNetID names
                    // that vendor, so the first block that finds a version skips the rest. These
                    // scans read CurrentControlSet subkeys 0000 to 0064.
                    for (int i = 0; i <= 64; i++)
                    {
                        string nvKeyName =
                        String.Format(@"SYSTEM\CurrentControlSet\Control\Class\{{4D36E972-E325-11CE-BFC1-08002BE10318}}\00{0:00}", i);

                        string DeviceDescription = GetRegString(nvKeyName, "DriverDesc");

                        if (DeviceDescription.IndexOf("Atheros AR8151 PCI-E Gigabit Ethernet Controller (NDIS 6.20)") != -1)
                        {
                            if (GetWMItemp.IndexOf("UNKNOWN") != -1)
                                GetWMItemp = GetRegString(nvKeyName, "DriverVersion");
                            else
                                strKillerEtherNetChipName = GetRegString(nvKeyName, "DriverVersion");

                            GetWMItemp = GetWMItemp.CompareTo(strKillerEtherNetChipName) > 0 ? GetWMItemp : strKillerEtherNetChipName;
                        }
                        else
                            if (DeviceDescription.IndexOf(strEtherNetChipName) != -1)
                            {
                                // A description that contains the chip name overwrites the result
                                // outright, with no comparison.
                                GetWMItemp = GetRegString(nvKeyName, "DriverVersion");
                            }
                    }
                }
                //Realtek
                if (GetWMItemp.IndexOf("UNKNOWN") != -1 && strFind_IniInter.IndexOf("REALTEK") != -1)
                {
                    for (int i = 0; i <= 64; i++)
                    {
                        string nvKeyName =
                        String.Format(@"SYSTEM\CurrentControlSet\Control\Class\{{4D36E972-E325-11CE-BFC1-08002BE10318}}\00{0:00}", i);

                        string DeviceDescription = GetRegString(nvKeyName, "DriverDesc");

                        // Realtek block: matches the PCIe GBE family controller description and
                        // otherwise works like the Atheros block.
                        if (DeviceDescription.IndexOf("Realtek PCIe GBE Family Controller") != -1)
                        {
                            if (GetWMItemp.IndexOf("UNKNOWN") != -1)
                                GetWMItemp = GetRegString(nvKeyName, "DriverVersion");
                            else
                                strKillerEtherNetChipName = GetRegString(nvKeyName, "DriverVersion");

                            GetWMItemp = GetWMItemp.CompareTo(strKillerEtherNetChipName) > 0 ? GetWMItemp : strKillerEtherNetChipName;
                        }
                        else
                            if (DeviceDescription.IndexOf(strEtherNetChipName) != -1)
                            {
                                GetWMItemp = GetRegString(nvKeyName, "DriverVersion");
                            }
                    }
                }
                //Intel:IL
                if (GetWMItemp.IndexOf("UNKNOWN") != -1 && strFind_IniInter.IndexOf("INTEL") != -1)
                {
                    for (int i = 0; i <= 64; i++)
                    {
                        string nvKeyName =
                        String.Format(@"SYSTEM\CurrentControlSet\Control\Class\{{4D36E972-E325-11CE-BFC1-08002BE10318}}\00{0:00}", i);

                        string DeviceDescription = GetRegString(nvKeyName, "DriverDesc");

                        // Intel block: matches descriptions that contain both "Intel(R)" and
                        // "Gigabit Network Connection".
                        if (DeviceDescription.IndexOf("Intel(R)") != -1 && DeviceDescription.IndexOf("Gigabit Network Connection") != -1)
                        {
                            if (GetWMItemp.IndexOf("UNKNOWN") != -1)
                                GetWMItemp = GetRegString(nvKeyName, "DriverVersion");
                            else
                                strKillerEtherNetChipName = GetRegString(nvKeyName, "DriverVersion");

                            GetWMItemp = GetWMItemp.CompareTo(strKillerEtherNetChipName) > 0 ? GetWMItemp : strKillerEtherNetChipName;
                        }
                        else
                            if (DeviceDescription.IndexOf(strEtherNetChipName) != -1)
                            {
                                GetWMItemp = GetRegString(nvKeyName, "DriverVersion");
                            }
                    }
                }
                //Intel:02132015 v2.3
                if (GetWMItemp.IndexOf("UNKNOWN") != -1 && strFind_IniInter.IndexOf("INT2") != -1)
                {
                    for (int i = 0; i <= 64; i++)
                    {
                        string nvKeyName =
                        String.Format(@"SYSTEM\CurrentControlSet\Control\Class\{{4D36E972-E325-11CE-BFC1-08002BE10318}}\00{0:00}", i);

                        string DeviceDescription = GetRegString(nvKeyName, "DriverDesc");

                        // INT2 block: matches descriptions that contain "Intel(R)" and "Ethernet
                        // Connection", the same pair GetWMIRequest accepts for Intel IDs.
                        if (DeviceDescription.IndexOf("Intel(R)") != -1 && DeviceDescription.IndexOf("Ethernet Connection") != -1)
                        {
                            if (GetWMItemp.IndexOf("UNKNOWN") != -1)
                                GetWMItemp = GetRegString(nvKeyName, "DriverVersion");
                            else
                                strKillerEtherNetChipName = GetRegString(nvKeyName, "DriverVersion");

                            GetWMItemp = GetWMItemp.CompareTo(strKillerEtherNetChipName) > 0 ? GetWMItemp : strKillerEtherNetChipName;
                        }
                        else
                            if (DeviceDescription.IndexOf(strEtherNetChipName) != -1)
                            {
                                GetWMItemp = GetRegString(nvKeyName, "DriverVersion");
                            }
                    }
                }
                //Killer:11112015 v2.3
                if (GetWMItemp.IndexOf("UNKNOWN") != -1 && strFind_IniInter.IndexOf("KILLER") != -1)
                {
                    for (int i = 0; i <= 64; i++)
                    {
                        string nvKeyName =
                        String.Format(@"SYSTEM\CurrentControlSet\Control\Class\{{4D36E972-E325-11CE-BFC1-08002BE10318}}\00{0:00}", i);

                        string DeviceDescription = GetRegString(nvKeyName, "DriverDesc");

                        // Killer block: any description containing "Killer" takes part in the
                        // string comparison below.
                        if (DeviceDescription.IndexOf("Killer") != -1)
                        {
                            if (GetWMItemp.IndexOf("UNKNOWN") != -1)
                                GetWMItemp = GetRegString(nvKeyName, "DriverVersion");
                            else
                                strKillerEtherNetChipName = GetRegString(nvKeyName, "DriverVersion");

                            GetWMItemp = GetWMItemp.CompareTo(strKillerEtherNetChipName) > 0 ? GetWMItemp : strKillerEtherNetChipName;
                        }
                        else
                            if (DeviceDescription.IndexOf(strEtherNetChipName) != -1)
                            {
                                GetWMItemp = GetRegString(nvKeyName, "DriverVersion");
                            }
                    }
                }

            }
            strTemp = GetWMItemp;
            return strTemp;
        }

        public string get_EntherNetChipName(string EtherNetID, string checkID = "")
        {
            string strTemp = "";
            // Queries again when nothing is cached or when a checkID is given; otherwise it
            // returns the cached name.
            if (String.IsNullOrWhiteSpace(sEtherNetName) || !String.IsNullOrWhiteSpace(checkID))
            {
                try
                {
                    Guid Class_GUID = new Guid("4d36e972-e325-11ce-bfc1-08002be10318");
                    GetDeviceInfo(Class_GUID, String.Empty, "NAME", out strTemp, false, true, checkID);
                    // With a checkID the result is checkID itself, whatever the library returned.
                    // Without one, an empty result becomes "N/A".
                    if (String.IsNullOrWhiteSpace(strTemp) && String.IsNullOrWhiteSpace(checkID))
                        strTemp = "N/A";
                    else
                        if (!String.IsNullOrWhiteSpace(checkID))
                            strTemp = checkID;
                }
                catch
                {
                    // The WMI fallback filters by EtherNetID and skips the adapter whose name
                    // equals checkID.
                    strTemp = GetWMIRequest("Win32_NetWorkAdapter", "Name", "", "", EtherNetID, checkID);
                }

                // Every query overwrites the cache, including checkID calls. This changes the name
                // get_EntherNetDriverDate passes to the library afterwards.
                sEtherNetName = strTemp;
            }

            return sEtherNetName;
        }

        public string get_CPUMarketName()
        {
            string strTemp = "";
            // Calls into WMIDLL, which the constructor initialized.
            strTemp = getCPUMarketName();
            return strTemp;
        }

        public string get_CPUID()
        {
            string strTemp = "";
            strTemp = getCPUID();
            return strTemp;
        }

        public string get_MotherBoardRev()
        {
            string strTemp = "";
            // Like the other unfiltered baseboard reads, this returns the value from the last
            // Win32_Baseboard instance.
            strTemp = GetWMIRequest("Win32_Baseboard", "Version", "", "", "", "");
            return strTemp;
        }

        public string get_CPUSocket()
        {
            string strTemp = "";
            strTemp = GetWMIRequest("Win32_Processor", "SocketDesignation", "", "", "", "");
            return strTemp;
        }

        public string get_DDRSize(string sDimm)
        {
            string strTemp = "";
            double dblTemp = 0;
            try
            {
                dblTemp = Convert.ToDouble(GetWMIRequest("Win32_PhysicalMemory", "Capacity", "Tag", sDimm,"","")) / 1024 / 1024;
                strTemp = string.Format("{0} MBytes", dblTemp.ToString("0"));
            }
            catch (Exception ex)
            {
            }
            return strTemp;
        }

        public string get_DDRManufacturer(string sDimm)
        {
            string strTemp = "";
            // The DDR getters share the tag filter: sDimm must be contained in an instance's Tag,
            // and no match returns "0".
            strTemp = GetWMIRequest("Win32_PhysicalMemory", "Manufacturer", "Tag", sDimm, "", "");
            return strTemp;
        }

        public string get_DDRPartNumber(string sDimm)
        {
            string strTemp = "";
            strTemp = GetWMIRequest("Win32_PhysicalMemory", "PartNumber", "Tag", sDimm, "", "");
            return strTemp;
        }

        public string get_DDRSerialNumber(string sDimm)
        {
            string strTemp = "";
            strTemp = GetWMIRequest("Win32_PhysicalMemory", "SerialNumber", "Tag", sDimm, "", "");
            return strTemp;
        }

        public string get_DDRSpeed(string sDimm)
        {
            string strTemp = "";
            // In memory mode the value goes through ToString, so Speed comes back as a plain
            // number without units.
            strTemp = GetWMIRequest("Win32_PhysicalMemory", "Speed", "Tag", sDimm, "", "");
            return strTemp;
        }

        public string get_haveL3()
        {
            string strTemp = "";            
            // Returns the DeviceID of the last cache instance enumerated, or an empty string if
            // there is none.
            strTemp = GetWMIRequest("Win32_CacheMemory", "DeviceID", "", "", "", "");
            return strTemp;
        }

        public string get_L3Size()
        {
            string strTemp = "";
            // MaxCacheSize is special-cased in GetWMIRequest, so it is returned as a plain number.
            strTemp = GetWMIRequest("Win32_CacheMemory", "MaxCacheSize", "", "", "", "");
            return strTemp;
        }

        public string get_OS()
        {
            string strTemp = "";

            // The result is cached in the shared MOTHERBOARD_VARIABLE.cs_OS. An empty result is
            // cached too and fails this test, so the next call queries again.
            if (String.IsNullOrWhiteSpace(MOTHERBOARD_VARIABLE.cs_OS))
            {
                try
                {
                    strTemp = GetWMIRequest("Win32_OperatingSystem", "Version", "", "", "", "");
                    string[] strOSVersionTemp = strTemp.Split('.');
                    // "6.1.7601" splits into major 6 and minor 1, giving "Windows 7". Text with no
                    // dot, such as "Unknown!", throws here, and that raw text is what gets cached.
                    int dwMajorVer = Convert.ToInt32(strOSVersionTemp[0]);
                    int dwMinorVer = Convert.ToInt32(strOSVersionTemp[1]);

                    if (dwMajorVer == 6)
                    {
                        switch (dwMinorVer)
                        {
                            case 1:
                                strTemp = "Windows 7";
                                break;
                            case 2:
                                strTemp = "Windows 8";
                                break;
                            case 3:
                                strTemp = "Windows 8.1";
                                break;
                            case 4:
                                strTemp = "Windows 10";
                                break;
                            // 6.0 and minors above 4 give an empty name, so no suffix is added and
                            // a later call retries.
                            default:
                                strTemp = String.Empty;
                                break;
                        }
                    }
                    else
                    {
                        // Any other major version keeps the raw version text, e.g. "5.1.2600",
                        // which still receives the bitness suffix below.
                        if (dwMajorVer == 10)
                        {
                            strTemp = "Windows 10";
                        }
                    }
                    if (!String.IsNullOrEmpty(strTemp))
                    {
                        // The suffix reflects the OS bitness, not the bitness of this process.
                        strTemp += (Environment.Is64BitOperatingSystem ? " 64-bit" : " 32-bit");
                    }
                    Class_LogMessage.WriteLog("GetWMIRequest_OSver", false);
                }
                catch (Exception ex)
                {
                    Class_LogMessage.WriteLog("GetWMI Fail : " + ex.ToString(), true);
                }

                MOTHERBOARD_VARIABLE.cs_OS = strTemp;
            }

            return MOTHERBOARD_VARIABLE.cs_OS;
        }

        //===========================================
        //Smbios DLL Extern
        //===========================================
        public string Type0_BIOSVersion()
        {
            // Shares its name with the private extern; the out argument selects that overload. The
            // initial "" is replaced by whatever the library writes.
            string biosVersion = "";
            Type0_BIOSVersion(out biosVersion);
            return biosVersion;
        }

        public string Type0_Vendor()
        {
            string vendor = "";
            Type0_Vendor(out vendor);
            return vendor;
        }

        public string Type0_BIOSReleaseDate()
        {
            string releaseDate = "";
            // Returns the release date text exactly as the Smbios library writes it; no parsing is
            // done.
            Type0_BIOSReleaseDate(out releaseDate);
            return releaseDate;
        }

        public string Type2_ProductName()
        {
            string productName = "";
            Type2_ProductName(out productName);
            return productName;
        }

        public string Type1_ProductName()
        {
            string productName = "";
            // Type1 and Type2 are separate exports, so the two product-name wrappers can return
            // different text.
            Type1_ProductName(out productName);
            return productName;
        }

        public string Type2_Version()
        {
            string version = "";
            Type2_Version(out version);
            return version;
        }

        public string Type2_Manufacturer()
        {
            string manufacturer = "";
            Type2_Manufacturer(out manufacturer);
            return manufacturer;
        }
 
        //===========================================
        //===========================================
    }
}
