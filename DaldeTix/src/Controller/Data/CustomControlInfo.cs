/*
 * Adds nothing to ControlInfoBase; only its distinct type sets it apart.
 */
using System.Xml.Serialization;
using DaldeTix.Common.Data;

namespace DaldeTix.Controller.Data{
	public class CustomControlInfo : ControlInfoBase{
		public CustomControlInfo(){}
	}
}
