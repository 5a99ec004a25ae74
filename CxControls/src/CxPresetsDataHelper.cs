/*
 * Turns preset calls to the data gate into portal results. The preset list comes through the
 * shared cache manager and is copied into the inherited m_DataTable, whose columns buildDataTable
 * defines from ActionTableSchema. Details, name checks and changes go straight to m_DataGate with
 * the session's ApplicationSessionID.
 */
using System;
using System.Data;
using PriroRia;

/// <summary>
/// Preset list and changes; create, update and delete clear the shared preset cache so the next
/// GetAllPresets reads fresh data.
/// </summary>
public class CxPresetsDataHelper : CxBaseDataHelper
{
    #region ctor

    public CxPresetsDataHelper() : base()
    {
    }
    #endregion

    #region Public Methods

    /// <summary>
    /// The cache is cleared even when creation fails. id stays -1 unless the response reports
    /// success, so callers should check the return value before using id.
    /// </summary>
    public bool CreateNewPreset(CxPresetDetails preset, out Int64 id)
    {
        id = -1;
        CxWSResponsePresetDetails data  = m_DataGate.CreateNewPreset(ApplicationSessionID, preset);
        CxPortalCacheManager.Default.ClearPresetCache();

        if (data.IsSuccesfull)
        {
            id = data.preset.id;
        }

        return data.IsSuccesfull;
    }

    public bool DeletePreset(Int64 id)
    {
        CxWSBasicRepsonse preset  = m_DataGate.DeletePreset(ApplicationSessionID, id);
        CxPortalCacheManager.Default.ClearPresetCache();

        return preset.IsSuccesfull;
    }

    /// <summary>
    /// Rows are cleared first, so repeated calls on one helper rebuild the list instead of adding
    /// to it. A failed or empty response leaves an empty table.
    /// </summary>
    public System.Data.DataTable GetAllPresets()
    {
        CxWSResponsePresetList data = CxPortalCacheManager.Default.GetPresetList();
        m_DataTable.Rows.Clear();

        if ((data.IsSuccesfull) && (data.PresetList != null) && (data.PresetList.Length > 0))
        {
            foreach (Preset preset in data.PresetList)
            {
                DataRow dr   = m_DataTable.NewRow();
                // These literal keys equal the ActionTableSchema constants that buildDataTable
                // used to create the columns. Changing one without the other makes the DataRow
                // indexer throw.
                dr["Name"]   = preset.PresetName;
                dr["Id"]     = preset.ID;
                dr["Owner"]  = preset.owningUser;

                // check for permission
                dr["IsUserAllowToDelete"] = preset.isUserAllowToDelete;
                dr["IsUserAllowToUpdate"] = preset.isUserAllowToUpdate;
                
                // sort by preset name
                m_DataTable.DefaultView.Sort = "Name";

                m_DataTable.Rows.Add(dr);
            }
        }

        return m_DataTable;
    }

    public CxPresetDetails GetPresetDetails(Int64 id)
    {
        CxWSResponsePresetDetails data = m_DataGate.GetPresetDetails(ApplicationSessionID, id);

        return data.preset;
    }

    public CxWSBasicRepsonse IsValidPresetName(string presetName)
    {
        return m_DataGate.IsValidPresetName(ApplicationSessionID, presetName);
    }

    public bool UpdatePreset(CxPresetDetails preset)
    {
        CxWSResponsePresetDetails data = m_DataGate.UpdatePreset(ApplicationSessionID, preset);
        CxPortalCacheManager.Default.ClearPresetCache();

        return data.IsSuccesfull;
    }

    #endregion

    #region Overidden Methods

    /// <summary>
    /// Defines the columns GetAllPresets fills. Id is Int64 and the two permission flags are bool,
    /// so assigned values must convert to those types.
    /// </summary>
    protected override void buildDataTable()
    {
        DataColumn dc;
        dc = new DataColumn(ActionTableSchema.NameColumn, typeof(string));
        m_DataTable.Columns.Add(dc);

        dc = new DataColumn(ActionTableSchema.IdColumn, typeof(Int64));
        m_DataTable.Columns.Add(dc);
        
        dc = new DataColumn(ActionTableSchema.OwnerColumn, typeof(string));
        m_DataTable.Columns.Add(dc);

        dc = new DataColumn(ActionTableSchema.IsUserAllowToDelete, typeof(bool));
        m_DataTable.Columns.Add(dc);

        dc = new DataColumn(ActionTableSchema.IsUserAllowToUpdate, typeof(bool));
        m_DataTable.Columns.Add(dc);
    }

    #endregion

    #region Nested types and definitions

    /// <summary>
    /// Column names shared by buildDataTable and the row keys in GetAllPresets.
    /// </summary>
    public static class ActionTableSchema
    {
        public const string NameColumn                 = "Name";
        public const string IdColumn                   = "Id";
        public const string OwnerColumn                = "Owner";
        public const string IsUserAllowToDelete        = "IsUserAllowToDelete";
        public const string IsUserAllowToUpdate        = "IsUserAllowToUpdate";
    }

    #endregion
}
