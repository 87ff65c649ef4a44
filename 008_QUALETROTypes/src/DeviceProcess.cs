/*
 * Names device processes from Unknown at 0; using Watchdog compiles only with a warning.
 */
namespace QUALETRO.Types;

public enum DeviceProcess
{
    Unknown,
    Device,
    DeviceWebService,
    CommandWebService,
    Upnp,
    [Obsolete("QUALETRO.Watchdog.exe has been replaced by the system's watchdog mechanism")]
    Watchdog,
    TcpServer,
    UpdaterWebService,
}
