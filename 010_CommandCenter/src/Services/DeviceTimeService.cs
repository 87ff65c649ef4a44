namespace CommandCenter.Services
{
	using System;
	using System.Collections.Generic;
	using System.Threading;
	using CommandCenter.Data;
	using QUALETRO.Types;
	using TallaBex;

	/// <summary>
	/// Services class for device time settings.
	/// </summary>
	public class DeviceTimeService : IDisposable, IDeviceTimeService
	{
		// List with all time zones
		private static List<DeviceTimeZone> availableTimeZones = new List<DeviceTimeZone>((DeviceTimeZone[])Enum.GetValues(typeof(DeviceTimeZone)));

		private readonly IDeviceService deviceService;
		private readonly ISettingsObserver settingsObserver;

		private SystemTime currentDateTime;
		private bool currentNTPEnable;
		private string currentNTPServerAddress;
		private DeviceTimeZone currentTimeZone;
		private TimeSpan deviceOffset;
		private DateTimeSource dateTimeOperation;
		private DateTime dateTime;
		private string networkTimeProtocolServerAddress;
		private DeviceTimeZone timeZone;
		private bool isDnsCurrentlySet;
		private bool isDnsSetInSettings;
		private bool utcDeviceDateTooFarFromSystemDate;
		private DateTime timeToSet;

		/// <summary>
		/// Initializes a new instance of the <see cref="DeviceTimeService"/> class.
		/// </summary>
		/// <param name="deviceService"> The device service.</param>
		/// <param name="settingsObserver">Object to observe settings.</param>
		public DeviceTimeService(IDeviceService deviceService, ISettingsObserver settingsObserver)
		{
			this.deviceService = deviceService;
			this.settingsObserver = settingsObserver;

			// Context changes refresh the displayed values. A completed settings apply triggers
			// UpdateTime, which pushes the chosen time to the device.
			this.deviceService.ContextChanged += this.UpdateInformation;
			this.deviceService.ApplyResult += this.UpdateTime;
			this.timeToSet = DateTime.Now;

			// Goes through the setter, which notifies settingsObserver. settingsObserver must
			// therefore be non-null here.
			this.DateTimeOperation = DateTimeSource.Current;
		}

		/// <summary>
		/// Event handler for notifying changes.
		/// </summary>
		public event Action OnChange;

		/// <summary>
		/// The value that represents if the delta between the current device date and the system date is greater than 48 hours.
		/// </summary>
		public bool UtcDeviceDateTooFarFromSystemDate
		{
			get
			{
				return this.utcDeviceDateTooFarFromSystemDate;
			}

			private set
			{
	            if (value != this.utcDeviceDateTooFarFromSystemDate)
				{
	                this.utcDeviceDateTooFarFromSystemDate = value;
	                this.OnChange?.Invoke();
				}
			}
		}

		/// <summary>
		/// Gets the current date and time.
		/// </summary>
		public SystemTime CurrentDateTime
		{
			get
			{
				return this.currentDateTime;
			}

			private set
			{
				if (value != this.currentDateTime)
				{
					this.currentDateTime = value;
					this.OnChange?.Invoke();
				}
			}
		}

		/// <summary>
		/// Gets the current device offset.
		/// </summary>
		public TimeSpan DeviceOffset
		{
			get
			{
				return this.deviceOffset;
			}

			private set
			{
				if (value != this.deviceOffset)
				{
					this.deviceOffset = value;
					this.OnChange?.Invoke();
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether ntp server is enable.
		/// </summary>
		public bool CurrentNTPEnable
		{
			get
			{
				return this.currentNTPEnable;
			}

			private set
			{
				if (value != this.currentNTPEnable)
				{
					this.currentNTPEnable = value;
					this.OnChange?.Invoke();
				}
			}
		}

		/// <summary>
		/// Gets the current network time protocol server address.
		/// </summary>
		public string CurrentNTPServerAddress
		{
			get
			{
				return this.currentNTPServerAddress;
			}

			private set
			{
				if (value != this.currentNTPServerAddress)
				{
					this.currentNTPServerAddress = value;
					this.OnChange?.Invoke();
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether dns are set in the ethernet interface
		/// that is currently being used by the device.
		/// </summary>
		public bool IsDnsCurrentlySet
		{
			get
			{
				return this.isDnsCurrentlySet;
			}

			private set
			{
				if (value != this.isDnsCurrentlySet)
				{
					this.isDnsCurrentlySet = value;
					this.OnChange?.Invoke();
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether dns are set in the settings.
		/// </summary>
		public bool IsDnsSetInSettings
		{
			get
			{
				return this.isDnsSetInSettings;
			}

			private set
			{
				if (value != this.isDnsSetInSettings)
				{
					this.isDnsSetInSettings = value;
					this.OnChange?.Invoke();
				}
			}
		}

		/// <summary>
		/// Gets the current time zone.
		/// </summary>
		public DeviceTimeZone CurrentTimeZone
		{
			get
			{
				return this.currentTimeZone;
			}

			private set
			{
				if (value != this.currentTimeZone)
				{
					this.currentTimeZone = value;
					this.OnChange?.Invoke();
				}
			}
		}

		/// <summary>
		/// Gets or sets the current date and time in a device is displayed.
		/// </summary>
		public DateTime DateTime
		{
			get
			{
				return this.dateTime;
			}

			set
			{
				if (value != this.dateTime)
				{
					this.dateTime = value;
					this.OnChange?.Invoke();
				}
			}
		}

		/// <summary>
		/// Gets or sets current date time operation.
		/// </summary>
		public DateTimeSource DateTimeOperation
		{
			get
			{
				return this.dateTimeOperation;
			}

			set
			{
				if (value != this.dateTimeOperation)
				{
					this.dateTimeOperation = value;
					this.settingsObserver.DateTimeSource = value;

					this.settingsObserver?.SettingsChanged();
					this.OnChange?.Invoke();
				}
			}
		}

		/// <summary>
		/// Gets or sets the date and time in a device to be set.
		/// </summary>
		public DateTime TimeToSet
		{
			get
			{
				return this.timeToSet;
			}

			set
			{
				if (this.timeToSet != value)
				{
					this.timeToSet = value;
					this.OnChange?.Invoke();
				}
			}
		}

		/// <summary>
		/// Gets or sets the network time protocol server address.
		/// </summary>
		public string NetworkTimeProtocolServerAddress
		{
			get
			{
				return this.networkTimeProtocolServerAddress;
			}

			set
			{
				if (value != this.networkTimeProtocolServerAddress)
				{
					this.networkTimeProtocolServerAddress = value;
					this.OnChange?.Invoke();
				}
			}
		}

		/// <summary>
		/// Gets or sets the time zone.
		/// </summary>
		public DeviceTimeZone TimeZone
		{
			get
			{
				return this.timeZone;
			}

			set
			{
				if (value != this.timeZone)
				{
					this.timeZone = value;
					this.OnChange?.Invoke();
				}

				// Notifies the observer on every assignment, even when the value is unchanged.
				this.settingsObserver?.SettingsChanged();
			}
		}

		/// <summary>
		/// Update device time service information.
		/// </summary>
		/// <param name="context">Device context info.</param>
		public void UpdateInformation(Context context)
		{
			if (context == null)
			{
				return;
			}

			// Records the local server time at which this context was read.
			this.DateTime = DateTime.Now;
			this.DeviceOffset = context?.General?.UtcOffset ?? TimeSpan.Zero;

			// With no device UTC time, the Unix epoch is used. That makes the 48-hour check below
			// report the device as too far off.
			var utcNow = context?.General?.UtcTime?.DateTime ??
				new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

			// The device's local time is its UTC time plus its offset. For example, 10:00 UTC with
			// a +02:00 offset gives 12:00.
			this.CurrentDateTime = new SystemTime(utcNow + this.DeviceOffset);

			this.CurrentNTPEnable = context?.Settings?.TimeSettings?.NTPServerEnabled ?? false;
			this.CurrentNTPServerAddress = context?.Settings?.TimeSettings?.NTPServerAddress ?? string.Empty;
			this.CurrentTimeZone = context?.Settings?.TimeSettings?.TimeZone ?? default(DeviceTimeZone);

			// Compares the device's UTC time with server UTC. For example, a gap of 49 hours sets
			// the flag and a gap of 47 hours clears it, whichever side is ahead.
			this.UtcDeviceDateTooFarFromSystemDate = Math.Abs((DateTime.UtcNow - utcNow).TotalHours) > 48;

			// The editable NTP address and time zone are reset to the device values, which
			// discards any unsaved edits on every context change.
			this.NetworkTimeProtocolServerAddress = context?.Settings?.TimeSettings?.NTPServerAddress ?? string.Empty;
			this.TimeZone = context?.Settings?.TimeSettings?.TimeZone ?? default(DeviceTimeZone);

			this.UpdateIsDnsCurrentlySet();
			// Settings DNS state is copied from the current state, so the two match right after a
			// context update.
			this.IsDnsSetInSettings = this.IsDnsCurrentlySet;
		}

		/// <summary>
		/// Updates the time and offset.
		/// </summary>
		/// <param name="result">The result.</param>
		/// <param name="context">The context.</param>
		public void UpdateTime(Result result, Context context)
		{
			if (context == null)
			{
				return;
			}

			// Mutates the context passed in by the apply event, using the server's local offset at
			// TimeToSet.
			context.General.UtcOffset = TimeZoneInfo.Local.GetUtcOffset(this.TimeToSet);

			// Subtracts the offset recorded before this apply, not the offset written to the
			// context just above. For example, 12:00 with +02:00 gives 10:00.
			var newTime = new SystemTime(this.TimeToSet - this.deviceOffset);

			if (this.DateTimeOperation == DateTimeSource.System)
			{
				// The call is not awaited, so its result and any failure are ignored. Both System
				// and Specific send the same time, so TimeToSet must already hold the right value.
				this.deviceService.SetDeviceTime(newTime, CancellationToken.None);
			}
			else if (this.DateTimeOperation == DateTimeSource.Specific)
			{
				this.deviceService.SetDeviceTime(newTime, CancellationToken.None);
			}

			// Always goes back to Current after an apply, so a chosen time is sent only once.
			this.DateTimeOperation = DateTimeSource.Current;
		}

		/// <summary>
		/// Dispose the device service.
		/// </summary>
		public void Dispose()
		{
			this.deviceService.ContextChanged -= this.UpdateInformation;
			this.deviceService.ApplyResult -= this.UpdateTime;
		}

		/// <summary>
		/// Update if the dns are set.
		/// </summary>
		private void UpdateIsDnsCurrentlySet()
		{
			var isSet = false;
			if (this.settingsObserver.Settings != null)
			{
				// Looks at the interfaces keyed 1 and 2 only. Either one having DNS is enough.
				var eth0 = this.settingsObserver.EthernetInterfaceSetting[1u];
				var eth2 = this.settingsObserver.EthernetInterfaceSetting[2u];
				if (eth0 != null)
				{
					// DHCP counts as having DNS. Static mode counts only with a non-blank server
					// list.
					if (eth0.IPv4Mode == IPv4Mode.DHCP ||
						(eth0.IPv4Mode == IPv4Mode.Manual && !string.IsNullOrWhiteSpace(eth0.DnsServers)))
					{
						isSet = true;
					}
				}

				if (eth2 != null)
				{
					if (eth2.IPv4Mode == IPv4Mode.DHCP ||
						(eth2.IPv4Mode == IPv4Mode.Manual && !string.IsNullOrWhiteSpace(eth2.DnsServers)))
					{
						isSet = true;
					}
				}
			}

			this.IsDnsCurrentlySet = isSet;
		}
	}
}
