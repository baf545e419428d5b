/*
 * Serializable choice of how a recurrence ends: endless, by repeat count, or by deadline.
 */
using System;

namespace DaldeTix.Data
{
	[Serializable]
	public enum emRecurRange
	{
		Endless,
		RepeatCount,
		DeadLine
	}
}
