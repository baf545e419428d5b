/*
 * Serializable set of four recurrence frequencies, from daily through yearly.
 */
using System;

namespace DaldeTix.Data
{
	[Serializable]
	public enum emRecurMode
	{
		Daily,
		Weekly,
		Monthly,
		Yearly
	}
}
