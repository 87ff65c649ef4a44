/*
 * Reads SRT statistics rows from a comma-separated log file and turns the rows for one module into
 * SrtStatistics objects. GetInitialSrtStats scans the file from its last line backward for rows
 * whose third field equals the module id. It hands each matching row to GetSrtStatsSnap, which
 * parses fixed column positions.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using QUALETRO.Types;

namespace CommandCenter.Data
{
    public static class SrtStatsHelper
    {
        public static readonly string SrtStatsFilePath = Utilities.Device.DevicePaths.Map("/tmp/logs/QUALETRO.SRTStats.csv");

        /// <summary>
        /// Returns null when the third field names another module. A matching row needs at least 44
        /// fields and numeric values in the parsed columns, or the indexing and conversions throw.
        /// </summary>
        public static SrtStatistics GetSrtStatsSnap(string srtStatsLine, string moduleId)
        {
            var srtStatsArray = srtStatsLine.Split(",").ToArray();
            SrtStatistics snap = null;
            if (moduleId.ToString() == srtStatsArray[2]){
                snap = new SrtStatistics() ;
                snap.IntervalMbpsRate = Convert.ToUInt64(srtStatsArray[21]);
                snap.IntervalByteRetrans = Convert.ToUInt64(srtStatsArray[31]);
                snap.IntervalByteRcvLoss = Convert.ToUInt64(srtStatsArray[30]);
                snap.InstantaneousMbpsBandwidth = Convert.ToUInt64(srtStatsArray[37]);
                snap.InstantaneousPktBufferMs = Convert.ToUInt64(srtStatsArray[42]);
                snap.InstantaneousSendTsbPdDelayMs = Convert.ToUInt64(srtStatsArray[43]);
                snap.InstantaneousRttms = Convert.ToUInt64(srtStatsArray[36]);
            }
            return snap;
        }
        
        public static List<SrtStatistics> GetInitialSrtStats(string moduleId, int interval)
        {
            List<SrtStatistics> retVal = new List<SrtStatistics>();
            if (File.Exists(SrtStatsFilePath))
            {
                // The whole file is loaded and reversed so the last rows are examined first.
                List<string> srtStatsLines = File.ReadLines(SrtStatsFilePath).ToList();
                int count = 0;
                srtStatsLines.Reverse();
                foreach (var line in srtStatsLines) {
                    var moduleIdFromLine = line.Split(",").ToArray()[2];
                    if (moduleIdFromLine == moduleId) {
                        retVal.Add(GetSrtStatsSnap(line, moduleId));
                        count++;
                        // Stops after interval*12/2 matches, which is six per unit of interval:
                        // interval 5 keeps 30 rows. With interval 0 the count never equals the
                        // limit, so every matching row is kept.
                        if (count == interval*12/2)
                        {
                            // Reversed back so the result follows file order.
                            retVal.Reverse();
                            return retVal;
                        }
                    }
                }
                if (retVal.Count() > 0)
                {
                    retVal.Reverse();
                    return retVal;
                }
            }
            // A missing file or no matching rows gives null, not an empty list.
            return null;
        }
    }
}
