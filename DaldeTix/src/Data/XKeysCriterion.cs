/*
 * Tests whether a given device's indicator for the stored button holds a value, with copying and
 * display text.
 */
using System;

namespace DaldeTix.Data;

public class XKeysCriterion : NCriterion
{
    public ObjectID DeviceID=new ObjectID();
    /// <summary>
    /// Defaults to -1 until set.
    /// </summary>
    public int ButtonID=-1;

    public override NCriterion Clone()
    {
        XKeysCriterion criterion = new();
        criterion.DeviceID = DeviceID.Clone();
        criterion.ButtonID = ButtonID;
        return criterion;
    }

    public bool Match(ObjectID id, IndicatorInfoGroups groups)
    {
        // Any other device, or an indicator lookup that returns null, gives false.
        if (id.Equals(this.DeviceID))
        {
            IndicatorOfValueSet indicator = groups.GetIndicatorByID(ButtonID);
            if (indicator != null)
            {
                // Only a positive value counts, so zero or a negative value gives false.
                return (indicator.Value > 0);
            }
        }
        return (false);
    }

    public override string GetDescription()
    {
        string deviceDescription = Program.gEnvObj.GetDeviceName(DeviceID);
        // The button number is shown as stored, not plus one.
        return string.Format("{0}, Button {1}", deviceDescription, this.ButtonID);
    }
}
