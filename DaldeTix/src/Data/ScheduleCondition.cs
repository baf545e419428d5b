/*
 * Checks a supplied time against a daily window from StartTime to StartTime plus Duration and
 * returns status flags. Match moves StartTime onto the current date while outside the window, then
 * classifies the time. The first call reports only the current state. Later calls add Enter or
 * Leave when the window is crossed, and repeat a steady state only after enough time has passed.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace DaldeTix.Data
{
	public class ScheduleCondition : NCriterion
	{
		public DateTime StartTime=DateTime.Now;
		[XmlIgnore]
		public TimeSpan Duration=new TimeSpan(0,1,0);
		/// <summary>
		/// Duration itself is not serialized, so it is stored as ticks. For example, the default
		/// one minute becomes 600000000.
		/// </summary>
		[XmlElement("Duration")]
		public long DurationTicks
		{
			get
			{
				return Duration.Ticks;
			}
			set
			{
				Duration = new TimeSpan(value);
			}
		}
		private bool mIsInRange=false;
		private DateTime LastCheckTime = DateTime.MinValue;
		public int Interval=10;
		public enum ScheduleStatusType
		{
			NotReady,Enter,InRange,Leave,Expired
		}
		private DateTime mLastCheckTime = DateTime.MinValue;

		public override string GetDescription()
		{
			return string.Format("Schedule Start {0}  Duration {1} ",StartTime.ToLongTimeString(),Duration);
		}
		public override NCriterion Clone()
		{
			// Only StartTime and Duration are copied, so Interval and the check state start from
			// their defaults.
			return new ScheduleCondition(){StartTime=this.StartTime,Duration=this.Duration};
		}
		public ScheduleStatusType[] Match(DateTime curTime)
		{
			ArrayList l=new ArrayList();
			// StartTime is moved to today's date on the first call only; later days are handled
			// by the roll-over below.
			if(mLastCheckTime==DateTime.MinValue)
			{
				AdjustTime(curTime);
				mLastCheckTime = curTime;
			}
			// The date rolls over only outside the window, so a window that runs past midnight is
			// not moved while it is active.
			if(!mIsInRange&&StartTime.Date!=curTime.Date) //Today is another day,we need to set our clock...
			{
				AdjustTime(curTime);
			}
			if(LastCheckTime==DateTime.MinValue) //For first time
			{
				if(curTime>=StartTime&&curTime<=StartTime.Add(Duration))
				{
					l.Add(ScheduleStatusType.InRange);
					mIsInRange=true;
				}
				else if(curTime>StartTime.Add(Duration))
				{
					l.Add(ScheduleStatusType.Expired);
					mIsInRange=false;
				}
				else if(curTime<StartTime)
				{
					l.Add(ScheduleStatusType.NotReady);	
					mIsInRange=false;
				}
				LastCheckTime = curTime;
			}
			else
			{
				// This is set back to true only by the in-range branch.
				mIsInRange=false;
				TimeSpan dSpan = curTime - LastCheckTime;
				bool bNeedUpdateLast=false;
				// Seconds are multiplied by ten before comparing with Interval. With the default
				// of 10, a gap of 1.5 s gives 15 and repeats the status, but 0.5 s gives 5 and
				// does not.
				if(Math.Abs(dSpan.TotalSeconds)*10>this.Interval)
				{
					bNeedUpdateLast=true;
				}
				if(curTime<StartTime&&bNeedUpdateLast)
				{
					l.Add(ScheduleStatusType.NotReady);	
				}
				else if(curTime>=StartTime&&curTime<=StartTime.Add(Duration))
				{
					// A last check at or before StartTime means the window was just entered.
					if(LastCheckTime<=StartTime)
					{
						l.Add(ScheduleStatusType.Enter);
						l.Add(ScheduleStatusType.InRange);
						LastCheckTime = curTime;
					}
					else
					{
						if(bNeedUpdateLast)
						{
							l.Add(ScheduleStatusType.InRange);
						}
					}
					mIsInRange=true;
				}
				else if(curTime>StartTime.Add(Duration))
				{
					//Leave
					if(LastCheckTime<=StartTime.Add(Duration))
					{
						l.Add(ScheduleStatusType.Leave);
						l.Add(ScheduleStatusType.Expired);
						LastCheckTime = curTime;
					}
					else
					{
						if(bNeedUpdateLast)
						{
							l.Add(ScheduleStatusType.Expired);
						}
					}
				}
				if(bNeedUpdateLast)
				{
					LastCheckTime = curTime;
				}
			}
			return (ScheduleStatusType[])l.ToArray(typeof(ScheduleStatusType));
		}
		public DateTime AdjustTime(DateTime curDate)
		{
			// This keeps the time of day and takes the date from curDate.
			StartTime = curDate.Date.Add(StartTime.TimeOfDay);
			return StartTime;
		}
	}
}
