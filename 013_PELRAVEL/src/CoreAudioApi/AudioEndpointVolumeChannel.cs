using System;
using System.Runtime.InteropServices;
using CoreAudioApi.Interfaces;

namespace CoreAudioApi
{
    public class AudioEndpointVolumeChannel
    {
        private uint _Channel;
        private readonly IAudioEndpointVolume _AudioEndpointVolume;

        internal AudioEndpointVolumeChannel(IAudioEndpointVolume parent, int channel)
        {
            _Channel = (uint)channel;
            _AudioEndpointVolume = parent;
        }

        public float VolumeLevel
        {
            get
            {
                Marshal.ThrowExceptionForHR(_AudioEndpointVolume.GetChannelVolumeLevel(_Channel, out float level));
                return level;
            }
            set
            {
                Marshal.ThrowExceptionForHR(_AudioEndpointVolume.SetChannelVolumeLevel(_Channel,
                    value, Guid.Empty));
            }
        }

        public float VolumeLevelScalar
        {
            get
            {
                Marshal.ThrowExceptionForHR(_AudioEndpointVolume.GetChannelVolumeLevelScalar(_Channel, out float level));
                return level;
            }
            set
            {
                Marshal.ThrowExceptionForHR(_AudioEndpointVolume.SetChannelVolumeLevelScalar(_Channel,
                    value, Guid.Empty));
            }
        }
    }
}
