/*
 * Mirrors the named Windows shared-memory block "MCCOCSharedMemory" in a local MCCOC_SHARED_MEMORY
 * struct. The constructor opens the mapping and copies the block into the struct, and
 * SetEntryValue then edits only that local copy. CommitChanges and clearStatus each reopen the
 * mapping, write the whole local struct back at offset 0 and then reset the local copy to a new
 * default struct. As a result, getSetFlag, getStatus and getUpdatedStatus report default values
 * until LoadSharedMemory is called again. Connection failures of any kind reach callers as
 * SharedMemoryNotFound.
 */
using System;
using PELRAVEL.CommandCenter.Exceptions;
using System.IO;

namespace PELRAVEL.CommandCenter
{
    class MCCOCSharedMemory
    {
        /// <summary>
        /// Open mapping; null after Disconnect until the next Connect.
        /// </summary>
        private SharedMemory mmf;
        /// <summary>
        /// Local copy of the block that all property reads and edits use, rather than the mapping
        /// itself.
        /// </summary>
        private MCCOC_SHARED_MEMORY mccovsm;

        internal bool getSetFlag { get { return mccovsm.bOCOVSet; } }
        internal uint getStatus { get { return mccovsm.dwStatus; } }

        internal MCCOCSharedMemory()
        {
            Connect();
            LoadSharedMemory();
        }

        /// <summary>
        /// Maps an index from 0 to 41 to one float field of the local struct, for example index 2
        /// sets OCOV_Ratio and 37 sets OCOV_TCL. Any other index matches no case and is ignored
        /// without error. Nothing reaches shared memory until CommitChanges.
        /// </summary>
        internal void SetEntryValue(int index, float newValue)
        {
            switch (index)
            {
                case 0: mccovsm.OCOV_OCGenie = newValue; break;
                case 1: mccovsm.OCOV_BaseClock = newValue; break;
                case 2: mccovsm.OCOV_Ratio = newValue; break;
                case 3: mccovsm.OCOV_RingRatio = newValue; break;
                case 4: mccovsm.OCOV_GPURatio = newValue; break;
                case 5: mccovsm.OCOV_Vol1 = newValue; break;
                case 6: mccovsm.OCOV_Vol2 = newValue; break;
                case 7: mccovsm.OCOV_Vol3 = newValue; break;
                case 8: mccovsm.OCOV_Vol4 = newValue; break;
                case 9: mccovsm.OCOV_Vol5 = newValue; break;
                case 10: mccovsm.OCOV_Vol6 = newValue; break;
                case 11: mccovsm.OCOV_RefVol1 = newValue; break;
                case 12: mccovsm.OCOV_RefVol2 = newValue; break;
                case 13: mccovsm.OCOV_RefVol3 = newValue; break;
                case 14: mccovsm.OCOV_RefVol4 = newValue; break;
                case 15: mccovsm.OCOV_RefVol5 = newValue; break;
                case 16: mccovsm.OCOV_RefVol6 = newValue; break;
                case 17: mccovsm.OCOV_RefVol7 = newValue; break;
                case 18: mccovsm.OCOV_RefVol8 = newValue; break;
                case 19: mccovsm.OCOV_RefVol9 = newValue; break;
                case 20: mccovsm.OCOV_RefVol10 = newValue; break;
                case 21: mccovsm.OCOV_VolOffset1 = newValue; break;
                case 22: mccovsm.OCOV_VolOffset2 = newValue; break;
                case 23: mccovsm.OCOV_VolOffset3 = newValue; break;
                case 24: mccovsm.OCOV_VolOffset4 = newValue; break;
                case 25: mccovsm.OCOV_VolOffset5 = newValue; break;
                case 26: mccovsm.OCOV_VolOffset6 = newValue; break;
                case 27: mccovsm.OCOV_CPUFanControl = newValue; break;
                case 28: mccovsm.OCOV_CPUFan2Control = newValue; break;
                case 29: mccovsm.OCOV_SYSFan1Control = newValue; break;
                case 30: mccovsm.OCOV_SYSFan2Control = newValue; break;
                case 31: mccovsm.OCOV_SYSFan3Control = newValue; break;
                case 32: mccovsm.OCOV_SYSFan4Control = newValue; break;
                case 33: mccovsm.OCOV_SYSFan5Control = newValue; break;
                case 34: mccovsm.OCOV_LEDAll = newValue; break;
                case 35: mccovsm.OCOV_Channel = newValue; break;
                case 36: mccovsm.OCOV_CommandRate = newValue; break;
                case 37: mccovsm.OCOV_TCL = newValue; break;
                case 38: mccovsm.OCOV_TRCD = newValue; break;
                case 39: mccovsm.OCOV_TRP = newValue; break;
                case 40: mccovsm.OCOV_TRAS = newValue; break;
                case 41: mccovsm.OCOV_TWCL = newValue; break;
            }
        }

        internal void LoadSharedMemory()
        {
            // Reads the block from offset 0 into the local struct, replacing every field,
            // including any SetEntryValue edits not yet committed.
            mmf.ReadOCOVSharedMemory(ref mccovsm, 0);
        }
        internal void Connect()
        {
            try
            {
                // Opens the existing mapping with full access. Both catch blocks wrap whatever
                // SharedMemory throws in SharedMemoryNotFound and pass the original exception
                // along, so callers see a single exception type.
                mmf = new SharedMemory("MCCOCSharedMemory", Win32API.FileMapAccess.FileMapAllAccess);
            }
            catch (FileNotFoundException ex)
            {
                throw new SharedMemoryNotFound(ex);
            }
            catch (Exception ex)
            {
                throw new SharedMemoryNotFound(ex);
            }

        }

        internal void Disconnect()
        {
            // The null check makes repeated Disconnect calls harmless.
            if (mmf != null)
            {
                mmf.Dispose();
                mmf = null;
            }
        }
        internal void CommitChanges()
        {
            //must simulate the flow of PELRAVEL AfterBurner - must close the shared memory and have a new one opened
            Disconnect();
            Connect();

            // The local struct is not reloaded after reconnecting, so the write carries the values
            // held before the reconnect, with bOCOVSet forced to true.
            this.mccovsm.bOCOVSet = true;
            // Writes the whole struct at offset 0, overwriting every field of the block, dwStatus
            // included.
            this.mmf.Write(this.mccovsm, 0);
            // Resets the local copy, so later edits start from defaults rather than from the
            // committed values.
            mccovsm = new MCCOC_SHARED_MEMORY();
        }
        internal uint getUpdatedStatus()
        {
            // Returns the local copy's status, which changes only when LoadSharedMemory rereads
            // the block, so call that first to see a fresh value.
            return this.mccovsm.dwStatus;
        }
        internal void clearStatus()
        {
            //must simulate the flow of PELRAVEL AfterBurner - must close the shared memory and have a new one opened
            Disconnect();
            Connect();
            // Only dwStatus is zeroed; every other field is written back as the local copy holds
            // it, which after CommitChanges is the default struct.
            this.mccovsm.dwStatus = 0;
            this.mmf.Write(this.mccovsm, 0);
            mccovsm = new MCCOC_SHARED_MEMORY();
        }
        #region object override

        public override string ToString()
        {
            try
            {
                // Shows only the set flag, the status and three of the override fields.
                return "bOCOVSet = " + this.mccovsm.bOCOVSet + ";dwStatus = " + this.mccovsm.dwStatus + ";OCOV_Ratio = "
                    + this.mccovsm.OCOV_Ratio + ";OCOV_BaseClock = " + this.mccovsm.OCOV_BaseClock + ";OCOV_SYSFan1Control = " + this.mccovsm.OCOV_SYSFan1Control;
            }
            catch
            {
                return base.ToString();
            }
        }
        #endregion
    }
}
