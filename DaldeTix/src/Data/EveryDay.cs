/*
 * A recurrence rule that matches every day until the rule expires, with a Clone method that copies
 * its settings into a new instance.
 */
using System;

namespace DaldeTix.Data
{
    public class EveryDay : Daily
    {
        public override bool IsDayMatch(DateTime day)
        {
            // IntervalDay and IsWorkingDayMode are not read here, so the inherited expiry check
            // alone decides the match.
            return !IsExpired(day);

        }

        public override BaseRecurMode Clone()
        {
            EveryDay recur = new EveryDay();

            // This is a field-by-field copy, so a setting added to the base class must also be
            // copied here or clones lose it.
            recur.DeadLine = this.DeadLine;
            recur.EndTime = this.EndTime;
            recur.IntervalDay = this.IntervalDay;
            recur.IsWorkingDayMode = this.IsWorkingDayMode;
            recur.Name = this.Name;
            recur.RecurMode = this.RecurMode;
            recur.RepeatCount = this.RepeatCount;
            recur.RepeatRange = this.RepeatRange;
            recur.StartDay = this.StartDay;
            recur.StartTime = this.StartTime;
            return recur;
        }
    }

}
