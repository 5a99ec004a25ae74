using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.Common;

using Belvelio.SolviNix;
using Belvelio.DataTypes;
namespace Belvelio.RalraTia
{
    /// <summary>
    /// DAL_PivotTableActions provide the logic to retrieve the data from database 
    /// </summary>
    public abstract class DAL_PivotTableActions
    {
        /// <summary>
        /// The sql statement to retrieve the desired data
        /// </summary>
        protected abstract string GetSQLStatement();
        /// <summary>
        /// The database
        /// </summary>
        protected readonly IDataBase database;
        /// <summary>
        /// A table to hold the display names of columns
        /// </summary>
        protected Dictionary<string, string> displayNameTable;
        /// <summary>
        /// Teams the report should return its data on.
        /// If null or empty, the report will return all data for all teams
        /// </summary>
        private UserTeamsCollection userTeams;

        /// <summary>
        /// Setting this before GetDataFromView restricts the query to these teams; null or empty
        /// means all teams.
        /// </summary>
        public UserTeamsCollection teams
        {
            get
            {
                return userTeams;
            }
            set
            {
                userTeams = value;
            }
        }

        /// <summary>
        /// Create an instance of DAL_PivotTableActions
        /// </summary>
        protected DAL_PivotTableActions()
        {
            // Subclasses add their column display names in their constructors, after this
            // dictionary exists.
            displayNameTable = new Dictionary<string, string>();
            database = DBFactory.GetDB();
        }

        /// <summary>
        /// Retrieve the data from the database
        /// </summary>
        /// <returns>An object of CxPivotTable</returns>
        public CxPivotTable GetDataFromView()
        {
            CxPivotTable cxPivotTable = new CxPivotTable();
            try
            {
                using (IDbConnection con = database.GetDBConnection())
                {
                    con.Open();
                    // execute the SQL select statement
                    using (DbDataReader dataReader = database.ExecuteCommandReturnReader(con, GetSQLStatement()))
                    {
                        /// check if the reader found any records
                        if (dataReader.HasRows)
                        {
                            // Columns are only filled when the query returns rows, so an empty
                            // result gives a table whose Columns and Rows are both null.
                            cxPivotTable.Columns = new CxPivotColumn[dataReader.FieldCount];
                            /// collect the rows read from the reader
                            List<CxPivotRow> list = new List<CxPivotRow>();
                            /// read the column properties
                            for (int i = 0; i < dataReader.FieldCount; i++)
                            {
                                // read the column from the reader

                                string columnName = dataReader.GetName(i);

                                // DisplayName falls back to the raw column name when the subclass
                                // has no mapping for it.
                                cxPivotTable.Columns[i] = new CxPivotColumn()
                                {
                                    DataTypeName = dataReader.GetFieldType(i).FullName.ToString(),
                                    Name = columnName,
                                    DisplayName = displayNameTable.ContainsKey(columnName) ? displayNameTable[columnName] : columnName
                                };
                            }

                            /// read the row values
                            while (dataReader.Read())
                            {
                                // Each row holds one value per column, in the same order as
                                // Columns.
                                CxPivotRow pivotTableRow = new CxPivotRow() { Data = new object[dataReader.FieldCount] };
                                for (int i = 0; i < dataReader.FieldCount; i++)
                                {
                                    // Database NULLs are left as null in Data rather than stored
                                    // as DBNull, so consumers only need to test for null.
                                    if (!DBNull.Value.Equals(dataReader[i]))
                                    {
                                        pivotTableRow.Data[i] = dataReader[i];
                                    }
                                }
                                list.Add(pivotTableRow);
                            }
                            cxPivotTable.Rows = list.ToArray();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failed query returns a partly filled or
                // empty table instead of throwing.
                CxLogger.LogError("ERROR in DAL_PivotTableActions.getViewDataMsSql", ex);
            }

            return cxPivotTable;
        }

    }
}
