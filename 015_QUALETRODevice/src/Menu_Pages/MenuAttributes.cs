/*
 * Per-product feature switches that MenuFactory reads to decide which pages to build. The base
 * class answers false to every switch. Each product class overrides only the switches it turns on.
 * The 10-bit encoder inherits the 8-bit encoder's set unchanged, and the encoder/decoder adds SDI
 * out source to that set. The decoder declares its own overrides, which come to the same set as
 * the encoder/decoder. ShowXLROutSource and ShowSDIOutputConnector keep their false default in
 * every subclass here.
 */
namespace QUALETRO.Device.Menu_Pages
{
    /// <summary>
    /// Every switch defaults to false, so a switch added here stays off for every product until a
    /// subclass overrides it.
    /// </summary>
    internal abstract class MenuAttributes
    {
        public virtual bool ShowSerialNumber()
        {
            return false;
        }

        public virtual bool ShowMacAddress()
        {
            return false;
        }

        public virtual bool ShowIpAddress()
        {
            return false;
        }

        public virtual bool ShowIOInformation()
        {
            return false;
        }

        public virtual bool ShowTemperature()
        {
            return false;
        }
        
        public virtual bool ShowNetworkSettings()
        {
            return false;
        }

        public virtual bool ShowAudioSettings()
        {
            return false;
        }

        public virtual bool ShowSDIOutSource()
        {
            return false;
        }

        public virtual bool ShowMaintenance()
        {
            return false;
        }

        public virtual bool ShowDHCP()
        {
            return false;
        }

        public virtual bool ShowStatic()
        {
            return false;
        }

        public virtual bool ShowFromUSB1()
        {
            return false;
        }

        public virtual bool ShowFromUSB2()
        {
            return false;
        }

        public virtual bool ShowTechSupport()
        {
            return false;
        }

        public virtual bool ShowLineOutSource()
        {
            return false;
        }

        /// <summary>
        /// MenuFactory builds the XLR audio output page only when this returns true.
        /// </summary>
        public virtual bool ShowXLROutSource()
        {
            return false;
        }

        public virtual bool ShowSDIInputConnector()
        {
            return false;
        }

        /// <summary>
        /// MenuFactory still creates the per-output audio source pages but attaches them only when
        /// this returns true.
        /// </summary>
        public virtual bool ShowSDIOutputConnector()
        {
            return false;
        }
        public virtual bool ShowAnalog()
        {
            return false;
        }
    }

    /// <summary>
    /// The encoder set: all features except SDI out source, XLR out source and SDI output
    /// connectors.
    /// </summary>
    internal class MenuAttributesEncoder8Bits : MenuAttributes
    {
        public override bool ShowSerialNumber()
        {
            return true;
        }

        public override bool ShowMacAddress()
        {
            return true;
        }

        public override bool ShowIpAddress()
        {
            return true;
        }

        public override bool ShowIOInformation()
        {
            return true;
        }

        public override bool ShowTemperature()
        {
            return true;
        }

        public override bool ShowNetworkSettings()
        {
            return true;
        }

        public override bool ShowAudioSettings()
        {
            return true;
        }

        public override bool ShowMaintenance()
        {
            return true;
        }

        public override bool ShowDHCP()
        {
            return true;
        }

        public override bool ShowStatic()
        {
            return true;
        }

        public override bool ShowFromUSB1()
        {
            return true;
        }

        public override bool ShowFromUSB2()
        {
            return true;
        }

        public override bool ShowTechSupport()
        {
            return true;
        }

        public override bool ShowLineOutSource()
        {
            return true;
        }

        public override bool ShowSDIInputConnector()
        {
            return true;
        }
        public override bool ShowAnalog()
        {
            return true;
        }

    }

    /// <summary>
    /// Adds nothing, so the 10-bit encoder menu is the same as the 8-bit one. A change to
    /// MenuAttributesEncoder8Bits therefore changes both.
    /// </summary>
    internal class MenuAttributesEncoder10Bits : MenuAttributesEncoder8Bits
    {
    }

    /// <summary>
    /// The 8-bit encoder set plus the SDI out source pages.
    /// </summary>
    internal class MenuAttributesEncoderDecoder : MenuAttributesEncoder8Bits
    {
        public override bool ShowSDIOutSource()
        {
            return true;
        }
    }

    /// <summary>
    /// Derives from the base class rather than from an encoder class, so changes to the encoder
    /// sets do not reach the decoder. Its overrides match MenuAttributesEncoderDecoder's set.
    /// </summary>
    internal class MenuAttributesDecoder : MenuAttributes
    {
        public override bool ShowSerialNumber()
        {
            return true;
        }

        public override bool ShowMacAddress()
        {
            return true;
        }

        public override bool ShowIpAddress()
        {
            return true;
        }

        public override bool ShowIOInformation()
        {
            return true;
        }

        public override bool ShowTemperature()
        {
            return true;
        }

        public override bool ShowNetworkSettings()
        {
            return true;
        }

        public override bool ShowAudioSettings()
        {
            return true;
        }

        public override bool ShowSDIOutSource()
        {
            return true;
        }

        public override bool ShowMaintenance()
        {
            return true;
        }

        public override bool ShowDHCP()
        {
            return true;
        }

        public override bool ShowStatic()
        {
            return true;
        }

        public override bool ShowFromUSB1()
        {
            return true;
        }

        public override bool ShowFromUSB2()
        {
            return true;
        }

        public override bool ShowTechSupport()
        {
            return true;
        }

        public override bool ShowLineOutSource()
        {
            return true;
        }
        public override bool ShowSDIInputConnector()
        {
            return true;
        }
        public override bool ShowAnalog()
        {
            return true;
        }
    }
}
