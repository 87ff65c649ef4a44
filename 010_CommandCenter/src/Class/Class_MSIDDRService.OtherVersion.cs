/*
 * Reads and writes DDR timing settings by handing requests to the MSIDDR_CC service. A request
 * method writes its parameters into an INI file through read_INI, sends a ServiceClient command,
 * and then reads the service's answer from registry values under HKLM. The constructor picks those
 * registry paths by OS bitness. Every request method except GetDefaultValue first retries every 50
 * ms until TryTakeLock sets the shared LockRead.Class_DDR flag, and clears the flag after its
 * registry reads, so while one request holds the flag the others wait. A background thread started
 * by the first instance clears a flag that stays set for about 3 s. GetRegString and GetRegDWORD
 * turn missing keys, missing values and values of the wrong type into fallback results.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using CommandCenter.Common;
using System.ServiceProcess;
using System.Management;
using System.Threading;


namespace CommandCenter.Class
{
    /// <summary>
    /// Registry paths and the request file belong to each instance. The lock state it coordinates
    /// with (LockRead.Class_DDR, ddrLockSync and sLockThread) is static and shared by every
    /// instance.
    /// </summary>
    class Class_MSIDDRService
    {
        /// <summary>
        /// INI file that each request writes its parameters into before the service command is
        /// sent. Every instance uses the same fixed path.
        /// </summary>
        Class_INI read_INI = null;
        /// <summary>
        /// Set only by GetDefaultValue, which reopens it on every poll.
        /// </summary>
        private RegistryKey pRegKey = null;
        private string sServiceKeyName = "";
        /// <summary>
        /// GetRangeTiming_key and GetRangeItem_key are rebuilt by each matching GetRange case.
        /// Because they are instance fields, they keep the last matched case's paths between calls.
        /// </summary>
        string GetRangeTiming_key = "";
        string GetRangeItem_key = "";
        /// <summary>
        /// Set only for iTiming 81, where it points at the Slot\bDimm key.
        /// </summary>
        string GetRangeDimm_key = "";
        /// <summary>
        /// Base registry path for each request kind. The constructor fills these in and they do not
        /// change afterwards.
        /// </summary>
        string GetRange_key = "";
        string GetValue_key = "";
        string GetValueX79_key = "";
        string GetDDRData_key = "";
        string GetTable_key = "";
        /// <summary>
        /// Full key path of the most recent GetDDRDataSize or GetDDRData read, rebuilt on every
        /// call.
        /// </summary>
        string GetDDRData_addr = "";
        string GetDefaultValue_key = "";

        /// <summary>
        /// True when the NBChip entry of the SystemInfor section, read once at construction,
        /// contains X99.
        /// </summary>
        bool bX99 = false;

        /// <summary>
        /// Monitor for the test-and-set in TryTakeLock and for starting the watchdog once. It is
        /// static, so all instances share it.
        /// </summary>
        private static readonly object ddrLockSync = new object();
        /// <summary>
        /// The single watchdog thread for the process. It is null until the first constructor
        /// starts it.
        /// </summary>
        private static Thread sLockThread = null;

        /// <summary>
        /// Atomic test-and-set of LockRead.Class_DDR: returns true only when this call changed the
        /// flag from false to true, so two callers spinning at the same moment cannot both succeed.
        /// Release is a plain assignment of false at the end of each request method, made outside
        /// ddrLockSync.
        /// </summary>
        private static bool TryTakeLock()
        {
            lock (ddrLockSync)
            {
                if (LockRead.Class_DDR)
                    return false;
                LockRead.Class_DDR = true;
                return true;
            }
        }

        /// <summary>
        /// Builds the registry paths, reads the X99 setting, clears the shared flag and makes sure
        /// the watchdog is running. The paths depend only on Environment.Is64BitOperatingSystem,
        /// not on whether this process itself runs as 64-bit.
        /// </summary>
        public Class_MSIDDRService()
        {
            read_INI = new Class_INI("C:\\PELRAVEL\\Command Center\\MSIDDR.cfg");

            String sPath = AppDomain.CurrentDomain.BaseDirectory;
            bool is64bit = Environment.Is64BitOperatingSystem;
            // On a 32-bit OS the keys sit directly under Software. On a 64-bit OS the same names
            // sit under Software\Wow6432Node.
            if (!is64bit)
            {
                GetRange_key = "Software\\PELRAVEL\\MSIDDR_CC\\GetRange";
                GetValue_key = "Software\\PELRAVEL\\MSIDDR_CC\\GetValue";
                GetValueX79_key = "Software\\PELRAVEL\\MSIDDR_CC\\GetValueX79";
                GetDDRData_key = "Software\\PELRAVEL\\MSIDDR_CC\\GetDDRData";
                GetTable_key = "Software\\PELRAVEL\\MSIDDR_CC\\GetTimingTable";
                GetDefaultValue_key = "Software\\PELRAVEL\\MSIDDR_CC\\GetDefaultValue";
            }
            else
            {
                GetRange_key ="Software\\Wow6432Node\\PELRAVEL\\MSIDDR_CC\\GetRange";
                GetValue_key = "Software\\Wow6432Node\\PELRAVEL\\MSIDDR_CC\\GetValue";
                GetValueX79_key = "Software\\Wow6432Node\\PELRAVEL\\MSIDDR_CC\\GetValueX79";
                GetDDRData_key = "Software\\Wow6432Node\\PELRAVEL\\MSIDDR_CC\\GetDDRData";
                GetTable_key = "Software\\Wow6432Node\\PELRAVEL\\MSIDDR_CC\\GetTimingTable";
                GetDefaultValue_key = "Software\\Wow6432Node\\PELRAVEL\\MSIDDR_CC\\GetDefaultValue";
            }

            Class_INI PELRAVELComm = new Class_INI("C:\\PELRAVEL\\Command Center\\PELRAVELComm.cfg");
            // IndexOf returns -1 only when X99 does not occur, so any NBChip text containing X99
            // anywhere sets bX99. The flag only affects GetDDRData, which then leaves out tWR,
            // tWTR and tRTP.
            bX99 = (PELRAVELComm.IniReadValue("SystemInfor", "NBChip").IndexOf("X99") != -1);

            // LockRead.Class_DDR is shared, so this clears the flag for all instances, not only
            // for this one.
            LockRead.Class_DDR = false;
            
            // One background watchdog is started by the first instance and loops until the process exits.
            lock (ddrLockSync)
            {
                // The null check runs under ddrLockSync, so instances constructed at the same time
                // on different threads still start only one watchdog.
                if (sLockThread == null)
                {
                    Thread lockThread = new Thread(CheckLock);
                    // A background thread does not keep the process alive, so the endless loop in
                    // CheckLock ends when the process does.
                    lockThread.IsBackground = true;
                    lockThread.Start();
                    sLockThread = lockThread;
                }
            }

        }
        ~Class_MSIDDRService()
        {
        }


        /// <summary>
        /// Watchdog loop. It samples LockRead.Class_DDR every 250 ms and counts consecutive samples
        /// that find the flag set. When a hold lasts too long, it clears the flag, which lets
        /// requests spinning in TryTakeLock go ahead.
        /// </summary>
        void CheckLock()
        {
            int count = 0;
            while (true)
            {
                // A single clear sample resets the count. The count cannot tell one long hold from
                // back-to-back holds by different requests that happen to be set at every sample.
                if (LockRead.Class_DDR)
                    count++;
                else
                    count = 0;

                // count > 12 needs 13 set samples in a row. The first comes at time 0 and the
                // thirteenth about 12 × 250 = 3000 ms later, so a flag held for roughly 3 s or
                // more is logged and cleared.
                if (count > 12)
                {
                    Class_LogMessage.WriteLog("LockRead.Class_DDR error", false);
                    LockRead.Class_DDR = false;
                    count = 0;
                }

                // A thread that joins itself can never see itself finish, so Join(250) simply
                // waits 250 ms and returns false. The same idiom with 50 or 100 ms is the retry
                // delay in the request methods.
                System.Threading.Thread.CurrentThread.Join(250);
            }
        }

        /// <summary>
        /// Returns the string value strValueName under HKLM\strKeyName. It opens the 32-bit
        /// registry view unless bIS64 is true, and no call in this class passes true. The result is
        /// the value's text when present, strDefault when the key exists but the value does not,
        /// and N/A when the key is missing or the read throws.
        /// </summary>
        string GetRegString(string strKeyName, string strValueName,
            string strDefault = "", RegistryHive hBaseKey = RegistryHive.LocalMachine, bool bIS64 = false)
        {

            object o = null;
            
            RegistryKey key = null;
            // OpenSubKey returns null for a missing subkey; the else branch below turns that case
            // into N/A.
            key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, (bIS64 ? RegistryView.Registry64 : RegistryView.Registry32)).OpenSubKey(strKeyName);
            
            if (key != null)
            {
                try
                {
                    o = key.GetValue(strValueName);
                    // The cast throws InvalidCastException for data that is not a string, such as
                    // a REG_DWORD or REG_MULTI_SZ, and control moves to the catch.
                    if (o != null)
                        strDefault = (String)o;

                    key.Close();
                }
                catch (System.Exception ex)
                {
                    // Any failure yields N/A rather than strDefault, so a caller's default is used
                    // only when the key exists and the value is simply absent.
                    strDefault = "N/A";

                    Class_LogMessage.WriteLog(String.Format("Class_DDR GetRegString {0} Fail : {1}", strValueName, ex.ToString()), true);
                }
            }
            else
            {
                strDefault = "N/A";
            }

            return strDefault;
        }


        /// <summary>
        /// Same lookup as GetRegString, for a 32-bit integer and also in the 32-bit view. A missing
        /// key, a missing value and a failed read all yield dwDefault. There is no N/A equivalent,
        /// so with a default of 0 a caller cannot tell a stored 0 from an absent value.
        /// </summary>
        int GetRegDWORD(string strKeyName, string strValueName, int dwDefault = 0,
            RegistryHive hBaseKey = RegistryHive.LocalMachine, bool bIS64 = false)
        {

            object o = null;
            
            RegistryKey key = null;
            key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, (bIS64 ? RegistryView.Registry64 : RegistryView.Registry32)).OpenSubKey(strKeyName);
            
            if (key != null)
            {
                try
                {
                    o = key.GetValue(strValueName);

                    // Unboxing needs a boxed Int32, which is what a REG_DWORD reads back as. A
                    // REG_SZ or REG_QWORD throws, is logged, and dwDefault is returned unchanged.
                    // REG_DWORD data above 0x7FFFFFFF arrives as a negative int.
                    if (o != null)
                        dwDefault = (int)o;

                    key.Close();
                }
                catch (System.Exception ex)
                {
                    Class_LogMessage.WriteLog(String.Format("Class_DDR GetRegDWORD {0} Fail : {1}", strValueName, ex.ToString()), true);
                }
            }

            return dwDefault;
        }

        /// <summary>
        /// Splits off the text before the first semicolon. For mName "12;34;" it returns "12" and
        /// leaves mName as "34;", and for ";5" it returns an empty string. With no semicolon,
        /// IndexOf gives -1 and Substring(0, -1) throws ArgumentOutOfRangeException.
        /// </summary>
        string GetFirstString(ref string mName)
        {
            int Length = mName.IndexOf(";");
            string bSource;

            bSource = mName.Substring(0, mName.IndexOf(";"));
            mName = mName.Remove(0, Length + 1);

            return bSource;

        }

        /// <summary>
        /// Asks the service to build the timing table for one slave address, then returns the
        /// TableSize DWORD from GetTable_key\&lt;address in hex&gt;. It waits for the shared flag
        /// with no time limit. Addresses outside the first case list skip the service and return 0,
        /// and so does a missing key or value.
        /// </summary>
        public int GetDDRDataSize(byte DDRSlaveAddress)
        {
            int count = 0;

            while (true)
            {
                if (TryTakeLock())
                {
                    switch (DDRSlaveAddress)
                    {
                        case 0x00:
                        case 0x01:
                        case 0x02:
                        case 0x03: 
                        case 0x04:
                        case 0x05:
                        case 0x06:
                        case 0x07:
                        case 0x08:
                        case 0x0A:
                        case 0x0C:
                        case 0x0E:                        
                        case 0xa0:
                        case 0xa2:
                        case 0xa4:
                        case 0xa6:                        
                        case 0xa8:
                        case 0xaa:
                        case 0xac:
                        case 0xae:

                            // {0:X} gives uppercase hex without padding, so 0x05 becomes "5" and
                            // 0xA2 becomes "A2". The same text names the registry subkey read
                            // below, so the two must keep the same format.
                            read_INI.IniWriteValue("GetDDRData", "addr", String.Format("{0:X}", DDRSlaveAddress));


                            //Call To MSIDDR Service
                            ServiceClient sc4 = new ServiceClient("MSIDDR_CC");
                            // Execute passes only the command, so the address reaches the service
                            // through the INI entry written just before. The registry is read
                            // right after Execute returns, with no extra wait or polling.
                            sc4.Execute(ServiceCommand.WM_READ_CMOS);

                            // Example: address 0xA2 reads TableSize from GetTable_key\A2.
                            GetDDRData_addr = GetTable_key + String.Format("\\{0:X}", DDRSlaveAddress);
                            count = GetRegDWORD(GetDDRData_addr, "TableSize", 0);
                            break;

                         // These addresses, and any others reaching the default case, do nothing:
                         // count stays 0 and the registry is not read.
                         case 0x09:
                        case 0x0B:
                        case 0x0D:
                        case 0xa1:
                        case 0xa3:
                        case 0xa5:
                        case 0xa7:
                        case 0xa9:
                        case 0xab:
                        case 0xad:

                            break;

                        default:

                            break;
                    }
                    // Leaves the while loop. The breaks above only leave the switch.
                    break;
                }
                // The flag is busy, so wait 50 ms and retry. There is no timeout: the loop ends
                // only when TryTakeLock succeeds, which can follow the watchdog clearing a flag
                // that was held for about 3 s.
                System.Threading.Thread.CurrentThread.Join(50);

            }

            // Reached only after TryTakeLock succeeded, so this releases the flag this call set.
            LockRead.Class_DDR = false;

            return count;
        }

        /// <summary>
        /// Returns one timing table as strings from GetTable_key\&lt;hex
        /// address&gt;\Table&lt;iTable&gt;, with iTable written in decimal. With bcreate false the
        /// service is not asked again, and whatever an earlier request left in the registry is read
        /// as it stands, so several tables can be read after one request. Unsupported addresses
        /// return an empty list.
        /// </summary>
        public List<string> GetDDRData(byte DDRSlaveAddress, int iTable, bool bcreate = true)
        {
            List<string> DDRData = new List<string>();
         
            while (true)
            {
                if (TryTakeLock())
                {
                    switch (DDRSlaveAddress)
                    {
                        case 0x00:
                        case 0x01:
                        case 0x02:
                        case 0x03:
                        case 0x04:
                        case 0x05:
                        case 0x06:
                        case 0x07:
                        case 0x08:
                        case 0x0A:
                        case 0x0C:
                        case 0x0E:                        
                        case 0xa0:
                        case 0xa2:
                        case 0xa4:
                        case 0xa6:                        
                        case 0xa8:
                        case 0xaa:
                        case 0xac:
                        case 0xae:

                            if (bcreate)
                            {
                                // Same request as GetDDRDataSize, made only when bcreate is true.
                                read_INI.IniWriteValue("GetDDRData", "addr", String.Format("{0:X}", DDRSlaveAddress));

                                //Call To MSIDDR Service
                                ServiceClient sc4 = new ServiceClient("MSIDDR_CC");
                                sc4.Execute(ServiceCommand.WM_READ_CMOS);
                            }

                            // Example: address 0xA0 with iTable 2 gives GetTable_key\A0\Table2.
                            GetDDRData_addr = GetTable_key + String.Format("\\{0:X}\\Table{1}", DDRSlaveAddress, iTable);

                            // Caption and Frequency come back as N/A when the Table key is
                            // missing, while the DWORD fields below come back as "0".
                            DDRData.Add(GetRegString(GetDDRData_addr, "Caption"));
                            DDRData.Add(GetRegString(GetDDRData_addr, "Frequency"));

                            // Positions are fixed: Caption, Frequency, CASLatency, RAStoCAS,
                            // RASPrecharge, tRAS, tRC, tRFC, tFAW and tRRD, then tWR, tWTR and
                            // tRTP.
                            DDRData.Add(GetRegDWORD(GetDDRData_addr, "CASLatency").ToString());
                            DDRData.Add(GetRegDWORD(GetDDRData_addr, "RAStoCAS").ToString());
                            DDRData.Add(GetRegDWORD(GetDDRData_addr, "RASPrecharge").ToString());

                            DDRData.Add(GetRegDWORD(GetDDRData_addr, "tRAS").ToString());
                            DDRData.Add(GetRegDWORD(GetDDRData_addr, "tRC").ToString());
                            DDRData.Add(GetRegDWORD(GetDDRData_addr, "tRFC").ToString());
                            DDRData.Add(GetRegDWORD(GetDDRData_addr, "tFAW").ToString());
                            DDRData.Add(GetRegDWORD(GetDDRData_addr, "tRRD").ToString());

                            // With bX99 the list ends after tRRD at 10 entries; otherwise it has
                            // 13.
                            if (!bX99)
                            {
                                DDRData.Add(GetRegDWORD(GetDDRData_addr, "tWR").ToString());
                                DDRData.Add(GetRegDWORD(GetDDRData_addr, "tWTR").ToString());
                                DDRData.Add(GetRegDWORD(GetDDRData_addr, "tRTP").ToString());
                            }

                            break;

                        case 0x09:
                        case 0x0B:
                        case 0x0D:
                        case 0xa1:
                        case 0xa3:
                        case 0xa5:
                        case 0xa7:
                        case 0xa9:
                        case 0xab:
                        case 0xad:

                            break;

                        default:

                            break;
                    }
                    break;
                }
                System.Threading.Thread.CurrentThread.Join(50);

            }

            LockRead.Class_DDR = false;

            return DDRData;
        }
        
        /// <summary>
        /// Fills csItem with the choices for one timing, and for iTiming 81 fills bDimm with slot
        /// bytes. iTiming selects both the name written to the request entry and the subkey of
        /// GetRange_key that is read back. Both lists are cleared first, so afterwards they hold
        /// only this call's results, and they stay empty when nothing is found.
        /// </summary>
        public void GetRange(int iTiming, ref List<string> csItem, ref List<byte> bDimm)
        {
            csItem.Clear();
            bDimm.Clear();

            // nMin and iTotal come from the Min and Total values of the chosen key. Both stay 0
            // when the key is missing.
            int nMin = 0, iTotal = 0;
            
            while (true)
            {
                if (TryTakeLock())
                {
                    // Each case writes "<iTiming in hex>;<name>;" to Timing;Name and points
                    // GetRangeTiming_key at <name> and GetRangeItem_key at <name>\csItem. Example:
                    // iTiming 12 writes "C;TRRD;" and reads GetRange_key\TRRD\csItem.
                    switch (iTiming)
                    {

                        case 0:
                            //'Timing;Name' ||Timing=0;Name=Channel;
                            //Get What range data: TCL, TRCD and so on....
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "Channel;");
                            // Most cases wait 30 ms after writing the entry; cases 36 and 56
                            // through 64 do not wait.
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\Channel";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;

                        case 1:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "CommandRate;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\CommandRate";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;

                        case 2:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TCL;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TCL";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 3:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TRCD;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TRCD";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 6:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TRP;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TRP";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 7:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TRAS;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TRAS";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 8:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TRFC;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TRFC";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 9:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TWR;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TWR" ;
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 10:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TWTR;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TWTR";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 11:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TWTR_L;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TWTR_L";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 12:                            
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TRRD;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TRRD" ;
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;                        
                        case 13:                            
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TRRD_L;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TRRD_L" ;
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 14:                            
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TRTP;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TRTP" ;
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;                        
                        case 15:                            
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TFAW;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TFAW" ;
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;                        
                        case 16:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "tWCL;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\tWCL";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;                        
                        case 17:
                            read_INI.IniWriteValue("GetRange", "Timing;Name",  String.Format("{0:X};", iTiming) + "tCWL;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\tCWL";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;                        
                        case 18:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "tCKE;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\tCKE";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 19:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "tRTL;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\tRTL";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;                        
                        case 20:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "tXP;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\tXP";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;                        
                        case 21:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "tREFI;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\tREFI";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;                        
                        case 22:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "tWTP;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\tWTP";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break; 
                        case 23:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "B2B_CAS;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\B2B_CAS";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 24:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "RTL;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\RTL";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;                        
                        case 25:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TDRRDTRD;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TDRRDTRD";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;                        
                        case 26:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TDDRDTRD;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TDDRDTRD";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;  
                        case 27:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TSRRDTWR;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TSRRDTWR";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 28:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TDRRDTWR;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TDRRDTWR";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 29:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TDDRDTWR;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TDDRDTWR";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 30:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TSRWRTRD;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TSRWRTRD";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 31:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TDRWRTRD;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TDRWRTRD";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 32:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TDDWRTRD;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TDDWRTRD";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 33:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TDRWRTWR;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TDRWRTWR";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 34:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TDDWRTWR;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TDDWRTWR";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 35:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TSRRDTRD;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TSRRDTRD";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 36:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TSRWRTWR;");
                            GetRangeTiming_key = GetRange_key + "\\TSRWRTWR";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 37:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TRRDR;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TRRDR";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 38:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TRRDD;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TRRDD";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 39:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TWWDR;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TWWDR";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 40:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TWWDD;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TWWDD";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 41:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TRWDRDD;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TRWDRDD";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 42:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TWRDRDD;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TWRDRDD";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;    
                        case 43:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TRWSR;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TRWSR";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 44:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TRDRD;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TRDRD";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;                            
                        case 45:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TRDRDDR;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TRDRDDR";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break; 
                        case 46:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TRDRDDD;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TRDRDDD";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break; 
                        case 47:
                            read_INI.IniWriteValue("GetRange", "Timing;Name",  String.Format("{0:X};", iTiming) + "TWRWR;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TWRWR";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 48:
                            read_INI.IniWriteValue("GetRange", "Timing;Name",  String.Format("{0:X};", iTiming) + "TWRWRDR;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key +"\\TWRWRDR";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 49:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TWRWRDD;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TWRWRDD";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 50:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TWRRD;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TWRRD";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 51:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TWRRDDR;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TWRRDDR";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 52:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TWRRDDD;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TWRRDDD";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 53:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TRDWR;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TRDWR";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 54:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TRDWRDR;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TRDWRDR";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;                        
                        case 55:
                            read_INI.IniWriteValue("GetRange", "Timing;Name",  String.Format("{0:X};", iTiming) + "TRDWRDD;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TRDWRDD";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;        
                        case 56:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TRRDR_X99;");

                            GetRangeTiming_key = GetRange_key + "\\TRRDR_X99";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                             break;
                        case 57:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TRRDD_X99;");

                            GetRangeTiming_key = GetRange_key + "\\TRRDD_X99";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 58:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TWWDR_X99;");

                            GetRangeTiming_key = GetRange_key + "\\TWWDR_X99";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 59:
                            read_INI.IniWriteValue("GetRange", "Timing;Name",  String.Format("{0:X};", iTiming) + "TWWDD_X99;");

                            GetRangeTiming_key = GetRange_key + "\\TWWDD_X99";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        // Cases 60 to 64 are listed out of numeric order. A switch matches by
                        // value, so each number still maps to its own name.
                        case 62:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TWRDR;");

                            GetRangeTiming_key = GetRange_key + "\\TWRDR";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 60:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TRWDR;");

                            GetRangeTiming_key = GetRange_key + "\\TRWDR";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 61:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TRWDD;");

                            GetRangeTiming_key = GetRange_key + "\\TRWDD";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 64:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TRWSR_X99;");
                            GetRangeTiming_key = GetRange_key + "\\TRWSR_X99";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 63:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TWRDD;");

                            GetRangeTiming_key = GetRange_key + "\\TWRDD";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 65:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TRDRDSG;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TRDRDSG";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 66:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TRDRDDG;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TRDRDDG";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;                        
                        case 67:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TRDRDDR2;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TRDRDDR2";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 68:
                            read_INI.IniWriteValue("GetRange", "Timing;Name",  String.Format("{0:X};", iTiming) + "TRDRDDD2;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TRDRDDD2";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;                        
                        case 69:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TWRWRSG;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TWRWRSG";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;                        
                        case 70:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TWRWRDG;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TWRWRDG";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 71:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TWRWRDR2;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TWRWRDR2";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 72:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TWRWRDD2;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TWRWRDD2";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 77:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TWRRDSG;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TWRRDSG";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;                        
                        case 78:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TWRRDDG;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TWRRDDG";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 79:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TWRRDDR2;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TWRRDDR2";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 80:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TWRRDDD2;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TWRRDDD2";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;                        
                        case 73:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TRDWRSG;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TRDWRSG";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;                        
                        case 74:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TRDWRDG;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TRDWRDG";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 75:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TRDWRDR2;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TRDWRDR2";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;
                        case 76:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "TRDWRDD2;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\TRDWRDD2";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            break;  
                        case 81:
                            read_INI.IniWriteValue("GetRange", "Timing;Name", String.Format("{0:X};", iTiming) + "Slot;");
                            Thread.CurrentThread.Join(30);

                            GetRangeTiming_key = GetRange_key + "\\Slot";
                            GetRangeItem_key = GetRangeTiming_key + "\\csItem";

                            //Call To MSIDDR Service
                            ServiceClient sc = new ServiceClient("MSIDDR_CC");
                            // Slot (81) makes its own service call and fills bDimm here. The code
                            // after the switch skips 81, so csItem stays empty for this case.
                            sc.Execute(ServiceCommand.WM_GET_HOCIP);

                            // Total is read from Slot\csItem, while the bytes come from Slot\bDimm
                            // values named "0" to Total−1.
                            iTotal = GetRegDWORD(GetRangeItem_key, "Total");
                            GetRangeDimm_key = GetRangeTiming_key + "\\bDimm";
                            // The cast keeps only the low byte: a stored 0x1A2 becomes 0xA2, and a
                            // missing value adds 0.
                            for (int ii = 0; ii < iTotal; ii++)
                                bDimm.Add((byte)GetRegDWORD(GetRangeDimm_key, ii.ToString()));

                            break;
                        default:
                            break;
                    }

                    // Channel (0) reads its items as strings from the values "0" to Total−1 of
                    // Channel\csItem. A missing value adds an empty string, and a missing key
                    // gives a Total of 0, leaving csItem empty.
                    if (iTiming == 0)
                    {
                        //Call To MSIDDR Service
                        ServiceClient sc = new ServiceClient("MSIDDR_CC");
                        sc.Execute(ServiceCommand.WM_GET_HOCIP);

                        iTotal = GetRegDWORD(GetRangeItem_key, "Total");
                        for (int ii = 0; ii < iTotal; ii++)
                        {
                            csItem.Add(GetRegString(GetRangeItem_key, ii.ToString()));
                        }
                    }
                    else if (iTiming != 81)
                    {
                        //Call To MSIDDR Service
                        ServiceClient sc = new ServiceClient("MSIDDR_CC");
                        // Every other iTiming sends the command and reads the item key. That
                        // includes values with no case above, for which the key is whatever an
                        // earlier call on this instance set, or empty on the first call.
                        sc.Execute(ServiceCommand.WM_GET_HOCIP);

                        iTotal = GetRegDWORD(GetRangeItem_key, "Total");
                        nMin = GetRegDWORD(GetRangeItem_key, "Min");
                        // The numeric choices are generated, not read. With Auto 1, Min 5 and
                        // Total 4, csItem becomes Auto, 5, 6, 7, 8. An Auto of 0 or a missing Auto
                        // value adds no Auto entry.
                        if (GetRegDWORD(GetRangeItem_key, "Auto") > 0)
                            csItem.Add("Auto");

                        for (int ii = 0; ii < iTotal; ii++)
                            csItem.Add((nMin + ii).ToString());
                    }                    
                    break;
                }
                System.Threading.Thread.CurrentThread.Join(50);

            }
            LockRead.Class_DDR = false;
            // Empties Timing;Name after every call, whichever case ran, once the results are
            // already in the lists.
            read_INI.IniWriteValue("GetRange", "Timing;Name", "");
        }

        /// <summary>
        /// Reads the current value of one timing on one channel. Timing and channel are written in
        /// hex to the GetValue section, the service is sent WM_WRITE_CMOS, and the result is the
        /// value under GetValue_key named by the hex Timing; Timing 12, for example, reads value
        /// "C". The value name carries only the timing, so the channel reaches the service only
        /// through the INI entry. A missing key gives N/A, and a missing value gives an empty
        /// string.
        /// </summary>
        public string GetValue(int Timing, int iChannel)
        {
            String strResult = "";
            while (true)
            {
                if (TryTakeLock())
                {
                    read_INI.IniWriteValue("GetValue", "Timing", String.Format("{0:X}", Timing));
                    read_INI.IniWriteValue("GetValue", "Channel", String.Format("{0:X}", iChannel));

                    //Call To MSIDDR Service
                    ServiceClient sc6 = new ServiceClient("MSIDDR_CC");
                    sc6.Execute(ServiceCommand.WM_WRITE_CMOS);

                    strResult = GetRegString(GetValue_key, String.Format("{0:X}", Timing), "");
                    break;
                }
                System.Threading.Thread.CurrentThread.Join(50);

            }

            LockRead.Class_DDR = false;

            return strResult;
        }

        /// <summary>
        /// Same pattern as GetValue, using the GetValueX79 section and key and the
        /// WM_STOP_SERVICE_MSG command.
        /// </summary>
        public string GetValueX79(int Timing, int ChannelX79)
        {
            String strResult = "";
            while (true)
            {
                if (TryTakeLock())
                {
                    read_INI.IniWriteValue("GetValueX79", "Timing", String.Format("{0:X}", Timing));
                    read_INI.IniWriteValue("GetValueX79", "Channel", String.Format("{0:X}", ChannelX79));

                    //Call To MSIDDR Service
                    ServiceClient sc6 = new ServiceClient("MSIDDR_CC");
                    sc6.Execute(ServiceCommand.WM_STOP_SERVICE_MSG);

                    strResult = GetRegString(GetValueX79_key, String.Format("{0:X}", Timing), "");
                    // Only empty or whitespace text becomes "0". N/A from a missing key or a
                    // failed read is returned unchanged.
                    if (String.IsNullOrWhiteSpace(strResult))
                        strResult = "0";
                    break;
                }
                System.Threading.Thread.CurrentThread.Join(50);

            }

            LockRead.Class_DDR = false;

            return strResult;
        }

        /// <summary>
        /// Sends a new value for one timing on one channel. Nothing is read back, so the method
        /// returns as soon as Execute does and reports no outcome.
        /// </summary>
        public void SetValue(int Timing, int value, int iChannel)
        {
            while (true)
            {
                if (TryTakeLock())
                {
                    // Timing and value share one entry in hex, each followed by a semicolon:
                    // Timing 2 with value 15 gives "2;F;". A negative value prints as its 32-bit
                    // two's complement, so -1 becomes FFFFFFFF.
                    read_INI.IniWriteValue("SetValue", "Timing;Value", String.Format("{0:X};{1:X};", Timing, value));
                    read_INI.IniWriteValue("SetValue", "Channel", String.Format("{0:X}", iChannel));

                    //Call To MSIDDR Service
                    ServiceClient sc2 = new ServiceClient("MSIDDR_CC");
                    sc2.Execute(ServiceCommand.WM_RUN_SERVICE_MSG);
                    break;
                }
                System.Threading.Thread.CurrentThread.Join(50);

            }
            LockRead.Class_DDR = false;
        }

        /// <summary>
        /// Fills DefaultValue from GetDefaultValue\&lt;Channel&gt;, with Channel written in
        /// decimal. Unlike the other requests, it neither takes nor checks LockRead.Class_DDR. It
        /// polls every 100 ms and returns once the key exists and the list holds more than one
        /// entry, or once the service was asked and the key still did not appear. The list is
        /// appended to, not cleared, so entries already in it count toward that
        /// test.
        /// </summary>
        public void GetDefaultValue(ref List<string> DefaultValue, int Channel)
        {
            Object RegValue = null;
            String bSource = "";
            //Call To MSIDDR Service
            ServiceClient sc = new ServiceClient("MSIDDR_CC");
            // j counts polls since the last reset. bRequested records that WM_STOP_MSG has been
            // sent, so it goes out at most once per call.
            int j = 0;
            bool bRequested = false;
            do
            {
                // This read uses Registry.LocalMachine with the process's default registry view,
                // unlike GetRegString, which always opens the 32-bit view. The s format has no
                // effect on a string argument, so the path is the key, a backslash and the channel
                // number.
                pRegKey = Registry.LocalMachine.OpenSubKey(String.Format("{0:s}\\{1}", GetDefaultValue_key, Channel));
                if (pRegKey != null)
                {
                    // Reads the 82 values named 0 through 81 in order, adding one entry for each.
                    for (int i = 0; i <= 81; i++)
                    {
                        try
                        {
                            RegValue = pRegKey.GetValue(String.Format("{0}", i));
                            // A missing value adds an empty string, so later entries keep their
                            // positions. A value whose cast to string throws adds nothing, which
                            // shifts every later entry down by one.
                            if (RegValue != null)
                            {
                                bSource = (String)RegValue;
                                DefaultValue.Add(bSource);
                            }
                            else
                                DefaultValue.Add("");
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                    // One pass over an open key normally adds 82 entries, so this test passes on
                    // the first read that finds the key.
                    if (DefaultValue.Count > 1)
                        break;
                }
                else
                {
                    // While the key is absent, WM_STOP_MSG is sent once j reaches 11, after about
                    // 1.1 s. If the key is still absent another 11 polls later, the loop gives up.
                    if (j > 10)
                    {
                        if (bRequested)
                            break;
                        bRequested = true;
                        sc.Execute(ServiceCommand.WM_STOP_MSG);
                        j = 0;
                    }
                }
                // Polls every 100 ms. j grows on every pass but is tested only while the key is
                // missing.
                System.Threading.Thread.CurrentThread.Join(100);
                j++;

            } while (true);


        }

    }
}
