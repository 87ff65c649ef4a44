/*
 * Defines the shared vocabulary of the mainboard class: enums for chipset labels, mode codes,
 * positions, card ids and sensor indices, plus an attribute that attaches display text to enum
 * items. It also declares many virtual hooks that by default return a neutral value (0, "0", "" or
 * false) or do nothing. A board subclass overrides only what its hardware supports, and any other
 * call falls back to these defaults. Two of the hooks forward to longer overloads rather than
 * returning a value.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using CommandCenter.Class;
using ExtensionMethods;
using System.Reflection;
using Microsoft.Win32;

namespace CommandCenter.MB
{
    public partial class Mainboard
    {
        #region sNBVender Enum
        /// <summary>
        /// Values run implicitly from 0: sZ77=0, sZ87=1, sZ97=2. sH77 is pinned to 3, which matches
        /// the implicit count, and the run continues sH87=4 through sA55=17, then Total=18.
        /// Inserting an item shifts every later value.
        /// </summary>
        public enum sNBVenderItem
        {


            /// <summary>
            /// GetEnumDescription reads this text back, so sZ77 yields "Z77".
            /// </summary>
            [sNBVender("Z77")]
            sZ77,// 0   
            [sNBVender("Z87")]
            sZ87,// 1 
            [sNBVender("Z97")]
            sZ97,// 2  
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
            // item names the board files use
            Total,
            /// <summary>
            /// Z68MA (19), to_H65M (20) and END (21) carry no attribute, so GetEnumDescription
            /// returns an empty string for them, as it does for Total.
            /// </summary>
            Z68MA,
            to_H65M,
            END
        }
        #endregion

        #region CustomAttribute - sNBVender
        /// <summary>
        /// Holds one fixed string given at construction; it is read through Description and never
        /// changed.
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
            /// Finds the enum field by the name ToString produces, then reads that field's
            /// attributes without inheritance. With no attributes it returns an empty string;
            /// otherwise it returns the first attribute's Description. For example,
            /// sNBVenderItem.sA88X finds field "sA88X" and returns "A88X". The value must equal a
            /// declared member, because the lookup goes by name.
            /// </summary>
            public static string GetEnumDescription(object enumObj)
            {
                FieldInfo fi = enumObj.GetType().GetField(enumObj.ToString());
                object[] dattr = fi.GetCustomAttributes(false);
                if (dattr.Length == 0)

                    return string.Empty;
                else
                {
                    sNBVender attribute = dattr[0] as sNBVender;
                    return attribute.Description;
                }
            }
        }

        #endregion


        /// <summary>
        /// OC_MODE is explicitly 0..4. In GP_MODE, the items after GP_MAX_SAVING=2 continue
        /// implicitly: NORMAL=3, COOL_N_QUIET=4, EXTREME_PERFORMANCE=5, GP_Normal=6 and so on up to
        /// GP_DOWN=10.
        /// </summary>
        public enum OC_MODE { OC_COOLING = 0, OC_DEFAULT = 1, OC_CHINEMA = 2, OC_GAME = 3, OC_S3 = 4 };
        public enum GP_MODE { GP_DEFAULT = 0, GP_OPTIMIZED_SAVING = 1, GP_MAX_SAVING = 2, NORMAL, COOL_N_QUIET, EXTREME_PERFORMANCE, GP_Normal, GP_Mute, GP_Low, GP_UP, GP_DOWN };
        public enum PHASE_CTL { INTEL_SVID_MODE = 0, APS_MODE = 1, DISABLE_MODE = 2 };
        /// <summary>
        /// All values are implicit: TOP=0, BOTTOM=1, MAPDefault=2 … MAP_X=6, LED_NUMBER=8,
        /// MOS_X=12, RED_LED=17, NotAdjustable=18, NotSetValue=19. Reordering or inserting items
        /// changes every later number.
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


        public enum POWERCARD
        {
            /// <summary>
            /// Explicit hex values 32, 33 and 34.
            /// </summary>
            V1 = 0x20, V2 = 0x21, V3 = 0x22
        };
        public enum DRMOSTEMP
        {
            /// <summary>
            /// DRMOS1..DRMOS8 take 17..24. VTT1 is set to 25, the same value the implicit run would
            /// give, and VTT2 is 26.
            /// </summary>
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
        /// Power-card readings default to the text "0", while getPoutValue and the other text
        /// readings below default to an empty string.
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
        /// The default leaves the caller's list exactly as passed.
        /// </summary>
        public virtual void getDCPUlimit(ref List<float> value)
        {
        }
        /// <summary>
        /// The default assigns neither ref argument, so the caller's starting values come back
        /// unchanged.
        /// </summary>
        public virtual void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
        }
        public virtual void setCPUMutilper(float value, bool SetByBios = false)
        {
            // Boards that override the three-argument form get the call there.
            setCPUMutilper(value, SetByBios, false);
        }


        public virtual void setDirectOC(bool bEnabled)
        {
        }

        public virtual void setCPUlimit(List<int> CurrentCoreRatio)
        {

        }
        /// <summary>
        /// Index 0 is returned for every Type and result unless a board overrides this.
        /// </summary>
        public virtual int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }
        public virtual float getGPUSensorVolt(bool bHWAction = false)
        {
            return 0;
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
        /// The default returns 0 and leaves sPhase as the caller passed it.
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

        /// <summary>
        /// The default 0 corresponds to GP_DEFAULT in GP_MODE.
        /// </summary>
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
        /// <summary>
        /// The default 0 corresponds to OC_COOLING, not OC_DEFAULT (1).
        /// </summary>
        public virtual int getOCMode()
        {
            return 0;
        }

        /// <summary>
        /// Without an override no limits are set, getFanLimit reports 0 for every fan, and
        /// setFanLimit stores nothing.
        /// </summary>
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
        /// <summary>
        /// Numeric counterpart of the string power-card readings; it defaults to 0.
        /// </summary>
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



        /// <summary>
        /// The electrical readings below return 0 whether or not bHWAction is set, because the flag
        /// is only used by boards that override them.
        /// </summary>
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

        /// <summary>
        /// The add methods discard their argument and the get methods return 0, so totals never
        /// accumulate unless a board overrides both.
        /// </summary>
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


        /// <summary>
        /// CPU feature switches and CMOS writes are no-ops by default.
        /// </summary>
        public virtual void setCPUEIST(bool value)
        {
        }
        public virtual void setCPUCState(bool value)
        {
        }
        public virtual void setCPUTurboBoost(bool value)
        {
        }
        public virtual void setCMOSFunc(int FuncType, byte ValueToSet)
        {
        }


        /// <summary>
        /// Both standard-version checks report false by default.
        /// </summary>
        public virtual bool IsStdVersion()
        {
            return false;
        }
        public virtual bool getIsStdVersion()
        {
            return false;
        }


        /// <summary>
        /// The default read yields 0, and the write sends nothing.
        /// </summary>
        public virtual short SWSMIRead()
        {
            return 0;
        }
        public virtual void SWSMIWrite(byte Data, byte WriteTarget)
        {
        }
        /// <summary>
        /// timing and HasItem are passed on by ref, so changes made by the longer overload reach
        /// the caller.
        /// </summary>
        public virtual string GetBIOSC(ref List<string> timing, string ItemName, string Title, ref bool HasItem, string number = "", string Question = "")
        {
            // Boards that override the form with Select get the call there.
            return GetBIOSC(ref timing, ItemName, Title, ref HasItem, number, Question, 1);
        }
        public virtual void SetBIOSC(string ItemName, string DataStr, string Title, string number = "", string Write = "")
        {
        }


        /// <summary>
        /// The default returns an empty string for any board name.
        /// </summary>
        public virtual string getNBVender(string MB)
        {
            return "";
        }



    };
}
