using System;

namespace CoreAudioApi
{
    public class AudioVolumeNotificationData
    {
        public Guid EventContext { get; }
        public bool Muted { get; }
        public float MasterVolume { get; }
        public float[] ChannelVolume { get; }

        public AudioVolumeNotificationData(Guid eventContext, bool muted, float masterVolume, float[] channelVolume)
        {
            EventContext = eventContext;
            Muted = muted;
            MasterVolume = masterVolume;
            ChannelVolume = channelVolume;
        }
    }
}
