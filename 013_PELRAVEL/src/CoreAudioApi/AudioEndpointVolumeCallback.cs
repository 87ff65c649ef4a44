using System;
using System.Runtime.InteropServices;
using CoreAudioApi.Interfaces;

namespace CoreAudioApi
{
    internal class AudioEndpointVolumeCallback : IAudioEndpointVolumeCallback
    {
        private AudioEndpointVolume _Parent;

        internal AudioEndpointVolumeCallback(AudioEndpointVolume parent)
        {
            _Parent = parent;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        public int OnNotify(IntPtr NotifyData)
        {
            #region Marshal unmanaged memory to managed objects

            AUDIO_VOLUME_NOTIFICATION_DATA data =
               (AUDIO_VOLUME_NOTIFICATION_DATA)Marshal.PtrToStructure(NotifyData,
                  typeof(AUDIO_VOLUME_NOTIFICATION_DATA));

            // get the offset to the start of the channel volume array
            IntPtr channelOffset = Marshal.OffsetOf(typeof(AUDIO_VOLUME_NOTIFICATION_DATA), "ChannelVolume");

            // and adjust it by the offset of where we are in memory
            IntPtr volumePointer = (IntPtr)((long)NotifyData + (long)channelOffset);

            float[] volArray = new float[data.nChannels];
            for (int i = 0; i < data.nChannels; i++)
            {
                volArray[i] = (float)Marshal.PtrToStructure(volumePointer, typeof(float));
                volumePointer = (IntPtr)((long)volumePointer + sizeof(float));
            }
            #endregion

            #region Create and fire event
            var notificationData = new AudioVolumeNotificationData(data.guidEventContext, data.bMuted,
               data.fMasterVolume, volArray);

            _Parent.FireNotification(notificationData);
            #endregion
            return 0;
        }


    }
}
