/*
 * Declares the settings store behind the UI: a Settings object with per-area views for pipeline,
 * connectors, preview, genlock, tally and Ethernet interfaces, extra and dynamic data, and dirty
 * and validity flags. Events announce changes per area. Methods copy reference settings or a given
 * Settings into the working settings, record invalid state against a sender object, and report a
 * successful apply.
 */
using CommandCenter.Data;
using QUALETRO.Types;
using TallaBex;
using System;
using System.Collections.Generic;

namespace CommandCenter.Services
{
	public interface ISettingsObserver
	{
		public event Action<Settings> OnChange;
		public event Action<Settings> WorkingCopySettingsChanged;
		public event Action OnSettingsDirty;
		public event Action<Pipeline> PipelineSettingsChanged;
		public event Action<ConnectorIdentifiers> ConnectorSettingsChanged;
		public event Action<EncoderLocalPreview> LocalPreviewSettingsChanged;
		public event Action<GenlockSettings> GenlockSettingsChanged;
		public event Action<TallySettings> TallySettingsChanged;
		public event Action<IModule, VideoCharacteristics> VideoCharacteristicsChanged;

		public event Action<IModule, string> FollowInputResolutionChange;
		public event Action<uint, EthernetInterface> EthernetInterfaceSettingsChanged;
		public event Action<TimeSettings> TimeSettingsChanged;
		public event Action<Guid, bool>? EnablePreviewModeChanged;
		public event Action? FriendlyNameChanged;
		public event Action? CleanupUserModificationsAfterApply;

		public Settings Settings { get; }
		public bool EnablePreviewMode { get; set; }
		public SettingsExtraData ExtraData { get; }

		public DynamicSettings DynamicSettings { get; }

		public Pipeline PipelineSetting { get; }

		public ConnectorIdentifiers ConnectorIdentifiersSetting { get; }

		public EncoderLocalPreview LocalPreviewSetting { get; }

		public GenlockSettings GenlockSetting { get; }

		public TallySettings TallySetting { get; }

		public Dictionary<uint, EthernetInterface> EthernetInterfaceSetting { get; }

		/// <summary>
		/// User configuration
		/// </summary>
		public string? FriendlyName { get; set; }
		public InvalidPropertyForFriendlyName InvalidProperties { get; set; }
		public DateTimeSource DateTimeSource { get; set; }

		public bool IsDirty { get; }
		public bool IsNetworkDirty { get; }
		public bool HasInvalidSettings { get; }
		public List<UserEdition> UserModificationsToApply { get; set; }

		public void SettingsChanged();
		public void CredentialsChanged();
		/// <summary>
		/// Takes an untyped sender together with the flag, and DisposedVMToRemoveFromInvalidList
		/// takes the sender alone, so validity is reported per caller object rather than as a
		/// single global switch.
		/// </summary>
		public bool UpdateHasInvalidSettings(object sender, bool hasInvalidSettings);
		public void DisposedVMToRemoveFromInvalidList(object sender);
		public void CopyReferenceSettingsToWorkingSettings();
		public void NotifyUserApplySuccess();
		public void UpdateReferenceTallySettings(TallySettings settings);
		public void CopySettingsToWorkingSettings(Settings settings);
		/// <summary>
		/// defaultName is declared as a non-nullable string but defaults to null, so omitting it
		/// passes null.
		/// </summary>
		public string GetConnectorName(int portIndex, ConnectorsType type, ConnectorsDirection direction, string defaultName = null);

		/// <summary>
		/// Nullable here, unlike the non-nullable IModule returned by
		/// IPipelineService.GetReferenceModuleByID, so callers must handle null.
		/// </summary>
		public IModule? GetReferenceSettingsModuleByID(Guid moduleId);
	}

	/// <summary>
	/// Associated with the Configuration Summary verification.
	/// </summary>
	[Flags] public enum InvalidPropertyForConfiguration
	{
		None = 0,
		NameAlreadyInUse = 1,
	}

	/// <summary>
	/// The values combine as flags: FriendlyName_Empty | FriendlyName_InvalidChar gives 3, and None
	/// (0) means no problem was flagged.
	/// </summary>
	[Flags] public enum InvalidPropertyForFriendlyName
	{
		None = 0,
		FriendlyName_Empty = 1,
		FriendlyName_InvalidChar = 2,
	}
}
