/*
 * Gathers hardware and OS details (GPU, audio, network adapter, board, BIOS, CPU, memory, cache,
 * Windows version) as display strings, taking each from a native helper library, a WMI class, or
 * HKLM device-class registry keys. Most getters fill a private string field on first use and
 * return it afterwards, so an empty field means "not read yet". Audio and network lookups first
 * try the native device helper, and only if that call throws do they fall back to WMI and a scan
 * of numbered registry subkeys. GetWMIRequest does the WMI work, and GetRegString does the
 * registry reads. The constructor initialises the native libraries only while the shared
 * MOTHERBOARD_VARIABLE.bWMILog flag is false, so usually only the first successful construction in
 * the process does it.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;

namespace CommandCenter.Class
{
    public class Class_MSIWMIService : IDisposable

    {
        [DllImport("Kernel32.dll")]
        public static extern int WaitForSingleObject(IntPtr hHandle, int dwMilliseconds);

        /// <summary>
        /// Set-up entry point of WMIDLL; the constructor calls it before get_CPUMarketName reaches
        /// getCPUMarketName.
        /// </summary>
        [DllImport("WMIDLL.dll")]
        public static extern void Initialize();

        /// <summary>
        /// The BStr return attribute makes the marshaler build the managed string from the returned
        /// BSTR and then free that BSTR.
        /// </summary>
        [DllImport("WMIDLL.dll", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public static extern string getCPUMarketName();

        [DllImport("WMIDLL.dll", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public static extern string getCPUID();

        /// <summary>
        /// Each SMBIOS export writes its result into a BSTR out parameter, and a public instance
        /// method of the same name further down wraps it and returns the string.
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

        /// <summary>
        /// The CharSet is not set here, so skey is marshalled as an ANSI string, while the result
        /// still comes back as a BSTR.
        /// </summary>
        [DllImport("Smbios", CallingConvention = CallingConvention.Cdecl)]
        private static extern void GetData8F(string skey, [MarshalAs(UnmanagedType.BStr)] out string str);

        /// <summary>
        /// Called from the constructor before any of the SMBIOS readers; its bool result is not
        /// checked there.
        /// </summary>
        [DllImport("Smbios", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool SMBios_Init();

        /// <summary>
        /// Asks the native device helper for one property (the DEVPKEY text, such as "NAME" or
        /// "Driver_Version") of a device in the given setup class, matched by DisplayName. The
        /// bAudio and bLAN flags and the CheckID strings come from the audio and network callers.
        /// CheckID2 has no MarshalAs, so under CharSet.Unicode it goes as a wide string. If the DLL
        /// or its export cannot be loaded, the call throws, and the callers rely on that to switch
        /// to their WMI and registry fallbacks.
        /// </summary>
        [DllImport("DeviceManagerDLL.dll", CharSet = CharSet.Unicode)]
        private static extern void GetDeviceInfo(Guid Class_GUID, [MarshalAs(UnmanagedType.BStr)]string DisplayName, [MarshalAs(UnmanagedType.BStr)] string DEVPKEY, [MarshalAs(UnmanagedType.BStr)] out string str, bool bAudio = false, bool bLAN = false, [MarshalAs(UnmanagedType.BStr)] string CheckID = "", string CheckID2 = "");

        private Class_INI read_INI = null;

        /// <summary>
        /// Per-instance caches for the getters below. An empty or whitespace value makes the
        /// matching getter query again, while any other text, including "N/A" or "Unknown!", is
        /// kept for the life of the object.
        /// </summary>
        private string sAudioName = "";
        private string sEtherNetName = "";
        private string sGPUDriverVersion = "";
        private string sGPUChipName = "";
        private string sGPUMemorySize = "";
        private string sComputerSystemModel = "";
        private string sMotherBoardManufacturer = "";
        private string sMotherBoardProduct = "";
        private string sBIOSManufacturer = "";
        private string sBIOSVersion = "";
        private string sBIOSBuildDate = "";
        private string m_AudioDriverDate = "";
        private string m_EntherNetDriverDate = "";
        private string sCPUMarketName = "";
        private string sCPUID = "";
        private string sCPURevision = "";
        private string sMotherBoardRev = "";
        private string sCPUSocket = "";
        private string sDDRSize = "";
        private string sDDRManufacturer = "";
        private string sDDRPartNumber = "";
        private string sDDRSerialNumber = "";
        private string sDDRSpeed = "";
        private string shaveL3 = "";
        private string sL3Size = "";

        /// <summary>
        /// Lock object for the constructor. It is created per instance.
        /// </summary>
        private Object Class_WMI = new Object();

        //解構子
        ~Class_MSIWMIService()
        {
            Dispose(false);
        }
        // 建構式
        public Class_MSIWMIService()
        {
            lock (Class_WMI)
            {
                // bWMILog is shared, so after one instance has initialised the libraries and
                // logged the CPU, BIOS and board lines, later instances skip all of it. It is only
                // set after every step succeeds, so a failed start is retried by the next
                // construction.
                if (!MOTHERBOARD_VARIABLE.bWMILog)
                {
                    try
                    {
                    //呼叫底層套件函式(Read M$-SMBIOS.dll)
                    SMBios_Init();
                    // Both native libraries are initialised before the log lines below call into
                    // them. With Windows in C:\Windows the root is C:\, so the config file is
                    // C:\PELRAVEL\Command Center\MSIWMI.cfg.
                    Initialize();

                    //讀取路徑
                    string sPath = Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.Windows));

                    //開啟檔案
                    read_INI = new Class_INI(sPath + @"PELRAVEL\Command Center\MSIWMI.cfg");

                    //Log紀錄
                    string strAppLocation = AppDomain.CurrentDomain.BaseDirectory;
                    bool bIS64 = System.Environment.Is64BitOperatingSystem;

                    Class_LogMessage.WriteLog(get_CPUMarketName(), false);
                    Class_LogMessage.WriteLog("BIOS Version : " + get_BIOSVersion(), false);
                    Class_LogMessage.WriteLog(get_MotherBoardProduct(), false);

                    MOTHERBOARD_VARIABLE.bWMILog = true;
                    }
                    catch (Exception e)
                    {
                        // Any failure in the block lands here, including a native DLL that cannot
                        // be found. The flag stays false, so the next new instance tries again.
                        Class_LogMessage.WriteLog(string.Format("WMI Service Init Fail : {0}", e.ToString()), true);
                    }
                }
            }
        }

        /// <summary>
        /// Reads a string value under HKLM and gives one of three kinds of result. It returns the
        /// stored text when the value exists, and strDefault (callers pass "") when the subkey
        /// exists but the value does not. It returns "N/A" when the subkey is missing or the value
        /// cannot be read as a string.
        /// </summary>
        private string GetRegString(string strKeyName, string strValueName, string strDefault = "",
            Microsoft.Win32.RegistryHive hBaseKey = RegistryHive.LocalMachine, bool bIS64 = false)
        {
            // Registry64 is used only when bIS64 is true, and every caller here passes false. A
            // 32-bit process then sees the default, redirected view.
            using (var basekey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, bIS64 ? RegistryView.Registry64 : RegistryView.Default))
            {
                // Open a subKey as read-only  
                var localkey = basekey.OpenSubKey(strKeyName);

                // If the RegistrySubKey doesn't exist -> (null)
                if (localkey != null)
                {
                    // If the RegistryKey exists I get its value or null is returned.
                    try
                    {
                        object value_string;
                        value_string = localkey.GetValue(strValueName);
                        if (value_string != null)
                            strDefault = (string)value_string;

                        localkey.Close();
                    }
                    catch (Exception e)
                    {
                        strDefault = "N/A";
                        Class_LogMessage.WriteLog(string.Format("WMI Service Get Regedit String {0} Fail : {1}", strValueName, e.ToString()), true);
                    }
                }
                else
                    strDefault = "N/A";
            }
            return strDefault;
        }

        /// <summary>
        /// Same lookup as GetRegString, but for an int. If the key is missing, the value is absent
        /// or the cast fails, dwDefault comes back unchanged, and only the cast failure is logged.
        /// </summary>
        private int GetRegDWORD(string strKeyName, string strValueName, int dwDefault = 0,
            Microsoft.Win32.RegistryHive hBaseKey = RegistryHive.LocalMachine, bool bIS64 = false)
        {
            using (var basekey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, bIS64 ? RegistryView.Registry64 : RegistryView.Default))
            {
                // Open a subKey as read-only  
                var localkey = basekey.OpenSubKey(strKeyName);

                // If the RegistrySubKey doesn't exist -> (null)
                if (localkey != null)
                {
                    // If the RegistryKey exists I get its value or null is returned.
                    try
                    {
                        object value_DWORD;
                        value_DWORD = localkey.GetValue(strValueName);
                        if (value_DWORD != null)
                            dwDefault = (int)value_DWORD;

                        localkey.Close();
                    }
                    catch (Exception e)
                    {
                        Class_LogMessage.WriteLog(string.Format("WMI Service Get Regedit DWORD {0} Fail : {1}", strValueName, e.ToString()), true);
                    }
                }
            }
            return dwDefault;
        }

        /// <summary>
        /// Walks every instance of a WMI class and returns the text of strProperty from the
        /// instance it stops on. Without a memory tag, network ID or sound class, nothing ends the
        /// loop early, so the value from the last instance is returned; for example, with two video
        /// controllers the second one's Name wins. strTag and strTagforMemory select one module by
        /// a substring of its tag, and EtherNetID picks a wired adapter by vendor rules. Failures
        /// to read a property become "Unknown!" rather than exceptions.
        /// </summary>
        private string GetWMIRequest(string strClass, string strProperty,
                                string strTag = "", string strTagforMemory = "",
                                string EtherNetID = "", string SoundID = "", string checkID = "")
        {
            string strAP = string.Empty;
            string strEtherNet = string.Empty;
            String Name1, Name2;

            using (ManagementClass managClass = new ManagementClass(strClass))
            {
                ManagementObjectCollection managnObjectCollection = managClass.GetInstances();

                foreach (ManagementObject managnObject in managnObjectCollection)
                {
                    // The result is reset for every instance, so only the value from the stopping
                    // instance, or from the last one, is returned.
                    strAP = string.Empty;
                    //過濾 Device Memory
                    if (strTagforMemory != "")
                    {
                        // A match ends the loop, while an instance that does not match is skipped,
                        // so "0" is left only when no instance matches. An exception leaves "Unknown!", which
                        // also skips the general read below, and the loop moves on to the next
                        // instance.
                        try
                        {
                            if (strAP == string.Empty) //before get SoundValue from Registry
                            {
                                if (managnObject.Properties[strTag].Type == CimType.String)
                                    strAP = managnObject.Properties[strTag].Value.ToString();
                                else
                                    strAP = "Unknown!";//不做事
                            }
                            //
                            if (strAP.IndexOf(strTagforMemory) != -1)
                            {
                                strAP = managnObject.Properties[strProperty].Value.ToString();
                                break;
                            }
                            else
                            {
                                strAP = "0";
                                continue;
                            }
                        }
                        catch (Exception)
                        {
                            strAP = "Unknown!";//不做事
                        }
                    }

                    if (strAP == string.Empty)//before get SoundValue from Registry
                    {
                        try
                        {
							// UInt32 properties other than Speed and MaxCacheSize are taken as
							// byte counts and shown in whole MBytes, with integer division. For
							// example, an AdapterRAM of 1073741824 gives 1073741824 / 1024 / 1024
							// = 1024, which is "1024 MBytes". Speed and MaxCacheSize are printed
							// as the bare number.
							if (managnObject.Properties[strProperty].Type == CimType.UInt32)
							{
								if (strProperty == "Speed" || strProperty == "MaxCacheSize")
									strAP = string.Format("{0}", (UInt32)(managnObject.Properties[strProperty].Value));
								else
									strAP = string.Format("{0} MBytes", Math.Abs((UInt32)(managnObject.Properties[strProperty].Value) / 1024 / 1024));
							}
							else
								strAP = managnObject.Properties[strProperty].Value.ToString();
						}
                        catch (Exception)
                        {
                            strAP = "Unknown!";//不做事
                        }
                    }

                    // The adapter name read above is compared with EtherNetID, and only a matching
                    // instance ends the loop. With no match, the last adapter's value comes back.
                    if (EtherNetID != "")
                    {
                        Name1 = strAP;
                        Name2 = EtherNetID;

                        // For Intel IDs a name matches either by containing the ID (ignoring case)
                        // or by the "Intel(R)" plus "Ethernet Connection" pattern. Names
                        // mentioning WiFi, wireless or Bluetooth are refused by both tests. An
                        // Intel ID that passes neither test still goes on through the if/else
                        // chain below.
                        if (EtherNetID.IndexOf("Intel") != -1 || EtherNetID.IndexOf("INT2") != -1)
                        {
                            if (Name1.ToUpper().IndexOf(Name2.ToUpper()) != -1 && Name1.ToUpper().IndexOf("WIFI") == -1
                                && Name1.ToUpper().IndexOf("WIRELESS") == -1 && Name1.ToUpper().IndexOf("BLUETOOTH") == -1)
                            {
                                break;
                            }
                            else if (Name1.IndexOf("Intel(R)") != -1 && Name1.IndexOf("Ethernet Connection") != -1 && Name1.ToUpper().IndexOf("WIFI") == -1
                                && Name1.ToUpper().IndexOf("WIRELESS") == -1 && Name1.ToUpper().IndexOf("BLUETOOTH") == -1)
                            {
                                break;
                            }
                        }
                        //專用於判斷Killer Network的狀況
                        if (EtherNetID.IndexOf("Killer") != -1)
                        {
                            if (Name1.ToUpper().IndexOf(Name2.ToUpper()) != -1 && Name1.ToUpper().IndexOf("WIRELESS") == -1
                                && Name1.ToUpper().IndexOf("BLUETOOTH") == -1)
                            {
                                break;
                            }
                        }
                        else if (EtherNetID.IndexOf("Realtek") != -1)
                        {
                            if (Name1.ToUpper().IndexOf("REALTEK PCIE GBE FAMILY CONTROLLER") != -1)
                            {
                                break;
                            }
                        }
                        else if (Name1 != checkID && Name1.ToUpper().IndexOf(Name2.ToUpper()) != -1)
                        {
                            break;
                        }
                    }
                    else if (strClass.IndexOf("SoundDevice") != -1)
                    {
                        // The name is upper-cased before the search. An empty SoundID, which every
                        // caller here passes, is found at index 0, so the first sound device ends
                        // the loop.
                        Name1 = strAP;

                        if (Name1.ToUpper().IndexOf(SoundID) != -1)
                        {
                            break;
                        }
                    }
                }
            }

            return strAP;
        }

        //顯示卡驅動程式版本


        public string get_GPUDriverVersion()
        {
            // Not cached until the end, so a blank result makes the next call query again. The
            // chip name is read first because both the native lookup and the registry scan match
            // on it.
            string strDriverVer = "";
            string strGPUName = "";
            if (string.IsNullOrWhiteSpace(sGPUDriverVersion))
            {
                strGPUName = get_GPUChipName();
                //check gpu driver version
                try
                {
                    // The display adapter device setup class, the same class whose registry
                    // subkeys the fallback below scans.
                    Guid Class_GUID = new Guid("4d36e968-e325-11ce-bfc1-08002be10318");

                    GetDeviceInfo(Class_GUID, strGPUName, "Driver_Version", out strDriverVer);
                    if (string.IsNullOrWhiteSpace(strDriverVer))
                        strDriverVer = "N/A";
                }
                catch (Exception)
                {
                    //parse registry one by one
                    //0-64
                    for (int i = 0; i <= 64; i++)
                    {
                        // "00{0:00}" builds four-digit subkey names, so i = 5 gives "0005" and i =
                        // 64 gives "0064", which covers 65 subkeys. No break follows a match, so
                        // the last matching subkey's version wins.
                        string strSubKey = string.Format(@"SYSTEM\ControlSet001\Control\Class\{{4D36E968-E325-11CE-BFC1-08002BE10318}}\00{0:00}", i);
                        string strDesc = GetRegString(strSubKey, "DriverDesc", "", RegistryHive.LocalMachine, false);

                        // A missing subkey gives "N/A" from GetRegString, which matches only if
                        // the GPU name occurs inside "N/A".
                        if (strDesc.IndexOf(strGPUName) != -1)
                        {
                            string strVersion = GetRegString(strSubKey, "DriverVersion", "", RegistryHive.LocalMachine, false);
                            strDriverVer = strVersion;
                        }
                    }
                }

                // The native path always leaves text (a version or "N/A"), so WMI is only asked
                // when the registry scan found nothing.
                if (string.IsNullOrEmpty(strDriverVer))
                {
                    strDriverVer = GetWMIRequest("Win32_VideoController", "DriverVersion", "", "", "", "", "");
                }

                sGPUDriverVersion = strDriverVer;
            }
            return sGPUDriverVersion;
        }
        //顯示晶片名稱
        public string get_GPUChipName()
        {
            // Win32_VideoController is read without a filter, so on a machine with several
            // adapters this is the name of the last instance WMI returns.
            if (string.IsNullOrWhiteSpace(sGPUChipName))
            {
                sGPUChipName = GetWMIRequest("Win32_VideoController", "Name", "", "", "", "", "");
            }

            return sGPUChipName;
        }
        //顯示卡記憶體容量
        public string get_GPUMemorySize()
        {
            if (string.IsNullOrWhiteSpace(sGPUMemorySize))
            {
                // AdapterRAM is a UInt32, so this comes back already converted, for example "2048
                // MBytes".
                sGPUMemorySize = GetWMIRequest("Win32_VideoController", "AdapterRAM", "", "", "", "", "");
            }
            return sGPUMemorySize;
        }
        public string get_ComputerSystemModel()
        {

            if (string.IsNullOrWhiteSpace(sComputerSystemModel))
            {
                sComputerSystemModel = GetWMIRequest("Win32_ComputerSystem", "Model", "", "", "", "", "");
            }
            return sComputerSystemModel;
        }
        public string get_MotherBoardManufacturer()
        {
            if (string.IsNullOrWhiteSpace(sMotherBoardManufacturer))
            {
                sMotherBoardManufacturer = GetWMIRequest("Win32_Baseboard", "Manufacturer", "", "", "", "", "");
            }
            return sMotherBoardManufacturer;
        }
        public string get_MotherBoardProduct()
        {
            if (string.IsNullOrWhiteSpace(sMotherBoardProduct))
            {
                sMotherBoardProduct = GetWMIRequest("Win32_Baseboard", "Product", "", "", "", "", "");
            }

            return sMotherBoardProduct;
        }
        public string get_BIOSManufacturer()
        {
            if (string.IsNullOrWhiteSpace(sBIOSManufacturer))
            {
                sBIOSManufacturer = GetWMIRequest("Win32_BIOS", "Manufacturer", "", "", "", "", "");
            }
            return sBIOSManufacturer;
        }
        public string get_BIOSVersion()
        {
            if (string.IsNullOrWhiteSpace(sBIOSVersion))
            {
                sBIOSVersion = GetWMIRequest("Win32_BIOS", "SMBIOSBIOSVersion", "", "", "", "", "");
            }
            return sBIOSVersion;
        }
        public string get_BIOSBuildDate()
        {
            if (string.IsNullOrWhiteSpace(sBIOSBuildDate))
            {
                sBIOSBuildDate = GetWMIRequest("Win32_BIOS", "ReleaseDate", "", "", "", "", "");
            }

            return sBIOSBuildDate;
        }


        /// <summary>
        /// The forms the information page calls: no chip name to prefer, so the first sound device
        /// found is taken.
        /// </summary>
        public string get_AudioChipName()
        {
            return get_AudioChipName("");
        }

        public string get_AudioDriverDate()
        {
            return get_AudioDriverDate("");
        }

        //聲音晶片名稱
        public string get_AudioChipName(string SoundID)
        {
            // The chosen name is cached in sAudioName whatever SoundID is, so the first call's
            // SoundID decides the result for every later call.
            string strSoundChipName = "";

            //BIOS可能有対名稱進行更改: Ex "xxx AD SFA-icon" 將name的內容顯示為"xxx AD"
            if (string.IsNullOrWhiteSpace(sAudioName))
            {
                try
                {
                    // Sound device setup class, the same class scanned in the registry fallback
                    // below.
                    Guid Class_GUID = new Guid("4d36e96c-e325-11ce-bfc1-08002be10318");
                    // A blank display name with bAudio set leaves the choice of device to the
                    // native helper. If that gives nothing, the lookup is retried by the "Audio
                    // Device" name, and "N/A" is stored if both come back blank.
                    GetDeviceInfo(Class_GUID, "", "NAME", out strSoundChipName, true);
                    if (string.IsNullOrWhiteSpace(strSoundChipName))
                    {
                        GetDeviceInfo(Class_GUID, "Audio Device", "NAME", out strSoundChipName, true);
                        if (string.IsNullOrWhiteSpace(strSoundChipName))
                            strSoundChipName = "N/A";
                    }
                }
                catch
                {
                    //WMI get audio name
                    strSoundChipName = GetWMIRequest("Win32_SoundDevice", "Name", "", "", "", "", "");
                    //BIOS改成顯示測試或無意義字串(改讀Registry)

                    // 4d36e96c-e325-11ce-bfc1-08002be10318
                    //0-64
                    for (int i = 0; i <= 64; i++)
                    {
                        // Scans subkeys "0000" to "0064" and stops at the first DriverDesc
                        // containing SoundID. With an empty SoundID that is subkey "0000", or
                        // "N/A" if that subkey is absent, since "N/A" also contains the empty
                        // string.
                        string strSubKey = string.Format(@"SYSTEM\ControlSet001\Control\Class\{{4D36E96C-E325-11CE-BFC1-08002BE10318}}\00{0:00}", i);
                        string strDesc = GetRegString(strSubKey, "DriverDesc", "", RegistryHive.LocalMachine, false);

                        if (strDesc.IndexOf(SoundID) != -1)
                        {
                            strSoundChipName = strDesc;
                            break;
                        }
                    }
                    // If the registry scan found nothing carrying SoundID, the WMI sound device
                    // name is used again.
                    if (strSoundChipName.IndexOf(SoundID) == -1)
                        strSoundChipName = GetWMIRequest("Win32_SoundDevice", "Name", "", "", "", "", "");
                }

                sAudioName = strSoundChipName;
            }
            return sAudioName;

        }
        /// <summary>
        /// Not cached, so each call queries again and overwrites m_AudioDriverDate. The native
        /// lookup uses sAudioName, which stays empty until get_AudioChipName has run, so calling
        /// that getter first makes the lookup use the chosen chip name.
        /// </summary>
        public string get_AudioDriverDate(string SoundID)
        {
            string strVersion = "";
            string strUpperCase = "";
            string strRecordAudName = "";

            try
            {
                Guid Class_GUID = new Guid("4d36e96c-e325-11ce-bfc1-08002be10318");
                // The first pass uses the chosen chip name and the second the generic "Audio
                // Device" name; "N/A" is stored only if both come back blank.
                GetDeviceInfo(Class_GUID, sAudioName, "Driver_Version", out m_AudioDriverDate, true);
                if (string.IsNullOrWhiteSpace(m_AudioDriverDate))
                {
                    GetDeviceInfo(Class_GUID, "Audio Device", "Driver_Version", out m_AudioDriverDate, true);
                    if (string.IsNullOrWhiteSpace(m_AudioDriverDate))
                        m_AudioDriverDate = "N/A";
                }

            }
            catch
            {
                // The WMI version comes from the first sound device (see GetWMIRequest). The chip
                // name is read so the registry scan below can match on it as a last resort.
                strVersion = GetWMIRequest("Win32_SoundDevice", "DriverVersion", "", "", "", "", "");
                strRecordAudName = get_AudioChipName(SoundID);

                m_AudioDriverDate = strVersion;
                strUpperCase = strVersion.ToUpper();

                // GetWMIRequest reports read failures as "Unknown!", which upper-cases to contain
                // "UNKNOWN", and only that case triggers the registry scan.
                if (strUpperCase.IndexOf("UNKNOWN") != -1)
                {
                    //parse registry one by one
                    //0-64   SYSTEM\ControlSet001\Control\Class\{4D36E96C-E325-11CE-BFC1-08002BE10318}\0000
                    for (int i = 0; i <= 64; i++)
                    {
                        string strSubKey = string.Format(@"SYSTEM\ControlSet001\Control\Class\{{4D36E96C-E325-11CE-BFC1-08002BE10318}}\00{0:00}", i);
                        string strDesc = GetRegString(strSubKey, "DriverDesc", "", RegistryHive.LocalMachine, false);

                        string strDriverVersionReg;
                        // Each subkey is tested against the Realtek HD Audio description first,
                        // then SoundID, then the recorded chip name. strUpperCase is not changed
                        // inside the loop, so a matching subkey's version replaces the result, and
                        // the last match in subkeys 0000 to 0064 wins.
                        if (strDesc.IndexOf("Realtek High Definition Audio") != -1)
                        {
                            strDriverVersionReg = GetRegString(strSubKey, "DriverVersion", "", RegistryHive.LocalMachine, false);
                            if (strUpperCase.IndexOf("UNKNOWN") != -1)
                                m_AudioDriverDate = strDriverVersionReg;
                            else //compare 2 day and get newer one
                            {
                                if (strDriverVersionReg.CompareTo(m_AudioDriverDate) > 0)
                                    m_AudioDriverDate = strDriverVersionReg;
                            }
                        }
                        else if (strDesc.IndexOf(SoundID) != -1)
                        {
                            strDriverVersionReg = GetRegString(strSubKey, "DriverVersion", "", RegistryHive.LocalMachine, false);
                            if (strUpperCase.IndexOf("UNKNOWN") != -1)
                                m_AudioDriverDate = strDriverVersionReg;
                            else //compare 2 day and get newer one
                            {
                                if (strDriverVersionReg.CompareTo(m_AudioDriverDate) > 0)
                                    m_AudioDriverDate = strDriverVersionReg;
                            }
                        }
                        //如果上面都沒有，則允許不同晶片mapping反查
                        else if (strDesc.IndexOf(strRecordAudName) != -1)
                        {
                            m_AudioDriverDate = GetRegString(strSubKey, "DriverVersion", "", RegistryHive.LocalMachine, false);
                        }
                    }
                }

            }
            return m_AudioDriverDate;
        }

        //晶片組為LAN的名稱
        public string get_EntherNetDriverDate(string EtherNetID)
        {
            // Not cached, so every call queries again. The native lookup uses sEtherNetName, which
            // is filled by get_EntherNetChipName.
            string strVersion = "";
            string strUpperCase = "";
            string strRecordLanName = "";
            string strDriverVersionReg = "";

            try
            {
                Guid Class_GUID = new Guid("4d36e972-e325-11ce-bfc1-08002be10318");
                // bLAN is set and bAudio is clear. A blank answer becomes "N/A".
                GetDeviceInfo(Class_GUID, sEtherNetName, "Driver_Version", out m_EntherNetDriverDate, false, true);
                if (string.IsNullOrWhiteSpace(m_EntherNetDriverDate))
                    m_EntherNetDriverDate = "N/A";


            }
            catch
            {
                // The WMI fallback picks the adapter by EtherNetID. Both the ID and the result are
                // upper-cased, so the vendor blocks below can test for "UNKNOWN" and for vendor
                // names in capitals.
                strVersion = GetWMIRequest("Win32_NetWorkAdapter", "DriverVersion", "", "", EtherNetID, "", "");
                strRecordLanName = get_EntherNetChipName(EtherNetID);
                strUpperCase = EtherNetID.ToUpper();
                m_EntherNetDriverDate = strVersion.ToUpper();

                // The five vendor blocks run in turn and each needs the result to still contain
                // "UNKNOWN". Once one block stores a real version, the later blocks are skipped.
                // These scans read CurrentControlSet, while the GPU and audio scans read
                // ControlSet001.
                if (m_EntherNetDriverDate.IndexOf("UNKNOWN") != -1 && strUpperCase.IndexOf("ATHEROS") != -1)
                {
                    //parse registry one by one
                    //0-64
                    for (int i = 0; i <= 64; i++)
                    {
                        string strSubKey = string.Format(@"SYSTEM\CurrentControlSet\Control\Class\{{4D36E972-E325-11CE-BFC1-08002BE10318}}\00{0:00}", i);
                        string strDesc = GetRegString(strSubKey, "DriverDesc", "", RegistryHive.LocalMachine, false);
                        if (strDesc.IndexOf("Atheros AR8151 PCI-E Gigabit Ethernet Controller (NDIS 6.20)") != -1)
                        {
                            // On the first match the version is read straight into the result, and
                            // strDriverVersionReg stays "", so the comparison below keeps it.
                            // Later matches read into strDriverVersionReg, and the string that
                            // sorts later under CompareTo is kept, for example "10.2" over "10.1".
                            if (m_EntherNetDriverDate.IndexOf("UNKNOWN") != -1)
                                m_EntherNetDriverDate = GetRegString(strSubKey, "DriverVersion", "", RegistryHive.LocalMachine, false);
                            else
                                strDriverVersionReg = GetRegString(strSubKey, "DriverVersion", "", RegistryHive.LocalMachine, false);
                            m_EntherNetDriverDate = m_EntherNetDriverDate.CompareTo(strDriverVersionReg) > 0 ? m_EntherNetDriverDate : strDriverVersionReg;
                        }
                        else if (strDesc.IndexOf(strRecordLanName) != -1)
                        {
                            m_EntherNetDriverDate = GetRegString(strSubKey, "DriverVersion", "", RegistryHive.LocalMachine, false);
                        }
                    }
                }
                // Same scan as the Atheros block, keyed on the Realtek PCIe GBE description.
                if (m_EntherNetDriverDate.IndexOf("UNKNOWN") != -1 && strUpperCase.IndexOf("REALTEK") != -1)
                {
                    //parse registry one by one
                    //0-64
                    for (int i = 0; i <= 64; i++)
                    {
                        string strSubKey = string.Format(@"SYSTEM\CurrentControlSet\Control\Class\{{4D36E972-E325-11CE-BFC1-08002BE10318}}\00{0:00}", i);
                        string strDesc = GetRegString(strSubKey, "DriverDesc", "", RegistryHive.LocalMachine, false);
                        if (strDesc.IndexOf("Realtek PCIe GBE Family Controller") != -1)
                        {
                            if (m_EntherNetDriverDate.IndexOf("UNKNOWN") != -1)
                                m_EntherNetDriverDate = GetRegString(strSubKey, "DriverVersion", "", RegistryHive.LocalMachine, false);
                            else
                                strDriverVersionReg = GetRegString(strSubKey, "DriverVersion", "", RegistryHive.LocalMachine, false);
                            m_EntherNetDriverDate = m_EntherNetDriverDate.CompareTo(strDriverVersionReg) > 0 ? m_EntherNetDriverDate : strDriverVersionReg;
                        }
                        else if (strDesc.IndexOf(strRecordLanName) != -1)
                        {
                            m_EntherNetDriverDate = GetRegString(strSubKey, "DriverVersion", "", RegistryHive.LocalMachine, false);
                        }
                    }
                }
                // Intel IDs match on "Intel(R)" together with "Gigabit Network Connection".
                if (m_EntherNetDriverDate.IndexOf("UNKNOWN") != -1 && strUpperCase.IndexOf("INTEL") != -1)
                {
                    //parse registry one by one
                    //0-64
                    for (int i = 0; i <= 64; i++)
                    {
                        string strSubKey = string.Format(@"SYSTEM\CurrentControlSet\Control\Class\{{4D36E972-E325-11CE-BFC1-08002BE10318}}\00{0:00}", i);
                        string strDesc = GetRegString(strSubKey, "DriverDesc", "", RegistryHive.LocalMachine, false);
                        if (strDesc.IndexOf("Intel(R)") != -1 && strDesc.IndexOf("Gigabit Network Connection") != -1)
                        {
                            if (m_EntherNetDriverDate.IndexOf("UNKNOWN") != -1)
                                m_EntherNetDriverDate = GetRegString(strSubKey, "DriverVersion", "", RegistryHive.LocalMachine, false);
                            else
                                strDriverVersionReg = GetRegString(strSubKey, "DriverVersion", "", RegistryHive.LocalMachine, false);
                            m_EntherNetDriverDate = m_EntherNetDriverDate.CompareTo(strDriverVersionReg) > 0 ? m_EntherNetDriverDate : strDriverVersionReg;
                        }
                        else if (strDesc.IndexOf(strRecordLanName) != -1)
                        {
                            m_EntherNetDriverDate = GetRegString(strSubKey, "DriverVersion", "", RegistryHive.LocalMachine, false);
                        }
                    }
                }
                // An "INT2" ID matches on "Intel(R)" together with "Ethernet Connection", the same
                // pattern GetWMIRequest accepts for Intel adapters.
                if (m_EntherNetDriverDate.IndexOf("UNKNOWN") != -1 && strUpperCase.IndexOf("INT2") != -1)
                {
                    //parse registry one by one
                    //0-64
                    for (int i = 0; i <= 64; i++)
                    {
                        string strSubKey = string.Format(@"SYSTEM\CurrentControlSet\Control\Class\{{4D36E972-E325-11CE-BFC1-08002BE10318}}\00{0:00}", i);
                        string strDesc = GetRegString(strSubKey, "DriverDesc", "", RegistryHive.LocalMachine, false);
                        if (strDesc.IndexOf("Intel(R)") != -1 && strDesc.IndexOf("Ethernet Connection") != -1)
                        {
                            if (m_EntherNetDriverDate.IndexOf("UNKNOWN") != -1)
                                m_EntherNetDriverDate = GetRegString(strSubKey, "DriverVersion", "", RegistryHive.LocalMachine, false);
                            else
                                strDriverVersionReg = GetRegString(strSubKey, "DriverVersion", "", RegistryHive.LocalMachine, false);
                            m_EntherNetDriverDate = m_EntherNetDriverDate.CompareTo(strDriverVersionReg) > 0 ? m_EntherNetDriverDate : strDriverVersionReg;
                        }
                        else if (strDesc.IndexOf(strRecordLanName) != -1)
                        {
                            m_EntherNetDriverDate = GetRegString(strSubKey, "DriverVersion", "", RegistryHive.LocalMachine, false);
                        }
                    }
                }
                // Any DriverDesc containing "Killer" matches here.
                if (m_EntherNetDriverDate.IndexOf("UNKNOWN") != -1 && strUpperCase.IndexOf("KILLER") != -1)
                {
                    //parse registry one by one
                    //0-64
                    for (int i = 0; i <= 64; i++)
                    {
                        string strSubKey = string.Format(@"SYSTEM\CurrentControlSet\Control\Class\{{4D36E972-E325-11CE-BFC1-08002BE10318}}\00{0:00}", i);
                        string strDesc = GetRegString(strSubKey, "DriverDesc", "", RegistryHive.LocalMachine, false);
                        if (strDesc.IndexOf("Killer") != -1)
                        {
                            if (m_EntherNetDriverDate.IndexOf("UNKNOWN") != -1)
                                m_EntherNetDriverDate = GetRegString(strSubKey, "DriverVersion", "", RegistryHive.LocalMachine, false);
                            else
                                strDriverVersionReg = GetRegString(strSubKey, "DriverVersion", "", RegistryHive.LocalMachine, false);
                            m_EntherNetDriverDate = m_EntherNetDriverDate.CompareTo(strDriverVersionReg) > 0 ? m_EntherNetDriverDate : strDriverVersionReg;
                        }
                        else if (strDesc.IndexOf(strRecordLanName) != -1)
                        {
                            m_EntherNetDriverDate = GetRegString(strSubKey, "DriverVersion", "", RegistryHive.LocalMachine, false);
                        }
                    }
                }
            }
            return m_EntherNetDriverDate;
        }
        /// <summary>
        /// A non-empty checkID forces a new query even when a name is cached, and the new result
        /// replaces the cache.
        /// </summary>
        public string get_EntherNetChipName(string EtherNetID, string checkID = "", string checkID2 = "")
        {
            string strEtherNetChipName = "";

            //BIOS可能有対名稱進行更改: Ex "xxx AD SFA-icon" 將name的內容顯示為"xxx AD"
            if (string.IsNullOrWhiteSpace(sEtherNetName) || !string.IsNullOrWhiteSpace(checkID))
            {
                try
                {
                    Guid Class_GUID = new Guid("4d36e972-e325-11ce-bfc1-08002be10318");
                    // The checkID strings go to the native helper so it can choose among adapters.
                    // If it gives nothing, checkID itself is returned when given, otherwise "N/A".
                    GetDeviceInfo(Class_GUID, "", "NAME", out strEtherNetChipName, false, true, checkID, checkID2);
                    if (string.IsNullOrWhiteSpace(strEtherNetChipName))
                    {
                        if (string.IsNullOrWhiteSpace(checkID))
                            strEtherNetChipName = "N/A";
                        else
                            strEtherNetChipName = checkID;
                    }

                }
                catch
                {
                    //check ethernet chip name
                    strEtherNetChipName = GetWMIRequest("Win32_NetWorkAdapter", "Name", "", "", EtherNetID, checkID, "");
                }
                sEtherNetName = strEtherNetChipName;
            }

            return sEtherNetName;
        }

        public string get_CPUMarketName()
        {
            if (string.IsNullOrWhiteSpace(sCPUMarketName))
            {
                // Goes through WMIDLL, which the constructor initialises. No exception is caught
                // here.
                sCPUMarketName = getCPUMarketName();
            }
            return sCPUMarketName;
        }
        public string get_CPUID()
        {
            if (string.IsNullOrWhiteSpace(sCPUID))
            {
                sCPUID = getCPUID();
            }

            return sCPUID;
        }

        public string get_CPURevision()
        {
            return sCPURevision;
        }
        //主機版Revision Number
        public string get_MotherBoardRev()
        {
            if (string.IsNullOrWhiteSpace(sMotherBoardRev))
            {
                // Win32_Baseboard Version is used as the board revision and cached like the other
                // board fields.
                sMotherBoardRev = GetWMIRequest("Win32_Baseboard", "Version", "", "", "", "", "");
            }

            return sMotherBoardRev;
        }
        public string get_CPUSocket()
        {
            if (string.IsNullOrWhiteSpace(sCPUSocket))
            {
                // With several processors this is the socket of the last instance WMI returns.
                sCPUSocket = GetWMIRequest("Win32_Processor", "SocketDesignation", "", "", "", "", "");
            }
            return sCPUSocket;
        }
        //記憶體容量
        public string get_DDRSize(string sDimm)
        {
            string tempstr = "";
            double capacity = 0;
            try
            {
                // Capacity is not a UInt32, so GetWMIRequest returns the raw byte count, which
                // is converted to MBytes and rounded by ToString("0"). For example, 8589934592
                // / 1024 / 1024 = 8192 gives "8192 MBytes". "Unknown!" makes Convert throw and
                // leaves an empty string, and a slot that no module matches gives "0
                // MBytes".
                capacity = Convert.ToDouble(GetWMIRequest("Win32_PhysicalMemory", "Capacity", "Tag", sDimm, "", "", ""));
                capacity = (double)(capacity / 1024 / 1024);
                //toString : 四捨五入
                tempstr = string.Format("{0} MBytes", capacity.ToString("0"));
            }
            catch (Exception)//不做事
            {

            }
            sDDRSize = tempstr;

            return sDDRSize;
        }
        //記憶體廠商
        public string get_DDRManufacturer(string sDimm)
        {
            // The cache ignores sDimm: once filled, every slot gets the first result. The other
            // DDR getters follow the same rule, except get_DDRSize, which reads each slot.
            if (string.IsNullOrWhiteSpace(sDDRManufacturer))
            {
                sDDRManufacturer = GetWMIRequest("Win32_PhysicalMemory", "Manufacturer", "Tag", sDimm, "", "", "");
            }

            return sDDRManufacturer;
        }
        //記憶體PartNumber
        public string get_DDRPartNumber(string sDimm)
        {
            if (string.IsNullOrWhiteSpace(sDDRPartNumber))
            {
                sDDRPartNumber = GetWMIRequest("Win32_PhysicalMemory", "PartNumber", "Tag", sDimm, "", "", "");
            }
            return sDDRPartNumber;
        }
        //記憶體SerrialNumber
        public string get_DDRSerialNumber(string sDimm)
        {
            if (string.IsNullOrWhiteSpace(sDDRSerialNumber))
            {
                sDDRSerialNumber = GetWMIRequest("Win32_PhysicalMemory", "SerialNumber", "Tag", sDimm, "", "", "");
            }
            return sDDRSerialNumber;
        }
        //記憶體Speed
        public string get_DDRSpeed(string sDimm)
        {
            if (string.IsNullOrWhiteSpace(sDDRSpeed))
            {
                sDDRSpeed = GetWMIRequest("Win32_PhysicalMemory", "Speed", "Tag", sDimm, "", "", "");
            }
            return sDDRSpeed;
        }
        public string get_haveL3()
        { 
            if (string.IsNullOrWhiteSpace(shaveL3))
            {
                // DeviceID of the last Win32_CacheMemory instance. Text here means at least one
                // cache instance was listed, not that it is an L3 cache.
                shaveL3 = GetWMIRequest("Win32_CacheMemory", "DeviceID", "", "", "", "", "");
            }

            return shaveL3;
        }
        public string get_L3Size()
        {
            if (string.IsNullOrWhiteSpace(sL3Size))
            {
                // MaxCacheSize is one of the UInt32 properties printed as a bare number, with no
                // unit added, and it comes from the last cache instance.
                sL3Size = GetWMIRequest("Win32_CacheMemory", "MaxCacheSize", "", "", "", "", "");
            }
            return sL3Size;
        }
        public string get_OS()
        {
            string tempstr = "";
            // The OS string is cached in the shared MOTHERBOARD_VARIABLE.cs_OS, so all instances
            // reuse one lookup.
            if (string.IsNullOrWhiteSpace(MOTHERBOARD_VARIABLE.cs_OS))
            {
                try
                {
                    tempstr = GetWMIRequest("Win32_OperatingSystem", "Version", "", "", "", "", "");
                    // The major and minor parts decide the name. For example, "6.1.7601" gives
                    // "Windows 7" and "10.0.19045" gives "Windows 10". A version with no dot, or
                    // "Unknown!", throws here, and the raw text already in tempstr is what gets
                    // cached.
                    string[] Verdata = tempstr.Split('.');
                    int iMajor = Convert.ToInt32(Verdata[0]);
                    int iMinor = Convert.ToInt32(Verdata[1]);

                    if (iMajor == 6)
                    {
                        switch (iMinor)
                        {
                            case 1: tempstr = "Windows 7"; break;
                            case 2: tempstr = "Windows 8"; break;
                            case 3: tempstr = "Windows 8.1"; break;
                            case 4: tempstr = "Windows 10"; break; //For internal test only, here will be Win10 is OS version is 6.4.14393
                            // Major 6 with any other minor, or a major that is neither 6 nor 10,
                            // leaves an empty string. That is cached as empty, so the next call
                            // queries again.
                            default: tempstr = string.Empty; break;
                        }
                    }else if(iMajor == 10) tempstr = "Windows 10";


                    if (!string.IsNullOrEmpty(tempstr))
                    {
                        // The bitness comes from the running OS, not from the process, so a 32-bit
                        // build on 64-bit Windows still reports " 64-bit".
                        tempstr += Environment.Is64BitOperatingSystem ? " 64-bit" : " 32-bit";
                    }
                    Class_LogMessage.WriteLog("WMI Service Get OS OK", false);
                }
                catch (Exception ex)
                {
                    Class_LogMessage.WriteLog(string.Format("WMI Service Get OS Fail : {0}", ex.ToString()), true);
                }
                MOTHERBOARD_VARIABLE.cs_OS = tempstr;
            }

            return MOTHERBOARD_VARIABLE.cs_OS;
        }
        public string Type0_BIOSVersion()
        {
            string biosVersion = "";
            // The instance method with no parameters and the private extern with one out parameter
            // share a name, and overload resolution picks the extern here. Exceptions from the
            // native call reach the caller.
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
            Type0_BIOSReleaseDate(out releaseDate);
            return releaseDate;
        }

        public string Type2_ProductName()
        {
            string productName = "";
            // Unlike the Type0 and Type1 wrappers, this one turns any native failure into an empty
            // string.
            try
            {
                Type2_ProductName(out productName);
            }
            catch
            {
                productName = string.Empty;
            }
            return productName;
        }

        public string Type1_ProductName()
        {
            string productName = "";
            Type1_ProductName(out productName);
            return productName;
        }

        public string Type2_Version()
        {
            string version = "";
            try
            {
                Type2_Version(out version);
            }
            catch
            {
                version = string.Empty;
            }
            return version;
        }

        public string Type2_Manufacturer()
        {
            string manufacturer = "";
            Type2_Manufacturer(out manufacturer);
            return manufacturer;
        }

        public string GetData8F(string skey)
        {
            string data = "";
            // The key is passed as ANSI text. A failure in the native call is not caught.
            GetData8F(skey, out data);
            return data;
        }

        /// <summary>
        /// No resources are held, so both the finalizer path (Diposing false) and Dispose() only
        /// set the flag. The flag makes repeated calls do nothing.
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
            // Once disposed explicitly, the object's finalizer is skipped.
            GC.SuppressFinalize(this);
        }
        private bool isDisposed = false;
    }
}
