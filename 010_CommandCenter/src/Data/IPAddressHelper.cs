using System.Diagnostics.CodeAnalysis;

namespace CommandCenter.Data
{
    public static class IPAddressHelper
    {
        [SuppressMessage("Style", "IDE0019:Use pattern matching", Justification = "<Pending>")]
        public static bool IsDecentIPv4Address(string address)
        {
            if (string.IsNullOrEmpty(address))
                return false;

            bool isIpSave = true;

            var addressSplit = address.Split(new char[] { '.' });

            if (addressSplit.Length != 4)
                isIpSave = false;
            else
            {
                int intValue;
                int[] byteArray = new int[4];
                for (int i = 0; i < 4; i++)
                {
                    // int.TryParse with its default style also accepts surrounding whitespace and
                    // a leading sign, so parts such as " 7" or "+7" pass.
                    if (int.TryParse(addressSplit[i], out intValue) == false)
                    {
                        isIpSave = false;
                        break;
                    }

                    if (intValue < 0 || intValue > 255)
                    {
                        isIpSave = false;
                        break;
                    }

                    byteArray[i] = intValue;
                }

                if (isIpSave)
                    isIpSave = (byteArray[0] > 0);
            }
            
            return isIpSave;
        }
    }
}
