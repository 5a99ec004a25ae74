/*
 * Reads and writes rows of the Auxiliary_Files table for one project id and source id pair,
 * through a database handle that the static constructor fetches once and both methods share.
 * GetAuxiliaryFiles maps each matching row into an AuxiliaryFile inside a new collection. It logs
 * and swallows any failure, so the caller still gets a collection, possibly empty.
 * SaveAuxiliaryFiles inserts every item of a given collection over one connection and writes each
 * returned identity back into its item; it logs any failure and then rethrows it.
 */
using Belvelio.SolviNix;

using System;
using System.Data;
using System.Data.Common;
using Belvelio.DataTypes;

namespace Belvelio.RalraTia
{
    public class DAL_Auxiliary_Files
    {
        private static readonly IDataBase database;
        static DAL_Auxiliary_Files()
        {
            database = DBFactory.GetDB();
        }

        public static AuxiliaryFiles GetAuxiliaryFiles(long pProjectId, string sourceId)
        {
            AuxiliaryFiles fileCol = new AuxiliaryFiles();
            // Any exception, whether from the connection, the reader, or parsing Id or FileType,
            // is logged and swallowed; items added before the failure stay in the returned
            // collection.
            try
            {
                using (IDbConnection conn = database.GetDBConnection())
                {
                    string cmd = "SELECT Id, FileName, FileType " +
                        "FROM Auxiliary_Files " +
                        "WHERE ProjectId = @ProjectId " +
                         "AND SourceId = @SourceId ";

                    DbParameter ProjectIdParam = database.GetDbParameter("@ProjectId", System.Data.DbType.Int64, pProjectId);
                    DbParameter sourceIdParam = database.GetDbParameter("@SourceId", System.Data.DbType.String, sourceId);

                    DbDataReader dr = database.ExecuteCommandReturnReader(conn, cmd, ProjectIdParam, sourceIdParam);
                    while (dr.Read())
                    {
                        AuxiliaryFile aux = new AuxiliaryFile();
                        // Id is parsed from its text form, so any numeric column type works as
                        // long as its text parses as an Int64.
                        aux.Id = Int64.Parse(dr["Id"].ToString());
                        // ProjectId and SourceId are copied from the arguments rather than the
                        // row, since the WHERE clause already pins both to these values.
                        aux.ProjectId = pProjectId;
                        aux.SourceId = sourceId;
                        aux.FileName = dr["FileName"].ToString();
                        // SaveAuxiliaryFiles stores (int)FileType, so the column holds digits such
                        // as "2". Enum.Parse turns a digit string into the enum value with that
                        // number, even when no member is defined for it.
                        aux.FileType = (AuxiliaryFileTypeEnum)Enum.Parse(typeof(AuxiliaryFileTypeEnum), dr["FileType"].ToString());
                        fileCol.AuxiliaryFile_Array.Add(aux);
                    }
                    dr.Close();
                }
            }
            catch (Exception exc)
            {
                CxLogger.LogCriticalError(exc);
            }
            return fileCol;
        }

        public static AuxiliaryFiles SaveAuxiliaryFiles(long pProjectId, string sourceId, AuxiliaryFiles fileArr)
        {
            // ret is the same reference as fileArr, so the ids set in the loop also appear in the
            // caller's collection; a null argument is returned as null.
            AuxiliaryFiles ret = fileArr;
            try
            {

                using (IDbConnection conn = database.GetDBConnection())
                {
                    string command = " INSERT INTO Auxiliary_Files " +
                        " (ProjectId, SourceId, FileName, FileType) " +
                        " VALUES " +
                        " (@ProjectId, @SourceId, @FileName, @FileType) ";

                    // A null collection or a null array skips all inserts, and the argument is
                    // returned unchanged.
                    if (fileArr != null && fileArr.AuxiliaryFile_Array != null)
                    {
                        foreach (AuxiliaryFile aux in fileArr.AuxiliaryFile_Array)
                        {
                            DbParameter ProjectIdParam = database.GetDbParameter("@ProjectId", System.Data.DbType.Int64, pProjectId);
                            DbParameter sourceIdParam = database.GetDbParameter("@SourceId", System.Data.DbType.String, sourceId);
                            DbParameter fileNameParam = database.GetDbParameter("@FileName", System.Data.DbType.String, aux.FileName);
                            DbParameter fileTypeParam = database.GetDbParameter("@FileType", System.Data.DbType.Int32, (int)aux.FileType);

                            // Each insert runs as its own statement. If one throws, the rows
                            // inserted before it stay in the table and their items keep their new
                            // ids.
                            aux.Id = database.ExecuteCommandReturnIdentity(conn, command, new DbParameter[] { ProjectIdParam, sourceIdParam, fileNameParam, fileTypeParam });
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                CxLogger.LogCriticalError(exc);
                // Unlike the read method, a save failure reaches the caller after it is logged.
                throw;
            }

            return ret;
        }

    }
}
