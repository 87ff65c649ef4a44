/*
 * Bit flags naming invalid streamer settings across RTSP, RTMP, SRT, RTP and transport-stream
 * fields. The enum is backed by ulong because its bits run up to 2^55, past the 32 bits an int
 * holds.
 */
using System;

using Newtonsoft.Json;

namespace CommandCenter.ViewModels;

[Flags]
public enum InvalidPropertyForStreamers : ulong
{
    None = 0UL,
    /// <summary>
    /// Each named value is one bit, doubling from 1, so faults combine: BasePort_OutOfRange |
    /// BasePort_AlreadyInUse = 5.
    /// </summary>
    BasePort_OutOfRange = 1UL,
    BasePort_BadGranularity = 2UL,
    BasePort_AlreadyInUse = 4UL,
    RTSPPort = 8UL,
    PathSuffix_InvalidChar = 16UL,
    PathSuffixRTMP_InvalidChar = 32UL,
    PathSuffix_AlreadyInUse = 64UL,
    RoutingScheme = 128UL,
    MulticastAddress = 256UL,
    UnicastAddress = 512UL,
    TimeToLive = 1024UL,
    NetworkInterface = 2048UL,
    FriendlyName_Empty = 4096UL,
    FriendlyName_InvalidChar = 8192UL,
    InvalidIpv4Address = 16384UL,
    RtmpPushLocationInvalid = 32768UL,
    RtmpUserNameInvalid = 65536UL,
    RtmpPasswordInvalid = 131072UL,
    RtmpUserNameRequired = 262144UL,
    RtmpPasswordRequired = 524288UL,
    RtmpPushLocationRequired = 1048576UL,
    PassphraseRequired = 2097152UL,
    LowLatency = 4194304UL,
    SourceURLEmpty = 8388608UL,
    MissingRTSPPrefix = 16777216UL,
    TooManyAudioPairs = 33554432UL,
    NoSelectedPair = 67108864UL,
    PathSuffixPushLocation_AlreadyInUse = 134217728UL,
    TranscodingSourceInUse = 268435456UL,
    SRTStreamIDInvalid = 536870912UL,
    BasePort_RTPBadGranularity = 1073741824UL,
    StreamTypeIncompatibleWithPCM = 2147483648UL,
    /// <summary>
    /// The eight audio-track PID flags take consecutive bits 2^32 to 2^39, so track n is 2^(31+n);
    /// for example, track 3 is 2^34 = 17179869184.
    /// </summary>
    InvalidFirstAudioTrackPid = 4294967296UL,
    InvalidSecondAudioTrackPid = 8589934592UL,
    InvalidThirdAudioTrackPid = 17179869184UL,
    InvalidFourthAudioTrackPid = 34359738368UL,
    InvalidFifthAudioTrackPid = 68719476736UL,
    InvalidSixthAudioTrackPid = 137438953472UL,
    InvalidSeventhAudioTrackPid = 274877906944UL,
    InvalidEighthAudioTrackPid = 549755813888UL,
    InvalidVideoAndPcrPid = 1099511627776UL,
    InvalidAncPid = 2199023255552UL,
    InvalidScte35Pid = 4398046511104UL,
    ServiceName_Empty = 8796093022208UL,
    ServiceName_InvalidChar = 17592186044416UL,
    ServiceProvider_Empty = 35184372088832UL,
    ServiceProvider_InvalidChar = 70368744177664UL,
    UnicastSecondAddress = 140737488355328UL,
    InvalidProtocolConnectionBondingEncoder = 281474976710656UL,
    InvalidProtocolConnectionBondingDecoder = 562949953421312UL,
    MulticastPort_AlreadyInUse = 1125899906842624UL,
    Username_EmptyOrOutOfRange = 2251799813685248UL,
    Password_EmptyOrOutOfRange = 4503599627370496UL,
    Timeout_TooShort = 9007199254740992UL,
    StreamingNetworkInterface = 18014398509481984UL,
    ModulationMode_CantStart = 36028797018963968UL,
    /// <summary>
    /// All 64 bits are set, covering every named flag above plus the unused upper bits, so AND-ing
    /// any flag with it returns that flag unchanged.
    /// </summary>
    AllInvalid = ulong.MaxValue,
}
