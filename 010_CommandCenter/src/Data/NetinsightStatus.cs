namespace CommandCenter.Data
{
    /// <summary>
    /// The connection state the Netinsight connector container writes to its status file.
    /// </summary>
    public class NetinsightStatus
    {
        public bool ConnectionStatus { get; set; }
    }
}
