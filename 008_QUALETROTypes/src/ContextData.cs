using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    /// <summary>
    /// Context of a Maevex1 unit. It has the sections of <see cref="Context"/>; its own type tells a
    /// client which unit family the context came from.
    /// </summary>
    [DataContract]
    [Serializable]
    public class ContextData : Context
    {
        public override object DeepClone()
        {
            return this.DeepClone(new ContextData());
        }
    }
}
