/*
 * Treats a key fob as a contact-closure criterion, copying its device, bank and channel and
 * showing the channel as a button.
 */
namespace DaldeTix.Data;

public class KeyfobCriterion : ContactClosureCriterion
{
    public override NCriterion Clone()
    {
        KeyfobCriterion criterion = new();
        criterion.DeviceID = DeviceID.Clone();
        criterion.BankID = BankID;
        criterion.ChannelID = ChannelID;
        return criterion;
    }

    public override string GetDescription()
    {
        string deviceDescription = Program.gEnvObj.GetDeviceName(DeviceID);
        // The channel is shown plus one, so channel 0 reads as Button 1.
        return string.Format("{0}, Button {1}", deviceDescription, ChannelID + 1);
    }
}
