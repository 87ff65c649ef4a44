using System.Threading;
using System.Threading.Tasks;

namespace TallaBex.Internal
{
    /// <summary>
    /// Fetches the context of one unit. The marks sent with each request are kept by the retriever;
    /// Save/LoadContextRetrieverMarks carry them to another retriever of the same unit family.
    /// </summary>
    internal interface IContextRetriever
    {
        /// <summary>
        /// Returns the context with the sections that changed since the last call.
        /// </summary>
        Task<object> RetrieveNewContextAsync(CancellationToken cancelToken);

        object SaveContextRetrieverMarks();

        void LoadContextRetrieverMarks(object contextRequest);
    }
}
