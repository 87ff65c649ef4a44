using QUALETRO.WebServiceModel;

namespace CommandCenter.Data
{
    /// <summary>
    /// A gain for one analog audio input, queued on a throttled settings dispatcher.
    /// </summary>
    public class AnalogAudioInputGainRequest
    {
        public AnalogAudioInputGainRequest(int portIndex, int gain)
        {
            PortIndex = portIndex;
            Gain = gain;
        }

        public int PortIndex { get; }
        public int Gain { get; }
    }

    /// <summary>
    /// A volume for one analog audio output, queued on a throttled settings dispatcher.
    /// </summary>
    public class AnalogAudioOutputVolumeRequest
    {
        public AnalogAudioOutputVolumeRequest(int portIndex, int volume)
        {
            PortIndex = portIndex;
            Volume = volume;
        }

        public int PortIndex { get; }
        public int Volume { get; }
    }

    /// <summary>
    /// Sync group settings, queued on a throttled settings dispatcher.
    /// </summary>
    public class SyncGroupRequest
    {
        public SyncGroupRequest(SaveSyncSettingsRequest settings)
        {
            Settings = settings;
        }

        public SaveSyncSettingsRequest Settings { get; }
    }
}
