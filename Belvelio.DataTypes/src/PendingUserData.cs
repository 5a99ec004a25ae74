/*
 * Plain holder for user registration details, with a check that the required fields are filled in.
 */
using System;

namespace Belvelio.DataTypes
{
    public class PendingUserData
    {
        public long ID { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string JobTitle { get; set; }
        public string Phone { get; set; }
        public string Cellphone { get; set; }
        public string Skype { get; set; }
        public string CompanyID { get; set; }
        public string Country { get; set; }
        public DateTime CreationDate { get; set;}
        public string CompanyName { get; set; }

        /// <summary>
        /// True only when UserName, Password, FirstName, LastName, JobTitle, Phone and CompanyID
        /// are all non-null and non-empty; Cellphone, Skype, Country and CompanyName may be blank,
        /// and a whitespace-only value still passes.
        /// </summary>
        public bool IsMandatoryDataExist()
        {
            if (String.IsNullOrEmpty(UserName) || String.IsNullOrEmpty(Password) || String.IsNullOrEmpty(FirstName) || 
                String.IsNullOrEmpty(LastName) || String.IsNullOrEmpty(JobTitle) || String.IsNullOrEmpty(Phone) || String.IsNullOrEmpty(CompanyID))
            {
                return false;
            }
            return true;
        }
    }
}
