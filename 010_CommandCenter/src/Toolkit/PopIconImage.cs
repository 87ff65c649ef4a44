/*
 * Numbers eleven icon kinds consecutively from 0x0000 to 0x000A, so each value equals the member's
 * zero-based position in the list.
 */
using System;
using System.Windows;

namespace CommandCenter.Toolkit
{
    public enum PopIconImage
    {
        Voltage = 0x0000,
        Fan = 0x0001,
        DRAM = 0x0002,
        Record = 0x0003,
        Warning = 0x0004,
        Mobile = 0x0005,
        Motherboard = 0x0006,
        CPU = 0x0007,
        Memory = 0x0008,
        HWMonitor = 0x0009,
        LED = 0x000A,        
    }
}
