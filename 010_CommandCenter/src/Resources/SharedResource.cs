namespace CommandCenter.Resources
{
    /// <summary>
    /// Marker type of the shared localizer: its strings are the resources named SharedResource.
    /// </summary>
    public class SharedResource
    {
    }

    /// <summary>
    /// Marker whose name is the shared resource key of the headphone output.
    /// </summary>
    public class Headphone
    {
    }
}
