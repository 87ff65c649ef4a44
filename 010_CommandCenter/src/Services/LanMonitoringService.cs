/*
 * Starts native IP-change monitoring when LanMonitoring.IsEmbeded is set. When an address is added
 * on the interface named "enp3s0", the callback forwards that address to
 * LanMonitoring.ChangeMonitoringIP. Dispose stops the native monitoring under the same flag.
 */
using CommandCenter.Data;
using Microsoft.Extensions.Logging;
using System;

namespace CommandCenter.Services
{
    public class LanMonitoringService : ILanMonitoringService, IDisposable
    {
        private readonly ILogger<LanMonitoringService> logger;
        private NativeMethods.OnIPChange netInterfaceHandler;

        public LanMonitoringService(ILogger<LanMonitoringService> logger)
        {
            this.logger = logger;
            // The delegate is kept in a field so it stays reachable as long as this service lives,
            // because native code holds only the function pointer.
            this.netInterfaceHandler = new NativeMethods.OnIPChange(OnIPChange);
        }

        public void Start()
        {
            if (LanMonitoring.IsEmbeded)
            {
                this.logger.LogInformation("LanMonitoring started.");
                NativeMethods.StartMonitoringIPChanges(this.netInterfaceHandler);
            }
        }

        public void Dispose()
        {
            if (LanMonitoring.IsEmbeded)
            {
                NativeMethods.StopMonitoringIPChanges();
            }
        }

        internal void OnIPChange(ref NativeMethods.InterfaceChangeValue returnData)
        {
            // Only ADD operations on that one interface name are acted on; every other
            // notification is ignored.
            if (returnData.InterfaceName.Equals("enp3s0") && returnData.Operation.Equals(OperationType.ADD))
            {

                this.logger.LogInformation("ChangeMonitoringIP to " + returnData.IPAdress);
                LanMonitoring.ChangeMonitoringIP(returnData.IPAdress);
            }
        }
    }
}
