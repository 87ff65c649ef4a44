/*
 * Exchanges BIOS item requests and results with a background service through a shared
 * configuration file, registry values and service commands. GetBIOS, GetBIOSB and GetBIOSC wait
 * for the service's Create value to read "OK", then write their fields plus REQ "on" to their own
 * section. They poll until REQ is blank again and then collect a result string and a numbered list
 * from the registry. GetTimingValue and the Set and write methods instead take the shared
 * LockRead.Class_BIOSData flag, write their section, send a command through the service client and
 * read any result straight back. The methods that report HasItem blank that entry before each
 * request, so only a fresh "1" from the service counts.
 */
using System;
using System.Collections.Generic;
using CommandCenter.Common;
using Microsoft.Win32;

namespace CommandCenter.Class
{
    public class Class_MSIBIOSDataService
    {      
        [System.Runtime.InteropServices.DllImport("Kernel32.dll")]
        public static extern int WaitForSingleObject(IntPtr hHandle, int dwMilliseconds);

		/// <summary>
		/// One file shared with the service, used as a mailbox: each request kind has its own
		/// section holding its fields and its REQ and HasItem entries.
		/// </summary>
		Class_INI read_INI = null;

		string MSIBIOSData_key = "";
        string MSIBIOSDataGetBIOSC_key;

        ServiceClient cli;

		public Class_MSIBIOSDataService()
		{
			read_INI = new Class_INI("C:\\PELRAVEL\\Command Center\\MSIBIOSData.cfg");

            string exeFolder = AppDomain.CurrentDomain.BaseDirectory;

            bool is64bit = Environment.Is64BitOperatingSystem;

            // On a 64-bit OS the path goes through Wow6432Node, the node holding 32-bit registry
            // entries; the readers below open the default view, so the node name alone steers them
            // there.
            MSIBIOSData_key = !is64bit ? "Software\\PELRAVEL\\MSIBIOSData_CC" : "Software\\Wow6432Node\\PELRAVEL\\MSIBIOSData_CC";
            MSIBIOSDataGetBIOSC_key = !is64bit ? "Software\\PELRAVEL\\MSIBIOSData_CC\\GetBIOSC\\" : "Software\\Wow6432Node\\PELRAVEL\\MSIBIOSData_CC\\GetBIOSC\\";

            // GetTimingValue and the Set and write methods send their commands to the service
            // reached by this name.
            cli = new ServiceClient("MSIDDR_CC");
            // Clears the shared busy flag that GetTimingValue and the Set methods spin on, so
            // creating an instance also frees a flag left set.
            LockRead.Class_BIOSData = false;
        }

		~Class_MSIBIOSDataService()
		{
		}


        /// <summary>
        /// Reads a string value from the LocalMachine hive whatever hBaseKey says. It returns
        /// strDefault when the value is absent, and "N/A" when the key cannot be opened or the
        /// value is not a string, since the cast throws and the failure is logged. Example: a
        /// missing value gives "", a missing key gives "N/A".
        /// </summary>
        string GetRegString(string strKeyName, string strValueName, string strDefault = "",
        RegistryHive hBaseKey = RegistryHive.LocalMachine, bool bIS64 = false)
        {
            object regObject = null;
            RegistryKey mRegistry =
            RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, bIS64 ? RegistryView.Registry64 : RegistryView.Default);

            // OpenSubKey yields null for a path that does not exist, which the check below turns
            // into "N/A".
            mRegistry = mRegistry.OpenSubKey(strKeyName);

            if (null != mRegistry)
            {
                try
                {
                    regObject = mRegistry.GetValue(strValueName);
                    if (null != regObject) strDefault = (string)regObject;
                    mRegistry.Close();
                }
                catch (Exception ex)
                {
                    strDefault = "N/A";
                    Class_LogMessage.WriteLog(String.Format("Class_BIOSData GetRegString {0} Fail : {1}", strValueName, ex.ToString()), true);
                }
            }
            else strDefault = "N/A";

            return strDefault;
        }

        /// <summary>
        /// Same lookup as GetRegString for an integer, but a missing key, a missing value or a
        /// value that is not a boxed int all leave dwDefault, 0 unless given. A REG_QWORD holds a
        /// long, so the cast throws, and only that failure is logged.
        /// </summary>
        int GetRegDWORD(string strKeyName, string strValueName, int dwDefault = 0,
        RegistryHive hBaseKey = RegistryHive.LocalMachine, bool bIS64 = false)
        {
            object regObject = null;
            RegistryKey mRegistry =
            RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, bIS64 ? RegistryView.Registry64 : RegistryView.Default);

            mRegistry = mRegistry.OpenSubKey(strKeyName);

            if (null != mRegistry)
            {
                try
                {
                    regObject = mRegistry.GetValue(strValueName);
                    if (null != regObject) dwDefault = (int)regObject;
                    mRegistry.Close();
                }
                catch (Exception ex)
                {
                    Class_LogMessage.WriteLog(String.Format("Class_BIOSData GetRegDWORD {0} Fail : {1}", strValueName, ex.ToString()), true);
                }
            }

            return dwDefault;
        }

        /// <summary>
        /// Asks a separate control service to stop another service: the name to stop goes into that
        /// control service's own file through a local Class_INI before the stop command is sent,
        /// leaving the read_INI field untouched.
        /// </summary>
        public void ResetBIOSData()
        {
            Class_INI read_INI = new Class_INI("C:\\PELRAVEL\\Command Center\\MSICTL.cfg");
            read_INI.IniWriteValue("StopService", "Name", "MSIDDRData_CC");
            ServiceClient stop_cli = new ServiceClient("MSICTL_CC");
            stop_cli.Execute(ServiceCommand.WM_STOP_SERVICE_MSG);
            // A thread joining itself can never see itself finish, so this just blocks for the 500
            // ms timeout after the stop command.
            System.Threading.Thread.CurrentThread.Join(500);

        }

        /// <summary>
        /// Returns the service's GetBIOS string and fills sTiming with the item's numbered list; on
        /// either timeout it returns "" with sTiming empty. HasItem is false after a claim timeout
        /// and otherwise true only when the section's HasItem entry reads exactly "1".
        /// </summary>
        public string GetBIOS(ref List<string> sTiming, string ItemName, ref bool HasItem)
        {
            sTiming.Clear();
            string ret = "";

			int i = 0;

			// Blanked first so a "1" left by an earlier request cannot be read as this one's
			// answer.
			read_INI.IniWriteValue("PELRAVEL_GetBIOS", "HasItem", "");

			string strRes = "";

			// Claim step. Each pass waits until the service has set "Create" to "OK", then writes
			// the request once REQ or ItemName is blank. After seven "OK" passes with the slot
			// still busy (i > 5), REQ is cleared so a later pass can claim it. Each pass sleeps
			// 100 ms, and this loop ends once the request is written or after seven passes
			// without "OK".
			for (; ; )
            {
				strRes = GetRegString(MSIBIOSData_key, "Create");
                if (strRes == "OK")
                {
					if (string.IsNullOrWhiteSpace(read_INI.IniReadValue("PELRAVEL_GetBIOS", "REQ"))|| string.IsNullOrWhiteSpace(read_INI.IniReadValue("PELRAVEL_GetBIOS", "ItemName")))
                    {
						read_INI.IniWriteValue("PELRAVEL_GetBIOS", "ItemName", ItemName);
						read_INI.IniWriteValue("PELRAVEL_GetBIOS", "REQ", "on");
                        break;
                    }
					else if (i > 5)
					{
						read_INI.IniWriteValue("PELRAVEL_GetBIOS", "REQ", "");
					}
					i++;
				}
                else if (i++ > 5)
                {
                    // Create has not read "OK" for seven polls (about 700 ms), as when the
                    // service is absent: give up with the same empty answer as a reply timeout.
                    HasItem = false;
                    return ret;
                }
                System.Threading.Thread.CurrentThread.Join(100);
            }

			i = 0;

			// Reply step: no command is sent, so REQ going blank is the only sign that the service
			// has answered. Passes with i from 0 to 5 only count; the seventh pass, about 700 ms
			// in, clears REQ itself and leaves ret empty.
			for (; ; )
            {
                System.Threading.Thread.CurrentThread.Join(100);
                if (string.IsNullOrWhiteSpace(read_INI.IniReadValue("PELRAVEL_GetBIOS", "REQ")))
                {
					// May be "N/A" when the key is missing, as GetRegString reports it.
					ret = GetRegString(MSIBIOSData_key, "GetBIOS");
					string item_key = MSIBIOSData_key + "\\GetBIOS\\" + ItemName.Trim();
					// Totle is the entry count and the list values are named by index, so Totle 3
					// reads values "0", "1" and "2". A missing subkey gives 0 and an empty list.
					int j = GetRegDWORD(item_key, "Totle");
					for (int z = 0; z < j; z++)
					{
						try
						{
							sTiming.Add(GetRegString(item_key, z.ToString()));
						}
						catch (Exception)
						{
						}
					}
					break;
                }
                else if (i > 5)
                {
					read_INI.IniWriteValue("PELRAVEL_GetBIOS", "REQ", "");
					break;
				}
				else
				{
					i++;
				}
			}
			// On a reply timeout this still reads the entry, so HasItem reflects whatever it holds
			// at that moment.
			HasItem = read_INI.IniReadValue("PELRAVEL_GetBIOS", "HasItem").Equals("1");
			return ret;
        }

        /// <summary>
        /// Same claim and reply steps as GetBIOS on its own section, with strbefore sent alongside
        /// ItemName and the list read from the GetBIOSB subkey.
        /// </summary>
        public string GetBIOSB(ref List<string> sTiming, string ItemName, string strbefore, ref bool HasItem)
        {
            sTiming.Clear();
            string ret = "";
            int i = 0;

            read_INI.IniWriteValue("PELRAVEL_GetBIOSB", "HasItem", "");

            string strRes = "";

            for (; ; )
            {
                strRes = GetRegString(MSIBIOSData_key, "Create");
                if (strRes == "OK")
                {
                    if (string.IsNullOrWhiteSpace(read_INI.IniReadValue("PELRAVEL_GetBIOSB", "REQ")) || string.IsNullOrWhiteSpace(read_INI.IniReadValue("PELRAVEL_GetBIOSB", "ItemName")))
                    {
                        read_INI.IniWriteValue("PELRAVEL_GetBIOSB", "ItemName", ItemName);
                        read_INI.IniWriteValue("PELRAVEL_GetBIOSB", "strbefore", strbefore);
                        // REQ is written last so ItemName and strbefore are already in the file
                        // when the request is marked ready.
                        read_INI.IniWriteValue("PELRAVEL_GetBIOSB", "REQ", "on");
                        break;
                    }
                    else if (i > 5)
                    {
                        read_INI.IniWriteValue("PELRAVEL_GetBIOSB", "REQ", "");
                    }
                    i++;
                }
                else if (i++ > 5)
                {
                    HasItem = false;
                    return ret;
                }
                System.Threading.Thread.CurrentThread.Join(100);
            }

            i = 0;

            for (; ; )
            {
                System.Threading.Thread.CurrentThread.Join(100);
                if (string.IsNullOrWhiteSpace(read_INI.IniReadValue("PELRAVEL_GetBIOSB", "REQ")))
                {
                    ret = GetRegString(MSIBIOSData_key, "GetBIOSB");
                    string item_key = MSIBIOSData_key + "\\GetBIOSB\\" + ItemName.Trim();
                    int j = GetRegDWORD(item_key, "Totle");
                    for (int z = 0; z < j; z++)
                    {
                        try
                        {
                            sTiming.Add(GetRegString(item_key, z.ToString()));
                        }
                        catch (Exception)
                        {
                        }
                    }
                    break;
                }
                else if (i > 5)
                {
                    read_INI.IniWriteValue("PELRAVEL_GetBIOSB", "REQ", "");
                    break;
                }
                else
                {
                    i++;
                }
            }
            HasItem = read_INI.IniReadValue("PELRAVEL_GetBIOSB", "HasItem").Equals("1");
            return ret;
        }

        /// <summary>
        /// Same two-step exchange as GetBIOS on its own section, but the slot is claimed whenever
        /// REQ is blank, whatever ItemName holds. ItemName is trimmed before writing, matching the
        /// trimmed name used for the subkey read back.
        /// </summary>
        public string GetBIOSC(ref List<string> sTiming, string ItemName,  string Title,ref bool HasItem, string number="", string Question="")
        {
            sTiming.Clear();
            string ret = "";
            int i = 0;

            read_INI.IniWriteValue("PELRAVEL_GetBIOSC", "HasItem", "");

            string strRes = "";

            for (; ; )
            {
                strRes = GetRegString(MSIBIOSData_key, "Create");
                if (strRes == "OK")
                {
                    if (string.IsNullOrWhiteSpace(read_INI.IniReadValue("PELRAVEL_GetBIOSC", "REQ")))
                    {
                        read_INI.IniWriteValue("PELRAVEL_GetBIOSC", "ItemName", ItemName.Trim());
                        read_INI.IniWriteValue("PELRAVEL_GetBIOSC", "Title", Title);
                        read_INI.IniWriteValue("PELRAVEL_GetBIOSC", "number", number);
                        read_INI.IniWriteValue("PELRAVEL_GetBIOSC", "Question", Question);
                        read_INI.IniWriteValue("PELRAVEL_GetBIOSC", "Select", "1");
                        read_INI.IniWriteValue("PELRAVEL_GetBIOSC", "REQ", "on");
                        break;
                    }
                    else if (i > 5)
                    {
                        read_INI.IniWriteValue("PELRAVEL_GetBIOSC", "REQ", "");
                    }
                    i++;
                }
                else if (i++ > 5)
                {
                    HasItem = false;
                    return ret;
                }
                System.Threading.Thread.CurrentThread.Join(100);
            }

            i = 0;

            for (; ; )
            {
                System.Threading.Thread.CurrentThread.Join(100);
                if (string.IsNullOrWhiteSpace(read_INI.IniReadValue("PELRAVEL_GetBIOSC", "REQ")))
                {
                    ret = GetRegString(MSIBIOSData_key, "GetBIOSC");
                    string item_key = MSIBIOSData_key + "\\GetBIOSC\\" + ItemName.Trim();
                    int j = GetRegDWORD(item_key, "Totle");
                    for (int z = 0; z < j; z++)
                    {
                        try
                        {
                            sTiming.Add(GetRegString(item_key, z.ToString()));
                        }
                        catch (Exception)
                        {
                        }
                    }
                    break;
                }
                else if (i > 5)
                {
                    read_INI.IniWriteValue("PELRAVEL_GetBIOSC", "REQ", "");
                    break;
                }
                else
                {
                    i++;
                }
            }
            HasItem = read_INI.IniReadValue("PELRAVEL_GetBIOSC", "HasItem").Equals("1");
            return ret;
        }


        /// <summary>
        /// Returns the GetTiming DWORD after a WM_GET_TIMING_VALUE command, or 0 when Create never
        /// reads "OK" within seven polls or the value is missing. The outer loop spins in 50 ms
        /// steps until the shared flag is free and then holds it for the whole exchange.
        /// </summary>
        public int GetTimingValue(string ItemName, string Title)
        {
            int timing = 0;
            int i = 0;
            string res = "";

            for (; ; )
            {
                if (!LockRead.Class_BIOSData)
                {
                    LockRead.Class_BIOSData = true;
                    for (; ; )
                    {
                        res = GetRegString(MSIBIOSData_key, "Create");
                        if (res == "OK")
                        {
                            read_INI.IniWriteValue("PELRAVEL_GetTiming", "ItemName", ItemName);
                            read_INI.IniWriteValue("PELRAVEL_GetTiming", "Title", Title);
                            read_INI.IniWriteValue("PELRAVEL_GetTiming", "Select", "1");
                            cli.Execute(ServiceCommand.WM_GET_TIMING_VALUE);
                            // Read as soon as Execute returns, with no REQ polling, so the value
                            // is whatever the registry holds at that moment.
                            timing = GetRegDWORD(MSIBIOSData_key, "GetTiming");
                            break;
                        }
                        // As in GetBIOS, seven polls without "OK" give up and return 0.
                        else if (i++ > 5)
                            break;
                        System.Threading.Thread.CurrentThread.Join(100);

                    }
                    break;
                }
                System.Threading.Thread.CurrentThread.Join(50);
            }

            // Released on both the success and the give-up path, since the inner loop only ever
            // breaks out to here.
            LockRead.Class_BIOSData = false;
            return timing;
        }


        /// <summary>
        /// Sends one item write request under the shared flag and returns whether the service
        /// reported the item, read from HasItem right after the command. Unlike the read methods it
        /// does not wait for Create, and Write is sent as "0" unless given.
        /// </summary>
        public bool SetBIOS(string ItemName, string DataStr, string Write="0")
        {
            bool HasItem = false;
            // Blanked before the flag is taken, so an answer from a previous SetBIOS cannot count
            // for this one.
            read_INI.IniWriteValue("PELRAVEL_SetBIOS", "HasItem", "");

			for (; ; )
            {
                if (!LockRead.Class_BIOSData)
                {
                    LockRead.Class_BIOSData = true;


					read_INI.IniWriteValue("PELRAVEL_SetBIOS", "ItemName", ItemName);
					read_INI.IniWriteValue("PELRAVEL_SetBIOS", "DataStr", DataStr);
					read_INI.IniWriteValue("PELRAVEL_SetBIOS", "Write", Write);

					cli.Execute(ServiceCommand.WM_SET_BIOS);
					HasItem = (read_INI.IniReadValue("PELRAVEL_SetBIOS", "HasItem") == "1");

					break;
                }
				System.Threading.Thread.CurrentThread.Join(50);
            }

			LockRead.Class_BIOSData = false;
			return HasItem;
        }

        /// <summary>
        /// Like SetBIOS, with BeforeName added to the request and WM_SET_BIOSB as the command.
        /// </summary>
        public bool SetBIOSB(string ItemName, string DataStr, string BeforeName, string Write = "0")
        {
            bool HasItem = false;

            read_INI.IniWriteValue("PELRAVEL_SetBIOSB", "HasItem", "");

            for (; ; )
            {
                if (!LockRead.Class_BIOSData)
                {
                    LockRead.Class_BIOSData = true;

                    read_INI.IniWriteValue("PELRAVEL_SetBIOSB", "ItemName", ItemName);
                    read_INI.IniWriteValue("PELRAVEL_SetBIOSB", "DataStr", DataStr);
                    read_INI.IniWriteValue("PELRAVEL_SetBIOSB", "BeforeName", BeforeName);
                    read_INI.IniWriteValue("PELRAVEL_SetBIOSB", "Write", Write);


                    cli.Execute(ServiceCommand.WM_SET_BIOSB);
                    HasItem = (read_INI.IniReadValue("PELRAVEL_SetBIOSB", "HasItem") == "1");

                    break;
                }
                System.Threading.Thread.CurrentThread.Join(50);
            }

            LockRead.Class_BIOSData = false;
            return HasItem;
        }

        /// <summary>
        /// Like SetBIOS but returns nothing and also sends Title, number and Question, which
        /// default to "1" here while GetBIOSC defaults them to "".
        /// </summary>
        public void SetBIOSC(string ItemName, string DataStr, string Title,  string number="1", string Question="1")
        {
            for (; ; )
            {
                if (!LockRead.Class_BIOSData)
                {
                    LockRead.Class_BIOSData = true;
                    read_INI.IniWriteValue("PELRAVEL_SetBIOSC", "ItemName", ItemName.Trim());
                    read_INI.IniWriteValue("PELRAVEL_SetBIOSC", "DataStr", DataStr);
                    read_INI.IniWriteValue("PELRAVEL_SetBIOSC", "Title", Title);
                    read_INI.IniWriteValue("PELRAVEL_SetBIOSC", "number", number);
                    read_INI.IniWriteValue("PELRAVEL_SetBIOSC", "Question", Question);
                    read_INI.IniWriteValue("PELRAVEL_SetBIOSC", "Select", "1");
                    cli.Execute(ServiceCommand.WM_SET_BIOSC);
                    break;
                }
                System.Threading.Thread.CurrentThread.Join(50);
            }

            LockRead.Class_BIOSData = false;
        }

        /// <summary>
        /// Same locked write-and-command pattern with ItemName, DataStr and Title, sent as
        /// WM_SET_BIOSG; no result is read back.
        /// </summary>
        public void SetFM2GPU(string ItemName, string DataStr, string Title)
        {
            for (; ; )
            {
                if (!LockRead.Class_BIOSData)
                {
                    LockRead.Class_BIOSData = true;
                    read_INI.IniWriteValue("PELRAVEL_SetFM2GPU", "ItemName", ItemName.Trim());
                    read_INI.IniWriteValue("PELRAVEL_SetFM2GPU", "DataStr", DataStr);
                    read_INI.IniWriteValue("PELRAVEL_SetFM2GPU", "Title", Title);
                    cli.Execute(ServiceCommand.WM_SET_BIOSG);
                    break;
                }
                System.Threading.Thread.CurrentThread.Join(50);
            }

            LockRead.Class_BIOSData = false;
        }

        public void WriteBIOS()
        {
            for (; ; )
            {
                if (!LockRead.Class_BIOSData)
                {
                    LockRead.Class_BIOSData = true;
                    // SetValue returns false while this entry is set, so callers can poll SetValue
                    // to see when the write request has been cleared.
                    read_INI.IniWriteValue("PELRAVEL_Set", "REQ", "on");
                    cli.Execute(ServiceCommand.WM_WRITE_BIOS);
                    break;
                }
                System.Threading.Thread.CurrentThread.Join(50);
            }

            LockRead.Class_BIOSData = false;
        }

        public bool SetValue()
		{
			// True only when both the PELRAVEL_Set and PELRAVEL_WriteBIOS REQ entries are blank,
			// meaning neither write request is pending.
			return (string.IsNullOrWhiteSpace(read_INI.IniReadValue("PELRAVEL_Set", "REQ")) && string.IsNullOrWhiteSpace(read_INI.IniReadValue("PELRAVEL_WriteBIOS", "REQ")));
		}
	}
}
