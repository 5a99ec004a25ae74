/*
 * Decides whether a license seat is free for giving a role to a group, using only the first group
 * in the array. The group's type picks which license-data call is made on m_DataGate: Company,
 * Server, Project or User. Each branch logs a failed response through CxLogger, then answers true
 * only when the response succeeded and the maximum count for the role exceeds the current count.
 * An empty array, an unmatched role ID or a failed response all end in false.
 */
using System;
using System.Web;

using PriroRia;


/// <summary>
/// m_DataGate and ApplicationSessionID are used here without being declared, so they are inherited
/// from CxBaseDataHelper.
/// </summary>
public class CxLicenseHelper: CxBaseDataHelper
{

    public CxLicenseHelper()
	{
	}

    /// <summary>
    /// Role IDs are compared as strings: "2" and "3" for Company, "5" and "6" for Server, "0" and
    /// "1" for User; the Project branch ignores the role.
    /// </summary>
    public bool isLicenseAvailable(PriroRia.Group [] i_Groups, PriroRia.Role role)
    {
        // An empty group array skips every license call and returns false.
        if (i_Groups.Length > 0)
        {
            if (i_Groups[0].Type == PriroRia.GroupType.Company)
            {
                PriroRia.CxWSResponseCompaniesLicenseData aLicense = null;
                aLicense = m_DataGate.GetCompaniesLicenseData(ApplicationSessionID, i_Groups[0].Guid);

                // The failure is logged but execution goes on, so each case below must still test
                // IsSuccesfull before reading the counts.
                if (!aLicense.IsSuccesfull)
                    CxLogger.LogError(string.Format("GetCompaniesLicenseData failed: {0}", aLicense.ErrorMessage));

                switch(role.ID) 
                {
                    case "2": 
                        // "Manager"
                        if (aLicense.IsSuccesfull)
                        {
                            // Free seats are max minus current; with a maximum of 5, a count of 4
                            // leaves 1 and gives true, while a count of 5 gives 0 and false.
                            return aLicense.MaxCompanyManagers - aLicense.CurrentCompanyManagers > 0;
                        }
                        // A failed response leaves the switch here and reaches the final return
                        // false.
                        break;

                    case "3": // "Privileged Manager"
                        // The && short-circuits, so the audit counts are read only from a
                        // successful response.
                        return aLicense.IsSuccesfull && aLicense.MaxCompanyManagersWithAudit - aLicense.CurrentCompanyManagersWithAudit > 0;
            }
            }

            else if (i_Groups[0].Type == PriroRia.GroupType.Server)
            {
                PriroRia.CxWSResponseServerManagersLicenseData aLicense = null;
                aLicense = m_DataGate.GetServerLicenseData(ApplicationSessionID);
                
                if (!aLicense.IsSuccesfull)
                    CxLogger.LogError(string.Format("GetServerLicenseData failed: {0}", aLicense.ErrorMessage));
                switch (role.ID)
                {
                    // An unsuccessful response skips the return and breaks to the return false
                    // below.
                    case "5": // Admin  
                        if(aLicense.IsSuccesfull)
                        return aLicense.MaxServerManagers - aLicense.CurrentServerManagers > 0;
                        break;

                    case "6": // Manager
                        
                        return aLicense.IsSuccesfull && aLicense.MaxServerManagersWithAudit - aLicense.CurrentServerManagersWithAudit > 0;
                }
            }

            else if (i_Groups[0].Type == PriroRia.GroupType.Project)
            {
                PriroRia.CxWSResponseSPLicenseData aLicense = null;
                aLicense = m_DataGate.GetSPLicenseData(ApplicationSessionID, i_Groups[0].Guid);

                if (!aLicense.IsSuccesfull)
                    CxLogger.LogError(string.Format("GetSPLicenseData failed: {0}", aLicense.ErrorMessage));

                // Every role is answered by the same project-manager count, because no switch on
                // role.ID is made here.
                return aLicense.IsSuccesfull && aLicense.MaxSPManagers - aLicense.CurrentSPManagers > 0;



                
            }

            else if (i_Groups[0].Type == PriroRia.GroupType.User)
            {
                PriroRia.CxWSResponseUsersLicenseData aLicense = null;
                aLicense = m_DataGate.GetUsersLicenseData(ApplicationSessionID, i_Groups[0].Guid);

                if (!aLicense.IsSuccesfull)
                    CxLogger.LogError(string.Format("GetUsersLicenseData failed: {0}", aLicense.ErrorMessage));


                // Unlike the other branches, this whole switch is skipped on failure, so no count
                // is read.
                if (aLicense.IsSuccesfull)
                {
                    switch (role.ID)
                    {
                        case "0":
                            // "Scanner"
                            return aLicense.MaxScanners > aLicense.CurrentScanners;

                        case "1":
                            // "Reviewer"
                            return aLicense.MaxReviewers > aLicense.CurrentReviewers;

                    }
                }
            }




            // Reached for an unmatched role ID, a failed Company or Server response, or a group
            // type with no branch.
            return false;
        }

        return false;


    }



    /// <summary>
    /// Left empty; this helper fills no data table.
    /// </summary>
    protected override void buildDataTable()
    {

    }
}
