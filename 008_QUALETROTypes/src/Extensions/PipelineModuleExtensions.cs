/*
 * Lists a pipeline module's neighbours as sequences, whether the module keeps one link or a
 * collection of them.
 */
using System.Collections.Generic;

namespace QUALETRO.Types.Extensions
{
    public static class PipelineModuleExtensions
    {
        public static IEnumerable<IModule> Ins(this IModule module)
        {
            // A single-link module whose In is null falls through to the collection check, and a
            // module with neither interface yields nothing. The results are produced lazily as the
            // caller enumerates.
            if (module is IInModule single && single.In != null)
            {
                yield return single.In;
            }
            else if (module is IInModules collection)
            {
                // A null Ins collection throws when enumeration reaches this loop.
                foreach (var i in collection.Ins)
                {
                    yield return i;
                }
            }
        }
        public static IEnumerable<IModule> Outs(this IModule module)
        {
            // Same rule as Ins: a null Out yields nothing unless the module also implements
            // IOutModules.
            if (module is IOutModule single && single.Out != null)
            {

                yield return single.Out;
            }
            else if (module is IOutModules collection)
            {
                foreach (var o in collection.Outs)
                {
                    yield return o;
                }
            }
        }
    }
}
