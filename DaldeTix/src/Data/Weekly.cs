using System;
using System.Collections.Generic;
using System.Collections;

namespace DaldeTix.Data
{
    /// <summary>
    /// Matches chosen weekdays in every IntervalWeek-th week, counting from the week of StartTime.
    /// </summary>
    public class Weekly : BaseRecurMode
    {
        public Weekly()
        {
            RecurMode = emRecurMode.Weekly;
        }

        public override BaseRecurMode Clone()
        {
            Weekly recur = new Weekly();

            recur.DeadLine = this.DeadLine;
            recur.EndTime = this.EndTime;
            recur.Name = this.Name;
            recur.RecurMode = this.RecurMode;
            recur.RepeatCount = this.RepeatCount;
            recur.RepeatRange = this.RepeatRange;
            recur.StartDay = this.StartDay;
            recur.StartTime = this.StartTime;
            // Copies the day entries into the clone's own list, so editing one rule's days leaves
            // the other's unchanged.
            recur.DayList.InsertRange(0, DayList);
            recur.IntervalWeek = IntervalWeek;

            return recur;
        }

        /// <summary>
        /// Used as a divisor in CheckWeek; it starts at 1, so a rule left at its default matches
        /// every week.
        /// </summary>
        public int IntervalWeek = 1;
        /// <summary>
        /// Day list, 0-Sun,1-Mon,2-Tue,3-Wed,4-Thu,5-Fri,6-Sat
        /// </summary>
        public ArrayList DayList=new ArrayList();

        public override string GetCommentsString()
        {
            string s = string.Empty;

            s = s + "Recur every " + IntervalWeek.ToString() + " week on:";

            for (int i = 0; i < DayList.Count; i++)
            {
                // Writes the raw numbers, so Monday and Wednesday show as "1 3".
                s = s + DayList[i].ToString() + " ";
            }

            s = s + " | " + GetRecurrenceRangeString();

            return s;
        }

        public override bool IsDayMatch(System.DateTime day)
        {

            if (IsExpired(day))
                return false;

            if (!CheckWeek(day))
                return false;

     
            return CheckDay(day);
        }

        private bool CheckDay(DateTime time)
        {
            for (int i = 0; i < DayList.Count; i++)
            {
                // Each entry is unboxed and cast, so it must be stored as a boxed int between 0
                // and 6.
                if (time.DayOfWeek == (DayOfWeek)DayList[i])
                {
                    return true;
                }
            }

            return false;
        }

        private bool CheckWeek(DateTime time)
        {
            // Weeks are counted from a fixed Sunday, so the difference also holds across a new
            // year.
            int w1 = WeekIndex(time);
            int w2 = WeekIndex(StartTime);

            int result = w1 - w2;
            // A negative difference still passes when it is a multiple: with weeks 10 and 14 and
            // an interval of 2, -4 % 2 is 0.
            return result % IntervalWeek == 0;
        }

        private int WeekIndex(DateTime time)
        {
            // DateTime.MinValue is a Monday, so its Sunday-based week began the day before.
            return ((time.Date - DateTime.MinValue).Days + 1) / 7;

        }
    }

}
