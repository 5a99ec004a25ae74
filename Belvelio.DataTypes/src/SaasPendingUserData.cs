/*
 * Record of a sign-up awaiting activation: contact and company details, the chosen package, an
 * activation token, a creation time and an activated flag. Its one method checks whether the
 * fields needed to create a login are present.
 */
using System;
using System.Xml.Serialization;

namespace Belvelio.DataTypes
{
    public class SaasPendingUserData 
    {
        #region Fields

        #endregion

        #region Properties

        public long ID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Password { get; set; }
        public string UserName { get; set; }
        public string Phone { get; set; }
        public string CompanyName { get; set; }
        public string Industry { get; set; }
        public long Languages { get; set; }
        public long PackageId { get; set; }
        public string ActivationToken { get; set; }
        public DateTime CreatedDate { get; set; }
        public bool IsActivated { get; set; }
        #endregion

        #region Methods

        public bool IsMandatoryDataExist()
        {
            // Returns true only when user name, password, first name and last name are all
            // non-null and non-empty. Whitespace-only values still pass, and the other fields are
            // not checked.
            return !string.IsNullOrEmpty(UserName) && !string.IsNullOrEmpty(Password) && !string.IsNullOrEmpty(FirstName) && !string.IsNullOrEmpty(LastName);
        }
        
        #endregion
    }
}
