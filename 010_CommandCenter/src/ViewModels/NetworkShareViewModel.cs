/*
 * Manages network-share recording destinations. It keeps a sorted set of the pipeline service's
 * Network-type destinations, rebuilt whenever the service raises RecorderDestinationsChanged, and
 * a draft NewShare that validation checks for path, duplicate and credential problems.
 * AddNewNetworkShare hands the draft to the service and starts a fresh one; Dispose detaches the
 * event handler.
 */
using CommandCenter.Data;
using CommandCenter.Services;
using QUALETRO.Types;

namespace CommandCenter.ViewModels;

public class NetworkShareViewModel : BaseViewModel, INetworkShareViewModel
{
    /// <summary>
    /// Path rules: characters rejected anywhere, characters trimmed only from the end, and
    /// substrings of which only the leading separator may appear.
    /// </summary>
    public static readonly char[] InvalidNetPathChars = { ':', '*', '?', '"', '<', '>', '|' };
    public static readonly char[] TrimmableChars = { '/', '\\', ' ', '\t', '\n', '\r' };
    public static readonly string[] InvalidStringInPath = { "//", "\\\\", "..", "\\/", "/\\", "./", ".\\" };
    private readonly LocalizationService sharedLocalizer;
    private readonly IPipelineService pipelineService;

    /// <summary>
    /// Ordered by CompareDestination; destinations that the comparer treats as equal are kept once.
    /// </summary>
    private SortedSet<RecorderDestination> networkShares = new(new CompareDestination());
    private RecorderDestination? newShare;
    private InvalidPropertyForNetworkShare invalidProperties;

    public NetworkShareViewModel(
        IPipelineService pipelineService,
        ISettingsObserver settingsObserver,
        LocalizationService sharedLocalizer)
        : base(settingsObserver)
    {
        this.pipelineService = pipelineService;
        this.sharedLocalizer = sharedLocalizer;

        foreach (var dest in pipelineService.RecorderDestinations)
        {
            if (dest.Type == StorageType.Network)
            {
                networkShares.Add(dest);
            }
        }

        pipelineService.RecorderDestinationsChanged += RecorderDestinationsChangedHandler;
    }

    public SortedSet<RecorderDestination> NetworkShares => networkShares;

    public RecorderDestination NewShare
    {
        get
        {
            if (newShare == null)
            {
                // The draft starts as "//", which trims to empty and so validates as
                // RecordingPath_Empty.
                newShare = new RecorderDestination("//", false);
            }

            return newShare;
        }
    }

    public void UpdateHasInvalidSettings()
    {
        var shareProperty = InvalidPropertyForNetworkShare.None;

        // A draft marked WillBeDeleted gets no checks and ends with None.
        if (!NewShare.WillBeDeleted)
        {
            shareProperty |= RecordingPathValidation(NewShare.Id);
            // Compares the raw Id, not the trimmed path, so "//srv/share" and "//srv/share/" count
            // as different.
            if (networkShares.Any(share => share.Id == NewShare.Id))
            {
                shareProperty |= InvalidPropertyForNetworkShare.RecordingPath_AlreadyExists;
            }

            if (NewShare.UseCredentials && string.IsNullOrWhiteSpace(NewShare.UserName))
            {
                shareProperty |= InvalidPropertyForNetworkShare.UserName_Empty;
            }
        }

        InvalidProperties = shareProperty;
    }

    public InvalidPropertyForNetworkShare InvalidProperties
    {
        get => invalidProperties;

        set
        {
            SetValue(ref invalidProperties, value);
        }
    }

    public void AddNewNetworkShare()
    {
        pipelineService.AddNetworkShare(newShare);

        // Clearing the field makes the next NewShare read create a fresh draft, and the
        // notification prompts it to be read again.
        newShare = null;
        OnPropertyChanged("NewShare");

        SettingsObserver.CredentialsChanged();
    }

    public void DeleteNetworkShare(IEnumerable<RecorderDestination> shares)
    {
        foreach (var s in shares)
        {
            pipelineService.RemoveNetworkShare(s);
        }

        SettingsObserver.CredentialsChanged();
    }

    public void ResetNeworkSharesList()
    {
        foreach (var share in NetworkShares)
        {
            share.WillBeDeleted = false;
        }
    }

    public override void Dispose()
    {
        pipelineService.RecorderDestinationsChanged -= RecorderDestinationsChangedHandler;
        base.Dispose();
    }

    private void RecorderDestinationsChangedHandler()
    {
        // Builds a new set instead of clearing the old one, so anyone holding the previous
        // NetworkShares reference keeps the old contents.
        networkShares = new SortedSet<RecorderDestination>(new CompareDestination());
        foreach (var dest in pipelineService.RecorderDestinations)
        {
            if (dest.Type == StorageType.Network)
            {
                networkShares.Add(dest);
            }
        }

        OnPropertyChanged("NetworkShares");
    }

    private InvalidPropertyForNetworkShare RecordingPathValidation(string path)
    {
        var property = InvalidPropertyForNetworkShare.None;
        // Only trailing slashes and whitespace are trimmed; null stays null and is reported as
        // RecordingPath_Empty.
        var sanitizedPath = path?.TrimEnd(TrimmableChars);
        if (string.IsNullOrWhiteSpace(sanitizedPath))
        {
            property = InvalidPropertyForNetworkShare.RecordingPath_Empty;
        }
        else if (sanitizedPath.IndexOfAny(InvalidNetPathChars) != -1)
        {
            property = InvalidPropertyForNetworkShare.RecordingPath_InvalidChar;
        }
        else if (!sanitizedPath.StartsWith("//") && !sanitizedPath.StartsWith("\\\\"))
        {
            property = InvalidPropertyForNetworkShare.RecordingPath_InvalidPath;
        }
        else
        {
            // Splitting yields two pieces when the leading separator is the only listed substring.
            // For example, "//server/share" gives "" and "server/share" and passes, while
            // "//server//share" gives three pieces and fails. A third leading slash, a backslash
            // or a trailing dot also fails.
            if (sanitizedPath.StartsWith("//") &&
                ((sanitizedPath.Split(InvalidStringInPath, StringSplitOptions.None).Length) > 2 ||
                sanitizedPath.StartsWith("///") ||
                sanitizedPath.Contains("\\") ||
                sanitizedPath.EndsWith(".")))
            {
                property = InvalidPropertyForNetworkShare.RecordingPath_InvalidPath;
            }
            else if (sanitizedPath.StartsWith(@"\\") &&
                ((sanitizedPath.Split(InvalidStringInPath, StringSplitOptions.None).Length) > 2 ||
                sanitizedPath.StartsWith(@"\\\") ||
                sanitizedPath.Contains("/") ||
                sanitizedPath.EndsWith(".")))
            {
                property = InvalidPropertyForNetworkShare.RecordingPath_InvalidPath;
            }
        }

        return property;
    }
}
