using QUALETRO.Types;

namespace CommandCenter.ViewModels
{
    /// <summary>
    /// The "None" entry of a stream or transcoding-input list: a streamer that is in no pipeline.
    /// </summary>
    public class DummyStreamer : Streamer<MPEG2TSSettings>
    {
        public DummyStreamer()
        {
            Settings = new MPEG2TSSettings { FriendlyName = "None" };
        }
    }
}
