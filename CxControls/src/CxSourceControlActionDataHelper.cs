/*
 * Maps predefined source-control commands between the data gate and a four-column DataTable for
 * the UI. GetAllActions refills the shared table from the server and adds a localized type label
 * to each row. SaveAllActions reads the same columns back into command objects and sends the whole
 * list in one call. The columns come from buildDataTable, so rows written and read here must use
 * the ActionTableSchema names.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System.Data;
using PriroRia;

public class CxSourceControlActionDataHelper : CxBaseDataHelper
{
    /// <summary>
    /// Column names shared by buildDataTable, GetAllActions and SaveAllActions; TypeName holds
    /// display text only and is not read back when saving.
    /// </summary>
    public static class ActionTableSchema
    {
        public const string NameColumn = "Name";
        public const string CommandColumn = "Command";
        public const string TypeColumn = "Type";
        public const string TypeName = "TypeName";
    }

    public CxSourceControlActionDataHelper()
	{
	}

    public DataTable GetAllActions()
    {
        CxWSResponsePredefinedCommands response = m_DataGate.GetPredefinedCommands(this.ApplicationSessionID);
        // Rows are cleared first, so a failed or empty response returns an empty table rather than
        // rows left from an earlier call.
        m_DataTable.Rows.Clear();
        if(response.IsSuccesfull && response.commands != null &&
            response.commands.Length > 0)
        {
            foreach(CxPredefinedCommand command in response.commands)
            {
                DataRow newRow = m_DataTable.NewRow();
                newRow[ActionTableSchema.NameColumn] = command.Name;
                newRow[ActionTableSchema.CommandColumn] = command.Command;
                newRow[ActionTableSchema.TypeColumn] = command.CommandType;
                // Only the before-scan and after-scan types get a label; any other type leaves the
                // TypeName cell as DBNull.
                switch(command.CommandType)
                {
                    case CxPredefinedCommandType.SourceControlAfterScan:
                        {
                            newRow[ActionTableSchema.TypeName] = CxPortalResourceManager.Instance.GetTermFromResource(
                                "POST_SCAN_ACTION");
                            break;
                        }
                    case CxPredefinedCommandType.SourceControlBeforeScan:
                        {
                            newRow[ActionTableSchema.TypeName] = CxPortalResourceManager.Instance.GetTermFromResource(
                                "PRE_SCAN_ACTION");
                            break;
                        }
                }                    
                m_DataTable.Rows.Add(newRow);
                // Sorts only the default view by name; the rows in the table itself stay in the
                // order the server returned them.
                m_DataTable.DefaultView.Sort = ActionTableSchema.NameColumn;
            }
        }

        return m_DataTable;
    }

    public bool SaveAllActions(DataTable commands)
    {
        List<CxPredefinedCommand> predifeinedCmds = new List<CxPredefinedCommand>();
        foreach(DataRow row in commands.Rows)
        {
            // The Type cell holds a CxPredefinedCommandType, which is converted through Int64 and
            // cast back to the enum; an empty Type cell would make Convert throw.
            predifeinedCmds.Add(new CxPredefinedCommand()
            {
                CommandType = (CxPredefinedCommandType)Convert.ToInt64(row[ActionTableSchema.TypeColumn]),
                Name = row[ActionTableSchema.NameColumn].ToString(),
                Command = row[ActionTableSchema.CommandColumn].ToString()
            });
        }

        // All rows are sent together in one call, and the result only reports whether the server
        // accepted them.
        CxWSBasicRepsonse response = m_DataGate.SavePredefinedCommands(this.ApplicationSessionID,
         predifeinedCmds.ToArray());

        if(response.IsSuccesfull)
        {
            return true;
        }

        return false;
    }

    public string[] GetExecutableList()
    {
        CxWSResponseNameList response = m_DataGate.GetExecutableList(
            this.ApplicationSessionID);

        if(response.IsSuccesfull)
        {
            return response.NameList;
        }

        // On failure the caller gets an empty array instead of an error.
        return new string[]{};
    }

    protected override void buildDataTable()
    {
        DataColumn dataCol = new DataColumn(ActionTableSchema.NameColumn, typeof(string));
        m_DataTable.Columns.Add(dataCol);
        dataCol = new DataColumn(ActionTableSchema.CommandColumn, typeof(string));
        m_DataTable.Columns.Add(dataCol);
        // Type is typed as the enum itself, which is why SaveAllActions can convert it back
        // through Int64.
        dataCol = new DataColumn(ActionTableSchema.TypeColumn, typeof(CxPredefinedCommandType));
        m_DataTable.Columns.Add(dataCol);
        dataCol = new DataColumn(ActionTableSchema.TypeName, typeof(string));
        m_DataTable.Columns.Add(dataCol);
    }
}
