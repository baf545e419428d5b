/*
 * Describes a motor action that applies a MotorStatus: direction, acceleration and speed for a
 * given motor ID. It supplies a deep clone and the text shown in a list view.
 */
using System;
using System.Xml.Serialization;

using CommOp.Data;

namespace DaldeTix.Data
{
	public class MotorAction : ActionBase
	{
		public MotorStatus SetStatus = new MotorStatus();
		
		/// <summary>
		/// SetStatus is cloned, not shared, so editing the copy's status leaves the source
		/// unchanged.
		/// </summary>
		public override ActionBase Clone()
		{
			MotorAction ma = new MotorAction();
			ma.BaseCopy(this);
			ma.SetStatus = this.SetStatus.Clone();
			ma.Name = this.Name;
			ma.Comments = this.Comments;
			return ma;
		}

		public override string GetDescription()
		{
			// Placeholder {3} is MotorID, so the motor comes first in the text, for example "Motor
			// Action,Motor:2 D:… Accel:… Speed:…".
			return string.Format("Motor Action,Motor:{3} D:{0} Accel:{1} Speed:{2}", this.SetStatus.Direction, 
				this.SetStatus.Accel, this.SetStatus.Speed, this.SetStatus.MotorID);
		}

		public override string[] GetItemStrings()
		{
			return new string[]{Name, "Motor Action", GetDescription(), Comments};
		}

		public override BaseData Copy()
		{
			return this.Clone();
		}

	}
}
