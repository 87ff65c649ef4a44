/*
 * Builds the status text for one video input: it asks the pipeline controller for the input's
 * video, audio and stream details and formats them into two screen lines. The constructor and each
 * RefreshInformation call block on the async fetch, so the lines are filled before either returns.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace QUALETRO.Device.Menu_Pages
{
    class InputPage : MenuPage
    {
        CancellationTokenSource cancelSource = new CancellationTokenSource();

        int index = 0;
        PipelineController pipeline = null;

        public InputPage(string name, PipelineController pipeline, int chosenIndex)
            :base(name)
        {
            this.pipeline = pipeline;
            this.index = chosenIndex;
            // Waits synchronously on the async fetch, so the first screen lines are filled before
            // the page is used.
            FetchPipelineInformation(this.pipeline, index).GetAwaiter().GetResult();
        }

        public override void RefreshInformation()
        {
            FetchPipelineInformation(this.pipeline, index).GetAwaiter().GetResult();
        }

        async Task FetchPipelineInformation(PipelineController pipeline, int index)
        {
            string separator = " | ";

            uint videoPortIndex = (uint)index;
            var inputInfo = await pipeline.GetVideoInputInfo(videoPortIndex, cancelSource.Token).ConfigureAwait(false);

            // index is zero-based and the title adds one, so index 0 reads "Input #1:".
            uint inputIndex = videoPortIndex + 1;
            this.ScreenInformation[0] = "Input #" + inputIndex.ToString() + ":";

            if(inputInfo.IsVideoPresent && inputInfo.VideoMode != null)
            {
                double frameRate = ((double)inputInfo.VideoMode.FrameRate.Numerator / (double)inputInfo.VideoMode.FrameRate.Denominator);
                frameRate = Math.Round(frameRate * 100) / 100;
                this.ScreenInformation[1] = inputInfo.VideoMode.FrameSize.Width.ToString() + "x" + inputInfo.VideoMode.FrameSize.Height.ToString() +
                    (inputInfo.VideoMode.IsInterlaced ? "i" : string.Empty) + "@" + frameRate.ToString() + "Hz";
            }
            else
            {
                this.ScreenInformation[1] = "No Video";
            }

            this.ScreenInformation[1] += separator;

            if(inputInfo.IsAudioPresent)
            {
                // Hertz to kilohertz with one decimal: 44100 gives 44.1 and 48000 gives 48.
                double samplingRate = inputInfo.AudioParameters.SamplingRate / 1000.0;
                samplingRate = Math.Round(samplingRate * 10) / 10;
                // PCM signals are shown as 24 bits; otherwise the reported sample size is used.
                int sampleSize = this.pipeline.IsAudioSignalPCM(videoPortIndex) ? 24 : inputInfo.AudioParameters.SampleSize;
                this.ScreenInformation[1] += "Audio: " + samplingRate.ToString() + "kHz, " + sampleSize.ToString() + " bits, ";
                switch(inputInfo.AudioParameters.ChannelCount)
                {
                    case 1:
                        this.ScreenInformation[1] += "mono";
                        break;
                    case 2:
                        this.ScreenInformation[1] += "stereo";
                        break;
                    case 4:
                        this.ScreenInformation[1] += "4 channels";
                        break;
                    case 8:
                        this.ScreenInformation[1] += "8 channels";
                        break;
                    case 16:
                        this.ScreenInformation[1] += "16 channels";
                        break;
                    // Channel counts other than 1, 2, 4, 8 and 16 are shown as stereo.
                    default:
                        this.ScreenInformation[1] += "stereo";
                        break;
                }
            }
            else
            {
                this.ScreenInformation[1] += "No Audio";
            }

            // Streams are listed only for a started input with video; a stopped input shows
            // "Disabled", and a started input without video adds nothing here.
            if(inputInfo.IsVideoPresent && inputInfo.IsStarted)
            {
                this.ScreenInformation[1] += separator;

                this.ScreenInformation[1] += FormatDescriptionList("Stream", inputInfo.StreamDescriptions);
            }
            else if(!inputInfo.IsStarted)
            {
                this.ScreenInformation[1] += separator + "Disabled";
            }

            this.ScreenInformation[1] += ".";
        }

        string FormatDescriptionList(string title, List<string> descList)
        {
            string outputString;
            // Example: ["A", "B"] with title "Stream" gives 2 Streams: (1)"A", (2)"B"; an empty
            // list gives "No Stream".
            if(descList.Count > 0)
            {
                outputString = descList.Count.ToString() + " " + title + (descList.Count > 1 ? "s" : string.Empty) + ":";
                uint descIndex = 1;
                foreach(var streamDesc in descList)
                {
                    outputString += (descIndex > 1 ? "," : string.Empty) +
                        " (" + descIndex.ToString() + ")\"" + streamDesc + "\"";
                    descIndex++;
                }
            }
            else
            {
                outputString = "No " + title;
            }
            return outputString;
        }
    }
}
