/*
 * Defines the per-widget Config record, which holds size, location, relay and bank numbers and
 * several flags. It also defines an ID/value indicator pair and a list of such pairs that can be
 * searched by ID. Config.Clone makes a field-by-field copy, and OnConfigChanged raises
 * ConfigChanged to any subscribers.
 */
using System;
using System.Collections;
using System.Drawing;


namespace DaldeTix.Data
{
    public class IndicatorOfValueSet
    {
        public int ID = -1;
        public int Value = -1;
    }


    public class IndicatorInfoGroups 
    {
        public ArrayList Groups = new ArrayList();

        /// <summary>
        /// Scans Groups in order and returns the first entry whose ID matches. An ID of -1 returns
        /// null at once, and so does an ID that no entry has. Each element must be an
        /// IndicatorOfValueSet, or the cast throws.
        /// </summary>
        public IndicatorOfValueSet GetIndicatorByID(int ID)
        {
            if(ID == -1) return null;

            for(int i=0; i<Groups.Count; i++)
            {
                IndicatorOfValueSet inf = (IndicatorOfValueSet)Groups[i];
                if(inf.ID == ID)
                {
                    return inf;
                }
            }
            return null;

        }
    }

    [Serializable]
    public class Config
    {
        public Size WidgetSize = new Size(150, 50);
        public Point Location = new Point(10, 10);
        public int RelayID = 0;
        public byte BankID = 1;
        public bool IsSingeMoving = true;
        public bool Locked = false;

        public bool AutoRun = true;

        public byte RelayStatus = 0;

        public int viewId = 0;

        /// <summary>
        /// Size and Point are structs, so the copy holds its own values. The new Config starts with
        /// no ConfigChanged subscribers.
        /// </summary>
        public Config Clone()
        {
            Config c = new Config();
            c.WidgetSize = WidgetSize;
            c.Location = Location;
            c.RelayID = RelayID;
            c.IsSingeMoving = IsSingeMoving;
            c.Locked = Locked;
            c.AutoRun = AutoRun;
            c.viewId = viewId;
            c.RelayStatus = RelayStatus;
            c.BankID = BankID;

            return c;
        }

        public event ConfigEventHandler ConfigChanged;
        public void OnConfigChanged(Config c)
        {
            // Invoking a null delegate would throw, so the call is skipped when nobody has
            // subscribed.
            if(ConfigChanged != null)
                ConfigChanged(c);
        }
    }
}
