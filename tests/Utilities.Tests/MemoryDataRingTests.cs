using Utilities.Device;
using Xunit;

namespace Utilities.Tests
{
    public class MemoryDataRingTests
    {
        [Fact]
        public void GetDataSinceReturnsTheHeldItemsFromAMarkOnOldestFirst()
        {
            var ring = new MemoryDataRing<string>(3);
            Assert.Null(ring.RetrieveLastData());
            Assert.Empty(ring.GetDataSince(0));

            for (long mark = 1; mark <= 5; mark++)
                ring.InsertData(mark, "item" + mark);

            // Only the last three are held.
            Assert.Equal(new[] { "item3", "item4", "item5" }, ring.GetDataSince(0));
            Assert.Equal(new[] { "item4", "item5" }, ring.GetDataSince(4));
            Assert.Empty(ring.GetDataSince(6));
            Assert.Equal("item5", ring.RetrieveLastData());
        }
    }
}
