using System;
using System.Runtime.InteropServices;
using CoreAudioApi.Interfaces;

namespace CoreAudioApi
{
    public class AudioMeterInformationChannels
    {
        private readonly IAudioMeterInformation _AudioMeterInformation;

        public int Count
        {
            get
            {
                Marshal.ThrowExceptionForHR(_AudioMeterInformation.GetMeteringChannelCount(out int channelCount));
                return channelCount;
            }
        }

        public float this[int index]
        {
            get
            {
                var tmp = new float[Count];
                var pinnedArray = GCHandle.Alloc(tmp, GCHandleType.Pinned);
                IntPtr pointerToVariable = pinnedArray.AddrOfPinnedObject();
                Marshal.ThrowExceptionForHR(_AudioMeterInformation.GetChannelsPeakValues(tmp.Length, pointerToVariable));
                pinnedArray.Free();

                return tmp[index];
            }
        }

        internal AudioMeterInformationChannels(IAudioMeterInformation parent)
        {
            _AudioMeterInformation = parent;
        }
    }
}
