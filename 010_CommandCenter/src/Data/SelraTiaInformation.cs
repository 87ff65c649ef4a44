using QUALETRO.Types;

namespace CommandCenter.Data
{
    /// <summary>
    /// The values the SelraTia container is created with.
    /// </summary>
    public class SelraTiaInformation : IDeepCloneable
    {
        public string TxCoreAddress { get; set; } = string.Empty;

        public object DeepClone()
        {
            return MemberwiseClone();
        }
    }
}
