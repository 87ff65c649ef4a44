using System;
using System.Collections.Generic;
using System.ServiceProcess;
using System.Threading;
using CommandCenter.Common;
using Microsoft.Win32;

namespace CommandCenter.Class
{
    public partial class Class_PELRAVELSuperIOService : IDisposable
    {
        /// <summary>
        /// Asks the service for one reading: the index goes into the hw_GetnVolt section of the cfg file,
        /// and once the service has taken it (the entry reads empty, or after about 180 ms) the value
        /// nVolt_[index in hex] is read from the registry. 0 when nothing was stored.
        /// </summary>
        public int hw_GetnVolt(long Index)
        {
            int val = 0;
            int count = 0;
            read_INI.IniWriteValue("hw_GetnVolt", "Index", string.Format("{0:X}", Index));
            while (true)
            {
                if (String.IsNullOrEmpty(read_INI.IniReadValue("hw_GetnVolt", "Index")) || count > 5)
                {
                    val = GetRegDWORD(VINVoltage_key, "nVolt_" + string.Format("{0:X}", Index), 0, RegistryHive.LocalMachine);
                    break;
                }
                count++;
                Thread.CurrentThread.Join(30);
            }
            return val;
        }

        /// <summary>
        /// Asks the service for one reading: the index goes into the hw_GetVolt section of the cfg file,
        /// and once the service has taken it (the entry reads empty, or after about 180 ms) the value
        /// Volt_[index in hex] is read from the registry. 0 when nothing was stored.
        /// </summary>
        public int hw_GetVolt(int Index)
        {
            int val = 0;
            int count = 0;
            read_INI.IniWriteValue("hw_GetVolt", "Index", string.Format("{0:X}", Index));
            while (true)
            {
                if (String.IsNullOrEmpty(read_INI.IniReadValue("hw_GetVolt", "Index")) || count > 5)
                {
                    val = GetRegDWORD(VINVoltage_key, "Volt_" + string.Format("{0:X}", Index), 0, RegistryHive.LocalMachine);
                    break;
                }
                count++;
                Thread.CurrentThread.Join(30);
            }
            return val;
        }

        /// <summary>
        /// Asks the service for one reading: the index goes into the hw1_GetFanSpeed section of the cfg
        /// file, and once the service has taken it (the entry reads empty, or after about 180 ms) the value
        /// hw1_FAN_[index in hex] is read from the registry. 0 when nothing was stored.
        /// </summary>
        public int hw1_GetFanSpeed(int Index)
        {
            int val = 0;
            int count = 0;
            read_INI.IniWriteValue("hw1_GetFanSpeed", "Index", string.Format("{0:X}", Index));
            while (true)
            {
                if (String.IsNullOrEmpty(read_INI.IniReadValue("hw1_GetFanSpeed", "Index")) || count > 5)
                {
                    val = GetRegDWORD(FanID_key, "hw1_FAN_" + string.Format("{0:X}", Index), 0, RegistryHive.LocalMachine);
                    break;
                }
                count++;
                Thread.CurrentThread.Join(30);
            }
            return val;
        }

        /// <summary>
        /// Asks the service for one reading: the index goes into the hw2_GetFanSpeed section of the cfg
        /// file, and once the service has taken it (the entry reads empty, or after about 180 ms) the value
        /// hw2_FAN_[index in hex] is read from the registry. 0 when nothing was stored.
        /// </summary>
        public int hw2_GetFanSpeed(int Index)
        {
            int val = 0;
            int count = 0;
            read_INI.IniWriteValue("hw2_GetFanSpeed", "Index", string.Format("{0:X}", Index));
            while (true)
            {
                if (String.IsNullOrEmpty(read_INI.IniReadValue("hw2_GetFanSpeed", "Index")) || count > 5)
                {
                    val = GetRegDWORD(FanID_key, "hw2_FAN_" + string.Format("{0:X}", Index), 0, RegistryHive.LocalMachine);
                    break;
                }
                count++;
                Thread.CurrentThread.Join(30);
            }
            return val;
        }

        /// <summary>
        /// Asks the service for one reading: the index goes into the hw3_GetFanSpeed section of the cfg
        /// file, and once the service has taken it (the entry reads empty, or after about 180 ms) the value
        /// hw3_FAN_[index in hex] is read from the registry. 0 when nothing was stored.
        /// </summary>
        public int hw3_GetFanSpeed(int Index)
        {
            int val = 0;
            int count = 0;
            read_INI.IniWriteValue("hw3_GetFanSpeed", "Index", string.Format("{0:X}", Index));
            while (true)
            {
                if (String.IsNullOrEmpty(read_INI.IniReadValue("hw3_GetFanSpeed", "Index")) || count > 5)
                {
                    val = GetRegDWORD(FanID_key, "hw3_FAN_" + string.Format("{0:X}", Index), 0, RegistryHive.LocalMachine);
                    break;
                }
                count++;
                Thread.CurrentThread.Join(30);
            }
            return val;
        }

        /// <summary>
        /// Asks the service for one reading: the index goes into the hw5_GetFanSpeed section of the cfg
        /// file, and once the service has taken it (the entry reads empty, or after about 180 ms) the value
        /// hw5_FAN_[index in hex] is read from the registry. 0 when nothing was stored.
        /// </summary>
        public int hw5_GetFanSpeed(int Index)
        {
            int val = 0;
            int count = 0;
            read_INI.IniWriteValue("hw5_GetFanSpeed", "Index", string.Format("{0:X}", Index));
            while (true)
            {
                if (String.IsNullOrEmpty(read_INI.IniReadValue("hw5_GetFanSpeed", "Index")) || count > 5)
                {
                    val = GetRegDWORD(FanID_key, "hw5_FAN_" + string.Format("{0:X}", Index), 0, RegistryHive.LocalMachine);
                    break;
                }
                count++;
                Thread.CurrentThread.Join(30);
            }
            return val;
        }

        /// <summary>
        /// Asks the service for one reading: the index goes into the hw2_GetTemperature section of the cfg
        /// file, and once the service has taken it (the entry reads empty, or after about 180 ms) the value
        /// hw2_Temperature_[index in hex] is read from the registry. 0 when nothing was stored.
        /// </summary>
        public int hw2_GetTemperature(int Index)
        {
            int val = 0;
            int count = 0;
            read_INI.IniWriteValue("hw2_GetTemperature", "Index", string.Format("{0:X}", Index));
            while (true)
            {
                if (String.IsNullOrEmpty(read_INI.IniReadValue("hw2_GetTemperature", "Index")) || count > 5)
                {
                    val = GetRegDWORD(TemperatureID_key, "hw2_Temperature_" + string.Format("{0:X}", Index), 0, RegistryHive.LocalMachine);
                    break;
                }
                count++;
                Thread.CurrentThread.Join(30);
            }
            return val;
        }

        /// <summary>
        /// Asks the service for one reading: the index goes into the hw6_GetTemperature section of the cfg
        /// file, and once the service has taken it (the entry reads empty, or after about 180 ms) the value
        /// hw6_Temperature_[index in hex] is read from the registry. 0 when nothing was stored.
        /// </summary>
        public int hw6_GetTemperature(int Index)
        {
            int val = 0;
            int count = 0;
            read_INI.IniWriteValue("hw6_GetTemperature", "Index", string.Format("{0:X}", Index));
            while (true)
            {
                if (String.IsNullOrEmpty(read_INI.IniReadValue("hw6_GetTemperature", "Index")) || count > 5)
                {
                    val = GetRegDWORD(TemperatureID_key, "hw6_Temperature_" + string.Format("{0:X}", Index), 0, RegistryHive.LocalMachine);
                    break;
                }
                count++;
                Thread.CurrentThread.Join(30);
            }
            return val;
        }

        /// <summary>
        /// Asks the service for one reading: the index goes into the hw7_GetTemperature section of the cfg
        /// file, and once the service has taken it (the entry reads empty, or after about 180 ms) the value
        /// hw7_Temperature_[index in hex] is read from the registry. 0 when nothing was stored.
        /// </summary>
        public int hw7_GetTemperature(int Index)
        {
            int val = 0;
            int count = 0;
            read_INI.IniWriteValue("hw7_GetTemperature", "Index", string.Format("{0:X}", Index));
            while (true)
            {
                if (String.IsNullOrEmpty(read_INI.IniReadValue("hw7_GetTemperature", "Index")) || count > 5)
                {
                    val = GetRegDWORD(TemperatureID_key, "hw7_Temperature_" + string.Format("{0:X}", Index), 0, RegistryHive.LocalMachine);
                    break;
                }
                count++;
                Thread.CurrentThread.Join(30);
            }
            return val;
        }

        /// <summary>
        /// Asks the service for one reading: the index goes into the hw4_GetTemperature section of the cfg
        /// file, and once the service has taken it (the entry reads empty, or after about 180 ms) the value
        /// hw4_Temperature_[index in hex] is read from the registry. 0 when nothing was stored.
        /// </summary>
        public int hw4_GetTemperature(int Bank, int Index)
        {
            int val = 0;
            int count = 0;
            read_INI.IniWriteValue("hw4_GetTemperature", "Bank", string.Format("{0:X}", Bank));
            read_INI.IniWriteValue("hw4_GetTemperature", "Index", string.Format("{0:X}", Index));
            while (true)
            {
                if (String.IsNullOrEmpty(read_INI.IniReadValue("hw4_GetTemperature", "Bank")) || count > 5)
                {
                    val = GetRegDWORD(TemperatureID_key, "hw4_Temperature_" + string.Format("{0:X}", Bank) + "_" + string.Format("{0:X}", Index), 0, RegistryHive.LocalMachine);
                    break;
                }
                count++;
                Thread.CurrentThread.Join(30);
            }
            return val;
        }

        /// <summary>
        /// Asks the service for one reading: the index goes into the hw2_GetVINVoltage section of the cfg
        /// file, and once the service has taken it (the entry reads empty, or after about 180 ms) the value
        /// hw2_V_[index in hex] is read from the registry. 0 when nothing was stored.
        /// </summary>
        public int hw2_GetVINVoltage(int Index)
        {
            int val = 0;
            int count = 0;
            read_INI.IniWriteValue("hw2_GetVINVoltage", "Index", string.Format("{0:X}", Index));
            while (true)
            {
                if (String.IsNullOrEmpty(read_INI.IniReadValue("hw2_GetVINVoltage", "Index")) || count > 5)
                {
                    val = GetRegDWORD(VINVoltage_key, "hw2_V_" + string.Format("{0:X}", Index), 0, RegistryHive.LocalMachine);
                    break;
                }
                count++;
                Thread.CurrentThread.Join(30);
            }
            return val;
        }

        /// <summary>
        /// Asks the service for one reading: the index goes into the hw6_GetVINVoltage section of the cfg
        /// file, and once the service has taken it (the entry reads empty, or after about 180 ms) the value
        /// hw6_V_[index in hex] is read from the registry. 0 when nothing was stored.
        /// </summary>
        public int hw6_GetVINVoltage(int Index)
        {
            int val = 0;
            int count = 0;
            read_INI.IniWriteValue("hw6_GetVINVoltage", "Index", string.Format("{0:X}", Index));
            while (true)
            {
                if (String.IsNullOrEmpty(read_INI.IniReadValue("hw6_GetVINVoltage", "Index")) || count > 5)
                {
                    val = GetRegDWORD(VINVoltage_key, "hw6_V_" + string.Format("{0:X}", Index), 0, RegistryHive.LocalMachine);
                    break;
                }
                count++;
                Thread.CurrentThread.Join(30);
            }
            return val;
        }

        /// <summary>
        /// Asks the service for one reading: the index goes into the hw4_GetVINVoltage section of the cfg
        /// file, and once the service has taken it (the entry reads empty, or after about 180 ms) the value
        /// hw4_V_[index in hex] is read from the registry. 0 when nothing was stored.
        /// </summary>
        public int hw4_GetVINVoltage(int Bank, int Index)
        {
            int val = 0;
            int count = 0;
            read_INI.IniWriteValue("hw4_GetVINVoltage", "Bank", string.Format("{0:X}", Bank));
            read_INI.IniWriteValue("hw4_GetVINVoltage", "Index", string.Format("{0:X}", Index));
            while (true)
            {
                if (String.IsNullOrEmpty(read_INI.IniReadValue("hw4_GetVINVoltage", "Bank")) || count > 5)
                {
                    val = GetRegDWORD(VINVoltage_key, "hw4_V_" + string.Format("{0:X}", Bank) + "_" + string.Format("{0:X}", Index), 0, RegistryHive.LocalMachine);
                    break;
                }
                count++;
                Thread.CurrentThread.Join(30);
            }
            return val;
        }

        /// <summary>
        /// Writes the request into the hw_getFanMode section of the cfg file and sends WM_GET_FAN_MODE; the
        /// answer is read from the registry values named hw_getFanMode_[index in hex]. The lock keeps the
        /// request, the command and the read together.
        /// </summary>
        public int hw_getFanMode(int FanMode_index)
        {
            lock (LockRead.Class_SuperIO)
            {
                int val = 0;
                read_INI.IniWriteValue("hw_getFanMode", "FanMode_index", string.Format("{0:X}", FanMode_index));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_GET_FAN_MODE);
                val = GetRegDWORD(FanMode_key, "hw_getFanMode_" + string.Format("{0:X}", FanMode_index), 0, RegistryHive.LocalMachine);
                return val;
            }
        }

        /// <summary>
        /// Writes the request into the hw4_getFanMode section of the cfg file and sends WM_GET_FAN_MODE_4;
        /// the answer is read from the registry values named hw4_getFanMode_[index in hex]. The lock keeps
        /// the request, the command and the read together.
        /// </summary>
        public int hw4_getFanMode(int Bank, int FanMode_index)
        {
            lock (LockRead.Class_SuperIO)
            {
                int val = 0;
                read_INI.IniWriteValue("hw4_getFanMode", "Bank", string.Format("{0:X}", Bank));
                read_INI.IniWriteValue("hw4_getFanMode", "FanMode_index", string.Format("{0:X}", FanMode_index));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_GET_FAN_MODE_4);
                val = GetRegDWORD(FanMode_key, "hw4_getFanMode_" + string.Format("{0:X}", Bank) + "_" + string.Format("{0:X}", FanMode_index), 0, RegistryHive.LocalMachine);
                return val;
            }
        }

        /// <summary>
        /// Reads one register of the hardware monitor: bank and index go into the hw_getnFanMode section of
        /// the cfg file, WM_GET_NFAN_MODE is sent, and the value hw_getnFanMode_[bank]_[index] (hex) is
        /// read back. The lock keeps the request, the command and the read together.
        /// </summary>
        public int hw_getnFanMode(int Bank, int Index = 0)
        {
            lock (LockRead.Class_SuperIO)
            {
                int val = 0;
                read_INI.IniWriteValue("hw_getnFanMode", "Bank", string.Format("{0:X}", Bank));
                read_INI.IniWriteValue("hw_getnFanMode", "Index", string.Format("{0:X}", Index));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_GET_NFAN_MODE);
                val = GetRegDWORD(FanMode_key, "hw_getnFanMode_" + string.Format("{0:X}", Bank) + "_" + string.Format("{0:X}", Index), 0, RegistryHive.LocalMachine);
                return val;
            }
        }

        /// <summary>
        /// Writes one register of the hardware monitor: bank, index and value go into the hw_setnFanMode
        /// section of the cfg file (hex, no prefix) and WM_SET_NFAN_MODE is sent.
        /// </summary>
        public void hw_setnFanMode(int Bank, int Index, int Value)
        {
            lock (LockRead.Class_SuperIO)
            {
                read_INI.IniWriteValue("hw_setnFanMode", "Bank", string.Format("{0:X}", Bank));
                read_INI.IniWriteValue("hw_setnFanMode", "Index", string.Format("{0:X}", Index));
                read_INI.IniWriteValue("hw_setnFanMode", "Value", string.Format("{0:X}", Value));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_SET_NFAN_MODE);
            }
        }

        /// <summary>
        /// Writes the values into the hw_setFanMode section of the cfg file (hex, no prefix) and sends
        /// WM_SET_FAN_MODE. A stopped service leaves the values in the file with no command sent.
        /// </summary>
        public void hw_setFanMode(int FanMode_index, byte Mode)
        {
            lock (LockRead.Class_SuperIO)
            {
                read_INI.IniWriteValue("hw_setFanMode", "FanMode_index", string.Format("{0:X}", FanMode_index));
                read_INI.IniWriteValue("hw_setFanMode", "Mode", string.Format("{0:X}", Mode));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_SET_FAN_MODE);
            }
        }

        /// <summary>
        /// Writes the values into the hw4_setFanMode section of the cfg file (hex, no prefix) and sends
        /// WM_SET_NFAN_MODE2. A stopped service leaves the values in the file with no command sent.
        /// </summary>
        public void hw4_setFanMode(int Bank, int Mode)
        {
            lock (LockRead.Class_SuperIO)
            {
                read_INI.IniWriteValue("hw4_setFanMode", "Bank", string.Format("{0:X}", Bank));
                read_INI.IniWriteValue("hw4_setFanMode", "Mode", string.Format("{0:X}", Mode));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_SET_NFAN_MODE2);
            }
        }

        /// <summary>
        /// Writes the request into the hw_getFanControl section of the cfg file and sends
        /// WM_GET_FAN_CONTROL; the answer is read from the registry values named hw_getFanControl_[index in
        /// hex]_[name]. The lock keeps the request, the command and the read together.
        /// </summary>
        public int hw_getFanControl(int FanID, ref int FanSpeed)
        {
            lock (LockRead.Class_SuperIO)
            {
                int val = 0;
                read_INI.IniWriteValue("hw_getFanControl", "FanID", string.Format("{0:X}", FanID));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_GET_FAN_CONTROL);
                FanSpeed = GetRegDWORD(FanControl_key, "hw_getFanControl_" + string.Format("{0:X}", FanID) + "_FanSpeed", FanSpeed, RegistryHive.LocalMachine);
                val = GetRegDWORD(FanControl_key, "hw_getFanControl_" + string.Format("{0:X}", FanID), 0, RegistryHive.LocalMachine);
                return val;
            }
        }

        /// <summary>
        /// Writes the request into the hw_getnFanControl section of the cfg file and sends
        /// WM_GET_NFAN_CONTROL; the answer is read from the registry values named hw_getnFanControl_[index
        /// in hex]_[name]. The lock keeps the request, the command and the read together.
        /// </summary>
        public int hw_getnFanControl(int FanID, ref int FanSpeed)
        {
            lock (LockRead.Class_SuperIO)
            {
                int val = 0;
                read_INI.IniWriteValue("hw_getnFanControl", "FanID", string.Format("{0:X}", FanID));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_GET_NFAN_CONTROL);
                FanSpeed = GetRegDWORD(FanControl_key, "hw_getnFanControl_" + string.Format("{0:X}", FanID) + "_FanSpeed", FanSpeed, RegistryHive.LocalMachine);
                val = GetRegDWORD(FanControl_key, "hw_getnFanControl_" + string.Format("{0:X}", FanID), 0, RegistryHive.LocalMachine);
                return val;
            }
        }

        /// <summary>
        /// Writes the request into the hw1_getFanControl section of the cfg file and sends
        /// WM_GET_FAN_CONTROL_1; the answer is read from the registry values named hw1_getFanControl_[index
        /// in hex]_[name]. The lock keeps the request, the command and the read together.
        /// </summary>
        public int hw1_getFanControl(int FanID, ref int FanSpeed)
        {
            lock (LockRead.Class_SuperIO)
            {
                int val = 0;
                read_INI.IniWriteValue("hw1_getFanControl", "FanID", string.Format("{0:X}", FanID));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_GET_FAN_CONTROL_1);
                FanSpeed = GetRegDWORD(FanControl_key, "hw1_getFanControl_" + string.Format("{0:X}", FanID) + "_FanSpeed", FanSpeed, RegistryHive.LocalMachine);
                val = GetRegDWORD(FanControl_key, "hw1_getFanControl_" + string.Format("{0:X}", FanID), 0, RegistryHive.LocalMachine);
                return val;
            }
        }

        /// <summary>
        /// Writes the request into the hw2_getFanControl section of the cfg file and sends
        /// WM_GET_FAN_CONTROL_2; the answer is read from the registry values named hw2_getFanControl_[index
        /// in hex]_[name]. The lock keeps the request, the command and the read together.
        /// </summary>
        public int hw2_getFanControl(int FanID, ref int FanSpeed)
        {
            lock (LockRead.Class_SuperIO)
            {
                int val = 0;
                read_INI.IniWriteValue("hw2_getFanControl", "FanID", string.Format("{0:X}", FanID));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_GET_FAN_CONTROL_2);
                FanSpeed = GetRegDWORD(FanControl_key, "hw2_getFanControl_" + string.Format("{0:X}", FanID) + "_FanSpeed", FanSpeed, RegistryHive.LocalMachine);
                val = GetRegDWORD(FanControl_key, "hw2_getFanControl_" + string.Format("{0:X}", FanID), 0, RegistryHive.LocalMachine);
                return val;
            }
        }

        /// <summary>
        /// Writes the request into the hw3_getFanControl section of the cfg file and sends
        /// WM_GET_FAN_CONTROL_3; the answer is read from the registry values named hw3_getFanControl_[index
        /// in hex]_[name]. The lock keeps the request, the command and the read together.
        /// </summary>
        public int hw3_getFanControl(int FanID, ref int FanSpeed)
        {
            lock (LockRead.Class_SuperIO)
            {
                int val = 0;
                read_INI.IniWriteValue("hw3_getFanControl", "FanID", string.Format("{0:X}", FanID));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_GET_FAN_CONTROL_3);
                FanSpeed = GetRegDWORD(FanControl_key, "hw3_getFanControl_" + string.Format("{0:X}", FanID) + "_FanSpeed", FanSpeed, RegistryHive.LocalMachine);
                val = GetRegDWORD(FanControl_key, "hw3_getFanControl_" + string.Format("{0:X}", FanID), 0, RegistryHive.LocalMachine);
                return val;
            }
        }

        /// <summary>
        /// Writes the request into the hw4_getFanControl section of the cfg file and sends
        /// WM_GET_FAN_CONTROL_4; the answer is read from the registry values named hw4_getFanControl_[index
        /// in hex]_[name]. The lock keeps the request, the command and the read together.
        /// </summary>
        public int hw4_getFanControl(int FanID, ref int FanSpeed)
        {
            lock (LockRead.Class_SuperIO)
            {
                int val = 0;
                read_INI.IniWriteValue("hw4_getFanControl", "FanID", string.Format("{0:X}", FanID));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_GET_FAN_CONTROL_4);
                FanSpeed = GetRegDWORD(FanControl_key, "hw4_getFanControl_" + string.Format("{0:X}", FanID) + "_FanSpeed", FanSpeed, RegistryHive.LocalMachine);
                val = GetRegDWORD(FanControl_key, "hw4_getFanControl_" + string.Format("{0:X}", FanID), 0, RegistryHive.LocalMachine);
                return val;
            }
        }

        /// <summary>
        /// Writes the request into the hw5_getFanControl section of the cfg file and sends
        /// WM_GET_FAN_CONTROL_5; the answer is read from the registry values named hw5_getFanControl_[index
        /// in hex]_[name]. The lock keeps the request, the command and the read together.
        /// </summary>
        public int hw5_getFanControl(int FanID, ref int FanSpeed)
        {
            lock (LockRead.Class_SuperIO)
            {
                int val = 0;
                read_INI.IniWriteValue("hw5_getFanControl", "FanID", string.Format("{0:X}", FanID));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_GET_FAN_CONTROL_5);
                FanSpeed = GetRegDWORD(FanControl_key, "hw5_getFanControl_" + string.Format("{0:X}", FanID) + "_FanSpeed", FanSpeed, RegistryHive.LocalMachine);
                val = GetRegDWORD(FanControl_key, "hw5_getFanControl_" + string.Format("{0:X}", FanID), 0, RegistryHive.LocalMachine);
                return val;
            }
        }

        /// <summary>
        /// Writes the values into the hw_setFanControl section of the cfg file (hex, no prefix) and sends
        /// WM_SET_FAN_CONTROL. A stopped service leaves the values in the file with no command sent.
        /// </summary>
        public void hw_setFanControl(int FanID, int FanSpeed)
        {
            lock (LockRead.Class_SuperIO)
            {
                read_INI.IniWriteValue("hw_setFanControl", "FanID", string.Format("{0:X}", FanID));
                read_INI.IniWriteValue("hw_setFanControl", "FanSpeed", string.Format("{0:X}", FanSpeed));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_SET_FAN_CONTROL);
            }
        }

        /// <summary>
        /// Writes the values into the hw1_setFanControl section of the cfg file (hex, no prefix) and sends
        /// WM_SET_FAN_CONTROL_1. A stopped service leaves the values in the file with no command sent.
        /// </summary>
        public void hw1_setFanControl(int FanID, int FanSpeed)
        {
            lock (LockRead.Class_SuperIO)
            {
                read_INI.IniWriteValue("hw1_setFanControl", "FanID", string.Format("{0:X}", FanID));
                read_INI.IniWriteValue("hw1_setFanControl", "FanSpeed", string.Format("{0:X}", FanSpeed));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_SET_FAN_CONTROL_1);
            }
        }

        /// <summary>
        /// Writes the values into the hw3_setFanControl section of the cfg file (hex, no prefix) and sends
        /// WM_SET_FAN_CONTROL_3. A stopped service leaves the values in the file with no command sent.
        /// </summary>
        public void hw3_setFanControl(int FanID, int FanSpeed)
        {
            lock (LockRead.Class_SuperIO)
            {
                read_INI.IniWriteValue("hw3_setFanControl", "FanID", string.Format("{0:X}", FanID));
                read_INI.IniWriteValue("hw3_setFanControl", "FanSpeed", string.Format("{0:X}", FanSpeed));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_SET_FAN_CONTROL_3);
            }
        }

        /// <summary>
        /// Writes the values into the hw4_setFanControl section of the cfg file (hex, no prefix) and sends
        /// WM_SET_FAN_CONTROL_4. A stopped service leaves the values in the file with no command sent.
        /// </summary>
        public void hw4_setFanControl(int FanID, int FanSpeed)
        {
            lock (LockRead.Class_SuperIO)
            {
                read_INI.IniWriteValue("hw4_setFanControl", "FanID", string.Format("{0:X}", FanID));
                read_INI.IniWriteValue("hw4_setFanControl", "FanSpeed", string.Format("{0:X}", FanSpeed));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_SET_FAN_CONTROL_4);
            }
        }

        /// <summary>
        /// Writes the values into the hw2_setManualFanControl section of the cfg file (hex, no prefix) and
        /// sends WM_SET_FAN_CONTROL_2. A stopped service leaves the values in the file with no command
        /// sent.
        /// </summary>
        public void hw2_setManualFanControl(int FanID, int FanSpeed)
        {
            lock (LockRead.Class_SuperIO)
            {
                read_INI.IniWriteValue("hw2_setManualFanControl", "FanID", string.Format("{0:X}", FanID));
                read_INI.IniWriteValue("hw2_setManualFanControl", "FanSpeed", string.Format("{0:X}", FanSpeed));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_SET_FAN_CONTROL_2);
            }
        }

        /// <summary>
        /// Writes the request into the hw1_getFanSpeedControl section of the cfg file and sends
        /// WM_GET_FAN_SPEED_CONTROL_1; the answer is read from the registry values named
        /// hw1_getFanSpeedControl_[index in hex]_[name]. The lock keeps the request, the command and the
        /// read together.
        /// </summary>
        public void hw1_getFanSpeedControl(int FanID, ref int Speed1, ref int Speed2, ref int Speed3, ref int Speed4, ref int Speed5)
        {
            lock (LockRead.Class_SuperIO)
            {
                read_INI.IniWriteValue("hw1_getFanSpeedControl", "FanID", string.Format("{0:X}", FanID));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_GET_FAN_SPEED_CONTROL_1);
                Speed1 = GetRegDWORD(FanControl_key, "hw1_getFanSpeedControl_" + string.Format("{0:X}", FanID) + "_Speed1", Speed1, RegistryHive.LocalMachine);
                Speed2 = GetRegDWORD(FanControl_key, "hw1_getFanSpeedControl_" + string.Format("{0:X}", FanID) + "_Speed2", Speed2, RegistryHive.LocalMachine);
                Speed3 = GetRegDWORD(FanControl_key, "hw1_getFanSpeedControl_" + string.Format("{0:X}", FanID) + "_Speed3", Speed3, RegistryHive.LocalMachine);
                Speed4 = GetRegDWORD(FanControl_key, "hw1_getFanSpeedControl_" + string.Format("{0:X}", FanID) + "_Speed4", Speed4, RegistryHive.LocalMachine);
                Speed5 = GetRegDWORD(FanControl_key, "hw1_getFanSpeedControl_" + string.Format("{0:X}", FanID) + "_Speed5", Speed5, RegistryHive.LocalMachine);
            }
        }

        /// <summary>
        /// Writes the request into the hw3_getFanSpeedControl section of the cfg file and sends
        /// WM_GET_FAN_SPEED_CONTROL_3; the answer is read from the registry values named
        /// hw3_getFanSpeedControl_[index in hex]_[name]. The lock keeps the request, the command and the
        /// read together.
        /// </summary>
        public void hw3_getFanSpeedControl(int FanID, ref int Speed1, ref int Speed2, ref int Speed3, ref int Speed4, ref int Speed5)
        {
            lock (LockRead.Class_SuperIO)
            {
                read_INI.IniWriteValue("hw3_getFanSpeedControl", "FanID", string.Format("{0:X}", FanID));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_GET_FAN_SPEED_CONTROL_3);
                Speed1 = GetRegDWORD(FanControl_key, "hw3_getFanSpeedControl_" + string.Format("{0:X}", FanID) + "_Speed1", Speed1, RegistryHive.LocalMachine);
                Speed2 = GetRegDWORD(FanControl_key, "hw3_getFanSpeedControl_" + string.Format("{0:X}", FanID) + "_Speed2", Speed2, RegistryHive.LocalMachine);
                Speed3 = GetRegDWORD(FanControl_key, "hw3_getFanSpeedControl_" + string.Format("{0:X}", FanID) + "_Speed3", Speed3, RegistryHive.LocalMachine);
                Speed4 = GetRegDWORD(FanControl_key, "hw3_getFanSpeedControl_" + string.Format("{0:X}", FanID) + "_Speed4", Speed4, RegistryHive.LocalMachine);
                Speed5 = GetRegDWORD(FanControl_key, "hw3_getFanSpeedControl_" + string.Format("{0:X}", FanID) + "_Speed5", Speed5, RegistryHive.LocalMachine);
            }
        }

        /// <summary>
        /// Writes the request into the hw4_getFanSpeedControl section of the cfg file and sends
        /// WM_GET_FAN_SPEED_CONTROL_4; the answer is read from the registry values named
        /// hw4_getFanSpeedControl_[index in hex]_[name]. The lock keeps the request, the command and the
        /// read together.
        /// </summary>
        public void hw4_getFanSpeedControl(int FanID, ref int Speed1, ref int Speed2, ref int Speed3, ref int Speed4, ref int Speed5)
        {
            lock (LockRead.Class_SuperIO)
            {
                read_INI.IniWriteValue("hw4_getFanSpeedControl", "FanID", string.Format("{0:X}", FanID));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_GET_FAN_SPEED_CONTROL_4);
                Speed1 = GetRegDWORD(FanControl_key, "hw4_getFanSpeedControl_" + string.Format("{0:X}", FanID) + "_Speed1", Speed1, RegistryHive.LocalMachine);
                Speed2 = GetRegDWORD(FanControl_key, "hw4_getFanSpeedControl_" + string.Format("{0:X}", FanID) + "_Speed2", Speed2, RegistryHive.LocalMachine);
                Speed3 = GetRegDWORD(FanControl_key, "hw4_getFanSpeedControl_" + string.Format("{0:X}", FanID) + "_Speed3", Speed3, RegistryHive.LocalMachine);
                Speed4 = GetRegDWORD(FanControl_key, "hw4_getFanSpeedControl_" + string.Format("{0:X}", FanID) + "_Speed4", Speed4, RegistryHive.LocalMachine);
                Speed5 = GetRegDWORD(FanControl_key, "hw4_getFanSpeedControl_" + string.Format("{0:X}", FanID) + "_Speed5", Speed5, RegistryHive.LocalMachine);
            }
        }

        /// <summary>
        /// Writes the request into the hw2_getFanSpeedControl section of the cfg file and sends
        /// WM_GET_FAN_SPEED_CONTROL_2; the answer is read from the registry values named
        /// hw2_getFanSpeedControl_[index in hex]_[name]. The lock keeps the request, the command and the
        /// read together.
        /// </summary>
        public void hw2_getFanSpeedControl(int FanID, ref int Speed1, ref int Speed2, ref int Speed3, ref int Speed4)
        {
            lock (LockRead.Class_SuperIO)
            {
                read_INI.IniWriteValue("hw2_getFanSpeedControl", "FanID", string.Format("{0:X}", FanID));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_GET_FAN_SPEED_CONTROL_2);
                Speed1 = GetRegDWORD(FanControl_key, "hw2_getFanSpeedControl_" + string.Format("{0:X}", FanID) + "_Speed1", Speed1, RegistryHive.LocalMachine);
                Speed2 = GetRegDWORD(FanControl_key, "hw2_getFanSpeedControl_" + string.Format("{0:X}", FanID) + "_Speed2", Speed2, RegistryHive.LocalMachine);
                Speed3 = GetRegDWORD(FanControl_key, "hw2_getFanSpeedControl_" + string.Format("{0:X}", FanID) + "_Speed3", Speed3, RegistryHive.LocalMachine);
                Speed4 = GetRegDWORD(FanControl_key, "hw2_getFanSpeedControl_" + string.Format("{0:X}", FanID) + "_Speed4", Speed4, RegistryHive.LocalMachine);
            }
        }

        /// <summary>
        /// Writes the request into the hw5_getFanSpeedControl section of the cfg file and sends
        /// WM_GET_FAN_SPEED_CONTROL_5; the answer is read from the registry values named
        /// hw5_getFanSpeedControl_[index in hex]_[name]. The lock keeps the request, the command and the
        /// read together.
        /// </summary>
        public void hw5_getFanSpeedControl(int FanID, ref int Speed1, ref int Speed2, ref int Speed3, ref int Speed4)
        {
            lock (LockRead.Class_SuperIO)
            {
                read_INI.IniWriteValue("hw5_getFanSpeedControl", "FanID", string.Format("{0:X}", FanID));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_GET_FAN_SPEED_CONTROL_5);
                Speed1 = GetRegDWORD(FanControl_key, "hw5_getFanSpeedControl_" + string.Format("{0:X}", FanID) + "_Speed1", Speed1, RegistryHive.LocalMachine);
                Speed2 = GetRegDWORD(FanControl_key, "hw5_getFanSpeedControl_" + string.Format("{0:X}", FanID) + "_Speed2", Speed2, RegistryHive.LocalMachine);
                Speed3 = GetRegDWORD(FanControl_key, "hw5_getFanSpeedControl_" + string.Format("{0:X}", FanID) + "_Speed3", Speed3, RegistryHive.LocalMachine);
                Speed4 = GetRegDWORD(FanControl_key, "hw5_getFanSpeedControl_" + string.Format("{0:X}", FanID) + "_Speed4", Speed4, RegistryHive.LocalMachine);
            }
        }

        /// <summary>
        /// Writes the request into the hw1_getFanTempControl section of the cfg file and sends
        /// WM_GET_FAN_TEMP_CONTROL_1; the answer is read from the registry values named
        /// hw1_getFanTempControl_[index in hex]_[name]. The lock keeps the request, the command and the
        /// read together.
        /// </summary>
        public void hw1_getFanTempControl(int FanID, ref int Temp1, ref int Temp2, ref int Temp3, ref int Temp4)
        {
            lock (LockRead.Class_SuperIO)
            {
                read_INI.IniWriteValue("hw1_getFanTempControl", "FanID", string.Format("{0:X}", FanID));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_GET_FAN_TEMP_CONTROL_1);
                Temp1 = GetRegDWORD(FanControl_key, "hw1_getFanTempControl_" + string.Format("{0:X}", FanID) + "_Temp1", Temp1, RegistryHive.LocalMachine);
                Temp2 = GetRegDWORD(FanControl_key, "hw1_getFanTempControl_" + string.Format("{0:X}", FanID) + "_Temp2", Temp2, RegistryHive.LocalMachine);
                Temp3 = GetRegDWORD(FanControl_key, "hw1_getFanTempControl_" + string.Format("{0:X}", FanID) + "_Temp3", Temp3, RegistryHive.LocalMachine);
                Temp4 = GetRegDWORD(FanControl_key, "hw1_getFanTempControl_" + string.Format("{0:X}", FanID) + "_Temp4", Temp4, RegistryHive.LocalMachine);
            }
        }

        /// <summary>
        /// Writes the request into the hw2_getFanTempControl section of the cfg file and sends
        /// WM_GET_FAN_TEMP_CONTROL_2; the answer is read from the registry values named
        /// hw2_getFanTempControl_[index in hex]_[name]. The lock keeps the request, the command and the
        /// read together.
        /// </summary>
        public void hw2_getFanTempControl(int FanID, ref int Temp1, ref int Temp2, ref int Temp3, ref int Temp4)
        {
            lock (LockRead.Class_SuperIO)
            {
                read_INI.IniWriteValue("hw2_getFanTempControl", "FanID", string.Format("{0:X}", FanID));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_GET_FAN_TEMP_CONTROL_2);
                Temp1 = GetRegDWORD(FanControl_key, "hw2_getFanTempControl_" + string.Format("{0:X}", FanID) + "_Temp1", Temp1, RegistryHive.LocalMachine);
                Temp2 = GetRegDWORD(FanControl_key, "hw2_getFanTempControl_" + string.Format("{0:X}", FanID) + "_Temp2", Temp2, RegistryHive.LocalMachine);
                Temp3 = GetRegDWORD(FanControl_key, "hw2_getFanTempControl_" + string.Format("{0:X}", FanID) + "_Temp3", Temp3, RegistryHive.LocalMachine);
                Temp4 = GetRegDWORD(FanControl_key, "hw2_getFanTempControl_" + string.Format("{0:X}", FanID) + "_Temp4", Temp4, RegistryHive.LocalMachine);
            }
        }

        /// <summary>
        /// Writes the request into the hw3_getFanTempControl section of the cfg file and sends
        /// WM_GET_FAN_TEMP_CONTROL_3; the answer is read from the registry values named
        /// hw3_getFanTempControl_[index in hex]_[name]. The lock keeps the request, the command and the
        /// read together.
        /// </summary>
        public void hw3_getFanTempControl(int FanID, ref int Temp1, ref int Temp2, ref int Temp3, ref int Temp4)
        {
            lock (LockRead.Class_SuperIO)
            {
                read_INI.IniWriteValue("hw3_getFanTempControl", "FanID", string.Format("{0:X}", FanID));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_GET_FAN_TEMP_CONTROL_3);
                Temp1 = GetRegDWORD(FanControl_key, "hw3_getFanTempControl_" + string.Format("{0:X}", FanID) + "_Temp1", Temp1, RegistryHive.LocalMachine);
                Temp2 = GetRegDWORD(FanControl_key, "hw3_getFanTempControl_" + string.Format("{0:X}", FanID) + "_Temp2", Temp2, RegistryHive.LocalMachine);
                Temp3 = GetRegDWORD(FanControl_key, "hw3_getFanTempControl_" + string.Format("{0:X}", FanID) + "_Temp3", Temp3, RegistryHive.LocalMachine);
                Temp4 = GetRegDWORD(FanControl_key, "hw3_getFanTempControl_" + string.Format("{0:X}", FanID) + "_Temp4", Temp4, RegistryHive.LocalMachine);
            }
        }

        /// <summary>
        /// Writes the request into the hw4_getFanTempControl section of the cfg file and sends
        /// WM_GET_FAN_TEMP_CONTROL_4; the answer is read from the registry values named
        /// hw4_getFanTempControl_[index in hex]_[name]. The lock keeps the request, the command and the
        /// read together.
        /// </summary>
        public void hw4_getFanTempControl(int FanID, ref int Temp1, ref int Temp2, ref int Temp3, ref int Temp4)
        {
            lock (LockRead.Class_SuperIO)
            {
                read_INI.IniWriteValue("hw4_getFanTempControl", "FanID", string.Format("{0:X}", FanID));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_GET_FAN_TEMP_CONTROL_4);
                Temp1 = GetRegDWORD(FanControl_key, "hw4_getFanTempControl_" + string.Format("{0:X}", FanID) + "_Temp1", Temp1, RegistryHive.LocalMachine);
                Temp2 = GetRegDWORD(FanControl_key, "hw4_getFanTempControl_" + string.Format("{0:X}", FanID) + "_Temp2", Temp2, RegistryHive.LocalMachine);
                Temp3 = GetRegDWORD(FanControl_key, "hw4_getFanTempControl_" + string.Format("{0:X}", FanID) + "_Temp3", Temp3, RegistryHive.LocalMachine);
                Temp4 = GetRegDWORD(FanControl_key, "hw4_getFanTempControl_" + string.Format("{0:X}", FanID) + "_Temp4", Temp4, RegistryHive.LocalMachine);
            }
        }

        /// <summary>
        /// Writes the request into the hw5_getFanTempControl section of the cfg file and sends
        /// WM_GET_FAN_TEMP_CONTROL_5; the answer is read from the registry values named
        /// hw5_getFanTempControl_[index in hex]_[name]. The lock keeps the request, the command and the
        /// read together.
        /// </summary>
        public void hw5_getFanTempControl(int FanID, ref int Temp1, ref int Temp2, ref int Temp3, ref int Temp4)
        {
            lock (LockRead.Class_SuperIO)
            {
                read_INI.IniWriteValue("hw5_getFanTempControl", "FanID", string.Format("{0:X}", FanID));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_GET_FAN_TEMP_CONTROL_5);
                Temp1 = GetRegDWORD(FanControl_key, "hw5_getFanTempControl_" + string.Format("{0:X}", FanID) + "_Temp1", Temp1, RegistryHive.LocalMachine);
                Temp2 = GetRegDWORD(FanControl_key, "hw5_getFanTempControl_" + string.Format("{0:X}", FanID) + "_Temp2", Temp2, RegistryHive.LocalMachine);
                Temp3 = GetRegDWORD(FanControl_key, "hw5_getFanTempControl_" + string.Format("{0:X}", FanID) + "_Temp3", Temp3, RegistryHive.LocalMachine);
                Temp4 = GetRegDWORD(FanControl_key, "hw5_getFanTempControl_" + string.Format("{0:X}", FanID) + "_Temp4", Temp4, RegistryHive.LocalMachine);
            }
        }

        /// <summary>
        /// Writes the values into the hw1_setFanSpeedControl section of the cfg file (hex, no prefix) and
        /// sends WM_SET_FAN_SPEED_CONTROL_1. A stopped service leaves the values in the file with no
        /// command sent.
        /// </summary>
        public void hw1_setFanSpeedControl(int FanID, int Point, int Speed)
        {
            lock (LockRead.Class_SuperIO)
            {
                read_INI.IniWriteValue("hw1_setFanSpeedControl", "FanID", string.Format("{0:X}", FanID));
                read_INI.IniWriteValue("hw1_setFanSpeedControl", "Point", string.Format("{0:X}", Point));
                read_INI.IniWriteValue("hw1_setFanSpeedControl", "Speed", string.Format("{0:X}", Speed));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_SET_FAN_SPEED_CONTROL_1);
            }
        }

        /// <summary>
        /// Writes the values into the hw3_setFanSpeedControl section of the cfg file (hex, no prefix) and
        /// sends WM_SET_FAN_SPEED_CONTROL_3. A stopped service leaves the values in the file with no
        /// command sent.
        /// </summary>
        public void hw3_setFanSpeedControl(int FanID, int Point, int Speed)
        {
            lock (LockRead.Class_SuperIO)
            {
                read_INI.IniWriteValue("hw3_setFanSpeedControl", "FanID", string.Format("{0:X}", FanID));
                read_INI.IniWriteValue("hw3_setFanSpeedControl", "Point", string.Format("{0:X}", Point));
                read_INI.IniWriteValue("hw3_setFanSpeedControl", "Speed", string.Format("{0:X}", Speed));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_SET_FAN_SPEED_CONTROL_3);
            }
        }

        /// <summary>
        /// Writes the values into the hw1_setFanTempControl section of the cfg file (hex, no prefix) and
        /// sends WM_SET_FAN_TEMP_CONTROL_1. A stopped service leaves the values in the file with no command
        /// sent.
        /// </summary>
        public void hw1_setFanTempControl(int FanID, int Point, int Temp)
        {
            lock (LockRead.Class_SuperIO)
            {
                read_INI.IniWriteValue("hw1_setFanTempControl", "FanID", string.Format("{0:X}", FanID));
                read_INI.IniWriteValue("hw1_setFanTempControl", "Point", string.Format("{0:X}", Point));
                read_INI.IniWriteValue("hw1_setFanTempControl", "Temp", string.Format("{0:X}", Temp));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_SET_FAN_TEMP_CONTROL_1);
            }
        }

        /// <summary>
        /// Writes the values into the hw3_setFanTempControl section of the cfg file (hex, no prefix) and
        /// sends WM_SET_FAN_TEMP_CONTROL_3. A stopped service leaves the values in the file with no command
        /// sent.
        /// </summary>
        public void hw3_setFanTempControl(int FanID, int Point, int Temp)
        {
            lock (LockRead.Class_SuperIO)
            {
                read_INI.IniWriteValue("hw3_setFanTempControl", "FanID", string.Format("{0:X}", FanID));
                read_INI.IniWriteValue("hw3_setFanTempControl", "Point", string.Format("{0:X}", Point));
                read_INI.IniWriteValue("hw3_setFanTempControl", "Temp", string.Format("{0:X}", Temp));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_SET_FAN_TEMP_CONTROL_3);
            }
        }

        /// <summary>
        /// Sets one fan curve: the fan, its temperature points and its speed points go into the
        /// hw_setFanTempControl section of the cfg file (hex, no prefix) and WM_SET_FAN_TEMP_CONTROL is
        /// sent. Boards with fewer points leave the last speeds at -1.
        /// </summary>
        public void hw_setFanTempControl(int FanID, int Temp1, int Temp2, int Temp3, int Temp4, int Speed1, int Speed2, int Speed3 = -1, int Speed4 = -1, int Speed5 = -1)
        {
            lock (LockRead.Class_SuperIO)
            {
                read_INI.IniWriteValue("hw_setFanTempControl", "FanID", string.Format("{0:X}", FanID));
                read_INI.IniWriteValue("hw_setFanTempControl", "Temp1", string.Format("{0:X}", Temp1));
                read_INI.IniWriteValue("hw_setFanTempControl", "Temp2", string.Format("{0:X}", Temp2));
                read_INI.IniWriteValue("hw_setFanTempControl", "Temp3", string.Format("{0:X}", Temp3));
                read_INI.IniWriteValue("hw_setFanTempControl", "Temp4", string.Format("{0:X}", Temp4));
                read_INI.IniWriteValue("hw_setFanTempControl", "Speed1", string.Format("{0:X}", Speed1));
                read_INI.IniWriteValue("hw_setFanTempControl", "Speed2", string.Format("{0:X}", Speed2));
                read_INI.IniWriteValue("hw_setFanTempControl", "Speed3", string.Format("{0:X}", Speed3));
                read_INI.IniWriteValue("hw_setFanTempControl", "Speed4", string.Format("{0:X}", Speed4));
                read_INI.IniWriteValue("hw_setFanTempControl", "Speed5", string.Format("{0:X}", Speed5));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_SET_FAN_TEMP_CONTROL);
            }
        }

        /// <summary>
        /// Writes the values into the hw1_setSmartFanSpeed section of the cfg file (hex, no prefix) and
        /// sends WM_SET_SMART_FAN_SPEED_1. A stopped service leaves the values in the file with no command
        /// sent.
        /// </summary>
        public void hw1_setSmartFanSpeed(int FanID, int Speed1, int Speed2, int Speed3, int Speed4, int Speed5)
        {
            lock (LockRead.Class_SuperIO)
            {
                read_INI.IniWriteValue("hw1_setSmartFanSpeed", "FanID", string.Format("{0:X}", FanID));
                read_INI.IniWriteValue("hw1_setSmartFanSpeed", "Speed1", string.Format("{0:X}", Speed1));
                read_INI.IniWriteValue("hw1_setSmartFanSpeed", "Speed2", string.Format("{0:X}", Speed2));
                read_INI.IniWriteValue("hw1_setSmartFanSpeed", "Speed3", string.Format("{0:X}", Speed3));
                read_INI.IniWriteValue("hw1_setSmartFanSpeed", "Speed4", string.Format("{0:X}", Speed4));
                read_INI.IniWriteValue("hw1_setSmartFanSpeed", "Speed5", string.Format("{0:X}", Speed5));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_SET_SMART_FAN_SPEED_1);
            }
        }

        /// <summary>
        /// Writes the values into the hw2_setSmartFanSpeed section of the cfg file (hex, no prefix) and
        /// sends WM_SET_SMART_FAN_SPEED_2. A stopped service leaves the values in the file with no command
        /// sent.
        /// </summary>
        public void hw2_setSmartFanSpeed(int FanID, int Speed1, int Speed2, int Speed3, int Speed4, int Speed5)
        {
            lock (LockRead.Class_SuperIO)
            {
                read_INI.IniWriteValue("hw2_setSmartFanSpeed", "FanID", string.Format("{0:X}", FanID));
                read_INI.IniWriteValue("hw2_setSmartFanSpeed", "Speed1", string.Format("{0:X}", Speed1));
                read_INI.IniWriteValue("hw2_setSmartFanSpeed", "Speed2", string.Format("{0:X}", Speed2));
                read_INI.IniWriteValue("hw2_setSmartFanSpeed", "Speed3", string.Format("{0:X}", Speed3));
                read_INI.IniWriteValue("hw2_setSmartFanSpeed", "Speed4", string.Format("{0:X}", Speed4));
                read_INI.IniWriteValue("hw2_setSmartFanSpeed", "Speed5", string.Format("{0:X}", Speed5));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_SET_SMART_FAN_SPEED_2);
            }
        }

        /// <summary>
        /// Writes the values into the hw3_setSmartFanSpeed section of the cfg file (hex, no prefix) and
        /// sends WM_SET_SMART_FAN_SPEED_3. A stopped service leaves the values in the file with no command
        /// sent.
        /// </summary>
        public void hw3_setSmartFanSpeed(int FanID, int Speed1, int Speed2, int Speed3, int Speed4, int Speed5)
        {
            lock (LockRead.Class_SuperIO)
            {
                read_INI.IniWriteValue("hw3_setSmartFanSpeed", "FanID", string.Format("{0:X}", FanID));
                read_INI.IniWriteValue("hw3_setSmartFanSpeed", "Speed1", string.Format("{0:X}", Speed1));
                read_INI.IniWriteValue("hw3_setSmartFanSpeed", "Speed2", string.Format("{0:X}", Speed2));
                read_INI.IniWriteValue("hw3_setSmartFanSpeed", "Speed3", string.Format("{0:X}", Speed3));
                read_INI.IniWriteValue("hw3_setSmartFanSpeed", "Speed4", string.Format("{0:X}", Speed4));
                read_INI.IniWriteValue("hw3_setSmartFanSpeed", "Speed5", string.Format("{0:X}", Speed5));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_SET_SMART_FAN_SPEED_3);
            }
        }

        /// <summary>
        /// Writes the values into the hw4_setSmartFanSpeed section of the cfg file (hex, no prefix) and
        /// sends WM_SET_SMART_FAN_SPEED_4. A stopped service leaves the values in the file with no command
        /// sent.
        /// </summary>
        public void hw4_setSmartFanSpeed(int FanID, int Speed1, int Speed2, int Speed3, int Speed4, int Speed5)
        {
            lock (LockRead.Class_SuperIO)
            {
                read_INI.IniWriteValue("hw4_setSmartFanSpeed", "FanID", string.Format("{0:X}", FanID));
                read_INI.IniWriteValue("hw4_setSmartFanSpeed", "Speed1", string.Format("{0:X}", Speed1));
                read_INI.IniWriteValue("hw4_setSmartFanSpeed", "Speed2", string.Format("{0:X}", Speed2));
                read_INI.IniWriteValue("hw4_setSmartFanSpeed", "Speed3", string.Format("{0:X}", Speed3));
                read_INI.IniWriteValue("hw4_setSmartFanSpeed", "Speed4", string.Format("{0:X}", Speed4));
                read_INI.IniWriteValue("hw4_setSmartFanSpeed", "Speed5", string.Format("{0:X}", Speed5));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_SET_SMART_FAN_SPEED_4);
            }
        }

        /// <summary>
        /// Writes the values into the hw5_setSmartFanSpeed section of the cfg file (hex, no prefix) and
        /// sends WM_SET_SMART_FAN_SPEED_5. A stopped service leaves the values in the file with no command
        /// sent.
        /// </summary>
        public void hw5_setSmartFanSpeed(int FanID, int Speed1, int Speed2, int Speed3, int Speed4, int Speed5)
        {
            lock (LockRead.Class_SuperIO)
            {
                read_INI.IniWriteValue("hw5_setSmartFanSpeed", "FanID", string.Format("{0:X}", FanID));
                read_INI.IniWriteValue("hw5_setSmartFanSpeed", "Speed1", string.Format("{0:X}", Speed1));
                read_INI.IniWriteValue("hw5_setSmartFanSpeed", "Speed2", string.Format("{0:X}", Speed2));
                read_INI.IniWriteValue("hw5_setSmartFanSpeed", "Speed3", string.Format("{0:X}", Speed3));
                read_INI.IniWriteValue("hw5_setSmartFanSpeed", "Speed4", string.Format("{0:X}", Speed4));
                read_INI.IniWriteValue("hw5_setSmartFanSpeed", "Speed5", string.Format("{0:X}", Speed5));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_SET_SMART_FAN_SPEED_5);
            }
        }

        /// <summary>
        /// Writes the values into the hw2_setSmartFanSpeed2 section of the cfg file (hex, no prefix) and
        /// sends WM_SET_SMART_FAN_SPEED_6. A stopped service leaves the values in the file with no command
        /// sent.
        /// </summary>
        public void hw2_setSmartFanSpeed2(int FanID, int Temp1, int Temp2, int Temp3, int Temp4, int Speed1, int Speed2, int Speed3, int Speed4)
        {
            lock (LockRead.Class_SuperIO)
            {
                read_INI.IniWriteValue("hw2_setSmartFanSpeed2", "FanID", string.Format("{0:X}", FanID));
                read_INI.IniWriteValue("hw2_setSmartFanSpeed2", "Temp1", string.Format("{0:X}", Temp1));
                read_INI.IniWriteValue("hw2_setSmartFanSpeed2", "Temp2", string.Format("{0:X}", Temp2));
                read_INI.IniWriteValue("hw2_setSmartFanSpeed2", "Temp3", string.Format("{0:X}", Temp3));
                read_INI.IniWriteValue("hw2_setSmartFanSpeed2", "Temp4", string.Format("{0:X}", Temp4));
                read_INI.IniWriteValue("hw2_setSmartFanSpeed2", "Speed1", string.Format("{0:X}", Speed1));
                read_INI.IniWriteValue("hw2_setSmartFanSpeed2", "Speed2", string.Format("{0:X}", Speed2));
                read_INI.IniWriteValue("hw2_setSmartFanSpeed2", "Speed3", string.Format("{0:X}", Speed3));
                read_INI.IniWriteValue("hw2_setSmartFanSpeed2", "Speed4", string.Format("{0:X}", Speed4));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_SET_SMART_FAN_SPEED_6);
            }
        }

        /// <summary>
        /// Writes the values into the hw5_setSmartFanSpeed2 section of the cfg file (hex, no prefix) and
        /// sends WM_SET_SMART_FAN_SPEED_7. A stopped service leaves the values in the file with no command
        /// sent.
        /// </summary>
        public void hw5_setSmartFanSpeed2(int FanID, int Temp1, int Temp2, int Temp3, int Temp4, int Speed1, int Speed2, int Speed3, int Speed4)
        {
            lock (LockRead.Class_SuperIO)
            {
                read_INI.IniWriteValue("hw5_setSmartFanSpeed2", "FanID", string.Format("{0:X}", FanID));
                read_INI.IniWriteValue("hw5_setSmartFanSpeed2", "Temp1", string.Format("{0:X}", Temp1));
                read_INI.IniWriteValue("hw5_setSmartFanSpeed2", "Temp2", string.Format("{0:X}", Temp2));
                read_INI.IniWriteValue("hw5_setSmartFanSpeed2", "Temp3", string.Format("{0:X}", Temp3));
                read_INI.IniWriteValue("hw5_setSmartFanSpeed2", "Temp4", string.Format("{0:X}", Temp4));
                read_INI.IniWriteValue("hw5_setSmartFanSpeed2", "Speed1", string.Format("{0:X}", Speed1));
                read_INI.IniWriteValue("hw5_setSmartFanSpeed2", "Speed2", string.Format("{0:X}", Speed2));
                read_INI.IniWriteValue("hw5_setSmartFanSpeed2", "Speed3", string.Format("{0:X}", Speed3));
                read_INI.IniWriteValue("hw5_setSmartFanSpeed2", "Speed4", string.Format("{0:X}", Speed4));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_SET_SMART_FAN_SPEED_7);
            }
        }

        /// <summary>
        /// Writes the values into the hw_setAutoFan section of the cfg file (hex, no prefix) and sends
        /// WM_SET_AUTO_FAN. A stopped service leaves the values in the file with no command sent.
        /// </summary>
        public void hw_setAutoFan(int FanID, int MinSpeed, int MaxSpeed)
        {
            lock (LockRead.Class_SuperIO)
            {
                read_INI.IniWriteValue("hw_setAutoFan", "FanID", string.Format("{0:X}", FanID));
                read_INI.IniWriteValue("hw_setAutoFan", "MinSpeed", string.Format("{0:X}", MinSpeed));
                read_INI.IniWriteValue("hw_setAutoFan", "MaxSpeed", string.Format("{0:X}", MaxSpeed));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_SET_AUTO_FAN);
            }
        }

        /// <summary>
        /// Reads the speed limits of one smart fan: the bank goes into the hw_getAutoFan section of the cfg
        /// file (SecondChip on when the fan sits on the secondary monitor chip), WM_SET_AUTO_FAN is sent
        /// and the limits are read from hw_getAutoFan_[bank in hex]_MinSpeed and _MaxSpeed.
        /// </summary>
        public void hw_getAutoFan(int FanID, ref int MinSpeed, ref int MaxSpeed, bool SecondChip = false)
        {
            lock (LockRead.Class_SuperIO)
            {
                read_INI.IniWriteValue("hw_getAutoFan", "FanID", string.Format("{0:X}", FanID));
                read_INI.IniWriteValue("hw_getAutoFan", "SecondChip", SecondChip ? "on" : "");
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_SET_AUTO_FAN);
                MinSpeed = GetRegDWORD(HWgetAuto_key, "hw_getAutoFan_" + string.Format("{0:X}", FanID) + "_MinSpeed", MinSpeed, RegistryHive.LocalMachine);
                MaxSpeed = GetRegDWORD(HWgetAuto_key, "hw_getAutoFan_" + string.Format("{0:X}", FanID) + "_MaxSpeed", MaxSpeed, RegistryHive.LocalMachine);
            }
        }

        /// <summary>
        /// Writes the values into the hw_enableGPIO section of the cfg file (hex, no prefix) and sends
        /// WM_ENABLE_GPIO. A stopped service leaves the values in the file with no command sent.
        /// </summary>
        public void hw_enableGPIO(int GPIO_Port, int GPIO_Mask)
        {
            lock (LockRead.Class_SuperIO)
            {
                read_INI.IniWriteValue("hw_enableGPIO", "GPIO_Port", string.Format("{0:X}", GPIO_Port));
                read_INI.IniWriteValue("hw_enableGPIO", "GPIO_Mask", string.Format("{0:X}", GPIO_Mask));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_ENABLE_GPIO);
            }
        }

        /// <summary>
        /// Writes the values into the hw_Drive_enableGPIO section of the cfg file (hex, no prefix) and
        /// sends WM_DRIVER_ENABLE_GPIO. A stopped service leaves the values in the file with no command
        /// sent.
        /// </summary>
        public void hw_Drive_enableGPIO(int GPIO_Port, int GPIO_Mask)
        {
            lock (LockRead.Class_SuperIO)
            {
                read_INI.IniWriteValue("hw_Drive_enableGPIO", "GPIO_Port", string.Format("{0:X}", GPIO_Port));
                read_INI.IniWriteValue("hw_Drive_enableGPIO", "GPIO_Mask", string.Format("{0:X}", GPIO_Mask));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_DRIVER_ENABLE_GPIO);
            }
        }

        /// <summary>
        /// Writes the request into the hw_ReadSuperIO section of the cfg file and sends WM_READ_SUPERIO;
        /// the answer is read from the registry values named hw_ReadSuperIO_[index in hex]. The lock keeps
        /// the request, the command and the read together.
        /// </summary>
        public int hw_ReadSuperIO(int Register)
        {
            lock (LockRead.Class_SuperIO)
            {
                int val = 0;
                read_INI.IniWriteValue("hw_ReadSuperIO", "Register", string.Format("{0:X}", Register));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_READ_SUPERIO);
                val = GetRegDWORD(ReadSuperIO_key, "hw_ReadSuperIO_" + string.Format("{0:X}", Register), 0, RegistryHive.LocalMachine);
                return val;
            }
        }

        /// <summary>
        /// Writes the values into the hw_WriteSuperIO section of the cfg file (hex, no prefix) and sends
        /// WM_WRITE_SUPERIO. A stopped service leaves the values in the file with no command sent.
        /// </summary>
        public void hw_WriteSuperIO(int Register, int Value)
        {
            lock (LockRead.Class_SuperIO)
            {
                read_INI.IniWriteValue("hw_WriteSuperIO", "Register", string.Format("{0:X}", Register));
                read_INI.IniWriteValue("hw_WriteSuperIO", "Value", string.Format("{0:X}", Value));
                cli = new ServiceClient("PELRAVELSuperIO_CC");
                if (cli.status == ServiceControllerStatus.Running)
                    cli.Execute(ServiceCommand.WM_WRITE_SUPERIO);
            }
        }

        /// <summary>
        /// Places a request (REQ = "on" in the hw_getnAutoValue section) once the previous one has been
        /// taken; gives up after seven checks 30 ms apart.
        /// </summary>
        public void hw_setnAutoFan()
        {
            int a = 0;
            while (true)
            {
                if (string.IsNullOrWhiteSpace(read_INI.IniReadValue("hw_getnAutoValue", "REQ")))
                {
                    read_INI.IniWriteValue("hw_getnAutoValue", "REQ", "on");
                    break;
                }
                if (a > 5) break;
                a += 1;
                Thread.CurrentThread.Join(30);//sleep 30ms
            }
        }

        /// <summary>
        /// Places a request (REQ = "on" in the hw_getnAutoValue2 section) once the previous one has been
        /// taken; gives up after seven checks 30 ms apart.
        /// </summary>
        public void hw_setnAutoFan2()
        {
            int a = 0;
            while (true)
            {
                if (string.IsNullOrWhiteSpace(read_INI.IniReadValue("hw_getnAutoValue2", "REQ")))
                {
                    read_INI.IniWriteValue("hw_getnAutoValue2", "REQ", "on");
                    break;
                }
                if (a > 5) break;
                a += 1;
                Thread.CurrentThread.Join(30);//sleep 30ms
            }
        }

        /// <summary>
        /// Places a request (REQ = "on" in the hw_getnAutoValue3 section) once the previous one has been
        /// taken; gives up after seven checks 30 ms apart.
        /// </summary>
        public void hw_setnAutoFan3()
        {
            int a = 0;
            while (true)
            {
                if (string.IsNullOrWhiteSpace(read_INI.IniReadValue("hw_getnAutoValue3", "REQ")))
                {
                    read_INI.IniWriteValue("hw_getnAutoValue3", "REQ", "on");
                    break;
                }
                if (a > 5) break;
                a += 1;
                Thread.CurrentThread.Join(30);//sleep 30ms
            }
        }

        /// <summary>
        /// Places a request (REQ = "on" in the hw_getnAutoValue4 section) once the previous one has been
        /// taken; gives up after seven checks 30 ms apart.
        /// </summary>
        public void hw_setnAutoFan4()
        {
            int a = 0;
            while (true)
            {
                if (string.IsNullOrWhiteSpace(read_INI.IniReadValue("hw_getnAutoValue4", "REQ")))
                {
                    read_INI.IniWriteValue("hw_getnAutoValue4", "REQ", "on");
                    break;
                }
                if (a > 5) break;
                a += 1;
                Thread.CurrentThread.Join(30);//sleep 30ms
            }
        }

        /// <summary>
        /// True once the service has taken the request of the hw_getnAutoValue section (REQ reads blank).
        /// </summary>
        public bool hw_SetnAutoFanEnd()
        {
            bool status = false;
            status = string.IsNullOrWhiteSpace(read_INI.IniReadValue("hw_getnAutoValue", "REQ"));
            return status;
        }

        /// <summary>
        /// True once the service has taken the request of the hw_getnAutoValue2 section (REQ reads blank).
        /// </summary>
        public bool hw_SetnAutoFanEnd2()
        {
            bool status = false;
            status = string.IsNullOrWhiteSpace(read_INI.IniReadValue("hw_getnAutoValue2", "REQ"));
            return status;
        }

        /// <summary>
        /// True once the service has taken the request of the hw_getnAutoValue4 section (REQ reads blank).
        /// </summary>
        public bool hw_SetnAutoFanEnd4()
        {
            bool status = false;
            status = string.IsNullOrWhiteSpace(read_INI.IniReadValue("hw_getnAutoValue4", "REQ"));
            return status;
        }

        /// <summary>
        /// True once the service has taken the request of the hw_getAutoValue section (REQ reads blank).
        /// </summary>
        public bool hw_SetAutoFanEnd()
        {
            bool status = false;
            status = string.IsNullOrWhiteSpace(read_INI.IniReadValue("hw_getAutoValue", "REQ"));
            return status;
        }

        /// <summary>
        /// Reads the speed limits of one fan bank (values [bank in hex]_MinSpeed and so on under
        /// HWgetnAuto_key); falls back to 50 and 100 when a read throws, and reads the key seven times 30
        /// ms apart like hw_getnAutoFan3.
        /// </summary>
        public void hw_getnAutoFan(int Bank, ref int iMinSpeed, ref int iMaxSpeed)
        {
            int a = 0;
            while (true)
            {
                pRegKey = Registry.LocalMachine.OpenSubKey(HWgetnAuto_key);
                if (pRegKey != null)
                {
                    try
                    {
                        iMinSpeed = GetRegDWORD(HWgetnAuto_key, string.Format("{0:X}", Bank) + "_MinSpeed", 0, RegistryHive.LocalMachine);
                        iMaxSpeed = GetRegDWORD(HWgetnAuto_key, string.Format("{0:X}", Bank) + "_MaxSpeed", 0, RegistryHive.LocalMachine);
                    }
                    catch (Exception)
                    {
                        iMinSpeed = 50;
                        iMaxSpeed = 100;
                    }
                }
                if (a > 5) break;
                a += 1;
                Thread.CurrentThread.Join(30);//sleep 30ms
            }
        }

        /// <summary>
        /// Reads the speed limits of one fan bank (values [bank in hex]_MinSpeed and so on under
        /// HWgetnAuto_key); falls back to 50 and 100 when a read throws, and reads the key seven times 30
        /// ms apart like hw_getnAutoFan3.
        /// </summary>
        public void hw_getnAutoFan(int Bank, ref int iMinSpeed, ref int isMinSpeed, ref int isMaxSpeed, ref int iMaxSpeed)
        {
            int a = 0;
            while (true)
            {
                pRegKey = Registry.LocalMachine.OpenSubKey(HWgetnAuto_key);
                if (pRegKey != null)
                {
                    try
                    {
                        iMinSpeed = GetRegDWORD(HWgetnAuto_key, string.Format("{0:X}", Bank) + "_MinSpeed", 0, RegistryHive.LocalMachine);
                        isMinSpeed = GetRegDWORD(HWgetnAuto_key, string.Format("{0:X}", Bank) + "_sMinSpeed", 0, RegistryHive.LocalMachine);
                        isMaxSpeed = GetRegDWORD(HWgetnAuto_key, string.Format("{0:X}", Bank) + "_sMaxSpeed", 0, RegistryHive.LocalMachine);
                        iMaxSpeed = GetRegDWORD(HWgetnAuto_key, string.Format("{0:X}", Bank) + "_MaxSpeed", 0, RegistryHive.LocalMachine);
                    }
                    catch (Exception)
                    {
                        iMinSpeed = 50;
                        isMinSpeed = 50;
                        isMaxSpeed = 100;
                        iMaxSpeed = 100;
                    }
                }
                if (a > 5) break;
                a += 1;
                Thread.CurrentThread.Join(30);//sleep 30ms
            }
        }

        /// <summary>
        /// Reads the speed limits of one fan bank (values [bank in hex]_MinSpeed and so on under
        /// HWgetnAuto2_key); falls back to 50 and 100 when a read throws, and reads the key seven times 30
        /// ms apart like hw_getnAutoFan3.
        /// </summary>
        public void hw_getnAutoFan2(int Bank, ref int iMinSpeed, ref int iMaxSpeed)
        {
            int a = 0;
            while (true)
            {
                pRegKey = Registry.LocalMachine.OpenSubKey(HWgetnAuto2_key);
                if (pRegKey != null)
                {
                    try
                    {
                        iMinSpeed = GetRegDWORD(HWgetnAuto2_key, string.Format("{0:X}", Bank) + "_MinSpeed", 0, RegistryHive.LocalMachine);
                        iMaxSpeed = GetRegDWORD(HWgetnAuto2_key, string.Format("{0:X}", Bank) + "_MaxSpeed", 0, RegistryHive.LocalMachine);
                    }
                    catch (Exception)
                    {
                        iMinSpeed = 50;
                        iMaxSpeed = 100;
                    }
                }
                if (a > 5) break;
                a += 1;
                Thread.CurrentThread.Join(30);//sleep 30ms
            }
        }

        /// <summary>
        /// Reads the speed limits of one fan bank (values [bank in hex]_MinSpeed and so on under
        /// HWgetnAuto2_key); falls back to 50 and 100 when a read throws, and reads the key seven times 30
        /// ms apart like hw_getnAutoFan3.
        /// </summary>
        public void hw_getnAutoFan2(int Bank, ref int iMinSpeed, ref int isMinSpeed, ref int isMaxSpeed, ref int iMaxSpeed)
        {
            int a = 0;
            while (true)
            {
                pRegKey = Registry.LocalMachine.OpenSubKey(HWgetnAuto2_key);
                if (pRegKey != null)
                {
                    try
                    {
                        iMinSpeed = GetRegDWORD(HWgetnAuto2_key, string.Format("{0:X}", Bank) + "_MinSpeed", 0, RegistryHive.LocalMachine);
                        isMinSpeed = GetRegDWORD(HWgetnAuto2_key, string.Format("{0:X}", Bank) + "_sMinSpeed", 0, RegistryHive.LocalMachine);
                        isMaxSpeed = GetRegDWORD(HWgetnAuto2_key, string.Format("{0:X}", Bank) + "_sMaxSpeed", 0, RegistryHive.LocalMachine);
                        iMaxSpeed = GetRegDWORD(HWgetnAuto2_key, string.Format("{0:X}", Bank) + "_MaxSpeed", 0, RegistryHive.LocalMachine);
                    }
                    catch (Exception)
                    {
                        iMinSpeed = 50;
                        isMinSpeed = 50;
                        isMaxSpeed = 100;
                        iMaxSpeed = 100;
                    }
                }
                if (a > 5) break;
                a += 1;
                Thread.CurrentThread.Join(30);//sleep 30ms
            }
        }

        /// <summary>
        /// Appends the defaults the service stored under HWgetDefault_key (values "0", "1", ... in order)
        /// to DefaultValue; asks the service for them once when the key is missing. Positions in the list
        /// are the value names, so callers index it directly.
        /// </summary>
        public void hw_getDefaultValue(ref List<int> DefaultValue)
        {
            pRegKey = Registry.LocalMachine.OpenSubKey(HWgetDefault_key);
            if (pRegKey == null)
            {
                lock (LockRead.Class_SuperIO)
                {
                    ServiceClient client = new ServiceClient("PELRAVELSuperIO_CC");
                    if (client.status == ServiceControllerStatus.Running)
                        client.Execute(ServiceCommand.WM_SUPERIO_DEFAULT_MSG);
                }
            }
            pRegKey = Registry.LocalMachine.OpenSubKey(HWgetDefault_key);
            if (pRegKey != null)
            {
                for (int i = 0; pRegKey.GetValue(i.ToString()) != null; i++)
                    DefaultValue.Add(GetRegDWORD(HWgetDefault_key, i.ToString(), 0, RegistryHive.LocalMachine));
            }
        }

        /// <summary>
        /// Appends the defaults the service stored under HW1getDefault_key (values "0", "1", ... in order)
        /// to DefaultValue; asks the service for them once when the key is missing. Positions in the list
        /// are the value names, so callers index it directly.
        /// </summary>
        public void hw1_getDefaultValue(ref List<int> DefaultValue)
        {
            pRegKey = Registry.LocalMachine.OpenSubKey(HW1getDefault_key);
            if (pRegKey == null)
            {
                lock (LockRead.Class_SuperIO)
                {
                    ServiceClient client = new ServiceClient("PELRAVELSuperIO_CC");
                    if (client.status == ServiceControllerStatus.Running)
                        client.Execute(ServiceCommand.WM_SUPERIO_DEFAULT_MSG);
                }
            }
            pRegKey = Registry.LocalMachine.OpenSubKey(HW1getDefault_key);
            if (pRegKey != null)
            {
                for (int i = 0; pRegKey.GetValue(i.ToString()) != null; i++)
                    DefaultValue.Add(GetRegDWORD(HW1getDefault_key, i.ToString(), 0, RegistryHive.LocalMachine));
            }
        }

        /// <summary>
        /// Appends the defaults the service stored under HW2getDefault_key (values "0", "1", ... in order)
        /// to DefaultValue; asks the service for them once when the key is missing. Positions in the list
        /// are the value names, so callers index it directly.
        /// </summary>
        public void hw2_getDefaultValue(ref List<int> DefaultValue)
        {
            pRegKey = Registry.LocalMachine.OpenSubKey(HW2getDefault_key);
            if (pRegKey == null)
            {
                lock (LockRead.Class_SuperIO)
                {
                    ServiceClient client = new ServiceClient("PELRAVELSuperIO_CC");
                    if (client.status == ServiceControllerStatus.Running)
                        client.Execute(ServiceCommand.WM_SUPERIO_DEFAULT_MSG);
                }
            }
            pRegKey = Registry.LocalMachine.OpenSubKey(HW2getDefault_key);
            if (pRegKey != null)
            {
                for (int i = 0; pRegKey.GetValue(i.ToString()) != null; i++)
                    DefaultValue.Add(GetRegDWORD(HW2getDefault_key, i.ToString(), 0, RegistryHive.LocalMachine));
            }
        }

        /// <summary>
        /// Appends the defaults the service stored under HW4getDefault_key (values "0", "1", ... in order)
        /// to DefaultValue; asks the service for them once when the key is missing. Positions in the list
        /// are the value names, so callers index it directly.
        /// </summary>
        public void hw4_getDefaultValue(ref List<int> DefaultValue)
        {
            pRegKey = Registry.LocalMachine.OpenSubKey(HW4getDefault_key);
            if (pRegKey == null)
            {
                lock (LockRead.Class_SuperIO)
                {
                    ServiceClient client = new ServiceClient("PELRAVELSuperIO_CC");
                    if (client.status == ServiceControllerStatus.Running)
                        client.Execute(ServiceCommand.WM_SUPERIO_DEFAULT_MSG);
                }
            }
            pRegKey = Registry.LocalMachine.OpenSubKey(HW4getDefault_key);
            if (pRegKey != null)
            {
                for (int i = 0; pRegKey.GetValue(i.ToString()) != null; i++)
                    DefaultValue.Add(GetRegDWORD(HW4getDefault_key, i.ToString(), 0, RegistryHive.LocalMachine));
            }
        }
    }
}
