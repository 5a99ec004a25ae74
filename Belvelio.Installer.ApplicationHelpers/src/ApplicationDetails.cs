/*
 * Holds descriptive data about one application, namely name, identifier, version, hotfix, install
 * path and whether it is installed, as settable properties with no validation or other behaviour.
 */
namespace Belvelio.Installer.ApplicationHelpers
{
  public class ApplicationDetails
	{
		private string _name;
		private string _id;
		private string _version;
		private string _hotfix;
		private string _installationPath;
		private bool _isInstalled;

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public string ID
		{
			get { return _id; }
			set { _id = value; }
		}

		public string Version
		{
			get { return _version; }
			set { _version = value; }
		}

		public string Hotfix
		{
			get { return _hotfix; }
			set { _hotfix = value; }
		}

		public string InstllationPath
		{
			get { return _installationPath; }
			set { _installationPath = value; }
		}

		public bool IsInstalled
		{
			get { return _isInstalled; }
			set { _isInstalled = value; }
		}

		/// <summary>
		/// Leaves every string property null and IsInstalled false until they are set.
		/// </summary>
		public ApplicationDetails()
		{
		}

		/// <summary>
		/// Copies each argument through its property setter unchanged, so null or empty values are
		/// stored as given.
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
