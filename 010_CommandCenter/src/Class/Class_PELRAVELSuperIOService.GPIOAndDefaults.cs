/*
 * Queries hardware values by writing a request argument as hex into an INI file through read_INI,
 * sending a ServiceCommand to the PELRAVELSuperIO_CC service when it reports Running, and then
 * reading the answer as a DWORD from HKEY_LOCAL_MACHINE with GetRegDWORD. The two GPIO readers and
 * the fan-mode reader run that sequence inside the LockRead.Class_SuperIO lock and store their
 * client in the shared cli field. hw1_GetVINVoltage sends no command and takes no lock; it writes
 * the INI entry and then polls the registry briefly for a positive value. hw_getnDefaultValue
 * appends 60 registry values, or a built-in table of 60 numbers, to the caller's list.
 */
using CommandCenter.Common;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Threading;

namespace CommandCenter.Class
{
    public partial class Class_PELRAVELSuperIOService : IDisposable
    {
        /// <summary>
        /// Returns the DWORD stored for pin gpioxpin_2 under one of nine registry keys,
        /// getGPIO_key0 to getGPIO_key8, chosen by gpioxpin. Each case writes the pin to the INI
        /// file, then asks the service for WM_GET_GPIO, then reads the registry, so the read comes
        /// after the request. A gpioxpin outside 0 to 8 matches no case and returns 0 with no INI
        /// write and no service call.
        /// </summary>
        public int hw_getGPIO(int gpioxpin, int gpioxpin_2)
        {
            // Holding LockRead.Class_SuperIO keeps the INI write, service command and registry
            // read of one call from interleaving with another call that takes the same lock, such
            // as hw_getOutputGPIO or hw1_getFanMode; it also guards the replacement of the shared
            // cli field.
            lock (LockRead.Class_SuperIO)
            {
                int GPIO_index = 0;
                switch (gpioxpin)
                {
                    case 0:
                        // The pin goes into the INI entry as uppercase hex but into the registry
                        // value name as decimal: gpioxpin_2 = 10 writes "A" to GPIO0XPIN and then
                        // reads the value named "10".
                        read_INI.IniWriteValue("hw_getGPIO", "GPIO0XPIN", string.Format("{0:X}", gpioxpin_2));
                        // Each call builds a fresh ServiceClient for PELRAVELSuperIO_CC and stores
                        // it in the shared cli field, overwriting the one from any earlier call.
                        cli = new ServiceClient("PELRAVELSuperIO_CC");
                        // The command is sent only while the service reports Running; otherwise
                        // the registry is still read, so the result is whatever the value already
                        // holds or whatever GetRegDWORD returns when given 0 as its third
                        // argument.
                        if (cli.status == System.ServiceProcess.ServiceControllerStatus.Running)
                        cli.Execute(ServiceCommand.WM_GET_GPIO);
                        // Cases 1 to 8 differ from this one only in the digit of the INI key name
                        // and in which getGPIO_keyN field names the registry key.
                        GPIO_index = GetRegDWORD(getGPIO_key0, gpioxpin_2.ToString(), 0, RegistryHive.LocalMachine);
                        break;
                    case 1:
                        read_INI.IniWriteValue("hw_getGPIO", "GPIO1XPIN", string.Format("{0:X}", gpioxpin_2));
                        cli = new ServiceClient("PELRAVELSuperIO_CC");
                        if (cli.status == System.ServiceProcess.ServiceControllerStatus.Running)
                        cli.Execute(ServiceCommand.WM_GET_GPIO);
                        GPIO_index = GetRegDWORD(getGPIO_key1, gpioxpin_2.ToString(), 0, RegistryHive.LocalMachine);
                        break;
                    case 2:
                        read_INI.IniWriteValue("hw_getGPIO", "GPIO2XPIN", string.Format("{0:X}", gpioxpin_2));
                        cli = new ServiceClient("PELRAVELSuperIO_CC");
                        if (cli.status == System.ServiceProcess.ServiceControllerStatus.Running)
                        cli.Execute(ServiceCommand.WM_GET_GPIO);
                        GPIO_index = GetRegDWORD(getGPIO_key2, gpioxpin_2.ToString(), 0, RegistryHive.LocalMachine);
                        break;
                    case 3:
                        read_INI.IniWriteValue("hw_getGPIO", "GPIO3XPIN", string.Format("{0:X}", gpioxpin_2));
                        cli = new ServiceClient("PELRAVELSuperIO_CC");
                        if (cli.status == System.ServiceProcess.ServiceControllerStatus.Running)
                        cli.Execute(ServiceCommand.WM_GET_GPIO);
                        GPIO_index = GetRegDWORD(getGPIO_key3, gpioxpin_2.ToString(), 0, RegistryHive.LocalMachine);
                        break;
                    case 4:
                        read_INI.IniWriteValue("hw_getGPIO", "GPIO4XPIN", string.Format("{0:X}", gpioxpin_2));
                        cli = new ServiceClient("PELRAVELSuperIO_CC");
                        if (cli.status == System.ServiceProcess.ServiceControllerStatus.Running)
                        cli.Execute(ServiceCommand.WM_GET_GPIO);
                        GPIO_index = GetRegDWORD(getGPIO_key4, gpioxpin_2.ToString(), 0, RegistryHive.LocalMachine);
                        break;
                    case 5:
                        read_INI.IniWriteValue("hw_getGPIO", "GPIO5XPIN", string.Format("{0:X}", gpioxpin_2));
                        cli = new ServiceClient("PELRAVELSuperIO_CC");
                        if (cli.status == System.ServiceProcess.ServiceControllerStatus.Running)
                        cli.Execute(ServiceCommand.WM_GET_GPIO);
                        GPIO_index = GetRegDWORD(getGPIO_key5, gpioxpin_2.ToString(), 0, RegistryHive.LocalMachine);
                        break;
                    case 6:
                        read_INI.IniWriteValue("hw_getGPIO", "GPIO6XPIN", string.Format("{0:X}", gpioxpin_2));
                        cli = new ServiceClient("PELRAVELSuperIO_CC");
                        if (cli.status == System.ServiceProcess.ServiceControllerStatus.Running)
                        cli.Execute(ServiceCommand.WM_GET_GPIO);
                        GPIO_index = GetRegDWORD(getGPIO_key6, gpioxpin_2.ToString(), 0, RegistryHive.LocalMachine);
                        break;
                    case 7:
                        read_INI.IniWriteValue("hw_getGPIO", "GPIO7XPIN", string.Format("{0:X}", gpioxpin_2));
                        cli = new ServiceClient("PELRAVELSuperIO_CC");
                        if (cli.status == System.ServiceProcess.ServiceControllerStatus.Running)
                        cli.Execute(ServiceCommand.WM_GET_GPIO);
                        GPIO_index = GetRegDWORD(getGPIO_key7, gpioxpin_2.ToString(), 0, RegistryHive.LocalMachine);
                        break;
                    case 8:
                        read_INI.IniWriteValue("hw_getGPIO", "GPIO8XPIN", string.Format("{0:X}", gpioxpin_2));
                        cli = new ServiceClient("PELRAVELSuperIO_CC");
                        if (cli.status == System.ServiceProcess.ServiceControllerStatus.Running)
                        cli.Execute(ServiceCommand.WM_GET_GPIO);
                        GPIO_index = GetRegDWORD(getGPIO_key8, gpioxpin_2.ToString(), 0, RegistryHive.LocalMachine);
                        break;
                }
                return GPIO_index;
            }
        }

        /// <summary>
        /// Same exchange as hw_getGPIO but for output pins: the INI section is hw_getOutputGPIO,
        /// the command is WM_GET_OUTPUT_GPIO and the answer comes from getOutputGPIO_key0 to
        /// getOutputGPIO_key8. An unmatched gpioxpin again returns 0 with no INI write or service
        /// call.
        /// </summary>
        public int hw_getOutputGPIO(int gpioxpin, int gpioxpin_2)
        {
            // Shares the lock with hw_getGPIO, so a GPIO request and an output-GPIO request cannot
            // overlap their INI writes, service commands and registry reads.
            lock (LockRead.Class_SuperIO)
            {
                int GPIO_index = 0;
                switch (gpioxpin)
                {
                    case 0:
                        // For gpioxpin_2 = 5 this writes "5" to GPIO0XPIN in section
                        // hw_getOutputGPIO and later reads the value named "5"; from 10 upward the
                        // hex INI text and the decimal value name differ.
                        read_INI.IniWriteValue("hw_getOutputGPIO", "GPIO0XPIN", string.Format("{0:X}", gpioxpin_2));
                        cli = new ServiceClient("PELRAVELSuperIO_CC");
                        // Sent only if the service is Running; the registry read below runs either
                        // way.
                        if (cli.status == System.ServiceProcess.ServiceControllerStatus.Running)
                            cli.Execute(ServiceCommand.WM_GET_OUTPUT_GPIO);
                        GPIO_index = GetRegDWORD(getOutputGPIO_key0, gpioxpin_2.ToString(), 0, RegistryHive.LocalMachine);
                        break;
                    case 1:
                        read_INI.IniWriteValue("hw_getOutputGPIO", "GPIO1XPIN", string.Format("{0:X}", gpioxpin_2));
                        cli = new ServiceClient("PELRAVELSuperIO_CC");
                        if (cli.status == System.ServiceProcess.ServiceControllerStatus.Running)
                            cli.Execute(ServiceCommand.WM_GET_OUTPUT_GPIO);
                        GPIO_index = GetRegDWORD(getOutputGPIO_key1, gpioxpin_2.ToString(), 0, RegistryHive.LocalMachine);
                        break;
                    case 2:
                        read_INI.IniWriteValue("hw_getOutputGPIO", "GPIO2XPIN", string.Format("{0:X}", gpioxpin_2));
                        cli = new ServiceClient("PELRAVELSuperIO_CC");
                        if (cli.status == System.ServiceProcess.ServiceControllerStatus.Running)
                            cli.Execute(ServiceCommand.WM_GET_OUTPUT_GPIO);
                        GPIO_index = GetRegDWORD(getOutputGPIO_key2, gpioxpin_2.ToString(), 0, RegistryHive.LocalMachine);
                        break;
                    case 3:
                        read_INI.IniWriteValue("hw_getOutputGPIO", "GPIO3XPIN", string.Format("{0:X}", gpioxpin_2));
                        cli = new ServiceClient("PELRAVELSuperIO_CC");
                        if (cli.status == System.ServiceProcess.ServiceControllerStatus.Running)
                            cli.Execute(ServiceCommand.WM_GET_OUTPUT_GPIO);
                        GPIO_index = GetRegDWORD(getOutputGPIO_key3, gpioxpin_2.ToString(), 0, RegistryHive.LocalMachine);
                        break;
                    case 4:
                        read_INI.IniWriteValue("hw_getOutputGPIO", "GPIO4XPIN", string.Format("{0:X}", gpioxpin_2));
                        cli = new ServiceClient("PELRAVELSuperIO_CC");
                        if (cli.status == System.ServiceProcess.ServiceControllerStatus.Running)
                            cli.Execute(ServiceCommand.WM_GET_OUTPUT_GPIO);
                        GPIO_index = GetRegDWORD(getOutputGPIO_key4, gpioxpin_2.ToString(), 0, RegistryHive.LocalMachine);
                        break;
                    case 5:
                        read_INI.IniWriteValue("hw_getOutputGPIO", "GPIO5XPIN", string.Format("{0:X}", gpioxpin_2));
                        cli = new ServiceClient("PELRAVELSuperIO_CC");
                        if (cli.status == System.ServiceProcess.ServiceControllerStatus.Running)
                            cli.Execute(ServiceCommand.WM_GET_OUTPUT_GPIO);
                        GPIO_index = GetRegDWORD(getOutputGPIO_key5, gpioxpin_2.ToString(), 0, RegistryHive.LocalMachine);
                        break;
                    case 6:
                        read_INI.IniWriteValue("hw_getOutputGPIO", "GPIO6XPIN", string.Format("{0:X}", gpioxpin_2));
                        cli = new ServiceClient("PELRAVELSuperIO_CC");
                        if (cli.status == System.ServiceProcess.ServiceControllerStatus.Running)
                            cli.Execute(ServiceCommand.WM_GET_OUTPUT_GPIO);
                        GPIO_index = GetRegDWORD(getOutputGPIO_key6, gpioxpin_2.ToString(), 0, RegistryHive.LocalMachine);
                        break;
                    case 7:
                        read_INI.IniWriteValue("hw_getOutputGPIO", "GPIO7XPIN", string.Format("{0:X}", gpioxpin_2));
                        cli = new ServiceClient("PELRAVELSuperIO_CC");
                        if (cli.status == System.ServiceProcess.ServiceControllerStatus.Running)
                            cli.Execute(ServiceCommand.WM_GET_OUTPUT_GPIO);
                        GPIO_index = GetRegDWORD(getOutputGPIO_key7, gpioxpin_2.ToString(), 0, RegistryHive.LocalMachine);
                        break;
                    case 8:
                        read_INI.IniWriteValue("hw_getOutputGPIO", "GPIO8XPIN", string.Format("{0:X}", gpioxpin_2));
                        cli = new ServiceClient("PELRAVELSuperIO_CC");
                        if (cli.status == System.ServiceProcess.ServiceControllerStatus.Running)
                            cli.Execute(ServiceCommand.WM_GET_OUTPUT_GPIO);
                        GPIO_index = GetRegDWORD(getOutputGPIO_key8, gpioxpin_2.ToString(), 0, RegistryHive.LocalMachine);
                        break;
                }
                return GPIO_index;
            }
        }

        /// <summary>
        /// Appends 60 integers to the caller's list: nine per bank for banks 1, 2, 3, 8, 9 and A,
        /// followed by the six bank SPEED values. Values come from HWgetnDefault_key when it exists
        /// and otherwise from a built-in table laid out the same way. Entries already in the list
        /// stay in front, so callers that index by position need to pass an empty list.
        /// DefaultValue must not be null, since every branch calls Add on it.
        /// </summary>
        public void hw_getnDefaultValue(ref List<int> DefaultValue)
        {
            // The open result is kept in the pRegKey field and only tested for null; the reads
            // below go through GetRegDWORD with the key path, not through pRegKey.
            pRegKey = Registry.LocalMachine.OpenSubKey(HWgetnDefault_key);
            if(pRegKey == null)
            {
                // Only the service call is under the lock; the key checks and registry reads in
                // this method run without it.
                lock(LockRead.Class_SuperIO)
                {
                    // Uses a local client instead of the cli field, so this path leaves cli
                    // unchanged. WM_STOP_MSG is sent only when the key is missing and the service
                    // is Running.
                    ServiceClient client = new ServiceClient("PELRAVELSuperIO_CC");
                    if (client.status == System.ServiceProcess.ServiceControllerStatus.Running)
                        client.Execute(ServiceCommand.WM_STOP_MSG);
                }
            }

            // The key is opened again after the possible service call, and this second result
            // alone decides between the registry reads and the built-in table.
            pRegKey = Registry.LocalMachine.OpenSubKey(HWgetnDefault_key);
            if (pRegKey != null)
            {
                try
                {
                    // Positions 0 to 8 are bank 1, 9 to 17 bank 2, 18 to 26 bank 3, 27 to 35 bank
                    // 8, 36 to 44 bank 9 and 45 to 53 bank A, each in the order FanMode,
                    // TEMP_SPEED5, TEMP_SPEED4, TEMP_SPEED3, TEMP_SPEED1, TEMP4, TEMP3, TEMP2,
                    // TEMP1.
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_1_FanMode", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_1_TEMP_SPEED5", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_1_TEMP_SPEED4", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_1_TEMP_SPEED3", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_1_TEMP_SPEED1", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_1_TEMP4", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_1_TEMP3", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_1_TEMP2", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_1_TEMP1", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_2_FanMode", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_2_TEMP_SPEED5", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_2_TEMP_SPEED4", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_2_TEMP_SPEED3", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_2_TEMP_SPEED1", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_2_TEMP4", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_2_TEMP3", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_2_TEMP2", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_2_TEMP1", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_3_FanMode", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_3_TEMP_SPEED5", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_3_TEMP_SPEED4", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_3_TEMP_SPEED3", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_3_TEMP_SPEED1", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_3_TEMP4", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_3_TEMP3", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_3_TEMP2", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_3_TEMP1", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_8_FanMode", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_8_TEMP_SPEED5", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_8_TEMP_SPEED4", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_8_TEMP_SPEED3", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_8_TEMP_SPEED1", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_8_TEMP4", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_8_TEMP3", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_8_TEMP2", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_8_TEMP1", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_9_FanMode", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_9_TEMP_SPEED5", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_9_TEMP_SPEED4", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_9_TEMP_SPEED3", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_9_TEMP_SPEED1", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_9_TEMP4", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_9_TEMP3", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_9_TEMP2", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_9_TEMP1", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_A_FanMode", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_A_TEMP_SPEED5", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_A_TEMP_SPEED4", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_A_TEMP_SPEED3", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_A_TEMP_SPEED1", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_A_TEMP4", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_A_TEMP3", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_A_TEMP2", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_A_TEMP1", 0, RegistryHive.LocalMachine));
                    // Positions 54 to 59 hold the SPEED value of banks 1, 2, 3, 8, 9 and A, in
                    // that order.
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_1_SPEED", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_2_SPEED", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_3_SPEED", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_8_SPEED", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_9_SPEED", 0, RegistryHive.LocalMachine));
                    DefaultValue.Add(GetRegDWORD(HWgetnDefault_key, "BANK_A_SPEED", 0, RegistryHive.LocalMachine));
                }
                catch(Exception)
                {
                    // Table used when a read throws, in the same 60-position layout: banks 1 and 2
                    // get 66, 31, 95, 159, 255, 40, 55, 70, 85; banks 3, 8, 9 and A get 66, 153,
                    // 153, 153, 153, 25, 35, 45, 55; the six SPEED slots get 31, 31, 153, 153,
                    // 153, 153. The statements wrap across bank boundaries, so count positions
                    // rather than lines when editing.
                    DefaultValue.Add(66);DefaultValue.Add(31);DefaultValue.Add(95);DefaultValue.Add(159);DefaultValue.Add(255);DefaultValue.Add(40);DefaultValue.Add(55);DefaultValue.Add(70);DefaultValue.Add(85);DefaultValue.Add(66);DefaultValue.Add(31);DefaultValue.Add(95);DefaultValue.Add(159);DefaultValue.Add(255);DefaultValue.Add(40);DefaultValue.Add(55);DefaultValue.Add(70);DefaultValue.Add(85);DefaultValue.Add(66);DefaultValue.Add(153);DefaultValue.Add(153);
                    DefaultValue.Add(153);DefaultValue.Add(153);DefaultValue.Add(25);DefaultValue.Add(35);DefaultValue.Add(45);DefaultValue.Add(55);DefaultValue.Add(66);DefaultValue.Add(153);DefaultValue.Add(153);DefaultValue.Add(153);DefaultValue.Add(153);DefaultValue.Add(25);DefaultValue.Add(35);DefaultValue.Add(45);DefaultValue.Add(55);DefaultValue.Add(66);DefaultValue.Add(153);DefaultValue.Add(153);DefaultValue.Add(153);DefaultValue.Add(153);
                    DefaultValue.Add(25);DefaultValue.Add(35);DefaultValue.Add(45);DefaultValue.Add(55);DefaultValue.Add(66);DefaultValue.Add(153);DefaultValue.Add(153);DefaultValue.Add(153);DefaultValue.Add(153);DefaultValue.Add(25);DefaultValue.Add(35);DefaultValue.Add(45);DefaultValue.Add(55);
                    DefaultValue.Add(31);DefaultValue.Add(31);DefaultValue.Add(153);DefaultValue.Add(153);DefaultValue.Add(153);DefaultValue.Add(153);
                }
            }
            else
            {
                // Same 60 values as the catch table, used when the key is still missing after the
                // second open; a change to the defaults has to be made in both places to keep the
                // two tables equal.
                DefaultValue.Add(66); DefaultValue.Add(31); DefaultValue.Add(95); DefaultValue.Add(159); DefaultValue.Add(255); DefaultValue.Add(40); DefaultValue.Add(55); DefaultValue.Add(70); DefaultValue.Add(85); DefaultValue.Add(66); DefaultValue.Add(31); DefaultValue.Add(95); DefaultValue.Add(159); DefaultValue.Add(255); DefaultValue.Add(40); DefaultValue.Add(55); DefaultValue.Add(70); DefaultValue.Add(85); DefaultValue.Add(66); DefaultValue.Add(153); DefaultValue.Add(153);
                DefaultValue.Add(153); DefaultValue.Add(153); DefaultValue.Add(25); DefaultValue.Add(35); DefaultValue.Add(45); DefaultValue.Add(55); DefaultValue.Add(66); DefaultValue.Add(153); DefaultValue.Add(153); DefaultValue.Add(153); DefaultValue.Add(153); DefaultValue.Add(25); DefaultValue.Add(35); DefaultValue.Add(45); DefaultValue.Add(55); DefaultValue.Add(66); DefaultValue.Add(153); DefaultValue.Add(153); DefaultValue.Add(153); DefaultValue.Add(153);
                DefaultValue.Add(25); DefaultValue.Add(35); DefaultValue.Add(45); DefaultValue.Add(55); DefaultValue.Add(66); DefaultValue.Add(153); DefaultValue.Add(153); DefaultValue.Add(153); DefaultValue.Add(153); DefaultValue.Add(25); DefaultValue.Add(35); DefaultValue.Add(45); DefaultValue.Add(55);
                DefaultValue.Add(31); DefaultValue.Add(31); DefaultValue.Add(153); DefaultValue.Add(153); DefaultValue.Add(153); DefaultValue.Add(153);
            }
        }

        /// <summary>
        /// Returns the registry value hw1_V1, hw1_V2 or hw1_V3 under VINVoltage_key for
        /// VINVoltage_index 17, 18 or 19, and 0 for any other index without touching the INI file.
        /// Unlike the other readers it takes no lock and sends no service command; it writes the
        /// index to the INI file and then polls the registry until a positive value appears or the
        /// retries run out. A result of 0 or below means no positive value was seen.
        /// </summary>
        public int hw1_GetVINVoltage(int VINVoltage_index)
        {
            int HW_VINVoltage = 0;
            int Timeout = 0;
            switch (VINVoltage_index)
            {
                case 17:
                    // The index is written as hex, so 17 is stored as "11" under key hw1_V1; cases
                    // 18 and 19 store "12" and "13" under hw1_V2 and hw1_V3.
                    read_INI.IniWriteValue("hw1_GetVINVoltage", "hw1_V1", string.Format("{0:X}", VINVoltage_index));
                    // Each pass reads once, stops on a positive value, stops if Timeout is already
                    // above 5, and otherwise increments Timeout and waits. Reads happen with
                    // Timeout 0 to 6, so at most seven reads and six 30 ms waits, about 180 ms,
                    // before returning the last value read.
                    while(HW_VINVoltage <= 0)
                    {
                        HW_VINVoltage = GetRegDWORD(VINVoltage_key, "hw1_V1", 0, RegistryHive.LocalMachine);
                        if (HW_VINVoltage > 0)
                            break;
                        if (Timeout > 5)
                            break;
                        Timeout++;
                        // Join on the current thread with a timeout cannot finish early, so it
                        // blocks for the full 30 ms and serves as the pause between reads.
                        Thread.CurrentThread.Join(30);
                    }
                    break;
                case 18:
                    read_INI.IniWriteValue("hw1_GetVINVoltage", "hw1_V2", string.Format("{0:X}", VINVoltage_index));
                    while (HW_VINVoltage <= 0)
                    {
                        HW_VINVoltage = GetRegDWORD(VINVoltage_key, "hw1_V2", 0, RegistryHive.LocalMachine);
                        if (HW_VINVoltage > 0)
                            break;
                        if (Timeout > 5)
                            break;
                        Timeout++;
                        Thread.CurrentThread.Join(30);
                    }
                    break;
                case 19:
                    read_INI.IniWriteValue("hw1_GetVINVoltage", "hw1_V3", string.Format("{0:X}", VINVoltage_index));
                    while (HW_VINVoltage <= 0)
                    {
                        HW_VINVoltage = GetRegDWORD(VINVoltage_key, "hw1_V3", 0, RegistryHive.LocalMachine);
                        if (HW_VINVoltage > 0)
                            break;
                        if (Timeout > 5)
                            break;
                        Timeout++;
                        Thread.CurrentThread.Join(30);
                    }
                    break;
            }
            
            return HW_VINVoltage;
        }


        /// <summary>
        /// Writes FanMode_index to the INI file, asks the service for WM_RUN_SERVICE_MSG when it is
        /// Running, and returns the hw1_getFanMode value under FanMode_key. The registry value name
        /// is fixed, so within this method FanMode_index changes only the INI entry, and every
        /// index reads the same registry slot.
        /// </summary>
        public int hw1_getFanMode(int FanMode_index)
        {
            // Shares the lock with the GPIO readers, so its INI write, command and read cannot
            // interleave with theirs or with another fan-mode call.
            lock (LockRead.Class_SuperIO)
            {
                int HW_FanMode = 0;
                // FanMode_index is stored as uppercase hex, so 12 becomes "C".
                read_INI.IniWriteValue("hw1_getFanMode", "FanMode", string.Format("{0:X}", FanMode_index));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                // As in the GPIO readers, the registry read below runs even when the service is
                // not Running and then returns whatever the value already holds.
                if (cli.status == System.ServiceProcess.ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_RUN_SERVICE_MSG);
                HW_FanMode =GetRegDWORD(FanMode_key, "hw1_getFanMode", 0, RegistryHive.LocalMachine);
                return HW_FanMode;
            }
        }
    }
}
