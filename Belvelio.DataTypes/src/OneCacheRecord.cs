/*
 * One cached file, made of a file name and its text content, written as ordered XML elements and
 * as a data contract.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Runtime.Serialization;

namespace Belvelio.DataTypes
{
    [XmlRoot(Namespace = "http://DT", IsNullable = false)]
    [DataContract]
    public class OneCacheRecord : GeneralData
    {
        /// <summary>
        /// Carries a regex validator rule for the name; both fields start as empty strings rather
        /// than null.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "File_Name", IsNullable = false, Order = 0)]
        [RegexValidator(@"[\s:A-Za-z0-9_\\\.-]+")]
        public string File_Name = String.Empty;

        [XmlElement(ElementName = "Content", IsNullable = false, Order = 1)]
        [DataMember]
        public string Content = String.Empty;

        public OneCacheRecord()
        {
        }

        public OneCacheRecord(string fn, string c)
            : this()
        {
            File_Name = fn;
            Content = c;
        }

        /// <summary>
        /// Prints the length of Content rather than its text, so Content must not have been set to
        /// null.
        /// </summary>
        public override string GetContent()
        {
            StringBuilder sb = new StringBuilder(base.GetContent());

            sb.Append("\r\n" + "File_Name = " + File_Name);
            sb.Append("\r\n" + "Content Length = " + Content.Length);

            return sb.ToString();
        }
    }
}
