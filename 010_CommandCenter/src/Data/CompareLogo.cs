using System.Collections.Generic;

namespace CommandCenter.Data
{
    /// <summary>
    /// Orders logo entries by file name; nulls sort first. Two entries with the same file name are
    /// one entry of the sorted set.
    /// </summary>
    public class CompareLogo : IComparer<LogoFile>
    {
        public int Compare(LogoFile item1, LogoFile item2)
        {
            if (item1 == null || item2 == null)
            {
                return (item1 == null ? 0 : 1) - (item2 == null ? 0 : 1);
            }

            return string.Compare(item1.FileName, item2.FileName);
        }
    }
}
