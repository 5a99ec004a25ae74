/*
 * Base class for data objects that tracks a lifecycle status, plus CRUD, visibility and owner
 * fields, and builds readable text dumps of itself. The Status setter keeps a small state machine,
 * so later writes can't revive removed items. The protected GetContent helpers format "name =
 * value" lines and recurse into nested GeneralData through its own GetContent. Subclasses override
 * GetContent, start from base.GetContent() and append their own lines.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Belvelio.DataTypes
{
    [Serializable]
    [XmlRoot(Namespace = "http://DT", IsNullable = false)]
    public class GeneralData
    {
        #region Members
        protected DataStatus _status = DataStatus.New;
        #endregion

        #region Constructor
        /// <summary>
        /// Assigning New through the setter is accepted because the current status is already New;
        /// the object starts public with a fresh ItemCRUD.
        /// </summary>
        public GeneralData()
        {
            Status = DataStatus.New;
            Crud = new ItemCRUD();
            IsPublic = true;
        }
        #endregion


        [DataMember]
        [XmlElement(ElementName = "Status", IsNullable = false)]
        public virtual DataStatus Status
        {
            get
            {
                return _status;
            }
            set
            {
                // Deprecated and Deleted are terminal, so every later write is ignored. From New,
                // a request for Updated is dropped so an unsaved item stays New, while other
                // values are taken; from any other state the value is taken as is. Example: New,
                // then Updated gives New, then Deleted gives Deleted, then New still gives
                // Deleted.
                if (_status == DataStatus.Deprecated || _status == DataStatus.Deleted)
                    return;

                if (_status == DataStatus.New)
                {
                    if (value != DataStatus.Updated)
                        _status = value;
                }
                else if (_status == DataStatus.Deleted)
                {
                    if ((value == DataStatus.Deprecated) || (value == DataStatus.Updated))
                        _status = value;
                }
                else
                    _status = value;
            }
        }

        [XmlElement(ElementName = "Crud", IsNullable = false)]
        [DataMember]
        public ItemCRUD Crud { get; set; }

        [XmlElement(ElementName = "IsPublic", IsNullable = false)]
        [DataMember]
        public bool IsPublic { get; set; }

        [XmlElement(ElementName = "OwningUser", IsNullable = false)]
        [DataMember]
        public string OwningUser { get; set; }

        [XmlElement(ElementName = "OwningTeamId", IsNullable = false)]
        [DataMember]
        public Guid OwningTeamId { get; set; }

        [DataMember]
        [XmlElement(ElementName = "OwningTeamName", IsNullable = false)]
        public string OwningTeamName { get; set; }

        /// <summary>
        /// Null becomes "[null]", nested GeneralData is expanded through its GetContent, and
        /// anything else uses ToString.
        /// </summary>
        private static string GetValue(object val)
        {
            if (val == null)
            {
                return "[null]";
            }

            GeneralData gDataVal = val as GeneralData;

            if (gDataVal == null)
            {
                return val.ToString();
            }
            else
            {
                return gDataVal.GetContent();
            }
        }


        #region GetContent
        protected static string GetContent(string name, object val)
        {
            return string.Format("{0} = {1}", name, GetValue(val));
        }

        protected static string GetContent(string name, string val)
        {
            return string.Format("{0} = {1}", name, GetValue(val));
        }

        /// <summary>
        /// Joins the given lines with CRLF, with no trailing separator.
        /// </summary>
        protected static string GetContent(params string[] content)
        {
            return string.Join("\r\n", content);
        }

        /// <summary>
        /// Null children give an empty string. Otherwise each child gets a CRLF, a header numbered
        /// from 1 such as "Scan # 1", another CRLF and then its own content.
        /// </summary>
        protected string GetChildrenContent(IEnumerable<GeneralData> children, string childName)
        {
            if (children == null)
            {
                return string.Empty;
            }

            StringBuilder sb = new StringBuilder();
            int i = 1;

            foreach (GeneralData child in children)
            {
                sb.Append(string.Format("\r\n{0} # {1}\r\n{2}", childName, i++, child.GetContent()));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Falls back to ToString, which gives the type's full name when ToString isn't overridden.
        /// </summary>
        public virtual string GetContent()
        {
            return ToString();
        }
        #endregion GetContent
    }
}
