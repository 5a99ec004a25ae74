using System;

namespace Belvelio.SolviNix
{
    public static class CxConfiguration
    {
        /// <summary>
        /// Retrieves the attributes value by the passed key.
        /// </summary>
        /// <param name="Key">The key of the attribute.</param>
        /// <returns>The requested value.</returns>
        public static string GetValue(string Key)
        {
            string retValue = string.Empty;

            try
            {
                // A key missing from the settings yields null. Only a failure reading the
                // configuration leaves the empty default, after it is logged.
                retValue = System.Configuration.ConfigurationManager.AppSettings[Key];
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
            }

            return retValue;
        }
    }
}
