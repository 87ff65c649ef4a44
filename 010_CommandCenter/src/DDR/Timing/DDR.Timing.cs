/*
 * Declares part of the state of a DDR timing class. It holds two fixed 32-bit base addresses named
 * per channel, one TimingItem field for each named timing, and string fields that repeat some of
 * those timing names with an x79 prefix. Because the class is partial, its other members can be
 * declared in other files that compile together with this one. Nothing here reads or writes these
 * fields.
 */
using System;

namespace CommandCenter.DDR.Timing
{
    public partial class DDRTIMING
    {
        /// <summary>
        /// The two bases are 0x400 (1024) apart, since 0xFED0F800 − 0xFED0F400 = 0x400. Both are
        /// UInt32, so they fit 32-bit address arithmetic without sign issues.
        /// </summary>
        private const UInt32 Channel_0_MemoryBase = 0xFED0F400;
        private const UInt32 Channel_1_MemoryBase = 0xFED0F800;
        /// <summary>
        /// Each timing gets its own TimingItem field, and blank lines split them into three groups.
        /// </summary>
        private TimingItem commandrate;
        private TimingItem tcl;
        private TimingItem trcd;
        private TimingItem trp;
        private TimingItem tras;
        private TimingItem trfc;
        private TimingItem twr;
        private TimingItem twtr;
        private TimingItem trrd;
        private TimingItem trtp;
        private TimingItem tfaw;
        private TimingItem trefi;
        private TimingItem twtp;
        private TimingItem b2b_cas;
        private TimingItem rtl;
        private TimingItem twcl;
        private TimingItem tcke;
        private TimingItem trtl;
        private TimingItem txp;
        private TimingItem tdrrdtrd;
        private TimingItem tddrdtrd;
        private TimingItem tsrrdtwr;
        private TimingItem tdrrdtwr;
        private TimingItem tddrdtwr;
        private TimingItem tsrwrtrd;
        private TimingItem tdrwrtrd;
        private TimingItem tddwrtrd;
        private TimingItem tdrwrtwr;
        private TimingItem tddwrtwr;
        private TimingItem tsrrdtrd;
        private TimingItem tsrwrtwr;

        private TimingItem trrdr;
        private TimingItem trrdd;
        private TimingItem twwdr;
        private TimingItem twwdd;
        private TimingItem trwdrdd;
        private TimingItem twrdrdd;
        private TimingItem trwsr;
        private TimingItem trdrd;
        private TimingItem trdrddr;
        private TimingItem trdrddd;

        private TimingItem twrwr;
        private TimingItem twrwrdr;
        private TimingItem twrwrdd;
        private TimingItem twrrd;
        private TimingItem twrrddr;
        private TimingItem twrrddd;
        private TimingItem trdwr;
        private TimingItem trdwrdr;
        private TimingItem trdwrdd;
        /// <summary>
        /// None of these strings has an initializer, so each one reads as null until it is
        /// assigned.
        /// </summary>
        private string x79CommandRate;
        private string x79tCL;
        private string x79tRCD;
        private string x79tRP;
        private string x79tRAS;
        private string x79tRFC;
        private string x79tWR;
        private string x79tWTR;
        private string x79tRRD;
        private string x79tRTP;
        private string x79tFAW;
        private string x79tWCL;
        private string x79tCKE;
        private string x79tRTL;
        private string x79tXP;
        private string x79tRRDR;
        private string x79tRRDD;
        private string x79tWWDR;
        private string x79tWWDD;
        private string x79tRWDRDD;
        private string x79tWRDRDD;
        private string x79tRWSR;
    }
}
