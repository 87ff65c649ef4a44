/*
 * Converts the module links of a pipeline between live object references and ModuleMarker
 * placeholders that carry only a module ID and a type name. FreezeForSerialization swaps each
 * linked module for a marker. UnfreezeFromSerialization maps each marker's ModuleID back to the
 * module with that ID in pipeline.Modules. Links are resolved only against that list, so a link to
 * a module outside it is lost on unfreeze.
 */
using System;
using System.Collections.Generic;


namespace QUALETRO.Types
{
    public static class PipelineExtensions
    {
        /// <summary>
        /// Rewrites only the In/Ins and Out/Outs properties of each module, in place. The linked
        /// modules themselves are not touched.
        /// </summary>
        public static void FreezeForSerialization(this Pipeline pipeline)
        {
            foreach (var module in pipeline.Modules)
            {
                if (module is IInModule sink && sink.In is not null)
                {
                    // ModuleType records the runtime class name of the linked module, for example
                    // "Encoder", not the declared IModule type.
                    sink.In = new ModuleMarker()
                    {
                        ModuleID = sink.In.ModuleID,
                        ModuleType = sink.In.GetType().Name
                    };
                }
                else if (module is IInModules sinks)
                {
                    // Ins is read fully into a map before it is cleared, because a collection
                    // cannot be emptied while it is being enumerated. Null entries are skipped and
                    // so vanish after the rebuild. Dictionary.Add throws ArgumentException if two
                    // entries share a ModuleID.
                    var dic = new Dictionary<Guid, string>();
                    foreach (var id in sinks.Ins)
                        if (id is not null)
                            dic.Add(id.ModuleID, id.GetType().Name);

                    sinks.Ins.Clear();

                    foreach (var item in dic)
                    {
                        sinks.Ins.Add(new ModuleMarker()
                        {
                            ModuleID = item.Key,
                            ModuleType = item.Value
                        });
                    }
                }

                // Inputs and outputs are checked independently, so a module that has both gets
                // both sides frozen.
                if (module is IOutModule source && source.Out is not null)
                {
                    source.Out = new ModuleMarker()
                    {
                        ModuleID = source.Out.ModuleID,
                        ModuleType = source.Out.GetType().Name
                    };
                }
                else if (module is IOutModules sources)
                {
                    var dic = new Dictionary<Guid, string>();
                    foreach (var od in sources.Outs)
                        if (od is not null) dic.Add(od.ModuleID, od.GetType().Name);

                    sources.Outs.Clear();

                    foreach (var item in dic)
                    {
                        sources.Outs.Add(new ModuleMarker()
                        {
                            ModuleID = item.Key,
                            ModuleType = item.Value
                        });
                    }
                }
            }
        }

        public static void UnfreezeFromSerialization(this Pipeline pipeline)
        {
            // The first pass maps each non-null module's ModuleID to its module, so a link can
            // resolve to a module listed later in the list. A repeated ModuleID makes
            // Dictionary.Add throw.
            var dic = new Dictionary<Guid, IModule>();
            foreach (var module in pipeline.Modules)
                if (module is not null) dic.Add(module.ModuleID, module);

            foreach (var module in pipeline.Modules) {
                if (module is null) continue;

                if (module is IInModule sink) {
                    if (sink.In is not null)
                    {
                        IModule mod = null;
                        // If no module has the marker's ID, TryGetValue leaves mod null, and the
                        // input link becomes null.
                        dic.TryGetValue(sink.In.ModuleID, out mod);
                        sink.In = mod;
                    }
                }
                else if (module is IInModules sinks)
                {
                    if (sinks.Ins is not null) {
                        // IDs are copied out before Clear. Any ID with no matching module is
                        // dropped, so the list can shrink.
                        var list = new List<Guid>();
                        foreach (var id in sinks.Ins)
                            if (id is not null) list.Add(id.ModuleID);

                        sinks.Ins.Clear();

                        foreach (var item in list) {
                            IModule found;
                            if (dic.TryGetValue(item, out found)) sinks.Ins.Add(found);
                        }
                    }
                }

                if (module is IOutModule source) {
                    if (source.Out is not null)
                    {
                        IModule mod = null;
                        // This works like the input side: an unknown ID leaves Out null.
                        dic.TryGetValue(source.Out.ModuleID, out mod);
                        source.Out = mod;
                    }
                }
                else if (module is IOutModules sources)
                {
                    if (sources.Outs is not null) {
                        var list = new List<Guid>();
                        foreach (var id in sources.Outs)
                            if (id is not null) list.Add(id.ModuleID);

                        sources.Outs.Clear();

                        foreach (var item in list) {
                            IModule found;
                            if (dic.TryGetValue(item, out found)) sources.Outs.Add(found);
                        }
                    }
                }
            }
        }
    }
}
