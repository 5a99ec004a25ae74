/*
 * Persists pivot layouts in the PivotLayouts table, using a database handle fetched once by the
 * static constructor. Save sends a layout to createLayout or updateLayout depending on whether its
 * Id is 0. Delete only marks a row as deprecated, and GetUserLayouts lists the caller's own and
 * system layouts that are not deprecated. Every method catches its exceptions and logs them, so
 * callers see a failure only as a false result or a shorter list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Belvelio.SolviNix;
using Belvelio.DataTypes;

namespace Belvelio.RalraTia
{
    public class DAL_PivotLayoutActions
    {
        private static readonly IDataBase database;

        static DAL_PivotLayoutActions()
        {
            database = DBFactory.GetDB();
        }

        #region public methods
        /// <summary>
        /// save layout
        /// </summary>
        public static bool Save(PivotLayout layout)
        {
            // Id 0 means the layout is not yet stored. createLayout does not write the new id back
            // to the object, so calling Save again on the same object inserts another row.
            if (layout.Id == 0)
                return createLayout(layout);

            return updateLayout(layout);
        }

        /// <summary>
        /// delete layout
        /// </summary>
        public static bool Delete(long LayoutID)
        {
            // A soft delete: the row stays, and GetUserLayouts filters it out through
            // Is_Deprecated = 0.
            string command = "UPDATE PivotLayouts " +
                             "SET Is_Deprecated = 1 " +
                             "WHERE Id = @Id ";
            try
            {
                using (IDbConnection conn = database.GetDBConnection())
                {
                    DbParameter[] pArr = new DbParameter[]
                    {
                        database.GetDbParameter("@Id", DbType.Int64, LayoutID)
                    };

                    database.ExecuteCommand(conn, command, pArr);
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(String.Format("Failed to delete pivot layout", ex.Message));
                return false;
            }

            // True here means no exception was raised; an unknown id updates no row and still
            // returns true.
            return true;
        }

        /// <summary>
        /// return list of all user layouts
        /// </summary>
        public static List<PivotLayout> GetUserLayouts(Int64 userid)
        {

            List<PivotLayout> userLayouts = new List<PivotLayout>();

            string command = "SELECT Id," +
                             "Name," +
                             "SerializedData," +
                             "Owner," +
                             "ChartType," +
                             "Is_Deprecated," +
                             "Is_System," +
                             "ViewId," +
                             "Is_Public " +
                             "FROM PivotLayouts " +
                             "WHERE (Owner = @Owner OR Is_System = 1) " +
                             "AND Is_Deprecated = 0";

            try
            {
                using (IDbConnection conn = database.GetDBConnection())
                {
                    DbParameter[] pArr = new DbParameter[]
                    {
                        database.GetDbParameter("@Owner", DbType.String, userid)
                    };

                    DbDataReader dr = database.ExecuteCommandReturnReader(conn, command, pArr);

                    if (dr.HasRows)
                    {

                        while (dr.Read())
                        {
                            PivotLayout layout = new PivotLayout();
                            // The ordinals follow the SELECT column order, so changing that list
                            // means changing these indexes. A NULL in any column makes its Get
                            // call throw, and the layouts read before it are still returned.
                            layout.Id = dr.GetInt64(0);
                            layout.Name = dr.GetString(1);
                            layout.SerializedData = dr.GetString(2);
                            layout.Owner = dr.GetInt64(3);
                            layout.ChartType = dr.GetString(4);
                            layout.Is_Deprecated = dr.GetBoolean(5);
                            layout.Is_System = dr.GetBoolean(6);
                            layout.ViewID = dr.GetInt64(7);
                            layout.Is_Public = dr.GetBoolean(8);
                            userLayouts.Add(layout);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(String.Format("Failed to retrieve user pivot layouts", ex.Message));
            }

            return userLayouts;
        }
        #endregion

        #region private methods
        private static bool createLayout(PivotLayout layout)
        {

            // Is_Deprecated and Is_System are fixed to 0, so a new layout is never a system layout
            // and shows up at once for its owner. Owner_Team is stored, but GetUserLayouts does
            // not read it back.
            string command = "INSERT INTO PivotLayouts " +
                             "(Name," +
                             "SerializedData," +
                             "Owner," +
                             "ChartType," +
                             "Is_Deprecated," +
                             "Is_System," +
                             "Is_Public," +
                             "ViewID," +
                             "Owner_Team) VALUES " +
                             "(@Name," +
                             "@SerializedData," +
                             "@Owner," +
                             "@ChartType," +
                             "0," +
                             "0," +
                             "@Is_Public," +
                             "@ViewID," +
                             "@Owner_Team)";

            try
            {
                using (IDbConnection conn = database.GetDBConnection())
                {
                    DbParameter[] pArr = new DbParameter[]
                    {
                        database.GetDbParameter("@Name", DbType.String, layout.Name),
                        database.GetDbParameter("@SerializedData", DbType.String, layout.SerializedData),
                        database.GetDbParameter("@Owner", DbType.String, layout.Owner),
                        database.GetDbParameter("@ChartType", DbType.String, layout.ChartType),
                        database.GetDbParameter("@Is_Public", DbType.Boolean, layout.Is_Public),
                        database.GetDbParameter("@ViewID", DbType.Int64, layout.ViewID),
                        database.GetDbParameter("@Owner_Team", DbType.Guid, layout.Owner_Team)
                    };

                    database.ExecuteCommand(conn, command, pArr);
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(String.Format("Failed to create new pivot layout", ex.Message));
                return false;
            }

            return true;
        }

        private static bool updateLayout(PivotLayout layout)
        {

            // Only Name, SerializedData, Owner and ChartType change; Is_Public, ViewID, Owner_Team
            // and both flags keep their stored values. A deprecated row can still be updated.
            string command = "UPDATE PivotLayouts " +
                             "SET Name = @Name " +
                             ",SerializedData = @SerializedData " +
                             ",Owner = @Owner " +
                             ", ChartType = @ChartType " +
                             "WHERE Id = @Id";

            try
            {
                using (IDbConnection conn = database.GetDBConnection())
                {
                    DbParameter[] pArr = new DbParameter[]
                    {
                        database.GetDbParameter("@Id", DbType.Int64, layout.Id),
                        database.GetDbParameter("@Name", DbType.String, layout.Name),
                        database.GetDbParameter("@SerializedData", DbType.String, layout.SerializedData),
                        database.GetDbParameter("@Owner", DbType.String, layout.Owner),
                        database.GetDbParameter("@ChartType", DbType.String, layout.ChartType)
                    };

                    // The result of ExecuteCommand is not checked, so the method returns true
                    // whenever no exception was thrown, even if no row matched the id.
                    database.ExecuteCommand(conn, command, pArr);
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(String.Format("Failed to update pivot layout", ex.Message));
                return false;
            }

            return true;
        }
        #endregion

    }
}
