/*
 * Holds one installed application's details as read from the registry.
 * RegistryHelper.GetApplicationDetails fills it through the parameterless constructor and setters,
 * and it leaves every string property null when the application is not installed.
 */
using System;

namespace EntInstallation
{
    public class ApplicationDetails
    {
        public string Name
        {
            get;
            set;
        }

        public string ID
        {
            get;
            set;
        }

        public string Version
        {
            get;
            set;
        }

        public string Hotfix
        {
            get;
            set;
        }

        public string InstllationPath
        {
            get;
            set;
        }

        public bool IsInstalled
        {
            get;
            set;
        }

        public ApplicationDetails()
        {
        }
        
        /// <summary>
        /// Copies each argument into its property unchanged; installationPath is stored in
        /// InstllationPath.
        /// </summary>
        public ApplicationDetails(string name, string id, string version, string hotfix, string installationPath, bool isInstalled)
        {
            this.Name = name;
            this.ID = id;
            this.Version = version;
            this.Hotfix = hotfix;
            this.InstllationPath = installationPath;
            this.IsInstalled = isInstalled;
        }
    }
}
