/*
 * Keeps stream credentials keyed by server location and stores them in a binary file that is
 * rewritten whole on each save. Init loads the file. UpdateCredentials adds or replaces entries,
 * Remove drops one, and Cleanup drops every entry no active streamer references by RTMP push
 * location or RTSP path suffix. Every method but Init and Load takes syncLock, and Save takes it
 * again, which works because the lock is reentrant.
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
    public class StreamCredentials
    {
        private static readonly string CredentialsFile = DevicePaths.Map("/rw/config/QUALETRO.RtmpCredentials.dat");

        public void Init()
        {
            Load();
        }

        public void UpdateCredentials(Dictionary<string, Credentials> updatedStreamCredentials)
        {
            lock (syncLock)
            {
                if (updatedStreamCredentials != null)
                {
                    foreach (KeyValuePair<string, Credentials> item in updatedStreamCredentials)
                    {
                        if (credentialsByServerLocation.ContainsKey(item.Key))
                        {
                            // Null and Credentials.Empty values are skipped, so this method only
                            // adds or replaces and never removes; Remove and Cleanup do that.
                            if (item.Value != null && item.Value != Credentials.Empty)
                            {
                                credentialsByServerLocation[item.Key] = item.Value;
                            }
                        }
                        else
                        {
                            if (item.Value != null && item.Value != Credentials.Empty)
                            {
                                credentialsByServerLocation.Add(item.Key, item.Value);
                            }
                        }
                    }
                    // Saved whenever the input is not null, even if no entry changed.
                    Save();
                }
            }
        }

        public Credentials RetrieveCredentials(string key)
        {
            Credentials credential = null;
            lock (syncLock)
            {
                // Returns null for a null key, a missing key, or a dictionary left null by Load.
                if (key != null && credentialsByServerLocation != null && credentialsByServerLocation.ContainsKey(key))
                {
                    credential = credentialsByServerLocation[key];
                }
            }
            return credential;
        }

        public void Remove(string key)
        {
            lock (syncLock)
            {
                // The file is rewritten only when an entry was actually removed. A null key makes
                // Dictionary.Remove throw ArgumentNullException.
                if (credentialsByServerLocation?.Remove(key) == true)
                {
                    Save();
                }
            }
        }

        public void Cleanup(List<IModule> activestreamerModules)
        {
            lock (syncLock)
            {
            // With no active streamers, no credentials are kept: the whole store is cleared and
            // saved.
            if (activestreamerModules == null || activestreamerModules.Count == 0)
            {
                credentialsByServerLocation.Clear();
                Save();
                return;
            }

            List<string> streamCredentialsToRemove = new List<string>();
            // An entry survives if any RTMP streamer's PushLocation or RTSP streamer's PathSuffix
            // equals its key exactly; other module types keep nothing. Example: with keys A and B
            // and one RTMP streamer pushing to A, only B is removed.
            foreach (var streamCredential in credentialsByServerLocation)
            {
                bool stillUsed = false;
                foreach (IModule module in activestreamerModules)
                {
                    if (module is Streamer<RTMPSettings> moduleRTMPSettings)
                    {
                        if (moduleRTMPSettings.Settings.PushLocation == streamCredential.Key)
                        {
                            stillUsed = true;
                        }
                    }
                    else if (module is Streamer<RTSPSettings> moduleRTSPSettings)
                    {
                        if (moduleRTSPSettings.Settings.PathSuffix == streamCredential.Key)
                        {
                            stillUsed = true;
                        }
                    }
                }
                if (!stillUsed)
                {
                    streamCredentialsToRemove.Add(streamCredential.Key);
                }
            }
            // Removal happens after the scan because a Dictionary cannot be changed while it is
            // enumerated.
            foreach (string streamCredentialKey in streamCredentialsToRemove)
            {
                credentialsByServerLocation.Remove(streamCredentialKey);
            }

            if (streamCredentialsToRemove.Count > 0)
            {
                Save();
            }
            }
        }

        private void Load()
        {
            try
            {
                BinaryFormatter formatter = new BinaryFormatter();
                if (File.Exists(CredentialsFile))
                {
                    using (FileStream file = new FileStream(CredentialsFile, FileMode.Open))
                    {
                        // Replaced only after a successful read; a missing file or an error keeps
                        // the empty dictionary.
                        credentialsByServerLocation = (Dictionary<string, Credentials>)formatter.Deserialize(file);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error($"[StreamCredentials/Load](EXCEPTION) Failed to load credentials from \"{CredentialsFile}\" failed.", ex);
            }
        }

        private void Save()
        {
            lock (syncLock)
            {
                try
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    // FileMode.Create truncates any existing file, so the file holds exactly the
                    // current dictionary; errors are only logged.
                    using (FileStream file = new FileStream(CredentialsFile, FileMode.Create))
                    {
                        formatter.Serialize(file, credentialsByServerLocation);
                    }
                }
                catch (Exception ex)
                {
                    Log.Error($"[StreamCredentials/Save](EXCEPTION) Creating \"{CredentialsFile}\" failed.", ex);
                }
            }
        }

        /// <summary>
        /// Maps a server location (an RTMP push location or RTSP path suffix) to its credentials.
        /// </summary>
        private Dictionary<string, Credentials> credentialsByServerLocation = new Dictionary<string, Credentials>();

        private object syncLock = new object();

        private static readonly Log4netExt Log = new Log4netExt(LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType));
    }
}
