using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CommandCenter.Services;
using QUALETRO.Types;

namespace CommandCenter.ViewModels
{
    /// <summary>
    /// View model of one video source of a processor: which capture feeds it and how it is drawn
    /// (region, scaling, frame rate divider, opacity, pivot, flip, proc amps, Z order). Opacity is
    /// shown in percent; the settings hold thousandths.
    /// </summary>
    public class ProcessorSourceViewModel : BaseViewModel, IProcessorSourceViewModel
    {
        private readonly IPipelineService pipelineService;
        private readonly IInformationObserver informationObserver;

        private VideoProcessorSource sourceModule;
        private bool hasMultipleSources;
        private VideoMode videoMode;
        private double frameRateNumber;
        private string scanTypeLetter = string.Empty;
        private int cosmeticOrder;
        private InvalidPropertyForSource invalidProperties;

        public ProcessorSourceViewModel(IPipelineService pipelineService, IInformationObserver informationObserver, ISettingsObserver settingsObserver)
            : base(settingsObserver)
        {
            this.pipelineService = pipelineService;
            this.informationObserver = informationObserver;
            this.informationObserver.InputInformationChanged += UpdateInformation;
        }

        public VideoProcessorSource SourceModule
        {
            get => sourceModule;
            set
            {
                if (SetValue(ref sourceModule, value) && sourceModule != null)
                {
                    HasMultipleSources = (sourceModule.Out as AVProcessor)?.Ins.Count(m => m is VideoProcessorSource) > 1;
                    UpdateInformation(informationObserver.InputInformation);
                    UpdateHasInvalidSettings();
                }
            }
        }

        private VideoProcessorSourceSettings Source => sourceModule?.Settings;

        public int MinFrameRateDivider => 1;
        public int MaxFrameRateDivider => 10;
        public int MinOpacityPercentage => 0;
        public int MaxOpacityPercentage => 100;
        public int MinBrightness => 0;
        public int MaxBrightness => 10000;
        public int MinContrast => 0;
        public int MaxContrast => 20000;
        public int MinHue => 0;
        public int MaxHue => 360;
        public int MinSaturation => 0;
        public int MaxSaturation => 20000;

        public List<IIOPortInfo> AvailableSources => pipelineService.VideoCaptures;

        /// <summary>
        /// The capture feeding this source; a new one is connected in place of the old one.
        /// </summary>
        public IIOPortInfo SelectedSource
        {
            get => AvailableSources.FirstOrDefault(p => p.Module != null && p.Module == sourceModule?.In);
            set
            {
                if (value?.Module == null || sourceModule == null || value.Module == sourceModule.In)
                {
                    return;
                }
                if (sourceModule.In != null)
                {
                    pipelineService.DisconnectModules(sourceModule.In, sourceModule);
                }
                pipelineService.ConnectModules(value.Module, sourceModule);
                Source.SynchronizationGroupID = value.PortIndex;
                OnPropertyChanged(nameof(SelectedSource));
                UpdateInformation(informationObserver.InputInformation);
                UpdateHasInvalidSettings();
            }
        }

        public Rectangle DestinationRegion
        {
            get => Source.DestinationRegion;
            set { if (Source.DestinationRegion != value) { Source.DestinationRegion = value; Changed(nameof(DestinationRegion)); } }
        }

        public ScalingType Scaling
        {
            get => Source.ScalingType;
            set { if (Source.ScalingType != value) { Source.ScalingType = value; Changed(nameof(Scaling)); } }
        }

        public int FrameRateDivider
        {
            get => Source.FrameRateDivider;
            set { if (Source.FrameRateDivider != value) { Source.FrameRateDivider = value; Changed(nameof(FrameRateDivider)); } }
        }

        public int SourceOpacityPercentage
        {
            get => Source.SourceOpacity / 10;
            set { if (SourceOpacityPercentage != value) { Source.SourceOpacity = value * 10; Changed(nameof(SourceOpacityPercentage)); } }
        }

        public int Brightness
        {
            get => Source.ProcAmps.Brightness;
            set { if (Source.ProcAmps.Brightness != value) { Source.ProcAmps.Brightness = value; Changed(nameof(Brightness)); } }
        }

        public int Contrast
        {
            get => Source.ProcAmps.Contrast;
            set { if (Source.ProcAmps.Contrast != value) { Source.ProcAmps.Contrast = value; Changed(nameof(Contrast)); } }
        }

        public int Saturation
        {
            get => Source.ProcAmps.Saturation;
            set { if (Source.ProcAmps.Saturation != value) { Source.ProcAmps.Saturation = value; Changed(nameof(Saturation)); } }
        }

        public int Hue
        {
            get => Source.ProcAmps.Hue;
            set { if (Source.ProcAmps.Hue != value) { Source.ProcAmps.Hue = value; Changed(nameof(Hue)); } }
        }

        public Pivot Pivot
        {
            get => Source.Pivot;
            set { if (Source.Pivot != value) { Source.Pivot = value; Changed(nameof(Pivot)); } }
        }

        public Flip Flip
        {
            get => Source.Flip;
            set { if (Source.Flip != value) { Source.Flip = value; Changed(nameof(Flip)); } }
        }

        public int ZOrder
        {
            get => Source.ZOrder;
            set { if (Source.ZOrder != value) { Source.ZOrder = value; Changed(nameof(ZOrder)); } }
        }

        public bool HasMultipleSources
        {
            get => hasMultipleSources;
            set => SetValue(ref hasMultipleSources, value);
        }

        public VideoMode VideoMode
        {
            get => videoMode;
            set
            {
                if (SetValue(ref videoMode, value) && videoMode != null)
                {
                    FrameRateNumber = (double)videoMode.FrameRate.Numerator / videoMode.FrameRate.Denominator;
                    ScanTypeLetter = videoMode.IsInterlaced ? "i" : "p";
                }
            }
        }

        public double FrameRateNumber
        {
            get => frameRateNumber;
            set => SetValue(ref frameRateNumber, value);
        }

        public string ScanTypeLetter
        {
            get => scanTypeLetter;
            set => SetValue(ref scanTypeLetter, value);
        }

        /// <summary>
        /// The number of the source as shown to the user (1, 2, ...).
        /// </summary>
        public int CosmeticOrder
        {
            get => cosmeticOrder;
            set
            {
                if (SetValue(ref cosmeticOrder, value))
                {
                    OnPropertyChanged(nameof(CosmeticOrderString));
                }
            }
        }

        public string CosmeticOrderString
        {
            get => cosmeticOrder.ToString(CultureInfo.InvariantCulture);
            set => CosmeticOrder = int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int order) ? order : 0;
        }

        public InvalidPropertyForSource InvalidProperties
        {
            get => invalidProperties;
            set => SetValue(ref invalidProperties, value);
        }

        public override void Dispose()
        {
            informationObserver.InputInformationChanged -= UpdateInformation;
            base.Dispose();
        }

        private void Changed(string propertyName)
        {
            OnPropertyChanged(propertyName);
            UpdateHasInvalidSettings();
        }

        private void UpdateInformation(InputInformation[] info)
        {
            int portIndex = (sourceModule?.In as VideoCapture)?.PortIndex ?? -1;
            VideoMode = (info?.FirstOrDefault(i => i.PortIndex == portIndex) as SdiInputInformation)?.VideoParameters?.Mode;
        }

        private void UpdateHasInvalidSettings()
        {
            var newInvalidProperties = InvalidPropertyForSource.None;
            if (Source != null)
            {
                if (sourceModule.In == null)
                    newInvalidProperties |= InvalidPropertyForSource.Capture;
                if (Source.FrameRateDivider < MinFrameRateDivider || Source.FrameRateDivider > MaxFrameRateDivider)
                    newInvalidProperties |= InvalidPropertyForSource.FrameRateDivider;
                if (SourceOpacityPercentage < MinOpacityPercentage || SourceOpacityPercentage > MaxOpacityPercentage)
                    newInvalidProperties |= InvalidPropertyForSource.SourceOpacity;
                if (Brightness < MinBrightness || Brightness > MaxBrightness)
                    newInvalidProperties |= InvalidPropertyForSource.Brightness;
                if (Contrast < MinContrast || Contrast > MaxContrast)
                    newInvalidProperties |= InvalidPropertyForSource.Contrast;
                if (Saturation < MinSaturation || Saturation > MaxSaturation)
                    newInvalidProperties |= InvalidPropertyForSource.Saturation;
                if (Hue < MinHue || Hue > MaxHue)
                    newInvalidProperties |= InvalidPropertyForSource.Hue;
            }
            InvalidProperties = newInvalidProperties;
            UpdateHasInvalidSettings(newInvalidProperties != InvalidPropertyForSource.None);
        }
    }
}
