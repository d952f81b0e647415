/*
 * Declares two modes with implicit values 0 and 1, so an unset field defaults to
 * NearestAvailableSize.
 */
namespace qualelia                                                                                                                                                                                                                                                                                {
   
	public enum MiraToScalingModes
	{
		NearestAvailableSize,
		ScaleToRequestedSize
	}
}
