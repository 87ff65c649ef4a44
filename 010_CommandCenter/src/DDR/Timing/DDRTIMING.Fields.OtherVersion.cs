/*
 * Keeps the decoding tables, hardware service handles and per-module state that DDRTIMING works
 * from, and builds the starting state in its constructor. Each table is an array of "code;text;"
 * strings, where a hexadecimal code written as text is paired with a readable name or size.
 * Splitting an entry at its semicolons gives the code in the first part and the text in the
 * second. The constructor stores the services passed in, creates its own DDR service, allocates
 * every list inside timingrange, then copies the module count, NewDDRSet flag and chip name. All
 * of this is instance state, so each DDRTIMING object carries its own copy of the tables, lists
 * and flags.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Drawing;
using System.Runtime.CompilerServices;

using CommandCenter.Class;
using ExtensionMethods;

namespace CommandCenter.DDR.Timing
{
    internal partial class DDRTIMING
    {
        /// <summary>
        /// Holds the first service the caller passes in. The field has the same name as its type,
        /// so inside this class the bare name means the field in expression context and the type
        /// where a type is expected. It starts null and takes the caller's object in the
        /// constructor, with no null check.
        /// </summary>
        private Class_PELRAVELCommService Class_PELRAVELCommService = null;
        /// <summary>
        /// Holds the second constructor argument exactly as given. A null argument is not rejected,
        /// so this field can still be null after construction.
        /// </summary>
        private Class_MSISMBService Class_MSISMBService = null;
        /// <summary>
        /// Holds the third constructor argument. Like the other caller-supplied services, it is
        /// stored as given and not checked for null.
        /// </summary>
        private Class_PELRAVELSuperIOService Class_PELRAVELSuperIOService = null;
        /// <summary>
        /// Holds the fourth constructor argument, stored without a check. Its field name matches
        /// its type name, as with the other service fields.
        /// </summary>
        private Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        /// <summary>
        /// This service is not a constructor parameter and the constructor does not assign it.
        /// After construction it is therefore still null, and any call made through it needs the
        /// field to be set first.
        /// </summary>
        private Class_MSIWMIService Class_MSIWMIService = null;
        /// <summary>
        /// Unlike the four caller-supplied services, this one is created by the constructor with
        /// its parameterless constructor. Each DDRTIMING therefore owns a separate instance and
        /// does not share it with the caller.
        /// </summary>
        private Class_MSIDDRService Class_MSIDDRService = null;
        /// <summary>
        /// Memory-type codes in "code;name;" form. The listed codes run from 0x04 to 0x0C with
        /// gaps: 0x09 and 0x0A have no entry. A type byte with one of those values, or one below
        /// 0x04 or above 0x0C, finds no name here. Example: a type byte of 0x0C pairs with the
        /// entry "0x0C;DDR4;".
        /// </summary>
        private string[] cDDRType = new string[] { "0x04;SDRAM;", "0x05;ROM;", "0x06;DDR SGRAM;", "0x07;DDR;", "0x08;DDR2;", "0x0B;DDR3;", "0x0C;DDR4;" };
        /// <summary>
        /// Module size for each code in a single-sided layout, in the same "code;text;" form,
        /// covering codes 0x01 to 0x07. Each step up in code doubles the size: 0x01 is 512 MBytes,
        /// 0x02 is 1024, and so on up to 32768 MBytes at 0x07. A code of 0x00 or above 0x07 has no
        /// entry.
        /// </summary>
        private string[] cDDR3SizeSingleSide = new string[] { "0x01;512 MBytes;", "0x02;1024 MBytes (1 GB);", "0x03;2048 MBytes (2 GB);", "0x04;4096 MBytes (4 GB);", "0x05;8192 MBytes (8 GB);", "0x06;16384 MBytes (16 GB);", "0x07;32768 MBytes (32 GB);" };
        /// <summary>
        /// Double-sided counterpart of the single-sided table above. The same code gives twice the
        /// size: 0x01 reads 1024 MBytes here against 512 MBytes there, and 0x07 reads 65536 MBytes
        /// against 32768. Because the two tables use the same code range, the layout has to be
        /// decided before choosing which table to search. A code alone cannot tell them apart.
        /// </summary>
        private string[] cDDR3SizeDoubleSide = new string[] { "0x01;1024 MBytes (1 GB);", "0x02;2048 MBytes (2 GB);", "0x03;4096 MBytes (4 GB);", "0x04;8192 MBytes (8 GB);", "0x05;16384 MBytes (16 GB);", "0x06;32768 MBytes (32 GB);", "0x07;65536 MBytes (64 GB);" };
        /// <summary>
        /// Maps character codes to the characters they print: upper-case A to Z (0x41 to 0x5A),
        /// digits 0 to 9 (0x30 to 0x39), plus '-' (0x2D) and '/' (0x2F), 38 entries in all.
        /// Lower-case letters, spaces and other punctuation have no entry, so a code outside these
        /// 38 finds nothing. Example: bytes 0x44, 0x44 and 0x52 match the entries for D, D and R.
        /// </summary>
        private string[] ASCII = new string[] { "0x41;A;", "0x42;B;", "0x43;C;", "0x44;D;", "0x45;E;", "0x46;F;", "0x47;G;", "0x48;H;", "0x49;I;", "0x4A;J;", "0x4B;K;", "0x4C;L;", "0x4D;M;", "0x4E;N;", "0x4F;O;", "0x50;P;", "0x51;Q;", "0x52;R;", "0x53;S;", "0x54;T;", "0x55;U;", "0x56;V;", "0x57;W;", "0x58;X;", "0x59;Y;", "0x5A;Z;", "0x30;0;", "0x31;1;", "0x32;2;", "0x33;3;", "0x34;4;", "0x35;5;", "0x36;6;", "0x37;7;", "0x38;8;", "0x39;9;", "0x2D;-;", "0x2F;/;" };
        /// <summary>
        /// First of eleven banked name tables in "code;name;" form. The same code text appears in
        /// several banks with a different name in each. A code alone therefore does not pick an
        /// entry: the bank has to be chosen first, and then the code searched within it. Most codes
        /// use upper-case hex letters, but a few use lower case, such as "0x8c" here. Any match on
        /// the code text has to allow for letter case to hit those entries.
        /// </summary>
        private string[] Bank1Manufacturer = new string[] { "0x01;AMD;", "0x02;AMI;", "0x83;Fairchild;", "0x04;Fujitsu;", "0x85;GTE;", "0x86;Harris;", "0x07;Hitachi;", "0x08;Inmos;", "0x89;Intel;", "0x8A;I.T.T.;", "0x0B;Intersil;", "0x8c;Monolithic Memories;", "0x0D;Mostek;", "0x0E;Freescale (Motorola);", "0x8F;National;", "0x10;NEC;", "0x91;RCA;", "0x92;Raytheon;", "0x13;GEIL;", "0x94;Seeq;", "0x15;NXP (Philips);", "0x16;Synertek;", "0x97;Texas Instruments;", "0x98;Toshiba;", "0x19;Xicor;", "0x1A;Zilog;", "0x9B;Eurotechnique;", "0x1C;Mitsubishi;", "0x9D;Lucent (AT&T);", "0x9E;Exel;", "0x1F;Atmel;", "0x20;STMicroelectronics;", "0xA1;Lattice Semi.;", "0xA2;NCR;", "0x23;Wafer Scale Integration;", "0xA4;IBM;", "0x25;Tristar;", "0x26;Visic;", "0xA7;Intl. CMOS Technology;", "0xA8;SSSI;", "0x29;MicrochipTechnology;", "0x2A;Ricoh Ltd;", "0xAB;VLSI;", "0x2C;Micron Technology;", "0xAD;SK Hynix;", "0xAE;OKI Semiconductor;", "0x2F;ACTEL;", "0xB0;Sharp;", "0x31;Catalyst;", "0x32;Panasonic;", "0xB3;IDT;", "0x34;Cypress;", "0xB5;DEC;", "0xB6;LSI Logic;", "0x37;Zarlink (Plessey);", "0x38;UTMC;", "0xB9;Thinking Machine;", "0xBA;Thomson CSF;", "0x3B;Integrated CMOS (Vertex);", "0xBC;Honeywell;", "0x3D;Tektronix;", "0x3E;Sun Microsystems;", "0xBF;SST;", "0x40;ProMos/Mosel Vitelic;", "0xC1;Infineon (Siemens);", "0xC2;Macronix;", "0x43;Xerox;", "0xC4;Plus Logic;", "0x45;SunDisk;", "0x46;Elan Circuit Tech.;", "0xC7;European Silicon Str.;", "0xC8;Apple Computer;", "0x49;Xilinx;", "0x4A;Compaq;", "0xCB;Protocol Engines;", "0x4C;SCI;", "0xCD;Seiko Instruments;", "0xCE;Samsung;", "0x4F;I3 Design System;", "0xD0;Klic;", "0x51;Crosspoint Solutions;", "0x52;Alliance Semiconductor;", "0xD3;Tandem;", "0x54;Hewlett-Packard;", "0xD5;Intg. Silicon Solutions;", "0xD6;Brooktree;", "0x57;New Media;", "0x58;MHS Electronic;", "0xD9;Performance Semi.;", "0xDA;Winbond Electronic;", "0x5B;Kawasaki Steel;", "0xDC;Bright Micro;", "0x5D;TECMAR;", "0x5E;Exar;", "0xDF;PCMCIA;", "0xE0;LG Semi (Goldstar);", "0x61;Northern Telecom;", "0x62;Sanyo;", "0xE3;ArrayMicrosystems;", "0x64;Crystal Semiconductor;", "0xE5;Analog Devices;", "0xE6;PMC-Sierra;", "0x67;Asparix;", "0x68;Convex Computer;", "0xE9;Quality Semiconductor;", "0xEA;Nimbus Technology;", "0x6B;Transwitch;", "0xEC;Micronas (ITT Intermetall);", "0x6D;Cannon;", "0x6E;Altera;", "0xEF;NEXCOM;", "0x70;QUALCOMM;", "0xF1;Sony;", "0xF2;CrayResearch;", "0x73;AMS(Austria Micro);", "0xF4;Vitesse;", "0x75;Aster Electronics;", "0x76;Bay Networks (Synoptic);", "0xF7;Zentrum/ZMD;", "0xF8;TRW;", "0x79;Thesys;", "0x7A;Solbourne Computer;", "0xFB;Allied-Signal;", "0x7C;Dialog;", "0xFD;Media Vision;", "0xFE;Numonyx Corporation;" };
        /// <summary>
        /// Second bank, laid out like the first and following the same sequence of codes from 0x01
        /// up to 0xFE. Only the names differ, so code 0x01 gives a different name here than in the
        /// first bank. It also writes "0x8c" in lower case, like the first bank.
        /// </summary>
        private string[] Bank2Manufacturer = new string[] { "0x01;Cirrus Logic;", "0x02;National Instruments;", "0x83;ILC Data Device;", "0x04;Alcatel Mietec;", "0x85;Micro Linear;", "0x86;Univ. of NC;", "0x07;JTAG Technologies;", "0x08;BAE Systems (Loral);", "0x89;Nchip;", "0x8A;Galileo Tech;", "0x0B;Bestlink Systems;", "0x8c;Graychip;", "0x0D;GENNUM;", "0x0E;VideoLogic;", "0x8F;Robert Bosch;", "0x10;Chip Express;", "0x91;DATARAM;", "0x92;United Microelectronics Corp.;", "0x13;TCSI;", "0x94;Smart Modular;", "0x15;Hughes Aircraft;", "0x16;Lanstar Semiconductor;", "0x97;Qlogic;", "0x98;Kingston;", "0x19;Music Semi;", "0x1A;Ericsson Components;", "0x9B;SpaSE;", "0x1C;Eon Silicon Devices;", "0x9D;Integrated Silicon Solution (ISSI);", "0x9E;DoD;", "0x1F;Integ. Memories Tech.;", "0x20;Corollary Inc.;", "0xA1;Dallas Semiconductor';", "0xA2;Omnivision;", "0x23;EIV(Switzerland);", "0xA4;Novatel Wireless;", "0x25;Zarlink (Mitel);", "0x26;Clearpoint;", "0xA7;Cabletron;", "0xA8;STEC (Silicon Tech);", "0x29;Vanguard;", "0x2A;Hagiwara Sys-Com;", "0xAB;Vantis;", "0x2C;Celestica;", "0xAD;Century;", "0xAE;Hal Computers;", "0x2F;Rohm Company Ltd.;", "0xB0;Juniper Networks;", "0x31;Libit Signal Processing;", "0x32;Mushkin Enhanced Memory;", "0xB3;Tundra Semiconductor;", "0x34;Adaptec Inc.;", "0xB5;LightSpeed Semi.;", "0xB6;ZSP Corp.;", "0x37;AMIC Technology;", "0x38;Adobe Systems;", "0xB9;Dynachip;", "0xBA;PNY Technologies, Inc.;", "0x3B;Newport Digital;", "0xBC;MMC Networks;", "0x3D;T Square;", "0x3E;Seiko Epson;", "0xBF;Broadcom;", "0x40;Viking Components;", "0xC1;V3 Semiconductor;", "0xC2;Flextronics (Orbit Semiconductor);", "0x43;Suwa Electronics;", "0xC4;Transmeta;", "0x45;Micron CMS;", "0x46;American Computer & Digital Components Inc;", "0xC7;Enhance 3000 Inc;", "0xC8;Tower Semiconductor;", "0x49;CPU Design;", "0x4A;Price Point;", "0xCB;Maxim Integrated Product;", "0x4C;Tellabs;", "0xCD;Centaur Technology;", "0xCE;Unigen Corporation;", "0x4F;Transcend Information;", "0xD0;Memory Card Technology;", "0x51;CKD Corporation Ltd.;", "0x52;Capital Instruments, Inc.;", "0xD3;Aica Kogyo, Ltd.;", "0x54;Linvex Technology;", "0xD5;MSC Vertriebs GmbH;", "0xD6;AKM Company, Ltd.;", "0x57;Dynamem, Inc.;", "0x58;NERA ASA;", "0xD9;GSI Technology;", "0xDA;Dane-Elec (C Memory);", "0x5B;Acorn Computers;", "0xDC;Lara Technology;", "0x5D;Oak Technology, Inc.;", "0x5E;Itec Memory;", "0xDF;Tanisys Technology;", "0xE0;Truevision;", "0x61;Wintec Industries;", "0x62;Super PC Memory;", "0xE3;MGV Memory;", "0x64;Galvantech;", "0xE5;Gadzoox Networks;", "0xE6;Multi Dimensional Cons.;", "0x67;GateField;", "0x68;Integrated Memory System;", "0xE9;Triscend;", "0xEA;XaQti;", "0x6B;Goldenram;", "0xEC;Clear Logic;", "0x6D;Cimaron Communications;", "0x6E;Nippon Steel Semi. Corp.;", "0xEF;Advantage Memory;", "0x70;AMCC;", "0xF1;LeCroy;", "0xF2;Yamaha Corporation;", "0x73;Digital Microwave;", "0xF4;NetLogic Microsystems;", "0x75;MIMOS Semiconductor;", "0x76;Advanced Fibre;", "0xF7;BF Goodrich Data.;", "0xF8;Epigram;", "0x79;Acbel Polytech Inc.;", "0x7A;Apacer Technology;", "0xFB;Admor Memory;", "0x7C;FOXCONN;", "0xFD;Quadratics Superconductor;", "0xFE;3COM;" };
        /// <summary>
        /// Third bank, with the same code sequence from 0x01 to 0xFE. Here "0x8C" is upper case
        /// while "0x2c" is lower case, the reverse of the first two banks. A case-sensitive
        /// comparison of the code text would treat these entries differently from their
        /// counterparts in other banks.
        /// </summary>
        private string[] Bank3Manufacturer = new string[] { "0x01;Camintonn Corporation;", "0x02;ISOA Incorporated;", "0x83;Agate Semiconductor;", "0x04;ADMtek Incorporated;", "0x85;HYPERTEC;", "0x86;Adhoc Technologies;", "0x07;MOSAID Technologies;", "0x08;Ardent Technologies;", "0x89;Switchcore;", "0x8A;Cisco Systems, Inc.;", "0x0B;Allayer Technologies;", "0x8C;WorkX AG (Wichman);", "0x0D;Oasis Semiconductor;", "0x0E;Novanet Semiconductor;", "0x8F;E-M Solutions;", "0x10;Power General;", "0x91;Advanced Hardware Arch.;", "0x92;Inova Semiconductors GmbH;", "0x13;Telocity;", "0x94;Delkin Devices;", "0x15;Symagery Microsystems;", "0x16;C-Port Corporation;", "0x97;SiberCore Technologies;", "0x98;Southland Microsystems;", "0x19;Malleable Technologies;", "0x1A;Kendin Communications;", "0x9B;Great Technology (Microcomputer);", "0x1C;Sanmina Corporation;", "0x9D;HADCO Corporation;", "0x9E;Corsair;", "0x1F;Actrans System Inc.;", "0x20;ALPHA Technologies;", "0xA1;Silicon Laboratories, Inc. (Cygnal);", "0xA2;Artesyn Technologies;", "0x23;Align Manufacturing;", "0xA4;Peregrine Semiconductor;", "0x25;Chameleon Systems;", "0x26;Aplus Flash Technology;", "0xA7;MIPS Technologies;", "0xA8;Chrysalis ITS;", "0x29;ADTEC Corporation;", "0x2A;Kentron Technologies;", "0xAB;Win Technologies;", "0x2c;Tezzaron Semiconductor;", "0xAD;Extreme Packet Devices;", "0xAE;RF Micro Devices;", "0x2F;Siemens AG;", "0xB0;Sarnoff Corporation;", "0x31;Itautec SA;", "0x32;Radiata Inc.;", "0xB3;Benchmark Elect. (AVEX);", "0x34;Legend;", "0xB5;SpecTek Incorporated;", "0xB6;Hi/fn;", "0x37;Enikia Incorporated;", "0x38;SwitchOn Networks;", "0xB9;AANetcom Incorporated;", "0xBA;Micro Memory Bank;", "0x3B;ESS Technology;", "0xBC;Virata Corporation;", "0x3D;Excess Bandwidth;", "0x3E;West Bay Semiconductor;", "0xBF;DSP Group;", "0x40;Newport Communications;", "0xC1;Chip2Chip Incorporated;", "0xC2;Phobos Corporation;", "0x43;Intellitech Corporation;", "0xC4;Nordic VLSI ASA;", "0x45;Ishoni Networks;", "0x46;Silicon Spice;", "0xC7;Alchemy Semiconductor;", "0xC8;Agilent Technologies;", "0x49;Centillium Communications;", "0x4A;W.L. Gore;", "0xCB;HanBit Electronics;", "0x4C;GlobeSpan;", "0xCD;Element 14;", "0xCE;Pycon;", "0x4F;Saifun Semiconductors;", "0xD0;Sibyte, Incorporated;", "0x51;MetaLink Technologies;", "0x52;Feiya Technology;", "0xD3;I & C Technology;", "0x54;Shikatronics;", "0xD5;Elektrobit;", "0xD6;Megic;", "0x57;Com-Tier;", "0x58;Malaysia Micro Solutions;", "0xD9;Hyperchip;", "0xDA;Gemstone Communications;", "0x5B;Anadigm (Anadyne);", "0xDC;3ParData;", "0x5D;Mellanox Technologies;", "0x5E;Tenx Technologies;", "0xDF;Helix AG;", "0xE0;Domosys;", "0x61;Skyup Technology;", "0x62;HiNT Corporation;", "0xE3;Chiaro;", "0x64;MDT Technologies GmbH;", "0xE5;Exbit TechnologyA/S;", "0xE6;Integrated Technology Express;", "0x67;AVED Memory;", "0x68;Legerity;", "0xE9;Jasmine Networks;", "0xEA;Caspian Networks;", "0x6B;nCUBE;", "0xEC;Silicon Access Networks;", "0x6D;FDK Corporation;", "0x6E;High Bandwidth Access;", "0xEF;MultiLink Technology;", "0x70;BRECIS;", "0xF1;World Wide Packets;", "0xF2;APW;", "0x73;ChicorySystems;", "0xF4;XstreamLogic;", "0x75;Fast-Chip;", "0x76;Zucotto Wireless;", "0xF7;Realchip;", "0xF8;GalaxyPower;", "0x79;eSilicon;", "0x7A;Morphics Technology;", "0xFB;Accelerant Networks;", "0x7C;Silicon Wave;", "0xFD;SandCraft;", "0xFE;Elpida;" };
        /// <summary>
        /// Fourth bank, also running from 0x01 to 0xFE. Besides a lower-case "0x0b", its "0X0E"
        /// entry uses an upper-case X in the prefix. That difference matters to any comparison of
        /// the code text that is not case-insensitive.
        /// </summary>
        private string[] Bank4Manufacturer = new string[] { "0x01;Solectron;", "0x02;Optosys Technologies;", "0x83;Buffalo (Formerly Melco);", "0x04;TriMedia Technologies;", "0x85;Cyan Technologies;", "0x86;Global Locate;", "0x07;Optillion;", "0x08;Terago Communications;", "0x89;Ikanos Communications;", "0x8A;Princeton Technology;", "0x0b;Nanya Technology;", "0x8C;Elite Flash Storage;", "0x0D;Mysticom;", "0X0E;LightSand Communications;", "0x8F;ATI Technologies;", "0x10;Agere Systems;", "0x91;NeoMagic;", "0x92;AuroraNetics;", "0x13;GEIL;", "0x94;Mushkin;", "0x15;Tioga Technologies;", "0x16;Netlist;", "0x97;TeraLogic;", "0x98;Cicada Semiconductor;", "0x19;Centon Electronics;", "0x1A;Tyco Electronics;", "0x9B;Magis Works;", "0x1C;Zettacom;", "0x9D;Cogency Semiconductor;", "0x9E;Chipcon AS;", "0x1F;Aspex Technology;", "0x20;F5 Networks;", "0xA1;Programmable Silicon Solutions;", "0xA2;ChipWrights;", "0x23;Acorn Networks;", "0xA4;Quicklogic;", "0x25;Kingmax Semiconductor;", "0x26;BOPS;", "0xA7;Flasys;", "0xA8;BitBlitz Communications;", "0x29;eMemory Technology;", "0x2A;Procket Networks;", "0xAB;Purple Ray;", "0x2C;Trebia Networks;", "0xAD;Delta Electronics;", "0xAE;Onex Communications;", "0x2F;Ample Communications;", "0xB0;Memory Experts Intl;", "0x31;Astute Networks;", "0x32;Azanda Network Devices;", "0xB3;Dibcom;", "0x34;Tekmos;", "0xB5;API NetWorks;", "0xB6;Bay Microsystems;", "0x37;Firecron Ltd;", "0x38;Resonext Communications;", "0xB9;Tachys Technologies;", "0xBA;Equator Technology;", "0x3B;Concept Computer;", "0xBC;SILCOM;", "0x3D;3Dlabs;", "0x3E;c¡¦t Magazine;", "0xBF;Sanera Systems;", "0x40;Silicon Packets;", "0xC1;Viasystems Group;", "0xC2;Simtek;", "0x43;Semicon Devices Singapore;", "0xC4;Satron Handelsges;", "0x45;Improv Systems;", "0x46;INDUSYS GmbH;", "0xC7;Corrent;", "0xC8;Infrant Technologies;", "0x49;Ritek Corp;", "0x4A;empowerTel Networks;", "0xCB;Hypertec;", "0x4C;Cavium Networks;", "0xCD;PLX Technology;", "0xCE;Massana Design;", "0x4F;Intrinsity;", "0xD0;Valence Semiconductor;", "0x51;Terawave Communications;", "0x52;IceFyre Semiconductor;", "0xD3;Primarion;", "0x54;Picochip Designs Ltd;", "0xD5;Silverback Systems;", "0xD6;Jade Star Technologies;", "0x57;Pijnenburg Securealink;", "0x58;takeMS International AG;", "0xD9;Cambridge Silicon Radio;", "0xDA;Swissbit;", "0x5B;Nazomi Communications;", "0xDC;eWave System;", "0x5D;Rockwell Collins;", "0x5E;Picocel Co. Ltd. (Paion);", "0xDF;Alphamosaic Ltd;", "0xE0;Sandburst;", "0x61;SiCon Video;", "0x62;NanoAmpSolutions;", "0xE3;Ericsson Technology;", "0x64;PrairieComm;", "0xE5;Mitac International;", "0xE6;Layer N Networks;", "0x67;MtekVision (Atsana);", "0x68;Allegro Networks;", "0xE9;Marvell Semiconductors;", "0xEA;Netergy Microelectronic;", "0x6B;NVIDIA;", "0xEC;Internet Machines;", "0x6D;Memorysolution GmbH;", "0x6E;Litchfield Communication;", "0xEF;Accton Technology;", "0x70;Teradiant Networks;", "0xF1;Europe Technologies;", "0xF2;Cortina Systems;", "0x73;RAM Components;", "0xF4;Raqia Networks;", "0x75;ClearSpeed;", "0x76;Matsushita Battery;", "0xF7;Xelerated;", "0xF8;SimpleTech;", "0x79;Utron Technology;", "0x7A;Astec International;", "0xFB;AVM gmbH;", "0x7C;Redux Communications;", "0xFD;Dot Hill Systems;", "0xFE;TeraChip;" };
        /// <summary>
        /// Fifth bank, with the same code sequence from 0x01 to 0xFE as the earlier banks. All of
        /// its hex letters are upper case, so exact text matching hits every entry.
        /// </summary>
        private string[] Bank5Manufacturer = new string[] { "0x01;T-RAM Incorporated;", "0x02;Innovics Wireless;", "0x83;Teknovus;", "0x04;KeyEye Communications;", "0x85;Runcom Technologies;", "0x86;RedSwitch;", "0x07;Dotcast;", "0x08;Silicon Mountain Memory;", "0x89;Signia Technologies;", "0x8A;Pixim;", "0x0B;Galazar Networks;", "0x8C;White Electronic Designs;", "0x0D;Patriot Scientific;", "0x0E;Neoaxiom Corporation;", "0x8F;3Y Power Technology;", "0x10;Europe Technologies;", "0x91;Potentia Power Systems;", "0x92;C-guys Incorporated;", "0x13;Digital Communications Technology Incorporated;", "0x94;Silicon-Based Technology;", "0x15;Fulcrum Microsystems;", "0x16;Positivo Informatica Ltd;", "0x97;XIOtech Corporation;", "0x98;PortalPlayer;", "0x19;Zhiying Software;", "0x1A;Direct2Data;", "0x9B;Phonex Broadband;", "0x1C;Skyworks Solutions;", "0x9D;Entropic Communications;", "0x9E;I'M Intelligent Memory Ltd.;", "0x1F;Zensys A/S;", "0x20;Legend Silicon Corp.;", "0xA1;Sci-worx GmbH;", "0xA2;SMSC (Standard Microsystems);", "0x23;Renesas Technology;", "0xA4;Raza Microelectronics;", "0x25;Phyworks;", "0x26;MediaTek;", "0xA7;Non-cents Productions;", "0xA8;US Modular;", "0x29;Wintegra Ltd.;", "0x2A;Mathstar;", "0xAB;StarCore;", "0x2C;Oplus Technologies;", "0xAD;Mindspeed;", "0xAE;Just Young Computer;", "0x2F;Radia Communications;", "0xB0;OCZ;", "0x31;Emuzed;", "0x32;LOGIC Devices;", "0xB3;Inphi Corporation;", "0x34;Quake Technologies;", "0xB5;Vixel;", "0xB6;SolusTek;", "0x37;Kongsberg Maritime;", "0x38;Faraday Technology;", "0xB9;Altium Ltd.;", "0xBA;Insyte;", "0x3B;ARM Ltd.;", "0xBC;DigiVision;", "0x3D;Vativ Technologies;", "0x3E;Endicott Interconnect Technologies;", "0xBF;Pericom;", "0x40;Bandspeed;", "0xC1;LeWiz Communications;", "0xC2;CPU Technology;", "0x43;Ramaxel Technology;", "0xC4;DSP Group;", "0x45;Axis Communications;", "0x46;Legacy Electronics;", "0xC7;Chrontel;", "0xC8;Powerchip Semiconductor;", "0x49;MobilEye Technologies;", "0x4A;Excel Semiconductor;", "0xCB;A-DATA Technology;", "0x4C;VirtualDigm;", "0xCD;G.Skill;", "0xCE;Quanta Computer;", "0x4F;Yield Microelectronics;", "0xD0;Afa Technologies;", "0x51;KINGBOX Technology Co. Ltd.;", "0x52;Ceva;", "0xD3;iStor Networks;", "0x54;Advance Modules;", "0xD5;Microsoft;", "0xD6;Open-Silicon;", "0x57;Goal Semiconductor;", "0x58;ARC International;", "0xD9;Simmtec;", "0xDA;Metanoia;", "0x5B;Key Stream;", "0xDC;Lowrance Electronics;", "0x5D;Adimos;", "0x5E;SiGe Semiconductor;", "0xDF;Fodus Communications;", "0xE0;Credence Systems Corp.;", "0x61;Genesis Microchip Inc.;", "0x62;Vihana, Inc.;", "0xE3;WIS Technologies;", "0x64;GateChange Technologies;", "0xE5;High Density Devices AS;", "0xE6;Synopsys;", "0x67;Gigaram;", "0x68;Enigma Semiconductor Inc.;", "0xE9;Century Micro Inc.;", "0xEA;Icera Semiconductor;", "0x6B;Mediaworks Integrated Systems;", "0xEC;O¡¦Neil Product Development;", "0x6D;Supreme Top Technology Ltd.;", "0x6E;MicroDisplay Corporation;", "0xEF;Team Group Inc.;", "0x70;Sinett Corporation;", "0xF1;Toshiba Corporation;", "0xF2;Tensilica;", "0x73;SiRF Technology;", "0xF4;Bacoc Inc.;", "0x75;SMaL Camera Technologies;", "0x76;Thomson SC;", "0xF7;Airgo Networks;", "0xF8;Wisair Ltd.;", "0x79;SigmaTel;", "0x7A;Arkados;", "0xFB;Compete IT gmbH Co. KG;", "0x7C;Eudar Technology Inc.;", "0xFD;Focus Enhancements;", "0xFE;Xyratex;" };
        /// <summary>
        /// Sixth bank starts at 0x02 and has no 0x01 entry. Looking up 0x01 in this bank finds no
        /// name, even though every other bank has one for that code. Near its end it also writes
        /// "0x7c" in lower case.
        /// </summary>
        private string[] Bank6Manufacturer = new string[] { "0x02;Patriot Memory (PDP Systems);", "0x83;U-Chip Technology Corp.;", "0x04;Silicon Optix;", "0x85;Greenfield Networks;", "0x86;CompuRAM GmbH;", "0x07;Stargen, Inc.;", "0x08;NetCell Corporation;", "0x89;Excalibrus Technologies Ltd;", "0x8A;SCM Microsystems;", "0x0B;Xsigo Systems, Inc.;", "0x8C;CHIPS & Systems Inc;", "0x0D;Tier 1 Multichip Solutions;", "0x0E;CWRL Labs;", "0x8F;Teradici;", "0x10;Gigaram, Inc.;", "0x91;g2 Microsystems;", "0x92;PowerFlash Semiconductor;", "0x13;P.A. Semi, Inc.;", "0x94;NovaTech Solutions, S.A.;", "0x15;c2 Microsystems, Inc.;", "0x16;Level5 Networks;", "0x97;COS Memory AG;", "0x98;Innovasic Semiconductor;", "0x19;02IC Co. Ltd;", "0x1A;Tabula, Inc.;", "0x9B;Crucial Technology;", "0x1C;Chelsio Communications;", "0x9D;Solarflare Communications;", "0x9E;Xambala Inc.;", "0x1F;EADS Astrium;", "0x20;Terra Semiconductor, Inc.;", "0xA1;Imaging Works, Inc.;", "0xA2;Astute Networks, Inc.;", "0x23;Tzero;", "0xA4;Emulex;", "0x25;Power-One;", "0x26;Pulse~LINK Inc.;", "0xA7;Hon Hai Precision Industry;", "0xA8;White Rock Networks Inc.;", "0x29;Telegent Systems USA, Inc.;", "0x2A;Atrua Technologies, Inc.;", "0xAB;Acbel Polytech Inc.;", "0x2C;eRide Inc.;", "0xAD;ULi Electronics Inc.;", "0xAE;Magnum Semiconductor Inc.;", "0x2F;neoOne Technology, Inc.;", "0xB0;Connex Technology, Inc.;", "0x31;Stream Processors, Inc.;", "0x32;Focus Enhancements;", "0xB3;Telecis Wireless, Inc.;", "0x34;uNav Microelectronics;", "0xB5;Tarari, Inc.;", "0xB6;Ambric, Inc.;", "0x37;Newport Media, Inc.;", "0x38;VMTS;", "0xB9;Enuclia Semiconductor, Inc.;", "0xBA;Virtium Technology Inc.;", "0x3B;Solid State System Co., Ltd.;", "0xBC;Kian Tech LLC;", "0x3D;Artimi;", "0x3E;Power Quotient International;", "0xBF;Avago Technologies;", "0x40;ADTechnology;", "0xC1;Sigma Designs;", "0xC2;SiCortex, Inc.;", "0x43;Ventura Technology Group;", "0xC4;eASIC;", "0x45;M.H.S. SAS;", "0x46;Micro Star International;", "0xC7;Rapport Inc.;", "0xC8;Makway International;", "0x49;Broad Reach Engineering Co.;", "0x4A;Semiconductor Mfg Intl Corp;", "0xCB;SiConnect;", "0x4C;FCI USA Inc.;", "0xCD;Validity Sensors;", "0xCE;Coney Technology Co. Ltd.;", "0x4F;Spans Logic;", "0xD0;Neterion Inc.;", "0x51;Qimonda;", "0x52;New Japan Radio Co. Ltd.;", "0xD3;Velogix;", "0x54;Montalvo Systems;", "0xD5;iVivity Inc.;", "0xD6;Walton Chaintech;", "0x57;AENEON;", "0x58;Lorom Industrial Co. Ltd.;", "0xD9;Radiospire Networks;", "0xDA;Sensio Technologies, Inc.;", "0x5B;Nethra Imaging;", "0xDC;Hexon TechnologyPte Ltd;", "0x5D;CompuStocx (CSX);", "0x5E;Methode Electronics, Inc.;", "0xDF;Connect One Ltd.;", "0xE0;Opulan Technologies;", "0x61;Septentrio NV;", "0x62;Goldenmars Technology Inc.;", "0xE3;Kreton Corporation;", "0x64;Cochlear Ltd.;", "0xE5;Altair Semiconductor;", "0xE6;NetEffect, Inc.;", "0x67;Spansion, Inc.;", "0x68;Taiwan Semiconductor Mfg;", "0xE9;EmphanySystems Inc.;", "0xEA;ApaceWave Technologies;", "0x6B;Mobilygen Corporation;", "0xEC;Tego;", "0x6D;Cswitch Corporation;", "0x6E;Haier (Beijing) IC Design Co.;", "0xEF;MetaRAM;", "0x70;Axel Electronics Co. Ltd.;", "0xF1;Tilera Corporation;", "0xF2;Aquantia;", "0x73;Vivace Semiconductor;", "0xF4;Redpine Signals;", "0x75;Octalica;", "0x76;InterDigital Communications;", "0xF7;Avant Technology;", "0xF8;Asrock, Inc.;", "0x79;Availink;", "0x7A;Quartics, Inc.;", "0xFB;Element CXI;", "0x7c;Innovaciones Microelectronicas;", "0xFD;VeriSilicon Microelectronics;", "0xFE;W5 Networks;" };
        /// <summary>
        /// Seventh bank, with the full code sequence from 0x01 to 0xFE and the same layout as the
        /// earlier banks.
        /// </summary>
        private string[] Bank7Manufacturer = new string[] { "0x01;MOVEKING;", "0x02;Mavrix Technology, Inc.;", "0x83;CellGuide Ltd.;", "0x04;Faraday Technology;", "0x85;Diablo Technologies, Inc.;", "0x86;Jennic;", "0x07;Octasic;", "0x08;Molex Incorporated;", "0x89;3Leaf Networks;", "0x8A;Bright Micron Technology;", "0x0B;Netxen;", "0x8C;NextWave Broadband Inc.;", "0x0D;DisplayLink;", "0x0E;ZMOS Technology;", "0x8F;Tec-Hill;", "0x10;Multigig, Inc.;", "0x91;Amimon;", "0x92;Euphonic Technologies, Inc.;", "0x13;BRN Phoenix;", "0x94;InSilica;", "0x15;Ember Corporation;", "0x16;Avexir Technologies Corporation;", "0x97;Echelon Corporation;", "0x98;Edgewater Computer Systems;", "0x19;XMOS Semiconductor Ltd.;", "0x1A;GENUSION, Inc.;", "0x9B;Memory Corp NV;", "0x1C;SiliconBlue Technologies;", "0x9D;Rambus Inc.;", "0x9E;Andes Technology;", "0x1F;Coronis Systems;", "0x20;Achronix Semiconductor;", "0xA1;Siano Mobile Silicon Ltd.;", "0xA2;Semtech Corporation;", "0x23;Pixelworks Inc.;", "0xA4;Gaisler Research AB;", "0x25;Teranetics;", "0x26;Toppan Printing Co. Ltd.;", "0xA7;Kingxcon;", "0xA8;Silicon Integrated Systems;", "0x29;I-O Data Device, Inc.;", "0x2A;NDS Americas Inc.;", "0xAB;Solomon Systech Limited;", "0x2C;On Demand Microelectronics;", "0xAD;Amicus Wireless Inc.;", "0xAE;SMARDTV SNC;", "0x2F;Comsys Communication Ltd.;", "0xB0;Movidia Ltd.;", "0x31;Javad GNSS, Inc.;", "0x32;Montage Technology Group;", "0xB3;Trident Microsystems;", "0x34;Super Talent;", "0xB5;Optichron, Inc.;", "0xB6;Future Waves UK Ltd.;", "0x37;SiBEAM, Inc.;", "0x38;Inicore,Inc.;", "0xB9;Virident Systems;", "0xBA;M2000, Inc.;", "0x3B;ZeroG Wireless, Inc.;", "0xBC;Gingle Technology Co. Ltd.;", "0x3D;Space Micro Inc.;", "0x3E;Wilocity;", "0xBF;Novafora, Ic.;", "0x40;iKoa Corporation;", "0xC1;ASint Technology;", "0xC2;Ramtron;", "0x43;Plato Networks Inc.;", "0xC4;IPtronics AS;", "0x45;Infinite-Memories;", "0x46;Parade Technologies Inc.;", "0xC7;Dune Networks;", "0xC8;GigaDevice Semiconductor;", "0x49;Modu Ltd.;", "0x4A;CEITEC;", "0xCB;Northrop Grumman;", "0x4C;XRONET Corporation;", "0xCD;Sicon Semiconductor AB;", "0xCE;Atla Electronics Co. Ltd.;", "0x4F;TOPRAM Technology;", "0xD0;Silego Technology Inc;", "0x51;Kinglife;", "0x52;Ability Industries Ltd.;", "0xD3;Silicon Power Computer & Communications;", "0x54;Augusta Technology, Inc.;", "0xD5;Nantronics Semiconductors;", "0xD6;Hilscher Gesellschaft;", "0x57;Quixant Ltd.;", "0x58;Percello Ltd.;", "0xD9;NextIO Inc.;", "0xDA;Scanimetrics Inc.;", "0x5B;FS-Semi Company Ltd.;", "0xDC;Infinera Corporation;", "0x5D;SandForce Inc.;", "0x5E;Lexar Media;", "0xDF;Teradyne Inc.;", "0xE0;Memory Exchange Corp.;", "0x61;Suzhou Smartek Electronics;", "0x62;Avantium Corporation;", "0xE3;ATP Electronics Inc.;", "0x64;Valens Semiconductor Ltd;", "0xE5;Agate Logic, Inc.;", "0xE6;Netronome;", "0x67;Zenverge, Inc.;", "0x68;N-trig Ltd;", "0xE9;SanMax Technologies Inc.;", "0xEA;Contour Semiconductor Inc.;", "0x6B;TwinMOS;", "0xEC;Silicon Systems, Inc.;", "0x6D;V-Color Technology Inc.;", "0x6E;Certicom Corporation;", "0xEF;JSC ICC Milandr;", "0x70;PhotoFast Global Inc.;", "0xF1;InnoDisk Corporation;", "0xF2;Muscle Power;", "0x73;Energy Micro;", "0xF4;Innofidei;", "0x75;CopperGate Communications;", "0x76;Holtek Semiconductor Inc.;", "0xF7;Myson Century, Inc.;", "0xF8;FIDELIX;", "0x79;Red Digital Cinema;", "0x7A;Densbits Technology;", "0xFB;Zempro;", "0x7C;MoSys;", "0xFD;Provigent;", "0xFE;Triad Semiconductor, Inc.;" };
        /// <summary>
        /// Eighth bank, running from 0x01 to 0xFE. As in every bank, a name found here only applies
        /// when this bank has already been selected.
        /// </summary>
        private string[] Bank8Manufacturer = new string[] { "0x01;Siklu Communication Ltd.;", "0x02;A Force Manufacturing Ltd.;", "0x83;Strontium;", "0x04;ALi Corp (Abilis Systems);", "0x85;Siglead, Inc.;", "0x86;Ubicom, Inc.;", "0x07;Unifosa Corporation;", "0x08;Stretch, Inc.;", "0x89;Lantiq Deutschland GmbH;", "0x8A;Visipro.;", "0x0B;EKMemory;", "0x8C;Microelectronics Institute ZTE;", "0x0D;u-blox AG;", "0x0E;Carry Technology Co. Ltd.;", "0x8F;Nokia;", "0x10;King Tiger Technology;", "0x91;Sierra Wireless;", "0x92;HT Micron;", "0x13;Albatron Technology Co. Ltd.;", "0x94;Leica Geosystems AG;", "0x15;BroadLight;", "0x16;AEXEA;", "0x97;ClariPhy Communications, Inc.;", "0x98;Green Plug;", "0x19;Design Art Networks;", "0x1A;Mach Xtreme Technology Ltd.;", "0x9B;ATO Solutions Co. Ltd.;", "0x1C;Ramsta;", "0x9D;Greenliant Systems, Ltd.;", "0x9E;Teikon;", "0x1F;Antec Hadron;", "0x20;NavCom Technology, Inc.;", "0xA1;Shanghai Fudan Microelectronics;", "0xA2;Calxeda, Inc.;", "0x23;JSC EDC Electronics;", "0xA4;Kandit Technology Co. Ltd.;", "0x25;Ramos Technology;", "0x26;Goldenmars Technology;", "0xA7;XeL Technology Inc.;", "0xA8;Newzone Corporation;", "0x29;ShenZhen MercyPower Tech;", "0x2A;Nanjing Yihuo Technology;", "0xAB;Nethra Imaging Inc.;", "0x2C;SiTel Semiconductor BV;", "0xAD;SolidGear Corporation;", "0xAE;Topower Computer Ind Co Ltd.;", "0x2F;Wilocity;", "0xB0;Profichip GmbH;", "0x31;Gerad Technologies;", "0x32;Ritek Corporation;", "0xB3;Gomos Technology Limited;", "0x34;Memoright Corporation;", "0xB5;D-Broad, Inc.;", "0xB6;HiSilicon Technologies;", "0x37;Syndiant Inc.;", "0x38;Enverv Inc.;", "0xB9;Cognex;", "0xBA;Xinnova Technology Inc.;", "0x3B;Ultron AG;", "0xBC;Concord Idea Corporation;", "0x3D;AIM Corporation;", "0x3E;Lifetime Memory Products;", "0xBF;Ramsway;", "0x40;Recore Systems B.V.;", "0xC1;Haotian Jinshibo Science Tech;", "0xC2;Being Advanced Memory;", "0x43;Adesto Technologies;", "0xC4;Giantec Semiconductor, Inc.;", "0x45;HMD Electronics AG;", "0x46;Gloway International (HK);", "0xC7;Kingcore;", "0xC8;Anucell Technology Holding;", "0x49;Accord Software & Systems Pvt. Ltd.;", "0x4A;Active-Semi Inc.;", "0xCB;Denso Corporation;", "0x4C;TLSI Inc.;", "0xCD;Qidan;", "0xCE;Mustang;", "0x4F;Orca Systems;", "0xD0;Passif Semiconductor;", "0x51;GigaDevice Semiconductor (Beijing) Inc.;", "0x52;Memphis Electronic;", "0xD3;Beckhoff Automation GmbH;", "0x54;Harmony Semiconductor Corp;", "0xD5;Air Computers SRL;", "0xD6;TMT Memory;", "0x57;Eorex Corporation;", "0x58;Xingtera;", "0xD9;Netsol;", "0xDA;Bestdon Technology Co. Ltd.;", "0x5B;Baysand Inc.;", "0xDC;Uroad Technology Co. Ltd.;", "0x5D;Wilk Elektronik S.A.;", "0x5E;AAI;", "0xDF;Harman;", "0xE0;Berg Microelectronics Inc.;", "0x61;ASSIA, Inc.;", "0x62;Visiontek Products LLC;", "0xE3;OCMEMORY;", "0x64;Welink Solution Inc.;", "0xE5;Shark Gaming;", "0xE6;Avalanche Technology;", "0x67;R&D Center ELVEES OJSC;", "0x68;KingboMars Technology Co. Ltd.;", "0xE9;High Bridge Solutions Industria Eletronica;", "0xEA;Transcend Technology Co. Ltd.;", "0x6B;Everspin Technologies;", "0xEC;Hon-Hai Precision;", "0x6D;Smart Storage Systems;", "0x6E;Toumaz Group;", "0xEF;Zentel Electronics Corporation;", "0x70;Panram International Corporation;", "0xF1;Silicon Space Technology;", "0xF2;LITE-ON IT Corporation;", "0x73;Inuitive;", "0xF4;HMicro;", "0x75;BittWare, Inc.;", "0x76;GLOBALFOUNDRIES;", "0xF7;ACPI Digital Co. Ltd.;", "0xF8;Annapurna Labs;", "0x79;AcSiP Technology Corporation;", "0x7A;Idea! Electronic Systems;", "0xFB;Gowe Technology Co. Ltd.;", "0x7C;Hermes Testing Solutions, Inc.;", "0xFD;Positivo BGH;", "0xFE;Intelligence Silicon Technology;" };
        /// <summary>
        /// Ninth bank, with the same code sequence from 0x01 to 0xFE. Some names repeat names found
        /// in other banks, so a name alone does not identify the bank it came from.
        /// </summary>
        private string[] Bank9Manufacturer = new string[] { "0x01;3D PLUS;", "0x02;Diehl Aerospace;", "0x83;Fairchild;", "0x04;Mercury Systems;", "0x85;Sonics, Inc.;", "0x86;GE Intelligent Platforms GmbH & Co.;", "0x07;Shenzhen Jinge Information Co. Ltd.;", "0x08;SCWW;", "0x89;Silicon Motion Inc.;", "0x8A;Anurag;", "0x0B;King Kong;", "0x8C;FROM30 Co. Ltd.;", "0x0D;Gowin Semiconductor Corp;", "0x0E;Fremont Micro Devices Ltd.;", "0x8F;Ericsson Modems;", "0x10;Exelis;", "0x91;Satixfy Ltd.;", "0x92;Galaxy Microsystems Ltd.;", "0x13;Gloway International Co. Ltd.;", "0x94;Lab;", "0x15;Smart Energy Instruments;", "0x16;Approved Memory Corporation;", "0x97;Axell Corporation;", "0x98;KLEVV;", "0x19;Phytium;", "0x1A;Xi¡¦an SinoChip Semiconductor;", "0x9B;Ambiq Micro;", "0x1C;eveRAM Technology, Inc.;", "0x9D;Infomax;", "0x9E;Butterfly Network, Inc.;", "0x1F;Shenzhen City Gcai Electronics;", "0x20;Stack Devices Corporation;", "0xA1;ADK Media Group;", "0xA2;TSP Global Co., Ltd.;", "0x23;HighX;", "0xA4;Shenzhen Elicks Technology;", "0x25;ISSI/Chingis;", "0x26;Google, Inc.;", "0xA7;Dasima International Development;", "0xA8;Leahkinn Technology Limited;", "0x29;HIMA Paul Hildebrandt GmbH Co KG;", "0x2A;Keysight Technologies;", "0xAB;Techcomp International (Fastable);", "0x2C;Ancore Technology Corporation;", "0xAD;Nuvoton;", "0xAE;Korea Uhbele International Group Ltd.;", "0x2F;Ikegami Tsushinki Co Ltd.;", "0xB0;RelChip, Inc.;", "0x31;Baikal Electronics;", "0x32;Nemostech Inc.;", "0xB3;Memorysolution GmbH;", "0x34;Silicon Integrated Systems Corporation;", "0xB5;Xiede;", "0xB6;Multilaser Components;", "0x37;Flash Chi;", "0x38;Jone;", "0xB9;GCT Semiconductor Inc.;", "0xBA;Hong Kong Zetta Device Technology;", "0x3B;Unimemory Technology(s) Pte Ltd.;", "0xBC;Cuso;", "0x3D;Kuso;", "0x3E;Uniquify Inc.;", "0xBF;Skymedi Corporation;", "0x40;Core Chance Co. Ltd.;", "0xC1;Tekism Co. Ltd.;", "0xC2;Seagate Technology PLC;", "0x43;Hong Kong Gaia Group Co. Limited;", "0xC4;Gigacom Semiconductor LLC;", "0x45;V2 Technologies;", "0x46;TLi;", "0xC7;Neotion;", "0xC8;Lenovo;", "0x49;Shenzhen Zhongteng Electronic Corp. Ltd.;", "0x4A;Compound Photonics;", "0xCB;In2H2 inc;", "0x4C;Shenzhen Pango Microsystems Co. Ltd;", "0xCD;Vasekey;", "0xCE;Cal-Comp Industria de Semicondutores;", "0x4F;Eyenix Co., Ltd.;", "0xD0;Heoriady;", "0x51;Accelerated Memory Production Inc.;", "0x52;INVECAS, Inc.;", "0xD3;AP Memory;", "0x54;Douqi Technology;", "0xD5;Etron Technology, Inc.;", "0xD6;Indie Semiconductor;", "0x57;Socionext Inc.;", "0x58;HGST;", "0xD9;EVGA;", "0xDA;Audience Inc.;", "0x5B;EpicGear;", "0xDC;Vitesse Enterprise Co.;", "0x5D;Foxtronn International Corporation;", "0x5E;Bretelon Inc.;", "0xDF;Graphcore;", "0xE0;Eoplex Inc;", "0x61;MaxLinear, Inc.;", "0x62;ETA Devices;", "0xE3;LOKI;", "0x64;IMS Electronics Co., Ltd.;", "0xE5;Dosilicon Co., Ltd.;", "0xE6;Dolphin Integration;", "0x67;Shenzhen Mic Electronics Technolog;", "0x68;Boya Microelectronics Inc.;", "0xE9;Geniachip (Roche);", "0xEA;Axign;", "0x6B;Kingred Electronic Technology Ltd.;", "0xEC;Chao Yue Zhuo Computer Business Dept.;", "0x6D;Guangzhou Si Nuo Electronic Technology.;", "0x6E;Crocus Technology Inc.;", "0xEF;Creative Chips GmbH;", "0x70;GE Aviation Systems LLC.;", "0xF1;Asgard;", "0xF2;Good Wealth Technology Ltd.;", "0x73;TriCor Technologies;", "0xF4;Nova-Systems GmbH;", "0x75;JUHOR;", "0x76;Zhuhai Douke Commerce Co. Ltd.;", "0xF7;DSL Memory;", "0xF8;Anvo-Systems Dresden GmbH;", "0x79;Realtek;", "0x7A;AltoBeam;", "0xFB;Wave Computing;", "0x7C;Beijing TrustNet Technology Co Ltd;", "0xFD;Innovium, Inc.;", "0xFE;Starsway Technology Limited;" };
        /// <summary>
        /// Tenth bank, complete from 0x01 to 0xFE in the same order as the others.
        /// </summary>
        private string[] Bank10Manufacturer = new string[] { "0x01;Weltronics Co. LTD;", "0x02;VMware, Inc.;", "0x83;Hewlett Packard Enterprise;", "0x04;INTENSO;", "0x85;Puya Semiconductor;", "0x86;MEMORFI;", "0x07;MSC Technologies GmbH;", "0x08;Txrui;", "0x89;SiFive, Inc.;", "0x8A;Spreadtrum Communications;", "0x0B;XTX Technology Limited;", "0x8C;UMAX Technology;", "0x0D;Shenzhen Yong Sheng Technology;", "0x0E;SNOAMOO (Shenzhen Kai Zhuo Yue);", "0x8F;Daten Tecnologia LTDA;", "0x10;Shenzhen XinRuiYan Electronics;", "0x91;Eta Compute;", "0x92;Energous;", "0x13;Raspberry Pi Trading Ltd.;", "0x94;Shenzhen Chixingzhe Tech Co. Ltd.;", "0x15;Silicon Mobility;", "0x16;IQ-Analog Corporation;", "0x97;Uhnder, Inc.;", "0x98;Impinj;", "0x19;DEPO Computers;", "0x1A;Nespeed Sysems;", "0x9B;Yangtze Memory Technologies Co. Ltd;", "0x1C;MemxPro Inc.;", "0x9D;Tammuz Co., Ltd.;", "0x9E;Allwinner Technology;", "0x1F;Shenzhen City Futian District Qing Xuan Tong Computer Trading Firm;", "0x20;XMC;", "0xA1;Teclast;", "0xA2;Maxsun;", "0x23;Haiguang Integrated Circuit Design;", "0xA4;RamCENTER Technology;", "0x25;Phison Electronics Corporation;", "0x26;Guizhou Huaxintong Semi-Conductor;", "0xA7;Network Intelligence;", "0xA8;Continental Technology (Holdings);", "0x29;Guangzhou Huayan Suning Electronic;", "0x2A;Guangzhou Zhouji Electronic Co., Ltd.;", "0xAB;Shenzhen Giant Hui Kang Tech Co. Ltd;", "0x2C;Shenzhen Yilong Innovative Co. Ltd.;", "0xAD;Neo Forza;", "0xAE;Lyontek Inc.;", "0x2F;Shanghai Kuxin Microelectronics Ltd.;", "0xB0;Shenzhen Larix Technology Co. Ltd.;", "0x31;Qbit Semiconductor Ltd.;", "0x32;Insignis Technology Corporation;", "0xB3;Lanson Memory Co. Ltd.;", "0x34;Shenzhen Superway Electronics Co Ltd;", "0xB5;Canaan-Creative Co. Ltd.;", "0xB6;Black Diamond Memory;", "0x37;Shenzhen City Parker Baking Electronics;", "0x38;Shenzhen Baihong Technology Co. Ltd.;", "0xB9;GEO Semiconductors;", "0xBA;OCPC;", "0x3B;Artery Technology Co. Ltd.;", "0xBC;Jinyu;", "0x3D;ShenzhenYing Chi Technology Development;", "0x3E;Shenzhen Pengcheng Xin Technology;", "0xBF;Pegasus Semiconductor (Shanghai) Co.;", "0x40;Mythic, Inc.;", "0xC1;Elmos Semiconductor AG;", "0xC2;Kllisre;", "0x43;Shenzhen Winconway Technology;", "0xC4;Shenzhen Xingmem Technology Corp.;", "0x45;Gold Key Technology Co. Ltd.;", "0x46;Habana Labs Ltd.;", "0xC7;Hoodisk Electronics Co. Ltd.;", "0xC8;SemsoTai (HK) Technology Co. Ltd.;", "0x49;OM Nanotech Pvt. Ltd.;", "0x4A;Shenzhen Zhifeng Weiye Technology;", "0xCB;Xinshirui (Shenzhen) Electronics Co.;", "0x4C;Guangzhou Zhong Hao Tian Electronic;", "0xCD;Shenzhen Longsys Electronics Co. Ltd.;", "0xCE;Deciso B.V.;", "0x4F;Puya Semiconductor (Shenzhen);", "0xD0;Shenzhen Veineda Technology Co. Ltd.;", "0x51;Antec Memory;", "0x52;Cortus SAS;", "0xD3;Dust Leopard;", "0x54;MyWo AS;", "0xD5;J&A Information Inc.;", "0xD6;Shenzhen JIEPEI Technology Co. Ltd.;", "0x57;Heidelberg University;", "0x58;Flexxon PTE Ltd.;", "0xD9;Wiliot;", "0xDA;Raysun Electronics International Ltd.;", "0x5B;Aquarius Production Company LLC;", "0xDC;MACNICA DHW LTDA;", "0x5D;Intelimem;", "0x5E;Zbit Semiconductor, Inc.;", "0xDF;Shenzhen Technology Co. Ltd.;", "0xE0;Signalchip;", "0x61;Shenzen Recadata Storage Technology;", "0x62;Hyundai Technology;", "0xE3;Shanghai Fudi Investment Development;", "0x64;Aixi Technology;", "0xE5;Tecon MT;", "0xE6;Onda Electric Co. Ltd.;", "0x67;Jinshen;", "0x68;Kimtigo Semiconductor (HK) Limited;", "0xE9;IIT Madras;", "0xEA;Shenshan (Shenzhen) Electronic;", "0x6B;Hefei Core Storage Electronic Limited;", "0xEC;Colorful Technology Ltd.;", "0x6D;Visenta (Xiamen) Technology Co Ltd.;", "0x6E;Roa Logic BV;", "0xEF;NSITEXE, Inc.;", "0x70;Hong Kong Hyunion Electronics;", "0xF1;ASK Technology Group Limited;", "0xF2;GIGA-BYTE Technology Co., Ltd.;", "0x73;Terabyte Co. Ltd.;", "0xF4;Hyundai Inc.;", "0x75;EXCELERAM;", "0x76;PsiKick;", "0xF7;Netac Technology Co. Ltd.;", "0xF8;PCCOOLER;", "0x79;Jiangsu Huacun Electronic Technology;", "0x7A;Shenzhen Micro Innovation Industry;", "0xFB;Beijing Tongfang Microelectronics Co.;", "0x7C;XZN Storage Technology;", "0xFD;ChipCraft Spolka Z Ograniczona ODPO;", "0xFE;ALLFLASH Technology Limited;" };
        /// <summary>
        /// The eleventh and last bank is much shorter: its codes stop at 0x23, giving 35 entries.
        /// Any larger code looked up in this bank finds no name, although the same code is present
        /// in the ten banks before it.
        /// </summary>
        private string[] Bank11Manufacturer = new string[] { "0x01;Foerd Technology Co., Ltd.;", "0x02;KingSpec;", "0x83;Codasip Ltd.;", "0x04;SL Link Co., Ltd.;", "0x85;Shenzhen Kefu Technology Co. Limited;", "0x86;Shenzhen ZST Electronics Technology;", "0x07;Kyokuto Electronic Inc.;", "0x08;Warrior Technology;", "0x89;TRINAMIC Motion Control GmbH & Co.;", "0x8A;PixelDisplay Inc.;", "0x0B;Shenzhen Futian District Bo Yueda Elec;", "0x8C;Richtek Power;", "0x0D;Shenzhen LianTeng Electronics Co., Ltd.;", "0x0E;AITC Group;", "0x8F;UNIC Memory Technology Co., Ltd.;", "0x10;Shenzhen Huafeng Science Technology;", "0x91;Innotron Memory Co. Ltd.;", "0x92;Guangzhou Xinyi Heng Computer Trading Firm;", "0x13;SambaNova Systems;", "0x94;V-GEN;", "0x15;Jump Trading;", "0x16;Ampere Computing;", "0x97;Shenzhen Zhongpi Technology Co. Ltd;", "0x98;Shenzhen Zhongtian Bozhong Technology;", "0x19;Tri-Tech International;", "0x1A;Silicon Intergrated Systems Corporation;", "0x9B;Shenzhen HongDingChen Information;", "0x1C;Plexton Holdings Limited;", "0x9D;AMS (Jiangsu Advanced Memory Semi);", "0x9E;Wuhan Jing Tian Interconnected Tech Co;", "0x1F;Axia Memory Technology;", "0x20;Chipset Technology Holding Limited;", "0xA1;Shenzhen Xinshida Technology Co., Ltd.;", "0xA2;Shenzhen Chuangshifeida Technology Co., Ltd.;", "0x23;Guangzhou Yuyuan Technology Co. Ltd.;" };
        /// <summary>
        /// Holds the option lists for each timing setting. The constructor gives every list field
        /// in it a fresh, empty List&lt;string&gt; and gives its byte array eight zero entries.
        /// Code that adds to these lists after construction therefore finds a list rather than
        /// null, and each list starts with a count of zero.
        /// </summary>
        private TIMINGRANGE timingrange = new TIMINGRANGE();
        /// <summary>
        /// Five slots of TIMINGX79. The constructor does not fill them, so each slot holds the
        /// element type's default value until other code sets it.
        /// </summary>
        private TIMINGX79[] DimmX79 = new TIMINGX79[5];
        /// <summary>
        /// First of eight separate DDRData objects, numbered 1 to 8, each created by its field
        /// initializer rather than in the constructor. Eight is also the length of bcreate and of
        /// timingrange.bDimm.
        /// </summary>
        private MyExtensions.DDRData ddrdata1 = new MyExtensions.DDRData();
        private MyExtensions.DDRData ddrdata2 = new MyExtensions.DDRData();
        private MyExtensions.DDRData ddrdata3 = new MyExtensions.DDRData();
        private MyExtensions.DDRData ddrdata4 = new MyExtensions.DDRData();
        private MyExtensions.DDRData ddrdata5 = new MyExtensions.DDRData();
        private MyExtensions.DDRData ddrdata6 = new MyExtensions.DDRData();
        private MyExtensions.DDRData ddrdata7 = new MyExtensions.DDRData();
        private MyExtensions.DDRData ddrdata8 = new MyExtensions.DDRData();
        /// <summary>
        /// Bus, Device1 to Device3 and Func all start at zero. The constructor does not set them,
        /// so they stay zero until other code assigns them.
        /// </summary>
        private int Bus = 0;
        private int Device1 = 0;
        private int Device2 = 0;
        private int Device3 = 0;
        private int Func = 0;
        /// <summary>
        /// Both page fields start at -1, while every other integer field here starts at 0. The
        /// constructor leaves them at -1.
        /// </summary>
        private int iPage1 = -1;
        private int iPage2 = -1;
        /// <summary>
        /// Starts false, and no constructor step changes it.
        /// </summary>
        private bool block = false;
        /// <summary>
        /// The constructor overwrites this initializer of 0 with its _DimmNum argument. That
        /// argument defaults to 4 when the caller omits it, so a plain construction ends with
        /// DimmNum equal to 4.
        /// </summary>
        private int DimmNum = 0;
        private int isyncchannel = 0;
        /// <summary>
        /// Copied from _NewDDRSet, which is false unless the caller passes true.
        /// </summary>
        private bool NewDDRSet = false;
        /// <summary>
        /// Declared with no access modifier, so, like the fields marked private, it is private by
        /// C# default. The constructor stores the _sNBChip string as given, with no null or empty
        /// check.
        /// </summary>
        string sNBChip = "";
        /// <summary>
        /// Starts false, and the constructor does not set it from _DimmNum or any other argument.
        /// </summary>
        private bool bDIMM4 = false;
        /// <summary>
        /// Eight flags, created all false and then set to false again by the constructor's loop.
        /// The count of eight matches the eight DDRData fields and the eight bytes of
        /// timingrange.bDimm.
        /// </summary>
        private bool[] bcreate = new bool[8];
        /// <summary>
        /// smb_stat, smbcmd and smbcntl all start at zero, and no constructor step changes them.
        /// </summary>
        private int smb_stat = 0;
        private int smbcmd = 0;
        private int smbcntl = 0;
        /// <summary>
        /// 0x80000000 is 2147483648, one more than int.MaxValue. The field therefore has to be
        /// uint, because the literal would not fit in an int without a cast.
        /// </summary>
        private uint uData = 0x80000000;
        /// <summary>
        /// Stores the caller's four services, creates its own DDR service, allocates every
        /// timingrange list, and then copies the module count, NewDDRSet flag and chip name.
        /// _DimmNum defaults to 4 and _NewDDRSet to false. A call such as new DDRTIMING(comm, smb,
        /// superIo, biosData, chip) therefore yields DimmNum 4 and NewDDRSet false. None of the
        /// arguments is checked for null, and no parameter feeds Class_MSIWMIService.
        /// </summary>
        public DDRTIMING(Class_PELRAVELCommService PELRAVELCommService, Class_MSISMBService MSISMBService, Class_PELRAVELSuperIOService PELRAVELSuperIOService, Class_MSIBIOSDataService MSIBIOSDataService, string _sNBChip, int _DimmNum = 4, bool _NewDDRSet = false)
        {
            // Each unqualified name on the left refers to the field, because in expression context
            // the field takes precedence over the type with the same name. The right-hand side is
            // the constructor parameter.
            Class_PELRAVELCommService = PELRAVELCommService;
            Class_MSISMBService = MSISMBService;
            Class_PELRAVELSuperIOService = PELRAVELSuperIOService;
            Class_MSIBIOSDataService = MSIBIOSDataService;
            // Created here rather than passed in, so each DDRTIMING gets its own instance. If that
            // constructor throws, the exception ends this constructor before any list is
            // allocated.
            Class_MSIDDRService = new Class_MSIDDRService();
            // Every list and the byte array must exist before other code adds to them. A list
            // field left out here would stay null, and a later Add on it would throw a
            // NullReferenceException.
            timingrange.csDimm = new List<string>();
            // Eight explicit zero bytes, the same contents a new byte[8] would hold, matching the
            // eight bcreate flags.
            timingrange.bDimm = new byte[] { 0, 0, 0, 0, 0, 0, 0, 0 };
            timingrange.csChannel = new List<string>();
            // A separate list object from csChannel. Filling one leaves the other empty, so the
            // two never share entries.
            timingrange.cs8DimmChannel = new List<string>();
            timingrange.csCommandRate = new List<string>();
            // From here through cstXP, each setting gets its own new, empty list. Because every
            // line creates a distinct object, adding to one list never changes another.
            timingrange.cstCL = new List<string>();
            timingrange.csTRCD = new List<string>();
            // csTRCDRD and csTRCDWR each get their own list next to csTRCD, so entries added to
            // one of the three are not seen in the other two.
            timingrange.csTRCDRD = new List<string>();
            timingrange.csTRCDWR = new List<string>();
            timingrange.csTRP = new List<string>();
            timingrange.csTRAS = new List<string>();
            timingrange.csTRFC = new List<string>();
            timingrange.csTWR = new List<string>();
            timingrange.csTWTR = new List<string>();
            timingrange.csTWTR_L = new List<string>();
            timingrange.csTRRD = new List<string>();
            timingrange.csTRRD_L = new List<string>();
            timingrange.csTRTP = new List<string>();
            timingrange.csTFAW = new List<string>();
            timingrange.cstREFI = new List<string>();
            timingrange.cstWTP = new List<string>();
            timingrange.csB2B_CAS = new List<string>();
            timingrange.csRTL = new List<string>();
            timingrange.cstWCL = new List<string>();
            timingrange.cstCWL = new List<string>();
            timingrange.cstCKE = new List<string>();
            timingrange.cstRTL = new List<string>();
            timingrange.cstXP = new List<string>();
            // The next group, through csTSRWRTWR, is allocated the same way. Each field receives a
            // distinct empty list.
            timingrange.csTDRRDTRD = new List<string>();
            timingrange.csTDDRDTRD = new List<string>();
            timingrange.csTSRRDTWR = new List<string>();
            timingrange.csTDRRDTWR = new List<string>();
            timingrange.csTDDRDTWR = new List<string>();
            timingrange.csTSRWRTRD = new List<string>();
            timingrange.csTDRWRTRD = new List<string>();
            timingrange.csTDDWRTRD = new List<string>();
            timingrange.csTDRWRTWR = new List<string>();
            timingrange.csTDDWRTWR = new List<string>();
            timingrange.csTSRRDTRD = new List<string>();
            timingrange.csTSRWRTWR = new List<string>();
            // These R2 and D2 lists are new objects too. csTRRDR2 and csTRRDD2 do not share
            // storage with any list allocated earlier.
            timingrange.csTRRDR2 = new List<string>();
            timingrange.csTRRDD2 = new List<string>();
            timingrange.csTWWDR2 = new List<string>();
            timingrange.csTWWDD2 = new List<string>();
            timingrange.csTRWDRDD2 = new List<string>();
            timingrange.csTWRDRDD2 = new List<string>();
            timingrange.csTRWSR2 = new List<string>();
            timingrange.csTRDRD = new List<string>();
            timingrange.csTRDRDDR = new List<string>();
            timingrange.csTRDRDDD = new List<string>();
            timingrange.csTWRWR = new List<string>();
            timingrange.csTWRWRDR = new List<string>();
            timingrange.csTWRWRDD = new List<string>();
            timingrange.csTWRRD = new List<string>();
            timingrange.csTWRRDDR = new List<string>();
            timingrange.csTWRRDDD = new List<string>();
            timingrange.csTRDWR = new List<string>();
            timingrange.csTRDWRDR = new List<string>();
            timingrange.csTRDWRDD = new List<string>();
            // The _X99 lists are separate objects from the similarly named lists without the
            // suffix. For example, csTRRDR_X99 and csTRRDR2 never share entries.
            timingrange.csTRRDR_X99 = new List<string>();
            timingrange.csTRRDD_X99 = new List<string>();
            timingrange.csTWWDR_X99 = new List<string>();
            timingrange.csTWWDD_X99 = new List<string>();
            timingrange.csTWRDR = new List<string>();
            timingrange.csTRWDR = new List<string>();
            timingrange.csTRWDD = new List<string>();
            timingrange.csTRWSR_X99 = new List<string>();
            timingrange.csTWRDD = new List<string>();
            // The SG, DG, DR2 and DD2 lists form the last group. After the final line of this
            // block, every list field of timingrange that this constructor touches is non-null and
            // empty.
            timingrange.csTRDRDSG = new List<string>();
            timingrange.csTRDRDDG = new List<string>();
            timingrange.csTRDRDDR2 = new List<string>();
            timingrange.csTRDRDDD2 = new List<string>();
            timingrange.csTWRWRSG = new List<string>();
            timingrange.csTWRWRDG = new List<string>();
            timingrange.csTWRWRDR2 = new List<string>();
            timingrange.csTWRWRDD2 = new List<string>();
            timingrange.csTRDWRSG = new List<string>();
            timingrange.csTRDWRDG = new List<string>();
            timingrange.csTRDWRDR2 = new List<string>();
            timingrange.csTRDWRDD2 = new List<string>();
            timingrange.csTWRRDSG = new List<string>();
            timingrange.csTWRRDDG = new List<string>();
            timingrange.csTWRRDDR2 = new List<string>();
            timingrange.csTWRRDDD2 = new List<string>();
            // The scalar settings are copied after all lists exist. None of the three is
            // range-checked or null-checked, so a DimmNum of 0 or below is stored as given.
            DimmNum = _DimmNum;
            NewDDRSet = _NewDDRSet;
            sNBChip = _sNBChip;
            // Leaves all eight flags false, the same value a new bool[] gives each slot, before
            // any other code can set one.
            for (int a = 0; a < 8; a++) bcreate[a] = false;
        }
    }
}
