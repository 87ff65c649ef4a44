using CommandCenter.Data;
using Microsoft.AspNetCore.Mvc;
using TallaBex;
using System;
using System.Collections.Concurrent;
using QUALETRO.Types;
using Radzen;

namespace CommandCenter.Services
{
    /// <summary>
    /// Exposes both the time the device currently reports and the pending values the user is
    /// editing; these differ until an apply.
    /// </summary>
    public interface IDeviceTimeService
    {
        public event Action OnChange;

        /// <summary>
        /// True when the device's UTC date is far from this machine's date, for example after a
        /// unit lost its clock.
        /// </summary>
        public bool UtcDeviceDateTooFarFromSystemDate { get; }
        public SystemTime CurrentDateTime { get;  }
        /// <summary>
        /// Difference between the device clock and this machine's clock.
        /// </summary>
        public TimeSpan DeviceOffset { get; }

        public bool CurrentNTPEnable { get; }

        public string CurrentNTPServerAddress { get;  }

        public bool IsDnsCurrentlySet { get; }
        public bool IsDnsSetInSettings { get; }
        public DeviceTimeZone CurrentTimeZone { get; }

        //These are the setting that are set in the settings (not synchronized with the device time as the user modifies them in the advanced settings page)
        public DateTime DateTime { get; set; }
        public string NetworkTimeProtocolServerAddress { get; set; }
        public DeviceTimeZone TimeZone { get; set; }
        public CommandCenter.Data.DateTimeSource DateTimeOperation { get; set; }

        //this is the date of the PC, as long as there is no apply the device doesn't have the respective date.
        public DateTime TimeToSet { get; set; }
    }
}
