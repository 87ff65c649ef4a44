namespace CommandCenter
{
    /// <summary>
    /// Process-wide guards shared by the service wrappers, one per service. Class_Comm and
    /// Class_CPU are busy flags that their users take with Take and clear themselves; the others
    /// are monitors taken with lock().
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
        private static readonly object Busy = new object();

        /// <summary>
        /// Sets the busy flag if it is clear and tells whether it did; the test and the set are one
        /// step, so two threads cannot both take it.
        /// </summary>
        public static bool Take(ref bool flag)
        {
            lock (Busy)
            {
                if (flag)
                    return false;
                flag = true;
                return true;
            }
        }
    }
}
