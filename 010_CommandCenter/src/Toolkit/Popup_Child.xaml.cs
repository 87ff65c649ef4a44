/*
 * Declares PopIconImage, thirteen icon choices numbered 0 to 12 by default enum ordering, so
 * casting an int in that range selects one member.
 */
using System;
using System.Management;
using System.ServiceProcess;
using System.Windows;
using System.Windows.Controls;

namespace CommandCenter.Toolkit
{
    public enum PopIconImage
    {
        Voltage,      // 0
        Fan,          // 1
        DRAM,         // 2
        Record,       // 3
        Warning,      // 4
        Mobile,       // 5
        Motherboard,  // 6
        CPU,          // 7
        Memory,       // 8
        HWMonitor,    // 9
        LED,          // 10
        SensorControl, // 11
        USB            // 12
    }
}
