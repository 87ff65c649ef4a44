#if NETFRAMEWORK
using System.Threading.Tasks;

namespace TallaBex.Internal
{
    /// <summary>
    /// Task.IsCompletedSuccessfully, which .NET Framework's Task lacks.
    /// </summary>
    internal static class TaskExtensions
    {
        extension(Task task)
        {
            public bool IsCompletedSuccessfully => task.Status == TaskStatus.RanToCompletion;
        }
    }
}
#endif
