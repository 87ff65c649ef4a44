/*
 * Declares the time synchronization view model: enable and master switches, the count of connected
 * slaves, sync status, last sync time, master address and group name.
 */
using System;

using Newtonsoft.Json;

namespace CommandCenter.ViewModels
{
    public interface ITimeSyncViewModel : IBaseViewModel
    {
        InvalidPropertyForTimeSync InvalidProperties { get; set; }
        bool IsEnabled { get; set; }
        bool IsMaster { get; set; }
        int NoOfSlavesConnected { get; set; }
        bool SyncStatus { get; set; }
        bool IsConnected { get; set; }
        DateTime LastSyncTime { get; set; }
        string MasterIpAddress { get; set; }
        string GroupName { get; set; }
    }
}
