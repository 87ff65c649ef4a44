namespace CommandCenter.SharedMemory
{
    internal partial class SharedMemory
    {
    }
}
