/*
 * Declares enums for page tags, two board model identifiers and special board types.
 */
namespace CommandCenter
{
	public enum TagPage
	{
		CPU1,
		CPU2,
		CPU3,
		DRAM,
		GPU,
		RAMDisk,
		OCGenie,
		USB
	}

	public enum GAMING_SERIES
	{
		MS_7821,
		MS_7845
	}

	public enum SPECIAL_MB_TYPE
	{
		Common = 0,
		Gaming_Series = 1,
		Gaming_MPower = 2,
	}
}
