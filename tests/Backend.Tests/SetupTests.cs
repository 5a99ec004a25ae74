using System;
using System.Linq;
using PriroRia;
using Xunit;

[Collection("backend")]
public class SetupTests
{
    readonly BackendFixture m_Backend;
    public SetupTests(BackendFixture backend) { m_Backend = backend; }

    [Fact]
    public void EngineServers_AreAddedEditedAndDeleted()
    {
        TestPage page = m_Backend.AsAdmin();
        string name = "E" + Guid.NewGuid().ToString("N");
        CxWSResponseEngineServerId created = page.Gate.CreateEngineServer(page.Sid, new CxEngineServer { serverName = name, uri = "http://127.0.0.1:8/engine", maxScans = 2 });
        Assert.True(created.IsSuccesfull, created.ErrorMessage);
        Assert.False(page.Gate.CreateEngineServer(page.Sid, new CxEngineServer { serverName = name, uri = "http://127.0.0.1:9/engine" }).IsSuccesfull);
        Assert.False(page.Gate.CreateEngineServer(page.Sid, new CxEngineServer { serverName = "x" + name, uri = "" }).IsSuccesfull);

        Assert.True(page.Gate.UpdateEngineServer(page.Sid, new CxEngineServer { id = created.id, serverName = name, uri = "http://127.0.0.1:9/engine", maxScans = 4 }).IsSuccesfull);
        CxEngineServer read = page.Gate.GetEngineServers(page.Sid).list.Single(e => e.id == created.id);
        Assert.Equal(4, read.maxScans);
        Assert.True(page.Gate.DeleteEngineServer(page.Sid, created.id).IsSuccesfull);
        Assert.DoesNotContain(page.Gate.GetEngineServers(page.Sid).list ?? new CxEngineServer[0], e => e.id == created.id);
    }

    [Fact]
    public void SystemSettingsAndPredefinedCommands_AreSaved()
    {
        TestPage page = m_Backend.AsAdmin();
        SystemSettings settings = page.Gate.GetSystemSettings(page.Sid).SysSettings;
        settings.MaxScans = 3;
        settings.SMTPHost = "mail.example.com";
        Assert.True(page.Gate.SetSystemSettings(page.Sid, settings).IsSuccesfull);
        SystemSettings read = page.Gate.GetSystemSettings(page.Sid).SysSettings;
        Assert.Equal(3, read.MaxScans);
        Assert.Equal("mail.example.com", read.SMTPHost);

        Assert.True(page.Gate.SavePredefinedCommands(page.Sid, new[]
        {
            new CxPredefinedCommand { Name = "pull", Command = "git pull", CommandType = CxPredefinedCommandType.SourceControlBeforeScan },
            new CxPredefinedCommand { Name = "mail", Command = "notify", CommandType = CxPredefinedCommandType.SourceControlAfterScan }
        }).IsSuccesfull);
        Assert.Equal(new[] { "pull" }, page.Gate.GetSourceControlActionList(page.Sid, null).ActionList.Select(a => a.ActionName));
        Assert.Equal(new[] { "mail" }, page.Gate.GetPostScanActionList(page.Sid, null).ActionList.Select(a => a.ActionName));
    }

    [Fact]
    public void Presets_AreCreatedEditedExportedAndDeleted()
    {
        TestPage page = m_Backend.AsAdmin();
        string name = "P" + Guid.NewGuid().ToString("N");
        CxWSResponsePresetDetails created = page.Gate.CreateNewPreset(page.Sid, new CxPresetDetails { name = name, queryIds = new long[] { 11, 12 } });
        Assert.True(created.IsSuccesfull, created.ErrorMessage);
        Assert.False(page.Gate.CreateNewPreset(page.Sid, new CxPresetDetails { name = name }).IsSuccesfull);
        Assert.Contains(page.Gate.GetPresetList(page.Sid).PresetList, p => p.PresetName == name);

        created.preset.queryIds = new long[] { 12 };
        Assert.True(page.Gate.UpdatePreset(page.Sid, created.preset).IsSuccesfull);
        Assert.Equal(new long[] { 12 }, page.Gate.GetPresetDetails(page.Sid, created.preset.id).preset.queryIds);

        byte[] file = page.Gate.ExportPreset(page.Sid, created.preset.id).Preset;
        CxWSResponseExistsingTransportedPresetQueries existing = (CxWSResponseExistsingTransportedPresetQueries)page.Gate.GetExistingPresetQueries(page.Sid, file);
        Assert.True(existing.PresetNameExists);

        Assert.True(page.Gate.DeletePreset(page.Sid, created.preset.id).IsSuccesfull);
        Assert.False(page.Gate.GetPresetDetails(page.Sid, created.preset.id).IsSuccesfull);
    }
}
