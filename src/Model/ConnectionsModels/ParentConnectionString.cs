/*
 * Abstract base for connection models: it keeps the credentials and a tested flag, and declares
 * the operations each database type must supply. Deletion is guarded: Delete asks
 * LocalStorageController whether any task still uses this connector, and throws a
 * ConnectorException if so.
 */
using DataExtractionTool.Controller;
using DataExtractionTool.DataExtractionWebservice;
using DataExtractionTool.Helpers.Exceptions;

namespace DataExtractionTool.Model.ConnectionsModels
{
    public abstract class ParentConnectionString : BaseModel
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool WasTestedSuccesfully { get; set; }

        public abstract bool TestConnection(bool isRestoreCommand = false);

        public abstract string CreateConnectionString(bool isRestoreCommand = false);

        public abstract ClientConnectorWrapper GetClientConnectionWrapper();

        public abstract string GetEvolutionVersion();

        public abstract QueryResultWrapper RunQueryTask(QueryTaskWrapper task);

        public abstract string GetServerInformation();

        public abstract string GetRunningTime();

        public abstract ConnectionData GetDefaultDataLocation();

        public abstract ConnectionData GetDataLocation();

        public override void Delete()
        {
            // The check runs before base.Delete, so a connector still in use is never removed from
            // storage.
            if (LocalStorageController.GetInstance().IsConnectorInUse(this))
                throw new ConnectorException("Connector is in use!");
            base.Delete();
        }
    }
}
