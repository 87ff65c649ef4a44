namespace TallaBex
{
	/// <summary>
	/// Download progress of one file, given as the bytes received so far against its size.
	/// </summary>
	public class DownloadFileProgressInfo
	{
		public readonly string FileName;
		public readonly long ReceivedBytes;
		public readonly long TotalBytes;

		public DownloadFileProgressInfo(string fileName, long receivedBytes, long totalBytes)
		{
			FileName = fileName;
			ReceivedBytes = receivedBytes;
			TotalBytes = totalBytes;
		}
	}
}
