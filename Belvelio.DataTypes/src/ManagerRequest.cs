/*
 * Defines the kinds of request a manager can be asked to run.
 */
namespace Belvelio.DataTypes
{
	using System.Xml.Serialization;

	#region ManagerRequest. Makes sense for communication
	public class ManagerRequest
	{
		public enum Request { Build, Query, BuildAndQuery };
	}
	#endregion
}
