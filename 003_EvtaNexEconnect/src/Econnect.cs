// Class for use of the Microsoft Dynamics GP eConnect integration engine
//
// Contains methods for automation of Microsoft Dynamics GP functions from .NET applications
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

using Microsoft.Dynamics.GP.eConnect;
using Microsoft.Dynamics.GP.eConnect.Serialization;

using EvtaNex.Logging;
using EvtaNex.Common.Descriptor;

namespace EvtaNex.Econnect
{
    /// <summary>
    /// Carries the settings for one eConnect call; the static EconnectProcess reads the connection
    /// string and either a ready XmlDocument or the serializer inputs from an instance.
    /// </summary>
    public sealed class Econnect
    {
        public enum TransactionTypes
        {
            None = 0
        }

        public enum ProcessingMode
        {
            Batch,
            NonBatch
        }

        public enum SeriesTypes
        {
            None = 0,
            All,
            Financial,
            Sales,
            Purchasing,
            Inventory,
            Payroll,
            Project
        }

        public enum GLTrxTypes
        {
            [Description("Regular")] Regular,
            [Description("Reversing")] Reversing
        }

        /// <summary>
        /// Selects which eConnectMethods call EconnectProcess makes; the Mstr values use the entity
        /// methods and the Trx values use the transaction-entity methods.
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

        private string _econnectConnString;
        public string EconnectConnString
        {
            get { return _econnectConnString; }
            set { _econnectConnString = value; }
        }
        /// <summary>
        /// Serializer, EconnectObject and XmlTempFile are read by EconnectProcess only when
        /// XmlDocument is null, so all three must be set in that case.
        /// </summary>
        internal XmlSerializer Serializer { get; set; }
        internal eConnectType EconnectObject { get; set; }
        internal string XmlTempFile { get; set; }
        internal string ConnectionString { get; set; }
        internal int ErrorNumber { get; set; }

        private System.Xml.XmlDocument _xmlDocument;
        public System.Xml.XmlDocument XmlDocument
        {
            get { return _xmlDocument; }
            set { _xmlDocument = value; }
        }

        /// <summary>
        /// Builds the XML, optionally appends it to a debug file, sends it through the eConnect
        /// call chosen by trxType, and throws when that call reports failure; it returns nothing.
        /// </summary>
        public static void EconnectProcess(Econnect econnClass,
                                           eConnTrxType trxType = eConnTrxType.MstrRecordCreate,
                                           ProcessingMode processingMode = ProcessingMode.NonBatch,
                                           bool debug = false,
                                           string debugFile = "c:\\temp\\econnectDebug.xml")
        {
            // The timestamp is formatted with a trailing tab before the start message, method name
            // and declaring type.
            Logger.WriteLine(string.Format("{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss" + "\t"), Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            string xmlDoc = string.Empty;
            bool isSuccess = false;
            string vConnString = econnClass.EconnectConnString;
            // The using block disposes the eConnect client after the call, also when an exception
            // leaves the block.
            using (eConnectMethods eConn = new eConnectMethods())
            {
                try
                {
                    // An XmlDocument set by the caller takes precedence over serializing
                    // EconnectObject.
                    if (econnClass.XmlDocument == null)
                    {
                        xmlDoc = EconnClassHelper.SerializeObject(econnClass.XmlTempFile, econnClass.EconnectObject, econnClass.Serializer).OuterXml;
                    }
                    else
                    {
                        xmlDoc = econnClass.XmlDocument.OuterXml;
                    }

                    if (debug)
                    {
                        // GetDirectoryName gives an empty string for a bare file name, so
                        // directory creation is skipped; otherwise a missing directory is created
                        // first.
                        if (!string.IsNullOrEmpty(Path.GetDirectoryName(debugFile)) && !Directory.Exists(Path.GetDirectoryName(debugFile))) Directory.CreateDirectory(Path.GetDirectoryName(debugFile));
                        // AppendAllText creates the file if absent and appends if it exists,
                        // writing the XML to the name returned by GetNextFileName.
                        File.AppendAllText(EvtaNex.Shared.Common.GetNextFileName(debugFile), xmlDoc);
                    }
                    switch (trxType)
                    {
                        case eConnTrxType.MstrRecordCreate:
                            isSuccess = eConn.CreateEntity(vConnString, xmlDoc);
                            break;
                        case eConnTrxType.MstrRecordUpdate:
                            isSuccess = eConn.UpdateEntity(vConnString, xmlDoc);
                            break;
                        case eConnTrxType.MstrRecordDelete:
                            isSuccess = eConn.DeleteEntity(vConnString, xmlDoc);
                            break;
                        // The return of CreateTransactionEntity is not used; success is assumed
                        // unless the call throws.
                        case eConnTrxType.TrxRecordCreate:
                            eConn.CreateTransactionEntity(vConnString, xmlDoc);
                            isSuccess = true;
                            break;
                        case eConnTrxType.TrxRecordUpdate:
                            isSuccess = eConn.UpdateTransactionEntity(vConnString, xmlDoc);
                            break;
                        case eConnTrxType.TrxRecordDelete:
                            isSuccess = eConn.DeleteTransactionEntity(vConnString, xmlDoc);
                            break;
                    }

                    // A false result raises an exception whose message embeds the whole XML that
                    // was sent.
                    if (!isSuccess) throw new Exceptions.EconnectException(string.Format(Messages.ExceptionEconnect, xmlDoc));
                }
                catch (eConnectException ex)
                {
                    // eConnect library errors are rewrapped with their message, keeping the
                    // original as the inner exception.
                    throw new Exceptions.EconnectException(string.Format(Messages.ExceptionEconnect, ex.Message), ex);
                }
                catch (Exception)
                {
                    // Other exceptions are rethrown unchanged, keeping their stack trace.
                    throw;
                }
            }
        }
    }
}
