namespace DaldeTix.Data
{
	/// <summary>
	/// How TypeConverter shows and reads data: plain text, decimal or hex byte values.
	/// </summary>
	public enum emDataFormat
	{
		Text,
		Dec,
		Hex
	}
}
