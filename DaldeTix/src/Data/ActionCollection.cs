/*
 * Holds an ordered list of actions of many kinds and lets them go to XML and back as one list. It
 * can deep-copy the list, one action at a time, through each action's own Clone. It can also
 * report whether every action in it allows running on a thread.
 */
using System;
using System.Collections;
using System.Text;
using System.Xml.Serialization;
using System.Drawing.Design;

namespace DaldeTix.Data
{
	public class ActionCollection
	{
		/// <summary>
		/// Each XmlElement attribute lets XmlSerializer write an item as an element named after its
		/// runtime type, and read that element back into the same type. An item of a type not
		/// listed here cannot be serialized.
		/// </summary>
		[XmlElement(Type=typeof(SendDataAction))]
		[XmlElement(Type=typeof(RunAppAction))]
		[XmlElement(Type=typeof(SendDataListAction))]
		[XmlElement(Type=typeof(HttpRequestAction))]
		[XmlElement(Type=typeof(NullAction))]
		[XmlElement(Type=typeof(RelayAction))]
		[XmlElement(Type=typeof(WaitAction))]
		[XmlElement(Type=typeof(UpdateRelayStatusAction))]
		[XmlElement(Type=typeof(UpdateScanAction))]
		[XmlElement(Type=typeof(UpdateADAction))]
		[XmlElement(Type=typeof(SystemAction))]
		[XmlElement(Type=typeof(DimmerAction))]
        [XmlElement(Type=typeof(EmailAction))]
        [XmlElement(Type=typeof(TimerAction))]
		[XmlElement(Type=typeof(SequenceAction))]
		[XmlElement(Type=typeof(ConditionAction))]
		[XmlElement(Type=typeof(ArmAction))]
		[XmlElement(Type=typeof(HTDAction))]
		[XmlElement(Type=typeof(BroadcastToolsDeviceAction))]
		[XmlElement(Type = typeof(MotorAction))]
		[XmlElement(Type = typeof(PTZAction))]
		[XmlElement(Type = typeof(XKeysAction))]
		[XmlElement(Type = typeof(ValueAction))]
		public ArrayList Actions = new ArrayList();

		#region Clone
		/// <summary>
		/// The copy gets a new list, so adding to or removing from one collection leaves the other
		/// unchanged.
		/// </summary>
		public ActionCollection Clone()
		{
			ActionCollection ac = new ActionCollection();
			ac.Actions = CloneActions(this.Actions);
			return ac;
		}

		/// <summary>
		/// Does not use this instance's state, so it works on any list. Every item must be an
		/// ActionBase, or the cast in the foreach throws.
		/// </summary>
		public ArrayList CloneActions(ArrayList l)
		{
			ArrayList l2 = new ArrayList();

			foreach(ActionBase ab in l)
			{
				l2.Add(ab.Clone());
			}
			return l2;
		}
		#endregion


        /// <summary>
        /// Reports only the count; three actions give "3 Actions.".
        /// </summary>
        public string GetDescription()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("{0} Actions.", this.Actions.Count);
			
			return sb.ToString();
		}

		/// <summary>
		/// Returns true only when every action returns true, and true for an empty list. Once one
		/// action returns false, the &amp;&amp; short-circuit skips the CanDoInThread calls for the
		/// rest.
		/// </summary>
		public bool CanDoInThread()
		{
			bool b = true;
			for(int i=0; i<Actions.Count; i++)
			{
				ActionBase ab = (ActionBase)Actions[i];
				b = b && ab.CanDoInThread();
			}
			return b;
		}

	}
}
