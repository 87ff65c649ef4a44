using System;
using System.Collections.Generic;
using CommandCenter.Class;
using ExtensionMethods;

namespace CommandCenter.DDR.Timing
{
    /// <summary>
    /// The timing tables, the X99 build, the reads and writes that go to the DDR service and the
    /// per-slot records. Timing codes are the ones the boards pass: 0 is the channel list, 81
    /// (0x51) the slot list, the others as in getSkylakeTimingValue (1 tCR, 2 tCL, 3 tRCD, ...).
    /// </summary>
    public partial class DDRTIMING
    {
        /// <summary>
        /// One timing item; the tables keep one per latency or delay.
        /// </summary>
        public class TimingItem
        {
        }

        /// <summary>
        /// The choices of every timing item, the populated slots (csDimm, bDimm) and the channels
        /// (csChannel, and cs8DimmChannel on eight-slot boards).
        /// </summary>
        public class TIMINGRANGE
        {
            public byte[] bDimm;
            public List<string> cs8DimmChannel;
            public List<string> csB2B_CAS;
            public List<string> csChannel;
            public List<string> csCommandRate;
            public List<string> csDimm;
            public List<string> csRTL;
            public List<string> cstCCD;
            public List<string> cstCCD_L;
            public List<string> cstCCD_WR;
            public List<string> cstCCD_WR_L;
            public List<string> cstCKE;
            public List<string> cstCL;
            public List<string> cstCWL;
            public List<string> csTDDRDTRD;
            public List<string> csTDDRDTWR;
            public List<string> csTDDWRTRD;
            public List<string> csTDDWRTWR;
            public List<string> csTDRRDTRD;
            public List<string> csTDRRDTWR;
            public List<string> csTDRWRTRD;
            public List<string> csTDRWRTWR;
            public List<string> csTFAW;
            public List<string> csTRAS;
            public List<string> csTRCD;
            public List<string> csTRCDRD;
            public List<string> csTRCDWR;
            public List<string> csTRDRDDD;
            public List<string> csTRDRDDD2;
            public List<string> csTRDRDDG;
            public List<string> csTRDRDDR;
            public List<string> csTRDRDDR2;
            public List<string> csTRDRDDS;
            public List<string> csTRDRDDS_L;
            public List<string> csTRDRDSG;
            public List<string> csTRDWRDD;
            public List<string> csTRDWRDD2;
            public List<string> csTRDWRDG;
            public List<string> csTRDWRDR;
            public List<string> csTRDWRDR2;
            public List<string> csTRDWRDS;
            public List<string> csTRDWRSG;
            public List<string> csTRDWRSR;
            public List<string> cstREFI;
            public List<string> csTRFC;
            public List<string> csTRP;
            public List<string> csTRRD;
            public List<string> csTRRD_L;
            public List<string> csTRRDD_X99;
            public List<string> csTRRDD2;
            public List<string> csTRRDR_X99;
            public List<string> csTRRDR2;
            public List<string> cstRTL;
            public List<string> csTRTP;
            public List<string> csTRWDD;
            public List<string> csTRWDR;
            public List<string> csTRWDRDD2;
            public List<string> csTRWSR_X99;
            public List<string> csTRWSR2;
            public List<string> csTSRRDTRD;
            public List<string> csTSRRDTWR;
            public List<string> csTSRWRTRD;
            public List<string> csTSRWRTWR;
            public List<string> cstWCL;
            public List<string> csTWR;
            public List<string> csTWRDD;
            public List<string> csTWRDR;
            public List<string> csTWRDRDD2;
            public List<string> csTWRRDDD;
            public List<string> csTWRRDDD2;
            public List<string> csTWRRDDG;
            public List<string> csTWRRDDR;
            public List<string> csTWRRDDR2;
            public List<string> csTWRRDDS;
            public List<string> csTWRRDSG;
            public List<string> csTWRWRDD;
            public List<string> csTWRWRDD2;
            public List<string> csTWRWRDG;
            public List<string> csTWRWRDR;
            public List<string> csTWRWRDR2;
            public List<string> csTWRWRDS;
            public List<string> csTWRWRDS_L;
            public List<string> csTWRWRSG;
            public List<string> cstWTP;
            public List<string> csTWTR;
            public List<string> csTWTR_L;
            public List<string> csTWWDD_X99;
            public List<string> csTWWDD2;
            public List<string> csTWWDR_X99;
            public List<string> csTWWDR2;
            public List<string> cstXP;
            public List<string> csTRDRD;
            public List<string> csTRDWR;
            public List<string> csTWRRD;
            public List<string> csTWRWR;
        }

        /// <summary>
        /// The timings of one X79/X99 channel as the BIOS shows them.
        /// </summary>
        public class TIMINGX79
        {
            public string Channelx79;
            public string CommandRatex79;
            public string TCLx79;
            public string TRCDx79;
            public string TRPx79;
            public string TRASx79;
            public string TRFCx79;
            public string TWRx79;
            public string TWTRx79;
            public string TRRDx79;
            public string TRTPx79;
            public string TFAWx79;
            public string tWCLx79;
            public string tCKEx79;
            public string tRTLx79;
            public string tXPx79;
            public string TRRDRx79;
            public string TRRDDx79;
            public string TWWDRx79;
            public string TWWDDx79;
            public string TRWDRDDx79;
            public string TWRDRDDx79;
            public string TRWSRx79;
        }

        /// <summary>
        /// The two codes GetRange answers itself: the slot list (read from the SPDs) and the
        /// channel list.
        /// </summary>
        public const int DDR_SPD = 0x51;
        public const int DDR_VDD = 0;

        /// <summary>
        /// Set by BuildTimingRange before the X99 build: the board has DDR4 slots.
        /// </summary>
        private bool bDIMM4 = false;

        /// <summary>
        /// Timing code of each option list that the DDR service fills.
        /// </summary>
        private static readonly KeyValuePair<int, string>[] RangeCodes =
        {
            new KeyValuePair<int, string>(1, "csCommandRate"),
            new KeyValuePair<int, string>(2, "cstCL"),
            new KeyValuePair<int, string>(3, "csTRCD"),
            new KeyValuePair<int, string>(6, "csTRP"),
            new KeyValuePair<int, string>(7, "csTRAS"),
            new KeyValuePair<int, string>(8, "csTRFC"),
            new KeyValuePair<int, string>(9, "csTWR"),
            new KeyValuePair<int, string>(10, "csTWTR"),
            new KeyValuePair<int, string>(11, "csTWTR_L"),
            new KeyValuePair<int, string>(12, "csTRRD"),
            new KeyValuePair<int, string>(13, "csTRRD_L"),
            new KeyValuePair<int, string>(14, "csTRTP"),
            new KeyValuePair<int, string>(15, "csTFAW"),
            new KeyValuePair<int, string>(17, "cstCWL"),
            new KeyValuePair<int, string>(18, "cstCKE"),
            new KeyValuePair<int, string>(21, "cstCCD"),
            new KeyValuePair<int, string>(22, "cstCCD_L"),
            new KeyValuePair<int, string>(23, "cstCCD_WR"),
            new KeyValuePair<int, string>(24, "cstCCD_WR_L")
        };

        /// <summary>
        /// The constructor the boards of the older generation call: the DDR service is created
        /// here instead of being passed in.
        /// </summary>
        public DDRTIMING(Class_PELRAVELCommService PELRAVELCommService, Class_MSISMBService MSISMBService, Class_PELRAVELSuperIOService PELRAVELSuperIOService, Class_MSIBIOSDataService MSIBIOSDataService, string _sNBChip, int _DimmNum = 4, bool _NewDDRSet = false)
            : this(PELRAVELCommService, MSISMBService, PELRAVELSuperIOService, MSIBIOSDataService, new Class_MSIDDRService(), _sNBChip, _DimmNum, _NewDDRSet)
        {
        }

        private List<string> RangeList(string Name)
        {
            return (List<string>)typeof(TIMINGRANGE).GetField(Name).GetValue(timingrange);
        }

        /// <summary>
        /// Fills the option list of every timing code from the DDR service, after the slots have
        /// been scanned.
        /// </summary>
        private void getDDR3TimingRange()
        {
            foreach (KeyValuePair<int, string> item in RangeCodes)
            {
                List<string> csItem = RangeList(item.Value);
                List<byte> bDimm = new List<byte>();
                if (csItem == null) continue;
                csItem.Clear();
                Class_MSIDDRService.GetRange(item.Key, ref csItem, ref bDimm);
            }
        }

        /// <summary>
        /// X99: the populated slots come from the memory list of the system (an empty slot reports
        /// "0 MBytes"), two slots to a channel on eight-slot boards, then the option lists from
        /// the DDR service.
        /// </summary>
        public void buildTimingRangeX99(string sNBChip)
        {
            int iDIMM = 0;
            for (int i = 0; i < 8; i++)
            {
                string sDIMM = Class_MSIWMIService.get_DDRSize(string.Format("Physical Memory {0}", i));
                if (sDIMM == "0 MBytes") continue;
                timingrange.csDimm.Insert(iDIMM, string.Format("DIMM{0}", i + 1));
                timingrange.csChannel.Insert(iDIMM, string.Format("{0}", i + 1));
                timingrange.bDimm[iDIMM] = (byte)(i * 2);
                iDIMM++;
                string sCH = string.Format("{0}", (DimmNum == 8) ? i / 2 + 1 : i + 1);
                if (timingrange.cs8DimmChannel.Count == 0 || timingrange.cs8DimmChannel[timingrange.cs8DimmChannel.Count - 1] != sCH)
                    timingrange.cs8DimmChannel.Add(sCH);
            }
            getDDR3TimingRange();
        }

        /// <summary>
        /// Timing 0 gives the channels and 81 the slots, with the slot bytes in bDIMM; every other
        /// code is answered by the DDR service.
        /// </summary>
        public void GetRange(int Timing, ref List<string> csItem, ref List<byte> bDIMM)
        {
            if (Timing == 0 || Timing == 0x51)
            {
                csItem.Clear();
                bDIMM.Clear();
                csItem.AddRange(Timing == 0 ? (DimmNum == 8 ? timingrange.cs8DimmChannel : timingrange.csChannel) : timingrange.csDimm);
                for (int i = 0; i < timingrange.csDimm.Count && i < timingrange.bDimm.Length; i++)
                    bDIMM.Add(timingrange.bDimm[i]);
            }
            else
                Class_MSIDDRService.GetRange(Timing, ref csItem, ref bDIMM);
        }

        public string GetValue(int Timing, int Channel)
        {
            return Class_MSIDDRService.GetValue(Timing, Channel);
        }

        public string GetValueX79(int Timing, int Channel)
        {
            return Class_MSIDDRService.GetValueX79(Timing, Channel);
        }

        public void SetValueX79(int Timing, string Value, int Channel)
        {
            Class_MSIDDRService.SetValue(Timing, (int)Class_LogMessage.StringToInt(Value), Channel);
        }

        /// <summary>
        /// The timing the memory controller runs now, as the DDR service reads it; 0 when it has
        /// no answer.
        /// </summary>
        public int getHaswellTimingValue(int Timing, int Channel)
        {
            return (int)Class_LogMessage.StringToInt(Class_MSIDDRService.GetValue(Timing, Channel));
        }

        public void setHaswellTimingValue(int Timing, string Value, int Channel)
        {
            Class_MSIDDRService.SetValue(Timing, (int)Class_LogMessage.StringToInt(Value), Channel);
        }

        /// <summary>
        /// Skylake-X and Cascade Lake-X keep their timings on the same BIOS pages as Skylake; the
        /// X299 page choice is made there.
        /// </summary>
        public int getSkylake_XTimingValue(int Timing, int Channel, bool bset = false, bool bAB = false)
        {
            return getSkylakeTimingValue(Timing, Channel, bset, bAB);
        }

        public void setSkylake_XTimingValue(int Timing, string Value, int Channel)
        {
            setSkylakeTimingValue(Timing, Value, Channel);
        }

        public int getAM4TimingValue(int Timing, int Channel, bool bset = false)
        {
            return (int)Class_LogMessage.StringToInt(Class_MSIDDRService.GetValue(Timing, Channel));
        }

        public void setAM4TimingValue(int Timing, string Value)
        {
            Class_MSIDDRService.SetValue(Timing, (int)Class_LogMessage.StringToInt(Value), 0);
        }

        /// <summary>
        /// The record of the slot whose SPD answers at addr (0xA0, 0xA2, ... 0xAE for slots 1 to
        /// 8); null for any other address.
        /// </summary>
        public MyExtensions.DDRData GetDDRData(byte addr)
        {
            switch (addr)
            {
                case 0xA0: return ddrdata1;
                case 0xA2: return ddrdata2;
                case 0xA4: return ddrdata3;
                case 0xA6: return ddrdata4;
                case 0xA8: return ddrdata5;
                case 0xAA: return ddrdata6;
                case 0xAC: return ddrdata7;
                case 0xAE: return ddrdata8;
            }
            return null;
        }
    }
}
