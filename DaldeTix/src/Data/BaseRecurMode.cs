/*
 * Decides whether a moment falls inside a repeating time window and builds display text for that
 * schedule. Match asks the subclass's IsDayMatch first, then CheckTime compares the time of day
 * with the StartTime–EndTime window. Every successful CheckTime raises a private counter that
 * IsExpired uses for the RepeatCount range, so each matching poll counts as an occurrence. Daily
 * supplies the day test, either weekdays only or every IntervalDay days, after checking expiry.
 */
using System;
using System.Xml.Serialization;


namespace DaldeTix.Data
{


	//=====================================================================================
	/// <summary>
	/// 반복 시간 체킹 모드 추상 클래스
	/// </summary>
	public abstract class BaseRecurMode
	{
		//-------------------------------------------------------------------------------------------------
		/// <summary>
		/// 반복 모드
		/// </summary>
		public emRecurMode RecurMode;

		//-------------------------------------------------------------------------------------------------
		/// <summary>
		/// 반복 일정의 이름.
		/// </summary>
		public string Name = "Recur";
		/// <summary>
		/// 시작 시간
		/// </summary>
		public DateTime StartTime = DateTime.Now;
		/// <summary>
		/// 종료 시간
		/// </summary>
		public DateTime EndTime = DateTime.Now.AddHours(1);
		/// <summary>
		/// 시작 일자
		/// </summary>
		public DateTime StartDay = DateTime.Today;

		//-------------------------------------------------------------------------------------------------
		/// <summary>
		/// 종료 일자
		/// </summary>
		public DateTime DeadLine = DateTime.Today.AddDays(1);
		/// <summary>
		/// 반복 회수
		/// </summary>
		public int RepeatCount = 10;


		//-------------------------------------------------------------------------------------------------
		/// <summary>
		/// 조건 만족 회수
		/// </summary>
		private int currentCount = 0;

		/// <summary>
		/// 반복 구간 - 무한,반복회수,종료일자
		/// </summary>
		public emRecurRange RepeatRange = emRecurRange.Endless;
		
		//-------------------------------------------------------------------------------------------------
		/// <summary>
		/// 지정된 시간에 해당 날짜가 있는지 체크한다. (자식오브젝트는 반드시 상속해서 구현할 것!)
		/// </summary>
		/// <param name="day">체크할 시간</param>
		/// <returns>적합여부</returns>
		public abstract bool IsDayMatch(DateTime day);

		/// <summary>
		/// 객체 복제
		/// </summary>
		/// <returns></returns>
		public abstract BaseRecurMode Clone();

		//-------------------------------------------------------------------------------------------------
		/// <summary>
		/// 만기 여부 체킹
		/// </summary>
		/// <param name="time"></param>
		/// <returns></returns>
		public virtual bool IsExpired(DateTime time)
		{
			// Any date before StartDay is treated as expired, whatever RepeatRange says.
			if( time.Date < this.StartDay.Date )
				return true;

			bool rtn = false;

			switch(RepeatRange) {
				case emRecurRange.Endless:
					rtn = false;
					break;
				case emRecurRange.DeadLine:
					// The deadline day itself is already expired: with DeadLine on the 10th, any
					// time on the 10th returns true.
					rtn = (time.Date >= this.DeadLine.Date);
					break;
				case emRecurRange.RepeatCount:
					// currentCount grows on every matching CheckTime call, so with RepeatCount 10
					// the eleventh matching poll is refused.
					rtn = (this.currentCount >= this.RepeatCount);
					break;
				// An unrecognised range value never expires.
				default:					
					break;
			}

			return rtn;
		}

		//-------------------------------------------------------------------------------------------------
		/// <summary>
		/// 매치 체킹
		/// </summary>
		/// <param name="time"></param>
		/// <returns></returns>
		public virtual bool Match(DateTime time) {
			if( !IsDayMatch( time ) ) return false;
			return CheckTime(time);
		}

		//-------------------------------------------------------------------------------------------------
		/// <summary>
		/// Recurrence Range에 대한 문자열 표현
		/// </summary>
		/// <returns></returns>
		protected string GetRecurrenceRangeString()
		{
			string res = String.Empty;

			switch(RepeatRange) {
				case emRecurRange.Endless:
					res = "No end date";
					break;
				case emRecurRange.DeadLine:
					res = "End by "+DeadLine.ToShortDateString();
					break;
				case emRecurRange.RepeatCount:
					res = "End after "+RepeatCount+" occurrences";
					break;
				default:					
					break;	
			}

			return res;
		}

		//-------------------------------------------------------------------------------------------------
		protected static string[] NumSn = {"first", "second", "thrid", "forth", "last"};

		//-------------------------------------------------------------------------------------------------
		/// <summary>
		/// 항목 출력 문자열 가져오기
		/// 
		/// -- 코멘트 형식 --
		/// - 종료지정 종류 콤보 - 종료일, 몇번 반복, 언리미티드
		/// - 문자열 값
		///  </summary>
		/// <returns></returns>
		public virtual string [] GetItemStrings()
		{
			// Slot 1 is left null here.
			string[] val = new string[6];

			val[0] = Name;

			// A window spanning midnight shows the day offset before the end time: 22:00 to 02:00
			// the next day renders as "22:00:00 ~ 1.02:00:00".
			TimeSpan t = EndTime.Date - StartTime.Date;
			if( t.Days > 0 )
				val[2] = StartTime.ToString("HH:mm:ss") + " ~ " + t.Days.ToString() + EndTime.ToString(".HH:mm:ss");
			else
				val[2] = StartTime.ToString("HH:mm:ss") + " ~ " + EndTime.ToString("HH:mm:ss");

			// The duration uses TimeSpan's format, for example "04:00:00" for that window.
			val[3] = (EndTime - StartTime).ToString();
			val[4] = RecurMode.ToString();
			val[5] = GetCommentsString();
			

			return val;
	
		}

		//-------------------------------------------------------------------------------------------------
		public virtual string GetCommentsString()
		{
			return string.Empty;
		}


		//-------------------------------------------------------------------------------------------------
		/// <summary>
		/// 시간 부분 체킹
		/// </summary>
		/// <param name="time"></param>
		/// <returns></returns>
		protected virtual bool CheckTime(DateTime time)
		{
			bool res = false;

			// When EndTime falls on a later date than StartTime, the window wraps midnight and
			// either bound suffices. For 22:00–02:00, both 23:30 and 01:00 match but 12:00 does
			// not. A same-day window needs both inclusive bounds.
			if( (EndTime.Date - StartTime.Date).Days > 0 )
				res = (time.TimeOfDay <= EndTime.TimeOfDay || time.TimeOfDay >= StartTime.TimeOfDay);
			else
				res = (time.TimeOfDay <= EndTime.TimeOfDay && time.TimeOfDay >= StartTime.TimeOfDay);

			// This side effect is what IsExpired counts for the RepeatCount range.
			if( res )
				this.currentCount++;

			return res;
		}

		//-------------------------------------------------------------------------------------------------
		protected BaseRecurMode(){}
	}
	//=========================================================================================
	/// <summary>
	/// 일정 반복 모드 - 일간 반복
	/// </summary>
	public class Daily : BaseRecurMode
	{
		//-------------------------------------------------------------------------------------------------
		/// <summary>
		/// 객체 복제
		/// </summary>
		/// <returns></returns>
		public override BaseRecurMode Clone()
		{
			// currentCount is private to the base class and is not copied, so a clone restarts its
			// occurrence count at zero.
			Daily c = new Daily();

			c.DeadLine = this.DeadLine;
			c.EndTime = this.EndTime;
			c.IntervalDay = this.IntervalDay;
			c.IsWorkingDayMode = this.IsWorkingDayMode;
			c.Name = this.Name;
			c.RecurMode = this.RecurMode;
			c.RepeatCount = this.RepeatCount;
			c.RepeatRange = this.RepeatRange;
			c.StartDay = this.StartDay;
			c.StartTime = this.StartTime;

			return c;
		}

		//-------------------------------------------------------------------------------------------------
		public bool IsWorkingDayMode = false;
		public int IntervalDay = 1;

		//-------------------------------------------------------------------------------------------------
		public Daily() 
		{
			this.RecurMode = emRecurMode.Daily;
		}

		//-------------------------------------------------------------------------------------------------
		public override string GetCommentsString()
		{
			string res = String.Empty;

			// This yields, for example, "Every 2 day | End after 10 occurrences".
			res += ( IsWorkingDayMode ) ? "Every weekday" : "Every "+this.IntervalDay + " day";
			res = res + " | " + GetRecurrenceRangeString();

			return res;
		}

		//-------------------------------------------------------------------------------------------------
		private bool CheckDay(DateTime time)
		{
			if( this.IsWorkingDayMode )
				return (time.DayOfWeek != System.DayOfWeek.Saturday && time.DayOfWeek != System.DayOfWeek.Sunday);
			else
			{
				// Days are counted from StartTime's date, not StartDay. With IntervalDay 3 and
				// StartTime on the 1st, the 1st, 4th and 7th match. Earlier dates give negative
				// counts, and C#'s % keeps the sign, so -3 % 3 is still 0. An IntervalDay of 0
				// throws DivideByZeroException.
				int day = (time.Date - this.StartTime.Date).Days;
				return (day%this.IntervalDay == 0);
			}
		}

		//-------------------------------------------------------------------------------------------------
		public override bool IsDayMatch(DateTime day)
		{
			// Expiry is checked first, so no date past the range ever reaches the day test.
			if( IsExpired(day) ) 
				return false;

			return CheckDay(day);
		}
	}
}
