namespace CommandCenter
{
    /// <summary>
    /// Process-wide guards shared by the service wrappers, one per service. Class_Comm and
    /// Class_CPU are busy flags that their users test, set and clear themselves; the others are
    /// monitors taken with lock().
    /// </summary>
    public static class LockRead
    {
        public static bool Class_Comm = false;
        public static bool Class_CPU = false;
        public static readonly object Class_BIOSData = new object();
        public static readonly object Class_Clock = new object();
        public static readonly object Class_DDR = new object();
        public static readonly object Class_Registry = new object();
        public static readonly object Class_SMB = new object();
        public static readonly object Class_SuperIO = new object();
    }
}
