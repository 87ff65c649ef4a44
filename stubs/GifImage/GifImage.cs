// Stand-in for the GifImage library (an Image that plays an animated GIF), which no registry serves.
// Source names a GIF file beside the program or a pack resource; its frames are shown in turn
// while ForceGifAnim is set.
using System;
using System.IO;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace GifImageLib
{
    public class GifImage : Image
    {
        private BitmapFrame[] frames = new BitmapFrame[0];
        private int frame;
        private readonly DispatcherTimer timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(100) };
        private string source;
        private bool forceGifAnim;

        public GifImage()
        {
            timer.Tick += (s, e) =>
            {
                if (frames.Length == 0) return;
                frame = (frame + 1) % frames.Length;
                base.Source = frames[frame];
            };
        }

        /// <summary>Keeps the animation running while true.</summary>
        public bool ForceGifAnim
        {
            get { return forceGifAnim; }
            set { forceGifAnim = value; Restart(); }
        }

        /// <summary>The GIF to play: a file path, or a name resolved as a pack resource.</summary>
        public new string Source
        {
            get { return source; }
            set
            {
                source = value;
                Uri uri = File.Exists(value) ? new Uri(Path.GetFullPath(value)) : new Uri("pack://application:,,,/" + value);
                GifBitmapDecoder decoder = new GifBitmapDecoder(uri, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                frames = new BitmapFrame[decoder.Frames.Count];
                decoder.Frames.CopyTo(frames, 0);
                frame = 0;
                base.Source = frames.Length > 0 ? frames[0] : null;
                Restart();
            }
        }

        private void Restart()
        {
            if (forceGifAnim && frames.Length > 1) timer.Start(); else timer.Stop();
        }
    }
}
