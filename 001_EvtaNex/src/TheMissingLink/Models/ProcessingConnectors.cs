/*
 * Defines the configuration models for processing: the company, its data connectors and file
 * settings, and the companies an import type is limited to. ProcessingModel gives all four the
 * same XML reading and writing through the attribute-driven serializer, a memberwise Clone and a
 * property listing for ToString. Company and DataConnector override Clone to copy their nested
 * models. Company.ChangeDatabase passes straight through to its DataConnector, which sets the
 * connection's database and can rebuild it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;
using EvtaNex.Logging.SeriLog;
using EvtaNex.TheMissingLink.InterFaces;

namespace EvtaNex.TheMissingLink.Models
{
    /// <summary>
    /// Shared XML plumbing of the processing models below: read and written through the
    /// attribute-driven serializer.
    /// </summary>
    public abstract class ProcessingModel : IXmlSerializable
    {
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // GetType() puts the derived model's name in the log, not ProcessingModel.
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {GetType()}");
            try
            {
                // The cast requires the derived model to implement IXDravonixSerializable. If it
                // does not, the InvalidCastException is logged below and rethrown.
                Serialization.Common.ReadXml<EvtaNex.InterFaces.IXDravonixSerializable>((EvtaNex.InterFaces.IXDravonixSerializable)this, reader);
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "ReadXml");
                throw;
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteRaw(Serialization.Common.SerializeDravonixSerilizableObject(this).Root.ToString());
        }

        public virtual object Clone()
        {
            // Arrays and referenced objects are shared, so a FileConnector copy uses the same
            // Delimiters array as its source.
            return MemberwiseClone();
        }

        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }
    }

    /// <summary>A company the import runs for: its database, folder and data connectors.</summary>
    public class Company : ProcessingModel, ICompany
    {
        public Company()
        {
            Folder = new Folder();
            DataConnector = new DataConnector();
            SourceDataConnectors = new List<IDataConnector>();
        }

        [XDravonixSerialize("Active")]
        public bool Active { get; set; }

        [XDravonixSerialize("DbID")]
        public string DbID { get; set; }

        [XDravonixSerialize("Folder")]
        public IFolder Folder { get; set; }

        [XDravonixSerialize("AccountFormat")]
        public string AccountFormat { get; set; }

        [XDravonixSerialize("DataConnector")]
        public IDataConnector DataConnector { get; set; }

        [XDravonixSerialize(CollectionTypes.List, typeof(IDataConnector), "SourceDataConnectors")]
        public IList<IDataConnector> SourceDataConnectors { get; set; }

        /// <summary>Points the company's data connector at the given database.</summary>
        public IDataConnector ChangeDatabase(string dbID, bool init = true, bool multiSet = true, bool useSecureConnectionString = true)
        {
            // Returns the company's own DataConnector object, changed in place, not a copy.
            return DataConnector.ChangeDatabase(dbID, init, multiSet, useSecureConnectionString);
        }

        public override object Clone()
        {
            var clone = (Company)MemberwiseClone();
            clone.Folder = (IFolder)Folder?.Clone();
            clone.DataConnector = (IDataConnector)DataConnector?.Clone();
            // The list is new, but it holds the same connector objects, so changing a source
            // connector of the clone also changes the original's. A null list makes this
            // constructor throw ArgumentNullException.
            clone.SourceDataConnectors = new List<IDataConnector>(SourceDataConnectors);
            return clone;
        }
    }

    /// <summary>Where data comes from: a database connection or a file.</summary>
    public class DataConnector : ProcessingModel, IDataConnector
    {
        public DataConnector()
        {
            FileConnector = new FileConnector();
        }

        [XDravonixSerialize("ConnectorType")]
        public ConnectorTypes ConnectorType { get; set; }

        [XDravonixSerialize("ConnClass")]
        public IConnection ConnClass { get; set; }

        [XDravonixSerialize("FileConnector")]
        public IFileConnector FileConnector { get; set; }

        /// <summary>Sets the connection's database and, with init, rebuilds its connection string.</summary>
        public IDataConnector ChangeDatabase(string dbID, bool init = true, bool multiSet = true, bool useSecureConnectionString = true)
        {
            // ConnClass must be set first. The constructor leaves it null, so on a freshly built
            // connector this line throws NullReferenceException.
            ConnClass.Database = dbID;
            // With init false only the Database property changes and Init is not called, so any
            // connection string built earlier stays as it was.
            if (init)
            {
                ConnClass.Init(multiSet, useSecureConnectionString);
            }
            return this;
        }

        public override object Clone()
        {
            var clone = (DataConnector)MemberwiseClone();
            // The copy gets its own IConnection, so ChangeDatabase on the copy sets Database on a
            // different object than this one.
            clone.ConnClass = (IConnection)ConnClass?.Clone();
            clone.FileConnector = (IFileConnector)FileConnector?.Clone();
            return clone;
        }
    }

    /// <summary>A source file: its name or mask, delimiters and header row.</summary>
    public class FileConnector : ProcessingModel, IFileConnector
    {
        /// <summary>
        /// Held as an array with no element name given. Being a reference, it is shared between
        /// memberwise clones.
        /// </summary>
        [XDravonixSerialize(CollectionTypes.Array, typeof(string), null)]
        public string[] Delimiters { get; set; }

        [XDravonixSerialize("FileName")]
        public string FileName { get; set; }

        [XDravonixSerialize("FixedLength")]
        public bool FixedLength { get; set; }

        [XDravonixSerialize("HasHeaderRow")]
        public bool HasHeaderRow { get; set; }

        [XDravonixSerialize("FileMask")]
        public string FileMask { get; set; }
    }

    /// <summary>A company an import type is limited to.</summary>
    public class ImportTypeCompany : ProcessingModel, IImportTypeCompany
    {
        [XDravonixSerialize("Active")]
        public bool Active { get; set; }

        [XDravonixSerialize("CompanyID")]
        public string CompanyID { get; set; }
    }
}
