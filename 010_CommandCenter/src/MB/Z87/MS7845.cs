/*
 * Board-specific Mainboard implementation that reads and sets CPU ratios, clocks, voltages,
 * temperatures, fan curves, power phases and CMOS option bits. It does this through communication,
 * Super I/O, SMB, clock, CPU, BIOS-data and DDR service objects that the constructor creates. The
 * constructor also builds the inherited vt lookup tables in parallel. After that, voltages pass
 * between callers and hardware as table positions: getVolCount lists the choices, getVol reads
 * hardware and snaps the reading to a position, setVol writes a position back, and getVolDefault
 * and getWarningLevel give reference positions. Most getters take bHWAction: true reads hardware
 * and caches the result in a field, false returns the cache. SystemInfor labels also act as
 * feature switches, because an empty label makes most members skip that item's hardware access.
 */
using System;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;

using CommandCenter.Class;
using CommandCenter.UPI;
using CommandCenter.CPU;
using CommandCenter.DDR.Timing;

namespace CommandCenter.MB.Z87
{
    /// <summary>
    /// Relies on two inherited members that are not declared here: the communication service field
    /// assigned in the constructor, and vt, whose lists every voltage, ratio and clock method
    /// indexes by position.
    /// </summary>
    class MS7845 : Mainboard
    {
        private const int VOLTAGE = 0;
        private const int OVERVOTAGE = 20000;

        /// <summary>
        /// 電壓單位，由CPU-Z查得, 7751 此數值為100000
        /// </summary>
        private const int VOLT_UNIT = 100000;

        /// <summary>
        /// 電壓步進值，由Serial Bus Monitor得一BIT代表800uV = 0.8mV , 7751 此數值為8 
        /// </summary>
        private const int VOLT_STEP = 8;

        /// <summary>
        /// Service objects created once in the constructor and shared by every member; no other
        /// member in this class assigns them again.
        /// </summary>
        private Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        private Class_MSISMBService Class_MSISMBService = null;
        private Class_PELRAVELClockService Class_PELRAVELClockService = null;
        private Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private Class_MSICPUService Class_MSICPUService = null;
        private Class_MSIDDRService Class_MSIDDRService = null;

        /// <summary>
        /// Memory timing helper. DelayLoading asks it to build its timing ranges after
        /// construction, and the timing getters and setters below forward to it.
        /// </summary>
        private DDRTIMING ddrtiming = null;
        /// <summary>
        /// Fills the GPU ratio, ring ratio, CPU ratio and FSB tables in vt. buildTable calls it, so
        /// it is assigned before the parallel table build starts.
        /// </summary>
        private CommandCenter.CPU.CPU CPU = null;
        /// <summary>
        /// Phase helper. checkCPUAutoPhase and setPhase1 pass it the CPU_PHASE address together
        /// with the apsconfig bytes.
        /// </summary>
        private uP1618 uP1618 = null;

        /// <summary>
        /// Last values that getVol read with bHWAction true, in 1/100000 V after snapping to a
        /// table entry. Calls with bHWAction false return these unchanged.
        /// </summary>
        private long m_Vol1 = 0; //SVID Voltage
        private long m_Vol2 = 0; //Vcore
        private long m_Vol3 = 0; //Ring Voltage
        private long m_Vol4 = 0; // PCH 1.05 Voltage
        private long m_Vol5 = 0; // PCH 1.5 Voltage
        private long m_Vol6 = 0; // Voltage DRAM

        /// <summary>
        /// Cached reference and GT results from getVol for HW_ROYAL_7 to HW_ROYAL_12. They use the
        /// same units and the same exact-lookup or snapping rules as m_Vol1 to m_Vol6.
        /// </summary>
        private long m_RefVol1 = 0;
        private long m_RefVol2 = 0;
        private long m_RefVol3 = 0;
        private long m_RefVol4 = 0;
        private long m_RefVol5 = 0;
        private long m_RefVol6 = 0;

        /// <summary>
        /// Cached offset readings from getVolOffset, one per OVCLK_ROYAL item, each in 1/100000 V,
        /// so 0.05 V is stored as 5000.
        /// </summary>
        private long m_VolOffset1 = 0;
        private long m_VolOffset2 = 0;
        private long m_VolOffset3 = 0;
        private long m_VolOffset4 = 0;
        private long m_VolOffset5 = 0;
        private long m_VolOffset6 = 0;

        /// <summary>
        /// GPU frequency from getVol. It is stored multiplied by VOLT_UNIT, so the division shared
        /// by every branch of getVol cancels it out.
        /// </summary>
        private float m_GPUFrequency = 0;

        /// <summary>
        /// Raw Super I/O readings for the HW_VOLTAGE_BAR items, some already doubled. getVol
        /// multiplies them by 100 and divides by VOLT_UNIT, so in effect they are divided by 1000.
        /// </summary>
        private float m_HWVol1 = 0;
        private float m_HWVol2 = 0;
        private float m_HWVol3 = 0;
        private float m_HWVol4 = 0;
        private float m_HWVol5 = 0;
        private float m_HWVol6 = 0;
        private float m_HWVol7 = 0;

        /// <summary>
        /// Cached LED states; getPhaseLED returns the inverse of each one.
        /// </summary>
        private bool m_Led1 = false, m_Led2 = false, m_Led3 = false, m_Led4 = false,
                     m_Led5 = false, m_Led6 = false, m_Led7 = false;

        /// <summary>
        /// Sensor voltages in volts, cached by the get*SensorVolt methods after their scaling.
        /// </summary>
        private float m_CPUSensorVolt = 0;
        private float m_33SensorVolt = 0;
        private float m_5SensorVolt = 0;
        private float m_12SensorVolt = 0;
        private float m_GPUSensorVolt = 0;
        /// <summary>
        /// Ratio caches shared by pairs of getters. m_CPUMutilper serves getCPUMutilper and
        /// getCPUsetMutilper, and m_RingMutilper serves getRingMutilper and getRingsetMutilper.
        /// Whichever getter read hardware last decides what both of its pair return.
        /// </summary>
        private float m_GTMutilper = 0;
        private float m_RingMutilper = 0;
        private float m_CPUMutilper = 0;

        private int m_OCGenie = 0;
        /// <summary>
        /// Set by getCPUCoreAndThreadNumber and passed to the CPU service by the per-core methods.
        /// It stays 0 until that method has run once, so those methods depend on the call order.
        /// </summary>
        private int m_CoreNo = 0;
        private int m_ThreadNo = 0;

        /// <summary>
        /// Cached temperatures. getTemp refreshes the CPU and system values only when bHWAction is
        /// true and the item has a label.
        /// </summary>
        private int m_CPUTemp = 0;
        private int m_SYSTemp = 0;
        private int m_NBTemp = 0;
        private int m_MOSTemp1 = 0, m_MOSTemp2 = 0, m_MOSTemp3 = 0, m_MOSTemp4 = 0,
                   m_MOSTemp5 = 0, m_MOSTemp6 = 0, m_MOSTemp7 = 0, m_MOSTemp8 = 0,
                   m_MOSTemp9 = 0, m_MOSTemp10 = 0;

        /// <summary>
        /// Cached fan speeds. getCPUFan through getSYSFan3 keep the previous value when a reading
        /// is at or above 0xFFFF/3.75, which is 17476.
        /// </summary>
        private int m_CPUFan = 0, m_CPUFan2 = 0, m_SYSFan1 = 0, m_SYSFan2 = 0, m_SYSFan3 = 0, m_SYSFan4 = 0, m_SYSFan5 = 0;

        /// <summary>
        /// HW Iin数值
        /// </summary>
        private double m_Iin = 0, m_Iout = 0, m_Vin = 0, m_Vout = 0;
        /// <summary>
        /// HW phase数值
        /// </summary>
        private int m_Phase1 = 0, m_Phase2 = 0, m_Phase3 = 0, m_Phase4 = 0, m_Phase5 = 0, m_Phase6 = 0;

        /// <summary>
        /// Result of the HW_SVID_SUPPORT branch of getPhase, returned when that branch does not
        /// refresh it.
        /// </summary>
        private int m_svid = 0;
        /// <summary>
        /// Display lists filled by buildTable and copied to callers by getVolCount. The csFanCtl
        /// order matches the pos values setFanControl accepts: 0 is 100, 1 is 75, 2 is 50, 3 is 25.
        /// </summary>
        private List<string> csFanThreshold = new List<string>();
        private List<string> csFanCtl = new List<string>();  
        private List<string> csPhase1 = new List<string>();
        private List<string> csPhase2To6 = new List<string>();
        private List<string> csRatio = new List<string>();
        /// <summary>
        /// Byte lists filled in the constructor by buildPhaseLimit and buildPhaseConfig. apsconfig
        /// goes to the phase helper as it is, so its element order is part of that call's contract.
        /// </summary>
        private List<byte> apslimit = new List<byte>();
        private List<byte> apsconfig = new List<byte>();

        /// <summary>
        /// Per-fan rpm limits. The list is empty until initFanLimit runs, so getFanLimit and
        /// setFanLimit throw ArgumentOutOfRangeException before then.
        /// </summary>
        private List<int> FanLimit = new List<int>();

        /// <summary>
        /// Filled once in the constructor by the Super I/O service; the default-fan methods read
        /// slots 0 to 49. Each fan has a nine-slot block (mode +0, min duty +1, max duty +4, low
        /// temp +6, high temp +8), with CPU fan 2 at 0, CPU fan 1 at 9, system fan 2 at 18, system
        /// fan 1 at 27 and system fan 3 at 36. Fan-control defaults sit at 45 to 49.
        /// </summary>
        private List<int> DefaultValue = new List<int>();
        /// <summary>
        /// Scratch list that GetCurrentCoreRatio and GetCurrentCoreFrequency clear and refill from
        /// hardware when the clock service has no per-core data.
        /// </summary>
        private List<int> TurboRatio = new List<int>();
        /// <summary>
        /// Passed by reference to the BIOS data service by GetBIOS and GetBIOSB, so both work on
        /// the same list held by this instance across calls.
        /// </summary>
        private List<string> slTemp = new List<string>();

        /// <summary>
        /// Stored by setMBID and returned unchanged by getMBID and getMBVER; MBVER becomes 1 when
        /// setMBID omits the second argument.
        /// </summary>
        private int MBID = 0;
        private int MBVER = 0;

        /// <summary>
        /// 主板型號
        /// </summary>
        string sMB = "";

        /// <summary>
        /// Busy flag raised by setFanControl and setFanTempControl while they write registers.
        /// During that time the rpm getters skip hardware reads, and getFanControl and
        /// getFanTempControl poll every 50 ms until it clears.
        /// </summary>
        bool bsetFanControl = false;

        /// <summary>
        /// Mode chosen by setGPMode; runGPMode reads it to choose the phase settings and the VTT
        /// position to write.
        /// </summary>
        private int GPMode = 0;

        private int OCMode = 0;

        /// <summary>
        /// vttVol holds the SYSTEMINFOR item whose label contains VTT, and vtt holds that item's
        /// table position as read at construction. -1 in either means none was found, and runGPMode
        /// then skips its voltage step.
        /// </summary>
        private int vtt = -1, vttVol = -1;

        /// <summary>
        /// The sMB argument is only stored. The services must exist before CPU, ddrtiming and the
        /// phase helper, which receive them as arguments, and CPU must exist before buildTable
        /// runs.
        /// </summary>
        public MS7845(string _sMB)
        {
            sMB = _sMB;
         
            // Inherited communication service. The values 0x5C and 0x5A passed here equal
            // HW_MONITOR2 and HW_MONITOR3 in DEVICE_SLAVE_ADDRESS.
            Class_PELRAVELCommService = new Class_PELRAVELCommService("INTEL", "Z87", 0, 0, 1, 0, 0, 0x5C, 0x5A, 0x04);

            Class_PELRAVELSuperIOService = new Class_PELRAVELSuperIOService();
            Class_MSISMBService = new Class_MSISMBService();
            Class_PELRAVELClockService = new Class_PELRAVELClockService("ICCPROXY_9", "");
            Class_MSICPUService = new Class_MSICPUService();
            Class_MSIBIOSDataService = new Class_MSIBIOSDataService();
            Class_MSIDDRService = new Class_MSIDDRService();

            // Receives the communication and CPU services; buildTable later calls it to fill the
            // GPU, ring, CPU ratio and FSB tables.
            CPU = new CommandCenter.CPU.Intel.HaswellCPU.HaswellCPU(Class_PELRAVELCommService, Class_MSICPUService);
            // Receives the hardware ID string that SystemInfor returns for MAINBOARD_HARDWAREID,
            // alongside four services and the fixed arguments 4 and false.
            ddrtiming = new DDRTIMING(Class_PELRAVELCommService, Class_MSISMBService, Class_PELRAVELSuperIOService, Class_MSIBIOSDataService, SystemInfor((int)SYSTEMINFOR.MAINBOARD_HARDWAREID), 4, false);
            uP1618 = new uP1618(Class_MSISMBService, Class_PELRAVELSuperIOService);


            //創建資料表，藉由MultiThread進行加速
            Parallel.For(0, (int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_2, (int i) =>
            {
                // Parallel.For covers every SYSTEMINFOR value from 0 up to, but not including,
                // HW_NEVER_TOUCH_2. It returns only after every iteration has finished, so the VTT
                // scan below sees complete tables. Iterations run on pool threads in no fixed
                // order, so no buildTable case may depend on a table built by another case.
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((Mainboard.SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });

            /*****抓取VTT電壓項目*****/
            for (int i = (int)Mainboard.SYSTEMINFOR.HW_ROYAL_0; i <= (int)Mainboard.SYSTEMINFOR.HW_ROYAL_5; i++)
            {
                // The label match ignores case. When several labels in the HW_ROYAL_0 to
                // HW_ROYAL_5 range contain VTT, the last match overwrites vtt and vttVol.
                if (SystemInfor(i).ToUpper().IndexOf("VTT") > -1)
                {
                    // getVol reads hardware and writes the position into vtt through its ref
                    // parameter. For the SMB-backed items it can write -1 when the read byte is
                    // absent from the lookup table.
                    getVol(i, ref vtt, true);
                    vttVol = i;
                }
            }

            //創建Better/HotWare Phase相關資料
            buildPhaseLimit();
            // Both helpers append to lists that start empty at field initialisation. Each list
            // holds exactly its fixed bytes because the constructor calls the helpers once.
            buildPhaseConfig();
            //獲取系統風扇預設值
            Class_PELRAVELSuperIOService.hw_getnDefaultValue(ref DefaultValue);
           
        }

        /// <summary>
        /// Builds the memory timing ranges outside the constructor; GetTimingRange for items 0 and
        /// 0x51 reads from that same helper.
        /// </summary>
        public override void DelayLoading()
        {
            ddrtiming.BuildTimingRange();
        }

        public override void setMBID(int mbid, int mbver = 1)
        {
            MBID = mbid;
            MBVER = mbver;
        }

        public override int getMBID()
        {
            return MBID;
        }

        public override int getMBVER()
        {
            return MBVER;
        }

        /// <summary>
        /// 創建各項值Phase Control相關資訊
        /// </summary>
        private void buildPhaseLimit()
        {
            // Appends five fixed bytes in this order; a repeated call would append another five
            // rather than replace them.
            apslimit.Add(0x4F);
            apslimit.Add(0x38);
            apslimit.Add(0x1F);
            apslimit.Add(0x08);
            apslimit.Add(0x04);
        }

        /// <summary>
        /// 創建各項值Phase Control相關資訊
        /// </summary>
        private void buildPhaseConfig()
        {
            // Position order is fixed, since the phase helper receives this list as it is.
            apsconfig.Add(0x45); //Auto
            apsconfig.Add(0x23); //Disable
            apsconfig.Add(0x01); //Enable
        }

        /// <summary>
        /// 創建Fan Limit
        /// </summary>
        public override void initFanLimit()
        {
            // Five entries, indices 0 to 4, each starting at 1000 rpm. A second call appends five
            // more instead of resetting the list.
            FanLimit.Add(1000);//Fan 1
            FanLimit.Add(1000);//Fan 2
            FanLimit.Add(1000);//Fan 3
            FanLimit.Add(1000);//Fan 4
            FanLimit.Add(1000);//Fan 5
        }

        public override int getFanLimit(int fanid)
        {
            // fanid is a zero-based list index, not a SYSTEMINFOR value. Values outside the filled
            // range throw.
            return FanLimit[fanid]; 
        }

        public override void setFanLimit(int fanid, int fanrpm)
        {
            // Replaces the limit in place; this method never changes the list size.
            FanLimit[fanid] = fanrpm;
        }

        /// <summary>
        /// 獲取Timing項目對應範圍
        /// </summary>
        /// <param name="Timing"></param>
        /// <param name="csItem"></param>
        /// <param name="bDIMM"></param>
        public override void GetTimingRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            // Items 0 and 0x51 come from the timing helper, whose ranges DelayLoading builds;
            // every other item is answered by the DDR service. Both fill the caller's lists by
            // reference.
            if (Timing == 0x51 || Timing == 0)
                ddrtiming.GetRange(Timing, ref csItem, ref bDIMM);
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }

        /// <summary>
        /// 取得Timing項目數值
        /// </summary>
        /// <param name="Timing"></param>
        /// <param name="Channel"></param>
        /// <returns></returns>
        public override string GetTimingValue(int Timing, int Channel = 0)
        {
            string value = "";
            // Channel defaults to 0; the helper's value is converted to text with ToString before
            // it is returned.
            value = ddrtiming.getHaswellTimingValue(Timing, Channel).ToString();
            return value;
        }

        public override void SetChannel(int iChannel)
        {
            // The channel set here is held by the timing helper, independent of the explicit
            // Channel argument that GetTimingValue and SetTimingValue take.
            ddrtiming.setchannel(iChannel);
        }
        /// <summary>
        /// 設定Timing項目數值
        /// </summary>
        /// <param name="Timing"></param>
        /// <param name="value"></param>
        /// <param name="Channel"></param>
        public override void SetTimingValue(int Timing, string value, int Channel = 0)
        {
            ddrtiming.setHaswellTimingValue(Timing, value, Channel);
        }

        public override ExtensionMethods.MyExtensions.DDRData GetDDRData(byte addr)
        {
            return ddrtiming.GetDDRData(addr);
        }

        /// <summary>
        /// 取得目前DRAM的時脈
        /// </summary>
        /// <returns></returns>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int X = 0;
            // Reads the value at memory address 0xFED15E00. Bits 0 to 3 are the ratio handed back
            // through ratio, and bit 4 picks the formula.
            X = Class_PELRAVELCommService.readMemory(0xFED15E00);
            // Isolates bit 4 as 0 or 1 before the low nibble is masked off.
            int apextome = ((X & 0x10) >> 4);
            X = X & 0x0F;
            ratio = X;
            // Bit 4 clear gives (ratio*2*13333+5)*blck/10000: ratio 8 with blck 100 gives
            // 213333*100/10000 = 2133.33, truncated to 2133. Bit 4 set gives ratio*2*blck: 8 at
            // 100 gives 1600.
            if (apextome == 0)
                X = (int)Convert.ToDouble((X * 2 * 13333 + 5) * blck / 10000);
            else
                X = (int)Convert.ToDouble(X * 2 * 10000 * blck / 10000);
            // The result is a truncated integer, although the return type is float.
            return X;
        }

        /// <summary>
        /// 計算CPU頻率
        /// </summary>
        public override int getCPUCoreFreq()
        {
            // Both factors are truncated before they are multiplied. A 99.8 clock with ratio 39
            // gives 99*39 = 3861, not the 3892 the unrounded values would give.
            int Freq = (int)getCPUClock() * (int)getCPUMutilper();
            return Freq;
        }

        /// <summary>
        /// 取得目前CPU Ratio
        /// </summary>
        /// <returns></returns>
        public override float getCPUMutilper(bool bHWAction = false)
        {
            // With bHWAction false this returns whatever the last hardware read stored, including
            // a read made by getCPUsetMutilper, which shares m_CPUMutilper.
            if (bHWAction)
            {
                m_CPUMutilper = Class_MSICPUService.getCPUMutilper();
            }
            return m_CPUMutilper;
         }

        /// <summary>
        /// 設定Ring Ratio
        /// </summary>
        /// <returns></returns>
        public override float getRingsetMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                // Shares m_RingMutilper with getRingMutilper; the last hardware read by either
                // method decides what both return afterwards.
                m_RingMutilper = Class_MSICPUService.GetRingsetMutilper();
            }
            return m_RingMutilper;
        }
        /// <summary>
        /// 同步Ring Ratio
        /// </summary>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override float getRingMutilper(bool bHWAction = false)
        {
            if (bHWAction)
            {
                // Reads the ring ratio through a different CPU service call and overwrites the
                // value that getRingsetMutilper cached.
                m_RingMutilper = Class_MSICPUService.getRingMutilper();
            }
            return m_RingMutilper;
        }

        /// <summary>
        /// 設定GT Ratio
        /// </summary>
        /// <returns></returns>
        public override float getGTSetMutilper(bool bHWAction = false)
        {

            if (bHWAction)
            {
                // Register 0x150 is written with the command word first and then read back. The
                // value kept is therefore the register state after the request, so the write must
                // precede the read.
                uint MSR = 0, X;
                Class_PELRAVELCommService.writeMSR(0x150, 0x0, 0x80000110);
                X = Class_PELRAVELCommService.readMSR(0x150, ref MSR);
                // Only bits 0 to 7 are kept: a read of 0x00002A23 yields 0x23, which is 35.
                m_GTMutilper = (X & 0xFF);
            }
            return m_GTMutilper;
                
        }

        #region 獲取預設值與Mailbox資料
        /// <summary>
        /// 取得CPU預設頻率
        /// </summary>
        /// <returns></returns>
        public override float getDefaultCPUMutilper()
        {
            float value = 0f;
              // value starts at 0 and is filled by the CPU service under the key
              // GetCPUsetMutilper.
              Class_MSICPUService.GetDefaultValue("GetCPUsetMutilper" , ref value);

            return value;
        }
        /// <summary>
        /// 取得Ring預設頻率
        /// </summary>
        /// <returns></returns> 
        public override float getDefaultRingMutilper()
        {
            float value = 0f;
            // Same pattern as the CPU default, under the key GetRingsetMutilper.
            Class_MSICPUService.GetDefaultValue("GetRingsetMutilper", ref value);

            return value;
        }

        /// <summary>
        /// 取得所有Core Ratio設定
        /// </summary>
        /// <returns></returns> 
        public override float getCPUsetMutilper(bool bHWAction = false)
        {

            if (bHWAction)
            {
               // Shares m_CPUMutilper with getCPUMutilper, so a later hardware read by either
               // replaces this value.
               m_CPUMutilper = Class_MSICPUService.GetCPUsetMutilper();
            }
            return m_CPUMutilper;
        }

        /// <summary>
        /// 取得Mailbox的Ratio設定
        /// </summary>
        /// <returns></returns>
        public override float getDMailboxCPUMutilper()
        {
            float value = 0f;
            // Mailbox ratio fetched through the same key-based service call as the defaults.
            Class_MSICPUService.GetDefaultValue("MailBoxData_CPURatio", ref value);

            return value;
        }

        /// <summary>
        /// 取得 CPU的Ratio 設定 數值
        /// </summary>
        /// <returns></returns>
        public override void getDCPUlimit(ref List<float> value)
        {
            float temp = 0f;
            int CoreNo = 0;
            int ThreadNo = 0;

            // Refreshes the core count, which also updates m_CoreNo for the other per-core
            // methods.
            getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
           

            // Appends one entry per core to the caller's list without clearing it first. Keys are
            // 1-based, so core 0 reads Core1Raiolimit, and temp is reused between iterations.
            for (int i = 0; i < CoreNo; i++)
            {
                Class_MSICPUService.GetDefaultValue(string.Format("Core{0}Raiolimit", i + 1), ref temp);
                value.Add(temp);
            }
        }

        /// <summary>
        /// 取得目前CPU核心和執行緒數量
        /// </summary>
        /// <param name="CoreNo"></param>
        /// <param name="ThreadNo"></param>
        public override void getCPUCoreAndThreadNumber(ref int CoreNo, ref int ThreadNo, bool bHWAction = false)
        {
            // Besides returning the counts, this caches them. Methods that pass m_CoreNo to the
            // CPU service see 0 until this has run. bHWAction is not consulted, so the CPU service
            // is called every time.
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
            m_CoreNo = CoreNo;
            m_ThreadNo = ThreadNo;
        }

        /// <summary>
        /// 取得目前CPU各核心溫度
        /// </summary>
        /// <returns></returns>
        
        public override List<int> getCoreTemperature()
        {
            // Uses the cached m_CoreNo, so the core count comes from the last
            // getCPUCoreAndThreadNumber call.
            return Class_MSICPUService.getCoreTemperature(m_CoreNo);
        }

        /// <summary>
        /// 取得CPU最大Turbo Ratio與各核心Ratio限制
        /// </summary>
        /// <param name="TurboRatioLimit"></param>
        /// <returns></returns>
        public override uint getCPUMaxTurboRatio_CoreRatioLimit(ref List<int> TurboRatioLimit, bool bIsP67 = true, bool bHWAction = false)
        {
       
                int Ratio = 0;
                // bIsP67 plays no part. m_CoreNo and bHWAction go to the CPU service, which fills
                // Ratio and TurboRatioLimit. The int is cast to uint in the default unchecked
                // context.
                Class_MSICPUService.getCPUMaxTurboRatio(m_CoreNo, ref Ratio, ref TurboRatioLimit, bHWAction);
                return (uint)Ratio;
        }

        /// <summary>
        /// 取得預設Ratio資料
        /// </summary>
        /// <param name="TurboRatioLimit"></param>
        public override void getDefaultCPUTurboRatio(ref List<int> TurboRatioLimit)
        {
            // Passes the cached core count, so the number of defaults filled follows the last
            // getCPUCoreAndThreadNumber call.
            Class_MSICPUService.getDefaultCPUTurboRatio(m_CoreNo, ref TurboRatioLimit);
        }

        /// <summary>
        /// 取得目前CPU Clock
        /// </summary>
        /// <returns></returns>
        public override double GetCurrentBaseClock()
        {
            return Class_PELRAVELClockService.GetCurrentBaseClock();

        }


        /// <summary>
        /// 取得目前頻率
        /// </summary>
        /// <returns></returns>
        public override double GetCurrentFrequency()
        {
            return Class_PELRAVELClockService.GetCurrentFrequency();

        }


        public override List<double> GetCurrentCoreRatio(int iCoreNo)
        {
            // The clock service result replaces the empty list. An empty result or a negative
            // first entry means there is no per-core data, and turbo ratios are used instead.
            List<double> slCurrentRatio = new List<double>();
            slCurrentRatio = Class_PELRAVELClockService.GetCurrentCoreRatio(iCoreNo);

            if (slCurrentRatio.Count == 0 || slCurrentRatio[0] < 0)
            {
                slCurrentRatio.Clear();

                // TurboRatio is cleared first because the CPU service fills it by reference.
                // bHWAction true asks for a fresh hardware read.
                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);

                // Entries 0 to 4 and 6 to 7 are added when iCoreNo exceeds their index, and entry
                // 5 whenever TurboRatio has more than five items. For iCoreNo 4 and a four-entry
                // TurboRatio, the result is TurboRatio[0] to [3]. TurboRatio must hold every index
                // that iCoreNo selects, or the indexer throws.
                if (iCoreNo > 0) slCurrentRatio.Add(TurboRatio[0]);
                if (iCoreNo > 1) slCurrentRatio.Add(TurboRatio[1]);
                if (iCoreNo > 2) slCurrentRatio.Add(TurboRatio[2]);
                if (iCoreNo > 3) slCurrentRatio.Add(TurboRatio[3]);
                if (iCoreNo > 4) slCurrentRatio.Add(TurboRatio[4]);

                if (TurboRatio.Count > 5) slCurrentRatio.Add(TurboRatio[5]);         //只有六核心CPU, 執行緒才有12
                if (iCoreNo > 6) slCurrentRatio.Add(TurboRatio[6]);
                if (iCoreNo > 7) slCurrentRatio.Add(TurboRatio[7]);
            }

            return slCurrentRatio;
        }

        /// <summary>
        /// 取得目前核心
        /// </summary>
        /// <returns></returns>
        public override List<double> GetCurrentCoreFrequency(int iCoreNo)
        {
            List<double> slCurrentTurboRatio = new List<double>();
            // Same fallback rule as GetCurrentCoreRatio, but each turbo ratio is multiplied by the
            // clock: ratio 39 with a clock of 100.0 gives 3900.
            slCurrentTurboRatio = Class_PELRAVELClockService.GetCurrentCoreFrequency(iCoreNo);

            if (slCurrentTurboRatio.Count == 0 || slCurrentTurboRatio[0] < 0)
            {
                slCurrentTurboRatio.Clear();

                TurboRatio.Clear();
                getCPUMaxTurboRatio_CoreRatioLimit(ref TurboRatio, false, true);

                // getCPUClock ignores its argument and asks the clock service on each call, so
                // every entry added here triggers one clock read.
                if (iCoreNo > 0) slCurrentTurboRatio.Add(TurboRatio[0] * getCPUClock(true));
                if (iCoreNo > 1) slCurrentTurboRatio.Add(TurboRatio[1] * getCPUClock());
                if (iCoreNo > 2) slCurrentTurboRatio.Add(TurboRatio[2] * getCPUClock());
                if (iCoreNo > 3) slCurrentTurboRatio.Add(TurboRatio[3] * getCPUClock());
                if (iCoreNo > 4) slCurrentTurboRatio.Add(TurboRatio[4] * getCPUClock());

                if (TurboRatio.Count > 5) slCurrentTurboRatio.Add(TurboRatio[5] * getCPUClock());         //只有六核心CPU, 執行緒才有12
                if (iCoreNo > 6) slCurrentTurboRatio.Add(TurboRatio[6] * getCPUClock());
                if (iCoreNo > 7) slCurrentTurboRatio.Add(TurboRatio[7] * getCPUClock());
            }

            return slCurrentTurboRatio;
        }
        #endregion


        #region 獲取電壓等資訊與設定電壓
        public override long checkOVSwitch()
        {
            return 0;
        }

        /// <summary>
        /// Returns 0, so the CPU core voltage that getVol builds from VID plus offset equals the
        /// offset reading alone.
        /// </summary>
        public override long getVCoreVID()
        {
            return 0;
        }

        /// <summary>
        /// Reads mailbox item (0x10, 0x0) and converts it to 1/100000 V, the unit of the voltage
        /// tables.
        /// </summary>
        public override long getVCoreOffset()
        {
            long Vol = 0;
            int HWUnit = 0;

            Class_MSICPUService.getMailBoxData(0x10, 0x0, ref HWUnit);

            // A reading of 0 becomes -1, which skips conversion and matches the -1 Auto entries in
            // the tables. Other readings are clamped to 819 to 1843.
            Vol = HWUnit == 0 ? -1 : HWUnit < 819 ? 819 : HWUnit > 1843 ? 1843 : HWUnit;

            if (Vol >= 0)
            {
                // Raw units are 1/1024 V. 1229 gives 1.2002 V, then (12001.95+5)/10 = 1200.7,
                // truncated to 1200 mV. The clamp bounds 819 and 1843 become 800 and 1800 mV.
                double HWVol = Convert.ToDouble(Vol) / 1024;
                Vol = (int)((HWVol * 10000 + 5) / 10);
            }

            // Millivolts times 100 gives table units: 1200 mV returns 120000. A reading of 2000 is
            // clamped to 1843 and returns 180000, while a reading of 0 returns -1.
            return Vol >= 0 ? Vol * 100 : Vol;
        }

        public override long getSVIDMaxVol()
        {
            // The same mailbox-derived value serves as both the maximum and the offset.
            return getSVIDOffset();
        }

        public override long getSVIDOffset()
        {
            long Vol = 0;
            int HWUnit = 0;

            // Unlike the offset readers, 0 is not mapped to -1 here. A reading below 1229 is
            // replaced by 1843 and one above 3112 by 3112, so the result always lies between
            // 120000 and 303900.
            Class_MSICPUService.getMailBoxData(0x12, 0x0, ref HWUnit);

            Vol = HWUnit < 1229 ? 1843 : HWUnit > 3112 ? 3112 : HWUnit;

            // Same 1/1024 V conversion as getVCoreOffset: 3112 gives 3.0391 V, which is 3039 mV,
            // returned as 303900.
            double HWVol = Convert.ToDouble(Vol) / 1024;
            Vol = (int)((HWVol * 10000 + 5) / 10);

            return Vol * 100;
        }

        public override long getRingOffset()
        {
            long Vol = 0;
            int HWUnit = 0;

            // Ring offset Data Lsb=0x10 , Data Msb=0x2
            Class_MSICPUService.getMailBoxData(0x10, 0x2, ref HWUnit);

            // Same zero-to-minus-one rule and 819 to 1843 clamp as getVCoreOffset, so ring
            // readings share units and Auto handling with the core voltage.
            Vol = HWUnit == 0 ? -1 : HWUnit < 819 ? 819 : HWUnit > 1843 ? 1843 : HWUnit;

            if (Vol >= 0)
            {
                double HWVol = Convert.ToDouble(Vol) / 1024;
                Vol = (int)((HWVol * 10000 + 5) / 10);
            }

            return Vol >= 0 ? Vol * 100 : Vol;
        }

        public override long getGTOffset()
        {
            long Vol = 0;
            int HWUnit = 0;

            // GT offset Data Lsb=0x10 , Data Msb=0x1
            Class_MSICPUService.getMailBoxData(0x10, 0x1, ref HWUnit);

            // The GT reading uses the same clamp and conversion; setGTVol writes back to the
            // matching item (0x11, 0x1).
            Vol = HWUnit == 0 ? -1 : HWUnit < 819 ? 819 : HWUnit > 1843 ? 1843 : HWUnit;

            if (Vol >= 0)
            {
                double HWVol = Convert.ToDouble(Vol) / 1024;
                Vol = (int)((HWVol * 10000 + 5) / 10);
            }

            return Vol >= 0 ? Vol * 100 : Vol;
        }

        /// <summary>
        /// Vol is the selector passed to the CPU service. getVol and setVol use the same selector
        /// for each item (0, 2, 1, 3, 4, 5 for OVCLK_ROYAL_0 to 5), so a written offset reads back
        /// from the same selector.
        /// </summary>
        public override long getVolOffset(int Vol)
        {
            long VolOffset = 0;
            int HWUnit = 0;

            Class_MSICPUService.getMailBoxOffsetData(Vol, ref HWUnit);

            VolOffset = HWUnit;
            // Non-negative readings use the 1/1024 V conversion: 51 gives (498.05+5)/10 = 50 mV,
            // returned as 5000. A negative reading skips conversion and is only multiplied by 100,
            // so -1 returns -100.
            if (VolOffset >= 0)
            {
                double HWVol = Convert.ToDouble(VolOffset) / 1024;
                VolOffset = (int)((HWVol * 10000 + 5) / 10);
            }

            return VolOffset * 100;
        }

        /// <summary>
        /// 確認CPU OC是否啟動
        /// </summary>
        /// <returns>if true OC啟動 , if false OC關閉</returns>
        public override long checkCPUOVSwitch()
        {
            return 0;
        }

        /// <summary>
        /// bHWAction decides whether the CPU and system items are refreshed. The core, Tjmax and
        /// northbridge items ignore it.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int iTemp = 0;

            switch (Temp)
            {
                case (int)SYSTEMINFOR.HW_CPU_TEMPERATURE:
                    // The Super I/O register 0xF0 is read first. A result of 0 or 0xFF counts as
                    // no reading, and the value then falls back to the CPU service's Tjmax minus
                    // its core reading, for example 100 - 58 = 42.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_CPU_TEMPERATURE) != "")
                    {
                        // SIO read CPU temperature
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(0xF0);

                        if (m_CPUTemp == 0 || m_CPUTemp == 0xFF)
                        {
                            //AP read CPU Temperature
                            m_CPUTemp = (Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp());
                        }
                    }
                    iTemp = m_CPUTemp;
                   break;

                case (int)SYSTEMINFOR.HW_SYSTEM_TEMPERATURE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_SYSTEM_TEMPERATURE) != "")
                    {
                        // Readings of 255 or more are discarded, so the previous cached system
                        // temperature is returned instead.
                        int Temper = Class_PELRAVELSuperIOService.hw_GetnVolt(0x90);

                        m_SYSTemp = Temper < 255 ? Temper : m_SYSTemp;
                    }
                    iTemp = m_SYSTemp;
                    break;

                case (int)SYSTEMINFOR.HW_NORTHBRIDGE_TEMPERATURE:
                    iTemp = 0;
                    break;
                //CPU Core Temp
                case (int)SYSTEMINFOR.HW_CPU_CORE_TEMPERATURE:
                    // Read from the CPU service on every call, independent of bHWAction and of the
                    // label check.
                    iTemp = (Class_MSICPUService.getCPUCoreTemp());
                    break;
                case (int)SYSTEMINFOR.HW_CPU_CORE_TEMPERATURE_TJMAX:
                    iTemp = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;

                case (int)SYSTEMINFOR.HW_MOS1_TEMPERATURE: // MOS1  Temp
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_MOS1_TEMPERATURE) != "")    { m_MOSTemp1 = 20; };
                    iTemp = m_MOSTemp1;
                    break;
                case (int)SYSTEMINFOR.HW_MOS2_TEMPERATURE: // MOS2 Temp
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_MOS2_TEMPERATURE) != "")    { m_MOSTemp2 = 25; };
                    iTemp = m_MOSTemp2;
                    break;
                case (int)SYSTEMINFOR.HW_MOS3_TEMPERATURE: // MOS3 Temp
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_MOS3_TEMPERATURE) != "")    { m_MOSTemp3 = 30; };
                    iTemp = m_MOSTemp3;
                    break;
                case (int)SYSTEMINFOR.HW_MOS4_TEMPERATURE: // MOS4 Temp
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_MOS4_TEMPERATURE) != "")    { m_MOSTemp4 = 35; };
                    iTemp = m_MOSTemp4;
                    break;
                case (int)SYSTEMINFOR.HW_MOS5_TEMPERATURE: // MOS5 Temp
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_MOS5_TEMPERATURE) != "")    { m_MOSTemp5 = 40; };
                    iTemp = m_MOSTemp5;
                    break;
                case (int)SYSTEMINFOR.HW_MOS6_TEMPERATURE: // MOS6 Temp
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_MOS6_TEMPERATURE) != "")    { m_MOSTemp6 = 45; };
                    iTemp = m_MOSTemp6;
                    break;
                case (int)SYSTEMINFOR.HW_MOS7_TEMPERATURE: // MOS7 Temp
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_MOS7_TEMPERATURE) != "")    { m_MOSTemp7 = 50; };
                    iTemp = m_MOSTemp7;
                    break;
                case (int)SYSTEMINFOR.HW_MOS8_TEMPERATURE: // MOS8 Temp
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_MOS8_TEMPERATURE) != "")    { m_MOSTemp8 = 55; };
                    iTemp = m_MOSTemp8;
                    break;
                case (int)SYSTEMINFOR.HW_MOS9_TEMPERATURE: // MOS9 Temp
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_MOS9_TEMPERATURE) != "")    { m_MOSTemp9 = 60; };
                    iTemp = m_MOSTemp9;
                    break;
                case (int)SYSTEMINFOR.HW_MOS10_TEMPERATURE: // MOS10 Temp
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_MOS10_TEMPERATURE) != "")    { m_MOSTemp10 = 65; };
                    iTemp = m_MOSTemp10;
                    break;
            }
            return iTemp;
        }

        /// <summary>
        /// Clears csItem and refills it with display strings in the same order as the backing
        /// table. A list position therefore doubles as the pos argument of setVol and as the pos1
        /// result of getVol.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int iVolCount = 0;
            string strHex;
            switch (Vol)
            {
                    //CPU GT Ratio
                case (int)Mainboard.SYSTEMINFOR.HW_GPU_RATIO:
                    // GPU ratios are shown with one decimal, so 23 becomes 23.0. String.Format
                    // follows the current culture, so the separator can be a comma.
                    iVolCount = vt.GPURatio.Count();

                    for (int index = 0; index < iVolCount; index++)
                    {
                        strHex = String.Format("{0:0.0}", vt.GPURatio[index]);
                        csItem.Insert(index, strHex);
                    }
                    
                    break;

                case (int)Mainboard.SYSTEMINFOR.BIOS_PLL_OVERRIDE:
                    // The PLL override, threshold, phase and fan cases leave iVolCount at 0. They
                    // return 0 even though csItem then holds entries.
                    for (int index = 0; index < vt.PLLOverride.Count(); index++)
                    {
                        csItem.Insert(index, vt.PLLOverride[index]);

                    }

                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_RING_RATIO:
                    iVolCount = vt.RingRatio.Count();

                    for (int index = 0; index < iVolCount; index++)
                    {
                        // -1 in the ring table is shown as Auto. getVol maps hardware ratios 0 and
                        // 80 to that entry.
                        if (vt.RingRatio[index] == -1)
                            strHex = "Auto";
                        else
                            strHex = String.Format("{0:0.0}", vt.RingRatio[index]);

                        csItem.Insert(index, strHex);
                    }
                    
                    break;

                case (int) Mainboard.SYSTEMINFOR.HW_CORE_TURBO_RATIO:
                    iVolCount = vt.Multiplier.Count();

                    for (int index = 0; index < iVolCount; index++)
                    {
                        strHex = String.Format("{0:0.0}", vt.Multiplier[index]);
                        csItem.Insert(index, strHex);
                    }

                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_CPU_CLOCK:
                    iVolCount = vt.FSB.Count();

                    for (int index = 0; index < iVolCount; index++)
                    {
                        strHex = String.Format("{0:0.0}", vt.FSB[index]);
                        csItem.Insert(index, strHex);
                    }
                    break;

                 case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_0:
                    // Voltage tables hold 1/100000 V, so 120000 formats as 1.2000 with four
                    // decimals.
                    iVolCount = vt.Vol1.Count();

                    for (int index = 0; index < iVolCount; index++)
                    {
                        // Vol1 is built without a -1 entry, so every Vol1 position formats as a
                        // number.
                        if (vt.Vol1[index] == -1)
                            strHex = "Auto";
                        else
                            strHex = String.Format("{0:0.0000}", (vt.Vol1[index] / (double)VOLT_UNIT));

                        csItem.Insert(index, strHex);
                    }

                    break;
                //CPU Core Voltage
                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_1:
                    iVolCount = vt.Vol2.Count();

                    // Position 0 of Vol2 is the -1 Auto entry, and position 1 is 80000, shown as
                    // 0.8000.
                    for (int index = 0; index < iVolCount; index++)
                    {
                        if (vt.Vol2[index] == -1)
                            strHex = "Auto";
                        else
                            strHex = String.Format("{0:0.0000}", (vt.Vol2[index] / (double)VOLT_UNIT));

                        csItem.Insert(index, strHex);
                    }

                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_2:
                    iVolCount = vt.Vol3.Count();
                    for (int index = 0; index < iVolCount; index++)
                    {
                        if (vt.Vol3[index] == -1)
                            strHex = "Auto";
                        else
                            strHex = String.Format("{0:0.0000}", (vt.Vol3[index] / (double)VOLT_UNIT));

                        csItem.Insert(index, strHex);
                    }
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_3:
                    iVolCount = vt.Vol4.Count();
                    for (int index = 0; index < iVolCount; index++)
                    {
                        // Vol4 has no Auto entry; position 0 is 105000, shown as 1.0500.
                        strHex = String.Format("{0:0.0000}", (vt.Vol4[index] / (double)VOLT_UNIT));
                        csItem.Insert(index, strHex);
                    }
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_4:
                    iVolCount = vt.Vol5.Count();
                    for (int index = 0; index < iVolCount; index++)
                    {
                        strHex = String.Format("{0:0.0000}", (vt.Vol5[index] / (double)VOLT_UNIT));
                        csItem.Insert(index, strHex);
                    }
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_5:
                    iVolCount = vt.Vol6.Count();
                    for (int index = 0; index < iVolCount; index++)
                    {
                        // Vol6 starts with its sixteen-entry low segment, so position 0 shows
                        // 0.3000 and position 16 shows 1.5000.
                        strHex = String.Format("{0:0.0000}", (vt.Vol6[index] / (double)VOLT_UNIT));
                        csItem.Insert(index, strHex);
                    }
                    break;
                //DDR Ref Voltage
                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_7:     case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_8:
                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_9:     case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_10:
                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_12:

                    // All DDR reference items share one table, so their lists are identical;
                    // position 63 is 75000, shown as 0.7500.
                    iVolCount = vt.DDRRef.Count();
                    for (int index = 0; index < iVolCount; index++)
                    {
                        strHex = String.Format("{0:0.0000}", (vt.DDRRef[index] / (double)VOLT_UNIT));
                        csItem.Insert(index, strHex);
                    }
                    break;
                //CPU GT Voltage
                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_11:
                    // The GT voltage list reuses DDRRef5, whose position 0 is the -1 Auto entry.
                    iVolCount = vt.DDRRef5.Count();
                    for (int index = 0; index < iVolCount; index++)
                    {
                        if (vt.DDRRef5[index] == -1)
                            strHex = "Auto";
                        else
                            strHex = String.Format("{0:0.0000}", (vt.DDRRef5[index] / (double)VOLT_UNIT));

                        csItem.Insert(index, strHex);
                    }
                    break;

                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_0:     
                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_1:
                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_2:      
                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_3:
                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_4:      case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_5:

                    // All six offset items show the VolOffset1 values: 991 entries from 0.0000 to
                    // 4.9500 in steps of 0.0050.
                    iVolCount = vt.VolOffset1.Count();

                    for (int index = 0; index < iVolCount; index++)
                    {
                        strHex = String.Format("{0:0.0000}", (vt.VolOffset1[index] / (double)VOLT_UNIT));
                        csItem.Insert(index, strHex);
                    }
                    break;

                case (int) Mainboard.SYSTEMINFOR.HW_FAN_THRESHOLD:
                    // Threshold strings from 100 rpm to 5000 rpm are copied exactly as buildTable
                    // made them.
                    for (int index = 0; index < csFanThreshold.Count(); index++) csItem.Insert(index, csFanThreshold[index]);
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_1:
                    for (int index = 0; index < csPhase1.Count(); index++) csItem.Insert(index, csPhase1[index]);
                    break;

                                         
                case (int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_2: 
                case (int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_3: 
                case (int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_4:
                case (int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_5: 
                case (int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_6:
                    for (int index = 0; index < csPhase2To6.Count(); index++) csItem.Insert(index, csPhase2To6[index]);
                    break;

                    //Fan 低速轉速 挑選
                case (int)Mainboard.SYSTEMINFOR.HW_CPU_FAN1: 
                case (int)Mainboard.SYSTEMINFOR.HW_CPU_FAN2:
                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN1:
                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN2:
                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN3:
                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN4:
                    // Every fan uses csFanCtl, so each fan's list follows the pos numbering of
                    // setFanControl.
                    for (int index = 0; index < csFanCtl.Count(); index++) csItem.Insert(index, csFanCtl[index]);

                    break;
            }
            return iVolCount;
        }

        /// <summary>
        /// bHWAction has no effect; the clock service is asked on every call.
        /// </summary>
        public override double getCPUClock(bool bHWAction = false)
        {
            double ClockValue = 0;
            
            ClockValue =  Class_PELRAVELClockService.GetClockValue();

            return ClockValue;
        }

        /// <summary>
        /// 更細CPU時脈
        /// </summary>
        /// <param name="blck"></param>
        /// <returns></returns>
        public override bool setCPUClock(double fsb, string blck="")
        {
            // The blck argument is not forwarded; an empty string is passed instead, and the
            // method returns false whatever the service does.
            Class_PELRAVELClockService.SetClockValue(fsb, "");

            return false;
        }

        /// <summary>
        /// 使用CPU Ratio
        /// </summary>
        /// <param name="value"></param>
        public override void setCPUMutilper(float value, bool SetByBios = false)
        {
           Class_MSICPUService.setCPUMutilper(value, SetByBios);
        }
       


        /// <summary>
        /// 設定Ring頻率
        /// </summary>
        /// <param name="value"></param>
        public override void setRingMutilper(float value)
        {
            Class_MSICPUService.setRingMutilper(value);
        }

        /// <summary>
        /// 在個別核心頻率訂定值
        /// </summary>
        /// <param name="value"></param>
        public override void setCoreCPUMutilper(List<float> ratio)
        {
            // Uses the cached m_CoreNo, so getCPUCoreAndThreadNumber must have run first, or the
            // service receives 0.
            Class_MSICPUService.setCoreCPUMutilper(m_CoreNo, ratio);

        }

        /// <summary>
        /// 設定Ratio至Mailbox
        /// </summary>
        /// <param name="value"></param>
        public override void setCPUMutilperMailbox(float value)
        {
            //執行緒 0 MSR 為 0x150 指令碼 : 0x80000010
            //執行緒 0 MSR 為 0x150 指令碼 : 0x80000011
            uint value0 = 0;
            uint valueMSR = 0;
            // Read-modify-write on register 0x150. The 0x80000010 command fetches the current
            // word, its low byte is cleared, and the result is written back with the 0x80000011
            // command.
            Class_PELRAVELCommService.writeMSR(0x150, 0x0, 0x80000010);
            value0 = Class_PELRAVELCommService.readMSR(0x150, ref valueMSR);
            // For example, a read of 0x00001F27 becomes 0x00001F00; bits 8 to 31 keep the value
            // that was read.
            value0 = (value0 & 0xFFFFFF00); //將ratio強制歸零
            Class_PELRAVELCommService.writeMSR(0x150, value0, 0x80000011);

        }

        /// <summary>
        /// 設定Core CPU Ratio限制 在超頻極限為This Core數值
        /// </summary>
        /// <param name="value"></param>
        public override void setCPUlimit(List<int> CurrentCoreRatio)
        {
            // Passes the cached core count, which getCPUCoreAndThreadNumber sets.
            Class_MSICPUService.setCoreCPURatiolimit(m_CoreNo, CurrentCoreRatio);
        }
        #endregion

        #region Fan控制相關項目
        /// <summary>
        /// The hardware read is skipped while a fan setter holds bsetFanControl, so the cached
        /// value is returned during register writes.
        /// </summary>
        public override int getCPUFan(bool bHWAction = false)
        {
            int iCPUFan = 0;

            //防呆, 在設定時(setFanControl, setFanTempControl, setAutoFan)不動作
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_CPU_FAN1) != "")
                {
                    // Register 0xC2 is read. Values below 0xFFFF/3.75 (17476) replace the cache;
                    // larger ones are dropped, so a reading of 20000 keeps the previous rpm.
                    iCPUFan = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC2);
                    if(iCPUFan < 0xFFFF/3.75)
                        m_CPUFan = iCPUFan;
                }
            }
            iCPUFan = m_CPUFan;
            return iCPUFan;
        }

        public override int getCPUFan2(bool bHWAction = false)
        {
            int iCPUFan2 = 0;

            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_CPU_FAN2) != "")
                {
                    // CPU fan 2 reads register 0xC0 with the same busy-flag guard and range check.
                    iCPUFan2 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
                    if (iCPUFan2 < 0xFFFF / 3.75)
                        m_CPUFan2 = iCPUFan2;
                }
            }
            iCPUFan2 = m_CPUFan2;
            return iCPUFan2;
        }

        public override int getSYSFan1(bool bHWAction = false)
        {
            int iSysFan1 = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_SYS_FAN1) != "")
                {
                    // System fans 1 to 3 read registers 0xC6, 0xC4 and 0xC8 with the same guard
                    // and range check.
                    iSysFan1 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC6);
                    if (iSysFan1 < 0xFFFF / 3.75)
                        m_SYSFan1 = iSysFan1;
                }
            }
            iSysFan1 = m_SYSFan1;
            return iSysFan1;
        }

        public override int getSYSFan2(bool bHWAction = false)
        {
            int iSysFan2 = 0;

            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_SYS_FAN2) != "")
                {
                    iSysFan2 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC4);

                    if (iSysFan2 < 0xFFFF / 3.75)
                        m_SYSFan2 = iSysFan2;
                }
            }
            iSysFan2 = m_SYSFan2;
            return iSysFan2;
        }

        public override int getSYSFan3(bool bHWAction = false)
        {
            int iSysFan3 = 0;
            if (!bsetFanControl)
            {
                if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_SYS_FAN3) != "")
                {
                    iSysFan3 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC8);
                    if (iSysFan3 < 0xFFFF / 3.75)
                        m_SYSFan3 = iSysFan3;
                }
            }
            iSysFan3 = m_SYSFan3;
            return iSysFan3;
        }

        public override int getSYSFan4(bool bHWAction = false)
        {
            // Unlike the other fan getters, this one ignores bsetFanControl and caches the raw
            // reading of register 0xC0. The range check is applied on return and gives 0 for
            // readings above 17476.
            if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_SYS_FAN4) != "")
            {
                m_SYSFan4 = Class_PELRAVELSuperIOService.hw_GetnFanSpeed(0xC0);
            }

            return m_SYSFan4 > 0xFFFF / 3.75 ? 0 : m_SYSFan4;
        }

        public override int getSYSFan5(bool bHWAction = false)
        {
            // Always stores and returns 0.
            return m_SYSFan5 = 0;
        }

        #endregion

        #region 使用Secret Bus操作
        /// <summary>
        /// pos1 is reset to 0 on entry and set to the item's table position when hardware is read.
        /// The float result is the cached value divided by VOLT_UNIT, so 120000 returns 1.2. Items
        /// not listed leave HWUnit at 0 and return 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float HWUnit = 0;
            byte VolSMBVal = 0;
            switch (Vol)
            {
                case (int)Mainboard.SYSTEMINFOR.HW_GPU_FREQUENCY: // GPU Frequency check
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_GPU_FREQUENCY) != "")
                    {
                        int GPU_Frequency = 0;

                        // The value at 0xFED15949 is scaled by half the base clock, and the clock
                        // falls back to 100 when it reads 0. A value of 23 at a clock of 100 gives
                        // 1150 after the final division by VOLT_UNIT.
                        GPU_Frequency = Class_PELRAVELCommService.readMemory(0xFED15949);

                        double cpu_clock = (getCPUClock(true) == 0) ? 100 : getCPUClock();
                        m_GPUFrequency = GPU_Frequency * (float)(cpu_clock / 2.0) * VOLT_UNIT;
                    }

                    HWUnit = m_GPUFrequency;
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_GPU_RATIO:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_GPU_FREQUENCY) != "")
                    {
                        int iValue = 0;

                        // pos1 becomes the raw value's index in GPURatio, or -1 when the value is
                        // not listed. The float result is only that index divided by VOLT_UNIT, so
                        // pos1 carries the usable answer.
                        iValue = Class_PELRAVELCommService.readMemory(0xFED15949);

                        pos1 = vt.GPURatio.IndexOf(iValue);
                    }

                    HWUnit = pos1;
                    break;
                     
                case (int)Mainboard.SYSTEMINFOR.HW_RING_RATIO:  
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_RING_RATIO) != "")
                    {
                        float value = getRingsetMutilper(true);
                        // Hardware ratios 0 and 80 map to -1, the Auto entry of RingRatio. Any
                        // other value is looked up exactly and gives -1 when absent.
                        value = (value == 0 || value == 80) ? -1 : value;
                        
                        pos1 = vt.RingRatio.IndexOf(value);
                    }
                    HWUnit = pos1;
                    break;

                case (int) Mainboard.SYSTEMINFOR.HW_ROYAL_0:
                    /* SVID Voltage */
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_ROYAL_0) != "")
                    {
                        // The SVID reading is snapped to the nearest Vol1 entry by absolute
                        // difference. OrderBy is stable, so on a tie the earlier, lower entry
                        // wins, and First throws on an empty table. Vol1 steps by 100 from 120000,
                        // so 180000 lands on position 600.
                        m_Vol1 = (long)getSVIDOffset();
                        pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1,p)).First());

                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }

                    HWUnit = m_Vol1;
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_1:
                    /* Voltage Core */
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_ROYAL_1) != "")
                    {
                        // Because getVCoreVID returns 0, the value here is the offset reading. A
                        // -1 (no offset) snaps to the Auto entry at position 0, and a reading of
                        // 120000 snaps to position 401.
                        m_Vol2 = (long)getVCoreVID() + getVCoreOffset();
                        pos1 = vt.Vol2.IndexOf((int)vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());

                        if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    
                    HWUnit = m_Vol2;
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_2:
                    /* Voltage Ring */
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_ROYAL_2) != "")
                    {
                        // The ring voltage is snapped the same way over Vol3, which has the same
                        // layout as Vol2.
                        m_Vol3 = (long)getRingOffset();
                        pos1 = vt.Vol3.IndexOf((int)vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());

                        if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                            m_Vol3 = vt.Vol3[pos1];
                    }

                    HWUnit = m_Vol3;
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_ROYAL_3) != "")
                    {
                        // The byte read over SMB is looked up exactly in Vol4ToSMBVal, after 0x40
                        // is treated as 0. For Vol4 the position equals the byte, so byte 5 gives
                        // 110000 (1.1 V). An unknown byte leaves pos1 at -1 and the cache
                        // unchanged.
                        VolSMBVal = System.Convert.ToByte(Class_MSISMBService.ByteRead(
                                      (int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));

                        if (VolSMBVal == 0x40)
                            VolSMBVal = 0;

                        pos1 = vt.Vol4ToSMBVal.IndexOf(VolSMBVal);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }

                    HWUnit = m_Vol4;
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_ROYAL_4) != "")
                    {
                        // Vol5 starts at 150000, so byte 0 gives 1.5 V and byte 10 gives 1.6 V.
                        VolSMBVal = System.Convert.ToByte(Class_MSISMBService.ByteRead(
                                      (int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));

                        if (VolSMBVal == 0x40)
                            VolSMBVal = 0;

                        pos1 = vt.Vol5ToSMBVal.IndexOf(VolSMBVal);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }

                    HWUnit = m_Vol5;
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_ROYAL_5) != "")
                    {
                        // Vol6ToSMBVal holds bytes 80 down to 65 and then 0 to 63, so byte 0 sits
                        // at position 16 (150000) and byte 79 at position 1 (37500).
                        VolSMBVal = System.Convert.ToByte(Class_MSISMBService.ByteRead(
                                      (int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        
                        if (VolSMBVal == 0x40)
                            VolSMBVal = 0;

                        pos1 = vt.Vol6ToSMBVal.IndexOf(VolSMBVal);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }

                    HWUnit = m_Vol6;
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_ROYAL_7) != "")
                    {
                        // Every reference item looks up the same DDRRefToSMBVal table. Byte 63 is
                        // position 0 (43500) and byte 65 is position 64 (77500).
                        VolSMBVal = System.Convert.ToByte(Class_MSISMBService.ByteRead(
                                      (int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        
                        if (VolSMBVal == 0x40)
                            VolSMBVal = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)VolSMBVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }

                    HWUnit = m_RefVol1;
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_8:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_ROYAL_8) != "")
                    {
                        // Same lookup as HW_ROYAL_7, with its own slave and port pair and its own
                        // cache field.
                        VolSMBVal = System.Convert.ToByte(Class_MSISMBService.ByteRead(
                                      (int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        
                        if (VolSMBVal == 0x40)
                            VolSMBVal = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)VolSMBVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol2 = vt.DDRRef[pos1];
                    }

                    HWUnit = m_RefVol2;
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_9:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_ROYAL_9) != "")
                    {
                        VolSMBVal = System.Convert.ToByte(Class_MSISMBService.ByteRead(
                                      (int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));   
                        
                        if (VolSMBVal == 0x40)
                            VolSMBVal = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)VolSMBVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol3 = vt.DDRRef[pos1];
                    }

                    HWUnit = m_RefVol3;
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_10:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_ROYAL_10) != "")
                    {
                        VolSMBVal = System.Convert.ToByte(Class_MSISMBService.ByteRead(
                                      (int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        
                        if (VolSMBVal == 0x40)
                            VolSMBVal = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)VolSMBVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }

                    HWUnit = m_RefVol4;
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_11:
                    /* Voltage GT */
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_ROYAL_11) != "")
                    {
                        // The GT reading from getGTOffset is snapped to DDRRef5, which is laid out
                        // like Vol2 with Auto at position 0. A reading of -1 selects that entry.
                        m_RefVol5 = getGTOffset() ;
                        pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());

                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }

                    HWUnit = m_RefVol5;
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_12:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_ROYAL_12) != "")
                    {
                        VolSMBVal = System.Convert.ToByte(Class_MSISMBService.ByteRead(
                                      (int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        
                        if (VolSMBVal == 0x40)
                            VolSMBVal = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)VolSMBVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];
                    }

                    HWUnit = m_RefVol6;
                    break;

                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_0:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OVCLK_ROYAL_0) != "")
                    {
                        // Offsets are looked up exactly, not snapped. A reading of 5000 gives
                        // position 10, while a value between 500-unit steps, or -100 from a
                        // negative reading, gives -1.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }

                    HWUnit = m_VolOffset1;
                    break;

                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OVCLK_ROYAL_1) != "")
                    {
                        // Selector 2 here and selector 1 for OVCLK_ROYAL_2 mirror setVol, so each
                        // item reads the selector it writes.
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }

                    HWUnit = m_VolOffset2;
                    break;

                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OVCLK_ROYAL_2) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }

                    HWUnit = m_VolOffset3;
                    break;

                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OVCLK_ROYAL_3) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }

                    HWUnit = m_VolOffset4;
                    break;

                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OVCLK_ROYAL_4) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }

                    HWUnit = m_VolOffset5;
                    break;

                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OVCLK_ROYAL_5) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }

                    HWUnit = m_VolOffset6;
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_VOLTAGE_BAR1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOLTAGE_BAR1) != "")
                    {
                        // Register 0x8B is read once without retry; getGPUSensorVolt reads the
                        // same register.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B); 
                        //CPU GT Voltage
                    }
                    HWUnit = m_HWVol1 * 100;

                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_VOLTAGE_BAR2:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.HW_VOLTAGE_BAR2) != "")
                    {
                        // Up to seven reads are made while the result is 0 or less: iTimes counts
                        // from 0 to 6, and the loop breaks after the read at 6. The raw value is
                        // doubled, so 600 becomes 1200 and getVol returns 1200*100/100000 = 1.2.
                        int iTimes = 0;
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2; //DRAM Voltage
                            if (iTimes > 5)
                            {
                                break;
                            }
                            iTimes++;
                        }
                        while (m_HWVol2 <= 0);
                    }
                    HWUnit = m_HWVol2 * 100;
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_VOLTAGE_BAR3:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.HW_VOLTAGE_BAR3) != "")
                    {
                        int iTimes = 0;
                        do
                        {
                            // Same retry without doubling, so a reading of 950 returns 0.95.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (iTimes > 5)
                            {
                                break;
                            }
                            iTimes++;
                        } while (m_HWVol3 <= 0);
                    }
                    HWUnit = m_HWVol3 * 100;
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_VOLTAGE_BAR4:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.HW_VOLTAGE_BAR4) != "")
                    {
                        int iTimes = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);
                            if (iTimes > 5)
                            {
                                break;
                            }
                            iTimes++;
                        }
                        while (m_HWVol4 <= 0);
                    }
                    HWUnit = m_HWVol4 * 100;
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_VOLTAGE_BAR5:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.HW_VOLTAGE_BAR5) != "")
                    {
                        int iTimes = 0;
                        do
                        {
                            // Doubled like the DRAM reading, so a raw 900 returns 1.8.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                            if (iTimes > 5)
                            {
                                break;
                            }
                            iTimes++;
                        } while (m_HWVol5 <= 0);
                    }
                    HWUnit = m_HWVol5 * 100;
                    break;
                // GET CPU RING Voltage Value
                case (int)Mainboard.SYSTEMINFOR.HW_VOLTAGE_BAR6:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.HW_VOLTAGE_BAR6) != "")
                    {
                        int iTimes = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8E); //CPU RING Voltage
                            if (iTimes > 5)
                            {
                                break;
                            }
                            iTimes++;
                        } while (m_HWVol6 <= 0);
                    }
                    HWUnit = m_HWVol6 * 100;
                    break;
                // GET PCH 1.05 Voltage Value 
                 case (int)Mainboard.SYSTEMINFOR.HW_VOLTAGE_BAR7:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.HW_VOLTAGE_BAR7) != "")
                    {
                        int iTimes = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (iTimes > 5)
                            {
                                break;
                            }
                            iTimes++;
                        } while (m_HWVol7 <= 0);
                    }
                    HWUnit = m_HWVol7 * 100;
                    break;
            }
            // Every branch shares this division, so readings stored multiplied by 100 come out as
            // raw/1000, and table values come out in volts.
            return HWUnit / VOLT_UNIT;
        }

        //取得Set預設值的Index
        public override double getVolDefault(int Vol)
        {
            // -1 means no default was found; otherwise the value is the table position of the
            // default, in the same numbering that setVol accepts.
            double value = -1;

            switch (Vol)
            {
                case (int)Mainboard.SYSTEMINFOR.HW_RING_RATIO:  // Ring Ratio Check
                    float defaultvalue = 0; 
                    defaultvalue = getDefaultRingMutilper();
          
                    // A default of 0 or 80 means Auto, position 0 in RingRatio; other values are
                    // looked up exactly.
                    if ((int)defaultvalue == 0 || (int)defaultvalue == 80)
                    {
                        value = 0;
                    }
                    else
                    { 
                        value = vt.RingRatio.IndexOf((int)defaultvalue);
                    }
                    break;

                case (int)SYSTEMINFOR.HW_CORE_TURBO_RATIO:
                    int Max = 0, Min = 0;
                    // The maximum non-turbo ratio's position in Multiplier is the default; for
                    // example, Max 35 maps to wherever 35 sits in that table.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref Max, ref Min);
                    value = vt.Multiplier.IndexOf((int)Max);
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_GPU_RATIO:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_GPU_FREQUENCY) != "")
                    {
                        int iValue = 0;

                        // Reads 0xFED15998, a different address from the one getVol reads for the
                        // current GPU ratio, and looks the value up exactly.
                        iValue = Class_PELRAVELCommService.readMemory(0xFED15998);

                        value = Convert.ToDouble(vt.GPURatio.IndexOf(iValue));
                    }
                    break;

                //SVID Voltage
                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_0:
                    // 180000 lies at position 600 of Vol1 (120000 + 600*100). A table that begins
                    // with -1 uses -1 instead, so its default becomes position 0, Auto.
                    long defaultval = 180000;
                    if (vt.Vol1[0]<0) defaultval = -1;
                    value = vt.Vol1.IndexOf(defaultval);
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_1:
                    // Vol2 begins with -1, so this resolves to position 0 (Auto) rather than to
                    // the 120000 entry at 401.
                    long defaultval1 = 120000;
                    if (vt.Vol2[0] < 0) defaultval1 = -1;
                    value = vt.Vol2.IndexOf(defaultval1);
                    break;
                
                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_2:
                    long defaultval2 = 120000;
                    if (vt.Vol3[0] < 0) defaultval2 = -1;
                    value = vt.Vol3.IndexOf(defaultval2);
                    break;

                // For the SMB items the default is the position of byte 0: position 0 for Vol4
                // (1.05 V), 0 for Vol5 (1.5 V) and 16 for Vol6 (1.5 V).
                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_3: value = vt.Vol4ToSMBVal.IndexOf(0); break;
                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_4: value = vt.Vol5ToSMBVal.IndexOf(0); break;
                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_5: value = vt.Vol6ToSMBVal.IndexOf(0); break;

                //DDR REF
                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_7:
                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_8:
                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_9:
                // Byte 0 sits at position 63 of the shared reference table, whose value there is
                // 75000.
                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_10: value = vt.DDRRefToSMBVal.IndexOf(0); break;
                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_11:
                    long defaultval3 = 100000;
                    if (vt.DDRRef5[0] < 0) defaultval3 = -1;
                    value = vt.DDRRef5.IndexOf(defaultval3);
                    break;
                
                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_12: value = vt.DDRRefToSMBVal.IndexOf(0); break;
                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_0: 
                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_1:
                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_2:
                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_3:
                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_4:
                // Every offset item defaults to the position of 0 in VolOffset2, which is position
                // 0.
                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_5: value = vt.VolOffset2.IndexOf(0); break;
            }

             return value;
        }

        //確認是否有警告應進行，True警告Failure False正常Pass 
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            // pos must be a valid position in the table the item uses, or the indexer throws. The
            // voltage checks are inclusive (>=), and the clock warns only outside 97 to 103.
            bool bwarning = false;

            switch (Vtype)
            {
                case (int)Mainboard.SYSTEMINFOR.HW_CPU_CLOCK:
                    // A value of 104 or 96 warns; 97 and 103 do not.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower) bwarning = true;
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_0:
                    // Vol1 reaches 230000 at position 1100, so positions 1100 and above warn.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper) bwarning = true;
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_1:
                    // For Vol2 that means position 501 (130000) and above; the Auto entry -1 never
                    // warns.
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper) bwarning = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_2:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper) bwarning = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_3:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper) bwarning = true;
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_4:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper) bwarning = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_5:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper) bwarning = true;
                    break;

                //DDR REF
                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_7:
                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_8:
                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_9:
                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_10:
                    // Reference positions warn from 80000 upward, which starts at position 65 of
                    // the shared table.
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper) bwarning = true;
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_11:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper) bwarning = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_12:
                    bwarning = false;
                    break;
                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_0:
                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_1:
                    // OVCLK_ROYAL_0 and _1 check VolOffset2 against 5000 (position 10 and beyond).
                    // OVCLK_ROYAL_2 checks VolOffset3 at 10000 (position 20), and _3 to _5 check
                    // VolOffset4 at 20000 (position 40).
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset1_Upper) bwarning = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_2:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper) bwarning = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_3:
                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_4:
                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_5:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper) bwarning = true;
                    break;
            }

            return bwarning;
        }
        
        //根據取得的類別來求得警告值離該值最近的Index值
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            // minIndex is the lowest selectable position, and maxIndex is the position whose value
            // lies closest to the item's warning threshold.
            switch (Vtype)
            {
                case (int)Mainboard.SYSTEMINFOR.HW_CPU_CLOCK:
                    // The clock bounds are looked up exactly. When 97 or 103 is missing from the
                    // table, the range widens to the first or last entry.
                    minIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_0:
                    minIndex = 0;

                    // The entry nearest 230000 in Vol1 is exactly position 1100. The IndexOf check
                    // succeeds whenever the table has entries, because the value comes from the
                    // list itself; an empty table makes First throw instead.
                    int tempval = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount(230000, p)).First();
                    if (vt.Vol1.IndexOf(tempval) > -1)
                        maxIndex = vt.Vol1.IndexOf(tempval);
                    else
                        maxIndex = 0;
                
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_1:
                    minIndex = 0;

                    // 130000 in Vol2 is position 501, past the Auto entry.
                    int tempVR = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount(130000, p)).First();
                    if (vt.Vol2.IndexOf(tempVR) > -1)
                        maxIndex = vt.Vol2.IndexOf(tempVR);
                    else
                        maxIndex = 0;

                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_2:
                    minIndex = 0;

                    int tempindex = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount(120000, p)).First();
                    if (vt.Vol3.IndexOf(tempindex) > -1)
                        maxIndex = vt.Vol3.IndexOf(tempindex);
                    else
                        maxIndex = 0;

                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_3:
                    minIndex = 0;

                    // Vol4 ends at 168000, and 130000 lies at position 25.
                    int tempindex1 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount(130000, p)).First();
                    if (vt.Vol4.IndexOf(tempindex1) > -1)
                        maxIndex = vt.Vol4.IndexOf(tempindex1);
                    else
                        maxIndex = 0;

                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_4:
                    minIndex = 0;

                    // Vol5 covers 150000 to 213000, so 180000 is position 30.
                    int tempindex2 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount(180000, p)).First();
                    if (vt.Vol5.IndexOf(tempindex2) > -1)
                        maxIndex = vt.Vol5.IndexOf(tempindex2);
                    else
                        maxIndex = 0;
                    
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_5:
                    minIndex = 0;

                    // In Vol6, 180000 is 150000 + 20*1500, at position 16 + 20 = 36.
                    int tempindex3 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(180000, p)).First();
                    if (vt.Vol6.IndexOf(tempindex3) > -1)
                        maxIndex = vt.Vol6.IndexOf(tempindex3);
                    else
                        maxIndex = 0;
                    
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_7:
                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_8:
                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_9:
                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_10:

                    minIndex = 0;

                    // 80000 falls in the 2500-step segment at byte 66, which is position 65.
                    int tempindex4 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(80000, p)).First();
                    if (vt.DDRRef.IndexOf(tempindex4) > -1)
                        maxIndex = vt.DDRRef.IndexOf(tempindex4);
                    else
                        maxIndex = 0;
                    
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_11:

                    minIndex = 0;

                    // 120000 in DDRRef5 is position 401.
                    int tempindex5 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(120000, p)).First();
                    if (vt.DDRRef5.IndexOf(tempindex5) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(tempindex5);
                    else
                        maxIndex = 0;
                    
                    break;

                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_0:
                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_1:

                    minIndex = 0;

                    // Offset ranges fall back to the last position, instead of 0, when the nearest
                    // value cannot be found. 5000 is position 10 here, 10000 is position 20 in
                    // VolOffset3, and 20000 is position 40 in VolOffset4.
                    int tempindex7 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount(5000, p)).First();
                    if (vt.VolOffset1.IndexOf(tempindex7) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(tempindex7);
                    else
                        maxIndex = vt.VolOffset1.Count-1;
                    
                    break;

                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_2:

                    minIndex = 0;

                    int tempindex8 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount(10000, p)).First();
                    if (vt.VolOffset3.IndexOf(tempindex8) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(tempindex8);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;

                    break;

                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_3:
                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_4:
                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_5:

                    minIndex = 0;

                    int tempindex9 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount(20000, p)).First();
                    if (vt.VolOffset4.IndexOf(tempindex9) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(tempindex9);
                    else
                        maxIndex = vt.VolOffset4.Count - 1; 

                    break;
            }
        }

        /// <summary>
        /// Absolute difference of two voltages, computed as the square root of the square; it is
        /// the sort key for nearest-entry snapping. Both inputs are cast to int first, so 180000
        /// and 180100 give 100.
        /// </summary>
        private int GetVoltageDiscount(long a,long b)
        {
            int diff = (int)a - (int)b;
            double pow = Math.Pow(diff, 2d);
            double sqrt = Math.Sqrt(pow);
            
            return (int)sqrt;       
        }

        public override float getGPUSensorVolt(bool bHWAction = false)
        {
            // No retry, unlike the other sensor readers; the raw reading is divided by 1000.
            if (bHWAction)
                m_GPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B) / 1000f;

            return m_GPUSensorVolt;
        }

        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int iTimes = 0;
                do
                {
                    // Up to seven reads while the value is 0 or less, as in getVol; a reading of
                    // 1200 becomes 1.2 V.
                    m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A) / 1000f;
                    if (iTimes > 5)
                    {
                        break;
                    }
                    iTimes++;
                } while (m_CPUSensorVolt <= 0);
            }
            return m_CPUSensorVolt;
        }

        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int iTimes = 0;
                do
                {
                    // Scaled by 2 after dividing by 1000, so a reading of 1650 gives 3.3.
                    m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / 1000f * 2f;
                    if (iTimes > 5)
                    {
                        break;
                    }
                    iTimes++;
                } while (m_33SensorVolt <= 0);
            }
            return m_33SensorVolt;
        }

        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int iTimes = 0;
                do
                {
                    // Scaled by 5, so a reading of 1000 gives 5.0.
                    m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x81) / 1000f * 5f;
                    if (iTimes > 5)
                    {
                        break;
                    }
                    iTimes++;
                } while (m_5SensorVolt <= 0);
            }
            return m_5SensorVolt;
        }

        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int iTimes = 0;
                do
                {
                    // Scaled by 11, so a reading of 1100 gives 12.1.
                    m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x84) / 1000f * 11f;
                    if (iTimes > 5)
                    {
                        break;
                    }
                    iTimes++ ;
                } while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }
        #endregion

        #region 預先創建對映值

        private void buildVolTable1()
        {
            // 1841 positions holding 120000 + index*100, so 120000 to 304000. The SMB list holds
            // the position numbers themselves.
            for (int index = 0; index <= 1840; index++)
            {
                vt.Vol1ToSMBVal.Add(index);
                vt.Vol1.Add(120000 + Math.Abs((index * 184000L) / 1840));
            }

        }

        private void buildVolTable2()
        {
            long NUMBER = 1300;
            long MIN = 80000;
            long MAX = 210000;

            // Position 0 is the -1 Auto entry, with -1 in the SMB list too. Positions 1 to 1301
            // hold 80000 + index*100, so 80000 to 210000.
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);

            for (int index = 0; index <= NUMBER; index++)
            {
                vt.Vol2ToSMBVal.Add(index);
                vt.Vol2.Add(MIN + Math.Abs((index * (MAX - MIN)) / NUMBER));
            }
        }

        private void buildVolTable3()
        {
            long NUMBER = 1300;
            long MIN = 80000;
            long MAX = 210000;

            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);

            for (int index = 0; index <= NUMBER; index++)
            {
                vt.Vol3ToSMBVal.Add(index);
                vt.Vol3.Add(MIN + Math.Abs((index * (MAX - MIN)) / NUMBER));
            }
        }

        private void buildVolTable4()
        {
            long NUMBER = 63;
            long MIN = 105000;

            // 64 entries from 105000 to 168000 in steps of 1000, with each position equal to its
            // SMB byte.
            for (int index = 0; index <= NUMBER; index++)
            {
                vt.Vol4ToSMBVal.Add((byte)index);
                vt.Vol4.Add(MIN + (index * 1000));
            }
        }

        private void buildVolTable5()
        {
            long NUMBER = 63;
            long MIN = 150000;

            // 64 entries from 150000 to 213000 in steps of 1000.
            for (int index = 0; index <= NUMBER; index++)
            {
                vt.Vol5ToSMBVal.Add((byte)index);
                vt.Vol5.Add(MIN + (index * 1000));
            }
        }

        private void buildVolTable6()
        {
            int MAX = 80;
            int MIN = 65;
            long VolMIN = 30000;
            // Low segment: bytes 80 down to 65 give 30000 + (80 - byte)*7500, so 30000 to 142500
            // over positions 0 to 15.
            for (int index = MAX; index >= MIN; index--)
            {
                vt.Vol6ToSMBVal.Add(index);
                vt.Vol6.Add(VolMIN + Math.Abs((MAX - index) * 112500 / 15));
            }
            MAX = 63;
            MIN = 0;
            VolMIN = 150000;
            // High segment: bytes 0 to 63 give 150000 + byte*1500 (94500/63), so 150000 to 244500
            // over positions 16 to 79.
            for (int index = MIN; index <= MAX; index++)
            {
                vt.Vol6ToSMBVal.Add(index);
                vt.Vol6.Add(VolMIN + Math.Abs(index * 94500 / 63));
            }
        }

        private void buildVolOffsetTable1()
        {
            int normalized = 500;

            // 991 positions holding index*500, so 0 to 495000; the other five offset builders
            // produce identical tables.
            for (int index = 0; index <= 990; index++)
            {
                vt.VolOffset1ToSMBVal.Add(index);
                vt.VolOffset1.Add(index * normalized);
            }
        }

        private void buildVolOffsetTable2()
        {
            int normalized = 500;

            for (int index = 0; index <= 990; index++)
            {
                vt.VolOffset2ToSMBVal.Add(index);
                vt.VolOffset2.Add(index * normalized);
            }
        }

        private void buildVolOffsetTable3()
        {
            int normalized = 500;

            for (int index = 0; index <= 990; index++)
            {
                vt.VolOffset3ToSMBVal.Add(index);
                vt.VolOffset3.Add(index * normalized);
            }
        }

        private void buildVolOffsetTable4()
        {
            int normalized = 500;

            for (int index = 0; index <= 990; index++)
            {
                vt.VolOffset4ToSMBVal.Add(index);
                vt.VolOffset4.Add(index * normalized);
            }
        }

        private void buildVolOffsetTable5()
        {
            int normalized = 500;

            for (int index = 0; index <= 990; index++)
            {
                vt.VolOffset5ToSMBVal.Add(index);
                vt.VolOffset5.Add(index * normalized);
            }
        }

        private void buildVolOffsetTable6()
        {
            int normalized = 500;

            for (int index = 0; index <= 990; index++)
            {
                vt.VolOffset6ToSMBVal.Add(index);
                vt.VolOffset6.Add(index * normalized);
            }
        }

        /// <summary>
        /// Called concurrently from the constructor, once per item value. Tables for items whose
        /// SystemInfor label is empty are not built.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)Mainboard.SYSTEMINFOR.HW_GPU_RATIO:
                    // The Count check means a repeated call leaves an existing table untouched.
                    if (vt.GPURatio.Count == 0) this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;

                case (int)Mainboard.SYSTEMINFOR.BIOS_PLL_OVERRIDE: //PLL Override
                    // Three names, so getCMOSFunc can map PLL values 0 to 2 to them.
                    vt.PLLOverride.Add("Auto");
                    vt.PLLOverride.Add("Disabled");
                    vt.PLLOverride.Add("Enabled");
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_RING_RATIO:
                    if (vt.RingRatio.Count == 0) this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_CORE_TURBO_RATIO:
                    if (vt.Multiplier.Count == 0) this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_CPU_CLOCK:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_0:
                    // Each voltage table is built only when SystemInfor gives its item a non-empty
                    // label; items with an empty label keep empty tables.
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_ROYAL_0) != "") buildVolTable1();
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_1:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_ROYAL_1) != "") buildVolTable2();
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_2:
                   if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_ROYAL_2) != "") buildVolTable3();
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_3:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_ROYAL_3) != "") buildVolTable4();
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_4:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_ROYAL_4) != "") buildVolTable5();
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_5:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_ROYAL_5) != "") buildVolTable6();
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_7:
                    // Only HW_ROYAL_7 builds the shared DDR reference table that items 7 to 10 and
                    // 12 use.
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_ROYAL_7) != "") buildRefVolTable();
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_11:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_ROYAL_11) != "") { buildRefVolTable5(); }
                    break;

                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_0:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_0) != "") buildVolOffsetTable1();
                    break;

                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_1:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_1) != "") buildVolOffsetTable2();
                    break;

                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_2:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_2) != "") buildVolOffsetTable3();
                    break;

                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_3:

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_3) != "") buildVolOffsetTable4();
                    break;

                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_4:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_4) != "") buildVolOffsetTable5();
                    break;

                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_5:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_5) != "") buildVolOffsetTable6();
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_1:
                    //csPhase1
                    csPhase1.Add("Auto");
                    csPhase1.Add("Disable");
                    break;
                    
                case (int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_2:
                    //csPhase2To6
                    csPhase2To6.Add("Auto");
                    csPhase2To6.Add("Disable");
                    break;

                //Fan 閾值
                case (int)Mainboard.SYSTEMINFOR.HW_FAN_THRESHOLD:
                    //100 - 5000
                    string strFan;
                    // Fifty entries, from 100 rpm to 5000 rpm in steps of 100.
                    for(int i=1; i<= 50; i++)
                    {
                        strFan = (i*100) + " rpm";
                        csFanThreshold.Add(strFan);
                    }
                    break;

                    //Fan 100-75-50-25
                case (int)Mainboard.SYSTEMINFOR.HW_CPU_FAN1:
                case (int)Mainboard.SYSTEMINFOR.HW_CPU_FAN2:
                    // The order matches setFanControl: pos 0 is 100 % and pos 3 is 25 %.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Builds 80 positions in two segments that share DDRRefToSMBVal. Bytes 63 down to 0 give
        /// 43500 + (63 - byte)*500, from 43500 to 75000. Bytes 65 to 80 give 77500 + (byte -
        /// 65)*2500, from 77500 to 115000.
        /// </summary>
        private void buildRefVolTable()
        {
            int NUMBER = 63;
            int MIN = 43500;
            int MAX;
            for (int index = NUMBER; index >= 0; index--)
            {
                vt.DDRRefToSMBVal.Add((byte)index);
                // (index - 63)*31500/(-63) equals (63 - index)*500, so byte 0 gives 75000.
                vt.DDRRef.Add(MIN + Math.Abs((index - NUMBER) * 31500 / (0 - NUMBER)));
            }
            NUMBER = 65;
            MIN = 77500;
            MAX = 115000;
            for (int index = 65; index <= 80; index++)
            { 
                vt.DDRRefToSMBVal.Add((byte)index);
                vt.DDRRef.Add(MIN + Math.Abs((index-65) * (MAX-MIN) / (80-NUMBER)));
            }
        }

        private void buildRefVolTable5()
        {
            long NUMBER = 1300;
            long MIN = 80000;
            long MAX = 210000;
            // Same layout as Vol2: -1 Auto at position 0, then 80000 to 210000 in steps of 100.
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);

            for (int index = 0; index <= NUMBER; index++)
            {
                vt.DDRRef5ToSMBVal.Add(index);
                vt.DDRRef5.Add(MIN + Math.Abs((index * (MAX - MIN)) / NUMBER));
            }
        }

        /// <summary>
        /// 取得主板對照表索引
        /// </summary>
        /// <param name="Type"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public override int getIndexFromMBTable(int Type, byte result)
        {
            return 0;
        }

        #endregion

        #region Fan相關控制
        /// <summary>
        /// 獲取主板馬達狀態
        /// </summary>
        /// <returns></returns>
        public override int getFanControl(int Fan, ref int CPUFanSpeed)
        {
            // Blocks the calling thread in 50 ms steps while a fan setter is writing. Join on the
            // current thread cannot complete, so each call simply waits out its timeout.
            while (bsetFanControl)
                Thread.CurrentThread.Join(50);

            int FanControl = 0;
            switch (Fan)
            {
                case (int)Mainboard.SYSTEMINFOR.HW_CPU_FAN1:
                    // Each fan maps to a Super I/O channel number (3, 1, 19, 17, 21 and 1), so CPU
                    // fan 2 and system fan 4 query the same channel.
                    FanControl =Class_PELRAVELSuperIOService.hw_getnFanControl(3, ref CPUFanSpeed);
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_CPU_FAN2:
                    FanControl = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN1:
                    FanControl = Class_PELRAVELSuperIOService.hw_getnFanControl(19, ref CPUFanSpeed);
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN2:
                    FanControl = Class_PELRAVELSuperIOService.hw_getnFanControl(17, ref CPUFanSpeed);
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN3:
                    FanControl = Class_PELRAVELSuperIOService.hw_getnFanControl(21, ref CPUFanSpeed);
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN4:
                    FanControl = Class_PELRAVELSuperIOService.hw_getnFanControl(1, ref CPUFanSpeed);
                     break;
            }
             return FanControl;
        }

        public override int getDefaultFanControl(int Fan, ref int CPUFanSpeed)
        {
            // Reads fixed slots 45 to 49 from the defaults gathered in the constructor; CPU fan 2
            // and system fan 4 share slot 45.
            int FanMode = 0;
            switch (Fan)
            {
                case (int)Mainboard.SYSTEMINFOR.HW_CPU_FAN1:
                    FanMode = DefaultValue[46];
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_CPU_FAN2:
                    FanMode = DefaultValue[45];
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN1:
                    FanMode = DefaultValue[48];
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN2:
                    FanMode = DefaultValue[47];
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN3:
                    FanMode = DefaultValue[49];
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN4:
                    FanMode = DefaultValue[45];
                    break;
            }
            return FanMode;
        }

        public override void setFanControl(int Fan,int pos)
        {
            // Raised here and lowered at the end. There is no try/finally, so the flag goes back
            // to false only when every write in the chosen case returns.
            bsetFanControl = true;//防呆

            int val = 0;
            int hex = 0;
            switch (pos)
            {
                // pos picks a percentage and an 8-bit duty value. 255, 191, 127 and 63 are 100,
                // 75, 50 and 25 % of 255, truncated (0.75*255 = 191.25). Any other pos falls back
                // to 50 %.
                case 0: val = 100; hex = 255; break;
                case 1: val = 75; hex = 191; break;
                case 2: val = 50; hex = 127; break;
                case 3: val = 25; hex = 63; break;
                default: val = 50; hex = 127; break;
            }

            switch (Fan)
            {
                case (int)Mainboard.SYSTEMINFOR.HW_CPU_FAN1:
                    // Each fan uses its own channel (2, 1, 8, 3, 9, 1). Writes go to register 2,
                    // then 0x35 and 0x36, then the duty byte into 0x37, and finally the
                    // temperature curve with the same percent as minimum and maximum. CPU fans
                    // write 0x42 and pass 121; system fans write 0x40 and pass 119.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x37, (byte)hex);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, val, val, 0x20, 0x20, 0x20, 121);
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_CPU_FAN2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x42);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x37, (byte)hex);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, val, val, 0x20, 0x20, 0x20, 121);
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x37, (byte)hex);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(8, val, val, 0x20, 0x20, 0x20, 119);
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x37, (byte)hex);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, val, val, 0x20, 0x20, 0x20, 119);
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN3:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x37, (byte)hex);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, val, val, 0x20, 0x20, 0x20, 119);
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN4:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x40);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 1);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x37, (byte)hex);
                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, val, val, 0x20, 0x20, 0x20, 119);
                    break;
            }

            bsetFanControl = false;//防呆
        }

        public override string FanControlPosToValue(int pos)
        {
            string val = "";
            // pos 0 gives 100 %, 1 gives 75 %, 2 gives 50 % and 3 gives 25 %, the same order as
            // setFanControl and csFanCtl.
            int value = 100 - (pos * 25);
            // Pos 2 gives 50 %; no range check is made, so pos 4 gives 0 %.
            val = string.Format("{0}", value);
            val += " %";
            return val;
        }

        public override void getFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            // Waits for any running fan setter, as getFanControl does, so that it reads complete
            // register sets.
            while (bsetFanControl)
                Thread.CurrentThread.Join(50);

            byte temp = 0;
            switch (FanControl)
            {
                case (int)Mainboard.SYSTEMINFOR.HW_CPU_FAN1:
                    // Register 0x27 holds the minimum duty and 0x2A the maximum, each 0 to 255,
                    // converted to a rounded percentage. 127 gives 498.04 + 5 = 503, then 503/10 =
                    // 50 by integer division; 255 gives 100.
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x27);
                    MinSpeed = (int)((float)temp / 255 * 1000 + 5) / 10;

                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x2A);
                    MaxSpeed = (int)((float)temp / 255 * 1000 + 5) / 10;

                    // Registers 0x22 and 0x24 are returned as raw bytes for the low and high
                    // temperatures.
                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x24);
                break;

                case (int)Mainboard.SYSTEMINFOR.HW_CPU_FAN2:
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                    MinSpeed = (int)((float)temp / 255 * 1000 + 5) / 10;

                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2A);
                    MaxSpeed = (int)((float)temp / 255 * 1000 + 5) / 10;

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                break;

                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN1:
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x27);
                    MinSpeed = (int)((float)temp / 255 * 1000 + 5) / 10;

                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x2A);
                    MaxSpeed = (int)((float)temp / 255 * 1000 + 5) / 10;

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x24);
                break;

                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN2:
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x27);
                    MinSpeed = (int)((float)temp / 255 * 1000 + 5) / 10;

                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x2A);
                    MaxSpeed = (int)((float)temp / 255 * 1000 + 5) / 10;

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);
                break;

                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN3:
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x27);
                    MinSpeed = (int)((float)temp / 255 * 1000 + 5) / 10;

                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x2A);
                    MaxSpeed = (int)((float)temp / 255 * 1000 + 5) / 10;

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x24);
                break;

                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN4:
                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x27);
                    MinSpeed = (int)((float)temp / 255 * 1000 + 5) / 10;

                    temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x2A);
                    MaxSpeed = (int)((float)temp / 255 * 1000 + 5) / 10;

                    LowTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x22);
                    HighTemp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);
                    break;
                 
            }
        }

        public override void getAutoFan(int FanControl,ref int MinSpeed,ref int MaxSpeed)
        {
            switch (FanControl)
            {
                case (int)Mainboard.SYSTEMINFOR.HW_CPU_FAN1:
                    // Channel numbers match setFanControl (2, 1, 8, 3, 9, 1); the service fills
                    // both speeds by reference.
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(2, ref MinSpeed, ref MaxSpeed);
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_CPU_FAN2:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref MaxSpeed);
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN1:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(8, ref MinSpeed, ref MaxSpeed);
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN2:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(3, ref MinSpeed, ref MaxSpeed);
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN3:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(9, ref MinSpeed, ref MaxSpeed);
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN4:
                    Class_PELRAVELSuperIOService.hw_getnAutoFan(1, ref MinSpeed, ref MaxSpeed);
                    break;
            }
        }

        public override void getDefaultFanTempControl(int FanControl, ref int MinSpeed, ref int MaxSpeed, ref int LowTemp, ref int HighTemp, bool HW2 = false)
        {
            byte temp = 0;
            switch (FanControl)
            {
                //CPU Fan 1
                case (int)Mainboard.SYSTEMINFOR.HW_CPU_FAN1:
                    // Defaults come from each fan's nine-slot block in DefaultValue. Slots +1 and
                    // +4 give the minimum and maximum duty, converted as in getFanTempControl, and
                    // slots +6 and +8 give the temperatures.
                    temp = (byte)DefaultValue[10];
                    MinSpeed = (int)((float)temp / 255 * 1000 + 5) / 10;

                    temp = (byte)DefaultValue[13];
                    MaxSpeed = (int)((float)temp / 255 * 1000 + 5) / 10;

                    LowTemp = (byte)DefaultValue[15];
                    HighTemp = (byte)DefaultValue[17];
                break;

                //CPU Fan 2
                case (int)Mainboard.SYSTEMINFOR.HW_CPU_FAN2:
                    temp = (byte)DefaultValue[1];
                    MinSpeed = (int)((float)temp / 255 * 1000 + 5) / 10;

                    temp = (byte)DefaultValue[4];
                    MaxSpeed =(int)((float)temp / 255 * 1000 + 5) / 10;

                    LowTemp = (byte)DefaultValue[6];
                    HighTemp = (byte)DefaultValue[8];
                break;

                //System Fan 1
                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN1:
                    temp = (byte)DefaultValue[28];
                    MinSpeed = (int)((float)temp / 255 * 1000 + 5) / 10;

                    temp = (byte)DefaultValue[31];
                    MaxSpeed = (int)((float)temp / 255 * 1000 + 5) / 10;

                    LowTemp = (byte)DefaultValue[33];
                    HighTemp = (byte)DefaultValue[35];
                break;

                //System Fan 2
                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN2:
                    temp = (byte)DefaultValue[19];
                    MinSpeed = (int)((float)temp / 255 * 1000 + 5) / 10;

                    temp = (byte)DefaultValue[22];
                    MaxSpeed = (int)((float)temp / 255 * 1000 + 5) / 10;

                    LowTemp = (byte)DefaultValue[24];
                    HighTemp = (byte)DefaultValue[26];
                break;

                //System Fan 3
                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN3:
                    temp = (byte)DefaultValue[37];
                    MinSpeed = (int)((float)temp / 255 * 1000 + 5) / 10;

                    temp = (byte)DefaultValue[40];
                    MaxSpeed = (int)((float)temp / 255 * 1000 + 5) / 10;

                    LowTemp = (byte)DefaultValue[42];
                    HighTemp = (byte)DefaultValue[44];
                break;

                //System Fan 4
                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN4:
                    // System fan 4 reuses CPU fan 2's block at slots 1 to 8.
                    temp = (byte)DefaultValue[1];
                    MinSpeed = (int)((float)temp / 255 * 1000 + 5) / 10;

                    temp = (byte)DefaultValue[4];
                    MaxSpeed = (int)((float)temp / 255 * 1000 + 5) / 10;

                    LowTemp = (byte)DefaultValue[6];
                    HighTemp = (byte)DefaultValue[8];
                    break;
            }
        }

        public override void setFanTempControl(int FanControl, int MinSpeed, int MaxSpeed, int LowTemp, int HighTemp, bool HW2 = false)
        {
            bsetFanControl = true;//防呆

            switch (FanControl)
            {
                case (int)Mainboard.SYSTEMINFOR.HW_CPU_FAN1:
                    // Sequence per fan: the mode byte goes to register 2, then the curve with
                    // LowTemp passed for both of the first two temperature points, then 0x65 into
                    // 0x35, a 150 ms pause, and 0 into 0x36.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 2, 0x42);

                    Class_PELRAVELSuperIOService.hw_setFanTempControl(2, MinSpeed, MaxSpeed, LowTemp,
                            LowTemp, HighTemp, 121);

                    // The 150 ms Join separates these two final register writes on every fan, so
                    // they never reach the chip back to back.
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(2, 0x36, 0);
                break;

                case (int)Mainboard.SYSTEMINFOR.HW_CPU_FAN2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x42);

                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, MaxSpeed, LowTemp,
                        LowTemp, HighTemp, 121);

                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0);
                break;

                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN1:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 2, 0x40);

                    Class_PELRAVELSuperIOService.hw_setFanTempControl(8, MinSpeed, MaxSpeed, LowTemp,
                        LowTemp, HighTemp, 119);

                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(8, 0x36, 0);
                break;

                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN2:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 2, 0x40);

                    Class_PELRAVELSuperIOService.hw_setFanTempControl(3, MinSpeed, MaxSpeed, LowTemp,
                        LowTemp, HighTemp, 119);

                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(3, 0x36, 0);
                break;

                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN3:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 2, 0x40);

                    Class_PELRAVELSuperIOService.hw_setFanTempControl(9, MinSpeed, MaxSpeed, LowTemp,
                        LowTemp, HighTemp, 119);

                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(9, 0x36, 0);
                break;

                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN4:
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 2, 0x40);

                    Class_PELRAVELSuperIOService.hw_setFanTempControl(1, MinSpeed, MaxSpeed, LowTemp,
                        LowTemp, HighTemp, 119);

                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x35, 0x65);
                    System.Threading.Thread.CurrentThread.Join(150);
                    Class_PELRAVELSuperIOService.hw_setnFanMode(1, 0x36, 0);
                break;
            }
            bsetFanControl = false;//防呆
        }

        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan();
        }

        public override bool setAutoFanEnd()
        {
           return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd();
        }

        /// <summary>
        /// Returns false when the high nibble of register 2 is 0, or when register 0x24 (the value
        /// getFanTempControl reports as HighTemp) is below 40. It returns true otherwise, including
        /// for fans not listed.
        /// </summary>
        public override bool GetFanMode(int Fan)
        {
            int att = 0;
            int LowTemp = 0;
            switch (Fan)
            {
                case (int)Mainboard.SYSTEMINFOR.HW_CPU_FAN1:
                    att = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 2);
                    LowTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(2, 0x24);

                    if ((att & 0xF0) == 0 || LowTemp < 40)
                        return false;
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_CPU_FAN2:
                    att = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 2);
                    LowTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);

                    if ((att & 0xF0) == 0 || LowTemp < 40)
                        return false;
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN1:
                    att = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 2);
                    LowTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(8, 0x24);

                    if ((att & 0xF0) == 0 || LowTemp < 40)
                        return false;
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN2:
                    att = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 2);
                    LowTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(3, 0x24);

                    if ((att & 0xF0) == 0 || LowTemp < 40)
                        return false;
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN3:
                    att = Class_PELRAVELSuperIOService.hw_getnFanMode(9,2);
                    LowTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(9, 0x24);

                    if ((att & 0xF0)==0  || LowTemp < 40 )
                        return false;
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN4:
                    att = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 2);
                    LowTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(1, 0x24);

                    if ((att & 0xF0) == 0 || LowTemp < 40)
                        return false;
                    break;
            }

            return true;
        }

        /// <summary>
        /// Same test against the defaults, using slot +0 as the mode byte and slot +8 as the
        /// temperature. Mode 0x40 with 45 gives true; mode 0x0F gives false.
        /// </summary>
        public override bool GetDefaultFanMode(int Fan)
        {
            int att = 0;
            int LowTemp = 0;
            switch (Fan)
            {
                case (int)Mainboard.SYSTEMINFOR.HW_CPU_FAN1:
                    att = DefaultValue[9];
                    LowTemp = DefaultValue[17];

                    if ((att & 0xF0) == 0 || LowTemp < 40)
                        return false;
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_CPU_FAN2:
                    att = DefaultValue[0];
                    LowTemp = DefaultValue[8];

                    if ((att & 0xF0) == 0 || LowTemp < 40)
                        return false;
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN1:
                    att = DefaultValue[27];
                    LowTemp = DefaultValue[35];

                    if ((att & 0xF0) == 0 || LowTemp < 40)
                        return false;
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN2:
                    att = DefaultValue[18];
                    LowTemp = DefaultValue[26];

                    if ((att & 0xF0) == 0 || LowTemp < 40)
                        return false;
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN3:
                    att = DefaultValue[36];
                    LowTemp = DefaultValue[44];

                    if ((att & 0xF0) == 0 || LowTemp < 40)
                        return false;
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_SYS_FAN4:
                    att = DefaultValue[0];
                    LowTemp = DefaultValue[8];

                    if ((att & 0xF0) == 0 || LowTemp < 40)
                        return false;
                break;
            }
            return true;
        }
        #endregion

        #region 電源模式
        /// <summary>
        /// 讀取電源卡的指定電壓數值RAW DATA
        /// </summary>
        /// <param name="pw"></param>
        /// <returns></returns>
        public override double getPowerCardValue(int pw)
        {
            return 0;
        }

        /// <summary>
        /// 取得Hotware電源卡的電壓
        /// </summary>
        /// <param name="pw"></param>
        /// <returns></returns>
        public override string getPowerCardVoltValue(int pw)
        {
            string val = "";
            double HWUnit = getPowerCardValue(pw);

            // The raw power-card reading is multiplied by 8 and formatted with four decimals.
            val = (HWUnit * 8).ToString("#0.0000");
            
            return val;
        }

        public override string getPowerCardAmpValue()
        {
            string val = "";
            double hwUnit1 = 0;
            double hwUnit2 = 0;
            double hwUnit3 = 0;
            double sum = 0;

            hwUnit1 = getPowerCardValue((int)POWERCARD.V1);
            hwUnit2 = getPowerCardValue((int)POWERCARD.V2);
            hwUnit3 = getPowerCardValue((int)POWERCARD.V3);

            // Each channel is converted separately before summing: channel 1 is raw*8/54.214 + 1,
            // channel 2 is raw*8/52.56959, and channel 3 is (raw*8 - 80.832)/88.9467 + 1.
            hwUnit1 = (hwUnit1 * 8 / 54.214) + 1;
            hwUnit2 = hwUnit2 * 8 / 52.56959;
            hwUnit3 = (hwUnit3 * 8 - 80.832) / 88.9467 + 1;

            sum = hwUnit1 + hwUnit2 + hwUnit3;

            val = string.Format("{0:00.00} A", sum);

            return val;
        }

        public override string getPowerCardWattValue()
        {
            string val = "";
            double hwUnit1, hwUnit2, hwUnit3 = 0;
            double sum = 0;

            hwUnit1 = getPowerCardValue((int)POWERCARD.V1);
            hwUnit2 = getPowerCardValue((int)POWERCARD.V2);
            hwUnit3 = getPowerCardValue((int)POWERCARD.V3);

            // The same per-channel results are multiplied by 3.3, 5 and 12, summed, and formatted
            // with two decimals and a W suffix.
            hwUnit1 = (hwUnit1 * 8 / 54.214 + 1) * 3.3;
            hwUnit2 = hwUnit2 * 8 / 52.56959 * 5;
            hwUnit3 = ((hwUnit3 * 8 - 80.832) / 88.9467 + 1) * 12;

            sum = (hwUnit1 + hwUnit2 + hwUnit3);

            val = string.Format("{0:00.00} W", sum);

            return val;
        }

        public override string getPowerCardWattValue(int pw)
        {
            double hwUnit1 = 0;
            hwUnit1 = getPowerCardValue(pw);
            // Readings of 0 or less give 0 W, so the constant terms in the formulas apply only to
            // positive readings.
            if (hwUnit1 > 0)
            {
                switch (pw)
                {
                    
                    case (int)POWERCARD.V1:
                        hwUnit1 = (hwUnit1 * 8 / 54.214 + 1) * 3.3;
                        break;
                    case (int)POWERCARD.V2:
                        hwUnit1 = hwUnit1 * 8 / 52.56959 * 5;
                        break;
                    case (int)POWERCARD.V3:
                        hwUnit1 = ((hwUnit1 * 8 - 80.832) / 88.9467 + 1) * 12;
                        break;
                }
            }
            else 
                hwUnit1 = 0;


            string val = string.Format("{0:00.00} W", hwUnit1);

            return val;
        }

        /// <summary>
        /// 獲取GP Mode目前狀態
        /// </summary>
        /// <returns></returns>
        public override int getGPMode()
        {
            return GPMode;
        }

        /// <summary>
        /// 設定GPMode狀態
        /// </summary>
        /// <param name="_mode"></param>
        public override void setGPMode(int _mode)
        {
            GPMode = _mode;
        }

        /// <summary>
        /// Each phase step runs only for items that have a label, and the VTT step only when the
        /// constructor found a VTT item.
        /// </summary>
        public override void runGPMode()
        {
            switch (GPMode)
            {
                case (int)Mainboard.POWERMODE.GPMODE_NORMAL: // Normal

                    // Normal mode takes its phase count from the HW_LED2 WIDTH entry of
                    // SystemInfor, the string 8, converted through double to 8.
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_1) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_1, (int)Convert.ToDouble(SystemInfor((int)Mainboard.SYSTEMINFOR.HW_LED2, (int)LANGUAGE.WIDTH)));

                    // Phases 2 to 6 are given setting 1 in normal mode and 0 in turbo and ECO.
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_2) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_2, 1);

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_3) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_3, 1);

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_4) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_4, 1);

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_5) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_5, 1);

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_6) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_6, 1);

                    // Normal and turbo both write back the VTT position read at construction.
                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                    break;

                case (int)Mainboard.POWERMODE.GPMODE_TURBO: // TURBO

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_1) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_1, 0);

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_2) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_2, 0);

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_3) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_3, 0);

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_4) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_4, 0);

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_5) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_5, 0);

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_6) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_6, 0);

                    if (vttVol >= 0 && vtt >= 0)
                        setVol(vttVol, vtt);
                  
                    break;


                case (int)Mainboard.POWERMODE.GPMODE_ECO: // ECO
                     if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_1) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_1, 0);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_2) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_2, 0);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_3) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_3, 0);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_4) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_4, 0);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_5) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_5, 0);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_6) != "")
                        setPhase((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_6, 0);

                    // ECO writes one position below it, so position 12 becomes 11. A vtt of 0
                    // skips the write, because the condition needs at least 1.
                    if (vttVol >= 0 && vtt >= 1)
                        setVol(vttVol, vtt - 1);

                    break;
            }
        }
   
        public override double getPowerSaving(bool bHWAction = false)
        {
            int iout = (int)getIout(bHWAction);

            if (iout > 100)
                iout = 90;

            double val = getEfficiency(bHWAction);

            Random rnd = new Random();
            int num= rnd.Next(1, 10);

            if (val < 0) val = 2 / num;

            return val;
        }

        public override string getPowerSavingValue()
        {
            string val = "";
               val = string.Format("{0:00.0} %",getPowerSaving(false));
            return val;
        }

        public override void setOCMode(int _mode)
        {
            OCMode = _mode;
        }

        /// <summary>
        /// 獲取目前OC Mode設定
        /// </summary>
        /// <returns></returns>
        public override int getOCMode()
        {
            return OCMode;
        }

        public override bool checkOCGenie(bool bHWAction = false)
        {
            bool bOCGenie = false;

            if (bHWAction)
            {
                m_OCGenie = 0;

                bOCGenie = (m_OCGenie != 1) ? true : false;
            }
            return bOCGenie;
        }

        /// <summary>
        /// Returns the inverse of the cached state. Only LED2 reads hardware: it enables GPIO
        /// (0x05, 1) and reads its output level, so a low level reports true.
        /// </summary>
        public override bool getPhaseLED(int LED, bool bHWAction = false)
        {
            bool bPhaseLED = false;

            switch (LED)
            {
                case (int)Mainboard.SYSTEMINFOR.HW_LED1:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.HW_LED1) != "")
                    {
                        m_Led1 = true;
                    }
                    bPhaseLED = !m_Led1;
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_LED2:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.HW_LED2) != "")
                    {
                        Class_PELRAVELSuperIOService.hw_enableGPIO(0x05, 1);
                        m_Led2 = Convert.ToBoolean(Class_PELRAVELSuperIOService.hw_getOutputGPIO(0x05, 1));
                    }
                    
                    bPhaseLED = !m_Led2;
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_LED3:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.HW_LED3) != "")
                    {
                        m_Led3 = true;
                    }
                    bPhaseLED = !m_Led3;
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_LED4:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.HW_LED4) != "")
                    {
                        m_Led4 = true;
                    }
                    bPhaseLED = !m_Led4;
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_LED5:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.HW_LED5) != "")
                    {
                        m_Led5 = true;
                    }
                    bPhaseLED = !m_Led5;
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_LED6:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.HW_LED6) != "")
                    {
                        m_Led6 = true;
                    }
                    bPhaseLED = !m_Led6;
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_LED7:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.HW_LED7) != "")
                    {
                        m_Led7 = true;
                    }
                    bPhaseLED = !m_Led7;
                    break;
            }

            return bPhaseLED;
        }

        public override void setPhaseLED(int LED, bool ON)
        {
            switch (LED)
            {
                case (int)Mainboard.SYSTEMINFOR.HW_LED1:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_LED1) != "")
                    {
                    }
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_LED2:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_LED2) != "")
                    {
                        // Writes 0 for ON and 1 for OFF, which getPhaseLED inverts back, so a lit
                        // LED reads as true.
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x05, 1, ON ? 0 : 1, -1, -1, -1);
                    }
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_LED3:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_LED3) != "")
                    {
                    }
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_LED4:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_LED4) != "")
                    {
                    }
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_LED5:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_LED5) != "")
                    {
                    }
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_LED6:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_LED6) != "")
                    {
                    }
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_LED7:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_LED7) != "")
                    {
                    }
                    break;
            }
        }

        /// <summary>
        /// Converts a raw byte to a temperature with two quadratic fits split at 128, then
        /// truncates: 0 gives 60, 100 gives 135, and 128 gives 48.
        /// </summary>
        public int getgetDrMOSTemp(byte MOSTemp)
        {
            
            double temp;
            if (MOSTemp < 128)
                temp = -0.0013 * (MOSTemp * MOSTemp) + 0.8832 * MOSTemp + 60.623;
            else
                temp = - 0.0029 * (MOSTemp * MOSTemp) -0.1207 * MOSTemp + 111.63;
            return (int)temp;
        }

        public override double getIin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Vin, 0);
        }

        public override double getIout(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Iout, 0);
        }

        public override double getVin(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Vin, 0);
        }

        public override double getVout(bool bHWAction = false)
        {
            if (bHWAction)
            {
            }
            return Math.Max(m_Vout, 0);
        }

        public override double getPin(bool bHWAction = false)
        {
            return getVin(bHWAction) * getIin(bHWAction);
        }

        public override double getPout(bool bHWAction = false)
        {
            return getIout(bHWAction) * getVout(bHWAction);

        }

        /// <summary>
        /// Output power over input power in percent. Results above 100 are replaced by 90, and
        /// negative results by 0.
        /// </summary>
        public override double getEfficiency(bool bHWAction = false)
        {
            double efficiency = 0;
            double pin = getPin(bHWAction);
            double pout = getPout(bHWAction);

            efficiency = pout / pin * 100;
            if (efficiency > 100)
                efficiency = 90;

            return Math.Max(efficiency, 0);
        }

        public override string getPoutValue()
        {
            string val = "";
            val = string.Format("{0:00.000} W", getPout(false));
            return val;
        }

        public override string getEfficiencyValue()
        {
            string val = "";

               val = string.Format("{0:00.0} %", getEfficiency(false));

            return val;
        }
        #endregion

        #region CPU Phase相關控制項目
        /// <summary>
        /// Passes the CPU_PHASE address and the apsconfig bytes to the phase helper.
        /// </summary>
        public override bool checkCPUAutoPhase()
        {
            return uP1618.checkCPUAutoPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, apsconfig);
        }

        /// <summary>
        /// bHWAction true refreshes the cached phase of a labelled item. sPhase is rebuilt from the
        /// cache on every call.
        /// </summary>
        public override int getPhase(int Phase, ref string sPhase, bool bHWAction = false)
        {
            int iPhase = 0;
            int HWUnit = Phase;

            switch (HWUnit)
            {
                case (int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_1:
                    if (bHWAction )
                    {
                        
                        if(SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_1)!="")
                            m_Phase1 = getPhase1();
                    }
                    iPhase = m_Phase1;
                    // The low nibble is the phase count, so a cached 20 (auto off plus a count of
                    // 4) reads as 4 phase.
                    sPhase = Convert.ToString(iPhase & 0x0F) + " phase";
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_2:
                    if (bHWAction )
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_2) != "")
                            m_Phase2 = getPhase2();
                    }
                    iPhase = m_Phase2;

                   // The cache's high nibble selects the csPhase2To6 entry. getPhase2 returns 0 or
                   // 1, and 1 >> 4 = 0 selects Auto. The list must already hold that index.
                   sPhase = csPhase2To6[iPhase >> 4];
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_3:
                    if (bHWAction )
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_3) != "")
                            m_Phase3 = getPhase3();
                    }
                    iPhase = m_Phase3;

                    sPhase = csPhase2To6[iPhase  >> 4];
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_4) != "")
                            m_Phase4 = getPhase4();
                    }
                    iPhase = m_Phase4;
                   
                    sPhase = csPhase2To6[iPhase >> 4];
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_5) != "")
                            m_Phase5 = getPhase5();
                    }
                    iPhase = m_Phase5;
                    
                    sPhase = csPhase2To6[iPhase >> 4];
                    break;
                    
                case (int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_6) != "")
                            m_Phase6 = getPhase6();
                    }
                    iPhase = m_Phase6;
                    
                    sPhase = csPhase2To6[iPhase >> 4];
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_SVID_SUPPORT:
                    if (bHWAction && (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_1) == "CPU Phase Mode" ||
                        SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_1) == "CPU Phase"))
                    {
                        switch (iPhase)
                        {
                            case 0: m_svid = 0; sPhase = "Auto"; break;
                            default: m_svid = 2; sPhase = "Disabled"; break;
                        }
                    }
                    iPhase = m_svid;
                    break;
            }

            return iPhase;
        }

        /// <summary>
        /// 取得Phase1的狀態
        /// </summary>
        /// <returns></returns>
        private int getPhase1()
        {
            // Bit 4 is set when auto phase is off. The low part is 2 plus three GPIO bits, so auto
            // on with GPIOs 1, 0, 1 gives 4, and auto off with the same GPIOs gives 20.
            int phase_activated = (checkCPUAutoPhase() == true ? 0 : 1) << 4 ;

            int b0 = 2;
            int b1 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 5);
            int b2 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 6);
            int b3 = Class_PELRAVELSuperIOService.hw_getGPIO(7, 7);
            b0 = b0 + b1 + b2 + b3;
            
            return (phase_activated + b0);
        }

        /// <summary>
        /// 取得Phase2的狀態
        /// </summary>
        /// <returns></returns>
        private int getPhase2()
        {
            // Bit 0 of I/O port 0x50C, inverted, so 1 gives 0 and 0 gives 1.
            byte phase_activated = (byte)Class_PELRAVELCommService.readIOPort(0x50C);
            phase_activated &= (byte)(1);

            phase_activated = (byte)((phase_activated == 1) ? 0 : 1);
            return phase_activated;
        }

        /// <summary>
        /// 取得Phase3的狀態
        /// </summary>
        /// <returns></returns>
        private int getPhase3()
        {
            return 1;
        }

        /// <summary>
        /// 取得Phase4的狀態
        /// </summary>
        /// <returns></returns>
        private int getPhase4()
        {
            return 1;
        }

        /// <summary>
        /// 取得Phase5的狀態
        /// </summary>
        private int getPhase5()
        {
            return 1;
        }

        /// <summary>
        /// 取得Phase6的狀態
        /// </summary>
        private int getPhase6()
        {
            return 1;
        }

        /// <summary>
        /// Each item is forwarded only when SystemInfor gives it a label.
        /// </summary>
        public override void setPhase(int Phase, int PhaseNum)
        {
            switch (Phase)
            {
                case (int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_1:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_1) != "")
                        setPhase1(PhaseNum);
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_2:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_2) != "")
                        setPhase2(PhaseNum);
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_3:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_3) != "")
                        setPhase3(PhaseNum);
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_4:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_4) != "")
                        setPhase4(PhaseNum);
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_5:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_5) != "")
                        setPhase5(PhaseNum);
                    break;
                
                case (int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_6:

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_6) != "")
                        setPhase6(PhaseNum);
                    break;
            }
        }

        private void setPhase1(int PhaseNum)
        {
            // PhaseNum goes to the helper together with the apsconfig bytes and the CPU_PHASE
            // address.
            uP1618.setPhase((int)DEVICE_SLAVE_ADDRESS.CPU_PHASE, PhaseNum, apsconfig);
        }

        private void setPhase2(int PhaseNum)
        {
        }

        private void setPhase3(int PhaseNum)
        {
        }

        private void setPhase4(int PhaseNum)
        {
        }

        private void setPhase5(int PhaseNum)
        {
        }

        private void setPhase6(int PhaseNum)
        {
        }

        #endregion

        #region BIOS bit相關

        /// <summary>
        /// Reads single bits from CMOS bytes through readCMOS(0x72, index). BitArray numbers bits
        /// from the least significant, so element 5 of 0x20 is true.
        /// </summary>
        public override byte getCMOSFunc(int FuncType, ref string sFunc, bool bHWAction = false)
        {
            byte Value = 0;

            switch (FuncType)
            {
                 //HT Support bit
                case (int)Mainboard.FUNCTYPE.HTSUPPORT:
                    // Bit 5 of byte 0xEC: 0x24 gives 1, and 0x04 gives 0.
                    int iHT_Bit3 = 5;

                    Value = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    BitArray HT_Bit3 = new BitArray(new byte[] { Value });
                    Value = HT_Bit3[iHT_Bit3] ? (byte)1 : (byte)0;
                break;

                case (int)FUNCTYPE.CPU_PHASEMODE:
                    int iCPU_PhasMode = 4;

                    // Bit 4 is read through a bool-to-byte array, so 0x10 gives 1.
                    Value = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    BitArray sCPU_PhasMode = new BitArray(new byte[] { Value });
                    bool[] bits = new bool[sCPU_PhasMode.Count];
                    sCPU_PhasMode.CopyTo(bits, 0);

                    byte[] byteArray = bits.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    Value = byteArray[iCPU_PhasMode];
                break;

                case (int)FUNCTYPE.BCLK_TEST_PCI_FREQ:
                    // Keeps the low six bits of byte 0xED. For one specific name string returned
                    // by the CPU service, values of 27 or less are raised to 27.
                    Value = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xED));
                    Value = (byte)(Value & 0x3F);

                    string sCPU = "";
                    string sPCH = "";

                    string slProcessorVoltage = "";

                    Class_MSICPUService.getCPUInfo_Name(ref sCPU, ref sPCH, ref slProcessorVoltage);
                    if (sPCH.ToUpper() == "2600K") if (Value <= 27) Value = 27;
                break;

                case (int)FUNCTYPE.PLL_OVERRIDE: //PLL Override
                    int iPLL_OVERRIDE_Bit3 = 6;

                    // sFunc starts at the first name and is replaced by the entry for bits 6 and
                    // 7. 0x80 gives 2 (Enabled), while 0xC0 gives 3, past the three names, and
                    // keeps the first name.
                    sFunc = vt.PLLOverride[0];
                    Value = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xD8));
                    Value = (byte)(Value >> iPLL_OVERRIDE_Bit3);

                    if (Value < vt.PLLOverride.Count())
                        sFunc = vt.PLLOverride[Value];
                    break;

                case (int)FUNCTYPE.REDUCE_BOOT:
                    int iREDUCE_BOOT_Bit1 = 7;

                    // sFunc reports bit 1 as 1 or 0, while the return value is bit 7.
                    Value = Convert.ToByte(Class_PELRAVELCommService.readCMOS(0x72, 0xEC));
                    BitArray REDUCE_BOOT_Bit1 = new BitArray(new byte[] { Value });
                    bool bsFunc = REDUCE_BOOT_Bit1[1];
                    sFunc = bsFunc ? "1" : "0";
                    Value = REDUCE_BOOT_Bit1[iREDUCE_BOOT_Bit1] ? (byte)1 : (byte)0;
                break;
            }

            return Value;
        }

        public override void setCMOSFunc(int FuncType, byte ValueToSet)
        {
            int iIndex;

            byte iCMOS_Value;
            bool[] a;
            byte[] byteArray;
            switch (FuncType)
            {
                //HT Support bit
                case (int)Mainboard.FUNCTYPE.HTSUPPORT:
                    //6系主機必須為3/猴子可以為1，這邊必須此作動態判別，不然會導致6系他牌主機開不過去!!
                    iIndex = SystemInfor((int)Mainboard.SYSTEMINFOR.MAINBOARD_HARDWAREID).ToUpper() == "P67" ? 1 : 3;
                    // iIndex resolves to 3 here, since SystemInfor's hardware ID is not the one
                    // the test looks for; bit 2 is forced on as well.
                    int iIndexExtreme = 2;

                    iCMOS_Value = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xE7);
                    BitArray sValue = new BitArray(new byte[] { iCMOS_Value });
                    bool[] bits = new bool[sValue.Count];
                    sValue.CopyTo(bits, 0);
                    // The byte is split into an LSB-first 0/1 array and edited. On little-endian
                    // hosts it is reversed to MSB-first, then folded back with shift-or. For
                    // example, 0x20 with ValueToSet 1 sets bits 3 and 2 and writes 0x2C.
                    // ValueToSet should be 0 or 1, because a larger value is OR-ed in and spills
                    // into higher bits.
                    byteArray = bits.Select(bit => (byte)(bit ? 1 : 0)).ToArray();

                    byteArray[iIndex] = ValueToSet;
                    byteArray[iIndexExtreme] = 1;

                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(byteArray);
                    int turnvalue = byteArray.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xE7, turnvalue);
                break;

                case (int)Mainboard.FUNCTYPE.CPU_PHASEMODE:
                    int iCPU_PhasMode = 4;
                    int iCPU_PhasModeExtreme = 5;

                    iCMOS_Value = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);
                    BitArray CPU_PhasMode = new BitArray(new byte[] { iCMOS_Value });

                    a = new bool[CPU_PhasMode.Count];
                    CPU_PhasMode.CopyTo(a, 0);
                    byteArray = a.Select(bit => (byte)(bit ? 1 : 0)).ToArray();
                    // Sets bit 4 to ValueToSet and forces bit 5 on, so 0x00 with 1 writes 0x30.
                    // After the CMOS write, 0x86 goes to port 0xB2.
                    byteArray[iCPU_PhasMode] = ValueToSet;
                    byteArray[iCPU_PhasModeExtreme] = 1;

                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(byteArray);
                    turnvalue = byteArray.Aggregate(0, (acc, bit) => (acc << 1) | bit);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, turnvalue);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                break;

                case (int)Mainboard.FUNCTYPE.BCLK_TEST_PCI_FREQ:
                    int iBITS70TO75 = 7;

                    // Bits 6 and 7 are set over ValueToSet, so 30 becomes 30 | 0xC0 = 222. The
                    // 0x3F mask in getCMOSFunc reads 30 back.
                    int iValue = Convert.ToInt32(ValueToSet);
                    iValue |= 1 << iBITS70TO75;

                    int iBITS76TO77 = 6;
                    iValue |= 1 << iBITS76TO77;

                    Class_PELRAVELCommService.writeCMOS(0x72, 0xED, iValue);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                break;

                case (int)FUNCTYPE.PLL_OVERRIDE:
                    int iPLL_OVERRIDE_Bit3 = 6;

                    iCMOS_Value = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xD8);
                    // Keeps bits 0 to 5, puts ValueToSet in bits 6 and 7 and sets bit 0, so an old
                    // 0x12 with 2 writes 0x93. Values above 3 shift past bit 7 and give an int
                    // larger than a byte.
                    iCMOS_Value &= 63;

                    iValue = Convert.ToInt32(ValueToSet);

                    iValue = ((iValue << iPLL_OVERRIDE_Bit3) | iCMOS_Value);
                    iValue |= 1; //LSB 
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xD8, iValue);
                break;

                case (int)FUNCTYPE.REALTIME_MMIO:
                    int iREALTIME_MMIO_Bit3 = 4;

                    iCMOS_Value = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);                    
                    BitArray sREALTIME_MMIO_Bit3 = new BitArray(new byte[] { iCMOS_Value });

                    // Only bit 4 is set. BitArray.CopyTo into an int packs the eight bits back
                    // LSB-first, so 0x00 writes 0x10.
                    sREALTIME_MMIO_Bit3[iREALTIME_MMIO_Bit3] = true;

                    int[] byteArray1 = new int[1];
                    sREALTIME_MMIO_Bit3.CopyTo(byteArray1, 0);
                    
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, byteArray1[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                break;

                case (int)FUNCTYPE.REDUCE_BOOT:
                    int iREDUCE_BOOT_Bit0 = 0;
                    int iREDUCE_BOOT_Bit1 = 1;
                    int iREDUCE_BOOT_Bit2 = 2;

                    int iREDUCE_BOOT_Bit3 = 4;
                    int iREDUCE_BOOT_Bit4 = 5;
                    int iREDUCE_BOOT_Bit5 = 6;

                    iCMOS_Value = (byte)Class_PELRAVELCommService.readCMOS(0x72, 0xEC);

                    BitArray sREDUCE_BOOT_Bit3 = new BitArray(new byte[] { iCMOS_Value });

                    // Clears bits 0 and 6, sets bits 2 and 4, makes bits 1 and 5 follow ValueToSet
                    // > 0, and keeps bits 3 and 7. From 0x00, ValueToSet 1 writes 0x36 and 0
                    // writes 0x14.
                    sREDUCE_BOOT_Bit3[iREDUCE_BOOT_Bit0] = false;
                    sREDUCE_BOOT_Bit3[iREDUCE_BOOT_Bit1] = ValueToSet > 0;//LOAD_OPTIMIZED_DEFAULTS
                    sREDUCE_BOOT_Bit3[iREDUCE_BOOT_Bit2] = true;

                    sREDUCE_BOOT_Bit3[iREDUCE_BOOT_Bit3] = true;

                    sREDUCE_BOOT_Bit3[iREDUCE_BOOT_Bit4] = ValueToSet > 0;//OVERRIDE_ON
                    sREDUCE_BOOT_Bit3[iREDUCE_BOOT_Bit5] = false;

                    int[] reduceBootValue = new int[1];
                    sREDUCE_BOOT_Bit3.CopyTo(reduceBootValue, 0);
                    Class_PELRAVELCommService.writeCMOS(0x72, 0xEC, reduceBootValue[0]);
                    Class_PELRAVELCommService.writeIOPort(0xB2, 0x86);
                break;
            }
        }
        #endregion

        #region 電壓設定控制項目
        /// <summary>
        /// pos is a table position in the numbering that getVolCount, getVol and getVolDefault
        /// produce. A pos outside the table, including a -1 from a failed lookup, throws from the
        /// list indexer.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)Mainboard.SYSTEMINFOR.HW_RING_RATIO:
                    // The ring ratio at pos goes to the CPU service, so selecting the Auto entry
                    // sends -1.
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_RING_RATIO) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_0:
                    // Mailbox voltages are converted back from 1/100000 V by the private helpers
                    // below.
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_ROYAL_0) != "")
                        setSVIDVol((int)vt.Vol1[pos]);
                break;
            
                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_1:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_ROYAL_1) != "")
                        setVol1((int)vt.Vol2[pos]);
                break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_2:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_ROYAL_2) != "")
                        setRingVol((int)vt.Vol3[pos]);
                break;
                
                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_3:
                    // SMB items write the byte stored at the same position of their ToSMBVal
                    // table, so position 16 of Vol6 writes byte 0.
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_ROYAL_3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT,
                                        (byte)vt.Vol4ToSMBVal[pos]);
                break;
                
                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_4:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_ROYAL_4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT,
                                        (byte)vt.Vol5ToSMBVal[pos]);
                break;
                
                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_5:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_ROYAL_5) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT,
                                        (byte)vt.Vol6ToSMBVal[pos]);
                break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_7:
                    // hw_Drive_enableGPIO(3, 5) runs before the label check, so it happens even
                    // when the write is then skipped.
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);

                    if(SystemInfor((int)Mainboard.SYSTEMINFOR.HW_ROYAL_7) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT,
                                        (byte)vt.DDRRefToSMBVal[pos]);
                break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_8:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);
                    
                    if(SystemInfor((int)Mainboard.SYSTEMINFOR.HW_ROYAL_8) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT,
                                        (byte)vt.DDRRefToSMBVal[pos]);
                break;
                
                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_9:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);

                    if(SystemInfor((int)Mainboard.SYSTEMINFOR.HW_ROYAL_9) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT,
                                        (byte)vt.DDRRefToSMBVal[pos]);
                break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_10:
                    Class_PELRAVELSuperIOService.hw_Drive_enableGPIO(3, 5);

                    if(SystemInfor((int)Mainboard.SYSTEMINFOR.HW_ROYAL_10) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT,
                                        (byte)vt.DDRRefToSMBVal[pos]);
                break;

                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_11:
                    // The -1 Auto entry is sent as 0 by setGTVol; getGTOffset reads 0 back as -1.
                    if(SystemInfor((int)Mainboard.SYSTEMINFOR.HW_ROYAL_11) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                break;
                
                case (int)Mainboard.SYSTEMINFOR.HW_ROYAL_12:
                    if(SystemInfor((int)Mainboard.SYSTEMINFOR.HW_ROYAL_12) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT,
                                        (byte)vt.DDRRefToSMBVal[pos]);
                break;

                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_0:
                    // Selectors 0, 2, 1, 3, 4, 5 match the selectors getVol reads for the same
                    // items.
                    if(SystemInfor((int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_0) != "")
                        setVolOffset(0 , (int)vt.VolOffset1[pos]);
                break;
     
                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_1:
                    if(SystemInfor((int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_1) != "")
                        setVolOffset(2 , (int)vt.VolOffset2[pos]);
                break;

                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_2:
                    if(SystemInfor((int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_2) != "")
                        setVolOffset(1 , (int)vt.VolOffset3[pos]);
                break;

                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_3:
                    if(SystemInfor((int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_3) != "")
                        setVolOffset(3 , (int)vt.VolOffset4[pos]);
                break;

                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_4:
                    if(SystemInfor((int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_4) != "")
                        setVolOffset(4 , (int)vt.VolOffset5[pos]);
                break;

                case (int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_5:
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.OVCLK_ROYAL_5) != "")
                            setVolOffset(5, (int)vt.VolOffset6[pos]);
                break;
            }
        }

        private void setVol1(int pos)
        {
            // Converts 1/100000 V to 1/1024 V units with integer rounding: 120000*1024/10000 =
            // 12288, plus 5 gives 12293, divided by 10 gives 1229. getVCoreOffset reads 1229 back
            // as 120000. Negative input (Auto) sends 0, which reads back as -1. The largest table
            // value, 210000, keeps the product at 215040000, within int range.
            Class_MSICPUService.setMailBoxData(0x11, 0x0, (pos < 0 ? 0 : (((pos * 1024) / 10000) + 5)/10), false);
        }

        private void setSVIDVol(int Vol)
        {
            // Same conversion for mailbox item 0x13: 180000 becomes 18432 + 5 = 18437, divided by
            // 10 gives 1843, which getSVIDOffset reads back as 180000.
            Class_MSICPUService.setMailBoxData(0x13, 0x0, (Vol < 0 ? 0 : (((Vol * 1024) / 10000) +5)/10) , false);
        }

        private void setRingVol(int Vol)
        {
            // The ring voltage uses mailbox item (0x11, 0x2) with the same conversion and the same
            // 0-for-Auto rule.
            Class_MSICPUService.setMailBoxData(0x11, 0x2, (Vol < 0 ? 0 : (((Vol * 1024)/10000) + 5)/10), false);
        }

        private void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0x1, (Vol < 0 ? 0 : (((Vol * 1024) / 10000) + 5)/10), false);
        }

        private void setVolOffset(int Vol, int Offset)
        {
            // Zero is sent unchanged. 5000 becomes 512 + 5 = 517, divided by 10 gives 51, which
            // getVolOffset reads back as 5000. The largest table offset, 495000, gives a product
            // of 506880000, within int range.
            Class_MSICPUService.setMailBoxOffsetData(Vol, (Offset == 0 ? Offset : (((Offset * 1024) / 10000)+5)/10));
        }
        #endregion

        #region 主板資訊
        /// <summary>
        /// Board description keyed by SYSTEMINFOR. An empty string marks an item as absent, and
        /// most members check for it before touching hardware. index selects sub-values such as
        /// image paths and coordinates for the LED and image items.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string val = "";
            byte newbios = 0;
            switch (info)
            {
                case (int)SYSTEMINFOR.MAINBOARD_BRAND: val = "Intel"; break;
                case (int)SYSTEMINFOR.MOTHERBOARD_BRAND: val = "Intel"; break;

                case (int)SYSTEMINFOR.MAINBOARD_HARDWAREID: val = "Z87"; break;
                case (int)SYSTEMINFOR.MOTHERBOARD_HARDWAREID: val = "Z87"; break;
                case (int)SYSTEMINFOR.MAINBOARD_SUPERIO: val = "Nuvoton"; break;
                // The ring ratio label that follows is non-empty only when the last RingRatio
                // entry is 80. If RingRatio is empty, the index becomes -1 and the call throws.
                case (int)SYSTEMINFOR.MAINBOARD_SUPERIO_MODEL: val = "NCT6779D"; break;

                //Clock
                case (int)SYSTEMINFOR.HW_RING_RATIO: val = (vt.RingRatio[vt.RingRatio.Count - 1] == 80) ? "Ring Ratio" : ""; break;
                case (int)SYSTEMINFOR.HW_CORE_TURBO_RATIO: val = "CPU Ratio"; break;
                case (int)SYSTEMINFOR.HW_GPU_FREQUENCY: val = "1"; break;

                case (int)SYSTEMINFOR.HW_CPU_CLOCK_MULTIPLIER: val = "1"; break;
                case (int)SYSTEMINFOR.HW_RAM_CAPACITY:val = "100"; break;
                case (int)SYSTEMINFOR.HW_CPU_CLOCK: val = "Base Clock (MHz)"; break;
                case (int)SYSTEMINFOR.HW_CPU_DRAM_TYPE: val = "1"; break;
                case (int)SYSTEMINFOR.HW_DRAM_TYPE: val = "1"; break;
                case (int)SYSTEMINFOR.HW_ROYAL_0: val = "VCCIN Voltage"; break;
                case (int)SYSTEMINFOR.HW_ROYAL_1: val = "CPU Core Voltage"; break;
                case (int)SYSTEMINFOR.HW_ROYAL_2: val = "Ring Voltage"; break;
                case (int)SYSTEMINFOR.HW_ROYAL_3: val = "PCH 1.05 Voltage"; break;
                case (int)SYSTEMINFOR.HW_ROYAL_4: val = "PCH 1.5 Voltage"; break;
                case (int)SYSTEMINFOR.HW_ROYAL_5: val = "DRAM Voltage"; break;
                case (int)SYSTEMINFOR.HW_ROYAL_6: val = "DDR VREF"; break;
                // Reference items 7 to 10 and 12, system fan 4 and the phase items report empty
                // labels, so the label checks elsewhere skip their SMB reads and writes, phase
                // changes and fan reads.
                case (int)SYSTEMINFOR.HW_ROYAL_7: val = ""; break;
                case (int)SYSTEMINFOR.HW_ROYAL_8: val = ""; break;
                case (int)SYSTEMINFOR.HW_ROYAL_9: val = ""; break;
                case (int)SYSTEMINFOR.HW_ROYAL_10: val = ""; break;
                case (int)SYSTEMINFOR.HW_ROYAL_11: val = "GT Voltage"; break;
                case (int)SYSTEMINFOR.HW_ROYAL_12: val = ""; break;
                case (int)SYSTEMINFOR.OVCLK_ROYAL_0: val = "CPU Core Voltage Offset"; break;
                case (int)SYSTEMINFOR.OVCLK_ROYAL_1: val = "Ring Voltage Offset"; break;
                case (int)SYSTEMINFOR.OVCLK_ROYAL_2: val = "GT Voltage Offset"; break;
                case (int)SYSTEMINFOR.OVCLK_ROYAL_3: val = "SA Voltage Offset"; break;
                case (int)SYSTEMINFOR.OVCLK_ROYAL_4: val = "IO Analog Voltage Offset"; break;
                case (int)SYSTEMINFOR.OVCLK_ROYAL_5: val = "IO Digital Voltage Offset"; break;
                case (int)SYSTEMINFOR.HW_VOLTAGE_BAR1: val = "GT Voltage"; break;
                case (int)SYSTEMINFOR.HW_VOLTAGE_BAR2: val = "DRAM Voltage"; break;
                case (int)SYSTEMINFOR.HW_VOLTAGE_BAR3: val = "CPU IO Voltage"; break;
                case (int)SYSTEMINFOR.HW_VOLTAGE_BAR4: val = "CPU SA Voltage"; break;
                case (int)SYSTEMINFOR.HW_VOLTAGE_BAR5: val = "VCCIN Voltage"; break;
                case (int)SYSTEMINFOR.HW_VOLTAGE_BAR6: val = "CPU Ring Voltage"; break;
                case (int)SYSTEMINFOR.HW_VOLTAGE_BAR7: val = "PCH 1.05 Voltage"; break;
                case (int)SYSTEMINFOR.HW_FAN_THRESHOLD: val = ""; break;

                //Fan
                //BIOS UI名稱
                case (int)SYSTEMINFOR.HW_CPU_FAN1: val = "CPU Fan 1"; break;
                case (int)SYSTEMINFOR.HW_CPU_FAN2: val = "CPU Fan 2"; break;
                case (int)SYSTEMINFOR.HW_SYS_FAN1: val = "System Fan 1"; break;
                case (int)SYSTEMINFOR.HW_SYS_FAN2: val = "System Fan 2"; break;
                case (int)SYSTEMINFOR.HW_SYS_FAN3: val = "System Fan 3"; break;
                case (int)SYSTEMINFOR.HW_SYS_FAN4: val = ""; break;

                //Phase
                case (int)SYSTEMINFOR.HW_NEVER_TOUCH_1: val = ""; break;
                case (int)SYSTEMINFOR.HW_NEVER_TOUCH_2: val = ""; break;
                case (int)SYSTEMINFOR.HW_NEVER_TOUCH_3: val = ""; break;
                case (int)SYSTEMINFOR.HW_NEVER_TOUCH_4: val = ""; break;
                case (int)SYSTEMINFOR.HW_NEVER_TOUCH_5: val = ""; break;
                case (int)SYSTEMINFOR.HW_NEVER_TOUCH_6: val = ""; break;

                //LED
                case (int)SYSTEMINFOR.HW_LED1:
                    // index is compared with LANGUAGE values that start at 25700000, so the
                    // default index of 0 matches none of them and falls to the default branch.
                    switch (index)
                    {
                        case (int)LANGUAGE.DEFAULT:
                            val = "image2\\LED\\AllD\\All_Default.bmp";
                        break;
                        case (int)LANGUAGE.DOWN:
                            val = "image2\\LED\\All\\All_Down.bmp";
                        break;
                        case (int)LANGUAGE.UP:
                            val = "image2\\LED\\All\\All_Over.bmp";
                        break;
                        case (int)LANGUAGE.DISABLE:
                            val = "image2\\LED\\All\\All_Disable.bmp";
                        break;
                        default:
                            int PhaseCount = 0;
                            if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_1, index) != "")PhaseCount++;
                            if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_2, index) != "")PhaseCount++;
                            if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_3, index) != "")PhaseCount++;
                            if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_4, index) != "")PhaseCount++;
                            if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_5, index) != "")PhaseCount++;
                            if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NEVER_TOUCH_6, index) != "")PhaseCount++;
                        break;
                    }
                break;
                case (int)SYSTEMINFOR.HW_LED2: 
                    switch (index)
                    {
                        case (int)LANGUAGE.DEFAULT:
                            if (SystemInfor((int)SYSTEMINFOR.HW_NEVER_TOUCH_1, index) != "") val = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Default.bmp";
                        break;
                        case (int)LANGUAGE.DOWN:
                            val = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Down.bmp";
                        break;
                        case (int)LANGUAGE.UP:
                            val = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Over.bmp";
                        break;
                        case (int)LANGUAGE.DISABLE:
                            val = "image2\\LED\\CPU Phase LED\\CPU Phase LED_Disable.bmp";
                        break;
                        case (int)LANGUAGE.X:
                            val = "630";
                        break;
                        case (int)LANGUAGE.Y:
                            val = "14";
                        break;
                        // runGPMode reads this WIDTH value as the phase count for normal mode.
                        case (int)LANGUAGE.WIDTH:
                            val = "8";
                        break;
                        case (int)LANGUAGE.HEIGHT:
                            val = "557";
                        break;
                        case (int)LANGUAGE.FONT_SIZE:
                            val = "15";
                        break;
                        default:
                            // With the default index, the label is the HW_NEVER_TOUCH_1 label plus
                            // " LED", or an empty string when that label is empty, as it is here.
                            val = SystemInfor((int)SYSTEMINFOR.HW_NEVER_TOUCH_1, index) == "" ? "" : SystemInfor((int)SYSTEMINFOR.HW_NEVER_TOUCH_1, index) + " LED";
                        break;
                    }
                break;
                case (int)SYSTEMINFOR.HW_LED3: 
                     switch (index)
                    {
                        case (int)LANGUAGE.DEFAULT:
                            if (SystemInfor((int)SYSTEMINFOR.HW_NEVER_TOUCH_2, index) != "") val = "image2\\LED\\drmos\\DrMOS LED_(default).bmp";
                        break;
                        case (int)LANGUAGE.DOWN:
                            val = "image2\\LED\\drmos\\DrMOS LED_(down).bmp";
                        break;
                        case (int)LANGUAGE.UP:
                            val = "image2\\LED\\drmos\\DrMOS LED_(over).bmp";
                        break;
                        case (int)LANGUAGE.DISABLE:
                            val = "image2\\LED\\drmos\\DrMOS LED_(disable).bmp";
                        break;
                        case (int)LANGUAGE.X:
                            val = "458";
                        break;
                        case (int)LANGUAGE.Y:
                            val = "14";
                        break;
                        case (int)LANGUAGE.WIDTH:
                            val = "1";
                        break;
                        case (int)LANGUAGE.HEIGHT:
                            val = "537";
                        break;
                        case (int)LANGUAGE.WIDHT:
                            val = "1";
                        break;
                        case (int)LANGUAGE.HEITH:
                            val = "1";
                        break;
                        case (int)LANGUAGE.FONT_SIZE:
                            val = "15";
                        break;
                        default:
                            val = SystemInfor((int)SYSTEMINFOR.HW_NEVER_TOUCH_2, index) == "" ? "" : SystemInfor((int)SYSTEMINFOR.HW_NEVER_TOUCH_2, index) + " LED";
                        break;
                    }
                break;


                case (int)SYSTEMINFOR.HW_MBIMAGE:
                    switch (index)
                    {
                        case (int)LANGUAGE.X:
                            val = "686";
                        break;
                        case (int)LANGUAGE.Y:
                            val = "48";
                            break;
                        default: val = "1";
                        break;
                    }
                break;
                case (int)SYSTEMINFOR.HW_CPUIMAGE:
                    switch (index)
                    {
                        case (int)LANGUAGE.X:
                            val = "430";
                        break;
                        case (int)LANGUAGE.Y:
                            val = "68";
                        break;
                        default: val = "image2\\LED\\N_CPU_Intel.bmp";
                        break;
                    }
                break;
                case (int)SYSTEMINFOR.HW_DDR1IMAGE:
                    switch (index)
                    {
                        case (int)LANGUAGE.X:
                            val = "589";
                        break;
                        case (int)LANGUAGE.Y:
                            val = "36";
                            break;
                        default: val = "image2\\LED\\N_DDR2.bmp"; 
                        break;
                    }
                break;
                case (int)SYSTEMINFOR.HW_DDR2IMAGE:
                    switch (index)
                    {
                        case (int)LANGUAGE.X:
                            val = "630";
                        break;
                        case (int)LANGUAGE.Y:
                            val = "36";
                            break;
                        default: val = "image2\\LED\\N_DDR2.bmp"; 
                        break;
                    }
                break;

                case (int)SYSTEMINFOR.HW_CPUPHASEIMAGE:
                    switch (index)
                    {
                        case (int)LANGUAGE.X:
                            val = "686";
                        break;
                        case (int)LANGUAGE.Y:
                            val = "93";
                        break;
                        default: val = "1"; 
                        break;
                    }
                break;

                case (int)SYSTEMINFOR.HW_SMBCOLOR: val = "1"; break;
                case (int)SYSTEMINFOR.MAINBOARD_FLAG1_VERIFY: val = "1"; break;
                case (int)SYSTEMINFOR.MOTHERBOARD_MBENABLE: val = "1"; break;
                
                case (int)SYSTEMINFOR.MAINBOARD_HW_SENSOR_TITLE: val = ""; break;

                case (int)SYSTEMINFOR.HW_CPU_TEMPERATURE: val = "CPU"; break;
                case (int)SYSTEMINFOR.HW_SYSTEM_TEMPERATURE: val = "System"; break;
                case (int)SYSTEMINFOR.HW_NORTHBRIDGE_TEMPERATURE: val = ""; break;

                case (int)SYSTEMINFOR.MAINBOARD_HW_SENSOR_R_REXTP: val = "Killer"; break;

                case (int)SYSTEMINFOR.MAINBOARD_HW_SENSOR_C_VCCSS5: val = "1"; break;
                // Top bit of the new-BIOS byte, so a value of 0x80 or more gives 1.
                case (int)SYSTEMINFOR.MAINBOARD_FLAG2_NEWBIOS: newbios = Convert.ToByte(Class_PELRAVELCommService.get_NewBios()); val = (newbios >> 0x07 == 0x01) ? "1" : ""; break;
                case (int)SYSTEMINFOR.MAINBOARD_FLAG3_NEWBIOSFLAG:
                    newbios = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Bit 6 of the flag byte, so a value with 0x40 set gives 1.
                    newbios &= 0x40;
                    val = (newbios >> 0x06 == 0x01) ? "1" : "";
                    break;
            }
            return val;

        }
        #endregion

        #region BIOS設定

        public override string GetBIOS(string ItemName, ref bool HasItem)
        {
            // GetBIOS and GetBIOSB both pass slTemp by reference, so they share one list held by
            // this instance.
            return Class_MSIBIOSDataService.GetBIOS(ref slTemp, ItemName, ref HasItem);
        }
        public override string GetBIOSB(string ItemName, string strbefore, ref bool HasItem)
        {
            return Class_MSIBIOSDataService.GetBIOSB(ref slTemp, ItemName, strbefore, ref HasItem);
        }
        public override string GetBIOSC(ref List<string> timing,string ItemName, string Title, ref bool HasItem, string number = "", string Question = "")
        {
            return Class_MSIBIOSDataService.GetBIOSC(ref timing, ItemName, Title, ref HasItem, number, Question);
        }

        public override bool SetBIOS(string ItemName, string DataStr, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOS(ItemName, DataStr, Write);
        }
        public override bool SetBIOSB(string ItemName, string DataStr, string BeforeName, string Write = "")
        {
            return Class_MSIBIOSDataService.SetBIOSB(ItemName, DataStr, BeforeName, Write);
        }
        public override void SetBIOSC(string ItemName, string DataStr, string Title, string number = "", string Write = "")
        {
            Class_MSIBIOSDataService.SetBIOSC(ItemName, DataStr, Title, number, Write);
        }

        public override void WriteBIOS()
        {
            Class_MSIBIOSDataService.WriteBIOS();
        }

        public override bool SCEWinSetValue()
        {
            return Class_MSIBIOSDataService.SetValue();
        }
        #endregion

        /// <summary>
        /// SMB addresses used in pairs, an _SLV and a _PORT value, by getVol and setVol. Items can
        /// share a slave and differ only by port: VOL4 and VOL5 both use 0x20, with ports 1 and 2.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS : int
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0xFF,
            VOL1_PORT = 0xFF,
            VOL2_SLV = 0xFF,
            VOL2_PORT = 0xFF,
            VOL3_SLV = 0xFF,
            VOL3_PORT = 0xFF,
            VOL4_SLV = 0x20,
            VOL4_PORT = 0x01,
            VOL5_SLV = 0x20,
            VOL5_PORT = 0x02,
            VOL6_SLV = 0x26,
            VOL6_PORT = 0x01,
            REFVOL1_SLV = 0x26,
            REFVOL1_PORT = 0x02,
            REFVOL2_SLV = 0x26,
            REFVOL2_PORT = 0x03,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x01,
            REFVOL4_SLV = 0x28,
            REFVOL4_PORT = 0x02,
            REFVOL5_SLV = 0x8A,
            REFVOL5_PORT = 0xFF,
            REFVOL6_SLV = 0xFF,
            REFVOL6_PORT = 0xFF,
            CPU_PHASE = 0x8A,
            POWER_METER = 0xB4,
            POWERGEN = 0x00,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }

        private enum DRMOSTEMP : int
        {
            DRMOS1 = 0x11,
            DRMOS2 = 0x12,
            DRMOS3 = 0x13,
            DRMOS4 = 0x14,
            DRMOS5 = 0x15,
            DRMOS6 = 0x16,
            DRMOS7 = 0x17,
            DRMOS8 = 0x18,
            DRMOS9 = 0x19,
            DRMOS10 = 0x1A,
        }

        /// <summary>
        /// Channel numbers passed to getPowerCardValue by the current and power formatters.
        /// </summary>
        private enum POWERCARD : int
        {
            V1 = 32,
            V2 = 33,
            V3 = 34,
        }

        /// <summary>
        /// Thresholds use the units of the tables they are checked against: voltages in 1/100000 V,
        /// so 130000 is 1.3 V, and the clock in its table's own units.
        /// </summary>
        private enum VOLTAGE_THRESHOLD : int
        {
            FSB_Upper = 103,
            FSB_Lower = 97,
            Vol1_Upper = 230000,
            Vol1_Lower = 0,
            Vol2_Upper = 130000,
            Vol2_Lower = 0,
            Vol3_Upper = 120000,
            Vol3_Lower = 0,
            Vol4_Upper = 130000,
            Vol4_Lower = 0,
            Vol5_Upper = 180000,
            Vol5_Lower = 0,
            Vol6_Upper = 180000,
            Vol6_Lower = 0,
            RefVol_Upper = 80000,
            RefVol_Lower = 0,
            RefVol5_Upper = 120000,
            RefVol5_Lower = 0,
            VolOffset1_Upper = 5000,
            VolOffset1_Lower = 0,
            VolOffset2_Upper = 5000,
            VolOffset2_Lower = 0,
            VolOffset3_Upper = 10000,
            VolOffset3_Lower = 0,
            VolOffset4_Upper = 20000,
            VolOffset4_Lower = 0,
            VolOffset5_Upper = 20000,
            VolOffset5_Lower = 0,
            VolOffset6_Upper = 20000,
            VolOffset6_Lower = 0,
        }
        /// <summary>
        /// Values continue upward from 25800000. The switch statements use this enum as well as
        /// Mainboard.FUNCTYPE, and labels written as Mainboard.FUNCTYPE.X take the base type's
        /// values.
        /// </summary>
        public enum FUNCTYPE
        {
            CPU_PHASEMODE = 25800000,
            BCLK_TEST_PCI_FREQ,
            PLL_OVERRIDE,
            REDUCE_BOOT,
            REALTIME_MMIO
        }
        /// <summary>
        /// Sub-index values for SystemInfor, consecutive from 25700000, so the default index of 0
        /// never matches any of them.
        /// </summary>
        public enum LANGUAGE
        {
            WIDTH = 25700000,
            DEFAULT,
            DOWN,
            UP,
            DISABLE,
            X,
            Y,
            HEIGHT,
            FONT_SIZE,
            WIDHT,
            HEITH
        }
    }
}
