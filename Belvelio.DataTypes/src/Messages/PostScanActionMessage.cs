/*
 * Message that carries one PostScanAction and an IsActive flag. It starts in New status, and any
 * assignment to Action moves it to Updated. GetContent adds a line with the action's own text, or
 * NULL, after the base message's text.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;


namespace Belvelio.DataTypes.Messages
{
    [XmlRoot(Namespace = @"http://DT", IsNullable = false, ElementName = "PostScanActionMessage")]
    [DataContract()]
	public class PostScanActionMessage : GeneralMessage
    {
        public PostScanActionMessage()
        {
            Status = DataStatus.New;
        }

        private PostScanAction _action;
        [DataMember]
        public PostScanAction Action
		{
			get { return _action; }
			set { _action=value; Status = DataStatus.Updated; }
		}

        [DataMember]
        public bool IsActive { get; set; }


		public override string GetContent()
		{
            System.Text.StringBuilder sb = new System.Text.StringBuilder(base.GetContent());

            sb.Append("\r\nAction = " + (Action != null ? Action.GetContent() : "NULL"));
			return sb.ToString();
		}
    }

    
    
}
