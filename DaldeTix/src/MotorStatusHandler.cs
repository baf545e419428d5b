/*
 * Delegate signature for motor status notifications, passing the sender and a MotorStatus value.
 */
using DaldeTix.Data;

namespace DaldeTix
{
	public delegate void MotorStatusHandler(object sender, MotorStatus info);
}
