/*
 * Records one broken pipeline rule with the IDs of the modules involved. Each constructor builds
 * its own list, so ModuleIDs is never null after construction, and later changes to a caller's
 * sequence do not reach it.
 */
namespace QUALETRO.Types;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

[Serializable]
[DataContract]
public class PipelineViolation
{
    public PipelineViolation(PipelineRule rule)
    {
        Rule = rule;
        ModuleIDs = new List<Guid>();
    }

    public PipelineViolation(PipelineRule rule, Guid moduleID)
    {
        Rule = rule;
        ModuleIDs = new List<Guid>();
        ModuleIDs.Add(moduleID);
    }

    public PipelineViolation(PipelineRule rule, IEnumerable<Guid> modules)
    {
        Rule = rule;
        // Copies the sequence when the object is built; a null sequence makes the List constructor
        // throw.
        ModuleIDs = new List<Guid>(modules);
    }

    [DataMember]
    public PipelineRule Rule { get; private set; }

    [DataMember]
    public List<Guid> ModuleIDs { get; private set; }

    public override string ToString()
    {
        string mods = string.Join(", ", ModuleIDs);
        return $"PipelineViolation: {{PipelineRule: {Rule} ModuleIDs: {mods}}}";
    }
}
