/*
 * Keeps a list of recurrence rules that XmlSerializer can write and read. Callers can add rules
 * whose end is not before their start, remove a rule by its times, and deep-copy the whole list.
 * Clone and Remove cast every item to BaseRecurMode.
 */
using System;
using System.Xml.Serialization;
using System.Collections;

namespace DaldeTix.Data
{
   
    public class Schedule
    {
        /// <summary>
        /// Each attribute lets an item of that concrete type appear in the XML, so a new rule type
        /// needs its own entry here or serialization fails.
        /// </summary>
        [XmlElement(Type = typeof(Daily)),
        XmlElement(Type = typeof(EveryDay)),
        XmlElement(Type = typeof(Weekly)),
        XmlElement(Type = typeof(Monthly)),
        XmlElement(Type = typeof(Yearly))]
        public ArrayList ItemList
        {
            set { mItemList = value; }
            get { return mItemList; }
        }

        ArrayList mItemList = new ArrayList();
        public void Clear()
        {
            mItemList.Clear();
        }
        public int Count()
        {
            return mItemList.Count;
        }
        public Schedule Clone()
        {
            Schedule newSc = new Schedule();

            for (int i = 0; i < mItemList.Count; i++)
            {
                BaseRecurMode ddr = (BaseRecurMode)mItemList[i];

                newSc.ItemList.Add(ddr.Clone());

            }

            return newSc;
        }

        public bool Remove(BaseRecurMode recur)
        {
            for (int i = 1; i <= mItemList.Count; i++)
            {
                BaseRecurMode t = (BaseRecurMode)(mItemList[i - 1]);
                // Only StartTime and EndTime are compared, and only the first matching rule is
                // removed.
                if (t.StartTime == recur.StartTime &&
                    t.EndTime == recur.EndTime)
                {
                    mItemList.RemoveAt(i-1);
                    return true;

                }
            }


            return false;
        }

        public bool Add(BaseRecurMode recur)
        {
            // Equal start and end times are accepted.
            if (recur.StartTime > recur.EndTime)
            {
                return false;
            }

            mItemList.Add(recur);
            return true;
        }

     }

}
