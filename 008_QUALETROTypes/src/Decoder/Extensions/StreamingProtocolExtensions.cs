/*
 * Converts between protocol values and lowercase scheme names; parsing ignores case, so ToScheme
 * output parses back to the same value.
 */
namespace QUALETRO.Types.Decoder.Extensions;

public static class StreamingProtocolExtensions
{
    public static string ToScheme(this StreamingProtocol protocol) =>
        Enum.GetName(protocol.GetType(), protocol)!.ToLower();

    public static StreamingProtocol ToStreamingProtocol(this string scheme) =>
        (StreamingProtocol)Enum.Parse(typeof(StreamingProtocol), scheme, true);
}
