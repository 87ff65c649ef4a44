/*
 * Decides whether a saved DRAM timing file exists for one channel. It turns the channel number
 * into a suffix and checks for Timing plus that suffix with the .adram extension under strWindir.
 * The mapping is chosen by CPU name first, then by the value SystemInfor(101, 0) returns, then by
 * the TwoDRAMVol flag. It only reads MOTHERBOARD_VARIABLE and sMB and changes nothing.
 */
using System;
using System.IO;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Effects;
using System.Windows.Media.TextFormatting;
using CommandCenter.MB;

namespace CommandCenter.Advanced
{
    public partial class Ad_DRAM : Window, IComponentConnector
    {
        /// <summary>
        /// Returns true only when the file for the resolved suffix exists. An unmatched channel
        /// falls to the default suffix rather than failing.
        /// </summary>
        private bool CheckSetValueFile(int iChannel)
        {
            string str = "";
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
            {
                // For these CPU names, channels are numbered 1 to 4 rather than from 0, so an
                // iChannel of 0 maps to "All".
                switch (iChannel)
                {
                    case 1:
                        {
                            str = "A";
                            break;
                        }
                    case 2:
                        {
                            str = "B";
                            break;
                        }
                    case 3:
                        {
                            str = "C";
                            break;
                        }
                    case 4:
                        {
                            str = "D";
                            break;
                        }
                    default:
                        {
                            str = "All";
                            break;
                        }
                }
            }
            else if (this.sMB.SystemInfor(101, 0) != "X299")
            {
                // This branch is reached when SystemInfor(101, 0) is not "X299". For example,
                // iChannel 1 gives "B", so the file checked is TimingB.adram.
                switch (iChannel)
                {
                    case 0:
                        {
                            str = "A";
                            break;
                        }
                    case 1:
                        {
                            str = "B";
                            break;
                        }
                    default:
                        {
                            str = "AB";
                            break;
                        }
                }
            }
            else if (!MOTHERBOARD_VARIABLE.TwoDRAMVol)
            {
                // On X299 without TwoDRAMVol, channels 0 and 1 map to A and B.
                switch (iChannel)
                {
                    case 0:
                        {
                            str = "A";
                            break;
                        }
                    case 1:
                        {
                            str = "B";
                            break;
                        }
                    default:
                        {
                            str = "All";
                            break;
                        }
                }
            }
            else
            {
                // With TwoDRAMVol set, the same indexes 0 and 1 map to C and D, so they never
                // share a file with the A/B mapping.
                switch (iChannel)
                {
                    case 0:
                        {
                            str = "C";
                            break;
                        }
                    case 1:
                        {
                            str = "D";
                            break;
                        }
                    default:
                        {
                            str = "All";
                            break;
                        }
                }
            }
            // strWindir is joined to the path before formatting, so only the suffix fills {0}.
            return System.IO.File.Exists(string.Format(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\Timing{0}.adram", str));
        }
    }
}
