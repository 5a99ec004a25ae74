using System;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Belvelio.SolviNix;

namespace Belvelio.DataActions
{
    public static class CxExceptionActions
    {
        /// <summary>
        /// This method handles all exception thrown and according to the configured exception policy, Log them.
        /// </summary>
        public static void TreatException(Exception exc)
        {
            CxLogger.LogError(exc);
            // A "ReConnect" message is rethrown unchanged so callers can recognise it, without
            // going through the policy.
            if (exc.Message.Equals("ReConnect"))
                throw exc;
            // The policy named "Engine Exception" must exist in configuration. When it asks for a
            // rethrow, a new exception is thrown whose message is " at " plus the original, and
            // the inner exception is not kept.
            bool handled = ExceptionPolicy.HandleException(exc, "Engine Exception");
            if (handled)
            {
                throw new Exception(" at "+exc.Message);
            }
        }
    }
}
