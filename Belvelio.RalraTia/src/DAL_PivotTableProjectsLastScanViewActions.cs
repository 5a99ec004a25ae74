/*
 * Supplies the SQL and the display names for a pivot table of result counts from each project's
 * latest scan. The constructor fills the inherited displayNameTable with one label per column
 * alias. GetSQLStatement returns a statement whose WHERE clause receives the team filter that
 * getProjectsTeamsList builds from the inherited teams selection.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.Common;

namespace Belvelio.RalraTia
{
    /// <summary>
    /// Summary description for DAL_PivotTableProjectsLastScanViewActions
    /// </summary>
    public class DAL_PivotTableProjectsLastScanViewActions : DAL_PivotTableActions
    {
        public DAL_PivotTableProjectsLastScanViewActions() : base()
        {
            // The keys match the column aliases of the statement built below, so each returned
            // column has a display label.
            displayNameTable.Add("BUName", "TEAM_NAME");
            displayNameTable.Add("ProjectName", "PROJECT_NAME");
            displayNameTable.Add("QueryName", "QUERY_NAME");
            displayNameTable.Add("Severity", "RESULT_SEVERITY");
            displayNameTable.Add("ScanDate", "SCAN_DATE");
            displayNameTable.Add("ScanTime", "SCAN_TIME");
            displayNameTable.Add("Quantity", "RESULT_QUANTITY");
        }
        
        protected override string GetSQLStatement() {
	
	    // The inner query counts path results per team, project, latest scan and query. The latest
	    // scan is the ResultCollection row carrying the project's greatest Date, so rows that tie
	    // on that Date are all counted. CONVERT style 114 gives hh:mi:ss:mmm, and the first 8
	    // characters keep hh:mi:ss, so 14:05:09:123 becomes 14:05:09.
	    return string.Format("SELECT TeamsHierarchy.Name  AS BUName,\r\n                    Projects.Name AS ProjectName,\r\n                    Query.Name AS QueryName,\r\n  \t                Query.Severity As Severity,\r\n                    ResultCollection.Date as ScanDate,\r\n                    SUBSTRING(CONVERT(CHAR(8),ResultCollection.Date,114),1,8) as ScanTime,\r\n                     PivotData.Quantity as Quantity\r\n                     FROM ( \r\n\t\t                        SELECT Projects.Owning_team AS BUID ,\r\n\t\t\t                    Projects.Id  AS ProjectID ,\r\n                                PathResults.Query_Id As QueryID,\r\n                                ResultCollection.Id  AS ResultCollectionID,\r\n                                COUNT(*) AS Quantity\r\n                                FROM Projects \r\n                                     INNER JOIN ResultCollection ON ResultCollection.ProjectId = Projects.Id AND ResultCollection.Date = (SELECT MAX(ResultCollection.Date) FROM ResultCollection WHERE ResultCollection.ProjectId = Projects.Id)\r\n                                     INNER JOIN PathResults On ResultCollection.Id = PathResults.Id \r\n                                WHERE Projects.is_deprecated = 0 {0}\r\n                                GROUP BY  Projects.Owning_team , Projects.Id  ,ResultCollection.Id , PathResults.Query_Id \r\n                          )  PivotData\r\n                    INNER JOIN  TeamsHierarchy ON TeamsHierarchy.TeamId = PivotData.BUID\r\n                    INNER JOIN  Projects ON Projects.Id = PivotData.ProjectID\r\n                    INNER JOIN  Query    ON Query.QueryID = PivotData.QueryID\r\n                    INNER JOIN  ResultCollection ON ResultCollection.Id = PivotData.ResultCollectionID", getProjectsTeamsList());

        }

        private string getProjectsTeamsList()
        {
            // With no teams object, or an empty team list, the filter is empty and every
            // non-deprecated project is included. Each team id is wrapped in single quotes, with
            // any quote inside doubled. For example, teams 3 and 8 give AND Projects.Owning_team
            // IN('3','8').
            if (teams != null)
            {
                if ((teams.Teams != null) && (teams.Teams.Length > 0))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("AND Projects.Owning_team IN(");
                    for (int i = 0; i < teams.Teams.Length; i++)
                    {
                        string teamId = ("" + teams.Teams[i].TeamId).Replace("'", "''");
                        sb.AppendFormat("'{0}'{1}", teamId, (i == teams.Teams.Length - 1) ? "" : ",");
                    }

                    sb.Append(")");
                    return sb.ToString();
                }
            }
            return string.Empty;
        }

    }
}
