#region


using Nap.Store;

#endregion

namespace Nap
{
	/// <summary>
	/// Factory to generate the root nodes for the preferences.
	/// </summary>
	/// <remarks>Concrete notes will be specific to the storage backend used.</remarks>
	public abstract class PreferencesFactory
	{
		/// <summary>
		/// Delegates to the given backing store, so a null factory throws a NullReferenceException.
		/// </summary>
		public static IPreferencesNode GetUserRootNode(BackingStore factory)
		{
			return factory.GetUserRootNodeFromStorage();
		}

		/// <summary>
		/// The result depends on the store; a store may return null when it has no system root.
		/// </summary>
		public static IPreferencesNode GetSystemRootNode(BackingStore factory)
		{
			return factory.GetSystemRootNodeFromStorage();
		}
	}
}
