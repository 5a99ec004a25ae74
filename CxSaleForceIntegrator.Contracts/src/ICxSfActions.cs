/*
 * Defines overridable actions that do nothing by default; deriving from MarshalByRefObject lets
 * another AppDomain call an instance through a proxy.
 */
using System;

namespace CxSaleForceIntegrator.Contracts
{
	public class ICxSfActions : MarshalByRefObject
	{
		 public virtual void UpdateSalesForce(string userName, bool activated)
		 {
		 }

		 public virtual void UpdateUsageDetails(string userName)
		 {
		 }

		 public virtual void RenewalUpgradeDowngradeFlow(string userName)
		 {
		 }
	}
}
