/*
 * Reads automatic fan-curve limits and monitoring values from the local machine registry, and
 * posts fan-mode requests through an INI file. The getter methods open a registry key only to
 * check that it exists, then read per-fan DWORD values, falling back to 50 and 100 when a read
 * throws. Each setter writes "on" to a REQ entry in its numbered INI section, but only when that
 * entry is blank. The matching End methods report true once the entry is blank again. The voltage
 * and sensor readers map an index to a registry value name, and the Dispose pair sets a disposed
 * flag once.
 */
using System;
using System.Linq;
using Microsoft.Win32;
using System.Threading;

namespace CommandCenter.Class
{
    public partial class Class_PELRAVELSuperIOService : IDisposable
    {
        #region 5 SMART FAN and 6 SMART FAN 

        /// <summary>
        /// Fills iMinSpeed and iMaxSpeed for Bank 40 to 47, where Bank minus 40 picks the FAN
        /// index: Bank 43 reads FAN3_MinSpeed and FAN3_MaxSpeed. Any other Bank leaves both ref
        /// values as the caller passed them.
        /// </summary>
        public void hw_getnAutoFan3(int Bank, ref int iMinSpeed, ref int iMaxSpeed)
        {
            int a = 0;
            // The loop never exits early. a runs from 0 to 6, so the key is checked and the values
            // are reread seven times, with six 30 ms waits between passes (about 180 ms in all).
            // The values from the last pass that found the key are the ones kept.
            while (true)
            {
                // pRegKey serves only as an existence test. When the key is missing on a pass,
                // nothing is assigned on that pass.
                pRegKey = Registry.LocalMachine.OpenSubKey(HW2getnAuto_key);
                if (pRegKey != null)
                {
                    if (Bank == 40)
                    {
                        try
                        {
                            // The reads go through GetRegDWORD with the key path and the
                            // LocalMachine hive, not through the opened pRegKey.
                            iMinSpeed = GetRegDWORD(HW2getnAuto_key, "FAN0_MinSpeed", 0, RegistryHive.LocalMachine);
                            iMaxSpeed = GetRegDWORD(HW2getnAuto_key, "FAN0_MaxSpeed", 0, RegistryHive.LocalMachine);
                        }
                        catch (Exception)
                        {
                            // If either read throws, both limits reset to 50 and 100, even when
                            // the minimum had already been read successfully.
                            iMinSpeed = 50;
                            iMaxSpeed = 100;

                        }
                    }
                    if (Bank == 41)
                    {
                        try
                        {
                            iMinSpeed = GetRegDWORD(HW2getnAuto_key, "FAN1_MinSpeed", 0, RegistryHive.LocalMachine);
                            iMaxSpeed = GetRegDWORD(HW2getnAuto_key, "FAN1_MaxSpeed", 0, RegistryHive.LocalMachine);
                        }
                        catch (Exception)
                        {

                            iMinSpeed = 50;
                            iMaxSpeed = 100;
                        }

                    }
                    if (Bank == 42)
                    {
                        try
                        {
                            iMinSpeed = GetRegDWORD(HW2getnAuto_key, "FAN2_MinSpeed", 0, RegistryHive.LocalMachine);
                            iMaxSpeed = GetRegDWORD(HW2getnAuto_key, "FAN2_MaxSpeed", 0, RegistryHive.LocalMachine);
                        }
                        catch (Exception)
                        {

                            iMinSpeed = 50;
                            iMaxSpeed = 100;
                        }

                    }
                    if (Bank == 43)
                    {
                        try
                        {
                            iMinSpeed = GetRegDWORD(HW2getnAuto_key, "FAN3_MinSpeed", 0, RegistryHive.LocalMachine);
                            iMaxSpeed = GetRegDWORD(HW2getnAuto_key, "FAN3_MaxSpeed", 0, RegistryHive.LocalMachine);
                        }
                        catch (Exception)
                        {

                            iMinSpeed = 50;
                            iMaxSpeed = 100;
                        }

                    }
                    if (Bank == 44)
                    {
                        try
                        {
                            iMinSpeed = GetRegDWORD(HW2getnAuto_key, "FAN4_MinSpeed", 0, RegistryHive.LocalMachine);
                            iMaxSpeed = GetRegDWORD(HW2getnAuto_key, "FAN4_MaxSpeed", 0, RegistryHive.LocalMachine);
                        }
                        catch (Exception)
                        {

                            iMinSpeed = 50;
                            iMaxSpeed = 100;
                        }

                    }
                    if (Bank == 45)
                    {
                        try
                        {
                            iMinSpeed = GetRegDWORD(HW2getnAuto_key, "FAN5_MinSpeed", 0, RegistryHive.LocalMachine);
                            iMaxSpeed = GetRegDWORD(HW2getnAuto_key, "FAN5_MaxSpeed", 0, RegistryHive.LocalMachine);
                        }
                        catch (Exception)
                        {

                            iMinSpeed = 50;
                            iMaxSpeed = 100;
                        }

                    }
                    if (Bank == 46)
                    {
                        try
                        {
                            iMinSpeed = GetRegDWORD(HW2getnAuto_key, "FAN6_MinSpeed", 0, RegistryHive.LocalMachine);
                            iMaxSpeed = GetRegDWORD(HW2getnAuto_key, "FAN6_MaxSpeed", 0, RegistryHive.LocalMachine);
                        }
                        catch (Exception)
                        {

                            iMinSpeed = 50;
                            iMaxSpeed = 100;
                        }

                    }
                    if (Bank == 47)
                    {
                        try
                        {
                            iMinSpeed = GetRegDWORD(HW2getnAuto_key, "FAN7_MinSpeed", 0, RegistryHive.LocalMachine);
                            iMaxSpeed = GetRegDWORD(HW2getnAuto_key, "FAN7_MaxSpeed", 0, RegistryHive.LocalMachine);
                        }
                        catch (Exception)
                        {

                            iMinSpeed = 50;
                            iMaxSpeed = 100;
                        }

                    }
                }
                // The check comes after the pass, so a reaching 6 still gets one more pass before
                // the break.
                if (a > 5) break;
                a += 1;
                Thread.CurrentThread.Join(30);//sleep 30ms
            }
        }
        /// <summary>
        /// Returns true when the REQ entry of section hw_getnAutoValue3 reads as null, empty or
        /// whitespace; any text there, such as "on", gives false.
        /// </summary>
        public bool hw_SetAutoFanEnd3()
        {
            bool status = false;
            status = string.IsNullOrWhiteSpace(read_INI.IniReadValue("hw_getnAutoValue3", "REQ"));
            return status;
        }
        //2015-03-11 add 5 SMART FAN
        public void hw_setnAutoFan5()
        {
            // Posts a request by writing "on" to REQ in section hw_getnAutoValue5, but only when
            // that entry is blank, so an existing value is never overwritten. If the entry stays
            // non-blank through seven checks 30 ms apart, the method returns without writing and
            // gives the caller no sign of which outcome happened.
            int a = 0;
            while (true)
            {
                if (string.IsNullOrWhiteSpace(read_INI.IniReadValue("hw_getnAutoValue5", "REQ")))
                {
                    read_INI.IniWriteValue("hw_getnAutoValue5", "REQ", "on");
                    break;
                }
                if (a > 5) break;
                a += 1;
                Thread.CurrentThread.Join(30);//sleep 30ms
            }
        }
        /// <summary>
        /// Works like hw_getnAutoFan3 but reads HWgetnAuto_key and four values per fan, for Bank 96
        /// to 98 mapped to FAN2_1, FAN2_2 and FAN2_3. For example, Bank 97 reads FAN2_2_MinSpeed,
        /// FAN2_2_sMinSpeed, FAN2_2_sMaxSpeed and FAN2_2_MaxSpeed. Any other Bank changes nothing.
        /// </summary>
        public void hw_getnAutoFan5(int Bank, ref int iMinSpeed, ref int isMinSpeed, ref int isMaxSpeed, ref int iMaxSpeed)
        {

            int a = 0;
            // This is the same fixed seven-pass loop with 30 ms waits, so a successful read is
            // repeated rather than ending the loop.
            while (true)
            {
                pRegKey = Registry.LocalMachine.OpenSubKey(HWgetnAuto_key);
                if (pRegKey != null)
                {
                    if (Bank == 96)
                    {
                        try
                        {
                            iMinSpeed = GetRegDWORD(HWgetnAuto_key, "FAN2_1_MinSpeed", 0, RegistryHive.LocalMachine);
                            isMinSpeed = GetRegDWORD(HWgetnAuto_key, "FAN2_1_sMinSpeed", 0, RegistryHive.LocalMachine);
                            isMaxSpeed = GetRegDWORD(HWgetnAuto_key, "FAN2_1_sMaxSpeed", 0, RegistryHive.LocalMachine);
                            iMaxSpeed = GetRegDWORD(HWgetnAuto_key, "FAN2_1_MaxSpeed", 0, RegistryHive.LocalMachine);
                        }
                        catch (Exception)
                        {

                            // The fallback resets only the outer limits. isMinSpeed and isMaxSpeed
                            // keep whatever they held before the failing read, which may be a
                            // value read earlier in this same pass.
                            iMinSpeed = 50;
                            iMaxSpeed = 100;
                        }

                    }

                    if (Bank == 97)
                    {
                        try
                        {
                            iMinSpeed = GetRegDWORD(HWgetnAuto_key, "FAN2_2_MinSpeed", 0, RegistryHive.LocalMachine);
                            isMinSpeed = GetRegDWORD(HWgetnAuto_key, "FAN2_2_sMinSpeed", 0, RegistryHive.LocalMachine);
                            isMaxSpeed = GetRegDWORD(HWgetnAuto_key, "FAN2_2_sMaxSpeed", 0, RegistryHive.LocalMachine);
                            iMaxSpeed = GetRegDWORD(HWgetnAuto_key, "FAN2_2_MaxSpeed", 0, RegistryHive.LocalMachine);
                        }
                        catch (Exception)
                        {
                            iMinSpeed = 50;
                            iMaxSpeed = 100;
                        }

                    }

                    if (Bank == 98)
                    {
                        try
                        {
                            iMinSpeed = GetRegDWORD(HWgetnAuto_key, "FAN2_3_MinSpeed", 0, RegistryHive.LocalMachine);
                            isMinSpeed = GetRegDWORD(HWgetnAuto_key, "FAN2_3_sMinSpeed", 0, RegistryHive.LocalMachine);
                            isMaxSpeed = GetRegDWORD(HWgetnAuto_key, "FAN2_3_sMaxSpeed", 0, RegistryHive.LocalMachine);
                            iMaxSpeed = GetRegDWORD(HWgetnAuto_key, "FAN2_3_MaxSpeed", 0, RegistryHive.LocalMachine);
                        }
                        catch (Exception)
                        {

                            iMinSpeed = 50;
                            iMaxSpeed = 100;
                        }
                    }


                }
                if (a > 5) break;
                a += 1;
                Thread.CurrentThread.Join(30);//sleep 30ms
            }
        }
        /// <summary>
        /// Returns true once REQ in hw_getnAutoValue5 is blank. Nothing in these methods clears
        /// REQ, so after hw_setnAutoFan5 writes "on" this keeps returning false until the entry is
        /// blanked by other code.
        /// </summary>
        public bool hw_SetnAutoFanEnd5()
        {
            bool status = false;
            status = string.IsNullOrWhiteSpace(read_INI.IniReadValue("hw_getnAutoValue5", "REQ"));
            return status;
        }


        //add 6 SMART FAN
        public void hw_setnAutoFan6()
        {
            // Performs the same guarded write of "on" with up to seven 30 ms retries, against
            // section hw_getnAutoValue6.
            int a = 0;
            while (true)
            {
                if (string.IsNullOrWhiteSpace(read_INI.IniReadValue("hw_getnAutoValue6", "REQ")))
                {
                    read_INI.IniWriteValue("hw_getnAutoValue6", "REQ", "on");
                    break;
                }
                if (a > 5) break;
                a += 1;
                Thread.CurrentThread.Join(30);//sleep 30ms
            }
        }
        /// <summary>
        /// Returns true when REQ in hw_getnAutoValue6 is blank, the same condition hw_setnAutoFan6
        /// needs before it writes.
        /// </summary>
        public bool hw_SetnAutoFanEnd6()
        {
            bool status = false;
            status = string.IsNullOrWhiteSpace(read_INI.IniReadValue("hw_getnAutoValue6", "REQ"));
            return status;
        }


        //2016-09-19 add 7 SMART FAN
        public void hw_setnAutoFan7()
        {
            // Performs the same guarded write with retries, against section hw_getnAutoValue7.
            int a = 0;
            while (true)
            {
                if (string.IsNullOrWhiteSpace(read_INI.IniReadValue("hw_getnAutoValue7", "REQ")))
                {
                    read_INI.IniWriteValue("hw_getnAutoValue7", "REQ", "on");
                    break;
                }
                if (a > 5) break;
                a += 1;
                Thread.CurrentThread.Join(30);//sleep 30ms
            }
        }
        /// <summary>
        /// Returns true when REQ in hw_getnAutoValue7 is blank; it is false right after
        /// hw_setnAutoFan7 has written "on".
        /// </summary>
        public bool hw_SetnAutoFanEnd7()
        {
            bool status = false;
            status = string.IsNullOrWhiteSpace(read_INI.IniReadValue("hw_getnAutoValue7", "REQ"));
            return status;
        }

        /// <summary>
        /// Maps index 0 to 3 to MCUVIN1 to MCUVIN4 and index 4 to 7 to MCUSensor1 to MCUSensor4
        /// under VINVoltage_key; index 6, for example, reads MCUSensor3. Any other index returns 0
        /// without reading the registry, so the caller cannot tell it apart from a stored 0.
        /// </summary>
        public int hw_GetMCUVINTemp(int MCUVINTemp_index)
        {
            int status = 0;

            switch (MCUVINTemp_index)
            {
                case 0:
                    status = GetRegDWORD(VINVoltage_key, "MCUVIN1", 0, RegistryHive.LocalMachine);
                    break;
                case 1:
                    status = GetRegDWORD(VINVoltage_key, "MCUVIN2", 0, RegistryHive.LocalMachine);
                    break;
                case 2:
                    status = GetRegDWORD(VINVoltage_key, "MCUVIN3", 0, RegistryHive.LocalMachine);
                    break;
                case 3:
                    status = GetRegDWORD(VINVoltage_key, "MCUVIN4", 0, RegistryHive.LocalMachine);
                    break;
                case 4:
                    status = GetRegDWORD(VINVoltage_key, "MCUSensor1", 0, RegistryHive.LocalMachine);
                    break;
                case 5:
                    status = GetRegDWORD(VINVoltage_key, "MCUSensor2", 0, RegistryHive.LocalMachine);
                    break;
                case 6:
                    status = GetRegDWORD(VINVoltage_key, "MCUSensor3", 0, RegistryHive.LocalMachine);
                    break;
                case 7:
                    status = GetRegDWORD(VINVoltage_key, "MCUSensor4", 0, RegistryHive.LocalMachine);
                    break;
                default:
                    break;
            }
            return status;
        }
        /// <summary>
        /// Index 0 to 2 reads VOther1 to VOther3 and index 3 to 5 reads Sensor1 to Sensor3, so
        /// index 4 gives Sensor2. These names have no MCU prefix, unlike those in hw_GetMCUVINTemp,
        /// and an out-of-range index returns 0.
        /// </summary>
        public int hw_GetOtherVINVoltage(int VINVoltage_index)
        {
            int status = 0;

            switch (VINVoltage_index)
            {
                case 0:
                    status = GetRegDWORD(VINVoltage_key, "VOther1", 0, RegistryHive.LocalMachine);
                    break;
                case 1:
                    status = GetRegDWORD(VINVoltage_key, "VOther2", 0, RegistryHive.LocalMachine);
                    break;
                case 2:
                    status = GetRegDWORD(VINVoltage_key, "VOther3", 0, RegistryHive.LocalMachine);
                    break;
                case 3:
                    status = GetRegDWORD(VINVoltage_key, "Sensor1", 0, RegistryHive.LocalMachine);
                    break;
                case 4:
                    status = GetRegDWORD(VINVoltage_key, "Sensor2", 0, RegistryHive.LocalMachine);
                    break;
                case 5:
                    status = GetRegDWORD(VINVoltage_key, "Sensor3", 0, RegistryHive.LocalMachine);
                    break;
                default:
                    break;
            }
            return status;
        }



        #endregion


        #region IDisposable Support

        /// <summary>
        /// isDisposed turns repeated calls into no-ops. The Diposing branch is empty, so disposing
        /// releases nothing here and only sets the flag.
        /// </summary>
        protected virtual void Dispose(bool Diposing)
        {
            if (!isDisposed)
            {
                if (Diposing)
                {
                }
                isDisposed = true;
            }
        }
        /// <summary>
        /// Runs the disposing path first, then tells the runtime not to call a finalizer for this
        /// object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion IDisposable Support
    }
}
