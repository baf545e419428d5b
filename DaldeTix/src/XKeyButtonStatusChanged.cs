/*
 * Delegate signature for button status changes, passing the device ObjectID and its
 * IndicatorInfoGroups.
 */
using DaldeTix.Data;

namespace DaldeTix
{
	public delegate void XKeyButtonStatusChanged(ObjectID dev, IndicatorInfoGroups groups);
}
