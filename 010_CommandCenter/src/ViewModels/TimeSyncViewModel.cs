/*
 * Keeps a view of the device's time-sync group state in step with the device and sends the user's
 * edits back to it. Device updates arrive through the information observer's
 * TimeSyncInformationChanged event and are copied into the bound properties, with isUpdating set
 * so those copies send nothing back. User changes to the enable, primary, address or group
 * properties become SaveSyncSettingsRequest objects queued on the throttled dispatcher, which
 * later calls RequestHandler to send them to the device service. The isEditing flag stops device
 * updates from overwriting a configuration the user is still entering.
 */
using CommandCenter.Data;
using CommandCenter.Services;
using Microsoft.Extensions.Logging;
using QUALETRO.Types;
using QUALETRO.WebServiceModel;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace CommandCenter.ViewModels
{
	public class TimeSyncViewModel : BaseViewModel, ITimeSyncViewModel, IBaseViewModel
	{
		private readonly IDeviceService deviceService;
		private readonly IInformationObserver informationObserver;
		private readonly IThrottledSettingsDispatcher dynamicSettingThrottler;
		private readonly ILogger<TimeSyncViewModel> logger;
		private bool isMaster;
		private bool isEnabled;
		private int noOfSlavesConnected;
		private bool syncStatus;
		private bool isConnected;
		private string groupName = string.Empty;
		private DateTime lastSyncTime = DateTime.Now;
		private string masterIpAddress = string.Empty;
		private InvalidPropertyForTimeSync invalidProperties;
		/// <summary>
		/// True while the user has a change under way; UpdateInformation then copies only
		/// SyncStatus and IsConnected until the device reports connected or primary.
		/// </summary>
		private bool isEditing;
		/// <summary>
		/// Set only during UpdateInformation so the setters below can tell device-driven changes
		/// from user changes and skip sending requests.
		/// </summary>
		private bool isUpdating;

		public TimeSyncViewModel(
			IDeviceService deviceService,
			IInformationObserver informationObserver,
			ISettingsObserver settingsObserver,
			IThrottledSettingsDispatcher dynamicSettingThrottler,
			ILogger<TimeSyncViewModel> logger) : base(settingsObserver)
		{
			this.deviceService = deviceService;
			this.informationObserver = informationObserver;
			this.dynamicSettingThrottler = dynamicSettingThrottler;
			this.logger = logger;

			this.informationObserver.TimeSyncInformationChanged += UpdateInformation;
			// The throttler calls back into RequestHandler for every request queued with Set in
			// this class.
			this.dynamicSettingThrottler.SettingsRequestDelegate = new SettingsRequestDelegate(RequestHandler);

			// Seeds state from the observer's current snapshot; SyncStatus and LastSyncTime keep
			// their defaults until the first update event.
			this.noOfSlavesConnected = this.informationObserver.TimesyncInformation.NoOfSecondariesConnected;
			this.isEnabled = this.informationObserver.TimesyncInformation.IsEnabled;
			this.isMaster = this.informationObserver.TimesyncInformation.IsPrimary;
			this.masterIpAddress = this.informationObserver.TimesyncInformation.PrimaryIPAddress ?? string.Empty;
			this.isConnected = this.informationObserver.TimesyncInformation.IsConnected;
			// Runs after isEnabled, isMaster and isConnected are seeded, because GetGroupName
			// reads all three.
			this.groupName = this.GetGroupName(fromUpdatedInformation: true);
		}

		public InvalidPropertyForTimeSync InvalidProperties
		{
			get => this.invalidProperties;
			set => SetValue(ref this.invalidProperties, value);
		}

		public bool IsEnabled
		{
			get => this.isEnabled;
			set
			{
				// SetValue returns false when the value is unchanged, so re-setting the same value
				// sends nothing.
				if (SetValue(ref this.isEnabled, value) && !this.isUpdating)
				{
					// Enabling starts an edit, so incoming updates are held off until the device
					// confirms; disabling needs no edit.
					this.isEditing = value;
					// Clears the stored address on disable through the field, so no change
					// notification is raised for MasterIpAddress.
					this.masterIpAddress = value ? this.masterIpAddress : string.Empty;
					// A primary advertises its own LAN1 IPv4 address, a secondary sends the
					// address it has stored, and disabling sends IsMaster false with an empty
					// address.
					SaveSyncSettingsRequest settings = new SaveSyncSettingsRequest
					{
						IsMaster = value ? this.IsMaster : false,
						MasterIpAddress = value ? this.IsMaster ? this.informationObserver.GetIpv4Address(NetworkInterfaceId.Lan1) : this.MasterIpAddress : string.Empty,
						GroupName = this.GroupName,
						Version = "v1.1"
					};

					this.logger.LogInformation(
						"Req IsEnabled " + settings.IsMaster.ToString() +
                                                                         " " + settings.MasterIpAddress + " " +
                                                                         settings.GroupName + Environment.NewLine);
					this.dynamicSettingThrottler?.Set(new SyncGroupRequest(settings));
				}
			}
		}

		public bool IsMaster
		{
			get => this.isMaster;
			set
			{
				if (SetValue(ref this.isMaster, value) && !this.isUpdating)
				{
					SaveSyncSettingsRequest settings = new SaveSyncSettingsRequest
					{
						IsMaster = value,
						MasterIpAddress = value ? this.informationObserver.GetIpv4Address(NetworkInterfaceId.Lan1) : this.masterIpAddress,
						GroupName = this.GroupName,
						Version = "v1.1"
					};

					// Turning primary off leaves a secondary without a confirmed primary address,
					// so edit mode holds until the device reports a connection.
					if (!this.IsMaster)
					{
						this.isEditing = true;
					}

					this.logger.LogInformation(
								"Req IsMaster " + settings.IsMaster.ToString() +
								" " + settings.MasterIpAddress + " " +
								settings.GroupName + Environment.NewLine);
					this.dynamicSettingThrottler?.Set(new SyncGroupRequest(settings));
				}
			}
		}
		public int NoOfSlavesConnected
		{
			get => this.noOfSlavesConnected;
			set => SetValue(ref this.noOfSlavesConnected, value);
		}
		public bool SyncStatus
		{
			get => this.syncStatus;
			set => SetValue(ref this.syncStatus, value);
		}
		public bool IsConnected
		{
			get => this.isConnected;
			set
			{
				// Unlike the other setters this does not check isUpdating, so a secondary that
				// becomes connected during a device update also sends a request. This request
				// carries the group name taken from the settings.
				if (SetValue(ref this.isConnected, value) && !this.isMaster)
				{
					if (this.isConnected)
					{
						SaveSyncSettingsRequest settings = new SaveSyncSettingsRequest
						{
							MasterIpAddress = this.masterIpAddress,
							IsMaster = this.isMaster,
							GroupName = this.GetGroupName(fromUpdatedInformation: true),
							Version = "v1.1"
						};

						this.dynamicSettingThrottler?.Set(new SyncGroupRequest(settings));
					}
				}
			}
		}
		public DateTime LastSyncTime
		{
			get => this.lastSyncTime;
			set => SetValue(ref this.lastSyncTime, value);
		}
		public string MasterIpAddress
		{
			get => this.masterIpAddress;
			set
			{
				if (SetValue(ref this.masterIpAddress, value) && !this.isUpdating)
				{
					// Validation runs first because the InvalidProperties flag read below comes
					// from the new address.
					this.isEditing = true;
					this.UpdateHasInvalidSettings();

					if (!this.IsMaster)
					{
						// An empty address is always sent, which clears the primary; a non-empty
						// address is sent only when it passes the IPv4 check.
						if (!this.InvalidProperties.HasFlag(InvalidPropertyForTimeSync.MasterIpAddress_InvalidIpv4Address) || value == string.Empty)
						{
							SaveSyncSettingsRequest settings = new SaveSyncSettingsRequest
							{
								IsMaster = this.isMaster,
								MasterIpAddress = value,
								GroupName = this.GroupName,
								Version = "v1.1"
							};
							this.logger.LogInformation(
								"Req MasterIpAddress " + settings.IsMaster.ToString() +
																				" " + settings.MasterIpAddress + " " +
																				settings.GroupName + Environment.NewLine);
							this.dynamicSettingThrottler?.Set(new SyncGroupRequest(settings));
						}
					}
				}
			}
		}
		public string GroupName
		{
			get
			{
				// The getter normalises the stored name through GetGroupName, for example adding
				// "*" on a primary, before returning it.
				_ = this.GetGroupName();
				return this.groupName;
			}

			set
			{
				if (SetValue(ref this.groupName, value) && !this.isUpdating)
				{
					this.isEditing = true;
					SaveSyncSettingsRequest settings = new SaveSyncSettingsRequest
					{
						MasterIpAddress = this.IsMaster ? this.informationObserver.GetIpv4Address(NetworkInterfaceId.Lan1) : this.MasterIpAddress,
						IsMaster = this.isMaster,
						GroupName = this.GroupName,
						Version = "v1.1"
					};

					this.dynamicSettingThrottler?.Set(new SyncGroupRequest(settings));
					// Edit mode covers only the building and queueing of this request.
					this.isEditing = false;
				}
			}
		}

		public override void Dispose()
		{
			this.informationObserver.TimeSyncInformationChanged -= this.UpdateInformation;
			base.Dispose();
		}

		private void UpdateInformation(TimeSyncInformation info)
		{
			if (info == null)
			{
				return;
			}

			// Every property set below runs with isUpdating true, so none of the guarded setters
			// queue a request.
			this.isUpdating = true;

			if (!this.isEditing)
			{
				this.CopyTimeSyncInfo(info);
			}
			else
			{
				//editing is on. if config is corrected from outside we end editing mode and align to current config
				if (info.IsConnected || info.IsPrimary)
				{
					this.isEditing = false;
					this.CopyTimeSyncInfo(info);
				}
				else
				{
					// While editing, only status fields are refreshed, so the values the user is
					// entering are kept.
					this.SyncStatus = info.SyncStatus;
					this.IsConnected = info.IsConnected;
				}
			}

			this.isUpdating = false;
		}

		private void CopyTimeSyncInfo(TimeSyncInformation info)
		{
			// The comparison only decides whether to log a before-and-after dump; the assignments
			// below run in every case.
			if (this.IsMaster != info.IsPrimary ||
				this.MasterIpAddress != info.PrimaryIPAddress ||
				this.IsEnabled != info.IsEnabled ||
				this.SyncStatus != info.SyncStatus ||
				this.IsConnected != info.IsConnected ||
				this.LastSyncTime != info.LastSyncTime ||
				this.NoOfSlavesConnected != info.NoOfSecondariesConnected ||
				this.GroupName != this.SettingsObserver.DynamicSettings.SyncGroupSettings.GroupName)
			{
				this.logger.LogDebug("Master: " + this.IsMaster.ToString() + " " + info.IsPrimary.ToString() +
					"\nMasterIpAddress: " + this.MasterIpAddress + " " + info.PrimaryIPAddress +
					"\nIsEnabled: " + this.IsEnabled.ToString() + " " + info.IsEnabled.ToString() +
					"\nSyncStatus: " + this.SyncStatus.ToString() + " " + info.SyncStatus.ToString() +
					"\nIsConnected: " + this.IsConnected.ToString() + " " + info.IsConnected.ToString() +
					"\nLastSyncTime: " + this.LastSyncTime.ToString() + " " + info.LastSyncTime.ToString() +
					"\nNo of slaves: " + this.NoOfSlavesConnected.ToString() + " " + info.NoOfSecondariesConnected.ToString() +
					"\nGroupName: " + this.GroupName + " " + this.SettingsObserver.DynamicSettings.SyncGroupSettings.GroupName +
					Environment.NewLine);
			}

			// Assigns through the properties so bindings receive change notifications; isUpdating
			// keeps those setters from sending requests.
			this.IsMaster = info.IsPrimary;
			this.MasterIpAddress = info.PrimaryIPAddress;
			this.IsEnabled = info.IsEnabled;
			this.SyncStatus = info.SyncStatus;
			this.IsConnected = info.IsConnected;
			this.LastSyncTime = info.LastSyncTime;
			this.NoOfSlavesConnected = info.NoOfSecondariesConnected;
			// Runs after IsMaster, IsEnabled and IsConnected are assigned because the group name
			// depends on them.
			this.groupName = this.GetGroupName(fromUpdatedInformation: true);
			this.UpdateHasInvalidSettings();
		}

		private async Task<Result> RequestHandler(object? baseSettingsRequest)
		{
			if (baseSettingsRequest == null)
			{
				return new Result(ResultValue.InvalidParameters);
			}

			// This default is returned for any request type other than SyncGroupRequest.
			Result result = new Result(ResultValue.Fail_Unknown, nameof(this.RequestHandler));

			switch (baseSettingsRequest)
			{
				// The device call runs with ConfigureAwait(false), so anything after it may
				// continue off the UI thread.
				case SyncGroupRequest:

					SaveSyncSettingsResponse response = 
						(await this.deviceService.SetTimesyncSettingsAsync((baseSettingsRequest as SyncGroupRequest).Settings, CancellationToken.None)
							.ConfigureAwait(false));

					result = response.Result;

					break;
			}

			return result;
		}

		private void UpdateHasInvalidSettings()
		{
			InvalidPropertyForTimeSync invalidProperties = InvalidPropertyForTimeSync.None;

			// Only an enabled secondary needs a primary address, so an enabled primary or a
			// disabled device never flags it.
			if (this.isEnabled && !this.isMaster &&
				!IPAddressHelper.IsDecentIPv4Address(this.MasterIpAddress))
			{
				invalidProperties |= InvalidPropertyForTimeSync.MasterIpAddress_InvalidIpv4Address;
			}

			this.InvalidProperties = invalidProperties;
			// Passes the combined result to the base class overload as a single bool.
			this.UpdateHasInvalidSettings(this.InvalidProperties != InvalidPropertyForTimeSync.None);
		}

		private string GetGroupName(bool fromUpdatedInformation = false)
		{
			// A disabled device has no group, so this returns before any default or "*" suffix is
			// applied.
			if (!this.isEnabled)
			{
				this.groupName = string.Empty;
				return this.groupName;
			}
			else if (this.isEnabled && fromUpdatedInformation)
			{
				// The stored settings name is used only when the device is primary or a connected
				// secondary; an empty stored name becomes "SG0".
				if(this.isMaster || (!this.isMaster && this.isConnected))
				{
					this.groupName = string.IsNullOrEmpty(this.SettingsObserver.DynamicSettings.SyncGroupSettings.GroupName) ? "SG0" : this.SettingsObserver.DynamicSettings.SyncGroupSettings.GroupName;
				}
			}

			// Gives every enabled device a default name before the role rules below.
			if(string.IsNullOrEmpty(this.groupName))
			{
				this.groupName = "SG0";
			}

			// An unconnected secondary shows no group even after the default, so an empty stored
			// name on a disconnected secondary yields "".
			if(!this.isMaster && !this.isConnected)
			{
				this.groupName = string.Empty;
			}
			else if(!this.isMaster && this.isConnected && string.IsNullOrEmpty(this.groupName))
			{
				this.groupName = "SG0";
			}

			// The trailing "*" marks the primary: "SG3" becomes "SG3*" on a primary, and "SG3*"
			// becomes "SG3" on a secondary. Only one "*" is added or removed.
			if(!string.IsNullOrEmpty(this.groupName))
			{
				if (this.isMaster && !this.groupName.EndsWith("*"))
				{
					this.groupName += "*";
				}
				else if(!this.isMaster && this.groupName.EndsWith("*"))
				{
					this.groupName = this.groupName.Remove(this.groupName.Length - 1);
				}
			}

			return this.groupName;
		}
	}
}
