using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using log4net;
using QUALETRO.Types;
using Utilities.Device;

namespace QUALETRO.Device
{
    /// <summary>
    /// Managed layer over the XMSL session and the LBoard device: it opens both, reads the board
    /// description and its audio ports once, and turns the native event callback into events.
    /// </summary>
    internal class LowLevelFrontEnd : IDisposable
    {
        static readonly Log4netExt Log = new Log4netExt(LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType));
        static readonly Stopwatch MonotonicClock = Stopwatch.StartNew();

        /// <summary>
        /// Kept in a field so the garbage collector never frees the delegate the native side calls.
        /// </summary>
        NativeMethods.Xmsl_EventNotifyCb eventNotifyCallback;
        IntPtr boardHandle = IntPtr.Zero;

        public event EventHandler<InputSignalChangedEventArgs> InputSignalChanged;
        public event EventHandler<ButtonStateChangedEventArgs> ButtonStateChanged;
        public event EventHandler<XMSLMonitorHotPlugDetectedEventArgs> MonitorHotPlugDetected;
        public event EventHandler<XMSLModuleReturnCodeEventArgs> StoppedOnFailure;
        public event EventHandler<XMSLModuleEventArgs> StoppedOnEndOfStream;
        public event EventHandler<XMSLFileOpenClosedEventArgs> FileWriteOpenClosed;
        public event EventHandler<XMSLNetServerEventArgs> NetServerIsReady;

        /// <summary>
        /// Nothing is opened here, so a mock of this class never touches the board; <see cref="Open"/> does.
        /// </summary>
        public LowLevelFrontEnd()
        {
        }

        public IntPtr SessionHandle { get; private set; } = IntPtr.Zero;

        /// <summary>The LBoard device handle, for the board information and custom calls.</summary>
        public IntPtr BoardHandle => boardHandle;

        public NativeMethods.Xmsl_DeviceInfo DeviceInformation { get; private set; }

        public virtual int[] AnalogAudioInputPortIndices { get; private set; } = new int[0];
        public int[] AnalogAudioOutputPortIndices { get; private set; } = new int[0];
        public bool HasAnalogAudioInputs => AnalogAudioInputPortIndices.Length > 0;

        /// <summary>-1 when the board has no microphone input.</summary>
        public int MicrophoneInputPortIndex { get; private set; } = -1;
        public virtual bool HasMicrophoneInput => MicrophoneInputPortIndex >= 0;
        public NativeMethods.Xmsl_AudioFormat[] SupportedMicrophoneCaptureFormats { get; private set; } = new NativeMethods.Xmsl_AudioFormat[0];
        public NativeMethods.Xmsl_AudioFormat PreferredAnalogInputCaptureFormat { get; private set; } = NativeMethods.Xmsl_AudioFormat.XmslAudioFormat_16BitStereo48000Hz;

        /// <summary>The digital audio output that carries the DisplayPort audio; -1 when there is none.</summary>
        public int DisplayPortAudioPortIndex { get; private set; } = -1;

        /// <summary>Minimum, maximum, minimum in dB and maximum in dB of each adjustable port.</summary>
        public Dictionary<int, Tuple<int, int, double, double>> GainRangesByInputPortIndex { get; } = new Dictionary<int, Tuple<int, int, double, double>>();
        public Dictionary<int, Tuple<int, int, double, double>> VolumeRangesByOutputPortIndex { get; } = new Dictionary<int, Tuple<int, int, double, double>>();

        /// <summary>Routing switcher replies handled by the native side, by response id.</summary>
        public Dictionary<uint, UnhandledNativeMethods.XmslRsCallback> LowLevelCallbacksByResponseId { get; } = new Dictionary<uint, UnhandledNativeMethods.XmslRsCallback>();
        public uint RoutingSwitcherChallenge { get; set; }

        /// <summary>Time since the process started, never going back.</summary>
        public static TimeSpan GetMonotonicTime()
        {
            return MonotonicClock.Elapsed;
        }

        /// <summary>
        /// Opens the XMSL session and the LBoard device, reads the board description and the audio
        /// ports. Throws <see cref="LowLevelException"/> when the session cannot be opened.
        /// </summary>
        public void Open()
        {
            eventNotifyCallback = OnNativeEvent;
            var sessionParam = new NativeMethods.Xmsl_SessionParam
            {
                m_uiActiveParams = NativeMethods.SessionActiveParams.m_bEventCallback,
                m_pfnEventNotify = eventNotifyCallback
            };

            LowLevelReturnCode returnCode = NativeMethods.Xmsl_OpenSession(0, ref sessionParam, out IntPtr session);
            if (returnCode != LowLevelReturnCode.Ok)
            {
                throw new LowLevelException(returnCode, "Xmsl_OpenSession");
            }
            SessionHandle = session;

            var deviceInfo = new NativeMethods.Xmsl_DeviceInfo();
            returnCode = NativeMethods.Xmsl_GetDeviceInfo(SessionHandle, ref deviceInfo);
            if (returnCode != LowLevelReturnCode.Ok)
            {
                throw new LowLevelException(returnCode, "Xmsl_GetDeviceInfo");
            }
            DeviceInformation = deviceInfo;
            Log.Info($"XMSL session {SessionHandle} opened on {DeviceInformation}");

            returnCode = NativeMethods.LBoard_OpenDevice(0, out boardHandle);
            if (returnCode != LowLevelReturnCode.Ok)
            {
                Log.Warn($"LBoard_OpenDevice returned {returnCode}: board custom calls are not available");
                boardHandle = IntPtr.Zero;
            }

            ReadAudioPorts();
        }

        void ReadAudioPorts()
        {
            for (uint port = 0; port < DeviceInformation.m_uiAinCount; port++)
            {
                if (NativeMethods.Xmsl_GetIoInfo(SessionHandle, NativeMethods.Xmsl_IoInfoType.XmslIoInfoType_AudioIn, port,
                        out NativeMethods.Xmsl_AudioIoType ioType, out NativeMethods.Xmsl_AudioFormat formats) == LowLevelReturnCode.Ok
                    && ioType == NativeMethods.Xmsl_AudioIoType.XmslAudioIoType_Analog)
                {
                    AnalogAudioInputPortIndices = AnalogAudioInputPortIndices.Concat(new[] { (int)port }).ToArray();
                    PreferredAnalogInputCaptureFormat = HighestFormat(formats);
                    AddVolumeRange(true, port, GainRangesByInputPortIndex);
                }
            }

            for (uint port = 0; port < DeviceInformation.m_uiAoutCount; port++)
            {
                if (NativeMethods.Xmsl_GetIoInfo(SessionHandle, NativeMethods.Xmsl_IoInfoType.XmslIoInfoType_AudioOut, port,
                        out NativeMethods.Xmsl_AudioIoType ioType, out NativeMethods.Xmsl_AudioFormat formats) == LowLevelReturnCode.Ok)
                {
                    if (ioType == NativeMethods.Xmsl_AudioIoType.XmslAudioIoType_Analog)
                    {
                        AnalogAudioOutputPortIndices = AnalogAudioOutputPortIndices.Concat(new[] { (int)port }).ToArray();
                        AddVolumeRange(false, port, VolumeRangesByOutputPortIndex);
                    }
                    else if (DisplayPortAudioPortIndex < 0)
                    {
                        DisplayPortAudioPortIndex = (int)port;
                    }
                }
            }
        }

        /// <summary>The highest sampling rate of a set of format flags.</summary>
        static NativeMethods.Xmsl_AudioFormat HighestFormat(NativeMethods.Xmsl_AudioFormat formats)
        {
            return Enum.GetValues(typeof(NativeMethods.Xmsl_AudioFormat)).Cast<NativeMethods.Xmsl_AudioFormat>()
                .Where(f => f != NativeMethods.Xmsl_AudioFormat.XmslAudioFormat_None && (int)f < (int)NativeMethods.Xmsl_AudioFormat.Failsafe && formats.HasFlag(f))
                .DefaultIfEmpty(NativeMethods.Xmsl_AudioFormat.XmslAudioFormat_16BitStereo48000Hz).Max();
        }

        void AddVolumeRange(bool input, uint port, Dictionary<int, Tuple<int, int, double, double>> ranges)
        {
            if (NativeMethods.Xmsl_GetAudioVolumeRange(SessionHandle, input, port, out uint min, out uint max, out int minDb, out int maxDb) == LowLevelReturnCode.Ok)
            {
                // The native dB values are in hundredths of a dB.
                ranges[(int)port] = new Tuple<int, int, double, double>((int)min, (int)max, minDb / 100.0, maxDb / 100.0);
            }
        }

        /// <summary>Reads every thermometer of the board; the result says whether all could be read.</summary>
        public virtual Task<Tuple<Result, List<Thermometer>>> RetrieveThermometersAsync()
        {
            return Task.Run(() =>
            {
                var thermometers = new List<Thermometer>();
                var result = new LowLevelResult(LowLevelReturnCode.Ok, nameof(RetrieveThermometersAsync));
                var info = DeviceInformation;
                for (int i = 0; i < info.m_uiThermometerCount && i < (info.m_aoThermoInfo?.Length ?? 0); i++)
                {
                    var returnCode = NativeMethods.Xmsl_GetThermometerValue(SessionHandle, info.m_aoThermoInfo[i].m_uiThermometerId, out int milliCelsius);
                    if (returnCode != LowLevelReturnCode.Ok)
                    {
                        result = new LowLevelResult(returnCode, nameof(NativeMethods.Xmsl_GetThermometerValue));
                        continue;
                    }
                    thermometers.Add(new Thermometer()
                    {
                        Id = (int)info.m_aoThermoInfo[i].m_uiThermometerId,
                        Name = info.m_aoThermoInfo[i].m_szName,
                        Type = (SubDeviceType)(int)info.m_aoThermoInfo[i].m_eSubDeviceType,
                        Temperature = milliCelsius / 1000.0
                    });
                }
                return new Tuple<Result, List<Thermometer>>(result, thermometers);
            });
        }

        /// <summary>The parameters of the signal on a video input, or null when there is none.</summary>
        public virtual Task<VideoParameters> GetVideoInputSignalParametersAsync(int portIndex)
        {
            return Task.Run(() => GetVideoInputSignalParameters((uint)portIndex));
        }

        VideoParameters GetVideoInputSignalParameters(uint portIndex)
        {
            var parameters = new NativeMethods.Xmsl_VideoParameters();
            if (NativeMethods.Xmsl_GetVideoInputParameters(SessionHandle, portIndex, ref parameters) != LowLevelReturnCode.Ok)
            {
                return null;
            }
            return new VideoParameters()
            {
                Mode = ToManaged(parameters.m_oMode),
                PixelClock = (int)parameters.m_uiPixelClock,
                HorizontalFrontPorch = (int)parameters.m_uiHorzFrontPorch,
                HorizontalBackPorch = (int)parameters.m_uiHorzBackPorch,
                HorizontalSync = (int)parameters.m_uiHorzSync,
                VerticalFrontPorch = (int)parameters.m_uiVertFrontPorch,
                VerticalBackPorch = (int)parameters.m_uiVertBackPorch,
                VerticalSync = (int)parameters.m_uiVertSync
            };
        }

        static VideoMode ToManaged(NativeMethods.Xmsl_VideoMode mode)
        {
            return new VideoMode()
            {
                FrameSize = new Size() { Width = (int)mode.m_oFrameSize.m_uiWidth, Height = (int)mode.m_oFrameSize.m_uiHeight },
                FrameRate = new FrameRate() { Numerator = (int)mode.m_oFrameRate.m_uiNumerator, Denominator = (int)mode.m_oFrameRate.m_uiDenominator },
                IsInterlaced = mode.m_bInterlaced
            };
        }

        /// <summary>Whether the input has a passthrough output.</summary>
        public bool IsPassthroughCapable(uint videoInPortIndex)
        {
            return videoInPortIndex < DeviceInformation.m_uiVinPassthroughCount;
        }

        /// <summary>What is known of the monitor plugged on an input's passthrough output.</summary>
        public void GetPassthroughInformation(uint videoInPortIndex, out bool passthroughCapable, out string edid, out string terminalModuleType, out VideoMode videoMode)
        {
            passthroughCapable = IsPassthroughCapable(videoInPortIndex);
            edid = string.Empty;
            terminalModuleType = string.Empty;
            videoMode = GetVideoInputSignalParameters(videoInPortIndex)?.Mode ?? new VideoMode();
        }

        public bool SetWakeOnLanState(bool enable)
        {
            var state = new NativeMethods.LBoard_CustomCall_WakeOnLanEnableState() { bWakeOnLanEnable = enable };
            return CheckCustomCall(NativeMethods.LBoard_CustomCall(boardHandle, NativeMethods.LBoard_CustomCallId.SetWakeOnLanEnableState,
                ref state, (uint)Marshal.SizeOf(state)), nameof(SetWakeOnLanState));
        }

        public bool SetPowerButtonState(bool enable)
        {
            var state = new NativeMethods.LBoard_CustomCall_PowerDownButtonEnableState() { m_bPowerDownButtonEnable = enable };
            return CheckCustomCall(NativeMethods.LBoard_CustomCall(boardHandle, NativeMethods.LBoard_CustomCallId.SetPowerDownButtonEnableState,
                ref state, (uint)Marshal.SizeOf(state)), nameof(SetPowerButtonState));
        }

        public bool SetPowerRecoveryPolicy(PowerRecoveryPolicy policy)
        {
            NativeMethods.AutoRestartBehavior behavior;
            switch (policy)
            {
                case PowerRecoveryPolicy.NoBoot: behavior = NativeMethods.AutoRestartBehavior.AutoRestart_Off; break;
                case PowerRecoveryPolicy.AutoBoot: behavior = NativeMethods.AutoRestartBehavior.AutoRestart_On; break;
                case PowerRecoveryPolicy.LastState: behavior = NativeMethods.AutoRestartBehavior.AutoRestart_LastState; break;
                default: return false;
            }
            var state = new NativeMethods.LBoard_CustomCall_AutoRestartBehaviorState() { m_eAutoRestartBehavior = behavior };
            return CheckCustomCall(NativeMethods.LBoard_CustomCall(boardHandle, NativeMethods.LBoard_CustomCallId.SetAutoRestartBehaviorState,
                ref state, (uint)Marshal.SizeOf(state)), nameof(SetPowerRecoveryPolicy));
        }

        static bool CheckCustomCall(LowLevelReturnCode returnCode, string caller)
        {
            if (returnCode != LowLevelReturnCode.Ok)
            {
                Log.Warn($"{caller}: LBoard_CustomCall returned {returnCode}");
            }
            return returnCode == LowLevelReturnCode.Ok;
        }

        /// <summary>
        /// Called by the native library, possibly on its own threads. The event data is copied
        /// before returning, and the managed events are raised on the thread pool so no handler
        /// runs inside a native call.
        /// </summary>
        void OnNativeEvent(IntPtr hSession, NativeMethods.Xmsl_Event eventId, IntPtr eventData, IntPtr userData)
        {
            try
            {
                Action raise = null;
                switch (eventId)
                {
                    case NativeMethods.Xmsl_Event.XmslEvent_ButtonStateChanged:
                        {
                            var data = Marshal.PtrToStructure<NativeMethods.Xmsl_ButtonStateChangedEvent>(eventData);
                            var args = new ButtonStateChangedEventArgs((InterfaceHardwareID)(int)data.m_eButtonId, data.m_bIsPressed,
                                TimeSpan.FromTicks((long)data.m_uiPreviousStateDurationUsec * 10));
                            raise = () => ButtonStateChanged?.Invoke(this, args);
                            break;
                        }
                    case NativeMethods.Xmsl_Event.XmslEvent_NetServerReady:
                    case NativeMethods.Xmsl_Event.XmslEvent_NetServerReadyLongUrl:
                        {
                            var data = Marshal.PtrToStructure<NativeMethods.Xmsl_NetServerReadyEvent>(eventData);
                            var args = new XMSLNetServerEventArgs(data.m_hNetServerModule, data.m_bIsReady, data.m_szUrl, data.m_szSdp);
                            raise = () => NetServerIsReady?.Invoke(this, args);
                            break;
                        }
                    case NativeMethods.Xmsl_Event.XmslEvent_StoppedOnFailure:
                        {
                            var data = Marshal.PtrToStructure<NativeMethods.Xmsl_StoppedOnFailureEvent>(eventData);
                            var args = new XMSLModuleReturnCodeEventArgs(data.m_hModule, data.m_eErrorCode);
                            raise = () => StoppedOnFailure?.Invoke(this, args);
                            break;
                        }
                    case NativeMethods.Xmsl_Event.XmslEvent_StoppedOnEos:
                        {
                            var data = Marshal.PtrToStructure<NativeMethods.Xmsl_StoppedOnEosEvent>(eventData);
                            var args = new XMSLModuleEventArgs(data.m_hModule);
                            raise = () => StoppedOnEndOfStream?.Invoke(this, args);
                            break;
                        }
                    case NativeMethods.Xmsl_Event.XmslEvent_WrFileOpened:
                    case NativeMethods.Xmsl_Event.XmslEvent_WrFileClosed:
                        {
                            var data = Marshal.PtrToStructure<NativeMethods.Xmsl_WrFileEvent>(eventData);
                            var args = new XMSLFileOpenClosedEventArgs(data.m_hModule, eventId == NativeMethods.Xmsl_Event.XmslEvent_WrFileOpened,
                                data.m_szFilePath, TimeSpan.FromTicks((long)data.m_uiDurationUsec * 10));
                            raise = () => FileWriteOpenClosed?.Invoke(this, args);
                            break;
                        }
                    case NativeMethods.Xmsl_Event.XmslEvent_MonitorHotPlugDetected:
                        {
                            var data = Marshal.PtrToStructure<NativeMethods.Xmsl_MonitorHotPlugEvent>(eventData);
                            var args = new XMSLMonitorHotPlugDetectedEventArgs(data.m_bIsPlugged, data.m_uiPortIndex, data.m_bIsOnBoard);
                            raise = () => MonitorHotPlugDetected?.Invoke(this, args);
                            break;
                        }
                    case NativeMethods.Xmsl_Event.XmslEvent_VideoInModeChanged:
                        {
                            var data = Marshal.PtrToStructure<NativeMethods.Xmsl_InModeChangedEvent>(eventData);
                            var parameters = data.m_bSignalPresent ? GetVideoInputSignalParameters(data.m_uiPortIndex) : null;
                            var args = new InputSignalChangedEventArgs((int)data.m_uiPortIndex, parameters != null, parameters);
                            raise = () => InputSignalChanged?.Invoke(this, args);
                            break;
                        }
                    case NativeMethods.Xmsl_Event.XmslEvent_AudioInModeChanged:
                        {
                            var data = Marshal.PtrToStructure<NativeMethods.Xmsl_InModeChangedEvent>(eventData);
                            var native = new NativeMethods.Xmsl_AudioParameters();
                            AudioParameters parameters = null;
                            if (data.m_bSignalPresent && NativeMethods.Xmsl_GetAudioInputParameters(SessionHandle, data.m_uiPortIndex, ref native) == LowLevelReturnCode.Ok)
                            {
                                parameters = new AudioParameters()
                                {
                                    SamplingRate = (int)native.m_uiSampleRate,
                                    SampleSize = (int)native.m_uiSampleSize,
                                    ChannelCount = (int)native.m_uiNbChannels,
                                    IsPCM = native.m_bIsPcm
                                };
                            }
                            var args = new InputSignalChangedEventArgs((int)data.m_uiPortIndex, parameters != null, parameters);
                            raise = () => InputSignalChanged?.Invoke(this, args);
                            break;
                        }
                    default:
                        Log.Debug($"XMSL event {eventId} not handled");
                        break;
                }

                if (raise != null)
                {
                    Task.Run(raise);
                }
            }
            catch (Exception ex)
            {
                // Nothing may be thrown back into the native library.
                Log.Error($"XMSL event {eventId} could not be handled", ex);
            }
        }

        public void Dispose()
        {
            if (SessionHandle != IntPtr.Zero)
            {
                NativeMethods.Xmsl_CloseSession(SessionHandle);
                SessionHandle = IntPtr.Zero;
            }
            if (boardHandle != IntPtr.Zero)
            {
                NativeMethods.LBoard_CloseDevice(boardHandle);
                boardHandle = IntPtr.Zero;
            }
        }
    }
}
