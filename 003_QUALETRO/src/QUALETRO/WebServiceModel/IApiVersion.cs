namespace QUALETRO.WebServiceModel
{
    /// <summary>
    /// A request of the versioned REST API; Version is the {Version} part of the route, "v2".
    /// </summary>
    public interface IApiVersion
    {
        string Version { get; }
    }

    /// <summary>
    /// A request that can work on the pending (temporary) settings instead of the device's
    /// current settings.
    /// </summary>
    public interface IPendingChanges
    {
        bool PendingChanges { get; }
    }

    /// <summary>
    /// A request that carries the token registered when two devices were paired.
    /// </summary>
    public interface ITokenResource
    {
        string AuthToken { get; }
    }
}
