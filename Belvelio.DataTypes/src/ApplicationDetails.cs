/*
 * Plain data holder describing an application: its name, identifier, version, hotfix level,
 * installation path and whether it is installed.
 */
using System;
namespace Belvelio.DataTypes
{
    public class ApplicationDetails
    {
        public string Name { get; set; }
        public string ID { get; set; }
        public string Version { get; set; }
        public string Hotfix { get; set; }
        public string InstllationPath { get; set; }


        public bool IsInstalled { get; set; }

        public ApplicationDetails() { }
        /// <summary>
        /// Copies each argument into its property as given, with no checks; installationPath lands
        /// in InstllationPath.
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
