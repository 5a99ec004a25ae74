/*
 * Defines the serializable project model: ProjectCollection wraps an array of Project, and each
 * Project holds its settings plus a TaskCollection. Both classes hand out NullEnumerator's shared
 * instance when the backing array or collection is null instead of touching it. Most property
 * setters set the inherited Status to Updated, so editing a property flags the object as changed.
 * GetContent on each class builds a multi-line text dump by extending the base dump.
 */
using System;
using System.Xml.Serialization;
using Belvelio.DataTypes;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace Belvelio.DataTypes
{
    [XmlRoot(Namespace = "http://DT", IsNullable = false)]
    [DataContract]
    public class ProjectCollection
        :GeneralData, IEnumerable<Project>
    {
        private Project[] _project_Array;
        [XmlElement(ElementName = "Project_Array", IsNullable = false)]
        [DataMember]
        public Project[] Project_Array
        {
            get
            {
                return _project_Array;
            }
            set
            {
                _project_Array = value;
                // Replacing the whole array flags the collection as Updated; editing elements
                // inside the array does not.
                Status = DataStatus.Updated;
            }
        }

        public override string GetContent()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(base.GetContent());
            int i = 1;

            // Projects are numbered from 1 in the dump, and each numbered header is followed by
            // that project's own content.
            foreach (Project o in this.Project_Array)
            {
                sb.Append("\r\nProject # " + i.ToString());
                sb.Append("\r\n" + o.GetContent());
                i++;
            }
            return sb.ToString();
        }

        public IEnumerator<Project> GetEnumerator()
        {
            // A null array returns NullEnumerator's shared instance, so enumerating the collection
            // never dereferences the missing array.
            if (Project_Array == null)
                return NullEnumerator<Project>.Instance;
            return Project_Array.AsEnumerable().GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Non-generic enumeration forwards to the generic method, so both paths share the same
            // null handling.
            return GetEnumerator();
        }
    }

    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false)]
    public class Project
        :GeneralData, IEnumerable<Task>
    {
        /// <summary>
        /// Id is an auto-property, so assigning it leaves Status unchanged, unlike most other
        /// properties here.
        /// </summary>
        [XmlElement(ElementName = "Id", IsNullable = false)]
        [DataMember]
        public System.Int64 Id { get; set; }

        [DataMember]
        [XmlElement(ElementName = "IgnorePathPermissions", IsNullable = false)]
        public IgnorePath IgnorePathPermissions { get; set; }

        public Project()
        {
            // Starting with an empty IgnorePath keeps IgnorePathPermissions non-null after
            // construction; a later assignment can still replace it.
            IgnorePathPermissions = new IgnorePath();
        }

        private string _name;
        [XmlElement(ElementName = "Name", IsNullable = false)]
        [DataMember]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                Status = DataStatus.Updated;
            }
        }

        /// <summary>
        /// Derived label that is not serialized: when the text after the last underscore parses as
        /// a long above the tick count of 15 Dec 2000, that text is read as DateTime ticks and
        /// replaced with the formatted date.
        /// </summary>
        public string DisplayName
        {
            get
            {
                string s = Name;
                // A Name without an underscore, or with a non-numeric tail such as Build_v2, is
                // returned unchanged.
                if (s.Contains("_"))
                {
                    string st = s.Substring(s.LastIndexOf("_") + 1);
                    long l;
                    if (long.TryParse(st, out l))
                    {
                        // For example, Scan_632000000000000000 becomes Scan_ followed by a 2003
                        // date in the current culture's default format, while Scan_42 stays as it
                        // is because 42 is below this threshold.
                        DateTime dt = new DateTime(2000, 12, 15);
                        if(l > dt.Ticks)
                        {
                            DateTime date = new DateTime(l);
                            s = s.Substring(0, s.LastIndexOf("_"));
                            s = s + "_" + date.ToString();
                        }
                    }
                }
                return s;
            }
        }

        private string _executable;
        [XmlElement(ElementName = "Executable", IsNullable = false)]
        [DataMember]
        public string Executable
        {
            get
            {
                return _executable;
            }
            set
            {
                _executable = value;
                Status = DataStatus.Updated;
            }
        }

        private string _uncCredentials;
        [XmlElement(ElementName = "UNCCredentials", IsNullable = false)]
        [DataMember]
        public string UNCCredentials
        {
            get
            {
                return _uncCredentials;
            }
            set
            {
                _uncCredentials = value;
                Status = DataStatus.Updated;
            }
        }

        /// <summary>
        /// Defaults to local time at construction; only assignments through the property mark the
        /// project Updated.
        /// </summary>
        private System.DateTime _openedAt = DateTime.Now;
        [XmlElement(ElementName = "OpenedAt", IsNullable = false)]
        [DataMember]
        public System.DateTime OpenedAt
        {
            get
            {
                return _openedAt;
            }
            set
            {
                _openedAt = value;
                Status = DataStatus.Updated;
            }
        }

        private string _openedBy;
        [XmlElement(ElementName = "OpenedBy", IsNullable = false)]
        [DataMember]
        public string OpenedBy
        {
            get
            {
                return _openedBy;
            }
            set
            {
                _openedBy = value;
                Status = DataStatus.Updated;
            }
        }

        private string _path;
        [XmlElement(ElementName = "Path", IsNullable = false)]
        [DataMember]
        public string Path
        {
            get
            {
                return _path;
            }
            set
            {
                _path = value;
                Status = DataStatus.Updated;
            }
        }

        private string _description;
        /// <summary>
        /// Description is the only element here with a lowercase name and IsNullable true, so a
        /// null value is written as a nil element.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "description",IsNullable = true)]
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
                Status = DataStatus.Updated;
            }
        }


        private ProjectOrigin _origin;
        [XmlElement(ElementName = "Origin", IsNullable = false)]
        [DataMember]
        public ProjectOrigin Origin
        {
            get
            {
                return _origin;
            }
            set
            {
                _origin = value;
                Status = DataStatus.Updated;
            }
        }

        /// <summary>
        /// Collection of tasks associated to this project.
        /// </summary>
        private TaskCollection _taskCollection;
        [XmlElement(ElementName = "TaskCollection", IsNullable = false)]
        [DataMember]
        public TaskCollection TaskCollection
        {
            get
            {
                return _taskCollection;
            }
            set
            {
                // Unlike the other setters, this one leaves Status untouched, so swapping the task
                // collection does not flag the project as Updated.
                _taskCollection = value;
            }
        }

        /// <summary>
        /// get project content.
        /// </summary>
        public override string GetContent()
        {
            // The dump leaves out Description, UNCCredentials, IgnorePathPermissions and the
            // tasks.
            System.Text.StringBuilder sb = new System.Text.StringBuilder(base.GetContent());
            sb.Append("\r\nId = " + Id);
            sb.Append("\r\nName = " + Name);
            sb.Append("\r\nOpenedAt = " + OpenedAt);
            sb.Append("\r\nOpenedBy = " + OpenedBy);
            sb.Append("\r\nPath = " + Path);
            sb.Append("\r\nOrigin = " + Origin);
            sb.Append("\r\nExecutable = " + Executable);

            return sb.ToString();
        }

        /// <summary>
        /// Tasks are enumerated through TaskCollection's own enumerator, or through NullEnumerator
        /// when no collection is set.
        /// </summary>
        public IEnumerator<Task> GetEnumerator()
        {
            if (TaskCollection == null)
                return NullEnumerator<Task>.Instance;
            return TaskCollection.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
