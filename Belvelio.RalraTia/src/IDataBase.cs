using System.Data;
using System.Data.Common;

namespace Belvelio.RalraTia
{
    /// <summary>
    /// The database the DAL classes run their SQL on. The Execute* members open a closed connection
    /// and leave it open for the caller to dispose.
    /// </summary>
    public interface IDataBase
    {
        IDbConnection GetDBConnection();
        IDbConnection GetAuditrailDBConnection();
        IDbCommand GetDBCommand(string sql, IDbConnection con);
        DbParameter GetDbParameter(string name, DbType type, object value);
        bool ExecuteCommand(IDbConnection con, string sql, params DbParameter[] parameters);
        bool ExecuteCommand(IDbConnection con, string sql, IDbTransaction transaction, params DbParameter[] parameters);
        DbDataReader ExecuteCommandReturnReader(IDbConnection con, string sql, params DbParameter[] parameters);
        object ExecuteScalarReturnObject(IDbConnection con, string sql, params DbParameter[] parameters);
        long ExecuteCommandReturnIdentity(IDbConnection con, string sql, params DbParameter[] parameters);
        long ExecuteCommandReturnIdentity(IDbConnection con, string sql, IDbTransaction transaction, params DbParameter[] parameters);
    }
}
