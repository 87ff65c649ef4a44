/*
 * Passes hardware settings and readings between this class and a separately running
 * PELRAVELSuperIO_CC service, using an INI file through read_INI and registry values through
 * GetRegDWORD. The setters (GPIO outputs and the VTT, VSYS and VRAM voltages) hold the
 * LockRead.Class_SuperIO monitor while they write hex-formatted values to an INI section named
 * after the operation. They then build a fresh ServiceClient and send the matching ServiceCommand
 * only when that client reports Running. The fan and fixed temperature getters map a hardware id
 * to a registry value name and read it once. The other temperature getter and the voltage getters
 * first post a request in the INI, then poll for up to about 180 ms for the answer.
 */
using System;
using System.ServiceProcess;
using System.Threading;
using CommandCenter.Common;

namespace CommandCenter.Class
{
    public partial class Class_PELRAVELSuperIOService : IDisposable
    {
        /// <summary>
        /// Stores one or two GPIO pin/data pairs under section "hw_setOutputGPIO" and asks the
        /// service to apply them. The key is GPIO{n}XPIN, and n is picked by gpioxpin, or by
        /// gpioxpin2 in the two-pair branches. The second pair is only looked at when gpioxpin is 0
        /// or 2 and gpioxpin2 is not negative; for gpioxpin 1 or 3 to 8 it is ignored. Any gpioxpin
        /// outside 0 to 8 falls through the switch, so nothing is written or sent and the method
        /// just releases the lock.
        /// </summary>
        public void hw_setOutputGPIO(int gpioxpin, int gpioxpin_2, int gpiodata, int gpioxpin2 = -1, int gpioxpin2_2 = -1, int gpiodata2 = -1)
        {
            // Monitor.Enter sets this to true only once the lock is actually taken, so the finally
            // block releases only a lock this call holds, even if Enter itself throws.
            var status = false;
            try
            {
                // 确保设置这些重要的值时其它线程不能访问冲突

                Monitor.Enter(LockRead.Class_SuperIO, ref status);
                // Assigned in every case that does work; the value format is hex fields, each
                // followed by ';'.
                string combinedData;
                switch (gpioxpin)
                {
                    case 0:
                        // gpioxpin2 defaults to -1, so callers that pass only three arguments take
                        // the single-pair else branch below.
                        if (gpioxpin2 >= 0)
                        {
                            // Here the INI key follows gpioxpin2 rather than gpioxpin. For
                            // example, gpioxpin=0 and gpioxpin2=5 write under GPIO5XPIN. A
                            // gpioxpin2 of 9 or more matches no case, and the call does nothing.
                            switch (gpioxpin2)
                            {
                                case 0:
                                    // "{0:X}" writes each int as uppercase hex with no prefix. For
                                    // example, gpioxpin_2=10, gpiodata=1, gpioxpin2_2=3 and
                                    // gpiodata2=255 give "A;1;3;FF;". A negative value comes out
                                    // as its 32-bit two's complement, so -1 becomes "FFFFFFFF".
                                    combinedData = string.Format("{0:X};{1:X};{2:X};{3:X};", gpioxpin_2, gpiodata, gpioxpin2_2, gpiodata2);
                                    // The INI write comes before the service command, so the
                                    // service can find the new data already on disk when the
                                    // command arrives. The write happens even if the service turns
                                    // out not to be running.
                                    read_INI.IniWriteValue("hw_setOutputGPIO", "GPIO0XPIN", combinedData);

                                    // A new client replaces the shared cli field on every call.
                                    // That replacement happens while the lock is held, so
                                    // concurrent setters in this class do not swap it mid-use.
                                    cli = new ServiceClient("PELRAVELSuperIO_CC");
                                    // The command is only sent when the service reports Running;
                                    // otherwise the INI value stays on disk without being acted on
                                    // here.
                                    if (cli.status == ServiceControllerStatus.Running) cli.Execute(ServiceCommand.WM_SET_OUTPUT_GPIO);
                                    break;
                                // Cases 1 to 8 repeat case 0 with the digit in the key changed to
                                // match gpioxpin2.
                                case 1:
                                    combinedData = string.Format("{0:X};{1:X};{2:X};{3:X};", gpioxpin_2, gpiodata, gpioxpin2_2, gpiodata2);
                                    read_INI.IniWriteValue("hw_setOutputGPIO", "GPIO1XPIN", combinedData);

                                    cli = new ServiceClient("PELRAVELSuperIO_CC");
                                    if (cli.status == ServiceControllerStatus.Running) cli.Execute(ServiceCommand.WM_SET_OUTPUT_GPIO);
                                    break;
                                case 2:
                                    combinedData = string.Format("{0:X};{1:X};{2:X};{3:X};", gpioxpin_2, gpiodata, gpioxpin2_2, gpiodata2);
                                    read_INI.IniWriteValue("hw_setOutputGPIO", "GPIO2XPIN", combinedData);

                                    cli = new ServiceClient("PELRAVELSuperIO_CC");
                                    if (cli.status == ServiceControllerStatus.Running) cli.Execute(ServiceCommand.WM_SET_OUTPUT_GPIO);
                                    break;
                                case 3:
                                    combinedData = string.Format("{0:X};{1:X};{2:X};{3:X};", gpioxpin_2, gpiodata, gpioxpin2_2, gpiodata2);
                                    read_INI.IniWriteValue("hw_setOutputGPIO", "GPIO3XPIN", combinedData);

                                    cli = new ServiceClient("PELRAVELSuperIO_CC");
                                    if (cli.status == ServiceControllerStatus.Running) cli.Execute(ServiceCommand.WM_SET_OUTPUT_GPIO);
                                    break;
                                case 4:
                                    combinedData = string.Format("{0:X};{1:X};{2:X};{3:X};", gpioxpin_2, gpiodata, gpioxpin2_2, gpiodata2);
                                    read_INI.IniWriteValue("hw_setOutputGPIO", "GPIO4XPIN", combinedData);

                                    cli = new ServiceClient("PELRAVELSuperIO_CC");
                                    if (cli.status == ServiceControllerStatus.Running) cli.Execute(ServiceCommand.WM_SET_OUTPUT_GPIO);
                                    break;
                                case 5:
                                    combinedData = string.Format("{0:X};{1:X};{2:X};{3:X};", gpioxpin_2, gpiodata, gpioxpin2_2, gpiodata2);
                                    read_INI.IniWriteValue("hw_setOutputGPIO", "GPIO5XPIN", combinedData);

                                    cli = new ServiceClient("PELRAVELSuperIO_CC");
                                    if (cli.status == ServiceControllerStatus.Running) cli.Execute(ServiceCommand.WM_SET_OUTPUT_GPIO);
                                    break;
                                case 6:
                                    combinedData = string.Format("{0:X};{1:X};{2:X};{3:X};", gpioxpin_2, gpiodata, gpioxpin2_2, gpiodata2);
                                    read_INI.IniWriteValue("hw_setOutputGPIO", "GPIO6XPIN", combinedData);

                                    cli = new ServiceClient("PELRAVELSuperIO_CC");
                                    if (cli.status == ServiceControllerStatus.Running) cli.Execute(ServiceCommand.WM_SET_OUTPUT_GPIO);
                                    break;
                                case 7:
                                    combinedData = string.Format("{0:X};{1:X};{2:X};{3:X};", gpioxpin_2, gpiodata, gpioxpin2_2, gpiodata2);
                                    read_INI.IniWriteValue("hw_setOutputGPIO", "GPIO7XPIN", combinedData);

                                    cli = new ServiceClient("PELRAVELSuperIO_CC");
                                    if (cli.status == ServiceControllerStatus.Running) cli.Execute(ServiceCommand.WM_SET_OUTPUT_GPIO);
                                    break;
                                case 8:
                                    combinedData = string.Format("{0:X};{1:X};{2:X};{3:X};", gpioxpin_2, gpiodata, gpioxpin2_2, gpiodata2);
                                    read_INI.IniWriteValue("hw_setOutputGPIO", "GPIO8XPIN", combinedData);

                                    cli = new ServiceClient("PELRAVELSuperIO_CC");
                                    if (cli.status == ServiceControllerStatus.Running) cli.Execute(ServiceCommand.WM_SET_OUTPUT_GPIO);
                                    break;
                            }
                        }
                        else
                        {
                            // Single pair: for example, gpioxpin_2=4 and gpiodata=0 store "4;0;"
                            // under GPIO0XPIN.
                            combinedData = string.Format("{0:X};{1:X};", gpioxpin_2, gpiodata);
                            read_INI.IniWriteValue("hw_setOutputGPIO", "GPIO0XPIN", combinedData);

                            cli = new ServiceClient("PELRAVELSuperIO_CC");
                            if (cli.status == ServiceControllerStatus.Running) cli.Execute(ServiceCommand.WM_SET_OUTPUT_GPIO);
                        }
                        break;
                    // Pins 1 and 3 to 8 accept only one pair; gpioxpin2, gpioxpin2_2 and gpiodata2
                    // have no effect for them.
                    case 1:
                        combinedData = string.Format("{0:X};{1:X};", gpioxpin_2, gpiodata);
                        read_INI.IniWriteValue("hw_setOutputGPIO", "GPIO1XPIN", combinedData);

                        cli = new ServiceClient("PELRAVELSuperIO_CC");
                        if (cli.status == ServiceControllerStatus.Running) cli.Execute(ServiceCommand.WM_SET_OUTPUT_GPIO);
                        break;
                    case 2:
                        // Pin 2 has the same two-pair handling as pin 0, including the key being
                        // chosen by gpioxpin2.
                        if (gpioxpin2 >= 0)
                        {
                            switch (gpioxpin2)
                            {
                                case 0:
                                    combinedData = string.Format("{0:X};{1:X};{2:X};{3:X};", gpioxpin_2, gpiodata, gpioxpin2_2, gpiodata2);
                                    read_INI.IniWriteValue("hw_setOutputGPIO", "GPIO0XPIN", combinedData);

                                    cli = new ServiceClient("PELRAVELSuperIO_CC");
                                    if (cli.status == ServiceControllerStatus.Running) cli.Execute(ServiceCommand.WM_SET_OUTPUT_GPIO);
                                    break;
                                case 1:
                                    combinedData = string.Format("{0:X};{1:X};{2:X};{3:X};", gpioxpin_2, gpiodata, gpioxpin2_2, gpiodata2);
                                    read_INI.IniWriteValue("hw_setOutputGPIO", "GPIO1XPIN", combinedData);

                                    cli = new ServiceClient("PELRAVELSuperIO_CC");
                                    if (cli.status == ServiceControllerStatus.Running) cli.Execute(ServiceCommand.WM_SET_OUTPUT_GPIO);
                                    break;
                                case 2:
                                    combinedData = string.Format("{0:X};{1:X};{2:X};{3:X};", gpioxpin_2, gpiodata, gpioxpin2_2, gpiodata2);
                                    read_INI.IniWriteValue("hw_setOutputGPIO", "GPIO2XPIN", combinedData);

                                    cli = new ServiceClient("PELRAVELSuperIO_CC");
                                    if (cli.status == ServiceControllerStatus.Running) cli.Execute(ServiceCommand.WM_SET_OUTPUT_GPIO);
                                    break;
                                case 3:
                                    combinedData = string.Format("{0:X};{1:X};{2:X};{3:X};", gpioxpin_2, gpiodata, gpioxpin2_2, gpiodata2);
                                    read_INI.IniWriteValue("hw_setOutputGPIO", "GPIO3XPIN", combinedData);

                                    cli = new ServiceClient("PELRAVELSuperIO_CC");
                                    if (cli.status == ServiceControllerStatus.Running) cli.Execute(ServiceCommand.WM_SET_OUTPUT_GPIO);
                                    break;
                                case 4:
                                    combinedData = string.Format("{0:X};{1:X};{2:X};{3:X};", gpioxpin_2, gpiodata, gpioxpin2_2, gpiodata2);
                                    read_INI.IniWriteValue("hw_setOutputGPIO", "GPIO4XPIN", combinedData);

                                    cli = new ServiceClient("PELRAVELSuperIO_CC");
                                    if (cli.status == ServiceControllerStatus.Running) cli.Execute(ServiceCommand.WM_SET_OUTPUT_GPIO);
                                    break;
                                case 5:
                                    combinedData = string.Format("{0:X};{1:X};{2:X};{3:X};", gpioxpin_2, gpiodata, gpioxpin2_2, gpiodata2);
                                    read_INI.IniWriteValue("hw_setOutputGPIO", "GPIO5XPIN", combinedData);

                                    cli = new ServiceClient("PELRAVELSuperIO_CC");
                                    if (cli.status == ServiceControllerStatus.Running) cli.Execute(ServiceCommand.WM_SET_OUTPUT_GPIO);
                                    break;
                                case 6:
                                    combinedData = string.Format("{0:X};{1:X};{2:X};{3:X};", gpioxpin_2, gpiodata, gpioxpin2_2, gpiodata2);
                                    read_INI.IniWriteValue("hw_setOutputGPIO", "GPIO6XPIN", combinedData);

                                    cli = new ServiceClient("PELRAVELSuperIO_CC");
                                    if (cli.status == ServiceControllerStatus.Running) cli.Execute(ServiceCommand.WM_SET_OUTPUT_GPIO);
                                    break;
                                case 7:
                                    combinedData = string.Format("{0:X};{1:X};{2:X};{3:X};", gpioxpin_2, gpiodata, gpioxpin2_2, gpiodata2);
                                    read_INI.IniWriteValue("hw_setOutputGPIO", "GPIO7XPIN", combinedData);

                                    cli = new ServiceClient("PELRAVELSuperIO_CC");
                                    if (cli.status == ServiceControllerStatus.Running) cli.Execute(ServiceCommand.WM_SET_OUTPUT_GPIO);
                                    break;
                                case 8:
                                    combinedData = string.Format("{0:X};{1:X};{2:X};{3:X};", gpioxpin_2, gpiodata, gpioxpin2_2, gpiodata2);
                                    read_INI.IniWriteValue("hw_setOutputGPIO", "GPIO8XPIN", combinedData);

                                    cli = new ServiceClient("PELRAVELSuperIO_CC");
                                    if (cli.status == ServiceControllerStatus.Running) cli.Execute(ServiceCommand.WM_SET_OUTPUT_GPIO);
                                    break;
                            }
                        }
                        else
                        {
                            // Without a second pair, pin 2 writes two fields under GPIO2XPIN.
                            combinedData = string.Format("{0:X};{1:X};", gpioxpin_2, gpiodata);
                            read_INI.IniWriteValue("hw_setOutputGPIO", "GPIO2XPIN", combinedData);

                            cli = new ServiceClient("PELRAVELSuperIO_CC");
                            if (cli.status == ServiceControllerStatus.Running) cli.Execute(ServiceCommand.WM_SET_OUTPUT_GPIO);
                        }
                        break;
                    case 3:
                        combinedData = string.Format("{0:X};{1:X};", gpioxpin_2, gpiodata);
                        read_INI.IniWriteValue("hw_setOutputGPIO", "GPIO3XPIN", combinedData);

                        cli = new ServiceClient("PELRAVELSuperIO_CC");
                        if (cli.status == ServiceControllerStatus.Running) cli.Execute(ServiceCommand.WM_SET_OUTPUT_GPIO);
                        break;
                    case 4:
                        combinedData = string.Format("{0:X};{1:X};", gpioxpin_2, gpiodata);
                        read_INI.IniWriteValue("hw_setOutputGPIO", "GPIO4XPIN", combinedData);

                        cli = new ServiceClient("PELRAVELSuperIO_CC");
                        if (cli.status == ServiceControllerStatus.Running) cli.Execute(ServiceCommand.WM_SET_OUTPUT_GPIO);
                        break;
                    case 5:
                        combinedData = string.Format("{0:X};{1:X};", gpioxpin_2, gpiodata);
                        read_INI.IniWriteValue("hw_setOutputGPIO", "GPIO5XPIN", combinedData);

                        cli = new ServiceClient("PELRAVELSuperIO_CC");
                        if (cli.status == ServiceControllerStatus.Running) cli.Execute(ServiceCommand.WM_SET_OUTPUT_GPIO);
                        break;
                    case 6:
                        combinedData = string.Format("{0:X};{1:X};", gpioxpin_2, gpiodata);
                        read_INI.IniWriteValue("hw_setOutputGPIO", "GPIO6XPIN", combinedData);

                        cli = new ServiceClient("PELRAVELSuperIO_CC");
                        if (cli.status == ServiceControllerStatus.Running) cli.Execute(ServiceCommand.WM_SET_OUTPUT_GPIO);
                        break;
                    case 7:
                        combinedData = string.Format("{0:X};{1:X};", gpioxpin_2, gpiodata);
                        read_INI.IniWriteValue("hw_setOutputGPIO", "GPIO7XPIN", combinedData);

                        cli = new ServiceClient("PELRAVELSuperIO_CC");
                        if (cli.status == ServiceControllerStatus.Running) cli.Execute(ServiceCommand.WM_SET_OUTPUT_GPIO);
                        break;
                    // gpioxpin=8 writes "{gpioxpin_2};{gpiodata};" in hex under GPIO8XPIN, then
                    // signals the service just like the other cases.
                    case 8:
                        combinedData = string.Format("{0:X};{1:X};", gpioxpin_2, gpiodata);
                        read_INI.IniWriteValue("hw_setOutputGPIO", "GPIO8XPIN", combinedData);

                        cli = new ServiceClient("PELRAVELSuperIO_CC");
                        if (cli.status == ServiceControllerStatus.Running) cli.Execute(ServiceCommand.WM_SET_OUTPUT_GPIO);
                        break;
                }

            }
            finally
            {
                // This is only true if Monitor.Enter succeeded, so an exception thrown before the
                // lock was taken does not cause an Exit on a lock this thread does not hold.
                if (status)
                {
                    Monitor.Exit(LockRead.Class_SuperIO);
                }
            }
        }
         
        /// <summary>
        ///     获得风扇转速
        /// </summary>
        /// <param name="FanSpeed_data">风扇ID号：传入值范围160～192</param>
        /// <returns></returns>
        public int hw_GetFanSpeed(int FanSpeed_data)
        {
            // Stays 0 for any id that is not listed, so callers cannot tell an unknown id from a
            // reading of 0.
            int val = 0;
            // Only the exact ids 0xA0, 0xB0 and 0xC0 (160, 176 and 192) are mapped. Values in
            // between, such as 0xA1, perform no read.
            switch (FanSpeed_data)
            {
                case 0xA0:
                    // Reads value FAN1 under FanID_key in HKEY_LOCAL_MACHINE, passing 0 as the
                    // third argument to GetRegDWORD. This getter takes no lock and sends no
                    // request to the service.
                    val = GetRegDWORD(FanID_key,
                        "FAN1", 0, Microsoft.Win32.RegistryHive.LocalMachine, false);
                    break;
                case 0xB0:
                    val = GetRegDWORD(FanID_key,
                        "FAN2", 0, Microsoft.Win32.RegistryHive.LocalMachine, false);
                    break;
                case 0xC0:
                    val = GetRegDWORD(FanID_key,
                        "FAN3", 0, Microsoft.Win32.RegistryHive.LocalMachine, false);
                    break;

            }
            // This is the stored registry value as read; no conversion is applied here.
            return val;
        }
        /// <summary>
        ///     专用方法：获得风扇转速
        /// </summary>
        /// <param name="nFanSpeed_data">风扇ID号：传入值范围C0～CE</param>
        /// <returns></returns>
        public int hw_GetnFanSpeed(int nFanSpeed_data)
        {
            int val = 0;
            // Even ids from 0xC0 to 0xCA, plus 0xCE, map to nFAN1 to nFAN7 in order. 0xCC is not
            // listed, so it returns 0.
            switch (nFanSpeed_data)
            {
                case 0xC0:
                    val = GetRegDWORD(FanID_key,
                        "nFAN1", 0, Microsoft.Win32.RegistryHive.LocalMachine, false);
                    break;
                case 0xC2:
                    val = GetRegDWORD(FanID_key,
                        "nFAN2", 0, Microsoft.Win32.RegistryHive.LocalMachine, false);
                    break;
                case 0xC4:
                    val = GetRegDWORD(FanID_key,
                        "nFAN3", 0, Microsoft.Win32.RegistryHive.LocalMachine, false);
                    break;
                case 0xC6:
                    val = GetRegDWORD(FanID_key,
                        "nFAN4", 0, Microsoft.Win32.RegistryHive.LocalMachine, false);
                    break;
                case 0xC8:
                    val = GetRegDWORD(FanID_key,
                        "nFAN5", 0, Microsoft.Win32.RegistryHive.LocalMachine, false);
                    break;
                case 0xCA:
                    val = GetRegDWORD(FanID_key,
                        "nFAN6", 0, Microsoft.Win32.RegistryHive.LocalMachine, false);
                    break;
                // 0xCE, not 0xCC, maps to nFAN7.
                case 0xCE:
                    val = GetRegDWORD(FanID_key,
                        "nFAN7", 0, Microsoft.Win32.RegistryHive.LocalMachine, false);
                    break;
                // The odd ids 0xC1 to 0xC9 are matched explicitly but perform no read, so they
                // return 0, the same as any unlisted id.
                case 0xC1:
                    break;
                case 0xC3:
                    break;
                case 0xC5:
                    break;
                case 0xC7:
                    break;
                case 0xC9:
                    break;
            }
            // Returns 0 when no case read a value.
            return val;
        }


        /// <summary>
        ///     获得温度读数
        /// </summary>
        /// <param name="TemperatureID_index">温度ID号：传入值范围72～7E</param>
        /// <returns></returns>
        public int hw_GetTemperature(int TemperatureID_index)
        {
            int val = 0;
            // The mapping is not in index order: 0x72, 0x74 and 0x76 map to Temperature1 to
            // Temperature3, 0x7E maps to Temperature4, 0x7A to Temperature5 and 0x79 to
            // Temperature6.
            switch (TemperatureID_index)
            {
                case 0x72:
                    val = GetRegDWORD(TemperatureID_key,
                        "Temperature1", 0, Microsoft.Win32.RegistryHive.LocalMachine, false);
                    break;
                case 0x74:
                    val = GetRegDWORD(TemperatureID_key,
                        "Temperature2", 0, Microsoft.Win32.RegistryHive.LocalMachine, false);
                    break;
                case 0x76:
                    val = GetRegDWORD(TemperatureID_key,
                        "Temperature3", 0, Microsoft.Win32.RegistryHive.LocalMachine, false);
                    break;
                // 0x7E is checked before 0x7A and 0x79 here; switch order does not matter because
                // every case label is distinct.
                case 0x7E:
                    val = GetRegDWORD(TemperatureID_key,
                        "Temperature4", 0, Microsoft.Win32.RegistryHive.LocalMachine, false);
                    break;
                case 0x7A:
                    val = GetRegDWORD(TemperatureID_key,
                        "Temperature5", 0, Microsoft.Win32.RegistryHive.LocalMachine, false);
                    break;
                case 0x79:
                    val = GetRegDWORD(TemperatureID_key,
                        "Temperature6", 0, Microsoft.Win32.RegistryHive.LocalMachine, false);
                    break;
                // 0x73, 0x75, 0x77 and 0x78 are matched but read nothing, so they return 0.
                case 0x73:
                    break;
                case 0x75:
                    break;
                case 0x77:
                    break;
                case 0x78:
                    break;
            }
            // The result is 0 for unread ids and the raw registry DWORD otherwise.
            return val;
        }
        /// <summary>
        ///     专用方法：获得温度读数
        /// </summary>
        /// <param name="nTemperatureID_index">温度ID号</param>
        /// <returns></returns>
        public int hw_GetnTemperature(int nTemperatureID_index)
        {
            // Unlike hw_GetTemperature, this method accepts any index and derives the registry
            // value name from it. No lock is taken.
            int val = 0;

            // Counts the 30 ms waits; it bounds the loop to six waits.
            int count = 0;
            // 把温度索引写入INI
            read_INI.IniWriteValue("hw_GetnTemperature", "Temperature", string.Format("{0:X}",
                nTemperatureID_index));
            // Polls the INI request key until it reads back empty. Either way the loop ends by
            // reading the registry value "Temperature_" followed by the index in uppercase hex,
            // for example 0x7B gives "Temperature_7B" and 10 gives "Temperature_A".
            while (true)
            {
                // An empty key is treated as the request having been consumed, so the registry
                // value is read at once.
                if (String.IsNullOrEmpty(read_INI.IniReadValue("hw_GetnTemperature", "Temperature")))
                {
                    // Builds the value name from the same hex format that was written to the INI,
                    // so request and result use matching text.
                    val = GetRegDWORD(TemperatureID_key,
                        "Temperature_" + string.Format("{0:X}", nTemperatureID_index), 0, Microsoft.Win32.RegistryHive.LocalMachine, false);
                    break;
                }
                else
                {
                    // 如果没有就跳循环
                    if (count > 5)
                    {
                        // Once the six waits are used up, the registry value is read anyway, even
                        // though the request key is still set. The result may then be whatever was
                        // stored earlier, or 0.
                        val = GetRegDWORD(TemperatureID_key,
                        "Temperature_" + string.Format("{0:X}", nTemperatureID_index), 0, Microsoft.Win32.RegistryHive.LocalMachine, false);
                        break;
                    }
                    else
                    {
                        // Trace: count goes 0 to 6 over six waits, about 180 ms in total. The
                        // seventh non-empty read sees count > 5 and falls through to the read
                        // above.
                        count++;
                        // Calling Join on the current thread can never complete, so this blocks
                        // for the 30 ms timeout, acting as a sleep.
                        Thread.CurrentThread.Join(30);
                    }
                }
            }

            // Returns the registry DWORD, or 0 if GetRegDWORD yields 0.
            return val;
        }

        /// <summary>
        /// 获得电压值 VTT
        /// </summary>
        /// <returns></returns>
        public int hw_getVTT()
        {
            // A reading of 0 is also the "not ready" signal below, so a true zero voltage cannot
            // be told apart from a timeout.
            int val = 0;
            int count = 0;
            // Posts a request by writing "on" under section "hw_GetOtherVolt", then waits for the
            // service's answer in the registry. No lock is taken.
            read_INI.IniWriteValue("hw_GetOtherVolt", "Volt_VTT", "on");
            // Up to seven registry reads with six 30 ms waits between them, so the worst case is
            // about 180 ms plus the cost of the reads.
            while (true)
            {
                // Nothing in this method clears Volt_VTT beforehand, so a nonzero value already
                // stored ends the wait on the first read.
                val = GetRegDWORD(OtherVolt_key,
                        "Volt_VTT", 0, Microsoft.Win32.RegistryHive.LocalMachine, false);
                // A nonzero DWORD is taken as the answer.
                if (val != 0)
                {
                    break;
                }
                else
                {
                    // 如果没有就跳循环
                    if (count > 5)
                    {
                        // Reached on the seventh zero read (count has reached 6), so val is 0
                        // here.
                        break;
                    }
                    else
                    {
                        count++;
                        // Blocks this thread for 30 ms; see hw_GetnTemperature for how Join on the
                        // current thread works.
                        Thread.CurrentThread.Join(30);
                    }
                }
            }
            // Either the first nonzero reading, or 0 after the timeout.
            return val;
        }

        /// <summary>
        /// 获得电压值 VTT2
        /// </summary>
        /// <returns></returns>
        public int hw_getVTT2()
        {
            int val = 0;
            int count = 0;
            // Same request-then-poll pattern as hw_getVTT, for the Volt_VTT2 key and registry
            // value.
            read_INI.IniWriteValue("hw_GetOtherVolt", "Volt_VTT2", "on");
            while (true)
            {
                val = GetRegDWORD(OtherVolt_key,
                        "Volt_VTT2", 0, Microsoft.Win32.RegistryHive.LocalMachine, false);
                if (val != 0)
                {
                    break;
                }
                else
                {
                    // 如果没有就跳循环
                    if (count > 5)
                    {
                        break;
                    }
                    else
                    {
                        count++;
                        Thread.CurrentThread.Join(30);
                    }
                }
            }
            return val;
        }

        /// <summary>
        /// 获得电压值 VSYS
        /// </summary>
        /// <returns></returns>
        public int hw_getVSYS()
        {
            int val = 0;
            int count = 0;
            // Requests Volt_VSYS through the INI, then polls the registry value of the same name
            // with the same seven-read limit.
            read_INI.IniWriteValue("hw_GetOtherVolt", "Volt_VSYS", "on");
            while (true)
            {
                val = GetRegDWORD(OtherVolt_key,
                        "Volt_VSYS", 0, Microsoft.Win32.RegistryHive.LocalMachine, false);
                if (val != 0)
                {
                    break;
                }
                else
                {
                    // 如果没有就跳循环
                    if (count > 5)
                    {
                        break;
                    }
                    else
                    {
                        count++;
                        Thread.CurrentThread.Join(30);
                    }
                }
            }
            return val;
        }

        /// <summary>
        /// 获得电压值 VSYS2
        /// </summary>
        /// <returns></returns>
        public int hw_getVSYS2()
        {
            int val = 0;
            int count = 0;
            // Requests Volt_VSYS2; a stored nonzero value is returned immediately, and zero
            // readings are retried up to six times.
            read_INI.IniWriteValue("hw_GetOtherVolt", "Volt_VSYS2", "on");
            while (true)
            {
                val = GetRegDWORD(OtherVolt_key,
                        "Volt_VSYS2", 0, Microsoft.Win32.RegistryHive.LocalMachine, false);
                if (val != 0)
                {
                    break;
                }
                else
                {
                    // 如果没有就跳循环
                    if (count > 5)
                    {
                        break;
                    }
                    else
                    {
                        count++;
                        Thread.CurrentThread.Join(30);
                    }
                }
            }
            return val;
        }

        /// <summary>
        /// 获得电压值 VRAM
        /// </summary>
        /// <returns></returns>
        public int hw_getVRAM()
        {
            int val = 0;
            int count = 0;
            // Requests Volt_VRAM through section "hw_GetOtherVolt", then polls OtherVolt_key.
            read_INI.IniWriteValue("hw_GetOtherVolt", "Volt_VRAM", "on");
            while (true)
            {
                val = GetRegDWORD(OtherVolt_key,
                        "Volt_VRAM", 0, Microsoft.Win32.RegistryHive.LocalMachine, false);
                if (val != 0)
                {
                    break;
                }
                else
                {
                    // 如果没有就跳循环
                    if (count > 5)
                    {
                        break;
                    }
                    else
                    {
                        count++;
                        Thread.CurrentThread.Join(30);
                    }
                }
            }
            return val;
        }

        /// <summary>
        /// 获得电压值 VRAM2
        /// </summary>
        /// <returns></returns>
        public int hw_getVRAM2()
        {
            int val = 0;
            int count = 0;
            // Requests Volt_VRAM2; the polling and timeout behave exactly as in hw_getVTT.
            read_INI.IniWriteValue("hw_GetOtherVolt", "Volt_VRAM2", "on");
            while (true)
            {
                val = GetRegDWORD(OtherVolt_key,
                        "Volt_VRAM2", 0, Microsoft.Win32.RegistryHive.LocalMachine, false);
                if (val != 0)
                {
                    break;
                }
                else
                {
                    // 如果没有就跳循环
                    if (count > 5)
                    {
                        break;
                    }
                    else
                    {
                        count++;
                        Thread.CurrentThread.Join(30);
                    }
                }
            }
            return val;
        }
        
        /// <summary>
        ///     设置VTT输出值
        /// </summary>
        /// <param name="ivol">电压值</param>
        public void hw_setVTT(int ivol)
        {
            // Set to true by Monitor.Enter only when the lock is acquired, so the finally block
            // never exits a lock this thread does not own.
            var status = false;
            try
            {
                // 确保设置这些重要的值时其它线程不能访问冲突 

                Monitor.Enter(LockRead.Class_SuperIO, ref status);

                // Stores the value in uppercase hex under section "hw_SetOtherVolt". For example,
                // ivol=1200 is written as "4B0" and -1 as "FFFFFFFF". The read path uses the
                // separate section "hw_GetOtherVolt".
                read_INI.IniWriteValue("hw_SetOtherVolt", "Volt_VTT", string.Format("{0:X}", ivol));

                // A new client is created on every call and replaces the shared cli field while
                // the lock is held.
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                // WM_SET_VTT is sent only when the service reports Running; otherwise the INI
                // value stays written with no command sent.
                if (cli.status == ServiceControllerStatus.Running) cli.Execute(ServiceCommand.WM_SET_VTT);
            }
            finally
            {
                if (status)
                {
                    Monitor.Exit(LockRead.Class_SuperIO);
                }
            }
        }

        /// <summary>
        ///     设置VTT_2输出值
        /// </summary>
        /// <param name="ivol">电压值</param>
        public void hw_setVTT2(int ivol)
        {
            var status = false;
            try
            {
                // 确保设置这些重要的值时其它线程不能访问冲突 

                Monitor.Enter(LockRead.Class_SuperIO, ref status);

                // Same pattern as hw_setVTT, writing Volt_VTT2 and then sending WM_SET_VTT2.
                read_INI.IniWriteValue("hw_SetOtherVolt", "Volt_VTT2", string.Format("{0:X}", ivol));

                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running) cli.Execute(ServiceCommand.WM_SET_VTT2);
            }
            finally
            {
                if (status)
                {
                    Monitor.Exit(LockRead.Class_SuperIO);
                }
            }
        }

        /// <summary>
        ///     设置VSYS输出值
        /// </summary>
        /// <param name="ivol">电压值</param>
        public void hw_setVSYS(int ivol)
        {
            var status = false;
            try
            {
                // 确保设置这些重要的值时其它线程不能访问冲突 

                Monitor.Enter(LockRead.Class_SuperIO, ref status);

                // Writes Volt_VSYS in hex; the INI write always comes before the command, so the
                // new value is on disk when WM_SET_VSYS is sent.
                read_INI.IniWriteValue("hw_SetOtherVolt", "Volt_VSYS", string.Format("{0:X}", ivol));

                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running) cli.Execute(ServiceCommand.WM_SET_VSYS);
            }
            finally
            {
                if (status)
                {
                    Monitor.Exit(LockRead.Class_SuperIO);
                }
            }
        }

        /// <summary>
        ///     设置VSYS_2输出值
        /// </summary>
        /// <param name="ivol">电压值</param>
        public void hw_setVSYS2(int ivol)
        {
            var status = false;
            try
            {
                // 确保设置这些重要的值时其它线程不能访问冲突 

                Monitor.Enter(LockRead.Class_SuperIO, ref status);

                // Writes Volt_VSYS2 in hex under the lock, then signals the service with
                // WM_SET_VSYS2 if it is running.
                read_INI.IniWriteValue("hw_SetOtherVolt", "Volt_VSYS2", string.Format("{0:X}", ivol));


                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running) cli.Execute(ServiceCommand.WM_SET_VSYS2);

                
            }
            finally
            {
                if (status)
                {
                    Monitor.Exit(LockRead.Class_SuperIO);
                }
            }
        }

        /// <summary>
        ///     设置VRAM输出值
        /// </summary>
        /// <param name="ivol">电压值</param>
        public void hw_setVRAM(int ivol)
        {
            var status = false;
            try
            {
                // 确保设置这些重要的值时其它线程不能访问冲突 

                Monitor.Enter(LockRead.Class_SuperIO, ref status);

                // Writes Volt_VRAM in hex; WM_SET_VRAM below tells a running service that the
                // value is ready.
                read_INI.IniWriteValue("hw_SetOtherVolt", "Volt_VRAM", string.Format("{0:X}", ivol));


                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running) cli.Execute(ServiceCommand.WM_SET_VRAM);

               
            }
            finally
            {
                if (status)
                {
                    Monitor.Exit(LockRead.Class_SuperIO);
                }
            }
        }

        /// <summary>
        ///     设置VRAM_2输出值
        /// </summary>
        /// <param name="ivol">电压值</param>
        public void hw_setVRAM2(int ivol)
        {
            var status = false;
            try
            {
                // 确保设置这些重要的值时其它线程不能访问冲突

                Monitor.Enter(LockRead.Class_SuperIO, ref status);

                // Writes Volt_VRAM2 in hex, then sends WM_SET_VRAM2 under the same Running check.
                read_INI.IniWriteValue("hw_SetOtherVolt", "Volt_VRAM2", string.Format("{0:X}", ivol));

                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running) cli.Execute(ServiceCommand.WM_SET_VRAM2);

                
            }
            finally
            {
                if (status)
                {
                    // Releases the monitor taken at the top, so other setters in this class can
                    // proceed.
                    Monitor.Exit(LockRead.Class_SuperIO);
                }
            }
        }
    }
}
