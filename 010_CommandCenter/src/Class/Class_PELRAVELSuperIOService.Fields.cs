using System;
using System.ServiceProcess;
using CommandCenter.Common;
using Microsoft.Win32;

namespace CommandCenter.Class
{
    /// <summary>
    /// Client of the SuperIO / hardware-monitor service (PELRAVELSuperIO_CC): requests go into
    /// PELRAVELSuperIO.cfg, the service is signalled with a custom command, and the answers are
    /// read from HKLM\Software\PELRAVEL\PELRAVELSuperIO_CC (the BIOS fan values from the BIOS
    /// data service's key). This piece holds the settings file, the registry keys and the
    /// register names the boards pass in; the other pieces hold the calls.
    /// </summary>
    public partial class Class_PELRAVELSuperIOService : IDisposable
    {
        private Class_INI read_INI = null;
        private ServiceClient cli = null;
        private RegistryKey pRegKey = null;
        private bool isDisposed = false;

        private string PELRAVELSuperIO_key = "";
        private string FanID_key = "";
        private string FanMode_key = "";
        private string FanControl_key = "";
        private string TemperatureID_key = "";
        private string VINVoltage_key = "";
        private string OtherVolt_key = "";
        private string ReadSuperIO_key = "";
        private string HWgetAuto_key = "";
        private string HWgetnAuto_key = "";
        private string HWgetnAuto2_key = "";
        private string HW2getnAuto_key = "";
        private string HWgetnDefault_key = "";
        private string HWgetDefault_key = "";
        private string HW1getDefault_key = "";
        private string HW2getDefault_key = "";
        private string HW4getDefault_key = "";
        private string getGPIO_key0 = "";
        private string getGPIO_key1 = "";
        private string getGPIO_key2 = "";
        private string getGPIO_key3 = "";
        private string getGPIO_key4 = "";
        private string getGPIO_key5 = "";
        private string getGPIO_key6 = "";
        private string getGPIO_key7 = "";
        private string getGPIO_key8 = "";
        private string getOutputGPIO_key0 = "";
        private string getOutputGPIO_key1 = "";
        private string getOutputGPIO_key2 = "";
        private string getOutputGPIO_key3 = "";
        private string getOutputGPIO_key4 = "";
        private string getOutputGPIO_key5 = "";
        private string getOutputGPIO_key6 = "";
        private string getOutputGPIO_key7 = "";
        private string getOutputGPIO_key8 = "";
        private string GetBIOSFanValue_key = "";
        private string GetDefBIOSFanValue_key = "";

        public Class_PELRAVELSuperIOService()
        {
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\PELRAVELSuperIO.cfg");
            PELRAVELSuperIO_key = "Software\\PELRAVEL\\PELRAVELSuperIO_CC";
            FanID_key = PELRAVELSuperIO_key + "\\FanID";
            FanMode_key = PELRAVELSuperIO_key + "\\FanMode";
            FanControl_key = PELRAVELSuperIO_key + "\\FanControl";
            TemperatureID_key = PELRAVELSuperIO_key + "\\TemperatureID";
            VINVoltage_key = PELRAVELSuperIO_key + "\\VINVoltage";
            OtherVolt_key = PELRAVELSuperIO_key + "\\OtherVolt";
            ReadSuperIO_key = PELRAVELSuperIO_key + "\\ReadSuperIO";
            HWgetAuto_key = PELRAVELSuperIO_key + "\\HWgetAuto";
            HWgetnAuto_key = PELRAVELSuperIO_key + "\\HWgetnAuto";
            HWgetnAuto2_key = PELRAVELSuperIO_key + "\\HWgetnAuto2";
            HW2getnAuto_key = PELRAVELSuperIO_key + "\\HW2getnAuto";
            HWgetnDefault_key = PELRAVELSuperIO_key + "\\HWgetnDefault";
            HWgetDefault_key = PELRAVELSuperIO_key + "\\HWgetDefault";
            HW1getDefault_key = PELRAVELSuperIO_key + "\\HW1getDefault";
            HW2getDefault_key = PELRAVELSuperIO_key + "\\HW2getDefault";
            HW4getDefault_key = PELRAVELSuperIO_key + "\\HW4getDefault";
            getGPIO_key0 = PELRAVELSuperIO_key + "\\getGPIO0";
            getGPIO_key1 = PELRAVELSuperIO_key + "\\getGPIO1";
            getGPIO_key2 = PELRAVELSuperIO_key + "\\getGPIO2";
            getGPIO_key3 = PELRAVELSuperIO_key + "\\getGPIO3";
            getGPIO_key4 = PELRAVELSuperIO_key + "\\getGPIO4";
            getGPIO_key5 = PELRAVELSuperIO_key + "\\getGPIO5";
            getGPIO_key6 = PELRAVELSuperIO_key + "\\getGPIO6";
            getGPIO_key7 = PELRAVELSuperIO_key + "\\getGPIO7";
            getGPIO_key8 = PELRAVELSuperIO_key + "\\getGPIO8";
            getOutputGPIO_key0 = PELRAVELSuperIO_key + "\\getOutputGPIO0";
            getOutputGPIO_key1 = PELRAVELSuperIO_key + "\\getOutputGPIO1";
            getOutputGPIO_key2 = PELRAVELSuperIO_key + "\\getOutputGPIO2";
            getOutputGPIO_key3 = PELRAVELSuperIO_key + "\\getOutputGPIO3";
            getOutputGPIO_key4 = PELRAVELSuperIO_key + "\\getOutputGPIO4";
            getOutputGPIO_key5 = PELRAVELSuperIO_key + "\\getOutputGPIO5";
            getOutputGPIO_key6 = PELRAVELSuperIO_key + "\\getOutputGPIO6";
            getOutputGPIO_key7 = PELRAVELSuperIO_key + "\\getOutputGPIO7";
            getOutputGPIO_key8 = PELRAVELSuperIO_key + "\\getOutputGPIO8";
            GetBIOSFanValue_key = "Software\\PELRAVEL\\MSIBIOSData_CC\\GetBIOSFanValue";
            GetDefBIOSFanValue_key = "Software\\PELRAVEL\\MSIBIOSData_CC\\GetDefBIOSFanValue";
        }

        ~Class_PELRAVELSuperIOService()
        {
            Dispose(false);
        }

        private string GetRegString(string strKeyName, string strValueName, string strDefault = "", RegistryHive hBaseKey = RegistryHive.LocalMachine, bool bIS64 = false)
        {
            Object objvalue = null;
            RegistryKey regVersion = RegistryKey.OpenBaseKey(hBaseKey, (bIS64 ? RegistryView.Registry64 : RegistryView.Registry32));
            regVersion = regVersion.OpenSubKey(strKeyName);
            if (regVersion != null)
            {
                objvalue = regVersion.GetValue(strValueName);
                regVersion.Close();
            }
            return objvalue == null ? strDefault : objvalue.ToString();
        }

        private int GetRegDWORD(string strKeyName, string strValueName, int dwDefault = 0, RegistryHive hBaseKey = RegistryHive.LocalMachine, bool bIS64 = false)
        {
            Object objvalue = null;
            RegistryKey regVersion = RegistryKey.OpenBaseKey(hBaseKey, (bIS64 ? RegistryView.Registry64 : RegistryView.Registry32));
            regVersion = regVersion.OpenSubKey(strKeyName);
            if (regVersion != null)
            {
                objvalue = regVersion.GetValue(strValueName);
                regVersion.Close();
            }
            return objvalue == null ? dwDefault : Convert.ToInt32(objvalue);
        }

        #region Register names the boards pass in (values only tell them apart)

        public enum DEVICE_ADDRESS
        {
            SYSTEM_FAN,
            POWERIC,
            PUMP_FAN,
            FAN4,
            FAN_LIQUID,
            GT,
            DRAM,
            CPU_IO,
            CPU_SA,
            VCCIN,
            CPU_RING,
            PCH,
            CPU,
            VOLT_3V3,
            VOLT_5V,
            VOLT_12V
        }

        public enum DeviceTypes
        {
            SIO1_VBAT,
            SIO1_VTRIP,
            SIO1_AVCC,
            SIO1_2_5VDual,
            SIO1_VCoreIGP
        }

        public enum ECMonitorInfor
        {
            vol_VSB,
            vol_SVCCGI,
            vol_DDRIO,
            vol_VCPU,
            vol_VSA
        }

        public enum FAN_ADDRESS
        {
            FAN1,
            FAN3,
            FAN5,
            FAN7,
            FAN9
        }

        public enum FAN_MODE
        {
            CUST,
            AUTO,
            FAN_MODE_3
        }

        public enum FAN_REG
        {
            FAN_LOW_TEMP,
            FAN_HIGH_TEMP,
            FAN_FULL_SPEED
        }

        public enum GPIO_LEVEL
        {
            LOW
        }

        public enum GPIO_PIN
        {
            G6
        }

        public enum GPIO_PORT
        {
            GPIO_SET_1,
            GPIO_GET_2
        }

        public enum GPIO_UMASK
        {
            GPIO_SET_1_BIT_5
        }

        public enum HW_MONITOR_DEFAULT_OFFSET
        {
            CPU_AUTO_FAN_CONTROL,
            SYS_FAN2_AUTO_FAN_CONTROL,
            SYS_FAN3_AUTO_FAN_CONTROL,
            SYS_FAN1_AUTO_FAN_CONTROL,
            CPU_AUTO_QUIET_FAN_SPEED_COFFIG,
            CPU_AUTO_MAX_FAN_SPEED_COFFIG,
            CPU_AUTO_MIN_TEMP_COFFIG,
            CPU_AUTO_MAX3_TEMP_COFFIG,
            SYS_FAN2_AUTO_QUIET_FAN_SPEED_COFFIG,
            SYS_FAN2_AUTO_MAX_FAN_SPEED_COFFIG,
            SYS_FAN2_AUTO_MIN_TEMP_COFFIG,
            SYS_FAN2_AUTO_MAX3_TEMP_COFFIG,
            SYS_FAN3_AUTO_QUIET_FAN_SPEED_COFFIG,
            SYS_FAN3_AUTO_MAX_FAN_SPEED_COFFIG,
            SYS_FAN3_AUTO_MIN_TEMP_COFFIG,
            SYS_FAN3_AUTO_MAX3_TEMP_COFFIG,
            SYS_FAN1_AUTO_QUIET_FAN_SPEED_COFFIG,
            SYS_FAN1_AUTO_MAX_FAN_SPEED_COFFIG,
            SYS_FAN1_AUTO_MIN_TEMP_COFFIG,
            SYS_FAN1_AUTO_MAX3_TEMP_COFFIG,
            CPU_AUTO_MODE_CONFIG,
            SYS_FAN2_MODE_CONFIG,
            SYS_FAN3_MODE_CONFIG,
            SYS_FAN1_MODE_CONFIG
        }

        public enum HW2_FAN_ADDRESS
        {
            FANCTRL4,
            FANCTRL5
        }

        public enum HW2_TEMP_ADDRESS
        {
            FANCTRL4,
            FANCTRL5
        }

        public enum HWMON_INDEX
        {
            e_CPU,
            e_GPU1,
            e_DRAM,
            e_IO,
            e_MEM
        }

        public enum MSG_Address
        {
            FAN1_RPM,
            FAN2_RPM,
            FAN3_RPM,
            FAN4_RPM,
            FAN5_RPM,
            VCHNTA,
            VCORE,
            DRAM0,
            DRAM1,
            FAN1_DC_DUTY,
            FAN2_DC_DUTY,
            FAN3_DC_DUTY,
            CPU_TEMP,
            SYS_TEMP1,
            FAN1_DUTY_MODE,
            FAN1_MINUS_DUTY_0,
            FAN1_HI_DUTY,
            FAN1_TEMP_START,
            FAN1_TEMP_HIGT,
            FAN2_MINUS_DUTY_0,
            FAN2_HI_DUTY,
            FAN2_TEMP_START,
            FAN2_TEMP_HIGT,
            FAN3_MINUS_DUTY_0,
            FAN3_HI_DUTY,
            FAN3_TEMP_START,
            FAN3_TEMP_HIGT
        }

        public enum MSG2_Address
        {
            VIN1,
            PWM1,
            PWM2
        }

        public enum NCT6793_Ref
        {
            vol_VIN0
        }

        public enum PORT_OFFSET
        {
            TEMP_OFFSET_1,
            GPU_CORE_OFFSET,
            DDR1_OFFSET,
            SB_CORE_OFFSET
        }

        public enum PROTECT_DUTY
        {
            FANDUTY_0
        }
        #endregion
    }
}
