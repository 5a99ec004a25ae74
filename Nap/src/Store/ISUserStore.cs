/*
 * Provides one shared backing store whose user root is ISPreferencesNode.ISUserRootNode; it offers
 * no system-wide tree.
 */
using System;

namespace Nap.Store
{
	/// <summary>
	/// A backing store that keeps user preferences in isolated storage.
	/// </summary>
	public class ISUserStore : BackingStore
	{
		static readonly ISUserStore instance = new ISUserStore();
		
		private ISUserStore()
		{
		}

		public static ISUserStore Instance
		{
			get
			{
				return instance;
			}
		}

		#region BackingStore methods

		protected internal override IPreferencesNode GetUserRootNodeFromStorage()
		{
			return ISPreferencesNode.ISUserRootNode;
		}
		
		protected internal override IPreferencesNode GetSystemRootNodeFromStorage()
		{
			// Every call throws, so callers of this store must stay on the user root.
			throw new NotSupportedException("Isolated storage does not support system-wide preferences root.");
		}
		#endregion
	}
}
