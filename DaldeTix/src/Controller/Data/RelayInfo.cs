/*
 * Declares no members of its own beyond an empty constructor over ControlInfoBase.
 */
using System.Xml.Serialization;
using DaldeTix.Common.Data;

namespace DaldeTix.Controller.Data{
	public class RelayInfo : ControlInfoBase{
		public RelayInfo(){}
	}
}
