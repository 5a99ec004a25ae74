/*
 * After an install, asks the user whether to attach a database and, on yes, replaces the data
 * files in the local SQL Express data folder with the MDF shipped with setup. OnAfterInstall
 * resolves that folder through AttachHelper and detaches the named database. It then copies any
 * existing MDF and LDF to timestamped backups, deletes them, copies in the setup MDF, attaches it
 * and writes a marker file next to the setup files. AttachHelper opens a new SMO connection to
 * .\SQLExpress on each call, and the static dbPath is set before any file step reads it.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.Windows.Forms;
using System.Collections.Specialized;
using Microsoft.SqlServer.Management.Smo;

namespace CxManagerActions
{
    [System.ComponentModel.RunInstaller(true)]
    
    public class AttachDB : Installer
    {
        /// <summary>
        /// Fallback data folder, kept when the server cannot report its own; ends with a separator
        /// so file names are appended directly.
        /// </summary>
        private static string dbPath = @"C:\Program Files\Microsoft SQL Server\MSSQL.1\MSSQL\Data\";

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        private System.ComponentModel.IContainer components = null;

        
        public AttachDB()
        {
            InitializeComponent();
        }

        protected override void OnAfterInstall(IDictionary savedState)
        {
            
            base.OnAfterInstall(savedState);
            // The "file" value is joined to file names with no separator added, so it must end
            // with one; "name" is used for both detach and attach.
            string setupfilePath = Context.Parameters["file"];
            string dbName = Context.Parameters["name"];
            DialogResult r = MessageBox.Show("Do you want to attach a database?",
                 "MSSQL Server Attach DB", MessageBoxButtons.YesNo);
            if (r == DialogResult.Yes)
            {


                try
                {
                    // GetDBPath already catches its own errors and returns the same default
                    // folder.
                    AttachDB.dbPath = AttachHelper.GetDBPath();
                }
                catch
                {
                    AttachDB.dbPath = @"C:\Program Files\Microsoft SQL Server\MSSQL.1\MSSQL\Data\";
                }


                try
                {
                    // Detach runs first so the server releases the data files before they are
                    // copied. A failed backup stops here, before the data files are deleted.
                    AttachHelper.Detach(dbName);
                    string mdfPath = AttachDB.dbPath + @"CxDataBase.MDF";
                    if (System.IO.File.Exists(mdfPath))
                        System.IO.File.Copy(mdfPath, AttachDB.dbPath + @"CxDataBase.MDF_" + DateTime.Now.Ticks+".bck");
                    string ldfPath = AttachDB.dbPath + @"CxDataBase_log.LDF";
                    if (System.IO.File.Exists(ldfPath))
                        System.IO.File.Copy(ldfPath, AttachDB.dbPath + @"CxDataBase_log.LDF_" + DateTime.Now.Ticks + ".bck");

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }
                try
                {

                    try
                    {
                        // Each delete has its own catch, so a failure only shows a message; if the
                        // MDF is still present, the copy below throws and the outer catch reports
                        // it before any attach.
                        if (System.IO.File.Exists(AttachDB.dbPath + @"CxDataBase.MDF"))
                        {
                            System.IO.File.Delete(AttachDB.dbPath + @"CxDataBase.MDF");
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                    try
                    {
                        if (System.IO.File.Exists(AttachDB.dbPath + @"CxDataBase_log.LDF"))
                        {
                            System.IO.File.Delete(AttachDB.dbPath + @"CxDataBase_log.LDF");
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                    // Copy without overwrite, which throws if the target file exists.
                    System.IO.File.Copy(setupfilePath + @"CxDataBase.MDF", AttachDB.dbPath + @"CxDataBase.MDF");
                    // Only the MDF path is handed to SQL Server.
                    AttachHelper.Attach(AttachDB.dbPath + @"CxDataBase.MDF", dbName);
                    try
                    {
                        // A marker failure is ignored so that a completed attach is not reported
                        // as an error.
                        CreateIndicatorFile(setupfilePath);
                    }
                    catch
                    {

                    }
                   
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }


            }
        }

        private void CreateIndicatorFile(string FilePath)
        {
            try
            {
                // Writes a one-line timestamp text to DbInfo.dll in the setup folder; any write
                // error is dropped.
                using (System.IO.StreamWriter writer = new System.IO.StreamWriter(FilePath + @"\DbInfo.dll"))
                {
                    writer.WriteLine("DB is created at " + DateTime.Now.ToString());
                    writer.Close();
                }
            }
            catch
            { 
            }
        }
    }
    public class AttachHelper
    {
        public static void Attach(string fileName, string dbName)
        {
            // Unlike Detach and GetDBPath, errors here reach the caller, whose catch shows them.
            Microsoft.SqlServer.Management.Smo.Server server = new Microsoft.SqlServer.Management.Smo.Server(@".\SQLExpress");
            StringCollection files = new StringCollection();
            files.Add(fileName);
            server.AttachDatabase(dbName, files);
        }

        public static void Detach(string dbName)
        {
            try
            {
                Microsoft.SqlServer.Management.Smo.Server server = new Microsoft.SqlServer.Management.Smo.Server(@".\SQLExpress");
                // Any failure, such as the database not existing on a first install, is swallowed
                // so the caller goes on to the file steps.
                server.DetachDatabase(dbName, false);
            }
            catch
            {
            }
        }

        public static string GetDBPath() 
        {
            try
            {
                Microsoft.SqlServer.Management.Smo.Server server = new Microsoft.SqlServer.Management.Smo.Server(@".\SQLExpress");
                // The folder of the master database's primary file, with a backslash added for
                // concatenation.
                return server.Databases["Master"].PrimaryFilePath + @"\";
            }
            catch
            {
                return @"C:\Program Files\Microsoft SQL Server\MSSQL.1\MSSQL\Data\";
            }
        }
    
    }
}
