/*
 * Keeps a SQL connection string together with the connection object built from it, and supports
 * copying and XML reading and writing. Setting ConnectionString or calling the five-argument
 * constructor routes the text through SetConnClass(string), which converts it to a SecureString
 * and builds the connection with "dbo"; SetConnClass(IConnection) instead stores a clone of an
 * existing connection. Clone uses the second path, and each method with a try block logs and
 * rethrows any exception.
 */
using System;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using EvtaNex.Attributes;
using EvtaNex.Authentication;
using EvtaNex.Logging;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Serialization;
using EvtaNex.Shared;
using EvtaNex.Sql;
using EvtaNex.TheMissingLink.InterFaces;
using static EvtaNex.Common.Descriptor.Messages;

namespace EvtaNex.Common.Models.TheMissingLink
{
    /// <summary>
    /// CONNECTOR CLASS
    /// </summary>
    public class SQLConnector : ISQLConnector
    {
        #region Fields
        /// <summary>
        /// Replaced by each SetConnClass overload; ConnClass returns this reference itself, not a
        /// copy.
        /// </summary>
        private IConnection _connClass;
        private string _connectionString;

        #endregion Fields

        #region Properties

        /// <summary>
        /// CONNECTION CLASS
        /// </summary>
        public IConnection ConnClass
        {
            get { return _connClass; }
        }

        /// <summary>
        /// CONNECTIONSTRING
        /// </summary>
        [XDravonixSerialize("ConnectionString")]
        public string ConnectionString
        {
            get { return _connectionString; }
            set
            {
                // The field is stored before the connection is rebuilt, so a null or empty value
                // ends with the new string kept and the previous connection object still in place,
                // because SetConnClass throws before assigning.
                _connectionString = value;
                this.SetConnClass(value);
            }
        }

        /// <summary>
        /// RECORD ID
        /// </summary>
        [XDravonixSerialize("ID")]
        public string ID { get; set; }

        /// <summary>
        /// TimeOut
        /// </summary>
        [XDravonixSerialize("TimeOut")]
        public int TimeOut { get; set; }

        #endregion Properties

        /// <summary>
        /// CONSTRUCTOR
        /// </summary>
        public SQLConnector()
        {
            SeriLogLogging.WriteLine($"{LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // Gives a default-constructed connector a non-null connection before any
                // connection string is set.
                _connClass = new Connection();
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// CONSTRUCTOR
        /// </summary>
        /// <param name="server"></param>
        /// <param name="database"></param>
        /// <param name="user"></param>
        /// <param name="password"></param>
        public SQLConnector(string id, string server, string database, string user, string password) : this()
        {
            SeriLogLogging.WriteLine($"{LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // Values are joined as they stand, so a semicolon inside any of them changes how
                // the string is parsed. id is stored as the record ID.
                ID = id;
                // Example: server "s1", database "d1", user "u1" and password "p1" give
                // "Server=s1;Database=d1;User Id=u1;Password=p1".
                _connectionString = "Server=" + server + ";Database=" + database + ";User Id=" + user + ";Password=" + password;

                // The field is written directly rather than through ConnectionString, so the
                // connection is built by this one explicit call.
                this.SetConnClass(_connectionString);
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Sets connection from string
        /// </summary>
        /// <param name="connectionString"></param>
        [ExtendedDebug(true, false)]
        public void SetConnClass(string connectionString)
        {
            SeriLogLogging.WriteLine($"{LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // The check reads the argument that the connection is built from.
                if (string.IsNullOrEmpty(connectionString))
                {
                    throw new ArgumentNullException(nameof(connectionString));
                }

                // The string is wrapped in a SecureString before ToConnection, which receives
                // "dbo" as its argument.
                _connClass = connectionString.ConvertToSecureString().ToConnection("dbo");
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Sets connection from a copy of an existing connection
        /// </summary>
        /// <param name="connection"></param>
        [ExtendedDebug(true, false)]
        public void SetConnClass(IConnection connection)
        {
            SeriLogLogging.WriteLine($"{LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                if (connection == null)
                {
                    throw new ArgumentNullException(nameof(connection));
                }

                // Storing the clone rather than the argument means the connector does not share
                // the caller's connection object.
                _connClass = (IConnection)connection.Clone();
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// CLONE
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            try
            {
                // Creating the copy from the runtime type keeps subclasses intact; the cast to
                // SQLConnector on the next line assumes that type derives from it.
                ISQLConnector values = (ISQLConnector)Shared.Common.GetInstance(this.GetType()); 

                // The clone gets a copy of the connection object and of the ConnectionString
                // field.
                ((SQLConnector)values)._connectionString = this._connectionString;
                // The connection comes from cloning this instance's object rather than from the
                // string, so the null-or-empty check in SetConnClass(string) is not reached even
                // when _connectionString is null.
                values.SetConnClass(this.ConnClass);
                values.TimeOut = this.TimeOut;
                // ID and TimeOut are plain copies; TimeOut is not passed to the connection object
                // here.
                values.ID = ID;

                return values;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        public XmlSchema GetSchema()
        {
            // No schema is offered; reading and writing go through ReadXml and WriteXml.
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            SeriLogLogging.WriteLine($"{LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                EvtaNex.Serialization.Common.ReadXml<ISQLConnector>(this, reader);
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// TOSTRING
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }

        public void WriteXml(XmlWriter writer)
        {
            SeriLogLogging.WriteLine($"{LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                XDocument serializedObject = EvtaNex.Serialization.Common.SerializeDravonixSerilizableObject(this);
                // WriteRaw writes the root element's markup unescaped, and Root.ToString leaves
                // out any XML declaration.
                writer.WriteRaw(serializedObject.Root.ToString());
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }
    }
}
