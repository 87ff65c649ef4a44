using System;
using System.Threading;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using CommandCenter.Common;

namespace CommandCenter.Class
{
    /// <summary>
    /// Sends hardware requests to helper services by writing parameters to PELRAVELComm.cfg and then
    /// reading results from the registry. LockRead.Class_Comm serialises the CMOS, memory, I/O and
    /// PCI calls; LockRead.Class_CPU serialises the MSR calls.
    /// </summary>
    public class Class_PELRAVELCommService
    {
        /// <summary>
        /// Offsets added to the GPIO base in GetIntelGPIO; each group is 8 bytes after the one
        /// before (0x6A8, 0x6B0, ... 0x760).
        /// </summary>
        public enum GPP_G { G_0 = 0x6A8, G_1 = 0x6B0, G_2 = 0x6B8, G_3 = 0x6C0, G_4 = 0x6C8, G_5 = 0x6D0, G_6 = 0x6D8,
            G_7 = 0x6E0, G_8 = 0x6E8, G_9 = 0x6F0, G_10 = 0x6F8, G_11 = 0x700, G_12 = 0x708, G_13 = 0x710, G_14 = 0x718,
            G_15 = 0x720, G_16 = 0x728, G_17 = 0x730, G_18 = 0x738, G_19 = 0x740, G_20 = 0x748, G_21 = 0x750, G_22 = 0x758,
            G_23 = 0x760};

        [DllImport("Kernel32.dll")]
        public static extern Int32 WaitForSingleObject(System.IntPtr hHandle, Int32 dwMilliseconds);
        Class_INI read_INI = null;
        Class_INI read_INI2 = null;
        string PELRAVELComm_key = "";
        string PELRAVELCmos_key = "";
        string PELRAVELPci_key = "";
        string PELRAVELMem_key = "";
        string PELRAVELMsr_key = "";
        string PELRAVELIo_key = "";
        static int nCheckStarted = 0;
        /// <summary>
        /// Opens the same files and registry keys as the full constructor but announces no board:
        /// the SMBus and chip choices already in PELRAVELComm.cfg stay as they are.
        /// </summary>
        public Class_PELRAVELCommService()
        {
            read_INI = new Class_INI("C:\\PELRAVEL\\Command Center\\PELRAVELComm.cfg");
            read_INI2 = new Class_INI("C:\\PELRAVEL\\Command Center\\MSICTL.cfg");
            bool IsX64 = Environment.Is64BitOperatingSystem;
            PELRAVELComm_key = (!IsX64) ? "Software\\PELRAVEL\\MSICOMM_CC" : "Software\\Wow6432Node\\PELRAVEL\\MSICOMM_CC";
            PELRAVELCmos_key = PELRAVELComm_key + "\\CMOS";
            PELRAVELPci_key = PELRAVELComm_key + "\\PCICFG";
            PELRAVELMem_key = PELRAVELComm_key + "\\MEM";
            PELRAVELMsr_key = PELRAVELComm_key + "\\MSR";
            PELRAVELIo_key = PELRAVELComm_key + "\\IOByte";
            LockRead.Class_Comm = false;
            if (Interlocked.CompareExchange(ref nCheckStarted, 1, 0) == 0)
            {
                Thread ChcekLockThread = new Thread(new ThreadStart(CheckLock));
                ChcekLockThread.IsBackground = true;
                ChcekLockThread.Start();
            }
        }

        public Class_PELRAVELCommService(string WhichSMBus, string NBChip, int F71889, int F75388, int NCT6779D, int NCT7802Y, int NCT6683D, int HW_MONITOR2, int HW_MONITOR3, int DDRNum)
        {
            //using PELRAVELComm
            read_INI = new Class_INI("C:\\PELRAVEL\\Command Center\\PELRAVELComm.cfg");
            read_INI2 = new Class_INI("C:\\PELRAVEL\\Command Center\\MSICTL.cfg");
            bool IsX64 = Environment.Is64BitOperatingSystem;
            // On a 64-bit OS the results are read from the 32-bit view under Wow6432Node, because
            // GetRegString and GetRegDWORD open the default view.
            PELRAVELComm_key = (!IsX64) ? "Software\\PELRAVEL\\MSICOMM_CC" : "Software\\Wow6432Node\\PELRAVEL\\MSICOMM_CC";
            PELRAVELCmos_key = (!IsX64) ? "Software\\PELRAVEL\\MSICOMM_CC\\CMOS" : "Software\\Wow6432Node\\PELRAVEL\\MSICOMM_CC\\CMOS";
            PELRAVELPci_key = (!IsX64) ? "Software\\PELRAVEL\\MSICOMM_CC\\PCICFG" : "Software\\Wow6432Node\\PELRAVEL\\MSICOMM_CC\\PCICFG";
            PELRAVELMem_key = (!IsX64) ? "Software\\PELRAVEL\\MSICOMM_CC\\MEM" : "Software\\Wow6432Node\\PELRAVEL\\MSICOMM_CC\\MEM";
            PELRAVELMsr_key = (!IsX64) ? "Software\\PELRAVEL\\MSICOMM_CC\\MSR" : "Software\\Wow6432Node\\PELRAVEL\\MSICOMM_CC\\MSR";
            PELRAVELIo_key = (!IsX64) ? "Software\\PELRAVEL\\MSICOMM_CC\\IOByte" : "Software\\Wow6432Node\\PELRAVEL\\MSICOMM_CC\\IOByte";

            read_INI.IniWriteValue("MainBoard", "WhichSMBus", WhichSMBus.ToUpper());
            read_INI.IniWriteValue("MainBoard", "HW_MONITOR2", string.Format("{0:X}", HW_MONITOR2));
            read_INI.IniWriteValue("MainBoard", "HW_MONITOR3", string.Format("{0:X}", HW_MONITOR3));
            // The config file receives "on" only when the value is exactly 1; any other value
            // writes an empty string.
            if (F71889 == 1)
                read_INI.IniWriteValue("MainBoard", "F71889", "on");
            else
                read_INI.IniWriteValue("MainBoard", "F71889", "");

            if (F75388 == 1)
                read_INI.IniWriteValue("MainBoard", "F75388", "on");
            else
                read_INI.IniWriteValue("MainBoard", "F75388", "");

            if (NCT6779D == 1)
                read_INI.IniWriteValue("MainBoard", "NCT6779D", "on");
            else
                read_INI.IniWriteValue("MainBoard", "NCT6779D", "");

            if (NCT7802Y == 1)
                read_INI.IniWriteValue("MainBoard", "NCT7802Y", "on");
            else
                read_INI.IniWriteValue("MainBoard", "NCT7802Y", "");

            if (NCT6683D == 1)
                read_INI.IniWriteValue("MainBoard", "NCT6683D", "on");
            else
                read_INI.IniWriteValue("MainBoard", "NCT6683D", "");

            read_INI.IniWriteValue("SystemInfor", "NBChip", NBChip.ToUpper());
            read_INI.IniWriteValue("SystemInfor", "DimmNum", DDRNum.ToString());
            // The lock is reset here so calls do not wait forever on a flag left set earlier;
            // CheckLock also clears it if it stays set.
            LockRead.Class_Comm = false;
            if (Interlocked.CompareExchange(ref nCheckStarted, 1, 0) == 0)
            {
                Thread ChcekLockThread = new Thread(new ThreadStart(CheckLock));
                ChcekLockThread.IsBackground = true;
                ChcekLockThread.Start();
            }
        }

        ~Class_PELRAVELCommService()
        {
        }

        /// <summary>
        /// Watchdog that never exits. If the Comm lock stays set for more than 12 checks of 250 ms
        /// each (about 3 s), it logs the event and clears the flag. It never clears
        /// LockRead.Class_CPU.
        /// </summary>
        void CheckLock()
        {
            int nLockCount = 0;
            while (true)
            {
                if (LockRead.Class_Comm)
                    nLockCount++;
                else
                    nLockCount = 0;

                // Counting only consecutive checks means a lock that is taken and released often
                // never trips the watchdog.
                if (nLockCount > 12) // 12 * 250ms = 3s, if lock Read.Class_Comm over 3s, it means this function occure fail. For recover issue function fail, this mechanism is added.
                {
                    Class_LogMessage.WriteLog("LockRead.Class_Comm error", false);
                    LockRead.Class_Comm = false;
                    nLockCount = 0;
                }

                Thread.CurrentThread.Join(250);
            }
        }

        /// <summary>
        /// hBaseKey is ignored, so this always reads from LocalMachine. It returns "N/A" when the
        /// key is missing or the read throws, and strDefault when the value is absent.
        /// </summary>
        private string GetRegString(string strKeyName, string strValueName, string strDefault = "", RegistryHive hBaseKey = RegistryHive.LocalMachine, bool bIS64 = false)
        {
            object tmpRegVal = null;
            RegistryKey tmpRegKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, bIS64 ? RegistryView.Registry64 : RegistryView.Default);
            tmpRegKey = tmpRegKey.OpenSubKey(strKeyName);
            if (tmpRegKey != null)
            {
                try
                {
                    tmpRegVal = tmpRegKey.GetValue(strValueName);
                    if (tmpRegVal != null)
                        strDefault = (string)tmpRegVal;
                    tmpRegKey.Close();
                }
                catch (Exception e)
                {
                    strDefault = "N/A";
                    Class_LogMessage.WriteLog("Class_Comm GetRegString " + strValueName + " Fail : " + e.ToString(), true);
                }
            }
            else
            {
                strDefault = "N/A";
            }
            return strDefault;
        }

        /// <summary>
        /// Returns dwDefault when the key or value is missing, or when the value is not a DWORD
        /// (the cast throws and the exception is logged).
        /// </summary>
        private int GetRegDWORD(string strKeyName, string strValueName, int dwDefault = 0, RegistryHive hBaseKey = RegistryHive.LocalMachine, bool bIS64 = false)
        {
            object tmpRegVal = null;
            RegistryKey tmpRegKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, bIS64 ? RegistryView.Registry64 : RegistryView.Default);
            tmpRegKey = tmpRegKey.OpenSubKey(strKeyName);
            if (tmpRegKey != null)
            {
                try
                {
                    tmpRegVal = tmpRegKey.GetValue(strValueName);
                    if (tmpRegVal != null)
                        dwDefault = (int)tmpRegVal;
                    tmpRegKey.Close();
                }
                catch (Exception e)
                {
                    Class_LogMessage.WriteLog("Class_Comm GetRegDWORD " + strValueName + " Fail : " + e.ToString(), true);
                }
            }
            return dwDefault;
        }

        /// <summary>
        /// Board identity items some boards answer in SystemInfor; the values only tell them apart
        /// from the Mainboard items.
        /// </summary>
        public enum SYSTEMINFOR
        {
            MOTHER = 20000,
            MOTHER_VERSION,
            MOTHER_VENDOR,
            MOTHER_VENDOR_VERSION
        }

        public int get_NewBios()
        {
            int dwIndex = 0;
            // Setting the flag in the config file is the only request made; the result is read
            // from the registry with no service call in between.
            read_INI.IniWriteValue("MainBoard", "NewBIOS", "1");        // _Set_HW
            dwIndex = GetRegDWORD(PELRAVELComm_key, "NewBIOS");
            return dwIndex;
        }

        public int get_NewFlag()
        {
            int dwIndex = 0;
            read_INI.IniWriteValue("MainBoard", "NewFlag", "1");        // _Set_HW
            dwIndex = GetRegDWORD(PELRAVELComm_key, "NewFlag");
            return dwIndex;
        }
        
       /// <summary>
       /// Use WM_READ_CMOS command to read BIOS NVRAM.
       /// </summary>
       /// <param name="Index">Index you want to read</param>
       /// <param name="Data">Data address</param>
       /// <returns></returns>
        public int readCMOS(int Index, int Data)
        {
            int dwIndex = 0;
            // Busy-waits in 50 ms steps until the Comm lock is free. Take tests and sets it in one
            // step, so only one thread gets it.
            while (true)
            {
                if (LockRead.Take(ref LockRead.Class_Comm))
                {
                    read_INI.IniWriteValue("readCMOS", "Index", string.Format("{0:X}", Index));        // _Set_HW
                    // The result is stored under the registry value named by Data in hex, so Data
                    // is both the parameter and the key used to read it back.
                    read_INI.IniWriteValue("readCMOS", "Data", string.Format("{0:X}", Data));        // _Set_Data
                    ServiceClient myClaClient = new ServiceClient("MSICOMM_CC");
                    myClaClient.Execute(ServiceCommand.WM_READ_CMOS);//BIOS ECON CMOS 1Byte
                    dwIndex = GetRegDWORD(PELRAVELCmos_key, string.Format("{0:X}", Data));//_Get_HW_Index
                    break;
                }
                else
                    Thread.CurrentThread.Join(50);
            }
            // Every path through the loop ends here, including after break, so the lock is
            // released once the result is read.
            LockRead.Class_Comm = false;
            return dwIndex;
        }

        public void writeCMOS(long Index, long Data, long Result)
        {
            while (true)
            {
                if (LockRead.Take(ref LockRead.Class_Comm))
                {
                    read_INI.IniWriteValue("writeCMOS", "Result", string.Format("{0:X}", Result));        // _Set_Result
                    read_INI.IniWriteValue("writeCMOS", "Data", string.Format("{0:X}", Data));        // _Set_Data
                    read_INI.IniWriteValue("writeCMOS", "Index", string.Format("{0:X}", Index));        // _Set_Data
                    ServiceClient myClaClient = new ServiceClient("MSICOMM_CC");
                    myClaClient.Execute(ServiceCommand.WM_WRITE_CMOS);//BIOS ECON CMOS 1Byte
                    break;
                }
                else
                    Thread.CurrentThread.Join(50);
            }
            LockRead.Class_Comm = false;
        }

        /// <summary>
        /// WM_GET_BIOS: Access specified 4 bytes memory.
        /// </summary>
        /// <param name="address">4 bytes memory's address</param>
        /// <returns></returns>
        public int readMemory(uint address)
        {
            int dwIndex = 0;
            while (true)
            {
                if (LockRead.Take(ref LockRead.Class_Comm))
                {
                    read_INI.IniWriteValue("readMEM", "ADDR", string.Format("{0:X}", address));        // _Set_Address
                    ServiceClient myClaClient = new ServiceClient("MSICOMM_CC");
                    myClaClient.Execute(ServiceCommand.WM_GET_BIOS);//BIOS ECON Memory 4Bytes
                    // The value name is the address in upper-case hex without a 0x prefix, for
                    // example 0xFDAE06A8 becomes "FDAE06A8".
                    dwIndex = GetRegDWORD(PELRAVELMem_key, string.Format("{0:X}", address));//_Get_Result
                    break;
                }
                else
                    Thread.CurrentThread.Join(50);
            }
            LockRead.Class_Comm = false;
            return dwIndex;
        }

        /// <summary>
        /// WM_GET_BIOS:Read CPU MSR register.
        /// </summary>
        /// <param name="ADDR">MSR regiser</param>
        /// <param name="i_ECX">MSR register's high bit(ECXvalue)</param>
        /// <returns></returns>
        public uint readMSR(uint ADDR, ref uint i_ECX)//0x1AD:Turbo Ratio Limit(SandyBridgeOnly),0x603:C3 Residency,0x610:Turbo ratio Limit 2.
        {
            uint iData = 0;
            while (true)
            {
                // MSR calls use a separate lock and service, so an MSR call and a Comm call can
                // run at the same time.
                if (LockRead.Take(ref LockRead.Class_CPU))
                {
                    // No watchdog clears the CPU flag, so it is released even when the request throws.
                    try
                    {
                        read_INI.IniWriteValue("readMSR", "ADDR", string.Format("{0:X}", ADDR));        // _Set_ADDR
                        read_INI.IniWriteValue("readMSR", "REQ", "on");        // _Set_ON
                        ServiceClient myClaClient = new ServiceClient("MSICPU_CC");
                        myClaClient.Execute(ServiceCommand.WM_GET_BIOS);//BIOS ECON MSR 8Bytes
                        // The MSR result is split into two registry values named "<addr>_EAX" and
                        // "<addr>_ECX", for example "1AD_EAX" and "1AD_ECX".
                        iData = (uint)GetRegDWORD(PELRAVELMsr_key, string.Format("{0:X}_EAX", ADDR));//_Get_EAX
                        i_ECX = (uint)GetRegDWORD(PELRAVELMsr_key, string.Format("{0:X}_ECX", ADDR));//_Get_ECX
                    }
                    finally
                    {
                        LockRead.Class_CPU = false;
                    }
                    break;
                }
                else
                    Thread.CurrentThread.Join(50);
            }
            return iData;
        }

        /// <summary>
        /// WM_SET_BIOSC:Get io port data.
        /// </summary>
        /// <param name="iPort">IO port you want to read</param>
        /// <returns></returns>
        public int readIOPort(uint iPort)
        {
            int iData = 0;
            while (true)
            {
                if (LockRead.Take(ref LockRead.Class_Comm))
                {
                    read_INI.IniWriteValue("readIOPort", "PORT", string.Format("{0:X}", iPort));        // _Set_PORT
                    ServiceClient myClaClient = new ServiceClient("MSICOMM_CC");
                    myClaClient.Execute(ServiceCommand.WM_SET_BIOSC);//BIOS ECON Read Port
                    // Byte and DWORD port reads return their results under the same registry value
                    // name, the port number in hex.
                    iData = (int)GetRegDWORD(PELRAVELIo_key, string.Format("{0:X}", iPort));//_Get_PORT
                    break;
                }
                else
                    Thread.CurrentThread.Join(50);
            }
            LockRead.Class_Comm = false;
            return iData;
        }

        /// <summary>
        /// WM_SET_BIOS:Write value to io port.
        /// </summary>
        /// <param name="iPort">IO port you want to write</param>
        /// <param name="iData">Data you want to write</param>
        public void writeIOPort(int iPort, int iData)
        {
            while (true)
            {
                if (LockRead.Take(ref LockRead.Class_Comm))
                {
                    read_INI.IniWriteValue("writeIOPort", "PORT", string.Format("{0:X}", iPort));        // _Set_PORT
                    read_INI.IniWriteValue("writeIOPort", "DATA", string.Format("{0:X}", iData));        // _Set_DATA
                    ServiceClient myClaClient = new ServiceClient("MSICOMM_CC");
                    myClaClient.Execute(ServiceCommand.WM_SET_BIOS);//BIOS ECON Write Port
                    break;
                }
                else
                    Thread.CurrentThread.Join(50);
            }
            LockRead.Class_Comm = false;
        }

        /// <summary>
        /// WM_SET_BIOSG:Get io port's data by DWORD type.
        /// </summary>
        /// <param name="iPort">IO port you want to read by DWORD format</param>
        /// <returns></returns>
        public uint readIOPortByDWORD(uint iPort)
        {
            uint iData = 0;
            while (true)
            {
                if (LockRead.Take(ref LockRead.Class_Comm))
                {
                    read_INI.IniWriteValue("readIOPortByDWORD", "PORT", string.Format("{0:X}", iPort));        // _Set_PORT
                    ServiceClient myClaClient = new ServiceClient("MSICOMM_CC");
                    myClaClient.Execute(ServiceCommand.WM_SET_BIOSG);//BIOS ECON Read DWORD Port
                    iData = (uint)GetRegDWORD(PELRAVELIo_key, string.Format("{0:X}", iPort));//_Get_PORT
                    break;
                }
                else
                    Thread.CurrentThread.Join(50);
            }
            LockRead.Class_Comm = false;
            return iData;
        }

        /// <summary>
        /// WM_SET_BIOSB:Write value to io port by DWORD format.
        /// </summary>
        /// <param name="iPort">IO port you want to write</param>
        /// <param name="iData">Data you want to write</param>
        public void writeIOPortByDWORD(int iPort, uint iData)
        {
            while (true)
            {
                if (LockRead.Take(ref LockRead.Class_Comm))
                {
                    read_INI.IniWriteValue("writeIOPortByDWORD", "PORT", string.Format("{0:X}", iPort));        // _Set_PORT
                    read_INI.IniWriteValue("writeIOPortByDWORD", "DATA", string.Format("{0:X}", iData));        // _Set_DATA
                    ServiceClient myClaClient = new ServiceClient("MSICOMM_CC");
                    myClaClient.Execute(ServiceCommand.WM_SET_BIOSB);//BIOS ECON Write DWORD Port
                    break;
                }
                else
                    Thread.CurrentThread.Join(50);
            }

            LockRead.Class_Comm = false;
        }

        /// <summary>
        /// WM_STOP_SERVICE_MSG:Write data to CPU MSR register.
        /// </summary>
        /// <param name="ADDR">MSR register you want to write</param>
        /// <param name="EAX">MSR's low bit need to write</param>
        /// <param name="EDX">MSR's high bit need to write</param>
        public void writeMSR(uint ADDR, uint EAX, uint EDX)//0x199,0x1A0
        {
            while (true)
            {
                if (LockRead.Take(ref LockRead.Class_CPU))
                {
                    try
                    {
                        read_INI.IniWriteValue("writeMSR", "ADDR", string.Format("{0:X}", ADDR));        // _Set_HW
                        read_INI.IniWriteValue("writeMSR", "EAX", string.Format("{0:X}", EAX));        // _Set_Result
                        read_INI.IniWriteValue("writeMSR", "EDX", string.Format("{0:X}", EDX));        // _Set_Data
                        ServiceClient myClaClient = new ServiceClient("MSICPU_CC");
                        // The same command value is also used by readPCICFG; the service it goes to
                        // (MSICPU_CC here, MSICOMM_CC there) decides the meaning.
                        myClaClient.Execute(ServiceCommand.WM_STOP_SERVICE_MSG);//BIOS ECON MSR 1Byte
                    }
                    finally
                    {
                        LockRead.Class_CPU = false;
                    }
                    break;
                }
                else
                    Thread.CurrentThread.Join(50);
            }
        }

        /// <summary>
        /// WM_RUN_SERVICE_MSG:Write data to PCI config space.
        /// </summary>
        /// <param name="iBus">It's BUS you want, which BUS will you want to read/write.</param>
        /// <param name="iFunc">#Function you want to read/write</param>
        /// <param name="iDev">Device number you want to read/write,0x0=>only support intel series ,0x1 to 0x1F=>only support amd series</param>
        /// <param name="iOffset">Offset address you want to read /write</param>
        /// <param name="iValue">iValue is data you want to write</param>
        /// <param name="bBusNumber">true when iBus is a bus number found at run time rather than bus 0</param>
        public  void writePCICFG(long iBus, long iFunc, long iDev, long iOffset, uint iValue, bool bBusNumber = false)
        {
            while (true)
            {
                if (LockRead.Take(ref LockRead.Class_Comm))
                {
                    read_INI.IniWriteValue("writePCICFG", "BUS", string.Format("{0:X}", iBus));        // _Set_Bus
                    read_INI.IniWriteValue("writePCICFG", "FUNC", string.Format("{0:X}", iFunc));        // _Set_FUNC
                    read_INI.IniWriteValue("writePCICFG", "DEV", string.Format("{0:X}", iDev));        // _Set_Dev
                    read_INI.IniWriteValue("writePCICFG", "OFFSET", string.Format("{0:X}", iOffset));        // _Set_OFFSET1
                    read_INI.IniWriteValue("writePCICFG", "BUSNUM", bBusNumber ? "on" : "");
                    read_INI.IniWriteValue("writePCICFG", "VALUE", string.Format("{0:X}", iValue));        // _Set_VALUE
                    ServiceClient myClaClient = new ServiceClient("MSICOMM_CC");
                    myClaClient.Execute(ServiceCommand.WM_RUN_SERVICE_MSG);//BIOS ECON Write PCI Port
                    break;
                }
                else
                    Thread.CurrentThread.Join(50);
            }
            LockRead.Class_Comm = false;
        }

         /// <summary>
         /// WM_STOP_SERVICE_MSG:Read data from PCI config space.
         /// </summary>
         /// <param name="iBus">It's BUS you want, which BUS will you want to read/write.</param>
         /// <param name="iFunc">#Function you want to read/write</param>
         /// <param name="iDev">Device number you want to read/write,0x0=>only support intel series ,0x1 to 0x1F=>only support amd series</param>
         /// <param name="iOffset">Offset address you want to read /write</param>
         /// <returns></returns>
        public uint readPCICFG(long iBus, long iFunc, long iDev, long iOffset, bool bBusNumber = false)
        {
            uint iData = 0;
            while (true)
            {
                if (LockRead.Take(ref LockRead.Class_Comm))
                {
                    read_INI.IniWriteValue("readPCICFG", "BUS", string.Format("{0:X}", iBus));        // _Set_Bus
                    read_INI.IniWriteValue("readPCICFG", "FUNC", string.Format("{0:X}", iFunc));        // _Set_FUNC
                    read_INI.IniWriteValue("readPCICFG", "DEV", string.Format("{0:X}", iDev));        // _Set_Dev
                    read_INI.IniWriteValue("readPCICFG", "OFFSET", string.Format("{0:X}", iOffset));        // _Set_OFFSET1
                    read_INI.IniWriteValue("readPCICFG", "BUSNUM", bBusNumber ? "on" : "");
                    ServiceClient myClaClient = new ServiceClient("MSICOMM_CC");
                    myClaClient.Execute(ServiceCommand.WM_STOP_SERVICE_MSG);//BIOS ECON Read PCI Port		
                    // The result of every PCI read is stored under one fixed value name, so it has
                    // no relation to the bus, device, function or offset requested.
                    iData = (uint)GetRegDWORD(PELRAVELPci_key, "readPCICFG");//_Read_HW
                    break;
                }
                else
                {
                    Thread.CurrentThread.Join(50);
                }
            }
            LockRead.Class_Comm = false;
          
            return iData;
        }

        /// <summary>
        /// Get GPIO status from its memory-mapped register
        /// </summary>
        /// <param name="gpio"></param>
        /// <returns>GPIO status,true=>pin high,false=>pin low.</returns>
        public bool GetIntelGPIO(GPP_G gpio)
        {
            // The memory address is the base plus the group offset, for example G_0 gives
            // 0xFDAE0000 + 0x6A8 = 0xFDAE06A8.
            uint iIndex = (0xFDAE0000 + (uint)gpio);
            // Only bit 1 of the 32-bit word is tested. A failed registry read returns 0, which
            // reports the pin as low.
            return ((readMemory(iIndex) & 2) >> 1) == 1;
        }
    }
}
