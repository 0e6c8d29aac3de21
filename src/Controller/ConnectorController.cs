using System;
using System.Collections.Generic;
using System.Linq;
using DataExtractionTool.Helpers.Attributes;
using DataExtractionTool.Helpers.Connectors;
using DataExtractionTool.Helpers.Exceptions;
using DataExtractionTool.Model;
using DataExtractionTool.Model.ConnectionsModels;
using DataExtractionTool.Model.Tasks;
using DataExtractionTool.View.ConnectionViews;
using DataExtractionTool.View.UserControls.SourceEditorTransaction;

namespace DataExtractionTool.Controller
{
    /// <summary>
    /// The connection types (classes carrying a ConStringAttribute), their stored connections, the
    /// connectors built around them and their editor controls.
    /// </summary>
    public class ConnectorController
    {
        private static ConnectorController _instance;

        public static ConnectorController getInstance()
        {
            if (_instance == null)
            {
                _instance = new ConnectorController();
            }
            return _instance;
        }

        public List<ConStringAttribute> getListConnectionTypes()
        {
            return LocalStorageController.GetInstance().GetApplicationSettings().ConnectionTypesHandlers.Values.ToList();
        }

        /// <summary>
        /// The stored connections of the attribute's type; empty for no attribute.
        /// </summary>
        public List<BaseModel> getListConnectionObjects(ConStringAttribute attribute)
        {
            if (attribute == null)
            {
                return new List<BaseModel>();
            }
            return LocalStorageController.GetInstance().GetListObjects(attribute.TypeOfObject);
        }

        /// <summary>
        /// The stored connection of that type and ID.
        /// </summary>
        public ParentConnectionString getConnectionForID(Type connectionType, long id)
        {
            if (connectionType == null || !typeof(ParentConnectionString).IsAssignableFrom(connectionType))
            {
                throw new ConnectorException("Unknown connection type: " + connectionType);
            }
            var connection = (ParentConnectionString)Activator.CreateInstance(connectionType);
            connection.Load(id);
            return connection;
        }

        /// <summary>
        /// A new connector of the type the connection's ConStringAttribute names, around it; null
        /// for no connection.
        /// </summary>
        public IConnector GetConnectorForString(ParentConnectionString connection)
        {
            if (connection == null)
            {
                return null;
            }
            return (IConnector)Activator.CreateInstance(GetAttribute(connection.GetType()).MatchingConnector, connection);
        }

        /// <summary>
        /// Gives the task a connector for the connection. A connector of the same type the task
        /// already has, or has stored, is kept (only its connection is changed), so the task keeps
        /// one connector row per type.
        /// </summary>
        public IConnector getConnectorForConnectionStringType(BaseTask task, ParentConnectionString connection)
        {
            var connectorType = GetAttribute(connection.GetType()).MatchingConnector;
            var connector = task.Connector;
            if (connector == null || connector.GetType() != connectorType)
            {
                connector = LocalStorageController.GetInstance()
                    .GetListObjects(connectorType, "Where TaskID = '" + task.UniqueTaskID + "'")
                    .OfType<IConnector>().FirstOrDefault();
            }

            if (connector == null)
            {
                connector = GetConnectorForString(connection);
            }
            else
            {
                connector.setConnectionString(connection);
            }
            task.Connector = connector;
            return connector;
        }

        /// <summary>
        /// The editor control of a connection type: empty for a new connection, or editing the
        /// given one.
        /// </summary>
        public IConnectionUserControl getConnectionUCByMapping(Type userControlType, ParentConnectionString connection = null)
        {
            if (connection == null)
            {
                return (IConnectionUserControl)Activator.CreateInstance(userControlType);
            }
            return (IConnectionUserControl)Activator.CreateInstance(userControlType, connection);
        }

        private static ConStringAttribute GetAttribute(Type connectionType)
        {
            var attribute = (ConStringAttribute)Attribute.GetCustomAttribute(connectionType, typeof(ConStringAttribute));
            if (attribute == null)
            {
                throw new ConnectorException("No connector is known for " + connectionType.Name);
            }
            return attribute;
        }
    }
}
