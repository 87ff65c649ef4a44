/*
 * Declares a headphone output view-model: the selected audio source from an observable list,
 * volume expressed as a plain value and in decibels, with their bounds and steps, plus mute and
 * signal flags.
 */
using System.Collections.ObjectModel;
using CommandCenter.Services;

namespace CommandCenter.ViewModels
{
    public interface IHeadphoneViewModel : IBaseViewModel
    {
        ObservableCollection<IIOPortInfo> AudioSources { get; }
        IIOPortInfo AudioSource { get; set; }
        string PortName { get; set; }
        double Volume { get; set; }
        double CurrentVolumeInDb { get; set; }
        double MinVolumeInDb { get; set; }
        double MaxVolumeInDb { get; set; }
        double VolumeStep { get; set; }
        double TickFrequency { get; set; }
        bool Mute { get; set; }
        int MinVolume { get; set; }
        int MaxVolume { get; set; }
        bool IsAdjustable { get; set; }
        bool IsSignalPresent { get; set; }
        /// <summary>
        /// These state members are read-only, so the view can show compatibility, enabled state,
        /// port index and warnings but never set them.
        /// </summary>
        bool IsAudioFrequencyFullyCompatible { get; }
        bool IsEnabled { get; }
        int PortIndex { get; }
        WarningPropertyForHeadphone WarningProperties { get; }
    }
}
