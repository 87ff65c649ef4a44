/*
 * Reads a path from the first command-line argument, passes it to a native function in a shared
 * library, and prints the three sizes it returns, space-separated, or a FAIL message on standard
 * error.
 */
using System;
using System.Runtime.InteropServices;

namespace GetDriveInfo
{
    class Program
    {
        /// <summary>
        /// The path is marshalled as an ANSI C string; the native side writes the three sizes
        /// through the ref parameters and returns 0 on success.
        /// </summary>
        [DllImport("libGetDriveInfo.so", EntryPoint = "GetDriveInfo", CallingConvention = CallingConvention.Cdecl)]
        static extern int GetDriveInfo([MarshalAs(UnmanagedType.LPStr)] string path, ref ulong totalSpace, ref ulong totalAvailableFreeSpace, ref ulong totalFreeSpace);

        public static void Main(string[] args)
        {
            // Handles both a null and an empty argument array.
            if ((args?.Length ?? 0) == 0)
            {
                Console.Error.WriteLine("FAIL: No path given.");
                return;
            }

            ulong totalSpace = 0u, totalAvailableFreeSpace = 0u, totalFreeSpace = 0u;
            try
            {
                // Any nonzero return is reported as an errno, and the sizes are not printed.
                int errno = GetDriveInfo(args[0], ref totalSpace, ref totalAvailableFreeSpace, ref totalFreeSpace);
                if (errno == 0)
                {
                    Console.WriteLine($"{totalSpace} {totalAvailableFreeSpace} {totalFreeSpace}");
                }
                else
                {
                    Console.Error.WriteLine($"FAIL: errno {errno}");
                }
            }
            catch (System.DllNotFoundException)
            {
                // The library is loaded at the first call, so a missing library is caught here.
                Console.Error.WriteLine("FAIL: Library \"libGetDriveInfo.so\" no found.");
            }
        }
    }
}
