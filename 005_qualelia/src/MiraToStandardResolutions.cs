/*
 * Each value equals its pixel count, and default, which is 0, matches no member.
 */
namespace qualelia
{
	public enum MiraToStandardResolutions
	{
		Px16 = 16, 
		Px24 = 24, 
		Px32 = 32,
		Px64 = 64,
	}
}
