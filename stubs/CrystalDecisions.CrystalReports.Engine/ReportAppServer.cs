// Plain stand-in for the report application server object model (CrystalDecisions.ReportAppServer.*):
// not a rebuild. Only the types and members one connection-replacing routine names: a client
// document whose database controller keeps a logon and a list of connections.
using System.Collections.Generic;
using CrystalDecisions.ReportAppServer.DataDefModel;

namespace CrystalDecisions.ReportAppServer
{
    public class ReportClientDocumentWrapper
    {
        public DatabaseController DatabaseController { get; } = new DatabaseController();
    }

    public class DatabaseController
    {
        private readonly ConnectionInfos _connections = new ConnectionInfos();

        private string _server, _database, _user;

        public void LogonEx(string server, string database, string user, string password)
        {
            _server = server;
            _database = database;
            _user = user;
        }

        public ConnectionInfos GetConnectionInfos(object propertyBag) => _connections;

        public void ReplaceConnection(ConnectionInfo oldConnection, ConnectionInfo newConnection, object fields, CrDBOptionsEnum options)
        {
            var i = _connections.IndexOf(oldConnection);
            if (i >= 0) _connections[i] = newConnection;
        }
    }
}

namespace CrystalDecisions.ReportAppServer.DataDefModel
{
    public class PropertyBag : Dictionary<string, object>
    {
    }

    public enum CrConnectionInfoKindEnum
    {
        crConnectionInfoKindCRQE
    }

    public enum CrDBOptionsEnum
    {
        crDBOptionDoNotVerifyDB
    }

    public class ConnectionInfo
    {
        public PropertyBag Attributes { get; set; }
        public CrConnectionInfoKindEnum Kind { get; set; }
    }

    public class ConnectionInfos : List<ConnectionInfo>
    {
    }
}
