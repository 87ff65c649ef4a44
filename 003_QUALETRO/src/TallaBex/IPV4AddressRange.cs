using System;
using System.Collections;
using System.Collections.Generic;

namespace TallaBex
{
  /// <summary>
  /// Inclusive IPv4 range with a host mask. Enumerating it yields http URIs, skipping the network
  /// and broadcast addresses of each subnet.
  /// </summary>
  public class IPV4AddressRange : IEnumerable<Uri>
  {
    private readonly string asString;
    private IPV4Address firstAddress;
    private IPV4Address lastAddress;

    public IPV4AddressRange(IPV4Address firstAddress, IPV4Address lastAddress, int hostMask)
    {
      if (firstAddress == null)
      {
        throw new ArgumentNullException(nameof(firstAddress));
      }

      if (lastAddress == null)
      {
        throw new ArgumentNullException(nameof(lastAddress));
      }

      if ((uint)firstAddress.IntegerValue < (uint)lastAddress.IntegerValue)
      {
        // Copies are stored, so later changes to the caller's objects cannot move the range.
        this.firstAddress = new IPV4Address(firstAddress.IntegerValue);
        this.lastAddress = new IPV4Address(lastAddress.IntegerValue);
      }
      else
      {
        this.firstAddress = new IPV4Address(lastAddress.IntegerValue);
        this.lastAddress = new IPV4Address(firstAddress.IntegerValue);
      }

      HostMask = hostMask;
      UsableAddressCount = ComputeTotalUsableAddresses();

      // The text is built once here in "first-last/prefix" form. The prefix is 32 minus the host
      // bit count, so a mask of 0xFF gives /24.
      this.asString = this.firstAddress.ToString() + "-" + LastAddress.ToString() + "/" + (32 - IPV4Address.GetHostMaskBitCount(hostMask)).ToString();
    }

    public int UsableAddressCount { get; private set; }

    public IPV4Address FirstAddress
    {
      // Returns a copy, so mutating the result leaves the range unchanged.
      get { return new IPV4Address(firstAddress.IntegerValue); }
      set
      {
        if (value == null)
        {
          throw new ArgumentNullException(nameof(FirstAddress));
        }

        if (firstAddress.IntegerValue != value.IntegerValue)
        {
          // The setter keeps first <= last, unsigned. Every change recomputes UsableAddressCount.
          if ((uint)value.IntegerValue > (uint)lastAddress.IntegerValue)
          {
            throw new ArgumentException("Address is greater than LastAddress", nameof(FirstAddress));
          }

          firstAddress = new IPV4Address(value.IntegerValue);
          UsableAddressCount = ComputeTotalUsableAddresses();
        }
      }
    }

    public IPV4Address LastAddress
    {
      get { return new IPV4Address(lastAddress.IntegerValue); }
      set
      {
        if (value == null)
        {
          throw new ArgumentNullException(nameof(LastAddress));
        }

        if (lastAddress.IntegerValue != value.IntegerValue)
        {
          // This mirrors the FirstAddress rule, so the range never becomes inverted.
          if ((uint)value.IntegerValue < (uint)firstAddress.IntegerValue)
          {
            throw new ArgumentException("Address is less than FirstAddress", nameof(LastAddress));
          }

          lastAddress = new IPV4Address(value.IntegerValue);
          UsableAddressCount = ComputeTotalUsableAddresses();
        }
      }
    }

    public int HostMask { get; private set; }

    /// <summary>
    /// Expects "first-last/bits" with the dash before the slash. Any parse failure returns false
    /// and leaves range null instead of throwing.
    /// </summary>
    public static bool TryParse(string s, out IPV4AddressRange range)
    {
      range = null;

      if (!string.IsNullOrWhiteSpace(s))
      {
        string[] split = s.Split(new char[] { '-', '/' });

        if (split.Length == 3)
        {
          int dashIndex = s.IndexOf('-');
          int slashIndex = s.IndexOf('/');

          if ((dashIndex != -1) && (slashIndex != -1) && (dashIndex < slashIndex))
          {
            IPV4Address firstAddress, lastAddress;
            int addressBitCount = 0;

            if (IPV4Address.TryParse(split[0], out firstAddress) &&
                 IPV4Address.TryParse(split[1], out lastAddress) &&
                  int.TryParse(split[2], out addressBitCount))
            {
              int hostMask = IPV4Address.CreateHostMask(addressBitCount);

              range = new IPV4AddressRange(firstAddress, lastAddress, hostMask);

              return true;
            }
          }
        }
      }

      return false;
    }

    public bool Contains(IPV4Address address)
    {
      if (address == null)
      {
        throw new ArgumentNullException(nameof(address));
      }

      return ((uint)address.IntegerValue >= (uint)FirstAddress.IntegerValue) &&
               ((uint)address.IntegerValue <= (uint)LastAddress.IntegerValue);
    }

    public IEnumerator<Uri> GetEnumerator()
    {
      return new UriRangeEnumerator(FirstAddress.IntegerValue, LastAddress.IntegerValue, HostMask);
    }

    public override bool Equals(object obj)
    {
      IPV4AddressRange equalityObject = obj as IPV4AddressRange;

      return
          equalityObject != null &&
          FirstAddress == equalityObject.FirstAddress &&
          LastAddress == equalityObject.LastAddress &&
          HostMask == equalityObject.HostMask;
    }

    public override int GetHashCode()
    {
      int hashCode = FirstAddress.GetHashCode();

      // Each step shifts the running hash by two bits before adding the next field, so swapping
      // first and last gives a different hash.
      hashCode = ((hashCode << 2) | (hashCode >> 30)) + LastAddress.GetHashCode();
      hashCode = ((hashCode << 2) | (hashCode >> 30)) + HostMask.GetHashCode();

      return hashCode;
    }

    public override string ToString()
    {
      return this.asString;
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return new UriRangeEnumerator(FirstAddress.IntegerValue, LastAddress.IntegerValue, HostMask);
    }

    private int ComputeTotalUsableAddresses()
    {
      int hostMaskBitCount = IPV4Address.GetHostMaskBitCount(HostMask);
      int roundedFirstAddressMinHost = FirstAddress.IntegerValue & ~HostMask;
      int roundedLastAddressMaxHost = LastAddress.IntegerValue & ~HostMask;
      int firstSubnetBit = roundedFirstAddressMinHost >> hostMaskBitCount;
      int secondSubnetBit = roundedLastAddressMaxHost >> hostMaskBitCount;
      int totalSubnets = secondSubnetBit - firstSubnetBit + 1;
      int uselessIps = totalSubnets * 2;

      // A range that starts inside a subnet does not include that subnet's network address.
      if (FirstAddress.IntegerValue != roundedFirstAddressMinHost)
      {
        uselessIps--;
      }

      // A range that ends inside a subnet does not include that subnet's broadcast address.
      if (LastAddress.IntegerValue != (roundedLastAddressMaxHost | HostMask))
      {
        uselessIps--;
      }

      return LastAddress.IntegerValue - FirstAddress.IntegerValue + 1 - uselessIps;
    }

    #region UriRangeEnumerator Class
    private class UriRangeEnumerator : IEnumerator<Uri>
    {
      #region Instance Constructors
      /// <summary>
      /// currentAddress -1 marks "not started". The first MoveNext then begins at firstAddress.
      /// </summary>
      public UriRangeEnumerator(int firstAddress, int lastAddress, int hostMask)
      {
        this.firstAddress = firstAddress;
        this.lastAddress = lastAddress;
        this.hostMask = hostMask;
        currentAddress = -1;
        Current = null;
      }
      #endregion

      #region Instance Fields
      private readonly int firstAddress, lastAddress, hostMask;
      private int currentAddress;
      #endregion

      #region IEnumerator Implementation
      object IEnumerator.Current
      {
        get { return Current; }
      }

      public bool MoveNext()
      {
        int nextAddress = currentAddress;

        if (nextAddress == -1)
        {
          nextAddress = firstAddress;
        }
        else
        {
          nextAddress++;
        }

        // int.MaxValue also stops the walk, so the increment can never overflow.
        if ((nextAddress > lastAddress) || (nextAddress == int.MaxValue))
        {
          Current = null;
          return false;
        }
        else
        {
          // A host part of all zeros or all ones is skipped by stepping once. The bounds are then
          // checked again, since the step may pass lastAddress.
          if (((nextAddress & hostMask) == 0) || ((nextAddress & hostMask) == hostMask))  // Skip network and broadcast addresses.
          {
            nextAddress++;
          }

          if ((nextAddress > lastAddress) || (nextAddress == int.MaxValue))
          {
            Current = null;
            return false;
          }
          else
          {
            currentAddress = nextAddress;
            Current = new Uri("http://" + IPV4Address.ToStringAddress(currentAddress));
            return true;
          }
        }
      }

      public void Reset()
      {
        currentAddress = -1;
        Current = null;
      }
      #endregion

      public Uri Current { get; private set; }

      public void Dispose() { }
    }
    #endregion
  }
}
