using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    /// <summary>
    /// Syslog message endpoint configuration, can deliver to host file, host sylog server or remote syslog collector
    /// </summary>
    [DataContract]
    public class RemoteSyslogConfiguration: LocalSyslogConfiguration
    {
        /// <summary>
        /// IP address or DNS name of Syslog server for received messages.  Not used with LogType.EventViewer
        /// </summary>
        [DataMember]
        public Uri Host { get; set; }

        /// <summary>
        /// Port to listen for Syslog messages.  Not used with LogType.EventViewer
        /// </summary>
        [DataMember]
        public int Port { get; set; }
    }
}
