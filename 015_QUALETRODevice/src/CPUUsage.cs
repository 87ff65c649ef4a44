using System;
using System.IO;
using System.Linq;

namespace QUALETRO.Device
{
    /// <summary>
    /// CPU usage, in percent, of the whole system and of one process between two calls to
    /// <see cref="Update"/>, read from /proc/stat and /proc/[pid]/stat.
    /// </summary>
    internal class CPUUsage
    {
        readonly int processId;
        ulong lastTotalTicks, lastIdleTicks, lastProcessTicks;

        public CPUUsage(int processId)
        {
            this.processId = processId;
        }

        public float TotalCPUUsage { get; private set; }

        public float ProcessCPUUsage { get; private set; }

        public void Update()
        {
            // "cpu  user nice system idle iowait irq softirq steal ..." in clock ticks.
            ulong[] cpu = File.ReadLines("/proc/stat").First().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Skip(1).Select(ulong.Parse).ToArray();
            ulong total = (ulong)cpu.Aggregate(0m, (sum, t) => sum + t);
            ulong idle = cpu[3] + (cpu.Length > 4 ? cpu[4] : 0);

            // Fields 14 and 15 (utime, stime) follow the command name, which is in parentheses.
            string stat = File.ReadAllText($"/proc/{processId}/stat");
            string[] fields = stat.Substring(stat.LastIndexOf(')') + 2).Split(' ');
            ulong processTicks = ulong.Parse(fields[11]) + ulong.Parse(fields[12]);

            ulong totalDelta = total - lastTotalTicks;
            if (lastTotalTicks != 0 && totalDelta > 0)
            {
                TotalCPUUsage = 100f * (totalDelta - (idle - lastIdleTicks)) / totalDelta;
                ProcessCPUUsage = 100f * (processTicks - lastProcessTicks) / totalDelta;
            }
            lastTotalTicks = total;
            lastIdleTicks = idle;
            lastProcessTicks = processTicks;
        }
    }
}
