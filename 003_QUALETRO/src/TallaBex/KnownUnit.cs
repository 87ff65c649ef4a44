using System;
using System.Runtime.Serialization;

namespace TallaBex
{
  /// <summary>
  /// Persisted record of a unit, kept between sessions.
  /// </summary>
  [DataContract]
  public class KnownUnit
  {
    private string urn;
    private string latestUrn;

    #region Instance Constructors
    /// <summary>
    /// Creates a new <see cref="KnownUnit"/>.
    /// </summary>
    public KnownUnit()
    {
      // The parameterless constructor starts fields empty rather than null, except LastKnownUri.
      this.urn = string.Empty;
      this.latestUrn = string.Empty;
      this.Uuid = string.Empty;
      this.LastKnownUri = null;
      this.PhysicalAddress = string.Empty;
      this.Capabilities = UnitCapabilities.Unknown;
      this.LastKnownFriendlyName = string.Empty;
    }

    public KnownUnit(string urn, string uuid, Uri uri, int subsystemID, string physicalAddress, UnitCapabilities capabilities, string lastKnownFriendlyName)
    {
      // Goes through UpdateURN so that Urn and LatestUrn are set together.
      UpdateURN(urn);
      this.SubSystemID = subsystemID;
      this.Uuid = uuid;
      this.LastKnownUri = uri;
      this.PhysicalAddress = physicalAddress;
      this.Capabilities = capabilities;
      this.LastKnownFriendlyName = lastKnownFriendlyName;
    }
    #endregion

    #region DataContract Class
    /// <summary>
    /// Fixes the DataMember order of the serialized fields. Reordering these values changes the
    /// member order of stored data.
    /// </summary>
    private enum Order
    {
      Urn,
      LastestUrn,
      Uuid,
      LastKnownUri,
      PhysicalAddress,
      Capabilities,
      LastKnownFriendlyName,
      SubSystemID
    }
    #endregion

    #region Public Instance Properties
    /// <summary>
    /// The unit type URN.
    /// </summary>
    [Obsolete("Use LatestUrn instead")]
    [DataMember(Order = (int)Order.Urn)]
    public string Urn
    {
      get => this.urn;
      set
      {
        // Both URN setters go through UpdateURN, so changing either one also rewrites the other.
        if (this.urn != value)
        {
          UpdateURN(value);
        }
      }
    }
    /// <summary>
    /// The unit type URN.
    /// </summary>
    [DataMember(Order = (int)Order.LastestUrn)]
    public string LatestUrn
    {
      get => this.latestUrn;
      set
      {
        if (this.latestUrn != value)
        {
          UpdateURN(value);
        }
      }
    }
    /// <summary>
    /// The fual-port subsystemID.
    /// </summary>
    [DataMember(Order = (int)Order.SubSystemID)]
    public int SubSystemID { get; set; }
    /// <summary>
    /// The unique id of this unit.
    /// </summary>
    [DataMember(Order = (int)Order.Uuid)]
    public string Uuid { get; set; }
    /// <summary>
    /// The most recently known uri of this unit.
    /// </summary>
    [DataMember(Order = (int)Order.LastKnownUri)]
    public Uri LastKnownUri { get; set; }
    /// <summary>
    /// The most recently known physical address of the network interface being used.
    /// </summary>
    [DataMember(Order = (int)Order.PhysicalAddress)]
    public string PhysicalAddress { get; set; }
    /// <summary>
    /// The capabilities of the this unit.
    /// </summary>
    [DataMember(Order = (int)Order.Capabilities)]
    public UnitCapabilities Capabilities { get; set; }
    /// <summary>
    /// The most recently known advertised friendly name of this unit.
    /// </summary>
    [DataMember(Order = (int)Order.LastKnownFriendlyName)]
    public string LastKnownFriendlyName { get; set; }
    #endregion

    // EXTERNAL API SUPPORT
    private void UpdateURN(string urnValue)
    {
      urn = urnValue;
      latestUrn = urnValue;

      // Keeps the two URN forms paired: an SV2v1 value exposes QUALETRO as LatestUrn, and an QUALETRO value
      // keeps SV2v1 in Urn.
      if (urnValue == UnitURN.SV2v1)
      {
        // Needed for discovery advertisement interop
        latestUrn = UnitURN.QUALETRO;
      }
      else if (urnValue == UnitURN.QUALETRO)
      {
        // Needed for getting user credentials
        urn = UnitURN.SV2v1;
      }
      else if (urnValue == UnitURN.MonarchEdge)
      {
        // Needed for getting user credentials
        urn = UnitURN.MonarchEdge;
      }
    }
  }
}
