/*
 * Holds an ordered list of value entries that XML-serializes as SimpleValue elements, deep-copies
 * itself, and finds entries by position or by ObjectID. Both ObjectID indexers rely on
 * GetIndexByDeviceId's linear scan, and Initital hands the whole collection to every entry.
 */
using System;

using System.Xml.Serialization;
using System.Xml;
using DaldeTix.Data;
using System.Collections;

namespace DaldeTix.Value
{
    public class ValueCollection : ICloneable
    {
        /// <summary>
        /// Items of type SimpleValue serialize as elements named after that type.
        /// </summary>
        [XmlElement(typeof(SimpleValue))]
        public ArrayList Conditions 
        {
            get
            {
                return mConditions;
            }
            set
            {
                mConditions = value;
            }
        }
        /// <summary>
        /// A null list produces an empty copy rather than a null one.
        /// </summary>
        public object Clone()
        {
            ValueCollection copy = new ValueCollection();
            copy.mConditions = new ArrayList();
            if (this.mConditions != null)
            {
                for (int i = 0; i < mConditions.Count; i++)
                {
                    // Each entry's Copy result goes into a new list, so the copy and the original
                    // never share a list.
                    copy.mConditions.Add(((NValueBase)mConditions[i]).Copy());
                }
            }
            return copy;
        }
        /// <summary>
        /// Returns the first index whose entry Id equals id, using id.Equals, or -1 for a null id
        /// or no match.
        /// </summary>
        public int GetIndexByDeviceId(ObjectID id)
        {
            if (id == null)
            {
                return -1;
            }
            for (int i = 0; i < mConditions.Count; i++)
            {
                NValueBase cond = (NValueBase)mConditions[i];
                if (id.Equals(cond.Id))
                {
                    return i;
                }
            }
            return -1;
        }
        [XmlIgnore]
        public NValueBase this[int id]
        {
            get
            {
                return (NValueBase)mConditions[id];
            }
            set
            {
                mConditions[id] = value;
            }
        }
        [XmlIgnore]
        public NValueBase this[ObjectID deviceId]
        {
            get
            {
                int id=GetIndexByDeviceId(deviceId);
                if(id!=-1)return this[id];
                return null;
            }
            // Replaces an existing entry in place; an unknown ID throws instead of appending.
            set
            {
                int id = GetIndexByDeviceId(deviceId);
                if (id != -1)
                    this[id] =value;
                else
                {
                    throw new IndexOutOfRangeException("Condition Set");
                }
            }
        }
        public int Count
        {
            get
            {
                return mConditions.Count;
            }
        }
        /// <summary>
        /// Each entry receives this collection, visited in list order.
        /// </summary>
        public void Initital()
        {
            for (int i = 0; i < mConditions.Count; i++)
            {
                NValueBase cond = (NValueBase)mConditions[i];
                cond.Initial(this);
            }
        }
        /// <summary>
        /// Starts empty, so a new collection works before deserialization fills it.
        /// </summary>
        ArrayList mConditions = new ArrayList();
    }
}
