namespace CoreAudioApi
{
    public delegate void AudioEndpointVolumeNotificationDelegate(AudioVolumeNotificationData data);

    public class AudioEndpointVolume
    {
        public event AudioEndpointVolumeNotificationDelegate OnVolumeNotification;

        internal void FireNotification(AudioVolumeNotificationData notificationData)
        {
            OnVolumeNotification?.Invoke(notificationData);
        }
    }
}
