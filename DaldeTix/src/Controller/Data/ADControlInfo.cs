/*
 * Subclass of ControlInfoBase that adds no members beyond an empty constructor.
 */
using DaldeTix.Common.Data;

namespace DaldeTix.Controller.Data{
	public class ADControlInfo : ControlInfoBase{
		public ADControlInfo(){}
	}
}
