/*
 * Lets the rest of the program read and write SMBus-style device registers through a separate
 * Windows service rather than directly. Each public operation holds a shared lock and writes its
 * arguments as hexadecimal into its own section of an INI file. It then sends the service a
 * command code that differs per operation, and for reads it takes the result back from a value
 * under a fixed registry key. The INI file and the registry key are the only channel between this
 * class and the service. The lock keeps one call's arguments from being overwritten by another's
 * before the service has acted on them.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.ServiceProcess;
using System.IO.Ports;
using Microsoft.Win32;
using System.Net.Sockets;
using System.Management;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Microsoft.Win32.SafeHandles;
using CommandCenter.Common;
namespace CommandCenter.Class
{
    /// <summary>
    /// Holds no unmanaged resources; IDisposable follows the usual Dispose(bool) pattern so callers
    /// can place it in using blocks.
    /// </summary>
    public class Class_MSISMBService : IDisposable
    { 
        /// <summary>
        /// INI file that carries arguments to the service; created once in the constructor and
        /// shared by every operation.
        /// </summary>
        private Class_INI read_INI = null;

        /// <summary>
        /// Registry subkey under HKEY_LOCAL_MACHINE where the service leaves read results, one
        /// value per operation name.
        /// </summary>
        private string MSISMB_key = "";
        public Class_MSISMBService()
        {
            // The path is plain concatenation onto MOTHERBOARD_VARIABLE.strWindir, with no
            // separator added between them.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSISMB.cfg");
            MSISMB_key = "Software\\PELRAVEL\\MSISMB_CC";
        }

        ~Class_MSISMBService() 
        {
            // The finalizer passes false, so only the disposed flag is set on this path.
            Dispose(false);
        }

        /// <summary>
        /// Returns the named string value, or the given default when the key exists but the value
        /// does not. Returns "N/A" when the key is missing or reading fails, for example when the
        /// stored value is not a string and the cast throws. The lookup starts at
        /// HKEY_LOCAL_MACHINE in the 32-bit view unless bIS64 is set.
        /// </summary>
        private string GetRegString(string strKeyName, string strValueName, string strDefault = "", RegistryHive hBaseKey = RegistryHive.LocalMachine, bool bIS64 = false)
        {
            Object objvalue = null;
            RegistryKey regVersion = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, (bIS64 ? RegistryView.Registry64 : RegistryView.Registry32));
            regVersion = regVersion.OpenSubKey(strKeyName);

            if (regVersion != null)
            {
                try
                {
                    objvalue = regVersion.GetValue(strValueName);
                    if (objvalue != null) strDefault = (string)objvalue;
                    regVersion.Close();
                }
                catch (Exception e)
                {
                    strDefault = "N/A";
                    Class_LogMessage.WriteLog(String.Format("SMB Service Get Regedit String {0} Fail : {1}", strValueName, e.ToString()), true);
                }
            }
            else
            {
                strDefault = "N/A";
            }
            return strDefault;

        }

        /// <summary>
        /// Same lookup as GetRegString but for a DWORD. A missing key, a missing value, or a
        /// non-integer value that makes the cast throw all yield dwDefault, 0 unless given, so
        /// callers cannot tell a zero result from a failed read.
        /// </summary>
        private int GetRegDWORD(string strKeyName, string strValueName, int dwDefault = 0, RegistryHive hBaseKey = RegistryHive.LocalMachine, bool bIS64 = false)
        {
            Object objvalue = null;
            RegistryKey regVersion = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, (bIS64 ? RegistryView.Registry64 : RegistryView.Registry32));
            regVersion = regVersion.OpenSubKey(strKeyName);

            if (regVersion != null)
            {
                try
                {
                    objvalue = regVersion.GetValue(strValueName);
                    if (objvalue != null) dwDefault = (int)objvalue;
                    regVersion.Close();
                }
                catch (Exception e)
                {
                    Class_LogMessage.WriteLog(String.Format("SMB Get Regedit DWORD {0} Fail : {1}", strValueName, e.ToString()), true);
                }
            }
            return dwDefault;
        }

        /// <summary>
        /// Reads follow a fixed order: write the arguments, trigger the service, then read the
        /// registry. The registry read happens even when the service is not running; it then
        /// returns whatever value was last stored there, or 0 if there is none.
        /// </summary>
        public int ByteRead(long slave, long offset)
        {
            lock (LockRead.Class_SMB)
            {
                int value = 0;
                // Arguments are written as uppercase hex with no prefix: slave 80 becomes "50",
                // offset 255 becomes "FF", and -1 as a long becomes sixteen F digits.
                read_INI.IniWriteValue("ByteRead", "slave", String.Format("{0:X}", slave)); 
                read_INI.IniWriteValue("ByteRead", "offset", String.Format("{0:X}", offset));
                ServiceClient service = new ServiceClient("MSISMB_CC");
                // No separate wait or polling follows; the result is read as soon as Execute
                // returns.
                if (service.status == ServiceControllerStatus.Running) service.Execute(ServiceCommand.WM_START_MSG);
                value = GetRegDWORD(MSISMB_key, "ByteRead");
                return value;
            }
        }

        /// <summary>
        /// Reads a span of offsets from one device; the service returns the whole result as a
        /// single registry string, and degree is passed in hex like the other arguments. If the key
        /// is missing or the value is not a string, "N/A" comes back instead.
        /// </summary>
        public string ContinuedByteRead(int slave, int star_offset, int end_offset, int degree = 1)
        {
            lock (LockRead.Class_SMB)
            {                
                string value = "";
                read_INI.IniWriteValue("ContinuedByteRead", "slave", String.Format("{0:X}", slave));
                read_INI.IniWriteValue("ContinuedByteRead", "star_offset", String.Format("{0:X}", star_offset));
                read_INI.IniWriteValue("ContinuedByteRead", "end_offset", String.Format("{0:X}", end_offset));
                read_INI.IniWriteValue("ContinuedByteRead", "degree", String.Format("{0:X}", degree));
                ServiceClient service = new ServiceClient("MSISMB_CC");
                if (service.status == ServiceControllerStatus.Running) service.Execute(ServiceCommand.WM_DISABLE_WIFI);
                value = GetRegString(MSISMB_key, "ContinuedByteRead");
                return value;
            }          
        }

        /// <summary>
        /// Writes only hand their arguments to the service and return; nothing is read back, so a
        /// write made while the service is stopped leaves no trace beyond the INI file.
        /// </summary>
        public void ByteWrite(long slave, long offset, long data)
        {
            lock(LockRead.Class_SMB)
            {
                read_INI.IniWriteValue("ByteWrite", "slave", String.Format("{0:X}", slave));
                read_INI.IniWriteValue("ByteWrite", "offset", String.Format("{0:X}", offset));
                read_INI.IniWriteValue("ByteWrite", "data", String.Format("{0:X}", data));
                ServiceClient service = new ServiceClient("MSISMB_CC");
                if (service.status == ServiceControllerStatus.Running) service.Execute(ServiceCommand.WM_STOP_MSG);
            }
        }

        /// <summary>
        /// Same flow as ByteRead but with its own INI section, command code and result value name;
        /// WordOfBlockRead2 differs only in those three names.
        /// </summary>
        public int WordOfBlockRead(int slave, int offset)
        {
            lock (LockRead.Class_SMB)
            { 
                int value = 0;
                read_INI.IniWriteValue("WordOfBlockRead", "slave", String.Format("{0:X}", slave));
                read_INI.IniWriteValue("WordOfBlockRead", "offset", String.Format("{0:X}", offset));
                ServiceClient service = new ServiceClient("MSISMB_CC");
                if (service.status == ServiceControllerStatus.Running) service.Execute(ServiceCommand.WM_WRITE_CMOS);
                value = GetRegDWORD(MSISMB_key, "WordOfBlockRead");
                return value;
            }
        }

        public int WordOfBlockRead2(int slave, int offset)
        {
            lock (LockRead.Class_SMB)
            {
                int value = 0;
                read_INI.IniWriteValue("WordOfBlockRead2", "slave", String.Format("{0:X}", slave));
                read_INI.IniWriteValue("WordOfBlockRead2", "offset", String.Format("{0:X}", offset));
                ServiceClient service = new ServiceClient("MSISMB_CC");
                if (service.status == ServiceControllerStatus.Running) service.Execute(ServiceCommand.WM_GET_BIOS);
                value = GetRegDWORD(MSISMB_key, "WordOfBlockRead2");
                return value;
            }
        }

        /// <summary>
        /// Write counterpart of the word reads; WordOfBlockWrite2 repeats it with its own section
        /// and command code.
        /// </summary>
        public void WordOfBlockWrite(int slave, int offset, int data)
        {
            lock (LockRead.Class_SMB)
            {
                read_INI.IniWriteValue("WordOfBlockWrite", "slave", String.Format("{0:X}", slave));
                read_INI.IniWriteValue("WordOfBlockWrite", "offset", String.Format("{0:X}", offset));
                read_INI.IniWriteValue("WordOfBlockWrite", "data", String.Format("{0:X}", data));
                ServiceClient service = new ServiceClient("MSISMB_CC");
                if (service.status == ServiceControllerStatus.Running) service.Execute(ServiceCommand.WM_GET_HOCIP);
            }
        }

        public void WordOfBlockWrite2(int slave, int offset, int data)
        {
            lock (LockRead.Class_SMB)
            {
                read_INI.IniWriteValue("WordOfBlockWrite2", "slave", String.Format("{0:X}", slave));
                read_INI.IniWriteValue("WordOfBlockWrite2", "offset", String.Format("{0:X}", offset));
                read_INI.IniWriteValue("WordOfBlockWrite2", "data", String.Format("{0:X}", data));
                ServiceClient service = new ServiceClient("MSISMB_CC");
                if (service.status == ServiceControllerStatus.Running) service.Execute(ServiceCommand.WM_STOP_SERVICE_MSG);
            }
        }
        /// <summary>
        /// Lets Dispose run its body once, so repeated calls do nothing more.
        /// </summary>
        private bool isDisposed = false;
#region IDisposable

        protected virtual void Dispose(bool Diposing)
        {
            if(!isDisposed)
            {
                if(Diposing)
                {
                    
                }
                isDisposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after an explicit Dispose keeps the finalizer from running
            // again on an object already disposed.
            GC.SuppressFinalize(this);
        }

#endregion

    }
}
