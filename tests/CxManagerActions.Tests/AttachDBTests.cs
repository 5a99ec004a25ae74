/*
 * Tests the AttachDB installer action and AttachHelper on a machine without SQL Server. The
 * constructor makes a temp working folder holding a relative copy of SQL Server's default data
 * path, so the C:\ path the action copies to resolves inside it. Dispose restores the previous
 * working folder. Action feeds OnAfterInstall the file and name parameters. Answer clicks through
 * the modal dialogs that appear and returns how many it saw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration.Install;
using System.IO;
using System.Windows.Forms;
using CxManagerActions;
using Xunit;

// OnAfterInstall asks through a MessageBox: run with a display (xvfb-run, or CI's DISPLAY).
public class AttachDBTests : IDisposable
{
    const string DefaultData = @"C:\Program Files\Microsoft SQL Server\MSSQL.1\MSSQL\Data\";
    readonly string temp = Path.Combine(Path.GetTempPath(), "AttachDB-" + Guid.NewGuid().ToString("N"));
    readonly string cwd = Directory.GetCurrentDirectory();

    class Action : AttachDB
    {
        /// <summary>
        /// OnAfterInstall is protected, so this subclass sets the context parameters and calls it
        /// directly.
        /// </summary>
        public void Run(string file)
        {
            Context = new InstallContext();
            Context.Parameters["file"] = file;
            Context.Parameters["name"] = "CxDB";
            OnAfterInstall(new Hashtable());
        }
    }

    public AttachDBTests()
    {
        // The default data folder is a C:\ path; it resolves inside this working folder.
        Directory.CreateDirectory(temp);
        Directory.SetCurrentDirectory(temp);
        Directory.CreateDirectory(Path.Combine(temp, "C:/Program Files/Microsoft SQL Server/MSSQL.1/MSSQL/Data"));
    }

    public void Dispose()
    {
        Directory.SetCurrentDirectory(cwd);
        Directory.Delete(temp, true);
    }

    // Plays the person at the screen: answers each message box the action shows.
    static int Answer(DialogResult answer, System.Action run)
    {
        // Remembers the forms already answered, so a dialog that is still closing is not counted
        // twice.
        var seen = new HashSet<Form>();
        using (var timer = new Timer { Interval = 50 })
        {
            // The WinForms timer fires from the message loop the modal box pumps, so this handler
            // runs while run() is still blocked.
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                    if (form.Modal && seen.Add(form)) { form.DialogResult = answer; break; }
            };
            timer.Start();
            run();
        }
        return seen.Count;
    }

    string Setup()
    {
        // The trailing slash lets callers append file names to the folder directly.
        string setup = Path.Combine(temp, "setup") + "/";
        Directory.CreateDirectory(setup);
        File.WriteAllText(setup + "CxDataBase.MDF", "mdf");
        return setup;
    }

    [Fact]
    public void AnsweringNoAttachesNothing()
    {
        string setup = Setup();
        // A No answer ends after a single question: the MDF is not copied and no DbInfo.dll is
        // written.
        Assert.Equal(1, Answer(DialogResult.No, () => new Action().Run(setup)));
        Assert.False(File.Exists(Path.Combine(temp, DefaultData + "CxDataBase.MDF")));
        Assert.False(File.Exists(setup + @"\DbInfo.dll"));
    }

    [Fact]
    public void AnsweringYesCopiesTheDatabaseAndReportsTheFailedAttach()
    {
        string setup = Setup();
        // A Yes answer copies the MDF to the data folder and then shows a second box, which the
        // test ties to the failed attach.
        Assert.Equal(2, Answer(DialogResult.Yes, () => new Action().Run(setup)));
        Assert.Equal("mdf", File.ReadAllText(Path.Combine(temp, DefaultData + "CxDataBase.MDF")));
        Assert.False(File.Exists(setup + @"\DbInfo.dll"));
    }

    [Fact]
    public void GetDBPathFallsBackToTheDefaultDataFolderWithoutSqlServer()
    {
        // With no SQL Server found, the default MSSQL.1 data path is expected.
        Assert.Equal(DefaultData, AttachHelper.GetDBPath());
    }

    [Fact]
    public void AttachFailsWithoutSqlServerWhileDetachSwallowsIt()
    {
        // Detach must complete without a server, while Attach must throw.
        AttachHelper.Detach("CxDB");
        Assert.ThrowsAny<Exception>(() => AttachHelper.Attach(Setup() + "CxDataBase.MDF", "CxDB"));
    }
}
