/*
 * Checks the recurrence rules of DaldeTix.Data against fixed dates. Each rule is built by Rule
 * with the same 08:00 to 10:00 window, starting on a Monday. Every assertion calls Match with a
 * moment and expects true only when that moment falls on a day the rule selects, inside the daily
 * window, and before the rule expires. The last test checks that Schedule turns away a rule whose
 * end lies before its start.
 */
using System;
using DaldeTix.Data;
using Xunit;

namespace DaldeTix.Tests
{
  public class RecurrenceTests
  {
    // Monday 14 December 2026, 08:00 to 10:00.
    private static T Rule<T>(T rule) where T : BaseRecurMode
    {
      rule.StartTime = new DateTime(2026, 12, 14, 8, 0, 0);
      rule.EndTime = new DateTime(2026, 12, 14, 10, 0, 0);
      // StartDay is taken from StartTime's date, so every rule counts its intervals from 14
      // December.
      rule.StartDay = rule.StartTime.Date;
      return rule;
    }

    private static DateTime At(int year, int month, int day, int hour = 9, int minute = 0)
    {
      return new DateTime(year, month, day, hour, minute, 0);
    }

    [Fact]
    public void DailyKeepsItsIntervalOrItsWorkingDays()
    {
      Daily daily = Rule(new Daily { IntervalDay = 3 });
      // 17 December at 09:00 is three days after the start day, so it matches. The 16th is only
      // two days on, 11:00 falls outside the window, and the 11th lies before the start day.
      Assert.True(daily.Match(At(2026, 12, 17)));
      Assert.False(daily.Match(At(2026, 12, 16)));
      Assert.False(daily.Match(At(2026, 12, 17, 11)));
      Assert.False(daily.Match(At(2026, 12, 11)));

      Daily workdays = Rule(new Daily { IsWorkingDayMode = true });
      // In working-day mode, Friday 18 December matches and Saturday the 19th does not.
      Assert.True(workdays.Match(At(2026, 12, 18)));
      Assert.False(workdays.Match(At(2026, 12, 19)));
    }

    [Fact]
    public void EveryDayMatchesEachDayInTheWindow()
    {
      EveryDay everyDay = Rule(new EveryDay { IntervalDay = 3 });
      // The interval of 3 does not thin out the days: the 15th matches. On the 19th, 10:00 matches
      // while 07:00 does not, so the window's end counts as inside it.
      Assert.True(everyDay.Match(At(2026, 12, 15)));
      Assert.True(everyDay.Match(At(2026, 12, 19, 10)));
      Assert.False(everyDay.Match(At(2026, 12, 19, 7)));
    }

    [Fact]
    public void WeeklyMatchesItsDaysEveryIntervalWeekAcrossTheNewYear()
    {
      Weekly weekly = Rule(new Weekly { IntervalWeek = 3 });
      weekly.DayList.Add(1);
      weekly.DayList.Add(3);
      // The asserted dates show that days 1 and 3 are Monday and Wednesday. Wednesday the 16th
      // lies in the start week, while 21 and 28 December are one and two weeks on. Monday 4
      // January is three weeks on, so the week count carries over the year's end.
      Assert.True(weekly.Match(At(2026, 12, 16)));
      Assert.False(weekly.Match(At(2026, 12, 21)));
      Assert.False(weekly.Match(At(2026, 12, 28)));
      Assert.True(weekly.Match(At(2027, 1, 4)));
      Assert.False(weekly.Match(At(2027, 1, 5)));

      // Left at its default interval, the rule matches its days every week.
      Weekly everyWeek = Rule(new Weekly());
      everyWeek.DayList.Add(1);
      Assert.True(everyWeek.Match(At(2026, 12, 21)));
    }

    [Fact]
    public void MonthlyMatchesADayOrTheNthWeekday()
    {
      Monthly byDay = Rule(new Monthly { DayOfMonth = 15, IntervalMonth = 2 });
      // Counting every second month from December, 15 December and 15 February match and 15
      // January does not.
      Assert.True(byDay.Match(At(2026, 12, 15)));
      Assert.False(byDay.Match(At(2027, 1, 15)));
      Assert.True(byDay.Match(At(2027, 2, 15)));
      Assert.False(byDay.Match(At(2027, 2, 16)));

      Monthly second = Rule(new Monthly { IsWeekDayMode = true, DayWeekIndex = 2, DayOfWeek = DayOfWeek.Tuesday, IntervalMonth = 1 });
      // 5 January 2027 is the first Tuesday, so the 12th is the second.
      Assert.True(second.Match(At(2027, 1, 12)));
      Assert.False(second.Match(At(2027, 1, 5)));
      Assert.False(second.Match(At(2027, 1, 13)));

      Monthly last = Rule(new Monthly { IsWeekDayMode = true, DayWeekIndex = 5, DayOfWeek = DayOfWeek.Friday, IntervalMonth = 1 });
      // 29 January is both the fifth and the last Friday of January 2027; the 22nd is only the
      // fourth.
      Assert.True(last.Match(At(2027, 1, 29)));
      Assert.False(last.Match(At(2027, 1, 28)));
      Assert.False(last.Match(At(2027, 1, 22)));

      Monthly everyMonth = Rule(new Monthly { DayOfMonth = 15 });
      Assert.True(everyMonth.Match(At(2027, 1, 15)));
    }

    [Fact]
    public void YearlyMatchesItsMonthByDayOrWeekday()
    {
      Yearly byDay = Rule(new Yearly { Month = 3, DayOfMonth = 10 });
      Assert.True(byDay.Match(At(2027, 3, 10)));
      Assert.False(byDay.Match(At(2027, 4, 10)));
      Assert.StartsWith("Every March 10", byDay.GetCommentsString());

      Yearly firstMonday = Rule(new Yearly { Month = 3, IsWeekDayMode = true, DayWeekIndex = 1, DayOfWeek = DayOfWeek.Monday });
      Assert.True(firstMonday.Match(At(2027, 3, 1)));
      Assert.False(firstMonday.Match(At(2027, 3, 8)));

      Yearly lastSunday = Rule(new Yearly { Month = 3, IsWeekDayMode = true, DayWeekIndex = 5, DayOfWeek = DayOfWeek.Sunday });
      // March 2027 has only four Sundays, the last on the 28th, so index 5 here selects the last
      // one and not a fifth.
      Assert.True(lastSunday.Match(At(2027, 3, 28)));
      Assert.False(lastSunday.Match(At(2027, 3, 29)));
    }

    [Fact]
    public void RulesExpireByDeadLineOrRepeatCount()
    {
      Daily byDate = Rule(new Daily { RepeatRange = emRecurRange.DeadLine, DeadLine = new DateTime(2026, 12, 16) });
      Assert.True(byDate.Match(At(2026, 12, 15)));
      // The deadline day itself no longer matches.
      Assert.False(byDate.Match(At(2026, 12, 16)));

      Daily byCount = Rule(new Daily { RepeatRange = emRecurRange.RepeatCount, RepeatCount = 2 });
      Assert.True(byCount.Match(At(2026, 12, 14)));
      Assert.True(byCount.Match(At(2026, 12, 15)));
      // A count of 2 covers the start day and the day after it; the 16th would be a third
      // occurrence.
      Assert.False(byCount.Match(At(2026, 12, 16)));
    }

    [Fact]
    public void AWindowAcrossMidnightMatchesOnBothSides()
    {
      Daily night = Rule(new Daily());
      night.StartTime = At(2026, 12, 14, 22);
      night.EndTime = At(2026, 12, 15, 2);
      Assert.True(night.Match(At(2026, 12, 15, 23, 30)));
      // 01:00 on the 16th belongs to the window that opened at 22:00 on the 15th, while noon
      // belongs to no window.
      Assert.True(night.Match(At(2026, 12, 16, 1)));
      Assert.False(night.Match(At(2026, 12, 16, 12)));
    }

    [Fact]
    public void ScheduleRefusesAStartAfterTheEnd()
    {
      Schedule schedule = new Schedule();
      Daily backwards = Rule(new Daily());
      backwards.EndTime = backwards.StartTime.AddMinutes(-1);
      // A rule that ends one minute before it starts is refused, so only the valid rule is
      // counted.
      Assert.False(schedule.Add(backwards));
      Assert.True(schedule.Add(Rule(new Daily())));
      Assert.Equal(1, schedule.Count());
    }
  }
}
