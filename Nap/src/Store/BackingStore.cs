namespace Nap.Store
{
	/// <summary>
	/// This is the base class for backing storage providers.
	/// </summary>
	public abstract class BackingStore
	{
		/// <summary>
		/// Each store supplies a user root and a system root node for its own storage.
		/// </summary>
		protected internal abstract IPreferencesNode GetUserRootNodeFromStorage();
		
		protected internal abstract IPreferencesNode GetSystemRootNodeFromStorage();
	}
}
