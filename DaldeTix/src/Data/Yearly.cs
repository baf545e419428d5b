/*
 * A yearly recurrence rule that matches days in one calendar month. A day matches when the rule
 * has not expired, when its month equals Month, and when it is either DayOfMonth or the Nth or
 * last DayOfWeek of that month. The day and last-week tests repeat the monthly logic, but the
 * month test ignores StartTime and has no interval. Clone and GetCommentsString copy and describe
 * the same fields.
 */
using System;

namespace DaldeTix.Data
{
    public class Yearly : BaseRecurMode
    {
        public Yearly()
        {
            RecurMode = emRecurMode.Yearly;
        }

        public override BaseRecurMode Clone()
        {
            Yearly recur = new Yearly();

            recur.DeadLine = this.DeadLine;
            recur.EndTime = this.EndTime;
            recur.Name = this.Name;
            recur.RecurMode = this.RecurMode;
            recur.RepeatCount = this.RepeatCount;
            recur.RepeatRange = this.RepeatRange;
            recur.StartDay = this.StartDay;
            recur.StartTime = this.StartTime;

            recur.Month = this.Month;
            recur.DayOfMonth = this.DayOfMonth;
            recur.DayWeekIndex = this.DayWeekIndex;
            recur.IsWeekDayMode = this.IsWeekDayMode;
            recur.DayOfWeek = this.DayOfWeek;
            
            return recur;
        }
        
        /// <summary>
        /// Compared directly with DateTime.Month, so it runs from 1 to 12, and the default of 0
        /// matches no month.
        /// </summary>
        public int Month = 0;
        public int DayOfMonth = 0;
        /// <summary>
        /// Weekday mode reads DayWeekIndex 1 to 4 as the Nth DayOfWeek and 5 as the last; otherwise
        /// DayOfMonth is used.
        /// </summary>
        public int DayWeekIndex = 0;
        public bool IsWeekDayMode = false;
        public DayOfWeek DayOfWeek = DayOfWeek.Sunday;

        public override string GetCommentsString()
        {
            string s = string.Empty;
            // NumSn is indexed from zero, so DayWeekIndex 1 reads its first entry.
            string numSn = IsWeekDayMode ? NumSn[DayWeekIndex - 1] : string.Empty;

            s += IsWeekDayMode ? "The " + numSn + " " + DayOfWeek.ToString() + " of " + ((emMonth)Month).ToString() :
                "Every " + ((emMonth)Month).ToString() + " " + DayOfMonth.ToString();

            s = s + " | " + GetRecurrenceRangeString();
            return s;

        }

        public override bool IsDayMatch(DateTime day)
        {
            if (IsExpired(day))
                return false;

            if (!CheckMonth(day))
                return false;

            return CheckDay(day);
        }

        private bool CheckDay(DateTime time)
        {
            if (IsWeekDayMode)
            {
                // Counts seven-day blocks from the 1st; for example, day 9 gives ceil(1.29) = 2,
                // the second week.
                int week = (int)Math.Ceiling(time.Day / 7.0);

                if (DayWeekIndex == 5)
                {
                    // The last such weekday is the one that falls in the month's last seven days.
                    return IsLastWeek(time) && time.DayOfWeek == DayOfWeek;
                }
                else
                {
                    DayOfWeek dw = time.DayOfWeek;
                    return week == DayWeekIndex & dw == DayOfWeek;
                }
            }
            else
            {
                return time.Day == DayOfMonth;
            }
        }

        private bool IsLastWeek(DateTime time)
        {
            int week = (int)Math.Ceiling(time.Day / 7.0);

            if (week == 5)
                return true;

            if (week == 4)
            {
                // In a 28-day February, day 22 gives 29 > 28, so it is last. In a 29-day February
                // the last week starts on day 23 instead.
                if (time.Day + 7 > GetMonthDayCount(time.Year, time.Month))
                    return true;
            }


            return false;

        }

        private int GetMonthDayCount(int year, int month)
        {
            System.Globalization.GregorianCalendar cal = new System.Globalization.GregorianCalendar();
            return cal.GetDaysInMonth(year, month);
        }

        private bool CheckMonth(DateTime time)
        {
            return time.Month == Month;
        }

    }

}
