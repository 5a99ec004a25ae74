/*
 * Serializable snapshot of an engine's state, made of one value from the nested Status enum and a
 * FromTime timestamp. A new instance starts in Busy rather than Empty, and FromTime starts at
 * DateTime.MinValue.
 */
using System;

using System.Xml.Serialization;
using System.Xml;
using System.Runtime.Serialization;

namespace Belvelio.DataTypes
{
	[Serializable()]
	public class EngineStatus
	{
		public enum Status { Empty, Scanning, Scanned, Querying, Quered, Busy, Idle }
		public EngineStatus()
		{
			_currentStatus = Status.Busy;
		}

		private Status _currentStatus;
		[XmlElement(ElementName = "CurrentStatus", IsNullable = false)]
		[DataMember]
		public Status CurrentStatus { get { return _currentStatus; } set { _currentStatus = value; } }

		[XmlElement(ElementName = "FromTime", IsNullable = false)]
		[DataMember]
		public DateTime FromTime { get; set; }

	}



}
