/*
 * A ControlInfoBase subclass with no members except a parameterless constructor.
 */
using System.Xml.Serialization;
using DaldeTix.Common.Data;

namespace DaldeTix.Controller.Data{
	public class DmxInfo : ControlInfoBase{
		public DmxInfo(){}
	}
}
