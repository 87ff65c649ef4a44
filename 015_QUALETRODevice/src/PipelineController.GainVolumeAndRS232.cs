/*
 * Serves a pipeline controller's public operations for stream listing, audio levels, serial
 * traffic and network disconnects. It lists the recorders and streamers in the current pipeline
 * that can be started. It reads and sets analog and microphone gain, output volume and mute
 * through native calls on the front end's session handle, checking ports and ranges first. A
 * background thread reads framed replies from a serial port and passes each decoded command to
 * callbacks registered on the front end. It also disconnects streamers bound to a given network
 * interface under the pipeline change lock, and holds graph traversal helpers and a settings
 * default.
 */
using log4net;
using Nito.AsyncEx;
using Nito.AsyncEx.Synchronous;
using ServiceStack.Text;
using QUALETRO.Device.Remoting.Utils;
using QUALETRO.Device.Utils;
using QUALETRO.Types;
using Utilities.Device;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace QUALETRO.Device
{
    internal partial class PipelineController
    {
        #region StreamControl

        /// <summary>
        /// Only recorders and the six streamer settings types shown are reported; any other module
        /// is skipped. An empty pipeline gives an empty list. A recorder's name is its file name
        /// prefix and file format joined by a dot, while streamers use their FriendlyName.
        /// </summary>
        public List<StartableModuleInfo> GetStartableModulesInfo()
        {
            var isAValidModuleType = false;
            var userAction = default(UserAction);
            var friendlyName = string.Empty;
            var startableModuleInfo = new List<StartableModuleInfo>();
            // Cast<IModule> throws InvalidCastException as soon as it meets an element that does
            // not implement IModule.
            foreach (var m in currentFunctionalPipeline.Modules.Cast<IModule>())
            {
                // The flag is set again on every pass and cleared only in the final else, so an
                // unrecognised module is never added with the userAction and friendlyName left
                // over from the module before it.
                isAValidModuleType = true;
                if (m is Recorder)
                {
                    userAction = ((Recorder)m).Settings.UserAction;
                    friendlyName = ((Recorder)m).Settings.FileNamePrefix + "." + ((Recorder)m).Settings.FileFormat;
                }
                else if (m is Streamer<RTSPSettings>)
                {
                    userAction = ((Streamer<RTSPSettings>)m).Settings.UserAction;
                    friendlyName = ((Streamer<RTSPSettings>)m).Settings.FriendlyName;
                }
                else if (m is Streamer<RTPSettings>)
                {
                    userAction = ((Streamer<RTPSettings>)m).Settings.UserAction;
                    friendlyName = ((Streamer<RTPSettings>)m).Settings.FriendlyName;
                }
                else if (m is Streamer<MPEG2TSSettings>)
                {
                    userAction = ((Streamer<MPEG2TSSettings>)m).Settings.UserAction;
                    friendlyName = ((Streamer<MPEG2TSSettings>)m).Settings.FriendlyName;
                }
                else if (m is Streamer<SRTSettings>)
                {
                    userAction = ((Streamer<SRTSettings>)m).Settings.UserAction;
                    friendlyName = ((Streamer<SRTSettings>)m).Settings.FriendlyName;
                }
                else if (m is Streamer<HLSSettings>)
                {
                    userAction = ((Streamer<HLSSettings>)m).Settings.UserAction;
                    friendlyName = ((Streamer<HLSSettings>)m).Settings.FriendlyName;
                }
                else if (m is Streamer<RTMPSettings>)
                {
                    userAction = ((Streamer<RTMPSettings>)m).Settings.UserAction;
                    friendlyName = ((Streamer<RTMPSettings>)m).Settings.FriendlyName;
                }
                else
                {
                    isAValidModuleType = false;
                }

                if (isAValidModuleType)
                {
                    // ModuleType is the full runtime type name, so streamers carry their settings
                    // type argument in it.
                    startableModuleInfo.Add(new StartableModuleInfo { UserAction = userAction, ModuleID = m.ModuleID, ModuleType = m.GetType().ToString(), Name = friendlyName });
                }
            }
            return startableModuleInfo;
        }

        #endregion StreamControl



        #region Inputs/Outputs Gain, Volume and Mute

        public bool WaitForInitialInputDetectionToCompleteAsync(TimeSpan giveUpOnInputDetectAfterDuration)
        {
            // Task.WaitAny returns -1 only on timeout, so this returns true once the completion
            // source's task has ended in any state within the duration, and false otherwise. The
            // caller's thread is blocked while it waits.
            return Task.WaitAny(new Task[] { initialInputDetectionCompletionSource.Task }, giveUpOnInputDetectAfterDuration) != -1;
        }

        public Result SetInputGain(int portIndex, int gain)
        {
            // A device with neither analog inputs nor a microphone input gets OperationInvalid,
            // which is kept apart from the InvalidParameters returned below for an unknown port.
            if (!lowLevelFrontEnd.HasAnalogAudioInputs && !lowLevelFrontEnd.HasMicrophoneInput)
            {
                return new Result(ResultValue.OperationInvalid, "SetInputGain", string.Format("Input {0} not present", portIndex));
            }
            // A port is accepted if it is among the analog input indices or equals the microphone
            // input index.
            if (!lowLevelFrontEnd.AnalogAudioInputPortIndices.Contains(portIndex) &&
                lowLevelFrontEnd.MicrophoneInputPortIndex != portIndex)
            {
                return new Result(ResultValue.InvalidParameters, "SetInputGain", string.Format("portIndex: {0}", portIndex));
            }

            Tuple<int, int, double, double> minMaxIndBStepValues = null;
            // Ports with no range entry skip the check, and the gain goes to the native call
            // unchecked. Only Item1 and Item2, the inclusive minimum and maximum, are used here.
            // For example, with a range of (0, 31) a gain of 32 is rejected with "gain: 32, valid
            // range: 0 31".
            if (lowLevelFrontEnd.GainRangesByInputPortIndex.TryGetValue(portIndex, out minMaxIndBStepValues))
            {
                if (gain < minMaxIndBStepValues.Item1 || gain > minMaxIndBStepValues.Item2)
                {
                    return new Result(ResultValue.InvalidParameters, "SetInputGain", string.Format("gain: {0}, valid range: {1} {2}", gain, minMaxIndBStepValues.Item1, minMaxIndBStepValues.Item2));
                }
            }

            // The boolean argument is true in every input call here and false in every output
            // call, so it selects the input side. LowLevelResult wraps the native return code
            // together with the operation name.
            return new LowLevelResult(NativeMethods.Xmsl_SetAudioVolume(lowLevelFrontEnd.SessionHandle, true, (uint)portIndex, (uint)gain), "SetInputGain");
        }

        /// <summary>
        /// Applies the same port checks as SetInputGain, but there is no range check because enable
        /// is passed straight through.
        /// </summary>
        public Result SetInputMute(int portIndex, bool enable)
        {
            if (!lowLevelFrontEnd.HasAnalogAudioInputs && !lowLevelFrontEnd.HasMicrophoneInput)
            {
                return new Result(ResultValue.OperationInvalid, "SetInputMute", "Input not present");
            }
            if (!lowLevelFrontEnd.AnalogAudioInputPortIndices.Contains(portIndex) &&
                lowLevelFrontEnd.MicrophoneInputPortIndex != portIndex)
            {
                return new Result(ResultValue.InvalidParameters, "SetInputMute", string.Format("portIndex: {0}", portIndex));
            }

            return new LowLevelResult(NativeMethods.Xmsl_MuteAudio(lowLevelFrontEnd.SessionHandle, true, (uint)portIndex, enable), "SetInputMute");
        }

        public Result GetInputGainAndMute(int portIndex, out int gain, out double gainInDb, out bool muteEnable)
        {
            // The outputs are zeroed first so that each early return still leaves them with
            // defined values.
            gain = 0;
            gainInDb = 0;
            muteEnable = false;

            if (!lowLevelFrontEnd.HasAnalogAudioInputs && !lowLevelFrontEnd.HasMicrophoneInput)
            {
                return new Result(ResultValue.OperationInvalid, "GetInputGainAndMute", string.Format("Input {0} not present", portIndex));
            }
            if (!lowLevelFrontEnd.AnalogAudioInputPortIndices.Contains(portIndex) &&
                lowLevelFrontEnd.MicrophoneInputPortIndex != portIndex)
            {
                return new Result(ResultValue.InvalidParameters, "GetInputGainAndMute", string.Format("portIndex: {0}", portIndex));
            }

            NativeMethods.Xmsl_AudioVolumeInfo vi = new NativeMethods.Xmsl_AudioVolumeInfo();
            LowLevelReturnCode returnValue = NativeMethods.Xmsl_GetAudioVolume(lowLevelFrontEnd.SessionHandle, true, (uint)portIndex, ref vi);

            // The outputs are filled from vi whatever returnValue says, so callers must check the
            // returned Result before trusting them.
            gain = (int)vi.m_uiCurVolume;
            // The native dB field is in hundredths, so -1250 gives -12.5 dB.
            gainInDb = vi.m_iCurVolumeGainDb != 0 ? ((double)vi.m_iCurVolumeGainDb / 100) : 0;
            muteEnable = vi.m_bMuted;

            return new LowLevelResult(returnValue, "GetInputGainAndMute");
        }

        public Result SetOutputVolume(int portIndex, int volume)
        {
            // There is no check that outputs exist at all. An empty output index list makes every
            // port fail here with InvalidParameters.
            if (!lowLevelFrontEnd.AnalogAudioOutputPortIndices.Contains(portIndex))
            {
                return new Result(ResultValue.InvalidParameters, "SetOutputVolume", string.Format("portIndex: {0}", portIndex));
            }

            Tuple<int, int, double, double> minMaxIndBStepValues = null;
            // The range check works as for input gain, using the output volume ranges. A port with
            // no entry passes any volume through.
            if (lowLevelFrontEnd.VolumeRangesByOutputPortIndex.TryGetValue(portIndex, out minMaxIndBStepValues))
            {
                if (volume < minMaxIndBStepValues.Item1 || volume > minMaxIndBStepValues.Item2)
                {
                    return new Result(ResultValue.InvalidParameters, "SetOutputVolume", string.Format("volume: {0}, valid range {1} {2}", volume, minMaxIndBStepValues.Item1, minMaxIndBStepValues.Item2));
                }
            }

            return new LowLevelResult(NativeMethods.Xmsl_SetAudioVolume(lowLevelFrontEnd.SessionHandle, false, (uint)portIndex, (uint)volume), "SetOutputVolume");
        }

        /// <summary>
        /// Checks only that the port is an analog output before calling the native mute for the
        /// output side.
        /// </summary>
        public Result SetOutputMute(int portIndex, bool enable)
        {
            if (!lowLevelFrontEnd.AnalogAudioOutputPortIndices.Contains(portIndex))
            {
                return new Result(ResultValue.InvalidParameters, "SetOutputMute", string.Format("portIndex: {0}", portIndex));
            }

            return new LowLevelResult(NativeMethods.Xmsl_MuteAudio(lowLevelFrontEnd.SessionHandle, false, (uint)portIndex, enable), "SetOutputMute");
        }

        public Result GetOutputVolumeAndMute(int portIndex, out int volume, out double volumeInDb, out bool muteEnable)
        {
            volume = 0;
            volumeInDb = 0;
            muteEnable = false;

            // The outputs stay at zero and false when the port is not an analog output.
            if (!lowLevelFrontEnd.AnalogAudioOutputPortIndices.Contains(portIndex))
            {
                return new Result(ResultValue.InvalidParameters, "GetOutputVolumeAndMute", string.Format("portIndex: {0}", portIndex));
            }

            // As on the input side, vi is read into the outputs without regard to the native
            // return code.
            NativeMethods.Xmsl_AudioVolumeInfo vi = new NativeMethods.Xmsl_AudioVolumeInfo();
            LowLevelReturnCode returnValue = NativeMethods.Xmsl_GetAudioVolume(lowLevelFrontEnd.SessionHandle, false, (uint)portIndex, ref vi);

            volume = (int)vi.m_uiCurVolume;
            // The same hundredths-of-a-dB scaling applies, so 600 gives 6.0 dB.
            volumeInDb = vi.m_iCurVolumeGainDb != 0 ? ((double)vi.m_iCurVolumeGainDb / 100) : 0;
            muteEnable = vi.m_bMuted;

            return new LowLevelResult(returnValue, "GetOutputVolumeAndMute");
        }

        #endregion Inputs/Outputs Gain, Volume and Mute

       
        #region RS232

        /// <summary>
        /// Starts and returns a named thread that runs the read loop on the given port.
        /// Cancellation is checked before and after each read and closes the port before leaving.
        /// ReadTo blocks until a "[" arrives or the port's ReadTimeout passes, so a cancel is only
        /// seen between reads. A TimeoutException or any other exception ends the thread through
        /// the catch below.
        /// </summary>
        internal Thread StartRS232Thread(CancellationToken cancelToken, SerialPort serialPort)
        {
            ThreadStart readLoop = () =>
            {
                while (true)
                {
                    if (cancelToken.IsCancellationRequested)
                    {
                        if (serialPort.IsOpen)
                        {
                            serialPort.Close();
                        }
                        break;
                    }
                    if (serialPort.IsOpen)
                    {
                        //Buffer is something like this  ][0/764189278] /0:304:S//575f/S/V/R//S//S//S/[
                        string buffer = serialPort.ReadTo("[");
                        // ReadTo consumes the "[" and returns the text before it. An empty result
                        // means a "[" came at once, so the header is empty and the loop starts
                        // over.
                        if (buffer.Length == 0)
                        {
                            continue;
                        }
                        StringBuilder replyBody = new StringBuilder();
                        // Each segment gets back the "[" that ReadTo consumed, and the loop stops
                        // at the first segment ending in ']'. For the stream "h[p[q][", buffer is
                        // "h", the segments are "p" and "q]", and reply becomes "h[p[q]".
                        while (true)
                        {
                            if (cancelToken.IsCancellationRequested)
                            {
                                if (serialPort.IsOpen)
                                {
                                    serialPort.Close();
                                }
                                break;
                            }
                            string readBuff = serialPort.ReadTo("[");
                            replyBody.Append("[" + readBuff);
                            // The length test keeps an empty segment from indexing position -1.
                            if (readBuff.Length > 0 && readBuff[readBuff.Length - 1] == ']')
                            {
                                break;
                            }
                        }
                        // This catches a cancel that broke out of the inner loop, so a half-read
                        // reply is never parsed.
                        if (cancelToken.IsCancellationRequested)
                        {
                            if (serialPort.IsOpen)
                            {
                                serialPort.Close();
                            }
                            break;
                        }
                        //Buffer is a byte string like this ....[0/764189278] /0:304:S//575f/S/V/R//S//S//S/[
                        string reply = buffer + replyBody.ToString();
                        // Only the header text before the first "[" is parsed, and it needs at
                        // least two ']' characters. For the header "a]1f/x]z", split[1] is "1f/x",
                        // and its first '/' field, "1f", gives command 0x1F.
                        string[] split = buffer.Split(']');
                        if (split != null && split.Length >= 3)
                        {
                            if (cancelToken.IsCancellationRequested)
                            {
                                if (serialPort.IsOpen)
                                {
                                    serialPort.Close();
                                }
                                break;
                            }
                            string[] split_slash = split[1].Split('/');

                            uint command;
                            if (split_slash != null && split_slash.Length > 0 && TryParseHexCommand(split_slash[0], out command))
                            {
                                // A registered callback runs on a thread-pool task, so the read
                                // loop does not wait for it, and any exception it throws never
                                // reaches the catch on this thread.
                                if (lowLevelFrontEnd.LowLevelCallbacksByResponseId.ContainsKey(command))
                                {
                                    UnhandledNativeMethods.XmslRsCallback photonCommand = lowLevelFrontEnd.LowLevelCallbacksByResponseId[command];
                                    Task.Factory.StartNew(() => { photonCommand(lowLevelFrontEnd.SessionHandle, reply, (uint)reply.Length); });
                                }
                                else if (command == 0x72)  //The hello packet from the routing switcher
                                {
                                    // The challenge is reset first, so if the header gives no
                                    // valid number it stays 0 and no callback is called.
                                    lowLevelFrontEnd.RoutingSwitcherChallenge = 0;
                                    // The challenge is the second space-separated word of the text
                                    // before the first ']', cut at its first '/' and parsed as a
                                    // decimal uint. For example, "x 123/y" gives 123.
                                    string[] split_cr = split[0].Split(' ');
                                    if (split_cr != null && split_cr.Length > 1)
                                    {
                                        string seedchallenge = split_cr[1];
                                        if (!string.IsNullOrEmpty(seedchallenge))
                                        {
                                            string s = seedchallenge.Split('/')[0];
                                            uint challenge;
                                            if (!string.IsNullOrEmpty(s) && uint.TryParse(s, out challenge))
                                            {
                                                lowLevelFrontEnd.RoutingSwitcherChallenge = challenge;
                                            }
                                        }
                                    }
                                    // Any callback found under either id is invoked synchronously
                                    // on this thread, unlike the task-based dispatch above.
                                    if (lowLevelFrontEnd.RoutingSwitcherChallenge != 0)
                                    {
                                        UnhandledNativeMethods.XmslRsCallback helloCallback;
                                        if (lowLevelFrontEnd.LowLevelCallbacksByResponseId.TryGetValue(0x72, out helloCallback))
                                        {
                                            helloCallback.Invoke(lowLevelFrontEnd.SessionHandle, reply, (uint)reply.Length);
                                        }
                                        if (lowLevelFrontEnd.LowLevelCallbacksByResponseId.TryGetValue(0x549, out helloCallback))
                                        {
                                            helloCallback.Invoke(lowLevelFrontEnd.SessionHandle, reply, (uint)reply.Length);
                                        }
                                    }
                                }
                                else
                                {
                                    // Unknown commands are only printed as eight hex digits, such
                                    // as "0000001F", and Debug.Print does so only in DEBUG builds.
                                    Debug.Print(command.ToString("X8"));
                                }
                            }
                        }
                    }
                    // This final check ends the outer loop after a full message has been handled.
                    if (cancelToken.IsCancellationRequested)
                    {
                        if (serialPort.IsOpen)
                        {
                            serialPort.Close();
                        }
                        break;
                    }
                }
            };
            // A serial read or write error ends the loop instead of the process.
            var rs232Thread = new Thread(() =>
            {
                try
                {
                    readLoop();
                }
                catch (Exception exception)
                {
                    // The exception is only logged, and the thread then ends with no further
                    // reads.
                    Log.Debug("[PipelineController/RS232](EXCEPTION).", exception);
                }
            });
            rs232Thread.Name = "PipeCtl/Rs232";
            // IsBackground is left at false, so this thread keeps the process alive until the loop
            // exits.
            rs232Thread.Start();
            return rs232Thread;
        }

        /// <summary>
        /// Parses base-16 text, with or without a "0x" prefix. "1f" gives 31, "zz" throws
        /// FormatException, "100000000" throws OverflowException, and an empty string throws an
        /// ArgumentException subtype. Those three failures return false with command set to 0, and
        /// any other exception is passed on.
        /// </summary>
        private static bool TryParseHexCommand(string text, out uint command)
        {
            try
            {
                command = Convert.ToUInt32(text, 16);
                return true;
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException || ex is ArgumentException)
            {
                command = 0;
                return false;
            }
        }

        #endregion RS232

        
       

        #region Server Disconnect
        /// <summary>
        /// Holding the async pipeline lock keeps this from interleaving with a pipeline change.
        /// Every streamer in the applied pipeline whose base settings name the given interface is
        /// disconnected with xmslOnly set. After ConfigureAwait(false) the work may go on on a
        /// thread-pool thread.
        /// </summary>
        internal async Task DisconnectXmslNetServerOnInterfaceAsync(NetworkInterfaceId netInterface)
        {
            using (await pipelineChangeAsyncLock.LockAsync().ConfigureAwait(false))
            {
                foreach (var module in pipelinePassedToApply.Modules.Where(m => Pipeline.IsAStreamerModule(m)))
                {
                    if (StreamerHelper.GetBaseSettings(module).NetworkInterface == netInterface)
                    {
                        DisconnectStreamerOrRecorder(module, xmslOnly: true);
                    }
                }
            }
        }

        #endregion Server Disconnect

        #region Statics

        /// <summary>
        /// A non-null single Out wins over Outs. Otherwise every entry in Outs is followed, and a
        /// module with neither, or with an empty Outs, is added as a terminal. For A→B with B's
        /// Outs being [C, D], the list becomes [C, D]. A module reached by two paths is added
        /// twice.
        /// </summary>
        private static void GetDownstreamTerminalModules(IModule module, List<IModule> downstreamTerminalModules)
        {
            var hasSingleOut = module as IOutModule;
            var hasMultipleOuts = module as IOutModules;
            if (hasSingleOut?.Out != null)
            {
                GetDownstreamTerminalModules(hasSingleOut.Out, downstreamTerminalModules);
            }
            else if ((hasMultipleOuts != null) && (hasMultipleOuts.Outs?.Count > 0))
            {
                foreach (var m in hasMultipleOuts.Outs)
                {
                    GetDownstreamTerminalModules(m, downstreamTerminalModules);
                }
            }
            else
            {
                downstreamTerminalModules.Add(module);
            }
        }


        /// <summary>
        /// Mirrors the downstream walk over In and Ins. A module with no inputs, or an empty Ins,
        /// is added as a root, and shared ancestors appear once per path.
        /// </summary>
        private static void GetUpstreamRootModules(IModule module, List<IModule> upstreamRootModules)
        {
            var hasSingleIn = module as IInModule;
            var hasMultipleIns = module as IInModules;
            if (hasSingleIn?.In != null)
            {
                GetUpstreamRootModules(hasSingleIn.In, upstreamRootModules);
            }
            else if ((hasMultipleIns != null) && (hasMultipleIns.Ins?.Count > 0))
            {
                foreach (var m in hasMultipleIns.Ins)
                {
                    GetUpstreamRootModules(m, upstreamRootModules);
                }
            }
            else
            {
                upstreamRootModules.Add(module);
            }
        }

        #endregion Statics

        #region Settings

        /// <summary>
        /// Changes the settings in place. A null or zero-length StreamSourceAddress becomes the
        /// automatic IPv4 value, and any other value is left as it is.
        /// </summary>
        private void UpgradeNetworkInterfaceSettings(StreamingProtocolSettingsBase settings)
        {
            if ((settings.StreamSourceAddress == null) ||
                (settings.StreamSourceAddress.Length == 0))
            {
                settings.StreamSourceAddress = StreamSourceAddressAutomatic.Ipv4;
            }
        }

        #endregion Settings
    }
}
