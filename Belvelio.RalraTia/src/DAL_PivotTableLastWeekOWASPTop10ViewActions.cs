/*
 * Supplies the base pivot-table reader with a query that counts, per team, project, scan and
 * query, the results found by scans from the last seven days, limited to queries listed under one
 * preset. The constructor fills the inherited display-name table keyed by the query's column
 * aliases, and GetSQLStatement splices a team filter built from the inherited teams property into
 * the inner WHERE clause. The query text is rebuilt on every call, so teams must be set before
 * GetDataFromView runs for the filter to apply.
 */
using System;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Data.SqlClient;

using Belvelio.DataTypes;
using Belvelio.SolviNix;
namespace Belvelio.RalraTia
{
    /// <summary>
    /// DAL_PivotTableLastWeekOWASPTop10ViewActions
    /// </summary>
    public class DAL_PivotTableLastWeekOWASPTop10ViewActions : DAL_PivotTableActions
    {
        /// <summary>
        /// Create an instance of DAL_PivotTableLastWeekOWASPTop10ViewActions
        /// </summary>
        public DAL_PivotTableLastWeekOWASPTop10ViewActions()
        {
            // Keys must match the SELECT aliases exactly, since the base reader looks up each
            // result column name here and falls back to the raw name when it is absent; Add throws
            // on a repeated key.
            displayNameTable.Add("BUName", "TEAM_NAME");
            displayNameTable.Add("ProjectName", "PROJECT_NAME");
            displayNameTable.Add("QueryName", "QUERY_NAME");
            displayNameTable.Add("Severity", "RESULT_SEVERITY");
            displayNameTable.Add("ScanDate", "SCAN_DATE");
            displayNameTable.Add("ScanTime", "SCAN_TIME");
            displayNameTable.Add("Quantity", "RESULT_QUANTITY");
            displayNameTable.Add("OWASPTOP10", "OWASPTOP10");
        }

        /// <summary>
        /// The inner query groups PathResults rows by team, project, scan and query and counts them
        /// as Quantity; the outer query joins back for names, severity and scan date, and
        /// OWASPTOP10 is the same literal text on every row.
        /// </summary>
        protected override string GetSQLStatement()
        {
            // ScanTime keeps the first eight characters of style 114 (hh:mi:ss:mmm), giving
            // hh:mi:ss, and getdate() - 7 is seven days before the server's current time.
            return string.Format("SELECT TeamsHierarchy.Name  AS BUName,\r\n                    Projects.Name AS ProjectName,\r\n                    Query.Name AS QueryName,\r\n  \t                Query.Severity As Severity,\r\n                    ResultCollection.Date as ScanDate,\r\n                    SUBSTRING(CONVERT(CHAR(8),ResultCollection.Date,114),1,8) as ScanTime,\r\n                     PivotData.Quantity as Quantity,\r\n                     'OWASP TOP 10' AS OWASPTOP10\r\n                     FROM ( \r\n\t\t                        SELECT Projects.Owning_team AS BUID ,\r\n\t\t\t                    Projects.Id  AS ProjectID ,\r\n                                PathResults.Query_Id As QueryID,\r\n                                ResultCollection.Id  AS ResultCollectionID,\r\n                                COUNT(*) AS Quantity\r\n                                FROM Projects \r\n                                     INNER JOIN ResultCollection ON ResultCollection.ProjectId = Projects.Id AND ResultCollection.Date >= getdate() - 7\r\n                                     INNER JOIN PathResults On ResultCollection.Id = PathResults.Id AND PathResults.Query_Id IN (SELECT  QueryId FROM  Preset_Details  WHERE PresetId = 4 and is_deprecated = 0)\r\n                               WHERE Projects.is_deprecated = 0 {0}\r\n                                GROUP BY  Projects.Owning_team , Projects.Id  ,ResultCollection.Id , PathResults.Query_Id \r\n                          )  PivotData\r\n                    INNER JOIN  TeamsHierarchy ON TeamsHierarchy.TeamId = PivotData.BUID\r\n                    INNER JOIN  Projects ON Projects.Id = PivotData.ProjectID\r\n                    INNER JOIN  Query    ON Query.QueryID = PivotData.QueryID\r\n                    INNER JOIN  ResultCollection ON ResultCollection.Id = PivotData.ResultCollectionID", getProjectsTeamsList());
        }
        /// <summary>
        /// returns part of the WHERE stmt in the SELECT statement of the data retrieving
        /// </summary>
        /// <returns></returns>
        private string getProjectsTeamsList()
        {
            // A null teams object, a null Teams array or an empty array all yield an empty filter,
            // so the query then covers every team.
            if (teams != null && teams.Teams != null && teams.Teams.Length > 0)
            {
                StringBuilder workstr = new StringBuilder();
                workstr.Append("AND Projects.Owning_team IN(");
                for (int i = 0; i < teams.Teams.Length; i++)
                {
                    // Each TeamId is formatted as text with single quotes doubled and wrapped in
                    // quotes, with a comma after all but the last; TeamIds 5 and 12 give "AND
                    // Projects.Owning_team IN('5','12')".
                    workstr.AppendFormat(
                        "'{0}'{1}",
                        string.Format("{0}", teams.Teams[i].TeamId).Replace("'", "''"),
                        i == teams.Teams.Length - 1 ? "" : ",");
                }
                workstr.Append(")");
                return workstr.ToString();
            }
            return string.Empty;
        }
    }
}
