/*
 * Event data holding one child preferences node, fixed at construction, which IPreferencesNode's
 * ChildNodeAdded and ChildNodeRemoved events deliver to handlers.
 */
using System;

namespace Nap.Event
{
	public class ChildNodeEventArgs : EventArgs
	{
		private readonly IPreferencesNode childNode;

		public ChildNodeEventArgs(IPreferencesNode changedChildNode)
		{
			childNode = changedChildNode;
		}

		public IPreferencesNode ChildNode
		{
			get { return childNode; }
		}
	}
}
