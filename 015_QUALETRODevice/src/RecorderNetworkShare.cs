/*
 * Manages CIFS network shares used as recording targets. It stores per-share credentials in a
 * binary file, mounts shares into numbered folders under /media/net, and hands out integer tokens
 * so several users can share one mount. Share paths are normalized to forward slashes and used as
 * keys in four dictionaries guarded by syncLock. Mount issues a token and Unmount releases it, and
 * a share is unmounted only when its last token is released; credentials tied to tokens cannot be
 * removed. Validate uses its own lock and folder to mount, test-write and unmount in one call.
 */
using log4net;
using QUALETRO.Types;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using Utilities.Device;

namespace QUALETRO.Device
{
    public class RecorderNetworkShare
    {
        /// <summary>
        /// Token value that Mount returns when it issues no token.
        /// </summary>
        public const int InvalidToken = int.MinValue;

        /// <summary>
        /// Binary-serialized dictionary of normalized share path to Credentials. Save rewrites it
        /// whole and Load reads it.
        /// </summary>
        private static readonly string CredentialsFile = DevicePaths.Map("/rw/config/QUALETRO.NetworkShare.dat");

        /// <summary>
        /// Dedicated mount point for Validate, separate from the numbered recording folders, so
        /// validation does not reuse a recording mount folder.
        /// </summary>
        private static readonly string ValidationFolderLocalPath = DevicePaths.Map("/media/net/validation");

        private static readonly string ValidationFileLocalPath = DevicePaths.Map("/media/net/validation/test");

        /// <summary>
        /// Raised by UpdateCredentials after the file is saved, while syncLock is still held.
        /// </summary>
        public event EventHandler CredentialsChanged;

        /// <summary>
        /// Raised by Mount when it issues a token and by Unmount after a share is actually
        /// unmounted, both inside syncLock.
        /// </summary>
        public event EventHandler NetworkShareChanged;

        public static bool IsNetworkRecordingPath(string path)
        {
            // Only the first character is checked: \\srv\share and //srv/share both pass, as does
            // any path that starts with one slash or backslash. A null path throws.
            return path.StartsWith("/") || path.StartsWith("\\");
        }

        public void Init()
        {
            // Creates the parent folder for the numbered mount folders and the validation folder;
            // Load then fills the credentials, which otherwise start empty.
            if (!Directory.Exists(DevicePaths.Map("/media/net")))
            {                
                Directory.CreateDirectory(DevicePaths.Map("/media/net"));
            }

            Load();
        }

        public Result Validate(string networkSharePath, Credentials updatedNetworkShareCredentials)
        {
            // File share paths conversion
            string unixPath = networkSharePath.Replace("\\", "/");

            // Backslashes become slashes first, so \\srv\share and //srv/share validate the same
            // share and match the same stored credentials.
            if (!IsNetworkRecordingPath(unixPath))
            {
                Log.Error("[RecorderNetworkShare/Validate] Argument \"networkSharePath\" is not a valid network share path.");
                return new Result(ResultValue.InvalidParameters, "Validate", $"Provided path \"{unixPath}\" is not a network share.");
            }

            // This lock is separate from syncLock, so a slow validation mount does not block Mount
            // or Unmount, while two validations cannot use /media/net/validation at once.
            lock (validationSyncLock)
            {
                // Stays OperationFailed if the validation folder is already mounted, because then
                // nothing below runs.
                Result result = new Result(ResultValue.OperationFailed, "Validate");

                if (!Directory.Exists(ValidationFolderLocalPath))
                {
                    Directory.CreateDirectory(ValidationFolderLocalPath);
                }

                // Credentials passed in take precedence over stored ones, so new credentials can
                // be tested before UpdateCredentials stores them. With neither, the mount is tried
                // with null credentials.
                Credentials networkCredentialsToUse = null;
                // Check if credentials was passed in argument
                if (updatedNetworkShareCredentials != null)
                {
                    networkCredentialsToUse = updatedNetworkShareCredentials;
                }
                else
                {
                    networkShareCredentials.TryGetValue(unixPath, out networkCredentialsToUse);
                }

                string currentNetworkSharePath;
                // The out path is not used here; the check only decides whether the validation
                // folder is free.
                if (!NetworkShare.IsNetworkShareMounted(ValidationFolderLocalPath, out currentNetworkSharePath))
                {
                    try
                    {
                        //Mount. 
                        Result mountResult = NetworkShare.MountNetworkShare(unixPath, networkCredentialsToUse, ValidationFolderLocalPath);
                        Log.Debug($"\n\t[Recorder] Mounting network share:\n\t unixPath= {unixPath}networkCredentialsToUse= {networkCredentialsToUse}ValidationFolderLocalPath= /media/net/validation result = {mountResult}");
                        if (mountResult.Value == ResultValue.Success)
                        {
                            //Writing. 
                            try
                            {
                                // Opening the test file for writing proves write access. The
                                // handle is closed before File.Delete, so the delete does not meet
                                // an open file.
                                using (File.OpenWrite(ValidationFileLocalPath))
                                {
                                    result = mountResult;
                                }
                                // If the delete throws an IOException, result is overwritten with
                                // AuthenticationPermissionDenied even though the write succeeded.
                                File.Delete(ValidationFileLocalPath);
                            }
                            catch (Exception ex) when (ex is IOException || ex is System.Security.SecurityException)
                            {
                                Log.Error("[RecorderNetworkShare/Validate] Write Failed : \"/media/net/validation/test\" can't be written.", ex);
                                result = new Result(ResultValue.AuthenticationPermissionDenied, "ValidateNetworkShare", $"Unable to write in the network share \"{unixPath}\".");
                            }
                        }
                        else
                        {
                            Log.Error($"[RecorderNetworkShare/Validate] Mount Failed ({mountResult}) : \"/media/net/validation\" is not mounted with \"{networkSharePath}\".");
                            result = mountResult;
                            string resultString = "An unexpected reason caused the recorder network share to be unreachable.";
                            // Maps the mount failure code to a user-facing message; codes not
                            // listed keep the generic text.
                            switch (mountResult.Value)
                            {
                                case ResultValue.ResourceUnavailable:
                                    resultString = "There is no network share available.";
                                    Log.Warn(resultString);
                                    // No available share is reported as SuccessNoChange rather
                                    // than as a failure. The finally block still runs and unmounts
                                    // if needed.
                                    return new Result(ResultValue.SuccessNoChange, "Validate", resultString);
                                case ResultValue.NetworkShareInvalidOrUnreachable:
                                    resultString = "The recording network share is invalid or unreachable.";
                                    break;
                                case ResultValue.RecorderAuthenticationPermissionDenied:
                                    resultString = "Writing to the recording network share is not permitted.";
                                    break;
                                case ResultValue.RecorderOperationFailed:
                                    resultString = "Accessing to recorder network share has failed.";
                                    break;
                                default:
                                    break;
                            }

                            Log.Error(resultString);
                            // Returns the mount's own code with the mapped text; the finally block
                            // runs before the method returns.
                            return new Result(mountResult.Value, "Validate", resultString);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Error("[RecorderNetworkShare/Validate] Mount Failed : \"/media/net/validation\" is not mounted.", ex);
                        // Any exception from the mount or the write path ends as OperationFailed,
                        // and the finally block then unmounts.
                        result = new Result(ResultValue.OperationFailed, "Validate", $"Unable to mount the network share {unixPath}");
                    }
                    finally
                    {
                        //Unmount.
                        if (NetworkShare.IsNetworkShareMounted(ValidationFolderLocalPath, out currentNetworkSharePath))
                        {

                            // Attempted whenever the folder shows as mounted, so a failed write or
                            // an early return does not leave the validation share mounted. An
                            // unmount failure is only logged and does not change the result.
                            Result unmountResult = NetworkShare.UnmountNetworkShare(ValidationFolderLocalPath);
                            Log.Debug($"[Recorder] UnmountNetworkShare network share:\n\t ValidationFolderLocalPath= /media/net/validation");
                            if (unmountResult.Value != ResultValue.Success)
                            {
                                Log.Error($"[RecorderNetworkShare/Validate] Unmount Failed ({unmountResult}) : \"/media/net/validation\" is not unmounted.");
                            }
                        }
                    }
                }
                // Holds the mount's success result after a good write, a failure set above, or
                // OperationFailed when the validation folder was already mounted.
                return result;
            }
        }

        public AggregateResult UpdateCredentials(Dictionary<string, Credentials> networkShareCredentials)
        {
            lock (syncLock)
            {
                if (networkShareCredentials != null)
                {
                    List<Result> errors = new List<Result>();
                    bool changed = false;
                    // For each entry, the rules are these. An existing share with a user name is
                    // replaced. An existing share with a null value or empty user name is removed
                    // only if it holds no Mount token; otherwise an error is collected. A new
                    // share is added whenever its value is not null, even with an empty user name.
                    foreach (KeyValuePair<string, Credentials> item in networkShareCredentials)
                    {
                        // Keys are normalized like every other path here, so a backslash key
                        // updates the slash-form entry.
                        string unixPath = item.Key.Replace("\\", "/");
                        if (this.networkShareCredentials.ContainsKey(unixPath))
                        {
                            if (!string.IsNullOrEmpty(item.Value?.UserName))
                            {
                                this.networkShareCredentials[unixPath] = item.Value;
                                changed = true;
                            }
                            else if (!networkShareToken.ContainsKey(unixPath))
                            {
                                this.networkShareCredentials.Remove(unixPath);
                                changed = true;
                            }
                            else
                            {
                                errors.Add(new Result(ResultValue.OperationFailed, "UpdateCredentials", $"Cannot remove the credentials for {unixPath} because they are currently in use."));
                            }
                        }
                        else if (item.Value != null)
                        {
                            this.networkShareCredentials.Add(unixPath, item.Value);
                            changed = true;
                        }
                    }

                    if (changed)
                    {
                        // Saved and announced once for the whole batch, not once per entry.
                        Save();
                        CredentialsChanged?.Invoke(this, new EventArgs());
                    }

                    if (errors.Count > 0)
                    {
                        // Any error takes precedence over success. Entries that did change are
                        // still saved, but only the errors are returned.
                        return new AggregateResult(errors);
                    }

                    return new AggregateResult(ResultValue.Success, "UpdateCredentials", "Credentials are updated");
                }

                return new AggregateResult(ResultValue.OperationFailed, "UpdateCredentials", "Credentials are null.");
            }
        }

        public List<int> GetTokenOfNetworkShareIfCredentialsChanged(string networkSharePath, Credentials updatedNetworkShareCredentials)
        {
            // File share paths conversion
            string unixPath = networkSharePath.Replace("\\", "/");
            // Tokens are returned only when stored credentials exist, differ from the given ones
            // by != and at least one token is held. != uses the operator Credentials defines, or
            // reference equality if it defines none. Otherwise a new empty list is returned.
            lock (syncLock)
            {
                // Check if credentials exist
                if (this.networkShareCredentials.ContainsKey(unixPath)
                    && this.networkShareCredentials[unixPath] != updatedNetworkShareCredentials
                    && networkShareToken.ContainsKey(unixPath))
                {
                    // The stored list itself is returned, not a copy, so changing it changes this
                    // share's token list.
                    return networkShareToken[unixPath];
                }

                return new List<int>();
            }
        }

        public string GetLocalRecordingPath(string networkSharePath)
        {
            // File share paths conversion
            string unixPath = networkSharePath.Replace("\\", "/");

            string localPath = null;
            // Read without syncLock. Returns the folder recorded by Mount, or an empty string for
            // a share not mounted through this instance.
            if (localPathFromNetworkShare.TryGetValue(unixPath, out localPath))
            {
                return localPath;
            }

            return string.Empty;
        }

        public Tuple<Result, int> Mount(string networkSharePath)
        {
            lock (syncLock)
            {
                //Default Values
                ResultValue mountResultValue = ResultValue.Success;
                string result_source = "NetworkShare";
                string result_details = "Mount network share";
                bool changed = false;
                // Stays InvalidToken unless a token is issued below. The Result can report Success
                // together with InvalidToken, for example when the mounted local path comes back
                // empty or differs from the recorded one.
                int mountToken = InvalidToken;

                //Paths conversion
                string unixPath = networkSharePath.Replace("\\", "/");

                //Check if it is not already mounted
                string currentNetworkSharePath;
                // The remote path is checked here. When it is already mounted, the else branch
                // treats currentNetworkSharePath as its local folder.
                if (!NetworkShare.IsNetworkShareMounted(unixPath, out currentNetworkSharePath))
                {
                    //Retrieve credentials
                    this.networkShareCredentials.TryGetValue(unixPath, out Credentials networkCredentialsToUse);
                    //Folder creation          
                    bool isMountFolderFullPathCreated = false;
                    string localNetworkShareRootPath = string.Empty;
                    // Takes the next free numbered folder. With the index at 0 and folders 0 and 1
                    // present, it tries 0 and 1, creates /media/net/2 and leaves the index at 3.
                    // The static index is shared by all instances.
                    while (!isMountFolderFullPathCreated)
                    {
                        localNetworkShareRootPath = Path.Combine(DevicePaths.Map("/media/net"), localRecordingPathIndex.ToString());
                        System.Threading.Interlocked.Increment(ref localRecordingPathIndex);
                        if (!Directory.Exists(localNetworkShareRootPath))
                        {
                            Directory.CreateDirectory(localNetworkShareRootPath);
                            isMountFolderFullPathCreated = true;
                        }
                    }
                    try
                    {
                        // Mounts with the stored credentials for this path, or with null if none
                        // are stored.
                        Result mountResult = NetworkShare.MountNetworkShare(unixPath, networkCredentialsToUse, localNetworkShareRootPath);
                        Log.Debug($"[Recorder] Mounting network share:\n\t unixPath= {unixPath}networkCredentialsToUse= {networkCredentialsToUse}ValidationFolderLocalPath= /media/net/validation result = {mountResult}");
                        if (!mountResult.IsSuccess)
                        {
                            Log.Error($"[RecorderNetworkShare/Mount] Mounting \"{localNetworkShareRootPath}\" with \"{unixPath}\" failed ({mountResult}).");
                            mountResultValue = mountResult.Value;
                            result_source = mountResult.Source;
                            result_details = mountResult.Details;

                            // Remove since Mount Failed						
                            if (Directory.Exists(localNetworkShareRootPath))
                            {
                                // Steps the index back by one so the next Mount can reuse this
                                // number; in the example above the index returns to 2.
                                System.Threading.Interlocked.Decrement(ref localRecordingPathIndex);

                                Directory.Delete(localNetworkShareRootPath);
                            }
                        }
                        else
                        {
                            changed = true;
                            // Records the folder so GetLocalRecordingPath, BuildStorageUsage and
                            // Unmount can find it.
                            localPathFromNetworkShare.Add(unixPath, localNetworkShareRootPath);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Error($"[RecorderNetworkShare/Mount] Mounting \"{localNetworkShareRootPath}\" with \"{unixPath}\" failed.", ex);
                        // Same rollback as a failed mount, and the exception text becomes the
                        // result details.
                        System.Threading.Interlocked.Decrement(ref localRecordingPathIndex);
                        Directory.Delete(localNetworkShareRootPath);
                        mountResultValue = ResultValue.OperationFailed;
                        result_details = ex.ToString();
                    }
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(currentNetworkSharePath))
                    {
                        // A share mounted outside this instance is adopted: its folder is recorded
                        // and a token is issued, with Success and the details "Already mounted".
                        if (!localPathFromNetworkShare.ContainsKey(unixPath))
                        {
                            localPathFromNetworkShare.Add(unixPath, currentNetworkSharePath);
                            result_details = "Already mounted";
                            changed = true;
                        }
                        else
                        {
                            if (localPathFromNetworkShare[unixPath].ToUpperInvariant() == currentNetworkSharePath.ToUpperInvariant())
                            {
                                // Same share on the same folder, compared case-insensitively. The
                                // Result is OperationFailed, yet changed is set, so a token is
                                // still issued and returned and must later be passed to Unmount.
                                mountResultValue = ResultValue.OperationFailed;
                                changed = true;
                            }
                            else
                            {
                                // A different folder changes nothing, and the call returns Success
                                // with InvalidToken.
                                Log.Error($"[RecorderNetworkShare/Mount] \"{unixPath}\" is not linked with \"{currentNetworkSharePath}\". Something isn't good. Will need to do something here...");
                            }
                        }
                    }
                    else
                    {
                        Log.Error($"[RecorderNetworkShare/Mount] Local path address linked to \"{unixPath}\" is not supposed to be empty.");
                    }
                }

                if (changed)
                {
                    // The static counter is shared by every instance, so no two instances hand out
                    // the same number. The first token is 1.
                    System.Threading.Interlocked.Increment(ref token);

                    // Each token is stored both ways: per share to count users, and token to share
                    // so Unmount can find the share. Example: two Mounts of //srv/share give
                    // tokens 1 and 2 and the list [1, 2].
                    if (networkShareToken.ContainsKey(unixPath))
                    {
                        networkShareToken[unixPath].Add(token);
                    }
                    else
                    {
                        List<int> tokens = new List<int>
                        {
                            token
                        };
                        networkShareToken.Add(unixPath, tokens);
                    }

                    tokenNetworkShare.Add(token, unixPath);
                    mountToken = token;

                    NetworkShareChanged?.Invoke(this, new EventArgs());
                }

                return Tuple.Create(new Result(mountResultValue, result_source, result_details), mountToken);
            }
        }

        public Result Unmount(int token)
        {
            lock (syncLock)
            {
                //Default Values
                ResultValue unmountResultValue = ResultValue.Success;
                string result_source = "NetworkShare";
                string result_details = "Unmount network share";
                bool changed = false;

                // An unknown or already released token returns AuthenticationFailed without
                // touching any state.
                string unixPath = string.Empty;
                // Get network share path from token
                if (!tokenNetworkShare.TryGetValue(token, out unixPath))
                {
                    Log.Error(string.Format("[{0}/{1}] Fail to get network share path from token = {2}.", "RecorderNetworkShare", "Unmount", token));
                    return new Result(ResultValue.AuthenticationFailed, result_source, result_details);
                }

                // Remove token of list of token
                tokenNetworkShare.Remove(token);

                // Remove token of network share
                List<int> tokensOfNetworkShare;
                // The token has already left tokenNetworkShare at this point, so even this failure
                // uses it up.
                if (!networkShareToken.TryGetValue(unixPath, out tokensOfNetworkShare))
                {
                    Log.Error($"[RecorderNetworkShare/Unmount] Fail to get tokens from network share path = \"{unixPath}\".");
                    return new Result(ResultValue.AuthenticationFailed, result_source, result_details);
                }
                tokensOfNetworkShare.Remove(token);

                // Only the last token unmounts. With [1, 2], Unmount(1) leaves [2] and returns
                // OperationFailed with "Network Share still in use"; Unmount(2) then unmounts.
                if (tokensOfNetworkShare.Count == 0)
                {
                    // Unmount network share
                    string localPath = string.Empty;
                    if (localPathFromNetworkShare.TryGetValue(unixPath, out localPath))
                    {
                        Result unmountResult = NetworkShare.UnmountNetworkShare(localPath);
                        Log.Debug($"[Recorder] UnmountNetworkShare network share:\n\t ValidationFolderLocalPath= /media/net/validation");
                        // Result is used directly as a condition, through its conversion to bool.
                        if (unmountResult)
                        {
                            // Only a successful unmount clears the share's entries and deletes its
                            // numbered folder. The folder number is not given back to
                            // localRecordingPathIndex.
                            changed = true;
                            networkShareToken.Remove(unixPath);
                            localPathFromNetworkShare.Remove(unixPath);
                            if (Directory.Exists(localPath))
                            {
                                Directory.Delete(localPath);
                            }
                        }
                        else
                        {
                            // In this case the returned value still says Success. The share keeps
                            // an empty token list and its folder entry, so UpdateCredentials still
                            // treats its credentials as in use.
                            Log.Error($"[RecorderNetworkShare/Unmount] Unmount network folder \"{unixPath}\" failed ({unmountResult}).");
                        }
                    }
                    else
                    {
                        Log.Error($"[RecorderNetworkShare/Unmount] Fail to get local recording path for network share path \"{unixPath}\".");
                    }
                }
                else
                {
                    // Will wait till the last one will be done to change it.
                    networkShareToken[unixPath] = tokensOfNetworkShare;
                    // The token is released even though OperationFailed is returned.
                    unmountResultValue = ResultValue.OperationFailed;
                    result_details = "Network Share still in use.";
                }

                if (changed)
                {
                    NetworkShareChanged?.Invoke(this, new EventArgs());
                }

                return new Result(unmountResultValue, result_source, result_details);
            }
        }

        public List<StorageInformation> BuildStorageInfo()
        {
            List<StorageInformation> storageInformations = new List<StorageInformation>();
            lock (syncLock)
            {
                // Build network share storage informations
                foreach (string networkSharePath in networkShareCredentials.Keys)
                {
                    // One entry for each share with stored credentials, even if it is not mounted.
                    // Mounted means it has a recorded local folder, and the last flag means a
                    // non-blank user name.
                    storageInformations.Add(new StorageInformation(networkSharePath, networkSharePath, "cifs", string.Empty, string.Empty, string.Empty, StorageType.Network, localPathFromNetworkShare.ContainsKey(networkSharePath), !string.IsNullOrWhiteSpace(networkShareCredentials[networkSharePath]?.UserName)));
                }

                // Adding other useful storage informations
                foreach (KeyValuePair<string, string> item in localPathFromNetworkShare)
                {
                    // Then one entry for each mounted share with no stored credentials, flagged as
                    // mounted and without credentials.
                    if (!networkShareCredentials.ContainsKey(item.Key))
                    {
                        storageInformations.Add(new StorageInformation(item.Key, item.Key, "cifs", string.Empty, string.Empty, string.Empty, StorageType.Network, true, false));
                    }
                }
            }
            return storageInformations;
        }

        public List<StorageUsage> BuildStorageUsage()
        {
            List<StorageUsage> storageUsages = new List<StorageUsage>();
            Dictionary<string, string> localPathFromNetworkShareCopy = null;
            lock (syncLock)
            {
                // Takes a snapshot under the lock and runs the drive queries outside it, so a slow
                // network drive does not block Mount or Unmount.
                localPathFromNetworkShareCopy = new Dictionary<string, string>(localPathFromNetworkShare);
            }
            // Build network share storage usage
            foreach (KeyValuePair<string, string> item in localPathFromNetworkShareCopy)
            {
                DriveUtils.DriveInformation driveInfo;
                // Shares for which GetDriveInfo returns false are left out of the result.
                if (DriveUtils.GetDriveInfo(item.Value, out driveInfo, DriveUtils.GetDriveInfoDefaultTimeout))
                {
                    try
                    {
                        // Sizes are cast to long; an exception here skips only this share.
                        storageUsages.Add(new StorageUsage(item.Key, (long)driveInfo.TotalSize, (long)driveInfo.AvailableFreeSpace, (long)driveInfo.TotalFreeSpace));
                    }
                    catch (Exception ex)
                    {
                        Log.Error($"[RecorderNetworkShare/BuildStorageUsage] Exception occured while trying to read info from {item.Value} : ", ex);
                    }
                }
            }

            return storageUsages;
        }

        private void Load()
        {
            try
            {
                // The field is replaced only after a successful read. With no file, or on any
                // error, the empty dictionary from construction stays.
                Dictionary<string, Credentials> credentials = new Dictionary<string, Credentials>();
                BinaryFormatter formatter = new BinaryFormatter();
                if (File.Exists(CredentialsFile))
                {
                    using (FileStream file = new FileStream(CredentialsFile, FileMode.Open))
                    {
                        credentials = (Dictionary<string, Credentials>)formatter.Deserialize(file);
                        networkShareCredentials = credentials;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error($"[RecorderNetworkShare/Load] Failed to load credentials from \"{CredentialsFile}\" failed.", ex);
            }
        }

        private void Save()
        {
            // syncLock is reentrant, so UpdateCredentials can call this while it already holds the
            // lock.
            lock (syncLock)
            {
                try
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    // FileMode.Create truncates the file, so the whole dictionary is rewritten
                    // each time. A failure is only logged, and UpdateCredentials still reports
                    // success.
                    using (FileStream file = new FileStream(CredentialsFile, FileMode.Create))
                    {
                        formatter.Serialize(file, networkShareCredentials);
                    }
                }
                catch (Exception ex)
                {
                    Log.Error($"[RecorderNetworkShare/Save] Creating \"{CredentialsFile}\" failed.", ex);
                }
            }
        }

        /// <summary>
        /// Maps a normalized share path to the tokens currently issued for it; an entry means the
        /// share is in use.
        /// </summary>
        private Dictionary<string, List<int>> networkShareToken = new Dictionary<string, List<int>>();
        /// <summary>
        /// The reverse of networkShareToken, from token to share path, used by Unmount.
        /// </summary>
        private Dictionary<int, string> tokenNetworkShare = new Dictionary<int, string>();
        /// <summary>
        /// Maps a normalized share path to its credentials; this is the only map saved to
        /// CredentialsFile.
        /// </summary>
        private Dictionary<string, Credentials> networkShareCredentials = new Dictionary<string, Credentials>();
        /// <summary>
        /// Maps a normalized share path to its local mount folder. Mount fills it and only a
        /// successful Unmount clears it; it is kept in memory only.
        /// </summary>
        private Dictionary<string, string> localPathFromNetworkShare = new Dictionary<string, string>();
        private static int token = 0;
        /// <summary>
        /// Static next folder number for mount folders under /media/net, shared by all instances.
        /// </summary>
        private static long localRecordingPathIndex = 0;

        private object syncLock = new object();
        private object validationSyncLock = new object();

        private static readonly Log4netExt Log = new Log4netExt(LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType));
    }
}
