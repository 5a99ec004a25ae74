/*
 * Carries a compile outcome as a boolean Flag plus an untyped ArrayList of messages, serializable
 * by both XmlSerializer and DataContractSerializer.
 */
using System.Collections;
using System.ServiceModel;
using System.Text;

using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Belvelio.DataTypes.Messages
{
	[System.Xml.Serialization.XmlRootAttribute(ElementName="CompilationResultMessage", Namespace="http://DT", IsNullable=false)]
	[DataContract()]
	public class CompilationResultMessage : GeneralMessage
	{		
		/// <summary>
		/// Starts the list empty so it is never null before data is assigned.
		/// </summary>
		public CompilationResultMessage()
		{
			CompilationMessages = new ArrayList();
		}

		[DataMember()]
		public bool Flag
		{
			get; set;
		}

		[DataMember()]
		public ArrayList CompilationMessages
		{
			get; set;
		}
		
		public override string GetContent()
		{
			StringBuilder Result = new StringBuilder(base.GetContent());
			
			// Only Flag is appended to the base text; the CompilationMessages list is not
			// included.
			Result.Append("\r\nFlag = " + this.Flag.ToString());			

			return Result.ToString();				
		}
	}
}
