/*
 * Keeps a table of stream credentials keyed by string in memory and mirrors it to a binary file in
 * the device's writable config area. Init loads the file. After that, updates, removals and
 * cleanup change the table under one lock and rewrite the whole file, while lookups only read. The
 * keys come from several kinds of modules: RTMP push locations, RTSP path suffixes, SRT streamer
 * IDs and SRT receiver friendly names. Cleanup drops any entry whose key no active module still
 * uses. Loading goes through a binder that limits which assemblies the stored types may come from.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using QUALETRO.Types;
using QUALETRO.Types.Decoder;

using Utilities.Device;

namespace QUALETRO.Device
{
    public class RtmpCredentials
    {
        #region CONSTANTES
        /// <summary>
        /// Static, so every instance reads and writes the same mapped file path.
        /// </summary>
        private static readonly string CredentialsFile = DevicePaths.Map("/rw/config/QUALETRO.RtmpCredentials.dat");
        #endregion CONSTANTES

        #region MEMBRES
        private static readonly Log4netExt Log = new Log4netExt(log4net.LogManager.GetLogger(typeof(Device)));
            
        /// <summary>
        /// UpdateCredentials never stores a null or Credentials.Empty value; Load replaces the
        /// whole table with whatever the file holds.
        /// </summary>
        private Dictionary<string, Credentials> credentialsByServerLocation = new Dictionary<string, Credentials>();
        /// <summary>
        /// Guards the table. Save takes this lock again while callers already hold it, which works
        /// because a C# lock is reentrant for the same thread.
        /// </summary>
        private object syncLock = new object();
        #endregion MEMBRES

        #region API
        /// <summary>
        /// If a change is saved before Init runs, the file is overwritten with only the entries set
        /// in memory so far.
        /// </summary>
        public void Init()
        {
            Load();
        }

        /// <summary>
        /// Merges into the table rather than replacing it. Example: the table holds {A:a} and the
        /// update is {A:Empty, B:b, C:null}; A is removed, B is added and C is ignored, giving
        /// {B:b}. A null argument does nothing and writes nothing, while any non-null dictionary,
        /// even an empty one, rewrites the file.
        /// </summary>
        public void UpdateCredentials(Dictionary<string, Credentials> updatedStreamCredentials)
        {
            lock (syncLock)
            {
                if (updatedStreamCredentials != null)
                {
                    foreach (KeyValuePair<string, Credentials> pair in updatedStreamCredentials)
                    {
                        if (credentialsByServerLocation.ContainsKey(pair.Key))
                        {
                            // A null or Empty value for an existing key means remove that key.
                            if ((pair.Value != null) && (pair.Value != Credentials.Empty))
                            {
                                credentialsByServerLocation[pair.Key] = pair.Value;
                            }
                            else
                            {
                                credentialsByServerLocation.Remove(pair.Key);
                            }
                        }
                        else if ((pair.Value != null) && (pair.Value != Credentials.Empty))
                        {
                            credentialsByServerLocation.Add(pair.Key, pair.Value);
                        }
                    }

                    Save();
                }
            }
        }

        /// <summary>
        /// Returns null when the key has no entry.
        /// </summary>
        public Credentials RetrieveCredentials(string key)
        {
            Credentials credentials = null;
            lock (syncLock)
            {
                if (credentialsByServerLocation != null)
                {
                    if (credentialsByServerLocation.ContainsKey(key))
                    {
                        credentials = credentialsByServerLocation[key];
                    }
                }
            }

            return credentials;
        }

        public void Remove(string key)
        {
            lock (syncLock)
            {
                // Dictionary.Remove returns true only when the key existed, so the file is
                // rewritten only on an actual removal.
                if (credentialsByServerLocation?.Remove(key) == true)
                {
                    Save();
                }
            }
        }

        /// <summary>
        /// A null or empty module list clears every entry and saves. Otherwise an entry survives
        /// only if some module's key matches it. Example: with keys {p, 42} and one RTMP streamer
        /// pushing to p, the 42 entry is removed unless an SRT streamer's ModuleID prints as 42.
        /// </summary>
        public void Cleanup(List<IModule> activestreamerModules)
        {
            lock (syncLock)
            {
            if ((activestreamerModules == null) || (activestreamerModules.Count == 0))
            {
                credentialsByServerLocation.Clear();
                Save();
            }
            else
            {
                // Keys are collected first and removed after the loop, because removing from a
                // Dictionary while enumerating it throws InvalidOperationException.
                List<string> removalList = new List<string>();
                foreach (KeyValuePair<string, Credentials> pair in credentialsByServerLocation)
                {
                    bool found = false;

                    // Modules of any other type never match. The loop keeps scanning after a
                    // match; it does not stop early.
                    foreach (IModule module in activestreamerModules)
                    {
                        if (module is Streamer<RTMPSettings> rtmpStreamer)
                        {
                            if (rtmpStreamer.Settings.PushLocation == pair.Key)
                            {
                                found = true;
                            }
                        }
                        else if (module is Streamer<RTSPSettings> rtspStreamer)
                        {
                            if (rtspStreamer.Settings.PathSuffix == pair.Key)
                            {
                                found = true;
                            }
                        }
                        else if (module is Streamer<SRTSettings> srtStreamer)
                        {
                            if (srtStreamer.ModuleID.ToString() == pair.Key)
                            {
                                found = true;
                            }
                        }
                        else if (module is NetReceiver<NetReceiverSettingsSRT> srtReceiver)
                        {
                            if (srtReceiver.FriendlyName == pair.Key)
                            {
                                found = true;
                            }
                        }
                    }

                    if (found == false)
                    {
                        removalList.Add(pair.Key);
                    }
                }

                foreach (string key in removalList)
                {
                    credentialsByServerLocation.Remove(key);
                }

                if (removalList.Count > 0)
                {
                    Save();
                }
            }
            }
        }
        #endregion API

        #region PRIVATE
        /// <summary>
        /// A missing file leaves the current table as it is. The table is replaced only after
        /// Deserialize returns, so any exception is logged and leaves the old table in place. No
        /// lock is taken here.
        /// </summary>
        private void Load()
        {
            try
            {
                BinaryFormatter bf = new BinaryFormatter();
                // The binder is consulted for each type name the stream contains.
                bf.Binder = new CredentialsBinder();
                if (File.Exists(CredentialsFile) == true)
                {
                    using (FileStream fileStream = new FileStream(CredentialsFile, FileMode.Open))
                    {
                        credentialsByServerLocation = (Dictionary<string, Credentials>)bf.Deserialize(fileStream);
                    }
                }
            }
            catch (Exception ex)
            {
                string message = $"Failed to load credentials from \"{CredentialsFile}\" failed.";
                Log.Error("[StreamCredentials/Load](EXCEPTION) " + message, ex);
            }
        }

        /// <summary>
        /// FileMode.Create truncates the existing file. On failure the error is logged and the
        /// in-memory table stays changed, so memory and file can differ until the next successful
        /// save.
        /// </summary>
        private void Save()
        {
            lock (syncLock)
            {
                try
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    using (FileStream fileStream = new FileStream(CredentialsFile, FileMode.Create))
                    {
                        formatter.Serialize(fileStream, credentialsByServerLocation);
                    }
                }
                catch (Exception ex)
                {
                    string message = $"Creating \"{CredentialsFile}\" failed.";
                    Log.Error("[StreamCredentials/Save](EXCEPTION) " + message, ex);
                }
            }
        }

        /// <summary>
        /// A null return lets the formatter resolve the type normally. Only the core library, under
        /// either runtime's name, and the assembly that defines Credentials are accepted; any other
        /// assembly raises SerializationException, which Load catches and logs.
        /// </summary>
        private sealed class CredentialsBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                string name = new AssemblyName(assemblyName).Name;
                if (name == "mscorlib" || name == "System.Private.CoreLib" || name == typeof(Credentials).Assembly.GetName().Name)
                {
                    return null;
                }

                throw new SerializationException($"Type \"{typeName}\" is not allowed in \"{CredentialsFile}\".");
            }
        }
        #endregion PRIVATE
    }
}
