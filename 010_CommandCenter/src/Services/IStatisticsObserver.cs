/*
 * Provides statistics on demand through GeStatistics and on change through OnChange, plus per-Guid
 * SRT interval settings and chart visibility flags.
 */
using QUALETRO.Types;
using TallaBex;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CommandCenter.Services
{
	public interface IStatisticsObserver
	{
		public event Action<Statistics> OnChange;

		public Task<Statistics> GeStatistics();

		Dictionary<Guid, int> SrtStatisticsIntervals { get; set; }
		public VisibleOptions LatencyChartOptions { get; set; }
		public VisibleOptions BandwidthChartOptions { get; set; }
	}

	/// <summary>
	/// The values are bit flags, so FirstOption | ThirdOption is 5.
	/// </summary>
	[Flags] public enum VisibleOptions
	{
		None = 0,
		FirstOption = 1,
		SecondOption = 2,
		ThirdOption = 4,
	}
}
