/*
 * Wraps a ResultCollection for transport as a message, serializable by XmlSerializer and
 * DataContractSerializer, and adds nothing of its own to GetContent.
 */
using System.ServiceModel;

using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Belvelio.DataTypes.Messages
{
	[System.Xml.Serialization.XmlRootAttribute(ElementName="ResultCollectionMessage", Namespace="http://DT", IsNullable=false)]
	[DataContract()]
	public class ResultCollectionMessage : GeneralMessage
	{		
		[DataMember()]
		public ResultCollection ResultCollection
		{
			get; set;
		}
	}
}
