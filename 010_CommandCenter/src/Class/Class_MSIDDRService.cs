/*
 * Exchanges DDR memory timing and SPD data with a Windows service named MSIDDR_CC through two
 * channels. Request parameters are written into sections of MSIDDR.cfg, the service is sent a
 * command through ServiceClient if it reports Running, and results are then read from registry
 * values under HKLM Software\PELRAVEL\MSIDDR_CC, or under Wow6432Node on a 64-bit OS. The
 * constructor fixes the registry paths once, and two private helpers turn registry values into
 * strings or ints, mapping missing keys to defaults or "N/A". Every public method except
 * GetDefaultValue holds the lock on LockRead.Class_DDR, so one write, command and read sequence
 * finishes before another starts and the shared key fields are not overwritten mid-request.
 * Parameters must be written before the command and the registry read after it; nothing here waits
 * for or checks a reply, so when the service is not running the values read are whatever the
 * registry already held.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Controls.Primitives;
using System.ServiceProcess;
using System.Threading;
using CommandCenter.Common;

namespace CommandCenter.Class
{
    /// <summary>
    /// Implements IDisposable, but disposing only sets a flag; no registry key, file or service
    /// handle held by the class is released by it.
    /// </summary>
    public class Class_MSIDDRService : IDisposable
    {
        /// <summary>
        /// Bound to MSIDDR.cfg in the constructor; every request method writes its parameters
        /// through this object before signalling the service.
        /// </summary>
        private Class_INI read_INI = null;
        /// <summary>
        /// Assigned only by GetDefaultValue, which stores the last subkey it opened here, or null
        /// when that subkey was absent on the last attempt.
        /// </summary>
        private RegistryKey pRegKey = null; 

        /// <summary>
        /// Set by GetRange to GetRange_key plus a timing name, for example "...\GetRange\TCL";
        /// GetRangeItem_key is its "csItem" subkey and GetRangeDimm_key its "bDimm" subkey. As
        /// fields they keep the previous call's values when GetRange gets an iTiming that matches
        /// no case, and start as empty strings.
        /// </summary>
        private string GetRangeTiming_key = "";
        private string GetRangeItem_key = "";
        private string GetRangeDimm_key = "";
        private string GetRange_key = "";
        /// <summary>
        /// The base registry paths below are fixed once in the constructor and only read
        /// afterwards.
        /// </summary>
        private string GetValue_key = "";
        private string GetValueX79_key = "";
        private string GetDDRData_key = "";
        private string GetTable_key = "";
        /// <summary>
        /// Rebuilt on every GetDDRDataSize and GetDDRData call from GetTable_key and the slave
        /// address; it only carries the path within one call.
        /// </summary>
        private string GetDDRData_addr = "";
        private string GetDefaultValue_key = "";
        private string GetDDR4SPD_key = "";
        /// <summary>
        /// Set in the constructor from PELRAVELComm.cfg.
        /// </summary>
        private bool bX99 = false;

        /// <summary>
        /// Guards Dispose(bool), so a second Dispose call does nothing.
        /// </summary>
        private bool isDisposed = false;
        /// <summary>
        /// Empty finalizer; Dispose calls GC.SuppressFinalize, so a disposed instance skips it.
        /// </summary>
        ~Class_MSIDDRService() { }
        public Class_MSIDDRService()
        {
            // 宣告ini檔的路徑
            this.read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSIDDR.cfg");
            string exeName = AppDomain.CurrentDomain.BaseDirectory;
            // is64 reflects the operating system, not the process, so on any 64-bit Windows every
            // path below gets the Wow6432Node segment, the location where the 32-bit registry view
            // is stored under HKLM Software.
            bool is64 = System.Environment.Is64BitOperatingSystem;
	        // Each key is the same relative path with or without Wow6432Node; the helpers open
	        // them in RegistryView.Default unless asked for the 64-bit view.
	        GetRange_key = (is64 == false) ? "Software\\PELRAVEL\\MSIDDR_CC\\GetRange" : "Software\\Wow6432Node\\PELRAVEL\\MSIDDR_CC\\GetRange";
	        GetValue_key = (is64 == false) ? "Software\\PELRAVEL\\MSIDDR_CC\\GetValue" : "Software\\Wow6432Node\\PELRAVEL\\MSIDDR_CC\\GetValue";
	        GetValueX79_key = (is64 == false) ? "Software\\PELRAVEL\\MSIDDR_CC\\GetValueX79" : "Software\\Wow6432Node\\PELRAVEL\\MSIDDR_CC\\GetValueX79";
	        GetDDRData_key = (is64 == false) ? "Software\\PELRAVEL\\MSIDDR_CC\\GetDDRData" : "Software\\Wow6432Node\\PELRAVEL\\MSIDDR_CC\\GetDDRData";
            GetTable_key = (is64 == false) ? "Software\\PELRAVEL\\MSIDDR_CC\\GetTimingTable" : "Software\\Wow6432Node\\PELRAVEL\\MSIDDR_CC\\GetTimingTable";
            GetDefaultValue_key = (is64 == false) ? "Software\\PELRAVEL\\MSIDDR_CC\\GetDefaultValue" : "Software\\Wow6432Node\\PELRAVEL\\MSIDDR_CC\\GetDefaultValue";
            GetDDR4SPD_key = (is64 == false) ? "Software\\PELRAVEL\\MSIDDR_CC\\GetDDR4SPD" : "Software\\Wow6432Node\\PELRAVEL\\MSIDDR_CC\\GetDDR4SPD";
            // A second cfg file, read once here only to learn the chipset.
            Class_INI PELRAVELComm = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\PELRAVELComm.cfg");
            // True when the NBChip entry of the [SystemInfor] section contains "X99" anywhere; the
            // match is case-sensitive, so "Intel X99" gives true and "x99" gives false.
            bX99 = PELRAVELComm.IniReadValue("SystemInfor", "NBChip").IndexOf("X99") == -1 ? false : true;
        }
        //返回某合登錄機碼中的字符串值，如果不能返回指定的默認值。  
        private string GetRegString(string strKeyName, string strValueName, string strDefault = "",RegistryHive hBaseKey = RegistryHive.LocalMachine,bool bIS64 = false)
        {
            object value = null;
            // bIS64 true forces the 64-bit view; false uses the view that matches the running
            // process.
            RegistryView Wow6432Node = (bIS64 == false) ? RegistryView.Default : RegistryView.Registry64;
            RegistryKey OpenBaseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Wow6432Node);
            // OpenSubKey returns null rather than throwing when the path does not exist, which the
            // null check below relies on.
            OpenBaseKey = OpenBaseKey.OpenSubKey(strKeyName);
            if (OpenBaseKey != null)
            {
                try
                {
                    value = OpenBaseKey.GetValue(strValueName);
                    // The cast succeeds for REG_SZ and REG_EXPAND_SZ data; a REG_DWORD comes back
                    // as a boxed int and a REG_MULTI_SZ as string[], and either throws
                    // InvalidCastException into the catch.
                    if (value != null)
                        strDefault = (String)value;
                    OpenBaseKey.Close();
                }
                catch (Exception ex)
                {
                    // Callers therefore see "N/A" both for a missing key and for a value of the
                    // wrong type, and strDefault only when the value name is absent.
                    strDefault = "N/A";
                    Class_LogMessage.WriteLog(string.Format("DDR Service Get Regedit String {0} Fail : {1}", strValueName, ex.ToString()), true);
                 }
            }
            else
                strDefault = "N/A";
            return strDefault;
        }
        /// <summary>
        /// Same lookup as GetRegString but for integers. A missing key or value returns dwDefault,
        /// and since there is no "N/A" here, a stored 0 and a missing value look the same to
        /// callers. The unboxing cast needs REG_DWORD data: a REG_QWORD comes back as long and a
        /// string as string, and both throw, get logged, and leave dwDefault unchanged because the
        /// assignment never ran.
        /// </summary>
        private int GetRegDWORD(string strKeyName, string strValueName, int dwDefault = 0,RegistryHive hBaseKey = RegistryHive.LocalMachine,bool bIS64 = false)
        {
            object value = null;
            RegistryView Wow6432Node = (bIS64 == false) ? RegistryView.Default : RegistryView.Registry64;
            RegistryKey OpenBaseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Wow6432Node);
            OpenBaseKey = OpenBaseKey.OpenSubKey(strKeyName);
            if (OpenBaseKey != null)
            {
                try
                {
                    value = OpenBaseKey.GetValue(strValueName);
                    // Unboxing to int only succeeds when the boxed object is exactly an int.
                    if (value != null)
                        dwDefault = (int)value;
                    OpenBaseKey.Close();
                }
                catch (Exception ex)
                {
                    Class_LogMessage.WriteLog(string.Format("DDR Service Get Regedit DWORD {0} Fail : {1}", strValueName, ex.ToString()), true);
                }
            }
            return dwDefault;
        }
        /// <summary>
        /// Splits off the leading field of a semicolon-delimited string, the same layout used for
        /// the "Timing;Name" entries. Example: "1B;B2B_CAS;" returns "1B" and leaves mName as
        /// "B2B_CAS;". With no ';' in mName, Substring(0, -1) throws, and a null mName throws too;
        /// either way both the result and mName become "0".
        /// </summary>
        private string GetFirstString(ref string mName)
        {
            //get the first string in mName;
            string retStr = "";
            try
            {
                int index = mName.IndexOf(";");
                // The separator position is looked up again here; it equals index, so Remove below
                // drops exactly the returned text plus one separator.
                retStr = mName.Substring(0, mName.IndexOf(";"));
                mName = mName.Remove(0, index + 1);
            }
            catch (Exception e)
            {
                retStr = "0";
                mName = "0";
            }
            return retStr;
        }
        /// <summary>
        /// Asks the service for one DDR4 SPD byte. slave, offset and bank are written as uppercase
        /// hex without a prefix (slave 0xA0 becomes "A0", bank 0 becomes "0"),
        /// WM_WRITE_CONTINUE_REG is sent, and the "ByteRead" DWORD under the GetDDR4SPD key is
        /// returned, 0 when that key or value is missing.
        /// </summary>
        public int DDR4SPDByteRead(int slave,int offset,int bank = 0)
        {
            // The lock keeps the three entries of the [DDR4SPD] section and the registry read
            // together, so another request cannot change slave or offset between the write and the
            // read.
            lock (LockRead.Class_DDR)
            {
                int retInt = 0;
                read_INI.IniWriteValue("DDR4SPD", "slave", string.Format("{0:X}", slave));
                read_INI.IniWriteValue("DDR4SPD", "offset", string.Format("{0:X}", offset));
                read_INI.IniWriteValue("DDR4SPD", "bank", string.Format("{0:X}", bank));

                ServiceClient MSIDDR_CC = new ServiceClient("MSIDDR_CC");
                // When the service is not Running the command is skipped, but the registry is
                // still read, so the result is whatever a previous request left there, or 0.
                if (MSIDDR_CC.status == ServiceControllerStatus.Running)
                    MSIDDR_CC.Execute(ServiceCommand.WM_WRITE_CONTINUE_REG);

                retInt = GetRegDWORD(GetDDR4SPD_key, "ByteRead", 0);
                return retInt;
            }
        }
        /// <summary>
        /// Returns the "TableSize" DWORD the service stores for one slave address. Only 0x00-0x08,
        /// the even values 0x0A-0x0E and the even values 0xA0-0xAE trigger a request; the odd
        /// values listed lower down, and any address in neither list, return 0 without contacting
        /// the service.
        /// </summary>
        public int GetDDRDataSize(byte DDRSlaveAddress)
        {
            lock (LockRead.Class_DDR)
            {
                int retInt = 0;
                switch (DDRSlaveAddress)
                {
                    case 0x0:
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
                    case 0xA0:
                    case 0xA2:
                    case 0xA4:
                    case 0xA6:
                    case 0xA8:
                    case 0xAA:
                    case 0xAC:
                    case 0xAE:
                        // Hex is written without padding: 0x0A becomes "A" and 0xA2 becomes "A2".
                        // The registry subkey read below is formatted the same way, so both sides
                        // use the same spelling.
                        read_INI.IniWriteValue("GetDDRData", "addr", string.Format("{0:X}", DDRSlaveAddress));

                        ServiceClient MSIDDR_CC_1 = new ServiceClient("MSIDDR_CC");
                        if (MSIDDR_CC_1.status == ServiceControllerStatus.Running)
                            MSIDDR_CC_1.Execute(ServiceCommand.WM_READ_CMOS);

                        // For 0xA2 this gives "...\GetTimingTable\A2"; a missing subkey or value
                        // yields 0.
                        GetDDRData_addr = GetTable_key + string.Format("\\{0:X}", DDRSlaveAddress);
                        retInt = GetRegDWORD(GetDDRData_addr, "TableSize", 0);
                        break;
                    // These addresses, and any value with no case at all, skip the request and
                    // return 0.
                    case 0x09:
                    case 0x0B:
                    case 0x0D:
                    case 0xA1:
                    case 0xA3:
                    case 0xA5:
                    case 0xA7:
                    case 0xA9:
                    case 0xAB:
                    case 0xAD:
                        break;
                }
                return retInt;
            }
        }
        /// <summary>
        /// Returns one timing table for a slave address as strings in a fixed order. With bcreate
        /// false the cfg write and the command are skipped and the registry is read as an earlier
        /// call left it, so a caller can request once and then read Table0, Table1 and so on.
        /// Addresses outside the first case list return an empty list.
        /// </summary>
        public List<string> GetDDRData(byte DDRSlaveAddress, int iTable, bool bcreate = true)
        {
            // The lock also protects GetDDRData_addr, which GetDDRDataSize rewrites.
            lock (LockRead.Class_DDR)
            {
                List<String> DDRData = new List<string>();
                switch (DDRSlaveAddress)
                {
                    case 0x0:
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
                    case 0xA0:
                    case 0xA2:
                    case 0xA4:
                    case 0xA6:
                    case 0xA8:
                    case 0xAA:
                    case 0xAC:
                    case 0xAE:
                        // The request is identical to GetDDRDataSize's, so a size query followed
                        // by reads with bcreate false does not repeat the service call.
                        if (bcreate)
                        {
                            read_INI.IniWriteValue("GetDDRData", "addr", string.Format("{0:X}", DDRSlaveAddress));
                            ServiceClient MSIDDR_CC_1 = new ServiceClient("MSIDDR_CC");
                            if (MSIDDR_CC_1.status == ServiceControllerStatus.Running)
                                MSIDDR_CC_1.Execute(ServiceCommand.WM_READ_CMOS);
                        }

                        // For address 0xA0 and iTable 2 the path is
                        // "...\GetTimingTable\A0\Table2"; iTable is formatted in decimal, unlike
                        // the hex address.
                        GetDDRData_addr = GetTable_key + string.Format("\\{0:X}\\Table{1}", DDRSlaveAddress, iTable);

                        // Positions 0 and 1 hold Caption and Frequency as strings, "N/A" when the
                        // table key is missing and "" when only the value is missing; positions
                        // 2-9 hold eight DWORD timings as decimal text, "0" when missing.
                        DDRData.Add(GetRegString(GetDDRData_addr, "Caption", ""));
                        DDRData.Add(GetRegString(GetDDRData_addr, "Frequency", ""));
                        DDRData.Add(GetRegDWORD(GetDDRData_addr, "CASLatency", 0).ToString());
                        DDRData.Add(GetRegDWORD(GetDDRData_addr, "RAStoCAS", 0).ToString());
                        DDRData.Add(GetRegDWORD(GetDDRData_addr, "RASPrecharge", 0).ToString());
                        DDRData.Add(GetRegDWORD(GetDDRData_addr, "tRAS", 0).ToString());
                        DDRData.Add(GetRegDWORD(GetDDRData_addr, "tRC", 0).ToString());
                        DDRData.Add(GetRegDWORD(GetDDRData_addr, "tRFC", 0).ToString());
                        DDRData.Add(GetRegDWORD(GetDDRData_addr, "tFAW", 0).ToString());
                        DDRData.Add(GetRegDWORD(GetDDRData_addr, "tRRD", 0).ToString());
                        // Three more DWORDs are appended at positions 10-12 only when bDDR4 is
                        // false, so the list has 13 entries on non-DDR4 boards and 10 on DDR4
                        // boards; anything indexing by position must handle both lengths.
                        if (MOTHERBOARD_VARIABLE.bDDR4 == false)
                        {
                            DDRData.Add(GetRegDWORD(GetDDRData_addr, "tWR", 0).ToString());
                            DDRData.Add(GetRegDWORD(GetDDRData_addr, "tWTR", 0).ToString());
                            DDRData.Add(GetRegDWORD(GetDDRData_addr, "tRTP", 0).ToString());
                        }
                        break;
                    // These addresses fall through with the empty list.
                    case 0x09:
                    case 0x0B:
                    case 0x0D:
                    case 0xA1:
                    case 0xA3:
                    case 0xA5:
                    case 0xA7:
                    case 0xA9:
                    case 0xAB:
                    case 0xAD:
                        break;
                }
                return DDRData;
            }
        }
        /// <summary>
        /// Fills csItem with the selectable values for one timing and, for iTiming 92 only, fills
        /// bDimm with one byte per slot. Both lists are cleared first, so the caller sees only this
        /// call's results. iTiming picks the name written to the cfg file and the GetRange subkey
        /// that is read back.
        /// </summary>
        public void GetRange(int iTiming, ref List<string> csItem, ref List<byte> bDimm)
        {
            lock (LockRead.Class_DDR)
            {
                // Clearing happens inside the lock and before any request, so an unknown iTiming
                // still empties both lists before reading the previous key.
                csItem.Clear();
                bDimm.Clear();
                // min and total are shared by the Slot branch and the numeric-range branch below.
                int min = 0, total = 0;
                switch (iTiming)
                {
                    case 0:
                        // The entry is "<iTiming in hex>;<name>;": iTiming 0 writes "0;Channel;",
                        // and 27 writes "1B;B2B_CAS;". The same name forms the registry subkey two
                        // lines down.
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "Channel;");
                        // Join with a timeout on the current thread just blocks it for about 30
                        // ms; this pause sits between the cfg write and the command and is taken
                        // while holding the lock.
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\Channel";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 1:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "CommandRate;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\CommandRate";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 2:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TCL;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TCL";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 3:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TRCD;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TRCD";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 4:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TRCDRD;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TRCDRD";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 5:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TRCDWR;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TRCDWR";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 6:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TRP;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TRP";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 7:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TRAS;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TRAS";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 8:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TRFC;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TRFC";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 9:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TWR;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TWR";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 10:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TWTR;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TWTR";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 11:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TWTR_L;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TWTR_L";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 12:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TRRD;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TRRD";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 13:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TRRD_L;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TRRD_L";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 14:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TRTP;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TRTP";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 15:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TFAW;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TFAW";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 16:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "tWCL;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\tWCL";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 17:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "tCWL;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\tCWL";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 18:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "tCKE;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\tCKE";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 21:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "tCCD;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\tCCD";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 22:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "tCCD_L;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\tCCD_L";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 23:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "tCCD_WR;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\tCCD_WR";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 24:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "tCCD_WR_L;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\tCCD_WR_L";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 19:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "tRTL;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\tRTL";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 20:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "tXP;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\tXP";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 25:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "tREFI;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\tREFI";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 26:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "tWTP;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\tWTP";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 27:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "B2B_CAS;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\B2B_CAS";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 28:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "RTL;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\RTL";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 29:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TDRRDTRD;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TDRRDTRD";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 30:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TDDRDTRD;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TDDRDTRD";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 31:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TSRRDTWR;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TSRRDTWR";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 32:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TDRRDTWR;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TDRRDTWR";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 33:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TDDRDTWR;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TDDRDTWR";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 34:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TSRWRTRD;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TSRWRTRD";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 35:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TDRWRTRD;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TDRWRTRD";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 36:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TDDWRTRD;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TDDWRTRD";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 37:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TDRWRTWR;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TDRWRTWR";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 38:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TDDWRTWR;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TDDWRTWR";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 39:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TSRRDTRD;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TSRRDTRD";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 40:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TSRWRTWR;");
                        // Unlike its neighbours, case 40 has no 30 ms pause; the command follows
                        // the cfg write immediately.
                        GetRangeTiming_key = GetRange_key + "\\TSRWRTWR";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 41:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TRRDR;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TRRDR";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 42:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TRRDD;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TRRDD";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 43:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TWWDR;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TWWDR";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 44:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TWWDD;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TWWDD";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 45:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TRWDRDD;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TRWDRDD";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 46:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TWRDRDD;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TWRDRDD";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 47:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TRWSR;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TRWSR";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 48:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TRDRD;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TRDRD";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 49:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TRDRDDR;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TRDRDDR";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 50:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TRDRDDD;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TRDRDDD";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 51:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TRDRDDS;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TRDRDDS";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 52:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TRDRDDS_L;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TRDRDDS_L";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 53:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TWRWR;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TWRWR";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 54:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TWRWRDR;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TWRWRDR";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 55:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TWRWRDD;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TWRWRDD";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 56: 
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TWRWRDS;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TWRWRDS";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 57:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TWRWRDS_L;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TWRWRDS_L";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 58:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TWRRD;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TWRRD";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 59:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TWRRDDR;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TWRRDDR";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 60:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TWRRDDD;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TWRRDDD";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 61:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TWRRDDS;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TWRRDDS";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 62:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TRDWR;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TRDWR";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 63:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TRDWRSR;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TRDWRSR";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 64:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TRDWRDR;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TRDWRDR";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 65:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TRDWRDD;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TRDWRDD";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 66:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TRDWRDS;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TRDWRDS";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 67: 
                        // Cases 67-75 likewise have no pause after the cfg write.
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TRRDR_X99;");
                        GetRangeTiming_key = GetRange_key + "\\TRRDR_X99";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 68: 
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TRRDD_X99;");
                        GetRangeTiming_key = GetRange_key + "\\TRRDD_X99";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 69: 
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TWWDR_X99;");
                        GetRangeTiming_key = GetRange_key + "\\TWWDR_X99";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 70: 
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TWWDD_X99;");
                        GetRangeTiming_key = GetRange_key + "\\TWWDD_X99";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    // The case labels are not in numeric order (73 before 71, 19 and 20 after 24);
                    // C# matches by value, so order has no effect. Every value from 0 to 92 has a
                    // case.
                    case 73:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TWRDR;");
                        GetRangeTiming_key = GetRange_key + "\\TWRDR";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 71:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TRWDR;");
                        GetRangeTiming_key = GetRange_key + "\\TRWDR";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 72:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TRWDD;");
                        GetRangeTiming_key = GetRange_key + "\\TRWDD";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 75:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TRWSR_X99;");
                        GetRangeTiming_key = GetRange_key + "\\TRWSR_X99";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 74:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TWRDD;");
                        GetRangeTiming_key = GetRange_key + "\\TWRDD";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 76:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TRDRDSG;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TRDRDSG";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 77:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TRDRDDG;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TRDRDDG";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 78:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TRDRDDR2;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TRDRDDR2";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 79:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TRDRDDD2;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TRDRDDD2";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 80:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TWRWRSG;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TWRWRSG";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 81:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TWRWRDG;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TWRWRDG";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 82:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TWRWRDR2;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TWRWRDR2";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 83:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TWRWRDD2;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TWRWRDD2";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 88:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TWRRDSG;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TWRRDSG";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 89:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TWRRDDG;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TWRRDDG";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 90:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TWRRDDR2;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TWRRDDR2";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 91:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TWRRDDD2;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TWRRDDD2";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 84:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TRDWRSG;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TRDWRSG";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 85:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TRDWRDG;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TRDWRDG";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 86:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TRDWRDR2;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TRDWRDR2";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 87:
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "TRDWRDD2;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\TRDWRDD2";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        break;
                    case 92:
                        // 92 writes "5C;Slot;". It is the only case that sends the command inside
                        // the switch and fills bDimm; csItem stays empty because both branches
                        // after the switch exclude 92.
                        read_INI.IniWriteValue("GetRange", "Timing;Name", string.Format("{0:X};", iTiming) + "Slot;");
                        Thread.CurrentThread.Join(30);
                        GetRangeTiming_key = GetRange_key + "\\Slot";
                        GetRangeItem_key = GetRangeTiming_key + "\\csItem";
                        ServiceClient MSIDDR_CC = new ServiceClient("MSIDDR_CC");
                        if (MSIDDR_CC.status == ServiceControllerStatus.Running)
                            MSIDDR_CC.Execute(ServiceCommand.WM_GET_HOCIP);

                        // Total under Slot\csItem gives the number of bDimm values, which are
                        // named "0" through Total-1.
                        total = GetRegDWORD(GetRangeItem_key, "Total", 0);

                        GetRangeDimm_key = GetRangeTiming_key + "\\bDimm";
                        // A missing csItem key gives Total 0, so bDimm stays empty.
                        for (int i = 0; i < total; i++)
                            bDimm.Add((byte)GetRegDWORD(GetRangeDimm_key, i.ToString(),0));
                        break;
                }

                // Channel (0) returns a list of stored strings, while every other timing except
                // Slot builds a numeric range from Min and Total.
                if (iTiming == 0)
                {
                    // Each branch sends WM_GET_HOCIP after the switch has written the cfg entry,
                    // then reads the results from the keys the switch set.
                    ServiceClient MSIDDR_CC = new ServiceClient("MSIDDR_CC");
                    if (MSIDDR_CC.status == ServiceControllerStatus.Running)
                        MSIDDR_CC.Execute(ServiceCommand.WM_GET_HOCIP);

                    total = GetRegDWORD(GetRangeItem_key, "Total", 0);
                    for (int i = 0; i < total; i++)
                    {
                        // Items are string values named by their decimal index; a missing one is
                        // added as "". If the csItem key itself is missing, Total reads as 0 and
                        // nothing is added.
                        csItem.Add(GetRegString(GetRangeItem_key, i.ToString(), ""));
                    }
                }
                else if (iTiming != 92)
                {
                    ServiceClient MSIDDR_CC = new ServiceClient("MSIDDR_CC");
                    if (MSIDDR_CC.status == ServiceControllerStatus.Running)
                        MSIDDR_CC.Execute(ServiceCommand.WM_GET_HOCIP);

                    // Min and Total describe a contiguous range. Example: Min 5, Total 3, Auto 1
                    // gives ["Auto", "5", "6", "7"]; Auto 0 or absent omits "Auto"; a missing key
                    // gives an empty list.
                    total = GetRegDWORD(GetRangeItem_key, "Total", 0);
                    min = GetRegDWORD(GetRangeItem_key, "Min", 0);
                    if (GetRegDWORD(GetRangeItem_key, "Auto", 0) > 0)
                        csItem.Add("Auto");
                    for (int i = 0; i < total; i++)
                        csItem.Add((min + i).ToString());
                }
                // After the results are read, the entry is blanked, so between calls the cfg file
                // holds no timing name.
                read_INI.IniWriteValue("GetRange", "Timing;Name", "");
            }
        }
        /// <summary>
        /// Writes Timing and Channel as hex to the [GetValue] section, sends WM_WRITE_CMOS, and
        /// returns the string value under the GetValue key whose name is Timing in hex, for example
        /// "C" for Timing 12. A missing key returns "N/A" and a missing value returns "".
        /// </summary>
        public string GetValue(int Timing, int iChannel)
        {
            lock (LockRead.Class_DDR)
            {
                string retString = "";
                read_INI.IniWriteValue("GetValue", "Timing", string.Format("{0:X}", Timing));
                read_INI.IniWriteValue("GetValue", "Channel", string.Format("{0:X}", iChannel));

                ServiceClient MSIDDR_CC = new ServiceClient("MSIDDR_CC");
                if (MSIDDR_CC.status == ServiceControllerStatus.Running)
                    MSIDDR_CC.Execute(ServiceCommand.WM_WRITE_CMOS);

                // The value name is built in the same hex format as the cfg entry, so the registry
                // name and the request line up.
                retString = GetRegString(GetValue_key, string.Format("{0:X}", Timing), "");
                return retString;
            }
        }
        /// <summary>
        /// Same sequence as GetValue, but with the [GetValueX79] section, the WM_STOP_SERVICE_MSG
        /// command and the GetValueX79 key.
        /// </summary>
        public string GetValueX79(int Timing, int ChannelX79)
        {
            lock (LockRead.Class_DDR)
            {
                string retString = "";
                read_INI.IniWriteValue("GetValueX79", "Timing", string.Format("{0:X}", Timing));
                read_INI.IniWriteValue("GetValueX79", "Channel", string.Format("{0:X}", ChannelX79));

                ServiceClient MSIDDR_CC = new ServiceClient("MSIDDR_CC");
                if (MSIDDR_CC.status == ServiceControllerStatus.Running)
                    MSIDDR_CC.Execute(ServiceCommand.WM_STOP_SERVICE_MSG);

                retString = GetRegString(GetValueX79_key, string.Format("{0:X}", Timing), "");
                // Only an empty or whitespace result becomes "0"; the "N/A" returned for a missing
                // key is not blank, so it passes through unchanged.
                if (string.IsNullOrWhiteSpace(retString))
                    retString = "0";
                return retString;
            }
        }
        /// <summary>
        /// Sends a new value for one timing and reads nothing back. Timing 12 with value 31 writes
        /// "C;1F;" to "Timing;Value"; a negative value is formatted as its two's complement, so -1
        /// becomes "FFFFFFFF". Channel goes into its own entry.
        /// </summary>
        public void SetValue(int Timing, int value, int iChannel)
        {
            lock (LockRead.Class_DDR)
            {
                // Both entries are written before WM_RUN_SERVICE_MSG so the service sees a
                // complete request; if the service is not Running they stay in the cfg file with
                // no command sent.
                read_INI.IniWriteValue("SetValue", "Timing;Value", string.Format("{0:X};{1:X};", Timing, value));
                read_INI.IniWriteValue("SetValue", "Channel", string.Format("{0:X}", iChannel));
                ServiceClient MSIDDR_CC = new ServiceClient("MSIDDR_CC");
                if (MSIDDR_CC.status == ServiceControllerStatus.Running)
                    MSIDDR_CC.Execute(ServiceCommand.WM_RUN_SERVICE_MSG);
            }
        }
        /// <summary>
        /// Takes no lock and sends no request through the cfg file; Channel is used only to pick
        /// the registry subkey. It keeps polling until the key for this channel exists and the
        /// list holds at least two entries, or until a further retry period passes after the
        /// service was asked without the key appearing. Each pass appends to DefaultValue
        /// without clearing it, so a caller should pass an empty list.
        /// </summary>
        public void GetDefaultValue(ref List<string> DefaultValue, int Channel)
        {
            object objRet = null;
            string strRet = "";
            // iRetry counts 100 ms waits since the last request; bRequested records that
            // WM_STOP_MSG has already been sent once.
            int iRetry = 0;
            bool bRequested = false;
            while (true)
            {
                // Unlike the helpers, this opens Registry.LocalMachine in the process's default
                // view with the Wow6432Node-adjusted path. The subkey is Channel in decimal, for
                // example "...\GetDefaultValue\1", while the other methods write channels in hex,
                // so the two spellings differ from Channel 10 upward.
                pRegKey = Registry.LocalMachine.OpenSubKey(string.Format("{0:s}\\{1}", GetDefaultValue_key, Channel));
                if (pRegKey != null)
                {
                    // Value names "0" through "92" give 93 reads per pass, one per GetRange timing
                    // index; a missing value adds "" so positions still match the index.
                    for (int i = 0; i <= 92; i++)
                    {
                        try
                        {
                            objRet = pRegKey.GetValue(string.Format("{0}", i));
                            if (objRet != null)
                            {
                                // A value that is not a string makes this cast throw; the catch
                                // adds nothing for that index, so every later entry moves down one
                                // position.
                                strRet = (String)objRet;
                                DefaultValue.Add(strRet);
                            }
                            else
                                DefaultValue.Add("");
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                    // A present key with readable values adds 93 entries, so the loop normally
                    // ends on the first pass that finds the key.
                    if (DefaultValue.Count > 1)
                        break;
                }
                else if (iRetry > 10)
                {
                    if (bRequested)
                        break;
                    bRequested = true;
                    // The command is sent only if the service reports Running; the retry count
                    // restarts either way.
                    ServiceClient MSIDDR_CC = new ServiceClient("MSIDDR_CC");
                    if (MSIDDR_CC.status == ServiceControllerStatus.Running)
                        MSIDDR_CC.Execute(ServiceCommand.WM_STOP_MSG);
                    iRetry = 0;
                }
                // Blocks the calling thread for about 100 ms between attempts; no lock is held
                // during the wait.
                Thread.CurrentThread.Join(100);
                iRetry++;
            }
        }
        /// <summary>
        /// Neither branch releases anything; the method only marks the instance as disposed so
        /// later calls return at once.
        /// </summary>
        protected virtual void Dispose(bool Diposing)
        {
            if (!this.isDisposed)
            {
                if (Diposing)
                {
                }
                this.isDisposed = true;
            }
        }
        /// <summary>
        /// Calls Dispose(true) and then suppresses the empty finalizer, so the object needs no
        /// finalization pass.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

    }
}
