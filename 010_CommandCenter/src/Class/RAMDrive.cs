/*
 * Reads RAMDisk driver settings from the RAMDriv service keys under HKLM, reports memory use
 * through WMI and performance counters, and hands privileged actions (registry writes, running or
 * deleting files, RAMDisk commands) to the MSICOMM_CC service. Reads open their key directly,
 * swallow exceptions and fall back to 0, "" or false. Every action follows one pattern: write
 * request fields into a section of the shared PELRAVELComm.cfg, then send a ServiceClient command.
 * Multi-value registry writes are two steps: writeContinueREG stages numbered entries, and
 * writeForContinueREG_CountNumber sends them. The memory text methods share _compactFormat and the
 * single _memoryCounter.
 */
using System;
using System.Linq;
using System.Text;
using CommandCenter;
using CommandCenter.Common;
using System.Windows;
using System.Diagnostics; 
using Microsoft.Win32;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows.Forms;
using System.Management;
using System.ServiceProcess;
using System.Threading;

namespace CommandCenter.Class
{
    /// <summary>
    /// Keeps no registry handles between calls: each getter opens its key afresh, so values written
    /// through the service are seen on the next read.
    /// </summary>
    class RAMDrive
    {
        /// <summary>
        /// When true, FormatBytes prints whole numbers with no space before the unit, and
        /// GetMemoryPData prints an integer percent without the used/total detail.
        /// </summary>
        private bool _compactFormat;
        /// <summary>
        /// Indexed by the number of divisions in FormatBytes; that loop stops after two divisions,
        /// so only B, KB and MB are ever reached.
        /// </summary>
        private enum Unit
        {
            B = 0,
            KB = 1,
            MB = 2,
            GB = 3,
            ER = 4,
        };
        /// <summary>
        /// One counter object serves every performance read; GetCounterValue re-points its category
        /// and name before each read.
        /// </summary>
        private PerformanceCounter _memoryCounter = new System.Diagnostics.PerformanceCounter();
        private System.ComponentModel.BackgroundWorker bw_install_qsoft = null;
        public RAMDrive()
        {
            this._compactFormat = false;
        }

        public bool CompactFormat
        {
            get { return this._compactFormat; }
            set { this._compactFormat = value; }
        }

        /// <summary>
        /// The result depends only on whether the Parameters key of the RAMDriv service opens under
        /// ControlSet001.
        /// </summary>
        public bool Check_RAMDiskInstall()//==============check RAMDisk if install or not
        {
            string[] sDrives = Environment.GetLogicalDrives();
            bool bRAMDiskInstall = false;
            // Local Var
            object localValue = null;
            RegistryKey key = null;

            // regedit path which keep RAMDisk's drive in OS 
            key = Registry.LocalMachine.OpenSubKey(@"System\ControlSet001\Services\RAMDriv\Parameters");

            if (key != null) //Check if that key path are exist or not
            {
                localValue = key.GetValue("DriveLetter");
                bRAMDiskInstall = true; // if exist then give bool to TRUE
                return bRAMDiskInstall;
            }
            else// no exist
                return false;
        }//end 

        //getCommand Center Reg value
        public bool getCommandCenterRegistryKeyValue(string sRegKey)
        {
            // A missing key or value gives false.
            RegistryKey key;
            bool bRegistry = false;

            //检测系统类型
            if (Environment.Is64BitOperatingSystem)
            {
                // On a 64-bit OS the key is looked up under Wow6432Node, where HKLM\Software
                // entries written by 32-bit programs are redirected.
                key = Registry.LocalMachine.OpenSubKey(@"Software\Wow6432Node\PELRAVEL\CommandCenter");
            }
            else
            {
                key = Registry.LocalMachine.OpenSubKey(@"Software\PELRAVEL\CommandCenter");
            }

            if (key != null)
            {
                try
                {
                    // Convert.ToBoolean turns null into false and accepts "True"/"False" text or
                    // numbers, with nonzero meaning true; other text throws FormatException, which
                    // the empty catch turns into false.
                    bRegistry = Convert.ToBoolean(key.GetValue(sRegKey));
                }
                catch (Exception)
                {
                }
            }
            return bRegistry;
        }//end

        /// <summary>
        /// Returns a string value from a subkey of the RAMDriv service, cut at the first NUL. A
        /// missing key gives "", while a present key with a missing value gives null.
        /// </summary>
        public string getRAMDrivREGStringValue(string sKeyName, string sRegKey) //get RAMDrive String Value From Registry
        {
            RegistryKey key;  // Local Var
            string sRegistry = "";
            key = Registry.LocalMachine.OpenSubKey(@"System\ControlSet001\Services\RAMDriv\" + sKeyName);

            if (key != null)
            {
                try
                {
                    // A value of another registry type, such as REG_MULTI_SZ or DWORD, makes this
                    // cast throw; the catch then leaves sRegistry as "".
                    sRegistry = (string)key.GetValue(sRegKey);
                    if (sRegistry != null)
                    {
                        // Example: "R:\0junk" becomes "R:".
                        if (sRegistry.IndexOf("\0") > -1)
                            sRegistry = sRegistry.Substring(0, sRegistry.IndexOf("\0"));
                    }
                }
                catch (Exception)
                {
                }
            }
            return sRegistry;
        }//end

        /// <summary>
        /// Returns a DWORD from a RAMDriv subkey. A missing key or value, a non-integer value or
        /// one of the two byte patterns below all give 0.
        /// </summary>
        public int getRAMDrivREGDwordValue(string sKeyName, string sRegKey) //get RAMDrive DWORD Value From Registry
        {
            RegistryKey key; // Local Var
            int sRegistry = 0;

            key = Registry.LocalMachine.OpenSubKey(@"System\ControlSet001\Services\RAMDriv\" + sKeyName);

            if (key != null)
            {
                if (key.GetValue(sRegKey) == null)
                    sRegistry = 0;
                else
                {
                    try
                    {
                        object localValue = null;
                        localValue = key.GetValue(sRegKey);
                        // GetBytes uses machine byte order. On little-endian Windows, FF FF FF FF
                        // is -1 and FE FF FF FF is -2, so both map to 0, and every other value
                        // passes through unchanged (6 stays 6).
                        byte[] cRegBytes = BitConverter.GetBytes((Int32)localValue);

                        if (localValue != null)
                        {
                            // 如果位元是 255 則初始化為 0 
                            if ((cRegBytes[0] == 0xFF) && (cRegBytes[1] == 0xFF) && (cRegBytes[2] == 0xFF) && (cRegBytes[3] == 0xFF))
                                sRegistry = 0;
                            // 如果位元是 254 則初始化為 0 
                            else if ((cRegBytes[0] == 0xFE) && (cRegBytes[1] == 0xFF) && (cRegBytes[2] == 0xFF) && (cRegBytes[3] == 0xFF))
                                sRegistry = 0;
                            // 否則就轉換成 Interge
                            else
                                sRegistry = BitConverter.ToInt32(cRegBytes, 0);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return sRegistry;
        }//end

        /// <summary>
        /// Uses the same read and NUL trimming as getRAMDrivREGStringValue, fixed to
        /// Parameters\DriveLetter, so it also returns "" for a missing key and null for a missing
        /// value.
        /// </summary>
        public String getRAMDriveLetter()//get RAMDrive's drive letter
        {
            RegistryKey key;
            string sRegistry = "";

            key = Registry.LocalMachine.OpenSubKey(@"System\ControlSet001\Services\RAMDriv\Parameters");

            if (key != null)
            {
                try
                {
                    sRegistry = (string)key.GetValue("DriveLetter");
                    if (sRegistry != null)
                    {
                        if (sRegistry.IndexOf("\0") > -1)
                            sRegistry = sRegistry.Substring(0, sRegistry.IndexOf("\0"));
                    }
                }
                catch (Exception)
                {
                }
            }
            return sRegistry;
        }//end

        /// <summary>
        /// Converts the binary DiskSize from bytes to MB: 536870912 bytes gives 512. A value
        /// shorter than 8 bytes, or of a non-binary type, throws inside the try and yields 0.
        /// </summary>
        public int getRAMDiskSize()//get RAMDisk size
        {
            object bgRegistry = null;
            RegistryKey key;
            long RAMDiskSize = 0;

            key = Registry.LocalMachine.OpenSubKey(@"System\ControlSet001\Services\RAMDriv\Parameters");

            if (key != null)
            {
                try
                {
                    bgRegistry = key.GetValue("DiskSize");
                    if (bgRegistry != null)
                    {
                        byte[] cDiskRegBytes = (byte[])bgRegistry;
                        RAMDiskSize = BitConverter.ToInt64(cDiskRegBytes, 0);
                        // Integer division drops any remainder, so a size of 1.5 MB reports 1.
                        RAMDiskSize = RAMDiskSize / 1024 / 1024;
                    }
                }
                catch (Exception)
                {
                }
            }
            return (int)RAMDiskSize;
        }//end

        /// <summary>
        /// Reads IntervalBackupTime as binary. Exactly 4 bytes are read as Int32, otherwise the
        /// first 8 bytes as Int64. Any other length under 8, or a non-binary value, throws and
        /// gives 0.
        /// </summary>
        public int getIntervalBackupTime()//get interval backup time
        {
            object bgRegistry = null;
            RegistryKey key;
            long IntervalTime = 0;

            key = Registry.LocalMachine.OpenSubKey(@"System\ControlSet001\Services\RAMDriv\ImageFileProcessing");

            if (key != null)
            {
                try
                {
                    bgRegistry = key.GetValue("IntervalBackupTime");
                    if (bgRegistry != null)
                    {
                        byte[] cDiskRegBytes = (byte[])bgRegistry;
                        if (cDiskRegBytes.Length == 4)
                            IntervalTime = BitConverter.ToInt32(cDiskRegBytes, 0);
                        else
                            IntervalTime = BitConverter.ToInt64(cDiskRegBytes, 0);
                    }
                }
                catch (Exception)
                {
                }
            }
            return (int)IntervalTime;
        }//end

        /// <summary>
        /// Writes defaults only for values that are missing: IntervalBackupTime as 1800 and
        /// IntervalBackupActive as 0. Both go through writeREG and the service, because OpenSubKey
        /// here opens the key read-only.
        /// </summary>
        public void SetIntervalBackup_Init()//initialize interval backup values
        {
            object bgRegistry = null;
            RegistryKey key;
            key = Registry.LocalMachine.OpenSubKey(@"System\ControlSet001\Services\RAMDriv\ImageFileProcessing");
            if (key != null)
            {
                try
                {
                    bgRegistry = key.GetValue("IntervalBackupTime");
                    if (bgRegistry == null)
                    {
                        int itemp = 1800;
                        string sETime;
                        // 1800 as four-digit hex is "0708", passed to writeREG as REG_BINARY text.
                        sETime = itemp.ToString("X4");
                        writeREG("REG_BINARY", "HKEY_LOCAL_MACHINE", @"System\ControlSet001\Services\RAMDriv\ImageFileProcessing", "IntervalBackupTime", sETime);
                    }

                    // Pauses about 70 ms between the two checks.
                    Thread.CurrentThread.Join(70);
                    bgRegistry = key.GetValue("IntervalBackupActive");
                    if (bgRegistry == null)
                    {
                        writeREG("REG_DWORD", "HKEY_LOCAL_MACHINE", @"System\ControlSet001\Services\RAMDriv\ImageFileProcessing", "IntervalBackupActive", "0");

                    }
                }
                catch (Exception)
                {
                }
            }        
            return ;
        }//end


        /// <summary>
        /// Returns "??:??:??" above 86400 seconds; otherwise hours and minutes are rendered, e.g.
        /// 1800 gives "30 mins", 7200 gives "2 hours", 5400 gives "1 hours 30 mins", and any value
        /// with leftover seconds gives "".
        /// </summary>
        public string ConvertBackupTime(uint iTime)
        {
            String sText = "";
            uint[] iSec = new uint[3];

            // The limit is inclusive: 86400 passes and gives "24 hours", and 0 gives "0 hours"
            // because both seconds and minutes are zero.
            if (iTime > (1440 * 60))// 1440=1day= 24hours;60=60second
            {
                sText = "??:??:??"; // illegitimate time
            }
            else
            {
                // sencond
                iSec[2] = iTime % 60;
                // Removing seconds, then minutes, leaves whole hours. For 3723 that is 3 s, 2 min
                // and 1 h, which gives "" because seconds remain.
                iTime = iTime - iSec[2];

                // minute
                iSec[1] = (iTime / 60) % 60;
                iTime = iTime - (iSec[1] * 60);

                // hour
                iSec[0] = iTime / (60 * 60);

                // convert time format into string
                if (iSec[2] == 0)
                {
                    if (iSec[1] == 0)
                        sText = iSec[0].ToString() + " hours";
                    else if (iSec[0] == 0)
                        sText = iSec[1].ToString() + " mins";
                    else
                        sText = iSec[0].ToString() + " hours " + iSec[1].ToString() + " mins";
                }
            }

            return sText;
        }//end 


        /// <summary>
        /// The key opening is all that decides the result; no value under it is read.
        /// </summary>
        public bool check_ChromeInstall()
        {
            RegistryKey key;
            bool ChromeInstall = false;
            key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Google\Update\ClientState");
            if (key != null)
            {
                ChromeInstall = true;
            }
            return ChromeInstall;
        }

        /// <summary>
        /// Firefox counts as installed when this key opens under HKLM.
        /// </summary>
        public bool check_FirefoxInstall()
        {
            RegistryKey key;
            bool FirerfoxInstall = false;
            key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Mozilla\Mozilla Firefox");
            if (key != null)
            {
                FirerfoxInstall = true;
            }
            return FirerfoxInstall;
        }
        // replace text in file
        private void ReplaceInFile(string filePath, string searchText, string replaceText)
        {
            // searchText is a regular expression, so characters such as . or ( act as pattern
            // syntax; the whole file is read into memory and then overwritten.
            StreamReader reader = new StreamReader(filePath);
            string content = reader.ReadToEnd();
            reader.Close();

            content =
            Regex.Replace(content, searchText, replaceText);

            StreamWriter writer = new StreamWriter(filePath);
            writer.Write(content);
            writer.Close();
        }

        /// <summary>
        /// Returns VolumeName, "RAMDisk" when the key exists but the value does not, and "" when
        /// the key is absent.
        /// </summary>
        public string getRamDiskVolumeName()//get volume name
        {
            object bgRegistry = null;
            RegistryKey key;
            string RAMDiskVolumeName = "";

            key = Registry.LocalMachine.OpenSubKey(@"System\ControlSet001\Services\RAMDriv\Parameters");
            if (key != null)
            {
                try
                {
                    bgRegistry = key.GetValue("VolumeName");
                    if (bgRegistry != null)
                        RAMDiskVolumeName = System.Convert.ToString(bgRegistry);
                    else
                        RAMDiskVolumeName = "RAMDisk";
                }

                catch (Exception)
                {
                }
            }
            return RAMDiskVolumeName;
        }

        public string OverSizeMessage
        {
            get
            {
                return "The RAMDisk could not be activated again.\nThe cause will likely be lack of contiguous memory space.\nYou will likely to reboot your computer now.";
            }
        }
        public string RestartMessage
        {
            get
            {
                return "RAMDisk configuration successfully.\r\nYou must restart your computer before new settings will take effect";
            }
        }
        /// <summary>
        /// Shows the text in MessageBoxDlg style 4. Only a return value of 1 starts an immediate
        /// forced restart (shutdown -r -f -t 0), which the service launches through RunExeFile.
        /// </summary>
        public void RebootPC(string sRemindString)
        {
            MessageBoxDlg dlg = new MessageBoxDlg(sRemindString, MOTHERBOARD_VARIABLE.Image_Path, MOTHERBOARD_VARIABLE.image_extension, 4);
            dlg.ShowDialog();
            if (dlg.ReturnValue() == 1)
            { //Button OK is check.
                RunExeFile(System.Environment.GetFolderPath(Environment.SpecialFolder.System), @"shutdown.exe", @" -r -f -t 0");
            }
        }//End RebootPC()

        /// <summary>
        /// True when the requested size in MB fits within getTotalMemory: with a 192 MB total,
        /// "192" fits and "193" does not. Non-numeric text throws FormatException to the caller.
        /// </summary>
        public bool Create_RAMDiskSize(string sSize)
        {
            double CurrentAvailableMemSize = 0;
            CurrentAvailableMemSize = getTotalMemory();

            double d_RAMDiskSize = Convert.ToDouble(sSize);
            if (d_RAMDiskSize > CurrentAvailableMemSize)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Usable RAMDisk memory is (max banks − excluded banks) × 32 MB. Example: max banks 4+2+2
        /// and excluded 1+1 leave 6 banks; 6 × 32768 KB = 196608 KB, which is 192 MB. Missing
        /// values and the -1/-2 patterns count as 0.
        /// </summary>
        public double getTotalMemory()
        {
            int MaxMDLPGPoolBanks = getRAMDrivREGDwordValue("Parameters", "MaxMDLPGPoolBanks");
            int MaxNPAGEPoolBanks = getRAMDrivREGDwordValue("Parameters", "MaxNPAGEPoolBanks");
            int MaxPAGEDPoolBanks = getRAMDrivREGDwordValue("Parameters", "MaxPAGEDPoolBanks");

            int ExcludedNPAGEPoolBanks = getRAMDrivREGDwordValue("Parameters", "ExcludedNPAGEPoolBanks");
            int ExcludedPAGEDPoolBanks = getRAMDrivREGDwordValue("Parameters", "ExcludedPAGEDPoolBanks");

            int totalbank = MaxMDLPGPoolBanks + MaxNPAGEPoolBanks + MaxPAGEDPoolBanks;
            int excludebank = ExcludedNPAGEPoolBanks + ExcludedPAGEDPoolBanks;

            int total256 = (totalbank - excludebank) * 32 * 1024; // 1 bank = 32M(32*1024k)
            int totalMB = total256 / 1024; // Convert k into MB

            return totalMB;
        }

        public double getAvailableMemory()
        {
            double CurrentTotalMemory = Convert.ToDouble(QueryComputerSystem("totalphysicalmemory"));
            // dFormatBytes returns MB only when available memory exceeds 1048576 bytes; smaller
            // amounts come back in KB or bytes, with no unit attached.
            double AvailableMemory = GetCounterValue(_memoryCounter, "Memory", "Available Bytes", null);

            return dFormatBytes(AvailableMemory);
        }

        /// <summary>
        /// Used physical memory is WMI TotalPhysicalMemory minus available bytes. The detail text
        /// is built from that byte count before d becomes a percentage, so the two steps must stay
        /// in this order.
        /// </summary>
        public string GetMemoryPData()
        {
            string info = QueryComputerSystem("totalphysicalmemory");
            double dInfo = Convert.ToDouble(info);
            double d = GetCounterValue(_memoryCounter, "Memory", "Available Bytes", null);
            d = dInfo - d;
            string extra = this._compactFormat ? "%" : "% (" + FormatBytes(d) + " / " + FormatBytes(dInfo) + ")";
            d /= dInfo;
            d *= 100.0;

            // Example: 8 GiB total and 2 GiB available give 75, shown as "75%" in compact form or
            // "75.00% (6144.00 MB / 8192.00 MB)" otherwise, because FormatBytes stops at MB.
            return this._compactFormat ? ((int)d).ToString() + extra : d.ToString("F") + extra;
        }

        /// <summary>
        /// Builds "percent% (committed / limit) " from three counters read in turn through the
        /// shared counter; the text always ends with a space.
        /// </summary>
        public string GetMemoryVData()
        {
            string data;
            double d = GetCounterValue(_memoryCounter, "Memory", "% Committed Bytes In Use", null);
            data = d.ToString("F") + "% (";
            d = GetCounterValue(_memoryCounter, "Memory", "Committed Bytes", null);

            data += FormatBytes(d) + " / ";

            d = GetCounterValue(_memoryCounter, "Memory", "Commit Limit", null);
            return data + (FormatBytes(d) + ") ");
        }

        /// <summary>
        /// Divides by 1024 while the value exceeds 1024, at most twice, then appends the Unit name.
        /// 1536 gives "1.50 KB" ("1KB" compact), exactly 1024 stays "1024.00 B", and 3 GiB gives
        /// "3072.00 MB".
        /// </summary>
        public string FormatBytes(double bytes)
        {
            int unit = 0;
            while (bytes > 1024)
            {
                bytes /= 1024;
                unit++;
                if (unit == 0x2)
                { // avoid overflow
                    break;
                }
            }
            string data = this._compactFormat ?
                                           ((int)bytes).ToString()
                                                            :
                                                            bytes.ToString("F") + " ";
            return data + ((Unit)unit).ToString();
        }

        /// <summary>
        /// Applies the same scaling as FormatBytes but returns only the number, so the unit it
        /// ended on is not reported.
        /// </summary>
        public double dFormatBytes(double bytes)
        {
            int unit = 0;
            while (bytes > 1024)
            {
                bytes /= 1024;
                unit++;
                if (unit == 0x2) // avoid overflow
                    break;
            }

            return bytes;
        }

        /// <summary>
        /// Runs a WMI query on Win32_ComputerSystem and returns the named property as text from the
        /// last instance enumerated, or null when there is none.
        /// </summary>
        public string QueryComputerSystem(string type)
        {
            string result = null;
            ManagementObjectSearcher computerSystemList = new ManagementObjectSearcher("SELECT * FROM Win32_ComputerSystem");
            foreach (ManagementObject computerSystem in computerSystemList.Get())
            {
                result = computerSystem[type].ToString();
            }
            return result;
        }

        //-----------------------Write Registry into RAMDiskservice
        public void writeREG(string sType, string sBaseKey, string sKeyName, string sValueName, string sValue)
        {
            // Fills the [writeReg] section of the shared PELRAVELComm.cfg, then tells the
            // MSICOMM_CC service to act on it with WM_WRITE_REG.
            Class.Class_INI read_config = new Class.Class_INI("C:\\PELRAVEL\\Command Center\\PELRAVELComm.cfg");
            while (true)
            {
                // Loops with 1 ms waits until LockRead.Take returns true for Class_Comm, and only
                // then writes the file and calls the service. Class_Comm is set back to false once
                // the command is sent. The other service requests below repeat this pattern,
                // except writeContinueREG.
                if (LockRead.Take(ref LockRead.Class_Comm))
                {
                    read_config.IniWriteValue("writeReg", "Type", sType);
                    read_config.IniWriteValue("writeReg", "BaseKey", sBaseKey);
                    read_config.IniWriteValue("writeReg", "KeyName", sKeyName);
                    read_config.IniWriteValue("writeReg", "ValueName", sValueName);
                    read_config.IniWriteValue("writeReg", "Value", sValue);
                    ServiceClient svc_client = new ServiceClient("MSICOMM_CC");
                    svc_client.Execute(CommandCenter.Common.ServiceCommand.WM_WRITE_REG);
                    break;
                }
                else
                {
                    Thread.CurrentThread.Join(1);
                }
            }
            LockRead.Class_Comm = false;
        }

        /// <summary>
        /// Stages one numbered entry (Type{n}, BaseKey{n}, KeyName{n}, ValueName{n}, Value{n}) in
        /// [writeContinueReg]. Nothing is sent until writeForContinueREG_CountNumber runs, and this
        /// method takes no lock.
        /// </summary>
        public void writeContinueREG(string sCount, string sType, string sBaseKey, string sKeyName, string sValueName, string sValue)
        {
            Class.Class_INI read_config = new Class.Class_INI("C:\\PELRAVEL\\Command Center\\PELRAVELComm.cfg");
            string sTmp_type = "Type" + sCount;
            string sTmp_KeyName = "KeyName" + sCount;
            string sTmp_ValueName = "ValueName" + sCount;
            string sTmp_Value = "Value" + sCount;
            string sTmp_BaseKey = "BaseKey" + sCount;

            uint iTry = 0;
            while (true)
            {
                // There are 12 passes (iTry 0 through 11) with 50 ms waits between them, about 550
                // ms in all. Each pass writes the entry again only while REQ reads empty.
                string bRAMDisk_status = read_config.IniReadValue("writeContinueReg", "REQ");
                if (bRAMDisk_status == "")
                {
                    read_config.IniWriteValue("writeContinueReg", sTmp_type, sType);
                    read_config.IniWriteValue("writeContinueReg", sTmp_BaseKey, sBaseKey);
                    read_config.IniWriteValue("writeContinueReg", sTmp_KeyName, sKeyName);
                    read_config.IniWriteValue("writeContinueReg", sTmp_ValueName, sValueName);
                    read_config.IniWriteValue("writeContinueReg", sTmp_Value, sValue);
                }
                if (iTry > 10)
                    return;
                else
                {
                    Thread.CurrentThread.Join(50);
                }
                iTry++;
            }
        }

        /// <summary>
        /// Sends the staged entries by writing Count and then issuing WM_WRITE_CONTINUE_REG, under
        /// the same Class_Comm wait as writeREG.
        /// </summary>
        public void writeForContinueREG_CountNumber(string sCount)
        {
            Class.Class_INI read_config = new Class.Class_INI("C:\\PELRAVEL\\Command Center\\PELRAVELComm.cfg");
            while (true)
            {
                if (LockRead.Take(ref LockRead.Class_Comm))
                {

                    read_config.IniWriteValue("writeContinueReg", "Count", sCount);
                    ServiceClient svc_client = new ServiceClient("MSICOMM_CC");
                    svc_client.Execute(CommandCenter.Common.ServiceCommand.WM_WRITE_CONTINUE_REG);
                    break;
                }
                else
                {
                    Thread.CurrentThread.Join(1);
                }
            }
            LockRead.Class_Comm = false;
        }





        /// <summary>
        /// Queues a program start in [RunDelFile] with Action=Run and signals the service with
        /// WM_STOP_MSG; RebootPC uses it to launch shutdown.exe from the System folder.
        /// </summary>
        public void RunExeFile(string sFilePath, string sFileName, string sParameter)
        {
            Class.Class_INI read_config = new Class.Class_INI("C:\\PELRAVEL\\Command Center\\PELRAVELComm.cfg");
            while (true)
            {
                if (LockRead.Take(ref LockRead.Class_Comm))
                {
                    read_config.IniWriteValue("RunDelFile", "FilePath", sFilePath);
                    read_config.IniWriteValue("RunDelFile", "FileName", sFileName);
                    read_config.IniWriteValue("RunDelFile", "Para", sParameter);
                    read_config.IniWriteValue("RunDelFile", "Action", "Run");
                    ServiceClient svc_client = new ServiceClient("MSICOMM_CC");
                    svc_client.Execute(CommandCenter.Common.ServiceCommand.WM_STOP_MSG);
                    break;
                }
                else
                {
                    Thread.CurrentThread.Join(1);
                }
            }
            LockRead.Class_Comm = false;
        }

        /// <summary>
        /// Works like RunExeFile with Action=DEL, but Para is not written, so the section keeps
        /// whatever Para an earlier request left.
        /// </summary>
        public void DeleteExeFile(string sFilePath, string sFileName)
        {
            Class.Class_INI read_config = new Class.Class_INI("C:\\PELRAVEL\\Command Center\\PELRAVELComm.cfg");
            while (true)
            {
                if (LockRead.Take(ref LockRead.Class_Comm))
                {
                    read_config.IniWriteValue("RunDelFile", "FilePath", sFilePath);
                    read_config.IniWriteValue("RunDelFile", "FileName", sFileName);
                    read_config.IniWriteValue("RunDelFile", "Action", "DEL");
                    ServiceClient svc_client = new ServiceClient("MSICOMM_CC");
                    svc_client.Execute(CommandCenter.Common.ServiceCommand.WM_STOP_MSG);
                    break;
                }
                else
                {
                    Thread.CurrentThread.Join(1);
                }
            }
            LockRead.Class_Comm = false;
        }

        /// <summary>
        /// Passes a RAMDisk command string to the service in [RAMDiskStatus] and sends
        /// WM_RAMDISK_STATUS.
        /// </summary>
        public void RunDevCon(string scommand)
        {
            Class.Class_INI read_config = new Class.Class_INI("C:\\PELRAVEL\\Command Center\\PELRAVELComm.cfg");
            while (true)
            {
                if (LockRead.Take(ref LockRead.Class_Comm))
                {
                    read_config.IniWriteValue("RAMDiskStatus", "Command", scommand);
                    ServiceClient svc_client = new ServiceClient("MSICOMM_CC");
                    svc_client.Execute(CommandCenter.Common.ServiceCommand.WM_RAMDISK_STATUS);
                    break;
                }
                else
                {
                    Thread.CurrentThread.Join(1);
                }
            }
            LockRead.Class_Comm = false;
        }
        /// <summary>
        /// The counter object is reused, so each call replaces the category, counter and instance
        /// set by the previous one before NextValue reads it.
        /// </summary>
        private double GetCounterValue(PerformanceCounter pc, string categoryName, string counterName, string instanceName)
        {
            pc.CategoryName = categoryName;
            pc.CounterName = counterName;
            pc.InstanceName = instanceName;
            return pc.NextValue();
        }

    }//end     
}
