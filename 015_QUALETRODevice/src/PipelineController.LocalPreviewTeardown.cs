/*
 * Draws overlays on the local preview, keeps its cached module state in line with native events,
 * and tears down its native modules and connections. The drawing helpers measure text through the
 * native library and size, pad and clamp rectangles inside a frame or video bounds before filling
 * them and drawing anti-aliased text. Start/stop and destruction events find the cached capture
 * entry by native handle and update its flags. Each destroy helper zeroes the cached handle and
 * clears its connection flags whatever the native return code, logs the outcome and returns a
 * result. The capture release helpers only disconnect captures that belong to the current
 * functional pipeline, and destroy captures that only the preview owns.
 */
using System;
using System.Linq;
using System.Timers;
using System.Runtime.InteropServices;
using System.Collections.Generic;

using Utilities.Device;

using QUALETRO.Device.Remoting;
using QUALETRO.Device.Remoting.Utils;

using Size = QUALETRO.Types.Size;
using Pipeline = QUALETRO.Types.Pipeline;
using UserAction = QUALETRO.Types.UserAction;
using LowLevelResult = QUALETRO.Types.LowLevelResult;
using ResultValue = QUALETRO.Types.ResultValue;

namespace QUALETRO.Device
{    
    internal partial class PipelineController
    {
        #region "Nested Types"        
        /// <summary>
        /// Describes one video input: whether video and audio are present with their formats,
        /// whether it is started, and its stream and recording description lists.
        /// </summary>
        internal class VideoInputInfo
        {
            public bool IsVideoPresent { get; set; }
            public QUALETRO.Types.VideoMode VideoMode { get; set; }

            public bool IsAudioPresent { get; set; }
            public QUALETRO.Types.AudioParameters AudioParameters { get; set; }

            /// <summary>
            /// Only a flag here; nothing in these members sets it.
            /// </summary>
            public bool IsStarted { get; set; }
                                    
            /// <summary>
            /// Both lists start as null until assigned, since the auto-property has no initializer.
            /// </summary>
            public List<string> StreamDescriptions { get; set; }
            public List<string> RecordingDescriptions { get; set; }
        }


        /// <summary>
        /// Records one native connection: the source handle, the destination handle and the
        /// destination input index it was made on.
        /// </summary>
        private class XConnectionData
        {
            /// <summary>
            /// Identifies the pipeline module that owns the source handle, so the connection can be
            /// traced back to it.
            /// </summary>
            public Guid SourcePipelineModuleID { get; set; }

            public ulong SourceHandle { get; set; }
            public ulong DestinationHandle { get; set; }
            /// <summary>
            /// The input slot on the destination module, the same kind of index passed to
            /// Xmsl_DisconnectModule below.
            /// </summary>
            public uint DestinationInputIndex { get; set; }

            public bool OptimalEncoderPipeline { get; set; }
        }


        private partial class XmslModuleData
        {
            /// <summary>
            /// Native handle of the module's instance. GetPipelineModuleFromXmslHandle and the
            /// capture release helpers compare this value against preview handles.
            /// </summary>
            public ulong Handle { get; set; }

            /// <summary>
            /// Tell which media kinds the module takes in; the matching format members below
            /// describe them.
            /// </summary>
            public bool ExpectsAudio { get; set; }
            public bool ExpectsVideo { get; set; }

            public Size FrameSize { get; set; }
            public QUALETRO.Types.PixelFormat PixelFormat { get; set; }
            public QUALETRO.Types.AudioParameters AudioParameters { get; set; }
        }
        #endregion
        

        #region LocalPreview
        /// <summary>
        /// Clears a rectangle of a drawing surface to fully transparent by filling it with a solid
        /// pixel whose alpha and colour channels are all zero.
        /// </summary>
        private void LocalPreview_ClearSurfaceRegion(UInt64 handle, QUALETRO.Types.Rectangle bounds)
        {
            // A zero handle stands for a module that does not exist, so nothing is drawn.
            if (handle == 0) return;

            NativeMethods.Xmsl_Rect xmslBounds = NativeConverters.ToNative(bounds);
            NativeMethods.Xmsl_ArgbPixel transparent;

            // unpacking macro Xmsl_AsArgb(m_uiSolidColor) from XmslTypes.h
            // result is little endian raw image 0xAARRGGBB (uint32)
            transparent.Alpha = 0x00;
            transparent.Red = 0x00;
            transparent.Green = 0x00;
            transparent.Blue = 0x00;

            // The fill replaces the region's pixels, so with alpha 0 the area becomes see-through
            // in the composed preview.
            NativeMethods.Xmsl_DrawSolidRectangle(handle, ref xmslBounds, ref transparent);
        }


        /// <summary>
        /// Draws a legend tile in the lower-left of a drawing frame and then shrinks the frame
        /// width to the width the legend needs.
        /// </summary>
        private void LocalPreview_DrawLegendText(
            PipelineController.XmslPreviewData.DrawingData drawingData,
            string text)
        {
            // A missing drawing or blank text draws nothing and leaves the frame size unchanged.
            if (drawingData == null || string.IsNullOrWhiteSpace(text)) return;

            NativeMethods.Xmsl_Size outFrameSize = drawingData.Parameters.m_oFrameSize;

            uint maxTextHeight;
            // Text may take at most 70% of the frame height, using integer maths: a 100 pixel high
            // frame gives 70.
            maxTextHeight = outFrameSize.m_uiHeight * 7u / 10u;

            NativeMethods.Xmsl_Size textSize = new NativeMethods.Xmsl_Size();
            NativeMethods.Xmsl_Pos textOffset = new NativeMethods.Xmsl_Pos();
            NativeMethods.Xmsl_Pos stringOffset = new NativeMethods.Xmsl_Pos();

            // The native call reports the rendered size and the offsets for the text; everything
            // below runs only if it returns Ok.
            if (NativeMethods.Xmsl_GetTextSize(drawingData.Handle, text, maxTextHeight,
                                 ref textSize, ref textOffset, ref stringOffset) == QUALETRO.Types.LowLevelReturnCode.Ok)
            {

                // Both paddings come from the height left over after the text. Example: frame
                // 400x100, text 200x40 gives (100-40)/4 = 15 top/bottom and (100-40-30)/2 = 15
                // left/right.
                uint paddingTopBottom = (outFrameSize.m_uiHeight - textSize.m_uiHeight) / 4u;
                uint paddingLeftRight = (outFrameSize.m_uiHeight - textSize.m_uiHeight - paddingTopBottom * 2u) / 2u;

                NativeMethods.Xmsl_Rect tileRect = new NativeMethods.Xmsl_Rect();

                // The tile is the text box clipped to the frame, so with the example it is 200x40.
                tileRect.m_oSize.m_uiWidth = Math.Min(outFrameSize.m_uiWidth,
                                                      textSize.m_uiWidth);

                tileRect.m_oSize.m_uiHeight = Math.Min(outFrameSize.m_uiHeight,
                                                       textSize.m_uiHeight);

                // Places the tile's bottom two paddings above the frame bottom, clamped at 0:
                // 100-15-15-40 = 30.
                tileRect.m_oPos.m_iY = Math.Max(0,
                    (int) (outFrameSize.m_uiHeight - 
                           paddingTopBottom - 
                           paddingLeftRight - 
                           textSize.m_uiHeight));
                		
                // The horizontal padding is also the tile's left inset, 15 in the example.
                tileRect.m_oPos.m_iX = (int) paddingLeftRight;


                // The background rectangle grows the tile by the horizontal padding on every side,
                // clipped to the frame.
                NativeMethods.Xmsl_Rect textRect = new NativeMethods.Xmsl_Rect();

                // Example: width min(400, 200+30) = 230, height min(100, 40+30) = 70.
                textRect.m_oSize.m_uiWidth = Math.Min(
                    outFrameSize.m_uiWidth,
                    tileRect.m_oSize.m_uiWidth + paddingLeftRight * 2u);

                textRect.m_oSize.m_uiHeight = Math.Min(
                    outFrameSize.m_uiHeight,
                    tileRect.m_oSize.m_uiHeight + paddingLeftRight * 2u);

                // Moving back by the padding gives x = max(0, 0) = 0 and y = max(0, 15) = 15 in
                // the example.
                textRect.m_oPos.m_iX = Math.Max(
                    0,
                    tileRect.m_oPos.m_iX - (int) paddingLeftRight);

                textRect.m_oPos.m_iY = Math.Max(
                    0,
                    tileRect.m_oPos.m_iY - (int) paddingLeftRight);

                
                // Clears the background rectangle first, so earlier legend pixels do not show
                // through the semi-transparent fills that follow.
                NativeMethods.Xmsl_ArgbPixel transparent = new NativeMethods.Xmsl_ArgbPixel(); // #000000
                transparent.Alpha = 0x00;
                transparent.Red = 0x00;
                transparent.Green = 0x00;
                transparent.Blue = 0x00;

                NativeMethods.Xmsl_DrawSolidRectangle(drawingData.Handle, ref textRect, ref transparent);

                // Fills the same rectangle again with the tile colour held on the controller.
                NativeMethods.Xmsl_DrawSolidRectangle(drawingData.Handle, ref textRect, ref foregroundTileColor);

                // The border colour is opaque black and the fill colour below is black at alpha
                // 0x7f, about half transparent.
                NativeMethods.Xmsl_ArgbPixel roundedRectBorder = new NativeMethods.Xmsl_ArgbPixel();

                roundedRectBorder.Alpha = 0xff;
                roundedRectBorder.Red = 0;
                roundedRectBorder.Green = 0;
                roundedRectBorder.Blue = 0;

                NativeMethods.Xmsl_ArgbPixel roundedRectColor = new NativeMethods.Xmsl_ArgbPixel();

                roundedRectColor.Alpha = 0x7f;
                roundedRectColor.Red = 0;
                roundedRectColor.Green = 0;
                roundedRectColor.Blue = 0;

                // This is drawn over the same textRect as the tile, before the text, so it stays under it.
                NativeMethods.Xmsl_DrawSolidRectangleEx(drawingData.Handle, ref textRect, ref roundedRectColor, ref roundedRectBorder);

                // The text origin is the tile corner plus the offset the measurement returned,
                // clamped to non-negative coordinates.
                NativeMethods.Xmsl_Pos textScreenPos = new NativeMethods.Xmsl_Pos();
                textScreenPos.m_iX = Math.Max(0, tileRect.m_oPos.m_iX + textOffset.m_iX);
                textScreenPos.m_iY = Math.Max(0, tileRect.m_oPos.m_iY + textOffset.m_iY);

                // The text uses the same maximum height as the measurement, and tileRect acts as a
                // mask so glyphs outside the tile are not drawn.
                NativeMethods.Xmsl_DrawText(drawingData.Handle, // outDataHandle
                              text,
                              maxTextHeight,
                              ref textScreenPos, // inScreenPos
                              ref foregroundTextColor,
                              ref tileRect, // inScreenMask
                              true // inAntiAliasing
                              );



                // Narrows the stored frame width to both paddings on each side plus the text
                // width. Example: 15*2 + 15*2 + 200 = 260 < 400, so the width becomes 260; a frame
                // that is already narrow enough keeps its width.
                if (drawingData.Parameters.m_oFrameSize.m_uiWidth > 
                        (paddingLeftRight * 2u + paddingTopBottom * 2u + textSize.m_uiWidth))
                {
                    drawingData.Parameters.m_oFrameSize.m_uiWidth = 
                        paddingLeftRight * 2u + paddingTopBottom * 2u + textSize.m_uiWidth;
                }
            }
        }


        /// <summary>
        /// Draws text centred in an input's video bounds on the background drawing module, on a
        /// padded tile, choosing the largest line height whose width fits.
        /// </summary>
        private void LocalPreview_DrawCenteredText(
            PipelineController.InputDrawLocation drawLocation,
            string text)
        {
            var bounds = drawLocation.VideoBounds;

            var videoSize = bounds.GetSize();

            // keep text size limited to inside of video bounds
            var maxTextSize = new QUALETRO.Types.Size
            {
                Width = videoSize.Width * 9 / 10,
                Height = videoSize.Height 
            };

            // The padding is 1/30 of each side. Example: 1920x1080 bounds give a text limit of
            // 1728x1080 and padding of 64x36.
            var padding = new QUALETRO.Types.Size
            {
                Width = videoSize.Width / 30,
                Height = videoSize.Height / 30
            };


            // The search starts at a fifth of the allowed height, 216 for a 1080 high video.
            uint lineHeightMax = (uint)(maxTextSize.Height / 5);

            NativeMethods.Xmsl_Size lineSize = new NativeMethods.Xmsl_Size();

            NativeMethods.Xmsl_Pos lineOffset = new NativeMethods.Xmsl_Pos();
            NativeMethods.Xmsl_Pos stringOffset = new NativeMethods.Xmsl_Pos();

            // Zero means no height fits yet; it also decides later whether anything is drawn.
            uint optimalInfoLineHeight = 0;
            uint infoLineHeight = lineHeightMax;
            // Tries heights from the maximum downwards: 216, 215, and so on down to 11, because
            // the loop stops once the decremented value reaches 10.
            do 
            {
                NativeMethods.Xmsl_GetTextSize(
                    xmslPreviewData.BackgroundDrawing.Handle, 
                    text, 
                    infoLineHeight,
                    ref lineSize, 
                    ref lineOffset,
                    ref stringOffset);

                // Only the measured width is checked; a fit at this height is recorded.
                if (lineSize.m_uiWidth <= maxTextSize.Width)
                {
                    optimalInfoLineHeight = infoLineHeight;
                }

                // Stops at the first fitting height. lineSize therefore still holds the
                // measurement for that height when it is used below.
                if (optimalInfoLineHeight > 0) break;

            } while (--infoLineHeight > 10); 

            // do not print anything if the info line
            // can be very small or overlapping
            if (optimalInfoLineHeight > 0)
            {
                // The whole video bounds in native form, used both to clamp the tile and as the
                // text mask.
                var background = NativeConverters.ToNative(bounds);
                                
                NativeMethods.Xmsl_Pos linePos = new NativeMethods.Xmsl_Pos();
                // Centres the measured line in the bounds. Example: a 1000x100 line in 1920x1080
                // at the origin starts at x = 460, y = 490.
                linePos.m_iY = bounds.Top + (videoSize.Height - (int)lineSize.m_uiHeight) / 2;
                linePos.m_iX = bounds.Left + (videoSize.Width - (int)lineSize.m_uiWidth) / 2;

                // The tile is the line box grown by the padding on every side: with the example, x
                // 396, y 454, size 1128x172.
                NativeMethods.Xmsl_Rect roundedRect = new NativeMethods.Xmsl_Rect();
                roundedRect.m_oPos = linePos;
                roundedRect.m_oSize = lineSize;
                roundedRect.m_oPos.m_iX -= padding.Width;
                roundedRect.m_oPos.m_iY -= padding.Height;
                roundedRect.m_oSize.m_uiWidth += (UInt32)(2 * padding.Width);
                roundedRect.m_oSize.m_uiHeight += (UInt32)(2 * padding.Height);
                // Clamps the tile's corner to the range from the bounds' start to their far edge
                // on each axis.
                roundedRect.m_oPos.m_iX = Math.Min(Math.Max(roundedRect.m_oPos.m_iX, background.m_oPos.m_iX), background.m_oPos.m_iX + (int)background.m_oSize.m_uiWidth);
                roundedRect.m_oPos.m_iY = Math.Min(Math.Max(roundedRect.m_oPos.m_iY, background.m_oPos.m_iY), background.m_oPos.m_iY + (int)background.m_oSize.m_uiHeight);
                // Caps the tile size at the bounds size; the corner clamp and this cap are applied
                // separately.
                roundedRect.m_oSize.m_uiWidth = Math.Min(roundedRect.m_oSize.m_uiWidth, background.m_oSize.m_uiWidth);
                roundedRect.m_oSize.m_uiHeight = Math.Min(roundedRect.m_oSize.m_uiHeight, background.m_oSize.m_uiHeight);
                // The tile is filled with the background tile colour held on the controller,
                // before the text is drawn over it.
                NativeMethods.Xmsl_DrawSolidRectangle(xmslPreviewData.BackgroundDrawing.Handle, ref roundedRect, ref backgroundTileColor);

                // The measured offset is added only after the tile is placed, so the tile stays
                // centred on the line box while the glyphs land where the library expects.
                linePos.m_iX += lineOffset.m_iX;
                linePos.m_iY += lineOffset.m_iY;

                // Draws at the height found by the search, masked to the full video bounds.
                NativeMethods.Xmsl_DrawText(
                    xmslPreviewData.BackgroundDrawing.Handle,
                    text,
                    optimalInfoLineHeight,
                    ref linePos,
                    ref backgroundTextColor,
                    ref background,
                    true);
            }
        }
        #endregion


        /// <summary>
        /// Finds the pipeline module whose native instance has the given handle, or null if no
        /// instance has it or the pipeline lacks that module ID.
        /// </summary>
        private QUALETRO.Types.IModule GetPipelineModuleFromXmslHandle(UInt64 handle, Pipeline pipeline)
        {
            QUALETRO.Types.IModule result = null;

            // A linear scan over the instance map, stopping at the first entry with a matching
            // handle.
            foreach (var kvp in xmslInstanceDataByModuleID)
            {
                if (kvp.Value.Handle == handle)
                {
                    var moduleID = kvp.Key;
                    // The module is looked up in the given pipeline, not in the current functional
                    // one.
                    result = pipeline.Modules.FirstOrDefault(m => m.ModuleID == moduleID);
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Records in the preview cache whether the capture with this handle was started or
        /// stopped.
        /// </summary>
        private void LocalPreview_UpdateCacheWithStartState(UInt64 handle, UserAction userAction)
        {
            foreach (var xmslVideoCapture in xmslPreviewData.VideoCaptures)
            {
                if (xmslVideoCapture.Handle == handle)
                {
                    // Only UserAction.Start sets the flag; any other action clears it.
                    xmslVideoCapture.IsStarted = userAction == UserAction.Start;
                    return;
                }
            }

            // The audio capture is checked only when no video capture matched, since a match
            // returns above.
            if (xmslPreviewData.AudioCapture.Handle == handle)
            {
                xmslPreviewData.AudioCapture.IsStarted = userAction == UserAction.Start;
            }
        }
        

        /// <summary>
        /// Resets the cached capture entry whose native module was destroyed elsewhere, so later
        /// steps see it as absent.
        /// </summary>
        private void LocalPreview_UpdateCacheWithModuleDestruction(UInt64 handle)
        {
            foreach (var xmslVideocapture in xmslPreviewData.VideoCaptures)
            {
                if (xmslVideocapture.Handle == handle)
                {
                    // A zero handle marks the slot as free; the flags are cleared with it.
                    xmslVideocapture.Handle = 0;
                    xmslVideocapture.IsConnectedToCompositor = false;
                    xmslVideocapture.IsStarted = false;
                    // The pixel format goes back to ARGB 8 for the next module created in this
                    // slot.
                    xmslVideocapture.Parameters.m_oPixFmt = NativeMethods.Xmsl_PixelFormat.XmslPixFmt_ARGB_8;
                    return;
                }
            }

            if (xmslPreviewData.AudioCapture.Handle == handle)
            {
                xmslPreviewData.AudioCapture.Handle = 0;
                xmslPreviewData.AudioCapture.IsConnectedToPlayback = false;
                xmslPreviewData.AudioCapture.IsStarted = false;
                // The audio format goes back to 16 bit stereo at 48000 Hz.
                xmslPreviewData.AudioCapture.Parameters.m_eFormat = NativeMethods.Xmsl_AudioFormat.XmslAudioFormat_16BitStereo48000Hz;
            }
        }


        /// <summary>
        /// Destroys the preview's audio playback module and marks the audio capture as no longer
        /// connected to it.
        /// </summary>
        private QUALETRO.Types.Result LocalPreview_DestroyAudioPlayback()
        {
            // When audio is disabled on the device this reports OperationFailed and touches no
            // state.
            if (isAudioEnabledOnDevice == false) return new QUALETRO.Types.Result(
                value: QUALETRO.Types.ResultValue.OperationFailed,
                source: "LocalPreview_DestroyAudioPlayback",
                details: "Audio is disabled across device");

            // No playback module leaves nothing to do.
            if (xmslPreviewData.AudioPlayback.Handle == 0) return new QUALETRO.Types.Result(
                value: QUALETRO.Types.ResultValue.SuccessNoChange, 
                source: "LocalPreview_DestroyAudioPlayback");            

            // The handle is copied first so it can still be logged after the cached value is
            // zeroed.
            UInt64 moduleHandle = xmslPreviewData.AudioPlayback.Handle;
            QUALETRO.Types.LowLevelReturnCode returnCode = NativeMethods.Xmsl_DestroyModule(moduleHandle);

            // The cache is cleared even when the native destroy fails, so a later call will not
            // try the same handle again.
            xmslPreviewData.AudioPlayback.Handle = 0;
            xmslPreviewData.AudioCapture.IsConnectedToPlayback = false;

            string resultText;

            if (returnCode == QUALETRO.Types.LowLevelReturnCode.Ok)
            {
                resultText = String.Format(
                    "Xmsl_DestroyModule of Local Preview DisplayPort playback module {0} succeeded",
                    moduleHandle);

                Log.Debug(resultText);
            }
            else
            {
                resultText = String.Format(
                    "Xmsl_DestroyModule of Local Preview DisplayPort playback module {0} failed with return code {1}",
                    moduleHandle, returnCode);

                Log.Error(resultText);
            }

            // The result carries the native return code, so a failure here is reported as one.
            return new LowLevelResult(returnCode, "LocalPreview_DestroyAudioPlayback", resultText);
        }


        /// <summary>
        /// Destroys the background, title and per-input legend drawing modules that no longer match
        /// the requested preview, and returns the combined result.
        /// </summary>
        private QUALETRO.Types.AggregateResult LocalPreview_DestroyDrawingModules(
            NativeMethods.Xmsl_Size screenSize,
            QUALETRO.Types.EncoderLocalPreview localPreview,
            bool destroyAll)
        {
            List<QUALETRO.Types.Result> results = new List<QUALETRO.Types.Result>();

            // When no drawing module exists at all, the result is SuccessNoChange with nothing
            // destroyed.
            if (xmslPreviewData.BackgroundDrawing.Handle == 0)
            {
                if (xmslPreviewData.VideoDrawings.All(i => i.Handle == 0) &&
                    xmslPreviewData.TitleDrawing.Handle == 0)
                {
                    return new QUALETRO.Types.AggregateResult(
                        value: QUALETRO.Types.ResultValue.SuccessNoChange,
                        source: "LocalPreview_DestroyDrawingModules");
                }
            }
            
            
            #region Local Preview background
            // The background is rebuilt when its frame size no longer matches the screen size or
            // when everything is to be destroyed.
            if (xmslPreviewData.BackgroundDrawing.Handle != 0 &&
                (xmslPreviewData.BackgroundDrawing.Parameters.m_oFrameSize != screenSize || destroyAll == true))
            {
                UInt64 moduleHandle = xmslPreviewData.BackgroundDrawing.Handle;
                QUALETRO.Types.LowLevelReturnCode returnCode = NativeMethods.Xmsl_DestroyModule(moduleHandle);

                xmslPreviewData.BackgroundDrawing.Handle = 0;
                xmslPreviewData.BackgroundDrawing.IsConnectedToCompositor = false;

                string resultText;

                if (returnCode == QUALETRO.Types.LowLevelReturnCode.Ok)
                {
                    resultText = String.Format(
                        "Xmsl_DestroyModule of Local Preview Drawing module {0} succeeded",
                        moduleHandle);

                    Log.Debug(resultText);
                }
                else
                {
                    resultText = String.Format(
                        "Xmsl_DestroyModule of Local Preview Drawing module {0} failed with return code {1}",
                        moduleHandle, returnCode);

                    Log.Error(resultText);
                }

                // Once the background is gone, the title and legend drawings are destroyed too,
                // even if their own settings did not change.
                destroyAll = true;
                results.Add(new LowLevelResult(returnCode, "LocalPreview_DestroyDrawingModules", resultText));
            }
            #endregion


            #region Local Preview Video Title

            // The title is compared with the settings kept from the last apply
            // (localPreviewPassedToApply); a changed position or destroyAll removes it.
            if (xmslPreviewData.TitleDrawing.Handle != 0 &&
               (localPreview.TitlePosition != localPreviewPassedToApply.TitlePosition || destroyAll == true))
            {
                UInt64 moduleHandle = xmslPreviewData.TitleDrawing.Handle;
                QUALETRO.Types.LowLevelReturnCode returnCode = NativeMethods.Xmsl_DestroyModule(moduleHandle);

                xmslPreviewData.TitleDrawing.Handle = 0;
                xmslPreviewData.TitleDrawing.IsConnectedToCompositor = false;

                string resultText;

                if (returnCode == QUALETRO.Types.LowLevelReturnCode.Ok)
                {
                    resultText = String.Format(
                        "Xmsl_DestroyModule of Local Preview Drawing module {0} succeeded",
                        moduleHandle);

                    Log.Debug(resultText);
                }
                else
                {
                    resultText = String.Format(
                        "Xmsl_DestroyModule of Local Preview Drawing module {0} failed with return code {1}",
                        moduleHandle, returnCode);

                    Log.Error(resultText);
                }

                results.Add(new LowLevelResult(returnCode, "LocalPreview_DestroyDrawingModules", resultText));
            }
            #endregion


            #region Local Preview Video Legend

            // Each legend drawing goes when the legend position or preview mode changed, when
            // destroyAll is set, or always in Custom mode.
            foreach (var captureDrawing in xmslPreviewData.VideoDrawings)
            {
                if (captureDrawing.Handle != 0)
                {
                    if ((localPreview.VideoInputLegendPosition != localPreviewPassedToApply.VideoInputLegendPosition) ||
                        (destroyAll == true) ||
                        (localPreview.PreviewMode != localPreviewPassedToApply.PreviewMode) ||
                        (localPreview.PreviewMode == QUALETRO.Types.EncoderLocalPreview.Mode.Custom))
                    {
                        UInt64 moduleHandle = captureDrawing.Handle;
                        QUALETRO.Types.LowLevelReturnCode returnCode =
                            NativeMethods.Xmsl_DestroyModule(moduleHandle);

                        // As for the other modules, the handle is zeroed and the compositor flag
                        // cleared whatever the native return code.
                        captureDrawing.Handle = 0;
                        captureDrawing.IsConnectedToCompositor = false;

                        string resultText;

                        if (returnCode == QUALETRO.Types.LowLevelReturnCode.Ok)
                        {
                            resultText = String.Format(
                                "Xmsl_DestroyModule of Local Preview Drawing module {0} succeeded",
                                moduleHandle);

                            Log.Debug(resultText);
                        }
                        else
                        {
                            resultText = String.Format(
                                "Xmsl_DestroyModule of Local Preview Drawing module {0} failed with return code {1}",
                                moduleHandle, returnCode);

                            Log.Error(resultText);
                        }

                        results.Add(
                            new LowLevelResult(returnCode, "LocalPreview_DestroyDrawingModules", resultText));
                    }
                }
            }
            #endregion


            // When every recorded step succeeded, the details are collapsed into a single Success
            // result.
            if (QUALETRO.Types.AggregateResult.AreAllSuccess(results))
            {
                return new QUALETRO.Types.AggregateResult(QUALETRO.Types.ResultValue.Success, "LocalPreview_DestroyDrawingModules");
            }

            // Otherwise the individual results, failures included, are returned together.
            return new QUALETRO.Types.AggregateResult(results);
        }


        /// <summary>
        /// Destroys the preview's X window module and marks the compositor as no longer connected
        /// to a window.
        /// </summary>
        private QUALETRO.Types.Result LocalPreview_DestroyXWindow()
        {
            if (xmslPreviewData.XWindow.Handle == 0) return new QUALETRO.Types.Result(
                source: "LocalPreview_DestroyXWindow",
                value: QUALETRO.Types.ResultValue.SuccessNoChange);

            UInt64 moduleHandle = xmslPreviewData.XWindow.Handle;
            QUALETRO.Types.LowLevelReturnCode returnCode = NativeMethods.Xmsl_DestroyModule(moduleHandle);

            xmslPreviewData.XWindow.Handle = 0;
            // The connection flag is kept on the compositor's entry, so it is cleared there.
            xmslPreviewData.Compositor.IsConnectedToXWindow = false;

            string resultText;

            if (returnCode == QUALETRO.Types.LowLevelReturnCode.Ok)
            {
                resultText = String.Format(
                    "Xmsl_DestroyModule of Local Preview XWindow module {0} succeeded",
                    moduleHandle);

                Log.Debug(resultText);
            }
            else
            {
                resultText = String.Format(
                    "Xmsl_DestroyModule of Local Preview XWindow module {0} failed with return code {1}",
                    moduleHandle, returnCode);

                Log.Error(resultText);
            }

            return new LowLevelResult(returnCode, "LocalPreview_DestroyXWindow", resultText);
        }      


        /// <summary>
        /// Destroys the preview compositor and marks every video capture as disconnected from it.
        /// </summary>
        private QUALETRO.Types.Result LocalPreview_DestroyCompositor()
        {
            if (xmslPreviewData.Compositor.Handle == 0) return new QUALETRO.Types.Result(
                value: ResultValue.SuccessNoChange, 
                source: "LocalPreview_DestroyCompositor");

            UInt64 moduleHandle = xmslPreviewData.Compositor.Handle;
            QUALETRO.Types.LowLevelReturnCode returnCode = NativeMethods.Xmsl_DestroyModule(moduleHandle);

            xmslPreviewData.Compositor.Handle = 0;

            // The captures are only marked disconnected here; their native modules are left alone.
            foreach (var videoCapture in xmslPreviewData.VideoCaptures)
            {
                videoCapture.IsConnectedToCompositor = false;
            }

            string resultText;

            if (returnCode == QUALETRO.Types.LowLevelReturnCode.Ok)
            {
                resultText = String.Format(
                    "Xmsl_DestroyModule of Local Preview compositor {0} succeeded",
                    moduleHandle);

                Log.Debug(resultText);
            }
            else
            {
                resultText = String.Format(
                    "Xmsl_DestroyModule of Local Preview compositor {0} failed with return code {1}",
                    moduleHandle, returnCode);

                Log.Error(resultText);
            }

            return new LowLevelResult(returnCode, "LocalPreview_DestroyCompositor", resultText);
        }


        /// <summary>
        /// Releases the preview's audio capture: a capture shared with the functional pipeline is
        /// only disconnected from playback, and one owned only by the preview is destroyed.
        /// </summary>
        private QUALETRO.Types.Result LocalPreview_ReleaseAudioCapture()
        {
            // Disabled audio reports OperationFailed and leaves the cache as it is.
            if (isAudioEnabledOnDevice == false) return new QUALETRO.Types.Result(
                value: QUALETRO.Types.ResultValue.OperationFailed,
                source: "LocalPreview_ReleaseAudioCapture",
                details: "Audio is disabled across device");

            // First, attempt to find Pipeline module that has the same port index 
            // as the audio capture used here

            var result = new QUALETRO.Types.Result(
                value: QUALETRO.Types.ResultValue.SuccessNoChange, 
                source: "LocalPreview_ReleaseAudioCapture");

            // Stays empty unless a pipeline module with the same port index is found.
            var pipelineAudioCaptureModuleID = Guid.Empty;

            // Ports below the device's video input count are matched only against AudioCapture
            // modules by PortIndex.
            if (xmslPreviewData.AudioCapture.Parameters.m_uiPortIndex < 
                lowLevelFrontEnd.DeviceInformation.m_uiVinCount)
            {
                var pipelineAudioCapture = currentFunctionalPipeline.Modules.FirstOrDefault(m =>
                {
                    var audioCapture = (m as QUALETRO.Types.AudioCapture);

                    if (audioCapture == null) return false;

                    return (audioCapture.PortIndex == 
                        (int) xmslPreviewData.AudioCapture.Parameters.m_uiPortIndex);

                }) as QUALETRO.Types.AudioCapture;
                                    
                if (pipelineAudioCapture != null)
                {
                    pipelineAudioCaptureModuleID = pipelineAudioCapture.ModuleID;
                }
            }
            else
            {
                // Higher port indexes are matched against any capture module through the
                // pipeline's port index helper.
                var pipelineAudioCapture = currentFunctionalPipeline.Modules.FirstOrDefault(m =>
                {
                    return QUALETRO.Types.Pipeline.IsACaptureModule(m) &&
                        (QUALETRO.Types.Pipeline.GetCapturePortIndex(m) == 
                        (int) xmslPreviewData.AudioCapture.Parameters.m_uiPortIndex);
                });

                if (pipelineAudioCapture != null)
                {
                    pipelineAudioCaptureModuleID = pipelineAudioCapture.ModuleID;
                }
            }

            // Set only when the matched module also has a native instance, which means the
            // pipeline owns the native capture.
            bool pipelineModuleFound = false;

            if (pipelineAudioCaptureModuleID != Guid.Empty)
            {
                XmslModuleData xmslModuleData;

                // The native instance is looked up by the pipeline module's ID.
                if (xmslInstanceDataByModuleID.TryGetValue(pipelineAudioCaptureModuleID, out xmslModuleData))
                {
                    pipelineModuleFound = true;

                    UInt64 xmslAudioPlaybackHandle = xmslPreviewData.AudioPlayback.Handle;

                    // Second, disconnect audio capture from audio playback
                    if ((xmslAudioPlaybackHandle != 0) && 
                        (xmslModuleData.Handle == xmslPreviewData.AudioCapture.Handle))
                    {
                        // Disconnects the capture from the playback module's input 0. The module
                        // itself is kept because the pipeline still uses it.
                        QUALETRO.Types.LowLevelReturnCode returnCode =
                            NativeMethods.Xmsl_DisconnectModule(xmslModuleData.Handle,
                                                                xmslPreviewData.AudioPlayback.Handle,
                                                                0);

                        string resultText;

                        if (returnCode == QUALETRO.Types.LowLevelReturnCode.Ok)
                        {
                            // The cache is cleared only on success; after a failed disconnect the
                            // cached handle and flags stay as they were.
                            xmslPreviewData.AudioCapture.Handle = 0;
                            xmslPreviewData.AudioCapture.IsStarted = false; // for safety, although not relevant here
                            xmslPreviewData.AudioCapture.IsConnectedToPlayback = false;

                            resultText = String.Format(
                                "Disconnected Local Preview feature's audio playback {0} from " +
                                "Pipeline audio capture #{1} {2}.",
                                xmslAudioPlaybackHandle,
                                pipelineAudioCaptureModuleID,
                                xmslModuleData.Handle);

                            Log.Debug(resultText);
                        }
                        else
                        {
                            resultText = String.Format(
                                "Disconnection of Local Preview feature's audio playback {0} from " +
                                "Pipeline audio capture #{1} {2} failed with return code {3}.",
                                xmslAudioPlaybackHandle,
                                pipelineAudioCaptureModuleID,
                                xmslModuleData.Handle,
                                returnCode);

                            Log.Error(resultText);
                        }

                        // The result carries the disconnect's return code and the logged message.
                        result = new QUALETRO.Types.LowLevelResult(
                            returnCode: returnCode,
                            source: "LocalPreview_ReleaseAudioCapture",
                            details: resultText);
                    }
                    else
                    {
                        // With no playback, or a different handle, there is nothing to disconnect.
                        // The cache is still cleared, and nothing was changed.
                        xmslPreviewData.AudioCapture.Handle = 0;
                        xmslPreviewData.AudioCapture.IsStarted = false; // for safety, although not relevant here
                        xmslPreviewData.AudioCapture.IsConnectedToPlayback = false;

                        var resultText = String.Format(
                            "DisplayPort audio playback module doesn't exist - nothing to disconnect");

                        Log.Debug(resultText);

                        result = new QUALETRO.Types.Result(
                            value: QUALETRO.Types.ResultValue.SuccessNoChange,
                            source: "LocalPreview_ReleaseAudioCapture",
                            details: resultText);
                    }
                }
                else
                {
                    // The module exists in the pipeline but has no native instance.
                    // pipelineModuleFound stays false, so the destroy below can still run and
                    // replace this result.
                    var resultText = String.Format("Pipeline audio capture #{0} not used by the public pipeline",
                        pipelineAudioCaptureModuleID);

                    Log.Debug(resultText);

                    result = new QUALETRO.Types.Result(
                        value: QUALETRO.Types.ResultValue.SuccessNoChange,
                        source: "LocalPreview_ReleaseAudioCapture",
                        details: resultText);
                }
            }

            // Reached when no pipeline module matched the port, or the match had no native
            // instance. In both cases the preview owns any remaining handle. If there is no
            // handle, the initial no-change result is returned.
            if (pipelineModuleFound == false)
            {
                // module that was passed to us doesn't exists on pipeline - release its native instance
                if (xmslPreviewData.AudioCapture.Handle != 0)
                {
                    // The preview owns this capture alone, so it is destroyed rather than
                    // disconnected.
                    QUALETRO.Types.LowLevelReturnCode returnCode =
                        NativeMethods.Xmsl_DestroyModule(xmslPreviewData.AudioCapture.Handle);

                    // Read after the destroy call but before zeroing, so the log shows the
                    // destroyed handle.
                    UInt64 xmslHandle = xmslPreviewData.AudioCapture.Handle;

                    xmslPreviewData.AudioCapture.Handle = 0;
                    xmslPreviewData.AudioCapture.IsConnectedToPlayback = false;
                    xmslPreviewData.AudioCapture.IsStarted = false;

                    string resultText;

                    if (returnCode == QUALETRO.Types.LowLevelReturnCode.Ok)
                    {
                        resultText = String.Format(
                            "Xmsl_DestroyModule of audio capture {0}, not visible from the public pipeline, succeeded",
                            xmslHandle);

                        Log.Debug(resultText);
                    }
                    else
                    {
                        resultText = String.Format(
                            "Xmsl_DestroyModule of audio capture {0}, not visible from the public pipeline, failed with return code {1}",
                            xmslHandle, returnCode);

                        Log.Error(resultText);
                    }

                    // This result replaces any earlier SuccessNoChange and reflects the destroy's
                    // return code.
                    result = new QUALETRO.Types.LowLevelResult(returnCode, "LocalPreview_ReleaseAudioCapture");
                }
            }

            return result;
        }


        /// <summary>
        /// Releases one cached video capture: a capture shared with the functional pipeline is
        /// disconnected from the compositor, and one owned only by the preview is destroyed.
        /// </summary>
        private QUALETRO.Types.Result LocalPreview_ReleaseVideoCapture(XmslPreviewData.VideoCaptureData videoCapture)
        {            
            // Every branch below replaces this starting value.
            var result = new QUALETRO.Types.Result(
                value: QUALETRO.Types.ResultValue.OperationFailed, 
                source: "LocalPreview_ReleaseVideoCapture");

            // Attempt to find Pipeline module that has the same port index as the video capture used here            
            var pipelineVideoCapture = currentFunctionalPipeline.Modules.FirstOrDefault(m =>
            {
                var videoCapt = (m as QUALETRO.Types.VideoCapture);

                if (videoCapt == null) return false;

                return (videoCapt.PortIndex ==
                    (int) videoCapture.Parameters.m_uiPortIndex);

            }) as QUALETRO.Types.VideoCapture;

            // A pipeline capture on the same port means the native module belongs to the pipeline,
            // so it must not be destroyed here.
            if (pipelineVideoCapture != null)
            {
                XmslModuleData xmslModuleData;

                if (xmslInstanceDataByModuleID.TryGetValue(pipelineVideoCapture.ModuleID, out xmslModuleData))
                {
                    // Disconnects only when a compositor exists and the pipeline's native instance
                    // is the same one the preview cached.
                    if (xmslPreviewData.Compositor.Handle != 0   &&
                        xmslModuleData.Handle == videoCapture.Handle)
                    {
                        // The capture's port index doubles as the compositor input index it was
                        // connected on.
                        QUALETRO.Types.LowLevelReturnCode returnCode = 
                            NativeMethods.Xmsl_DisconnectModule(
                                xmslModuleData.Handle, 
                                xmslPreviewData.Compositor.Handle,
                                videoCapture.Parameters.m_uiPortIndex);

                        // The cache entry is cleared whatever the disconnect returns.
                        videoCapture.Handle = 0;
                        videoCapture.IsConnectedToCompositor = false;
                        videoCapture.IsStarted = false;

                        string resultText;

                        if (returnCode == QUALETRO.Types.LowLevelReturnCode.Ok)
                        {
                            resultText = String.Format(
                                "Disconnected Local Preview feature's compositor {0} from Pipeline video capture #{1} {2}.",
                                xmslPreviewData.Compositor.Handle,
                                pipelineVideoCapture.ModuleID,
                                xmslModuleData.Handle);

                            Log.Debug(resultText);
                        }
                        else
                        {
                            resultText = String.Format(
                                "Disconnection of Local Preview feature's compositor {0} from Pipeline video capture #{1} {2} failed with return code {3}.",
                                xmslPreviewData.Compositor.Handle,
                                pipelineVideoCapture.ModuleID,
                                xmslModuleData.Handle,
                                returnCode);

                            Log.Error(resultText);
                        }

                        result = new QUALETRO.Types.LowLevelResult(returnCode, "LocalPreview_ReleaseVideoCapture", resultText);
                    }
                    else
                    {
                        // With no compositor, or a different instance, the entry is just cleared
                        // and SuccessNoChange returned.
                        videoCapture.Handle = 0;
                        videoCapture.IsConnectedToCompositor = false;
                        videoCapture.IsStarted = false;

                        var resultText = String.Format(
                            "Disconnecting Pipeline video capture #{0} {1} from compositor unnecessary - compositor doesn't exist",
                            pipelineVideoCapture.ModuleID, xmslModuleData.Handle);

                        Log.Debug(resultText);

                        result = new QUALETRO.Types.Result(
                            value: QUALETRO.Types.ResultValue.SuccessNoChange,
                            source: "LocalPreview_ReleaseVideoCapture",
                            details: resultText);
                    }
                }
                else
                {
                    var reason = String.Format(
                        "Pipeline video capture #{0} doesn't exist in XMSL - assuming no input",
                        pipelineVideoCapture);

                    Log.Debug(reason);

                    result = new QUALETRO.Types.Result(
                        value: QUALETRO.Types.ResultValue.SuccessNoChange,
                        source: "LocalPreview_ReleaseVideoCapture",
                        details: reason);
                }
            }
            else if (videoCapture.Handle != 0)
            {
                // No pipeline module uses this port, so the native capture belongs to the preview
                // and is destroyed.
                QUALETRO.Types.LowLevelReturnCode returnCode = 
                    NativeMethods.Xmsl_DestroyModule(videoCapture.Handle);

                UInt64 xmslHandle = videoCapture.Handle;

                videoCapture.Handle = 0;
                videoCapture.IsConnectedToCompositor = false;
                videoCapture.IsStarted = false;

                string resultText;

                if (returnCode == QUALETRO.Types.LowLevelReturnCode.Ok)
                {
                    resultText = String.Format(
                        "Xmsl_DestroyModule of Video capture {0}, not visible from the public pipeline, succeeded",
                        xmslHandle);

                    Log.Debug(resultText);
                }
                else
                {
                    resultText = String.Format(
                        "Xmsl_DestroyModule of Video capture {0}, not visible from the public pipeline, failed with return code {1}",
                        xmslHandle, returnCode);

                    Log.Error(resultText);
                }

                result = new QUALETRO.Types.LowLevelResult(returnCode, "LocalPreview_ReleaseVideoCapture");
            }
            else
            {
                // The handle is already zero. The flags are reset so the entry is consistent, and
                // SuccessNoChange tells the caller nothing was released.
                videoCapture.Handle = 0;
                // Resets the flags so a half-cleared entry ends up consistent.
                videoCapture.IsConnectedToCompositor = false;
                videoCapture.IsStarted = false;

                var resultText = String.Format(
                        "Video Capture of input #{0} already destroyed and released - Nothing else to do",
                        videoCapture.Parameters.m_uiPortIndex);

                Log.Debug(resultText);

                result = new QUALETRO.Types.Result(
                    value: QUALETRO.Types.ResultValue.SuccessNoChange,
                    source: "LocalPreview_ReleaseVideoCapture",
                    details: resultText);
            }

            return result;
        }


        #region Static variables

        /// <summary>
        /// One logger for the class, named after the declaring type found by reflection.
        /// </summary>
        private static readonly Log4netExt Log =
            new Log4netExt(log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));

        /// <summary>
        /// Read once when the type is initialised and shared by all instances; a later change in
        /// MasterAudio is not seen here.
        /// </summary>
        private static bool isAudioEnabledOnDevice = MasterAudio.IsEnabled();

        /// <summary>
        /// A single reader-writer lock shared by all PipelineController instances, since the field
        /// is static.
        /// </summary>
        private static System.Threading.ReaderWriterLockSlim storageInfoLock =
            new System.Threading.ReaderWriterLockSlim();

        #endregion
    }
}
