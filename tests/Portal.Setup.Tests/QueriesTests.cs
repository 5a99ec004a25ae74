/*
 * Exercises the queries explorer, the CWE pages and the import dialog, using the browser and
 * helpers that SetupPageTests provides. OpenCorporateGroup expands the tree three levels. Export
 * checks Hardcoded_Password there and posts the export, and the import tests alter and upload its
 * XML. Upload always loads popImportQueries first and then posts the file as the wizard's upload
 * field.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Queries explorer, query descriptions and query import (QueriesExplorer, Cwe, popImportQueries).</summary>
[Collection("site")]
public class QueriesTests : SetupPageTests
{
    public QueriesTests(PortalSite site) : base(site) { }

    /// <summary>The explorer's tree opened down to the corporate group's queries (Cx packages cannot be checked).</summary>
    string OpenCorporateGroup()
    {
        string html = FromMenu("QueriesExplorer.aspx");
        Assert.Contains(">CSharp</a>", html);
        // Each expand postback goes to the page the previous one returned, opening nodes 0, 0_0
        // and 0_0_0 in turn.
        foreach (string node in new[] { "0", "0_0", "0_0_0" })
            html = Post("QueriesExplorer.aspx", "__EVENTTARGET", "ctl00$cpmain$queriesTree", "__EVENTARGUMENT", "expand:" + node);
        return html;
    }

    string Export()
    {
        string html = OpenCorporateGroup();
        // The checkbox value is the node's tree index, found just before the query's link text,
        // and it is empty if the query is not shown.
        string node = Regex.Match(html, "value=\"([0-9_]+)\" /> <img[^>]*> <a class=\"rtIn\"[^>]*>Hardcoded_Password<").Groups[1].Value;
        return Post("QueriesExplorer.aspx", "ctl00$cpmain$queriesTree", node, "ctl00$cpmain$btnExport", "Export queries");
    }

    [Fact]
    public void Explorer_ShowsSourceAndExportsCheckedQueries()
    {
        string xml = Export();
        Assert.StartsWith("<?xml", xml);
        Assert.Contains("<Name>Hardcoded_Password</Name>", xml);
        Assert.Contains("<Source>result = All.FindPasswords();</Source>", xml);
        // Query 200 is the exported Hardcoded_Password, and the page method returns its source.
        Assert.Equal("{\"d\":\"result = All.FindPasswords();\"}", m_Browser.PostJson("QueriesExplorer.aspx/GetQuerySource", "{\"i_QueryID\":200}"));
    }

    [Fact]
    public void QueryDescription_ShowsTheCweText_OrSaysThereIsNone()
    {
        Assert.Contains("<h2>SQL Injection</h2><a href=\"javascript:parent.$telerik.$(self).scrollTop(0);void(0)\">top</a>", m_Browser.Get("Cwe.aspx?cweid=89&qe=1"));
        Assert.Contains("No CWE description found", m_Browser.Get("Cwe.aspx?cweid=none"));
    }

    string Upload(string name, string content, string type = "Query")
    {
        m_Browser.Get("popImportQueries.aspx?type=" + type);
        return m_Browser.PostFile("popImportQueries.aspx?type=" + type, new Dictionary<string, string> { { "importWizard$StepNavigationTemplateContainerID$btnOk", "Import" } },
            "importWizard$rdUpload", name, content);
    }

    [Fact]
    public void Import_AddsNewQueries_AndAsksBeforeOverwriting()
    {
        string exported = Export();
        // A new query: imported at once.
        string html = Upload("new.xml", exported.Replace("<QueryId>200</QueryId>", "<QueryId>201</QueryId>").Replace("Hardcoded_Password", "Weak_Hash"));
        Assert.Contains("The import completed successfully", html);
        Assert.Contains(">Weak_Hash</a>", OpenCorporateGroup());
        // Queries the library has: the wizard asks, then overwrites.
        html = Upload("same.xml", exported.Replace("FindPasswords", "FindSecrets"));
        Assert.Contains("Some of these queries already exist. Continue to overwrite them?", html);
        html = Post("popImportQueries.aspx?type=Query", "importWizard$StepNavigationTemplateContainerID$btnOk", "Continue");
        Assert.Contains("The import completed successfully", html);
        Assert.Equal("{\"d\":\"result = All.FindSecrets();\"}", m_Browser.PostJson("QueriesExplorer.aspx/GetQuerySource", "{\"i_QueryID\":200}"));
    }

    [Fact]
    public void PresetExport_ImportsAsAnotherPreset_AndAsksBeforeReplacingOne()
    {
        m_Browser.Get("popCreatePreset.aspx");
        // The create dialog hands the new preset's id back in its returnId script.
        string id = Regex.Match(Post("popCreatePreset.aspx", "txtName", "Baseline", "btnCreateSourceAction", "Create"), @"returnId = (\d+) ;").Groups[1].Value;
        m_Browser.Get("Presets.aspx");
        // Left-toolbar command 1 on the preset grid returns the selected preset as XML.
        string xml = Post("Presets.aspx", "ctl00$cpmain$hdnSelectedPresetID", id, "__EVENTTARGET", "ctl00$cpmain$PresetGrid$cmd$_GridToolbarLeft", "__EVENTARGUMENT", "1");
        Assert.Contains("<PresetName xmlns=\"http://Belvelio.com/\">Baseline</PresetName>", xml);
        string renamed = xml.Replace(">Baseline<", ">Baseline 2<");
        Assert.Contains("The import completed successfully", Upload("baseline.xml", renamed, "Preset"));
        Eventually("Presets.aspx", ">Baseline 2</a></td>");
        // Importing the same renamed file a second time meets the existing Baseline 2 and asks
        // before replacing it.
        Assert.Contains("A preset named Baseline 2 already exists. Continue to replace it?", Upload("baseline.xml", renamed, "Preset"));
    }

    [Fact]
    public void Import_RefusesAFileThatIsNoQueriesExport()
    {
        string html = Upload("notes.xml", "<notes>nothing</notes>");
        Assert.Contains("openInfo('Not a queries file', null)", html);
        Assert.Contains("name=\"importWizard$rdUpload\"", html);
        // A .txt name fails the file-type validator, while the XML file above gets as far as the
        // content check.
        Assert.Contains("<span id=\"importWizard_cvUploadFileType\" style=\"color:Red;\">Required field</span>", Upload("notes.txt", "text"));
        Assert.Contains("openInfo('Not a preset file', null)", Upload("notes.xml", "<notes>nothing</notes>", "Preset"));
    }
}
