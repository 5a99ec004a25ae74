// Stand-in for Enterprise Library Exception Handling: every policy traces the exception and
// recommends a rethrow.
using System;
using System.Diagnostics;

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling
{
    public static class ExceptionPolicy
    {
        /// <summary>Traces the exception under the policy name; returns true (rethrow recommended).</summary>
        public static bool HandleException(Exception exceptionToHandle, string policyName)
        {
            if (exceptionToHandle == null)
            {
                throw new ArgumentNullException("exceptionToHandle");
            }
            Trace.TraceError("{0}: {1}", policyName, exceptionToHandle);
            return true;
        }
    }
}
