/*
 * A monthly recurrence rule. A day matches when the rule has not expired, when the day's month
 * falls a whole multiple of IntervalMonth months after StartTime's month, and when it is either
 * DayOfMonth or the Nth or last DayOfWeek of that month. IsDayMatch runs these checks in that
 * order and stops at the first one that fails. Clone and GetCommentsString copy and describe the
 * same fields.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace DaldeTix.Data
{
    public class Monthly : BaseRecurMode
    {
        public Monthly()
        {
            RecurMode = emRecurMode.Monthly;
        }

        public override BaseRecurMode Clone()
        {
            Monthly recur = new Monthly();

            recur.DeadLine = this.DeadLine;
            recur.EndTime = this.EndTime;
            recur.Name = this.Name;
            recur.RecurMode = this.RecurMode;
            recur.RepeatCount = this.RepeatCount;
            recur.RepeatRange = this.RepeatRange;
            recur.StartDay = this.StartDay;
            recur.StartTime = this.StartTime;
            

            recur.IntervalMonth = this.IntervalMonth;
            recur.DayOfMonth = this.DayOfMonth;
            recur.DayWeekIndex = this.DayWeekIndex;
            recur.IsWeekDayMode = this.IsWeekDayMode;
            recur.DayOfWeek = this.DayOfWeek;
            
            return recur;
        }


        public int IntervalMonth = 1;
        /// <summary>
        /// DayOfMonth counts only when IsWeekDayMode is false. In weekday mode, DayWeekIndex 1 to 4
        /// picks the Nth DayOfWeek and 5 picks the last one.
        /// </summary>
        public int DayOfMonth = 0;
        public int DayWeekIndex=0;
        public bool IsWeekDayMode = false;
        public DayOfWeek DayOfWeek = DayOfWeek.Sunday;

        public override string GetCommentsString()
        {
            string s = string.Empty;
            // NumSn is indexed from zero, so DayWeekIndex 1 reads its first entry; it is read only
            // in weekday mode.
            string numSn = IsWeekDayMode ? NumSn[DayWeekIndex - 1] : string.Empty;

            s += IsWeekDayMode?"The " + numSn + " " + DayOfWeek.ToString():
                "Day " + DayOfMonth.ToString();
            s = s + " of every " + IntervalMonth.ToString() + " month";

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
                // Days 1 to 7 give week 1, days 8 to 14 give week 2, and so on; for example, day
                // 15 gives ceil(2.14) = 3.
                int week = (int)Math.Ceiling(time.Day / 7.0);

                if (DayWeekIndex == 5)
                {
                    // The last such weekday is the one that falls in the month's last seven days.
                    return IsLastWeek(time) && time.DayOfWeek == DayOfWeek;
                }
                else
                {
                    DayOfWeek dw = time.DayOfWeek;
                    return week == DayWeekIndex&dw==DayOfWeek;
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
                // A week-4 day (22 to 28) is last only if one week later falls past the month's
                // end. In a 30-day month, day 23 gives 30, which is not last, while day 24 gives
                // 31, which is last.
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
            int year = time.Year - StartTime.Year;
            int month = time.Month - StartTime.Month;

            // Counts months elapsed since the start month. A start in March 2023 and a day in
            // January 2024 give 1*12 - 2 = 10, which matches when IntervalMonth is 1, 2, 5 or 10.
            int total = year * 12 + month;
            // Days in months before the start month never match.
            if (total < 0)
                return false;

            // IntervalMonth starts at 1, as Daily's IntervalDay does, so a rule left at its default
            // matches every month.
            return total % IntervalMonth == 0;
        }

    }

}
