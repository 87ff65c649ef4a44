/*
 * Keeps process-wide smart fan settings as mutable static fields for ten fan headers: one CPU, one
 * pump and eight system fans. The class has no methods, so other code reads and writes the fields
 * directly. Each fan gets the same block: a Smart string, a hex-text temperature, four speed
 * points, four temperature points, and a Def copy of those eight points. All initializers run
 * once, in textual order, when the type is initialized, so the raw *_fan_temp fields are still 0
 * when the blocks below read them. No field here checks its own range or stays linked to its Def
 * twin.
 */
using System;
using System.Windows.Forms;

namespace CommandCenter 
{
    /// <summary>
    /// Static with no instance state, so every reader in the process shares one copy of each value,
    /// and the class takes no lock around reads or writes.
    /// </summary>
    public static class MOTHERBOARD_SmartFan
    {
        #region Internal - Global Fan Settings
        /// <summary>
        /// The ten raw temperatures have no initializer and hold 0 until other code assigns them;
        /// the Fan_Temp strings and s*Temp fields below copy that 0 rather than keeping a live
        /// link.
        /// </summary>
        internal static int cpu_fan_temp;
        internal static int pump_fan_temp;
        internal static int sys1_fan_temp;
        internal static int sys2_fan_temp;
        internal static int sys3_fan_temp;
        internal static int sys4_fan_temp;
        internal static int sys5_fan_temp;
        internal static int sys6_fan_temp;
        internal static int sys7_fan_temp;
        internal static int sys8_fan_temp;
        #endregion
        #region Internal CPU_Fan Settings
        /// <summary>
        /// Uppercase "FF" string, whereas Convert.ToString with base 16 yields lowercase digits
        /// such as "ff" for 255, so an ordinal string comparison between the two forms does not
        /// match.
        /// </summary>
        internal static string CPU_Smart = "FF";
        /// <summary>
        /// Evaluated once at type initialization with cpu_fan_temp still 0, giving "0". A later
        /// cpu_fan_temp of 65 leaves this at "0" until it is reassigned, where Convert.ToString(65,
        /// 16) would give "41". Negative input yields eight hex digits in two's complement.
        /// </summary>
        internal static string CPU_Fan_Temp = Convert.ToString(cpu_fan_temp, 16);
        /// <summary>
        /// Current minimum starts at 0x00 while DefCPU_MinSpeed starts at 0x3C (60 decimal). This
        /// is the one point where a fresh current value and its default differ; the other seven
        /// points start equal to their Def twins.
        /// </summary>
        internal static int CPU_MinSpeed = 0x00;
        internal static int CPU_sMinSpeed = 0x78;             //Default = 60%   - int
        /// <summary>
        /// 0xFF is 255, the largest value one byte holds; sMaxSpeed and MaxSpeed both start there.
        /// </summary>
        internal static int CPU_sMaxSpeed = 0xFF;             //Default = 100%  - int
        internal static int CPU_MaxSpeed = 0xFF;              //Default = 100%  - int
        /// <summary>
        /// Temperatures are whole degrees written in hex: 0x28 is 40 decimal, matching the 40°C
        /// note, and HighTemp's 0x78 is 120.
        /// </summary>
        internal static int CPU_LowTemp = 0x28;               //Default = 40°C  - int
        /// <summary>
        /// int is a value type, so this copies cpu_fan_temp's value at initialization (0); sLowTemp
        /// and sHighTemp therefore both start at 0, below LowTemp's 40.
        /// </summary>
        internal static int CPU_sLowTemp = cpu_fan_temp;
        internal static int CPU_sHighTemp = cpu_fan_temp;
        internal static int CPU_HighTemp = 0x78;              //Default = 120°C - int
        /// <summary>
        /// Def fields are independent copies of the starting points, so writing CPU_MinSpeed never
        /// changes DefCPU_MinSpeed. Resetting a fan means assigning each Def value back to its
        /// counterpart, which no code in this class does.
        /// </summary>
        internal static int DefCPU_MinSpeed = 0x3C;   //Default = 40%
        internal static int DefCPU_sMinSpeed = 0x78;  //Default = 60%
        internal static int DefCPU_sMaxSpeed = 0xFF;  //Default = 100%
        internal static int DefCPU_MaxSpeed = 0xFF;   //Default = 100%
        internal static int DefCPU_LowTemp = 0x28;    //Default = 40°C
        /// <summary>
        /// Same zero snapshot as CPU_sLowTemp, so restoring from these two Def fields puts 0 back,
        /// not the current cpu_fan_temp.
        /// </summary>
        internal static int DefCPU_sLowTemp = cpu_fan_temp;
        internal static int DefCPU_sHighTemp = cpu_fan_temp;
        internal static int DefCPU_HighTemp = 0x78;   //Default = 120°C
        #endregion
        #region Internal PUMP_FAN_1 Settings
        /// <summary>
        /// The pump block repeats the CPU block field for field, with the same literals and the
        /// same order of speed and temperature points.
        /// </summary>
        internal static string PUMP_Smart = "FF";
        /// <summary>
        /// pump_fan_temp is 0 here, so this starts as "0" and does not follow later pump_fan_temp
        /// writes.
        /// </summary>
        internal static string PUMP_Fan_Temp = Convert.ToString(pump_fan_temp, 16);
        internal static int PUMP_MinSpeed = 0x00;
        internal static int PUMP_sMinSpeed = 0x78;             //Default = 60%   - int
        internal static int PUMP_sMaxSpeed = 0xFF;             //Default = 100%  - int
        internal static int PUMP_MaxSpeed = 0xFF;              //Default = 100%  - int
        internal static int PUMP_LowTemp = 0x28;               //Default = 40°C  - int
        /// <summary>
        /// Both pump s*Temp points copy pump_fan_temp at initialization and start at 0.
        /// </summary>
        internal static int PUMP_sLowTemp = pump_fan_temp;
        internal static int PUMP_sHighTemp = pump_fan_temp;
        internal static int PUMP_HighTemp = 0x78;              //Default = 120°C - int
        /// <summary>
        /// As for the CPU, DefPUMP_MinSpeed 0x3C differs from PUMP_MinSpeed's 0x00.
        /// </summary>
        internal static int DefPUMP_MinSpeed = 0x3C;   //Default = 40%
        internal static int DefPUMP_sMinSpeed = 0x78;  //Default = 60%
        internal static int DefPUMP_sMaxSpeed = 0xFF;  //Default = 100%
        internal static int DefPUMP_MaxSpeed = 0xFF;   //Default = 100%
        internal static int DefPUMP_LowTemp = 0x28;    //Default = 40°C
        internal static int DefPUMP_sLowTemp = pump_fan_temp;
        internal static int DefPUMP_sHighTemp = pump_fan_temp;
        internal static int DefPUMP_HighTemp = 0x78;   //Default = 120°C
        #endregion
        #region Internal SYS1_Fan Settings
        /// <summary>
        /// SYS1 repeats the CPU layout, taking its hex string and s*Temp starting values from
        /// sys1_fan_temp.
        /// </summary>
        internal static string SYS1_Smart = "FF";
        internal static string SYS1_Fan_Temp = Convert.ToString(sys1_fan_temp, 16);
        internal static int SYS1_MinSpeed = 0x00;
        internal static int SYS1_sMinSpeed = 0x78;             //Default = 60%   - int
        internal static int SYS1_sMaxSpeed = 0xFF;             //Default = 100%  - int
        internal static int SYS1_MaxSpeed = 0xFF;              //Default = 100%  - int
        internal static int SYS1_LowTemp = 0x28;               //Default = 40°C  - int
        /// <summary>
        /// Starts at 0 because sys1_fan_temp is read before any assignment to it.
        /// </summary>
        internal static int SYS1_sLowTemp = sys1_fan_temp;
        internal static int SYS1_sHighTemp = sys1_fan_temp;
        internal static int SYS1_HighTemp = 0x78;              //Default = 120°C - int
        internal static int DefSYS1_MinSpeed = 0x3C;   //Default = 40%
        internal static int DefSYS1_sMinSpeed = 0x78;  //Default = 60%
        internal static int DefSYS1_sMaxSpeed = 0xFF;  //Default = 100%
        internal static int DefSYS1_MaxSpeed = 0xFF;   //Default = 100%
        internal static int DefSYS1_LowTemp = 0x28;    //Default = 40°C
        internal static int DefSYS1_sLowTemp = sys1_fan_temp;
        internal static int DefSYS1_sHighTemp = sys1_fan_temp;
        internal static int DefSYS1_HighTemp = 0x78;   //Default = 120°C
        #endregion
        #region Internal SYS2_Fan Settings
        /// <summary>
        /// The SYS2 block has the same eight current points and eight Def points as SYS1, driven by
        /// sys2_fan_temp.
        /// </summary>
        internal static string SYS2_Smart = "FF";
        internal static string SYS2_Fan_Temp = Convert.ToString(sys2_fan_temp, 16);
        internal static int SYS2_MinSpeed = 0x00;
        internal static int SYS2_sMinSpeed = 0x78;             //Default = 60%   - int
        internal static int SYS2_sMaxSpeed = 0xFF;             //Default = 100%  - int
        internal static int SYS2_MaxSpeed = 0xFF;              //Default = 100%  - int
        internal static int SYS2_LowTemp = 0x28;               //Default = 40°C  - int
        internal static int SYS2_sLowTemp = sys2_fan_temp;
        internal static int SYS2_sHighTemp = sys2_fan_temp;
        internal static int SYS2_HighTemp = 0x78;              //Default = 120°C - int
        /// <summary>
        /// Default minimum 0x3C against a current 0x00, as in every block above.
        /// </summary>
        internal static int DefSYS2_MinSpeed = 0x3C;   //Default = 40%
        internal static int DefSYS2_sMinSpeed = 0x78;  //Default = 60%
        internal static int DefSYS2_sMaxSpeed = 0xFF;  //Default = 100%
        internal static int DefSYS2_MaxSpeed = 0xFF;   //Default = 100%
        internal static int DefSYS2_LowTemp = 0x28;    //Default = 40°C
        internal static int DefSYS2_sLowTemp = sys2_fan_temp;
        internal static int DefSYS2_sHighTemp = sys2_fan_temp;
        internal static int DefSYS2_HighTemp = 0x78;   //Default = 120°C
        #endregion
        #region Internal SYS3_Fan Settings
        /// <summary>
        /// The SYS3 block keeps the same layout and literals, with sys3_fan_temp read while still
        /// 0.
        /// </summary>
        internal static string SYS3_Smart = "FF";
        internal static string SYS3_Fan_Temp = Convert.ToString(sys3_fan_temp, 16);
        internal static int SYS3_MinSpeed = 0x00;
        internal static int SYS3_sMinSpeed = 0x78;             //Default = 60%   - int
        internal static int SYS3_sMaxSpeed = 0xFF;             //Default = 100%  - int
        internal static int SYS3_MaxSpeed = 0xFF;              //Default = 100%  - int
        internal static int SYS3_LowTemp = 0x28;               //Default = 40°C  - int
        internal static int SYS3_sLowTemp = sys3_fan_temp;
        internal static int SYS3_sHighTemp = sys3_fan_temp;
        internal static int SYS3_HighTemp = 0x78;              //Default = 120°C - int
        internal static int DefSYS3_MinSpeed = 0x3C;   //Default = 40%
        internal static int DefSYS3_sMinSpeed = 0x78;  //Default = 60%
        internal static int DefSYS3_sMaxSpeed = 0xFF;  //Default = 100%
        internal static int DefSYS3_MaxSpeed = 0xFF;   //Default = 100%
        internal static int DefSYS3_LowTemp = 0x28;    //Default = 40°C
        internal static int DefSYS3_sLowTemp = sys3_fan_temp;
        internal static int DefSYS3_sHighTemp = sys3_fan_temp;
        internal static int DefSYS3_HighTemp = 0x78;   //Default = 120°C
        #endregion
        #region Internal SYS4_Fan Settings
        /// <summary>
        /// The SYS4 block keeps the shared layout; its Fan_Temp string comes from sys4_fan_temp.
        /// </summary>
        internal static string SYS4_Smart = "FF";
        internal static string SYS4_Fan_Temp = Convert.ToString(sys4_fan_temp, 16);
        internal static int SYS4_MinSpeed = 0x00;
        internal static int SYS4_sMinSpeed = 0x78;             //Default = 60%   - int
        internal static int SYS4_sMaxSpeed = 0xFF;             //Default = 100%  - int
        internal static int SYS4_MaxSpeed = 0xFF;              //Default = 100%  - int
        internal static int SYS4_LowTemp = 0x28;               //Default = 40°C  - int
        internal static int SYS4_sLowTemp = sys5_fan_temp;
        internal static int SYS4_sHighTemp = sys5_fan_temp;
        /// <summary>
        /// HighTemp 0x78 (120 decimal) equals its Def twin here, as in every block.
        /// </summary>
        internal static int SYS4_HighTemp = 0x78;              //Default = 120°C - int
        internal static int DefSYS4_MinSpeed = 0x3C;   //Default = 40%
        internal static int DefSYS4_sMinSpeed = 0x78;  //Default = 60%
        internal static int DefSYS4_sMaxSpeed = 0xFF;  //Default = 100%
        internal static int DefSYS4_MaxSpeed = 0xFF;   //Default = 100%
        internal static int DefSYS4_LowTemp = 0x28;    //Default = 40°C
        internal static int DefSYS4_sLowTemp = sys5_fan_temp;
        internal static int DefSYS4_sHighTemp = sys5_fan_temp;
        internal static int DefSYS4_HighTemp = 0x78;   //Default = 120°C
        #endregion
        #region Internal SYS5_Fan Settings
        /// <summary>
        /// The SYS5 block keeps the same layout, with sys5_fan_temp supplying its string and s*Temp
        /// starting values, all 0 at initialization.
        /// </summary>
        internal static string SYS5_Smart = "FF";
        internal static string SYS5_Fan_Temp = Convert.ToString(sys5_fan_temp, 16);
        internal static int SYS5_MinSpeed = 0x00;
        internal static int SYS5_sMinSpeed = 0x78;             //Default = 60%   - int
        internal static int SYS5_sMaxSpeed = 0xFF;             //Default = 100%  - int
        internal static int SYS5_MaxSpeed = 0xFF;              //Default = 100%  - int
        internal static int SYS5_LowTemp = 0x28;               //Default = 40°C  - int
        internal static int SYS5_sLowTemp = sys5_fan_temp;
        internal static int SYS5_sHighTemp = sys5_fan_temp;
        internal static int SYS5_HighTemp = 0x78;              //Default = 120°C - int
        internal static int DefSYS5_MinSpeed = 0x3C;   //Default = 40%
        internal static int DefSYS5_sMinSpeed = 0x78;  //Default = 60%
        internal static int DefSYS5_sMaxSpeed = 0xFF;  //Default = 100%
        internal static int DefSYS5_MaxSpeed = 0xFF;   //Default = 100%
        internal static int DefSYS5_LowTemp = 0x28;    //Default = 40°C
        internal static int DefSYS5_sLowTemp = sys5_fan_temp;
        internal static int DefSYS5_sHighTemp = sys5_fan_temp;
        internal static int DefSYS5_HighTemp = 0x78;   //Default = 120°C
        #endregion
        #region Internal SYS6_Fan Settings
        /// <summary>
        /// The SYS6 block follows the same pattern using sys6_fan_temp.
        /// </summary>
        internal static string SYS6_Smart = "FF";
        internal static string SYS6_Fan_Temp = Convert.ToString(sys6_fan_temp, 16);
        internal static int SYS6_MinSpeed = 0x00;
        internal static int SYS6_sMinSpeed = 0x78;             //Default = 60%   - int
        internal static int SYS6_sMaxSpeed = 0xFF;             //Default = 100%  - int
        internal static int SYS6_MaxSpeed = 0xFF;              //Default = 100%  - int
        internal static int SYS6_LowTemp = 0x28;               //Default = 40°C  - int
        internal static int SYS6_sLowTemp = sys6_fan_temp;
        internal static int SYS6_sHighTemp = sys6_fan_temp;
        internal static int SYS6_HighTemp = 0x78;              //Default = 120°C - int
        internal static int DefSYS6_MinSpeed = 0x3C;   //Default = 40%
        internal static int DefSYS6_sMinSpeed = 0x78;  //Default = 60%
        internal static int DefSYS6_sMaxSpeed = 0xFF;  //Default = 100%
        internal static int DefSYS6_MaxSpeed = 0xFF;   //Default = 100%
        internal static int DefSYS6_LowTemp = 0x28;    //Default = 40°C
        internal static int DefSYS6_sLowTemp = sys6_fan_temp;
        internal static int DefSYS6_sHighTemp = sys6_fan_temp;
        internal static int DefSYS6_HighTemp = 0x78;   //Default = 120°C
        #endregion
        #region Internal SYS7_Fan Settings
        /// <summary>
        /// The SYS7 block follows the same pattern using sys7_fan_temp.
        /// </summary>
        internal static string SYS7_Smart = "FF";
        internal static string SYS7_Fan_Temp = Convert.ToString(sys7_fan_temp, 16);
        internal static int SYS7_MinSpeed = 0x00;
        internal static int SYS7_sMinSpeed = 0x78;             //Default = 60%   - int
        internal static int SYS7_sMaxSpeed = 0xFF;             //Default = 100%  - int
        internal static int SYS7_MaxSpeed = 0xFF;              //Default = 100%  - int
        internal static int SYS7_LowTemp = 0x28;               //Default = 40°C  - int
        internal static int SYS7_sLowTemp = sys7_fan_temp;
        internal static int SYS7_sHighTemp = sys7_fan_temp;
        internal static int SYS7_HighTemp = 0x78;              //Default = 120°C - int
        internal static int DefSYS7_MinSpeed = 0x3C;   //Default = 40%
        internal static int DefSYS7_sMinSpeed = 0x78;  //Default = 60%
        internal static int DefSYS7_sMaxSpeed = 0xFF;  //Default = 100%
        internal static int DefSYS7_MaxSpeed = 0xFF;   //Default = 100%
        internal static int DefSYS7_LowTemp = 0x28;    //Default = 40°C
        internal static int DefSYS7_sLowTemp = sys7_fan_temp;
        internal static int DefSYS7_sHighTemp = sys7_fan_temp;
        internal static int DefSYS7_HighTemp = 0x78;   //Default = 120°C
        #endregion
        #region Internal SYS8_Fan Settings
        /// <summary>
        /// SYS8 is the last of the ten blocks; like the others it holds a Smart string, a Fan_Temp
        /// string and sixteen int points, eight current and eight Def.
        /// </summary>
        internal static string SYS8_Smart = "FF";
        /// <summary>
        /// Starts as "0"; Convert.ToString(sys8_fan_temp, 16) must be called again after
        /// sys8_fan_temp changes to refresh it.
        /// </summary>
        internal static string SYS8_Fan_Temp = Convert.ToString(sys8_fan_temp, 16);
        internal static int SYS8_MinSpeed = 0x00;
        internal static int SYS8_sMinSpeed = 0x78;             //Default = 60%   - int
        internal static int SYS8_sMaxSpeed = 0xFF;             //Default = 100%  - int
        internal static int SYS8_MaxSpeed = 0xFF;              //Default = 100%  - int
        internal static int SYS8_LowTemp = 0x28;               //Default = 40°C  - int
        internal static int SYS8_sLowTemp = sys8_fan_temp;
        internal static int SYS8_sHighTemp = sys8_fan_temp;
        internal static int SYS8_HighTemp = 0x78;              //Default = 120°C - int
        internal static int DefSYS8_MinSpeed = 0x3C;   //Default = 40%
        internal static int DefSYS8_sMinSpeed = 0x78;  //Default = 60%
        internal static int DefSYS8_sMaxSpeed = 0xFF;  //Default = 100%
        internal static int DefSYS8_MaxSpeed = 0xFF;   //Default = 100%
        internal static int DefSYS8_LowTemp = 0x28;    //Default = 40°C
        internal static int DefSYS8_sLowTemp = sys8_fan_temp;
        internal static int DefSYS8_sHighTemp = sys8_fan_temp;
        /// <summary>
        /// Last static initializer in the class; after it runs, every field above holds its
        /// starting value.
        /// </summary>
        internal static int DefSYS8_HighTemp = 0x78;       //Default = 120°C
        #endregion
    }
}
