using QUALETRO.Types;

namespace QUALETRO.Device
{
    /// <summary>
    /// Members have no explicit values, so KeepAlive is 0 and each following member is one higher,
    /// up to ResetCounter at 9. Inserting or reordering members changes the integer of every member
    /// after that point, and any stored or transmitted integer form would no longer match. Add new
    /// members at the end.
    /// </summary>
    public enum SyncEventNotificationType
    {
        /// <summary>
        /// Signals to the device that communication between devices is still active. 
        /// Master expects to receive this notification, according to device settings (e.g. 1s)
        /// Slaves send this notification, depending on device settings (e.g. 1s)
        /// MasterTimeout or SlaveTimeout are generated if this notification is not received on time. 
        /// (if a device fails Master, Slaves might disconnect and re-connect)
        /// Master can send this event to Slaves (e.g. to signal when starting a video encode process)
        /// This notifications include meta information of the event that triggered the KeepAlive.
        /// </summary>
        KeepAlive, // (Master and Slave)

        /// <summary>Upon detection of the CtrlInX falling edge, both devices reset their RapidCount to synchronize. At the same time, a Sync Occured signal is dispatched.  </summary>
        SyncOccured, // (Master and Slave)

        /// <summary> Upon detection of the CtrlInX falling edge, either device reset their RapidCount to synchronize, but the Sync Occured signal wasn't received from the other device. Network error.</summary>
        SyncFailed,

        /// <summary>
        /// A slave has been discovered by the Master. 
        /// Send by the Master.
        /// </summary>
        SlaveConnected, // (Master)

        /// <summary>
        /// A slave has timed out (could not reach on the network)
        /// Send by the Master 
        /// </summary>
        SlaveLost, // (Master)

        /// <summary>
        /// The Slave device has successfully synchronized with a Master 
        /// Send by the Slave
        /// </summary>
        ConnectedToMaster, // (Slave)

        /// <summary>
        /// The Slave device has failed to communicate with the Master. 
        /// Send by the Slave
        /// </summary>
        LostConnectionToMaster, // (Slave)


        /// <summary>
        /// The device that monitors the tally sent a notification to indicate that it is now capable of monitoring the tally state.
        /// This method can be called by the local device (the device that handles the startup of the sync group) or the remote device (to indicate it became a Slave).
        /// Monitoring the tally state implies waiting (timeout) for the Rapid UDP packets from the Slave to the Master. 
        /// If the timeout occurs, the Master will change the tally state to indicate this device is not running anymore, but any changes to the analog IO
        /// should be kept persistent on that device. 
        /// This event is used to keep track of the tally state changes made while a device was offline so that once back on line, the device can restore
        /// the state of the tally variables.
        /// </summary>
        ProcessRunning, // (Master and Slave).

        /// <summary>
        /// The device that monitors the tally sent a notification to indicate that it has stopped monitoring the tally state.
        /// This include the rapid UDP messages from the Slave. Any changes to the Analog IO after this event will be kept persistent.
        /// When the device re-start, it should receive a ProcessRunning event to indicate the device is online again, and need to restore
        /// the state of the Analog IO according to the tally state. 
        /// </summary>
        ProcessStopped, // (Master and Slave)


        /// <summary>
        /// The RapidCount was reset by the Master device with an offset of one (as if the first rapid UDP packet was sent).
        /// </summary>
        ResetCounter,
    }

}
