/*
 * Loads engine servers from the data gate into a DataTable keyed by server Id. Create, update and
 * delete requests for a server go straight to the gate with the session ID from CxBaseDataHelper.
 * buildDataTable sets up the columns and the key that GetAllEngineServers fills, using the names
 * in ActionTableSchema.
 */
using System;
using System.Data;
using PriroRia;

    public class CxEngineServersDataHelper : CxBaseDataHelper
    {
        public CxEngineServersDataHelper() : base() { }

        public DataTable GetAllEngineServers()
        {
            CxWSResponseEngineServers WSResp = m_DataGate.GetEngineServers(this.ApplicationSessionID);
            // The table is cleared first so that a reload does not meet the Ids from the previous
            // load, which the primary key would reject.
            m_DataTable.Rows.Clear();
            if (WSResp.IsSuccesfull && WSResp.list != null && WSResp.list.Length > 0)
            {
                DataRow newServerRow;
                foreach (CxEngineServer server in WSResp.list)
                {
                    newServerRow = m_DataTable.NewRow();
                    newServerRow["Name"] = server.serverName;
                    newServerRow["Id"] = server.id;
                    newServerRow["Uri"] = server.uri;
                    newServerRow["MaxScans"] = server.maxScans;
                    // The sort applies only to DefaultView, which orders rows by Name. Rows itself
                    // keeps the order in which the gate returned the servers.
                    m_DataTable.DefaultView.Sort = "Name";
                    m_DataTable.Rows.Add(newServerRow);
                }
                
            }
            return m_DataTable;
        }

        protected override void buildDataTable()
        {
            DataColumn newColumn = new DataColumn(ActionTableSchema.NameColumn, typeof(string));
            m_DataTable.Columns.Add(newColumn);
            newColumn = new DataColumn(ActionTableSchema.UriColumn, typeof(string));
            m_DataTable.Columns.Add(newColumn);
            newColumn = new DataColumn(ActionTableSchema.MaxScansColumn, typeof(int));
            m_DataTable.Columns.Add(newColumn);
            DataColumn serverIdColumn = new DataColumn(ActionTableSchema.IdColumn, typeof(long));
            m_DataTable.Columns.Add(serverIdColumn);
            // Id is the key, so adding a row whose Id is already present throws
            // ConstraintException.
            m_DataTable.PrimaryKey = new DataColumn[] { serverIdColumn };
        }

        #region Action Data Table Schema

        public static class ActionTableSchema
        {
            public const string NameColumn = "Name";

            public const string IdColumn = "Id";
            
            public const string UriColumn = "Uri";

            public const string MaxScansColumn = "MaxScans";
        }

        #endregion

        public bool UpdateEngineServer(CxEngineServer engine)
        {
            // Only the success flag is passed back, and the response's ErrorMessage is dropped.
            CxWSBasicRepsonse response = m_DataGate.UpdateEngineServer(ApplicationSessionID, engine);
            return response.IsSuccesfull;
        }

        public long CreateEngineServer(CxEngineServer engine)
        {
            CxWSResponseEngineServerId response = m_DataGate.CreateEngineServer(ApplicationSessionID, engine);
            return response.id;
        }

        /// <summary>
        /// Unlike UpdateEngineServer, this hands back the whole response so the caller can read
        /// both IsSuccesfull and ErrorMessage.
        /// </summary>
        public CxWSBasicRepsonse DeleteEngineServer(long id)
        {
            return m_DataGate.DeleteEngineServer(ApplicationSessionID, id);
        }

    }
