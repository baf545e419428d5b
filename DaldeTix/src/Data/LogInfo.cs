/*
 * Holds a list of log settings that can be serialized to XML, and deep-copies that list on Clone.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
namespace DaldeTix.Data
{
	public class LogSetting
	{
		public LogSetting()
		{
		}
	}
	public class LogInfo : ICloneable
	{
		private ArrayList mLogs = new ArrayList();
		/// <summary>
		/// XmlSerializer writes and reads each list item as an ADLogSetting or
		/// ContactClosureLogSetting element.
		/// </summary>
		[XmlElement(Type = typeof(ADLogSetting)), XmlElement(Type = typeof(ContactClosureLogSetting))]
		public ArrayList Logs
		{
			get
			{
				return this.mLogs;
			}
			set
			{
				this.mLogs = value;
			}
		}
		public object Clone()
		{
			LogInfo logInfo = new LogInfo();
			logInfo.mLogs = new ArrayList();
			// A null list gives the clone an empty list; an item that is null or not a BaseData
			// throws.
			if (this.mLogs != null)
			{
				for (int i = 0; i < this.mLogs.Count; i++)
				{
					logInfo.mLogs.Add(((CommOp.Data.BaseData)this.mLogs[i]).Copy());
				}
			}
			return logInfo;
		}
	}
}
