/*
 * Detects Wi-Fi support on a worker thread. The constructor clears
 * MOTHERBOARD_VARIABLE.SupportWifi and starts GetWifiList, which lists network adapters through
 * WMI and may set the flag again, so readers see false until the scan ends. An Intel wireless
 * adapter sets it only when cs_OS lacks "Windows 10"; any other physical wireless adapter sets it
 * regardless.
 */
using System;
using System.Threading;
using System.Security;
using System.Security.Permissions;
using System.Management;
using System.Collections.Generic;
using System.Linq;

namespace CommandCenter.Class
{
    public class WifiList
    {
        private struct Net_List
        {
            private string pnpDeviceID;
            private string reg;
            public string PNPDeviceID { get { return pnpDeviceID; } set { pnpDeviceID = value; } }
            public string Reg { get { return reg; } set { reg = value; } }
        }

        public WifiList()
        {
            MOTHERBOARD_VARIABLE.SupportWifi = false;
            Thread Wifi_Thread = new Thread(new ThreadStart(GetWifiList));
            Wifi_Thread.Start();
        }

        public void GetWifiList()
        {
            List<string> PnpDeviceID = new List<string>();
            List<bool> AdapterTypeId = new List<bool>();
            ManagementObjectSearcher NetworkAdapter = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_NetWorkAdapter");
            // Names and physical flags go into two lists kept in step, so index i in both
            // describes the same adapter.
            foreach (ManagementObject Net in NetworkAdapter.Get())
            {
                string PnpDeviceID_TEMP = "", AdapterTypeId_TEMP = "";
                // When only the PhysicalAdapter read throws, the name is kept and the adapter
                // counts as not physical; when the name read throws, it is dropped below.
                try
                {
                    PnpDeviceID_TEMP = Net["ProductName"].ToString();
                    AdapterTypeId_TEMP = Net["PhysicalAdapter"].ToString();
                }
                catch
                { }

                if (!string.IsNullOrWhiteSpace(PnpDeviceID_TEMP))
                {
                    PnpDeviceID.Add(PnpDeviceID_TEMP);
                    AdapterTypeId.Add(AdapterTypeId_TEMP.Equals("True"));
                }

            }

            bool bIsOtherWifi = false;
            if (PnpDeviceID.Count > 0)
            {
                for (int i = 0; i < PnpDeviceID.Count; i++)
                {
                    if ((PnpDeviceID[i].Contains("Wireless") || PnpDeviceID[i].Contains("Wi-Fi")) && !PnpDeviceID[i].Contains("Virtual") && AdapterTypeId[i])
                    {

                        if (PnpDeviceID[i].Contains("Intel"))
                            MOTHERBOARD_VARIABLE.SupportWifi = !MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10");
                        else
                            bIsOtherWifi = true;
                    }
                }
            }

            // Applied after the loop so a non-Intel match overrides the Intel result: Intel plus
            // another vendor on Windows 10 still gives true.
            if (bIsOtherWifi)
                MOTHERBOARD_VARIABLE.SupportWifi = true;
        }
    }
}
