/*
 * Detects on a background thread whether the machine has a physical wireless adapter, by querying
 * WMI network adapters and matching their product names. It stores the result in
 * MOTHERBOARD_VARIABLE.SupportWifi and, for Intel adapters, writes details to a config INI file.
 * The constructor resets the state and starts the scan, and the static bCreateEnd flag turns true
 * when the scan finishes.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Management;
using Microsoft.Win32;

namespace CommandCenter.Class
{
    public class WifiList : IDisposable
    {
        /// <summary>
        /// Static, so shared by every instance: the constructor sets it false and GetWifiList sets
        /// it true as its last step.
        /// </summary>
        internal static bool bCreateEnd = false;

        Class_INI read_INI = null;

        private bool isDisposed = false;

        public WifiList()
        {
            bCreateEnd = false;
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\PELRAVELComm.cfg");
            // Cleared before the scan starts, so an earlier value does not linger until the thread
            // assigns a new one.
            MOTHERBOARD_VARIABLE.SupportWifi = false;
            // The constructor returns before any result exists; readers should wait for
            // bCreateEnd.
            Thread Thread1 = new Thread(this.GetWifiList);
            Thread1.Start();
        }

        ~WifiList()
        {
            Dispose(false);
        }

        private struct Net_List
        {
            private string pnp;
            private string reg;

            public string PNPDeviceID
            {
                set { pnp = value; }
                get { return pnp; }
            }

            public string Reg
            {
                set { reg = value; }
                get { return reg; }
            }
        }

        public void GetWifiList()
        {
            var PhyWifiList = new List<string>();
            var PhyWifiList_status = new List<bool>();
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_NetWorkAdapter");
            foreach (var queryObj in searcher.Get())
            {
                string sNetName = "";
                string sPhysical = "";
                // A missing property makes ToString throw; the exception is swallowed, so the
                // empty defaults stay. If only PhysicalAdapter fails, the adapter is kept but
                // counted as not physical.
                try
                {
                    sNetName = queryObj["ProductName"].ToString();
                    sPhysical = queryObj["PhysicalAdapter"].ToString();
                }
                catch { }

                if (!string.IsNullOrWhiteSpace(sNetName))
                {
                    PhyWifiList.Add(sNetName);
                    // This list runs in parallel with PhyWifiList, sharing the same index.
                    PhyWifiList_status.Add(sPhysical.Equals("True"));
                }
            }

            bool bWLAN = false;
            if (PhyWifiList.Count > 0)
            {
                for (int i = 0; i < PhyWifiList.Count; i++)
                {
                    // For example, a physical "Intel Wireless" adapter passes, while a "Wi-Fi
                    // Virtual" adapter is skipped.
                    if ((PhyWifiList[i].Contains("Wireless") || PhyWifiList[i].Contains("Wi-Fi"))
                        && !PhyWifiList[i].Contains("Virtual") && PhyWifiList_status[i])
                    {
                        if (PhyWifiList[i].Contains("Intel"))
                        {
                            // Under Windows 10, an Intel adapter leaves support false and writes
                            // "on" under the Win10 key.
                            MOTHERBOARD_VARIABLE.SupportWifi = !MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10");
                            read_INI.IniWriteValue("WiFi", "Win10",
                                MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10") ? "on" : "");
                            read_INI.IniWriteValue("WiFi", "Intel", PhyWifiList[i]);
                        }
                        else
                            bWLAN = true;
                    }
                }
            }

            // A non-Intel match forces support true, whatever any Intel adapter set earlier.
            if (bWLAN)
                MOTHERBOARD_VARIABLE.SupportWifi = true;

            bCreateEnd = true;
        }

        /// <summary>
        /// Holds nothing to release; it only marks the instance disposed, once.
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

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
