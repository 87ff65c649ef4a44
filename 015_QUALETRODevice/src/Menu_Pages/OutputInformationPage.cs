/*
 * Shows the video output resolution of one SDI output on the second display line. It queries the
 * pipeline controller at construction and on every refresh. Both callers block until the
 * asynchronous query finishes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QUALETRO.Device.Menu_Pages
{
    internal class OutputInformationPage : MenuPage
    {
        private PipelineController pipelineController;
        private System.Threading.CancellationTokenSource cancelSource = new System.Threading.CancellationTokenSource();
        int index = 0;
        public OutputInformationPage(string name, PipelineController pipeline , int chosenIndex) :
               base(name, false)
        {
            index = chosenIndex;
            pipelineController = pipeline;
            // Blocks the constructor until the query completes. ConfigureAwait(false) in
            // FetchPipelineInformation lets its continuation run without the caller's
            // synchronization context.
            FetchPipelineInformation(index).GetAwaiter().GetResult();
        }

        public override void RefreshInformation()
        {
            FetchPipelineInformation(index).GetAwaiter().GetResult();
        }

        private async Task FetchPipelineInformation(int index)
        {
            var outputInfo = await pipelineController.GetVideoOutputInfo((UInt32)index, cancelSource.Token).ConfigureAwait(false);

            if (outputInfo != null)
            {
                // The index is zero-based and the displayed output number one-based. For example,
                // index 0 with a frame size printing as 1080 and a rate of 60 reads "... SDI : 1
                // is 1080P60".
                this.ScreenInformation[1] = "Output Resolution on SDI : " + (index + 1).ToString() + " is " + 
                                            outputInfo.FrameSize + "P" + outputInfo.Framerate;
            }
            else
            {
                // A null result from the controller means no output at that index.
                this.ScreenInformation[1] = "Output Resolution on SDI : No Output";
            }
        }

        private string FormatDescriptionList(string title, List<string> descList)
        {
            string listString;
            if (descList.Count > 0)
            {
                listString = descList.Count.ToString() + " " + title + (descList.Count > 1 ? "s" : String.Empty) + ":";

                UInt32 displayIndex = 1;
                foreach (var item in descList)
                {
                    listString += (displayIndex > 1 ? "," : String.Empty) + " (" + displayIndex.ToString() + ")\"" + item + "\"";
                    displayIndex++;
                }
            }
            else
            {
                listString = "No " + title;
            }

            return listString;
        }
    }
}
