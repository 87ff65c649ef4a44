/*
 * A console test harness for device-level helpers: it reads a driver version, reads or changes the
 * device time zone, prints network interface settings, switches an interface to a static IPv4
 * address, runs an SNMP executable, reads drive usage through an external tool, detects wall-clock
 * jumps and lists daylight-saving transitions. Main runs only the network-share loop, so the other
 * tests run only if Main is edited to call them. That loop keeps per-share counters across cycles
 * and moves each share through mount, storage-query and unmount steps based on its mount state and
 * its recent failures.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Loader;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Utilities.Device;
using System.Diagnostics;
using QUALETRO.Device;
using QUALETRO.Types;
using System.Linq;

namespace DeviceTest
{
    class Program
    {
        /// <summary>
        /// Native sleep used by TestTimer to block for a given number of milliseconds. The library
        /// is resolved on the first call, so a missing library surfaces there as a
        /// DllNotFoundException rather than at startup.
        /// </summary>
        [DllImport("libNativeSleep.so", CharSet = CharSet.Auto , EntryPoint ="sleep_ms")]
        private static extern void sleep_ms(int milliseconds);
        public static void TestVersionRetrieval()
        {
            DevicePersistentInfo di = new DevicePersistentInfo();
            Console.WriteLine("Liberatus version is " + di.LiberatusDrivers);
        }
        public static void TestTimeSettings(string[] args)
        {
            try
            {
                // With no argument the current zone is only read and printed; with an argument the
                // zone is changed.
                if (args.Length != 0)
                {
                    // Enum member names cannot contain '/' or '-', so a zone identifier is mapped
                    // to its member name first, e.g. "America/Port-au-Prince" becomes
                    // "America_Port_au_Prince". Enum.TryParse is case-sensitive here, so the
                    // casing must match the enum exactly.
                    string sTZ = args[0].Trim().Replace( '/','_' ).Replace( '-','_');
                    QUALETRO.Types.DeviceTimeZone dtz;
                    if (Enum.TryParse(sTZ, out dtz))
                    {
                        DeviceTime.ChangeTimeZone(dtz);
                        Console.WriteLine("timezone changed to " + args[0].Trim());
                    }
                    else
                    {
                        Console.WriteLine("timezone \"{0}\" not found in DeviceTimeZone enum", sTZ);
                    }
                }
                else
                {
                    QUALETRO.Types.DeviceTimeZone dt = DeviceTime.RetrieveTimeZone();
                    Console.WriteLine("timezone is " + dt.ToString());
                }
            }
            catch(Exception ex)
            {
                // Any exception from the device calls is printed with its stack trace and not
                // rethrown, so the program keeps running.
                Console.WriteLine("Exception occurred: " + Environment.NewLine + ex);
            }   
        }
        public static void TestGetInterfaceSettings()
        {
            // Each interface is printed in groups: general, Ethernet, IPv4, IPv6, proxy, then time
            // servers, domains and name servers.
            List<DeviceNetworkInterface> listInterfaces = DeviceNetworkSettings.GetNetworkInterfaces();
            foreach (DeviceNetworkInterface dni in listInterfaces)
            {
                Console.WriteLine("Interface ID : " + dni.Ethernet.Interface);
                Console.WriteLine("Interface name : " + dni.InterfaceName);
                Console.WriteLine("Service name : " + dni.ServiceName);
                Console.WriteLine("Interface Type : " + dni.InterfaceType);
                Console.WriteLine("Autoconnect enabled : " + dni.InterfaceAutoConnect.ToString());
                Console.WriteLine("Interface state : " + dni.InterfaceState);
                Console.WriteLine();
                Console.WriteLine("~~~Ethernet settings");
                Console.WriteLine("Method of connection : " + dni.Ethernet.Method);
                Console.WriteLine("Interface name : " + dni.Ethernet.Interface);
                Console.WriteLine("MAC Address : " + dni.Ethernet.Address);
                Console.WriteLine("MTU value : " + dni.Ethernet.MTU);
                Console.WriteLine();
                Console.WriteLine("~~~IPv4 settings");
                Console.WriteLine("Method of connection: " + dni.IPV4.Method);
                Console.WriteLine("IPv4 Address : " + dni.IPV4.Address);
                Console.WriteLine("Netmask : " + dni.IPV4.Netmask);
                Console.WriteLine("Gateway : " + dni.IPV4.Gateway);
                Console.WriteLine();
                Console.WriteLine("~~~IPv6 settings");
                Console.WriteLine("Method of connection: " + dni.IPV6.Method);
                Console.WriteLine("IPv6 Address : " + dni.IPV6.Address);
                Console.WriteLine("PrefixLength : " + dni.IPV6.PrefixLength);
                Console.WriteLine("Gateway : " + dni.IPV6.Gateway);
                Console.WriteLine("Privacy : " + dni.IPV6.Privacy);
                Console.WriteLine();
                Console.WriteLine("~~~Proxy settings");
                Console.WriteLine("Method of proxy: " + dni.Proxy.Method);
                Console.WriteLine("Proxy URL : " + dni.Proxy.URL);
                Console.WriteLine();
                // These three values are concatenated directly, so what is shown depends on how
                // their types implement ToString.
                Console.WriteLine("Time servers:" + dni.Timeserversettings.Timeservers);
                Console.WriteLine("Domains:" + dni.Domainsettings.Domains);
                Console.WriteLine("DNS name servers:" + dni.Nameserversettings.Nameservers);
            }
            // Waits for a key press without echoing it, so the output stays on screen.
            Console.ReadKey(true);
        }
        public static void TestSetStaticIP()
        {
            List<DeviceNetworkInterface> listInterfaces = DeviceNetworkSettings.GetNetworkInterfaces();
            // Always uses the second interface returned; with fewer than two interfaces the
            // indexer throws ArgumentOutOfRangeException.
            DeviceNetworkInterface dni = listInterfaces[1];
            // Each run flips the interface between two fixed addresses, so successive runs
            // alternate. Any other current address is treated as the wrong interface, and nothing
            // is changed.
            if (dni.IPV4.Address == "10.0.0.10")
            {
                // SetStaticIP reports failure by returning false, and that is the only case that
                // prints the missing-parameters hint.
                if (DeviceNetworkSettings.SetStaticIP(dni.Ethernet.Interface, "10.0.0.11", "255.255.255.0", "192.168.152.1"))
                {
                    Console.WriteLine("IP set to static successfully.");
                }
                else
                {
                    Console.WriteLine("Make sure IPv4 address, netmask and gateway are provided.");
                }
            }
            else if (dni.IPV4.Address == "10.0.0.11")
            {
                if (DeviceNetworkSettings.SetStaticIP(dni.Ethernet.Interface, "10.0.0.10", "255.255.255.0", "192.168.152.1"))
                {
                    Console.WriteLine("IP set to static successfully.");
                }
                else
                {
                    Console.WriteLine("Make sure IPv4 address, netmask and gateway are provided.");
                }
            }
            else
            {
                Console.WriteLine("Wrong interface");
            }
        }
        public static void TestSNMPFunctionality()
        {
            // Starts the executable by a relative file name and blocks until it exits.
            Process process = new Process();
            process.StartInfo.FileName = "QUALETRO.Device.SharpSNMP.exe";
            process.EnableRaisingEvents = true;            
            process.Start();
            process.WaitForExit();
        }

        /// <summary>
        /// Runs the GetDriveInfo tool on localPath and expects its standard output to hold three
        /// space-separated integers: total space, available free space and free space. It returns 0
        /// on success and -1 otherwise. All three outputs are zeroed first, so they stay 0 on any
        /// failure. For example, the output "1000 400 500" yields 1000, 400 and 500. Parse errors
        /// are thrown to the caller and are not turned into -1.
        /// </summary>
        public static int GetStorageInformationWithProcess(string localPath, TimeSpan timeout,
                                                    ref ulong totalSpace, ref ulong totalAvailableFreeSpace, ref ulong totalFreeSpace)
        {
            const int FAILED = -1;
            const int SUCCESS = 0;

            int result = FAILED;
            totalSpace = 0;
            totalAvailableFreeSpace = 0;
            totalFreeSpace = 0;

            string dump, errorOutput;
            int exitCode;
            // The timeout is passed through to the process runner. A false return, such as a
            // failed launch, leaves result at -1.
            if (DeviceHelper.ExecuteProcess(DevicePaths.Map("/usr/local/QUALETRO/GetDriveInfo"), " " + localPath, ProcessStartType.Synchronous, out dump, true, out errorOutput, timeout, out exitCode, false) == true)
            {
                // Any text on standard error counts as a failure, even when standard output holds
                // valid numbers.
                if( string.IsNullOrWhiteSpace( errorOutput ) && !string.IsNullOrWhiteSpace(dump) )
                {
                    // Splitting on a single space means doubled spaces produce empty entries and a
                    // count other than three, which is then a failure. ulong.Parse accepts
                    // surrounding whitespace, so a trailing newline on the last value still
                    // parses.
                    string[] value = dump.Split( ' ' );
                    if(  value?.Length == 3 )
                    {
                        totalSpace = ulong.Parse( value[0] );
                        totalAvailableFreeSpace = ulong.Parse( value[1] );
                        totalFreeSpace = ulong.Parse( value[2] );
                        result = SUCCESS;
                    }
                }
            }
            return result;
        }

        private static void TestTimer()
        {
            DateTime prior;
            DateTime current;
            Stopwatch sw = new Stopwatch();

            // For two minutes, sleeps one cycle at a time and compares successive UTC readings.
            // The Stopwatch bounds the loop on monotonic time, so a clock change does not shorten
            // or lengthen the test.
            int CYCLE_MS = 1000;

            prior = DateTime.UtcNow;
            current = DateTime.UtcNow;

            sw.Start();
            Console.WriteLine(prior.ToString("yyyy/MM/dd HH:mm:ss.ffff") + " " + sw.ElapsedMilliseconds);

            while (sw.ElapsedMilliseconds < 120000)
            {
                sleep_ms(CYCLE_MS);

                current = DateTime.UtcNow;
                TimeSpan diff = current - prior;
                // Duration makes a backward jump positive, so clock changes in both directions are
                // caught. With CYCLE_MS = 1000 the threshold is min(2000, 2000) = 2000 ms. With
                // 500 it would be min(1500, 1000) = 1000 ms.
                diff = diff.Duration();

                // If the difference of ellapsed time is more than expected, detect time change.
                if (diff.TotalMilliseconds > Math.Min(CYCLE_MS + 1000, 2 * CYCLE_MS))
                {
                    Console.WriteLine();
                    Console.WriteLine("TIME CHANGE DETECTED FROM : " + prior.ToString("yyyy/MM/dd HH:mm:ss.ffff") + " TO : " + current.ToString("yyyy/MM/dd HH:mm:ss.ffff"));
                    Console.WriteLine();
                }

                // prior moves forward every iteration, so each jump is reported once, not on every
                // later cycle.
                prior = current;
                Console.WriteLine(prior.ToString("yyyy/MM/dd HH:mm:ss.ffff") + " " + sw.ElapsedMilliseconds);
            }

            prior = DateTime.Now;
            Console.WriteLine(prior.ToString("yyyy/MM/dd HH:mm:ss.ffff") + " " + sw.ElapsedMilliseconds);

            sw.Stop();

            Console.WriteLine();
            Console.WriteLine("END!!!");
            Console.ReadLine();
        }
        private static void TestTimeZone()
        {
            ReadOnlyCollection<TimeZoneInfo> tzCollection;
            tzCollection = TimeZoneInfo.GetSystemTimeZones();

            // Prints every zone the runtime knows about and waits for Enter after each one.
            foreach (TimeZoneInfo timeZone in tzCollection)
            {
                Console.WriteLine("ID : " + timeZone.Id);
                Console.WriteLine("DISPLAY NAME : " + timeZone.DisplayName);
                Console.WriteLine("Daylight name : " + timeZone.DaylightName);
                Console.WriteLine("Standard name : " + timeZone.StandardName);
                Console.WriteLine("SupportDaylightSavingTime : " + timeZone.SupportsDaylightSavingTime.ToString());
                Console.WriteLine("Serialized String : " + timeZone.ToSerializedString());
                Console.WriteLine("ToString() : " + timeZone.ToString());
                timeZone.GetAdjustmentRules();
                Console.WriteLine("AdjustmentRule : " + timeZone.GetAdjustmentRules()?.ToString());
                Console.ReadLine();
            }
        }

        private static void TestSaveTimeZoneTimeConvert()
        {
            TimeZoneInfo tz = System.TimeZoneInfo.Local;

            DateTime localTime = DateTime.UtcNow;
            DateTime utcTime = DateTime.Now;

            // tz is the local zone and DateTime.Now has Kind Local, so the kinds match and the
            // conversion does not reject its input; the converted value is not kept.
            TimeZoneInfo.ConvertTimeToUtc(utcTime, tz);
            Console.ReadLine();
        }

        private static void TestDST()
        {
            // Steps one day at a time, at noon, from 1970 through 2100, about 47,800 iterations.
            // Each date whose UTC offset differs from the previous day's is printed, so each
            // offset change appears once, dated on the first noon after it.
            DateTime currentDate = new DateTime(1970, 1, 1, 12, 0, 0, DateTimeKind.Local);
            DateTime endDate = new DateTime(2100, 12, 31, 23, 59, 59, DateTimeKind.Local);
            TimeSpan currentOffset = TimeZoneInfo.Local.GetUtcOffset(currentDate);

            while (currentDate < endDate)
            {
                if (currentOffset != TimeZoneInfo.Local.GetUtcOffset(currentDate))
                {
                    currentOffset = TimeZoneInfo.Local.GetUtcOffset(currentDate);
                    Console.WriteLine(currentDate.ToString() + " : " + TimeZoneInfo.Local.GetUtcOffset(currentDate).ToString());
                }
                currentDate = currentDate.AddDays(1);
            }
            // Then lists the local zone's adjustment rules with their start date, end date and
            // daylight delta.
            foreach(TimeZoneInfo.AdjustmentRule adjust in TimeZoneInfo.Local.GetAdjustmentRules())
            {
                Console.WriteLine(adjust.DateStart.ToString() + " " + adjust.DateEnd.ToString() + " " + adjust.DaylightDelta.ToString() );
            }

            Console.ReadLine();
        }

        static void Main(string[] args)
        {
            // The command-line arguments are passed on as share definitions, so running with no
            // arguments uses the built-in list.
            TestHostDownAutomaticUnmount(args);
        }

        #region HostDown Tests

        /// <param name="shares">When given, the shares to use instead of the list below, one argument each:
        /// "networkPath,localPath,user,password" (e.g. "//127.0.0.1/public,/media/test/0,guest,").</param>
        private static void TestHostDownAutomaticUnmount(string[] shares)
        {
            // Each tuple holds a network path, the local mount point, the user name and the
            // password.
            List<Tuple<string, string, string, string>> _AUTOMOUNT_HASH_DATA = new List<Tuple<string, string, string, string>>()
            {
                new Tuple<string, string, string, string>(@"//10.200.2.249/public", "/media/test/0", "root", string.Empty),
                new Tuple<string, string, string, string>(@"//fileserver.example/publictemp/testuser", "/media/test/2", "guest", string.Empty),
                new Tuple<string, string, string, string>(@"//192.168.154.100/tmp", "/media/test/3", "guest", string.Empty),
                new Tuple<string, string, string, string>(@"//192.168.154.104/tmp", "/media/test/4", "guest", string.Empty),
                new Tuple<string, string, string, string>(@"//192.168.154.102/tmp", "/media/test/6", "guest", string.Empty),
                new Tuple<string, string, string, string>(@"//192.168.154.101/tmp", "/media/test/7", "guest", string.Empty),
                new Tuple<string, string, string, string>(@"//10.1.2.3/tmp", "/media/test/8", "guest", string.Empty)
            };
            // Each argument is split on commas, and its first four fields are used, e.g.
            // "//host/share,/media/test/0,guest," gives an empty password. With fewer than four
            // fields the index throws, and fields after the fourth are ignored.
            if (shares.Length != 0)
                _AUTOMOUNT_HASH_DATA = shares.Select(share => share.Split(',')).Select(f => Tuple.Create(f[0], f[1], f[2], f[3])).ToList();

            int cycle = 0;
            int maxAttempt = 5;
            // Three counter lists run in parallel with the shares, one slot per share. A capacity
            // adds no elements, so the loop below fills each slot with zero before any indexing.
            List<int> mountAttempt = new List<int>(_AUTOMOUNT_HASH_DATA.Count);
            List<int> fetchStorageAttempt = new List<int>(_AUTOMOUNT_HASH_DATA.Count);
            List<int> unMountAttempt = new List<int>(_AUTOMOUNT_HASH_DATA.Count);
            List<Task> ListTasks = new List<Task>(_AUTOMOUNT_HASH_DATA.Count);

            for (int i = 0; i < _AUTOMOUNT_HASH_DATA.Count; i++)
            {
                mountAttempt.Add(0);
                fetchStorageAttempt.Add(0);
                unMountAttempt.Add(0);
            }

            // Runs until the process is killed. There is no pause between cycles, so each cycle
            // lasts as long as its blocking mount, unmount and query calls.
            while (true)
            {
                for (int n = 0; n < _AUTOMOUNT_HASH_DATA.Count; n++)
                {
                    int cursor = n;
                    string storagelocalPath = null;
                    // Reports whether the share is mounted and, if so, the local path it is
                    // mounted on.
                    bool isMounted = NetworkShare.IsNetworkShareMounted(_AUTOMOUNT_HASH_DATA[cursor].Item1, out storagelocalPath);

                    // Healthy case: mounted where expected, with fewer than maxAttempt consecutive
                    // query failures. Drive usage is then queried with a 500 ms timeout.
                    if ( isMounted && storagelocalPath == _AUTOMOUNT_HASH_DATA[cursor].Item2 && fetchStorageAttempt[cursor] < (int)maxAttempt)
                    {
                        ulong totalSpace = 0;
                        ulong totalAvailableFreeSpace = 0;
                        ulong totalFreeSpace = 0;
                        int result = GetStorageInformationWithProcess(storagelocalPath, TimeSpan.FromMilliseconds(500), ref totalSpace, ref totalAvailableFreeSpace, ref totalFreeSpace);
                        if (result == 0)
                        {
                            // The percentage uses free space, not available free space, e.g. 250
                            // free of 1000 total gives 25.00. A total of zero makes the double
                            // division print a non-numeric value instead of throwing.
                            Console.WriteLine($"[C#{cycle} H#{cursor}] Fetching drive info from {_AUTOMOUNT_HASH_DATA[cursor].Item1} with local path {storagelocalPath} was a success. There is {(((double)(totalFreeSpace*100UL)/(double)totalSpace).ToString("N2"))}% of free space on the drive. Will try to fetch data again on next cycle.");
                            // Resetting on success means only consecutive failures count toward
                            // the unmount threshold.
                            fetchStorageAttempt[cursor] = 0;
                        }
                        else
                        {
                            // The fifth consecutive failure makes the next cycle skip the query
                            // branch and take the unmount branch instead.
                            fetchStorageAttempt[cursor]++;

                            if (fetchStorageAttempt[cursor] < (int)maxAttempt)
                            {
                                Console.WriteLine($"[C#{cycle} H#{cursor}] Fetching drive info from {_AUTOMOUNT_HASH_DATA[cursor].Item1} with local path {storagelocalPath} failed on attempt #{fetchStorageAttempt[cursor]} with result = {result}. Will try to fetch data again on next cycle.");
                            }
                            else
                            {
                                Console.WriteLine($"[C#{cycle} H#{cursor}] Fetching drive info from {_AUTOMOUNT_HASH_DATA[cursor].Item1} with local path {storagelocalPath} failed on attempt #{fetchStorageAttempt[cursor]} with result = {result}. Too much failed attempt. Network is probably lost. Will try to unmount on next cycle.");
                            }
                        }
                    }
                    else if (isMounted && (storagelocalPath != _AUTOMOUNT_HASH_DATA[cursor].Item2 || fetchStorageAttempt[cursor] >= (int)maxAttempt))
                    {
                        // Unmount case: mounted at an unexpected path, or too many query failures.
                        // The path actually in use is unmounted, not the expected one.
                        if (storagelocalPath != _AUTOMOUNT_HASH_DATA[cursor].Item2)
                        {
                            Console.WriteLine($"[C#{cycle} H#{cursor}] Weird... Local path {storagelocalPath} used to mount {_AUTOMOUNT_HASH_DATA[cursor].Item1} is not the local path expected ({_AUTOMOUNT_HASH_DATA[cursor].Item2})");
                        }
                        Result res = NetworkShare.UnmountNetworkShare(storagelocalPath);
                        if (res.IsSuccess)
                        {
                            Console.WriteLine($"[C#{cycle} H#{cursor}] Unmounting {storagelocalPath} was a success. Will try to mount on next cycle.");
                            unMountAttempt[cursor] = 0;
                            // Clearing the query counter lets the share return to the healthy
                            // branch once it is mounted again. On failure that counter stays at
                            // maxAttempt, so the unmount is retried next cycle.
                            fetchStorageAttempt[cursor] = 0;
                        }
                        else
                        {
                            // unMountAttempt only numbers the log messages; it sets no limit.
                            unMountAttempt[cursor]++;

                            Console.WriteLine($"[C#{cycle} H#{cursor}] Unmounting {storagelocalPath} failed on attempt #{unMountAttempt[cursor]} with result = {res}. Will try to unmount again on next cycle.");
                        }
                    }
                    else
                    {
                        // NetworkShare chooses the SMB version itself: the default one, then 2.0, then 3.0.
                        Result res = NetworkShare.MountNetworkShare(_AUTOMOUNT_HASH_DATA[cursor].Item1,
                                                                    new Credentials() { UserName = _AUTOMOUNT_HASH_DATA[cursor].Item3, Password = _AUTOMOUNT_HASH_DATA[cursor].Item4 },
                                                                    _AUTOMOUNT_HASH_DATA[cursor].Item2, null);
                        // Reached only when the share is not mounted. There is no retry limit, and
                        // mountAttempt only numbers the messages, so a failing mount is retried
                        // every cycle.
                        if (res.IsSuccess)
                        {
                            Console.WriteLine($"[C#{cycle} H#{cursor}] Mounting {_AUTOMOUNT_HASH_DATA[cursor].Item1} on {_AUTOMOUNT_HASH_DATA[cursor].Item2} was a success. Will try to fetch data on next cycle.");
                            mountAttempt[cursor] = 0;
                        }
                        else
                        {
                            mountAttempt[cursor]++;
                            Console.WriteLine($"[C#{cycle} H#{cursor}] Mounting {_AUTOMOUNT_HASH_DATA[cursor].Item1} on {_AUTOMOUNT_HASH_DATA[cursor].Item2} failed on attempt #{mountAttempt[cursor]} with result = {res}. Will try to mount again on next cycle.");
                        }
                    }
                }

                Console.WriteLine();
                // The cycle number tags every message as C#, next to the share index H#.
                cycle++;
            }
        }
        #endregion
    }
}
