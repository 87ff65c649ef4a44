/*
 * Exposes one analog audio input's editable name, gain and mute, its gain bounds both as int
 * values and in dB with step and tick spacing, and read-only port flags named as in IIOPortInfo.
 */
namespace CommandCenter.ViewModels
{
    public interface IAnalogAudioCaptureViewModel : IBaseViewModel
    {
        public string PortName { get; set; }
        public double Gain { get; set; }
        public double CurrentGainInDb { get; set; }
        public double MinGainInDb { get; set; }
        public double MaxGainInDb { get; set; }
        public double GainStep { get; set; }
        public double TickFrequency { get; set; }
        public bool Mute { get; set; }
        public int MinGain { get; set; }
        public int MaxGain { get; set; }
        public bool IsSignalPresent { get; set; }
        public bool IsAudioFrequencyFullyCompatible { get; }
        public bool IsEnabled { get; }
        public int PortIndex { get; }
    }
}
