/*
 * Delegate signature for encoder change notifications, carrying the sender and an EncoderData
 * value.
 */
namespace DaldeTix
{
	public delegate void EncoderChangeHandler(object sender, EncoderData info);
}
