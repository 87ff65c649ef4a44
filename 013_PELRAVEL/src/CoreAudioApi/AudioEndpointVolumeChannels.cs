using CoreAudioApi.Interfaces;
using System.Runtime.InteropServices;

namespace CoreAudioApi
{
    public class AudioEndpointVolumeChannels
    {

        #region Private Fields
        private readonly IAudioEndpointVolume _AudioEndPointVolume;
        private readonly AudioEndpointVolumeChannel[] _Channels;
        #endregion

        #region Public Properties
        public int Count
        {
            get
            {
                Marshal.ThrowExceptionForHR(_AudioEndPointVolume.GetChannelCount(out int channelCount));
                return channelCount;
            }
        }

        public AudioEndpointVolumeChannel this[int index]
        {
            get
            {
                return _Channels[index];
            }
        }
        #endregion

        #region C'tor
        internal AudioEndpointVolumeChannels(IAudioEndpointVolume parent)
        {
            _AudioEndPointVolume = parent;

            int n = Count;
            _Channels = new AudioEndpointVolumeChannel[n];

            for (var i = 0; i < n; i++)
            {
                _Channels[i] = new AudioEndpointVolumeChannel(_AudioEndPointVolume, i);
            }
        }
        #endregion

    }
}
