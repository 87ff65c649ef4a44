/*
 * Event data naming an LCD by InterfaceHardwareID together with a line position. Both values are
 * fixed by the constructor and only the class itself can change them.
 */
using System;
using QUALETRO.Types;

namespace QUALETRO.Device
{
    public class LCDScrollLoopedEventArgs : EventArgs
    {
        public LCDScrollLoopedEventArgs(InterfaceHardwareID lcdID, uint linePosition)
        {
            LCDID = lcdID;
            LinePosition = linePosition;
        }

        public InterfaceHardwareID LCDID { get; private set; }
        public uint LinePosition { get; private set; }
    }
}
