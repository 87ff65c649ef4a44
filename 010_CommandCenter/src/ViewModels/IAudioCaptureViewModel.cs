/*
 * Adds a PCM toggle, a port index and a settable module to the base view model contract.
 */
using QUALETRO.Types;

namespace CommandCenter.ViewModels
{
    public interface IAudioCaptureViewModel : IBaseViewModel
    {
        public int PortIndex { get; }
        public bool EnablePCM { get; set; }
        public IModule Module { get; set; }
    }
}
