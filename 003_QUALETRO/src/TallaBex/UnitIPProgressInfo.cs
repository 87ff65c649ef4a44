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

		/// <summary>
		/// Progress after the scan of one address: its place in the range against the range's size.
		/// </summary>
		internal UnitIPProgressInfo(Uri scannedUri, bool isOneOfSeveralUnitTypes, bool isScanSuccessful, IEnumerable<Uri> addressRange)
			: this(addressRange.TakeWhile(uri => uri != scannedUri).Count() + 1, addressRange.Count())
		{
		}
	}
}
