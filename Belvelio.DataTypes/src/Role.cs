/*
 * Role holds an id, a name, a code and an array of RolePriviledge entries. Every property setter
 * also sets Status to DataStatus.Updated. Enumerating a Role walks its privilege array, and a null
 * array yields an empty sequence through NullEnumerator. GetContent builds log text from the
 * scalar fields plus the content of each enumerated privilege.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Belvelio.DataTypes
{
	#region Class Role

	/// <summary>
	/// Role class
	/// </summary>
	[Serializable]
	[XmlRoot(Namespace="http://DT", IsNullable=false)]
	public class Role : GeneralData, IEnumerable<RolePriviledge>
    {		
		#region Private members
		private long _id;
        private string _name = string.Empty;
        private string _code = string.Empty;
        /// <summary>
        /// Starts as an empty array rather than null, so a fresh role enumerates and prints without
        /// special handling; the setter can still store null.
        /// </summary>
        private RolePriviledge[] rolePriviledge_Array = new RolePriviledge[ 0 ];
		#endregion
		#region Public members
		#region Contstructors

		public Role()
		{
		}
		/// <summary>
		/// Id and Name are assigned through their setters, so a role built this way already has
		/// Status set to Updated.
		/// </summary>
		public Role( string name ): this()
		{
			Id = 0;
			Name = name;
		}
		#endregion

        #region Public properties

        /// <summary>
        /// Id
        /// </summary>
        [XmlElement(ElementName = "Id", IsNullable = false )]
        public long Id
		{
			get{ return _id; }
            set { _id = value; Status = DataStatus.Updated; }
		}
		/// <summary>
		/// Name
		/// </summary>
        [XmlElement(ElementName = "Name", IsNullable = false )]
        public string Name
		{
			get{ return _name; }
            set { _name = value; Status = DataStatus.Updated; }
		}
		/// <summary>
        /// Code
		/// </summary>
        [XmlElement(ElementName = "Code", IsNullable = false)]
        public string Code
		{
			get{ return _code; }
			set{ _code = value; Status = DataStatus.Updated; }
		}

        [XmlElement(ElementName = "RolePriviledge_Array", IsNullable = false)]
        public RolePriviledge[] RolePriviledge_Array
		{
            get { return rolePriviledge_Array; }
            set { rolePriviledge_Array = value; Status = DataStatus.Updated; }
		}

		#endregion

		#region Virtual function implementation

        public override string GetContent()
        {
            // Cast<GeneralData> runs through this class's own enumerator, so a null privilege
            // array adds no children instead of throwing.
            return (
            GetContent(
                       "Role",
                       GetContent("Id", Id),
                       GetContent("Name", Name),
                       GetContent("Code", Code),
                       GetChildrenContent(this.Cast<GeneralData>(), "RolePriviledge")
                )
            );
        }
		#endregion

		#endregion

        #region IEnumerable<RolePriveledge> Members

        public IEnumerator<RolePriviledge> GetEnumerator()
        {
            // A null array returns the shared empty enumerator, whose MoveNext always returns
            // false.
            if (RolePriviledge_Array == null)
                return NullEnumerator<RolePriviledge>.Instance;

            return RolePriviledge_Array.AsEnumerable().GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion
    }
	#endregion
}
