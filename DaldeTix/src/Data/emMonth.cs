namespace DaldeTix.Data
{
	/// <summary>
	/// Month names, numbered from 1 like DateTime.Month.
	/// </summary>
	public enum emMonth
	{
		January = 1,
		February,
		March,
		April,
		May,
		June,
		July,
		August,
		September,
		October,
		November,
		December
	}
}
