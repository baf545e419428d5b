/*
 * Delegate signature passing a device ObjectID, an integer unit ID and an integer silence value.
 */
using DaldeTix.Data;

namespace DaldeTix
{
	public delegate void SilenceStatusHandler(ObjectID device, int unitID, int silence);
}
