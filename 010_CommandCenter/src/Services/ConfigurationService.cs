/*
 * Manages saved configurations: serializes them to XML with DataContractSerializer, reads them
 * back, and keeps a list of user-defined ones stored as .fav files on the device. Export and
 * Import exchange streams. Save, Load and Delete keep the UserDefined list and the files in the
 * configuration folder in step. All serializers use the shared ConfigurationTypes set, so
 * FillConfigurationTypes must run before any of them. Exported text has the CommandCenter.Data
 * namespace swapped for AppCommon.Util, and Import swaps it back, so an exported file reads back
 * as the same types.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using CommandCenter.Data;
using QUALETRO.Types;
using QUALETRO.Types.Decoder;

namespace CommandCenter.Services
{
    public class ConfigurationService : IConfigurationService<Configuration>
    {
        /// <summary>
        /// Known types handed to every DataContractSerializer in this class. It is static, so all
        /// instances share it. Each serializer copies the set when it is built, so types added
        /// afterwards don't reach serializers that already exist.
        /// </summary>
        protected static HashSet<Type> ConfigurationTypes { get; set; } = new HashSet<Type>();
        public Configuration CurrentConfiguration { get; set; }
        
        public List<Configuration> Preset { get; set; } = new List<Configuration>();
        public List<Configuration> UserDefined { get; set; } = new List<Configuration>();        
        /// <summary>
        /// Evaluated once, when the type is initialized. Load and Save create the folder if it is
        /// missing, so later file operations can assume it exists.
        /// </summary>
        public static string UserDefinedConfigurationsPath = Utilities.Device.DevicePaths.Map("/rw/config/config");
        private const string MECHNamespaceHeader = "AppCommon.Util";
        private const string CCNamespaceHeader = "CommandCenter.Data";
        private InvalidPropertyForConfiguration invalidProperties;
        public InvalidPropertyForConfiguration InvalidProperties
        {
            get => invalidProperties;
            set
            {
                if(invalidProperties != value)
                {
                    invalidProperties = value;
                }
            }
        }

        /// <summary>
        /// Registers every concrete and closed generic type that can appear inside a Configuration
        /// graph. Without them, DataContractSerializer rejects polymorphic members it has not been
        /// told about. Streamer&lt;T&gt; and NetReceiver&lt;T&gt; are registered once per settings
        /// type because each closed generic is a separate contract. HashSet ignores duplicates, so
        /// calling this more than once does no harm.
        /// </summary>
        public void FillConfigurationTypes()
        {
            ConfigurationTypes.Add(typeof(Settings));
            ConfigurationTypes.Add(typeof(QUALETRO.Types.Encoder));
            ConfigurationTypes.Add(typeof(EthernetInterface));
            ConfigurationTypes.Add(typeof(Pipeline));
            ConfigurationTypes.Add(typeof(TimeSettings));
            ConfigurationTypes.Add(typeof(AVProcessor));
            ConfigurationTypes.Add(typeof(AVProcessorSettings));
            ConfigurationTypes.Add(typeof(AudioProcessorSource));
            ConfigurationTypes.Add(typeof(AudioProcessorSourceSettings));
            ConfigurationTypes.Add(typeof(VideoProcessorSource));
            ConfigurationTypes.Add(typeof(VideoProcessorSourceSettings));
            ConfigurationTypes.Add(typeof(AudioCapture));
            ConfigurationTypes.Add(typeof(AudioCaptureSettings));
            ConfigurationTypes.Add(typeof(AnalogAudioCapture));
            ConfigurationTypes.Add(typeof(AnalogAudioCaptureSettings));
            ConfigurationTypes.Add(typeof(MicrophoneCapture));
            ConfigurationTypes.Add(typeof(MicrophoneCaptureSettings));
            ConfigurationTypes.Add(typeof(VideoCapture));
            ConfigurationTypes.Add(typeof(VideoCaptureSettings));
            ConfigurationTypes.Add(typeof(AncillaryCapture));
            ConfigurationTypes.Add(typeof(AncillaryCaptureSettings));
            ConfigurationTypes.Add(typeof(EncoderSettings));
            ConfigurationTypes.Add(typeof(FrameRate));
            ConfigurationTypes.Add(typeof(GroupOfPictures));
            ConfigurationTypes.Add(typeof(ModuleMarker));
            ConfigurationTypes.Add(typeof(ProcAmps));
            ConfigurationTypes.Add(typeof(VideoRateControl));
            ConfigurationTypes.Add(typeof(Recorder));
            ConfigurationTypes.Add(typeof(RecorderSettings));
            ConfigurationTypes.Add(typeof(MPEG2TSSettings));
            ConfigurationTypes.Add(typeof(SRTSettings));
            ConfigurationTypes.Add(typeof(RTMPSettings));
            ConfigurationTypes.Add(typeof(RTPSettings));
            ConfigurationTypes.Add(typeof(RTSPSettings));
            ConfigurationTypes.Add(typeof(VideoMode));
            ConfigurationTypes.Add(typeof(Size));
            ConfigurationTypes.Add(typeof(Streamer<MPEG2TSSettings>));
            ConfigurationTypes.Add(typeof(Streamer<SRTSettings>));
            ConfigurationTypes.Add(typeof(Streamer<RTMPSettings>));
            ConfigurationTypes.Add(typeof(Streamer<RTPSettings>));
            ConfigurationTypes.Add(typeof(Streamer<RTSPSettings>));
            ConfigurationTypes.Add(typeof(AnalogAudioOutput));
            ConfigurationTypes.Add(typeof(AnalogAudioOutputSettings));
            ConfigurationTypes.Add(typeof(Streamer<TalkbackStreamSettings>));
            ConfigurationTypes.Add(typeof(TalkbackStreamSettings));
            ConfigurationTypes.Add(typeof(AVDecoder));
            ConfigurationTypes.Add(typeof(DecoderSettings));
            ConfigurationTypes.Add(typeof(VideoSource));
            ConfigurationTypes.Add(typeof(VideoSourceSettings));
            ConfigurationTypes.Add(typeof(AudioSource));
            ConfigurationTypes.Add(typeof(AudioSourceSettings));
            ConfigurationTypes.Add(typeof(LocalVideoOut));
            ConfigurationTypes.Add(typeof(LocalVideoOutSettings));
            ConfigurationTypes.Add(typeof(LocalAudioOut));
            ConfigurationTypes.Add(typeof(LocalAudioOutSettings));
            ConfigurationTypes.Add(typeof(LocalAncillaryOut));
            ConfigurationTypes.Add(typeof(LocalAncillaryOutSettings));
            ConfigurationTypes.Add(typeof(NetReceiver<NetReceiverSettingsRTSP>));
            ConfigurationTypes.Add(typeof(NetReceiver<NetReceiverSettingsRTP>));
            ConfigurationTypes.Add(typeof(NetReceiver<NetReceiverSettingsMP2TS>));
            ConfigurationTypes.Add(typeof(NetReceiver<NetReceiverSettingsSRT>));
            ConfigurationTypes.Add(typeof(NetReceiverSettingsMP2TS));
            ConfigurationTypes.Add(typeof(NetReceiverSettingsRTSP));
            ConfigurationTypes.Add(typeof(NetReceiverSettingsSRT));
            ConfigurationTypes.Add(typeof(NetReceiverSettingsTalkback));
            ConfigurationTypes.Add(typeof(NetReceiver<NetReceiverSettingsTalkback>));
        }

        public async Task<List<Configuration>> GetDefaultPresetConfigurations()
        {
            // Code before this await runs synchronously on the caller; only the return is
            // deferred. The same pattern appears in Load, Save and Delete.
            await Task.Yield();
            // Returns the live list, not a copy, so callers that change it change this service's
            // state.
            return Preset;
        }

        public async Task<List<Configuration>> GetUserDefinedConfigurations()
        {
            await Task.Yield();
            return UserDefined;
        }

        public Stream Export(Configuration config)
        {
            Stream xmlConfigFile = new MemoryStream();
            try
            {                
                // The pipeline is frozen only while it is written. Unfreeze follows both on
                // success and in the catch, so a serialization error does not leave it frozen.
                config?.SavedSettings?.Pipeline?.FreezeForSerialization();
                DataContractSerializer serializer = new DataContractSerializer(typeof(Configuration), ConfigurationTypes);
                var settings = new XmlWriterSettings { Indent = true };
                // XmlWriterSettings.CloseOutput defaults to false, so disposing the writer flushes
                // the XML but leaves the MemoryStream open for ReplaceNamespaceHeader to reread.
                using (var writer = XmlWriter.Create(xmlConfigFile, settings))
                {
                    serializer.WriteObject(writer, config);
                }
                config?.SavedSettings?.Pipeline?.UnfreezeFromSerialization();                
                // The caller receives a new MemoryStream positioned at 0 that holds the rewritten
                // text, not xmlConfigFile.
                return ReplaceNamespaceHeader(xmlConfigFile, CCNamespaceHeader, MECHNamespaceHeader);
            }
            catch (Exception)
            {
                config?.SavedSettings?.Pipeline?.UnfreezeFromSerialization();
                throw;
            }
        }

        public Configuration Import(Stream fileToImport)
        {
            DataContractSerializer serializer = new DataContractSerializer(typeof(Configuration), ConfigurationTypes);
            bool running = true;
            Configuration configuration = null;
            // The stream must be seekable, because ReplaceNamespaceHeader rewinds it to the start.
            // A null stream yields null here, and ReadObject then throws, which ends the loop with
            // a null result.
            MemoryStream memoryStream = ReplaceNamespaceHeader(fileToImport, MECHNamespaceHeader, CCNamespaceHeader);
            // The loop ends when a read gives both Pipeline and EthernetInterface1, or when any
            // exception occurs. A null result or a null SavedSettings throws
            // NullReferenceException and lands in the catch. Because configuration is assigned
            // only after ReadObject succeeds, the method returns the last object read, or null.
            while (running)
            {
                try
                {
                    configuration = serializer.ReadObject(memoryStream) as Configuration;
                    configuration?.SavedSettings?.Pipeline?.UnfreezeFromSerialization();
                    if (configuration.SavedSettings.Pipeline != null && configuration.SavedSettings.EthernetInterface1 != null)
                    {
                        running = false;
                    }
                }
                catch (Exception)
                {
                    running = false;
                }
            }
            return configuration;
        }

        public async Task<Result> Load()
        {            
            // When the folder is missing it is only created, and UserDefined is left as it was.
            // When the folder exists, FillList clears the list and rebuilds it from the *.fav
            // files.
            if (Directory.Exists(UserDefinedConfigurationsPath))
            {
                string[] xmlConfigurationFiles = Directory.GetFiles(UserDefinedConfigurationsPath, "*.fav");                
                FillList(xmlConfigurationFiles, UserDefined);
            }
            else
            {                
                Directory.CreateDirectory(UserDefinedConfigurationsPath);                
            }

            // The result is Success on every path. Files that fail to parse are dropped silently
            // inside FillList.
            var result = new Result(ResultValue.Success, "Load");
            await Task.Yield();
            return result;
        }

        public async Task<Result> Save(string configName, string configDescription = "")
        {
            if (!Directory.Exists(UserDefinedConfigurationsPath))
            {
                Directory.CreateDirectory(UserDefinedConfigurationsPath);
            }
            // Matches on both Name and Description. If a match exists, nothing is written and
            // Success is still returned, so saving the same name with a different description
            // creates a second entry.
            var config = UserDefined.Find(e => (e.Name == configName && e.Description == configDescription));
            if (config == null)
            {
                // Requires CurrentConfiguration to be set. Otherwise this line throws
                // NullReferenceException.
                var newConfig = new Configuration(CurrentConfiguration.SavedSettings, CurrentConfiguration.DeviceType);                
                newConfig.Name = configName;
                newConfig.Description = configDescription;
                // The new entry joins the list before its file is written, so a failing write
                // leaves it in UserDefined without a file.
                UserDefined.Add(newConfig);

                var filePath = newConfig.FileName;
                if (string.IsNullOrWhiteSpace(filePath))
                {
                    // Picks the first free name. For example, if ExportedConfig1.fav and
                    // ExportedConfig2.fav exist, the loop checks 1, then 2, then 3, and stops at
                    // ExportedConfig3.fav. Backslashes become forward slashes before File.Exists
                    // checks each candidate.
                    int newFileNameSuffix = 1;
                    var file = string.Empty;
                    do
                    {
                        file = Path.Combine(UserDefinedConfigurationsPath, string.Format($"ExportedConfig{newFileNameSuffix}.fav")).Replace("\\", "/");
                        newFileNameSuffix++;
                    } while (File.Exists(file));
                    filePath = file;
                    newConfig.FileName = filePath;
                }

                newConfig?.SavedSettings?.Pipeline?.FreezeForSerialization();
                DataContractSerializer serializer = new DataContractSerializer(typeof(Configuration), ConfigurationTypes);
                var settings = new XmlWriterSettings { Indent = true };
                // Written straight to disk without the namespace swap, so saved .fav files keep
                // CommandCenter.Data names and FillList reads them without ReplaceNamespaceHeader.
                // There is no try here, so a write error skips the unfreeze below.
                using (var writer = XmlWriter.Create(filePath, settings))
                {
                    serializer.WriteObject(writer, newConfig);
                }
                newConfig?.SavedSettings?.Pipeline?.UnfreezeFromSerialization();
            }

            var result = new Result(ResultValue.Success, "Save");
            await Task.Yield();
            return result;
        }

        public async Task<Result> Delete(string configName)
        {
            // Matches on Name only. Every entry with that name is removed from the list, but only
            // the first match's file is deleted.
            var config = UserDefined.Find(e => e.Name == configName);
            if (config != null)
            {
                UserDefined.RemoveAll(e => e.Name == configName);
                File.Delete(config.FileName);
            }
            var result = new Result(ResultValue.Success, "Delete");
            await Task.Yield();
            return result;
        }
        
        /// <summary>
        /// Clears the list first, so it ends up holding only the files that parse in this call. One
        /// serializer is reused for all files.
        /// </summary>
        private void FillList(string[] filePaths, List<Configuration> listToFill)
        {
            listToFill.Clear();
            DataContractSerializer serializer = new DataContractSerializer(typeof(Configuration), ConfigurationTypes);
            foreach (string file in filePaths)
            {                              
                bool running = true;                                
                    while (running)
                    {
                        using (var reader = new StreamReader(file))
                    {
                        try
                        {                            
                            FileInfo modifiedInfo = new FileInfo(file);
                            // Reads the file's underlying stream directly. A file that fails to
                            // parse, or that yields null, throws and is skipped by the catch.
                            var config = serializer.ReadObject(reader.BaseStream) as Configuration;
                            config?.SavedSettings?.Pipeline?.UnfreezeFromSerialization();
                            if (config != null)
                            {
                                // FileName and TimeStamp come from the file on disk, not from the
                                // XML. Delete depends on FileName being set here.
                                config.FileName = file;
                                config.TimeStamp = modifiedInfo.LastWriteTime;
                            }
                            // Only configurations with both a Pipeline and EthernetInterface1 are
                            // kept. Every path through the try sets running to false, so each file
                            // is read once.
                            if (config.SavedSettings.Pipeline != null && config.SavedSettings.EthernetInterface1 != null)
                            {
                                listToFill.Add(config);
                                running = false;
                            }
                            running = false;
                            
                        }
                        catch (Exception)
                        {
                            running = false;
                        }
                    }                                                                                                                                            
                }
            }
        }

        private MemoryStream ReplaceNamespaceHeader(Stream configStream, string oldString, string newString)
        {
            if(configStream != null)
            {
                // Rewinds the stream, so input that was just written, such as Export's
                // MemoryStream, is read from the start. The Replace is a plain text substitution
                // over the whole document, not just namespace declarations. The result is encoded
                // as UTF-8.
                configStream.Seek(0, SeekOrigin.Begin);
                StreamReader sr = new StreamReader(configStream);
                string xmlText = sr.ReadToEnd();
                xmlText = xmlText.Replace(oldString, newString);
                return new MemoryStream(Encoding.UTF8.GetBytes(xmlText));
            }
            return null;            
        }
    }
}
