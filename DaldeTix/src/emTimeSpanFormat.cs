/*
 * Internal choice of time span format: Standard or one of three fixed hour, minute and second
 * layouts.
 */
namespace DaldeTix
{
	internal enum emTimeSpanFormat
	{
		Standard,
		mmSS,
		HHmm,
		HHmmSS
	}
}
