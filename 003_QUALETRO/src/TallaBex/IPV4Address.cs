using System;

namespace TallaBex
{
  /// <summary>
  /// An IPv4 address held as one 32-bit value, the first octet in the high byte: 10.0.0.1 is
  /// 0x0A000001.
  /// </summary>
  public class IPV4Address
  {
    #region Instance Constructors
    public IPV4Address(int integerValue)
    {
      IntegerValue = integerValue;
    }
    #endregion

    #region Public Instance Properties
    public int IntegerValue { get; private set; }
    #endregion

    #region Public Static Methods
    /// <summary>
    /// Reads a dotted address ("192.168.1.10") that makes up the whole string.
    /// </summary>
    public static bool TryParse(string s, out IPV4Address address)
    {
      address = null;
      int index = 0;
      int value;

      if (TryParse(s, ref index, out value) && index == s.Length)
      {
        address = new IPV4Address(value);
        return true;
      }

      return false;
    }

    /// <summary>
    /// Reads a dotted address that starts at index; on success index is moved past it.
    /// </summary>
    public static bool TryParse(string s, ref int index)
    {
      int value;
      return TryParse(s, ref index, out value);
    }

    /// <summary>
    /// The host part mask of a network prefix length: 24 gives 0x000000FF.
    /// </summary>
    public static int CreateHostMask(int addressBitCount)
    {
      int hostBitCount = 32 - Math.Max(0, Math.Min(32, addressBitCount));
      return hostBitCount == 32 ? -1 : (int)((1u << hostBitCount) - 1);
    }

    /// <summary>
    /// The number of host bits in a host mask: 0x000000FF gives 8.
    /// </summary>
    public static int GetHostMaskBitCount(int hostMask)
    {
      int count = 0;

      for (uint mask = (uint)hostMask; mask != 0; mask >>= 1)
      {
        count += (int)(mask & 1);
      }

      return count;
    }

    public static string ToStringAddress(int address)
    {
      uint value = (uint)address;
      return string.Format("{0}.{1}.{2}.{3}", value >> 24, (value >> 16) & 0xFF, (value >> 8) & 0xFF, value & 0xFF);
    }

    public static bool operator ==(IPV4Address left, IPV4Address right)
    {
      if (object.ReferenceEquals(left, right))
      {
        return true;
      }

      if (left is null || right is null)
      {
        return false;
      }

      return left.IntegerValue == right.IntegerValue;
    }

    public static bool operator !=(IPV4Address left, IPV4Address right)
    {
      return !(left == right);
    }
    #endregion

    #region Public Instance Methods
    /// <summary>
    /// True for an address no interface may take: in 0.0.0.0/8 or 127.0.0.0/8, multicast or above,
    /// or, with a netmask, the network or broadcast address of its subnet.
    /// </summary>
    public bool IsAddressReserved(IPV4Address netMask)
    {
      uint value = (uint)IntegerValue;
      uint firstOctet = value >> 24;

      if (firstOctet == 0 || firstOctet == 127 || firstOctet >= 224)
      {
        return true;
      }

      if (netMask != null)
      {
        uint hostMask = ~(uint)netMask.IntegerValue;
        uint hostPart = value & hostMask;
        return hostMask != 0 && (hostPart == 0 || hostPart == hostMask);
      }

      return false;
    }

    public bool IsInSameSubnet(IPV4Address other, IPV4Address netMask)
    {
      if (other is null || netMask is null)
      {
        return false;
      }

      return (IntegerValue & netMask.IntegerValue) == (other.IntegerValue & netMask.IntegerValue);
    }

    public override bool Equals(object obj)
    {
      return this == (obj as IPV4Address);
    }

    public override int GetHashCode()
    {
      return IntegerValue;
    }

    public override string ToString()
    {
      return ToStringAddress(IntegerValue);
    }
    #endregion

    #region Private Static Methods
    private static bool TryParse(string s, ref int index, out int value)
    {
      value = 0;

      if (s == null)
      {
        return false;
      }

      int position = index;

      for (int octetIndex = 0; octetIndex < 4; octetIndex++)
      {
        if (octetIndex > 0)
        {
          if (position >= s.Length || s[position] != '.')
          {
            return false;
          }

          position++;
        }

        int octet = 0;
        int digitCount = 0;

        while (position < s.Length && s[position] >= '0' && s[position] <= '9' && digitCount < 3)
        {
          octet = (octet * 10) + (s[position] - '0');
          position++;
          digitCount++;
        }

        if (digitCount == 0 || octet > 255)
        {
          return false;
        }

        value = (value << 8) | octet;
      }

      index = position;
      return true;
    }
    #endregion
  }
}
