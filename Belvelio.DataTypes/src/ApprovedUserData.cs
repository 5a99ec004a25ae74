/*
 * Plain settable record of an approved pending user: its pending user id, company id, team,
 * expiration date and login URL.
 */
using System;
using System.Xml.Serialization;

namespace Belvelio.DataTypes
{
    public class ApprovedUserData
    {
        #region Properties

        public int PendingUserId { get; set; }
        public string CompanyID { get; set; }
        public DateTime ExpirationDate { get; set; }
        public Guid TeamId { get; set; }
        public string LoginUrl { get; set; }

        #endregion Properties
    }
}
