using System;

using Newtonsoft.Json;

namespace CommandCenter.ViewModels;

/// <summary>
/// SelraTia validation flags; None means valid.
/// </summary>
[Flags]
public enum InvalidPropertyForSelraTia : int
{
    None = 0x00000000,
    SelraTia_InvalidMissingAddress = 0x00000001,
}
