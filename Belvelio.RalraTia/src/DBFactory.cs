using System.Configuration;
using System.Data.Common;

namespace Belvelio.RalraTia
{
    /// <summary>
    /// Builds the database from the program's configuration: the connection strings named
    /// CxDataBase (main database) and CxAudit (audit trail), through the provider that CxDataBase's
    /// providerName names (System.Data.SqlClient when none is given).
    /// </summary>
    public static class DBFactory
    {
        public const string DataBaseConnectionName = "CxDataBase";
        public const string AuditConnectionName = "CxAudit";

        public static IDataBase GetDB()
        {
            ConnectionStringSettings main = ConfigurationManager.ConnectionStrings[DataBaseConnectionName];
            if (main == null)
            {
                throw new ConfigurationErrorsException("Connection string '" + DataBaseConnectionName + "' is not configured.");
            }
            ConnectionStringSettings audit = ConfigurationManager.ConnectionStrings[AuditConnectionName];
            string provider = string.IsNullOrEmpty(main.ProviderName) ? "System.Data.SqlClient" : main.ProviderName;
            return new SQLServerDB(DbProviderFactories.GetFactory(provider), main.ConnectionString,
                                   audit == null ? null : audit.ConnectionString);
        }
    }
}
