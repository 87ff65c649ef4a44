/*
 * Tears down connections at two layers that must stay in step: the native XMSL links, recorded in
 * xmslConnections and found through xmslInstanceDataByModuleID, and the managed In/Out pointers
 * between IModule objects. The methods that take a processor source, streamer, recorder or analog
 * output first check the pipeline shape around the module. They then find matching XMSL connection
 * entries by handle, break them with Xmsl_DisconnectModule and drop the entries, and finally call
 * DisconnectPipelineModule to unlink the managed pointers, unless told to skip that step. The XMSL
 * step runs first because it reads the In/Out neighbours that unlinking clears. Each outcome is
 * logged and kept as a Result, and the aggregate methods collapse an all-success list into one
 * Success.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using QUALETRO.Types;
using Encoder = QUALETRO.Types.Encoder;
using System.Diagnostics.Contracts;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using Utilities.Device;
using System.Text.RegularExpressions;

namespace QUALETRO.Device
{
    internal partial class PipelineController
    {
        /// <summary>
        /// Breaks an XMSL connection between the "head" of a (sub-)pipeline and
        /// something else. Most Streamer and Recorder (File Writer) pipelines have
        /// separate audio and video capture instances, feeding a single AVProcessor.
        /// The AVProcessor feeds one or more streamers or recorders. Such a pipeline
        /// has exactly one processor source (Video/AudioProcessorSource), and can be
        /// broken into the following sub-pipelines:
        ///   * processor source -> capture: video/audio capture
        ///   * capture -> processor source: (Audio|Video)ProcessorSource input
        ///   * processor source -> AVProcessor: A/V Processor input
        ///     Note: This is the actual processor: Compositor, Mixer, etc.
        ///   * AVProcessor -> encoder: streamer / recorder pipelines
        /// </summary>
        private AggregateResult DisconnectProcessorSource(IModule processorSourceModule)
        {
            // Both are filled by TryGetValue below: the video one with the AVProcessor's XMSL
            // data, and the audio one with the capture module's XMSL data.
            XmslModuleData audioXMSLModuleData;
            XmslModuleData videoXMSLModuleData;

            // An as cast yields null instead of throwing when the module lacks the interface or is
            // itself null, so doing these casts before the null check is harmless; neither result
            // is used until the checks have passed.
            var inModule = processorSourceModule as IInModule;
            var outModule = processorSourceModule as IOutModule;

            if (processorSourceModule == null)
            {
                Log.Error("processor source can't be null!", "DisconnectProcessorSource");
                return new AggregateResult(ResultValue.InvalidParameters, "DisconnectProcessorSource");
            }

            // At least one of these must be non-null to continue. A non-null videoProcessorSource
            // selects the video branch further down, and everything else goes to the audio branch.
            var audioProcSource = processorSourceModule as AudioProcessorSource;
            var videoProcessorSource = processorSourceModule as VideoProcessorSource;

            if (audioProcSource == null && videoProcessorSource == null)
            {
                Log.Error($"Module {processorSourceModule.ModuleID} is a " +
                          $"{processorSourceModule.GetType().Name}, not " +
                          "an AudioProcessorSource or VideoProcessorSource as expected!",
                          "DisconnectProcessorSource");
                return new AggregateResult(ResultValue.InvalidParameters, "DisconnectProcessorSource");
            }

            // From here the checks enforce the shape capture -> processor source -> AVProcessor.
            // Any mismatch returns OperationFailed straight away, before any XMSL link is broken
            // or any pointer is unlinked, so a rejected call changes nothing.
            if (outModule.Out == null)
            {
                var message = $"{processorSourceModule.GetType().Name} #{processorSourceModule.ModuleID} has no " +
                              "attached AVProcessor - was expecting a functional-only pipeline!";
                Log.Error(message, "DisconnectProcessorSource");
                return new AggregateResult(ResultValue.OperationFailed, "DisconnectProcessorSource", message);
            }

            var avProcessor = outModule.Out as AVProcessor;
            if (avProcessor == null)
            {
                var message = $"{outModule.Out.GetType().Name} #{outModule.Out.ModuleID} found downstream of " +
                              $"VideoProcessorSource #{processorSourceModule.ModuleID} - was expecting an " +
                              "AVProcessor!";
                Log.Error(message, "DisconnectProcessorSource");
                return new AggregateResult(ResultValue.OperationFailed, "DisconnectProcessorSource", message);
            }

            if (inModule.In == null)
            {
                var message = $"{processorSourceModule.GetType().Name} #{processorSourceModule.ModuleID} has no " +
                              "attached Capture module - was expecting a functional-only pipeline!";
                Log.Error(message, "DisconnectProcessorSource");
                return new AggregateResult(ResultValue.OperationFailed, "DisconnectProcessorSource", message);
            }

            if (!Pipeline.IsACaptureModule(inModule.In))
            {
                var message = $"{inModule.In.GetType().Name} #{inModule.In.ModuleID} found upstream of " +
                              $"{processorSourceModule.GetType().Name} #{processorSourceModule.ModuleID} - was expecting " +
                              "a Capture module!";
                Log.Error(message, "DisconnectProcessorSource");
                return new AggregateResult(ResultValue.OperationFailed, "DisconnectProcessorSource", message);
            }

            // Holds one Result per XMSL disconnect or per skipped output. It can stay empty, for
            // example on the video branch when the capture has no XMSL data or when no matching
            // connection entry exists.
            var results = new List<Result>();

            // Potentially remove the capture -> processor source (Video/Audio) connection,
            // but only if Video or Audio.
            if (videoProcessorSource != null && xmslInstanceDataByModuleID.TryGetValue(avProcessor.ModuleID, out videoXMSLModuleData))
            {
                // Remove from VideoProcessorSource to AVProcessor. Note that we remove
                // exactly one code path, and if the connection doesn't exist then it ends the disconnection
                // re: this part of the pipeline, and doesn't even treat it as an error.

                // Find video captures that refer to this VideoProcessorSource
                XmslModuleData videoXMSLCaptureModuleData;
                // Looks up the capture that feeds this VideoProcessorSource. If the capture has no
                // XMSL data, nothing is disconnected here and no result is added for it.
                if (xmslInstanceDataByModuleID.TryGetValue(videoProcessorSource.In.ModuleID, out videoXMSLCaptureModuleData))
                {
                    // Matches an entry recorded for this processor source's module ID whose source
                    // is the capture handle and whose destination is the AVProcessor (compositor)
                    // handle. FindIndex returns the first such index or -1, so at most one link is
                    // broken on this branch.
                    var connectionCount = xmslConnections.FindIndex(e => e.SourcePipelineModuleID == videoProcessorSource.ModuleID &&
                                                                         e.SourceHandle == videoXMSLCaptureModuleData.Handle &&
                                                                         e.DestinationHandle == videoXMSLModuleData.Handle);
                    if (connectionCount != -1)
                    {
                        var c = xmslConnections[connectionCount];
                        // Break the connection
                        var retval = NativeMethods.Xmsl_DisconnectModule(
                                c.SourceHandle, c.DestinationHandle, c.DestinationInputIndex);
                        // The entry is removed only on Ok. On either failure it stays in
                        // xmslConnections, so a later call can still find it.
                        if (retval == LowLevelReturnCode.Ok)
                        {
                            // Remove connection from list if successful
                            xmslConnections.RemoveAt(connectionCount);
                            var message = $"Disconnected compositor {videoXMSLModuleData.Handle} input " +
                                          $"#{c.DestinationInputIndex} from video capture {c.SourceHandle}";
                            Log.Info(message, "DisconnectProcessorSource");
                            results.Add(new Result(ResultValue.Success, "DisconnectProcessorSource", message));
                        }
                        else if (retval == LowLevelReturnCode.FailModuleInvalid)
                        {
                            // FailModuleInvalid gets its own message naming both handles. Both
                            // failure cases add a LowLevelResult that carries the native return
                            // code.
                            var message =
                                $"Xmsl_DisconnectModule() between video capture {c.SourceHandle} and compositor {c.DestinationHandle} " +
                                "failed because a module handle was invalid!";
                            Log.Error(message, "DisconnectProcessorSource");
                            results.Add(new LowLevelResult(retval, "DisconnectProcessorSource", message));
                        }
                        else
                        {
                            var message =
                                $"Xmsl_DisconnectModule() between video capture and compositor failed with " +
                                $"return code {retval}";
                            Log.Error(message, "DisconnectProcessorSource");
                            results.Add(new LowLevelResult(retval, "DisconnectProcessorSource", message));
                        }
                    }
                }
            }
            else
            {
                // Reached for an AudioProcessorSource, and also for a VideoProcessorSource whose
                // AVProcessor has no XMSL data. The key is the capture module's ID, because the
                // search below treats the audio capture as linked straight to each NetServer or
                // FileWriter rather than through the AVProcessor.
                if (xmslInstanceDataByModuleID.TryGetValue(inModule.In.ModuleID, out audioXMSLModuleData))
                {
                    // Disconnect A AVProcessor from its outputs. Note that we remove
                    // ALL code paths, even if previous ones errored.
                    foreach (var m in avProcessor.Outs)
                    {
                        // A null output is recorded as a failure and skipped, so the remaining
                        // outputs are still processed.
                        if (m == null)
                        {
                            var message = $"null module reference found at output of AVProcessor {avProcessor.ModuleID}";
                            Log.Error(message, "DisconnectProcessorSource");
                            results.Add(new Result(ResultValue.OperationFailed, "DisconnectProcessorSource", message));
                            continue;
                        }
                        // I don't think there can ever be things in Outs other than streamers and recorders
                        var encoder = m as Encoder;
                        if (encoder != null)
                        {
                            // Raised once per encoder before its disconnects, whatever their
                            // outcome, to tell subscribers that this encoder's audio bitrate and
                            // AAC profile are no longer overridden. With no subscribers, the ?.
                            // makes this a no-op.
                            AudioSettingsOverridden?.Invoke(this, new AudioSettingsOverrideEventArgs(new EncoderInformation
                            {
                                EncoderModuleID = encoder.ModuleID,
                                IsAudioBitrateOverridden = false,
                                IsAudioAACProfileOverridden = false
                            }));
                            // Each encoder output is expected to be a streamer or recorder whose
                            // own XMSL module receives the capture directly.
                            foreach (var ms in encoder.Outs)
                            {
                                XmslModuleData streamerOrRecorderXMSLData;
                                if (xmslInstanceDataByModuleID.TryGetValue(ms.ModuleID, out streamerOrRecorderXMSLData))
                                {
                                    // Matches by capture handle and streamer/recorder handle only,
                                    // with no input index, so only the first entry between those
                                    // two handles is taken.
                                    var connectionCount = xmslConnections.FindIndex(c => c.SourceHandle == audioXMSLModuleData.Handle &&
                                                                                         c.DestinationHandle == streamerOrRecorderXMSLData.Handle);
                                    if (connectionCount != -1)
                                    {
                                        var c = xmslConnections[connectionCount];
                                        LowLevelReturnCode retvalDis = NativeMethods.Xmsl_DisconnectModule(c.SourceHandle, c.DestinationHandle, c.DestinationInputIndex);
                                        if (retvalDis == LowLevelReturnCode.Ok)
                                        {
                                            var message =
                                                $"Disconnected {(ms is Recorder ? "FileWriter" : "NetServer")} {c.DestinationHandle} " +
                                                $"from capture {c.SourceHandle}";
                                            Log.Info(message, "DisconnectProcessorSource");
                                            results.Add(new Result(ResultValue.Success, "DisconnectProcessorSource", message));
                                        }
                                        else if (retvalDis == LowLevelReturnCode.FailModuleInvalid)
                                        {
                                            var message = $"Xmsl_DisconnectModule() between capture {c.SourceHandle} and " +
                                                          $"{(ms is Recorder ? "FileWriter" : "NetServer")} {c.DestinationHandle} " +
                                                          "failed because a module handle was invalid - assuming caused by " +
                                                          "loss of input signal at the capture end";
                                            Log.Error(message, "DisconnectProcessorSource");
                                            results.Add(new LowLevelResult(retvalDis, "DisconnectProcessorSource", message));
                                        }
                                        else
                                        {
                                            var message = $"Xmsl_DisconnectModule() of " +
                                                          $"{(ms is Recorder ? "FileWriter" : "NetServer")} {c.DestinationHandle} " +
                                                          $"from capture {c.SourceHandle} failed with return code {retvalDis}";
                                            Log.Error(message, "DisconnectProcessorSource");
                                            results.Add(new LowLevelResult(retvalDis, "DisconnectProcessorSource", message));
                                        }
                                        // Unlike the video branch, the entry is removed whatever
                                        // Xmsl_DisconnectModule returned, so after a failed call
                                        // the link is no longer listed.
                                        xmslConnections.RemoveAt(connectionCount);
                                    }
                                }
                                else if ((StreamerHelper.IsAStreamerModule(ms) &&
                                               StreamerHelper.GetBaseSettings(ms).UserAction == UserAction.Stop) ||
                                          ms is Recorder)
                                {
                                    // When there is no XMSL data, a stopped streamer or any
                                    // recorder is treated as never connected and counts as
                                    // SuccessNoChange instead of an error.
                                    var message = $"Xmsl_DisconnectModule() of {ms.GetType().Name} {ms.ModuleID} " +
                                                  "unnecessary since it's not actually connected";
                                    Log.Info(message, "DisconnectProcessorSource");
                                    results.Add(new Result(ResultValue.SuccessNoChange, "DisconnectProcessorSource", message));
                                }
                                else if (StreamerHelper.IsAStreamerModule(ms) && IsStreamSourceAddressUnavailable(ms))
                                {
                                    // A running streamer whose stream source address is
                                    // unavailable is also treated as never connected.
                                    var message = $"Xmsl_DisconnectModule() of {ms.GetType().Name} {ms.ModuleID} " +
                                                  "unnecessary since it's not actually connected";
                                    Log.Info(message, "DisconnectProcessorSource");
                                    results.Add(new Result(ResultValue.SuccessNoChange, "DisconnectProcessorSource", message));
                                }
                                else
                                {
                                    // This shouldn't ever happen...
                                    var message = $"Xmsl_DisconnectModule() of {processorSourceModule.GetType().Name} " +
                                                  $"{processorSourceModule.ModuleID} failed: unable to locate XMSL " +
                                                  $"{(ms is Recorder ? "FileWriter" : "NetServer")} module matching " +
                                                  $"{ms.GetType().Name} ID {ms.ModuleID}";
                                    // Any other streamer without XMSL data is a failure, but the
                                    // loop still goes on to the next output.
                                    Log.Error(message, "DisconnectProcessorSource");
                                    results.Add(new Result(ResultValue.OperationFailed, "DisconnectProcessorSource", message));
                                }
                            }
                        }
                        else
                        {
                            // An output that is not an encoder is logged as a failure, and its
                            // downstream modules are not examined.
                            var message = $"{m.GetType().Name} {m.ModuleID} found at output of AVProcessor " +
                                          $"{avProcessor.ModuleID} - only encoders allowed there!";
                            Log.Error(message, "DisconnectProcessorSource");
                            results.Add(new Result(ResultValue.OperationFailed, "DisconnectProcessorSource", message));
                        }
                    }
                }
                else
                {
                    // Missing XMSL data for the capture leaves every output untouched and is
                    // reported as SuccessNoChange.
                    var message = $"Xmsl_DisconnectModule() of {processorSourceModule.GetType().Name} " +
                                  $"{processorSourceModule.ModuleID} failed because no capture module with ID " +
                                  $"{inModule.In.ModuleID} is found in the XMSL module list. " +
                                  "Assuming no input signal or qaudio is disabled, thus no capture module instance";
                    Log.Info(message, "DisconnectProcessorSource");
                    results.Add(new Result(ResultValue.SuccessNoChange, "DisconnectProcessorSource", message));
                }
            }

            // Unlink the IModule parent and child pointers connecting the capture and
            // processor source, and those connecting the processor source and AVProcessor
            DisconnectPipelineModule(processorSourceModule);

            // The pointer unlinking just above has already run, even if XMSL steps failed. If
            // every result is a success, one Success replaces the list; otherwise the whole list
            // is returned so that each failure stays visible alongside the successes.
            return AggregateResult.AreAllSuccess(results) 
                ? new AggregateResult(ResultValue.Success, "DisconnectProcessorSource")
                : new AggregateResult(results);
        }

        // Disconnects all streamers/recorders in modules, and all XMSL hardware connections
        private AggregateResult DisconnectStreamersAndRecorders(IEnumerable<IModule> modules)
        {
            // Every module is attempted, with xmslOnly left false, so each module also loses its
            // pipeline pointers. A null or wrong-type entry adds an InvalidParameters result and
            // does not stop the loop.
            var results = new List<Result>();
            foreach (var module in modules)
            {
                results.Add(DisconnectStreamerOrRecorder(module));
            }

            return AggregateResult.AreAllSuccess(results) ? 
                new AggregateResult(ResultValue.Success, "DisconnectStreamersAndRecorders") : 
                new AggregateResult(results);
        }

        /// <summary>
        /// Breaks every XMSL link into one streamer or recorder and, unless xmslOnly is true,
        /// unlinks its pipeline pointers. The returned Result describes the last connection
        /// processed, or the reason none was found.
        /// </summary>
        private Result DisconnectStreamerOrRecorder(IModule module, bool xmslOnly = false)
        {
            if (module == null)
            {
                Log.Error("Streamer/recorder can't be null!", "DisconnectStreamerOrRecorder");
                return new Result(ResultValue.InvalidParameters);
            }

            // Only a Recorder or a module that StreamerHelper recognises as a streamer gets past
            // this check; anything else returns InvalidParameters with nothing changed.
            if (!(module is Recorder || StreamerHelper.IsAStreamerModule(module)))
            {
                var message =
                    $"Passed-in module is {module.GetType().Name} - neither a streamer nor a recorder!";
                Log.Error(message, "DisconnectStreamerOrRecorder");
                return new Result(ResultValue.InvalidParameters, "DisconnectStreamerOrRecorder", message);
            }

            var inModule = module as IInModule;
            // We currently assume a single encoder (of any type) upstream of the streamer or recorder.
            if (inModule.In == null)
            {
                var message =
                    $"{(module is Recorder ? "Recorder" : module.GetType().ToString())} #{inModule.ModuleID} isn't connected at " +
                    "its input - was expecting a functional-only pipeline!";
                Log.Error(message, "DisconnectStreamerOrRecorder");
                return new Result(ResultValue.OperationFailed, "DisconnectStreamerOrRecorder", message);
            }

            // Requires an Encoder directly upstream. The XMSL search below never uses the encoder,
            // but this check rejects any other wiring before anything is changed.
            if (!(inModule.In is Encoder))
            {
                var message =
                    $"{inModule.In.GetType().Name} #{inModule.In.ModuleID} found upstream of " +
                    $"{inModule.GetType().Name} #{inModule.ModuleID} - was expecting an Encoder!";
                Log.Error(message, "DisconnectStreamerOrRecorder");
                return new Result(ResultValue.OperationFailed, "DisconnectStreamerOrRecorder", message);
            }

            Result result = null;

            XmslModuleData terminalXMSLModuleData;
            // Keyed by the terminal module's own ID, since its XMSL handle is the destination of
            // every link that gets broken.
            if (xmslInstanceDataByModuleID.TryGetValue(module.ModuleID, out terminalXMSLModuleData))
            {
                bool connectionFound = false;
                // Multiple connections when recorder has both audio and video inputs
                int connectionIndex = xmslConnections.FindIndex(c => c.DestinationHandle == terminalXMSLModuleData.Handle);

                // Each pass breaks one link. On success the entry is removed and the next search
                // starts at the same index, which now holds the following element. On failure the
                // search starts one past it, so the entry is skipped. Example with matches at 2
                // and 5: 2 succeeds and is removed, 5 shifts to 4 and is found from 2; if 4 then
                // fails, the search resumes at 5 and returns -1.
                while (connectionIndex != -1)
                {
                    connectionFound = true;
                    var searchStart = connectionIndex;
                    var connection = xmslConnections[connectionIndex];
                    var retvalDis = NativeMethods.Xmsl_DisconnectModule(connection.SourceHandle, connection.DestinationHandle, connection.DestinationInputIndex);
                    if (retvalDis == LowLevelReturnCode.Ok)
                    {
                        // In the log text, DestinationInputIndex 0 is labelled Video and any other
                        // index is labelled Audio.
                        var message =
                            $"Disconnected {(inModule is Recorder ? "FileWriter" : "NetServer")} " +
                            $"{connection.DestinationHandle} {(connection.DestinationInputIndex == 0 ? "Video" : "Audio")} from upstream module " +
                            $"{connection.SourceHandle}";
                        Log.Info(message, "DisconnectStreamerOrRecorder");
                        // Each pass replaces result, so the method reports only the outcome of the
                        // last connection handled.
                        result = new Result(ResultValue.Success, "DisconnectStreamerOrRecorder", message);
                        xmslConnections.RemoveAt(connectionIndex);
                    }
                    else
                    {
                        var message =
                            $"Xmsl_DisconnectModule() of {(inModule is Recorder ? "FileWriter" : "NetServer")} " +
                            $"{connection.DestinationHandle} from upstream module {connection.SourceHandle} failed with return code {retvalDis}";
                        Log.Error(message, "DisconnectStreamerOrRecorder");
                        result = new LowLevelResult(retvalDis, "DisconnectStreamerOrRecorder", message);
                        searchStart = connectionIndex + 1;
                    }

                    connectionIndex =
                        xmslConnections.FindIndex(searchStart, c => c.DestinationHandle == terminalXMSLModuleData.Handle);
                }

                // XMSL data with no matching connection entry is taken to mean the module was
                // never started, and it counts as SuccessNoChange.
                if (!connectionFound)
                {
                    var message = $"Xmsl_DisconnectModule() of {inModule.GetType().Name} {inModule.ModuleID}: " +
                                  "no connection data found - streamers might all be stopped (i.e. not connected).";
                    Log.Info(message, "DisconnectStreamerOrRecorder");
                    result = new Result(ResultValue.SuccessNoChange, "DisconnectStreamerOrRecorder", message);
                }
            }
            else
            {
                // Without XMSL data, the module's stop state decides the outcome. Recorders read
                // their Settings directly, and streamers read their base settings through
                // StreamerHelper.
                bool actionStopped = false;
                Recorder recorder = module as Recorder;
                if (recorder != null)
                {
                    actionStopped = recorder.Settings.UserAction == UserAction.Stop;
                }
                else
                {
                    actionStopped = StreamerHelper.GetBaseSettings(module).UserAction == UserAction.Stop;
                }

                if (actionStopped)
                {
                    var message = $"No XMSL module handle known for pipeline {inModule.GetType().Name} " +
                                  $"#{inModule.ModuleID} because the module is stopped - this is expected";
                    Log.Info(message, "DisconnectStreamerOrRecorder");
                    result = new Result(ResultValue.SuccessNoChange, "DisconnectStreamerOrRecorder", message);
                }
                else if (recorder != null && !IsRecorderFedAtInput(recorder))
                {
                    // A recorder with nothing feeding its input has no XMSL module either, which
                    // is expected.
                    var message = $"No XMSL module handle known for pipeline recorder #{recorder.ModuleID} " +
                                  $"because the module has no input feeding it - this is expected";
                    Log.Info(message, "DisconnectStreamerOrRecorder");
                    result = new Result(ResultValue.SuccessNoChange, "DisconnectStreamerOrRecorder", message);
                }
                else
                {
                    // Any other module without XMSL data is reported as a failure.
                    var message =
                        $"No XMSL module handle known for pipeline {inModule.GetType().Name} #{inModule.ModuleID}";
                    Log.Error(message, "DisconnectStreamerOrRecorder");
                    result = new Result(ResultValue.OperationFailed, "DisconnectStreamerOrRecorder", message);
                }
            }

            // With xmslOnly we don't disconnect pipeline connections since we feed existing, previously stopped,
            // module instances when changed mid-stream
            if (!xmslOnly)
            {
                // Runs after the XMSL steps and regardless of their result. With xmslOnly the
                // pointers are kept, so the module stays wired into the pipeline.
                DisconnectPipelineModule(module);
            }

            return result;
        }

        private AggregateResult DisconnectAnalogAudioOutputs(IEnumerable<IModule> modules)
        {
            var results = new List<Result>();

            // An entry that is not an AnalogAudioOutput adds a failure, and the loop carries on
            // with the rest.
            foreach (var module in modules)
            {
                var analogOutputModule = module as AnalogAudioOutput;
                if (analogOutputModule != null)
                {
                    results.Add(DisconnectAnalogAudioOutput(analogOutputModule));
                }
                else
                {
                    var message = $"{module.GetType().Name} #{module.ModuleID} found in module list supposed to " +
                                  "contain only Analog Audio Output modules!";
                    Log.Error(message, "DisconnectAnalogAudioOutputs");
                    results.Add(new Result(ResultValue.OperationFailed, "DisconnectAnalogAudioOutputs", message));
                }
            }
            
            return AggregateResult.AreAllSuccess(results) ? 
                new AggregateResult(ResultValue.Success, "DisconnectAnalogAudioOutputs") : 
                new AggregateResult(results);
        }

        /// <summary>
        /// Breaks the XMSL link from the audio capture into one analog audio output. Once the shape
        /// checks pass, the pipeline pointers are unlinked whatever the XMSL outcome.
        /// </summary>
        private Result DisconnectAnalogAudioOutput(AnalogAudioOutput outputModule)
        {
            if (outputModule == null)
            {
                Log.Error("AnalogAudioOutput can't be null!", "DisconnectAnalogAudioOutput");
                return new Result(ResultValue.InvalidParameters);
            }

            if (outputModule.In == null)
            {
                var message =
                    $"AnalogAudioOutput #{outputModule.ModuleID} isn't connected at " +
                    "its input - was expecting a functional-only pipeline!";
                Log.Error(message, "DisconnectAnalogAudioOutput");
                return new Result(ResultValue.OperationFailed, "DisconnectAnalogAudioOutput", message);
            }

            // The input must be an audio capture module. Otherwise the call returns
            // OperationFailed and nothing is disconnected.
            if (!Pipeline.IsAnAudioCaptureModule(outputModule.In))
            {
                var message =
                    $"{outputModule.In.GetType().Name} #{outputModule.In.ModuleID} found upstream of " +
                    $"AnalogAudioOutput #{outputModule.ModuleID} - was expecting an audio capture module!";
                Log.Error(message, "DisconnectAnalogAudioOutput");
                return new Result(ResultValue.OperationFailed, "DisconnectAnalogAudioOutput", message);
            }

            Result result = null;

            XmslModuleData audioOutXMSLModuleData;
            if (xmslInstanceDataByModuleID.TryGetValue(outputModule.ModuleID,
                                                       out audioOutXMSLModuleData))
            {
                // Only the first entry with this destination handle is handled.
                int connectionIndex =
                    xmslConnections.FindIndex(c => c.DestinationHandle == audioOutXMSLModuleData.Handle);
                if (connectionIndex != -1)
                {
                    // The native call gets input index 0 whatever the stored entry's
                    // DestinationInputIndex holds.
                    var c = xmslConnections[connectionIndex];
                    // Only audio connections will exist here
                    var retvalDis = NativeMethods.Xmsl_DisconnectModule(
                        c.SourceHandle, c.DestinationHandle, 0);
                    // The entry is removed only after Ok; on failure it stays in xmslConnections.
                    if (retvalDis == LowLevelReturnCode.Ok)
                    {
                        // Remove connection from list if successful
                        var message = $"Disconnected AnalogAudioOutput {c.DestinationHandle} " +
                                      $"#{outputModule.ModuleID} from upstream module {c.SourceHandle}";
                        Log.Info(message, "DisconnectAnalogAudioOutput");
                        result = new Result(ResultValue.Success, "DisconnectAnalogAudioOutput", message);
                        xmslConnections.RemoveAt(connectionIndex);
                    }
                    else
                    {
                        var message = $"Xmsl_DisconnectModule() of AnalogAudioOutput {c.DestinationHandle} " +
                                      $"#{outputModule.ModuleID} from upstream module {c.SourceHandle} " +
                                      $"failed with return code {retvalDis}";
                        Log.Error(message, "DisconnectAnalogAudioOutput");
                        result = new LowLevelResult(retvalDis, "DisconnectAnalogAudioOutput", message);
                    }
                }
                else
                {
                    // The output exists in XMSL but has no incoming link, so nothing needs
                    // breaking and the result is SuccessNoChange.
                    var message = $"No XMSL connection exists between pipeline AnalogAudioOutput " +
                                  $"#{outputModule.ModuleID} - likely caused by digital audio capture module not " +
                                  "created because there is no signal.";
                        Log.Info(message, "DisconnectAnalogAudioOutput");
                        result = new Result(ResultValue.SuccessNoChange, "DisconnectAnalogAudioOutput", message);
                }
            }
            else
            {
                // When audio is off on the device, a missing XMSL module is expected. When audio
                // is on, the same absence is a failure.
                if (!isAudioEnabledOnDevice)
                {
                    var message = $"No XMSL module handle known for pipeline AnalogAudioOutput " +
                                  $"#{outputModule.ModuleID} because all audio is disabled on the device";
                    Log.Info(message, "DisconnectAnalogAudioOutput");
                    result = new Result(ResultValue.SuccessNoChange, "DisconnectAnalogAudioOutput", message);
                }
                else
                {
                    var message = $"No XMSL module handle known for pipeline AnalogAudioOutput #{outputModule.ModuleID}";
                    Log.Error(message, "DisconnectAnalogAudioOutput");
                    result = new Result(ResultValue.OperationFailed, "DisconnectAnalogAudioOutput", message);
                }
            }

            // Unlinks both directions of every managed pointer on this output.
            DisconnectPipelineModule(outputModule);

            return result;
        }

        // Sets pipeline connections of "module" to null. Doesn't disconnect XMSL
        // connections - that part needs to happen somewhere else, currently.
        private void DisconnectPipelineModule(IModule module)
        {
            // Remove pipeline connections
            if (module is IInModule)
            {
                // IInModule and IInModules are handled as alternatives, so a module implementing
                // both has only its single In unlinked. The same holds for IOutModule and
                // IOutModules below.
                var inModule = module as IInModule;
                if (inModule.In != null)
                {
                    // Disconnect input module's Out from us
                    DisconnectPModuleFromUpstream(inModule, inModule.In);

                    // Null out our In
                    inModule.In = null;
                }
            }
            else if (module is IInModules)
            {
                var iEModules = module as IInModules;
                if (iEModules.Ins.Count > 0)
                {
                    // Each upstream module drops this module from its own Out or Outs. Only that
                    // neighbour's list is changed while Ins is being enumerated, and Ins itself is
                    // cleared afterwards.
                    foreach (var m in iEModules.Ins)
                    {
                        // Disconnect input module's Out from us
                        DisconnectPModuleFromUpstream(iEModules, m);
                    }

                    // Remove our ins
                    iEModules.Ins.Clear();
                }
            }

            if (module is IOutModule)
            {
                // Clears the downstream module's reference back to this module first, then this
                // module's own Out, so neither side keeps a dangling link.
                var outModule = module as IOutModule;
                if (outModule.Out != null)
                {
                    // Disconnect output module's In from us
                    DisconnectPModuleFromDownstream(outModule, outModule.Out);

                    // Null out our Out
                    outModule.Out = null;
                }
            }
            else if (module is IOutModules)
            {
                var oEModules = module as IOutModules;
                if (oEModules.Outs.Count > 0)
                {
                    // Each downstream module drops this module from its In or Ins, and then this
                    // module's Outs list is emptied.
                    foreach (var m in oEModules.Outs)
                    {
                        // Disconnect output module's In from us
                        DisconnectPModuleFromDownstream(oEModules, m);
                    }
                    oEModules.Outs.Clear();
                }
            }
        }

        /// <summary>
        /// Removes module from the input side of downstreamModule, matching by ModuleID rather than
        /// by reference.
        /// </summary>
        private void DisconnectPModuleFromDownstream(IModule module, IModule downstreamModule)
        {
            var inModule = downstreamModule as IInModule;
            if (inModule != null)
            {
                // A single In is cleared only when it points at module, so a link that already
                // leads elsewhere is left alone.
                if (inModule.In.ModuleID == module.ModuleID)
                {
                    inModule.In = null;
                }
            }
            else
            {
                var inseModules = downstreamModule as IInModules;
                if (inseModules != null)
                {
                    // Removes only the first entry with a matching ID and then returns, so a
                    // second entry for the same ID would remain.
                    for (int i = 0; i < inseModules.Ins.Count; i++)
                    {
                        if (inseModules.Ins[i].ModuleID == module.ModuleID)
                        {
                            inseModules.Ins.RemoveAt(i);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors DisconnectPModuleFromDownstream on the output side of upstreamModule, again
        /// matching by ModuleID.
        /// </summary>
        private void DisconnectPModuleFromUpstream(IModule module, IModule upstreamModule)
        {
            var outModule = upstreamModule as IOutModule;
            if (outModule != null)
            {
                // A single Out is cleared only when it points at module.
                if (outModule.Out.ModuleID == module.ModuleID)
                {
                    outModule.Out = null;
                }
            }
            else
            {
                var outseModules = upstreamModule as IOutModules;
                if (outseModules != null)
                {
                    for (int i = 0; i < outseModules.Outs.Count; i++)
                    {
                        // Removes only the first matching entry from Outs and returns immediately.
                        if (outseModules.Outs[i].ModuleID == module.ModuleID)
                        {
                            outseModules.Outs.RemoveAt(i);
                            return;
                        }
                    }
                }
            }
        }
    }
}
