namespace EvtaNex.TheMissingLink.Econnect
{
    using Microsoft.Dynamics.GP.eConnect;
    using Microsoft.Dynamics.GP.eConnect.Serialization;
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Reflection;
    using System.Xml;
    using System.Xml.Serialization;
    using EvtaNex.Common.Descriptor;
    using EvtaNex.Exceptions;
    using EvtaNex.Logging.SeriLog;
    using EvtaNex.Shared;

    /// <summary>
    /// Holds one eConnect request: either a prepared XmlDocument, or an object with its serializer
    /// and temp file, plus the connection string used to send it.
    /// </summary>
    public sealed class Econnect
    {
        #region Properties

        /// <summary>
        /// Gets or sets the econnect conn string.
        /// </summary>
        /// <value>
        /// The econnect conn string.
        /// </value>
        public string EconnectConnString { get; set; }
        /// <summary>
        /// Gets or sets the XML document.
        /// </summary>
        /// <value>
        /// The XML document.
        /// </value>
        public XmlDocument XmlDocument { get; set; }
        /// <summary>
        /// EconnectProcess uses EconnectConnString, not this property.
        /// </summary>
        internal string ConnectionString { get; set; }
        internal eConnectType EconnectObject { get; set; }

        internal int ErrorNumber { get; set; }
        internal XmlSerializer Serializer { get; set; }
        /// <summary>
        /// Path passed to the serializer helper when EconnectObject is serialized.
        /// </summary>
        internal string XmlTempFile { get; set; }

        #endregion Properties

        #region Methods

        public enum GLTrxTypes
        {
            /// <summary>
            /// The regular
            /// </summary>
            [Description("Regular")]
            Regular,
            /// <summary>
            /// The reversing
            /// </summary>
            [Description("Reversing")]
            Reversing
        }

        /// <summary>
        /// The processing mode
        /// </summary>
        public enum ProcessingMode
        {
            Batch,
            NonBatch
        }

        /// <summary>
        /// The series types
        /// </summary>
        public enum SeriesTypes
        {
            None,
            All,
            Financial,
            Sales,
            Purchasing,
            Inventory,
            Payroll,
            Project
        }

        /// <summary>
        /// The transaction types
        /// </summary>
        public enum TransactionTypes
        {
            None
        }

        /// <summary>
        /// The econn trx type
        /// </summary>
        public enum eConnTrxType
        {
            MstrRecordCreate,
            MstrRecordUpdate,
            MstrRecordDelete,
            TrxRecordCreate,
            TrxRecordUpdate,
            TrxRecordDelete
        }

        /// <summary>
        /// Econnects the process.
        /// </summary>
        /// <param name="econnClass">The econn class.</param>
        /// <param name="trxType">Type of the TRX.</param>
        /// <param name="processingMode">The processing mode.</param>
        /// <param name="debug">if set to <c>true</c> [debug].</param>
        /// <param name="debugFile">The debug file.</param>
        /// <exception cref="EvtaNex.Exceptions.EconnectException"></exception>
        public static void EconnectProcess(
            Econnect econnClass,
            eConnTrxType trxType = eConnTrxType.MstrRecordCreate,
            ProcessingMode processingMode = ProcessingMode.NonBatch,
            bool debug = false,
            string debugFile = @"c:\temp\econnectDebug.xml"
            )
        {
            // The timestamp is built here as well, so log lines carry their own time text.
            SeriLogLogging.WriteLine(string.Format("{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            string xmlString = string.Empty;
            string connString = econnClass.EconnectConnString;
            bool booRego = false;
            // The eConnectMethods object is disposed on every exit path, including the exceptions
            // thrown below.
            using (eConnectMethods eConnectMethodsObject = new eConnectMethods())
            {
                try
                {
                    // A supplied XmlDocument takes precedence, and EconnectObject, Serializer and
                    // XmlTempFile are then ignored.
                    if (econnClass.XmlDocument == null)
                    {
                        xmlString = EconnClassHelper.SerializeObject(econnClass.XmlTempFile, econnClass.EconnectObject, econnClass.Serializer).OuterXml;
                    }
                    else
                    {
                        xmlString = econnClass.XmlDocument.OuterXml;
                    }

                    if (debug)
                    {
                        // Check if the directory exists, if not create it.
                        if (!string.IsNullOrEmpty(Path.GetDirectoryName(debugFile)) && !Directory.Exists(Path.GetDirectoryName(debugFile)))
                        {
                            // Debug output is inside the try block, so a file error aborts the
                            // send.
                            Directory.CreateDirectory(Path.GetDirectoryName(debugFile));
                        }
                        // Log the request to the file. This is used for debugging only.
                        File.AppendAllText(Common.GetNextFileName(debugFile), xmlString);
                    }

                    // An undefined trxType matches no case, so booRego stays false and the request
                    // is reported as failed.
                    switch (trxType)
                    {
                        case eConnTrxType.MstrRecordCreate:
                            booRego = eConnectMethodsObject.CreateEntity(connString, xmlString);
                            break;
                        case eConnTrxType.MstrRecordUpdate:
                            booRego = eConnectMethodsObject.UpdateEntity(connString, xmlString);
                            break;
                        case eConnTrxType.MstrRecordDelete:
                            booRego = eConnectMethodsObject.DeleteEntity(connString, xmlString);
                            break;
                        case eConnTrxType.TrxRecordCreate:
                            // This call returns nothing to check, so success is assumed unless it
                            // throws.
                            eConnectMethodsObject.CreateTransactionEntity(connString, xmlString);
                            booRego = true; // No confirmation that the Transaction was actually created was returned.
                            break;
                        case eConnTrxType.TrxRecordUpdate:
                            booRego = eConnectMethodsObject.UpdateTransactionEntity(connString, xmlString);
                            break;
                        case eConnTrxType.TrxRecordDelete:
                            booRego = eConnectMethodsObject.DeleteTransactionEntity(connString, xmlString);
                            break;
                    }
                    // A false result is reported with the full request XML in the message.
                    if (!booRego)
                    {
                        throw new EconnectException(string.Format(Messages.ExceptionEconnect, xmlString));
                    }
                    return;
                }
                catch (eConnectException ex)
                {
                    // eConnect errors are wrapped in the project's EconnectException with the
                    // original as inner exception. All other exceptions pass through unchanged.
                    throw new EconnectException(string.Format(Messages.ExceptionEconnect, ex.Message), ex);
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        #endregion Methods
    }
}
