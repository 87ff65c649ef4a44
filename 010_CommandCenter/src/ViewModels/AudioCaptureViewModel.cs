/*
 * Exposes the PCM mode switch of one AudioCapture module and follows that module across
 * working-copy changes by matching its port. Setting EnablePCM writes the module's settings,
 * clears this view model's invalid-settings mark and notifies the pipeline service, so Module must
 * be assigned first.
 */
using CommandCenter.Services;
using QUALETRO.Types;

namespace CommandCenter.ViewModels
{

    public class AudioCaptureViewModel : BaseViewModel, IDisposable, IAudioCaptureViewModel, IBaseViewModel
    {
        private readonly IPipelineService pipelineService;
        /// <summary>
        /// Null until Module is assigned an AudioCapture; EnablePCM dereferences it without a
        /// check.
        /// </summary>
        private AudioCapture? audioCaptureModule;

        public AudioCaptureViewModel(ISettingsObserver settingsObserver, IPipelineService pipelineService) : base(settingsObserver)
        {
            this.pipelineService = pipelineService;
        }

        public int PortIndex { get; private set; }

        public bool EnablePCM
        {
            get => this.audioCaptureModule.Settings.EnablePCMMode;
            set
            {
                if (this.audioCaptureModule.Settings.EnablePCMMode != value)
                {
                    this.audioCaptureModule.Settings.EnablePCMMode = value;
                    OnPropertyChanged();
                    // Clears any invalid-settings mark for this view model before the pipeline
                    // service is told the new PCM state.
                    this.UpdateHasInvalidSettings(false);
                    pipelineService.NotifyModulePCMState(this.audioCaptureModule.ModuleID, this.audioCaptureModule.Settings.EnablePCMMode);
                }
            }
        }


        public IModule? Module
        {
            get => audioCaptureModule;
            set
            {
                // Compared as object, so reference identity decides. On a change, PortIndex
                // becomes the module's port plus one.
                if ((object?)audioCaptureModule != value)
                {
                    audioCaptureModule = value as AudioCapture;
                    OnPropertyChanged(nameof(EnablePCM));
                    PortIndex = this.audioCaptureModule.PortIndex + 1;
                }
            }
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        protected override void WorkingCopySettingsChanged(Settings settings)
        {
            // Matches the zero-based port, PortIndex minus one; before any module is assigned,
            // PortIndex is 0, so the search looks for port -1.
            var updatedModule = settings.Pipeline.Modules.FirstOrDefault(m =>
                m is AudioCapture && ((AudioCapture)m).PortIndex == this.PortIndex - 1);
            if (updatedModule != null)
            {
                this.Module = updatedModule;
            }
            base.WorkingCopySettingsChanged(settings);
        }
    }
}
