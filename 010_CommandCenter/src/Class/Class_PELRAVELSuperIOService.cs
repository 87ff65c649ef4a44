/*
 * Loads the smart-fan curve settings for the CPU fan, the pump and eight system fans into shared
 * MOTHERBOARD_SmartFan members, then replaces some of the defaults on particular boards.
 * GetBIOSFanValue first sorts the board into B916, B913 or neither from the WMI Type1 product
 * name. It then polls a key in a cfg file every 500 ms until the key reads ok or fail or about 22
 * polls pass. Only after that does it read each fan's values from two HKEY_LOCAL_MACHINE keys:
 * GetBIOSFanValue_key for the current settings and GetDefBIOSFanValue_key for the Def* defaults.
 * Every number is range-checked and swapped for a fixed fallback when rejected, and sensor names
 * are shortened to display labels. Hardcoded defaults then overwrite selected Def* members
 * according to CPU TDP, a GPIO level, the CPU model and the bOCGenieONOFF flag.
 */
using System;
using System.Threading;

namespace CommandCenter.Class
{
    public partial class Class_PELRAVELSuperIOService : IDisposable
    {
        /// <summary>
        /// Takes no arguments and returns nothing; its results are the MOTHERBOARD_SmartFan members
        /// it assigns. For the numeric fields it first stores the parsed registry value and only
        /// corrects it on the next statement, so those members should be read after the method
        /// returns. The method can block for about 11 seconds in the cfg polling loop before any
        /// registry read starts.
        /// </summary>
        public void GetBIOSFanValue()
        {
            // A new WMI service object is created on every call. It stays in scope to the end
            // because the B913 branch at the bottom asks it again, this time for the Type2 product
            // name.
            Class_MSIWMIService oMSIWMIService = new Class_MSIWMIService();
            // The Type1 product name is the only input to the series flags below. string.Contains
            // with a string argument is ordinal and case-sensitive, so the name must hold B916 or
            // B913 exactly as written, in upper case.
            string strType1_ProductName = oMSIWMIService.Type1_ProductName();
            // At most one of these flags ends up true. Neither is read again until the
            // default-override branches at the end, so every registry read in between runs the
            // same way on every board.
            bool boolB916Series = false, boolB913Series = false;

            #region B916
            // B916 is tested first, so a product name holding both B916 and B913 is treated as
            // B916 only. Example: a name containing B916 sets boolB916Series, and the B913 test is
            // never evaluated.
            if (strType1_ProductName.Contains("B916"))
            {
                // Clearing the other flag keeps the two series exclusive, so later code can test
                // each flag alone without checking the other.
                boolB916Series = true;
                boolB913Series = false;
            }
            #endregion
            #region B913
            else if (strType1_ProductName.Contains("B913"))
            {
                // Reached only when B916 is absent from the name. This flag alone does not trigger
                // the override; the branch at the end also needs 7B48 in the Type2 product name.
                boolB916Series = false;
                boolB913Series = true;
            }
            #endregion
            else
            {
                // Any other board leaves both flags false, so neither override branch at the end
                // runs and every Def* value stays as it was read from the registry and
                // range-checked.
                boolB916Series = false;
                boolB913Series = false;
            }

            //-----Read MSIBIOSData.cfg-----

            Class_INI cINI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSIBIOSData.cfg");
            // The first read happens before the loop, so when the key already says ok the loop
            // body never runs and no delay is spent. The registry reads further down do not begin
            // until this wait ends.
            string strGetBIOSFanValue = cINI.IniReadValue("MSIBIOSData_CC", "GetBIOSFanValue");
            // Counts finished polls. The break test checks count > 20, which first holds on the
            // 22nd pass after 21 increments, so the loop sleeps at most 22 times, about 11 seconds
            // in total.
            int intGetBIOSFanValueCount = 0;
            // The comparison is ordinal and case-sensitive, so OK or Ok would not end the wait.
            // Only the exact lowercase ok does, or one of the break conditions inside the loop.
            while (!strGetBIOSFanValue.Equals("ok"))
            {
                // A thread joining itself cannot finish, so this call simply blocks the current
                // thread for the 500 ms timeout before the key is read again.
                System.Threading.Thread.CurrentThread.Join(500);
                // Every pass rereads the file through the same cINI object, so a value written to
                // the file by something else is seen on the next 500 ms tick.
                strGetBIOSFanValue = cINI.IniReadValue("MSIBIOSData_CC", "GetBIOSFanValue");
                // fail ends the wait at once, just as ok ends it through the loop condition, and
                // the count test caps the wait when the key never changes. Whichever exit is
                // taken, the method goes on to read the registry and keeps no record of which exit
                // it was.
                if (strGetBIOSFanValue.Equals("fail") || intGetBIOSFanValueCount > 20)
                {
                    // The break skips the increment below, so intGetBIOSFanValueCount holds the
                    // number of completed non-final polls when the loop ends this way.
                    break;
                }
                // Incremented after the break test, which is why the cap works out to 22 sleeps
                // rather than 21. An ok read on any pass ends the loop at the next condition check
                // instead.
                intGetBIOSFanValueCount++;
            }

            // Every current-setting read in the method uses GetBIOSFanValue_key in
            // HKEY_LOCAL_MACHINE and passes an empty string as the third argument. When the text
            // that comes back is null, empty or whitespace, the next line supplies Enabled.
            MOTHERBOARD_SmartFan.CPU_Smart =
               GetRegString(GetBIOSFanValue_key, "CPU_Smart", "", Microsoft.Win32.RegistryHive.LocalMachine);
            // The CPU fan's smart mode falls back to Enabled, as the pump's does. All eight system
            // fans further down fall back to Disabled instead.
            if (string.IsNullOrWhiteSpace(MOTHERBOARD_SmartFan.CPU_Smart))
                MOTHERBOARD_SmartFan.CPU_Smart = "Enabled";

            // The sensor name is stored raw and then mapped to a shorter label. Text that none of
            // the switch cases list, an empty string included, is kept unchanged because the
            // switch has no default case.
            MOTHERBOARD_SmartFan.CPU_Fan_Temp =
                    GetRegString(GetBIOSFanValue_key, "CPU_Fan_Temp", "", Microsoft.Win32.RegistryHive.LocalMachine);
            // Matching is exact and case-sensitive. Example: Thermal Sensor 2 becomes T SEN 2, but
            // thermal sensor 2, or the same text with a trailing space, stays as read.
            switch (MOTHERBOARD_SmartFan.CPU_Fan_Temp)
            {
                // The label Promotory is matched exactly as spelled here. A different spelling in
                // the case label would stop the registry text from mapping to PCH.
                case "Promotory":
                    MOTHERBOARD_SmartFan.CPU_Fan_Temp = "PCH";
                    break;
                case "Thermal Sensor 1":
                    MOTHERBOARD_SmartFan.CPU_Fan_Temp = "T SEN 1";
                    break;
                case "Thermal Sensor 2":
                    MOTHERBOARD_SmartFan.CPU_Fan_Temp = "T SEN 2";
                    break;
                case "Thermal Sensor 3":
                    MOTHERBOARD_SmartFan.CPU_Fan_Temp = "T SEN 3";
                    break;
            }
                // Each number is read as text, converted by Class_LogMessage.StringToInt and cast
                // to int. The CPU checks differ from the pump and system-fan checks. They reject
                // only values above 100. From the next field on, each value must also be no lower
                // than the one before it, giving the chain MinSpeed <= sMinSpeed <= sMaxSpeed <=
                // MaxSpeed.
                MOTHERBOARD_SmartFan.CPU_MinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "CPU_MinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Only values above 100 are replaced, so 0 is kept for CPU_MinSpeed. On
                // PUMP_MinSpeed and the SYS*_MinSpeed fields, 0 is replaced as well. Example: 120
                // becomes 13, while 0 and 100 stay.
                if (MOTHERBOARD_SmartFan.CPU_MinSpeed > 100)
                    MOTHERBOARD_SmartFan.CPU_MinSpeed = 13;

                // Read after CPU_MinSpeed on purpose, because the check below compares against the
                // already-corrected CPU_MinSpeed value.
                MOTHERBOARD_SmartFan.CPU_sMinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "CPU_sMinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // sMinSpeed must lie between CPU_MinSpeed and 100. Example: with CPU_MinSpeed at
                // 13, a read of 10 fails the first test and becomes 38, while 40 is kept. The
                // fallback is a fixed number and is not compared again after it is assigned.
                if (MOTHERBOARD_SmartFan.CPU_sMinSpeed < MOTHERBOARD_SmartFan.CPU_MinSpeed ||
                    MOTHERBOARD_SmartFan.CPU_sMinSpeed > 100)
                    MOTHERBOARD_SmartFan.CPU_sMinSpeed = 38;

                // The statement order sets which floor applies: sMaxSpeed is checked against
                // sMinSpeed after sMinSpeed may already have been replaced by 38.
                MOTHERBOARD_SmartFan.CPU_sMaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "CPU_sMaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Equal values pass, because the test is a strict <. Example: with sMinSpeed at
                // 38, a read of 38 is kept, a read of 30 becomes 63, and a read of 101 also
                // becomes 63.
                if (MOTHERBOARD_SmartFan.CPU_sMaxSpeed < MOTHERBOARD_SmartFan.CPU_sMinSpeed ||
                    MOTHERBOARD_SmartFan.CPU_sMaxSpeed > 100)
                    MOTHERBOARD_SmartFan.CPU_sMaxSpeed = 63;

                // This is the top point of the CPU speed curve and the last member of the speed
                // chain.
                MOTHERBOARD_SmartFan.CPU_MaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "CPU_MaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: with sMaxSpeed at 63, reads of 50 and 150 both become 100, while 80 is
                // kept. After this line no CPU speed field is compared again, except the Def*
                // copies below, which have their own chain.
                if (MOTHERBOARD_SmartFan.CPU_MaxSpeed < MOTHERBOARD_SmartFan.CPU_sMaxSpeed ||
                    MOTHERBOARD_SmartFan.CPU_MaxSpeed > 100)
                    MOTHERBOARD_SmartFan.CPU_MaxSpeed = 100;

                // Temperatures form a second chain, LowTemp <= sLowTemp <= sHighTemp <= HighTemp,
                // checked the same way. Speeds and temperatures are never compared with each
                // other.
                MOTHERBOARD_SmartFan.CPU_LowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "CPU_LowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // As with CPU_MinSpeed, only readings above 100 are replaced, here by 40, so a
                // stored 0 is kept as the bottom of the temperature chain.
                if (MOTHERBOARD_SmartFan.CPU_LowTemp > 100)
                    MOTHERBOARD_SmartFan.CPU_LowTemp = 40;

                // Read after CPU_LowTemp so that the lower bound used below is the corrected low
                // point.
                MOTHERBOARD_SmartFan.CPU_sLowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "CPU_sLowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: with LowTemp at 40, a read of 35 becomes 55, a read of 60 is kept, and
                // a read of 40 is kept because equal values pass.
                if (MOTHERBOARD_SmartFan.CPU_sLowTemp < MOTHERBOARD_SmartFan.CPU_LowTemp ||
                    MOTHERBOARD_SmartFan.CPU_sLowTemp > 100)
                    MOTHERBOARD_SmartFan.CPU_sLowTemp = 55;

                // Checked against sLowTemp, which may itself already be the 55 fallback from the
                // line above.
                MOTHERBOARD_SmartFan.CPU_sHighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "CPU_sHighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: with sLowTemp at 55, a read of 50 becomes 70, while 75 is kept.
                if (MOTHERBOARD_SmartFan.CPU_sHighTemp < MOTHERBOARD_SmartFan.CPU_sLowTemp ||
                    MOTHERBOARD_SmartFan.CPU_sHighTemp > 100)
                    MOTHERBOARD_SmartFan.CPU_sHighTemp = 70;

                // This is the last current CPU value read. Its check closes the temperature chain.
                MOTHERBOARD_SmartFan.CPU_HighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "CPU_HighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: with sHighTemp at 70, a read of 65 becomes 85, 101 also becomes 85, and
                // 90 is kept.
                if (MOTHERBOARD_SmartFan.CPU_HighTemp < MOTHERBOARD_SmartFan.CPU_sHighTemp ||
                    MOTHERBOARD_SmartFan.CPU_HighTemp > 100)
                    MOTHERBOARD_SmartFan.CPU_HighTemp = 85;


                //--------Default Values--------
                MOTHERBOARD_SmartFan.DefCPU_MinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "CPU_MinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Default CPU values come from GetDefBIOSFanValue_key under the same entry names,
                // with the same fallbacks and chain checks as the current curve. Each Def field is
                // compared only with other Def fields, never with the current values. This field
                // rejects only values above 100, so 0 survives.
                if (MOTHERBOARD_SmartFan.DefCPU_MinSpeed > 100)
                    MOTHERBOARD_SmartFan.DefCPU_MinSpeed = 13;

                // Read after DefCPU_MinSpeed because the check below uses the corrected
                // DefCPU_MinSpeed as its floor.
                MOTHERBOARD_SmartFan.DefCPU_sMinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "CPU_sMinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: with DefCPU_MinSpeed at 13, a read of 20 is kept, a read of 5 becomes
                // 38, and 101 also becomes 38.
                if (MOTHERBOARD_SmartFan.DefCPU_sMinSpeed < MOTHERBOARD_SmartFan.DefCPU_MinSpeed ||
                    MOTHERBOARD_SmartFan.DefCPU_sMinSpeed > 100)
                    MOTHERBOARD_SmartFan.DefCPU_sMinSpeed = 38;

                MOTHERBOARD_SmartFan.DefCPU_sMaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "CPU_sMaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: with DefCPU_sMinSpeed at 38, a read of 63 or more up to 100 is kept,
                // and 37 becomes 63.
                if (MOTHERBOARD_SmartFan.DefCPU_sMaxSpeed < MOTHERBOARD_SmartFan.DefCPU_sMinSpeed ||
                    MOTHERBOARD_SmartFan.DefCPU_sMaxSpeed > 100)
                    MOTHERBOARD_SmartFan.DefCPU_sMaxSpeed = 63;

                // On B916 and B913 boards this default may be overwritten after all checks. The
                // hardcoded values placed there bypass the range checks.
                MOTHERBOARD_SmartFan.DefCPU_MaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "CPU_MaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: with DefCPU_sMaxSpeed at 63, a read of 0 becomes 100 because 0 < 63,
                // even though 0 is not above 100.
                if (MOTHERBOARD_SmartFan.DefCPU_MaxSpeed < MOTHERBOARD_SmartFan.DefCPU_sMaxSpeed ||
                    MOTHERBOARD_SmartFan.DefCPU_MaxSpeed > 100)
                    MOTHERBOARD_SmartFan.DefCPU_MaxSpeed = 100;

                // This is the start of the default temperature chain. It uses the same 100 ceiling
                // and 40 fallback as CPU_LowTemp.
                MOTHERBOARD_SmartFan.DefCPU_LowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "CPU_LowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // A default read of 0 is kept here. Later defaults in this chain then only need to
                // be at least 0 to pass their lower-bound tests.
                if (MOTHERBOARD_SmartFan.DefCPU_LowTemp > 100)
                    MOTHERBOARD_SmartFan.DefCPU_LowTemp = 40;

                MOTHERBOARD_SmartFan.DefCPU_sLowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "CPU_sLowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: with DefCPU_LowTemp at 40, a read of 39 becomes 55 and a read of 55 is
                // kept.
                if (MOTHERBOARD_SmartFan.DefCPU_sLowTemp < MOTHERBOARD_SmartFan.DefCPU_LowTemp ||
                    MOTHERBOARD_SmartFan.DefCPU_sLowTemp > 100)
                    MOTHERBOARD_SmartFan.DefCPU_sLowTemp = 55;

                MOTHERBOARD_SmartFan.DefCPU_sHighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "CPU_sHighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: with DefCPU_sLowTemp at 55, a read of 54 becomes 70, while 70 or 80 are
                // kept.
                if (MOTHERBOARD_SmartFan.DefCPU_sHighTemp < MOTHERBOARD_SmartFan.DefCPU_sLowTemp ||
                    MOTHERBOARD_SmartFan.DefCPU_sHighTemp > 100)
                    MOTHERBOARD_SmartFan.DefCPU_sHighTemp = 70;

                MOTHERBOARD_SmartFan.DefCPU_HighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "CPU_HighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // This is the last default CPU check. DefCPU_HighTemp, like the other DefCPU
                // fields except DefCPU_MinSpeed, can still be replaced on the B916 and B913 paths
                // at the end of the method.
                if (MOTHERBOARD_SmartFan.DefCPU_HighTemp < MOTHERBOARD_SmartFan.DefCPU_sHighTemp ||
                    MOTHERBOARD_SmartFan.DefCPU_HighTemp > 100)
                    MOTHERBOARD_SmartFan.DefCPU_HighTemp = 85;
            
            
            // The pump block repeats the CPU block's smart-mode read and sensor mapping, and it
            // also falls back to Enabled.
            MOTHERBOARD_SmartFan.PUMP_Smart =
                    GetRegString(GetBIOSFanValue_key, "PUMP_Smart", "", Microsoft.Win32.RegistryHive.LocalMachine);
            if (string.IsNullOrWhiteSpace(MOTHERBOARD_SmartFan.PUMP_Smart))
                MOTHERBOARD_SmartFan.PUMP_Smart = "Enabled";

            // Same four mappings as the CPU sensor. Any other text, an empty string included, is
            // stored as read.
            MOTHERBOARD_SmartFan.PUMP_Fan_Temp =
                    GetRegString(GetBIOSFanValue_key, "PUMP_Fan_Temp", "", Microsoft.Win32.RegistryHive.LocalMachine);
            // Exact, case-sensitive match. Example: Thermal Sensor 3 becomes T SEN 3.
            switch (MOTHERBOARD_SmartFan.PUMP_Fan_Temp)
            {
                case "Promotory":
                    MOTHERBOARD_SmartFan.PUMP_Fan_Temp = "PCH";
                    break;
                case "Thermal Sensor 1":
                    MOTHERBOARD_SmartFan.PUMP_Fan_Temp = "T SEN 1";
                    break;
                case "Thermal Sensor 2":
                    MOTHERBOARD_SmartFan.PUMP_Fan_Temp = "T SEN 2";
                    break;
                case "Thermal Sensor 3":
                    MOTHERBOARD_SmartFan.PUMP_Fan_Temp = "T SEN 3";
                    break;
            }
                // From here on, pump numbers follow a different rule from the CPU. A value is
                // replaced when it is 0 or above 100, and no field is compared with its neighbour.
                // Example: reads of 80 for sMinSpeed and 60 for sMaxSpeed are both kept.
                MOTHERBOARD_SmartFan.PUMP_MinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "PUMP_MinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: 0 becomes 13 and 101 becomes 13, while 1 and 100 are kept. The pump
                // fallbacks match the CPU fallbacks: 13, 38, 63 and 100 for speeds, and 40, 55, 70
                // and 85 for temperatures.
                if (MOTHERBOARD_SmartFan.PUMP_MinSpeed == 0 || MOTHERBOARD_SmartFan.PUMP_MinSpeed > 100)
                    MOTHERBOARD_SmartFan.PUMP_MinSpeed = 13;

                MOTHERBOARD_SmartFan.PUMP_sMinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "PUMP_sMinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // A value of 0 is rejected no matter what PUMP_MinSpeed is, and a value below
                // PUMP_MinSpeed is accepted. Example: MinSpeed 50 with sMinSpeed 20 keeps both.
                if (MOTHERBOARD_SmartFan.PUMP_sMinSpeed == 0 || MOTHERBOARD_SmartFan.PUMP_sMinSpeed > 100)
                    MOTHERBOARD_SmartFan.PUMP_sMinSpeed = 38;

                MOTHERBOARD_SmartFan.PUMP_sMaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "PUMP_sMaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: a read of 63 is kept, and 0 or 150 become 63.
                if (MOTHERBOARD_SmartFan.PUMP_sMaxSpeed == 0 || MOTHERBOARD_SmartFan.PUMP_sMaxSpeed > 100)
                    MOTHERBOARD_SmartFan.PUMP_sMaxSpeed = 63;

                MOTHERBOARD_SmartFan.PUMP_MaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "PUMP_MaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // 100 is the largest accepted value and also the fallback, so a read of 0 or 200
                // gives the same result as a read of 100.
                if (MOTHERBOARD_SmartFan.PUMP_MaxSpeed == 0 || MOTHERBOARD_SmartFan.PUMP_MaxSpeed > 100)
                    MOTHERBOARD_SmartFan.PUMP_MaxSpeed = 100;

                MOTHERBOARD_SmartFan.PUMP_LowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "PUMP_LowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Temperature checks use the same 0 or above 100 rule. Example: a read of 0
                // becomes 40 here, whereas CPU_LowTemp would have kept 0.
                if (MOTHERBOARD_SmartFan.PUMP_LowTemp == 0 || MOTHERBOARD_SmartFan.PUMP_LowTemp > 100)
                    MOTHERBOARD_SmartFan.PUMP_LowTemp = 40;

                MOTHERBOARD_SmartFan.PUMP_sLowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "PUMP_sLowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Checked on its own. Example: 30 is kept even when PUMP_LowTemp is 45.
                if (MOTHERBOARD_SmartFan.PUMP_sLowTemp == 0 || MOTHERBOARD_SmartFan.PUMP_sLowTemp > 100)
                    MOTHERBOARD_SmartFan.PUMP_sLowTemp = 55;

                MOTHERBOARD_SmartFan.PUMP_sHighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "PUMP_sHighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // A read of 100 is kept, and 101 becomes 70.
                if (MOTHERBOARD_SmartFan.PUMP_sHighTemp == 0 || MOTHERBOARD_SmartFan.PUMP_sHighTemp > 100)
                    MOTHERBOARD_SmartFan.PUMP_sHighTemp = 70;

                MOTHERBOARD_SmartFan.PUMP_HighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "PUMP_HighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // This is the last current pump value. Its fallback 85 matches the CPU's.
                if (MOTHERBOARD_SmartFan.PUMP_HighTemp == 0 || MOTHERBOARD_SmartFan.PUMP_HighTemp > 100)
                    MOTHERBOARD_SmartFan.PUMP_HighTemp = 85;


                //--------Default Values--------
                MOTHERBOARD_SmartFan.DefPUMP_MinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "PUMP_MinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Default pump values apply the same 0 or above 100 rule to the
                // GetDefBIOSFanValue_key entries. On the B913 path at the end, every DefPUMP field
                // except DefPUMP_MinSpeed is overwritten.
                if (MOTHERBOARD_SmartFan.DefPUMP_MinSpeed == 0 || MOTHERBOARD_SmartFan.DefPUMP_MinSpeed > 100)
                    MOTHERBOARD_SmartFan.DefPUMP_MinSpeed = 13;

                MOTHERBOARD_SmartFan.DefPUMP_sMinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "PUMP_sMinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: a default read of 0 becomes 38, and 45 is kept even if DefPUMP_MinSpeed
                // is 60.
                if (MOTHERBOARD_SmartFan.DefPUMP_sMinSpeed == 0 || MOTHERBOARD_SmartFan.DefPUMP_sMinSpeed > 100)
                    MOTHERBOARD_SmartFan.DefPUMP_sMinSpeed = 38;

                MOTHERBOARD_SmartFan.DefPUMP_sMaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "PUMP_sMaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Independent check. Example: 0 or 120 become 63.
                if (MOTHERBOARD_SmartFan.DefPUMP_sMaxSpeed == 0 || MOTHERBOARD_SmartFan.DefPUMP_sMaxSpeed > 100)
                    MOTHERBOARD_SmartFan.DefPUMP_sMaxSpeed = 63;

                MOTHERBOARD_SmartFan.DefPUMP_MaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "PUMP_MaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // This is the default top speed. The B913 path may replace it with 95.
                if (MOTHERBOARD_SmartFan.DefPUMP_MaxSpeed == 0 || MOTHERBOARD_SmartFan.DefPUMP_MaxSpeed > 100)
                    MOTHERBOARD_SmartFan.DefPUMP_MaxSpeed = 100;

                MOTHERBOARD_SmartFan.DefPUMP_LowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "PUMP_LowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: 0 becomes 40 and 45 is kept. The B913 path sets 45 regardless of what
                // was read.
                if (MOTHERBOARD_SmartFan.DefPUMP_LowTemp == 0 || MOTHERBOARD_SmartFan.DefPUMP_LowTemp > 100)
                    MOTHERBOARD_SmartFan.DefPUMP_LowTemp = 40;

                MOTHERBOARD_SmartFan.DefPUMP_sLowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "PUMP_sLowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: 101 becomes 55.
                if (MOTHERBOARD_SmartFan.DefPUMP_sLowTemp == 0 || MOTHERBOARD_SmartFan.DefPUMP_sLowTemp > 100)
                    MOTHERBOARD_SmartFan.DefPUMP_sLowTemp = 55;

                MOTHERBOARD_SmartFan.DefPUMP_sHighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "PUMP_sHighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: 0 becomes 70.
                if (MOTHERBOARD_SmartFan.DefPUMP_sHighTemp == 0 || MOTHERBOARD_SmartFan.DefPUMP_sHighTemp > 100)
                    MOTHERBOARD_SmartFan.DefPUMP_sHighTemp = 70;

                MOTHERBOARD_SmartFan.DefPUMP_HighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "PUMP_HighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // This is the last default pump value. Like the other Def* fields it is
                // range-checked here and may be overridden only in the board-specific branches.
                if (MOTHERBOARD_SmartFan.DefPUMP_HighTemp == 0 || MOTHERBOARD_SmartFan.DefPUMP_HighTemp > 100)
                    MOTHERBOARD_SmartFan.DefPUMP_HighTemp = 85;


                // The first system fan's smart mode falls back to Disabled when the setting is
                // blank. SYS1 through SYS8 all follow this same read-and-default shape.
                MOTHERBOARD_SmartFan.SYS1_Smart =
                    GetRegString(GetBIOSFanValue_key, "SYS1_Smart", "", Microsoft.Win32.RegistryHive.LocalMachine);
            if (string.IsNullOrWhiteSpace(MOTHERBOARD_SmartFan.SYS1_Smart))
                MOTHERBOARD_SmartFan.SYS1_Smart = "Disabled";

            // The same four sensor labels are mapped for every fan group, so adding a sensor name
            // means changing all ten switches.
            MOTHERBOARD_SmartFan.SYS1_Fan_Temp =
                    GetRegString(GetBIOSFanValue_key, "SYS1_Fan_Temp", "", Microsoft.Win32.RegistryHive.LocalMachine);
            // No default case. Example: an unlisted name such as CPU is stored unchanged.
            switch (MOTHERBOARD_SmartFan.SYS1_Fan_Temp)
            {
                case "Promotory":
                    MOTHERBOARD_SmartFan.SYS1_Fan_Temp = "PCH";
                    break;
                case "Thermal Sensor 1":
                    MOTHERBOARD_SmartFan.SYS1_Fan_Temp = "T SEN 1";
                    break;
                case "Thermal Sensor 2":
                    MOTHERBOARD_SmartFan.SYS1_Fan_Temp = "T SEN 2";
                    break;
                case "Thermal Sensor 3":
                    MOTHERBOARD_SmartFan.SYS1_Fan_Temp = "T SEN 3";
                    break;
            }
                // System-fan speeds use higher fallbacks than the CPU and pump: 50, 70, 90 and
                // 100. Temperatures keep the fallbacks 40, 55, 70 and 85. Replacement happens on 0
                // or above 100, with no ordering checks.
                MOTHERBOARD_SmartFan.SYS1_MinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS1_MinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: 0 becomes 50, 101 becomes 50, and 30 is kept.
                if (MOTHERBOARD_SmartFan.SYS1_MinSpeed == 0 || MOTHERBOARD_SmartFan.SYS1_MinSpeed > 100)
                    MOTHERBOARD_SmartFan.SYS1_MinSpeed = 50;

                MOTHERBOARD_SmartFan.SYS1_sMinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS1_sMinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: 0 becomes 70. A read of 40 is kept even if SYS1_MinSpeed ends up at 50.
                if (MOTHERBOARD_SmartFan.SYS1_sMinSpeed == 0 || MOTHERBOARD_SmartFan.SYS1_sMinSpeed > 100)
                    MOTHERBOARD_SmartFan.SYS1_sMinSpeed = 70;

                MOTHERBOARD_SmartFan.SYS1_sMaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS1_sMaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: 95 is kept, and 0 becomes 90.
                if (MOTHERBOARD_SmartFan.SYS1_sMaxSpeed == 0 || MOTHERBOARD_SmartFan.SYS1_sMaxSpeed > 100)
                    MOTHERBOARD_SmartFan.SYS1_sMaxSpeed = 90;

                MOTHERBOARD_SmartFan.SYS1_MaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS1_MaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // 100 is both the largest accepted reading and the fallback.
                if (MOTHERBOARD_SmartFan.SYS1_MaxSpeed == 0 || MOTHERBOARD_SmartFan.SYS1_MaxSpeed > 100)
                    MOTHERBOARD_SmartFan.SYS1_MaxSpeed = 100;

                MOTHERBOARD_SmartFan.SYS1_LowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS1_LowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: 0 becomes 40.
                if (MOTHERBOARD_SmartFan.SYS1_LowTemp == 0 || MOTHERBOARD_SmartFan.SYS1_LowTemp > 100)
                    MOTHERBOARD_SmartFan.SYS1_LowTemp = 40;

                MOTHERBOARD_SmartFan.SYS1_sLowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS1_sLowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS1_sLowTemp == 0 || MOTHERBOARD_SmartFan.SYS1_sLowTemp > 100)
                    MOTHERBOARD_SmartFan.SYS1_sLowTemp = 55;

                MOTHERBOARD_SmartFan.SYS1_sHighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS1_sHighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: 100 is kept and 150 becomes 70.
                if (MOTHERBOARD_SmartFan.SYS1_sHighTemp == 0 || MOTHERBOARD_SmartFan.SYS1_sHighTemp > 100)
                    MOTHERBOARD_SmartFan.SYS1_sHighTemp = 70;

                MOTHERBOARD_SmartFan.SYS1_HighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS1_HighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // This is the last current SYS1 value. The defaults are read next from the other
                // key.
                if (MOTHERBOARD_SmartFan.SYS1_HighTemp == 0 || MOTHERBOARD_SmartFan.SYS1_HighTemp > 100)
                    MOTHERBOARD_SmartFan.SYS1_HighTemp = 85;


                //--------Default Values--------
                MOTHERBOARD_SmartFan.DefSYS1_MinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS1_MinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // DefSYS1 values are range-checked like the current ones. Later, DefSYS1_LowTemp
                // alone is overwritten on B916 boards with TDP below 70, and every DefSYS1 field
                // except DefSYS1_MinSpeed is overwritten on the B913 path.
                if (MOTHERBOARD_SmartFan.DefSYS1_MinSpeed == 0 || MOTHERBOARD_SmartFan.DefSYS1_MinSpeed > 100)
                    MOTHERBOARD_SmartFan.DefSYS1_MinSpeed = 50;

                MOTHERBOARD_SmartFan.DefSYS1_sMinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS1_sMinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: 0 becomes 70.
                if (MOTHERBOARD_SmartFan.DefSYS1_sMinSpeed == 0 || MOTHERBOARD_SmartFan.DefSYS1_sMinSpeed > 100)
                    MOTHERBOARD_SmartFan.DefSYS1_sMinSpeed = 70;

                MOTHERBOARD_SmartFan.DefSYS1_sMaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS1_sMaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS1_sMaxSpeed == 0 || MOTHERBOARD_SmartFan.DefSYS1_sMaxSpeed > 100)
                    MOTHERBOARD_SmartFan.DefSYS1_sMaxSpeed = 90;

                MOTHERBOARD_SmartFan.DefSYS1_MaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS1_MaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: 0 becomes 100.
                if (MOTHERBOARD_SmartFan.DefSYS1_MaxSpeed == 0 || MOTHERBOARD_SmartFan.DefSYS1_MaxSpeed > 100)
                    MOTHERBOARD_SmartFan.DefSYS1_MaxSpeed = 100;

                MOTHERBOARD_SmartFan.DefSYS1_LowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS1_LowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // A valid reading here survives only when neither board branch sets it. On B916
                // with low TDP it becomes 50, and on the B913 path it becomes 45.
                if (MOTHERBOARD_SmartFan.DefSYS1_LowTemp == 0 || MOTHERBOARD_SmartFan.DefSYS1_LowTemp > 100)
                    MOTHERBOARD_SmartFan.DefSYS1_LowTemp = 40;

                MOTHERBOARD_SmartFan.DefSYS1_sLowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS1_sLowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS1_sLowTemp == 0 || MOTHERBOARD_SmartFan.DefSYS1_sLowTemp > 100)
                    MOTHERBOARD_SmartFan.DefSYS1_sLowTemp = 55;

                MOTHERBOARD_SmartFan.DefSYS1_sHighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS1_sHighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS1_sHighTemp == 0 || MOTHERBOARD_SmartFan.DefSYS1_sHighTemp > 100)
                    MOTHERBOARD_SmartFan.DefSYS1_sHighTemp = 70;

                MOTHERBOARD_SmartFan.DefSYS1_HighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS1_HighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: 101 becomes 85.
                if (MOTHERBOARD_SmartFan.DefSYS1_HighTemp == 0 || MOTHERBOARD_SmartFan.DefSYS1_HighTemp > 100)
                    MOTHERBOARD_SmartFan.DefSYS1_HighTemp = 85;


                // SYS2 repeats the SYS1 pattern with SYS2-prefixed entry names in the same two
                // registry keys.
                MOTHERBOARD_SmartFan.SYS2_Smart =
                    GetRegString(GetBIOSFanValue_key, "SYS2_Smart", "", Microsoft.Win32.RegistryHive.LocalMachine);
            // Blank text becomes Disabled. A non-blank value such as Enabled is stored as read.
            if (string.IsNullOrWhiteSpace(MOTHERBOARD_SmartFan.SYS2_Smart))
                MOTHERBOARD_SmartFan.SYS2_Smart = "Disabled";

            MOTHERBOARD_SmartFan.SYS2_Fan_Temp =
                    GetRegString(GetBIOSFanValue_key, "SYS2_Fan_Temp", "", Microsoft.Win32.RegistryHive.LocalMachine);
            // Example: Promotory becomes PCH.
            switch (MOTHERBOARD_SmartFan.SYS2_Fan_Temp)
            {
                case "Promotory":
                    MOTHERBOARD_SmartFan.SYS2_Fan_Temp = "PCH";
                    break;
                case "Thermal Sensor 1":
                    MOTHERBOARD_SmartFan.SYS2_Fan_Temp = "T SEN 1";
                    break;
                case "Thermal Sensor 2":
                    MOTHERBOARD_SmartFan.SYS2_Fan_Temp = "T SEN 2";
                    break;
                case "Thermal Sensor 3":
                    MOTHERBOARD_SmartFan.SYS2_Fan_Temp = "T SEN 3";
                    break;
            }
                MOTHERBOARD_SmartFan.SYS2_MinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS2_MinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: 0 becomes 50 and 60 is kept.
                if (MOTHERBOARD_SmartFan.SYS2_MinSpeed == 0 || MOTHERBOARD_SmartFan.SYS2_MinSpeed > 100)
                    MOTHERBOARD_SmartFan.SYS2_MinSpeed = 50;

                MOTHERBOARD_SmartFan.SYS2_sMinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS2_sMinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Not compared with SYS2_MinSpeed. Example: MinSpeed 80 with sMinSpeed 70 keeps
                // both.
                if (MOTHERBOARD_SmartFan.SYS2_sMinSpeed == 0 || MOTHERBOARD_SmartFan.SYS2_sMinSpeed > 100)
                    MOTHERBOARD_SmartFan.SYS2_sMinSpeed = 70;

                MOTHERBOARD_SmartFan.SYS2_sMaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS2_sMaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS2_sMaxSpeed == 0 || MOTHERBOARD_SmartFan.SYS2_sMaxSpeed > 100)
                    MOTHERBOARD_SmartFan.SYS2_sMaxSpeed = 90;

                MOTHERBOARD_SmartFan.SYS2_MaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS2_MaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS2_MaxSpeed == 0 || MOTHERBOARD_SmartFan.SYS2_MaxSpeed > 100)
                    MOTHERBOARD_SmartFan.SYS2_MaxSpeed = 100;

                MOTHERBOARD_SmartFan.SYS2_LowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS2_LowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: 0 becomes 40.
                if (MOTHERBOARD_SmartFan.SYS2_LowTemp == 0 || MOTHERBOARD_SmartFan.SYS2_LowTemp > 100)
                    MOTHERBOARD_SmartFan.SYS2_LowTemp = 40;

                MOTHERBOARD_SmartFan.SYS2_sLowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS2_sLowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS2_sLowTemp == 0 || MOTHERBOARD_SmartFan.SYS2_sLowTemp > 100)
                    MOTHERBOARD_SmartFan.SYS2_sLowTemp = 55;

                MOTHERBOARD_SmartFan.SYS2_sHighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS2_sHighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS2_sHighTemp == 0 || MOTHERBOARD_SmartFan.SYS2_sHighTemp > 100)
                    MOTHERBOARD_SmartFan.SYS2_sHighTemp = 70;

                MOTHERBOARD_SmartFan.SYS2_HighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS2_HighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS2_HighTemp == 0 || MOTHERBOARD_SmartFan.SYS2_HighTemp > 100)
                    MOTHERBOARD_SmartFan.SYS2_HighTemp = 85;


                //--------Default Values--------
                MOTHERBOARD_SmartFan.DefSYS2_MinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS2_MinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // DefSYS2 follows the DefSYS1 rules. Like DefSYS1, its LowTemp is overwritten on
                // B916 boards with TDP below 70, and every field except MinSpeed is overwritten on
                // the B913 path.
                if (MOTHERBOARD_SmartFan.DefSYS2_MinSpeed == 0 || MOTHERBOARD_SmartFan.DefSYS2_MinSpeed > 100)
                    MOTHERBOARD_SmartFan.DefSYS2_MinSpeed = 50;

                MOTHERBOARD_SmartFan.DefSYS2_sMinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS2_sMinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS2_sMinSpeed == 0 || MOTHERBOARD_SmartFan.DefSYS2_sMinSpeed > 100)
                    MOTHERBOARD_SmartFan.DefSYS2_sMinSpeed = 70;

                MOTHERBOARD_SmartFan.DefSYS2_sMaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS2_sMaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS2_sMaxSpeed == 0 || MOTHERBOARD_SmartFan.DefSYS2_sMaxSpeed > 100)
                    MOTHERBOARD_SmartFan.DefSYS2_sMaxSpeed = 90;

                MOTHERBOARD_SmartFan.DefSYS2_MaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS2_MaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS2_MaxSpeed == 0 || MOTHERBOARD_SmartFan.DefSYS2_MaxSpeed > 100)
                    MOTHERBOARD_SmartFan.DefSYS2_MaxSpeed = 100;

                MOTHERBOARD_SmartFan.DefSYS2_LowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS2_LowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: a registry default of 42 is kept here but becomes 50 on a B916 board
                // whose TDP is below 70.
                if (MOTHERBOARD_SmartFan.DefSYS2_LowTemp == 0 || MOTHERBOARD_SmartFan.DefSYS2_LowTemp > 100)
                    MOTHERBOARD_SmartFan.DefSYS2_LowTemp = 40;

                MOTHERBOARD_SmartFan.DefSYS2_sLowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS2_sLowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS2_sLowTemp == 0 || MOTHERBOARD_SmartFan.DefSYS2_sLowTemp > 100)
                    MOTHERBOARD_SmartFan.DefSYS2_sLowTemp = 55;

                MOTHERBOARD_SmartFan.DefSYS2_sHighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS2_sHighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS2_sHighTemp == 0 || MOTHERBOARD_SmartFan.DefSYS2_sHighTemp > 100)
                    MOTHERBOARD_SmartFan.DefSYS2_sHighTemp = 70;

                MOTHERBOARD_SmartFan.DefSYS2_HighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS2_HighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // This is the last SYS2 default. Its fallback 85 matches every other HighTemp
                // fallback.
                if (MOTHERBOARD_SmartFan.DefSYS2_HighTemp == 0 || MOTHERBOARD_SmartFan.DefSYS2_HighTemp > 100)
                    MOTHERBOARD_SmartFan.DefSYS2_HighTemp = 85;


                // SYS3 repeats the same pattern with SYS3-prefixed entry names.
                MOTHERBOARD_SmartFan.SYS3_Smart =
                    GetRegString(GetBIOSFanValue_key, "SYS3_Smart", "", Microsoft.Win32.RegistryHive.LocalMachine);
            if (string.IsNullOrWhiteSpace(MOTHERBOARD_SmartFan.SYS3_Smart))
                MOTHERBOARD_SmartFan.SYS3_Smart = "Disabled";

            // The raw sensor text is stored first and then replaced only when one of the four
            // cases matches.
            MOTHERBOARD_SmartFan.SYS3_Fan_Temp =
                    GetRegString(GetBIOSFanValue_key, "SYS3_Fan_Temp", "", Microsoft.Win32.RegistryHive.LocalMachine);
            switch (MOTHERBOARD_SmartFan.SYS3_Fan_Temp)
            {
                case "Promotory":
                    MOTHERBOARD_SmartFan.SYS3_Fan_Temp = "PCH";
                    break;
                case "Thermal Sensor 1":
                    MOTHERBOARD_SmartFan.SYS3_Fan_Temp = "T SEN 1";
                    break;
                case "Thermal Sensor 2":
                    MOTHERBOARD_SmartFan.SYS3_Fan_Temp = "T SEN 2";
                    break;
                case "Thermal Sensor 3":
                    MOTHERBOARD_SmartFan.SYS3_Fan_Temp = "T SEN 3";
                    break;
            }
                MOTHERBOARD_SmartFan.SYS3_MinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS3_MinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: 150 becomes 50.
                if (MOTHERBOARD_SmartFan.SYS3_MinSpeed == 0 || MOTHERBOARD_SmartFan.SYS3_MinSpeed > 100)
                    MOTHERBOARD_SmartFan.SYS3_MinSpeed = 50;

                MOTHERBOARD_SmartFan.SYS3_sMinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS3_sMinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS3_sMinSpeed == 0 || MOTHERBOARD_SmartFan.SYS3_sMinSpeed > 100)
                    MOTHERBOARD_SmartFan.SYS3_sMinSpeed = 70;

                MOTHERBOARD_SmartFan.SYS3_sMaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS3_sMaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS3_sMaxSpeed == 0 || MOTHERBOARD_SmartFan.SYS3_sMaxSpeed > 100)
                    MOTHERBOARD_SmartFan.SYS3_sMaxSpeed = 90;

                MOTHERBOARD_SmartFan.SYS3_MaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS3_MaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: 0 becomes 100 and 80 is kept.
                if (MOTHERBOARD_SmartFan.SYS3_MaxSpeed == 0 || MOTHERBOARD_SmartFan.SYS3_MaxSpeed > 100)
                    MOTHERBOARD_SmartFan.SYS3_MaxSpeed = 100;

                MOTHERBOARD_SmartFan.SYS3_LowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS3_LowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS3_LowTemp == 0 || MOTHERBOARD_SmartFan.SYS3_LowTemp > 100)
                    MOTHERBOARD_SmartFan.SYS3_LowTemp = 40;

                MOTHERBOARD_SmartFan.SYS3_sLowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS3_sLowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS3_sLowTemp == 0 || MOTHERBOARD_SmartFan.SYS3_sLowTemp > 100)
                    MOTHERBOARD_SmartFan.SYS3_sLowTemp = 55;

                MOTHERBOARD_SmartFan.SYS3_sHighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS3_sHighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS3_sHighTemp == 0 || MOTHERBOARD_SmartFan.SYS3_sHighTemp > 100)
                    MOTHERBOARD_SmartFan.SYS3_sHighTemp = 70;

                MOTHERBOARD_SmartFan.SYS3_HighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS3_HighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: 0 becomes 85.
                if (MOTHERBOARD_SmartFan.SYS3_HighTemp == 0 || MOTHERBOARD_SmartFan.SYS3_HighTemp > 100)
                    MOTHERBOARD_SmartFan.SYS3_HighTemp = 85;


                //--------Default Values--------
                MOTHERBOARD_SmartFan.DefSYS3_MinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS3_MinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // DefSYS3 is the last system fan touched by the B916 low-TDP branch, which sets
                // only DefSYS3_LowTemp. The B913 path sets every DefSYS3 field except MinSpeed.
                if (MOTHERBOARD_SmartFan.DefSYS3_MinSpeed == 0 || MOTHERBOARD_SmartFan.DefSYS3_MinSpeed > 100)
                    MOTHERBOARD_SmartFan.DefSYS3_MinSpeed = 50;

                MOTHERBOARD_SmartFan.DefSYS3_sMinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS3_sMinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS3_sMinSpeed == 0 || MOTHERBOARD_SmartFan.DefSYS3_sMinSpeed > 100)
                    MOTHERBOARD_SmartFan.DefSYS3_sMinSpeed = 70;

                MOTHERBOARD_SmartFan.DefSYS3_sMaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS3_sMaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS3_sMaxSpeed == 0 || MOTHERBOARD_SmartFan.DefSYS3_sMaxSpeed > 100)
                    MOTHERBOARD_SmartFan.DefSYS3_sMaxSpeed = 90;

                MOTHERBOARD_SmartFan.DefSYS3_MaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS3_MaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS3_MaxSpeed == 0 || MOTHERBOARD_SmartFan.DefSYS3_MaxSpeed > 100)
                    MOTHERBOARD_SmartFan.DefSYS3_MaxSpeed = 100;

                MOTHERBOARD_SmartFan.DefSYS3_LowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS3_LowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // On B916 with TDP below 70 this becomes 50. On the B913 path it becomes 45.
                if (MOTHERBOARD_SmartFan.DefSYS3_LowTemp == 0 || MOTHERBOARD_SmartFan.DefSYS3_LowTemp > 100)
                    MOTHERBOARD_SmartFan.DefSYS3_LowTemp = 40;

                MOTHERBOARD_SmartFan.DefSYS3_sLowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS3_sLowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS3_sLowTemp == 0 || MOTHERBOARD_SmartFan.DefSYS3_sLowTemp > 100)
                    MOTHERBOARD_SmartFan.DefSYS3_sLowTemp = 55;

                MOTHERBOARD_SmartFan.DefSYS3_sHighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS3_sHighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS3_sHighTemp == 0 || MOTHERBOARD_SmartFan.DefSYS3_sHighTemp > 100)
                    MOTHERBOARD_SmartFan.DefSYS3_sHighTemp = 70;

                MOTHERBOARD_SmartFan.DefSYS3_HighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS3_HighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS3_HighTemp == 0 || MOTHERBOARD_SmartFan.DefSYS3_HighTemp > 100)
                    MOTHERBOARD_SmartFan.DefSYS3_HighTemp = 85;


                // SYS4 repeats the same pattern with SYS4-prefixed entry names.
                MOTHERBOARD_SmartFan.SYS4_Smart =
                    GetRegString(GetBIOSFanValue_key, "SYS4_Smart", "", Microsoft.Win32.RegistryHive.LocalMachine);
            if (string.IsNullOrWhiteSpace(MOTHERBOARD_SmartFan.SYS4_Smart))
                MOTHERBOARD_SmartFan.SYS4_Smart = "Disabled";

            // As with the other fans, the mapping runs only on the current sensor setting. No
            // default sensor name is read.
            MOTHERBOARD_SmartFan.SYS4_Fan_Temp =
                    GetRegString(GetBIOSFanValue_key, "SYS4_Fan_Temp", "", Microsoft.Win32.RegistryHive.LocalMachine);
            switch (MOTHERBOARD_SmartFan.SYS4_Fan_Temp)
            {
                case "Promotory":
                    MOTHERBOARD_SmartFan.SYS4_Fan_Temp = "PCH";
                    break;
                case "Thermal Sensor 1":
                    MOTHERBOARD_SmartFan.SYS4_Fan_Temp = "T SEN 1";
                    break;
                case "Thermal Sensor 2":
                    MOTHERBOARD_SmartFan.SYS4_Fan_Temp = "T SEN 2";
                    break;
                case "Thermal Sensor 3":
                    MOTHERBOARD_SmartFan.SYS4_Fan_Temp = "T SEN 3";
                    break;
            }
                // Example: 0 becomes 50.
                MOTHERBOARD_SmartFan.SYS4_MinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS4_MinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS4_MinSpeed == 0 || MOTHERBOARD_SmartFan.SYS4_MinSpeed > 100)
                    MOTHERBOARD_SmartFan.SYS4_MinSpeed = 50;

                MOTHERBOARD_SmartFan.SYS4_sMinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS4_sMinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS4_sMinSpeed == 0 || MOTHERBOARD_SmartFan.SYS4_sMinSpeed > 100)
                    MOTHERBOARD_SmartFan.SYS4_sMinSpeed = 70;

                MOTHERBOARD_SmartFan.SYS4_sMaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS4_sMaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS4_sMaxSpeed == 0 || MOTHERBOARD_SmartFan.SYS4_sMaxSpeed > 100)
                    MOTHERBOARD_SmartFan.SYS4_sMaxSpeed = 90;

                MOTHERBOARD_SmartFan.SYS4_MaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS4_MaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: 120 becomes 100.
                if (MOTHERBOARD_SmartFan.SYS4_MaxSpeed == 0 || MOTHERBOARD_SmartFan.SYS4_MaxSpeed > 100)
                    MOTHERBOARD_SmartFan.SYS4_MaxSpeed = 100;

                MOTHERBOARD_SmartFan.SYS4_LowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS4_LowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS4_LowTemp == 0 || MOTHERBOARD_SmartFan.SYS4_LowTemp > 100)
                    MOTHERBOARD_SmartFan.SYS4_LowTemp = 40;

                MOTHERBOARD_SmartFan.SYS4_sLowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS4_sLowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS4_sLowTemp == 0 || MOTHERBOARD_SmartFan.SYS4_sLowTemp > 100)
                    MOTHERBOARD_SmartFan.SYS4_sLowTemp = 55;

                MOTHERBOARD_SmartFan.SYS4_sHighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS4_sHighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS4_sHighTemp == 0 || MOTHERBOARD_SmartFan.SYS4_sHighTemp > 100)
                    MOTHERBOARD_SmartFan.SYS4_sHighTemp = 70;

                MOTHERBOARD_SmartFan.SYS4_HighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS4_HighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS4_HighTemp == 0 || MOTHERBOARD_SmartFan.SYS4_HighTemp > 100)
                    MOTHERBOARD_SmartFan.SYS4_HighTemp = 85;


                //--------Default Values--------
                MOTHERBOARD_SmartFan.DefSYS4_MinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS4_MinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // DefSYS4 is changed by the B913 path only, where every field except
                // DefSYS4_MinSpeed is set. The B916 branch leaves it alone.
                if (MOTHERBOARD_SmartFan.DefSYS4_MinSpeed == 0 || MOTHERBOARD_SmartFan.DefSYS4_MinSpeed > 100)
                    MOTHERBOARD_SmartFan.DefSYS4_MinSpeed = 50;

                MOTHERBOARD_SmartFan.DefSYS4_sMinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS4_sMinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS4_sMinSpeed == 0 || MOTHERBOARD_SmartFan.DefSYS4_sMinSpeed > 100)
                    MOTHERBOARD_SmartFan.DefSYS4_sMinSpeed = 70;

                MOTHERBOARD_SmartFan.DefSYS4_sMaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS4_sMaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS4_sMaxSpeed == 0 || MOTHERBOARD_SmartFan.DefSYS4_sMaxSpeed > 100)
                    MOTHERBOARD_SmartFan.DefSYS4_sMaxSpeed = 90;

                MOTHERBOARD_SmartFan.DefSYS4_MaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS4_MaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS4_MaxSpeed == 0 || MOTHERBOARD_SmartFan.DefSYS4_MaxSpeed > 100)
                    MOTHERBOARD_SmartFan.DefSYS4_MaxSpeed = 100;

                MOTHERBOARD_SmartFan.DefSYS4_LowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS4_LowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: 0 becomes 40. On the B913 path this is then set to 45.
                if (MOTHERBOARD_SmartFan.DefSYS4_LowTemp == 0 || MOTHERBOARD_SmartFan.DefSYS4_LowTemp > 100)
                    MOTHERBOARD_SmartFan.DefSYS4_LowTemp = 40;

                MOTHERBOARD_SmartFan.DefSYS4_sLowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS4_sLowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS4_sLowTemp == 0 || MOTHERBOARD_SmartFan.DefSYS4_sLowTemp > 100)
                    MOTHERBOARD_SmartFan.DefSYS4_sLowTemp = 55;

                MOTHERBOARD_SmartFan.DefSYS4_sHighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS4_sHighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS4_sHighTemp == 0 || MOTHERBOARD_SmartFan.DefSYS4_sHighTemp > 100)
                    MOTHERBOARD_SmartFan.DefSYS4_sHighTemp = 70;

                MOTHERBOARD_SmartFan.DefSYS4_HighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS4_HighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // This is the last default that the board-specific branches can reach. SYS5 to
                // SYS8 defaults keep their registry values on every path.
                if (MOTHERBOARD_SmartFan.DefSYS4_HighTemp == 0 || MOTHERBOARD_SmartFan.DefSYS4_HighTemp > 100)
                    MOTHERBOARD_SmartFan.DefSYS4_HighTemp = 85;


                // SYS5 repeats the same pattern with SYS5-prefixed entry names.
                MOTHERBOARD_SmartFan.SYS5_Smart =
                    GetRegString(GetBIOSFanValue_key, "SYS5_Smart", "", Microsoft.Win32.RegistryHive.LocalMachine);
            if (string.IsNullOrWhiteSpace(MOTHERBOARD_SmartFan.SYS5_Smart))
                MOTHERBOARD_SmartFan.SYS5_Smart = "Disabled";

            MOTHERBOARD_SmartFan.SYS5_Fan_Temp =
                    GetRegString(GetBIOSFanValue_key, "SYS5_Fan_Temp", "", Microsoft.Win32.RegistryHive.LocalMachine);
            switch (MOTHERBOARD_SmartFan.SYS5_Fan_Temp)
            {
                case "Promotory":
                    MOTHERBOARD_SmartFan.SYS5_Fan_Temp = "PCH";
                    break;
                case "Thermal Sensor 1":
                    MOTHERBOARD_SmartFan.SYS5_Fan_Temp = "T SEN 1";
                    break;
                case "Thermal Sensor 2":
                    MOTHERBOARD_SmartFan.SYS5_Fan_Temp = "T SEN 2";
                    break;
                case "Thermal Sensor 3":
                    MOTHERBOARD_SmartFan.SYS5_Fan_Temp = "T SEN 3";
                    break;
            }
                MOTHERBOARD_SmartFan.SYS5_MinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS5_MinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: 0 becomes 50 and 101 becomes 50.
                if (MOTHERBOARD_SmartFan.SYS5_MinSpeed == 0 || MOTHERBOARD_SmartFan.SYS5_MinSpeed > 100)
                    MOTHERBOARD_SmartFan.SYS5_MinSpeed = 50;

                MOTHERBOARD_SmartFan.SYS5_sMinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS5_sMinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS5_sMinSpeed == 0 || MOTHERBOARD_SmartFan.SYS5_sMinSpeed > 100)
                    MOTHERBOARD_SmartFan.SYS5_sMinSpeed = 70;

                MOTHERBOARD_SmartFan.SYS5_sMaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS5_sMaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS5_sMaxSpeed == 0 || MOTHERBOARD_SmartFan.SYS5_sMaxSpeed > 100)
                    MOTHERBOARD_SmartFan.SYS5_sMaxSpeed = 90;

                MOTHERBOARD_SmartFan.SYS5_MaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS5_MaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS5_MaxSpeed == 0 || MOTHERBOARD_SmartFan.SYS5_MaxSpeed > 100)
                    MOTHERBOARD_SmartFan.SYS5_MaxSpeed = 100;

                MOTHERBOARD_SmartFan.SYS5_LowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS5_LowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: 0 becomes 40.
                if (MOTHERBOARD_SmartFan.SYS5_LowTemp == 0 || MOTHERBOARD_SmartFan.SYS5_LowTemp > 100)
                    MOTHERBOARD_SmartFan.SYS5_LowTemp = 40;

                MOTHERBOARD_SmartFan.SYS5_sLowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS5_sLowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS5_sLowTemp == 0 || MOTHERBOARD_SmartFan.SYS5_sLowTemp > 100)
                    MOTHERBOARD_SmartFan.SYS5_sLowTemp = 55;

                MOTHERBOARD_SmartFan.SYS5_sHighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS5_sHighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS5_sHighTemp == 0 || MOTHERBOARD_SmartFan.SYS5_sHighTemp > 100)
                    MOTHERBOARD_SmartFan.SYS5_sHighTemp = 70;

                MOTHERBOARD_SmartFan.SYS5_HighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS5_HighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS5_HighTemp == 0 || MOTHERBOARD_SmartFan.SYS5_HighTemp > 100)
                    MOTHERBOARD_SmartFan.SYS5_HighTemp = 85;


                //--------Default Values--------
                MOTHERBOARD_SmartFan.DefSYS5_MinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS5_MinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // No later branch assigns any DefSYS5 field, so these checked registry values are
                // final.
                if (MOTHERBOARD_SmartFan.DefSYS5_MinSpeed == 0 || MOTHERBOARD_SmartFan.DefSYS5_MinSpeed > 100)
                    MOTHERBOARD_SmartFan.DefSYS5_MinSpeed = 50;

                MOTHERBOARD_SmartFan.DefSYS5_sMinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS5_sMinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS5_sMinSpeed == 0 || MOTHERBOARD_SmartFan.DefSYS5_sMinSpeed > 100)
                    MOTHERBOARD_SmartFan.DefSYS5_sMinSpeed = 70;

                MOTHERBOARD_SmartFan.DefSYS5_sMaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS5_sMaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS5_sMaxSpeed == 0 || MOTHERBOARD_SmartFan.DefSYS5_sMaxSpeed > 100)
                    MOTHERBOARD_SmartFan.DefSYS5_sMaxSpeed = 90;

                MOTHERBOARD_SmartFan.DefSYS5_MaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS5_MaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS5_MaxSpeed == 0 || MOTHERBOARD_SmartFan.DefSYS5_MaxSpeed > 100)
                    MOTHERBOARD_SmartFan.DefSYS5_MaxSpeed = 100;

                MOTHERBOARD_SmartFan.DefSYS5_LowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS5_LowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS5_LowTemp == 0 || MOTHERBOARD_SmartFan.DefSYS5_LowTemp > 100)
                    MOTHERBOARD_SmartFan.DefSYS5_LowTemp = 40;

                MOTHERBOARD_SmartFan.DefSYS5_sLowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS5_sLowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS5_sLowTemp == 0 || MOTHERBOARD_SmartFan.DefSYS5_sLowTemp > 100)
                    MOTHERBOARD_SmartFan.DefSYS5_sLowTemp = 55;

                MOTHERBOARD_SmartFan.DefSYS5_sHighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS5_sHighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS5_sHighTemp == 0 || MOTHERBOARD_SmartFan.DefSYS5_sHighTemp > 100)
                    MOTHERBOARD_SmartFan.DefSYS5_sHighTemp = 70;

                MOTHERBOARD_SmartFan.DefSYS5_HighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS5_HighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: 0 or 101 become 85.
                if (MOTHERBOARD_SmartFan.DefSYS5_HighTemp == 0 || MOTHERBOARD_SmartFan.DefSYS5_HighTemp > 100)
                    MOTHERBOARD_SmartFan.DefSYS5_HighTemp = 85;


                // SYS6 repeats the same pattern with SYS6-prefixed entry names.
                MOTHERBOARD_SmartFan.SYS6_Smart =
                    GetRegString(GetBIOSFanValue_key, "SYS6_Smart", "", Microsoft.Win32.RegistryHive.LocalMachine);
            if (string.IsNullOrWhiteSpace(MOTHERBOARD_SmartFan.SYS6_Smart))
                MOTHERBOARD_SmartFan.SYS6_Smart = "Disabled";

            MOTHERBOARD_SmartFan.SYS6_Fan_Temp =
                    GetRegString(GetBIOSFanValue_key, "SYS6_Fan_Temp", "", Microsoft.Win32.RegistryHive.LocalMachine);
            switch (MOTHERBOARD_SmartFan.SYS6_Fan_Temp)
            {
                case "Promotory":
                    MOTHERBOARD_SmartFan.SYS6_Fan_Temp = "PCH";
                    break;
                case "Thermal Sensor 1":
                    MOTHERBOARD_SmartFan.SYS6_Fan_Temp = "T SEN 1";
                    break;
                case "Thermal Sensor 2":
                    MOTHERBOARD_SmartFan.SYS6_Fan_Temp = "T SEN 2";
                    break;
                case "Thermal Sensor 3":
                    MOTHERBOARD_SmartFan.SYS6_Fan_Temp = "T SEN 3";
                    break;
            }
                // Example: 25 is kept and 0 becomes 50.
                MOTHERBOARD_SmartFan.SYS6_MinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS6_MinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS6_MinSpeed == 0 || MOTHERBOARD_SmartFan.SYS6_MinSpeed > 100)
                    MOTHERBOARD_SmartFan.SYS6_MinSpeed = 50;

                MOTHERBOARD_SmartFan.SYS6_sMinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS6_sMinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS6_sMinSpeed == 0 || MOTHERBOARD_SmartFan.SYS6_sMinSpeed > 100)
                    MOTHERBOARD_SmartFan.SYS6_sMinSpeed = 70;

                MOTHERBOARD_SmartFan.SYS6_sMaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS6_sMaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS6_sMaxSpeed == 0 || MOTHERBOARD_SmartFan.SYS6_sMaxSpeed > 100)
                    MOTHERBOARD_SmartFan.SYS6_sMaxSpeed = 90;

                MOTHERBOARD_SmartFan.SYS6_MaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS6_MaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: 100 is kept.
                if (MOTHERBOARD_SmartFan.SYS6_MaxSpeed == 0 || MOTHERBOARD_SmartFan.SYS6_MaxSpeed > 100)
                    MOTHERBOARD_SmartFan.SYS6_MaxSpeed = 100;

                MOTHERBOARD_SmartFan.SYS6_LowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS6_LowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS6_LowTemp == 0 || MOTHERBOARD_SmartFan.SYS6_LowTemp > 100)
                    MOTHERBOARD_SmartFan.SYS6_LowTemp = 40;

                MOTHERBOARD_SmartFan.SYS6_sLowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS6_sLowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS6_sLowTemp == 0 || MOTHERBOARD_SmartFan.SYS6_sLowTemp > 100)
                    MOTHERBOARD_SmartFan.SYS6_sLowTemp = 55;

                MOTHERBOARD_SmartFan.SYS6_sHighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS6_sHighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS6_sHighTemp == 0 || MOTHERBOARD_SmartFan.SYS6_sHighTemp > 100)
                    MOTHERBOARD_SmartFan.SYS6_sHighTemp = 70;

                MOTHERBOARD_SmartFan.SYS6_HighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS6_HighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS6_HighTemp == 0 || MOTHERBOARD_SmartFan.SYS6_HighTemp > 100)
                    MOTHERBOARD_SmartFan.SYS6_HighTemp = 85;


                //--------Default Values--------
                MOTHERBOARD_SmartFan.DefSYS6_MinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS6_MinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Final once checked, because neither override branch assigns a DefSYS6 field.
                if (MOTHERBOARD_SmartFan.DefSYS6_MinSpeed == 0 || MOTHERBOARD_SmartFan.DefSYS6_MinSpeed > 100)
                    MOTHERBOARD_SmartFan.DefSYS6_MinSpeed = 50;

                MOTHERBOARD_SmartFan.DefSYS6_sMinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS6_sMinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS6_sMinSpeed == 0 || MOTHERBOARD_SmartFan.DefSYS6_sMinSpeed > 100)
                    MOTHERBOARD_SmartFan.DefSYS6_sMinSpeed = 70;

                MOTHERBOARD_SmartFan.DefSYS6_sMaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS6_sMaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS6_sMaxSpeed == 0 || MOTHERBOARD_SmartFan.DefSYS6_sMaxSpeed > 100)
                    MOTHERBOARD_SmartFan.DefSYS6_sMaxSpeed = 90;

                MOTHERBOARD_SmartFan.DefSYS6_MaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS6_MaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS6_MaxSpeed == 0 || MOTHERBOARD_SmartFan.DefSYS6_MaxSpeed > 100)
                    MOTHERBOARD_SmartFan.DefSYS6_MaxSpeed = 100;

                MOTHERBOARD_SmartFan.DefSYS6_LowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS6_LowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS6_LowTemp == 0 || MOTHERBOARD_SmartFan.DefSYS6_LowTemp > 100)
                    MOTHERBOARD_SmartFan.DefSYS6_LowTemp = 40;

                MOTHERBOARD_SmartFan.DefSYS6_sLowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS6_sLowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS6_sLowTemp == 0 || MOTHERBOARD_SmartFan.DefSYS6_sLowTemp > 100)
                    MOTHERBOARD_SmartFan.DefSYS6_sLowTemp = 55;

                MOTHERBOARD_SmartFan.DefSYS6_sHighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS6_sHighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS6_sHighTemp == 0 || MOTHERBOARD_SmartFan.DefSYS6_sHighTemp > 100)
                    MOTHERBOARD_SmartFan.DefSYS6_sHighTemp = 70;

                MOTHERBOARD_SmartFan.DefSYS6_HighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS6_HighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: 0 becomes 85.
                if (MOTHERBOARD_SmartFan.DefSYS6_HighTemp == 0 || MOTHERBOARD_SmartFan.DefSYS6_HighTemp > 100)
                    MOTHERBOARD_SmartFan.DefSYS6_HighTemp = 85;


                // SYS7 repeats the same pattern with SYS7-prefixed entry names.
                MOTHERBOARD_SmartFan.SYS7_Smart =
                    GetRegString(GetBIOSFanValue_key, "SYS7_Smart", "", Microsoft.Win32.RegistryHive.LocalMachine);
            if (string.IsNullOrWhiteSpace(MOTHERBOARD_SmartFan.SYS7_Smart))
                MOTHERBOARD_SmartFan.SYS7_Smart = "Disabled";

            MOTHERBOARD_SmartFan.SYS7_Fan_Temp =
                    GetRegString(GetBIOSFanValue_key, "SYS7_Fan_Temp", "", Microsoft.Win32.RegistryHive.LocalMachine);
            switch (MOTHERBOARD_SmartFan.SYS7_Fan_Temp)
            {
                case "Promotory":
                    MOTHERBOARD_SmartFan.SYS7_Fan_Temp = "PCH";
                    break;
                case "Thermal Sensor 1":
                    MOTHERBOARD_SmartFan.SYS7_Fan_Temp = "T SEN 1";
                    break;
                case "Thermal Sensor 2":
                    MOTHERBOARD_SmartFan.SYS7_Fan_Temp = "T SEN 2";
                    break;
                case "Thermal Sensor 3":
                    MOTHERBOARD_SmartFan.SYS7_Fan_Temp = "T SEN 3";
                    break;
            }
                // Example: 0 becomes 50.
                MOTHERBOARD_SmartFan.SYS7_MinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS7_MinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS7_MinSpeed == 0 || MOTHERBOARD_SmartFan.SYS7_MinSpeed > 100)
                    MOTHERBOARD_SmartFan.SYS7_MinSpeed = 50;

                MOTHERBOARD_SmartFan.SYS7_sMinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS7_sMinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS7_sMinSpeed == 0 || MOTHERBOARD_SmartFan.SYS7_sMinSpeed > 100)
                    MOTHERBOARD_SmartFan.SYS7_sMinSpeed = 70;

                MOTHERBOARD_SmartFan.SYS7_sMaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS7_sMaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS7_sMaxSpeed == 0 || MOTHERBOARD_SmartFan.SYS7_sMaxSpeed > 100)
                    MOTHERBOARD_SmartFan.SYS7_sMaxSpeed = 90;

                MOTHERBOARD_SmartFan.SYS7_MaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS7_MaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: 0 becomes 100.
                if (MOTHERBOARD_SmartFan.SYS7_MaxSpeed == 0 || MOTHERBOARD_SmartFan.SYS7_MaxSpeed > 100)
                    MOTHERBOARD_SmartFan.SYS7_MaxSpeed = 100;

                MOTHERBOARD_SmartFan.SYS7_LowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS7_LowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS7_LowTemp == 0 || MOTHERBOARD_SmartFan.SYS7_LowTemp > 100)
                    MOTHERBOARD_SmartFan.SYS7_LowTemp = 40;

                MOTHERBOARD_SmartFan.SYS7_sLowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS7_sLowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS7_sLowTemp == 0 || MOTHERBOARD_SmartFan.SYS7_sLowTemp > 100)
                    MOTHERBOARD_SmartFan.SYS7_sLowTemp = 55;

                MOTHERBOARD_SmartFan.SYS7_sHighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS7_sHighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS7_sHighTemp == 0 || MOTHERBOARD_SmartFan.SYS7_sHighTemp > 100)
                    MOTHERBOARD_SmartFan.SYS7_sHighTemp = 70;

                MOTHERBOARD_SmartFan.SYS7_HighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS7_HighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS7_HighTemp == 0 || MOTHERBOARD_SmartFan.SYS7_HighTemp > 100)
                    MOTHERBOARD_SmartFan.SYS7_HighTemp = 85;


                //--------Default Values--------
                MOTHERBOARD_SmartFan.DefSYS7_MinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS7_MinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // DefSYS7 values are final after these checks, as no later branch assigns them.
                if (MOTHERBOARD_SmartFan.DefSYS7_MinSpeed == 0 || MOTHERBOARD_SmartFan.DefSYS7_MinSpeed > 100)
                    MOTHERBOARD_SmartFan.DefSYS7_MinSpeed = 50;

                MOTHERBOARD_SmartFan.DefSYS7_sMinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS7_sMinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS7_sMinSpeed == 0 || MOTHERBOARD_SmartFan.DefSYS7_sMinSpeed > 100)
                    MOTHERBOARD_SmartFan.DefSYS7_sMinSpeed = 70;

                MOTHERBOARD_SmartFan.DefSYS7_sMaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS7_sMaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS7_sMaxSpeed == 0 || MOTHERBOARD_SmartFan.DefSYS7_sMaxSpeed > 100)
                    MOTHERBOARD_SmartFan.DefSYS7_sMaxSpeed = 90;

                MOTHERBOARD_SmartFan.DefSYS7_MaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS7_MaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS7_MaxSpeed == 0 || MOTHERBOARD_SmartFan.DefSYS7_MaxSpeed > 100)
                    MOTHERBOARD_SmartFan.DefSYS7_MaxSpeed = 100;

                MOTHERBOARD_SmartFan.DefSYS7_LowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS7_LowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS7_LowTemp == 0 || MOTHERBOARD_SmartFan.DefSYS7_LowTemp > 100)
                    MOTHERBOARD_SmartFan.DefSYS7_LowTemp = 40;

                MOTHERBOARD_SmartFan.DefSYS7_sLowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS7_sLowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS7_sLowTemp == 0 || MOTHERBOARD_SmartFan.DefSYS7_sLowTemp > 100)
                    MOTHERBOARD_SmartFan.DefSYS7_sLowTemp = 55;

                MOTHERBOARD_SmartFan.DefSYS7_sHighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS7_sHighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS7_sHighTemp == 0 || MOTHERBOARD_SmartFan.DefSYS7_sHighTemp > 100)
                    MOTHERBOARD_SmartFan.DefSYS7_sHighTemp = 70;

                MOTHERBOARD_SmartFan.DefSYS7_HighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS7_HighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // Example: 101 becomes 85.
                if (MOTHERBOARD_SmartFan.DefSYS7_HighTemp == 0 || MOTHERBOARD_SmartFan.DefSYS7_HighTemp > 100)
                    MOTHERBOARD_SmartFan.DefSYS7_HighTemp = 85;


                // SYS8 is the last fan group, with the same Disabled fallback as SYS1 to SYS7.
                MOTHERBOARD_SmartFan.SYS8_Smart =
                    GetRegString(GetBIOSFanValue_key, "SYS8_Smart", "", Microsoft.Win32.RegistryHive.LocalMachine);
            if (string.IsNullOrWhiteSpace(MOTHERBOARD_SmartFan.SYS8_Smart))
                MOTHERBOARD_SmartFan.SYS8_Smart = "Disabled";

            // The same four mappings apply. Unmatched text stays as read.
            MOTHERBOARD_SmartFan.SYS8_Fan_Temp =
                    GetRegString(GetBIOSFanValue_key, "SYS8_Fan_Temp", "", Microsoft.Win32.RegistryHive.LocalMachine);
            switch (MOTHERBOARD_SmartFan.SYS8_Fan_Temp)
            {
                case "Promotory":
                    MOTHERBOARD_SmartFan.SYS8_Fan_Temp = "PCH";
                    break;
                case "Thermal Sensor 1":
                    MOTHERBOARD_SmartFan.SYS8_Fan_Temp = "T SEN 1";
                    break;
                case "Thermal Sensor 2":
                    MOTHERBOARD_SmartFan.SYS8_Fan_Temp = "T SEN 2";
                    break;
                case "Thermal Sensor 3":
                    MOTHERBOARD_SmartFan.SYS8_Fan_Temp = "T SEN 3";
                    break;
            }
                // Example: 0 becomes 50.
                MOTHERBOARD_SmartFan.SYS8_MinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS8_MinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS8_MinSpeed == 0 || MOTHERBOARD_SmartFan.SYS8_MinSpeed > 100)
                    MOTHERBOARD_SmartFan.SYS8_MinSpeed = 50;

                MOTHERBOARD_SmartFan.SYS8_sMinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS8_sMinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS8_sMinSpeed == 0 || MOTHERBOARD_SmartFan.SYS8_sMinSpeed > 100)
                    MOTHERBOARD_SmartFan.SYS8_sMinSpeed = 70;

                MOTHERBOARD_SmartFan.SYS8_sMaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS8_sMaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS8_sMaxSpeed == 0 || MOTHERBOARD_SmartFan.SYS8_sMaxSpeed > 100)
                    MOTHERBOARD_SmartFan.SYS8_sMaxSpeed = 90;

                MOTHERBOARD_SmartFan.SYS8_MaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS8_MaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS8_MaxSpeed == 0 || MOTHERBOARD_SmartFan.SYS8_MaxSpeed > 100)
                    MOTHERBOARD_SmartFan.SYS8_MaxSpeed = 100;

                MOTHERBOARD_SmartFan.SYS8_LowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS8_LowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS8_LowTemp == 0 || MOTHERBOARD_SmartFan.SYS8_LowTemp > 100)
                    MOTHERBOARD_SmartFan.SYS8_LowTemp = 40;

                MOTHERBOARD_SmartFan.SYS8_sLowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS8_sLowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS8_sLowTemp == 0 || MOTHERBOARD_SmartFan.SYS8_sLowTemp > 100)
                    MOTHERBOARD_SmartFan.SYS8_sLowTemp = 55;

                MOTHERBOARD_SmartFan.SYS8_sHighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS8_sHighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.SYS8_sHighTemp == 0 || MOTHERBOARD_SmartFan.SYS8_sHighTemp > 100)
                    MOTHERBOARD_SmartFan.SYS8_sHighTemp = 70;

                MOTHERBOARD_SmartFan.SYS8_HighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetBIOSFanValue_key, "SYS8_HighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // This is the last current fan value read in the method.
                if (MOTHERBOARD_SmartFan.SYS8_HighTemp == 0 || MOTHERBOARD_SmartFan.SYS8_HighTemp > 100)
                    MOTHERBOARD_SmartFan.SYS8_HighTemp = 85;


                //--------Default Values--------
                MOTHERBOARD_SmartFan.DefSYS8_MinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS8_MinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // DefSYS8 values, like DefSYS5 to DefSYS7, are not touched by either override
                // branch.
                if (MOTHERBOARD_SmartFan.DefSYS8_MinSpeed == 0 || MOTHERBOARD_SmartFan.DefSYS8_MinSpeed > 100)
                    MOTHERBOARD_SmartFan.DefSYS8_MinSpeed = 50;

                MOTHERBOARD_SmartFan.DefSYS8_sMinSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS8_sMinSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS8_sMinSpeed == 0 || MOTHERBOARD_SmartFan.DefSYS8_sMinSpeed > 100)
                    MOTHERBOARD_SmartFan.DefSYS8_sMinSpeed = 70;

                MOTHERBOARD_SmartFan.DefSYS8_sMaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS8_sMaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS8_sMaxSpeed == 0 || MOTHERBOARD_SmartFan.DefSYS8_sMaxSpeed > 100)
                    MOTHERBOARD_SmartFan.DefSYS8_sMaxSpeed = 90;

                MOTHERBOARD_SmartFan.DefSYS8_MaxSpeed = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS8_MaxSpeed", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS8_MaxSpeed == 0 || MOTHERBOARD_SmartFan.DefSYS8_MaxSpeed > 100)
                    MOTHERBOARD_SmartFan.DefSYS8_MaxSpeed = 100;

                MOTHERBOARD_SmartFan.DefSYS8_LowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS8_LowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS8_LowTemp == 0 || MOTHERBOARD_SmartFan.DefSYS8_LowTemp > 100)
                    MOTHERBOARD_SmartFan.DefSYS8_LowTemp = 40;

                MOTHERBOARD_SmartFan.DefSYS8_sLowTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS8_sLowTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS8_sLowTemp == 0 || MOTHERBOARD_SmartFan.DefSYS8_sLowTemp > 100)
                    MOTHERBOARD_SmartFan.DefSYS8_sLowTemp = 55;

                MOTHERBOARD_SmartFan.DefSYS8_sHighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS8_sHighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                if (MOTHERBOARD_SmartFan.DefSYS8_sHighTemp == 0 || MOTHERBOARD_SmartFan.DefSYS8_sHighTemp > 100)
                    MOTHERBOARD_SmartFan.DefSYS8_sHighTemp = 70;

                MOTHERBOARD_SmartFan.DefSYS8_HighTemp = (int)Class_LogMessage.StringToInt(
                    GetRegString(GetDefBIOSFanValue_key, "SYS8_HighTemp", "", 
                    Microsoft.Win32.RegistryHive.LocalMachine));
                // After this check every fan group holds range-checked values, and only the
                // board-specific branches below can change them.
                if (MOTHERBOARD_SmartFan.DefSYS8_HighTemp == 0 || MOTHERBOARD_SmartFan.DefSYS8_HighTemp > 100)
                    MOTHERBOARD_SmartFan.DefSYS8_HighTemp = 85;


                //------- B916 -------
                if (boolB916Series)
                {
                    // B916 branch. oPELRAVELCommService is used only in the else path below, for
                    // the GPIO read. Only Def* members change here, so the current settings stay
                    // as read. The hardcoded numbers bypass the range checks above.
                    Class_PELRAVELCommService oPELRAVELCommService = new Class_PELRAVELCommService();
                    // The CPU service supplies the TDP that chooses between the two B916 default
                    // profiles.
                    Class_MSICPUService oMSICPUService = new Class_MSICPUService();

                    // A TDP below 70 selects this profile, while 70 or more goes to the GPIO test.
                    // Example: 65 takes this branch and 70 does not.
                    if (oMSICPUService.getTDP() < 70)
                    {
                        // DefCPU_MinSpeed is left as read. The resulting default CPU curve is 47,
                        // 53 and 85 for the upper speed points and 50, 67, 82 and 97 for
                        // temperatures, all ascending.
                        MOTHERBOARD_SmartFan.DefCPU_sMinSpeed = 47;
                        MOTHERBOARD_SmartFan.DefCPU_sMaxSpeed = 53;
                        MOTHERBOARD_SmartFan.DefCPU_MaxSpeed = 85;
                        MOTHERBOARD_SmartFan.DefCPU_LowTemp = 50;
                        MOTHERBOARD_SmartFan.DefCPU_sLowTemp = 67;
                        MOTHERBOARD_SmartFan.DefCPU_sHighTemp = 82;
                        MOTHERBOARD_SmartFan.DefCPU_HighTemp = 97;
                        // Only the LowTemp default of the first three system fans changes on this
                        // path. Their other defaults, and all SYS4 to SYS8 defaults, keep the
                        // checked registry values.
                        MOTHERBOARD_SmartFan.DefSYS1_LowTemp = 50;
                        MOTHERBOARD_SmartFan.DefSYS2_LowTemp = 50;
                        MOTHERBOARD_SmartFan.DefSYS3_LowTemp = 50;
                    }
                    else
                    {
                        // With TDP of 70 or more, the override depends on GPIO G_23. When
                        // GetIntelGPIO returns false, nothing is overwritten and the registry
                        // defaults stand.
                        if (oPELRAVELCommService.GetIntelGPIO(Class_PELRAVELCommService.GPP_G.G_23))
                        {
                            // DefCPU_MinSpeed and DefCPU_LowTemp are not set on this path and keep
                            // their registry values. No system fan or pump default changes.
                            MOTHERBOARD_SmartFan.DefCPU_sMinSpeed = 55;
                            MOTHERBOARD_SmartFan.DefCPU_sMaxSpeed = 60;
                            MOTHERBOARD_SmartFan.DefCPU_MaxSpeed = 90;
                            MOTHERBOARD_SmartFan.DefCPU_sLowTemp = 66;
                            MOTHERBOARD_SmartFan.DefCPU_sHighTemp = 81;
                            MOTHERBOARD_SmartFan.DefCPU_HighTemp = 92;
                        }
                    }
                }
                else if (boolB913Series && oMSIWMIService.Type2_ProductName().Contains("7B48"))
                {                    
                    // The B913 branch runs only when the Type2 product name also contains 7B48.
                    // Because && short-circuits, the Type2 name is never queried on boards without
                    // the B913 flag.
                    Class_MSICPUService oMSICPUService = new Class_MSICPUService();
                    // The three strings start empty and are filled through ref parameters. Only
                    // sz1SortSpecification is inspected afterwards.
                    string szProductName = "", sz1SortSpecification = "", sz2SortSpecification = "";
                    oMSICPUService.getCPUInfo_Name(ref szProductName, ref sz1SortSpecification, ref sz2SortSpecification);

                    // ToUpper makes this CPU test case-insensitive, so 9900k matches too. When the
                    // text lacks 9900K, every registry default is kept even on a 7B48 board.
                    if (sz1SortSpecification.ToUpper().Contains("9900K"))
                    {
                        // The bOCGenieONOFF flag picks between two sets that share all temperature
                        // points and MaxSpeed values and differ only in sMinSpeed and sMaxSpeed.
                        // Example: DefCPU_sMinSpeed is 66 with the flag on and 56 with it off.
                        if (MOTHERBOARD_VARIABLE.bOCGenieONOFF)
                        {
                            // Within each set the CPU and pump receive identical values, and
                            // DefCPU_MinSpeed keeps its registry value.
                            MOTHERBOARD_SmartFan.DefCPU_sMinSpeed = 66;
                            MOTHERBOARD_SmartFan.DefCPU_sMaxSpeed = 70;
                            MOTHERBOARD_SmartFan.DefCPU_MaxSpeed = 95;
                            MOTHERBOARD_SmartFan.DefCPU_LowTemp = 45;
                            MOTHERBOARD_SmartFan.DefCPU_sLowTemp = 75;
                            MOTHERBOARD_SmartFan.DefCPU_sHighTemp = 81;
                            MOTHERBOARD_SmartFan.DefCPU_HighTemp = 96;

                            // The pump gets the same seven values as the CPU just above.
                            // DefPUMP_MinSpeed is untouched.
                            MOTHERBOARD_SmartFan.DefPUMP_sMinSpeed = 66;
                            MOTHERBOARD_SmartFan.DefPUMP_sMaxSpeed = 70;
                            MOTHERBOARD_SmartFan.DefPUMP_MaxSpeed = 95;
                            MOTHERBOARD_SmartFan.DefPUMP_LowTemp = 45;
                            MOTHERBOARD_SmartFan.DefPUMP_sLowTemp = 75;
                            MOTHERBOARD_SmartFan.DefPUMP_sHighTemp = 81;
                            MOTHERBOARD_SmartFan.DefPUMP_HighTemp = 96;

                            // SYS1 to SYS4 share one set of seven defaults. SYS5 to SYS8 and every
                            // system fan's MinSpeed default stay as read.
                            MOTHERBOARD_SmartFan.DefSYS1_sMinSpeed = 60;
                            MOTHERBOARD_SmartFan.DefSYS1_sMaxSpeed = 92;
                            MOTHERBOARD_SmartFan.DefSYS1_MaxSpeed = 100;
                            MOTHERBOARD_SmartFan.DefSYS1_LowTemp = 45;
                            MOTHERBOARD_SmartFan.DefSYS1_sLowTemp = 75;
                            MOTHERBOARD_SmartFan.DefSYS1_sHighTemp = 80;
                            MOTHERBOARD_SmartFan.DefSYS1_HighTemp = 93;
                            MOTHERBOARD_SmartFan.DefSYS2_sMinSpeed = 60;
                            MOTHERBOARD_SmartFan.DefSYS2_sMaxSpeed = 92;
                            MOTHERBOARD_SmartFan.DefSYS2_MaxSpeed = 100;
                            MOTHERBOARD_SmartFan.DefSYS2_LowTemp = 45;
                            MOTHERBOARD_SmartFan.DefSYS2_sLowTemp = 75;
                            MOTHERBOARD_SmartFan.DefSYS2_sHighTemp = 80;
                            MOTHERBOARD_SmartFan.DefSYS2_HighTemp = 93;
                            MOTHERBOARD_SmartFan.DefSYS3_sMinSpeed = 60;
                            MOTHERBOARD_SmartFan.DefSYS3_sMaxSpeed = 92;
                            MOTHERBOARD_SmartFan.DefSYS3_MaxSpeed = 100;
                            MOTHERBOARD_SmartFan.DefSYS3_LowTemp = 45;
                            MOTHERBOARD_SmartFan.DefSYS3_sLowTemp = 75;
                            MOTHERBOARD_SmartFan.DefSYS3_sHighTemp = 80;
                            MOTHERBOARD_SmartFan.DefSYS3_HighTemp = 93;
                            MOTHERBOARD_SmartFan.DefSYS4_sMinSpeed = 60;
                            MOTHERBOARD_SmartFan.DefSYS4_sMaxSpeed = 92;
                            MOTHERBOARD_SmartFan.DefSYS4_MaxSpeed = 100;
                            MOTHERBOARD_SmartFan.DefSYS4_LowTemp = 45;
                            MOTHERBOARD_SmartFan.DefSYS4_sLowTemp = 75;
                            MOTHERBOARD_SmartFan.DefSYS4_sHighTemp = 80;
                            MOTHERBOARD_SmartFan.DefSYS4_HighTemp = 93;
                        }
                        else
                        {
                            // With the flag off, sMinSpeed and sMaxSpeed are each 10 lower than in
                            // the flag-on set: CPU and pump use 56 and 60 instead of 66 and 70.
                            MOTHERBOARD_SmartFan.DefCPU_sMinSpeed = 56;
                            MOTHERBOARD_SmartFan.DefCPU_sMaxSpeed = 60;
                            MOTHERBOARD_SmartFan.DefCPU_MaxSpeed = 95;
                            MOTHERBOARD_SmartFan.DefCPU_LowTemp = 45;
                            MOTHERBOARD_SmartFan.DefCPU_sLowTemp = 75;
                            MOTHERBOARD_SmartFan.DefCPU_sHighTemp = 81;
                            MOTHERBOARD_SmartFan.DefCPU_HighTemp = 96;

                            // These pump values match the CPU values above, as in the flag-on set.
                            MOTHERBOARD_SmartFan.DefPUMP_sMinSpeed = 56;
                            MOTHERBOARD_SmartFan.DefPUMP_sMaxSpeed = 60;
                            MOTHERBOARD_SmartFan.DefPUMP_MaxSpeed = 95;
                            MOTHERBOARD_SmartFan.DefPUMP_LowTemp = 45;
                            MOTHERBOARD_SmartFan.DefPUMP_sLowTemp = 75;
                            MOTHERBOARD_SmartFan.DefPUMP_sHighTemp = 81;
                            MOTHERBOARD_SmartFan.DefPUMP_HighTemp = 96;

                            // The system fans use 50 and 82 instead of 60 and 92. MaxSpeed and the
                            // temperature points are the same as with the flag on.
                            MOTHERBOARD_SmartFan.DefSYS1_sMinSpeed = 50;
                            MOTHERBOARD_SmartFan.DefSYS1_sMaxSpeed = 82;
                            MOTHERBOARD_SmartFan.DefSYS1_MaxSpeed = 100;
                            MOTHERBOARD_SmartFan.DefSYS1_LowTemp = 45;
                            MOTHERBOARD_SmartFan.DefSYS1_sLowTemp = 75;
                            MOTHERBOARD_SmartFan.DefSYS1_sHighTemp = 80;
                            MOTHERBOARD_SmartFan.DefSYS1_HighTemp = 93;
                            MOTHERBOARD_SmartFan.DefSYS2_sMinSpeed = 50;
                            MOTHERBOARD_SmartFan.DefSYS2_sMaxSpeed = 82;
                            MOTHERBOARD_SmartFan.DefSYS2_MaxSpeed = 100;
                            MOTHERBOARD_SmartFan.DefSYS2_LowTemp = 45;
                            MOTHERBOARD_SmartFan.DefSYS2_sLowTemp = 75;
                            MOTHERBOARD_SmartFan.DefSYS2_sHighTemp = 80;
                            MOTHERBOARD_SmartFan.DefSYS2_HighTemp = 93;
                            MOTHERBOARD_SmartFan.DefSYS3_sMinSpeed = 50;
                            MOTHERBOARD_SmartFan.DefSYS3_sMaxSpeed = 82;
                            MOTHERBOARD_SmartFan.DefSYS3_MaxSpeed = 100;
                            MOTHERBOARD_SmartFan.DefSYS3_LowTemp = 45;
                            MOTHERBOARD_SmartFan.DefSYS3_sLowTemp = 75;
                            MOTHERBOARD_SmartFan.DefSYS3_sHighTemp = 80;
                            MOTHERBOARD_SmartFan.DefSYS3_HighTemp = 93;
                            MOTHERBOARD_SmartFan.DefSYS4_sMinSpeed = 50;
                            MOTHERBOARD_SmartFan.DefSYS4_sMaxSpeed = 82;
                            MOTHERBOARD_SmartFan.DefSYS4_MaxSpeed = 100;
                            MOTHERBOARD_SmartFan.DefSYS4_LowTemp = 45;
                            MOTHERBOARD_SmartFan.DefSYS4_sLowTemp = 75;
                            MOTHERBOARD_SmartFan.DefSYS4_sHighTemp = 80;
                            MOTHERBOARD_SmartFan.DefSYS4_HighTemp = 93;
                        }
                    }
                }
            
        }
    }
}
