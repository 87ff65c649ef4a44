namespace TallaBex
{
	/// <summary>
	/// Scan progress, given as the count scanned so far against the total count.
	/// </summary>
	public class UnitIPProgressInfo
	{
		public readonly int CurrentScannedCount;
		public readonly int TotalScanCount;

		public UnitIPProgressInfo(int currentScannedCount, int totalScanCount)
		{
			CurrentScannedCount = currentScannedCount;
			TotalScanCount = totalScanCount;
		}
	}
}
