/*
 * Message types exchanged with the manager, each a GeneralMessage with data-contract and XML
 * mappings. TeamMessage carries a teams hierarchy string, SourceIdMessage names a source and task
 * plus files and an encoding, and RoleMessage carries a Role.
 */
namespace Belvelio.DataTypes.Messages
{
	using System.Xml.Serialization;
	using System.Runtime.Serialization;

	[XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "TeamMessage")]
	[DataContract]
	public class TeamMessage : GeneralMessage
	{
		[DataMember] public string TeamsHierarchy { get;set;}

		/// <summary>
		/// Extends the base dump with the hierarchy text; a null hierarchy appends nothing after
		/// the label.
		/// </summary>
		public override string GetContent()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(base.GetContent());

			sb.Append("\r\nteamsHierarchyXml = " + TeamsHierarchy);

			return sb.ToString();
		}
	}

	[XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "SourceIdMessage")]
	[DataContract]
	public class SourceIdMessage : GeneralMessage
	{
		[DataMember]
		public string SourceId { get; set; }
        
        [DataMember]
		public long TaskId { get; set; }

        [DataMember]
		public string[] FilesToRetrive { get; set; }

	    [DataMember]
	    public string Encoding { get; set; }

        [DataMember]
        public string RunId { get; set; }
		
		/// <summary>
		/// The dump adds only SessionId and SourceId. TaskId, FilesToRetrive, Encoding and RunId
		/// are left out of it.
		/// </summary>
		public override string GetContent()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(base.GetContent());

			sb.Append("\r\nSessionId = " + SessionId);

			sb.Append("\r\nSourceId = " + SourceId);
			
			return sb.ToString();
		}

	}

        [XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "RoleMessage")]
        [DataContract]
        public class RoleMessage : GeneralMessage
        {
            [DataMember]
            public Role Role { get; set; }
        }
}
