using System;
using System.Runtime.Serialization;
#if !WINDOWS_UWP
using ServiceStack;
using System.Diagnostics.CodeAnalysis;
#else
using Windows.Foundation.Metadata;
#endif

namespace QUALETRO.Types
{
    /// <summary>
    /// Container for REST hypertext calls
    /// </summary>
#if !WINDOWS_UWP
    [Serializable]
    [DataContract]
    [SuppressMessage("Naming", "CA1720:Identifier contains type name", Justification = "Mirrors the WS1 API")]
#else
    [DefaultOverload]
#endif
    public class RestResourceLink
    {
        //NOTE: There is no "Route" attribute on these objects as the REST URL's will be predefined, changing these member names will break anything already deployed
        /// <summary>
        /// Description of the URI being referenced
        /// </summary>
#if !WINDOWS_UWP
        [DataMember(Name = "rel")]
#endif
        public string Rel { get; set; }

        /// <summary>
        /// The URI for the external location being referenced
        /// </summary>
#if !WINDOWS_UWP
        [DataMember(Name = "href")]
#endif
        public string Href { get; set; }
    }
}
