using QUALETRO.Types;

namespace QUALETRO.Device
{
    /// <summary>
    /// Result values below Success that say a step succeeded without doing anything; each stands
    /// for the ResultValue of the same meaning, so the value travels under the one enum name.
    /// </summary>
    internal static class SignedResultValue
    {
        /// <summary>The module needed no native work (e.g. a processor with one source needs no compositor).</summary>
        public const ResultValue OperationBypassed = ResultValue.SuccessNoChange;
    }
}
