/*
 * Supplies the SQL text and column mapping for a pivot view that counts path results per team,
 * project, query and scan, optionally limited to the inherited teams selection. The constructor
 * fills the inherited displayNameTable so each result alias maps to its column key.
 * GetSQLStatement overrides the base query and splices in the filter built by
 * getProjectsTeamsList.
 */
using System;
using System.Text;

namespace Belvelio.RalraTia
{
    public class DAL_PivotTableAllProjectScansViewActions : DAL_PivotTableActions
    {

        /// <summary>
        /// Init dictionary for each key that we are looking for in cxList
        /// </summary>
        public DAL_PivotTableAllProjectScansViewActions()
        {
            // Each key here matches an alias in the SELECT of GetSQLStatement; renaming an alias
            // without updating this table breaks the mapping.
            displayNameTable.Add("BUName", "TEAM_NAME");
            displayNameTable.Add("ProjectName", "PROJECT_NAME");
            displayNameTable.Add("QueryName", "QUERY_NAME");
            displayNameTable.Add("Severity", "RESULT_SEVERITY");
            displayNameTable.Add("ScanDate", "SCAN_DATE");
            displayNameTable.Add("ScanTime", "SCAN_TIME");
            displayNameTable.Add("Quantity", "RESULT_QUANTITY");
        }

        /// <summary>
        /// Builds the pivot query of result quantities per team, project, query and scan
        /// </summary>
        protected override string GetSQLStatement()
        {
            // The inner query counts PathResults rows per team, project, result collection and
            // query; the outer joins add names, severity and date. Style 114 renders hh:mi:ss:mmm,
            // and CHAR(8) keeps only hh:mi:ss. Because this goes through String.Format, any
            // literal brace added to the SQL must be doubled.
            return String.Format(@"SELECT TeamsHierarchy.Name  AS BUName,
                    Projects.Name AS ProjectName,
                    Query.Name AS QueryName,
  	                Query.Severity As Severity,
                    ResultCollection.Date as ScanDate,
                    SUBSTRING(CONVERT(CHAR(8),ResultCollection.Date,114),1,8) as ScanTime,
                     PivotData.Quantity as Quantity
                     FROM ( 
		                        SELECT Projects.Owning_team AS BUID ,
			                    Projects.Id  AS ProjectID ,
                                PathResults.Query_Id As QueryID,
                                ResultCollection.Id  AS ResultCollectionID,
                                COUNT(*) AS Quantity
                                FROM Projects 
                                     INNER JOIN ResultCollection ON ResultCollection.ProjectId = Projects.Id 
                                     INNER JOIN PathResults On ResultCollection.Id = PathResults.Id 
                                 WHERE Projects.is_deprecated = 0 {0}
                                GROUP BY  Projects.Owning_team , Projects.Id  ,ResultCollection.Id , PathResults.Query_Id 
                          )  PivotData
                    INNER JOIN  TeamsHierarchy ON TeamsHierarchy.TeamId = PivotData.BUID
                    INNER JOIN  Projects ON Projects.Id = PivotData.ProjectID
                    INNER JOIN  Query    ON Query.QueryID = PivotData.QueryID
                    INNER JOIN  ResultCollection ON ResultCollection.Id = PivotData.ResultCollectionID", getProjectsTeamsList());
        }
        /// <summary>
        /// Returns a fragment appended after "is_deprecated = 0", so it starts with AND; an empty
        /// result leaves every non-deprecated project in scope.
        /// </summary>
        private  string getProjectsTeamsList()
        {
            //users team only
            if (teams != null && teams.Teams != null && teams.Teams.Length > 0)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("AND Projects.Owning_team IN(");
                // For team ids 3 and 7 this yields "AND Projects.Owning_team IN('3','7')": a comma
                // follows every id except the last, and single quotes inside an id are doubled.
                for (int i = 0; i < teams.Teams.Length; i++)
                {
                    sb.AppendFormat("'{0}'{1}", Convert.ToString(teams.Teams[i].TeamId).Replace("'", "''"), ((i == teams.Teams.Length - 1) ? "" : ","));
                }
                sb.Append(")");
                return sb.ToString();
            }
            return string.Empty; //All teams
        }

    }
}
