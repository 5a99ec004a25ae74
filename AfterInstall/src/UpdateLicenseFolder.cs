/*
 * Runs as an installer custom action after setup finishes, using the target directory passed in
 * the install context. It creates a Licenses folder beside the application folder, launches two
 * helper executables, and then, unless moveConfig is "false", moves or removes two XML
 * configuration files in a Configuration folder created the same way. Before the report
 * configuration file is moved, its font names are checked against the installed fonts and replaced
 * where missing. Nearly every step swallows its exceptions, so a failed step leaves the install in
 * place and the later steps still run.
 */
using System;
using System.Collections;
using System.Linq;
using System.Xml;
using System.Diagnostics;
using System.ComponentModel;
using System.Configuration.Install;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Drawing.Text;
namespace AfterInstall
{
    /// <summary>
    /// RunInstaller(true) lets installer tooling find this class and invoke its overrides during
    /// setup.
    /// </summary>
    [RunInstaller(true)]
	public class UpdateLicenseFolder : System.Configuration.Install.Installer
	{
		#region Component Designer generated code
	
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
		}
		#endregion


		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Holds the container created in InitializeComponent; Dispose releases it only when
		/// disposing is true.
		/// </summary>
		private IContainer components = null;
		public UpdateLicenseFolder()
		{
			InitializeComponent();
		}
    //if setup doesn't contains Licenses directory it will be created
    private string CreateLicenseDirIfNeeded(String path)
    {
      // With path "C:\A\B\App\" this gives "C:\A\B\App", then "C:\A\B", so the folder is
      // "C:\A\B\Licenses". A path with no backslash makes LastIndexOf return -1 and Remove throw,
      // and this call in OnAfterInstall is not inside a try.
      string level1 = path.Remove(path.LastIndexOf(@"\"));
      string level2 = level1.Substring(0, level1.LastIndexOf(@"\"));
      string licDir = level2 + @"\Licenses";
      if (!Directory.Exists(licDir))
      {
        Directory.CreateDirectory(licDir);
      }
      return licDir;
    }

    // delete ExtensionsConfig from install location and move it to configuration location if needed
    private void MoveConfigurationsFileIfNeeded(string AppDir, string ConfigDir)
    {
     
      try
      {
          // The application copy is moved only when none exists in the configuration folder, so an
          // existing configuration file is kept and the application copy is deleted instead.
          if (File.Exists(AppDir + @"\ExtensionsConfig.xml" )
            && !File.Exists(ConfigDir + @"\ExtensionsConfig.xml" ))
          {
            File.Move(AppDir + @"\ExtensionsConfig.xml" , ConfigDir + @"\ExtensionsConfig.xml" );
          }
          else if (File.Exists(AppDir + @"\ExtensionsConfig.xml" )
              && File.Exists(ConfigDir + @"\ExtensionsConfig.xml" ))
          {
              File.Delete(AppDir + @"\ExtensionsConfig.xml" );
          }
      }
      catch (Exception)
      {
      }
    }

    //if setup doesn't contains Configurations directory it will be created
    private string CreateConfigurationsDirIfNeeded(String path)
    {
      // Same trimming as CreateLicenseDirIfNeeded: "C:\A\B\App\" becomes "C:\A\B\Configuration".
      string level1 = path.Remove(path.LastIndexOf(@"\"));
      string level2 = level1.Substring(0, level1.LastIndexOf(@"\"));
      string configDir = level2 + @"\Configuration";
      if (!Directory.Exists(configDir))
      {
        Directory.CreateDirectory(configDir);
      }
      return configDir;
    }

		protected override void OnAfterInstall (System.Collections.IDictionary savedState)
		{

     
			// The base call comes first so the standard AfterInstall event is raised before the
			// custom steps.
			base.OnAfterInstall (savedState);
      
            string targetDirectory = Context.Parameters["targetDir"];
            string licenseDir = CreateLicenseDirIfNeeded(Context.Parameters["targetDir"]);

			// A missing parameter gives null, which differs from "false", so configuration files
			// are then moved.
			string moveConfig = Context.Parameters["moveConfig"];

			try
			{
			    Process p = new Process();
				p.StartInfo = new ProcessStartInfo(targetDirectory + "\\WriteSettingsToRegistry.Exe", "\"" + licenseDir );
				p.StartInfo.CreateNoWindow = true;
				p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
				// The started process is not waited on, so it can still be running while the later
				// steps execute.
				p.Start();
				ExecuteCommand("\"" + targetDirectory + "HID.exe\"", "-q");
			}
			catch (Exception)
			{
			}


			// Both file moves rely on the configuration folder created on the next line already
			// existing.
			if (moveConfig != "false")
			{
				try
				{
					String ConfigDir = CreateConfigurationsDirIfNeeded(targetDirectory);
					MoveConfigurationsFileIfNeeded(targetDirectory, ConfigDir);
                    MoveReportConfigurationFileIfNeeded(targetDirectory, ConfigDir);	
				}
				catch
				{
				}
			}
		}

        // delete ReportConfig from install location and move it to configuration location if needed
        private void MoveReportConfigurationFileIfNeeded(string AppDir, string ConfigDir)
        {
            string configFileName = "ReportConfig.xml" ;

            try
            {
                if (File.Exists(Path.Combine(AppDir, configFileName))
                    && !File.Exists(Path.Combine(ConfigDir, configFileName)))
                {

                    // Fonts are adjusted while the file is still in the application folder so the
                    // moved copy carries the changes. If this step fails, its exception is
                    // swallowed and the file is moved unchanged.
                    setReportConfigDefaultFonts(Path.Combine(AppDir, configFileName));

                    File.Move(Path.Combine(AppDir, configFileName), Path.Combine(ConfigDir, configFileName));
                }
                else if (File.Exists(Path.Combine(AppDir, configFileName))
                    && File.Exists(Path.Combine(ConfigDir, configFileName)))
                {
                    File.Delete(Path.Combine(AppDir, configFileName));
                }
            }
            catch
            {
            }
        }

        private void setReportConfigDefaultFonts(String i_ConfigXmlFileName)
        {
            
            InstalledFontCollection installedFontsList;
            
            try
            {
                installedFontsList = new InstalledFontCollection();
                XmlDocument doc = new XmlDocument();
                // A null resolver stops Load from fetching external resources that the file refers
                // to.
                doc.XmlResolver = null;
                doc.Load(i_ConfigXmlFileName);

                XmlNode root = doc.DocumentElement;

                // Only Font elements that are direct children of the root are examined; elements
                // without a Name attribute are left untouched.
                XmlNodeList fontNodes = root.SelectNodes("Font");

                foreach (XmlNode singelFontNode in fontNodes)
                {
                    if (null != singelFontNode.Attributes["Name"])
                    {
                        string configFontName = singelFontNode.Attributes["Name"].Value;
                        // check whether the configured font family exists
                        FontFamily configFamily = installedFontsList.Families.FirstOrDefault(
                            fontfamily => fontfamily.Name.Equals(configFontName, StringComparison.CurrentCultureIgnoreCase));
            
                        if (null == configFamily)
                        {
                            // find another font Verdana, Arial, Tahoma
                            FontFamily otherFontFamaily = installedFontsList.Families.FirstOrDefault(
                                fontfamily => (fontfamily.Name.Equals("Verdana", StringComparison.OrdinalIgnoreCase)) ||
                                              (fontfamily.Name.Equals("Arial", StringComparison.OrdinalIgnoreCase)) ||
                                              (fontfamily.Name.Equals("Tahoma", StringComparison.OrdinalIgnoreCase)));
            
                            if (null != otherFontFamaily)
                            {
                                //if family found set it
                                singelFontNode.Attributes["Name"].Value = otherFontFamaily.Name;
                            } 
                            else
                            {
                                // write the first font
                                singelFontNode.Attributes["Name"].Value = installedFontsList.Families[0].Name;
                            }
                        }
                    }
                }

                // Saving writes back to the same path that was loaded, replacing the original
                // file.
                doc.Save(i_ConfigXmlFileName);
            }
            catch
            {
            }
        } // setReportConfigDefaultFonts

        private void ExecuteCommand(string command, string parameter)
        {
          string clientuilevel = "";
            // clientuilevel is read only after the process starts, so if Process.Start throws it
            // is still "" and no message box appears.
            try
            {
                ProcessStartInfo startInfo = new ProcessStartInfo(command, parameter);
                startInfo.RedirectStandardOutput = true;
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                startInfo.UseShellExecute = false;
                Process p = Process.Start(startInfo);
                StreamReader sr = p.StandardOutput;
                // Output is read to the end before waiting, so a child that fills the output pipe
                // cannot block while this method waits on it.
                string strOutput = sr.ReadToEnd();
                clientuilevel = Context.Parameters["clientuilevel"];
                if (strOutput != "" && clientuilevel == "0")
                {
                    Form f = new Form();
                    if (Application.OpenForms.Count > 0)
                    {
                        f.Owner = Application.OpenForms[0];
                    }
                    f.TopMost = true;
                }
                // The wait is capped at 60000 ms (60 seconds), after which the method returns even
                // if the process is still running.
                p.WaitForExit(60000);
            }
            catch (Exception ex)
            {
              if (clientuilevel == "0")
                    MessageBox.Show(ex.Message);
            }
        }
	}
}
