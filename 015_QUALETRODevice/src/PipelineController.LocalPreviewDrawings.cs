/*
 * Builds and refreshes the device's local preview. It creates native drawing modules for a
 * background, a legend for each video input and a title, starts them, places them on a compositor
 * and draws status text into them. LocalPreview_CreateXWindow and LocalPreview_CreateCompositor
 * set the window and frame sizes, and LocalPreview_ComputeDrawLocations later divides them into
 * per-input cells stored in drawLocationsByInputPortIndex. LocalPreview_CreateDrawingModules
 * creates the drawing modules and triggers the layout. LocalPreview_ConnectDrawingsToCompositor
 * links the modules to compositor ports, with z-orders and positions taken from those cells, and
 * LocalPreview_UpdateOverlay clears and redraws each cell's text and then flushes the drawings.
 * State is shared through xmslPreviewData, the cell dictionary and the column, row and cycle
 * counters.
 */
using log4net;
using Nito.AsyncEx;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using QUALETRO.Types;
using Utilities.Device;

namespace QUALETRO.Device
{
    partial class PipelineController
    {

        #region methods

        /// <summary>
        /// Links the background, the per-input legends and the title to the compositor, skipping
        /// any link that already exists with unchanged parameters. Returns a single Success result
        /// when every attempted link succeeded; otherwise it returns the individual results.
        /// </summary>
        private AggregateResult LocalPreview_ConnectDrawingsToCompositor(EncoderLocalPreview localPreview)
        {
            // Gets one entry per attempted Xmsl_ConnectModule call; a link skipped because it
            // already exists adds nothing.
            var results = new List<Result>();

            //Connect the background drawing to the compositor.
            if (!xmslPreviewData.BackgroundDrawing.IsConnectedToCompositor)
            {
                // The background gets the lowest z-order (0), below the legends (2) and the title
                // (3), and goes to compositor port m_uiVinCount. For example, with 4 inputs the
                // background uses port 4, the legends ports 5 to 8 and the title port 9. Only the
                // z-order is marked active here, so no destination rectangle is applied.
                var parameters = new NativeMethods.Xmsl_ModLinkVideoParam();
                parameters.m_oHdr.m_eType = NativeMethods.Xmsl_MediaType.XmslMediaType_Video;
                parameters.m_uiActiveParams = NativeMethods.ModLinkVideoActiveParams.m_bZOrder;
                parameters.m_uiZOrder = 0;

                var returnCode = NativeMethods.Xmsl_ConnectModule(xmslPreviewData.BackgroundDrawing.Handle,
                                                            xmslPreviewData.Compositor.Handle,
                                                            lowLevelFrontEnd.DeviceInformation.m_uiVinCount,
                                                            ref parameters,
                                                            IntPtr.Zero);

                string message;

                if (returnCode == LowLevelReturnCode.Ok)
                {
                    // Setting the flag makes later calls skip this link; after a failure it stays
                    // false, so the next call tries again.
                    xmslPreviewData.BackgroundDrawing.IsConnectedToCompositor = true;
                    message = $"Xmsl_ConnectModule of Local Preview drawing module {xmslPreviewData.BackgroundDrawing.Handle} (Background drawing) to compositor module {xmslPreviewData.Compositor.Handle}'s port {lowLevelFrontEnd.DeviceInformation.m_uiVinCount} succeeded";
                    Log.Debug(message, nameof(LocalPreview_ConnectDrawingsToCompositor));
                }
                else
                {
                    message = $"Xmsl_ConnectModule of Local Preview drawing module {xmslPreviewData.BackgroundDrawing.Handle} (Background drawing) to compositor module {xmslPreviewData.Compositor.Handle}'s port {lowLevelFrontEnd.DeviceInformation.m_uiVinCount} failed with return code {returnCode}";
                    Log.Error(message, nameof(LocalPreview_ConnectDrawingsToCompositor));
                }

                // Both outcomes are recorded, and a failure here does not stop the legend and
                // title links from being attempted.
                results.Add(new LowLevelResult(returnCode, nameof(LocalPreview_ConnectDrawingsToCompositor), message));
            }

            // Legend links are only made when a legend position is chosen; with Off, this block
            // leaves every legend untouched.
            if (localPreview.VideoInputLegendPosition != EncoderLocalPreview.TextPosition.Off)
            {
                foreach (var drawingData in xmslPreviewData.VideoDrawings)
                {
                    InputDrawLocation location;

                    // A legend is linked only for an input that has a cell in the current layout
                    // and whose drawing module exists (nonzero handle). In single-input modes,
                    // that means only the one shown input's legend.
                    if (drawLocationsByInputPortIndex.TryGetValue(drawingData.VideoPortIndex, out location) && drawingData.Handle != 0)
                    {
                        // Re-links when the drawing's parameters differ from the copy stored at
                        // the last link, for example after LocalPreview_UpdateOverlay has set the
                        // legend width to a new cell width.
                        if (!drawingData.IsConnectedToCompositor || drawingData.Parameters != xmslPreviewData.LastVideoDrawings[drawingData.VideoPortIndex].Parameters)
                        {
                            xmslPreviewData.LastVideoDrawings[drawingData.VideoPortIndex].Parameters = drawingData.Parameters;

                            var parameters = new NativeMethods.Xmsl_ModLinkVideoParam();
                            parameters.m_oHdr.m_eType = NativeMethods.Xmsl_MediaType.XmslMediaType_Video;
                            parameters.m_uiActiveParams = NativeMethods.ModLinkVideoActiveParams.m_bDstRect |
                                                          NativeMethods.ModLinkVideoActiveParams.m_bZOrder |
                                                          NativeMethods.ModLinkVideoActiveParams.m_bSrcTransparency;
                            // Z-order 2 puts legends above the background and below the title.
                            parameters.m_uiZOrder = 2;

                            // Vertical placement inside the input's cell is the top edge, centred,
                            // or flush with the bottom. Example: a cell with Top 540 and height
                            // 540 and a 54-pixel-high legend gives Y = 540 + (540 - 54) / 2 = 783
                            // for Mid positions and 1080 - 54 = 1026 for Bot positions.
                            switch (localPreview.VideoInputLegendPosition)
                            {
                                case EncoderLocalPreview.TextPosition.TopLeft:
                                case EncoderLocalPreview.TextPosition.TopCenter:
                                case EncoderLocalPreview.TextPosition.TopRight:
                                    parameters.m_oDstRect.m_oPos.m_iY = location.VideoBounds.Top;
                                    break;
                                case EncoderLocalPreview.TextPosition.MidLeft:
                                case EncoderLocalPreview.TextPosition.MidCenter:
                                case EncoderLocalPreview.TextPosition.MidRight:
                                    parameters.m_oDstRect.m_oPos.m_iY = location.VideoBounds.Top + (location.VideoBounds.GetHeight() - (int)drawingData.Parameters.m_oFrameSize.m_uiHeight) / 2;
                                    break;
                                case EncoderLocalPreview.TextPosition.BotLeft:
                                case EncoderLocalPreview.TextPosition.BotCenter:
                                case EncoderLocalPreview.TextPosition.BotRight:
                                    parameters.m_oDstRect.m_oPos.m_iY = location.VideoBounds.Bottom - (int)drawingData.Parameters.m_oFrameSize.m_uiHeight;
                                    break;
                            }
                            // Horizontal placement follows the same three-way rule using the
                            // cell's left and right edges. A legend exactly as wide as its cell
                            // lands at the cell's Left for every column choice.
                            switch (localPreview.VideoInputLegendPosition)
                            {
                                case EncoderLocalPreview.TextPosition.TopLeft:
                                case EncoderLocalPreview.TextPosition.MidLeft:
                                case EncoderLocalPreview.TextPosition.BotLeft:
                                    parameters.m_oDstRect.m_oPos.m_iX = location.VideoBounds.Left;
                                    break;
                                case EncoderLocalPreview.TextPosition.TopCenter:
                                case EncoderLocalPreview.TextPosition.MidCenter:
                                case EncoderLocalPreview.TextPosition.BotCenter:
                                    parameters.m_oDstRect.m_oPos.m_iX = location.VideoBounds.Left + (location.VideoBounds.GetWidth() - (int)drawingData.Parameters.m_oFrameSize.m_uiWidth) / 2;
                                    break;
                                case EncoderLocalPreview.TextPosition.TopRight:
                                case EncoderLocalPreview.TextPosition.MidRight:
                                case EncoderLocalPreview.TextPosition.BotRight:
                                    parameters.m_oDstRect.m_oPos.m_iX = location.VideoBounds.Right - (int)drawingData.Parameters.m_oFrameSize.m_uiWidth;
                                    break;
                            }
                            parameters.m_oDstRect.m_oSize = drawingData.Parameters.m_oFrameSize;
                            // Legend ports follow the background port: input 0 goes to
                            // m_uiVinCount + 1, input 1 to m_uiVinCount + 2, and so on.
                            var compositorPortIndex = (uint)(lowLevelFrontEnd.DeviceInformation.m_uiVinCount + drawingData.VideoPortIndex + 1);
                            var returnCode = NativeMethods.Xmsl_ConnectModule(drawingData.Handle, xmslPreviewData.Compositor.Handle, compositorPortIndex, ref parameters,
                                                                                        IntPtr.Zero);
                            string message;

                            if (returnCode == LowLevelReturnCode.Ok)
                            {
                                drawingData.IsConnectedToCompositor = true;
                                message = $"Xmsl_ConnectModule of Local Preview drawing module {drawingData.Handle} (Video drawing #{drawingData.VideoPortIndex}) to compositor " +
                                          $"module {xmslPreviewData.Compositor.Handle}'s port {compositorPortIndex} succeeded";
                                Log.Debug(message, nameof(LocalPreview_ConnectDrawingsToCompositor));
                            }
                            else
                            {
                                message = $"Xmsl_ConnectModule of Local Preview drawing module {drawingData.Handle} (Video drawing #{drawingData.VideoPortIndex}) to compositor " +
                                          $"module {xmslPreviewData.Compositor.Handle}'s port {compositorPortIndex} failed with return code {returnCode}";
                                Log.Error(message, nameof(LocalPreview_ConnectDrawingsToCompositor));
                            }

                            results.Add(new LowLevelResult(returnCode, nameof(LocalPreview_ConnectDrawingsToCompositor), message));
                        }
                    }
                }
            }

            //Connect the Title drawing to the compositor.
            if (localPreview.TitlePosition != EncoderLocalPreview.TextPosition.Off && xmslPreviewData.TitleDrawing.Handle != 0)
            {
                // Applies only when a title position is chosen and the title module exists. As
                // with legends, the title is re-linked when its parameters differ from those
                // stored at the last link; LocalPreview_UpdateOverlay can cause this by resetting
                // the title width to the background width.
                if (!xmslPreviewData.TitleDrawing.IsConnectedToCompositor || xmslPreviewData.TitleDrawing.Parameters != xmslPreviewData.LastTitleDrawing.Parameters)
                {
                    xmslPreviewData.LastTitleDrawing.Parameters = xmslPreviewData.TitleDrawing.Parameters;
                    var parameters = new NativeMethods.Xmsl_ModLinkVideoParam();
                    parameters.m_oHdr.m_eType = NativeMethods.Xmsl_MediaType.XmslMediaType_Video;
                    parameters.m_uiActiveParams = NativeMethods.ModLinkVideoActiveParams.m_bDstRect |
                                                  NativeMethods.ModLinkVideoActiveParams.m_bZOrder |
                                                  NativeMethods.ModLinkVideoActiveParams.m_bSrcTransparency;
                    // Z-order 3 puts the title on top of both the background and the legends.
                    parameters.m_uiZOrder = 3;

                    // The title is placed within the whole background frame, starting at 0,0,
                    // rather than within a cell. Example: a 1920x1080 background and a 1920x72
                    // title give Y = 504 for Mid and 1008 for Bot, and X = 0 for every column
                    // choice because the widths match.
                    switch (localPreview.TitlePosition)
                    {
                        case EncoderLocalPreview.TextPosition.TopLeft:
                        case EncoderLocalPreview.TextPosition.TopCenter:
                        case EncoderLocalPreview.TextPosition.TopRight:
                            parameters.m_oDstRect.m_oPos.m_iY = 0;
                            break;
                        case EncoderLocalPreview.TextPosition.MidLeft:
                        case EncoderLocalPreview.TextPosition.MidCenter:
                        case EncoderLocalPreview.TextPosition.MidRight:
                            parameters.m_oDstRect.m_oPos.m_iY = ((int)xmslPreviewData.BackgroundDrawing.Parameters.m_oFrameSize.m_uiHeight - (int)xmslPreviewData.TitleDrawing.Parameters.m_oFrameSize.m_uiHeight) / 2;
                            break;
                        case EncoderLocalPreview.TextPosition.BotLeft:
                        case EncoderLocalPreview.TextPosition.BotCenter:
                        case EncoderLocalPreview.TextPosition.BotRight:
                            parameters.m_oDstRect.m_oPos.m_iY = ((int)xmslPreviewData.BackgroundDrawing.Parameters.m_oFrameSize.m_uiHeight - (int)xmslPreviewData.TitleDrawing.Parameters.m_oFrameSize.m_uiHeight);
                            break;
                    }
                    switch (localPreview.TitlePosition)
                    {
                        case EncoderLocalPreview.TextPosition.TopLeft:
                        case EncoderLocalPreview.TextPosition.MidLeft:
                        case EncoderLocalPreview.TextPosition.BotLeft:
                            parameters.m_oDstRect.m_oPos.m_iX = 0;
                            break;
                        case EncoderLocalPreview.TextPosition.TopCenter:
                        case EncoderLocalPreview.TextPosition.MidCenter:
                        case EncoderLocalPreview.TextPosition.BotCenter:
                            parameters.m_oDstRect.m_oPos.m_iX = ((int)xmslPreviewData.BackgroundDrawing.Parameters.m_oFrameSize.m_uiWidth - (int)xmslPreviewData.TitleDrawing.Parameters.m_oFrameSize.m_uiWidth) / 2;
                            break;
                        case EncoderLocalPreview.TextPosition.TopRight:
                        case EncoderLocalPreview.TextPosition.MidRight:
                        case EncoderLocalPreview.TextPosition.BotRight:
                            parameters.m_oDstRect.m_oPos.m_iX = ((int)xmslPreviewData.BackgroundDrawing.Parameters.m_oFrameSize.m_uiWidth - (int)xmslPreviewData.TitleDrawing.Parameters.m_oFrameSize.m_uiWidth);
                            break;
                    }

                    parameters.m_oDstRect.m_oSize = xmslPreviewData.TitleDrawing.Parameters.m_oFrameSize;
                    // The title port is m_uiVinCount * 2 + 1, which is one past the last legend
                    // port when inputs are numbered 0 to m_uiVinCount - 1.
                    var returnCode = NativeMethods.Xmsl_ConnectModule(xmslPreviewData.TitleDrawing.Handle, xmslPreviewData.Compositor.Handle, lowLevelFrontEnd.DeviceInformation.m_uiVinCount * 2 + 1, ref parameters, IntPtr.Zero);

                    string message;

                    if (returnCode == LowLevelReturnCode.Ok)
                    {
                        xmslPreviewData.TitleDrawing.IsConnectedToCompositor = true;
                        message = $"Xmsl_ConnectModule of Local Preview drawing module {xmslPreviewData.TitleDrawing.Handle} (Title drawing) to compositor module {xmslPreviewData.Compositor.Handle}'s port {lowLevelFrontEnd.DeviceInformation.m_uiVinCount} succeeded";
                        Log.Debug(message, nameof(LocalPreview_ConnectDrawingsToCompositor));
                    }
                    else
                    {
                        message = $"Xmsl_ConnectModule of Local Preview drawing module {xmslPreviewData.TitleDrawing.Handle} (Title drawing) to compositor module {xmslPreviewData.Compositor.Handle}'s port {lowLevelFrontEnd.DeviceInformation.m_uiVinCount} failed with return code {returnCode}";
                        Log.Error(message, nameof(LocalPreview_ConnectDrawingsToCompositor));
                    }

                    results.Add(new LowLevelResult(returnCode, nameof(LocalPreview_ConnectDrawingsToCompositor), message));
                }
            }

            // A fully successful run collapses into one Success result; otherwise the whole list,
            // including its successes, is returned.
            if (AggregateResult.AreAllSuccess(results))
            {
                return new AggregateResult(ResultValue.Success, nameof(LocalPreview_ConnectDrawingsToCompositor));
            }
            return new AggregateResult(results);
        }

        /// <summary>
        /// Creates the native window module at the given size and writes its handle into
        /// xmslPreviewData.XWindow.Handle. LocalPreview_ComputeDrawLocations later reads this
        /// window size to choose the shape of the static layout.
        /// </summary>
        private Result LocalPreview_CreateXWindow(ref NativeMethods.Xmsl_Size size)
        {
            this.xmslPreviewData.XWindow.Parameters.m_oWindowRect.m_oSize = size;

            var returnCode = NativeMethods.Xmsl_CreateModule(this.lowLevelFrontEnd.SessionHandle, ref this.xmslPreviewData.XWindow.Parameters,
                                                             out this.xmslPreviewData.XWindow.Handle);

            string message;

            if (returnCode == LowLevelReturnCode.Ok)
            {
                message = $"Xmsl_CreateModule of Local Preview XWindow module {xmslPreviewData.XWindow.Handle} succeeded";
                Log.Debug(message, nameof(LocalPreview_CreateXWindow));
            }
            else
            {
                message = $"Xmsl_CreateModule of Local Preview XWindow module failed with return code {returnCode}";
                Log.Error(message, nameof(LocalPreview_CreateXWindow));
            }

            return new LowLevelResult(returnCode, nameof(LocalPreview_CreateXWindow), message);
        }

        /// <summary>
        /// Creates the compositor with the given frame size. Every link in
        /// LocalPreview_ConnectDrawingsToCompositor targets its handle, and
        /// LocalPreview_ComputeDrawLocations divides its frame size into cells.
        /// </summary>
        private Result LocalPreview_CreateCompositor(ref NativeMethods.Xmsl_Size size)
        {
            this.xmslPreviewData.Compositor.Parameters.m_oFrameSize = size;
            // A frame larger than 1920x1080 in either dimension gets a frame-rate numerator of 15
            // instead of 60; for example, 3840x2160 gives 15 and 1920x1080 gives 60. Only the
            // numerator is set here; the denominator keeps whatever value the parameters already
            // hold.
            if(size.m_uiWidth > 1920 || size.m_uiHeight > 1080)
                this.xmslPreviewData.Compositor.Parameters.m_oFrameRate.m_uiNumerator = 15;
            else
                this.xmslPreviewData.Compositor.Parameters.m_oFrameRate.m_uiNumerator = 60;

            var returnCode = NativeMethods.Xmsl_CreateModule(this.lowLevelFrontEnd.SessionHandle, ref this.xmslPreviewData.Compositor.Parameters,
                                                             out this.xmslPreviewData.Compositor.Handle);

            string message;

            if (returnCode == LowLevelReturnCode.Ok)
            {
                message = $"Xmsl_CreateModule of Local Preview compositor module {xmslPreviewData.Compositor.Handle} succeeded";
                Log.Debug(message, nameof(LocalPreview_CreateCompositor));
            }
            else
            {
                message = $"Xmsl_CreateModule of Local Preview compositor module failed with return code {returnCode}";
                Log.Error(message, nameof(LocalPreview_CreateCompositor));
            }

            return new LowLevelResult(returnCode, nameof(LocalPreview_CreateCompositor), message);
        }

        /// <summary>
        /// Creates the background drawing, one legend drawing per video input and the title
        /// drawing, starting each as a source once it is created. A module with a nonzero handle is
        /// kept rather than recreated, and each later stage runs only if every creation attempted
        /// before it succeeded.
        /// </summary>
        private AggregateResult LocalPreview_CreateDrawingModules(ref NativeMethods.Xmsl_Size backgroundDrawingSize, EncoderLocalPreview localPreview)
        {
            var results = new List<Result>();

            {
                // A zero handle means the background has not been created yet. Creating it is also
                // where the first layout is computed.
                if (this.xmslPreviewData.BackgroundDrawing.Handle == 0)
                {
                    this.xmslPreviewData.BackgroundDrawing.Parameters.m_oFrameSize = backgroundDrawingSize;

                    var returnCode = NativeMethods.Xmsl_CreateModule(this.lowLevelFrontEnd.SessionHandle,
                                                                 ref this.xmslPreviewData.BackgroundDrawing.Parameters, out this.xmslPreviewData.BackgroundDrawing.Handle);
                    string message;

                    if (returnCode == LowLevelReturnCode.Ok)
                    {
                        message = $"Xmsl_CreateModule of Local Preview drawing module {xmslPreviewData.BackgroundDrawing.Handle} succeeded";
                        Log.Debug(message, nameof(LocalPreview_CreateDrawingModules));

                        // The layout has to exist before the legend sizes below are derived from
                        // localPreviewNumCol and localPreviewNumRow.
                        LocalPreview_ComputeDrawLocations(localPreview);

                        NativeMethods.Xmsl_StartSource(xmslPreviewData.BackgroundDrawing.Handle);
                    }
                    else
                    {
                        message = $"Xmsl_CreateModule of Local Preview drawing module failed with return code {returnCode}";
                        Log.Error(message, nameof(LocalPreview_CreateDrawingModules));
                    }

                    results.Add(new LowLevelResult(returnCode, nameof(LocalPreview_CreateDrawingModules), message));
                }
                else
                {
                    // When the background already exists, the layout is recomputed in two cases:
                    // in cycle mode, which moves to the next input on every call, or when an
                    // enabled preview was last applied with a different mode.
                    if (localPreview.PreviewMode == EncoderLocalPreview.Mode.PipelineCyclePiP ||
                        ((localPreviewPassedToApply?.IsEnabled ?? false)  && localPreview.PreviewMode != localPreviewPassedToApply.PreviewMode))
                    {
                        LocalPreview_ComputeDrawLocations(localPreview);
                    }
                }
            }

            if (AggregateResult.AreAllSuccess(results))
            {
                // Writes through drawingData reach the array element itself, because DrawingData
                // is a reference type (its fields are assigned inside a foreach elsewhere in this
                // class).
                for (int i = 0; i < this.xmslPreviewData.VideoDrawings.Length; i++)
                {
                    var drawingData = this.xmslPreviewData.VideoDrawings[i];

                    // Legend drawings are created only while legends are enabled; if legends are
                    // turned on later, the missing drawings are created on the next call.
                    if (drawingData.Handle == 0 &&
                        localPreview.VideoInputLegendPosition != EncoderLocalPreview.TextPosition.Off)
                    {
                        // Each legend is one cell wide along the larger grid dimension and a tenth
                        // of that cell's height. For example, a 1920x1080 background gives 960x54
                        // in a 2x2 layout and 1920x108 in a 1x1 layout; integer division drops any
                        // remainder.
                        drawingData.Parameters.m_oFrameSize.m_uiWidth = (uint)(backgroundDrawingSize.m_uiWidth / Math.Max(this.localPreviewNumCol, this.localPreviewNumRow));
                        drawingData.Parameters.m_oFrameSize.m_uiHeight = (uint)(backgroundDrawingSize.m_uiHeight / Math.Max(this.localPreviewNumCol, this.localPreviewNumRow) / 10);

                        var returnCode = NativeMethods.Xmsl_CreateModule(this.lowLevelFrontEnd.SessionHandle,
                                                                         ref drawingData.Parameters,
                                                                         out drawingData.Handle);
                        string message;

                        if (returnCode == LowLevelReturnCode.Ok)
                        {
                            message = $"Xmsl_CreateModule of Local Preview drawing module {drawingData.Handle} succeeded";
                            Log.Debug(message, nameof(LocalPreview_CreateDrawingModules));

                            NativeMethods.Xmsl_StartSource(drawingData.Handle);

                        }
                        else
                        {
                            message = $"Xmsl_CreateModule of Local Preview drawing module failed with return code {returnCode}";
                            Log.Error(message, nameof(LocalPreview_CreateDrawingModules));
                        }

                        results.Add(new LowLevelResult(returnCode, nameof(LocalPreview_CreateDrawingModules), message));
                    }
                }
            }

            // The title is created only when all earlier steps succeeded, it does not exist yet, a
            // non-blank title is set and its position is not Off.
            if (AggregateResult.AreAllSuccess(results) &&
                this.xmslPreviewData.TitleDrawing.Handle == 0 &&
                !string.IsNullOrWhiteSpace(localPreview.Title) &&
                localPreview.TitlePosition != EncoderLocalPreview.TextPosition.Off)
            {
                // The title strip spans the full background width and a fifteenth of its height,
                // e.g. 1920x72 for a 1920x1080 background.
                this.xmslPreviewData.TitleDrawing.Parameters.m_oFrameSize.m_uiWidth = backgroundDrawingSize.m_uiWidth;
                this.xmslPreviewData.TitleDrawing.Parameters.m_oFrameSize.m_uiHeight = backgroundDrawingSize.m_uiHeight / 15;

                var returnCode = NativeMethods.Xmsl_CreateModule(this.lowLevelFrontEnd.SessionHandle,
                                                                 ref this.xmslPreviewData.TitleDrawing.Parameters,
                                                                 out this.xmslPreviewData.TitleDrawing.Handle);
                string message;

                if (returnCode == LowLevelReturnCode.Ok)
                {
                    message = $"Xmsl_CreateModule of Local Preview drawing module {xmslPreviewData.TitleDrawing.Handle} succeeded";
                    Log.Debug(message, nameof(LocalPreview_CreateDrawingModules));

                    NativeMethods.Xmsl_StartSource(xmslPreviewData.TitleDrawing.Handle);
                }
                else
                {
                    message = $"Xmsl_CreateModule of Local Preview drawing module failed with return code {returnCode}";
                    Log.Error(message, nameof(LocalPreview_CreateDrawingModules));
                }

                results.Add(new LowLevelResult(returnCode, nameof(LocalPreview_CreateDrawingModules), message));
            }

            if (AggregateResult.AreAllSuccess(results))
            {
                return new AggregateResult(ResultValue.Success, nameof(LocalPreview_CreateDrawingModules));
            }
            return new AggregateResult(results);
        }

        /// <summary>
        /// Selects the first enumerated font face whose style is regular. It does nothing for a
        /// module that has not been created (handle 0), and leaves the font unchanged if
        /// enumeration returns nonzero before a regular face is found.
        /// </summary>
        private void LocalPreview_ConfigureFont(XmslPreviewData.DrawingData drawingData)
        {
            if (drawingData.Handle == 0)
            {
                return;
            }
            var selectedFontFace = new NativeMethods.Xmsl_FontFace();
            uint fontFaceIndex = 0;
            // The post-increment passes the current index and then advances it, so faces 0, 1, 2
            // and onward are tried in order.
            while (NativeMethods.Xmsl_EnumerateFontFaces(drawingData.Handle, fontFaceIndex++, ref selectedFontFace) == 0)
            {
                if (selectedFontFace.m_eStyle == NativeMethods.Xmsl_FontStyle.XmslFontStyle_Regular)
                {
                    NativeMethods.Xmsl_SelectFontFace(drawingData.Handle, ref selectedFontFace);
                    return;
                }
            }
        }

        /// <summary>
        /// Fills drawLocationsByInputPortIndex with one rectangle per shown input and sets
        /// localPreviewNumCol and localPreviewNumRow, which LocalPreview_CreateDrawingModules uses
        /// to size legends. It reads the XWindow and compositor sizes, so those parameters must
        /// already be set.
        /// </summary>
        private void LocalPreview_ComputeDrawLocations(EncoderLocalPreview localPreview)
        {
            var numTotalPorts = this.xmslPreviewData.VideoCaptures.Length;
            // Static PiP shows up to four inputs in a grid. More than two inputs give 2x2.
            // Otherwise two inputs are placed side by side when the window is wider than 1.5:1
            // (1920x1080 is about 1.78, giving 2 columns and 1 row), or stacked in one column when
            // it is not.
            if (localPreview.PreviewMode == EncoderLocalPreview.Mode.PipelineStaticPiP)
            {
                if (numTotalPorts > 2)
                {
                    localPreviewNumCol = 2;
                    localPreviewNumRow = 2;
                }
                else if ((double)this.xmslPreviewData.XWindow.Parameters.m_oWindowRect.m_oSize.m_uiWidth / (double)this.xmslPreviewData.XWindow.Parameters.m_oWindowRect.m_oSize.m_uiHeight > 1.5)
                {
                    localPreviewNumCol = 2;
                    localPreviewNumRow = 1;
                }
                else
                {
                    localPreviewNumCol = 1;
                    localPreviewNumRow = 2;
                }
                this.drawLocationsByInputPortIndex.Clear();
                // Only the first cols * rows captures get a cell, so any fifth or later input is
                // not shown.
                for (int i = 0; i < Math.Min(numTotalPorts, localPreviewNumCol * localPreviewNumRow); i++)
                {
                    var parameters = this.xmslPreviewData.VideoCaptures[i];
                    // The grid position comes from the capture's port index in row-major order.
                    // For example, port 3 in a 2x2 grid is row 1, column 1, which on a 1920x1080
                    // compositor spans 960,540 to 1920,1080. The dictionary key is the loop index
                    // i, not that port index.
                    var row = (int)parameters.Parameters.m_uiPortIndex / localPreviewNumCol;
                    var col = (int)parameters.Parameters.m_uiPortIndex % localPreviewNumCol;

                    var width = (int)this.xmslPreviewData.Compositor.Parameters.m_oFrameSize.m_uiWidth / localPreviewNumCol;
                    var height = (int)this.xmslPreviewData.Compositor.Parameters.m_oFrameSize.m_uiHeight / localPreviewNumRow;

                    this.drawLocationsByInputPortIndex[i] = new InputDrawLocation
                    {
                        VideoBounds = new Rectangle
                        {
                            Left = col * width,
                            Top = row * height,
                            Right = (col + 1) * width,
                            Bottom = (row + 1) * height
                        }
                    };
                }
            }
            else
            {
                // Every other mode shows a single input across the whole compositor frame, using
                // the mode's numeric value directly as the input index.
                var portIndex = (int)localPreview.PreviewMode;
                if (localPreview.PreviewMode == EncoderLocalPreview.Mode.PipelineCyclePiP)
                {
                    // Cycle mode advances a counter that persists between calls; with three
                    // captures, successive calls show inputs 0, 1, 2, 0 and so on.
                    portIndex = localPreviewCycleIndex++ % numTotalPorts;
                }
                localPreviewNumCol = 1;
                localPreviewNumRow = 1;
                this.drawLocationsByInputPortIndex.Clear();
                this.drawLocationsByInputPortIndex[portIndex] = new InputDrawLocation { VideoBounds = new Rectangle { Left = 0, Top = 0, Right = (int)this.xmslPreviewData.Compositor.Parameters.m_oFrameSize.m_uiWidth, Bottom = (int)this.xmslPreviewData.Compositor.Parameters.m_oFrameSize.m_uiHeight } };
            }
        }

        /// <summary>
        /// Redraws the preview's status text. For each cell it clears the cell and its legend, then
        /// writes either a message centred in the cell or a legend naming the input with its
        /// downstream streams and recordings. Afterwards it redraws the title and flushes the
        /// drawings. Nothing happens until the background drawing exists.
        /// </summary>
        private void LocalPreview_UpdateOverlay(Pipeline pipeline, EncoderLocalPreview localPreview)
        {
            if (this.xmslPreviewData.BackgroundDrawing.Handle == 0)
            {
                return;
            }

            // Copies the set of inputs that have a signal while holding inputSignalInfoAsyncLock,
            // so the drawing work below runs without the lock.
            var videoPresentPortIndices = new HashSet<int>();
            using (this.inputSignalInfoAsyncLock.Lock())
            {
                foreach (var entry in this.inputSignalInfoByPortIndex)
                {
                    if (entry.Value.IsVideoPresent)
                    {
                        videoPresentPortIndices.Add(entry.Value.InputPortIndex);
                    }
                }
            }

            foreach (var entry in this.drawLocationsByInputPortIndex)
            {
                // Clearing the cell on the background removes text left by the previous update
                // before the new message is drawn.
                LocalPreview_ClearSurfaceRegion(this.xmslPreviewData.BackgroundDrawing.Handle, entry.Value.VideoBounds);

                // The input's legend drawing, if there is one, is set to the cell's width;
                // LocalPreview_ConnectDrawingsToCompositor then sees changed parameters and
                // re-links it.
                var localPreviewBackgroundDrawing = this.xmslPreviewData.VideoDrawings.Where(d => d.VideoPortIndex == entry.Key).FirstOrDefault();
                if (localPreviewBackgroundDrawing != null)
                {
                    localPreviewBackgroundDrawing.Parameters.m_oFrameSize.m_uiWidth = NativeConverters.ToNative(entry.Value.VideoBounds).m_oSize.m_uiWidth;
                    var videoDrawingData = new Rectangle
                    {
                        Right = (int)localPreviewBackgroundDrawing.Parameters.m_oFrameSize.m_uiWidth,
                        Bottom = (int)localPreviewBackgroundDrawing.Parameters.m_oFrameSize.m_uiHeight
                    };
                    LocalPreview_ClearSurfaceRegion(localPreviewBackgroundDrawing.Handle, videoDrawingData);
                }

                // Messages number inputs from one, so key 0 shows "HDMI 1 - no signal".
                if (!videoPresentPortIndices.Contains(entry.Key)) // no signal present
                {
                    var message = $"HDMI {entry.Key + 1} - no signal";
                    LocalPreview_DrawCenteredText(entry.Value, message);
                }
                else
                {
                    // Finds the pipeline's capture module by port index; if none matches, this
                    // input gets only the cleared areas and no text.
                    var videoCapture = pipeline.Modules.FirstOrDefault(m => (m is VideoCapture) && ((VideoCapture)m).PortIndex == entry.Key) as VideoCapture;
                    if (videoCapture != null)
                    {
                        if (videoCapture.Settings.UserAction == UserAction.Start) // <- enabled as configured (not to be confused with pipeline module IsEnabled)
                        {
                            var sb = new StringBuilder("HDMI ");
                            sb.Append(videoCapture.PortIndex + 1);
                            // Stream and recording counts are added only for captures with an
                            // entry in xmslInstanceDataByModuleID. For example, two streamers and
                            // one recorder downstream of input 2 give "HDMI 2 (2 streams / 1
                            // recording)"; with neither, the legend is just "HDMI 2".
                            if (this.xmslInstanceDataByModuleID.ContainsKey(videoCapture.ModuleID))
                            {
                                // get downstream streamers and recorders
                                var terminalModules = new List<IModule>();
                                GetDownstreamTerminalModules(videoCapture, terminalModules);
                                var numStreamers = terminalModules.Count(m => Pipeline.IsAStreamerModule(m));
                                var numRecorders = terminalModules.Count(m => m is Recorder);
                                if (numStreamers > 0 || numRecorders > 0)
                                {
                                    sb.Append(" (");

                                    if (numStreamers == 1)
                                    {
                                        sb.Append("1 stream");
                                    }
                                    else if (numStreamers > 1)
                                    {
                                        sb.Append(numStreamers).Append(" streams");
                                    }

                                    if (numStreamers > 0 && numRecorders > 0)
                                    {
                                        sb.Append(" / ");
                                    }

                                    if (numRecorders == 1)
                                    {
                                        sb.Append("1 recording");
                                    }
                                    else if (numRecorders > 1)
                                    {
                                        sb.Append(numRecorders).Append(" recordings");
                                    }

                                    sb.Append(")");
                                }
                            }

                            LocalPreview_DrawLegendText(localPreviewBackgroundDrawing, sb.ToString());
                        }
                        else
                        {
                            // A capture that is not started shows its message centred in the cell
                            // when it has instance data, and in its legend otherwise.
                            var str = $"HDMI {entry.Key + 1} - capture off";
                            if (this.xmslInstanceDataByModuleID.ContainsKey(videoCapture.ModuleID))
                            {
                                LocalPreview_DrawCenteredText(entry.Value, str);
                            }
                            else
                            {
                                LocalPreview_DrawLegendText(localPreviewBackgroundDrawing, str);
                            }
                        }
                    }
                }
            }

            // The title strip is given the background's width and cleared on both the background
            // and the title drawing before being redrawn.
            this.xmslPreviewData.TitleDrawing.Parameters.m_oFrameSize.m_uiWidth = this.xmslPreviewData.BackgroundDrawing.Parameters.m_oFrameSize.m_uiWidth;

            var titleBounds = new Rectangle
            {
                Right = (int)this.xmslPreviewData.TitleDrawing.Parameters.m_oFrameSize.m_uiWidth,
                Bottom = (int)this.xmslPreviewData.TitleDrawing.Parameters.m_oFrameSize.m_uiHeight
            };
            LocalPreview_ClearSurfaceRegion(this.xmslPreviewData.BackgroundDrawing.Handle, titleBounds);
            LocalPreview_ClearSurfaceRegion(this.xmslPreviewData.TitleDrawing.Handle, titleBounds);

            var title = new StringBuilder(localPreview.Title);
            // The audio-source suffix is added only when the device has audio enabled and the
            // preview includes audio. A port that is neither the microphone nor an analog input is
            // named as HDMI, numbered from one.
            if (isAudioEnabledOnDevice && localPreview.IncludeAudio)
            {
                title.Append(" (Audio Source: ");
                if (this.lowLevelFrontEnd.MicrophoneInputPortIndex == localPreview.AudioInputPortIndex)
                {
                    title.Append("Microphone)");
                }
                else if (this.lowLevelFrontEnd.AnalogAudioInputPortIndices.Contains(localPreview.AudioInputPortIndex))
                {
                    title.Append("Line In " + (localPreview.AudioInputPortIndex - 3) + ")");
                }
                else // HDMI
                {
                    title.Append("HDMI " + (localPreview.AudioInputPortIndex+1) + ")");
                }
            }

            LocalPreview_DrawLegendText(this.xmslPreviewData.TitleDrawing, title.ToString());

            // Flushing runs after all drawing is done, so the background, each legend and the
            // title are each flushed once per update.
            NativeMethods.Xmsl_FlushDrawing(this.xmslPreviewData.BackgroundDrawing.Handle);
            foreach(var videoDrawingData in this.xmslPreviewData.VideoDrawings)
            { 
                 NativeMethods.Xmsl_FlushDrawing(videoDrawingData.Handle); 
            }
            NativeMethods.Xmsl_FlushDrawing(this.xmslPreviewData.TitleDrawing.Handle);
        }

        #endregion
    }
}
