/*
 * Runs a timer that only advances when polled. StartTimer records a start time. Each OnTimer call
 * with the current time returns the actions now due: the start action on the first poll, interval
 * actions while the duration lasts, then the stop action. CancelTimer stops the run and sets a
 * flag so that the next poll returns only the cancel action. DateTime.MinValue marks StartTime and
 * LastCheckTime as unset.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

using CommOp.Data;

using DaldeTix.Data;

namespace DaldeTix.Timer
{
	public class NTimer : BaseData
	{
		public NTimer()
		{
		}
		
		[XmlIgnore()]
		public TimeSpan Duration = new TimeSpan(0,1,0);
		/// <summary>
		/// XmlSerializer skips the TimeSpan field, so the duration is written and read through this
		/// tick count instead.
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
		public ObjectID Id = ObjectID.CreateNewID();
		public string Name = "Timer";
		public string Comment = "";
		public ActionBase StartAction = null;
		public ActionBase CancelAction = null;
		public ActionBase IntervalAction = null;
		public int Interval = 1;
		public bool Loop = false;
		public ActionBase StopAction = null;

		override public BaseData Copy() {
			return Clone();
		}
        override public string[] GetItemStrings() {
            return new string[] { Name, "Timer", Duration.ToString(), Comment };
        }
		public virtual NTimer Clone()
		{
			NTimer clone = new NTimer();
			clone.Duration = this.Duration;
			clone.Id = this.Id.Clone();
			clone.Name = Name;
			clone.Comment = Comment;
			if (StartAction!=null)
				clone.StartAction = StartAction.Clone();
			if (CancelAction != null)
				clone.CancelAction = CancelAction.Clone();
			if (IntervalAction !=null)
				clone.IntervalAction = IntervalAction.Clone();
			clone.Interval = Interval;
			if (StopAction!=null)
				clone.StopAction = StopAction.Clone();
			clone.StartTime = StartTime;
			clone.LastCheckTime = LastCheckTime;
			clone.Loop = Loop;
			return clone;
		}

		DateTime LastCheckTime = DateTime.MinValue;
		DateTime StartTime = DateTime.MinValue;
		bool PendingCancel = false;
		public void StartTimer(DateTime curTime)
		{
			if (StartTime != DateTime.MinValue)
			{
				// Already started; ignore.
				return;
			}
			StartTime = curTime;
			LastCheckTime = DateTime.MinValue;
		}
		public ActionBase[] OnTimer(DateTime curTime)
		{
			if (PendingCancel)
			{
				// We've been canceled!!!
				PendingCancel = false;
				if (CancelAction != null)
				{
					return new ActionBase[] {CancelAction};
				}
				else
					return null;
			}
			if (StartTime == DateTime.MinValue)
			{
				return null;
			}
			ArrayList actions = new ArrayList();
			if (LastCheckTime == DateTime.MinValue)
			{
				AddAction(actions, StartAction);
				LastCheckTime = curTime;
			}
			// With a one-minute Duration started at 10:00:00, polls up to and including 10:01:00
			// stay in the run branch, and a poll at 10:01:01 takes the stop branch.
			if (StartTime.Add(Duration) >= curTime) 
			{
				// The first poll set LastCheckTime to curTime, so the interval action comes on a
				// later poll at the earliest. Math.Abs means a clock that moves back by Interval
				// seconds also fires.
				if (Math.Abs((curTime - LastCheckTime).TotalSeconds) >= Interval)
				{
					AddAction(actions, IntervalAction);
					LastCheckTime = curTime;
				}
			}
			else
			{
				AddAction(actions, StopAction);
				StartTime = DateTime.MinValue;
				LastCheckTime = DateTime.MinValue;
				// After a looped restart LastCheckTime is unset again, so the next poll fires
				// StartAction once more.
				if (Loop)
					StartTimer(curTime);
			}
			if (actions.Count > 0)
				return (ActionBase[])actions.ToArray(typeof(ActionBase));
			else
				return null;
		}
		public ArrayList AddAction(ArrayList ar, ActionBase act)
		{
			if (act != null)
			{
				ar.Add(act);
			}
			return ar;
		}
		public void CancelTimer()
		{
			// Only a running timer gets a pending cancel, so cancelling an idle timer produces no
			// cancel action.
			if (StartTime !=DateTime.MinValue && !PendingCancel)
			{
				PendingCancel = true;
			}
			StartTime = DateTime.MinValue;
			LastCheckTime = DateTime.MinValue;
		}


	}
}
