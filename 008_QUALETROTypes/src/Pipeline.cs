/*
 * Holds a media-processing graph as a flat list of modules. Each module points at its neighbours
 * through In/Ins and Out/Outs references. Static helpers classify modules, read port indexes and
 * judge frame-rate conversions. Connect, Disconnect and the removal methods keep both ends of
 * every link in step, after ValidateConnectionModules has approved the pair. Validate runs a fixed
 * series of rule checks that all append to one shared violation list, while
 * ReducePipelineToMinimumFunctional clones the graph and prunes it down to recognised complete
 * paths so that IsFunctionnallyEquals can compare two reduced graphs. Equality, hashing, cloning
 * and the debug text all find modules by ModuleID rather than by reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using QUALETRO.Types.Decoder;
using ServiceStack.Text;
using ServiceStack;

namespace QUALETRO.Types
{
    /// <summary>
    /// Serialized through its DataMember properties, the list of modules and the framerate family.
    /// Equals, GetHashCode, DeepClone and ToString each put modules into a dictionary keyed by
    /// ModuleID with Add, so a pipeline holding two modules with the same ID makes them throw
    /// ArgumentException. Module IDs are therefore expected to be unique, which Validate reports on
    /// through CheckUniqueModuleIDs.
    /// </summary>
    [DataContract]
    [Serializable]
    public class Pipeline : IEquatable<Pipeline>, IDeepCloneable
    {
        #region "Constructors"

        public Pipeline()
        {
            // The list starts empty but non-null; most members below iterate Modules without a
            // null check.
            Modules = new List<IModule>();
        }
        #endregion

        #region "Modules, ID and Properties."
        /// <summary>
        /// Copied by DeepClone and compared as a plain string in Equals and GetHashCode. It keeps
        /// the "30/60" initializer unless a setter or CustomDeserialization replaces it.
        /// </summary>
        [DataMember]
        public string FramerateFamily { get; set; } = "30/60";

        /// <summary>
        /// Owns every module of the graph. Link properties on the modules refer to other entries of
        /// this list, and cloning and validation expect every linked module to appear here under
        /// its own ModuleID.
        /// </summary>
        [DataMember]
        public List<IModule> Modules { get; set; }

        public static bool operator ==(Pipeline left, Pipeline right)
        {
            // The object casts and ReferenceEquals keep this operator from calling itself. Two
            // nulls or the same instance give true, exactly one null gives false, and any other
            // pair defers to Equals(Pipeline).
            if (object.ReferenceEquals(left, right))
                return true;
            if (((object)left == null) || ((object)right == null))
                return false;
            return left.Equals(right);
        }

        public static bool operator !=(Pipeline left, Pipeline right)
        {
            // Defined as the negation of == so the two operators can never disagree.
            return !(left == right);
        }

        /// <summary>
        /// Get the list of modules in the passed-in list that are of type T or inherit from type T
        /// </summary>
        /// <typeparam name="T">The type of module to seek</typeparam>
        /// <param name="modules">The list of objects to search</param>
        /// <returns>The list of T that are in modules</returns>
        public static List<T> GetModulesOfType<T>(IEnumerable<IModule> modules) where T : class, IModule
        {
            // Uses an as-cast, so modules of a class derived from T are included, while null
            // entries and modules of other types are skipped. The result keeps the order of the
            // input sequence. Example: with T = AVProcessor, only processors and their subclasses
            // come back, and IsFunctionnallyEquals relies on this to pick processors from a
            // reduced pipeline.
            var moduleList = new List<T>();
            foreach (var terminal in modules)
            {
                var module = terminal as T;
                if (module != null)
                {
                    moduleList.Add(module);
                }
            }

            return moduleList;
        }

        /// <summary>
        /// Returns if the passed-in module is a type of capture module.
        /// </summary>
        /// <param name="module">The module to verify.</param>
        /// <returns>True if the module is a type of capture Module, false otherwise.</returns>
        /// <exception cref="ArgumentNullException">Throws when the passed-in is null.</exception>
        public static bool IsACaptureModule(IModule module)
        {
            if (module == null)
            { throw new ArgumentNullException(nameof(module)); }

            // Exactly five module kinds count as captures here, and the is-tests also accept
            // classes derived from them. This set is wider than IsAnAudioCaptureModule because it
            // adds VideoCapture and AncillaryCapture.
            return module is VideoCapture 
                || module is AudioCapture 
                || module is AnalogAudioCapture
                || module is AncillaryCapture
                || module is MicrophoneCapture;
        }

        /// <summary>
        /// Returns if the passed-in module is a type of NetReceiver module.
        /// </summary>
        /// <param name="module">The module to verify.</param>
        /// <returns>True if the module is a type of NetReceiver Module, false otherwise.</returns>
        /// <exception cref="ArgumentNullException">Throws when the passed-in is null.</exception>
        public static bool IsANetReceiverModule(IModule module)
        {
            if (module == null)
            { throw new ArgumentNullException(nameof(module)); }

            // Only these five closed NetReceiver types, or classes derived from them, match; a
            // NetReceiver closed over any other settings type returns false.
            return module is NetReceiver<NetReceiverSettingsRTSP> 
                || module is NetReceiver<NetReceiverSettingsMP2TS>
                || module is NetReceiver<NetReceiverSettingsSRT>
                || module is NetReceiver<NetReceiverSettingsRTP>
                || module is NetReceiver<NetReceiverSettingsTalkback>;
        }
        /// <summary>
        /// Returns whether or not the specified module is an MP2TS or SRT netReceiver configured to transcode.
        /// </summary>
        /// <param name="module">The module to verify.</param>
        /// <returns>True if the module is a netReceiver configured to transcode, false otherwise.</returns>
        public static bool IsTranscoding(IModule module)
        {
            // Only MP2TS and SRT receivers can yield true, and the two tests exclude each other
            // because one object can't be both closed types. For either of them, the result is
            // true when its single Out is any Streamer<T> as judged by IsAStreamerModule. RTSP,
            // RTP and talkback receivers, other modules and a null Out all give false.
            bool result = false;
            if (module is NetReceiver<NetReceiverSettingsMP2TS>)
            {
                var temp = module as IOutModule;
                if (temp.Out != null && (IsAStreamerModule(temp.Out))) 
                { 
                    result = true;
                }
            }
            if (module is NetReceiver<NetReceiverSettingsSRT>)
            {
                var temp = module as IOutModule;
                if (temp.Out != null && IsAStreamerModule(temp.Out))
                { 
                    result = true;
                }
            }
            return result;
        }

        public static bool FrameRateConversionValid(FrameRate inputFrameRate, FrameRate outputFrameRate)
        {
            bool result = false;
            double tolerance = 0.1;   // tolerate errors from integer/decimal divergences
            if (inputFrameRate.Denominator != 0 && outputFrameRate.Numerator != 0)
            {
                // test1 and test2 are the two rates in frames per second; they only serve to ask
                // whether each rate is a whole number.
                double test1 = (double)inputFrameRate.Numerator / (double)inputFrameRate.Denominator;
                double test2 = (double)outputFrameRate.Numerator / (double)outputFrameRate.Denominator;

                // Disallow invalid fraction rates: fractions and non fractions aren't compatible
                if ((test1 % 1 != 0 && test2 % 1 == 0) || (test1 % 1 == 0 && test2 % 1 != 0))
                {
                    // On a double, x % 1 is the fractional part, so 60000/1001 (about 59.94)
                    // counts as fractional and 30/1 as whole. Mixing the two kinds, as in 59.94 in
                    // and 30 out, is rejected here before any ratio is computed.
                    result = false;
                }
                else
                {
                    // The factor is input rate divided by output rate, computed as a cross product
                    // to avoid dividing the two rates separately. Example: 60/1 in and 30/1 out
                    // gives 60·1 / (1·30) = 2, which is accepted. 60000/1001 in and 30000/1001 out
                    // also gives exactly 2. 50/1 in and 30/1 out gives about 1.67, which is
                    // rejected. The zero checks above keep this divisor's two terms away from
                    // zero.
                    var frameRateFactor = ((double)inputFrameRate.Numerator * outputFrameRate.Denominator)
                                    / ((double)inputFrameRate.Denominator * outputFrameRate.Numerator);

                    // The accepted windows are [1.9, 2.1] for halving the rate (60 to 30), [0.9,
                    // 1.1] for keeping it, and [0.4, 0.6] for doubling it (30 to 60). Any other
                    // factor leaves result false.
                    if (frameRateFactor >= (2 - tolerance) && frameRateFactor <= (2 + tolerance)) { result = true; }
                    else if (frameRateFactor >= (1 - tolerance) && frameRateFactor <= (1 + tolerance)) { result = true; }
                    else if (frameRateFactor >= (0.5 - tolerance) && frameRateFactor <= (0.5 + tolerance)) { result = true; }
                }
            }
            return result;
        }
        /// <summary>
        /// Returns if the passed-in netReceiver , which is of type IModule, has changed the contents of its settings
        /// </summary>
        /// <param name="originalRootModule">The original module.</param>
        /// <param name="modifiedRootModule">The modified module.</param>
        public static bool IsNetReceiverSettingsChanged(IModule originalRootModule, IModule modifiedRootModule)
        {
            // Starting at true means that any pair which isn't two receivers of the same settings
            // type counts as changed. That includes an RTSP receiver against an SRT receiver, or
            // any non-receiver module.
            bool isChanged = true;

            // Each as-cast yields null unless the module is exactly that closed receiver type or
            // derives from it, so at most one variable per side is non-null.
            var originalRTSPNetReceiver = originalRootModule as NetReceiver<NetReceiverSettingsRTSP>;
            var originalMP2TSNetReceiver = originalRootModule as NetReceiver<NetReceiverSettingsMP2TS>;
            var originalMultiChannelSRTNetReceiver = originalRootModule as NetReceiver<NetReceiverSettingsSRT>;
            var originalTalkbackNetReceiver = originalRootModule as NetReceiver<NetReceiverSettingsTalkback>;
            var originalRTPNetReceiver = originalRootModule as NetReceiver<NetReceiverSettingsRTP>;

            var modifiedRTSPNetReceiver = modifiedRootModule as NetReceiver<NetReceiverSettingsRTSP>;
            var modifiedMP2TSNetReceiver = modifiedRootModule as NetReceiver<NetReceiverSettingsMP2TS>;
            var modifiedMultiChannelSRTNetReceiver = modifiedRootModule as NetReceiver<NetReceiverSettingsSRT>;
            var modifiedTalkbackNetReceiver = modifiedRootModule as NetReceiver<NetReceiverSettingsTalkback>;
            var modifiedRTPNetReceiver = modifiedRootModule as NetReceiver<NetReceiverSettingsRTP>;

            // At most one of these blocks can run, because both modules must be the same closed
            // NetReceiver type. The answer is then simply whether the two Settings objects compare
            // unequal with !=.
            if ((originalRTSPNetReceiver != null) && (modifiedRTSPNetReceiver != null))
            {
                isChanged = originalRTSPNetReceiver.Settings != modifiedRTSPNetReceiver.Settings;
            }
            if ((originalMP2TSNetReceiver != null) && (modifiedMP2TSNetReceiver != null))
            {
                isChanged = originalMP2TSNetReceiver.Settings != modifiedMP2TSNetReceiver.Settings;
            }
            if ((originalMultiChannelSRTNetReceiver != null) && (modifiedMultiChannelSRTNetReceiver != null))
            {
                isChanged = originalMultiChannelSRTNetReceiver.Settings != modifiedMultiChannelSRTNetReceiver.Settings;
            }
            if ((originalTalkbackNetReceiver != null) && (modifiedTalkbackNetReceiver != null))
            {
                isChanged = originalTalkbackNetReceiver.Settings != modifiedTalkbackNetReceiver.Settings;
            }
            if ((originalRTPNetReceiver != null) && (modifiedRTPNetReceiver != null))
            {
                isChanged = originalRTPNetReceiver.Settings != modifiedRTPNetReceiver.Settings;
            }
            return isChanged;
        }
        /// <summary>
        /// Returns if the passed-in netReceiver , which is of type IModule, is an RTSP netReceiver of Uri type rtsp:/// which is defined in Work Orders of None.
        /// </summary>
        /// <param name="netReceiverModule">The module to verify.</param>
        public static bool IsNetReceiverIsNone(IModule netReceiverModule)
        {
            bool isNone = false;
            // Only RTSP receivers are inspected, and every other module returns false.
            var RTSPNetReceiver = netReceiverModule as NetReceiver<NetReceiverSettingsRTSP>;

            if ((RTSPNetReceiver != null))
            {
                isNone = RTSPNetReceiver.Uri.ToString().Equals("rtsp:///" );
            }            
            return isNone;
        }

        /// <summary>
        /// Returns if the passed-in module is a type of audio capture module.
        /// </summary>
        /// <param name="module">The module to verify.</param>
        /// <returns>True if the module is a type of audio capture Module, false otherwise.</returns>
        /// <exception cref="ArgumentNullException">Throws when the passed-in is null.</exception>
        public static bool IsAnAudioCaptureModule(IModule module)
        {
            if (module == null)
            { throw new ArgumentNullException(nameof(module)); }

            // MicrophoneCapture is counted both here and in IsAnAnalogAudioCaptureModule;
            // VideoCapture and AncillaryCapture return false.
            return module is AudioCapture || module is AnalogAudioCapture || module is MicrophoneCapture;
        }

        /// <summary>
        /// Returns if the passed-in module is a type of analog audio capture module.
        /// </summary>
        /// <param name="module">The module to verify.</param>
        /// <returns>True if the module is a type of analog audio capture Module, false otherwise.</returns>
        /// <exception cref="ArgumentNullException">Throws when the passed-in is null.</exception>
        public static bool IsAnAnalogAudioCaptureModule(IModule module)
        {
            if (module == null)
            { throw new ArgumentNullException(nameof(module)); }

            // This is a subset of IsAnAudioCaptureModule; plain AudioCapture returns false here.
            return module is AnalogAudioCapture || module is MicrophoneCapture;
        }

        /// <summary>
        /// Returns if the passed-in module is a type of streamer module.
        /// </summary>
        /// <param name="module">The module to verify.</param>
        /// <returns>True if the module is a type of Streamer Module, false otherwise.</returns>
        /// <exception cref="ArgumentNullException">Throws when the passed-in is null.</exception>
        public static bool IsAStreamerModule(IModule module)
        {
            if (module == null)
            { throw new ArgumentNullException(nameof(module)); }

            Type type = module.GetType();

            // Compares the runtime type's generic definition with Streamer<>, so a Streamer of any
            // settings type matches. A non-generic class deriving from some Streamer<T> does not
            // match, because its own runtime type isn't a constructed generic type.
            var isAStreamerModule = type.IsConstructedGenericType && type.GetGenericTypeDefinition() == typeof(Streamer<>);

            return isAStreamerModule;
        }

        /// <summary>
        /// If you know that a module is a capture module, get its PortIndex with this helper method.
        /// </summary>
        /// <param name="module">A module that has a PortIndex property.</param>
        /// <returns>The Index.</returns>
        /// <exception cref="ArgumentNullException">Throws when the passed-in is null.</exception>
        /// <exception cref="ArgumentException">Throws when the passed-in module isn't an audio or video source.</exception>
        public static int GetCapturePortIndex(IModule module)
        {
            if (module == null)
            { throw new ArgumentNullException(nameof(module)); }

            var videoModule = module as VideoCapture;
            var audioModule = module as AudioCapture;
            var analogAudioModule = module as AnalogAudioCapture;
            var microphoneModule = module as MicrophoneCapture;
            // The ?? chain takes the PortIndex of whichever cast succeeded, and falls back to -1
            // when none did. Example: an AudioCapture on port 3 gives 3.
            var portIndex = videoModule?.PortIndex ?? audioModule?.PortIndex ?? analogAudioModule?.PortIndex ?? microphoneModule?.PortIndex ?? -1;

            // An AudioSource is let through and gets -1 back without an exception. Any other
            // module without a capture port throws, and so does a capture module whose PortIndex
            // is itself negative, since only the sign is tested.
            if (portIndex < 0 && !(module is AudioSource))
            { throw new ArgumentException(string.Format("Passed-in module isn't a capture module but is of type {0}", module.GetType().Name)); }

            return portIndex;
        }

        /// <summary>
        /// If you know that a module is an output module, get its PortIndex with this helper method.
        /// </summary>
        /// <param name="module">A module that has a PortIndex property.</param>
        /// <returns>The Index.</returns>
        /// <exception cref="ArgumentNullException">Throws when the passed-in is null.</exception>
        /// <exception cref="ArgumentException">Throws when the passed-in module isn't an audio or video output module.</exception>
        public static int GetOutputPortIndex(IModule module)
        {
            if (module == null)
            { throw new ArgumentNullException(nameof(module)); }

            var videoModule = module as LocalVideoOut;
            var analogAudioModule = module as AnalogAudioOutput;
            // Only LocalVideoOut and AnalogAudioOutput are recognised. Any other type, or one of
            // these two with a negative PortIndex, ends in ArgumentException below.
            var portIndex = videoModule?.PortIndex ?? analogAudioModule?.PortIndex ?? -1;

            if (portIndex < 0)
            { throw new ArgumentException(string.Format($"Passed-in module isn't an output module")); }

            return portIndex;
        }

        /// <summary>
        /// Recursively traverses upstream modules, adding the uppermost module it can find in each chain.
        /// </summary>
        /// <param name="module">The module for which to find the upstream root.</param>
        /// <param name="upstreamRootModules">The list of upstream-most modules associated with module.</param>
        public static void GetUpstreamRootModules(IModule module, List<IModule> upstreamRootModules)
        {
            // Walks upward depth first. A set single In is followed in preference to an Ins list,
            // and a module with no In and an empty or null Ins is a root and gets appended.
            // Results are not deduplicated, so two branches reaching the same capture add it
            // twice. Example: a processor whose Ins are a video source fed by capture V and an
            // audio source fed by capture A appends V, then A.
            var inMod = module as IInModule;
            var insMod = module as IInModules;

            if (inMod?.In != null)
            {
                GetUpstreamRootModules(inMod.In, upstreamRootModules);
            }
            else if (insMod?.Ins?.Count > 0)
            {
                foreach (var upstreamModule in insMod.Ins)
                {
                    GetUpstreamRootModules(upstreamModule, upstreamRootModules);
                }
            }
            else
            {
                upstreamRootModules.Add(module);
            }
        }

        public static bool ReducePipelineToMinimumFunctional(Pipeline initialPipeline, out Pipeline reducedPipeline)
        {
            // Collects the IDs of modules on complete paths in six passes: processor paths,
            // decoder paths, analog outputs, receiver-to-streamer paths, HLS streamers and
            // snapshot captures. It then returns either a whole clone (false) or a pruned clone
            // (true). Both branches work on DeepClone output, so initialPipeline itself is left
            // unmodified.
            var pipelineLengthHasChanged = false;
            // Filled by every pass below; being a HashSet, it stores a module found on several
            // paths only once.
            var requiredModuleIDs = new HashSet<System.Guid>();

            #region IdentifyFullVideoProcessingPathsUsUsingAVProcessors

            // Processor pass. A processor counts only when it has at least one captured input and
            // at least one encoder that feeds something. When it counts, the processor, those
            // inputs and those encoders with their direct outputs are all required.
            var avProcessors = initialPipeline.Modules.Where(m => m is AVProcessor);

            foreach (var avProcessor in avProcessors)
            {
                var processor = avProcessor as AVProcessor;
                var inGuids = new List<Guid>();
                var outGuids = new List<Guid>();

                // Look upstream for input path to identify required modules.
                foreach (var module in processor.Ins)
                {
                    var videoProcessorSource = module as VideoProcessorSource;
                    // A video processor source qualifies only when its In is a VideoCapture; both
                    // the source's ID and the capture's ID are recorded.
                    if (videoProcessorSource != null && videoProcessorSource.In as VideoCapture != null)
                    {
                        inGuids.Add(videoProcessorSource.ModuleID);
                        inGuids.Add(videoProcessorSource.In.ModuleID);
                    }
                    var audioProcessorSource = module as AudioProcessorSource;
                    var ancCapture = module as AncillaryCapture;
                    // An ancillary capture wired straight into the processor is kept only when its
                    // Outs list is non-empty, and only its own ID is recorded.
                    if (ancCapture != null)
                    {
                        if (ancCapture.Outs.Count > 0)
                        {
                            inGuids.Add(ancCapture.ModuleID);
                        }

                    }
                    // Audio sources qualify when fed by any of the three audio capture types, the
                    // same set IsAnAudioCaptureModule accepts.
                    if (audioProcessorSource != null && ((audioProcessorSource.In is AudioCapture) || (audioProcessorSource.In is AnalogAudioCapture) || (audioProcessorSource.In is MicrophoneCapture)))
                    {
                        inGuids.Add(audioProcessorSource.ModuleID);
                        inGuids.Add(audioProcessorSource.In.ModuleID);
                    }
                }

                // Look downstream for output path to identify required modules.
                foreach (var module in processor.Outs)
                {
                    var encoder = module as Encoder;
                    // Only Encoder outputs are followed, and only one level down: the encoder's
                    // direct Outs are recorded, nothing beyond them. An encoder with an empty Outs
                    // adds nothing, not even its own ID.
                    if (encoder != null)
                    {
                        var outputModuleGuids = encoder.Outs.Select(o => o.ModuleID);
                        if (outputModuleGuids.Count() > 0)
                        {
                            outGuids.AddRange(outputModuleGuids);
                            outGuids.Add(encoder.ModuleID);
                        }
                    }
                }

                // If only one path, then all modules are required.
                if (inGuids.Count > 0 && outGuids.Count > 0)
                {
                    // Both sides must be found. A processor with inputs but no working encoder, or
                    // the reverse, leaves none of its IDs added by this pass, although a later
                    // pass may still add some of them.
                    requiredModuleIDs.UnionWith(inGuids);
                    requiredModuleIDs.UnionWith(outGuids);
                    requiredModuleIDs.Add(processor.ModuleID);
                }
            }
            #endregion

            #region IdentifyFullVideoProcessingPathsUsingAVDecoders
            // Decoder pass. A decoder's input counts when it is one of the five NetReceiver types.
            // Its outputs count when they reach a local video, audio or ancillary output as traced
            // below.
            var avDecoders = initialPipeline.Modules.Where(m => m is AVDecoder);

            foreach (var avDecoder in avDecoders)
            {
                var decoder = avDecoder as AVDecoder;
                var inGuids = new List<Guid>();
                var outGuids = new List<Guid>();
                var rtspNetReceiver = decoder.In as NetReceiver<NetReceiverSettingsRTSP>;
                var mpeg2tsNetReceiver = decoder.In as NetReceiver<NetReceiverSettingsMP2TS>;
                var multiChannelSRTNetReceiver = decoder.In as NetReceiver<NetReceiverSettingsSRT>;
                var talkbackNetReceiver = decoder.In as NetReceiver<NetReceiverSettingsTalkback>;
                var rtpNetReceiver = decoder.In as NetReceiver<NetReceiverSettingsRTP>;

                if (rtspNetReceiver != null || mpeg2tsNetReceiver != null || multiChannelSRTNetReceiver != null || talkbackNetReceiver != null || rtpNetReceiver != null)
                {
                    // Only the receiver's own ID is recorded; nothing upstream of it is walked.
                    inGuids.Add(decoder.In.ModuleID);
                }
                // Both flags carry over from one item of the loop to the next and are only ever
                // set, never cleared. An audio or ancillary item is therefore affected only by
                // video outputs that come before it in decoder.Outs.
                bool transcodingAncillary = false;
                bool hasRecorder = false;
                // Look downstream for output path to identify required modules.
                foreach (var item in decoder.Outs)
                {
                    var videoModule = item as VideoSource;
                    var audioModule = item as AudioSource;
                    var ancillaryModule = item as LocalAncillaryOut;
                    if (videoModule != null)
                    {
                        // A video source may reach LocalVideoOut through a VideoCompositor or
                        // directly. Either way the source, the output and any compositor in
                        // between become required. A compositor whose Out is anything else
                        // contributes nothing.
                        var compositor = videoModule.Out as VideoCompositor;
                        if (compositor != null)
                        {
                            var outputModule = compositor.Out as LocalVideoOut;
                            if (outputModule != null)
                            {
                                outGuids.Add(compositor.ModuleID);
                                outGuids.Add(outputModule.ModuleID);
                                outGuids.Add(videoModule.ModuleID);

                                // AudioVideoAndVanc mode allows ancillary outputs later in the
                                // list to be kept. Video mode sets hasRecorder, which stops audio
                                // sources visited afterwards from being kept.
                                if (outputModule.Settings.OutputMode == OutputCombination.AudioVideoAndVanc)
                                {
                                    transcodingAncillary = true;
                                }
                                if (outputModule.Settings.OutputMode == OutputCombination.Video)
                                {
                                    hasRecorder = true;
                                }
                            }
                        }
                        else
                        {
                            var outputModule = videoModule.Out as LocalVideoOut;
                            if (outputModule != null)
                            {
                                outGuids.Add(outputModule.ModuleID);
                                outGuids.Add(videoModule.ModuleID);
                                if (outputModule.Settings.OutputMode == OutputCombination.AudioVideoAndVanc)
                                {
                                    transcodingAncillary = true;
                                }
                                if (outputModule.Settings.OutputMode == OutputCombination.Video)
                                {
                                    hasRecorder = true;
                                }
                            }
                        }
                    }
                    // Example: with Outs ordered as [VideoSource to LocalVideoOut in Video mode,
                    // AudioSource to LocalAudioOut], only the video path is kept. In the reverse
                    // order both are kept, because hasRecorder is still false when the audio
                    // source is visited.
                    if (audioModule != null && hasRecorder == false)
                    {
                        var outputModule = audioModule.Out as LocalAudioOut;
                        var analogAudioOut = audioModule.Out as AnalogAudioOutput;
                        if (outputModule != null || analogAudioOut != null)
                        {
                            outGuids.Add(audioModule.ModuleID);
                            outGuids.Add(audioModule.Out.ModuleID);
                        }
                    }
                    // Ancillary outputs survive only behind MP2TS or SRT receivers, and only after
                    // a video output in AudioVideoAndVanc mode was seen. The ancillary module's
                    // own ID is the only one recorded.
                    if (ancillaryModule != null && transcodingAncillary && ((decoder.In is NetReceiver<NetReceiverSettingsMP2TS>) || (decoder.In is NetReceiver<NetReceiverSettingsSRT>)))
                    {
                        outGuids.Add(item.ModuleID);
                    }
                }

                // If only one path, then all modules are required.
                if (inGuids.Count > 0 && outGuids.Count > 0)
                {
                    // As in the processor pass, a decoder with inputs but no kept outputs, or the
                    // reverse, adds nothing here.
                    requiredModuleIDs.UnionWith(inGuids);
                    requiredModuleIDs.UnionWith(outGuids);
                    requiredModuleIDs.Add(decoder.ModuleID);
                }

            }
            #endregion IdentifyFullVideoProcessingPathsUsingAVDecoders

            #region IdentifyAnalogAudioOutputs
            var analogAudioOutputModules = initialPipeline.Modules.Where(m => m is AnalogAudioOutput);

            foreach (var analogAudioOutputModule in analogAudioOutputModules)
            {
                var analogAudioOutput = analogAudioOutputModule as AnalogAudioOutput;
                // Any analog audio output with something on its In is kept together with that
                // direct input; nothing further upstream is added by this pass.
                if (analogAudioOutput.In != null)
                {
                    requiredModuleIDs.Add(analogAudioOutput.ModuleID);
                    requiredModuleIDs.Add(analogAudioOutput.In.ModuleID);
                }
            }
            #endregion

            #region IdentifyFullStreamingPaths
            // Selects every module whose runtime type is a closed NetReceiver<T>, whatever T is,
            // and views it as IOutModule.
            var outputModuleList = initialPipeline.Modules
                                        .Where(m => m.GetType().IsConstructedGenericType && m.GetType().GetGenericTypeDefinition() == typeof(NetReceiver<>))
                                        .Select(m => m as IOutModule)
                                        .ToList();

            foreach (var outputModule in outputModuleList)
            {
                // A receiver wired straight into a streamer is kept together with that streamer,
                // even when no decoder is involved.
                if (outputModule.Out != null && IsAStreamerModule(outputModule.Out))
                {
                    requiredModuleIDs.Add(outputModule.ModuleID);
                    requiredModuleIDs.Add(outputModule.Out.ModuleID);
                }
            }
            #endregion

            #region IdentifySlaveHLSStreamers
            var slaveHLSStreamerModuleList = initialPipeline.Modules.Where(m => (m as Streamer<HLSSettings>) != null);
            foreach (Streamer<HLSSettings> hlsStreamer in slaveHLSStreamerModuleList)
            {
                // An HLS streamer whose ID differs from Settings.MasterStreamerModuleID is kept
                // together with its In. A streamer naming itself as master isn't added by this
                // pass.
                if (hlsStreamer.ModuleID.Equals(hlsStreamer.Settings.MasterStreamerModuleID) == false)
                {
                    requiredModuleIDs.Add(hlsStreamer.ModuleID);
                    requiredModuleIDs.Add(hlsStreamer.In.ModuleID);
                }
            }
            #endregion
            #region IdentifyVideoCapturesSnaphots
            var videoCapturesModuleList = initialPipeline.Modules.Where(m => (m as VideoCapture) != null);
            foreach (VideoCapture videoCapture in videoCapturesModuleList)
            {
                // Captures with periodic snapshots enabled are kept even when nothing downstream
                // uses them. Only the capture's own ID is added, so its links to dropped modules
                // are cut during pruning.
                if (videoCapture.Settings.EnablePeriodicSnapshot == true)
                {
                    if (!requiredModuleIDs.Contains(videoCapture.ModuleID))
                    {
                        requiredModuleIDs.Add(videoCapture.ModuleID);
                    }
                }
            }
            #endregion
            // Equal counts are taken to mean every module is required, so the clone is returned
            // unchanged and false is reported.
            if (initialPipeline.Modules.Count == requiredModuleIDs.Count)
            {
                reducedPipeline = initialPipeline.DeepClone() as Pipeline;
            }
            else
            {
                // Pruning runs on the clone. Links from a kept module to a dropped module are cut
                // on all four link kinds, so no kept module still refers to a module that is about
                // to leave the list.
                reducedPipeline = initialPipeline.DeepClone() as Pipeline;
                // Removal is deferred to this second list because removing from
                // reducedPipeline.Modules inside the foreach over it would throw
                // InvalidOperationException.
                var modulesToRemove = new List<IModule>();
                foreach (var module in reducedPipeline.Modules)
                {
                    if (requiredModuleIDs.Contains(module.ModuleID))
                    {
                        var inModule = module as IInModule;
                        // A single In or Out is set to null rather than removed, and the kept
                        // module stays in the graph with that end open.
                        if (inModule?.In != null && requiredModuleIDs.Contains(inModule.In.ModuleID) == false)
                        {
                            inModule.In = null;
                        }

                        var insModule = module as IInModules;
                        if (insModule?.Ins != null)
                        {
                            RemoveUnrequiredLinks(insModule.Ins, requiredModuleIDs);
                        }

                        var outModule = module as IOutModule;
                        if (outModule?.Out != null && requiredModuleIDs.Contains(outModule.Out.ModuleID) == false)
                        {
                            outModule.Out = null;
                        }

                        var outsModule = module as IOutModules;
                        if (outsModule?.Outs != null)
                        {
                            RemoveUnrequiredLinks(outsModule.Outs, requiredModuleIDs);
                        }
                    }
                    else
                    {
                        // Dropped modules keep their own links, but since they leave the list, no
                        // kept module refers to them once the loops finish.
                        modulesToRemove.Add(module);
                    }
                }

                foreach (var module in modulesToRemove)
                {
                    reducedPipeline.Modules.Remove(module);
                }

                // Reports to the caller that reducedPipeline was produced by pruning rather than
                // returned as a whole copy.
                pipelineLengthHasChanged = true;
            }

            return pipelineLengthHasChanged;
        }

        /// <summary>
        /// Removes unrequired links in a pipeline from the passed-in link collection.
        /// </summary>
        /// <param name="linkCollection">The pipeline's links to be examined.</param>
        /// <param name="requiredModuleIDs">The modules whose links are deemed indispensable.</param>
        private static void RemoveUnrequiredLinks(List<IModule> linkCollection, HashSet<Guid> requiredModuleIDs)
        {
            // Collects first and removes afterwards, because removing from linkCollection while
            // enumerating it would throw. List.Remove then drops the first element equal to each
            // collected module.
            var linkSurrogate = new List<IModule>();

            foreach (var module in linkCollection)
            {
                if (requiredModuleIDs.Contains(module.ModuleID) == false)
                {
                    linkSurrogate.Add(module);
                }
            }

            foreach (var link in linkSurrogate)
            {
                linkCollection.Remove(link);
            }
        }
        
        public override bool Equals(object obj)
        {
            // Any argument that isn't a Pipeline becomes null through the as-cast and therefore
            // compares unequal.
            return Equals(obj as Pipeline);
        }
        public bool Equals(Pipeline other)
        {
            // Modules are paired by ModuleID, so their order in either list doesn't matter. Each
            // pair must be equal under the module's own Equals, and each module's links must name
            // the same neighbour IDs. Ins and Outs are compared by ID membership regardless of
            // order. FramerateFamily is compared last.
            if (other == null)
            {
                return false;
            }

            // Earliest exit if references are identical
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Earliest exit if types are different
            if (GetType() != other.GetType())
            {
                return false;
            }

            // Equal counts, plus every ID of this list being found in the other with IDs unique,
            // mean the two lists hold exactly the same IDs.
            if (Modules.Count != other.Modules.Count)
            {
                return false;
            }

            var otherModulesByID = new Dictionary<Guid, IModule>();

            foreach (var module in other.Modules)
            {
                // Dictionary.Add throws ArgumentException when the other pipeline holds two
                // modules with one ID.
                otherModulesByID.Add(module.ModuleID, module);
            }

            // Non null module needs to exist in the other dictionary as well so long as both modules are non null
            // If a null module exists, then it needs to be null so long as both the pipelines have matching count
            foreach (var module in Modules)
            {
                // Example: [A, B] and [B, A] compare equal when the paired modules and their links
                // are equal, because lookup is by ID, not by position.
                if (!otherModulesByID.TryGetValue(module.ModuleID, out IModule otherModule))
                {
                    return false;
                }

                // Both module may be null - not checking for violations
                if (module == null || !module.Equals(otherModule))
                {
                    return false; 
                }

                if (module is IInModule)   // It is safe to assume otherModule is also such a module. The failure can only be with violations.
                {
                    IInModule thisInModule = module as IInModule;
                    IInModule otherInModule = otherModule as IInModule;

                    // Only proceed if both the input links are null
                    if ((thisInModule.In == null) != (otherInModule.In == null))
                    {
                        return false;
                    }

                    // Only proceed if it is safe to retrieve module IDs
                    if (thisInModule.In != null && thisInModule.In.ModuleID != otherInModule.In.ModuleID)
                    {
                             return false;
                    }
                }

                if (module is IOutModule)   // It is safe to assume otherModule is also such a module. The failure can only be with violations.
                {
                    IOutModule thisOutModule = module as IOutModule;
                    IOutModule otherOutModule = otherModule as IOutModule;

                    // Only proceed if both the output links are null
                    if ((thisOutModule.Out == null) != (otherOutModule.Out == null))
                    {
                        return false;
                    }

                    // Only proceed if it is safe to retrieve module IDs
                    if (thisOutModule.Out != null && thisOutModule.Out.ModuleID != otherOutModule.Out.ModuleID)
                    {
                        return false;
                    }
                }

                if (module is IInModules)   // It is safe to assume otherModule is also such a module. The failure can only be with violations.
                {
                    IInModules thisInModules = module as IInModules;
                    IInModules otherInModules = otherModule as IInModules;
                    var requisiteModuleIDs = new HashSet<Guid>();

                    // Example: this Ins [X, Y] against other Ins [Y, X] passes. Other Ins [X]
                    // leaves Y in the set and fails the count test. Other Ins [X, Z] fails as soon
                    // as Z can't be removed.
                    foreach(var childModule in thisInModules.Ins)
                    {
                        requisiteModuleIDs.Add(childModule.ModuleID);
                    }

                    foreach (var childModule in otherInModules.Ins)
                    {
                        if (requisiteModuleIDs.Remove(childModule.ModuleID) == false)
                        {
                            return false;
                        }
                    }

                    if (requisiteModuleIDs.Count != 0)
                    {
                        return false;
                    }
                }

                if (module is IOutModules)   // It is safe to assume otherModule is also such a module. The failure can only be with violations.
                {
                    IOutModules thisOutModules = module as IOutModules;
                    IOutModules otherOutModules = otherModule as IOutModules;
                    var requisiteModuleIDs = new HashSet<Guid>();

                    foreach (var childModule in thisOutModules.Outs)
                    {
                        requisiteModuleIDs.Add(childModule.ModuleID);
                    }

                    foreach (var childModule in otherOutModules.Outs)
                    {
                        if (requisiteModuleIDs.Remove(childModule.ModuleID) == false)
                        {
                            return false;
                        }
                    }

                    if (requisiteModuleIDs.Count != 0)
                    {
                        return false;
                    }
                }
            }

            // Uses string equality, so a null family equals only another null family.
            if (FramerateFamily != other.FramerateFamily)
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // The order of the module list cannot be guaranteed, so the solution is to sort its contents
            // by ModuleId. Guid.CompareTo(Guid) is comparing structs, so this should work.
            var sortedModuleDictionary = new SortedDictionary<Guid, IModule>();
            foreach (var module in Modules)
            {
                // Null entries are skipped, and a repeated ModuleID makes SortedDictionary.Add
                // throw ArgumentException.
                if (module != null)
                {
                    sortedModuleDictionary.Add(module.ModuleID, module);
                }
            }

            // Mixes each module hash in ascending ModuleID order: the running hash is shifted left
            // two bits, ORed with itself shifted right by 30, and then the next hash is added.
            // Example: a running hash of 5 becomes 20 before the next module's hash is added.
            // Sorting makes the result independent of list order, which matches the
            // order-insensitive Equals.
            int hash = 0;
            foreach (var kvp in sortedModuleDictionary)
            {
                hash = ((hash << 2) | (hash >> 30)) + kvp.Value.GetHashCode();
            }

            // FramerateFamily is folded in last with the same shift-and-add step, so its hash
            // affects the final value.
            hash = (hash << 2 | hash >> 30) + FramerateFamily.GetHashCode();

            return hash;
        }

        /// <summary>
        /// Outputs a text description of all modules in the pipeline and their inputs/outputs. Useful for debugging.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Describes only processors, with inputs followed by outputs, and analog audio
            // outputs, with inputs only; other modules appear only as steps on those paths.
            var modulesById = new Dictionary<Guid, IModule>();
            var encoderProcessors = new List<AVProcessor>();
            var analogAudioOutputs = new List<AnalogAudioOutput>();

            foreach (var module in Modules)
            {
                // Filled with Add, so a duplicate ModuleID throws here as it does in Equals.
                modulesById.Add(module.ModuleID, module);

                var avp = module as AVProcessor;
                if (avp != null)
                {
                    encoderProcessors.Add(avp);
                    continue;
                }

                var aao = module as AnalogAudioOutput;
                if (aao != null)
                {
                    analogAudioOutputs.Add(aao);
                }
            }

            var description = string.Empty;
            foreach (var encoderProcessor in encoderProcessors)
            {
                var startLine = "Processor #" + encoderProcessor.ModuleID.ToString();
                // The label's length becomes the indent for continuation lines, so later branches
                // line up just after the label. Example: "Processor #" plus a 36-character Guid
                // string is 47 characters, so every second or later input branch starts after 47
                // spaces.
                description += startLine + GetInPathsDescription(encoderProcessor, startLine.Length) + GetOutPathsDescription(encoderProcessor, startLine.Length) + Environment.NewLine;
            }

            foreach (var aaOutput in analogAudioOutputs)
            {
                var startLine = "Analog Audio Output #" + aaOutput.ModuleID.ToString();
                // Analog outputs are shown upstream only; their Out side isn't printed.
                description += startLine + GetInPathsDescription(aaOutput, startLine.Length) + Environment.NewLine;
            }

            return description;
        }
        #endregion

        #region "Public methods"
        /// <summary>
        /// Checks the pipeline against its construction rules.
        /// </summary>
        /// <param name="subSystemID">The device's subsystem ID read at startup by the QUALETRO device. 0 by default - sets no blocked modules</param>
        /// <returns>Returns a list of breaks in construction integrity</returns>
        public List<PipelineViolation> Validate(UInt32 subSystemID = 0)
        {
            // Every check appends to this one list in the fixed order below, so violations come
            // out grouped by rule in that order. The bool each check returns is ignored, and an
            // empty list means no rule was broken.
            List<PipelineViolation> violations = new List<PipelineViolation>();

            CheckUniqueModuleIDs(ref violations);

            // Video captures and audio-type captures are checked in separate calls, so a video
            // capture and an audio capture may share a port index without a violation.
            CheckUniqueCapturePorts(ref violations, Modules.Where(m => m is VideoCapture));
            CheckUniqueCapturePorts(ref violations, Modules.Where(m => m is AudioCapture || m is AnalogAudioCapture || m is MicrophoneCapture));

            CheckUniqueOutputPorts(ref violations, Modules.Where(m => m is AnalogAudioOutput));

            // This check runs before the link-walking checks. Those checks skip null child entries
            // and leave them to be reported here.
            CheckNullModuleCollections(ref violations);

            CheckAllModulesReferenced(ref violations);
            
            CheckConnectionConstraints(ref violations);

            CheckProcessorsHaveSources(ref violations);

            CheckProcessorsAreConnectedDownstream(ref violations);

            CheckProcessorSourcesHaveInputs(ref violations);

            CheckEncodersHaveRecordersOrStreamers(ref violations);
            
            CheckProcessorsHaveNoMoreThanOneAudioProcessorSource(ref violations);

            CheckVideoCapturesUseValidPixelFormat(ref violations);
            
            CheckRecordingOptionsConstraints(ref violations);

            // Zero, the default, skips the subsystem rules entirely. Other values reach
            // CheckSubSystemIDConstraints, where only one SubSystemIDTypes value has rules.
            if (subSystemID != 0)
            {
                CheckSubSystemIDConstraints(ref violations, subSystemID);
            }

            return violations;
        }

        #region "Copy, Clone and Equals"
        /// <summary>
        /// Compares what two pipelines do rather than how they are wired. Both are reduced first.
        /// Captures and analog outputs are then paired by port index within each kind and must have
        /// equal settings. Finally, each processor of this pipeline must be matched to a distinct
        /// processor of the other with equal settings, inputs and outputs. Module IDs play no part
        /// in the outcome, so equal graphs built with fresh IDs compare equal.
        /// </summary>
        public bool IsFunctionnallyEquals(Pipeline other)
        {
            Pipeline thisReducedPipeline, otherReducedPipeline;

            if (other == null)
            {
                return false;
            }

            // The bool results are ignored; only the reduced clones are used, so neither original
            // pipeline is modified.
            Pipeline.ReducePipelineToMinimumFunctional(this, out thisReducedPipeline);
            Pipeline.ReducePipelineToMinimumFunctional(other, out otherReducedPipeline);

            // Keyed by PortIndex, so Dictionary.Add throws if a reduced pipeline has two video
            // captures on one port, a case Validate reports through CheckUniqueCapturePorts.
            var thisVideoCaptures = new Dictionary<int, VideoCapture>();
            var otherVideoCaptures = new Dictionary<int, VideoCapture>();

            foreach (var module in thisReducedPipeline.Modules.Where(m => m is VideoCapture))
            {
                var capture = module as VideoCapture;
                thisVideoCaptures.Add(capture.PortIndex, capture);
            }
            
            foreach (var module in otherReducedPipeline.Modules.Where(m => m is VideoCapture))
            {
                var capture = module as VideoCapture;
                otherVideoCaptures.Add(capture.PortIndex, capture);
            }

            // Each capture of this pipeline must have a capture on the same port in the other,
            // with settings that don't compare unequal under !=.
            foreach (var kv in thisVideoCaptures)
            {
                var module = kv.Value;
                VideoCapture candidate;
                if(otherVideoCaptures.TryGetValue(kv.Key, out candidate) == false)
                {
                    return false;
                }

                if(candidate.Settings != module.Settings)
                {
                    return false;
                }
            }
            
            // The same port-keyed pairing is repeated for AudioCapture, AnalogAudioCapture,
            // MicrophoneCapture and AnalogAudioOutput, each kind in its own dictionaries, so ports
            // only need to be unique within a kind.
            var thisAudioCaptures = new Dictionary<int, AudioCapture>();
            var otherAudioCaptures = new Dictionary<int, AudioCapture>();

            foreach (var module in thisReducedPipeline.Modules.Where(m => m is AudioCapture))
            {
                var capture = module as AudioCapture;
                thisAudioCaptures.Add(capture.PortIndex, capture);
            }

            foreach (var module in otherReducedPipeline.Modules.Where(m => m is AudioCapture))
            {
                var capture = module as AudioCapture;
                otherAudioCaptures.Add(capture.PortIndex, capture);
            }

            foreach (var kv in thisAudioCaptures)
            {
                var module = kv.Value;
                AudioCapture candidate;
                if (otherAudioCaptures.TryGetValue(kv.Key, out candidate) == false)
                {
                    return false;
                }

                if (candidate.Settings != module.Settings)
                {
                    return false;
                }
            }

            var thisAnalogAudioCaptures = new Dictionary<int, AnalogAudioCapture>();
            var otherAnalogAudioCaptures = new Dictionary<int, AnalogAudioCapture>();

            foreach (var module in thisReducedPipeline.Modules.Where(m => m is AnalogAudioCapture))
            {
                var capture = module as AnalogAudioCapture;
                thisAnalogAudioCaptures.Add(capture.PortIndex, capture);
            }

            foreach (var module in otherReducedPipeline.Modules.Where(m => m is AnalogAudioCapture))
            {
                var capture = module as AnalogAudioCapture;
                otherAnalogAudioCaptures.Add(capture.PortIndex, capture);
            }

            foreach (var kv in thisAnalogAudioCaptures)
            {
                var module = kv.Value;
                AnalogAudioCapture candidate;
                if (otherAnalogAudioCaptures.TryGetValue(kv.Key, out candidate) == false)
                {
                    return false;
                }

                if (candidate.Settings != module.Settings)
                {
                    return false;
                }
            }

            var thisMicrophoneCaptures = new Dictionary<int, MicrophoneCapture>();
            var otherMicrophoneCaptures = new Dictionary<int, MicrophoneCapture>();

            foreach (var module in thisReducedPipeline.Modules.Where(m => m is MicrophoneCapture))
            {
                var capture = module as MicrophoneCapture;
                thisMicrophoneCaptures.Add(capture.PortIndex, capture);
            }

            foreach (var module in otherReducedPipeline.Modules.Where(m => m is MicrophoneCapture))
            {
                var capture = module as MicrophoneCapture;
                otherMicrophoneCaptures.Add(capture.PortIndex, capture);
            }

            foreach (var kv in thisMicrophoneCaptures)
            {
                var module = kv.Value;
                MicrophoneCapture candidate;
                if (otherMicrophoneCaptures.TryGetValue(kv.Key, out candidate) == false)
                {
                    return false;
                }

                if (candidate.Settings != module.Settings)
                {
                    return false;
                }
            }

            var thisAnalogAudioOutputs = new Dictionary<int, AnalogAudioOutput>();
            var otherAnalogAudioOutputs = new Dictionary<int, AnalogAudioOutput>();

            foreach (var module in thisReducedPipeline.Modules.Where(m => m is AnalogAudioOutput))
            {
                var output = module as AnalogAudioOutput;
                thisAnalogAudioOutputs.Add(output.PortIndex, output);
            }

            foreach (var module in otherReducedPipeline.Modules.Where(m => m is AnalogAudioOutput))
            {
                var output = module as AnalogAudioOutput;
                otherAnalogAudioOutputs.Add(output.PortIndex, output);
            }

            foreach (var kv in thisAnalogAudioOutputs)
            {
                var module = kv.Value;
                AnalogAudioOutput candidate;
                if (otherAnalogAudioOutputs.TryGetValue(kv.Key, out candidate) == false)
                {
                    return false;
                }

                if (candidate.Settings != module.Settings)
                {
                    return false;
                }
            }

            var thisProcessors = Pipeline.GetModulesOfType<AVProcessor>(thisReducedPipeline.Modules);
            var otherProcessors = Pipeline.GetModulesOfType<AVProcessor>(otherReducedPipeline.Modules);
            // Holds the IDs of the other pipeline's processors already paired, so one of them
            // can't satisfy two processors of this pipeline. Matching is greedy: each processor
            // takes the first unpaired candidate that fits and stops looking.
            var matchedModules = new HashSet<Guid>();

            foreach (var thisProcessor in thisProcessors)
            {
                foreach (var otherProcessor in otherProcessors)
                {
                    if(matchedModules.Contains(otherProcessor.ModuleID) == false
                        && thisProcessor.Settings == otherProcessor.Settings
                        && AreProcessorOutputsFunctionallyEqual(thisProcessor.Outs, otherProcessor.Outs)
                        && AreProcessorInputsFunctionallyEqual(thisProcessor.Ins, otherProcessor.Ins))
                    {
                        matchedModules.Add(otherProcessor.ModuleID);
                        break;
                    }
                }
            }

            // True when every processor of this pipeline found a distinct partner; a pipeline with
            // no processors passes this step.
            return thisProcessors.Count == matchedModules.Count;
        }

        /// <summary>
        /// Links both ends. The upstream module gets the downstream one as its Out or in its Outs,
        /// and the downstream module gets the upstream one as its In or in its Ins. A single link
        /// must be empty first, and a multi-link list may hold a given ID only once; either case
        /// throws InvalidOperationException.
        /// </summary>
        public void Connect(IModule upstreamModule, IModule downstreamModule)
        {
            // Throws before any link is touched if either module is null, not in this pipeline,
            // lacks the needed endpoint kind, or is refused by CanConnect.
            ValidateConnectionModules(upstreamModule, downstreamModule);

            var upstreamModuleOut = upstreamModule as IOutModule;
            if (upstreamModuleOut != null)
            {
                if (upstreamModuleOut.Out != null)
                {
                    string exceptionMsg = string.Format("Upstream {0} #{1} already has {2} #{3} connected to its output. Disconnect before attempting to connect {4} # {5}.",
                                            upstreamModuleOut.GetType().Name, upstreamModuleOut.ModuleID, upstreamModuleOut.Out.GetType().Name, upstreamModuleOut.Out.ModuleID,
                                            downstreamModule.GetType().Name, downstreamModule.ModuleID);
                    throw new InvalidOperationException(exceptionMsg);
                }

                upstreamModuleOut.Out = downstreamModule;
            }
            else
            {
                var upstreamModuleOuts = upstreamModule as IOutModules;
                if (upstreamModuleOuts != null)
                {
                    // Duplicate detection in Outs is by ModuleID, not by reference.
                    var module = upstreamModuleOuts.Outs.FirstOrDefault(m => m.ModuleID == downstreamModule.ModuleID);
                    if (module != null)
                    {
                        string exceptionMsg = string.Format("Upstream {0} #{1} already has {2} #{3} connected to its output.", upstreamModuleOuts.GetType().Name, upstreamModuleOuts.ModuleID,
                                            downstreamModule.GetType().Name, downstreamModule.ModuleID);
                        throw new InvalidOperationException(exceptionMsg);
                    }
                    upstreamModuleOuts.Outs.Add(downstreamModule);
                }
            }

            // The downstream side is handled after the upstream side, using the same
            // single-link-then-list order.
            var downstreamModuleIn = downstreamModule as IInModule;

            if (downstreamModuleIn != null)
            {
                if (downstreamModuleIn.In != null)
                {
                    string exceptionMsg = string.Format("Downstream {0} #{1} already has {2} #{3} connected to its input. Disconnect before attempting to connect {4} # {5}.",
                                            downstreamModuleIn.GetType().Name, downstreamModuleIn.ModuleID, downstreamModuleIn.In.GetType().Name, downstreamModuleIn.In.ModuleID,
                                            upstreamModule.GetType().Name, upstreamModule.ModuleID);
                    throw new InvalidOperationException(exceptionMsg);
                }

                downstreamModuleIn.In = upstreamModule;
            }
            else
            {
                var downstreamModuleIns = downstreamModule as IInModules;
                if (downstreamModuleIns != null)
                {
                    var module = downstreamModuleIns.Ins.FirstOrDefault(m => m.ModuleID == upstreamModule.ModuleID);
                    if (module != null)
                    {
                        string exceptionMsg = string.Format("Downstream {0} #{1} already has {2} #{3} connected to its input.", downstreamModuleIns.GetType().Name, downstreamModuleIns.ModuleID,
                            upstreamModule.GetType().Name, upstreamModule.ModuleID);
                        throw new InvalidOperationException(exceptionMsg);
                    }

                    // Specific use case: our AVProcessor can only accept one AudioProcessorSource as an input
                    if (downstreamModule is AVProcessor && upstreamModule is AudioProcessorSource)
                    {
                        // Example: a processor whose Ins already hold an AudioProcessorSource
                        // refuses a second one, while any number of other sources may still be
                        // added.
                        var audioCaptureSource = downstreamModuleIns.Ins.FirstOrDefault(m => m is AudioProcessorSource);
                        if (audioCaptureSource != null)
                        {
                            string exceptionMsg = string.Format("Downstream {0} #{1} already has AudioProcessorSource #{2} connected to its input - ony one allowed."
                                , downstreamModuleIns.GetType().Name, downstreamModuleIns.ModuleID, audioCaptureSource.ModuleID);
                            throw new InvalidOperationException(exceptionMsg);
                        }
                    }

                    downstreamModuleIns.Ins.Add(upstreamModule);
                }
            }
        }

        /// <summary>
        /// Mirrors Connect: the upstream side is cleared first, then the downstream side. Each side
        /// throws InvalidOperationException if it doesn't hold the other module. List.Remove on
        /// Outs and Ins matches entries through the modules' Equals.
        /// </summary>
        public void Disconnect(IModule upstreamModule, IModule downstreamModule)
        {
            ValidateConnectionModules(upstreamModule, downstreamModule);

            var upstreamModuleOut = upstreamModule as IOutModule;
            if (upstreamModuleOut != null)
            {
                // Both operands are typed IModule, so != is a reference comparison; a different
                // instance carrying the same ID counts as not connected.
                if (upstreamModuleOut.Out != downstreamModule)
                {
                    throw new InvalidOperationException(string.Format("{0} #{1} isn't connected to the output of {2} #{3}", 
                        downstreamModule.GetType().Name, downstreamModule.ModuleID, upstreamModule.GetType().Name, upstreamModule.ModuleID));
                }
                else
                {
                    upstreamModuleOut.Out = null;
                }
            }
            else
            {
                var upstreamModuleOuts = upstreamModule as IOutModules;
                if (upstreamModuleOuts != null)
                {
                         if (upstreamModuleOuts.Outs.Remove(downstreamModule) == false)
                        {
                            throw new InvalidOperationException(string.Format("{0} #{1} isn't connected to the output of {2} #{3}",
                                downstreamModule.GetType().Name, downstreamModule.ModuleID, upstreamModule.GetType().Name, upstreamModule.ModuleID));
                        }
                }
            }

            var downstreamModuleIn = downstreamModule as IInModule;

            if (downstreamModuleIn != null)
            {
                if (downstreamModuleIn.In != upstreamModule)
                {
                    throw new InvalidOperationException(string.Format("{0} #{1} isn't connected to the input of {2} #{3}", 
                        upstreamModule.GetType().Name, upstreamModule.ModuleID, downstreamModule.GetType().Name, downstreamModule.ModuleID));
                }
                else
                {
                    downstreamModuleIn.In = null;
                }
            }
            else
            {
                var downstreamModuleIns = downstreamModule as IInModules;
                if (downstreamModuleIns != null)
                {
                    if (downstreamModuleIns.Ins.Remove(upstreamModule) == false)
                    {
                        throw new InvalidOperationException(string.Format("{0} #{1} isn't connected to the input of {2} #{3}",
                            upstreamModule.GetType().Name, upstreamModule.ModuleID, downstreamModule.GetType().Name, downstreamModule.ModuleID));
                    }
                }
            }
        }

        /// <summary>
        /// Cuts every link of the module in both directions through Disconnect, so neighbours lose
        /// their references too, and then removes the module from Modules. The neighbours
        /// themselves stay in the pipeline.
        /// </summary>
        public void DisconnectAndRemove(IModule module)
        {
            if(module == null)
                { throw new ArgumentNullException(nameof(module)); }

            // Membership is by ModuleID through IsModuleReferencedInModuleList.
            if(IsModuleReferencedInModuleList(module) == false)
            {
                throw new ArgumentException(string.Format("{0} #{1} isn't part of the pipeline's module list", module.GetType().Name, module.ModuleID));
            }

            var moduleIn = module as IInModule;
            var moduleOut = module as IOutModule;

            if(moduleIn?.In != null)
                { this.Disconnect(moduleIn.In, module); }
            else
            {
                var moduleIns = module as IInModules;
                if(moduleIns != null)
                {
                    // Copied first because each Disconnect removes an entry from moduleIns.Ins,
                    // and changing a list while enumerating it would throw.
                    var modsToDisconnect = new List<IModule>(moduleIns.Ins);
                    foreach(var mod in modsToDisconnect)
                    {
                        this.Disconnect(mod, module);
                    }
                }
            }

            if(moduleOut?.Out != null)
                { this.Disconnect(module, moduleOut.Out); }
            else
            {
                var moduleOuts = module as IOutModules;
                if(moduleOuts != null)
                {
                    var modsToDisconnect = new List<IModule>(moduleOuts.Outs);
                    foreach(var mod in modsToDisconnect)
                    {
                        this.Disconnect(module, mod);
                    }
                }
            }

            this.Modules.Remove(module);
        }

        /// <summary>
        /// Handles the upstream side like DisconnectAndRemove, but removes every downstream module
        /// too, depth first, before this module leaves the list. Example: removing a processor also
        /// removes its encoders and whatever those encoders feed, while the capture sources
        /// upstream stay in the pipeline.
        /// </summary>
        public void DisconnectAndRemoveRecursively(IModule module)
        {
            if (module == null)
            { throw new ArgumentNullException(nameof(module)); }

            if (IsModuleReferencedInModuleList(module) == false)
            {
                throw new ArgumentException(string.Format("{0} #{1} isn't part of the pipeline's module list", module.GetType().Name, module.ModuleID));
            }

            var moduleIn = module as IInModule;
            var moduleOut = module as IOutModule;

            if (moduleIn?.In != null)
            { this.Disconnect(moduleIn.In, module); }
            else
            {
                var moduleIns = module as IInModules;
                if (moduleIns != null)
                {
                    var modsToDisconnect = new List<IModule>(moduleIns.Ins);
                    foreach (var mod in modsToDisconnect)
                    {
                        this.Disconnect(mod, module);
                    }
                }
            }

            if (moduleOut?.Out != null)
            { this.DisconnectAndRemoveRecursively(moduleOut.Out); }
            else
            {
                var moduleOuts = module as IOutModules;
                if (moduleOuts != null)
                {
                    var modsToDisconnect = new List<IModule>(moduleOuts.Outs);
                    foreach (var mod in modsToDisconnect)
                    {
                        this.DisconnectAndRemoveRecursively(mod);
                    }
                }
            }

            this.Modules.Remove(module);
        }

        /// <summary>
        /// Fills a fresh Pipeline through the protected overload and returns it typed as object, so
        /// callers cast it back, as ReducePipelineToMinimumFunctional does.
        /// </summary>
        public object DeepClone()  // Nested Class deep clone
        {
            return DeepClone(new Pipeline());
        }

        /// <summary>
        /// Linear search returning the first module with that ID, or null when none has it.
        /// </summary>
        public IModule GetModule(Guid moduleId)
        {
            for (var i = 0; i < Modules.Count; i++)
            {
                if (Modules[i].ModuleID == moduleId)
                    return Modules[i];
            }
            return null;
        }

        #endregion
        #endregion

        /// <summary>
        /// Works in two passes. First, every non-null module is cloned on its own, and originals
        /// and clones are indexed by ModuleID. Then each clone's links are rebuilt to point at
        /// clones, found by looking up the source module under the clone's ID. This needs each
        /// module's DeepClone to keep its ModuleID and every linked module to be in the list;
        /// otherwise the indexers below throw KeyNotFoundException.
        /// </summary>
        protected Pipeline DeepClone(Pipeline obj)         // Base Class deep clone 
        {
            if (obj == null)
            {
                return null;
            }

            // Only the family string and the modules are copied; the object passed in is
            // overwritten, not merged.
            obj.FramerateFamily = this.FramerateFamily;

            // Create corresponding modules after clearing the destination object
            obj.Modules.Clear();

            // Create corresponding modules
            var sourceModuleIdMap = new Dictionary<Guid, IModule>();
            var destinationModuleIdMap = new Dictionary<Guid, IModule>();
            foreach (var sourceModule in Modules)
            {
                if(sourceModule != null)
                {
                    var destinationModule = sourceModule.DeepClone() as IModule;
                    obj.Modules.Add(destinationModule);

                    sourceModuleIdMap.Add(sourceModule.ModuleID, sourceModule);
                    destinationModuleIdMap.Add(destinationModule.ModuleID, destinationModule);
                }
            }
            
            // Link the modules
            foreach (var module in obj.Modules)
            {
                var moduleIn = module as IInModule;
                if (moduleIn != null)
                {
                    // The clone's ID selects its source module, and the source's In ID selects the
                    // matching clone, so the new graph never points back into the original.
                    var mappedSourceModuleIn = sourceModuleIdMap[moduleIn.ModuleID] as IInModule;
                    if (mappedSourceModuleIn.In != null)
                    {
                        moduleIn.In = destinationModuleIdMap[mappedSourceModuleIn.In.ModuleID];
                    }
                }

                var moduleIns = module as IInModules;
                if (moduleIns != null)
                {
                    var mappedSourceModuleIns = sourceModuleIdMap[moduleIns.ModuleID] as IInModules;
                    if (mappedSourceModuleIns != null && mappedSourceModuleIns.Ins != null)
                    {
                        foreach (var sourceSubmodule in mappedSourceModuleIns.Ins)
                        {
                            // Links are appended in source order, so the clones' Ins and Outs
                            // follow the originals' order.
                            moduleIns.Ins.Add(destinationModuleIdMap[sourceSubmodule.ModuleID]);
                        }
                    }
                }

                var moduleOut = module as IOutModule;
                if (moduleOut != null)
                {
                    var mappedSourceModuleOut = sourceModuleIdMap[moduleOut.ModuleID] as IOutModule;
                    if (mappedSourceModuleOut.Out != null)
                    {
                        moduleOut.Out = destinationModuleIdMap[mappedSourceModuleOut.Out.ModuleID];
                    }
                }

                var moduleOuts = module as IOutModules;
                if (moduleOuts != null)
                {
                    var mappedSourceModuleOuts = sourceModuleIdMap[moduleOuts.ModuleID] as IOutModules;
                    if (mappedSourceModuleOuts != null && mappedSourceModuleOuts.Outs != null)
                    {
                        foreach(var sourceSubmodule in mappedSourceModuleOuts.Outs)
                        {
                            moduleOuts.Outs.Add(destinationModuleIdMap[sourceSubmodule.ModuleID]);
                        }
                    }
                }
            }

            return obj;
        }

        #region "Private methods"
        /// <summary>
        /// Builds text such as "&lt; Type #id " for each upstream step, recursing up each chain.
        /// With a single In the chain continues on the same line. With several Ins the first stays
        /// on the line, and each later one starts a new line padded with indent spaces; indent
        /// grows by each segment's length, so nested branches line up under their parent.
        /// </summary>
        private static string GetInPathsDescription(IModule module, int indent = 0)
        {
            var text = string.Empty;

            if(module != null)
            {
                var inModule = module as IInModule;
                var insModule = module as IInModules;

                // A module that is both IInModule and IInModules is described through In only.
                if (inModule != null)   // Linear link
                {
                    if(inModule.In != null)
                    {
                        var startLine = string.Format("< {0} #{1} ", inModule.In.GetType().Name, inModule.In.ModuleID);
                        text += startLine;
                        text += GetInPathsDescription(inModule.In, indent + startLine.Length);
                    }
                }
                else if (insModule != null)     // Split link
                {
                    if(insModule.Ins != null && insModule.Ins.Count > 0)
                    {
                        for(int i = 0; i < insModule.Ins.Count; i++)
                        {
                            if (i >= 1)
                            {
                                text += System.Environment.NewLine;
                                for(int j = 0; j < indent; j++)
                                {
                                    text += " ";
                                }
                            }

                            var candidate = insModule.Ins[i];
                            var startLine = string.Format("< {0} #{1} ", candidate.GetType().Name, candidate.ModuleID);
                            text += startLine;
                            text += GetInPathsDescription(candidate, indent + startLine.Length);
                        }
                    }
                }
            }

            return text;
        }

        /// <summary>
        /// Downstream counterpart of GetInPathsDescription. It uses "&gt;" and follows Out, or
        /// otherwise Outs, with the same indentation rule.
        /// </summary>
        private static string GetOutPathsDescription(IModule module, int indent)
        {
            var text = string.Empty;

            if (module != null)
            {
                var outModule = module as IOutModule;
                var outsModule = module as IOutModules;

                if (outModule != null)   // Linear link
                {
                    if (outModule.Out != null)
                    {
                        var startLine = string.Format("> {0} #{1} ", outModule.Out.GetType().Name, outModule.Out.ModuleID);
                        text += startLine;
                        text += GetOutPathsDescription(outModule.Out, indent + startLine.Length);
                    }
                }
                else if (outsModule != null)     // Split link
                {
                    if (outsModule.Outs != null && outsModule.Outs.Count > 0)
                    {
                        for (int i = 0; i < outsModule.Outs.Count; i++)
                        {
                            if (i >= 1)
                            {
                                text += System.Environment.NewLine;
                                for (int j = 0; j < indent; j++)
                                {
                                    text += " ";
                                }
                            }

                            var candidate = outsModule.Outs[i];
                            var startLine = string.Format("> {0} #{1} ", candidate.GetType().Name, candidate.ModuleID);
                            text += startLine;
                            text += GetOutPathsDescription(candidate, indent + startLine.Length);
                        }
                    }
                }
            }

            return text;
        }

        /// <summary>
        /// Validator method to check that two modules can be connected to each other within this pipeline.
        /// </summary>
        /// <param name="upstreamModule"></param>
        /// <param name="downstreamModule"></param>
        private void ValidateConnectionModules(IModule upstreamModule, IModule downstreamModule)
        {
            // Checks in order: non-null arguments, membership of both modules in this pipeline by
            // ID, an output endpoint on the upstream module and an input endpoint on the
            // downstream one, and then CanConnect on each side with the other module's runtime
            // type. The first failure throws, and a pass changes nothing.
            if (upstreamModule == null)
                { throw new ArgumentNullException(nameof(upstreamModule)); }

            if (downstreamModule == null)
                { throw new ArgumentNullException(nameof(downstreamModule)); }

            if (IsModuleReferencedInModuleList(upstreamModule) == false)
            {
                throw new InvalidOperationException(string.Format("{0} #{1} isn't part of the pipeline's module list", upstreamModule.GetType().Name, upstreamModule.ModuleID));
            }

            if (IsModuleReferencedInModuleList(downstreamModule) == false)
            {
                throw new ArgumentException(string.Format("{0} #{1} isn't part of the pipeline's module list", downstreamModule.GetType().Name, downstreamModule.ModuleID));
            }

            if (!(upstreamModule is IOutModule) && !(upstreamModule is IOutModules))
            {
                throw new ArgumentException(string.Format("{0} #{1} has no output - upstream modules must have at least one possible output connection", upstreamModule.GetType().Name, upstreamModule.ModuleID), nameof(upstreamModule));
            }

            if (!(downstreamModule is IInModule) && !(downstreamModule is IInModules))
            {
                throw new ArgumentException(string.Format("{0} #{1} has no input - downstream modules must have at least one possible input connection", downstreamModule.GetType().Name, downstreamModule.ModuleID), nameof(upstreamModule));
            }

            // The downstream module is asked about its input before the upstream module is asked
            // about its output; both must agree for the connection to be allowed.
            if (!downstreamModule.CanConnect(ModuleEndpoint.In, upstreamModule.GetType()))
                { throw new ArgumentException(string.Format("{0} #{1} doesn't accept {2} #{3} at its input", downstreamModule.GetType().Name, downstreamModule.ModuleID, upstreamModule.GetType().Name, upstreamModule.ModuleID), nameof(upstreamModule)); }

            if (!upstreamModule.CanConnect(ModuleEndpoint.Out, downstreamModule.GetType()))
                { throw new ArgumentException(string.Format("{0} #{1} doesn't accept {2} #{3} at its output", upstreamModule.GetType().Name, upstreamModule.ModuleID, downstreamModule.GetType().Name, downstreamModule.ModuleID), nameof(downstreamModule)); }
        }

        /// <summary>
        /// Check if the module ID is unique
        /// </summary>
        /// <param name="violations">The list of violations to add to.</param>
        /// <returns>True if the test passes.</returns>
        private bool CheckUniqueModuleIDs(ref List<PipelineViolation> violations)
        {
            // Null entries are skipped. The first module seen with an ID is remembered in
            // moduleIDs. A later module with the same ID is recorded in a UniqueModuleID violation
            // together with the first one, so the violation lists the same Guid more than once.
            var isValid = true;

            var moduleIDs = new Dictionary<Guid, IModule>();
            var moduleIdViolations = new Dictionary<Guid, PipelineViolation>();

            foreach (var module in Modules)
            {
                if (module != null)
                {
                    IModule candidateModule;
                    if (moduleIDs.TryGetValue(module.ModuleID, out candidateModule))
                    {
                        isValid = false;

                        PipelineViolation violation;
                        if (!moduleIdViolations.TryGetValue(module.ModuleID, out violation))
                        {
                            violation = new PipelineViolation(PipelineRule.UniqueModuleID);
                            violation.ModuleIDs.Add(candidateModule.ModuleID);
                            violations.Add(violation);
                        }
                        violation.ModuleIDs.Add(module.ModuleID);
                    }
                    else
                    {
                        moduleIDs.Add(module.ModuleID, module);
                    }
                }
            }
            return isValid;
        }

        /// <summary>
        /// Check for all modules that are directly referenced by another module but are not in the list
        /// </summary>
        /// <param name="violations">The list of violations to add to.</param>
        /// <returns>True if the test passes.</returns>
        private bool CheckAllModulesReferenced(ref List<PipelineViolation> violations)
        {
            // Looks at every link of every module and reports the linked module's ID when no
            // module in the list has that ID. Since the test is by ID, a separate instance
            // carrying a listed ID passes. Null entries in Ins and Outs are left to
            // CheckNullModuleCollections.
            var isValid = true;

            foreach (var module in Modules)
            {
                var inMod = module as IInModule;
                if (inMod != null)
                {
                    if (inMod.In != null)
                    {
                        if (!IsModuleReferencedInModuleList(inMod.In))
                        {
                            isValid = false;
                            violations.Add(new PipelineViolation(PipelineRule.AllModulesReferenced, inMod.In.ModuleID));
                        }
                    }
                }

                var insMod = module as IInModules;
                if (insMod != null)
                {
                    if (insMod.Ins != null)
                    {
                        foreach (var childModule in insMod.Ins)
                        {
                            if (childModule != null && !IsModuleReferencedInModuleList(childModule))
                            {
                                isValid = false;
                                violations.Add(new PipelineViolation(PipelineRule.AllModulesReferenced, childModule.ModuleID));
                            }
                        }
                    }
                }

                var outMod = module as IOutModule;
                if (outMod != null)
                {
                    if (outMod.Out != null)
                    {
                        if (!IsModuleReferencedInModuleList(outMod.Out))
                        {
                            isValid = false;
                            violations.Add(new PipelineViolation(PipelineRule.AllModulesReferenced, outMod.Out.ModuleID));
                        }
                    }
                }

                var outsMod = module as IOutModules;
                if (outsMod != null)
                {
                    if (outsMod.Outs != null)
                    {
                        foreach (var childModule in outsMod.Outs)
                        {
                            if (childModule != null && !IsModuleReferencedInModuleList(childModule))
                            {
                                isValid = false;
                                violations.Add(new PipelineViolation(PipelineRule.AllModulesReferenced, childModule.ModuleID));
                            }
                        }
                    }
                }
            }

            return isValid;
        }

        /// <summary>
        /// Verifies a lists of capture modules to make sure they have distinct capture ports. It is assumed the caller does not mix
        /// modules with different entity types in the passed-in list.
        /// </summary>
        /// <param name="violations">The list of violations to add to.</param>
        /// <param name="captureModules">The list of capture modules to check.</param>
        /// <returns>True if the test passes.</returns>
        private bool CheckUniqueCapturePorts(ref List<PipelineViolation> violations, IEnumerable<IModule> captureModules)
        {
            // The caller passes one kind of capture per call. A module whose cast fails or whose
            // PortIndex is negative is ignored. The first module on a port is remembered, and a
            // later module on the same port produces a UniqueCapturePort violation holding the
            // first module's ID and its own.
            var isValid = true;

            var capturePorts = new Dictionary<int, PipelineViolation>(); // [index, violation], so we can reuse violation instance associated with an index
            var moduleIteratorPortsAssociation = new Dictionary<int, IModule>();  // [index, module],  to get quick access to the candidate module

            foreach (var module in captureModules)
            {
                var videoModule = module as VideoCapture;
                var audioModule = module as AudioCapture;
                var analogAudioModule = module as AnalogAudioCapture;
                var microphoneModule = module as MicrophoneCapture;
                var portIndex = videoModule?.PortIndex ?? audioModule?.PortIndex ?? analogAudioModule?.PortIndex ?? microphoneModule?.PortIndex ?? -1;

                if(portIndex >= 0)  // if null or the wrong module type is passed-in, we'll ignore all this
                {
                    IModule candidateModule;
                    if (moduleIteratorPortsAssociation.TryGetValue(portIndex, out candidateModule))  // if we know this port is used...
                    {
                        isValid = false;

                        PipelineViolation violation;
                        if (!capturePorts.TryGetValue(portIndex, out violation))  // allow reusing the violation's instance if we've created it before for the same port index 
                        {
                            violation = new PipelineViolation(PipelineRule.UniqueCapturePort);
                            violation.ModuleIDs.Add(candidateModule.ModuleID);  // pairabales with the last violation's IModule.
                            violations.Add(violation);
                        }
                        violation.ModuleIDs.Add(module.ModuleID);   // populate with the new module's Guid
                    }
                    else
                    {
                        moduleIteratorPortsAssociation.Add(portIndex, module); // put in the new module on our dictionary
                    }
                }
            }

            return isValid;
        }

        /// <summary>
        /// Verifies a lists of output modules to make sure they have distinct output ports. It is assumed the caller does not mix
        /// modules with different entity types in the passed-in list.
        /// </summary>
        /// <param name="violations">The list of violations to add to.</param>
        /// <param name="modules">The list of output modules to check.</param>
        /// <returns>True if the test passes.</returns>
        private bool CheckUniqueOutputPorts(ref List<PipelineViolation> violations, IEnumerable<IModule> modules)
        {
            // Same scheme as CheckUniqueCapturePorts, applied to AnalogAudioOutput port indexes
            // only.
            var isValid = true;

            var outputPorts = new Dictionary<int, PipelineViolation>(); // [index, violation], so we can reuse violation instance associated with an index
            var moduleIteratorPortsAssociation = new Dictionary<int, IModule>();  // [index, module],  to get quick access to the candidate module

            foreach (var module in modules)
            {
                var analogAudioModule = module as AnalogAudioOutput;
                var portIndex = analogAudioModule?.PortIndex ?? -1;

                if (portIndex < 0)  // ignore null or the wrong module type passed-in
                {
                    continue;
                }

                IModule candidateModule;
                if (moduleIteratorPortsAssociation.TryGetValue(portIndex, out candidateModule))  // if we know this port is used...
                {
                    isValid = false;

                    PipelineViolation outputPortViolations;
                    if (!outputPorts.TryGetValue(portIndex, out outputPortViolations))  // allow reusing the violation's instance if we've created it before for the same port index 
                    {
                        outputPortViolations = new PipelineViolation(PipelineRule.UniqueCapturePort);
                        outputPortViolations.ModuleIDs.Add(candidateModule.ModuleID);  // pairabales with the last violation's IModule.
                        violations.Add(outputPortViolations);
                    }
                    outputPortViolations.ModuleIDs.Add(module.ModuleID);   // populate with the new module's Guid
                }
                else
                {
                    moduleIteratorPortsAssociation.Add(portIndex, module); // put in the new module on our dictionary
                }
            }

            return isValid;
        }

        /// <summary>
        /// Making sure that that the pass-in list is not null, and checking for null references in list.
        /// </summary>
        /// <param name="violations">The lit of violations to add to.</param>
        /// <returns>True if the test passes.</returns>
        private bool CheckNullModuleCollections(ref List<PipelineViolation> violations)
        {
            // A null Ins or Outs list gives one NoNullModuleCollection violation. Otherwise each
            // null entry gives its own NoNullReferenceInModuleCollection violation, all carrying
            // the owning module's ID. Example: Outs [E, null, null] yields two violations naming
            // the same module.
            var isValid = true;

            foreach (var module in Modules)
            {
                var insMod = module as IInModules;
                if (insMod != null)
                {
                    if (insMod.Ins == null)
                    {
                        isValid = false;
                        violations.Add(new PipelineViolation(PipelineRule.NoNullModuleCollection, module.ModuleID));
                    }
                    else
                    {
                        foreach (var childModule in insMod.Ins)
                        {
                            if (childModule == null)
                            {
                                isValid = false;
                                violations.Add(new PipelineViolation(PipelineRule.NoNullReferenceInModuleCollection, module.ModuleID));
                            }
                        }
                    }
                }

                var outsMod = module as IOutModules;
                if (outsMod != null)
                {
                    if (outsMod.Outs == null)
                    {
                        isValid = false;
                        violations.Add(new PipelineViolation(PipelineRule.NoNullModuleCollection, module.ModuleID));
                    }
                    else
                    {
                        foreach (var childModule in outsMod.Outs)
                        {
                            if (childModule == null)
                            {
                                isValid = false;
                                violations.Add(new PipelineViolation(PipelineRule.NoNullReferenceInModuleCollection, module.ModuleID));
                            }
                        }
                    }
                }
            }

            return isValid;
        }

        /// <summary>
        /// Re-applies each module's CanConnect rule to links already in place, which matters for
        /// pipelines assembled without Connect, such as deserialized ones. The violation names the
        /// neighbour on the far side of the link, so one bad link can be reported from both of its
        /// ends.
        /// </summary>
        private bool CheckConnectionConstraints(ref List<PipelineViolation> violations)
        {
            var isValid = true;

            foreach (var module in Modules)
            {
                var inMod = module as IInModule;
                if (inMod != null)
                {
                    if (inMod.In != null)
                    {
                        if (!inMod.CanConnect(ModuleEndpoint.In, inMod.In.GetType()))
                        {
                            isValid = false;
                            violations.Add(new PipelineViolation(PipelineRule.RespectsConnectionConstraints, inMod.In.ModuleID));
                        }
                    }
                }

                var insMod = module as IInModules;
                if (insMod != null)
                {
                    if (insMod.Ins != null)
                    {
                        foreach (var childModule in insMod.Ins)
                        {
                            if (childModule != null && !insMod.CanConnect(ModuleEndpoint.In, childModule.GetType()))
                            {
                                isValid = false;
                                violations.Add(new PipelineViolation(PipelineRule.RespectsConnectionConstraints, childModule.ModuleID));
                            }
                        }
                    }
                }

                var outMod = module as IOutModule;
                if (outMod != null)
                {
                    if (outMod.Out != null)
                    {
                        if (!outMod.CanConnect(ModuleEndpoint.Out, outMod.Out.GetType()))
                        {
                            isValid = false;
                            violations.Add(new PipelineViolation(PipelineRule.RespectsConnectionConstraints, outMod.Out.ModuleID));
                        }
                    }
                }

                var outsMod = module as IOutModules;
                if (outsMod != null)
                {
                    if (outsMod.Outs != null)
                    {
                        foreach (var childModule in outsMod.Outs)
                        {
                            if (childModule != null && !outsMod.CanConnect(ModuleEndpoint.Out, childModule.GetType()))
                            {
                                isValid = false;
                                violations.Add(new PipelineViolation(PipelineRule.RespectsConnectionConstraints, childModule.ModuleID));
                            }
                        }
                    }
                }
            }

            return isValid;
        }

        private bool CheckProcessorsHaveSources(ref List<PipelineViolation> violations)
        {
            var isValid = true;

            foreach (var module in Modules.Where(m => m as AVProcessor != null))
            {
                var processor = module as AVProcessor;

                // A null Ins counts as zero inputs through ?? 0 instead of throwing.
                if ((processor.Ins?.Count ?? 0) == 0)
                {
                    isValid = false;
                    violations.Add(new PipelineViolation(PipelineRule.NeedsAtLeastOneProcessorSource, module.ModuleID));
                }
            }

            return isValid;
        }

        private bool CheckProcessorSourcesHaveInputs(ref List<PipelineViolation> violations)
        {
            var isValid = true;

            foreach (var module in Modules.Where(m => m is AudioProcessorSource || m is VideoProcessorSource))
            {
                var source = module as IInModule;

                if (source is AudioProcessorSource)
                {
                    // A source whose In is null fails as well, because an is-test on null is
                    // false.
                    if (!(source.In is AudioCapture) && !(source.In is AnalogAudioCapture) && !(source.In is MicrophoneCapture))
                    {
                        isValid = false;
                        violations.Add(new PipelineViolation(PipelineRule.AudioProcessorSourceNeedsCapture, source.ModuleID));
                    }
                }
                else if (source is VideoProcessorSource)
                {
                    if (!(source.In is VideoCapture))
                    {
                        isValid = false;
                        violations.Add(new PipelineViolation(PipelineRule.VideoProcessorSourceNeedsCapture, source.ModuleID));
                    }
                }
            }

            return isValid;
        }

        private bool CheckProcessorsAreConnectedDownstream(ref List<PipelineViolation> violations)
        {
            var isValid = true;

            foreach (var module in Modules.Where(m => m as AVProcessor != null))
            {
                var processor = module as AVProcessor;

                // Only the number of outputs is tested; what they connect to is left to
                // CheckConnectionConstraints.
                if ((processor.Outs?.Count ?? 0) == 0)
                {
                    isValid = false;
                    violations.Add(new PipelineViolation(PipelineRule.NeedsEncoder, module.ModuleID));
                }
            }

            return isValid;
        }

        private bool CheckEncodersHaveRecordersOrStreamers(ref List<PipelineViolation> violations)
        {
            var isValid = true;

            foreach (var module in Modules.Where(m => m is Encoder))
            {
                var encoder = module as Encoder;

                // Any output at all satisfies this check; the kinds of module are not examined
                // here.
                if ((encoder.Outs?.Count ?? 0) == 0)
                {
                    isValid = false;
                    violations.Add(new PipelineViolation(PipelineRule.NeedsRecorderOrStreamer, module.ModuleID));
                }
            }

            return isValid;
        }

        private bool CheckProcessorsHaveNoMoreThanOneAudioProcessorSource(ref List<PipelineViolation> violations)
        {
            var isValid = true;

            foreach (var module in Modules.Where(m => m is AVProcessor))
            {
                var processor = module as AVProcessor;
                // Enforces for every processor the same single-audio-source rule that Connect
                // applies when links are made one at a time.
                if ((from m in processor.Ins where m is AudioProcessorSource select m).Count() > 1)
                {
                    isValid = false;
                    violations.Add(new PipelineViolation(PipelineRule.NoMoreThanOneAudioProcessorSource, module.ModuleID));
                }
            }

            return isValid;
        }

        private bool CheckVideoCapturesUseValidPixelFormat(ref List<PipelineViolation> violations)
        {
            var isValid = true;

            foreach (var module in Modules.Where(m => m is VideoCapture))
            {
                var capture = module as VideoCapture;

                // YUV400 in 8 or 10 bits is rejected for video captures; every other pixel format
                // passes this check.
                if (capture.Settings.PixelFormat == PixelFormat.YUV400_8bits ||
                    capture.Settings.PixelFormat == PixelFormat.YUV400_10bits)
                {
                    isValid = false;
                    violations.Add(new PipelineViolation(PipelineRule.VideoCapturePixelFormatAllowed, module.ModuleID));
                }
            }

            return isValid;
        }
        private bool CheckRecordingOptionsConstraints(ref List<PipelineViolation> violations)
        {
            var isValid = true;

            foreach (var module in Modules.Where(m => m is Encoder))
            {
                var encoder = module as Encoder;

                foreach (var outputModule in encoder.Outs.Where(m => m is Recorder))
                {
                    var recorder = outputModule as Recorder;
                    // Each recorder with Fmp4Requested under an encoder whose IFrameInterval
                    // exceeds 180 adds a violation on the encoder. Example: an interval of 240
                    // with two such recorders gives two violations naming the same encoder, while
                    // an interval of exactly 180 gives none.
                    if (recorder.Settings.Fmp4Requested && encoder.Settings.Video.GOP.IFrameInterval > 180)
                    { 
                        isValid = false;
                        violations.Add(new PipelineViolation(PipelineRule.IFrameIntervalTooHighForFmp4Option, module.ModuleID));
                    }
                }
            }

            return isValid;
        }

        private bool CheckSubSystemIDConstraints(ref List<PipelineViolation> violations, UInt32 subSystemID)
        {
            var isValid = true;
     
            // Only one SubSystemIDTypes value has rules; any other ID adds nothing and returns
            // true.
            if (subSystemID == (uint)SubSystemIDTypes.Senna) // Senna
            {

                // For that subsystem, encoders (through Settings.Video.PixelFormat), processors
                // and video captures must all use YUV420_8bits. Each offending module adds one
                // violation carrying its own ID.
                foreach (var module in Modules.Where(m => m is Encoder || m is AVProcessor || m is VideoCapture))
                {
                    var encoder = module as Encoder;
                    var processor = module as AVProcessor;
                    var capture = module as VideoCapture;

                    if (encoder != null && encoder.Settings.Video.PixelFormat != PixelFormat.YUV420_8bits)
                    {
                        isValid = false;
                        violations.Add(new PipelineViolation(PipelineRule.ModuleBlockedBySubSystemID, module.ModuleID));
                    }

                    if (processor != null && processor.Settings.PixelFormat != PixelFormat.YUV420_8bits)
                    {
                        isValid = false;
                        violations.Add(new PipelineViolation(PipelineRule.ModuleBlockedBySubSystemID, module.ModuleID));
                    }

                    if (capture!= null && capture.Settings.PixelFormat != PixelFormat.YUV420_8bits)
                    {
                        isValid = false;
                        violations.Add(new PipelineViolation(PipelineRule.ModuleBlockedBySubSystemID, module.ModuleID));
                    }
                }
            }

            return isValid;
        }
        /// <summary>
        /// Check to see if the passed in module ID is in the pipeline or not
        /// </summary>
        /// <param name="module"></param>
        /// <returns></returns>
        private bool IsModuleReferencedInModuleList(IModule module)
        {
            // Membership is by ModuleID, so a different instance carrying a listed ID counts as
            // present.
            foreach (var m in Modules)
            {
                if (m.ModuleID == module.ModuleID)
                {
                    return true;
                }
            }
            return false;
        }

        private static bool AreProcessorInputsFunctionallyEqual(IEnumerable<IModule> inputGroup1, IEnumerable<IModule> inputGroup2)
        {
            // Greedily pairs each input of the first group with an unused input of the second
            // group.
            var matchedModules = new HashSet<Guid>();

            var inputGroup1Count = 0;
            foreach (var thisGroupInput in inputGroup1)
            {
                var processorSource = thisGroupInput as IInModule;

                // Processors expect all modules to implement In.
                if (processorSource?.In == null)
                {
                    return false;
                }

                var thisVideoProcessorSourceModule = processorSource as VideoProcessorSource;
                var thisVideoModule = processorSource?.In as VideoCapture;
                var thisAudioProcessorSourceModule = processorSource as AudioProcessorSource;
                var thisAudioModule = processorSource?.In as AudioCapture;
                var thisAnalogAudioModule = processorSource?.In as AnalogAudioCapture;
                var thisMicrophoneModule = processorSource?.In as MicrophoneCapture;
                if (thisVideoProcessorSourceModule != null)
                {
                    if (thisVideoModule == null)
                    {
                        return false;
                    }

                    inputGroup1Count++;
                    foreach (var otherGroupInput in inputGroup2)
                    {
                        if (!matchedModules.Contains(otherGroupInput.ModuleID))
                        {
                            var otherProcessorSource = otherGroupInput as IInModule;
                            if (otherProcessorSource?.In != null)
                            {
                                var otherVideoProcessorSourceModule = otherProcessorSource as VideoProcessorSource;
                                var otherVideoModule = otherProcessorSource.In as VideoCapture;
                                if (otherVideoProcessorSourceModule != null && otherVideoModule != null)
                                {
                                    // A video pair needs the same capture port, equal capture
                                    // settings and equal source settings.
                                    if (thisVideoModule.PortIndex == otherVideoModule.PortIndex
                                        && thisVideoModule.Settings == otherVideoModule.Settings
                                        && thisVideoProcessorSourceModule.Settings == otherVideoProcessorSourceModule.Settings)
                                    {
                                        matchedModules.Add(otherGroupInput.ModuleID);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                else if (thisAudioProcessorSourceModule != null)
                {
                    if (thisAudioModule == null && thisAnalogAudioModule == null && thisMicrophoneModule == null)
                    {
                        return false;
                    }

                    inputGroup1Count++;
                    foreach (var otherGroupInput in inputGroup2)
                    {
                        if (!matchedModules.Contains(otherGroupInput.ModuleID))
                        {
                            var otherProcessorSource = otherGroupInput as IInModule;
                            if (otherProcessorSource?.In != null)
                            {
                                var otherAudioProcessorSourceModule = otherProcessorSource as AudioProcessorSource;
                                var otherAudioModule = otherProcessorSource.In as AudioCapture;
                                var otheAnalogrAudioModule = otherProcessorSource.In as AnalogAudioCapture;
                                var otherMicrophoneModule = otherProcessorSource.In as MicrophoneCapture;
                                // An audio pair needs equal source settings and captures of the
                                // same kind with equal port and settings. An AudioCapture never
                                // pairs with an AnalogAudioCapture even on the same port.
                                if (otherAudioProcessorSourceModule != null 
                                    && thisAudioProcessorSourceModule.Settings == otherAudioProcessorSourceModule.Settings)
                                {
                                    if(thisAudioModule != null && otherAudioModule != null)
                                    {
                                        if (thisAudioModule.PortIndex == otherAudioModule.PortIndex
                                            && thisAudioModule.Settings == otherAudioModule.Settings)
                                        {
                                            matchedModules.Add(otherGroupInput.ModuleID);
                                            break;
                                        }
                                    }
                                    else if (thisAnalogAudioModule != null && otheAnalogrAudioModule != null)
                                    {
                                        if (thisAnalogAudioModule.PortIndex == otheAnalogrAudioModule.PortIndex
                                            && thisAnalogAudioModule.Settings == otheAnalogrAudioModule.Settings)
                                        {
                                            matchedModules.Add(otherGroupInput.ModuleID);
                                            break;
                                        }
                                    }
                                    else if (thisMicrophoneModule != null && otherMicrophoneModule != null)
                                    {
                                        if (thisMicrophoneModule.PortIndex == otherMicrophoneModule.PortIndex
                                            && thisMicrophoneModule.Settings == otherMicrophoneModule.Settings)
                                        {
                                            matchedModules.Add(otherGroupInput.ModuleID);
                                            break;
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
                else
                {
                    // Should not arrive here as it is a violation to pass anything but a VideoProcessorSource or AudioProcessorSource
                    // The method boolean result will help...
                    return false;
                }
            }

            // True when every counted first-group input found a distinct partner in the second
            // group.
            return matchedModules.Count == inputGroup1Count;
        }

        private static bool AreProcessorOutputsFunctionallyEqual(IEnumerable<IModule> outputGroup1, IEnumerable<IModule> outputGroup2)
        {
            var matchedModules = new HashSet<Guid>();

            var outputGroup1Count = 0;
            foreach (var thisGroupOuput in outputGroup1)    
            {
                outputGroup1Count++;
                foreach (var otherGroupOutput in outputGroup2)
                {
                    // Outputs pair only when their runtime types are identical and they are
                    // Encoders with equal settings whose own outputs pair up under
                    // AreEncoderOutputsFunctionallyEqual. An output of any other type is counted
                    // but never paired.
                    if (!matchedModules.Contains(otherGroupOutput.ModuleID) && thisGroupOuput.GetType() == otherGroupOutput.GetType())
                    {
                        if (thisGroupOuput is Encoder)
                        {
                            Encoder thisEncoder = (Encoder)thisGroupOuput;
                            Encoder otherEncoder = (Encoder)otherGroupOutput;
                            if (thisEncoder.Settings == otherEncoder.Settings)
                            {
                                if (AreEncoderOutputsFunctionallyEqual(thisEncoder.Outs, otherEncoder.Outs))
                                {
                                    matchedModules.Add(otherGroupOutput.ModuleID);
                                }
                            }
                        }
                    }
                }

            }

            return matchedModules.Count == outputGroup1Count;
        }

        private static bool AreEncoderOutputsFunctionallyEqual(IEnumerable<IModule> outputGroup1, IEnumerable<IModule> outputGroup2)
        {
            // Pairs outputs of identical runtime type and equal settings for RTP, RTMP, RTSP,
            // MPEG2TS and SRT streamers and for Recorder. The first unused match is taken and the
            // inner loop stops. Outputs of other types are counted but never paired.
            var matchedModules = new HashSet<Guid>();

            var outputGroup1Count = 0;
            foreach (var thisGroupOuput in outputGroup1)
            {
                outputGroup1Count++;
                foreach (var otherGroupOutput in outputGroup2)
                {
                    if (!matchedModules.Contains(otherGroupOutput.ModuleID) && thisGroupOuput.GetType() == otherGroupOutput.GetType())
                    {
                        if (thisGroupOuput.GetType() == typeof(Streamer<RTPSettings>)) 
                        {
                            Streamer<RTPSettings> thisStreamer = (Streamer<RTPSettings>)thisGroupOuput;
                            Streamer<RTPSettings> otherStreamer = (Streamer<RTPSettings>)otherGroupOutput;
                            if (thisStreamer.Settings == otherStreamer.Settings)
                            {
                                matchedModules.Add(otherStreamer.ModuleID);
                                break;
                            }
                        }
                        if (thisGroupOuput.GetType() == typeof(Streamer<RTMPSettings>))
                        {
                            Streamer<RTMPSettings> thisStreamer = (Streamer<RTMPSettings>)thisGroupOuput;
                            Streamer<RTMPSettings> otherStreamer = (Streamer<RTMPSettings>)otherGroupOutput;
                            if (thisStreamer.Settings == otherStreamer.Settings)
                            {
                                matchedModules.Add(otherStreamer.ModuleID);
                                break;
                            }
                        }
                        if (thisGroupOuput.GetType() == typeof(Streamer<RTSPSettings>))
                        {
                            Streamer<RTSPSettings> thisStreamer = (Streamer<RTSPSettings>)thisGroupOuput;
                            Streamer<RTSPSettings> otherStreamer = (Streamer<RTSPSettings>)otherGroupOutput;
                            if (thisStreamer.Settings == otherStreamer.Settings)
                            {
                                matchedModules.Add(otherStreamer.ModuleID);
                                break;
                            }
                        }
                        if (thisGroupOuput.GetType() == typeof(Streamer<MPEG2TSSettings>))
                        {
                            Streamer<MPEG2TSSettings> thisStreamer = (Streamer<MPEG2TSSettings>)thisGroupOuput;
                            Streamer<MPEG2TSSettings> otherStreamer = (Streamer<MPEG2TSSettings>)otherGroupOutput;
                            if (thisStreamer.Settings == otherStreamer.Settings)
                            {
                                matchedModules.Add(otherStreamer.ModuleID);
                                break;
                            }
                        }
                        else if (thisGroupOuput.GetType() == typeof(Streamer<SRTSettings>))
                        {
                            Streamer<SRTSettings> thisStreamer = (Streamer<SRTSettings>)thisGroupOuput;
                            Streamer<SRTSettings> otherStreamer = (Streamer<SRTSettings>)otherGroupOutput;
                            if (thisStreamer.Settings == otherStreamer.Settings)
                            {
                                matchedModules.Add(otherStreamer.ModuleID);
                                break;
                            }
                        }
                        else if (thisGroupOuput.GetType() == typeof(Recorder))
                        {
                            Recorder thisRecorder = (Recorder)thisGroupOuput;
                            Recorder otherRecorder = (Recorder)otherGroupOutput;
                            if (thisRecorder.Settings == otherRecorder.Settings)
                            {
                                matchedModules.Add(otherRecorder.ModuleID);
                                break;
                            }
                        }
                    }
                }
            }

            return matchedModules.Count == outputGroup1Count;
        }
        #endregion

        public static Pipeline CustomDeserialization(string arg)
        {
            // Builds a pipeline from JSON text with ServiceStack.Text, accepting both camelCase
            // and PascalCase names for the family and for the module array. Each module element is
            // written back to a JSON string and deserialized on its own as IModule.
            var pipeline = new Pipeline();

            // These replacements remove assembly suffixes from the embedded type names. The longer
            // suffixes must go first: removing ", TallaBex" first would leave ".Device" and
            // ".Net" behind.
            var arg2 = arg.Replace(", TallaBex.Device", string.Empty);
            arg2 = arg2.Replace(", TallaBex.Net", string.Empty);
            arg2 = arg2.Replace(", TallaBex", string.Empty);

            JsonObject obj = JsonObject.Parse(arg2);
            string value = obj.Get<string>("framerateFamily");
            // A null from the camelCase read triggers the PascalCase read.
            if (value == null)
            {
                value = obj.Get<string>("FramerateFamily");
            }
            // If both reads give null, that null is assigned as is and replaces the "30/60"
            // default.
            pipeline.FramerateFamily = value;

            var modules = obj.ArrayObjects("modules");
            // One of the two spellings of the module array must be present for the loop below to
            // run.
            if (modules == null)
            {
                modules = obj.ArrayObjects("Modules");
            }
            foreach (var jmodule in modules)
            {
                // Re-serializing each array element lets FromJson<IModule> choose the concrete
                // module class from the type name embedded in that element, after the suffix
                // stripping above.
                string moduleString = TextExtensions.SerializeToString(jmodule);
                var module = moduleString.FromJson<IModule>();

                // Modules are added in array order; this method does no link processing of its
                // own.
                pipeline.Modules.Add(module);
            }

            return pipeline;
        }
    }
}
