/*
 * Wraps a SourceToDOMMapping as a message whose log text appends the mapping's own numbered record
 * listing.
 */
using System.ServiceModel;
using System.Text;

using System.Runtime.Serialization;
using System.Xml.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Belvelio.DataTypes.Messages
{
	[System.Xml.Serialization.XmlRootAttribute(ElementName="SourceToDOMMessage", Namespace="http://DT", IsNullable=false)]
	[DataContract()]
	public class SourceToDOMMessage : GeneralMessage
	{		
		[DataMember()]
		[ObjectValidator]
		public SourceToDOMMapping SourceToDOMMapping
		{
			get; set;
		}
		
		public override string GetContent()
		{
			StringBuilder Result = new StringBuilder(base.GetContent());			
			Result.Append("\r\nSourceToDOMMapping = " + this.SourceToDOMMapping.GetContent());
			return Result.ToString();				
		}
	}
}
