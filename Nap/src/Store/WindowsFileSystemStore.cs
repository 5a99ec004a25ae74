/*
 * Provides one shared backing store that hands out the two static root nodes of
 * WindowsFilePreferencesNode, whose directories are created under the local and common application
 * data folders when that class first initializes.
 */
namespace Nap.Store
{
	/// <summary>
	/// A backing store that keeps preferences in the Windows file system.
	/// </summary>
	public sealed class WindowsFileSystemStore : BackingStore
	{
		static readonly WindowsFileSystemStore instance = new WindowsFileSystemStore();
		
		private WindowsFileSystemStore()
		{
		}

		public static WindowsFileSystemStore Instance
		{
			get
			{
				return instance;
			}
		}

		#region BackingStore methods

		protected internal override IPreferencesNode GetUserRootNodeFromStorage()
		{
			return WindowsFilePreferencesNode.WindowsFileUserRootNode;
		}
		
		protected internal override IPreferencesNode GetSystemRootNodeFromStorage()
		{
			return WindowsFilePreferencesNode.WindowsFileSystemRootNode;
		}

		#endregion
	}
}
