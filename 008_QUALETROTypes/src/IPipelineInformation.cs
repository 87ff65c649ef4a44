namespace QUALETRO.Types
{
    /// <summary>
    /// Interface for pipeline information classes.
    /// </summary>
    public interface IPipelineInformation
    {
        /// <summary>
        /// Inputs information.
        /// </summary>
        InputInformation[] InputsInformation { get; set; }

        /// <summary>
        /// Outputs information.
        /// </summary>
        OutputInformation[] OutputsInformation { get; set; }

        /// <summary>
        /// Number of inputs.
        /// </summary>
        int InputCount { get; set; }

        /// <summary>
        /// Number of outputs.
        /// </summary>
        int OutputCount { get; set; }
    }
}
