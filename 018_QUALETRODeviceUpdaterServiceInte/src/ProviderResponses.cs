namespace QUALETRO.Device.Updater.ServiceInterface;

/// <summary>
/// The update provider's answer to an update check: the state of the device and the update to
/// apply, if any.
/// </summary>
public class ProviderUpdateInfoResponse
{
    public ProviderUpdateStatus Status { get; set; }
    public string UpdateID { get; set; }
    public string Version { get; set; }
}

/// <summary>
/// Answer to a request to join (or read) the device's update group.
/// </summary>
public class ProviderJoinGroupResponse
{
    public ProviderUpdateStatus Status { get; set; }
    public string GroupID { get; set; }
}

/// <summary>
/// Answer to the start of an update.
/// </summary>
public class ProviderUpdateStartResponse
{
    public ProviderUpdateStatus Status { get; set; }
}

/// <summary>
/// Progress of a running update.
/// </summary>
public class ProviderUpdateStatusResponse
{
    public ProviderUpdateStatus Status { get; set; }
    public int CurrentStage { get; set; }
    public int TotalStages { get; set; }
    public string CurrentStageType { get; set; }
    public int PercentComplete { get; set; }
}
