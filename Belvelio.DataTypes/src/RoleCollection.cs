/*
 * Wraps an array of Role objects for XML serialization and enumeration. Unlike Role's privilege
 * array, this array starts null, so enumeration uses NullEnumerator until Role_Array is assigned.
 * Assigning Role_Array marks Status as Updated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Belvelio.DataTypes
{
    [Serializable]
    [XmlRoot(Namespace = "http://DT", IsNullable = false)]
    public class RoleCollection : GeneralData, IEnumerable<Role>
    {
        private Role[] _role_Array;

        [XmlElement(ElementName = "Role_Array", IsNullable = false)]
        public Role[] Role_Array
        {
            get { return _role_Array; }
            set { _role_Array = value; Status = DataStatus.Updated; }
        }

        public override string GetContent()
        {
            // Because this goes through the class enumerator, a null Role_Array does not throw
            // here.
            return "RoleCollection" + GetChildrenContent(this.Cast<GeneralData>(), "Role");
        }


        #region IEnumerable<Role> Members

        public IEnumerator<Role> GetEnumerator()
        {
            if (Role_Array == null)
                return NullEnumerator<Role>.Instance;

            return Role_Array.AsEnumerable().GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion
    }
}
