/*
 * Runs a popup wizard that uploads an XML file and imports either queries or a preset, depending
 * on the "type" query-string value. On step 0 the upload is checked by cvUploadFileType. Moving to
 * step 1 stores the file bytes in session and asks m_DataGate which existing items the file would
 * overwrite. With no conflicts, the file is imported at once and the wizard jumps to step 2. With
 * conflicts, step 1 shows an override message, and moving on to step 2 imports the bytes still
 * held in CxSessionDataManager.Instance.QueriesImportedFile.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.Data.Extensions;
using Telerik.Web.UI;
using Telerik.Web.UI.GridExcelBuilder;
using PriroRia;

public partial class popImportQueries : CxPortalPage
{
    #region Properties

    /// <summary>
    /// Reads the "type" query-string value on every access. When it is missing or empty, the dialog
    /// runs as a QUERY import. Enum.Parse is case-sensitive here and throws on a name that is not
    /// in Import.
    /// </summary>
    private Import m_ImportType
    {
        get
        {
            if (!string.IsNullOrEmpty(Request.QueryString["type"]))
                return (Import)Enum.Parse(typeof(Import), Request.QueryString["type"]);
            else
                return Import.Query;
        }
    }
    #endregion

    #region Methods
    #region Page

    protected void Page_Load(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// The title is set only for Query and Preset; any other Import value leaves lblTitle
    /// unchanged.
    /// </summary>
    protected override void bindlabels()
    {
        if (m_ImportType == Import.Query)
            lblTitle.Text = GetTermFromResource("IMPORT_QUERIES");
        else if (m_ImportType == Import.Preset)
            lblTitle.Text = GetTermFromResource("IMPORT_PRESET");

        // FindControl takes a "$"-separated naming-container path into the wizard's navigation
        // templates; if nothing is found, the "as" cast yields null and the next line throws.
        RadButton btnCancel = importWizard.FindControl("StepNavigationTemplateContainerID$btnCancel") as RadButton;
        btnCancel.Text = btnCancel.ToolTip = GetTermFromResource("CANCEL");
        RadButton btnOk = importWizard.FindControl("FinishNavigationTemplateContainerID$btnOk") as RadButton;
        btnOk.Text = btnOk.ToolTip = GetTermFromResource("CLOSE");
        ltStep3Msg.Text = GetTermFromResource("IMPORT_SUCCESSFULLY_COMPLETED");
    }

    protected override void customInitPage()
    {
        // Routes wizard navigation, upload validation and button relabelling through this page's
        // handlers.
        importWizard.PreRender += new EventHandler(importWizard_PreRender);
        importWizard.NextButtonClick += new WizardNavigationEventHandler(importWizard_NextButtonClick);
        cvUploadFileType.ServerValidate += new ServerValidateEventHandler(cvUploadFileType_ServerValidate);

        if (m_ImportType == Import.Preset)
        {
            // Both import types restrict the upload control to ".xml", built by lower-casing the
            // enum name "XML".
            rdUpload.AllowedFileExtensions = new string[] { "." + (ExportFileTypes.XML).ToString().ToLower() };
        }

        else if (m_ImportType == Import.Query)
            rdUpload.AllowedFileExtensions = new string[] { "." + (ExportFileTypes.XML).ToString().ToLower() };

    }

    /// <summary>
    /// Fills the resource format string with "xml" for both known types and returns an empty string
    /// for any other type.
    /// </summary>
    protected string getAllowedExtensionsMsg()
    {
        if (m_ImportType == Import.Preset)
        {
            return string.Format(GetTermFromResource("ONLY_CX_FILES_ALLOWED"), (ExportFileTypes.XML).ToString().ToLower());
        }
        else if (m_ImportType == Import.Query)
        {
            return string.Format(GetTermFromResource("ONLY_CX_FILES_ALLOWED"), (ExportFileTypes.XML).ToString().ToLower());
        }
        return string.Empty;
    }

    /// <summary>
    /// Gives the bare extension without the leading dot, e.g. "xml", or an empty string for an
    /// unrecognised type.
    /// </summary>
    protected string getExtension()
    {
        if (m_ImportType == Import.Preset)
        {
            return (ExportFileTypes.XML).ToString().ToLower();
        }
        else if (m_ImportType == Import.Query)
            return (ExportFileTypes.XML).ToString().ToLower();
        return string.Empty;
    }

    private void importWizard_NextButtonClick(object sender, WizardNavigationEventArgs e)
    {
        // Cancelling when validation failed keeps the user on the upload step with the validator
        // message shown.
        e.Cancel = !Page.IsValid;
        if (Page.IsValid)
        {
            // Index 1 means leaving the upload step, so the import runs in check-first mode; index
            // 2 means the user has accepted the override message, so the import runs
            // unconditionally.
            if (e.NextStepIndex == 1)
            {
                if (m_ImportType == Import.Query)
                {
                    e.Cancel = !importQueries(true);
                }
                else if (m_ImportType == Import.Preset)
                {
                    e.Cancel = !importPreset(true);
                }
            }
            else if (e.NextStepIndex == 2)
            {
                if (m_ImportType == Import.Query)
                {
                    e.Cancel = !importQueries(false);
                }
                else if (m_ImportType == Import.Preset)
                {
                    e.Cancel = !importPreset(false);
                }

                if (e.Cancel)
                {
                    // A fresh Guid key lets each failed final import register its own client call
                    // to Cancel().
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), Guid.NewGuid().ToString(), "Cancel();\n", true);
                }
            }
        }
    }

    private bool importPreset(bool i_validate)
    {
        // Returns the bytes from the current postback on step 0, or the session copy on later
        // steps.
        byte[] fileContent = getUploadedFileData();
        CxWSBasicRepsonse repStatus = null;
        if (i_validate)
        {
            repStatus = m_DataGate.GetExistingPresetQueries(base.ApplicationSessionID, fileContent);
            if (repStatus.IsSuccesfull)
            {
                // A conflict is either an existing preset name or a non-empty list of queries that
                // would be overwritten; either one keeps the wizard on step 1 for confirmation.
                if ((repStatus as CxWSResponseExistsingTransportedPresetQueries).PresetNameExists || ((repStatus as CxWSResponseExistsingTransportedPresetQueries).Queries != null && (repStatus as CxWSResponseExistsingTransportedPresetQueries).Queries.Length > 0))
                {
                    if ((repStatus as CxWSResponseExistsingTransportedPresetQueries).PresetNameExists)
                    {
                        // A name clash replaces the step 1 message and takes precedence; the
                        // query-conflict branch below appends its text with += instead.
                        ltStep2Msg.Text = string.Format(GetTermFromResource("PRESET_EXISTS_OVERRIDE"), (repStatus as CxWSResponseExistsingTransportedPresetQueries).PresetName);
                    }
                    else if ((repStatus as CxWSResponseExistsingTransportedPresetQueries).Queries != null && (repStatus as CxWSResponseExistsingTransportedPresetQueries).Queries.Length > 0)
                    {
                        ltStep2Msg.Text += GetTermFromResource("OVERRIDE_QUERIES_MESSAGE");
                    }
                }
                else
                {
                    // With nothing to overwrite, the import happens immediately and the
                    // confirmation step is skipped by moving straight to step 2.
                    repStatus = m_DataGate.ImportPreset(base.ApplicationSessionID, fileContent);
                    CxSessionDataManager.Instance.QueriesImportedFile = null;
                    if (repStatus.IsSuccesfull)
                    {
                        // The preset cache is cleared only after a successful import, so cached
                        // presets reflect the import.
                        CxPortalCacheManager.Default.ClearPresetCache();
                        importWizard.MoveTo(importWizard.WizardSteps[2]);
                    }
                }
            }
        }
        else
        {
            repStatus = m_DataGate.ImportPreset(base.ApplicationSessionID, fileContent);
            if (repStatus.IsSuccesfull)
                CxPortalCacheManager.Default.ClearPresetCache();
            // The session copy is cleared after the import attempt whether it succeeded or not.
            CxSessionDataManager.Instance.QueriesImportedFile = null;
        }

        // repStatus is the last response received, either from the existence check or from the
        // import, so either kind of failure reaches the client error.
        if (!repStatus.IsSuccesfull)
            ShowClientError(repStatus.ErrorMessage, repStatus.ErrorMessage);
        return repStatus.IsSuccesfull;
    }

    private bool importQueries(bool i_validate)
    {
        byte[] fileContent = getUploadedFileData();
        CxWSBasicRepsonse repStatus = null;
        if (i_validate)
        {
            repStatus = m_DataGate.GetExistingQueries(base.ApplicationSessionID, fileContent);
            if (repStatus.IsSuccesfull)
            {
                // Any returned query means the import would overwrite existing queries, so the
                // user is asked to confirm before the file is imported.
                if ((repStatus as CxWSResponseTransportedQueries).Queries != null && (repStatus as CxWSResponseTransportedQueries).Queries.Length > 0)
                {
                    ltStep2Msg.Text = GetTermFromResource("OVERRIDE_QUERIES_MESSAGE");

                }
                else
                {
                    // No conflicts: import now, drop the session copy, and on success jump to the
                    // final step.
                    repStatus = m_DataGate.ImportQueries(base.ApplicationSessionID, fileContent);
                    CxSessionDataManager.Instance.QueriesImportedFile = null;

                    if (repStatus.IsSuccesfull)
                    {
                        importWizard.MoveTo(importWizard.WizardSteps[2]);
                    }
                }
            }
        }
        else
        {
            repStatus = m_DataGate.ImportQueries(base.ApplicationSessionID, fileContent);
            CxSessionDataManager.Instance.QueriesImportedFile = null;
        }

        if (!repStatus.IsSuccesfull)
            ShowClientError(repStatus.ErrorMessage, repStatus.ErrorMessage);

        return repStatus.IsSuccesfull;
    }

    private byte[] getUploadedFileData()
    {
        // The stream is read only on step 0, where the upload control holds the file; later
        // postbacks rely on the bytes saved here. Only the first uploaded file is used, and its
        // length is cast to int.
        if (importWizard.ActiveStepIndex == 0)
        {
            using (var reader = new System.IO.BinaryReader(rdUpload.UploadedFiles[0].InputStream))
            {
                CxSessionDataManager.Instance.QueriesImportedFile =    // we keep the file in session so in case ofvalidation error, the user won't need to chose the file once again
                    reader.ReadBytes((int)rdUpload.UploadedFiles[0].InputStream.Length);
            }
        }
        return CxSessionDataManager.Instance.QueriesImportedFile;
    }

    void cvUploadFileType_ServerValidate(object source, ServerValidateEventArgs args)
    {
        // An empty upload list fails validation with the required-field message instead of an
        // extension message.
        if (rdUpload.UploadedFiles.Count > 0)
        {
            string allowedFileExtension = string.Empty;
            if (m_ImportType == Import.Query)
            {
                allowedFileExtension = "." + (ExportFileTypes.XML).ToString().ToLower();
            }
            else if (m_ImportType == Import.Preset)
            {
                allowedFileExtension = "." + (ExportFileTypes.XML).ToString().ToLower();
            }

            // The comparison ignores case, so a file ending in ".XML" passes.
            if (!(rdUpload.UploadedFiles[0].GetExtension().Equals(allowedFileExtension, StringComparison.OrdinalIgnoreCase)))
            {
                args.IsValid = false;
                cvUploadFileType.IsValid = false;
                (source as BaseValidator).ErrorMessage = getAllowedExtensionsMsg();
            }
        }
        else
        {
            args.IsValid = false;
            (source as BaseValidator).ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        }
    }

    /// <summary>
    /// Step 0 labels the next button "Import" and step 1 labels it "Continue"; the finish step uses
    /// its own button, which bindlabels labels "Close".
    /// </summary>
    private void importWizard_PreRender(object sender, EventArgs e)
    {
        RadButton btnOk = importWizard.FindControl("StepNavigationTemplateContainerID$btnOk") as RadButton;
        if (importWizard.ActiveStep == importWizard.WizardSteps[0])
        {
            btnOk.Text = btnOk.ToolTip = GetTermFromResource("IMPORT");

        }
        else if (importWizard.ActiveStep == importWizard.WizardSteps[1])
        {
            btnOk.Text = btnOk.ToolTip = GetTermFromResource("CONTINUE");
        }
    }
    #endregion
    #endregion
}
