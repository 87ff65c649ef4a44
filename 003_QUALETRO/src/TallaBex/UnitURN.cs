/*
 * Keeps four static device-type URN strings with built-in defaults. Their setters are private, so
 * Override is the only way to change them after initialization, and it replaces all four in one
 * call.
 */
namespace TallaBex
{
    /// <summary>
    /// Device type URNs reported by units in UPnP discovery responses.
    /// </summary>
    public static class UnitURN
    {
        public static string SV2v1 { get; private set; }  = "urn:schemas-upnp-org:device:mono-upnp-maevex2-device:1";
        public static string QUALETRO { get; private set; } = "urn:schemas-upnp-org:device:mono-upnp-maevex2-device:1.1";
        public static string Maevex1 { get; private set; } = "urn:schemas-upnp-org:device:MaevexUpnpDevice:1";
        public static string MonarchEdge { get; private set; } = "urn:schemas-upnp-org:device:mono-upnp-monarchedge-device:1.1";

        /// <summary>
        /// No argument is checked, so passing null sets that URN to null.
        /// </summary>
        public static void Override(string maevex1URN, string sv2URN, string sv2URNv1, string monarchEdgeURN)
        {
            Maevex1 = maevex1URN;
            QUALETRO = sv2URN;
            SV2v1 = sv2URNv1;
            MonarchEdge = monarchEdgeURN;
        }
    }
}
