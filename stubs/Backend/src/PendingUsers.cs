// Stand-in for the product's SOAP server: approval and removal of pending (self-registered) users, through the DAL.
using System.Linq;
using System.Web.Services;
using Belvelio.RalraTia;
using Common;
using CxSourceAnalayzerManager.Auditrail;
using PriroRia;
using DT = Belvelio.DataTypes;

namespace Backend
{
    public partial class CxWebService
    {
        /// <summary>Each approved user becomes a user of the role in its company and takes a seat, as AddNewUser does; a server with no licence has none.</summary>
        [WebMethod]
        public CxWSBasicRepsonse ApprovePendingUsers(string sessionID, WebClientApprovedUser[] userList)
        {
            return Run<CxWSBasicRepsonse>(sessionID, s =>
            {
                if (!IsManager(s))
                    return NoPermission<CxWSBasicRepsonse>();
                if (userList == null || userList.Length == 0 || userList.Any(a => a == null || a.RoleData == null))
                    return Fail<CxWSBasicRepsonse>(ErrorMessages.EmptyParameter);
                foreach (WebClientApprovedUser a in userList)
                {
                    DT.PendingUserData p = DAL_AppUserActions.GetPendingUser(a.ID);
                    if (p == null)
                        return Fail<CxWSBasicRepsonse>(ErrorMessages.UserNotExist);
                    if (DAL_AppUserActions.IsUserRegistered(p.UserName))
                        return Fail<CxWSBasicRepsonse>(ErrorMessages.UserExists);
                    if (!Org.SeatAvailable(a.RoleData.ID))
                        return NoLicence<CxWSBasicRepsonse>();
                    var user = new DT.UserEntity
                    {
                        Name = p.UserName.ToLower(), Password = p.Password, FirstName = p.FirstName, LastName = p.LastName, EMail = p.UserName,
                        JobTitle = p.JobTitle, Phone = p.Phone, CellPhone = p.Cellphone, UPN = "", FullPath = "", Country = p.Country, IsActive = true,
                        ExpirationDate = a.ExpirationDate, SerializedRoles = a.RoleData.ID + ","
                    };
                    DAL_AppUserActions.SaveNewUser(user);
                    DAL_AppUserActions.AddUserToTeam(user, Org.Id(p.CompanyID));
                    DAL_AppUserActions.DeletePendingUsers(new[] { a.ID });
                    AuditTrail.Users.CreateUser(s.UserId, s.UserName, user.Id, user.Name);
                }
                return Ok(new CxWSBasicRepsonse());
            });
        }

        [WebMethod]
        public CxWSBasicRepsonse DeletePendingUsers(string sessionID, int[] userIdList)
        {
            return Run<CxWSBasicRepsonse>(sessionID, s =>
            {
                if (!IsManager(s))
                    return NoPermission<CxWSBasicRepsonse>();
                if (userIdList == null || userIdList.Length == 0)
                    return Fail<CxWSBasicRepsonse>(ErrorMessages.EmptyParameter);
                DAL_AppUserActions.DeletePendingUsers(userIdList);
                return Ok(new CxWSBasicRepsonse());
            });
        }
    }
}
