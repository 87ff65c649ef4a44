using System;
using System.Collections.Generic;
using System.Windows;
using CommandCenter.Class;
using ExtensionMethods;
using System.Reflection;
using Microsoft.Win32;

namespace CommandCenter.MB
{
    public class Mainboard
    {
        #region sNBVender Enum
        /// <summary>
        /// Members are stored by their numeric value, so appending at the end keeps existing values
        /// stable; reordering or inserting changes every value after the change.
        /// </summary>
        public enum sNBVenderItem
        {


            [sNBVender("Z77")]
            sZ77,// 0   
            [sNBVender("Z87")]
            sZ87,// 1 
            [sNBVender("Z97")]
            sZ97,// 2  
            /// <summary>
            /// Members before this one are numbered 0, 1 and 2 implicitly, so this explicit 3 keeps
            /// the existing sequence. Every later member follows on from it (sH87 = 4 and so on),
            /// so inserting a member above shifts all the later values.
            /// </summary>
            [sNBVender("H77")]
            sH77 = 3,
            [sNBVender("H87")]
            sH87,
            [sNBVender("H97")]
            sH97,
            [sNBVender("B75")]
            sB75,
            [sNBVender("B85")]
            sB85,
            [sNBVender("H81")]
            sH81,
            [sNBVender("A85")]
            sA85,
            [sNBVender("X99")]
            sX99,
            [sNBVender("Q87")]
            sQ87,
            [sNBVender("A88X")]
            sA88X,
            [sNBVender("A85X")]
            sA85X,
            [sNBVender("A78")]
            sA78,
            [sNBVender("A75")]
            sA75,
            [sNBVender("A68H")]
            sA68H,
            [sNBVender("A55")]
            sA55,
        }
        #endregion

        #region CustomAttribute - sNBVender
        /// <summary>
        /// Attribute that holds a display string for an sNBVenderItem member; read back through
        /// GetEnumDescription.
        /// </summary>
        public class sNBVender : System.Attribute
        {
            private string desc;
            public sNBVender(string desc)
            {
                this.desc = desc;
            }

            public string Description
            {
                get { return desc; }
            }

            /// <summary>
            /// Looks up the enum field named by enumObj.ToString(), so enumObj must be a defined
            /// member of an enum; a combined or undefined value has no field of that name and fi
            /// comes back null.
            /// </summary>
            public static string GetEnumDescription(object enumObj)
            {
                FieldInfo fi = enumObj.GetType().GetField(enumObj.ToString());
                object[] dattr = fi.GetCustomAttributes(false);
                // A member with no attributes yields an empty string rather than an exception.
                if (dattr.Length == 0)

                    return string.Empty;
                else
                {
                    // Only the first attribute is read. If another attribute type is declared
                    // first on the member, the cast gives null and the next line throws.
                    sNBVender attribute = dattr[0] as sNBVender;
                    return attribute.Description;
                }
            }
        }

        #endregion


        public enum OC_MODE { OC_COOLING = 0, OC_DEFAULT = 1, OC_CHINEMA = 2, OC_GAME = 3, OC_S3 = 4 };
        public enum GP_MODE { GP_DEFAULT = 0, GP_OPTIMIZED_SAVING = 1, GP_MAX_SAVING = 2 };
        public enum PHASE_CTL { INTEL_SVID_MODE = 0, APS_MODE = 1, DISABLE_MODE = 2 };
        /// <summary>
        /// Values run upward from TOP = 0 in declaration order, so a member's number depends on
        /// where it sits in the list. Reordering changes the value of every member after the move.
        /// </summary>
        public enum POS
        {   //Fan
            TOP = 0, BOTTOM,
            //OC Mode
            MAPDefault, MAPDown, MAPOver, MAPDisable,
            MAP_X, MAP_Y, LED_NUMBER, LED_X, LED_Y,
            LED_LINEUP,
            MOS_X, MOS_Y, MOS_BMP,
            ALL_LED_FOR_ONE_GPIO, LED_2_FOR_1_PHASE, RED_LED,
            NotAdjustable, NotSetValue
        }
        /// <summary>
        /// Values run upward from GPURatio = 0 in declaration order. The int passed to SystemInfor
        /// is taken as one of these positions, so adding members anywhere but the end renumbers
        /// every item after them.
        /// </summary>
        public enum SYSTEMINFOR
        {
            GPURatio = 0,
            GPUFrequency, GPUFrequencyMAX, InternalPllCPUVoltageOverride, RingRatio,
            Ratio, BaseClock,
            Vol1, Vol2, Vol3, Vol4, Vol5, Vol6, DDRVREF,
            RefVol1, RefVol2, RefVol3, RefVol4, RefVol5, RefVol6,
            RefVol7, RefVol8, RefVol9, RefVol10,
            Offset1, Offset2, Offset3, Offset4, Offset5, Offset6,

            CPUFanThreshold,
            IGDFrequency,
            NewShowVoltage,
            ShowHWVol1,
            ShowHWVol3,
            ShowHWPlus,
            ShowHWGPU,
            ShowHWSA,
            ShowHWNB,

            HMVol1, HMVol2, HMVol3, HMVol4, HMVol5, HMVol6, HMVol7,
            BVCoreToVCCIN,
            DisableFanControl, DisableFanControl1, DisableFanControl2,
            DisableFanControl3, DisableFanControl4, DisableFanControl5,
            CPUFan, CPUFan2, SysFan1, SysFan2, SysFan3, SysFan4, SysFan5,
            Phase1, Phase2, Phase3, Phase4, Phase5, Phase6, Phase7,
            // New Led
            LED1, LED2, LED3, LED4, LED5, LED6, LED7, LED8,
            PCISlot1, PCISlot2, PCISlot3, PCISlot4, PCISlot5, PCISlot6, PCISlot7, PCISlot8,
            BackView1, BackView2, BackView3, BackView4, BackView5, BackView6, BackView7, BackView8,
            MosFet1, MosFet2, MosFet3, MosFet4, MosFet5, MosFet6, MosFet7, MosFet8, MosFet9, MosFet10,
            CPUSocket, OCGenieOnBoard, SouthBridge,
            DDRSlot1, DDRSlot2, DDRSlot3, DDRSlot4,
            MultiBIOS, Power, Efficiency, GreenPowerGenie,
            //OC setting
            OCmode, GPmode, OverClockPage, OCGeniePage, UnlockCPUCorePage, BIOSProfilePage, GreenPowerPage, LEDPage,
            MosFetTemp, CPUTemp, SYSTemp, NBTemp, CPUCoreTemp, CPUCoreTempTjmax,
            EtherNetID, EtherNetID2,
            NBVender, NBChip, SBVender, SBChip, SUPERIOVender, SUPERIOChip,
            GreenPowerFSB,
            PWMSVID,
            DIMMNum,
            CPUVcoreOffset,
            NewLEDPage,
            NewFlag,
            NewBIOS,
            Record,
        }


        /// <summary>
        /// These start at 0x20 rather than 0, so the three cards are 0x20, 0x21 and 0x22, not 0 to
        /// 2.
        /// </summary>
        public enum POWERCARD
        {
            V1 = 0x20, V2 = 0x21, V3 = 0x22
        };
        /// <summary>
        /// Values run upward from 0 in this order. The members come in pairs of low and high limits
        /// for each rail, then temperature and fan entries.
        /// </summary>
        public enum WARNING_SET
        {
            DWON_33V_WARNING,
            UP_33V_WARNING,
            DWON_5V_WARNING,
            UP_5V_WARNING,
            DWON_12V_WARNING,
            UP_12V_WARNING,
            DWON_VCORE_WARNING,
            UP_VCORE_WARNING,
            C_CPUTEMP_WARNING,
            F_CPUTEMP_WARNING,
            C_SYSTEMP_WARNING,
            F_SYSTEMP_WARNING,
            CPUFAN_WARNING,
            SYSFAN1_WARNING,
            SYSFAN2_WARNING,
            SYSFAN3_WARNING,
            SYSFAN4_WARNING,
            SYSFAN5_WARNING
        };

        /// <summary>
        /// Values run upward from OC_Genie = 0, in this order, through BIOS_MODE = 5.
        /// </summary>
        public enum CMOSFUNC
        {
            OC_Genie = 0,
            CPU_Multiplier,
            GPU_Multiplier,
            INTERNAL_PLL_CPU_VOLTAGE_OVERRIDE,
            FULL_RESET,
            BIOS_MODE,
        }
        /// <summary>
        /// DRMOS1 starts at 17, so DRMOS1 to DRMOS8 cover 17 to 24. VTT1 is set to 25 explicitly,
        /// which is also the next value in sequence, and VTT2 is 26.
        /// </summary>
        public enum DRMOSTEMP
        {
            DRMOS1 = 17,
            DRMOS2,
            DRMOS3,
            DRMOS4,
            DRMOS5,
            DRMOS6,
            DRMOS7,
            DRMOS8,
            VTT1 = 25,
            VTT2
        }

        /// <summary>
        /// Each value list is paired with a ...ToSMBVal list. Entries are expected to line up by
        /// index, so the two lists in a pair should stay the same length and in the same order.
        /// </summary>
        public struct VOLT_TABLES
        {
            public List<int> GPURatio;
            public List<float> Multiplier;

            //x100000000
            public List<float> RingRatio;

            //x100000000
            public List<float> FSB;
            public List<string> PLLOverride;

            //x10000000
            public List<long> Vol1;
            public List<int> Vol1ToSMBVal;
            public List<long> Vol2;
            public List<int> Vol2ToSMBVal;
            public List<long> Vol3;
            public List<int> Vol3ToSMBVal;
            public List<long> Vol4;
            public List<int> Vol4ToSMBVal;
            public List<long> Vol5;
            public List<int> Vol5ToSMBVal;
            public List<long> Vol6;
            public List<int> Vol6ToSMBVal;

            //x10000000
            public List<long> DDRRef;
            public List<int> DDRRefToSMBVal;
            public List<long> DDRRef2;
            public List<int> DDRRef2ToSMBVal;
            public List<long> DDRRef3;
            public List<int> DDRRef3ToSMBVal;
            public List<long> DDRRef4;
            public List<int> DDRRef4ToSMBVal;
            public List<long> DDRRef5;
            public List<int> DDRRef5ToSMBVal;
            public List<long> DDRRef6;
            public List<int> DDRRef6ToSMBVal;
            public List<long> DDRRef7;
            public List<int> DDRRef7ToSMBVal;
            public List<long> DDRRef8;
            public List<int> DDRRef8ToSMBVal;
            public List<long> DDRRef9;
            public List<int> DDRRef9ToSMBVal;
            public List<long> DDRRef10;
            public List<int> DDRRef10ToSMBVal;

            //x10000000
            public List<long> VolOffset1;
            public List<int> VolOffset1ToSMBVal;
            public List<long> VolOffset2;
            public List<int> VolOffset2ToSMBVal;
            public List<long> VolOffset3;
            public List<int> VolOffset3ToSMBVal;
            public List<long> VolOffset4;
            public List<int> VolOffset4ToSMBVal;
            public List<long> VolOffset5;
            public List<int> VolOffset5ToSMBVal;
            public List<long> VolOffset6;
            public List<int> VolOffset6ToSMBVal;


            //x100000000
            public List<float> IGD;
            public List<int> IGDToSMBVal;

        };
        /// <summary>
        /// VOLT_TABLES is a struct, so the lists set up in the constructor live in this field.
        /// Copying vt into another variable copies the list references, not the lists themselves.
        /// </summary>
        public VOLT_TABLES vt = new VOLT_TABLES();
        public string m_CPU_ID = "";
        public string m_CPU_MARKET_NAME = "";
        public string m_CPUName = "";
        public Class.Class_PELRAVELCommService Class_PELRAVELCommService = null;
        public string sCPU = "";


        /// <summary>
        /// Every list in vt is created empty here, so subclasses can call Add without a null check.
        /// A board that adds nothing simply keeps empty tables.
        /// </summary>
        public Mainboard()
        {
            vt.GPURatio = new List<int>();
            vt.RingRatio = new List<float>();
            vt.Multiplier = new List<float>();
            vt.FSB = new List<float>();
            vt.PLLOverride = new List<string>();
            vt.Vol1 = new List<long>();
            vt.Vol1ToSMBVal = new List<int>();
            vt.Vol2 = new List<long>();
            vt.Vol2ToSMBVal = new List<int>();
            vt.Vol3 = new List<long>();
            vt.Vol3ToSMBVal = new List<int>();
            vt.Vol4 = new List<long>();
            vt.Vol4ToSMBVal = new List<int>();
            vt.Vol5 = new List<long>();
            vt.Vol5ToSMBVal = new List<int>();
            vt.Vol6 = new List<long>();
            vt.Vol6ToSMBVal = new List<int>();
            vt.DDRRef = new List<long>();
            vt.DDRRefToSMBVal = new List<int>();
            vt.DDRRef2 = new List<long>();
            vt.DDRRef2ToSMBVal = new List<int>();
            vt.DDRRef3 = new List<long>();
            vt.DDRRef3ToSMBVal = new List<int>();
            vt.DDRRef4 = new List<long>();
            vt.DDRRef4ToSMBVal = new List<int>();
            vt.DDRRef5 = new List<long>();
            vt.DDRRef5ToSMBVal = new List<int>();
            vt.DDRRef6 = new List<long>();
            vt.DDRRef6ToSMBVal = new List<int>();
            vt.DDRRef7 = new List<long>();
            vt.DDRRef7ToSMBVal = new List<int>();
            vt.DDRRef8 = new List<long>();
            vt.DDRRef8ToSMBVal = new List<int>();
            vt.DDRRef9 = new List<long>();
            vt.DDRRef9ToSMBVal = new List<int>();
            vt.DDRRef10 = new List<long>();
            vt.DDRRef10ToSMBVal = new List<int>();
            vt.VolOffset1 = new List<long>();
            vt.VolOffset1ToSMBVal = new List<int>();
            vt.VolOffset2 = new List<long>();
            vt.VolOffset2ToSMBVal = new List<int>();
            vt.VolOffset3 = new List<long>();
            vt.VolOffset3ToSMBVal = new List<int>();
            vt.VolOffset4 = new List<long>();
            vt.VolOffset4ToSMBVal = new List<int>();
            vt.VolOffset5 = new List<long>();
            vt.VolOffset5ToSMBVal = new List<int>();
            vt.VolOffset6 = new List<long>();
            vt.VolOffset6ToSMBVal = new List<int>();
            vt.IGD = new List<float>();
            vt.IGDToSMBVal = new List<int>();



        }
        /// <summary>
        /// This finalizer has an empty body.
        /// </summary>
        ~Mainboard()
        {
        }

        /// <summary>
        /// Everything below is a virtual default that subclasses override for a given board. Unless
        /// overridden, getters return 0, "0", "", false or null, and setters do nothing.
        /// </summary>
        public virtual string getPowerCardVoltValue(int pw)
        {
            return "0";
        }
        public virtual string getPowerCardAmpValue()
        {
            return "0";
        }
        public virtual string getPowerCardWattValue()
        {
            return "0";
        }
        public virtual string getPowerCardWattValue(int pw)
        {
            return "0";
        }

        /// <summary>
        /// The default returns null, not an empty list, so callers must check for null before using
        /// the result.
        /// </summary>
        public virtual List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> tTable = null;
            return tTable;
        }

        /// <summary>
        /// The default returns null, not an empty list.
        /// </summary>
        public virtual List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            List<double> tTable = null;
            return tTable;
        }

        public virtual double GetCurrentBaseClock()
        {
            return 0.0;
        }
        public virtual double GetCurrentFrequency()
        {
            return 0.0;
        }

        /// <summary>
        /// The default returns 0 and leaves TurboRatioLimit unchanged.
        /// </summary>
        public virtual UInt32 getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAtion = false)
        {
            return 0;
        }


        public virtual void getDefaultCPUTurboRatio(ref List<int> TurboRatioLimit)
        {

        }
        public virtual void getDefaultCPUTurboRatio(ref List<float> TurboRatioLimit)
        {

        }

        public virtual void getCPUCoreSetMutilper(int iCoreNo, ref List<int> CPUCorSetMutilper)
        {

        }

        /// <summary>
        /// The default returns null, not an empty list.
        /// </summary>
        public virtual List<int> getCoreTemperature()
        {
            List<int> ExcessCoreTsCbo = null;
            return ExcessCoreTsCbo;
        }



        public virtual int getCPUBIOSsetMutilper()
        {
            return 0;
        }
        public virtual float getCPUMutilper(bool bHWAction = false)
        {
            return 0;
        }

        public virtual float getRingMutilper(bool bHWAction = false)
        {
            return 0;
        }
        public virtual float getRingsetMutilper(bool bHWAction = false)
        {
            return 0;
        }
        public virtual float getCPUsetMutilper(bool bHWAction = false)
        {
            return 0;
        }
        public virtual float getGTSetMutilper(bool bHWAction = false)
        {
            return 0;
        }
        public virtual float getDefaultCPUMutilper()
        {
            return 0;
        }
        public virtual float getDefaultRingMutilper()
        {
            return 0;
        }
        public virtual float getDMailboxCPUMutilper()
        {
            return 0;
        }
        public virtual void getDCPUlimit(ref List<float> value)
        {
        }


        public virtual double getCPUClock(bool bHWAction = false)
        {
            return 0;
        }
        public virtual bool LockMAXCPURatio()
        {
            return false;
        }
        /// <summary>
        /// The default leaves CoreNo and ThreadNo at whatever the caller passed in.
        /// </summary>
        public virtual void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
        }
        public virtual int getCPUCoreFreq()
        {
            return 0;
        }
        /// <summary>
        /// The default returns false, meaning no clock was set.
        /// </summary>
        public virtual bool setCPUClock(double fsb, string blck = "")
        {
            return false;
        }
        public virtual void setCPUMutilper(float value, bool SetByBios = false)
        {
        }

        public virtual void setRingMutilper(float value)
        {
        }

        public virtual void setCoreCPUMutilper(List<float> ratio)
        {

        }


        public virtual void setDirectOC(bool bEnabled)
        {
        }

        public virtual void setCPUMutilperMailbox(float ratio)
        {
        }

        public virtual void setCPUlimit(List<int> CurrentCoreRatio)
        {

        }

        /// <summary>
        /// The default returns 0 and leaves pos1 unchanged.
        /// </summary>
        public virtual float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            return 0;
        }
        /// <summary>
        /// The default returns 0 and does not add anything to csItem.
        /// </summary>
        public virtual int getVolCount(int Vol, ref List<string> csItem)
        {
            return 0;
        }
        public virtual double getVolDefault(int Vol)
        {
            return 0;
        }
        public virtual void setVol(int Vol, int pos)
        {
        }
        public virtual int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }


        public virtual float getCPUSensorVolt(bool bHWAction = false)
        {
            return 0;
        }
        public virtual float get33SensorVolt(bool bHWAction = false)
        {
            return 0;
        }
        public virtual float get5SensorVolt(bool bHWAction = false)
        {
            return 0;
        }
        public virtual float get12SensorVolt(bool bHWAction = false)
        {
            return 0;
        }
        public virtual float getGPUSensorVolt(bool bHWAction = false)
        {
            return 0;
        }
        public virtual int getTemp(int Temp, bool bHWAction = false)
        {
            return 0;
        }

        public virtual int getCPUFan(bool bHWAction = false)
        {
            return 0;
        }
        public virtual int getCPUFan2(bool bHWAction = false)
        {
            return 0;
        }
        public virtual int getSYSFan1(bool bHWAction = false)
        {
            return 0;
        }
        public virtual int getSYSFan2(bool bHWAction = false)
        {
            return 0;
        }
        public virtual int getSYSFan3(bool bHWAction = false)
        {
            return 0;
        }
        public virtual int getSYSFan4(bool bHWAction = false)
        {
            return 0;
        }
        public virtual int getSYSFan5(bool bHWAction = false)
        {
            return 0;
        }

        /// <summary>
        /// The default writes nothing to any of the ref outputs, so they keep the caller's values.
        /// </summary>
        public virtual void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
        }
        /// <summary>
        /// This takes eight ref values where getFanTempControl takes four. The default writes none
        /// of them.
        /// </summary>
        public virtual void getFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, bool HW2 = false)
        {
        }
        public virtual void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
        }
        public virtual void getDefaultFanTempControl2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed, ref int LowTemp, ref int sLowTemp, ref int sHighTemp, ref int HighTemp, bool HW2 = false)
        {
        }
        public virtual void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
        }
        public virtual void setFanTempControl2(int FanControl, int MinSpeed, int sMinSpeed, int sMaxSpeed, int MaxSpeed, int LowTemp, int sLowTemp, int sHighTemp, int HighTemp, bool HW2 = false)
        {
        }

        public virtual bool GetFanMode(int Fan)
        {
            return false;
        }
        public virtual bool GetDefaultFanMode(int Fan)
        {
            return false;
        }
        public virtual void setAutoFan()
        {
        }
        public virtual void getAutoFan(int FanControl, ref int MinSpeed, ref int MaxSpeed)
        {
        }
        public virtual void getAutoFan2(int FanControl, ref int MinSpeed, ref int sMinSpeed, ref int sMaxSpeed, ref int MaxSpeed)
        {
        }
        /// <summary>
        /// The default returns false.
        /// </summary>
        public virtual bool setAutoFanEnd()
        {
            return false;
        }
        public virtual bool getPhaseLED(int LED, bool bHWAction = false)
        {
            return false;
        }
        public virtual void setPhaseLED(int LED, bool ON)
        {
        }
        public virtual void setFanControl(int Fan, int pos)
        {
        }
        /// <summary>
        /// The default returns 0 and leaves CPUFanSpeed unchanged.
        /// </summary>
        public virtual int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            return 0;
        }
        public virtual int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            return 0;
        }
        public virtual string FanControlPosToValue(int pos)
        {
            return "";
        }
        /// <summary>
        /// The default returns 0 and leaves sPhase unchanged.
        /// </summary>
        public virtual int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            return 0;
        }
        public virtual void setPhase(int Phase, int PhaseNum)
        {
        }


        public virtual string getPoutValue()
        {
            return "";
        }
        public virtual string getEfficiencyValue()
        {
            return "";
        }

        public virtual int getGPMode()
        {
            return 0;
        }
        public virtual void setGPMode(int _mode)
        {
        }
        public virtual void runGPMode()
        {
        }
        public virtual void setOCMode(int _mode)
        {
        }
        public virtual int getOCMode()
        {
            return 0;
        }

        public virtual void initFanLimit()
        {
        }
        public virtual int getFanLimit(int fanid)
        {
            return 0;
        }
        public virtual void setFanLimit(int fanid, int fanrpm)
        {
        }



        public virtual string getPowerSavingValue()
        {
            return "";
        }
        public virtual double getPowerCardValue(int pw)
        {
            return 0;
        }

        public virtual void openLatchVID()
        {
        }
        public virtual void closeLatchVID()
        {
        }

        public virtual bool checkCPUAutoPhase()
        {
            return false;
        }
        public virtual void checkDrMOSWork()
        {
        }
        public virtual long checkOVSwitch()
        {
            return 0;
        }

        public virtual long getVCoreVID()
        {
            return 0;
        }
        public virtual long getVCoreOffset()
        {
            return 0;
        }
        public virtual long getSVIDMaxVol()
        {
            return 0;
        }
        public virtual long getSVIDOffset()
        {
            return 0;
        }
        public virtual long getRingOffset()
        {
            return 0;
        }
        public virtual long getGTOffset()
        {
            return 0;
        }
        public virtual long getVolOffset(int Vol)
        {
            return 0;
        }



        public virtual double getIin(bool bHWAction = false)
        {
            return 0;
        }
        public virtual double getIout(bool bHWAction = false)
        {
            return 0;
        }
        public virtual double getVin(bool bHWAction = false)
        {
            return 0;
        }
        public virtual double getVout(bool bHWAction = false)
        {
            return 0;
        }
        public virtual double getPin(bool bHWAction = false)
        {
            return 0;
        }
        public virtual double getPout(bool bHWAction = false)
        {
            return 0;
        }
        public virtual double getEfficiency(bool bHWAction = false)
        {
            return 0;
        }
        public virtual long checkCPUOVSwitch()
        {
            return 0;
        }

        public virtual void buildPowerSavingTable()
        {
        }
        public virtual double getPowerSaving(bool bHWAction = false)
        {
            return 0;
        }

        public virtual bool HasOCGenieFunction()
        {
            return false;
        }

        public virtual void setMBID(int mbid, int mbver = 1)
        {
        }
        public virtual int getMBID()
        {
            return 0;
        }
        public virtual int getMBVER()
        {
            return 0;
        }

        public virtual double getTotalWatt()
        {
            return 0;
        }
        public virtual void addTotalWatt(double watt)
        {
        }
        public virtual double getTotalPWatt()
        {
            return 0;
        }
        public virtual void addTotalPWatt(double watt)
        {
        }


        public virtual void setCPUEIST(bool value)
        {
        }
        public virtual void setCPUCState(bool value)
        {
        }
        public virtual void setCPUTurboBoost(bool value)
        {
        }


        public virtual bool stintOCGenie()
        {
            return false;
        }
        public virtual bool checkOCGenie(bool bHWAction = false)
        {
            return false;
        }
        /// <summary>
        /// The default returns 0 and leaves sFunc unchanged.
        /// </summary>
        public virtual byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            return 0;
        }
        public virtual void setCMOSFunc(int FuncType, byte ValueToSet)
        {
        }


        public virtual bool IsStdVersion()
        {
            return false;
        }
        public virtual bool getIsStdVersion()
        {
            return false;
        }

        public virtual bool IsWarningLevel(int pos, int Vtype)
        {
            return false;
        }
        /// <summary>
        /// The default leaves minIndex and maxIndex unchanged.
        /// </summary>
        public virtual void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
        }
        /// <summary>
        /// The default returns an empty string for every info and index value.
        /// </summary>
        public virtual string SystemInfor(int info, int index = 0)
        {
            return "";
        }


        public virtual short SWSMIRead()
        {
            return 0;
        }
        public virtual void SWSMIWrite(byte Data, byte WriteTarget)
        {
        }

        /// <summary>
        /// The default leaves both csItem and bDIMM unchanged.
        /// </summary>
        public virtual void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
        }
        public virtual string GetTimingValue(int Timing, int Channel = 0)
        {
            return "";
        }

        /// <summary>
        /// The default returns a newly created, default-initialised DDRData whatever addr is
        /// passed.
        /// </summary>
        public virtual MyExtensions.DDRData GetDDRData(byte addr)
        {
            MyExtensions.DDRData ddr = new MyExtensions.DDRData();

            return ddr;
        }

        public virtual void SetTimingValue(int Timing, int Value, int Channel)
        {
        }
        public virtual void SetTimingValue(int Timing, string Value, int Channel)
        {
        }
        public virtual void SetChannel(int iChannel)
        {
        }


        /// <summary>
        /// The default returns 0 and leaves ratio unchanged.
        /// </summary>
        public virtual float GetDRAMFrequency(ref double ratio, double blck)
        {
            return 0;
        }
        public virtual void DelayLoading()
        {
        }

        /// <summary>
        /// The default returns an empty string and does not set HasItem, so it keeps the caller's
        /// value.
        /// </summary>
        public virtual string GetBIOS(string ItemName, ref bool HasItem)
        {
            return "";
        }
        public virtual string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)
        {
            return "";
        }
        /// <summary>
        /// The default returns an empty string and does not touch timing or HasItem.
        /// </summary>
        public virtual string GetBIOSC(ref List<string> timing, string ItemName, string Title, ref bool HasItem, string number = "", string Question = "")
        {
            return "";
        }
        /// <summary>
        /// The default returns false, meaning nothing was written.
        /// </summary>
        public virtual bool SetBIOS(string ItemName, string DataStr, string Write = "")
        {
            return false;
        }
        public virtual bool SetBIOSB(string ItemName, string DataStr, string BeforeName, string Write = "")
        {
            return false;
        }
        public virtual void SetBIOSC(string ItemName, string DataStr, string Title, string number = "", string Write = "")
        {
        }
        public virtual void SetFM2GPU(string ItemName, string DataStr, string Title)
        {

        }
        public virtual void WriteBIOS()
        {
        }
        public virtual bool SCEWinSetValue()
        {
            return false;
        }


        /// <summary>
        /// The default returns an empty string for any board name passed in.
        /// </summary>
        public virtual string getNBVender(string MB)
        {
            return "";
        }



    };
}
