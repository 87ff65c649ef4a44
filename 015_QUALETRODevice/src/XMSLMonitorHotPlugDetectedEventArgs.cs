/*
 * Event data for a monitor hot-plug change. It tells whether a monitor is now plugged, which video
 * input port is involved and whether that port is the on-board display port, all set once by the
 * constructor.
 */
using System;
using QUALETRO.Types;

namespace QUALETRO.Device
{
    public class XMSLMonitorHotPlugDetectedEventArgs : EventArgs
    {
        public XMSLMonitorHotPlugDetectedEventArgs(bool isPlugged, UInt32 inputPortIndex, bool isOnBoardDisplayPort)
        {
            IsPlugged = isPlugged;
            // The constructor argument inputPortIndex is stored under the name VideoInPortIndex.
            VideoInPortIndex = inputPortIndex;
            IsOnBoardDisplayPort = isOnBoardDisplayPort;
        }

        public Boolean IsPlugged { get; private set; }

        public UInt32 VideoInPortIndex { get; private set; }

        public Boolean IsOnBoardDisplayPort { get; private set; }
    }
}
