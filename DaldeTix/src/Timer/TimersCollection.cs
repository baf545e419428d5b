/*
 * Keeps a list of NTimer objects, which XmlSerializer writes through the Timers property. It finds
 * timers by position or by ObjectID and makes deep copies. It also polls every timer in list order
 * and merges their due actions into one array.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace DaldeTix.Timer
{
	public class TimersCollection : ICloneable
	{
		public TimersCollection()
		{
		}
		[XmlElement(Type=typeof(NTimer))]
		public ArrayList Timers 
		{
			get 
			{
				return mTimers;
			}
			set 
			{
				mTimers = value;
			}
		}
		private ArrayList mTimers = new ArrayList();

		public object Clone()
		{
			TimersCollection clone = new TimersCollection();
			clone.mTimers = new ArrayList();
			if (mTimers != null)
			{
				for (int i = 0; i < mTimers.Count; i++)
				{
					// Each timer is cloned, so the copy shares no timer state or actions with the
					// original. The cast throws if something other than an NTimer was put in the
					// list.
					clone.mTimers.Add( ( (NTimer)mTimers[i]).Clone());
				}
			}
			return clone;
		}
		/// <summary>
		/// Linear search using Equals on each timer's Id. Returns the first match, or -1 for a null
		/// or absent id.
		/// </summary>
		public int GetIndexByDeviceId(DaldeTix.Data.ObjectID id)
		{
			if (id == null)
			{
				return -1;
			}
			for (int i = 0; i < mTimers.Count; i++)
			{
				NTimer timer = (NTimer)mTimers[i];
				if (id.Equals(timer.Id))
				{
					return i;
				}
			}
			return -1;
		}

        [XmlIgnore()]
        public NTimer this[int id]
		{
			get
            {
				return (NTimer)mTimers[id];
			}
			set
            {
				mTimers[id] = value;
			}
		}

		[XmlIgnore()]
		public NTimer this[DaldeTix.Data.ObjectID deviceId]
		{
			get
			{
				int index = GetIndexByDeviceId(deviceId);
				if (index != -1)
					return this[index];
				else
					return null;
			}
			set 
			{
				int index = GetIndexByDeviceId(deviceId);
				if (index != -1)
				{
					this[index] = value;
				}
				else
				{
					// The getter returns null for an unknown id, but setting one throws.
					throw new IndexOutOfRangeException("NTimer Set");
				}
			}
		}

		public int Count
		{
			get
			{
				return mTimers.Count;
			}
        }
        /// <summary>
        /// Returns null rather than an empty array when no timer has anything due, the same as
        /// NTimer.OnTimer.
        /// </summary>
        public Data.ActionBase[] OnTimer(DateTime curTime)
        {
            ArrayList list = new ArrayList();
            for (int i = 0; i < Count; i++)
            {
                Data.ActionBase[] actions = this[i].OnTimer(curTime);
                if (actions != null)
                    list.AddRange(actions);
            }
            if (list.Count > 0)
                return (Data.ActionBase[])list.ToArray(typeof(Data.ActionBase));
            else
                return null;
        }

	}
}
