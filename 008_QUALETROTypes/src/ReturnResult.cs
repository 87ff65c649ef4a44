using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    /// <summary>
    /// Response of the SubcomponentData routes: the result of the create, update or delete.
    /// </summary>
    [Serializable, DataContract]
    public class ReturnResult
    {
        [DataMember]
        public Result Result { get; set; }
    }
}
