namespace CommandCenter.MB
{
    /// <summary>
    /// Item lists that the board classes name through Mainboard (Mainboard.OPCODE.X and so on).
    /// Values only tell the items apart.
    /// </summary>
    public partial class Mainboard
    {
        /// <summary>
        /// LED names the LED page asks SystemInfor about.
        /// </summary>
        public enum SYSTEM_INFO
        {
            LED_1_NAME = 41000,
            LED_2_NAME,
            LED_3_NAME,
            LED_4_NAME,
            LED_5_NAME,
            LED_6_NAME,
            LED_7_NAME,
            LED_8_NAME
        }

        public enum CMOSITEM
        {
            PELRAVEL_SPEC_VOLTAGE_FOR_SIO = 29400000,
            MCH_PRM_POWER_Turbo_Mode,
            MCH_PRM_POWER_CPU_Voltage,
            MCH_PRM_POWER_PLLOverride,
            MCH_PRM_POWER_IOE_Mode,
            MCH_PRM_POWER_IOE_DVDD_SEL
        }

        public enum CMOS_FUNCTION
        {
            Active_Processor_Core = 31600000,
            VT_technology,
            CMOS_CMOS_Read_Write,
            PLL_Overridecs,
            AISelfTuning,
            Bootup_No_Turbo
        }

        public enum COMMONFR
        {
            R_NUVO_VSEN_IO = 30300000,
            R_NUVO_VSEN_DRAM_V1,
            R_NUVO_VSEN_CPU_GFX,
            R_NUVO_VSEN_CPU,
            R_NUVO_SEN_3V3,
            R_NUVO_SEN_5V,
            R_NUVO_SEN_12V,
            iHW_MB_CPU_VOLT,
            iHW_MB_VCCIN_VOLT,
            iHW_MB_IO_VOLT,
            iHW_MB_DRAM_AB_VOLT,
            iHW_MB_DRAM_CD_VOLT,
            iHW_MB_SA_VOLT,
            iHW_MB_RING_VOLT,
            R_HW_TSEN1,
            R_HW_TSEN3,
            R_HW_TSEN2
        }

        public enum EnumVol
        {
            GPURatio = 29000000,
            RingRatio,
            Multiplier,
            FSB,
            CPUCoreV,
            CpuIOV,
            SFAStrapsV,
            PCH1_8V,
            DRAMV,
            PCHCore1_05V,
            DDR_Common_VREF,
            DDR_A_B_VREF,
            DDR_C_D_VREF,
            VCCSA_VREF_CPU,
            GT_Core,
            VCCSA_VID,
            PCH,
            PCH1_0V,
            VCCIO_VID,
            VCCIO_D2D_VREF2DRAM_VID,
            VOLOffset1,
            VOLOffset2,
            VOLOffset3,
            VOLOffset4,
            VOLOffset5,
            VOLOffset6,
            FSensor2FanThreshold,
            FCpuCtl,
            FSysCtl
        }

        public enum FAN_SPEED_CTL
        {
            FAN_THRESHOLD_X = 29600000,
            FAN_SPEED_SETTING_X,
            FAN_SPEED_SETTING_X_2,
            C_HW_SYSTEM_FAN1SPEED,
            C_HW_SYSTEM_FAN3SPEED,
            C_HW_SYSTEM_FAN2SPEED,
            C_HW_SYSTEM_FAN4SPEED,
            C_HW_SYSTEM_FAN5SPEED
        }

        public enum FUNCTYPE
        {
            HTSUPPORT = 31400000,
            CPU_PHASEMODE,
            BCLK_TEST_PCI_FREQ
        }

        public enum HWTEMP
        {
            CPU = 31700000,
            SYSTEM,
            MLA,
            CPU_T,
            CPU_TJMax,
            drTemp1,
            drTemp2,
            drTemp3,
            drTemp4,
            drTemp5,
            drTemp6,
            drTemp7,
            drTemp8,
            drTemp9,
            drTemp10
        }

        public enum INFOR
        {
            CPU_BRAND = 30700000,
            MB_BRAND,
            CPU_DRIVER,
            MB_DRIVER,
            SuperIO_DRIVER,
            SuperIO_BRAND
        }

        public static class INFORMATIONT
        {
            public const int GPU = 30500000;
            public const int RING = 30500001;
            public const int CORE1 = 30500002;
            public const int VCORE = 30500003;
            public const int VOL2 = 30500004;
            public const int VOL3 = 30500005;
            public const int VOL4 = 30500006;
            public const int VOL5 = 30500007;
            public const int VOL6 = 30500008;
            public const int REFVOL = 30500009;
            public const int REFVOL2 = 30500010;
            public const int REFVOL3 = 30500011;
            public const int REFVOL4 = 30500012;
            public const int REFVOL5 = 30500013;
            public const int REFVOL6 = 30500014;
            public const int REFVOL7 = 30500015;
            public const int REFVOL8 = 30500016;
            public const int VOLOFFSET1 = 30500017;
            public const int VOLOFFSET2 = 30500018;
            public const int VOLOFFSET3 = 30500019;
            public const int VOLOFFSET4 = 30500020;
            public const int VOLOFFSET5 = 30500021;
            public const int VOLOFFSET6 = 30500022;
            public const int FANSPEED = 30500023;
            public const int FSB = 30500024;
            public const int HWVOL1 = 30500025;
            public const int HWVOL2 = 30500026;
            public const int HWVOL3 = 30500027;
            public const int HWVOL4 = 30500028;
            public const int HWVOL5 = 30500029;
            public const int HWVOL6 = 30500030;
            public const int HWVOL7 = 30500031;
            public const int VOL1 = 30500032;
        }

        public enum LED_INDEX
        {
            RIGHT2506 = 31100000,
            NORMAL,
            DOWN,
            OVER,
            DISABLE,
            BK2509,
            LEFT2506,
            TOP2506,
            BOTTOM2506,
            TITLECOLOR2506,
            LEFT25071,
            TOP25071,
            RIGHT25071,
            BOTTOM25071,
            LINECOLOR25071,
            LCOLOR25071,
            RCOLOR25071,
            INBOTTOM2506,
            INRIGHT2506,
            OCLEFT2506,
            OCRIGHT2506,
            DRAMLEFT2506,
            DRAMRIGHT2506,
            VRMLEFT2506,
            VRMRIGHT2506,
            SYSLEFT2506,
            SYSRIGHT2506
        }

        public enum MB_INFOR
        {
            X_POS = 31800000,
            DEFAULT,
            LED_DOWN,
            LED_OVER_CLOCK,
            INVALLD_LED,
            LED_X_POS,
            INVALLD,
            LED_Y_POS,
            INVALLD_Y_POS,
            INVALLD_X_POS2_1,
            INVALLD_X_POS2_2,
            Color00,
            Color01
        }

        public enum MONITOR_SENSOR
        {
            NUVOTON_VIRTUAL_SENSOR_CPUTIN = 29700000,
            NUVOTON_VIRTUAL_SENSOR_SYSTIN,
            NUVOTON_VIRTUAL_SENSOR_AUXTIN2,
            NUVOTON_VIRTUAL_SENSOR_WMI,
            NUVOTON_VIRTUAL_SENSOR_NEME3,
            NUVOTON_VIRTUAL_SENSOR_AUXTIN4,
            NUVOTON_VIRTUAL_SENSOR_AUXTIN5,
            W83795_VIRTUAL_SENSOR_CPU_CORE,
            INTEL_VIRTUAL_SENSOR_CPU_CORE_DTS
        }

        public enum MSIOCTLACTION
        {
            iGPU_Change = 28900000
        }

        public enum MainboardItem
        {
            MOTHERBOARD_MAINBOARD_DDR_TIMING_DIC_UMOP = 31500000
        }

        public enum OPCODE
        {
            VDDQ_GT_OC = 30200000,
            VDDQ_PLLOC_OC,
            VDDQ_BLCK_OC,
            VDDQ_RING_OC,
            VDDQ_SA_OC,
            VDDQ_IO_OC,
            GPU_RATIO,
            VDDQ_RINGVOLT,
            CPU_RATIO,
            BCLK_CPU,
            CPUCORE_V,
            VDDQ_SAVOLT,
            VDDQ_IOVOLT,
            VDDQ_PLLOC,
            VDDQ_GT,
            VDDQ_DRAMVOLT,
            VDDQ_DDR_VREF1,
            VDDQ_DDR_VREF2,
            VDDQ_DDR_VREF3,
            VDDQ_DDR_VREF4,
            VDDQ_PMIC,
            VDDQ_MC_GT_VREF,
            VDDQ_CPURVRCA_VREF,
            VDDQ_CPURVRCB_VREF,
            VDDQ_CPURVRGT_VREF,
            VDDQ_VCCST_PLL_VREF,
            FAN_CTRL,
            CPUFAN_MODE,
            PUMPFAN_MODE,
            GT_RATIO,
            MEM_FREQ,
            DRAM_TIMING,
            VDDQ_PLLOC_2,
            VDDQ_DDR_VREF,
            HW_DIMMTT,
            CPUFAN_RPM,
            PUMPFAN_RPM,
            SYSFAN1_RPM,
            SYSFAN2_RPM,
            SYSFAN3_RPM,
            SYSFAN4_RPM,
            SYSFAN5_RPM,
            HW_CPUTT,
            LED_BTN,
            LED,
            LED_EffectType,
            LED_Country,
            LED_CPY,
            LED_MOBO,
            LED_GPU,
            HW_TEMPTT_CPU,
            HW_TEMPTT_CPU_CR,
            HW_TEMPTT_MB,
            HW_TEMPTT_PCH,
            GSENSOR,
            HW_MONITOR1
        }

        public enum PHASE_COUNT
        {
            ENABLED = 31200000,
            AUTO
        }

        public enum POWERMODE
        {
            NORMAL_MODE = 29300000,
            POWER_SAVING_MODE,
            ECO_MODE,
            GPMODE_NORMAL,
            GPMODE_TURBO,
            GPMODE_ECO
        }

        public static class SYSTEMINFORMATION
        {
            public const int FSB = 30600000;
            public const int Vol1 = 30600001;
            public const int Vol2 = 30600002;
            public const int Vol3 = 30600003;
            public const int Vol4 = 30600004;
            public const int Vol5 = 30600005;
            public const int Vol6 = 30600006;
            public const int RefVol = 30600007;
            public const int RefVol2 = 30600008;
            public const int RefVol3 = 30600009;
            public const int RefVol4 = 30600010;
            public const int RefVol5 = 30600011;
            public const int RefVol6 = 30600012;
            public const int RefVol7 = 30600013;
            public const int RefVol8 = 30600014;
            public const int Vol_Offset1 = 30600015;
            public const int Vol_Offset2 = 30600016;
            public const int Vol_Offset3 = 30600017;
            public const int Vol_Offset4 = 30600018;
            public const int Vol_Offset5 = 30600019;
            public const int Vol_Offset6 = 30600020;
        }

        public enum TIMING
        {
            TREFI = 31300000,
            CHANNEL_SELECT
        }

        public enum VOLINFO_INDEX
        {
            VOL_PLLOC = 30900000,
            VOL_VCCST,
            VOL_DRAM,
            VOL_DRAM_VREF,
            VOL_ME,
            VOL_VCCH,
            VOL_MCHO,
            VOL_VDDQ,
            VOL_V1P05,
            VOL_PCHO,
            VOL_1P8S,
            VOL_CPU_CORE_OFFSET,
            VOL_SA_OFFSET,
            VOL_IO_OFFSET,
            VOL_PLLOC_OFFSET,
            VOL_VCCST_OFFSET,
            VOL_DRAM_OFFSET,
            VOL_GPU_RATIO,
            VOL_RING,
            VOL_CPU_RATIO,
            VOL_INT_FREQ,
            VOL_CPU_CORE,
            VOL_SA,
            VOL_IO,
            VOL_VNN,
            VOL_1P05M,
            HW_MONITOR_CPU_FAN_SPEED,
            HW_MONITOR_CPU_FAN_NAME,
            HW_MONITOR_CPU_FAN_CTL,
            VOL_GPU_RATIO1,
            VOL_GPU_RATIO2,
            VOL_MEM_RATIO,
            VOL_MEM_RATIO1,
            VOL_DDR_VREF,
            VOL_HW_MONITOR1,
            VOL_HW_MONITOR2,
            VOL_HW_MONITOR3,
            VOL_HW_MONITOR4,
            VOL_HW_MONITOR5,
            VOL_HW_MONITOR6,
            VOL_HW_MONITOR7,
            HW_MONITOR_SYS_FAN_NAME,
            HW_MONITOR_SYS_FAN_CTL1,
            HW_MONITOR_SYS_FAN_CTL2,
            HW_MONITOR_SYS_FAN_CTL3,
            HW_MONITOR_CPU_FAN_ALERT,
            OC_GENIE,
            OC_GENIE_TWEAKER,
            OC_GENIE_TWEAKER2,
            OC_GENIE_CPU,
            OC_GENIE_SYS,
            OC_GENIE_FIVR,
            AUDIO_VENDER,
            AUDIO_SKU,
            AUDIO_VENDER1,
            OC_FORCE_ROM_MODE,
            OC_IS_ROM_BIOS,
            OC_IS_ROM2_PHAND_NAISEN_BIOS
        }

        public enum VOLTAGE_ALL
        {
            Vol2 = 29100000,
            Vol3,
            Vol4,
            Vol5,
            Vol6,
            DDRRef1,
            DDRRef2,
            DDRRef3,
            DDRRef4,
            DDRRef5,
            DDRRef6,
            DDRRef7,
            DDRRef8,
            VolOffset1,
            VolOffset2,
            VolOffset3,
            VolOffset4,
            VolOffset5,
            VolOffset6,
            GPULevel,
            Ring_Ratio,
            CPURatio,
            FSB,
            Vol1,
            DDRRef9,
            DDRRef10,
            PROCHOTOutDelay,
            FanThreshold,
            HW_MONITOR1,
            HW_MONITOR2,
            HW_MONITOR3,
            HW_MONITOR4,
            HW_MONITOR5,
            HW_MONITOR6,
            HW_MONITOR7
        }

        public enum VOLTAGE_INFO
        {
            Vol4 = 29200000,
            Vol5,
            Vol6,
            RefVol,
            RefVol2,
            RefVol3,
            RefVol4,
            RefVol5,
            RefVol6,
            RefVol7,
            RefVol8,
            VolOffset1,
            VolOffset2,
            VolOffset3,
            VolOffset4,
            VolOffset5,
            VolOffset6,
            FSB,
            Vol1,
            Vol2,
            Vol3
        }

        public enum VOLTAGE_ITEM
        {
            IA_V_CPU = 29800000,
            SA_V_SEC,
            PCH_V_CPU,
            IO_V_SEC,
            PIO_V_CPU,
            DRAM_V_ABCD,
            SDRAM_V_CPU,
            BCCK_VTT_PH13,
            XDP_V_CPU_VCCSA
        }

        public enum VOLTAGE_OC
        {
            GPURATIOVOL = 31000000,
            RINGRATIOVOL,
            CPURATIOVOL,
            BCLK0FSBVOL,
            VOL1,
            VOL2,
            VOL3,
            VOL4,
            VOL5,
            VOL6,
            REFVOL1,
            REFVOL2,
            REFVOL3,
            REFVOL4,
            REFVOL5,
            REFVOL6,
            REFVOL7,
            REFVOL8,
            REFVOL9,
            REFVOL10,
            VOLOFFSET1,
            VOLOFFSET2,
            VOLOFFSET3,
            VOLOFFSET4,
            VOLOFFSET5,
            VOLOFFSET6,
            FAN_RPM,
            FAN_CPU1,
            FAN_PUMP1,
            HW_VOL_GT,
            HW_VOL_DRAM,
            HW_VOL_IO,
            HW_VOL_SA,
            HW_VOL_PCH,
            HW_VOL_1PC,
            HW_VOL_STPLL
        }

        public enum VOLTFREQTYPE
        {
            iFSB = 30400000,
            iVol1,
            iVol2,
            iVol3,
            iVol4,
            iVol5,
            iVol6,
            iRefVol,
            iRefVol2,
            iRefVol3,
            iRefVol4,
            iRefVol5,
            iRefVol6,
            iRefVol7,
            iRefVol8,
            iRefVol9,
            iRefVol10,
            iVolOffset1,
            iVolOffset2,
            iVolOffset3,
            iVolOffset4,
            iVolOffset5,
            iVolOffset6,
            iGT_Ratio,
            iRing_Ratio,
            iCPU_Ratio,
            iCPU_FAN_T,
            iCPU_FAN_C,
            iPUMP_FAN_C,
            iCPU_B_Clock,
            iSYS_FAN_C,
            iSYS2_FAN_C,
            iSYS3_FAN_C,
            iSYS4_FAN_C,
            iEXS_FAN_C,
            iEXS2_FAN_C,
            iEXS3_FAN_C,
            iEXS4_FAN_C,
            iGT_OC_EN
        }

        public enum VREF
        {
            DRAM_VREF_CHA_VCCSA = 29900000,
            DRAM_VREF_CPU_CHB_D2_2TVXX,
            DRAM_VREF_CPU_CHA_B_AD,
            DRAM_VREF_CPU_CHA_CHB,
            DRAM_FAST_VREF_CH_B,
            DSW_V_SPD_VCCSA,
            IGDIO_V_V_GT,
            DRAM_VREF_CPU_C_CPU_CHA_CHB,
            DRAM_VREF_CPU_C_CPU_CHA_CHB_2,
            DRAM_FAST_VREF_CH_A
        }

        public enum Vol
        {
            Ring = 30800000,
            CPU,
            FSB,
            CLLPLL,
            SA,
            IO,
            ST,
            IACL,
            DRAM,
            Ref1P0,
            Ref1P2,
            Ref1P1,
            Ref1P35,
            Ref3V3A,
            Ref0P95,
            Ref0P85,
            Ref0P75,
            Ref0P8,
            Ref80,
            Offset1,
            Offset2,
            Offset3,
            Offset4,
            Offset5,
            Offset6,
            GT,
            HWV1,
            Offset,
            CVCC,
            DDRR0,
            DDRV0,
            DDRV1,
            VCCGTA,
            LoadLine,
            HWVOL1,
            HWVOL2,
            HWVOL3,
            HWVOL4,
            HWVOL5,
            HWVOL6,
            HWVOL7
        }

        public enum Voltage_Turning
        {
            Voltage_Turning_CPU = 29500000,
            Voltage_Turning_SA,
            Voltage_Turning_PCH,
            Voltage_Turning_DDR,
            Voltage_Turning_FIVR_VNNSIO,
            Voltage_Turning_FIVR_VCCIO,
            Voltage_Turning_REFMC_REFMD,
            Voltage_Turning_REFCA,
            Voltage_Turning_REFCB,
            Voltage_Turning_REFSA,
            Voltage_Turning_GT,
            Voltage_Turning_GT2,
            Voltage_Turning_PCH2,
            Voltage_Turning_VCCSA2,
            Voltage_Turning_VOLOFFSET1,
            Voltage_Turning_VOLOFFSET2,
            Voltage_Turning_VOLOFFSET3,
            Voltage_Turning_VOLOFFSET4,
            Voltage_Turning_VOLOFFSET5,
            Voltage_Turning_VOLOFFSET6,
            Voltage_Turning_GPU_G,
            Voltage_Turning_REF3D3V,
            Voltage_Turning_VPP,
            Voltage_Turning_RING,
            Voltage_Turning_HW_VIDO,
            Voltage_Turning_HW_VIOUT,
            Voltage_Turning_HW_VITT,
            Voltage_Turning_HW_VIO,
            Voltage_Turning_HW_VIN15,
            Voltage_Turning_HW_VIOPLL,
            Voltage_Turning_HW_VIDEX,
            Voltage_Turning_CPU_G,
            Voltage_Turning_FSB
        }

        public enum Voltage_Tweaking_Item
        {
            PCH_OC_RATIO = 30000000,
            VCORE_OC_RATIO,
            SA_VCSD_OFFSET,
            CPU_DDR_OFFSET,
            PCH_OFFSET,
            FIVR_VNNSIO_OFFSET,
            FIVR_VCCIO_OFFSET,
            GT_OFFSET
        }

        public enum Voltage_Warning
        {
            ITEM_FSB_WARNING = 30100000,
            ITEM_CPUCORE_WARNING_UPPER,
            ITEM_SA_WARNING_UPPER,
            ITEM_DDR_ACD_WARNING_UPPER,
            ITEM_CPUIO_WARNING_UPPER,
            ITEM_VNNIO_WARNING_UPPER,
            ITEM_REFCOMM_WARNING_UPPER,
            ITEM_UPPER_CACHEREF_WARNING_UPPER,
            ITEM_VDD_WARNING_UPPER,
            ITEM_IGPUVREFIN_WARNING_UPPER,
            ITEM_CPURAMVREF_WARNING_UPPER,
            ITEM_PCHCORE_WARNING_UPPER,
            ITEM_PCHIO_WARNING_UPPER,
            ITEM_PCHVREF_WARNING_UPPER,
            ITEM_SDV_WARNING_UPPER,
            ITEM_RAMRXRADIOVREF_UPPER,
            ITEM_FIVR_VNNSIO_WARNING_UPPER_UPPER,
            ITEM_CPURAMVREF2_UPPER,
            ITEM_UPPER_3D3V_UPPER,
            ITEM_FIVR_VCCIO_WARNING_UPPER,
            ITEM_PEG_2TO1_REF1_UPPER,
            ITEMC_UPPER_GTVREF_WARNING_UPPER,
            ITEM_GTVREF2_WARNING_UPPER,
            ITEM_PCHDRAM_WARNING_UPPER,
            ITEM_SA_WARNING_UPPER_2,
            ITEM_1D05VREF_WARNING_UPPER,
            ITEM_GT_WARNING_UPPER,
            ITEM_SA_WARNING_UPPER_3,
            ITEM_RING_WARNING_UPPER,
            ITEM_VP_WARNING_UPPER,
            ITEM_RATIO_WARNING_UPPER,
            ITEM_CPURATIO_WARNING_UPPER,
            ITEM_RING_WARNING_UPPER_2,
            ITEM_GPURATIO_WARNING_UPPER,
            ITEM_HT_DISABLE,
            ITEM_C3_DISABLE,
            ITEM_C6_DISABLE,
            ITEM_C7_DISABLE,
            ITEM_C8_DISABLE,
            ITEM_C9_DISABLE,
            ITEM_C10_DISABLE,
            ITEM_AVX_DISABLE,
            ITEM_VCORE_WARNING_LOWER,
            ITEM_SA_WARNING_LOWER,
            ITEM_DDR_ACD_WARNING_LOWER,
            ITEM_CPUIO_WARNING_LOWER,
            ITEM_VNNIO_WARNING_LOWER,
            ITEM_REFCOMM_WARNING_LOWER,
            ITEM_UPPER_CACHEREF_WARNING_LOWER,
            ITEM_VDD_WARNING_LOWER,
            ITEM_IGPUVREFIN_WARNING_LOWER,
            ITEM_CPURAMVREF_WARNING_LOWER,
            ITEM_PCHCORE_WARNING_LOWER,
            ITEM_PCHIO_WARNING_LOWER,
            ITEM_PCHVREF_WARNING_LOWER,
            ITEM_SDV_WARNING_LOWER,
            ITEM_RAMRXRADIOVREF_LOWER,
            ITEM_FIVR_VNNSIO_WARNING_UPPER_LOWER,
            ITEM_CPURAMVREF2_LOWER,
            ITEM_UPPER_3D3V_LOWER,
            ITEM_FIVR_VCCIO_WARNING_LOWER,
            ITEM_PEG_2TO1_REF1_LOWER,
            ITEMC_UPPER_GTVREF_WARNING_LOWER,
            ITEM_GTVREF2_WARNING_LOWER,
            ITEM_PCHDRAM_WARNING_LOWER,
            ITEM_SA_WARNING_LOWER_2,
            ITEM_1D05VREF_WARNING_LOWER,
            ITEM_GT_WARNING_LOWER,
            ITEM_SA_WARNING_LOWER_3,
            ITEM_RING_WARNING_LOWER,
            ITEM_VP_WARNING_LOWER,
            ITEM_RAMRATIO_WARNING_LOWER,
            ITEM_CPURATIO_WARNING_LOWER,
            ITEM_GPURATIO_WARNING_LOWER
        }
    }
}
