/*
 * Event data that carries one Pipeline, set at construction and read-only to handlers.
 */
using QUALETRO.Types;
using System;

namespace QUALETRO.Device
{
    public class UpdatePipelineEventArgs : EventArgs
    {
        public UpdatePipelineEventArgs(Pipeline pipeline)
        {
            this.Pipeline = pipeline;
        }

        public Pipeline Pipeline { get; private set; }
    }
}
