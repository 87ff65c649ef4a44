namespace QUALETRO.Types;

[Flags]
public enum AVCombination
{
    None = 0,
    Audio = 1,
    Video = 2,
    /// <summary>
    /// Value 3. Ancillary is a separate bit and combines freely with the others.
    /// </summary>
    AudioAndVideo = Audio | Video,
    Ancillary = 4,
    /// <summary>
    /// Audio only (the web UI's talkback encoder).
    /// </summary>
    V0 = Audio,
}
