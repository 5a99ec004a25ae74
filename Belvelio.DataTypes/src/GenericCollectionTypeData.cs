/*
 * Defines XML-serializable records for user-to-role assignments, a collection that wraps them, and
 * a simple HTML report holder. Every UserRole setter and the collection's array setter mark the
 * object as DataStatus.Updated, so any assignment leaves the object flagged, including assignment
 * by XmlSerializer while reading. The collection enumerates its array directly. Its GetContent
 * casts that same enumeration to GeneralData and passes it to the inherited GetChildrenContent
 * with the label UserRole. Replacing the array flags the collection, but editing an element in
 * place flags only that element.
 */
using System;
using System.Data;
using System.Collections;
using System.Xml;
using System.Xml.Schema;
using System.Collections.Generic;
using System.Linq;

using System.Xml.Serialization;

namespace Belvelio.DataTypes
{
	[Serializable()]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://DT", IsNullable=false)]
	public class UserRoleCollection : GeneralData, IEnumerable<UserRole>
	{		
		/// <summary>
		/// Stays null until assigned; GetEnumerator handles that case instead of dereferencing it.
		/// </summary>
		private UserRole[] _UserRole_Array;
		
		public UserRoleCollection()
		{
		}

		public UserRole[] UserRole_Array
		{
			get { return _UserRole_Array; }
			set { _UserRole_Array = value; this.Status = DataStatus.Updated; }
		}
	
		public override string GetContent()
		{
			// Cast<GeneralData>() runs through GetEnumerator below, so when no array is assigned
			// GetChildrenContent receives the NullEnumerator sequence rather than a null
			// reference.
			return "UserRoleCollection" + this.GetChildrenContent(this.Cast<GeneralData>(), "UserRole");
		}
				
		
		
		public IEnumerator<UserRole> GetEnumerator()
		{
			// Hands back the shared NullEnumerator instance when no array has been assigned, so
			// foreach over a freshly constructed collection does not dereference null.
			if (UserRole_Array == null)
				return NullEnumerator<UserRole>.Instance;

			return UserRole_Array.AsEnumerable().GetEnumerator();
		}
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
	
	[Serializable()]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://DT", IsNullable=false)]
	public class UserRole : GeneralData	
	{
		private long _Id;
		private System.Guid _TeamId;
		private string _UserName;
		private string _roleName;
		private long _roleId;

		[System.Xml.Serialization.XmlElementAttribute(ElementName="Id", IsNullable=false)]
		public long Id
		{
			get { return _Id; }
			set { _Id = value; this.Status = DataStatus.Updated; }
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="TeamId", IsNullable=false)]
		public System.Guid TeamId
		{
			get { return _TeamId; }
			set { _TeamId = value; this.Status = DataStatus.Updated; }
		}
						
		[System.Xml.Serialization.XmlElementAttribute(ElementName="UserName", IsNullable=false)]
		public string UserName
		{
			get { return _UserName; }
			set { _UserName = value; this.Status = DataStatus.Updated; }
		}
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName="RoleName", IsNullable=false)]
		public string RoleName
		{
			get { return _roleName; }
			set { _roleName = value; this.Status = DataStatus.Updated; }
		}

		[System.Xml.Serialization.XmlElementAttribute(ElementName = "RoleId", IsNullable = false)]
		public long RoleId
		{
			get { return _roleId; }
			set { _roleId = value; this.Status = DataStatus.Updated; }
		}
		
		public override string GetContent()
		{
			return GetContent("UserRole", GetContent("Id", this.Id), 
				GetContent("UserName", this.UserName), GetContent("TeamId", this.TeamId), GetContent("RoleId", this.RoleId));
				
		}
	}
	
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://DT", IsNullable=false)]
    public class SimpleReport : GeneralData
    {
        public string Html = "<html></html>";
		public string[] images;
    }
}
